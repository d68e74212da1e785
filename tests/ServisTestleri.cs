/*
 * Tests the web-service and collection transfers of tAnadolu against a fake server that
 * SahteSunucu starts on the loopback interface, one server per test. The constructor picks a free
 * port, starts the server with the service user name, the password and the anadolu.xml policy
 * data, and points both tAnadolu service addresses at it. Each test calls a transfer method and
 * then checks the pool (havuz), the counters, the log text and, through Gonderilenler, the
 * policies the fake police service recorded as received. Dispose stops the server after each test.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using SahteServisler;
using TransferLibrary;
using TransferLibrary.ServicePolice;
using Xunit;

namespace TransferLibrary.Tests
{
    // Sirketin servisleri ve merkez police servisi yerine, test 127.0.0.1'de sahte sunucuyu baslatir.
    public class ServisTestleri : IDisposable
    {
        private readonly SahteSunucu sahte;
        private readonly WebApplication sunucu;
        private readonly tAnadolu anadolu;

        public ServisTestleri()
        {
            // Under tr-TR the decimal separator is a comma, so the expected values in these tests
            // only hold if the library's number and date parsing does not depend on the current
            // culture.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
            // Binding to port 0 lets the OS choose a free port, and the listener is stopped right
            // away so the fake server can bind that same port.
            var bosPort = new TcpListener(IPAddress.Loopback, 0);
            bosPort.Start();
            int port = ((IPEndPoint)bosPort.LocalEndpoint).Port;
            bosPort.Stop();
            // These credentials must match kullaniciServisAdi and kullaniciServisSifre below; the
            // wrong-password test changes only the password to make the login fail.
            sahte = new SahteSunucu("wsKullanici", "wsSifre", Path.Combine(AppContext.BaseDirectory, "anadolu.xml"));
            sunucu = sahte.Baslat(port);
            // Both addresses point at the same fake server: the Anadolu address at its root and
            // the police address at its ServicePolice.svc path, where sent policies are recorded.
            // t1 and t2 bound the transfer period.
            anadolu = new tAnadolu
            {
                AnadoluServisAdresi = "http://127.0.0.1:" + port,
                PoliceServisAdresi = "http://127.0.0.1:" + port + "/ServicePolice.svc",
                kullaniciAdi = "acente",
                kullaniciServisAdi = "wsKullanici",
                kullaniciServisSifre = "wsSifre",
                acenteKodu = "12345",
                t1 = new DateTime(2026, 11, 1),
                t2 = new DateTime(2026, 11, 30)
            };
        }

        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets its own server, and this
        /// stops it.
        /// </summary>
        public void Dispose()
        {
            sunucu.StopAsync().Wait();
        }

        /// <summary>
        /// Finds each recorded policy's PoliceNo child by local name, so the XML namespace does not
        /// matter, and keeps the order in which the policies were sent. First throws if a record
        /// has no PoliceNo.
        /// </summary>
        private string[] Gonderilenler()
        {
            return sahte.Kaydedilenler.Select(p => p.Elements().First(e => e.Name.LocalName == "PoliceNo").Value).ToArray();
        }

        [Fact]
        public void WebServisAktarimi_DonemdekiPoliceleriAlipGonderir()
        {
            // With an empty kontrol list, both policies in the fake data are read, pooled and
            // sent. The expected amounts fit together: 8% of the 2500 net is 200, 5% is 125 and 1%
            // is 25, and 2500 + 125 + 25 = 2650 gross, split into two installments of 1325.
            anadolu.asosWSTransfer();

            Assert.False(anadolu.dur);
            Assert.Equal(2, anadolu.havuz.Count);
            var trafik = anadolu.havuz[0];
            Assert.Equal(("3001", "0", "0", "0"), (trafik.PoliceNo, trafik.YenilemeNo, trafik.ZeyilNo, trafik.ZeyilKodu));
            Assert.Equal((new DateTime(2026, 11, 3), new DateTime(2027, 11, 3)), (trafik.TanzimTarihi, trafik.BitisTarihi));
            Assert.Equal(("AYSE", "YILMAZ", "AYSE YILMAZ", "12345678901"), (trafik.SigortaliAdi, trafik.SigortaliSoyadi, trafik.SigortaliUnvan, trafik.TCVergiNo));
            Assert.Equal(("MEHMET", "YILMAZ", "98765432109"), (trafik.SigortaEttirenAdi, trafik.SigortaEttirenSoyadi, trafik.SigortaEttirenTCVergi));
            Assert.Equal((2500m, 2650m, 8m, 200m), (trafik.NetPrim, trafik.BrutPrim, trafik.Komisyon, trafik.KomisyonTL));
            Assert.Equal((5m, 125m, 1m, 25m), (trafik.GiderVergisi, trafik.GiderVergisiTL, trafik.GuvenceHesapPayi, trafik.GuvenceHesapPayiTL));
            Assert.Equal((2m, 13m), (trafik.TrafikGelistirmeFonu, trafik.TrafikGelistirmeFonuTL));
            Assert.Equal(("TL", 1f, 0, "TRAFIK"), (trafik.DovizTipi, trafik.Kur, trafik.BransNo, trafik.Brans));
            Assert.Equal(("34ABC123", "RENAULT", "2019", "111"), (trafik.Plaka, trafik.AracMarkasi, trafik.AracModelYili, trafik.AracKodu));
            Assert.Equal(new[] { 1325m, 1325m }, trafik.Taksit.Select(t => t.Tutar));
            Assert.Equal(new DateTime(2026, 12, 3), trafik.Taksit[1].Tarih);
            var konut = anadolu.havuz[1];
            Assert.Equal(("3002", "1", "ORNEK TICARET A.S.", 3), (konut.PoliceNo, konut.YenilemeNo, konut.SigortaliAdi, konut.BransNo));
            Assert.Equal(new[] { "3001", "3002" }, Gonderilenler());
            Assert.Equal("2 adet Police Aktarıldı", anadolu.log);
        }

        [Fact]
        public void WebServisAktarimi_KayitliPoliceyiGondermez()
        {
            // A kontrol entry with the same number, renewal and endorsement marks 3001 as already
            // registered, so it is counted in IsKayitli and only 3002 reaches the police service.
            anadolu.kontrol.Add(new PoliceSurrogate { PoliceNo = "3001", YenilemeNo = "0", ZeyilNo = "0" });

            anadolu.asosWSTransfer();

            Assert.Equal((2, 1, 1), (anadolu.IsOkunan, anadolu.IsTransfer, anadolu.IsKayitli));
            Assert.Equal(new[] { "3002" }, Gonderilenler());
        }

        [Fact]
        public void WebServisAktarimi_YanlisSifredeDurur()
        {
            anadolu.kullaniciServisSifre = "yanlis";

            anadolu.asosWSTransfer();

            Assert.True(anadolu.dur);
            // The log must equal whatever Durum.Log returns for 1, and nothing may be pooled.
            Assert.Equal(Durum.Log(1), anadolu.log);
            Assert.Empty(anadolu.havuz);
        }

        [Fact]
        public void WebServisAktarimi_ReturnDataYoksaDurur()
        {
            // A second server whose every POST returns an envelope with an empty Body. Port 0 lets
            // it choose its own port, and the bound address is read back from Urls once it has
            // started.
            var bosCevap = WebApplication.Create();
            bosCevap.Urls.Add("http://127.0.0.1:0");
            bosCevap.MapPost("/{**yol}", () => "<Envelope><Body /></Envelope>");
            bosCevap.StartAsync().Wait();
            // Only the Anadolu address is redirected, so the police service address still points
            // at the fake server.
            anadolu.AnadoluServisAdresi = bosCevap.Urls.First();

            anadolu.asosWSTransfer();
            bosCevap.StopAsync().Wait();

            Assert.True(anadolu.dur);
            Assert.Equal(Durum.Log(1), anadolu.log);
        }

        [Fact]
        public void WebServisAktarimi_OkunamayanPoliceHataliSayilir()
        {
            // Emptying KOMISYONORANI on the first policy makes it unreadable, while the second
            // policy is marked as registered. Neither is sent, so the counts are 2 read, 0
            // transferred, 1 registered and 1 with errors, and the log reports only the registered
            // one.
            sahte.Policeler[0].Element("KOMISYONORANI").Value = string.Empty;
            anadolu.kontrol.Add(new PoliceSurrogate { PoliceNo = "3002", YenilemeNo = "1", ZeyilNo = "0" });

            anadolu.asosWSTransfer();

            Assert.Equal((2, 0, 1, 1), (anadolu.IsOkunan, anadolu.IsTransfer, anadolu.IsKayitli, anadolu.IsHatali));
            Assert.Equal("1 adet Police Kayıtlı", anadolu.log);
        }

        [Fact]
        public void TahsilatAktarimi_CevabiTransferEderVeTurkceHarfleriCevirir()
        {
            // The method returns the raw TML response as text after pooling its policies. The
            // assertions check that the response has no Turkish letters left in it, taking "Ş" as
            // the sample.
            string cevap = anadolu.asosTahsilatTransfer();

            Assert.Equal(new[] { "3001", "3002" }, anadolu.havuz.Select(p => p.PoliceNo));
            Assert.Equal(2650m, anadolu.havuz[0].BrutPrim);
            Assert.StartsWith("<TML>", cevap);
            Assert.Contains("<ADI>AYSE YILMAZ</ADI>", cevap);
            Assert.DoesNotContain("Ş", cevap);
        }

        [Fact]
        public void DosyaAktarimindanSonra_HavuzMerkezeGider()
        {
            // Setting Dosya and passing null makes transfer read the policies from that file
            // instead of the web service. havuzGonder then sends the whole pool to the fake police
            // service in file order.
            anadolu.Dosya = "policeler.xml";
            anadolu.transfer(null);

            anadolu.havuzGonder();

            Assert.Equal(new[] { "1001", "1002", "1003" }, Gonderilenler());
            Assert.Equal("3 adet Police Aktarıldı", anadolu.log);
        }
    }
}
