/*
 * Wraps one serialized list of BT_ST_FirmenProduktAttribut values, which IBT_ProduktErweiterung
 * reaches through its FirmenProdukt member.
 */
using SYRIVO.Net.DM.Basis;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_FirmenProdukt
    {
        /// <summary>   Liste der möglichen weiterien Produktattribute</summary>
        [DataMember]
        BT_List<BT_ST_FirmenProduktAttribut> FirmenProduktAttribut { get; set; }
    }
}
