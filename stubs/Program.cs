// Stand-in for the insurer Anadolu's SOAP web services and the agency's central policy service
// (ServicePolice): not the real servers; it answers from anadolu.xml on 127.0.0.1.
using System;
using System.IO;
using Microsoft.Extensions.Hosting;

namespace SahteServisler
{
    public static class Program
    {
        // Kullanim: SahteServisler <port> <servis kullanicisi> <servis sifresi> [veri dosyasi]
        public static void Main(string[] args)
        {
            string veriDosyasi = args.Length > 3 ? args[3] : Path.Combine(AppContext.BaseDirectory, "anadolu.xml");
            var sunucu = new SahteSunucu(args[1], args[2], veriDosyasi).Baslat(int.Parse(args[0]));
            Console.WriteLine("Sahte servisler http://127.0.0.1:" + args[0] + " adresinde calisiyor");
            sunucu.WaitForShutdown();
        }
    }
}
