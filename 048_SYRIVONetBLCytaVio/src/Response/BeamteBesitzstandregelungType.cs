namespace SYRIVO.Net.BL.CytaVio.Response {
    using System.Xml.Serialization;


    /// <summary>
    /// Angaben zur Besitzstandsregelung; SYRIVO liest keine davon.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class BeamteBesitzstandregelungType {
    }
}
