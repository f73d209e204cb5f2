/*
 * Checks the maximum length of a value for the XML type ST_KVTarifID, which is the sole behaviour
 * of an otherwise empty class. Exceeding the limit returns false with a BT_Exception holding a
 * TextZuLang error message from the BT_MeldungsFactory singleton.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_KVTarifID", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_KVTarifID
    {

        #region Constructor
        public BT_ST_KVTarifID()
        {

        }
        #endregion Constructor


        #region Function
        /// <summary>
        /// Any length from 0 to 30 passes, and 31 characters fail. A null string is not handled,
        /// because Length is read directly.
        /// </summary>
        public static bool IsValid(string _kvtarifid, out BT_Exception _e)
        {
            _e = null;
            if (_kvtarifid.Length > m_MaxLength)
            {
                IBT_Meldung l_Meldung = Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

            return true;
        }
        #endregion Function

        #region Präkonditionen
        #endregion Präkonditionen

        #region Attribute
        private static int m_MaxLength = 30;
        #endregion Attribute

        #region Properties
        #endregion Properties


    }
}
