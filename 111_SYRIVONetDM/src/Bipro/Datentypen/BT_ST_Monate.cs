/*
 * Checks the range of an optional integer for the XML type ST_Monate, allowing 0 through 12. A
 * value above the range yields WertZuGross and one below yields WertZuKlein. Each is wrapped in a
 * BT_Exception built from the BT_MeldungsFactory singleton.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Monate", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Monate
    {

        #region Constructor
        public BT_ST_Monate()
        {
        }
        #endregion Constructor


        #region Function
        public static bool IsValid(int? _monate, out Global.Meldung.BT_Exception _e)
        {
            _e = null;

            // Lifted comparisons on int? are false for null, so a null value passes both tests and
            // returns true.
            if (_monate > m_MaxValue)
            {
                Global.Meldung.IBT_Meldung l_Meldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.WertZuGross);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

         
            // For example, 13 fails the upper test and -1 fails here. Both 0 and 12 pass, because
            // the bounds are inclusive.
            if (_monate < m_MinValue)
            {
                Global.Meldung.IBT_Meldung l_Meldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.WertZuKlein);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }



            return true;
        }
        #endregion Function

        #region Präkonditionen
        #endregion Präkonditionen

        #region Attribute
        private static int m_MaxValue = 12;
        private static int m_MinValue = 0;
        #endregion Attribute

        #region Properties
        #endregion Properties


    }
}
