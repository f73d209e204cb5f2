/*
 * Checks the length of strings for the XML type ST_IBAN. The class has no data and exposes only a
 * static IsValid. The maximum is tested before the minimum. The first failure is handed out as a
 * BT_Exception around an error message from the BT_MeldungsFactory singleton.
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
    [XmlType(TypeName = "ST_IBAN", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_IBAN
    {
        #region Constructor
        public BT_ST_IBAN()
        {
        }
        #endregion Constructor


        #region Function
        /// <summary>
        /// Only the length is inspected, not the individual characters. Null input is not handled.
        /// </summary>
        public static bool IsValid(string _iban, out BT_Exception _e)
        {
            _e = null;
            
            if (_iban.Length > m_MaxLength)
            {
                IBT_Meldung l_Meldung = Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

            if (_iban.Length < m_MinLength)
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
        /// Accepted lengths are 22 through 34, so a 21-character string fails with TextZuKurz.
        /// </summary>
        private static int m_MaxLength = 34;
        private static int m_MinLength = 22;
        #endregion Attribute

        #region Properties
        #endregion Properties



    }
}
