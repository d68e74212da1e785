namespace BeltaVik.Teminat
{
    // Kasko teminatlari; sTeminat.kaskotem bunu tasir.
    public class KaskoTeminat
    {
    }
}
