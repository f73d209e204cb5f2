/*
 * Empty class mapped to the XML type ST_KVNummer. It carries no data and defines no validation
 * rule.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_KVNummer", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_KVNummer
    {

        #region Constructor
        /// <summary>
        /// Public and parameterless so that XmlSerializer can instantiate the type.
        /// </summary>
        public BT_ST_KVNummer()
        {

        }
        #endregion Constructor


        #region Function
        #endregion Function

        #region Präkonditionen
        #endregion Präkonditionen

        #region Attribute
        #endregion Attribute

        #region Properties
        #endregion Properties


    }
}
