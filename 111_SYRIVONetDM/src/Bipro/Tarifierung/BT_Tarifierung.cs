using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Xml.Schema;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Kranken;


namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName="Tarifierung", Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public partial class BT_Tarifierung : BT_TAA
    {
    }
}
