/*
 * Holds the data of a motor insurance confirmation for XML and data-contract serialization,
 * keeping each date once as a nullable DateTime and exposing it through three views. The _DateTime
 * property reads and writes the field directly; the XML-mapped string property writes an ISO form
 * and, on input, checks the text with BT_ST_Datum or BT_ST_Zeitstempel before parsing; the _Datum
 * property reads and writes day.month.year text. All views of one date share its field, so setting
 * any of them changes what the others return. A null passed to any string setter leaves the stored
 * date unchanged, and Initialize fills dates and flags with fixed sample values.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
    /// <summary>
    /// Mapped to the XML type VersicherungsbestaetigungKfz in the fahrzeug namespace and to a data
    /// contract; only the string date views and the plain members carry DataMember, the typed and
    /// German views do not.
    /// </summary>
    [XmlType(TypeName = "VersicherungsbestaetigungKfz", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
    [Serializable()]
    [DataContract()]
    public class BT_VersicherungsbestaetigungKfz : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private string m_Versicherungsbestaetigungsnummer;

        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private BT_ST_VbArt? m_VbArt;



        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private DateTime? m_VbAbrufbarAb_DateTime;



        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private DateTime? m_VbAbrufbarBis_DateTime;

        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private bool? m_Zulassungsfahrten;

        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private bool? m_MietfahrzeugFuerSelbstfahrer;



        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private DateTime? m_DatumVersicherungsbeginn_DateTime;

        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private bool? m_HalterAbweichendVonVersicherungsnehmer;

        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private BT_ST_VbAusgegebenDurch? m_VbAusgegebenDurch;



        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private DateTime? m_Ablaufdatum_DateTime;


        public BT_VersicherungsbestaetigungKfz()
            : base()
        {
        }

        /// <summary>
        /// Runs the base constructor with the same flag first, then fills the sample values when
        /// the flag is true; the parameterless constructor leaves every field declared here null.
        /// </summary>
        public BT_VersicherungsbestaetigungKfz(bool _initFlag) : base(_initFlag)
            {
            if (_initFlag)
                Initialize();
            }

        /// <summary>
        /// No check runs on this setter; with IsNullable false a null number is left out of the XML
        /// rather than written as nil.
        /// </summary>
        [XmlElement(ElementName = "Versicherungsbestaetigungsnummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        public string Versicherungsbestaetigungsnummer
            {
            get { return m_Versicherungsbestaetigungsnummer; }
            set { m_Versicherungsbestaetigungsnummer = value; }
            }


        /// <summary>
        /// Nullable enum with IsNullable true, so while unset it is written as a nil element;
        /// Initialize does not set it.
        /// </summary>
        [XmlElement(ElementName = "VbArt", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        public BT_ST_VbArt? VbArt
            {
            get { return m_VbArt; }
            set { m_VbArt = value; }
            }


        /// <summary>
        /// Typed access to the shared field; XmlIgnore and the missing DataMember keep it out of
        /// both serializers, which use the string VbAbrufbarAb instead.
        /// </summary>
        [XmlIgnore()]
        public DateTime? VbAbrufbarAb_DateTime
            {
            get { return m_VbAbrufbarAb_DateTime; }
            set { m_VbAbrufbarAb_DateTime = value; }
            }
        [XmlElement(ElementName = "VbAbrufbarAb", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        public string VbAbrufbarAb
            {
            // Emits the date with its time of day: the 1 Jan 2000 sample becomes
            // 2000-01-01T00:00:00; a null field gives null, so the element is omitted.
            get { return (m_VbAbrufbarAb_DateTime != null) ? (m_VbAbrufbarAb_DateTime.Value).ToString("yyyy-MM-ddTHH:mm:ss") : null; }
            set
            {
                // Null returns without touching the field, so a stored date cannot be cleared
                // through this property, only through VbAbrufbarAb_DateTime.
                if (value != null)
                    {
                    BT_Exception ex;
                    // The format check runs first and throws the exception it hands back, so the
                    // FalschesDatumZeitFormat message below is raised only for text that passes
                    // BT_ST_Zeitstempel yet still fails DateTime.TryParse.
                    if (!BT_ST_Zeitstempel.IsValid(value, out ex))
                        throw ex;
                    DateTime result = new DateTime();
                    // This TryParse takes no culture, so it uses the current thread culture, while
                    // the _Datum setters always parse with de-DE.
                    if (DateTime.TryParse(value, out result))
                        m_VbAbrufbarAb_DateTime = result;
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumZeitFormat));

                    }
                }
            }

        [XmlIgnore()]
        public string VbAbrufbarAb_Datum
            {
            // Same instant as VbAbrufbarAb in day-first order with the time still attached: the
            // sample reads as 01.01.2000T00:00:00.
            get { return (m_VbAbrufbarAb_DateTime != null) ? (m_VbAbrufbarAb_DateTime.Value).ToString("dd.MM.yyyyTHH:mm:ss") : null; }
            set
                {
                System.Text.RegularExpressions.Regex e = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                // Text that does not match is ignored silently and the old value stays, as with a
                // null value. The unescaped dots match any
                // character, and the pattern is unanchored, so it only requires a date-like run
                // somewhere in the text.
                if (value != null && e.IsMatch(value))
                    {
                    DateTime result = new DateTime();
                    // Parsing with de-DE puts the day first, so 03.04.2021 becomes 3 April 2021,
                    // not 4 March.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out result))
                        m_VbAbrufbarAb_DateTime = result;
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumZeitFormat));
                    }
                }
            }


        [XmlIgnore()]
        public DateTime? VbAbrufbarBis_DateTime
            {
            get { return m_VbAbrufbarBis_DateTime; }
            set { m_VbAbrufbarBis_DateTime = value; }
            }
        [XmlElement(ElementName = "VbAbrufbarBis", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        public string VbAbrufbarBis
            {
            // Unlike VbAbrufbarAb, only the date is written: the sample gives 2000-01-01, and any
            // time of day in the field is not carried into the XML.
            get { return (m_VbAbrufbarBis_DateTime != null) ? (m_VbAbrufbarBis_DateTime.Value).ToString("yyyy-MM-dd") : null; }
            set
                {
                if (value != null)
                    {
                    BT_Exception ex;
                    // Checked as a plain date through BT_ST_Datum rather than as a timestamp; a
                    // failed check throws the returned exception and leaves the field as it was.
                    if (!BT_ST_Datum.IsValid(value, out ex))
                        throw ex;
                    DateTime result = new DateTime();
                    if (DateTime.TryParse(value, out result))
                        m_VbAbrufbarBis_DateTime = result;
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));

                    }
                }
            }

        [XmlIgnore()]
        public string VbAbrufbarBis_Datum
            {
            // Date only in day-first order, e.g. 01.01.2000 for the sample.
            get { return (m_VbAbrufbarBis_DateTime != null) ? (m_VbAbrufbarBis_DateTime.Value).ToString("dd.MM.yyyy") : null; }
            set
                {
                System.Text.RegularExpressions.Regex e = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                // The same loose pattern as the other _Datum setters: a mismatch is ignored, and
                // so is null.
                if (value != null && e.IsMatch(value))
                    {
                    DateTime result = new DateTime();
                    // A pattern match does not make a real date: 31.02.2020 matches the expression
                    // but fails this parse, so the setter throws FalschesDatumsFormat instead of
                    // ignoring it.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out result))
                        m_VbAbrufbarBis_DateTime = result;
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }


        /// <summary>
        /// Nullable flag with IsNullable true, written as nil while unset; Initialize sets it and
        /// the other two flags to false.
        /// </summary>
        [XmlElement(ElementName = "Zulassungsfahrten", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        public bool? Zulassungsfahrten
            {
            get { return m_Zulassungsfahrten; }
            set { m_Zulassungsfahrten = value; }
            }

        [XmlElement(ElementName = "MietfahrzeugFuerSelbstfahrer", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        public bool? MietfahrzeugFuerSelbstfahrer
            {
            get { return m_MietfahrzeugFuerSelbstfahrer; }
            set { m_MietfahrzeugFuerSelbstfahrer = value; }
            }



        [XmlIgnore()]
        public DateTime? DatumVersicherungsbeginn_DateTime
            {
            get { return m_DatumVersicherungsbeginn_DateTime; }
            set { m_DatumVersicherungsbeginn_DateTime = value; }
            }
        [XmlElement(ElementName = "DatumVersicherungsbeginn", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        public string DatumVersicherungsbeginn
            {
            // Written date-only like VbAbrufbarBis, so the 1 Jan 2000 sample becomes 2000-01-01.
            get { return (m_DatumVersicherungsbeginn_DateTime != null) ? (m_DatumVersicherungsbeginn_DateTime.Value).ToString("yyyy-MM-dd") : null; }
            set
                {
                // As with the other ISO setters, null is skipped, the text goes through
                // BT_ST_Datum first, and only a failed TryParse after that reaches the resource
                // message.
                if (value != null)
                    {
                    BT_Exception ex;
                    if (!BT_ST_Datum.IsValid(value, out ex))
                        throw ex;
                    DateTime result = new DateTime();
                    if (DateTime.TryParse(value, out result))
                        m_DatumVersicherungsbeginn_DateTime = result;
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));

                    }
                }
            }

        [XmlIgnore()]
        public string DatumVersicherungsbeginn_Datum
            {
            get { return (m_DatumVersicherungsbeginn_DateTime != null) ? (m_DatumVersicherungsbeginn_DateTime.Value).ToString("dd.MM.yyyy") : null; }
            set
                {
                System.Text.RegularExpressions.Regex e = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                if (value != null && e.IsMatch(value))
                    {
                    DateTime result = new DateTime();
                    // Text shaped like a date reaches this parse even with other separators, since
                    // the expression accepts any character between the parts; TryParse then
                    // decides whether it is a valid de-DE date.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out result))
                        m_DatumVersicherungsbeginn_DateTime = result;
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }

        /// <summary>
        /// Nullable flag; Initialize sets it to false, so an initialized object always writes a
        /// value for it.
        /// </summary>
        [XmlElement(ElementName = "HalterAbweichendVonVersicherungsnehmer", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        public bool? HalterAbweichendVonVersicherungsnehmer
            {
            get { return m_HalterAbweichendVonVersicherungsnehmer; }
            set { m_HalterAbweichendVonVersicherungsnehmer = value; }
            }

        /// <summary>
        /// Nullable enum left unset by Initialize, so it is written as a nil element until
        /// assigned.
        /// </summary>
        [XmlElement(ElementName = "VbAusgegebenDurch", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        public BT_ST_VbAusgegebenDurch? VbAusgegebenDurch
            {
            get { return m_VbAusgegebenDurch; }
            set { m_VbAusgegebenDurch = value; }
            }



        [XmlIgnore()]
        public DateTime? Ablaufdatum_DateTime
            {
            get { return m_Ablaufdatum_DateTime; }
            set { m_Ablaufdatum_DateTime = value; }
            }
        [XmlElement(ElementName = "Ablaufdatum", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [DataMember()]
        public string Ablaufdatum
            {
            // Date-only ISO output, the same form as the other date properties except
            // VbAbrufbarAb.
            get { return (m_Ablaufdatum_DateTime != null) ? (m_Ablaufdatum_DateTime.Value).ToString("yyyy-MM-dd") : null; }
            set
                {
                if (value != null)
                    {
                    BT_Exception ex;
                    if (!BT_ST_Datum.IsValid(value, out ex))
                        throw ex;
                    DateTime result = new DateTime();
                    if (DateTime.TryParse(value, out result))
                        m_Ablaufdatum_DateTime = result;
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));

                    }
                }
            }

        [XmlIgnore()]
        public string Ablaufdatum_Datum
            {
            get { return (m_Ablaufdatum_DateTime != null) ? (m_Ablaufdatum_DateTime.Value).ToString("dd.MM.yyyy") : null; }
            set
                {
                System.Text.RegularExpressions.Regex e = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                if (value != null && e.IsMatch(value))
                    {
                    DateTime result = new DateTime();
                    // Failures here carry FalschesDatumsFormat, while both VbAbrufbarAb views
                    // report FalschesDatumZeitFormat.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out result))
                        m_Ablaufdatum_DateTime = result;
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }


        /// <summary>
        /// Sets sample values: the number "Test", all four dates to 1 Jan 2000 through the
        /// _DateTime properties, which skip the string checks, and the three flags to false; VbArt
        /// and VbAusgegebenDurch stay null.
        /// </summary>
        public override void Initialize()
            {
            Versicherungsbestaetigungsnummer = "Test";

            VbAbrufbarAb_DateTime = new System.DateTime(2000, 1, 1);

            VbAbrufbarBis_DateTime = new System.DateTime(2000, 1, 1);

            Zulassungsfahrten = false;

            MietfahrzeugFuerSelbstfahrer = false;

            DatumVersicherungsbeginn_DateTime = new System.DateTime(2000, 1, 1);

            HalterAbweichendVonVersicherungsnehmer = false;

            Ablaufdatum_DateTime = new System.DateTime(2000, 1, 1);

            }







        }
}
