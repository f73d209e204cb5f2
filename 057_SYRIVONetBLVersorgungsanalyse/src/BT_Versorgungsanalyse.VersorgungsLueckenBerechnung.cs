/*
 * Computes statutory pension provision and the resulting gaps for a provision analysis, and writes
 * the results into each person's analysis partner data. VersorgungsLueckenBerechnungFehlerliste is
 * the main path. It computes monthly net incomes with the tax calculator and optionally rounds
 * them. It then runs the statutory calculation for the customer and, in the analysis modules, for
 * the spouse or partner, and finally fills the old-age wish. GesetzlicheVersorgung uses the
 * employment status of each non-null person to decide whether to calculate, keep or delete the
 * statutory entries for old age, disability and death, and then computes sickness and care
 * benefits. BerechneVersorgung and BerechneWunschAlterMitInflation are separate entry points: the
 * first rebuilds sums with customer products, the second projects the old-age wish with inflation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.Versorgungsanalyse
{
    public partial class BT_Versorgungsanalyse : BT_VersorgungBasis
    {
        #region Konstruktoren

        /// <summary>
        /// Creates the calculator without a business transaction;
        /// VersorgungsLueckenBerechnungFehlerliste can supply analysis data later through its
        /// analyseDaten argument.
        /// </summary>
        public BT_Versorgungsanalyse()
        {
        }

        public BT_Versorgungsanalyse(BT_Geschaeftsvorgang daten)
            : base(daten)
        {
        }

        #endregion

        #region Gettermethoden und Eigenschaften

        /// <summary>
        /// Wohnsituation aus den Analysedaten.
        /// </summary>
        public BT_Immobilie Wohnsituation
        {
            // Returns null when no analysis is present instead of throwing, so callers see a
            // missing analysis and a missing dwelling the same way.
            get
            {
                BT_Analyse analyse = Analyse;
                if (analyse == null)
                {
                    return null;
                }

                BT_Immobilie wohnsituation = analyse.GetWohnsituation();

                return wohnsituation;
            }
        }

        #endregion

        #region öffentliche Methoden

        /// <param name="nettoAufVolleEuroRunden">falls die Nettoeinkommen auf ganze Euro gerundet werden sollen</param>
        public IBT_Meldung VersorgungsLueckenBerechnung(BT_Analyse analyseDaten, int? pflegeStufe, bool nettoAufVolleEuroRunden)
        {
            // Only the first message of the full list is passed on. FirstOrDefault yields null
            // when the calculation produced none, so null means success and any further messages
            // are dropped.
            IBT_Meldung meldung = VersorgungsLueckenBerechnungFehlerliste(analyseDaten, pflegeStufe, nettoAufVolleEuroRunden).FirstOrDefault();

            return meldung;
        }

        public List<IBT_Meldung> VersorgungsLueckenBerechnungFehlerliste(BT_Analyse analyseDaten, int? pflegeStufe = null, bool nettoAufVolleEuroRunden = false)
        {
            // A null argument keeps the analysis data already held, so the method can be rerun on
            // the current data.
            if (analyseDaten != null)
            {
                Daten = analyseDaten;
            }

            #region Berechnung mtl. Nettoeinkommen

            // Net incomes must exist before the statutory pension is computed, so the tax
            // calculator runs first on the same Daten.
            BT_SteuerRechner calc = new BT_SteuerRechner(Daten);
            calc.CalcNettoEinkommenMtl();

	        // Any tax message ends the run early. The caller gets only the tax messages, and
	        // rounding, the pension calculation and the old-age wish are all skipped.
	        if (calc.Meldungen.Any())
	        {
		        return calc.Meldungen;
	        }

            // Rounding changes the stored incomes of every person in the partner list. Math.Round
            // without a mode rounds half to even, so 1234.5 becomes 1234 and 1235.5 becomes 1236.
            if (nettoAufVolleEuroRunden)
            {
                foreach (BT_Einkommen einkommen in PartnerListe.OfType<BT_Person>().SelectMany(x => x.Einkommen))
                {
                    if (einkommen.Nettomonatseinkommen.HasValue)
                    {
                        einkommen.Nettomonatseinkommen = Math.Round(einkommen.Nettomonatseinkommen.Value);
                    }

                    if (einkommen.Nettojahreseinkommen.HasValue)
                    {
                        einkommen.Nettojahreseinkommen = Math.Round(einkommen.Nettojahreseinkommen.Value);
                    }
                }
            }

            #endregion

	        // A fresh list for the pension step; the tax messages were empty if execution reaches
	        // this point.
	        List<IBT_Meldung> meldungen = new List<IBT_Meldung>();

            #region GesetzlicheVersorgung für Kunde (und Partner evtl. bei Pensionsbelehrungen)

            // Runs for the customer and, in the analysis modules, the partner, with no customer
            // products passed into the sum.
            meldungen.AddRange(BerechneGesetzlicheVersorgung(pflegeStufe, null));

            #endregion

            #region Wunsch im Alter Beleihungswerte
            // The old-age wish is filled after the pension entries even when messages were
            // collected, so it is set on every run that passes the tax step.
            BelegeWunsch();


            #endregion

	        return meldungen;
        }

	    public void BerechneGesetzlicheVersorgung()
	    {
			// Public shortcut without a care level and without customer products; the collected
			// messages are discarded.
			BerechneGesetzlicheVersorgung(null, null);
	    }

        /// <summary>
        /// Gesetzliche Versorgung für vorhandene Personen berechnen und die Summe berechnen.
        /// </summary>
        /// <returns>
        /// Sammlung von Fehlern, die während der Berechnung aufgetreten sind.
        /// </returns>
        protected List<IBT_Meldung> BerechneGesetzlicheVersorgung(BT_Person person, int? pflegeStufe, List<BT_VorhandenerVersorgungsbaustein> produktePerson)
        {
            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();

            // A missing person is reported here and again inside GesetzlicheVersorgung, so the
            // list then holds two messages. The summation at the end still runs with the null
            // person.
            if (person == null)
            {
                IBT_Meldung unbekannt = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UnbekanntesODERFehler, "Es ist keine Person vorhanden, die Berechnung der Gesetzlichen Versorgung ist fehlgeschlagen.");
                meldungen.Add(unbekannt);
            }

            // Stores the statutory entries first, then sums the existing provision including the
            // passed products. The false flag is the one BerechneWunschAlterMitInflation sets to
            // true in its inflation branch.
            meldungen.AddRange(GesetzlicheVersorgung(person, pflegeStufe));
            SetVorhandeneVersorgungSumme(person, produktePerson, false);

            return meldungen;
        }

        private List<IBT_Meldung> BerechneGesetzlicheVersorgung(int? pflegeStufe, List<BT_VorhandenerVersorgungsbaustein> produkteKunde)
        {
            // Customer products go only into the customer's sum; the partner is summed with null
            // products.
            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();

	        //für den Kunden
            meldungen.AddRange(BerechneGesetzlicheVersorgung(KundeAlsPerson, pflegeStufe, produkteKunde));

            //für Ehepartner bzw. Lebenspartner (falls entsprechend vorhanden)
            if (Daten.Modulname == Modul.Analyse.ToString() || Daten.Modulname == Modul.Finanzanalyse.ToString())
            {
                // The partner is calculated only in the Analyse and Finanzanalyse modules; in
                // other modules only the customer is handled. A missing partner is skipped without
                // a message, unlike a missing customer.
                BT_Person ehegatteBzwLebenspartner = EhegatteBzwLebenspartner;

                if (ehegatteBzwLebenspartner != null)
                {
                    meldungen.AddRange(BerechneGesetzlicheVersorgung(ehegatteBzwLebenspartner, pflegeStufe, null));
                }

            }

            return meldungen;
        }

        private List<IBT_Meldung> GesetzlicheVersorgung(BT_Person person, int? pflegeStufe)
        {
            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();

            // Returns at once for a missing person, so no partner data is created and no sickness
            // or care benefit is computed.
            if (person == null)
            {
                IBT_Meldung unbekannt = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UnbekanntesODERFehler, "Es ist keine Person vorhanden, die Berechnung der Gesetzlichen Versorgung ist fehlgeschlagen.");
                meldungen.Add(unbekannt);
                return meldungen;
            }

            // Creates and attaches empty analysis partner data when none exists, so every later
            // read and write in this method has a target.
            BT_AnalysePartnerDaten analysePartnerDaten = person.GetAnalysePartnerDaten();
            if (analysePartnerDaten == null)
            {
                analysePartnerDaten = new BT_AnalysePartnerDaten();
                person.SetAnalysePartnerDaten(analysePartnerDaten);
            }

            // The desired retirement start is filled before the retirement date is read from the
            // same person.
            BT_DMErweiterung.BelegeGewuenschtenRentenBeginn(person);

            // Two reference dates are used. The tax date drives the child count, disability,
            // survivor and sickness benefits, while the retirement date drives the old-age
            // pension.
            DateTime altetTermin = BT_DMErweiterungen.GetSteuerTermin(person);
            DateTime rentenTermin = BT_DMErweiterungenAnalysePartnerDaten.GetTerminAltersrente(person);

            // Employees, and self-employed persons in the statutory scheme or a professional
            // pension fund, get the full calculation. Branch order matters: the later
            // self-employed branch only catches self-employed persons not matched here.
            if (person.IstAngestellt() || person.IstSelbststaendigGrvPflichtig() || person.IstSelbststaendigVersorgungswerk())
            {
                // Tax-relevant children of customer and partner are counted together at the tax
                // date and rounded half to even, so 1.5 children count as 2 and 0.5 as 0.
                int anzahlKinder = Convert.ToInt32(Math.Round(GetAnzahlSteuerlicherKinderKunde(altetTermin, false, true) + GetAnzahlSteuerlicherKinderPartner(altetTermin, false, true)));
                // A pension is calculated when nothing was entered or the capture mode is the
                // approximation; customer entries are left untouched.
                if (BT_NaeherungErfassungInfo.CreateGrv(analysePartnerDaten, BT_ST_Versorgungsart.Alter) == null || BT_NaeherungErfassungInfo.CreateGrv(analysePartnerDaten, BT_ST_Versorgungsart.Alter).NaeherungErfassung == BT_ST_NaeherungErfassung.Naeherungsrechnung)
                {
                    // Without a birth date only the old-age pension is skipped, with a message;
                    // disability, survivor and sickness values are still computed below.
                    if (person.Geburtsdatum_DateTime == null)
                    {
                        IBT_Meldung fehler = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.UnbekanntesODERFehler, "Bitte das Geburtsdatum des Kunden oder Partners erfassen.");
                        meldungen.Add(fehler);
                    }
                    else
                    {
                        decimal altersRente = BT_SozVers.GesetzlicheRente(rentenTermin, person, BT_ST_Zahlungsweise.Monatlich_8, analysePartnerDaten.GewuenschterRentenbeginn_DateTime);
                        // The previous entitlement entered for old age is read before storing the
                        // new pension and written back afterwards, so the setter cannot lose it.
                        // If no entry existed before, zero is written into the entry the setter
                        // leaves.
                        decimal? bisherigeRentenanwartschaft = 0;
                        if (analysePartnerDaten.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter) != null)
                        {
                            bisherigeRentenanwartschaft = analysePartnerDaten.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter).BisherigeRentenanwartschaft;
                        }

                        SetBerechneteGesetzlicheMonatlicheVersorgung(person, BT_ST_Versorgungsart.Alter, altersRente);
                        if (analysePartnerDaten.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter) != null)
                        {
                            analysePartnerDaten.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter).BisherigeRentenanwartschaft = bisherigeRentenanwartschaft;
                        }
                    }
                }
                // Full and half reduced-earning-capacity pensions are computed together, but only
                // when disability is not captured manually.
                if (BT_NaeherungErfassungInfo.CreateGrv(analysePartnerDaten, BT_ST_Versorgungsart.Berufsunfaehigkeit) == null || BT_NaeherungErfassungInfo.CreateGrv(analysePartnerDaten, BT_ST_Versorgungsart.Berufsunfaehigkeit).NaeherungErfassung == BT_ST_NaeherungErfassung.Naeherungsrechnung)
                {
                    decimal erwerbsminderungsRenteVoll = BT_SozVers.GesetzlicheVolleErwerbsminderungsRente(person, altetTermin, BT_ST_Zahlungsweise.Monatlich_8);
                    SetBerechneteGesetzlicheMonatlicheVersorgung(person, BT_ST_Versorgungsart.Berufsunfaehigkeit, erwerbsminderungsRenteVoll);

                    decimal erwerbsminderungsRenteHalb = BT_SozVers.GesetzlicheHalbeErwerbsminderungsRente(person, altetTermin, BT_ST_Zahlungsweise.Monatlich_8);
                    SetBerechneteGesetzlicheMonatlicheVersorgung(person, BT_ST_Versorgungsart.HalbeErwerbsminderungsrente, erwerbsminderungsRenteHalb);
                }
                else
                {
                    // With a manually entered disability pension, the half pension is half its
                    // gross value, rounded away from zero to cents: 1234.57 gives 617.285, which
                    // becomes 617.29.
                    BT_AnalysePartnerDaten partnerDaten = person.GetAnalysePartnerDaten();
                    if (partnerDaten != null)
                    {
                        decimal bruttoErwerbsminderung = partnerDaten.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, false);
                        SetBerechneteGesetzlicheMonatlicheVersorgung(person, BT_ST_Versorgungsart.HalbeErwerbsminderungsrente, Math.Round(bruttoErwerbsminderung * 0.5m, 2, MidpointRounding.AwayFromZero));
                    }
                }

                // The public-service supplementary pension is calculated only in these three
                // modules. Elsewhere, and for persons outside the public service, its entries are
                // set to zero.
                if (person.IstOeffentlicherDienst() &&
                    (Daten.Modulname == Modul.BAV_Analyse.ToString() ||
                    Daten.Modulname == Modul.LV_KompassAltersvorsorge.ToString() ||
                    Daten.Modulname == Modul.Analyse.ToString()))
                {
                    #region Berechnung der Zusatzversorgung im Alter
                    decimal zusatzversorgungImAlter = BT_SozVers.ZusatzversorgungOeDAlter(person, analysePartnerDaten, BT_ST_Zahlungsweise.Monatlich_8);
                    SetVorhandeneVersorgung(zusatzversorgungImAlter, BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD, AnalysePartnerDatenKunde);
                    #endregion

                    #region Berechung der Zusatzversorgung bei Erwerbsminderung
                    // The full supplementary disability amount also serves as the base for the
                    // half amount below. That amount is halved and rounded half to even, so 301.25
                    // gives 150.625 and then 150.62.
                    decimal zusatzversorgungErwerbsminderungPossibel = BT_SozVers.ZusatzversorgungOeDErwerbsminderung(person, BT_ST_Zahlungsweise.Monatlich_8);
                    //den Versorgungsbaustein 10 aus 7 übernehmen
                    SetVorhandeneVersorgung(zusatzversorgungErwerbsminderungPossibel, BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD, AnalysePartnerDatenKunde);
                    //den Versorgungsbaustein 9 berechnen
                    decimal zusatzversorgungErwerbsminderungNotPossibel = Math.Round(zusatzversorgungErwerbsminderungPossibel / 2, 2);
                    SetVorhandeneVersorgung(zusatzversorgungErwerbsminderungNotPossibel, BT_ST_Versorgungsart.HalbeErwerbsminderungsrente, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD, AnalysePartnerDatenKunde);
                    #endregion

                    #region Berechnung der Zusatzversorgung Witwenrente
                    // Both survivor amounts use the combined child count computed above.
                    decimal hinterbliebenenrenteGross = BT_SozVers.ZusatzversorgungOeDGrosseWitwenrente(analysePartnerDaten, anzahlKinder, BT_ST_Zahlungsweise.Monatlich_8);
                    SetVorhandeneVersorgung(hinterbliebenenrenteGross, BT_ST_Versorgungsart.Tod, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD, AnalysePartnerDatenKunde);
                    decimal hinterbliebenenrenteKlein = BT_SozVers.ZusatzversorgungOeDKleineWitwenrente(analysePartnerDaten, anzahlKinder, BT_ST_Zahlungsweise.Monatlich_8);
                    SetVorhandeneVersorgung(hinterbliebenenrenteKlein, BT_ST_Versorgungsart.KleineWitwenrente, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD, AnalysePartnerDatenKunde);
                    #endregion
                }
                else
                {
                    //Empfehlung, also nichts hinzufügen
                    SetVorhandeneVersorgung(decimal.Zero, BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD, AnalysePartnerDatenKunde);
                    // Together with the line above, zeros replace any supplementary values left by
                    // an earlier run, for all five provision kinds.
                    SetVorhandeneVersorgung(decimal.Zero, BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD, AnalysePartnerDatenKunde);
                    SetVorhandeneVersorgung(decimal.Zero, BT_ST_Versorgungsart.HalbeErwerbsminderungsrente, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD, AnalysePartnerDatenKunde);
                    SetVorhandeneVersorgung(decimal.Zero, BT_ST_Versorgungsart.Tod, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD, AnalysePartnerDatenKunde);
                    SetVorhandeneVersorgung(decimal.Zero, BT_ST_Versorgungsart.KleineWitwenrente, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD, AnalysePartnerDatenKunde);
                }
                // The survivor pension needs the other partner: the spouse when the person is the
                // customer, the customer when the person is the spouse, and null otherwise.
                BT_Person partner = null;
                if (person == Kunde)
                {
                    partner = EhegatteBzwLebenspartner;
                }
                else if (person == EhegatteBzwLebenspartner)
                {
                    partner = KundeAlsPerson;
                }

                // Only the month and year of the tax date enter the survivor pension call.
                decimal hinterbliebenenRenteGesetzlich = BT_SozVers.GesetzlicheHinterbliebenenRente(altetTermin.Month, altetTermin.Year, person, partner, anzahlKinder, BT_ST_Zahlungsweise.Monatlich_8);
                SetBerechneteGesetzlicheMonatlicheVersorgung(person, BT_ST_Versorgungsart.Tod, hinterbliebenenRenteGesetzlich);

                decimal kleineWitwenRenteGesetzlich = BT_SozVers.GesetzlicheKleineWitwenRente(person, altetTermin, BT_ST_Zahlungsweise.Monatlich_8);
                SetBerechneteGesetzlicheMonatlicheVersorgung(person, BT_ST_Versorgungsart.KleineWitwenrente, kleineWitwenRenteGesetzlich);
            }
            else if (person.IstBeamter())
            {
                #region Gesetzliche Versorgungen von Beamten

                // Wenn keine Angabe vorhanden ODER Näherung_erfassung == Naeherungsrechnung
                // --> berechne die Versorgung.

                if (BT_NaeherungErfassungInfo.CreateGrv(analysePartnerDaten, BT_ST_Versorgungsart.Alter) == null || BT_NaeherungErfassungInfo.CreateGrv(analysePartnerDaten, BT_ST_Versorgungsart.Alter).NaeherungErfassung == BT_ST_NaeherungErfassung.Naeherungsrechnung)
                {
                    // Civil servants get the old-age value through the same call as employees, but
                    // without the birth-date check.
                    decimal altersRente = BT_SozVers.GesetzlicheRente(rentenTermin, person, BT_ST_Zahlungsweise.Monatlich_8, analysePartnerDaten.GewuenschterRentenbeginn_DateTime);
                    SetBerechneteGesetzlicheMonatlicheVersorgung(person, BT_ST_Versorgungsart.Alter, altersRente);
                }

                // Wenn keine Angabe vorhanden ODER Näherung_erfassung == Naeherungsrechnung
                // --> lösche die Versorgung.
                if (BT_NaeherungErfassungInfo.CreateGrv(analysePartnerDaten, BT_ST_Versorgungsart.Berufsunfaehigkeit) == null || BT_NaeherungErfassungInfo.CreateGrv(analysePartnerDaten, BT_ST_Versorgungsart.Berufsunfaehigkeit).NaeherungErfassung == BT_ST_NaeherungErfassung.Naeherungsrechnung)
                {
                    // Without manual entries, the disability and death values are removed rather
                    // than computed, so no previously calculated figure remains for these kinds.
                    analysePartnerDaten.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit);
                }

                if (BT_NaeherungErfassungInfo.CreateGrv(analysePartnerDaten, BT_ST_Versorgungsart.Tod) == null || BT_NaeherungErfassungInfo.CreateGrv(analysePartnerDaten, BT_ST_Versorgungsart.Tod).NaeherungErfassung == BT_ST_NaeherungErfassung.Naeherungsrechnung)
                {
                    analysePartnerDaten.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod);
                }
                #endregion
            }
            else if (person.IstSelbststaendig() || (person.Berufstaetigkeit != null
                ? person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14
                : false))//selbständig oder Nichtbeschäftigt
            {
				//Versorgung nur löschen wenn keine Angabe vorhanden oder Näherungserfassung == "Naeherungsrechnung"
                if (BT_NaeherungErfassungInfo.CreateGrv(analysePartnerDaten, BT_ST_Versorgungsart.Alter) == null || BT_NaeherungErfassungInfo.CreateGrv(analysePartnerDaten, BT_ST_Versorgungsart.Alter).NaeherungErfassung == BT_ST_NaeherungErfassung.Naeherungsrechnung)
                {
                    // Covers the remaining self-employed persons and persons recorded as not
                    // employed; a null occupation counts as not matching. Old age is deleted only
                    // when not captured manually.
                    analysePartnerDaten.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter);
                }

                //Versorgung nur löschen wenn keine Angabe vorhanden oder Näherungserfassung == "Naeherungsrechnung"
                if (BT_NaeherungErfassungInfo.CreateGrv(analysePartnerDaten, BT_ST_Versorgungsart.Berufsunfaehigkeit) == null || BT_NaeherungErfassungInfo.CreateGrv(analysePartnerDaten, BT_ST_Versorgungsart.Berufsunfaehigkeit).NaeherungErfassung == BT_ST_NaeherungErfassung.Naeherungsrechnung)
                {
                    analysePartnerDaten.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit);
                }

                // The death entry is deleted unconditionally, even when it was entered manually,
                // unlike old age and disability.
                analysePartnerDaten.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod);
            }

            #region Kranken- und Pflegegeld
            // Runs for every non-null person, including persons matching no status branch, whose
            // statutory entries are left unchanged.
            BerechneGesetzlichesKrankenPflegeGeld(person, altetTermin, pflegeStufe);
            #endregion

            return meldungen;
        }

        /// <summary>
        /// die gesonderte Methode ist notwendig, weil die Produkte diverser Gesellschaften erst nach dem Öffnen der .BTXML Datei anzeigbar sind
        /// dann aber noch vor der Grafik angezeigt werden müssen. Die Brücke ist dazu insofern zu ändern, dass entweder die Berechnung einfach zweimal
        /// hintereinander oder eine andere Art eines Flags für die Übertragung alleine des Kundenproduktes an die Methoden der Versorgungsanalyse von
        /// statten geht.
        /// </summary>
        /// <param name="mitGrv">ob die Gesetzliche Rente berechnet werden soll</param>
        public void BerechneVersorgung(List<BT_VorhandenerVersorgungsbaustein> produkteKunde, bool mitGrv)
        {
            // With mitGrv, the full statutory recalculation runs for the customer and possibly the
            // partner, and the products flow into the customer's sum there. The early return skips
            // the delete path.
            if (mitGrv)
            {
                BerechneGesetzlicheVersorgung(null, produkteKunde);
                return;
            }

            // Without the statutory calculation a customer is required; a missing one raises an
            // exception rather than a message.
            BT_Person kunde = KundeAlsPerson;
            if (kunde == null)
            {
                throw new NullReferenceException("interner Fehler: Versorgungsanalyse.BerechneVersorgung(..) benötigt gültigen BiPRO-Kunden");
            }

            #region GRV nur löschen

            // Only the customer's statutory entries are deleted, including care and the half
            // reduced-earning-capacity pension, which the calculation path never deletes; the
            // partner's data stays as it is. Missing partner data just skips the deletion.
            BT_AnalysePartnerDaten analysePartnerDaten = kunde.GetAnalysePartnerDaten();
            if (analysePartnerDaten != null)
            {
                analysePartnerDaten.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter);
                analysePartnerDaten.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit);
                analysePartnerDaten.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod);
                analysePartnerDaten.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Pflege);
                analysePartnerDaten.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.HalbeErwerbsminderungsrente);
            }

            #endregion

            // Summation comes after the deletions, so it sees the customer's data without
            // statutory entries.
            SetVorhandeneVersorgungSumme(kunde, produkteKunde, false);
        }

        public void BerechneWunschAlterMitInflation(BT_Person person)
        {
            // Preconditions are checked in order: the person, the analysis partner data and the
            // old-age wish must exist, and each missing one raises an exception.
            if (person == null)
            {
                throw new ArgumentNullException("_person", "interner Fehler: Versorgungsanalyse.BerechneWunschAlterMitInflation(..) benötigt gültige BiPRO-Person");
            }

            BT_AnalysePartnerDaten analysePartnerDaten = person.GetAnalysePartnerDaten();
            if (analysePartnerDaten == null)
            {
                throw new NullReferenceException("interner Fehler: Versorgungsanalyse.BerechneLueckeMitInflation() benötigt gültige BiPRO-Analyse-Partner-Daten");
            }

            BT_Versorgungsbaustein gewuenschteVersorgung = analysePartnerDaten.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Alter);
            if (gewuenschteVersorgung == null)
            {
                throw new NullReferenceException("interner Fehler: Versorgungsanalyse.BerechneLueckeMitInflation() benötigt gültigen BiPRO-Versorgungsbaustein für den Wunsch im Alter");
            }

            // Only the value true enables inflation; any other value clears both weighted values
            // of the wish.
            if (Voreinstellungsdaten.Inflationsbetrachtung == true)
            {
                // With inflation on, the wish needs a value, which becomes today's weighted value
                // unchanged.
                if (gewuenschteVersorgung.Wert == null)
                {
                    throw new NullReferenceException("interner Fehler: Versorgungsanlyse.BerechneLueckeMitInflation() benötigt gültigen Wert im Wunsch im Alter");
                }

                gewuenschteVersorgung.GewichteterWertHeute = gewuenschteVersorgung.Wert;
                // Today's weighted statutory value and the old-age sum's weighted values are saved
                // here because the summation below may change them; they are restored afterwards.
                // This read requires a statutory old-age entry.
                decimal? gewuenschteVersorgungGesetzlichGewichteterWertHeuteOrg = analysePartnerDaten.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter).GewichteterWertHeute;

                BT_VersorgungsSumme summeOrg = analysePartnerDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Alter);
                decimal? gewichteterNettowertSummeOrg = null;
                decimal? gewichteterNettowertRentenbeginnOrg = null;
                if (summeOrg != null)
                {
                    gewichteterNettowertSummeOrg = summeOrg.GewichteterNettoWertHeute;
                    gewichteterNettowertRentenbeginnOrg = summeOrg.GewichteterWertHeute;
                }

                DateTime terminAltersRente = BT_DMErweiterungenAnalysePartnerDaten.GetTerminAltersrente(person);
                // The summation with flag true prepares the data from which the inflation gap is
                // read at today's weight.
                SetVorhandeneVersorgungSumme(person, null, true);
                decimal versorgungsLueckeInflation = BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLueckeInflation(analysePartnerDaten, BT_ST_Versorgungsart.Alter, BT_ST_Zahlungsweise.Monatlich_8, BT_GewichteterWert.Heute);

                //originale Werte wiederherstellen
                analysePartnerDaten.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter).GewichteterWertHeute = gewuenschteVersorgungGesetzlichGewichteterWertHeuteOrg;
                // The sum is fetched again after the summation so the restored values go to the
                // object stored now; this step requires the sum to exist.
                summeOrg = analysePartnerDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Alter);
                summeOrg.GewichteterNettoWertHeute = gewichteterNettowertSummeOrg;
                summeOrg.GewichteterWertHeute = gewichteterNettowertRentenbeginnOrg;

                // Only a positive gap is projected to the retirement date with the person's
                // inflation rate; a gap of zero or below adds nothing.
                decimal gewichteteZusatzrente = 0;
                if (versorgungsLueckeInflation > 0)
                {
                    gewichteteZusatzrente = BT_SozVers.GewichteteRente(versorgungsLueckeInflation, analysePartnerDaten.Inflationsrate, null, terminAltersRente);
                }

                // The retirement target is the sum's weighted net value at retirement, or its net
                // value when that is null, plus the projected extra: 1500 and 300 give 1800.
                // Without a sum the base is 0. If both sum values are null, the lifted addition
                // makes the result null.
                BT_VersorgungsSumme versorgungsSummeKunde = analysePartnerDaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Alter);
                decimal? gewichteterNettoWertAltersrente = 0;
                if (versorgungsSummeKunde != null)
                {
                    gewichteterNettoWertAltersrente = versorgungsSummeKunde.GewichteterNettoWertRentenBeginn ?? versorgungsSummeKunde.NettoWert;
                }

                gewuenschteVersorgung.GewichteterWertRentenBeginn = gewichteterNettoWertAltersrente + gewichteteZusatzrente;
            }
            else
            {
                // Clearing both values ensures no weighted figures from an earlier inflation run
                // remain on the wish.
                gewuenschteVersorgung.GewichteterWertHeute = null;
                gewuenschteVersorgung.GewichteterWertRentenBeginn = null;
            }
        }

        #endregion
    }
}
