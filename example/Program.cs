// Ornek: acentenin masaustu programinin tAnadolu'yu kullanan kismini oynar; her cagrida bir is yapar.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TransferLibrary;

namespace Ornek
{
    public static class Program
    {
        // Kullanim: Ornek <dosya|ws|tahsilat|tahsilatxml> [xml dosyasi] [ayar=deger ...]
        // Ayarlar: kullanici, wsKullanici, wsSifre, acente, t1, t2 (gg.aa.yyyy), sirket (sirket servisinin adresi), merkez (merkez police servisinin adresi)
        public static void Main(string[] args)
        {
            // Sets tr-TR for this thread and any new ones before the parsing below. So t1 and t2
            // are read as day.month.year, and the default, today's ToShortDateString, parses back
            // in the same form.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
            // Settings are the arguments after the command that contain '='. Each is split at the
            // first '=', so a value may itself contain '='. A key given twice makes ToDictionary
            // throw.
            var ayarlar = args.Skip(1).Where(a => a.Contains('=')).ToDictionary(a => a.Substring(0, a.IndexOf('=')), a => a.Substring(a.IndexOf('=') + 1));
            // The first argument without '=' is the file; with none, it is empty.
            string dosya = args.Skip(1).FirstOrDefault(a => !a.Contains('=')) ?? string.Empty;
            var anadolu = new tAnadolu
            {
                kullaniciAdi = Ayar(ayarlar, "kullanici", string.Empty),
                kullaniciServisAdi = Ayar(ayarlar, "wsKullanici", string.Empty),
                kullaniciServisSifre = Ayar(ayarlar, "wsSifre", string.Empty),
                acenteKodu = Ayar(ayarlar, "acente", string.Empty),
                t1 = DateTime.Parse(Ayar(ayarlar, "t1", DateTime.Today.ToShortDateString())),
                t2 = DateTime.Parse(Ayar(ayarlar, "t2", DateTime.Today.ToShortDateString()))
            };
            // Each current value is passed as the default, so tAnadolu's own addresses stay when
            // the setting is absent.
            anadolu.AnadoluServisAdresi = Ayar(ayarlar, "sirket", anadolu.AnadoluServisAdresi);
            anadolu.PoliceServisAdresi = Ayar(ayarlar, "merkez", anadolu.PoliceServisAdresi);
            // With no arguments, args[0] throws. An unknown command does nothing, but the summary
            // below still prints.
            switch (args[0])
            {
                case "dosya":
                    anadolu.Dosya = dosya;
                    anadolu.transfer(null);
                    if (!anadolu.dur)
                    {
                        anadolu.havuzGonder();
                    }
                    break;
                case "ws":
                    anadolu.asosWSTransfer();
                    break;
                case "tahsilat":
                    anadolu.asosTahsilatTransfer();
                    break;
                case "tahsilatxml":
                    // Reads the whole file as one string. An empty file argument makes ReadAllText
                    // throw.
                    anadolu.asosTransferXmlOku(File.ReadAllText(dosya));
                    break;
            }
            foreach (var police in anadolu.havuz)
            {
                Console.WriteLine(police.PoliceNo + "/" + police.YenilemeNo + "/" + police.ZeyilNo + " " + police.TanzimTarihi.ToShortDateString() + " " + police.SigortaliUnvan +
                    " | " + police.Brans + " | " + police.BrutPrim.ToString("N2") + " " + police.DovizTipi + " | " + police.BrutPrimTL.ToString("N2") + " TL | " + police.Taksit.Count + " taksit");
            }
            Console.WriteLine("Okunan: " + anadolu.IsOkunan + ", Aktarilan: " + anadolu.IsTransfer + ", Kayitli: " + anadolu.IsKayitli + ", Hatali: " + anadolu.IsHatali);
            Console.WriteLine("dur: " + anadolu.dur + ", log: " + anadolu.log);
        }

        /// <summary>
        /// Returns the default only when the key is absent, so "acente=" gives an empty value, not
        /// the default.
        /// </summary>
        private static string Ayar(Dictionary<string, string> ayarlar, string ad, string varsayilan)
        {
            return ayarlar.TryGetValue(ad, out string deger) ? deger : varsayilan;
        }
    }
}
