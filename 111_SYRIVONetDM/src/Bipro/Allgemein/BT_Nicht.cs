/*
 * Wraps a single inner condition and is itself a condition, serialized as type Nicht in the
 * allgemein namespace.
 */
namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    using global::System;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM;

    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Nicht",
    Namespace = "http://www.bipro.net/namespace/allgemein")]
    public  class BT_Nicht : BT_Bedingung
    {
        
        [XmlIgnore]
        private BT_Bedingung m_Bedingung;        

        public BT_Nicht()
        {
        }

        public BT_Nicht(bool _initFlag)
            :
                base(_initFlag)

        {
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        /// <summary>
        /// Unlike the list-valued properties, this one is not created on demand and stays null
        /// until assigned. While it is null, XmlSerializer omits the element.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Bedingung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        public BT_Bedingung Bedingung
        { 
            get
            {
                return m_Bedingung;
             }
            set
            {
                m_Bedingung = value;
             }
        }
        
        /// <summary>
        /// The hook is empty, so the true flag adds nothing beyond what the base constructor does.
        /// </summary>
        public override void Initialize()
        {
        }
    }
}
