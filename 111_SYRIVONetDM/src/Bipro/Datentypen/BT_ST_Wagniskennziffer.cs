using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// 211371
    /// Datentype, welcher keine Längenbeschränkung hat
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Wagniskennziffer", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_Wagniskennziffer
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
        #endregion
    }
}
