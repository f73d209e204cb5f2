/*
 * Checks a version string against five dot-separated groups of one to three digits. A mismatch
 * returns false with a FalschesVersionsFormat error, wrapped in a BT_Exception, in the out
 * parameter.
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
    /// Datentype, welcher in der SOAP-Message der Komponente Kopf in ,dem Tag <S:Version> verwendet wird.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Version", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Version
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

        public static Boolean IsValid(String _version, out BT_Exception _e)
        {
            _e = null;

            Regex regex1 = new Regex("\\d{1,3}\\.\\d{1,3}\\.\\d{1,3}\\.\\d{1,3}\\.\\d{1,3}");
            if (!regex1.IsMatch(_version))
            {
                IBT_Meldung meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesVersionsFormat);
                _e = new BT_Exception(meldung);
                return false;
            }
            return true;
        }
        #endregion
    }
}
