/*
 * Defines the request-side XML structures of the MELTENEX interface: persons, the request wrapper
 * AnfrageDaten, tariff data for non-life lines with its optional line-specific substructures, and
 * helper rows for cost and contribution tables. Every property maps to an XML element through
 * XmlSerializer attributes, so element names and property types fix the wire format. Dates travel
 * as formatted strings that are parsed with fixed patterns, so a value in the wrong format fails
 * at deserialization. AnfrageDaten and NichtLVDaten can turn themselves into XML text, and
 * AnfrageDaten can also be built back from a string. Substructures left null are simply left out
 * of the XML.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;


namespace SYRIVO.MELTENEX
{
	#region Eingabe
	/// <summary>
    /// Structur für eine C_Person
    /// </summary>
    [System.Serializable()]
	[DesignerCategory("code")]
    [DebuggerStepThrough()]
    [XmlType(AnonymousType = true, Namespace = "http://www.versicherer.example/host/leben-meltenex")]
    public class C_Person
    {
		private string m_Name;
		private string m_Vorname;
		private string m_Nachname;
		private System.DateTime m_Geburtsdatum;
        private ushort m_ArtID;
		private decimal m_Beitrag=(decimal)0.00;

		/// <summary>
		/// Exposed as text in day.month.four-digit-year form, for example "07.03.1980" maps to 7
		/// March 1980. Any other format makes ParseExact throw a FormatException while the XML is
		/// being read. If the date was never set, the getter returns "01.01.0001", the text of
		/// DateTime's default value.
		/// </summary>
		[XmlElementAttribute("Geburtsdatum")]
        public string Geburtsdatum
        { get {
			return m_Geburtsdatum.ToString("dd.MM.yyyy");	
		}
          set{
              m_Geburtsdatum=DateTime.ParseExact(value,"dd.MM.yyyy",null);
          }
        }
        /// <summary>
        /// Accepts any ParseExact pattern, for example "yyyyMMdd", so callers with differently
        /// formatted input do not need to reformat it. Output through Geburtsdatum still uses the
        /// dotted form.
        /// </summary>
        public void Set_Geburtsdatum(string _Geburtsdatum, string _format) {
            m_Geburtsdatum = DateTime.ParseExact(_Geburtsdatum,_format ,null);
        }
	
		[XmlElementAttribute("Name_Gesamt")]
		public string Name_Gesamt
		{ get { return m_Name;}
			set {m_Name=value;}
		}
		[XmlElementAttribute("Vorname")]
		public string Vorname
		{ get { return m_Vorname;}
			set {m_Vorname=value;}
		}
		[XmlElementAttribute("Nachname")]
		public string Nachname
		{ get { return m_Nachname;}
			set {m_Nachname=value;}
		}
		/// <summary>
		/// A decimal, so XmlSerializer writes and reads it culture-invariantly with a dot as the
		/// decimal separator.
		/// </summary>
		[XmlElementAttribute("Beitrag")]
		public decimal Beitrag
		{ get {return m_Beitrag;}
			set {m_Beitrag=value;}
		}
		[XmlElementAttribute("ArtID")]
		public ushort ArtID
		{ get { return m_ArtID;}
			set {m_ArtID=value;}
		}
	}

	/// <summary>
	/// Anfrage mit den Grunddaten
	/// </summary>
	[System.Serializable()]
	[XmlType(AnonymousType = true, Namespace = "http://www.versicherer.example/host/leben-meltenex")]
	[XmlRoot("Bereich", Namespace = "http://www.versicherer.example/host/leben-meltenex", IsNullable = false)]
	public class AnfrageDaten
	{
		const string _namespace = "http://www.versicherer.example/host/leben-meltenex";
		/// <summary>
		/// Null after the parameterless constructor, which XmlSerializer uses. It is filled either
		/// by the sized constructor or by deserialization.
		/// </summary>
		private GrundDaten[] m_grundDaten;

		/// <summary>
		/// Creates _anzahl empty (null) slots, to be filled through the indexer.
		/// </summary>
		public AnfrageDaten(int _anzahl)
		{
			m_grundDaten = new GrundDaten[_anzahl];
		}
		public AnfrageDaten()
		{
		}
		/// <summary>
		/// Delegates to the array's own enumerator, so it throws if the array was never assigned.
		/// </summary>
		public virtual IEnumerator GetEnumerator()
		{
			return m_grundDaten.GetEnumerator();
		}
		/// <summary>
		/// Each GrundDaten is written as its own repeated _XML-ANFRAGE element directly under
		/// Bereich, with no wrapping element around the array.
		/// </summary>
		[XmlElementAttribute("_XML-ANFRAGE")]
		public GrundDaten[] GrundDatenArray
		{ get { return m_grundDaten;}
			set { m_grundDaten=value;}
		}
		/// <summary>
		/// No bounds handling of its own: an index outside the array throws
		/// IndexOutOfRangeException and a missing array throws NullReferenceException.
		/// </summary>
		public GrundDaten this[int index]
		{ get { return m_grundDaten[index];}
			set { m_grundDaten[index]=value;}
		}
		/// <summary>
		/// Creates or truncates the target file and writes the serializer's default encoding. The
		/// stream is closed even if serialization throws.
		/// </summary>
		public void ToXMLFile(string _strXMLDatei)
		{
			XmlSerializer ser;
			FileStream fs = new FileStream(_strXMLDatei, FileMode.Create);
			try
			{
				ser = new XmlSerializer(typeof(AnfrageDaten), _namespace);
				// Serialisierung der Nachricht
				ser.Serialize(fs, this);
			}
			finally
			{
				fs.Close();
			}
		}
		public string ToXMLString()
		{
			XmlSerializer ser;
			MemoryStream ms = new MemoryStream();
			ser = new XmlSerializer(typeof(AnfrageDaten), _namespace);
			// Serialisierung der Nachricht
			ser.Serialize(ms, this);
			StreamReader readMe = new StreamReader(ms);
			readMe.BaseStream.Seek(0, SeekOrigin.Begin);
			return readMe.ReadToEnd();
		}
		/// <summary>
		/// The string is parsed twice, once into an XmlDocument and once by the serializer through
		/// a separate reader.
		/// </summary>
		public static AnfrageDaten FromXMLString(string _strXML)
		{
			XmlSerializer ser;
			XmlReader xmlreader = XmlReader.Create(new StringReader(_strXML));
			// The resolver is null, so loading resolves no external entities or DTDs. Malformed
			// input fails here with an XmlException before deserialization starts.
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(_strXML);
			ser = new XmlSerializer(typeof(AnfrageDaten), _namespace);
			return (AnfrageDaten)ser.Deserialize(xmlreader);
		}
	}
    #endregion
    #region Spezifische Structuren
	
	/// <summary>
	/// Tarifdaten außerhalb der Lebensversicherung
	/// </summary>
	[System.Serializable()]
	[DebuggerStepThrough()]
	[XmlRoot("Tarif", Namespace = "http://www.versicherer.example/host/leben-meltenex", IsNullable = false)]
	[XmlType(AnonymousType = true, Namespace = "http://www.versicherer.example/host/leben-meltenex")]
	public class NichtLVDaten
	{
		/// <summary>
		/// Only the name, the numeric indexes and the start value are plain fields. Each remaining
		/// field is an optional line-specific block.
		/// </summary>
		private string m_TarifName;
		private int m_TarifID;
		private int m_TarifartID;
		private int m_KGID;
		private int m_KATID;
		private int m_TarifAddID;
		private ulong m_versbeginn;
		private int m_PersonIndex;
		private string m_AbschlussAgenturNummer;
		private KFZSpez m_kfz;
		private KVSpez m_kv;
		private UnfallSpez m_spez_unf;
		private BHVSpez m_spez_bhv;
		private PHVSpez m_spez_phv;
		private GGSpez m_spez_gg;
		private GGPSpez m_spez_ggp;
		private MVVSpez m_spez_mvv;
		private VHSpez m_spez_vh;
		private VGSpez m_spez_vg;
		private UmweltSpez m_spez_umw;
		private GHVSpez m_spez_ghv;
		private HUGHVSpez m_spez_hughv;
		private BauherrenSpez m_spez_bauspez;
		private EBUSpez m_spez_ebu;
		private HHGlasSpez m_spez_hhGlas;
		private ElektronikSpez _spez_elektronik;
		private SolarSpez _spez_solar;
		private CalneDexSpezTALNETIX _spez_calnedex;

		/// <summary>
		/// Like every substructure below, the block is written only when it is not null. On
		/// reading, an element missing from the XML leaves the property null.
		/// </summary>
		[XmlElementAttribute("CalneDexTALNETIX-Spezis")]
		public CalneDexSpezTALNETIX Spez_calnedex
		{ get { return _spez_calnedex;}
			set { _spez_calnedex=value;}
		}
		[XmlElementAttribute("Tarif_Name")]
		public string TarifName
		{ get { return m_TarifName;}
			set { m_TarifName=value;}
		}
		[XmlElementAttribute("Tarif_Index")]
		public int TarifID
		{ get { return m_TarifID;}
			set { m_TarifID=value;}
		}
		[XmlElementAttribute("Tarifart_Index")]
		public int TarifArtID
		{ get { return m_TarifartID;}
			set { m_TarifartID=value;}
		}
		[XmlElementAttribute("KG_Index")]
		public int KGID
		{ get { return m_KGID;}
			set { m_KGID=value;}
		}
		[XmlElementAttribute("KAT_Index")]
		public int KATID
		{ get { return m_KATID;}
			set { m_KATID=value;}
		}
		[XmlElementAttribute("TarifAddart_Index")]
		public int TarifAddArtID
		{ get { return m_TarifAddID;}
			set { m_TarifAddID=value;}
		}
		[XmlElementAttribute("Versicherungsbeginn")]
		public ulong Versicherungsbeginn
		{ get { return m_versbeginn;}
			set { m_versbeginn=value;}
		}
		[XmlElementAttribute("Person_Index")]
		public int Person_Index
		{ get { return m_PersonIndex;}
			set { m_PersonIndex=value;}
		}
		[XmlElementAttribute("Abschluss-Agentur")]
		public string AbschlussAgenturNummer
		{ get { return m_AbschlussAgenturNummer;}
			set { m_AbschlussAgenturNummer=value;}
		}
		[XmlElementAttribute("KFZ-Spezis")]
		public KFZSpez Kfz_Spezial
		{ get { return m_kfz;}
			set { m_kfz=value;}
		}
		[XmlElementAttribute("KV-Spezis")]
		public KVSpez KV_Spezial
		{ get { return m_kv;}
			set { m_kv=value;}
		}
		[XmlElementAttribute("UNFALL-Spezis")]
		public UnfallSpez Unfall_Spezial
		{ get { return m_spez_unf;}
			set { m_spez_unf=value;}
		}
		[XmlElementAttribute("BHV-Spezis")]
		public BHVSpez BHV_Spezial
		{ get { return m_spez_bhv;}
			set { m_spez_bhv=value;}
		}
		[XmlElementAttribute("VH-Spezis")]
		public VHSpez VH_Spezial
		{ get { return m_spez_vh;}
			set { m_spez_vh=value;}
		}
		[XmlElementAttribute("VG-Spezis")]
		public VGSpez VG_Spezial
		{ get { return m_spez_vg;}
			set { m_spez_vg=value;}
		}
		[XmlElementAttribute("GG-Spezis")]
		public GGSpez GG_Spezial
		{ get { return m_spez_gg;}
			set { m_spez_gg=value;}
		}
		[XmlElementAttribute("GGP-Spezis")]
		public GGPSpez GGP_Spezial
		{ get { return m_spez_ggp;}
			set { m_spez_ggp=value;}
		}
		[XmlElementAttribute("MVV-Spezis")]
		public MVVSpez MVV_Spezial
		{ get { return m_spez_mvv;}
			set { m_spez_mvv=value;}
		}
		[XmlElementAttribute("PHV-Spezis")]
		public PHVSpez PHV_Spezial
		{ get { return m_spez_phv;}
			set { m_spez_phv=value;}
		}
		[XmlElementAttribute("UHV-Spezis")]
		public UmweltSpez Umwelt_Spezis
		{ get { return m_spez_umw;}
			set { m_spez_umw=value;}
		}
		[XmlElementAttribute("GHV-Spezis")]
		public GHVSpez GHV_Spezis
		{ get { return m_spez_ghv;}
			set { m_spez_ghv=value;}
		}
		[XmlElementAttribute("HUGHV-Spezis")]
		public HUGHVSpez HUGHV_Spezis
		{ get { return m_spez_hughv;}
			set { m_spez_hughv=value;}
		}
		[XmlElementAttribute("BAUHERREN-Spezis")]
		public BauherrenSpez Bauherren_Spezis
		{ get { return m_spez_bauspez;}
			set { m_spez_bauspez=value;}
		}
		[XmlElementAttribute("EBU-Spezis")]
		public EBUSpez EBU_Spezis
		{ get { return m_spez_ebu;}
			set { m_spez_ebu=value;}
		}
		[XmlElementAttribute("HAUSHALTGLAS-Spezis")]
		public HHGlasSpez HHglas_Spezis
		{ get { return m_spez_hhGlas;}
			set { m_spez_hhGlas=value;}
		}
		[XmlElementAttribute("ELEKTRONIK-Spezis")]
		public ElektronikSpez Spez_Elektronik
		{ get { return _spez_elektronik;}
			set { _spez_elektronik=value;}
		}
		[XmlElementAttribute("SOLAR-Spezis")]
		public SolarSpez Spez_Solar
		{ get { return _spez_solar;}
			set { _spez_solar=value;}
		}
		/// <summary>
		/// Serializes into memory and rewinds before reading, otherwise ReadToEnd would return
		/// nothing. The result starts with an XML declaration and has the Tarif root.
		/// </summary>
		public string ToXML()
		{
			XmlSerializer ser;
			MemoryStream ms = new MemoryStream();
			ser = new XmlSerializer(typeof(NichtLVDaten), "http://www.versicherer.example/host/leben-meltenex");
			// Serialisierung der Nachricht
			ser.Serialize(ms, this);
			StreamReader readMe = new StreamReader(ms);
			readMe.BaseStream.Seek(0, SeekOrigin.Begin);
			return readMe.ReadToEnd();
		}
		/// <summary>
		/// Returns the tariff name, which may be null if it was never set.
		/// </summary>
		public override string ToString()
		{
			return TarifName;
		}
	}

	#region Erweiterte Kosten
	/// <summary>
	/// Kostenentwicklung einer versicherten Person
	/// </summary>
	[System.Serializable()]
	[DebuggerStepThrough()]
	[XmlType(Namespace = "http://www.versicherer.example/namespace/intern")]
	public class KostenentwicklungDaten
	{
		/// <summary>
		/// The class has no XmlElement attributes, so its elements take the property names and lie
		/// in the intern namespace that XmlType declares.
		/// </summary>
		private string m_versichertePerson;
		private int m_zurPersonID;
		private string m_tarife;
		private decimal m_einmalig;
		private bool m_einmaligSpecified;
		private decimal m_laufend;
		private bool m_laufendSpecified;
		private decimal m_verwaltung;

		public string VersichertePerson
		{ get { return m_versichertePerson;}
			set { m_versichertePerson=value;}
		}
		public int ZurPersonID
		{ get { return m_zurPersonID;}
			set { m_zurPersonID=value;}
		}
		public string Tarife
		{ get { return m_tarife;}
			set { m_tarife=value;}
		}
		public decimal Einmalig
		{ get { return m_einmalig;}
			set { m_einmalig=value;}
		}
		public decimal Laufend
		{ get { return m_laufend;}
			set { m_laufend=value;}
		}
		public decimal Verwaltung
		{ get { return m_verwaltung;}
			set { m_verwaltung=value;}
		}
	}
	/// <summary>
	/// Beitragsentwicklung einer versicherten Person
	/// </summary>
	[System.Serializable()]
	[XmlType(Namespace = "http://www.versicherer.example/namespace/intern")]
	[DebuggerStepThrough()]
	public class BeitragsentwicklungDaten
	{
		private string m_versichertePerson;
		private int m_zurPersonID;
		private bool m_zurPersonIDSpecified;
		/// <summary>
		/// Both tables are optional references: a null table produces no element.
		/// </summary>
		private BeitragsentwicklungTabelle m_tariftabelle;
		private BeitragsentwicklungTabelle m_referenztabelle;

		public string VersichertePerson
		{ get { return m_versichertePerson;}
			set { m_versichertePerson=value;}
		}
		public int ZurPersonID
		{ get { return m_zurPersonID;}
			set { m_zurPersonID=value;}
		}
		public BeitragsentwicklungTabelle Tariftabelle
		{ get { return m_tariftabelle;}
			set { m_tariftabelle=value;}
		}
		public BeitragsentwicklungTabelle Referenztabelle
		{ get { return m_referenztabelle;}
			set { m_referenztabelle=value;}
		}
	}
	/// <summary>
	/// Zeile einer Beitragsentwicklungstabelle
	/// </summary>
	[System.Serializable()]
	[DebuggerStepThrough()]
	[XmlType(Namespace = "http://www.versicherer.example/namespace/intern")]
	public class BeitragsentwicklungTabelleBaustein
	{
		private int m_jahr;
		private decimal[] m_beitrag;

		public int Jahr
		{ get { return m_jahr;}
			set { m_jahr=value;}
		}
		/// <summary>
		/// Every value becomes its own Beitrag element inside the row, one after another, so a row
		/// with three amounts writes Jahr followed by three Beitrag elements.
		/// </summary>
		[XmlElementAttribute("Beitrag")]
		public decimal[] Beitrag
		{ get { return m_beitrag;}
			set { m_beitrag=value;}
		}
	}
	#endregion
	#region  KV Spez
	/// <summary>
	/// Substruktur für Krankenvollversicherung PIB/MELTENEX
	/// </summary>
	[System.Serializable()]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    [XmlType(AnonymousType = true, Namespace = "http://www.versicherer.example/host/leben-meltenex")]
    public class KVSpez
	{
		/// <summary>
		/// The deductible and the reimbursement rates are kept as plain text, so the XML carries
		/// them unchanged and nothing checks or converts them.
		/// </summary>
		private string m_anwartschaft;
		private string m_SB;
		private ushort m_karenz;
		private string m_ErstattungsSatz;
		private string m_ErstattungsSatzAmb;
		private string m_ErstattungsSatzSta;
		private bool m_Substitutiv;
		private int m_tarifjahr;

		[XmlElementAttribute("Anwartschaft")]
		public string Anwartschaft
		{ get{ return m_anwartschaft;}
			set{m_anwartschaft=value;}
		}
		[XmlElementAttribute("Selbstbehalt")]
		public string Selbstbehalt
		{ get { return m_SB;}
			set{m_SB=value;}
		}
		[XmlElementAttribute("ErstattungsSatz")]
		public string ErstattungsSatz
		{ get{return m_ErstattungsSatz;}
			set{m_ErstattungsSatz=value;}
		}
		[XmlElementAttribute("ErstattungsSatzAmb")]
		public string ErstattungsSatzAmb
		{ get{return m_ErstattungsSatzAmb;}
			set{m_ErstattungsSatzAmb=value;}
		}
		[XmlElementAttribute("ErstattungsSatzSta")]
		public string ErstattungsSatzSta
		{ get{return m_ErstattungsSatzSta;}
			set{m_ErstattungsSatzSta=value;}
		}
		/// <summary>
		/// Stored as ushort, so only 0 to 65535 is accepted: a negative or larger value in the XML
		/// fails at deserialization.
		/// </summary>
		[XmlElementAttribute("Karenz")]
		public ushort Karenz
		{ get { return m_karenz;}
			set { m_karenz=value;}
		}
		[XmlElementAttribute("Substitutiv")]
		public bool Substitutiv
		{ get { return m_Substitutiv;}
			set { m_Substitutiv=value;}
		}
		[XmlElementAttribute("Tarifjahr")]
		public int Tarifjahr
		{ get { return m_tarifjahr;}
			set { m_tarifjahr=value;}
		}
	}
    #endregion
    #region PIB Interface-Structs
    /// <summary>
	/// liefert die PIB-Teilstränge zurück
	/// </summary>
	[System.Serializable()]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    [XmlType(AnonymousType = true, Namespace = "http://www.versicherer.example/host/leben-meltenex")]
    public class C_PIB
    {
		private ushort m_katindex;
		private string m_Beitrag;
		/// <summary>
		/// Defaults to "EUR", so the Waehrung element is written with that value even when no
		/// caller sets it.
		/// </summary>
		private string m_Waehrung = "EUR";
		private string m_sub;
		private string m_Laufzeit;
		private string m_Faelligkeit;
		private System.DateTime m_Versicherungsbeginn;

		[XmlElementAttribute("KAT_Index")]
		public ushort KAT_Index
		{ get { return m_katindex;}
			set { m_katindex=value;}
		}
		[XmlElementAttribute("Beitrag")]
		public string Beitrag
		{ get { return m_Beitrag;}
			set { m_Beitrag=value;}
		}
		[XmlElementAttribute("Waehrung")]
		public string Waehrung
		{ get { return m_Waehrung;}
			set { m_Waehrung=value;}
		}
		[XmlElementAttribute("Faelligkeit")]
		public string Faelligkeit
		{ get { return m_Faelligkeit;}
			set { m_Faelligkeit=value;}
		}
		[XmlElementAttribute("Sub")]
		public string Sub
		{ get { return m_sub;}
			set { m_sub=value;}
		}
		[XmlElementAttribute("Laufzeit")]
		public string Laufzeit
		{ get { return m_Laufzeit;}
			set { m_Laufzeit=value;}
		}
		/// <summary>
		/// Text in the eight-digit form year, month, day with no separators. Any other text throws
		/// a FormatException on set, and an unset value is returned as "00010101".
		/// </summary>
		[XmlElementAttribute("Versicherungsbeginn")]
		public string Versicherungsbeginn
		{ get { return m_Versicherungsbeginn.ToString("yyyyMMdd");}
			set {m_Versicherungsbeginn=DateTime.ParseExact(value,"yyyyMMdd",null);}
		}
	}
    /// <summary>
	/// Struct um PIBs darzustellen
	/// </summary>
	[System.Serializable()]
    [DesignerCategory("code")]
    [DebuggerStepThrough()]
    [XmlType(AnonymousType = true, Namespace = "http://www.versicherer.example/host/leben-meltenex")]
    public class C_PIBs
    {
		private C_PIB[] m_pibs;
		/// <summary>
		/// Each C_PIB is written as a repeated PIB element with no wrapper. A null array writes no
		/// PIB element.
		/// </summary>
		[XmlElementAttribute("PIB")]
		public C_PIB[] Produktinfos
		{ get{ return m_pibs;}
			set { m_pibs=value;}
		}
	}
    #endregion
    #endregion
}
