/*
 * Holds a record and a call result as plain property bags that XmlSerializer maps to and from XML;
 * no member checks or converts values, so most scalars travel as raw strings. GrundDaten is the
 * top object and nests arrays of ADG, BESON and DatenVP, a single LebenSpez and further types,
 * each written as child elements. GrundDaten, DatenVP and Init_Ergebnis each render themselves to
 * a string by serializing into a MemoryStream and reading it back from the start. In
 * Init_Ergebnis, DruckstueckVektor and DruckstueckeListe share one list, so FromXMLString drops
 * the first entry that reading both duplicates.
 */
namespace SYRIVO.MELTENEX
{
	/// <summary>
	/// Root data object. It has no XmlRoot attribute, so its root element takes the class name and
	/// its namespace comes from the serializer that ToXMLString builds. XmlSerializer sees only the
	/// public read/write properties. A property without XmlElementAttribute is written under its
	/// own C# name, so renaming one such as ANNR or WERTSICHER changes the XML element name.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.versicherer.example/host/leben-meltenex")]
	public class GrundDaten {

		/// <summary>
		/// Hyphenated names like ZERT-BASIS are not valid C# identifiers, so this attribute and the
		/// similar ones below map the property to the element name the XML uses.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("ZERT-BASIS")]
		public string ZertBasis {
			get;
			set;
		}
		
		public string WERTSICHER {
			get;
			set;
		}

		private string _BuzKz;

		public string BUZ_KZ
		{
			get { return _BuzKz; }
			set { _BuzKz = value; }
		}

		private string _zahlweg;
		private string _markowitz;
		private string _antragsdatum;

		public string ZWEG
		{
			get { return _zahlweg; }
			set { _zahlweg = value; }
		}

		public string MARKOWITZ
		{
			get { return _markowitz; }
			set { _markowitz = value; }
		}
		
		/// <summary>
		/// Code uses ANTRAGSDATUM while the XML uses ANTRAGSDAT. The value stays a string, so no
		/// date format is checked in either direction.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("ANTRAGSDAT")]
		public string ANTRAGSDATUM
		{
			get { return _antragsdatum; }
			set { _antragsdatum = value; }
		}

		private string _kombiKV;

		[System.Xml.Serialization.XmlElementAttribute("KOMBI-KV")]
		public string KOMBI_KV
		{
			get { return _kombiKV; }
			set { _kombiKV = value; }
		}


		/// <summary>
		/// Backing fields for the properties below. Several are named unlike their property and
		/// element: m_Tkz backs TKZNAME (TKZ-NAME), m_LAW backs LEIABW, and m_npfrueckdecker backs
		/// TALDAZA-RUECKDECKER. When tracing an element, search by property name. The serializer
		/// never reads these fields directly.
		/// </summary>
		private string m_Tkz;
		private string m_Annr;
		private string m_FunkGruppe;
		private string m_Maid;
		private string m_TkzGV;
		private string m_AbrufPhase;
		private string m_ZVGeneration;
		private string m_Vsnr;
		private string m_AbsAgt;
		private string m_VSsumme;
		private string m_FirmenNr;
		private string m_kzPRZ;
		private string m_kZDEREG;
		private string m_Asch;
		private string m_AblaufGV;
		private string m_AblaufZV;
		private string m_VDA;
		private string m_Bzd;
		private string m_Rad;
		private string m_Ueschl;
		private string m_Erlbeg;
		private string m_TodBeg;
		private string m_AusnahmeSchl;
		private string m_LAW;
		private string m_SteuerKZ;
		private string m_RisikoBeg;
		private string m_RisikoSumme;
		private string m_npfrueckdecker;
		private string m_ManuelleBedingungen;
		private string m_buPlus;
		private string m_reBalance;
		private string m_KG;
		private string m_sVersicherungsbeginn;



		[System.Xml.Serialization.XmlElementAttribute("TKZ-NAME")]
		public string TKZNAME
		{
			get { return m_Tkz; }
			set { m_Tkz = value; }
		}

		public string ANNR
		{
			get { return m_Annr; }
			set { m_Annr = value; }
		}

		public string FunkGruppe
		{
			get { return m_FunkGruppe; }
			set { m_FunkGruppe = value; }
		}

		/// <summary>
		/// No XmlElementAttribute is set, so the element is named sVersicherungsbeginn, lowercase s
		/// included.
		/// </summary>
		public string sVersicherungsbeginn
		{
			get { return m_sVersicherungsbeginn; }
			set { m_sVersicherungsbeginn = value; }
		}

		public string MAID
		{
			get { return m_Maid; }
			set { m_Maid = value; }
		}


		[System.Xml.Serialization.XmlElementAttribute("TKZ-GV")]
		public string TKZGV
		{
			get { return m_TkzGV; }
			set { m_TkzGV = value; }
		}

		[System.Xml.Serialization.XmlElementAttribute("BU-PLUS")]
		public string BUplus
		{
			get {	return m_buPlus;} 
			set { m_buPlus = value; }
		}

		[System.Xml.Serialization.XmlElementAttribute("REBALANCE")]
		public string Rebalance
		{
			get { return m_reBalance; }
			set { m_reBalance = value; }
		}

		public string ABRUFPHASE
		{
			get { return m_AbrufPhase; }
			set { m_AbrufPhase = value; }
	}

