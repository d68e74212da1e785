/*
 * The policy record that the central policy service receives, in a list, through
 * IServicePolice.PoliceKaydet; tAnadolu keeps these in its havuz and kontrol lists. Unlike
 * PoliceKaydi it is typed: dates are DateTime, amounts are decimal, the rate is a nullable float
 * and installments are a list of TaksitlerSurregate. It has no contract attributes, so WCF
 * serializes it under its public property names, and renaming a property changes the XML the
 * service gets.
 */
using System;
using System.Collections.Generic;

namespace TransferLibrary.ServicePolice
{
    // Merkez police servisine (ServicePolice) gonderilen police kaydi.
    public class PoliceSurrogate
    {
        public string PoliceNo { get; set; }
        public string YenilemeNo { get; set; }
        public string ZeyilNo { get; set; }
        public string ZeyilKodu { get; set; }
        public string ZeyilAdi { get; set; }
        public string UrunKodu { get; set; }
        public string UrunAdi { get; set; }
        public string Brans { get; set; }
        public int BransNo { get; set; }
        public string SirketAdi { get; set; }
        public string SirketKodu { get; set; }
        public string SirketID { get; set; }
        public string AcenteNo { get; set; }
        public bool DisAcente { get; set; }
        public DateTime TanzimTarihi { get; set; }
        public DateTime BaslangicTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public int Ay { get; set; }
        public int Yil { get; set; }
        public string DovizTipi { get; set; }
        /// <summary>
        /// Nullable, unlike the decimal amounts, so a record can carry no rate at all instead of a
        /// zero.
        /// </summary>
        public float? Kur { get; set; }
        /// <summary>
        /// The example program prints BrutPrim next to DovizTipi and BrutPrimTL with a TL suffix.
        /// So each plain amount is in the policy's currency and its TL twin is in lira.
        /// </summary>
        public decimal NetPrim { get; set; }
        public decimal BrutPrim { get; set; }
        public decimal Komisyon { get; set; }
        public decimal DKomisyon { get; set; }
        public decimal NetPrimTL { get; set; }
        public decimal BrutPrimTL { get; set; }
        public decimal KomisyonTL { get; set; }
        public decimal GiderVergisi { get; set; }
        public decimal YSV { get; set; }
        public decimal TrafikGelistirmeFonu { get; set; }
        public decimal GuvenceHesapPayi { get; set; }
        public decimal GiderVergisiTL { get; set; }
        public decimal YSVTL { get; set; }
        public decimal TrafikGelistirmeFonuTL { get; set; }
        public decimal GuvenceHesapPayiTL { get; set; }
        public bool SanalPos { get; set; }
        public string DaskPoliceNo { get; set; }
        public bool isTC { get; set; }
        public string TCVergiNo { get; set; }
        public int SKimlikTipi { get; set; }
        public string SigortaliAdi { get; set; }
        public string SigortaliSoyadi { get; set; }
        public string SigortaliUnvan { get; set; }
        public string SigortaliTelefon { get; set; }
        public string SigortaliAdres { get; set; }
        public bool SigortaEttirenisTC { get; set; }
        public string SigortaEttirenTCVergi { get; set; }
        public int SEKimlikTipi { get; set; }
        public string SigortaEttirenAdi { get; set; }
        public string SigortaEttirenSoyadi { get; set; }
        public string SigortaEttirenTelefon { get; set; }
        public string SigortaEttirenAdresi { get; set; }
        public string Plaka { get; set; }
        public string AracKodu { get; set; }
        public string AracMarkasi { get; set; }
        public string AracMarkaTipi { get; set; }
        public string MarkaKodu { get; set; }
        public string TipKodu { get; set; }
        public string AracModelYili { get; set; }
        public string AracMotorNo { get; set; }
        public string AracSasiNo { get; set; }
        public string AracKullanimTarzi { get; set; }
        public string tescilNo { get; set; }
        public string TrafikTescilTarihi { get; set; }
        public bool isPolice { get; set; }
        public bool isAktif { get; set; }
        /// <summary>
        /// The example program reads Taksit.Count for every record in havuz, so it expects this
        /// list to be set even when a policy has no installments.
        /// </summary>
        public List<TaksitlerSurregate> Taksit { get; set; }
    }
}
