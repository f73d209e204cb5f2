/*
 * Checks the length of strings for the XML type ST_Kontonummer. The class has no data and offers
 * only a static IsValid. The first broken bound is reported as a BT_Exception around an error
 * message from the BT_MeldungsFactory singleton, and the method returns false.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Kontonummer", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Kontonummer
    {

        #region Constructor
        public BT_ST_Kontonummer()
        {

        }
        #endregion Constructor


        #region Function
        /// <summary>
        /// Only the length is tested, not which characters the string contains. Null input is not
        /// handled.
        /// </summary>
        public static bool IsValid(string _kontonummer, out Global.Meldung.BT_Exception _e)
        {
            _e = null;

            if(_kontonummer.Length > m_MaxLength)
            {
                Global.Meldung.IBT_Meldung l_Meldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

            if(_kontonummer.Length < m_MinLength)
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
        /// Valid lengths are 1 to 12. The empty string fails with TextZuKurz, and 13 characters
        /// fail with TextZuLang.
        /// </summary>
        private static int m_MaxLength = 12;
        private static int m_MinLength = 1;
        #endregion Attribute

        #region Properties
        #endregion Properties


    }
}
