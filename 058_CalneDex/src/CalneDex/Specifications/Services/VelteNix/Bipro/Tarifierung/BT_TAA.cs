/*
 * Base for a tariff business transaction: converts a data-model TAA into Zahlungsart,
 * policyholder, partner list and sales products, then the inherited BT_Geschaeftsvorgang fields.
 * Initialize rebuilds the partner list from every person in the model, plus the policyholder when
 * it is a legal entity. Each sales product is converted through BT_Verkaufsprodukt, which in turn
 * converts its own products.
 */
using System.Linq;
using ns1 = SYRIVO.Net.DM.Bipro.Tarifierung;
using ns2 = SYRIVO.Net.DM.Bipro.Partner;
using ns3 = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
using ns4 = SYRIVO.Net.DM.Bipro.Datentypen;
using ns5 = CalneDex.Specifications.Services.VelteNix.Basis;
using ns6 = CalneDex.Specifications.Services.VelteNix.Bipro.Partner;
using ns7 = CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung
{
#region classes
[global::System.Serializable]
[global::System.Runtime.Serialization.DataContractAttribute()]
[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="TAA", Namespace="http://www.bipro.net/namespace/tarifierung")]
public abstract class BT_TAA 
    : CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein.BT_Geschaeftsvorgang
{

    /// <summary>
    /// Amtlich bzw. alt: 4921
    /// Standardisiert bzw. neu: /BiproContainer/.../TAA/Zahlungsart
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    private global::System.Nullable<ns4.BT_ST_Zahlungsart> m_Zahlungsart;

    /// <summary>
    /// Amtlich bzw. alt: 
    /// Standardisiert bzw. neu: /BiproContainer/.../TAA/Partner
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    private ns5.BT_List<ns6.BT_Partner> m_Partner;

    /// <summary>
    /// Amtlich bzw. alt: 4200
    /// Standardisiert bzw. neu: /BiproContainer/.../TAA/Versicherungsnehmer
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    private BT_Versicherungsnehmer m_Versicherungsnehmer;

    /// <summary>
    /// Amtlich bzw. alt: 7000/000 (Satzart 7010)
    /// Standardisiert bzw. neu: /BiproContainer/.../TAA/Verkaufsprodukt
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    private ns5.BT_List<BT_Verkaufsprodukt> m_Verkaufsprodukt;

    public BT_TAA()
        : base()
    {
    }
    
    public BT_TAA(ns1.BT_TAA _taaDM)
        : base()
    {
        this.Initialize(_taaDM);
    }

    /// <summary>
    /// There is no null check: _taaDM and its Partner list must not be null, or a
    /// NullReferenceException is raised.
    /// </summary>
    public void Initialize(ns1.BT_TAA _taaDM)
    {
        // Zahlungsart uses the model's own enum type, so it is copied without conversion; a null
        // leaves the earlier value.
        if(_taaDM.Zahlungsart != null){this.Zahlungsart = _taaDM.Zahlungsart;}

        // A policyholder object is always created. When the model has none, the
        // BT_Versicherungsnehmer constructor skips initialization and the role stays empty.
        this.Versicherungsnehmer = new
                 BT_Versicherungsnehmer(_taaDM.Versicherungsnehmer);

        // The list is replaced rather than appended to, so partners from a previous call are
        // dropped.
        this.Partner = new CalneDex.Specifications.Services.VelteNix.Basis.BT_List<ns6.BT_Partner>();

        // Persons are taken in model order. Other partner kinds are skipped here; only the
        // policyholder check below can add one.
        foreach (ns2.BT_Person personDM in _taaDM.Partner.OfType<ns2.BT_Person>())
        {
            this.Partner.Add(new CalneDex.Specifications.Services.VelteNix.Bipro.Partner.BT_Person(personDM));
        }

        if (_taaDM.Versicherungsnehmer != null)
        {
            // A legal entity is added only when it is the policyholder and is not already listed.
            // If no partner matches the policyholder's PartnerID, nothing is added.
            var vn = _taaDM.Partner.FirstOrDefault(_partner => _partner.PartnerID == _taaDM.Versicherungsnehmer.PartnerID);
            // Example: model partners person A, legal entity B and legal entity C, with the
            // policyholder's PartnerID equal to C's, give Partner = A, C, and B is not copied. A
            // null vn fails the is test, so nothing is added.
            if (vn is ns2.BT_JuristischePerson && !this.Partner.Any(_partner => _partner.PartnerID == vn.PartnerID))
            {
                this.Partner.Add(new CalneDex.Specifications.Services.VelteNix.Bipro.Partner.BT_JuristischePerson(vn as ns2.BT_JuristischePerson));
            }
        }

		// Only a non-empty model list replaces Verkaufsprodukt; null or empty keeps the existing
		// list, whereas Partner is always rebuilt.
		if ((_taaDM.Verkaufsprodukt != null) && (_taaDM.Verkaufsprodukt.Count > 0))
		{
            Verkaufsprodukt = new CalneDex.Specifications.Services.VelteNix.Basis.BT_List<BT_Verkaufsprodukt>();
			foreach(ns1.BT_Verkaufsprodukt item in _taaDM.Verkaufsprodukt)
			{
				Verkaufsprodukt.Add(new BT_Verkaufsprodukt(item));
			}
		}
        // The inherited Geschaeftsvorgang fields are copied last.
        base.Initialize(_taaDM);
    }

    /// <summary>
    /// Amtlich bzw. alt: 4921
    /// Standardisiert bzw. neu: /BiproContainer/.../TAA/Zahlungsart
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Zahlungsart", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public global::System.Nullable<ns4.BT_ST_Zahlungsart> Zahlungsart
    {
        get
        {
            return this.m_Zahlungsart;
        }
        set
        {
            this.m_Zahlungsart = value;
        }
    }

    [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Partner", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public ns5.BT_List<ns6.BT_Partner> Partner
    {
        get
        {
             if(this.m_Partner == null)
            {
                this.m_Partner = new ns5.BT_List<ns6.BT_Partner>();
            }
            return this.m_Partner;
        }
        set
        {
            this.m_Partner = value;
        }
    }

    /// <summary>
    /// Amtlich bzw. alt: 4200
    /// Standardisiert bzw. neu: /BiproContainer/.../TAA/Versicherungsnehmer
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Versicherungsnehmer", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public BT_Versicherungsnehmer Versicherungsnehmer
    {
        get
        {
            return this.m_Versicherungsnehmer;
        }
        set
        {
            this.m_Versicherungsnehmer = value;
        }
    }

    /// <summary>
    /// Amtlich bzw. alt: 7000/000 (Satzart 7010)
    /// Standardisiert bzw. neu: /BiproContainer/.../TAA/Verkaufsprodukt
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Verkaufsprodukt", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public ns5.BT_List<BT_Verkaufsprodukt> Verkaufsprodukt
    {
        get
        {
            if(this.m_Verkaufsprodukt == null)
            {
                this.m_Verkaufsprodukt =
                    new ns5.BT_List<BT_Verkaufsprodukt>();
            }
            return this.m_Verkaufsprodukt;
        }
        set
        {
            this.m_Verkaufsprodukt = value;
        }
    }
}
#endregion

}
