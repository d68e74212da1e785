/*
 * Tests the parsing rules of tAnadolu.transfer on TML policy XML given as text, with no server
 * involved, and also reading from a file and the collection XML counter. Most tests go through
 * Aktar, which wraps a test's own fields in front of a full default policy, so each test states
 * only the fields it changes. Each test then checks the pooled policy's amounts, installments,
 * branch and vehicle fields, or the read, transferred, registered and error counters, and finally
 * the dur flag and log when the XML cannot be read.
 */
using System;
using System.Globalization;
using System.Linq;
using TransferLibrary;
using TransferLibrary.ServicePolice;
using Xunit;

namespace TransferLibrary.Tests
{
    public class TransferTestleri
    {
        // Kurallarin testlerinde her policenin tasidigi alanlar; bir testin verdigi alan once gelir ve onu ezer.
        private const string VarsayilanAlanlar =
            "<POLICENO>2001</POLICENO><YENILEMENO>0</YENILEMENO><ZEYILNO>0</ZEYILNO><URUNADI>ZORUNLU TRAFIK</URUNADI>" +
            "<TANZIMTARIHI>01112026</TANZIMTARIHI><BASLANGICTARIHI>02112026</BASLANGICTARIHI><BITISTARIHI>02112027</BITISTARIHI>" +
            "<POLICEDURUMU>AKTIF</POLICEDURUMU><ISLEMDURUMU>TAHAKKUK</ISLEMDURUMU><DOVIZTIPI>TL</DOVIZTIPI>" +
            "<NETPRIM>100</NETPRIM><BRUTPRIM>120</BRUTPRIM><KOMISYON>15</KOMISYON>" +
            "<MUSTERI><KIMLIKTIPI>G</KIMLIKTIPI><ADI>ALI VELI</ADI><TCKIMLIKNO>11111111111</TCKIMLIKNO></MUSTERI>";

        /// <summary>
        /// Same culture setup as the service tests: the decimal points in amounts such as 100.50
        /// must still parse under tr-TR.
        /// </summary>
        public TransferTestleri()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
        }

        /// <summary>
        /// Passing XML text instead of null makes transfer parse that text rather than a file.
        /// </summary>
        private static tAnadolu Aktar(string alanlar)
        {
            var anadolu = new tAnadolu();
            anadolu.transfer("<TML><POLICE>" + alanlar + VarsayilanAlanlar + "</POLICE></TML>");
            return anadolu;
        }

        [Fact]
        public void DosyaAktarimi_PoliceleriHavuzaAlir()
        {
            // A kontrol entry with only PoliceNo set is enough to mark 1002 as registered here, so
            // 3 are read, 2 pooled and 1 counted as registered. SirketSifre becomes the pooled
            // policy's SirketID.
            var anadolu = new tAnadolu { Dosya = "policeler.xml", SirketSifre = "S1" };
            anadolu.kontrol.Add(new PoliceSurrogate { PoliceNo = "1002" });

            anadolu.transfer(null);

            Assert.Equal(new[] { 3, 2, 1, 0 }, new[] { anadolu.IsOkunan, anadolu.IsTransfer, anadolu.IsKayitli, anadolu.IsHatali });
            var kasko = anadolu.havuz[0];
            Assert.Equal(("1001", "0", "0"), (kasko.PoliceNo, kasko.YenilemeNo, kasko.ZeyilNo));
            Assert.Equal(new DateTime(2026, 11, 1), kasko.TanzimTarihi);
            Assert.Equal(new DateTime(2027, 11, 2), kasko.BitisTarihi);
            Assert.Equal((1000m, 1200m, 150m), (kasko.NetPrim, kasko.BrutPrim, kasko.Komisyon));
            Assert.Equal((1000m, 1200m, 150m), (kasko.NetPrimTL, kasko.BrutPrimTL, kasko.KomisyonTL));
            Assert.Equal(("AHMET CAN", "YILMAZ", "AHMET CAN YILMAZ"), (kasko.SigortaliAdi, kasko.SigortaliSoyadi, kasko.SigortaliUnvan));
            Assert.Equal(("34KL567", "15.03.2020"), (kasko.Plaka, kasko.TrafikTescilTarihi));
            Assert.Equal((1, "KASKO", "104"), (kasko.BransNo, kasko.Brans, kasko.UrunKodu));
            Assert.Equal(new[] { 400m, 400m, 400m }, kasko.Taksit.Select(t => t.Tutar));
            Assert.Equal(new DateTime(2026, 12, 2), kasko.Taksit[1].Tarih);
            Assert.True(kasko.isAktif);
            Assert.Equal(("28", "S1"), (kasko.SirketKodu, kasko.SirketID));

            // The housing policy is in foreign currency: its TL amounts are the foreign amounts
            // times a rate of 32.5, for example 80 × 32.5 = 2600 and 10 × 32.5 = 325, and it has a
            // single installment equal to its gross premium of 100.
            var konut = anadolu.havuz[1];
            Assert.Equal(("1003", "1"), (konut.PoliceNo, konut.YenilemeNo));
            Assert.Equal((80m, 100m, 10m), (konut.NetPrim, konut.BrutPrim, konut.Komisyon));
            Assert.Equal((2600m, 3250m, 325m), (konut.NetPrimTL, konut.BrutPrimTL, konut.KomisyonTL));
            Assert.Equal(("ORNEK TICARET A.S.", "1234567890", 1), (konut.SigortaliAdi, konut.TCVergiNo, konut.SKimlikTipi));
            Assert.Equal((3, "YANGIN"), (konut.BransNo, konut.Brans));
            var taksit = Assert.Single(konut.Taksit);
            Assert.Equal((100m, new DateTime(2026, 11, 5)), (taksit.Tutar, taksit.Tarih));
        }

