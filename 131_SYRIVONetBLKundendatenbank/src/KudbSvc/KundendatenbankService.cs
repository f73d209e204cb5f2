/*
 * Defines the data contracts exchanged with a customer-database service over WCF, plus a client
 * proxy that calls that service. Zugangsdaten is passed as the first non-out argument of every
 * operation. Partner is the base of Kunde and Arbeitgeber, Angebot can embed a whole Kunde, and
 * Dokument carries raw bytes. Each contract class keeps its values in private fields, and each
 * data-member setter compares the old and new value and raises PropertyChanged only on a change,
 * so bound views refresh. KundenDBClient forwards every operation unchanged to ClientBase's
 * channel, which serializes the arguments, blocks for the reply and writes out and ref results
 * back to the caller.
 */
namespace SYRIVO.Net.BL.Kundendatenbank.KudbSvc {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Record sent with every service call. The DataContract Name and Namespace fix the element
    /// names used on the wire, so they must match what the service expects; changing either makes
    /// the two sides stop recognising each other's data. Serializable also lets formatter-based
    /// serialization handle the same private fields.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Zugangsdaten", Namespace="http://schemas.datacontract.org/2004/07/KUDBSVC")]
    [global::System.SerializableAttribute()]
    public class Zugangsdaten : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Keeps any members received from the service that this class has no property for, so an
        /// object that was received and is sent back still carries them. NonSerialized keeps it out
        /// of formatter serialization, so only the data contract path uses it.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets formatter deserialization accept a stream that lacks this field,
        /// leaving it at its default (null for strings, false for bool). Every other field marked
        /// this way in the file follows the same rule.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BenutzerField;
        
        /// <summary>
        /// A plain bool, so "false" and "never set" cannot be told apart; IstOffline behaves the
        /// same way.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IstAnalyseDbField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IstOfflineField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RolleField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserCredentialsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ZebraTicketField;
        
