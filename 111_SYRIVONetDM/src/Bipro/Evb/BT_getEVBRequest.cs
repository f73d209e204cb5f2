/*
 * Adds an eVBRegistrierung payload to a process request derived from BT_ProzessAnfrage. The flag
 * constructor builds that payload, while the parameterless one leaves it null for serialisers to
 * fill.
 */
namespace SYRIVO.Net.DM.Bipro.Evb
{
    using System;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [DataContract(Namespace="http://www.bipro.net/namespace/evb")]
    [Serializable()]
    [XmlType("getEVBRequest", Namespace = "http://www.bipro.net/namespace/evb")]
    public class BT_getEVBRequest: SYRIVO.Net.DM.Bipro.Allgemein.BT_ProzessAnfrage
    {
        [XmlIgnore()]
        private BT_eVBRegistrierung m_eVBRegistrierung;
        
        public BT_getEVBRequest() 
            : base() { }
       
        /// <param name="_initFlag"></param>
        public BT_getEVBRequest(bool _initFlag) 
            : base(_initFlag)
        {
            // Initialize is called only for true, after base(_initFlag) has returned.
            if (_initFlag) Initialize();
        }

        [DataMember()]
        [XmlElement(ElementName = "eVBRegistrierung", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        public BT_eVBRegistrierung eVBRegistrierung
        {
            get { return this.m_eVBRegistrierung; }
            set { this.m_eVBRegistrierung = value; }
        }

        /// <summary>
        /// Replaces the payload with one built by the flag constructor of BT_eVBRegistrierung.
        /// </summary>
        public override void Initialize()
        {
            this.eVBRegistrierung = new BT_eVBRegistrierung(true);
        }
    }
}
