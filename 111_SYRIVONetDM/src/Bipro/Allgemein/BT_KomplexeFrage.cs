/*
 * Models a complex question that groups simple questions under a functional ID and a text,
 * serialized as type KomplexeFrage in the allgemein namespace. Constructing with true runs
 * Initialize, which fills both strings with a placeholder. The default constructor leaves them
 * null.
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
    [XmlType(TypeName = "KomplexeFrage",
    Namespace = "http://www.bipro.net/namespace/allgemein")]
    public  class BT_KomplexeFrage : BT_Frage
    {
        
        [XmlIgnore]
        private string m_FachlicheID;        
        
        [XmlIgnore]
        private string m_Text;        
        
        [XmlIgnore]
        private  global::SYRIVO.Net.DM.Basis.BT_List<BT_EinfacheFrage> m_EinfacheFrage;        

        public BT_KomplexeFrage()
        {
        }

        public BT_KomplexeFrage(bool _initFlag)
            :
                base(_initFlag)

        {
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        /// <summary>
        /// Because IsNullable is false, XmlSerializer leaves this element out when the value is
        /// null instead of writing an xsi:nil element.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "FachlicheID", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        public string FachlicheID
        { 
            get
            {
                return m_FachlicheID;
             }
            set
            {
                m_FachlicheID = value;
             }
        }
        
        [DataMember]
        [XmlElement(ElementName = "Text", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        public string Text
        { 
            get
            {
                return m_Text;
             }
            set
            {
                m_Text = value;
             }
        }
        
        /// <summary>
        /// The list is created empty on first read, so callers can add to it right away. A null
        /// assigned here is replaced by a new empty list at the next read.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "EinfacheFrage", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        public  global::SYRIVO.Net.DM.Basis.BT_List<BT_EinfacheFrage> EinfacheFrage
        { 
            get
            {
                if ((m_EinfacheFrage == null))
                {
                    m_EinfacheFrage = new global::SYRIVO.Net.DM.Basis.BT_List<BT_EinfacheFrage>();
                }
                return m_EinfacheFrage;
             }
            set
            {
                m_EinfacheFrage = value;
             }
        }
        
        /// <summary>
        /// Overrides the base hook and fills only the two strings. The question list is neither
        /// touched nor created here.
        /// </summary>
        public override void Initialize()
        {
            FachlicheID = "Test";
            Text = "Test";
        }
    }
}
