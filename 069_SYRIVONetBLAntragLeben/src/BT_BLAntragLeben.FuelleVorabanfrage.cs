/*
 * Runs a pre-application check on a life insurance application, either by loading a blank starting
 * case or by driving question screens over a Compass socket connection. It first makes sure the
 * application carries one BT_Antragspruefung marked as a pre-application, then looks at the first
 * insured person's risk-check question complexes. From these it decides whether a fresh start is
 * needed (no usable stored case, no person, no birth date, or no matching complex) and whether any
 * answers changed enough to warrant a new query. On the socket path it builds or restores the
 * case, sends it, and for each insured person fills the risk questions or attachments. Both socket
 * connections are closed on every exit, and a failure writes a check result before the exception
 * is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben :BT_BLAntrag,IDisposable
    {
        public void  FuelleVorabanfrage(
            bool _formulare, 
            ref bool _programmEinstieg,
            bool _equot = false, 
            bool _inhaus = false, 
            bool _neuesProdukt = false
            )
        {
            // Main socket connection, used for sending case data and fetching screens; it is
            // opened only on the socket path and closed before every exit.
            BT_BLCompassSocket 
                compass = null;

            // Helper connection that the called methods may open through their ref parameters; it
            // is closed alongside the main connection.
            BT_BLCompassSocket
            compass_Hilf = null;

            List<BT_Person> pers = GetVersichertePersonen();
            // One list per insured person, added only when _formulare is false and indexed by the
            // person counter, so it lines up with the order of pers.
            List<List<String>> akz = new List<List<String>>();
            Boolean markierung = true;
            // Filled from stored technical data by the Deserialize calls below, or built fresh by
            // erstelleCompassFall; null means no usable case exists yet.
            Case angebot = null;

            BT_Antragspruefung ASprf = null;
            // Reuses the first existing check record if there is one; otherwise a new one is
            // created and added to the application, so later steps always write to a record that
            // is stored with it.
            if (this.Antrag.ZusaetzlicheAntragsdaten.OfType <BT_Antragspruefung>().Count()!= 0)
            {
                ASprf = this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
            }
            else
            {
                ASprf = new BT_Antragspruefung();
                this.Antrag.ZusaetzlicheAntragsdaten.Add(ASprf);
            }

            // Marked as a pre-application before any check runs, so the flag is set even if a
            // later step throws.
            ASprf.Voranfrage = true;

            #region Erstellen des Antragsprüfungsobjekts

            // Only the first insured person's complexes decide the entry and marking rules below;
            // with no persons this is null and the pers.Count test covers that case.
            List<BT_Fragenkomplex> _r_istDieErsteRisikopruefung = pers.Count > 0 ? SucheErstelleRisikopruefungFuerVP(pers[0]) : null;

            #endregion
            
            // Because of short-circuit evaluation, Deserialize runs only when stored bytes exist;
            // when it succeeds it also fills angebot, which the socket path then reuses instead of
            // building a new case.
            if (ASprf.technischeDaten == null || 
                ASprf.technischeDaten.Length == 0 || 
                !Case.Deserialize(KonvertBase64ByteZuString(ASprf.technischeDaten), out angebot))
            {
                // A fresh start is forced when there is no person, the first person has no birth
                // date, or the risk check has no complex with the expected name: "Gesundheit und
                // Risiko" of kind Sonstige when _inhaus is false, "Inhaus" when it is true. The
                // flag is only ever set to true here, so a true value passed in by the caller is
                // kept.
                if (pers.Count == 0 ||
                    pers[0].Geburtsdatum == null ||
                    (
                        _r_istDieErsteRisikopruefung != null &&
                        (
                            _r_istDieErsteRisikopruefung.Count == 0 ||
                            !_r_istDieErsteRisikopruefung.Any(_f => 
                                (_f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _inhaus == false && _f.Bezeichnung == "Gesundheit und Risiko" )|| 
                                (_inhaus == true && _f.Bezeichnung =="Inhaus")
                                )
                         )
                    )
                   )
                {
                    _programmEinstieg = true;
                }
            }

            if (_r_istDieErsteRisikopruefung != null)
            {
                // Collects the questions marked as updated since the last run; their texts decide
                // whether a new socket query is needed.
                List<BT_EinfacheFrage> _r_aktualisiert = this.SucheLetzteAktualisierteFragen(_r_istDieErsteRisikopruefung);

                // Since && binds tighter than ||, marking is switched off in three cases: nothing
                // updated and no element carries a "Loeschen" technical entry; exactly one update
                // that is height or weight; or exactly two updates that are height and weight. The
                // texts must match exactly, including the trailing space.
                if (_r_aktualisiert.Count == 0 &&
                    !_r_istDieErsteRisikopruefung.Any(r => r.Element.Any(e => e.LiefereTechnischeInfo("Loeschen") != null)) ||
                    (_r_aktualisiert.Count == 1 && _r_aktualisiert.Any(_a => _a.Text == "Körpergröße " || _a.Text == "Gewicht ")) ||
                    (_r_aktualisiert.Count == 2 && _r_aktualisiert.Any(_a => _a.Text == "Körpergröße ") && _r_aktualisiert.Any(_a => _a.Text == "Gewicht ")))
                {
                    markierung = false;
                }    
            }

            // Three outcomes: load the starting template, query over the socket (when marked, in
            // forms mode, or for a new product), or change nothing beyond the check record set
            // above.
            if (_programmEinstieg)
            {
                // The clone is taken before AngebotOeffnen runs, so Daten is later built from this
                // snapshot plus the partner data and text changes made below; a failed cast skips
                // the whole block.
                BT_TAA _taa = this.TAA.Clone() as BT_TAA;
                if (_taa != null)
                {
                    System.IO.StringReader _t = null;

                    // The Inhaus template is chosen to match the complex name that the entry rule
                    // above looks for.
                    if (_inhaus)
                    {
                        _t = new System.IO.StringReader
                            (SYRIVO.Net.BL.AntragLeben.ResourceCompass.Einstieg_VorabanfrageInhaus);
                    }
                    else
                    {
                        _t = new System.IO.StringReader
                            (SYRIVO.Net.BL.AntragLeben.ResourceCompass.Einstieg_Vorabanfrage);
                    }
                    // The embedded template text is turned into UTF-8 bytes because AngebotOeffnen
                    // reads from a stream.
                    System.IO.MemoryStream _stream1 =
                        new System.IO.MemoryStream(System.Text.UTF8Encoding.UTF8.GetBytes(_t.ReadToEnd()));

                    this.AngebotOeffnen(_stream1);

                    BT_Person azp = _taa.GetVersicherungsnehmerAlsPerson();
                    // The policyholder in the snapshot takes over the partner data of the current
                    // policyholder.
                    azp.ZusaetzlichePartnerdaten = this.VersicherungsNehmerAlsPerson.ZusaetzlichePartnerdaten;

                    // Only outline points in the first complex of the first risk check are
                    // renamed.
                    foreach (BT_Gliederungspunkt _gp in 
                            azp.GetRisikopruefung().FirstOrDefault().Fragenkomplex.FirstOrDefault().Element.OfType<BT_Gliederungspunkt>())
                    {
                        #region Gliederungspunkte müssen umbennant werden

                        if (_inhaus == false)
                        {
                            // Keeps the text up to and including the first space, so "Gesundheit
                            // und Risiko" becomes "Gesundheit ". A text with no space gives
                            // IndexOf -1, hence Substring(0, 0), an empty string.
                            _gp.Text = _gp.Text.Substring(0,_gp.Text.IndexOf(" ")+1);
                        }

                        #endregion
                    }

                    // Daten receives a further clone, so later edits to Daten do not reach _taa.
                    this.Daten = _taa.Clone() as BT_Geschaeftsvorgang;
                }
            }
            else if (markierung == true || _formulare == true || _neuesProdukt == true)
            {
                try
                {
                    compass = new BT_BLCompassSocket(API.EDV1);
                }
                catch (Exception e)
                {
                    // Only the three listed error codes from the exception's Data lead to a retry;
                    // any other failure goes straight to the rethrow below.
                    if (e.Data != null && e.Data["CompassErrorCode"] != null)
                    {
                        if (e.Data["CompassErrorCode"] == "-1" || e.Data["CompassErrorCode"] == "-2" || e.Data["CompassErrorCode"] == "-3")
                        {
                            // The loop body runs exactly once: a 5-second wait followed by one
                            // more connection attempt, whose own exception is swallowed.
                            for (Int32 _i=0;_i < 1;_i++)
                            {
                                System.Threading.Thread.Sleep(5000);

                                try
                                {
                                    compass = new BT_BLCompassSocket(API.EDV1);
                                }
                                catch (Exception)
                                {
                                }

                                if (compass != null)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // If the retry also failed, the original exception is rethrown rather than the
                    // retry's.
                    if (compass == null)
                    {
                        throw e;
                    }
                }

                try
                {
                    #region Antrag Suchen

                    //Neues Angebot wird aufgemacht(falls es sich um einen neu entworfenen Vertrag handelt)
                    if (_neuesProdukt == true ||
                        ASprf.technischeDaten == null || 
                        ASprf.technischeDaten.Length == 0 || 
                        !Case.Deserialize(KonvertBase64ByteZuString(ASprf.technischeDaten), out angebot))
                    {
                        // Same fresh-start rule as above. If it applies here, no case is built and
                        // the risk-data step is skipped, but SendeFalldaten still runs with
                        // whatever angebot holds. _neuesProdukt forces this test even when stored
                        // data would deserialize.
                        if (pers.Count == 0 ||
                                    pers[0].Geburtsdatum == null ||
                                    (
                                        _r_istDieErsteRisikopruefung != null &&
                                        (
                                            _r_istDieErsteRisikopruefung.Count == 0 ||
                                            !_r_istDieErsteRisikopruefung.Any(_f => 
                                                (_f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _inhaus == false && _f.Bezeichnung == "Gesundheit und Risiko"  )|| 
                                                (_inhaus == true && _f.Bezeichnung =="Inhaus")
                                                )
                                         )
                                    )
                               )
                        {
                            _programmEinstieg = true;
                        }
                        else
                        {
                            // Builds a new case; the helper connection may be opened through the
                            // ref parameter.
                            angebot = erstelleCompassFall(ref compass_Hilf, false, false, true, false, false);
                        }
                    }

                    #endregion
                    
                    // Screen counter handed by ref to the risk-data and risk-fill steps, which may
                    // advance it.
                    Int32 screenId = 10;

                    #region Tarifierung Risiko

                    response _r;

                    if (_programmEinstieg == false)
                    {
                        try
                        {
                            // When supplementing risk data fails, every insured person's risk
                            // check gets the lock flag on the outline point the search returns,
                            // both connections are closed, and the method returns before anything
                            // is sent.
                            if (!this.ErgaenzeRisikodaten(
                             ref angebot,
                             false,
                             false,
                             ref compass_Hilf,
                             ref screenId,
                             _equot,
                             true))
                            {
                                foreach (BT_Person _vp in pers)
                                {
                                    _r_istDieErsteRisikopruefung = SucheErstelleRisikopruefungFuerVP(_vp);
                                    BT_Gliederungspunkt _gp = this.SucheGliederungspunktMitOkOhneWeitereAnlegen(_r_istDieErsteRisikopruefung, true);
                                    if (_gp != null)
                                    {
                                        SetzeSperrenFlag(_r_istDieErsteRisikopruefung, _gp);
                                    }
                                }
                                
                                if (compass != null)
                                {
                                    compass.schliesseVerbindung();
                                    compass = null;
                                }

                                if (compass_Hilf != null)
                                {
                                    compass_Hilf.schliesseVerbindung();
                                    compass_Hilf = null;
                                }
                                return;
                            }
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                    }

                    // The response is handed by ref to the screen requests below, which replace it
                    // with each new screen.
                    _r = SendeFalldaten(compass, angebot, false, true, false, false);

                    #endregion Tarifierung Risiko

                    #region Risikoabfrage

                    if (angebot != null)
                    {
                        // The sort is on the Id length first and then on the Id string, so "900"
                        // sorts before "1000". The LastOrDefault therefore picks the largest
                        // numeric Id.
                        CaseObject _co = (from caseobj in angebot.Items
                                          where caseobj is CaseObject 
                                          where ((CaseObject)caseobj).TypeId == "24"
                                          orderby ((CaseObject)caseobj).Id.Length, ((CaseObject)caseobj).Id
                                          select (CaseObject)caseobj).LastOrDefault();

                        // Next free object Id is the largest existing Id of type "24" plus one;
                        // for example, with Ids "900" and "1000" it becomes 1001. With no such
                        // object it starts at 802. A non-numeric Id makes Convert throw, which
                        // lands in the catch below.
                        Int32 _letzte = _co != null ? Convert.ToInt32(_co.Id) + 1 : 802;
                        Boolean anlage = false;
                        // Starts at -1 so the first increment gives 0, matching the first list
                        // added to akz.
                        Int32 _a_Zaehler = -1;

                        foreach (BT_Person _vp in pers)
                        {
                            _a_Zaehler++;
                        
                            Boolean missingMandFields = false;
                            // Loads or creates this person's risk check; the variable now refers
                            // to the current person instead of the first.
                            _r_istDieErsteRisikopruefung = SucheErstelleRisikopruefungFuerVP(_vp);

                            #region Aktualisierungskennzeichen löschen

                            // Lock flags from an earlier run are cleared before the questions are
                            // filled again.
                            this.LoescheSperrenFlag(_r_istDieErsteRisikopruefung);

                            #endregion Aktualisierungskennzeichen löschen

                            String _fk = _vp.NamensString(false);
                            // Label for this person in screen requests: "1. VP" for the first, "2.
                            // VP" for the second.
                            _fk = (_a_Zaehler + 1) + ". VP";

                            // Stays OK in forms mode, where no abort reason is checked.
                            AbbruchGruende abbruch = AbbruchGruende.OK;

                            if (_formulare == false)
                            {
                                missingMandFields = false;
                                String _art_fragenkomplex = "8890";
                                akz.Add(new List<String>());
                            
                                #region Risiko

                                // Section name passed to FuelleRisiko; it matches the names tested
                                // by the fresh-start rule.
                                String _g1 = "Gesundheit und Risiko";
                                
                                if (_inhaus)
                                {
                                    _g1 = "Inhaus";
                                }
                            
                                // Fills the person's main risk questions over both connections,
                                // advancing the Id counter, screen counter and response by ref,
                                // and reports an abort reason.
                                abbruch = FuelleRisiko(
                                    ref _r_istDieErsteRisikopruefung,
                                    BT_EnumFragenkomplexArtErweitert.Sonstige,
                                    _g1,
                                    ref compass,
                                    ref compass_Hilf,
                                    ref angebot,
                                    _art_fragenkomplex,
                                    ref missingMandFields,
                                    ref _letzte,
                                    ref anlage,
                                    ref _r,
                                    _fk,
                                    ref screenId,
                                    akz[_a_Zaehler],
                                    true,
                                    new List<String>(),
                                    false,
                                    _neuesProdukt,
                                    false);

                                // The extra screens below are requested only when
                                // LoescheAusFragenKomplex returns true.
                                if (this.LoescheAusFragenKomplex(ref _r_istDieErsteRisikopruefung, ref anlage, ref angebot))
                                {
                                    #region Existenter Genuss

                                    // The screen is fetched only when no outline point already
                                    // contains "Erkrankung", so a section that is already there is
                                    // not added again, and only when HoleCompassMaske returns
                                    // true.
                                    if (!_r_istDieErsteRisikopruefung.Any(fk => fk.Element.Any(e => e is BT_Gliederungspunkt && ((BT_Gliederungspunkt)e).Text.Contains("Erkrankung"))) && HoleCompassMaske(
                                        compass,
                                        ref _r,
                                        "8952",
                                        _fk))
                                    {
                                        #region BiPRO-Hilf-Fragen exisitieren

                                        // Set before processing so the screen's questions are
                                        // treated as having missing mandatory fields.
                                        missingMandFields = true;
                                        this.VerarbeiteScreenUndErzeugeBiPROFragen(
                                            compass,
                                            _r.Item,
                                            "8952",
                                            null,
                                            ref abbruch,
                                            ref _letzte,
                                            ref missingMandFields,
                                            true,
                                            new List<String>(),
                                            false,
                                            _fk,
                                            false,
                                            "",
                                            null);

                                        #endregion BiPRO-Hilf-Fragen exisitieren

                                        #region Gliederungspunkte müssen umbennant werden

                                        // New outline points from the screen are shortened to
                                        // their first word plus a space, the same trim as in the
                                        // template path.
                                        foreach (BT_Gliederungspunkt _gp in _r_istDieErsteRisikopruefung.FirstOrDefault().Element.OfType<BT_Gliederungspunkt>())
                                        {
                                            _gp.Text = _gp.Text.Substring(0, _gp.Text.IndexOf(" ") + 1);
                                        }

                                        #endregion
                                    }

                                    #endregion

                                    #region Sport/Freizeitrisiko

                                    // Same pattern as the previous screen, guarded by an existing
                                    // outline point containing "Freizeitrisiko".
                                    if (!_r_istDieErsteRisikopruefung.Any(fk => fk.Element.Any(e => e is BT_Gliederungspunkt && ((BT_Gliederungspunkt)e).Text.Contains("Freizeitrisiko"))) && HoleCompassMaske(
                                       compass,
                                       ref _r,
                                       "8852",
                                       _fk))
                                    {
                                        #region BiPRO-Hilf-Fragen exisitieren

                                        // Saved so the reason can be restored after this screen.
                                        AbbruchGruende _abbruchVorSport = abbruch;
                                        missingMandFields = true;
                                        this.VerarbeiteScreenUndErzeugeBiPROFragen(
                                            compass,
                                            _r.Item,
                                            "8852",
                                            null,
                                            ref abbruch,
                                            ref _letzte,
                                            ref missingMandFields,
                                            true,
                                            new List<String>(),
                                            false,
                                            _fk,
                                            false,
                                            "",
                                            null);

                                        // Any abort reason set while processing the leisure sport
                                        // screen is discarded here, so it does not mark the person as
                                        // failed. Abort reasons from the other screens still
                                        // count.
                                        abbruch = _abbruchVorSport;

                                        #endregion BiPRO-Hilf-Fragen exisitieren

                                        #region Gliederungspunkte müssen umbennant werden

                                        foreach (BT_Gliederungspunkt _gp in _r_istDieErsteRisikopruefung.FirstOrDefault().Element.OfType<BT_Gliederungspunkt>())
                                        {
                                            _gp.Text = _gp.Text.Substring(0, _gp.Text.IndexOf(" ") + 1);
                                        }

                                        #endregion
                                    }

                                    #endregion

                                    #region Länderfrage

                                    // Same pattern again, guarded by an existing outline point
                                    // containing "Land".
                                    if (!_r_istDieErsteRisikopruefung.Any(fk => fk.Element.Any(e => e is BT_Gliederungspunkt && ((BT_Gliederungspunkt)e).Text.Contains("Land"))) && HoleCompassMaske(
                                       compass,
                                       ref _r,
                                       "8854",
                                       _fk))
                                    {
                                        #region BiPRO-Hilf-Fragen exisitieren

                                        missingMandFields = true;
                                        this.VerarbeiteScreenUndErzeugeBiPROFragen(
                                            compass,
                                            _r.Item,
                                            "8854",
                                            null,
                                            ref abbruch,
                                            ref _letzte,
                                            ref missingMandFields,
                                            true,
                                            new List<String>(),
                                            false,
                                            _fk,
                                            false,
                                            "",
                                            null);

                                        #endregion BiPRO-Hilf-Fragen exisitieren

                                        #region Gliederungspunkte müssen umbennant werden

                                        foreach (BT_Gliederungspunkt _gp in _r_istDieErsteRisikopruefung.FirstOrDefault().Element.OfType<BT_Gliederungspunkt>())
                                        {
                                            _gp.Text = _gp.Text.Substring(0, _gp.Text.IndexOf(" ") + 1);
                                        }

                                        #endregion
                                    }

                                    #endregion
                                }

                                #region Aktualisierungskennzeichen löschen

                                // An abort reason clears the update markers and sets the lock flag
                                // on the found outline point; otherwise, outside Inhaus mode,
                                // further risks are added.
                                if (abbruch != AbbruchGruende.OK)
                                {
                                    #region Es wurde ein Abbruchgrund festgestellt => Kennzeichen löschen

                                    this.LoeschenAktualisiertKennzeichen(ref _r_istDieErsteRisikopruefung);
                                    BT_Gliederungspunkt _gp = this.SucheGliederungspunktMitOkOhneWeitereAnlegen(_r_istDieErsteRisikopruefung, true);
                                    if (_gp != null)
                                    {
                                        SetzeSperrenFlag(_r_istDieErsteRisikopruefung, _gp);
                                    }
                                    #endregion
                                }
                                else if (_inhaus == false)
                                {
                                    AnlegenWeitererRisiken(ref _r_istDieErsteRisikopruefung);
                                }

                                #endregion

                                #endregion
                            }
                            else
                            {
                                #region Anfordern der Hilfsfragen und Anlagen	

                                // In forms mode the risk questions are skipped and only
                                // attachments and help questions are requested for the person.
                                FuelleAnlagen(ref compass, ref _r, true, _fk, angebot);

                                #endregion
                            }
                        }
                    }

                    #endregion

                    // Runs once after all persons, while the main connection is still open.
                    HolePosRequests(compass);

                    if (compass != null)
                    {
                        compass.schliesseVerbindung();
                        compass = null;
                    }

                    if (compass_Hilf != null)
                    {
                        compass_Hilf.schliesseVerbindung();
                        compass_Hilf = null;
                    }
                }
                catch (Exception e)
                {
                    // Both connections are closed before anything else, so a failed check does not
                    // leave sockets open.
                    if (compass != null)
                    {
                        compass.schliesseVerbindung();
                        compass = null;
                    }

                    if (compass_Hilf != null)
                    {
                        compass_Hilf.schliesseVerbindung();
                        compass_Hilf = null;
                    }

                    // The failure is recorded only when ersterAufruf is false and the TAA already
                    // holds a check record; that record can differ from the one taken from Antrag
                    // at the start.
                    if (ersterAufruf == false && (this.TAA as BT_Antrag).ZusaetzlicheAntragsdaten != null &&
                       (this.TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() != 0)
                    {
                        ASprf = (this.TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                        if (ASprf != null)
                        {
                            // A new result of kind FormalNichtOKveraendert replaces any previous
                            // one, holding the serialized case when one exists.
                            ASprf.Pruefergebnis = new BT_Pruefergebnis();
                            ASprf.Pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.FormalNichtOKveraendert;
                            if (angebot != null)
                            {
                                ASprf.Pruefergebnis.gepruefteDaten = KonvertStringZuBase64Byte(angebot.Serialize());
                            }
                            ASprf.Voranfrage = true;
                        }
                    }

                    // Wraps the message in a BT_Exception of type Exception built by the message
                    // factory, with the original exception as the inner one.
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Exception, null, e.Message), e);
                }
            }

            // On the socket path both connections are already closed and null here; the checks
            // keep them from being closed twice.
            if (compass != null)
            {
                compass.schliesseVerbindung();
                compass = null;
            }
            if (compass_Hilf != null)
            {
                compass_Hilf.schliesseVerbindung();
                compass_Hilf = null;
            }
        }
    }
}
