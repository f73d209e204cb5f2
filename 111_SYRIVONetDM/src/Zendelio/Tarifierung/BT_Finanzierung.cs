/*
 * Describes a financing arrangement by an ID, an optional financing form and a nested BT_Beitrag
 * holding the figures for mixed financing, serialisable for XML and data contracts. Only
 * FinanzierungID checks its input, throwing a BT_Exception from BT_ST_ID; the other two properties
 * store whatever they are given. The constructor taking true calls Initialize after the base
 * constructor to fill demo values.
 */
using System;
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
    /// Informationen &#252;ber die Finanzierungsform.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType( TypeName = "Finanzierung", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
    public class BT_Finanzierung : BT_Objekt  
    {
        /// <summary>
        /// Attribut Identifizierung der Finanzierung.
        /// </summary>
        [XmlIgnore]
        private string m_FinanzierungID;
        
        /// <summary>
        /// Attribut Art der Finanzierung.
        /// </summary>
        [XmlIgnore]
        private System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Finanzierungsform> m_FinanzierungArt;
        
        /// <summary>
        /// Ebene Aggregationsbeziehung.
        /// </summary>
        [XmlIgnore]
        private SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag m_VorgabeMischfinanzierung;
        
         ///<summary>
         /// Default Constructor. Tries to be minimalistic.
         ///</summary>
        public BT_Finanzierung()
                : base()
        {
        }

        /// <summary>
        /// Constructor with InitalizeFlag
        /// </summary>
        public  BT_Finanzierung(bool _initFlag): base(_initFlag)
        {
            // Initialize runs only after the base constructor has handled the same flag; the
            // parameterless constructor leaves every field null.
            if (_initFlag)
                {
                   Initialize();
                }
        } //BT_Finanzierung 

        #region Eigenschaften

        /// <summary>
        /// Serialisierbare Eigenschaft Identifizierung der Finanzierung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "FinanzierungID", IsNullable = false
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        [BT_Valid(MinLaenge = "1")]
        public string FinanzierungID
        {
        get
         {
             return m_FinanzierungID;
         }
        set
         {
            BT_Exception meldung;
            // BT_ST_ID checks only a new, non-null value, so null can always be assigned and
            // reassigning the current ID never throws; the BT_Valid attribute above declares a
            // minimum length of 1.
            if (m_FinanzierungID != value && value != null && !BT_ST_ID.IsValid(value, out meldung))
            {
                // Thrown before the assignment, so a rejected ID leaves the old one in place.
                throw meldung;
            }
            m_FinanzierungID=value;
         }
        } //FinanzierungID

        /// <summary>
        /// Serialisierbare Eigenschaft Art der Finanzierung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "FinanzierungArt", IsNullable = true
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        public System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Finanzierungsform> FinanzierungArt
        {
        get
         {             
             // Null means no financing form is set; with IsNullable true the XmlSerializer writes
             // it as an element marked xsi:nil.
             return m_FinanzierungArt;
         }    
        set
         {
             m_FinanzierungArt=value;
         }
        } //FinanzierungArt

        /// <summary>
        /// Serialisierbare Eigenschaft Ebene Aggregationsbeziehung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VorgabeMischfinanzierung", IsNullable = false
              , Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
        [BT_NichtOeffentlich]
        public SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag VorgabeMischfinanzierung
        {
        get
         {             
             return m_VorgabeMischfinanzierung;
         }    
        set
         {
             m_VorgabeMischfinanzierung=value;
         }
        } //VorgabeMischfinanzierung

        #endregion

        /// <summary>
        /// Operation für die Erzeugung reiner Demodaten.
        /// </summary>
        public override void Initialize( )
        {
            // FinanzierungArt is left null in the demo data, and the ID goes through its setter,
            // so "Test" is checked by BT_ST_ID.
            this.FinanzierungID="Test";
            // The contribution object gets true as its flag, so it is built through its
            // initialising constructor.
            this.VorgabeMischfinanzierung= new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag(true);
        } //Initialize

    } // BT_Finanzierung
} // SYRIVO.Net.DM.Zendelio.Tarifierung
