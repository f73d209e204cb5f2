/*
 * Holds extra data for a BT_Erweiterung and maps it to XML and data-contract form: a name, two
 * decimal amounts, a unit, several yes/no flags, three dates and a BT_Mitglied. Each date lives in
 * one nullable DateTime field that three properties share. The _DateTime property reads and writes
 * that field directly and is not serialized. The plain string property is the serialized form in
 * yyyy-MM-dd, and the _Datum property offers dd.MM.yyyy text. Among the non-date properties, only
 * ZalrorixName and MonatlicherZusatzBeitrag check values in their setters. Constructing with true
 * runs the base constructor and then Initialize, which fills every property except
 * ZusatzBeitragEinheit with fixed sample values.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Properties;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Partner
{
    /// <summary>
    /// Felder und Eigenschaften der Klasse BT_GesetzlicheKrankenversicherungErweiterung
    /// </summary>
    [System.SerializableAttribute()]
    [DataContract]
    [XmlType(TypeName = "GesetzlicheKrankenversicherungErweiterung", Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
    public class BT_GesetzlicheKrankenversicherungErweiterung : BT_Erweiterung
    {
        #region Felder

        [XmlIgnore]
        private string m_ZalrorixName;

        /// <summary>
        /// Single store for the VersichertSeit date, shared by VersichertSeit_DateTime,
        /// VersichertSeit and VersichertSeit_Datum; writing through any of them changes what the
        /// other two return.
        /// </summary>
        [XmlIgnore]
        private System.Nullable<System.DateTime> m_VersichertSeit_DateTime;

        [XmlIgnore]
        private System.Nullable<decimal> m_BeitragssatzPflege;

        [XmlIgnore]
        private System.Nullable<decimal> m_MonatlicherZusatzBeitrag;

        [XmlIgnore]
        private System.Nullable<bool> m_Familienversichert;

        [XmlIgnore]
        private System.Nullable<BT_ST_Berechnungseinheit> m_ZusatzBeitragEinheit;

        /// <summary>
        /// Shared store behind VersichertBis_DateTime, VersichertBis and VersichertBis_Datum,
        /// handled the same way as the VersichertSeit date.
        /// </summary>
        [XmlIgnore]
        private System.Nullable<System.DateTime> m_VersichertBis_DateTime;

        [XmlIgnore]
        private System.Nullable<bool> m_Beitragsrueckstand;

        /// <summary>
        /// Shared store behind the three BeitragsrueckstandSeit properties.
        /// </summary>
        [XmlIgnore]
        private System.Nullable<System.DateTime> m_BeitragsrueckstandSeit_DateTime;

        [XmlIgnore]
        private System.Nullable<bool> m_KrankenkassenwechselAngesprochen;

        [XmlIgnore]
        private BT_Mitglied m_Mitglied;

        #endregion

        #region Standardkonstruktor
        /// <summary>
        /// Standardkonstruktor der Klasse BT_GesetzlicheKrankenversicherungErweiterung
        /// </summary>
        public BT_GesetzlicheKrankenversicherungErweiterung()
        {
        }

        /// <summary>
        /// Konstruktor mit Möglichkeit zur Initialisierung der 'statischen' Attribute des Objekts der Klasse BT_GesetzlicheKrankenversicherungErweiterung.
        /// </summary>
        /// <param name="_initFlag">Kennzeichen, ob die 'statischen' Attribute des Objekts initialisert werden sollen.</param>
        public BT_GesetzlicheKrankenversicherungErweiterung(System.Boolean _initFlag)
            : base(_initFlag)
        {
            // The base constructor has already run with the same flag. Initialize runs only when
            // the flag is true, and the parameterless constructor leaves every field here null.
            if (_initFlag)
            {
                Initialize();
            }
        }

        #endregion

        #region Eigenschaften

        [DataMember]
        [XmlElement(ElementName = "ZalrorixName", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
        [BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
        public string ZalrorixName
        {
            get
            {
                return m_ZalrorixName;
            }

            set
            {
                // Validation is skipped when the value is unchanged or null, so null clears the
                // name without a check and re-assigning the current value never throws. Any other
                // value must pass BT_ST_Text255.IsValid; if it fails, the exception from that
                // check is thrown and the old name stays in place.
                if ((m_ZalrorixName != value) &&
                    (value != null) &&
                    (!BT_ST_Text255.IsValid(value, out BT_Exception exception)))
                {
                    throw exception;
                }

                m_ZalrorixName = value;
            }
        }

        /// <summary>
        /// Gives direct access to the stored date with no checks. It is excluded from XML and,
        /// lacking DataMember, from data-contract output. It is the way to clear the date, which
        /// the string setters cannot do.
        /// </summary>
        [XmlIgnore]
        public System.Nullable<System.DateTime> VersichertSeit_DateTime
        {
            get
            {
                return m_VersichertSeit_DateTime;
            }

            set
            {
                m_VersichertSeit_DateTime = value;
            }
        }

        /// <summary>
        /// Serialized form of the date. The getter yields yyyy-MM-dd or null, and with IsNullable
        /// false a null value means the element is left out of the XML.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VersichertSeit", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
        public string VersichertSeit
        {
            get
            {
                if (m_VersichertSeit_DateTime.HasValue)
                {
                    // Custom format with no time part; for example, 1 January 2000 becomes
                    // "2000-01-01".
                    return m_VersichertSeit_DateTime.Value.ToString("yyyy-MM-dd");
                }

                return null;
            }

            set
            {
                // A null value is ignored and keeps the stored date. Any other value must first
                // pass BT_ST_Datum.IsValid and then DateTime.TryParse with the current culture,
                // and failing either throws and keeps the old date. Example: a value such as
                // "2000-01-01" that BT_ST_Datum accepts is parsed to 1 January 2000, after which
                // VersichertSeit_Datum returns "01.01.2000".
                if(value != null)
                {
                    if (!BT_ST_Datum.IsValid(value, out BT_Exception exception))
                    {
                        throw exception;
                    }

                    System.DateTime result = new System.DateTime();

                    if (System.DateTime.TryParse(value, out result))
                    {
                        m_VersichertSeit_DateTime = result;
                    }
                    else
                    {
                        throw new BT_Exception(
                            BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <summary>
        /// Text view of the same date in day.month.year form, excluded from serialization; the
        /// getter returns null when no date is stored.
        /// </summary>
        [XmlIgnore]
        public string VersichertSeit_Datum
        {
            get
            {
                if (m_VersichertSeit_DateTime.HasValue)
                {
                    return m_VersichertSeit_DateTime.Value.ToString("dd.MM.yyyy");
                }

                return null;
            }

            set
            {
                // The pattern is a quick pre-filter for text shaped like dd.MM.yyyy. Example:
                // "31.12.1999" matches and, parsed with de-DE, becomes 31 December 1999.
                Regex regex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");

                // A value that does not match, or null, leaves the date unchanged without an
                // error.
                if ((value != null) && regex.IsMatch(value))
                {
                    System.DateTime result = new System.DateTime();

                    // Parsing the whole string with the German culture decides the stored date,
                    // not the regex match.
                    if (System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out result))
                    {
                        m_VersichertSeit_DateTime = result;
                    }
                    else
                    {
                        // Text that passes the pattern but is not a real date, such as
                        // "31.02.2000", ends here and throws with the FalschesDatumsFormat
                        // message, leaving the stored date unchanged.
                        throw new BT_Exception(
                            BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <summary>
        /// Stored without any check, unlike MonatlicherZusatzBeitrag below. With IsNullable true, a
        /// null value is written as an explicitly nil element rather than omitted.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "BeitragssatzPflege", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
        public System.Nullable<decimal> BeitragssatzPflege
        {
            get
            {
                return m_BeitragssatzPflege;
            }

            set
            {
                m_BeitragssatzPflege = value;
            }
        }

        [DataMember]
        [XmlElement(ElementName = "MonatlicherZusatzBeitrag", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
        [BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public System.Nullable<decimal> MonatlicherZusatzBeitrag
        {
            get
            {
                return m_MonatlicherZusatzBeitrag;
            }

            set
            {
                // As with ZalrorixName, the check runs only for a changed, non-null amount, and
                // null clears the amount without one. An amount that BT_ST_Betrag rejects throws
                // and keeps the old value.
                if ((m_MonatlicherZusatzBeitrag != value) &&
                    (value.HasValue) &&
                    (!BT_ST_Betrag.IsValid(value, out BT_Exception exception)))
                {
                    throw exception;
                }

                m_MonatlicherZusatzBeitrag = value;
            }
        }

        [DataMember]
        [XmlElement(ElementName = "Familienversichert", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
        public System.Nullable<bool> Familienversichert
        {
            get
            {
                return m_Familienversichert;
            }

            set
            {
                m_Familienversichert = value;
            }
        }

        /// <summary>
        /// Not set by Initialize, so it stays null even after construction with true.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "ZusatzBeitragEinheit", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
        public System.Nullable<BT_ST_Berechnungseinheit> ZusatzBeitragEinheit
        {
            get
            {
                return m_ZusatzBeitragEinheit;
            }

            set
            {
                m_ZusatzBeitragEinheit = value;
            }
        }

        [XmlIgnore]
        public System.Nullable<System.DateTime> VersichertBis_DateTime
        {
            get
            {
                return m_VersichertBis_DateTime;
            }

            set
            {
                m_VersichertBis_DateTime = value;
            }
        }

        /// <summary>
        /// Same rules as VersichertSeit: the getter gives yyyy-MM-dd, null input keeps the stored
        /// date, and other input must pass BT_ST_Datum and the current-culture parse.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VersichertBis", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
        public string VersichertBis
        {
            get
            {
                if (m_VersichertBis_DateTime.HasValue)
                {
                    return m_VersichertBis_DateTime.Value.ToString("yyyy-MM-dd");
                }

                return null;
            }

            set
            {
                if(value != null)
                {
                    if (!BT_ST_Datum.IsValid(value, out BT_Exception exception))
                    {
                        throw exception;
                    }

                    System.DateTime result = new System.DateTime();

                    if (System.DateTime.TryParse(value, out result))
                    {
                        m_VersichertBis_DateTime = result;
                    }
                    else
                    {
                        throw new BT_Exception(
                            BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        [XmlIgnore]
        public string VersichertBis_Datum
        {
            get
            {
                if (m_VersichertBis_DateTime.HasValue)
                {
                    return m_VersichertBis_DateTime.Value.ToString("dd.MM.yyyy");
                }

                return null;
            }

            set
            {
                // Same filter-then-parse steps as VersichertSeit_Datum: null or non-matching text
                // is ignored, and matching text that de-DE cannot parse throws.
                Regex regex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");

                if ((value != null) && regex.IsMatch(value))
                {
                    System.DateTime result = new System.DateTime();

                    if (System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out result))
                    {
                        m_VersichertBis_DateTime = result;
                    }
                    else
                    {
                        throw new BT_Exception(
                            BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        [DataMember]
        [XmlElement(ElementName = "Beitragsrueckstand", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
        public System.Nullable<bool> Beitragsrueckstand
        {
            get
            {
                return m_Beitragsrueckstand;
            }

            set
            {
                m_Beitragsrueckstand = value;
            }
        }

        [XmlIgnore]
        public System.Nullable<System.DateTime> BeitragsrueckstandSeit_DateTime
        {
            get
            {
                return m_BeitragsrueckstandSeit_DateTime;
            }

            set
            {
                m_BeitragsrueckstandSeit_DateTime = value;
            }
        }

        /// <summary>
        /// Serialized text for the date in the field above, with the same setter rules as
        /// VersichertSeit. No code here links it to the Beitragsrueckstand flag, so either can be
        /// set without the other.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "BeitragsrueckstandSeit", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
        public string BeitragsrueckstandSeit
        {
            get
            {
                if (m_BeitragsrueckstandSeit_DateTime.HasValue)
                {
                    return m_BeitragsrueckstandSeit_DateTime.Value.ToString("yyyy-MM-dd");
                }

                return null;
            }

            set
            {
                if(value != null)
                {
                    if (!BT_ST_Datum.IsValid(value, out BT_Exception exception))
                    {
                        throw exception;
                    }

                    System.DateTime result = new System.DateTime();

                    if (System.DateTime.TryParse(value, out result))
                    {
                        m_BeitragsrueckstandSeit_DateTime = result;
                    }
                    else
                    {
                        throw new BT_Exception(
                            BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        [XmlIgnore]
        public string BeitragsrueckstandSeit_Datum
        {
            get
            {
                if (m_BeitragsrueckstandSeit_DateTime.HasValue)
                {
                    return m_BeitragsrueckstandSeit_DateTime.Value.ToString("dd.MM.yyyy");
                }

                return null;
            }

            set
            {
                // Non-matching input and null are ignored without an error; matching input is then
                // parsed with the German culture.
                Regex regex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");

                if ((value != null) && regex.IsMatch(value))
                {
                    System.DateTime result = new System.DateTime();

                    if (System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out result))
                    {
                        m_BeitragsrueckstandSeit_DateTime = result;
                    }
                    else
                    {
                        throw new BT_Exception(
                            BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        [DataMember]
        [XmlElement(ElementName = "KrankenkassenwechselAngesprochen", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
        public System.Nullable<bool> KrankenkassenwechselAngesprochen
        {
            get
            {
                return m_KrankenkassenwechselAngesprochen;
            }

            set
            {
                m_KrankenkassenwechselAngesprochen = value;
            }
        }

        /// <summary>
        /// Held by reference with no check. With IsNullable false, a null member is omitted from
        /// the XML.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Mitglied", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
        [BT_NichtOeffentlich]
        public BT_Mitglied Mitglied
        {
            get
            {
                return m_Mitglied;
            }

            set
            {
                m_Mitglied = value;
            }
        }
        #endregion

        #region Initialisierer

        /// <summary>
        /// Initialisierung der 'statischen' Attribute der Klasse BT_GesetzlicheKrankenversicherungErweiterung.
        /// </summary>
        public override void Initialize()
        {
            // Fixed sample values; ZalrorixName and MonatlicherZusatzBeitrag go through their
            // validating setters, so a value rejected by BT_ST_Text255 or BT_ST_Betrag would make
            // this method throw.
            this.BeitragssatzPflege = new System.Nullable<decimal>(1.99M);
            this.ZalrorixName = "Test";
            this.MonatlicherZusatzBeitrag = new System.Nullable<decimal>(1.99M);
            // The dates are assigned through the _DateTime properties, which skips the string
            // checks; each of the three then serializes as "2000-01-01".
            this.VersichertSeit_DateTime = new System.Nullable<System.DateTime>(new System.DateTime(2000, 1, 1));
            this.Familienversichert = new System.Nullable<bool>(false);
            this.VersichertBis_DateTime = new System.Nullable<System.DateTime>(new System.DateTime(2000, 1, 1));
            this.Beitragsrueckstand = new System.Nullable<bool>(false);
            this.BeitragsrueckstandSeit_DateTime = new System.Nullable<System.DateTime>(new System.DateTime(2000, 1, 1));
            this.KrankenkassenwechselAngesprochen = new System.Nullable<bool>(false);
            // A new BT_Mitglied is built with its flag set to true instead of being left null, so
            // the member object is written out as part of the sample data.
            this.Mitglied = new BT_Mitglied(true);
        }

        #endregion
    }
}
