/*
 * Runs the risk check for a life-insurance application or pre-inquiry and stores its outcome as a
 * BT_Pruefergebnis on the application's BT_Antragspruefung. The method first checks the request
 * flags and any stored check state. For each insured person it then makes sure that entries from
 * the pre-inquiry were carried over into the application, builds and completes a case object, and
 * sends it through RisikopruefungWS. It maps the returned result level onto the result and then
 * adjusts that result for broker and non-broker flows, joined lives and foreign-travel answers
 * under NES products. State moves through shared members: FehlerAusRisikoprüfung holds the
 * user-facing reason on a false return or a thrown exception, AntragMakler and VoranfrageMakler
 * are set at the start and read near the end, and compassSessionKey and nvgToken control ending
 * the session and fetching the token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Benutzerverwaltung;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        /// <summary>
        /// Returns false with FehlerAusRisikoprüfung set when the check cannot go on or data is
        /// missing, and true when the run may continue. True can also mean an earlier result was
        /// reused, only forms were requested, or a technical result was recorded for an unexpected
        /// return code. _vorabanfrage switches the whole flow to pre-inquiry mode; the two broker
        /// flags change the result type and the financial-limit handling.
        /// </summary>
        public bool RisikoPruefungWS(bool _nurFormulare, bool _vorabanfrage, bool _antragMakler, bool _voranfrageMakler)
        {
            // Collects the free-text answers of pre-inquiry entries that are missing from the
            // application. There is one list per topic. The method returns right after the first
            // person who has any missing entry, so although the lists are declared outside the
            // person loop, they only ever hold one person's entries when a message is built.
            List<string> alleKrankheiten = new List<string>();
            List<string> alleSportarten = new List<string>();
            List<string> alleLaender = new List<string>();
            // The insured persons are read once. The same list is walked by the carry-over check,
            // the completeness check, the foreign-travel search and the final marking loop.
            List<BT_Person> alleVP = GetVersichertePersonen();

            // These members are stored before any early return, because the post-processing near
            // the end reads AntragMakler and VoranfrageMakler instead of the parameters.
            AntragMakler = _antragMakler;
            VoranfrageMakler = _voranfrageMakler;
            // The whole check runs only when the application's additional data contains a
            // BT_Antragspruefung; otherwise the final else reports that no check was requested.
            if ((TAA as BT_Antrag).ZusaetzlicheAntragsdaten != null && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                Log4BT.Info(BT_LogBereich.BLAntrag, "RisikoPruefung");
                BT_Antragspruefung antragspruefung = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

                if (antragspruefung != null)
                {
                    // In application mode the check needs fragenAmPOS to be explicitly true; null
                    // counts as not requested. In pre-inquiry mode this test is skipped.
                    if (!_vorabanfrage && (antragspruefung.fragenAmPOS == null || antragspruefung.fragenAmPOS == false))
                    {
                        this.FehlerAusRisikoprüfung = "Es wurde keine Risikoprüfung am POS gewünscht.";
                        return false;
                    }
                    else if (antragspruefung.Pruefergebnis != null && antragspruefung.Pruefergebnis.ArtID != null && !_vorabanfrage)
                    {
                        return true;
                    }
                    else if (antragspruefung.ScanAntrag != null && antragspruefung.ScanAntrag != null && antragspruefung.ScanAntrag == true)
                    {
                        return true;
                    }
                }
                else
                {
                    this.FehlerAusRisikoprüfung = "Es wurde keine Risikoprüfung am POS gewünscht.";

                    return false;
                }

                // When only forms are requested, the method replaces any earlier result with an
                // empty BT_Pruefergebnis and stops here. No carry-over check, case building or
                // service call happens.
                if (_nurFormulare)
                {
                    antragspruefung.Pruefergebnis = new BT_Pruefergebnis();
                    return true;
                }

                // Clears the data of an earlier run from the existing result, so stale case data
                // and service output are not kept if this run fails before a new result is stored.
                // The check type is set to Voranfrage for either pre-inquiry flag and to Antrag
                // otherwise.
                if (antragspruefung.Pruefergebnis != null)
                {
                    antragspruefung.Pruefergebnis.CompassErgebnisdaten = null;
                    antragspruefung.Pruefergebnis.gepruefteDaten = null;
                    if (_vorabanfrage || _voranfrageMakler)
                    {
                        antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Voranfrage;
                    }
                    else
                    {
                        antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Antrag;
                    }
                }

                // An open session is ended before a new case is built. The same call is made again
                // in the catch block of the service call.
                if (!string.IsNullOrEmpty(compassSessionKey))
                {
                    BeendeCompassSitzung();
                }

                // Carry-over check, done only for applications. For each person it compares
                // questions found in the "Gesundheit und Risiko" complex, which holds the
                // pre-inquiry answers, with the matching application complex. Any pre-inquiry
                // entry whose "dbKey" value has no match is reported as not yet carried over.
                if (!_vorabanfrage)
                {
                    bool returnWert = true;
                    foreach (var person in alleVP)
                    {
                        // A person without risk data is skipped entirely and cannot make this
                        // check fail.
                        List<BT_Risikopruefung> risikoPruefung = person.GetRisikopruefung();
                        if (risikoPruefung != null)
                        {
                            // Vorerkrankungen
                            if (risikoPruefung.Any(_r => _r.Fragenkomplex != null &&
                                _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige &&
                                _f.Bezeichnung == "Gesundheit und Risiko")))
                            {
                                // Takes the question complexes named "Gesundheit und Risiko" of
                                // type Sonstige from the first risk record that has any. Later
                                // records of the same person are not looked at.
                                IEnumerable<BT_Fragenkomplex> fragenkomplexRiskoadresse = risikoPruefung.FirstOrDefault(_r =>
                                    _r.Fragenkomplex != null &&
                                    _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige &&
                                    _f.Bezeichnung == "Gesundheit und Risiko")).Fragenkomplex
                                    .Where(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung == "Gesundheit und Risiko");

                                // SucheAlleEinfachenFragenMitContains is called with the same two
                                // keys on both the pre-inquiry side and the application side. This
                                // way only questions of the same kind are compared: "8"/"115"
                                // here, "26"/"163" for leisure risks and "31"/"45" for stays
                                // abroad.
                                List<BT_EinfacheFrage> lstVorabanfrage = BT_BLAntrag.SucheAlleEinfachenFragenMitContains(fragenkomplexRiskoadresse.ToList(), "8", "115");
                                if (lstVorabanfrage.Any())
                                {
                                    if (risikoPruefung.Any(_r => _r.Fragenkomplex != null && _r.Fragenkomplex != null &&
                                        _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit)))
                                    {
                                        // The application side for illnesses is the Gesundheit
                                        // complex of the first risk record that has one. If no
                                        // such record exists, missing illnesses are not reported
                                        // at all.
                                        IEnumerable<BT_Fragenkomplex> fragenkomplex = risikoPruefung.FirstOrDefault(_r => _r.Fragenkomplex != null &&
                                            _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit)).Fragenkomplex
                                            .Where(_f => _f.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit);

                                        List<BT_EinfacheFrage> lstAntrag = BT_BLAntrag.SucheAlleEinfachenFragenMitContains(fragenkomplex.ToList(), "8", "115");

                                        foreach (BT_EinfacheFrage frageVorabanfrage in lstVorabanfrage)
                                        {
                                            // A pre-inquiry question without a "dbKey" info is
                                            // never reported. If it has one, it counts as carried
                                            // over as soon as any application question returns
                                            // non-null from the two-argument LiefereTechnischeInfo
                                            // lookup with that key's Wert.
                                            BT_WertMitID diagnoseSchluesselVorab = frageVorabanfrage.LiefereTechnischeInfo("dbKey");
                                            if (diagnoseSchluesselVorab != null && !lstAntrag.Any(_f => _f.LiefereTechnischeInfo("dbKey", diagnoseSchluesselVorab.Wert) != null))
                                            {
                                                alleKrankheiten.Add((frageVorabanfrage as BT_FrageText).AntwortText.Freitext);
                                            }
                                        }

                                        if (alleKrankheiten.Count > 0)
                                        {
                                            string fehlertext = "";

                                            // Singular and plural wording depend on the number of
                                            // missing entries.
                                            if (alleKrankheiten.Count > 1)
                                            {
                                                fehlertext = "Bitte übernehmen Sie noch die folgenden Erkrankungen aus der Vorabanfrage in den Antrag: ";
                                            }
                                            else
                                            {
                                                fehlertext = "Bitte übernehmen Sie noch die folgende Erkrankung aus der Vorabanfrage in den Antrag: ";
                                            }
                                            // Builds the list after the prefix, with ", " between
                                            // entries. For example, the entries "A" and "B" give
                                            // the plural prefix followed by "A, B", while a single
                                            // entry "A" gives the singular prefix followed by "A".
                                            int count = 0;
                                            foreach (string krankheit in alleKrankheiten)
                                            {
                                                if (count > 0)
                                                {
                                                    fehlertext += ", ";
                                                }

                                                fehlertext += krankheit;
                                                count++;
                                            }

                                            (fragenkomplex.ToList()[0].Element[0] as BT_Gliederungspunkt).Element[0].AddTechnischeInfo("Fehler", fehlertext);
                                            // The message was attached as a "Fehler" info on the
                                            // first element nested inside the first element of the
                                            // first Gesundheit complex, which is two levels deep.
                                            // Failing here does not skip the leisure and foreign
                                            // checks for the same person, so up to three messages
                                            // can be attached before the method returns.
                                            returnWert = false;
                                        }
                                    }
                                }
                            }

                            // Freizeitrisiko
                            if (risikoPruefung.Any(_r => _r.Fragenkomplex != null &&
                                _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige &&
                                _f.Bezeichnung == "Gesundheit und Risiko")))
                            {
                                // Same pattern as the illness check, with keys "26"/"163". The
                                // application side is the first Hobby complex.
                                IEnumerable<BT_Fragenkomplex> fragenkomplexRisiko = risikoPruefung.FirstOrDefault(_r =>
                                    _r.Fragenkomplex != null &&
                                    _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige &&
                                    _f.Bezeichnung == "Gesundheit und Risiko")).Fragenkomplex
                                    .Where(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung == "Gesundheit und Risiko");

                                List<BT_EinfacheFrage> lstVorabanfrage = BT_BLAntrag.SucheAlleEinfachenFragenMitContains(fragenkomplexRisiko.ToList(), "26", "163");
                                if (lstVorabanfrage.Any())
                                {
                                    if (risikoPruefung.Any(_r => _r.Fragenkomplex != null &&
                                        _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtBasis.Hobby)))
                                    {
                                        IEnumerable<BT_Fragenkomplex> fragenkomplex = risikoPruefung.FirstOrDefault(_r => _r.Fragenkomplex != null &&
                                            _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtBasis.Hobby)).Fragenkomplex
                                            .Where(_f => _f.ArtID == BT_EnumFragenkomplexArtBasis.Hobby);

                                        List<BT_EinfacheFrage> lstAntrag = BT_BLAntrag.SucheAlleEinfachenFragenMitContains(fragenkomplex.ToList(), "26", "163");

                                        foreach (BT_EinfacheFrage frageVorabanfrage in lstVorabanfrage)
                                        {
                                            BT_WertMitID sportSchluesselVorab = frageVorabanfrage.LiefereTechnischeInfo("dbKey");
                                            if (sportSchluesselVorab != null && !lstAntrag.Any(_f => _f.LiefereTechnischeInfo("dbKey", sportSchluesselVorab.Wert) != null))
                                            {
                                                // The sport's free text is the answer text of the
                                                // pre-inquiry question. Only entries that have a
                                                // "dbKey" and no application counterpart are added.
                                                alleSportarten.Add((frageVorabanfrage as BT_FrageText).AntwortText.Freitext);
                                            }
                                        }

                                        if (alleSportarten.Count > 0)
                                        {
                                            string fehlertext = "";

                                            if (alleSportarten.Count > 1)
                                            {
                                                fehlertext = "Bitte übernehmen Sie noch die folgenden Freizeitrisiken aus der Vorabanfrage in den Antrag: ";
                                            }
                                            else
                                            {
                                                fehlertext = "Bitte übernehmen Sie noch das folgende Freizeitrisiko aus der Vorabanfrage in den Antrag: ";
                                            }
                                            int count = 0;
                                            foreach (string sportart in alleSportarten)
                                            {
                                                if (count > 0)
                                                {
                                                    fehlertext += ", ";
                                                }

                                                fehlertext += sportart;
                                                count++;
                                            }

                                            // For leisure risks the message sits one level higher
                                            // than for illnesses: on the first element of the
                                            // first Hobby complex itself.
                                            fragenkomplex.ToList()[0].Element[0].AddTechnischeInfo("Fehler", fehlertext);
                                            returnWert = false;
                                        }
                                    }
                                }
                            }

                            // Auslandsaufenthalt
                            if (risikoPruefung.Any(_r => _r.Fragenkomplex != null &&
                                _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige &&
                                _f.Bezeichnung == "Gesundheit und Risiko")))
                            {
                                // Same pattern again, with keys "31"/"45". The application side is
                                // the first Ausland complex, and the message goes on its first
                                // element.
                                IEnumerable<BT_Fragenkomplex> fragenkomplexRisiko = risikoPruefung.FirstOrDefault(_r =>
                                    _r.Fragenkomplex != null &&
                                    _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige &&
                                    _f.Bezeichnung == "Gesundheit und Risiko")).Fragenkomplex
                                    .Where(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung == "Gesundheit und Risiko");

                                List<BT_EinfacheFrage> lstVorabanfrage = BT_BLAntrag.SucheAlleEinfachenFragenMitContains(fragenkomplexRisiko.ToList(), "31", "45");
                                if (lstVorabanfrage.Any())
                                {
                                    if (risikoPruefung.Any(_r => _r.Fragenkomplex != null &&
                                        _r.Fragenkomplex != null &&
                                        _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Ausland)))
                                    {
                                        IEnumerable<BT_Fragenkomplex> fragenkomplex = risikoPruefung.FirstOrDefault(_r => _r.Fragenkomplex != null &&
                                            _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Ausland)).Fragenkomplex
                                            .Where(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Ausland);

                                        List<BT_EinfacheFrage> lstAntrag = BT_BLAntrag.SucheAlleEinfachenFragenMitContains(fragenkomplex.ToList(), "31", "45");

                                        foreach (BT_EinfacheFrage frageVorabanfrage in lstVorabanfrage)
                                        {
                                            BT_WertMitID landSchluesselVorab = frageVorabanfrage.LiefereTechnischeInfo("dbKey");
                                            if (landSchluesselVorab != null && !lstAntrag.Any(_f => _f.LiefereTechnischeInfo("dbKey", landSchluesselVorab.Wert) != null))
                                            {
                                                alleLaender.Add((frageVorabanfrage as BT_FrageText).AntwortText.Freitext);
                                            }
                                        }

                                        if (alleLaender.Count > 0)
                                        {
                                            string fehlertext = "";

                                            if (alleLaender.Count > 1)
                                            {
                                                fehlertext = "Bitte übernehmen Sie noch die folgenden Auslandsaufenthalte aus der Vorabanfrage in den Antrag: ";
                                            }
                                            else
                                            {
                                                fehlertext = "Bitte übernehmen Sie noch den folgenden Auslandsaufenthalt aus der Vorabanfrage in den Antrag: ";
                                            }
                                            int count = 0;
                                            foreach (string land in alleLaender)
                                            {
                                                if (count > 0)
                                                {
                                                    fehlertext += ", ";
                                                }

                                                fehlertext += land;
                                                count++;
                                            }

                                            fragenkomplex.ToList()[0].Element[0].AddTechnischeInfo("Fehler", fehlertext);
                                            returnWert = false;
                                        }
                                    }
                                }
                            }

                            // The check is done per person: after all three topics, the first
                            // person with any missing entry ends the method with false. The
                            // attached "Fehler" infos tell the user what to carry over, and
                            // FehlerAusRisikoprüfung is not set here.
                            if (!returnWert)
                            {
                                return returnWert;
                            }
                        }
                    }
                }

                // Compass Case füllen
                Case compassCase = null;
                // Builds the case for the service from the application data.
                compassCase = erstelleCompassFall(false, true, _vorabanfrage, _antragMakler, _voranfrageMakler);

                // The serialized case is stored in technischeDaten before Complete is set and
                // before ErgaenzeRisikodaten adds the risk answers. This stored copy is the base
                // case, not the one that is sent.
                antragspruefung.technischeDaten = KonvertStringZuBase64Byte(compassCase.Serialize());

                // Under the usual XML-serializer pattern, Complete is only written when its
                // Specified flag is true, so both lines are needed together.
                compassCase.CompleteSpecified = true;
                compassCase.Complete = CaseComplete.Item10;

                // The counter starts at 10 and is passed by ref to ErgaenzeRisikodaten, which may
                // advance it while adding answers.
                int antwortCounter = 10;
                try
                {
                    foreach (var person in alleVP)
                    {
                        // Completeness is judged only on each person's first risk record. A person
                        // with no risk record passes null to
                        // SindAlleGesundheitsfrageVollstaendigGeantwortet.
                        bool isRisikoNochNichtVollstaendigBeantwortet = !BT_LebenBasis.SindAlleGesundheitsfrageVollstaendigGeantwortet(person.GetRisikopruefung().FirstOrDefault());
                        // The completeness rule applies only when Antrag.Vorabanfrage is null or
                        // longer than 20 characters. Otherwise every person passes this check.
                        if (Antrag.Vorabanfrage == null || Antrag.Vorabanfrage.Length > 20)
                        {
                            // In pre-inquiry mode, unanswered health questions always stop the
                            // run.
                            if (_vorabanfrage && isRisikoNochNichtVollstaendigBeantwortet)
                            {
                                this.FehlerAusRisikoprüfung = "Es wurden nicht alle Pflichtfelder ausgefüllt.";
                                return false;
                            }
                            else if (!_vorabanfrage && Daten.Vorabanfrage == null &&
                                !TAA.GetLebenElementarProdukte().Any(
                                    ep => ep.IstHauptversicherung == true && ep.HatHinterbliebenenrente() && ep.IstMitVersichertePerson(person))
                                && isRisikoNochNichtVollstaendigBeantwortet)
                            {
                                this.FehlerAusRisikoprüfung = "Es wurden nicht alle Pflichtfelder ausgefüllt.";
                                return false;
                            }
                        }
                    }

                    // Adds the risk answers to the case in place. The broker flag passed on is
                    // true for either broker mode.
                    ErgaenzeRisikodaten(ref compassCase, true, false, ref antwortCounter, _antragMakler || _voranfrageMakler, _vorabanfrage);
                }
                catch (Exception ex)
                {
                    // The error text is set before the exception is rethrown, so callers that
                    // catch it can still show a reason.
                    this.FehlerAusRisikoprüfung = "Technischer Fehler (Ergänzung der Risikodaten)";

                    throw ex;
                }

                operationResult operationResult = null;
                try
                {
                    // The token is fetched lazily, only when none is held yet, and is then reused
                    // for later calls.
                    if (string.IsNullOrEmpty(nvgToken))
                    {
                        GetNvgToken();
                    }

                    operationResult = RisikopruefungWS(compassCase);
                }
                catch (Exception ex)
                {
                    // A failed service call ends the session and records a PruefungTechnisch
                    // result that carries the full case and the same Voranfrage/Antrag type rule.
                    // It then throws a BT_Exception built from the original exception's message.
                    BeendeCompassSitzung();

                    BT_Exception btException = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, ex.Message), null);
                    if (antragspruefung != null)
                    {
                        antragspruefung.Pruefergebnis = new BT_Pruefergebnis();
                        antragspruefung.Pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.PruefungTechnisch;
                        if (compassCase != null)
                        {
                            antragspruefung.Pruefergebnis.gepruefteDaten = KonvertStringZuBase64Byte(compassCase.Serialize());
                        }
                        if (_vorabanfrage || _voranfrageMakler)
                        {
                            antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Voranfrage;
                        }
                        else
                        {
                            antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Antrag;
                        }
                    }



                    this.FehlerAusRisikoprüfung = "Technischer Fehler: Ergebnisdaten konnten nicht ausgewertet werden - Deserialisierung";
                    
                    throw btException;
                }

                // A null result from the service is reported through the final else branch and
                // returns false without storing a result.
                if (operationResult != null)
                {
                    // A fresh result object is built for every successful call. Earlier details
                    // are never merged into it.
                    BT_Pruefergebnis pruefergebnis = new BT_Pruefergebnis();

                    if (_vorabanfrage)
                    {
                        // In pre-inquiry mode the application date is set to today, and only when
                        // the service returned a result.
                        Antrag.Antragsdatum_DateTime = DateTime.Today;
                    }

                    // gepruefteDaten holds the case as sent, with the risk answers added. The
                    // earlier technischeDaten holds the base case.
                    pruefergebnis.gepruefteDaten = KonvertStringZuBase64Byte(compassCase.Serialize());
                    if (_vorabanfrage || _voranfrageMakler)
                    {
                        pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Voranfrage;
                    }
                    else
                    {
                        pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Antrag;
                    }

                    // Only return codes "0" and "1" are evaluated. Any other code records a
                    // PruefungTechnisch result and still returns true, so callers have to look at
                    // ArtID to notice it.
                    if ((operationResult.returnCode == "0") || (operationResult.returnCode == "1"))
                    {
                        pruefergebnis.CompassErgebnisdaten = KonvertStringZuBase64Byte(operationResult.Serialize());
                        // For code "1" with errors, the hint uses only the first error's text
                        // after its first colon. For example, "W1: Limit exceeded" gives the
                        // prefix followed by " Limit exceeded", keeping the leading space. A colon
                        // at position 0, or no colon, keeps the whole text.
                        if (operationResult.returnCode == "1" && operationResult.errorDescription != null && operationResult.errorDescription.Count > 0)
                        {
                            pruefergebnis.Hinweis = "Compass Warnung: ";
                            if (operationResult.errorDescription[0].errorText.IndexOf(":") > 0)
                            {
                                pruefergebnis.Hinweis += operationResult.errorDescription[0].errorText.Substring(operationResult.errorDescription[0].errorText.IndexOf(":") + 1);
                            }
                            else
                            {
                                pruefergebnis.Hinweis += operationResult.errorDescription[0].errorText;
                            }
                        }

                        // Counts the successful evaluations of this record. A null count starts at
                        // 1, so every evaluated call adds exactly one.
                        if (antragspruefung.AnzahlPruefungen == null)
                        {
                            antragspruefung.AnzahlPruefungen = 1;
                        }
                        else
                        {
                            antragspruefung.AnzahlPruefungen = antragspruefung.AnzahlPruefungen + 1;
                        }
                        // The stored result and the local pruefergebnis are now the same object.
                        // Every ArtID assigned below, and whatever AuswertungRisikoObjekte
                        // changes, shows up on antragspruefung until a copy replaces it.
                        antragspruefung.Pruefergebnis = pruefergebnis;

                        bool retorYesNO = false;
                        // The result must come as a resultDestinationReference that holds a
                        // directResultReference that holds a Result. If any level has another
                        // shape, retorYesNO ends the method with the "Struktur falsch" message,
                        // although the result and counter are already stored.
                        if (operationResult.Item is resultDestinationReference)
                        {
                            if ((operationResult.Item as resultDestinationReference).Item is directResultReference)
                            {
                                if ((((operationResult.Item as resultDestinationReference).Item as directResultReference).Result) is Result)
                                {
                                    operationResult returnCode = operationResult;
                                    // Maps the top-level ResultLevelId. "1" and "4" give Normal,
                                    // "0" gives AnnahmeMitZuschlag, "3" and "7" give
                                    // Zurueckstellung, and "2", "5" and "6" give
                                    // telefonischeNachfrage. Any other value leaves ArtID as the
                                    // new BT_Pruefergebnis holds it and skips the risk evaluation.
                                    if ((((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).ResultLevelId == "1")
                                    {
                                        pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.Normal;
                                    }
                                    else if ((((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).ResultLevelId == "4")
                                    {
                                        pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.Normal;
                                    }
                                    else if ((((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).ResultLevelId == "2" || (((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).ResultLevelId == "6" ||
                                    (((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).ResultLevelId == "0" || (((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).ResultLevelId == "3" ||
                                    (((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).ResultLevelId == "5" || (((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).ResultLevelId == "7")
                                    {
                                        if ((((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).ResultLevelId == "0")
                                        {
                                            pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.AnnahmeMitZuschlag;
                                        }
                                        else if ((((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).ResultLevelId == "3")
                                        {
                                            pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.Zurueckstellung;
                                        }
                                        else if ((((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).ResultLevelId == "5" || (((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).ResultLevelId == "2"
                                        || (((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).ResultLevelId == "6")
                                        {
                                            pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.telefonischeNachfrage;
                                        }
                                        else if ((((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).ResultLevelId == "7")
                                        {
                                            pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.Zurueckstellung;
                                        }

                                        // Only non-normal levels reach the detailed evaluation.
                                        // Normal results keep whatever details the new result
                                        // starts with.
                                        string hinweistext = "";
                                        // Keeps the CaseRisk items whose own level is one of the
                                        // same six non-normal values, while CaseObject items are
                                        // passed on whatever their level. AuswertungRisikoObjekte
                                        // gets pruefergebnis and the hint text by ref, so it can
                                        // change the result directly.
                                        IEnumerable<object> risiken = (((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).Items.Where(r => r is CaseRisk && ((r as CaseRisk).ResultLevelId == "2" || (r as CaseRisk).ResultLevelId == "6" || (r as CaseRisk).ResultLevelId == "0" || (r as CaseRisk).ResultLevelId == "3" || (r as CaseRisk).ResultLevelId == "5" || (r as CaseRisk).ResultLevelId == "7"));
                                        IEnumerable<object> objekte = (((returnCode.Item as resultDestinationReference).Item as directResultReference).Result).Items.Where(r => r is CaseObject);
                                        try
                                        {
                                            AuswertungRisikoObjekte(_nurFormulare, risiken, ((((returnCode.Item as resultDestinationReference).Item as directResultReference).Result)), ref pruefergebnis, ref hinweistext, _vorabanfrage, objekte);
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failing evaluation replaces the stored result with
                                            // a PruefungTechnisch one, throwing away the mapped
                                            // ArtID, and then rethrows.
                                            if (antragspruefung != null)
                                            {
                                                antragspruefung.Pruefergebnis = new BT_Pruefergebnis();
                                                antragspruefung.Pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.PruefungTechnisch;
                                                if (compassCase != null)
                                                {
                                                    antragspruefung.Pruefergebnis.gepruefteDaten = KonvertStringZuBase64Byte(compassCase.Serialize());
                                                }
                                                if (_vorabanfrage || _voranfrageMakler)
                                                {
                                                    antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Voranfrage;
                                                }
                                                else
                                                {
                                                    antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Antrag;
                                                }
                                            }

                                            this.FehlerAusRisikoprüfung = "Technischer Fehler: Ergebnisdaten konnten nicht ausgewertet werden - AuswertungRisikoObjekte";

                                            throw ex;
                                        }
                                    }
                                }
                                else
                                {
                                    retorYesNO = true;
                                }
                            }
                            else
                            {
                                retorYesNO = true;
                            }
                        }
                        else
                        {
                            retorYesNO = true;
                        }

                        if (retorYesNO)
                        {
                            this.FehlerAusRisikoprüfung = "Das Ergebnis aus dem Risikoprüfungssystem kann nicht ausgewertet werden. (Struktur falsch)";
                            return false;
                        }
                    }
                    else
                    {
                        if (antragspruefung != null)
                        {
                            antragspruefung.Pruefergebnis = new BT_Pruefergebnis();
                            antragspruefung.Pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.PruefungTechnisch;
                            if (compassCase != null)
                            {
                                antragspruefung.Pruefergebnis.gepruefteDaten = KonvertStringZuBase64Byte(compassCase.Serialize());
                            }
                            if (_vorabanfrage || _voranfrageMakler)
                            {
                                antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Voranfrage;
                            }
                            else
                            {
                                antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Antrag;
                            }
                        }

                        return true;
                    }

                    // Post-processing differs for direct business and broker business. Both
                    // branches react only to a telefonischeNachfrage result, and only the direct
                    // branch also handles joined lives.
                    if (!AntragMakler && !VoranfrageMakler)
                    {
                        if (pruefergebnis.ArtID == BT_ST_ArtPruefergebnis.telefonischeNachfrage)
                        {
                            // The financial-limit adjustment works on a clone for the
                            // disability-income limit and for the life sum-insured limit, with the
                            // flag false. The clone becomes the stored result, while the local
                            // pruefergebnis keeps the unadjusted state.
                            BT_Pruefergebnis kopie = (pruefergebnis.Clone() as BT_Pruefergebnis);
                            ManipulationFinanziellePruefungErgebnis(kopie, "Finanzielle Grenzen für Berufsunfähigkeitsversicherung", "Rentenhöhe", false);
                            ManipulationFinanziellePruefungErgebnis(kopie, "Finanzielle Grenzen für Lebensversicherung (Kapital/Risiko)", "Höhe Versicherungssumme", false);
                            antragspruefung.Pruefergebnis = kopie;
                        }

                        // This test reads the local pruefergebnis, so it uses the ArtID from the
                        // service mapping even when the adjusted clone is the stored result.
                        if (pruefergebnis.ArtID != BT_ST_ArtPruefergebnis.Normal)
                        {
                            // If any elementary product of the first life product has joined
                            // lives, every detail except BerufsZuschlagAbschlag conditions is
                            // removed from the stored result. For example, three details of which
                            // one is BerufsZuschlagAbschlag leave only that one.
                            if (TAA.GetErstesLebenProdukt().Elementarprodukt.Any(_e => (_e as SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt).HatVerbundeneLeben()))
                            {
                                // Details are collected first and removed afterwards, because
                                // removing them inside the foreach would change the collection
                                // being enumerated.
                                List<BT_DetailPruefergebnis> detailToDelete = new List<BT_DetailPruefergebnis>();
                                foreach (BT_DetailPruefergebnis detail in antragspruefung.Pruefergebnis.DetailPruefergebnis)
                                {
                                    if (detail.Kondition == null || detail.Kondition.ArtID != BT_EnumKonditionErweitert.BerufsZuschlagAbschlag)
                                    {
                                        detailToDelete.Add(detail);
                                    }
                                }
                                foreach (BT_DetailPruefergebnis detail in detailToDelete)
                                {
                                    antragspruefung.Pruefergebnis.DetailPruefergebnis.Remove(detail);
                                }

                                // Only when something was actually removed is the result forced to
                                // telefonischeNachfrage and marked with PruefungGD and its
                                // description.
                                if (detailToDelete.Count > 0)
                                {
                                    antragspruefung.Pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.telefonischeNachfrage;

                                    // These flags are set on the stored result, which may be the
                                    // copy made above.
                                    antragspruefung.Pruefergebnis.PruefungGD = true;
                                    antragspruefung.Pruefergebnis.BeschreibungPruefungGD = "verbundene Leben: immer normal votieren (Mantis 248792)";
                                }
                            }
                        }
                    }
                    else
                    {
                        // Broker business adjusts only the disability-income limit, with the flag
                        // true, again on a clone that replaces the stored result.
                        if (pruefergebnis.ArtID == BT_ST_ArtPruefergebnis.telefonischeNachfrage)
                        {
                            BT_Pruefergebnis kopie = (pruefergebnis.Clone() as BT_Pruefergebnis);
                            ManipulationFinanziellePruefungErgebnis(kopie,
                                "Finanzielle Grenzen für Berufsunfähigkeitsversicherung",
                                "Rentenhöhe",
                                true);
                            antragspruefung.Pruefergebnis = kopie;
                        }
                    }

                    // Looks for an answered foreign-stay question ("31"/"45"). The loop does not
                    // stop at a match, so the question and partnerID come from the last insured
                    // person with such an answer.
                    BT_EinfacheFrage frageSzMitAuslaendigReiseja = null;
                    string partnerID = "";
                    foreach (var person in alleVP)
                    {
                        List<BT_Risikopruefung> risikoPruefung = person.GetRisikopruefung();
                        if (risikoPruefung != null)
                        {
                            // The Ausland complex is preferred. The "Gesundheit und Risiko"
                            // complex is the fallback, so an answer given only in the pre-inquiry
                            // part is found too.
                            BT_Risikopruefung risikopruefungAusland = risikoPruefung.FirstOrDefault(_r => _r.Fragenkomplex != null && _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Ausland));
                            if (risikopruefungAusland == null)
                            {
                                risikopruefungAusland = risikoPruefung.FirstOrDefault(_r => _r.Fragenkomplex != null && _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung == "Gesundheit und Risiko"));
                            }
                            if (risikopruefungAusland != null)
                            {
                                BT_EinfacheFrage frageAusland = BT_BLAntrag.SucheEinfacheFrageMitContains(risikopruefungAusland.Fragenkomplex, "31", "45", false);
                                if (frageAusland != null && BT_BLAntrag.FrageHatAntwort(frageAusland))
                                {
                                    frageSzMitAuslaendigReiseja = frageAusland;
                                    partnerID = person.PartnerID;
                                }
                            }
                        }
                    }
                    //Auslandsreisen - nur bei NES.POS!!!
                    if (frageSzMitAuslaendigReiseja != null && BT_BLAntrag.FrageHatAntwort(frageSzMitAuslaendigReiseja))
                    {
                        // For an application whose first life product's main insurance is NES, an
                        // answered foreign stay always leads to a rebuilt result with
                        // telefonischeNachfrage that keeps only selected details from the stored
                        // result.
                        if (!_vorabanfrage && TAA.GetErstesLebenProdukt().GetHauptVersicherung().IstNES())
                        {
                            BT_Pruefergebnis pruefergebnisErgebnis = new BT_Pruefergebnis();
                            pruefergebnisErgebnis.ArtID = BT_ST_ArtPruefergebnis.telefonischeNachfrage;

                            // Details with a form and details with only a doctor's report are
                            // taken over as the same objects, not as copies, and in that order.
                            IEnumerable<BT_DetailPruefergebnis> vorerkrankungJa = antragspruefung.Pruefergebnis.DetailPruefergebnis.Where(_d => _d.Formular != null);
                            if (vorerkrankungJa.Any())
                            {
                                pruefergebnisErgebnis.DetailPruefergebnis.AddRange(vorerkrankungJa);
                            }

                            IEnumerable<BT_DetailPruefergebnis> arztberichtJa = antragspruefung.Pruefergebnis.DetailPruefergebnis.Where(_d => _d.Arztbericht != null && _d.Formular == null);
                            if (arztberichtJa.Any())
                            {
                                pruefergebnisErgebnis.DetailPruefergebnis.AddRange(arztberichtJa);
                            }

                            // A forwarded detail is only taken over, as a clone, when its tariff
                            // result is Ablehnung. Any such detail turns the whole result into
                            // Ablehnung.
                            foreach (BT_DetailPruefergebnis detail in antragspruefung.Pruefergebnis.DetailPruefergebnis.Where(_d => _d.Weiterleitung != null))
                            {
                                if (detail.TarifergebnisArtID == BT_ST_ArtPruefergebnis.Ablehnung)
                                {
                                    pruefergebnisErgebnis.DetailPruefergebnis.Add(detail.Clone() as BT_DetailPruefergebnis);
                                    pruefergebnisErgebnis.ArtID = BT_ST_ArtPruefergebnis.Ablehnung;
                                }
                            }

                            // When none of the groups matched, a single placeholder detail for the
                            // person found above is added, so the result always lists what has to
                            // be checked.
                            if (pruefergebnisErgebnis.DetailPruefergebnis.Count == 0)
                            {
                                BT_DetailPruefergebnis zuPruefen = new BT_DetailPruefergebnis();
                                zuPruefen.BetroffenePerson = new BT_BetroffenePerson();
                                zuPruefen.BetroffenePerson.PartnerID = partnerID;
                                zuPruefen.ProduktID = "Dread Disease";
                                zuPruefen.Kondition = null;
                                zuPruefen.Nachfrage = null;
                                zuPruefen.Weiterleitung = new BT_Weiterleitung();
                                zuPruefen.Weiterleitung.Text = "zu prüfende Auslandsreise";
                                zuPruefen.TarifergebnisArtID = BT_ST_ArtPruefergebnis.telefonischeNachfrage;
                                pruefergebnisErgebnis.DetailPruefergebnis.Add(zuPruefen);
                            }

                            // Replacing the stored result here throws away all other details and
                            // any hint, and the GD flag records that this rule applied.
                            antragspruefung.Pruefergebnis = pruefergebnisErgebnis;
                            antragspruefung.Pruefergebnis.PruefungGD = true;
                            antragspruefung.Pruefergebnis.BeschreibungPruefungGD = "NES: Auslandsreise muss immer geprüft werden";
                        }
                        else if (_vorabanfrage && TAA.GetLebenProdukte().Any(_p => _p.IstNES()))
                        {
                            BT_Pruefergebnis pruefergebnisErgebnis = (antragspruefung.Pruefergebnis.Clone() as BT_Pruefergebnis);
                            pruefergebnisErgebnis.ArtID = BT_ST_ArtPruefergebnis.telefonischeNachfrage;

                            // Despite its name, this selection holds the details whose ProduktID
                            // is "Dread Disease". Because the query is lazy, it is evaluated again
                            // each time it is enumerated.
                            IEnumerable<BT_DetailPruefergebnis> alleOhneDread = pruefergebnisErgebnis.DetailPruefergebnis.Where(_d => _d.ProduktID == "Dread Disease");
                            IEnumerable<BT_DetailPruefergebnis> vorerkrankungJa = alleOhneDread.Where(_d => _d.Formular != null);
                            BT_List<BT_DetailPruefergebnis> alleMitDread = new BT_List<BT_DetailPruefergebnis>();
                            int indexDread = -1;
                            if (alleOhneDread.Any())
                            {
                                // Details with a form, then details with only a doctor's report,
                                // are set to telefonischeNachfrage and cloned into the replacement
                                // list. Forwarded details are cloned only when their result is
                                // Ablehnung.
                                foreach (BT_DetailPruefergebnis detail in vorerkrankungJa.Where(_d => _d.Formular != null))
                                {
                                    detail.TarifergebnisArtID = BT_ST_ArtPruefergebnis.telefonischeNachfrage;
                                    alleMitDread.Add(detail.Clone() as BT_DetailPruefergebnis);
                                }
                                foreach (BT_DetailPruefergebnis detail in alleOhneDread.Where(_d => _d.Arztbericht != null && _d.Formular == null))
                                {
                                    detail.TarifergebnisArtID = BT_ST_ArtPruefergebnis.telefonischeNachfrage;
                                    alleMitDread.Add(detail.Clone() as BT_DetailPruefergebnis);
                                }

                                foreach (BT_DetailPruefergebnis detail in alleOhneDread.Where(_d => _d.Weiterleitung != null))
                                {
                                    if (detail.TarifergebnisArtID == BT_ST_ArtPruefergebnis.Ablehnung)
                                    {
                                        alleMitDread.Add(detail.Clone() as BT_DetailPruefergebnis);
                                    }
                                }
                                // Remembers where the first "Dread Disease" detail was. Only other
                                // products' details come before it, so the index is still valid
                                // after the removal below.
                                indexDread = pruefergebnisErgebnis.DetailPruefergebnis.IndexOf(alleOhneDread.First());
                            }
                            // Every "Dread Disease" detail is removed, including ones that matched
                            // no group, before the replacements go back in.
                            pruefergebnisErgebnis.DetailPruefergebnis.RemoveAll(_d => _d.ProduktID == "Dread Disease");

                            if (alleMitDread.Count == 0)
                            {
                                BT_DetailPruefergebnis zuPruefenDread = new BT_DetailPruefergebnis();
                                zuPruefenDread.ProduktID = "Dread Disease";
                                zuPruefenDread.BetroffenePerson = new BT_BetroffenePerson();
                                zuPruefenDread.BetroffenePerson.PartnerID = partnerID;
                                zuPruefenDread.Kondition = null;
                                zuPruefenDread.Nachfrage = null;
                                zuPruefenDread.Weiterleitung = new BT_Weiterleitung();
                                zuPruefenDread.Weiterleitung.Text = "zu prüfende Auslandsreise";
                                zuPruefenDread.TarifergebnisArtID = BT_ST_ArtPruefergebnis.telefonischeNachfrage;
                                alleMitDread.Add(zuPruefenDread);
                            }

                            // A negative index means no Dread Disease detail was found, so the
                            // entries are appended at the end instead.
                            if (indexDread >= 0)
                            {
                                // For example, details [X, D1, Y, D2], where D1 has a form and D2
                                // only a report, give index 1. Removal leaves [X, Y], and
                                // inserting the clones gives [X, D1', D2', Y].
                                pruefergebnisErgebnis.DetailPruefergebnis.InsertRange(indexDread, alleMitDread);
                            }
                            else
                            {
                                pruefergebnisErgebnis.DetailPruefergebnis.AddRange(alleMitDread);
                            }

                            // The rebuilt clone becomes the stored result and is marked with
                            // PruefungGD and the NES description.
                            antragspruefung.Pruefergebnis = pruefergebnisErgebnis;
                            antragspruefung.Pruefergebnis.PruefungGD = true;
                            antragspruefung.Pruefergebnis.BeschreibungPruefungGD = "NES: Auslandsreise muss immer geprüft werden";
                        }
                    }



                    // On every successful path that reaches this point, each non-empty question
                    // complex of every risk record of every insured person gets a "rechneMich"
                    // info on its first element.
                    foreach (var person in alleVP)
                    {
                        for (int a = 0; a < person.ZusaetzlichePartnerdaten.Count; a++)
                        {
                            if (person.ZusaetzlichePartnerdaten[a] is BT_Risikopruefung)
                            {
                                // The complexes are copied into a list first, so the loop walks a
                                // fixed snapshot while infos are added.
                                foreach (BT_Fragenkomplex fragenkomplex in ((person.ZusaetzlichePartnerdaten[a] as BT_Risikopruefung).Fragenkomplex).ToList<BT_Fragenkomplex>())
                                {
                                    if (fragenkomplex.Element.Count > 0)
                                    {
                                        fragenkomplex.Element[0].AddTechnischeInfo("rechneMich", "true");
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A null service result returns false without storing a result, even though
                    // the counter and case data were already handled.
                    this.FehlerAusRisikoprüfung = "Das Ergebnis aus dem Risikoprüfungssystem kann nicht ausgewertet werden. (kein operationResult)";
                    return false;
                }
            }
            else
            {
                // Reached when the application has no BT_Antragspruefung in its additional data.
                this.FehlerAusRisikoprüfung = "Es wurde keine Risikoprüfung am POS gewünscht.";
                return false;
            }

            // Reached only after a service result was evaluated and all post-processing was done.
            return true;
        }
    }
}
