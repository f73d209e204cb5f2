/*
 * Checks that a timestamp string contains a date and time shaped like yyyy-MM-ddTHH:mm:ss. A
 * mismatch returns false with a FalschesZeitstempelFormat error, wrapped in a BT_Exception, in the
 * out parameter.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// 198701
    /// Datentype, welcher in der SOAP-Message der Komponente Kopf in ,dem Tag <S:Sendezeitpunkt> verwendet wird.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Zeitstempel", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Zeitstempel
    {
        
        #region Konstruktoren
        #endregion
        
        #region Felder
        #endregion

        #region Eventhandler

        #endregion

        #region Properties

        #endregion

        #region Methoden

        public static Boolean IsValid(String _zeitstempel, out BT_Exception _e)
        {
            _e = null;

            // Each field is matched by digit ranges only, for example the month as [0-1][0-9], so
            // only the shape is checked and not the calendar. Without anchors, fractions or a time
            // zone after the seconds still match, and a null string makes IsMatch throw
            // ArgumentNullException.
            Regex regex1 = new Regex("\\d{4}\\-[0-1][0-9]-[0-3][0-9]T[0-2][0-9]:[0-6][0-9]:[0-6][0-9]");
            if (!regex1.IsMatch(_zeitstempel))
            {
                IBT_Meldung meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesZeitstempelFormat);
                _e = new BT_Exception(meldung);
                return false;
            }
            return true;
        }
        #endregion
    }
}
