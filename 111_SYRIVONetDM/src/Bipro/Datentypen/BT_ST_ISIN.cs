/*
 * Checks the pattern of a value for the XML type ST_ISIN. IsValid matches the string against a
 * regular expression. A mismatch is reported as a BT_Exception with a FormatFalsch message from
 * the BT_MeldungsFactory singleton.
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_ISIN", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_ISIN
    {

        #region Constructor
        public BT_ST_ISIN()
        {

        }
        #endregion Constructor


        #region Function
        public static bool IsValid(string _isin, out Global.Meldung.BT_Exception _e)
        {
            _e = null;

            // The pattern is two uppercase letters, nine letters or digits, then one digit, as in
            // "DE0001234567". It is unanchored, so it may match anywhere inside a longer string.
            // Only the character pattern is tested.
            Regex l_datensatz = new Regex(@"[A-Z]{2}[A-Za-z0-9]{9}\d{1}");

            if (!l_datensatz.IsMatch(_isin))
            {
                Global.Meldung.IBT_Meldung l_Meldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.FormatFalsch);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

            return true;
        }
        #endregion Function

        #region Präkonditionen
        #endregion Präkonditionen

        #region Attribute
        #endregion Attribute

        #region Properties
        #endregion Properties


    }
}
