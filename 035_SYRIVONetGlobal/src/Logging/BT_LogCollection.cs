/*
 * Wraps an array of BT_LogDaten entries under an XML root named Log, each written as a BT_LogDaten
 * element, and converts the collection from and to XML text with XmlSerializer. The indexer and
 * the enumerator act directly on that array.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;
using System.Collections;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.Global.Logging
{
    [Serializable()]
    [XmlRoot("Log")]
    [DataContract()]
    public class BT_LogCollection
    {
        /// <summary>
        /// Enthält die einzelnen BT_LogDaten-Einträge
        /// </summary>
        [XmlElement("BT_LogDaten")]
        public BT_LogDaten[] Log { get; set; }

        /// <summary>
        /// Liefert vom Stream die geladenen Daten als BT_LogCollection zurück
        /// </summary>
        /// <param name="_stream">Stream, der die Daten enthält</param>
        public static BT_LogCollection FromXml(Stream _stream)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            XmlSerializer xmlDeS = new XmlSerializer(typeof(BT_LogCollection), "");

            // The stream must be seekable: it is read to its end here, then rewound again before
            // deserializing.
            _stream.Seek(0, System.IO.SeekOrigin.Begin);
            StreamReader reader = new StreamReader(_stream);

            BT_XmlTextReaderFormattedNoDeclaration r = new BT_XmlTextReaderFormattedNoDeclaration(new StringReader(reader.ReadToEnd().ToString()));

            _stream.Seek(0, System.IO.SeekOrigin.Begin);

            // Deserialization reads the stream itself, starting from its beginning.
            return xmlDeS.Deserialize(_stream) as BT_LogCollection;
        }

        public string ToXml()
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace keeps XmlSerializer from adding xsi
            // and xsd namespace declarations to the root element.
            ns.Add("", "");

            XmlSerializer serializer = new XmlSerializer(typeof(BT_LogCollection));

            StringWriter writer = new StringWriter();
            BT_XmlTextWriterFormattedNoDeclaration xmlWriter = new BT_XmlTextWriterFormattedNoDeclaration(writer);

            serializer.Serialize(xmlWriter, this, ns);
            writer.Flush();
            string xmlResult = writer.ToString();
            writer.Close();
            return xmlResult;
        }

        #region IEnumerable Member
        [DataMember()]
        public BT_LogDaten this[int _index]
        {
            get
            {
                // This indexer and GetEnumerator both throw NullReferenceException while Log is
                // null; the indexer also throws IndexOutOfRangeException for an index outside the
                // array.
                return Log[_index];
            }
            set
            {
                Log[_index] = value;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return Log.GetEnumerator();
        }

        #endregion
    }
}
