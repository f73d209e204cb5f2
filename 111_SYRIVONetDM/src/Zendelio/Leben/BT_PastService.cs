using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System.Xml.Serialization;
using System.Linq;
using SYRIVO.Net.Global.Serialisierung;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    #region BT_PASTSERVICE
    /// <summary>
    /// Klasse für das Objekt PastService.
    /// </summary>
    [DataContract]
    [Serializable]
    [XmlType(TypeName = "PastService", Namespace = BT_Konstanten.NamespaceNvgLeben)]
    public class BT_PastService : BT_Objekt
    {
        #region Variablen

        [XmlIgnore]
        private DateTime? m_AnwartschaftPer_DateTime;
        [XmlIgnore]
        private decimal? m_Altersrentenbarwert;
        [XmlIgnore]
        private BT_ST_BerechnungsmethodePastService? m_Berechnungsmethode;
        [XmlIgnore]
        private BT_ST_VerfahrenAnwartschaft? m_Verfahren;
        [XmlIgnore]
        private SYRIVO.Net.DM.Basis.BT_List<BT_Versorgung> m_Versorgung;

        #endregion
        /// <summary>
        /// Gibt die gewünschte Versorgung zurück. Dabei übergibt der Aufrufer den getypten Zieltyp, also zB: GetVersorgung&lt;BT_AltersVersorgung&gt;(false);
        /// </summary>
        /// <typeparam name="T">Typ des Zielobjektes</typeparam>
        /// <param name="neuAnlegen">[true] neues anlegen, wenn nicht vorhanden</param>
        /// <returns>geliefertes Objekt oder null</returns>
        public T GetVersorgung<T> (bool neuAnlegen = false)
            where T : BT_Versorgung, new()
        {
            // The list may hold several Versorgung subtypes; the first instance of T is used and
            // later ones of the same type are ignored.
            T ret = default(T);

            ret = Versorgung.OfType<T>().FirstOrDefault();

            // A newly created entry is added to the list immediately, so a second call with the
            // same T finds it instead of creating another.
            if (neuAnlegen
                && ret == null)
            {
                ret = new T();
                Versorgung.Add(ret);
            }

            return ret;
        }


        /// <summary>
        /// Prüft, ob ein PastService-Betrag vorhanden ist.
        /// </summary>
        /// <returns></returns>
        public Boolean HatPastServiceBetrag()
        {
            // Any method other than Individuell, including an unset one, counts as having an
            // amount without looking at the benefits.
            Boolean ret = true;
            if (Berechnungsmethode == BT_ST_BerechnungsmethodePastService.Individuell)
            {
                BT_AltersVersorgung altersVe = this.GetVersorgung<BT_AltersVersorgung>(false);
                BT_InvalidenVersorgung invaliVe = this.GetVersorgung<BT_InvalidenVersorgung>(false);
                BT_WitwenVersorgung witwenVe = this.GetVersorgung<BT_WitwenVersorgung>(false);

                // With the individual method at least one of the three benefit kinds must exist
                // with an amount above zero; zero or negative amounts count as missing.
                ret = (altersVe != null && altersVe.Betrag > 0)
                    || (invaliVe != null && invaliVe.Betrag > 0)
                    || (witwenVe != null && witwenVe.Betrag > 0);
            }
            return ret;
        }

        #region Konstruktoren

        /// <summary>
        /// Standard - Konstruktor
        /// </summary>
        public BT_PastService() { }

        /// <summary>
        /// Konstruktor zum Initialisieren.
        /// </summary>
        /// <param name="_initFlag">Soll Initialisiert werden</param>
        public BT_PastService(Boolean _initFlag) : base(_initFlag)
        {
            if (_initFlag) Initialize();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Stichtag: </br>
        /// - Wenn Umlaufverfahren nach § 165 Abs. 2 und 5, Punkt 1, Wert "At-Hand" (Erhalt unverfallbarer Anwartschaft) </br> 
        ///   => Stichtag, ab dem der Erhalt der unverfallbaren Versorgungsanwartschaft gefordert wird </br>
        /// - Wenn 'Individuelle Berechnung' und 'Nachbilanzierung' angegeben ist und von der Raldator bereits bilanziert wird </br> 
        ///   => Stichtag "zu dem der Nachholbedarf ermittelt wurde z.B. 30.09.2010 (Ist auch der BilanzStichTag)."
        /// </summary>
        [XmlIgnore]
        public DateTime? AnwartschaftPer_DateTime
        {
            // Shared backing field for the three AnwartschaftPer views; only the string form below
            // is serialized.
            get { return m_AnwartschaftPer_DateTime; }
            set { m_AnwartschaftPer_DateTime = value; }
        }

        /// <summary>
        /// Stichtag: </br>
        /// - Wenn Umlaufverfahren nach § 165 Abs. 2 und 5, Punkt 1, Wert "At-Hand" (Erhalt unverfallbarer Anwartschaft) </br> 
        ///   => Stichtag, ab dem der Erhalt der unverfallbaren Versorgungsanwartschaft gefordert wird </br>
        /// - Wenn 'Individuelle Berechnung' und 'Nachbilanzierung' angegeben ist und von der Raldator bereits bilanziert wird </br> 
        ///   => Stichtag "zu dem der Nachholbedarf ermittelt wurde z.B. 30.09.2010 (Ist auch der BilanzStichTag)."
        /// </summary>
        [XmlElement(ElementName = "AnwartschaftPer", IsNullable = false, Namespace = BT_Konstanten.NamespaceNvgLeben)]
        [DataMember]
        public String AnwartschaftPer { 
            // Serialized as ISO date, e.g. 1 January 2000 becomes "2000-01-01"; no value
            // serializes as null.
            get {
                if (m_AnwartschaftPer_DateTime.HasValue)
                    return m_AnwartschaftPer_DateTime.Value.ToString("yyyy-MM-dd");
                return null;
            }
            set {
                // Null leaves the current date in place rather than clearing it.
                if (value != null) {
                    BT_Exception ex;

                    // The string is validated by BT_ST_Datum first and its error is rethrown as
                    // is; TryParse then converts with the current culture.
                    if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out ex)) throw ex;

                    DateTime dt = new DateTime();

                    if (DateTime.TryParse(value, out dt))
                    {   
                        m_AnwartschaftPer_DateTime = dt;
                    }
                    else
                    {
                        throw new SYRIVO.Net.Global.Meldung.BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
                }
            } 
        }


        /// <summary>
        /// Stichtag: </br>
        /// - Wenn Umlaufverfahren nach § 165 Abs. 2 und 5, Punkt 1, Wert "At-Hand" (Erhalt unverfallbarer Anwartschaft) </br> 
        ///   => Stichtag, ab dem der Erhalt der unverfallbaren Versorgungsanwartschaft gefordert wird </br>
        /// - Wenn 'Individuelle Berechnung' und 'Nachbilanzierung' angegeben ist und von der Raldator bereits bilanziert wird </br> 
        ///   => Stichtag "zu dem der Nachholbedarf ermittelt wurde z.B. 30.09.2010 (Ist auch der BilanzStichTag)."
        /// </summary>
        [XmlIgnore]
        public String AnwartschaftPer_Datum
        {
            get
            {
                // Display form with day first, e.g. 1 January 2000 becomes "01.01.2000".
                if (m_AnwartschaftPer_DateTime.HasValue)
                    return m_AnwartschaftPer_DateTime.Value.ToString("dd.MM.yyyy");
                return null;
            }
            set
            {
                if (value != null)
                {
                    // The pattern is unanchored and its dots match any character, so only the
                    // rough shape is checked; a string that fails it is ignored silently instead
                    // of throwing.
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                    if (regex.IsMatch(value))
                    {
                        DateTime dt = new DateTime();

                        // Parsing uses a day-first culture, independent of the thread culture.
                        if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dt))
                        {
                            m_AnwartschaftPer_DateTime = dt;
                        }
                        else
                        {
                            throw new SYRIVO.Net.Global.Meldung.BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Barwert der Altersrente in Euro nach dem letzten bilanzierten Stichtag.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Altersrentenbarwert", IsNullable = true, Namespace = BT_Konstanten.NamespaceNvgLeben)]
        public decimal? Altersrentenbarwert
        {
            get { return m_Altersrentenbarwert; }
            set { m_Altersrentenbarwert = value; }
        }

        /// <summary>
        /// Berechnungsmethode für den Past Service.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Berechnungsmethode", IsNullable = true, Namespace = BT_Konstanten.NamespaceNvgLeben)]
        public BT_ST_BerechnungsmethodePastService? Berechnungsmethode
        {
            get { return m_Berechnungsmethode; }
            set { m_Berechnungsmethode = value; }
        }

        /// <summary>
        /// Meldung zu Ausscheidenden gemäss §4a Gesetz zur Verbesserung der betrieblichen Altersvorsorge (Betriebsrentengesetz):
        /// 1 = gemäss §4a Betriebsrentengesetz. </br>
        /// 2 = gemäss §4a i.V.mit §30D VAG per 31.12.2004 
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Verfahren", IsNullable = true, Namespace = BT_Konstanten.NamespaceNvgLeben)]
        public BT_ST_VerfahrenAnwartschaft? Verfahren
        {
            get { return m_Verfahren; }
            set { m_Verfahren = value; }
        }

        /// <summary>
        /// List of: Gewünschte Leistungen für den Personenkreis.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Versorgung", IsNullable = false, Namespace = BT_Konstanten.NamespaceNvgLeben)]
        [BT_NichtOeffentlich]
        public SYRIVO.Net.DM.Basis.BT_List<BT_Versorgung> Versorgung { 
            get
            {
                 // Created lazily so GetVersorgung and HatPastServiceBetrag can query and add
                 // without a null check.
                 if (m_Versorgung == null) 
                 {
                     m_Versorgung = new SYRIVO.Net.DM.Basis.BT_List<BT_Versorgung>();
                 }
                return m_Versorgung; 
            }
            set { m_Versorgung = value; }
        }
        #endregion

        #region Initialisierung

        /// <summary>
        /// Initialisierung
        /// </summary>
        public override void Initialize()
        {
            // Preset values used when created with the init flag; the default constructor leaves
            // both null.
            Altersrentenbarwert = 1.99m;
            AnwartschaftPer_DateTime = new DateTime(2000, 01, 01);
		}
        #endregion
    }
    #endregion
}
