using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten
{
    /// <summary>
    /// Surplus and investment presets of the tariff optimisation: whether total (guaranteed plus
    /// surplus) benefits count, the projection rates, funds, index and the surplus use after the
    /// benefit starts. Without a surplus block only guaranteed benefits count.
    /// </summary>
    internal class UeberschussUndInvestment
    {
        public bool Gesamt { get; private set; }
        public BT_EnumUeberschussverwendungBasis UebNachLeistung { get; private set; }
        public decimal? KonzeptHochrechnungszins { get; private set; }
        public decimal? FondsHochrechnungszins { get; private set; }
        public decimal? InvestBonusHochrechnungszins { get; private set; }
        public decimal? DaxHochrechnungszins { get; private set; }
        public BT_FondsPortfolio Investmentanlage { get; private set; }
        public BT_FondsPortfolio ProfiauswahlDepot { get; private set; }
        public BT_FondsPortfolio GarantieFond { get; private set; }
        public decimal? HoechststandsicherungOptimumGarant { get; private set; }
        public decimal? HoechststandsicherungDoppelInvest { get; private set; }
        public string Index { get; private set; }
        public decimal? Indexbeteiligung { get; private set; }
        public bool InvestbonusErlaubt { get; private set; }

        /// <summary>
        /// Premium guarantee level of InvestGarant; 0 when none is given. int.MaxValue and
        /// int.MinValue stand for the guarantee kinds without a level.
        /// </summary>
        public int Beitragsgarantiestufe { get; private set; }

        public UeberschussUndInvestment(BT_BavBasis bav)
        {
            var ueberschuss = bav.BavProdukt().BAV.Zusage.TarifOptimierung.Ueberschuss;
            if (ueberschuss == null)
            {
                return;
            }

            Gesamt = ueberschuss.UeberschussErlaubt ?? false;
            UebNachLeistung = ueberschuss.UeberschussverwendungNachLeistung;
            KonzeptHochrechnungszins = ueberschuss.KonzeptHochrechnungszins;
            FondsHochrechnungszins = ueberschuss.FondsHochrechnungszins;
            InvestBonusHochrechnungszins = ueberschuss.InvestBonusHochrechnungszins;
            DaxHochrechnungszins = ueberschuss.DaxHochrechnungszins;
            Investmentanlage = ueberschuss.Investmentanlage;
            ProfiauswahlDepot = ueberschuss.ProfiAuswahlDepot;
            GarantieFond = ueberschuss.Garantiefond;
            HoechststandsicherungOptimumGarant = ueberschuss.HoechstandsicherungOptimumGarant;
            HoechststandsicherungDoppelInvest = ueberschuss.HoechstandsicherungDoppelInvest;
            InvestbonusErlaubt = ueberschuss.InvestBonusErlaubt ?? false;
            Beitragsgarantiestufe = ueberschuss.Beitragsgarantiestufe ?? 0;
            if (ueberschuss.IndexPortfolio != null)
            {
                Index = ueberschuss.IndexPortfolio.Index;
                Indexbeteiligung = ueberschuss.IndexPortfolio.Indexbeteiligung;
            }
        }
    }
}
