/*
 * Declares the vehicle holder as an evb-namespace partner role that adds no fields of its own over
 * BT_Partnerrolle. Its only members are the constructor pair and an empty Initialize.
 */
namespace SYRIVO.Net.DM.Bipro.Evb
{
    using System;
    using System.Xml.Serialization;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using System.Runtime.Serialization;

    [XmlType("Halter", Namespace = "http://www.bipro.net/namespace/evb")]
    [DataContract(Namespace = "http://www.bipro.net/namespace/evb")]
    [Serializable()]
    public class BT_Halter: SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
    {
        #region Constructors
        public BT_Halter()
            : base() { }


        public BT_Halter(bool _initFlag)
            : base(_initFlag)
        {
            // Initialize is called only for true, after base(_initFlag) has returned.
            if (_initFlag) Initialize();
        }
        #endregion


        #region Initializers
        /// <summary>
        /// The body is empty, so the flag constructor leaves the object exactly as the base set it
        /// up.
        /// </summary>
        public override void Initialize()
        {
        }

        #endregion


        #region Local Methods

        #endregion        
    }
}
