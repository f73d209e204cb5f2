/*
 * Adds an eVBRegistrierung payload, the same type the request carries, to a process answer derived
 * from BT_ProzessAntwort. It is filled in only by the flag constructor.
 */
namespace SYRIVO.Net.DM.Bipro.Evb
{
    using System;
    using System.Xml.Serialization;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using System.Runtime.Serialization;

    [DataContract(Namespace="http://www.bipro.net/namespace/evb")]
    [Serializable()]
    [XmlType("getEVBResponse", Namespace = "http://www.bipro.net/namespace/evb")]
    public class BT_getEVBResponse : BT_ProzessAntwort
    {
        [XmlIgnore()]
        private BT_eVBRegistrierung m_eVBRegistrierung;
        
        public BT_getEVBResponse()
            : base() { }


        public BT_getEVBResponse(bool _initFlag) 
            : base(_initFlag)
        {
            // Initialize runs only for true and after base(_initFlag) has returned.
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
        /// Creates a new payload with the init flag set, discarding any earlier one.
        /// </summary>
        public override void Initialize()
        {
            this.eVBRegistrierung = new BT_eVBRegistrierung(true);
        }
    }
}
