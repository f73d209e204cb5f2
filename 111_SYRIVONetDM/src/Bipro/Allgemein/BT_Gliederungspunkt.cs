/*
 * Models an outline point that holds a text and a list of child elements, serialized as type
 * Gliederungspunkt in the allgemein namespace. Callers can look up yes/no questions among the
 * children by order number. GetText returns the text, trimming a trailing number suffix in some
 * cases.
 */
namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    using global::System;
    using System.Linq;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM;
    using System.Collections.Generic;

    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Gliederungspunkt",
    Namespace = "http://www.bipro.net/namespace/allgemein")]
    public  class BT_Gliederungspunkt : BT_Element
    {
        
        [XmlIgnore]
        private string m_Text;        
        
        [XmlIgnore]
        private  global::SYRIVO.Net.DM.Basis.BT_List<BT_Element> m_Element;        

        public BT_Gliederungspunkt()
        {
        }

        public BT_Gliederungspunkt(bool _initFlag)
            :
                base(_initFlag)

        {
            if (_initFlag)
            {
                this.Initialize();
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
        /// The list is created empty on first read, so a read never returns null. Assigning null
        /// only makes the next read create a fresh empty list.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Element", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        public  global::SYRIVO.Net.DM.Basis.BT_List<BT_Element> Element
        { 
            get
            {
                if ((m_Element == null))
                {
                    m_Element = new global::SYRIVO.Net.DM.Basis.BT_List<BT_Element>();
                }
                return m_Element;
             }
            set
            {
                m_Element = value;
             }
        }
        
        public override void Initialize()
        {
            Text = "Test";
        }
        
        /// <summary>
        /// Considers only children that are BT_FrageJaNein and returns the first one whose
        /// Ordnungsnummer is set and equal to the argument. A question without a number never
        /// matches, and null is returned when nothing matches.
        /// </summary>
        public BT_FrageJaNein GetFrageJaNein(int _ordnungsNummer)
        {
            return Element.OfType<BT_FrageJaNein>().FirstOrDefault(_frage => ((_frage.Ordnungsnummer == _ordnungsNummer) 
                            && _frage.Ordnungsnummer.HasValue));
        }
        
        public string GetText()
        {
            if (string.IsNullOrWhiteSpace(Text))
            {
                return string.Empty;
            }
            // Cuts the text at the first " 1" when it has no " (" or has an empty " ()". "Teil 1"
            // and "Teil 1 ()" both become "Teil", "Teil 12" also becomes "Teil", and "Teil 1 (a)"
            // stays whole.
            if (Text.Contains(" 1"))
            {
                if ((Text.Contains(" ()") || !Text.Contains(" (")))
                {
                    return Text.Remove(Text.IndexOf(" 1"));
                }
            }
            return Text;
        }
    }
}
