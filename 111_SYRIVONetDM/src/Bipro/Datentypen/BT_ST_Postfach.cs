/*
 * Checks the length of a string for the XML type ST_Postfach. The class has no data and only
 * offers a static IsValid. The maximum is tested before the minimum. The first failure is returned
 * as a BT_Exception wrapping a BT_MeldungsFactory error message.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Postfach", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Postfach
    {

        #region Constructor
        public BT_ST_Postfach()
        {
        }
        #endregion Constructor


        #region Function
        /// <summary>
        /// Returns true with a null _e on success. A null argument is not handled, because Length
        /// is read without a check.
        /// </summary>
        public static bool IsValid(string _postfach, out Global.Meldung.BT_Exception _e)
        {
            _e = null;

            if (_postfach.Length > m_MaxLength)
            {
                Global.Meldung.IBT_Meldung l_Meldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

            if (_postfach.Length < m_MinLength)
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
        /// <summary>
        /// Lengths 0 to 8 pass, while a 9-character value fails with TextZuLang.
        /// </summary>
        private static int m_MaxLength = 8;
        private static int m_MinLength = 0;
        #endregion Attribute

        #region Properties
        #endregion Properties


    }
}
