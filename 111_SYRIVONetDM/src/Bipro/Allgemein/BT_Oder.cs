/*
 * Holds any number of conditions and is itself a condition, serialized as type Oder in the
 * allgemein namespace. Like BT_Nicht it nests BT_Bedingung values, but as a list.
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
    [XmlType(TypeName = "Oder",
    Namespace = "http://www.bipro.net/namespace/allgemein")]
    public  class BT_Oder : BT_Bedingung
    {
        
        [XmlIgnore]
        private  global::SYRIVO.Net.DM.Basis.BT_List<BT_Bedingung> m_Bedingung;        

        public BT_Oder()
        {
        }

        public BT_Oder(bool _initFlag)
            :
                base(_initFlag)

        {
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        /// <summary>
        /// The list is created empty on first read, so callers can add to it directly. Each item is
        /// written as its own Bedingung element, and an empty list writes none.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Bedingung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        public  global::SYRIVO.Net.DM.Basis.BT_List<BT_Bedingung> Bedingung
        { 
            get
            {
                if ((m_Bedingung == null))
                {
                    m_Bedingung = new global::SYRIVO.Net.DM.Basis.BT_List<BT_Bedingung>();
                }
                return m_Bedingung;
             }
            set
            {
                m_Bedingung = value;
             }
        }
        
        /// <summary>
        /// The hook is empty, so constructing with true sets no values in this class.
        /// </summary>
        public override void Initialize()
        {
        }
    }
}
