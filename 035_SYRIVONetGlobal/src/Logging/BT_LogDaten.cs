/*
 * Serializable log entry with time, machine name, level, area, application and a collection of
 * entries, convertible to and from XML text. LogEintraege carries no DataMember attribute, so data
 * contract serialization leaves it out; BT_LogToDienstService therefore sends it separately as
 * XML.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.Global.Logging
{
    [Serializable()]
    [DataContract()]
    public sealed class BT_LogDaten : IBT_LogDaten
    {
        [XmlElement("Zeitpunkt", typeof(DateTime))]
        [DataMember()]
        public DateTime Zeitpunkt { get; set; }

        [DataMember()]
        public string MaschinenName { get; set; }

        [DataMember()]
        public BT_LogLevel LogLevel { get; set; }

        public BT_LogEintraege LogEintraege { get; set; }

        /// <summary>
        /// Repräsentiert die durchgeführte Funktionalität, bsp. LogBereich.Service
        /// </summary>
        [DataMember()]
        public BT_LogBereich LogBereich { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string Applikation { get; set; }

        public string ToXml()
        {
            // An unset DateTime equals DateTime.MinValue; together with the check on
            // MaschinenName, a missing time or a null or empty name throws ArgumentException
            // before anything is written.
            if (Zeitpunkt == DateTime.MinValue)
                throw new ArgumentException("Zeitpunkt ist nicht gefüllt");

            if (String.IsNullOrEmpty(this.MaschinenName))
                throw new ArgumentException("MaschinenName ist nicht gefüllt");

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Empty prefix to empty namespace keeps xsi and xsd declarations off the root element.
            ns.Add("", "");

            XmlSerializer serializer = new XmlSerializer(typeof(BT_LogDaten));

            StringWriter writer = new StringWriter();
            BT_XmlTextWriterFormattedNoDeclaration xmlWriter = new BT_XmlTextWriterFormattedNoDeclaration(writer);

            serializer.Serialize(xmlWriter, this, ns);
            writer.Flush();
            string xmlResult = writer.ToString();
            writer.Close();
            return xmlResult;
        }

        public static BT_LogDaten FromXml(Stream _stream)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            XmlSerializer xmlDeS = new XmlSerializer(typeof(BT_LogDaten));

            // Reads from the stream's current position; unlike BT_LogCollection.FromXml, nothing
            // is rewound first.
            return xmlDeS.Deserialize(_stream) as BT_LogDaten;
        }
    }
}
