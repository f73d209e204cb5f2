/*
 * Holds a customer postal address as an abstract data object that the XML and data-contract
 * serializers map to the allgemein namespace, with every text field guarded by its property
 * setter. Each string setter runs a field-specific validator only when the new value is non-null
 * and differs from the stored one, and throws the validator's BT_Exception on failure. Bundesland
 * is not stored on the address itself: it is forwarded through a private accessor into an
 * extension object held in Erweiterung, which is created on first access or converted from an
 * existing extension. Initialize fills the text fields with dummy values through those same
 * validating setters.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    ///Anschrift des Kunden
    /// </summary>
    [System.SerializableAttribute()]
    [DataContract]
    [XmlType(TypeName = "Adresse", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public abstract class BT_Adresse : BT_Objekt
    {
        /// <summary>
        /// Backing fields are marked XmlIgnore so the serializers work only through the public
        /// properties, where the validation lives.
        /// </summary>
        [XmlIgnore]
        private System.String m_Strasse;
        [XmlIgnore]
        private System.String m_Hausnummer;
        [XmlIgnore]
        private System.String m_Postleitzahl;
        [XmlIgnore]
        private System.String m_Ort;
        /// <summary>
        /// Nullable so that an absent country stays null; Initialize never sets it, so it remains
        /// null after dummy initialization.
        /// </summary>
        [XmlIgnore]
        private System.Nullable<BT_ST_Laenderkennzeichen> m_Land;
        [XmlIgnore]
        private System.String m_Landname;
        [XmlIgnore]
        private System.String m_Ortsteil;
        [XmlIgnore]
        private System.String m_Adressnummer;
        public BT_Adresse()
        {
            // tu nix
        }
       /// <summary>
        /// <para>
        /// Initialisierender Konstruktor zur Erzeugung einer Instanz der abgeleiteten Klasse BT_Adresse  aus der aktuellen Klasse BT_Objekt .
        /// </para>
        /// </summary>
        /// <param name="_initFlag">Flag ob eine Standardinitialisierung mit Dummy-Werten erfolgen soll.</param>
        public BT_Adresse(System.Boolean _initFlag)
            : base(_initFlag)
        {
            // Initialize is virtual, so a subclass override runs here in place of this class's
            // version unless it calls base.Initialize.
            if (_initFlag)
                this.Initialize();
        }
        #region Properties und indizierte Properties
        ///<summary>
        /// <para>
        /// Property Strasse.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Strasse", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = false)]
        [BT_ValidAttribute(MaxLaenge = "30", MinLaenge = "0")]
        public System.String Strasse
        {
            get { return m_Strasse; }
            set
            {
                BT_Exception ex;
                // Null and unchanged values skip validation, so clearing the field or assigning
                // the same text again never throws. For example, setting "Hauptstr." twice
                // validates it only on the first assignment.
                if (m_Strasse != value && value != null && !BT_ST_Text030.IsValid(value, out ex)) throw ex;
 
                // Only reached when validation passed or was skipped; after a throw the old value
                // stays in place.
                m_Strasse = value;
            }
        }
        ///<summary>
        /// <para>
        /// Property Hausnummer.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Hausnummer", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = false)]
        [BT_ValidAttribute(MaxLaenge = "17", MinLaenge = "0")]
        public System.String Hausnummer
        {
            get { return m_Hausnummer; }
            set
            {
                BT_Exception ex;
                // Uses its own 17-character text validator, which matches the MaxLaenge of 17 in
                // the attribute above.
                if (m_Hausnummer != value && value != null && !BT_ST_Text017.IsValid(value, out ex)) throw ex;
 
                m_Hausnummer = value;
            }
        }
        ///<summary>
        /// <para>
        /// Property Postleitzahl.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Postleitzahl", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = false)]
        [BT_ValidAttribute(MaxLaenge = "6", MinLaenge = "0")]
        public System.String Postleitzahl
        {
            get { return m_Postleitzahl; }
            set
            {
                BT_Exception ex;
                // Postal codes go through a dedicated validator rather than a plain text check;
                // the attribute allows at most 6 characters.
                if (m_Postleitzahl != value && value != null && !BT_ST_Postleitzahl.IsValid(value, out ex)) throw ex;
 
                m_Postleitzahl = value;
            }
        }
        ///<summary>
        /// <para>
        /// Property Ort.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Ort", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = false)]
        [BT_ValidAttribute(MaxLaenge = "30", MinLaenge = "0")]
        public System.String Ort
        {
            get { return m_Ort; }
            set
            {
                BT_Exception ex;
                if (m_Ort != value && value != null && !BT_ST_Text030.IsValid(value, out ex)) throw ex;
 
                m_Ort = value;
            }
        }
        ///<summary>
        /// <para>
        /// Property Land.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Land", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = true)]
        public System.Nullable<BT_ST_Laenderkennzeichen> Land
        {
            get { return m_Land; }
            set
            {
            // No validation: any enum value, or null, is stored as given.
            m_Land = value;
            }
        }
        ///<summary>
        /// <para>
        /// Property Landname.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Landname", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = false)]
        [BT_ValidAttribute(MaxLaenge = "30", MinLaenge = "0")]
        public System.String Landname
        {
            get { return m_Landname; }
            set
            {
                BT_Exception ex;
                // Same rule as Strasse: null or an unchanged value is accepted without a check.
                if (m_Landname != value && value != null && !BT_ST_Text030.IsValid(value, out ex)) throw ex;
 
                m_Landname = value;
            }
        }
        ///<summary>
        /// <para>
        /// Property Ortsteil.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Ortsteil", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = false)]
        [BT_ValidAttribute(MaxLaenge = "30", MinLaenge = "0")]
        public System.String Ortsteil
        {
            get { return m_Ortsteil; }
            set
            {
                BT_Exception ex;
                if (m_Ortsteil != value && value != null && !BT_ST_Text030.IsValid(value, out ex)) throw ex;
 
                m_Ortsteil = value;
            }
        }
        ///<summary>
        /// <para>
        /// Property Adressnummer.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Adressnummer", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = false)]
        [BT_ValidAttribute(MaxLaenge = "255", MinLaenge = "0")]
        public System.String Adressnummer
        {
            get { return m_Adressnummer; }
            set
            {
                BT_Exception ex;
                // Uses its own validator; the attribute allows up to 255 characters.
                if (m_Adressnummer != value && value != null && !BT_ST_Adressnummer.IsValid(value, out ex)) throw ex;
 
                m_Adressnummer = value;
            }
        }
        #endregion
        #region Methoden
        #region AdresseErweiterung
        [XmlIgnore]
        private SYRIVO.Net.DM.Zendelio.Allgemein.BT_AdresseErweiterung AdresseErweiterung
        {
            // Reads and writes of Bundesland both pass through here, so this getter decides which
            // extension object receives the value.
            get
            {
                // Lazy creation means reading Bundesland on a fresh address returns the new
                // extension's value instead of failing on null.
                if (this.Erweiterung == null)
                {
                    this.Erweiterung = new SYRIVO.Net.DM.Zendelio.Allgemein.BT_AdresseErweiterung();
                }
                BT_Erweiterung objErweiterung = Erweiterung;
                // An extension that already has the right type is returned as is, so writes
                // through it change the stored object.
                if(objErweiterung is SYRIVO.Net.DM.Zendelio.Allgemein.BT_AdresseErweiterung)
                    return (SYRIVO.Net.DM.Zendelio.Allgemein.BT_AdresseErweiterung)objErweiterung;
                // An extension of another type is converted, and the result is returned without
                // being assigned back to Erweiterung here.
                objErweiterung = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Allgemein.BT_AdresseErweiterung>();
                // A failed conversion keeps the stored extension, whose type the message names.
                if (objErweiterung == null)
                {
                    // The error text is built from the resource message plus the type name of the
                    // extension that could not be converted.
                    string sufix = string.Format(SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, sufix));
                }
                 return (SYRIVO.Net.DM.Zendelio.Allgemein.BT_AdresseErweiterung)objErweiterung;
            }
        }
        ///<summary>
        /// <para>
        /// Property Bundesland.
        /// </para>
        /// </summary>
        [XmlIgnore]
        public SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Bundesland? Bundesland
        {
            // Even a read can have a side effect, because it may create and assign Erweiterung.
            get { return this.AdresseErweiterung.Bundesland; }
            set
            {
                // Null is passed through unchanged to the extension.
                this.AdresseErweiterung.Bundesland = value;
            }
        }
        #endregion //AdresseErweiterung
        /// <summary>
        /// <para>
        /// Initialisierungsmethode.
        /// </para>
        /// </summary>
        public override void Initialize()
        {
            // Each assignment runs its validating setter, so a validator that rejected "Test"
            // would make the initializing constructor throw.
            this.Strasse = "Test";
            this.Hausnummer = "Test";
            this.Postleitzahl = "Test";
            this.Ort = "Test";
            this.Landname = "Test";
            this.Ortsteil = "Test";
            this.Adressnummer = "Test";
        }
        #endregion //Methoden
    }
}
