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
    /// Basisklasse fuer Bedingungen zur Interaktion.
    /// </summary>
    [System.SerializableAttribute()]
    [DataContract]
    [XmlType(TypeName = "Bedingung", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public abstract class BT_Bedingung : BT_Objekt
    {
        public BT_Bedingung()
        {
            // tu nix
        }
        /// <param name="_initFlag">Flag ob eine Standardinitialisierung mit Dummy-Werten erfolgen soll.</param>
        public BT_Bedingung(System.Boolean _initFlag)
            : base(_initFlag)
        {
            // Initialize is virtual, so this runs the most derived override, and each derived
            // constructor then calls it again with the same flag.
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
