/*
 * Empty class that gives the XML type ST_Herstellerschluessel its serialization name and
 * namespace. No validation is defined for it.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Herstellerschluessel", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Herstellerschluessel
    {

        #region Constructor
        /// <summary>
        /// Public parameterless constructor, needed by XmlSerializer to create instances.
        /// </summary>
        public BT_ST_Herstellerschluessel()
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
