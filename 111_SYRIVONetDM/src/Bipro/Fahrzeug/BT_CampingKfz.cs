/*
 * Holds the transport data of a camping vehicle for XML and data-contract serialization, and
 * checks some values as they are set. Each of the two dates lives in one nullable DateTime field
 * that three properties share: a DateTime property for code, an ISO string (yyyy-MM-dd) that is
 * the serialized element, and a German dd.MM.yyyy string for entry and display. Writing any one of
 * the three changes what the other two return. Rejected input raises BT_Exception from the setter
 * and leaves the field unchanged. The bool constructor runs the base constructor first and then,
 * when the flag is true, Initialize, which fills every field of this class and a nested usage
 * element.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text.RegularExpressions;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
    /// <summary>
    /// Datenelement für das Transportschema
    /// <p>Spezifikation eines CampingKfzes mittels Abgetrennten Elementen (Vererbung)</p>
    /// </summary>
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "CampingKfz",Namespace = "http://www.bipro.net/namespace/fahrzeug")]
    public class BT_CampingKfz : SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeug
    {
        #region Field
        /// <summary>
        /// Das zulässige Gesamtgewicht muss angegeben werden, wenn als Fahrzeugart „Camping_KFz“ (Browse-Code 26) angegeben wird.
        /// (bisher FeldId 3600)
        /// </summary>
        /// <remarks>Datentyp BasisDatentypen.BetragGanzeZahl</remarks>
        [XmlIgnore]
        private System.Nullable<decimal> m_ZulaessigesGesamtgewicht;
        /// <summary>
        /// Baujahr des Fahrzeuges.
        /// </summary>
        /// <remarks>Datentyp Jahr</remarks>
        [XmlIgnore]
        private System.Nullable<int> m_Baujahr;
        /// <summary>
        /// Zeitpunkt der ersten Zulassung ( TT.MM.JJJJ )
        /// </summary>
        /// <remarks>Datentyp Datum</remarks>
        [XmlIgnore]
        private Nullable<DateTime> m_ErsteZulassungAufDenVNOderHalter_DateTime;
        /// <summary>
        /// Aktueller Kilometerstand
        /// </summary>
        /// <remarks>Datentyp BasisDatentypen.Kilometer</remarks>
        [XmlIgnore]
        private System.Nullable<int> m_Kilometerstand;
        /// <summary>
        /// Erfassungsdatum Kilometerstand
        /// </summary>
        /// <remarks>Datentyp Datum</remarks>
        [XmlIgnore]
        private Nullable<DateTime> m_KilometerstandDatum_DateTime;
        [XmlIgnore]
        private BT_CampingKfzNutzung m_CampingKfzNutzung;
        #endregion Field
        #region Constructor
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_CampingKfz()
        {
        }
        /// <inheritdoc/>> 
        public BT_CampingKfz(bool _initFlag):base(_initFlag)
        {
            // The parameterless constructor, which XmlSerializer needs, leaves every field of this
            // class null; only a true flag fills them.
            if(_initFlag)
            {
                this.Initialize();
            }
        }
        #endregion Constructor
        #region Property
        /// <summary>
        /// Das zulässige Gesamtgewicht muss angegeben werden, wenn als Fahrzeugart „Camping_KFz“ (Browse-Code 26) angegeben wird.
        /// (bisher FeldId 3600)
        /// </summary>
        /// <remarks>Datentyp BasisDatentypen.BetragGanzeZahl</remarks>
        [DataMember]
        [XmlElement(ElementName = "ZulaessigesGesamtgewicht",IsNullable = true,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        public System.Nullable<decimal> ZulaessigesGesamtgewicht
        {
            get 
            {
                return m_ZulaessigesGesamtgewicht;
            }
            set 
            {
                m_ZulaessigesGesamtgewicht = value;
            }
        }
        /// <summary>
        /// Baujahr des Fahrzeuges.
        /// </summary>
        /// <remarks>Datentyp Jahr</remarks>
        [DataMember]
        [XmlElement(ElementName = "Baujahr",IsNullable = true,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [BT_Valid(MaxWert = "9999")]
        public System.Nullable<int> Baujahr
        {
            get 
            {
                return m_Baujahr;
            }
            set 
            {
                BT_Exception exception;
                // The check runs only when the value changes. Nullable.Equals treats two nulls as
                // equal and otherwise compares the ints, so assigning 1999 over 1999 skips the
                // check.
                if(!Nullable.Equals(m_Baujahr,value))
                {
                    // Null clears the year without any check.
                    if(value != null)
                    {
                        // BT_ST_Jahr decides what counts as a valid year; the BT_Valid attribute
                        // above is not checked in this setter. Initialize assigns 1 through this
                        // setter, so that value must pass here or the bool constructor throws.
                        if(!BT_ST_Jahr.IsValid(value, out exception))
                        {
                            throw exception;
                        }
                    }
                    
                }
                // Reached for null, for an unchanged value and for a value that passed. A failed
                // check throws before this line, so the old year stays.
                m_Baujahr = value;
            }
        }
        /// <summary>
        /// Zeitpunkt der ersten Zulassung ( TT.MM.JJJJ )
        /// </summary>
        /// <remarks>Datentyp Datum</remarks>
        [XmlIgnore]
        public Nullable<DateTime> ErsteZulassungAufDenVNOderHalter_DateTime
        {
            // Assigning here bypasses both string setters and their checks: any DateTime is
            // stored, and null clears the date, which neither string setter can do.
            get
            {
                return m_ErsteZulassungAufDenVNOderHalter_DateTime;
            }
            set
            {
                m_ErsteZulassungAufDenVNOderHalter_DateTime = value;
            }
        }
        /// <summary>
        /// Zeitpunkt der ersten Zulassung ( TT.MM.JJJJ )
        /// </summary>
        /// <remarks>Datentyp Datum</remarks>
        [DataMember]
        [XmlElement(ElementName = "ErsteZulassungAufDenVNOderHalter",IsNullable = false,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        public string ErsteZulassungAufDenVNOderHalter
        {
            // This string is only the serialized view of the date; the nullable DateTime field is
            // the sole storage.
            get
            {
                if (m_ErsteZulassungAufDenVNOderHalter_DateTime != null)
                {
                    // In this custom pattern '-' is a literal, so the date from Initialize becomes
                    // 2000-01-01 whatever the culture's date separator is.
                    return m_ErsteZulassungAufDenVNOderHalter_DateTime.Value.ToString("yyyy-MM-dd");

                }
                else
                {
                    // A null return with IsNullable false makes XmlSerializer leave the element
                    // out.
                    return null;
                }
            }
            set
            {
                // Null is ignored and keeps the current date. Clearing the date is only possible
                // through the DateTime property.
                if(value != null)
                {
                    BT_Exception exception;
                    // The format check comes first, so a string that BT_ST_Datum rejects throws
                    // that check's exception and never reaches the parse.
                    if (!BT_ST_Datum.IsValid(value, out exception))
                    {
                        throw exception;
                    }
                    DateTime erg = new DateTime();
                    erg = default(DateTime);
                    // TryParse uses the current thread culture to read a string the check has
                    // already accepted. ISO text such as 2000-01-01 yields 1 January 2000.
                    if(DateTime.TryParse(value, out erg))
                    {
                        m_ErsteZulassungAufDenVNOderHalter_DateTime = erg;
                    }
                    else
                    {
                        // Reached when the check accepted the string but TryParse could not read
                        // it. The field keeps its old value.
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
                
            }
        }
        /// <summary>
        /// Datum: Zeitpunkt der ersten Zulassung (TT.MM.JJJJ)
        /// </summary>
        /// <remarks>Datentyp Datum</remarks>
        [XmlIgnore]
        public string ErsteZulassungAufDenVNOderHalter_Datum
        {
            get
            {
                if (m_ErsteZulassungAufDenVNOderHalter_DateTime != null)
                {
                    // The pattern puts the day first and uses literal dots, so 1 January 2000
                    // becomes 01.01.2000.
                    return m_ErsteZulassungAufDenVNOderHalter_DateTime.Value.ToString("dd.MM.yyyy");

                }
                else
                {
                    return null;
                }
            }
            set
            {
                // The pattern is not anchored and its dots match any character, so it only screens
                // the rough shape. Strings such as 31.13.2000 or 35.01.2000 pass it, then fail the
                // parse below and throw.
                Regex r = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                // Input that does not match is ignored without an error and keeps the old date, as
                // does a null value.
                if (value != null && r.IsMatch(value))
                {
                    DateTime erg = new DateTime();
                    erg = default(DateTime);
                    // Parsing with de-DE reads the day first, whatever the thread culture is, so
                    // 02.01.2000 is 2 January and not 1 February.
                    if(DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out erg))
                    {
                        m_ErsteZulassungAufDenVNOderHalter_DateTime = erg;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        /// <summary>
        /// Aktueller Kilometerstand
        /// </summary>
        /// <remarks>Datentyp BasisDatentypen.Kilometer</remarks>
        [DataMember]
        [XmlElement(ElementName = "Kilometerstand",IsNullable = true,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        public System.Nullable<int> Kilometerstand
        {
            // Stored as given, with no range check.
            get 
            {
                return m_Kilometerstand;
            }
            set 
            {
                m_Kilometerstand = value;
            }
        }
        /// <summary>
        /// Erfassungsdatum Kilometerstand
        /// </summary>
        /// <remarks>Datentyp Datum</remarks>
        [XmlIgnore]
        public Nullable<DateTime> KilometerstandDatum_DateTime
        {
            // Works like the first-registration DateTime property: a direct assignment skips the
            // string checks, and null clears the date.
            get
            {
                return m_KilometerstandDatum_DateTime;
            }
            set
            {
                m_KilometerstandDatum_DateTime = value;
            }
        }
        /// <summary>
        /// Erfassungsdatum Kilometerstand
        /// </summary>
        /// <remarks>Datentyp Datum</remarks>
        [DataMember]
        [XmlElement(ElementName = "KilometerstandDatum",IsNullable = false,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        public string KilometerstandDatum
        {
            // The serialized ISO form of the reading date. It is built and parsed the same way as
            // ErsteZulassungAufDenVNOderHalter.
            get
            {
                if (m_KilometerstandDatum_DateTime != null)
                {
                    return m_KilometerstandDatum_DateTime.Value.ToString("yyyy-MM-dd");

                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Null keeps the current reading date.
                if(value != null)
                {
                    BT_Exception exception;
                    if (!BT_ST_Datum.IsValid(value, out exception))
                    {
                        throw exception;
                    }
                    DateTime erg = new DateTime();
                    erg = default(DateTime);
                    // Read with the current thread culture, after BT_ST_Datum has accepted the
                    // string.
                    if(DateTime.TryParse(value, out erg))
                    {
                        m_KilometerstandDatum_DateTime = erg;
                    }
                    else
                    {
                        // On failure the old date stays and the caller gets the date-format error
                        // message.
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
                
            }
        }
        /// <summary>
        /// Erfassungsdatum:
        /// </summary>
        /// <remarks>Datentyp Datum</remarks>
        [XmlIgnore]
        public string KilometerstandDatum_Datum
        {
            get
            {
                if (m_KilometerstandDatum_DateTime != null)
                {
                    // Day first with literal dots; the date from Initialize comes out as
                    // 01.01.2000.
                    return m_KilometerstandDatum_DateTime.Value.ToString("dd.MM.yyyy");

                }
                else
                {
                    return null;
                }
            }
            set
            {
                // The same unanchored screen as the first-registration setter. A string of the
                // wrong shape is skipped quietly; one of the right shape with an impossible day or
                // month throws below.
                Regex r = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                // Input that does not match is ignored without an error, and so is a null value.
                if (value != null && r.IsMatch(value))
                {
                    DateTime erg = new DateTime();
                    erg = default(DateTime);
                    // The de-DE culture fixes day-first order, independent of the thread culture.
                    if(DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out erg))
                    {
                        m_KilometerstandDatum_DateTime = erg;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        /// <summary>
        /// Because IsNullable is false, a null usage element is left out of the XML instead of
        /// being written as nil.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "CampingKfzNutzung",IsNullable = false,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        public BT_CampingKfzNutzung CampingKfzNutzung
        {
            get 
            {
                return m_CampingKfzNutzung;
            }
            set 
            {
                m_CampingKfzNutzung = value;
            }
        }
        #endregion Property
        #region Methods
        /// <inheritdoc /> 
        public override void Initialize()
        {
            // These values go through the properties, so Baujahr = 1 runs the year check; the
            // weight and kilometre values are stored without checks.
            ZulaessigesGesamtgewicht = 1.99M;
            Baujahr = 1;
            // The dates are set through the DateTime properties and so skip BT_ST_Datum. They
            // serialize as 2000-01-01.
            ErsteZulassungAufDenVNOderHalter_DateTime = new DateTime(2000,1,1);
            Kilometerstand = 1;
            KilometerstandDatum_DateTime = new DateTime(2000,1,1);
            // Passing true makes the nested element run its own initialization as well.
            CampingKfzNutzung = new SYRIVO.Net.DM.Bipro.Fahrzeug.BT_CampingKfzNutzung(true);
        }
        #endregion Methods
    }
}
