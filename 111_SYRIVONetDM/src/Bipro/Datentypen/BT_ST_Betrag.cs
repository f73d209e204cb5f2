/*
 * Validates an optional decimal for the XML type ST_Betrag: it may have at most 2 fractional
 * digits and may not exceed 9999999999.99. Each failure returns false with a BT_Exception wrapping
 * a BT_MeldungsFactory error message. Null passes both tests.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Betrag", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Betrag
    {

        #region Constructor
        public BT_ST_Betrag()
        {
        }
        #endregion Constructor


        #region Function
        public static bool IsValid(decimal? _betrag, out Global.Meldung.BT_Exception _e)
        {
            _e = null;

            // Rounding to 2 places must leave the value unchanged. For example, 12.30 passes,
            // while 12.345 rounds to 12.34 and so fails with NachkommstellenZuGross. The null test
            // keeps a null value out of this branch.
            if ( _betrag != Math.Round(_betrag.GetValueOrDefault(), m_FractionDigits) && _betrag != null)
            {
                Global.Meldung.IBT_Meldung l_Meldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.NachkommstellenZuGross);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

            // There is no lower bound, so negative values of any size pass.
            if (_betrag > m_TotalDigits && _betrag!= null)
            {
                Global.Meldung.IBT_Meldung l_Meldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.WertZuGross);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }
 
            return true;
        }
        #endregion Function

        #region Präkonditionen
        #endregion Präkonditionen

        #region Attribute
        private static decimal m_TotalDigits = 9999999999.99M;
        private static int m_FractionDigits = 2;
        #endregion Attribute

        #region Properties
        #endregion Properties

    }
}
