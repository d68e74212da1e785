/*
 * Shared part of the tAnadolu transfer class: settings and counters that the host fills before a
 * run and reads after it, fixed texts of the insurer's data, and helpers. PoliceOku turns one
 * POLICE element into a PoliceKaydi through Deger and touches no instance state. Cevirici folds
 * Turkish letters to ASCII. Collected PoliceSurrogate records sit in havuz; havuzGonder sends that
 * whole list in one PoliceKaydet call to PoliceServisAdresi and stores the outcome in log through
 * its two-argument overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using TransferLibrary.ServicePolice;

namespace TransferLibrary
{
    public partial class tAnadolu
    {
        #region Ayarlar ve durum
        /// <summary>
        /// The example program sets this to its file argument before it calls transfer.
        /// </summary>
        public string Dosya { get; set; } = string.Empty;
        /// <summary>
        /// Holds only the latest message, because the two-argument havuzGonder overwrites it rather
        /// than appending to it.
        /// </summary>
        public string log { get; set; } = string.Empty;
        public BarDurumu barDurum { get; set; } = new BarDurumu();
        /// <summary>
        /// The example program prints these counters after every command as Okunan, Aktarilan,
        /// Kayitli and Hatali. Nothing in this part changes them.
        /// </summary>
        public int IsOkunan { get; set; }
        public int IsTransfer { get; set; }
        public int IsKayitli { get; set; }
        public int IsHatali { get; set; }
        /// <summary>
        /// After transfer, the example program sends havuz only while this is false, so setting it
        /// keeps the collected records from reaching the central service.
        /// </summary>
        public bool dur { get; set; }
        /// <summary>
        /// havuzGonder sends the whole list in one call and does not clear it, so calling it twice
        /// on one instance sends the same records again.
        /// </summary>
        public List<PoliceSurrogate> havuz { get; set; } = new List<PoliceSurrogate>();
        public List<PoliceSurrogate> kontrol { get; set; } = new List<PoliceSurrogate>();
        public bool isKosullu { get; set; }
        public bool SanalPos { get; set; }
        public string SirketSifre { get; set; } = string.Empty;
        public bool isDisAcente { get; set; }
        public string proxy { get; set; } = string.Empty;
        public bool isProxy { get; set; }
        /// <summary>
        /// The example program parses these from its t1 and t2 settings under tr-TR. When a setting
        /// is absent it uses today at midnight.
        /// </summary>
        public DateTime t1 { get; set; }
        public DateTime t2 { get; set; }
        public string baslamaTarihi { get; set; } = string.Empty;
        public string bitisTarihi { get; set; } = string.Empty;
        public string kullaniciAdi { get; set; } = string.Empty;
        public string kullaniciServisAdi { get; set; } = string.Empty;
        public string kullaniciServisSifre { get; set; } = string.Empty;
        public string acenteKodu { get; set; } = string.Empty;
        /// <summary>
        /// Default address of the insurer's service. The example program replaces it when given a
        /// sirket setting.
        /// </summary>
        public string AnadoluServisAdresi { get; set; } = "https://entegrasyon.eurasia.com.tr";
        /// <summary>
        /// havuzGonder connects here with a BasicHttpBinding whose default security mode is None,
        /// and that mode accepts only an http address. An https address throws, and the catch
        /// reports it as a failed send. The example's merkez setting overrides this address.
        /// </summary>
        public string PoliceServisAdresi { get; set; } = "http://localhost/ServicePolice.svc";
        #endregion

        #region Sabitler
        public const string PoliceElementAdi = "POLICE";
        public const string Ayrac = ".";
        public const string IkinciAyrac = ",";
        public const string Sifir = "0";
        public const string Bosluk = " ";
        public const string BosPlaka = "00";
        public const string TaksitKulturu = "tr-TR";
        public const string IkinciTaksitKulturu = "en-US";
        public const string DovizTL = "TL";
        public const string SirketAdiDegeri = "Anadolu";
        /// <summary>
        /// The same code fills the first column of Branslar.urunler and ZeyilTipi.zeyiller, so
        /// those lookups match only when given exactly this text.
        /// </summary>
        public const string SirketKoduDegeri = "28";
        public const string AktifDurum = "AKTIF";
        public const string AktifIslem = "TAHAKKUK";
        public const string IadeIslem = "IADE";
        /// <summary>
        /// Same text as AktifIslem. ZeyilTipi gives it as the type of the PRIM ARTISI and ARAC
        /// DEGISIKLIGI rows, while its other rows give "IADE", the text of IadeIslem.
        /// </summary>
        public const string AktifZeyilTipi = "TAHAKKUK";
        public const string BilinmeyenZeyilKodu = "99";
        public const string GercekKisi = "G";
        public const string TaksitToplamUrunu = "GRUP SAGLIK";
        public const string DovizHaricUrun1 = "SEYAHAT SAGLIK";
        public const string DovizHaricUrun2 = "YURTDISI SEYAHAT SAGLIK";

        /// <summary>
        /// The UrunKodu constants stop at 47 while the names run to 51, so Urun48 to Urun51 have no
        /// code with the same number. Urun42, Urun43 and Urun46 hold the same text as
        /// DovizHaricUrun1, DovizHaricUrun2 and TaksitToplamUrunu.
        /// </summary>
        public const string Urun01 = "ZORUNLU TRAFIK";
        public const string Urun02 = "KARAYOLLARI MOTORLU ARACLAR ZORUNLU MALI SORUMLULUK";
        public const string Urun03 = "GENISLETILMIS KASKO";
        public const string Urun04 = "KASKO PAKET";
        public const string Urun05 = "OTO KASKO";
        public const string Urun06 = "MINI KASKO";
        public const string Urun07 = "TICARI KASKO";
        public const string Urun08 = "FILO KASKO";
        public const string Urun09 = "ELITE KASKO";
        public const string Urun10 = "EKONOMIK KASKO";
        public const string Urun11 = "MOTOSIKLET KASKO";
        public const string Urun12 = "IS MAKINASI KASKO";
        public const string Urun13 = "TAKSI KASKO";
        public const string Urun14 = "DOLMUS KASKO";
        public const string Urun15 = "KAMYON KASKO";
        public const string Urun16 = "OTOBUS KASKO";
        public const string Urun17 = "SINIRLI KASKO";
        public const string Urun18 = "KADIN SURUCU KASKO";
        public const string Urun19 = "FERDI KAZA";
        public const string Urun20 = "GRUP FERDI KAZA";
        public const string Urun21 = "KOLTUK FERDI KAZA";
        public const string Urun22 = "TAMAMLAYICI SAGLIK";
        public const string Urun23 = "IHTIYARI MALI SORUMLULUK";
        public const string Urun24 = "ISVEREN MALI SORUMLULUK";
        public const string Urun25 = "UCUNCU SAHIS MALI SORUMLULUK";
        public const string Urun26 = "MESLEKI SORUMLULUK";
        public const string Urun27 = "ZORUNLU KOLTUK";
        public const string Urun28 = "KARAYOLU YOLCU ZORUNLU KOLTUK";
        public const string Urun29 = "INSAAT ALL RISK";
        public const string Urun30 = "MONTAJ ALL RISK";
        public const string Urun31 = "MAKINE KIRILMASI";
        public const string Urun32 = "ELEKTRONIK CIHAZ";
        public const string Urun33 = "URUN SORUMLULUK";
        public const string Urun34 = "KONUT";
        public const string Urun35 = "ISYERI";
        public const string Urun36 = "YANGIN";
        public const string Urun37 = "BIREYSEL SAGLIK";
        public const string Urun38 = "ZORUNLU DEPREM";
        public const string Urun39 = "HAYAT";
        public const string Urun40 = "KONUT PAKET";
        public const string Urun41 = "ENDUSTRIYEL YANGIN";
        public const string Urun42 = "SEYAHAT SAGLIK";
        public const string Urun43 = "YURTDISI SEYAHAT SAGLIK";
        public const string Urun44 = "CAM KIRILMASI";
        public const string Urun45 = "HIRSIZLIK";
        public const string Urun46 = "GRUP SAGLIK";
        public const string Urun47 = "YATARAK TEDAVI";
        public const string Urun48 = "AYAKTA TEDAVI";
        public const string Urun49 = "EMTEA NAKLIYAT";
        public const string Urun50 = "DEVLET DESTEKLI TARIM";
        public const string Urun51 = "HUKUKSAL KORUMA";

        public const string UrunKodu01 = "101";
        public const string UrunKodu02 = "102";
        public const string UrunKodu03 = "103";
        public const string UrunKodu04 = "104";
        public const string UrunKodu05 = "105";
        public const string UrunKodu06 = "106";
        public const string UrunKodu07 = "107";
        public const string UrunKodu08 = "108";
        public const string UrunKodu09 = "109";
        public const string UrunKodu10 = "110";
        public const string UrunKodu11 = "111";
        public const string UrunKodu12 = "112";
        public const string UrunKodu13 = "113";
        public const string UrunKodu14 = "114";
        public const string UrunKodu15 = "115";
        public const string UrunKodu16 = "116";
        public const string UrunKodu17 = "117";
        public const string UrunKodu18 = "118";
        public const string UrunKodu19 = "119";
        public const string UrunKodu20 = "120";
        public const string UrunKodu21 = "121";
        public const string UrunKodu22 = "122";
        public const string UrunKodu23 = "123";
        public const string UrunKodu24 = "124";
        public const string UrunKodu25 = "125";
        public const string UrunKodu26 = "126";
        public const string UrunKodu27 = "127";
        public const string UrunKodu28 = "128";
        public const string UrunKodu29 = "129";
        public const string UrunKodu30 = "130";
        public const string UrunKodu31 = "131";
        public const string UrunKodu32 = "132";
        public const string UrunKodu33 = "133";
        public const string UrunKodu34 = "134";
        public const string UrunKodu35 = "135";
        public const string UrunKodu36 = "136";
        public const string UrunKodu37 = "137";
        public const string UrunKodu38 = "138";
        public const string UrunKodu39 = "139";
        public const string UrunKodu40 = "140";
        public const string UrunKodu41 = "141";
        public const string UrunKodu42 = "142";
        public const string UrunKodu43 = "143";
        public const string UrunKodu44 = "144";
        public const string UrunKodu45 = "145";
        public const string UrunKodu46 = "146";
        public const string UrunKodu47 = "147";

        /// <summary>
        /// Branslar.branslar uses these. There is no BransAdi8 or BransAdi12, and that list skips
        /// both numbers too.
        /// </summary>
        public const string BransAdi0 = "TRAFIK";
        public const string BransAdi1 = "KASKO";
        public const string BransAdi2 = "DASK";
        public const string BransAdi3 = "YANGIN";
        public const string BransAdi4 = "SAGLIK";
        public const string BransAdi5 = "FERDI KAZA";
        public const string BransAdi6 = "NAKLIYAT";
        public const string BransAdi7 = "MUHENDISLIK";
        public const string BransAdi9 = "HAYAT";
        public const string BransAdi10 = "TARIM";
        public const string BransAdi11 = "SORUMLULUK";
        public const string BransAdi13 = "KOLTUK";
        public const string BransAdi14 = "HUKUKSAL KORUMA";
        public const string BransAdi15 = "SEYAHAT SAGLIK";

        public const string KullanimTarzi01 = "HUSUSI OTOMOBIL";
        public const string KullanimTarzi02 = "TAKSI";
        public const string KullanimTarzi03 = "DOLMUS";
        public const string KullanimTarzi04 = "MINIBUS";
        public const string KullanimTarzi05 = "OTOBUS";
        public const string KullanimTarzi06 = "KAMYONET";
        public const string KullanimTarzi07 = "KAMYON";
        public const string KullanimTarzi08 = "CEKICI";
        public const string KullanimTarzi09 = "TRAKTOR";
        public const string KullanimTarzi10 = "MOTOSIKLET";
        public const string KullanimTarzi11 = "ROMORK";
        public const string KullanimTarzi12 = "IS MAKINASI";
        public const string KullanimTarzi13 = "TANKER";
        public const string KullanimTarzi14 = "ARAZI TASITI";

        /// <summary>
        /// Two-digit codes from "01" to "14", one for each KullanimTarzi name with the same number.
        /// </summary>
        public const string KullanimTarziKarsiligi01 = "01";
        public const string KullanimTarziKarsiligi02 = "02";
        public const string KullanimTarziKarsiligi03 = "03";
        public const string KullanimTarziKarsiligi04 = "04";
        public const string KullanimTarziKarsiligi05 = "05";
        public const string KullanimTarziKarsiligi06 = "06";
        public const string KullanimTarziKarsiligi07 = "07";
        public const string KullanimTarziKarsiligi08 = "08";
        public const string KullanimTarziKarsiligi09 = "09";
        public const string KullanimTarziKarsiligi10 = "10";
        public const string KullanimTarziKarsiligi11 = "11";
        public const string KullanimTarziKarsiligi12 = "12";
        public const string KullanimTarziKarsiligi13 = "13";
        public const string KullanimTarziKarsiligi14 = "14";
        #endregion

        // Sirketin police dosyasindaki bir POLICE elemanini okur; olmayan alan bos metin olur.
        public static PoliceKaydi PoliceOku(XElement police)
        {
            // Element and Elements look only at direct children and match names with no namespace.
            // So a value nested one level deeper, or a file whose elements carry a default
            // namespace, leaves the field empty. Where a child repeats, only the first one is
            // read; MUSTERI, ARAC and TAKSIT instead become one list entry each, in document
            // order.
            return new PoliceKaydi
            {
                PoliceNo = Deger(police, "POLICENO"),
                YenilemeNo = Deger(police, "YENILEMENO"),
                ZeyilNo = Deger(police, "ZEYILNO"),
                ZeyilAdi = Deger(police, "ZEYILADI"),
                UrunAdi = Deger(police, "URUNADI"),
                AcenteNo = Deger(police, "ACENTENO"),
                TanzimTarihi = Deger(police, "TANZIMTARIHI"),
                BaslangicTarihi = Deger(police, "BASLANGICTARIHI"),
                BitisTarihi = Deger(police, "BITISTARIHI"),
                PoliceDurumu = Deger(police, "POLICEDURUMU"),
                IslemDurumu = Deger(police, "ISLEMDURUMU"),
                DovizTipi = Deger(police, "DOVIZTIPI"),
                Kur = Deger(police, "KUR"),
                NetPrim = Deger(police, "NETPRIM"),
                BrutPrim = Deger(police, "BRUTPRIM"),
                Komisyon = Deger(police, "KOMISYON"),
                Faiz = Deger(police, "FAIZ"),
                NetPrimDoviz = Deger(police, "NETPRIMDOVIZ"),
                BrutPrimDoviz = Deger(police, "BRUTPRIMDOVIZ"),
                DaskPoliceNo = Deger(police, "DASKPOLICENO"),
                Musteriler = police.Elements("MUSTERI").Select(m => new MusteriKaydi
                {
                    KimlikTipi = Deger(m, "KIMLIKTIPI"),
                    Adi = Deger(m, "ADI"),
                    TCKimlikNo = Deger(m, "TCKIMLIKNO"),
                    VergiNo = Deger(m, "VERGINO"),
                    Telefon = Deger(m, "TELEFON")
                }).ToList(),
                Araclar = police.Elements("ARAC").Select(a => new AracKaydi
                {
                    Plaka = Deger(a, "PLAKA"),
                    AracKodu = Deger(a, "ARACKODU"),
                    Marka = Deger(a, "MARKA"),
                    MarkaTipi = Deger(a, "MARKATIPI"),
                    ModelYili = Deger(a, "MODELYILI"),
                    MotorNo = Deger(a, "MOTORNO"),
                    SasiNo = Deger(a, "SASINO"),
                    TescilNo = Deger(a, "TESCILNO"),
                    KullanimTarzi = Deger(a, "KULLANIMTARZI"),
                    TescilTarihi = Deger(a, "TESCILTARIHI")
                }).ToList(),
                Taksitler = police.Elements("TAKSIT").Select(t => new TaksitKaydi
                {
                    Tarih = Deger(t, "TARIH"),
                    Tutar = Deger(t, "TUTAR")
                }).ToList()
            };
        }

        private static string Deger(XElement ust, string ad)
        {
            // Casting an XElement to string gives its Value, the joined text of all its
            // descendants, and gives null when the element is missing. The ?? turns that null into
            // an empty string, so <KUR/> and no KUR element at all both give "". <KUR>5,25</KUR>
            // gives "5,25".
            return (string)ust.Element(ad) ?? string.Empty;
        }

        // Turkce harfleri ASCII karsiliklarina cevirir.
        public static string Cevirici(string metin)
        {
            // Makes twelve single-character replacements: the lower and upper case of ç, ğ, ı, ö,
            // ş and ü. Length never changes and every other character passes through. Example:
            // "ŞİŞLİ" gives "SISLI". A null metin throws NullReferenceException.
            return metin.Replace('ç', 'c').Replace('Ç', 'C').Replace('ğ', 'g').Replace('Ğ', 'G').Replace('ı', 'i').Replace('İ', 'I')
                .Replace('ö', 'o').Replace('Ö', 'O').Replace('ş', 's').Replace('Ş', 'S').Replace('ü', 'u').Replace('Ü', 'U');
        }

        // Havuzdaki policeleri merkez police servisine gonderir, sonucu log'a yazar.
        public void havuzGonder()
        {
            // Close sits inside the try, so an exception from it also lands in the catch. The log
            // then counts every havuz record as not transferred.
            try
            {
                // Creates a new client for every call; nothing is reused between sends.
                var istemci = new ServicePoliceClient(new BasicHttpBinding(), new EndpointAddress(PoliceServisAdresi));
                // Blocks until the service answers. The log reports the count the service returns,
                // not havuz.Count: with 5 records and a reply of 3, log becomes "3 adet Police
                // Aktarıldı". An empty havuz is still sent.
                int kaydedilen = istemci.PoliceKaydet(havuz);
                istemci.Close();
                havuzGonder(kaydedilen + " adet Police Aktarıldı", string.Empty);
            }
            catch (Exception ex)
            {
                havuzGonder(havuz.Count + " adet Police Aktarılamadı", ex.Message);
            }
        }

        /// <summary>
        /// Builds log from a message and an optional error text. ("2 adet Police Aktarılamadı",
        /// "Timeout") gives "2 adet Police Aktarılamadı - Timeout", while a null or empty error
        /// leaves the message alone.
        /// </summary>
        public void havuzGonder(string mesaj, string hata)
        {
            log = string.IsNullOrEmpty(hata) ? mesaj : mesaj + " - " + hata;
        }
    }
}
