/*
 * Checks the length of a value for the XML type ST_KVPersonNummer, through a static IsValid on a
 * class without data. IsValid tests the upper bound, then the lower one. It returns the first
 * failure as a BT_Exception wrapping an error message from the BT_MeldungsFactory singleton.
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
    [XmlType(TypeName = "ST_KVPersonNummer", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_KVPersonNummer
    {

        #region Constructor
        public BT_ST_KVPersonNummer()
        {

        }
        #endregion Constructor


        #region Function
        /// <summary>
        /// Strings of 0 to 4 characters pass, while "12345" fails with TextZuLang. The string must
        /// not be null, because Length is read without a check.
        /// </summary>
        public static bool IsValid(string _kvpersonnummer, out BT_Exception _e)
        {
            _e = null;

            if (_kvpersonnummer.Length > m_MaxLength)
            {
                IBT_Meldung l_Meldung = Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

            if (_kvpersonnummer.Length < m_MinLength)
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
        /// Empty input lies within this range.
        /// </summary>
        private static int m_MaxLength = 4;
        private static int m_MinLength = 0;
        #endregion Attribute

        #region Properties
        #endregion Properties


    }
}
