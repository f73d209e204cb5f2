/*
 * Value account holding two serialized lists, one of BT_GeplanteEntnahme planned withdrawals and
 * one of BT_Ansparbaustein savings components.
 */
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_Wertkonto 
    {
        [DataMember]
        BT_List<BT_GeplanteEntnahme> GeplanteEntnahme { get; set; }

        [DataMember]
        BT_List<BT_Ansparbaustein> Ansparbaustein { get; set; }
    }
}
