using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Marker type for ST_Datum; the check is on the text form.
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
        /// The whole string must be an existing calendar date in the form yyyy-MM-dd, so
        /// "2020-19-39" fails. A null value fails the check as well.
        /// </summary>
        public static bool IsValid(string _datum, out Global.Meldung.BT_Exception _e)
        {
            _e = null;
            DateTime l_Datum;

              if(_datum == null || !DateTime.TryParseExact(_datum, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out l_Datum))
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
