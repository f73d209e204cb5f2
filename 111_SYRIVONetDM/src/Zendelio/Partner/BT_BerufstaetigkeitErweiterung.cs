namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using System;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Properties;
    using SYRIVO.Net.Global.Serialisierung;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    /// <span class="code-SummaryComment"><summary></span>
    /// Erweiterung der Berufstätigkeit um zusätzliche Angaben zum Kunden.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "BerufstaetigkeitErweiterung", Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
    [DataContract]
    [System.Serializable]
    public class BT_BerufstaetigkeitErweiterung : BT_Erweiterung
    {
        /// <span class="code-SummaryComment"><summary></span>
        /// Dem Kunden ist der Berufsfreibetrag für das am Sitz des Betriebes geltende Bundesland bekannt.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_Bundesland? m_Bundesland;

        /// <span class="code-SummaryComment"><summary></span>
        /// Recht des Kunden sich von der +Deutschen Rentenversicherung Bund+ zu lösen.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool? m_FreiwilligeGRV;

        /// <span class="code-SummaryComment"><summary></span>
        /// Seit wann übt der Kunde seine Tätigkeit bereits aus.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private DateTime? m_BerufSeit_DateTime;

        /// <span class="code-SummaryComment"><summary></span>
        /// Beschreibung der Stellung, die der Kunde im eigenen Unternehmen/in der eigenen Selbständigkeit einnimmt.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_StellungImBetrieb? m_StellungImBetrieb;

        /// <span class="code-SummaryComment"><summary></span>
        /// Auskunft darüber, seit wann der Kunde die beschriebene Stellung innehat.           
        ///  
        /// <span class="code-XmlDoc">Erfassung des Datums im xsd:date Format mit symbolischen Trennern. </span>           
        ///  
        /// <span class="code-XmlDoc">Syntax:  YYYY-MM-DD               </span>
        /// 
        /// <span class="code-XmlDoc">  Beispiel: '2008-12-01'      </span>     
        ///   
        /// <span class="code-XmlDoc">Y=Year (4 stellig), M=Month (2 stellig), D=Days (2 stellig) </span>
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private DateTime? m_StellungImBetriebSeit_DateTime;

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage ob der Kunde der  Pflicht zur Mitgliedschaft in einer gesetzlichen berufsständischen Versorgungseinrichtung unterliegt.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool? m_PsvPflichtig;

        /// <span class="code-SummaryComment"><summary></span>
        /// Nach welchem Gesetz richten sich Rechte und Pflichten der im Unternehmen beschäftigten Personen.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_Arbeitsrecht? m_Arbeitsrecht;

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage, ob der Kunde mit seinem Einkommen von der gesetzlichen Renten-, Kranken- und Pflegeversicherungspflicht befreit ist.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool? m_SozVersBefreit;

        /// <span class="code-SummaryComment"><summary></span>
        /// Textfeld, indem eine besondere Berufeklausel vermerkt wird. Diese Angabe kann nur zusätzlich zur Berufsgruppe 7.2 rechtlich korrekt abgesichert werden.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private string m_Berufeklausel;

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage, ob der Kunde ein dem Versicherungsunternehmen tätiger Mitarbeiter ist.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool? m_VUMitarbeiter;

        /// <span class="code-SummaryComment"><summary></span>
        /// Mit der Information zum Berufsstatus soll festgelegt werden wer der Kunde und welche Tätigkeit er ausübt.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_Berufsstatus? m_Berufsstatus;

        /// <span class="code-SummaryComment"><summary></span>
        /// Kundeneingabe; Kann der Berufsinformation hinzugefügt werden.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private string m_SonstigeBranche;

        /// <span class="code-SummaryComment"><summary></span>
        /// Gesetzlich und Tariflich +zu zahlende Besoldung des Kunden bei Versereintritt.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_Besoldungsdaten m_Besoldungsdaten;

        /// <span class="code-SummaryComment"><summary></span>
        /// Der tatsächliche Lehrberuf des Beschäftigen.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private string m_ErlernterBeruf;

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage, ob der Kunde eine Gewerbeanmeldung besitzt.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool? m_Gewerbeanmeldung;

        /// <span class="code-SummaryComment"><summary></span>
        /// Date time.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private DateTime? m_GewerbeanmeldungSeit_DateTime;

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage ob der Geschäftsbetrieb im Falle einer Berufsunfähigkeit weitergeführt oder veräußert werden soll.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool? m_WeiterfuehrungDesBetriebsBeiBU;

        /// <span class="code-SummaryComment"><summary></span>
        /// Anteil des Kundens, der in Prozentangabe aufzeigt, wieviel % seines Betriebes er selbst aus eigen Geschäftsräumen - d.h. ohne fremde Hilfe - weiterführen kann, falls ein erneuter Betriebsaufbau erforderlich werden sollte. Der Faktor bleibt im Anwartschaftsstand gleich, wird im bestehenden Vertrag aber - abhängig vom Tarif - im Bedarfsfalle angepasst. Normwert: 1
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private decimal? m_AnteilGeschaeftsraeume;

        /// <span class="code-SummaryComment"><summary></span>
        /// KV-Beruf.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private string m_KVBeruf;

        /// <span class="code-SummaryComment"><summary></span>
        /// F&#252;r den Kunden ist die ihm gesetzlich sowie tariflich zu zahlende Besoldung am Tag der letzten Verlängerung oder am Tag des Neu- bzw. Umabschlusses (bei Angebotsübertragungen der Eingangstag des Bestandsübergabesatzes beim MV) bekannt. Angaben, die erst nach dem Tag der letzten Verlängerung, dem Abschluß- bzw. Eingangstag des Bestandsübergabesatzes beim Maklerverwaltungsprogramm gelten, gelten nicht als besoldungsimmanent.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_Besoldungsdaten m_BesoldungsdatenImAlter;

        /// <span class="code-SummaryComment"><summary></span>
        /// Auf Wunsch des Partners wird die Personalnummer des Kunden angegeben.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private string m_Personalnummer;

        /// <span class="code-SummaryComment"><summary></span>
        /// Kundeneingabe; Kann der Berufsinformation hinzugefügt werden.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private string m_KVBerufsschluessel;

        /// <span class="code-SummaryComment"><summary></span>
        /// Anteil des Kundens, der in Prozentangabe aufzeigt, wieviel % seines Betriebes er im Büro und nicht außer Haus verbringt. Normwert: 1
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private decimal? m_ImBueroTaetig;

        /// <span class="code-SummaryComment"><summary></span>
        /// Auskunft darüber, ab wann der Kunde an seinem bestehenden Arbeitsplatz in dieser oder ähnlicher Form nicht mehr tätig sein wird.           
        ///  
        /// <span class="code-XmlDoc">Erfassung des Datums im xsd:date Format mit symbolischen Trennern. </span>           
        ///  
        /// <span class="code-XmlDoc">Syntax:  YYYY-MM-DD               </span>
        /// 
        /// <span class="code-XmlDoc">  Beispiel: '2008-12-01'      </span>     
        ///   
        /// <span class="code-XmlDoc">Y=Year (4 stellig), M=Month (2 stellig), D=Days (2 stellig) </span>
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private DateTime? m_Betriebsaustritt_DateTime;

        /// <span class="code-SummaryComment"><summary></span>
        /// Auskunft darüber, ob der Kunde sich in einer ein- oder mehrjährigen Erziehungs- bzw. Arbeitsunterbrechung befindet.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool? m_InElternzeitJN;

        /// <span class="code-SummaryComment"><summary></span>
        /// Auskunft darüber, ob der Kunde länger als die gesetzliche Lohnfortzahlung für seinen Ausfall hat.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool? m_ArbeitsunfaehigkeitLaengerAlsLohnfortzahlung;

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage, welcher berufliche Ausbildungsgang beim Kunden vorliegt.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_BeruflicheAusbildung? m_BeruflicheAusbildung;

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage, welche Art von Bürotätigkeit der Kunde ausführt.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_Buerotaetigkeit? m_Buerotaetigkeit;

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage, ob eine Leitungsfunktion beim Kunden vorliegt.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private BT_ST_Leitungsfunktion? m_Leitungsfunktion;

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage, ob der Kunde auf seinem Berufsstatus zur Zeit befristet tätig ist.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool? m_BerufsstandBefristet;

        /// <span class="code-SummaryComment"><summary></span>
        /// Für den Fall, dass keine Berufsstatus-Information vorliegt, die der eigentlichen Situation des Kunden besser entspricht, kann der Makler hier eine eigene Beschreibung des Berufstandes schreiben.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private string m_BerufsstandSonstiges;

        /// <span class="code-SummaryComment"><summary></span>
        /// Kurzbeschreibung der konkreten Tätigkeit des Kunden.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private string m_BeschreibungTaetigkeit;

        /// <span class="code-SummaryComment"><summary></span>
        /// Initializes a new instance of the <see cref="BT_BerufstaetigkeitErweiterung"/> class.
        /// </summary>
        public BT_BerufstaetigkeitErweiterung()
            : base()
        {
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Initializes a new instance of the <see cref="BT_BerufstaetigkeitErweiterung"/> class.
        /// </summary>
        /// <param name="_initFlag">if set to <c>true</c> [_init flag].</param>
        public BT_BerufstaetigkeitErweiterung(bool _initFlag)
            : base(_initFlag)
        {
            // The base constructor receives the same flag; this class only adds its own test
            // values when the flag is true.
            if (_initFlag)
            {
                // Initialize is virtual; it is called here after the base constructor has run, so
                // the fields of this class are filled last.
                this.Initialize();
            }
        }

        #region Properties

        /// <span class="code-SummaryComment"><summary></span>
        /// Dem Kunden ist der Berufsfreibetrag für das am Sitz des Betriebes geltende Bundesland bekannt.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Bundesland", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public BT_ST_Bundesland? Bundesland
        {
            // Plain pass-through; null means the Bundesland element is written with xsi:nil
            // because IsNullable is true.
            get { return this.m_Bundesland; }
            set { this.m_Bundesland = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Recht des Kunden sich von der +Deutschen Rentenversicherung Bund+ zu lösen.
        /// </summary>
        [System.Xml.Serialization.XmlElement("FreiwilligeGRV", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public bool? FreiwilligeGRV
        {
            get { return this.m_FreiwilligeGRV; }
            set { this.m_FreiwilligeGRV = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Seit wann übt der Kunde seine Tätigkeit bereits aus.
        /// </summary>
        [XmlIgnore()]
        public DateTime? BerufSeit_DateTime
        {
            // This property is excluded from XML; BerufSeit carries the value on the wire.
            get { return this.m_BerufSeit_DateTime; }
            set { this.m_BerufSeit_DateTime = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Seit wann übt der Kunde seine Tätigkeit bereits aus.           
        ///  
        /// <span class="code-XmlDoc">Erfassung des Datums im xsd:date Format mit symbolischen Trennern. </span>           
        ///  
        /// <span class="code-XmlDoc">Syntax:  YYYY-MM-DD               </span>
        /// 
        /// <span class="code-XmlDoc">  Beispiel: '2008-12-01'      </span>     
        ///   
        /// <span class="code-XmlDoc">Y=Year (4 stellig), M=Month (2 stellig), D=Days (2 stellig) </span>
        /// </summary>        
        [System.Xml.Serialization.XmlElement("BerufSeit", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public string BerufSeit
        {
            // The ISO getter and the German getter below both read the same nullable backing
            // field, so a value set through any of the three BerufSeit properties shows up in the
            // other two; null here means no date has been set.
            get { if (m_BerufSeit_DateTime != null) return BerufSeit_DateTime.Value.ToString("yyyy-MM-dd"); else return null; }
            set
            {
                // A null value is skipped completely, so the stored date keeps its previous value
                // and is not cleared by this setter; clearing goes through BerufSeit_DateTime.
                if (value != null)
                {
                    Global.Meldung.BT_Exception exc;
                    // The format check runs before parsing so that text rejected by BT_ST_Datum
                    // raises its own exception from the validator, and the generic
                    // FalschesDatumsFormat message is used only for text that passes that check
                    // but still cannot be parsed.
                    if (BT_ST_Datum.IsValid(value, out exc) == false)
                    {
                        throw exc;
                    }

                    DateTime datum = new DateTime();
                    // The assignment goes through the BerufSeit_DateTime property rather than the
                    // field; both store into the same field, so the result is the same either way.
                    if (DateTime.TryParse(value, out datum))
                    {
                        BerufSeit_DateTime = datum;
                    }
                    else
                    {
                        throw new Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Wert von BerufSeit im Format dd.MM.yyyy.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string BerufSeit_Datum
        {
            get
            {
                if (m_BerufSeit_DateTime != null)
                    return BerufSeit_DateTime.Value.ToString("dd.MM.yyyy");
                else
                    return null;
            }
            set
            {
                // The pattern must match before parsing is tried; input that does not match, or
                // null, is ignored and the stored date stays as it was, without an exception.
                Regex regex = new Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                if ((value != null) && regex.IsMatch(value))
                {
                    DateTime date = new DateTime();
                    // DateTime.TryParse reads the text with the German culture, so a value such
                    // as "01.12.2008" is taken as day, month, year whatever the current culture is.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out date))
                    {
                        m_BerufSeit_DateTime = date;
                    }
                    else
                        throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                }
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Beschreibung der Stellung, die der Kunde im eigenen Unternehmen/in der eigenen Selbständigkeit einnimmt.
        /// </summary>
        [System.Xml.Serialization.XmlElement("StellungImBetrieb", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public BT_ST_StellungImBetrieb? StellungImBetrieb
        {
            get { return this.m_StellungImBetrieb; }
            set { this.m_StellungImBetrieb = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Auskunft darüber, seit wann der Kunde die beschriebene Stellung innehat.           
        ///  
        /// <span class="code-XmlDoc">Erfassung des Datums im xsd:date Format mit symbolischen Trennern. </span>           
        ///  
        /// <span class="code-XmlDoc">Syntax:  YYYY-MM-DD               </span>
        /// 
        /// <span class="code-XmlDoc">  Beispiel: '2008-12-01'      </span>     
        ///   
        /// <span class="code-XmlDoc">Y=Year (4 stellig), M=Month (2 stellig), D=Days (2 stellig) </span>
        /// </summary>
        [XmlIgnore()]
        public DateTime? StellungImBetriebSeit_DateTime
        {
            // Excluded from XML; StellungImBetriebSeit carries the value as text.
            get { return this.m_StellungImBetriebSeit_DateTime; }
            set { this.m_StellungImBetriebSeit_DateTime = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Auskunft darüber, seit wann der Kunde die beschriebene Stellung innehat.           
        ///  
        /// <span class="code-XmlDoc">Erfassung des Datums im xsd:date Format mit symbolischen Trennern. </span>           
        ///  
        /// <span class="code-XmlDoc">Syntax:  YYYY-MM-DD               </span>
        /// 
        /// <span class="code-XmlDoc">  Beispiel: '2008-12-01'      </span>     
        ///   
        /// <span class="code-XmlDoc">Y=Year (4 stellig), M=Month (2 stellig), D=Days (2 stellig) </span>
        /// </summary>        
        [System.Xml.Serialization.XmlElement("StellungImBetriebSeit", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public string StellungImBetriebSeit
        {
            // The getter writes the xsd:date form, for example 1 December 2008 becomes
            // "2008-12-01"; the time part of the stored DateTime is dropped in the output.
            get { if (m_StellungImBetriebSeit_DateTime != null) return StellungImBetriebSeit_DateTime.Value.ToString("yyyy-MM-dd"); else return null; }
            set
            {
                // A null value leaves the stored date as it was; StellungImBetriebSeit_DateTime is
                // the way to set it back to null.
                if (value != null)
                {
                    Global.Meldung.BT_Exception exc;
                    // The validator runs before parsing, so a rejected string raises the exception
                    // that BT_ST_Datum supplies, not the FalschesDatumsFormat message.
                    if (BT_ST_Datum.IsValid(value, out exc) == false)
                    {
                        throw exc;
                    }

                    DateTime datum = new DateTime();
                    if (DateTime.TryParse(value, out datum))
                    {
                        StellungImBetriebSeit_DateTime = datum;
                    }
                    else
                    {
                        throw new Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Wert von StellungImBetriebSeit im Format dd.MM.yyyy.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string StellungImBetriebSeit_Datum
        {
            get
            {
                if (m_StellungImBetriebSeit_DateTime != null)
                    return StellungImBetriebSeit_DateTime.Value.ToString("dd.MM.yyyy");
                else
                    return null;
            }
            set
            {
                // The German form is checked with this pattern first; text that does not match
                // changes nothing and raises no exception.
                Regex regex = new Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                if ((value != null) && regex.IsMatch(value))
                {
                    DateTime date = new DateTime();
                    // Parsing uses the German culture, so a string like "01.12.2008" becomes
                    // 1 December 2008 whatever the current culture is.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out date))
                    {
                        m_StellungImBetriebSeit_DateTime = date;
                    }
                    else
                        throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                }
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage ob der Kunde der  Pflicht zur Mitgliedschaft in einer gesetzlichen berufsständischen Versorgungseinrichtung unterliegt.
        /// </summary>
        [System.Xml.Serialization.XmlElement("PsvPflichtig", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public bool? PsvPflichtig
        {
            get { return this.m_PsvPflichtig; }
            set { this.m_PsvPflichtig = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Nach welchem Gesetz richten sich Rechte und Pflichten der im Unternehmen beschäftigten Personen.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Arbeitsrecht", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public BT_ST_Arbeitsrecht? Arbeitsrecht
        {
            get { return this.m_Arbeitsrecht; }
            set { this.m_Arbeitsrecht = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage, ob der Kunde mit seinem Einkommen von der gesetzlichen Renten-, Kranken- und Pflegeversicherungspflicht befreit ist.
        /// </summary>
        [System.Xml.Serialization.XmlElement("SozVersBefreit", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public bool? SozVersBefreit
        {
            get { return this.m_SozVersBefreit; }
            set { this.m_SozVersBefreit = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Textfeld, indem eine besondere Berufeklausel vermerkt wird. Diese Angabe kann nur zusätzlich zur Berufsgruppe 7.2 rechtlich korrekt abgesichert werden.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Berufeklausel", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge = "5", MinLaenge = "0")]
        [DataMember]
        public string Berufeklausel
        {
            get { return this.m_Berufeklausel; }
            set
            {
                Global.Meldung.BT_Exception exc;
                // Validation is skipped when the value equals the stored one or is null, so null
                // can always be assigned and re-assigning the current text never throws; the
                // BT_Valid attribute above gives the length range as 0 to 5.
                if (this.m_Berufeklausel != value && value != null && BT_ST_Text005.IsValid(value, out exc) == false)
                {
                    throw exc;
                }

                this.m_Berufeklausel = value;
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage, ob der Kunde ein dem Versicherungsunternehmen tätiger Mitarbeiter ist.
        /// </summary>
        [System.Xml.Serialization.XmlElement("VUMitarbeiter", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public bool? VUMitarbeiter
        {
            get { return this.m_VUMitarbeiter; }
            set { this.m_VUMitarbeiter = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Mit der Information zum Berufsstatus soll festgelegt werden wer der Kunde und welche Tätigkeit er ausübt.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Berufsstatus", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public BT_ST_Berufsstatus? Berufsstatus
        {
            get { return this.m_Berufsstatus; }
            set { this.m_Berufsstatus = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Kundeneingabe; Kann der Berufsinformation hinzugefügt werden.
        /// </summary>
        [System.Xml.Serialization.XmlElement("SonstigeBranche", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
        [DataMember]
        public string SonstigeBranche
        {
            get { return this.m_SonstigeBranche; }
            set
            {
                Global.Meldung.BT_Exception exc;
                // Same rule as the other text fields: only a new non-null value is checked, here
                // with BT_ST_Text030, matching the 0 to 30 length in BT_Valid.
                if (this.m_SonstigeBranche != value && value != null && BT_ST_Text030.IsValid(value, out exc) == false)
                {
                    throw exc;
                }

                this.m_SonstigeBranche = value;
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Gesetzlich und Tariflich +zu zahlende Besoldung des Kunden bei Versereintritt.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Besoldungsdaten", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [BT_NichtOeffentlich()]
        [DataMember]
        public BT_Besoldungsdaten Besoldungsdaten
        {
            // Marked BT_NichtOeffentlich; the reference is stored as given, without a copy.
            get { return this.m_Besoldungsdaten; }
            set { this.m_Besoldungsdaten = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Der tatsächliche Lehrberuf des Beschäftigen.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ErlernterBeruf", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
        [DataMember]
        public string ErlernterBeruf
        {
            get { return this.m_ErlernterBeruf; }
            set
            {
                Global.Meldung.BT_Exception exc;
                // Only a changed, non-null value is checked against BT_ST_Text255; null and
                // unchanged values are stored without a check.
                if (this.m_ErlernterBeruf != value && value != null && BT_ST_Text255.IsValid(value, out exc) == false)
                {
                    throw exc;
                }

                this.m_ErlernterBeruf = value;
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage, ob der Kunde eine Gewerbeanmeldung besitzt.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Gewerbeanmeldung", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public bool? Gewerbeanmeldung
        {
            get { return this.m_Gewerbeanmeldung; }
            set { this.m_Gewerbeanmeldung = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Date time.
        /// </summary>
        [XmlIgnore()]
        public DateTime? GewerbeanmeldungSeit_DateTime
        {
            // Excluded from XML; GewerbeanmeldungSeit writes this date in the yyyy-MM-dd form.
            get { return this.m_GewerbeanmeldungSeit_DateTime; }
            set { this.m_GewerbeanmeldungSeit_DateTime = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Date time.           
        ///  
        /// <span class="code-XmlDoc">Erfassung des Datums im xsd:date Format mit symbolischen Trennern. </span>           
        ///  
        /// <span class="code-XmlDoc">Syntax:  YYYY-MM-DD               </span>
        /// 
        /// <span class="code-XmlDoc">  Beispiel: '2008-12-01'      </span>     
        ///   
        /// <span class="code-XmlDoc">Y=Year (4 stellig), M=Month (2 stellig), D=Days (2 stellig) </span>
        /// </summary>        
        [System.Xml.Serialization.XmlElement("GewerbeanmeldungSeit", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public string GewerbeanmeldungSeit
        {
            // The ISO getter writes 1 January 2000 as "2000-01-01", the same date that the German
            // getter writes as "01.01.2000".
            get { if (m_GewerbeanmeldungSeit_DateTime != null) return GewerbeanmeldungSeit_DateTime.Value.ToString("yyyy-MM-dd"); else return null; }
            set
            {
                // A null value is ignored and keeps the previous date;
                // GewerbeanmeldungSeit_DateTime clears it.
                if (value != null)
                {
                    Global.Meldung.BT_Exception exc;
                    // BT_ST_Datum is checked first so that its exception, not the generic date
                    // format message, reports text it rejects.
                    if (BT_ST_Datum.IsValid(value, out exc) == false)
                    {
                        throw exc;
                    }

                    DateTime datum = new DateTime();
                    if (DateTime.TryParse(value, out datum))
                    {
                        GewerbeanmeldungSeit_DateTime = datum;
                    }
                    else
                    {
                        throw new Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Wert von GewerbeanmeldungSeit im Format dd.MM.yyyy.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string GewerbeanmeldungSeit_Datum
        {
            get
            {
                if (m_GewerbeanmeldungSeit_DateTime != null)
                    return GewerbeanmeldungSeit_DateTime.Value.ToString("dd.MM.yyyy");
                else
                    return null;
            }
            set
            {
                // Text that fails this pattern is dropped silently and the previous date is kept.
                Regex regex = new Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                if ((value != null) && regex.IsMatch(value))
                {
                    DateTime date = new DateTime();
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out date))
                    {
                        m_GewerbeanmeldungSeit_DateTime = date;
                    }
                    else
                        throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                }
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage ob der Geschäftsbetrieb im Falle einer Berufsunfähigkeit weitergeführt oder veräußert werden soll.
        /// </summary>
        [System.Xml.Serialization.XmlElement("WeiterfuehrungDesBetriebsBeiBU", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public bool? WeiterfuehrungDesBetriebsBeiBU
        {
            get { return this.m_WeiterfuehrungDesBetriebsBeiBU; }
            set { this.m_WeiterfuehrungDesBetriebsBeiBU = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Anteil des Kundens, der in Prozentangabe aufzeigt, wieviel % seines Betriebes er selbst aus eigen Geschäftsräumen - d.h. ohne fremde Hilfe - weiterführen kann, falls ein erneuter Betriebsaufbau erforderlich werden sollte. Der Faktor bleibt im Anwartschaftsstand gleich, wird im bestehenden Vertrag aber - abhängig vom Tarif - im Bedarfsfalle angepasst. Normwert: 1
        /// </summary>
        [System.Xml.Serialization.XmlElement("AnteilGeschaeftsraeume", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [SYRIVO.Net.Global.Serialisierung.BT_Valid(MinWert = "0")]
        [DataMember]
        public decimal? AnteilGeschaeftsraeume
        {
            get { return this.m_AnteilGeschaeftsraeume; }
            set
            {
                Global.Meldung.BT_Exception exc;
                // Only a changed value that is not null is checked by BT_ST_Prozent, so null
                // clears the share without validation; BT_Valid gives a lower bound of 0.
                if (this.m_AnteilGeschaeftsraeume != value && value.HasValue && BT_ST_Prozent.IsValid(value, out exc) == false)
                {
                    throw exc;
                }

                this.m_AnteilGeschaeftsraeume = value;
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// KV-Beruf.
        /// </summary>
        [System.Xml.Serialization.XmlElement("KVBeruf", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
        [DataMember]
        public string KVBeruf
        {
            get { return this.m_KVBeruf; }
            set
            {
                Global.Meldung.BT_Exception exc;
                // A changed non-null text is checked against BT_ST_Text255, which matches the 255
                // limit in BT_Valid; null passes unchecked.
                if (this.m_KVBeruf != value && value != null && BT_ST_Text255.IsValid(value, out exc) == false)
                {
                    throw exc;
                }

                this.m_KVBeruf = value;
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Für den Kunden ist die ihm gesetzlich sowie tariflich zu zahlende Besoldung am Tag der letzten Verlängerung oder am Tag des Neu- bzw. Umabschlusses (bei Angebotsübertragungen der Eingangstag des Bestandsübergabesatzes beim MV) bekannt. Angaben, die erst nach dem Tag der letzten Verlängerung, dem Abschluß- bzw. Eingangstag des Bestandsübergabesatzes beim Maklerverwaltungsprogramm gelten, gelten nicht als besoldungsimmanent.
        /// </summary>
        [System.Xml.Serialization.XmlElement("BesoldungsdatenImAlter", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [BT_NichtOeffentlich()]
        [DataMember]
        public BT_Besoldungsdaten BesoldungsdatenImAlter
        {
            // Stored by reference like Besoldungsdaten and marked BT_NichtOeffentlich as well.
            get { return this.m_BesoldungsdatenImAlter; }
            set { this.m_BesoldungsdatenImAlter = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Auf Wunsch des Partners wird die Personalnummer des Kunden angegeben.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Personalnummer", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
        [DataMember]
        public string Personalnummer
        {
            get { return this.m_Personalnummer; }
            set
            {
                Global.Meldung.BT_Exception exc;
                // A new non-null value is checked with BT_ST_Text030, the same check used for
                // SonstigeBranche, matching MaxLaenge 30.
                if (this.m_Personalnummer != value && value != null && BT_ST_Text030.IsValid(value, out exc) == false)
                {
                    throw exc;
                }

                this.m_Personalnummer = value;
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Kundeneingabe; Kann der Berufsinformation hinzugefügt werden.
        /// </summary>
        [System.Xml.Serialization.XmlElement("KVBerufsschluessel", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public string KVBerufsschluessel
        {
            // No length check is done here, unlike KVBeruf, because this property has no BT_Valid
            // attribute or validator.
            get { return this.m_KVBerufsschluessel; }
            set { this.m_KVBerufsschluessel = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Anteil des Kundens, der in Prozentangabe aufzeigt, wieviel % seines Betriebes er im Büro und nicht außer Haus verbringt. Normwert: 1
        /// </summary>
        [System.Xml.Serialization.XmlElement("ImBueroTaetig", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [SYRIVO.Net.Global.Serialisierung.BT_Valid(MinWert = "0")]
        [DataMember]
        public decimal? ImBueroTaetig
        {
            get { return this.m_ImBueroTaetig; }
            set
            {
                Global.Meldung.BT_Exception exc;
                // Only a changed non-null value goes through BT_ST_Prozent; the stored value is
                // replaced only after that check passes.
                if (this.m_ImBueroTaetig != value && value.HasValue && BT_ST_Prozent.IsValid(value, out exc) == false)
                {
                    throw exc;
                }

                this.m_ImBueroTaetig = value;
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Auskunft darüber, ab wann der Kunde an seinem bestehenden Arbeitsplatz in dieser oder ähnlicher Form nicht mehr tätig sein wird.           
        ///  
        /// <span class="code-XmlDoc">Erfassung des Datums im xsd:date Format mit symbolischen Trennern. </span>           
        ///  
        /// <span class="code-XmlDoc">Syntax:  YYYY-MM-DD               </span>
        /// 
        /// <span class="code-XmlDoc">  Beispiel: '2008-12-01'      </span>     
        ///   
        /// <span class="code-XmlDoc">Y=Year (4 stellig), M=Month (2 stellig), D=Days (2 stellig) </span>
        /// </summary>
        [XmlIgnore()]
        public DateTime? Betriebsaustritt_DateTime
        {
            // Excluded from XML; Betriebsaustritt carries the value in serialized form.
            get { return this.m_Betriebsaustritt_DateTime; }
            set { this.m_Betriebsaustritt_DateTime = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Auskunft darüber, ab wann der Kunde an seinem bestehenden Arbeitsplatz in dieser oder ähnlicher Form nicht mehr tätig sein wird.           
        ///  
        /// <span class="code-XmlDoc">Erfassung des Datums im xsd:date Format mit symbolischen Trennern. </span>           
        ///  
        /// <span class="code-XmlDoc">Syntax:  YYYY-MM-DD               </span>
        /// 
        /// <span class="code-XmlDoc">  Beispiel: '2008-12-01'      </span>     
        ///   
        /// <span class="code-XmlDoc">Y=Year (4 stellig), M=Month (2 stellig), D=Days (2 stellig) </span>
        /// </summary>        
        [System.Xml.Serialization.XmlElement("Betriebsaustritt", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public string Betriebsaustritt
        {
            // The ISO getter and Betriebsaustritt_Datum share one field, so a date set through
            // either string form appears in both outputs.
            get { if (m_Betriebsaustritt_DateTime != null) return Betriebsaustritt_DateTime.Value.ToString("yyyy-MM-dd"); else return null; }
            set
            {
                // A null value leaves the stored date unchanged; Betriebsaustritt_DateTime sets it
                // back to null.
                if (value != null)
                {
                    Global.Meldung.BT_Exception exc;
                    // The validator check comes first so that its exception reports a string it
                    // rejects; the FalschesDatumsFormat exception only covers text that passes it
                    // but cannot be parsed.
                    if (BT_ST_Datum.IsValid(value, out exc) == false)
                    {
                        throw exc;
                    }

                    DateTime datum = new DateTime();
                    if (DateTime.TryParse(value, out datum))
                    {
                        Betriebsaustritt_DateTime = datum;
                    }
                    else
                    {
                        throw new Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Wert von Betriebsaustritt im Format dd.MM.yyyy.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string Betriebsaustritt_Datum
        {
            get
            {
                if (m_Betriebsaustritt_DateTime != null)
                    return Betriebsaustritt_DateTime.Value.ToString("dd.MM.yyyy");
                else
                    return null;
            }
            set
            {
                // Input that does not match the pattern changes nothing and raises no exception.
                Regex regex = new Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                if ((value != null) && regex.IsMatch(value))
                {
                    DateTime date = new DateTime();
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out date))
                    {
                        m_Betriebsaustritt_DateTime = date;
                    }
                    else
                        throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                }
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Auskunft darüber, ob der Kunde sich in einer ein- oder mehrjährigen Erziehungs- bzw. Arbeitsunterbrechung befindet.
        /// </summary>
        [System.Xml.Serialization.XmlElement("InElternzeitJN", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public bool? InElternzeitJN
        {
            get { return this.m_InElternzeitJN; }
            set { this.m_InElternzeitJN = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Auskunft darüber, ob der Kunde länger als die gesetzliche Lohnfortzahlung für seinen Ausfall hat.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ArbeitsunfaehigkeitLaengerAlsLohnfortzahlung", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public bool? ArbeitsunfaehigkeitLaengerAlsLohnfortzahlung
        {
            get { return this.m_ArbeitsunfaehigkeitLaengerAlsLohnfortzahlung; }
            set { this.m_ArbeitsunfaehigkeitLaengerAlsLohnfortzahlung = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage, welcher berufliche Ausbildungsgang beim Kunden vorliegt.
        /// </summary>
        [System.Xml.Serialization.XmlElement("BeruflicheAusbildung", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public BT_ST_BeruflicheAusbildung? BeruflicheAusbildung
        {
            get { return this.m_BeruflicheAusbildung; }
            set { this.m_BeruflicheAusbildung = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage, welche Art von Bürotätigkeit der Kunde ausführt.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Buerotaetigkeit", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public BT_ST_Buerotaetigkeit? Buerotaetigkeit
        {
            get { return this.m_Buerotaetigkeit; }
            set { this.m_Buerotaetigkeit = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage, ob eine Leitungsfunktion beim Kunden vorliegt.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Leitungsfunktion", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public BT_ST_Leitungsfunktion? Leitungsfunktion
        {
            get { return this.m_Leitungsfunktion; }
            set { this.m_Leitungsfunktion = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Antwort auf die Frage, ob der Kunde auf seinem Berufsstatus zur Zeit befristet tätig ist.
        /// </summary>
        [System.Xml.Serialization.XmlElement("BerufsstandBefristet", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public bool? BerufsstandBefristet
        {
            get { return this.m_BerufsstandBefristet; }
            set { this.m_BerufsstandBefristet = value; }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Für den Fall, dass keine Berufsstatus-Information vorliegt, die der eigentlichen Situation des Kunden besser entspricht, kann der Makler hier eine eigene Beschreibung des Berufstandes schreiben.
        /// </summary>
        [System.Xml.Serialization.XmlElement("BerufsstandSonstiges", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
        [DataMember]
        public string BerufsstandSonstiges
        {
            get { return this.m_BerufsstandSonstiges; }
            set
            {
                Global.Meldung.BT_Exception exc;
                // A changed non-null value is checked with BT_ST_Text255 before it is stored, so a
                // rejected value leaves the old text in place.
                if (this.m_BerufsstandSonstiges != value && value != null && BT_ST_Text255.IsValid(value, out exc) == false)
                {
                    throw exc;
                }

                this.m_BerufsstandSonstiges = value;
            }
        }

        /// <span class="code-SummaryComment"><summary></span>
        /// Kurzbeschreibung der konkreten Tätigkeit des Kunden.
        /// </summary>
        [System.Xml.Serialization.XmlElement("BeschreibungTaetigkeit", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-partner")]
        [DataMember]
        public string BeschreibungTaetigkeit
        {
            // Stored without a length check; this property has no BT_Valid attribute.
            get { return this.m_BeschreibungTaetigkeit; }
            set { this.m_BeschreibungTaetigkeit = value; }
        }
        #endregion Properties

        #region Methoden

        #region Initialize

        /// <span class="code-SummaryComment"><summary></span>
        /// Methode um die konkrete Klasse mit definierten Werten auszufüllen.
        /// <span class="code-XmlDoc">ACHTUNG: Nur die im BiPRO Standard vorgegebenen Attribute werden gefüllt.</span>
        /// </summary>
        public override void Initialize()
        {
            // "Test" has four characters, which stays within the 0 to 5 length allowed for
            // Berufeklausel, so this assignment passes BT_ST_Text005.
            this.Berufeklausel = "Test";
            // The date is set through the DateTime property, so the string setters and their
            // format checks are not used while filling test values.
            this.BerufSeit_DateTime = new DateTime(2000, 1, 1);
            this.FreiwilligeGRV = false;
            this.PsvPflichtig = false;
            this.SozVersBefreit = false;
            this.StellungImBetriebSeit_DateTime = new DateTime(2000, 1, 1);
            this.VUMitarbeiter = false;
            this.SonstigeBranche = "Test";
            this.ErlernterBeruf = "Test";
            this.Gewerbeanmeldung = false;
            this.GewerbeanmeldungSeit_DateTime = new DateTime(2000, 1, 1);
            this.WeiterfuehrungDesBetriebsBeiBU = false;
            // 1.99 is passed through the AnteilGeschaeftsraeume setter, so it must be accepted by
            // BT_ST_Prozent or Initialize throws here.
            this.AnteilGeschaeftsraeume = 1.99M;
            this.KVBeruf = "Test";
            this.Personalnummer = "Test";
            this.KVBerufsschluessel = "Test";
            // This goes through the same BT_ST_Prozent check as AnteilGeschaeftsraeume.
            this.ImBueroTaetig = 1.99M;
            this.Betriebsaustritt_DateTime = new DateTime(2000, 1, 1);
            this.InElternzeitJN = false;
            this.ArbeitsunfaehigkeitLaengerAlsLohnfortzahlung = false;
            this.BerufsstandBefristet = false;
            this.BerufsstandSonstiges = "Test";
            this.BeschreibungTaetigkeit = "Test";
            // Both Besoldungsdaten objects are created with the init flag set to true, so they
            // fill their own test values as well.
            this.BesoldungsdatenImAlter = new BT_Besoldungsdaten(true);
            this.Besoldungsdaten = new BT_Besoldungsdaten(true);
        }
        #endregion
        #endregion
    }
}
