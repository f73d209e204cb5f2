/*
 * Turns a tree of input fields into questions inside a health-question complex. For each field it
 * reuses a matching question where one exists; otherwise it creates one and inserts it next to the
 * question handled last. Fields are dispatched on their runtime type name to build number, date,
 * text, yes/no or value-list questions, each tagged with string technical infos and given a
 * running order number. Selection object fields either call NormRisk once per entry on a cloned
 * request and feed the returned fields back into the same method, or build a search group when
 * they have no entries. Nested fields are walked recursively, and the calls share the anchor
 * question, order counter, recorded diagnoses and new-fields flag through ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragKranken.NormRisk;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM;

namespace SYRIVO.Net.BL.AntragKranken
{
    public partial class BT_BLAntragKranken : BT_BLAntrag
    {
        /// <summary>
        /// Walks _eingabeFelder in order and updates _gesundheitsfragen in place. _zuletztBehandelt
        /// is the anchor: a new question goes right after it, in the list that holds it, and each
        /// processed question becomes the next anchor. _ordnungsnummer is the running order number.
        /// _neueFelder becomes true once any question is created and is never reset here.
        /// _erfassteDiagnosen collects diagnosis labels that later choice lists reuse. Nested calls
        /// always pass false for _risikofragen and _gesundheitsfragenHostObersteEbene but keep
        /// _gesundheitsfragenHost and _scanAntrag.
        /// </summary>
        public void VerarbeiteEingabeFelder(List<object> _eingabeFelder, ref BT_EinfacheFrage _zuletztBehandelt, ref BT_Fragenkomplex _gesundheitsfragen, ref int _ordnungsnummer, Request _request,
            bool _risikofragen, ref List<string> _erfassteDiagnosen, ref bool _neueFelder, bool _scanAntrag, bool _gesundheitsfragenHostObersteEbene=false, bool _gesundheitsfragenHost=false)
        {
            // ReSharper disable once TooWideLocalVariableScope
            foreach (var _feld in _eingabeFelder)
            {

                // A field without an address is skipped entirely, nested Fields included, because
                // the recursive walk at the end of the loop sits inside this check.
                var _adressen = (_feld as BaseField).Addr;
                // wenn das Feld noch Informationen enthält, neue Frage in Drucktabelle erzeugen
                if (_adressen != null)
                {
                    // The technical ID is the N of the last address segment. The FachlicheID is
                    // derived from the whole address path by ErmittleFachlicheId and is used
                    // together with it in most lookups below.
                    var _technischeID = _adressen.Last().N;
                    var _fachlicheID = ErmittleFachlicheId(_adressen);
                    // These describe where new questions go. They stay null, 0 and -1 unless the
                    // anchor is found in the complex below, in which case the search calls fill
                    // them through their ref parameters.
                    List<BT_Element> _elementListe = null;
                    var _stelligkeit = 0;
                    var _elementListenIndex = -1; // ist stelle, an der (evtl. neues) Feld eingefügt werden muss, -1 wenn am Ende gehängt

                    //wenn zuletzt bearbeitete Frage ein Hostfeld ist (Ja oder Nein), die Fragenliste suchen, in die neue Einträge eingefügt werden sollen
                    if (_zuletztBehandelt != null)
                    {
                        // _gesundheitsfragenHostObersteEbene is a value parameter, so clearing it
                        // below only changes how the remaining fields of this call are placed; the
                        // caller's value is untouched.
                        if (_gesundheitsfragenHostObersteEbene)  // wird zurückgesetzt, wenn alle Felder vom Typ 1 abgearbeitet sind
                        {
                            // Top-level host mode ends once the anchor has an answer. The question
                            // with ID sehvermoegen_ok is the exception: answering it keeps the
                            // mode active for the following fields.
                            if (FrageHatAntwort(_zuletztBehandelt))
                            {
                                if (_zuletztBehandelt.TechnischeID != "sehvermoegen_ok")
                                {
                                    _gesundheitsfragenHostObersteEbene = false;
                                }
                            }
                        }

                        if (_zuletztBehandelt != null)
                        {
                            // An answered text question as anchor gets extra handling. Its list
                            // and index are looked up with the answer text passed in as well, and
                            // its enclosing Gliederungspunkt is relabelled with the answer.
                            if(_zuletztBehandelt is BT_FrageText && FrageHatAntwort(_zuletztBehandelt))
                            {
                                // den jetzt gefüllten Eintrag suchen und Liste und index des Elementbereichs darin merken
                                SucheElementListeMitEinfacherFrageMitAntwort(_gesundheitsfragen.Element, _zuletztBehandelt.FachlicheID, _zuletztBehandelt.TechnischeID, ref _elementListe, ref _stelligkeit, ref _elementListenIndex, (_zuletztBehandelt as BT_FrageText).AntwortText.Freitext);

                                // The caption holding the answered question is searched with the
                                // same IDs and answer. A caption that already contains "(" has
                                // been labelled before, which keeps the answer from being appended
                                // a second time.
                                var _gegliederterPunkt = SucheGliederungspunktMitEinfacherFrageUndAntwort(_gesundheitsfragen,
                                    _zuletztBehandelt.FachlicheID, _zuletztBehandelt.TechnischeID,
                                    (_zuletztBehandelt as BT_FrageText).AntwortText.Freitext);
                                if (_gegliederterPunkt != null && !_gegliederterPunkt.Text.Contains("("))
                                {
                                    // Answers can have the form name + " (siehe Frage " +
                                    // reference + ")", as built in the selection branch further
                                    // down. Remove cuts at the character before "(", the
                                    // separating space. Example: "Aspirin (siehe Frage 3)" has "("
                                    // at index 8, so Remove(7) keeps "Aspirin".
                                    var _medikament = (_zuletztBehandelt as BT_FrageText).AntwortText.Freitext;
                                    if (_medikament.Contains("(") == true)
                                    {
                                        _medikament = _medikament.Remove(_medikament.IndexOf("(") -1);
                                    }

                                    // Example: caption "Medikament 1" with answer "Aspirin"
                                    // becomes "Medikament 1 (Aspirin)". The keyword tests that
                                    // follow run on this extended text, so a keyword inside the
                                    // answer can also decide which tag the caption gets.
                                    _gegliederterPunkt.Text += " (" + _medikament + ")";
                                    if (_gegliederterPunkt.Text.Contains("Medikament") == true)
                                    {
                                        // The tag stores only the shortened name, under a key
                                        // chosen by the caption's keyword, so later code can read
                                        // the entry without parsing the caption text.
                                        _gegliederterPunkt.AddTechnischeInfo("Medikament", _medikament);
                                    }
                                    else
                                        if (_gegliederterPunkt.Text.Contains("Labor") == true)
                                        {
                                            _gegliederterPunkt.AddTechnischeInfo("Laborwert", _medikament);
                                        }
                                    // This check is chained to the Medikament/Labor branches
                                    // above. Only a point that is none of these and lacks
                                    // "Untersuchung" receives an "Erkrankung" entry.
                                    else if (_gegliederterPunkt.Text.Contains("Untersuchung") == true)
                                    {
                                        _gegliederterPunkt.AddTechnischeInfo("Untersuchung", _medikament);
                                    }
                                    else
                                    {
                                        _gegliederterPunkt.AddTechnischeInfo("Erkrankung", _medikament);
                                    }

                                    // The parenthesised remainder is taken from the original
                                    // answer, not from the shortened name. For "Aspirin (siehe
                                    // Frage 3)", Substring from the "(" gives "(siehe Frage 3)",
                                    // which is kept as the siehe info.
                                    if ((_zuletztBehandelt as BT_FrageText).AntwortText.Freitext.Contains("(") == true)
                                    {
                                        var _siehe = (_zuletztBehandelt as BT_FrageText).AntwortText.Freitext;
                                        _siehe = _siehe.Substring(_siehe.IndexOf("("));
                                        _gegliederterPunkt.AddTechnischeInfo("siehe", _siehe);
                                    }
                                    // The answered text question itself is marked keinDruck,
                                    // because its answer now shows in the caption text.
                                    _zuletztBehandelt.AddTechnischeInfo("keinDruck", "true");
                                }
                            }
                            else
                            {
                                // den jetzt gefüllten Eintrag suchen und Liste und index des Elementbereichs darin merken
                                SucheElementListeMitEinfacherFrage(_gesundheitsfragen.Element, _zuletztBehandelt.FachlicheID, _zuletztBehandelt.TechnischeID, ref _elementListe, ref _stelligkeit, ref _elementListenIndex);
                            }
                        }
                    }

                    // Without an anchor, or in top-level host mode, new questions go into the
                    // complex's root element list. In that mode the insert checks below append
                    // instead of inserting after the index, except for number prompts containing
                    // Dioptrien.
                    if (_elementListe == null || _gesundheitsfragenHostObersteEbene == true)
                        _elementListe = _gesundheitsfragen.Element;

                    // Dispatch uses the simple runtime type name. A field whose type name matches
                    // no case creates no question, but its nested fields are still walked after
                    // the switch.
                    var _vergleich = _feld.GetType().Name;
                    //Typen den Werten und Frage zuordnen
                    switch (_vergleich)
                    {
                        // Each case follows the same pattern. It looks the question up and creates
                        // and inserts it when missing. It sets Optional from Mandatory, tags the
                        // question neuErzeugt, makes it the anchor and advances the order number.
                        case "FieldNumber":
                            {
                                var _zahl = _feld as FieldNumber;
                                BT_FrageZahl _numberQuestion = null;

                                #region geaenderetEyetrackerZahlenfeld

                                // Questions under a ZAHNANGABEN business ID are looked up by
                                // technical ID alone; all other number fields need both IDs to
                                // match an existing question.
                                if(_fachlicheID.Contains("ZAHNANGABEN") == true)
                                {
                                    _numberQuestion = SucheEinfacheFrage(_gesundheitsfragen, _technischeID) as BT_FrageZahl;
                                }
                                else
                                {
                                    _numberQuestion = SucheEinfacheFrage(_gesundheitsfragen, _fachlicheID, _technischeID) as BT_FrageZahl;
                                }

                                #endregion

                                //wenn es nicht vorhanden ist, nach existierender Frage suchen und ggfs. erzeugen
                                if (_numberQuestion == null)
                                {
                                    // _neueFelder is only ever set to true in this method, so
                                    // after the whole recursion the caller can tell whether any
                                    // call created a question.
                                    _neueFelder = true;
                                    _numberQuestion = new BT_FrageZahl();
                                    _numberQuestion.TechnischeID = _technischeID;
                                    _numberQuestion.FachlicheID = _fachlicheID;
                                    _numberQuestion.Ordnungsnummer = _ordnungsnummer;
                                    // A new question takes the field's Prompt as text and the
                                    // current counter value as its order number.
                                    _numberQuestion.Text = _zahl.Prompt;

                                    //neues Feld in ZALRORIX-Request einfügen
                                    if (_elementListenIndex > -1 && (_gesundheitsfragenHostObersteEbene == false || _zahl.Prompt.Contains("Dioptrien"))) // nicht im Anfang der Liste -> Feld reinstecken
                                    {
                                        _elementListe.Insert(_elementListenIndex + 1, _numberQuestion);
                                    }
                                    else // wohl am Anfang, dann am Ende einfügen
                                    {
                                        _elementListe.Add(_numberQuestion);
                                    }

                                    // keinUpdate marks questions that this method created, as
                                    // opposed to questions that were already in the complex before
                                    // the call.
                                    _numberQuestion.AddTechnischeInfo("keinUpdate", "true");

                                    // Questions created from the risk-question area are tagged
                                    // ObersteEbene, so they can be told apart from questions
                                    // created in nested calls, which always run with _risikofragen
                                    // false.
                                    if (_risikofragen == true)  // erzeugte Frage vom Risikofragenbereich, vermerken
                                    {
                                        _numberQuestion.AddTechnischeInfo("ObersteEbene", "true");
                                        // These four risk-area IDs, and any technical ID
                                        // containing dioptrien, are tagged ZahlMitNachkommstellen
                                        // to mark them as taking decimal places.
                                        if (_technischeID == "frage_04a" || _technischeID == "frage_04b" ||
                                            _technischeID == "frage_05a" || _technischeID == "frage_05b" ||
                                            _technischeID.Contains("dioptrien"))
                                        {
                                            _numberQuestion.AddTechnischeInfo("ZahlMitNachkommstellen", "true");
                                        }
                                    }

                                    // erstmaligAngelegt is set only on creation. When the question
                                    // is found again on a later pass it is removed, so only newly
                                    // created questions carry it.
                                    _numberQuestion.AddTechnischeInfo("erstmaligAngelegt", "true");
                                }
                                else //wenn vorhanden, veraenderbar machen
                                {
                                    _numberQuestion.RemoveTechnischeInfo("erstmaligAngelegt");
                                }

                                // Optional becomes false only when Mandatory is exactly the string
                                // "true" and the call is not inside a host area. A missing
                                // Mandatory, any other value or any host call makes the question
                                // optional.
                                if (_zahl.Mandatory != null && _zahl.Mandatory == "true" &&
                                    _gesundheitsfragenHost == false) //wenn Mussfeld, Optional setzen
                                {
                                    _numberQuestion.Optional = false;
                                }
                                else
                                    _numberQuestion.Optional = true;

                                // neuErzeugt is added to found and created questions alike, so it
                                // marks every question this method touched, not only new ones.
                                _numberQuestion.AddTechnischeInfo("neuErzeugt", "true");

                                //das zuletzt bearbeitete Feld merken
                                _zuletztBehandelt = _numberQuestion;
                                // Each field consumes one order number, whether its question was
                                // created or reused, so numbering follows the field order of the
                                // input.
                                _ordnungsnummer = _ordnungsnummer + 1;
                                break;
                            }

                        case "FieldDate":
                            {

                                // Date fields follow the number-field path, but always look up by
                                // both IDs and have no Dioptrien exception when inserting.
                                var _datumsfeld = _feld as FieldDate;

                                //zugehöriges ZALRORIX-Feld suchen
                                var _dateQuestion = SucheEinfacheFrage(_gesundheitsfragen, _fachlicheID, _technischeID) as BT_FrageDatum; 

                                //wenn es nicht vorhanden ist, nach existierender Frage suchen und ggfs. erzeugen
                                if (_dateQuestion == null)
                                {
                                    // Creating a date question also flags the run as having new
                                    // fields and numbers the question from the shared counter
                                    // before it is inserted.
                                    _neueFelder = true;
                                    _dateQuestion = new BT_FrageDatum();
                                    _dateQuestion.TechnischeID = _technischeID;
                                    _dateQuestion.FachlicheID = _fachlicheID;
                                    _dateQuestion.Text = _datumsfeld.Prompt;
                                    _dateQuestion.Ordnungsnummer = _ordnungsnummer;

                                    //neues Feld in ZALRORIX-Request einfügen
                                    if (_elementListenIndex > -1 && _gesundheitsfragenHostObersteEbene == false) // nicht im Anfang der Liste -> Feld reinstecken
                                    {
                                        // Inserted at index + 1 so the date follows its anchor; in
                                        // top-level host mode or without an index it is appended.
                                        _elementListe.Insert(_elementListenIndex + 1, _dateQuestion);
                                    }
                                    else // wohl am Anfang, dann am Ende einfügen
                                    {
                                        _elementListe.Add(_dateQuestion);
                                    }

                                    _dateQuestion.AddTechnischeInfo("keinUpdate", "true");

                                    // As with numbers, only risk-area calls tag the new date
                                    // question ObersteEbene; nested calls never do.
                                    if (_risikofragen == true)  // erzeugte Frage vom Risikofragenbereich, vermerken
                                    {
                                        _dateQuestion.AddTechnischeInfo("ObersteEbene", "true");
                                    }

                                    _dateQuestion.AddTechnischeInfo("erstmaligAngelegt", "true");
                                }
                                else //wenn vorhanden, veraenderbar machen
                                {
                                    // A date question found again loses erstmaligAngelegt but
                                    // keeps any other tags it already had.
                                    _dateQuestion.RemoveTechnischeInfo("erstmaligAngelegt");
                                }

                                // Same mandatory rule as for numbers: only Mandatory "true"
                                // outside a host area makes the date required.
                                if (_datumsfeld.Mandatory != null && _datumsfeld.Mandatory == "true" &&
                                    _gesundheitsfragenHost == false) //wenn Mussfeld, Optional setzen
                                {
                                    _dateQuestion.Optional = false;
                                }
                                else
                                    _dateQuestion.Optional = true;

                                // Precision selects the EfiTyp display format. Year gives JJJJ and
                                // Month gives MM.JJJJ. Any other precision, or none, adds no
                                // EfiTyp, so the question keeps its default date format.
                                if (_datumsfeld.Precision != null)
                                {
                                    if (_datumsfeld.Precision == "Year")
                                    {
                                        _dateQuestion.AddTechnischeInfo("EfiTyp", "JJJJ");
                                    }
                                    else if (_datumsfeld.Precision == "Month")
                                    {
                                        _dateQuestion.AddTechnischeInfo("EfiTyp", "MM.JJJJ");
                                    }
                                }

                                _dateQuestion.AddTechnischeInfo("neuErzeugt", "true");

                                //das zuletzt bearbeitete Feld merken
                                _zuletztBehandelt = _dateQuestion;
                                // The date question becomes the anchor for the next field, and one
                                // order number is consumed.
                                _ordnungsnummer = _ordnungsnummer + 1;
                            }
                            break;
                        case "FieldText":
                            //bei Freitextfeldern, die nicht ausgefüllt sind (im Selection- Baum mit Fragennummer und aus Formular im Eyetracker gefunden) eine Textfrage zum Nachtragen einfügen
                            //Also bei Behandlern zusätzlich Titel, Vorname, Name, Strasse. HausNr, PLZ, Ort
                            {
                                // The lookup uses both IDs. For behandler fields it matches the
                                // Name question created below, which is the one that carries the
                                // bare technical ID.
                                var _textfeld = _feld as FieldText;

                                //zugehöriges ZALRORIX-Feld suchen
                                var _textQuestion = SucheEinfacheFrage(_gesundheitsfragen, _fachlicheID, _technischeID) as BT_FrageText;

                                //wenn es nicht vorhanden ist, nach existierender Frage suchen und ggfs. erzeugen
                                if (_textQuestion == null)
                                {
                                    // Any text field without a matching question counts as new,
                                    // whether one question or a whole behandler group is created.
                                    _neueFelder = true;

                                    if (_technischeID.Contains("behandler") == true) // für Behandler mehre Felder erzeugen -> Anrede, Titel, Vorname, Name,Strasse, HNr, PLZ, Ort
                                    {

                                        // _counter shifts each insert one place further behind the
                                        // anchor, so the eight questions keep their order: the
                                        // first goes to index + 1, the last to index + 8. Example:
                                        // an order number of 20 on entry gives Anrede 20 up to Ort
                                        // 27, and the shared increment after this branch leaves
                                        // the counter at 29.
                                        int _counter = 0;
                                        _textQuestion = new BT_FrageText();
                                        _textQuestion.TechnischeID = _technischeID + "Anrede";
                                        _textQuestion.FachlicheID = _fachlicheID;
                                        _textQuestion.Text = "Anrede";
                                        _textQuestion.Ordnungsnummer = _ordnungsnummer;
                                        // Anrede is made optional only outside host areas; inside
                                        // one its Optional is left unchanged here.
                                        if(_gesundheitsfragenHost == false)
                                            _textQuestion.Optional = true;
                                        _ordnungsnummer = _ordnungsnummer + 1;
                                        _textQuestion.AddTechnischeInfo("keinUpdate", "true");

                                        //neues Feld in ZALRORIX-Request einfügen
                                        if (_elementListenIndex > -1 && _gesundheitsfragenHostObersteEbene == false) // nicht im Anfang der Liste -> Feld reinstecken
                                        {
                                            _elementListe.Insert(_elementListenIndex + 1 + _counter, _textQuestion);
                                        }
                                        else // wohl am Anfang, dann am Ende einfügen
                                        {
                                            _elementListe.Add(_textQuestion);
                                        }

                                        _counter++;
                                        _textQuestion = new BT_FrageText();
                                        _textQuestion.TechnischeID = _technischeID + "Titel";
                                        _textQuestion.FachlicheID = _fachlicheID;
                                        _textQuestion.Text = "Titel";
                                        _textQuestion.Ordnungsnummer = _ordnungsnummer;
                                        // Titel, Vorname, Strasse and Hausnr are always optional;
                                        // Name, PLZ and Ort get no Optional setting in this
                                        // branch.
                                        _textQuestion.Optional = true;
                                        _ordnungsnummer = _ordnungsnummer + 1;
                                        _textQuestion.AddTechnischeInfo("keinUpdate", "true");

                                        //neues Feld in ZALRORIX-Request einfügen
                                        if (_elementListenIndex > -1 && _gesundheitsfragenHostObersteEbene == false) // nicht im Anfang der Liste -> Feld reinstecken
                                        {
                                            _elementListe.Insert(_elementListenIndex + 1 + _counter, _textQuestion);
                                        }
                                        else // wohl am Anfang, dann am Ende einfügen
                                        {
                                            _elementListe.Add(_textQuestion);
                                        }

                                        _counter++;
                                        _textQuestion = new BT_FrageText();
                                        _textQuestion.TechnischeID = _technischeID + "Vorname";
                                        _textQuestion.FachlicheID = _fachlicheID;
                                        _textQuestion.Text = "Vorname";
                                        _textQuestion.Optional = true;
                                        _textQuestion.Ordnungsnummer = _ordnungsnummer;
                                        _ordnungsnummer = _ordnungsnummer + 1;
                                        _textQuestion.AddTechnischeInfo("keinUpdate", "true");

                                        //neues Feld in ZALRORIX-Request einfügen
                                        if (_elementListenIndex > -1 && _gesundheitsfragenHostObersteEbene == false) // nicht im Anfang der Liste -> Feld reinstecken
                                        {
                                            _elementListe.Insert(_elementListenIndex + 1 + _counter, _textQuestion);
                                        }
                                        else // wohl am Anfang, dann am Ende einfügen
                                        {
                                            _elementListe.Add(_textQuestion);
                                        }

                                        _counter++;
                                        _textQuestion = new BT_FrageText();
                                        // Only the Name question carries the bare technical ID;
                                        // the other seven get suffixed IDs. The lookup above
                                        // therefore finds Name on a later call, and the group is
                                        // not created again.
                                        _textQuestion.TechnischeID = _technischeID;
                                        _textQuestion.FachlicheID = _fachlicheID;
                                        _textQuestion.Text = "Name";
                                        _textQuestion.Ordnungsnummer = _ordnungsnummer;
                                        _ordnungsnummer = _ordnungsnummer + 1;
                                        _textQuestion.AddTechnischeInfo("keinUpdate", "true");

                                        //neues Feld in ZALRORIX-Request einfügen
                                        if (_elementListenIndex > -1 && _gesundheitsfragenHostObersteEbene == false) // nicht im Anfang der Liste -> Feld reinstecken
                                        {
                                            _elementListe.Insert(_elementListenIndex + 1 + _counter, _textQuestion);
                                        }
                                        else // wohl am Anfang, dann am Ende einfügen
                                        {
                                            _elementListe.Add(_textQuestion);
                                        }

                                        _counter++;
                                        _textQuestion = new BT_FrageText();
                                        _textQuestion.TechnischeID = _technischeID + "Strasse";
                                        _textQuestion.FachlicheID = _fachlicheID;
                                        _textQuestion.Text = "Straße";
                                        _textQuestion.Optional = true;
                                        _textQuestion.Ordnungsnummer = _ordnungsnummer;
                                        _ordnungsnummer = _ordnungsnummer + 1;
                                        _textQuestion.AddTechnischeInfo("keinUpdate", "true");

                                        //neues Feld in ZALRORIX-Request einfügen
                                        if (_elementListenIndex > -1 && _gesundheitsfragenHostObersteEbene == false) // nicht im Anfang der Liste -> Feld reinstecken
                                        {
                                            _elementListe.Insert(_elementListenIndex + 1 + _counter, _textQuestion);
                                        }
                                        else // wohl am Anfang, dann am Ende einfügen
                                        {
                                            _elementListe.Add(_textQuestion);
                                        }

                                        _counter++;
                                        _textQuestion = new BT_FrageText();
                                        _textQuestion.TechnischeID = _technischeID + "Hausnr";
                                        _textQuestion.FachlicheID = _fachlicheID;
                                        _textQuestion.Text = "Hausnummer";
                                        _textQuestion.Optional = true;
                                        _textQuestion.Ordnungsnummer = _ordnungsnummer;
                                        _ordnungsnummer = _ordnungsnummer + 1;
                                        _textQuestion.AddTechnischeInfo("keinUpdate", "true");

                                        //neues Feld in ZALRORIX-Request einfügen
                                        if (_elementListenIndex > -1 && _gesundheitsfragenHostObersteEbene == false) // nicht im Anfang der Liste -> Feld reinstecken
                                        {
                                            _elementListe.Insert(_elementListenIndex + 1+ _counter, _textQuestion);
                                        }
                                        else // wohl am Anfang, dann am Ende einfügen
                                        {
                                            _elementListe.Add(_textQuestion);
                                        }
                                        _counter++;
                                        _textQuestion = new BT_FrageText();
                                        _textQuestion.TechnischeID = _technischeID + "PLZ";
                                        _textQuestion.FachlicheID = _fachlicheID;
                                        _textQuestion.Text = "PLZ";
                                        _textQuestion.Ordnungsnummer = _ordnungsnummer;
                                        _ordnungsnummer = _ordnungsnummer + 1;
                                        _textQuestion.AddTechnischeInfo("keinUpdate", "true");

                                        //neues Feld in ZALRORIX-Request einfügen
                                        if (_elementListenIndex > -1 && _gesundheitsfragenHostObersteEbene == false) // nicht im Anfang der Liste -> Feld reinstecken
                                        {
                                            _elementListe.Insert(_elementListenIndex + 1 + _counter, _textQuestion);
                                        }
                                        else // wohl am Anfang, dann am Ende einfügen
                                        {
                                            _elementListe.Add(_textQuestion);
                                        }

                                        _counter++;
                                        _textQuestion = new BT_FrageText();
                                        _textQuestion.TechnischeID = _technischeID + "Ort";
                                        _textQuestion.FachlicheID = _fachlicheID;
                                        _textQuestion.Text = "Ort";
                                        _textQuestion.Ordnungsnummer = _ordnungsnummer;
                                        _ordnungsnummer = _ordnungsnummer + 1;
                                        _textQuestion.AddTechnischeInfo("keinUpdate", "true");

                                        //neues Feld in ZALRORIX-Request einfügen
                                        if (_elementListenIndex > -1 && _gesundheitsfragenHostObersteEbene == false) // nicht im Anfang der Liste -> Feld reinstecken
                                        {
                                            _elementListe.Insert(_elementListenIndex + 1 + _counter, _textQuestion);
                                        }
                                        else // wohl am Anfang, dann am Ende einfügen
                                        {
                                            _elementListe.Add(_textQuestion);
                                        }
                                    }
                                    else
                                    {
                                        // An ordinary text field becomes one question with the
                                        // field's Prompt as text, numbered and inserted like the
                                        // other field types.
                                        _textQuestion = new BT_FrageText();
                                        _textQuestion.TechnischeID = _technischeID;
                                        _textQuestion.FachlicheID = _fachlicheID;
                                        _textQuestion.Text = _textfeld.Prompt;
                                        _textQuestion.Ordnungsnummer = _ordnungsnummer;

                                        //neues Feld in ZALRORIX-Request einfügen
                                        if (_elementListenIndex > -1 && _gesundheitsfragenHostObersteEbene == false) // nicht im Anfang der Liste -> Feld reinstecken
                                        {
                                            _elementListe.Insert(_elementListenIndex + 1, _textQuestion);
                                        }
                                        else // wohl am Anfang, dann am Ende einfügen
                                        {
                                            _elementListe.Add(_textQuestion);
                                        }

                                        _textQuestion.AddTechnischeInfo("keinUpdate", "true");

                                        // As in the other cases, only risk-area calls tag the new
                                        // text question ObersteEbene.
                                        if (_risikofragen == true)  // erzeugte Frage vom Risikofragenbereich, vermerken
                                        {
                                            _textQuestion.AddTechnischeInfo("ObersteEbene", "true");
                                        }

                                        // Same mandatory rule as for numbers and dates. The
                                        // behandler group above ignores Mandatory entirely.
                                        if (_textfeld.Mandatory != null && _textfeld.Mandatory == "true" &&
                                            _gesundheitsfragenHost == false) //wenn Mussfeld, Optional setzen
                                        {
                                            _textQuestion.Optional = false;
                                        }
                                        else
                                            _textQuestion.Optional = true;

                                        // Text fields whose ID contains name_medikament stay in
                                        // the structure but are hidden and excluded from printing.
                                        if (_technischeID.Contains("name_medikament") == true)
                                        {
                                            _textQuestion.AddTechnischeInfo("keinDruck", "true");
                                            _textQuestion.AddTechnischeInfo("Unsichtbar", "true");
                                        }
                                    }

                                    // _textQuestion is either the single new question or, for
                                    // behandler fields, the Ort question. Only that one receives
                                    // erstmaligAngelegt and neuErzeugt and becomes the anchor.
                                    _textQuestion.AddTechnischeInfo("erstmaligAngelegt", "true");
                                }
                                else
                                {
                                    _textQuestion.RemoveTechnischeInfo("erstmaligAngelegt");
                                }

                                _textQuestion.AddTechnischeInfo("neuErzeugt", "true");

                                //das zuletzt bearbeitete Feld merken
                                _zuletztBehandelt = _textQuestion;
                                // One more order number is used here, so a behandler group
                                // consumes nine numbers in total while a single text question
                                // consumes one.
                                _ordnungsnummer = _ordnungsnummer + 1;
                            }
                            break;
                        case "FieldEnum":
                            {
                                // Enum fields become either a yes/no question or a value-list
                                // question, depending on their possible values.
                                var _aufzaehlung = _feld as FieldEnum;

                                //betrifft Ja-Nein-Felder, die bei Auswahl von Nein einen Host-Bereich anzeigen
                                #region JanaNeinfelder

                                if (_aufzaehlung.PossibleValues.Count() == 2)
                                {
                                    // A two-value enum whose values are each ja or nein becomes a
                                    // BT_FrageJaNein. Any other enum, including one with other
                                    // value counts, falls through to the value-list question below
                                    // the region.
                                    if (_aufzaehlung.PossibleValues[0].Value1 == "nein" || _aufzaehlung.PossibleValues[0].Value1 == "ja")
                                    {
                                        if (_aufzaehlung.PossibleValues[1].Value1 == "nein" || _aufzaehlung.PossibleValues[1].Value1 == "ja")
                                        {
                                            BT_FrageJaNein _janeinQuestion = null;

                                            //zugehöriges ZALRORIX-Feld suchen
                                            if (_fachlicheID.Contains("ZAHNANGABEN") == true)
                                            {
                                                // As with numbers, a ZAHNANGABEN business ID means
                                                // the yes/no question is matched by technical ID
                                                // alone.
                                                _janeinQuestion = SucheEinfacheFrage(_gesundheitsfragen, _technischeID) as BT_FrageJaNein;
                                            }
                                            else
                                            {
                                                _janeinQuestion = SucheEinfacheFrage(_gesundheitsfragen, _fachlicheID, _technischeID) as BT_FrageJaNein;
                                            }

                                            //wenn es nicht vorhanden ist, nach existierender Frage suchen und ggfs. erzeugen
                                            if (_janeinQuestion == null)
                                            {
                                                _neueFelder = true;
                                                _janeinQuestion = new BT_FrageJaNein();
                                                _janeinQuestion.TechnischeID = _technischeID;
                                                _janeinQuestion.FachlicheID = _fachlicheID;
                                                _janeinQuestion.Text = _aufzaehlung.Prompt;
                                                _janeinQuestion.Ordnungsnummer = _ordnungsnummer;

                                                //neues Feld in ZALRORIX-Request einfügen
                                                if (_elementListenIndex > -1 && _gesundheitsfragenHostObersteEbene == false) // nicht im Anfang der Liste -> Feld reinstecken
                                                {
                                                    _elementListe.Insert(_elementListenIndex + 1, _janeinQuestion);
                                                }
                                                else // wohl am Anfang, dann am Ende einfügen
                                                {
                                                    _elementListe.Add(_janeinQuestion);
                                                }

                                                // New yes/no questions from the risk area that are
                                                // outside a host call, or in top-level host mode,
                                                // get keinUpdateBeiFalse plus ObersteEbene. All
                                                // other new yes/no questions get plain keinUpdate.
                                                if (_risikofragen == true &&
                                                    (_gesundheitsfragenHost == false ||
                                                    _gesundheitsfragenHostObersteEbene == true))
                                                // erzeugte Frage vom Risikofragenbereich, vermerken
                                                {
                                                    _janeinQuestion.AddTechnischeInfo("keinUpdateBeiFalse", "true");
                                                    _janeinQuestion.AddTechnischeInfo("ObersteEbene", "true");
                                                }
                                                else
                                                    _janeinQuestion.AddTechnischeInfo("keinUpdate", "true");

                                                _janeinQuestion.AddTechnischeInfo("erstmaligAngelegt", "true");

                                                // In top-level host mode a new yes/no question
                                                // starts with a preset answer whose Entscheidung is
                                                // false.
                                                if (_gesundheitsfragenHostObersteEbene == true)
                                                {
                                                    _janeinQuestion.AntwortJaNein = new BT_AntwortJaNein();
                                                    _janeinQuestion.AntwortJaNein.Entscheidung = false;
                                                }
                                            }
                                            else //wenn vorhanden, veraenderbar machen
                                            {
                                                _janeinQuestion.RemoveTechnischeInfo("erstmaligAngelegt");
                                            }

                                            if (_aufzaehlung.Mandatory != null && _aufzaehlung.Mandatory == "true" &&
                                                _gesundheitsfragenHost == false) //wenn Mussfeld, Optional setzen
                                            {
                                                _janeinQuestion.Optional = false;
                                            }
                                            else
                                                _janeinQuestion.Optional = true;

                                            // Risk-area calls remove NurAnzeige from the yes/no
                                            // question, whether it was just created or already
                                            // existed.
                                            if (_risikofragen == true)
                                            {
                                                _janeinQuestion.RemoveTechnischeInfo("NurAnzeige");
                                            }

                                            _janeinQuestion.AddTechnischeInfo("neuErzeugt", "true");

                                            //das zuletzt bearbeitete Feld merken
                                            _zuletztBehandelt = _janeinQuestion;
                                            _ordnungsnummer = _ordnungsnummer + 1;
                                            // This break leaves the switch. The yes/no path
                                            // therefore skips the value-list code and the
                                            // order-number step after the case block, and its own
                                            // increment above takes that step's place.
                                            break;
                                        }
                                    }
                                }

                                #endregion

                                // The value-list lookup always uses both IDs, without the
                                // ZAHNANGABEN special case of the yes/no path.
                                var _wertlisteQuestion = SucheEinfacheFrage(_gesundheitsfragen, _fachlicheID, _technischeID) as BT_FrageWertelisteMitID;

                                //wenn es nicht vorhanden ist, nach existierender Frage suchen und ggfs. erzeugen
                                if (_wertlisteQuestion == null)
                                {
                                    _neueFelder = true;
                                    _wertlisteQuestion = new BT_FrageWertelisteMitID();
                                    _wertlisteQuestion.TechnischeID = _technischeID;
                                    _wertlisteQuestion.FachlicheID = _fachlicheID;
                                    _wertlisteQuestion.Text = _aufzaehlung.Prompt;
                                    _wertlisteQuestion.Ordnungsnummer = _ordnungsnummer;

                                    // Each possible value becomes a BT_WertMitID with the entry's
                                    // Id as Wert and its Value1 as ID, in the order the enum lists
                                    // them.
                                    foreach (var _eintrag in _aufzaehlung.PossibleValues)
                                    {
                                        var _wert = new BT_WertMitID();
                                        _wert.Wert = _eintrag.Id;
                                        _wert.ID = _eintrag.Value1;
                                        _wertlisteQuestion.WertMitID.Add(_wert);
                                    }

                                    // The value list is inserted behind the anchor under the same
                                    // conditions as the other field types.
                                    if (_elementListenIndex > -1 && _gesundheitsfragenHostObersteEbene == false) // nicht im Anfang der Liste -> Feld reinstecken
                                    {
                                        _elementListe.Insert(_elementListenIndex + 1, _wertlisteQuestion);
                                    }
                                    else // wohl am Anfang, dann am Ende einfügen
                                    {
                                        _elementListe.Add(_wertlisteQuestion);
                                    }

                                    _wertlisteQuestion.AddTechnischeInfo("keinUpdate", "true");

                                    // Here neuErzeugt is set only on creation; unlike the other
                                    // cases, a value list found again is not tagged with it.
                                    _wertlisteQuestion.AddTechnischeInfo("neuErzeugt", "true");

                                    if (_risikofragen == true)  // erzeugte Frage vom Risikofragenbereich, vermerken
                                    {
                                        _wertlisteQuestion.AddTechnischeInfo("ObersteEbene", "true");
                                    }


                                    _wertlisteQuestion.AddTechnischeInfo("erstmaligAngelegt", "true");
                                }
                                else //wenn vorhanden, veraenderbar machen
                                {
                                    _wertlisteQuestion.RemoveTechnischeInfo("erstmaligAngelegt");
                                }

                                // Value lists whose ID contains frage04_medikamente are hidden and
                                // unprinted. Instead, the list holding this question is searched
                                // again, and from the returned index onward only the first
                                // BT_FrageText is labelled.
                                if (_technischeID.Contains("frage04_medikamente") == true) // bei Medikamenten keine Frage zeigen, aber leere Response liefern
                                {
                                    _wertlisteQuestion.AddTechnischeInfo("keinDruck", "true");
                                    _wertlisteQuestion.AddTechnischeInfo("Unsichtbar", "true");
                                    List<BT_Element> _elementListeAuswahl = null;
                                    var _elementAuswahlListenIndex = -1;// ist stelle, an der (evtl. neues) Feld eingefügt werden muss, -1 wenn am Ende gehängt
                                    var _stelleAuswahlListe = 0;
                                    SucheElementListeMitEinfacherFrage(_gesundheitsfragen.Element, _fachlicheID, _technischeID, ref _elementListeAuswahl, ref _stelleAuswahlListe, ref _elementAuswahlListenIndex);

                                    for (int _a = _elementAuswahlListenIndex; _a < _elementListeAuswahl.Count; _a++)
                                    {
                                        if (_elementListeAuswahl[_a] is BT_FrageText)
                                        {
                                            var _textfrage = _elementListeAuswahl[_a] as BT_FrageText;

                                            // The scan stops without changes when that text
                                            // question has no answer or already carries
                                            // Erkrankung, so an answer is labelled at most once.
                                            if (_textfrage.AntwortText == null)
                                                break;

                                            if (_textfrage.LiefereTechnischeInfo("Erkrankung") != null)
                                                break;

                                            var _medikament = _textfrage.AntwortText.Freitext;
                                            if (_medikament.Contains("("))
                                            {
                                                // Substring(0, index - 1) drops the space before
                                                // "(", the same cut the caption code uses: "Aspirin
                                                // (siehe Frage 3)" gives Erkrankung "Aspirin" and
                                                // siehe "(siehe Frage 3)".
                                                _medikament = _medikament.Substring(0, _medikament.IndexOf("(") -1);
                                            }

                                            _textfrage.AddTechnischeInfo("Erkrankung", _medikament);

                                            if (_textfrage.AntwortText.Freitext.Contains("(") == true)
                                            {
                                                var _siehe = _textfrage.AntwortText.Freitext;
                                                _siehe = _siehe.Substring(_siehe.IndexOf("("));
                                                _textfrage.AddTechnischeInfo("siehe", _siehe);
                                            }

                                            break;
                                        }
                                    }
                                }

                                else
                                {
                                    // Only a visible value list becomes the anchor. After a hidden
                                    // medication list, later fields are still placed relative to
                                    // the previous anchor.
                                    _zuletztBehandelt = _wertlisteQuestion;
                                }

                                // Same mandatory rule as the other cases, applied to visible and
                                // hidden value lists alike.
                                if (_aufzaehlung.Mandatory != null && _aufzaehlung.Mandatory == "true" &&
                                    _gesundheitsfragenHost == false) //wenn Mussfeld, Optional setzen
                                {
                                    _wertlisteQuestion.Optional = false;
                                }
                                else
                                    _wertlisteQuestion.Optional = true;
                            }

                            // This step is reached only on the value-list path, because the yes/no
                            // path has already left the switch.
                            _ordnungsnummer = _ordnungsnummer + 1;
                            break;

                        case "FieldObject":
                            #region objekte

                            //neues Hostfeld hinzufügen
                            var _neuesHost = _feld as FieldObject;

                            // Object fields are expanded only when the application is not scanned,
                            // the SelectForm contains Selection and an anchor exists. Otherwise
                            // this case does nothing, and only nested fields are walked.
                            if (_scanAntrag == false && _neuesHost.SelectForm.Contains("Selection") == true && _zuletztBehandelt != null)
                            {
                                // With entries, each entry is sent to NormRisk and its returned
                                // fields are merged recursively. Without entries, the else branch
                                // builds a new input group.
                                if (_neuesHost.ObjectEntries.Count() > 0)
                                {
                                    var _wertArrayLaufvariable = 0;
                                    foreach (var _wert in _neuesHost.ObjectEntries)
                                    {
                                        var _abbruch = false;
                                        // _wertArrayLaufvariable is the 1-based entry number. It
                                        // is used as a prefix when looking up the anchor for this
                                        // entry's fields.
                                        _wertArrayLaufvariable = _wertArrayLaufvariable + 1;
                                        // Each entry gets its own result of Clone(_request), and
                                        // Class and the reference list are changed on that result.
                                        // The recursive call below is handed _request itself, not
                                        // this clone.
                                        var _laufendeReqKopie = Clone(_request); // geklonten Request verändern, Clone indirekt in BT_a.BL.Antrag

                                        if (_wert.Form != null)
                                        {
                                            _laufendeReqKopie.Class = _wert.Form;
                                        }
                                        else
                                        {
                                            // Without an explicit Form, Class is the SelectForm
                                            // minus the nine characters of Selection at its first
                                            // occurrence, e.g. DiagnosisSelection gives Diagnosis.
                                            _laufendeReqKopie.Class = _neuesHost.SelectForm.Remove(
                                                _neuesHost.SelectForm.IndexOf("Selection"), 9);
                                        }

                                        var _zeigerInDrucktabelle = new D();
                                        _zeigerInDrucktabelle.N = _wert.Addr.Last().N;
                                        // Class keywords are tested in the order Medicament,
                                        // Diagn, Investigation, Lab, so a class such as
                                        // DiagnosisInvestigation takes the Diagn branch.
                                        if (_laufendeReqKopie.Class.Contains("Medicament") == true)
                                        {
                                            if (_zeigerInDrucktabelle.N == null)
                                            {
                                                _zeigerInDrucktabelle.N = "medikamente";
                                            }
                                        }
                                        else
                                            if (_laufendeReqKopie.Class.Contains("Diagn") == true)
                                            {
                                                if (_zeigerInDrucktabelle.N == null)
                                                {
                                                    _zeigerInDrucktabelle.N = "diagnosen";
                                                }

                                                // For diagnosis classes the host's own question is
                                                // looked up. If it exists, NormRisk is skipped for
                                                // this entry through _abbruch, and ZerlegeFragetext
                                                // may rewrite _fragetextDiagnose through its ref
                                                // parameter.
                                                var _frageDiagnose =
                                                    SucheEinfacheFrage(_gesundheitsfragen, _neuesHost.Addr.Last().N);

                                                var _fragetextDiagnose = _neuesHost.Addr.Last().N;

                                                if (_frageDiagnose != null)
                                                {
                                                    _abbruch = true;
                                                    var _relation = "";
                                                    ZerlegeFragetext(ref _fragetextDiagnose, ref _relation, _frageDiagnose);
                                                }

                                                // The label has the form entry name + " (siehe Frage
                                                // " + reference + ")". This is the format whose
                                                // parenthesised tail is split off into siehe infos
                                                // elsewhere in this method.
                                                var _diagnose = _wert.Addr.Last().Name + " (siehe Frage " + _fragetextDiagnose + ")";

                                                // für Auswahl der Diagnose, die zu Medikament gehört
                                                if (!_erfassteDiagnosen.Where(_d => _d == _diagnose).Any())
                                                {
                                                    // A label is recorded only once, with exact string
                                                    // equality deciding duplicates; the list is shared
                                                    // with the caller and all recursive calls.
                                                    _erfassteDiagnosen.Add(_diagnose);
                                                }
                                            }
                                            else if (_laufendeReqKopie.Class.Contains("Investigation") == true)
                                            {
                                                if (_zeigerInDrucktabelle.N == null)
                                                {
                                                    _zeigerInDrucktabelle.N = "untersuchungen";
                                                }
                                            }
                                            else
                                                if (_laufendeReqKopie.Class.Contains("Lab") == true)
                                                {
                                                    if (_zeigerInDrucktabelle.N == null)
                                                    {
                                                        _zeigerInDrucktabelle.N = "laborwerte";
                                                    }
                                                }

                                        _zeigerInDrucktabelle.I = _wert.Addr.Last().I;

                                        if (_laufendeReqKopie.DataCollection[1].Ref.Count > 0)
                                        {
                                            if (_laufendeReqKopie.DataCollection[1].Ref[
                                                _laufendeReqKopie.DataCollection[1].Ref.Count - 1].N ==
                                                "formular") // letztes D in DataCollection[1] an zulässige Stelle setzen
                                            {
                                                _laufendeReqKopie.DataCollection[1].Ref.Remove(
                                                    _laufendeReqKopie.DataCollection[1].Ref.Count - 1);
                                            }
                                        }

                                        // The pointer becomes the last reference of
                                        // DataCollection[1] on the clone, which NormRisk receives.
                                        // DataCollection must hold at least two entries here.
                                        _laufendeReqKopie.DataCollection[1].Ref.Add(_zeigerInDrucktabelle);

                                        if (_abbruch == false)
                                        {
                                            // NormRisk is asked for the follow-up dialog for this
                                            // entry. A null result, a missing form or field list,
                                            // or an empty item list adds nothing.
                                            var _kgResult = NormRiskAufruf(_laufendeReqKopie); // Eyetracker aufrufen
                                            if (_kgResult != null)
                                            {
                                                if (_kgResult.DialogForm != null)
                                                {
                                                    if (_kgResult.DialogForm.Fields != null)
                                                    {
                                                        if (_kgResult.DialogForm.Fields.Items != null)
                                                        {
                                                            if (_kgResult.DialogForm.Fields.Items.Count > 0)
                                                            {
                                                                // Anchor and element list are saved so the entry's
                                                                // fields can be merged without shifting the anchor
                                                                // for the next entry and the remaining fields of
                                                                // this call.
                                                                var _prevZuletztBehandelt = _zuletztBehandelt;
                                                                var _prevElementliste = _elementListe;
                                                                // DataAddr is created when missing because the key
                                                                // below reads its last segment; ErzeugeDataAddr
                                                                // works on the host through its ref parameter.
                                                                if (_neuesHost.DataAddr == null)
                                                                {
                                                                    ErzeugeDataAddr(ref _neuesHost);
                                                                }

                                                                // The key joins the host's last address N, "___",
                                                                // the last DataAddr N and "_+". With host name h and
                                                                // data name d this gives h___d_+, and the second
                                                                // entry first tries 2h___d_+.
                                                                var _akkey =
                                                                    _neuesHost.Addr[_neuesHost.Addr.Count() - 1].N + "___" +
                                                                    _neuesHost.DataAddr.Last().N + "_+";

                                                                // frage04 keys are searched only in the current
                                                                // element list, other keys in the whole complex.
                                                                // Both searches try the numbered key first and fall
                                                                // back to the bare key.
                                                                if (_akkey.Contains("frage04"))
                                                                {
                                                                    int _stelle = 0;
                                                                    _zuletztBehandelt =
                                                                        SucheNteEinfacheFrageAusElementListe(_elementListe,
                                                                            (_wertArrayLaufvariable).ToString() + _akkey, 1, ref _stelle);

                                                                    if (_zuletztBehandelt == null)
                                                                    {
                                                                        _zuletztBehandelt =
                                                                            SucheNteEinfacheFrageAusElementListe(_elementListe,
                                                                                _akkey, 1, ref _stelle);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    _zuletztBehandelt =
                                                                        SucheNteEinfacheFrage(_gesundheitsfragen,
                                                                            (_wertArrayLaufvariable).ToString() + _akkey, 1);

                                                                    if (_zuletztBehandelt == null)
                                                                    {
                                                                        _zuletztBehandelt =
                                                                            SucheNteEinfacheFrage(_gesundheitsfragen,
                                                                                _akkey, 1);
                                                                    }
                                                                }

                                                                // The entry's fields are merged with the found
                                                                // question as anchor, with the risk flag and
                                                                // top-level host mode off and the host flag passed
                                                                // on. If no question matched, the anchor is null and
                                                                // the nested call appends to the root list.
                                                                VerarbeiteEingabeFelder(_kgResult.DialogForm.Fields.Items,
                                                                    ref _zuletztBehandelt,
                                                                    ref _gesundheitsfragen, ref _ordnungsnummer, _request, false, ref _erfassteDiagnosen, ref _neueFelder, _scanAntrag, false, _gesundheitsfragenHost);

                                                                // Restoring makes every entry, and the fields after
                                                                // this host, start from the same anchor regardless
                                                                // of what the nested call handled last.
                                                                _zuletztBehandelt = _prevZuletztBehandelt;
                                                                _elementListe = _prevElementliste;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A Selection host without entries gets an input group. It has
                                    // a text question keyed by the host and data names, usually
                                    // inside a new expandable caption, and may get a choice list
                                    // of suggestions from NormRisk.
                                    if (_neuesHost.DataAddr == null)
                                    {
                                        ErzeugeDataAddr(ref _neuesHost);
                                    }

                                    var _akkey =
                                        _neuesHost.Addr[_neuesHost.Addr.Count() - 1].N + "___" +
                                        _neuesHost.DataAddr.Last().N + "_+";

                                    // _keyfrage is the N of the second-to-last host address
                                    // segment and decides whether the group belongs to
                                    // medikamente; the host address needs at least two segments.
                                    var _keyfrage =
                                        _neuesHost.Addr[_neuesHost.Addr.Count() - 2].N;

                                    var _neuerBehandler =
                                        SucheEinfacheFrage(_gesundheitsfragen, _akkey) as BT_FrageText;

                                    // Medication keys are looked up only in the current element
                                    // list, replacing the whole-complex result, so the same key
                                    // under another medication entry does not count as existing.
                                    if (_akkey.Contains("Medikamente") || _akkey.Contains("medikamente")) // Medikamente sind maskiert
                                    {
                                        _neuerBehandler =
                                            SucheEinfacheFrageAusElementListe(_elementListe, _akkey) as BT_FrageText;
                                    }

                                    //wenn es nicht vorhanden ist, nach existierender Frage suchen und ggfs. erzeugen
                                    if (_neuerBehandler == null)
                                    {
                                        _neueFelder = true;
                                        BT_Gliederungspunkt _behandlerPunkt = null;

                                        // A caption is created unless the key question names
                                        // medikamente. It gets its own order number, is inserted
                                        // behind the anchor like other questions, and is marked to
                                        // show as an expander.
                                        if (_keyfrage.Contains("medikamente") == false)
                                        {
                                            _behandlerPunkt = new BT_Gliederungspunkt();
                                            _behandlerPunkt.AddTechnischeInfo("Expander", "true");
                                            _behandlerPunkt.AddTechnischeInfo("OKButton", "");
                                            _behandlerPunkt.AddTechnischeInfo("ExpanderOeffnen", "");

                                            //Feld Ordnugsnummer setzen
                                            _behandlerPunkt.Ordnungsnummer = _ordnungsnummer;
                                            _ordnungsnummer = _ordnungsnummer + 1;

                                            //neues Feld in ZALRORIX-Request einfügen
                                            if (_elementListenIndex > -1 &&
                                                _gesundheitsfragenHostObersteEbene == false) // nicht im Anfang der Liste -> Feld reinstecken
                                            {
                                                _elementListe.Insert(_elementListenIndex + 1, _behandlerPunkt);
                                            }
                                            else // wohl am Anfang, dann am Ende einfügen
                                            {
                                                _elementListe.Add(_behandlerPunkt);
                                            }

                                            // From here on the new question and any choice list go
                                            // into the caption's own element list. For medication
                                            // groups they stay in the current list.
                                            _elementListe = _behandlerPunkt.Element;
                                        }
                                        _neuerBehandler = new BT_FrageText();

                                        // The class is the SelectForm minus its first Selection,
                                        // as in the entry loop above.
                                        var _klasse = _neuesHost.SelectForm.Remove(_neuesHost.SelectForm.IndexOf("Selection"), 9);

                                        // The search kind and caption text are chosen from the
                                        // class, and the caption wording from keywords in the
                                        // anchor's text, tested in the order shown; every caption
                                        // ends in " 1". DiagnosisInvestigation is tested first
                                        // because it contains both later keywords.
                                        if (_klasse.Contains("DiagnosisInvestigation"))
                                        {
                                            _neuerBehandler.AddTechnischeInfo("SucheIn", "DiagnoseUntersuchung");
                                            _neuerBehandler.Text = "Bitte geben Sie die Erkrankung/Untersuchung ein";
                                            // _zuletztBehandelt is never null here, because the
                                            // enclosing condition requires an anchor before any
                                            // object field is expanded.
                                            if (_zuletztBehandelt.Text.Contains("Heilbehandlung") == true)
                                            {
                                                if (_behandlerPunkt != null) _behandlerPunkt.Text = "Heilbehandlung 1";
                                            }
                                            else
                                                if (_zuletztBehandelt.Text.Contains("behandelt") == true)
                                                {
                                                    if (_behandlerPunkt != null)
                                                        _behandlerPunkt.Text = "Behandlungen/Krankheiten/Beschwerden 1";
                                                }
                                                else
                                                    if (_zuletztBehandelt.Text.Contains("station") == true)
                                                    {
                                                        if (_behandlerPunkt != null)
                                                            _behandlerPunkt.Text = "Krankenhausaufenthalt 1";
                                                    }
                                                    else
                                                        if (_zuletztBehandelt.Text.Contains("psycho") == true)
                                                        {
                                                            if (_behandlerPunkt != null)
                                                                _behandlerPunkt.Text = "psychische Erkrankung/Untersuchung 1";
                                                        }
                                                        else
                                                            if (_zuletztBehandelt.Text.Contains("Erwerbsminderung") == true && _behandlerPunkt != null)
                                                            {
                                                                    _behandlerPunkt.Text =
                                                                    "Erwerbsminderung wegen Erkrankung/Untersuchung 1";
                                                            }
                                                            else
                                                                if (_behandlerPunkt != null)
                                                                    _behandlerPunkt.Text =
                                                                    "Erkrankung/Untersuchung 1";
                                        }
                                        else
                                            if (_klasse.Contains("Diagnosis"))
                                            {
                                                _neuerBehandler.AddTechnischeInfo("SucheIn", "Diagnose");
                                                // Diagnosis searches under a frage04 key ask which
                                                // illness the medication is taken for; other
                                                // diagnosis searches ask for the illness itself.
                                                if (_akkey.Contains("frage04"))
                                                {
                                                    _neuerBehandler.Text = "Wegen welcher Erkrankung nehmen Sie das Medikament ein?";
                                                }
                                                else
                                                {
                                                    _neuerBehandler.Text = "Bitte geben Sie die Erkrankung ein";
                                                }

                                                if (_zuletztBehandelt.Text.Contains("ambulante") == true)
                                                {
                                                    if (_behandlerPunkt != null)
                                                        _behandlerPunkt.Text = "ambulante Operationen 1";
                                                }
                                                else
                                                    if (_zuletztBehandelt.Text.Contains("psycho") == true)
                                                    {
                                                        if (_behandlerPunkt != null)
                                                            _behandlerPunkt.Text = "psychische Behandlung 1";
                                                    }
                                                    else
                                                        if (_zuletztBehandelt.Text.Contains("Beschwerden") == true)
                                                        {
                                                            if (_behandlerPunkt != null)
                                                                _behandlerPunkt.Text =
                                                                "Beschwerden/Krankheiten/Unfallfolgen 1";
                                                        }
                                                        else
                                                            if (_zuletztBehandelt.Text.Contains("Arbeitsunfähigkeit") == true)
                                                            {
                                                                if (_behandlerPunkt != null)
                                                                    _behandlerPunkt.Text =
                                                                        "Arbeitsunfähigkeit 1";
                                                            }
                                                            else
                                                                if (_behandlerPunkt != null)
                                                                {
                                                                    // Only the fallback Erkrankung caption and the
                                                                    // Untersuchung and Laborwert captions get a blank
                                                                    // marker info under their own key.
                                                                    _behandlerPunkt.AddTechnischeInfo("Erkrankung", " ");
                                                                    _behandlerPunkt.Text = "Erkrankung 1";
                                                                }
                                                                
                                            }
                                            else
                                                if (_klasse.Contains("Investigation"))
                                                {
                                                    _neuerBehandler.AddTechnischeInfo("SucheIn", "Untersuchung");
                                                    _neuerBehandler.Text = "Bitte geben Sie die Untersuchung ein";
                                                    if (_behandlerPunkt != null)
                                                    {
                                                        _behandlerPunkt.AddTechnischeInfo("Untersuchung", " ");
                                                        _behandlerPunkt.Text = "Untersuchung 1";
                                                    }
                                                }
                                                else
                                                    if (_klasse.Contains("Laboratory"))
                                                    {
                                                        _neuerBehandler.AddTechnischeInfo("SucheIn", "Laborwerte");
                                                        _neuerBehandler.Text =
                                                        "Bitte geben Sie den Namen des Laborwertes ein";
                                                        if (_behandlerPunkt != null)
                                                        {
                                                            _behandlerPunkt.AddTechnischeInfo("Laborwert", " ");
                                                            _behandlerPunkt.Text = "Laborwert 1";
                                                        }
                                                    }
                                                    else
                                                        if (_klasse.Contains(""))
                                                        {
                                                            _neuerBehandler.AddTechnischeInfo("SucheIn", "Medikament");
                                                            _neuerBehandler.Text = "Bitte geben Sie das Medikament ein";
                                                            if (_behandlerPunkt != null)
                                                                _behandlerPunkt.Text = "Medikament 1";
                                                        }

                                        // Relation links the new question to the host field
                                        // through the host's technical ID; medication groups may
                                        // extend it below.
                                        _neuerBehandler.AddTechnischeInfo("Relation", _technischeID);

                                        // The key becomes the technical ID, which lets the lookups
                                        // at the start of this branch find the question again on a
                                        // later call.
                                        _neuerBehandler.TechnischeID = _akkey;
                                        _neuerBehandler.FachlicheID = ErmittleFachlicheId(_neuesHost.DataAddr);
                                        _neuerBehandler.Ordnungsnummer = _ordnungsnummer;
                                        _neuerBehandler.AddTechnischeInfo("keinUpdate", "true");

                                        // Inside host areas the question is optional; outside them
                                        // Optional is not set here.
                                        if (_gesundheitsfragenHost == true)
                                            _neuerBehandler.Optional = true;

                                        _ordnungsnummer = _ordnungsnummer + 1;

                                        // beruf_bis_rente is the default kind and stays when
                                        // SucheIn holds a value not matched below.
                                        var _artenFuerNormrisk = BT_BLNormRisk.AnfrageArt.beruf_bis_rente;

                                        var _auswahl = _neuerBehandler.TechnischeInfo.Where(_t => _t.ID == "SucheIn")
                                            .FirstOrDefault();
                                        if (_auswahl != null)
                                        {
                                            // Medication searches skip the suggestion request, as
                                            // the comment below says their diagnosis choice exists
                                            // already.
                                            if (_auswahl.Wert == "Medikament")
                                            {
                                                _artenFuerNormrisk = BT_BLNormRisk.AnfrageArt.Medikament;
                                            }
                                            else
                                            {
                                                if (_auswahl.Wert == "Diagnose")
                                                {
                                                    _artenFuerNormrisk = BT_BLNormRisk.AnfrageArt.Diagnose;
                                                }
                                                else if (_auswahl.Wert == "Untersuchung")
                                                {
                                                    _artenFuerNormrisk = BT_BLNormRisk.AnfrageArt.Untersuchung;
                                                }
                                                else if (_auswahl.Wert == "Medikament")
                                                {
                                                    _artenFuerNormrisk = BT_BLNormRisk.AnfrageArt.Medikament;
                                                }
                                                else if (_auswahl.Wert == "Laborwert")
                                                {
                                                    _artenFuerNormrisk = BT_BLNormRisk.AnfrageArt.Laborwert;
                                                }
                                                // für Medikamente ist die Diagnoseauswahl schon da
                                                var _auswahlDiagnoseUntersuchungEyetracker =
                                                    BT_BLNormRisk.AuswahlDiagnoseUntersuchung(_technischeID,
                                                        _artenFuerNormrisk, _request.Proposal, _neuesHost.DataAddr);

                                                // With at least one suggestion, a value list
                                                // excluded from printing is built. Its first entry
                                                // is "<neue Eingabe>" with ID 999999, followed by
                                                // one entry per suggestion.
                                                if (_auswahlDiagnoseUntersuchungEyetracker.Count > 0)
                                                {
                                                    // bei Medikamenten gleich einsprungsliste dahinter erzeugen
                                                    var _listAuswahl = new BT_FrageWertelisteMitID();

                                                    _listAuswahl.AddTechnischeInfo("auswahlDiagnose", "true");
                                                    _listAuswahl.AddTechnischeInfo("keinDruck", "true");

                                                    // wenn bei Medikamente die Diagnose angegeben ist, in Frage narbeiten und Auswahl da schon eintragen
                                                    if (_keyfrage.Contains("medikamente") && _elementListe[0] != null && _elementListe[0] is BT_FrageText &&
                                                        (_elementListe[0] as BT_FrageText).AntwortText != null &&
                                                        (_elementListe[0] as BT_FrageText).AntwortText.Freitext != null)
                                                    {
                                                        _listAuswahl.AddTechnischeInfo("Relation", _technischeID + "/" + (_elementListe[0] as BT_FrageText).AntwortText.Freitext);

                                                        _neuerBehandler.RemoveTechnischeInfo("Relation");
                                                        _neuerBehandler.AddTechnischeInfo("Relation", _technischeID + "/" + (_elementListe[0] as BT_FrageText).AntwortText.Freitext);
                                                    }
                                                    else
                                                    {
                                                        _listAuswahl.AddTechnischeInfo("Relation", _technischeID);
                                                    }

                                                    _listAuswahl.Text = _neuerBehandler.Text;
                                                    // The list's technical ID is the key prefixed with
                                                    // Auswahl, and its text repeats the question text so
                                                    // both read the same.
                                                    _listAuswahl.TechnischeID = "Auswahl" + _akkey;
                                                    _listAuswahl.FachlicheID = ErmittleFachlicheId(_neuesHost.DataAddr);
                                                    _listAuswahl.Erlaeuterung = "Auswahl";
                                                    // The decrement is postfix. Example: the question
                                                    // holds 7 and the counter is already 8. The list
                                                    // gets 8, the counter drops to 7, the question keeps
                                                    // 7, and the counter returns to 8, which is also the
                                                    // list's number.
                                                    _listAuswahl.Ordnungsnummer = _ordnungsnummer--;
                                                    _neuerBehandler.Ordnungsnummer = _ordnungsnummer;
                                                    _ordnungsnummer = _ordnungsnummer + 1;

                                                    var _erfassteDiagnosenAuswahl = new BT_WertMitID();
                                                    _erfassteDiagnosenAuswahl.Wert = "<neue Eingabe>";
                                                    _erfassteDiagnosenAuswahl.ID = "999999";
                                                    _listAuswahl.WertMitID.Add(_erfassteDiagnosenAuswahl);

                                                    foreach (var _fund in _auswahlDiagnoseUntersuchungEyetracker)
                                                    {
                                                        var _eintrag = new BT_WertMitID();

                                                        // A suggestion's label is the first recorded
                                                        // diagnosis label containing its Bezeichnung, such
                                                        // as a "... (siehe Frage ...)" label from the
                                                        // selection branch; without one the plain
                                                        // Bezeichnung is used. The ID always comes from the
                                                        // suggestion's Index.
                                                        var _erfassteDiagnose = _erfassteDiagnosen.Where(_d => _d.Contains(_fund.Bezeichnung)).FirstOrDefault();
                                                        if (_erfassteDiagnose != null)
                                                        {
                                                            _eintrag.Wert = _erfassteDiagnose;
                                                        }
                                                        else
                                                        {
                                                            _eintrag.Wert = _fund.Bezeichnung;
                                                        }

                                                        _eintrag.ID = _fund.Index;
                                                        _listAuswahl.WertMitID.Add(_eintrag);
                                                    }

                                                    // The choice list is appended before the text
                                                    // question, so it precedes the question in the
                                                    // element list even though its order number is
                                                    // higher.
                                                    _elementListe.Add(_listAuswahl);
                                                }
                                                else
                                                {
                                                    // in Frage narbeiten und Auswahl da schon eintragen
                                                    if (_keyfrage.Contains("medikamente") && _elementListe[0] != null && _elementListe[0] is BT_FrageText &&
                                                        (_elementListe[0] as BT_FrageText).AntwortText != null &&
                                                        (_elementListe[0] as BT_FrageText).AntwortText.Freitext != null)
                                                    {
                                                        // Without suggestions, a medikamente group still
                                                        // gets the extended Relation on the question alone.
                                                        _neuerBehandler.RemoveTechnischeInfo("Relation");
                                                        _neuerBehandler.AddTechnischeInfo("Relation", _technischeID + "/" + (_elementListe[0] as BT_FrageText).AntwortText.Freitext);
                                                    }
                                                }
                                            }
                                        }

                                        // The new question is always appended to the target list
                                        // rather than inserted behind the anchor. It becomes the
                                        // anchor only when it was created here.
                                        _elementListe.Add(_neuerBehandler);

                                        _zuletztBehandelt = _neuerBehandler;

                                        _neuerBehandler.AddTechnischeInfo("neuErzeugt", "true");
                                    }
                                    else
                                    {
                                        // A question found again advances the counter by two, the
                                        // same as creation with a caption and question, and is
                                        // tagged neuErzeugt; it does not become the anchor.
                                        _ordnungsnummer = _ordnungsnummer + 2;
                                        _neuerBehandler.AddTechnischeInfo("neuErzeugt", "true");
                                    }

                                }
                            }
                            break;
                        #endregion
                    }

                    // ist auch Teil einer Hierarchie der Erfassungsstruktur
                    if ((_feld as BaseField).Fields != null)
                    {
                        if ((_feld as BaseField).Fields.Items != null)
                        {
                            // Nested fields are processed after their parent, so the parent's
                            // question, now the anchor, precedes them. Risk flag and top-level
                            // host mode are off for them, and the anchor, counter, diagnoses and
                            // flags carry over through ref.
                            VerarbeiteEingabeFelder((_feld as BaseField).Fields.Items, ref _zuletztBehandelt, ref _gesundheitsfragen,
                                ref _ordnungsnummer, _request, false, ref _erfassteDiagnosen, ref _neueFelder, _scanAntrag, false, _gesundheitsfragenHost);
                        }
                    }
                }
            }
        }
    }
}
