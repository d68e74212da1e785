namespace TransferLibrary
{
    // Sirketlerin zeyil adlari: acentedeki zeyil kodu ve zeyil tipi.
    public static class ZeyilTipi
    {
        // sirket kodu, zeyil adi, zeyil kodu, zeyil tipi
        private static readonly string[][] zeyiller =
        {
            new[] { "28", "PRIM ARTISI", "1", tAnadolu.AktifZeyilTipi },
            new[] { "28", "ARAC DEGISIKLIGI", "2", tAnadolu.AktifZeyilTipi },
            new[] { "28", "PRIM IADESI", "3", "IADE" },
            new[] { "28", "IPTAL", "4", "IADE" }
        };

        // Zeyilin kodunu ve tipini doner; bilinmeyen zeyilde ikisi de null.
        public static string[] Zeyil(string zeyilAdi, string sirketKodu)
        {
            // Both slots stay null when no row matches. When several rows match, the last one
            // wins.
            string[] sonuc = new string[2];
            foreach (var zeyil in zeyiller)
            {
                // The company code must equal tAnadolu.SirketKoduDegeri for any of these rows to
                // be found.
                if (zeyil[0] == sirketKodu && zeyil[1] == zeyilAdi)
                {
                    sonuc[0] = zeyil[2];
                    sonuc[1] = zeyil[3];
                }
            }
            return sonuc;
        }
    }
}
