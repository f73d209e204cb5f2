/*
 * Defines serializable data classes for a building, its special fittings, a glass object and an
 * object address, each mapped to XML elements in the sachen namespace and marked for data-contract
 * serialization. Private fields hold the state, and public properties expose it. Several setters
 * check a new value through a BT_ST_* type and throw the BT_Exception that check returns. Each
 * construction date is stored once as a nullable DateTime and offered through three views: the raw
 * value, an ISO string used in XML, and a dotted display string. A constructor called with true
 * fills an object with sample values through Initialize; for the building, this also creates a
 * nested address, one renovation entry and one fitting entry.
 */
namespace SYRIVO.Net.DM.Bipro.Sachen
{
    using System;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;
    using System.Xml.Serialization;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;

    /// <summary>
    /// Maps to the XML type Gebaeude. Every serialized property below is written as an element in
    /// the same namespace.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName = "Gebaeude", Namespace = "http://www.bipro.net/namespace/sachen")]
    public class BT_Gebaeude : BT_Gegenstand
    {
        /// <summary>
        /// Each backing field stays null until a setter or Initialize writes it, and null means the
        /// value is absent.
        /// </summary>
        [XmlIgnore()]
        private System.Nullable<BT_ST_Gebaeudeart> m_ArtID;

        [XmlIgnore()]
        private string m_Gebaeudebeschreibung;

        [XmlIgnore()]
        private System.Nullable<BT_ST_Bauartklasse> m_Bauartklasse;

        [XmlIgnore()]
        private System.Nullable<int> m_Baujahr;

        [XmlIgnore()]
        private System.Nullable<int> m_Kernsanierungsjahr;

        [XmlIgnore()]
        private System.Nullable<bool> m_Denkmalschutz;

        [XmlIgnore()]
        private System.Nullable<int> m_AnzahlStockwerke;

        [XmlIgnore()]
        private System.Nullable<int> m_AnzahlWohneinheiten;

        [XmlIgnore()]
        private System.Nullable<bool> m_Unterkellert;

        [XmlIgnore()]
        private System.Nullable<BT_ST_Dachart> m_Dachart;

        [XmlIgnore()]
        private System.Nullable<bool> m_AusgebautesDach;

        /// <summary>
        /// Holds the lists that the getters create on first read. The list fields are the only
        /// fields whose getters never hand out null.
        /// </summary>
        [XmlIgnore()]
        private BT_List<BT_EnumBauausfuehrungBasis> m_Bauausfuehrung;

        [XmlIgnore()]
        private System.Nullable<int> m_AnzahlStellplaetzeImGebaeude;

        [XmlIgnore()]
        private System.Nullable<bool> m_EinliegerwohnungVorhanden;

        [XmlIgnore()]
        private System.Nullable<int> m_Kaufjahr;

        [XmlIgnore()]
        private System.Nullable<decimal> m_KaufpreisImKaufjahr;

        [XmlIgnore()]
        private System.Nullable<BT_ST_Waehrungsschluessel> m_KaufpreisWaehrung;

        /// <summary>
        /// The construction dates are kept only as nullable DateTime. The XML and display strings
        /// are computed from these fields and parsed back into them, so each date has a single
        /// stored value.
        /// </summary>
        [XmlIgnore()]
        private System.Nullable<System.DateTime> m_RohbauBeginnDatum_DateTime;

        [XmlIgnore()]
        private System.Nullable<System.DateTime> m_RohbauEndeDatum_DateTime;

        [XmlIgnore()]
        private BT_List<BT_GebaeudeSonderausstattung> m_GebaeudeSonderausstattung;

        [XmlIgnore()]
        private BT_Objektanschrift m_Objektanschrift;

        [XmlIgnore()]
        private System.Nullable<BT_ST_MaterialLeitungswassernetz> m_MaterialLeitungswassernetz;

        [XmlIgnore()]
        private string m_Fertighaushersteller;

        [XmlIgnore()]
        private BT_List<BT_Sanierung> m_Sanierung;

        /// <summary>
        /// Leaves every field null. XmlSerializer needs this public parameterless constructor to
        /// create instances while reading.
        /// </summary>
        public BT_Gebaeude()
        {
        }

        /// <summary>
        /// Passing true hands the flag to the base constructor first and then fills this class's
        /// fields through Initialize. Passing false leaves this class's fields null, as the
        /// parameterless constructor does.
        /// </summary>
        public BT_Gebaeude(bool _initFlag) :
        base(_initFlag)
        {
            if (_initFlag)
            {

                this.Initialize();
            }
        }

