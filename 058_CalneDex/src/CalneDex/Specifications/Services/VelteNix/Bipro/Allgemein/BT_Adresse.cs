/*
 * Holds a postal address as an abstract type that both XmlSerializer and DataContract can
 * serialize, with street, house number, postcode, place, country code and country name. Each
 * string setter runs its length or format check only when the value changes and is not null, and
 * throws the returned BT_Exception on failure, so null is always accepted. The object can be
 * filled in two ways: with fixed placeholder text through Initialize(), reached from the bool
 * constructor, or by copying a BT_Partneranschrift from the data model. Both ways go through the
 * same validating setters.
 */
using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
using CalneDex.Specifications.Services.VelteNix.Nvg.Allgemein;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Xml.Schema;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.DM.Bipro.Partner;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein
{
	/// <summary>
	/// Abstract, so only subclasses are instantiated; in XML the type is written under the name
	/// Adresse.
	/// </summary>
	[DataContract]
	[Serializable]
	[XmlTypeAttribute(TypeName="Adresse", Namespace="http://www.bipro.net/namespace/allgemein")]
	public abstract class BT_Adresse : BT_Objekt
    {
        #region Member
		[XmlIgnore]
		private string m_Strasse;
		[XmlIgnore]
		private string m_Hausnummer;
		[XmlIgnore]
		private string m_Postleitzahl;
		[XmlIgnore]
		private string m_Ort;
		[XmlIgnore]
		private BT_ST_Laenderkennzeichen? m_Land;
		[XmlIgnore]
		private string m_Landname;
		#endregion
        #region constructors
        public BT_Adresse() 
        {

        }
        /// <summary>
        /// Passes the flag to the base. When the flag is true it fills the fields by calling
        /// Initialize(); when false, the string fields stay null.
        /// </summary>
        public BT_Adresse(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag)
            {
                this.Initialize();
            }
        }
		
        #endregion
        
        #region Properties


		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge="30", MinLaenge="0")]
		[DataMember]
        [XmlElement(ElementName="Strasse", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public string Strasse
        {
	        get
	        {
		        return this.m_Strasse;
	        }
            set 
	        {
		        BT_Exception _e;
		        // Example: assigning a 31-character street fails BT_ST_Text030, whose limit is 30,
		        // and throws. The field keeps its old value because the assignment below is not
		        // reached. Reassigning the current value skips the check.
		        if (this.m_Strasse != value && value != null)
			        if (!BT_ST_Text030.IsValid(value, out _e))
				        throw _e;
		        this.m_Strasse = value;
	        }
        }

		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge="17", MinLaenge="0")]
		[DataMember]
        [XmlElement(ElementName="Hausnummer", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public string Hausnummer
        {
	        get
	        {
		        return this.m_Hausnummer;
	        }
            set 
	        {
		        BT_Exception _e;
		        if (this.m_Hausnummer != value && value != null)
			        if (!BT_ST_Text017.IsValid(value, out _e))
				        throw _e;
		        this.m_Hausnummer = value;
	        }
        }

		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge="6", MinLaenge="0")]
		[DataMember]
        [XmlElement(ElementName="Postleitzahl", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public string Postleitzahl
        {
	        get
	        {
		        return this.m_Postleitzahl;
	        }
            set 
	        {
		        BT_Exception _e;
		        // The postcode rules live in BT_ST_Postleitzahl; only the gate for a changed,
		        // non-null value is decided here.
		        if (this.m_Postleitzahl != value && value != null)
			        if (!BT_ST_Postleitzahl.IsValid(value, out _e))
				        throw _e;
		        this.m_Postleitzahl = value;
	        }
        }

		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge="30", MinLaenge="0")]
		[DataMember]
        [XmlElement(ElementName="Ort", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public string Ort
        {
	        get
	        {
		        return this.m_Ort;
	        }
            set 
	        {
		        BT_Exception _e;
		        if (this.m_Ort != value && value != null)
			        if (!BT_ST_Text030.IsValid(value, out _e))
				        throw _e;
		        this.m_Ort = value;
	        }
        }

		[DataMember]
        [XmlElement(ElementName="Land", IsNullable=true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_ST_Laenderkennzeichen? Land
        {
	        get
	        {
		        return this.m_Land;
	        }
            // The country code is a nullable enum with no check, so any value, including null, is
            // stored as given.
            set 
	        {
		        this.m_Land = value;
	        }
        }

		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge="30", MinLaenge="0")]
		[DataMember]
        [XmlElement(ElementName="Landname", IsNullable=false, Namespace="http://www.bipro.net/namespace/allgemein")]
        public string Landname
        {
	        get
	        {
		        return this.m_Landname;
	        }
            set 
	        {
		        BT_Exception _e;
		        if (this.m_Landname != value && value != null)
			        if (!BT_ST_Text030.IsValid(value, out _e))
				        throw _e;
		        this.m_Landname = value;
	        }
        }

         #endregion
        #region Methods

		
		/// <summary>
		/// Assigns the literal "Test" to every string property through the setters, so each value
		/// still passes through the same checks. Land is left untouched.
		/// </summary>
		public override void Initialize()
		{

			Strasse = "Test";

			Hausnummer = "Test";

			Postleitzahl = "Test";

			Ort = "Test";

			Landname = "Test";
		}

        /// <summary>
        /// Copies a data-model address in field order, and the argument must not be null. If a
        /// setter throws, the properties before it are already overwritten and Land is not reached.
        /// </summary>
        public void Initialize(BT_Partneranschrift _anschriftDM)
		{
			Strasse = _anschriftDM.Strasse;
			Hausnummer = _anschriftDM.Hausnummer;
			Postleitzahl = _anschriftDM.Postleitzahl;
			Ort = _anschriftDM.Ort;
			Landname = _anschriftDM.Landname;
			// The two enums are matched by member name: the source value is turned into its name
			// and parsed into BT_ST_Laenderkennzeichen. If the target enum has no member of that
			// name, TryParse fails and Land keeps its previous value. A null source Land also
			// leaves it unchanged.
			if (_anschriftDM.Land.HasValue)
			{
			    BT_ST_Laenderkennzeichen _enum;
			    if (Enum.TryParse<BT_ST_Laenderkennzeichen>(_anschriftDM.Land.Value.ToString(), out _enum))
			        Land = _enum;
			}
		}

        #endregion
    }
}
