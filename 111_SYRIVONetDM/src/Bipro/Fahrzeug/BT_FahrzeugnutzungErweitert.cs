/*
 * Holds extended vehicle-usage data as a serializable object that maps to XML elements in the
 * fahrzeug namespace and to a DataContract. Most values sit in nullable backing fields behind
 * plain properties. The three birth-year setters check a new value with BT_ST_Jahr.IsValid before
 * storing it. Three further properties are not written as elements of this type: they read and
 * write an extension object kept in the inherited Erweiterung slot, which is created on demand or
 * converted with ErweiterungUmwandeln. The bool constructor runs the base constructor first and
 * then calls Initialize when the flag is set.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
	#region XML-Datentyp FahrzeugnutzungErweitert

	/// <summary>
	/// Datenverpackung für den Datentyp FahrzeugnutzungErweitert
	/// </summary> 
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "FahrzeugnutzungErweitert", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
	public abstract class BT_FahrzeugnutzungErweitert : BT_Fahrzeugnutzung
	{
		#region Felder

		/// <summary>
		/// interne Variable für Schnittstelle Nutzungsart
		/// </summary>
		[XmlIgnore]
		private BT_ST_Nutzungsart? m_Nutzungsart;

		/// <summary>
		/// interne Variable für Schnittstelle Jahresfahrleistung
		/// </summary>
		[XmlIgnore]
		private int? m_Jahresfahrleistung;

		/// <summary>
		/// interne Variable für Schnittstelle JahresfahrleistungUnbegrenzt
		/// </summary>
		[XmlIgnore]
		private bool? m_JahresfahrleistungUnbegrenzt;

		/// <summary>
		/// interne Variable für Schnittstelle Nutzerkreis
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_ST_Nutzerkreis> m_Nutzerkreis;

		/// <summary>
		/// interne Variable für Schnittstelle AlterJuengsterMaennlicherNutzer
		/// </summary>
		[XmlIgnore]
		private int? m_AlterJuengsterMaennlicherNutzer;

		/// <summary>
		/// interne Variable für Schnittstelle GeburtsjahrJuengsterMaennlicherNutzer
		/// </summary>
		[XmlIgnore]
		private int? m_GeburtsjahrJuengsterMaennlicherNutzer;
		
		/// <summary>
		/// interne Variable für Schnittstelle AlterJuengsterWeiblicherNutzer
		/// </summary>
		[XmlIgnore]
		private int? m_AlterJuengsterWeiblicherNutzer;

		/// <summary>
		/// interne Variable für Schnittstelle GeburtsjahrJuengsterWeiblicherNutzer
		/// </summary>
		[XmlIgnore]
		private int? m_GeburtsjahrJuengsterWeiblicherNutzer;

		/// <summary>
		/// interne Variable für Schnittstelle AlterJuengsterNutzerUnbekannt
		/// </summary>
		[XmlIgnore]
		private bool? m_AlterJuengsterNutzerUnbekannt;

		/// <summary>
		/// interne Variable für Schnittstelle AlterAeltesterNutzer
		/// </summary>
		[XmlIgnore]
		private int? m_AlterAeltesterNutzer;

		/// <summary>
		/// interne Variable für Schnittstelle GeburtsjahrAeltesterNutzer
		/// </summary>
		[XmlIgnore]
		private int? m_GeburtsjahrAeltesterNutzer;

		/// <summary>
		/// interne Variable für Schnittstelle AlterAeltesterNutzerUnbekannt
		/// </summary>
		[XmlIgnore]
		private bool? m_AlterAeltesterNutzerUnbekannt;

		#endregion

		#region Konstruktoren
		
		/// <summary>
		/// Empty constructor for FahrzeugnutzungErweitert - nothing todo
		/// </summary>	
		public BT_FahrzeugnutzungErweitert() : base()
		{
		}

		/// <summary>
		/// Initialisierender Konstruktor für FahrzeugnutzungErweitert
		/// </summary>	 
		public BT_FahrzeugnutzungErweitert(bool _initFlag)
			: base(_initFlag)
		{
			// Initialize runs only after the base constructor has finished. Without the flag,
			// every field stays null, and Nutzerkreis stays null until its getter is first read.
			if (_initFlag)
			{
			  Initialize();
			}
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		/// Wert Nutzungsart
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "Nutzungsart", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		public BT_ST_Nutzungsart? Nutzungsart
		{
			// Initialize never sets Nutzungsart, so it stays null unless a caller assigns it.
			// Because the element has IsNullable = true, XmlSerializer writes a null value as an
			// element marked xsi:nil.
			get { return m_Nutzungsart; }
			set { m_Nutzungsart = value; }
		}

		/// <summary>
		/// Wert Jahresfahrleistung
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "Jahresfahrleistung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		public int? Jahresfahrleistung
		{
			get { return m_Jahresfahrleistung; }
			set { m_Jahresfahrleistung = value; }
		}

		/// <summary>
		/// Wert JahresfahrleistungUnbegrenzt
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "JahresfahrleistungUnbegrenzt", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		public bool? JahresfahrleistungUnbegrenzt
		{
			get { return m_JahresfahrleistungUnbegrenzt; }
			set { m_JahresfahrleistungUnbegrenzt = value; }
		}

		/// <summary>
		/// Wert Nutzerkreis
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "Nutzerkreis", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = false)]
		public BT_List<BT_ST_Nutzerkreis> Nutzerkreis
		{
			get
			{
				// The list is created on the first read, so callers can add items without creating
				// it themselves, and the getter never returns null.
				if (m_Nutzerkreis == null)
					m_Nutzerkreis = new BT_List<BT_ST_Nutzerkreis>();
				return m_Nutzerkreis;
			}
			// A null can be stored here, but the next read replaces it with a new empty list.
			// Because the element has IsNullable = false, an empty list writes no Nutzerkreis
			// elements.
			set { m_Nutzerkreis = value; }
		}

		/// <summary>
		/// Wert AlterJuengsterMaennlicherNutzer
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "AlterJuengsterMaennlicherNutzer", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		public int? AlterJuengsterMaennlicherNutzer
		{
			get { return m_AlterJuengsterMaennlicherNutzer; }
			set { m_AlterJuengsterMaennlicherNutzer = value; }
		}

		/// <summary>
		/// Wert GeburtsjahrJuengsterMaennlicherNutzer
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "GeburtsjahrJuengsterMaennlicherNutzer", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		[BT_Valid(MaxWert="9999")]
		public int? GeburtsjahrJuengsterMaennlicherNutzer
		{
			get { return m_GeburtsjahrJuengsterMaennlicherNutzer; }
			set
			{
				// Validation runs only when the new value is not null and differs from the stored
				// one. For example, with 1980 stored, assigning 1980 again skips the check, and
				// assigning null always clears the field without a check. The BT_Valid attribute
				// above is not read by this setter.
				BT_Exception _exception;
				if (m_GeburtsjahrJuengsterMaennlicherNutzer != value && value != null)
				{
					// If IsValid fails, the exception it supplied is thrown before the assignment,
					// so the stored year keeps its previous value.
					if (!BT_ST_Jahr.IsValid(value, out _exception))
						throw _exception;
				}
				m_GeburtsjahrJuengsterMaennlicherNutzer = value;
			}
		}
		

		/// <summary>
		/// Wert AlterJuengsterWeiblicherNutzer
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "AlterJuengsterWeiblicherNutzer", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		public int? AlterJuengsterWeiblicherNutzer
		{
			get { return m_AlterJuengsterWeiblicherNutzer; }
			set { m_AlterJuengsterWeiblicherNutzer = value; }
		}

		/// <summary>
		/// Wert GeburtsjahrJuengsterWeiblicherNutzer
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "GeburtsjahrJuengsterWeiblicherNutzer", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		[BT_Valid(MaxWert="9999")]
		public int? GeburtsjahrJuengsterWeiblicherNutzer
		{
			get { return m_GeburtsjahrJuengsterWeiblicherNutzer; }
			set
			{
				BT_Exception _exception;
				// Follows the same rule as the male birth-year setter: a non-null value that
				// differs from the stored one must pass BT_ST_Jahr.IsValid, or it is thrown out
				// and the field stays unchanged.
				if (m_GeburtsjahrJuengsterWeiblicherNutzer != value && value != null)
				{
					if (!BT_ST_Jahr.IsValid(value, out _exception))
						throw _exception;
				}
				m_GeburtsjahrJuengsterWeiblicherNutzer = value;
			}
		}

		/// <summary>
		/// Wert AlterJuengsterNutzerUnbekannt
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "AlterJuengsterNutzerUnbekannt", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		public bool? AlterJuengsterNutzerUnbekannt
		{
			get { return m_AlterJuengsterNutzerUnbekannt; }
			set { m_AlterJuengsterNutzerUnbekannt = value; }
		}

		/// <summary>
		/// Wert AlterAeltesterNutzer
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "AlterAeltesterNutzer", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		public int? AlterAeltesterNutzer
		{
			get { return m_AlterAeltesterNutzer; }
			set { m_AlterAeltesterNutzer = value; }
		}

		/// <summary>
		/// Wert GeburtsjahrAeltesterNutzer
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "GeburtsjahrAeltesterNutzer", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		[BT_Valid(MaxWert="9999")]
		public int? GeburtsjahrAeltesterNutzer
		{
			get { return m_GeburtsjahrAeltesterNutzer; }
			set
			{
				BT_Exception _exception;
				// Uses the same check-before-store order as the other birth-year setters, so a
				// rejected year leaves the previous value in place.
				if (m_GeburtsjahrAeltesterNutzer != value && value != null)
				{
					if (!BT_ST_Jahr.IsValid(value, out _exception))
						throw _exception;
				}
				m_GeburtsjahrAeltesterNutzer = value;
			}
		}

		/// <summary>
		/// Wert AlterAeltesterNutzerUnbekannt
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "AlterAeltesterNutzerUnbekannt", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		public bool? AlterAeltesterNutzerUnbekannt
		{
			get { return m_AlterAeltesterNutzerUnbekannt; }
			set { m_AlterAeltesterNutzerUnbekannt = value; }
		}

		#region Schnittstelle FahrzeugnutzungErweitertErweiterung
		/// <summary>
		/// interne Variable für Schnittstelle FahrzeugnutzungErweitertErweiterung
		/// </summary>
		[XmlIgnore]
		private BT_FahrzeugnutzungErweitertErweiterung FahrzeugnutzungErweitertErweiterung
		{
			get
			{
				// Erweiterung angelegt?
				if (this.Erweiterung == null)
				{
					// The extension is created only when the slot is empty. Because of this, even
					// reading one of the delegated properties has the side effect of filling
					// Erweiterung.
					this.Erweiterung = new BT_FahrzeugnutzungErweitertErweiterung();
				}
				// The "as" cast gives null instead of throwing when the slot holds a different
				// extension type, and that case leads to the conversion attempt below.
				BT_FahrzeugnutzungErweitertErweiterung ErweiterungTemp = this.Erweiterung as BT_FahrzeugnutzungErweitertErweiterung;
				// Erweiterung ist falsch?
				if (ErweiterungTemp == null)
				{
					// Beispiel für Klon-Fall
					ErweiterungTemp = ErweiterungUmwandeln<BT_FahrzeugnutzungErweitertErweiterung>();
				}
				// Reached when the clone could not produce this extension type; the message names
				// the type of the extension still in place, because a failed conversion leaves the
				// slot unchanged.
				if (ErweiterungTemp == null)
				{
					BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
					string strMeldung = string.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
					throw new BT_Exception(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, strMeldung));
				}
				return ErweiterungTemp;
			}
		}
		#endregion

		#region Schnittstelle AlleNutzerUnterAltersgrenzeSindEigeneKinder
		/// <summary>
		/// Schnittstelle AlleNutzerUnterAltersgrenzeSindEigeneKinder
		/// </summary>
		[XmlIgnore]
		public bool? AlleNutzerUnterAltersgrenzeSindEigeneKinder
		{
			get
			{
				// Every read goes through the extension accessor, so it can create the extension
				// or throw a BT_Exception if an incompatible extension cannot be converted.
				// [XmlIgnore] keeps the value out of this type's own elements; it lives only in
				// the extension object.
				return this.FahrzeugnutzungErweitertErweiterung.AlleNutzerUnterAltersgrenzeSindEigeneKinder;
			}
			set
			{
				// Writing goes through the same accessor as reading, so a wrong extension type
				// fails here with the same BT_Exception instead of silently dropping the value.
				FahrzeugnutzungErweitertErweiterung.AlleNutzerUnterAltersgrenzeSindEigeneKinder = value;
			}
		}
		#endregion

		#region Schnittstelle JahresfahrleistungKlasse
		/// <summary>
		/// Schnittstelle JahresfahrleistungKlasse
		/// </summary>
		[XmlIgnore]
		public int? JahresfahrleistungKlasse
		{
			get
			{
				// Like the other delegated properties, this keeps no field of its own. Its value
				// is stored only in the extension object returned by the accessor.
				return this.FahrzeugnutzungErweitertErweiterung.JahresfahrleistungKlasse;
			}
			set
			{
				FahrzeugnutzungErweitertErweiterung.JahresfahrleistungKlasse = value;
			}
			
		}
		#endregion
		
		#region Schnittstelle AltersgruppeJuengsterFahrer
		/// <summary>
		/// Schnittstelle AltersgruppeJuengsterFahrer
		/// </summary>
		[XmlIgnore]
		public BT_ST_AltersgruppeJuengsterFahrer? AltersgruppeJuengsterFahrer
		{
			get
			{
				return this.FahrzeugnutzungErweitertErweiterung.AltersgruppeJuengsterFahrer;
			}
			set
			{
				// The assignment lands on the extension object, so it takes effect only after the
				// accessor has created the extension or converted it to
				// BT_FahrzeugnutzungErweitertErweiterung.
				FahrzeugnutzungErweitertErweiterung.AltersgruppeJuengsterFahrer = value;
			}
			
		}
		#endregion
		#region ZugriffVDA
		#endregion

		#region ZugriffVU_GUID_BSSD
		#endregion
		#endregion

		/// <summary>
		/// Sets every numeric value to 1 and every flag to false. It does not touch Nutzungsart,
		/// Nutzerkreis or the three delegated properties, so it never creates an Erweiterung.
		/// </summary>
		public override void Initialize()
		{
			this.Jahresfahrleistung = 1;
			this.JahresfahrleistungUnbegrenzt = false;
			this.AlterJuengsterMaennlicherNutzer = 1;
			// This assignment goes through the validating setter: since the field is still null, 1
			// differs from it, so BT_ST_Jahr.IsValid is called. If that check rejects the value,
			// the exception leaves the constructor.
			this.GeburtsjahrJuengsterMaennlicherNutzer = 1;
			this.AlterJuengsterWeiblicherNutzer = 1;
			this.GeburtsjahrJuengsterWeiblicherNutzer = 1;
			this.AlterJuengsterNutzerUnbekannt = false;
			this.AlterAeltesterNutzer = 1;
			this.GeburtsjahrAeltesterNutzer = 1;
			this.AlterAeltesterNutzerUnbekannt = false;
		} 
	} 
	#endregion
}
