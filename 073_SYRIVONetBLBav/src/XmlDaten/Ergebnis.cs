/*
 * Root XML result for one reference date. It inherits values, warnings and errors from
 * ErgebnisBasis and adds yearly projections of the same shape.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.BAV.XmlDaten
{
    [XmlRoot("ergebnis")]
    public class Ergebnis : ErgebnisBasis
    {
        [XmlAttribute("termin")]
        public string Termin { get; set; }

        [XmlArray("hochrechnungen")]
        [XmlArrayItem(typeof(Hochrechnung), ElementName = "hochrechnung")]
        public List<Hochrechnung> Hochrechnungen { get; set; }
    }
}
