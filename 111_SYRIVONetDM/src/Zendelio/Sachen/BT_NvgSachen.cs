/*
 * Declares the data classes BT_Grundstueck and BT_Betrieb, the partner roles BT_Mieter and
 * BT_Vermieter, the role BT_Beinhaltet and the extended enum class BT_EnumBauausfuehrungErweitert.
 * The data classes share one pattern: scalar fields are nullable and start null, and list
 * properties create an empty list on first read. The constructor given true calls Initialize,
 * which presets sample scalars and seeds every list with one entry built the same way, so
 * initialization cascades down the object tree. BT_Betrieb is the only class that validates input,
 * checking Stichwort whenever it changes.
 */
namespace SYRIVO.Net.DM.Zendelio.Sachen
{
	#region Klasse Grundstueck
	/// <summary>
	/// Holds two areas, a unit, a kind and an address, plus three partner lists; Werteinheit and
	/// ArtID are never preset, so they stay null even after Initialize.
	/// </summary>
	[System.Serializable]
	[System.Runtime.Serialization.DataContract]
	[System.Xml.Serialization.XmlType(TypeName = "Grundstueck", Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
	public class BT_Grundstueck
		: global::SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstand
	{
		#region private Felder

		/// <summary>
		/// All fields start null; null scalars serialize as xsi:nil because their elements are
		/// declared IsNullable = true.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		private decimal? m_Flaeche = null;
		[System.Xml.Serialization.XmlIgnore]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Werteinheit? m_Werteinheit = null;
		[System.Xml.Serialization.XmlIgnore]
		private decimal? m_UeberdachteFlaeche = null;
		[System.Xml.Serialization.XmlIgnore]
		private BT_ST_Grundstueckart? m_ArtID = null;
		[System.Xml.Serialization.XmlIgnore]
		private SYRIVO.Net.DM.Basis.BT_List<BT_Vermieter> m_Vermieter = null;
		[System.Xml.Serialization.XmlIgnore]
		private SYRIVO.Net.DM.Basis.BT_List<BT_Mieter> m_Mieter = null;
		[System.Xml.Serialization.XmlIgnore]
		private SYRIVO.Net.DM.Basis.BT_List<BT_Eigentuemer> m_Eigentuemer = null;
		/// <summary>
		/// The address is not created on read, unlike the three lists, so Objektanschrift is null
		/// on a default-constructed object.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		private SYRIVO.Net.DM.Bipro.Sachen.BT_Objektanschrift m_Objektanschrift = null;

		#endregion private Felder

		#region Konstruktoren

		/// <summary>
		/// Parameterless constructor as XmlSerializer requires; leaves every field null.
		/// </summary>
		public BT_Grundstueck()
		{
		}

		/// <summary>
		/// The base constructor runs first, then Initialize only when the flag is true.
		/// </summary>
		public BT_Grundstueck(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		#endregion Konstruktoren

		#region Properties

		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "Flaeche", IsNullable = true, Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
		public decimal? Flaeche
		{
			get
			{
				return m_Flaeche;
			}
			set
			{
				m_Flaeche = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "Werteinheit", IsNullable = true, Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Werteinheit? Werteinheit
		{
			get
			{
				return m_Werteinheit;
			}
			set
			{
				m_Werteinheit = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "UeberdachteFlaeche", IsNullable = true, Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
		public decimal? UeberdachteFlaeche
		{
			get
			{
				return m_UeberdachteFlaeche;
			}
			set
			{
				m_UeberdachteFlaeche = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
		public BT_ST_Grundstueckart? ArtID
		{
			get
			{
				return m_ArtID;
			}
			set
			{
				m_ArtID = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "Vermieter", IsNullable = false, Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
		[Global.Serialisierung.BT_NichtOeffentlichAttribute]
		public SYRIVO.Net.DM.Basis.BT_List<BT_Vermieter> Vermieter
		{
			// Creates the list on first read, so Vermieter.Add works on a fresh object; Mieter and
			// Eigentuemer below behave the same way.
			get
			{
				if (m_Vermieter == null)
				{
					m_Vermieter = new SYRIVO.Net.DM.Basis.BT_List<BT_Vermieter>();
				}
				return m_Vermieter;
			}
			// Accepts null; the next read then replaces it with a new empty list.
			set
			{
				m_Vermieter = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "Mieter", IsNullable = false, Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
		[Global.Serialisierung.BT_NichtOeffentlichAttribute]
		public SYRIVO.Net.DM.Basis.BT_List<BT_Mieter> Mieter
		{
			get
			{
				if (m_Mieter == null)
				{
					m_Mieter = new SYRIVO.Net.DM.Basis.BT_List<BT_Mieter>();
				}
				return m_Mieter;
			}
			set
			{
				m_Mieter = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "Eigentuemer", IsNullable = false, Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
		[Global.Serialisierung.BT_NichtOeffentlichAttribute]
		public SYRIVO.Net.DM.Basis.BT_List<BT_Eigentuemer> Eigentuemer
		{
			get
			{
				if (m_Eigentuemer == null)
				{
					m_Eigentuemer = new SYRIVO.Net.DM.Basis.BT_List<BT_Eigentuemer>();
				}
				return m_Eigentuemer;
			}
			set
			{
				m_Eigentuemer = value;
			}
		}

		/// <summary>
		/// IsNullable = false means a null address is left out of the XML.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "Objektanschrift", IsNullable = false, Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
		[Global.Serialisierung.BT_NichtOeffentlichAttribute]
		public SYRIVO.Net.DM.Bipro.Sachen.BT_Objektanschrift Objektanschrift
		{
			get
			{
				return m_Objektanschrift;
			}
			set
			{
				m_Objektanschrift = value;
			}
		}

		#endregion Properties

		#region Methoden

		/// <summary>
		/// Sets both areas to 1.99 and replaces the three lists with new ones holding one entry
		/// each, built with true so their own Initialize runs. Earlier list contents and any
		/// existing address are discarded. Werteinheit and ArtID keep whatever they held.
		/// </summary>
		public override void Initialize()
		{
			// Einfache Felder vorbesetzen
			Flaeche = 1.99m;
			UeberdachteFlaeche = 1.99m;
			// Musspflichtige Strukturknoten vorbesetzen
			Vermieter = new SYRIVO.Net.DM.Basis.BT_List<BT_Vermieter>();
			// Add goes through the getter, which returns the list just assigned, so the entry
			// lands in the new list.
			Vermieter.Add(new BT_Vermieter(true));
			Mieter = new SYRIVO.Net.DM.Basis.BT_List<BT_Mieter>();
			Mieter.Add(new BT_Mieter(true));
			Eigentuemer = new SYRIVO.Net.DM.Basis.BT_List<BT_Eigentuemer>();
			Eigentuemer.Add(new BT_Eigentuemer(true));
			Objektanschrift = new SYRIVO.Net.DM.Bipro.Sachen.BT_Objektanschrift(true);
		}

		#endregion Methoden
	}
	#endregion Klasse Grundstueck

	#region Klasse Mieter
	/// <summary>
	/// Partner role with no fields of its own; all its data comes from BT_Partnerrolle.
	/// </summary>
	[System.Serializable]
	[System.Runtime.Serialization.DataContract]
	[System.Xml.Serialization.XmlType(TypeName = "Mieter", Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
	public class BT_Mieter
		: global::SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
	{
		#region Konstruktoren

		public BT_Mieter()
		{
		}

		public BT_Mieter(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		#endregion Konstruktoren

		#region Methoden

		/// <summary>
		/// Adds no defaults, so the true constructor only does the work of the base constructor.
		/// </summary>
		public override void Initialize()
		{
		}

		#endregion Methoden
	}
	#endregion Klasse Mieter

	#region Klasse Vermieter
	/// <summary>
	/// Same shape as BT_Mieter: a partner role with no fields or defaults of its own.
	/// </summary>
	[System.Serializable]
	[System.Runtime.Serialization.DataContract]
	[System.Xml.Serialization.XmlType(TypeName = "Vermieter", Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
	public class BT_Vermieter
		: global::SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
	{
		#region Konstruktoren

		public BT_Vermieter()
		{
		}

		public BT_Vermieter(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		#endregion Konstruktoren

		#region Methoden

		public override void Initialize()
		{
		}

		#endregion Methoden
	}
	#endregion Klasse Vermieter

	#region Klasse BT_EnumBauausfuehrungErweitert
	/// <summary>
	/// Adds Weichdach and Holzbauweise to the base enum class; each property read returns a new
	/// instance.
	/// </summary>
	[Global.Serialisierung.BT_EnumKlasse()]
	public class BT_EnumBauausfuehrungErweitert
		: global::SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBauausfuehrungBasis
	{
		#region Properties

		#region Property Weichdach
		public static BT_EnumBauausfuehrungErweitert Weichdach
		{
			get
			{
				return new BT_EnumBauausfuehrungErweitert()
				{
					Wert = SYRIVO.Net.DM.Zendelio.Sachen.BT_STE_BauausfuehrungErweitert.Weichdach,
					EnumTyp = typeof(SYRIVO.Net.DM.Zendelio.Sachen.BT_STE_BauausfuehrungErweitert)
				};
			}
		}
		#endregion Property Weichdach

		#region Property Holzbauweise
		public static BT_EnumBauausfuehrungErweitert Holzbauweise
		{
			get
			{
				return new BT_EnumBauausfuehrungErweitert()
				{
					Wert = SYRIVO.Net.DM.Zendelio.Sachen.BT_STE_BauausfuehrungErweitert.Holzbauweise,
					EnumTyp = typeof(SYRIVO.Net.DM.Zendelio.Sachen.BT_STE_BauausfuehrungErweitert)
				};
			}
		}
		#endregion Property Holzbauweise

		#endregion Properties

		#region Instanzmethoden

		/// <summary>
		/// Compares the input with the string of Weichdach's Wert, then Holzbauweise's, using
		/// case-sensitive string equality, and returns a new instance of the first match; anything
		/// else is handed to the base lookup.
		/// </summary>
		public static SYRIVO.Net.DM.Basis.BT_EnumItem GetEnumItem(string enumItem)
		{
			if (enumItem == SYRIVO.Net.DM.Zendelio.Sachen.BT_EnumBauausfuehrungErweitert.Weichdach.Wert.ToString())
			{
				return SYRIVO.Net.DM.Zendelio.Sachen.BT_EnumBauausfuehrungErweitert.Weichdach;
			}
			if (enumItem == Holzbauweise.Wert.ToString())
			{
				return Holzbauweise;
			}
			return global::SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBauausfuehrungBasis.GetEnumItem(enumItem);
		}

		#endregion Instanzmethoden
	}
	#endregion Klasse BT_EnumBauausfuehrungErweitert

	#region Klasse Beinhaltet
	/// <summary>
	/// Role with no fields of its own; BT_Betrieb keeps these in its Beinhaltet list.
	/// </summary>
	[System.Serializable]
	[System.Runtime.Serialization.DataContract]
	[System.Xml.Serialization.XmlType(TypeName = "Beinhaltet", Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
	public class BT_Beinhaltet
		: global::SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstandsrolle
	{
		#region Konstruktoren

		public BT_Beinhaltet()
		{
		}

		public BT_Beinhaltet(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		#endregion Konstruktoren

		#region Methoden

		public override void Initialize()
		{
		}

		#endregion Methoden
	}
	#endregion Klasse Beinhaltet

	#region Klasse Betrieb
	/// <summary>
	/// Holds a kind, a keyword, a share, a unit and a list of contained roles; only Stichwort has a
	/// guarded setter.
	/// </summary>
	[System.Serializable]
	[System.Runtime.Serialization.DataContract]
	[System.Xml.Serialization.XmlType(TypeName = "Betrieb", Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
	public class BT_Betrieb
		: global::SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstand
	{
		#region private Felder

		/// <summary>
		/// Typed as the base enum class, so it holds an object reference of that class or a
		/// subclass; null means not set.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBetriebsartBasis m_Betriebsart = null;
		[System.Xml.Serialization.XmlIgnore]
		private string m_Stichwort = null;
		[System.Xml.Serialization.XmlIgnore]
		private decimal? m_Anteil = null;
		[System.Xml.Serialization.XmlIgnore]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Werteinheit? m_Werteinheit = null;
		[System.Xml.Serialization.XmlIgnore]
		private SYRIVO.Net.DM.Basis.BT_List<BT_Beinhaltet> m_Beinhaltet = null;

		#endregion private Felder

		#region Konstruktoren

		public BT_Betrieb()
		{
		}

		public BT_Betrieb(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		#endregion Konstruktoren

		#region Properties

		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "Betriebsart", IsNullable = true, Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBetriebsartBasis Betriebsart
		{
			get
			{
				return m_Betriebsart;
			}
			set
			{
				m_Betriebsart = value;
			}
		}

		/// <summary>
		/// The length bounds in BT_ValidAttribute describe the value, while the setter enforces
		/// validity through BT_ST_Text255.IsValid.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "Stichwort", IsNullable = false, Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
		[Global.Serialisierung.BT_ValidAttribute(MaxLaenge = "255", MinLaenge = "0")]
		public string Stichwort
		{
			get
			{
				return m_Stichwort;
			}
			// Validation runs only when the value changes and is not null, so setting null or the
			// same string again skips it. An invalid string throws the exception IsValid produced
			// and leaves m_Stichwort unchanged. Example: with m_Stichwort null, assigning "Test"
			// is a change, so IsValid is called before storing.
			set
			{
				if (m_Stichwort != value)
				{
					if ((value != null) && (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out var _exception)))
					{
						throw _exception;
					}
				}

				m_Stichwort = value;
			}
		}

		/// <summary>
		/// No range check; any decimal, negative included, is stored.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "Anteil", IsNullable = true, Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
		public decimal? Anteil
		{
			get
			{
				return m_Anteil;
			}
			set
			{
				m_Anteil = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "Werteinheit", IsNullable = true, Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Werteinheit? Werteinheit
		{
			get
			{
				return m_Werteinheit;
			}
			set
			{
				m_Werteinheit = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "Beinhaltet", IsNullable = false, Namespace = "http://services.nuernberger.de/bipro/nvg-sachen")]
		[Global.Serialisierung.BT_NichtOeffentlichAttribute]
		public SYRIVO.Net.DM.Basis.BT_List<BT_Beinhaltet> Beinhaltet
		{
			// Created on first read, like the lists of BT_Grundstueck.
			get
			{
				if (m_Beinhaltet == null)
				{
					m_Beinhaltet = new SYRIVO.Net.DM.Basis.BT_List<BT_Beinhaltet>();
				}
				return m_Beinhaltet;
			}
			set
			{
				m_Beinhaltet = value;
			}
		}

		#endregion Properties

		#region Methoden

		/// <summary>
		/// Stichwort = "Test" goes through the validating setter, so Initialize would throw if
		/// IsValid rejected it. Anteil becomes 1.99, while Betriebsart and Werteinheit stay null.
		/// Beinhaltet is replaced by a list with one initialized entry.
		/// </summary>
		public override void Initialize()
		{
			// Einfache Felder vorbesetzen
			Stichwort = "Test";
			Anteil = 1.99m;
			// Musspflichtige Strukturknoten vorbesetzen
			Beinhaltet = new SYRIVO.Net.DM.Basis.BT_List<BT_Beinhaltet>();
			Beinhaltet.Add(new BT_Beinhaltet(true));
		}

		#endregion Methoden
	}
	#endregion Klasse Betrieb
}
