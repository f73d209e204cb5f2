using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Marker type for ST_DatumZeit, checked by a regex.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_DatumZeit", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_DatumZeit
    {

        #region Constructor
        public BT_ST_DatumZeit()
        {

        }
        #endregion Constructor


        #region Function
        /// <summary>
        /// Requires a date, then T, then hours and minutes as the whole string; optional seconds and an
        /// optional time zone may follow, their ranges are not checked.
        /// </summary>
        public static bool IsValid(string _datumzeit, out Global.Meldung.BT_Exception _e)
        {
            _e = null;

            // Hours are limited to 00-23 and minutes to 00-59.
            Regex l_datensatz = new Regex(@"^\d{4}\-[0-1][0-9]-[0-3][0-9]T([0-1][0-9]|2[0-3]):[0-5][0-9](:\d{2}(\.\d+)?)?(Z|[+\-]\d{2}:\d{2})?$");
            
            if (_datumzeit == null || !l_datensatz.IsMatch(_datumzeit))
            {
                Global.Meldung.IBT_Meldung l_Meldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumZeitFormat);
                _e = new Global.Meldung.BT_Exception(l_Meldung);
                return false;
            }

            return true;
        }
        #endregion Function

        #region Präkonditionen
        #endregion Präkonditionen

        #region Attribute
        #endregion Attribute

        #region Properties
        #endregion Properties


    }
}
