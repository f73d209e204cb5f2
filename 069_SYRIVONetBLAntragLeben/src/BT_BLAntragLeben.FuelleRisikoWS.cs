/*
 * Builds and updates the risk-assessment question groups of a life insurance application through a
 * remote questionnaire session. When the list is empty, FuelleRisiko sends the case data to open a
 * session, then walks the insured person's screen items with getNaechstItem, creating the
 * occupation, hobby, abroad, total-cover and health groups and filling each through
 * VerarbeiteScreenUndErzeugeBiPROFragenWS. On later calls it posts each recently changed answer
 * back to the session and turns every returned screen into questions again. When answers opened
 * further input, it stores the updated case data. The session key and navigation token are shared
 * fields, and both paths close the session before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        /// <summary>
        /// Über Webservice gewonnene Daten in eigene XDOC strukturieren
        /// </summary>
        /// <param name="_risikopruefung"></param>
        /// <param name="_sourceCase"></param>
        /// <param name="_neuanlage"></param>
        /// <param name="_vpName"></param>
        /// <param name="_idPosRequest"></param>
        /// <param name="_antwortenFuellen"></param>
        public AbbruchGruende FuelleRisiko(ref List<BT_Fragenkomplex> _risikopruefung, ref Case _sourceCase, ref bool _neuanlage, string _vpName, ref int _idPosRequest, bool _antwortenFuellen, PosAnfrageTyp? _anfrageTyp = null)
        {
            // Starts as OK; the processing calls below may change it through ref, and the final
            // value is returned to the caller.
            AbbruchGruende grund = AbbruchGruende.OK;

            // The token is fetched once and kept in the shared field, so later calls in this
            // method and in getNaechstItem reuse it.
            if (String.IsNullOrEmpty(nvgToken))
                GetNvgToken(); // Ist leider notwendig, aber führt andererseits auch zum BENUTZERDATA_NICHT_VOLLSTAENDIG-Fehler...

            // An empty list means the groups have not been built yet, so the full questionnaire is
            // read from a fresh session; otherwise only changed answers are sent back.
            if (_risikopruefung.Count == 0)
            {
                BT_EnumFragenkomplexArtBasis frageArt;

                // Sends the case data, which also stores the new session key in compassSessionKey
                // for every later user action.
                screen willkommenScreen = GetScreenUndSessionKeyVonCaseData(_sourceCase, _anfrageTyp);
                if (willkommenScreen != null)
                {
                    person personVerbundenesLeben = willkommenScreen.person.FirstOrDefault(p => p.personName == _vpName);
                    if (personVerbundenesLeben != null)
                    {
                        // The item marked current on the welcome screen is where the walk through
                        // the questionnaire starts.
                        item itemBasisvertragLv = personVerbundenesLeben.item.FirstOrDefault(i => i.current == "true");

                        BT_Fragenkomplex beruf = new BT_Fragenkomplex() 
                                            {
                                                ArtID = BT_EnumFragenkomplexArtBasis.Beruf, 
                                                Bezeichnung = GetExpanderUeberschriftVonId(itemBasisvertragLv.group) ?? "Berufsrisiko- und Freizeitrisiko"
                                            };
                        frageArt = BT_EnumFragenkomplexArtBasis.Beruf;
                        _risikopruefung.Add(beruf);    

                        // The last argument is true only for the two preliminary request types,
                        // VorabAnfrage and VorabAnfrageEQuot; the same flag is passed at every
                        // call below.
                        VerarbeiteScreenUndErzeugeBiPROFragenWS(itemBasisvertragLv, _sourceCase, null, ref grund, _vpName, frageArt, _neuanlage, (_anfrageTyp == PosAnfrageTyp.VorabAnfrageEQuot || _anfrageTyp == PosAnfrageTyp.VorabAnfrage));

                        BT_Fragenkomplex hobbies = new BT_Fragenkomplex()
                                        {
                                            ArtID = BT_EnumFragenkomplexArtBasis.Hobby, 
                                            Bezeichnung = GetExpanderUeberschriftVonId(itemBasisvertragLv.group) ?? "Freizeitrisiko"
                                        };
                        frageArt = BT_EnumFragenkomplexArtBasis.Hobby;
                        _risikopruefung.Add(hobbies);

                        // Hobby questions are read from the same item as the occupation questions,
                        // since no getNaechstItem call happens between the two groups.
                        VerarbeiteScreenUndErzeugeBiPROFragenWS(itemBasisvertragLv, _sourceCase, null, ref grund, _vpName, frageArt, _neuanlage, (_anfrageTyp == PosAnfrageTyp.VorabAnfrageEQuot || _anfrageTyp == PosAnfrageTyp.VorabAnfrage));

                        // The return value is not checked here, so when there is no next item the
                        // current item stays in place and feeds the next group as well.
                        getNaechstItem(ref personVerbundenesLeben, ref itemBasisvertragLv, _vpName);
                        BT_Fragenkomplex ausland = new BT_Fragenkomplex()
                                        {
                                            ArtID = BT_EnumFragenkomplexArtErweitert.Ausland,
                                            Bezeichnung = GetExpanderUeberschriftVonId(itemBasisvertragLv.group) ?? "Auslandsaufenthalte"
                                        };
                        frageArt = BT_EnumFragenkomplexArtErweitert.Ausland;
                        _risikopruefung.Add(ausland);

                        VerarbeiteScreenUndErzeugeBiPROFragenWS(itemBasisvertragLv, _sourceCase, null, ref grund, _vpName, frageArt, _neuanlage, (_anfrageTyp == PosAnfrageTyp.VorabAnfrageEQuot || _anfrageTyp == PosAnfrageTyp.VorabAnfrage));

                        getNaechstItem(ref personVerbundenesLeben, ref itemBasisvertragLv, _vpName);
                        BT_Fragenkomplex gsvs = new BT_Fragenkomplex()
                                        {
                                            ArtID = BT_EnumFragenkomplexArtErweitert.Versicherung,
                                            Bezeichnung = GetExpanderUeberschriftVonId(itemBasisvertragLv.group) ?? "Gesamtversicherungsschutz"
                                        };
                        frageArt = BT_EnumFragenkomplexArtErweitert.Versicherung;
                        _risikopruefung.Add(gsvs);

                        VerarbeiteScreenUndErzeugeBiPROFragenWS(itemBasisvertragLv, _sourceCase, null, ref grund, _vpName, frageArt, _neuanlage, (_anfrageTyp == PosAnfrageTyp.VorabAnfrageEQuot || _anfrageTyp == PosAnfrageTyp.VorabAnfrage));

                        getNaechstItem(ref personVerbundenesLeben, ref itemBasisvertragLv, _vpName);

                        // Set through ref before the health group, so the health items and the
                        // caller see true, while the earlier groups used the value passed in.
                        _neuanlage = true;
                        BT_Fragenkomplex gesundheit = new BT_Fragenkomplex()
                        {
                            ArtID = BT_EnumFragenkomplexArtBasis.Gesundheit,
                            Bezeichnung = GetExpanderUeberschriftVonId(itemBasisvertragLv.group) ?? "Gesundheitsfragen"
                        };
                        frageArt = BT_EnumFragenkomplexArtBasis.Gesundheit;
                        _risikopruefung.Add(gesundheit);

                        // Every remaining item after the total-cover group is read into the single
                        // health group; the loop ends when getNaechstItem reports the last item or
                        // no usable screen.
                        do
                        {
                            VerarbeiteScreenUndErzeugeBiPROFragenWS(itemBasisvertragLv, _sourceCase, null, ref grund, _vpName, frageArt, _neuanlage, (_anfrageTyp == PosAnfrageTyp.VorabAnfrageEQuot || _anfrageTyp == PosAnfrageTyp.VorabAnfrage));
                        }
                        while (getNaechstItem(ref personVerbundenesLeben, ref itemBasisvertragLv, _vpName));
                    }
                }
                // Closes the session on the first-fill path as well, even when no screen or no
                // matching person was found.
                BeendeCompassSitzung();
                return grund;
            }
            else
            {
                // Questions carrying keinUpdateBeiFalse are only sent when they are yes/no
                // questions answered yes and their explanation lacks weitereAnlegen; all other
                // changed questions are kept.
                List<BT_EinfacheFrage> aktualisierteFragen = SucheLetzteAktualisierteFragen(_risikopruefung).Where(f => { if (f.LiefereTechnischeInfo("keinUpdateBeiFalse") != null) { if (f is BT_FrageJaNein && (f as BT_FrageJaNein).AntwortJaNein != null) if ((f as BT_FrageJaNein).AntwortJaNein.Entscheidung == true) return !f.Erlaeuterung.Contains("weitereAnlegen"); return false; } else return true; }).ToList();

                // Declared outside the loop, so a screen returned for one question is reused for
                // the next one instead of navigating again.
                screen actionScreen = null;

                for (int i = 0; i < aktualisierteFragen.Count; i++)
                {
                    BT_EinfacheFrage frage = aktualisierteFragen[i];

                    // screen Element holen
                    string screenID = frage.LiefereTechnischeInfoVonId("ScreenID");
                    // The action defaults to the screen itself; it is only replaced for risk input
                    // fields further down.
                    string actionID = screenID;

                    // Without a stored screen id or an open session the case data is sent again,
                    // which opens a new session and reloads the questions of the found group.
                    if (String.IsNullOrEmpty(screenID) || String.IsNullOrEmpty(compassSessionKey))
                    {
                        actionScreen = GetScreenUndSessionKeyVonCaseData(_sourceCase, _anfrageTyp);

                        if (actionScreen != null)
                        {
                            screenID = getScreenID(actionScreen.person, frage);
                            actionID = screenID;
                            BT_Fragenkomplex fragenkomplex = BT_BLAntrag.SucheFragenkomplexMitEinfacherFrage(_risikopruefung, frage.FachlicheID, frage.TechnischeID);
                            VerarbeiteScreenUndErzeugeBiPROFragenWS(actionScreen, _sourceCase, aktualisierteFragen.LastOrDefault(), ref grund, _vpName, fragenkomplex.ArtID, _anfrageTyp);

                        }
                        
                    }

                    // A result of NeueEingabefelder stops sending further answers, so the caller
                    // can first show the newly created input fields.
                    if (grund == AbbruchGruende.NeueEingabefelder)
                        break;

                    if (frage is BT_FrageZeitraum)
                    {
                        // A period question is sent together with the question right after it as a
                        // number-with-unit pair, so that partner must follow it in the list; the
                        // increment makes the loop skip it afterwards.
                        i++;
                        actionScreen = RufeCompassUserAction(compassSessionKey, nvgToken, screenID, actionID, GetAnswersAusEinfachefrage(frage, aktualisierteFragen[i] as BT_FrageZahlMitEinheit));
                    }
                    else
                    {
                        // Frage muss im XML gesucht werden, falls sie noch nicht vorhanden war und eine FrageJaNein ist, um zu bestimmten welchen Id-Item man hernehmen muss (die nach true ist die richtige)
                        if (actionScreen == null)
                            actionScreen = RufeCompassUserAction(compassSessionKey, screenID, actionID, nvgToken);

                        if (actionScreen != null)
                        {


                        // Only the first person on the returned screen is searched for the
                        // question.
                        person person = actionScreen.person.FirstOrDefault();
                        item targetItem = null;

                        // The catalogue id is the part of the technical id after its first
                        // underscore; for example, a technical id "A_17" matches catyID "17".
                        if (person.item.Any(it => it.question.Any(q => q.catyID == frage.TechnischeID.Substring(frage.TechnischeID.IndexOf("_") + 1))))
                        {
                            targetItem = person.item.FirstOrDefault(it => it.question.Any(q => q.catyID == frage.TechnischeID.Substring(frage.TechnischeID.IndexOf("_") + 1)));
                        }
                        else
                        {
                            // The question is not on any item of this screen, so the call
                            // navigates from the current item to the question's screen and the
                            // search is repeated there.
                            actionScreen = RufeCompassUserAction(
                                compassSessionKey,
                                person.item.FirstOrDefault(it => it.current == "true").id,
                                screenID,
                                nvgToken);
                            person = actionScreen.person.FirstOrDefault();
                            targetItem = person.item.FirstOrDefault(it => it.question.Any(q => q.catyID == frage.TechnischeID.Substring(frage.TechnischeID.IndexOf("_") + 1)));
                        }

                        if ((frage is BT_FrageJaNein) && ((frage as BT_FrageJaNein).LiefereTechnischeInfo("keinUpdateBeiFalse") != null))
                        {
                            var question = targetItem.question.FirstOrDefault(q => q.catyID == frage.TechnischeID.Substring(frage.TechnischeID.IndexOf("_") + 1));
                            // Stores the remote question id on the question so later processing
                            // can refer to that exact entry.
                            frage.AddTechnischeInfo("QuestionID", question.id);
                        }

                        // For risk input fields the action becomes the stored add command, falling
                        // back to the screen id when none is stored.
                        if (IstRisikoEingabeFeld(frage))
                            actionID = frage.LiefereTechnischeInfoVonId("addCommand") ?? screenID;
                        }

                        // Sits outside the null check above, so the answer is posted even when no
                        // screen was available for the lookup.
                        actionScreen = RufeCompassUserAction(compassSessionKey, nvgToken, screenID, actionID, GetAnswersAusEinfachefrage(frage));
                        

                    }
                    
                    // When no screen came back, the case data is sent again to renew the session
                    // key, and the same answer is posted once more.
                    if (actionScreen==null)
			        {
				        GetScreenUndSessionKeyVonCaseData(_sourceCase, _anfrageTyp);
				        actionScreen = RufeCompassUserAction(compassSessionKey, nvgToken, screenID, actionID, GetAnswersAusEinfachefrage(frage));
				        // Wird hier fortgesetzt ohne den obigen Block ausweichend zu behandeln, können daten nicht verarbeitet werden, die erst durch spätere Benutzereingaben in die CompassDB-Formulare angelegt werden
			        }
                    // Any other reason set while processing earlier questions is reset here, so
                    // only NeueEingabefelder outlives an iteration.
                    if (grund != AbbruchGruende.NeueEingabefelder)
                        grund = AbbruchGruende.OK;

                    if (actionScreen != null)
                    {
                        BT_Fragenkomplex fragenkomplex = BT_BLAntrag.SucheFragenkomplexMitEinfacherFrage(_risikopruefung, frage.FachlicheID, frage.TechnischeID);
                        // Rebuilds the questions of the group that owns this question from the
                        // returned screen; the last changed question is passed along as reference.
                        VerarbeiteScreenUndErzeugeBiPROFragenWS(actionScreen, _sourceCase, aktualisierteFragen.LastOrDefault(), ref grund, _vpName, fragenkomplex.ArtID, _anfrageTyp);
                    }

                }

                BeendeCompassSitzung();

                // Only answers that can add further questionnaire levels, meaning risk input
                // fields or keinUpdateBeiFalse questions answered yes, trigger saving the case
                // data again.
                if (aktualisierteFragen.Any(f => IstRisikoEingabeFeld(f)) || aktualisierteFragen.OfType<BT_FrageJaNein>().Any(f => { if (f.LiefereTechnischeInfo("keinUpdateBeiFalse") != null) return f.AntwortJaNein.Entscheidung == true; return false; }))
                {   // Neue Case-XML Informationen abspeichern, falls eine weitere Ebene dazugerufen wurde
                    ErgaenzeRisikodaten(ref _sourceCase, false, false, ref _idPosRequest, false, true);
                    // The updated case is serialized and kept as Base64 bytes in the first
                    // application check, so a later call can resend it.
                    Antrag.GetErsteAntragspruefung().technischeDaten = KonvertStringZuBase64Byte(_sourceCase.Serialize());
                }

                return grund;
            }
        }

        /// <summary>
        /// Moves to the item after _aktuelle in the person's list and replaces both ref arguments
        /// with the persons and items of the returned screen. Returns false on the last item, when
        /// no screen comes back, or when the person is missing there. In those cases the arguments
        /// are left as they are.
        /// </summary>
        private bool getNaechstItem(ref person _person, ref item _aktuelle, string _vpname)
        {
            if (_person.item.Last() != _aktuelle)
            {
                // Looks up the position of the current item so the following item can be taken as
                // the navigation target.
                int currentItemIndex = _person.item.IndexOf(_aktuelle);
                item targetItem = _person.item[currentItemIndex + 1];
                // Navigation goes from the current item id to the target item id; the returned
                // screen carries the fresh state of all items.
                screen naechstScreen = RufeCompassUserAction(compassSessionKey, _aktuelle.id, targetItem.id, nvgToken);

                if (naechstScreen != null)
                {
                    person naechstePerson = naechstScreen.person.FirstOrDefault(p => p.personName == _vpname);
                    if (naechstePerson != null)
                    {
                        _person = naechstePerson;
                        // The new current item is taken from the returned screen by its current
                        // flag, not from targetItem of the old list.
                        _aktuelle = _person.item.FirstOrDefault(i => i.current == "true");
                        return true;
                    }
                }
            }
            return false;
               
        }

        /// <summary>
        /// Screen-based variant: finds the named person and the current item, then hands them to
        /// the item-based overload, always with the new-entry flag false; returns false when the
        /// person is not on the screen.
        /// </summary>
        private bool VerarbeiteScreenUndErzeugeBiPROFragenWS(screen _screen, Case _sourceCase, BT_EinfacheFrage _einfacheFrage, ref AbbruchGruende _abbruchGrund, string _vpName, BT_EnumFragenkomplexArtBasis _art, PosAnfrageTyp? _anfrageTyp)
        {
            person personVerbundenesLeben = _screen.person.FirstOrDefault(p => p.personName == _vpName);
            if (personVerbundenesLeben != null)
            {
                item itemBasisvertragLv = personVerbundenesLeben.item.FirstOrDefault(i => i.current == "true");

                return VerarbeiteScreenUndErzeugeBiPROFragenWS(itemBasisvertragLv, _sourceCase, _einfacheFrage, ref _abbruchGrund, _vpName, _art, false, (_anfrageTyp == PosAnfrageTyp.VorabAnfrageEQuot || _anfrageTyp == PosAnfrageTyp.VorabAnfrage));
            }
            return false;
        }

        private screen GetScreenUndSessionKeyVonCaseData(Case _sourceCase, PosAnfrageTyp? _anfrageTyp = null)
        {
            // Without an explicit request type, AntragNES is used when any life product of the
            // application reports IstNES, otherwise Antrag.
            PosAnfrageTyp anfrageTyp = _anfrageTyp ?? (Antrag.GetLebenProdukte().Any(_p => _p.IstNES()) ? PosAnfrageTyp.AntragNES : PosAnfrageTyp.Antrag);
            // The session key is passed by ref, so each call replaces the shared key that later
            // user actions send.
            return SendeFalldaten(_sourceCase, anfrageTyp, ref compassSessionKey, "BTN");
        }
    }
}
