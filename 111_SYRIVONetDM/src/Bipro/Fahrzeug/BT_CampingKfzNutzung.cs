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
    [XmlType(TypeName = "CampingKfzNutzung",Namespace = "http://www.bipro.net/namespace/fahrzeug")]
    public class BT_CampingKfzNutzung : SYRIVO.Net.DM.Bipro.Fahrzeug.BT_FahrzeugnutzungErweitert
    {
        #region Field
        #endregion Field
        #region Constructor
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_CampingKfzNutzung()
        {
        }
        /// <inheritdoc/>> 
        public BT_CampingKfzNutzung(bool _initFlag):base(_initFlag)
        {
            // Initialize is empty here, so only the base constructor's defaults apply.
            if(_initFlag)
            {
                this.Initialize();
            }
        }
        #endregion Constructor
        #region Property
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
