/*
 * Holds one entry of a selection list, as kept in BT_MetaDaten.AuswahlListe: a display text, a
 * list of string-and-object pairs and a PMWert string, all serialized by DataContract and
 * XmlSerializer.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Basis
{
    [System.Serializable]
    [DataContract]
    [XmlType(TypeName = "ListElement",
        Namespace = "http://services.insurer.example/bipro/allgemein")]
    public class BT_ListElement
    {
        #region Private Member
        private string m_AnzeigeText;
        /// <summary>
        /// Each pair is a System.Tuple, so its two parts are fixed once created and a pair can only
        /// be replaced as a whole.
        /// </summary>
        private List<System.Tuple<string, object>> m_Objekt;
        private string m_PMWert;
        #endregion Private Member
        #region Public Member
        /// <summary>
        /// IsNullable = false makes XmlSerializer leave the element out when the property is null,
        /// instead of writing an xsi:nil element.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "AnzeigeText", IsNullable = false,
         Namespace = "http://services.insurer.example/bipro/allgemein")]
        public string AnzeigeText
        {
            get { return m_AnzeigeText; }
            set { m_AnzeigeText = value; }
        }

        [DataMember]
        [XmlElement(ElementName = "Objekt", IsNullable = false,
         Namespace = "http://services.insurer.example/bipro/allgemein")]
        public List<System.Tuple<string, object>> Objekt
        {
            get { return m_Objekt; }
            set { m_Objekt = value; }
        }

        [DataMember]
        [XmlElement(ElementName = "PMWert", IsNullable = false,
         Namespace = "http://services.insurer.example/bipro/allgemein")]
        public string PMWert
        {
            get { return m_PMWert; }
            set { m_PMWert = value; }
        }
        #endregion Public Member
    }
}
