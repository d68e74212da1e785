/*
 * Pulls insurance policy data from a remote SOAP service for the date range t1 to t2 and turns it
 * into PoliceSurrogate records. Each request is an envelope built by string concatenation with a
 * WS-Security username token, sent as an HTTP POST, and its reply is read as text. asosWSTransfer
 * fetches a list of policy keys, calls policeDetayiAl for each key, and that method hands the
 * detail reply to policeDetayiOku, which fills the pool havuz before havuzGonder sends it.
 * asosTahsilatTransfer fetches a collections list and passes a cut-out fragment to transfer, while
 * asosTransferXmlOku parses such a fragment with LINQ to XML. All methods share instance state:
 * log, the barDurum.Durum progress counter, the dur flag, the
 * IsOkunan/IsTransfer/IsKayitli/IsHatali counters, and the proxy, isProxy, t1 and t2 fields.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using TransferLibrary.ServicePolice;

using System.Runtime.InteropServices;

namespace TransferLibrary
{
    public partial class tAnadolu
    {
        /// <summary>
        /// Runs a full policy transfer: one list request for acenteKodu between t1 and t2, one
        /// detail request per returned key, then one call to havuzGonder.
        /// </summary>
        public void asosWSTransfer()
        {
            // This setting is process-wide on ServicePointManager, so it applies to every later
            // HttpWebRequest in the process, not only the requests made here; TLS 1.0, 1.1 and 1.2
            // are allowed.
            System.Net.ServicePointManager.SecurityProtocol =
                     SecurityProtocolType.Tls
                   | SecurityProtocolType.Tls11
                   | SecurityProtocolType.Tls12;

            // The callback accepts a certificate only when default validation reported no policy
            // errors. Because the assignment is global, it replaces any callback set elsewhere in
            // the process.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = (s, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;


            log = Durum.Log(4);
            // barDurum.Durum is incremented at each stage of the transfer so the progress display
            // moves; the methods below add to it as well.
            barDurum.Durum++;
           
            // The value is concatenated into wsu:Created through its default ToString, so its text
            // follows the current culture's date format.
            DateTimeOffset baslangicTarihi = new DateTimeOffset(DateTime.UtcNow);
            string request;
            string m1 = string.Empty, m2 = string.Empty, d1 = string.Empty, d2 = string.Empty;
            // proxy is expected as host:port and element 0 is the host. If there is no colon,
            // element 0 is the whole string.
            var proxyParcalari = proxy.Split(':');
            // The comparison is case-sensitive, so only the exact upper-case text matches. The
            // host is then replaced and isProxy, a field, is cleared, so no WebProxy is attached
            // here or in later calls on this instance.
            if (proxyParcalari[0] == ("LOCALHOST"))
            {
                proxyParcalari[0] = ("127\u0002000\u00020\u00021");
                isProxy = false;
            }
            // A fresh GUID per call is written into the Password and Nonce elements and as leading
            // text inside the body operation element.
            string transactionId = Guid.NewGuid().ToString();
            // Length == 1 holds for the values 1 to 9, which get tAnadolu.Sifir prepended. For
            // example, t1 = 5 March gives m1 = Sifir + "3" and d1 = Sifir + "5".
            if (t1.Month.ToString().Length == 1)
                m1 = (tAnadolu.Sifir + t1.Month.ToString());
            else
                m1 = t1.Month.ToString();
            if (t2.Month.ToString().Length == 1)
                m2 = (tAnadolu.Sifir + t2.Month.ToString());
            else
                m2 = t2.Month.ToString();
            if (t1.Day.ToString().Length == 1)
                d1 = (tAnadolu.Sifir + t1.Day.ToString());
            else
                d1 = t1.Day.ToString();
            if (t2.Day.ToString().Length == 1)
                d2 = (tAnadolu.Sifir + t2.Day.ToString());
            else
                d2 = t2.Day.ToString();
            // baslamaTarihi and bitisTarihi are fields, so the year-month-day text stays set after
            // this call and is also used by the request below.
            baslamaTarihi = t1.Year.ToString() + '-' + m1 + '-' + d1;
            bitisTarihi = t2.Year.ToString() + '-' + m2 + '-' + d2;
            request =
                           "01<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ns0=\"http://TempuriAddressing/\" xmlns:ns1=\"http://TempuriUri/\" xmlns:ns2=\"http://schemas.xmlsoap.org/ws/2004/08/addressing/policy\" xmlns:ns3=\"http://tempuri.org/\" xmlns:ns4=\"http://xml.eurasia.com.tr/SoprNetBasitProdLib\">" +
                           "<SOAP-ENV:Header><wsse:Security xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\" xmlns:wsu=\"http://docs.oasis-open.org/" +
                           "wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\"><wsse:UsernameToken wsu:Id=\"UsernameToken-\"><wsse:Username>" + kullaniciAdi + "</wsse:Username><wsse:Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">" + transactionId + "</wsse:Password><wsse:Nonce EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">" + transactionId + "</wsse:Nonce><wsu:Created>" + baslangicTarihi + "</wsu:Created></wsse:UsernameToken></wsse:Security></SOAP-ENV:Header><SOAP-ENV:Body SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><ns4:PoliceListesiGeriDonusXMLSatirli>" + transactionId;
            // The elements are written in the order ProxyHost, ProxyPassword, ProxyUser, acenteNo,
            // baslamaTarihi, bitisTarihi. kullaniciServisAdi goes into ProxyPassword and
            // kullaniciServisSifre goes into ProxyUser.
            request += "<ns4:ProxyHost>" + proxyParcalari[0] + "</ns4:ProxyHost><ns4:ProxyPassword>";
            request += kullaniciServisAdi;            //Web Service Kullanıcı Adı              
            request += "</ns4:ProxyPassword><ns4:ProxyUser>";
            request += kullaniciServisSifre;         //Web Servis Parolası
            request += "</ns4:ProxyUser><ns4:acenteNo>";
            request += acenteKodu;         // Poliçe Numarası Eksik Ise Yanlız Üretim Listesini Almak İçin Kullanıcı Acente numaranız Verilmeli ''
            request += "</ns4:acenteNo><ns4:baslamaTarihi>";
            request += baslamaTarihi;         // Poliçe Düzenleme Tarihinin Başlayacağı Tarih             
            request += "</ns4:baslamaTarihi><ns4:bitisTarihi>";
            request += bitisTarihi;         //  Poliçe Düzenleme Tarihinin Biteceği Tarih             
            request += "</ns4:bitisTarihi></ns4:PoliceListesiGeriDonusXMLSatirli></SOAP-ENV:Body></SOAP-ENV:Envelope>";

            // ContentLength below is taken from this UTF-8 byte count rather than from the string
            // length, so multi-byte characters are counted correctly.
            byte[] data = Encoding.UTF8.GetBytes(request);

            // This list endpoint is the same one asosTahsilatTransfer posts to; only the
            // SOAPAction header and the body operation differ.
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(AnadoluServisAdresi + "/EurasiaSoapEndPointsoprMobil/EurasiaSoapEndPointsoprMobil");
            if (isProxy)
            {
                // The second argument makes the proxy bypass local addresses.
                WebProxy p = new WebProxy(proxy, true);
                httpRequest.Proxy = p;
            }
            httpRequest.Method = "POST";
            httpRequest.ContentLength = data.Length;
            // The SOAPAction header names the operation the service runs and has to stay
            // consistent with the operation element in the body.
            httpRequest.Headers.Add("SOAPAction: http://xml.eurasia.com.tr/wssoprnet/GetXmlPoliceListesiSatirliGeridonus");
            httpRequest.UserAgent = "Anadolu";
            // The Host header is set independently of AnadoluServisAdresi, so the request goes to
            // that base address while announcing this fixed host name.
            httpRequest.Host = "entegrasyon.anadolusigorta.com.tr";
            httpRequest.ContentType = "text/xml";
            // Opening and writing the request stream happen outside the try below, so a connection
            // failure here propagates to the caller instead of setting dur.
            Stream stream = httpRequest.GetRequestStream();
            stream.Write(data, 0, data.Length);
            stream.Close();
            string sXml = string.Empty;
            //Request the http request
            try
            {
                // GetResponse throws a WebException for non-success HTTP statuses, which lands in
                // the catch below.
                WebResponse response = httpRequest.GetResponse();
                // Open the response using a StreamReader to   easily handle the data returned.
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    sXml = reader.ReadToEnd();
                    // Cevirici transforms the whole reply before the ReturnData slice is searched
                    // for in it.
                    sXml = Cevirici(sXml);
                    // The slice runs from the first "<ReturnData" to the first quote-slash-angle
                    // sequence plus 30 characters. For example, start 200 and the match at 950
                    // give end 980 and a 780-character substring. A missing marker makes start -1
                    // and Substring throws, as it also does when end passes the text length; both
                    // cases go to the catch.
                    int start = sXml.IndexOf("<ReturnData");
                    int end = sXml.IndexOf("\"/>") + 30;
                    sXml = sXml.Substring(start, end - start);
                    // Every &lt; and &gt; entity is removed outright, not unescaped; whatever
                    // remains must still be well-formed for XDocument.Parse.
                    sXml = sXml.Replace("&lt;", string.Empty);
                    sXml = sXml.Replace("&gt;", string.Empty);
                    // The key of each POLICE element is taken from its last attribute, so
                    // attribute order matters. Each value is later split on '/' into three parts
                    // by policeDetayiAl.
                    var eklenenler = XDocument.Parse(sXml).Descendants("POLICE").Select(fs => fs.LastAttribute).ToList();
                    // IsOkunan holds the number of POLICE elements found, and it is checked below
                    // when nothing was added to the pool.
                    IsOkunan = eklenenler.Count();
                    barDurum.Durum++;
                    // Keys are processed one by one, each with its own HTTP call. Errors in
                    // policeDetayiAl's response handling are caught there, but errors before its
                    // send propagate here and end the loop through this method's catch.
                    foreach (var pol in eklenenler)
                    {
                        this.policeDetayiAl(pol.Value);     
                    }
                    // A non-empty pool is sent as is. If policies were read but none were added,
                    // havuzGonder gets a message with the IsKayitli count instead; when nothing
                    // was read, nothing is sent.
                    if (havuz.Count > 0)
                        this.havuzGonder();             
                    else if (IsOkunan > 0)
                        this.havuzGonder(IsKayitli + " adet Police Kayıtlı", "");
                }
            }
            catch (Exception)
            {
                // The exception detail is discarded; callers see only dur set to true, the status
                // from Durum.Log(1) and another progress step.
                dur = true;
                log = Durum.Log(1);
                barDurum.Durum++;
            }
        }
        /// <summary>
        /// Requests the detail of one policy. policeAnahtari is split on '/' with part 0 sent as
        /// yenNum, part 1 as polNum and part 2 as zeyNum, so "1/12345/0" gives yenNum 1, polNum
        /// 12345 and zeyNum 0.
        /// </summary>
        private void policeDetayiAl(string policeAnahtari)
        {
            log = Durum.Log(4);
            barDurum.Durum++;
            DateTimeOffset baslangicTarihi = new DateTimeOffset(DateTime.UtcNow);
            string request;
            string sXml = string.Empty;
            // Unlike asosWSTransfer, no LOCALHOST substitution is done here, so the raw host part
            // of proxy is sent in ProxyHost.
            var proxyParcalari = proxy.Split(':');
            string transactionId = Guid.NewGuid().ToString();
            
                // A key with fewer than three parts throws IndexOutOfRangeException while the
                // request is built below. That happens outside this method's try, so it reaches
                // asosWSTransfer's catch and stops the loop there.
                string[] numaralar = policeAnahtari.Split('/');

                // This envelope uses the ns1 operation getXmlPoliceListWithKeyValue and has no ns4
                // namespace, unlike the list request.
                request =
                  "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ns0=\"http://TempuriAddressing/\" " +
                  "xmlns:ns1=\"http://TempuriUri/\" xmlns:ns2=\"http://schemas.xmlsoap.org/ws/2004/08/addressing/policy\" " +
                  "xmlns:ns3=\"http://tempuri.org/\"><SOAP-ENV:Header><wsse:Security xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/" +
                  "oasis-200401-wss-wssecurity-secext-1.0.xsd\" xmlns:wsu=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-" +
                  "wss-wssecurity-utility-1.0.xsd\"><wsse:UsernameToken wsu:Id=\"UsernameToken-\"><wsse:Username>" + kullaniciAdi + "</wsse:Username><wsse:Password Type=\"http://docs." +
                  "oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">" + transactionId + "</wsse:Password><wsse:Nonce EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-" +
                  "wss-soap-message-security-1.0#Base64Binary\">" + transactionId + "</wsse:Nonce><wsu:Created>" + baslangicTarihi + "</wsu:Created></wsse:UsernameToken></wsse:Security></SOAP-ENV:Header><SOAP-ENV:Body><ns1:getXmlPoliceListWithKeyValue>" + transactionId + "<ns1:ProxyHost>" +
                  proxyParcalari[0] + "</ns1:ProxyHost><ns1:ProxyPassword>" + kullaniciServisAdi + "</ns1:ProxyPassword><ns1:ProxyUser>" + kullaniciServisSifre + "</ns1:ProxyUser><ns1:polNum>" + numaralar[1] + "</ns1:polNum><ns1:yenNum>" +
                  numaralar[0] + "</ns1:yenNum><ns1:zeyNum>" + numaralar[2] + "</ns1:zeyNum></ns1:getXmlPoliceListWithKeyValue></SOAP-ENV:Body></SOAP-ENV:Envelope>";

                byte[] data = Encoding.UTF8.GetBytes(request);

                // The detail operation is posted to a different endpoint path than the list
                // operation.
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(
                    AnadoluServisAdresi + "/EurasiaSoapEndPoint_anadolu/EurasiaSoapEndPoint_anadolu");
                if (isProxy)
                {
                    WebProxy p = new WebProxy(proxy, true);
                    httpRequest.Proxy = p;
                }
                httpRequest.Method = "POST";
                httpRequest.ContentLength = data.Length;
                // The action value matches the getXmlPoliceListWithKeyValue body element.
                httpRequest.Headers.Add("SOAPAction: http://TempuriUri/getXmlPoliceListWithKeyValue");
                httpRequest.UserAgent = "Anadolu";
                httpRequest.Host = "entegrasyon.anadolusigorta.com.tr";
                httpRequest.ContentType = "text/xml";
                Stream stream = httpRequest.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();

                //Request the http request
                try
                {
                    WebResponse response = httpRequest.GetResponse();
                    // Open the response using a StreamReader to   easily handle the data returned.
                    using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        sXml = reader.ReadToEnd();
                        sXml = Cevirici(sXml);
                  // policeDetayiOku handles its own exceptions by counting IsHatali, so a bad
                  // detail reply does not reach the catch below.
                  policeDetayiOku(sXml);
                    }
                }
                catch (Exception)
                {
                    // After this catch the method returns normally, so asosWSTransfer moves on to
                    // the next key while dur stays true.
                    dur = true;
                    log = Durum.Log(1);
                    barDurum.Durum++;
                }
        }
        /// <summary>
        /// Builds one PoliceSurrogate from a detail reply and either adds it to havuz or counts it
        /// as already recorded. Any exception counts the policy in IsHatali and drops it.
        /// </summary>
        private void policeDetayiOku(string xml)

        {
            try
            {
                // The reply is navigated by fixed child positions rather than by names, so the
                // reply structure must match exactly.
                XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);
                PoliceSurrogate pd = new PoliceSurrogate();

                // The path is the second top-level node, its second child, then first child four
                // times. An index past the end yields null and the next ChildNodes access throws.
                // foreach casts every child to XmlElement, so a text or comment node among them
                // throws InvalidCastException; both errors end in the catch.
                foreach (XmlElement f0 in doc.ChildNodes[1].ChildNodes[1].ChildNodes[0]
                    .ChildNodes[0].ChildNodes[0].ChildNodes[0].ChildNodes)

                    if (f0.Name == "POLICE")
                        foreach (XmlElement f1 in f0.ChildNodes[0].ChildNodes)
                        {
                            pd.SanalPos = SanalPos;

                            if (f1.Name == "ACENTENO")
                                pd.AcenteNo = f1.InnerText;

                            // DateTime.Parse uses the current culture, so the date text has to be
                            // in a format that culture accepts.
                            if (f1.Name == "BITISTARIHI")
                                pd.BitisTarihi = DateTime.Parse(f1.InnerText);

                            if (f1.Name == "BASLANGICTARIHI")
                                pd.BaslangicTarihi = DateTime.Parse(f1.InnerText);

                            if (f1.Name == "TANZIMTARIHI")
                                pd.TanzimTarihi = DateTime.Parse(f1.InnerText);

                            // This matches only an element named exactly TANZIMTARIHi, since the
                            // comparison is case-sensitive. It applies only once ZeyilNo, set from
                            // POLICENO, differs from Sifir, so element order decides whether it
                            // can apply.
                            if (f1.Name == "TANZIMTARIHi" & pd.ZeyilNo != tAnadolu.Sifir)
                                pd.TanzimTarihi = DateTime.Parse(f1.InnerText);

                            // The order here is policy/renewal/endorsement, which differs from the
                            // key order in policeDetayiAl. int.Parse drops leading zeros, so
                            // "12345/001/00" gives YenilemeNo "1" and ZeyilNo "0"; non-numeric
                            // parts throw.
                            if (f1.Name == "POLICENO")
                            {
                                var s = f1.InnerText.Split('/');
                                pd.PoliceNo = s[0];
                                pd.YenilemeNo = int.Parse(s[1]).ToString();
                                pd.ZeyilNo = int.Parse(s[2]).ToString();
                            }

                            if (f1.Name == "URUN")
                            {
                                pd.UrunAdi = f1.InnerText;
                                // UrunKodu comes from the first attribute of URUN.
                                pd.UrunKodu = f1.Attributes[0].Value;
                                try
                                {
                                    // The branch is found by comparing each BransNo's text with
                                    // UrunKodu from its third character on, so a code "AB12" looks
                                    // for BransNo 12. With no match BransNo becomes 19 and Brans
                                    // is left unchanged. A code shorter than two characters makes
                                    // Substring throw, and the empty catch ignores it.
                                    var a = Branslar.branslar.Find(ds => ds.BransNo.ToString() == pd.UrunKodu.Substring(2));
                                    if (a != null)
                                    {
                                        pd.Brans = a.BransAdi;
                                        pd.BransNo = a.BransNo;
                                    }
                                    else
                                        pd.BransNo = 19;
                                }
                                catch
                                {
                                }                              
                            }

                            if (f1.Name == "TIP")
                            {
                                // A first attribute of "TANZIM" maps to Sifir and any other value
                                // is kept as ZeyilKodu. isAktif is false only for the exact text
                                // "IPTAL".
                                pd.ZeyilKodu = f1.Attributes[0].Value == "TANZIM" ? tAnadolu.Sifir : f1.Attributes[0].Value;
                                pd.isAktif = f1.InnerText != ("IPTAL");
                            }

                            if (f1.Name == "TARAF")
                            {
                                foreach (XmlElement f2 in f1.ChildNodes)
                                {
                                    // InnerText includes all descendant text, so a party whose
                                    // text contains "SIGORTALI" anywhere fills the Sigortali
                                    // fields; every other party fills the SigortaEttiren fields.
                                    if (f2.InnerText.IndexOf("SIGORTALI") == -1)
                                        foreach (XmlElement f3 in f2.ChildNodes)
                                        {
                                            if (f3.Name == "KIMLIKNO")
                                                pd.SigortaEttirenTCVergi = f3.InnerText;

                                            // The E_MAIL text is stored in SigortaEttirenTelefon.
                                            if (f3.Name == "E_MAIL")
                                                pd.SigortaEttirenTelefon = f3.InnerText;

                                            if (f3.Name == "GERCEKTUZELDURUM")
                                                pd.SigortaEttirenisTC = f3.InnerText == "G";

                                            if (f3.Name == "ACIKADRES")
                                                pd.SigortaEttirenAdresi = f3.InnerText;

                                            // Where SOYADI goes depends on GERCEKTUZELDURUM having
                                            // been read earlier in the same party. "G" puts it in
                                            // the surname; otherwise it goes into the name, and an
                                            // ADI element that comes later overwrites it.
                                            if (f3.Name == "SOYADI")
                                            {
                                                if (pd.SigortaEttirenisTC)
                                                    pd.SigortaEttirenSoyadi = f3.InnerText;
                                                else pd.SigortaEttirenAdi = f3.InnerText;
                                            }

                                            if (f3.Name == "ADI")
                                                pd.SigortaEttirenAdi = f3.InnerText;
                                        }
                                    else
                                        foreach (XmlElement f3 in f2.ChildNodes)
                                        {
                                            if (f3.Name == "KIMLIKNO")
                                                pd.TCVergiNo = f3.InnerText;

                                            // As on the other branch, the E_MAIL text goes into a
                                            // Telefon property, here SigortaliTelefon.
                                            if (f3.Name == "E_MAIL")
                                                pd.SigortaliTelefon = f3.InnerText;

                                            if (f3.Name == "GERCEKTUZELDURUM")
                                                pd.isTC = f3.InnerText == "G";

                                            if (f3.Name == "ACIKADRES")
                                                pd.SigortaliAdres = f3.InnerText;

                                            if (f3.Name == "SOYADI")
                                            {
                                                // This follows the same order rule as above: isTC
                                                // must already be set from GERCEKTUZELDURUM,
                                                // otherwise SOYADI lands in SigortaliAdi and a later
                                                // ADI replaces it.
                                                if (pd.isTC)
                                                    pd.SigortaliSoyadi = f3.InnerText;
                                                else pd.SigortaliAdi = f3.InnerText;
                                            }

                                            if (f3.Name == "ADI")
                                                pd.SigortaliAdi = f3.InnerText;
                                        }

                                }
                            }

                            if (f1.Name == "MARKA")
                            {
                                // The vehicle data sits under the first child of MARKA, then ARAC,
                                // then each group, then each ARACBILGI element, whose children are
                                // the fields.
                                foreach (XmlElement f2 in f1.ChildNodes[0].ChildNodes)
                                    if (f2.Name == "ARAC")
                                        foreach (XmlElement aracGrup in f2.ChildNodes)
                                            foreach (XmlElement aracBilgi in aracGrup.ChildNodes)
                                                if (aracBilgi.Name == "ARACBILGI")
                                                    foreach (XmlElement f3 in aracBilgi.ChildNodes)
                                                    {
                                                        if (f3.Name == "MODELYILI")
                                                            pd.AracModelYili = f3.InnerText;

                                                        // The plate is built in two steps: SERIKODU sets it
                                                        // and PLAKASERI prepends its first attribute, so
                                                        // "AB123" with attribute "34" gives "34AB123". This
                                                        // works only when SERIKODU comes first; a later
                                                        // SERIKODU overwrites the prefix.
                                                        if (f3.Name == "SERIKODU")
                                                            pd.Plaka = f3.InnerText;

                                                    if (f3.Name == "PLAKASERI")
                                                            pd.Plaka = f3.Attributes[0].InnerText + pd.Plaka;

                                                        if (f3.Name == "NETMARKA")
                                                            pd.AracMarkasi = f3.InnerText;

                                                        if (f3.Name == "URUN")
                                                            pd.MarkaKodu = f3.InnerText;

                                                    if (f3.Name == "TIP")
                                                            pd.TipKodu = f3.InnerText;

                                                    if (f3.Name == "MOTORNO")
                                                            pd.AracMotorNo = f3.InnerText;

                                                        if (f3.Name == "SASINO")
                                                            pd.AracSasiNo = f3.InnerText;

                                                        if (f3.Name == "RIZIKOCINSI")
                                                            pd.AracKodu = f3.InnerText;
                                                    }
                            }

                            if (f1.Name == "ODEME")
                            {
                                foreach (XmlElement f2 in f1.ChildNodes)
                                {
                                    // Each amount has '.' replaced by ',' and is parsed with the
                                    // current culture. For example, "1234.56" becomes "1234,56",
                                    // which is 1234.56 only where ',' is the decimal separator;
                                    // where ',' groups digits it reads as 123456.
                                    if (f2.Name == "KOMISYONORANI")
                                        pd.Komisyon = decimal.Parse(f2.InnerText.Replace('.', ','));

                                    if (f2.Name == "KOMISYON")
                                        pd.KomisyonTL = decimal.Parse(f2.InnerText.Replace('.', ','));

                                    if (f2.Name == "BRUTPRIM")
                                        pd.BrutPrim = decimal.Parse(f2.InnerText.Replace('.', ','));

                                    if (f2.Name == "VERGILIBRUTPRIM")
                                        pd.BrutPrimTL = decimal.Parse(f2.InnerText.Replace('.', ','));

                                    if (f2.Name == "NETPRIMDOVIZ")
                                        pd.NetPrim = decimal.Parse(f2.InnerText.Replace('.', ','));

                                    if (f2.Name == "NETPRIMTL")
                                        pd.NetPrimTL = decimal.Parse(f2.InnerText.Replace('.', ','));

                                    // DIGER and TL both map to TL with rate 1. For other
                                    // currencies DovizTipi and Kur are not set here.
                                    if (f2.Name == "PARABIRIMI" && (f2.Attributes[0].InnerText == "DIGER" ||
                                                                    f2.Attributes[0].InnerText == "TL"))
                                    {
                                        pd.DovizTipi = "TL";
                                        pd.Kur = 1;
                                    }

                                    if (f2.Name == "VERGIDAGILIM")
                                        foreach (XmlElement f3 in f2.ChildNodes)
                                            foreach (XmlElement f4 in f3.ChildNodes)
                                            {
                                                // Each tax entry is identified by whether its whole
                                                // text contains the tax name. Its ORAN child gives
                                                // the rate and its TUTAR child the amount, parsed
                                                // with the same separator rule as above.
                                                if (f3.InnerText.IndexOf("GIDERVERGISI") > -1)
                                                    if (f4.Name == "ORAN")
                                                        pd.GiderVergisi = decimal.Parse(f4.InnerText.Replace('.', ','));
                                                    else if (f4.Name == "TUTAR")
                                                        pd.GiderVergisiTL = decimal.Parse(f4.InnerText.Replace('.', ','));

                                                if (f3.InnerText.IndexOf("GUVENCEHESAPPAYI") > -1)
                                                    if (f4.Name == "ORAN")
                                                        pd.GuvenceHesapPayi = decimal.Parse(f4.InnerText.Replace('.', ','));
                                                    else if (f4.Name == "TUTAR")
                                                        pd.GuvenceHesapPayiTL = decimal.Parse(f4.InnerText.Replace('.', ','));

                                                if (f3.InnerText.IndexOf("TRAFIKGELISTIRMEFONU") > -1)
                                                    if (f4.Name == "ORAN")
                                                        pd.TrafikGelistirmeFonu = decimal.Parse(f4.InnerText.Replace('.', ','));
                                                    else if (f4.Name == "TUTAR")
                                                        pd.TrafikGelistirmeFonuTL = decimal.Parse(f4.InnerText.Replace('.', ','));
                                            }
                                }
                            }
                        }

                // The name and surname are joined with a space; an empty part leaves a leading or
                // trailing space.
                pd.SigortaliUnvan = pd.SigortaliAdi + " " + pd.SigortaliSoyadi;
                pd.DisAcente = isDisAcente;
                pd.SirketAdi = "Anadolu-WS";
                pd.SirketKodu = tAnadolu.SirketKoduDegeri;
                pd.SirketID = SirketSifre;
                // When no TANZIMTARIHI element was read, TanzimTarihi keeps its default value, so
                // Ay and Yil become 1 and 1.
                pd.Ay = pd.TanzimTarihi.Month;
                pd.Yil = pd.TanzimTarihi.Year;
                pd.Taksit = new List<TaksitlerSurregate>();

                #region Taksit Alanı
                // The installments sit one level shallower than the policy fields (three
                // ChildNodes[0] steps after [1][1] instead of four), under TML then TAKSITLIST.
                // Each child of TAKSITLIST becomes one installment.
                foreach (XmlElement f0 in doc.ChildNodes[1].ChildNodes[1].ChildNodes[0]
                    .ChildNodes[0].ChildNodes[0].ChildNodes)

                    if (f0.Name == "TML")
                        foreach (XmlElement f1 in f0.ChildNodes)

                            if (f1.Name == "TAKSITLIST")
                                foreach (XmlElement f2 in f1.ChildNodes)
                                {
                                    var ts = new TaksitlerSurregate();
                                    foreach (XmlElement f3 in f2.ChildNodes)
                                    {
                                        if (f3.Name == "SONODEMETARIHI")
                                            ts.Tarih = DateTime.Parse(f3.InnerText);

                                        if (f3.Name == "TAKSITTUTARI")
                                        {
                                            // The TL amount is a straight copy of Tutar, with no
                                            // exchange rate applied.
                                            ts.Tutar = decimal.Parse(f3.InnerText.Replace('.', ','));
                                            ts.TutarTL = ts.Tutar;
                                        }

                                        if (f3.Name == "TAKSITNO")
                                            ts.TaksitNo = int.Parse(f3.InnerText);
                                    }

                                    // Installments start with nothing paid or collected and are
                                    // marked as company installments, not policy installments.
                                    ts.OdenenTutar = decimal.Zero;
                                    ts.AlinanTutar = decimal.Zero;
                                    ts.SanalPos = pd.SanalPos;
                                    ts.isPolice = false;
                                    ts.isSirket = true;
                                    pd.Taksit.Add(ts);
                                }
                #endregion

                // Existing records in kontrol are matched on PoliceNo, YenilemeNo and ZeyilNo as
                // strings. Because the renewal and endorsement numbers were normalised by
                // int.Parse, kontrol entries must be in the same form to match.
                bool kontrolde = kontrol.Where(pk => pd.PoliceNo == pk.PoliceNo &&
                                                     pd.YenilemeNo == pk.YenilemeNo &&
                                                     pd.ZeyilNo == pk.ZeyilNo).Count() > 0;
                // isKosullu inverts the filter: when false, only policies absent from kontrol are
                // added; when true, only those present are added. Every other case counts in
                // IsKayitli.
                if ((!kontrolde & !isKosullu) || (kontrolde & isKosullu))
                {
                    havuz.Add(pd);
                    IsTransfer++;
                    barDurum.Durum++;
                }
                else
                    IsKayitli++;
                // This step runs whether or not the policy was added, so an added policy advances
                // progress twice.
                barDurum.Durum++;
            }
            catch (Exception)
            {
                // A partly filled pd is discarded here, so one malformed field drops the whole
                // policy.
                IsHatali++;
                barDurum.Durum++;
            }
        }
        /// <summary>
        /// Requests the collections list for t1 to t2 and returns the reply text. After a failure
        /// it returns whatever sResponse held at that point: empty if GetResponse failed, or the
        /// raw full reply if slicing failed.
        /// </summary>
        public string asosTahsilatTransfer()
        {
            log = Durum.Log(4);
            barDurum.Durum++;
             string m1 = string.Empty, m2 = string.Empty, d1 = string.Empty, d2 = string.Empty;
            // The month and day computed from the current date are overwritten from t1 below
            // before any use.
            DateTime curentDate = DateTime.Now;
            if (curentDate.Month.ToString().Length == 1)
                m1 = (tAnadolu.Sifir + curentDate.Month.ToString());
            else
                m1 = curentDate.Month.ToString();
            if (curentDate.Day.ToString().Length == 1)
                d1 = (tAnadolu.Sifir + curentDate.Day.ToString());
            else
                d1 = curentDate.Day.ToString();
            var proxyParcalari= proxy.Split(':');
            string transactionId = Guid.NewGuid().ToString();
          
            // m1 and d1 are reassigned here, so wsu:Created in the envelope combines the current
            // year with t1's month and day.
            if (t1.Month.ToString().Length == 1)
                m1 = (tAnadolu.Sifir + t1.Month.ToString());
            else
                m1 = t1.Month.ToString();
            if (t2.Month.ToString().Length == 1)
                m2 = (tAnadolu.Sifir + t2.Month.ToString());
            else
                m2 = t2.Month.ToString();
            if (t1.Day.ToString().Length == 1)
                d1 = (tAnadolu.Sifir + t1.Day.ToString());
            else
                d1 = t1.Day.ToString();
            if (t2.Day.ToString().Length == 1)
                d2 = (tAnadolu.Sifir + t2.Day.ToString());
            else
                d2 = t2.Day.ToString();
            baslamaTarihi = t1.Year.ToString() + '-' + m1 + '-' + d1;
            bitisTarihi = t2.Year.ToString() + '-' + m2 + '-' + d2;
          

            // The body operation is PoliceListesiGeriDonus with no acenteNo element, and
            // kullaniciServisAdi and kullaniciServisSifre are placed as in asosWSTransfer.
            string request =
                       "01<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ns0=\"http://TempuriAddressing/\" xmlns:ns1=\"http://TempuriUri/\" xmlns:ns2=\"http://schemas.xmlsoap.org/ws/2004/08/addressing/" +
                       "policy\" xmlns:ns3=\"http://tempuri.org/\" xmlns:ns4=\"http://xml.eurasia.com.tr/SoprNetBasitProdLib\">" +
                       "<SOAP-ENV:Header><wsse:Security xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\" " +
                       "xmlns:wsu=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\"><wsse:UsernameToken wsu:Id=\"UsernameToken-"
                         + "\"> <wsse:Username>" + kullaniciAdi + "</wsse:Username><wsse:Password Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">"+ transactionId +
                         "</wsse:Password><wsse:Nonce EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">" + transactionId + "</wsse:Nonce><wsu:Created>" + DateTime.Now.Year.ToString() + '-' + m1 + '-' + d1 +
                         "</wsu:Created></wsse:UsernameToken></wsse:Security></SOAP-ENV:Header><SOAP-ENV:Body SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">" +
                         "<ns4:PoliceListesiGeriDonus>" + transactionId + "<ns4:ProxyHost>" + proxyParcalari[0] + "</ns4:ProxyHost><ns4:ProxyPassword>" + kullaniciServisAdi + "</ns4:ProxyPassword><ns4:ProxyUser>" + kullaniciServisSifre +
                         "</ns4:ProxyUser><ns4:baslamaTarihi>" + baslamaTarihi + "</ns4:baslamaTarihi><ns4:bitisTarihi>" + bitisTarihi + "</ns4:bitisTarihi></ns4:PoliceListesiGeriDonus></SOAP-ENV:Body></SOAP-ENV:Envelope>";


            byte[] data = Encoding.UTF8.GetBytes(request);

            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(AnadoluServisAdresi + "/EurasiaSoapEndPointsoprMobil/EurasiaSoapEndPointsoprMobil");

            // isProxy is a field, so clearing it here means the block below does not attach a
            // proxy, and the flag stays false for later calls on this instance.
            isProxy = false;

            if (isProxy)
            {
                WebProxy p = new WebProxy(proxy, true);
                httpRequest.Proxy = p;
            }
            httpRequest.Method = "POST";
            httpRequest.ContentLength = data.Length;
            // The same endpoint as the policy list is used, and this SOAPAction selects the
            // collections operation.
            httpRequest.Headers.Add("SOAPAction: http://xml.eurasia.com.tr/wssoprnet/PoliceListesiGeriDonus");
            httpRequest.UserAgent = "Anadolu";
            httpRequest.Host = "entegrasyon.anadolusigorta.com.tr";
            httpRequest.ContentType = "text/xml";
            // As in asosWSTransfer, the request is written outside the try, so send failures
            // propagate to the caller.
            Stream stream = httpRequest.GetRequestStream();
            stream.Write(data, 0, data.Length);
            stream.Close();

            string sResponse = string.Empty;

            //Request the http request
            try
            {
                WebResponse response = httpRequest.GetResponse();

                // Open the response using a StreamReader to   easily handle the data returned.
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    sResponse = reader.ReadToEnd();
                    // The slice runs from the first "<TML" to the first quote-slash-angle sequence
                    // after it plus 13 characters. When "<TML" is missing, start is -1 and IndexOf
                    // with that start throws ArgumentOutOfRangeException, which the catch handles.
                    int start = sResponse.IndexOf("<TML");
                    int end = sResponse.IndexOf("\"/>", start) + 13;
                   
                    sResponse = sResponse.Substring(start, end - start);

                    // transfer receives the slice before Cevirici runs; only the returned string
                    // is the converted text.
                    transfer(sResponse);

                    sResponse = Cevirici(sResponse);
                }
            }
            catch (Exception)
            {
                // As in the other methods, the exception detail is discarded and only dur and the
                // Durum.Log(1) status remain.
                dur = true;
                log = Durum.Log(1);
                barDurum.Durum++;
            }
            return sResponse;
        }
        /// <summary>
        /// Parses a collections fragment into nested anonymous projections and records how many TML
        /// elements it holds. Parse failures set dur and store the exception message in log.
        /// </summary>
        public void asosTransferXmlOku(string xml)
        {
            try
            {

                XDocument xmlDocument = XDocument.Parse(xml);
                log = Durum.Log(6);
                barDurum.Durum++;

                #region sQuery
                // The query is deferred. Count enumerates only the TML elements and their
                // projections, while the nested POLMASTERI and KAPANIS_GECMISI sequences are
                // evaluated only when enumerated themselves.
                var queryTahsilat = from tml in xmlDocument.Descendants("TML")
                                    select new
                                    {
                                        Police = (from polMasteri in tml.Descendants("POLMASTERI")
                                                  select new
                                                  {
                                                      // Element returns null for an absent child, so
                                                      // .Value throws once that row is evaluated. POLICENO
                                                      // is split in the same policy/renewal/endorsement
                                                      // order as in policeDetayiOku, but without the int
                                                      // normalisation.
                                                      AcenteNo = polMasteri.Element(XName.Get("ACENTENO")).Value,
                                                      YenilemeNo = polMasteri.Element(XName.Get("POLICENO")).Value.Split('/')[1],
                                                      PoliceNo = polMasteri.Element(XName.Get("POLICENO")).Value.Split('/')[0],
                                                      ZeyilNo = polMasteri.Element(XName.Get("POLICENO")).Value.Split('/')[2],
                                                      Taksitler = (from kapanisBilgisi in polMasteri.Descendants("KAPANIS_BILG")
                                                                   select
                                                                   new
                                                                   {
                                                                       // Installment fields are kept as raw strings; no
                                                                       // number or date parsing happens in this query.
                                                                       TaksitNo = kapanisBilgisi.Element(XName.Get("TAKSITNO")).Value,
                                                                       Tutar = kapanisBilgisi.Element(XName.Get("TUTAR")).Value,
                                                                       Odenen = kapanisBilgisi.Element(XName.Get("ODENEN")).Value,
                                                                       Kalan = kapanisBilgisi.Element(XName.Get("KALAN")).Value,
                                                                       BitisTarihi = kapanisBilgisi.Element(XName.Get("BITISTARIHI")).Value,
                                                                       Para = kapanisBilgisi.Element(XName.Get("PARA")).Value
                                                                   })
                                                  }),

                                        Taksitler = (from kapanisGecmisi in tml.Descendants("KAPANIS_GECMISI")
                                                     select
                                                     new
                                                     {
                                                         // Paid entries are taken from every ODENEN
                                                         // descendant of each KAPANIS_GECMISI, each with its
                                                         // own TAKSITNO, amount, date, currency and rate.
                                                         Odenens = (from odenen in kapanisGecmisi.Descendants("ODENEN")
                                                                    select
                                                                    new
                                                                    {
                                                                        TaksitNo = odenen.Element(XName.Get("TAKSITNO")).Value,
                                                                        AlinanTutar = odenen.Element(XName.Get("ALINAN_TUTAR")).Value,
                                                                        Tarih = odenen.Element(XName.Get("TAHSIL_TARIHI")).Value,
                                                                        Para = odenen.Element(XName.Get("PARA")).Value,
                                                                        Kur = odenen.Element(XName.Get("KUR")).Value
                                                                    })
                                                     })
                                    };
                #endregion

                // IsOkunan is set to the number of TML elements, not the number of policies or
                // payments.
                IsOkunan = queryTahsilat.Count();
                barDurum.Durum++;
                foreach (var sat in queryTahsilat)
                {
                }
            }
            catch (Exception ess)
            {
                // Unlike the other methods, which use Durum.Log(1), log receives the exception
                // message here.
                dur = true;
                log = ess.Message;
            }
            }

    }
}
