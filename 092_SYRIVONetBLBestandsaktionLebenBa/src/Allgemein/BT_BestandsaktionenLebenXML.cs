using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis.Allgemein
{
    /// <summary>
    /// Methode zur XML-Serialisierung von Objekten
    /// </summary>
    public class BT_BestandsaktionenLebenXML
    {
        #region Methoden

        /// <summary>
        /// Methode zur XML-Serialisierung von Objekten
        /// </summary>
        /// <typeparam name="T">T</typeparam>
        /// <param name="objectToXML">Objekt zur XML Serialisierung</param>
        /// <param name="xmlString">XML-String resultierend aus der Serialisierung</param>
        /// <returns>Serialisierung erfolgreich ja/nein</returns>
        public bool TrySchreibeXMLString<T>(T objectToXML, out string xmlString)
        {
            // xmlString is always empty when the method returns false.
            xmlString = string.Empty;
            try
            {
                // A null object returns false without trying to serialize it.
                if (objectToXML == null)
                {
                    return false;
                }
                // A new XmlSerializer is created on every call.
                var serializer = new XmlSerializer(typeof(T));
                using (var sw = new StringWriter())
                {
                    serializer.Serialize(sw, objectToXML);
                    xmlString = sw.ToString();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Methode zur XML-Deserialisierung von Objekten
        /// </summary>
        /// <typeparam name="T">T</typeparam>
        /// <param name="xml">Xml-String Resultat aus Serialisierung</param>
        /// <param name="objectToDeserialize">Objekt zur XML Deserialisierung</param>
        /// <returns>Deserialisierung erfolgreich ja/nein</returns>
        public bool TryDeserialisiereObjekt<T>(string xml, out T objectToDeserialize)
        {
            // On failure the out value stays default(T).
            objectToDeserialize = default(T);
            try
            {
                var serialier = new XmlSerializer(typeof(T));
                // DTDs are forbidden and no resolver is set, so input cannot pull in external
                // entities or DTD content.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                // A null xml throws inside the try and ends as false.
                using (var reader = new StringReader(xml))
                using (var xmlReader = XmlReader.Create(reader, settings))
                {
                    objectToDeserialize = (T)serialier.Deserialize(xmlReader);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion Methoden
    }
}
