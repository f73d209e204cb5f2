/*
 * Builds the on-screen output rows for the disability part of a pension commitment by filling a
 * supplied expander with labelled table rows. The constructor reads the current and the previous
 * disability provision from the commitment, and the override methods render from those two values.
 * The benefit section shows the monthly pension, then whether payment is lifelong or ends at an
 * age that ErmittleEndalterBuZahlung derives. That age comes from the product's BUZ component when
 * the product has one, and otherwise from the commitment and the main component.
 */
using System;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF.Pensionszusage
{
    public class BT_PzBildschirmausgabeInvaliden : BT_PzBildschirmausgabe
    {
        private BT_InvalidenVersorgung Invalidenversorgung { get; set; }
        private BT_InvalidenVersorgung BisherigeInvalidenversorgung { get; set; }

        public BT_PzBildschirmausgabeInvaliden(BT_Zusage zusage, BT_Produkt produkt, BT_Person vp, BT_Geschaeftsvorgang daten)
            : base(zusage, produkt, vp, daten)
        {
            Invalidenversorgung = zusage.GetVersorgung<BT_InvalidenVersorgung>();
            BisherigeInvalidenversorgung = zusage.GetBisherigeRueckdeckung<BT_InvalidenVersorgung>();
        }

        public override void AddAusgabeAusfinanzierungsgrad(BT_ExpanderObjekt expander)
        {
            AddBildschirmausgabeAusfinanzierungsgrad(expander, Invalidenversorgung, "Invalidenleistung");
        }

        public override void AddAusgabeBisherigeRueckdeckung(BT_ExpanderObjekt expander)
        {
            // Without a previous provision, a zero-amount row is shown so the row is still
            // present.
            if (BisherigeInvalidenversorgung == null)
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Mtl. Berufsunfähigkeitsrente", 0m));
                return;
            }
            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Mtl. Berufsunfähigkeitsrente", BisherigeInvalidenversorgung.Betrag));
        }

        public override void AddAusgabeLeistung(BT_ExpanderObjekt expander)
        {
            if (Invalidenversorgung == null)
            {
                return;
            }

            // When IstBolz holds, the provision amount is shown; otherwise the amount to be
            // reinsured is shown.
            var invalidenrente = IstBolz ? Invalidenversorgung.Betrag : Invalidenversorgung.RuckzudeckendeLeistung;
            // A null or non-positive amount falls to the KeineRueckdeckung row instead of showing
            // zero.
            if ((invalidenrente ?? 0) > 0)
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Mtl. Invalidenrente", invalidenrente));
            }
            else
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Mtl. Invalidenrente", KeineRueckdeckung));
            }
            // Lebenslang is nullable, so when it is null neither payment-duration row is added.
            if (Invalidenversorgung.Lebenslang == true)
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Zahlung lebenslang", ""));
            }
            else if (Invalidenversorgung.Lebenslang == false)
            {
                var endalter = ErmittleEndalterBuZahlung(Zusage, Produkt, Hv, Vp);
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Zahlung abgekürzt (d.h. bis zum Alter " + endalter + ")", ""));
            }
        }

        /// <summary>
        /// Returns the age at which disability payments stop. With a BUZ component this is its end
        /// age, extended by how far the deviating benefit duration exceeds the contract duration.
        /// Otherwise it is the smallest of the retirement-benefit start age, the main component's
        /// end age and the optimised BU end age. Missing inputs count as 0, so the result can be 0.
        /// </summary>
        private int ErmittleEndalterBuZahlung(BT_Zusage zusage, BT_Produkt produkt, BT_Elementarprodukt hv, BT_Person vp)
        {
            int leistungsdauer;
            var leistungsbeginnIn = 0;
            int? endalter = null;
            var hvEndalter = 0;

            if (produkt.HatBolz())
            {
                var buRente = produkt.GetBuzRente(vp);

                if (buRente != null)
                {
                    var baustein = buRente;
                    leistungsdauer = baustein.Endalter ?? 0;

                    // Example: end age 60, deviating duration 30 years and contract duration 25
                    // years give a difference of 5, so the result is 65; a difference of 0 or less
                    // leaves 60.
                    if (baustein.AbweichendeLeistungsdauer != null && baustein.Dauer != null)
                    {
                        var differnzLeistungsdauerTopDauer = (baustein.AbweichendeLeistungsdauer.LaufzeitJahre ?? 0) - (baustein.Dauer.LaufzeitJahre ?? 0);
                        if (differnzLeistungsdauerTopDauer > 0)
                            leistungsdauer = leistungsdauer + differnzLeistungsdauerTopDauer;
                    }
                }
                else
                {
                    leistungsdauer = 0;
                }
            }
            else
            {
                if (zusage != null && zusage.AltersleistungsBeginn != null && zusage.AltersleistungsBeginn.Alter != null)
                {
                    leistungsbeginnIn = zusage.AltersleistungsBeginn.Alter.LaufzeitJahre ?? 0;
                }

                if (zusage != null && zusage.TarifOptimierung != null && zusage.TarifOptimierung.Bu != null)
                {
                    endalter = zusage.TarifOptimierung.Bu.Endalter;
                    // The BUZ premium-waiver end age serves as a fallback only when the
                    // optimisation sets no BU end age.
                    if (!endalter.HasValue)
                    {
                        var lebenOF = new LebenOF.BT_LebenOF();
                        endalter = BT_ZVS_BuzB.GetBuzEndalterBeitragsbefreiung(produkt, vp, lebenOF.AlleBuzAuspraegungen);
                    }
                }

                if (hv != null)
                {
                    hvEndalter = hv.Endalter ?? 0;
                }

                // Example: benefit start 67 and main-component end age 65 give 65; an optimised BU
                // end age of 63 then lowers it to 63. A missing main component makes this 0.
                leistungsdauer = Math.Min(leistungsbeginnIn, hvEndalter);

                if (endalter != null)
                {
                    leistungsdauer = Math.Min(endalter.Value, Math.Min(leistungsbeginnIn, hvEndalter));
                }
            }
            return leistungsdauer;
        }
    }
}
