using System;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    ///Texteingabe
    /// </summary>
    [System.SerializableAttribute()]
    [DataContract]
    [XmlType(TypeName = "AntwortText", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public class BT_AntwortText : BT_Antwort
    {
        public BT_AntwortText()
        {
            // tu nix
        }
       /// <summary>
        /// <para>
        /// Initialisierender Konstruktor zur Erzeugung einer Instanz der abgeleiteten Klasse BT_AntwortText  aus der aktuellen Klasse BT_Antwort .
        /// </para>
        /// </summary>
        /// <param name="_initFlag">Flag ob eine Standardinitialisierung mit Dummy-Werten erfolgen soll.</param>
        public BT_AntwortText(System.Boolean _initFlag)
            : base(_initFlag)
        {
            // Initialize is empty here, so the flag only runs the base initialisation, which has
            // already run in the base constructor.
            if (_initFlag)
                this.Initialize();
        }
        #region Methoden
        /// <summary>
        /// <para>
        /// Initialisierungsmethode.
        /// </para>
        /// </summary>
        public override void Initialize()
        {
        }
        #endregion //Methoden
    }
}
