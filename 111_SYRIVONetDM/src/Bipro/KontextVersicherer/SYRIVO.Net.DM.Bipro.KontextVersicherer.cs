/*
 * Defines the insurer search filter and its result entry, serialized in the kontext-versicherer
 * namespace rather than the plain kontext one. BT_Versicherersuche holds optional Name, Ort and
 * Sparte criteria, and the two strings are validated in their setters. BT_VersicherersucheErgebnis
 * carries the insurer found. Passing true to either flag constructor makes it call Initialize
 * after the base constructor.
 */
namespace SYRIVO.Net.DM.Bipro.KontextVersicherer {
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
    /// Search criteria for insurers. Null criteria are omitted from the XML, except Sparte, which
    /// is written as a nil element because its IsNullable is true.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Versicherersuche", Namespace="http://www.bipro.net/namespace/kontext-versicherer")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BT_Versicherersuche : SYRIVO.Net.DM.Bipro.Kontext.BT_Filter {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Name;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Ort;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sparte? m_Sparte;
        
        public BT_Versicherersuche() {
        }
                
        public BT_Versicherersuche(bool _initFlag) : 
                base(_initFlag) {
            if (_initFlag) {
                this.Initialize();
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Name", Namespace="http://www.bipro.net/namespace/kontext-versicherer", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="60", MinLaenge="0")]
        public string Name {
            get {
                return this.m_Name;
            }
            set {
                // Name uses the wider BT_ST_Text060 validator, with a declared maximum of 60. A
                // null or unchanged value is stored without being checked; a rejected value throws
                // the validator's exception and keeps the old name.
                BT_Exception exception;
                if ((((value != null) 
                            && (this.m_Name != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text060.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_Name = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Ort", Namespace="http://www.bipro.net/namespace/kontext-versicherer", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="30", MinLaenge="0")]
        public string Ort {
            get {
                return this.m_Ort;
            }
            set {
                BT_Exception exception;
                // Ort is checked with BT_ST_Text030 under the same null and unchanged-value rules.
                if ((((value != null) 
                            && (this.m_Ort != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_Ort = value;
            }
        }
        
        /// <summary>
        /// Sparte is stored without any check.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Sparte", Namespace="http://www.bipro.net/namespace/kontext-versicherer", IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sparte? Sparte {
            get {
                return this.m_Sparte;
            }
            set {
                this.m_Sparte = value;
            }
        }

        /// <summary>
        /// Sets Name and Ort through their validating setters, so both fixed texts must pass;
        /// Sparte stays null.
        /// </summary>
        public override void Initialize() {
            this.Name = "Test";
            this.Ort = "Test";
        }
    }

    /// <summary>
    /// Result entry of an insurer search, holding the insurer that matched.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="VersicherersucheErgebnis", Namespace="http://www.bipro.net/namespace/kontext-versicherer")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BT_VersicherersucheErgebnis : SYRIVO.Net.DM.Bipro.Kontext.BT_Ergebniseintrag {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen m_Versicherungsunternehmen;
        
        public BT_VersicherersucheErgebnis() {
        }
        
        public BT_VersicherersucheErgebnis(bool _initFlag) : 
                base(_initFlag) {
            if (_initFlag) {
                this.Initialize();
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Versicherungsunternehmen", Namespace="http://www.bipro.net/namespace/kontext-versicherer", IsNullable=false)]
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
        /// With the flag set, creates an initialized BT_Versicherungsunternehmen, so the result
        /// does not start with a null insurer.
        /// </summary>
        public override void Initialize() {
            this.Versicherungsunternehmen = new SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen(true);
        }
    }
}
