/*
 * Makes a generic dictionary readable and writable by XmlSerializer. Each entry is written as an
 * item element holding a key element and a value element, each filled by a serializer for the key
 * or value type. ReadXml expects exactly the layout WriteXml produces, so the two must change
 * together.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Basis {
	[XmlRoot("dictionary")]
	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable {
		public System.Xml.Schema.XmlSchema GetSchema() {
			return null;
		}
		public void ReadXml(XmlReader reader) {
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

			// An empty wrapper has no end tag, so once Read consumes it there is nothing left to
			// read.
			bool wasEmpty = reader.IsEmptyElement;
			reader.Read();

			if (wasEmpty)
				return;

			while (reader.NodeType != XmlNodeType.EndElement) {
				reader.ReadStartElement("item");

				reader.ReadStartElement("key");
				TKey key = (TKey)keySerializer.Deserialize(reader);
				reader.ReadEndElement();

				reader.ReadStartElement("value");
				TValue value = (TValue)valueSerializer.Deserialize(reader);
				reader.ReadEndElement();

				// Add throws if the same key appears twice in the input.
				this.Add(key, value);

				reader.ReadEndElement();
				// Skips whitespace so the loop test sees either the next item or the wrapper's end
				// tag.
				reader.MoveToContent();
			}
			reader.ReadEndElement();
		}

		public void WriteXml(XmlWriter writer) {
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

			foreach (TKey key in this.Keys) {
				writer.WriteStartElement("item");

				writer.WriteStartElement("key");
				keySerializer.Serialize(writer, key);
				writer.WriteEndElement();

				writer.WriteStartElement("value");
				TValue value = this[key];
				valueSerializer.Serialize(writer, value);
				writer.WriteEndElement();

				writer.WriteEndElement();
			}
		}
	}
}
