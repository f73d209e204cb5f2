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
    [XmlType(TypeName = "AnhaengerNutzung",Namespace = "http://www.bipro.net/namespace/fahrzeug")]
    public class BT_AnhaengerNutzung : SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeugnutzung
    {
        #region Field
        /// <summary>
        /// Bei der Codierung „X“ handelt. Dies ist zwingend anzugeben, wenn der Anhänger regelmäßig zur Beförderung von Tieren benutzt wird (Feldart 5980) in Verbindung mit Code 24
        /// </summary>
        /// <remarks>Datentyp ST.Gefahrgut</remarks>
        [XmlIgnore]
        private System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Gefahrgut> m_Gefahrgut;
        #endregion Field
        #region Constructor
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_AnhaengerNutzung()
        {
        }
        /// <inheritdoc/>> 
        public BT_AnhaengerNutzung(bool _initFlag):base(_initFlag)
        {
            // Initialize is empty here, so Gefahrgut stays null and only the base class sets
            // defaults.
            if(_initFlag)
            {
                this.Initialize();
            }
        }
        #endregion Constructor
        #region Property
        /// <summary>
        /// Bei der Codierung „X“ handelt. Dies ist zwingend anzugeben, wenn der Anhänger regelmäßig zur Beförderung von Tieren benutzt wird (Feldart 5980) in Verbindung mit Code 24
        /// </summary>
        /// <remarks>Datentyp ST.Gefahrgut</remarks>
        [DataMember]
        [XmlElement(ElementName = "Gefahrgut",IsNullable = true,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        public System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Gefahrgut> Gefahrgut
        {
            get 
            {
                return m_Gefahrgut;
            }
            set 
            {
                m_Gefahrgut = value;
            }
        }
        #endregion Property
        #region Methods
        /// <summary>
        /// Initialisiert die Properties, die nicht NULL zulässig sind.
        /// </summary>
        public override void Initialize()
        {
            
        }
        #endregion Methods
    }
}
