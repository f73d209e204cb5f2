/*
 * Extension methods that read and rewrite contribution and benefit data on pension contracts,
 * products and analysis records. Most of them locate entries in a Beitrag list by ArtID, and tell
 * absolute from percentage entries by whether Prozentsatz is set. They then add, retype, remove or
 * recompute entries in place on the caller's object. SetBavVwlAg changes the VWL share and then
 * calls KorrigiereAnBeitrag, which splits the total contribution across the remaining parts
 * according to how the product is financed. GetLeistungImBilanzjahr works out a balance-year
 * benefit and rounds it with RundeAufZehner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavBasis {

    public static class BT_DMErweiterungen {

        #region Analyse

        /// <summary>
        /// Picks one desired pension contract from the partner's wishes, searching only entries of
        /// type BT_GewuenschterBavVertrag. It first looks for an exact Stufe match; with no
        /// variante this matches an entry whose Stufe is null. Without a variante it then falls
        /// back to the entry flagged StufeIstGewuenscht, and finally to the first pension entry of
        /// any Stufe. It returns null only when there is no pension entry at all. A given variante
        /// with no match still falls through to that first entry.
        /// </summary>
        public static BT_GewuenschterBavVertrag GetGewuenschterBavVertrag(this BT_AnalysePartnerDaten analysePartnerDaten,
            Int32? variante = null) {

            if(analysePartnerDaten == null) {
                throw new ArgumentNullException("analysePartnerDaten, interner Fehler: GetGewünschterBavVertrag benötigt gültige BiPRO-Analyse-Partner-Daten");
            }

            var vertrag = analysePartnerDaten.GewuenschterVertrag.OfType<BT_GewuenschterBavVertrag>()
                .FirstOrDefault(v => v.Stufe == variante);

            if(vertrag == null && !variante.HasValue) {
                vertrag = analysePartnerDaten.GewuenschterVertrag.OfType<BT_GewuenschterBavVertrag>().FirstOrDefault(v => v.StufeIstGewuenscht == true);
            }

            if(vertrag == null) {
                vertrag = analysePartnerDaten.GewuenschterVertrag.OfType<BT_GewuenschterBavVertrag>().FirstOrDefault();
            }

            return vertrag;
        }

        #endregion

        #region Leben / BAV

        /// <summary>
        /// Null for a null product; otherwise true when at least one employer contribution is a
        /// fixed amount, meaning it has no Prozentsatz.
        /// </summary>
        public static Boolean? AgBeitragMitEuroVorgabe(this BT_Produktbaustein produkt) {
            return produkt?.Beitrag.Where(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag && !btrg.Prozentsatz.HasValue).Any();
        }

        /// <summary>
        /// Null for a null product; otherwise true when at least one employer contribution is given
        /// as a percentage.
        /// </summary>
        public static Boolean? AgBeitragMitProzentVorgabe(this BT_Produktbaustein produkt) {
            return produkt?.Beitrag.Where(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag && btrg.Prozentsatz.HasValue).Any();
        }

        /// <summary>
        /// An explicit employee contribution wins even when its Betrag is null. Only when there is
        /// no such entry does salary conversion fall back to the gross/net contribution value;
        /// otherwise the result is null.
        /// </summary>
        public static Decimal? GetANBeitrag(this BT_Produkt produkt) {

            if(produkt == null) { return null; }

            var anBeitrag = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);

            if(anBeitrag != null) {
                return anBeitrag.Betrag;
            }

            if(produkt.IstEntgeltumwandlungBav()) {
                return produkt.GetBruttoNettoBeitragWert();
            }

            return null;
        }

        public static BT_ST_Durchfuehrungsweg? GetDurchfuehrungsweg(this BT_LebenVertrag lebenVertrag) {

            if(lebenVertrag != null && lebenVertrag.BAV != null) {
                return lebenVertrag.BAV.Durchfuehrungsweg;
            }

            return null;
        }

        public static BT_ST_Finanzierungsform? GetFinanzierungsform(this BT_LebenVertrag lebenVertrag) {

            if(lebenVertrag != null && lebenVertrag.BAV != null) {
                return lebenVertrag.BAV.Finanzierungsform;
            }

            return null;
        }

        /// <summary>
        /// Aligns the contribution entries with the contract's financing form, so one side holds
        /// the whole amount and the total entry mirrors it. The variable agBeitrag holds the total
        /// contribution (GesamtbeitragGemaessInkl_01), not the employer part. The method returns
        /// without changes when no financing form is set. Each lookup takes only the first entry of
        /// its kind.
        /// </summary>
        public static void ReorgBeitrag(this BT_LebenVertrag lebenVertrag) {

            if(lebenVertrag == null) {
                throw new ArgumentNullException("lebenVertrag", "interner Fehler: ReorgBeitrag benötigt gültigen BiPRO-Leben-Vertrag");
            }

            var agBeitrag = lebenVertrag.GetBeitragObjekte(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
            var anBeitrag = lebenVertrag.GetBeitragObjekte(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag).FirstOrDefault();
            var agAnBeitrag = lebenVertrag.GetBeitragObjekte(BT_EnumBeitragErweitert.Arbeitgeberbeitrag).FirstOrDefault();

            var finanzierungsform = lebenVertrag.GetFinanzierungsform();

            if (finanzierungsform == null) {
                return;
            }


            switch(finanzierungsform.Value) {

                // Employer-financed: the employee entry is folded into the employer entry. Its
                // amount is used only if the employer amount is null or zero. With no employer
                // entry, the employee entry is simply retyped to employer.
                case BT_ST_Finanzierungsform.Arbeitgeberfinanziert:
                    if (agAnBeitrag != null) {
                        if (anBeitrag != null) {
                            lebenVertrag.Beitrag.Remove(anBeitrag);
                            if ((agAnBeitrag.Betrag ?? 0m) == 0m) {
                                agAnBeitrag.Betrag = anBeitrag.Betrag;
                            }
                        }
                    }
                    else if (anBeitrag != null) {
                        anBeitrag.ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag;
                        agAnBeitrag = anBeitrag;
                    }

                    // The total takes both amount and payment frequency from the surviving
                    // employer entry.
                    if (agBeitrag != null && agAnBeitrag != null) {
                        agBeitrag.Betrag = agAnBeitrag.Betrag;
                        agBeitrag.Zahlungsweise = agAnBeitrag.Zahlungsweise;
                    }
                    break;

                // Salary conversion mirrors the employer-financed case with the roles swapped: the
                // employer entry is removed or retyped, and the employee entry feeds the total.
                case BT_ST_Finanzierungsform.Entgeldumwandlung:
                    if (anBeitrag != null) {
                        if (agAnBeitrag != null) {
                            lebenVertrag.Beitrag.Remove(agAnBeitrag);
                            if ((anBeitrag.Betrag ?? 0m) == 0m) {
                                anBeitrag.Betrag = agAnBeitrag.Betrag;
                            }
                        }
                    }
                    else if (agAnBeitrag != null) {
                        agAnBeitrag.ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag;
                        anBeitrag = agAnBeitrag;
                    }

                    if (agBeitrag != null && anBeitrag != null) {
                        agBeitrag.Betrag = anBeitrag.Betrag;
                        agBeitrag.Zahlungsweise = anBeitrag.Zahlungsweise;
                    }
                    break;

                // Mixed financing leaves both parts in place and only sets the total to their sum,
                // with a missing amount counted as 0. For example AN 50 and AG null give a total
                // of 50. Nothing changes unless all three entries exist and at least one part has
                // an amount.
                case BT_ST_Finanzierungsform.Mischfinanziert:
                    if (anBeitrag != null && agAnBeitrag != null && agBeitrag != null
                        && (anBeitrag.Betrag.HasValue || agAnBeitrag.Betrag.HasValue)) {
                        var hilfAn = anBeitrag.Betrag ?? 0;
                        var hilfAg = agAnBeitrag.Betrag ?? 0;

                        agBeitrag.Betrag = hilfAn + hilfAg;
                    }
                    break;

                default:
                    return;
            }
        }

        /// <summary>
        /// Adds employee, VwlAn, VWL share, AVWL share and the employer value from GetAgBeitrag,
        /// with each missing entry or null amount counted as 0. The result is null only for a null
        /// product, so an empty list gives 0.
        /// </summary>
        public static Decimal? GetAgAnVwlBeitrag(this BT_Produktbaustein produkt) {

            if(produkt == null) { return null; }

            var anBeitrag = produkt.Beitrag.FirstOrDefault(
                btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);

            var vwlAgAbsAnteil = produkt.Beitrag.FirstOrDefault(
                btrg => btrg.ArtID == BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);

            var vwlAnAbs = produkt.Beitrag.FirstOrDefault(
                btrg => btrg.ArtID == BT_EnumBeitragErweitert.VwlAn);

            var vwlAgAnAbsAnteil = produkt.Beitrag.FirstOrDefault(
                btrg => btrg.ArtID == BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL);

            var agAnBeitrg = produkt.GetAgBeitrag() ?? 0m;
            var vwlAGAnteil = vwlAgAbsAnteil == null ? 0m : vwlAgAbsAnteil.Betrag ?? 0m;
            var vwlANAnteil = vwlAnAbs == null ? 0m : vwlAnAbs.Betrag ?? 0m;
            var vwlAgAnAbsAnteilTmp = vwlAgAnAbsAnteil == null ? 0m : vwlAgAnAbsAnteil.Betrag ?? 0m;
            var anAgTmp = anBeitrag == null ? 0m : anBeitrag.Betrag ?? 0m;

            return anAgTmp + vwlANAnteil + vwlAGAnteil + agAnBeitrg + vwlAgAnAbsAnteilTmp;
        }

        /// <summary>
        /// Looks up the target entry in Vorgabe for the given pension type; a null versorgungsart
        /// matches an entry whose ArtID is null. With istAnlegen the entry is created and added
        /// when missing, so later calls find it.
        /// </summary>
        public static BT_ZusageVerlauf GetZusageVerlauf(this BT_TarifOptimierung top, BT_ST_Versorgungsart? versorgungsart,
            Boolean istAnlegen = false) {
            var verlauf = top.Vorgabe.FirstOrDefault(x => x.ArtID == versorgungsart);

            if(verlauf == null && istAnlegen) {
                verlauf = new BT_ZusageVerlauf {
                    ArtID = versorgungsart
                };
                top.Vorgabe.Add(verlauf);
            }

            return verlauf;
        }

        /// <summary>
        /// A vwlAnteil above 0 creates or updates the single VWL-share entry; null, zero or
        /// negative removes every VWL-share entry. A new entry borrows the currency of the first
        /// contribution that has one. The contribution split is then always recalculated, and the
        /// message from KorrigiereAnBeitrag is returned.
        /// </summary>
        public static IBT_Meldung SetBavVwlAg(this BT_Produkt produkt, Decimal? vwlAnteil) {

            if (produkt == null) {
                throw new ArgumentNullException("produkt", "interner Fehler: SetBavVwlAg benötigt gültiges BiPRO-Produkt");
            }
            if(vwlAnteil > 0) {

                var abs = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID ==
                                                                  BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
                if (abs == null) {
                    abs = new BT_Beitrag {ArtID = BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL };
                    var waehrung = produkt.Beitrag.FirstOrDefault(btrg => btrg.Waehrung != null);
                    if(waehrung != null) {
                        abs.Waehrung = waehrung.Waehrung;
                    }
                    produkt.Beitrag.Add(abs);
                }
                abs.Betrag = vwlAnteil;
            }
            else {
                produkt.Beitrag.RemoveAll(btrg => btrg.ArtID == (BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL));
            }

            return KorrigiereAnBeitrag(produkt);
        }

        /// <summary>
        /// Distributes the total contribution (GesamtbeitragGemaessInkl_01, held in agAnBeitrg)
        /// over the parts that fit the financing type. It returns null on success or when nothing
        /// was done, and an error message when the parts exceed the total. A missing or zero total
        /// leaves the list untouched.
        /// </summary>
        public static IBT_Meldung KorrigiereAnBeitrag(this BT_Produkt produkt) {

            if (produkt == null) {
                throw new ArgumentNullException("lebenProdukt", "interner Fehler: KorrigiereAnBeitrag benötigt gültiges BiPRO-Leben-Produkt");
            }

            var agAnBeitrg = produkt.Beitrag.FirstOrDefault(
                btrg => btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                )?.Betrag ?? 0;

            if (agAnBeitrg == 0) {
                return null;
            }

            // Employer-financed: every employee-side and percentage employer entry is dropped. The
            // single absolute employer entry then carries the whole total, and a Euro entry is
            // created for it when the total is positive.
            if (produkt.IstArbeitgeberfinanzierteBav()) {
                produkt.Beitrag.RemoveAll(beitrag =>
                    beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag
                    || beitrag.ArtID == BT_EnumBeitragErweitert.VwlAn
                    || (beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag && beitrag.Prozentsatz.HasValue));

                var agAnAbs = produkt.Beitrag.FirstOrDefault(
                    btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag && !btrg.Prozentsatz.HasValue);

                if (agAnBeitrg > 0 && agAnAbs == null) {
                    agAnAbs = new BT_Beitrag {ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag, Waehrung = BT_ST_Waehrungsschluessel.Euro};
                    produkt.Beitrag.Add(agAnAbs);
                }

                if (agAnAbs != null) {
                    agAnAbs.Betrag = agAnBeitrg;
                }

                return null;
            }

            // Salary conversion: employer entries are removed, and the employee amount is the
            // total minus the VWL parts. AVWL counts only when the VWL share and VwlAn add up to
            // zero.
            if (produkt.IstEntgeltumwandlungBav()) {
                produkt.Beitrag.RemoveAll(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag);

                var anAbs = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                var vwlAGAbsAnteil = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
                var vwlANAbsAnteil = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VwlAn);
                var vwlAGANAbsAnteil = produkt.Beitrag.FirstOrDefault(btrg =>
                    btrg.ArtID == BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL);

                var vwlAGAbs = vwlAGAbsAnteil == null ? 0 : vwlAGAbsAnteil.Betrag ?? 0;
                var vwlANAbs = vwlANAbsAnteil == null ? 0 : vwlANAbsAnteil.Betrag ?? 0;

                var vwlAnteile = 0m;

                if(vwlAGAbs + vwlANAbs == 0 && vwlAGANAbsAnteil != null) {
                    vwlAnteile = vwlAGANAbsAnteil.Betrag ?? 0m;
                }

                // Example: total 200 with a VWL share of 26.59 and no VwlAn gives an employee
                // amount of 173.41. An employee entry is created only when the total is strictly
                // larger than the VWL parts.
                if(anAbs == null && agAnBeitrg > (vwlAGAbs + vwlANAbs + vwlAnteile)) {
                    anAbs = new BT_Beitrag {ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag, Waehrung = BT_ST_Waehrungsschluessel.Euro};
                    produkt.Beitrag.Add(anAbs);
                }

                if (anAbs != null) {
                    if(agAnBeitrg >= vwlAGAbs + vwlANAbs + vwlAnteile) {
                        anAbs.Betrag = agAnBeitrg - vwlAGAbs - vwlANAbs - vwlAnteile;
                    }
                    else {
                        anAbs.Betrag = agAnBeitrg;

                        if (vwlAGAbsAnteil != null) {
                            produkt.Beitrag.Remove(vwlAGAbsAnteil);
                        }

                        if (vwlANAbsAnteil != null) {
                            produkt.Beitrag.Remove(vwlANAbsAnteil);
                        }

                        if (vwlAGANAbsAnteil != null) {
                            produkt.Beitrag.Remove(vwlAGANAbsAnteil);
                        }
                    }
                }

                return null;
            }

            // Mixed financing. agAbs is the first employer entry with a positive amount, and
            // agProz the first with a positive percentage. AVWL counts only when the VWL share is
            // zero.
            var agAbs = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag && (btrg.Betrag ?? 0) > 0);
            var agProz = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag && (btrg.Prozentsatz ?? 0) > 0);
            var anProz = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
            var vwlAGAbsAnteilMixed = produkt.Beitrag.FirstOrDefault(btrg =>
                btrg.ArtID == BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
            var vwlANAbsAnteilMixed = produkt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VwlAn);
            var vwlAGANAbsAnteilMixed = produkt.Beitrag.FirstOrDefault(btrg =>
                btrg.ArtID == BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL);

            var agAbsBetrag = agAbs?.Betrag ?? 0;
            var vwlAGAbsBetrag = vwlAGAbsAnteilMixed?.Betrag ?? 0;
            var vwlANAbsBetrag = vwlANAbsAnteilMixed?.Betrag ?? 0;
            var vwlAGANAbsBetrag = 0m;
            if(vwlAGAbsBetrag == 0 && vwlAGANAbsAnteilMixed != null) {
                vwlAGANAbsBetrag = vwlAGANAbsAnteilMixed.Betrag ?? 0;
            }

            var anProzNeu = anProz == null;
            if (anProz == null) {
                anProz = new BT_Beitrag { ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag, Waehrung = BT_ST_Waehrungsschluessel.Euro };
                produkt.Beitrag.Add(anProz);
            }

            // The employer percentage is applied on top of the employee and VWL amounts, so the
            // total is agAbs + AVWL + (AN + VWL + VwlAn) × factor. Example: a total of 300 at 20 %
            // with a VWL share of 20 gives a factor of 1.2 and AN = 300 / 1.2 − 20 = 230, rounded
            // to cents with midpoint away from zero.
            var factor = 1.0m + ((agProz == null ? 0m : agProz.Prozentsatz) ?? 0m) / 100.0m;
            var summeTeile = agAbsBetrag + vwlAGANAbsBetrag + (vwlAGAbsBetrag + vwlANAbsBetrag) * factor;

            if (agAnBeitrg > summeTeile) {
                anProz.Betrag = Math.Round((agAnBeitrg - agAbsBetrag - vwlAGANAbsBetrag) / factor - vwlAGAbsBetrag -
                                             vwlANAbsBetrag, 2, MidpointRounding.AwayFromZero);
            }
            else if ((vwlAGAbsBetrag > 0 || vwlAGANAbsBetrag > 0)
                     && agAnBeitrg == summeTeile) {
                anProz.Betrag = 0m;
            }
            else {
                // A total below the sum of the parts returns the error message. The employee entry
                // added above stays in the list on this path.
                if (agAnBeitrg < summeTeile) {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, Resource.FehlerGesamtbeitragKleinerTeilbeitraege);
                }

                #region Ag-Beitrage korrigieren

                // The percentage employer entry is dropped whenever one of the branches below will
                // replace it with an absolute amount.
                if (agProz != null
                    && ((vwlAGAbsBetrag > 0 && vwlAGAbsBetrag + vwlANAbsBetrag < agAnBeitrg)
                        || (vwlAGANAbsBetrag > 0 && vwlAGANAbsBetrag < agAnBeitrg))) {
                    produkt.Beitrag.Remove(agProz);
                }

                // What remains after the VWL share and VwlAn is split evenly between employer and
                // employee. Employee = remainder − employer amount, so cent rounding never loses a
                // cent: a remainder of 100.05 gives 50.03 and 50.02. The then-unused AVWL entry is
                // removed.
                if (vwlAGAbsBetrag > 0 && vwlAGAbsBetrag + vwlANAbsBetrag < agAnBeitrg) {
                    if (agAbs == null) {
                        agAbs = new BT_Beitrag { ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag, Waehrung = BT_ST_Waehrungsschluessel.Euro };
                        produkt.Beitrag.Add(agAbs);
                    }

                    agAbs.Betrag = Math.Round((agAnBeitrg - vwlAGAbsBetrag - vwlANAbsBetrag) / 2, 2, MidpointRounding.AwayFromZero);
                    anProz.Betrag = (agAnBeitrg - vwlAGAbsBetrag - vwlANAbsBetrag) - agAbs.Betrag.Value;

                    if (vwlAGANAbsAnteilMixed != null) {
                        produkt.Beitrag.Remove(vwlAGANAbsAnteilMixed);
                    }
                }
                else if (vwlAGANAbsBetrag > 0 && vwlAGANAbsBetrag < agAnBeitrg) {
                    if (agAbs == null) {
                        agAbs = new BT_Beitrag { ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag, Waehrung = BT_ST_Waehrungsschluessel.Euro };
                        produkt.Beitrag.Add(agAbs);
                    }

                    agAbs.Betrag = Math.Round((agAnBeitrg - vwlAGANAbsBetrag) / 2, 2,
                                                                 MidpointRounding.AwayFromZero);
                    anProz.Betrag = (agAnBeitrg - vwlAGANAbsBetrag) - agAbs.Betrag.Value;

                    if (vwlAGAbsAnteilMixed != null) {
                        produkt.Beitrag.Remove(vwlAGAbsAnteilMixed);
                    }

                    if (vwlANAbsAnteilMixed != null) {
                        produkt.Beitrag.Remove(vwlANAbsAnteilMixed);
                    }
                }
                else {
                    // No split applies here. An employee entry created by this call is taken out
                    // again before the error is returned.
                    if (anProzNeu) {
                        produkt.Beitrag.Remove(anProz);
                    }
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein, Resource.FehlerGesamtbeitragKleinerTeilbeitraege);
                }

                #endregion

            }

            // Keeps only the first absolute employer entry that has an amount. ToList materialises
            // the matches, so removing from Beitrag does not disturb the sequence being
            // enumerated.
            foreach (var item in produkt.Beitrag.Where(btrg => 
               btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag
               && btrg.Betrag.HasValue
               && !btrg.Prozentsatz.HasValue).ToList().Skip(1)) {
                produkt.Beitrag.Remove(item);
            }

            return null;
        }

        /// <summary>
        /// Rounds to the nearest ten with midpoint away from zero: 125 → 12.5 → 13 → 130, 124 →
        /// 120, −125 → −130.
        /// </summary>
        public static Decimal RundeAufZehner(this Decimal zahl) {
            return Math.Round(zahl / 10, MidpointRounding.AwayFromZero)*10;
        }

        public static Decimal? RundeAufZehner(this Decimal? zahl) {
            return zahl?.RundeAufZehner();
        }
        /// <summary>
        /// Ermittelt den Leistungswert Rente im Bilanz-Jahr.
        /// </summary>
        public static Decimal GetLeistungImBilanzjahr(this BT_Produkt produkt, DateTime? bilanzstichtag, Int32 jahr, BT_Person vp) {

            // A missing product or reference date yields 0. The main insurance component is then
            // used without a null check.
            if (produkt == null || bilanzstichtag == null) { return 0; }
            var vsgProdBaustein = produkt.GetHauptVersicherung();          

            var zusage = produkt.GetZusage(false);

            BT_AltersVersorgung altersVerGen = null;
            if (zusage != null) {
                altersVerGen = zusage.GetVersorgung<BT_AltersVersorgung>(false);           
            }

            var leistungImBilanzjahr = 0m;
            var bilanzStichtag = bilanzstichtag.Value;

            // Garantierte Bilanzleistung aus Rückdeckung
            if (zusage != null && zusage.HatBilanzBisherigeRueckdeckung() && vp != null) {

                // The guaranteed maturity benefit from prior reinsurance is counted only when the
                // insured person's age on the reference date equals the reinsurance end age.
                var altersVerRueckdeckung = zusage.GetBisherigeRueckdeckung<BT_AltersVersorgung>(false);
                if (altersVerRueckdeckung != null) {
                    // Garantierte Bilanzleistung
                    if (vp.Lebensalter(bilanzStichtag) == altersVerRueckdeckung.Endalter) {
                        leistungImBilanzjahr += zusage.BilanzBisherigeRueckdeckung.Ablaufleistung ?? 0;
                    }
                }
            }

            // Ohne Ablauf oder bei Bilanzstichtag vor dem Ablauf nur die garantierten aus Rückdeckung.
            if (vsgProdBaustein.Ablauf_DateTime == null ||
                (bilanzstichtag < vsgProdBaustein.Ablauf_DateTime)) {
                return leistungImBilanzjahr.RundeAufZehner();
            }

            // Despite its name, hochrechnungsJahre holds the total pension amount, which is
            // multiplied by a month count below.
            decimal? hochrechnungsJahre;
            var rechnenZaehler = 0;
            // Leistungsbezug sofort. Keine Stichtagsberechnung!
            if (vsgProdBaustein.IstSofortbeginnendeRente()) {
                hochrechnungsJahre = produkt.GetVersicherungssummeOderLeistungWert(
                    BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente);
                // Month count = (reference month − start month + 1) + 12 × (reference year −
                // expiry year), capped at 12. Example: start in March, reference date in December
                // of the expiry year gives 10 months; a reference date one year later gives 22,
                // capped to 12.
                rechnenZaehler = (bilanzStichtag.Month - vsgProdBaustein.Beginn_DateTime.Value.Month + 1)
                                 + (bilanzStichtag.Year - vsgProdBaustein.Ablauf_DateTime.Value.Year) * 12;
                rechnenZaehler = Math.Min(rechnenZaehler, 12);

                var leistBil = 0m;
                leistBil = rechnenZaehler * (hochrechnungsJahre ?? 0m);
                leistungImBilanzjahr += leistBil;
            }
            else {
                // Rentenbezug 
                if ((altersVerGen != null && altersVerGen.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                    || vsgProdBaustein.IstRisikoKapitalOderVwltarif()) {

                    // Stichtag bis einschließlich erstes Bilanzfenster
                    if (bilanzstichtag.Value.Date <= vsgProdBaustein.Ablauf_DateTime.Value.Date.AddYears(1)) {
                        // Berechung der Fakelistung
                        leistungImBilanzjahr += new BT_LebenBasis().SucheBetragDecimal(produkt, jahr,
                            BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalabfindung_137, vsgProdBaustein.GetSzenario(), null) ?? 0m;
                    }
                }
                else {
                    // Leistungsberechnung
                    var altFoederung = new BT_LebenBasis().SucheBetragDecimal(produkt, jahr,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_110, BT_ST_Szenario.Altzusage_1, null);
                    // The balance-year value blends the monthly pension of jahr and of the
                    // previous year, both in scenario Altzusage_1. Missing values count as 0.
                    var neuFoerderung = new BT_LebenBasis().SucheBetragDecimal(produkt, jahr -1,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_110, BT_ST_Szenario.Altzusage_1, null);

                    // Both counts are month weights that add up to 12. Example: expiry in April
                    // and a December reference date give 9 months at the jahr value and 3 at the
                    // previous year's value.
                    var anzahlTageAltFoerd = Math.Abs(bilanzStichtag.Month - vsgProdBaustein.Ablauf_DateTime.Value.Month + 1);
                    var anzahlTageNeuFoerd = 12 - anzahlTageAltFoerd;
                    leistungImBilanzjahr += ((anzahlTageAltFoerd * (altFoederung ?? 0)) + (anzahlTageNeuFoerd * (neuFoerderung ?? 0)));
                }
            }

            // Every path after the reference-date check returns the accumulated benefit rounded to
            // the nearest ten.
            return leistungImBilanzjahr.RundeAufZehner();
        }

        #endregion
    }
}
