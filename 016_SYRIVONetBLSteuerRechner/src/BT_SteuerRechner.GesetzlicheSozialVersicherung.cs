/*
 * Computes, for one person and each year of a range, the statutory social-insurance entries of a
 * net-income timeline, and derives a flat provision allowance from the wage-tax class. CalcSozVers
 * looks the person up, classifies them once, and then, year by year, gets or creates a
 * BT_Verlaufseintrag and its BT_Sozialversicherung records for Rente, Arbeitslos, ZALRORIX and
 * Pflege. It fills in assessment basis and employee/employer rates, then lets BT_SozVers compute
 * the amounts. Records that no longer apply are deleted. The person object is written back too:
 * the MiniJob flag, the monthly SV gross and the statutory insurance rates.
 */
using System;
using System.Linq;
using System.Text;

using SYRIVO.Net.Global.Logging;

using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.BL.SteuerRechner
{
    public partial class BT_SteuerRechner : SYRIVO.Net.BL.Basis.BT_Basis
    {
        #region GesetzlicheSozialVersicherung

        /// <summary>
        /// Berechnet die Brutto- und Nettoeinkünfte sowie die Sozialversicherung
        /// </summary>
        internal void CalcSozVers(string partnerID, BT_NettoVerlauf nettoVerlauf,
                                   int monat, int startJahr, int endJahr, BT_ST_Zahlungsweise zw, bool partner)
        {
            // The `as` cast yields null when the partner is missing or not a BT_Person. The null
            // check sits inside the supported Zahlweise cases, so an unsupported zw reaches the
            // ArgumentException in the default branch first.
            BT_Person person = Daten.GetPartner(partnerID) as BT_Person;
            switch (zw)
            {
                // Only yearly and monthly payment modes are calculated. Both share this block, and
                // zw then selects the year-entry slot and the scaling.
                case BT_ST_Zahlungsweise.Jaehrlich_1:
                case BT_ST_Zahlungsweise.Monatlich_8:
                    {
                        if (person == null)
                        {
                            throw (new NullReferenceException("interner Fehler: CalcSozVers benötigt gültige BiPRO-Person"));
                        }
                        // An approximation via a tax rate with no income entries has nothing to
                        // compute, so it leaves the timeline untouched.
                        if (person.NaeherungsrechnungDurchSteuersatz() && !person.Einkommen.Any())
                        {
                            return;
                        }
                        // Income is mandatory unless the person is not in employment. Such persons
                        // pass through to the loop, where the retired-without-income check drops
                        // their health and care entries.
                        if (!person.Einkommen.Any() && !person.IstNichtErwerbstaetig())
                        {
                            // BruttoEink muss gültige Werte enthalten!
                            throw (new NullReferenceException("interner Fehler: CalcSozVers benötigt gültige BiPRO-Person mit Einkommen (keine Steuersatz-Rechnung)"));
                        }
                        try
                        {
                            // The classification is read once, before the loop, and holds for
                            // every year from startJahr to endJahr.
                            bool Angestellt = person.IstAngestellt();
                            bool Selbststaendig = person.IstSelbststaendig();
                            bool SelbststaendigGrvPflichtig = person.IstSelbststaendigGrvPflichtig();
                            bool SelbststaendigVersorgungswerk = person.IstSelbststaendigVersorgungswerk();
                            bool Azubi = person.IstAzubi();
                            bool VersorgungsBefreit = false;
                            bool LSKlasseVI = false;
                            // Wage-tax class VI is only recognised in yearly mode. In monthly mode
                            // LSKlasseVI stays false, so the Gleitzone and mini-job exclusions for
                            // class VI do not apply there.
                            if (zw == BT_ST_Zahlungsweise.Jaehrlich_1 &&
                                person.Einkommenssteuer != null &&
                                person.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.VI) LSKlasseVI = true;
                            // An exempt person skips the pension/unemployment block below. They
                            // land in the Versorgungswerk branch or in the branch that deletes
                            // both records.
                            if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.SozVersBefreit == true) VersorgungsBefreit = true;
                            if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.Arbeitsrecht == BT_ST_Arbeitsrecht.MiniJob)
                            {
                                // The MiniJob flag is cleared before the loop so that only this
                                // run can set it again. It is set again when some year falls under
                                // the marginal-employment limit.
                                person.Berufstaetigkeit.Arbeitsrecht = null;
                            }

                            for (int Jahr = startJahr; Jahr <= endJahr; Jahr++)
                            {
                                // Getting the existing entry before creating one makes repeated
                                // runs overwrite the same records instead of adding duplicates.
                                BT_Verlaufseintrag eintrag = nettoVerlauf.GetVerlaufseintrag(zw, Jahr) ??
                                                             nettoVerlauf.NeuerVerlaufseintrag(zw, Jahr);
                                decimal? BruttoJahr = null;
                                decimal? SV_Pflichtig = null;

                                // Pension is handled for employees and for self-employed persons
                                // liable to statutory pension insurance, unless they are exempt.
                                // Unemployment insurance is added only for employees or trainees.
                                if (!VersorgungsBefreit && (Angestellt | SelbststaendigGrvPflichtig))
                                {
                                    BT_Sozialversicherung Ges_RV = eintrag.GetSozialVersicherung(BT_ST_SozialversicherungArt.Rente, partner) ??
                                                               eintrag.NeueSozialVersicherung(BT_ST_SozialversicherungArt.Rente, partner);

                                    BT_Sozialversicherung Ges_AV = null;
                                    if (Angestellt | Azubi)
                                    {
                                        Ges_AV = eintrag.GetSozialVersicherung(BT_ST_SozialversicherungArt.Arbeitslos, partner) ??
                                                     eintrag.NeueSozialVersicherung(BT_ST_SozialversicherungArt.Arbeitslos, partner);
                                    }

                                    // The pension contribution ceiling is chosen by region. The
                                    // same ceiling is later used as the cap for the unemployment
                                    // basis.
                                    decimal Bbg = person.InNeuemBundesland() ?
                                            BT_SozVers.BbgRenteOst(monat, Jahr, zw) : BT_SozVers.BbgRenteWest(monat, Jahr, zw);

                                    // Rest-Bruttogrenze berechnen
                                    SV_Pflichtig = person.CalcSozVersPflichtig(zw, Jahr, nettoVerlauf, TAA);

                                    // BruttoJahr is scaled by IntZahlweise(zw)/12, and
                                    // BruttoValorisiert below multiplies by 12/IntZahlweise(zw).
                                    // The two cancel up to rounding: with a factor of 1, SV 36000
                                    // becomes 3000.00 and then 36000 again; with a factor of 12,
                                    // 3000 stays 3000.
                                    if (SV_Pflichtig != null)
                                        BruttoJahr = Math.Round((decimal)SV_Pflichtig * BT_DatenAllgemein.IntZahlweise(zw) / 12, 2);

                                    #region BruttoMtlKorrektur
                                    // The monthly SV gross is written back only in the first year,
                                    // only when the timeline has no product IDs, and only when the
                                    // input was not already captured as SV-liable.
                                    if (person.GetSVBruttoMtlVorgabeArt() != BT_ST_NaeherungErfassung.ErfasstAlsSVPflichtig && 
                                        Jahr == startJahr && !nettoVerlauf.ProduktID.Any())
                                    {
                                        person.SetSVBruttoMtl(BruttoJahr);
                                    }
                                    #endregion

                                    // A null BruttoJahr counts as 0 here, so the basis becomes 0
                                    // rather than staying unset.
                                    decimal BruttoValorisiert = (BruttoJahr ?? 0M) * 12M / BT_DatenAllgemein.IntZahlweise(zw);

                                    // A GRV-liable self-employed person with a declared annual
                                    // contribution keeps their pension basis untouched. Their
                                    // amount comes from the declared value instead.
                                    if (!SelbststaendigGrvPflichtig || (person.GetBeitragGrvVersorgungswerkJahr() ?? 0) == 0)
                                    {
                                        Ges_RV.Bemessungsgroesse = Math.Min(Bbg, BruttoValorisiert);
                                    }
                                    if (Ges_AV != null)
                                    {
                                        Ges_AV.Bemessungsgroesse = Math.Min(Bbg, BruttoValorisiert);
                                    }

                                    // A declared annual contribution is split evenly over the
                                    // payment periods and rounded away from zero. For example,
                                    // 6000 with a factor of 12 gives 500.00. No rates are set in
                                    // this case.
                                    if (SelbststaendigGrvPflichtig && (person.GetBeitragGrvVersorgungswerkJahr() ?? 0) > 0)
                                    {
                                        Ges_RV.ANBeitrag = Math.Round((decimal)person.GetBeitragGrvVersorgungswerkJahr() / BT_DatenAllgemein.IntZahlweise(zw), 2, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                        // --- Azubi-Sozialversicherungspflicht ---
                                        if (Azubi && SV_Pflichtig <= BT_Steuergroessen.AzubiSozFreiGrenze(monat, Jahr, zw))
                                        {
                                            // A trainee at or under the trainee exemption limit
                                            // pays nothing. The employer carries half the pension
                                            // rate, and both unemployment rates are 0. A null
                                            // SV_Pflichtig makes every `<=` test false in C#, so
                                            // it skips this case and the mini-job case.
                                            Ges_RV.AGBeitragssatz = BT_SozVers.BeitragssatzGrv(monat, Jahr) / 2;
                                            Ges_RV.ANBeitragssatz = 0;
                                            BT_SozVers.BelegeBeitrag(Ges_RV);

                                            Ges_AV.AGBeitragssatz = 0;
                                            Ges_AV.ANBeitragssatz = 0;
                                            BT_SozVers.BelegeBeitrag(Ges_AV);
                                        }

                                        // Behandlung MiniJob für Angestellte
                                        else if (Angestellt && !Azubi && !LSKlasseVI && SV_Pflichtig <= BT_Steuergroessen.GeringfuegigBeschaeftigtGrenze(monat, Jahr, zw))
                                        {
                                            // Mini-job: only the employer pays, at the mini-job
                                            // pension rate, and unemployment is zero on both
                                            // sides. Trainees and wage-tax class VI are excluded
                                            // from this case.
                                            Ges_RV.AGBeitragssatz = BT_SozVers.BeitragssatzGrvMiniJob(monat, Jahr);
                                            Ges_RV.ANBeitragssatz = 0;
                                            BT_SozVers.BelegeBeitrag(Ges_RV);

                                            Ges_AV.AGBeitragssatz = 0;
                                            Ges_AV.ANBeitragssatz = 0;
                                            BT_SozVers.BelegeBeitrag(Ges_AV);

                                            // The flag is set on the person, so later calculations
                                            // can see that this income was treated as a mini-job.
                                            person.Berufstaetigkeit.Arbeitsrecht = BT_ST_Arbeitsrecht.MiniJob;
                                        }
                                        else if (Angestellt)
                                        {
                                            // A regular employee splits the pension and
                                            // unemployment rates equally between employee and
                                            // employer.
                                            Ges_RV.ANBeitragssatz = BT_SozVers.BeitragssatzGrv(monat, Jahr) / 2;
                                            Ges_RV.AGBeitragssatz = Ges_RV.ANBeitragssatz;
                                            Ges_AV.ANBeitragssatz = BT_SozVers.BeitragssatzArbeitslos(monat, Jahr) / 2;
                                            Ges_AV.AGBeitragssatz = Ges_AV.ANBeitragssatz;

                                            // --- Berechnung des Arbeitnehmeranteils in der Gleitzone ---
                                            // Abfrage für Angestellte, die in Gleitzone fallen
                                            if (!LSKlasseVI && SV_Pflichtig <= BT_SozVers.GleitZonenGrenze(monat, Jahr, zw) && !Azubi)
                                            {
                                                // Within the Gleitzone, the amounts come from the
                                                // Gleitzone routine instead of BelegeBeitrag.
                                                // Trainees and class VI are excluded.
                                                BT_SozVers.ANSozVersBeitragGleitzone(Ges_RV, monat, Jahr, zw);
                                                BT_SozVers.ANSozVersBeitragGleitzone(Ges_AV, monat, Jahr, zw);
                                            }
                                            else
                                            {
                                                // Fall: Angestellte oberhalb der Gleitzone
                                                BT_SozVers.BelegeBeitrag(Ges_RV);
                                                BT_SozVers.BelegeBeitrag(Ges_AV);
                                            }
                                        }
                                        else
                                        {
                                            // This is the remaining case, which includes
                                            // GRV-liable self-employed persons without a declared
                                            // contribution. The person carries the full pension
                                            // rate and the employer nothing. Any unemployment
                                            // record created for a trainee in this case gets a
                                            // basis but no rates.
                                            Ges_RV.ANBeitragssatz = BT_SozVers.BeitragssatzGrv(monat, Jahr);
                                            Ges_RV.AGBeitragssatz = 0;
                                            BT_SozVers.BelegeBeitrag(Ges_RV);
                                        }
                                }
                                // Alternative Versorgungswerkspflicht ohne GRV (Selbständige)
                                else if (SelbststaendigVersorgungswerk)
                                {
                                    // Professional-scheme members have no unemployment insurance.
                                    // The pension slot is reused for the scheme contribution.
                                    eintrag.LoescheSozialVersicherung(BT_ST_SozialversicherungArt.Arbeitslos, partner);
                                    BT_Sozialversicherung Versorgungswerk = eintrag.GetSozialVersicherung(BT_ST_SozialversicherungArt.Rente, partner) ??
                                                                         eintrag.NeueSozialVersicherung(BT_ST_SozialversicherungArt.Rente, partner);
                                    Versorgungswerk.AGBeitragssatz = 0;

                                    // Prüfung: Hat der Kunde BT_Partner.Einkommenssteuer überhaupt einen Versorgungswerkbeitrag angegeben
                                    if (person.Einkommenssteuer != null && person.Einkommenssteuer.GrvVersorgungswerkBeitragJahr != null)
                                    {
                                        int AnzahlZahlweise = BT_DatenAllgemein.IntZahlweise(zw);
                                        // A declared annual scheme contribution replaces the
                                        // computation entirely. Basis, rate and employer amount
                                        // are cleared, and only the per-period employee amount
                                        // remains.
                                        Versorgungswerk.Bemessungsgroesse = null;
                                        Versorgungswerk.ANBeitragssatz = null;
                                        Versorgungswerk.ANBeitrag = Math.Round((decimal)person.Einkommenssteuer.GrvVersorgungswerkBeitragJahr / AnzahlZahlweise, 2, MidpointRounding.AwayFromZero);
                                        Versorgungswerk.AGBeitrag = null;
                                    }
                                    else
                                    {
                                        // Without a declared amount, the contribution is estimated
                                        // from the western pension ceiling and the full pension
                                        // rate, carried by the person alone.
                                        Versorgungswerk.Bemessungsgroesse = BT_SozVers.BbgRenteWest(monat, Jahr, zw);
                                        Versorgungswerk.ANBeitragssatz = BT_SozVers.BeitragssatzGrv(monat, Jahr);
                                        BT_SozVers.BelegeBeitrag(Versorgungswerk);
                                    }
                                }

                                // "sonstige" Selbständige
                                else
                                {
                                    // Other self-employed persons have neither pension nor
                                    // unemployment records, so stale ones from earlier runs are
                                    // removed.
                                    eintrag.LoescheSozialVersicherung(BT_ST_SozialversicherungArt.Rente, partner);
                                    eintrag.LoescheSozialVersicherung(BT_ST_SozialversicherungArt.Arbeitslos, partner);
                                }
                                // Sozialversicherungsrechnung für nicht erwerbstätige (im Ruhestand)
                                if (person.IstNichtErwerbstaetig() && !(person.Einkommen.Any()))
                                {
                                    // Persons not in employment and without income keep whatever
                                    // the pension block produced, but lose both ZALRORIX and care
                                    // entries. The rest of the year is then skipped.
                                    eintrag.LoescheSozialVersicherung(BT_ST_SozialversicherungArt.ZALRORIX, partner);
                                    eintrag.LoescheSozialVersicherung(BT_ST_SozialversicherungArt.Pflege, partner);
                                    continue;
                                }

                                // GesetzlichVersichert is a nullable flag compared with true, so
                                // null counts as not statutorily insured.
                                if (person.GesetzlicheKrankenversicherung != null && person.GesetzlicheKrankenversicherung.GesetzlichVersichert == true)
                                {
                                    BT_Sozialversicherung Ges_Kranken = eintrag.GetSozialVersicherung(BT_ST_SozialversicherungArt.ZALRORIX, partner) ??
                                                                    eintrag.NeueSozialVersicherung(BT_ST_SozialversicherungArt.ZALRORIX, partner);
                                    BT_Sozialversicherung Ges_Pflege = eintrag.GetSozialVersicherung(BT_ST_SozialversicherungArt.Pflege, partner) ??
                                                                   eintrag.NeueSozialVersicherung(BT_ST_SozialversicherungArt.Pflege, partner);
                                    // This ceiling caps the bases of both the ZALRORIX and care
                                    // records.
                                    decimal Bbg = BT_SozVers.BbgKV(monat, Jahr, zw);

                                    // Prüfung, ob Bruttoeinkommen bereits berechnet wurde
                                    if (BruttoJahr == null || SV_Pflichtig == null)
                                    {
                                        // Rest-Bruttogrenze berechnen
                                        SV_Pflichtig = person.CalcSozVersPflichtig(zw, Jahr, nettoVerlauf, TAA);

                                        // SV_Pflichtig is recomputed here when the pension block
                                        // did not run. The scaling differs from the pension block:
                                        // yearly keeps the full value, and monthly divides by 12,
                                        // rounding away from zero.
                                        if (BruttoJahr == null && SV_Pflichtig != null)
                                        {
                                            if (zw == BT_ST_Zahlungsweise.Jaehrlich_1)
                                                BruttoJahr = SV_Pflichtig;
                                            else if (zw == BT_ST_Zahlungsweise.Monatlich_8)
                                                BruttoJahr = Math.Round((decimal)SV_Pflichtig / 12, 2, MidpointRounding.AwayFromZero);
                                        }
                                        // --- BruttoMtlKorrektur
                                        if (person.GetSVBruttoMtlVorgabeArt() != BT_ST_NaeherungErfassung.ErfasstAlsSVPflichtig && 
                                            Jahr == startJahr && !nettoVerlauf.ProduktID.Any())
                                        {
                                            // Unlike the pension block, this write-back passes
                                            // SV_Pflichtig rather than BruttoJahr, under the same
                                            // three conditions.
                                            person.SetSVBruttoMtl(SV_Pflichtig);
                                        }
                                    }
                                    decimal BruttoValorisiert = (BruttoJahr ?? 0M) * 12M / BT_DatenAllgemein.IntZahlweise(zw);

                                    // Both records share the same basis, capped at the ceiling and
                                    // treated as 0 when no gross is known.
                                    Ges_Kranken.Bemessungsgroesse = Math.Min(Bbg, BruttoValorisiert);
                                    Ges_Pflege.Bemessungsgroesse = Math.Min(Bbg, BruttoValorisiert);

                                    // A positive SV_Pflichtig at or under the trainee or marginal
                                    // limit (whichever applies) is handled as exempt for the
                                    // employee. This case is skipped in class VI, and a value of 0
                                    // never qualifies.
                                    if (SV_Pflichtig > 0 && !LSKlasseVI &&
                                        ((Azubi && SV_Pflichtig <= BT_Steuergroessen.AzubiSozFreiGrenze(monat, Jahr, zw)) ||
                                         (!Azubi && SV_Pflichtig <= BT_Steuergroessen.GeringfuegigBeschaeftigtGrenze(monat, Jahr, zw))))
                                    {
                                        // Only the employer pays the mini-job rate, and care is 0
                                        // on both sides. `continue` skips the person-level rate
                                        // update, the additional contribution and the Gleitzone
                                        // step for this year.
                                        Ges_Kranken.ANBeitragssatz = 0;
                                        Ges_Kranken.AGBeitragssatz = BT_SozVers.BeitragssatzKVMiniJob(monat, Jahr);
                                        BT_SozVers.BelegeBeitrag(Ges_Kranken);

                                        Ges_Pflege.ANBeitragssatz = 0;
                                        Ges_Pflege.AGBeitragssatz = 0;
                                        BT_SozVers.BelegeBeitrag(Ges_Pflege);
                                        continue;
                                    }

                                    // --- Selbständige
                                    if (Selbststaendig)
                                    {
                                        // A self-employed person bears the full rate, taken with
                                        // the flag set to true, plus the special rate. The
                                        // employer side is 0.
                                        Ges_Kranken.AGBeitragssatz = 0;
                                        Ges_Kranken.ANBeitragssatz = BT_SozVers.BeitragssatzKV(monat, Jahr, true) + BT_SozVers.SonderBeitragssatzKV(monat, Jahr);
                                        
                                        Ges_Pflege.AGBeitragssatz = 0;
                                        // For care, the self-employed person pays both the
                                        // employee share and the state-specific employer share.
                                        // Sachsen_SC is used when no state is recorded.
                                        if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.Bundesland != null)
                                            Ges_Pflege.ANBeitragssatz = BT_SozVers.BeitragssatzPflegeAN(monat, Jahr, PartnerListe, partnerID) +
                                                                        BT_SozVers.BeitragssatzPflegeAG(monat, Jahr, (BT_ST_Bundesland)person.Berufstaetigkeit.Bundesland);
                                        else
                                            Ges_Pflege.ANBeitragssatz = BT_SozVers.BeitragssatzPflegeAN(monat, Jahr, PartnerListe, partnerID) +
                                                                        BT_SozVers.BeitragssatzPflegeAG(monat, Jahr, BT_ST_Bundesland.Sachsen_SC);
                                    }
                                    // --- Rest = Angestellte bzw. KVdR-Bezieher bzw. RUH
                                    else
                                    {
                                        // Everyone else splits the base rate in half. The employee
                                        // additionally pays the special rate on top of the
                                        // employer half.
                                        Ges_Kranken.AGBeitragssatz = BT_SozVers.BeitragssatzKV(monat, Jahr, false) / 2;
                                        Ges_Kranken.ANBeitragssatz = Ges_Kranken.AGBeitragssatz + BT_SozVers.SonderBeitragssatzKV(monat, Jahr);

                                        Ges_Pflege.ANBeitragssatz = BT_SozVers.BeitragssatzPflegeAN(monat, Jahr, PartnerListe, partnerID);
                                        if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.Bundesland != null)
                                            Ges_Pflege.AGBeitragssatz = BT_SozVers.BeitragssatzPflegeAG(monat, Jahr, (BT_ST_Bundesland)person.Berufstaetigkeit.Bundesland);
                                        else
                                            Ges_Pflege.AGBeitragssatz = BT_SozVers.BeitragssatzPflegeAG(monat, Jahr, BT_ST_Bundesland.Sachsen_SC);
                                    }
                                    
                                    // These person-level rates are overwritten every year, so the
                                    // last year that reaches here wins. They are taken before the
                                    // additional contribution is added.
                                    person.GesetzlicheKrankenversicherung.Beitragssatz = Ges_Kranken.AGBeitragssatz + Ges_Kranken.ANBeitragssatz;
                                    person.GesetzlicheKrankenversicherung.BeitragssatzPflege = Ges_Pflege.AGBeitragssatz + Ges_Pflege.ANBeitragssatz;

                                    // The additional contribution is added to the employee rate
                                    // only when given as a percentage or without a unit. It
                                    // applies only from the year threshold in the check onward.
                                    if (person.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag > 0 &&
                                        (person.GesetzlicheKrankenversicherung.ZusatzBeitragEinheit == null ||
                                         person.GesetzlicheKrankenversicherung.ZusatzBeitragEinheit == BT_ST_Berechnungseinheit.Prozent_10))
                                    {
                                        if (Jahr >= 2015)
                                        {
                                            Ges_Kranken.ANBeitragssatz = Ges_Kranken.ANBeitragssatz + (decimal)person.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag;
                                        }
                                    }

                                    // Für nicht-MiniJob unterhalb der Gleitzonengrenze zahlt der AN weniger, der AG mehr
                                    // Gleitzone für Azubis ausgeschlossen
                                    if (!LSKlasseVI && SV_Pflichtig <= BT_SozVers.GleitZonenGrenze(monat, Jahr, zw) && !Azubi)
                                    {
                                        BT_SozVers.ANSozVersBeitragGleitzone(Ges_Kranken, monat, Jahr, zw);
                                        BT_SozVers.ANSozVersBeitragGleitzone(Ges_Pflege, monat, Jahr, zw);
                                    }
                                    else
                                    {
                                        // - Fall: oberhalb der Gleitzone
                                        BT_SozVers.BelegeBeitrag(Ges_Kranken);
                                        BT_SozVers.BelegeBeitrag(Ges_Pflege);
                                    }
                                }

                                else
                                {
                                    // Persons who are not statutorily insured lose any ZALRORIX
                                    // and care records left from earlier runs.
                                    eintrag.LoescheSozialVersicherung(BT_ST_SozialversicherungArt.ZALRORIX, partner);
                                    eintrag.LoescheSozialVersicherung(BT_ST_SozialversicherungArt.Pflege, partner);
                                }
                            }   // Ende For
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged first. The person is then identified as
                            // customer, partner, or by raw ID in a second log line. `throw;`
                            // rethrows it with its original stack trace.
                            Log4BT.Fehler(BT_LogBereich.Steuer, ex);
                            StringBuilder sb = new StringBuilder();
                            if (person == Kunde)
                            {
                                sb.Append("Partner-ID -> Kunde \t");
                            }
                            else if (person == EhegatteBzwLebenspartner)
                            {
                                sb.Append("Partner-ID -> Partner \t");
                            }
                            else
                            {
                                sb.Append("Partner-ID: ").Append(partnerID).Append(" \t");
                            }
                            Log4BT.Fehler(BT_LogBereich.Steuer, sb.ToString());
                            throw;
                        }
                    }
                    break;
                default:
                    {
                        // Any payment mode other than yearly or monthly is rejected, even before
                        // the person is checked.
                        throw new ArgumentException("interner Fehler in CalcSozVers: Die Sozialversicherung kann nur monatlich oder jährlich berechnet werden", "Zahlweise");
                    }
            }
        }
        #endregion

        #region VorsorgePauschale

        // Vorsorgepauschale laut Steuerklasse und laut Jahr
        private static decimal vorsorgePauschaleAnno(BT_Person _kunde, BT_Verlaufseintrag _verlaufseintrag, int _monat, bool _istPartner)
        {
            // Returns the larger of the old-rule and new-rule allowance for one timeline year. It
            // returns 0 without an entry, without a year, or without a wage-tax class. _kunde and
            // its Einkommenssteuer are read without a null check, so callers must supply both.
            decimal Alt;
            decimal Neu;
            if (_verlaufseintrag == null || _verlaufseintrag.Jahr == null)
                return 0M;
            Alt = 0;
            Neu = 0;
            if ((_kunde.Einkommenssteuer.Lohnsteuerklasse != null))
            {
                // Up to the cutoff year in the check, classes V and VI get no allowance at all.
                // The new-rule value is not consulted for them.
                if (_verlaufseintrag.Jahr <= 2009 &&
                    (_kunde.Einkommenssteuer.Lohnsteuerklasse.Value == BT_ST_Lohnsteuerklasse.V ||
                    _kunde.Einkommenssteuer.Lohnsteuerklasse.Value == BT_ST_Lohnsteuerklasse.VI))
                {
                    return 0.0M;
                }
                // Class III is passed to the old-rule calculation as 2, and every other class as
                // 1.
                int steuerklasse = _kunde.Einkommenssteuer.Lohnsteuerklasse.Value == BT_ST_Lohnsteuerklasse.III ? 2 : 1;
                // The old rule is only evaluated up to the cutoff year, so later years compare the
                // new rule against 0.
                if (_verlaufseintrag.Jahr <= 2009)
                    Alt = BT_Steuergroessen.VorsorgePauschaleAltAnno(_kunde, steuerklasse, _verlaufseintrag);
                Neu = BT_Steuergroessen.VorsorgePauschaleNeuAnno(_kunde, _verlaufseintrag, _monat, _istPartner);

            }
            // For example, an old-rule value of 1500 and a new-rule value of 1800 return 1800.
            // With no wage-tax class, both stay 0 and the result is 0.
            return Math.Max(Alt, Neu);
        }
        #endregion
    }
}
