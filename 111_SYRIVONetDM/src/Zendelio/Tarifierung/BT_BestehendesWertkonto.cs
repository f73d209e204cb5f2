/*
 * Holds the facts on an existing value account: employee count, type of reinsurance, agreement
 * date, two yes/no flags and a nested BT_InformationArbeitnehmer object, all serialisable for both
 * XML and data contracts. The agreement date is kept once in m_DatumVereinbarung_DateTime and
 * offered three ways: as a raw nullable DateTime, as a "yyyy-MM-dd" string that is the one
 * serialised, and as a "dd.MM.yyyy" string for input and display. All three setters write that
 * same field. Only ArtRueckdeckung and the two date strings check their input, throwing
 * BT_Exception. The constructor taking true runs Initialize after the base constructor and so
 * fills demo values, including the nested object.
 */
using System;
using System.Text.RegularExpressions;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;


namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
    /// <summary>
    /// Fachliche Klärung der Auswahl eines bestehendem Wertkontos.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType( TypeName = "BestehendesWertkonto", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
    public class BT_BestehendesWertkonto : BT_Objekt  
    {
        /// <summary>
        /// Attribut Anzahl Mitarbeiter.
        /// </summary>
        [XmlIgnore]
        private System.Nullable<int> m_AnzahlMitarbeiter;
        
        /// <summary>
        /// Free text for the type of reinsurance; it is written only through ArtRueckdeckung, whose
        /// setter runs the BT_ST_Text030 check.
        /// </summary>
        [XmlIgnore]
        private string m_ArtRueckdeckung;
        
        /// <summary>
        /// Attribut für Vorhanden Wert.
        /// </summary>
        [XmlIgnore]
        private System.Nullable<System.DateTime> m_DatumVereinbarung_DateTime;
        
        /// <summary>
        /// Attribut Radiobutton für Ja/Nein Entscheidung
        /// </summary>
        [XmlIgnore]
        private System.Nullable<bool> m_RueckdeckungAltersteilzeit;
        
        /// <summary>
        /// Attribut Radiobutton für Ja/Nein Entscheidung
        /// </summary>
        [XmlIgnore]
        private System.Nullable<bool> m_VereinbarungAltersteilzeit;
        
        /// <summary>
        /// Ebene Aggregationsbeziehung.
        /// </summary>
        [XmlIgnore]
        private SYRIVO.Net.DM.Zendelio.Tarifierung.BT_InformationArbeitnehmer m_InformationArbeitnehmer;
        
         ///<summary>
         /// Default Constructor. Tries to be minimalistic.
         ///</summary>
        public BT_BestehendesWertkonto()
                : base()
        {
        }

        /// <summary>
        /// Constructor with InitalizeFlag
        /// </summary>
        public  BT_BestehendesWertkonto(bool _initFlag): base(_initFlag)
        {
            // The base constructor has already run with the same flag by this point; the
            // parameterless constructor never calls Initialize and leaves every field null.
            if (_initFlag)
                {
                   Initialize();
                }
        } //BT_BestehendesWertkonto 

        #region Eigenschaften

        /// <summary>
        /// Serialisierbare Eigenschaft Anzahl Mitarbeiter.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "AnzahlMitarbeiter", IsNullable = true
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        public  System.Nullable<int> AnzahlMitarbeiter
        {
        get
         {             
             return m_AnzahlMitarbeiter;
         }    
        set
         {
             m_AnzahlMitarbeiter=value;
         }
        } //AnzahlMitarbeiter

        /// <summary>
        /// The BT_Valid attribute declares a length from 0 to 30 characters, while the setter
        /// enforces its rule through BT_ST_Text030.IsValid.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "ArtRueckdeckung", IsNullable = false
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        [BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
        public string ArtRueckdeckung
        {
        get
         {
             return m_ArtRueckdeckung;
         }
        set
         {
            BT_Exception meldung;
            // Validation is skipped when the value equals the current one or is null, so null can
            // always be assigned to clear the field and reassigning the stored text never throws.
            if (m_ArtRueckdeckung != value && value != null && !BT_ST_Text030.IsValid(value, out meldung))
            {
                // The validator's exception is thrown before the assignment, so a rejected value
                // leaves the old text in place.
                throw meldung;
            }
            m_ArtRueckdeckung=value;
         }
        } //ArtRueckdeckung

        /// <summary>
        /// Interne Eigenschaft:  Für nicht serialisierbare Datentypen, die für das Business-Framework benötigt werden.
        /// </summary>
        [XmlIgnore]
        public System.Nullable<System.DateTime> DatumVereinbarung_DateTime
        {
        get
         {
             return m_DatumVereinbarung_DateTime;
         }
        set
         {
             m_DatumVereinbarung_DateTime=value;
         }
        } //DatumVereinbarung_DateTime

        /// <summary>
        /// Serialisierbare Eigenschaft für Vorhanden Wert.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "DatumVereinbarung", IsNullable = false
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        public string DatumVereinbarung
        {
        get
         {
             // With no date stored the getter returns null, and because IsNullable is false the
             // XmlSerializer then omits the element; a stored 1 January 2000 becomes "2000-01-01".
             if(m_DatumVereinbarung_DateTime.HasValue)
                {
                    return m_DatumVereinbarung_DateTime.Value.ToString("yyyy-MM-dd"); 
                }
                return null;
         }    
           set
            {
                // Null is ignored rather than clearing the date, so a stored date can be removed
                // only through DatumVereinbarung_DateTime.
                if(value != null)
                {
                    BT_Exception meldung;
                    // BT_ST_Datum decides first whether the text is acceptable, and its exception
                    // is thrown unchanged.
                    if (!BT_ST_Datum.IsValid(value, out meldung))
                    {
                        throw meldung;
                    }
                    DateTime outDateTime = new DateTime();
                    // This TryParse overload reads the text with the current thread culture,
                    // unlike DatumVereinbarung_Datum, which fixes de-DE.
                    if (DateTime.TryParse(value, out outDateTime))
                    {
                        m_DatumVereinbarung_DateTime = outDateTime;
                    }
                    else
                    {
                        // Reached when BT_ST_Datum accepts text that TryParse still cannot read;
                        // the stored date stays unchanged.
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        } //DatumVereinbarung

        /// <summary>
        /// Interne Eigenschaft für Vorhanden Wert.
        /// </summary>
        [XmlIgnore]
        public string DatumVereinbarung_Datum
        {
        get
         {
             if(m_DatumVereinbarung_DateTime.HasValue)
             {
                // Display form with day first, so 1 January 2000 gives "01.01.2000".
                return m_DatumVereinbarung_DateTime.Value.ToString("dd.MM.yyyy"); 
            }
            return null;
         }
        set
            {
                // Non-matching text and null are ignored silently, keeping the old date.
                Regex regEx = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                // The pattern needs two digits, any character, two digits, any character and four
                // digits somewhere in the text, so "15.03.2021" passes on to parsing.
                if ((value != null) && regEx.IsMatch(value))
                {
                    
                    DateTime outDateTime = new DateTime();
                    // Parsing with de-DE reads the first number as the day, so "15.03.2021"
                    // becomes 15 March 2021 whatever culture the thread uses.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out outDateTime))
                    {
                        m_DatumVereinbarung_DateTime = outDateTime;
                    }
                    else
                    {
                        // Text that fits the pattern but is no real date, such as "31.02.2021",
                        // fails TryParse and throws here instead of being ignored.
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        } //DatumVereinbarung_Datum

        /// <summary>
        /// Serialisierbare Eigenschaft Radiobutton für Ja/Nein Entscheidung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "RueckdeckungAltersteilzeit", IsNullable = true
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        public  System.Nullable<bool> RueckdeckungAltersteilzeit
        {
        get
         {             
             return m_RueckdeckungAltersteilzeit;
         }    
        set
         {
             m_RueckdeckungAltersteilzeit=value;
         }
        } //RueckdeckungAltersteilzeit

        /// <summary>
        /// Serialisierbare Eigenschaft Radiobutton für Ja/Nein Entscheidung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VereinbarungAltersteilzeit", IsNullable = true
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        public  System.Nullable<bool> VereinbarungAltersteilzeit
        {
        get
         {             
             return m_VereinbarungAltersteilzeit;
         }    
        set
         {
             m_VereinbarungAltersteilzeit=value;
         }
        } //VereinbarungAltersteilzeit

        /// <summary>
        /// Serialisierbare Eigenschaft Ebene Aggregationsbeziehung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "InformationArbeitnehmer", IsNullable = false
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        [BT_NichtOeffentlich]
        public BT_InformationArbeitnehmer InformationArbeitnehmer
        {
        get
         {             
             return m_InformationArbeitnehmer;
         }    
        set
         {
             m_InformationArbeitnehmer=value;
         }
        } //InformationArbeitnehmer

        #endregion

        /// <summary>
        /// Operation für die Erzeugung reiner Demodaten.
        /// </summary>
        public override void Initialize( )
        {
            // Demo values only; ArtRueckdeckung goes through its setter, so "Test" is checked by
            // BT_ST_Text030, while the date is set through the DateTime property and skips the
            // string checks.
            this.AnzahlMitarbeiter= 1;
            this.ArtRueckdeckung="Test";
            this.DatumVereinbarung_DateTime= new System.DateTime( 2000 , 1 , 1 )  ;
            this.RueckdeckungAltersteilzeit= false;
            this.VereinbarungAltersteilzeit= false;
            // The nested employee information is built with its flag set to true, so its
            // initialising constructor is used.
            this.InformationArbeitnehmer= new SYRIVO.Net.DM.Zendelio.Tarifierung.BT_InformationArbeitnehmer(true);
        } //Initialize

    } // BT_BestehendesWertkonto
} // SYRIVO.Net.DM.Zendelio.Tarifierung