		public string ZVGEN
		{
			get { return m_ZVGeneration; }
			set { m_ZVGeneration = value; }
		}

		public string VSNR
		{
			get { return m_Vsnr; }
			set { m_Vsnr = value; }
		}

		[System.Xml.Serialization.XmlElementAttribute("ABS-AGT")]
		public string ABSAGT
		{
			get { return m_AbsAgt; }
			set { m_AbsAgt = value; }
		}

		public string VSUMME
		{
			get { return m_VSsumme; }
			set { m_VSsumme = value; }
		}

		public string FIRMENNR
		{
			get { return m_FirmenNr; }
			set { m_FirmenNr = value; }
		}

		public string KZPRZ
		{
			get { return m_kzPRZ; }
			set { m_kzPRZ = value; }
		}

		public string KZDEREG
		{
			get { return m_kZDEREG; }
			set { m_kZDEREG = value; }
		}

		public string ASCH
		{
			get { return m_Asch; }
			set { m_Asch = value; }
		}

		[System.Xml.Serialization.XmlElementAttribute("ABLAUF-GV")]
		public string ABLAUFGV
		{
			get { return m_AblaufGV; }
			set { m_AblaufGV = value; }
		}

		[System.Xml.Serialization.XmlElementAttribute("ABLAUF-ZV")]
		public string ABLAUFZV
		{
			get { return m_AblaufZV; }
			set { m_AblaufZV = value; }
		}

		public string VDA
		{
			get { return m_VDA; }
			set { m_VDA = value; }
		}

		public string BZD
		{
			get { return m_Bzd; }
			set { m_Bzd = value; }
		}

		public string RAD
		{
			get { return m_Rad; }
			set { m_Rad = value; }
		}
		public string UESCHL
		{
			get { return m_Ueschl; }
			set { m_Ueschl = value; }
		}

		public string ERLBEG
		{
			get { return m_Erlbeg; }
			set { m_Erlbeg = value; }
		}

		public string TODBEG
		{
			get { return m_TodBeg; }
			set { m_TodBeg = value; }
		}

		public string AUSNAHMESCHL
		{
			get { return m_AusnahmeSchl; }
			set { m_AusnahmeSchl = value; }
		}

		public string LEIABW
		{
			get { return m_LAW; }
			set { m_LAW = value; }
		}

		[System.Xml.Serialization.XmlElementAttribute("STEUER-KZ")]
		public string STEUERKZ
		{
			get { return m_SteuerKZ; }
			set { m_SteuerKZ = value; }
		}

		public string RISIKOBEG
		{
			get { return m_RisikoBeg; }
			set { m_RisikoBeg = value; }
		}

		public string RISIKOSUMME
		{
			get { return m_RisikoSumme; }
			set { m_RisikoSumme = value; }
		}

		[System.Xml.Serialization.XmlElementAttribute("TALDAZA-RUECKDECKER")]
		public string TALDAZA_Rueckdecker
		{
			get { return m_npfrueckdecker;}
			set { m_npfrueckdecker = value;}
		}

		[System.Xml.Serialization.XmlElementAttribute("MANUELLE-BED")]
		public string MANUELLEBED
		{
			get { return m_ManuelleBedingungen; }
			set { m_ManuelleBedingungen = value; }
		}

		[System.Xml.Serialization.XmlElementAttribute("KG")]
		public string KG
		{
			get { return m_KG; }
			set { m_KG = value; }
		}


		/// <summary>
		/// A decimal is a value type, so GesamtBeitrag is always written, as 0 if never set; it
		/// cannot be left out the way a null string can. On reading, the text must parse as an
		/// xs:decimal.
		/// </summary>
		private decimal m_Gesamtbeitrag;
		[System.Xml.Serialization.XmlElementAttribute("GesamtBeitrag")]
		public decimal GesamtBeitrag
		{
			get { return m_Gesamtbeitrag; }
			set { m_Gesamtbeitrag = value; }
		}

		/// <summary>
		/// With XmlElementAttribute on an array, each item becomes its own ADG element directly
		/// inside the parent, with no wrapping element. IsNullable makes a null item appear as an
		/// element marked xsi:nil. A null array writes nothing.
		/// </summary>
		private ADG[] m_adgs = null;
		[System.Xml.Serialization.XmlElementAttribute("ADG", IsNullable = true)]
		public ADG[] ADG
		{
			get { return m_adgs; }
			set { m_adgs = value; }
		}

		/// <summary>
		/// KillNotLVTarife filters this array in place. It starts null, so that method needs it set
		/// first.
		/// </summary>
		private NichtLVDaten[] m_non_lv_tarif = null;
		[System.Xml.Serialization.XmlElementAttribute("NOT_LV_TARIFE", IsNullable = true)]
		public NichtLVDaten[] NOT_LV_TARIFE
		{
			get { return m_non_lv_tarif; }
			set { m_non_lv_tarif = value; }
		}

		/// <summary>
		/// Written as repeated Person elements named by the attribute, not by the property
		/// Personen.
		/// </summary>
		private C_Person[] m_personen;
		[System.Xml.Serialization.XmlElementAttribute("Person")]
		public C_Person[] Personen
		{
			get
			{
				return m_personen;
			}
			set
			{
				m_personen = value;
			}
		}
     
