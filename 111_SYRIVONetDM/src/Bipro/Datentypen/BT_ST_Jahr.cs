/*
 * Checks the upper bound of an optional integer for the XML type ST_Jahr. The class has no data.
 * When the bound is exceeded, IsValid returns false and a WertZuGross message from the
 * BT_MeldungsFactory singleton, wrapped in a BT_Exception.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Jahr", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Jahr
    {

        #region Constructor
        public BT_ST_Jahr()
        {

        }
        #endregion Constructor


        #region Function
        public static bool IsValid(int? _jahr, out Global.Meldung.BT_Exception _e)
        {
            _e = null;

            // The lifted comparison is false for null, so a null value passes. 10000 fails, while
            // negative values pass because no lower bound is tested.
            if (_jahr > m_TotalDigits)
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
        private static decimal m_TotalDigits = 9999;
        #endregion Attribute

        #region Properties
        #endregion Properties


    }
}
