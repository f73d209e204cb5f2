namespace CalneDex.AgenturWS {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1085.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrador.de/common/2014/07")]
    public enum AdresstypType
    {
        
        geschaeftlich,
        
        privat,
    }
}
