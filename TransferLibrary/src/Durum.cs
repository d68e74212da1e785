namespace TransferLibrary
{
    // Aktarimin durum metinleri; tAnadolu bunlari log'a yazar.
    public static class Durum
    {
        /// <summary>
        /// Only codes 1, 4 and 6 have a text. Any other code returns an empty string, and that
        /// empty string then replaces log.
        /// </summary>
        public static string Log(int kod)
        {
            switch (kod)
            {
                case 1:
                    return "Sigorta şirketinin servisine bağlanılamadı";
                case 4:
                    return "Sigorta şirketinin servisinden poliçeler alınıyor";
                case 6:
                    return "Poliçe dosyası okunuyor";
                default:
                    return string.Empty;
            }
        }
    }

    // Host programin ilerleme cubugu; her adimda Durum bir artar.
    public class BarDurumu
    {
        public int Durum { get; set; }
    }
}
