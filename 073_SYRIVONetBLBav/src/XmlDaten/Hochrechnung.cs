/*
 * Projection result for a single year, which is read from the hochrjahr attribute.
 */
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.BAV.XmlDaten
{
    [XmlRoot("hochrechnung")]
    public class Hochrechnung : ErgebnisBasis
    {
        [XmlAttribute("hochrjahr")]
        public int Hochrechnungsjahr { get; set; }
    }
}
