/*
 * Index allocation: the index as a string, the participation rate as a decimal, and the month of
 * the index reference date.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_IndexPortfolio
    {
        [DataMember]
        string Index { get; set; }

        [DataMember]
        decimal? Indexbeteiligung { get; set; }

        [DataMember]
        SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Monat? IndexstichtagMonat { get; set; }
    }
}
