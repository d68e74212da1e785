/*
 * Holds one POLICE element of the insurer's policy file as PoliceOku fills it. Each field is the
 * raw text of a child element, with no parsing of dates, amounts or codes, and an absent element
 * becomes an empty string. The lists get one entry per MUSTERI, ARAC or TAKSIT child, in document
 * order, and are empty rather than null when there are none.
 */
using System.Collections.Generic;

namespace TransferLibrary
{
    // Sirketin police dosyasindaki bir POLICE elemaninin alanlari (tAnadolu.PoliceOku okur).
    public class PoliceKaydi
    {
        public string PoliceNo { get; set; }
        public string YenilemeNo { get; set; }
        public string ZeyilNo { get; set; }
        public string ZeyilAdi { get; set; }
        public string UrunAdi { get; set; }
        public string AcenteNo { get; set; }
        public string TanzimTarihi { get; set; }
        public string BaslangicTarihi { get; set; }
        public string BitisTarihi { get; set; }
        public string PoliceDurumu { get; set; }
        public string IslemDurumu { get; set; }
        public string DovizTipi { get; set; }
        public string Kur { get; set; }
        /// <summary>
        /// Amounts are kept as text exactly as in the file, so their decimal separator and any
        /// formatting survive until some other code converts them.
        /// </summary>
        public string NetPrim { get; set; }
        public string BrutPrim { get; set; }
        public string Komisyon { get; set; }
        public string Faiz { get; set; }
        public string NetPrimDoviz { get; set; }
        public string BrutPrimDoviz { get; set; }
        public string DaskPoliceNo { get; set; }
        public List<MusteriKaydi> Musteriler { get; set; }
        public List<AracKaydi> Araclar { get; set; }
        public List<TaksitKaydi> Taksitler { get; set; }
    }

    public class MusteriKaydi
    {
        public string KimlikTipi { get; set; }
        public string Adi { get; set; }
        public string TCKimlikNo { get; set; }
        public string VergiNo { get; set; }
        public string Telefon { get; set; }
    }

    public class AracKaydi
    {
        public string Plaka { get; set; }
        public string AracKodu { get; set; }
        public string Marka { get; set; }
        public string MarkaTipi { get; set; }
        public string ModelYili { get; set; }
        public string MotorNo { get; set; }
        public string SasiNo { get; set; }
        public string TescilNo { get; set; }
        public string KullanimTarzi { get; set; }
        public string TescilTarihi { get; set; }
    }

    /// <summary>
    /// One TAKSIT child. Both values are kept unparsed, so neither the date format nor the amount
    /// format is checked here.
    /// </summary>
    public class TaksitKaydi
    {
        public string Tarih { get; set; }
        public string Tutar { get; set; }
    }
}
