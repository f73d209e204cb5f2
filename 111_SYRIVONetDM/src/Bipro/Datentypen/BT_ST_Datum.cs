using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Marker type for ST_Datum; the check is a regex on the text form.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Datum", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Datum
    {

        #region Constructor
        public BT_ST_Datum()
        {

        }
        #endregion Constructor


        #region Function
        /// <summary>
        /// The pattern is anchored, so the whole string must have the yyyy-MM-dd shape.
        /// Month and day are only loosely range-limited, so "2020-19-39" matches.
        /// </summary>
        public static bool IsValid(string _datum, out Global.Meldung.BT_Exception _e)
        {
            _e = null;

              // A null string makes Regex.IsMatch throw ArgumentNullException.
              if(!Regex.IsMatch(_datum, @"^\d{4}\-[0-1][0-9]-[0-3][0-9]\z"))
            {
                Global.Meldung.IBT_Meldung l_Meldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat);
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
