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
    /// Diese Adresse ist die Risikoanschrift, die benötigt wird um risikoanbezogene Informationen zu geben
    /// </p>
    /// </summary>
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "Wagnisanschrift",Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public class BT_Wagnisanschrift : SYRIVO.Net.DM.Bipro.Allgemein.BT_Adresse
    {
        #region Field
        #endregion Field
        #region Constructor
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public BT_Wagnisanschrift()
        {
        }
        /// <inheritdoc/>> 
        public BT_Wagnisanschrift(bool _initFlag):base(_initFlag)
        {
            // Initialize is empty here, so the address fields are initialized only by the base
            // constructor.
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
