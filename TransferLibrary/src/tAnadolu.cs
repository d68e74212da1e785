/*
 * Converts an XML export into PoliceSurrogate records and adds each one to the shared havuz
 * collection, keeping the IsOkunan, IsTransfer, IsKayitli and IsHatali counters and the barDurum
 * progress value up to date. The source is the file named by Dosya when that field is non-empty,
 * otherwise the xml argument. Each element named PoliceElementAdi is read through PoliceOku and
 * then goes through a fixed order of steps: filtering against kontrol, parsing dates and amounts,
 * sign rules, currency conversion, customer, vehicle and plate mapping, installments, ZeyilKodu
 * lookup, and mapping the product to a UrunKodu and branch. A failure inside one record counts it
 * in IsHatali and moves on to the next record. A failure outside the loop sets dur and puts the
 * exception message in log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TransferLibrary.ServicePolice;
using System.ServiceModel;
using System.Globalization;
using System.Data;

namespace TransferLibrary
{
    public partial class tAnadolu
    {
        /// <summary>
        /// Reads every record in a single pass, so the instance fields it relies on (Dosya,
        /// kontrol, isKosullu, SanalPos, SirketSifre, isDisAcente, havuz) must be set before it is
        /// called. It returns nothing; results appear only in havuz, the counters, barDurum, log
        /// and dur.
        /// </summary>
        public void transfer(string xml)
        {
            // This outer try only covers loading and querying the document. Errors inside a single
            // record are handled by the per-record catch further down.
            try
            {
                XDocument doc;
                // Dosya takes priority: when it holds a path, the xml argument is ignored
                // completely.
                if (Dosya != string.Empty)
                {
                    doc = XDocument.Load(Dosya);
                }
                else
                {
                    doc = XDocument.Parse(xml);
                }
                // log is overwritten here before any record is read. The outer catch overwrites it
                // again with the exception message if loading or the loop fails.
                log = Durum.Log(6);
                barDurum.Durum++;
                // The query is deferred. Count() below and the foreach each run PoliceOku over
                // every matching element again, so any side effects of PoliceOku happen twice per
                // element.
                var myData = from prod in doc.Descendants(tAnadolu.PoliceElementAdi) select (tAnadolu.PoliceOku(prod));
                // IsOkunan is added to, not reset, so repeated calls add up their totals. Every
                // read element counts here, including those later skipped or failed.
                IsOkunan += myData.Count();
                barDurum.Durum++;
                foreach (var kayit in myData)
                {
                    try
                    {
                        // The number is parsed as an integer and written back out to drop leading
                        // zeros, for example "007" becomes "7". An empty value becomes Sifir.
                        // Non-numeric text throws, and the record is counted in IsHatali.
                        string zeyilNo = kayit.ZeyilNo != string.Empty ? Int32.Parse(kayit.ZeyilNo).ToString() : tAnadolu.Sifir;
                        string yenilemeNo = kayit.YenilemeNo != string.Empty ? Int32.Parse(kayit.YenilemeNo).ToString() : tAnadolu.Sifir;
                        // The record is "kontrolde" when any entry in kontrol has the same
                        // PoliceNo.
                        var kontrolde = kontrol.Where(x => x.PoliceNo == kayit.PoliceNo).Count() > 0;
                        // isKosullu flips the filter. When it is false, only records whose
                        // PoliceNo is not in kontrol are transferred. When it is true, only
                        // records that are in kontrol are transferred. Every other record is
                        // counted in IsKayitli.
                        if ((!kontrolde && !isKosullu) || (kontrolde && isKosullu))
                        {
                            var police = new PoliceSurrogate();
                            // Dates are expected as at least eight characters. The first two, the
                            // next two and the four after them are joined with Ayrac and parsed
                            // with the current culture. For example, "15032021" becomes "15" +
                            // Ayrac + "03" + Ayrac + "2021". A shorter string throws, and the
                            // record counts as IsHatali.
                            police.TanzimTarihi = DateTime.Parse(kayit.TanzimTarihi.Substring(0, 2) + tAnadolu.Ayrac + kayit.TanzimTarihi.Substring(2, 2) + tAnadolu.Ayrac + kayit.TanzimTarihi.Substring(4, 4));
                            police.BaslangicTarihi = DateTime.Parse(kayit.BaslangicTarihi.Substring(0, 2) + tAnadolu.Ayrac + kayit.BaslangicTarihi.Substring(2, 2) + tAnadolu.Ayrac + kayit.BaslangicTarihi.Substring(4, 4));
                            // When BitisTarihi is empty, the end date is set to one month after
                            // BaslangicTarihi.
                            if (kayit.BitisTarihi != string.Empty)
                            {
                                police.BitisTarihi = DateTime.Parse(kayit.BitisTarihi.Substring(0, 2) + tAnadolu.Ayrac + kayit.BitisTarihi.Substring(2, 2) + tAnadolu.Ayrac + kayit.BitisTarihi.Substring(4, 4));
                            }
                            else
                            {
                                police.BitisTarihi = police.BaslangicTarihi.AddMonths(1);
                            }
                            police.UrunAdi = kayit.UrunAdi;
                            police.PoliceNo = kayit.PoliceNo;
                            police.ZeyilNo = zeyilNo;
                            police.YenilemeNo = yenilemeNo;
                            police.ZeyilAdi = kayit.ZeyilAdi;
                            police.SirketAdi = tAnadolu.SirketAdiDegeri;
                            police.SirketKodu = tAnadolu.SirketKoduDegeri;
                            police.AcenteNo = kayit.AcenteNo;
                            police.Ay = police.TanzimTarihi.Month;
                            police.Yil = police.TanzimTarihi.Year;
                            police.DovizTipi = kayit.DovizTipi;
                            police.SanalPos = SanalPos;
                            police.DaskPoliceNo = kayit.DaskPoliceNo;
                            // An empty Kur defaults to 1. Otherwise '.' is replaced with ','
                            // before float.Parse, so the result depends on how the current culture
                            // reads ','.
                            if (kayit.Kur == string.Empty)
                            {
                                police.Kur = 1;
                            }
                            else
                            {
                                police.Kur = float.Parse(kayit.Kur.Replace('.', ','));
                            }
                            {
                                // This is the same "active" test that sets isAktif further down.
                                // PoliceDurumu equal to AktifDurum, IslemDurumu equal to
                                // AktifIslem, or an empty PoliceDurumu with a ZeyilNo of Sifir
                                // each make the record active.
                                if (kayit.PoliceDurumu == tAnadolu.AktifDurum || kayit.IslemDurumu == tAnadolu.AktifIslem || (kayit.PoliceDurumu == string.Empty && police.ZeyilNo == tAnadolu.Sifir))
                                {
                                    // For active records, values that contain Ayrac or IkinciAyrac
                                    // are parsed after swapping '.' for ',' and keep their sign.
                                    // Values without either separator are parsed as they are and
                                    // turned positive: "-250" becomes 250. A parse failure here is
                                    // not caught locally, so it fails the whole record.
                                    if (kayit.NetPrim != string.Empty)
                                    {
                                        if (kayit.NetPrim.Contains(tAnadolu.Ayrac) || kayit.NetPrim.Contains(tAnadolu.IkinciAyrac))
                                        {
                                            police.NetPrim = Convert.ToDecimal(kayit.NetPrim.Replace('.', ','));
                                        }
                                        else
                                        {
                                            if (Convert.ToDecimal(kayit.NetPrim) < 0)
                                            {
                                                police.NetPrim = Convert.ToDecimal(kayit.NetPrim) * (-1);
                                            }
                                            else
                                            {
                                                police.NetPrim = Convert.ToDecimal(kayit.NetPrim);
                                            }
                                        }
                                    }
                                    if (kayit.BrutPrim != string.Empty)
                                    {
                                        if (kayit.BrutPrim.Contains(tAnadolu.Ayrac) || kayit.BrutPrim.Contains(tAnadolu.IkinciAyrac))
                                        {
                                            police.BrutPrim = Convert.ToDecimal(kayit.BrutPrim.Replace('.', ','));
                                        }
                                        else
                                        {
                                            if (Convert.ToDecimal(kayit.BrutPrim) < 0)
                                            {
                                                police.BrutPrim = Convert.ToDecimal(kayit.BrutPrim) * (-1);
                                            }
                                            else
                                            {
                                                police.BrutPrim = Convert.ToDecimal(kayit.BrutPrim);
                                            }
                                        }
                                    }
                                    // Only Komisyon has its own empty catch. If it fails to parse,
                                    // Komisyon keeps its earlier value and the record still goes
                                    // through.
                                    try
                                    {
                                        if (kayit.Komisyon != string.Empty)
                                        {
                                            if (kayit.Komisyon.Contains(tAnadolu.Ayrac) || kayit.Komisyon.Contains(tAnadolu.IkinciAyrac))
                                            {
                                                police.Komisyon = Convert.ToDecimal(kayit.Komisyon.Replace('.', ','));
                                            }
                                            else
                                            {
                                                if (Convert.ToDecimal(kayit.Komisyon) < 0)
                                                {
                                                    police.Komisyon = Convert.ToDecimal(kayit.Komisyon) * (-1);
                                                }
                                                else
                                                {
                                                    police.Komisyon = Convert.ToDecimal(kayit.Komisyon);
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    // For records that are not active, the sign from the source is
                                    // kept and only Ayrac triggers the '.' to ',' swap. One try
                                    // covers all three fields, so a failure in NetPrim also leaves
                                    // BrutPrim and Komisyon unset.
                                    try
                                    {
                                        if (kayit.NetPrim != string.Empty)
                                        {
                                            if (kayit.NetPrim.Contains(tAnadolu.Ayrac))
                                            {
                                                police.NetPrim = Convert.ToDecimal(kayit.NetPrim.Replace('.', ','));
                                            }
                                            else
                                            {
                                                police.NetPrim = Convert.ToDecimal(kayit.NetPrim);
                                            }
                                        }
                                        if (kayit.BrutPrim != string.Empty)
                                        {
                                            if (kayit.BrutPrim.Contains(tAnadolu.Ayrac))
                                            {
                                                police.BrutPrim = Convert.ToDecimal(kayit.BrutPrim.Replace('.', ','));
                                            }
                                            else
                                            {
                                                police.BrutPrim = Convert.ToDecimal(kayit.BrutPrim);
                                            }
                                        }
                                        if (kayit.Komisyon != string.Empty)
                                        {
                                            if (kayit.Komisyon.Contains(tAnadolu.Ayrac))
                                            {
                                                police.Komisyon = Convert.ToDecimal(kayit.Komisyon.Replace('.', ','));
                                            }
                                            else
                                            {
                                                police.Komisyon = Convert.ToDecimal(kayit.Komisyon);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }

                                // An active policy with IslemDurumu equal to IadeIslem is forced
                                // negative. Only positive values are flipped, so amounts that are
                                // already negative are not turned back to positive.
                                if (kayit.PoliceDurumu == tAnadolu.AktifDurum && kayit.IslemDurumu == tAnadolu.IadeIslem)
                                {
                                    if (police.Komisyon > 0)
                                    {
                                        police.Komisyon = police.Komisyon * -1;
                                    }
                                    if (police.BrutPrim > 0)
                                    {
                                        police.BrutPrim = police.BrutPrim * -1;
                                    }
                                    if (police.NetPrim > 0)
                                    {
                                        police.NetPrim = police.NetPrim * -1;
                                    }
                                }
                                // A zero NetPrim falls back to BrutPrim, so later steps see a
                                // non-zero NetPrim whenever BrutPrim has a value.
                                if (police.NetPrim == 0 && police.BrutPrim != 0)
                                {
                                    police.NetPrim = police.BrutPrim;
                                }
                                // For the TaksitToplamUrunu product with no amounts at all,
                                // BrutPrim and NetPrim are rebuilt from the sum of the installment
                                // amounts. The sum is accumulated as a float and then sent through
                                // ToString and decimal.Parse, so it carries float precision.
                                if (police.UrunAdi == tAnadolu.TaksitToplamUrunu && police.NetPrim == 0 && police.BrutPrim == 0)
                                {
                                    float toplam = 0;
                                    foreach (var taksit in kayit.Taksitler)
                                    {
                                        toplam = toplam + float.Parse(taksit.Tutar.Replace('.', ','));
                                    }
                                    police.BrutPrim = decimal.Parse(toplam.ToString());
                                    police.NetPrim = police.BrutPrim;
                                }
                                // A positive Faiz is taken off NetPrim only when NetPrim is larger
                                // than BrutPrim. For example, with NetPrim 1100, BrutPrim 1000 and
                                // Faiz 100, NetPrim becomes 1000.
                                if (kayit.Faiz != string.Empty)
                                {
                                    decimal faiz = Convert.ToDecimal(kayit.Faiz.Replace('.', ','));
                                    if (faiz > 0 && police.NetPrim > police.BrutPrim)
                                    {
                                        police.NetPrim = police.NetPrim - faiz;
                                    }
                                }
                            }
                            // These run for every record whether or not it is active. DKomisyon is
                            // always zero, and SirketID takes SirketSifre.
                            police.DKomisyon = 0;
                            police.SirketID = SirketSifre;
                            try
                            {
                                // A zero Kur is replaced with 1 so the divisions below cannot
                                // divide by zero.
                                if (police.Kur == 0 || police.Kur == null)
                                {
                                    police.Kur = 1;
                                }
                                // For DovizTL, the amounts are already TL, so each TL field is a
                                // direct copy and Kur is not used.
                                if (police.DovizTipi == tAnadolu.DovizTL)
                                {
                                    police.NetPrimTL = police.NetPrim;
                                    police.BrutPrimTL = police.BrutPrim;
                                    police.KomisyonTL = police.Komisyon;
                                    police.GiderVergisiTL = police.GiderVergisi;
                                    police.YSVTL = police.YSV;
                                    police.TrafikGelistirmeFonuTL = police.TrafikGelistirmeFonu;
                                    police.GuvenceHesapPayiTL = police.GuvenceHesapPayi;
                                }
                                else if (police.UrunAdi != tAnadolu.DovizHaricUrun1 && police.UrunAdi != tAnadolu.DovizHaricUrun2)
                                {
                                    if (kayit.BrutPrimDoviz != string.Empty) police.BrutPrim = Convert.ToDecimal(kayit.BrutPrimDoviz.Replace('.', ','));
                                    if (kayit.NetPrimDoviz != string.Empty) police.NetPrim = Convert.ToDecimal(kayit.NetPrimDoviz.Replace('.', ','));
                                    if (kayit.Komisyon != string.Empty) police.Komisyon = Convert.ToDecimal(kayit.Komisyon.Replace('.', ','));
                                    police.Komisyon = police.Komisyon / Convert.ToDecimal(police.Kur);
                                    police.NetPrimTL = Math.Round(Convert.ToDecimal((float)police.NetPrim * police.Kur), 2);
                                    police.BrutPrimTL = Math.Round(Convert.ToDecimal((float)police.BrutPrim * police.Kur), 2);
                                    police.KomisyonTL = Math.Round(Convert.ToDecimal((float)police.Komisyon * police.Kur), 2);
                                    police.GiderVergisiTL = Math.Round(Convert.ToDecimal((float)police.GiderVergisi * police.Kur), 2);
                                    police.YSVTL = Math.Round(Convert.ToDecimal((float)police.YSV * police.Kur), 2);
                                    police.TrafikGelistirmeFonuTL = Math.Round(Convert.ToDecimal((float)police.TrafikGelistirmeFonu * police.Kur), 2);
                                    police.GuvenceHesapPayiTL = Math.Round(Convert.ToDecimal((float)police.GuvenceHesapPayi * police.Kur), 2);
                                }
                                else
                                {
                                    // For the two excluded products, the parsed amounts are
                                    // treated as TL. The foreign value comes from the Doviz field
                                    // when it is present, otherwise from TL ÷ Kur. For example,
                                    // NetPrim 3000 with Kur 30 gives NetPrimTL 3000 and NetPrim
                                    // 100.00.
                                    police.NetPrimTL = police.NetPrim;
                                    if (kayit.NetPrimDoviz == string.Empty)
                                    {
                                        police.NetPrim = Math.Round(Convert.ToDecimal((float)police.NetPrimTL / police.Kur), 2);
                                    }
                                    else
                                    {
                                        police.NetPrim = Convert.ToDecimal(kayit.NetPrimDoviz.Replace('.', ','));
                                    }
                                    police.BrutPrimTL = police.BrutPrim;
                                    if (kayit.BrutPrimDoviz == string.Empty)
                                    {
                                        police.BrutPrim = Math.Round(Convert.ToDecimal((float)police.BrutPrimTL / police.Kur), 2);
                                    }
                                    else
                                    {
                                        police.BrutPrim = Convert.ToDecimal(kayit.BrutPrimDoviz.Replace('.', ','));
                                    }
                                    police.KomisyonTL = police.Komisyon;
                                    police.Komisyon = Math.Round(Convert.ToDecimal((float)police.Komisyon / police.Kur), 2);
                                }
                            }
                            catch
                            {
                                // The exception is rethrown unchanged, so a conversion failure
                                // reaches the per-record catch and counts the record as IsHatali.
                                throw;
                            }
                            // Only the first customer is used. The insured party and the
                            // SigortaEttiren fields are both filled from that one customer.
                            var musteri = kayit.Musteriler.FirstOrDefault();
                            // For a GercekKisi, the text after the last space becomes
                            // SigortaliSoyadi and everything before it becomes SigortaliAdi. For
                            // example, "AAA BBB CCC" gives Adi "AAA BBB" and Soyadi "CCC". A name
                            // with no space makes Substring throw, and the record counts as
                            // IsHatali.
                            if (musteri.KimlikTipi == tAnadolu.GercekKisi)
                            {
                                var name = musteri.Adi.Trim();
                                police.SigortaliSoyadi = name.Substring(name.LastIndexOf(' '), name.Length - name.LastIndexOf(' ')).Trim();
                                police.SigortaliAdi = name.Substring(0, name.LastIndexOf(' '));
                            }
                            else
                            {
                                police.SigortaliAdi = musteri.Adi;
                            }
                            police.isTC = musteri.KimlikTipi == tAnadolu.GercekKisi;
                            if (police.isTC)
                            {
                                police.TCVergiNo = musteri.TCKimlikNo;
                            }
                            else
                            {
                                police.TCVergiNo = musteri.VergiNo;
                            }
                            // An identity number exactly 11 characters long gives kimlik tipi 0.
                            // Any other length gives 1.
                            police.SKimlikTipi = police.TCVergiNo.Length == 11 ? 0 : 1;
                            police.SigortaEttirenisTC = police.isTC;
                            police.SigortaEttirenAdi = police.SigortaliAdi;
                            police.SigortaEttirenSoyadi = police.SigortaliSoyadi;
                            if (police.isTC)
                            {
                                police.SigortaEttirenTCVergi = musteri.TCKimlikNo;
                            }
                            else
                            {
                                police.SigortaEttirenTCVergi = musteri.VergiNo;
                            }
                            police.SEKimlikTipi = police.SigortaEttirenTCVergi.Length == 11 ? 0 : 1;
                            police.SigortaliTelefon = musteri.Telefon;
                            police.SigortaEttirenTelefon = musteri.Telefon;
                            // Plaka starts empty, so the plate steps below can tell when no
                            // vehicle supplied one.
                            police.Plaka = string.Empty;
                            try
                            {
                                // Every vehicle writes to the same fields, so the last one
                                // processed wins. If one vehicle throws partway through, the
                                // fields it already assigned stay in place and the loop continues.
                                foreach (var arac in kayit.Araclar)
                                {
                                    try
                                    {
                                        // The first character of the plate is dropped and every
                                        // Bosluk is removed before it is stored.
                                        police.Plaka = arac.Plaka.Substring(1).Replace(tAnadolu.Bosluk, string.Empty);
                                        police.AracKodu = arac.AracKodu;
                                        police.AracMarkasi = arac.Marka;
                                        police.AracMarkaTipi = arac.MarkaTipi;
                                        police.AracModelYili = arac.ModelYili;
                                        police.AracMotorNo = arac.MotorNo;
                                        police.AracSasiNo = arac.SasiNo;
                                        police.tescilNo = arac.TescilNo;
                                        police.AracKullanimTarzi = arac.KullanimTarzi;
                                        // TrafikTescilTarihi is rearranged into the same
                                        // Ayrac-separated layout as the other dates but kept as a
                                        // string, not parsed into a DateTime.
                                        police.TrafikTescilTarihi = arac.TescilTarihi.Substring(0, 2) + tAnadolu.Ayrac + arac.TescilTarihi.Substring(2, 2) + tAnadolu.Ayrac + arac.TescilTarihi.Substring(4, 4);
                                    }
                                    catch
                                    {
                                    }
                                }
                                // Known KullanimTarzi codes are replaced by their matching
                                // KullanimTarziKarsiligi value. An unmatched code is kept as it
                                // is.
                                if (!string.IsNullOrEmpty(police.AracKullanimTarzi))
                                {
                                    switch (police.AracKullanimTarzi)
                                    {
                                        case tAnadolu.KullanimTarzi01:
                                            police.AracKullanimTarzi = tAnadolu.KullanimTarziKarsiligi01;
                                            break;
                                        case tAnadolu.KullanimTarzi02:
                                            police.AracKullanimTarzi = tAnadolu.KullanimTarziKarsiligi02;
                                            break;
                                        case tAnadolu.KullanimTarzi03:
                                            police.AracKullanimTarzi = tAnadolu.KullanimTarziKarsiligi03;
                                            break;
                                        case tAnadolu.KullanimTarzi04:
                                            police.AracKullanimTarzi = tAnadolu.KullanimTarziKarsiligi04;
                                            break;
                                        case tAnadolu.KullanimTarzi05:
                                            police.AracKullanimTarzi = tAnadolu.KullanimTarziKarsiligi05;
                                            break;
                                        case tAnadolu.KullanimTarzi06:
                                            police.AracKullanimTarzi = tAnadolu.KullanimTarziKarsiligi06;
                                            break;
                                        case tAnadolu.KullanimTarzi07:
                                            police.AracKullanimTarzi = tAnadolu.KullanimTarziKarsiligi07;
                                            break;
                                        case tAnadolu.KullanimTarzi08:
                                            police.AracKullanimTarzi = tAnadolu.KullanimTarziKarsiligi08;
                                            break;
                                        case tAnadolu.KullanimTarzi09:
                                            police.AracKullanimTarzi = tAnadolu.KullanimTarziKarsiligi09;
                                            break;
                                        case tAnadolu.KullanimTarzi10:
                                            police.AracKullanimTarzi = tAnadolu.KullanimTarziKarsiligi10;
                                            break;
                                        case tAnadolu.KullanimTarzi11:
                                            police.AracKullanimTarzi = tAnadolu.KullanimTarziKarsiligi11;
                                            break;
                                        case tAnadolu.KullanimTarzi12:
                                            police.AracKullanimTarzi = tAnadolu.KullanimTarziKarsiligi12;
                                            break;
                                        case tAnadolu.KullanimTarzi13:
                                            police.AracKullanimTarzi = tAnadolu.KullanimTarziKarsiligi13;
                                            break;
                                        case tAnadolu.KullanimTarzi14:
                                            police.AracKullanimTarzi = tAnadolu.KullanimTarziKarsiligi14;
                                            break;
                                    }
                                }
                            }
                            catch
                            {
                            }
                            // The digits among the first two characters of the plate are counted.
                            // When there is only one, Sifir is put in front: a plate starting "6A"
                            // becomes Sifir + "6A…". Failures here, such as a plate shorter than
                            // two characters, are ignored.
                            if (police.Plaka != string.Empty)
                            {
                                try
                                {
                                    string numb = string.Empty;
                                    string input = police.Plaka.Substring(0, 2);
                                    for (int i = 0; i < input.Length; i++)
                                    {
                                        if (char.IsDigit(input[i]))
                                            numb += input[i];
                                    }
                                    if (numb.Length == 1)
                                    {
                                        police.Plaka = tAnadolu.Sifir + police.Plaka;
                                    }
                                    else if (numb.Length == 3)
                                    {
                                        police.Plaka = police.Plaka.Substring(1);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // Installments are numbered from 1 in the order they parse
                            // successfully. taksitNo only increases after a successful Add, so a
                            // bad installment leaves no gap in the numbering.
                            police.Taksit = new List<TaksitlerSurregate>();
                            int taksitNo = 1;
                            foreach (var taks in kayit.Taksitler)
                            {
                                try
                                {
                                    var tkk = new TaksitlerSurregate();
                                    tkk.TaksitNo = taksitNo;
                                    tkk.Tarih = DateTime.Parse(taks.Tarih.Substring(0, 2) + tAnadolu.Ayrac + taks.Tarih.Substring(2, 2) + tAnadolu.Ayrac + taks.Tarih.Substring(4, 4));
                                    // An installment dated before TanzimTarihi, or any installment
                                    // when BrutPrim is negative, is moved to TanzimTarihi plus
                                    // (number − 1) months. For example, installment 3 is placed
                                    // two months after TanzimTarihi.
                                    if (tkk.Tarih < police.TanzimTarihi || police.BrutPrim < 0)
                                    {
                                        if (taksitNo == 1)
                                        {
                                            tkk.Tarih = police.TanzimTarihi;
                                        }
                                        else
                                        {
                                            tkk.Tarih = police.TanzimTarihi.AddMonths(taksitNo - 1);
                                        }
                                    }
                                    // Amounts without Ayrac are parsed with TaksitKulturu and any
                                    // number style. Amounts with Ayrac are parsed as a double with
                                    // IkinciTaksitKulturu. In both cases TryParse leaves 0 when
                                    // parsing fails, so a bad amount becomes a zero installment
                                    // instead of an error.
                                    if (taks.Tutar.IndexOf(tAnadolu.Ayrac) == -1)
                                    {
                                        decimal taksDe = 0;
                                        decimal.TryParse(taks.Tutar, NumberStyles.Any, new CultureInfo(tAnadolu.TaksitKulturu), out taksDe);
                                        tkk.Tutar = taksDe;
                                    }
                                    else
                                    {
                                        NumberStyles styles2 = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol;
                                        CultureInfo culture2 = CultureInfo.CreateSpecificCulture(tAnadolu.IkinciTaksitKulturu);
                                        double am = 0;
                                        double.TryParse(taks.Tutar, styles2, culture2, out am);
                                        tkk.Tutar = Convert.ToDecimal(am);
                                    }
                                    // Installments follow the sign of BrutPrim: when it is
                                    // negative, positive installment amounts are negated.
                                    if (police.BrutPrim < 0 && tkk.Tutar > 0)
                                    {
                                        tkk.Tutar *= -1;
                                    }
                                    tkk.OdenenTutar = 0;
                                    tkk.AlinanTutar = 0;
                                    tkk.SanalPos = police.SanalPos;
                                    tkk.isPolice = false;
                                    tkk.isSirket = true;
                                    police.Taksit.Add(tkk);
                                    taksitNo++;
                                }
                                catch
                                {
                                }
                            }
                            // This is the same test as the active check above. It is recalculated
                            // here because the ZeyilAdi lookup below can switch it to true.
                            police.isAktif = kayit.PoliceDurumu == tAnadolu.AktifDurum || kayit.IslemDurumu == tAnadolu.AktifIslem || (kayit.PoliceDurumu == string.Empty && police.ZeyilNo == tAnadolu.Sifir);
                            try
                            {
                                // ZeyilKodu falls back to Sifir. When ZeyilAdi is present,
                                // ZeyilTipi.Zeyil replaces it with its first result, or with
                                // BilinmeyenZeyilKodu when that result is null.
                                if (string.IsNullOrEmpty(police.ZeyilKodu))
                                {
                                    police.ZeyilKodu = tAnadolu.Sifir;
                                }
                                if (!string.IsNullOrEmpty(police.ZeyilAdi))
                                {
                                    string[] zeyil = ZeyilTipi.Zeyil(police.ZeyilAdi, tAnadolu.SirketKoduDegeri);
                                    police.ZeyilKodu = zeyil[0] == null ? tAnadolu.BilinmeyenZeyilKodu : zeyil[0];
                                    // A record that is not yet active becomes active when the
                                    // lookup finds a code and its second element equals
                                    // AktifZeyilTipi.
                                    if (!police.isAktif)
                                    {
                                        if (zeyil[0] != null)
                                        {
                                            if (zeyil[1] == tAnadolu.AktifZeyilTipi)
                                            {
                                                police.isAktif = true;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {

                            }
                            // A record that is still inactive and has a non-zero ZeyilNo has every
                            // positive amount negated, both foreign and TL. This runs after the TL
                            // values are computed, so both sets end up with the same sign. The
                            // installments were built earlier, so when a positive BrutPrim that
                            // they summed to is negated here, the check below sees a mismatch and
                            // replaces them.
                            if (!police.isAktif)
                            {
                                if (police.ZeyilNo != tAnadolu.Sifir)
                                {
                                    if (police.NetPrim > 0)
                                    {
                                        police.NetPrim = police.NetPrim * (-1);
                                    }
                                    if (police.BrutPrim > 0)
                                    {
                                        police.BrutPrim = police.BrutPrim * (-1);
                                    }
                                    if (police.Komisyon > 0)
                                    {
                                        police.Komisyon = police.Komisyon * (-1);
                                    }
                                    if (police.GiderVergisi > 0)
                                    {
                                        police.GiderVergisi = police.GiderVergisi * (-1);
                                    }
                                    if (police.YSV > 0)
                                    {
                                        police.YSV = police.YSV * (-1);
                                    }
                                    if (police.TrafikGelistirmeFonu > 0)
                                    {
                                        police.TrafikGelistirmeFonu = police.TrafikGelistirmeFonu * (-1);
                                    }
                                    if (police.GuvenceHesapPayi > 0)
                                    {
                                        police.GuvenceHesapPayi = police.GuvenceHesapPayi * (-1);
                                    }
                                    if (police.NetPrimTL > 0)
                                    {
                                        police.NetPrimTL = police.NetPrimTL * (-1);
                                    }
                                    if (police.BrutPrimTL > 0)
                                    {
                                        police.BrutPrimTL = police.BrutPrimTL * (-1);
                                    }
                                    if (police.KomisyonTL > 0)
                                    {
                                        police.KomisyonTL = police.KomisyonTL * (-1);
                                    }
                                    if (police.GiderVergisiTL > 0)
                                    {
                                        police.GiderVergisiTL = police.GiderVergisiTL * (-1);
                                    }
                                    if (police.YSVTL > 0)
                                    {
                                        police.YSVTL = police.YSVTL * (-1);
                                    }
                                    if (police.TrafikGelistirmeFonuTL > 0)
                                    {
                                        police.TrafikGelistirmeFonuTL = police.TrafikGelistirmeFonuTL * (-1);
                                    }
                                    if (police.GuvenceHesapPayiTL > 0)
                                    {
                                        police.GuvenceHesapPayiTL = police.GuvenceHesapPayiTL * (-1);
                                    }
                                }
                            }
                            {
                                // When there are no installments, or their total differs from
                                // BrutPrim by any amount, they are all replaced with one
                                // installment for the full BrutPrim. That installment is dated
                                // TanzimTarihi when BrutPrim is negative, otherwise
                                // BaslangicTarihi.
                                var taksitToplami = police.Taksit.Sum(x => x.Tutar);
                                if (police.Taksit.Count == 0 || taksitToplami != police.BrutPrim)
                                {
                                    police.Taksit = new List<TaksitlerSurregate>();
                                    var tkk = new TaksitlerSurregate();
                                    tkk.TaksitNo = 1;
                                    tkk.Tarih = police.BrutPrim < 0 ? police.TanzimTarihi : police.BaslangicTarihi;
                                    tkk.Tutar = police.BrutPrim;
                                    if (police.BrutPrim < 0 && tkk.Tutar > 0)
                                    {
                                        tkk.Tutar *= -1;
                                    }
                                    tkk.OdenenTutar = 0;
                                    tkk.AlinanTutar = 0;
                                    tkk.SanalPos = police.SanalPos;
                                    tkk.isPolice = false;
                                    tkk.isSirket = true;
                                    police.Taksit.Add(tkk);
                                }
                                if (police.Taksit.Sum(x => x.Tutar) != police.BrutPrim)
                                {
                                    police.Taksit.First().Tutar = police.Taksit.First().Tutar + (police.Taksit.Sum(x => x.Tutar) - police.BrutPrim);
                                }
                            }
                            // A plate equal to BosPlaka is treated as no plate.
                            if (police.Plaka == tAnadolu.BosPlaka)
                            {
                                police.Plaka = string.Empty;
                            }
                            // Each known UrunAdi is given a fixed UrunKodu, BransNo and Brans.
                            // Several products share the same code. No case uses 19, so BransNo 19
                            // marks a product that is not in this table.
                            switch (police.UrunAdi)
                            {
                                case tAnadolu.Urun01:
                                    police.UrunKodu = tAnadolu.UrunKodu01;
                                    police.BransNo = 0;
                                    police.Brans = tAnadolu.BransAdi0;
                                    break;
                                case tAnadolu.Urun02:
                                    police.UrunKodu = tAnadolu.UrunKodu02;
                                    police.BransNo = 0;
                                    police.Brans = tAnadolu.BransAdi0;
                                    break;
                                case tAnadolu.BransAdi1:
                                    police.UrunKodu = tAnadolu.UrunKodu03;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun03:
                                    police.UrunKodu = tAnadolu.UrunKodu04;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun04:
                                    police.UrunKodu = tAnadolu.UrunKodu05;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun05:
                                    police.UrunKodu = tAnadolu.UrunKodu05;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun06:
                                    police.UrunKodu = tAnadolu.UrunKodu06;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun07:
                                    police.UrunKodu = tAnadolu.UrunKodu07;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun08:
                                    police.UrunKodu = tAnadolu.UrunKodu08;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun09:
                                    police.UrunKodu = tAnadolu.UrunKodu09;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun10:
                                    police.UrunKodu = tAnadolu.UrunKodu10;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun11:
                                    police.UrunKodu = tAnadolu.UrunKodu11;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun12:
                                    police.UrunKodu = tAnadolu.UrunKodu12;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun13:
                                    police.UrunKodu = tAnadolu.UrunKodu13;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun14:
                                    police.UrunKodu = tAnadolu.UrunKodu14;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun15:
                                    police.UrunKodu = tAnadolu.UrunKodu15;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun16:
                                    police.UrunKodu = tAnadolu.UrunKodu16;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun17:
                                    police.UrunKodu = tAnadolu.UrunKodu17;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun18:
                                    police.UrunKodu = tAnadolu.UrunKodu18;
                                    police.BransNo = 1;
                                    police.Brans = tAnadolu.BransAdi1;
                                    break;
                                case tAnadolu.Urun19:
                                    police.UrunKodu = tAnadolu.UrunKodu19;
                                    police.BransNo = 5;
                                    police.Brans = tAnadolu.BransAdi5;
                                    break;
                                case tAnadolu.Urun20:
                                    police.UrunKodu = tAnadolu.UrunKodu20;
                                    police.BransNo = 5;
                                    police.Brans = tAnadolu.BransAdi5;
                                    break;
                                case tAnadolu.Urun21:
                                    police.UrunKodu = tAnadolu.UrunKodu21;
                                    police.BransNo = 5;
                                    police.Brans = tAnadolu.BransAdi5;
                                    break;
                                case tAnadolu.Urun22:
                                    police.UrunKodu = tAnadolu.UrunKodu22;
                                    police.BransNo = 4;
                                    police.Brans = tAnadolu.BransAdi4;
                                    break;
                                case tAnadolu.Urun23:
                                    police.UrunKodu = tAnadolu.UrunKodu23;
                                    police.BransNo = 11;
                                    police.Brans = tAnadolu.BransAdi11;
                                    break;
                                case tAnadolu.Urun24:
                                    police.UrunKodu = tAnadolu.UrunKodu24;
                                    police.BransNo = 11;
                                    police.Brans = tAnadolu.BransAdi11;
                                    break;
                                case tAnadolu.Urun25:
                                    police.UrunKodu = tAnadolu.UrunKodu25;
                                    police.BransNo = 11;
                                    police.Brans = tAnadolu.BransAdi11;
                                    break;
                                case tAnadolu.Urun26:
                                    police.UrunKodu = tAnadolu.UrunKodu26;
                                    police.BransNo = 11;
                                    police.Brans = tAnadolu.BransAdi11;
                                    break;
                                case tAnadolu.Urun27:
                                    police.UrunKodu = tAnadolu.UrunKodu27;
                                    police.BransNo = 13;
                                    police.Brans = tAnadolu.BransAdi13;
                                    break;
                                case tAnadolu.Urun28:
                                    police.UrunKodu = tAnadolu.UrunKodu27;
                                    police.BransNo = 13;
                                    police.Brans = tAnadolu.BransAdi13;
                                    break;
                                case tAnadolu.Urun29:
                                    police.UrunKodu = tAnadolu.UrunKodu28;
                                    police.BransNo = 7;
                                    police.Brans = tAnadolu.BransAdi7;
                                    break;
                                case tAnadolu.Urun30:
                                    police.UrunKodu = tAnadolu.UrunKodu29;
                                    police.BransNo = 7;
                                    police.Brans = tAnadolu.BransAdi7;
                                    break;
                                case tAnadolu.Urun31:
                                    police.UrunKodu = tAnadolu.UrunKodu28;
                                    police.BransNo = 7;
                                    police.Brans = tAnadolu.BransAdi7;
                                    break;
                                case tAnadolu.Urun32:
                                    police.UrunKodu = tAnadolu.UrunKodu30;
                                    police.BransNo = 7;
                                    police.Brans = tAnadolu.BransAdi7;
                                    break;
                                case tAnadolu.Urun33:
                                    police.UrunKodu = tAnadolu.UrunKodu26;
                                    police.BransNo = 11;
                                    police.Brans = tAnadolu.BransAdi11;
                                    break;
                                case tAnadolu.Urun34:
                                    police.UrunKodu = tAnadolu.UrunKodu31;
                                    police.BransNo = 3;
                                    police.Brans = tAnadolu.BransAdi3;
                                    break;
                                case tAnadolu.Urun35:
                                    police.UrunKodu = tAnadolu.UrunKodu32;
                                    police.BransNo = 3;
                                    police.Brans = tAnadolu.BransAdi3;
                                    break;
                                case tAnadolu.Urun36:
                                    police.UrunKodu = tAnadolu.UrunKodu33;
                                    police.BransNo = 3;
                                    police.Brans = tAnadolu.BransAdi3;
                                    break;
                                case tAnadolu.Urun37:
                                    police.UrunKodu = tAnadolu.UrunKodu34;
                                    police.BransNo = 4;
                                    police.Brans = tAnadolu.BransAdi4;
                                    break;
                                case tAnadolu.Urun38:
                                    police.UrunKodu = tAnadolu.UrunKodu35;
                                    police.BransNo = 2;
                                    police.Brans = tAnadolu.BransAdi2;
                                    break;
                                case tAnadolu.Urun39:
                                    police.UrunKodu = tAnadolu.UrunKodu36;
                                    police.BransNo = 9;
                                    police.Brans = tAnadolu.BransAdi9;
                                    break;
                                case tAnadolu.Urun40:
                                    police.UrunKodu = tAnadolu.UrunKodu37;
                                    police.BransNo = 3;
                                    police.Brans = tAnadolu.BransAdi3;
                                    break;
                                case tAnadolu.Urun41:
                                    police.UrunKodu = tAnadolu.UrunKodu33;
                                    police.BransNo = 3;
                                    police.Brans = tAnadolu.BransAdi3;
                                    break;
                                case tAnadolu.Urun42:
                                    police.UrunKodu = tAnadolu.UrunKodu38;
                                    police.BransNo = 15;
                                    police.Brans = tAnadolu.BransAdi15;
                                    break;
                                case tAnadolu.Urun43:
                                    police.UrunKodu = tAnadolu.UrunKodu39;
                                    police.BransNo = 15;
                                    police.Brans = tAnadolu.BransAdi15;
                                    break;
                                case tAnadolu.Urun44:
                                    police.UrunKodu = tAnadolu.UrunKodu40;
                                    police.BransNo = 3;
                                    police.Brans = tAnadolu.BransAdi3;
                                    break;
                                case tAnadolu.Urun45:
                                    police.UrunKodu = tAnadolu.UrunKodu41;
                                    police.BransNo = 3;
                                    police.Brans = tAnadolu.BransAdi3;
                                    break;
                                case tAnadolu.Urun46:
                                    police.UrunKodu = tAnadolu.UrunKodu42;
                                    police.BransNo = 4;
                                    police.Brans = tAnadolu.BransAdi4;
                                    break;
                                case tAnadolu.Urun47:
                                    police.UrunKodu = tAnadolu.UrunKodu43;
                                    police.BransNo = 4;
                                    police.Brans = tAnadolu.BransAdi4;
                                    break;
                                case tAnadolu.Urun48:
                                    police.UrunKodu = tAnadolu.UrunKodu44;
                                    police.BransNo = 4;
                                    police.Brans = tAnadolu.BransAdi4;
                                    break;
                                case tAnadolu.Urun49:
                                    police.UrunKodu = tAnadolu.UrunKodu45;
                                    police.BransNo = 6;
                                    police.Brans = tAnadolu.BransAdi6;
                                    break;
                                case tAnadolu.Urun50:
                                    police.UrunKodu = tAnadolu.UrunKodu46;
                                    police.BransNo = 10;
                                    police.Brans = tAnadolu.BransAdi10;
                                    break;
                                case tAnadolu.Urun51:
                                    police.UrunKodu = tAnadolu.UrunKodu47;
                                    police.BransNo = 14;
                                    police.Brans = tAnadolu.BransAdi14;
                                    break;
                                default:
                                    police.BransNo = 19;
                                    break;
                            }
                            // An unknown product is looked up through Branslar.bransAl. When a
                            // branch name is returned, BransNo is taken from the second element,
                            // or set to 99 when that element is null. When nothing is found,
                            // BransNo stays 19 and Brans is not set.
                            if (police.BransNo == 19)
                            {
                                try
                                {
                                    string[] brans2 = Branslar.bransAl(police.UrunAdi, tAnadolu.SirketKoduDegeri);
                                    if (brans2[0] != null)
                                    {
                                        police.BransNo = brans2[1] == null ? 99 : Int32.Parse(brans2[1]);
                                        police.Brans = brans2[0];
                                    }
                                    else
                                    {
                                        police.PoliceNo = police.PoliceNo;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // SigortaliUnvan joins the first name and surname with Bosluk. These
                            // lines run only for records that reached this point without an
                            // exception.
                            police.isPolice = false;
                            police.SigortaliUnvan = police.SigortaliAdi + tAnadolu.Bosluk + police.SigortaliSoyadi;
                            police.DisAcente = isDisAcente;
                            // A transferred record moves barDurum forward twice, here and again
                            // after the branch. Skipped and failed records move it once.
                            havuz.Add(police);
                            IsTransfer++;
                            barDurum.Durum++;
                        }
                        else
                        {
                            IsKayitli++;
                        }
                        barDurum.Durum++;
                    }
                    catch
                    {
                        // Any exception from parsing, conversion or the name split ends up here.
                        // The record is not added to havuz, and processing continues with the next
                        // one.
                        IsHatali++;
                        barDurum.Durum++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Records already added to havuz stay there. dur and log are the only signs that
                // the run stopped early.
                dur = true;
                log = ex.Message;
            }
        }
    }
}
