using System;
using System.Globalization;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    ///Zeitspanne, die mit anzugebenen Datumswerten begrenzt ist
    /// </summary>
    [System.SerializableAttribute()]
    [DataContract]
    [XmlType(TypeName = "AntwortZeitraum", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public class BT_AntwortZeitraum : BT_Antwort
    {
        /// <summary>
        /// Each end of the period has one DateTime store behind a native, an XML and a display
        /// view; nothing checks that Von is not after Bis.
        /// </summary>
        [XmlIgnore]
        private System.Nullable<System.DateTime> m_Von_DateTime;
        [XmlIgnore]
        private System.Nullable<System.DateTime> m_Bis_DateTime;
        public BT_AntwortZeitraum()
        {
            // tu nix
        }
       /// <summary>
        /// <para>
        /// Initialisierender Konstruktor zur Erzeugung einer Instanz der abgeleiteten Klasse BT_AntwortZeitraum  aus der aktuellen Klasse BT_Antwort .
        /// </para>
        /// </summary>
        /// <param name="_initFlag">Flag ob eine Standardinitialisierung mit Dummy-Werten erfolgen soll.</param>
        public BT_AntwortZeitraum(System.Boolean _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
                this.Initialize();
        }
        #region Properties und indizierte Properties
        ///<summary>
        /// <para>
        /// Indiziertes Property Von.
        /// </para>
        /// </summary>
        [XmlIgnore]
        public System.Nullable<System.DateTime> Von_DateTime
        {
            get { return m_Von_DateTime; }
            set
            {
            m_Von_DateTime = value;
            }
        }
        ///<summary>
        /// <para>
        /// Property Von.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Von", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = false)]
        public System.String Von
        {
            get
            {
                if (m_Von_DateTime.HasValue)
                {
                    return m_Von_DateTime.Value.ToString("yyyy-MM-dd");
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
                DateTime tmpVon_DateTime;
                tmpVon_DateTime = new DateTime();
                // TryParse uses the current culture after the BT_ST_Datum check; a parse failure
                // throws the date format error.
                if (DateTime.TryParse(value, out tmpVon_DateTime))
                {
                    m_Von_DateTime = tmpVon_DateTime;
                }
                else
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
            }
        }
            }
        }
        ///<summary>
        /// <para>
        /// Indiziertes Property Von.
        /// </para>
        /// </summary>
        [XmlIgnore]
        public System.String Von_Datum
        {
            get
            {
                if (m_Von_DateTime.HasValue)
                {
                    return m_Von_DateTime.Value.ToString("dd.MM.yyyy");
                }
                else return null;
            }
            set
            {
                // The dots match any character and the pattern is unanchored, so for example
                // 01x02x2000 also matches.
                var ex = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                // A null value or a string that does not match is silently ignored, keeping the
                // old date.
                if (value != null && ex.IsMatch(value))
                {
                DateTime tmpVon_DateTime;
                tmpVon_DateTime = new DateTime();
                if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out tmpVon_DateTime))
                {
                    m_Von_DateTime = tmpVon_DateTime;
                }
                else
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                }
            }
        }
        ///<summary>
        /// <para>
        /// Indiziertes Property Bis.
        /// </para>
        /// </summary>
        [XmlIgnore]
        public System.Nullable<System.DateTime> Bis_DateTime
        {
            get { return m_Bis_DateTime; }
            set
            {
            m_Bis_DateTime = value;
            }
        }
        ///<summary>
        /// <para>
        /// Property Bis.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Bis", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = false)]
        public System.String Bis
        {
            get
            {
                if (m_Bis_DateTime.HasValue)
                {
                    return m_Bis_DateTime.Value.ToString("yyyy-MM-dd");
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
                DateTime tmpBis_DateTime;
                tmpBis_DateTime = new DateTime();
                if (DateTime.TryParse(value, out tmpBis_DateTime))
                {
                    m_Bis_DateTime = tmpBis_DateTime;
                }
                else
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
            }
        }
            }
        }
        ///<summary>
        /// <para>
        /// Indiziertes Property Bis.
        /// </para>
        /// </summary>
        [XmlIgnore]
        public System.String Bis_Datum
        {
            get
            {
                if (m_Bis_DateTime.HasValue)
                {
                    return m_Bis_DateTime.Value.ToString("dd.MM.yyyy");
                }
                else return null;
            }
            set
            {
                // Same loose pattern as for Von: any character between the parts, with no anchors.
                var ex = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                // A null value or a string that does not match is silently ignored, keeping the
                // old date.
                if (value != null && ex.IsMatch(value))
                {
                DateTime tmpBis_DateTime;
                tmpBis_DateTime = new DateTime();
                if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out tmpBis_DateTime))
                {
                    m_Bis_DateTime = tmpBis_DateTime;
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
            // Both ends get the same dummy day, so Von and Bis read as 2000-01-01 or 01.01.2000.
            this.Von_DateTime = new DateTime(2000, 1, 1);
            this.Bis_DateTime = new DateTime(2000, 1, 1);
        }
        #endregion //Methoden
    }
}
