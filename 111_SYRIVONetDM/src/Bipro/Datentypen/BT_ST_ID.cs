/*
 * Checks that a string for the XML type ST_ID is not empty; the class offers nothing else. A
 * failure returns false with a TextZuKurz message from the BT_MeldungsFactory singleton, wrapped
 * in a BT_Exception.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_ID", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_ID
    {

        #region Constructor
        public BT_ST_ID()
        {

        }
        #endregion Constructor


        #region Function
        /// <summary>
        /// Only a minimum length of 1 applies, so the empty string fails and every longer string
        /// passes. The argument must be non-null.
        /// </summary>
        public static bool IsValid(string _id, out Global.Meldung.BT_Exception _e)
        {
            _e = null;

            if (_id.Length < m_MinLength)
            {
                Global.Meldung.IBT_Meldung l_Meldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuKurz);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

            return true;
        }
        #endregion Function

        #region Präkonditionen
        #endregion Präkonditionen

        #region Attribute
        private static int m_MinLength = 1;
        #endregion Attribute

        #region Properties
        #endregion Properties


    }
}
