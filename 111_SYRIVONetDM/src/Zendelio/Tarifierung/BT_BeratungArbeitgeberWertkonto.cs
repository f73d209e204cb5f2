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
    /// Fachliche Kl&#228;rung von Wertkontomodellen, die anstelle einer Beratungsanfrage &#252;bermittelt werden.&#xD;
    /// Relevante Best&#228;nde:&#xD;
    /// &#8226; Entweder neu aufzubauendes Wertkonto &#8211; siehe Package ArtDesAnsparens
    /// &#8226; Oder bestehendes Wertkonto &#8211; siehe Package BestehendesWertkonto.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType( TypeName = "BeratungArbeitgeberWertkonto", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
    public class BT_BeratungArbeitgeberWertkonto : BT_BeratungArbeitgeber  
    {
        /// <summary>
        /// Attribut Radiobutton für Ja/Nein Entscheidung
        /// </summary>
        [XmlIgnore]
        private System.Nullable<bool> m_BestehendeVereinbarungBezuschussen;
        
        /// <summary>
        /// Attribut für Vorhanden Wert.
        /// </summary>
        [XmlIgnore]
        private System.Nullable<System.DateTime> m_DatumTreuhandvertrag_DateTime;
        
        /// <summary>
        /// Attribut Radiobutton für Ja/Nein Entscheidung
        /// </summary>
        [XmlIgnore]
        private System.Nullable<bool> m_UebertragungBAV;
        
        /// <summary>
        /// Ebene Aggregationsbeziehung.
        /// </summary>
        [XmlIgnore]
        private SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BestehendesWertkonto m_BestehendesWertkonto;
        
        /// <summary>
        /// Ebene Aggregationsbeziehung.
        /// </summary>
        [XmlIgnore]
        private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ArtDesAnsparens> m_ArtDesAnsparens;
        
        /// <summary>
        /// Attribut Radiobutton für Ja/Nein Entscheidung
        /// </summary>
        [XmlIgnore]
        private System.Nullable<bool> m_EntsparenSabbatical;
        
        /// <summary>
        /// Attribut Radiobutton für Ja/Nein Entscheidung
        /// </summary>
        [XmlIgnore]
        private System.Nullable<bool> m_EntsparenVorzeitigerRuhestand;
        
        /// <summary>
        /// Attribut Radiobutton für Ja/Nein Entscheidung
        /// </summary>
        [XmlIgnore]
        private System.Nullable<bool> m_InsolvenzsicherungSVBeitrag;
        
        /// <summary>
        /// Attribut Radiobutton für Ja/Nein Entscheidung
        /// </summary>
        [XmlIgnore]
        private System.Nullable<bool> m_InsolvenzsicherungTreuhandmodell;
        
        /// <summary>
        /// Ebene Aggregationsbeziehung.
        /// </summary>
        [XmlIgnore]
        private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise> m_Zahlweisen;
        
         ///<summary>
         /// Default Constructor. Tries to be minimalistic.
         ///</summary>
        public BT_BeratungArbeitgeberWertkonto()
                : base()
        {
        }

        /// <summary>
        /// Constructor with InitalizeFlag
        /// </summary>
        public  BT_BeratungArbeitgeberWertkonto(bool _initFlag): base(_initFlag)
        {
            // Demo values are filled only on request; the parameterless constructor leaves every
            // field unset, which keeps deserialized objects free of demo data.
            if (_initFlag)
                {
                   Initialize();
                }
        } //BT_BeratungArbeitgeberWertkonto 

        #region Eigenschaften

        /// <summary>
        /// Serialisierbare Eigenschaft Radiobutton für Ja/Nein Entscheidung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "BestehendeVereinbarungBezuschussen", IsNullable = true
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        public  System.Nullable<bool> BestehendeVereinbarungBezuschussen
        {
        get
         {             
             // Null means no Yes/No answer was given; IsNullable = true writes it as an xsi:nil
             // element rather than leaving the element out.
             return m_BestehendeVereinbarungBezuschussen;
         }    
        set
         {
             m_BestehendeVereinbarungBezuschussen=value;
         }
        } //BestehendeVereinbarungBezuschussen

        /// <summary>
        /// Interne Eigenschaft:  Für nicht serialisierbare Datentypen, die für das Business-Framework benötigt werden.
        /// </summary>
        [XmlIgnore]
        public System.Nullable<System.DateTime> DatumTreuhandvertrag_DateTime
        {
        get
         {
             // This typed value is the single store for the contract date; DatumTreuhandvertrag
             // and DatumTreuhandvertrag_Datum are only text views over it.
             return m_DatumTreuhandvertrag_DateTime;
         }
        set
         {
             m_DatumTreuhandvertrag_DateTime=value;
         }
        } //DatumTreuhandvertrag_DateTime

        /// <summary>
        /// Serialisierbare Eigenschaft für Vorhanden Wert.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "DatumTreuhandvertrag", IsNullable = false
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        public string DatumTreuhandvertrag
        {
        get
         {
             // The wire form is always the ISO date with no time part, for example 1 January 2000
             // becomes "2000-01-01". Any time of day held in the field is dropped on output.
             if(m_DatumTreuhandvertrag_DateTime.HasValue)
                {
                    return m_DatumTreuhandvertrag_DateTime.Value.ToString("yyyy-MM-dd"); 
                }
                // An unset date yields null, so with IsNullable = false the element is left out of
                // the XML.
                return null;
         }    
           set
            {
                // A null value leaves the stored date unchanged, so this setter cannot clear the
                // date. Clearing goes through DatumTreuhandvertrag_DateTime.
                if(value != null)
                {
                    BT_Exception meldung;
                    // The text must pass the shared date type check first; its own error message
                    // is thrown as it stands, so callers see that message and not the format
                    // message below.
                    if (!BT_ST_Datum.IsValid(value, out meldung))
                    {
                        throw meldung;
                    }
                    DateTime outDateTime = new DateTime();
                    // Parsing uses DateTime.TryParse with the current culture, so text the check
                    // above accepts can still fail here on some cultures and end in the format
                    // error.
                    if (DateTime.TryParse(value, out outDateTime))
                    {
                        m_DatumTreuhandvertrag_DateTime = outDateTime;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        } //DatumTreuhandvertrag

        /// <summary>
        /// Interne Eigenschaft für Vorhanden Wert.
        /// </summary>
        [XmlIgnore]
        public string DatumTreuhandvertrag_Datum
        {
        get
         {
             if(m_DatumTreuhandvertrag_DateTime.HasValue)
             {
                // The display form is day.month.year, for example 1 January 2000 becomes
                // "01.01.2000".
                return m_DatumTreuhandvertrag_DateTime.Value.ToString("dd.MM.yyyy"); 
            }
            return null;
         }
        set
            {
                // Text that does not match the pattern, or null, is ignored without an error, and
                // the stored date stays as it was.
                Regex regEx = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                if ((value != null) && regEx.IsMatch(value))
                {
                    
                    DateTime outDateTime = new DateTime();
                    // The matched text is parsed with the German culture, so it gives the same
                    // date whatever the thread culture is.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out outDateTime))
                    {
                        m_DatumTreuhandvertrag_DateTime = outDateTime;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
                }
            }
        } //DatumTreuhandvertrag_Datum

        /// <summary>
        /// Serialisierbare Eigenschaft Radiobutton für Ja/Nein Entscheidung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "UebertragungBAV", IsNullable = true
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        public  System.Nullable<bool> UebertragungBAV
        {
        get
         {             
             return m_UebertragungBAV;
         }    
        set
         {
             m_UebertragungBAV=value;
         }
        } //UebertragungBAV

        /// <summary>
        /// Serialisierbare Eigenschaft Ebene Aggregationsbeziehung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "BestehendesWertkonto", IsNullable = false
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        [BT_NichtOeffentlich]
        public BT_BestehendesWertkonto BestehendesWertkonto
        {
        // This holds the details for the existing account branch. It stays null unless it is set
        // or Initialize runs.
        get
         {             
             return m_BestehendesWertkonto;
         }    
        set
         {
             m_BestehendesWertkonto=value;
         }
        } //BestehendesWertkonto

        /// <summary>
        /// Serialisierbare Eigenschaft Ebene Aggregationsbeziehung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "ArtDesAnsparens", IsNullable = false
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        public BT_List<BT_ST_ArtDesAnsparens> ArtDesAnsparens
        {
        get
         {
             // The list is created on first read, so this getter never returns null and
             // XmlSerializer always has a list to add elements to. Assigning null is allowed; the
             // next read replaces it with a new empty list.
             if (m_ArtDesAnsparens == null)
                {
                    m_ArtDesAnsparens = new BT_List<BT_ST_ArtDesAnsparens>();
                }
                return m_ArtDesAnsparens;
         }    
        set
         {
             m_ArtDesAnsparens=value;
         }
        } //ArtDesAnsparens

        /// <summary>
        /// Serialisierbare Eigenschaft Radiobutton für Ja/Nein Entscheidung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "EntsparenSabbatical", IsNullable = true
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        public  System.Nullable<bool> EntsparenSabbatical
        {
        get
         {             
             return m_EntsparenSabbatical;
         }    
        set
         {
             m_EntsparenSabbatical=value;
         }
        } //EntsparenSabbatical

        /// <summary>
        /// Serialisierbare Eigenschaft Radiobutton für Ja/Nein Entscheidung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "EntsparenVorzeitigerRuhestand", IsNullable = true
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        public  System.Nullable<bool> EntsparenVorzeitigerRuhestand
        {
        get
         {             
             return m_EntsparenVorzeitigerRuhestand;
         }    
        set
         {
             m_EntsparenVorzeitigerRuhestand=value;
         }
        } //EntsparenVorzeitigerRuhestand

        /// <summary>
        /// Serialisierbare Eigenschaft Radiobutton für Ja/Nein Entscheidung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "InsolvenzsicherungSVBeitrag", IsNullable = true
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        public  System.Nullable<bool> InsolvenzsicherungSVBeitrag
        {
        get
         {             
             return m_InsolvenzsicherungSVBeitrag;
         }    
        set
         {
             m_InsolvenzsicherungSVBeitrag=value;
         }
        } //InsolvenzsicherungSVBeitrag

        /// <summary>
        /// Serialisierbare Eigenschaft Radiobutton für Ja/Nein Entscheidung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "InsolvenzsicherungTreuhandmodell", IsNullable = true
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        public  System.Nullable<bool> InsolvenzsicherungTreuhandmodell
        {
        get
         {             
             return m_InsolvenzsicherungTreuhandmodell;
         }    
        set
         {
             m_InsolvenzsicherungTreuhandmodell=value;
         }
        } //InsolvenzsicherungTreuhandmodell

        /// <summary>
        /// Serialisierbare Eigenschaft Ebene Aggregationsbeziehung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Zahlweisen", IsNullable = false
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        public BT_List<BT_ST_Zahlungsweise> Zahlweisen
        {
        get
         {
             // The list is created lazily as for ArtDesAnsparens: reading never yields null, and a
             // null assignment turns into an empty list on the next read.
             if (m_Zahlweisen == null)
                {
                    m_Zahlweisen = new BT_List<BT_ST_Zahlungsweise>();
                }
                return m_Zahlweisen;
         }    
        set
         {
             m_Zahlweisen=value;
         }
        } //Zahlweisen

        #endregion

        /// <summary>
        /// Operation für die Erzeugung reiner Demodaten.
        /// </summary>
        public override void Initialize( )
        {
            // The demo data sets every Yes/No answer to false and not null, so the XML carries
            // explicit values.
            this.BestehendeVereinbarungBezuschussen= false;
            // The date is set through the typed property, so the serialized form becomes
            // "2000-01-01" without going through any text check.
            this.DatumTreuhandvertrag_DateTime= new System.DateTime( 2000 , 1 , 1 )  ;
            this.UebertragungBAV= false;
            this.EntsparenSabbatical= false;
            this.EntsparenVorzeitigerRuhestand= false;
            this.InsolvenzsicherungSVBeitrag= false;
            this.InsolvenzsicherungTreuhandmodell= false;
            // The nested object is built with the flag set, so it fills its own demo data as well.
            // Both lists stay empty here.
            this.BestehendesWertkonto= new SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BestehendesWertkonto(true);
        } //Initialize

    } // BT_BeratungArbeitgeberWertkonto
} // SYRIVO.Net.DM.Zendelio.Tarifierung
