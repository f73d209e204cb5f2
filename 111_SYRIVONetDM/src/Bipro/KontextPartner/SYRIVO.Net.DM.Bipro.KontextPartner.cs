/*
 * Defines the partner search filter and its result entry for XML and data-contract serialization
 * in the kontext namespace. BT_Partnersuche holds the search criteria. Each string setter checks a
 * new, non-null value against a BT_ST_* validator and throws the BT_Exception that validator
 * returns, so a rejected value is never stored. The birth date is stored once as a nullable
 * DateTime and exposed through two string views: an ISO-style one that is serialized, and a
 * day.month.year one for input and display. BT_PartnersucheErgebnis carries one found partner, and
 * both classes fill themselves with fixed values only when built with the flag set to true.
 */
namespace SYRIVO.Net.DM.Bipro.KontextPartner {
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
    /// Search criteria for a partner query, each one optional. A null string or object criterion is
    /// left out of the XML because those elements are declared with IsNullable=false, while a null
    /// Land is written as a nil element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Partnersuche", Namespace="http://www.bipro.net/namespace/kontext")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BT_Partnersuche : SYRIVO.Net.DM.Bipro.Kontext.BT_Filter {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_PartnernummerVM;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Name;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Vorname;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Strasse;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Postleitzahl;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Ort;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Laenderkennzeichen? m_Land;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Postfach;
        
        /// <summary>
        /// Single store for the birth date. Geburtsdatum, Geburtsdatum_Datum and
        /// Geburtsdatum_DateTime all read and write this field, so a date set through one view is
        /// visible through the other two.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<System.DateTime> m_Geburtsdatum_DateTime;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Versicherungsscheinnummer;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen m_Versicherungsunternehmen;
        
        /// <summary>
        /// Leaves every field null; nothing is validated until a setter runs.
        /// </summary>
        public BT_Partnersuche() {
        }
                
