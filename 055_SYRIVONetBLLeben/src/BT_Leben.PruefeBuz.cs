/*
 * Validates the disability supplementary covers (BUZ) of a life product and adds the results as
 * messages through MeldungHinzufuegen. PruefeBuz walks the product's BUZ list in order. For each
 * one it resolves the insured person from PersonenListe, requires either a direct occupation-group
 * entry or an occupation, and asks the scoring questions when needed. It then checks whether the
 * occupation allows the chosen variant, corrects the Basisrente optimisation, and runs the
 * contribution, entry-age, waiting-period and ZVS rules. The helpers share the instance's
 * AktuellerBenutzer, TarifBegrenzungen, PartnerListe and ConsumerId. A static check compares each
 * supplementary cover's surplus usage with the allowed choices, and a separate check compares the
 * insurance start with the latest allowed backdating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.MatheFunktionen;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.Leben
{
    public partial class BT_Leben : LebenBasis.BT_LebenBasis, IBT_BiproLebenWebservice
    {
        #region NeBUS

        #region PruefeBuz

        /// <summary>
        /// Several failures leave through return rather than continue. That return ends the check
        /// for all remaining BUZ, not only the current one, so later covers go unchecked once one
        /// of these rules fires.
        /// </summary>
        public void PruefeBuz(BT_Produkt _lebenProdukt)
        {
            // A missing product, main insurance or BUZ list is not an error here. The method
            // simply adds no message.
            if (_lebenProdukt == null)
                return;

            BT_Elementarprodukt hauptVers = _lebenProdukt.GetHauptVersicherung();
            if (hauptVers == null)
                return;

            List<BT_ArbeitskraftAbsicherung> buzen = _lebenProdukt.GetBUZen();

            if (buzen == null || buzen.Count == 0)
                return;

            // Covers are checked in list order, and the rules inside one pass also run in a fixed
            // order. The contribution check expects the occupation check and the optimisation
            // correction to have run first.
            foreach (BT_ArbeitskraftAbsicherung buz in buzen)
            {
                BT_VersichertePerson vp = buz.VersichertePerson;
                if (vp == null)
                {
                    // A BUZ without an insured person, or a person missing from PersonenListe, is
                    // treated as an internal inconsistency. Both throw instead of producing a user
                    // message.
                    throw new Exception("Interner Fehler:\nFehler in SYRIVO.Net.BL.Leben.BT_Leben.PruefeBuz: Keine Versicherte Person bei der BUZ erfasst.");
                }

                // wg. Berufseingabe:
                BT_Person vPers = PersonenListe.SingleOrDefault(x => x.PartnerID == vp.PartnerID);
                // SingleOrDefault also throws if PersonenListe holds the same PartnerID twice, so
                // partner IDs in that list must be unique.
                if (vPers == null)
                {
                    throw new Exception("Interner Fehler:\nFehler in SYRIVO.Net.BL.Leben.BT_Leben.PruefeBuz: Versicherte Person der BUZ steht nicht in PersonenListe.");
                }

                // When the occupation group was entered directly, an occupation text is not
                // required. The user may still have to verify the occupation manually, and that
                // message stops the whole check.
                if (BT_ErmittlungsartBerufsgruppeInfo.IstDirektErmittelt(buz))
                {
                    // Direkterfassung Berufsgruppe für Verpflichtung zur manuellen Berufsverifikation prüfen
                    IBT_Meldung meldung = BT_BerufsgruppeInfo.PruefeBerufsgruppeDirekterfassung(buz, AktuellerBenutzer);
                    if (meldung != null)
                    {
                        MeldungHinzufuegen(meldung);
                        // Returning here skips the scoring, occupation and tariff rules for this
                        // and all later covers.
                        return;
                    }
                }
                else
                {
                    // Berufseingabe immer Pflicht!
                    if (string.IsNullOrWhiteSpace(vPers.GetBeruf()))
                    {
                        // Without an occupation no later rule can evaluate the occupation
                        // criteria, so the error is added and the check stops.
                        MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Fehlversuch, "Ohne Berufseingabe ist kein BUZ-Einschluss möglich."));
                        return;
                    }
                }

                // The scoring questions only add hints and never stop the check. The occupation
                // rules below therefore still run when answers are missing.
                if (IstScoringNotwendig(vPers, buz))
                {
                    PruefeScoringFragenBeantwortet(hauptVers, vPers);
                }

                // Prüfung auf angegebenen Beruf:
                if (!PruefeBuzBerufErlaubt(buz, vPers))
                    return;

                // Optimierungslogik nach Prüfung auf angegebenen Beruf, damit gewünschte Auslagerung der Steuerentlastung bei Verweigerung des Beruf nicht zurückgesetzt wird
                BT_OptimierungBuzInfoBasisRente.KorrigiereBestueckungBasisRenteBuzOptimierung(_lebenProdukt);

                // Prüfung auf Beitrag muss nach Beruf und BedingungsWerk-Basis-Übernahme passieren!
                IBT_Meldung meldung1 = BT_ZVS_BuzRa.PruefeBuzRaRd(buz, vPers);
                // A contribution finding is added but does not stop the loop. The age,
                // waiting-period and ZVS rules still run for the same cover.
                if (meldung1 != null)
                {
                    MeldungHinzufuegen(meldung1);
                }

                // Prüfung auf Alter:
                IBT_Meldung meldung4 = BT_ZVS_BuzRa.PruefeEintrittsalterRa(_lebenProdukt, buz, vPers, AktuellerBenutzer);
                // The entry-age check receives the whole product and the current user in addition
                // to the cover and person.
                if (meldung4 != null)
                {
                    MeldungHinzufuegen(meldung4);
                }


                // Prüfung BPKarenz:
                PruefeBpKarenz(_lebenProdukt, buz, vPers);

                // Prüfung ZVS:
                List<IBT_Meldung> zvsMeldungen = new List<IBT_Meldung>();
                // BUZErlaubt fills zvsMeldungen as it finds violations. Its findings are only used
                // when it returns false.
                if (!BT_ZVS_Buz.BUZErlaubt(_lebenProdukt, vPers, AktuellerBenutzer, TarifBegrenzungen, AufrufAusSerienangebot, PartnerListe, zvsMeldungen))
                {
                    foreach (IBT_Meldung meldung in zvsMeldungen)
                    {
                        // Every ZVS finding is downgraded to a hint before it is added, whatever
                        // kind the ZVS rules gave it.
                        meldung.ArtID = BT_ST_Meldungsart.Hinweis;
                        MeldungHinzufuegen(meldung);
                    }
                }

                // This condition depends only on the product, not on the current cover. It is
                // evaluated inside the loop, so with several covers it fires on the first pass and
                // the return ends the loop.
                if (_lebenProdukt.IstBUSelbstaendig() && _lebenProdukt.HatBuzRente())
                {
                    MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Fehlversuch, "BUZ-Rente ist zu einer Selbstständigen BU nicht erlaubt."));
                    return;
                }
            }
        }

        /// <summary>
        /// prüft, ob die Antworten "Sind Sie Nichtraucher?", "Berufstätigkeit: Berufsstand, Bürotätigkeit, Leitungsfunktion, berufliche Ausbildung" gefüllt sind
        /// </summary>
        private void PruefeScoringFragenBeantwortet(BT_Elementarprodukt hauptVers, BT_Person vPers)
        {
            // The main insurance is only checked for null and not used further. A missing main
            // insurance or person skips all five questions.
            if (hauptVers == null || vPers == null)
                return;

            // The questions are checked independently and in a fixed order. Each unanswered
            // question adds its own hint, so up to five messages can appear for one person.
            PruefeBerufsstandBeantwortet(vPers);
            PruefeBuerotaetigkeitBeantwortet(vPers);
            PruefeLeitungsfunktionBeantwortet(vPers);
            PruefeBeruflicheAusbildungBeantwortet(vPers);
            PruefeNikotinkonsumBeantwortet(vPers);
        }

        private void PruefeNikotinkonsumBeantwortet(BT_Person vPers)
        {
            // IstNichtraucher is nullable, and only null counts as unanswered. Both true and false
            // pass the check.
            if (vPers.IstNichtraucher() == null)
            {
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, "Ohne Angaben des Rauchverhaltens ist keine BU möglich."));
            }
        }

        private void PruefeBerufsstandBeantwortet(BT_Person vPers)
        {
            // A null answer means the question was not answered. The message is a hint with the
            // code Fehlversuch, unlike the smoking check, which uses the code Hinweis.
            if (vPers.Berufstaetigkeit.StellungImBeruf == null)
            {
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Fehlversuch, "Ohne Berufsstand ist keine BU möglich."));
            }
        }

        private void PruefeBuerotaetigkeitBeantwortet(BT_Person vPers)
        {
            if (vPers.Berufstaetigkeit.Buerotaetigkeit == null)
            {
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Fehlversuch, "Ohne Bürotätigkeit ist keine BU möglich."));
            }
        }

        private void PruefeLeitungsfunktionBeantwortet(BT_Person vPers)
        {
            if (vPers.Berufstaetigkeit.Leitungsfunktion == null)
            {
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Fehlversuch, "Ohne Leitungsfunktion ist keine BU möglich."));
            }
        }

        private void PruefeBeruflicheAusbildungBeantwortet(BT_Person vPers)
        {
            if (vPers.Berufstaetigkeit.BeruflicheAusbildung == null)
            {
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Fehlversuch, "Ohne Angabe der beruflichen Ausbildung ist keine BU möglich."));
            }
        }

        #region PruefeBuzEndalter

        /// <summary>
        /// Compares the cover's end age with the occupation-dependent maximum and a minimum taken
        /// from BT_VersichertBisAlterBuz. That object is built from the product, tariff limits,
        /// user, partner list and the module of TAA.
        /// </summary>
        public void PruefeBuzEndalter(BT_Produkt _produkt, BT_ArbeitskraftAbsicherung _buz, BT_Person _person)
        {
            BT_VersichertBisAlterBuz versichertBisAlterBuz = new BT_VersichertBisAlterBuz(_produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
            // A null maximum means the occupation sets no upper limit, so the first check is
            // skipped.
            int? maxVersichertbisAlter = versichertBisAlterBuz.MaxBuzEndalter(_person);
            int? beitragsfreiheitBuzBisAlterWert = versichertBisAlterBuz.MinWertBeitragsbefreiung;
            // The minimum defaults to the premium-waiver value and switches to the annuity value
            // only for Rente covers.
            if(_buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente)
            {
                beitragsfreiheitBuzBisAlterWert = versichertBisAlterBuz.MinWertRente;
            }
            
            if (maxVersichertbisAlter != null)
            {
                // Example: end age 67 with a maximum of 60 adds the maximum hint and returns. The
                // minimum check then does not run for that cover.
                if(_buz.Endalter > maxVersichertbisAlter)
                {
                    string versicherungsart;
                    // Any Art other than Beitragsbefreiung is labelled BU-Rente in the message
                    // text.
                    if (_buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung)
                    {
                        versicherungsart = "BU-Beitragsbefreiung";
                    }
                    else
                    {
                        versicherungsart = "BU-Rente";
                    }
                    MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, string.Format("Das Endalter der {0} darf wegen des angegebenen Berufs maximal {1} Jahre betragen.", versicherungsart, maxVersichertbisAlter)));
                    return;
                }
            }

            if (beitragsfreiheitBuzBisAlterWert != null)
            {
                // The minimum only applies when the main insurance is a Basisrente. Example: end
                // age 55 with a minimum of 60 adds the minimum hint.
                if (_buz.Endalter < beitragsfreiheitBuzBisAlterWert && _produkt.GetHauptVersicherung().IstBasisRente())
                {
                    string versicherungsart;
                    if (_buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung)
                    {
                        versicherungsart = "BU-Beitragsbefreiung";
                    }
                    else
                    {
                        versicherungsart = "BU-Rente";
                    }
                    MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, string.Format("Das Endalter der {0} muss mindestens {1} Jahre betragen.", versicherungsart, beitragsfreiheitBuzBisAlterWert)));
                }
            }
        }

        #endregion

        /// <summary>
        /// Looks up the occupation criteria for the person's occupation and applies the rules in
        /// order, returning false at the first one that rejects. If no criteria exist or the cover
        /// is null, the occupation is accepted and true is returned.
        /// </summary>
        public bool PruefeBuzBerufErlaubt(BT_ArbeitskraftAbsicherung _buz, BT_Person _person)
        {
            var berufKriterien = BT_LebenBerufe.GetBerufkriterien(_person.GetBeruf());

            if (berufKriterien != null && _buz != null)
            {
                // Group _11 with a rejection flag excludes BU cover entirely. This is tested
                // before the next rule, so it produces the stronger message.
                if (berufKriterien.Berufsgruppe == BT_EnumBerufsgruppeErweitert._11 && berufKriterien.EuzAblehnung == BT_BuzAblehnung.Ablehnen)
                {
                    MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, "Für den angegebenen Beruf ist keine BU-Versicherung möglich."));
                    return false;
                }

                // Group _11 without a rejection flag allows only the EM_EM variant.
                if (berufKriterien.Berufsgruppe == BT_EnumBerufsgruppeErweitert._11
                    && !_buz.Auspraegung.Equals(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM))
                {
                    MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, "Für den angegebenen Beruf ist die gewünschte BU-Versicherung nicht möglich. Wählen Sie die Basis-Variante."));
                    return false;
                }

                // The EM_EM variant as a supplementary cover is refused for groups _1 and _2. It
                // is allowed only if the current user holds the right L_BAZ_BG1BG2Erlaubt.
                if (_buz.IstHauptversicherung == false
                    && _buz.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM
                    && (berufKriterien.Berufsgruppe == BT_EnumBerufsgruppeErweitert._1 || berufKriterien.Berufsgruppe == BT_EnumBerufsgruppeErweitert._2)
                    && BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.L_BAZ_BG1BG2Erlaubt, AktuellerBenutzer) == false)
                {
                    MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, "Die BU-Basis-Variante ist für Berufe mit Berufsgruppe 1 und 2 nicht möglich."));
                    return false;
                }

                // The pupil test comes first. A person who satisfies both predicates only gets the
                // pupil rule, in which only BU_BU is refused.
                if (_person.IstBerufSchueler())
                {
                    if (_buz.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU)
                    {
                        MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, "Schüler können eine BU-Zusatzversicherung in der Standard-Variante nicht abschließen."));
                        return false;
                    }
                }
                else if (_person.IstBerufStudentSchuelerBu())
                {
                    // For the student case every variant other than KomfortBU is refused. The hint
                    // asks for the field of study.
                    if (!(_buz.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU))
                    {
                        MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, "Bitte ergänzen Sie den Studiengang, z.B. Student/in Lehramt."));
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Adds a hint when the cover is tariff Bp and the product has a BUZ with a waiting period
        /// for this person. The cover itself is not changed.
        /// </summary>
        public void PruefeBpKarenz(BT_Produkt _produkt,BT_ArbeitskraftAbsicherung _buz, BT_Person _person)
        {
            if (_buz.IstBuzBp() && _produkt.HatBuzmitKarenzzeit(_person))
            {
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis,
                    "Bei Karenzzeit darf die Beitragsbefreiung nicht dynamisiert werden. Anstelle Tarif Bp muss B verwendet werden."));
            }
        }

        #endregion

        /// <summary>
        /// Returns one hint for the first supplementary cover whose surplus usage is not in the
        /// allowed list for the product type, or null when all match. Basisrente, bAV and the
        /// remaining products each build the allowed list and the per-cover key in their own way.
        /// </summary>
        public static IBT_Meldung PruefeZvsUeberschussverwendung(BT_Produkt _lebenProdukt, BT_Person _person, IBT_Benutzer _aktuellerBenutzer, BT_TAA _taa)
        {

            // Without a TAA, or without any supplementary covers for the person, there is nothing
            // to check and null is returned.
            if (_taa == null)
                return null;

            BT_Elementarprodukt hauptVers = _lebenProdukt.GetHauptVersicherung();
            List<BT_Elementarprodukt> zus = _lebenProdukt.GetZusatzVersicherungen(_person);
            List<BT_AuswahlEintrag<string>> auswahlEintrags = new List<BT_AuswahlEintrag<string>>();

            string meldungText = null;

            if (zus == null || zus.Count == 0)
                return null;

            if (_lebenProdukt.IstBasisRente())
            {

                auswahlEintrags = BT_UeberschussInfo.ListeBuBasisrente(hauptVers, _person, _lebenProdukt, _aktuellerBenutzer);

                // An empty allowed list is treated as an internal error in all three branches,
                // because no cover could ever match.
                if (auswahlEintrags == null || auswahlEintrags.Count == 0)
                {
                    throw new Exception("Interner Fehler: Fehler in SYRIVO.Net.BL.Leben.PruefeZvsUeberschussverwendung: Keine gültige Überschussverwendung für die ZVS in diesem Produkt ermittelbar.");
                }

                foreach (BT_Elementarprodukt zvs in zus)
                {

                    string schluessel = string.Empty;

                    BT_UeberschussInfo ueberschussInfo = BT_UeberschussInfo.Create(zvs);
                    if (ueberschussInfo != null)
                    {
                        schluessel = ueberschussInfo.Text;
                    }

                    if (!auswahlEintrags.Exists(x => x.Schluessel == schluessel))
                    {
                        // Only the first mismatch is reported. The break ends the loop, so later
                        // covers are not examined.
                        meldungText = ErstelleMeldungstextFehlerhafterUeberschuss(zvs, schluessel);
                        break;
                    }

                }
            }
            else if (_lebenProdukt.IstBav())
            {

                auswahlEintrags = BT_UeberschussInfo.ListeBavZvs(_lebenProdukt, _aktuellerBenutzer);

                if (auswahlEintrags == null || auswahlEintrags.Count == 0)
                {
                    throw new Exception("Interner Fehler: Fehler in SYRIVO.Net.BL.Leben.PruefeZvsUeberschussverwendung: Keine gültige Überschussverwendung für die ZVS in diesem Produkt ermittelbar.");
                }

                foreach (BT_Elementarprodukt zvs in zus)
                {

                    string schluessel = string.Empty;

                    BT_UeberschussInfo ueberschussInfo = null;
                    // Outsourced pension commitments in the BT_NET_LEBEN module look up the
                    // surplus info among all BUZ entries. The match uses the cover's pre-benefit
                    // surplus usage, restricted to entries not for after the annuity start.
                    if (_taa.Modulname == Modul.BT_NET_LEBEN.ToString() &&
                        _lebenProdukt.IstAuslagerungPensionszusage())
                    {
                        ueberschussInfo = BT_UeberschussInfo.AlleBuz().FirstOrDefault(x => x.UeberschussVerwd == zvs.UeberschussverwendungVorLeistung && x.NachRentenbeginn == false);
                    }
                    else
                    {
                        ueberschussInfo = BT_UeberschussInfo.Create(_lebenProdukt, zvs, false);
                    }

                    if (ueberschussInfo != null)
                    {
                        schluessel = ueberschussInfo.Text;
                    }

                    if (!auswahlEintrags.Exists(x => x.Schluessel == schluessel))
                    {
                        meldungText = ErstelleMeldungstextFehlerhafterUeberschuss(zvs, schluessel);
                        break;
                    }

                }

            }
            else
            {

                // The allowed list is computed over all variants of the product. Messages produced
                // during that computation go to a fresh list and are discarded.
                auswahlEintrags = BT_ZVS_Buz.AnlageUeberschuesseBuz(_lebenProdukt, _person, BT_BULeistungsumfangInfo.AlleAuspraegungen(_lebenProdukt).ToList(), true, new List<IBT_Meldung>(), _aktuellerBenutzer);

                if (auswahlEintrags == null || auswahlEintrags.Count == 0)
                {
                    throw new Exception("Interner Fehler: Fehler in SYRIVO.Net.BL.Leben.PruefeZvsUeberschussverwendung: Keine gültige Überschussverwendung für die ZVS in diesem Produkt ermittelbar.");
                }

                foreach (BT_Elementarprodukt zvs in zus)
                {

                    string schluessel = string.Empty;

                    if (zvs.UeberschussverwendungVorLeistung != null)
                    {
                        // In this branch the key is the raw Wert of the pre-benefit surplus usage,
                        // not a text from BT_UeberschussInfo.
                        schluessel = zvs.UeberschussverwendungVorLeistung.Wert.ToString();
                    }

                    if (!auswahlEintrags.Exists(x => x.Schluessel == schluessel))
                    {
                        meldungText = ErstelleMeldungstextFehlerhafterUeberschuss(zvs, schluessel);
                        break;
                    }

                }

            }

            // The allowed entries are appended to the mismatch text, using the singular or plural
            // heading by count. Example: two entries give "Erlaubt sind nur:" followed by "\n- A"
            // and "\n- B".
            if (!string.IsNullOrEmpty(meldungText))
            {

                if (auswahlEintrags.Count > 1)
                {
                    meldungText += "Erlaubt sind nur:";
                }
                else
                {
                    meldungText += "Erlaubt ist nur:";
                }

                foreach (BT_AuswahlEintrag<string> ausw in auswahlEintrags)
                {

                    meldungText += string.Format(
                    "\n- {0}",
                    ausw.Wert);

                }

                // Even a wrong surplus usage is returned as a hint, not an error.
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, meldungText);
            }

            return null;

        }

        /// <summary>
        /// Returns the first problem found as a hint, or null if the start is acceptable. Missing
        /// product, main insurance or start dates are each reported with their own text rather than
        /// thrown.
        /// </summary>
        public IBT_Meldung PruefeVersicherungsbeginn(BT_Produkt _lebenProdukt)
        {
            BT_MeldungsFactory mf = BT_Singleton<BT_MeldungsFactory>.Instance;

            if (_lebenProdukt == null)
            {
                return mf.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, 
                    "PruefeVersicherungsbeginn: Lebenprodukt nicht vorhanden.");
            }

            var hv = _lebenProdukt.GetHauptVersicherung();
            if(hv == null)
            {
                return mf.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, 
                    "PruefeVersicherungsbeginn: Hauptversicherung im Lebenprodukt nicht vorhanden.");
            }

            if (!_lebenProdukt.Beginn_DateTime.HasValue)
            {
                return mf.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, 
                    "PruefeVersicherungsbeginn: Lebenprodukt.Beginn nicht vorhanden.");
            }

            if (!hv.Beginn_DateTime.HasValue)
            {
                return mf.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, 
                    "PruefeVersicherungsbeginn: Hauptversicherung.Beginn nicht vorhanden.");
            }

            // MaxRueckdatierung yields the earliest start still allowed for this product.
            var minBeginn = MaxRueckdatierung(_lebenProdukt);

            // With a ConsumerId set, an earlier limit is raised to the fixed cut-off built below.
            // The resulting limit is therefore never earlier than that cut-off in this flow.
            if (!string.IsNullOrEmpty(ConsumerId))
            {
                var idtifierIntrosPGStart = new DateTime(2017, 1, 1);
                // In an identification flow we do not need to check the max allowed retroactive date prior 2017.

                if (DateTime.Compare(minBeginn, idtifierIntrosPGStart) < 0)
                {
                    minBeginn = idtifierIntrosPGStart;
                }
            }

            // Only the main insurance's start is compared with the limit. The product's own start
            // only has to be present.
            if (((DateTime)hv.Beginn_DateTime).CompareTo(minBeginn) < 0)
            {
                // The same violation is worded differently depending on whether a ConsumerId is
                // set.
                if (!string.IsNullOrEmpty(ConsumerId))
                {
                    return mf.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis,
                        "Fehler: keine Rückdatierung möglich. Bitte Versicherungsbeginn neu erfassen.");
                }
                else
                {
                    return mf.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis,
                        "PruefeVersicherungsbeginn: Bitte Versicherungsbeginn neu erfassen. Grund ist hier die max. Rückdatierung.");
                }
            }

            return null;
        }


        #endregion

    }
}
