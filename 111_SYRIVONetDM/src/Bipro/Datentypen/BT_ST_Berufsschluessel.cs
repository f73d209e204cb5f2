/*
 * Empty class that maps to the XML type ST_Berufsschluessel in the BIPRO datentypen namespace. It
 * defines no checks or members.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Berufsschluessel", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Berufsschluessel
    {

        #region Constructor
        /// <summary>
        /// Public parameterless constructor, which XmlSerializer requires for creating instances.
        /// </summary>
        public BT_ST_Berufsschluessel()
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
