namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
	using System;
	using System.Runtime.Serialization;
	using System.ServiceModel;
	using System.Text.RegularExpressions;
	using System.Xml.Serialization;

	using SYRIVO.Net.DB;
	using SYRIVO.Net.Global;
	using SYRIVO.Net.Global.Meldung;
	using SYRIVO.Net.Global.Serialisierung;
	using SYRIVO.Net.DM;
	using SYRIVO.Net.DM.Properties;
	using SYRIVO.Net.DM.Basis;
	using SYRIVO.Net.DM.Bipro.Allgemein;
	using SYRIVO.Net.DM.Bipro.Datentypen;
	using SYRIVO.Net.DM.Bipro.Tarifierung;
	using SYRIVO.Net.DM.Bipro.Vertrag;

	/// <summary>
	/// Zu den Summen einer Gebäude- bzw. Gasthausversicherung gehören Wohnflächen, Ausstellungsflächen sowie die versicherte Gesamtfläche.
	/// Pro Objekt darf nur eine Flächenangabe angegeben werden. Beispiel: Im Summenobjekt mit der ArtID 'Wohnflaeche' und der Bezeichnung 'Wohnflaeche Erdgeschoss' wird die Wohnfläche im Erdgeschoss angegeben. 
	/// </summary>
	/// <auto>true</auto>
	/// <package>bipro.de.kompositGewerbe</package>
	[XmlType(TypeName = "SummenObjekt", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
	[DataContract(Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public partial class BT_SummenObjekt : BT_Objekt
	{
        #region fields

		[XmlIgnore()]
		private System.String m_ArtID;

		[XmlIgnore()]
		private System.String m_Bezeichnung;

		[XmlIgnore()]
		private System.Nullable<BT_ST_SummenGruppe> m_SummenGruppe;

		[XmlIgnore()]
		private System.Nullable<BT_ST_Waehrungsschluessel> m_Waehrung;

		[XmlIgnore()]
		private System.Nullable<decimal> m_Wert;

		[XmlIgnore()]
		private System.Nullable<BT_ST_Werteinheit> m_Werteinheit;


        #endregion

        #region construction
		/// <summary>
		/// Konstruktor
		/// </summary>
		public BT_SummenObjekt() : base() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="_initFlag">soll initialisiert werden?</param>
		public BT_SummenObjekt(bool _initFlag) : base(_initFlag) { if ( _initFlag ){ Initialize(); } }
	
		#endregion

        #region properties

		/// <summary>
		/// Defaultwert: "Test"
		/// Element ArtID vom Typ xs:string
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Text005</type>
		/// </aufbau>
		[XmlElement(ElementName = "ArtID", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		[BT_Valid(MinLaenge="0", MaxLaenge="5")]
	
		public System.String ArtID 
		{ 
			get 
			{ 
				return this.m_ArtID; 
			} 
			set 
			{
			    BT_Exception e;
			    // Validation runs only when the value changes and is not null. Null is always
			    // accepted and clears the field, and setting the same value again is never
			    // rechecked. An invalid value throws the validator's exception, and the old value
			    // stays.
			    if( this.m_ArtID != value && value != null && !BT_ST_Text005.IsValid(value, out e) ) 
				{
			    	throw e; 
				}
				this.m_ArtID = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: "Test"
		/// Element Bezeichnung vom Typ xs:string
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Text060</type>
		/// </aufbau>
		[XmlElement(ElementName = "Bezeichnung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		[BT_Valid(MinLaenge="0", MaxLaenge="60")]
	
		public System.String Bezeichnung 
		{ 
			get 
			{ 
				return this.m_Bezeichnung; 
			} 
			set 
			{
			    BT_Exception e;
			    // Same rule as ArtID: null and unchanged values skip the check, and an invalid
			    // text throws before the field is assigned.
			    if( this.m_Bezeichnung != value && value != null && !BT_ST_Text060.IsValid(value, out e) ) 
				{
			    	throw e; 
				}
				this.m_Bezeichnung = value; 	
			} 
		} 

		/// <summary>
		/// Keine Belegung vorgesehen.
		/// Element SummenGruppe vom Typ BT_ST_SummenGruppe
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_SummenGruppe</type>
		/// </aufbau>
		[XmlElement(ElementName = "SummenGruppe", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		public System.Nullable<BT_ST_SummenGruppe> SummenGruppe 
		{ 
			get 
			{ 
				return this.m_SummenGruppe; 
			} 
			set 
			{
			    this.m_SummenGruppe = value; 	
			} 
		} 

		/// <summary>
		/// Keine Belegung vorgesehen.
		/// Element Waehrung vom Typ BT_ST_Waehrungsschluessel
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Waehrungsschluessel</type>
		/// </aufbau>
		[XmlElement(ElementName = "Waehrung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		public System.Nullable<BT_ST_Waehrungsschluessel> Waehrung 
		{ 
			get 
			{ 
				return this.m_Waehrung; 
			} 
			set 
			{
			    this.m_Waehrung = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: "1.99"
		/// Element Wert vom Typ xs:decimal
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Wert</type>
		/// </aufbau>
		[XmlElement(ElementName = "Wert", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		public System.Nullable<decimal> Wert 
		{ 
			get 
			{ 
				return this.m_Wert; 
			} 
			set 
			{
			    this.m_Wert = value; 	
			} 
		} 

		/// <summary>
		/// Keine Belegung vorgesehen.
		/// Element Werteinheit vom Typ BT_ST_Werteinheit
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Werteinheit</type>
		/// </aufbau>
		[XmlElement(ElementName = "Werteinheit", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		public System.Nullable<BT_ST_Werteinheit> Werteinheit 
		{ 
			get 
			{ 
				return this.m_Werteinheit; 
			} 
			set 
			{
			    this.m_Werteinheit = value; 	
			} 
		} 

        #endregion

        #region methods

        /// <summary>
        /// Default-Instanz anlegen
        /// </summary>
        public override void Initialize()
        {
			// The setters validate these defaults. "Test" has to fit the five-character and
			// sixty-character limits, or Initialize throws.
			this.ArtID = "Test";
			this.Bezeichnung = "Test";
			// Decimal(lo, mid, hi, negative, scale) gives 199 / 10^2 = 1.99, which matches the
			// documented default "1.99".
			this.Wert = new System.Decimal(199, 0, 0, false, 0x02);
        }

        #endregion
	}

	/// <summary>
	/// Die Informationen über technische Geräte ist jeweils einzeln (für jedes Objekt) zu melden. 
	/// Ein Objekt repräsentiert dabei genau zwei Beispiele für technische Module. Das 1. Objekt ist das technische Modul mit dem im Anwendungsdatenbereich angegebenen Objektart-Schlüssel. Zusätzlich ist noch die Beschreibung anzugeben (OA21). Das 2. ist 'technische Einrichtung (außerhalb des o.g. technischen Moduls)'. Auch hier ist die im Anwendungsdatenbereich angegebene Objektart in der Summenstruktur anzugeben, zusätzlich ist auch für diese ein entsprechendes Objekt der zugehörigen Beschreibung aufzunehmen.
	/// </summary>
	/// <auto>false</auto>
	/// <package>bipro.de.kompositGewerbe</package>
	[XmlType(TypeName = "TechnischesObjekt", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
	[DataContract(Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public abstract partial class BT_TechnischesObjekt : BT_Gegenstand
	{
        #region fields

		[XmlIgnore()]
		private BT_List<System.Nullable<int>> m_LageDesObjekts;

		[XmlIgnore()]
		private System.Nullable<int> m_MKZ;

		[XmlIgnore()]
		private System.Nullable<BT_ST_Eigentumsverhaeltnis> m_Status;

		[XmlIgnore()]
		private System.Nullable<BT_ST_WartungUndPflege> m_WartungUndPflege;

		[XmlIgnore()]
		private BT_Risikoort m_Risikoort;


        #endregion

        #region construction
		/// <summary>
		/// Konstruktor
		/// </summary>
		public BT_TechnischesObjekt() : base() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="_initFlag">soll initialisiert werden?</param>
		public BT_TechnischesObjekt(bool _initFlag) : base(_initFlag) { if ( _initFlag ){ Initialize(); } }
	
		#endregion

        #region properties

		/// <summary>
		/// Defaultwert: 1
		/// Liste - Element LageDesObjekts vom Typ xs:integer
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Lage</type>
		/// </aufbau>
		/// <notes>
		/// Dass diese Information über das technische Gewerk definiert wird, entspricht nicht der Definition im Vergleichsrechner/Einkaufsrunde. Ist dort in Erarbeitung.
		/// </notes>		
		[XmlElement(ElementName = "LageDesObjekts", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public BT_List<System.Nullable<int>> LageDesObjekts 
		{ 
			get 
			{ 
				// The getter never returns null. A missing list, or one set to null, is replaced
				// with a new empty list on the next read, so callers can add to it directly.
				if( m_LageDesObjekts == null ) 
				{ 
					m_LageDesObjekts = new BT_List<System.Nullable<int>>(); 
				} 
				return this.m_LageDesObjekts; 
			} 
			set 
			{
			    this.m_LageDesObjekts = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: 1
		/// Element MKZ vom Typ xs:integer
		/// </summary>
		/// <aufbau>
		/// <header>
		/// <customObject>true</customObject>
		/// <grouped>N</grouped>
		/// <status>OK</status>
		/// <title /><alias /><type /></header>
		/// </aufbau>
		[XmlElement(ElementName = "MKZ", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		public System.Nullable<int> MKZ 
		{ 
			get 
			{ 
				return this.m_MKZ; 
			} 
			set 
			{
			    this.m_MKZ = value; 	
			} 
		} 

		/// <summary>
		/// Keine Belegung vorgesehen.
		/// Element Status vom Typ BT_ST_Eigentumsverhaeltnis
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Eigentumsverhaeltnis</type>
		/// </aufbau>
		/// <notes>
		/// Im technischen Objekt des Objektarten-Schlüssels 1110 wird festgelegt, worum es sich bei dem technischen Gewerk handelt, ob es demnach um eine technische Anlage (A, T, M, E und S; gemäß TA Luft in der erweiterten Definition der Verein Deutscher Ingenieure = VDI-Richtlinien 3886/87/98), um förmliche Genehmigung handelt. Hier wird geregelt, warum ein Antrag auf Genehmigung notwendigerweise an das GDV abgesetzt werden zu muss; der Grund findet sich in der Versicherungssteuer. Handelt es sich weder um technische Anlagen noch um Genehmigungen sind Maschinen (d.h.: Anlagen, Einrichtungen, Geräte und Gebäude regelmäßig) meldepflichtig (gemäß Risikoklassen-Verzeichnis Anhang II der VZVO).
		/// </notes>		
		[XmlElement(ElementName = "Status", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		public System.Nullable<BT_ST_Eigentumsverhaeltnis> Status 
		{ 
			get 
			{ 
				return this.m_Status; 
			} 
			set 
			{
			    this.m_Status = value; 	
			} 
		} 

		/// <summary>
		/// Keine Belegung vorgesehen.
		/// Element WartungUndPflege vom Typ BT_ST_WartungUndPflege
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_WartungUndPflege</type>
		/// </aufbau>
		[XmlElement(ElementName = "WartungUndPflege", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		public System.Nullable<BT_ST_WartungUndPflege> WartungUndPflege 
		{ 
			get 
			{ 
				return this.m_WartungUndPflege; 
			} 
			set 
			{
			    this.m_WartungUndPflege = value; 	
			} 
		} 

		/// <summary>
		/// Element Risikoort vom Typ BT_Risikoort
		/// </summary>
		[XmlElement(ElementName = "Risikoort", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public BT_Risikoort Risikoort 
		{ 
			get 
			{ 
				return this.m_Risikoort; 
			} 
			set 
			{
			    this.m_Risikoort = value; 	
			} 
		} 

        #endregion

        #region methods

        /// <summary>
        /// Default-Instanz anlegen
        /// </summary>
        public override void Initialize()
        {
			// A new list replaces any existing entries, so after Initialize the list holds exactly
			// the single default entry 1.
			this.LageDesObjekts = new BT_List<System.Nullable<int>>();
			this.LageDesObjekts.Add(1);
			this.MKZ = 1;
			// BT_Risikoort is built with its own initialization flag set, so the nested location
			// is filled with its test defaults as well.
			this.Risikoort = new BT_Risikoort(true);
        }

        #endregion
	}

	/// <summary>
	/// Informationen über technische Geräte.
	/// </summary>
	/// <auto>true</auto>
	/// <package>bipro.de.kompositGewerbe</package>
	[XmlType(TypeName = "TechnischesObjektBeschreibung", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
	[DataContract(Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public partial class BT_TechnischesObjektBeschreibung : BT_Objekt
	{
        #region fields

		[XmlIgnore()]
		private System.Nullable<int> m_Baujahr;

		[XmlIgnore()]
		private System.String m_Beschreibung;

		[XmlIgnore()]
		private System.String m_Hersteller;

		[XmlIgnore()]
		private System.String m_Hinweis;

		[XmlIgnore()]
		private System.Nullable<bool> m_MobilerEinsatz;


        #endregion

        #region construction
		/// <summary>
		/// Konstruktor
		/// </summary>
		public BT_TechnischesObjektBeschreibung() : base() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="_initFlag">soll initialisiert werden?</param>
		public BT_TechnischesObjektBeschreibung(bool _initFlag) : base(_initFlag) { if ( _initFlag ){ Initialize(); } }
	
		#endregion

        #region properties

		/// <summary>
		/// Defaultwert: 1
		/// Element Baujahr vom Typ xs:integer
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Jahr</type>
		/// </aufbau>
		[XmlElement(ElementName = "Baujahr", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		[BT_Valid(MaxWert="9999")]
	
		public System.Nullable<int> Baujahr 
		{ 
			get 
			{ 
				return this.m_Baujahr; 
			} 
			set 
			{
			    BT_Exception e;
			    // Null or an unchanged year skips the check. A rejected year throws the exception
			    // BT_ST_Jahr returns, and the previous year is kept.
			    if( this.m_Baujahr != value && value != null && !BT_ST_Jahr.IsValid(value, out e) ) 
				{
			    	throw e; 
				}
				this.m_Baujahr = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: "Test"
		/// Element Beschreibung vom Typ xs:string
		/// </summary>
		[XmlElement(ElementName = "Beschreibung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public System.String Beschreibung 
		{ 
			get 
			{ 
				return this.m_Beschreibung; 
			} 
			set 
			{
			    this.m_Beschreibung = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: "Test"
		/// Element Hersteller vom Typ xs:string
		/// </summary>
		[XmlElement(ElementName = "Hersteller", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public System.String Hersteller 
		{ 
			get 
			{ 
				return this.m_Hersteller; 
			} 
			set 
			{
			    this.m_Hersteller = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: "Test"
		/// Element Hinweis vom Typ xs:string
		/// </summary>
		[XmlElement(ElementName = "Hinweis", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public System.String Hinweis 
		{ 
			get 
			{ 
				return this.m_Hinweis; 
			} 
			set 
			{
			    this.m_Hinweis = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: false
		/// Element MobilerEinsatz vom Typ BT_ST_Boolean
		/// </summary>
		/// <aufbau>
		/// <type>xs:boolean</type>
		/// </aufbau>
		[XmlElement(ElementName = "MobilerEinsatz", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public System.Nullable<bool> MobilerEinsatz 
		{ 
			get 
			{ 
				return this.m_MobilerEinsatz; 
			} 
			set 
			{
			    this.m_MobilerEinsatz = value; 	
			} 
		} 

        #endregion

        #region methods

        /// <summary>
        /// Default-Instanz anlegen
        /// </summary>
        public override void Initialize()
        {
			// The year goes through the BT_ST_Jahr check in the setter. The string fields below
			// are not validated.
			this.Baujahr = 1;
			this.Beschreibung = "Test";
			this.Hinweis = "Test";
			this.Hersteller = "Test";
			this.MobilerEinsatz = false;
        }

        #endregion
	}

	/// <summary>
	/// Informationen über technische Geräte, technischer Anlage
	/// </summary>
	/// <auto>true</auto>
	/// <package>bipro.de.kompositGewerbe</package>
	[XmlType(TypeName = "TechnischesObjektEinzel", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
	[DataContract(Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public partial class BT_TechnischesObjektEinzel : BT_TechnischesObjekt
	{
        #region fields

		[XmlIgnore()]
		private BT_TechnischesObjektBeschreibung m_Beschreibung;


        #endregion

        #region construction
		/// <summary>
		/// Konstruktor
		/// </summary>
		public BT_TechnischesObjektEinzel() : base() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="_initFlag">soll initialisiert werden?</param>
		public BT_TechnischesObjektEinzel(bool _initFlag) : base(_initFlag) { if ( _initFlag ){ Initialize(); } }
	
		#endregion

        #region properties

		/// <summary>
		/// Element Beschreibung vom Typ BT_TechnischesObjektBeschreibung
		/// </summary>
		[XmlElement(ElementName = "Beschreibung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public BT_TechnischesObjektBeschreibung Beschreibung 
		{ 
			get 
			{ 
				return this.m_Beschreibung; 
			} 
			set 
			{
			    this.m_Beschreibung = value; 	
			} 
		} 

        #endregion

        #region methods

        /// <summary>
        /// Default-Instanz anlegen
        /// </summary>
        public override void Initialize()
        {
			// The nested description is created initialized, so it carries the defaults of
			// BT_TechnischesObjektBeschreibung.
			this.Beschreibung = new BT_TechnischesObjektBeschreibung(true);
        }

        #endregion
	}

	/// <summary>
	/// Informationen über technische Geräte, komplexer technischer Anlage, die mehrzeilige Infos benötigt. 
	/// </summary>
	/// <auto>false</auto>
	/// <package>bipro.de.kompositGewerbe</package>
	[XmlType(TypeName = "TechnischesObjektPauschal", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
	[DataContract(Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public partial class BT_TechnischesObjektPauschal : BT_TechnischesObjekt
	{
        #region fields

		[XmlIgnore()]
		private System.Nullable<bool> m_MobilMessUndPrueftechnik;

		[XmlIgnore()]
		private BT_List<BT_Sondergeraet> m_Sondergeraet;


        #endregion

        #region construction
		/// <summary>
		/// Konstruktor
		/// </summary>
		public BT_TechnischesObjektPauschal() : base() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="_initFlag">soll initialisiert werden?</param>
		public BT_TechnischesObjektPauschal(bool _initFlag) : base(_initFlag) { if ( _initFlag ){ Initialize(); } }
	
		#endregion

        #region properties

		/// <summary>
		/// Defaultwert: false
		/// Element MobilMessUndPrueftechnik vom Typ BT_ST_Boolean
		/// </summary>
		/// <aufbau>
		/// <type>xs:boolean</type>
		/// </aufbau>
		[XmlElement(ElementName = "MobilMessUndPrueftechnik", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public System.Nullable<bool> MobilMessUndPrueftechnik 
		{ 
			get 
			{ 
				return this.m_MobilMessUndPrueftechnik; 
			} 
			set 
			{
			    this.m_MobilMessUndPrueftechnik = value; 	
			} 
		} 

		/// <summary>
		/// Liste - Element Sondergeraet vom Typ BT_Sondergeraet
		/// </summary>
		[XmlElement(ElementName = "Sondergeraet", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public BT_List<BT_Sondergeraet> Sondergeraet 
		{ 
			get 
			{ 
				// Like LageDesObjekts, this list is created empty on first read. Setting null
				// therefore reads back as an empty list, not as null.
				if( m_Sondergeraet == null ) 
				{ 
					m_Sondergeraet = new BT_List<BT_Sondergeraet>(); 
				} 
				return this.m_Sondergeraet; 
			} 
			set 
			{
			    this.m_Sondergeraet = value; 	
			} 
		} 

        #endregion

        #region methods

        /// <summary>
        /// Default-Instanz anlegen
        /// </summary>
        public override void Initialize()
        {
			this.MobilMessUndPrueftechnik = false;
			// The list is replaced rather than extended, so Initialize leaves exactly one default
			// Sondergeraet.
			this.Sondergeraet = new BT_List<BT_Sondergeraet>();
			this.Sondergeraet.Add(new BT_Sondergeraet(true));
        }

        #endregion
	}

	/// <summary>
	/// Informationen über Teilbetriebe.
	/// </summary>
	/// <auto>true</auto>
	/// <package>bipro.de.kompositGewerbe</package>
	[XmlType(TypeName = "Teilbetrieb", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
	[DataContract(Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public partial class BT_Teilbetrieb : BT_Gegenstandsrolle
	{
        #region fields

		[XmlIgnore()]
		private System.Nullable<decimal> m_Flaechenanteil;

		[XmlIgnore()]
		private System.Nullable<bool> m_Hauptbetrieb;


        #endregion

        #region construction
		/// <summary>
		/// Konstruktor
		/// </summary>
		public BT_Teilbetrieb() : base() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="_initFlag">soll initialisiert werden?</param>
		public BT_Teilbetrieb(bool _initFlag) : base(_initFlag) { if ( _initFlag ){ Initialize(); } }
	
		#endregion

        #region properties

		/// <summary>
		/// Defaultwert: "1.99"
		/// Element Flaechenanteil vom Typ xs:decimal
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Prozent</type>
		/// </aufbau>
		[XmlElement(ElementName = "Flaechenanteil", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		[BT_Valid(MinWert="0")]
	
		public System.Nullable<decimal> Flaechenanteil 
		{ 
			get 
			{ 
				return this.m_Flaechenanteil; 
			} 
			set 
			{
			    BT_Exception e;
			    // Null or an unchanged share skips the BT_ST_Prozent check. A rejected value
			    // throws and leaves the field as it was.
			    if( this.m_Flaechenanteil != value && value != null && !BT_ST_Prozent.IsValid(value, out e) ) 
				{
			    	throw e; 
				}
				this.m_Flaechenanteil = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: false
		/// Element Hauptbetrieb vom Typ BT_ST_Boolean
		/// </summary>
		/// <aufbau>
		/// <type>xs:boolean</type>
		/// </aufbau>
		/// <notes>
		/// Ja: ist Hauptbetrieb
		/// </notes>		
		[XmlElement(ElementName = "Hauptbetrieb", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public System.Nullable<bool> Hauptbetrieb 
		{ 
			get 
			{ 
				return this.m_Hauptbetrieb; 
			} 
			set 
			{
			    this.m_Hauptbetrieb = value; 	
			} 
		} 

        #endregion

        #region methods

        /// <summary>
        /// Default-Instanz anlegen
        /// </summary>
        public override void Initialize()
        {
			// 199 with scale 2 gives 1.99. The assignment goes through the validating setter, so
			// the default must pass BT_ST_Prozent.
			this.Flaechenanteil = new System.Decimal(199, 0, 0, false, 0x02);
			this.Hauptbetrieb = false;
        }

        #endregion
	}

	/// <summary>
	/// Informationen bezüglich Vorschäden
	/// </summary>
	/// <auto>true</auto>
	/// <package>bipro.de.kompositGewerbe</package>
	[XmlType(TypeName = "Vorschaeden", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
	[DataContract(Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public partial class BT_Vorschaeden : BT_ZusaetzlicheAntragsdaten
	{
        #region fields

		[XmlIgnore()]
		private System.String m_Beschreibung;

		[XmlIgnore()]
		private System.Nullable<DateTime> m_Schadendatum_DateTime;

		[XmlIgnore()]
		private System.Nullable<decimal> m_Schadenhoehe;

		[XmlIgnore()]
		private System.String m_Schadensursache;

		[XmlIgnore()]
		private System.Nullable<BT_ST_Sparte> m_Sparte;

		[XmlIgnore()]
		private System.Nullable<bool> m_Vorschaden;

		[XmlIgnore()]
		private System.Nullable<bool> m_VorschadenNachbarschaft;

		[XmlIgnore()]
		private System.Nullable<BT_ST_Waehrungsschluessel> m_Waehrung;


        #endregion

        #region construction
		/// <summary>
		/// Konstruktor
		/// </summary>
		public BT_Vorschaeden() : base() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="_initFlag">soll initialisiert werden?</param>
		public BT_Vorschaeden(bool _initFlag) : base(_initFlag) { if ( _initFlag ){ Initialize(); } }
	
		#endregion

        #region properties

		/// <summary>
		/// Defaultwert: "Test"
		/// Element Beschreibung vom Typ xs:string
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Text255</type>
		/// </aufbau>
		[XmlElement(ElementName = "Beschreibung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		[BT_Valid(MinLaenge="0", MaxLaenge="255")]
	
		public System.String Beschreibung 
		{ 
			get 
			{ 
				return this.m_Beschreibung; 
			} 
			set 
			{
			    BT_Exception e;
			    // Null or unchanged text skips the length check. Text the validator rejects
			    // throws, and the old description is kept.
			    if( this.m_Beschreibung != value && value != null && !BT_ST_Text255.IsValid(value, out e) ) 
				{
			    	throw e; 
				}
				this.m_Beschreibung = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: "01.01.2000"
		/// Element Schadendatum vom Typ BT_ST_Datum
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Datum</type>
		/// </aufbau>
		[XmlIgnore()]
		public System.Nullable<DateTime> Schadendatum_DateTime 
		{ 
			get 
			{ 
				return this.m_Schadendatum_DateTime; 
			} 
			set 
			{
			    this.m_Schadendatum_DateTime = value; 	
			} 
		} 
		/// <summary>
		/// This string property carries the date for both serializers, while the DateTime property
		/// is excluded from XML. Renaming or removing it changes the serialized form.
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Schadendatum", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		public string Schadendatum
		{
			get 
			{ 
			    if(m_Schadendatum_DateTime.HasValue) 
				{
                    // The XML and contract form is the ISO date, for example 1 January 2000
                    // becomes "2000-01-01". It is built from the DateTime field, so this property
                    // and the DateTime and Datum accessors always show the same date.
                    return m_Schadendatum_DateTime.Value.ToString("yyyy-MM-dd");
				} 
				
					// With no date set, the element is written as null rather than as an empty
					// string.
					return null;
			} 
			set 
			{ 
                // Setting null is ignored and does not clear an existing date. To remove the date,
                // set Schadendatum_DateTime to null.
                if (value != null)
				{
					BT_Exception e;
				    // The standard date type check runs first, so a value it rejects throws its
				    // own exception before any parsing is tried.
				    if( !BT_ST_Datum.IsValid(value, out e) ) 
				    { 
				    	throw e;
				    }
					DateTime dateValue;

					dateValue = new DateTime();
					// TryParse uses the current culture. A string that passes the type check can
					// still fail here and then throws the wrong-date-format message. On failure
					// the stored date is left as it was.
					if (DateTime.TryParse(value, out dateValue))
					{
						m_Schadendatum_DateTime = dateValue;
					}
					else
					{
                    	throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler,null,SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
		 	} 
		} 

		/// <summary>
		/// Internal NotSerialized Accessor
		/// </summary>
		[XmlIgnore()]
		public string Schadendatum_Datum
		{
		 	get 
			{ 
			    if(m_Schadendatum_DateTime.HasValue) 
				{
                    // This display form is day.month.year, for example "01.01.2000". It is not
                    // serialized; only Schadendatum goes on the wire.
                    return m_Schadendatum_DateTime.Value.ToString("dd.MM.yyyy");
				} 
				
				return null;
			} 
		 	set 
			{ 
			    // The pattern is not anchored, so it matches when any part of the string fits. The
			    // unescaped dots match any character, not only a full stop.
			    Regex regex1 = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
			    // A null value, or one that does not match the pattern, is ignored without error,
			    // and the stored date stays unchanged. Only a matching string that TryParse then
			    // rejects throws.
			    if(value != null && regex1.IsMatch(value)) 
			    { 
			    	DateTime dateValue;

					dateValue = new DateTime();
					// Parsing uses the German culture, so the day comes first whatever the thread
					// culture.
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dateValue))
					{
						m_Schadendatum_DateTime = dateValue;
					}
					else
					{
                    	throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler,null,SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
		 	} 
		} 

		/// <summary>
		/// Defaultwert: "1.99"
		/// Element Schadenhoehe vom Typ xs:decimal
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Betrag</type>
		/// </aufbau>
		[XmlElement(ElementName = "Schadenhoehe", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		[BT_Valid(MaxNachkommastellen="2", MaxWert="9999999999.99")]
	
		public System.Nullable<decimal> Schadenhoehe 
		{ 
			get 
			{ 
				return this.m_Schadenhoehe; 
			} 
			set 
			{
			    BT_Exception e;
			    // Null or an unchanged amount skips the BT_ST_Betrag check. A rejected amount
			    // throws, and the previous amount stays.
			    if( this.m_Schadenhoehe != value && value != null && !BT_ST_Betrag.IsValid(value, out e) ) 
				{
			    	throw e; 
				}
				this.m_Schadenhoehe = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: "Test"
		/// Element Schadensursache vom Typ xs:string
		/// </summary>
		[XmlElement(ElementName = "Schadensursache", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public System.String Schadensursache 
		{ 
			get 
			{ 
				return this.m_Schadensursache; 
			} 
			set 
			{
			    this.m_Schadensursache = value; 	
			} 
		} 

		/// <summary>
		/// Keine Belegung vorgesehen.
		/// Element Sparte vom Typ BT_ST_Sparte
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Sparte</type>
		/// </aufbau>
		/// <notes>
		/// Diese Information wird gemeinsam im Vergleichsrechner und bei der Einkaufsrunde genutzt.  In der Definition beider Maklerempfehlung ist eine Sparteübergreifende Aufnahme inkl. Begrenzung der Vorschäden und der dazugehörigen Texte nicht vorgesehen. In einer neuentwickelten Maklerempfehlung sollte daran gedacht werden. Daher sind die Sparten-Schlüssel erst einmal bei der Bedarfsermittlung aufgenommen worden.
		/// </notes>		
		[XmlElement(ElementName = "Sparte", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		public System.Nullable<BT_ST_Sparte> Sparte 
		{ 
			get 
			{ 
				return this.m_Sparte; 
			} 
			set 
			{
			    this.m_Sparte = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: false
		/// Element Vorschaden vom Typ BT_ST_Boolean
		/// </summary>
		/// <aufbau>
		/// <type>xs:boolean</type>
		/// </aufbau>
		[XmlElement(ElementName = "Vorschaden", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public System.Nullable<bool> Vorschaden 
		{ 
			get 
			{ 
				return this.m_Vorschaden; 
			} 
			set 
			{
			    this.m_Vorschaden = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: false
		/// Element VorschadenNachbarschaft vom Typ BT_ST_Boolean
		/// </summary>
		/// <aufbau>
		/// <type>xs:boolean</type>
		/// </aufbau>
		[XmlElement(ElementName = "VorschadenNachbarschaft", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public System.Nullable<bool> VorschadenNachbarschaft 
		{ 
			get 
			{ 
				return this.m_VorschadenNachbarschaft; 
			} 
			set 
			{
			    this.m_VorschadenNachbarschaft = value; 	
			} 
		} 

		/// <summary>
		/// Keine Belegung vorgesehen.
		/// Element Waehrung vom Typ BT_ST_Waehrungsschluessel
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Waehrungsschluessel</type>
		/// </aufbau>
		[XmlElement(ElementName = "Waehrung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		public System.Nullable<BT_ST_Waehrungsschluessel> Waehrung 
		{ 
			get 
			{ 
				return this.m_Waehrung; 
			} 
			set 
			{
			    this.m_Waehrung = value; 	
			} 
		} 

        #endregion

        #region methods

        /// <summary>
        /// Default-Instanz anlegen
        /// </summary>
        public override void Initialize()
        {
			// The description default passes the 255-character check in the setter.
			// Schadensursache and the flags are assigned without checks.
			this.Beschreibung = "Test";
			// Only the DateTime field is set. The string accessors derive "2000-01-01" and
			// "01.01.2000" from it.
			this.Schadendatum_DateTime = new DateTime(2000, 1, 1);
			// 199 with scale 2 gives 1.99. The value passes through the BT_ST_Betrag check in the
			// setter.
			this.Schadenhoehe = new System.Decimal(199, 0, 0, false, 0x02);
			this.Schadensursache = "Test";
			this.Vorschaden = false;
			this.VorschadenNachbarschaft = false;
        }

        #endregion
	}

	/// <auto>true</auto>
	/// <package>bipro.de.kompositGewerbe</package>
	[XmlType(TypeName = "WeitererBetrieb", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
	[DataContract(Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public partial class BT_WeitererBetrieb : BT_Betrieb
	{
        #region fields

		[XmlIgnore()]
		private System.Nullable<BT_ST_EntfernungAngabe> m_Entfernungsangabe;

		[XmlIgnore()]
		private System.Nullable<bool> m_Versichert;


        #endregion

        #region construction
		/// <summary>
		/// Konstruktor
		/// </summary>
		public BT_WeitererBetrieb() : base() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="_initFlag">soll initialisiert werden?</param>
		public BT_WeitererBetrieb(bool _initFlag) : base(_initFlag) { if ( _initFlag ){ Initialize(); } }
	
		#endregion

        #region properties

		/// <summary>
		/// Keine Belegung vorgesehen.
		/// Element Entfernungsangabe vom Typ BT_ST_EntfernungAngabe
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_EntfernungAngabe</type>
		/// </aufbau>
		[XmlElement(ElementName = "Entfernungsangabe", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		public System.Nullable<BT_ST_EntfernungAngabe> Entfernungsangabe 
		{ 
			get 
			{ 
				return this.m_Entfernungsangabe; 
			} 
			set 
			{
			    this.m_Entfernungsangabe = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: false
		/// Element Versichert vom Typ BT_ST_Boolean
		/// </summary>
		/// <aufbau>
		/// <type>xs:boolean</type>
		/// </aufbau>
		[XmlElement(ElementName = "Versichert", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public System.Nullable<bool> Versichert 
		{ 
			get 
			{ 
				return this.m_Versichert; 
			} 
			set 
			{
			    this.m_Versichert = value; 	
			} 
		} 

        #endregion

        #region methods

        /// <summary>
        /// Default-Instanz anlegen
        /// </summary>
        public override void Initialize()
        {
			base.Initialize();
			// Only Versichert gets a default. Entfernungsangabe stays null.
			this.Versichert = false;
        }

        #endregion
	}

	/// <summary>
	/// Informationen, die sich auf einen Tresor oder einen Wertschutzschrank (zur Aufbewahrung wertvoller Gegenstände beziehen).
	/// </summary>
	/// <auto>false</auto>
	/// <package>bipro.de.kompositGewerbe</package>
	[XmlType(TypeName = "Wertschutzschrank", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
	[DataContract(Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public partial class BT_Wertschutzschrank : BT_Objekt
	{
        #region fields

		[XmlIgnore()]
		private System.Nullable<int> m_Baujahr;

		[XmlIgnore()]
		private System.String m_FabrikationsNummer;

		[XmlIgnore()]
		private System.Nullable<int> m_Gewicht;

		[XmlIgnore()]
		private System.String m_Pruefvermerk;

		[XmlIgnore()]
		private System.Nullable<BT_ST_Sicherheitsstufe> m_Sicherheitsstufe;


        #endregion

        #region construction
		/// <summary>
		/// Konstruktor
		/// </summary>
		public BT_Wertschutzschrank() : base() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="_initFlag">soll initialisiert werden?</param>
		public BT_Wertschutzschrank(bool _initFlag) : base(_initFlag) { if ( _initFlag ){ Initialize(); } }
	
		#endregion

        #region properties

		/// <summary>
		/// Defaultwert: 1
		/// Element Baujahr vom Typ xs:integer
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Jahr</type>
		/// </aufbau>
		[XmlElement(ElementName = "Baujahr", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		[BT_Valid(MaxWert="9999")]
	
		public System.Nullable<int> Baujahr 
		{ 
			get 
			{ 
				return this.m_Baujahr; 
			} 
			set 
			{
			    BT_Exception e;
			    // Same year rule as in BT_TechnischesObjektBeschreibung: null and unchanged values
			    // are not checked, and a rejected year throws.
			    if( this.m_Baujahr != value && value != null && !BT_ST_Jahr.IsValid(value, out e) ) 
				{
			    	throw e; 
				}
				this.m_Baujahr = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: "Test"
		/// Element FabrikationsNummer vom Typ xs:string
		/// </summary>
		[XmlElement(ElementName = "FabrikationsNummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public System.String FabrikationsNummer 
		{ 
			get 
			{ 
				return this.m_FabrikationsNummer; 
			} 
			set 
			{
			    this.m_FabrikationsNummer = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: 1
		/// Element Gewicht vom Typ xs:integer
		/// </summary>
		[XmlElement(ElementName = "Gewicht", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public System.Nullable<int> Gewicht 
		{ 
			get 
			{ 
				return this.m_Gewicht; 
			} 
			set 
			{
			    this.m_Gewicht = value; 	
			} 
		} 

		/// <summary>
		/// Defaultwert: "Test"
		/// Element Pruefvermerk vom Typ xs:string
		/// </summary>
		[XmlElement(ElementName = "Pruefvermerk", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
	
		public System.String Pruefvermerk 
		{ 
			get 
			{ 
				return this.m_Pruefvermerk; 
			} 
			set 
			{
			    this.m_Pruefvermerk = value; 	
			} 
		} 

		/// <summary>
		/// Keine Belegung vorgesehen.
		/// Element Sicherheitsstufe vom Typ BT_ST_Sicherheitsstufe
		/// </summary>
		/// <aufbau>
		/// <type>BT_ST_Sicherheitsstufe</type>
		/// </aufbau>
		[XmlElement(ElementName = "Sicherheitsstufe", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
		[DataMember()]
		public System.Nullable<BT_ST_Sicherheitsstufe> Sicherheitsstufe 
		{ 
			get 
			{ 
				return this.m_Sicherheitsstufe; 
			} 
			set 
			{
			    this.m_Sicherheitsstufe = value; 	
			} 
		} 

        #endregion

        #region methods

        /// <summary>
        /// Default-Instanz anlegen
        /// </summary>
        public override void Initialize()
        {
			// Only these four fields get defaults. Sicherheitsstufe stays null, and Baujahr is
			// still checked by its setter.
			this.Pruefvermerk = "Test";
			this.FabrikationsNummer = "Test";
			this.Gewicht = 1;
			this.Baujahr = 1;
        }

        #endregion
	}
}
