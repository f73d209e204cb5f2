using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
    /// <summary>
    /// Datenelement für das Transportschema
    /// <p>Enthält Angaben des Produktes</p>
    /// </summary>
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "Fahrer",Namespace = "http://www.bipro.net/namespace/fahrzeug")]
    public class BT_Fahrer : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
    {
        #region Field
        /// <summary>
        /// Ein Fahrer kann als überwiegender Fahrer angegeben werden (bisher FeldId 2001) für Kommunikationsverfahren .030
        /// </summary>
        /// <remarks>Datentyp BJung</remarks>
        [XmlIgnore]
        private System.Nullable<bool> m_UeberwiegenderFahrer;
        #endregion Field
        #region Constructor
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_Fahrer()
        {
        }
        /// <inheritdoc/>> 
        public BT_Fahrer(bool _initFlag):base(_initFlag)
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
        /// Ein Fahrer kann als überwiegender Fahrer angegeben werden (bisher FeldId 2001) für Kommunikationsverfahren .030
        /// </summary>
        /// <remarks>Datentyp BJung</remarks>
        [DataMember]
        [XmlElement(ElementName = "UeberwiegenderFahrer",IsNullable = true,Namespace = "http://www.bipro.net/namespace/fahrzeug")]
        public System.Nullable<bool> UeberwiegenderFahrer
        {
            get 
            {
                return m_UeberwiegenderFahrer;
            }
            set 
            {
                m_UeberwiegenderFahrer = value;
            }
        }
        #endregion Property
        #region Methods
        /// <inheritdoc /> 
        public override void Initialize()
        {
            // An explicit false, rather than null, makes the element appear in test output.
            UeberwiegenderFahrer = false;
        }
        #endregion Methods
    }
}
