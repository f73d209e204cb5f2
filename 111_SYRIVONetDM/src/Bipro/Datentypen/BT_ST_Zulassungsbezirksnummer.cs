/*
 * Limits a Zulassungsbezirksnummer to at most four characters. A longer value returns false, with
 * a TextZuLang error from BT_MeldungsFactory wrapped in a BT_Exception and handed back through the
 * out parameter rather than thrown.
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
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Zulassungsbezirksnummer", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Zulassungsbezirksnummer
    {

        #region Konstruktoren
        #endregion

        #region Felder
        /// <summary>
        /// Length limits, in characters, used by IsValid.
        /// </summary>
        private static Int32 m_MaxLength = 4;
        private static Int32 m_MinLength = 0;
        #endregion

        #region Eventhandler

        #endregion

        #region Properties

        #endregion

        #region Methoden

        /// <summary>
        /// The string must not be null because Length is read directly. For example, a 4-character
        /// value passes and a 5-character value fails with TextZuLang.
        /// </summary>
        public static Boolean IsValid(String _zulassungsbezirksnummer, out BT_Exception _e)
        {
            // _e stays null whenever the method returns true.
            _e = null;

            if (_zulassungsbezirksnummer.Length > m_MaxLength)
            {
                IBT_Meldung meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.TextZuLang);
                _e = new BT_Exception(meldung);
                return false;
            }
            if (_zulassungsbezirksnummer.Length < m_MinLength)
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
