/*
 * Checks the length of a value for the XML type ST_AmtlichesKennzeichen, through a static IsValid
 * on an otherwise empty class. A failed bound yields false, plus an error message from the
 * BT_MeldungsFactory singleton wrapped in a BT_Exception and passed out to the caller. Success
 * yields true and a null _e.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_AmtlichesKennzeichen", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_AmtlichesKennzeichen
    {

        #region Constructor
        public BT_ST_AmtlichesKennzeichen()
        {

        }
        #endregion Constructor


        #region Function
        /// <summary>
        /// Length is read directly, so a null argument is not accepted here. A 13-character value
        /// fails with TextZuLang.
        /// </summary>
        public static bool IsValid(string _amtlicheskennzeichen, out Global.Meldung.BT_Exception _e)
        {
            _e = null;

            if (_amtlicheskennzeichen.Length > m_MaxLength)
            {
                Global.Meldung.IBT_Meldung l_Meldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

            if (_amtlicheskennzeichen.Length < m_MinLength)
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
        /// Bounds are 0 to 12 characters inclusive, so the empty string is valid.
        /// </summary>
        private static int m_MaxLength = 12;
        private static int m_MinLength = 0;
        #endregion Attribute

        #region Properties
        #endregion Properties

    }
}
