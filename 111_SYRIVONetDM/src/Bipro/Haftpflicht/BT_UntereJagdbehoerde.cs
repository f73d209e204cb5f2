using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
    /// <summary>
    /// Datenelement für das Transportschema
    /// <p>
    /// Stellt den Bezug zur unteren Jagdbehörde dar (Partnerrolle)
    /// </p>
    /// </summary>
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "UntereJagdbehoerde",Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public class BT_UntereJagdbehoerde : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
    {
        #region Field
        #endregion Field
        #region Constructor
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_UntereJagdbehoerde()
        {
        }
        /// <inheritdoc/>> 
        public BT_UntereJagdbehoerde(bool _initFlag):base(_initFlag)
        {
            // Initialize is empty in this class, so the flag only affects what the base
            // constructor sets up.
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
