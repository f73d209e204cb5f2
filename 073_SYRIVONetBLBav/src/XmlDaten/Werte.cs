/*
 * Value set of a result, read from child elements of werte. Every amount and flag is nullable, so
 * an element missing from the XML stays null instead of becoming zero or false. Status is kept as
 * raw text.
 */
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.BAV.XmlDaten
{
    [XmlRoot("werte")]
    public class Werte
    {
        [XmlElement("status")]
        public string Status { get; set; }

        [XmlElement("rueckstellung")]
        public decimal? Rueckstellung { get; set; }

        [XmlElement("barwert")]
        public decimal? Barwert { get; set; }

        [XmlElement("lstgbarwertar")]
        public decimal? BarwertAltersrente { get; set; }

        [XmlElement("lstgbarwerttod")]
        public decimal? BarwertTod { get; set; }

        [XmlElement("anwbarwertwr")]
        public decimal? BarwertTodAnwartschaft { get; set; }

        [XmlElement("psv")]
        public bool? IstPsv { get; set; }

        [XmlElement("psvbbgl")]
        public decimal? PsvBemessungsgrundlage { get; set; }
    }
}
