/*
 * Checks that a VU-Nummer is at most 17 characters long. A longer value returns false, with a
 * TextZuLang error built by BT_MeldungsFactory and passed out as a BT_Exception rather than
 * thrown.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// 
    /// Datentype, welcher die maximal erlaubte Zeichenlänge für eine VU-Nummer definiert
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_VUNummer", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_VUNummer
    {
        
        #region Konstruktoren
        #endregion
        
        #region Felder
        /// <summary>
        /// Length limits, in characters, used by IsValid.
        /// </summary>
        private static Int32 m_MaxLength = 17;
        private static Int32 m_MinLength = 0;
        #endregion

        #region Eventhandler

        #endregion

        #region Properties

        #endregion

        #region Methoden

        /// <summary>
        /// The string must not be null because Length is read directly. For example, a 17-character
        /// value passes and an 18-character value fails with TextZuLang.
        /// </summary>
        public static Boolean IsValid(String _vunummer, out BT_Exception _e)
        {
            // _e is set only when the check fails, so callers can test either it or the return
            // value.
            _e = null;

            if (_vunummer.Length > m_MaxLength)
            {
                IBT_Meldung meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.TextZuLang);
                _e = new BT_Exception(meldung);
                return false;
            }
            if (_vunummer.Length < m_MinLength)
            {
                IBT_Meldung meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.TextZuKurz);
                _e = new BT_Exception(meldung);
                return false;
            }

            return true;
        }
        #endregion
    }
}
