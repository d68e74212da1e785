/*
 * Holds one record's values as private fields. Each field is exposed through a public property
 * whose getter returns the field and whose setter stores the incoming value unchanged. No property
 * checks, converts or links its value to another, so the order in which callers set them does not
 * matter, and a read returns exactly the last value written. All state lives in the instance and
 * nothing is static. Because the class is partial, other sTeminat declarations in the same
 * namespace and assembly can add members to this type.
 */
namespace BeltaVik
{
    public partial class sTeminat
    {
        /// <summary>
        /// No field is initialised here. Until a setter runs, each int reads 0, each bool false,
        /// each decimal 0 and each string null.
        /// </summary>
        private int _CoverageId;
        private bool _varsayilan;
        private bool _isHesapla;
        /// <summary>
        /// The string fields accept null, empty or any text, so callers reading them must allow for
        /// null as well as "".
        /// </summary>
        private string _UrunKodu;
        private string _Assistans;
        private string _Servis;
        private string _ManeviTazminat;
        private string _OdemeTipi;
        private string _OdemePlani;
        private string _LiabilityCoverage;
        private string _FerdiKaza;
        private string _DepremSel;
        private int _PersonId;
        private string _SirketKodu;
        private string _Glass;
        private string _YedekParca;
        private string _HKoruma;
        private string _YeniDeger;
        private string _KilitSistemi;
        private string _YurtDisi;
        private string _Meslek;
        /// <summary>
        /// _PaketSecimi and _PaketID are separate ints; writing one never changes the other.
        /// </summary>
        private int _PaketSecimi;
        private string _Sigara;
        private string _Flood;
        private string _Teror;
        private string _Dolu;
        private string _Kemirgen;
        private string _Yakit;
        private string _MiniOnarim;
        private string _KiymetKazanma;
        private string _HukuksalKoruma;
        private string _OzelIndirim;
        private string _AnahtarKaybi;
        private string _OzelEsya;
        private string _AnahtarCalinma;
        private string _DigerTem;
        private int _PaketID;
        private int _BransNo;
        /// <summary>
        /// _Sorgula, like _varsayilan and _isHesapla, starts false and only changes through its
        /// setter.
        /// </summary>
        private bool _Sorgula;
        /// <summary>
        /// The three decimal fields have no range check, so negative or zero amounts are stored as
        /// given.
        /// </summary>
        private decimal _Vefat;
        private decimal _Tedavi;
        private decimal _SigortaBedeli;

        /// <summary>
        /// This field holds whatever Teminat.KaskoTeminat value the setter receives. Nothing in
        /// this class creates one, so it stays at that type's default until assigned.
        /// </summary>
        private Teminat.KaskoTeminat _kaskotem;

        /// <summary>
        /// The empty constructor leaves every field at its default, so an instance gets its data
        /// from property assignments made after construction, for example in an object initialiser.
        /// </summary>
        public sTeminat()
        {
        }


        /// <summary>
        /// This is a plain int with no uniqueness rule, so two instances may carry the same
        /// CoverageId.
        /// </summary>
        public int CoverageId
        {
            get
            {

                return _CoverageId;

            }
            set
            {

                _CoverageId = value;
            }
        }

        /// <summary>
        /// A new instance reports false here until a caller sets it to true.
        /// </summary>
        public bool varsayilan
        {
            get
            {

                return _varsayilan;

            }
            set
            {

                _varsayilan = value;
            }
        }

        public bool isHesapla
        {
            get
            {
                return _isHesapla;
            }
            set
            {
                _isHesapla = value;
            }
        }

        /// <summary>
        /// The setter does not trim or normalise, so " A" and "A" are kept as different values.
        /// </summary>
        public string UrunKodu
        {
            get
            {
                return _UrunKodu;
            }
            set
            {
                _UrunKodu = value;
            }
        }
        public string Assistans
        {
            get
            {
                return _Assistans;
            }
            set
            {
                _Assistans = value;
            }
        }

        public string Servis
        {
            get
            {
                return _Servis;
            }
            set
            {
                _Servis = value;
            }
        }

        public string ManeviTazminat
        {
            get
            {
                return _ManeviTazminat;
            }
            set
            {
                _ManeviTazminat = value;
            }
        }


        /// <summary>
        /// OdemeTipi and OdemePlani are independent strings; setting one leaves the other as it
        /// was.
        /// </summary>
        public string OdemeTipi
        {
            get
            {
                return _OdemeTipi;
            }
            set
            {
                _OdemeTipi = value;
            }
        }


        public string OdemePlani
        {
            get
            {
                return _OdemePlani;
            }
            set
            {
                _OdemePlani = value;
            }
        }


        public string LiabilityCoverage
        {
            get
            {
                return _LiabilityCoverage;
            }
            set
            {
                _LiabilityCoverage = value;
            }
        }


        public string FerdiKaza
        {
            get
            {
                return _FerdiKaza;
            }
            set
            {
                _FerdiKaza = value;
            }
        }


        public string DepremSel
        {
            get
            {
                return _DepremSel;
            }
            set
            {
                _DepremSel = value;
            }
        }


        /// <summary>
        /// PersonId defaults to 0, which a reader cannot tell apart from an explicit assignment of
        /// 0.
        /// </summary>
        public int PersonId
        {
            get
            {
                return _PersonId;
            }
            set
            {
                _PersonId = value;
            }
        }


        /// <summary>
        /// SirketKodu is stored exactly as passed, including case, so "ab" and "AB" remain
        /// distinct.
        /// </summary>
        public string SirketKodu
        {
            get
            {
                return _SirketKodu;
            }
            set
            {
                _SirketKodu = value;
            }
        }


