/*
 * A mutable data holder in which each property reads and writes its own private backing field
 * directly, with no validation, conversion, change notification or cross-field rule, so whatever a
 * caller sets is returned unchanged. No member depends on another and no call order is required.
 * Unset fields keep their CLR defaults: null for strings and the two object references, false for
 * the flags, zero for the decimal amounts and DateTime.MinValue for the dates.
 */
using System;

namespace BeltaVik
{
	public class Arac
	{
		/// <summary>
		/// Nothing ties this flag to Plaka or PlakaIlKodu, so a caller can set it to true while
		/// also supplying a plate value, and this class will keep both.
		/// </summary>
		private bool _PlakamYok;

		private bool _PolicemYok;

		private string _PlakaIlKodu;

		private string _Plaka;

		/// <summary>
		/// The setter accepts any decimal, including negative values. A value that was never set
		/// reads as 0, which cannot be told apart from an explicit zero.
		/// </summary>
		private decimal _AracBedeli;

		private string _TescilBelge;

		private string _TescilKod;

		private string _TescilNo;

		private string _KullanimTarzi;

		private string _KullanimTarziAdi;

		private string _KullanimSekli;

		private string _MarkaKodu;

		private string _TipKodu;

		private string _AracKodu;

		/// <summary>
		/// Kept as a string like KisiSayisi, SilindirHacmi and MotorGucu, so numeric-looking input
		/// is stored as text with no parsing or range check. A caller that needs arithmetic must
		/// parse it and handle text that does not parse.
		/// </summary>
		private string _ModelYili;

		private string _Marka;

		private string _MarkaTip;

		private string _MotorNo;

		private string _SasiNo;

		private string _KisiSayisi;

		/// <summary>
		/// DateTime is a value type, so an unset date reads as DateTime.MinValue rather than null.
		/// Callers can only detect the unset case by comparing against that value.
		/// TrafikCikisTarihi behaves the same way.
		/// </summary>
		private DateTime _TescilTarihi;

		private DateTime _TrafikCikisTarihi;

		private string _SilindirHacmi;

		private decimal _AksesuarBedeli;

		private string _RuhsatSahibi;

		private string _MotorGucu;

		private string _Renk;

		private string _ImalatDurumu;

		private string _YakitTipi;

		/// <summary>
		/// Tramer and EGM hold object references. Their getters return the stored instance itself,
		/// so changes made through the returned object are visible through this one, and either
		/// reference is null until it is assigned.
		/// </summary>
		private Tramer _Tramer;

		private EGM _EGM;

		public bool PlakamYok
		{
			get
			{
				return this._PlakamYok;
			}
			set
			{
				this._PlakamYok = value;
			}
		}

		public bool PolicemYok
		{
			get
			{
				return this._PolicemYok;
			}
			set
			{
				this._PolicemYok = value;
			}
		}

		public string PlakaIlKodu
		{
			get
			{
				return this._PlakaIlKodu;
			}
			set
			{
				this._PlakaIlKodu = value;
			}
		}

		public string Plaka
		{
			get
			{
				return this._Plaka;
			}
			set
			{
				this._Plaka = value;
			}
		}

		public decimal AracBedeli
		{
			get
			{
				return this._AracBedeli;
			}
			set
			{
				this._AracBedeli = value;
			}
		}

		public string TescilBelge
		{
			get
			{
				return this._TescilBelge;
			}
			set
			{
				this._TescilBelge = value;
			}
		}

		public string TescilKod
		{
			get
			{
				return this._TescilKod;
			}
			set
			{
				this._TescilKod = value;
			}
		}

		public string TescilNo
		{
			get
			{
				return this._TescilNo;
			}
			set
			{
				this._TescilNo = value;
			}
		}

		public string KullanimTarzi
		{
			get
			{
				return this._KullanimTarzi;
			}
			set
			{
				this._KullanimTarzi = value;
			}
		}

		public string KullanimTarziAdi
		{
			get
			{
				return this._KullanimTarziAdi;
			}
			set
			{
				this._KullanimTarziAdi = value;
			}
		}

		public string KullanimSekli
		{
			get
			{
				return this._KullanimSekli;
			}
			set
			{
				this._KullanimSekli = value;
			}
		}

		public string MarkaKodu
		{
			get
			{
				return this._MarkaKodu;
			}
			set
			{
				this._MarkaKodu = value;
			}
		}

		public string TipKodu
		{
			get
			{
				return this._TipKodu;
			}
			set
			{
				this._TipKodu = value;
			}
		}

		public string AracKodu
		{
			get
			{
				return this._AracKodu;
			}
			set
			{
				this._AracKodu = value;
			}
		}

		public string ModelYili
		{
			get
			{
				return this._ModelYili;
			}
			set
			{
				this._ModelYili = value;
			}
		}

		public string Marka
		{
			get
			{
				return this._Marka;
			}
			set
			{
				this._Marka = value;
			}
		}

		public string MarkaTip
		{
			get
			{
				return this._MarkaTip;
			}
			set
			{
				this._MarkaTip = value;
			}
		}

		public string MotorNo
		{
			get
			{
				return this._MotorNo;
			}
			set
			{
				this._MotorNo = value;
			}
		}

		public string SasiNo
		{
			get
			{
				return this._SasiNo;
			}
			set
			{
				this._SasiNo = value;
			}
		}

		public string KisiSayisi
		{
			get
			{
				return this._KisiSayisi;
			}
			set
			{
				this._KisiSayisi = value;
			}
		}

		public DateTime TescilTarihi
		{
			get
			{
				return this._TescilTarihi;
			}
			set
			{
				this._TescilTarihi = value;
			}
		}

		public DateTime TrafikCikisTarihi
		{
			get
			{
				return this._TrafikCikisTarihi;
			}
			set
			{
				this._TrafikCikisTarihi = value;
			}
		}

		public string SilindirHacmi
		{
			get
			{
				return this._SilindirHacmi;
			}
			set
			{
				this._SilindirHacmi = value;
			}
		}

		public decimal AksesuarBedeli
		{
			get
			{
				return this._AksesuarBedeli;
			}
			set
			{
				this._AksesuarBedeli = value;
			}
		}

		public string RuhsatSahibi
		{
			get
			{
				return this._RuhsatSahibi;
			}
			set
			{
				this._RuhsatSahibi = value;
			}
		}

		public string MotorGucu
		{
			get
			{
				return this._MotorGucu;
			}
			set
			{
				this._MotorGucu = value;
			}
		}

		public string Renk
		{
			get
			{
				return this._Renk;
			}
			set
			{
				this._Renk = value;
			}
		}

		public string ImalatDurumu
		{
			get
			{
				return this._ImalatDurumu;
			}
			set
			{
				this._ImalatDurumu = value;
			}
		}

		public string YakitTipi
		{
			get
			{
				return this._YakitTipi;
			}
			set
			{
				this._YakitTipi = value;
			}
		}

		public Tramer Tramer
		{
			get
			{
				return this._Tramer;
			}
			set
			{
				this._Tramer = value;
			}
		}

		public EGM EGM
		{
			get
			{
				return this._EGM;
			}
			set
			{
				this._EGM = value;
			}
		}
	}
}
