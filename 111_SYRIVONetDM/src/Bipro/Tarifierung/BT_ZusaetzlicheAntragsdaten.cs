/*
 * Abstract data-contract base for additional application data in the tarifierung XML namespace. It
 * adds no fields and gives derived types a pair of constructors and an empty Initialize to
 * override.
 */
using System;
using System.Runtime.Serialization;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;


namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    /// <summary>
    /// ZusaetzlicheAntragsdaten
    /// </summary>
    [DataContract, Serializable, System.Xml.Serialization.XmlType(TypeName = "ZusaetzlicheAntragsdaten", Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public abstract class BT_ZusaetzlicheAntragsdaten : BT_Objekt
    {
        #region Konstruktor
        public BT_ZusaetzlicheAntragsdaten() : base()
        {
        }
        /// <summary>
        /// Initialize is virtual, so when _initFlag is true this call runs the most-derived
        /// override before any derived constructor body has executed.
        /// </summary>
        public BT_ZusaetzlicheAntragsdaten(bool _initFlag) : base(_initFlag)
        {
            // Flag gesetzt
            if (_initFlag == true)
                // Initialisieren
                Initialize();
        }
        #endregion

        #region Methoden

        public override void Initialize()
        {
        }
        #endregion
    }
}
