/*
 * Partial class that runs the offer calculation and the tax and net analysis for a company pension
 * (bAV) product, and prepares commitment and benefit data around them. RechneAnalyse is the outer
 * entry point: it prepares the insured person, runs the salary and net calculations, and then
 * either calculates the offer variants or the analysis that matches the requested target type.
 * RechneVariantenAngebote writes each staged employee contribution into the product, calls
 * RechneAngebotUndSteuer for it, copies the resulting benefits back, and finally restores the main
 * contribution. The helper methods trim or fill pension types in a commitment and read benefit
 * figures off the main insurance.
 */
namespace SYRIVO.Net.BL.BAV
{
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BavBasis;
    using SYRIVO.Net.BL.SteuerRechner;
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
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

    public partial class BT_BAV : BT_BavBasis, IBT_BiproLebenWebservice, IBT_BiproWebservice, IBT_BusinesslogikMethoden
    {
        /// <summary>
        /// Removes the old-age pension from the commitment when the insured person already receives
        /// an invalidity pension. A null commitment or a missing insured person leaves everything
        /// unchanged.
        /// </summary>
        protected void AktualisiereZusagen(BT_Zusage zusage)
        {
            if (zusage == null)
            {
                return;
            }
            // The insured person is read from the base class, not from the commitment.
            BT_Person Person = base.VersichertePerson;
            if (Person != null && Person.IstInvalidenrentner())
            {
                BT_AltersVersorgung AltersRente = zusage.GetVersorgung<BT_AltersVersorgung>(false);
                if (AltersRente != null)
                {
                    zusage.Versorgung.Remove(AltersRente);
                }
            }
        }

        /// <summary>
        /// Überschreibt das Endalter der Versicherung und aktualisiert Altersleistungsbeginn und Dauer
        /// </summary>
        /// <param name="alter">das einzusetzende Endalter wird hier übergeben</param>
        protected void SetzeEndalterUndAltersleistungsbeginn(int? alter)
        {
            // If there is no bAV product or main insurance, only the end age is skipped; the
            // old-age benefit start and the term are still updated with the given age.
            BT_Produkt Bav = base.BavProdukt();
            if (Bav != null)
            {
                BT_Elementarprodukt HRV = Bav.GetHauptVersicherung();
                if (HRV != null)
                {
                    HRV.Endalter = alter;
                }
            }
            AktualisiereAltersleistungsbeginn(alter);
            base.DauerAusEndalterSetzen(Bav);
        }

