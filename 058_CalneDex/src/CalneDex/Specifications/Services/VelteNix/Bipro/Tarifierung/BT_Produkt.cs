/*
 * Builds a tariff product from its data-model counterpart and exposes it for XML and data-contract
 * serialization. The converting constructor hands the model to Initialize. Initialize carries
 * Sparte over by enum name and wraps each VersicherungssummeOderLeistung entry, then hands off to
 * the shared Produktbaustein Initialize for the inherited fields. Both list properties create an
 * empty list on first read, so callers can add to them without a null check.
 */
using ns1 = SYRIVO.Net.DM.Bipro.Tarifierung;
using ns2 = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
using ns3 = CalneDex.Specifications.Services.VelteNix.Basis;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung
{
#region classes
[global::System.Serializable]
[global::System.Runtime.Serialization.DataContractAttribute()]
[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="Produkt", Namespace="http://www.bipro.net/namespace/tarifierung")]
public class BT_Produkt 
    : BT_Produktbaustein
{

    /// <summary>
    /// Amtlich bzw. alt: 1011
    /// Standardisiert bzw. neu: /BiproContainer/.../Produkt/Sparte
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    private ns2.BT_ST_Sparte? m_Sparte;

    /// <summary>
    /// Amtlich bzw. alt: 4211
    /// Standardisiert bzw. neu: /BiproContainer/.../Produkt/Elementarprodukt
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    private ns3.BT_List<BT_Elementarprodukt> m_Elementarprodukt;

    /// <summary>
    /// Amtlich bzw. alt: 1030
    /// Standardisiert bzw. neu: /BiproContainer/.../Produkt/VersicherungssummeOderLeistung
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    private ns3.BT_List<BT_VersicherungssummeOderLeistung> m_VersicherungssummeOderLeistung;

    public BT_Produkt()
    {
    }

    /// <summary>
    /// Runs the parameterless base constructor, then this class's Initialize overload, which in
    /// turn calls the base Initialize. The chain therefore copies the model's product-specific
    /// fields first and the shared ones last.
    /// </summary>
    public BT_Produkt(ns1.BT_Produkt _produktDM)
    {
        this.Initialize(_produktDM);
    }


    /// <summary>
    /// Amtlich bzw. alt: 1011
    /// Standardisiert bzw. neu: /BiproContainer/.../Produkt/Sparte
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Sparte", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public ns2.BT_ST_Sparte? Sparte
    {
        get
        {
            return this.m_Sparte;
        }
        set
        {
            this.m_Sparte = value;
        }
    }

    /// <summary>
    /// Amtlich bzw. alt: 4211
    /// Standardisiert bzw. neu: /BiproContainer/.../Produkt/Elementarprodukt
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Elementarprodukt", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public ns3.BT_List<BT_Elementarprodukt> Elementarprodukt
    {
        // Lazy creation means the getter never returns null, even after the setter has stored
        // null.
        get
        {
            if(this.m_Elementarprodukt == null)
            {
                this.m_Elementarprodukt =
                    new ns3.BT_List<BT_Elementarprodukt>();
            }
            return this.m_Elementarprodukt;
        }
        set
        {
            this.m_Elementarprodukt = value;
        }
    }

    /// <summary>
    /// Amtlich bzw. alt: 1030
    /// Standardisiert bzw. neu: /BiproContainer/.../Produkt/VersicherungssummeOderLeistung
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(ElementName="VersicherungssummeOderLeistung", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public ns3.BT_List<BT_VersicherungssummeOderLeistung> VersicherungssummeOderLeistung
    {
        get
        {
            if(this.m_VersicherungssummeOderLeistung == null)
            {
                this.m_VersicherungssummeOderLeistung =
                    new ns3.BT_List<BT_VersicherungssummeOderLeistung>();
            }
            return this.m_VersicherungssummeOderLeistung;
        }
        set
        {
            this.m_VersicherungssummeOderLeistung = value;
        }
    }

    /// <summary>
    /// Entries are appended to whatever list is already present. Calling this twice with the same
    /// model therefore adds each VersicherungssummeOderLeistung entry twice.
    /// </summary>
    public void Initialize(ns1.BT_Produkt _produktDM)
    {

        // A null model leaves the whole object untouched, including the inherited fields, because
        // the base Initialize is then never reached.
        if(_produktDM == null){ return; }
        if(_produktDM.Sparte.HasValue)
        {
            ns2.BT_ST_Sparte tempSparte;
            // The value crosses between the two enum types by name: ToString gives the model
            // member's name, and TryParse looks that name up in BT_ST_Sparte. If no member has
            // that name, TryParse fails and Sparte keeps its earlier value.
            if(global::System.Enum.TryParse(_produktDM.Sparte.Value.ToString(), out tempSparte))
            {
                this.Sparte =
                    tempSparte;
            }
        }
        // A null model list leaves the current entries as they are; a non-null one is wrapped item
        // by item in model order.
        if(_produktDM.VersicherungssummeOderLeistung != null)
        {
            if(this.VersicherungssummeOderLeistung == null)
            {
                this.VersicherungssummeOderLeistung = new ns3.BT_List<BT_VersicherungssummeOderLeistung>();
            }
            foreach(ns1.BT_VersicherungssummeOderLeistung item in _produktDM.VersicherungssummeOderLeistung)
            {
                this.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung(item));
            }
        }
        
        // The model is passed as its Produktbaustein base so that class copies Beginn,
        // Bezeichnung, TKZ, ID, payment frequency, insurer and contributions. Validation in the
        // Bezeichnung or Beginn setters can throw from there.
        base.Initialize(_produktDM);
    }
}
#endregion
}