        /// <summary>
        /// Browsable(false) hides this property from property grids. Unlike the data properties,
        /// its setter raises no PropertyChanged.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// A DataMember with no Name uses the property name as the wire name, so renaming the
        /// property renames the element and breaks matching with the service. This holds for every
        /// DataMember in the file.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Benutzer {
            get {
                return this.BenutzerField;
            }
            set {
                // Strings are compared with ReferenceEquals, not by text. Assigning a fresh string
                // "abc" over a stored but different "abc" instance still stores it and raises
                // PropertyChanged. Assigning the same instance, or null over null, raises nothing.
                if ((object.ReferenceEquals(this.BenutzerField, value) != true)) {
                    this.BenutzerField = value;
                    this.RaisePropertyChanged("Benutzer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IstAnalyseDb {
            get {
                return this.IstAnalyseDbField;
            }
            set {
                // bool.Equals compares by value: setting true over true raises no event, while
                // setting true over false stores it and raises PropertyChanged("IstAnalyseDb").
                if ((this.IstAnalyseDbField.Equals(value) != true)) {
                    this.IstAnalyseDbField = value;
                    this.RaisePropertyChanged("IstAnalyseDb");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IstOffline {
            get {
                return this.IstOfflineField;
            }
            set {
                if ((this.IstOfflineField.Equals(value) != true)) {
                    this.IstOfflineField = value;
                    this.RaisePropertyChanged("IstOffline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rolle {
            get {
                return this.RolleField;
            }
            set {
                // This Rolle belongs only to Zugangsdaten; Kunde has its own unrelated Rolle
                // property that shares only the name.
                if ((object.ReferenceEquals(this.RolleField, value) != true)) {
                    this.RolleField = value;
                    this.RaisePropertyChanged("Rolle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserCredentials {
            get {
                return this.UserCredentialsField;
            }
            set {
                if ((object.ReferenceEquals(this.UserCredentialsField, value) != true)) {
                    this.UserCredentialsField = value;
                    this.RaisePropertyChanged("UserCredentials");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ZebraTicket {
            get {
                return this.ZebraTicketField;
            }
            set {
                if ((object.ReferenceEquals(this.ZebraTicketField, value) != true)) {
                    this.ZebraTicketField = value;
                    this.RaisePropertyChanged("ZebraTicket");
                }
            }
        }
        
        /// <summary>
        /// Raised by each data-member setter after the field is updated, so a handler that reads
        /// the property already sees the new value.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Protected so that subclasses can raise notices for their own properties by passing the
        /// property name as a string. A misspelled name compiles but notifies listeners about the
        /// wrong or a nonexistent property.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local first means that a handler removed on another thread
            // between the null check and the call cannot turn the invocation into a null call.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // Handlers run synchronously on the setter's thread. An exception thrown by a
                // handler leaves the setter after the field has already changed.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Base contract for Kunde and Arbeitgeber, holding address and contact fields. The KnownType
    /// attributes let the serializer accept either subclass wherever a Partner is declared and
    /// write the matching type information. A further subclass would need its own KnownType entry
    /// here before it could be sent or received as a Partner.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Partner", Namespace="http://schemas.datacontract.org/2004/07/KUDBSVC")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Arbeitgeber))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde))]
    [global::System.SerializableAttribute()]
    public class Partner : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HausnummerField;
        
        /// <summary>
        /// Nullable, so null means "no value" and stays distinct from DateTime.MinValue.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LetzteBeratungField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrtField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PLZField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StrasseField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TelefonField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Hausnummer {
            get {
                return this.HausnummerField;
            }
            set {
                if ((object.ReferenceEquals(this.HausnummerField, value) != true)) {
                    this.HausnummerField = value;
                    this.RaisePropertyChanged("Hausnummer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LetzteBeratung {
            get {
                return this.LetzteBeratungField;
            }
            set {
                // Nullable<DateTime>.Equals treats null over null as equal, so no event fires.
                // DateTime equality compares ticks only, so setting a Utc value over a Local value
                // with identical ticks raises nothing and keeps the old Kind.
                if ((this.LetzteBeratungField.Equals(value) != true)) {
                    this.LetzteBeratungField = value;
                    this.RaisePropertyChanged("LetzteBeratung");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ort {
            get {
                return this.OrtField;
            }
            set {
                if ((object.ReferenceEquals(this.OrtField, value) != true)) {
                    this.OrtField = value;
                    this.RaisePropertyChanged("Ort");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PLZ {
            get {
                return this.PLZField;
            }
            set {
                if ((object.ReferenceEquals(this.PLZField, value) != true)) {
                    this.PLZField = value;
                    this.RaisePropertyChanged("PLZ");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Strasse {
            get {
                return this.StrasseField;
            }
            set {
                if ((object.ReferenceEquals(this.StrasseField, value) != true)) {
                    this.StrasseField = value;
                    this.RaisePropertyChanged("Strasse");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Telefon {
            get {
                return this.TelefonField;
            }
            set {
                if ((object.ReferenceEquals(this.TelefonField, value) != true)) {
                    this.TelefonField = value;
                    this.RaisePropertyChanged("Telefon");
                }
            }
        }
        
        /// <summary>
        /// Shared with Kunde and Arbeitgeber, which have no event of their own; subscribing through
        /// a Partner reference therefore also reports their subclass-specific properties.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// The single notification path for the whole Partner hierarchy; the subclass setters call
        /// this method directly.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Partner subclass that adds only the ulong key AgID. Address fields, ExtensionData and change
    /// notification all come from Partner, so unknown members of a received Arbeitgeber are kept in
    /// Partner's ExtensionData.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Arbeitgeber", Namespace="http://schemas.datacontract.org/2004/07/KUDBSVC")]
    [global::System.SerializableAttribute()]
    public class Arbeitgeber : SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Partner {
        
        /// <summary>
        /// ulong defaults to 0, so an id that was never set or never sent reads as 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong AgIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ulong AgID {
            get {
                return this.AgIDField;
            }
            set {
                // ulong.Equals compares by value: writing 5 over 5 raises nothing, while writing 6
                // over 5 stores 6 and raises "AgID" through Partner's event.
                if ((this.AgIDField.Equals(value) != true)) {
                    this.AgIDField = value;
                    this.RaisePropertyChanged("AgID");
                }
            }
        }
    }
    
    /// <summary>
    /// Partner subclass with personal data and the keys KuID and AgId. Its wire name is "Kunde",
    /// and the Name of its Partner base governs how it appears where a Partner is expected.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Kunde", Namespace="http://schemas.datacontract.org/2004/07/KUDBSVC")]
    [global::System.SerializableAttribute()]
    public class Kunde : SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Partner {
        
        /// <summary>
        /// Spelled AgId here but AgID in Arbeitgeber. Each spelling is its own case-sensitive wire
        /// name, so neither can be changed to match the other without breaking the exchange.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong AgIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AnredeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BerufField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExterneTechnischeKundennummerField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FamilienstandField;
        
        /// <summary>
        /// Nullable, so a missing birth date is null rather than DateTime.MinValue.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> GeburtsdatumField;
        
        /// <summary>
        /// Nullable bool gives three states: null (unknown), true and false.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IstMitarbeiterField;
        
        /// <summary>
        /// Plain ulong defaulting to 0, whereas Angebot.KuId is nullable; code moving an id between
        /// the two must decide how 0 and null correspond.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong KuIDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NationalitaetField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RolleField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VornameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ulong AgId {
            get {
                return this.AgIdField;
            }
            set {
                if ((this.AgIdField.Equals(value) != true)) {
                    this.AgIdField = value;
                    this.RaisePropertyChanged("AgId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Anrede {
            get {
                return this.AnredeField;
            }
            set {
                if ((object.ReferenceEquals(this.AnredeField, value) != true)) {
                    this.AnredeField = value;
                    this.RaisePropertyChanged("Anrede");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Beruf {
            get {
                return this.BerufField;
            }
            set {
                if ((object.ReferenceEquals(this.BerufField, value) != true)) {
                    this.BerufField = value;
                    this.RaisePropertyChanged("Beruf");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExterneTechnischeKundennummer {
            get {
                return this.ExterneTechnischeKundennummerField;
            }
            set {
                if ((object.ReferenceEquals(this.ExterneTechnischeKundennummerField, value) != true)) {
                    this.ExterneTechnischeKundennummerField = value;
                    this.RaisePropertyChanged("ExterneTechnischeKundennummer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Familienstand {
            get {
                return this.FamilienstandField;
            }
            set {
                if ((object.ReferenceEquals(this.FamilienstandField, value) != true)) {
                    this.FamilienstandField = value;
                    this.RaisePropertyChanged("Familienstand");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Geburtsdatum {
            get {
                return this.GeburtsdatumField;
            }
            set {
                if ((this.GeburtsdatumField.Equals(value) != true)) {
                    this.GeburtsdatumField = value;
                    this.RaisePropertyChanged("Geburtsdatum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IstMitarbeiter {
            get {
                return this.IstMitarbeiterField;
            }
            set {
                // Nullable<bool>.Equals: null over null raises nothing, false over null raises
                // "IstMitarbeiter", and false over false raises nothing.
                if ((this.IstMitarbeiterField.Equals(value) != true)) {
                    this.IstMitarbeiterField = value;
                    this.RaisePropertyChanged("IstMitarbeiter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ulong KuID {
            get {
                return this.KuIDField;
            }
            set {
                // Value comparison as for AgID; a Kunde whose KuID was never assigned reads 0.
                if ((this.KuIDField.Equals(value) != true)) {
                    this.KuIDField = value;
                    this.RaisePropertyChanged("KuID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Nationalitaet {
            get {
                return this.NationalitaetField;
            }
            set {
                if ((object.ReferenceEquals(this.NationalitaetField, value) != true)) {
                    this.NationalitaetField = value;
                    this.RaisePropertyChanged("Nationalitaet");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rolle {
            get {
                return this.RolleField;
            }
            set {
                // Raises through Partner's protected method; Partner itself has no Rolle, so
                // nothing is hidden.
                if ((object.ReferenceEquals(this.RolleField, value) != true)) {
                    this.RolleField = value;
                    this.RaisePropertyChanged("Rolle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Vorname {
            get {
                return this.VornameField;
            }
            set {
                if ((object.ReferenceEquals(this.VornameField, value) != true)) {
                    this.VornameField = value;
                    this.RaisePropertyChanged("Vorname");
                }
            }
        }
    }
    
    /// <summary>
    /// Offer record that carries both the embedded Kunde object and the nullable key KuId. Nothing
    /// in this class keeps the two consistent: setting one leaves the other as it was.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Angebot", Namespace="http://schemas.datacontract.org/2004/07/KUDBSVC")]
    [global::System.SerializableAttribute()]
    public class Angebot : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AgenturnummerField;
        
        /// <summary>
        /// Plain ulong, so an Angebot whose AngID was never assigned carries 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong AngIDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BTAntragsnummerField;
        
        /// <summary>
        /// Nullable decimal, so null differs from 0. decimal.Equals compares numeric value, so
        /// writing 10.00m over 10.0m raises no event and keeps the old scale.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> BeitragField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DatumSpeicherungField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> HatAnalyseGesundheitField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> HatAnalyseRisikoField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> HatAnalyseVermoegenField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> HatAnalysjalveNexField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IstArchivField;
        
        /// <summary>
        /// Nullable&lt;ulong&gt;: null means no key was sent, which the plain ulong KuID in Kunde
        /// cannot express.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<ulong> KuIdField;
        
        /// <summary>
        /// Holds a reference to a full Kunde. The setter compares references only, so editing a
        /// property inside the embedded Kunde raises that change on the Kunde, not "Kunde" on this
        /// Angebot.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde KundeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MaidField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MitarbeiternummerField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PartnerAntragsnummerField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProduktField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProgrammField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SparteField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> VersicherungsbeginnField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VersionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> VertragsdatumField;
        
        /// <summary>
        /// Stored and sent as an ordinary string; nothing in this class parses or checks its
        /// content.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XMLAngebotField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ZahlweiseField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Agenturnummer {
            get {
                return this.AgenturnummerField;
            }
            set {
                if ((object.ReferenceEquals(this.AgenturnummerField, value) != true)) {
                    this.AgenturnummerField = value;
                    this.RaisePropertyChanged("Agenturnummer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ulong AngID {
            get {
                return this.AngIDField;
            }
            set {
                if ((this.AngIDField.Equals(value) != true)) {
                    this.AngIDField = value;
                    this.RaisePropertyChanged("AngID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BTAntragsnummer {
            get {
                return this.BTAntragsnummerField;
            }
            set {
                if ((object.ReferenceEquals(this.BTAntragsnummerField, value) != true)) {
                    this.BTAntragsnummerField = value;
                    this.RaisePropertyChanged("BTAntragsnummer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Beitrag {
            get {
                return this.BeitragField;
            }
            set {
                // Comparison goes through Nullable<decimal>.Equals as described on the field: null
                // over null and 10.00m over 10.0m both raise nothing.
                if ((this.BeitragField.Equals(value) != true)) {
                    this.BeitragField = value;
                    this.RaisePropertyChanged("Beitrag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DatumSpeicherung {
            get {
                return this.DatumSpeicherungField;
            }
            set {
                if ((this.DatumSpeicherungField.Equals(value) != true)) {
                    this.DatumSpeicherungField = value;
                    this.RaisePropertyChanged("DatumSpeicherung");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> HatAnalyseGesundheit {
            get {
                return this.HatAnalyseGesundheitField;
            }
            set {
                if ((this.HatAnalyseGesundheitField.Equals(value) != true)) {
                    this.HatAnalyseGesundheitField = value;
                    this.RaisePropertyChanged("HatAnalyseGesundheit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> HatAnalyseRisiko {
            get {
                return this.HatAnalyseRisikoField;
            }
            set {
                if ((this.HatAnalyseRisikoField.Equals(value) != true)) {
                    this.HatAnalyseRisikoField = value;
                    this.RaisePropertyChanged("HatAnalyseRisiko");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> HatAnalyseVermoegen {
            get {
                return this.HatAnalyseVermoegenField;
            }
            set {
                if ((this.HatAnalyseVermoegenField.Equals(value) != true)) {
                    this.HatAnalyseVermoegenField = value;
                    this.RaisePropertyChanged("HatAnalyseVermoegen");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> HatAnalysjalveNex {
            get {
                return this.HatAnalysjalveNexField;
            }
            set {
                // Same three-state Nullable<bool> comparison as the other flags in this class.
                if ((this.HatAnalysjalveNexField.Equals(value) != true)) {
                    this.HatAnalysjalveNexField = value;
                    this.RaisePropertyChanged("HatAnalysjalveNex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IstArchiv {
            get {
                return this.IstArchivField;
            }
            set {
                if ((this.IstArchivField.Equals(value) != true)) {
                    this.IstArchivField = value;
                    this.RaisePropertyChanged("IstArchiv");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<ulong> KuId {
            get {
                return this.KuIdField;
            }
            set {
                // Nullable<ulong>.Equals: writing 0 over null raises "KuId", since null and 0
                // differ here.
                if ((this.KuIdField.Equals(value) != true)) {
                    this.KuIdField = value;
                    this.RaisePropertyChanged("KuId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde Kunde {
            get {
                return this.KundeField;
            }
            set {
                // ReferenceEquals means assigning a separately deserialized Kunde with identical
                // content still raises "Kunde".
                if ((object.ReferenceEquals(this.KundeField, value) != true)) {
                    this.KundeField = value;
                    this.RaisePropertyChanged("Kunde");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Maid {
            get {
                return this.MaidField;
            }
            set {
                if ((object.ReferenceEquals(this.MaidField, value) != true)) {
                    this.MaidField = value;
                    this.RaisePropertyChanged("Maid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Mitarbeiternummer {
            get {
                return this.MitarbeiternummerField;
            }
            set {
                if ((object.ReferenceEquals(this.MitarbeiternummerField, value) != true)) {
                    this.MitarbeiternummerField = value;
                    this.RaisePropertyChanged("Mitarbeiternummer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartnerAntragsnummer {
            get {
                return this.PartnerAntragsnummerField;
            }
            set {
                if ((object.ReferenceEquals(this.PartnerAntragsnummerField, value) != true)) {
                    this.PartnerAntragsnummerField = value;
                    this.RaisePropertyChanged("PartnerAntragsnummer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Produkt {
            get {
                return this.ProduktField;
            }
            set {
                if ((object.ReferenceEquals(this.ProduktField, value) != true)) {
                    this.ProduktField = value;
                    this.RaisePropertyChanged("Produkt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Programm {
            get {
                return this.ProgrammField;
            }
            set {
                if ((object.ReferenceEquals(this.ProgrammField, value) != true)) {
                    this.ProgrammField = value;
                    this.RaisePropertyChanged("Programm");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sparte {
            get {
                return this.SparteField;
            }
            set {
                if ((object.ReferenceEquals(this.SparteField, value) != true)) {
                    this.SparteField = value;
                    this.RaisePropertyChanged("Sparte");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusField, value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Versicherungsbeginn {
            get {
                return this.VersicherungsbeginnField;
            }
            set {
                if ((this.VersicherungsbeginnField.Equals(value) != true)) {
                    this.VersicherungsbeginnField = value;
                    this.RaisePropertyChanged("Versicherungsbeginn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version {
            get {
                return this.VersionField;
            }
            set {
                if ((object.ReferenceEquals(this.VersionField, value) != true)) {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Vertragsdatum {
            get {
                return this.VertragsdatumField;
            }
            set {
                if ((this.VertragsdatumField.Equals(value) != true)) {
                    this.VertragsdatumField = value;
                    this.RaisePropertyChanged("Vertragsdatum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string XMLAngebot {
            get {
                return this.XMLAngebotField;
            }
            set {
                if ((object.ReferenceEquals(this.XMLAngebotField, value) != true)) {
                    this.XMLAngebotField = value;
                    this.RaisePropertyChanged("XMLAngebot");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Zahlweise {
            get {
                return this.ZahlweiseField;
            }
            set {
                if ((object.ReferenceEquals(this.ZahlweiseField, value) != true)) {
                    this.ZahlweiseField = value;
                    this.RaisePropertyChanged("Zahlweise");
                }
            }
        }
        
        /// <summary>
        /// Raised by each data-member setter of Angebot after the field has been updated.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Same copy-then-invoke pattern as in the other contract classes; handlers run on the
        /// setter's thread.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Document record holding raw bytes in Daten together with a key, date and descriptive
    /// strings. The DataContractSerializer writes the byte array as base64 text, so the message is
    /// larger than the raw data.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Dokument", Namespace="http://schemas.datacontract.org/2004/07/KUDBSVC")]
    [global::System.SerializableAttribute()]
    public class Dokument : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Array field compared by reference in the setter. Changing bytes inside the stored array
        /// in place raises no event, while assigning a new array with identical bytes does.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] DatenField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DatumField;
        
        /// <summary>
        /// ulong defaulting to 0 when unset.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong DokIDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KategorieField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Daten {
            get {
                return this.DatenField;
            }
            set {
                if ((object.ReferenceEquals(this.DatenField, value) != true)) {
                    this.DatenField = value;
                    this.RaisePropertyChanged("Daten");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Datum {
            get {
                return this.DatumField;
            }
            set {
                // Nullable<DateTime> comparison by ticks; see the note on Partner.LetzteBeratung
                // for null and Kind handling.
                if ((this.DatumField.Equals(value) != true)) {
                    this.DatumField = value;
                    this.RaisePropertyChanged("Datum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ulong DokID {
            get {
                return this.DokIDField;
            }
            set {
                if ((this.DokIDField.Equals(value) != true)) {
                    this.DokIDField = value;
                    this.RaisePropertyChanged("DokID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Kategorie {
            get {
                return this.KategorieField;
            }
            set {
                if ((object.ReferenceEquals(this.KategorieField, value) != true)) {
                    this.KategorieField = value;
                    this.RaisePropertyChanged("Kategorie");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Typ {
            get {
                return this.TypField;
            }
            set {
                if ((object.ReferenceEquals(this.TypField, value) != true)) {
                    this.TypField = value;
                    this.RaisePropertyChanged("Typ");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Same copy-then-invoke notification as in the other contract classes.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}


namespace SYRIVO.Net.BL.Kundendatenbank.KudbSvc {
    
    /// <summary>
    /// Proxy that implements KundenDB by passing each call straight to ClientBase's Channel. The
    /// instance owns its channel, so callers should Close it when done. After a failed call the
    /// client is in the Faulted state and must be aborted and replaced, not reused.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class KundenDBClient : System.ServiceModel.ClientBase<KundenDB>, KundenDB {
        
        /// <summary>
        /// Takes address, binding and contract from the application configuration, which must hold
        /// exactly one endpoint for the KundenDB contract.
        /// </summary>
        public KundenDBClient() {
        }
        
        /// <summary>
        /// Picks the configuration endpoint element with the given name.
        /// </summary>
        public KundenDBClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Uses the named configuration endpoint but replaces its address with this string, which
        /// must form a valid absolute URI.
        /// </summary>
        public KundenDBClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Same as the string overload, but the address is already an EndpointAddress, so any
        /// identity or headers it carries are used too.
        /// </summary>
        public KundenDBClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Needs no configuration at all; binding and address fully define the endpoint.
        /// </summary>
        public KundenDBClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Blocks until the reply arrives. auth, kuSuche and angSuche are serialized as passed,
        /// including null members, and the returned array holds new instances unrelated to the
        /// arguments.
        /// </summary>
        public SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot[] AngeboteLaden(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde kuSuche, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot angSuche) {
            return base.Channel.AngeboteLaden(auth, kuSuche, angSuche);
        }
        
        /// <summary>
        /// The out parameter leads the list because the KundenDB signature is written that way, and
        /// the order here must mirror it. ku receives the Kunde deserialized from the reply.
        /// </summary>
        public SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot[] AngeboteKundeLaden(out SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde ku, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong KuID) {
            return base.Channel.AngeboteKundeLaden(out ku, auth, KuID);
        }
        
        /// <summary>
        /// Mirrors the customer variant: ag is filled from the reply, and the array comes back
        /// alongside it in the same response.
        /// </summary>
        public SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot[] AngeboteArbeitgeberLaden(out SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Arbeitgeber ag, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong agID) {
            return base.Channel.AngeboteArbeitgeberLaden(out ag, auth, agID);
        }
        
        /// <summary>
        /// ku and ang are sent, and the caller's variables are then replaced by the instances read
        /// from the reply. Handlers attached to the old objects do not see the returned values, and
        /// references kept elsewhere still point to the old objects.
        /// </summary>
        public void AngebotKundeSpeichern(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde ku, ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot ang) {
            base.Channel.AngebotKundeSpeichern(auth, ref ku, ref ang);
        }
        
        /// <summary>
        /// All three ref arguments round-trip like those in AngebotKundeSpeichern, so afterwards
        /// ku, ag and ang each refer to objects taken from the reply.
        /// </summary>
        public void AngebotKundeArbeitgeberSpeichern(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde ku, ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Arbeitgeber ag, ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot ang) {
            base.Channel.AngebotKundeArbeitgeberSpeichern(auth, ref ku, ref ag, ref ang);
        }
        
        /// <summary>
        /// Sends only the credentials and the ulong key; no Angebot object travels in either
        /// direction.
        /// </summary>
        public void AngebotLoeschen(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong AngID) {
            base.Channel.AngebotLoeschen(auth, AngID);
        }
        
        /// <summary>
        /// agSuche is sent as an Arbeitgeber object, with all of its Partner fields and its AgID.
        /// </summary>
        public SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Arbeitgeber[] ArbeitgeberLaden(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Arbeitgeber agSuche) {
            return base.Channel.ArbeitgeberLaden(auth, agSuche);
        }
        
        /// <summary>
        /// exaktMatch is passed through unchanged; how it affects the result set is decided by the
        /// service.
        /// </summary>
        public SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde[] KundenLaden(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Kunde kusuche, bool exaktMatch) {
            return base.Channel.KundenLaden(auth, kusuche, exaktMatch);
        }
        
        /// <summary>
        /// Key-only call like AngebotLoeschen; nothing comes back to the caller.
        /// </summary>
        public void KundenLoeschen(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong KuID) {
            base.Channel.KundenLoeschen(auth, KuID);
        }
        
        /// <summary>
        /// Returns a single Angebot rather than an array; it is a new instance built from the
        /// reply.
        /// </summary>
        public SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Angebot AngebotKomplett(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong AngID) {
            return base.Channel.AngebotKomplett(auth, AngID);
        }
        
        /// <summary>
        /// The array variable is replaced after the call by the array from the reply. Callers
        /// should read dokumente afterwards rather than the array they passed in.
        /// </summary>
        public void AddDokumente(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong AngID, ref SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Dokument[] dokumente) {
            base.Channel.AddDokumente(auth, AngID, ref dokumente);
        }
        
        /// <summary>
        /// Same signature as LadeDokumenteEckdaten; the two differ only in which service operation
        /// runs, so each has to be picked deliberately.
        /// </summary>
        public SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Dokument[] LadeDokumente(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong AngID) {
            return base.Channel.LadeDokumente(auth, AngID);
        }
        
        /// <summary>
        /// Returns a Dokument array for the AngID given, through its own operation name on the
        /// channel.
        /// </summary>
        public SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Dokument[] LadeDokumenteEckdaten(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong AngID) {
            return base.Channel.LadeDokumenteEckdaten(auth, AngID);
        }
        
        /// <summary>
        /// Besides the Dokument, the reply fills angId and kuId through the leading out parameters,
        /// in the order KundenDB declares them.
        /// </summary>
        public SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Dokument LadeDokument(out ulong angId, out ulong kuId, SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong dokId) {
            return base.Channel.LadeDokument(out angId, out kuId, auth, dokId);
        }
        
        /// <summary>
        /// Key-only delete call; the caller gets no return value.
        /// </summary>
        public void DokumentLoeschen(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong dokId) {
            base.Channel.DokumentLoeschen(auth, dokId);
        }
        
        /// <summary>
        /// Returns the boolean answer of the service for angId unchanged.
        /// </summary>
        public bool HatAngebot(SYRIVO.Net.BL.Kundendatenbank.KudbSvc.Zugangsdaten auth, ulong angId) {
            return base.Channel.HatAngebot(auth, angId);
        }
    }
}
