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
    /// Datenelement fuer das Transportschema
    /// <p>
    /// Stellt den Bezug zum versicherten Sportboot dar (Gegenstandsrolle)
    /// </p>
    /// </summary>
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "VersichertesSportboot",Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public class BT_VersichertesSportboot : SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstandsrolle
    {
        #region Field
        #endregion Field
        #region Constructor
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_VersichertesSportboot()
        {
        }
        /// <inheritdoc/>> 
        public BT_VersichertesSportboot(bool _initFlag):base(_initFlag)
        {
            // Initialize is empty here, so everything that gets initialized comes from the base
            // constructor called with the same flag.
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
