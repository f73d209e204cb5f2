/*
 * Base of warnings and errors: an id attribute plus the element's text.
 */
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.BAV.XmlDaten
{
    public abstract class Meldung
    {
        [XmlAttribute("id")]
        public int Id { get; set; }

        [XmlText]
        public string Text { get; set; }
    }
}
