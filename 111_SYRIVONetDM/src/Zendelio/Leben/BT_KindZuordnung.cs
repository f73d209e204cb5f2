using System;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// <para>ID: 6941; TYPE: [Klasse]; STATUS: [in Bearbeitung];VERSION: [2.2.10]</para>
    /// <para>Global eindeutige ID: {8D82C1AE-5DEF-4555-9ED5-518DE68EDB97}</para>
    /// <para>Umsetzung: [Code]</para>
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlType(TypeName = "KindZuordnung", Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
    public class BT_KindZuordnung:BT_Partnerrolle
    {
        #region public Konstruktoren

        /// <summary>
        /// The parameterless constructor is needed for XML and DataContract deserialization.
        /// </summary>
        public BT_KindZuordnung()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">initializiert wenn true</param>
        public BT_KindZuordnung(bool _initFlag)
            : base (_initFlag)
        {
            // All test values come from the BT_Partnerrolle base constructor. Initialize below is
            // empty, so the flag only controls base initialization.
            if (_initFlag)
            {
                Initialize();
            }
        }
        #endregion
        #region public Methoden

        /// <summary>
        /// initialisiert alle internen Felder
        /// </summary>
        public override void Initialize()
        {
        }
        #endregion
    }
}
