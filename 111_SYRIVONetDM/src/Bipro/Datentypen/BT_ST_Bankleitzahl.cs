/*
 * Checks the length of a value for the XML type ST_Bankleitzahl. The class has no data, and its
 * static IsValid accepts only strings of exactly 8 characters. A broken bound produces an error
 * message through the BT_MeldungsFactory singleton, which is wrapped in a BT_Exception returned
 * through the out parameter. The method then returns false.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Bankleitzahl", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Bankleitzahl
    {

        #region Constructor
        public BT_ST_Bankleitzahl()
        {

        }
        #endregion Constructor


        #region Function
        /// <summary>
        /// Because both bounds are 8, a 9-character value fails with TextZuLang and a 7-character
        /// one fails with TextZuKurz. The characters themselves are not checked. Null input is not
        /// handled.
        /// </summary>
        public static bool IsValid(string _bankleitzahl, out Global.Meldung.BT_Exception _e)
        {
            _e = null;

            if (_bankleitzahl.Length > m_MaxLength)
            {
                Global.Meldung.IBT_Meldung l_Meldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

            if (_bankleitzahl.Length < m_MinLength)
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
        private static int m_MaxLength = 8;
        private static int m_MinLength = 8;
        #endregion Attribute

        #region Properties
        #endregion Properties


    }
}
