/*
 * Checks that a transition age lies between 18 and 25 inclusive. Otherwise it returns false and
 * hands back the error message, wrapped in a BT_Exception, through the out parameter instead of
 * throwing.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// 211361
    /// 211783
    /// Datentype, welcher ein Übergangsalter zwischen 18 und 25 Jahren zulässt
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Uebergangsalter", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Uebergangsalter
    {
        
        #region Konstruktoren

        #endregion
        
        #region Felder
        /// <summary>
        /// Inclusive upper and lower bounds used by IsValid.
        /// </summary>
        private static int m_MaxValue = 25;
        private static int m_MinValue = 18;
        #endregion

        #region Eventhandler

        #endregion

        #region Properties

        #endregion

        #region Methoden

        /// <summary>
        /// A null age makes both lifted comparisons false, so null is reported valid. For example,
        /// 26 fails with WertZuGross, 17 fails with WertZuKlein, and 18 and 25 pass.
        /// </summary>
        public static Boolean IsValid(Int32? _uebergangsalter, out BT_Exception _e)
        {
            // _e stays null whenever the method returns true.
            _e = null;

            if (_uebergangsalter > m_MaxValue)
            {
                IBT_Meldung meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.WertZuGross);
                _e = new BT_Exception(meldung);
                return false;
            }
            if (_uebergangsalter < m_MinValue)
            {
                IBT_Meldung meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.WertZuKlein);
                _e = new BT_Exception(meldung);
                return false;
            }

            return true;
        }
        #endregion
    }
}
