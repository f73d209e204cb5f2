/*
 * Names the lessor partner role as its own XML type in the vehicle namespace; it adds no members
 * to BT_Partnerrolle, so the type itself carries the meaning.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
    /// <remarks />
    [SerializableAttribute()]
    [DataContractAttribute()]
    [XmlTypeAttribute(TypeName = "Leasinggeber", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
    public class BT_Leasinggeber : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
    {
        public BT_Leasinggeber()
            : base()
        {
        }
        
        /// <summary>
        /// Initialize is empty, so a true flag changes nothing beyond what the base constructor
        /// does.
        /// </summary>
        public BT_Leasinggeber(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
            {
                this.Initialize();
            }
        }
        
        public override void Initialize()
        {
        }
    }
}
