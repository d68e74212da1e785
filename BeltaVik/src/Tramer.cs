namespace BeltaVik
{
    // Aracin TRAMER (hasar kayit) bilgisi; Arac.Tramer bunu tasir.
    public class Tramer
    {
    }
}
