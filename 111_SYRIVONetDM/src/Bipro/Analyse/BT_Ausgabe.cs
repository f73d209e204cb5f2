using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global;
using SYRIVO.Net.DB;


namespace SYRIVO.Net.DM.Bipro.Analyse
{
    /// <summary>
    /// <para>
    /// Ausgabeposten im Kontext eines 
    /// Analyseobjektes. 
    /// Der 'BT_Ausgabe' ist eine Zahl (z.B. Monatsbeitrag im Kontext eines Krankenversicherungsvertrages) die kein eigenst&auml;ndiges Objekt darstellt.
    /// </para>
    /// <para>
    /// Die in diesem Referenzmodell aufgenommenen Ausgabentypen erheben keinen Anspruch auf Vollst&auml;ndigkeit
    /// </para>
    /// <para>
    /// 25.05.2006 - added Initialize() 
    /// </para>
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "Ausgabe", Namespace = "http://www.bipro.net/namespace/analyse")]
    [DataContract]
    public class BT_Ausgabe : BT_Objekt

    {
        #region members  

        [XmlIgnore]
        private Nullable<BT_ST_Ausgabe> m_ArtID;
        [XmlIgnore]
        private Nullable<BT_ST_Waehrungsschluessel> m_Waehrung;
        [XmlIgnore]
        private Nullable<Decimal> m_Wert;
        [XmlIgnore]
        private Nullable<BT_ST_Zahlungsweise> m_Zahlweise;
        [XmlIgnore]
        private Nullable<DateTime> m_Ablauf_DateTime;

        #endregion

        /// <summary>
        /// <para>Konstruktor</para>
        /// Der Konstruktor kann au&szlig;erhalb von standalone Projekten auch mit Parameter versorgt werden, in diesem Fall erfolgt
        /// automatisch ein Aufruf von Initialize().
        /// </summary>
        public BT_Ausgabe() : base()
        {

        }

        /// <summary>
        /// Konstruktor mit Initialisierungsmoeglichkeit
        /// </summary>
        /// <param name="_initFlag">falls true, erfolgt Aufruf von Initialize()</param>
        public BT_Ausgabe(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
            {
                // Initialize runs after the base constructor, which already received the flag, so
                // this class's values are set last.
                Initialize();
            }
        }



        [DataMember]
        [XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public Nullable<BT_ST_Ausgabe> ArtID
        {
            get { return m_ArtID; }
            set { m_ArtID = value; }
        }


        [DataMember]
        [XmlElement(ElementName = "Waehrung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public Nullable<BT_ST_Waehrungsschluessel> Waehrung
        {
            get { return m_Waehrung; }
            set { m_Waehrung = value; }
        }

        /// <summary>
        /// <para>Wert der betrachteten Ausgabe.</para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Wert", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public Nullable<decimal> Wert
        {
            get { return m_Wert; }
            set { m_Wert = value; }
        }

        [DataMember]
        [XmlElement(ElementName = "Zahlweise", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public Nullable<BT_ST_Zahlungsweise> Zahlweise
        {
            get { return m_Zahlweise; }
            set { m_Zahlweise = value; }
        }



        /// <summary>
        /// <para>Zeitpunkt des Ablaufs der Zeitspanne, nach Ablauf derer die Ausgabe als vergangen gilt.</para>
        /// </summary>
        [XmlIgnore]
        public Nullable<DateTime> Ablauf_DateTime
        {
            get { return m_Ablauf_DateTime; }
            set { m_Ablauf_DateTime = value; }
        }

        /// <summary>
        /// <para>Zeitpunkt des Ablaufs der Zeitspanne, nach Ablauf derer die Ausgabe als vergangen gilt.</para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Ablauf", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public String Ablauf
        {
            get
            {
                // Ablauf is the serialised form of Ablauf_DateTime, so the XML and data contract
                // carry an ISO date such as 2024-03-31 while Ablauf_DateTime itself is excluded
                // from XML.
                if (m_Ablauf_DateTime.HasValue)
                {
					return m_Ablauf_DateTime.Value.ToString ( "yyyy-MM-dd" );
                }
                else
                {
                    return null;
                }
            }

            set
            {
                // A null value leaves the stored date unchanged instead of clearing it, so this
                // setter can only set or replace the expiry, never remove it.
                if (value != null)
                {
                    BT_Exception bt_Exception;
                    // Validation by BT_ST_Datum runs first and its exception is rethrown as is;
                    // TryParse below is reached only for strings that check accepted.
                    if (!BT_ST_Datum.IsValid(value, out bt_Exception))
                    {
                        throw bt_Exception;
                    }

                    DateTime val;

                    // TryParse uses the current culture, so an accepted string is read under the
                    // thread's culture rules, not a fixed ISO parser.
                    if (DateTime.TryParse(value, out val))
                    {
                        m_Ablauf_DateTime = val;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <summary>
        /// <para>Zeitpunkt des Ablaufs der Zeitspanne, nach Ablauf derer die Ausgabe als vergangen gilt (Format dd.MM.yyyy).</para>
        /// </summary>
        [XmlIgnore]
        public String Ablauf_Datum
        {

            get
            {
                if (m_Ablauf_DateTime.HasValue)
                {
					// The German form reads the same stored date as Ablauf, e.g. 2000-01-01
					// becomes 01.01.2000.
					return m_Ablauf_DateTime.Value.ToString ( "dd.MM.yyyy" );
                }
                else
                {
                    return null;
                }
            }

            set
            {
                // The dots are unescaped, so any character matches between the parts; the pattern
                // is also unanchored, so it only requires such a run somewhere in the string.
                Regex regex = new Regex("[0-3][0-9].[0-1][0-9].\\d{4}");

                // A null value, as in the Ablauf setter, or a non-matching string is silently
                // ignored and keeps the old date.
                if (value != null && regex.IsMatch(value))
                {
                    DateTime val;

                    // The regex admits impossible dates such as 39.19.2000; those fail TryParse
                    // here and raise the date-format message.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out val))
                    {
                        m_Ablauf_DateTime = val;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }




        /// <summary>
        /// Mitglied initialisieren
        /// </summary>
        public override void Initialize()
        {

            // Initialize goes through the properties and fills only Wert and the expiry; type,
            // currency and payment frequency stay null.
            Wert = 1.99M;
            Ablauf_DateTime = new DateTime(2000, 1, 1); ;
        }
    } // Ende class BT_Ausgabe



}
