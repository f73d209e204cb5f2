/*
 * Surplus and fund settings for the tariff optimizer: permission flags, several Hochrechnungszins
 * rates, two Hoechstandsicherung rates, a guarantee level, three BT_FondsPortfolio references and
 * an index portfolio.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_TopUeberschuss
    {
        [DataMember]
        bool? Ablaufmanagement { get; set; }

        /// <summary>
        /// Each Hochrechnungszins is a separate nullable decimal, and the contract fixes no scale
        /// for these rates.
        /// </summary>
        [DataMember]
        decimal? FondsHochrechnungszins { get; set; }

        /// <summary>
        /// Garantiefond, Investmentanlage, ProfiAuswahlDepot and IndexPortfolio carry no
        /// [DataMember], unlike the rate and flag members.
        /// </summary>
        SYRIVO.Net.DM.Bipro.Tarifierung.BT_FondsPortfolio Garantiefond { get; set; }

        SYRIVO.Net.DM.Bipro.Tarifierung.BT_FondsPortfolio Investmentanlage { get; set; }

        [DataMember]
        bool? InvestBonusErlaubt { get; set; }

        [DataMember]
        decimal? InvestBonusHochrechnungszins { get; set; }

        [DataMember]
        decimal? KonzeptHochrechnungszins { get; set; }

        SYRIVO.Net.DM.Bipro.Tarifierung.BT_FondsPortfolio ProfiAuswahlDepot { get; set; }

        [DataMember]
        bool? UeberschussErlaubt { get; set; }

        [DataMember]
        SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUeberschussverwendungBasis UeberschussverwendungNachLeistung { get; set; }

        [DataMember]
        decimal? HoechstandsicherungOptimumGarant { get; set; }

        [DataMember]
        decimal? HoechstandsicherungDoppelInvest { get; set; }

        [DataMember]
        decimal? DaxHochrechnungszins { get; set; }

        [DataMember]
        int? Beitragsgarantiestufe { get; set; }

        BT_IndexPortfolio IndexPortfolio { get; set; }
    }
}
