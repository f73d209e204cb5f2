/*
 * Supplies shared building blocks for the service data types: a generic dictionary that reads and
 * writes itself as XML item, key and value elements, a cloneable base object that hands all
 * copying to BT_Clone, a plain list subtype, and an abstract holder for an enum value together
 * with its enum type. ReadXml and WriteXml mirror each other, so XML written by one can be read
 * back by the other. BT_EnumItem compares and hashes by the pair of Wert and EnumTyp, and its
 * Clone rebuilds an instance of the runtime subtype through reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace CalneDex.Specifications.Services.VelteNix.Basis
{
    /// <summary>
    /// Klasse für ein serialisierbales Dictionary
    /// </summary>
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue>
        : Dictionary<TKey, TValue>, IXmlSerializable
    {
        #region IXmlSerializable Member

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // An empty wrapper such as <dictionary/> has no end tag, so once Read has moved past
            // it there is nothing left to consume; returning here keeps the final ReadEndElement
            // from failing.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            // Each pass consumes one item element that holds a key element and a value element,
            // each wrapping the XML its XmlSerializer produced; MoveToContent skips whitespace so
            // this test sees either the next item or the wrapper's end tag.
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // Entries are added to whatever the dictionary already holds, and a key read twice
                // makes Add throw ArgumentException.
                this.Add(key, value);

                reader.ReadEndElement();
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // Only the items are written here; XmlSerializer writes the enclosing wrapper element
            // that ReadXml expects around them.
            foreach (TKey key in this.Keys)
            {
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

        #endregion
    }

	/// <summary>
	/// Basisklasse für alle BiPRO Klassen
	/// </summary>
	[DataContract(), XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/nvg-allgemein", TypeName = "BasisObjekt", IncludeInSchema = true)]
	[Serializable]
	public class BT_BasisObjekt : IBT_Cloneable, ICloneable
	{

		#region ICloneable
		public object Clone()
		{
			return BT_Clone.Copy(this);
		}

		#endregion

		#region IBT_Cloneable
		public object Clone(Type zielSubTyp)
		{
			return BT_Clone.Copy(this, zielSubTyp);
		}

		public object CloneBasisObjektInZielTyp(Type zielTyp)
		{
			return BT_Clone.CopyZielBasisObjektInZielTyp(this, zielTyp);
		}
		#endregion
	}

    public class BT_List<T> : List<T>
    {
    }

    public abstract class BT_EnumItem : ICloneable
    {
        protected Enum m_Wert;
        public Enum Wert
        {
            get { return m_Wert; }
            set { m_Wert = value; }
        }
        private Type m_EnumTyp;
        public Type EnumTyp
        {
            get { return m_EnumTyp; }
            set { m_EnumTyp = value; }
        }

        #region IEquatable<BT_EnumItem>

        /// <summary>
        /// Equal when both Wert and EnumTyp match by Object.Equals; unlike Equals(object), the
        /// runtime types of the two items are not compared.
        /// </summary>
        public bool Equals(BT_EnumItem enumItem)
        {
            if (ReferenceEquals(enumItem, null))
                return false;

            if (ReferenceEquals(this, enumItem))
                return true;

            return (Object.Equals(enumItem.m_Wert, m_Wert) && 
                    Object.Equals(enumItem.m_EnumTyp, m_EnumTyp));
        }

        /// <summary>
        /// Two null references count as equal and a single null as unequal; otherwise the fields
        /// are compared as in Equals(BT_EnumItem).
        /// </summary>
        public static bool operator ==(BT_EnumItem enumItem1, BT_EnumItem enumItem2)
        {
            if (ReferenceEquals(enumItem1, enumItem2))
                return true;

            if (ReferenceEquals(enumItem1, null))
                return false;

            if (ReferenceEquals(enumItem2, null))
                return false;
            
            return (Object.Equals(enumItem1.m_Wert, enumItem2.m_Wert) &&
                    Object.Equals(enumItem1.m_EnumTyp, enumItem2.m_EnumTyp));
        }

        public static bool operator !=(BT_EnumItem enumItem1, BT_EnumItem enumItem2)
        {
            return !(enumItem1 == enumItem2);
        }

        #endregion

        #region Object Member

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // The exact runtime type must match, so two different subclasses holding the same enum
            // value are unequal here while == still calls them equal.
            if (obj.GetType() != this.GetType())
                return false;

            return Equals((BT_EnumItem)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiplication wrap on overflow instead of throwing; a null field
            // contributes 0, so an item with both fields null hashes to 0.
            unchecked
            {
                return ((m_Wert != null 
                            ? m_Wert.GetHashCode() : 0) * 397) ^ ((m_EnumTyp != null 
                                                                    ? m_EnumTyp.GetHashCode() : 0));
            }
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // The runtime subtype needs a public parameterless constructor, otherwise
            // GetConstructor returns null and Invoke cannot run. Both fields are copied as
            // references, so the clone shares the same Type object.
            BT_EnumItem Clone = ((BT_EnumItem)this.GetType().GetConstructor(new Type[] { }).Invoke(new Object[] { }));
            Clone.m_EnumTyp = this.m_EnumTyp;
            Clone.m_Wert = this.m_Wert;
            return Clone;
        }

        #endregion

    }
}
