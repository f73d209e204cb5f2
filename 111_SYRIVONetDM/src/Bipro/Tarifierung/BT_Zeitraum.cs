/*
 * Represents a period with an optional start and end for the tarifierung XML namespace. Each end
 * is stored once as a nullable DateTime and exposed three ways: a DateTime property, a yyyy-MM-dd
 * string that forms the serialised element, and a dd.MM.yyyy string parsed with German culture.
 * GetDauer derives whole years and months between the two ends, and GetJahre and GetMonate unwrap
 * it. SetBeratungsBeginn and SetBeratungsEnde instead build an end from a clock-time text on the
 * current date.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    /// <summary>
    /// Zeitraum
    /// </summary>
    [DataContract, Serializable, System.Xml.Serialization.XmlType(TypeName = "Zeitraum", Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public class BT_Zeitraum : BT_Objekt
    {
        #region Felder
        /// <summary>
        /// Sole storage for each end. Von, Von_Datum and Von_DateTime, and the Bis counterparts,
        /// all read and write these two fields.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<DateTime> m_Von_DateTime = null;
        [System.Xml.Serialization.XmlIgnore]
        private Nullable<DateTime> m_Bis_DateTime = null;
        #endregion

        #region Konstruktor
        public BT_Zeitraum() : base()
        {
        }
        public BT_Zeitraum(bool _initFlag) : base(_initFlag)
        {
            // Flag gesetzt
            if (_initFlag == true)
                // Initialisieren
                Initialize();
        }
        #endregion
        #region Properties (_DateTime)
        /// <summary>
        /// Unvalidated access that takes any DateTime or null. It is the only property that can
        /// clear the start back to null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Nullable<DateTime> Von_DateTime
        {
            get { return m_Von_DateTime; }
            set { m_Von_DateTime = value; }
        }
        #endregion
        #region Properties (String)
        /// <summary>
        /// The getter formats the date as yyyy-MM-dd, dropping any time of day. It returns null
        /// when no date is set, and with IsNullable = false that omits the element.
        /// </summary>
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Von", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public string Von
        {
            get
            {
                if (m_Von_DateTime.HasValue == true)
                {
                    DateTime value = m_Von_DateTime.Value;
                    return value.ToString("yyyy-MM-dd");
                }
                return null;
            }
            set
            {
                // Parameter nicht null
                if (value != null)
                {
                    // Gültigkeitsprüfung
                    BT_Exception objException;
                    if (BT_ST_Datum.IsValid(value, out objException) == false)
                        throw objException;
                    else
                    {
                        DateTime objDateTime = new DateTime();
                        if (DateTime.TryParse(value, out objDateTime) == true)
                        {
                            m_Von_DateTime = new Nullable<DateTime>(objDateTime);
                        }
                        else
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        /// <summary>
        /// Display form in dd.MM.yyyy, so 1 January 2000 reads as 01.01.2000; null when unset.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Von_Datum
        {
            get
            {
                if (m_Von_DateTime.HasValue == true)
                {
                    DateTime value = m_Von_DateTime.Value;
                    return value.ToString("dd.MM.yyyy");
                    
                }
                return null;
            }
            // A value that does not match the pattern, or null, is silently ignored and the date
            // stays as it was.
            set
            {
                Regex DateTimeRegex = new Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                // Regex
                if (value != null && DateTimeRegex.IsMatch(value) == true)
                {
                    // Umwandeln
                    DateTime objDateTime = new DateTime();
                    if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out objDateTime) == true)
                    {
                        m_Von_DateTime = new Nullable<DateTime>(objDateTime);
                    }
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));

                }
            }
        }
        #endregion
        #region Properties (_DateTime)
        /// <summary>
        /// Same role as Von_DateTime for the end, and likewise the only way to reset it to null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Nullable<DateTime> Bis_DateTime
        {
            get { return m_Bis_DateTime; }
            set { m_Bis_DateTime = value; }
        }
        #endregion
        #region Properties (String)
        [DataMember()]
        [System.Xml.Serialization.XmlElement(ElementName = "Bis", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public string Bis
        {
            get
            {
                if (m_Bis_DateTime.HasValue == true)
                {
                    DateTime value = m_Bis_DateTime.Value;
                    return value.ToString("yyyy-MM-dd");
                }
                return null;
            }
            set
            {
                // Parameter nicht null
                if (value != null)
                {
                    // Gültigkeitsprüfung
                    BT_Exception objException;
                    if (BT_ST_Datum.IsValid(value, out objException) == false)
                        throw objException;
                    else
                    {
                        DateTime objDateTime = new DateTime();
                        if (DateTime.TryParse(value, out objDateTime) == true)
                        {
                            m_Bis_DateTime = new Nullable<DateTime>(objDateTime);
                        }
                        else
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string Bis_Datum
        {
            get
            {
                if (m_Bis_DateTime.HasValue == true)
                {
                    DateTime value = m_Bis_DateTime.Value;
                    return value.ToString("dd.MM.yyyy");
                }
                return null;
            }
            // Same rules as Von_Datum: non-matching input and null are ignored.
            set
            {
                Regex DateTimeRegex = new Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                // Regex
                if (value != null && DateTimeRegex.IsMatch(value) == true)
                {
                    // Umwandeln
                    DateTime objDateTime = new DateTime();
                    if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out objDateTime) == true)
                    {
                        m_Bis_DateTime = new Nullable<DateTime>(objDateTime);
                    }
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));

                }
            }
        }
        #endregion
        #region Methoden

        /// <summary>
        /// Sets both ends to 1 January 2000, so a freshly initialised period has a duration of zero
        /// years and zero months.
        /// </summary>
        public override void Initialize()
        {
            Von_DateTime = new DateTime(2000, 1, 1);
            Bis_DateTime = new DateTime(2000, 1, 1);
        }
        /// <summary>
        /// Returns null unless both ends are set. Years and months are subtracted field by field,
        /// ignoring days, and a negative month difference borrows a year. From 15.11.2019 to
        /// 03.02.2021 the raw result is 2 years and 2 - 11 = -9 months, corrected to 1 year and 3
        /// months. A Bis before Von gives negative years, not null.
        /// </summary>
        public BT_Dauer GetDauer()
        {
            if (Von_DateTime != null)
                if (Bis_DateTime != null)
                {
                    BT_Dauer objDauer = new BT_Dauer();
                    objDauer.LaufzeitJahre = Bis_DateTime.Value.Year - Von_DateTime.Value.Year;
                    objDauer.LaufzeitMonate = Bis_DateTime.Value.Month - Von_DateTime.Value.Month;
                    if (objDauer.LaufzeitMonate.Value < 0)
                    {
                        objDauer.LaufzeitJahre -= 1;
                        objDauer.LaufzeitMonate += 12;
                    }
                    return objDauer;
                }
            return null;
        }
        /// <summary>
        /// Recomputes GetDauer on each call; null when either end is missing.
        /// </summary>
        public int? GetJahre()
        { 
            BT_Dauer objDauer = GetDauer();
            if (objDauer != null)
                return objDauer.LaufzeitJahre;
            else 
                return null;
        }
        /// <summary>
        /// Months left after the borrow in GetDauer, so the value is always between 0 and 11 when
        /// not null.
        /// </summary>
        public int? GetMonate()
        {
            BT_Dauer objDauer=GetDauer();
            if (objDauer != null)
                return objDauer.LaufzeitMonate;

            else
                return null;
        }
        /// <summary>
        /// Sets the start to the current date at the clock time given in _s, such as "14:30" or
        /// "14.30". The hour is the text before the first '.' or ':', the minutes are the two
        /// characters after the last one, and seconds come from DateTime.Now. For example, at
        /// 09:05:42 with "14:30", AddHours(14 - 9) gives 14:05:42 and AddMinutes(30 - 5) gives
        /// 14:30:42.
        /// </summary>
        public void SetBeratungsBeginn(string _s)
        {   
            DateTime value=DateTime.Now;
            char[] chars=new char[]{'.', ':'};
            try { 
                int hh;
                // A null _s, or text with no separator (IndexOfAny returns -1), makes this line
                // throw, and the catch returns with Von_DateTime unchanged. Non-numeric hour text
                // leaves hh at 0, so the hour becomes 0.
                int.TryParse(_s.Substring(0,_s.IndexOfAny(chars)),out hh); 
                Von_DateTime = value.AddHours(hh-value.Hour); 
            } catch (Exception) {return;}
            try { 
                int ss;
                // With fewer than two characters after the last separator, Substring throws and
                // the exception is swallowed. The hour has already been applied, but the minutes
                // stay those of DateTime.Now.
                int.TryParse(_s.Substring(_s.LastIndexOfAny(chars)+1,2),out ss); 
                Von_DateTime = Von_DateTime.Value.AddMinutes(ss-value.Minute); 
            } catch (Exception) {}
        }
        /// <summary>
        /// Same parsing and fallbacks as SetBeratungsBeginn, writing Bis_DateTime instead of
        /// Von_DateTime.
        /// </summary>
        public void SetBeratungsEnde(string _s)
    {   
        DateTime value=DateTime.Now;
        char[] chars=new char[]{'.', ':'};
        try { 
            int hh;
            int.TryParse(_s.Substring(0,_s.IndexOfAny(chars)),out hh); 
            Bis_DateTime = value.AddHours(hh - value.Hour); 
        } catch (Exception) {return;}
        try { 
            int ss;
            int.TryParse(_s.Substring(_s.LastIndexOfAny(chars)+1,2),out ss); 
            Bis_DateTime = Bis_DateTime.Value.AddMinutes(ss-value.Minute); 
        } catch (Exception) {}
    }
        #endregion
    }
}
