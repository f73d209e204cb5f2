/*
 * Checks the maximum length of a value for the XML type ST_KVPruefcode; the class holds no data. A
 * value longer than allowed yields false and a TextZuLang message from the BT_MeldungsFactory
 * singleton, wrapped in a BT_Exception.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_KVPruefcode", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_KVPruefcode
    {

        #region Constructor
        public BT_ST_KVPruefcode()
        {

        }
        #endregion Constructor


        #region Function
        /// <summary>
        /// There is no minimum, so the empty string passes, while a 7-character value fails. Null
        /// input is not handled.
        /// </summary>
        public static bool IsValid(string _kvpruefcode, out Global.Meldung.BT_Exception _e)
        {
            _e = null;
            if (_kvpruefcode.Length > m_MaxLength)
            {
                Global.Meldung.IBT_Meldung l_Meldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

            return true;
        }
        #endregion Function

        #region Präkonditionen
        #endregion Präkonditionen

        #region Attribute
        private static int m_MaxLength = 6;
        #endregion Attribute

        #region Properties
        #endregion Properties


    }
}
