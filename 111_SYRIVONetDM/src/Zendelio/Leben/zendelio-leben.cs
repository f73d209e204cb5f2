/*
 * Defines serializable data classes for the zendelio-leben XML namespace, plus an enum-item class
 * that adds one calculation-context value to an inherited set. In each data class the
 * parameterless constructor leaves the class's own fields null. The bool constructor, given true,
 * calls Initialize, which in most classes sets fixed values and builds nested objects, also with
 * true. Percent and text setters run BT_ST_Prozent or BT_ST_Text255 IsValid and throw the
 * BT_Exception it returns, and list getters create an empty BT_List on first read. The nested
 * trees are BT_GruppeBav over BT_GruppeBavErgebnis over BT_GruppeBavEinzelErgebnis, and
 * BT_Wertkonto over planned withdrawals and savings components.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben
{

#region Enum Liste
	/// <summary>
	/// Adds the value SchwereErkrankungAbsicherung to the inherited calculation-context items;
	/// GetEnumItem checks for it before handing the lookup to the base class.
	/// </summary>
	[SYRIVO.Net.Global.Serialisierung.BT_EnumKlasse]
	public class BT_EnumVorgabeBerechnungKontextErweitert : SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVorgabeBerechnungKontextBasis
	{
		/// <summary>
		/// Each read builds a new instance that carries the Wert and its enum type, so two reads
		/// never return the same object.
		/// </summary>
		public static BT_EnumVorgabeBerechnungKontextErweitert SchwereErkrankungAbsicherung { get { return new BT_EnumVorgabeBerechnungKontextErweitert() { Wert = BT_STE_VorgabeBerechnungKontextErweitert.SchwereErkrankungAbsicherung, EnumTyp = typeof(BT_STE_VorgabeBerechnungKontextErweitert) }; } } 

		/// <summary>
		/// Hides the base static lookup rather than overriding it, so only calls made through this
		/// type see the added value; a call through BT_EnumVorgabeBerechnungKontextBasis never
		/// reaches this method.
		/// </summary>
		public static new SYRIVO.Net.DM.Basis.BT_EnumItem GetEnumItem(string enumItem)
		{
			// Compares with the string form of Wert using ordinal, case-sensitive string equality,
			// and builds a temporary instance just to read that Wert.
			if (enumItem == SchwereErkrankungAbsicherung.Wert.ToString()) return SchwereErkrankungAbsicherung;


			// Any other string, including null, goes to the base lookup, and its result is
			// returned unchanged.
			return SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVorgabeBerechnungKontextBasis.GetEnumItem(enumItem);
		}
	}
#endregion


#region allgemein Klassen
	/// <summary>
	/// Holds one reinsurance contract: two percentage values checked in their setters, an unchecked
	/// AnrechenbarerWert, and three nested objects for the history entry, contract number and
	/// insurer.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="Rueckdeckungsversicherung", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_Rueckdeckungsversicherung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{

		/// <summary>
		/// The backing fields are excluded from XML serialization; the public properties below
		/// carry the element names, nullability and checks.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal> m_Abschlusskosten;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<BT_ST_Anrechenbar> m_AnrechenbarerWert;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal> m_Kalkulationszins;

		[System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag m_VerlaufsEintrag;

		[System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Allgemein.BT_Vertragsnummer m_Vertragsnummer;

		[System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen m_Versicherungsunternehmen;

		/// <summary>
		/// Leaves every field null, and no validation runs until a setter is called.
		/// </summary>
		public BT_Rueckdeckungsversicherung() {
		}
		
		/// <summary>
		/// Passes the flag to the base constructor first, then, when it is true, runs Initialize,
		/// so this class's values are set after the base part is built.
		/// </summary>
		public BT_Rueckdeckungsversicherung(bool _initFlag)
		    : base(_initFlag)
		{
		    if (_initFlag)
		    {
		        Initialize();
		    }
		}
		/// <summary>Prämie für den Abschlusskosten-Baustein bei Rückdeckungsversicherungen.</summary>
		/// <remarks>BiPRO-Referenz: 00xxx?</remarks>
		/// <remarks>Wertebereich: BT_ST_Prozent</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Abschlusskosten", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MinWert = @"0")]
		public new System.Nullable<decimal> Abschlusskosten{
		    get {
		        return this.m_Abschlusskosten;
		    }
		    set {
		        // Skips the assignment when the new and current values are equal, including when
		        // both are null. HasValue is compared as well because GetValueOrDefault alone
		        // treats null and 0 as equal. Example: with the current value null and the new
		        // value 0, 0 == 0 holds but false differs from true, so the setter goes on to
		        // validation.
		        if ((((value.GetValueOrDefault() == this.Abschlusskosten.GetValueOrDefault())) 
		                    && (value.HasValue == this.Abschlusskosten.HasValue)))
		        {
		        }
		        else
		        {
		            SYRIVO.Net.Global.Meldung.BT_Exception e1 = default(SYRIVO.Net.Global.Meldung.BT_Exception);
		            // Null is stored without a check. A present value must pass
		            // BT_ST_Prozent.IsValid, and on failure the exception from its out parameter
		            // is thrown before the field is written, so the old value stays.
		            if (((value.HasValue == true) 
		                        && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Prozent.IsValid(value, out e1) == false)))
		            {
		                throw e1;
		            }
		            this.m_Abschlusskosten = value;
		        }
		    }
			
		}
		/// <summary>Ermittelter Wert für die RÜ-Versicherung bei AV2006.</summary>
		/// <remarks>BiPRO-Referenz: 00xxx?</remarks>
		/// <remarks>Wertebereich: BT_ST_Anrechenbar</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="AnrechenbarerWert", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]		public new System.Nullable<BT_ST_Anrechenbar> AnrechenbarerWert{
		    get {
		        return this.m_AnrechenbarerWert;
		    }
		    // Stores any value, including null, without a range check, unlike Abschlusskosten.
		    set {
		        this.m_AnrechenbarerWert = value;
		    }
		}
		/// <summary>Nominaler Mindestgarantiezins.</summary>
		/// <remarks>BiPRO-Referenz: 00815</remarks>
		/// <remarks>Wertebereich: BT_ST_Prozent</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Kalkulationszins", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MinWert = @"0")]
		public new System.Nullable<decimal> Kalkulationszins{
		    get {
		        return this.m_Kalkulationszins;
		    }
		    set {
		        // Uses the same guard as Abschlusskosten: an unchanged value returns early, null
		        // is stored unchecked, and any other value must pass BT_ST_Prozent.IsValid or the
		        // setter throws before writing.
		        if ((((value.GetValueOrDefault() == this.Kalkulationszins.GetValueOrDefault())) 
		                    && (value.HasValue == this.Kalkulationszins.HasValue)))
		        {
		        }
		        else
		        {
		            SYRIVO.Net.Global.Meldung.BT_Exception e1 = default(SYRIVO.Net.Global.Meldung.BT_Exception);
		            if (((value.HasValue == true) 
		                        && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Prozent.IsValid(value, out e1) == false)))
		            {
		                throw e1;
		            }
		            this.m_Kalkulationszins = value;
		        }
		    }			
		}
		/// <summary>Verwaltung von Verlaufsdaten, z.B. für automatisch erstellte Nachrichten (Transparenzbericht, Nachlasstzung, ..). Auflistung der geänderten Teile am Vertrag, z.B. geänderte Überschußkanteile, neu eingeschlossenen Dynamik, etc.</summary>
		/// <remarks>BiPRO-Referenz: xxx</remarks>		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="VerlaufsEintrag", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public new SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag VerlaufsEintrag{
		    get {
		        return this.m_VerlaufsEintrag;
		    }
		    set {
		        // The reference setters here store the given object, or null, as is; new child
		        // objects are created only in Initialize.
		        this.m_VerlaufsEintrag = value;
		    }
		}
		/// <remarks>BiPRO-Referenz: 00080</remarks>		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Vertragsnummer", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public new SYRIVO.Net.DM.Bipro.Allgemein.BT_Vertragsnummer Vertragsnummer{
		    get {
		        return this.m_Vertragsnummer;
		    }
		    set {
		        this.m_Vertragsnummer = value;
		    }
		}
		/// <remarks>BiPRO-Referenz: 00001</remarks>		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Versicherungsunternehmen", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public new SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen Versicherungsunternehmen{
		    get {
		        return this.m_Versicherungsunternehmen;
		    }
		    set {
		        this.m_Versicherungsunternehmen = value;
		    }
		}


		/// <summary>
		/// Assigns through the property setters, so both 1.99M values go through
		/// BT_ST_Prozent.IsValid, because the fields start null and the equality guard fails.
		/// AnrechenbarerWert stays null. Each child constructor gets true, and calling this method
		/// again replaces all three children with new objects.
		/// </summary>
		public override void Initialize()
		{
			Abschlusskosten = 1.99M;
			Kalkulationszins = 1.99M;
			VerlaufsEintrag = new SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag(true);
			Versicherungsunternehmen = new SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen(true);
			Vertragsnummer = new SYRIVO.Net.DM.Bipro.Allgemein.BT_Vertragsnummer(true);
		}

	}
#endregion

#region geschaeftsvorgang Klassen
	/// <summary>
	/// Extra business-process data that carries one group result. Its base is
	/// BT_ZusaetzlicheGeschaeftsvorgangDaten rather than BT_Objekt.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="GruppeBav", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_GruppeBav : SYRIVO.Net.DM.Zendelio.Allgemein.BT_ZusaetzlicheGeschaeftsvorgangDaten
	{

		[System.Xml.Serialization.XmlIgnore()]
		private BT_GruppeBavErgebnis m_GruppeBavErgebnis;

		public BT_GruppeBav() {
		}
		
		public BT_GruppeBav(bool _initFlag)
		    : base(_initFlag)
		{
		    if (_initFlag)
		    {
		        Initialize();
		    }
		}
		/// <remarks>BiPRO-Referenz: d/n</remarks>		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="GruppeBavErgebnis", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public new BT_GruppeBavErgebnis GruppeBavErgebnis{
		    get {
		        return this.m_GruppeBavErgebnis;
		    }
		    set {
		        this.m_GruppeBavErgebnis = value;
		    }
		}

		/// <summary>
		/// Builds the result with true, which adds one Schluessel entry, a Beitrag of 1.99M and one
		/// individual result below it.
		/// </summary>
		public override void Initialize()
		{
			GruppeBavErgebnis = new BT_GruppeBavErgebnis(true);
		}

	}
#endregion

#region GruppeBavEinzelErgebnis Klassen
	/// <summary>
	/// One individual result inside BT_GruppeBavErgebnis, made up of a list of text values.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="GruppeBavEinzelErgebnis", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_GruppeBavEinzelErgebnis : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{

		[System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<string> m_Wert;

		public BT_GruppeBavEinzelErgebnis() {
		}
		
		public BT_GruppeBavEinzelErgebnis(bool _initFlag)
		    : base(_initFlag)
		{
		    if (_initFlag)
		    {
		        Initialize();
		    }
		}
		/// <summary>Text zum Rechnungsergebnis.</summary>
		/// <remarks>BiPRO-Referenz: d/n</remarks>
		/// <remarks>Wertebereich: BT_ST_Rechentext1</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Wert", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public new SYRIVO.Net.DM.Basis.BT_List<string> Wert{
		    get {
		        // Creates and keeps an empty list on first read, so callers can Add without a null
		        // check. Assigning null through the setter only clears the list until the next
		        // read.
		        if ((this.m_Wert == null))
		        {
		            this.m_Wert = new SYRIVO.Net.DM.Basis.BT_List<string>();
		        }
		        return this.m_Wert;
		    }
		    set {
		        this.m_Wert = value;
		    }
			
		}

		/// <summary>
		/// Replaces any existing list, then adds "Test" through the getter, so Wert.Count is 1
		/// afterwards.
		/// </summary>
		public override void Initialize()
		{
			Wert = new SYRIVO.Net.DM.Basis.BT_List<string>();
			Wert.Add("Test");
		}

	}
#endregion

#region GruppeBavErgebnis Klassen
	/// <summary>
	/// Group result made up of key strings, an amount and a list of individual results.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="GruppeBavErgebnis", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_GruppeBavErgebnis : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{

		[System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<string> m_Schluessel;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal> m_Beitrag;

		[System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<BT_GruppeBavEinzelErgebnis> m_GruppeBavEinzelErgebnis;

		public BT_GruppeBavErgebnis() {
		}
		
		public BT_GruppeBavErgebnis(bool _initFlag)
		    : base(_initFlag)
		{
		    if (_initFlag)
		    {
		        Initialize();
		    }
		}
		/// <summary>Schlüssel des Rechnungsergebnisses.</summary>
		/// <remarks>BiPRO-Referenz: d/n</remarks>
		/// <remarks>Wertebereich: BT_ST_Rechentext1</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Schluessel", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		public new SYRIVO.Net.DM.Basis.BT_List<string> Schluessel{
		    get {
		        // Created lazily in the same way as Wert in BT_GruppeBavEinzelErgebnis.
		        if ((this.m_Schluessel == null))
		        {
		            this.m_Schluessel = new SYRIVO.Net.DM.Basis.BT_List<string>();
		        }
		        return this.m_Schluessel;
		    }
		    set {
		        this.m_Schluessel = value;
		    }
			
		}
		/// <remarks>BiPRO-Referenz: d/n</remarks>
		/// <remarks>Wertebereich: BT_ST_Waehrung</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Beitrag", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]		public new System.Nullable<decimal> Beitrag{
		    get {
		        return this.m_Beitrag;
		    }
		    set {
		        // Stored as given; no currency or range check runs here.
		        this.m_Beitrag = value;
		    }
			
		}
		/// <remarks>BiPRO-Referenz: d/n</remarks>		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="GruppeBavEinzelErgebnis", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public new SYRIVO.Net.DM.Basis.BT_List<BT_GruppeBavEinzelErgebnis> GruppeBavEinzelErgebnis{
		    get {
		        // Created lazily, so an instance built without Initialize still returns an empty
		        // list and never null.
		        if ((this.m_GruppeBavEinzelErgebnis == null))
		        {
		            this.m_GruppeBavEinzelErgebnis = new SYRIVO.Net.DM.Basis.BT_List<BT_GruppeBavEinzelErgebnis>();
		        }
		        return this.m_GruppeBavEinzelErgebnis;
		    }
		    set {
		        this.m_GruppeBavEinzelErgebnis = value;
		    }
			
		}

		/// <summary>
		/// Builds a tree two levels deep: Schluessel holds one "Test", Beitrag is 1.99M, and the
		/// list holds one BT_GruppeBavEinzelErgebnis whose own Initialize puts "Test" into its
		/// Wert.
		/// </summary>
		public override void Initialize()
		{
			Schluessel = new SYRIVO.Net.DM.Basis.BT_List<string>();
			Schluessel.Add("Test");
			Beitrag = 1.99M;
			GruppeBavEinzelErgebnis = new SYRIVO.Net.DM.Basis.BT_List<BT_GruppeBavEinzelErgebnis>();
			GruppeBavEinzelErgebnis.Add(new BT_GruppeBavEinzelErgebnis(true));
		}

	}
#endregion

#region IndexPortfolio Klassen
	/// <summary>
	/// Index-linked portfolio entry made up of an index name, a participation percentage and the
	/// month of the index reference date.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="IndexPortfolio", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_IndexPortfolio : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{

		[System.Xml.Serialization.XmlIgnore()]
		private string m_Index;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal> m_Indexbeteiligung;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Monat> m_IndexstichtagMonat;

		public BT_IndexPortfolio() {
		}
		
		public BT_IndexPortfolio(bool _initFlag)
		    : base(_initFlag)
		{
		    if (_initFlag)
		    {
		        Initialize();
		    }
		}
		/// <remarks>BiPRO-Referenz: d/n</remarks>
		/// <remarks>Wertebereich: BT_ST_Text255</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Index", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge = @"255", MinLaenge = @"0")]
		public new string Index{
		    get {
		        return this.m_Index;
		    }
		    set {
		        // e1 stays null unless IsValid assigns it.
		        SYRIVO.Net.Global.Meldung.BT_Exception e1 = null;
		        // Validation runs only for a non-null value whose text differs from the current
		        // one, and null or an equal string is stored directly. Example: with the current
		        // value "A", setting "A" again skips IsValid, while setting "B" calls
		        // BT_ST_Text255.IsValid and throws its exception on failure.
		        if ((((this.m_Index != value) 
		                    && (value != null)) 
		                    && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out e1) == false)))
		        {
		            throw e1;
		        }
		        this.m_Index = value;
		    }
			
		}
		/// <remarks>BiPRO-Referenz: d/n</remarks>
		/// <remarks>Wertebereich: BT_ST_Prozent</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Indexbeteiligung", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MinWert = @"0")]
		public new System.Nullable<decimal> Indexbeteiligung{
		    get {
		        return this.m_Indexbeteiligung;
		    }
		    set {
		        // Uses the same null-aware equality guard and BT_ST_Prozent check as the other
		        // percentage setters in this document.
		        if ((((value.GetValueOrDefault() == this.Indexbeteiligung.GetValueOrDefault())) 
		                    && (value.HasValue == this.Indexbeteiligung.HasValue)))
		        {
		        }
		        else
		        {
		            SYRIVO.Net.Global.Meldung.BT_Exception e1 = default(SYRIVO.Net.Global.Meldung.BT_Exception);
		            if (((value.HasValue == true) 
		                        && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Prozent.IsValid(value, out e1) == false)))
		            {
		                throw e1;
		            }
		            this.m_Indexbeteiligung = value;
		        }
		    }
		}
		/// <remarks>BiPRO-Referenz: d/n</remarks>
		/// <remarks>Wertebereich: BT_ST_Monat</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="IndexstichtagMonat", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]		public new System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Monat> IndexstichtagMonat{
		    get {
		        return this.m_IndexstichtagMonat;
		    }
		    set {
		        // Stored without a check; null is allowed.
		        this.m_IndexstichtagMonat = value;
		    }
			
		}

		/// <summary>
		/// Index gets "Test", which passes through BT_ST_Text255 validation because the field
		/// starts null, and Indexbeteiligung gets 1.99M; IndexstichtagMonat stays null.
		/// </summary>
		public override void Initialize()
		{
			Index = "Test";
			Indexbeteiligung = 1.99M;
		}

	}
#endregion

#region Uebertragung Klassen
	/// <summary>
	/// Three transfer settings, Alter, Invaliden and Witwen, each an optional BT_ST_Uebertragung
	/// stored without checks.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="Uebertragung", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_Uebertragung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<BT_ST_Uebertragung> m_Alter;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<BT_ST_Uebertragung> m_Invaliden;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<BT_ST_Uebertragung> m_Witwen;

		public BT_Uebertragung() {
		}
		
		public BT_Uebertragung(bool _initFlag)
		    : base(_initFlag)
		{
		    if (_initFlag)
		    {
		        Initialize();
		    }
		}
		/// <remarks>BiPRO-Referenz: d/n</remarks>
		/// <remarks>Wertebereich: BT_ST_Uebertragung</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Alter", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]		public new System.Nullable<BT_ST_Uebertragung> Alter{
		    get {
		        return this.m_Alter;
		    }
		    set {
		        this.m_Alter = value;
		    }
		}
		/// <remarks>BiPRO-Referenz: d/n</remarks>
		/// <remarks>Wertebereich: BT_ST_Uebertragung</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Invaliden", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]		public new System.Nullable<BT_ST_Uebertragung> Invaliden{
		    get {
		        return this.m_Invaliden;
		    }
		    set {
		        this.m_Invaliden = value;
		    }
		}
		/// <remarks>BiPRO-Referenz: d/n</remarks>
		/// <remarks>Wertebereich: BT_ST_Uebertragung</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Witwen", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]		public new System.Nullable<BT_ST_Uebertragung> Witwen{
		    get {
		        return this.m_Witwen;
		    }
		    set {
		        this.m_Witwen = value;
		    }
			
		}

		/// <summary>
		/// Sets nothing, so even an instance built with true has all three values null.
		/// </summary>
		public override void Initialize()
		{
		}

	}
#endregion

#region Ansparbaustein Klassen
	/// <summary>
	/// Abstract base for savings components that owns the BT_Beitrag; concrete instances come from
	/// subclasses such as BT_Einzahlung, BT_Ueberstunden and BT_Urlaub.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="Ansparbaustein", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public abstract class BT_Ansparbaustein : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{

		[System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag m_Beitrag;

		public BT_Ansparbaustein() {
		}
		
		public BT_Ansparbaustein(bool _initFlag)
		    : base(_initFlag)
		{
		    if (_initFlag)
		    {
		        // Initialize is virtual, so for a subclass this call runs the subclass override
		        // and not the method below; the subclass constructor then calls its override a
		        // second time.
		        Initialize();
		    }
		}
		/// <remarks>BiPRO-Referenz: xx</remarks>		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Beitrag", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag Beitrag{
		    get {
		        return this.m_Beitrag;
		    }
		    set {
		        this.m_Beitrag = value;
		    }
		}

		/// <summary>
		/// Builds the premium object with true when this method runs; an override that does not
		/// call base.Initialize replaces this step.
		/// </summary>
		public override void Initialize()
		{
			Beitrag = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag(true);
		}

	}
#endregion

#region Einzahlung Klassen
	/// <summary>
	/// Payment-type savings component that adds no members to BT_Ansparbaustein.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="Einzahlung", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_Einzahlung : BT_Ansparbaustein
	{

		public BT_Einzahlung() {
		}
		
		public BT_Einzahlung(bool _initFlag)
		    : base(_initFlag)
		{
		    if (_initFlag)
		    {
		        Initialize();
		    }
		}
		/// <summary>
		/// Empty, and it does not call base.Initialize.
		/// </summary>
		public override void Initialize()
		{
		}

	}
#endregion

#region GeplanteEntnahme Klassen
	/// <summary>
	/// Planned withdrawal described by its type, amount, percentage, currency, payment frequency
	/// and period.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="GeplanteEntnahme", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_GeplanteEntnahme : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<BT_ST_EntnahmeArt> m_ArtID;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal> m_Betrag;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal> m_Prozent;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Waehrungsschluessel> m_Waehrung;

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise> m_Zahlweise;

		[System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Tarifierung.BT_Zeitraum m_Zeitraum;

		public BT_GeplanteEntnahme() {
		}
		
		public BT_GeplanteEntnahme(bool _initFlag)
		    : base(_initFlag)
		{
		    if (_initFlag)
		    {
		        Initialize();
		    }
		}
		/// <remarks>BiPRO-Referenz: d/n</remarks>		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="ArtID", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]		public new System.Nullable<BT_ST_EntnahmeArt> ArtID{
		    get {
		        return this.m_ArtID;
		    }
		    set {
		        this.m_ArtID = value;
		    }
			
		}
		/// <summary>Betrag der geplanten Entnahme.</summary>
		/// <remarks>BiPRO-Referenz: d/n</remarks>
		/// <remarks>Wertebereich: BT_ST_Waehrung</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Betrag", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]		public new System.Nullable<decimal> Betrag{
		    get {
		        return this.m_Betrag;
		    }
		    set {
		        // Stored without any check, unlike Prozent.
		        this.m_Betrag = value;
		    }
			
		}
		/// <summary>Entnahmequote</summary>
		/// <remarks>BiPRO-Referenz: d/n</remarks>
		/// <remarks>Wertebereich: BT_ST_Prozent</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Prozent", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MinWert = @"0")]
		public new System.Nullable<decimal> Prozent{
		    get {
		        return this.m_Prozent;
		    }
		    set {
		        // Uses the same guard as the other percentage setters: equal values return early,
		        // null is stored unchecked, and other values must pass BT_ST_Prozent.IsValid.
		        if ((((value.GetValueOrDefault() == this.Prozent.GetValueOrDefault())) 
		                    && (value.HasValue == this.Prozent.HasValue)))
		        {
		        }
		        else
		        {
		            SYRIVO.Net.Global.Meldung.BT_Exception e1 = default(SYRIVO.Net.Global.Meldung.BT_Exception);
		            if (((value.HasValue == true) 
		                        && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Prozent.IsValid(value, out e1) == false)))
		            {
		                throw e1;
		            }
		            this.m_Prozent = value;
		        }
		    }			
		}
		/// <remarks>BiPRO-Referenz: d/n</remarks>		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Waehrung", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]		public new System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Waehrungsschluessel> Waehrung{
		    get {
		        return this.m_Waehrung;
		    }
		    set {
		        this.m_Waehrung = value;
		    }
			
		}
		/// <summary>Zahlweise für die Ausgabe der Planung nach Zahlweisen.</summary>
		/// <remarks>BiPRO-Referenz: d/n</remarks>		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Zahlweise", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]		public new System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise> Zahlweise{
		    get {
		        return this.m_Zahlweise;
		    }
		    set {
		        this.m_Zahlweise = value;
		    }
			
		}
		/// <remarks>BiPRO-Referenz: d/n</remarks>		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Zeitraum", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Zeitraum Zeitraum{
		    get {
		        return this.m_Zeitraum;
		    }
		    set {
		        this.m_Zeitraum = value;
		    }
		}

		/// <summary>
		/// Sets Betrag and Prozent to 1.99M, with Prozent going through its BT_ST_Prozent check,
		/// and builds a BT_Zeitraum with true; ArtID, Waehrung and Zahlweise stay null.
		/// </summary>
		public override void Initialize()
		{
			Betrag = 1.99M;
			Prozent = 1.99M;
			Zeitraum = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Zeitraum(true);
		}

	}
#endregion

#region Ueberstunden Klassen
	/// <summary>
	/// Overtime savings component that adds a count, Anzahl, to the inherited Beitrag.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="Ueberstunden", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_Ueberstunden : BT_Ansparbaustein
	{

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal> m_Anzahl;

		public BT_Ueberstunden() {
		}
		
		public BT_Ueberstunden(bool _initFlag)
		    : base(_initFlag)
		{
		    if (_initFlag)
		    {
		        Initialize();
		    }
		}
		/// <remarks>BiPRO-Referenz: d/n</remarks>
		/// <remarks>Wertebereich: BT_ST_Prozent</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Anzahl", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]		public new System.Nullable<decimal> Anzahl{
		    get {
		        return this.m_Anzahl;
		    }
		    set {
		        // Plain assignment with no range check; null is allowed.
		        this.m_Anzahl = value;
		    }
			
		}

		/// <summary>
		/// When the object is built with true, this runs twice, once from the base constructor and
		/// once from this class's constructor, and leaves Anzahl at 1.99M both times.
		/// </summary>
		public override void Initialize()
		{
			Anzahl = 1.99M;
		}

	}
#endregion

#region Urlaub Klassen
	/// <summary>
	/// Vacation savings component with the same shape as BT_Ueberstunden, holding its own Anzahl.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="Urlaub", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_Urlaub : BT_Ansparbaustein
	{

		[System.Xml.Serialization.XmlIgnore()]
		private System.Nullable<decimal> m_Anzahl;

		public BT_Urlaub() {
		}
		
		public BT_Urlaub(bool _initFlag)
		    : base(_initFlag)
		{
		    if (_initFlag)
		    {
		        Initialize();
		    }
		}
		/// <remarks>BiPRO-Referenz: d/n</remarks>
		/// <remarks>Wertebereich: BT_ST_Prozent</remarks>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Anzahl", IsNullable=true, Namespace="http://services.evrador.de/bipro/zendelio-leben")]		public new System.Nullable<decimal> Anzahl{
		    get {
		        return this.m_Anzahl;
		    }
		    set {
		        this.m_Anzahl = value;
		    }
			
		}

		/// <summary>
		/// Like BT_Ueberstunden, this runs twice under a true constructor flag and ends with Anzahl
		/// at 1.99M.
		/// </summary>
		public override void Initialize()
		{
			Anzahl = 1.99M;
		}

	}
#endregion






	#region Klassenwerte ControlWert
	/// <summary>
	/// Value account that groups planned withdrawals and savings components; unlike the other
	/// classes here, its properties are not declared with new.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="Wertkonto", Namespace="http://services.evrador.de/bipro/zendelio-leben")]
	public class BT_Wertkonto : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{

		[System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<BT_GeplanteEntnahme> m_GeplanteEntnahme;

		/// <summary>
		/// Typed as the abstract base, so the list can hold any mix of BT_Einzahlung,
		/// BT_Ueberstunden and BT_Urlaub objects.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<BT_Ansparbaustein> m_Ansparbaustein;

		public BT_Wertkonto() {
		}
		
		public BT_Wertkonto(bool _initFlag)
		    : base(_initFlag)
		{
		    if (_initFlag)
		    {
		        Initialize();
		    }
		}
		/// <remarks>BiPRO-Referenz: xx</remarks>		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="GeplanteEntnahme", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben" ) ]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public SYRIVO.Net.DM.Basis.BT_List<BT_GeplanteEntnahme> GeplanteEntnahme{
		    get {
		        // Created lazily, so reading GeplanteEntnahme never returns null.
		        if ((this.m_GeplanteEntnahme == null))
		        {
		            this.m_GeplanteEntnahme = new SYRIVO.Net.DM.Basis.BT_List<BT_GeplanteEntnahme>();
		        }
		        return this.m_GeplanteEntnahme;
		    }
		    set {
		        this.m_GeplanteEntnahme = value;
		    }
			
		}
		/// <remarks>BiPRO-Referenz: xx</remarks>		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Ansparbaustein", IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-leben" ) ]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		public SYRIVO.Net.DM.Basis.BT_List<BT_Ansparbaustein> Ansparbaustein{
		    get {
		        // Created lazily in the same way, which matters because Initialize never assigns
		        // this list.
		        if ((this.m_Ansparbaustein == null))
		        {
		            this.m_Ansparbaustein = new SYRIVO.Net.DM.Basis.BT_List<BT_Ansparbaustein>();
		        }
		        return this.m_Ansparbaustein;
		    }
		    set {
		        this.m_Ansparbaustein = value;
		    }
			
		}

		/// <summary>
		/// Adds exactly one BT_GeplanteEntnahme built with true. m_Ansparbaustein stays null, so
		/// the first read of Ansparbaustein returns a new empty list.
		/// </summary>
		public override void Initialize()
		{
			GeplanteEntnahme = new SYRIVO.Net.DM.Basis.BT_List<BT_GeplanteEntnahme>();
			GeplanteEntnahme.Add(new BT_GeplanteEntnahme(true));
		}

	}
	#endregion
}
