/*
 * Defines the contract search filter, its result entry and an abstract holder for Sparte-specific
 * criteria, all in the kontext namespace. BT_Vertragssuche holds optional numbers, a Sparte and an
 * insurer, and may carry one BT_VertragssucheSpartenspezifisch object, filled by a concrete
 * subclass such as BT_VertragssucheKfz. String setters validate non-null, changed values through
 * BT_ST_Text* validators and throw the returned BT_Exception. Flag constructors call Initialize
 * after the base constructor; for the abstract base and its subclass, this means the override runs
 * from both constructors.
 */
namespace SYRIVO.Net.DM.Bipro.KontextVertrag {
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.DM.Properties;
    using System.Security.Cryptography;

    /// <summary>
    /// Search criteria for contracts. Every property is optional, and a null one is left out of the
    /// XML, except Sparte, which is written as nil.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Vertragssuche", Namespace="http://www.bipro.net/namespace/kontext")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BT_Vertragssuche : SYRIVO.Net.DM.Bipro.Kontext.BT_Filter {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Versicherungsscheinnummer;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_VorgangsnummerVU;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_VorgangsnummerVM;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sparte? m_Sparte;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_PartnernummerVU;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_PartnernummerVM;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen m_Versicherungsunternehmen;
        
        /// <summary>
        /// The declared type is abstract, so this holds an instance of a concrete subclass; it is
        /// null unless assigned.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_VertragssucheSpartenspezifisch m_VertragssucheSpartenspezifisch;
        
        public BT_Vertragssuche() {
        }
                
