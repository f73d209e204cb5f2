namespace SYRIVO.Net.DM.Zendelio.Leben
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.DM.Bipro.Leben;

    #region DataMember
    /// <summary>
    /// Product building block without its own attributes. It exists only as a separate XML and
    /// contract type derived from BT_Elementarprodukt.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "UnspezifischesElementarprodukt", Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
    public class BT_UnspezifischesElementarprodukt : BT_Elementarprodukt
    #endregion
    {
        #region constructor

        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public BT_UnspezifischesElementarprodukt()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">
        /// true     - alle Attribute plus Unterstrukturen mit Testwerten initialisieren
        /// false    - alle Attribute plus Unterstrukturen ohne Testwerten initialisieren
        ///</param>
        public BT_UnspezifischesElementarprodukt(bool _initFlag)
            : base(_initFlag)
        {
            // Initialize is empty, so the flag only has an effect through the base constructor.
            if (_initFlag == true)
            {
                this.Initialize();
            }
        }

        #endregion

        #region utility methods

        /// <summary>
        /// Initialisierungsmethode
        /// </summary>
        public override void Initialize()
        {
        }

        #endregion
    }
}
