/*
 * Checks that a variant version key is between 1 and 12 characters long. On failure it returns
 * false and passes out a BT_Exception holding a TextZuLang or TextZuKurz error from
 * BT_MeldungsFactory instead of throwing.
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
    /// Datentype, welcher in unseren Schemas den Verweis auf die versID des Datenkatalogs für eine Variante realisiert.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_VarianteVersionSchluessel", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_VarianteVersionSchluessel
    {
        
        #region Konstruktoren
        #endregion
        
        #region Felder
        /// <summary>
        /// Inclusive length bounds, in characters, used by IsValid.
        /// </summary>
        private static Int32 m_MaxLength = 12;
        private static Int32 m_MinLength = 1;
        #endregion

        #region Eventhandler

        #endregion
        #region Properties

        #endregion

        #region Methoden

        /// <summary>
        /// The string must not be null because Length is read directly. For example, an empty
        /// string fails with TextZuKurz, 13 characters fail with TextZuLang, and 1 to 12 characters
        /// pass.
        /// </summary>
        public static Boolean IsValid(String _varianteversionschluessel, out BT_Exception _e)
        {
            // _e stays null whenever the method returns true.
            _e = null;

            if (_varianteversionschluessel.Length > m_MaxLength)
            {
                IBT_Meldung meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.TextZuLang);
                _e = new BT_Exception(meldung);
                return false;
            }
            if (_varianteversionschluessel.Length < m_MinLength)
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
