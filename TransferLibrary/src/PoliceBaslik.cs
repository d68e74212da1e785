/*
 * Holds a flat record of more than a hundred integer values, each kept in its own private field
 * and exposed through a matching public property with a plain getter and setter. The class does no
 * conversion, validation or calculation: whatever int a caller stores is returned unchanged, and
 * nothing links one value to another. A new instance starts with every value at zero. Any code
 * that fills or reads an instance works only through these properties, so the order in which they
 * are set does not matter.
 */
namespace TransferLibrary
{
    /// <summary>
    /// Mutable and shared by reference: if one instance is handed to several callers, a set made by
    /// any of them is seen by all the others. The class overrides neither Equals nor GetHashCode,
    /// so two instances holding identical values are still unequal under the default reference
    /// comparison.
    /// </summary>
    public class PoliceBaslik
    {
        /// <summary>
        /// Each private field backs exactly one property below and is touched nowhere else in the
        /// class, so a value can only change through its own setter.
        /// </summary>
        private int _policeNo;
        private int _zeyilNo;
        private int _zeyilKodu;
        private int _zeyilAdi;
        private int _yenilemeNo;
        private int _saglikNo;
        private int _sigortaliAdi;
        private int _sigortaliSoyadi;
        private int _sigortaliUnvan;
        private int _tcKimlikNo;
        private int _vergiNo;
        private int _brans;
        private int _urunKodu;
        private int _urunAdi;
        /// <summary>
        /// The date-named values are plain ints as well; no date parsing, range check or format is
        /// applied here, so any int, including zero or a negative number, is accepted and returned
        /// as is.
        /// </summary>
        private int _tanzimTarihi;
        private int _baslangicTarihi;
        private int _bitisTarihi;
        private int _plaka;
        /// <summary>
        /// Each amount here and its TL-suffixed counterpart further down are separate fields;
        /// setting one never updates the other, so a caller that needs both must set both.
        /// </summary>
        private int _netPrim;
        private int _brutPrim;
        private int _komisyon;
        private int _netPrimTL;
        private int _brutPrimTL;
        private int _komisyonTL;
        private int _dKomisyon;
        private int _sirketKodu;
        private int _sirketAdi;
        private int _acenteNo;
        private int _bransNo;
        private int _tescilKod;
        private int _tescilNo;
        private int _isTC;
        private int _sanalPos;
        private int _aracMarkasi;
        private int _aracMarkaTipi;
        private int _aracKodu;
        private int _markaKodu;
        private int _tipKodu;
        private int _aracModelYili;
        private int _trafikTescilTarihi;
        private int _sigortaliIlAdi;
        private int _sigortaliDogumTarihi;
        private int _sigortaliEPosta;
        private int _aracMotorNo;
        private int _aracSasiNo;
        private int _giderVergisi;
        private int _ysv;
        private int _trafikGelistirmeFonu;
        private int _guvenceHesapPayi;
        private int _giderVergisiTL;
        private int _ysvTL;
        private int _trafikGelistirmeFonuTL;
        private int _guvenceHesapPayiTL;
        private int _dovizTipi;
        /// <summary>
        /// Kur is stored only as an int, and no property in this class multiplies or divides by it,
        /// so no TL value here is ever derived from it.
        /// </summary>
        private int _kur;
        private int _sigortaliAdres;
        private int _sigortaEttirenAdi;
        private int _sigortaEttirenSoyadi;
        private int _sigortaEttirenUnvan;
        private int _sigortaEttirenTCKimlikNo;
        private int _sigortaEttirenVergiNo;
        private int _sigortaEttirenEPosta;
        private int _sirketKullanici;
        private int _aracTrafikCikis;
        private int _aracKullanimTarzi;
        private int _sigortaEttirenAdresNo;
        private int _sigortaEttirenAdresi;
        private int _sigortaliIlceAdi;
        private int _sigortaEttirenIlAdi;
        private int _sigortaEttirenIlceAdi;
        private int _sigortaEttirenIlKodu;
        private int _sigortaEttirenIlceKodu;
        private int _tahsilatSekli;
        private int _sigortaEttirenisTC;
        private int _daskPoliceNo;
        private int _sigortaliIlKodu;
        private int _sigortaliIlceKodu;
        private int _rizikoAdres;
        private int _rizikoIlKodu;
        private int _rizikoIlceKodu;
        private int _rizikoIl;
        private int _rizikoIlce;
        private int _aracYolcuSayisi;
        private int _aciklama;
        private int _hesapKodu;
        private int _acenteAdi;
        private int _acenteHesap;
        private int _temsilci;
        private int _telefon;
        private int _cep;
        private int _grupAdi;
        private int _isAktif;
        private int _yabanciKimlikNo;
        private int _taksitTarihi;
        private int _taksitTutari;
        private int _taksitTutariTL;
        private int _dogumTarihi;
        private int _dainMurtehin;
        private int _oncekiSirketKodu;
        private int _oncekiAcenteKodu;
        private int _oncekiPoliceNo;
        private int _oncekiYenilemeNo;
        private int _tescilBelge;
        private int _cadde;
        private int _sokak;
        private int _bina;
        private int _semt;
        private int _sablon;
        /// <summary>
        /// The constructor does no work, so every backing field keeps the C# default of zero until
        /// a setter runs. With no other constructor, an instance always starts empty and is filled
        /// property by property.
        /// </summary>
        public PoliceBaslik()
        {
        }
        /// <summary>
        /// Every property follows this pattern: the getter returns the field and the setter
        /// overwrites it, with no side effects and no notification to other code.
        /// </summary>
        public int PoliceNo { get => _policeNo; set => _policeNo = value; }
        public int ZeyilNo { get => _zeyilNo; set => _zeyilNo = value; }
        public int ZeyilKodu { get => _zeyilKodu; set => _zeyilKodu = value; }
        public int ZeyilAdi { get => _zeyilAdi; set => _zeyilAdi = value; }
        public int YenilemeNo { get => _yenilemeNo; set => _yenilemeNo = value; }
        public int SaglikNo { get => _saglikNo; set => _saglikNo = value; }
        public int SigortaliAdi { get => _sigortaliAdi; set => _sigortaliAdi = value; }
        public int SigortaliSoyadi { get => _sigortaliSoyadi; set => _sigortaliSoyadi = value; }
        public int SigortaliUnvan { get => _sigortaliUnvan; set => _sigortaliUnvan = value; }
        public int TCKimlikNo { get => _tcKimlikNo; set => _tcKimlikNo = value; }
        public int VergiNo { get => _vergiNo; set => _vergiNo = value; }
        public int Brans { get => _brans; set => _brans = value; }
        public int UrunKodu { get => _urunKodu; set => _urunKodu = value; }
        public int UrunAdi { get => _urunAdi; set => _urunAdi = value; }
        public int TanzimTarihi { get => _tanzimTarihi; set => _tanzimTarihi = value; }
        public int BaslangicTarihi { get => _baslangicTarihi; set => _baslangicTarihi = value; }
        public int BitisTarihi { get => _bitisTarihi; set => _bitisTarihi = value; }
        public int Plaka { get => _plaka; set => _plaka = value; }
        public int NetPrim { get => _netPrim; set => _netPrim = value; }
        public int BrutPrim { get => _brutPrim; set => _brutPrim = value; }
        public int Komisyon { get => _komisyon; set => _komisyon = value; }
        public int NetPrimTL { get => _netPrimTL; set => _netPrimTL = value; }
        public int BrutPrimTL { get => _brutPrimTL; set => _brutPrimTL = value; }
        public int KomisyonTL { get => _komisyonTL; set => _komisyonTL = value; }
        public int DKomisyon { get => _dKomisyon; set => _dKomisyon = value; }
        public int SirketKodu { get => _sirketKodu; set => _sirketKodu = value; }
        public int SirketAdi { get => _sirketAdi; set => _sirketAdi = value; }
        public int AcenteNo { get => _acenteNo; set => _acenteNo = value; }
        public int BransNo { get => _bransNo; set => _bransNo = value; }
        /// <summary>
        /// Unlike most properties, tescilKod, tescilNo, isTC and isAktif start with a lowercase
        /// letter. C# member names are case-sensitive, so code that finds these properties by name,
        /// such as reflection or name-based mapping, has to use this exact casing.
        /// </summary>
        public int tescilKod { get => _tescilKod; set => _tescilKod = value; }
        public int tescilNo { get => _tescilNo; set => _tescilNo = value; }
        /// <summary>
        /// isTC is an int rather than a bool, and the setter does not restrict it to 0 or 1. Any
        /// int is stored, so callers that treat it as a flag must decide for themselves how to read
        /// other values.
        /// </summary>
        public int isTC { get => _isTC; set => _isTC = value; }
        public int SanalPos { get => _sanalPos; set => _sanalPos = value; }
        public int AracMarkasi { get => _aracMarkasi; set => _aracMarkasi = value; }
        public int AracMarkaTipi { get => _aracMarkaTipi; set => _aracMarkaTipi = value; }
        public int AracKodu { get => _aracKodu; set => _aracKodu = value; }
        public int MarkaKodu { get => _markaKodu; set => _markaKodu = value; }
        public int TipKodu { get => _tipKodu; set => _tipKodu = value; }
        public int AracModelYili { get => _aracModelYili; set => _aracModelYili = value; }
        public int TrafikTescilTarihi { get => _trafikTescilTarihi; set => _trafikTescilTarihi = value; }
        public int SigortaliIlAdi { get => _sigortaliIlAdi; set => _sigortaliIlAdi = value; }
        public int SigortaliDogumTarihi { get => _sigortaliDogumTarihi; set => _sigortaliDogumTarihi = value; }
        public int SigortaliEPosta { get => _sigortaliEPosta; set => _sigortaliEPosta = value; }
        public int AracMotorNo { get => _aracMotorNo; set => _aracMotorNo = value; }
        public int AracSasiNo { get => _aracSasiNo; set => _aracSasiNo = value; }
        public int GiderVergisi { get => _giderVergisi; set => _giderVergisi = value; }
        /// <summary>
        /// YSV and YSVTL keep the capitalised spelling while their backing fields are lowercase;
        /// only the property names are visible to outside code.
        /// </summary>
        public int YSV { get => _ysv; set => _ysv = value; }
        public int TrafikGelistirmeFonu { get => _trafikGelistirmeFonu; set => _trafikGelistirmeFonu = value; }
        public int GuvenceHesapPayi { get => _guvenceHesapPayi; set => _guvenceHesapPayi = value; }
        public int GiderVergisiTL { get => _giderVergisiTL; set => _giderVergisiTL = value; }
        public int YSVTL { get => _ysvTL; set => _ysvTL = value; }
        public int TrafikGelistirmeFonuTL { get => _trafikGelistirmeFonuTL; set => _trafikGelistirmeFonuTL = value; }
        public int GuvenceHesapPayiTL { get => _guvenceHesapPayiTL; set => _guvenceHesapPayiTL = value; }
        public int DovizTipi { get => _dovizTipi; set => _dovizTipi = value; }
        /// <summary>
        /// Kur is exposed through the same plain pass-through accessor as every other value, so
        /// reading it gives exactly the int last written, or zero if it was never set.
        /// </summary>
        public int Kur { get => _kur; set => _kur = value; }
        public int SigortaliAdres { get => _sigortaliAdres; set => _sigortaliAdres = value; }
        public int SigortaEttirenAdi { get => _sigortaEttirenAdi; set => _sigortaEttirenAdi = value; }
        public int SigortaEttirenSoyadi { get => _sigortaEttirenSoyadi; set => _sigortaEttirenSoyadi = value; }
        public int SigortaEttirenUnvan { get => _sigortaEttirenUnvan; set => _sigortaEttirenUnvan = value; }
        public int SigortaEttirenTCKimlikNo { get => _sigortaEttirenTCKimlikNo; set => _sigortaEttirenTCKimlikNo = value; }
        public int SigortaEttirenVergiNo { get => _sigortaEttirenVergiNo; set => _sigortaEttirenVergiNo = value; }
        public int SigortaEttirenEPosta { get => _sigortaEttirenEPosta; set => _sigortaEttirenEPosta = value; }
        public int SirketKullanici { get => _sirketKullanici; set => _sirketKullanici = value; }
        public int AracTrafikCikis { get => _aracTrafikCikis; set => _aracTrafikCikis = value; }
        public int AracKullanimTarzi { get => _aracKullanimTarzi; set => _aracKullanimTarzi = value; }
        public int SigortaEttirenAdresNo { get => _sigortaEttirenAdresNo; set => _sigortaEttirenAdresNo = value; }
        public int SigortaEttirenAdresi { get => _sigortaEttirenAdresi; set => _sigortaEttirenAdresi = value; }
        public int SigortaliIlceAdi { get => _sigortaliIlceAdi; set => _sigortaliIlceAdi = value; }
        public int SigortaEttirenIlAdi { get => _sigortaEttirenIlAdi; set => _sigortaEttirenIlAdi = value; }
        public int SigortaEttirenIlceAdi { get => _sigortaEttirenIlceAdi; set => _sigortaEttirenIlceAdi = value; }
        public int SigortaEttirenIlKodu { get => _sigortaEttirenIlKodu; set => _sigortaEttirenIlKodu = value; }
        public int SigortaEttirenIlceKodu { get => _sigortaEttirenIlceKodu; set => _sigortaEttirenIlceKodu = value; }
        public int TahsilatSekli { get => _tahsilatSekli; set => _tahsilatSekli = value; }
        /// <summary>
        /// SigortaEttirenisTC mixes casing mid-name; name-based lookups have to match it exactly,
        /// just as for the lowercase properties above.
        /// </summary>
        public int SigortaEttirenisTC { get => _sigortaEttirenisTC; set => _sigortaEttirenisTC = value; }
        public int DaskPoliceNo { get => _daskPoliceNo; set => _daskPoliceNo = value; }
        public int SigortaliIlKodu { get => _sigortaliIlKodu; set => _sigortaliIlKodu = value; }
        public int SigortaliIlceKodu { get => _sigortaliIlceKodu; set => _sigortaliIlceKodu = value; }
        public int RizikoAdres { get => _rizikoAdres; set => _rizikoAdres = value; }
        public int RizikoIlKodu { get => _rizikoIlKodu; set => _rizikoIlKodu = value; }
        public int RizikoIlceKodu { get => _rizikoIlceKodu; set => _rizikoIlceKodu = value; }
        public int RizikoIl { get => _rizikoIl; set => _rizikoIl = value; }
        public int RizikoIlce { get => _rizikoIlce; set => _rizikoIlce = value; }
        /// <summary>
        /// AracYolcuSayisi accepts any int, including zero or a negative number, because the setter
        /// performs no range check.
        /// </summary>
        public int AracYolcuSayisi { get => _aracYolcuSayisi; set => _aracYolcuSayisi = value; }
        public int Aciklama { get => _aciklama; set => _aciklama = value; }
        public int HesapKodu { get => _hesapKodu; set => _hesapKodu = value; }
        public int AcenteAdi { get => _acenteAdi; set => _acenteAdi = value; }
        public int AcenteHesap { get => _acenteHesap; set => _acenteHesap = value; }
        public int Temsilci { get => _temsilci; set => _temsilci = value; }
        public int Telefon { get => _telefon; set => _telefon = value; }
        public int Cep { get => _cep; set => _cep = value; }
        public int GrupAdi { get => _grupAdi; set => _grupAdi = value; }
        /// <summary>
        /// isAktif, like isTC, is a lowercase-named int with no range restriction on what it
        /// stores.
        /// </summary>
        public int isAktif { get => _isAktif; set => _isAktif = value; }
        public int YabanciKimlikNo { get => _yabanciKimlikNo; set => _yabanciKimlikNo = value; }
        /// <summary>
        /// Each instance holds exactly one TaksitTarihi, TaksitTutari and TaksitTutariTL. More than
        /// one value of each kind needs more than one instance.
        /// </summary>
        public int TaksitTarihi { get => _taksitTarihi; set => _taksitTarihi = value; }
        public int TaksitTutari { get => _taksitTutari; set => _taksitTutari = value; }
        public int TaksitTutariTL { get => _taksitTutariTL; set => _taksitTutariTL = value; }
        public int DogumTarihi { get => _dogumTarihi; set => _dogumTarihi = value; }
        public int DainMurtehin { get => _dainMurtehin; set => _dainMurtehin = value; }
        /// <summary>
        /// The four Onceki-prefixed values are independent ints with no link to PoliceNo,
        /// YenilemeNo or the other current-record values; nothing here compares or copies between
        /// them.
        /// </summary>
        public int OncekiSirketKodu { get => _oncekiSirketKodu; set => _oncekiSirketKodu = value; }
        public int OncekiAcenteKodu { get => _oncekiAcenteKodu; set => _oncekiAcenteKodu = value; }
        public int OncekiPoliceNo { get => _oncekiPoliceNo; set => _oncekiPoliceNo = value; }
        public int OncekiYenilemeNo { get => _oncekiYenilemeNo; set => _oncekiYenilemeNo = value; }
        public int TescilBelge { get => _tescilBelge; set => _tescilBelge = value; }
        public int Cadde { get => _cadde; set => _cadde = value; }
        public int Sokak { get => _sokak; set => _sokak = value; }
        public int Bina { get => _bina; set => _bina = value; }
        public int Semt { get => _semt; set => _semt = value; }
        /// <summary>
        /// Sablon is the last value in the record. Adding a new value means adding both a backing
        /// field and a matching property, because the class has no other storage.
        /// </summary>
        public int Sablon { get => _sablon; set => _sablon = value; }
    }
}
