using System;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten
{
    /// <summary>
    /// Dates and terms of the contract: start from the tariff optimisation (else the product),
    /// term and end age from the bAV product, contribution term from the optimisation's premium
    /// (else the term), and the balance sheet date of the company's present value.
    /// </summary>
    internal class TermineUndDauern
    {
        public DateTime? Beginn { get; private set; }
        public DateTime? Ablauf { get; private set; }
        public BT_Dauer Dauer { get; private set; }
        public BT_Dauer Bzd { get; private set; }
        public BT_Dauer Endalter { get; private set; }
        public DateTime? BilanzStichtag { get; private set; }
        public bool Sofortbeginnend { get; private set; }
        public BT_ST_VorgabeRentenbeginn? VorgabeRentenbeginn { get; private set; }

        /// <summary>
        /// Whole years of the term; a term without years counts as 0.
        /// </summary>
        public int DauerInJahren
        {
            get { return Dauer == null ? 0 : Dauer.LaufzeitJahre ?? 0; }
        }

        public TermineUndDauern(BT_BavBasis bav)
        {
            var produkt = bav.BavProdukt();
            var hv = bav.BavElementarProdukt();
            var top = produkt.BAV.Zusage.TarifOptimierung;

            Dauer = new BT_Dauer(produkt.Dauer ?? hv.Dauer);
            Bzd = new BT_Dauer(top.Beitrag != null && top.Beitrag.Dauer != null ? top.Beitrag.Dauer : Dauer);
            Beginn = top.Beginn_DateTime ?? produkt.Beginn_DateTime;
            Ablauf = Beginn.HasValue
                         ? Beginn.Value.AddYears(DauerInJahren).AddMonths(Dauer.LaufzeitMonate ?? 0)
                         : produkt.Ablauf_DateTime;
            if (hv.Endalter != null)
            {
                Endalter = new BT_Dauer { LaufzeitJahre = hv.Endalter };
            }
            if (produkt.BAV.Zusage.BarwertFirma != null)
            {
                BilanzStichtag = produkt.BAV.Zusage.BarwertFirma.Bilanzstichtag_DateTime;
            }
            Sofortbeginnend = top.Produktattribut != null && top.Produktattribut.Contains(BT_ST_Produktattribut.Sofortbeginnend_18);
            VorgabeRentenbeginn = hv.VorgabeRentenbeginn;
        }
    }
}
