/*
 * Checks the length of a string for the XML type ST_Adressnummer. The class holds no data and only
 * offers a static IsValid. IsValid tests the maximum before the minimum, so only the first broken
 * bound is reported. That report is a BT_Exception built from a BT_MeldungsFactory error message.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Adressnummer", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Adressnummer
    {

        #region Constructor
        public BT_ST_Adressnummer()
        {

        }
        #endregion Constructor


        #region Function
        /// <summary>
        /// Returns true with _e null on success. The string must not be null, because its Length is
        /// read without a check.
        /// </summary>
        public static bool IsValid(string _adressnummer, out Global.Meldung.BT_Exception _e)
        {
            _e = null;

            if(_adressnummer.Length > m_MaxLength)
            {
                Global.Meldung.IBT_Meldung l_Meldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

            if (_adressnummer.Length < m_MinLength)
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
        /// Accepted lengths run from 0 to 255, so an empty string passes.
        /// </summary>
        private static int m_MaxLength = 255;
        private static int m_MinLength = 0;
        #endregion Attribute

        #region Properties
        #endregion Properties


    }
}
