/*
 * Defines XML- and data-contract-serializable model classes in one XML namespace: integer and
 * value-list question/answer pairs, an entry pairing text with an integer and an ID, version
 * details, an accompanying sheet, and two document-related extensions. Every class has a
 * parameterless constructor that leaves its fields null, and a bool constructor that calls
 * Initialize when passed true. Initialize fills most members with fixed values and builds nested
 * objects through their own bool constructors, so one call populates a whole object tree.
 * Validated string setters check new values with a static IsValid method and throw the exception
 * it returns. List getters create an empty list on first read.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    // Integer answer to a question. It carries a nullable number and an optional value-with-ID
    // object. Both are serialized into the zendelio-allgemein XML namespace.
    [Serializable]
    [DataContract]
    [XmlType(TypeName="AntwortGanzzahl",Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]

	#region Klasse BT_AntwortGanzzahl
	public class BT_AntwortGanzzahl: BT_Antwort
    {
    	#region Privates Datenfeld Zahl
    	/// <summary>
    	/// Backing field for Zahl; null means no number, which the XmlSerializer writes as a nil
    	/// element because the property is marked IsNullable=true.
    	/// </summary>
    	[XmlIgnore]
    	private int? m_Zahl;
    	#endregion
    	#region Privates Datenfeld WertMitID
    	[XmlIgnore]
    	private BT_WertMitID m_WertMitID;
    	#endregion
    	
    	#region Konstruktoren
    	/// <summary>
    	/// Parameterless constructor, which the XmlSerializer needs; both fields stay null until
    	/// something sets them.
    	/// </summary>
    	public BT_AntwortGanzzahl() : base()
    	{
    	}
    	/// <summary>
    	/// The base constructor runs first, then Initialize runs only for true; with false, this
    	/// class's fields stay null exactly as in the parameterless constructor.
    	/// </summary>
    	public BT_AntwortGanzzahl(bool _initFlag): base(_initFlag)
    	{
    		if (_initFlag == true) {
    				Initialize();
    		}
    	}
    	#endregion
        
        #region Eigenschaft Zahl
        /// <summary>
        /// With IsNullable=true, a null Zahl still produces a Zahl element marked xsi:nil="true"
        /// rather than being left out, so a reader can tell "no number" from a missing element.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName="Zahl",IsNullable=true,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public int? Zahl
        {
        	get
        	{
                return m_Zahl;
        	}
        	set
        	{
				m_Zahl = value; 
			}
        }
        #endregion

        #region Eigenschaft WertMitID
        /// <summary>
        /// Unlike the list properties below, this getter does not create anything, so on an
        /// instance built without initialization it returns null; with IsNullable=false, a null
        /// reference is simply omitted from the XML.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName="WertMitID",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_NichtOeffentlich()]
        public BT_WertMitID WertMitID
        {
        	get
        	{
                return m_WertMitID;
        	}
        	set
        	{
				m_WertMitID = value; 
			}
        }
        #endregion

        #region Initialisieren
        /// <summary>
        /// Overwrites both members regardless of their current values: Zahl becomes 1 and WertMitID
        /// gets a new BT_WertMitID built with true, which initializes its own members in turn.
        /// </summary>
        public override void Initialize()
        {
        		Zahl = 1;
    			WertMitID = new BT_WertMitID(true);
        }
        #endregion
    }
	#endregion
}
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    // Integer question: holds its own number, a nested integer answer and a list of value-with-ID
    // entries, all in the same namespace as the answer type above.
    [Serializable]
    [DataContract]
    [XmlType(TypeName="FrageGanzzahl",Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]

	#region Klasse BT_FrageGanzzahl
	public class BT_FrageGanzzahl: BT_EinfacheFrage
    {
    	#region Privates Datenfeld Zahl
    	[XmlIgnore]
    	private int? m_Zahl;
    	#endregion
    	#region Privates Datenfeld AntwortGanzzahl
    	[XmlIgnore]
    	private BT_AntwortGanzzahl m_AntwortGanzzahl;
    	#endregion
    	#region Privates Datenfeld WertMitID
    	[XmlIgnore]
    	private BT_List<BT_WertMitID> m_WertMitID;
    	#endregion
    	
    	#region Konstruktoren
    	public BT_FrageGanzzahl() : base()
    	{
    	}
    	/// <summary>
    	/// Same pattern as the other classes: the base constructor completes before Initialize
    	/// fills the members below, and only when _initFlag is true.
    	/// </summary>
    	public BT_FrageGanzzahl(bool _initFlag): base(_initFlag)
    	{
    		if (_initFlag == true) {
    				Initialize();
    		}
    	}
    	#endregion
        
        #region Eigenschaft Zahl
        [DataMember]
        [XmlElement(ElementName="Zahl",IsNullable=true,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public int? Zahl
        {
        	get
        	{
                return m_Zahl;
        	}
        	set
        	{
				m_Zahl = value; 
			}
        }
        #endregion

        #region Eigenschaft AntwortGanzzahl
        /// <summary>
        /// Holds a full BT_AntwortGanzzahl, so the answer is serialized as a nested AntwortGanzzahl
        /// element inside the question; the getter may return null if nothing was assigned.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName="AntwortGanzzahl",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_NichtOeffentlich()]
        public BT_AntwortGanzzahl AntwortGanzzahl
        {
        	get
        	{
                return m_AntwortGanzzahl;
        	}
        	set
        	{
				m_AntwortGanzzahl = value; 
			}
        }
        #endregion

        #region Eigenschaft WertMitID
        [DataMember]
        [XmlElement(ElementName="WertMitID",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_WertMitID> WertMitID
        {
        	// The getter never returns null: if the field is null, including after the setter
        	// stored null, the next read replaces it with an empty list, so callers can Add
        	// without checking first.
        	get
        	{
				if(m_WertMitID == null)
				{
					m_WertMitID = new BT_List<BT_WertMitID>();
				}
				return m_WertMitID;
        	}
        	set
        	{
				m_WertMitID = value; 
			}
        }
        #endregion

        #region Initialisieren
        /// <summary>
        /// Builds a three-level tree: Zahl is 1; the answer is created with true, so its own Zahl
        /// is 1 and its WertMitID is initialized; then the list gets exactly one initialized entry.
        /// After new BT_FrageGanzzahl(true), WertMitID.Count is 1.
        /// </summary>
        public override void Initialize()
        {
        		Zahl = 1;
    			AntwortGanzzahl = new BT_AntwortGanzzahl(true);
    			// Assigning a fresh list before adding means that calling Initialize again yields
    			// one entry instead of appending to whatever list was there before.
    			WertMitID= new BT_List<BT_WertMitID> ();
    			WertMitID.Add(new BT_WertMitID(true));
        }
        #endregion
    }
	#endregion
}
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    // Value-list answer: stores the chosen entries as a list of text-with-integer items; it has no
    // single-value field.
    [Serializable]
    [DataContract]
    [XmlType(TypeName="AntwortWertelisteMitGanzzahl",Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]

	#region Klasse BT_AntwortWertelisteMitGanzzahl
	public class BT_AntwortWertelisteMitGanzzahl: BT_Antwort
    {
    	#region Privates Datenfeld Listeneintrag
    	[XmlIgnore]
    	private BT_List<BT_TextMitGanzzahl> m_Listeneintrag;
    	#endregion
    	
    	#region Konstruktoren
    	public BT_AntwortWertelisteMitGanzzahl() : base()
    	{
    	}
    	public BT_AntwortWertelisteMitGanzzahl(bool _initFlag): base(_initFlag)
    	{
    		if (_initFlag == true) {
    				Initialize();
    		}
    	}
    	#endregion
        
        #region Eigenschaft Listeneintrag
        [DataMember]
        [XmlElement(ElementName="Listeneintrag",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_TextMitGanzzahl> Listeneintrag
        {
        	get
        	{
				// Lazy creation as in the other list getters; a null stored through the setter
				// becomes an empty list on the next read.
				if(m_Listeneintrag == null)
				{
					m_Listeneintrag = new BT_List<BT_TextMitGanzzahl>();
				}
				return m_Listeneintrag;
        	}
        	set
        	{
				m_Listeneintrag = value; 
			}
        }
        #endregion

        #region Initialisieren
        /// <summary>
        /// Replaces any existing list with a new one holding a single BT_TextMitGanzzahl built with
        /// true, so that entry carries Text "Test", Wert 1 and TechnischeID "Test".
        /// </summary>
        public override void Initialize()
        {
    			Listeneintrag= new BT_List<BT_TextMitGanzzahl> ();
    			Listeneintrag.Add(new BT_TextMitGanzzahl(true));
        }
        #endregion
    }
	#endregion
}
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    // Value-list question: MoeglicherWert holds the offered entries and
    // AntwortWertelisteMitGanzzahl holds the answer; the two lists are separate objects with no
    // link enforced between them.
    [Serializable]
    [DataContract]
    [XmlType(TypeName="FrageWertelisteMitGanzzahl",Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]

	#region Klasse BT_FrageWertelisteMitGanzzahl
	public class BT_FrageWertelisteMitGanzzahl: BT_EinfacheFrage
    {
    	#region Privates Datenfeld MoeglicherWert
    	[XmlIgnore]
    	private BT_List<BT_TextMitGanzzahl> m_MoeglicherWert;
    	#endregion
    	#region Privates Datenfeld AntwortWertelisteMitGanzzahl
    	[XmlIgnore]
    	private BT_AntwortWertelisteMitGanzzahl m_AntwortWertelisteMitGanzzahl;
    	#endregion
    	
    	#region Konstruktoren
    	public BT_FrageWertelisteMitGanzzahl() : base()
    	{
    	}
    	public BT_FrageWertelisteMitGanzzahl(bool _initFlag): base(_initFlag)
    	{
    		if (_initFlag == true) {
    				Initialize();
    		}
    	}
    	#endregion
        
        #region Eigenschaft MoeglicherWert
        [DataMember]
        [XmlElement(ElementName="MoeglicherWert",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_TextMitGanzzahl> MoeglicherWert
        {
        	get
        	{
				// Lazy creation keeps MoeglicherWert non-null for readers even when the question
				// was built with the parameterless constructor.
				if(m_MoeglicherWert == null)
				{
					m_MoeglicherWert = new BT_List<BT_TextMitGanzzahl>();
				}
				return m_MoeglicherWert;
        	}
        	set
        	{
				m_MoeglicherWert = value; 
			}
        }
        #endregion

        #region Eigenschaft AntwortWertelisteMitGanzzahl
        [DataMember]
        [XmlElement(ElementName="AntwortWertelisteMitGanzzahl",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_NichtOeffentlich()]
        public BT_AntwortWertelisteMitGanzzahl AntwortWertelisteMitGanzzahl
        {
        	get
        	{
                return m_AntwortWertelisteMitGanzzahl;
        	}
        	set
        	{
				m_AntwortWertelisteMitGanzzahl = value; 
			}
        }
        #endregion

        #region Initialisieren
        /// <summary>
        /// The answer is built first and gets its own initialized entry; MoeglicherWert then gets a
        /// second, separate entry. The two are distinct objects with equal values, so changing one
        /// does not change the other.
        /// </summary>
        public override void Initialize()
        {
    			AntwortWertelisteMitGanzzahl = new BT_AntwortWertelisteMitGanzzahl(true);
    			MoeglicherWert= new BT_List<BT_TextMitGanzzahl> ();
    			MoeglicherWert.Add(new BT_TextMitGanzzahl(true));
        }
        #endregion
    }
	#endregion
}
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    // List entry pairing a display text with a nullable integer and an identifier; the identifier
    // is the only member validated on assignment.
    [Serializable]
    [DataContract]
    [XmlType(TypeName="TextMitGanzzahl",Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]

	#region Klasse BT_TextMitGanzzahl
	public class BT_TextMitGanzzahl: BT_Objekt
    {
    	#region Privates Datenfeld Text
    	[XmlIgnore]
    	private string m_Text;
    	#endregion
    	#region Privates Datenfeld Wert
    	[XmlIgnore]
    	private int? m_Wert;
    	#endregion
    	#region Privates Datenfeld TechnischeID
    	[XmlIgnore]
    	private string m_TechnischeID;
    	#endregion
    	
    	#region Konstruktoren
    	public BT_TextMitGanzzahl() : base()
    	{
    	}
    	public BT_TextMitGanzzahl(bool _initFlag): base(_initFlag)
    	{
    		if (_initFlag == true) {
    				Initialize();
    		}
    	}
    	#endregion
        
        #region Eigenschaft Text
        /// <summary>
        /// Text has no setter check; with IsNullable=false, a null Text is omitted from the XML
        /// instead of written as nil.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName="Text",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public string Text
        {
        	get
        	{
                return m_Text;
        	}
        	set
        	{
				m_Text = value; 
			}
        }
        #endregion

        #region Eigenschaft Wert
        [DataMember]
        [XmlElement(ElementName="Wert",IsNullable=true,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public int? Wert
        {
        	get
        	{
                return m_Wert;
        	}
        	set
        	{
				m_Wert = value; 
			}
        }
        #endregion

        #region Eigenschaft TechnischeID
        /// <summary>
        /// The annotation requires at least one character; the setter below enforces whatever
        /// BT_ST_ID.IsValid checks.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName="TechnischeID",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_Valid(MinLaenge = "1")]
        public string TechnischeID
        {
        	get
        	{
                return m_TechnischeID;
        	}
        	// The check is skipped when the new value equals the stored one or is null, so null
        	// can always clear the field and repeating an assignment never throws. Otherwise a
        	// failing IsValid throws its exception before the assignment, so the old value
        	// remains.
        	set
        	{
				BT_Exception bt_ex;
				if((m_TechnischeID != value) && (value != null) && (!BT_ST_ID.IsValid(value, out bt_ex)))
				{
					throw bt_ex;
				}	
				m_TechnischeID = value; 
			}
        }
        #endregion

        #region Initialisieren
        /// <summary>
        /// Values go through the property setters, so "Test" passes the TechnischeID check; if that
        /// check rejected it, construction with true would throw.
        /// </summary>
        public override void Initialize()
        {
    			Text = "Test";
        		Wert = 1;
    			TechnischeID = "Test";
        }
        #endregion
    }
	#endregion
}
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    // Version details: four validated strings, an enum of unknown origin and three nullable flags,
    // where null means the value is absent and false is a real value.
    [Serializable]
    [DataContract]
    [XmlType(TypeName="InfoVersion",Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]

	#region Klasse BT_InfoVersion
	public class BT_InfoVersion: BT_Objekt
    {
    	#region Privates Datenfeld Hauptversion
    	[XmlIgnore]
    	private string m_Hauptversion;
    	#endregion
    	#region Privates Datenfeld Servicepack
    	[XmlIgnore]
    	private string m_Servicepack;
    	#endregion
    	#region Privates Datenfeld Herkunft
    	[XmlIgnore]
    	private BT_ST_Herkunft? m_Herkunft;
    	#endregion
    	#region Privates Datenfeld Direktlink
    	[XmlIgnore]
    	private bool? m_Direktlink;
    	#endregion
    	#region Privates Datenfeld Kundenrechner
    	[XmlIgnore]
    	private bool? m_Kundenrechner;
    	#endregion
    	#region Privates Datenfeld CloudErgaenzung
    	[XmlIgnore]
    	private bool? m_CloudErgaenzung;
    	#endregion
    	#region Privates Datenfeld Sonderversion
    	[XmlIgnore]
    	private string m_Sonderversion;
    	#endregion
    	#region Privates Datenfeld Hotfix
    	[XmlIgnore]
    	private string m_Hotfix;
    	#endregion
    	
    	#region Konstruktoren
    	public BT_InfoVersion() : base()
    	{
    	}
    	public BT_InfoVersion(bool _initFlag): base(_initFlag)
    	{
    		if (_initFlag == true) {
    				Initialize();
    		}
    	}
    	#endregion
        
        #region Eigenschaft Hauptversion
        [DataMember]
        [XmlElement(ElementName="Hauptversion",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "12")]
        public string Hauptversion
        {
        	get
        	{
                return m_Hauptversion;
        	}
        	// Uses the same pattern as TechnischeID: the check is skipped for null and for an
        	// unchanged value; the annotation allows 0 to 12 characters.
        	set
        	{
				BT_Exception bt_ex;
				if((m_Hauptversion != value) && (value != null) && (!BT_ST_Text012.IsValid(value, out bt_ex)))
				{
					throw bt_ex;
				}	
				m_Hauptversion = value; 
			}
        }
        #endregion

        #region Eigenschaft Servicepack
        [DataMember]
        [XmlElement(ElementName="Servicepack",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "5")]
        public string Servicepack
        {
        	get
        	{
                return m_Servicepack;
        	}
        	set
        	{
				BT_Exception bt_ex;
				// Servicepack and Hotfix share the BT_ST_Text005 validator; their annotations
				// allow at most 5 characters.
				if((m_Servicepack != value) && (value != null) && (!BT_ST_Text005.IsValid(value, out bt_ex)))
				{
					throw bt_ex;
				}	
				m_Servicepack = value; 
			}
        }
        #endregion

        #region Eigenschaft Herkunft
        [DataMember]
        [XmlElement(ElementName="Herkunft",IsNullable=true,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public BT_ST_Herkunft? Herkunft
        {
        	get
        	{
                return m_Herkunft;
        	}
        	// Herkunft has no setter check; Initialize never sets it, so an initialized instance
        	// serializes it as a nil element.
        	set
        	{
				m_Herkunft = value; 
			}
        }
        #endregion

        #region Eigenschaft Direktlink
        /// <summary>
        /// Nullable flag: null is written as xsi:nil, so "not stated" stays distinct from false.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName="Direktlink",IsNullable=true,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public bool? Direktlink
        {
        	get
        	{
                return m_Direktlink;
        	}
        	set
        	{
				m_Direktlink = value; 
			}
        }
        #endregion

        #region Eigenschaft Kundenrechner
        [DataMember]
        [XmlElement(ElementName="Kundenrechner",IsNullable=true,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public bool? Kundenrechner
        {
        	get
        	{
                return m_Kundenrechner;
        	}
        	set
        	{
				m_Kundenrechner = value; 
			}
        }
        #endregion

        #region Eigenschaft CloudErgaenzung
        [DataMember]
        [XmlElement(ElementName="CloudErgaenzung",IsNullable=true,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public bool? CloudErgaenzung
        {
        	get
        	{
                return m_CloudErgaenzung;
        	}
        	set
        	{
				m_CloudErgaenzung = value; 
			}
        }
        #endregion

        #region Eigenschaft Sonderversion
        [DataMember]
        [XmlElement(ElementName="Sonderversion",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "255")]
        public string Sonderversion
        {
        	get
        	{
                return m_Sonderversion;
        	}
        	set
        	{
				BT_Exception bt_ex;
				// Sonderversion allows up to 255 characters by its annotation, the widest limit in
				// this class.
				if((m_Sonderversion != value) && (value != null) && (!BT_ST_Text255.IsValid(value, out bt_ex)))
				{
					throw bt_ex;
				}	
				m_Sonderversion = value; 
			}
        }
        #endregion

        #region Eigenschaft Hotfix
        [DataMember]
        [XmlElement(ElementName="Hotfix",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "5")]
        public string Hotfix
        {
        	get
        	{
                return m_Hotfix;
        	}
        	set
        	{
				BT_Exception bt_ex;
				if((m_Hotfix != value) && (value != null) && (!BT_ST_Text005.IsValid(value, out bt_ex)))
				{
					throw bt_ex;
				}	
				m_Hotfix = value; 
			}
        }
        #endregion

        #region Initialisieren
        /// <summary>
        /// Sets every member except Herkunft. "Test" has four characters, which fits the
        /// 5-character annotation on Servicepack and Hotfix. The three flags start as false, not
        /// null.
        /// </summary>
        public override void Initialize()
        {
    			Hauptversion = "Test";
    			Servicepack = "Test";
        		Direktlink = false;
        		Kundenrechner = false;
        		CloudErgaenzung = false;
    			Sonderversion = "Test";
    			Hotfix = "Test";
        }
        #endregion
    }
	#endregion
}
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    // Accompanying-sheet record with a name, a number checked by its own validator, an unchecked
    // integer rate and a nullable enum type.
    [Serializable]
    [DataContract]
    [XmlType(TypeName="Antragsbegleitschein",Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]

	#region Klasse BT_Antragsbegleitschein
	public class BT_Antragsbegleitschein: BT_Objekt
    {
    	#region Privates Datenfeld Name
    	[XmlIgnore]
    	private string m_Name;
    	#endregion
    	#region Privates Datenfeld GPNummer
    	[XmlIgnore]
    	private string m_GPNummer;
    	#endregion
    	#region Privates Datenfeld Provisionssatz
    	[XmlIgnore]
    	private int? m_Provisionssatz;
    	#endregion
    	#region Privates Datenfeld ArtID
    	[XmlIgnore]
    	private BT_ST_BegleitscheinArt? m_ArtID;
    	#endregion
    	
    	#region Konstruktoren
    	public BT_Antragsbegleitschein() : base()
    	{
    	}
    	public BT_Antragsbegleitschein(bool _initFlag): base(_initFlag)
    	{
    		if (_initFlag == true) {
    				Initialize();
    		}
    	}
    	#endregion
        
        #region Eigenschaft Name
        [DataMember]
        [XmlElement(ElementName="Name",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "60")]
        public string Name
        {
        	get
        	{
                return m_Name;
        	}
        	set
        	{
				BT_Exception bt_ex;
				// The Name check uses BT_ST_Text060, matching the 0 to 60 character annotation;
				// null and unchanged values skip it.
				if((m_Name != value) && (value != null) && (!BT_ST_Text060.IsValid(value, out bt_ex)))
				{
					throw bt_ex;
				}	
				m_Name = value; 
			}
        }
        #endregion

        #region Eigenschaft GPNummer
        [DataMember]
        [XmlElement(ElementName="GPNummer",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "17")]
        public string GPNummer
        {
        	get
        	{
                return m_GPNummer;
        	}
        	set
        	{
				BT_Exception bt_ex;
				// The GPNummer check uses BT_ST_Vermittlernummer rather than a generic text
				// validator; the annotation gives 0 to 17 characters.
				if((m_GPNummer != value) && (value != null) && (!BT_ST_Vermittlernummer.IsValid(value, out bt_ex)))
				{
					throw bt_ex;
				}	
				m_GPNummer = value; 
			}
        }
        #endregion

        #region Eigenschaft Provisionssatz
        [DataMember]
        [XmlElement(ElementName="Provisionssatz",IsNullable=true,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public int? Provisionssatz
        {
        	get
        	{
                return m_Provisionssatz;
        	}
        	// Provisionssatz accepts any int or null; no range check is applied here.
        	set
        	{
				m_Provisionssatz = value; 
			}
        }
        #endregion

        #region Eigenschaft ArtID
        [DataMember]
        [XmlElement(ElementName="ArtID",IsNullable=true,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public BT_ST_BegleitscheinArt? ArtID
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
        #endregion

        #region Initialisieren
        /// <summary>
        /// ArtID is not set, so it stays null and serializes as nil; Name and GPNummer pass through
        /// their validators with "Test".
        /// </summary>
        public override void Initialize()
        {
    			Name = "Test";
    			GPNummer = "Test";
        		Provisionssatz = 1;
        }
        #endregion
    }
	#endregion
}
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    // Extension type derived from BT_Erweiterung that adds one nested DokumentInfo element.
    [Serializable]
    [DataContract]
    [XmlType(TypeName="DateiErweiterung",Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]

	#region Klasse BT_DateiErweiterung
	public class BT_DateiErweiterung: BT_Erweiterung
    {
    	#region Privates Datenfeld DokumentInfo
    	[XmlIgnore]
    	private BT_DokumentInfo m_DokumentInfo;
    	#endregion
    	
    	#region Konstruktoren
    	public BT_DateiErweiterung() : base()
    	{
    	}
    	public BT_DateiErweiterung(bool _initFlag): base(_initFlag)
    	{
    		if (_initFlag == true) {
    				Initialize();
    		}
    	}
    	#endregion
        
        #region Eigenschaft DokumentInfo
        [DataMember]
        [XmlElement(ElementName="DokumentInfo",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_NichtOeffentlich()]
        public BT_DokumentInfo DokumentInfo
        {
        	// The getter does not create anything; DokumentInfo stays null unless it is assigned
        	// or Initialize runs.
        	get
        	{
                return m_DokumentInfo;
        	}
        	set
        	{
				m_DokumentInfo = value; 
			}
        }
        #endregion

        #region Initialisieren
        /// <summary>
        /// Builds a chain: DokumentInfo(true) initializes its Druckstueck list with one
        /// BT_Druckstueck(true), so one call fills three levels.
        /// </summary>
        public override void Initialize()
        {
    			DokumentInfo = new BT_DokumentInfo(true);
        }
        #endregion
    }
	#endregion
}
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    // Document request extension: a product ID, a list of document IDs, an optional source, free
    // text, page and numbering integers, and two bounded text fields.
    [Serializable]
    [DataContract]
    [XmlType(TypeName="DokumentanforderungErweiterung",Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]

	#region Klasse BT_DokumentanforderungErweiterung
	public class BT_DokumentanforderungErweiterung: BT_Erweiterung
    {
    	#region Privates Datenfeld ProduktID
    	[XmlIgnore]
    	private string m_ProduktID;
    	#endregion
    	#region Privates Datenfeld DokumentID
    	[XmlIgnore]
    	private BT_List<string> m_DokumentID;
    	#endregion
    	#region Privates Datenfeld Dokumentquelle
    	[XmlIgnore]
    	private BT_ST_Dokumentquelle? m_Dokumentquelle;
    	#endregion
    	#region Privates Datenfeld Freitext
    	[XmlIgnore]
    	private string m_Freitext;
    	#endregion
    	#region Privates Datenfeld ErsteSeitenNummer
    	[XmlIgnore]
    	private int? m_ErsteSeitenNummer;
    	#endregion
    	#region Privates Datenfeld LetzteSeitenNummer
    	[XmlIgnore]
    	private int? m_LetzteSeitenNummer;
    	#endregion
    	#region Privates Datenfeld Postnummer
    	[XmlIgnore]
    	private string m_Postnummer;
    	#endregion
    	#region Privates Datenfeld Nummerierung
    	[XmlIgnore]
    	private int? m_Nummerierung;
    	#endregion
    	#region Privates Datenfeld DruckstueckNummerFuerFusszeile
    	[XmlIgnore]
    	private string m_DruckstueckNummerFuerFusszeile;
    	#endregion
    	
    	#region Konstruktoren
    	public BT_DokumentanforderungErweiterung() : base()
    	{
    	}
    	public BT_DokumentanforderungErweiterung(bool _initFlag): base(_initFlag)
    	{
    		if (_initFlag == true) {
    				Initialize();
    		}
    	}
    	#endregion
        
        #region Eigenschaft ProduktID
        /// <summary>
        /// Annotated with a minimum length of 1 and checked with the same BT_ST_ID validator as
        /// TechnischeID.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName="ProduktID",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_Valid(MinLaenge = "1")]
        public string ProduktID
        {
        	get
        	{
                return m_ProduktID;
        	}
        	set
        	{
				BT_Exception bt_ex;
				if((m_ProduktID != value) && (value != null) && (!BT_ST_ID.IsValid(value, out bt_ex)))
				{
					throw bt_ex;
				}	
				m_ProduktID = value; 
			}
        }
        #endregion

        #region Eigenschaft DokumentID
        [DataMember]
        [XmlElement(ElementName="DokumentID",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_Valid(MinLaenge = "1")]
        public BT_List<string> DokumentID
        {
        	get
        	{
				// Lazy creation; never returns null, even after null was assigned.
				if(m_DokumentID == null)
				{
					m_DokumentID = new BT_List<string>();
				}
				return m_DokumentID;
        	}
        	// When a different, non-null list is assigned, each element is checked with
        	// BT_ST_ID.IsValid and the first failure throws before the field changes. An empty
        	// list runs zero checks and is accepted. Items added later through the getter's list
        	// do not pass through this setter.
        	set
        	{
				if(m_DokumentID != value && (value) != null)
				{
					for(int i = 0; i < value.Count; i++)
					{
						BT_Exception bt_ex;
						if(BT_ST_ID.IsValid(value[i], out bt_ex) == false)
						{
							throw bt_ex;
						}
					}
				}	
				m_DokumentID = value; 
			}
        }
        #endregion

        #region Eigenschaft Dokumentquelle
        [DataMember]
        [XmlElement(ElementName="Dokumentquelle",IsNullable=true,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public BT_ST_Dokumentquelle? Dokumentquelle
        {
        	get
        	{
                return m_Dokumentquelle;
        	}
        	set
        	{
				m_Dokumentquelle = value; 
			}
        }
        #endregion

        #region Eigenschaft Freitext
        /// <summary>
        /// Freitext has no length check, unlike the other strings in this class.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName="Freitext",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public string Freitext
        {
        	get
        	{
                return m_Freitext;
        	}
        	set
        	{
				m_Freitext = value; 
			}
        }
        #endregion

        #region Eigenschaft ErsteSeitenNummer
        [DataMember]
        [XmlElement(ElementName="ErsteSeitenNummer",IsNullable=true,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public int? ErsteSeitenNummer
        {
        	get
        	{
                return m_ErsteSeitenNummer;
        	}
        	// ErsteSeitenNummer and LetzteSeitenNummer are independent nullable integers; no check
        	// that the first page is not after the last.
        	set
        	{
				m_ErsteSeitenNummer = value; 
			}
        }
        #endregion

        #region Eigenschaft LetzteSeitenNummer
        [DataMember]
        [XmlElement(ElementName="LetzteSeitenNummer",IsNullable=true,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public int? LetzteSeitenNummer
        {
        	get
        	{
                return m_LetzteSeitenNummer;
        	}
        	set
        	{
				m_LetzteSeitenNummer = value; 
			}
        }
        #endregion

        #region Eigenschaft Postnummer
        [DataMember]
        [XmlElement(ElementName="Postnummer",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "12")]
        public string Postnummer
        {
        	get
        	{
                return m_Postnummer;
        	}
        	set
        	{
				// Postnummer shares the BT_ST_Text012 validator and the 0 to 12 character
				// annotation with Hauptversion.
				BT_Exception bt_ex;
				if((m_Postnummer != value) && (value != null) && (!BT_ST_Text012.IsValid(value, out bt_ex)))
				{
					throw bt_ex;
				}	
				m_Postnummer = value; 
			}
        }
        #endregion

        #region Eigenschaft Nummerierung
        [DataMember]
        [XmlElement(ElementName="Nummerierung",IsNullable=true,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public int? Nummerierung
        {
        	get
        	{
                return m_Nummerierung;
        	}
        	set
        	{
				m_Nummerierung = value; 
			}
        }
        #endregion

        #region Eigenschaft DruckstueckNummerFuerFusszeile
        [DataMember]
        [XmlElement(ElementName="DruckstueckNummerFuerFusszeile",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_Valid(MinLaenge = "0", MaxLaenge = "30")]
        public string DruckstueckNummerFuerFusszeile
        {
        	get
        	{
                return m_DruckstueckNummerFuerFusszeile;
        	}
        	set
        	{
				// The check uses BT_ST_Text030, matching the 0 to 30 character annotation.
				BT_Exception bt_ex;
				if((m_DruckstueckNummerFuerFusszeile != value) && (value != null) && (!BT_ST_Text030.IsValid(value, out bt_ex)))
				{
					throw bt_ex;
				}	
				m_DruckstueckNummerFuerFusszeile = value; 
			}
        }
        #endregion

        #region Initialisieren
        /// <summary>
        /// Dokumentquelle is left null. DokumentID is assigned an empty list, so the setter loop
        /// runs zero times; "Test" is then added through the list's Add and does not go through
        /// that per-element check.
        /// </summary>
        public override void Initialize()
        {
    			ProduktID = "Test";
    			DokumentID= new BT_List<string> ();
    			DokumentID.Add("Test");
    			Freitext = "Test";
        		ErsteSeitenNummer = 1;
        		LetzteSeitenNummer = 1;
    			Postnummer = "Test";
        		Nummerierung = 1;
    			DruckstueckNummerFuerFusszeile = "Test";
        }
        #endregion
    }
	#endregion
}
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    // Holds the list of Druckstueck entries that BT_DateiErweiterung wraps.
    [Serializable]
    [DataContract]
    [XmlType(TypeName="DokumentInfo",Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]

	#region Klasse BT_DokumentInfo
	public class BT_DokumentInfo: BT_Objekt
    {
    	#region Privates Datenfeld Druckstueck
    	[XmlIgnore]
    	private BT_List<BT_Druckstueck> m_Druckstueck;
    	#endregion
    	
    	#region Konstruktoren
    	public BT_DokumentInfo() : base()
    	{
    	}
    	public BT_DokumentInfo(bool _initFlag): base(_initFlag)
    	{
    		if (_initFlag == true) {
    				Initialize();
    		}
    	}
    	#endregion
        
        #region Eigenschaft Druckstueck
        [DataMember]
        [XmlElement(ElementName="Druckstueck",IsNullable=false,Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_Druckstueck> Druckstueck
        {
        	get
        	{
				// Lazy creation keeps the list non-null for callers and serializers reading the
				// property.
				if(m_Druckstueck == null)
				{
					m_Druckstueck = new BT_List<BT_Druckstueck>();
				}
				return m_Druckstueck;
        	}
        	set
        	{
				m_Druckstueck = value; 
			}
        }
        #endregion

        #region Initialisieren
        /// <summary>
        /// Replaces any existing list with one holding a single BT_Druckstueck built with true.
        /// </summary>
        public override void Initialize()
        {
    			Druckstueck= new BT_List<BT_Druckstueck> ();
    			Druckstueck.Add(new BT_Druckstueck(true));
        }
        #endregion
    }
	#endregion
}