    	private BESON[] m_besons;
		[System.Xml.Serialization.XmlElementAttribute("BESON", IsNullable = true)]
		public BESON[] BESON
		{
			get { return m_besons; }
			set { m_besons = value; }
		}
		
		
		/// <summary>
		/// DATEN-1VP and DATEN-2VP use the same DatenVP type. Which property an entry lands in on
		/// reading depends only on its element name.
		/// </summary>
		private DatenVP[] m_daten1VP;
		[System.Xml.Serialization.XmlElementAttribute("DATEN-1VP")]
		public DatenVP[] DATEN1VP
		{
			get
			{
				return m_daten1VP;
			}
			set
			{
				m_daten1VP = value;
			}
		}
		
		private DatenVP[] m_daten2VP;
		[System.Xml.Serialization.XmlElementAttribute("DATEN-2VP")]
		public DatenVP[] DATEN2VP
		{
			get
			{
				return m_daten2VP;
			}
			set
			{
				m_daten2VP = value;
			}
		}

		/// <summary>
		/// A single object, not an array: at most one BT_Leben_Spez element appears, and none while
		/// this is null.
		/// </summary>
		private LebenSpez m_lv_tarif = null;
		[System.Xml.Serialization.XmlElementAttribute("BT_Leben_Spez")]
		public LebenSpez BT_Leben_Spez
		{
			get { return m_lv_tarif; }
			set { m_lv_tarif = value; }
		}

		/// <summary>
		/// Items are written as repeated Druckstueck_Anforderung elements, named by the attribute
		/// rather than by Drst_Anforderungen.
		/// </summary>
		private Druckstueck[] m_drstanforderungen = null;
		[System.Xml.Serialization.XmlElementAttribute("Druckstueck_Anforderung")]
		public Druckstueck[] Drst_Anforderungen
		{
			get { return m_drstanforderungen; }
			set { m_drstanforderungen = value; }
		}
		
		
		/// <summary>
		/// A single PIBS element, left out of the output while null.
		/// </summary>
		private SYRIVO.MELTENEX.C_PIBs m_pibs = null;
		[System.Xml.Serialization.XmlElementAttribute("PIBS")]
		public SYRIVO.MELTENEX.C_PIBs PIBs
		{
			get { return m_pibs; }
			set { m_pibs = value; }
		}
		
				
		/// <summary>
		/// Bentw_Daten and Bentw_Vektor_Daten share the BeitragsentwicklungDaten item type and
		/// differ only by element name, which is what routes each entry on reading.
		/// </summary>
		private BeitragsentwicklungDaten[] m_bentwdaten= null;
		[System.Xml.Serialization.XmlElementAttribute("Bentw_Daten")]
		public BeitragsentwicklungDaten[] Bentw_Daten
		{
			get { return m_bentwdaten; }
			set { m_bentwdaten = value; }
		}
		
		
		private BeitragsentwicklungDaten[] m_bentwvektordaten = null;
		[System.Xml.Serialization.XmlElementAttribute("Bentw_Vektor_Daten")]
		public BeitragsentwicklungDaten[] Bentw_Vektor_Daten
		{
			get { return m_bentwvektordaten; }
			set { m_bentwvektordaten = value; }
		}

		
		private KostenentwicklungDaten[] m_kentwdaten = null;
		[System.Xml.Serialization.XmlElementAttribute("Kentw_Daten")]
		public KostenentwicklungDaten[] Kentw_Daten
		{
			get { return m_kentwdaten; }
			set { m_kentwdaten = value; }
		}
		
		
		/// <summary>
		/// Rebuilds NOT_LV_TARIFE so that it keeps only the entries whose Person_Index equals
		/// iPersonIndex, in their original order, and drops all others. Example: entries with
		/// indices 1, 2, 1 and iPersonIndex 1 leave two entries. With no match the array becomes
		/// empty, not null. The array must be set beforehand, because a foreach over a null array
		/// throws NullReferenceException, and so does reading Person_Index from a null entry.
		/// </summary>
		public void KillNotLVTarife(int iPersonIndex)
		{
			// Matches are gathered in a list because an array's length is fixed. ToArray then
			// stores a new array, and any reference to the old array still sees every entry.
			System.Collections.Generic.List<NichtLVDaten> notlvs = new System.Collections.Generic.List<NichtLVDaten>();
			foreach (NichtLVDaten nlv in this.m_non_lv_tarif)
			{
				if (nlv.Person_Index == iPersonIndex)
				{
					notlvs.Add(nlv);
				}
			}
			this.m_non_lv_tarif = notlvs.ToArray();
		}


		/// <summary>
		/// Serializes the whole object graph to a string, passing the host namespace as the
		/// serializer's default, which is the namespace the data classes declare. Failures inside
		/// Serialize reach the caller wrapped in InvalidOperationException.
		/// </summary>
		public string ToXMLString()
		{
			System.Xml.Serialization.XmlSerializer ser;
			ser = new System.Xml.Serialization.XmlSerializer(typeof(GrundDaten), "http://www.versicherer.example/host/leben-meltenex");

			System.IO.MemoryStream stm = new System.IO.MemoryStream();
			ser.Serialize(stm, this);
			System.IO.StreamReader stmReader = new System.IO.StreamReader(stm);

			// Serialize leaves the stream positioned at its end, so without this seek back to 0
			// ReadToEnd would return an empty string. Creating the reader before the seek is
			// harmless because it has not read anything yet.
			stmReader.BaseStream.Seek( 0, System.IO.SeekOrigin.Begin );

			string strXML = stmReader.ReadToEnd();
			return strXML;
		}

	}
	
