using System;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using System.Runtime.Serialization;
using System.Globalization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    ///Datum als anzugebende Zeiteinheit Tag, Monat, Jahr. Das Datumsformat muss immer eingegeben werden (z.B. führende Null bei Januar)
    /// </summary>
    [System.SerializableAttribute()]
    [DataContract]
    [XmlType(TypeName = "AntwortDatum", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public class BT_AntwortDatum : BT_Antwort
    {
        /// <summary>
        /// Single store behind three views: the DateTime property, the XML form yyyy-MM-dd and the
        /// display form dd.MM.yyyy.
        /// </summary>
        [XmlIgnore]
        private System.Nullable<System.DateTime> m_Datum_DateTime;
        public BT_AntwortDatum()
        {
            // tu nix
        }
       /// <summary>
        /// <para>
        /// Initialisierender Konstruktor zur Erzeugung einer Instanz der abgeleiteten Klasse BT_AntwortDatum  aus der aktuellen Klasse BT_Antwort .
        /// </para>
        /// </summary>
        /// <param name="_initFlag">Flag ob eine Standardinitialisierung mit Dummy-Werten erfolgen soll.</param>
        public BT_AntwortDatum(System.Boolean _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
                this.Initialize();
        }
        #region Properties und indizierte Properties
        ///<summary>
        /// <para>
        /// Indiziertes Property Datum.
        /// </para>
        /// </summary>
        [XmlIgnore]
        public System.Nullable<System.DateTime> Datum_DateTime
        {
            get { return m_Datum_DateTime; }
            set
            {
            m_Datum_DateTime = value;
            }
        }
        ///<summary>
        /// <para>
        /// Property Datum.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Datum", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = false)]
        public System.String Datum
        {
            get
            {
                // Null in the field gives null here, so the element is left out of the XML.
                if (m_Datum_DateTime.HasValue)
                {
                    return m_Datum_DateTime.Value.ToString("yyyy-MM-dd");
                }
                else return null;
            }
            set
            {
                // Null is ignored and keeps the previous date; it does not clear the field.
                if (value != null)
                {
                    // Überprüfung, ob der Wert des Properties BT_ST_Datum gerecht wird.
                    BT_Exception ex;
                    if (!BT_ST_Datum.IsValid(value, out ex))
                        throw ex;
                    // Da der Wertebereich jetzt gültig ist, kann der Typ in den nativen Datentype gecastet werden (ohne weitere Überprüfung).
                    else
                    {
                DateTime tmpDatum_DateTime;
                tmpDatum_DateTime = new DateTime();
                // TryParse uses the current culture; the value has already passed the BT_ST_Datum
                // check, and a parse failure still throws the date format error.
                if (DateTime.TryParse(value, out tmpDatum_DateTime))
                {
                    m_Datum_DateTime = tmpDatum_DateTime;
                }
                else
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
            }
        }
            }
        }
        ///<summary>
        /// <para>
        /// Indiziertes Property Datum.
        /// </para>
        /// </summary>
        [XmlIgnore]
        public System.String Datum_Datum
        {
            get
            {
                if (m_Datum_DateTime.HasValue)
                {
                    return m_Datum_DateTime.Value.ToString("dd.MM.yyyy");
                }
                else return null;
            }
            set
            {
                // The dots in the pattern match any character and the pattern is not anchored, so
                // for example 31-12-2000 or text that merely contains such a run also matches.
                var ex = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                // A null value or a string that does not match is silently ignored, keeping the
                // old date.
                if (value != null && ex.IsMatch(value))
                {
                DateTime tmpDatum_DateTime;
                tmpDatum_DateTime = new DateTime();
                if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out tmpDatum_DateTime))
                {
                    m_Datum_DateTime = tmpDatum_DateTime;
                }
                else
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                }
            }
        }
        #endregion
        #region Methoden
        /// <summary>
        /// <para>
        /// Initialisierungsmethode.
        /// </para>
        /// </summary>
        public override void Initialize()
        {
            // Sets only the native store; both string views derive from it, so Datum becomes
            // 2000-01-01 and Datum_Datum 01.01.2000.
            this.Datum_DateTime = new DateTime(2000, 1, 1);
        }
        #endregion //Methoden
    }
}
