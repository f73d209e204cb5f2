/*
 * Writes the contribution parts of a desired company pension contract into its life product, and
 * searches for the employee contribution that meets a net target. RechneAnalyseBeiNettovorgabe
 * repeats one cycle for each trial value: it writes the trial contribution with
 * BeitragAusNeuerBavInsProduktSchreiben, runs CalcNetto on the tax calculator, optionally
 * recalculates for employer social-security savings, then builds a new BT_BavAnalyseHelper over
 * Daten to read the payouts. The contract and its product are changed in place on every trial, so
 * the values written last are the ones left behind. VorgabeArt is switched to BeitragAmSelben
 * while searching and to BeitragNachSteuerUndSV once the search is done.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

#endregion

namespace SYRIVO.Net.BL.BAV
{
    public partial class BT_BAV
    {
        /// <summary>
        /// Fills every contribution entry of neuesLebenProdukt from the desired contract plus the
        /// trial employee contribution neuerAnBeitrag, where null counts as 0. It also writes the
        /// VWL split back into neueBav. Callers rely on the product's total and employee entries
        /// being fully rewritten on every call, so repeated calls with different amounts do not
        /// build on each other.
        /// </summary>
        internal static void BeitragAusNeuerBavInsProduktSchreiben(BT_Person person,
                                                                   BT_GewuenschterBavVertrag neueBav,
                                                                   BT_Produkt neuesLebenProdukt,
                                                                   decimal? neuerAnBeitrag)
        {
            // neueBav is read immediately below, so a missing contract is rejected up front.
            // neuesLebenProdukt gets no such check and is dereferenced further down.
            if (neueBav == null)
            {
                throw new ArgumentNullException("neueBav",
                                                "interner Fehler: BeitragAusNeuerBavInsProduktSchreiben benötigt gültige neueBav");
            }

            BT_ST_Zahlungsweise? zbasisZahlweise;

            //ArbeitgeberBeitrag und / oder VWL übernehmen
            decimal arbeitnehmerBeitragInEuro;

            // Filled from GetAGBeitragProzent and used as a percentage, since it is divided by 100
            // before use.
            decimal arbeitgeberBeitragInEuro;

            // Filled from GetAgBeitragEur, so despite its name this holds the employer's euro
            // amount, which is written as Arbeitgeberbeitrag.
            decimal neuerANBeitrag;

            decimal avwlInEuro;
            // Both VWL parts stay 0 unless they are derived from the person below, which keeps
            // them out of every sum when VWL is not used.
            decimal davonVwlArbeitnehmer = 0;
            decimal davonVwlArbeitgeber = 0;

            zbasisZahlweise = neueBav.GetZahlweise();
            arbeitgeberBeitragInEuro = neueBav.GetAGBeitragProzent() ?? 0;
            arbeitnehmerBeitragInEuro = neueBav.GetAgBeitragEur() ?? 0;
            //Neuer AN Beitrag
            neuerANBeitrag = neuerAnBeitrag ?? 0;

            avwlInEuro = neueBav.GetAvwlBeitrag();


            // VWL is only split out when VWL use is set on the contract and no AVWL amount is
            // given, so AVWL and VWL are never both counted. The employee part is the person's
            // total VWL minus the employer part. For example, a total of 40 with an employer part
            // of 26 gives an employee part of 14.
            if (neueBav.VwlVerwenden != null && avwlInEuro == 0)
            {
                if (person != null)
                {
                    davonVwlArbeitgeber = BL.SteuerRechner.BT_DMErweiterungen.GetVwlAG(person) ?? 0;

                    davonVwlArbeitnehmer = (BL.SteuerRechner.BT_DMErweiterungen.GetVwl(person) ?? 0) - davonVwlArbeitgeber;
                }
            }
            // Each VWL part is stored on the contract only when it is positive. Otherwise the
            // entry is set to null, so a value from an earlier call does not linger.
            if (davonVwlArbeitgeber > 0)
            {
                neueBav.SetBeitrag(davonVwlArbeitgeber,
                                   BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
            }
            else
            {
                neueBav.SetBeitrag(null,
                                   BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
            }
            if (davonVwlArbeitnehmer > 0)
            {
                neueBav.SetBeitrag(davonVwlArbeitnehmer,
                                   BT_EnumBeitragErweitert.VwlAn);
            }
            else
            {
                neueBav.SetBeitrag(null,
                                   BT_EnumBeitragErweitert.VwlAn);
            }

            // Holds the euro amount derived from the employer percentage, and stays 0 when no
            // percentage is set.
            decimal summeVwlAnUndAvWL = 0;

            if (arbeitgeberBeitragInEuro > 0)
            {
                // The percentage applies to the employee contribution plus both VWL parts, rounded
                // to cents. For example, a contribution of 100 with VWL parts of 20 and 20 at 15
                // percent gives 140 × 15 / 100 = 21.00.
                neuesLebenProdukt.BAV.Finanzierungsform = BT_ST_Finanzierungsform.Arbeitgeberfinanziert;
                //AG-Beitrag Berechnen                
                summeVwlAnUndAvWL = Math.Round(((neuerANBeitrag + davonVwlArbeitgeber + davonVwlArbeitnehmer) * (arbeitgeberBeitragInEuro) / 100), 2);
                neuesLebenProdukt.SetAgBeitragProzent(arbeitgeberBeitragInEuro);
            }
            else
            {
                // Without a percentage, any positive percentage left on the product is cleared.
                if ((neuesLebenProdukt.GetAgBeitragProzent() ?? 0) > 0)
                {
                    neuesLebenProdukt.SetAgBeitragProzent(null);
                }
            }
            // The employer-financed form is set whenever there is a euro amount or a positive
            // percentage-derived amount. If the percentage rounds to 0.00 and there is no euro
            // amount, the else branch overrides the form set above with Entgeldumwandlung.
            if (arbeitnehmerBeitragInEuro > 0 || summeVwlAnUndAvWL > 0)
            {
                neuesLebenProdukt.BAV.Finanzierungsform = BT_ST_Finanzierungsform.Arbeitgeberfinanziert;
                neuesLebenProdukt.SetBeitrag(arbeitnehmerBeitragInEuro, BT_EnumBeitragErweitert.Arbeitgeberbeitrag, zbasisZahlweise);
            }
            else
            {
                // For conversion-only financing, all employer-contribution entries are removed
                // rather than set to null.
                neuesLebenProdukt.BAV.Finanzierungsform = BT_ST_Finanzierungsform.Entgeldumwandlung;
                neuesLebenProdukt.Beitrag.RemoveAll(btrObj =>
                                                    btrObj.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
            }



            // Only the AbJe1000 and Maximal VWL settings keep VWL and AVWL entries on the product.
            // Every other setting, including none, clears them in the else branch.
            if (neueBav.VwlVerwenden == BT_ST_VwlVerwenden.AbJe1000 ||
                neueBav.VwlVerwenden == BT_ST_VwlVerwenden.Maximal)
            {
                neuesLebenProdukt.SetBeitrag(neuerANBeitrag,
                                             BT_EnumBeitragErweitert.Arbeitnehmerbeitrag, zbasisZahlweise);
                // The total adds the employee contribution, both VWL parts, AVWL, the employer
                // euro amount and the percentage-derived amount. Using the example above with no
                // AVWL and no euro amount, that is 100 + 20 + 20 + 0 + 0 + 21 = 161.
                neuesLebenProdukt.SetBeitrag(neuerANBeitrag + davonVwlArbeitnehmer + davonVwlArbeitgeber + avwlInEuro + arbeitnehmerBeitragInEuro + summeVwlAnUndAvWL,
                                             BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01, zbasisZahlweise);
                neuesLebenProdukt.SetBeitrag(davonVwlArbeitnehmer,
                                             BT_EnumBeitragErweitert.VwlAn);
                neuesLebenProdukt.SetBeitrag(davonVwlArbeitgeber,
                                             BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);

                if (avwlInEuro > 0)
                {
                    // The false argument is passed unchanged to SetAvwlBeitrag, here and in the
                    // else branch.
                    neuesLebenProdukt.SetAvwlBeitrag(avwlInEuro, false);
                }
                else
                {
                    neuesLebenProdukt.SetAvwlBeitrag(null, false);
                }
            }
            else
            {
                neuesLebenProdukt.SetBeitrag(neuerANBeitrag,
                                             BT_EnumBeitragErweitert.Arbeitnehmerbeitrag, zbasisZahlweise);
                // Same sum as the VWL branch. Because the VWL and AVWL entries are cleared just
                // below, any nonzero parts here appear only within the total.
                neuesLebenProdukt.SetBeitrag(neuerANBeitrag + arbeitnehmerBeitragInEuro + summeVwlAnUndAvWL + davonVwlArbeitnehmer + davonVwlArbeitgeber + avwlInEuro,
                                              BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01, zbasisZahlweise);
                neuesLebenProdukt.SetBeitrag(null,
                                             BT_EnumBeitragErweitert.VwlAn);
                neuesLebenProdukt.SetBeitrag(null,
                                             BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
                neuesLebenProdukt.SetAvwlBeitrag(null, false);
            }
        }

        /// <summary>
        /// Sets or clears the employer euro contribution on the contract. It does nothing when
        /// there is no contract.
        /// </summary>
        private static void ResetAgBeitragInNeuerBav(BT_GewuenschterBavVertrag neueBav, decimal? agBeitragInEuro)
        {
            if (neueBav == null)
            {
                return;
            }
            neueBav.SetBeitrag(agBeitragInEuro, BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
        }

        /// <summary>
        /// Finds by search the employee contribution at which the net pay lost through the pension
        /// equals the desired net amount. Each trial's deviation is Auszahlung(Bav) −
        /// Auszahlung(Ist) + bavBezugBeitrag, which is zero at the target. It returns the first
        /// message from any calculation or check, or an empty list on success.
        /// </summary>
        private IEnumerable<IBT_Meldung> RechneAnalyseBeiNettovorgabe(BT_SteuerRechner steuerBl,
                                                                      BT_GewuenschterBavVertrag neueBav, BT_Person person,
                                                                      BT_AnalyseDaten analyseDaten,
                                                                      BL.Benutzerverwaltung.Contracts.IBT_Benutzer benutzer)
        {
            // The desired net amount, read from the contract and person. It is the target that
            // each deviation is measured against.
            var bavBezugBeitrag = BT_DMErweiterungen.GetBeitragBavAnalyse(neueBav, person) ?? 0;

            decimal gewuenschtBavBezugBeitragGesamt = bavBezugBeitrag;

            decimal arbeitnehmerVwl = 0;
            decimal arbeitgeberVwl = 0;


            // A positive AVWL amount widens the starting interval. Otherwise both VWL parts do,
            // split the same way as in BeitragAusNeuerBavInsProduktSchreiben.
            decimal gewuenschterAvwlBeitrag = neueBav.GetAvwlBeitrag();

            if (gewuenschterAvwlBeitrag > 0)
            {
                gewuenschtBavBezugBeitragGesamt += gewuenschterAvwlBeitrag;
            }
            else
            {
                if (neueBav.VwlVerwenden != null)
                {
                    arbeitgeberVwl = BL.SteuerRechner.BT_DMErweiterungen.GetVwlAG(person) ?? 0;
                    arbeitnehmerVwl = (BL.SteuerRechner.BT_DMErweiterungen.GetVwl(person) ?? 0) - arbeitgeberVwl;
                    gewuenschtBavBezugBeitragGesamt += arbeitnehmerVwl + arbeitgeberVwl;
                }
            }


            // Every write and the maximum lookup below need a payment interval, so the search
            // stops early without one.
            var zahlweise = neueBav.GetZahlweise();
            if (!zahlweise.HasValue)
            {
                throw new NullReferenceException("interner Fehler: BAV.RechneAnalyseBeiNettovorgabe(..) benötigt gültige Zahlweise");
            }

            // The search starts between half and three times the desired amount. For example, a
            // desired amount of 100 gives bounds of 50.00 and 300.00.
            var minANBeitag = Math.Round(gewuenschtBavBezugBeitragGesamt * (decimal)0.5, 2,
                                         MidpointRounding.AwayFromZero);
            var maxANBeitag = Math.Round(gewuenschtBavBezugBeitragGesamt * 3, 2,
                                         MidpointRounding.AwayFromZero);

            // A sales product is added only when the contract has none and Analyse is set.
            if (!neueBav.Verkaufprodukt.Any()&&Analyse!=null)
            {
                neueBav.Verkaufprodukt.Add(new BT_Verkaufsprodukt());
            }

            // Uses the first life product. When there is none, one is created on the contract,
            // dated to the person's tax date only if both tax year and tax month are present, or
            // taken from BavProdukt when TAA is set.
            var neuesLebenProdukt = neueBav.AbfrageLebenProdukt().FirstOrDefault();

            if (neuesLebenProdukt == null)
            {
                if (TAA == null)
                {
                    DateTime? satusDatum = null;

                    if (person.Einkommenssteuer != null && person.Einkommenssteuer.SteuerJahr != null &&
                        person.Einkommenssteuer.SteuerMonat != null)
                    {
                        satusDatum = person.Einkommenssteuer.SteuerTermin();
                    }
                    neuesLebenProdukt = neueBav.NeuesLebenProdukt(satusDatum);
                }
                else
                {
                    neuesLebenProdukt = BavProdukt();
                }
            }

            // Marks the search phase. The final mode is set only after the loop ends.
            neueBav.VorgabeArt = BT_ST_VorgabeAnalyse.BeitragAmSelben;

            // First trial at the lower bound. Its deviation serves as one end of the search
            // interval.
            BeitragAusNeuerBavInsProduktSchreiben(person, neueBav, neuesLebenProdukt, minANBeitag);

            var meldung = steuerBl.CalcNetto(person, neuesLebenProdukt.ID, null, null, null);
            if (meldung != null)
            {
                return new[] { meldung };
            }

            // When employer social-security savings raise the contribution, the net figures are
            // recalculated for the same trial amount before the payouts are read.
            if (neueBav.AgSvErsparnisErhoehtBeitrag == true)
            {
                meldung = RecalcNettoAgSvSpar(steuerBl, neueBav, person, analyseDaten, neuesLebenProdukt, minANBeitag);
                if (meldung != null)
                {
                    return new[] { meldung };
                }
            }

            // The helper is built again after each calculation so that it reads the current payout
            // figures from Daten.
            var bavAnalyseHelper = new BT_BavAnalyseHelper(Daten, neueBav.Stufe);

            //Quetsche zum Angebotsbeitrag
            var nettodiffZuJetzigenMin =
                bavAnalyseHelper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Bav) -
                bavAnalyseHelper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Ist) + bavBezugBeitrag;

            // The Durchführungsweg is only checked here. A missing value stops the analysis.
            var durchfuehrungsweg = neuesLebenProdukt.GetDurchfuehrungsweg();
            if (!durchfuehrungsweg.HasValue)
            {
                throw new NullReferenceException("interner Fehler: BAV.RechneAnalyseBeiNettovorgabe benötigt gültigen Durchführungsweg");
            }

            // The commitment date falls back to the product start, and its year sets which maximum
            // contribution applies.
            var zusagedatum = neuesLebenProdukt.BAV.Zusagedatum_DateTime;
            if (!zusagedatum.HasValue)
            {
                zusagedatum = neuesLebenProdukt.Beginn_DateTime;
            }
            if (!zusagedatum.HasValue)
            {
                throw new NullReferenceException("interner Fehler: BAV.RechneAnalyseBeiNettovorgabe benötigt gültiges Zusagedatum");
            }

            //Test mit maximalem BAV Beitrag
            var maxBeitrag = MaxBavBeitrag(neuesLebenProdukt, zusagedatum.Value.Year, zahlweise.Value, benutzer, true);

            // The upper bound is capped at the permitted maximum for the year, when a maximum is
            // known.
            if (maxBeitrag != null && maxANBeitag > maxBeitrag)
            {
                maxANBeitag = maxBeitrag.Value;
            }

            BeitragAusNeuerBavInsProduktSchreiben(person, neueBav, neuesLebenProdukt, maxANBeitag);

            meldung = steuerBl.CalcNetto(person, neuesLebenProdukt.ID, null, null, null);
            if (meldung != null)
            {
                return new[] { meldung };
            }

            if (neueBav.AgSvErsparnisErhoehtBeitrag == true)
            {
                meldung = RecalcNettoAgSvSpar(steuerBl, neueBav, person, analyseDaten, neuesLebenProdukt, maxANBeitag);
                if (meldung != null)
                {
                    return new[] { meldung };
                }
            }
            bavAnalyseHelper = new BT_BavAnalyseHelper(Daten, neueBav.Stufe);

            var nettodiffZuJetzigenMax =
                bavAnalyseHelper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Bav) -
                bavAnalyseHelper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Ist) + bavBezugBeitrag;


            // If the net loss at the capped maximum still falls short of the desired amount by
            // more than 0.50, no allowed contribution can reach it, so a hint naming the maximum
            // is returned instead of searching.
            if (nettodiffZuJetzigenMax > (decimal)0.5 && maxBeitrag != null && maxANBeitag == maxBeitrag)
            {
	            return new[]
		                   {
			                   BT_Singleton
				                   <BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
				                                                               default(BT_ST_Meldung),
				                                                               string.Format(
					                                                               Resource.FehlerMaxBavBeitragOhneWertGewaehlt,
					                                                               maxBeitrag.Value))
		                   };
            }

            decimal newANBeitrag;
            decimal nettodiffNeu;
            // searchCount caps the loop at 100 iterations. Setting it to 100 ends the loop after
            // the current pass.
            var searchCount = 1;
            do
            {
                // Equal deviations would make the interpolation below divide by zero, so the
                // search stops with the last contribution written still in place.
                if (nettodiffZuJetzigenMin == nettodiffZuJetzigenMax)
                {
                    break;
                }

                // Once the bounds are one cent apart and bracket the target, the bound closer to
                // zero is written and the loop is forced to end.
                if (Math.Abs(minANBeitag - maxANBeitag) == +(decimal)0.01 &&
                    nettodiffZuJetzigenMin * nettodiffZuJetzigenMax < 0)
                {
                    newANBeitrag = Math.Abs(nettodiffZuJetzigenMin) < Math.Abs(nettodiffZuJetzigenMax)
                                       ? minANBeitag
                                       : maxANBeitag;
                    searchCount = 100;
                }
                else
                {
                    // When both deviations are positive and growing with the contribution, the
                    // target is not bracketed. The search then jumps to twice the larger bound,
                    // but no higher than the gross monthly income (0 if unknown).
                    if (nettodiffZuJetzigenMin > 0 && nettodiffZuJetzigenMax > 0 &&
                        nettodiffZuJetzigenMax > nettodiffZuJetzigenMin)
                    {
                        //Die Optimierung wird gröber
                        newANBeitrag = Math.Min(2 * Math.Max(minANBeitag, maxANBeitag), bavAnalyseHelper.Einkommen.Bruttomonatseinkommen ?? 0);
                    }
                    else
                    {
                        // Secant step through both bounds, rounded to cents and clamped at 0. For
                        // example, bounds 50 with deviation 30 and 300 with deviation −20 give
                        // (30·300 − (−20)·50) / (30 + 20) = 200.
                        newANBeitrag =
                            Math.Max(0,
                                     Math.Round(
                                                (nettodiffZuJetzigenMin * maxANBeitag -
                                                 nettodiffZuJetzigenMax * minANBeitag) /
                                                (nettodiffZuJetzigenMin - nettodiffZuJetzigenMax), 2,
                                                MidpointRounding.AwayFromZero));
                    }

                    // A new point equal to a bound would repeat that trial, so it is moved one
                    // cent inward.
                    if (newANBeitrag == maxANBeitag)
                    {
                        newANBeitrag -= (decimal)0.01;
                    }
                    else if (newANBeitrag == minANBeitag)
                    {
                        newANBeitrag += (decimal)0.01;
                    }
                }

                // Each trial repeats the same write, calculation and optional recalculation as the
                // two bound trials.
                BeitragAusNeuerBavInsProduktSchreiben(person, neueBav, neuesLebenProdukt, newANBeitrag);

                meldung = steuerBl.CalcNetto(person, neuesLebenProdukt.ID, null, null, null);
                if (meldung != null)
                {
                    return new[] { meldung };
                }

                if (neueBav.AgSvErsparnisErhoehtBeitrag == true)
                {
                    meldung = RecalcNettoAgSvSpar(steuerBl, neueBav, person, analyseDaten, neuesLebenProdukt, newANBeitrag);
                    if (meldung != null)
                    {
                        return new[] { meldung };
                    }
                }

                bavAnalyseHelper = new BT_BavAnalyseHelper(Daten, neueBav.Stufe);

                nettodiffNeu =
                    bavAnalyseHelper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Bav) -
                    bavAnalyseHelper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Ist) + bavBezugBeitrag;

                // A sign change between the lower bound and the new point makes the new point the
                // upper bound. Otherwise it replaces the lower bound, so the pair keeps bracketing
                // the target whenever a sign change exists.
                if (nettodiffZuJetzigenMin*nettodiffNeu < 0)
                {
                    maxANBeitag = newANBeitrag;
                    nettodiffZuJetzigenMax = nettodiffNeu;
                }
                else
                {
                    minANBeitag = newANBeitrag;
                    nettodiffZuJetzigenMin = nettodiffNeu;
                }

                // The loop ends once the deviation is within 0.0001 or the iteration limit is
                // reached.
                searchCount++;
            } while (Math.Abs(nettodiffNeu) > (decimal)0.0001 && searchCount < 100);

            // After the search, the employee entry is set to the gross contribution minus the
            // employer contribution, both VWL parts and AVWL. This way the stored employee share
            // excludes the parts paid by others.
            neueBav.VorgabeArt = BT_ST_VorgabeAnalyse.BeitragNachSteuerUndSV;
            var agBeitragVonNetto = neuesLebenProdukt.GetAgBeitrag() ?? 0;
            var arbeitnehmerBeitrag = neuesLebenProdukt.Get_Bruttobeitrag() - agBeitragVonNetto - arbeitnehmerVwl - arbeitgeberVwl - gewuenschterAvwlBeitrag;
            neuesLebenProdukt.SetBeitrag(arbeitnehmerBeitrag, BT_EnumBeitragErweitert.Arbeitnehmerbeitrag, zahlweise);

            // AVWL or VWL entries are written again with the values found at the start, and only
            // when they are positive.
            if (gewuenschterAvwlBeitrag > 0)
            {
                neuesLebenProdukt.SetBeitrag(gewuenschterAvwlBeitrag,
                   BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL);
            }
            else
            {
                if (arbeitgeberVwl > 0)
                {
                    neuesLebenProdukt.SetBeitrag(arbeitgeberVwl,
                                                 BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
                }
                if (arbeitnehmerVwl > 0)
                {
                    neuesLebenProdukt.SetBeitrag(arbeitnehmerVwl,
                                                 BT_EnumBeitragErweitert.VwlAn);
                }
            }

            // NettoBeitragManipulieren runs whether or not the check returned a message. The
            // message is returned only afterwards.
            meldung = PruefeBavBeitrag(person, neueBav);
            NettoBeitragManipulieren();
            if (meldung != null)
            {
                return new[] { meldung };
            }

            return new List<IBT_Meldung>();
        }
    }
}
