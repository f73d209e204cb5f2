using System.Xml.Serialization;
using A = SYRIVO.Net.BL.AntragKranken.NormRisk.AddressEntry;

namespace SYRIVO.Net.BL.AntragKranken.NormRisk
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.munichre.com/normrisk/result")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.munichre.com/normrisk/result", IsNullable = false)]
    public class Addr
    {

        private A[] aField;

        [System.Xml.Serialization.XmlElementAttribute("A")]
        public A[] A
        {
            get
            {
                return this.aField;
            }
            set
            {
                this.aField = value;
            }
        }
    }
}
