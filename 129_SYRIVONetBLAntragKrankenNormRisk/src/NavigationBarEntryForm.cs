using System.Xml.Serialization;

namespace SYRIVO.Net.BL.AntragKranken.NormRisk
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.munichre.com/normrisk/result")]
    public enum NavigationBarEntryForm
    {

        DemoProposal,

        DemoIP,
    }
}
