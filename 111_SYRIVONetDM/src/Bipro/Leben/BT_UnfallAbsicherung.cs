/*
 * Marks accident cover as a life-insurance elementary product under the BiPRO leben XML type name
 * UnfallAbsicherung; it declares no data of its own and relies entirely on BT_Elementarprodukt.
 */
namespace SYRIVO.Net.DM.Bipro.Leben
{
    using System;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;

    [XmlType(TypeName = "UnfallAbsicherung", Namespace = "http://www.bipro.net/namespace/leben")]
    [Serializable]
    [DataContract]
    public class BT_UnfallAbsicherung : BT_Elementarprodukt
    {
        public BT_UnfallAbsicherung()
            : base()
        {
        }

        public BT_UnfallAbsicherung(bool _initFlag)
            : base(_initFlag)
        {
            // Initialize is empty here, so passing true adds nothing beyond what the base
            // constructor does with the flag.
            if (_initFlag == true)
            {
                this.Initialize();
            }
        }

        /// <see cref="BT_Schnittstelle_Vertrag_Objekt.Initialize"/>
        public override void Initialize()
        {
        }
    }
}