        /// <summary>
        /// Returns the yearly increase of the death benefit for a tariff level given as a
        /// percentage. The result works out to sum × (1 − level/100) / (years − 1), rounded to
        /// cents. Example: sum 100,000, level 20, 5 years gives 100,000 × 0.8 / 4 = 20,000.00. A
        /// term under two years, or a missing term or level, returns 0.
        /// </summary>
        private decimal? GetSteigerungTodesfallleistung(BT_Elementarprodukt hv)
        {
            int? dauer = hv.DauerInJahren();
            int? tarifstufe = hv.Tarifstufe;
            // Requiring at least two years keeps the divisor (years − 1) at one or more.
            if (dauer.HasValue && (dauer.GetValueOrDefault() != 0) && (dauer.GetValueOrDefault() >= 2) && tarifstufe.HasValue)
            {
                int? jahre = dauer;
                int? stufe = tarifstufe;
                // Comfort pensions use the guaranteed maturity benefit as the base; every other
                // main insurance uses the sum insured.
                decimal Versicherungssumme = hv.IstComfortRente() ? hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung, null) : hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme, null);
                // This is the benefit value for the first year (factor 0). The return line
                // computes the value for the second year (factor 1), and the difference between
                // the two is the increase per year.
                decimal ergebnisSumme = Versicherungssumme * (stufe.Value / 100M + ((1M - stufe.Value / 100M) * 0M) / (jahre.Value - 1));
                return new decimal?(Math.Round(Versicherungssumme * (stufe.Value / 100M + ((1M - stufe.Value / 100M) * 1M) / (jahre.Value - 1)) - ergebnisSumme, 2));
            }
            return 0M;
        }

        /// <summary>
        /// True as soon as any history in the optimisation targets has an entry with a positive
        /// amount. A null optimisation or an empty target list returns false, and entries whose
        /// amount is null or zero do not count.
        /// </summary>
        private bool HatTopVorgabe(BT_TarifOptimierung top)
        {
            if ((top == null) || (top.Vorgabe.Count <= 0))
            {
                return false;
            }
            bool result = false;
            foreach (BT_ZusageVerlauf verlaueVorgabe in top.Vorgabe)
            {
                if (verlaueVorgabe.Verlaufseintrag.Any(x => ((x.Betrag != null) && (x.Betrag > 0M))))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Stellt die falschen Werte, wenn vorher auf keine Waisenrente gerechnet wird.
        /// Solange wir die Zahlen, nicht richtig berechnen können.
        /// </summary>
        private void BerechneWaisenrente(BT_Zusage zusage)
        {

            // Fills the orphan's pension amount from the other pensions in the commitment. It is
            // only recalculated when an orphan's pension with a percentage exists; otherwise its
            // amount stays as it is.
            if (zusage == null || zusage.Versorgung.Count == 0)
            {
                return;
            }
            BT_WaisenVersorgung waisenrente = zusage.GetVersorgung<BT_WaisenVersorgung>(false);
            if (waisenrente != null)
            {
                // Ist eine Waisenrente gewünscht?
                if (waisenrente.Prozentsatz != null)
                {
                    BT_InvalidenVersorgung invalidenrente = zusage.GetVersorgung<BT_InvalidenVersorgung>(false);
                    if (invalidenrente == null)
                    {
                        // Without an invalidity pension there is no base to work from, so the
                        // amount is cleared rather than left stale.
                        waisenrente.Betrag = null;
                        return;
                    }
                    if (invalidenrente.Prozentsatz == null)
                    {
                        // Here the invalidity pension is a fixed amount, so the orphan's
                        // percentage applies to it directly. Example: 1,200 × 20 / 100 = 240.00.
                        waisenrente.Betrag = Math.Round((invalidenrente.Betrag ?? 0M) * (waisenrente.Prozentsatz ?? 0M) / 100, 2);
                    }
                    else
                    {
                       BT_AltersVersorgung altersrente = zusage.GetVersorgung<BT_AltersVersorgung>(false);
                       if (altersrente != null)
                       {
                           // Here the invalidity pension is itself a percentage of the old-age
                           // pension, so both percentages are applied in turn. Example: 1,000 ×
                           // 60/100 × 20/100 = 120.00. Missing amounts or percentages count as 0.
                           waisenrente.Betrag = Math.Round((altersrente.Betrag ?? 0M) * (invalidenrente.Prozentsatz ?? 0M) / 100 * (waisenrente.Prozentsatz ?? 0M) / 100, 2);
                       }
                       else
                       {
                           waisenrente.Betrag = null;
                       }
                    }
                }
            }
        }

        /// <summary>
        /// Führt die komplette Angebots- und Steuer-Rechnung durch
        /// Wie RechneAngebot, aber löscht alle Berechnungen und führt auf jeden Fall die Analyse durch
        /// </summary>
        public void RechneAngebotUndSteuer(out List<IBT_Meldung> meldungenAngebot, out List<IBT_Meldung> meldungenAnalyse)
        {
            // The analysis message list starts empty, so it stays empty whenever the tax analysis
            // below does not run.
            try
            {
                meldungenAnalyse = new List<IBT_Meldung>();
                meldungenAngebot = RechneAngebot().ToList();
                BT_Produkt produkt = base.BavProdukt();
                // The error messages are captured as a separate list before the amount limit
                // check. An error added by that check therefore does not, on its own, decide which
                // branch runs below.
                var meldung = meldungenAngebot.Where(meld => meld.ArtID == BT_ST_Meldungsart.Fehler).ToList();
                if (produkt.FirmenProdukt != null && produkt.FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.BetragsLimit))
                {
                    // For products with an amount limit, the total contribution including all
                    // parts is compared with the maximum multiplied amount calculated for the
                    // insured person.
                    decimal betragLimit = BerechneMaxVervielfaeltigungsBetrag(produkt, this.VersichertePerson);
                    BT_Beitrag beitrag = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                    if (beitrag != null)
                    {
                        if (beitrag.Betrag != null && (beitrag.Betrag.Value > betragLimit))
                        {
                            meldungenAngebot.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Der Beitrag darf nicht höher als " + betragLimit + " Euro sein."));
                        }
                    }
                }
                //Wenn die Rechnung ok ist, kann ich auch andere Rechnungsteile machen
                if (meldung.Any())
                {
                    // After a failed calculation, only the error messages are returned.
                    meldungenAngebot.RemoveAll(meld => meld.ArtID != BT_ST_Meldungsart.Fehler);
                }
                else
                {
                    List<IBT_Meldung> meldListe;
                    // When the post-calculation check reports a change, the offer is calculated
                    // again. The new result replaces the earlier message list, including any limit
                    // message, and the check messages are then added to it.
                    if (PruefenNachRechnung(out meldListe))
                    {
                        meldungenAngebot = RechneAngebot().ToList();
                        if (meldListe != null)
                        {
                            meldungenAngebot.AddRange(meldListe);
                        }
                    }
                    // Of the contribution correction's result, only an error is passed on.
                    IBT_Meldung ibtMeldung = base.LebenProdukt.KorrigiereAnBeitrag();
                    if (ibtMeldung != null && (ibtMeldung.ArtID == BT_ST_Meldungsart.Fehler))
                    {
                        meldungenAngebot.Add(ibtMeldung);
                    }
                    // The product is read again so that the following steps see its state after
                    // the recalculation and the contribution correction.
                    produkt = base.BavProdukt();

                    BT_Person versPerson = base.VP1(produkt.GetHauptVersicherung());

                    // The tax calculation runs only when a tax view is requested, the analysis has
                    // already been visited, and bAV analysis is allowed for this product.
                    if (base.IstSteuerlicheBetrachtungGewuenscht && WarSchonAufAnalyse && BavAnalyseErlaubt(produkt))
                    {
                      // A positive employer capital-forming payment from the product is written
                      // into the customer's first income record. The record is created if it is
                      // missing. Without any income record, the value is not written.
                      decimal vwlAG = produkt.GetBavVwlAg();
                        if (vwlAG > 0)
                        {
                            BT_Einkommen einkommen = KundeAlsPerson.Einkommen.FirstOrDefault();
                            if (einkommen != null)
                            {
                                if (einkommen.VermoegenswirksameLeistung == null)
                                {
                                    einkommen.VermoegenswirksameLeistung = new BT_VermoegenswirksameLeistung
                                    {
                                        Arbeitgeberanteil = vwlAG
                                    };
                                }
                                else
                                {
                                    einkommen.VermoegenswirksameLeistung.Arbeitgeberanteil = vwlAG;
                                }
                            }
                        }

                        BT_SteuerRechner steuerRechner = new BT_SteuerRechner(base.Daten);
                        BT_GewuenschterBavVertrag gewuenschterBavVertrag = this.GetNeueBav();
                        BT_AnalyseDaten analyseDaten = base.AnalyseDaten;
                        // The follow-up analysis runs with both trailing flags false. In
                        // RechneAnalyse those positions carry angebotRechnen and mitPdf.
                        meldungenAnalyse = RechneNachgelagerteAnalyse(steuerRechner, gewuenschterBavVertrag, base.LebenProdukt.ID, versPerson, analyseDaten, false, false).ToList();

                        NettoBeitragManipulieren();
                    }
                }
            }
            catch (Exception)
            {
                // Stops in an attached debugger, then rethrows with "throw;" so the original stack
                // trace is kept.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
                throw;
            }
        }

        /// <summary>
        /// Berechnet das Angebot mit mehreren Beiträgen (normalerweise Arbeitgeber-, Arbeitnehmer- und Gesamtbeitrag).
        /// </summary>
        public List<IBT_Meldung> RechneVariantenAngebote()
        {
            // Calculates one offer per requested stage and collects all of their messages, each
            // prefixed with its variant number. The benefits of the earlier alternatives are
            // cleared first, so alternatives that are not calculated keep no old figures.
            BT_Person person = base.KundeAlsPerson;
            BT_AnalysePartnerDaten analyseDatenKunde = person.GetAnalysePartnerDaten();
            BT_GewuenschterVertrag gewuenschterVertrag = base.GetGewuenschterBavVertrag(null);
            List<IBT_Meldung> result = new List<IBT_Meldung>();
            if (analyseDatenKunde != null)
            {
                foreach (BT_GewuenschterVertrag alternativerVertrag in analyseDatenKunde.GewuenschterVertrag)
                {
                    alternativerVertrag.Leistung = null;
                }
                if (gewuenschterVertrag != null)
                {
                    // Variants are only calculated when the main requested contract has a stage.
                    if (gewuenschterVertrag.Stufe != null)
                    {
                        //Erster Durchlauf, setzt den Beitrag so wie er ist
                        foreach (BT_GewuenschterBavVertrag alternativerVertrag in from v in analyseDatenKunde.GewuenschterVertrag.Where(v => (v.Stufe != null) && (v.StufeIstGewuenscht != false)).OfType<BT_GewuenschterBavVertrag>()
                                 select v)
                        {
                            decimal? beitrag = alternativerVertrag.GetBeitrag(beitragArt: BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                            // The variant's employee contribution is written into the life
                            // product, and the full offer and tax calculation then runs on it. The
                            // product therefore holds the variant's contribution until it is
                            // restored after the loop.
                            BeitragAusNeuerBavInsProduktSchreiben(person, alternativerVertrag, base.LebenProdukt, beitrag);
                            List<IBT_Meldung> tarifrechnung, steuerRechnung;
                            this.RechneAngebotUndSteuer(out tarifrechnung, out steuerRechnung);
                            if (steuerRechnung != null)
                            {
                                foreach (IBT_Meldung meldung in steuerRechnung)
                                {
                                    // The message texts are changed in place, so the objects
                                    // returned by the calculation carry the prefix as well.
                                    meldung.Text = "Variante " + alternativerVertrag.Stufe.Value + " (Steuer-Rechnung): " + meldung.Text;
                                    //Fehler un Ok Meldungen zurück geben
                                    result.Add(meldung);
                                }
                            }
                            if (tarifrechnung != null)
                            {
                                foreach (IBT_Meldung temp in tarifrechnung)
                                {
                                    temp.Text = "Variante " + alternativerVertrag.Stufe.Value + " (Tarif-Rechnung): " + temp.Text;
                                    result.Add(temp);
                                }
                            }
                            // The check covers every message collected so far, not just this
                            // variant's. After the first error, later variants still get
                            // calculated, but their benefits are no longer filled in.
                            if (!result.Any(meld => meld.ArtID == BT_ST_Meldungsart.Fehler))
                            {
                                // Looks up the requested contract with the same stage again. First
                                // throws if there is none, but the loop variable itself comes from
                                // this same list.
                                BT_GewuenschterVertrag gewuenschterBetrag = analyseDatenKunde.GewuenschterVertrag.First(v => v.Stufe == alternativerVertrag.Stufe);
                                this.BestueckeLeistungen(gewuenschterBetrag);
                            }
                        }
                        //Korrigiert den Beitrag im Produkt wieder
                        gewuenschterVertrag = base.GetGewuenschterBavVertrag(null);
                        decimal? produktbeitrag = gewuenschterVertrag.GetBeitrag(beitragArt: BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                        BeitragAusNeuerBavInsProduktSchreiben(person, gewuenschterVertrag as BT_GewuenschterBavVertrag, base.LebenProdukt, produktbeitrag);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Copies key benefits of the calculated life product into the alternative's benefit
        /// record. The benefits chosen depend on the type of the main insurance.
        /// </summary>
        private void BestueckeLeistungen(BT_GewuenschterVertrag alternativerVertrag)
        {
            BT_Produkt leben;
            leben = base.LebenProdukt;
            BT_Elementarprodukt hv = leben.GetHauptVersicherung();
            // Pension values are read at the end of the term. A missing term falls back to year 0.
            int dauer = hv.DauerInJahren() ?? 0;
            if (hv is BT_Rente)
            {
                alternativerVertrag.Leistung = new BT_GewuenschterVertragLeistung();
                alternativerVertrag.Leistung.GarantierteMtlAltersrente = base.SucheBetragDecimal(leben, dauer, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3, null, null);
                alternativerVertrag.Leistung.GesamteMtlAltersrente = base.SucheBetragDecimal(leben, dauer, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134, null, null);
                alternativerVertrag.Leistung.GarantierteKapitalabfindung = base.SucheBetragDecimal(leben, dauer, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5, null, null);
                alternativerVertrag.Leistung.GesamteKapitalabfindung = base.SucheBetragDecimal(leben, dauer, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalabfindung_137, null, null);
            }
            else if (hv is BT_ArbeitskraftAbsicherung)
            {
                alternativerVertrag.Leistung = new BT_GewuenschterVertragLeistung();
                alternativerVertrag.Leistung.GarantierteMtlBuRente = hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_5);
                // The total monthly disability pension is the guaranteed monthly pension plus the
                // bonus pension.
                alternativerVertrag.Leistung.GesamteMtlBuRente = alternativerVertrag.Leistung.GarantierteMtlBuRente + this.Bonusrente(hv);
            }
            else
            {
                // Any other type of main insurance gets no benefit record.
                alternativerVertrag.Leistung = null;
            }
        }

        /// <summary>
        /// Ruft die verschiedenen Teile der Analyse auf und gibt Meldungen zurück
        /// </summary>
        /// <param name="angebotRechnen"></param>
        /// <param name="mitPdf"></param>
        public List<IBT_Meldung> RechneAnalyse(bool angebotRechnen, bool mitPdf = false)
        {
            // Messages are returned at the first failing step. A null result, instead of a list,
            // means bAV analysis is not allowed for this product.
            List<IBT_Meldung> MeldungListe = new List<IBT_Meldung>();
            BT_AnalyseDaten Analyse = base.AnalyseDaten;
            BT_Produkt Bav = base.BavProdukt();
            if (Bav != null && !BavAnalyseErlaubt(Bav))
            {
                return null;
            }
            //Per Default Angestellter (Lohn)
            //nötig, weil man bei Freiberuflern sonst die Steuerrechnung nicht machen kann.
            BT_SteuerRechner steuerRechner = new BT_SteuerRechner(base.Daten);
            BT_Person person = base.VP1(base.BavElementarProdukt());
            if (person == null)
            {
                MeldungListe.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "interner Fehler in BT_BAV.RechneAnalyse: keine versicherte Person erfasst"));
                return MeldungListe;
            }
            // The insured person is changed in place: a missing occupation record is created, and
            // anyone not employed is set to salaried employee before the tax calculation.
            if (person.Berufstaetigkeit == null)
            {
                person.Berufstaetigkeit = new BT_Berufstaetigkeit();
            }
            if (!person.IstAngestellt())
            {
                person.Berufstaetigkeit.StellungImBeruf = BT_EnumStellungImBerufBasis.Angestellter_01;
            }
            BT_GewuenschterBavVertrag neueBav = GetNeueBav();
            bool neueBavMitStufe = neueBav.Stufe != null;
            // Any message from the pre-check, whatever its type, stops the analysis.
            MeldungListe.AddRange(PruefeAlleNeuenVertraegeVorRechnung(person, Bav));
            if (MeldungListe.Any())
            {
                return MeldungListe;
            }
            // The old net history is cleared and the tax date is set before the salary and net
            // calculations. Either of those can stop the run with a single message.
            LoescheNettoVerlauf(Analyse);
            SetzeSteuerTermin(Bav, angebotRechnen, person);
            IBT_Meldung meldung = BerechnungGehaltPlus(person, neueBav, steuerRechner);
            if (meldung != null)
            {
                MeldungListe.Add(meldung);
                return MeldungListe;
            }
            meldung = steuerRechner.CalcNetto(person);
            if (meldung != null)
            {
                MeldungListe.Add(meldung);
                return MeldungListe;
            }
            // With the offer calculation requested, the variant offers run first; each of them
            // goes through RechneAngebotUndSteuer. Then the follow-up analysis runs, plus the
            // analysis variants when the new bAV has a stage. Any message from these steps,
            // including non-errors, ends the method here.
            if (angebotRechnen)
            {
                Bav = base.LebenProdukt;
                if (Bav != null)
                {
                    MeldungListe.AddRange(RechneVariantenAngebote());
                    MeldungListe.AddRange(this.RechneNachgelagerteAnalyse(steuerRechner, neueBav, Bav.ID, person, Analyse, angebotRechnen, mitPdf));
                    // Auch bei Vorgabe Steuerrechnung wollen wir Netto und AG-Beitrag wissen.
                    if (neueBavMitStufe)
                    {
                        MeldungListe.AddRange(RechneAnalyseVarianten(steuerRechner, person, Analyse));
                    }
                    if (MeldungListe.Any())
                    {
                        return MeldungListe;
                    }
                }
            }
            // The rest of the analysis follows the target type. Gross and target contributions
            // share one branch, and a contribution after tax and social insurance uses the
            // net-target analysis. Any other target type adds nothing further.
            switch (neueBav.VorgabeArt)
            {
                case BT_ST_VorgabeAnalyse.BruttoBeitrag:
                case BT_ST_VorgabeAnalyse.ZielBeitrag:
                    if (neueBavMitStufe)
                    {
                        // With an offer already calculated, this branch is reached only when the
                        // steps above produced no messages. In that case the analysis variants run
                        // here a second time.
                        MeldungListe.AddRange(RechneAnalyseVarianten(steuerRechner, person, Analyse));

                    }
                    MeldungListe.AddRange(this.RechneAnalyseBeiBruttovorgabe(steuerRechner, neueBav, person, Analyse));
                    break;
                case BT_ST_VorgabeAnalyse.BeitragNachSteuerUndSV:
                    MeldungListe.AddRange(RechneAnalyseBeiNettovorgabe(steuerRechner, neueBav, person, Analyse, base.AktuellerBenutzer));
                    break;
            }
            return MeldungListe;
        }

    }
}
