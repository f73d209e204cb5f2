/*
 * Holds the kranken Partnerdaten element, which adds to BT_ZusaetzlichePartnerdaten a
 * BeruecksichtigtAls and a Beihilfetraeger value, a Versichertennummer, three Beihilfesatz rates,
 * a child count, an end date, two flags and nested Uebertragungswerte and PPV objects. The end
 * date uses the same scheme as the BT_PPV dates: one DateTime? field with a yyyy-MM-dd string view
 * for the serializers and a dd.MM.yyyy view for display. VerbeamtungVorStichtag and
 * Brillengestellnummer hold no state here; they are forwarded to an extension object kept in the
 * inherited Erweiterung member, which the private PartnerdatenErweiterung getter creates or
 * converts on first use. The constructor called with true runs Initialize, which sets fixed values
 * and builds a PPV child and an Uebertragungswerte child.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
    /// <summary>
    /// The class can be serialized by XmlSerializer under the type name Partnerdaten and by
    /// DataContractSerializer. The two forwarded properties are XmlIgnore-d, so they are not
    /// serialized by this class.
    /// </summary>
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "Partnerdaten", Namespace = "http://www.bipro.net/namespace/kranken")]
    public class BT_Partnerdaten : BT_ZusaetzlichePartnerdaten
    {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_ST_ArtVPBeruecksichtigung? m_BeruecksichtigtAls;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_ST_Beihilfetraeger? m_Beihilfetraeger;
        
        /// <summary>
        /// This is a plain string; its setter has no length or format check.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_Versichertennummer;
        
        /// <summary>
        /// The three rate fields accept null without a check. Any new non-null value must pass
        /// BT_ST_Prozent.IsValid in its setter.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private decimal? m_BeihilfesatzAmbulant;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private decimal? m_BeihilfesatzStationaer;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private decimal? m_BeihilfesatzZahn;
        
        /// <summary>
        /// The value is stored as given, because the setter does no range check.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private int? m_AnzahlBeruecksichtigungsfaehigerKinder;
        
        /// <summary>
        /// This is the single store behind EndeAktiverDienst, EndeAktiverDienst_Datum and
        /// EndeAktiverDienst_DateTime.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private DateTime? m_EndeAktiverDienst_DateTime;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool? m_ErgaenzungWahlleistungen;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private bool? m_WiderspruchAbfrageFinanzbehoerden;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_Uebertragungswerte m_Uebertragungswerte;
        
        /// <summary>
        /// This holds the nested PPV element. It is null after the parameterless constructor and is
        /// left out of the XML while null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_PPV m_PPV;
        
        /// <summary>
        /// <para>BT_Partnerdaten</para>
        /// </summary>
        public BT_Partnerdaten()
        {
        }

        /// <summary>
        /// <para>BT_Partnerdaten</para>
        /// </summary>
        public BT_Partnerdaten(bool _initFlag) : 
                base(_initFlag)
        {
            // Passing true runs Initialize after the base constructor. Passing false, or using the
            // parameterless constructor, leaves the fields of this class null.
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="BeruecksichtigtAls",IsNullable=true, Namespace="http://www.bipro.net/namespace/kranken")]
        public BT_ST_ArtVPBeruecksichtigung? BeruecksichtigtAls
        {
            get
            {
                return this.m_BeruecksichtigtAls;
            }
            set
            {
                this.m_BeruecksichtigtAls = value;
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Beihilfetraeger",IsNullable=true, Namespace="http://www.bipro.net/namespace/kranken")]
        public BT_ST_Beihilfetraeger? Beihilfetraeger
        {
            get
            {
                return this.m_Beihilfetraeger;
            }
            set
            {
                this.m_Beihilfetraeger = value;
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Versichertennummer",IsNullable=false, Namespace="http://www.bipro.net/namespace/kranken")]
        public string Versichertennummer
        {
            get
            {
                return this.m_Versichertennummer;
            }
            set
            {
                this.m_Versichertennummer = value;
            }
        }
        
        
        /// <summary>
        /// BT_ValidAttribute with MinWert 0 only declares a limit for code that reads the
        /// attribute. The setter itself relies on BT_ST_Prozent.IsValid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="BeihilfesatzAmbulant",IsNullable=true, Namespace="http://www.bipro.net/namespace/kranken")]
        [BT_ValidAttribute(MinWert="0")]
        public decimal? BeihilfesatzAmbulant
        {
            get
            {
                return this.m_BeihilfesatzAmbulant;
            }
            set
            {
                // The check runs only when the value changes and is not null. For example,
                // assigning 1.99 while 1.99 is already stored skips the check, and assigning null
                // always succeeds and clears the rate.
                if (((this.m_BeihilfesatzAmbulant != value) 
                            && (value.HasValue && !BT_ST_Prozent.IsValid(value, out BT_Exception _Exception1))))
                {
                    // The throw comes before the assignment, so a rejected value leaves the
                    // previous rate in place.
                    throw _Exception1;
                }
                this.m_BeihilfesatzAmbulant = value;
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="BeihilfesatzStationaer",IsNullable=true, Namespace="http://www.bipro.net/namespace/kranken")]
        [BT_ValidAttribute(MinWert="0")]
        public decimal? BeihilfesatzStationaer
        {
            get
            {
                return this.m_BeihilfesatzStationaer;
            }
            set
            {
                // Same rule as BeihilfesatzAmbulant: an unchanged value or null skips
                // BT_ST_Prozent.IsValid, and a rejected value keeps the old rate.
                if (((this.m_BeihilfesatzStationaer != value) 
                            && (value.HasValue && !BT_ST_Prozent.IsValid(value, out BT_Exception _Exception1))))
                {
                    throw _Exception1;
                }
                this.m_BeihilfesatzStationaer = value;
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="BeihilfesatzZahn",IsNullable=true, Namespace="http://www.bipro.net/namespace/kranken")]
        [BT_ValidAttribute(MinWert="0")]
        public decimal? BeihilfesatzZahn
        {
            get
            {
                return this.m_BeihilfesatzZahn;
            }
            set
            {
                // Same rule again, applied to the dental rate.
                if (((this.m_BeihilfesatzZahn != value) 
                            && (value.HasValue && !BT_ST_Prozent.IsValid(value, out BT_Exception _Exception1))))
                {
                    throw _Exception1;
                }
                this.m_BeihilfesatzZahn = value;
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="AnzahlBeruecksichtigungsfaehigerKinder",IsNullable=true, Namespace="http://www.bipro.net/namespace/kranken")]
        public int? AnzahlBeruecksichtigungsfaehigerKinder
        {
            get
            {
                return this.m_AnzahlBeruecksichtigungsfaehigerKinder;
            }
            set
            {
                this.m_AnzahlBeruecksichtigungsfaehigerKinder = value;
            }
        }
        
        
        /// <summary>
        /// This gives unchecked access to the end date. It is the only way to clear it, because
        /// both string setters ignore null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DateTime? EndeAktiverDienst_DateTime
        {
            get
            {
                return this.m_EndeAktiverDienst_DateTime;
            }
            set
            {
                this.m_EndeAktiverDienst_DateTime = value;
            }
        }
        
        
        /// <summary>
        /// The date is serialized as yyyy-MM-dd, and the element is left out while no date is set.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="EndeAktiverDienst",IsNullable=false, Namespace="http://www.bipro.net/namespace/kranken")]
        public string EndeAktiverDienst
        {
            get
            {
                if (this.m_EndeAktiverDienst_DateTime.HasValue)
                {
                    return this.m_EndeAktiverDienst_DateTime.Value.ToString("yyyy-MM-dd");
                }
                return null;
            }
            set
            {
                if ((value != null))
                {
                    // The text is first checked by BT_ST_Datum.IsValid and then parsed with the
                    // thread culture. Either failure throws and leaves the stored date unchanged.
                    if ((!BT_ST_Datum.IsValid(value, out BT_Exception _Exception1)))
                    {
                        throw _Exception1;
                    }
                    DateTime _Local4 = default(DateTime);
                    if (DateTime.TryParse(value, out _Local4))
                    {
                        this.m_EndeAktiverDienst_DateTime = _Local4;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string EndeAktiverDienst_Datum
        {
            get
            {
                if (this.m_EndeAktiverDienst_DateTime.HasValue)
                {
                    return this.m_EndeAktiverDienst_DateTime.Value.ToString("dd.MM.yyyy");
                }
                return null;
            }
            set
            {
                System.Text.RegularExpressions.Regex _Regex = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
                // Text that does not match the pattern is ignored and the stored date stays as it
                // was. A null value is ignored as well.
                if (value != null && _Regex.IsMatch(value))
                {
                    DateTime _Local4 = default(DateTime);
                    // The de-DE culture makes the first number the day. Text that fits the pattern
                    // but is not a real date throws the FalschesDatumsFormat exception instead of
                    // being ignored.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _Local4))
                    {
                        this.m_EndeAktiverDienst_DateTime = _Local4;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="ErgaenzungWahlleistungen",IsNullable=true, Namespace="http://www.bipro.net/namespace/kranken")]
        public bool? ErgaenzungWahlleistungen
        {
            get
            {
                return this.m_ErgaenzungWahlleistungen;
            }
            set
            {
                this.m_ErgaenzungWahlleistungen = value;
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="WiderspruchAbfrageFinanzbehoerden",IsNullable=true, Namespace="http://www.bipro.net/namespace/kranken")]
        public bool? WiderspruchAbfrageFinanzbehoerden
        {
            get
            {
                return this.m_WiderspruchAbfrageFinanzbehoerden;
            }
            set
            {
                this.m_WiderspruchAbfrageFinanzbehoerden = value;
            }
        }
        
        
        /// <summary>
        /// Both child objects use IsNullable false, so while null they are omitted from the XML
        /// rather than written as nil.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Uebertragungswerte",IsNullable=false, Namespace="http://www.bipro.net/namespace/kranken")]
        public BT_Uebertragungswerte Uebertragungswerte
        {
            get
            {
                return this.m_Uebertragungswerte;
            }
            set
            {
                this.m_Uebertragungswerte = value;
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="PPV",IsNullable=false, Namespace="http://www.bipro.net/namespace/kranken")]
        public BT_PPV PPV
        {
            get
            {
                return this.m_PPV;
            }
            set
            {
                this.m_PPV = value;
            }
        }
        
        /// <summary>
        /// This resolves the extension object that stores VerbeamtungVorStichtag and
        /// Brillengestellnummer. Since it is private, XmlSerializer does not serialize it through
        /// this property.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Zendelio.Kranken.BT_PartnerdatenErweiterung PartnerdatenErweiterung
        {
            get
            {
                // Even a read has a side effect. A null Erweiterung is replaced by a new
                // BT_PartnerdatenErweiterung, so just reading VerbeamtungVorStichtag creates the
                // extension.
                if ((Erweiterung == null))
                {
                    Erweiterung = new SYRIVO.Net.DM.Zendelio.Kranken.BT_PartnerdatenErweiterung();
                }
                SYRIVO.Net.DM.Zendelio.Kranken.BT_PartnerdatenErweiterung _Local1 = (this.Erweiterung as SYRIVO.Net.DM.Zendelio.Kranken.BT_PartnerdatenErweiterung);
                // When Erweiterung holds some other type, the getter asks ErweiterungUmwandeln for
                // a BT_PartnerdatenErweiterung.
                if ((_Local1 == null))
                {
                    _Local1 = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Kranken.BT_PartnerdatenErweiterung>();
                }
                // If no instance of the right type can be obtained, a BT_Exception is thrown. Its
                // message is FalscheErweiterung formatted with the runtime type name of the
                // current Erweiterung.
                if ((_Local1 == null))
                {
                    string _Local2 = string.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, _Local2));
                }
                return _Local1;
            }
        }
        
        /// <summary>
        /// This property has no field of its own. Every get and set goes through
        /// PartnerdatenErweiterung and can throw its BT_Exception.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool? VerbeamtungVorStichtag
        {
            get
            {
                return this.PartnerdatenErweiterung.VerbeamtungVorStichtag;
            }
            set
            {
                this.PartnerdatenErweiterung.VerbeamtungVorStichtag = value;
            }
        }
        
        /// <summary>
        /// The 0 to 60 length limit is only declared through BT_ValidAttribute. The value is passed
        /// to the extension without a check here.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [BT_ValidAttribute(MaxLaenge="60", MinLaenge="0")]
        public string Brillengestellnummer
        {
            get
            {
                return this.PartnerdatenErweiterung.Brillengestellnummer;
            }
            set
            {
                this.PartnerdatenErweiterung.Brillengestellnummer = value;
            }
        }
        
        ///<summary>
        ///<para>[en]:</para>
        ///<para>Initializes the object.</para>
        ///<para>[de]:</para>
        ///<para>Initialisiert das Objekt.</para>
        ///</summary>
        public override void Initialize() 
        {
            // The values go through the public setters, so the three rates pass
            // BT_ST_Prozent.IsValid. The constructor called with true succeeds only if that check
            // accepts 1.99.
            this.Versichertennummer = "Test";
            this.BeihilfesatzAmbulant = 1.99M;
            this.BeihilfesatzStationaer = 1.99M;
            this.BeihilfesatzZahn = 1.99M;
            this.AnzahlBeruecksichtigungsfaehigerKinder = 1;
            // The date is set through the DateTime? property and so skips the string checks.
            this.EndeAktiverDienst_DateTime = new DateTime(2000, 1, 1);
            this.ErgaenzungWahlleistungen = false;
            this.WiderspruchAbfrageFinanzbehoerden = false;
            // PPV and Uebertragungswerte are built through their bool constructors with true.
            // VerbeamtungVorStichtag and Brillengestellnummer are not touched, so no extension
            // object is created here. BeruecksichtigtAls and Beihilfetraeger stay null.
            this.PPV = new BT_PPV(true);
            this.Uebertragungswerte = new BT_Uebertragungswerte(true);
        }
    }
}
