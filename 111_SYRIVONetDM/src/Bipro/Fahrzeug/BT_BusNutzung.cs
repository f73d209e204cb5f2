using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Datentypen;
namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
    /// <summary>
    /// Datenelement für das Transportschema
    /// <p>Ist das Produkt eine USH mit großem Wagnis / Klassifizierung entgegen der vorstehenden Werte</p>
    /// </summary>
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "BusNutzung",Namespace = "http://www.bipro.net/namespace/fahrzeug")]
    public class BT_BusNutzung : SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeugnutzung
    {
        #region Field
        /// <summary>
        /// Feld bisher immer zwingend für Zusammenstellung 1.0 für das TUK.100
        /// </summary>
        /// <remarks>Datentyp ST.Fahrgebiet</remarks>
        [XmlIgnore]
        private System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Fahrgebiet> m_Fahrgebiet;
        /// <summary>
        /// Einsatzzweck des Kraftomnibusses.
        /// (Bisher immer zwingend für DV-Zusammenstellung 1.0 für TUK.100)
        /// </summary>
        /// <remarks>Datentyp ST.Text50</remarks>
        [XmlIgnore]
        private string m_Verwendung;
        #endregion Field
        #region Constructor
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_BusNutzung()
        {
        }
        /// <inheritdoc/>> 
        public BT_BusNutzung(bool _initFlag):base(_initFlag)
        {
            // Runs Initialize only when the flag is set, after the base constructor has been given
            // the same flag.
            if(_initFlag)
            {
                this.Initialize();
            }
        }
        #endregion Constructor
        #region Property
        /// <summary>
        /// Feld bisher immer zwingend für Zusammenstellung 1.0 für das TUK.100
        /// </summary>
        /// <remarks>Datentyp ST.Fahrgebiet</remarks>
        [DataMember]
        [XmlElement(ElementName = "Fahrgebiet",IsNullable = true,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        public System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Fahrgebiet> Fahrgebiet
        {
            get 
            {
                return m_Fahrgebiet;
            }
            set 
            {
                m_Fahrgebiet = value;
            }
        }
        /// <summary>
        /// Einsatzzweck des Kraftomnibusses.
        /// (Bisher immer zwingend für DV-Zusammenstellung 1.0 für TUK.100)
        /// </summary>
        /// <remarks>Datentyp ST.Text50</remarks>
        [DataMember]
        [XmlElement(ElementName = "Verwendung",IsNullable = false,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        [BT_Valid(MaxLaenge = "50",MinLaenge = "0")]
        public string Verwendung
        {
            get 
            {
                return m_Verwendung;
            }
            set 
            {
                BT_Exception exception;
                // The value is validated only when it changes. Reassigning the same value never
                // throws.
                if(m_Verwendung != value)
                {
                    // Null skips the Text050 check and clears the field.
                    if(value != null)
                    {
                        if(!BT_ST_Text050.IsValid(value, out exception))
                        {
                            throw exception;
                        }
                    }
                }
                m_Verwendung = value;
            }
        }
        #endregion Property
        #region Methods
        /// <inheritdoc /> 
        public override void Initialize()
        {
            // "Test" fits the 50-character limit. Fahrgebiet stays null.
            Verwendung = "Test";
        }
        #endregion Methods
    }
}
