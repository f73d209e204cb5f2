/*
 * Holds one Versorgungsbaustein: its kind, payout period, currency, a value, a care level, two
 * weighted values, a description and a BuArtID. The money setters check non-null values with
 * BT_ST_Betrag, and the description setter uses BT_ST_Text100. On rejection they throw the
 * validator's exception and keep the old value. SetWert turns text into Wert, choosing the number
 * culture from the separator it finds. IstLebenBaustein and IstUnfallBaustein group ArtID values
 * into two sets.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
    /// <summary>
    /// Klasse:  Versorgungsbaustein
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Versorgungsbaustein", Namespace = "http://www.bipro.net/namespace/analyse")]
    public class BT_Versorgungsbaustein : BT_Objekt
    {
        /// <summary>
        /// member variable for the ArtID property
        /// </summary>	
        [XmlIgnore]
        private BT_ST_Versorgungsart? m_ArtID;

        /// <summary>
        /// member variable for the Auszahlungsweise property
        /// </summary>	
        [XmlIgnore]
        private BT_ST_Zahlungsweise? m_Auszahlungsweise;

        /// <summary>
        /// member variable for the Waehrung property
        /// </summary>	
        [XmlIgnore]
        private BT_ST_Waehrungsschluessel? m_Waehrung;

        /// <summary>
        /// member variable for the Wert property
        /// </summary>	
        [XmlIgnore]
        private Decimal? m_Wert;

        /// <summary>
        /// member variable for the Pflegestufe property
        /// </summary>	
        [XmlIgnore]
        private Int32? m_Pflegestufe;

        /// <summary>
        /// member variable for the GewichteterWertHeute property
        /// </summary>	
        [XmlIgnore]
        private Decimal? m_GewichteterWertHeute;

        /// <summary>
        /// member variable for the GewichteterWertRentenBeginn property
        /// </summary>	
        [XmlIgnore]
        private Decimal? m_GewichteterWertRentenBeginn;

        /// <summary>
        /// member variable for the Beschreibung property
        /// </summary>	
        [XmlIgnore]
        private string m_Beschreibung;

        /// <summary>
        /// member variable for the BuArtID property
        /// </summary>	
        [XmlIgnore]
        private BT_ST_BuArtID? m_BuArtID;

        /// <summary>
        /// Ctor
        /// </summary>
        public BT_Versorgungsbaustein()
            : base()
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="_initFlag">Objekt mit Default-Werten initialisiern</param>
        public BT_Versorgungsbaustein(bool _initFlag)
            : base(_initFlag)
        {
            // As in the other model classes, the base constructor runs first with the flag, then
            // Initialize sets this class's sample values.
            if (_initFlag == true)
            {
                Initialize();
            }
        }

        /// <summary>
        /// Gets or sets the ArtID property.
        /// </summary>	
        [DataMember()]
        [XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_ST_Versorgungsart? ArtID
        {
            get
            {
                return m_ArtID;
            }
            set
            {
                m_ArtID = value;
            }
        }

        /// <summary>
        /// Gets or sets the Auszahlungsweise property.
        /// </summary>	
        [DataMember()]
        [XmlElement(ElementName = "Auszahlungsweise", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_ST_Zahlungsweise? Auszahlungsweise
        {
            get
            {
                return m_Auszahlungsweise;
            }
            set
            {
                m_Auszahlungsweise = value;
            }
        }

        /// <summary>
        /// Gets or sets the Waehrung property.
        /// </summary>	
        [DataMember()]
        [XmlElement(ElementName = "Waehrung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_ST_Waehrungsschluessel? Waehrung
        {
            get
            {
                return m_Waehrung;
            }
            set
            {
                m_Waehrung = value;
            }
        }

        /// <summary>
        /// Gets or sets the Wert property.
        /// </summary>	
        [DataMember()]
        [XmlElement(ElementName = "Wert", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        [BT_ValidAttribute(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public Decimal? Wert
        {
            get
            {
                return m_Wert;
            }
            set
            {
                Global.Meldung.BT_Exception exc;
                // Validation runs only when the value changes and is non-null; null clears the
                // field unchecked. GewichteterWertHeute and GewichteterWertRentenBeginn follow the
                // same pattern.
                if (m_Wert != value)
                {
                    if (value.HasValue)
                    {
                        if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out exc))
                        {
                            throw exc; // throws BT_Exception
                        }
                    }
                    m_Wert = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Pflegestufe property.
        /// </summary>	
        [DataMember()]
        [XmlElement(ElementName = "Pflegestufe", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public Int32? Pflegestufe
        {
            get
            {
                return m_Pflegestufe;
            }
            set
            {
                m_Pflegestufe = value;
            }
        }

        /// <summary>
        /// Gets or sets the GewichteterWertHeute property.
        /// </summary>	
        [DataMember()]
        [XmlElement(ElementName = "GewichteterWertHeute", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        [BT_ValidAttribute(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public Decimal? GewichteterWertHeute
        {
            get
            {
                return m_GewichteterWertHeute;
            }
            set
            {
                Global.Meldung.BT_Exception exc;
                if (m_GewichteterWertHeute != value)
                {
                    if (value.HasValue)
                    {
                        if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out exc))
                        {
                            throw exc; // throws BT_Exception
                        }
                    }
                    m_GewichteterWertHeute = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the GewichteterWertRentenBeginn property.
        /// </summary>	
        [DataMember()]
        [XmlElement(ElementName = "GewichteterWertRentenBeginn", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        [BT_ValidAttribute(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
        public Decimal? GewichteterWertRentenBeginn
        {
            get
            {
                return m_GewichteterWertRentenBeginn;
            }
            set
            {
                Global.Meldung.BT_Exception exc;
                if (m_GewichteterWertRentenBeginn != value)
                {
                    if (value.HasValue)
                    {
                        if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out exc))
                        {
                            throw exc; // throws BT_Exception
                        }
                    }
                    m_GewichteterWertRentenBeginn = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Beschreibung property.
        /// </summary>	
        [DataMember()]
        [XmlElement(ElementName = "Beschreibung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        [BT_ValidAttribute(MaxLaenge = "100", MinLaenge = "0")]
        public string Beschreibung
        {
            get
            {
                return m_Beschreibung;
            }
            set
            {
                Global.Meldung.BT_Exception exc;
                // The check that actually runs is BT_ST_Text100.IsValid. Null is stored unchecked,
                // and because of IsNullable false, XmlSerializer leaves the element out rather
                // than writing it as nil.
                if (m_Beschreibung != value)
                {
                    if (value != null)
                    {
                        if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text100.IsValid(value, out exc))
                        {
                            throw exc; // throws BT_Exception
                        }
                    }

                    m_Beschreibung = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the BuArtID property.
        /// </summary>	
        [DataMember()]
        [XmlElement(ElementName = "BuArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_ST_BuArtID? BuArtID
        {
            get
            {
                return m_BuArtID;
            }
            set
            {
                m_BuArtID = value;
            }
        }

        /// <summary>
        /// Setup der Member (Zwingend erforderlich!)
        /// </summary>
        public override void Initialize()
        { // Properties & Member
            // Values go through the setters and their validators. ArtID, Auszahlungsweise,
            // Waehrung and BuArtID stay unset.
            Wert = 1.99m;
            Pflegestufe = 1;
            GewichteterWertHeute = 1.99m;
            GewichteterWertRentenBeginn = 1.99m;
            Beschreibung = "Test";
        }

        public void SetWert(string _s)
        {
            // Only a decimal point is allowed: no sign, thousands separator or surrounding
            // whitespace, so "-5" or " 5" fail to parse.
            NumberStyles num_style = NumberStyles.AllowDecimalPoint;

            // A dot selects en-US and a comma selects de-DE. With neither, the culture stays null
            // and TryParse uses the current culture. Example: "1234.56" and "1234,56" both give
            // 1234.56, but "1.234,56" picks en-US, where the comma is not allowed, and fails. A
            // null argument throws at Contains.
            CultureInfo culture = null;
            if (_s.Contains("."))
                culture = CultureInfo.CreateSpecificCulture("en-US");
            else if (_s.Contains(","))
                culture = CultureInfo.CreateSpecificCulture("de-DE");
            decimal value;
            bool ok = decimal.TryParse(_s, num_style, culture, out value);
            // A failed parse clears Wert to null instead of keeping the previous value. A parsed
            // value still passes through the Wert setter and can throw there.
            if (ok)
                Wert = value;
            else
                Wert = null;
        }

        public bool IstLebenBaustein()
        {
            // A null ArtID matches none of the comparisons, so both category checks return false
            // for it.
            if (ArtID == BT_ST_Versorgungsart.Alter || ArtID == BT_ST_Versorgungsart.Berufsunfaehigkeit || ArtID == BT_ST_Versorgungsart.Tod)
                return true;
            return false;
        }

        public bool IstUnfallBaustein()
        {
            if (ArtID == BT_ST_Versorgungsart.Unfall || ArtID == BT_ST_Versorgungsart.UnfallHoechst || ArtID == BT_ST_Versorgungsart.UnfallTod)
                return true;
            return false;
        }
    }
}
