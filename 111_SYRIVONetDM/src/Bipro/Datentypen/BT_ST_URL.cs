using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Datentype für URLs
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_URL", Namespace = "http://www.bipro.net/namespace/datentypen")]
    public class BT_ST_URL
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
