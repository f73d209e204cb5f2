/*
 * Checks the length of strings for the XML type ST_BIC, which is the only behaviour of this
 * otherwise empty class. IsValid reports the first failed bound as a BT_Exception carrying an
 * error message built by the BT_MeldungsFactory singleton.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_BIC", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_BIC
    {

        #region Constructor
        public BT_ST_BIC()
        {

        }
        #endregion Constructor


        #region Function
        /// <summary>
        /// Only the length is tested, not the characters. A 10-character value passes, 12 fails
        /// with TextZuLang and 7 fails with TextZuKurz. A null string is not handled.
        /// </summary>
        public static bool IsValid(string _bic, out BT_Exception _e)
        {
            _e = null;

            if (_bic.Length > m_MaxLength)
            {
                IBT_Meldung l_Meldung = Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

            if (_bic.Length < m_MinLength)
            {
                IBT_Meldung l_Meldung = Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuKurz);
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
        /// Valid lengths are 8 through 11 inclusive.
        /// </summary>
        private static int m_MaxLength = 11;
        private static int m_MinLength = 8;
        #endregion Attribute

        #region Properties
        #endregion Properties



    }
}