        [Fact]
        public void TahsilatXml_TmlKayitlariniSayar()
        {
            var anadolu = new tAnadolu();

            // Each TML element counts as one read record, even when it holds only an empty
            // POLMASTERI.
            anadolu.asosTransferXmlOku("<TAHSILAT><TML><POLMASTERI /></TML><TML><POLMASTERI /></TML></TAHSILAT>");

            Assert.Equal(2, anadolu.IsOkunan);
        }

        [Theory]
        [InlineData("<ISLEMDURUMU>IADE</ISLEMDURUMU><NETPRIM>100.50</NETPRIM><BRUTPRIM>120.50</BRUTPRIM><KOMISYON>15.50</KOMISYON>", -100.5, -120.5, -15.5, true)]
        [InlineData("<ZEYILNO>1</ZEYILNO><ZEYILADI>IPTAL</ZEYILADI><POLICEDURUMU>IPTAL</POLICEDURUMU><ISLEMDURUMU>IPTAL</ISLEMDURUMU>", -100d, -120d, -15d, false)]
        [InlineData("<ZEYILNO>1</ZEYILNO><ZEYILADI>PRIM ARTISI</ZEYILADI><POLICEDURUMU>IPTAL</POLICEDURUMU><ISLEMDURUMU>IPTAL</ISLEMDURUMU>", 100d, 120d, 15d, true)]
        public void IadeVeIptalZeyilleri_IsaretleriCevirir(string alanlar, double netPrim, double brutPrim, double komisyon, bool aktif)
        {
            var police = Assert.Single(Aktar(alanlar).havuz);

            Assert.Equal(((decimal)netPrim, (decimal)brutPrim, (decimal)komisyon), (police.NetPrim, police.BrutPrim, police.Komisyon));
            Assert.Equal(((decimal)netPrim, (decimal)brutPrim), (police.NetPrimTL, police.BrutPrimTL));
            Assert.Equal((decimal)brutPrim, Assert.Single(police.Taksit).Tutar);
            Assert.Equal(aktif, police.isAktif);
        }

        [Theory]
        [InlineData("", 10, 20)]
        [InlineData("<NETPRIMDOVIZ>10.50</NETPRIMDOVIZ><BRUTPRIMDOVIZ>20.25</BRUTPRIMDOVIZ>", 10.5, 20.25)]
        public void DovizHaricUrun_TLPrimdenDovizPrimiHesaplar(string dovizPrimleri, double netPrim, double brutPrim)
        {
            // When the foreign-currency premiums are missing, they are derived from the TL ones:
            // 400 / 40 = 10 net and 800 / 40 = 20 gross. When given, they are used as they are.
            // Commission is 80 / 40 = 2 in both cases, while the TL fields keep the TL values.
            var police = Assert.Single(Aktar("<URUNADI>SEYAHAT SAGLIK</URUNADI><DOVIZTIPI>EUR</DOVIZTIPI><KUR>40</KUR><NETPRIM>400</NETPRIM><BRUTPRIM>800</BRUTPRIM><KOMISYON>80</KOMISYON>" + dovizPrimleri).havuz);

            Assert.Equal(((decimal)netPrim, (decimal)brutPrim, 2m), (police.NetPrim, police.BrutPrim, police.Komisyon));
            Assert.Equal((400m, 800m, 80m), (police.NetPrimTL, police.BrutPrimTL, police.KomisyonTL));
        }

        [Theory]
        [InlineData("", 100, 120)]
        [InlineData("<DOVIZTIPI>USD</DOVIZTIPI><KUR>32.50</KUR><NETPRIM>2600</NETPRIM><BRUTPRIM>3250</BRUTPRIM><NETPRIMDOVIZ>80.00</NETPRIMDOVIZ><BRUTPRIMDOVIZ>100.00</BRUTPRIMDOVIZ>", 2600, 3250)]
        public void KomisyonuBosPolice_PrimleriTLyeCevrilir(string alanlar, int netPrimTL, int brutPrimTL)
        {
            // An empty KOMISYON gives a TL commission of 0, and the TL premiums come from the TL
            // NETPRIM and BRUTPRIM whether or not the policy is in foreign currency.
            var police = Assert.Single(Aktar("<KOMISYON></KOMISYON>" + alanlar).havuz);

            Assert.Equal(((decimal)netPrimTL, (decimal)brutPrimTL, 0m), (police.NetPrimTL, police.BrutPrimTL, police.KomisyonTL));
        }

