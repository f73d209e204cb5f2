namespace SYRIVO.Net.BL.CytaVio.Response {
    using System.Xml.Serialization;


    /// <summary>
    /// Grundlage des Ruhegehalts: erdient oder Mindestversorgung.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    public enum Berechnungsfall {
        
        ErdientesRuhegehalt,
        
        [System.Xml.Serialization.XmlEnumAttribute("AmtsabhaengigeMindestversorgung")]
        AmtsabhängigeMindestversorgung,
        
        [System.Xml.Serialization.XmlEnumAttribute("AmtsunabhaengigeMindestversorgung")]
        AmtsunabhängigeMindestversorgung,
    }
}
