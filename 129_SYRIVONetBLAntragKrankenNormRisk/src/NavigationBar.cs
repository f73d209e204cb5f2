using System.Xml.Serialization;

namespace SYRIVO.Net.BL.AntragKranken.NormRisk
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.munichre.com/normrisk/result")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.munichre.com/normrisk/result", IsNullable = false)]
    public class NavigationBar
    {

        private NavigationBarEntry[] navigationBarEntryField;

        [System.Xml.Serialization.XmlElementAttribute("NavigationBarEntry")]
        public NavigationBarEntry[] NavigationBarEntry
        {
            get
            {
                return this.navigationBarEntryField;
            }
            set
            {
                this.navigationBarEntryField = value;
            }
        }
    }
}