        [Fact]
        public void GrupSaglik_PrimiTaksitlerinToplamindanAlir()
        {
            // For this product, empty premiums are filled from the installment sum: 50.25 + 50.25
            // = 100.5 for both net and gross, and the installments are kept.
            var police = Assert.Single(Aktar("<URUNADI>GRUP SAGLIK</URUNADI><NETPRIM></NETPRIM><BRUTPRIM></BRUTPRIM>" +
                "<TAKSIT><TARIH>02112026</TARIH><TUTAR>50.25</TUTAR></TAKSIT><TAKSIT><TARIH>02122026</TARIH><TUTAR>50.25</TUTAR></TAKSIT>").havuz);

            Assert.Equal((100.5m, 100.5m), (police.NetPrim, police.BrutPrim));
            Assert.Equal(new[] { 50.25m, 50.25m }, police.Taksit.Select(t => t.Tutar));
        }

        [Fact]
        public void TaksitToplamiBrutPrimdenFarkliysa_TekTaksitOlur()
        {
            // The installments add up to 100 but the gross premium is 120, so they are replaced by
            // one installment of 120, numbered 1 and dated on the policy's start date.
            var police = Assert.Single(Aktar("<TAKSIT><TARIH>02112026</TARIH><TUTAR>50</TUTAR></TAKSIT><TAKSIT><TARIH>02122026</TARIH><TUTAR>50</TUTAR></TAKSIT>").havuz);

            var taksit = Assert.Single(police.Taksit);
            Assert.Equal((1, 120m, new DateTime(2026, 11, 2)), (taksit.TaksitNo, taksit.Tutar, taksit.Tarih));
        }

        [Theory]
        [InlineData("06 ABC 123", "OTOBUS", "06ABC123", "05")]
        [InlineData("000", "AMBULANS", "", "AMBULANS")]
        public void Arac_PlakaVeKullanimTarziDuzeltilir(string plaka, string kullanimTarzi, string beklenenPlaka, string beklenenTarz)
        {
            // Spaces are removed from the plate and a plate of "000" becomes empty. OTOBUS is
            // mapped to "05", while AMBULANS stays unchanged.
            var police = Assert.Single(Aktar("<ARAC><PLAKA>" + plaka + "</PLAKA><KULLANIMTARZI>" + kullanimTarzi + "</KULLANIMTARZI></ARAC>").havuz);

            Assert.Equal((beklenenPlaka, beklenenTarz), (police.Plaka, police.AracKullanimTarzi));
        }

        [Theory]
        [InlineData("KOBI PAKET", 3, "YANGIN")]
        [InlineData("BILINMEYEN URUN", 19, null)]
        public void SwitchinBilmedigiUrun_BranslardanBransAlir(string urunAdi, int bransNo, string brans)
        {
            // Product names the rules do not list still get a branch: KOBI PAKET gets 3 and
            // YANGIN, and an unknown name gets 19 with a null Brans.
            var police = Assert.Single(Aktar("<URUNADI>" + urunAdi + "</URUNADI>").havuz);

            Assert.Equal((bransNo, brans), (police.BransNo, police.Brans));
        }

        [Fact]
        public void Kosullu_YalnizKayitliPoliceleriAlir()
        {
            // With isKosullu set, only policies already in kontrol are pooled. The other two are
            // counted under IsKayitli, which gives 1 transferred and 2 registered.
            var anadolu = new tAnadolu { Dosya = "policeler.xml", isKosullu = true };
            anadolu.kontrol.Add(new PoliceSurrogate { PoliceNo = "1002" });

            anadolu.transfer(null);

            Assert.Equal("1002", Assert.Single(anadolu.havuz).PoliceNo);
            Assert.Equal((1, 2), (anadolu.IsTransfer, anadolu.IsKayitli));
        }

        [Theory]
        [InlineData("<TANZIMTARIHI>31X2026</TANZIMTARIHI>")]
        [InlineData("<DOVIZTIPI>USD</DOVIZTIPI><KUR>32.50</KUR><BRUTPRIMDOVIZ>YUZ</BRUTPRIMDOVIZ>")]
        public void OkunamayanKayit_HataliSayilir(string alanlar)
        {
            var anadolu = Aktar(alanlar);

            Assert.Empty(anadolu.havuz);
            Assert.Equal((1, 1), (anadolu.IsOkunan, anadolu.IsHatali));
        }

        [Fact]
        public void OkunamayanXml_DurVeHataVerir()
        {
            // A missing file and cut-off collection XML both set dur. The file error's log names
            // the file, and the collection error's log must not be empty.
            var dosya = new tAnadolu { Dosya = "yok.xml" };
            var tahsilat = new tAnadolu();

            dosya.transfer(null);
            tahsilat.asosTransferXmlOku("<TAHSILAT><TML>");

            Assert.Equal((true, true), (dosya.dur, tahsilat.dur));
            Assert.Contains("yok.xml", dosya.log);
            Assert.NotEmpty(tahsilat.log);
        }
    }
}
