using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.BAV.XmlDaten
{
    public static class Serialisierung
    {
        /// <summary>
        /// Deserialisiert ein als XML serialisiertes Objekt.
        /// </summary>
        /// <typeparam name="T">Der Typ des zu deserialisierenden Objekts.</typeparam>
        /// <param name="werte">Das XML-Element, das das serialisierte Objekt enthält.</param>
        /// <returns>Das deserialisierte Objekt.</returns>
        public static T DeserialisiereXml<T>(XElement werte)
        {
            // The reader is disposed even when deserialisation fails.
            using (XmlReader reader = werte.CreateReader())
            {
                try
                {
                    var serializer = new XmlSerializer(typeof(T));
                    var ergebnisObj = serializer.Deserialize(reader);
                    return (T)ergebnisObj;
                }
                catch
                {
                    return default(T);
                }
            }
        }
    }
}
