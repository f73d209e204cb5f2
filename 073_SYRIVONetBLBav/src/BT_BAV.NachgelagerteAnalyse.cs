/*
 * Runs the net-pay analysis for a bAV contract, once as a follow-up step and once for a given
 * gross contribution, by passing the person and product to a BT_SteuerRechner and collecting the
 * messages it returns. Both methods clear the stored net histories for the product before
 * recalculating. Under STEUERFUSSVORGABE they wrap the calculation between GehaltPlusSet and
 * GehaltPlusReset so the person's values are put back afterwards. A null message from CalcNetto
 * counts as success, a returned message is passed to the caller, and an empty list means nothing
 * was reported. The gross variant can also search for an employer contribution that equals the
 * employer social insurance saving it causes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Helper.Common;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;


namespace SYRIVO.Net.BL.BAV {
    /// <summary>
    ///   Businesslogik zur Generierung von Gehaltsumwandlungsrechnungen.
    /// </summary>
    public partial class BT_BAV : BT_BavBasis, IBT_BiproLebenWebservice {
        /// <summary>
        /// Returns early if any offer message is an error. Otherwise it returns the offer messages
        /// plus the net message, or just the net message, or an empty list after
        /// NettoBeitragManipulieren when nothing was reported.
        /// </summary>
        protected IEnumerable<IBT_Meldung> RechneNachgelagerteAnalyse(
          BT_SteuerRechner calc,
          BT_GewuenschterBavVertrag neueBav,
          string produktId,
          BT_Person person,
          BT_AnalyseDaten analyseDaten,
          bool angebotRechnen,
          bool mitPdf) {
            IBT_Meldung netto = null;
            IEnumerable<IBT_Meldung> meldungenAngebot = null;
            // The offer is only computed when requested and TAA exists. Afterwards the person is
            // re-read from the bAV elementary product and the calculator gets the current Daten,
            // so later steps use the offer's state rather than the person passed in.
            if (angebotRechnen && TAA != null) {
                meldungenAngebot = RechneAngebot();
                // Only error-kind messages abort here; other offer messages are kept and returned
                // at the end together with the net message.
                if (meldungenAngebot != null && meldungenAngebot.Any(fehlerMeldung => fehlerMeldung.ArtID == BT_ST_Meldungsart.Fehler))
                    return meldungenAngebot;
                BT_GewuenschterBavVertrag bavVertrag = GetGewuenschterBavVertrag();
                int? stufe = bavVertrag?.Stufe;
                // BestueckeLeistungen runs only when the desired contract has a Stufe; a null
                // contract also gives a null stufe and skips it.
                if (stufe != null)
                    BestueckeLeistungen(bavVertrag);
                person = VP1(BavElementarProdukt());
                calc.Daten = Daten;
            }
            // For a Wertkonto the stored histories are kept, since the year range further down is
            // read from the Wertkonto history.
            if (!IstWertkonto) {
                analyseDaten.LoescheNettoVerlauf(produktId);
                analyseDaten.LoescheNettoVerlauf(produktId, BT_ST_NettoVerlaufAttribut.ORIGINAL);
            }
            BT_NettoVerlauf nettoVerlauf;
            if (neueBav.VorgabeArt == BT_ST_VorgabeAnalyse.STEUERFUSSVORGABE) {
                // The bAV contribution is applied through GehaltPlusSet only for this calculation,
                // tagged ORIGINAL. GehaltPlusReset then puts the three saved values back, so it
                // must come after both the CalcNetto and the GetNettoVerlauf calls.
                GehaltPlusSet(person, neueBav.GetBeitragBavAnalyse(person), out var gehaltPlus, out var gehaltPlusspar,
                  out var gehaltPlusVersSpar);
                netto = calc.CalcNetto(person, produktId, BT_ST_NettoVerlaufAttribut.ORIGINAL);
                nettoVerlauf = calc.AnalyseDaten.GetNettoVerlauf(new[] {
                    produktId
                }, BT_ST_NettoVerlaufAttribut.ORIGINAL);
                GehaltPlusReset(person, gehaltPlus, gehaltPlusspar, gehaltPlusVersSpar);
            } else {
                netto = calc.CalcNetto(person, produktId);
                nettoVerlauf = calc.AnalyseDaten.GetNettoVerlauf(new[] {
                    produktId
                });
            }
            // The second CalcNetto, with no product id, is limited to the Jahr span of the history
            // just built: the smallest entry year becomes nettoSpanne and the largest becomes
            // nettoVerlaufSpanne.
            if (nettoVerlauf != null) {
                int? nettoSpanne;
                int? nettoVerlaufSpanne;
                if (IstWertkonto) {
                    string wertkontoId = null;
                    // For a Wertkonto the span comes from the history stored under a null id in
                    // analyseDaten, not from the product's history.
                    BT_NettoVerlauf nettoVerlaufWertkonto =
                      analyseDaten.GetNettoVerlauf(wertkontoId);
                    nettoSpanne = nettoVerlaufWertkonto.Verlaufseintrag.Min(x => x.Jahr);
                    nettoVerlaufSpanne =
                      nettoVerlaufWertkonto.Verlaufseintrag.Max(x => x.Jahr);
                } else {
                    nettoSpanne = nettoVerlauf.Verlaufseintrag.Min(x => x.Jahr);
                    nettoVerlaufSpanne = nettoVerlauf.Verlaufseintrag.Max(x => x.Jahr);
                }
                calc.CalcNetto(person, (string)null, null, nettoSpanne, nettoVerlaufSpanne);
            }
            BT_BavAnalyseHelper helper = new BT_BavAnalyseHelper(Daten);
            // A negative payout in the bAV case is reported as a tariff error and replaces any net
            // or offer message.
            if (helper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Bav) < decimal.Zero)
                return new IBT_Meldung[] {
                    BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                      BT_ST_Meldung.Tarifierungsfehler, Resource.FehlerBeitragAuszahlungNegativ)
                };
            // Reaching this point means the offer had no errors, so these messages go back
            // together with the net result.
            if (meldungenAngebot != null && meldungenAngebot.Any()) {
                List<IBT_Meldung> fehler = meldungenAngebot.ToList();
                if (netto != null)
                    fehler.Add(netto);
                return fehler;
            }
            if (netto != null)
                return new IBT_Meldung[] {
                    netto
                };
            // The net contribution is adjusted only when the whole run produced no message.
            NettoBeitragManipulieren();
            return new List<IBT_Meldung>();
        }

        /// <summary>
        /// Computes net effects for a given gross contribution. Throws ArgumentNullException for a
        /// null contract or person, and returns either one message or an empty list.
        /// </summary>
        private IEnumerable<IBT_Meldung> RechneAnalyseBeiBruttovorgabe(
          BT_SteuerRechner steuerBl,
          BT_GewuenschterBavVertrag neueBav,
          BT_Person person,
          BT_AnalyseDaten analyseDaten) {
            if (neueBav == null)
                throw new ArgumentNullException(nameof(neueBav),
                  "interner Fehler in RechneAnalyseBeiBruttovorgabe: gütliger BiPRO-Neuer-Gewünschter-bAV-Vertrag notwendig");
            if (person == null)
                throw new ArgumentNullException(nameof(person),
                  "interner Fehler in RechneAnalyseBeiBruttovorgabe: gültige BiPRO-Person notwendig");
            decimal? eigenBeitrag = neueBav.GetBeitrag(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
            // An empty sales product is added when there is none and Analyse is set, so the
            // contract has a sales product before the life product is looked up.
            if (!neueBav.Verkaufprodukt.Any() && Analyse != null)
                neueBav.Verkaufprodukt.Add(new BT_Verkaufsprodukt());
            BT_Produkt produkt = neueBav.AbfrageLebenProdukt().FirstOrDefault();
            // Without a life product, one is obtained. With no TAA it is created by
            // NeuesLebenProdukt, dated from the person's tax term only when both tax year and
            // month are set. With TAA, BavProdukt is used.
            if (produkt == null) {
                if (TAA == null) {
                    DateTime? idfDatum = null;
                    if (person.Einkommenssteuer != null) {
                        if (person.Einkommenssteuer.SteuerJahr != null &&
                            person.Einkommenssteuer.SteuerMonat != null)
                            idfDatum = person.Einkommenssteuer.SteuerTermin();
                    }
                    produkt = neueBav.NeuesLebenProdukt(idfDatum);
                } else {
                    produkt = BavProdukt();
                }
            }
            // Contributions are copied from the contract into the product here and again after
            // every change of the employer amount below, each time before CalcNetto runs.
            BeitragAusNeuerBavInsProduktSchreiben(person, neueBav, produkt, eigenBeitrag);
            decimal? gehaltPlus = null, erhoeheGebPlussparbetrag = null, gehaltPlusVersSpar = null;
            BT_ST_NettoVerlaufAttribut? attribut = null;
            if (neueBav.VorgabeArt == BT_ST_VorgabeAnalyse.STEUERFUSSVORGABE) {
                GehaltPlusSet(person, eigenBeitrag, out gehaltPlus, out erhoeheGebPlussparbetrag,
                  out gehaltPlusVersSpar);
                attribut = BT_ST_NettoVerlaufAttribut.ORIGINAL;
            }
            analyseDaten.LoescheNettoVerlauf(produkt.ID);
            analyseDaten.LoescheNettoVerlauf(produkt.ID, BT_ST_NettoVerlaufAttribut.ORIGINAL);
            IBT_Meldung netto = steuerBl.CalcNetto(person, produkt.ID, attribut);
            if (neueBav.VorgabeArt == BT_ST_VorgabeAnalyse.STEUERFUSSVORGABE) {
                GehaltPlusReset(person, gehaltPlus, erhoeheGebPlussparbetrag,
                  gehaltPlusVersSpar);
            }
            // The employer top-up runs only after a message-free first calculation, with the flag
            // explicitly true and a known tax year.
            if (netto == null && neueBav.AgSvErsparnisErhoehtBeitrag == true &&
                person.Einkommenssteuer?.SteuerJahr != null) {
                decimal sozVersSparAg =
                  new BT_BavAnalyseHelper(Daten, neueBav.Stufe).GetSozVersSparAg();
                if (sozVersSparAg > decimal.Zero) {
                    decimal? beitragAg = neueBav.GetAgBeitragEur();
                    // First attempt: the employer contribution is set to the saving S0 plus any
                    // positive existing employer amount, and the saving is then recomputed as
                    // sozVersSparAg1.
                    neueBav.SetBeitrag(
                      sozVersSparAg + (beitragAg > decimal.Zero ? beitragAg : 0),
                      BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                    BeitragAusNeuerBavInsProduktSchreiben(person, neueBav, produkt, eigenBeitrag);
                    analyseDaten.LoescheNettoVerlauf(produkt.ID);
                    netto = steuerBl.CalcNetto(person, produkt.ID, attribut);
                    decimal sozVersSparAg1 =
                      new BT_BavAnalyseHelper(Daten, neueBav.Stufe).GetSozVersSparAg();
                    // If raising the contribution lowered the saving, a false-position search
                    // looks for x where x minus saving(x) is zero. One end is tarifWerU = S0,
                    // whose difference aktuelleWerteZu = S0 - S1 is positive. The other end is
                    // aktuellerWerU = S1, whose difference aktuelleWerteAb is computed after
                    // recalculating at S1.
                    if (sozVersSparAg1 < sozVersSparAg) {
                        decimal aktuellerWerU = sozVersSparAg1;
                        decimal tarifWerU = sozVersSparAg;
                        decimal aktuelleWerteZu = sozVersSparAg - sozVersSparAg1;
                        neueBav.SetBeitrag(aktuellerWerU + (beitragAg ?? 0),
                          BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                        BeitragAusNeuerBavInsProduktSchreiben(person, neueBav, produkt,
                          eigenBeitrag);
                        analyseDaten.LoescheNettoVerlauf(produkt.ID, attribut);
                        netto = steuerBl.CalcNetto(person, produkt.ID, attribut);
                        decimal aktuelleWerteAb = aktuellerWerU -
                          new BT_BavAnalyseHelper(Daten, neueBav.Stufe).GetSozVersSparAg();
                        int j = 1;
                        decimal value;
                        decimal value1;
                        decimal wert;
                        do {
                            // Equal differences at both ends would divide by zero, so the search
                            // stops.
                            if (aktuelleWerteAb == aktuelleWerteZu)
                                break;
                            // Computes the secant point of the two ends, rounded to cents and not
                            // below zero. Example: S0=100 and S1=80 give aktuelleWerteZu 20; if
                            // the saving at 80 is 95, aktuelleWerteAb is -15 and value = (-15*100
                            // - 20*80)/(-35) = 88.57.
                            value = Math.Max(decimal.Zero,
                              Math.Round((aktuelleWerteAb * tarifWerU - aktuelleWerteZu * sozVersSparAg1)
                                         / (aktuelleWerteAb - aktuelleWerteZu), 2));
                            // A candidate equal to an end is moved one cent inward so that each
                            // pass tries a new point.
                            if (value == tarifWerU)
                                value -= 0.01m;
                            else if (value == sozVersSparAg1) value += 0.01m;
                            neueBav.SetBeitrag(value + (beitragAg ?? 0),
                              BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                            BeitragAusNeuerBavInsProduktSchreiben(person, neueBav, produkt,
                              eigenBeitrag);
                            analyseDaten.LoescheNettoVerlauf(produkt.ID, attribut);
                            netto = steuerBl.CalcNetto(person, produkt.ID, attribut);
                            value1 =
                              new BT_BavAnalyseHelper(Daten, neueBav.Stufe).GetSozVersSparAg();
                            wert = value - value1;
                            // The new point replaces the end whose difference has the same sign,
                            // keeping the root between the ends: a sign opposite to
                            // aktuelleWerteAb replaces the tarifWerU end.
                            if (aktuelleWerteAb * wert < decimal.Zero) {
                                tarifWerU = value;
                                aktuelleWerteZu = wert;
                            } else {
                                sozVersSparAg1 = value;
                                aktuelleWerteAb = wert;
                            }

                            j++;
                        } while (Math.Abs(wert) > 0.0001m && j < 10);
                    }

                    // Receives the employer amount read before the top-up, whenever a positive
                    // saving was found, whether or not the search ran.
                    ResetAgBeitragInNeuerBav(neueBav, beitragAg);
                }
            }

            // PruefeBavBeitrag is consulted only when the calculations produced no message.
            if (netto == null)
                netto = PruefeBavBeitrag(person, neueBav);
            if (netto != null)
                return new IBT_Meldung[] {
                    netto
                };
            return new List<IBT_Meldung>();
        }
    }
}
