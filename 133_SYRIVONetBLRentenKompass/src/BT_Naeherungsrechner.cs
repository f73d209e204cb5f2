/*
 * Finds the gross premium whose net premium after tax savings matches a target, using a two-point
 * secant search. The two public methods differ only in which net measure they pass as a delegate:
 * the plain net premium or the average net premium. Each evaluation rewrites the product's
 * contribution history with the trial gross amount. For products other than private pensions it
 * then runs the tax or allowance calculation and reads the resulting net value. The product and
 * analysis data are changed on every evaluation, so afterwards they hold the data of the last
 * gross amount tried.
 */
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System;
using System.Collections.Generic;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.RentenKompass
{
    public class BT_Naeherungsrechner
    {
        private readonly BT_Leben rechner;
        private readonly BT_AnalyseDaten analyseDaten;
        private readonly BT_Produkt produkt;
        /// <summary>
        /// When false, allowance pensions skip the allowance calculation, and their net value is
        /// read without it.
        /// </summary>
        private readonly bool kannZulagenRenteRechnen;
        
        /// <summary>
        /// Takes a point whose Bruttobeitrag is set and fills in its Nettobeitrag and Differenz.
        /// </summary>
        private delegate void Beitragsberechnung(BT_Naeherungsrechner.BT_Naeherungswerte _werte);

        /// <summary>
        /// One point of the search: a trial gross amount, its net result and the distance to the
        /// target.
        /// </summary>
        private class BT_Naeherungswerte
        {
            public decimal Bruttobeitrag { get; set; }
            public decimal Nettobeitrag { get; set; }
            public decimal ZielNettobeitrag { get; set; }
            /// <summary>
            /// Target minus net: positive means the net value is still too low, negative means it
            /// overshoots.
            /// </summary>
            public decimal Differenz { get; set; }

            /// <summary>
            /// Copies values rather than references, so berta can be reused as the scratch point in
            /// the next step.
            /// </summary>
            public void CopyTo(BT_Naeherungswerte ziel)
            {
                ziel.Bruttobeitrag = this.Bruttobeitrag;
                ziel.Nettobeitrag = this.Nettobeitrag;
                ziel.ZielNettobeitrag = this.ZielNettobeitrag;
                ziel.Differenz = this.Differenz;
            }
        }

        public BT_Naeherungsrechner(BT_Leben _rechner, BT_AnalyseDaten _analyseDaten, BT_Produkt _produkt, bool _kannZulagenRenteRechnen)
        {
            this.rechner = _rechner;
            this.analyseDaten = _analyseDaten;
            this.produkt = _produkt;
            this.kannZulagenRenteRechnen = _kannZulagenRenteRechnen;

        }

        private BT_Leben Rechner { get { return this.rechner; } }
        private BT_AnalyseDaten AnalyseDaten { get { return this.analyseDaten; } }
        private BT_Produkt Produkt { get { return this.produkt; } }

        public decimal BerechneBruttoAusNetto(decimal _zielNettobeitrag)
        {
            return RechneNaeherung(_zielNettobeitrag, new BT_Naeherungsrechner.Beitragsberechnung(BerechneNettobeitrag));
        }

        public decimal BerechneBruttoAusDurschnittsNetto(decimal _zielNettobeitrag)
        {
            return RechneNaeherung(_zielNettobeitrag, new BT_Naeherungsrechner.Beitragsberechnung(BerechneDurchschnittsNettoBeitrag));
        }

        /// <summary>
        /// Returns the gross amount of the last step, even when the step limit ends the loop before
        /// the target is met.
        /// </summary>
        private decimal RechneNaeherung(decimal _zielNettobeitrag, BT_Naeherungsrechner.Beitragsberechnung _berechneBruttoBeitrag)
        {
            int anzahlRechenschritte = 0;
            const int maximaleAnzahlRechenschritte = 20;
            // Differenz is compared exactly with zero, so the loop ends early only on an exact
            // match to the cent.
            const decimal zieldifferenz = 0.00M ;

            // Starting points are the target itself and twice the target, on the assumption that
            // the net premium lies below the gross premium.
            BT_Naeherungswerte walter = new BT_Naeherungswerte() { Bruttobeitrag = _zielNettobeitrag, ZielNettobeitrag = _zielNettobeitrag };
            BT_Naeherungswerte egon = new BT_Naeherungswerte() { Bruttobeitrag = _zielNettobeitrag * 2, ZielNettobeitrag = _zielNettobeitrag };
            BT_Naeherungswerte berta = new BT_Naeherungswerte() { ZielNettobeitrag = _zielNettobeitrag };

            _berechneBruttoBeitrag(walter);
            _berechneBruttoBeitrag(egon);

            do
            {
                // Secant step through the two bracketing points; the zero of the line through
                // (Brutto, Differenz). Example: target 100, Brutto 100 gives Netto 80 (Differenz
                // 20), Brutto 200 gives Netto 160 (Differenz -60); then (20*200 -
                // (-60)*100)/(160-80) = 125. Equal Nettobeitrag on both sides gives no line, so
                // walter's Bruttobeitrag is returned as it stands.
                if (egon.Nettobeitrag == walter.Nettobeitrag) return walter.Bruttobeitrag;
                berta.Bruttobeitrag = Math.Round(((walter.Differenz * egon.Bruttobeitrag) - (egon.Differenz * walter.Bruttobeitrag)) / (egon.Nettobeitrag - walter.Nettobeitrag), 2);
                _berechneBruttoBeitrag(berta);

                // A product below zero means walter and berta lie on opposite sides of the target,
                // so berta replaces egon; example: Differenz 20 and -5 give -100. Otherwise berta
                // replaces walter, so the two kept points keep bracketing the target.
                if (walter.Differenz * berta.Differenz < 0)
                {
                    berta.CopyTo(egon);
                }
                else
                {
                    berta.CopyTo(walter);
                }
                anzahlRechenschritte = anzahlRechenschritte + 1;
            }
            while ((anzahlRechenschritte < maximaleAnzahlRechenschritte) && (Math.Abs(berta.Differenz) > zieldifferenz));
            return berta.Bruttobeitrag;
        }


        private void BerechneNettobeitrag(BT_Naeherungsrechner.BT_Naeherungswerte _werte)
        {
            // Removes the earlier trial's gross entries first, so the history holds only the
            // current trial amount.
            this.Produkt.Verlauf.RemoveAll(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);
            BT_DMErweiterungenAnalysePartnerDaten.BelegeNettoBeitragsVerlauf(Produkt, _werte.Bruttobeitrag);

            //Bei Privatrenten gilt: Netto = Brutto
            if (!(Produkt.IstPrivateRente()))
            {
                // Runs before AddNettoVerlauf, which reads the net history from
                // Rechner.AnalyseDaten.
                BerechneSteuer();

                BT_DMErweiterungenAnalysePartnerDaten.AddNettoVerlauf(AnalyseDaten, Rechner.AnalyseDaten.NettoVerlauf);
            }
            
            // A missing result counts as 0, which makes Differenz equal to the whole target.
            _werte.Nettobeitrag = BT_RentenKompass.BerechneBeitragNachSteuerersparnis(Rechner, Produkt, AnalyseDaten) ?? 0;

            _werte.Differenz = _werte.ZielNettobeitrag - _werte.Nettobeitrag;
        }

        /// <summary>
        /// Same steps as BerechneNettobeitrag, but measures the average net premium instead.
        /// </summary>
        private void BerechneDurchschnittsNettoBeitrag(BT_Naeherungsrechner.BT_Naeherungswerte _werte)
        {
            this.Produkt.Verlauf.RemoveAll(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);
            BT_DMErweiterungenAnalysePartnerDaten.BelegeNettoBeitragsVerlauf(Produkt, _werte.Bruttobeitrag);

            //Bei Privatrenten gilt: Netto = Brutto
            if (!(Produkt.IstPrivateRente()))
            {
                BerechneSteuer();

                BT_DMErweiterungenAnalysePartnerDaten.AddNettoVerlauf(AnalyseDaten, Rechner.AnalyseDaten.NettoVerlauf);
            }

            _werte.Nettobeitrag = BT_RentenKompass.GetDurchschnittsbeitragNachSteuerersparnis(AnalyseDaten, Produkt) ?? 0;

            _werte.Differenz = _werte.ZielNettobeitrag - _werte.Nettobeitrag;
        }

        /// <summary>
        /// Any product that is neither a basis nor an allowance pension throws here, which aborts
        /// the whole approximation.
        /// </summary>
        private void BerechneSteuer()
        {
            if (Produkt.IstBasisRente())
            {
                BT_SteuerRechnerBasis BasisSteuerRechner = new BT_SteuerRechnerBasis(Rechner.Daten);
                BasisSteuerRechner.Calc(Produkt.ID, true);
            }
            else if (Produkt.IstZulagenRente())
            {
                if (kannZulagenRenteRechnen)
                {
                    BT_ZulagenRechner ZulagenRechner = new BT_ZulagenRechner(Rechner.Daten);
                    ZulagenRechner.BerechneZulagenOhnePartner(Produkt);
                }
            }
            else
            {
                throw new ArgumentException("Methode für diese Produktart noch nicht implementiert.");
            }
        }
    }
}
