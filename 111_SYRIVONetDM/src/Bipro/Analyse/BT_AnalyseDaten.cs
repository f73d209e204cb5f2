/*
 * Holds the data of an analysis business transaction for XML and data-contract serialization. It
 * keeps nullable flags for the analyses made, integer weightings, two dates, a topic text, and
 * child objects and lists for property, housing, customer, leisure, follow-up appointments,
 * partial analyses and net-income courses. Each date lives in one nullable DateTime field and is
 * also exposed as a yyyy-MM-dd string, which the serializer writes, and as a dd.MM.yyyy string;
 * both string setters parse into that shared field. The NettoVerlauf helpers look entries up by
 * product IDs or attribute, and the Set… and Loesche… helpers replace or remove entries on top of
 * that lookup. Further helpers read and write the first hobby of Freizeit or FreizeitPartner and
 * the per-kind entries of Teilanalyse.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.DM.Bipro.Analyse {
    
    
    /// <summary>
    /// Serialized under the XML type name AnalyseDaten in the analyse namespace. Every public
    /// property except the two _DateTime and the two _Datum properties carries both a DataMember
    /// and an XmlElement attribute. Both serializers therefore carry the dates only in their
    /// yyyy-MM-dd string form.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AnalyseDaten", Namespace="http://www.bipro.net/namespace/analyse")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BT_AnalyseDaten : SYRIVO.Net.DM.Zendelio.Allgemein.BT_ZusaetzlicheGeschaeftsvorgangDaten {
        
        /// <summary>
        /// The four analysis flags and the eight Wert fields are nullable, so an unset value stays
        /// distinguishable from false or zero. Initialize sets them to false and 1.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<bool> m_Gesundheitsanalyse=default(System.Nullable<bool>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<bool> m_Risikoanalyse=default(System.Nullable<bool>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<bool> m_SteuerlicheAnalyse=default(System.Nullable<bool>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<bool> m_Versorgungsanalyse=default(System.Nullable<bool>);
        
        /// <summary>
        /// Integer weightings. Their setters apply no range check, so any int value is stored as
        /// given.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<int> m_WertArbeitskraft=default(System.Nullable<int>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<int> m_WertElementarschutz=default(System.Nullable<int>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<int> m_WertFoerderungStaat=default(System.Nullable<int>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<int> m_WertGesundheit=default(System.Nullable<int>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<int> m_WertHilfeBeiUnfall=default(System.Nullable<int>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<int> m_WertKinder=default(System.Nullable<int>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<int> m_WertLebensabendGeniessen=default(System.Nullable<int>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<int> m_WertLebensstandardBewahren=default(System.Nullable<int>);
        
        /// <summary>
        /// With the parameterless constructor all child objects and lists start as null. Only the
        /// three list getters create their list on first read; the single objects stay null until
        /// assigned or until Initialize runs.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Bipro.Analyse.BT_Eigentum m_Eigentum;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_NettoVerlauf> m_NettoVerlauf;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Bipro.Analyse.BT_Wohnsituation m_Wohnsituation;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Bipro.Analyse.BT_Kunde m_Kunde;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Bipro.Analyse.BT_Freizeit m_Freizeit;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<bool> m_AnalyseVertragVorhanden=default(System.Nullable<bool>);
        
        /// <summary>
        /// Backing value for AnalyseVertragDatum and AnalyseVertragDatum_Datum. Only
        /// AnalyseVertragDatum_DateTime can clear it, because both string setters ignore null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<System.DateTime> m_AnalyseVertragDatum_DateTime=default(System.Nullable<System.DateTime>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<bool> m_FolgeAnalyse=default(System.Nullable<bool>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<bool> m_Vermoegensanalyse=default(System.Nullable<bool>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<bool> m_SteuerlicheAnalyseDetailliert=default(System.Nullable<bool>);
        
        /// <summary>
        /// Backing value for AnalyseFreigegebenAm and AnalyseFreigegebenAm_Datum. As with the
        /// contract date, only the _DateTime property can set it back to null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<System.DateTime> m_AnalyseFreigegebenAm_DateTime=default(System.Nullable<System.DateTime>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Bipro.Analyse.BT_Freizeit m_FreizeitPartner;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<bool> m_SteuerlicheAnalyseErfassungDetailliert=default(System.Nullable<bool>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<bool> m_SteuerlicheAnalyseMitBestehenderBav=default(System.Nullable<bool>);
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_Folgetermin> m_Folgetermin;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_Teilanalyse> m_Teilanalyse;
        
        /// <summary>
        /// Changed only through the Beratungsthema setter, which validates non-null text with
        /// BT_ST_Text255 before storing it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Beratungsthema;
        
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. This one sets nothing, so flags,
        /// values and child objects all stay null until the serializer or the caller fills them.
        /// </summary>
        public BT_AnalyseDaten() {
        }
        
        /// <summary>
        /// Passes the flag to the base constructor first. Only when the flag is true does it then
        /// fill this level's defaults through Initialize; with false, this level stays as empty as
        /// with the parameterless constructor.
        /// </summary>
        public BT_AnalyseDaten(bool _initFlag) : 
                base(_initFlag) {
            if ((_initFlag == true)) {
                this.Initialize();
            }
        }

        /// <summary>
        /// Nullable value properties use IsNullable=true, so XmlSerializer writes a null as an
        /// element marked xsi:nil instead of leaving the element out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Gesundheitsanalyse", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<bool> Gesundheitsanalyse {
            get {
                return this.m_Gesundheitsanalyse;
            }
            set {
                this.m_Gesundheitsanalyse = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Risikoanalyse", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<bool> Risikoanalyse {
            get {
                return this.m_Risikoanalyse;
            }
            set {
                this.m_Risikoanalyse = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="SteuerlicheAnalyse", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<bool> SteuerlicheAnalyse {
            get {
                return this.m_SteuerlicheAnalyse;
            }
            set {
                this.m_SteuerlicheAnalyse = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Versorgungsanalyse", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<bool> Versorgungsanalyse {
            get {
                return this.m_Versorgungsanalyse;
            }
            set {
                this.m_Versorgungsanalyse = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="WertArbeitskraft", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<int> WertArbeitskraft {
            get {
                return this.m_WertArbeitskraft;
            }
            set {
                this.m_WertArbeitskraft = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="WertElementarschutz", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<int> WertElementarschutz {
            get {
                return this.m_WertElementarschutz;
            }
            set {
                this.m_WertElementarschutz = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="WertFoerderungStaat", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<int> WertFoerderungStaat {
            get {
                return this.m_WertFoerderungStaat;
            }
            set {
                this.m_WertFoerderungStaat = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="WertGesundheit", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<int> WertGesundheit {
            get {
                return this.m_WertGesundheit;
            }
            set {
                this.m_WertGesundheit = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="WertHilfeBeiUnfall", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<int> WertHilfeBeiUnfall {
            get {
                return this.m_WertHilfeBeiUnfall;
            }
            set {
                this.m_WertHilfeBeiUnfall = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="WertKinder", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<int> WertKinder {
            get {
                return this.m_WertKinder;
            }
            set {
                this.m_WertKinder = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="WertLebensabendGeniessen", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<int> WertLebensabendGeniessen {
            get {
                return this.m_WertLebensabendGeniessen;
            }
            set {
                this.m_WertLebensabendGeniessen = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="WertLebensstandardBewahren", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<int> WertLebensstandardBewahren {
            get {
                return this.m_WertLebensstandardBewahren;
            }
            set {
                this.m_WertLebensstandardBewahren = value;
            }
        }
        
        /// <summary>
        /// Reference-typed members use IsNullable=false, so a null child object or string is
        /// omitted from the XML rather than written as nil.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Eigentum", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Bipro.Analyse.BT_Eigentum Eigentum {
            get {
                return this.m_Eigentum;
            }
            set {
                this.m_Eigentum = value;
            }
        }
        
        /// <summary>
        /// The getter never returns null. A list that was never set, or was set to null, is
        /// replaced by a new empty list on the next read, and all NettoVerlauf helpers below rely
        /// on that.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="NettoVerlauf", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_NettoVerlauf> NettoVerlauf {
            get {
                if ((this.m_NettoVerlauf == null)) {
                    this.m_NettoVerlauf = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_NettoVerlauf>();
                }
                return this.m_NettoVerlauf;
            }
            set {
                this.m_NettoVerlauf = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Wohnsituation", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Bipro.Analyse.BT_Wohnsituation Wohnsituation {
            get {
                return this.m_Wohnsituation;
            }
            set {
                this.m_Wohnsituation = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Kunde", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Bipro.Analyse.BT_Kunde Kunde {
            get {
                return this.m_Kunde;
            }
            set {
                this.m_Kunde = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Freizeit", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Bipro.Analyse.BT_Freizeit Freizeit {
            get {
                return this.m_Freizeit;
            }
            set {
                this.m_Freizeit = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="AnalyseVertragVorhanden", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<bool> AnalyseVertragVorhanden {
            get {
                return this.m_AnalyseVertragVorhanden;
            }
            set {
                this.m_AnalyseVertragVorhanden = value;
            }
        }
        
        /// <summary>
        /// Typed access to the contract date. It is not serialized itself and shares its field with
        /// AnalyseVertragDatum and AnalyseVertragDatum_Datum.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<System.DateTime> AnalyseVertragDatum_DateTime {
            get {
                return this.m_AnalyseVertragDatum_DateTime;
            }
            set {
                this.m_AnalyseVertragDatum_DateTime = value;
            }
        }
        
        /// <summary>
        /// Wire form of the contract date. For 15 March 2021 the getter returns 2021-03-15. With no
        /// date stored it returns null, and because of IsNullable=false the element is then left
        /// out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="AnalyseVertragDatum", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public string AnalyseVertragDatum {
            get {
                if ((this.m_AnalyseVertragDatum_DateTime.HasValue == true)) {
                    System.DateTime tmpValue = this.m_AnalyseVertragDatum_DateTime.Value;
                    return this.m_AnalyseVertragDatum_DateTime.Value.ToString("yyyy-MM-dd");
                }
                else {
                    return null;
                }
            }
            set {
                // A null value is skipped entirely, so the previously stored date remains; this
                // setter never clears the field.
                if ((value != null)) {
                    SYRIVO.Net.Global.Meldung.BT_Exception _Ex;
                    // BT_ST_Datum checks the format first and throws its own exception on failure.
                    // Only a value it accepts reaches the parse below.
                    if ((SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out _Ex) == false)) {
                        throw _Ex;
                    }
                    System.DateTime _tmpValue;
                    _tmpValue = new System.DateTime();
                    // TryParse without a culture argument uses the current culture. A value in ISO
                    // form such as 2021-03-15 is stored as 15 March 2021.
                    if ((System.DateTime.TryParse(value, out _tmpValue) == true)) {
                        this.m_AnalyseVertragDatum_DateTime = _tmpValue;
                    }
                    else {
                        // Raised as a BT_Exception carrying an error message from the message
                        // factory with the FalschesDatumsFormat resource text.
                        throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        /// <summary>
        /// Display form of the same date in day.month.year order; it is not serialized. For 15
        /// March 2021 the getter returns 15.03.2021, and null when no date is stored.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string AnalyseVertragDatum_Datum {
            get {
                if ((this.m_AnalyseVertragDatum_DateTime.HasValue == true)) {
                    System.DateTime tmpValue = this.m_AnalyseVertragDatum_DateTime.Value;
                    return this.m_AnalyseVertragDatum_DateTime.Value.ToString("dd.MM.yyyy");
                }
                else {
                    return null;
                }
            }
            set {
                // The pattern is unanchored and each dot matches any character. It only checks
                // that two digits, a separator, two digits, a separator and four digits occur
                // somewhere in the value; the exact check is the parse below.
                System.Text.RegularExpressions.Regex DatumPattern = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                // A null value, or one without such a match, is ignored without an exception, and
                // the stored date stays as it was.
                if ((value != null) && (DatumPattern.IsMatch(value) == true)) {
                    System.DateTime _tmpValue;
                    _tmpValue = new System.DateTime();
                    // Parses with the de-DE culture, so 05.03.2021 becomes 5 March 2021, not 3
                    // May. A string such as 31.02.2021 passes the pattern but fails here and
                    // throws.
                    if ((System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _tmpValue) == true)) {
                        this.m_AnalyseVertragDatum_DateTime = _tmpValue;
                    }
                    else {
                        throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="FolgeAnalyse", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<bool> FolgeAnalyse {
            get {
                return this.m_FolgeAnalyse;
            }
            set {
                this.m_FolgeAnalyse = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Vermoegensanalyse", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<bool> Vermoegensanalyse {
            get {
                return this.m_Vermoegensanalyse;
            }
            set {
                this.m_Vermoegensanalyse = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="SteuerlicheAnalyseDetailliert", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<bool> SteuerlicheAnalyseDetailliert {
            get {
                return this.m_SteuerlicheAnalyseDetailliert;
            }
            set {
                this.m_SteuerlicheAnalyseDetailliert = value;
            }
        }

        /// <summary>
        /// Typed access to the release date. It shares its field with AnalyseFreigegebenAm and
        /// AnalyseFreigegebenAm_Datum and is not serialized itself.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Nullable<System.DateTime> AnalyseFreigegebenAm_DateTime {
            get {
                return this.m_AnalyseFreigegebenAm_DateTime;
            }
            set {
                this.m_AnalyseFreigegebenAm_DateTime = value;
            }
        }
        
        /// <summary>
        /// Wire form of the release date, handled like AnalyseVertragDatum: yyyy-MM-dd out, and
        /// null when unset, which omits the element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="AnalyseFreigegebenAm", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public string AnalyseFreigegebenAm {
            get {
                if ((this.m_AnalyseFreigegebenAm_DateTime.HasValue == true)) {
                    System.DateTime tmpValue = this.m_AnalyseFreigegebenAm_DateTime.Value;
                    return this.m_AnalyseFreigegebenAm_DateTime.Value.ToString("yyyy-MM-dd");
                }
                else {
                    return null;
                }
            }
            // Same order as for the contract date: null is ignored, then the BT_ST_Datum check
            // runs, then the current-culture parse.
            set {
                if ((value != null)) {
                    SYRIVO.Net.Global.Meldung.BT_Exception _Ex;
                    if ((SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out _Ex) == false)) {
                        throw _Ex;
                    }
                    System.DateTime _tmpValue;
                    _tmpValue = new System.DateTime();
                    if ((System.DateTime.TryParse(value, out _tmpValue) == true)) {
                        this.m_AnalyseFreigegebenAm_DateTime = _tmpValue;
                    }
                    else {
                        throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        /// <summary>
        /// Day.month.year display form of the release date. Like AnalyseVertragDatum_Datum, it is
        /// not serialized.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string AnalyseFreigegebenAm_Datum {
            get {
                if ((this.m_AnalyseFreigegebenAm_DateTime.HasValue == true)) {
                    System.DateTime tmpValue = this.m_AnalyseFreigegebenAm_DateTime.Value;
                    return this.m_AnalyseFreigegebenAm_DateTime.Value.ToString("dd.MM.yyyy");
                }
                else {
                    return null;
                }
            }
            // Same pattern and de-DE parse as AnalyseVertragDatum_Datum. A value that is null or
            // does not match leaves the release date unchanged.
            set {
                System.Text.RegularExpressions.Regex DatumPattern = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                if ((value != null) && (DatumPattern.IsMatch(value) == true)) {
                    System.DateTime _tmpValue;
                    _tmpValue = new System.DateTime();
                    if ((System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _tmpValue) == true)) {
                        this.m_AnalyseFreigegebenAm_DateTime = _tmpValue;
                    }
                    else {
                        throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="FreizeitPartner", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Bipro.Analyse.BT_Freizeit FreizeitPartner {
            get {
                return this.m_FreizeitPartner;
            }
            set {
                this.m_FreizeitPartner = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="SteuerlicheAnalyseErfassungDetailliert", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<bool> SteuerlicheAnalyseErfassungDetailliert {
            get {
                return this.m_SteuerlicheAnalyseErfassungDetailliert;
            }
            set {
                this.m_SteuerlicheAnalyseErfassungDetailliert = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="SteuerlicheAnalyseMitBestehenderBav", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<bool> SteuerlicheAnalyseMitBestehenderBav {
            get {
                return this.m_SteuerlicheAnalyseMitBestehenderBav;
            }
            set {
                this.m_SteuerlicheAnalyseMitBestehenderBav = value;
            }
        }
        
        /// <summary>
        /// Created empty on first read, like NettoVerlauf.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Folgetermin", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_Folgetermin> Folgetermin {
            get {
                if ((this.m_Folgetermin == null)) {
                    this.m_Folgetermin = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_Folgetermin>();
                }
                return this.m_Folgetermin;
            }
            set {
                this.m_Folgetermin = value;
            }
        }
        
        /// <summary>
        /// Created empty on first read, so the Teilanalyse helpers below can call FirstOrDefault
        /// and Add without a null check.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Teilanalyse", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_Teilanalyse> Teilanalyse {
            get {
                if ((this.m_Teilanalyse == null)) {
                    this.m_Teilanalyse = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_Teilanalyse>();
                }
                return this.m_Teilanalyse;
            }
            set {
                this.m_Teilanalyse = value;
            }
        }
        
        /// <summary>
        /// The BT_Valid attribute declares a length of 0 to 255 characters. The setter additionally
        /// validates non-null text through BT_ST_Text255.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Beratungsthema", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        [SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
        public string Beratungsthema {
            get {
                return this.m_Beratungsthema;
            }
            set {
                // Assigning the value already held does nothing, so an unchanged text is not
                // validated again.
                if (((this.m_Beratungsthema == value) 
                            == false)) {
                    // Null skips the validation and clears the text. A non-null text that fails
                    // BT_ST_Text255 throws and leaves the old text in place.
                    if ((value != null)) {
                        SYRIVO.Net.Global.Meldung.BT_Exception _Ex;
                        if ((SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out _Ex) == false)) {
                            throw _Ex;
                        }
                    }
                    this.m_Beratungsthema = value;
                }
            }
        }

        /// <summary>
        /// Resets this level to fixed defaults: all flags false, all eight weightings 1, both dates
        /// 1 January 2000, and Beratungsthema set to Test through its validating setter. It
        /// overwrites any values set before. Each child object is created with its own init flag,
        /// so it is filled with its defaults too.
        /// </summary>
        public override void Initialize() {
            this.Gesundheitsanalyse = false;
            this.Risikoanalyse = false;
            this.Versorgungsanalyse = false;
            this.SteuerlicheAnalyse = false;
            this.WertArbeitskraft = 1;
            this.WertElementarschutz = 1;
            this.WertFoerderungStaat = 1;
            this.WertGesundheit = 1;
            this.WertHilfeBeiUnfall = 1;
            this.WertKinder = 1;
            this.WertLebensabendGeniessen = 1;
            this.WertLebensstandardBewahren = 1;
            this.AnalyseVertragVorhanden = false;
            // Assigned through the _DateTime properties, so no string parsing or format check is
            // involved. Afterwards the string getters return 2000-01-01 and 01.01.2000.
            this.AnalyseVertragDatum_DateTime = new System.DateTime(2000,1,1);
            this.FolgeAnalyse = false;
            this.Vermoegensanalyse = false;
            this.SteuerlicheAnalyseDetailliert = false;
            this.AnalyseFreigegebenAm_DateTime = new System.DateTime(2000,1,1);
            this.SteuerlicheAnalyseErfassungDetailliert = false;
            this.SteuerlicheAnalyseMitBestehenderBav = false;
            this.Beratungsthema = "Test";

            // ######### Submasse
            this.FreizeitPartner = new SYRIVO.Net.DM.Bipro.Analyse.BT_Freizeit(true);
            this.Freizeit = new SYRIVO.Net.DM.Bipro.Analyse.BT_Freizeit(true);
            // Each list is replaced by a new one holding exactly one initialized element. After
            // Initialize the three lists therefore have one entry each, whatever they held before.
            this.Folgetermin = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_Folgetermin>();
            this.Folgetermin.Add(new SYRIVO.Net.DM.Bipro.Analyse.BT_Folgetermin(true));
            this.Wohnsituation = new SYRIVO.Net.DM.Bipro.Analyse.BT_Wohnsituation(true);
            this.Teilanalyse = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_Teilanalyse>();
            this.Teilanalyse.Add(new SYRIVO.Net.DM.Bipro.Analyse.BT_Teilanalyse(true));
            this.Kunde = new SYRIVO.Net.DM.Bipro.Analyse.BT_Kunde(true);
            this.Eigentum = new SYRIVO.Net.DM.Bipro.Analyse.BT_Eigentum(true);
            this.NettoVerlauf = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Analyse.BT_NettoVerlauf>();
            this.NettoVerlauf.Add(new SYRIVO.Net.DM.Bipro.Analyse.BT_NettoVerlauf(true));
        }
        
        /// <summary>
        /// Ermittelt den Netto-Verlauf-Knoten OHNE Versorgungsbedarf.
        /// Liegt kein solches Element vor, wird null geliefert.
        /// </summary>
        public BT_NettoVerlauf GetNettoVerlaufOhneVersorgung() {
            // Matches the first entry with no product ID and no NettoVerlaufArt. An entry carrying
            // only an attribute such as GehaltPlus, or only a product, does not match.
            return this.NettoVerlauf.FirstOrDefault(_verlauf =>
                _verlauf.ProduktID.Any() == false 
                && _verlauf.NettoVerlaufArt.Any() == false);
        }

        /// <summary>
        /// Returns the first entry whose NettoVerlaufArt contains GehaltPlus, whatever product IDs
        /// it also holds, or null when no entry does.
        /// </summary>
        public BT_NettoVerlauf GetNettoVerlaufGehaltPlus() {
            return this.NettoVerlauf.FirstOrDefault(_verlauf => _verlauf.NettoVerlaufArt.Contains(BT_ST_NettoVerlaufAttribut.GehaltPlus));
        }

        /// <summary>
        /// Wraps a single product ID in a list so both overloads share one lookup. A null, empty or
        /// whitespace ID gives an empty list, which selects the attribute-only path of the other
        /// overload.
        /// </summary>
        public BT_NettoVerlauf GetNettoVerlauf(string _produktID, BT_ST_NettoVerlaufAttribut? _nettoVerlaufAttribut = null) {
            var produktIDs = new List<string>();
            if (string.IsNullOrWhiteSpace(_produktID) == false)
               produktIDs.Add(_produktID);
            return GetNettoVerlauf(produktIDs, _nettoVerlaufAttribut);
        }

        /// <summary>
        /// Chooses the lookup by the usable product IDs. With none, it looks up by attribute alone;
        /// with one, it returns the first entry containing that ID; with several, the first entry
        /// containing all of them. When product IDs are given, the attribute argument is not
        /// consulted. Returns null when nothing matches.
        /// </summary>
        public BT_NettoVerlauf GetNettoVerlauf(IEnumerable<string> _produktIDs, BT_ST_NettoVerlaufAttribut? _nettoVerlaufAttribut = null) {
            BT_NettoVerlauf verlauf;
            // A null sequence and one whose entries are all null or whitespace both count as no
            // product IDs; new[] { "", " " }, for example, takes this branch.
            if (_produktIDs == null || !_produktIDs.Any(_id => string.IsNullOrWhiteSpace(_id) == false)) {
                // Without product and without attribute, the result is the entry that has neither,
                // the same as GetNettoVerlaufOhneVersorgung.
                if (_nettoVerlaufAttribut == null) {
                    verlauf = GetNettoVerlaufOhneVersorgung();
                }
                else if (_nettoVerlaufAttribut == BT_ST_NettoVerlaufAttribut.GehaltPlus) {
                    verlauf = GetNettoVerlaufGehaltPlus();
                }
                else {
                    // Only GehaltPlus is supported without product IDs; any other attribute
                    // throws. Through LoescheNettoVerlauf and SetNeuenNettoVerlauf this exception
                    // reaches their callers before anything is removed or added.
                    throw new ArgumentException("interner Fehler in BT_Analyse.Daten.GetNettoVerlauf(..): ungültiger Netto-Verlauf-Attribut", "_nettoVerlaufAttribut");
                }
            }
            else if (_produktIDs.Count() == 1) {
                // Contains also hits entries that hold this ID among other IDs. With entries [A,B]
                // then [A], a lookup for A returns [A,B].
                verlauf = this.NettoVerlauf.FirstOrDefault(_verlauf => _verlauf.ProduktID.Contains(_produktIDs.First()));
                //delete duplicate entries that hold exactly this one product, keeping the first
                var verlaeufeZumLoeschen = this.NettoVerlauf.Where(_verlauf => (_verlauf.ProduktID.Count == 1 && _verlauf.ProduktID[0] == _produktIDs.First())).ToList();
                // Unlike the other branches, this lookup changes NettoVerlauf. The candidates were
                // copied with ToList, so removing from NettoVerlauf does not disturb the sequence
                // being looped over. For entries [A], [A,B], [A], the third entry is removed and
                // the first kept, while [A,B] is untouched because only single-ID entries are
                // candidates.
                var firstmatch = false;
                foreach (var verlauf2 in verlaeufeZumLoeschen) {
                    if (firstmatch) {
                        this.NettoVerlauf.Remove(verlauf2);
                    }
                    else {
                        firstmatch = true;
                    }
                }
                
            }
            else {
                // Intersect compares as a set, so for IDs [A,B] an entry [B,A,C] matches: both IDs
                // are present, and order and extra IDs do not matter.
                verlauf = this.NettoVerlauf.FirstOrDefault(_verlauf => _produktIDs.Intersect(_verlauf.ProduktID).Count() == _produktIDs.Count());
            }
            return verlauf;
        }

        /// <summary>
        /// Removes every entry without product and attribute, then appends one new entry at the end
        /// of the list and returns it for the caller to fill.
        /// </summary>
        public BT_NettoVerlauf SetNeuenNettoVerlaufOhneVersorgung() {
            LoescheNettoVerlaufOhneVersorgung();
            var verlauf = new BT_NettoVerlauf();
            this.NettoVerlauf.Add(verlauf);
            return verlauf;
        }

        /// <summary>
        /// First removes every match that GetNettoVerlauf finds for the same arguments. With an ID
        /// the removal ignores the attribute, so every entry containing that ID is dropped,
        /// including ones holding further IDs. A new entry with the ID, if not blank, and the
        /// attribute, if given, is then appended and returned. With a blank ID and an attribute
        /// other than GehaltPlus, the removal step throws and nothing is added.
        /// </summary>
        public BT_NettoVerlauf SetNeuenNettoVerlauf(string _produktID, BT_ST_NettoVerlaufAttribut? _nettoVerlaufAttribut) {
            LoescheNettoVerlauf(_produktID, _nettoVerlaufAttribut);
            var verlauf = new BT_NettoVerlauf();
            // A blank ID is not stored, so SetNeuenNettoVerlauf(null, GehaltPlus) adds an entry
            // carrying no product ID.
            if (string.IsNullOrWhiteSpace(_produktID) == false) {
                verlauf.ProduktID.Add(_produktID);
            }
            if (_nettoVerlaufAttribut != null) {
                verlauf.AddAttribut(_nettoVerlaufAttribut.Value);
            }
            this.NettoVerlauf.Add(verlauf);
            return verlauf;
        }

        /// <summary>
        /// Set version of the method above. Entries containing all given IDs are removed first,
        /// then a new entry holding the given IDs and the attribute, if any, is appended and
        /// returned.
        /// </summary>
        public BT_NettoVerlauf SetNeuenNettoVerlauf(IEnumerable<string> _produktIDs, BT_ST_NettoVerlaufAttribut? _nettoVerlaufAttribut) {
            LoescheNettoVerlauf(_produktIDs, _nettoVerlaufAttribut);
            var verlauf = new BT_NettoVerlauf();
            if (_produktIDs != null && _produktIDs.Any()) {
                verlauf.ProduktID.AddRange(_produktIDs);
            }
            if (_nettoVerlaufAttribut != null) {
                verlauf.AddAttribut(_nettoVerlaufAttribut.Value);
            }
            this.NettoVerlauf.Add(verlauf);
            return verlauf;
        }

        /// <summary>
        /// Repeats lookup and removal until no entry without product and attribute is left, so
        /// every such entry is removed, not just the first.
        /// </summary>
        public void LoescheNettoVerlaufOhneVersorgung() {
            var netto = GetNettoVerlaufOhneVersorgung();
            while (netto != null) {
                this.NettoVerlauf.Remove(netto);
                netto = GetNettoVerlaufOhneVersorgung();
            }
        }

        /// <summary>
        /// Removes, one per pass, every entry the matching GetNettoVerlauf call finds. With both
        /// arguments left at null it removes the entries without product and attribute. With a
        /// single ID, each lookup also drops duplicate single-ID entries along the way.
        /// </summary>
        public void LoescheNettoVerlauf(string _produktID = null, BT_ST_NettoVerlaufAttribut? _nettoVerlaufAttribut = null) {
            var netto = GetNettoVerlauf(_produktID, _nettoVerlaufAttribut);
            while (netto != null) {
                this.NettoVerlauf.Remove(netto);
                netto = GetNettoVerlauf(_produktID, _nettoVerlaufAttribut);
            }
        }

        /// <summary>
        /// Set version of the removal above. A null or all-blank sequence falls back to the
        /// attribute lookup, just like a blank single ID.
        /// </summary>
        public void LoescheNettoVerlauf(IEnumerable<string> _produktIDs, BT_ST_NettoVerlaufAttribut? _nettoVerlaufAttribut) {
            var netto = GetNettoVerlauf(_produktIDs, _nettoVerlaufAttribut);
            while (netto != null) {
                this.NettoVerlauf.Remove(netto);
                netto = GetNettoVerlauf(_produktIDs, _nettoVerlaufAttribut);
            }
        }

        /// <summary>
        /// Writes the text into the Bezeichnung of the first hobby of Freizeit, or of
        /// FreizeitPartner when the flag is set. A missing leisure object or hobby is created only
        /// for non-blank text. A blank text therefore never creates anything, but it does overwrite
        /// the name of an existing first hobby.
        /// </summary>
        public void SetHobbyText(string _hobby, bool _istHobbyDesPartners) {
            BT_Freizeit freizeit = null;
            if (_istHobbyDesPartners) {
                // With FreizeitPartner null, SetHobbyText("Golf", true) creates a new BT_Freizeit
                // holding a hobby named Golf. SetHobbyText(" ", true) leaves FreizeitPartner null
                // and changes nothing.
                if (this.FreizeitPartner == null
                 && string.IsNullOrWhiteSpace(_hobby) == false) {
                    freizeit = new BT_Freizeit();
                    this.FreizeitPartner = freizeit;
                }
                else {
                    freizeit = this.FreizeitPartner;
                }
            }
            else if (this.Freizeit == null
                  && string.IsNullOrWhiteSpace(_hobby) == false) {
                freizeit = new BT_Freizeit();
                this.Freizeit = freizeit;
            }
            else {
                freizeit = this.Freizeit;
            }
            // freizeit is null only when no leisure object existed and the text was blank.
            if (freizeit != null) {
                // Only the first hobby is read or written; further entries in Hobby stay as they
                // are.
                var hobby = freizeit.Hobby.FirstOrDefault();
                if (hobby == null && string.IsNullOrWhiteSpace(_hobby) == false) {
                    hobby = new BT_Hobby();
                    freizeit.Hobby.Add(hobby);
                }
                // An existing hobby takes the text as given, so null or whitespace replaces its
                // previous name.
                if (hobby != null) {
                    hobby.Bezeichnung = _hobby;
                }
            }
        }

        /// <summary>
        /// Counterpart of SetHobbyText. Returns the Bezeichnung of the first hobby of Freizeit or
        /// FreizeitPartner, and null when the leisure object or the hobby is missing.
        /// </summary>
        public string GetHobbyText(bool _istHobbyDesPartners) {
            BT_Freizeit freizeit;
            if (_istHobbyDesPartners)
                freizeit = this.FreizeitPartner;
            else
                freizeit = this.Freizeit;
            if (freizeit == null)
                return null;
            var hobby = freizeit.Hobby.FirstOrDefault();
            if (hobby == null)
                return null;
            return hobby.Bezeichnung;
        }

        /// <summary>
        /// Returns the Erfassung of the first Teilanalyse entry of the given kind. Null means
        /// either no such entry or an entry whose Erfassung is null, and the caller cannot tell
        /// these apart.
        /// </summary>
        public bool? GetTeilanalyseErfassung(BT_ST_TeilanalyseArt teilanalyseArt) {
            var ta = this.Teilanalyse.FirstOrDefault(x => x.ArtID == teilanalyseArt);
            if (ta != null) {
                return ta.Erfassung;
            }
            return null;
        }

        /// <summary>
        /// Sets Erfassung on the first entry of that kind, appending a new entry when none exists.
        /// Either way SchnellCheck becomes true, so recording an Erfassung also marks the kind as a
        /// quick check.
        /// </summary>
        public void SetTeilanalyseErfassung(BT_ST_TeilanalyseArt teilanalyseArt, bool? wert) {
            var ta = this.Teilanalyse.FirstOrDefault(x => x.ArtID == teilanalyseArt);
            if (ta == null) {
                this.Teilanalyse.Add(new BT_Teilanalyse() {
                    ArtID = teilanalyseArt,
                    Erfassung = wert,
                    SchnellCheck = true
                });
            }
            else {
                ta.Erfassung = wert;
                ta.SchnellCheck = true;
            }
        }

        /// <summary>
        /// Returns false when no entry of the kind exists or its SchnellCheck is null; it returns
        /// true only for an entry whose SchnellCheck is true.
        /// </summary>
        public bool IstSchnellCheck(BT_ST_TeilanalyseArt teilanalyseArt) {
            var ta = this.Teilanalyse.FirstOrDefault(x => x.ArtID == teilanalyseArt);
            if (ta != null) {
                return ta.SchnellCheck ?? false;
            }
            return false;

        }

        /// <summary>
        /// Sets SchnellCheck alone. A newly appended entry gets only ArtID and SchnellCheck
        /// assigned; an existing entry keeps its Erfassung.
        /// </summary>
        public void SetSchnellCheck(BT_ST_TeilanalyseArt teilanalyseArt, bool? wert) {
            var ta = this.Teilanalyse.FirstOrDefault(x => x.ArtID == teilanalyseArt);
            if (ta == null) {
                this.Teilanalyse.Add(new BT_Teilanalyse() {
                    ArtID = teilanalyseArt,
                    SchnellCheck = wert
                });
            }
            else {
                ta.SchnellCheck = wert;
            }
        }
    }
}
