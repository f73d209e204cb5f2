/*
 * Warning and error messages, which differ only in their XML element name.
 */
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.BAV.XmlDaten
{
    [XmlRoot("warnung")]
    public class Warnung : Meldung
    {
    }

    [XmlRoot("fehler")]
    public class Fehler : Meldung
    {
    }
}
