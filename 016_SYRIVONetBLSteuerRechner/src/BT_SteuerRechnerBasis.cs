/*
 * Computes the tax savings of a basic-pension life product for the insured customer by comparing a
 * net-income history that includes the product's contributions with one that does not. Calc
 * prepares the customer's income, tax and health-insurance data and runs the inherited net
 * calculation. BelegeErgebnis then sums contributions and yearly tax differences into the result
 * properties, which the other public methods read. The fields lebenProdukt, elementarProdukt,
 * finanzierungsartBasisRente and kunde are filled by InitMelleNorten and read later, so
 * CalcSteuerAusSteuersatz works with whatever the last initialisation left there.
 * CalcBeitragSteuerFinBasisRente uses repeated trial runs to find a contribution that its own tax
 * saving pays for.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;


namespace SYRIVO.Net.BL.SteuerRechner
{
    /// <summary>
    /// Steuerrechner für die Basis-Rente
    /// </summary>
    public class BT_SteuerRechnerBasis : BT_SteuerRechner
    {
        #region private Felder

        /// <summary>
        /// Insured person cached by InitMelleNorten and read by CalcBreakEven; Calc, BelegeErgebnis
        /// and SteuerFinBasisRenteErlaubt declare locals of the same name that shadow this field.
        /// </summary>
        BT_Person kunde;
        /// <summary>
        /// Product looked up in the TAA by ID. InitMelleNorten sets it, and so does
        /// CalcBeitragSteuerFinBasisRente, whose trial runs replace its net-contribution histories
        /// and restore them in a finally block.
        /// </summary>
        BT_Produkt lebenProdukt;
        /// <summary>
        /// The last annuity of lebenProdukt that carries the Basisrente attribute, or null when no
        /// annuity carries it.
        /// </summary>
        BT_Rente elementarProdukt;
        /// <summary>
        /// Beitragsart of the last matching annuity that has one, otherwise null.
        /// CalcSteuerAusSteuersatz takes its social-insurance branch only when this equals
        /// NichtSteuerfinanziert, so null goes to the other branch.
        /// </summary>
        BT_ST_Steuerfinanziert? finanzierungsartBasisRente = null;
        #endregion private Felder

        #region Ergebnis Felder

        /// <summary>
        /// Beitragssumme Ergebnis
        /// </summary>
        public decimal? ErgBeitragsSumme { get; private set; }

        /// <summary>
        /// GRV Ergebnis Steuersparsumme
        /// </summary>
        public decimal? ErgSteuerSparGrvSumme { get; private set; }

        /// <summary>
        /// Basisrente Ergebnis Steuersparsumme
        /// </summary>
        public decimal? ErgSteuerSparBasisRenteSumme { get; private set; }

        /// <summary>
        /// Ergebnis Steuersparsumme GRV + Basisrente
        /// </summary>
        public decimal? ErgSteuerSparGrvUndBasisRenteSumme
        {
            // Null as soon as either part is null. After a completed Calc or BelegeErgebnis both
            // parts are set; for example, a GRV saving of 300 and a basic-pension saving of 1200
            // give 1500.
            get { return ErgSteuerSparGrvSumme != null && ErgSteuerSparBasisRenteSumme != null ? ErgSteuerSparGrvSumme.Value + ErgSteuerSparBasisRenteSumme.Value : (decimal?)null; }
        }
        #endregion Ergebnis Felder

        #region Ergebnis Met.
        /// <summary>
        /// Steuerrechner für die Basis-Rente
        /// </summary>
        /// <param name="_daten"></param>
        public BT_SteuerRechnerBasis(BT_Geschaeftsvorgang _daten)
            : base(_daten)
        {
        }

        /// <summary>
        /// Beitragssumme abzüglich der Steuerersparnis (ggf. inkl. GRV-Ersparnis)
        /// </summary>
        /// <param name="mitGrv"></param>
        /// <returns></returns>
        public decimal? GetErgNettoBeitragSumme(bool mitGrv)
        {
            // Lifted decimal arithmetic, so any null operand makes the result null. For example,
            // contributions of 6000, a GRV saving of 300 and a basic-pension saving of 1800 give
            // 3900 with mitGrv and 4200 without it.
            return mitGrv
                ? ErgBeitragsSumme - ErgSteuerSparGrvSumme - ErgSteuerSparBasisRenteSumme
                : ErgBeitragsSumme - ErgSteuerSparBasisRenteSumme;
        }

        /// <summary>
        /// Berechnet die Steuerersparnis aufgrund der Basisrente
        /// </summary>
        /// <param name="produktID">ID des Basisrenten-Produktes</param>
        /// <param name="berechnungOhneProdukt">true --> Berechnung ohne das Basis-Rente-Produkt (optimaler Beitrag)</param>
        /// <returns>immer null (Ergebnisse werden in den Ergebnis-Properties hinterlegt)</returns>
        public IBT_Meldung Calc(string produktID, bool berechnungOhneProdukt)

        {
            // The results are cleared first, so a call that throws before BelegeErgebnis leaves
            // all three properties null instead of holding values from a previous run.
            ErgBeitragsSumme = null;
            ErgSteuerSparGrvSumme = null;
            ErgSteuerSparBasisRenteSumme = null;

            #region erste Prüfungen
            if (string.IsNullOrWhiteSpace(produktID))
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "Produkt-ID zur Berechnung der Steuerersparnis (Basis-Rente) fehlt"));

            //  Produkte und Optionen initialisieren
            InitMelleNorten(produktID);

            // Kundendaten
            BT_Person kunde = KundeAlsPerson;
            // This local shadows the field; the field itself was already set by InitMelleNorten
            // just above.
            if (kunde == null)
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "keine versicherte Person erfasst -> keine Berechnung der Steuerersparnis (Basis-Rente) möglich"));

            //Steuerjahr ermitteln
            int? steuerJahr = null;

            // The tax year comes from the product start. Without a start date it stays null, the
            // income query gets null as its year, and the year filter in the loop below skips
            // every dated income record.
            if (lebenProdukt.Beginn_DateTime != null)
                steuerJahr = lebenProdukt.Beginn_DateTime.Value.Year;

            // Takes the first income record of the tax year that has a gross annual income. Only
            // when none is found and a year was used is the query repeated below without the year
            // argument.
            BT_Einkommen einkommen = kunde.AbfrageEinkommenObjekte(steuerJahr).FirstOrDefault(eink => eink.Bruttojahreseinkommen != null);
            decimal? bruttoJahresEinkommen = null;
            if (einkommen == null && steuerJahr != null)
            {
                einkommen = kunde.AbfrageEinkommenObjekte().FirstOrDefault(eink => eink.Bruttojahreseinkommen != null);
            }
            // When neither query finds a record, bruttoJahresEinkommen stays null, and that null
            // is written into the records below.
            if (einkommen != null)
            {
                bruttoJahresEinkommen = einkommen.Bruttojahreseinkommen;
            }

            // Copies the found gross income into each record that has no year or whose year is not
            // older than the year before the tax year. With tax year Y, records for Y-2 and
            // earlier are skipped, while those for Y-1 and later are updated. Without a tax year,
            // only undated records are touched.
            foreach (var einkommen1 in kunde.Einkommen)
            {
                if (einkommen1.Jahr != null && (steuerJahr == null || einkommen1.Jahr < steuerJahr - 1)) continue;

                if (bruttoJahresEinkommen != null)
                    einkommen1.Bruttojahreseinkommen = bruttoJahresEinkommen;
                // Once the explicit gross value has been written, an approximation mode based on
                // gross annual income is switched to KeineNaeherung.
                if (einkommen1.NettoBerechnungsArt == BT_ST_NaeherungErfassung.mBruttojahreseinkommen)
                    einkommen1.NettoBerechnungsArt = BT_ST_NaeherungErfassung.KeineNaeherung;
            }

            // The first record returned by AbfrageEinkommenObjekte(null, false) also receives the
            // gross income. If there is none, a new record carrying only that value is appended,
            // so either way one record ends up holding bruttoJahresEinkommen, which may itself be
            // null.
            einkommen = kunde.AbfrageEinkommenObjekte(null, false).FirstOrDefault();
            if (einkommen != null)
                einkommen.Bruttojahreseinkommen = bruttoJahresEinkommen;
            else
            {
                kunde.Einkommen.Add(new BT_Einkommen { Bruttojahreseinkommen = bruttoJahresEinkommen });
            }

            #endregion erste Prüfungen

            //Einkomenstsetuerinformation prüfen
            if (kunde.Einkommenssteuer != null)
            {
                // When an assessment type is present, the tax view is forced to yearly, whatever
                // it was before.
                if (kunde.Einkommenssteuer.Veranlagung.HasValue)
                {
                    kunde.Einkommenssteuer.Betrachtungsweise = BT_ST_Zahlungsweise.Jaehrlich_1;
                }
            }

            // Krankenversicherung: Zusatzbeitrag prüfen
            if (kunde.GesetzlicheKrankenversicherung != null)
            {
                // For statutorily insured customers without a monthly additional contribution, the
                // default percentage from BT_ZalrorixMitZusatzInfo is filled in and its unit set
                // to percent. An existing value is kept unchanged.
                if (kunde.GesetzlicheKrankenversicherung.GesetzlichVersichert == true)
                {
                    if (kunde.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag == null)
                    {
                        kunde.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag = BT_ZalrorixMitZusatzInfo.ZusatzBeitragProzentDefault;
                        kunde.GesetzlicheKrankenversicherung.ZusatzBeitragEinheit = BT_ST_Berechnungseinheit.Prozent_10;
                    }
                }
            }
            //Beitrag zum Basis-Renten-Produkt ermitteln
            CalcNetto(kunde, new[] { produktID }, null);

            // Analyse-Daten
            BT_AnalyseDaten analyseDaten = AnalyseDaten;
            // This check comes after the net calculation, so a missing analysis result is reported
            // only once CalcNetto has run.
            if (analyseDaten == null)
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "keine Analyse-Daten -> keine Berechnung der Steuerersparnis (Basis-Rente) möglich"));

            // Net history for this product. A missing or empty one stops the calculation, because
            // both the optional second run and BelegeErgebnis need its entries.
            BT_NettoVerlauf nettoMitBasisRenteVerlauf = analyseDaten.GetNettoVerlauf(produktID);
            if (nettoMitBasisRenteVerlauf == null || !nettoMitBasisRenteVerlauf.Verlaufseintrag.Any()) // Erster Block: Liefert AlleNettoeinkommen
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "Kein Netto-Verlauf mit Basis-Rente vorhanden -> keine Berechnung der Steuerersparnis (Basis-Rente) möglich"));

            // Berechnung ohne Instanzen des Basis-Produktes
            if (berechnungOhneProdukt)
            {
                // From the dated entries, jahrLetzterBasisRenteEintrag becomes the smallest year
                // minus one and jahrErsterBasisRenteEintrag the largest year. Entries for Y to Y+4
                // therefore give Y-1 and Y+4. The explicit null tests are needed because a
                // comparison with a null int? is false and would never seed the values.
                int? jahrLetzterBasisRenteEintrag = null;
                int? jahrErsterBasisRenteEintrag = null;
                foreach (var nettoMitBasisRenteEintrag in nettoMitBasisRenteVerlauf.Verlaufseintrag.Where(_eintrag => _eintrag.Jahr.HasValue))
                {
                    if (jahrLetzterBasisRenteEintrag == null || jahrLetzterBasisRenteEintrag > nettoMitBasisRenteEintrag.Jahr - 1)
                        jahrLetzterBasisRenteEintrag = nettoMitBasisRenteEintrag.Jahr - 1;

                    if (jahrErsterBasisRenteEintrag == null || jahrErsterBasisRenteEintrag < nettoMitBasisRenteEintrag.Jahr)
                        jahrErsterBasisRenteEintrag = nettoMitBasisRenteEintrag.Jahr;
                }
                // Second net run with an empty product list, so no product IDs are passed. The two
                // derived years are handed over in this order: the smallest year minus one, then
                // the largest year.
                CalcNetto(kunde, new List<string>(), null, jahrLetzterBasisRenteEintrag, jahrErsterBasisRenteEintrag);
            }

            // Ergebnis ausrechnen und belegen
            BelegeErgebnis(produktID);
            // Results live only in the Erg properties, and failures are raised as exceptions, so
            // the return value carries no information.
            return null;
        }

        /// <summary>
        /// Produkt und ggf. benötigte Optionen ermitteln
        /// </summary>
        /// <param name="produktID"></param>
        private void InitMelleNorten(string produktID)
        {
            // Each check throws. On a normal return, lebenProdukt is therefore a basis-pension
            // product and kunde is non-null, while elementarProdukt may still be null.
            BT_TAA taa = TAA;

            if (taa == null)
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "kein TAA vorhanden -> keine Berechnung der Steuerersparnis (Basis-Rente) möglich"));
            lebenProdukt = taa.GetProdukt(produktID) as BT_Produkt;
            if (lebenProdukt == null)
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "kein Leben-Produkt zur Produkt-ID vorhanden -> keine Berechnung der Steuerersparnis (Basis-Rente) möglich"));
            if (!lebenProdukt.IstBasisRente())
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "das Leben-Produkt zur Produkt-ID enthält keine Basis-Rente -> keine Berechnung der Steuerersparnis (Basis-Rente) möglich"));

            #region Elementarprodukt (Art der Finanzierung) ermitteln
            // Both fields are reset before the scan, so values left by an earlier product ID never
            // carry over to this one.
            elementarProdukt = null;
            finanzierungsartBasisRente = null;
            foreach (BT_Rente rente in lebenProdukt.Elementarprodukt.OfType<BT_Rente>())
            {
                if (rente == null) continue;
                // Only annuities with the Basisrente attribute count. With several of them, the
                // last one wins for elementarProdukt, while finanzierungsartBasisRente keeps the
                // last non-null Beitragsart seen.
                if (!rente.Produktattribut.Contains(BT_ST_Produktattribut.Basisrente_21)) continue;
                elementarProdukt = rente;
                if (rente.BasisRenteDaten != null)
                {
                    if (rente.BasisRenteDaten.Beitragsart != null)
                    {
                        finanzierungsartBasisRente = rente.BasisRenteDaten.Beitragsart;
                    }
                }
            }
            #endregion

            // Versicherte Person
            kunde = KundeAlsPerson;
            if (kunde == null)
                throw new NullReferenceException("interner Fehler: BelegeErgebnis benötigt gültigen BiPRO-Kunden");
        }

        /// <summary>
        /// Berechnet die notwendigen Werte für den BreakEvenPoint der steuerfinanzierten Basis-Rente
        /// </summary>
        /// <param name="produktID"></param>
        /// <returns></returns>
        public BT_SteuerErgBasisRenteBreakEvenPoint CalcBreakEven(string produktID)
        {
            #region Eingangsprüfung

            // Unlike Calc, this method runs no net calculation itself. It evaluates the analysis
            // data already present through BelegeErgebnis.
            if (String.IsNullOrWhiteSpace(produktID))
            {
                throw new ArgumentException("interner Fehler: SteuerRechnerBasis.CalcBreakEven(..) benötigt gültige Produkt-ID", "produktID");
            }

            // BelegeErgebnis both initialises the product fields and fills ErgBeitragsSumme and
            // ErgSteuerSparBasisRenteSumme, which GetErgNettoBeitragSumme(false) reads further
            // down.
            BelegeErgebnis(produktID);

            // elementarProdukt is only set by InitMelleNorten, called through BelegeErgebnis above.
            // If the product has no basic-pension annuity, it may still be null here.
            if (elementarProdukt.BasisRenteDaten != null)
            {
                // Break-even is only computed for a basic pension that is not tax-financed. A
                // tax-financed one is rejected here.
                if (elementarProdukt.BasisRenteDaten.Beitragsart == BT_ST_Steuerfinanziert.Steuerfinanziert)
                {
                    throw new InvalidDataException("interner Fehler in SteuerRechnerBasis.CalcBreakEven(..): Break-Even-Point bei steuerfinanzierter Basis-Rente nicht berechenbar");
                }
            }

            //L110 ermitteln 
            BT_Verlauf verlauf = lebenProdukt.Verlauf.FirstOrDefault(verl => (verl.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_110
                                                                          && verl.UeberschussSatzTyp == BT_ST_Szenario.Szenario2_2));
            // Uses the product's scenario-2 history of the total monthly pension (type 110). Its
            // first entry fixes the start year and the monthly amount used for the shares below.
            if (verlauf == null || !verlauf.Verlaufseintrag.Any())
                throw new InvalidDataException("interner Fehler: SteuerRechnerBasis.CalcBreakEven(..) benötigt Leben-Produkt mit Verlauf 110 (Gesamte monatliche Rente im Rentenbezug)");

            DateTime? geburtstag = kunde.Geburtsdatum_DateTime;
            if (geburtstag == null)
                throw new InvalidDataException("interner Fehler: SteuerRechnerBasis.CalcBreakEven(..) benötigt Kunden mit gültigen Geburtsdatum");

            // The partner analysis data supply the monthly gross statutory old-age pension
            // (AltersrenteRV) used in the share calculation.
            BT_AnalysePartnerDaten kundeAnalysePartnerDaten = kunde.GetAnalysePartnerDaten();

            if (kundeAnalysePartnerDaten == null)
                throw new NullReferenceException("interner Fehler: SteuerRechnerBasis.CalcBreakEven(..) benötigt Analyse-Partner-Daten des Kunden");

            #endregion Eingangsprüfung

            // The net contribution without the GRV saving is the threshold that the cumulative net
            // pension must reach.
            var retVal = new BT_SteuerErgBasisRenteBreakEvenPoint
                {
                    SummeNettoBeitrag = GetErgNettoBeitragSumme(false)
                };

            decimal summeErsparteSteuer = 0M;

            // The start year comes from the first entry's date, or the current year when that
            // entry has none. The allowance and the GRV deduction below are fixed for this single
            // year and are not recomputed for each year.
            int zahlungsStartJahr = (verlauf.Verlaufseintrag[0].Termin_DateTime ?? DateTime.Today).Year;
            decimal anteilSteuerpflichtigeLVMonatlich = kundeAnalysePartnerDaten.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.AltersrenteRV);
            decimal beitragGrvMonatlich = verlauf.Verlaufseintrag[0].Betrag ?? 0M;
            // Share of the first history amount in the combined monthly pension. With 1500
            // statutory and 500 from the product it is 500/2000 = 0.25. When the sum is not
            // positive, the factor is 1 and the whole allowance applies.
            decimal anteilGrv = (anteilSteuerpflichtigeLVMonatlich + beitragGrvMonatlich) > 0M ? beitragGrvMonatlich / (anteilSteuerpflichtigeLVMonatlich + beitragGrvMonatlich) : 1M;
            // The yearly basic allowance for the start year, scaled by that share. In the example
            // it is a quarter of the allowance.
            decimal grundFreibetrag = BT_Steuergroessen.Grundfreibetrag(zahlungsStartJahr, BT_ST_Zahlungsweise.Jaehrlich_1) * anteilGrv;
            // The first history amount times twelve, times one minus the taxable GRV share for the
            // start year. This deduction is taken off every year's pension together with the
            // allowance.
            decimal grv = beitragGrvMonatlich * 12M * (1M - BT_Steuergroessen.SteuerPflichtAnteilGrv(zahlungsStartJahr));

            //Tabelle der lebenslangen Rentenzahlungen - Jahr für Jahr
            foreach (BT_VerlaufsEintrag bvj in verlauf.Verlaufseintrag)
            {
                // Entries for which no age can be computed are skipped entirely, as are entries
                // with a missing or non-positive amount.
                int? lebensalter = kunde.Lebensalter(bvj.Termin_DateTime);
                if (lebensalter != null)
                {
                    if ((bvj.Betrag ?? 0M) > 0M)
                    {
                        decimal summeVorErgSteuer = summeErsparteSteuer;
                        decimal jahresRente = (bvj.Betrag ?? 0M) * 12M;
                        // The taxable part is floored at zero. For example, a yearly pension of
                        // 9000 with an allowance of 2500 and a deduction of 1000 leaves 5500,
                        // which gives 1650 tax at the default rate of 30.
                        decimal besteuertAnnosRente = Math.Max(0M, jahresRente - grundFreibetrag - grv);
                        // Without AngenommenerSteuersatzImAlter (Grundtabelle) the default rate. The rate is a
                        // percentage, hence the factor 0.01.
                        decimal ersparteSteuer = Math.Round(besteuertAnnosRente * (kunde.Einkommenssteuer.AngenommenerSteuersatzImAlter ?? DefaultGrenzsteuersatz) * 0.01M, 2);
                        decimal jahresrenteNachSteuer = jahresRente - ersparteSteuer;
                        // The running total adds the after-tax pension (9000 - 1650 = 7350 in the
                        // example), not the tax. Each year's total is recorded against age plus
                        // one.
                        summeErsparteSteuer += jahresrenteNachSteuer;

                        retVal.SummenNettoRenteZumAlter.Add(new Tuple<int, decimal>((int)lebensalter + 1, summeErsparteSteuer));

                        // Break-even is set in a year where the previous total is below the net
                        // contribution and the new total reaches it. JahreBisBreakEven is the
                        // number of years recorded so far, for example 3 if this happens in the
                        // third paying year. Without a positive net contribution, nothing is set.
                        if ((retVal.SummeNettoBeitrag ?? 0M) > 0M)
                        {
                            if ((summeVorErgSteuer < retVal.SummeNettoBeitrag &&
                                retVal.SummeNettoBeitrag <= summeErsparteSteuer))
                            {
                                retVal.BreakEvenAlter = lebensalter + 1;
                                retVal.JahreBisBreakEven = retVal.SummenNettoRenteZumAlter.Count;
                            }
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Belegt das Ergebnis (wird als Property "ErgSteuerSparBasisRenteSumme hinterlegt)
        /// </summary>
        /// <param name="produktID">ID des Basisrenten-Produktes</param>
        public void BelegeErgebnis(string produktID)
        {
            // Re-initialises the product fields on every call, so this method can be called on its
            // own, as CalcBreakEven does.
            InitMelleNorten(produktID);

            BT_AnalyseDaten analyseDaten = AnalyseDaten;
            if (analyseDaten == null)
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "intener Fehler in BelegeErgebnis: keine Analyse-Daten -> keine Berechnung der Steuerersparnis (Basis-Rente) möglich"));

            BT_Person kunde = KundeAlsPerson;
            if (kunde == null)
                throw new NullReferenceException("interner Fehler: BelegeErgebnis benötigt gültigen BiPRO-Kunden");

            // The comparison history without the product may only be missing when the customer
            // uses the tax-rate approximation. In that case every comparison tax counts as zero
            // below.
            BT_NettoVerlauf nettoOhneBasisRenteVerlauf = analyseDaten.GetNettoVerlaufOhneVersorgung(); // 2. Block: Liefert alle Nettoeinkommen mit "RentenArtBasisrente" ohne Basis-Rente

            if (nettoOhneBasisRenteVerlauf == null || !nettoOhneBasisRenteVerlauf.Verlaufseintrag.Any())
            {
                if (!kunde.NaeherungsrechnungDurchSteuersatz())
                    throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "interner Fehler in BelegeErgebnis: Kein Netto-Verlauf ohne Basis-Rente vorhanden -> keine Berechnung der Steuerersparnis (Basis-Rente) möglich"));
            }

            BT_NettoVerlauf nettoMitBasisRenteVerlauf = analyseDaten.GetNettoVerlauf(produktID);
            // weiterer Block: Enthält alle Nettoeinkomen mit "RentenArtBasisrente" ggf. noch mit Instanzen des Basis-Rente-Produktes

            if (nettoMitBasisRenteVerlauf == null || !nettoMitBasisRenteVerlauf.Verlaufseintrag.Any())
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "interner Fehler in BelegeErgebnis: Kein Netto-Verlauf mit Basis-Rente vorhanden -> keine Berechnung der Steuerersparnis (Basis-Rente) möglich"));

            //Berechnung/Belegung mit beiden Verläufen
            decimal steuerSparGrv = 0;
            decimal steuerSparBasisRente = 0;
            decimal gesamtBeitrag = 0;

            // The first entry of the comparison history is the baseline. Its total tax against
            // each year's comparison tax gives the GRV saving, and it is 0 when the history is
            // missing.
            BT_Verlaufseintrag eintragOhneVersorgung = nettoOhneBasisRenteVerlauf == null ? null : nettoOhneBasisRenteVerlauf.Verlaufseintrag.FirstOrDefault();
            decimal steuerOhneAlles = eintragOhneVersorgung == null ? 0M : eintragOhneVersorgung.GesamteSteuer();

            // Only entries with a year and a tax value take part. The contributions are summed
            // before the comparison lookup, so a year skipped just below still adds its BasisRente
            // contributions to ErgBeitragsSumme.
            foreach (BT_Verlaufseintrag eintrag in nettoMitBasisRenteVerlauf.Verlaufseintrag.Where(_eintrag => _eintrag.Jahr.HasValue && _eintrag.Steuer.HasValue))
            {
                gesamtBeitrag += eintrag.Versorgungsbeitrag.Where(_vers => _vers.ArtID == BT_ST_RechtlicheGestaltung.BasisRente).Sum(_vers => _vers.BeitragAnno());
                BT_Verlaufseintrag vergleichsEintrag = nettoOhneBasisRenteVerlauf == null ? null : nettoOhneBasisRenteVerlauf.GetVerlaufseintrag(BT_ST_Zahlungsweise.Jaehrlich_1, eintrag.Jahr.Value);
                // Without a comparison entry for the year, the year is skipped, unless the
                // tax-rate approximation is active; then it is compared against a tax of 0.
                if (vergleichsEintrag == null && !kunde.NaeherungsrechnungDurchSteuersatz())
                    continue;
                decimal steuerSparenOhneBasisRente = vergleichsEintrag == null ? 0M : vergleichsEintrag.GesamteSteuer();

                decimal steuerSparenMitBasisRente = eintrag.GesamteSteuer();
                // Savings only count when positive. For example, a comparison tax of 8000 against
                // 6500 with the product adds 1500 to the basic-pension saving, and a baseline of
                // 8400 against the comparison 8000 adds 400 to the GRV saving. A year with higher
                // tax adds nothing.
                if (steuerSparenOhneBasisRente > steuerSparenMitBasisRente)
                {
                    steuerSparBasisRente += steuerSparenOhneBasisRente - steuerSparenMitBasisRente;
                }
                if (steuerOhneAlles > steuerSparenOhneBasisRente)
                {
                    steuerSparGrv += steuerOhneAlles - steuerSparenOhneBasisRente;
                }
            }

            // The properties are written only here, so an exception above leaves them as Calc
            // cleared them. When this method is called directly, they keep their previous values.
            ErgSteuerSparGrvSumme = steuerSparGrv;
            ErgSteuerSparBasisRenteSumme = steuerSparBasisRente;
            ErgBeitragsSumme = gesamtBeitrag;
        }

        /// <summary>
        /// Steuerersparnis für den Basis-Rente-Beitrag berechnen
        /// </summary>
        /// <param name="_produktID">ID des Produktes zu dem die Basis-Rentenbeitrags-Steuerersparung berechnet wird</param>
        /// <param name="_berechnungOhneProdukt">true --> Berechnung ohne das Basis-Rente-Produkt (optimaler Beitrag)</param>
        /// <returns></returns>
        public decimal? CalcSteuerSparBasisRente(string _produktID, bool _berechnungOhneProdukt)
        {
            // Calc's return value is always null; the result comes from the property it filled.
            Calc(_produktID, _berechnungOhneProdukt);
            return ErgSteuerSparBasisRenteSumme;
        }

        /// <summary>
        /// - Defaultwerte der Prüfung zur Einkommensteuer berücksichtigen,
        ///   wenn weder abweichende Werte übergeben, noch in der Vorgangsdatei vorhanden sind
        /// - Krankenversicherung
        /// - Versorgungswerk
        /// - GRV-Versorgung
        /// </summary>
        public void VorbelegungKorrekturBasisRechner(DateTime? _lvBeginn)
        {
            #region Steuerliche Eingangsprüfungen Kunde/Person
            // The defaults are applied to the customer always and to the spouse or partner only
            // when their occupational position is known, because the private overload throws
            // without it.
            BT_Person kunde = KundeAlsPerson;
            if (kunde == null)
            {
                throw new NullReferenceException("interner Fehler: VorbelegungKorrekturBasisRechner benötigt gültigen BiPRO-Kunden");
            }

            VorbelegungKorrekturBasisRechner(kunde, _lvBeginn);

            BT_Person ehegatteBzwLebenspartner = EhegatteBzwLebenspartner;
            if (ehegatteBzwLebenspartner != null 
                && ehegatteBzwLebenspartner.Berufstaetigkeit != null && ehegatteBzwLebenspartner.Berufstaetigkeit.StellungImBeruf != null)
            {
                VorbelegungKorrekturBasisRechner(ehegatteBzwLebenspartner, _lvBeginn);
            }

            #endregion
        }

        /// <summary>
        /// - Defaultwerte der Prüfung zur Einkommensteuer berücksichtigen,
        ///   wenn weder abweichende Werte übergeben, noch in der Vorgangsdatei vorhanden sind
        /// - Krankenversicherung
        /// - Versorgungswerk
        /// - GRV-Versorgung
        /// </summary>
        private void VorbelegungKorrekturBasisRechner(BT_Person person, DateTime? lvBeginn)
        {
            // These three constants are used only in the SetPrivatKrankenVersichert call for
            // self-employed persons whose health-insurance status is unknown.
            const int defaultKVBeitrag = 400;
            const decimal defaultKVZusatzPercent = (decimal)(20.0);
            const decimal defaultKVBeitragPrivat = (decimal)(330.0);

            #region Prüfungen
            // The occupational position decides every branch below, so it is required.
            if (person.Berufstaetigkeit == null || person.Berufstaetigkeit.StellungImBeruf == null)
            {
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "Die berufliche Stellung der versicherten Person fehlt -> keine Vorbelegung zur Berechnung der Steuerersparnis (Basis-Rente) daher möglich."));
            }

            if (person.Einkommenssteuer == null)
            {
                person.Einkommenssteuer = new BT_Einkommenssteuer();
            }
            // The health-insurance rates below are looked up with GetSteuerTermin(person), so the
            // tax date from the product start is set before them.
            if (lvBeginn != null)
            {
                person.Einkommenssteuer.SetSteuerTermin((DateTime)lvBeginn);
            }
            if (!person.Einkommenssteuer.Betrachtungsweise.HasValue)
            {
                person.Einkommenssteuer.Betrachtungsweise = BT_ST_Zahlungsweise.Jaehrlich_1;
            }

            // Assessment default: the splitting table for married persons or those in a registered
            // partnership, the basic table otherwise. Nothing is changed when an assessment type
            // is already set or the tax-rate approximation is switched on.
            if (!person.Einkommenssteuer.Veranlagung.HasValue && (person.Einkommenssteuer.NaeherungsrechnungDurchSteuersatz != true))
            {
                person.Einkommenssteuer.Veranlagung = (person.IstVerheiratet() || person.IstInEingetragenerLebenspartnerschaft())
                    ? BT_ST_Veranlagung.Splittingtabelle
                    : BT_ST_Veranlagung.Grundtabelle;
            }

            // Only a true value is cleared to null; false and null stay as they are.
            if (person.Einkommenssteuer.NaeherungsrechnungDurchZVE == true)
            {
                person.Einkommenssteuer.NaeherungsrechnungDurchZVE = null;
            }

            // On each income record, specification modes based on gross annual income are removed,
            // separately for the taxable part and the part liable to social insurance.
            foreach (BT_Einkommen bund in person.Einkommen)
            {
                if (bund.SteuerPflichtigVorgabeArt == BT_ST_NaeherungErfassung.mBruttojahreseinkommen)
                {
                    bund.SteuerPflichtigVorgabeArt = null;
                }
                if (bund.SVPflichtigVorgabeArt == BT_ST_NaeherungErfassung.mBruttojahreseinkommen)
                {
                    bund.SVPflichtigVorgabeArt = null;
                }
            }

            // ---------------------------------------------------------------- Krankenkasse
            if (person.IstGesetzlichKrankenVersichert() == null)
            {
                if (person.IstAngestellt())
                {
                    person.SetGesetzlichKrankenVersichert(true);
                    person.SetZalrorixBeitragssatz(BT_SozVers.BeitragssatzKV(BT_DMErweiterungen.GetSteuerTermin(person), false));
                }
                else if (person.IstSelbststaendig())
                {
                    person.SetPrivatKrankenVersichert(defaultKVBeitrag, defaultKVZusatzPercent, defaultKVBeitragPrivat);
                }
            }
            else if (person.IstGesetzlichKrankenVersichert() == true)
                person.SetZalrorixBeitragssatz(BT_SozVers.BeitragssatzKV(BT_DMErweiterungen.GetSteuerTermin(person), person.IstSelbststaendig()));

            #endregion
            // ---------------------------------------------------------------- Versorgungswerk

            if (person.IstSelbststaendigVersorgungswerk())
            {
                // A default is computed only when a product start is given. The tax year is the
                // later of the start year and the current year.
                if (lvBeginn != null)
                {
                    // Steuerjahr des Schätzung der GRV setzten
                    int steuerJahr = Math.Max(((DateTime)lvBeginn).Year, DateTime.Now.Year);

                    // GRV-Versorgungswerk-Beitrag : ggf. Defaultwert setzen
                    if ((person.Einkommenssteuer.GrvVersorgungswerkBeitragJahr ?? 0) == 0
                        || person.Einkommenssteuer.GrvVersorgungswerkBeitragJahr != Math.Floor(person.Einkommenssteuer.GrvVersorgungswerkBeitragJahr ?? 0))
                    {   // Ermittlung des Versorgungswerk-Betrages: BT_SozVers.BbgRenteWest * BT_SozVers.BeitragssatzGrv / 100
                        // This default replaces a value that is missing, zero or has a fractional
                        // part. It is the contribution ceiling times the GRV rate in percent,
                        // rounded down, so a ceiling of 80000 at rate 20 gives 16000.
                        decimal grvVWBeitrag = BT_SozVers.BbgRenteWest(BT_ST_RVStatus.VersorgungswerkPflichtig, steuerJahr, BT_ST_Zahlungsweise.Jaehrlich_1)
                                               * BT_SozVers.BeitragssatzGrv(BT_ST_RVStatus.VersorgungswerkPflichtig, steuerJahr) * (decimal)0.01;
                        person.SetGrvVersorgungswerkBeitragJahr(Math.Floor(grvVWBeitrag));
                    }
                }
            }
            else if (person.IstSelbststaendigGrvPflichtig())
            {
                if (lvBeginn != null)
                {
                    // Steuerjahr des Schätzung der GRV setzten
                    int steuerJahr = Math.Max(((DateTime)lvBeginn).Year, DateTime.Now.Year);

                    // GRV-Versorgungswerk-Beitrag : ggf. Defaultwert setzen
                    if (person.Einkommenssteuer.GrvVersorgungswerkBeitragJahr == null || person.Einkommenssteuer.GrvVersorgungswerkBeitragJahr == 0M)
                    {   // Ermittlung des Versorgungswerk-Betrages: BT_SozVers.BbgRenteWest * BT_SozVers.BeitragssatzGrv / 100
                        // For GRV-liable self-employed persons, the ceiling is capped at the
                        // person's gross income for the tax year (0 when unknown) and then
                        // multiplied by the rate, without rounding. A gross of 50000 under a
                        // ceiling of 80000 at rate 20 gives 10000. Only a missing or zero value is
                        // replaced.
                        decimal grvPflichtigBeitrag = BT_SozVers.BbgRenteWest(BT_ST_RVStatus.VersorgungswerkPflichtig,
                            steuerJahr, BT_ST_Zahlungsweise.Jaehrlich_1);

                        grvPflichtigBeitrag = Math.Min(grvPflichtigBeitrag, person.GetBruttoAnno(steuerJahr) ?? 0M);

                        grvPflichtigBeitrag = grvPflichtigBeitrag * BT_SozVers.BeitragssatzGrv(BT_ST_RVStatus.VersorgungswerkPflichtig, steuerJahr) * (decimal)0.01;
                        person.SetGrvVersorgungswerkBeitragJahr(grvPflichtigBeitrag);
                    }
                }
            }
            else
            {   // kein Versorgungswerk
                // Any other occupational position clears the contribution, including values
                // entered earlier.
                person.Einkommenssteuer.GrvVersorgungswerkBeitragJahr = null;
            }

        }
        #endregion Ergebnis Met.

        // ------------------------------------------------------------------------------------------
        // ------------------------------------------------------------------------------------------
        #region Steuerfinanzierung

        /// <summary>
        /// Steuerersparnis (GRV und Basis-Rente) für die steuerfinanzierte Basis-Rente berechnen
        /// </summary>
        /// <param name="_produktID">ID des Basis-Renten-Produktes</param>
        /// <param name="_berechnungOhneProdukt">true --> Berechnung ohne das Basis-Rente-Produkt</param>
        /// <returns></returns>
        public decimal? CalcSteuerSparSteuerFinBasisRente(string _produktID, bool _berechnungOhneProdukt)
        {
            // Returns the combined GRV and basic-pension saving, which is null if either part is
            // missing.
            Calc(_produktID, _berechnungOhneProdukt);
            return ErgSteuerSparGrvUndBasisRenteSumme;
        }

        /// <summary>
        /// Berechnet ob ein steuerfinanzierter Basisrentenbeitrag aufgrund seiner Produktdaten möglich ist.
        /// Die Weiteren Prüfungen sind in externen Routinen aufzurufen
        /// 
        /// </summary>
        /// <param name="_produktId"></param>
        /// <returns></returns>
        public bool SteuerFinBasisRenteErlaubt(string _produktId)
        {
            // Returns false instead of throwing. It requires the product, a customer who is an
            // employee or a GRV-liable or pension-fund-insured self-employed person, and a desired
            // payment mode that is neither missing nor UeberJahreHinweg.
            BT_TAA taa = TAA;
            if (taa == null)
                return false;
            BT_Produkt produkt = taa.GetProdukt(_produktId) as BT_Produkt;
            if (produkt == null)
                return false;
            BT_Person kunde = KundeAlsPerson;
            if (kunde == null)
                return false;
            if (!kunde.IstAngestellt() && !kunde.IstSelbststaendigGrvPflichtig() && !kunde.IstSelbststaendigVersorgungswerk())
                return false;
            BT_ST_Zahlungsweise? zahlungQuartal = produkt.GewuenschteZahlungsweise;
            if (zahlungQuartal == null || zahlungQuartal == BT_ST_Zahlungsweise.UeberJahreHinweg)
                return false;

            return true;
        }

        /// <summary>
        /// Berechnet den Beitrag einer steuerfinanzierten Basis-Rente.
        /// Bestimmt wird der Beitrag in einem Iterationsverfahren mit höchstens 10 Iterationsschritten. Gesucht wird der
        /// Beitrag, bei dem die Steuerersparnis dem Basis-Renten-Beitrag entspricht.
        /// 
        /// 
        /// </summary>
        /// <param name="produktId"></param>
        /// <param name="steuerSparOhneBasisRente"></param>
        /// <returns></returns>
        public decimal? CalcBeitragSteuerFinBasisRente(string produktId, out decimal steuerSparOhneBasisRente)
        {
            // When this is not allowed, the out value is 0 and the result is null, without any
            // trial run.
            if (!SteuerFinBasisRenteErlaubt(produktId))
            {
                steuerSparOhneBasisRente = 0;
                return null;
            }

            BT_TAA taa = TAA;
            if (taa == null)
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "interner Fehler in CalcBeitragSteuerFinBasisRente: kein TAA vorhanden -> keine Berechnung des steuerfinanzierten Basis-Renten-Beitrags möglich"));
            lebenProdukt = taa.GetProdukt(produktId) as BT_Produkt;
            if (lebenProdukt == null)
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "interner Fehler in CalcBeitragSteuerFinBasisRente: kein Leben-Produkt zur Produkt-ID vorhanden -> keine Berechnung des steuerfinanzierten Basis-Renten-Beitrags möglich"));
            BT_ST_Zahlungsweise? zahlweise = lebenProdukt.GewuenschteZahlungsweise;
            if (zahlweise == null)
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "interner Fehler in CalcBeitragSteuerFinBasisRente: keine Zahlweise vorhanden -> keine Berechnung des steuerfinanzierten Basis-Renten-Beitrags möglich"));
            if (lebenProdukt.Beginn_DateTime == null)
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "interner Fehler in CalcBeitragSteuerFinBasisRente: kein Beginn der Basis-Rente vorhanden -> keine Berechnung des steuerfinanzierten Basis-Renten-Beitrags möglich"));
            if (lebenProdukt.Ablauf_DateTime == null)
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "interner Fehler in CalcBeitragSteuerFinBasisRente: kein Ablauf der Basis-Rente vorhanden -> keine Berechnung des steuerfinanzierten Basis-Renten-Beitrags möglich"));

            // AnalyseDaten der nicht steuerfinanzierten Analyse retten
            BT_AnalyseDaten backupAnalyseNichtSteuer = AnalyseDaten;
            // The clone is taken before any trial run, because the later restore must not see data
            // overwritten by the iteration. If AnalyseDaten is null here, no clone is taken and the
            // null check further down reports it.
            BT_AnalyseDaten backupAnalyse = backupAnalyseNichtSteuer == null ? null : backupAnalyseNichtSteuer.Clone() as BT_AnalyseDaten;

            // Minimal- und Maximalbeitrag auf die gewünschte Zahlweise hochrechnen
            decimal minBasisBeitrag = new decimal(10);
            // The bracket starts at 10 and 500 per month and is scaled by 12 divided by
            // IntZahlweise, using integer division. If IntZahlweise returns 4, the factor is 3,
            // giving 30 and 1500.
            decimal maxBasisBeitrag = new decimal(500);
            if (!(zahlweise == BT_ST_Zahlungsweise.Monatlich_8))
            {
                int multiplizierer = 12 / BT_DatenAllgemein.IntZahlweise(zahlweise.Value);
                minBasisBeitrag *= multiplizierer;
                maxBasisBeitrag *= multiplizierer;
            }
            // maxBeitrag clamps each trial contribution, while minBasisBeitrag and maxBasisBeitrag
            // form the moving search bracket.
            decimal maxBeitrag = MaxBasisBeitrag(zahlweise.Value, lebenProdukt.Beginn_DateTime.Value.Year);
            // The existing net-contribution histories are kept in a list, because the finally
            // block removes every history of this type and adds back only this list.
            List<BT_Verlauf> verlaufAlt = lebenProdukt.Verlauf.Where(x =>
                x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2).
                                                               ToList();

            int zaehler = 1;

            decimal xKV = 0;
            decimal deltaX = 0;

            try
            {
            // The first trial runs at the lower bracket end with berechnungOhneProdukt true, the
            // second at the upper end with false. Each delta is the summed saving minus the summed
            // BasisRente contribution across the product's net history.
            BT_DMErweiterungenAnalysePartnerDaten.BelegeNettoBeitragsVerlauf(lebenProdukt, minBasisBeitrag);
            decimal? nullNettoSteuer = CalcSteuerSparSteuerFinBasisRente(produktId, true);
            decimal steuerSparBeitrag0Min = nullNettoSteuer ?? 0;
            // This is checked only after the first trial. The finally block still restores the
            // histories and sets AnalyseDaten to the clone, which is null in this case.
            if (backupAnalyseNichtSteuer == null)
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "interner Fehler in CalcBeitragSteuerFinBasisRente: Keine Analyse-Daten vorhanden -> keine Berechnung des steuerfinanzierten Basis-Renten-Beitrags möglich"));
            decimal beitragBasisRenteBeitrag0Min = AnalyseDaten.GetNettoVerlauf(produktId).Verlaufseintrag.Sum(
                eintrag => eintrag.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.BasisRente));

            decimal deltaSteuer = steuerSparBeitrag0Min - beitragBasisRenteBeitrag0Min;
            BT_DMErweiterungenAnalysePartnerDaten.BelegeNettoBeitragsVerlauf(lebenProdukt, maxBasisBeitrag);
            nullNettoSteuer = CalcSteuerSparSteuerFinBasisRente(produktId, false);
            decimal steuerSparBeitragMax = nullNettoSteuer ?? 0;
            decimal beitragBasisRenteBeitragMax = AnalyseDaten.GetNettoVerlauf(produktId).Verlaufseintrag.Sum(
                eintrag => eintrag.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.BasisRente));

            decimal deltaBeitrag = steuerSparBeitragMax - beitragBasisRenteBeitragMax;

            do
            {
                // False-position step: the zero of the line through (min, deltaSteuer) and (max,
                // deltaBeitrag). With min 120 at +30 and max 6000 at -270, the step gives (30*6000
                // + 270*120) / 300 = 708.
                xKV = Math.Round((deltaSteuer * maxBasisBeitrag - deltaBeitrag * minBasisBeitrag) / (deltaSteuer - deltaBeitrag), 2);
                // Korrekturen
                if (xKV < new decimal(0.01))
                {
                    // Clamped to the range from 0.01 to maxBeitrag before the trial run.
                    xKV = new decimal(0.01);
                }
                else if (xKV > maxBeitrag)
                {
                    xKV = maxBeitrag;
                }
                BT_DMErweiterungenAnalysePartnerDaten.BelegeNettoBeitragsVerlauf(lebenProdukt, xKV);
                nullNettoSteuer = CalcSteuerSparSteuerFinBasisRente(produktId, false);
                decimal steuerSparen = nullNettoSteuer ?? 0;
                decimal beitragBasisRente = AnalyseDaten.GetNettoVerlauf(produktId).Verlaufseintrag.Sum(
                    eintrag => eintrag.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.BasisRente));
                deltaX = steuerSparen - beitragBasisRente;

                // The loop stops as soon as a trial lands exactly on a bracket end.
                if (xKV == minBasisBeitrag || xKV == maxBasisBeitrag)
                {
                    break; // keine Konvergenz
                }
                // A sign change against the lower side means the zero lies between min and xKV, so
                // xKV becomes the new upper end; otherwise it becomes the new lower end.
                if (deltaSteuer * deltaX < 0)
                {
                    maxBasisBeitrag = xKV;
                    deltaBeitrag = deltaX;
                }
                else
                {
                    minBasisBeitrag = xKV;
                    deltaSteuer = deltaX;
                }

                // The loop stops when the squared difference is at most 0.01, meaning an absolute
                // difference of at most 0.1, or after nine trial steps, since the counter starts
                // at 1 and must stay below 10.
                zaehler++;
            }
            while ((deltaX * deltaX > new decimal(0.01)) && zaehler < 10); // Genauigkeitsgrenze, Abbruchschritte
            }
            finally
            {


            // Restauration der steuerfinanzierten Versorgung
            lebenProdukt.Verlauf.RemoveAll(verlauf => verlauf.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2);
            // This runs even when a trial throws. Every type-2 history left by the trials is
            // removed, the saved ones are added back, and then AnalyseDaten is set to the clone
            // taken before the first trial.
            if (verlaufAlt.Any())
            {
                lebenProdukt.Verlauf.AddRange(verlaufAlt);
            }
            // Restauration der BiPro-Daten
            AnalyseDaten = backupAnalyse;
            }

            // Read from the analysis object captured before the trials, not from the restored
            // clone.
            BT_NettoVerlauf analyseVerlauf = backupAnalyseNichtSteuer.GetNettoVerlaufOhneVersorgung(); // Verlauf mit allen Nettoeinkommen (RentenArtBasisrente) ohne Basis-Renten-Produkt

            if (analyseVerlauf == null || !analyseVerlauf.Verlaufseintrag.Any())
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "interner Fehler in CalcBeitragSteuerFinBasisRente: Kein Netto-Verlauf ohne Basis-Rente vorhanden -> keine Berechnung der Steuerersparnis ohne steuerfinanzierte Basis-Rente möglich"));
            
            // Entries without a year count as 9999, so they only set the minimum when no entry has
            // a year.
            var jahrErsterEintrag = analyseVerlauf.Verlaufseintrag.Min(eintrag => eintrag.Jahr ?? 9999);
            BT_Verlaufseintrag nettoVorJahr = analyseVerlauf.GetVerlaufseintrag(BT_ST_Zahlungsweise.Jaehrlich_1, jahrErsterEintrag);

            if (nettoVorJahr == null || nettoVorJahr.Steuer == null)
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Datenprotokollierung, "interner Fehler in CalcBeitragSteuerFinBasisRente: Keine Netto-Daten des Vorjahres vorhanden -> keine Berechnung der Steuerersparnis für steuerfinanzierte Basis-Rente möglich"));

            // For each year, sums how much lower the tax is than in the first year; years with
            // equal or higher tax add nothing. A first-year tax of 8000 with later years at 7600
            // and 8100 gives 400.
            steuerSparOhneBasisRente = analyseVerlauf.Verlaufseintrag.Where(_nettoMitBasisRente => _nettoMitBasisRente.Steuer.HasValue
                                                                                       && _nettoMitBasisRente.Steuer.Value < nettoVorJahr.Steuer.Value)
                                                           .Sum(_nettoMitBasisRente => nettoVorJahr.Steuer.Value - _nettoMitBasisRente.Steuer.Value);

            // The sum is spread over the number of payments between start and end at the payment
            // mode and rounded to cents. When that number is null or not positive, the total is
            // kept.
            int? anzahlNettoZahlungen = BT_DatenAllgemein.AnzahlDerZahlungen(lebenProdukt.Beginn_DateTime.Value, lebenProdukt.Ablauf_DateTime.Value, zahlweise.Value);
            if (anzahlNettoZahlungen > 0)
            {
                steuerSparOhneBasisRente = Math.Round(steuerSparOhneBasisRente / anzahlNettoZahlungen.Value, 2);
            }
            // Null is returned only when the absolute difference is above 5, the last trial was
            // not clamped to maxBeitrag, and the counter reached 10. A break at a bracket end, or
            // a trial clamped to maxBeitrag, still returns xKV.
            if (deltaX * deltaX > 25 && xKV != maxBeitrag && zaehler >= 10)
                return null;

            try
            {
                // Only with a debugger attached are the process data saved to a uniquely named
                // file in the temp directory. Any failure there is swallowed and does not change
                // the result.
                if (Debugger.IsAttached)
                {
                    string file = DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR;
                    file = Path.Combine(file, string.Format("SteuerRechner_BasisRente_{0}.xml", Guid.NewGuid()));
                    Daten.Speichern(file);
                }
            }
            catch { }
            return xKV;
        }

        #endregion Steuerfinanzierung

        #region Nachrechnungsbezogene Sonderbehandlung SYRIVO.Net.BL.SteuerRechner.BT_SteuerRechner: Steuersparrung über Steuersatz




        /// <summary>
        /// Overrides the tariff calculation with a marginal-rate approximation for one year. The
        /// deductible contribution is the customer's and partner's BasisRente contributions, capped
        /// by CalcMaxBasisBeitrag for 1 January of that year, times that year's deductible share.
        /// The result is stored as a negative tax, and church tax and solidarity surcharge are
        /// cleared.
        /// </summary>
        internal override void CalcSteuerAusSteuersatz(BT_Person person, BT_Person partnerZurPerson, BT_Verlaufseintrag verlaufseintrag)
        {
            if (person == null)
            {
                throw new ArgumentNullException("person", "interner Fehler: BasisRechner.CalcSteuerAusSteuersatz(..) benötigt gültige BiPRO-Person");
            }
            if (verlaufseintrag == null)
            {
                throw new ArgumentNullException("verlaufseintrag", "interner Fehler: BasisRechner.CalcSteuerAusSteuersatz(..) benötigt gültigen BiPRO-Verlaufseintrag");
            }
            if (verlaufseintrag.Jahr == null)
            {
                throw new ArgumentException("interner Fehler: BasisRechner.CalcSteuerAusSteuersatz(..) benötigt BiPRO-Verlaufseintrag mit gültigem Jahr", "verlaufseintrag");
            }
            int steuerJahr = (int)verlaufseintrag.Jahr;
            decimal hoechsteBeitragViaBasisRente = Math.Min(verlaufseintrag.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.BasisRente) + verlaufseintrag.VersorgungsBeitragAnnoPartner(BT_ST_RechtlicheGestaltung.BasisRente),
                                                            CalcMaxBasisBeitrag(person, partnerZurPerson, verlaufseintrag, new DateTime(steuerJahr, 1, 1)));
            // For example, a contribution of 4000 under a cap of 20000 with a share of 0.9 gives
            // 3600.
            decimal steuerAnteilBasisRente = BT_Steuergroessen.SteuerAnteilBasisRentenBeitrag(steuerJahr);
            hoechsteBeitragViaBasisRente = hoechsteBeitragViaBasisRente * steuerAnteilBasisRente;
            decimal versteuertesEinkommen;

            // When not tax-financed, the deductible share of the combined employee and employer
            // social-insurance contributions, minus the employer part, is added. With 500 each and
            // a share of 0.9, that is 900 - 500 = 400, giving a total of 4000 and 1200 at 30
            // percent.
            if (finanzierungsartBasisRente == BT_ST_Steuerfinanziert.NichtSteuerfinanziert)
            {
                decimal isEinkommenSparAnteil = verlaufseintrag.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.SVAllgemein);
                decimal agEinkommenSparAnteil = verlaufseintrag.GetSozialVersicherungAG(BT_ST_SozialversicherungArt.SVAllgemein);
                decimal gesamtSVAnteil = isEinkommenSparAnteil + agEinkommenSparAnteil;
                decimal versteuerterSVAnteil = gesamtSVAnteil * steuerAnteilBasisRente;
                decimal beitragEigenAnteil = versteuerterSVAnteil - agEinkommenSparAnteil;
                decimal mittelsteuersatz = hoechsteBeitragViaBasisRente + beitragEigenAnteil;

                versteuertesEinkommen = Math.Round(mittelsteuersatz * GetGrenzsteuersatz(person) * 0.01M, 2);
            }
            else
            {
                // The tax-financed or unknown case uses the contribution alone and rounds
                // midpoints away from zero, whereas the branch above uses the default banker's
                // rounding.
                versteuertesEinkommen = Math.Round(hoechsteBeitragViaBasisRente * GetGrenzsteuersatz(person) * 0.01M, 2, MidpointRounding.AwayFromZero);
            }

            // A positive amount is stored as a negative tax, that is as a saving; zero or a
            // negative amount becomes 0.
            verlaufseintrag.Steuer = versteuertesEinkommen > 0M ? -versteuertesEinkommen : 0M;
            verlaufseintrag.Kirchensteuer = null;
            verlaufseintrag.Solidaritaetszuschlag = null;
        }

        /// <summary>
        /// Percentage value, applied with the factor 0.01 wherever it is used.
        /// </summary>
        public static decimal DefaultGrenzsteuersatz
        {
            get { return 30; }
        }

        /// <summary>
        /// Returns the person's own marginal rate when one is set, otherwise the default of 30.
        /// </summary>
        public static decimal GetGrenzsteuersatz(BT_Person _person)
        {
            decimal grenzsteuersatz = DefaultGrenzsteuersatz;
            if (_person != null && _person.Einkommenssteuer != null)
            {
                if (_person.Einkommenssteuer.Grenzsteuersatz.HasValue)
                {
                    grenzsteuersatz = _person.Einkommenssteuer.Grenzsteuersatz.Value;
                }
            }
            return grenzsteuersatz;
        }

        public static BT_SteuerErgBasisRente WerteSteuerFin(BT_AnalyseDaten _analyseDaten, BT_Verlaufseintrag _verlaufseintragMitBasisRente, bool _steuerFinanziert)
        {
            // Returns null instead of throwing when the analysis data, the entry or its year is
            // missing.
            if (_analyseDaten == null || _verlaufseintragMitBasisRente == null || !_verlaufseintragMitBasisRente.Jahr.HasValue)
            {
                return null;
            }

            // Results for a single year. SteuerSparBasisRente is set only when a comparison entry
            // exists and, unlike in BelegeErgebnis, may be negative. When tax-financed,
            // SteuerSparOhneBasisRente is the tax of the first comparison entry minus that year's
            // comparison tax, which counts as 0 when the year is missing.
            BT_SteuerErgBasisRente retVal = new BT_SteuerErgBasisRente
            {
                Jahr = _verlaufseintragMitBasisRente.Jahr ?? default(int),
                BeitragBasisRente = _verlaufseintragMitBasisRente.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.BasisRente)
            };

            BT_Verlaufseintrag vergleichEintrag = null;
            BT_NettoVerlauf nettoOhneBasisRenteVerlauf = _analyseDaten.GetNettoVerlaufOhneVersorgung();
            if (nettoOhneBasisRenteVerlauf != null)
            {
                vergleichEintrag = nettoOhneBasisRenteVerlauf.GetVerlaufseintrag(BT_ST_Zahlungsweise.Jaehrlich_1, (int)_verlaufseintragMitBasisRente.Jahr);
            }

            decimal summeSteuer = _verlaufseintragMitBasisRente.GesamteSteuer();
            decimal summeVergleichSteuer = 0M;
            if (vergleichEintrag != null)
            {
                summeVergleichSteuer = vergleichEintrag.GesamteSteuer();
                retVal.SteuerSparBasisRente = summeVergleichSteuer - summeSteuer;
            }
            if (_steuerFinanziert)
            {
                BT_Verlaufseintrag eintragOhneVersorgung = null;
                if (nettoOhneBasisRenteVerlauf != null)
                {
                    eintragOhneVersorgung = nettoOhneBasisRenteVerlauf.Verlaufseintrag.FirstOrDefault();
                }
                if (eintragOhneVersorgung != null)
                {
                    decimal steuerOhneVersorgung = eintragOhneVersorgung.GesamteSteuer();
                    retVal.SteuerSparOhneBasisRente = steuerOhneVersorgung - summeVergleichSteuer;
                }
            }
            return retVal;
        }
        #endregion Nachrechnungsbezogene Sonderbehandlung SYRIVO.Net.BL.SteuerRechner.BT_SteuerRechner: Steuersparrung über Steuersatz
    }
}
