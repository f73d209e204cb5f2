/*
 * Keeps log entries in a private list and exposes them as a copied array for XML and data contract
 * serialization, where BT_LogEintragInfo items become Info elements and other entries LogEintrag
 * elements. ToXml turns the collection into XML text and returns an empty string when
 * serialization fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.IO;
using System.Xml.Schema;
using System.Collections;
using System.Diagnostics;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.Global.Logging
{
    /// <summary>
    /// Enthält eine Collection von Log-Einträgen
    /// </summary>
    [Serializable]
    [DataContract()]
    [XmlRoot("LogEintraege")]
    public class BT_LogEintraege : IEnumerable<BT_LogEintrag>, ICloneable
    {
        private List<BT_LogEintrag> m_eintraege;

        public BT_LogEintraege()
        {
            m_eintraege = new List<BT_LogEintrag>(1);
        }

        /// <summary>
        /// Accepts null; the object overload below does not.
        /// </summary>
        public void Add(BT_LogEintrag _eintrag)
        {
            m_eintraege.Add(_eintrag);
        }

        public void Add(object _eintrag)
        {
            // The is test is false for null, so a null argument also ends in ArgumentException.
            if (_eintrag is BT_LogEintrag)
            {
                m_eintraege.Add(_eintrag as BT_LogEintrag);
            }
            else
            {
                throw new ArgumentException("_eintrag muss vom Typ BT_LogEintrag sein", "_eintrag");
            }
        }

        [DataMember()]
        [XmlArray("LogEintraege")]
        [XmlArrayItem(typeof(BT_LogEintrag), ElementName = "LogEintrag")]
        [XmlArrayItem(typeof(BT_LogEintragInfo), ElementName = "Info")]
        public BT_LogEintrag[] LogEintraege
        {
            get
            {
                // Each get returns a new array, so changing it leaves the list untouched.
                return m_eintraege.ToArray();
            }

            set
            {
                // Copies the given array into a new list; a null value makes the List constructor
                // throw ArgumentNullException.
                m_eintraege = new List<BT_LogEintrag>(value);
            }
        }

        public string ToXml()
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            string xmlResult = String.Empty;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(BT_LogEintraege));

                StringWriter writer = new StringWriter();
                BT_XmlTextWriterFormattedNoDeclaration xmlWriter = new BT_XmlTextWriterFormattedNoDeclaration(writer);

                serializer.Serialize(xmlWriter, this, ns);
                writer.Flush();
                xmlResult = writer.ToString();
                writer.Close();
            }
            catch (Exception err)
            {
                // Failures are only traced; callers such as BT_LogToDienstService then receive the
                // empty string.
                Trace.WriteLine(err);
            }

            return xmlResult;
        }

        #region IEnumerable Member

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (m_eintraege as IEnumerable).GetEnumerator();
        }

        #endregion

        #region ICloneable Member

        public object Clone()
        {
            // Returns a List<BT_LogEintrag>, not a BT_LogEintraege; the list is new but holds the
            // same entry objects.
            return new List<BT_LogEintrag>(m_eintraege);
        }

        #endregion

        #region IEnumerable<BT_LogEintrag> Member

        IEnumerator<BT_LogEintrag> IEnumerable<BT_LogEintrag>.GetEnumerator()
        {
            // Both enumerators run over the live list, so adding an entry during enumeration makes
            // the enumerator throw InvalidOperationException.
            return m_eintraege.GetEnumerator();
        }

        #endregion
    }

}
