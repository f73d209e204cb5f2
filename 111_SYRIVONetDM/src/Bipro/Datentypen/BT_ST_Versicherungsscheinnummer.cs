/*
 * Checks that a Versicherungsscheinnummer is at most 17 characters long. A longer value returns
 * false, with a TextZuLang error built by BT_MeldungsFactory and wrapped in a BT_Exception, which
 * is handed back through the out parameter rather than thrown.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// 198701
    /// Datentype, welcher die maximal erlaubte Länge einer Versicherungsscheinnummer definiert
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Versicherungsscheinnummer", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Versicherungsscheinnummer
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
        public static Boolean IsValid(String _versicherungsscheinnummer, out BT_Exception _e)
        {
            // _e is set only when the check fails.
            _e = null;

            if (_versicherungsscheinnummer.Length > m_MaxLength)
            {
                IBT_Meldung meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.TextZuLang);
                _e = new BT_Exception(meldung);
                return false;
            }
            if (_versicherungsscheinnummer.Length < m_MinLength)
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
