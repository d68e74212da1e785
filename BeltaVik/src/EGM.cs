namespace BeltaVik
{
    // Aracin EGM (Emniyet Genel Mudurlugu tescil) bilgisi; Arac.EGM bunu tasir.
    public class EGM
    {
    }
}
