/*
 * Holds the Zendelio extension data for a sum insured or benefit, such as a sum factor, an
 * adjustment date, an allowance, upper limits and an object ID, and maps it to XML and data
 * contracts. SummenFaktor and ObjektID validate values before storing them. The other scalar
 * values are stored as given. The adjustment date is kept once as a nullable DateTime and exposed
 * as the raw value, as an ISO string used for serialization, and as a German dd.MM.yyyy string.
 * The bool constructor can fill the members with sample values through Initialize.
 */
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    using System.Text.RegularExpressions;
    using System;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.Global.Serialisierung;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Properties;

    [Serializable]
    [DataContract]
    [XmlType(TypeName="VersicherungssummeOderLeistungErweiterung", Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung") ]
    public class BT_VersicherungssummeOderLeistungErweiterung: BT_Erweiterung
    {
        #region Attribute

        [XmlIgnore]
        private decimal? m_SummenFaktor;

        /// <summary>
        /// Single store for the adjustment date, read and written by Anpassungsdatum_DateTime,
        /// Anpassungsdatum and Anpassungsdatum_Datum.
        /// </summary>
        [XmlIgnore]
        private DateTime? m_Anpassungsdatum_DateTime;

        [XmlIgnore]
        private decimal? m_FreiBetrag;

        [XmlIgnore]
        private BT_ST_BestattungVorsorgeVariante? m_BestattungVorsorgeVariante;

        [XmlIgnore]
        private bool? m_DynamikAusVoreinstellungen;

        [XmlIgnore]
        private string m_ObjektID;

        [XmlIgnore]
        private decimal? m_MaxWert;

        [XmlIgnore]
        private decimal? m_MaxWertDynamik;
        #endregion

        #region Konstruktoren
        
        public BT_VersicherungssummeOderLeistungErweiterung()
            : base()
        {
        }
        
        /// <summary>
        /// With _initFlag true, Initialize runs after the base constructor; otherwise all fields
        /// stay null.
        /// </summary>
        public BT_VersicherungssummeOderLeistungErweiterung(bool _initFlag)
        : base(_initFlag)
        {
            if (_initFlag)
            {
                Initialize();
            }
        }
        #endregion

        #region Eigenschaften

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "SummenFaktor", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_Valid(MinWert = "0")]
		public decimal? SummenFaktor
        {
            get { return m_SummenFaktor; }
            set
            {
                // The check is skipped when the value is unchanged, so writing the same value
                // twice cannot throw.
                if (m_SummenFaktor != value)
                {
                    BT_Exception outEx;
                    // Null is stored without checking; a non-null value must pass BT_ST_Prozent,
                    // and on failure the exception is thrown and the old factor is kept.
                    if (value != null && !BT_ST_Prozent.IsValid(value, out outEx))
                        throw outEx;
                    m_SummenFaktor = value;
                }
            }
        }

        /// <summary>
        /// Ein Zeitpunkt
        /// Hier: Anpassungsdatum</summary>
        [XmlIgnore]
        public DateTime? Anpassungsdatum_DateTime
        {
            get { return m_Anpassungsdatum_DateTime; }
            set { m_Anpassungsdatum_DateTime = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "Anpassungsdatum", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        public string Anpassungsdatum
        {
            // Gives the ISO form written to XML, for example "2000-01-01", or null when no date is
            // set.
            get
            {
                if (m_Anpassungsdatum_DateTime != null)
                {
                    DateTime value = (DateTime)m_Anpassungsdatum_DateTime;
                    return value.ToString(@"yyyy-MM-dd");
                }
                return null;
            }
            set
            {
                // Null leaves the stored date untouched; only Anpassungsdatum_DateTime can clear
                // it.
                if (value != null)
                {
                    BT_Exception outEx;
                    if (!BT_ST_Datum.IsValid(value, out outEx))
                        throw outEx;

                    DateTime outDate = new DateTime();
                    // Parsing uses the current culture after the BT_ST_Datum check passes; if
                    // parsing fails, a FalschesDatumsFormat error is thrown.
                    if (DateTime.TryParse(value, out outDate))
                    {
                        m_Anpassungsdatum_DateTime = outDate;
                    }
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                }
            }            
        }

        /// <summary>
        /// Ein Zeitpunkt
        /// Hier: Anpassungsdatum</summary>
        [XmlIgnore]
        public string Anpassungsdatum_Datum
        {
            // Same date in German order, for example "01.01.2000".
            get
            {
                if (m_Anpassungsdatum_DateTime != null)
                {
                    DateTime value = (DateTime)m_Anpassungsdatum_DateTime;
                    return value.ToString(@"dd.MM.yyyy");
                }
                return null;
            }
            set
            {
                Regex myRegex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");

                // A null or non-matching string is ignored without error, so a bad input keeps the
                // earlier date; only a match that de-DE parsing rejects throws.
                if ((value != null) && myRegex.IsMatch(value))
                {
                    DateTime outDate = new DateTime();
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out outDate))
                    {
                        m_Anpassungsdatum_DateTime = outDate;
                    }
                    else
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                }
            }            
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "FreiBetrag", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
		public decimal? FreiBetrag
        {
            get { return m_FreiBetrag; }
            set { m_FreiBetrag = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "BestattungVorsorgeVariante", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
		public BT_ST_BestattungVorsorgeVariante? BestattungVorsorgeVariante
        {
            get { return m_BestattungVorsorgeVariante; }
            set { m_BestattungVorsorgeVariante = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "DynamikAusVoreinstellungen", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
		public bool? DynamikAusVoreinstellungen
        {
            get { return m_DynamikAusVoreinstellungen; }
            set { m_DynamikAusVoreinstellungen = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "ObjektID", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
        [BT_Valid(MinLaenge = "1")]
		public string ObjektID
        {
            get { return m_ObjektID; }
            set
            {
                // Same rule as SummenFaktor: null clears without checking, and a changed non-null
                // value must pass BT_ST_ID or it throws before assignment.
                if (m_ObjektID != value)
                {
                    BT_Exception outEx;
                    if (value != null && !BT_ST_ID.IsValid(value, out outEx))
                        throw outEx;
                    m_ObjektID = value;
                }
            }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "MaxWert", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
		public decimal? MaxWert
        {
            get { return m_MaxWert; }
            set { m_MaxWert = value; }
        }

        [DataMember(IsRequired = false)]
        [XmlElement(ElementName = "MaxWertDynamik", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-tarifierung")]
		public decimal? MaxWertDynamik
        {
            get { return m_MaxWertDynamik; }
            set { m_MaxWertDynamik = value; }
        }


        #endregion

        #region Methoden

        /// <summary>
        /// Sets sample values through the properties, so 1.99 must pass BT_ST_Prozent and "Test"
        /// must pass BT_ST_ID, or construction with true throws. BestattungVorsorgeVariante is not
        /// set here and stays null.
        /// </summary>
        public override void Initialize()
        {
            SummenFaktor = (decimal)1.99;
            Anpassungsdatum_DateTime = new System.DateTime(2000, 1, 1);
            FreiBetrag = (decimal)1.99;
            DynamikAusVoreinstellungen = false;
            ObjektID = "Test";
            MaxWert = (decimal)1.99;
            MaxWertDynamik = (decimal)1.99;
        }

        #endregion
    }
}