        /// <summary>
        /// Passes the flag to the base filter and, when it is true, calls Initialize to fill the
        /// criteria with fixed values. With false, the fields stay null as in the parameterless
        /// form.
        /// </summary>
        public BT_Partnersuche(bool _initFlag) : 
                base(_initFlag) {
            if (_initFlag) {
                this.Initialize();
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
                // Validation runs only for a non-null value that differs from the current one.
                // Null is stored unchecked, which clears the criterion, and re-assigning the same
                // text skips the check. For example, setting "Meier" validates it once, and
                // setting "Meier" again stores it without calling IsValid. The same guard protects
                // every validated string setter in this class.
                if ((((value != null) 
                            && (this.m_PartnernummerVM != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_PartnernummerVM = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Name", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="30", MinLaenge="0")]
        public string Name {
            get {
                return this.m_Name;
            }
            set {
                BT_Exception exception;
                if ((((value != null) 
                            && (this.m_Name != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_Name = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Vorname", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="30", MinLaenge="0")]
        public string Vorname {
            get {
                return this.m_Vorname;
            }
            set {
                BT_Exception exception;
                if ((((value != null) 
                            && (this.m_Vorname != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_Vorname = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Strasse", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="30", MinLaenge="0")]
        public string Strasse {
            get {
                return this.m_Strasse;
            }
            set {
                BT_Exception exception;
                if ((((value != null) 
                            && (this.m_Strasse != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_Strasse = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Postleitzahl", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="6", MinLaenge="0")]
        public string Postleitzahl {
            get {
                return this.m_Postleitzahl;
            }
            set {
                BT_Exception exception;
                // Postal codes use their own BT_ST_Postleitzahl validator instead of the general
                // text one, and the declared maximum length is 6 rather than 30.
                if ((((value != null) 
                            && (this.m_Postleitzahl != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Postleitzahl.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_Postleitzahl = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Ort", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="30", MinLaenge="0")]
        public string Ort {
            get {
                return this.m_Ort;
            }
            set {
                BT_Exception exception;
                if ((((value != null) 
                            && (this.m_Ort != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_Ort = value;
            }
        }
        
        /// <summary>
        /// Country code is stored without any check; null is serialized as a nil element because
        /// IsNullable is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Land", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Laenderkennzeichen? Land {
            get {
                return this.m_Land;
            }
            set {
                this.m_Land = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Postfach", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="8", MinLaenge="0")]
        public string Postfach {
            get {
                return this.m_Postfach;
            }
            set {
                BT_Exception exception;
                if ((((value != null) 
                            && (this.m_Postfach != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Postfach.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_Postfach = value;
            }
        }
        
        /// <summary>
        /// Typed view of the birth date for code. It is excluded from XML and, lacking DataMember,
        /// from data-contract output, so both serializers go through the Geburtsdatum string
        /// instead.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<System.DateTime> Geburtsdatum_DateTime {
            get {
                return this.m_Geburtsdatum_DateTime;
            }
            set {
                this.m_Geburtsdatum_DateTime = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Geburtsdatum", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Geburtsdatum {
            get {
                // A stored date of 1 January 2000 is returned as "2000-01-01" and the time of day
                // is dropped. With no date the getter yields null, so the element is omitted.
                if ((this.m_Geburtsdatum_DateTime.HasValue == true)) {
                    System.DateTime value = this.m_Geburtsdatum_DateTime.Value;
                    return this.m_Geburtsdatum_DateTime.Value.ToString("yyyy-MM-dd");
                }
                else {
                    return null;
                }
            }
            set {
                // Null is ignored rather than clearing the stored date, so once set, the date can
                // only be removed through Geburtsdatum_DateTime.
                if ((value != null)) {
                    BT_Exception exception;
                    // The text must first pass BT_ST_Datum, whose exception is rethrown as is;
                    // only then is it parsed.
                    if ((SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out exception) == false)) {
                        throw exception;
                    }
                    System.DateTime dateTime = new System.DateTime();
                    // Parsing uses the thread's current culture. If it fails, a BT_Exception
                    // carrying the wrong-date-format message from the message factory is thrown
                    // and the stored date stays unchanged.
                    if (System.DateTime.TryParse(value, out dateTime)) {
                        this.m_Geburtsdatum_DateTime = dateTime;
                    }
                    else {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        /// <summary>
        /// Input and display view in day.month.year form, excluded from both serializers. Reading a
        /// stored 1 January 2000 gives "01.01.2000".
        /// </summary>
        [XmlIgnore]
        public string Geburtsdatum_Datum {
            get {
                if ((m_Geburtsdatum_DateTime.HasValue == true)) {
                    DateTime value = m_Geburtsdatum_DateTime.Value;
                    return m_Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy");
                }
                else {
                    return null;
                }
            }
            set {
                // Only text containing two digits, any character, two digits, any character and
                // four digits is parsed. Null, or text without such a sequence, is ignored without
                // error and leaves the stored date as it was.
                System.Text.RegularExpressions.Regex pattern = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                if (value != null && pattern.IsMatch(value)) {
                    DateTime dateTime = new DateTime();
                    // The text is parsed with the German culture, independent of the thread's culture
                    // settings.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dateTime)) {
                        // The parse result replaces the stored date. A matching text that is no
                        // valid date, such as "31.02.2000", reaches the else branch and throws.
                        m_Geburtsdatum_DateTime = dateTime;
                    }
                    else {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        /// <summary>
        /// Policy number is checked with BT_ST_Text017 under the same null and unchanged-value
        /// rules as the other strings.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Versicherungsscheinnummer", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="17", MinLaenge="0")]
        public string Versicherungsscheinnummer {
            get {
                return this.m_Versicherungsscheinnummer;
            }
            set {
                BT_Exception exception;
                if ((((value != null) 
                            && (this.m_Versicherungsscheinnummer != value)) 
                            && (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text017.IsValid(value, out exception) == false))) {
                    throw exception;
                }
                this.m_Versicherungsscheinnummer = value;
            }
        }
        
        /// <summary>
        /// Insurer filter object, assigned without validation; a null reference omits the element.
        /// </summary>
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
        /// Assigns fixed text to each string criterion through the validating setters, so each
        /// value must pass its validator or construction throws. It sets the birth date to 1
        /// January 2000 directly, bypassing the string checks, and creates an initialized insurer
        /// object. Land is left null.
        /// </summary>
        public override void Initialize() {
            this.Name = "Test";
            this.Vorname = "Test";
            this.Strasse = "Test";
            this.Postleitzahl = "Test";
            this.Ort = "Test";
            this.Postfach = "Test";
            this.Geburtsdatum_DateTime = new System.DateTime(2000, 1, 1);
            this.Versicherungsscheinnummer = "Test";
            this.PartnernummerVM = "Test";
            this.Versicherungsunternehmen = new SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen(true);
        }
    }

    /// <summary>
    /// Result entry of a partner search, holding the partner that matched.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PartnersucheErgebnis", Namespace="http://www.bipro.net/namespace/kontext")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BT_PartnersucheErgebnis : SYRIVO.Net.DM.Bipro.Kontext.BT_Ergebniseintrag {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Bipro.Partner.BT_Partner m_Partner;
        
        public BT_PartnersucheErgebnis() {
        }
        
        public BT_PartnersucheErgebnis(bool _initFlag) : 
                base(_initFlag) {
            if (_initFlag) {
                this.Initialize();
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Partner", Namespace="http://www.bipro.net/namespace/kontext", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SYRIVO.Net.DM.Bipro.Partner.BT_Partner Partner {
            get {
                return this.m_Partner;
            }
            set {
                this.m_Partner = value;
            }
        }
        
        /// <summary>
        /// Fills Partner with an initialized BT_JuristischePerson, a concrete type stored in the
        /// more general BT_Partner property.
        /// </summary>
        public override void Initialize() {
            this.Partner = new SYRIVO.Net.DM.Bipro.Partner.BT_JuristischePerson(true);
        }
    }
}
