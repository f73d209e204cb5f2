/*
 * Validates a captured insurance product in two passes and records every finding as a message,
 * either through MeldungHinzufuegen or by adding directly to the shared Meldungen list.
 * PruefeErfassungAufNichtkorrigierbareFehler checks the product, main insurance, insured and
 * co-insured persons, entry age, occupation and many add-on rules, and stops at the first failure
 * among its early checks. PruefeErfassungAufKorrigierbareFehler checks end age and term, dynamics,
 * guarantee time, premium term, waiting periods and BUZ values. Both passes use KompassProdukt
 * when IstBUkompass is set and LebenProdukt otherwise, and most checks are helper objects built
 * from that product plus TarifBegrenzungen, AktuellerBenutzer, PartnerListe and GetModul(TAA).
 * PruefeAlleBuzEndalter resolves each BUZ's insured person in PersonenListe and throws when none
 * is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.MatheFunktionen;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_LebenBasis = SYRIVO.Net.BL.LebenBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.Leben
{
    public partial class BT_Leben : BT_LebenBasis.BT_LebenBasis, IBT_BiproLebenWebservice
    {
        #region PruefeErfassung

        /// <summary>
        /// Runs the blocking checks in a fixed order. Up to the adult policyholder check, the first
        /// failure adds one message and returns, so later checks can assume a product, a main
        /// insurance, an insured person and, where required, a co-insured person with birth dates.
        /// After that point, most checks only add messages and continue. The exception is the SGU
        /// check combined with premium waiver, which returns and skips every step after it.
        /// </summary>
        public void PruefeErfassungAufNichtkorrigierbareFehler()
        {
            BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;

            // The product is chosen here and again in PruefeErfassungAufKorrigierbareFehler, so
            // both passes look at the same product.
            BT_Produkt lebenProdukt = IstBUkompass ? KompassProdukt : LebenProdukt;

            if (lebenProdukt == null)
            {
                MeldungHinzufuegen(meldungsFactory.GetMeldungsfehlerFuerPruefeErfassung("Bitte LebenProdukt erfassen."));
                return;
            }

            BT_Elementarprodukt hv = lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                MeldungHinzufuegen(meldungsFactory.GetMeldungsfehlerFuerPruefeErfassung("Bitte Hauptversicherung erfassen."));
                return;
            }

            // mvPerson may be null when no co-insured person is captured. The later checks that
            // take mvPerson (occupation, refusal list, occupational status, SH check, surplus use)
            // receive that null.
            BT_Person vpPerson = hv.GetVersichertePerson(PartnerListe);
            BT_Person mvPerson = hv.GetMitVersichertePerson(PartnerListe);

            if (vpPerson == null)
            {
                MeldungHinzufuegen(meldungsFactory.GetMeldungsfehlerFuerPruefeErfassung("Versicherte Person ist nicht vorhanden."));
                return;
            }

            // A missing birth date is accepted only for a capitalisation tariff
            // (IstKapitalisierungstarif).
            if (vpPerson.Geburtsdatum_DateTime.IsNotSet() && !IstKapitalisierungstarif)
            {
                MeldungHinzufuegen(meldungsFactory.GetMeldungsfehlerFuerPruefeErfassung("Versicherte Person: Geburtsdatum nicht erfasst."));
                return;
            }

            // A missing co-insured person is an error only when the main insurance is a
            // single-provider junior protection letter or includes a survivor's pension.
            // Otherwise, the check continues with mvPerson null.
            if (mvPerson == null)
            {
                if (hv.IstJuniorSchutzBriefEinVersorger() || hv.HatHinterbliebenenrente())
                {
                    MeldungHinzufuegen(meldungsFactory.GetMeldungsfehlerFuerPruefeErfassung("Mitversicherte Person ist nicht vorhanden."));
                    return;
                }
            }

            // When a co-insured person is present, a birth date is always required, with no
            // exception for capitalisation tariffs.
            if (mvPerson != null && mvPerson.Geburtsdatum_DateTime.IsNotSet())
            {
                MeldungHinzufuegen(meldungsFactory.GetMeldungsfehlerFuerPruefeErfassung("Mitversicherte Person: Geburtsdatum nicht erfasst."));
                return;
            }

            // Sex is required only when hv.IstBisex() reports true.
            if (hv.IstBisex() && vpPerson.Geschlecht.IsNotSet())
            {
                MeldungHinzufuegen(meldungsFactory.GetMeldungsfehlerFuerPruefeErfassung("Versicherte Person: Geschlecht nicht erfasst."));
                return;
            }

            // The entry-age checker is created here but used only after the burial-provision and
            // insurance-start checks, so those two can end the method first.
            IBT_LebenPruefung lebenPruefung = new BT_LebenBasis.BT_EintrittsalterHV(lebenProdukt,
                                                                                    TarifBegrenzungen,
                                                                                    AktuellerBenutzer,
                                                                                    PartnerListe,
                                                                                    GetModul(TAA));

            // GesetzlichBetreut is a nullable flag: null and false both let the burial-provision
            // case pass, and only an explicit true blocks it.
            if (hv.IstBestattungsvorsorge() && vpPerson.GesetzlichBetreut != null && vpPerson.GesetzlichBetreut == true)
            {
                MeldungHinzufuegen(meldungsFactory.GetMeldungsfehlerFuerPruefeErfassung("Betreute VP werden nicht versichert."));
                return;
            }

            // The insurance start is checked before the entry age, so a faulty start date is
            // reported instead of an age error derived from it.
            IBT_Meldung fehlerVersicherungsbeginn = PruefeVersicherungsbeginn(lebenProdukt);

            if (fehlerVersicherungsbeginn != null)
            {
                MeldungHinzufuegen(fehlerVersicherungsbeginn);
                return;
            }

            IBT_Meldung fehlerEintrittsalterHV = lebenPruefung.PruefeEintrittsalter();

            if (fehlerEintrittsalterHV != null)
            {
                MeldungHinzufuegen(fehlerEintrittsalterHV);
                return;
            }

            // A directly entered occupation group is blocked unless the current user is allowed
            // direct entry. In that case the group has to come from BG scoring.
            if (BT_LebenBasis.BT_ErmittlungsartBerufsgruppeInfo.IstDirektErmittelt(lebenProdukt) &&
                BT_LebenBasis.BT_ErmittlungsartBerufsgruppeInfo.IstDirekterfassungErlaubt(AktuellerBenutzer) == false)
            {
                MeldungHinzufuegen(meldungsFactory.GetMeldungsfehlerFuerPruefeErfassung("Die Berufsgruppe muss über das BG-Scoring ermittelt werden."));
                return;
            }

            // Directly determined products check the occupation group for the insured person only.
            // All other products check the occupation of both the insured and the co-insured
            // person, insured first.
            if (BT_LebenBasis.BT_ErmittlungsartBerufsgruppeInfo.IstDirektErmittelt(lebenProdukt))
            {
                IBT_Meldung meldung = BT_LebenBasis.BT_BerufsgruppeInfo.PruefeBerufsgruppeDirekterfassung(vpPerson, lebenProdukt, AktuellerBenutzer);

                if (meldung != null)
                {
                    MeldungHinzufuegen(meldung);
                    return;
                }
            }
            else
            {
                IBT_Meldung fehlerBerufVP = BT_LebenBasis.BT_LebenBerufe.PruefeBeruf(vpPerson);

                if (fehlerBerufVP != null)
                {
                    MeldungHinzufuegen(fehlerBerufVP);
                    return;
                }
                IBT_Meldung fehlerBerufMVP = BT_LebenBasis.BT_LebenBerufe.PruefeBeruf(mvPerson);

                if (fehlerBerufMVP != null)
                {
                    MeldungHinzufuegen(fehlerBerufMVP);
                    return;
                }
            }

            // The refusal-list check runs for both persons in turn and ends at the first message
            // found.
            IBT_Meldung fehlerBerufAblehnerVP = PruefeBerufAblehner(vpPerson, hv);

            if (fehlerBerufAblehnerVP != null)
            {
                MeldungHinzufuegen(fehlerBerufAblehnerVP);
                return;
            }

            IBT_Meldung fehlerBerufAblehnerMVP = PruefeBerufAblehner(mvPerson, hv);

            if (fehlerBerufAblehnerMVP != null)
            {
                MeldungHinzufuegen(fehlerBerufAblehnerMVP);
                return;
            }

            IBT_Meldung fehlerBerufSGUErlaubt = PruefeBerufBeiSGUErlaubt(vpPerson, hv);
            if (fehlerBerufSGUErlaubt != null)
            {
                MeldungHinzufuegen(fehlerBerufSGUErlaubt);
                return;
            }

            IBT_Meldung fehlerBerufAblehnerZV = PruefeBerufAblehnerZV(vpPerson, lebenProdukt);

            if (fehlerBerufAblehnerZV != null)
            {
                MeldungHinzufuegen(fehlerBerufAblehnerZV);
                return;
            }

            // This check adds an error without returning. It uses a fresh entry-age checker built
            // with the same arguments as lebenPruefung. The rule is a strict greater-than: a child
            // entry age of 16 fails and 15 passes.
            if (lebenProdukt.IstBieneMaja() && TAA.HatUnfallZusatzVersicherung())
            {
                if (new BT_LebenBasis.BT_EintrittsalterHV(lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA)).EintrittsalterKind > 15)
                {
                    MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, BT_LebenBasis.Properties.Resources.FehlerMaxEintrittsalterUnfallSchutzBieneMaja));
                }
            }

            // This adds only a Hinweis (notice), not an error, and the method continues.
            if (lebenProdukt.IstBieneMaja() && lebenProdukt.IstNbl() && !hv.IstJuniorSchutzBriefEinVersorger())
            {
                MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.MaxEintrittsalterVpUntenZusammengestelltNichtBeachtet, BT_LebenBasis.Properties.Resources.FehlerNurNLV));
            }

            // These three checks are mutually exclusive by their null tests: missing
            // BieneMajaDaten, a missing transition age, or range checks on a present transition
            // age. Each adds an error without returning.
            if (hv.IstJuniorSchutzBriefEinVersorger())
            {
                if (lebenProdukt.BieneMajaDaten == null)
                {
                    MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "PruefeErfassung: BieneMajaDaten im Lebenprodukt nicht bestückt."));
                }

                if (lebenProdukt.BieneMajaDaten != null && lebenProdukt.BieneMajaDaten.UebergangsalterKind == null)
                {
                    MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "PruefeErfassung: Übergangsalter des Kindes im Lebenprodukt nicht bestückt."));
                }

                if (lebenProdukt.BieneMajaDaten != null && lebenProdukt.BieneMajaDaten.UebergangsalterKind != null)
                {
                    // This comparison uses nullable values. If hv.Endalter is null, the comparison
                    // is false and no message is added. Example: transition age 25 with end age 20
                    // gives an error.
                    if (lebenProdukt.BieneMajaDaten.UebergangsalterKind > hv.Endalter)
                    {
                        MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.MaxEintrittsalterVpUntenZusammengestelltNichtBeachtet, BT_LebenBasis.Properties.Resources.FehlerVersorgungsphaseZuHoch));
                    }
                    // Both durations are nullable ints. If either is null, the greater-than
                    // comparison is false and no message is added. Example: supply phase 10 years
                    // with a premium term of 8 gives an error, while 8 against 8 passes.
                    int? beitragszahlungsdauer = hv.GetBeitragszahlungsdauerInJahren();
                    int? dauerVersorgungsphase = lebenProdukt.DauerVersorgungsphase(PartnerListe);
                    if (hv.IstJuniorSchutzBriefEinVersorger())
                        if (dauerVersorgungsphase > beitragszahlungsdauer)
                        {
                            MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.MaxEintrittsalterVpUntenZusammengestelltNichtBeachtet, "Die Versorgungsdauer darf nicht größer als die Beitragszahlungsdauer sein."));
                        }
                }
            }

            // The adult-policyholder check applies only to web-service calls for non-bAV products.
            // It is the last check in this method that returns early on a plain failure.
            if (IstWebservice && !lebenProdukt.IstBav())
            {
                IBT_Meldung fehlerVnVolljaehrig = PruefeVnVolljaehrig();

                if (fehlerVnVolljaehrig != null)
                {
                    MeldungHinzufuegen(fehlerVnVolljaehrig);
                    return;
                }
            }

            // From here on, findings accumulate so that one call can report several problems at
            // once.
            PruefeNikotinkonsum(hv, vpPerson, mvPerson);

            IEnumerable<IBT_Meldung> meldungenVorgabe = PruefeVorgabe(lebenProdukt);

            // Count() enumerates the result once before the messages are appended. These messages
            // go straight into Meldungen rather than through MeldungHinzufuegen.
            if (meldungenVorgabe.Count() > 0)
            {
                Meldungen.AddRange(meldungenVorgabe);
            }

            // The occupation and scoring checks below run only when the main insurance itself is a
            // BT_ArbeitskraftAbsicherung. For any other main insurance type, buz is null and both
            // checks are skipped.
            BT_ArbeitskraftAbsicherung buz = hv as BT_ArbeitskraftAbsicherung;

            if (buz != null)
            {
                PruefeBuzBerufErlaubt(buz, vpPerson);

                // Scoring answers are demanded only when IstScoringNotwendig reports that scoring
                // applies to this person and main insurance.
                if (IstScoringNotwendig(vpPerson, hv))
                {
                    PruefeScoringFragenBeantwortet(hv, vpPerson);
                }
            }

            PruefeBuz(lebenProdukt);

            BT_ZVS_Ubuz_UR zvsUbuzUr = new BT_ZVS_Ubuz_UR(lebenProdukt,
                                                          TarifBegrenzungen,
                                                          AktuellerBenutzer,
                                                          PartnerListe,
                                                          GetModul(TAA));

            // IstBUkompass is passed on, so the UBUZ/UR check knows which product source is in
            // use.
            MeldungHinzufuegen(zvsUbuzUr.PruefeUBuzUR(IstBUkompass));

            BT_ZVS_BazB zvsBazB = new BT_ZVS_BazB(lebenProdukt,
                                                  TarifBegrenzungen,
                                                  AktuellerBenutzer,
                                                  PartnerListe,
                                                  GetModul(TAA));

            MeldungHinzufuegen(zvsBazB.PruefeBaz());

            // This is the only early return after the adult check. It skips the surplus, top-up,
            // PAD, portfolio, ID, risk group, payment mode, tariff generation and
            // KorrigiereZVSUnfallBeginn steps.
            if (hv.IstSgu() && lebenProdukt.hatBeitragsbefreiung())
            {
                MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.MaxEintrittsalterVpUntenZusammengestelltNichtBeachtet,
                    "Beitragsbefreiung ist zu SGU nicht erlaubt!"));
                return;
            }

            // The surplus-use checks apply only to web-service calls. The add-on check runs
            // separately for the insured and the co-insured person.
            if (IstWebservice)
            {
                PruefeHvUeberschuss(lebenProdukt, TAA, IstSerienangebotBAV, IstRentenkompass, AnalysePartnerDatenKunde);

                IBT_Meldung melungVp = PruefeZvsUeberschussverwendung(lebenProdukt, vpPerson, AktuellerBenutzer, TAA);
                MeldungHinzufuegen(melungVp);

                IBT_Meldung melungMvp = PruefeZvsUeberschussverwendung(lebenProdukt, mvPerson, AktuellerBenutzer, TAA);
                MeldungHinzufuegen(melungMvp);
            }

            // The top-up checker receives the shared Meldungen list itself instead of returning a
            // message.
            BT_ZuzahlungenLeben zuzahlungen = new BT_ZuzahlungenLeben(lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
            zuzahlungen.Pruefe(Meldungen);

            // PAD checks run only when ProfiAuswahlDepotVorhanden(999999) is true, and their
            // messages are appended directly to Meldungen.
            if (hv.ProfiAuswahlDepotVorhanden(999999))
            {
                IEnumerable<IBT_Meldung> meldungenPAD = PruefePAD(lebenProdukt);

                if (meldungenPAD.Count() > 0)
                {
                    Meldungen.AddRange(meldungenPAD);
                }
            }

            if (IstWebservice)
            {
                PruefePortfolio(lebenProdukt, hv, AktuellerBenutzer);
            }

            IBT_Meldung fehlerIdsEindeutig;

            // PruefeIDsEindeutig fills fehlerIdsEindeutig through the out parameter. The message
            // is added only when the method returns false.
            if (PruefeIDsEindeutig(Verkaufsproduktlist, out fehlerIdsEindeutig) == false)
            {
                MeldungHinzufuegen(fehlerIdsEindeutig);
            }

            PruefeRisikogruppe(hv);
            PruefeHandwerkerschutz(lebenProdukt);
            PruefeTarifstufe(lebenProdukt);

            BT_LebenBasis.BT_Zahlweise zahlweise = new BT_LebenBasis.BT_Zahlweise(lebenProdukt,
                                                                                          TarifBegrenzungen,
                                                                                          AktuellerBenutzer,
                                                                                          PartnerListe,
                                                                                          GetModul(TAA));

            MeldungHinzufuegen(zahlweise.PruefeZahlweise());
            PruefeGarantierteRentensteigerung(lebenProdukt);

            // Occupational status and the SH check run for both persons, insured first, each
            // adding its own result.
            PruefeBeruflicheStellung(lebenProdukt, vpPerson);
            PruefeBeruflicheStellung(lebenProdukt, mvPerson);

            MeldungHinzufuegen(BT_ZVS_SH.PruefeSHBSHRURUB(lebenProdukt, vpPerson));
            MeldungHinzufuegen(BT_ZVS_SH.PruefeSHBSHRURUB(lebenProdukt, mvPerson));

            // The extra BUZ check runs only when WebService_JN(ConsumerId) is true for the calling
            // consumer.
            if (WebService_JN(ConsumerId)) //Wenn EDS WeiterGaBe
            {
                BT_ZVS_BuzB zvs_BuzB = new BT_ZVS_BuzB(lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                MeldungHinzufuegen(zvs_BuzB.PruefeBuzB());
            }

            // Broken-year, SGU-plus-UR sum and Stufe checks apply only to web-service calls.
            // Within this block, the first two also depend on properties of the main insurance.
            if (IstWebservice)
            {
                if (hv.HatGebrochenesVersJahr())
                {
                    BT_GebrochenesVersicherungsjahr gVers = new BT_GebrochenesVersicherungsjahr(lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                    MeldungHinzufuegen(gVers.PruefeGebrochenesVersicherungsjahr());
                }

                if (hv.IstSgu() && lebenProdukt.HatUR())
                {
                    BT_ZVS_Ubuz_UR zvsUr = new BT_ZVS_Ubuz_UR(lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                    MeldungHinzufuegen(zvsUr.PruefeSguUrSumme());
                }

                PruefeStufe(lebenProdukt);
            }

            // These two calls run last and are reached only when the SGU premium-waiver check did
            // not return.
            PruefeTarifgeneration(TAA);

            KorrigiereZVSUnfallBeginn(TAA, LebenProdukt);
        }

        /// <summary>
        /// Returns an error when the main insurance is SGU and the person's occupation criteria set
        /// a positive EuzMaxEndalter below 60. Otherwise it returns null. For example, 55 gives an
        /// error, while 60 or 0 give none. A null limit becomes 0 through GetValueOrDefault and
        /// gives none. A null person, null main insurance or missing criteria also return null.
        /// </summary>
        private IBT_Meldung PruefeBerufBeiSGUErlaubt(BT_Person _person, BT_Elementarprodukt _hv)
        {
            if (_person == null) return null;
            if (_hv == null) return null;

            BT_LebenBasis.BT_Berufkriterien berufKriterien = BT_LebenBasis.BT_LebenBerufe.GetBerufkriterien(_person.GetBeruf());

            if (berufKriterien != null)
            {
                if (_hv.IstSgu())
                {
                    if (berufKriterien.EuzMaxEndalter.GetValueOrDefault() > 0 && berufKriterien.EuzMaxEndalter < 60)
                    {
                        return BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Nummer_76, "Zum genannten Beruf ist der Abschluss einer MUSTERHAUS Grundfähigkeits-Versicherung leider nicht möglich.");
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Runs the correctable checks. Only a missing product, main insurance or insured person
        /// returns early. Every other check adds its message and continues, so one call can report
        /// several findings. It uses the same product selection as
        /// PruefeErfassungAufNichtkorrigierbareFehler.
        /// </summary>
        public void PruefeErfassungAufKorrigierbareFehler()
        {
            BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;

            BT_Produkt lebenProdukt = IstBUkompass ? KompassProdukt : LebenProdukt;

            if (lebenProdukt == null)
            {
                MeldungHinzufuegen(meldungsFactory.GetMeldungsfehlerFuerPruefeErfassung("Bitte LebenProdukt erfassen."));
                return;
            }

            BT_Elementarprodukt hv = lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                MeldungHinzufuegen(meldungsFactory.GetMeldungsfehlerFuerPruefeErfassung("Bitte Hauptversicherung erfassen."));
                return;
            }

            BT_Person vpPerson = hv.GetVersichertePerson(PartnerListe);
            if (vpPerson == null)
            {
                MeldungHinzufuegen(meldungsFactory.GetMeldungsfehlerFuerPruefeErfassung("Versicherte Person ist nicht vorhanden."));
                return;
            }

            // End-age/term and BU end-age checks need a set expiry date. They are skipped for an
            // outsourced pension commitment whose insured person has occupation status
            // GescheftsfuehrerBeteiligungskapital.
            if (hv.Ablauf_DateTime != null && !(lebenProdukt.IstAuslagerungPensionszusage() == true && vpPerson.Berufstaetigkeit != null && vpPerson.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.GescheftsfuehrerBeteiligungskapital))
            {
                IBT_Meldung fehlermeldungEndalterDauer = new BT_LebenBasis.BT_EndalterDauerHV(lebenProdukt,
                                                                                              TarifBegrenzungen,
                                                                                              AktuellerBenutzer,
                                                                                              PartnerListe,
                                                                                              GetModul(TAA)).PruefeEndalterDauer();

                MeldungHinzufuegen(fehlermeldungEndalterDauer);

                IBT_Meldung hinweismeldungBuEndalter = new BT_LebenBasis.BT_VersichertBisAlterBuz(lebenProdukt,
                                                                                                  TarifBegrenzungen,
                                                                                                  AktuellerBenutzer,
                                                                                                  PartnerListe,
                                                                                                  GetModul(TAA)).PruefeEndalterBu();

                MeldungHinzufuegen(hinweismeldungBuEndalter);
            }

            BT_LebenBasis.BT_UebergangsalterKind uebergangsAlterKind = new BT_LebenBasis.BT_UebergangsalterKind(lebenProdukt,
                                                                                                                TarifBegrenzungen,
                                                                                                                AktuellerBenutzer,
                                                                                                                PartnerListe,
                                                                                                                GetModul(TAA));

            MeldungHinzufuegen(uebergangsAlterKind.PruefeUebergangsalterKindUndVersorgungsdauer());

            BT_LebenBasis.BT_Vorgabewert vorgabewert = new BT_LebenBasis.BT_Vorgabewert(lebenProdukt,
                                                                                        TarifBegrenzungen,
                                                                                        AktuellerBenutzer,
                                                                                        PartnerListe,
                                                                                        GetModul(TAA));

            MeldungHinzufuegen(vorgabewert.PruefeVorgabewert());

            BT_LebenBasis.BT_DynamikHV dynamikhv = new BT_LebenBasis.BT_DynamikHV(lebenProdukt,
                                                                                  TarifBegrenzungen,
                                                                                  AktuellerBenutzer,
                                                                                  PartnerListe,
                                                                                  GetModul(TAA));
            // DynamikErlaubt fills meldungenDynamik with its reasons. When dynamics are allowed,
            // burial provision fails from an age of 74 at insurance start (74 fails, 73 passes),
            // and any other product fails if BU-Plus dynamics are set. When dynamics are not
            // allowed, the first collected reason is reported, or a generic error if none was
            // collected.
            if (hv.HatDynamik())
            {
                List<IBT_Meldung> meldungenDynamik = new List<IBT_Meldung>();

                if (dynamikhv.DynamikErlaubt(meldungenDynamik))
                {
                    if (lebenProdukt.IstBestattungsvorsorge())
                    {
                        if (hv.Beginn_DateTime != null)
                        {
                            if (vpPerson.Lebensalter(hv.Beginn_DateTime.Value) >= 74)
                            {
                                MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.MaxEintrittsalterVpUntenZusammengestelltNichtBeachtet, "Dynamik nicht erlaubt"));
                            }
                        }
                    }
                    else
                    {
                        if (hv.HatDynamikBuPlus())
                        {
                            MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.MaxEintrittsalterVpUntenZusammengestelltNichtBeachtet, "Dynamik Bu-Plus ab 01.2017 nicht mehr erlaubt"));
                        }
                    }
                }
                else
                {
                    IBT_Meldung meldungDynamikErlaubt = meldungenDynamik.FirstOrDefault();

                    if (meldungDynamikErlaubt != null)
                    {
                        // The reason object itself is changed to Fehler, whatever kind
                        // DynamikErlaubt gave it.
                        meldungDynamikErlaubt.ArtID = BT_ST_Meldungsart.Fehler;

                        MeldungHinzufuegen(meldungDynamikErlaubt);
                    }
                    else
                    {
                        MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.MaxEintrittsalterVpUntenZusammengestelltNichtBeachtet, "Dynamik nicht erlaubt"));
                    }
                }
            }

            // For conventional lifelong tariffs with dynamics, only 3 or 5 percent are accepted.
            // For example, 4 gives an error. A percentage without a value is not checked.
            if (hv.IstKonventionell() && hv.IstLebenslangerTarif() && hv.HatDynamik())
            {
                decimal? dynamikProzent = BT_LebenBasis.BT_DynamikProzentwertHV.GetDynamikProzent(hv);

                if (dynamikProzent.HasValue)
                {
                    if (dynamikProzent != 3 && dynamikProzent != 5)
                    {
                        MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.MaxEintrittsalterVpUntenZusammengestelltNichtBeachtet, "Ungültiger Dynamikprozentsatz. Erlaubte Dynamikprozentsätze: 3 % und 5 %."));
                    }
                }

            }

            // DynamikErlaubt is called again here, this time with null instead of a list. The
            // dynamic end age is checked only outside Bestandsaktion calls, for non-bAV products
            // whose dynamics are set and allowed.
            if (!AufrufAusBestandsaktion && !lebenProdukt.IstBav() && hv.HatDynamik() && dynamikhv.DynamikErlaubt(null))
            {
                BT_LebenBasis.BT_DynamikEndalterHV dynamikEndalter = new BT_LebenBasis.BT_DynamikEndalterHV(lebenProdukt,
                                                                                                            TarifBegrenzungen,
                                                                                                            AktuellerBenutzer,
                                                                                                            PartnerListe,
                                                                                                            GetModul(TAA));

                MeldungHinzufuegen(dynamikEndalter.PruefeDynamikEndalter());
            }

            // The guarantee time is checked for every call except a Bestandsaktion call. A serial
            // bAV offer is still checked even when it comes from a Bestandsaktion.
            if (!AufrufAusBestandsaktion || IstSerienangebotBAV)
            {
                BT_LebenBasis.BT_RentengarantiezeitHV rge = new BT_LebenBasis.BT_RentengarantiezeitHV(lebenProdukt,
                                                                                                      TarifBegrenzungen,
                                                                                                      AktuellerBenutzer,
                                                                                                      PartnerListe,
                                                                                                      GetModul(TAA));

                MeldungHinzufuegen(rge.PruefeRentengarantiezeit());
            }

            BT_LebenBasis.BT_BeitragszahlungsdauerHV bzd = new BT_LebenBasis.BT_BeitragszahlungsdauerHV(lebenProdukt,
                                                                                                         TarifBegrenzungen,
                                                                                                         AktuellerBenutzer,
                                                                                                         PartnerListe,
                                                                                                         GetModul(TAA));

            // The same premium-term checker provides two separate results: the term itself and
            // whether a shortened term is allowed.
            MeldungHinzufuegen(bzd.PruefeBeitragszahlungsdauer());

            MeldungHinzufuegen(bzd.PruefeAbgekuerzteBzdErlaubt());

            WebService_JN(ConsumerId);

            PruefeWertsteigerung(hv);
            PruefeWertsicherung(hv);

            IBT_Meldung fehlerGarantiefonds = BT_GarantiefondsInfo.PruefeGarantiefonds(lebenProdukt);

            if (fehlerGarantiefonds != null)
            {
                MeldungHinzufuegen(fehlerGarantiefonds);
            }

            // The waiting-period checker also receives AlleBuzAuspraegungen in addition to the
            // usual arguments.
            BT_LebenBasis.BT_Karenzzeit bt_Karenzzeit = new BT_LebenBasis.BT_Karenzzeit(lebenProdukt,
                                                                                        TarifBegrenzungen,
                                                                                        AktuellerBenutzer,
                                                                                        PartnerListe,
                                                                                        GetModul(TAA),
                                                                                        AlleBuzAuspraegungen);

            IBT_Meldung fehlerKarenzzeitBuzVp = null;
            IBT_Meldung fehlerKarenzzeitBuzMvp = null;
            IBT_Meldung fehlerKarenzzeitDauerVp = null;
            IBT_Meldung fehlerKarenzzeitDauerMvp = null;

            // Each of the four waiting-period checks adds its out message only when the method
            // returns true. The insured person is checked before the co-insured one.
            if (bt_Karenzzeit.PruefeKarenzzeitVP(hv, out fehlerKarenzzeitBuzVp))
            {
                MeldungHinzufuegen(fehlerKarenzzeitBuzVp);
            }

            if (bt_Karenzzeit.PruefeKarenzzeitMVP(hv, out fehlerKarenzzeitBuzMvp))
            {
                MeldungHinzufuegen(fehlerKarenzzeitBuzMvp);
            }

            if (bt_Karenzzeit.IstBuzKarenzzeitDauerZugelassenUndAnpassenVP(out fehlerKarenzzeitDauerVp))
            {
                MeldungHinzufuegen(fehlerKarenzzeitDauerVp);
            }

            if (bt_Karenzzeit.IstBuzKarenzzeitDauerZugelassenUndAnpassenMVP(out fehlerKarenzzeitDauerMvp))
            {
                MeldungHinzufuegen(fehlerKarenzzeitDauerMvp);
            }

            PruefeAlleBuzEndalter(lebenProdukt);

            // For every BUZ, the main insured person (vpPerson) is looked up in PersonenListe, not
            // the BUZ's own insured person. SingleOrDefault gives null when there is no match and
            // throws when the PartnerID appears more than once.
            foreach (var buz in lebenProdukt.GetBUZen())
            {
                var person = PersonenListe.SingleOrDefault(x => x.PartnerID == vpPerson.PartnerID);

                MeldungHinzufuegen(BT_BuzRenteEurVorgabe.PruefeBuzVorgabewert(lebenProdukt, buz, person));
            }

            // The TG6 check runs only for web-service calls, and its helper receives TAA as an
            // extra first argument.
            if (IstWebservice)
            {
                BT_ZVS_TG6 tg6 = new BT_ZVS_TG6(TAA, lebenProdukt,
                                                     TarifBegrenzungen,
                                                     AktuellerBenutzer,
                                                     PartnerListe,
                                                     GetModul(TAA));

                MeldungHinzufuegen(tg6.PruefeTG6());
            }
        }

        /// <summary>
        /// Checks the end age of every BUZ in the product against its own insured person. It
        /// returns without a message when the product, its main insurance or its BUZ list is null,
        /// or when the list is empty. Unlike the capture checks, a BUZ without an insured person,
        /// or one whose person is missing from PersonenListe, throws an Exception instead of adding
        /// a message.
        /// </summary>
        public void PruefeAlleBuzEndalter(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) return;
            if (_lebenProdukt.GetHauptVersicherung() == null) return;

            List<BT_ArbeitskraftAbsicherung> buzListe = _lebenProdukt.GetBUZen();

            if (buzListe == null || buzListe.Count == 0) return;

            foreach (BT_ArbeitskraftAbsicherung buz in buzListe)
            {
                BT_VersichertePerson vp = buz.VersichertePerson;

                if (vp == null)
                {
                    throw new Exception("Interner Fehler:\nFehler in SYRIVO.Net.BL.Leben.BT_Leben.PruefeBuz: Keine Versicherte Person bei der BUZ erfasst.");
                }

                // The BUZ person is matched to the PersonenListe entry by PartnerID.
                // SingleOrDefault throws when more than one entry shares that ID.
                BT_Person vpInListe = PersonenListe.SingleOrDefault(x => x.PartnerID == vp.PartnerID);

                if (vpInListe == null)
                {
                    throw new Exception("Interner Fehler:\nFehler in SYRIVO.Net.BL.Leben.BT_Leben.PruefeBuz: Versicherte Person der BUZ steht nicht in PersonenListe.");
                }

                // PruefeBuzEndalter receives the list entry rather than the BUZ's own person
                // object.
                PruefeBuzEndalter(_lebenProdukt, buz, vpInListe);
            }
        }

        #endregion
    }
}
