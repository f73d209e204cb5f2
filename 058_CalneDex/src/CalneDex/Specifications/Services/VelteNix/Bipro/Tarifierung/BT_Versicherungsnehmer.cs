/*
 * Policyholder role in a tariff request; conversion from the data model carries over only the
 * PartnerID.
 */
using ns1 = SYRIVO.Net.DM.Bipro.Partner;
using ns2 = CalneDex.Specifications.Services.VelteNix.Bipro.Partner;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung
{
#region classes
[global::System.Serializable]
[global::System.Runtime.Serialization.DataContractAttribute()]
[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="Versicherungsnehmer", Namespace="http://www.bipro.net/namespace/tarifierung")]
public class BT_Versicherungsnehmer 
    : CalneDex.Specifications.Services.VelteNix.Bipro.Partner.BT_Partnerrolle
{

    public BT_Versicherungsnehmer()
    {
    }

    /// <summary>
    /// A null model leaves the role uninitialized; otherwise the PartnerID goes to the inherited
    /// Initialize overload.
    /// </summary>
    public BT_Versicherungsnehmer(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Versicherungsnehmer _vnDM)
    {
        if (_vnDM != null)
        {
            this.Initialize(_vnDM.PartnerID);
        }
    }

    /// <summary>
    /// The empty body means the parameterless Initialize sets nothing for this role.
    /// </summary>
    public override void Initialize()
    {
    }
}
#endregion
}