        /// <summary>
        /// IsNullable = true makes an unset value appear as an element marked xsi:nil rather than
        /// being left out. The same holds for each serialized Nullable property in this file.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<BT_ST_Gebaeudeart> ArtID
        {
            get
            {
                return this.m_ArtID;
            }
            set
            {
                this.m_ArtID = value;
            }
        }

        /// <summary>
        /// IsNullable = false on a string means a null value leaves the element out of the XML
        /// instead of writing a nil marker.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Gebaeudebeschreibung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sachen")]
        [BT_Valid(MaxLaenge = "100", MinLaenge = "0")]
        public string Gebaeudebeschreibung
        {
            get
            {
                return this.m_Gebaeudebeschreibung;
            }
            set
            {
                BT_Exception TmpBT_Exception;
                // The check runs only when the value changes and is not null. So null clears the
                // text, and setting the current value again skips the check. A failed check throws
                // before the assignment, which keeps the old text. The limits in BT_Valid are
                // declared as metadata; the check actually applied is BT_ST_Text100.IsValid.
                if (this.m_Gebaeudebeschreibung != value && value != null && !BT_ST_Text100.IsValid(value, out TmpBT_Exception))
                {
                    throw TmpBT_Exception;
                }
                this.m_Gebaeudebeschreibung = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Bauartklasse", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<BT_ST_Bauartklasse> Bauartklasse
        {
            get
            {
                return this.m_Bauartklasse;
            }
            set
            {
                this.m_Bauartklasse = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Baujahr", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        [BT_Valid(MaxWert = "9999")]
        public System.Nullable<int> Baujahr
        {
            get
            {
                return this.m_Baujahr;
            }
            set
            {
                // Uses the same change-and-non-null guard as the text setters. For example, if
                // Baujahr is already 1, setting 1 again skips BT_ST_Jahr, and setting null clears
                // the year without any check.
                if (this.m_Baujahr != value && value != null)
                {
                    BT_Exception TmpBT_Exception;
                    if (!BT_ST_Jahr.IsValid(value, out TmpBT_Exception))
                    {
                        throw TmpBT_Exception;
                    }
                }
                this.m_Baujahr = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Kernsanierungsjahr", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        [BT_Valid(MaxWert = "9999")]
        public System.Nullable<int> Kernsanierungsjahr
        {
            get
            {
                return this.m_Kernsanierungsjahr;
            }
            set
            {
                // Checked exactly like Baujahr, through BT_ST_Jahr.
                if (this.m_Kernsanierungsjahr != value && value != null)
                {
                    BT_Exception TmpBT_Exception;
                    if (!BT_ST_Jahr.IsValid(value, out TmpBT_Exception))
                    {
                        throw TmpBT_Exception;
                    }
                }
                this.m_Kernsanierungsjahr = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Denkmalschutz", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<bool> Denkmalschutz
        {
            get
            {
                return this.m_Denkmalschutz;
            }
            set
            {
                this.m_Denkmalschutz = value;
            }
        }

        /// <summary>
        /// This count and the following ones are stored without any range check, so zero or
        /// negative numbers are accepted.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "AnzahlStockwerke", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<int> AnzahlStockwerke
        {
            get
            {
                return this.m_AnzahlStockwerke;
            }
            set
            {
                this.m_AnzahlStockwerke = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "AnzahlWohneinheiten", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<int> AnzahlWohneinheiten
        {
            get
            {
                return this.m_AnzahlWohneinheiten;
            }
            set
            {
                this.m_AnzahlWohneinheiten = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Unterkellert", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<bool> Unterkellert
        {
            get
            {
                return this.m_Unterkellert;
            }
            set
            {
                this.m_Unterkellert = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Dachart", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<BT_ST_Dachart> Dachart
        {
            get
            {
                return this.m_Dachart;
            }
            set
            {
                this.m_Dachart = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "AusgebautesDach", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<bool> AusgebautesDach
        {
            get
            {
                return this.m_AusgebautesDach;
            }
            set
            {
                this.m_AusgebautesDach = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Bauausfuehrung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sachen")]
        public BT_List<BT_EnumBauausfuehrungBasis> Bauausfuehrung
        {
            get
            {
                // The list is created on first read, so the getter never returns null and callers
                // can Add to it directly. Assigning null through the setter only makes the next
                // read create a fresh empty list.
                if ((this.m_Bauausfuehrung == null))
                {
                    this.m_Bauausfuehrung = new BT_List<BT_EnumBauausfuehrungBasis>();
                }
                return this.m_Bauausfuehrung;
            }
            set
            {
                this.m_Bauausfuehrung = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "AnzahlStellplaetzeImGebaeude", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<int> AnzahlStellplaetzeImGebaeude
        {
            get
            {
                return this.m_AnzahlStellplaetzeImGebaeude;
            }
            set
            {
                this.m_AnzahlStellplaetzeImGebaeude = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "EinliegerwohnungVorhanden", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<bool> EinliegerwohnungVorhanden
        {
            get
            {
                return this.m_EinliegerwohnungVorhanden;
            }
            set
            {
                this.m_EinliegerwohnungVorhanden = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Kaufjahr", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        [BT_Valid(MaxWert = "9999")]
        public System.Nullable<int> Kaufjahr
        {
            get
            {
                return this.m_Kaufjahr;
            }
            set
            {
                // Checked through BT_ST_Jahr under the same guard as Baujahr.
                if (this.m_Kaufjahr != value && value != null)
                {
                    BT_Exception TmpBT_Exception;
                    if (!BT_ST_Jahr.IsValid(value, out TmpBT_Exception))
                    {
                        throw TmpBT_Exception;
                    }
                }
                this.m_Kaufjahr = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "KaufpreisImKaufjahr", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        [BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public System.Nullable<decimal> KaufpreisImKaufjahr
        {
            get
            {
                return this.m_KaufpreisImKaufjahr;
            }
            set
            {
                // Checked through BT_ST_Betrag when the value changes to a non-null one. BT_Valid
                // declares two decimals and a maximum of 9999999999.99, but the rule in force here
                // is whatever BT_ST_Betrag.IsValid enforces.
                if (this.m_KaufpreisImKaufjahr != value && value != null)
                {
                    BT_Exception TmpBT_Exception;
                    if (!BT_ST_Betrag.IsValid(value, out TmpBT_Exception))
                    {
                        throw TmpBT_Exception;
                    }
                }
                this.m_KaufpreisImKaufjahr = value;
            }
        }

        /// <summary>
        /// Not linked to KaufpreisImKaufjahr: nothing here requires a currency when a price is set.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "KaufpreisWaehrung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<BT_ST_Waehrungsschluessel> KaufpreisWaehrung
        {
            get
            {
                return this.m_KaufpreisWaehrung;
            }
            set
            {
                this.m_KaufpreisWaehrung = value;
            }
        }

        /// <summary>
        /// Gives raw access to the start date, with no check or formatting. Initialize writes
        /// through here and so bypasses the string checks.
        /// </summary>
        [XmlIgnore()]
        public System.Nullable<System.DateTime> RohbauBeginnDatum_DateTime
        {
            get
            {
                return this.m_RohbauBeginnDatum_DateTime;
            }
            set
            {
                this.m_RohbauBeginnDatum_DateTime = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "RohbauBeginnDatum", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sachen")]
        public string RohbauBeginnDatum
        {
            get
            {
                if (this.m_RohbauBeginnDatum_DateTime.HasValue)
                {
                    System.DateTime XmlFormatDateTime_Value = this.m_RohbauBeginnDatum_DateTime.Value;
                    // Only the date part is written, in ISO form. A stored 2000-01-01 14:30
                    // becomes "2000-01-01", so any time of day is lost on a round trip through
                    // XML.
                    return this.m_RohbauBeginnDatum_DateTime.Value.ToString("yyyy-MM-dd");
                }
                // Returning null together with IsNullable = false leaves the element out of the
                // XML when no start date is set.
                return null;
            }
            set
            {
                // A null value is ignored rather than clearing the date. Once set, the start date
                // can only be removed through RohbauBeginnDatum_DateTime.
                if (value != null)
                {
                    BT_Exception TmpBT_Exception;
                    // The string must first pass the BT_ST_Datum check, and that check's exception
                    // is thrown unchanged.
                    if (!BT_ST_Datum.IsValid(value, out TmpBT_Exception))
                    {
                        throw TmpBT_Exception;
                    }
                    System.DateTime DtValue;
                    DtValue = new System.DateTime();
                    // This TryParse uses the current culture, unlike the display setter below,
                    // which fixes de-DE.
                    if (System.DateTime.TryParse(value, out DtValue))
                    {
                        m_RohbauBeginnDatum_DateTime = DtValue;
                    }
                    else
                    {
                        // Reached when a string passes BT_ST_Datum but still does not parse. The
                        // message comes from the BT_MeldungsFactory singleton as a Fehler-type
                        // message with the FalschesDatumsFormat resource text.
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        [XmlIgnore()]
        public string RohbauBeginnDatum_Datum
        {
            get
            {
                if (m_RohbauBeginnDatum_DateTime.HasValue)
                {
                    System.DateTime XmlFormatDateTime_Value = m_RohbauBeginnDatum_DateTime.Value;
                    // Gives the display form of the same stored date: 2000-01-01 becomes
                    // "01.01.2000". The getter returns null when no date is set.
                    return m_RohbauBeginnDatum_DateTime.Value.ToString("dd.MM.yyyy");
                }
                return null;
            }
            set
            {
                // The regex only decides whether a value is taken at all: a string that does not
                // match is ignored silently and the stored date stays unchanged, while a matching
                // string that DateTime.TryParse rejects throws. The "." is unescaped, so any
                // separator passes, e.g. "01-02-2000". Null is ignored, as in the
                // exchange-format setter.
                System.Text.RegularExpressions.Regex TmpRegex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                // IsMatch is not anchored, so the pattern may occur anywhere in the string. For
                // example, "x01.02.2000" matches and is then handed whole to TryParse.
                if ((value != null) && TmpRegex.IsMatch(value))
                {
                    System.DateTime DtValue;
                    DtValue = new System.DateTime();
                    // TryParse uses the German culture, so "01.02.2000" is the first of February
                    // whatever the current culture is.
                    if (System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out DtValue))
                    {
                        m_RohbauBeginnDatum_DateTime = DtValue;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <summary>
        /// Raw end date, mirroring RohbauBeginnDatum_DateTime.
        /// </summary>
        [XmlIgnore()]
        public System.Nullable<System.DateTime> RohbauEndeDatum_DateTime
        {
            get
            {
                return this.m_RohbauEndeDatum_DateTime;
            }
            set
            {
                this.m_RohbauEndeDatum_DateTime = value;
            }
        }

        /// <summary>
        /// The end date in XML is handled exactly like RohbauBeginnDatum: ISO output, the element
        /// left out when the date is empty, null input ignored, then BT_ST_Datum followed by a
        /// current-culture TryParse.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "RohbauEndeDatum", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sachen")]
        public string RohbauEndeDatum
        {
            get
            {
                if (this.m_RohbauEndeDatum_DateTime.HasValue)
                {
                    System.DateTime XmlFormatDateTime_Value = this.m_RohbauEndeDatum_DateTime.Value;
                    return this.m_RohbauEndeDatum_DateTime.Value.ToString("yyyy-MM-dd");
                }
                return null;
            }
            set
            {
                if (value != null)
                {
                    BT_Exception TmpBT_Exception;
                    if (!BT_ST_Datum.IsValid(value, out TmpBT_Exception))
                    {
                        throw TmpBT_Exception;
                    }
                    System.DateTime DtValue;
                    DtValue = new System.DateTime();
                    if (System.DateTime.TryParse(value, out DtValue))
                    {
                        m_RohbauEndeDatum_DateTime = DtValue;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        [XmlIgnore()]
        public string RohbauEndeDatum_Datum
        {
            get
            {
                if (m_RohbauEndeDatum_DateTime.HasValue)
                {
                    System.DateTime XmlFormatDateTime_Value = m_RohbauEndeDatum_DateTime.Value;
                    // Display form of the end date, for example "01.01.2000". The getter returns
                    // null when the date is unset.
                    return m_RohbauEndeDatum_DateTime.Value.ToString("dd.MM.yyyy");
                }
                return null;
            }
            set
            {
                // Same rules as the start-date display setter: a non-matching string is ignored
                // without error, a matching but unparsable one throws, and null is ignored.
                System.Text.RegularExpressions.Regex TmpRegex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                if ((value != null) && TmpRegex.IsMatch(value))
                {
                    System.DateTime DtValue;
                    DtValue = new System.DateTime();
                    if (System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out DtValue))
                    {
                        m_RohbauEndeDatum_DateTime = DtValue;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        /// <summary>
        /// Created lazily, like Bauausfuehrung. Each entry becomes its own repeated
        /// GebaeudeSonderausstattung element, with no wrapper element.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "GebaeudeSonderausstattung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sachen")]
        public BT_List<BT_GebaeudeSonderausstattung> GebaeudeSonderausstattung
        {
            get
            {
                if ((this.m_GebaeudeSonderausstattung == null))
                {
                    this.m_GebaeudeSonderausstattung = new BT_List<BT_GebaeudeSonderausstattung>();
                }
                return this.m_GebaeudeSonderausstattung;
            }
            set
            {
                this.m_GebaeudeSonderausstattung = value;
            }
        }

        /// <summary>
        /// Unlike the lists, the address is not created on read and stays null until assigned. With
        /// IsNullable = false, a null address is left out of the XML.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Objektanschrift", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sachen")]
        public BT_Objektanschrift Objektanschrift
        {
            get
            {
                return this.m_Objektanschrift;
            }
            set
            {
                this.m_Objektanschrift = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "MaterialLeitungswassernetz", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<BT_ST_MaterialLeitungswassernetz> MaterialLeitungswassernetz
        {
            get
            {
                return this.m_MaterialLeitungswassernetz;
            }
            set
            {
                this.m_MaterialLeitungswassernetz = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Fertighaushersteller", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sachen")]
        [BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
        public string Fertighaushersteller
        {
            get
            {
                return this.m_Fertighaushersteller;
            }
            set
            {
                BT_Exception TmpBT_Exception;
                // Checked like Gebaeudebeschreibung, but through BT_ST_Text255.
                if (this.m_Fertighaushersteller != value && value != null && !BT_ST_Text255.IsValid(value, out TmpBT_Exception))
                {
                    throw TmpBT_Exception;
                }
                this.m_Fertighaushersteller = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Sanierung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sachen")]
        public BT_List<BT_Sanierung> Sanierung
        {
            // Lazily created list of BT_Sanierung entries; it is never null when read.
            get
            {
                if ((this.m_Sanierung == null))
                {
                    this.m_Sanierung = new BT_List<BT_Sanierung>();
                }
                return this.m_Sanierung;
            }
            set
            {
                this.m_Sanierung = value;
            }
        }

        /// <summary>
        /// Fills the building with sample values through the public setters, so each value passes
        /// the same checks as any other caller. A failing check would make the init constructor
        /// throw. ArtID, Bauartklasse, Dachart, KaufpreisWaehrung, MaterialLeitungswassernetz and
        /// Bauausfuehrung are left as they were.
        /// </summary>
        public override void Initialize()
        {
            this.Gebaeudebeschreibung = "Test";
            this.Baujahr = 1;
            this.Kernsanierungsjahr = 1;
            this.Denkmalschutz = false;
            this.AnzahlStockwerke = 1;
            this.AnzahlWohneinheiten = 1;
            this.Unterkellert = false;
            this.AusgebautesDach = false;
            this.AnzahlStellplaetzeImGebaeude = 1;
            this.EinliegerwohnungVorhanden = false;
            this.Kaufjahr = 1;
            // new decimal(199, 0, 0, false, 2) is the integer 199 with scale 2, which is 1.99.
            this.KaufpreisImKaufjahr = new decimal(199, 0, 0, false, 2);
            // The dates go through the DateTime properties, so they skip BT_ST_Datum and TryParse.
            // In XML they read "2000-01-01".
            this.RohbauBeginnDatum_DateTime = new DateTime(2000, 1, 1);
            this.RohbauEndeDatum_DateTime = new DateTime(2000, 1, 1);
            this.Fertighaushersteller = "Test";
            // Each list is replaced with a new one before its sample entry is added. A second call
            // to Initialize therefore leaves exactly one entry in each list instead of appending.
            this.Sanierung = new BT_List<SYRIVO.Net.DM.Bipro.Sachen.BT_Sanierung>();
            this.Sanierung.Add(new BT_Sanierung(true));
            this.Objektanschrift = new BT_Objektanschrift(true);
            this.GebaeudeSonderausstattung = new BT_List<SYRIVO.Net.DM.Bipro.Sachen.BT_GebaeudeSonderausstattung>();
            this.GebaeudeSonderausstattung.Add(new BT_GebaeudeSonderausstattung(true));
        }
    }

    /// <summary>
    /// A special fitting of a building, with a name, a value and a unit. Instances appear as the
    /// entries of BT_Gebaeude.GebaeudeSonderausstattung.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName = "GebaeudeSonderausstattung", Namespace = "http://www.bipro.net/namespace/sachen")]
    public class BT_GebaeudeSonderausstattung : BT_Objekt
    {
        [XmlIgnore()]
        private string m_Bezeichnung;

        [XmlIgnore()]
        private System.Nullable<decimal> m_Wert;

        [XmlIgnore()]
        private System.Nullable<BT_ST_Werteinheit> m_Werteinheit;

        public BT_GebaeudeSonderausstattung()
        {
        }

        public BT_GebaeudeSonderausstattung(bool _initFlag) :
        base(_initFlag)
        {
            if (_initFlag)
            {

                this.Initialize();
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Bezeichnung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sachen")]
        [BT_Valid(MaxLaenge = "60", MinLaenge = "0")]
        public string Bezeichnung
        {
            get
            {
                return this.m_Bezeichnung;
            }
            set
            {
                BT_Exception TmpBT_Exception;
                // Checked through BT_ST_Text060, under the same change-and-non-null rule as the
                // building's text properties.
                if (this.m_Bezeichnung != value && value != null && !BT_ST_Text060.IsValid(value, out TmpBT_Exception))
                {
                    throw TmpBT_Exception;
                }
                this.m_Bezeichnung = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Wert", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<decimal> Wert
        {
            get
            {
                return this.m_Wert;
            }
            set
            {
                this.m_Wert = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Werteinheit", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<BT_ST_Werteinheit> Werteinheit
        {
            get
            {
                return this.m_Werteinheit;
            }
            set
            {
                this.m_Werteinheit = value;
            }
        }

        /// <summary>
        /// Sets the name and a value of 1.99, while Werteinheit stays unset.
        /// </summary>
        public override void Initialize()
        {
            this.Bezeichnung = "Test";
            this.Wert = new decimal(199, 0, 0, false, 2);
        }
    }

    /// <summary>
    /// A glass object with a risk kind, a value, a unit and a location address. It shares the base
    /// class BT_Gegenstand with BT_Gebaeude, but its ArtID uses the enum type BT_ST_Glasrisiko.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName = "Glas", Namespace = "http://www.bipro.net/namespace/sachen")]
    public class BT_Glas : BT_Gegenstand
    {
        [XmlIgnore()]
        private System.Nullable<BT_ST_Glasrisiko> m_ArtID;

        [XmlIgnore()]
        private System.Nullable<decimal> m_Wert;

        [XmlIgnore()]
        private System.Nullable<BT_ST_Werteinheit> m_Werteinheit;

        [XmlIgnore()]
        private BT_Objektanschrift m_Objektanschrift;

        public BT_Glas()
        {
        }

        public BT_Glas(bool _initFlag) :
        base(_initFlag)
        {
            if (_initFlag)
            {

                this.Initialize();
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<BT_ST_Glasrisiko> ArtID
        {
            get
            {
                return this.m_ArtID;
            }
            set
            {
                this.m_ArtID = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Wert", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<decimal> Wert
        {
            get
            {
                return this.m_Wert;
            }
            set
            {
                this.m_Wert = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Werteinheit", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sachen")]
        public System.Nullable<BT_ST_Werteinheit> Werteinheit
        {
            get
            {
                return this.m_Werteinheit;
            }
            set
            {
                this.m_Werteinheit = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Objektanschrift", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sachen")]
        public BT_Objektanschrift Objektanschrift
        {
            get
            {
                return this.m_Objektanschrift;
            }
            set
            {
                this.m_Objektanschrift = value;
            }
        }

        /// <summary>
        /// Sets only Wert, to 1.99, and a new sample address; ArtID and Werteinheit keep their
        /// values.
        /// </summary>
        public override void Initialize()
        {
            this.Wert = new decimal(199, 0, 0, false, 2);
            this.Objektanschrift = new BT_Objektanschrift(true);
        }
    }

    /// <summary>
    /// The address of the object. It adds no members to BT_Adresse and only gives the type its own
    /// XML name, Objektanschrift, in this namespace.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName = "Objektanschrift", Namespace = "http://www.bipro.net/namespace/sachen")]
    public class BT_Objektanschrift : BT_Adresse
    {
        public BT_Objektanschrift()
        {
        }

        public BT_Objektanschrift(bool _initFlag) :
        base(_initFlag)
        {
            if (_initFlag)
            {

                this.Initialize();
            }
        }

        /// <summary>
        /// Adds no sample values of its own. Whatever an instance built with true holds comes from
        /// the BT_Adresse constructor.
        /// </summary>
        public override void Initialize()
        {
        }
    }


}
