/*
 * Adds an eVBKontingentAbruf payload to a process request derived from BT_ProzessAnfrage. The flag
 * constructor builds that payload, while the parameterless one used by serialisers leaves it null.
 */
namespace SYRIVO.Net.DM.Bipro.Evb
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [XmlType("getEVBKontingentRequest", Namespace = "http://www.bipro.net/namespace/evb")]
    [DataContract(Namespace = "http://www.bipro.net/namespace/evb")]
    [Serializable()]
    public class BT_getEVBKontingentRequest : SYRIVO.Net.DM.Bipro.Allgemein.BT_ProzessAnfrage
    {
        #region Class-Level Fields
        [XmlIgnore()]
        private BT_eVBKontingentAbruf m_eVBKontingentAbruf;


        #endregion


        #region Constructors
        public BT_getEVBKontingentRequest()
            : base() { }


        /// <param name="_initFlag"></param>
        public BT_getEVBKontingentRequest(bool _initFlag)
            : base(_initFlag)
        {
            // Initialize runs only for true and after base(_initFlag) has returned, so the payload
            // is created last.
            if(_initFlag) Initialize();
        }

        #endregion


        #region Properties
        [DataMember()]
        [XmlElement(ElementName = "eVBKontingentAbruf", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        public BT_eVBKontingentAbruf eVBKontingentAbruf
        {
            get { return this.m_eVBKontingentAbruf; }
            set { this.m_eVBKontingentAbruf = value; }
        }



        #endregion


        #region Initializers

        /// <summary>
        /// Replaces any existing payload with a new one. It passes true so the payload follows the
        /// same init-flag convention as this class.
        /// </summary>
        public override void Initialize()
        {
            this.eVBKontingentAbruf = new BT_eVBKontingentAbruf(true);
        }

        #endregion


        #region Local Methods

        #endregion
    }
}