	/// <summary>
	/// Wraps one string as the text content of each ADG element, so the XML holds the value
	/// directly and has no child element named Value.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.versicherer.example/host/leben-meltenex")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class ADG {
		private string value;

		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value {
			get {
				return this.value;
			}
			set {
				this.value = value;
			}
		}
	}
	
	
	
	/// <summary>
	/// Same shape as ADG: the string becomes the text of each BESON element, and only the element
	/// and type names set the two apart.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.versicherer.example/host/leben-meltenex")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class BESON {
		private string value;

		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value {
			get {
				return this.value;
			}
			set {
				this.value = value;
			}
		}	
	}
	
	//DATEN-1VP, DATEN-2VP
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.versicherer.example/host/leben-meltenex")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class DatenVP {
		
		/// <summary>
		/// BERUF has no XmlElementAttribute, so it is written as BERUF. The same holds for
		/// EINALTER, STAATSANG, BU50 and UB50 below.
		/// </summary>
		private string m_beruf;

		public string BERUF 
		{
			get { return m_beruf; }
			set { m_beruf = value; }
		}
		
		/// <summary>
		/// Unlike XmlElement, XmlArrayAttribute writes one AbwRisiken wrapper element that holds
		/// one AbwRisiko element per item, named after the item type. A null list writes no
		/// wrapper.
		/// </summary>
		private System.Collections.Generic.List<AbwRisiko> m_abwrisiken = null;
		[System.Xml.Serialization.XmlArrayAttribute("AbwRisiken")]
		public System.Collections.Generic.List<AbwRisiko> AbwRisiken
		{
			get
			{
				return m_abwrisiken;
			}
			set
			{
				m_abwrisiken = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("ABL-B-VORBZD")]
		public string AblBVorBzd
		{
			get;
			set;
		}
		
		
		private string m_BerufeKlausel;

		[System.Xml.Serialization.XmlElementAttribute("BERUFE-KLAUSEL")]
		public string BERUFEKLAUSEL
		{
			get { return m_BerufeKlausel; }
			set { m_BerufeKlausel = value; }
		}
		
		private string m_BerufeKlausel2;

		[System.Xml.Serialization.XmlElementAttribute("BERUFE-KLAUSEL2")]
		public string BERUFEKLAUSEL2
		{
			get { return m_BerufeKlausel2; }
			set { m_BerufeKlausel2 = value; }
		}
		
		/// <summary>
		/// ushort limits StellungimBeruf to 0 through 65535. It is always written, as 0 if never
		/// set, and a negative or larger value in the XML makes deserialization fail.
		/// </summary>
		private ushort m_StellungimBeruf;
		[System.Xml.Serialization.XmlElementAttribute("StellungimBeruf")]
		public ushort StellungimBeruf
		{
			get { return m_StellungimBeruf;}
			set { m_StellungimBeruf = value; }
		}
		
		private string m_EintrittsAlter;

		public string EINALTER
		{
			get { return m_EintrittsAlter; }
			set { m_EintrittsAlter = value; }
		}

		private string sTAATSANGField;

		public string STAATSANG {
			get {
				return this.sTAATSANGField;
			}
			set {
				this.sTAATSANGField = value;
			}
		}

		private string tKZBField;

		[System.Xml.Serialization.XmlElementAttribute("TKZ-B")]
		public string TKZB {
			get {
				return this.tKZBField;
			}
			set {
				this.tKZBField = value;
			}
		}

		private string dAUERBField;

		[System.Xml.Serialization.XmlElementAttribute("DAUER-B")]
		public string DAUERB {
			get {
				return this.dAUERBField;
			}
			set {
				this.dAUERBField = value;
			}
		}

		/// <summary>
		/// DAUERUB and UB50 are value types that start at 0, so both always appear in the output
		/// even when unused. DAUERUB is unsigned and UB50 is signed, so only UB50 can read back a
		/// negative value.
		/// </summary>
		private uint m_dauerUB = 0;
		[System.Xml.Serialization.XmlElementAttribute("DAUER-UB")]
		public uint DAUERUB
		{
			get { return m_dauerUB; }
			set { m_dauerUB = value; }
		}
		
		private string bU50Field;

		public string BU50 {
			get {
				return this.bU50Field;
			}
			set {
				this.bU50Field = value;
			}
		}
		
		private int m_UB50 = 0;
		public int UB50
		{
			get { return m_UB50; }
			set { m_UB50 = value; }
		}
		

		private string tKZRField;

		[System.Xml.Serialization.XmlElementAttribute("TKZ-R")]
		public string TKZR {
			get {
				return this.tKZRField;
			}
			set {
				this.tKZRField = value;
			}
		}

		private string dAUERRField;

		[System.Xml.Serialization.XmlElementAttribute("DAUER-R")]
		public string DAUERR {
			get {
				return this.dAUERRField;
			}
			set {
				this.dAUERRField = value;
			}
		}

		private string tKZPR1Field;

		[System.Xml.Serialization.XmlElementAttribute("TKZ-PR1")]
		public string TKZPR1 {
			get {
				return this.tKZPR1Field;
			}
			set {
				this.tKZPR1Field = value;
			}
		}

		private string vSPR1Field;

		[System.Xml.Serialization.XmlElementAttribute("VS-PR1")]
		public string VSPR1 {
			get {
				return this.vSPR1Field;
			}
			set {
				this.vSPR1Field = value;
			}
		}

		private string tKZPBField;

		[System.Xml.Serialization.XmlElementAttribute("TKZ-PB")]
		public string TKZPB {
			get {
				return this.tKZPBField;
			}
			set {
				this.tKZPBField = value;
			}
		}

		private string ePROPBField;

		[System.Xml.Serialization.XmlElementAttribute("EPRO-PB")]
		public string EPROPB {
			get {
				return this.ePROPBField;
			}
			set {
				this.ePROPBField = value;
			}
		}	

		private string tKZRZField;
		[System.Xml.Serialization.XmlElementAttribute("TKZ-RZ")]
		public string TKZRZ {
			get {
				return this.tKZRZField;
			}
			set {
				this.tKZRZField = value;
			}
		}

		private string dAUERRZField;

		[System.Xml.Serialization.XmlElementAttribute("DAUER-RZ")]
		public string DAUERRZ {
			get {
				return this.dAUERRZField;
			}
			set {
				this.dAUERRZField = value;
			}
		}

		private string tKZUZField;

		[System.Xml.Serialization.XmlElementAttribute("TKZ-UZ")]
		public string TKZUZ {
			get {
				return this.tKZUZField;
			}
			set {
				this.tKZUZField = value;
			}
		}

		private string dAUERUZField;

		[System.Xml.Serialization.XmlElementAttribute("DAUER-UZ")]
		public string DAUERUZ {
			get {
				return this.dAUERUZField;
			}
			set {
				this.dAUERUZField = value;
			}
		}

		private string tKZSHField;

		[System.Xml.Serialization.XmlElementAttribute("TKZ-SH")]
		public string TKZSH {
			get {
				return this.tKZSHField;
			}
			set {
				this.tKZSHField = value;
			}
		}

		private string dAUERSHField;

		[System.Xml.Serialization.XmlElementAttribute("DAUER-SH")]
		public string DAUERSH {
			get {
				return this.dAUERSHField;
			}
			set {
				this.dAUERSHField = value;
			}
		}

		/// <summary>
		/// From here the properties use underscores (TKZ_TZ) while the elements keep hyphens
		/// (TKZ-TZ). The XML name comes from the attribute, not from the property name.
		/// </summary>
		private string m_tkzTZ;
		[System.Xml.Serialization.XmlElementAttribute("TKZ-TZ")]
		public string TKZ_TZ
		{
			get { return m_tkzTZ; }
			set { m_tkzTZ = value; }
		}


		private string m_dauerTZ;
		[System.Xml.Serialization.XmlElementAttribute("DAUER-TZ")]
		public string DAUER_TZ
		{
			get { return m_dauerTZ; }
			set { m_dauerTZ = value; }
		}
		                                                

		private string m_tkzUB;
		[System.Xml.Serialization.XmlElementAttribute("TKZ-UB")]
		public string TKZ_UB
		{
			get { return m_tkzUB; }
			set { m_tkzUB = value; }
		}


		private string m_tkzUR;
		[System.Xml.Serialization.XmlElementAttribute("TKZ-UR")]
		public string TKZ_UR
		{
			get { return m_tkzUR; }
			set { m_tkzUR = value; }
		}


		private string m_tkzSB;
		[System.Xml.Serialization.XmlElementAttribute("TKZ-SB")]
		public string TKZ_SB
		{
			get { return m_tkzSB; }
			set { m_tkzSB = value; }
		}


		private string m_tkzSR;
		[System.Xml.Serialization.XmlElementAttribute("TKZ-SR")]
		public string TKZ_SR
		{
			get { return m_tkzSR; }
			set { m_tkzSR = value; }
		}
		

		private string m_ddAusp;
		[System.Xml.Serialization.XmlElementAttribute("DD_Ausp")]
		public string DD_Ausp
		{
			get { return m_ddAusp; }
			set { m_ddAusp = value; }
		}
		

		private string m_dienstunf;
		[System.Xml.Serialization.XmlElementAttribute("DIENSTUNF")]
		public string Dienstunf
		{
			get { return m_dienstunf; }
			set { m_dienstunf = value; }
		}


		
		/// <summary>
		/// Follows the same stream steps as GrundDaten.ToXMLString, but passes the bt/meltenex
		/// namespace as default while the class's XmlType declares the host namespace. The root
		/// element here is named DatenVP, whereas inside GrundDaten the same object is written as
		/// DATEN-1VP or DATEN-2VP, so this output does not match that fragment.
		/// </summary>
		public string ToXMLString()
		{
			System.Xml.Serialization.XmlSerializer ser;
			ser = new System.Xml.Serialization.XmlSerializer( typeof(SYRIVO.MELTENEX.DatenVP), "http://www.versicherer.example/bt/meltenex" );
			
			System.IO.MemoryStream stm = new System.IO.MemoryStream();
			ser.Serialize( stm, this );
			System.IO.StreamReader stmReader = new System.IO.StreamReader( stm );

			stmReader.BaseStream.Seek( 0, System.IO.SeekOrigin.Begin );

			string strXML = stmReader.ReadToEnd();
			return strXML;			
		}
		
	}
	
	/// <summary>
	/// Holds one decimal as element text. XmlSerializer needs the parameterless constructor to
	/// create items on reading, and it starts the value at 0. The other constructor lets code build
	/// items with a value directly.
	/// </summary>
	public class AbwRisiko
	{
		private decimal m_abwrisiko;

		public AbwRisiko()
		{
			m_abwrisiko = 0;
		}
		
		public AbwRisiko(decimal wert)
		{
			this.m_abwrisiko = wert;
		}

		/// <summary>
		/// XmlText on a decimal writes the number as the element's text in invariant form, for
		/// example 12.5 with a dot, whatever the thread culture.
		/// </summary>
		[System.Xml.Serialization.XmlText()]
		public decimal Wert
		{
			get { return m_abwrisiko; }
			set { m_abwrisiko = value; }
		}
	}

	
	
	/// <summary>
	/// Single nested block of GrundDaten. Its bool flags are value types that start false and are
	/// always written as true or false, so a reader never finds them missing. Its string members
	/// are left out while null, except DynamikArt.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.versicherer.example/host/leben-meltenex")]
	public class LebenSpez {
		
		/// <summary>
		/// IsNullable on a string makes a null DynamikArt appear as an empty element marked xsi:nil
		/// instead of being left out, and such an element reads back as null.
		/// </summary>
		private string m_dyn = null;
		[System.Xml.Serialization.XmlElementAttribute("DynamikArt", IsNullable = true)]
		public string DynamikArt
		{
			get { return m_dyn; }
			set { m_dyn = value; }
		}
        
		private string m_ueb_zus;
		[System.Xml.Serialization.XmlElementAttribute("Ueberschuss_ZV")]
		public string UebArt_ZV
		{
			get { return m_ueb_zus; }
			set { m_ueb_zus = value; }
		}

		private string m_ueb_hv;
		[System.Xml.Serialization.XmlElementAttribute("Ueberschuss_HV")]
		public string UebArt_HV
		{
			get { return m_ueb_hv; }
			set { m_ueb_hv = value; }
		}
		
		private string m_bezugsberechtigter_tod;
		[System.Xml.Serialization.XmlElementAttribute("Bezugsberechtigter_TOD")]
		public string BezugsBerechtigter_TOD
		{
			get { return m_bezugsberechtigter_tod;}
			set { m_bezugsberechtigter_tod = value; }
		}
		
		
		private string m_bezugsberechtigter_erl;
		[System.Xml.Serialization.XmlElementAttribute("Bezugsberechtigter_ERL")]
		public string BezugsBerechtigter_ERL
		{
			get { return m_bezugsberechtigter_erl;}
			set { m_bezugsberechtigter_erl = value; }
		}
		
		private string m_FinanzierungsArt;
		[System.Xml.Serialization.XmlElementAttribute("FinanzierungsArt")]
		public string FinanzierungsArt
		{
			get { return m_FinanzierungsArt; }
			set { m_FinanzierungsArt = value; }
		}

		private string m_fondsmanagement = null;
		[System.Xml.Serialization.XmlElementAttribute("Fondsmanagement")]
		public string Fondsmanagement
		{
			get { return m_fondsmanagement; }
			set { m_fondsmanagement = value; }
		}
		
		/// <summary>
		/// Property and element names differ here: buStaffel is written as BU_Staffel_2575,
		/// TRIXI_JN as TRIXI_IV, and Rollstuhl as Rollstuhlklausel.
		/// </summary>
		private bool m_2575staffel = false;
        [System.Xml.Serialization.XmlElementAttribute("BU_Staffel_2575")]
		public bool buStaffel
		{
			get { return m_2575staffel; }
			set { m_2575staffel = value; }
		}

		private bool m_soldatenklausel = false;
		[System.Xml.Serialization.XmlElementAttribute("Soldatenklausel")]
		public bool SoldatenKlausel
		{
			get { return m_soldatenklausel; }
			set { m_soldatenklausel = value; }
		}
		
		private bool m_bezugsrechterl_unw = false;
		[System.Xml.Serialization.XmlElementAttribute("Bezugsrecht_ERL_UNW")]
		public bool Bezugsrecht_ERL_UNW
		{
			get { return m_bezugsrechterl_unw; }
			set { m_bezugsrechterl_unw = value; }
		}

		private bool m_bezugsrechttod_unw = false;
		[System.Xml.Serialization.XmlElementAttribute("Bezugsrecht_TOD_UNW")]
		public bool Bezugsrecht_TOD_UNW
		{
			get { return m_bezugsrechttod_unw; }
			set { m_bezugsrechttod_unw = value; }
		}
		
		private bool m_trixijn = false;
		[System.Xml.Serialization.XmlElementAttribute("TRIXI_IV")]
		public bool TRIXI_JN
		{
			get { return m_trixijn; }
			set { m_trixijn = value; }
		}
		
		private bool m_kombiktbu = false;
		[System.Xml.Serialization.XmlElementAttribute("Kombi_KT_BU")]
		public bool KombiKTBU
		{
			get { return m_kombiktbu; }
			set { m_kombiktbu = value; }
		}
		
		private bool m_rollstuhlklausel = false;
		[System.Xml.Serialization.XmlElementAttribute("Rollstuhlklausel")]
		public bool Rollstuhl
		{
			get { return m_rollstuhlklausel; }
			set { m_rollstuhlklausel = value; }
		}
		
		private bool m_fairfirstpolice = false;
		[System.Xml.Serialization.XmlElementAttribute("FairFirstPolice")]
		public bool FairFirstPolice
		{
			get { return m_fairfirstpolice; }
			set { m_fairfirstpolice = value; }
		}
		
		private bool m_direktversicherung = false;
		[System.Xml.Serialization.XmlElementAttribute("DirektversicherungJN")]
		public bool DirektversicherungJN
		{
			get { return m_direktversicherung; }
			set { m_direktversicherung = value; }
		}
		
		private string m_Produktattribut_Allg;
		[System.Xml.Serialization.XmlElementAttribute("Produktattribut_ALLG")]
		public string Produktattribut_ALLG
		{
			get { return m_Produktattribut_Allg; }
			set { m_Produktattribut_Allg = value; }
		}
		
		/// <summary>
		/// A List of string with XmlElementAttribute writes one Produktattribute element per string
		/// with no wrapper, and a null list writes nothing. FirmenProduktAttribute and AnteilWKN
		/// work the same way.
		/// </summary>
		private System.Collections.Generic.List<string> m_produktattribute = null;
		[System.Xml.Serialization.XmlElementAttribute("Produktattribute")]
		public System.Collections.Generic.List<string> Produktattribute
		{
			get { return m_produktattribute;}
			set { m_produktattribute = value;}
		}
		
		private System.Collections.Generic.List<string> m_FirmenProduktAttribute = null;
		[System.Xml.Serialization.XmlElementAttribute("FirmenProduktAttribute")]
		public System.Collections.Generic.List<string> FirmenProduktAttribute
		{
			get { return m_FirmenProduktAttribute; }
			set { m_FirmenProduktAttribute = value; }
		}
		

		private string m_direktversicherungsart;
		
		[System.Xml.Serialization.XmlElementAttribute("DirektversicherungsArt")]
		public string DirektversicherungsArt
		{
			get { return m_direktversicherungsart; }
			set { m_direktversicherungsart = value; }
		}
    
		/// <summary>
		/// Each DepotCl carries its number as element text, so each item appears as a Depot element
		/// holding only that text.
		/// </summary>
		private DepotCl[] m_depotnummern;
		[System.Xml.Serialization.XmlElementAttribute("Depot")]
		public DepotCl[] Depot
		{
			get
			{
				return m_depotnummern;
			}
			set
			{
				m_depotnummern = value;
			}
		}
		
		/// <summary>
		/// Kept as a string, so no number format is checked on reading or writing.
		/// </summary>
		private string m_WertsteigerungsSatz = null;
		[System.Xml.Serialization.XmlElementAttribute("WertsteigerungsSatz")]
		public string WertsteigerungsSatz
		{
			get { return m_WertsteigerungsSatz; }
			set { m_WertsteigerungsSatz = value; }
		}
		
		private System.Collections.Generic.List<string> m_anteilWkn = null;
		[System.Xml.Serialization.XmlElementAttribute("AnteilWKN")]
		public System.Collections.Generic.List<string> AnteilWKN
		{
			get { return m_anteilWkn; }
			set { m_anteilWkn = value; }
		}
	}
	
	/// <summary>
	/// Turns one string into element text. The element name comes from the property that holds it,
	/// such as Depot in LebenSpez.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.versicherer.example/host/leben-meltenex")]
	public class DepotCl {
		
    	private string m_depotnummer;
		[System.Xml.Serialization.XmlTextAttribute()]
		public string Depotnummer
		{
			get
			{
				return m_depotnummer;
			}
			set
			{
				m_depotnummer = value;
			}
		}
	}
	
	/// <summary>
	/// Holds a list of strings written as repeated AnteilWKN elements, the same element name that
	/// LebenSpez.AnteilWKN uses.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.versicherer.example/host/leben-meltenex")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class DepotWerte {
		
    	private System.Collections.Generic.List<string> depotAnteilWKNs;
		[System.Xml.Serialization.XmlElementAttribute("AnteilWKN")]
		public System.Collections.Generic.List<string> DepotAnteilWKNs
		{
			get
			{
				return depotAnteilWKNs;
			}
			set
			{
				depotAnteilWKNs = value;
			}
		}

	}


	/// <summary>
	/// This is the only type here that declares an XmlRoot. Its namespace is the bt/meltenex one, not
	/// the host namespace used by the data classes.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.versicherer.example/bt/meltenex")]
	[System.Xml.Serialization.XmlRootAttribute("Init_Ergebnis",Namespace = "http://www.versicherer.example/bt/meltenex", IsNullable=true)]
	public class Init_Ergebnis
	{
		/// <summary>
		/// PdfListe starts as an empty list, so it is null only if set to null. Each string becomes
		/// one PdfListe element with no wrapper.
		/// </summary>
		private System.Collections.Generic.List<string> m_pdf = new System.Collections.Generic.List<string>();
		[System.Xml.Serialization.XmlElementAttribute("PdfListe")]
		public System.Collections.Generic.List<string> PdfListe
		{
			get
			{
				return m_pdf;
			}
			set
			{
				m_pdf = value;
			}
		}

		/// <summary>
		/// A null ERROR is left out of the output.
		/// </summary>
		private string m_error;
		[System.Xml.Serialization.XmlElementAttribute("ERROR")]
		public string ERROR
		{
			get { return m_error; }
			set { m_error = value; }
		}

		/// <summary>
		/// This one list backs both DruckstueckVektor, which is index 0, and DruckstueckeListe,
		/// which is the whole list. Serializing therefore writes the first entry twice: once as
		/// Druckstuecke and again as the first DruckstueckeListe element.
		/// </summary>
		private System.Collections.Generic.List<DruckstueckListe> m_drst_vektor = new System.Collections.Generic.List<DruckstueckListe>();
		[System.Xml.Serialization.XmlElementAttribute("Druckstuecke")]
		public DruckstueckListe DruckstueckVektor
		{
			get 
		    {
                // An empty list yields null, which the serializer treats as absent, so no
                // Druckstuecke element is written.
                if (m_drst_vektor.Count == 0)
				{
					return null;
				}
				else
				{
					return m_drst_vektor[0];
				}
		    }
    		set 
		    {
		        // On an empty list the setter appends; otherwise it overwrites index 0 and leaves
		        // later entries alone. Example: list [A, B], set C gives [C, B]; empty list, set C
		        // gives [C]. Setting null on an empty list stores a null entry, so Count becomes
		        // 1.
		        if (m_drst_vektor.Count == 0)
		        {
		           m_drst_vektor.Add(value);
		        }
				else
				{
					m_drst_vektor[0] = value;
				}
		    }
		}
		
		/// <summary>
		/// Each item is written as a DruckstueckeListe element. Replacing this list also changes
		/// what DruckstueckVektor returns, since both read the same field.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("DruckstueckeListe")]
		public System.Collections.Generic.List<DruckstueckListe> DruckstueckeListe
		{
			get { return m_drst_vektor; }
			set { m_drst_vektor = value; }
		}

		/// <summary>
		/// Follows the same stream steps as GrundDaten.ToXMLString. Because of the XmlRoot
		/// attribute, the root element is Init_Ergebnis in the bt/meltenex namespace, which matches
		/// the default namespace passed here.
		/// </summary>
		public string ToXML()
		{
			System.Xml.Serialization.XmlSerializer ser;
			ser = new System.Xml.Serialization.XmlSerializer(typeof(SYRIVO.MELTENEX.Init_Ergebnis), "http://www.versicherer.example/bt/meltenex");

			System.IO.MemoryStream stm = new System.IO.MemoryStream();
			ser.Serialize(stm, this);
			System.IO.StreamReader stmReader = new System.IO.StreamReader(stm);

			stmReader.BaseStream.Seek( 0, System.IO.SeekOrigin.Begin );

			string strXML = stmReader.ReadToEnd();
			return strXML;
		}
		
		
		/// <summary>
		/// Parses the string into an XmlDocument first. This rejects malformed input, since LoadXml
		/// throws XmlException, and it keeps the DOM for the Druckstuecke check after
		/// deserializing. With XmlResolver set to null, the document fetches no external DTDs or
		/// entities. The serializer gets no default namespace and relies on the XmlRoot attribute,
		/// so the root must be Init_Ergebnis in the bt/meltenex namespace, or Deserialize throws
		/// InvalidOperationException.
		/// </summary>
		public static Init_Ergebnis FromXMLString(string _strXML)
		{
			System.Xml.Serialization.XmlSerializer ser;
			System.Xml.XmlReader rdr;
			
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.XmlResolver = null;
		    doc.LoadXml(_strXML);
		    // The serializer reads from a fresh reader over the document's own text, while the
		    // parsed document stays available for the check below.
		    rdr = System.Xml.XmlReader.Create(new System.IO.StringReader(doc.OuterXml));
				
			ser = new System.Xml.Serialization.XmlSerializer(typeof(SYRIVO.MELTENEX.Init_Ergebnis));
			
			SYRIVO.MELTENEX.Init_Ergebnis strctResult = null;
			
			strctResult = (SYRIVO.MELTENEX.Init_Ergebnis)ser.Deserialize(rdr);			
			// The "Druckstuecke" element already added the first entry, which "DruckstueckeListe" repeats.
			if (doc.DocumentElement["Druckstuecke", "http://www.versicherer.example/bt/meltenex"] != null && strctResult.DruckstueckeListe != null && strctResult.DruckstueckeListe.Count > 1)
			{
				// Example: Druckstuecke A followed by DruckstueckeListe A and B reads as [A, A,
				// B], and dropping index 0 gives [A, B]. The check needs the Druckstuecke child,
				// because input with only DruckstueckeListe elements duplicates nothing. It also
				// needs Count above 1, so input with Druckstuecke alone keeps its single entry.
				// The indexer looks only at direct children of the root in that namespace.
				strctResult.DruckstueckeListe.RemoveAt(0);
			}
			return strctResult;
		}
	}
}