        /// <summary>
        /// Assigning "" stores an empty string, and a later read returns "" rather than null.
        /// </summary>
        public string Glass
        {
            get
            {
                return _Glass;
            }
            set
            {
                _Glass = value;
            }
        }


        public string YedekParca
        {
            get
            {
                return _YedekParca;
            }
            set
            {
                _YedekParca = value;
            }
        }


        public string HKoruma
        {
            get
            {
                return _HKoruma;
            }
            set
            {
                _HKoruma = value;
            }
        }


        public string YeniDeger
        {
            get
            {
                return _YeniDeger;
            }
            set
            {
                _YeniDeger = value;
            }
        }


        public string KilitSistemi
        {
            get
            {
                return _KilitSistemi;
            }
            set
            {
                _KilitSistemi = value;
            }
        }


        public string YurtDisi
        {
            get
            {
                return _YurtDisi;
            }
            set
            {
                _YurtDisi = value;
            }
        }


        public string Meslek
        {
            get
            {
                return _Meslek;
            }
            set
            {
                _Meslek = value;
            }
        }


        /// <summary>
        /// Any int is accepted, including negative values and 0, which is also the unset default.
        /// </summary>
        public int PaketSecimi
        {
            get
            {
                return _PaketSecimi;
            }
            set
            {
                _PaketSecimi = value;
            }
        }


        public string Sigara
        {
            get
            {
                return _Sigara;
            }
            set
            {
                _Sigara = value;
            }
        }


        /// <summary>
        /// Flood, like the other string flags around it, is free text rather than a bool. Whatever
        /// a caller writes, such as "E" or "true", is returned as the same text.
        /// </summary>
        public string Flood
        {
            get
            {
                return _Flood;
            }
            set
            {
                _Flood = value;
            }
        }


        public string Teror
        {
            get
            {
                return _Teror;
            }
            set
            {
                _Teror = value;
            }
        }


        public string Dolu
        {
            get
            {
                return _Dolu;
            }
            set
            {
                _Dolu = value;
            }
        }


        public string Kemirgen
        {
            get
            {
                return _Kemirgen;
            }
            set
            {
                _Kemirgen = value;
            }
        }


        public string Yakit
        {
            get
            {
                return _Yakit;
            }
            set
            {
                _Yakit = value;
            }
        }


        public string MiniOnarim
        {
            get
            {
                return _MiniOnarim;
            }
            set
            {
                _MiniOnarim = value;
            }
        }


        public string KiymetKazanma
        {
            get
            {
                return _KiymetKazanma;
            }
            set
            {
                _KiymetKazanma = value;
            }
        }


        public string HukuksalKoruma
        {
            get
            {
                return _HukuksalKoruma;
            }
            set
            {
                _HukuksalKoruma = value;
            }
        }


        public string OzelIndirim
        {
            get
            {
                return _OzelIndirim;
            }
            set
            {
                _OzelIndirim = value;
            }
        }


        public string AnahtarKaybi
        {
            get
            {
                return _AnahtarKaybi;
            }
            set
            {
                _AnahtarKaybi = value;
            }
        }


        public string OzelEsya
        {
            get
            {
                return _OzelEsya;
            }
            set
            {
                _OzelEsya = value;
            }
        }


        public string AnahtarCalinma
        {
            get
            {
                return _AnahtarCalinma;
            }
            set
            {
                _AnahtarCalinma = value;
            }
        }


        /// <summary>
        /// DigerTem is one more unvalidated string; its getter returns null on a fresh instance.
        /// </summary>
        public string DigerTem
        {
            get
            {
                return _DigerTem;
            }
            set
            {
                _DigerTem = value;
            }
        }


        /// <summary>
        /// PaketID can be written independently of PaketSecimi, so the two may hold different
        /// numbers at the same time.
        /// </summary>
        public int PaketID
        {
            get
            {
                return _PaketID;
            }
            set
            {
                _PaketID = value;
            }
        }

        /// <summary>
        /// BransNo is stored with no range limit. A value such as -1 is read back as -1.
        /// </summary>
        public int BransNo
        {
            get
            {
                return _BransNo;
            }
            set
            {
                _BransNo = value;
            }
        }

        /// <summary>
        /// Sorgula holds only the last bool assigned. It starts false, and nothing in this class
        /// reads it.
        /// </summary>
        public bool Sorgula
        {
            get
            {
                return _Sorgula;
            }
            set
            {
                _Sorgula = value;
            }
        }

        /// <summary>
        /// A decimal keeps the scale it was given: after Vefat = 100.50m a read returns 100.50m,
        /// which prints as "100.50" rather than "100.5".
        /// </summary>
        public decimal Vefat
        {
            get
            {
                return _Vefat;
            }
            set
            {
                _Vefat = value;
            }
        }
        /// <summary>
        /// Tedavi is unrelated to Vefat in this class; neither setter changes the other field.
        /// </summary>
        public decimal Tedavi
        {
            get
            {
                return _Tedavi;
            }
            set
            {
                _Tedavi = value;
            }
        }

        /// <summary>
        /// SigortaBedeli is not derived from Vefat or Tedavi. For example, after Vefat = 10m and
        /// Tedavi = 5m it still reads 0 until it is set directly.
        /// </summary>
        public decimal SigortaBedeli
        {
            get
            {
                return _SigortaBedeli;
            }
            set
            {
                _SigortaBedeli = value;
            }
        }

        /// <summary>
        /// The getter returns _kaskotem directly. Its value is whatever the setter last stored, or
        /// the type's default if the setter has not run.
        /// </summary>
        public Teminat.KaskoTeminat kaskotem
        {
            get
            {
                return _kaskotem;
            }
            set
            {
                _kaskotem = value;
            }
        }
    }


}
