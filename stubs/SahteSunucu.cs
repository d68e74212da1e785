// Stand-in for the insurer Anadolu's SOAP web services (policy list, policy detail, collections) and
// the agency's central policy service (ServicePolice): not the real servers. It answers from the
// policies of its data file, in the forms that tAnadolu reads, on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace SahteServisler
{
    public class SahteSunucu
    {
        private readonly string kullanici;
        private readonly string sifre;
        // Veri dosyasinin policeleri; servisler her istekte bunlardan cevaplar.
        public List<XElement> Policeler { get; }

        // Merkez police servisine gelen policeler.
        public List<XElement> Kaydedilenler { get; } = new List<XElement>();

        public SahteSunucu(string kullanici, string sifre, string veriDosyasi)
        {
            this.kullanici = kullanici;
            this.sifre = sifre;
            Policeler = XDocument.Load(veriDosyasi).Descendants("POLICE").ToList();
        }

        public WebApplication Baslat(int port)
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            var app = builder.Build();
            app.Urls.Add("http://127.0.0.1:" + port);
            app.MapPost("/EurasiaSoapEndPointsoprMobil/EurasiaSoapEndPointsoprMobil", baglam => Cevapla(baglam, govde =>
                baglam.Request.Headers["SOAPAction"].ToString().EndsWith("/PoliceListesiGeriDonus") ? Tahsilat(govde) : Liste(govde)));
            app.MapPost("/EurasiaSoapEndPoint_anadolu/EurasiaSoapEndPoint_anadolu", baglam => Cevapla(baglam, Detay));
            app.MapPost("/ServicePolice.svc", baglam => Cevapla(baglam, PoliceKaydet));
            app.StartAsync().Wait();
            return app;
        }

        // Istemci zarfin onune "01" koyar: istek ilk '<' isaretinden okunur. Hata SOAP fault ve HTTP 500 olur.
        private static async Task Cevapla(HttpContext baglam, Func<XDocument, string> islem)
        {
            string istek = await new StreamReader(baglam.Request.Body).ReadToEndAsync();
            string cevap;
            try
            {
                cevap = islem(XDocument.Parse(istek.Substring(istek.IndexOf('<'))));
            }
            catch (Exception ex)
            {
                baglam.Response.StatusCode = 500;
                cevap = Zarf(new XElement(Soap + "Fault", new XElement("faultcode", "soapenv:Client"), new XElement("faultstring", ex.Message)).ToString(SaveOptions.DisableFormatting));
            }
            baglam.Response.ContentType = "text/xml; charset=utf-8";
            await baglam.Response.WriteAsync(cevap);
        }

        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        private static string Zarf(string govde)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soapenv:Envelope xmlns:soapenv=\"" + Soap + "\"><soapenv:Header/><soapenv:Body>" + govde + "</soapenv:Body></soapenv:Envelope>";
        }

        private static string Alan(XContainer ust, string ad)
        {
            return ust.Descendants().FirstOrDefault(e => e.Name.LocalName == ad)?.Value;
        }

        // Sirket servisleri kullaniciyi ProxyPassword'de, sifreyi ProxyUser'da alir (istemci oyle doldurur).
        private void Yetkilendir(XDocument govde)
        {
            if (Alan(govde, "ProxyPassword") != kullanici || Alan(govde, "ProxyUser") != sifre)
            {
                throw new InvalidOperationException("Servis kullanicisi veya sifresi hatali");
            }
        }

        private List<XElement> Donemdekiler(XDocument govde)
        {
            Yetkilendir(govde);
            DateTime baslama = DateTime.ParseExact(Alan(govde, "baslamaTarihi"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
            DateTime bitis = DateTime.ParseExact(Alan(govde, "bitisTarihi"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
            return Policeler.Where(p => Tarih(p, "TANZIMTARIHI") >= baslama && Tarih(p, "TANZIMTARIHI") <= bitis).ToList();
        }

        private static DateTime Tarih(XElement ust, string ad)
        {
            return DateTime.ParseExact((string)ust.Element(ad), "ddMMyyyy", CultureInfo.InvariantCulture);
        }

        private static string NoktaliTarih(XElement ust, string ad)
        {
            return Tarih(ust, ad).ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
        }

        private static string Toplam(int adet)
        {
            return "<TOPLAM ADET=\"" + adet + "\"/>";
        }

        // Istemci cevabi <ReturnData'dan ilk "/>'dan sonraki 27. karaktere kadar keser: sayim en sona,
        // ardina </ReturnData> ve 14 bosluk konur; her POLICE'in son niteligi yenilemeNo/policeNo/zeyilNo'dur.
        private string Liste(XDocument govde)
        {
            var secilen = Donemdekiler(govde).Where(p => (string)p.Element("ACENTENO") == Alan(govde, "acenteNo")).ToList();
            string satirlar = string.Concat(secilen.Select(p => "<POLICE TANZIMTARIHI=\"" + NoktaliTarih(p, "TANZIMTARIHI") +
                "\" ANAHTAR=\"" + (string)p.Element("YENILEMENO") + "/" + (string)p.Element("POLICENO") + "/" + (string)p.Element("ZEYILNO") + "\"></POLICE>"));
            return Zarf("<GetXmlPoliceListesiSatirliGeridonusResponse><ReturnData>" + satirlar + Toplam(secilen.Count) + "</ReturnData>" + new string(' ', 14) +
                "</GetXmlPoliceListesiSatirliGeridonusResponse>");
        }

        // Tahsilat cevabi, transfer'in okudugu TML/POLICE bicimindedir. Istemci TML'i <TML'den ilk "/>'dan sonraki
        // 10. karaktere kadar keser: sayim en sona, ardindan satir sonlariyla </TML> konur.
        private string Tahsilat(XDocument govde)
        {
            var secilen = Donemdekiler(govde);
            return Zarf("<PoliceListesiGeriDonusResponse><PoliceListesiGeriDonusResult><TML>" + string.Concat(secilen.Select(p => p.ToString(SaveOptions.DisableFormatting))) +
                Toplam(secilen.Count) + "\r\n</TML>\r\n</PoliceListesiGeriDonusResult></PoliceListesiGeriDonusResponse>");
        }

        // Detay cevabi: Body / cevap / sonuc / XMLDATA / TML altinda POLICE ve TAKSITLIST.
        private string Detay(XDocument govde)
        {
            Yetkilendir(govde);
            var p = Policeler.FirstOrDefault(x => (string)x.Element("POLICENO") == Alan(govde, "polNum") &&
                int.Parse((string)x.Element("YENILEMENO")) == int.Parse(Alan(govde, "yenNum")) && int.Parse((string)x.Element("ZEYILNO")) == int.Parse(Alan(govde, "zeyNum")));
            if (p == null)
            {
                throw new InvalidOperationException("Police bulunamadi");
            }
            // Ilk MUSTERI sigortali, son MUSTERI sigorta ettirendir (tek MUSTERI ikisidir).
            Func<XElement, string, XElement> taraf = (musteri, rol) =>
            {
                string adi = (string)musteri.Element("ADI");
                bool gercek = (string)musteri.Element("KIMLIKTIPI") == "G";
                return new XElement("TARAFBILGI",
                    new XElement("ROL", rol),
                    new XElement("KIMLIKNO", (string)musteri.Element(gercek ? "TCKIMLIKNO" : "VERGINO")),
                    new XElement("GERCEKTUZELDURUM", gercek ? "G" : "T"),
                    new XElement("ADI", gercek ? adi.Substring(0, adi.LastIndexOf(' ')) : string.Empty),
                    new XElement("SOYADI", gercek ? adi.Substring(adi.LastIndexOf(' ') + 1) : adi));
            };
            var arac = p.Element("ARAC");
            string[] plaka = arac == null ? null : ((string)arac.Element("PLAKA")).Split(' ', StringSplitOptions.RemoveEmptyEntries);
            bool tl = (string)p.Element("DOVIZTIPI") == "TL";
            var police = new XElement("POLICEBILGI",
                Kopya(p, "ACENTENO", "ACENTENO"),
                new XElement("POLICENO", (string)p.Element("POLICENO") + "/" + (string)p.Element("YENILEMENO") + "/" + (string)p.Element("ZEYILNO")),
                new XElement("TANZIMTARIHI", NoktaliTarih(p, "TANZIMTARIHI")),
                new XElement("BASLANGICTARIHI", NoktaliTarih(p, "BASLANGICTARIHI")),
                new XElement("BITISTARIHI", NoktaliTarih(p, "BITISTARIHI")),
                new XElement("URUN", new XAttribute("KOD", (string)p.Element("URUNKODU")), (string)p.Element("URUNADI")),
                new XElement("TIP", new XAttribute("KOD", (string)p.Element("ZEYILADI") ?? "TANZIM"), (string)p.Element("POLICEDURUMU")),
                new XElement("TARAF", taraf(p.Elements("MUSTERI").Last(), "SİGORTA ETTİREN"), taraf(p.Element("MUSTERI"), "SİGORTALI")),
                arac == null ? null : new XElement("MARKA", new XElement("ARACLAR", new XElement("ARAC", new XElement("ARACGRUP", new XElement("ARACBILGI",
                    Kopya(arac, "MODELYILI", "MODELYILI"),
                    new XElement("SERIKODU", string.Concat(plaka.Skip(1))),
                    new XElement("PLAKASERI", new XAttribute("IL", int.Parse(plaka[0]).ToString("00")), plaka[0]),
                    Kopya(arac, "MARKA", "NETMARKA"),
                    Kopya(arac, "MARKATIPI", "TIP"),
                    Kopya(arac, "MOTORNO", "MOTORNO"),
                    Kopya(arac, "SASINO", "SASINO"),
                    Kopya(arac, "ARACKODU", "RIZIKOCINSI")))))),
                new XElement("ODEME",
                    Kopya(p, "KOMISYONORANI", "KOMISYONORANI"),
                    Kopya(p, "KOMISYON", "KOMISYON"),
                    Kopya(p, tl ? "BRUTPRIM" : "BRUTPRIMDOVIZ", "BRUTPRIM"),
                    Kopya(p, "BRUTPRIM", "VERGILIBRUTPRIM"),
                    Kopya(p, tl ? "NETPRIM" : "NETPRIMDOVIZ", "NETPRIMDOVIZ"),
                    Kopya(p, "NETPRIM", "NETPRIMTL"),
                    new XElement("PARABIRIMI", new XAttribute("KOD", (string)p.Element("DOVIZTIPI")), (string)p.Element("DOVIZTIPI")),
                    new XElement("VERGIDAGILIM", p.Elements("VERGI"))));
            var taksitler = new XElement("TAKSITLIST", p.Elements("TAKSIT").Select((t, i) => new XElement("TAKSIT",
                new XElement("TAKSITNO", i + 1),
                new XElement("SONODEMETARIHI", NoktaliTarih(t, "TARIH")),
                Kopya(t, "TUTAR", "TAKSITTUTARI"))));
            var cevap = new XElement("getXmlPoliceListWithKeyValueResponse", new XElement("getXmlPoliceListWithKeyValueResult",
                new XElement("XMLDATA", new XElement("TML", new XElement("POLICE", police), taksitler))));
            return Zarf(cevap.ToString(SaveOptions.DisableFormatting));
        }

        private static XElement Kopya(XElement ust, string kaynak, string hedef)
        {
            var eleman = ust.Element(kaynak);
            return eleman == null ? null : new XElement(hedef, eleman.Value);
        }

        // Merkez police servisi: gelen policeleri saklar, her biri icin bir satir yazar, kaydedilen sayisini doner.
        private string PoliceKaydet(XDocument govde)
        {
            var gelenler = govde.Descendants().Where(e => e.Name.LocalName == "PoliceSurrogate").ToList();
            foreach (var police in gelenler)
            {
                Kaydedilenler.Add(police);
                Console.WriteLine(Alan(police, "PoliceNo") + " " + Alan(police, "SigortaliUnvan") + " " + Alan(police, "BrutPrim"));
            }
            return Zarf("<PoliceKaydetResponse xmlns=\"http://tempuri.org/\"><PoliceKaydetResult>" + gelenler.Count + "</PoliceKaydetResult></PoliceKaydetResponse>");
        }
    }
}
