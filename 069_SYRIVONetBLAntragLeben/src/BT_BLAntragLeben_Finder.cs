/*
 * Wraps the Compass web service for a life-insurance application through CompassWsTransportLayer:
 * knowledge-base searches, a one-shot risk check, and a screen-by-screen capture session. Each
 * call builds a new transport layer from the instance field nvgToken, which GetNvgToken fills, or
 * from a token the caller passes in. SendeFalldaten opens the session and stores its key in
 * TechnischeDaten under "SessionKey". RufeCompassUserAction then advances the screens, and
 * BeendeCompassSitzung stops the session and removes that entry. FuelleRisikopruefungWebservice
 * restores or builds the Compass case, fills it per insured person and stores it base64-encoded on
 * the application. VerarbeiteScreenUndErzeugeBiPROFragenWS turns one screen item into question
 * elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {

        #region Compass Suche

        /// <summary>
        /// Führt den Compass-Web-Service hinsichtlich der Suche aus.
        /// </summary>
        /// <param name="_datenbank">Die in Compass benutzte Datenbank.</param>
        /// <param name="_suchBegriff">Der Zielbegriff in der Datenbank.</param>
        /// <returns></returns>
        public List<candidate> RufeCompassSuche(string _datenbank, string _suchBegriff)
        {
            // Erkrankungs_DB is the fallback. Any name the switch does not match, including null
            // or a differently cased name such as "sport-db", searches the disease database.
            Wissensdatenbank datenbank = Wissensdatenbank.Erkrankungs_DB;

            switch (_datenbank)
            {
                case ("Sport-DB"):
                    datenbank = Wissensdatenbank.Sport_DB;
                    break;

                case ("Branchen-DB"):
                    datenbank = Wissensdatenbank.Branchen_DB;
                    break;

                case ("Versicherungsunternehmen-DB"):
                    datenbank = Wissensdatenbank.Versicherungsunternehmen_DB;
                    break;

                case ("Erkrankungs-DB"):
                    datenbank = Wissensdatenbank.Erkrankungs_DB;
                    break;

                case ("Berufe-DB"):
                    datenbank = Wissensdatenbank.Berufe_DB;
                    break;

                case ("Land-DB"):
                    datenbank = Wissensdatenbank.Land_DB;
                    break;

                case ("Medikamente-DB"):
                    datenbank = Wissensdatenbank.Medikamente_DB;
                    break;
            }

            // The mapped enum value goes to the overload below, so both entry points share one
            // transport call and one error path.
            return RufeCompassSuche(datenbank, _suchBegriff);
        }

        /// <summary>
        /// Führt den Compass-Web-Service hinsichtlich der Suche aus.
        /// </summary>
        /// <param name="_datenbank">Die in Compass benutzte Datenbank.</param>
        /// <param name="_suchBegriff">Der Zielbegriff in der Datenbank.</param>
        /// <returns></returns>
        public List<candidate> RufeCompassSuche(Wissensdatenbank _datenbank, string _suchBegriff)
        {
            try
            {
                // The layer gets only nvgToken and no session key. A search works outside the
                // capture session that SendeFalldaten opens.
                ICompassTransportLayer wsTransportLayer = new CompassWsTransportLayer(nvgToken);

                // The transport layer's list is returned unchanged, so a null result reaches the
                // caller as null.
                List<candidate> _liste = wsTransportLayer.Suche(_datenbank, _suchBegriff, 300, 150, 2);

                return _liste;
            }
            catch (Exception _EX)
            {
                // The message names only the search term. The caught exception stays attached as
                // inner exception, and the default Meldungsart is used.
                string sErr = "Fehler bei Suche von " + _suchBegriff + " in der Risikodatenbank";
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(default(BT_ST_Meldungsart), null, sErr), _EX);
            }
        }

        #endregion Compass Suche

        #region Compass Risikoprüfung neu

        /// <summary>
        /// Führt den Compass-Web-Service hinsichtlich der Risikoprüfung aus.
        /// </summary>
        /// <param name="_case">Die in Compass zur Prüfung angeforderten Daten in Form eines strukturierten Falles.</param>
        /// <returns></returns>
        public operationResult RisikopruefungWS(Case _case)
        {
            caseSourceReference _csr = new caseSourceReference();
            directCaseReference _dcr = new directCaseReference();
            resultDestinationReference _rdr = new resultDestinationReference();
            directResultReference _drr = new directResultReference();

            // The case is wrapped in a directCaseReference, which is the form the transport
            // layer's Risikopruefung takes.
            _dcr.Case = _case;
            _csr.Item = _dcr;
            _rdr.Item = _drr;

            // The logging area stays 0 unless LebenKonfiguration exists and CompassHost is
            // non-empty. This conversion runs before the try block, so a non-numeric
            // CompassLoggingArea raises an exception that is not wrapped in BT_Exception.
            BT_LebenKonfiguration _konfiguration = BT_Konfiguration.GetKonfiguration("LebenKonfiguration") as BT_LebenKonfiguration;
            int _compassLoggingArea = 0;
            if (_konfiguration != null)
            {
                if (_konfiguration.CompassHost.Length > 0)
                {
                    _compassLoggingArea = Convert.ToInt32(_konfiguration.CompassLoggingArea);
                }
            }

            try
            {
                ICompassTransportLayer wsTransportLayer = new CompassWsTransportLayer(nvgToken);
                // The operationResult comes back exactly as the transport layer returns it.
                return wsTransportLayer.Risikopruefung(_dcr, _compassLoggingArea, assessCheckCaseData.NoCheck);
            }
            catch (Exception _EX)
            {
                // Only the message text is kept, with Meldungsart Vtr_Bearbeitungsstand. The inner
                // exception is passed as null, so the original stack is not attached.
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Vtr_Bearbeitungsstand, null, _EX.Message), null);
            }
        }

        #endregion Compass Risikoprüfung

        #region Compass Risikoprüfung

        /// <summary>
        /// Sendet die Falldaten an Compass und erhält den ersten Bildschirm.
        /// </summary>
        /// <param name="_sourceCase">Die in Compass zur Prüfung angeforderten Daten in Form eines strukturierten Falles.</param>
        /// <param name="_posAnfrageTyp">Die aufrufende Business-Logik.</param>
        /// <param name="_subID">Die benutzte Sub-ID.</param>
        /// <param name="_sessionKey">SessionKey.</param>
        /// <returns></returns>
        public screen SendeFalldaten(Case _sourceCase, PosAnfrageTyp _posAnfrageTyp, ref String _sessionKey, String _subID = "BTN")
        {
            // The layer starts with the caller's key. An empty key makes the block below start a
            // new capture session first.
            CompassWsTransportLayer wsTransportLayer = new CompassWsTransportLayer(_sessionKey, nvgToken);

            if (String.IsNullOrEmpty(wsTransportLayer.CompassSessionKey))
            {
                try
                {
                    // The new key goes to the layer, to the ref parameter (so the caller receives
                    // it) and to TechnischeDaten under "SessionKey".
                    _sessionKey = wsTransportLayer.CompassSessionKey = wsTransportLayer.StartCaptureSession(_subID);
                    TechnischeDaten.SetzeWertZuSchluessel("SessionKey", _sessionKey);
                }
                catch (Exception _ex1)
                {
                    throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Vtr_Bearbeitungsstand, null, _ex1.Message), null);
                }
            }

            directCaseReference _dcrOut = new directCaseReference();
            _dcrOut.Case = _sourceCase;

            try
            {
                // getSourceType turns the request kind into the code string Compass expects as
                // source type.
                screen _screen = wsTransportLayer.StartCapture(_dcrOut, getSourceType(_posAnfrageTyp));

                // On a null screen the key is emptied and the method calls itself. The nested call
                // therefore starts a fresh session and stores its key. Each further null screen
                // repeats this, with no limit on the depth.
                if(_screen == null)
                {
                    _sessionKey = String.Empty;
                    _screen = SendeFalldaten(_sourceCase, _posAnfrageTyp, ref _sessionKey, _subID);
                    TechnischeDaten.SetzeWertZuSchluessel("SessionKey", _sessionKey);
                }

                return _screen;
            }
            catch (Exception _ex)
            {
                // The check reads the field compassSessionKey, not the ref parameter _sessionKey.
                // The session is ended only if that field is set, and the Boolean result of
                // BeendeCompassSitzung is ignored before the rethrow.
                if (!String.IsNullOrEmpty(compassSessionKey))
                {
                    BeendeCompassSitzung();
                }

                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Vtr_Bearbeitungsstand, null, _ex.Message), null);
            }
        }

        /// <summary>
        /// Abrufen des NvgToken.
        /// </summary>
        /// <returns></returns>
        public void GetNvgToken()
        {
            // A layer with an empty session key is enough here, because only the token is
            // requested.
            CompassWsTransportLayer wsTransportLayer = new CompassWsTransportLayer(String.Empty);
            wsTransportLayer.GetNvgToken();

            // Only a non-empty token is written to TechnischeDaten. The field nvgToken is set in
            // every case, so an empty result clears it in memory while the stored entry stays as
            // it was.
            if (!String.IsNullOrEmpty(wsTransportLayer.NvgToken))
            {
                TechnischeDaten.SetzeWertZuSchluessel("NvgToken", wsTransportLayer.NvgToken);
            }

            nvgToken = wsTransportLayer.NvgToken;
        }

        /// <summary>
        /// Beenden der genutzten Compass-Web-ServicesBeendet.
        /// </summary>
        /// <returns></returns>
        public Boolean BeendeCompassSitzung()
        {
            try
            {
                // This uses the instance fields compassSessionKey and nvgToken, so it ends the
                // session this object last recorded.
                ICompassTransportLayer wsTransportLayer = new CompassWsTransportLayer(compassSessionKey, nvgToken);
                // StopCaptureSession returns an error text, and null or empty counts as success.
                // The key field and the "SessionKey" entry are cleared even when the text is
                // non-empty. If the call throws, both stay unchanged and false is returned.
                string _errMessage = wsTransportLayer.StopCaptureSession();
                compassSessionKey = String.Empty;
                TechnischeDaten.LoescheEintrag("SessionKey");

                return String.IsNullOrEmpty(_errMessage);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Übergibt an Compass die UserAction.
        /// </summary>
        /// <param name="_sessionKey">Entgegennehmen des zuvor ausgetauschten SessionKeys.</param>
        /// <param name="_screenid">Die Id von dem nächsten zu anzeigenden Screen.</param>
        /// <param name="_screenComanndid">Das aktuell gesetzte ScreenCommandKennzeichen.</param>
        /// <param name="_nvgToken">NvgToken, der für das Projekt vorher abgerufen wurde.</param>
        /// <returns></returns>
        public static screen RufeCompassUserAction(string _sessionKey, string _screenid, string _screenComanndid, string _nvgToken)
        {
            try
            {
                // The method is static, so session key and token must come from the caller. The
                // argument order differs from the overload below (token second there, fourth
                // here). Since all four are strings, a swap still compiles.
                ICompassTransportLayer wsTransportLayer = new CompassWsTransportLayer(_sessionKey, _nvgToken);
                screen _screenLeer = wsTransportLayer.SendUserAction(_screenid, _screenComanndid);
                return _screenLeer;
            }
            catch (Exception _ex)
            {
                // A fixed message is used and the caught exception is kept as inner exception.
                string sErr = "Fehler bei UserAction";
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(default(BT_ST_Meldungsart), null, sErr), _ex);
            }
        }

        /// <summary>
        /// Übergibt an Compass die UserAction inkl. Antworten.
        /// </summary>
        /// <param name="_sessionKey">Entgegennehmen des zuvor ausgetauschten SessionKeys.</param>
        /// <param name="_nvgToken">NvgToken, der für das Projekt vorher abgerufen wurde.</param>
        /// <param name="_screenid">Die Id von dem nächsten zu anzeigenden Screen.</param>
        /// <param name="_screenComanndid">Das aktuell gesetzte ScreenCommandKennzeichen.</param>
        /// <param name="_answers">Die Eingabebelegungen des zuvor abgearbeiteten Screens.</param>
        /// <returns></returns>
        public static screen RufeCompassUserAction(string _sessionKey, string _nvgToken, string _screenid, string _screenComanndid, List<answer> _answers)
        {
            try
            {
                ICompassTransportLayer wsTransportLayer = new CompassWsTransportLayer(_sessionKey, _nvgToken);

                // The answers of the screen just completed travel with the command. The next
                // screen, or null, is returned directly.
                return wsTransportLayer.SendUserAction(_screenid, _screenComanndid, _answers);
            }
            catch (Exception _ex)
            {
                // The caught message becomes the Meldung text, and the exception is also attached
                // as inner exception.
                string _sErr = _ex.Message;
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(default(BT_ST_Meldungsart), null, _sErr), _ex);
            }
        }

        #endregion Compass Risikoprüfung

        #region Risikodatenübergabe

        /// <summary>
        /// Liefert den Anfragetyp für Compass.
        /// </summary>
        /// <param name="_posAnfrageTyp">Ausgangs-BL.</param>
        /// <returns>Compass-aktuelle Code-Nummer für den Anfragetyp.</returns>
        private String getSourceType(PosAnfrageTyp _posAnfrageTyp)
        {
            // Four request kinds have their own code. Every other value, including
            // PosAnfrageTyp.Antrag, falls to the default "10".
            switch (_posAnfrageTyp)
            {
                case PosAnfrageTyp.AntragNES:
                    return "8";
                    
                case PosAnfrageTyp.VorabAnfrage:
                    return "7";
                    
                case PosAnfrageTyp.VorabAnfrageEQuot:
                    return "333";
                    
                case PosAnfrageTyp.AntragEQuot:
                    return "9";
                    
                default: // PosAnfrageTyp.Antrag
                    return "10";
            }
        }


        /// <summary>
        ///  Füllen der Risikoprüfung per WebService.
        /// </summary>
        /// <param name="_mitFormularen">Ob die Compass-Formulare angelegt werden.</param>
        /// <param name="_equot">Ob die Daten für e-Quote Riskcheck verwendet werden.</param>
        /// <returns>Starten der Risikoprüfung.</returns>
        public void FuelleRisikopruefungWebservice(bool _mitFormularen, bool _equot = false)
        {
            // These three steps run before the try block, so their exceptions skip the session
            // cleanup and FehlerfallBehandlung below.
            List<BT_Person> versPersList = GetVersichertePersonen();
            BT_Antragspruefung compassDaten = Antrag.GetErsteAntragspruefung();

            LoescheRechneMich();

            Case _compassFall = null;

            try
            {
                // When the application has no check record yet, one is created and added to
                // ZusaetzlicheAntragsdaten. The serialized case written further down then lands on
                // the application.
                if (compassDaten == null)
                {
                    compassDaten = new BT_Antragspruefung();
                    Antrag.ZusaetzlicheAntragsdaten.Add(compassDaten);
                }

                // Compass-Fall erstellen
                int _idCounter = 10;

                // The stored case is base64 text of the serialized Case; Deserialize runs only
                // when that text is non-empty. On empty data or failed deserialization a new case
                // is built with all five flags false, and risk data are added. _idCounter starts
                // at 10 and is passed by ref through every later step, so numbering continues
                // where the previous call stopped.
                if (string.IsNullOrEmpty(compassDaten.technischeDaten) || !Case.Deserialize(KonvertBase64ByteZuString(compassDaten.technischeDaten), out _compassFall))
                {
                    _compassFall = erstelleCompassFall(false, false, false, false, false);
                    ErgaenzeRisikodaten(ref _compassFall, false, false, ref _idCounter, _equot, false);
                }

                // ErgaenzeRisikodaten runs again here, so a newly built case passes through it
                // twice. On false, each insured person only gets their question complexes looked
                // up or created and SperrtAndereGesundheitsfragen applied. The method then returns
                // without saving the case.
                if (!ErgaenzeRisikodaten(ref _compassFall, false, false, ref _idCounter, _equot, false))
                {
                    foreach (BT_Person _person in versPersList)
                    {
                        List<BT_Fragenkomplex> gefundeneFragenkomplexe = SucheErstelleRisikopruefungFuerVP(_person);
                        SperrtAndereGesundheitsfragen(gefundeneFragenkomplexe);
                    }

                    return;
                }

                // The index starts at -1 and is incremented first, so the first person gets 0 and
                // the label "1. VP".
                int _vp = -1;

                foreach (BT_Person _person in versPersList)
                {
                    _vp += 1;

                    Boolean _allgemeinVerarbeitet = false;
                    List<BT_Fragenkomplex> gefundeneFragenkomplexe = SucheErstelleRisikopruefungFuerVP(_person);

                    String _vpName = _person.NamensString(false);

                    // An unnamed person gets a positional label, e.g. the third one "3. VP". A
                    // named person gets CompassNamensString.
                    // VerarbeiteScreenUndErzeugeBiPROFragenWS relies on the ". VP" form to find
                    // the person again.
                    if (_vpName.Length == 0)
                    {
                        _vpName = (_vp + 1) + ". VP";
                    }
                    else
                    {
                        _vpName = CompassNamensString(_person);
                    }

                    // FuelleRisiko updates the complexes, the case, the general-processed flag and
                    // the ID counter through its ref parameters. Its result decides below whether
                    // the case is saved.
                    AbbruchGruende abbruchGrund = FuelleRisiko
                        (
                            ref gefundeneFragenkomplexe,
                            ref _compassFall,
                            ref _allgemeinVerarbeitet,
                            _vpName,
                            ref _idCounter,
                            true
                        );

                    Boolean _besondereMerkmaleVermerken = false;
                    LoescheAusFragenKomplex(ref gefundeneFragenkomplexe, ref _besondereMerkmaleVermerken, ref _compassFall);

                    // Only an OK result completes the risk data with the last flag true and
                    // re-serializes the case into technischeDaten. Because this happens inside the
                    // loop, the stored case after each OK person includes every person processed
                    // so far.
                    if (abbruchGrund == AbbruchGruende.OK)
                    {
                        ErgaenzeRisikodaten(ref _compassFall, false, false, ref _idCounter, _equot, true);

                        compassDaten.technischeDaten = KonvertStringZuBase64Byte(_compassFall.Serialize());

                        AnlegenWeitererRisiken(ref gefundeneFragenkomplexe);
                    }

                    // These three steps run for every person, whatever FuelleRisiko returned.
                    SperrtAndereGesundheitsfragen(gefundeneFragenkomplexe);

                    LoescheFragenkomplexeOhneElemente(gefundeneFragenkomplexe);

                    LoeschenAktualisiertKennzeichen(ref gefundeneFragenkomplexe);
                }
            }
            catch (Exception ex)
            {
                // As in SendeFalldaten, the field compassSessionKey decides whether the session is
                // stopped. FehlerfallBehandlung then gets the case, which is still null if the
                // failure came before the case was built.
                if (!String.IsNullOrEmpty(compassSessionKey))
                {
                    BeendeCompassSitzung();
                }

                FehlerfallBehandlung(_compassFall, ex);
            }
        }

        #endregion Risikodatenübergabe

        /// <summary>
        /// Verarbeitet ein Element eines Compass-Screens und erzeugt die zugehörigen BiPRO-Fragen für eine einzelne Vp.
        /// </summary>
        /// <param name="_sourceCase"></param>
        /// <param name="_item"></param>
        /// <param name="_einfacheFrage"></param>
        /// <param name="_abbruchGrund"></param>
        /// <param name="_vpName"></param>
        /// <param name="_art"></param>
        /// <param name="_gliederungspunktanlegen"></param>
        /// <param name="_istvorabanfrage"></param>
        /// <param name="_zuVerwendendeEinfuegeListe"></param>
        /// <returns></returns>
        private bool VerarbeiteScreenUndErzeugeBiPROFragenWS(item _item, Case _sourceCase, BT_EinfacheFrage _einfacheFrage, ref AbbruchGruende _abbruchGrund, string _vpName, BT_EnumFragenkomplexArtBasis _art, bool _gliederungspunktanlegen, bool _istvorabanfrage, List<BT_Element> _zuVerwendendeEinfuegeListe=null)
        {
            Boolean _existent = true;

            // A null item means the screen sequence has ended. The reason is set to
            // AbbruchScreenErreicht and false is returned before anything is changed.
            if (_item == null)
            {
                _abbruchGrund = AbbruchGruende.AbbruchScreenErreicht;
                return false;
            }

            List<BT_Element> _einzufuegeListe = null;

            List<BT_Person> _versPersList = GetVersichertePersonen();
            BT_Person _person = null;

            if (_vpName.Contains(". VP"))
            {
                // Only the first character is read as the person number. "3. VP" gives index 2,
                // while "12. VP" would give "1" and index 0.
                int _vpNr = Convert.ToInt32(_vpName.Substring(0, 1));
                _person = _versPersList[_vpNr - 1];
            }
            else
            {
                // Otherwise the first insured person whose name string contains the trimmed name
                // is taken. If none matches, _person is null.
                _person = _versPersList.Where(_p => _p.NamensString(false).Contains(_vpName.Trim())).FirstOrDefault();
            }


            List<BT_Fragenkomplex> gefundeneFragenkomplexe = SucheErstelleRisikopruefungFuerVP(_person);
            BT_Fragenkomplex _fragenkomplex= null;
            int _gliederungspunktId = -1;

            List<BT_Element> zuZaehlendeListe = null;

            // A complex holding this exact question (same FachlicheID and TechnischeID) takes
            // priority. Only if none is found is a complex chosen by its kind _art.
            if (_einfacheFrage != null)
            {
                _fragenkomplex = SucheFragenkomplexMitEinfacherFrage(gefundeneFragenkomplexe, _einfacheFrage.FachlicheID, _einfacheFrage.TechnischeID);
            }

            if (_fragenkomplex == null)
            {
                _fragenkomplex = SucheFragenkomplex(gefundeneFragenkomplexe, _art);
            }

            _einzufuegeListe = _fragenkomplex.Element;

            // A complex without an element list gets a new empty BT_List attached. _existent
            // becomes false, and the reason NeueEingabefelder tells the caller that input fields
            // were added.
            if (_einzufuegeListe == null)
            {
                _existent = false;
                _abbruchGrund = AbbruchGruende.NeueEingabefelder;
                _einzufuegeListe = new SYRIVO.Net.DM.Basis.BT_List<BT_Element>();
                _fragenkomplex.Element = (_einzufuegeListe as SYRIVO.Net.DM.Basis.BT_List<BT_Element>);
            }

            // zuZaehlendeListe stays null unless the optional list is passed. Either way it
            // reaches VerarbeiteGruppeWS by ref.
            if (_zuVerwendendeEinfuegeListe != null)
            {
                zuZaehlendeListe = _zuVerwendendeEinfuegeListe;
            }

            if (_einfacheFrage != null)
            {
                // For text and value-list questions, the answer of the last updated outline point
                // is appended to its text in parentheses. The "(" check makes sure this happens
                // only once per point.
                if (_einfacheFrage is BT_FrageText || _einfacheFrage is BT_FrageWertelisteMitID)
                {
                    BT_Gliederungspunkt letzteAktualisierteGliederungspunkt = SucheLetzteAktualisierteGliederungspunkt(gefundeneFragenkomplexe);

                    if (!letzteAktualisierteGliederungspunkt.Text.Contains("("))
                    {
                        // An answered text element takes precedence. The value-list element is
                        // looked at only when no text element has an answer.
                        BT_Element _element = letzteAktualisierteGliederungspunkt.Element.Where(_e => _e is BT_FrageText).FirstOrDefault();

                        if (_element != null && FrageHatAntwort(_element as BT_EinfacheFrage))
                        {
                            if (letzteAktualisierteGliederungspunkt.Text.Contains(" "))
                            {
                                string _chooseLetzt = letzteAktualisierteGliederungspunkt.Text.Substring(letzteAktualisierteGliederungspunkt.Text.LastIndexOf(" "));
                                int _result = 0;

                                // The last word is taken with its leading space, which
                                // int.TryParse accepts. "Frage 2" therefore stays as is, while
                                // "Sport Art" with Ordnungsnummer 2 becomes "Sport Art2" before
                                // the answer is appended. A text without a space gets no number.
                                if (!int.TryParse(_chooseLetzt, out _result))
                                {
                                    letzteAktualisierteGliederungspunkt.Text += letzteAktualisierteGliederungspunkt.Ordnungsnummer;
                                }
                            }

                            letzteAktualisierteGliederungspunkt.Text = letzteAktualisierteGliederungspunkt.Text + " (" + (_element as BT_FrageText).AntwortText.Freitext + ")";
                        }
                        else
                        {
                            BT_FrageWertelisteMitID frageAuswahlliste = letzteAktualisierteGliederungspunkt.Element.Where(_e => _e is BT_FrageWertelisteMitID).FirstOrDefault() as BT_FrageWertelisteMitID;

                            if (frageAuswahlliste != null && FrageHatAntwort(frageAuswahlliste))
                            {
                                if (letzteAktualisierteGliederungspunkt.Text.Contains(" "))
                                {
                                    string _chooseLetzt = letzteAktualisierteGliederungspunkt.Text.Substring(letzteAktualisierteGliederungspunkt.Text.LastIndexOf(" "));
                                    int _result = 0;

                                    if (!int.TryParse(_chooseLetzt, out _result))
                                    {
                                        letzteAktualisierteGliederungspunkt.Text += letzteAktualisierteGliederungspunkt.Ordnungsnummer;
                                    }
                                }

                                // The displayed text is the ID of the first selected answer. If
                                // that ID is null, the answer's Wert is looked up as an ID among
                                // the question's options and that option's Wert is used. If
                                // nothing matches, the text stays null and "()" is appended.
                                string _auswahlText = frageAuswahlliste.AntwortWertelisteMitID.WertMitID.FirstOrDefault().ID;

                                if (_auswahlText == null)
                                {
                                    BT_WertMitID _elementWert = frageAuswahlliste.WertMitID.FirstOrDefault(w => w.ID == frageAuswahlliste.AntwortWertelisteMitID.WertMitID.FirstOrDefault().Wert);

                                    if (_elementWert != null)
                                    {
                                        _auswahlText = _elementWert.Wert;
                                    }
                                }

                                letzteAktualisierteGliederungspunkt.Text = letzteAktualisierteGliederungspunkt.Text + " (" + _auswahlText + ")";
                            }
                        }
                    }
                }
            }

            // VerarbeiteGruppeWS does the actual work on the screen item. The element list,
            // _existent, the counting list, the outline point ID and _abbruchGrund go by ref and
            // may be changed there.
            VerarbeiteGruppeWS(gefundeneFragenkomplexe, _fragenkomplex, _sourceCase, _gliederungspunktanlegen, _item, null, null, _einfacheFrage, ref _einzufuegeListe, ref _existent, ref zuZaehlendeListe,ref _gliederungspunktId, ref _abbruchGrund, false, _istvorabanfrage);

            // The result is false when the element list had to be created above, unless
            // VerarbeiteGruppeWS changed _existent.
            return _existent;
        }
    }

}
