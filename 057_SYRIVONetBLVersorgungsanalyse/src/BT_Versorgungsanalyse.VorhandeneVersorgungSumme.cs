/*
 * Rebuilds a partner's summed provision per provision type and then derives net values for those
 * sums through a tax and social-insurance calculation. SetVorhandeneVersorgungSumme first pulls
 * existing life and accident contracts into the partner's analysis data and removes sum objects
 * from an earlier run. It then walks the remaining building blocks: accident blocks are added up
 * directly into sum objects by SetzeUnfallBaustein, while the others are weighted and booked into
 * a local list of type and amount pairs, redirected by the customer's BU provision preference.
 * Benefits of other contracts, monthly private care and sick-pay amounts and the new pensions are
 * appended to that list, each entry is stored as a sum, and tax, social contributions and net sums
 * are computed. The two Loesche calls at the end pair with the two calls made before the loop.
 */
namespace SYRIVO.Net.BL.Versorgungsanalyse
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.BL.VersorgungBasis;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.Global.Logging;

    /// <summary>
    /// Die Klasse BT_Versorgungsanalyse.
    /// </summary>
    public partial class BT_Versorgungsanalyse : BT_VersorgungBasis
    {
        /// <summary>
        /// Berechnet die vorhandene Versorgung des Partners
        /// </summary>
        /// <param name="person">
        /// Der Partner.
        /// </param>
        /// <param name="neueRenten">
        /// Die neue Rente
        /// </param>
        /// <param name="grvRenteAufUndAbwerten">
        /// Sollen die GRV-Renten auf- oder abgewertet werden
        /// </param>
        public void SetVorhandeneVersorgungSumme(BT_Person person, List<BT_VorhandenerVersorgungsbaustein> neueRenten, bool grvRenteAufUndAbwerten)
        {
            // A null person is rejected before anything else, because every later step reads and
            // writes the analysis data held by the person.
            if (person == null)
            {
                throw new NullReferenceException("keine Person vorhanden -> keine Berechnung der Summe der vorhandenen Versorgungen möglich");
            }

            var analysePartnerDaten = person.GetAnalysePartnerDaten();

            // Missing analysis data is created and attached to the person, so the sum objects
            // added later always have a container.
            if (analysePartnerDaten == null)
            {
                analysePartnerDaten = new BT_AnalysePartnerDaten();
                person.SetAnalysePartnerDaten(analysePartnerDaten);
            }

            // A list of pairs rather than a dictionary; the code below only appends to it through
            // AddRentenWert and reads each entry in order at the end.
            List<KeyValuePair<BT_ST_Versorgungsart, decimal>> rentenWert = new List<KeyValuePair<BT_ST_Versorgungsart, decimal>>();
            // Both values are filled by reference through AddGewichteteAltersRente and are passed
            // on only for the Alter entry in SetVersorgungsSumme.
            decimal? vorhandenesGRVEndalter = null;
            decimal? vorhandeneSummeGRVGesamt = null;
            // Both rates stay null unless the inflation setting is exactly true, and are passed as
            // null into every weighting call otherwise.
            decimal? inflationDouble = null;
            decimal? steigerungGrv = null;
            // The retirement date is computed once and shared by every weighting call for existing
            // and new pensions.
            DateTime terminAltersrente = person.GetTerminAltersrente();

            if (this.Voreinstellungsdaten.Inflationsbetrachtung == true)
            {
                ////es wird eine Inflationsrate angesetzt
                inflationDouble = analysePartnerDaten.Inflationsrate;
                steigerungGrv = analysePartnerDaten.SteigerungGrv;
            }

            // Runs before the loop so that whatever these calls contribute is already present when
            // VorhandeneVersorgung is filtered and iterated.
            this.VorhandeneVersorgungAusBestehendenLebenVertraegen(person);
            this.VorhandeneVersorgungAusBestehendenUnfallVertraegen(person);

            // The lock covers both the removal of old sums and the whole loop over the building
            // blocks.
            lock (analysePartnerDaten.VorhandeneVersorgung)
            {
                ////entferne eine vorhandene Versorgungs-Summen, diese werden neu berechnet.
                foreach (var item in analysePartnerDaten.VorhandeneVersorgung.OfType<BT_VersorgungsSumme>().ToList())
                {
                    analysePartnerDaten.VorhandeneVersorgung.Remove(item);
                }

                // A separate copy is needed because SetzeUnfallBaustein adds new sum objects to
                // VorhandeneVersorgung during the loop; those must not be iterated themselves.
                var vorhandeneVersorgungsBausteineOhneSumme = analysePartnerDaten.VorhandeneVersorgung.Where(prop => !(prop is BT_VersorgungsSumme)).ToList();

                foreach (var versorgung in vorhandeneVersorgungsBausteineOhneSumme)
                {
                    try
                    {
                        // Accident blocks never enter rentenWert, so they get no weighting and no
                        // tax or social-insurance step; their sum is set directly.
                        if (versorgung is BT_VorhandenerVersorgungsbaustein && versorgung.IstUnfallBaustein())
                        {
                            SetzeUnfallBaustein(analysePartnerDaten, versorgung);
                        }
                        else
                        {
                            ////sollte ein ArtID vorhanden sein als auch eine Wert.
                            if (versorgung.ArtID != null)
                            {
                                if (versorgung.Wert != null)
                                {
                                    // Weighting happens for every typed, valued block before the
                                    // BU preference decides under which type the raw value is
                                    // booked.
                                    AddGewichteteAltersRente(versorgung, inflationDouble, steigerungGrv, terminAltersrente, ref vorhandenesGRVEndalter, ref vorhandeneSummeGRVGesamt, rentenWert, grvRenteAufUndAbwerten);

                                    ////vom Kunden vorgegebene Art bei der BU-Vorsorge soll erfüllt werden
                                    if (analysePartnerDaten.BUVorsorgeartVorgabe != null)
                                    {
                                        // Every case ends in continue, so the generic booking
                                        // after the switch is reached only when no preference is
                                        // set or the preference matches none of the cases.
                                        switch ((BT_ST_BUVorsorgeart)analysePartnerDaten.BUVorsorgeartVorgabe)
                                        {
                                            // Example: with preference Nein, a BU block that is
                                            // not public-service supplementary provision is booked
                                            // under SonstigeZusatzVersorgung; a public-service one
                                            // stays under Berufsunfaehigkeit; a block of any other
                                            // type is booked under its own type.
                                            case BT_ST_BUVorsorgeart.Nein:
                                            case BT_ST_BUVorsorgeart.Invaliditaet:
                                                  ////wenn der vorgegebene Vorsorge-Typ nicht gewünscht ist, dann wird der Baustein der "sonstigen" gut geschrieben.
                                                  ////Ausnahme gilt, wenn sich der Vorhandene Versorgungsbaustein auf BU bezieht und eine "Zusatzversorgung des Öffentlichen Dienstes" ist.
                                                  ////In dem Fall soll die BU reduziert werden und die Zusatzversorgung berücksichtigt werden
                                                if (versorgung is BT_VorhandenerVersorgungsbaustein && versorgung.ArtID == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                                                {
                                                    if (!this.IstZusatzversorgungOed(versorgung))
                                                    {
                                                        AddRentenWert(versorgung.Wert.Value, rentenWert, BT_ST_Versorgungsart.SonstigeZusatzVersorgung);
                                                        continue;
                                                    }

                                                    AddRentenWert(versorgung.Wert.Value, rentenWert, BT_ST_Versorgungsart.Berufsunfaehigkeit);
                                                    continue;
                                                }

                                                ////vorhandene Versorgung wird abgezogen
                                                AddRentenWert(versorgung.Wert.Value, rentenWert, versorgung.ArtID.Value);
                                                continue;
                                            // With this preference, statutory or supplementary
                                            // blocks of type SonstigeZusatzVersorgung or
                                            // Berufsunfaehigkeit are dropped entirely; every other
                                            // block is booked under its own type.
                                            case BT_ST_BUVorsorgeart.GesetzlichOderZusatz:
                                                if (this.IstGesetzlichOderZusatzversorgung(versorgung))
                                                {
                                                    if (versorgung.ArtID == BT_ST_Versorgungsart.SonstigeZusatzVersorgung)
                                                    {
                                                              ////vorhandene Gesetzliche oder Zusatzversorgung wird nicht berechnet.
                                                        continue;
                                                    }

                                                    if (versorgung.ArtID == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                                                    {
                                                              ////vorhandene Gesetzliche oder Zusatzversorgung wird nicht berechnet.
                                                        continue;
                                                    }
                                                }

                                                ////vorhandene Versorgung wird abgezogen
                                                AddRentenWert(versorgung.Wert.Value, rentenWert, versorgung.ArtID.Value);
                                                continue;
                                        }
                                    }
                              
                                    ////gesetzliche Rente wird berücksichtigt
                                    ////vorhandene Versorgung wird abgezogen
                                    AddRentenWert(versorgung.Wert.Value, rentenWert, versorgung.ArtID.Value);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and rethrown with throw; keeping the stack
                        // trace, so one failing block aborts the whole method and the lock is
                        // released.
                        if (ex != null)
                        {
                            Log4BT.Fehler(BT_LogBereich.VersorgungsAnalyse, ex, "Fehler in SetVorhandeneVersorgungSumme().");
                        }

                        throw;
                    }
                }
            }

            // Runs outside the lock; every benefit of the other contracts is booked under its own
            // type without weighting or BU preference.
            foreach (var versorgung in analysePartnerDaten.BestehenderVertrag.OfType<BT_SonstigerVertrag>().SelectMany(prop => prop.Leistung))
            {
                ////Renten aus vorhanden Sonstigen Versicherungen, die noch nicht einer Analyse zugeordnet sind
                AddRentenWert(versorgung.Wert.Value, rentenWert, versorgung.ArtID.Value);
            }

            ////nicht von außen eingebundene Daten berechnen
            decimal pflegeSummeProMonat = analysePartnerDaten.GetPrivatPflegeProMonat();
            // Only positive amounts create an entry; a zero result adds nothing for care, and the
            // same holds for sick pay below.
            if (pflegeSummeProMonat > decimal.Zero)
            {
                AddRentenWert(pflegeSummeProMonat, rentenWert, BT_ST_Versorgungsart.Pflege);
            }

            decimal kranktenTaggeldSummeProMonat = analysePartnerDaten.GetPrivatKrankenTagegeldProMonat();
            if (kranktenTaggeldSummeProMonat > decimal.Zero)
            {
                AddRentenWert(kranktenTaggeldSummeProMonat, rentenWert, BT_ST_Versorgungsart.Krankentagegeld);
            }

            // Monthly is the default. Example: three new pensions with two lump-sum ones stay
            // monthly; only when the list is non-empty and all three are lump-sum does it switch.
            // An empty list keeps monthly.
            var gewuenschteZahlweise = BT_ST_Zahlungsweise.Monatlich_8;

            if (neueRenten != null)
            {
                if (neueRenten.Any())
                {
                    if (neueRenten.Count == neueRenten.Where(prop => prop.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6).Count())
                    {
                        gewuenschteZahlweise = BT_ST_Zahlungsweise.Einmalig_6;
                    }
                }

                // Accident blocks are removed from the caller's own list, so the caller and the
                // tax calls below, which receive neueRenten, see it without them.
                foreach (var unfallRente in neueRenten.Where(prop => prop.IstUnfallBaustein()).ToList())
                {
                    neueRenten.Remove(unfallRente);
                }

                foreach (var neueRente in neueRenten.Where(prop => !prop.IstUnfallBaustein()))
                {
                    // A missing type is booked under Alter, but weighting needs a set type.
                    // Example: ArtID null gives versorgungsTyp Alter, the comparison null == Alter
                    // is false, so no weighting and the value is booked under Alter.
                    BT_ST_Versorgungsart versorgungsTyp = neueRente.ArtID ?? BT_ST_Versorgungsart.Alter;

                   ////neue Rente selbst
                    if (neueRente.ArtID == versorgungsTyp)
                    {
                        ////Rente wird nur gewichtet, wenn eine Art vorhanden ist
                        AddGewichteteAltersRente(neueRente, inflationDouble, steigerungGrv, terminAltersrente, ref vorhandenesGRVEndalter, ref vorhandeneSummeGRVGesamt, rentenWert, grvRenteAufUndAbwerten);
                    }

                    AddRentenWert(neueRente.Wert.Value, rentenWert, versorgungsTyp);
                }
            }

            // One pass per collected entry: store the gross sum, then compute tax and social
            // contributions and set the net sum.
            foreach (var rente in rentenWert)
            {
                lock (analysePartnerDaten.VorhandeneVersorgung)
                {
                    // A fresh tax calculator is built on this.Daten for each entry.
                    BT_SteuerRechner steuerRechner = new BT_SteuerRechner(this.Daten);

                    // Only the Alter entry receives the GRV end age and GRV total gathered during
                    // weighting; every other type gets null for both.
                    if (rente.Key == BT_ST_Versorgungsart.Alter)
                    {
                        ////bei GRV wird die tatsächliche Steigerung verwendet
                        SetVersorgungsSumme(person, rente.Key, rente.Value, vorhandenesGRVEndalter, vorhandeneSummeGRVGesamt, gewuenschteZahlweise);
                    }
                    else
                    {
                        ////Grv wird nicht gesetzt, da Summe für alle Werte verwendet wird.
                        SetVersorgungsSumme(person, rente.Key, rente.Value, null, null, gewuenschteZahlweise);
                    }

                    // An Alter entry without a birth date skips this block and falls through to
                    // the general branch below, which uses the tax date from GetSteuerTermin.
                    if (rente.Key == BT_ST_Versorgungsart.Alter)
                    {
                        if (person.Geburtsdatum_DateTime != null)
                        {
                            DateTime altersGrenze;

                            // The start date comes from the statutory start for the birth date
                            // when the preference is GrvRegelalter, otherwise from the desired
                            // start date; with neither, the method throws.
                            if (analysePartnerDaten.GewuenschterRentenbeginnVorgabe == BT_ST_RentenBeginn.GrvRegelalter)
                            {
                                ////wenn Rentenbeginn Vorgabe=Gesetzlich, wird der gesetzliche Rentenbeginn verwendet für die Berechnung
                                altersGrenze = BT_SozVers.GesetzlicherRentenBeginn(person.Geburtsdatum_DateTime.Value);
                            }
                            else
                            {
                                if (analysePartnerDaten.GewuenschterRentenbeginn_DateTime != null)
                                {
                                    ////ansonsten wird RentenbeginnVorgabe verwendet wenn sie vorhanden
                                    altersGrenze = analysePartnerDaten.GewuenschterRentenbeginn_DateTime.Value;
                                }
                                else
                                {
                                    throw new NullReferenceException("SetVorhandeneVersorgungSumme benötigt gültiges Renten-Beginn-Datum");
                                }
                            }

                            // The condition reads the rates in the analysis data, not the
                            // inflation setting, so three passes run whenever either rate is set.
                            // Each pass computes tax and social contributions before the net sum,
                            // which follows them.
                            if (analysePartnerDaten.Inflationsrate != null || analysePartnerDaten.SteigerungGrv != null)
                            {
                                ////Steuer als auch SozVers sollen für Grv , die tatsächliche Steigerung verwenden
                                ////gewichtet---------------------------------------------------------------------------------
                                steuerRechner.SteuerAufVersorgung(altersGrenze, person.PartnerID, BT_ST_Versorgungsart.Alter, neueRenten, BT_GewichteterWert.Heute);
                                steuerRechner.SozVersAufVersorgung(altersGrenze, person.PartnerID, BT_ST_Versorgungsart.Alter, neueRenten, BT_GewichteterWert.Heute);
                                this.SetNettoVersorgungsSumme(person, rente.Key, BT_GewichteterWert.Heute);

                                ////nicht gewichtet-------------------------------------------------------------------------------
                                steuerRechner.SteuerAufVersorgung(altersGrenze, person.PartnerID, BT_ST_Versorgungsart.Alter, neueRenten, BT_GewichteterWert.Ohne);
                                steuerRechner.SozVersAufVersorgung(altersGrenze, person.PartnerID, BT_ST_Versorgungsart.Alter, neueRenten, BT_GewichteterWert.Ohne);
                                this.SetNettoVersorgungsSumme(person, rente.Key, BT_GewichteterWert.Ohne);               

                                ////gewichtet nach Berechnungsmethode 2---------------------------------------------------------------------------------
                                steuerRechner.SteuerAufVersorgung(altersGrenze, person.PartnerID, BT_ST_Versorgungsart.Alter, neueRenten, BT_GewichteterWert.Rentenbeginn);
                                steuerRechner.SozVersAufVersorgung(altersGrenze, person.PartnerID, BT_ST_Versorgungsart.Alter, neueRenten, BT_GewichteterWert.Rentenbeginn);
                                this.SetNettoVersorgungsSumme(person, rente.Key, BT_GewichteterWert.Rentenbeginn);
                            }
                            else
                            {
                                ////es gibt keine Inflation. Die Steuer und SozVers werden normal aufgenommen
                                steuerRechner.SteuerAufVersorgung(altersGrenze, person.PartnerID, BT_ST_Versorgungsart.Alter, neueRenten, BT_GewichteterWert.Heute);
                                steuerRechner.SozVersAufVersorgung(altersGrenze, person.PartnerID, BT_ST_Versorgungsart.Alter, neueRenten, BT_GewichteterWert.Heute);
                                this.SetNettoVersorgungsSumme(person, rente.Key, BT_GewichteterWert.Heute);
                            }

                            // Skips the general branch so that an Alter entry is not taxed a
                            // second time.
                            continue;
                        }
                    }

                    // Entries of type Tod keep only their gross sum; no tax, social-insurance or
                    // net step runs for them.
                    if (rente.Key != BT_ST_Versorgungsart.Tod)
                    {
                        // Every type other than Alter and Tod uses the tax date derived from the
                        // person and only the Heute weighting.
                        DateTime steuerUndSozVersNiveau = BT_DMErweiterungen.GetSteuerTermin(person);

                        steuerRechner.SteuerAufVersorgung(steuerUndSozVersNiveau, person.PartnerID, rente.Key, neueRenten, BT_GewichteterWert.Heute);
                        steuerRechner.SozVersAufVersorgung(steuerUndSozVersNiveau, person.PartnerID, rente.Key, neueRenten, BT_GewichteterWert.Heute);
                        this.SetNettoVersorgungsSumme(person, rente.Key, BT_GewichteterWert.Heute);
                    }
                }
            }

            ////Vorhandene Versorgung aus DM wird für diese Analyse gelöscht
            LoescheVorhandeneVersorgungAusBestehendenVertraegen(person);
            // Reached only when nothing threw earlier; pairs with the two calls made before the
            // building-block loop.
            LoescheVorhandeneUnfallVersorgungAusUnfallVertraegen(person);
        }

        /// <summary>
        /// Setzt den Unfall-Baustein
        /// </summary>
        /// <param name="analysePartnerDaten">
        /// The analyse Partner Daten.
        /// </param>
        /// <param name="versorgung">
        /// The versorgung.
        /// </param>
        private static void SetzeUnfallBaustein(BT_AnalysePartnerDaten analysePartnerDaten, BT_Versorgungsbaustein versorgung)
        {
            // Reuses a sum with the same type and payout mode; since the caller removed all old
            // sums first, a match can only come from an earlier accident block in the same pass.
            var eigeneDaten = analysePartnerDaten.VorhandeneVersorgung.OfType<BT_VersorgungsSumme>().FirstOrDefault(x => x.ArtID == versorgung.ArtID && x.Auszahlungsweise == versorgung.Auszahlungsweise);

            if (eigeneDaten == null)
            {
                ////eigenes Objekt erzeugen                       
                eigeneDaten = new BT_VersorgungsSumme();
                analysePartnerDaten.VorhandeneVersorgung.Add(eigeneDaten);
            }

            eigeneDaten.ArtID = versorgung.ArtID;
            eigeneDaten.Auszahlungsweise = versorgung.Auszahlungsweise;
            eigeneDaten.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
            // Example: blocks of 100, null and 50 with the same type and payout give 100, then 100
            // plus 0, then 150. A null first value leaves Wert null until a later block supplies
            // one.
            eigeneDaten.Wert = eigeneDaten.Wert == null ? versorgung.Wert : eigeneDaten.Wert + (versorgung.Wert ?? decimal.Zero);
            // Net equals gross for accident sums, because these never go through the tax and
            // social-insurance steps.
            eigeneDaten.NettoWert = eigeneDaten.Wert;
        }
    }
}
