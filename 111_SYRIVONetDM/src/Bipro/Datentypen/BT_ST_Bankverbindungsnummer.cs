/*
 * Checks the length of a value for the XML type ST_Bankverbindungsnummer, through a static IsValid
 * on a class without data. The upper bound is tested first, then the lower one. The first failure
 * is returned as a BT_Exception wrapping a BT_MeldungsFactory error message.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Bankverbindungsnummer", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Bankverbindungsnummer
    {

        #region Constructor
        public BT_ST_Bankverbindungsnummer()
        {

        }
        #endregion Constructor


        #region Function
        /// <summary>
        /// On success _e stays null and the result is true. The argument has to be non-null,
        /// because Length is read straight away.
        /// </summary>
        public static bool IsValid(string _bankverbindungsnummer, out BT_Exception _e)
        {
            _e = null;

            if (_bankverbindungsnummer.Length > m_MaxLength)
            {
                IBT_Meldung l_Meldung = Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

            if (_bankverbindungsnummer.Length < m_MinLength)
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
        /// Any length from 0 to 255 passes, including the empty string. A 256-character value fails
        /// with TextZuLang.
        /// </summary>
        private static int m_MaxLength = 255;
        private static int m_MinLength = 0;
        #endregion Attribute

        #region Properties
        #endregion Properties


    }
}
