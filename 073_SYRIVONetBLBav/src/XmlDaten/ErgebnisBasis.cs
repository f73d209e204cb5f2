/*
 * Shared XML shape of a result and of each projection: one werte element, plus warnungen and
 * fehlerliste wrappers holding warnung and fehler items.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.BAV.XmlDaten
{
    public class ErgebnisBasis
    {
        [XmlElement("werte")]
        public Werte Werte { get; set; }

        [XmlArray("warnungen")]
        [XmlArrayItem(typeof(Warnung), ElementName = "warnung")]
        public List<Warnung> Warnungen { get; set; }

        [XmlArray("fehlerliste")]
        [XmlArrayItem(typeof(Fehler), ElementName = "fehler")]
        public List<Fehler> Fehler { get; set; }
    }
}
