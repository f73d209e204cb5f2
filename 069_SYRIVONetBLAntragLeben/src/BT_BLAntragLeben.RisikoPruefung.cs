/*
 * Runs the local automated risk check for a life insurance application or pre-inquiry and stores
 * its outcome in the BT_Antragspruefung entry found in the application's additional data. Unless
 * the call is routed to the web-service variant, the method first decides from that entry whether
 * a check is wanted at all; for full applications it then makes sure that answers from the earlier
 * pre-inquiry (diagnoses, leisure risks, stays abroad) were carried over. It then opens the socket
 * connection, builds and completes the case, sends one assess request and maps the returned result
 * level onto a BT_Pruefergebnis. Afterwards the stored result is adjusted by fixed rules for
 * financial limits, linked lives and foreign travel, per-person clauses are added to the summary,
 * and the question complexes are marked. FehlerAusRisikoprüfung carries the reason text for most
 * false returns and rethrown errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Konfiguration;
using System.Threading;
using SYRIVO.Net.BL.Basis;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : SYRIVO.Net.BL.Antrag.BT_BLAntrag, IDisposable
    {
        #region public method

        #region Compass
        /// <summary>
        /// Returns true when a stored result is kept, when only forms are wanted, when the answer
        /// was evaluated, or when the service answered with a code other than "0" or "1" (a failure
        /// result is then stored). Returns false when no check is wanted, required data are
        /// incomplete, or the answer cannot be read. Technical errors are rethrown after a failure
        /// text or failure result has been set.
        /// </summary>
        public bool RisikoPruefung(bool _nurFormulare, bool _vorabanfrage, bool _antragMakler, bool _voranfrageMakler)
        {
            // With the web-service switch on, the whole check, including handling of all four
            // flags, is left to RisikoPruefungWS and none of the code below runs.
            if (CompassAufrufUeberWebservice)
            {
                return RisikoPruefungWS(_nurFormulare, _vorabanfrage, _antragMakler, _voranfrageMakler);
            }

            // One list per topic collects pre-inquiry answers that have no counterpart in the
            // application. They only receive entries right before the early return further down,
            // so they never carry entries from one person into a later person's message.
            List<string> diagnoseVorab = new List<string>();
            List<string> sportVorab = new List<string>();
            List<string> landVorab = new List<string>();

            // Fetched once; the same list drives the completeness checks, the foreign-travel
            // search, the clause assembly and the final marking of the complexes.
            List<BT_Person> vPersonen = GetVersichertePersonen();
            // Kept in properties because the post-processing after the evaluation reads
            // AntragMakler and VoranfrageMakler rather than the parameters.
            AntragMakler = _antragMakler;
            VoranfrageMakler = _voranfrageMakler;

            BT_Antragspruefung antragspruefung = null;

            #region prüefen, ob es zusätzliche Antragsdaten in Form eines Antragsprüfungsergebnisses gibt
            // Without a BT_Antragspruefung entry there is nowhere to store a result, so the outer
            // else ends the check with false. With several such entries, only the first is used.
            if (Antrag.ZusaetzlicheAntragsdaten != null &&
                Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                // es handelt sich um einen Online-Antrag, der noch geprüft werden muss
                Log4BT.Info(BT_LogBereich.Versicherungsoberflaeche,
                    "RisikoPruefung");
                antragspruefung =
                    Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>()
                    .FirstOrDefault();
                // The three checks run in this order. For an application, a missing or false
                // fragenAmPOS ends the check with false; an application whose stored result
                // already has an ArtID keeps it and returns true; a scanned application
                // (ScanAntrag true) is accepted as it is in either mode. A pre-inquiry never hits
                // the first two checks.
                if (antragspruefung != null)
                {
                    // keine Vorabanfrage am POS
                    if (!_vorabanfrage && (antragspruefung.fragenAmPOS == null || !antragspruefung.fragenAmPOS.Value))
                    {
                        FehlerAusRisikoprüfung = "Es wurde keine Risikoprüfung am POS gewünscht.";
                        return false;
                    }
                    else if ((antragspruefung.Pruefergebnis != null 
                        && antragspruefung.Pruefergebnis.ArtID != null)
                        && (!_vorabanfrage))
                    {
                        // der Antrag wurde bereits am POS geprüft
                        //wenn ja, dann wird der vorhandene Antrag verwendet
                        return true;
                    }
                    else if (antragspruefung.ScanAntrag != null
                        && antragspruefung.ScanAntrag.HasValue
                        && antragspruefung.ScanAntrag.Value)
                    {
                        return true;
                    }
                }
                else
                {
                    FehlerAusRisikoprüfung = "Es wurde keine Risikoprüfung am POS gewünscht.";
                    return false;
                }

                // A fresh check follows, so the payloads of the earlier result are cleared and the
                // kind of check is set: pre-inquiry when either pre-inquiry flag is set, otherwise
                // application. The old ArtID stays on the object until it is replaced.
                if (antragspruefung.Pruefergebnis != null)
                {
                    antragspruefung.Pruefergebnis.CompassErgebnisdaten = null;
                    antragspruefung.Pruefergebnis.gepruefteDaten = null;

                    if (_vorabanfrage | _voranfrageMakler)
                    {
                        antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Voranfrage;
                    }
                    else
                    {
                        antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Antrag;
                    }                    
                }
                // A forms-only request gets an empty result object in place of the cleared one and
                // finishes without contacting the assessment service.
                if (_nurFormulare)
                {
                    antragspruefung.Pruefergebnis = new BT_Pruefergebnis();
                    return true;
                }
            }
            else
            {
                FehlerAusRisikoprüfung = "Es wurde keine Risikoprüfung am POS gewünscht.";
                return false;
            }
            
            #endregion prüefen, ob es zusätzliche Antragsdaten in Form eines Antragsprüfungsergebnisses gibt
            
            // Only a full application is compared with the earlier pre-inquiry. The pre-inquiry
            // answers sit in the complex of type Sonstige named "Gesundheit und Risiko", the
            // application answers in the Gesundheit, Hobby and Ausland complexes of the same
            // person.
            if (!_vorabanfrage)
            {
                bool alleGesundeheitsdatenDa = true;
                // Persons are checked in turn; the first person with a gap ends the method at the
                // early return below, so later persons are not examined.
                foreach (BT_Person person in vPersonen)
                {
                    List<BT_Risikopruefung> risiken = person.GetRisikopruefung();

                    if (risiken != null)
                    {
                        if (risiken.Any(_r => _r.Fragenkomplex != null && _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung == "Gesundheit und Risiko")))
                        {
                            // Only the first risk record holding such a complex is used, and from
                            // it every complex of that kind is taken.
                            IEnumerable<BT_Fragenkomplex> diagnosen = risiken.Where(_r => _r.Fragenkomplex != null && _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung == "Gesundheit und Risiko")).FirstOrDefault().Fragenkomplex.Where(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung == "Gesundheit und Risiko");
            
                            // Pre-inquiry questions are searched with the key pair "8"/"115"; the
                            // application side below is searched with the same pair, so both lists
                            // hold the same kind of question.
                            var einfachefragenVorab = SucheAlleEinfachenFragenMitContains(diagnosen.ToList(), "8", "115");
                            
                            if (einfachefragenVorab.Any())
                            {
                                // Without a Gesundheit complex in the application there is nothing
                                // to compare, and the diagnosis check is skipped for this person.
                                if (risiken.Any(_r => _r.Fragenkomplex != null && _r.Fragenkomplex != null && _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit)))
                                {
                                    IEnumerable<BT_Fragenkomplex> diagnosenVorab = risiken.Where(_r => _r.Fragenkomplex != null && _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit)).FirstOrDefault().Fragenkomplex.Where(_f => _f.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit);

                                    List<BT_EinfacheFrage> einfachefragenAntrag = SucheAlleEinfachenFragenMitContains(diagnosenVorab.ToList(), "8", "115");
                                   
                                    foreach (BT_FrageText frage in einfachefragenVorab.OfType<BT_FrageText>())
                                    {
                                        // A pre-inquiry question counts as carried over when any
                                        // application question has a "dbKey" entry with the same
                                        // value; questions without a "dbKey" entry are ignored.
                                        BT_WertMitID diagnoseSchluesselVorab = frage.LiefereTechnischeInfo("dbKey");
                                        
                                        // Example: pre-inquiry questions keyed K1 and K2,
                                        // application questions keyed K1 only; K2 finds no match,
                                        // so the free-text answer of the K2 question is added to
                                        // the list.
                                        if (diagnoseSchluesselVorab != null && !einfachefragenAntrag.Any(_f => _f.LiefereTechnischeInfo("dbKey", diagnoseSchluesselVorab.Wert) != null))
                                        {
                                            diagnoseVorab.Add(frage.AntwortText.Freitext);
                                        }
                                    }

                                    if (diagnoseVorab.Count > 0)
                                    {
                                        String fehlerText = "";
                                        
                                        // Singular or plural wording is chosen from the number of
                                        // missing entries before the answer texts are joined.
                                        if (diagnoseVorab.Count > 1)
                                        {
                                            fehlerText = "Bitte übernehmen Sie noch die folgenden Erkrankungen aus der Vorabanfrage in den Antrag: ";    
                                        }
                                        else
                                        {
                                            fehlerText = "Bitte übernehmen Sie noch die folgende Erkrankung aus der Vorabanfrage in den Antrag: ";
                                        }
                                        // The separator ", " goes only before the second and later
                                        // entries: ["A", "B"] ends the message in "A, B", ["A"] in
                                        // "A".
                                        int z = 0;
                                        foreach (String err in diagnoseVorab)
                                        {
                                            if (z > 0)
                                            {
                                                fehlerText += ", ";
                                            }
                                            fehlerText += err;
                                            z++;
                                        }
                                        // Fehlermeldung muss im Fragenkomplex in der ersten Frage gespeichert werden, da die Information sonst nicht weitergegeben werden kann
                                        BT_Gliederungspunkt gliederungspunkt = (diagnosenVorab.ToList()[0].Element[0] as BT_Gliederungspunkt);
                                        if(gliederungspunkt != null)
                                        {
                                            gliederungspunkt.Element[0].AddTechnischeInfo("Fehler", fehlerText);
                                        }
                                        alleGesundeheitsdatenDa = false;
                                    }
                                }
                            }

                            // Same carry-over check for leisure risks, using the key pair
                            // "26"/"163" on the pre-inquiry complex and the application's Hobby
                            // complex.
                            var einfachefragenSportVorab = SucheAlleEinfachenFragenMitContains(diagnosen.ToList(), "26", "163");
                            if (einfachefragenSportVorab.Any())
                            {
                                if (risiken.Any(_r => _r.Fragenkomplex != null && _r.Fragenkomplex != null && _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtBasis.Hobby)))
                                {
                                    IEnumerable<BT_Fragenkomplex> sportsVorab = risiken.Where(_r => _r.Fragenkomplex != null && _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtBasis.Hobby)).FirstOrDefault().Fragenkomplex.Where(_f => _f.ArtID == BT_EnumFragenkomplexArtBasis.Hobby);

                                    List<BT_EinfacheFrage> einfachefragenSportAntrag = SucheAlleEinfachenFragenMitContains(sportsVorab.ToList(), "26", "163");
                                    
                                    foreach (BT_FrageText frage in einfachefragenSportVorab.OfType<BT_FrageText>())
                                    {
                                        BT_WertMitID sportSchluesselVorab = frage.LiefereTechnischeInfo("dbKey");
                                        if (sportSchluesselVorab != null && !einfachefragenSportAntrag.Any(_f => _f.LiefereTechnischeInfo("dbKey", sportSchluesselVorab.Wert) != null))
                                        {
                                            sportVorab.Add(frage.AntwortText.Freitext);
                                        }
                                    }
                                    if (sportVorab.Count > 0)
                                    {
                                        string fehlerText = "";
                                        if (sportVorab.Count > 1)
                                        {
                                            fehlerText = "Bitte übernehmen Sie noch die folgenden Freizeitrisiken aus der Vorabanfrage in den Antrag: ";
                                        }
                                        else
                                        {
                                            fehlerText = "Bitte übernehmen Sie noch das folgende Freizeitrisiko aus der Vorabanfrage in den Antrag: ";
                                        }
                                        int z = 0;
                                        foreach (string err in sportVorab)
                                        {
                                            if (z > 0)
                                            {
                                                fehlerText += ", ";
                                            }
                                            fehlerText += err;
                                            z++;
                                        }
                                        // Fehlermeldung muss im Fragenkomplex in der ersten Frage gespeichert werden, da die Information sonst nicht weitergegeben werden kann
                                        sportsVorab.ToList()[0].Element[0].AddTechnischeInfo("Fehler", fehlerText);
                                        alleGesundeheitsdatenDa = false;
                                    }
                                }
                            }

                            // Same carry-over check for stays abroad, using the key pair "31"/"45"
                            // and the application's Ausland complex.
                            var einfachefragenLandVorab = SucheAlleEinfachenFragenMitContains(diagnosen.ToList(), "31", "45");
                            if (einfachefragenLandVorab.Any())
                            {
                                if (risiken.Any(_r => _r.Fragenkomplex != null && _r.Fragenkomplex != null && _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Ausland)))
                                {
                                    IEnumerable<BT_Fragenkomplex> landsVorab = risiken.Where(_r => _r.Fragenkomplex != null && _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Ausland)).FirstOrDefault().Fragenkomplex.Where(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Ausland);

                                    List<BT_EinfacheFrage> einfachefragenLandAntrag = SucheAlleEinfachenFragenMitContains(landsVorab.ToList(), "31", "45");
                                    
                                    foreach (BT_FrageText frage in einfachefragenLandVorab.OfType<BT_FrageText>())
                                    {
                                        BT_WertMitID landSchluesselVorab = frage.LiefereTechnischeInfo("dbKey");
                                        if (landSchluesselVorab != null && !einfachefragenLandAntrag.Any(_f => _f.LiefereTechnischeInfo("dbKey", landSchluesselVorab.Wert) != null))
                                        {
                                            landVorab.Add(frage.AntwortText.Freitext);
                                        }
                                    }
                                    if (landVorab.Count > 0)
                                    {
                                        string fehlerText = "";
                                        if (landVorab.Count > 1)
                                        {
                                            fehlerText = "Bitte übernehmen Sie noch die folgenden Auslandsaufenthalte aus der Vorabanfrage in den Antrag: ";
                                        }
                                        else
                                        {
                                            fehlerText = "Bitte übernehmen Sie noch den folgenden Auslandsaufenthalt aus der Vorabanfrage in den Antrag: ";
                                        }
                                        int z = 0;
                                        foreach (string err in landVorab)
                                        {
                                            if (z > 0)
                                            {
                                                fehlerText += ", ";
                                            }
                                            fehlerText += err;
                                            z++;
                                        }
                                        // Fehlermeldung muss im Fragenkomplex in der ersten Frage gespeichert werden, da die Information sonst nicht weitergegeben werden kann
                                        landsVorab.ToList()[0].Element[0].AddTechnischeInfo("Fehler", fehlerText);
                                        alleGesundeheitsdatenDa = false;
                                    }
                                }
                            }

                            //Bei unvollständigen Daten direkt zurückgehen (nicht erst den Aufruf machen)
                            if(!alleGesundeheitsdatenDa)
                            {
                                // All three topics are checked before this return, so a person
                                // with gaps in several topics gets a message in each affected
                                // complex. This false return leaves FehlerAusRisikoprüfung
                                // untouched; the reasons sit only in the question elements.
                                return alleGesundeheitsdatenDa;
                            }
                        }
                    }
                }
            }
            #region Risikopruefung
            // The connection opened with API.UAPI carries the assess request; the one opened with
            // API.CSI is handed by reference to case building and data completion. The first
            // attempt opens only the UAPI connection, so kommSocket stays null unless a retry or a
            // callee sets it.
            BT_BLCompassSocket compassWebservice = null;
            BT_BLCompassSocket kommSocket = null;
            
            // Webservice starten
            try
            {
                compassWebservice = new BT_BLCompassSocket(API.UAPI);
            }
            catch(Exception e_)
            {
                // Retries happen only when the exception's Data holds a "CompassErrorCode" entry
                // compared equal to one of the three listed values; any other error goes straight
                // to the rethrow. Up to two retries follow, each after a 5000 ms pause, so two
                // failed retries add at least 10 seconds before the error surfaces.
                if (e_.Data != null 
                    && e_.Data["CompassErrorCode"] != null
                    && (e_.Data["CompassErrorCode"] == "-1"
                    || e_.Data["CompassErrorCode"] == "-2"
                    || e_.Data["CompassErrorCode"] == "-3"))
                {
                    // Wenn irgend ein Fehler auftritt, dann wird 2 mal versucht, auf den Webserver zuzugreifen, bevor ein endgültiger Fehler  angezeigt wird
                    for (int i = 0; i < 2; i++)
                    {
                        // 5 Sekuden warten bis zum nächsten Zugriff
                        System.Threading.Thread.Sleep(5000);
                        // A failure inside a retry is swallowed; whether the UAPI connection
                        // exists afterwards decides if the loop ends early. If that connection
                        // opens but the CSI one fails, the loop still ends, with kommSocket left
                        // null.
                        try
                        {
                            compassWebservice = new BT_BLCompassSocket(API.UAPI);
                            kommSocket = new BT_BLCompassSocket(API.CSI);
                           
                        }
                        catch (Exception)
                        { 
                        }
                        if (compassWebservice != null)
                        {
                            // Wenn der Aufruf der Risikoprüfung funktioniert hat, wird aus der Schleife gegangen
                            break;
                        }
                    }
                }
                // wenn alle Zugriffe nicht geklappt haben, dann wird eine Fehlermeldung geschmissen, die nicht bearbeitet werden kann
                if (compassWebservice == null)
                {
                    FehlerAusRisikoprüfung = "Technischer Fehler: das Risikoprüfungssystem konnte nicht gestartet werden.";
                    // The exception rethrown is the one from the first attempt, not one from a
                    // retry.
                    throw e_;
                }
            }

            #region Risikoprüfung
            // kommSocket is passed by reference, so case building may open or replace it; the
            // connection variables above must be settled before this call.
            Case fall = erstelleCompassFall(ref kommSocket, false, true, _vorabanfrage, _antragMakler, _voranfrageMakler);
            //Compass XML für den Risikopruefung speichern
            antragspruefung.technischeDaten = KonvertStringZuBase64Byte(fall.Serialize());
            
            // Set only after technischeDaten was filled, so that stored copy lacks these two
            // fields, while the later copies in gepruefteDaten include them.
            fall.CompleteSpecified = true;
            fall.Complete = CaseComplete.IncompleteOffer;
            // Passed by reference into ErgaenzeRisikodaten; its value after that call is not read
            // here.
            int i_Wiederholung = 10;
            // Fragenkomplexe müssen gelesen werden
            try
            {
                foreach (BT_Person pers in vPersonen)
                {
                    // Only the first risk record of each person is judged for completeness.
                    Boolean gesundheitsfragenVollstaendig = BT_LebenBasis.SindAlleGesundheitsfrageVollstaendigGeantwortet(pers.GetRisikopruefung().FirstOrDefault());
                    #region Spezialrechnung: Sind Pflichtfelder im Antrag für mitversicherte Person nicht beantwortet, darf nicht gerechnet werden (Mantis#248792)
                    // The per-person completeness rule applies only when Antrag.Vorabanfrage is
                    // null, longer than 20 characters or equal to "100000001". For a pre-inquiry,
                    // incomplete health questions end the check with false; for an application
                    // only when Daten holds no pre-inquiry and no main-insurance product with
                    // HatHinterbliebenenrente() includes the person via IstMitVersichertePerson.
                    if (Antrag.Vorabanfrage == null || Antrag.Vorabanfrage.Length > 20 || Antrag.Vorabanfrage == "100000001")
                    {
                        if (_vorabanfrage)
                        {
                            if (!gesundheitsfragenVollstaendig)
                            {
                                FehlerAusRisikoprüfung = "Es wurden nicht alle Pflichtfelder ausgefüllt.";
                                // Both connections are closed and set to null before each early
                                // return in this block.
                                if (compassWebservice != null) { compassWebservice.schliesseVerbindung(); compassWebservice = null; }
                                if (kommSocket != null) { kommSocket.schliesseVerbindung(); kommSocket = null; }
                                return false;
                            }
                        }
                        else // _vorabanfrage == false
                        {
                            if (Daten.Vorabanfrage == null)
                            {
                                if (!TAA.GetLebenElementarProdukte().Any(ep => ep.IstHauptversicherung == true && ep.HatHinterbliebenenrente() && ep.IstMitVersichertePerson(pers)))
                                {
                                    if (!BT_LebenBasis.SindAlleGesundheitsfrageVollstaendigGeantwortet(pers.GetRisikopruefung().FirstOrDefault()))
                                    {
                                        FehlerAusRisikoprüfung = "Es wurden nicht alle Pflichtfelder ausgefüllt.";
                                        if (compassWebservice != null) { compassWebservice.schliesseVerbindung(); compassWebservice = null; }
                                        if (kommSocket != null) { kommSocket.schliesseVerbindung(); kommSocket = null; }
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                // Adds the risk answers to the case; the broker flag combines both broker
                // parameters. A false result closes both connections but does not stop the method:
                // the UAPI connection is reopened before the request is sent, and kommSocket stays
                // null.
                if (!ErgaenzeRisikodaten(ref fall, true, false, ref kommSocket, ref i_Wiederholung, _antragMakler | _voranfrageMakler, _vorabanfrage))
                {
                    if (compassWebservice != null) { compassWebservice.schliesseVerbindung(); compassWebservice = null; }
                    if (kommSocket != null) { kommSocket.schliesseVerbindung(); kommSocket = null; }
                }                
            }
            catch (Exception ex)
            {
                // Any exception from the completeness loop or the data completion closes both
                // connections and is rethrown under a fixed message.
                if (compassWebservice != null) { compassWebservice.schliesseVerbindung(); compassWebservice = null; }
                if (kommSocket != null) { kommSocket.schliesseVerbindung(); kommSocket = null; }
                FehlerAusRisikoprüfung = "Technischer Fehler (Ergänzung der Risikodaten)";
                throw ex;
            }
            
            operationResult opResult = null;
            #endregion der Fragenkomplexe
            BT_LebenKonfiguration konfiguration = BT_Konfiguration.GetKonfiguration("LebenKonfiguration") as BT_LebenKonfiguration;
            string loggingArea;
            // The logging area sent with the request is taken from the configuration only when a
            // host is configured; otherwise "0" is sent.
            if (konfiguration != null && konfiguration.CompassHost.Length > 0)
            {
                loggingArea = konfiguration.CompassLoggingArea;
            }
            else
            {
                loggingArea = "0";
            }
            if (konfiguration != null && konfiguration.CompassHost.Length > 0)
            {
                loggingArea = konfiguration.CompassLoggingArea;
            }
            else
            {
                loggingArea = "0";
            }
            #region automatische Risikoprüfung
            //erstellt die Risikopruefung
            request req1 = new request();
            // The request nests as request, operation, assess. The case travels inline through a
            // direct case reference, and a direct result reference asks for the result inline in
            // the response, which is exactly where the evaluation below looks for it.
            operation operation1 = new operation();
            assess assess1 = new assess();

            // The language code and the NoCheck setting are sent unchanged for every request built
            // here.
            assess1.language = "de";
            assess1.loggingArea = loggingArea;
            assess1.checkCaseData = assessCheckCaseData.NoCheck;
            caseSourceReference caseSourceReference1 = new caseSourceReference();
            directCaseReference directCaseReference1 = new directCaseReference();
            resultDestinationReference resultDestinationReference1 = new resultDestinationReference();
            directResultReference directResultReference1 = new directResultReference();

            directCaseReference1.Case = fall;
            caseSourceReference1.Item = directCaseReference1;
            assess1.caseSourceReference = caseSourceReference1;

            resultDestinationReference1.Item = directResultReference1;
            assess1.resultDestinationReference = resultDestinationReference1;


            operation1.Item = assess1;
            req1.Item = operation1;
            //Check, if we need a new instance
            if (compassWebservice == null)
            {
                // Null at this point only when the data completion step closed the connections.
                compassWebservice = new BT_BLCompassSocket(API.UAPI);
            }
            //ruft die Risikpruefung auf
            RufeCompass(compassWebservice, req1, "nicht bekannt");
            
            //liest das Ergebnisdaten
            response response2 = new response();
            try
            {
                // Reads and checks the answer from the UAPI connection. On failure the error is
                // logged, both connections close, a failure result holding the sent case is
                // stored, and the exception is rethrown, so the caller sees the error while the
                // application keeps a record of the attempt.
                CompassResponseDeserialisierenUndPruefen(compassWebservice, out response2);
            }
            catch (Exception ex)
            {
                BT_Exception btex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, ex.Message), null);
                // alle Fehler müssen protokolliert werden
                Log4BT.Fehler(BT_LogBereich.Compass, btex, ex.Message);
                VerbindungenSchliessen(kommSocket, compassWebservice);
                
                if (antragspruefung != null)
                {
                    antragspruefung.Pruefergebnis = new BT_Pruefergebnis();
                    antragspruefung.Pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.AutomatischeRisikoPruefungFehlgeschlagen;
                    if (fall != null)
                    {
                        antragspruefung.Pruefergebnis.gepruefteDaten = KonvertStringZuBase64Byte(fall.Serialize());
                    }
                    if (_vorabanfrage | _voranfrageMakler)
                    {
                        antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Voranfrage;
                    }
                    else
                    {
                        antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Antrag;
                    }
                }
                FehlerAusRisikoprüfung = "Technischer Fehler: Ergebnisdaten konnten nicht ausgewertet werden - Deserialisierung";
                throw ex;
            }
            

            //Ergebnisdaten
            opResult = response2.Item as operationResult;
            // A response that is not an operationResult closes both connections and ends with
            // false in the final else branch.
            if (opResult != null)
            {
                // A new result object is built for each answer, so nothing from an earlier check
                // leaks into it.
                BT_Pruefergebnis pruefergebnis = new BT_Pruefergebnis();
                if (_vorabanfrage)
                {
                    // A pre-inquiry stamps the application date with today's date.
                    Antrag.Antragsdatum_DateTime = DateTime.Today;
                }
                // The sent case, now holding the completed risk data and the Complete flag, is
                // kept as the checked data.
                pruefergebnis.gepruefteDaten = KonvertStringZuBase64Byte(fall.Serialize());
                // Prüfung GD immer auf false setzen
                pruefergebnis.PruefungGD = false;
                if (_vorabanfrage | _voranfrageMakler)
                {
                    pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Voranfrage;
                }
                else
                { 
                    pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Antrag;
                }
                // Return codes "0" and "1" count as a usable answer, with "1" adding a warning;
                // any other code leads to the else branch that stores a failure result and returns
                // true.
                if (opResult.returnCode == "0" || opResult.returnCode == "1")
                {
                    pruefergebnis.CompassErgebnisdaten = KonvertStringZuBase64Byte(opResult.Serialize());
                    if (opResult.returnCode == "1")
                    {
                        // wenn es eine Warnung gibt, dann wird das hier angegeben
                        if (opResult.errorDescription != null && opResult.errorDescription.Count > 0)
                        {
                            pruefergebnis.Hinweis = "Compass Warnung: ";
                            // The warning text is taken after the first colon when that colon
                            // stands past position 0. Example: errorText "E1: Text" yields the
                            // fixed prefix followed by " Text" (the space after the colon is
                            // kept); ": Text" or "Text" is appended whole.
                            if (opResult.errorDescription[0].errorText.IndexOf(":") > 0)
                            {
                                pruefergebnis.Hinweis += opResult.errorDescription[0].errorText.Substring(opResult.errorDescription[0].errorText.IndexOf(":") + 1);
                            }
                            else
                            {
                                pruefergebnis.Hinweis += opResult.errorDescription[0].errorText;
                            }
                        }
                    }

                    // Anzahl Prüfungen hochzählen
                    if (antragspruefung.AnzahlPruefungen == null)
                    {
                        antragspruefung.AnzahlPruefungen = 1;
                    }
                    else
                    {
                        antragspruefung.AnzahlPruefungen = antragspruefung.AnzahlPruefungen + 1;
                    }
                    // Prüfungsergebnis zuerst speichern
                    antragspruefung.Pruefergebnis = pruefergebnis;
                    bool fehlerStruktur = false;
                    resultDestinationReference rdf = opResult.Item as resultDestinationReference;
                    if (rdf != null)
                    {
                        directResultReference drr = rdf.Item as directResultReference;
                        if (drr != null)
                        {
                            Result result = drr.Result;
                            if (result != null)
                            {
                                // Level mapping: "1" and "4" give KeinAngebotCompass, "0" gives
                                // SonderkonditionenExpertennetz, "3" and "7" give
                                // StatusAdditionalPremium, "2", "5" and "6" give
                                // KlaerenDurchExpertennetz. Any other level leaves ArtID unset and
                                // skips the item evaluation.
                                if (result.ResultLevelId == "1") //Nicht annehmbar
                                {
                                    pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.KeinAngebotCompass;
                                }
                                else if (result.ResultLevelId == "4") //Bitte antragsteller um zusaetzliche Informationen bitten
                                {
                                    pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.KeinAngebotCompass;
                                }
                                else if (result.ResultLevelId == "2" || result.ResultLevelId == "6" || result.ResultLevelId == "0" || result.ResultLevelId == "3" || result.ResultLevelId == "5" || result.ResultLevelId == "7")
                                {
                                    if (result.ResultLevelId == "0") // Mit Aufschlaegen
                                    {
                                        pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.SonderkonditionenExpertennetz;
                                    }
                                    else if (result.ResultLevelId == "3") // Additional Premium
                                    {
                                        pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.StatusAdditionalPremium;
                                    }
                                    else if (result.ResultLevelId == "5" || result.ResultLevelId == "2" || result.ResultLevelId == "6")
                                    {
                                        pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.KlaerenDurchExpertennetz;
                                    }
                                    else if (result.ResultLevelId == "7") // Standard with addons
                                    {
                                        pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.StatusAdditionalPremium;
                                    }
                                    string nameGeneriert = "";
                                    // Only risks whose own level is one of 0, 2, 3, 5, 6 or 7 are
                                    // evaluated, so risks at level 1 or 4 are left out; case
                                    // objects are collected separately regardless of level.
                                    var items = ((from r in result.Items where r is CaseRisk && ((r as CaseRisk).ResultLevelId == "2" || (r as CaseRisk).ResultLevelId == "6" || (r as CaseRisk).ResultLevelId == "0" || (r as CaseRisk).ResultLevelId == "3"  || (r as CaseRisk).ResultLevelId == "5"  || (r as CaseRisk).ResultLevelId == "7") select r).ToList());
                                    var risikoObjekte = ((from r in result.Items where r is CaseObject select r).ToList());
                                    try
                                    {
                                        // pruefergebnis and nameGeneriert go in by reference. A
                                        // failure stores a failure result holding the sent case
                                        // and rethrows.
                                        AuswertungRisikoObjekte(_nurFormulare,items, result, ref pruefergebnis, ref nameGeneriert, _vorabanfrage, risikoObjekte);
                                    }
                                    catch (Exception ex)
                                    {
                                        if (antragspruefung != null)
                                        {
                                            antragspruefung.Pruefergebnis = new BT_Pruefergebnis();
                                            antragspruefung.Pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.AutomatischeRisikoPruefungFehlgeschlagen;
                                            if (fall != null)
                                            {
                                                antragspruefung.Pruefergebnis.gepruefteDaten = KonvertStringZuBase64Byte(fall.Serialize());
                                            }
                                            if (_vorabanfrage | _voranfrageMakler)
                                            {
                                                antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Voranfrage;
                                            }
                                            else
                                            {
                                                antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Antrag;
                                            }
                                        }
                                        FehlerAusRisikoprüfung = "Technischer Fehler: Ergebnisdaten konnten nicht ausgewertet werden - AuswertungRisikoObjekte";
                                        throw ex;
                                    }
                                }
                            }
                            else
                            {
                                fehlerStruktur = true;
                            }
                        }
                        else
                        {
                            fehlerStruktur = true;
                        }
                    }
                    else
                    {
                        fehlerStruktur = true;
                    }
                    // Exception, wenn das Ergebnis nicht auswertbar ist, da dann der Antrag nicht prüfbar ist
                    if (fehlerStruktur)
                    {
                        // A missing layer (result destination, direct result or result) means the
                        // answer cannot be read; both connections close and the method returns
                        // false with the partial result still stored.
                        FehlerAusRisikoprüfung = "Das Ergebnis aus dem Risikoprüfungssystem kann nicht ausgewertet werden. (Struktur falsch)";
                        VerbindungenSchliessen(kommSocket, compassWebservice);
                        return false;
                    }
                }
                else
                {
                    // Return codes other than "0" and "1" end here: a failure result with the sent
                    // case is stored and true is returned, so the caller sees a finished check
                    // whose ArtID marks the failure.
                    if (antragspruefung != null)
                    {
                        antragspruefung.Pruefergebnis = new BT_Pruefergebnis();
                        antragspruefung.Pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.AutomatischeRisikoPruefungFehlgeschlagen;
                        if (fall != null)
                        {
                            antragspruefung.Pruefergebnis.gepruefteDaten = KonvertStringZuBase64Byte(fall.Serialize());
                        }
                        if (_vorabanfrage | _voranfrageMakler)
                        {
                            antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Voranfrage;
                        }
                        else
                        {
                            antragspruefung.Pruefergebnis.ArtRisikopruefung = BT_ST_ArtRisikopruefung.Antrag;
                        }
                    }
                    VerbindungenSchliessen(kommSocket, compassWebservice);
                    return true;
                }
                // The service is no longer needed; everything below only adjusts the stored result
                // in memory.
                if (compassWebservice != null) { compassWebservice.schliesseVerbindung(); compassWebservice = null; }
                if (kommSocket != null) { kommSocket.schliesseVerbindung(); kommSocket = null; }

                // Non-broker and broker cases get different adjustments, chosen by the flags
                // stored at the start of the method.
                if (!AntragMakler && !VoranfrageMakler)
                {
                    #region Manipulation: finanzielle Prüfung
                    // For KlaerenDurchExpertennetz the stored result is replaced by an adjusted
                    // clone, leaving the local pruefergebnis as it was; the two calls treat the
                    // financial limit entries identified by the given titles and field names.
                    if (pruefergebnis.ArtID == BT_ST_ArtPruefergebnis.KlaerenDurchExpertennetz)
                    {
                        BT_Pruefergebnis pruefergebnisAntragsteller = pruefergebnis.Clone() as BT_Pruefergebnis;

                        ManipulationFinanziellePruefungErgebnis(pruefergebnisAntragsteller, "Finanzielle Grenzen für Berufsunfähigkeitsversicherung", "Rentenhöhe", false);
                        ManipulationFinanziellePruefungErgebnis(pruefergebnisAntragsteller, "Finanzielle Grenzen für Lebensversicherung (Kapital/Risiko)", "Höhe Versicherungssumme", false);

                        antragspruefung.Pruefergebnis = pruefergebnisAntragsteller;
                    }
                    #endregion Manipulation: finanzielle Prüfung
                    #region Manipulation: verbundene Leben: immer normal votieren (Mantis 248792)
                    // The test reads the ArtID of the unadjusted local result, while the edits go
                    // to the stored result, which may be the clone from above.
                    if (pruefergebnis.ArtID != BT_ST_ArtPruefergebnis.KeinAngebotCompass)
                    {
                        if (TAA.GetLebenElementarProdukte().Any(e => e.HatVerbundeneLeben()))
                        {
                            // Collects every detail except those whose condition is
                            // BerufsZuschlagAbschlag; details without a condition are collected
                            // too. Removal runs in a second loop so the list is not changed while
                            // the first loop walks it. Example: details [Klausel,
                            // BerufsZuschlagAbschlag, no condition] keep only the
                            // BerufsZuschlagAbschlag entry; two were removed, so ArtID becomes
                            // KlaerenDurchExpertennetz.
                            List<BT_DetailPruefergebnis> detailListe = new List<BT_DetailPruefergebnis>();
                            foreach (BT_DetailPruefergebnis dp in antragspruefung.Pruefergebnis.DetailPruefergebnis)
                            {
                                if (dp.Kondition == null || ((BT_EnumKonditionErweitert)(dp.Kondition.ArtID) != BT_EnumKonditionErweitert.BerufsZuschlagAbschlag))
                                {
                                    detailListe.Add(dp);
                                }
                            }
                            foreach (BT_DetailPruefergebnis dp1 in detailListe)
                            {
                                antragspruefung.Pruefergebnis.DetailPruefergebnis.Remove(dp1);
                            }
                            if (detailListe.Count > 0)
                            {
                                antragspruefung.Pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.KlaerenDurchExpertennetz;
                                // The review flag is set on the result stored on the application.
                                antragspruefung.Pruefergebnis.PruefungGD = true;
                                antragspruefung.Pruefergebnis.BeschreibungPruefungGD = "verbundene Leben: immer normal votieren (Mantis 248792)";
                            }
                        }
                    }
                    #endregion Manipulation: verbundene Leben: immer normal votieren (Mantis 248792)
                }
                else
                {
                    #region Manipulation 2
                    // Broker cases only get the disability limit adjustment, with the last flag
                    // set to true.
                    if (pruefergebnis.ArtID == BT_ST_ArtPruefergebnis.KlaerenDurchExpertennetz)
                    {
                        BT_Pruefergebnis pruefergebnisAntragsteller = pruefergebnis.Clone() as BT_Pruefergebnis;

                        ManipulationFinanziellePruefungErgebnis(pruefergebnisAntragsteller, "Finanzielle Grenzen für Berufsunfähigkeitsversicherung", "Rentenhöhe", true);

                        antragspruefung.Pruefergebnis = pruefergebnisAntragsteller;
                    }
                    #endregion Manipulation 2
                }
                // Auslandsreise
                #region Auslandsreisen müssen bei NES immer geprüft werden, unabhängig von der Prüfung
                BT_EinfacheFrage fragePruefung = null;
                // Every person is searched: the risk record with an Ausland complex is tried
                // first, the one with the "Gesundheit und Risiko" complex otherwise. Only an
                // answered question counts, and the last person with one wins, supplying both the
                // question and the PartnerID used below.
                string partnerIDAuslandsreise = "";
                // auf Vorhandensein des Auslandsreise-Fragenkomplexes prüfen
                foreach (BT_Person pers in vPersonen)
                {
                    List<BT_Risikopruefung> risiken = pers.GetRisikopruefung();
                    if (risiken != null)
                    {
                        var diagnosenAuslandsreise = risiken.Where(_r => _r.Fragenkomplex != null && _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Ausland)).FirstOrDefault();
                        if (diagnosenAuslandsreise == null)
                        {
                            diagnosenAuslandsreise = risiken.Where(_r => _r.Fragenkomplex != null && _r.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung == "Gesundheit und Risiko")).FirstOrDefault();
                        }
                        if (diagnosenAuslandsreise != null)
                        {
                            BT_EinfacheFrage gefundeneFrage = SucheEinfacheFrageMitContains(diagnosenAuslandsreise.Fragenkomplex, "31", "45", false);
                            if (gefundeneFrage != null && BT_BLAntrag.FrageHatAntwort(gefundeneFrage))
                            {
                                fragePruefung = gefundeneFrage;
                                partnerIDAuslandsreise = pers.PartnerID;
                            }
                        }
                    }
                }
                // nur, wenn wirklich Auslandsreisen im Compass vorhanden sind, wird das Ergebnis manipuliert
                if (fragePruefung != null)
                {
                    if (BT_BLAntrag.FrageHatAntwort(fragePruefung))
                    {
                        // Applications whose first life product has a main insurance with IstNES()
                        // true get a new result: KlaerenDurchExpertennetz with the form details,
                        // then report details without a form, then cloned forwardings that need
                        // confirmation, which raise ArtID to KonditionenMuessenBestaetigtWerden.
                        // All other details are dropped.
                        if (!_vorabanfrage && TAA.GetErstesLebenProdukt().GetHauptVersicherung().IstNES())
                        {
                            BT_Pruefergebnis pruefergebnisAuslandsreise = new BT_Pruefergebnis();
                            pruefergebnisAuslandsreise.ArtID = BT_ST_ArtPruefergebnis.KlaerenDurchExpertennetz;
                            var formular = antragspruefung.Pruefergebnis.DetailPruefergebnis.Where(_d => _d.Formular != null);
                            if (formular.Any())
                            {
                                pruefergebnisAuslandsreise.DetailPruefergebnis.AddRange(formular);
                            }
                            var arztbericht = antragspruefung.Pruefergebnis.DetailPruefergebnis.Where(_d => _d.Arztbericht != null && _d.Formular == null);
                            if (arztbericht.Any())
                            {
                                pruefergebnisAuslandsreise.DetailPruefergebnis.AddRange(arztbericht);
                            }
                            foreach (BT_DetailPruefergebnis weiterleitung in antragspruefung.Pruefergebnis.DetailPruefergebnis.Where(_d => _d.Weiterleitung != null))
                            {
                                if (weiterleitung.TarifergebnisArtID == BT_ST_ArtPruefergebnis.KonditionenMuessenBestaetigtWerden)
                                {
                                    pruefergebnisAuslandsreise.DetailPruefergebnis.Add(weiterleitung.Clone() as BT_DetailPruefergebnis);
                                    pruefergebnisAuslandsreise.ArtID = BT_ST_ArtPruefergebnis.KonditionenMuessenBestaetigtWerden;
                                }
                            }
                            // When nothing was carried over, a single "Dread Disease" forwarding
                            // for the person found above is added so the result is not empty.
                            if (pruefergebnisAuslandsreise.DetailPruefergebnis.Count == 0)
                            {
                                BT_DetailPruefergebnis detail = new BT_DetailPruefergebnis();
                                detail.BetroffenePerson = new BT_BetroffenePerson();
                                detail.BetroffenePerson.PartnerID = partnerIDAuslandsreise;
                                detail.ProduktID = "Dread Disease";
                                detail.Kondition = null;

                                detail.Nachfrage = null;

                                detail.Weiterleitung = new BT_Weiterleitung();
                                detail.Weiterleitung.Text = "zu prüfende Auslandsreise";

                                detail.TarifergebnisArtID = BT_ST_ArtPruefergebnis.KlaerenDurchExpertennetz;

                                pruefergebnisAuslandsreise.DetailPruefergebnis.Add(detail);
                            }
                            antragspruefung.Pruefergebnis = pruefergebnisAuslandsreise;
                            antragspruefung.Pruefergebnis.PruefungGD = true;
                            antragspruefung.Pruefergebnis.BeschreibungPruefungGD = "NES: Auslandsreise muss immer geprüft werden";
                        }
                        else if (_vorabanfrage)
                        {
                            // For a pre-inquiry the trigger is any life product with IstNES()
                            // true, and only the "Dread Disease" details of a clone are rebuilt;
                            // its other details stay.
                            if(TAA.GetLebenProdukte().Any(_p => _p.IstNES()))
                            {
                                // Current result cloned since the original may not be messed up. Otherwise
                                // there would be no results for the orginal ergebnisprüfung.
                                // In particular, the results must be checked at the end of the function.
                                BT_Pruefergebnis pruefergebnisUpdated = antragspruefung.Pruefergebnis.Clone() as BT_Pruefergebnis;

                                pruefergebnisUpdated.ArtID = BT_ST_ArtPruefergebnis.KlaerenDurchExpertennetz;
                                // formular is a deferred query over the clone's list, so it must
                                // be walked and pos read before RemoveAll removes its matches;
                                // afterwards the query would find nothing and First() would throw.
                                IEnumerable<BT_DetailPruefergebnis> formular = pruefergebnisUpdated.DetailPruefergebnis.Where(_d => _d.ProduktID == "Dread Disease");
                                BT_List<BT_DetailPruefergebnis> allDetails = new BT_List<BT_DetailPruefergebnis>();
                                int pos = -1;
                                if (formular.Any())
                                {
                                    foreach (BT_DetailPruefergebnis dpg in formular.Where(_d => _d.Formular != null))
                                    {
                                        // Forms and reports are set to KlaerenDurchExpertennetz
                                        // before the forwarding loop runs, so a forwarding that
                                        // also has a form or report no longer matches
                                        // KonditionenMuessenBestaetigtWerden and is not copied a
                                        // second time.
                                        dpg.TarifergebnisArtID = BT_ST_ArtPruefergebnis.KlaerenDurchExpertennetz;
                                        allDetails.Add(dpg.Clone() as BT_DetailPruefergebnis);
                                    }
                                    foreach (BT_DetailPruefergebnis dpg in formular.Where(_d => _d.Arztbericht != null && _d.Formular == null))
                                    {
                                        dpg.TarifergebnisArtID = BT_ST_ArtPruefergebnis.KlaerenDurchExpertennetz;
                                        allDetails.Add(dpg.Clone() as BT_DetailPruefergebnis);
                                    }
                                    foreach (BT_DetailPruefergebnis weiterleitung in formular.Where(_d => _d.Weiterleitung != null))
                                    {
                                        if (weiterleitung.TarifergebnisArtID == BT_ST_ArtPruefergebnis.KonditionenMuessenBestaetigtWerden)
                                        {
                                            allDetails.Add(weiterleitung.Clone() as BT_DetailPruefergebnis);
                                        }
                                    }
                                    // Example: "Dread Disease" entries at indexes 2 and 4 of six;
                                    // pos is 2, RemoveAll leaves four entries, and the rebuilt
                                    // entries are inserted from index 2.
                                    pos = pruefergebnisUpdated.DetailPruefergebnis.IndexOf(formular.First());
                                }
                                pruefergebnisUpdated.DetailPruefergebnis.RemoveAll(_d => _d.ProduktID == "Dread Disease");
                                if (allDetails.Count == 0)
                                {
                                    BT_DetailPruefergebnis detail = new BT_DetailPruefergebnis();
                                    detail.ProduktID = "Dread Disease";
                                    detail.BetroffenePerson = new BT_BetroffenePerson();
                                    detail.BetroffenePerson.PartnerID = partnerIDAuslandsreise;
                                    detail.Kondition = null;

                                    detail.Nachfrage = null;

                                    detail.Weiterleitung = new BT_Weiterleitung();
                                    detail.Weiterleitung.Text = "zu prüfende Auslandsreise";

                                    detail.TarifergebnisArtID = BT_ST_ArtPruefergebnis.KlaerenDurchExpertennetz;

                                    allDetails.Add(detail);
                                }
                                // A position of -1 falls through to AddRange, so the rebuilt
                                // entries are appended at the end. Any other position puts them
                                // back where the first removed "Dread Disease" entry stood.
                                if (pos >= 0)
                                {
                                    pruefergebnisUpdated.DetailPruefergebnis.InsertRange(pos, allDetails);
                                }
                                else
                                {
                                    pruefergebnisUpdated.DetailPruefergebnis.AddRange(allDetails);
                                }

                                // The clone replaces the stored result only once it is fully
                                // rebuilt, and is then flagged for review.
                                antragspruefung.Pruefergebnis = pruefergebnisUpdated;
                                antragspruefung.Pruefergebnis.PruefungGD = true;
                                antragspruefung.Pruefergebnis.BeschreibungPruefungGD = "NES: Auslandsreise muss immer geprüft werden";
                            }
                        }
                    }
                }
                #endregion Auslandsreise ins Expertennetz
                #region Klauseln zusammentragen
                // First needs at least one main-insurance elementary product; with none it throws
                // InvalidOperationException.
                BT_Elementarprodukt hauptProdukt = TAA.GetLebenElementarProdukte().First(ep => ep.IstHauptversicherung == true);
                BT_LebenBasis basis = new BT_LebenBasis(Daten);
                foreach (BT_Person bPers in vPersonen)
                {
                    string dummyGesundheit = "";
                    // The diagnosis clause comes back through dummyGesundheit and is appended
                    // last.
                    string klauselGesund = basis.LiefereKlauselTextGesundheit(bPers,hauptProdukt,ref dummyGesundheit);
                    // The exclusion clause is always taken from the first life product, the same
                    // for every person.
                    string klauselAusschlusshauptProdukt = basis.LiefereKlauselAusschlussDeckungselement(TAA.GetLebenProdukte()[0]);
                    string klauselSport = basis.LiefereKlauselTextSport(bPers);
                    // Klausel MAJ einfügen, wenn die Klausel Gesundheit nicht vorhanden ist
                    if (klauselGesund == "")
                    {
                        // FirstOrDefault can yield null, which the concatenation below treats as
                        // an empty string.
                        klauselGesund = basis.KlauselnGesundheitMaja(bPers).FirstOrDefault();
                    }
                    // Order: health plus exclusion with no separator, then sport, then diagnosis,
                    // with a line break only between two non-empty parts. Example: health "G",
                    // exclusion "", sport "S", diagnosis "D" gives "G", line break, "S", line
                    // break, "D".
                    string klauselText = klauselGesund + klauselAusschlusshauptProdukt;
                    // Abstand zwischen den Klauseln Gesundheit(-fragen)/Aussschlusshauptversicherung und der technisch erstellten Klausel
                    if (!String.IsNullOrEmpty(klauselText) && !String.IsNullOrEmpty(klauselSport))
                    {
                        klauselText += Environment.NewLine;
                    }
                    klauselText += klauselSport;
                    // Abstand zwischen Sport-/technisch erstellte Klausel und der Klausel für Diagnose
                    if (!String.IsNullOrEmpty(klauselText) && !String.IsNullOrEmpty(dummyGesundheit))
                    {
                        klauselText += Environment.NewLine;
                    }
                    klauselText += dummyGesundheit;
                    // Each person with any clause text gets one clause condition in the summary;
                    // persons without text get none.
                    if (!String.IsNullOrEmpty(klauselText))
                    {
                        BT_DetailPruefergebnis detail = new BT_DetailPruefergebnis();
                        detail.BetroffenePerson = new BT_BetroffenePerson();
                        detail.BetroffenePerson.PartnerID = bPers.PartnerID;
                        BT_Kondition kond = new BT_Kondition();
                        kond.ArtID = BT_EnumKonditionErweitert.Klausel;
                        kond.KlauselTextLang = klauselText;
                        detail.Kondition = kond;
                        antragspruefung.Pruefergebnis.Zusammenfassung.Add(detail);
                    }
                }

                // Markieren, dass bei den EPs nichts neu berechnet werden darf
                foreach (BT_Person bPers in vPersonen)
                {
                    // Every risk record of every person is visited; the first element of each of
                    // its complexes receives "rechneMich" = "true", and complexes without elements
                    // are skipped.
                    for (int i = 0; i < bPers.ZusaetzlichePartnerdaten.Count; i++)
                    {
                        if (bPers.ZusaetzlichePartnerdaten[i] is BT_Risikopruefung)
                        { 
                            (bPers.ZusaetzlichePartnerdaten[i] as BT_Risikopruefung).Fragenkomplex.ToList().ForEach(_f => { if(_f.Element.Count > 0) _f.Element[0].AddTechnischeInfo("rechneMich", "true"); } ); 
                        }
                    }
                }
                #endregion Klauseln zusammentragen
                return true;
            }
            else
            {
                // A response without an operationResult closes both connections and ends with
                // false.
                if (compassWebservice != null) { compassWebservice.schliesseVerbindung(); compassWebservice = null; }
                if (kommSocket != null) { kommSocket.schliesseVerbindung(); kommSocket = null; }
                FehlerAusRisikoprüfung = "Das Ergebnis aus dem Risikoprüfungssystem kann nicht ausgewertet werden. (kein operationResult)";
                return false;
            }
            #endregion automatische Risikoprüfung
            #endregion Risikopruefung
        }
       
        #endregion Compass


        #endregion public method
    }
}
