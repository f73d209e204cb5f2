/*
 * Adds extension types to the shared data model: three enum wrapper classes put extra values on
 * top of their base enum classes, and three serializable classes carry extra fields in their own
 * XML namespace. Each enum wrapper builds a fresh instance on every property read. Each one
 * resolves strings by checking its own values first and then handing over to the base class
 * lookup. The data classes share one construction pattern. The parameterless constructor leaves
 * fields null, while the constructor given true calls Initialize to preset defaults. In
 * BT_HaftpflichtwagnisErweiterung that cascades into a nested
 * BT_VermoegensschadenOeffentlicherDienst whose Wagnisklasse starts at 1.
 */
namespace SYRIVO.Net.DM.Zendelio.Haftpflicht
{
	#region Klasse BT_EnumPaketErweitert
	/// <summary>
	/// Extends the base package enum class with Komfort and Kompakt; because each property read
	/// creates a new object, object.ReferenceEquals on two reads of Komfort is false, so compare
	/// Wert values instead.
	/// </summary>
	[Global.Serialisierung.BT_EnumKlasse()]
	public class BT_EnumPaketErweitert
		: global::SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumPaketBasis
	{
		#region Properties

		#region Property Komfort
		public static BT_EnumPaketErweitert Komfort
		{
			get
			{
				// Wert and EnumTyp are set in an object initializer, so they are assigned after
				// the base constructor has finished.
				return new BT_EnumPaketErweitert()
				{
					Wert = SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_PaketErweitert.Komfort,
					EnumTyp = typeof(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_PaketErweitert)
				};
			}
		}
		#endregion Property Komfort

		#region Property Kompakt
		public static BT_EnumPaketErweitert Kompakt
		{
			get
			{
				return new BT_EnumPaketErweitert()
				{
					Wert = SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_PaketErweitert.Kompakt,
					EnumTyp = typeof(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_PaketErweitert)
				};
			}
		}
		#endregion Property Kompakt

		#endregion Properties

		#region Instanzmethoden

		/// <summary>
		/// Turns a string back into an item by comparing it, with case-sensitive string equality,
		/// against the string form of each extended value's Wert in turn; the first match returns a
		/// new instance. Anything matching neither extended value goes to the base class lookup, so
		/// one call covers both extended and base values. The result is typed as BT_EnumItem and
		/// needs a cast to reach the derived class.
		/// </summary>
		public static SYRIVO.Net.DM.Basis.BT_EnumItem GetEnumItem(string enumItem)
		{
			// Reading Komfort here builds one instance just to get its string; the return below
			// builds a second one.
			if (enumItem == SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumPaketErweitert.Komfort.Wert.ToString())
			{
				return SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumPaketErweitert.Komfort;
			}
			if (enumItem == Kompakt.Wert.ToString())
			{
				return Kompakt;
			}
			// Unknown strings are handled entirely by the base class; what it returns for them is
			// decided there.
			return global::SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumPaketBasis.GetEnumItem(enumItem);
		}

		#endregion Instanzmethoden
	}
	#endregion Klasse BT_EnumPaketErweitert

