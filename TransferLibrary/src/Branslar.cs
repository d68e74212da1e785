/*
 * Maps an insurer's product name to a branch name and number. The branslar list holds the agency's
 * branches, with names taken from tAnadolu constants. The urunler table ties a company code and a
 * product name to a branch number stored as text. bransAl joins the two by turning each BransNo
 * into a string and comparing it with that text.
 */
using System.Collections.Generic;

namespace TransferLibrary
{
    public class Brans
    {
        public int BransNo { get; set; }
        public string BransAdi { get; set; }
    }

    // Acentenin branslari ve sirketlerin, aktarimdaki switch'in tanimadigi urunlerinin branslari.
    public static class Branslar
    {
        /// <summary>
        /// Numbers 8 and 12 are absent, so a table row giving either number would find no branch
        /// here.
        /// </summary>
        public static List<Brans> branslar = new List<Brans>
        {
            new Brans { BransNo = 0, BransAdi = tAnadolu.BransAdi0 },
            new Brans { BransNo = 1, BransAdi = tAnadolu.BransAdi1 },
            new Brans { BransNo = 2, BransAdi = tAnadolu.BransAdi2 },
            new Brans { BransNo = 3, BransAdi = tAnadolu.BransAdi3 },
            new Brans { BransNo = 4, BransAdi = tAnadolu.BransAdi4 },
            new Brans { BransNo = 5, BransAdi = tAnadolu.BransAdi5 },
            new Brans { BransNo = 6, BransAdi = tAnadolu.BransAdi6 },
            new Brans { BransNo = 7, BransAdi = tAnadolu.BransAdi7 },
            new Brans { BransNo = 9, BransAdi = tAnadolu.BransAdi9 },
            new Brans { BransNo = 10, BransAdi = tAnadolu.BransAdi10 },
            new Brans { BransNo = 11, BransAdi = tAnadolu.BransAdi11 },
            new Brans { BransNo = 13, BransAdi = tAnadolu.BransAdi13 },
            new Brans { BransNo = 14, BransAdi = tAnadolu.BransAdi14 },
            new Brans { BransNo = 15, BransAdi = tAnadolu.BransAdi15 }
        };

        // sirket kodu, urun adi, brans no
        private static readonly string[][] urunler =
        {
            new[] { "28", "KOBI PAKET", "3" },
            new[] { "28", "EVIM GUVENDE", "3" },
            new[] { "28", "OKUL FERDI KAZA", "5" },
            new[] { "28", "TEKNE KASKO", "6" }
        };

        // Urunun bransinin adini ve numarasini doner; bilinmeyen urunde ikisi de null.
        public static string[] bransAl(string urunAdi, string sirketKodu)
        {
            string[] sonuc = new string[2];
            // The loop never breaks, so if two rows matched, the later row would win. Matching is
            // exact and case-sensitive.
            foreach (var urun in urunler)
            {
                if (urun[0] == sirketKodu && urun[1] == urunAdi)
                {
                    // Example: ("TEKNE KASKO", "28") matches the row holding "6". That equals
                    // BransNo 6 as text, so the result is { "NAKLIYAT", "6" }.
                    sonuc[0] = branslar.Find(b => b.BransNo.ToString() == urun[2]).BransAdi;
                    sonuc[1] = urun[2];
                }
            }
            return sonuc;
        }
    }
}
