using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
    /// <summary>
    /// Datenelement für das Transportschema
    /// <p>
    /// Stellt den Bezug auf ein versichertes Tier dar (Gegenstandsrolle)
    /// </p>
    /// </summary>
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "VersichertesTier",Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public class BT_VersichertesTier : SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstandsrolle
    {
        #region Field
        #endregion Field
        #region Constructor
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_VersichertesTier()
        {
        }
        /// <inheritdoc/>> 
        public BT_VersichertesTier(bool _initFlag):base(_initFlag)
        {
            // Initialize is empty here, so the flag matters only for the base class defaults.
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