	#region Klasse BT_EnumDeckungErweitert
	/// <summary>
	/// Adds seven cover values to the base cover enum class, with the same fresh-instance-per-read
	/// behaviour as the package class.
	/// </summary>
	[Global.Serialisierung.BT_EnumKlasse()]
	public class BT_EnumDeckungErweitert
		: global::SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumDeckungBasis
	{
		#region Properties

		#region Property SchluesselverlustPrivat_0412
		public static BT_EnumDeckungErweitert SchluesselverlustPrivat_0412
		{
			get
			{
				return new BT_EnumDeckungErweitert()
				{
					Wert = SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_DeckungErweitert.SchluesselverlustPrivat_0412,
					EnumTyp = typeof(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_DeckungErweitert)
				};
			}
		}
		#endregion Property SchluesselverlustPrivat_0412

		#region Property SchluesselverlustBeruf_0415
		public static BT_EnumDeckungErweitert SchluesselverlustBeruf_0415
		{
			get
			{
				return new BT_EnumDeckungErweitert()
				{
					Wert = SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_DeckungErweitert.SchluesselverlustBeruf_0415,
					EnumTyp = typeof(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_DeckungErweitert)
				};
			}
		}
		#endregion Property SchluesselverlustBeruf_0415

		#region Property KomfortPlus_0416
		public static BT_EnumDeckungErweitert KomfortPlus_0416
		{
			get
			{
				return new BT_EnumDeckungErweitert()
				{
					Wert = SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_DeckungErweitert.KomfortPlus_0416,
					EnumTyp = typeof(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_DeckungErweitert)
				};
			}
		}
		#endregion Property KomfortPlus_0416

		#region Property DeliktunfaehigeKinder_0417
		public static BT_EnumDeckungErweitert DeliktunfaehigeKinder_0417
		{
			get
			{
				return new BT_EnumDeckungErweitert()
				{
					Wert = SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_DeckungErweitert.DeliktunfaehigeKinder_0417,
					EnumTyp = typeof(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_DeckungErweitert)
				};
			}
		}
		#endregion Property DeliktunfaehigeKinder_0417

		#region Property SchluesselverlustEhrenamt_0418
		public static BT_EnumDeckungErweitert SchluesselverlustEhrenamt_0418
		{
			get
			{
				return new BT_EnumDeckungErweitert()
				{
					Wert = SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_DeckungErweitert.SchluesselverlustEhrenamt_0418,
					EnumTyp = typeof(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_DeckungErweitert)
				};
			}
		}
		#endregion Property SchluesselverlustEhrenamt_0418

		#region Property Reitbeteiligung
		public static BT_EnumDeckungErweitert Reitbeteiligung
		{
			get
			{
				return new BT_EnumDeckungErweitert()
				{
					Wert = SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_DeckungErweitert.Reitbeteiligung,
					EnumTyp = typeof(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_DeckungErweitert)
				};
			}
		}
		#endregion Property Reitbeteiligung

		#region Property GelieheneUndGemieteteSachen_0414
		public static BT_EnumDeckungErweitert GelieheneUndGemieteteSachen_0414
		{
			get
			{
				return new BT_EnumDeckungErweitert()
				{
					Wert = SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_DeckungErweitert.GelieheneUndGemieteteSachen_0414,
					EnumTyp = typeof(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_DeckungErweitert)
				};
			}
		}
		#endregion Property GelieheneUndGemieteteSachen_0414

		#endregion Properties

		#region Instanzmethoden

		/// <summary>
		/// Same lookup scheme with seven candidates, tested in the order of this if chain rather
		/// than property order (GelieheneUndGemieteteSachen_0414 is checked second); the order only
		/// changes the result if two Wert strings were equal, where the earlier check wins.
		/// </summary>
		public static SYRIVO.Net.DM.Basis.BT_EnumItem GetEnumItem(string enumItem)
		{
			if (enumItem == SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.SchluesselverlustPrivat_0412.Wert.ToString())
			{
				return SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.SchluesselverlustPrivat_0412;
			}
			if (enumItem == SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.GelieheneUndGemieteteSachen_0414.Wert.ToString())
			{
				return SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.GelieheneUndGemieteteSachen_0414;
			}
			if (enumItem == SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.SchluesselverlustBeruf_0415.Wert.ToString())
			{
				return SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.SchluesselverlustBeruf_0415;
			}
			if (enumItem == SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.KomfortPlus_0416.Wert.ToString())
			{
				return SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.KomfortPlus_0416;
			}
			if (enumItem == SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.DeliktunfaehigeKinder_0417.Wert.ToString())
			{
				return SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.DeliktunfaehigeKinder_0417;
			}
			if (enumItem == SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.SchluesselverlustEhrenamt_0418.Wert.ToString())
			{
				return SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumDeckungErweitert.SchluesselverlustEhrenamt_0418;
			}
			if (enumItem == Reitbeteiligung.Wert.ToString())
			{
				return Reitbeteiligung;
			}
			// The string of a base cover value, or any other unmatched input, is resolved by the
			// base class.
			return global::SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumDeckungBasis.GetEnumItem(enumItem);
		}

		#endregion Instanzmethoden
	}
	#endregion Klasse BT_EnumDeckungErweitert

