/*
 * Adds an eVBKontingentAbruf payload, the same type the matching request carries, to a process
 * answer derived from BT_ProzessAntwort. Only the flag constructor fills it in.
 */
namespace SYRIVO.Net.DM.Bipro.Evb
{
    using System;
    using System.Xml.Serialization;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using System.Runtime.Serialization;

    [XmlType("getEVBKontingentResponse", Namespace = "http://www.bipro.net/namespace/evb")]
    [DataContract(Namespace = "http://www.bipro.net/namespace/evb")]
    [Serializable()]
    public class BT_getEVBKontingentResponse : BT_ProzessAntwort
    {
        #region Class-Level Fields
        [XmlIgnore()]
        private BT_eVBKontingentAbruf m_eVBKontingentAbruf;


        #endregion


        #region Constructors
        public BT_getEVBKontingentResponse()
            : base() { }

        public BT_getEVBKontingentResponse(bool _initFlag)
            : base(_initFlag)
        {
            // Initialize runs only for true and after base(_initFlag), so the payload is created
            // after the base answer fields.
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
        /// Creates a new payload with the init flag set, replacing any previous one.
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
