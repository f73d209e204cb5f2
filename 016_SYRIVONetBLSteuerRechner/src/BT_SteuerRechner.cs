/*
 * Computes net income, a marginal tax rate and the largest basic-pension contribution for the
 * client and their spouse or registered partner, working on the business-case data held by the
 * base class. The central path is CalcNetto. It prepares a net course in AnalyseDaten and writes
 * planned and existing pension contributions into its yearly entries. It then passes the course
 * and a year range to BerechneSteuerUndSozVers, and finally lets SetNettoEinkommen turn one
 * entry's deductions into net amounts on the person's income object. CalcGrenzSteuerSatz compares
 * two such runs on a calculator built over cloned data. MaxBasisBeitrag reads the course without
 * provision and fills social insurance into it first when it is empty.
 */
namespace SYRIVO.Net.BL.SteuerRechner
{
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Version;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class BT_SteuerRechner : BT_Basis
    {
        public BT_SteuerRechner()
        {
        }

        public BT_SteuerRechner(BT_Geschaeftsvorgang _daten) : base(_daten)
        {
        }

        /// <summary>
        /// Sums the client's and the partner's monthly net. A side without a person or without
        /// positive gross income adds zero.
        /// </summary>
        public decimal CalcNettoEinkommenMtl()
        {
            decimal nettoKunde = this.CalcNettoEinkommenMtl(false);
            decimal nettoPartner = this.CalcNettoEinkommenMtl(true);
            return nettoKunde + nettoPartner;
        }

        public decimal CalcNettoEinkommenMtl(bool partnerRechnung)
        {
            BT_Einkommen einkommen = null;
            // A null person leaves einkommen null, so the method still falls through to the
            // child-benefit step and returns zero.
            BT_Person person = (partnerRechnung ? base.EhegatteBzwLebenspartner : base.KundeAlsPerson);
            if (person != null)
            {
                int steuerJahrDefault = BT_DMErweiterungen.GetSteuerJahrDefault(person);
                einkommen = person.AbfrageEinkommenObjekte(new int?(steuerJahrDefault), true).FirstOrDefault<BT_Einkommen>();
            }
            // Only a positive gross monthly income triggers a net calculation. Zero, negative or
            // missing gross skips it and ends in the child-benefit path.
            if (einkommen != null && einkommen.Bruttomonatseinkommen.GetValueOrDefault() > decimal.Zero)
            {
                IBT_Meldung meldung = this.CalcNetto(BT_ST_Zahlungsweise.Monatlich_8, partnerRechnung);
                if (meldung != null)
                {
                    base.Meldungen.Add(meldung);
                }
                BT_NettoVerlauf nettoVerlaufOhneVersorgung = base.AnalyseDaten.GetNettoVerlaufOhneVersorgung();
                // Reads the same tax year as the income lookup above, so the year check in
                // SetNettoEinkommen passes unless the income object has no year.
                SetNettoEinkommen(einkommen, nettoVerlaufOhneVersorgung, BT_DMErweiterungen.GetSteuerJahrDefault(person), BT_ST_Zahlungsweise.Monatlich_8, partnerRechnung);
                decimal? nettomonatseinkommen = einkommen.Nettomonatseinkommen;
                return (nettomonatseinkommen.HasValue ? nettomonatseinkommen.GetValueOrDefault() : decimal.Zero);
            }
            this.calcKindergeld(partnerRechnung);
            return decimal.Zero;
        }

        /// <summary>
        /// Derives net monthly and yearly income by subtracting one course entry's tax and employee
        /// social insurance from gross. It writes the results onto einkommen and leaves it
        /// untouched when there is no entry for zw and jahr, or when net is entered manually.
        /// </summary>
        private static void SetNettoEinkommen(BT_Einkommen einkommen, BT_NettoVerlauf nettoVerlauf, int jahr, BT_ST_Zahlungsweise zw, bool berechnungFuerPartner)
        {
            if (einkommen == null)
            {
                throw new ArgumentNullException("einkommen", "interner Fehler: SteuerRechner.SetNettoEinkommen benötigt gültiges BiPRO-Einkommen");
            }
            if (nettoVerlauf == null)
            {
                throw new ArgumentNullException("nettoVerlauf", "interner Fehler: SteuerRechner.SetNettoEinkommen benötigt gültigen BiPRO-Netto-Verlauf");
            }
            int? einkommenJahr = einkommen.Jahr;
            // An income without a year is accepted for any jahr. Only a set year that differs from
            // jahr throws.
            if (einkommenJahr.HasValue && einkommenJahr.GetValueOrDefault() != jahr)
            {
                throw new ArgumentException("interner Fehler in SteuerRechner.SetNettoEinkommen: BiPRO-Einkommen-Objekt und Jahr passen nicht zusammen");
            }
            BT_Verlaufseintrag verlaufseintrag = nettoVerlauf.GetVerlaufseintrag(zw, jahr);
            if (verlaufseintrag == null)
            {
                return;
            }
            BT_ST_NaeherungErfassung? nettoBerechnungsArt = einkommen.NettoBerechnungsArt;
            // & binds tighter than ||, so this returns when the net calculation kind is Manuell or
            // when the course has no entries at all.
            if (nettoBerechnungsArt.GetValueOrDefault() == BT_ST_NaeherungErfassung.Manuell & nettoBerechnungsArt.HasValue || !nettoVerlauf.Verlaufseintrag.Any<BT_Verlaufseintrag>())
            {
                return;
            }
            int zahlweise = BT_DatenAllgemein.IntZahlweise(zw);
            // Entry values are per payment period, so they are multiplied by the period count from
            // IntZahlweise to give yearly deductions. The partner variant uses the partner's
            // employee social-insurance share instead of the client's.
            decimal abzuege = (berechnungFuerPartner ? (verlaufseintrag.GesamteSteuer() + verlaufseintrag.SozialVersicherungPartnerAN()) * zahlweise : (verlaufseintrag.GesamteSteuer() + verlaufseintrag.SozialVersicherungAN()) * zahlweise);
            decimal? brutto;
            // Three cases follow: no capital-forming benefit, a benefit with a positive employer
            // share that is added to gross, and a benefit without such a share, which is handled
            // like the first case.
            if (einkommen.VermoegenswirksameLeistung == null)
            {
                brutto = einkommen.Bruttomonatseinkommen;
                // decimal.Round without a mode rounds half to even. With yearly deductions of
                // 4,800, the monthly deduction is 400.00, and a gross of 3,000 gives a monthly net
                // of 2,600.
                decimal abzugMonat = decimal.Round(abzuege / 12, 2);
                einkommen.Nettomonatseinkommen = (brutto.HasValue ? new decimal?(brutto.GetValueOrDefault() - abzugMonat) : null);
                brutto = einkommen.Bruttojahreseinkommen;
                einkommen.Nettojahreseinkommen = (brutto.HasValue ? new decimal?(brutto.GetValueOrDefault() - abzuege) : null);
                return;
            }
            brutto = einkommen.VermoegenswirksameLeistung.Arbeitgeberanteil;
            if ((brutto.HasValue ? brutto.GetValueOrDefault() : decimal.Zero) > decimal.Zero)
            {
                brutto = einkommen.Bruttomonatseinkommen;
                // Adds the employer share to monthly gross. Arbeitgeberanteil is known to be
                // positive here, so .Value does not throw.
                brutto = (brutto.HasValue ? new decimal?(brutto.GetValueOrDefault() + einkommen.VermoegenswirksameLeistung.Arbeitgeberanteil.Value) : null);
                // This branch rounds half away from zero: a monthly deduction of 0.125 becomes
                // 0.13, while the other branches give 0.12.
                decimal abzugMonat = decimal.Round(abzuege / 12, 2, MidpointRounding.AwayFromZero);
                einkommen.Nettomonatseinkommen = (brutto.HasValue ? new decimal?(brutto.GetValueOrDefault() - abzugMonat) : null);
                brutto = einkommen.Bruttojahreseinkommen;
                decimal? arbeitgeberanteil = einkommen.VermoegenswirksameLeistung.Arbeitgeberanteil;
                // The yearly gross gains twelve employer shares. With a share of 40, a gross of
                // 36,000 and deductions of 4,800, the yearly net is 36,480 − 4,800 = 31,680.
                brutto = (brutto.HasValue ? new decimal?(brutto.GetValueOrDefault() + arbeitgeberanteil.Value * 12) : null);
                einkommen.Nettojahreseinkommen = (brutto.HasValue ? new decimal?(brutto.GetValueOrDefault() - abzuege) : null);
                return;
            }
            brutto = einkommen.Bruttomonatseinkommen;
            decimal abzugProMonat = decimal.Round(abzuege / 12, 2);
            einkommen.Nettomonatseinkommen = (brutto.HasValue ? new decimal?(brutto.GetValueOrDefault() - abzugProMonat) : null);
            brutto = einkommen.Bruttojahreseinkommen;
            einkommen.Nettojahreseinkommen = (brutto.HasValue ? new decimal?(brutto.GetValueOrDefault() - abzuege) : null);
        }

        /// <summary>
        /// Estimates the marginal tax rate in percent by raising the client's allowance by
        /// _letzteEuro and measuring how much monthly net income grows. It returns zero when there
        /// is no client or net income does not rise.
        /// </summary>
        public decimal CalcGrenzSteuerSatz(decimal _letzteEuro)
        {
            // Both runs use a second calculator built over Daten.Clone(). The allowance change
            // below is made on the clone's client person.
            BT_SteuerRechner steuerRechner = new BT_SteuerRechner((BT_Geschaeftsvorgang)Daten.Clone());
            BT_Person kundeAlsPerson = steuerRechner.KundeAlsPerson;
            if (kundeAlsPerson != null)
            {
                // Covers client and partner, so a change in the partner's net also enters the
                // difference.
                decimal nettoVorher = steuerRechner.CalcNettoEinkommenMtl();
                if (kundeAlsPerson.Einkommenssteuer == null)
                {
                    kundeAlsPerson.Einkommenssteuer = new BT_Einkommenssteuer();
                }
                decimal? freibetrag = kundeAlsPerson.Einkommenssteuer.Freibetrag;
                if (freibetrag.HasValue)
                {
                    BT_Einkommenssteuer einkommenssteuer = kundeAlsPerson.Einkommenssteuer;
                    freibetrag = einkommenssteuer.Freibetrag;
                    einkommenssteuer.Freibetrag = (freibetrag.HasValue ? new decimal?(freibetrag.GetValueOrDefault() + _letzteEuro) : null);
                }
                else
                {
                    kundeAlsPerson.Einkommenssteuer.Freibetrag = new decimal?(_letzteEuro);
                }
                // A higher allowance lowers taxable income, so net grows by the tax saved on the
                // added amount.
                decimal nettoNachher = steuerRechner.CalcNettoEinkommenMtl();
                if (nettoNachher > nettoVorher)
                {
                    // The monthly net difference times 12 gives a yearly figure, and times 100
                    // gives percent. A rise of 35 per month on 1,000 of allowance yields 35 × 1200
                    // / 1000 = 42.00.
                    return decimal.Round(((nettoNachher - nettoVorher) * new decimal(1200) / _letzteEuro), 2);
                }
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Includes the spouse or registered partner when the client has one.
        /// </summary>
        public decimal MaxBasisBeitrag(BT_ST_Zahlungsweise _zw, int _jahr)
        {
            return this.MaxBasisBeitrag(_zw, _jahr, true);
        }

        /// <summary>
        /// Limits the result to the client alone, even if a partner is recorded.
        /// </summary>
        public decimal MaxBasisBeitragOhnePartner(BT_ST_Zahlungsweise _zw, int _jahr)
        {
            return this.MaxBasisBeitrag(_zw, _jahr, false);
        }

        /// <summary>
        /// Starts from one single-person maximum per included person and subtracts statutory
        /// pension contributions, a versorgungswerk contribution or a notional civil-servant
        /// contribution. It then converts the yearly total to the zw payment period.
        /// </summary>
        private decimal MaxBasisBeitrag(BT_ST_Zahlungsweise zw, int jahr, bool mitPartner)
        {
            BT_Person partner;
            decimal maxBeitrag = new decimal();
            List<BT_Person> personen = new List<BT_Person>();
            BT_AnalyseDaten analyseDaten = base.AnalyseDaten;
            BT_NettoVerlauf nettoVerlaufOhneVersorgung = analyseDaten.GetNettoVerlaufOhneVersorgung();
            BT_Person kundeAlsPerson = base.KundeAlsPerson;
            if (kundeAlsPerson == null)
            {
                throw new BT_Exception(base.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.syntaktische, "kein Kunde erfasst -> keine Berechnung des maximalen Basis-Renten-Beitrags möglich"));
            }
            // A missing course is created and registered in AnalyseDaten, so later calls find it.
            if (nettoVerlaufOhneVersorgung == null)
            {
                nettoVerlaufOhneVersorgung = new BT_NettoVerlauf();
                analyseDaten.NettoVerlauf.Add(nettoVerlaufOhneVersorgung);
            }
            // The client's social insurance is only calculated when the course has no entries. The
            // partner's, below, is calculated on every call that includes the partner.
            if (!nettoVerlaufOhneVersorgung.Verlaufseintrag.Any<BT_Verlaufseintrag>())
            {
                this.CalcSozVers(kundeAlsPerson.PartnerID, nettoVerlaufOhneVersorgung, 1, jahr, jahr, BT_ST_Zahlungsweise.Jaehrlich_1, false);
            }
            personen.Add(kundeAlsPerson);
            if (mitPartner && (kundeAlsPerson.IstVerheiratet() || kundeAlsPerson.IstInEingetragenerLebenspartnerschaft()) && (partner = base.EhegatteBzwLebenspartner) != null)
            {
                personen.Add(partner);
                this.CalcSozVers(partner.PartnerID, nettoVerlaufOhneVersorgung, 1, jahr, jahr, BT_ST_Zahlungsweise.Jaehrlich_1, true);
            }
            BT_Verlaufseintrag verlaufseintrag = nettoVerlaufOhneVersorgung.GetVerlaufseintrag(BT_ST_Zahlungsweise.Jaehrlich_1, jahr);
            decimal grvBeitrag = new decimal();
            if (verlaufseintrag != null)
            {
                // Employer plus employee statutory pension contributions of the client, as yearly
                // amounts from the entry for jahr.
                grvBeitrag = verlaufseintrag.SozialVersicherungAG(BT_ST_SozialversicherungArt.Rente, BT_ST_Zahlungsweise.Jaehrlich_1) + verlaufseintrag.SozialVersicherungAN(BT_ST_SozialversicherungArt.Rente, BT_ST_Zahlungsweise.Jaehrlich_1);
            }
            foreach (BT_Person person in personen)
            {
                maxBeitrag = maxBeitrag + BT_Steuergroessen.MaxBasisBeitragSingle(jahr, BT_ST_Zahlungsweise.Jaehrlich_1);
                // grvBeitrag holds the client's contributions, and this check uses it for every
                // person in the list, the partner included.
                if (person.IstSelbststaendigVersorgungswerk() && person.Einkommenssteuer != null && grvBeitrag == decimal.Zero)
                {
                    decimal? versorgungswerkBeitrag = person.Einkommenssteuer.GrvVersorgungswerkBeitragJahr;
                    maxBeitrag = maxBeitrag - (versorgungswerkBeitrag.HasValue ? versorgungswerkBeitrag.GetValueOrDefault() : decimal.Zero);
                }
                else if (!person.IstBeamter() || verlaufseintrag == null)
                {
                    continue;
                }
                else if (verlaufseintrag.Jahr.HasValue)
                {
                    // For civil servants, a notional statutory pension contribution is deducted.
                    // For example, a gross of 50,000 under a cap of 90,000 at a rate of 18.6 gives
                    // 9,300.00.
                    decimal bruttoeinkommen = BT_DMErweiterungen.SummeBruttoeinkommen(person, BT_ST_Zahlungsweise.Jaehrlich_1, new int?(jahr), null, null);
                    decimal bbgRente = BT_SozVers.BbgRenteOst(1, verlaufseintrag.Jahr.Value, BT_ST_Zahlungsweise.Jaehrlich_1);
                    decimal fiktiverBeitrag = decimal.Round(Math.Min(bruttoeinkommen, bbgRente) * BT_SozVers.BeitragssatzGrv(1, verlaufseintrag.Jahr.Value) / 100, 2);
                    maxBeitrag = maxBeitrag - fiktiverBeitrag;
                }
            }
            if (verlaufseintrag != null)
            {
                // The actual statutory contributions reduce the maximum. With a partner included,
                // the partner's employer and employee pension shares are subtracted as well.
                maxBeitrag = maxBeitrag - grvBeitrag;
                if (personen.Count > 1)
                {
                    maxBeitrag = maxBeitrag - verlaufseintrag.SozialVersicherungPartnerAG(BT_ST_SozialversicherungArt.Rente, BT_ST_Zahlungsweise.Jaehrlich_1);
                    maxBeitrag = maxBeitrag - verlaufseintrag.SozialVersicherungPartnerAN(BT_ST_SozialversicherungArt.Rente, BT_ST_Zahlungsweise.Jaehrlich_1);
                }
            }
            // Converts the yearly maximum to the requested period. For example, a period count of
            // 12 turns 20,000 into 1,666.67.
            return decimal.Round(maxBeitrag / BT_DatenAllgemein.IntZahlweise(zw), 2);
        }

        /// <summary>
        /// Calculates without desired products and without a course attribute, which selects the
        /// course for an empty product list.
        /// </summary>
        public IBT_Meldung CalcNetto(BT_Person _person)
        {
            return this.CalcNetto(_person, new List<string>(), null, null, null);
        }

        /// <summary>
        /// Wraps a single product ID into a list. A blank ID yields an empty list, so the run is a
        /// plain net calculation.
        /// </summary>
        public IBT_Meldung CalcNetto(BT_Person _person, string _gewuneschtesProduktID, BT_ST_NettoVerlaufAttribut? _nettoVerlaufAttribut = null, int? _startJahr = null, int? _endJahr = null)
        {
            List<string> strs = new List<string>();
            if (!string.IsNullOrWhiteSpace(_gewuneschtesProduktID))
            {
                strs.Add(_gewuneschtesProduktID);
            }
            return this.CalcNetto(_person, strs, _nettoVerlaufAttribut, _startJahr, _endJahr);
        }

        /// <summary>
        /// Returns null on success or the message from the tax and social-insurance step. On
        /// success it also updates child benefit and, without products, the net income on the
        /// person's income object.
        /// </summary>
        public IBT_Meldung CalcNetto(BT_Person person, IEnumerable<string> gewuneschteProduktIDs, BT_ST_NettoVerlaufAttribut? nettoVerlaufAttribut, int? startJahr = null, int? endJahr = null)
        {
            BT_AnalyseDaten analyseDaten = base.AnalyseDaten;
            DateTime steuerTermin = DateTime.Today;
            if (person == null)
            {
                throw base.ExceptionArgumentNullAnalyse("_person", "CalcNetto benötigte eine Person, die berechnet werden soll");
            }
            if (person.Einkommenssteuer != null)
            {
                // Without income-tax data the calculation is dated today. Entries for years before
                // this date's year are removed below.
                steuerTermin = person.Einkommenssteuer.SteuerTermin();
            }
            BT_NettoVerlauf nettoVerlauf = analyseDaten.GetNettoVerlauf(gewuneschteProduktIDs, nettoVerlaufAttribut);
            if (nettoVerlauf == null)
            {
                nettoVerlauf = analyseDaten.SetNeuenNettoVerlauf(gewuneschteProduktIDs, nettoVerlaufAttribut);
            }
            List<BT_Verlaufseintrag> zuEntfernen = new List<BT_Verlaufseintrag>();
            // Entries to remove are collected first and removed after the loop, because removing
            // inside the foreach would alter the collection being enumerated. The remaining
            // entries lose their pension contributions, which are rewritten below.
            foreach (BT_Verlaufseintrag verlaufseintrag in nettoVerlauf.Verlaufseintrag)
            {
                int? eintragJahr = verlaufseintrag.Jahr;
                if (eintragJahr.HasValue && steuerTermin.Year > eintragJahr.Value)
                {
                    zuEntfernen.Add(verlaufseintrag);
                    continue;
                }
                verlaufseintrag.Versorgungsbeitrag.Clear();
            }
            foreach (BT_Verlaufseintrag verlaufseintrag in zuEntfernen)
            {
                nettoVerlauf.Verlaufseintrag.Remove(verlaufseintrag);
            }
            BT_ST_Zahlungsweise? steuerBetrachtungsweise = BT_DMErweiterungen.GetSteuerBetrachtungsweise(person);
            // Falls back to Beitragsfrei_9 when the person has no tax view.
            BT_ST_Zahlungsweise zahlungsweise = (steuerBetrachtungsweise.HasValue ? steuerBetrachtungsweise.GetValueOrDefault() : BT_ST_Zahlungsweise.Beitragsfrei_9);
            BT_AnalysePartnerDaten analysePartnerDaten = person.GetAnalysePartnerDaten();
            BT_Einkommen einkommen = person.AbfrageEinkommenObjekte(new int?(steuerTermin.Year), true).FirstOrDefault<BT_Einkommen>();
            // In the monthly view, yearly gross is derived from salaries per year. For example,
            // 3,000 × 13 gives 39,000.00. Without both values, the stored yearly gross stays.
            if (zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8 && einkommen != null)
            {
                decimal? betrag = einkommen.AnzahlGehaelterProJahr;
                if (betrag.HasValue)
                {
                    betrag = einkommen.Bruttomonatseinkommen;
                    if (betrag.HasValue)
                    {
                        decimal bruttomonatseinkommen = einkommen.Bruttomonatseinkommen.Value;
                        decimal anzahlGehaelter = einkommen.AnzahlGehaelterProJahr.Value;
                        einkommen.Bruttojahreseinkommen = new decimal?(decimal.Round(bruttomonatseinkommen * anzahlGehaelter, 2));
                    }
                }
            }
            // Reference comparison: only the exact spouse object counts as partner, and that
            // choice switches to the partner's social-insurance shares later.
            bool istPartner = ReferenceEquals(person, base.EhegatteBzwLebenspartner);
            bool bereitsBerechnet = false;
            bool steuerNeuBerechnen = false;
            bool sozVersNeuBerechnen = false;
            int? produktStartJahr = new int?();
            int? produktEndJahr = new int?();
            if (!nettoVerlauf.ProduktID.Any<string>())
            {
                nettoVerlauf.LoescheVersorgungen();
            }
            else
            {
                BT_GewuenschterVertrag gewuenschterVertrag = null;
                // In the AssisPlan module no desired contract is looked up, so the product IDs
                // always go through SchreibeNeueRentenbeitraegeInNettoverlauf.
                bool istAssisPlan = BT_Basis.GetModul(base.Daten) == Modul.AssisPlan;
                if (analysePartnerDaten != null && !istAssisPlan)
                {
                    gewuenschterVertrag = analysePartnerDaten.GetGewuenschterVertrag(nettoVerlauf);
                }
                if (gewuenschterVertrag == null)
                {
                    if (gewuneschteProduktIDs != null)
                    {
                        this.SchreibeNeueRentenbeitraegeInNettoverlauf(nettoVerlauf, gewuneschteProduktIDs, zahlungsweise, out steuerNeuBerechnen, out sozVersNeuBerechnen, out produktStartJahr, out produktEndJahr);
                        // With exactly one product, the course is narrowed to that product's start
                        // and end years. Entries without a year stay.
                        if (nettoVerlauf.ProduktID.Count == 1)
                        {
                            zuEntfernen.Clear();
                            foreach (BT_Verlaufseintrag verlaufseintrag in nettoVerlauf.Verlaufseintrag)
                            {
                                int? eintragJahr = verlaufseintrag.Jahr;
                                if (eintragJahr.HasValue && produktStartJahr.HasValue && eintragJahr.Value < produktStartJahr.Value)
                                {
                                    zuEntfernen.Add(verlaufseintrag);
                                    continue;
                                }
                                if (eintragJahr.HasValue && produktEndJahr.HasValue && produktEndJahr.Value < eintragJahr.Value)
                                {
                                    zuEntfernen.Add(verlaufseintrag);
                                }
                            }
                            foreach (BT_Verlaufseintrag verlaufseintrag in zuEntfernen)
                            {
                                nettoVerlauf.Verlaufseintrag.Remove(verlaufseintrag);
                            }
                        }
                        if (steuerNeuBerechnen && produktStartJahr.HasValue && produktEndJahr.HasValue)
                        {
                            this.BerechneSteuerUndSozVers(person, nettoVerlauf, steuerTermin, produktStartJahr.Value, produktEndJahr.Value, zahlungsweise, istPartner);
                            // Tax was already recalculated for the product years with the person's
                            // spouse flag, so the general recalculation below is skipped.
                            bereitsBerechnet = true;
                        }
                    }
                }
                else
                {
                    BT_ST_VorgabeAnalyse? vorgabeArt = gewuenschterVertrag.VorgabeArt;
                    // Only contracts given by gross contribution, or by contribution and benefit,
                    // write contributions. Other kinds leave the entries without a planned
                    // contribution.
                    if (vorgabeArt == BT_ST_VorgabeAnalyse.BruttoBeitrag || vorgabeArt == BT_ST_VorgabeAnalyse.BeitragUndLeistung)
                    {
                        this.SchreibeVersorgungsbeitraegeInNettoverlauf(gewuenschterVertrag, null, nettoVerlauf, zahlungsweise, steuerTermin, false);
                    }
                }
            }
            if (analysePartnerDaten != null)
            {
                // Existing basic pensions of the person and then of their partner are written with
                // the partner flag false and true respectively.
                foreach (BT_LebenVertrag lebenVertrag in analysePartnerDaten.AbfrageBestehendeBasisRente())
                {
                    this.SchreibeVersorgungsbeitraegeInNettoverlauf(null, lebenVertrag, nettoVerlauf, zahlungsweise, steuerTermin, false);
                }
            }
            BT_Person partnerDerPerson = this.GetPartnerZurPerson(person);
            BT_AnalysePartnerDaten partnerAnalyseDaten = (partnerDerPerson == null ? null : partnerDerPerson.GetAnalysePartnerDaten());
            if (partnerAnalyseDaten != null)
            {
                foreach (BT_LebenVertrag lebenVertrag in partnerAnalyseDaten.AbfrageBestehendeBasisRente())
                {
                    this.SchreibeVersorgungsbeitraegeInNettoverlauf(null, lebenVertrag, nettoVerlauf, zahlungsweise, steuerTermin, true);
                }
            }
            if (!bereitsBerechnet)
            {
                IBT_Meldung meldung;
                // The product's years take priority. Otherwise the range comes from startJahr and
                // endJahr, each defaulting to the tax date's year.
                if (sozVersNeuBerechnen && produktStartJahr.HasValue && produktEndJahr.HasValue)
                {
                    meldung = this.BerechneSteuerUndSozVers(person, nettoVerlauf, steuerTermin, produktStartJahr.Value, produktEndJahr.Value, zahlungsweise, istPartner);
                }
                else
                {
                    int vonJahr = (startJahr.HasValue ? startJahr.GetValueOrDefault() : steuerTermin.Year);
                    int bisJahr = (endJahr.HasValue ? endJahr.GetValueOrDefault() : steuerTermin.Year);
                    meldung = this.BerechneSteuerUndSozVers(person, nettoVerlauf, steuerTermin, vonJahr, bisJahr, zahlungsweise, istPartner);
                }
                if (meldung != null)
                {
                    // An error message ends the run before child benefit and net income are
                    // updated.
                    return meldung;
                }
            }
            this.calcKindergeld(person);
            if (partnerDerPerson != null)
            {
                this.calcKindergeld(partnerDerPerson);
            }
            // Net income is only written for a plain calculation without products. With a tax view
            // present, zahlungsweise is the person's own view rather than the Beitragsfrei_9
            // fallback.
            if ((gewuneschteProduktIDs == null || !gewuneschteProduktIDs.Any<string>()) && steuerBetrachtungsweise.HasValue && einkommen != null)
            {
                SetNettoEinkommen(einkommen, nettoVerlauf, steuerTermin.Year, zahlungsweise, istPartner);
            }
            return null;
        }

        /// <summary>
        /// Rejects a blank product ID and passes it on as a one-element array to the overload
        /// taking several IDs.
        /// </summary>
        public IBT_Meldung CalcSteuerVerlaufMitProdukt(string _gewuenschtesProduktID, BT_ST_NettoVerlaufAttribut? _nettoVerlaufAttribut, bool _auchOhneProdukt)
        {
            if (string.IsNullOrWhiteSpace(_gewuenschtesProduktID))
            {
                throw new ArgumentNullException("_gewunschtesProduktID", "CalcSteuerVerlaufMitProdukt benötigt gültige Produkt-ID");
            }
            return this.CalcSteuerVerlaufMitProdukt(new String[] { _gewuenschtesProduktID }, _nettoVerlaufAttribut, _auchOhneProdukt);
        }
    }
}