	#region Klasse BT_EnumKonditionErweitert
	/// <summary>
	/// Adds the single value Menge, with the same fresh-instance and fallback lookup pattern.
	/// </summary>
	[Global.Serialisierung.BT_EnumKlasse()]
	public class BT_EnumKonditionErweitert
		: global::SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumKonditionBasis
	{
		#region Properties

		#region Property Menge
		public static BT_EnumKonditionErweitert Menge
		{
			get
			{
				return new BT_EnumKonditionErweitert()
				{
					Wert = SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_KonditionErweitert.Menge,
					EnumTyp = typeof(SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_STE_KonditionErweitert)
				};
			}
		}
		#endregion Property Menge

		#endregion Properties

		#region Instanzmethoden

		public static SYRIVO.Net.DM.Basis.BT_EnumItem GetEnumItem(string enumItem)
		{
			if (enumItem == SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumKonditionErweitert.Menge.Wert.ToString())
			{
				return SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_EnumKonditionErweitert.Menge;
			}
			return global::SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumKonditionBasis.GetEnumItem(enumItem);
		}

		#endregion Instanzmethoden
	}
	#endregion Klasse BT_EnumKonditionErweitert

	#region Klasse BT_TierEinflussfaktoren
	/// <summary>
	/// Extra object data holding one optional flag; XmlType fixes the element type name and
	/// namespace used in XML.
	/// </summary>
	[System.Serializable]
	[System.Runtime.Serialization.DataContract]
	[System.Xml.Serialization.XmlType(TypeName = "TierEinflussfaktoren", Namespace = "http://services.nuernberger.de/bipro/nvg-haftpflicht")]
	public class BT_TierEinflussfaktoren
		: global::SYRIVO.Net.DM.Bipro.Allgemein.BT_ZusaetzlicheGegenstandsdaten
	{
		#region private Felder

		/// <summary>
		/// Null means not set; only Initialize or the setter changes it.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		private bool? m_Reitbeteiligung = null;

		#endregion private Felder

		#region Konstruktoren

		/// <summary>
		/// XmlSerializer needs a parameterless constructor; this one leaves Reitbeteiligung null.
		/// </summary>
		public BT_TierEinflussfaktoren()
		{
		}

		/// <summary>
		/// The base constructor runs first; Initialize is called only when the flag is true, so
		/// with false this class's field stays null.
		/// </summary>
		public BT_TierEinflussfaktoren(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		#endregion Konstruktoren

		#region Properties

		/// <summary>
		/// IsNullable = true makes XmlSerializer write a null value as an element marked xsi:nil
		/// instead of leaving it out.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "Reitbeteiligung", IsNullable = true, Namespace = "http://services.nuernberger.de/bipro/nvg-haftpflicht")]
		public bool? Reitbeteiligung
		{
			get
			{
				return m_Reitbeteiligung;
			}
			set
			{
				m_Reitbeteiligung = value;
			}
		}

		#endregion Properties

		#region Methoden

		/// <summary>
		/// Presets false, so an initialized object serializes an explicit false rather than nil;
		/// any earlier value is overwritten.
		/// </summary>
		public override void Initialize()
		{
			// Einfache Felder vorbesetzen
			Reitbeteiligung = false;
		}

		#endregion Methoden
	}
	#endregion Klasse TierEinflussfaktoren

	#region Klasse HaftpflichtwagnisErweiterung
	[System.Serializable]
	[System.Runtime.Serialization.DataContract]
	[System.Xml.Serialization.XmlType(TypeName = "HaftpflichtwagnisErweiterung", Namespace = "http://services.nuernberger.de/bipro/nvg-haftpflicht")]
	public class BT_HaftpflichtwagnisErweiterung
		: global::SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
	{
		#region private Felder

		/// <summary>
		/// Unlike list properties elsewhere, this child is not created on read; it stays null until
		/// assigned or Initialize runs.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		private BT_VermoegensschadenOeffentlicherDienst m_VermoegensschadenOeffentlicherDienst = null;

		#endregion private Felder

		#region Konstruktoren

		public BT_HaftpflichtwagnisErweiterung()
		{
		}

		public BT_HaftpflichtwagnisErweiterung(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		#endregion Konstruktoren

		#region Properties

		/// <summary>
		/// IsNullable = false lets XmlSerializer omit the element while the value is null, so a
		/// default-constructed extension writes no child.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "VermoegensschadenOeffentlicherDienst", IsNullable = false, Namespace = "http://services.nuernberger.de/bipro/nvg-haftpflicht")]
		[Global.Serialisierung.BT_NichtOeffentlichAttribute]
		public BT_VermoegensschadenOeffentlicherDienst VermoegensschadenOeffentlicherDienst
		{
			get
			{
				return m_VermoegensschadenOeffentlicherDienst;
			}
			set
			{
				m_VermoegensschadenOeffentlicherDienst = value;
			}
		}

		#endregion Properties

		#region Methoden

		/// <summary>
		/// Builds the child with true, so its own Initialize runs too: after new
		/// BT_HaftpflichtwagnisErweiterung(true), VermoegensschadenOeffentlicherDienst.Wagnisklasse
		/// is 1. Any existing child is replaced.
		/// </summary>
		public override void Initialize()
		{
			// Musspflichtige Strukturknoten vorbesetzen
			VermoegensschadenOeffentlicherDienst = new BT_VermoegensschadenOeffentlicherDienst(true);
		}

		#endregion Methoden
	}
	#endregion Klasse HaftpflichtwagnisErweiterung

	#region Klasse BT_VermoegensschadenOeffentlicherDienst
	[System.Serializable]
	[System.Runtime.Serialization.DataContract]
	[System.Xml.Serialization.XmlType(TypeName = "VermoegensschadenOeffentlicherDienst", Namespace = "http://services.nuernberger.de/bipro/nvg-haftpflicht")]
	public class BT_VermoegensschadenOeffentlicherDienst
		: global::SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		#region private Felder

		[System.Xml.Serialization.XmlIgnore]
		private int? m_Wagnisklasse = null;

		#endregion private Felder

		#region Konstruktoren

		public BT_VermoegensschadenOeffentlicherDienst()
		{
		}

		public BT_VermoegensschadenOeffentlicherDienst(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		#endregion Konstruktoren

		#region Properties

		/// <summary>
		/// No range check is made; any int, or null (written as xsi:nil), is accepted.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement(ElementName = "Wagnisklasse", IsNullable = true, Namespace = "http://services.nuernberger.de/bipro/nvg-haftpflicht")]
		public int? Wagnisklasse
		{
			get
			{
				return m_Wagnisklasse;
			}
			set
			{
				m_Wagnisklasse = value;
			}
		}

		#endregion Properties

		#region Methoden

		/// <summary>
		/// The default of 1 applies only through the true constructor or an explicit Initialize
		/// call; the parameterless constructor keeps null.
		/// </summary>
		public override void Initialize()
		{
			// Einfache Felder vorbesetzen
			Wagnisklasse = 1;
		}

		#endregion Methoden
	}
	#endregion Klasse VermoegensschadenOeffentlicherDienst
}
