using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using System.Collections;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        // Methode zum Verarbeiten des Compass-Strukturfragenkomplex
        // verarbeitung über rekursiven Algorithmus über das Compass-WS
        private static void VerarbeiteGruppeWS(List<BT_Fragenkomplex> _risikopruefung, BT_Fragenkomplex _fragenKomplex, Case _sourceCase, bool _gliederungspunktAnlegen, item _item, relation _relation, relationElement _relationElement, BT_EinfacheFrage _einfacheFrage, ref List<BT_Element> _elemente, ref bool _verarbeitungFortsetzen, ref List<BT_Element> _einfuegeListe, ref int _einfuegePos, ref AbbruchGruende _abbruchGrund, bool _antwortenFuellen, bool _istvorabanfrage, int gliederungsebene = 0)
        {
            // SortierteElemente (Questions und Relations)
            List<object> _sortierteelemente = new List<object>();

            // aktuelle selection
            selection _aktuelleSelection = null;

            // Outline point for this level. It is set by the outline section below and then read
            // by the main loop, which searches it for existing text questions and hands its
            // element list to recursive calls. While the loop processes relation elements, it can
            // be replaced by the point that belongs to the next relation element.
            BT_Gliederungspunkt _g = null;

            // legt fest, an welcher Stelle in der Eingabe-Oberfläche die Frage eingesetzt wird
            if (_einfacheFrage != null && _einfuegeListe == null)
            {
                // The business ID of the simple question is the search key for the outline point
                // that should receive the new content.
                string _id = _einfacheFrage.FachlicheID;
                // z.B. "Suche Beruf" wird zu "Beruf"
                if (_id.Contains("Suche "))
                {
                    // Cuts the first six characters, which is the length of the prefix "Suche ",
                    // so the key matches the outline point text.
                    _id = _id.Substring(6);
                }
                // Risikoprüfung nur wenn vorhanden
                if (_fragenKomplex != null)
                {
                    // sucht ob der Gliederungspunkt - _id vorhanden ist, wenn ja wird sie in Einfuegelieste einfügt
                    SucheGliederungspunktMitEinfacherFrage(_fragenKomplex, _id, _einfacheFrage.TechnischeID);
                }
                // sucht in der Elementliste den Gliederungspunkt so lange bis den Gliederungspunkt - _id gefunden wird und fügt in Einfuegeliste und Einfueugeposition und Gliederungsebene ein
                SucheElementListeMitEinfacherFrage(_elemente, _id, _einfacheFrage.TechnischeID, ref _einfuegeListe, ref gliederungsebene, ref _einfuegePos);
            }

            // Target list for every question and outline point created in this call. It starts as
            // the caller's insertion list if there is one, otherwise the top-level element list.
            // Once an outline point has been found or created, it is redirected to that point's
            // children.
            List<BT_Element> _elementeverw;
            
            // When the search above found an insertion point, it has filled the insertion list by
            // ref, so that list takes precedence here.
            if (_einfuegeListe != null)
                _elementeverw = _einfuegeListe;
            else
                _elementeverw = _elemente;

            
            // hier kommt die neue WS-schnittstelle
            if (_relationElement != null)
            {
                // A relation element call processes only that element's own questions, in their
                // stored order and without sorting. Any question cloned in from the relation's
                // text input was put at index 0, so it is handled first.
                _sortierteelemente.AddRange(_relationElement.question);
            }
            else if (_relation != null)
            {
                // For a relation, the selection goes in first and the shared text input second,
                // ahead of any relation elements.
                if (_relation.Selection != null)
                {
                    // Storing the selection object itself, rather than a question, lets the main
                    // loop handle it as a bare selection and wrap it into a question later.
                    _sortierteelemente.Add(_relation.Selection);
                }
                if (_relation.textInput != null)
                {
                    // The shared text input may be added again after each relation element, so the
                    // same object can appear in the list several times.
                    _sortierteelemente.Add(_relation.textInput);
                }
                // Relation elements are interleaved with the text input. With selection S, text
                // input T and elements E1 and E2, the list becomes S, T, E1, T, E2.
                if (_relation.RelationElement != null && _relation.RelationElement.Any())
                {

                    // For each relation element, the entry just before it is checked, and a
                    // re-bound copy of that text input question is given to the element.
                    foreach(relationElement _relationEle in _relation.RelationElement)
                    {
                        // The element is appended first, so its index can be used to look at the
                        // entry directly before it.
                        _sortierteelemente.Add(_relationEle);

                        // IndexOf returns the first matching position. Because each element is a
                        // separate object appended once, this is the position just added.
                        int _indexOfRelationEle = _sortierteelemente.IndexOf(_relationEle);

                        // The preceding entry is the text input when the relation has one. If it
                        // is the selection instead, the cast yields null and no question is
                        // inserted for this element.
                        textInput _sortierteelementeIndextextinput = _sortierteelemente[_indexOfRelationEle - 1] as textInput;
                        if(_sortierteelementeIndextextinput != null){
                            // The clone keeps the relation's shared text input unchanged while the
                            // question built from it gets a new id for this element.
                            textInput _textInputClone = _sortierteelementeIndextextinput.Clone();

                            // id ersetzen
                            // bei relation element muss der id für die Frage geändert werden
                            // andererseits funktioniert das umsetzen nicht richtig, da die question id ersetzt wurde

                            // binden an die neue case obj.id
                            string newCaseObjId = GetNeueCaseObjId(_relation, _relationEle.value);
                            // The old case object id comes from the id of the text input being
                            // cloned, and the new one from the relation and the element's value.
                            string oldCaseObjId = GetAltCaseObjId(_sortierteelementeIndextextinput.id);

                            // The cloned input is wrapped into a question of the relation, so it
                            // can be placed in the element's question list.
                            question _q = GetQuestionAusRelation(_relation, _textInputClone);
                            // Each "_old" part of the question id becomes "_new". For example,
                            // with old "a" and new "b", an id "X_a" becomes "X_b", which binds the
                            // answer to this element's case object.
                            _q.id = _q.id.Replace("_" + oldCaseObjId, "_" + newCaseObjId);

                            // bei der Auswertung wird immer geschaut welche Frage jeweils als erstes kommt.
                            _relationEle.question.Insert(0, _q);
                        }
                        // After every element except the last, the text input is appended again,
                        // so the next element also has it directly before it for the cast above.
                        // No text input is left trailing after the final element.
                        if(_relation.RelationElement.Last() != _relationEle)
                        {
                            // Re-adding this entry is what produces the repeating pattern T, E1,
                            // T, E2 for the next iteration.
                            _sortierteelemente.Add(_relation.textInput);
                        }
                    }
                }
            }
            else if (_item != null)
            {
                // For an item, its questions are filtered and then insertion-sorted by their
                // numeric order. Relations are merged into the same sequence afterwards.
                foreach (Object o in _item.question)
                {
                    string _order = String.Empty;
                    // Objects that are not questions are ignored. The next condition lets through
                    // only questions with catyID "72" when the complex is Beruf and only those
                    // with "311" when it is Hobby. For every other complex type, all questions
                    // pass. The complex must not be null here, because its ArtID is read.
                    if (o is question)
                    {
                        // Der Frage-Typ "subassistentText" muss nicht mehr ausgewertet werden. Er enthält nur noch Informational,
                        // wird in der neuen WS-Version nicht mehr dargestellt und von der APP nicht mehr ausgewertet und darf daher
                        // auch von uns nicht mehr beachtet werden.
                        if ((!(_fragenKomplex.ArtID == BT_EnumFragenkomplexArtBasis.Beruf) || (o as question).catyID == "72") && (!(_fragenKomplex.ArtID == BT_EnumFragenkomplexArtBasis.Hobby) || (o as question).catyID == "311"))
                        {
                            // Order values are strings compared through Convert.ToInt32. A null
                            // order counts as 0, while a non-numeric order makes the conversion
                            // throw.
                            _order = (o as question).order;

                            // The first accepted question starts the list, so the sorting loop
                            // below always has at least one entry to compare with.
                            if (_sortierteelemente.Count == 0)
                            {
                                _sortierteelemente.Add(o);
                            }
                            else
                            {
                                bool _einsortiert = false;

                                // The new question is inserted before the first entry whose order
                                // is strictly greater, so entries with equal order keep their
                                // arrival order. With existing orders 1 and 3, a new 2 goes to
                                // index 1, and a new 3 is placed after the existing 3.
                                for (int i = 0; i < _sortierteelemente.Count; i++)
                                {
                                    object _sortierteselementindex = _sortierteelemente[i];
                                    string _orderindex = null;

                                    // Only questions are added in this phase. An entry of any
                                    // other type leaves the order null, which converts to 0.
                                    if (_sortierteselementindex is item)
                                    {
                                        _orderindex = (_sortierteselementindex as item).order;
                                    }
                                    else if (_sortierteselementindex is question)
                                    {
                                        _orderindex = (_sortierteselementindex as question).order;
                                    }

                                    // Numeric comparison keeps "10" after "9", which plain string
                                    // comparison would not.
                                    if (Convert.ToInt32(_orderindex) > Convert.ToInt32(_order))
                                    {
                                        _sortierteelemente.Insert(i, o);
                                        _einsortiert = true;
                                        break;
                                    }
                                }

                                // No entry had a greater order, so the question goes at the end.
                                if (!_einsortiert)
                                {
                                    _sortierteelemente.Add(o);
                                }
                            }
                        }
                    }
                }

                // Relations are merged into the same list by the same rule. Their order is
                // compared with both questions and relations already placed.
                foreach (relation _r1 in _item.relation)
                {
                    // The relation's order decides where it falls between the questions and so
                    // when the loop below recurses into it.
                    string _position = _r1.order;

                    if (_sortierteelemente.Count == 0)
                    {
                        _sortierteelemente.Add(_r1);
                    }
                    else
                    {
                        bool _einsortiert = false;

                        for (int i = 0; i < _sortierteelemente.Count; i++)
                        {
                            question _qindex = _sortierteelemente[i] as question;
                            relation _rindex = _sortierteelemente[i] as relation;
                            // An entry that is neither a question nor a relation counts as order
                            // "0", so a new relation with a positive order is never inserted
                            // before it.
                            string _orderindex = _qindex != null ? _qindex.order : (_rindex != null ? _rindex.order : "0");
                            if (Convert.ToInt32(_orderindex) > Convert.ToInt32(_position))
                            {
                                _sortierteelemente.Insert(i, _r1);
                                _einsortiert = true;
                                break;
                            }
                        }

                        // With orders 2 and 5 present, a relation with order 7 finds no greater
                        // entry and is appended.
                        if (!_einsortiert)
                        {
                            _sortierteelemente.Add(_r1);
                        }
                    }
                }
            }


            // Gliederungspunkte
            if (_relation != null)
            {
                // The outline heading comes from the relation element when one is being processed,
                // otherwise from the relation itself.
                string _relationtext = _relationElement != null ? _relationElement.text.text1 : _relation.text.text1;

                // evtl. vorhandenen Gliederungspunkt suchen
                if (_risikopruefung != null)
                {
                    // An outline point with this text that already exists in the risk check is
                    // reused, so repeated runs do not duplicate headings.
                    _g = SucheGliederungspunkt(_risikopruefung, _relationtext, true);
                }
                else
                {
                    // Without a risk check there is nothing to search, so a new outline point is
                    // always created.
                    _g = null;
                }

                // Gliederungspunkt anlegen
                if (_g == null)
                {
                    // A newly created point gets the relation text followed by " 1" as its
                    // heading.
                    _g = new BT_Gliederungspunkt() { Text = _relation.text.text1 + " 1" };
                    // The relation's order becomes the point's order number and decides where it
                    // is inserted among the existing elements.
                    _g.Ordnungsnummer = Convert.ToInt32(_relation.order);
                    // These technical info entries are key/value strings set only on a newly
                    // created point. A point found by the search keeps its own entries.
                    _g.AddTechnischeInfo("Expander", "true");
                    _g.AddTechnischeInfo("LoeschenErwuenscht", "true");
                    _g.AddTechnischeInfo("OKButton", "");

                    // When the new point has no child list, a fresh list is created and assigned
                    // to the ref element list, so the caller's variable refers to this list from
                    // now on. It is then attached to the point.
                    if (_g.Element == null)
                    {
                        _elemente = new List<BT_Element>();
                        _g.Element = (BT_List<BT_Element>)_elemente;
                    }

                    // an richtiger Stelle in Elemente einfügen
                    bool _einsortiert = false;

                    // The point is inserted before the first element whose order number is equal
                    // or greater. With existing numbers 10, 20 and 30, a new 20 goes to index 1,
                    // ahead of the existing 20. If no element qualifies, it is appended.
                    for (int i = 0; i < _elementeverw.Count; i++)
                    {
                        BT_Element e = _elementeverw[i];

                        if (e.Ordnungsnummer >= _g.Ordnungsnummer)
                        {
                            _elementeverw.Insert(i, _g);
                            _einsortiert = true;
                            break;
                        }
                    }

                    if (!_einsortiert)
                    {
                        _elementeverw.Add(_g);
                    }

                }

                // From here on, every question of this relation goes into the outline point's
                // children instead of the outer list.
                _elementeverw = _g.Element;

                // Setting the ref insertion list lets the caller and later recursive calls keep
                // adding into the same outline point.
                _einfuegeListe = _g.Element;
            }
            
            else if (_item != null)
            {
                // Überschriften
                bool _freizeitrisiko = _sortierteelemente.Any(s => s is question && (s as question).catyID == "311");
                // The heading is "Freizeitrisiko" when any sorted question has catyID "311".
                // Otherwise it is the expander heading for the item's group, and if that returns
                // null, the item name.
                string _freizeitObjektId = _freizeitrisiko ? "Freizeitrisiko" : GetExpanderUeberschriftVonId(_item.group) ?? _item.name;

                if (_risikopruefung != null)
                {
                    // The existing outline point is looked up by that heading text.
                    _g = SucheGliederungspunkt(_risikopruefung, _freizeitObjektId, true);
                }
                else
                {
                    _g = null;
                }

                // Gliederungspunkt anlegen
                if (_g == null && _gliederungspunktAnlegen)
                {
                    // A point is created only when the caller asks for outline points. Unlike in
                    // the relation branch, it is appended at the end rather than placed by order
                    // number.
                    _g = new BT_Gliederungspunkt() { Text = _freizeitObjektId };
                    _g.Ordnungsnummer = Convert.ToInt32(_item.order);

                    // The item point gets only the expander flag, without the deletion and
                    // OK-button entries of relation points.
                    _g.AddTechnischeInfo("Expander", "true");

                    _elementeverw.Add(_g);
                }

                // With outline points enabled, questions go into the point's children. Otherwise
                // they go into the top-level list, and the point stays whatever the lookup
                // returned.
                _elementeverw = _gliederungspunktAnlegen ? _g.Element : _elemente;
            }                                  

            // jetzt sortierte Listen bearbeiten
            for (int i = 0; i < _sortierteelemente.Count; i++)
            {
                // The loop index can be advanced inside the body, so a number question paired with
                // the following one or two questions is handled together with them and those
                // partners are skipped.
                object _o = _sortierteelemente[i];
                question _nextq=null;

                // The following entry is kept only when it is a question. It is used to merge
                // lead-in texts and to detect paired number inputs.
                if (i < _sortierteelemente.Count - 1)
                {
                    _nextq = _sortierteelemente[i + 1] as question;
                }

                // At most one of these casts succeeds for an entry. Question, selection and text
                // input go to the input handling, while relation and relation element go to
                // recursion.
                question _q = _o as question;
                
                relation _r = _o as relation;
                selection _s = _o as selection;
                textInput _t = _o as textInput;

                relationElement _re = _o as relationElement;

                // Fragen - WS beruht auf Excel Datei
                if (_q != null || _s != null || _t != null) // 24.07.2017: Frage oder Selection oder TextInput verarbeiten; durch die if Bedingung im vorherigen Aufruf von VerarbeiteGruppeWS wird sichergestellt, dass eine relation keine relationselement enthält
                {
                    // Fall: Wenn es keine Items in der Frage, gibt aber einen Fragetext, dann haben wir eine Ergänzende Texteingabe
                    // Wurde ggf schon beim einsortieren berücksichtigt
                    if ( _q!= null && !_q.Items.Any()  && _q.text != null && (!String.IsNullOrEmpty(_q.text.text1) ))
                    {
                        // A question without input items but with text is a lead-in. Its text is
                        // prefixed, with a space, onto the next question's text, so "A" and "B"
                        // become "A B". If the next entry is not a question, the lead-in text is
                        // dropped.
                        if (_nextq != null)
                        {
                            _nextq.text.text1 = _q.text.text1 + " " + _nextq.text.text1;
                        }

                        // This also skips the number, date and selection handling for this entry.
                        continue;
                    }
                    else
                    {
                        // The text input is either the entry itself or the first item of the
                        // question. A question whose first item is another input type yields null
                        // here and goes on to the checks below.
                        textInput _t1 = _t ?? (_q != null ? _q.Items.First() as textInput : null);

                        if (_t1 != null)
                        {
                            // relationElement sind die Activity-Blöcke (Reisen, KFZ, Sport usw.), messageType = POST
                            // geschäftslogik überspringen dieser etwas undurchsichtigen Blöcke
                            if (_sortierteelemente.Any(sortierteelement => sortierteelement is relationElement))
                            {
                                // Whenever the list contains any relation element, text inputs are
                                // not handled at this level. The copies cloned into each relation
                                // element are handled in that element's recursive call instead.
                                continue;
                            }

                            if (_t != null && _q == null)
                            {
                                // A bare text input from a relation is wrapped into a question, so
                                // its text, name and id can be read below.
                                _q = GetQuestionAusRelation(_relation, _t1);
                            }

                            // The business and technical IDs are derived from the relation,
                            // question, case and current selection. The current selection stays
                            // null until a selection of the "115_A" kind has been met earlier in
                            // this loop.
                            string fachlicheID = GetFachlicheID(_relation, _q, _sourceCase, _aktuelleSelection, _t1.id);
                            string technischeID = GetTechnischeID(_q, fachlicheID, _aktuelleSelection);
                            // in Kombination mit der _TodesortLvK-Frage gibt es hier Fragen, z.B. LE1029: 
                            // "Wo ist der Tod eingetreten?" Mit Freitext __0 und anschließendem Bundesland __1
                            // in dem Fall wird es im Folgeelement _relationElement eine weitere Freitextfrage geben, die mit der hier eingelesenen
                            // Freitextantwort kombiniert werden muss
                            string technischeIDFreitext = string.Empty;
                            // For a risk input field inside a relation that has elements, a second
                            // pair of IDs is derived from the relation's shared text input. It
                            // serves as a fallback key when the primary IDs find nothing.
                            string fachlicheIDFreitext = string.Empty;
                            // The condition reads the relation's element list, so this fallback
                            // applies only while a relation is being processed.
                            if (_relation != null && _relation.RelationElement.Any() && IstRisikoEingabeFeld(_t1))
                            {
                                textInput _textInput = _relation.textInput;
                                question q = GetQuestionAusRelation(_relation, _textInput);
                                fachlicheIDFreitext = GetFachlicheID(_relation, q, _sourceCase, _aktuelleSelection, _t1.id);
                                technischeIDFreitext = GetTechnischeID(q, fachlicheIDFreitext, _aktuelleSelection);
                            }
                            
                            BT_FrageText _ftx = null;
                            // Text questions are searched only among the current outline point's
                            // children, not in the whole risk check as the other input types are.
                            if (_g != null)
                                _ftx = SucheEinfacheFrageAusElementListe(_g.Element, fachlicheID, technischeID) as BT_FrageText;
                            
                            if (_ftx == null)
                            {// Textfrage ggf durch Pflichtfeld beantwortet
                                // A question stored under the shared text input's IDs is found
                                // through the fallback key.
                                if (!string.IsNullOrEmpty(technischeIDFreitext)) 
                                { // sonst gab es hier oft noch einen Fehler (die Antworten kamen an, die Besserung aber nicht)
                                    _ftx = SucheEinfacheFrageAusElementListe(_g.Element, fachlicheIDFreitext, technischeIDFreitext) as BT_FrageText;
                                }
                                if (_ftx == null)
                                {
                                    // Creating a field that did not exist yet stops further
                                    // processing for the caller, with the reason that new input
                                    // fields appeared.
                                    _verarbeitungFortsetzen = false;
                                    _abbruchGrund = AbbruchGruende.NeueEingabefelder;

                                    // If a question with the same business ID already exists
                                    // anywhere in the risk check, "1" is appended to the new one's
                                    // business ID, so "X" becomes "X1". That question is then made
                                    // mandatory further down. The technical ID is not changed.
                                    BT_EinfacheFrage cacheCheck = SucheEinfacheFrageMitFachlicherId(_risikopruefung, fachlicheID);
                                    if (cacheCheck != null)
                                        fachlicheID = fachlicheID + "1";
                                    _ftx = new BT_FrageText();
                                    _ftx.FachlicheID = fachlicheID;
                                    _ftx.TechnischeID = technischeID;
                                    _ftx.Text = _q.text.text1;
                                    // The field is optional when either mandatory or error equals
                                    // Item0.
                                    _ftx.Optional = _t1.mandatory == mandatory.Item0 || _t1.error == textInputError.Item0;
                                    _ftx.Erlaeuterung = _q.name;
                                    // Every newly created question in this method gets the
                                    // "keinUpdate" technical info.
                                    _ftx.AddTechnischeInfo("keinUpdate", "true");
                                    // The length limit is given as a string. It is taken only when
                                    // non-empty, and a non-numeric value makes Convert.ToInt32
                                    // throw.
                                    if (!String.IsNullOrEmpty(_t1.maxLength))
                                    {
                                        _ftx.MaximaleTextlaenge = Convert.ToInt32(_t1.maxLength);
                                    }

                                    // When answers should be filled, the text input's current
                                    // value becomes the free-text answer.
                                    if (_antwortenFuellen)
                                    {
                                        _ftx.AntwortText = new BT_AntwortText();
                                        _ftx.AntwortText.Freitext = _t1.value.value1;
                                    }
                                    if (cacheCheck != null)
                                        _ftx.Optional = false;
                                    // New questions are appended to the current target list, which
                                    // is the outline point's children once a point has been set.
                                    _elementeverw.Add(_ftx);
                                }
                                else
                                {

                                    // A question found through the fallback key is given the
                                    // primary IDs of this field.
                                    _ftx.TechnischeID = technischeID;
                                    _ftx.FachlicheID = fachlicheID;

                                    // Existing questions go through error handling with their
                                    // outline point. It can change the continue flag and returns
                                    // an abort reason or null.
                                    AbbruchGruende? _abbruchGrundtmp = FehlermeldungBehandlung(_ftx, _t1, GetGliederungspunkt(_fragenKomplex, _ftx), ref _verarbeitungFortsetzen);

                                    // Only a non-null result overwrites the abort reason, so a
                                    // reason set earlier in the run is kept when error handling
                                    // returns nothing.
                                    _abbruchGrund = _abbruchGrundtmp ?? _abbruchGrund;
                                }
                            }
                            else
                            {
                                // This is the same handling as above, for a question found
                                // directly by the primary IDs.
                                AbbruchGruende? _abbruchGrundtmp = FehlermeldungBehandlung(_ftx, _t1, GetGliederungspunkt(_fragenKomplex, _ftx), ref _verarbeitungFortsetzen);

                                _abbruchGrund = _abbruchGrundtmp ?? _abbruchGrund;
                            }

                            // Risk input fields inside a relation carry the relation's add command
                            // as technical info.
                            if (IstRisikoEingabeFeld(_t1) && _relation != null)
                            {
                                // The value is stored as the technical info string exactly as the
                                // relation gives it.
                                _ftx.AddTechnischeInfo("addCommand", _relation.addCommand);
                            }

                            // Zusatzinfos für Frage eintragen
                            AddZusatzInfoFuerFrage(_ftx, _relation != null && _relation.RelationElement.Any() && IstRisikoEingabeFeld(_t1) ? _relation.textInput.id : _q.id, _t1.value.id, _item.id);

                            // This special treatment runs for every text question, whether new or
                            // existing.
                            SondereBehandlungFuerFrageText(_ftx);
                        }
                    }

                    // Frage vom Typ Zahl und Einheit
                    numberInput _n3 = _q != null ? _q.Items.First() as numberInput : null;

                    // Number handling runs after the text step for the same entry, but only when
                    // the question's first item is a number input. A bare selection or text input
                    // has no question here and skips it.
                    if (_n3 != null)
                    {
                        // A number input with at least one unit is handled as a number with unit,
                        // a period, or a date. Without units, it becomes a plain number question.
                        bool _zahlmiteinheit = _n3.unit != null && _n3.unit.Count >= 1;

                        // The IDs come from the number input's own id, so they can differ from the
                        // text IDs of the same entry.
                        string fachlicheID = GetFachlicheID(_relation, _q, _sourceCase, _aktuelleSelection, _n3.id);
                        string technischeID = GetTechnischeID(_q, fachlicheID, _aktuelleSelection);

                        if (_zahlmiteinheit)
                        {
                            // The flags below decide whether this question is paired with the
                            // following number questions and, if so, whether the pair is a period
                            // or a date.
                            bool _wirktiefrequenz = false;
                            bool _zeitraumlaenge = false;
                            string _fragennameinheit = "";
                            numberInput _n2 = null;
                            // Only a next question whose first item is a number input can be a
                            // partner.
                            if (_nextq != null && _nextq.Items.Any())
                            {
                                _n2 = _nextq.Items.First() as numberInput;
                            }

                            if (_n2 != null)
                            {
                                // A pair is a period when the question name contains "Zeitraum" or
                                // equals the listed therapy name. One epilepsy name is excluded.
                                if (!string.IsNullOrEmpty(_q.name))
                                {
                                    if (_q.name.Contains("Zeitraum") || _q.name == "ADS - Therapie Medikamentös Details")
                                    {
                                        if (_q.name != "Epilepsie_Zeitraum gutartige epileptisches Syndrom")
                                            _zeitraumlaenge = true;
                                    }
                                }

                                // Two number inputs form a pair when both ids contain "__" and
                                // share the text before the first "__". For example, "A__0" and
                                // "A__1" share "A".
                                if (_n2.id.Contains("__") && _n3.id.Contains("__") && _n2.id.Substring(0, _n2.id.IndexOf("__")) == _n3.id.Substring(0, _n3.id.IndexOf("__")))
                                {
                                    _wirktiefrequenz = true;
                                    // The unit names of the partners are joined with dots into one
                                    // combined unit label.
                                    _fragennameinheit = _n3.unit[0].name;
                                    _fragennameinheit = _fragennameinheit + "." + _n2.unit[0].name;
                                    question nextNextQ = null;
                                    // The question two places ahead is checked too. If its number
                                    // input has the same prefix, it joins the pair as a third
                                    // part.
                                    if (i < _sortierteelemente.Count - 2)
                                    {
                                        nextNextQ = _sortierteelemente[i + 2] as question;
                                        numberInput nextNextN = null;
                                        if (nextNextQ != null)
                                        {
                                            nextNextN = nextNextQ.Items.First() as numberInput;
                                        }

                                        if (nextNextN != null)
                                        {
                                            if (nextNextN.id.Contains("__") && _n3.id.Contains("__") && nextNextN.id.Substring(0, nextNextN.id.IndexOf("__")) == _n3.id.Substring(0, _n3.id.IndexOf("__")))
                                            {
                                                // The third part's first unit name is appended to
                                                // the combined label.
                                                _fragennameinheit = _fragennameinheit + "." + nextNextN.unit[0].name;

                                                // The third part is consumed as well. With partners
                                                // at 5 and 6 and the current index 4, the loop
                                                // continues at 7.
                                                i = i + 1;
                                            }
                                        }
                                    }
                                    // The direct partner is always consumed when a pair is found,
                                    // so it is not processed as a question of its own.
                                    i = i + 1;
                                }
                            }

                            // A single number with unit becomes a number-with-unit question,
                            // searched by technical ID in the whole risk check.
                            if (!_wirktiefrequenz)
                            {
                                BT_FrageZahlMitEinheit _ftn = null;

                                if (_risikopruefung != null)
                                {
                                    // The pre-request flag is passed through to the search.
                                    _ftn = SucheEinfacheFrage(_risikopruefung, technischeID, _istvorabanfrage) as BT_FrageZahlMitEinheit;
                                }
                                else
                                {
                                    _ftn = null;
                                }

                                if (_ftn == null)
                                {
                                    // This new field stops processing for the caller and sets the
                                    // new-input-fields reason.
                                    _verarbeitungFortsetzen = false;
                                    _abbruchGrund = AbbruchGruende.NeueEingabefelder;

                                    _ftn = new BT_FrageZahlMitEinheit();
                                    _ftn.FachlicheID = fachlicheID;
                                    _ftn.TechnischeID = technischeID;
                                    // Optional follows the same Item0 rule as for text inputs.
                                    _ftn.Optional = _n3.mandatory == mandatory.Item0 || _n3.error == numberInputError.Item0;
                                    _ftn.Text = _q.text.text1;
                                    _ftn.Erlaeuterung = _q.name;

                                    // At the top level (level 0), the question is mandatory
                                    // regardless of what the input says.
                                    if (gliederungsebene == 0)
                                    {
                                        _ftn.Optional = false;
                                    }

                                    _ftn.AddTechnischeInfo("keinUpdate", "true");

                                    // The answer is prefilled with the given number and the first
                                    // unit. A unit is present, because this branch requires at
                                    // least one.
                                    if (_antwortenFuellen)
                                    {
                                        BT_AntwortZahlMitEinheit _antwortn = new BT_AntwortZahlMitEinheit();
                                        
                                        if (_n3.value != null && !String.IsNullOrEmpty(_n3.value.value1))
                                        {
                                            // A missing or empty value leaves the number unset,
                                            // while a non-numeric value makes Convert.ToDecimal
                                            // throw.
                                            _antwortn.Zahl = Convert.ToDecimal(_n3.value.value1);
                                        }

                                        _antwortn.WertMitID = new BT_WertMitID();
                                        _antwortn.WertMitID.ID = _n3.unit[0].id;
                                        _antwortn.WertMitID.Wert = _n3.unit[0].name;

                                        _ftn.AntwortZahlMitEinheit = _antwortn;
                                    }

                                    _elementeverw.Add(_ftn);
                                }
                                else
                                {
                                    // An existing question that already has a unit answer is shown
                                    // read-only in nested levels, except for inputs with id "158"
                                    // or "36".
                                    if (FrageHatAntwort(_ftn) && _ftn.AntwortZahlMitEinheit.WertMitID != null && _ftn.AntwortZahlMitEinheit.WertMitID.Wert != null)
                                    {
                                        if (gliederungsebene > 0 && _n3.id != "158" && _n3.id != "36")
                                        {
                                            _ftn.AddTechnischeInfo("NurAnzeige", "true");
                                        }
                                    }

                                    // The text is refreshed from the service on every run.
                                    _ftn.Text = _q.text.text1;

                                    // Error handling for existing questions also runs only in
                                    // nested levels and not for those two ids.
                                    if (gliederungsebene > 0 && _n3.id != "158" && _n3.id != "36")
                                    {
                                        AbbruchGruende? _abbruchGrundtmp = FehlermeldungBehandlung(_ftn, _n3, GetGliederungspunkt(_fragenKomplex, _ftn), ref _verarbeitungFortsetzen);

                                        _abbruchGrund = _abbruchGrundtmp ?? _abbruchGrund;
                                    }
                                }

                                // The unit options are filled only when the list is empty, so the
                                // options of an existing question are kept. With units "kg" and
                                // "g" on a fresh question, two entries are added.
                                if (_ftn.WertMitID.Count == 0)
                                {
                                    foreach (unit _unit in _n3.unit)
                                    {
                                        BT_WertMitID _wert = new BT_WertMitID();
                                        _wert.Wert = _unit.name;
                                        _wert.ID = _unit.id;

                                        _ftn.WertMitID.Add(_wert);
                                    }
                                }

                                // The explanation is always replaced with the
                                // "FrageZahlMitEinheit" prefix plus the question name, even for
                                // new questions that already had one.
                                _ftn.Erlaeuterung = "FrageZahlMitEinheit " + _q.name;

                                // Questions whose text mentions body height or weight get
                                // "keinUpdate" as well. It is added only if missing, so new
                                // questions do not get it twice.
                                bool hatkeinupdate = _ftn.TechnischeInfo.Where(_info => _info.ID == "keinUpdate").Any();
                                if ((_ftn.Text.Contains("Körpergröße") || _ftn.Text.Contains("Gewicht")))
                                {
                                    if (!hatkeinupdate)
                                        _ftn.AddTechnischeInfo("keinUpdate", "true");
                                }

                                // The value id of the number input is passed as additional info
                                // together with the question and item ids.
                                AddZusatzInfoFuerFrage(_ftn, _q.id, _n3.value.id, _item.id);

                                SondereBehandlungFuerFrageText(_ftn);
                            }
                            else
                            {
                                // A pair becomes either a period (a period question plus a
                                // duration question) or a date question.
                                if (_zeitraumlaenge)
                                {
                                    BT_FrageZeitraum _ftdZeitraumFrame = null;

                                    // The technical ID is cut from one character before its last
                                    // "__". For example, "AB_12__0" becomes "AB_1". In this way
                                    // both parts of a pair share one key.
                                    technischeID = technischeID.Remove(technischeID.LastIndexOf("__") - 1);
                                    if (_risikopruefung != null)
                                    {
                                        // The period is searched in the risk check under the
                                        // shortened key.
                                        _ftdZeitraumFrame = SucheEinfacheFrage(_risikopruefung, technischeID, _istvorabanfrage) as BT_FrageZeitraum;
                                        if (_ftdZeitraumFrame == null)
                                        {
                                            // If nothing is found and no unit is named "MM", the
                                            // predecessor ID is tried: the number after the last
                                            // "_" is decreased by one, so "AB_12" becomes "AB_11".
                                            // That search passes false instead of the pre-request
                                            // flag.
                                            if (!_n3.unit.Any(u => u.name == "MM"))
                                            {
                                                string sub = technischeID.Substring(0, technischeID.LastIndexOf("_") + 1);
                                                int ID = Convert.ToInt32(technischeID.Substring(technischeID.LastIndexOf("_") + 1)) - 1;
                                                string subVorgaenger = sub + ID.ToString();
                                                _ftdZeitraumFrame = SucheEinfacheFrage(_risikopruefung, subVorgaenger, false) as BT_FrageZeitraum;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        _ftdZeitraumFrame = null;
                                    }

                                    // The period heading is the question text cut before "Beginn",
                                    // then before "Ende", then before "(Bitte geben Sie", with
                                    // line breaks removed. For example, "Behandlung Beginn (MM)"
                                    // becomes "Behandlung ".
                                    string zeitraumFragetext = _q.text.text1;
                                    if (zeitraumFragetext.Contains("Beginn"))
                                    {
                                        zeitraumFragetext = zeitraumFragetext.Remove(zeitraumFragetext.IndexOf("Beginn"));
                                    }
                                    if (zeitraumFragetext.Contains("Ende"))
                                    {
                                        zeitraumFragetext = zeitraumFragetext.Remove(zeitraumFragetext.IndexOf("Ende"));
                                    }
                                    if (zeitraumFragetext.Contains("(Bitte geben Sie"))
                                    {
                                        zeitraumFragetext = zeitraumFragetext.Remove(zeitraumFragetext.IndexOf("(Bitte geben Sie"));
                                    }
                                    zeitraumFragetext = zeitraumFragetext.Replace("\n", "");

                                    // A new period question is created under the shortened key.
                                    if (_ftdZeitraumFrame == null)
                                    {
                                        // Frage gibt es noch nicht

                                        _verarbeitungFortsetzen = false;
                                        // This sets the same stop reason as for every other new
                                        // field.
                                        _abbruchGrund = AbbruchGruende.NeueEingabefelder;

                                        _ftdZeitraumFrame = new BT_FrageZeitraum();
                                        _ftdZeitraumFrame.FachlicheID = fachlicheID;
                                        _ftdZeitraumFrame.TechnischeID = technischeID;
                                        _ftdZeitraumFrame.Optional = _n3.mandatory == mandatory.Item0 || _n3.error == numberInputError.Item0;
                                        _ftdZeitraumFrame.Text = zeitraumFragetext;
                                        _ftdZeitraumFrame.Erlaeuterung = _q.name;
                                        _ftdZeitraumFrame.AddTechnischeInfo("keinUpdate", "true");

                                        _elementeverw.Add(_ftdZeitraumFrame);
                                    }
                                    else
                                    {
                                        // An existing period only goes through error handling. It
                                        // is not marked read-only here.
                                        AbbruchGruende? _abbruchGrundtmp = FehlermeldungBehandlung(_ftdZeitraumFrame, _n3, GetGliederungspunkt(_fragenKomplex, _ftdZeitraumFrame), ref _verarbeitungFortsetzen);

                                        _abbruchGrund = _abbruchGrundtmp ?? _abbruchGrund;
                                    }
                                    _ftdZeitraumFrame.Erlaeuterung = _q.name;

                                    // Zusatzinfos für Frage eintragen
                                    AddZusatzInfoFuerFrage(_ftdZeitraumFrame, _q.id, _n3.value != null ? _n3.value.id : "", _item.id);

                                    // besondere behandlung für Risikofragen
                                    SondereBehandlungFuerFrageText(_ftdZeitraumFrame);

                                    BT_FrageZahlMitEinheit _ftnZahlMitEinheit = null;
                                    // The duration part gets the key with "___0" appended, so
                                    // "AB_1" becomes "AB_1___0" and stays apart from the period's
                                    // key.
                                    technischeID = technischeID + "___0"; // Hardcoden, da man verschiedene Zahlenangaben aufgrund der Eigenschaft technischeID.Remove auseinanderhalten muss

                                    if (_risikopruefung != null)
                                    {
                                        _ftnZahlMitEinheit = SucheEinfacheFrage(_risikopruefung, technischeID, _istvorabanfrage) as BT_FrageZahlMitEinheit;
                                    }
                                    else
                                    {
                                        _ftnZahlMitEinheit = null;
                                    }

                                    // The duration question is created or updated in the same way
                                    // as the single number with unit above.
                                    if (_ftnZahlMitEinheit == null)
                                    {
                                        // Frage gibt es noch nicht

                                        _verarbeitungFortsetzen = false;
                                        _abbruchGrund = AbbruchGruende.NeueEingabefelder;

                                        _ftnZahlMitEinheit = new BT_FrageZahlMitEinheit();
                                        _ftnZahlMitEinheit.FachlicheID = fachlicheID;
                                        _ftnZahlMitEinheit.TechnischeID = technischeID;
                                        _ftnZahlMitEinheit.Optional = _n3.mandatory == mandatory.Item0 || _n3.error == numberInputError.Item0;
                                        // A new duration question is titled "Dauer". Once it
                                        // exists, its text is replaced with the question text on
                                        // later runs.
                                        _ftnZahlMitEinheit.Text = "Dauer";
                                        _ftnZahlMitEinheit.Erlaeuterung = _q.name;

                                        // At the top level, the duration question is mandatory
                                        // regardless of the input.
                                        if (gliederungsebene == 0)
                                        {
                                            _ftnZahlMitEinheit.Optional = false;
                                        }

                                        _ftnZahlMitEinheit.AddTechnischeInfo("keinUpdate", "true");

                                        if (_antwortenFuellen)
                                        {
                                            BT_AntwortZahlMitEinheit _antwortn = new BT_AntwortZahlMitEinheit();

                                            if (_n3.value != null && !String.IsNullOrEmpty(_n3.value.value1))
                                            {
                                                _antwortn.Zahl = Convert.ToDecimal(_n3.value.value1);
                                            }

                                            _antwortn.WertMitID = new BT_WertMitID();
                                            _antwortn.WertMitID.ID = _n3.unit[0].id;
                                            _antwortn.WertMitID.Wert = _n3.unit[0].name;

                                            _ftnZahlMitEinheit.AntwortZahlMitEinheit = _antwortn;
                                        }

                                        _elementeverw.Add(_ftnZahlMitEinheit);
                                    }
                                    else
                                    {
                                        if (FrageHatAntwort(_ftnZahlMitEinheit) && _ftnZahlMitEinheit.AntwortZahlMitEinheit.WertMitID != null && _ftnZahlMitEinheit.AntwortZahlMitEinheit.WertMitID.Wert != null)
                                        {
                                            // Read-only marking and error handling for an existing
                                            // duration apply only in nested levels, without the id
                                            // exceptions used for single numbers.
                                            if (gliederungsebene > 0)
                                            {
                                                _ftnZahlMitEinheit.AddTechnischeInfo("NurAnzeige", "true");
                                            }
                                        }

                                        _ftnZahlMitEinheit.Text = _q.text.text1;

                                        if (gliederungsebene > 0)
                                        {
                                            AbbruchGruende? _abbruchGrundtmp = FehlermeldungBehandlung(_ftnZahlMitEinheit, _n3, GetGliederungspunkt(_fragenKomplex, _ftnZahlMitEinheit), ref _verarbeitungFortsetzen);

                                            _abbruchGrund = _abbruchGrundtmp ?? _abbruchGrund;
                                        }
                                    }

                                    // The unit options are filled once from the first number
                                    // input's units.
                                    if (_ftnZahlMitEinheit.WertMitID.Count == 0)
                                    {
                                        foreach (unit _unit in _n3.unit)
                                        {
                                            BT_WertMitID _wert = new BT_WertMitID();
                                            _wert.Wert = _unit.name;
                                            _wert.ID = _unit.id;

                                            _ftnZahlMitEinheit.WertMitID.Add(_wert);
                                        }
                                    }

                                    _ftnZahlMitEinheit.Erlaeuterung = "FrageZahlMitEinheit " + _q.name;

                                    // Zusatzinfos für Frage eintragen
                                    AddZusatzInfoFuerFrage(_ftnZahlMitEinheit, _q.id, _n3.value.id, _item.id);

                                    // besondere behandlung für Risikofragen
                                    SondereBehandlungFuerFrageText(_ftnZahlMitEinheit);
                                }

                                else
                                {
                                    // The date variant of a pair uses the same shortened key as
                                    // the period.
                                    BT_FrageDatum _ftd = null;

                                    // The key is cut one character before the last "__", exactly
                                    // as for the period.
                                    technischeID = technischeID.Remove(technischeID.LastIndexOf("__") - 1);
                                    if (_risikopruefung != null)
                                    {
                                        _ftd = SucheEinfacheFrage(_risikopruefung, technischeID, _istvorabanfrage) as BT_FrageDatum;
                                    }
                                    else
                                    {
                                        _ftd = null;
                                    }

                                    if (_ftd == null)
                                    {
                                        _verarbeitungFortsetzen = false;
                                        _abbruchGrund = AbbruchGruende.NeueEingabefelder;

                                        _ftd = new BT_FrageDatum();
                                        _ftd.FachlicheID = fachlicheID;
                                        _ftd.TechnischeID = technischeID;
                                        _ftd.Optional = _n3.mandatory == mandatory.Item0 || _n3.error == numberInputError.Item0;
                                        _ftd.Text = _q.text.text1;
                                        _ftd.Erlaeuterung = _q.name;
                                        _ftd.AddTechnischeInfo("keinUpdate", "true");
                                        _ftd.Text = _ftd.Text.Replace("\n", "");
                                        
                                        // The "MM.JJJJ" format is set only when no EfiTyp entry
                                        // exists yet.
                                        if(_ftd.LiefereTechnischeInfo("EfiTyp") == null)
                                        {
                                            _ftd.AddTechnischeInfo("EfiTyp", "MM.JJJJ");
                                        }

                                        // A date answer is built only when answers are filled and
                                        // both partner values are non-empty. The partner's value
                                        // is the first part of the date and this input's value is
                                        // the second.
                                        if (_antwortenFuellen && !string.IsNullOrEmpty(_n2.value.value1) && !string.IsNullOrEmpty(_n3.value.value1))
                                        {
                                            _ftd.AntwortDatum = new BT_AntwortDatum();
                                            string datum = _n2.value.value1 + "-";

                                            // Values below 10 get a leading zero. For example,
                                            // partner "2019" and value "3" give "2019-03-01", with
                                            // the day fixed at 01.
                                            if (Convert.ToInt32(_n3.value.value1) < 10)
                                            {
                                                datum = datum + "0";
                                            }

                                            datum = datum + _n3.value.value1 + "-01";

                                            _ftd.AntwortDatum.Datum = datum;
                                        }

                                        _elementeverw.Add(_ftd);
                                    }
                                    else
                                    {
                                        AbbruchGruende? _abbruchGrundtmp = FehlermeldungBehandlung(_ftd, _n3, GetGliederungspunkt(_fragenKomplex, _ftd), ref _verarbeitungFortsetzen);

                                        _abbruchGrund = _abbruchGrundtmp ?? _abbruchGrund;

                                        // Read-only marking for an existing date depends on the
                                        // current level and is done by
                                        // AddTechnischeInfoNurAnzeige.
                                        AddTechnischeInfoNurAnzeige(_ftd, gliederungsebene);
                                        _ftd.Text = _q.text.text1;
                                        _ftd.Text = _ftd.Text.Replace("\n", "");
                                        // This repeats the format check for an existing date, so
                                        // one found without EfiTyp gets "MM.JJJJ".
                                        if (_ftd.LiefereTechnischeInfo("EfiTyp") == null)
                                        {
                                            _ftd.AddTechnischeInfo("EfiTyp", "MM.JJJJ");
                                        }
                                    }

                                    _ftd.Erlaeuterung = _q.name;

                                    // Zusatzinfos für Frage eintragen
                                    AddZusatzInfoFuerFrage(_ftd, _q.id, _n3.value != null ? _n3.value.id : "", _item.id);

                                    // besondere behandlung für Risikofragen
                                    SondereBehandlungFuerFrageText(_ftd);
                                }
                            }
                        }
                        else    // das Else gibt es nur noch aufgrund der bedingung unter numberInput _n3 = ...
                        {
                            // A plain number without units checks whether the next question's
                            // number input shares its id prefix.
                            numberInput _nExt = null;
                            if (_nextq != null)
                            {
                                _nExt = _nextq.Items.First() as numberInput;
                            }
                            // If the prefix matches, the key is shortened in the same way as for
                            // pairs. The next question is not skipped here, so it is processed in
                            // its own iteration.
                            if (_nExt != null && _nExt.id.Contains("__") && _n3.id.Contains("__") && _nExt.id.Substring(0, _nExt.id.IndexOf("__")) == _n3.id.Substring(0, _n3.id.IndexOf("__")))
                            {
                                // Ermitteln der TechnischenID für spezielle Sonderfälle
                                technischeID = technischeID.Remove(technischeID.LastIndexOf("__") - 1);
                            }
                            BT_FrageZahl _ftz = null;

                            if (_risikopruefung != null)
                            {
                                // A plain number is searched by the (possibly shortened) technical
                                // ID.
                                _ftz = SucheEinfacheFrage(_risikopruefung, technischeID, _istvorabanfrage) as BT_FrageZahl;
                            }
                            else
                            {
                                _ftz = null;
                            }

                            if (_ftz == null)
                            {
                                // A new plain number stops processing for the caller.
                                _verarbeitungFortsetzen = false;
                                _abbruchGrund = AbbruchGruende.NeueEingabefelder;

                                _ftz = new BT_FrageZahl();
                                _ftz.FachlicheID = fachlicheID;
                                _ftz.TechnischeID = technischeID;
                                _ftz.Optional = _n3.mandatory == mandatory.Item0 || _n3.error == numberInputError.Item0;
                                _ftz.Text = _q.text.text1;
                                _ftz.Erlaeuterung = _q.name;
                                _ftz.AddTechnischeInfo("keinUpdate", "true");

                                // The question is added before its answer is set. The answer still
                                // appears on it, because the same object is modified afterwards.
                                _elementeverw.Add(_ftz);

                                if (_antwortenFuellen)
                                {
                                    _ftz.AntwortZahl = new BT_AntwortZahl();
                                    // The value is converted with Convert.ToDecimal. A null string
                                    // gives 0, while non-numeric text throws.
                                    _ftz.AntwortZahl.Zahl = Convert.ToDecimal(_n3.value.value1);
                                }
                            }
                            else
                            {
                                // An existing answered number is shown read-only in nested levels
                                // or when no outline points are created.
                                if (FrageHatAntwort(_ftz))
                                {
                                    if (gliederungsebene > 0 || !_gliederungspunktAnlegen)
                                    {
                                        _ftz.AddTechnischeInfo("NurAnzeige", "true");
                                    }
                                }

                                _ftz.Text = _q.text.text1;

                                // Error handling runs for every existing plain number, at any
                                // level.
                                AbbruchGruende? _abbruchGrundtmp = FehlermeldungBehandlung(_ftz, _n3, GetGliederungspunkt(_fragenKomplex, _ftz), ref _verarbeitungFortsetzen);

                                _abbruchGrund = _abbruchGrundtmp ?? _abbruchGrund;
                            }

                            // Zusatzinfos für Frage eintragen
                            AddZusatzInfoFuerFrage(_ftz, _q.id, _n3.value != null ? _n3.value.id : "", _item.id);

                            // besondere behandlung für Risikofragen
                            SondereBehandlungFuerFrageText(_ftz);
                        }
                    }
                        
                    

                    // freier Zugriff
                    dateInput _n2dat = _q != null ? _q.Items.First() as dateInput : null;

                    // A question whose first item is a date input is handled as a date, or as a
                    // period when units are given.
                    if (_n2dat != null)
                    {
                        string fachlicheID = GetFachlicheID(_relation, _q, _sourceCase, _aktuelleSelection, _n2dat.id);
                        string technischeID = GetTechnischeID(_q, fachlicheID, _aktuelleSelection);

                        // A date input with units becomes a period question plus a duration
                        // question, as for number pairs but without shortening the key.
                        if (_n2dat.unit != null && _n2dat.unit.Any())
                        {
                            BT_FrageZeitraum _ftd2 = null;

                            if (_risikopruefung != null)
                            {
                                _ftd2 = SucheEinfacheFrage(_risikopruefung, technischeID, _istvorabanfrage) as BT_FrageZeitraum;
                                if (_ftd2 == null)
                                {
                                    // The predecessor lookup matches the number branch: "AB_12"
                                    // falls back to "AB_11" when no unit named "MM" exists.
                                    if (!_n2dat.unit.Any(u => u.name == "MM"))
                                    {
                                        string sub = technischeID.Substring(0, technischeID.LastIndexOf("_") + 1);
                                        int ID = Convert.ToInt32(technischeID.Substring(technischeID.LastIndexOf("_") + 1)) - 1;
                                        string subVorgaenger = sub + ID.ToString();
                                        _ftd2 = SucheEinfacheFrage(_risikopruefung, subVorgaenger, false) as BT_FrageZeitraum;
                                    }
                                }
                            }
                            else
                            {
                                _ftd2 = null;
                            }

                            // The same text trimming as for number periods removes "Beginn",
                            // "Ende" and the instruction part.
                            string zeitraumFragetext = _q.text.text1;
                            if (zeitraumFragetext.Contains("Beginn"))
                            {
                                zeitraumFragetext = zeitraumFragetext.Remove(zeitraumFragetext.IndexOf("Beginn"));
                            }
                            if (zeitraumFragetext.Contains("Ende"))
                            {
                                zeitraumFragetext = zeitraumFragetext.Remove(zeitraumFragetext.IndexOf("Ende"));
                            }
                            if (zeitraumFragetext.Contains("(Bitte geben Sie"))
                            {
                                zeitraumFragetext = zeitraumFragetext.Remove(zeitraumFragetext.IndexOf("(Bitte geben Sie"));
                            }
                            zeitraumFragetext = zeitraumFragetext.Replace("\n", "");

                            // Fragetext des FrageZeitraum
                            if (_ftd2 == null)
                            {
                                // Frage gibt es noch nicht

                                _verarbeitungFortsetzen = false;
                                _abbruchGrund = AbbruchGruende.NeueEingabefelder;

                                _ftd2 = new BT_FrageZeitraum();
                                _ftd2.FachlicheID = fachlicheID;
                                _ftd2.TechnischeID = technischeID;
                                _ftd2.Optional = _n2dat.mandatory == mandatory.Item0 || _n2dat.error == dateInputError.Item0;
                                _ftd2.Text = zeitraumFragetext;
                                _ftd2.Erlaeuterung = _q.name;
                                _ftd2.AddTechnischeInfo("keinUpdate", "true");
                                // The "MM.JJJJ" format is set unconditionally on a new period from
                                // a date input.
                                _ftd2.AddTechnischeInfo("EfiTyp", "MM.JJJJ");
                                _elementeverw.Add(_ftd2);
                            }
                            else
                            {
                                // An existing period from a date input only goes through error
                                // handling.
                                AbbruchGruende? _abbruchGrundtmp = FehlermeldungBehandlung(_ftd2, _n2dat, GetGliederungspunkt(_fragenKomplex, _ftd2), ref _verarbeitungFortsetzen);

                                _abbruchGrund = _abbruchGrundtmp ?? _abbruchGrund;
                            }

                            // Zusatzinfos für Frage eintragen
                            AddZusatzInfoFuerFrage(_ftd2, _q.id, _n2dat.value != null ? _n2dat.value.id : "", _item.id);

                            // besondere behandlung für Risikofragen
                            SondereBehandlungFuerFrageText(_ftd2);

                            // Dauer als Zahl+Einheit für Hersteller
                            BT_FrageZahlMitEinheit _ftz2 = null;
                            // The duration key gets "___0" appended here too, so "AB_12" becomes
                            // "AB_12___0".
                            technischeID = technischeID + "___0"; // Hardcoden, da man verschiedene Zahlenangaben aufgrund der Eigenschaft technischeID.Remove auseinanderhalten muss

                            if (_risikopruefung != null)
                            {
                                _ftz2 = SucheEinfacheFrage(_risikopruefung, technischeID, _istvorabanfrage) as BT_FrageZahlMitEinheit;
                            }
                            else
                            {
                                _ftz2 = null;
                            }

                            if (_ftz2 == null)
                            {
                                _verarbeitungFortsetzen = false;
                                _abbruchGrund = AbbruchGruende.NeueEingabefelder;

                                _ftz2 = new BT_FrageZahlMitEinheit();
                                _ftz2.FachlicheID = fachlicheID;
                                _ftz2.TechnischeID = technischeID;
                                // Optional for the duration follows the date input's Item0 rule.
                                // Unlike number durations, it is not forced to mandatory at the
                                // top level.
                                _ftz2.Optional = _n2dat.mandatory == mandatory.Item0 || _n2dat.error == dateInputError.Item0;
                                _ftz2.Text = "Dauer";
                                _ftz2.Erlaeuterung = _q.name;
                                _ftz2.AddTechnischeInfo("keinUpdate", "true");

                                if (_antwortenFuellen)
                                {
                                    BT_AntwortZahlMitEinheit _antwortz2 = new BT_AntwortZahlMitEinheit();

                                    if (_n2dat.value != null && !String.IsNullOrEmpty(_n2dat.value.value1))
                                    {
                                        _antwortz2.Zahl = Convert.ToDecimal(_n2dat.value.value1);
                                    }

                                    _antwortz2.WertMitID = new BT_WertMitID();
                                    _antwortz2.WertMitID.ID = _n2dat.unit[0].id;
                                    _antwortz2.WertMitID.Wert = _n2dat.unit[0].name;

                                    _ftz2.AntwortZahlMitEinheit = _antwortz2;
                                }

                                _elementeverw.Add(_ftz2);
                            }
                            else
                            {
                                // An existing duration with a unit answer is shown read-only in
                                // nested levels only.
                                if (FrageHatAntwort(_ftz2) && _ftz2.AntwortZahlMitEinheit.WertMitID != null && _ftz2.AntwortZahlMitEinheit.WertMitID.Wert != null)
                                {
                                    if (gliederungsebene > 0)
                                    {
                                        _ftz2.AddTechnischeInfo("NurAnzeige", "true");
                                    }
                                }

                                _ftz2.Text = _q.text.text1;

                                if (gliederungsebene > 0)
                                {
                                    AbbruchGruende? _abbruchGrundtmp = FehlermeldungBehandlung(_ftz2, _n2dat, GetGliederungspunkt(_fragenKomplex, _ftz2), ref _verarbeitungFortsetzen);

                                    _abbruchGrund = _abbruchGrundtmp ?? _abbruchGrund;
                                }
                            }

                            // The unit options come from the date input's units and are filled
                            // only when the list is empty.
                            if (_ftz2.WertMitID.Count == 0)
                            {
                                foreach (unit _unit in _n2dat.unit)
                                {
                                    BT_WertMitID _wert = new BT_WertMitID();
                                    _wert.Wert = _unit.name;
                                    _wert.ID = _unit.id;

                                    _ftz2.WertMitID.Add(_wert);
                                }
                            }

                            _ftz2.Erlaeuterung = "FrageZahlMitEinheit " + _q.name;

                            // Zusatzinfos für Frage eintragen
                            AddZusatzInfoFuerFrage(_ftz2, _q.id, _n2dat.value.id, _item.id);

                            // besondere behandlung für Risikofragen
                            SondereBehandlungFuerFrageText(_ftz2);
                        }
                        else
                        {
                            // A date input without units becomes a single date question under its
                            // unshortened technical ID.
                            BT_FrageDatum _ftd3 = null;

                            if (_risikopruefung != null)
                            {
                                _ftd3 = SucheEinfacheFrage(_risikopruefung, technischeID, _istvorabanfrage) as BT_FrageDatum;
                            }
                            else
                            {
                                _ftd3 = null;
                            }

                            if (_ftd3 == null)
                            {
                                _verarbeitungFortsetzen = false;
                                _abbruchGrund = AbbruchGruende.NeueEingabefelder;

                                _ftd3 = new BT_FrageDatum();
                                _ftd3.FachlicheID = fachlicheID;
                                _ftd3.TechnischeID = technischeID;
                                _ftd3.Text = _q.text.text1;
                                _ftd3.Optional = _n2dat.mandatory == mandatory.Item0 || _n2dat.error == dateInputError.Item0;
                                _ftd3.Erlaeuterung = _q.name;
                                _ftd3.AddTechnischeInfo("keinUpdate", "true");
                                // The "MM.JJJJ" format is set directly on new date questions.
                                _ftd3.AddTechnischeInfo("EfiTyp", "MM.JJJJ");
                                _elementeverw.Add(_ftd3);
                            }
                            else
                            {
                                // An existing date is marked read-only according to the level,
                                // gets a refreshed text, and goes through error handling.
                                AddTechnischeInfoNurAnzeige(_ftd3, gliederungsebene);
                                _ftd3.Text = _q.text.text1;

                                AbbruchGruende? _abbruchGrundtmp = FehlermeldungBehandlung(_ftd3, _n2dat, GetGliederungspunkt(_fragenKomplex, _ftd3), ref _verarbeitungFortsetzen);

                                _abbruchGrund = _abbruchGrundtmp ?? _abbruchGrund;
                            }

                            // Zusatzinfos für Frage eintragen
                            AddZusatzInfoFuerFrage(_ftd3, _q.id, _n2dat.value != null ? _n2dat.value.id : "", _item.id);

                            // besondere behandlung für Risikofragen
                            SondereBehandlungFuerFrageText(_ftd3);
                        }
                    }

                    // Multiple Choice - Sonderbehandlungen
                    selection _s2 = _s ?? ((_q != null ? _q.Items.First() as selection : null));
                    // The selection is either the entry itself or the question's first item. It is
                    // handled only when it has at least one value.
                    if (_s2 != null && _s2.value.Any())
                    {
                        // As with text inputs, selections are skipped at this level whenever any
                        // relation element is present.
                        if (!_sortierteelemente.Any(sortierteelement => sortierteelement is relationElement))
                        {
                            // A value list is needed when any value is something other than "ja",
                            // "nein" or "unbekannt". Because the list is non-empty here, the count
                            // check always takes the first branch.
                            bool neueWerteliste = _s2.value.Count != 0 ? _s2.value.Where(_v => _v.value1 != "ja" && _v.value1 != "nein" && _v.value1 != "unbekannt").Any() : true;

                            // When all values are "ja", "nein" or "unbekannt", the rendering hint
                            // decides: Item3 gives a yes/no question, any other hint gives a value
                            // list.
                            if (!_s2.value.Where(_v => _v.value1 != "ja" && _v.value1 != "nein" && _v.value1 != "unbekannt").Any())
                            {
                                neueWerteliste = _s2.renderingHint != selectionRenderingHint.Item3;
                            }

                            if (_s != null)
                            {
                                if (_q == null)
                                {
                                    // A bare selection from a relation is wrapped into a question,
                                    // so its text, ids and order can be read.
                                    _q = GetQuestionAusRelation(_relation, _s2);
                                }
                            }

                            if (neueWerteliste)
                            {
                                // For a cotyID containing "115_A", the selection becomes the
                                // current selection. From then on it influences the IDs of later
                                // entries in this loop.
                                if (_q != null && _q.cotyID.Contains("115_A"))
                                {// ja/nein Frage+ggf. FreieEingabe
                                    _aktuelleSelection = _s2;

                                    BT_FrageText _ft1 = null;

                                    if (_risikopruefung != null)
                                    {
                                        // The related text question is searched under the catyID
                                        // without "_A", so "X_A" becomes "X". The value list is
                                        // handled only when that question exists and has no answer
                                        // yet.
                                        _ft1 = SucheEinfacheFrage(_risikopruefung, _q.catyID.Replace("_A", ""), false) as BT_FrageText;
                                    }
                                    else
                                    {
                                        _ft1 = null;
                                    }

                                    if (_s2.value.Count > 0 && _ft1 != null)
                                    {
                                        if (!FrageHatAntwort(_ft1))
                                        {
                                            string fachlicheID = GetFachlicheID(_relation, _q, _sourceCase, _aktuelleSelection, _s2.id);
                                            string technischeID = GetTechnischeID(_q, fachlicheID, _aktuelleSelection);

                                            BT_FrageWertelisteMitID _ftl = null;

                                            if (_risikopruefung != null)
                                            {
                                                // The value list is searched under IDs derived from
                                                // the selection id.
                                                _ftl = SucheEinfacheFrage(_risikopruefung, technischeID, _istvorabanfrage) as BT_FrageWertelisteMitID;
                                            }
                                            else
                                            {
                                                _ftl = null;
                                            }

                                            if (_ftl == null)
                                            {
                                                // A new value list stops processing, and the abort
                                                // reason is set both before and after its fields are
                                                // filled.
                                                _verarbeitungFortsetzen = false;
                                                _abbruchGrund = AbbruchGruende.NeueEingabefelder;

                                                _ftl = new BT_FrageWertelisteMitID();
                                                _ftl.FachlicheID = fachlicheID;
                                                _ftl.TechnischeID = technischeID;
                                                _ftl.Text = _q.text.text1;
                                                _ftl.Optional = _s2.mandatory == mandatory.Item0 || _s2.error == selectionError.Item0;
                                                _ftl.Erlaeuterung = _s2.name;
                                                _ftl.AddTechnischeInfo("keinUpdate", "true");

                                                _abbruchGrund = AbbruchGruende.NeueEingabefelder;

                                                // The new list always starts with a "<neue Eingabe>"
                                                // entry ahead of the service values.
                                                BT_WertMitID _wert = new BT_WertMitID();
                                                _wert.Wert = "<neue Eingabe>";
                                                _wert.ID = "999999";
                                                _ftl.WertMitID.Add(_wert);

                                                // bool wenn entweder unbekannt oder keine
                                                bool _unknownoderanonenthalten = false;

                                                foreach (value _value in _s2.value)
                                                {
                                                    BT_WertMitID _wert1 = new BT_WertMitID();

                                                    // Value ids longer than 255 characters are shortened
                                                    // while keeping the part from the last "[". For an
                                                    // id of 300 characters with "[" at 250, the
                                                    // 50-character tail is kept and the head is cut by
                                                    // 45 to 205, giving 255. Without "[", the ID is left
                                                    // unset.
                                                    if (_value.id.Length > 255)
                                                    {
                                                        // Sonderfall für doe APP (DB-Feldgröße muss auf 255 Zeichen beschränkt werden)

                                                        // z.B. Bluthochdruck Medikament Anzweifelung - "ID":"_||unknown[Arzneimittelwirkstoff=Bitte%20w%C3%A4hlen%20Sie%20das%20eingenommene%20Medikament%20aus%20der%20Liste%20aus!||Acid%2BStrong%2BMicroSyst]",

                                                        if (_value.id.Contains("["))
                                                        {
                                                            string neu = _value.id.Substring(_value.id.LastIndexOf("["));

                                                            string alt = _value.id.Substring(0, _value.id.LastIndexOf("["));
                                                            alt = alt.Substring(0, alt.Length - (_value.id.Length - 255));
                                                            _wert1.ID = alt + neu;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        _wert1.ID = _value.id;
                                                    }

                                                    // Value texts longer than 255 are shortened in the
                                                    // same way, taking the split position from the id's
                                                    // last "[". Without "[" in the id, the text is left
                                                    // unset.
                                                    if (_value.value1.Length > 255)
                                                    {
                                                        if (_value.id.Contains("["))
                                                        {
                                                            string neu = _value.value1.Substring(_value.id.LastIndexOf("["));

                                                            string alt = _value.value1.Substring(0, _value.id.LastIndexOf("["));
                                                            alt = alt.Substring(0, alt.Length - (_value.value1.Length - 255));
                                                            _wert1.Wert = alt + neu;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        _wert1.Wert = _value.value1;
                                                    }
                                                    _ftl.WertMitID.Add(_wert1);

                                                    // If any value ID is "unknown" or "none", the list
                                                    // is made mandatory after the loop.
                                                    if (_wert1.ID == "unknown" || _wert1.ID == "none")
                                                    {
                                                        _unknownoderanonenthalten = true;
                                                    }
                                                }

                                                // A multiple selection of Item0 allows more than one
                                                // answer.
                                                if (_s2.multiple == selectionMultiple.Item0)
                                                {
                                                    _ftl.MehrfachAntwortErlaubt = true;
                                                }
                                                if (_unknownoderanonenthalten)
                                                {
                                                    _ftl.Optional = false;
                                                }

                                                // The list is inserted before the current last
                                                // element of the target list. With three elements,
                                                // it goes to index 2.
                                                _elementeverw.Insert(_elementeverw.Count - 1, _ftl);
                                            }
                                            else
                                            {
                                                // An existing value list only goes through error
                                                // handling here, and its options are left unchanged.
                                                AbbruchGruende? _abbruchGrundtmp = FehlermeldungBehandlung(_ftl, _s2, GetGliederungspunkt(_fragenKomplex, _ftl), ref _verarbeitungFortsetzen);

                                                _abbruchGrund = _abbruchGrundtmp ?? _abbruchGrund;
                                            }
                                        }
                                    }
                                }
                                else if (_s2.value.Count > 0)
                                {
                                    // The question text serves as the heading of the value list
                                    // and of any free-text fallback.
                                    string _freitext = _q.text.text1;

                                    string fachlicheID = GetFachlicheID(_relation, _q, _sourceCase, _aktuelleSelection, _s2.id);
                                    string technischeID = GetTechnischeID(_q, fachlicheID, _aktuelleSelection);

                                    BT_FrageWertelisteMitID _fwlWlmID = null;

                                    if (_risikopruefung != null)
                                    {
                                        // This branch handles selections other than the "115_A"
                                        // kind, keyed by IDs derived from the selection id.
                                        _fwlWlmID = SucheEinfacheFrage(_risikopruefung, technischeID, _istvorabanfrage) as BT_FrageWertelisteMitID;
                                    }
                                    else
                                    {
                                        _fwlWlmID = null;
                                    }

                                    // Spezielle Checkbox-Wertelisten, die erhalten bleiben und nicht auf Freitexteingabe (Radiobutton) überarbeitet werden                                        
                                    if (_fwlWlmID == null && !_q.catyID.Contains("_44"))
                                    {
                                        // A new list is created only when none exists and the
                                        // catyID does not contain "_44". For "_44" without an
                                        // existing list, nothing is created.
                                        _verarbeitungFortsetzen = false;

                                        _fwlWlmID = new BT_FrageWertelisteMitID();
                                        _fwlWlmID.FachlicheID = fachlicheID;
                                        _fwlWlmID.TechnischeID = technischeID;
                                        _fwlWlmID.Text = _freitext;
                                        _fwlWlmID.Optional = _s2.mandatory == mandatory.Item0 || _s2.error == selectionError.Item0;
                                        _fwlWlmID.Erlaeuterung = _s2.name;
                                        _fwlWlmID.AddTechnischeInfo("keinUpdate", "true");

                                        _abbruchGrund = AbbruchGruende.NeueEingabefelder;

                                        foreach (value _value in _s2.value)
                                        {
                                            // For editable Item0, only values with non-empty text
                                            // become options. Otherwise every value does.
                                            if (_s2.editable == selectionEditable.Item0)    //Auswahl
                                            {
                                                if (_value.value1.Length > 0)
                                                {
                                                    BT_WertMitID _wert1 = new BT_WertMitID();
                                                    _wert1.Wert = _value.value1;
                                                    _wert1.ID = _value.id;
                                                    _fwlWlmID.WertMitID.Add(_wert1);
                                                }

                                            }
                                            else    //mehrfachauswahl
                                            {
                                                BT_WertMitID _wert1 = new BT_WertMitID();
                                                _wert1.Wert = _value.value1;
                                                _wert1.ID = _value.id;
                                                _fwlWlmID.WertMitID.Add(_wert1);
                                            }
                                        }

                                        // More than one answer is allowed for multiple selection
                                        // Item0, except when the technical ID contains "_900".
                                        if (_s2.multiple == selectionMultiple.Item0 && !technischeID.Contains("_900"))
                                        {
                                            _fwlWlmID.MehrfachAntwortErlaubt = true;
                                        }

                                        if (_antwortenFuellen)
                                        {
                                            // alle ausgewählen Antworten der checkliste einfüllen
                                            _fwlWlmID.AntwortWertelisteMitID = new BT_AntwortWertelisteMitID();
                                            // The answer list is created even when no value is
                                            // selected, so it is empty rather than null.
                                            _fwlWlmID.AntwortWertelisteMitID.WertMitID = new BT_List<BT_WertMitID>();

                                            // Values with selected Item0 become answers. In each
                                            // answer, Wert takes the value's id and ID takes its
                                            // text, the reverse of the option entries above.
                                            IEnumerable<value> _ausgewaehlt = _s2.value.Where(_v => _v.selected == valueSelected.Item0 /*ausgewählt*/);
                                            if (_ausgewaehlt.Any())
                                            {
                                                foreach (value _value in _ausgewaehlt)
                                                {
                                                    BT_WertMitID _wert1 = new BT_WertMitID();
                                                    _wert1.Wert = _value.id;
                                                    _wert1.ID = _value.value1;
                                                    _fwlWlmID.AntwortWertelisteMitID.WertMitID.Add(_wert1);
                                                }
                                            }
                                        }

                                        // For editable Item0, a list with options is added. If no
                                        // option has text, a free-text question under the same
                                        // technical ID is used instead.
                                        if (_s2.editable == selectionEditable.Item0)
                                        {
                                            if (_fwlWlmID.WertMitID.Count > 0)
                                            {
                                                _elementeverw.Add(_fwlWlmID);

                                                // The abort reason is set again after adding,
                                                // together with the earlier assignment.
                                                _abbruchGrund = AbbruchGruende.NeueEingabefelder;
                                            }
                                            else
                                            {
                                                BT_FrageText _ftx = null;
                                                if (_risikopruefung != null)
                                                {
                                                    // The free-text fallback is searched under the same
                                                    // key as the value list.
                                                    _ftx = SucheEinfacheFrage(_risikopruefung, technischeID, _istvorabanfrage) as BT_FrageText;
                                                }

                                                if (_ftx == null)
                                                {
                                                    _verarbeitungFortsetzen = false;
                                                    _abbruchGrund = AbbruchGruende.NeueEingabefelder;
                                                    _ftx = new BT_FrageText();
                                                    _ftx.FachlicheID = fachlicheID;
                                                    _ftx.TechnischeID = technischeID;
                                                    _ftx.Text = _freitext;
                                                    // The fallback's Optional depends only on mandatory,
                                                    // not on the error flag.
                                                    _ftx.Optional = _s2.mandatory == mandatory.Item0;
                                                    _ftx.Erlaeuterung = _q.name;
                                                    SondereBehandlungFuerFrageText(_fwlWlmID);
                                                    _elementeverw.Add(_ftx);
                                                }
                                                else
                                                {
                                                    // An existing fallback only gets its text refreshed.
                                                    _ftx.Text = _freitext;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Non-editable selections are always added as a value
                                            // list and stop processing.
                                            _verarbeitungFortsetzen = false;
                                            _abbruchGrund = AbbruchGruende.NeueEingabefelder;
                                            _elementeverw.Add(_fwlWlmID);
                                        }
                                    }
                                    else if (_fwlWlmID != null)
                                    {
                                        // An existing list is marked read-only by level, and its
                                        // options are rebuilt from the current service values.
                                        AddTechnischeInfoNurAnzeige(_fwlWlmID, gliederungsebene);
                                        // Starting from an empty list means stale options
                                        // disappear. Duplicates by text are skipped, so values
                                        // "a", "a", "b" give two options.
                                        _fwlWlmID.WertMitID = new BT_List<BT_WertMitID>();

                                        foreach (value _value in _s2.value)
                                        {
                                            if (_s2.editable == selectionEditable.Item0)
                                            {
                                                if (_value.value1.Length > 0)
                                                {
                                                    BT_WertMitID _wert1 = new BT_WertMitID();
                                                    _wert1.Wert = _value.value1;
                                                    _wert1.ID = _value.id;
                                                    BT_WertMitID _vorhandenerWert = _fwlWlmID.WertMitID.FirstOrDefault(_v => _v.Wert == _value.value1);
                                                    if (_vorhandenerWert == null)
                                                    {
                                                        _fwlWlmID.WertMitID.Add(_wert1);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                BT_WertMitID _wert1 = new BT_WertMitID();
                                                _wert1.Wert = _value.value1;
                                                _wert1.ID = _value.id;

                                                BT_WertMitID _vorhandenerWert = _fwlWlmID.WertMitID.FirstOrDefault(_v => _v.Wert == _value.value1);
                                                if (_vorhandenerWert == null)
                                                {
                                                    _fwlWlmID.WertMitID.Add(_wert1);
                                                }
                                            }
                                        }


                                        // The heading is refreshed before error handling checks
                                        // the existing list.
                                        _fwlWlmID.Text = _freitext;
                                        AbbruchGruende? _abbruchGrundtmp = FehlermeldungBehandlung(_fwlWlmID, _s2, GetGliederungspunkt(_fragenKomplex, _fwlWlmID), ref _verarbeitungFortsetzen);

                                        _abbruchGrund = _abbruchGrundtmp ?? _abbruchGrund;
                                    }
                                    // Zusatzinfos für Frage eintragen
                                    AddZusatzInfoFuerFrage(_fwlWlmID, _q.id, "", _item.id);

                                    // besondere behandlung für Risikofragen
                                    SondereBehandlungFuerFrageText(_fwlWlmID);
                                }
                            }
                            else
                            {
                                // Multiple Choice - allgemein
                                string _freitext = _q.text.text1;

                                // Selections that only offer "ja", "nein" or "unbekannt" with hint
                                // Item3 become a yes/no question.
                                string fachlicheID = GetFachlicheID(_relation, _q, _sourceCase, _aktuelleSelection, _s2.id);
                                string technischeID = GetTechnischeID(_q, fachlicheID, _aktuelleSelection);

                                BT_FrageJaNein _fjn = null;
                                if (_risikopruefung != null)
                                {
                                    _fjn = SucheEinfacheFrage(_risikopruefung, technischeID, _istvorabanfrage) as BT_FrageJaNein;
                                }
                                else
                                {
                                    _fjn = null;
                                }

                                if (_fjn == null)
                                {
                                    // A new yes/no question always stops processing, even when it
                                    // is a hidden mandatory question.
                                    _verarbeitungFortsetzen = false;
                                    _fjn = new BT_FrageJaNein();
                                    _fjn.FachlicheID = fachlicheID;
                                    _fjn.TechnischeID = technischeID;
                                    _fjn.Text = _freitext;
                                    _fjn.Optional = _s2.mandatory == mandatory.Item0 || _s2.error == selectionError.Item0;
                                    // The "(j/n)" marker is removed from the selection name for
                                    // the explanation.
                                    _fjn.Erlaeuterung = _s2.name.Replace("(j/n)", "");

                                    // The question's order is converted into the order number. A
                                    // null order gives 0.
                                    _fjn.Ordnungsnummer = Convert.ToInt32(_q.order);

                                    // Ordinary questions set the new-input-fields reason. A text
                                    // containing "FragePflichtfeld" is answered "yes" at once and
                                    // hidden, without setting the reason.
                                    if (!_fjn.Text.Contains("FragePflichtfeld"))
                                    {
                                        _abbruchGrund = AbbruchGruende.NeueEingabefelder;
                                    }
                                    else
                                    {
                                        _fjn.AntwortJaNein = new BT_AntwortJaNein();
                                        _fjn.AntwortJaNein.Entscheidung = true;
                                        _fjn.AddTechnischeInfo("Unsichtbar", "true");
                                    }

                                    // When answers are filled, a fresh answer replaces the preset
                                    // one. The decision is "ja" for the first selected value.
                                    // Without a selection, the new answer object keeps its initial
                                    // decision.
                                    if (_antwortenFuellen)
                                    {
                                        _fjn.AntwortJaNein = new BT_AntwortJaNein();

                                        value _value = _s2.value.Where(_v => _v.selected == valueSelected.Item0 /*ausgewählt*/).FirstOrDefault();
                                        if (_value != null)
                                        {
                                            _fjn.AntwortJaNein.Entscheidung = _value.value1 == "ja";
                                        }
                                    }

                                    // At the top level, the question is mandatory and gets
                                    // "keinUpdateBeiFalse". In nested levels, it gets
                                    // "keinUpdate".
                                    if (gliederungsebene == 0)
                                    {
                                        _fjn.AddTechnischeInfo("keinUpdateBeiFalse", "true");
                                        _fjn.Optional = false;
                                    }
                                    else
                                    {
                                        _fjn.AddTechnischeInfo("keinUpdate", "true");
                                    }

                                    _elementeverw.Add(_fjn);
                                }
                                else
                                {
                                    // An existing yes/no question is marked read-only by level,
                                    // and its text and order are refreshed.
                                    AddTechnischeInfoNurAnzeige(_fjn, gliederungsebene);
                                    _fjn.Text = _freitext;
                                    _fjn.Ordnungsnummer = Convert.ToInt32(_q.order);

                                    // Falls bei unkritischer Vorerlaeuterung (Antwort JA) gleich falsche Antwort (also NEIN) abgegeben wird,
                                    // dann soll eine aktualisierte Frage wegen FalscherAntwort kommen
                                    if (_fjn.AntwortJaNein != null && _fjn.AntwortJaNein.Entscheidung == true)
                                    {
                                        // When the stored answer is "yes", the
                                        // "keinUpdateBeiFalse" entry that LiefereTechnischeInfo
                                        // returns for key and value "true" has its value set to
                                        // "false".
                                        BT_WertMitID _keineUpdateWertUndId = _fjn.LiefereTechnischeInfo("keinUpdateBeiFalse", "true");
                                        if (_keineUpdateWertUndId != null)
                                        {
                                            _keineUpdateWertUndId.Wert = "false";
                                        }
                                    }


                                    // Error handling runs only when LiefereTechnischeInfo finds no
                                    // "keinUpdateBeiFalse" entry on the question.
                                    if (_fjn.LiefereTechnischeInfo("keinUpdateBeiFalse") == null)
                                    {
                                        AbbruchGruende? _abbruchGrundtmp = FehlermeldungBehandlung(_fjn, _s2, GetGliederungspunkt(_fragenKomplex, _fjn), ref _verarbeitungFortsetzen);

                                        _abbruchGrund = _abbruchGrundtmp ?? _abbruchGrund;
                                    }
                                }

                                // Zusatzinfos für Frage eintragen
                                AddZusatzInfoFuerFrage(_fjn, _q.id, "", _item.id);

                                // besondere behandlung für Risikofragen
                                SondereBehandlungFuerFrageText(_fjn);
                            }
                        }
                    }
                }

                // neuer Strukturfragenkomplex
                else if (_r != null)
                {
                    // A nested relation is processed by a recursive call that builds its own
                    // outline point from that relation.
                    if (_g != null)
                    {
                        // Relation ist Gruppe bzw. Absatz

                        List<BT_Element> _l1 = _g.Element;
                        // With an outline point, the same local list is passed by ref as both the
                        // element list and the insertion list. An assignment to either inside the
                        // call therefore changes both, and the current level is passed on.
                        VerarbeiteGruppeWS(_risikopruefung, _fragenKomplex, _sourceCase, _gliederungspunktAnlegen, _item, _r, null, _einfacheFrage, ref _l1,
                            ref _verarbeitungFortsetzen, ref _l1, ref _einfuegePos, ref _abbruchGrund, _antwortenFuellen, _istvorabanfrage, gliederungsebene);
                    }
                    else
                    {
                        // Without an outline point, the call gets the top-level list, an empty
                        // insertion list, and level 0 by default.
                        List<BT_Element> _l2 = null;
                        // The caller's element list is passed by ref, so an outline point the
                        // nested call creates there changes the caller's variable as well.
                        VerarbeiteGruppeWS(_risikopruefung, _fragenKomplex, _sourceCase, _gliederungspunktAnlegen, _item, _r, null, _einfacheFrage, ref _elemente,
                            ref _verarbeitungFortsetzen, ref _l2, ref _einfuegePos, ref _abbruchGrund, _antwortenFuellen, _istvorabanfrage);
                    }
                }   // if ( _r != null)

                else if (_re != null)
                {
                    // A relation element is processed by a recursive call with the current
                    // relation and this element, so its heading and questions come from the
                    // element.
                    if (_g != null)
                    {
                        List<BT_Element> _l1 = _g.Element;

                        // Its content goes into the current outline point's children, through the
                        // same by-ref aliasing as for relations.
                        VerarbeiteGruppeWS(_risikopruefung, _fragenKomplex, _sourceCase, _gliederungspunktAnlegen, _item, _relation, _re, _einfacheFrage, ref _l1,
                            ref _verarbeitungFortsetzen, ref _l1, ref _einfuegePos, ref _abbruchGrund, _antwortenFuellen, _istvorabanfrage, gliederungsebene);

                        // If the entries that follow are the text input and then another relation
                        // element, the outline point is switched to the one found for that
                        // element's value. With S, T, E1, T, E2 at E1, the point becomes the one
                        // for E2.
                        if (i + 1 < _sortierteelemente.Count && _sortierteelemente[i + 1] is textInput &&
                            i + 2 < _sortierteelemente.Count && _sortierteelemente[i + 2] is relationElement)
                        {
                            // Here the pre-request flag is passed as the third argument to the
                            // search. If the search returns null, the next element goes to the
                            // branch without an outline point.
                            _g = SucheGliederungspunkt(_risikopruefung, (_sortierteelemente[i + 2] as relationElement).value, _istvorabanfrage);
                        }
                    }
                    else
                    {
                        // Without an outline point, the element's content goes into the top-level
                        // list with level 0.
                        List<BT_Element> _l2 = null;

                        // The top-level list is passed by ref, so a new list created in the nested
                        // call replaces the caller's list.
                        VerarbeiteGruppeWS(_risikopruefung, _fragenKomplex, _sourceCase, _gliederungspunktAnlegen, _item, _relation, _re, _einfacheFrage, ref _elemente,
                            ref _verarbeitungFortsetzen, ref _l2, ref _einfuegePos, ref _abbruchGrund, _antwortenFuellen, _istvorabanfrage);
                    }

                }   // if ( _re != null)

            }   // for (int i = 0; i < _sortierteelemente.Count; i++)
        }
    }   // public class BT_BLAntragLeben : BT_BLAntrag, IDisposable
}   // namespace SYRIVO.Net.BL.AntragLeben
