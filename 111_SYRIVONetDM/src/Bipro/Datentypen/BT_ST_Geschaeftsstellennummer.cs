/*
 * Checks the format of a value for the XML type ST_Geschaeftsstellennummer. The static IsValid
 * tests the string against a four-digit regular expression. A mismatch is reported as a
 * BT_Exception carrying a FormatFalsch error message from the BT_MeldungsFactory singleton.
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Geschaeftsstellennummer", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Geschaeftsstellennummer
    {

        #region Constructor
        public BT_ST_Geschaeftsstellennummer()
        {
        }
        #endregion Constructor


        #region Function
        public static bool IsValid(string _geschaeftsstellennummer, out Global.Meldung.BT_Exception _e)
        {
            _e = null;

            // The pattern is not anchored, so any string containing four consecutive digits
            // matches. For example, "1234" and "ab12345" pass, while "123" fails. Regex.IsMatch
            // throws on null input.
            Regex l_datensatz = new Regex(@"\d{4}");
            
            if (!l_datensatz.IsMatch(_geschaeftsstellennummer))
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