        /// <summary>
        /// When the flag is true, Initialize runs after the base filter constructor has finished.
        /// </summary>
        public BT_Vertragssuche(bool _initFlag) : 
                base(_initFlag) {
            if (_initFlag) {
                this.Initialize();
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Versicherungsscheinnummer", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="17", MinLaenge="0")]
        public string Versicherungsscheinnummer {
            get {
                return this.m_Versicherungsscheinnummer;
            }
            set {
                BT_Exception exception;
                // The check runs only for a non-null value that differs from the stored one. A
                // failing value throws the validator's exception before the field is written, so
                // the previous number survives. Assigning null clears the number without
                // validation.
                if ((((value != null) 
                            && (this.m_Versicherungsscheinnummer != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text017.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_Versicherungsscheinnummer = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VorgangsnummerVU", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="17", MinLaenge="0")]
        public string VorgangsnummerVU {
            get {
                return this.m_VorgangsnummerVU;
            }
            set {
                BT_Exception exception;
                // VorgangsnummerVU and VorgangsnummerVM share the BT_ST_Text017 validator and the
                // same rules as the policy number.
                if ((((value != null) 
                            && (this.m_VorgangsnummerVU != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text017.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_VorgangsnummerVU = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VorgangsnummerVM", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="17", MinLaenge="0")]
        public string VorgangsnummerVM {
            get {
                return this.m_VorgangsnummerVM;
            }
            set {
                BT_Exception exception;
                if ((((value != null) 
                            && (this.m_VorgangsnummerVM != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text017.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_VorgangsnummerVM = value;
            }
        }
        
        /// <summary>
        /// Sparte is assigned without validation and serialized as nil when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Sparte", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sparte? Sparte {
            get {
                return this.m_Sparte;
            }
            set {
                this.m_Sparte = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PartnernummerVU", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="30", MinLaenge="0")]
        public string PartnernummerVU {
            get {
                return this.m_PartnernummerVU;
            }
            set {
                BT_Exception exception;
                // Partner numbers use BT_ST_Text030, with a declared maximum of 30 instead of 17.
                if ((((value != null) 
                            && (this.m_PartnernummerVU != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_PartnernummerVU = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PartnernummerVM", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="30", MinLaenge="0")]
        public string PartnernummerVM {
            get {
                return this.m_PartnernummerVM;
            }
            set {
                BT_Exception exception;
                if ((((value != null) 
                            && (this.m_PartnernummerVM != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_PartnernummerVM = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Versicherungsunternehmen", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen Versicherungsunternehmen {
            get {
                return this.m_Versicherungsunternehmen;
            }
            set {
                this.m_Versicherungsunternehmen = value;
            }
        }
        
        /// <summary>
        /// Assigned without validation. The object's concrete subclass decides which criteria it
        /// carries, and null omits the element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VertragssucheSpartenspezifisch", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BT_VertragssucheSpartenspezifisch VertragssucheSpartenspezifisch {
            get {
                return this.m_VertragssucheSpartenspezifisch;
            }
            set {
                this.m_VertragssucheSpartenspezifisch = value;
            }
        }

        /// <summary>
        /// Fills the five numbers through their validating setters and creates an initialized
        /// insurer. Sparte and VertragssucheSpartenspezifisch stay null, so no Sparte-specific
        /// criteria are set this way.
        /// </summary>
        public override void Initialize() {
            this.Versicherungsscheinnummer = "Test";
            this.VorgangsnummerVU = "Test";
            this.VorgangsnummerVM = "Test";
            this.PartnernummerVU = "Test";
            this.PartnernummerVM = "Test";
            this.Versicherungsunternehmen = new SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen(true);
        }
    }

    /// <summary>
    /// Result entry of a contract search, holding the contract that matched.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="VertragssucheErgebnis", Namespace="http://www.bipro.net/namespace/kontext")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BT_VertragssucheErgebnis : SYRIVO.Net.DM.Bipro.Kontext.BT_Ergebniseintrag {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Bipro.Vertrag.BT_Vertrag m_Vertrag;
        
        public BT_VertragssucheErgebnis() {
        }
        
        public BT_VertragssucheErgebnis(bool _initFlag) : 
                base(_initFlag) {
            if (_initFlag) {
                this.Initialize();
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Vertrag", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SYRIVO.Net.DM.Bipro.Vertrag.BT_Vertrag Vertrag {
            get {
                return this.m_Vertrag;
            }
            set {
                this.m_Vertrag = value;
            }
        }
        
        /// <summary>
        /// With the flag set, creates an initialized BT_Vertrag.
        /// </summary>
        public override void Initialize() {
            this.Vertrag = new SYRIVO.Net.DM.Bipro.Vertrag.BT_Vertrag(true);
        }
    }
    
    /// <summary>
    /// Concrete Sparte-specific criteria for Kfz contracts, meant to be placed in
    /// BT_Vertragssuche.VertragssucheSpartenspezifisch.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="VertragssucheKfz", Namespace="http://www.bipro.net/namespace/kontext")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BT_VertragssucheKfz : BT_VertragssucheSpartenspezifisch {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_AmtlichesKennzeichen;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Fahrzeugidentifizierungsnummer;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Versicherungsbestaetigungsnummer;
        
        public BT_VertragssucheKfz() {
        }
                
        /// <summary>
        /// With the flag true, the base constructor already calls Initialize, which dispatches to
        /// this class's override, and this constructor then calls it a second time. The second run
        /// assigns the same texts, so the two validated setters skip their checks and nothing
        /// changes.
        /// </summary>
        public BT_VertragssucheKfz(bool _initFlag) : 
                base(_initFlag) {
            if (_initFlag) {
                this.Initialize();
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AmtlichesKennzeichen", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="12", MinLaenge="0")]
        public string AmtlichesKennzeichen {
            get {
                return this.m_AmtlichesKennzeichen;
            }
            set {
                BT_Exception exception;
                // Checked with BT_ST_Text012 (declared maximum 12), but only when the value is
                // non-null and differs from the stored one.
                if ((((value != null) 
                            && (this.m_AmtlichesKennzeichen != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text012.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_AmtlichesKennzeichen = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Fahrzeugidentifizierungsnummer", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="25", MinLaenge="0")]
        public string Fahrzeugidentifizierungsnummer {
            get {
                return this.m_Fahrzeugidentifizierungsnummer;
            }
            set {
                BT_Exception exception;
                // Checked with BT_ST_Text025 (declared maximum 25) under the same rules.
                if ((((value != null) 
                            && (this.m_Fahrzeugidentifizierungsnummer != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text025.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_Fahrzeugidentifizierungsnummer = value;
            }
        }
        
        /// <summary>
        /// Unlike the other two fields, this one has no validator and no declared length, so any
        /// string, including null, is stored as given.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Versicherungsbestaetigungsnummer", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Versicherungsbestaetigungsnummer {
            get {
                return this.m_Versicherungsbestaetigungsnummer;
            }
            set {
                this.m_Versicherungsbestaetigungsnummer = value;
            }
        }

        /// <summary>
        /// Assigns fixed text to all three fields; the first two pass through their validators.
        /// </summary>
        public override void Initialize() {
            this.AmtlichesKennzeichen = "Test";
            this.Fahrzeugidentifizierungsnummer = "Test";
            this.Versicherungsbestaetigungsnummer = "Test";
        }
    }
    
    /// <summary>
    /// Abstract base for Sparte-specific contract search criteria; it adds no fields of its own to
    /// BT_Objekt.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="VertragssucheSpartenspezifisch", Namespace="http://www.bipro.net/namespace/kontext")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public abstract class BT_VertragssucheSpartenspezifisch : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt {
        
        public BT_VertragssucheSpartenspezifisch() {
        }
                
        /// <summary>
        /// With the flag true, this calls the virtual Initialize, which runs the most-derived
        /// override before that subclass's own constructor body has executed.
        /// </summary>
        public BT_VertragssucheSpartenspezifisch(bool _initFlag) : 
                base(_initFlag) {
            if (_initFlag) {
                this.Initialize();
            }
        }
     
        /// <summary>
        /// Empty default, so a subclass without criteria needs no override; BT_VertragssucheKfz
        /// replaces it without calling it.
        /// </summary>
        public override void Initialize() {
        }
    }
}
