/*
 * Holds a non-negative percentage value together with a kind, a frequency, a category, a flag and
 * a start and end date, all serialized to XML and data contracts. Each date lives in one nullable
 * DateTime field and is exposed in three ways: a DateTime property that is not serialized, a
 * serialized string in yyyy-MM-dd form, and a dd.MM.yyyy string. Writing any one of the three
 * changes what the other two return. The two string setters validate and parse their input, but
 * they differ in how they treat null and input that does not match.
 */
using System;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using global::SYRIVO.Net.Global.Meldung;
using global::SYRIVO.Net.Global.Serialisierung;
using global::SYRIVO.Net.Global;
using global::SYRIVO.Net.DB;
using global::SYRIVO.Net.DM.Schnittstelle;
using global::System.Data;

 

/// <summary>
/// SYRIVO Klasse Dynamik
///					Die Componente BT_Dynamik enhält alle Datenfelder, welche Anpassungen von 
///					Zahlungen und Leistungen definieren
/// </summary>

using global::SYRIVO.Net.DM.Bipro.Datentypen;
using global::SYRIVO.Net.DM.Bipro.Allgemein;


namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Dynamik", Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public class BT_Dynamik : BT_Objekt
    {

        

        #region Attribute


        [XmlIgnore]
        private BT_EnumDynamikBasis m_ArtID;

        [XmlIgnore]
        private BT_EnumFrequenzBasis m_Frequenz;

        [XmlIgnore]
        private Nullable<System.Decimal> m_Wert;

        [XmlIgnore]
        private Nullable<System.DateTime> m_Beginn_DateTime;

        [XmlIgnore]
        private Nullable<System.DateTime> m_Ablauf_DateTime;

        [XmlIgnore]
        private Nullable<BT_ST_DynamikKategorieID> m_KategorieID;

        [XmlIgnore]
        private Nullable<bool> m_Hochrechnung;


        #endregion Attribute



        #region Kontruktoren / Destruktoren 

        

        public BT_Dynamik()
        {
        }

        /// <summary>
        /// Passing true also applies the defaults from Initialize, while the parameterless
        /// constructor leaves every field at its default.
        /// </summary>
        public BT_Dynamik(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag)
                Initialize();
        }

        #endregion Kontruktoren / Destruktoren

        #region Properties

        [DataMember()]
        [XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_EnumDynamikBasis ArtID
        {
            get { return m_ArtID; }
            set { m_ArtID = value; }

        }

        [DataMember()]
        [XmlElement(ElementName = "Frequenz", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_EnumFrequenzBasis Frequenz
        {
            get { return m_Frequenz; }
            set { m_Frequenz = value; }

        }

        [DataMember()]
        [XmlElement(ElementName = "Wert", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        [BT_Valid(MinWert = "0")]
        public Nullable<System.Decimal> Wert
        {
            get { return m_Wert; }
            // BT_ST_Prozent validates only a changed, non-null value, so null is always accepted
            // and a rejected value keeps the old one.
            set
            {
                BT_Exception ex;

                if (m_Wert != value
                    && value != null
                    && !BT_ST_Prozent.IsValid(value, out ex))   throw ex;

                m_Wert = value;
                
            }
        }

        

        /// <summary>
        /// Gives direct access to the begin date with no validation. Neither XML nor data-contract
        /// serialization sees it, because the Beginn string carries the value instead.
        /// </summary>
        [XmlIgnore]
        public Nullable<System.DateTime> Beginn_DateTime
        {
            get { return m_Beginn_DateTime; }
            set { m_Beginn_DateTime = value; }
        }

        /// <summary>
        /// Because IsNullable is false, XmlSerializer omits the element when the date is null
        /// instead of writing a nil element.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Beginn", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public string Beginn
        {
            get
            {
                if (m_Beginn_DateTime != null)
                {
                    return m_Beginn_DateTime.Value.ToString("yyyy-MM-dd");
                }
                else
                {
                    return null;
                }
                
            }

            // A null value is ignored and keeps the current date, unlike Beginn_Datum, where null
            // clears it. Non-null input must pass BT_ST_Datum and then DateTime.TryParse under the
            // current thread culture, and either failure throws a BT_Exception and leaves the date
            // unchanged.
            set
            {
                if(value != null)
                {
                    BT_Exception ex;
                    if (!BT_ST_Datum.IsValid(value, out ex)) throw ex;

                    System.DateTime pR;
                    if (System.DateTime.TryParse(value, out pR))
                        m_Beginn_DateTime = pR;
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                }
            }

        }



        /// <summary>
        /// Display form of the same date, so 1 January 2000 reads as 01.01.2000.
        /// </summary>
        [XmlIgnore]
        public string Beginn_Datum
        {
            get
            {
                if (m_Beginn_DateTime != null)
                {
                    return m_Beginn_DateTime.Value.ToString("dd.MM.yyyy");
                }
                else
                {
                    return null;
                }

            }

            set
            {
                // In the pattern, "." matches any character and the match is not anchored. Input
                // that does not match is ignored without an error, and the date keeps its previous
                // value. A null value clears the date.
                if (value == null) { m_Beginn_DateTime = null; return; }
                Regex rx = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");

                // 05.13.2021 matches the pattern, then fails to parse under de-DE and throws.
                // 2021-05-12 does not match, so it is ignored without an error.
                if (rx.IsMatch(value))
                {
                    System.DateTime pR;
                    // Parsed with the German culture, so day and month are read in that order.
                    if (System.DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out pR))
                        m_Beginn_DateTime = pR;
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                }
            }

        }


        /// <summary>
        /// Gives direct access to the end date with no validation and is not serialized, because
        /// the Ablauf string carries the value instead.
        /// </summary>
        [XmlIgnore]
        public Nullable<System.DateTime> Ablauf_DateTime
        {
            get { return m_Ablauf_DateTime; }
            set { m_Ablauf_DateTime = value; }
        }

        [DataMember()]
        [XmlElement(ElementName = "Ablauf", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public string Ablauf
        {
            get
            {
                if (m_Ablauf_DateTime != null)
                {
                    return m_Ablauf_DateTime.Value.ToString("yyyy-MM-dd");
                }
                else
                {
                    return null;
                }

            }

            // Follows the same rules as the Beginn setter, applied to the end date: null is
            // ignored, and invalid input throws a BT_Exception.
            set
            {
                if(value != null)
                {
                    BT_Exception ex;
                    if (!BT_ST_Datum.IsValid(value, out ex)) throw ex;

                    System.DateTime pR;
                    if (System.DateTime.TryParse(value, out pR))
                        m_Ablauf_DateTime = pR;
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                }
            }

        }

        [XmlIgnore]
        public string Ablauf_Datum
        {
            get
            {
                if (m_Ablauf_DateTime != null)
                {
                    return m_Ablauf_DateTime.Value.ToString("dd.MM.yyyy");
                }
                else
                {
                    return null;
                }

            }

            // Uses the same unanchored pattern and de-DE parse as Beginn_Datum, applied to the end
            // date. For example, 31.12.2021 becomes 31 December 2021, and null clears the date.
            set
            {
                if (value == null) { m_Ablauf_DateTime = null; return; }
                Regex rx = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");

                if (rx.IsMatch(value))
                {
                    System.DateTime pR;
                    if (System.DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out pR))
                        m_Ablauf_DateTime = pR;
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                }
            }

        }

        [DataMember()]
        [XmlElement(ElementName = "KategorieID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public Nullable<BT_ST_DynamikKategorieID> KategorieID
        {
            get { return m_KategorieID; }
            set { m_KategorieID = value; }

        }

        [DataMember()]
        [XmlElement(ElementName = "Hochrechnung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public Nullable<bool> Hochrechnung
        {
            get { return m_Hochrechnung; }
            set { m_Hochrechnung = value; }

        }

        #endregion Properties


        #region Methoden
        

        /// <summary>
        /// Fills Wert, both dates and Hochrechnung, and leaves ArtID, Frequenz and KategorieID
        /// untouched. Wert goes through its validating setter, while the dates are set through the
        /// DateTime properties and so skip the string checks. Afterwards, Beginn and Ablauf both
        /// read 2000-01-01 and their display forms read 01.01.2000.
        /// </summary>
        public override void Initialize()
        {
            Wert = 1.99m;
            Beginn_DateTime = new DateTime(2000, 1, 1);
            Ablauf_DateTime = new DateTime(2000, 1, 1);
            Hochrechnung = false;
        }

        #endregion Methoden

        


    } // ende Klasse BT_Dynamik {...

    

} // ende Namespace ... Bipro.Tarifierung
