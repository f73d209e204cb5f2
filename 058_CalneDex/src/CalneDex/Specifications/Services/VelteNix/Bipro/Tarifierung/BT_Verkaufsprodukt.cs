/*
 * Converts a data-model sales product into a Produktbaustein holding its products. Each health
 * product becomes a Kranken product and each life product a Leben product. The constructor fills
 * Produkt first and then the shared fields through the inherited Initialize.
 */
using System.Linq;
using ns1 = SYRIVO.Net.DM.Bipro.Kranken;
using ns2 = SYRIVO.Net.DM.Bipro.Leben;
using ns3 = CalneDex.Specifications.Services.VelteNix.Basis;
using ns4 = SYRIVO.Net.DM.Bipro.Tarifierung;
using ns5 = CalneDex.Specifications.Services.VelteNix.Bipro.Kranken;
using ns6 = CalneDex.Specifications.Services.VelteNix.Bipro.Leben;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung
{
#region classes
[global::System.Serializable]
[global::System.Runtime.Serialization.DataContractAttribute()]
[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="Verkaufsprodukt", Namespace="http://www.bipro.net/namespace/tarifierung")]
public class BT_Verkaufsprodukt 
    : BT_Produktbaustein
{

    /// <summary>
    /// Amtlich bzw. alt: 7000
    /// Standardisiert bzw. neu: /BiproContainer/.../Verkaufsprodukt/Produkt
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    private ns3.BT_List<BT_Produkt> m_Produkt;

    public BT_Verkaufsprodukt()
    {
    }
        
    public BT_Verkaufsprodukt(ns4.BT_Verkaufsprodukt _vkpDM)
    {
        // Produkt
        if (_vkpDM == null) { return; }
        // Products are grouped by kind: all health products come before all life products,
        // whatever the model order. For example, life L1, health K1, life L2 becomes K1, L1, L2.
        // Items of neither type are not copied.
        if (_vkpDM.Produkt != null && _vkpDM.Produkt.Count > 0)
        {            
            this.Produkt = new ns3.BT_List<BT_Produkt>();

            foreach (ns1.BT_KrankenProdukt kd in _vkpDM.Produkt.OfType<ns1.BT_KrankenProdukt>())
            {
                this.Produkt.Add(new ns5.BT_KrankenProdukt(kd));
            }

            foreach (ns2.BT_Produkt lp in _vkpDM.Produkt.OfType<ns2.BT_Produkt>())
            {
                this.Produkt.Add(new ns6.BT_Produkt(lp));
            }
            
        }
        // Resolves to BT_Produktbaustein.Initialize, so validation failures for Bezeichnung or
        // Beginn surface from this constructor.
        this.Initialize(_vkpDM);
    }

    /// <summary>
    /// Amtlich bzw. alt: 7000
    /// Standardisiert bzw. neu: /BiproContainer/.../Verkaufsprodukt/Produkt
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Produkt", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public ns3.BT_List<BT_Produkt> Produkt
    {
        get
        {
            if(this.m_Produkt == null)
            {
                this.m_Produkt =
                    new ns3.BT_List<BT_Produkt>();
            }
            return this.m_Produkt;
        }
        set
        {
            this.m_Produkt = value;
        }
    }
}
#endregion
}
