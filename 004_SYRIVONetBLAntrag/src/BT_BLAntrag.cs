/*
 * Searches and annotates a nested questionnaire tree: each BT_Fragenkomplex holds a list of
 * BT_Element, where a BT_Gliederungspunkt nests a further element list and a BT_KomplexeFrage
 * holds a flat list of BT_EinfacheFrage. Many lookups walk a list in the same order. They check
 * its direct simple questions first, then descend into each Gliederungspunkt in list order, then
 * check the inner questions of its complex questions, and return the first hit. Questions are
 * marked with technical info entries such as "letzteAktualisierung", "erstmaligAngelegt" and
 * "Sperren". The Loeschen methods find the entries to remove through the matching Suche methods,
 * so both sides apply the same traversal rules. FrageHatAntwort decides whether a question counts
 * as answered, and both the completeness check and the answer-based searches use it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Zendelio.Leben;
//
//	BT_BLAntrag
//
//	Enthält Funktionalitäten für Anträge
//	allgemeiner Art.
//
namespace SYRIVO.Net.BL.Antrag
{
    /// <summary>
    /// The constructors are protected, so only subclasses create instances. No method here reads
    /// instance state: every method works only on the trees passed to it, and many are static, so
    /// calls need no particular order beyond the flag pairs described below.
    /// </summary>
    public class BT_BLAntrag : BT_Basis
    {
        protected BT_BLAntrag()
        {
        }

        /// <summary>
        /// Hands the transaction data on to BT_Basis; none of the methods in this class read it.
        /// </summary>
        protected BT_BLAntrag(BT_Geschaeftsvorgang _daten)
            : base(_daten)
        {
        }

        /// <summary>
        /// Returns the first complex, in list order, whose ArtID equals _art under the == of the
        /// enum type, or null when none matches; an empty list gives null.
        /// </summary>
        public BT_Fragenkomplex SucheFragenkomplex(List<BT_Fragenkomplex> _risikofragen,
                                            BT_EnumFragenkomplexArtBasis _art)
        {
            IEnumerable<BT_Fragenkomplex> fragenkomplexListe = _risikofragen.Where(_f => _f.ArtID == _art);

            if (fragenkomplexListe != null && fragenkomplexListe.Count() > 0)
            {
                return fragenkomplexListe.First();
            }

            return null;
        }

        /// <summary>
        /// Compares the kinds by the string form of Wert instead of by ArtID equality, so two enum
        /// objects with the same Wert match here. The name test is a substring test: _bezeichnung
        /// "Risiko" also picks a complex named "Gesundheit und Risiko".
        /// </summary>
        public BT_Fragenkomplex SucheFragenkomplex(List<BT_Fragenkomplex> _risikofragen,
                                            BT_EnumFragenkomplexArtBasis _art,
                                            string _bezeichnung)
        {
            // Bezeichnung is tested for null before Contains, so complexes without a name are
            // skipped instead of causing an exception.
            IEnumerable<BT_Fragenkomplex> fragenkomplexListe = _risikofragen.Where(_f => _f.ArtID.Wert.ToString() == _art.Wert.ToString() && 
                _f.Bezeichnung != null && _f.Bezeichnung.Contains(_bezeichnung));

            if (fragenkomplexListe != null && fragenkomplexListe.Count() > 0)
            {
                return fragenkomplexListe.First();
            }

            return null;
        }

        /// <summary>
        /// Walks the complexes in order and returns the first Gliederungspunkt found by the
        /// recursive overload, or null. The _vorabanfrage flag is passed down unchanged, so it also
        /// changes which points qualify inside each complex.
        /// </summary>
        public BT_Gliederungspunkt SucheGliederungspunktMitOkOhneWeitereAnlegen(List<BT_Fragenkomplex> _risikofragen, bool _vorabanfrage = false)
        {
            foreach (BT_Fragenkomplex fragenKomplex in _risikofragen)
            {
                // Without _vorabanfrage a complex is skipped only when both rules hold: ArtID is
                // Sonstige and the name is exactly "Gesundheit und Risiko". A Sonstige complex
                // with any other name is still searched.
                if (_vorabanfrage || !(fragenKomplex.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige &&
                    fragenKomplex.Bezeichnung == "Gesundheit und Risiko"))
                {
                    BT_Gliederungspunkt gp = SucheGliederungspunktMitOkOhneWeitereAnlegen(fragenKomplex.Element, _vorabanfrage);
                    if (gp != null)
                        return gp;
                }
            }

            return null;
        }

        /// <summary>
        /// A point qualifies when four rules hold. It has a technical info with ID "OKButton". Its
        /// Text is not "Zweck der Risiko-Versicherung". None of its direct children is a simple
        /// question whose Erlaeuterung contains "weitereAnlegen " with the trailing space. And it
        /// passes the _vorabanfrage size rule below. Only direct children of _elementListe are
        /// tested before any descent.
        /// </summary>
        protected BT_Gliederungspunkt SucheGliederungspunktMitOkOhneWeitereAnlegen(List<BT_Element> _elementListe, bool _vorabanfrage)
        {
            for (int i = 0; i < _elementListe.Count; i++)
            {
                BT_Element element = _elementListe[i];
                if (element is BT_Gliederungspunkt)
                {
                    BT_Gliederungspunkt gp = element as BT_Gliederungspunkt;
                    if (gp.TechnischeInfo.Where(_t => _t.ID == "OKButton").Any() && gp.Text != "Zweck der Risiko-Versicherung")
                    {
                        // Only the point's own direct children are checked for the "weitereAnlegen
                        // " marker. A marked question nested in a sub-point does not disqualify
                        // the outer point.
                        if (!gp.Element.Where(_e => _e is BT_EinfacheFrage && (_e as BT_EinfacheFrage).Erlaeuterung != null && (_e as BT_EinfacheFrage).Erlaeuterung.Contains("weitereAnlegen ")).Any())
                        {
                            // Without _vorabanfrage the size rule always passes. With it, the
                            // point needs more than one child, or exactly one child that is a
                            // non-optional simple question. For example, a point with one optional
                            // question, or with no children, is rejected in that mode.
                            if (!_vorabanfrage || gp.Element.Count > 1 ||
                                (_vorabanfrage && gp.Element.Count == 1 && gp.Element[0] is BT_EinfacheFrage && 
                                ((gp.Element[0] as BT_EinfacheFrage).Optional == false)))
                                return gp;
                        }
                    }
                }
            }

            // The descent starts only after no direct child qualified. A qualifying point at this
            // level therefore wins over a deeper one that sits in an earlier sibling.
            IEnumerable<BT_Element> gpElementListe = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            if (gpElementListe != null)
            {
                foreach (BT_Gliederungspunkt gp in gpElementListe)
                {
                    // Recursion is depth-first per sibling: the whole subtree of the first
                    // Gliederungspunkt is searched before the second sibling is looked at.
                    BT_Gliederungspunkt teilgp = SucheGliederungspunktMitOkOhneWeitereAnlegen(gp.Element, _vorabanfrage);
                    if (teilgp != null)
                        return teilgp;
                }
            }

            return null;
        }

        /// <summary>
        /// Linear scan that returns the first question where both ids match exactly. Null entries
        /// in the list are skipped rather than dereferenced.
        /// </summary>
        protected BT_EinfacheFrage SucheEinfacheFrageAusEinfachenFragen(List<BT_EinfacheFrage> _elementListe, string _fachlicheId, string _technischeId)
        {
            foreach (BT_EinfacheFrage einfacheFrage in _elementListe)
            {
                if (einfacheFrage != null && einfacheFrage.FachlicheID == _fachlicheId &&
                    einfacheFrage.TechnischeID == _technischeId)
                {
                    return einfacheFrage;
                }
            }

            return null;
        }

        /// <summary>
        /// Looks only at the complex's direct children, with no recursion, and returns the first
        /// Gliederungspunkt in list order or null.
        /// </summary>
        protected BT_Gliederungspunkt SucheGliederungspunkt(BT_Fragenkomplex _fragenkomplex)
        {
            IEnumerable<BT_Element> gpElementListe = _fragenkomplex.Element.Where(_e => _e is BT_Gliederungspunkt);
            if (gpElementListe != null && gpElementListe.Any())
            {
                return gpElementListe.First() as BT_Gliederungspunkt;
            }

            return null;
        }

        /// <summary>
        /// Splits a level into base elements: every Gliederungspunkt, and every BT_Frage whose
        /// Bedingung is null or is not one of BT_Abhaengigkeit, BT_Und, BT_Oder or BT_Nicht.
        /// Elements of other types are left out. Nested lists are not visited.
        /// </summary>
        protected List<BT_Element> SucheBasisElemente(List<BT_Element> _elementListe)
        {
            List<BT_Element> basisElementListe = new List<BT_Element>();
            foreach (BT_Element element in _elementListe)
            {
                if (element is BT_Gliederungspunkt)
                {
                    basisElementListe.Add(element);
                }
                // This is a separate if rather than else-if, so an element is tested against both
                // types.
                if (element is BT_Frage)
                {
                    BT_Bedingung bedingung = (element as BT_Frage).Bedingung;
                    if (bedingung != null)
                    {
                        // Any other Bedingung subtype counts as a base condition. Only these four
                        // types make a question dependent, and SucheAbhaengigeElemente uses the
                        // same four, so every question on the level ends up in exactly one of the
                        // two result lists.
                        if (!(bedingung is BT_Abhaengigkeit) && !(bedingung is BT_Und) && 
                            !(bedingung is BT_Oder) && !(bedingung is BT_Nicht))
                        {
                            basisElementListe.Add(element);
                        }
                    }
                    else
                    {
                        basisElementListe.Add(element);
                    }
                }
            }

            return basisElementListe;
        }

        /// <summary>
        /// Complement of SucheBasisElemente for questions only: it keeps a BT_Frage whose Bedingung
        /// is one of the four dependency types. Gliederungspunkte are never returned, and questions
        /// without a Bedingung count as base questions.
        /// </summary>
        protected List<BT_Element> SucheAbhaengigeElemente(List<BT_Element> _elementListe)
        {
            List<BT_Element> abhaengigeElementListe = new List<BT_Element>();
            foreach (BT_Element element in _elementListe)
            {
                if (element is BT_Frage)
                {
                    BT_Bedingung bedingung = (element as BT_Frage).Bedingung;
                    if (bedingung != null)
                    {
                        if (bedingung is BT_Abhaengigkeit || bedingung is BT_Und || 
                            bedingung is BT_Oder || bedingung is BT_Nicht)
                        {
                            abhaengigeElementListe.Add(element);
                        }
                    }
                }
            }

            return abhaengigeElementListe;
        }

        /// <summary>
        /// Applies the same base rule as SucheBasisElemente to the inner questions of one complex
        /// question. A question with no Bedingung, or with a Bedingung outside the four dependency
        /// types, is kept.
        /// </summary>
        protected List<BT_EinfacheFrage> SucheBasisFragen(BT_KomplexeFrage _komplexeFrage)
        {
            List<BT_EinfacheFrage> basisEinfacheFrageListe = new List<BT_EinfacheFrage>();
            foreach (BT_EinfacheFrage frage in _komplexeFrage.EinfacheFrage)
            {
                BT_Bedingung bedingung = frage.Bedingung;
                if (bedingung != null)
                {
                    if (!(bedingung is BT_Abhaengigkeit) && !(bedingung is BT_Und) && 
                        !(bedingung is BT_Oder) && !(bedingung is BT_Nicht))
                    {
                        basisEinfacheFrageListe.Add(frage);
                    }
                }
                else
                {
                    basisEinfacheFrageListe.Add(frage);
                }
            }

            return basisEinfacheFrageListe;
        }

        /// <summary>
        /// A null Text leaves _textListe as an empty list rather than null. Empty segments, for
        /// example from "\n\n", are dropped, and a trailing "\n" adds nothing. Example: "Frage 1
        /// ?\n\nWeiter  text" gives ["Frage 1?", "Weiter text"].
        /// </summary>
        public void ZerlegeFragetext(out List<string> _textListe, BT_EinfacheFrage _frage)
        {
            string text = _frage.Text;
            _textListe = new List<string>();
            if (_frage.Text != null)
            {
                
                // Teiltext herausschneiden
                while (text.Contains("\n"))
                {
                    // Each pass cuts off the part before the first "\n" and keeps the rest after
                    // it, so the loop ends once no separator is left. A "\r" before the "\n" stays
                    // in the segment.
                    string teilText = text.Substring(0, text.IndexOf("\n"));
                    text = text.Substring(text.IndexOf("\n") + 1);
                    if (teilText.Length > 0)
                    {
                        // Replace runs one pass over non-overlapping pairs, so four spaces shrink
                        // to two, not one. The " ?" rule runs after it, so "a  ?" first becomes "a
                        // ?" and then "a?".
                        teilText = teilText.Replace("  ", " ");
                        teilText = teilText.Replace(" ?", "?");
                        _textListe.Add(teilText);
                    }
                }

                // The last segment has no "\n" after it and is handled here with the same cleanup.
                if (text.Length > 0)
                {
                    text = text.Replace("  ", " ");
                    text = text.Replace(" ?", "?");
                    _textListe.Add(text);
                }
            }
        }

        /// <summary>
        /// Splits a leading number off at the first ". ". For example, "3. Rauchen Sie?" gives
        /// _nummer "3" and _text "Rauchen Sie?". Without ". ", _nummer is "" and _text is the full
        /// Text. Unlike the other overload, Text must not be null here, because Contains is called
        /// on it directly.
        /// </summary>
        public void ZerlegeFragetext(ref string _nummer, ref string _text, BT_EinfacheFrage _frage)
        {
            _nummer = "";
            _text = _frage.Text;
            if (_text.Contains(". "))
            {
                _nummer = _text;
                _nummer = _nummer.Substring(0, _nummer.IndexOf(". "));
                // Removes the number and the two separator characters, so the text starts right
                // after ". ". Only the first occurrence splits: "1. a. b" gives "1" and "a. b".
                _text = _text.Remove(0, _text.IndexOf(". ") + 2);
            }
        }

        /// <summary>
        /// Collects every simple question whose "letzteAktualisierung" info has the value "true",
        /// including questions inside complex questions and nested points. Sub-points carrying a
        /// "Loeschen" info are not entered. _gliederungspunkt is filled only while it is still
        /// null, so callers pass null to learn where the flagged questions sit.
        /// </summary>
        public List<BT_EinfacheFrage> SucheLetzteAktualisierteFragen(List<BT_Element> _elementListe,
                                                                     ref BT_Gliederungspunkt _gliederungspunkt)
        {
            List<BT_EinfacheFrage> fragenListe = new List<BT_EinfacheFrage>();
            foreach (BT_Element element in _elementListe)
            {
                if (element != null)
                {
                    // Only the value "true" counts here, while
                    // SucheLetzteAktualisierteGliederungspunkt accepts the info with any value.
                    BT_WertMitID wert = element.LiefereTechnischeInfo("letzteAktualisierung");
                    if (wert != null && wert.Wert == "true" && element is BT_EinfacheFrage)
                    {
                        fragenListe.Add(element as BT_EinfacheFrage);
                    }
                    else if (element is BT_Gliederungspunkt && element.LiefereTechnischeInfo("Loeschen") == null)
                    {
                        // The recursion runs before the assignment below. In a point A that holds
                        // a point B with a flagged question, the inner call sets B first, and A
                        // then sees a non-null value and leaves it. The result is the innermost
                        // point of the first subtree that has hits.
                        List<BT_EinfacheFrage> teilListe = SucheLetzteAktualisierteFragen((element as BT_Gliederungspunkt).Element, ref _gliederungspunkt);
                        fragenListe.AddRange(teilListe);
                        if (_gliederungspunkt == null && teilListe.Count > 0)
                        {
                            _gliederungspunkt = element as BT_Gliederungspunkt;
                        }
                    }
                    else if (element is BT_KomplexeFrage)
                    {
                        foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                        {
                            wert = frage.LiefereTechnischeInfo("letzteAktualisierung");
                            if (wert != null && wert.Wert == "true")
                            {
                                fragenListe.Add(frage);
                            }
                        }
                    }
                }
            }

            return fragenListe;
        }

        /// <summary>
        /// Pre-order search. It returns the first point, not marked "Loeschen", that has a direct
        /// child carrying any "letzteAktualisierung" info, whatever its value. Only after that does
        /// it look at the point's sub-points. An outer point therefore wins over an inner one,
        /// unlike the innermost result of SucheLetzteAktualisierteFragen.
        /// </summary>
        public BT_Gliederungspunkt SucheLetzteAktualisierteGliederungspunkt(List<BT_Element> _elementListe)
        {
            foreach (BT_Gliederungspunkt gp in _elementListe.OfType<BT_Gliederungspunkt>())
            {
                // A point marked "Loeschen" is not itself returned, but its sub-points are still
                // searched below.
                if (gp.LiefereTechnischeInfo("Loeschen") == null)
                {
                    if (gp.Element.Any(e => e.LiefereTechnischeInfo("letzteAktualisierung") != null))
                        return gp;
                }
                // The sub-point check also runs when this point has flagged children that are not
                // direct. Because it sits after the return above, it only decides the descent when
                // this point did not qualify.
                if (gp.Element.OfType<BT_Gliederungspunkt>().Any())
                {
                    BT_Gliederungspunkt teilgp = SucheLetzteAktualisierteGliederungspunkt(gp.Element);
                    if (teilgp != null)
                        return teilgp;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes the "letzteAktualisierung" info from every simple question whose value is
        /// "true", at any depth and inside complex questions. Unlike
        /// SucheLetzteAktualisierteFragen, it also enters points marked "Loeschen".
        /// </summary>
        public void LoescheAktualisiertKennzeichen(ref BT_List<BT_Element> _elementListe)
        {
            foreach (BT_Element element in _elementListe)
            {
                if (element != null)
                {
                    // A simple question whose info holds another value keeps it. It then falls
                    // through the else-if chain without effect, because it is neither a point nor
                    // a complex question.
                    BT_WertMitID wert = element.LiefereTechnischeInfo("letzteAktualisierung");
                    if (wert != null && wert.Wert == "true" && element is BT_EinfacheFrage)
                    {
                        element.RemoveTechnischeInfo("letzteAktualisierung");
                    }
                    else if (element is BT_Gliederungspunkt)
                    {
                        // The nested list is copied into a local because a property cannot be
                        // passed by ref. The entries are removed on the elements themselves, so
                        // reassigning the local would not change the point.
                        BT_List<BT_Element> liste = (element as BT_Gliederungspunkt).Element;
                        LoescheAktualisiertKennzeichen(ref liste);
                    }
                    else if (element is BT_KomplexeFrage)
                    {
                        foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                        {
                            wert = frage.LiefereTechnischeInfo("letzteAktualisierung");
                            if (wert != null && wert.Wert == "true")
                            {
                                frage.RemoveTechnischeInfo("letzteAktualisierung");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as SucheLetzteAktualisierteFragen but for the "erstmaligAngelegt" info with
        /// value "true". Here points marked "Loeschen" are entered too. The innermost point of the
        /// first subtree with hits ends up in _gliederungspunkt, and only while it was null at
        /// entry.
        /// </summary>
        public List<BT_EinfacheFrage> SucheLetzteAngelegteFragen(List<BT_Element> _elementListe,
                                                                         ref BT_Gliederungspunkt _gliederungspunkt)
        {
            List<BT_EinfacheFrage> fragenListe = new List<BT_EinfacheFrage>();
            foreach (BT_Element element in _elementListe)
            {
                if (element != null)
                {
                    BT_WertMitID wert = element.LiefereTechnischeInfo("erstmaligAngelegt");
                    if (wert != null && wert.Wert == "true" && element is BT_EinfacheFrage)
                    {
                        fragenListe.Add(element as BT_EinfacheFrage);
                    }
                    else if (element is BT_Gliederungspunkt)
                    {
                        // Recursion before the null check makes the deepest point with hits win,
                        // as in SucheLetzteAktualisierteFragen.
                        List<BT_EinfacheFrage> teilListe = SucheLetzteAngelegteFragen((element as BT_Gliederungspunkt).Element, ref _gliederungspunkt);
                        fragenListe.AddRange(teilListe);
                        if (_gliederungspunkt == null && teilListe.Count > 0)
                        {
                            _gliederungspunkt = element as BT_Gliederungspunkt;
                        }
                    }
                    else if (element is BT_KomplexeFrage)
                    {
                        foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                        {
                            wert = frage.LiefereTechnischeInfo("erstmaligAngelegt");
                            if (wert != null && wert.Wert == "true")
                            {
                                fragenListe.Add(frage);
                            }
                        }
                    }
                }
            }

            return fragenListe;
        }

        /// <summary>
        /// Removes "letzteAktualisierung" from the questions that SucheLetzteAktualisierteFragen
        /// finds, complex by complex. Questions under points marked "Loeschen" are not found there
        /// and so keep their entries. LoescheAktualisiertKennzeichen reaches those too.
        /// </summary>
        public void LoeschenAktualisiertKennzeichen(ref List<BT_Fragenkomplex> _fragenKomplexListe)
        {
            foreach (BT_Fragenkomplex fragenKomplex in _fragenKomplexListe)
            {
                BT_Gliederungspunkt aktualisierterGp = null;
                // A fresh point variable is used per complex only because the search needs a ref
                // argument. The found point is not used.
                foreach (BT_EinfacheFrage frage in SucheLetzteAktualisierteFragen(fragenKomplex.Element,
                                                                                  ref aktualisierterGp))
                {
                    // The entry is looked up again on each question before it is removed, and only
                    // that one returned entry is removed from TechnischeInfo.
                    BT_WertMitID wert = frage.LiefereTechnischeInfo("letzteAktualisierung");
                    if (wert != null)
                    {
                        frage.TechnischeInfo.Remove(wert);
                    }
                }
            }
        }

        /// <summary>
        /// Single-complex form of the overload above, with the same rule: questions under points
        /// marked "Loeschen" keep their entries.
        /// </summary>
        public void LoeschenAktualisiertKennzeichen(ref BT_Fragenkomplex _fragenKomplex)
        {
            BT_Gliederungspunkt aktualisierterGp = null;
            foreach (BT_EinfacheFrage frage in SucheLetzteAktualisierteFragen(_fragenKomplex.Element,
                                                                              ref aktualisierterGp))
            {
                BT_WertMitID wert = frage.LiefereTechnischeInfo("letzteAktualisierung");
                if (wert != null)
                {
                    frage.TechnischeInfo.Remove(wert);
                }
            }
        }

        /// <summary>
        /// Removes the "erstmaligAngelegt" entries that SucheLetzteAngelegteFragen finds. That
        /// search also enters points marked "Loeschen", so every "true" entry in the complex is
        /// reached.
        /// </summary>
        public void LoeschenErstmaligAngelegtKennzeichen(ref BT_Fragenkomplex _fragenKomplex)
        {
            BT_Gliederungspunkt angelegterGp = null;
            foreach (BT_EinfacheFrage frage in SucheLetzteAngelegteFragen(_fragenKomplex.Element,
                                                                              ref angelegterGp))
            {
                BT_WertMitID wert = frage.LiefereTechnischeInfo("erstmaligAngelegt");
                if (wert != null)
                {
                    frage.TechnischeInfo.Remove(wert);
                }
            }
        }

        /// <summary>
        /// Returns false at the first required question that counts as unanswered, recursing into
        /// points and complex questions. An empty list, or one without required questions, gives
        /// true.
        /// </summary>
        public bool AllePflichtfragenBeantwortet(List<BT_Element> _elementListe)
        {
            foreach (BT_Element element in _elementListe)
            {
                if (element is BT_EinfacheFrage)
                {
                    // Only non-optional simple questions are checked at this level. Optional ones
                    // are skipped without looking at their answer.
                    if ((element as BT_EinfacheFrage).Optional == false)
                    {
                        // An answer counts only as FrageHatAntwort defines it. For example, a
                        // yes/no question needs a non-null Entscheidung, not just an answer
                        // object.
                        if (FrageHatAntwort(element as BT_EinfacheFrage))
                        {
                            continue;
                        }
                        else if(element.TechnischeInfo.Where(_t => _t.ID == "keinUpdateBeiFalse").Any())
                        {
                            // Questions marked "keinUpdateBeiFalse" are exempt even without an
                            // answer. SetzeAlleElementeAufNein fills exactly these with false when
                            // they are unanswered.
                            continue;
                        }
                        else if ((element as BT_EinfacheFrage).TechnischeID.Contains("_44") && (element is BT_FrageWertelisteMitID || element is BT_FrageText))
                        {
                            // Passende Zusatzkasko Frage
                            continue;
                        }
                        else if ((element as BT_EinfacheFrage).Text == "Ort" ||
                                 (element as BT_EinfacheFrage).Text.Contains("Körpergröße") ||
                                 (element as BT_EinfacheFrage).Text.Contains("Gewicht") ||
                                 (element as BT_EinfacheFrage).Text.Contains("Krankheiten/Beschwerden") ||
                                 (element as BT_EinfacheFrage).Text.Contains("Bereits erfasste Erkrankung") ||
                                 (element as BT_EinfacheFrage).Text.Contains("Arnzeimittel") ||
                                 (element as BT_EinfacheFrage).Text.Contains("rauchen Sie") ||
                                 (element as BT_EinfacheFrage).Text.Contains("Zwecken"))
                        {
                            // These exemptions match by text: "Ort" must be equal, and the other
                            // strings only need to appear somewhere in the question text. Text
                            // must not be null when this branch is reached, since Contains is
                            // called on it.
                            continue;
                        }
                        // Reached only when none of the exemptions applied, so one unanswered
                        // required question makes the whole tree incomplete.
                        return false;
                    }
                }
                // A separate if rather than else-if. A failing sub-point returns false at once; a
                // passing one moves on to the next element.
                if (element is BT_Gliederungspunkt)
                {
                    if (AllePflichtfragenBeantwortet((element as BT_Gliederungspunkt).Element))
                    {
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }
                // Inside complex questions the Optional flag and the text exemptions are not
                // checked. Each inner question needs an answer or the "keinUpdateBeiFalse" marker.
                if (element is BT_KomplexeFrage)
                {
                    foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        if (!FrageHatAntwort(frage))
                        {
                            if (!frage.TechnischeInfo.Where(_t => _t.ID == "keinUpdateBeiFalse").Any())
                            {
                                return false;
                            }
                            continue;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Gathers the "true"-flagged questions of all complexes except those with ArtID Einkommen.
        /// The point output of each per-complex search is thrown away.
        /// </summary>
        public List<BT_EinfacheFrage> SucheLetzteAktualisierteFragen(List<BT_Fragenkomplex> _risikopruefung)
        {
            List<BT_EinfacheFrage> aktualisierteFragenListe = new List<BT_EinfacheFrage>();

            foreach (BT_Fragenkomplex fragenKomplex in _risikopruefung)
            {
                // Comparison by the enum type's !=; complexes of other kinds, including Sonstige,
                // are searched.
                if (fragenKomplex.ArtID != BT_EnumFragenkomplexArtErweitert.Einkommen)
                {
                    BT_Gliederungspunkt aktualisierterGp = null;
                    aktualisierteFragenListe.AddRange(SucheLetzteAktualisierteFragen(fragenKomplex.Element, ref aktualisierterGp));
                }
            }

            return aktualisierteFragenListe;
        }

        /// <summary>
        /// Each complex may replace the result, and a null result keeps the previous one. For
        /// example, hits G1 in complex 1, none in complex 2 and G3 in complex 3 give G3; hits only
        /// in complex 1 give G1. The last complex with a hit wins.
        /// </summary>
        public BT_Gliederungspunkt SucheLetzteAktualisierteGliederungspunkt(List<BT_Fragenkomplex> _risikopruefung)
        {
            BT_Gliederungspunkt aktualisierterGp = null;

            foreach (BT_Fragenkomplex fragenKomplex in _risikopruefung)
            {
                aktualisierterGp = SucheLetzteAktualisierteGliederungspunkt(fragenKomplex.Element) ?? aktualisierterGp;
            }

            return aktualisierterGp;
        }

        /// <summary>
        /// Marks every simple question in all complexes with "Sperren"/"true", except those already
        /// carrying "Sperren"/"immer". The subtree of _gliederungspunktMitOK is left untouched.
        /// Pass null to mark everything.
        /// </summary>
        public void SetzeSperrenFlag(List<BT_Fragenkomplex> _fragenkomplex, BT_Gliederungspunkt _gliederungspunktMitOK)
        {
            foreach (BT_Fragenkomplex fragenKomplex in _fragenkomplex)
            {
                SetzeSperrenFlag(fragenKomplex.Element, _gliederungspunktMitOK);
            }
        }

        /// <summary>
        /// True as soon as any question in any complex carries "Sperren"/"true". Questions inside
        /// the point that SetzeSperrenFlag skipped count as well.
        /// </summary>
        public bool HatSperrenFlag(List<BT_Fragenkomplex> _fragenkomplex)
        {
            foreach (BT_Fragenkomplex fragenKomplex in _fragenkomplex)
            {
                if (HatSperrenFlag(fragenKomplex.Element))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Searches points to any depth and the inner questions of complex questions. An "immer"
        /// value does not count, only "true".
        /// </summary>
        public bool HatSperrenFlag(BT_List<BT_Element> _elementListe)
        {
            foreach (BT_Element element in _elementListe)
            {
                if (element is BT_EinfacheFrage)
                {
                    if (element.LiefereTechnischeInfo("Sperren", "true") != null)
                    {
                        return true;
                    }
                }
                else if (element is BT_Gliederungspunkt)
                {
                    BT_List<BT_Element> liste = (element as BT_Gliederungspunkt).Element;
                    if (HatSperrenFlag(liste))
                    {
                        return true;
                    }
                }
                else if (element is BT_KomplexeFrage)
                {
                    foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        if (frage.LiefereTechnischeInfo("Sperren", "true") != null)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The excluded point is compared with !=, and only a point that is the same object, or
        /// equal under that operator, is skipped along with everything below it. A question marked
        /// "immer" gets no "true" entry, so LoescheSperrenFlag later leaves it as it is.
        /// </summary>
        public void SetzeSperrenFlag(BT_List<BT_Element> _elementListe, BT_Gliederungspunkt _gliederungspunktMitOK)
        {
            foreach (BT_Element element in _elementListe)
            {
                if (element is BT_EinfacheFrage)
                {
                    // Questions that already carry "Sperren"/"true" are not checked first. Whether
                    // a repeated call adds a second entry depends on AddTechnischeInfo.
                    if (element.LiefereTechnischeInfo("Sperren", "immer") == null)
                    {
                        element.AddTechnischeInfo("Sperren", "true");
                    }
                }
                else if (element is BT_Gliederungspunkt)
                {
                    // The check applies at every depth, so the excluded point is skipped also when
                    // it is nested several levels down.
                    if (element as BT_Gliederungspunkt != _gliederungspunktMitOK)
                    {
                        BT_List<BT_Element> liste = (element as BT_Gliederungspunkt).Element;
                        SetzeSperrenFlag(liste, _gliederungspunktMitOK);
                    }
                }
                else if (element is BT_KomplexeFrage)
                {
                    foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        // For questions inside a complex question, the "immer" lookup is made on
                        // each inner question, as for simple questions.
                        if (frage.LiefereTechnischeInfo("Sperren", "immer") == null)
                        {
                            frage.AddTechnischeInfo("Sperren", "true");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes "Sperren"/"true" everywhere, including inside the point excluded when the flag
        /// was set. "Sperren"/"immer" entries stay because only the "true" value is named.
        /// </summary>
        public void LoescheSperrenFlag(List<BT_Fragenkomplex> _fragenkomplex)
        {
            foreach (BT_Fragenkomplex fragenKomplex in _fragenkomplex)
            {
                LoescheSperrenFlag(fragenKomplex.Element);
            }
        }

        /// <summary>
        /// Walks the same element kinds as SetzeSperrenFlag, but has no exclusion parameter.
        /// </summary>
        public void LoescheSperrenFlag(BT_List<BT_Element> _elementListe)
        {
            foreach (BT_Element element in _elementListe)
            {
                if (element is BT_EinfacheFrage)
                {
                    element.RemoveTechnischeInfo("Sperren", "true");
                }
                else if (element is BT_Gliederungspunkt)
                {
                    BT_List<BT_Element> liste = (element as BT_Gliederungspunkt).Element;
                    LoescheSperrenFlag(liste);
                }
                else if (element is BT_KomplexeFrage)
                {
                    foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        frage.RemoveTechnischeInfo("Sperren", "true");
                    }
                }
            }
        }

        /// <summary>
        /// Applies SetzeAlleElementeAufNein to every complex passed in, whatever its ArtID. The
        /// caller decides which complexes count as health questions.
        /// </summary>
        protected void SetzeAlleGesundheitsfragenAufNein(List<BT_Fragenkomplex> _fragenkomplex)
        {
            foreach (BT_Fragenkomplex fragenKomplex in _fragenkomplex)
            {
                SetzeAlleElementeAufNein(fragenKomplex.Element);
            }
        }

        /// <summary>
        /// Only yes/no questions marked "keinUpdateBeiFalse" are filled, and only when they have no
        /// decision yet. Existing answers, true or false, are kept. Questions inside complex
        /// questions are not visited.
        /// </summary>
        protected void SetzeAlleElementeAufNein(List<BT_Element> _elementliste)
        {
            foreach (BT_Element element in _elementliste)
            {
                if (element is BT_FrageJaNein)
                {
                    if (element.LiefereTechnischeInfo("keinUpdateBeiFalse") != null)
                    {
                        // A missing answer object and an answer with a null Entscheidung are
                        // treated alike. Both get a new answer with Entscheidung false.
                        if ((element as BT_FrageJaNein).AntwortJaNein == null || (element as BT_FrageJaNein).AntwortJaNein.Entscheidung == null)
                        {
                            (element as BT_FrageJaNein).AntwortJaNein = new BT_AntwortJaNein() { Entscheidung = false };
                        }
                    }
                }
                // A separate if rather than else-if. The descent goes through every nested point
                // except one whose Text is exactly "Hausarzt", whose whole subtree keeps its
                // answers.
                if (element is BT_Gliederungspunkt)
                {
                    BT_Gliederungspunkt gp = element as BT_Gliederungspunkt;
                    if (gp.Text != "Hausarzt")
                    {
                        SetzeAlleElementeAufNein(gp.Element);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the complex, not the question. The direct simple questions are checked first,
        /// then nested points through SucheGliederungspunktMitEinfacherFrage. Inner questions of
        /// complex questions are not searched.
        /// </summary>
        protected static BT_Fragenkomplex SucheFragenkomplexMitEinfacherFrage(List<BT_Fragenkomplex> _risikofragen, string _fachlicheId, string _technischeId)
        {
            foreach (BT_Fragenkomplex risikofrage in _risikofragen)
            {
                foreach (BT_EinfacheFrage frage in risikofrage.Element.OfType<BT_EinfacheFrage>())
                {
                    if (frage.FachlicheID == _fachlicheId && frage.TechnischeID == _technischeId)
                    {
                        return risikofrage;
                    }
                }
                // The point search looks only at questions that sit inside a point, so together
                // with the loop above every simple question at any depth is covered.
                if (SucheGliederungspunktMitEinfacherFrage(risikofrage, _fachlicheId, _technischeId) != null)
                {
                    return risikofrage;
                }
            }
            return null;
        }

        /// <summary>
        /// Thin wrapper that starts the point search at the complex's top-level element list.
        /// </summary>
        protected static BT_Gliederungspunkt SucheGliederungspunktMitEinfacherFrage(BT_Fragenkomplex _fragenKomplex, string _fachlicheId, string _technischeId)
        {
            return SucheGliederungspunktMitEinfacherFrage(_fragenKomplex.Element, _fachlicheId, _technischeId);
        }

        /// <summary>
        /// Thin wrapper that starts the answer-aware point search at the complex's top-level
        /// element list.
        /// </summary>
        protected static BT_Gliederungspunkt SucheGliederungspunktMitEinfacherFrageUndAntwort(BT_Fragenkomplex _fragenKomplex, string _fachlicheId, string _technischeId, string _antwort)
        {
            return SucheGliederungspunktMitEinfacherFrageUndAntwort(_fragenKomplex.Element, _fachlicheId, _technischeId, _antwort);
        }

        /// <summary>
        /// Returns the point that directly contains a matching question, so a question sitting
        /// directly in the root list is never returned. For a BT_FrageText the Freitext must also
        /// equal _antwort. Any other question type matches on the ids alone, whatever its answer.
        /// </summary>
        protected static BT_Gliederungspunkt SucheGliederungspunktMitEinfacherFrageUndAntwort(List<BT_Element> _elementListe, string _fachlicheId, string _technischeId, string _antwort)
        {
            IEnumerable<BT_Element> gliederungspunktListe = _elementListe.Where(_e => _e is BT_Gliederungspunkt);

            if (gliederungspunktListe != null)
            {
                foreach (BT_Gliederungspunkt gliederungspunkt in gliederungspunktListe)
                {
                    // All direct children of this point are checked before its sub-points. A match
                    // here wins over a deeper one, even when the deeper one appears earlier in the
                    // list.
                    for (int i = 0; i < gliederungspunkt.Element.Count; i++)
                    {
                        // - Frage muss FachlicheId und technischeId besitzen
                        //   - wenn Antwort Freitext, dann nur die Gliederungsgruppe zurückgeben, wenn die Antwort passt
                        BT_Element element = gliederungspunkt.Element[i];
                        if (element is BT_EinfacheFrage && (element as BT_EinfacheFrage).FachlicheID == _fachlicheId && 
                                                                     (element as BT_EinfacheFrage).TechnischeID == _technischeId)
                        {
                            if (element is BT_FrageText)
                            {
                                // A text question with a null answer or another text does not end
                                // the scan. Later siblings with the same ids are still checked.
                                if ((element as BT_FrageText).AntwortText != null && (element as BT_FrageText).AntwortText.Freitext == _antwort)
                                {
                                    return gliederungspunkt;
                                }
                                continue;
                            }
                            // Reached for matching questions that are not text questions. Their
                            // answer is not compared with _antwort.
                            return gliederungspunkt;
                        }
                    }

                    // The nested search runs only after no direct child of this point matched, and
                    // the first hit in list order is returned.
                    BT_Gliederungspunkt gliederungspunktTeilliste = null;
                    // Teilliste untersuchen
                    gliederungspunktTeilliste = SucheGliederungspunktMitEinfacherFrageUndAntwort(gliederungspunkt.Element, _fachlicheId, _technischeId, _antwort);
                    if (gliederungspunktTeilliste != null)
                    {
                        return gliederungspunktTeilliste;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sucht anhand der FachlichenID und der techischenId im Element und den Elementklassen mit Liste
        /// </summary>
        /// <param name="_elementListe">Liste der Fragen</param>
        /// <param name="_fachlicheId">Fachliche Id der Frage</param>
        /// <param name="_technischeId">TechnischeId der Frage</param>
        /// <returns>Gefundener Gliederungspunkt</returns>
        protected static BT_Gliederungspunkt SucheGliederungspunktMitEinfacherFrage(List<BT_Element> _elementListe, string _fachlicheId, string _technischeId)
        {
            // Same point search as the answer-aware version, but matches any question type on both
            // ids alone.
            IEnumerable<BT_Element> gliederungspunktListe = _elementListe.Where(_e => _e is BT_Gliederungspunkt);

            if (gliederungspunktListe != null)
            {
                foreach (BT_Gliederungspunkt gliederungspunkt in gliederungspunktListe)
                {
                    for (int i = 0; i < gliederungspunkt.Element.Count; i++)
                    {
                        if (gliederungspunkt.Element[i] is BT_EinfacheFrage && (gliederungspunkt.Element[i] as BT_EinfacheFrage).FachlicheID == _fachlicheId && 
                                     (gliederungspunkt.Element[i] as BT_EinfacheFrage).TechnischeID == _technischeId)
                        {
                            // The first point whose direct children include a match is returned
                            // before its sub-points are looked at.
                            return gliederungspunkt;
                        }
                    }

                    BT_Gliederungspunkt gliederungspunktTeilliste = null;
                    // Teilliste untersuchen
                    gliederungspunktTeilliste = SucheGliederungspunktMitEinfacherFrage(gliederungspunkt.Element, _fachlicheId, _technischeId);
                    if (gliederungspunktTeilliste != null)
                    {
                        return gliederungspunktTeilliste;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the list that directly holds a BT_FrageText with both ids and a Freitext equal to
        /// _antwort. It reports the list through _gesuchteListe and the index through _pos. Callers
        /// must pass a null or empty _gesuchteListe, because a non-empty one is taken as "found"
        /// after the first descent.
        /// </summary>
        protected static void SucheElementListeMitEinfacherFrageMitAntwort(List<BT_Element> _elementListe, string _fachlicheId, string _technischeId, ref List<BT_Element> _gesuchteListe, ref int _gliederungsEbene, ref int _pos, string _antwort)
        {
            // 1. Liste auf einfache Frage untersuchen mit Antwort
            for (int i = 0; i < _elementListe.Count; i++)
            {
                BT_Element element = _elementListe[i];
                if (element is BT_EinfacheFrage && (element as BT_EinfacheFrage).FachlicheID == _fachlicheId && (element as BT_EinfacheFrage).TechnischeID == _technischeId)
                {
                    // A question with the right ids but another answer, or of another type, does
                    // not stop the scan; the search continues with the next element.
                    if (element is BT_FrageText && (element as BT_FrageText).AntwortText != null && (element as BT_FrageText).AntwortText.Freitext == _antwort)
                    {
                        _pos = i;
                        _gesuchteListe = _elementListe;
                        return;
                    }
                }
            }

            // Zweite Untersuchung
            IEnumerable<BT_Element> gliederungspunkte = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            // The level is raised on every descent, even for a list with no points, since Where
            // returns an empty sequence rather than null. When nothing is found it does not return
            // to the caller's value: a root call starting at 0 leaves 1. Callers should check
            // _gesuchteListe rather than the level.
            if (gliederungspunkte != null)
            {
                // Gliederungsebene heruntersteigen
                _gliederungsEbene = _gliederungsEbene + 1;
                foreach (BT_Gliederungspunkt gliederungspunkt in gliederungspunkte)
                {
                    // The level is saved before each recursive call and restored when that subtree
                    // had no match. Every sibling then starts at the same depth, and a hit leaves
                    // the depth of the list that holds the match.
                    int gliederungsEbene = _gliederungsEbene;
                    // Rekusives aufrufen dieser Methode
                    SucheElementListeMitEinfacherFrageMitAntwort(gliederungspunkt.Element, _fachlicheId, _technischeId, ref _gesuchteListe, ref _gliederungsEbene, ref _pos, _antwort);
                    // A hit is recognised by the list being non-empty, which holds because the
                    // list contains the matching question itself.
                    if (_gesuchteListe != null && _gesuchteListe.Count > 0)
                    {
                        // Etwas gefunden
                        return;
                    }
                    // Gliederungsebene zurücksetzen
                    _gliederungsEbene = gliederungsEbene;
                }
            }
        }

        /// <summary>
        /// Sucht eine Element mit einer einfachen Frage und der FachlichenId und TechnischenId
        /// </summary>
        /// <param name="_elementListe">Liste der Fragen</param>
        /// <param name="_fachlicheId">Fachliche Id der Frage</param>
        /// <param name="_technischeId">Technische Id der Frage</param>
        /// <param name="_gesuchteListe">Referenz auf die Frage</param>
        /// <param name="_gliederungsEbene"> Merkt sich die aktuelle Ebene in der die Methode ist</param>
        /// <param name="_pos">Position der gefundenen Frage</param>
        protected static void SucheElementListeMitEinfacherFrage(List<BT_Element> _elementListe, string _fachlicheId, string _technischeId, ref List<BT_Element> _gesuchteListe, ref int _gliederungsEbene, ref int _pos)
        {
            // 1. Liste auf einfache Frage untersuchen
            for (int i = 0; i < _elementListe.Count; i++)
            {
                // Same search as the answer-aware version but without the answer test. Level
                // example: a root call with level 0 that finds the question directly in the root
                // list leaves 0. A match in the Element list of a point at the root leaves 1, and
                // one level deeper leaves 2.
                BT_Element element = _elementListe[i];
                if (element is BT_EinfacheFrage && (element as BT_EinfacheFrage).FachlicheID == _fachlicheId && (element as BT_EinfacheFrage).TechnischeID == _technischeId)
                {
                    _pos = i;
                    _gesuchteListe = _elementListe;
                    return;
                }
            }

            // Zweite Untersuchung
            IEnumerable<BT_Element> gliederungspunkte = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            // Always true, so the level is raised on every descent; when nothing matches a root
            // call ends with level 1, not 0.
            if (gliederungspunkte != null)
            {
                // Gliederungsebene heruntersteigen
                _gliederungsEbene = _gliederungsEbene + 1;
                foreach (BT_Gliederungspunkt gliederungspunkt in gliederungspunkte)
                {
                    // Each sibling subtree starts from the saved depth; without this reset, levels
                    // raised in an earlier sibling would add up.
                    int gliederungsEbene = _gliederungsEbene;
                    // Rekusives aufrufen dieser Methode
                    SucheElementListeMitEinfacherFrage(gliederungspunkt.Element, _fachlicheId, _technischeId, ref _gesuchteListe, ref _gliederungsEbene, ref _pos);
                    // Same found test as the answer-aware version, so _gesuchteListe must again be
                    // null or empty when the search starts.
                    if (_gesuchteListe != null && _gesuchteListe.Count > 0)
                    {
                        // Etwas gefunden
                        return;
                    }
                    // Gliederungsebene zurücksetzen
                    _gliederungsEbene = gliederungsEbene;
                }
            }
        }

        /// <summary>
        /// Sucht eine Element mit dem Text im Gliederungspunkt der im Gliederungspunkt steht
        /// </summary>
        /// <param name="_elementListe">Liste der Fragen</param>
        /// <param name="_text">Text im Gliederungspunkt</param>
        /// <param name="_gesuchteListe">Referenz auf die Frage</param>
        /// <param name="_pos">Position der gefundenen Frage</param>
        protected static void SucheElementListeMitGliederungspunkt(List<BT_Element> _elementListe, string _text, ref List<BT_Element> _gesuchteListe, ref int _pos)
        {
            // 1. Liste auf Gliederungspunkt untersuchen
            for (int i = 0; i < _elementListe.Count; i++)
            {
                BT_Element element = _elementListe[i];
                // The point's Text must equal _text exactly. _pos is the index of the point itself
                // in the returned list, not of a question.
                if (element is BT_Gliederungspunkt && (element as BT_Gliederungspunkt).Text == _text)
                {
                    _pos = i;
                    _gesuchteListe = _elementListe;
                    return;
                }
            }

            // Zweite Untersuchung
            IEnumerable<BT_Element> gliederungspunkte = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            // Depth-first over the sub-points in list order. No level is tracked in this variant.
            if (gliederungspunkte != null)
            {
                foreach (BT_Gliederungspunkt gliederungspunkt in gliederungspunkte)
                {
                    // Rekusives aufrufen dieser Methode
                    SucheElementListeMitGliederungspunkt(gliederungspunkt.Element, _text, ref _gesuchteListe, ref _pos);
                    // As in the other list searches, a pre-filled non-empty _gesuchteListe would
                    // end the search after the first descent.
                    if (_gesuchteListe != null && _gesuchteListe.Count > 0)
                    {
                        // Etwas gefunden
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Sucht in der FragenkomplexListe passend zur TechnischenId nach der Frage
        /// </summary>
        /// <param name="_risikofragen">Liste der Fragenkomplexe</param>
        /// <param name="_technischeId">Technische Id der Frage</param>
        /// <returns>Gefundene Frage</returns>
        protected static BT_EinfacheFrage SucheEinfacheFrage(List<BT_Fragenkomplex> _risikofragen, string _technischeId, bool _vorabanfrage = false)
        {
            BT_EinfacheFrage einfacheFrage = null;
            // The loop condition stops at the first complex that yields a question, so complexes
            // are searched in list order.
            for (int i = 0; i < _risikofragen.Count && einfacheFrage == null; i++)
            {
                // Same complex filter as SucheGliederungspunktMitOkOhneWeitereAnlegen: only a
                // Sonstige complex named exactly "Gesundheit und Risiko" is skipped, and only when
                // _vorabanfrage is false.
                if (_vorabanfrage || !(_risikofragen[i].ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige &&
                    _risikofragen[i].Bezeichnung == "Gesundheit und Risiko"))
                {
                    // Fragenkomplex untersuchen
                    einfacheFrage = SucheEinfacheFrage(_risikofragen[i], _technischeId);
                }
            }
            return einfacheFrage;
        }
        
        /// <summary>
        /// Sucht in der FragenkomplexListe passend zur FachlichenID nach der Frage
        /// </summary>
        /// <param name="_risikofragen">Liste der Fragenkomplexe</param>
        /// <param name="_fachlicheId">Fachliche Id der Frage</param>
        /// <returns>Gefundene Frage</returns>
        protected static BT_EinfacheFrage SucheEinfacheFrageMitFachlicherId(List<BT_Fragenkomplex> _risikofragen, string _fachlicheId)
        {
            // Searches every complex, with no filter on ArtID or name, and stops at the first hit.
            BT_EinfacheFrage einfacheFrage = null;
            for (int i = 0; i < _risikofragen.Count && einfacheFrage == null; i++)
            {
                // Fragenkomplex untersuchen
                einfacheFrage = SucheEinfacheFrageMitFachlicherId(_risikofragen[i], _fachlicheId);
            }
            return einfacheFrage;
        }

        /// <summary>
        /// Überprüft, ob ein Fragenkomplex eine einfache Frage mit gewünschter technischenId hat
        /// </summary>
        /// <param name="_fragenkomplex">Fragenkomplex</param>
        /// <param name="_technischeId">technischeId der Frage</param>
        /// <returns>Gefundene Frage</returns>
        protected static BT_EinfacheFrage SucheEinfacheFrage(BT_Fragenkomplex _fragenkomplex, string _technischeId)
        {
            // Delegates to the list search, which checks direct questions, then nested points,
            // then inner questions of complex questions.
            return SucheEinfacheFrageAusElementListe(_fragenkomplex.Element, _technischeId);
        }

        /// <summary>
        /// Sucht in einem Fragenkomplex die n-te einfache Frage mit gewünschter technischenId
        /// </summary>
        /// <param name="_fragenkomplex">Fragenkomplex</param>
        /// <param name="_technischeId">technischeId der Frage</param>
        /// <param name="_n">Nummer des gesuchten Vorkommens</param>
        /// <returns>Gefundene Frage</returns>
        protected static BT_EinfacheFrage SucheNteEinfacheFrage(BT_Fragenkomplex _fragenkomplex, string _technischeId, int _n)
        {
            // The counter starts at 0 and is shared by reference through the whole recursion, so
            // _n counts from 1. _n = 1 returns the first occurrence, and _n of 0 or less never
            // matches and gives null.
            int zaehler = 0;
            return SucheNteEinfacheFrageAusElementListe(_fragenkomplex.Element, _technischeId, _n, ref zaehler);
        }

        /// <summary>
        /// Sucht in der FragenkomplexListe passend zur FachlichenID und TechnischenId nach der Frage
        /// </summary>
        /// <param name="_risikofragen">Liste der Fragenkomplexe</param>
        /// <param name="_technischeId">Technische Id der Frage</param>
        /// <param name="_fachlicheId">Fachliche Id der Frage</param>
        /// <returns>Fragenkomplex mit der gefundenen Frage</returns>
        protected static BT_Fragenkomplex SucheEinfacheFrage(List<BT_Fragenkomplex> _risikofragen, string _technischeId, string _fachlicheId)
        {
            foreach (BT_Fragenkomplex fragenKomplex in _risikofragen)
            {
                // This returns the complex that holds the question, not the question. Note the
                // order of the arguments: the technical id comes before the fachliche id in this
                // method's parameters.
                if (SucheEinfacheFrage(fragenKomplex, _fachlicheId, _technischeId) != null)
                {
                    return fragenKomplex;
                }
            }
            return null;
        }

        /// <summary>
        /// Überprüft, ob ein Fragenkomplex eine einfache Frage mit gewünschter FachlichenId und technischenId hat
        /// </summary>
        /// <param name="_fragenkomplex">Fragenkomplex</param>
        /// <param name="_fachlicheId">fachlicheId der Frage</param>
        /// <param name="_technischeId">technischeId der Frage</param>
        /// <returns>Gefundene Frage</returns>
        protected static BT_EinfacheFrage SucheEinfacheFrage(BT_Fragenkomplex _fragenkomplex, string _fachlicheId, string _technischeId)
        {
            // Both ids must match exactly; the list search uses the usual order of direct
            // questions, points, then complex questions.
            return SucheEinfacheFrageAusElementListe(_fragenkomplex.Element, _fachlicheId, _technischeId);
        }

        /// <summary>
        /// Überprüft, ob ein Fragenkomplex eine einfache Frage mit gewünschter FachlichenId hat
        /// </summary>
        /// <param name="_fragenkomplex">Fragenkomplex</param>
        /// <param name="_fachlicheId">fachlicheId der Frage</param>
        /// <returns>Gefundene Frage</returns>
        protected static BT_EinfacheFrage SucheEinfacheFrageMitFachlicherId(BT_Fragenkomplex _fragenkomplex, string _fachlicheId)
        {
            // Delegates to the search on the fachliche id alone; the technische id is not
            // compared.
            return SucheEinfacheFrageAusElementListeMitFachlicherId(_fragenkomplex.Element, _fachlicheId);
        }

        /// <summary>
        /// Überprüft eine Liste auf einfache Fragen mit gewünschter FachlichenId
        /// </summary>
        /// <param name="_elementListe">Liste der Elemente</param>
        /// <param name="_fachlicheId">FachlichenId der Frage</param>
        /// <returns>Gefundene Frage</returns>
        protected static BT_EinfacheFrage SucheEinfacheFrageAusElementListeMitFachlicherId(List<BT_Element> _elementListe, string _fachlicheId)
        {
            // 1. Liste einfache Fragen Untersuchen
            foreach (BT_Element element in _elementListe)
            {
                // The first direct simple question with an exactly equal FachlicheID wins, before
                // any nested point is searched.
                if (element is BT_EinfacheFrage && (element as BT_EinfacheFrage).FachlicheID == _fachlicheId)
                {
                    return element as BT_EinfacheFrage;
                }
            }

            // 2. Liste Ringe mit einfachen Fragen Untersuchen
            IEnumerable<BT_Element> gliederungspunkte = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            // Always true; each point's subtree is searched fully before the next sibling point.
            if (gliederungspunkte != null)
            {
                BT_EinfacheFrage einfacheFrage = null;
                foreach (BT_Element gp in gliederungspunkte)
                {
                    // Rekusives aufrufen dieser Methode
                    einfacheFrage = SucheEinfacheFrageAusElementListeMitFachlicherId((gp as BT_Gliederungspunkt).Element, _fachlicheId);
                    if (einfacheFrage != null)
                    {
                        // Etwas gefunden
                        return einfacheFrage;
                    }
                }
            }

            // 3. In BT_KomplexeFrage suchen
            IEnumerable<BT_Element> komplexeFragen = _elementListe.Where(_e => _e is BT_KomplexeFrage);
            // Inner questions of complex questions on this level come last, after all nested
            // points, and match on exact equality.
            if (komplexeFragen != null)
            {
                foreach (BT_Element element in komplexeFragen)
                {
                    foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        // 1. Liste einfache Fragen Untersuchen
                        if (frage.FachlicheID == _fachlicheId)
                        {
                            return frage;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Decides whether a question counts as answered, by its runtime type. Lists need at least
        /// one entry. A period needs a non-empty Von, a date a non-empty Datum, and a yes/no
        /// question a non-null Entscheidung. Numbers count once the answer object exists, and text
        /// once AntwortText exists, even with an empty Freitext. Any other question type gives
        /// false.
        /// </summary>
        public static bool FrageHatAntwort(BT_EinfacheFrage _einfacheFrage)
        {
            // Each as-cast yields null for the other types, so only the clause for the question's
            // own type can match, plus the clause of any base type it derives from.
            BT_FrageWertelisteMitID frageWertelisteMitID = _einfacheFrage as BT_FrageWertelisteMitID;
            BT_FrageWerteliste frageWerteliste = _einfacheFrage as BT_FrageWerteliste;
            BT_FrageZeitraum frageZeitraum = _einfacheFrage as BT_FrageZeitraum;
            BT_FrageDatum frageDatum = _einfacheFrage as BT_FrageDatum;
            BT_FrageZahl frageZahl = _einfacheFrage as BT_FrageZahl;
            BT_FrageZahlMitEinheit frageZahlMitEinheit = _einfacheFrage as BT_FrageZahlMitEinheit;
            BT_FrageJaNein frageJaNein = _einfacheFrage as BT_FrageJaNein;
            BT_FrageText frageText = _einfacheFrage as BT_FrageText;
            if ((frageWerteliste != null && frageWerteliste.AntwortWerteliste != null && frageWerteliste.AntwortWerteliste.Listeneintrag != null && frageWerteliste.AntwortWerteliste.Listeneintrag.Count > 0) ||
                (frageWertelisteMitID != null && frageWertelisteMitID.AntwortWertelisteMitID != null && frageWertelisteMitID.AntwortWertelisteMitID.WertMitID != null && frageWertelisteMitID.AntwortWertelisteMitID.WertMitID.Count > 0) ||
                (frageZeitraum != null && frageZeitraum.AntwortZeitraum != null && !String.IsNullOrEmpty(frageZeitraum.AntwortZeitraum.Von)) ||
                (frageDatum != null && frageDatum.AntwortDatum != null && !String.IsNullOrEmpty(frageDatum.AntwortDatum.Datum)) ||
                (frageZahl != null && frageZahl.AntwortZahl != null) ||
                (frageZahlMitEinheit != null && frageZahlMitEinheit.AntwortZahlMitEinheit != null) ||
                (frageJaNein != null && frageJaNein.AntwortJaNein != null && frageJaNein.AntwortJaNein.Entscheidung != null) ||
                (frageText != null && frageText.AntwortText != null))
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Überprüft eine Liste auf einfache Fragen mit gewünschter Antwort
        /// </summary>
        /// <param name="_elementListe">Liste der Elemente</param>
        /// <param name="_antwort">Text der Antwort</param>
        /// <returns>Gefundene Frage</returns>
        protected static BT_EinfacheFrage SucheEinfacheFrageAusElementListeMitAntwort(List<BT_Element> _elementListe, string _antwort)
        {
            // 1. Liste einfache Fragen Untersuchen
            foreach (BT_Element element in _elementListe)
            {
                // FrageHatAntwort runs first, so a text question reaching the comparison below has
                // a non-null AntwortText.
                if (element is BT_EinfacheFrage && FrageHatAntwort(element as BT_EinfacheFrage))
                {
                    BT_EinfacheFrage einfacheFrage = element as BT_EinfacheFrage;
                    BT_FrageWertelisteMitID frageWertelisteMitID = einfacheFrage as BT_FrageWertelisteMitID;
                    BT_FrageText frageText = einfacheFrage as BT_FrageText;
                    // A text question matches when its Freitext equals _antwort exactly, comparing
                    // strings by value with no trimming or case folding.
                    if (frageText != null && frageText.AntwortText.Freitext == _antwort)
                    {
                        return einfacheFrage;
                    }
                    else if (frageWertelisteMitID != null && frageWertelisteMitID.AntwortWertelisteMitID != null)
                    {
                        // A list-with-ID question matches when any chosen entry's ID equals
                        // _antwort; the entries' other values are not compared.
                        foreach (BT_WertMitID wert in frageWertelisteMitID.AntwortWertelisteMitID.WertMitID)
                        {
                            if (wert.ID == _antwort)
                            {
                                return einfacheFrage;
                            }
                        }
                    }
                }
            }

            // 2. Liste Ringe mit einfachen Fragen Untersuchen
            IEnumerable<BT_Element> gliederungspunkte = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            // Always true; nested points are searched depth-first, in list order, after all direct
            // questions of this level.
            if (gliederungspunkte != null)
            {
                BT_EinfacheFrage einfacheFrage = null;
                foreach (BT_Element gp in gliederungspunkte)
                {
                    // Rekusives aufrufen dieser Methode
                    einfacheFrage = SucheEinfacheFrageAusElementListeMitAntwort((gp as BT_Gliederungspunkt).Element, _antwort);
                    if (einfacheFrage != null)
                    {
                        // Etwas gefunden
                        return einfacheFrage;
                    }
                }
            }

            // 3. In BT_KomplexeFrage suchen
            IEnumerable<BT_Element> komplexeFragen = _elementListe.Where(_e => _e is BT_KomplexeFrage);
            if (komplexeFragen != null)
            {
                foreach (BT_Element element in komplexeFragen)
                {
                    foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        // Inside complex questions only text answers are compared. A list-with-ID
                        // answer there never matches, unlike on the outer level.
                        if (frage != null && FrageHatAntwort(frage))
                        {
                            BT_FrageText frageText = frage as BT_FrageText;
                            // FrageHatAntwort has already required AntwortText for text questions,
                            // so Freitext can be read here.
                            if (frageText != null && frageText.AntwortText.Freitext == _antwort)
                            {
                                return frage;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Appends every simple question carrying a technical info with the given ID, whatever its
        /// value, to the caller's list. The list must exist beforehand. Nothing is cleared and
        /// duplicates are not checked, so calling twice with the same list adds the questions
        /// twice.
        /// </summary>
        protected static void SucheEinfacheFragenAusElementListeTechnischerInfo(List<BT_Element> _elementListe, string _technischeInfoID, ref List<BT_EinfacheFrage> _fragenMitTechnischerInfo)
        {
            // 1. Liste einfache Fragen Untersuchen
            foreach (BT_Element element in _elementListe)
            {
                if (element is BT_EinfacheFrage && element.LiefereTechnischeInfo(_technischeInfoID) != null)
                {
                    _fragenMitTechnischerInfo.Add(element as BT_EinfacheFrage);
                }
            }

            // 2. Liste Ringe mit einfachen Fragen Untersuchen
            IEnumerable<BT_Element> gliederungspunkte = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            if (gliederungspunkte != null)
            {
                // Unlike the first-match searches, all points are visited, and the order of the
                // result follows the walk: direct questions, then each point's subtree, then
                // complex questions.
                foreach (BT_Element gp in gliederungspunkte)
                {
                    // Rekusives aufrufen dieser Methode
                    SucheEinfacheFragenAusElementListeTechnischerInfo((gp as BT_Gliederungspunkt).Element, _technischeInfoID, ref _fragenMitTechnischerInfo);
                }
            }

            // 3. In BT_KomplexeFrage suchen
            IEnumerable<BT_Element> komplexeFragen = _elementListe.Where(_e => _e is BT_KomplexeFrage);
            if (komplexeFragen != null)
            {
                foreach (BT_Element element in komplexeFragen)
                {
                    foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        if (frage.LiefereTechnischeInfo(_technischeInfoID) != null)
                        {
                            _fragenMitTechnischerInfo.Add(frage);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sucht in einer Liste die n-te einfache Frage mit gewünschter technischenId
        /// </summary>
        /// <param name="_elementListe">Liste der Elemente</param>
        /// <param name="_technischeId">TechnischenId der Frage</param>
        /// <param name="_n">Nummer des gesuchten Vorkommens</param>
        /// <param name="_zaehler">Anzahl der bisher gefundenen Vorkommen</param>
        /// <returns>Gefundene Frage</returns>
        protected static BT_EinfacheFrage SucheNteEinfacheFrageAusElementListe(List<BT_Element> _elementListe, string _technischeId, int _n, ref int _zaehler)
        {
            // 1. Liste einfache Fragen Untersuchen
            foreach (BT_Element element in _elementListe)
            {
                // On the outer levels the stored TechnischeID has "_verweis" replaced by "_+"
                // before the comparison, so _technischeId must use the "_+" form to match such
                // questions.
                if (element is BT_EinfacheFrage && (element as BT_EinfacheFrage).TechnischeID.Replace("_verweis", "_+") == _technischeId)
                {
                    // Each match raises the shared counter, including matches inside subtrees
                    // searched earlier. Example: root q, then a point holding q, then a complex
                    // question holding q, all with id T: _n 1 returns the root q, 2 the one in the
                    // point, 3 the inner one.
                    _zaehler += 1;
                    if (_zaehler == _n)
                    {
                        return element as BT_EinfacheFrage;
                    }
                }
            }

            // 2. Liste Ringe mit einfachen Fragen Untersuchen
            IEnumerable<BT_Element> gliederungspunkte = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            if (gliederungspunkte != null)
            {
                BT_EinfacheFrage einfacheFrage = null;
                foreach (BT_Element gp in gliederungspunkte)
                {
                    // Rekusives aufrufen dieser Methode
                    einfacheFrage = SucheNteEinfacheFrageAusElementListe((gp as BT_Gliederungspunkt).Element, _technischeId, _n, ref _zaehler);
                    // A null result from a subtree still leaves the counter raised by the matches
                    // found there, so the count carries on into the next sibling.
                    if (einfacheFrage != null && _zaehler == _n)
                    {
                        // Etwas gefunden
                        return einfacheFrage;
                    }
                }
            }

            // 3. In BT_KomplexeFrage suchen
            IEnumerable<BT_Element> komplexeFragen = _elementListe.Where(_e => _e is BT_KomplexeFrage);
            if (komplexeFragen != null)
            {
                foreach (BT_Element element in komplexeFragen)
                {
                    foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        // 1. Liste einfache Fragen Untersuchen
                        if (frage.TechnischeID == _technischeId)
                        {
                            // Here the inner question's TechnischeID is compared as stored, with
                            // no "_verweis" replacement, and hits count on the same shared
                            // counter.
                            _zaehler += 1;
                            if (_zaehler == _n)
                            {
                                return frage;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Überprüft eine Liste auf einfache Fragen mit gewünschter TechnischenId
        /// </summary>
        /// <param name="_elementListe">Liste der Elemente</param>
        /// <param name="_technischeId">Technische Id der einfachen Frage</param>
        /// <returns>Gefundene Frage</returns>
        protected static BT_EinfacheFrage SucheEinfacheFrageAusElementListe(List<BT_Element> _elementListe, string _technischeId)
        {
            // 1. Liste einfache Fragen Untersuchen
            foreach (BT_Element element in _elementListe)
            {
                // Exact match on TechnischeID only; the first direct simple question wins over
                // anything nested.
                if (element is BT_EinfacheFrage && (element as BT_EinfacheFrage).TechnischeID == _technischeId)
                {
                    return element as BT_EinfacheFrage;
                }
            }

            // 2. Liste Ringe mit einfachen Fragen Untersuchen
            IEnumerable<BT_Element> gliederungspunkte = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            if (gliederungspunkte != null)
            {
                BT_EinfacheFrage einfacheFrage = null;
                foreach (BT_Element gp in gliederungspunkte)
                {
                    // Rekusives aufrufen dieser Methode
                    einfacheFrage = SucheEinfacheFrageAusElementListe((gp as BT_Gliederungspunkt).Element, _technischeId);
                    if (einfacheFrage != null)
                    {
                        // Etwas gefunden
                        return einfacheFrage;
                    }
                }
            }

            // 3. In BT_KomplexeFrage suchen
            IEnumerable<BT_Element> komplexeFragen = _elementListe.Where(_e => _e is BT_KomplexeFrage);
            if (komplexeFragen != null)
            {
                foreach (BT_Element element in komplexeFragen)
                {
                    foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        // The inner questions of complex questions are checked last, after every
                        // nested point on this level has been searched.
                        if (frage.TechnischeID == _technischeId)
                        {
                            return frage;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Überprüft eine Liste auf einfache Fragen mit gewünschter FachlichenId und technischenId
        /// </summary>
        /// <param name="_elementListe">Liste der Elemente</param>
        /// <param name="_fachlicheId">FachlichenId der Frage</param>
        /// <param name="_technischeId">TechnischenId der Frage</param>
        /// <returns>Gefundene Frage</returns>
        protected static BT_EinfacheFrage SucheEinfacheFrageAusElementListe(List<BT_Element> _elementListe, string _fachlicheId, string _technischeId)
        {
            // 1. Liste einfache Fragen Untersuchen
            foreach (BT_Element element in _elementListe)
            {
                // Both ids must be equal; same order as the single-id search, so a direct question
                // wins over one in a point, which wins over one in a complex question.
                if (element is BT_EinfacheFrage && (element as BT_EinfacheFrage).FachlicheID == _fachlicheId && (element as BT_EinfacheFrage).TechnischeID == _technischeId)
                {
                    return element as BT_EinfacheFrage;
                }
            }

            // 2. Liste Ringe mit einfachen Fragen Untersuchen
            IEnumerable<BT_Element> gliederungspunkte = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            if (gliederungspunkte != null)
            {
                BT_EinfacheFrage einfacheFrage = null;
                foreach (BT_Element gp in gliederungspunkte)
                {
                    // Rekusives aufrufen dieser Methode
                    einfacheFrage = SucheEinfacheFrageAusElementListe((gp as BT_Gliederungspunkt).Element, _fachlicheId, _technischeId);
                    if (einfacheFrage != null)
                    {
                        // Etwas gefunden
                        return einfacheFrage;
                    }
                }
            }

            // 3. In BT_KomplexeFrage suchen
            IEnumerable<BT_Element> komplexeFragen = _elementListe.Where(_e => _e is BT_KomplexeFrage);
            if (komplexeFragen != null)
            {
                foreach (BT_Element element in komplexeFragen)
                {
                    foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        // 1. Liste einfache Fragen Untersuchen
                        if (frage.FachlicheID == _fachlicheId && frage.TechnischeID == _technischeId)
                        {
                            return frage;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sucht in der FragenkomplexListe passend zur GliederungsTabelle nach dem Gliederungspunkt,
        /// der die entsprechende BT_Element Klasse aus der GliederungsTabelle beinhaltet
        /// </summary>
        /// <param name="_risikofragen">Liste der Risikofragen</param>
        /// <param name="_ordnungsnummer">Passende Ordnungsnummer aus der Gliederungstabelle</param>
        /// <param name="_text">Passender Text aus der Gliederungstabelle</param>
        /// <returns>Gefundener Gliederungspunkt</returns>
        protected static BT_Gliederungspunkt SucheGliederungspunkt(List<BT_Fragenkomplex> _risikofragen, int _ordnungsnummer, string _text)
        {
            BT_Gliederungspunkt gliederungspunkt = null;
            // The loop condition stops at the first complex that yields a point; a null complex in
            // the list is passed on and gives null.
            for (int i = 0; i < _risikofragen.Count && gliederungspunkt == null; i++)
            {
                // Fragenkomplex untersuchen
                gliederungspunkt = SucheGliederungspunktAusFragenKomplex(_risikofragen[i], _ordnungsnummer, _text);
            }
            return gliederungspunkt;
        }

        /// <summary>
        /// Sucht in einem Fragenkomplex, der im RisikofragenXML (Versicherungsdaten_MaklerInstanz) sich befindet
        /// nach dem Gliederungspunkt, passend zur Ordnungsnummer und Text
        /// </summary>
        /// <param name="_fragenkomplex">Fragenkomplex, in dem gesucht werden soll</param>
        /// <param name="_ordnungsnummer">Numerische Ordnungsnummer aus der GliederungsTabelle</param>
        /// <param name="_text">Text aus der GliederungsTabelle</param>
        /// <returns>Gefundener Gliederungspunkt</returns>
        protected static BT_Gliederungspunkt SucheGliederungspunktAusFragenKomplex(BT_Fragenkomplex _fragenkomplex, int _ordnungsnummer, string _text)
        {
            // The null check lets entries of the complex list be null without an exception.
            if (_fragenkomplex != null)
            {
                return SucheGliederungspunktAusElementListe(_fragenkomplex.Element, _ordnungsnummer, _text);
            }

            return null;
        }

        /// <summary>
        /// Sucht die Liste mit BT_Elementen nach dem Gliederungspunkt, der passend zur Ordnungsnummer
        /// und Text im Gliederungspunkt ist
        /// </summary>
        /// <param name="_elementListe">Liste mit BT_Elementen, in welcher Gliederungspunkte gesucht werden soll</param>
        /// <param name="_ordnungsnummer">Numerische Ordnungsnummer aus der GliederungsTabelle</param>
        /// <param name="_text">Text aus der GliederungsTabelle</param>
        /// <returns>Gefundener Gliederungspunkt</returns>
        protected static BT_Gliederungspunkt SucheGliederungspunktAusElementListe(List<BT_Element> _elementListe, int _ordnungsnummer, string _text)
        {
            // Ebene.Linq verwenden
            IEnumerable<BT_Element> gliederungspunkte = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            // Always true; Where returns an empty sequence rather than null.
            if (gliederungspunkte != null)
            {
                // Gliederungspunkt verfügbar
                IEnumerable<BT_Element> gliederungspunktListe = gliederungspunkte.Where(_g => (_g.Ordnungsnummer == _ordnungsnummer && (_g as BT_Gliederungspunkt).Text.Contains(_text)) || (_g as BT_Gliederungspunkt).Text.Contains(_text));

                // Es wird davon ausgegangen, dass der Gliederungspunkt eindeutig bestimmbar ist
                if (gliederungspunktListe != null && gliederungspunktListe.Any())
                {
                    // Among the matches on this level, an exactly equal Text is preferred.
                    // Children "Herzerkrankung" and "Herz" with _text "Herz" give "Herz".
                    if (gliederungspunktListe.Any(_g => (_g as BT_Gliederungspunkt).Text == _text))
                    {
                        return gliederungspunktListe.First(_g => (_g as BT_Gliederungspunkt).Text == _text) as BT_Gliederungspunkt;
                    }
                    else
                    {
                        // Without an exact match the first containing text in list order wins, so
                        // "Herzerkrankung" beats "Herzfehler" for "Herz".
                        return gliederungspunktListe.First() as BT_Gliederungspunkt;
                    }
                }
                else
                {
                    // Durchsucht die Unter-Ebene in dem Gliederungspunkt
                    foreach (BT_Element gliederungspunkt in gliederungspunkte)
                    {
                        // The descent happens only when no point on this level matched. Each child
                        // is tested again by the helper, which cannot match there and so moves on
                        // to its sub-points.
                        BT_Gliederungspunkt gefundenerGp = SucheGliederungspunktAusGliederungspunkt((BT_Gliederungspunkt)gliederungspunkt, _ordnungsnummer, _text);
                        if (gefundenerGp != null)
                        {
                            return gefundenerGp;
                        }
                    }
                }
            }
            
            return null;
        }
        
        /// <summary>
        /// Sucht in der FragenkomplexListe nach dem Gliederungspunkt, dessen Text zum Namen passt
        /// </summary>
        /// <param name="_risikofragen">Liste der Risikofragen</param>
        /// <param name="_name">Name des Gliederungspunkts</param>
        /// <param name="_mitVorabanfrage">Fragenkomplexe der Art Sonstige einbeziehen</param>
        /// <returns>Gefundener Gliederungspunkt</returns>
        protected static BT_Gliederungspunkt SucheGliederungspunkt(List<BT_Fragenkomplex> _risikofragen, string _name, bool _mitVorabanfrage = true)
        {
            // The loop condition stops at the first complex that yields a point. With
            // _mitVorabanfrage false, every Sonstige complex is skipped, whatever its name. The
            // Vorabanfrage methods above skip only the one named "Gesundheit und Risiko".
            BT_Gliederungspunkt gliederungspunkt = null;
            for (int i = 0; i < _risikofragen.Count && gliederungspunkt == null; i++)
            {
                // Fragenkomplex untersuchen
                if (_mitVorabanfrage || !(_risikofragen[i].ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige))
                {
                    // Delegates to the list search by name, which matches on substring in both
                    // directions.
                    gliederungspunkt = SucheGliederungspunkt(_risikofragen[i], _name);
                }
            }
            return gliederungspunkt;
        }

        /// <summary>
        /// Sucht in einem Fragenkomplex, der im RisikofragenXML (Versicherungsdaten_MaklerInstanz) sich befindet
        /// nach dem Gliederungspunkt, passend zum Namen
        /// </summary>
        /// <param name="_fragenkomplex">Fragenkomplex, in dem gesucht werden soll</param>
        /// <param name="_name">Name des Gliederungspunkts</param>
        /// <returns>Gefundener Gliederungspunkt</returns>
        protected static BT_Gliederungspunkt SucheGliederungspunkt(BT_Fragenkomplex _fragenkomplex, string _name)
        {
            // Starts the name search at the complex's top-level element list; a null complex is
            // not handled here.
            return SucheGliederungspunktAusElementListe(_fragenkomplex.Element, _name);
        }

        /// <summary>
        /// Sucht die Liste mit BT_Elementen nach dem Gliederungspunkt, dessen Text zum Namen passt
        /// </summary>
        /// <param name="_elementListe">Liste mit BT_Elementen, in welcher Gliederungspunkte gesucht werden soll</param>
        /// <param name="_name">Name des Gliederungspunkts</param>
        /// <returns>Gefundener Gliederungspunkt</returns>
        protected static BT_Gliederungspunkt SucheGliederungspunktAusElementListe(List<BT_Element> _elementListe, string _name)
        {
            // Ebene.Linq verwenden
            IEnumerable<BT_Element> element = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            // The points are copied into a typed list so the filter below can use their Text
            // without casting.
            List<BT_Gliederungspunkt> gliederungspunkte = new List<BT_Gliederungspunkt>();
            foreach (BT_Element e in element)
            {
                gliederungspunkte.Add(e as BT_Gliederungspunkt);
            }
            if (gliederungspunkte != null)
            {
                // Gliederungspunkt verfügbar
                IEnumerable<BT_Gliederungspunkt> gliederungspunktListe = gliederungspunkte.Where(_g => _name.Contains(_g.Text) || _g.Text.Contains(_name));

                // Es wird davon ausgegangen, dass der Gliederungspunkt eindeutig bestimmbar ist
                if (gliederungspunktListe != null && gliederungspunktListe.Any())
                {
                    // A point matches when either string contains the other, and the first match
                    // in list order wins, with no preference for an exact match. For example,
                    // _name "Herz" matches "Herz-Kreislauf", and _name "Herz-Kreislauf" matches a
                    // point named "Herz".
                    return gliederungspunktListe.First();
                }
                else
                {
                    // Durchsucht die Unter-Ebene in dem Gliederungspunkt
                    foreach (BT_Gliederungspunkt gliederungspunkt in gliederungspunkte)
                    {
                        // The descent runs only when no point on this level matched. The helper's
                        // own equality test cannot succeed here, because an equal text would
                        // already have matched above.
                        BT_Gliederungspunkt gefundenerGp = SucheGliederungspunktAusGliederungspunkt(gliederungspunkt, _name);
                        if (gefundenerGp != null)
                        {
                            return gefundenerGp;
                        }
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Sucht in einem BT_Gliederungspunkt, ob ein passender Gliederungspunkt zur GliederungsTabelle
        /// vorhanden ist
        /// </summary>
        /// <param name="_gliederungspunkt">Gliederungspunkt, in dem gesucht werden soll</param>
        /// <param name="_name">Gliederungstabelle Name</param>
        /// <returns>Gefundener Gliederungspunkt</returns>
        protected static BT_Gliederungspunkt SucheGliederungspunktAusGliederungspunkt(BT_Gliederungspunkt _gliederungspunkt, string _name)
        {
            // Exact equality on the point itself; this succeeds only for direct callers, since the
            // list search has already tried a looser test.
            if (_gliederungspunkt.Text == _name)
            {
                return _gliederungspunkt;
            }
            // Otherwise the search continues in this point's children with the same two-way
            // substring rule.
            return SucheGliederungspunktAusElementListe(_gliederungspunkt.Element, _name);
        }
        
        /// <summary>
        /// Sucht in einem BT_Gliederungspunkt, ob ein passender Gliederungspunkt zur GliederungsTabelle
        /// vorhanden ist
        /// </summary>
        /// <param name="_gliederungspunkt">Gliederungspunkt, in dem gesucht werden soll</param>
        /// <param name="_ordnungsnummer">Numerische Ordnungsnummer aus der GliederungsTabelle</param>
        /// <param name="_text">Text aus der GliederungsTabelle</param>
        /// <returns>Gefundener Gliederungspunkt</returns>
        protected static BT_Gliederungspunkt SucheGliederungspunktAusGliederungspunkt(BT_Gliederungspunkt _gliederungspunkt, int _ordnungsnummer, string _text)
        {
            // The Ordnungsnummer part does not change the outcome, because the second test alone
            // accepts any Text containing _text. When calling from the list search, this test
            // cannot succeed and the call descends.
            if ((_gliederungspunkt.Ordnungsnummer == _ordnungsnummer && _gliederungspunkt.Text.Contains(_text)) || _gliederungspunkt.Text.Contains(_text))
            {
                return _gliederungspunkt;
            }
            return SucheGliederungspunktAusElementListe(_gliederungspunkt.Element, _ordnungsnummer, _text);
        }

        /// <summary>
        /// Sucht anhand _caseobjId + "_" nach den fachlichen Ids der Fragen mit Contains,
        /// außerdem prüft die Methode mit _typeId auch die technische Ids
        /// </summary>
        /// <param name="_fragenkomplex">Frage, wo gesucht werden soll</param>
        /// <param name="_caseobjId">Fachliche Id der Frage</param>
        /// <param name="_typeId">technische Id der Frage</param>
        /// <returns>Liste der gefundenen Fragen</returns>
        public static List<BT_EinfacheFrage> SucheAlleEinfachenFragenMitContains(List<BT_Fragenkomplex> _fragenkomplex, string _caseobjId, string _typeId)
        {
            // The "_" is appended before searching. For example, caseobjId "K1" becomes "K1_",
            // which the containment test finds in "K1_7" and also in "XK1_7", but not in "K17".
            string fachlicheId = _caseobjId + "_";
            List<BT_EinfacheFrage> einfacheFrageListe = new List<BT_EinfacheFrage>();
            
            foreach (BT_Fragenkomplex fragenkomplex in _fragenkomplex)
            {
                // Results of all complexes are concatenated in complex order; nothing is removed
                // as a duplicate.
                einfacheFrageListe.AddRange(SucheAlleEinfachenFragenAusElementListeMitContains(fragenkomplex.Element, fachlicheId, _typeId));
            }

            return einfacheFrageListe;
        }

        /// <summary>
        /// Sucht anhand _caseobjId + "_" nach den fachlichen Ids der Fragen mit Contains,
        /// außerdem prüft die Methode mit _typeId auch die technische Ids
        /// </summary>
        /// <param name="_elementListe">Liste der Fragen, wo gesucht werden soll</param>
        /// <param name="_fachlicheId">Fachliche Id der Frage</param>
        /// <param name="_technischeId">technische Id der Frage</param>
        /// <returns>Liste der gefundenen Fragen</returns>
        public static List<BT_EinfacheFrage> SucheAlleEinfachenFragenAusElementListeMitContains(List<BT_Element> _elementListe, string _fachlicheId, string _technischeId)
        {
            List<BT_EinfacheFrage> einfacheFrageListe = new List<BT_EinfacheFrage>();

            // 1. Liste einfache Fragen Untersuchen
            foreach (BT_Element element in _elementListe)
            {
                // FachlicheID is matched by containment and must not be null here, since Contains
                // is called on it.
                if (element is BT_EinfacheFrage && (element as BT_EinfacheFrage).FachlicheID.Contains(_fachlicheId))
                {
                    // With _technischeId "T1", an id matches if it contains "T1_", as in "T1_a" or
                    // "xT1_b", or if it ends with "T1", as in "xT1". "T1a" does not match. The
                    // length check keeps Substring from starting at a negative index.
                    if ((element as BT_EinfacheFrage).TechnischeID.Contains(_technischeId + "_") || 
                        (((element as BT_EinfacheFrage).TechnischeID.Count() >= _technischeId.Count() && 
                        (element as BT_EinfacheFrage).TechnischeID.Substring((element as BT_EinfacheFrage).TechnischeID.Count() - _technischeId.Count(), _technischeId.Count()) == _technischeId)))
                    {
                        // Every matching question is added. Points are then searched as well, so
                        // the result holds matches from all depths.
                        einfacheFrageListe.Add(element as BT_EinfacheFrage);
                    }
                }
            }

            // 2. Liste Ringe mit einfachen Fragen Untersuchen
            IEnumerable<BT_Element> gliederungspunkte = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            if (gliederungspunkte != null)
            {
                foreach (BT_Element gp in gliederungspunkte)
                {
                    // Rekusives aufrufen dieser Methode
                    einfacheFrageListe.AddRange(SucheAlleEinfachenFragenAusElementListeMitContains((gp as BT_Gliederungspunkt).Element, _fachlicheId, _technischeId));
                }
            }

            // 3. In BT_KomplexeFrage suchen
            IEnumerable<BT_Element> komplexeFragen = _elementListe.Where(_e => _e is BT_KomplexeFrage);
            if (komplexeFragen != null)
            {
                foreach (BT_Element element in komplexeFragen)
                {
                    foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        // 1. Liste einfache Fragen Untersuchen
                        if (frage.FachlicheID == _fachlicheId && frage.TechnischeID == _technischeId)
                        {
                            // Inner questions of complex questions match only on exact equality of
                            // both ids. For this overload the fachliche id is the "_"-suffixed
                            // value, so containment-style hits are not found there.
                            einfacheFrageListe.Add(frage);
                        }
                    }
                }
            }

            return einfacheFrageListe;
        }
        
        /// <summary>
        /// Sucht anhand _caseobjId + "_" nach den fachlichen Ids der Fragen mit Contains,
        /// außerdem prüft die Methode mit _typeId auch die technische Ids
        /// </summary>
        /// <param name="_fragenkomplex">Frage, wo gesucht werden soll</param>
        /// <param name="_caseobjId">Fachliche Id der Frage</param>
        /// <param name="_typeId">technische Id der Frage</param>
        /// <returns>Die gefundene Frage</returns>
        public static BT_EinfacheFrage SucheEinfacheFrageMitContains(List<BT_Fragenkomplex> _fragenkomplex, string _caseobjId, string _typeId, bool _istlebentohost = false)
        {
            // The "_" suffix is added here, and _istlebentohost is passed on to decide how
            // strictly the technische id must match.
            string fachlicheId = _caseobjId + "_";
            BT_EinfacheFrage einfacheFrage = null;

            foreach (BT_Fragenkomplex fragenkomplex in _fragenkomplex)
            {
                // Stops at the first complex that yields a question; later complexes are not
                // searched.
                einfacheFrage = SucheEinfacheFrageAusElementListeMitContains(fragenkomplex.Element, fachlicheId, _typeId, _istlebentohost);
                if (einfacheFrage != null)
                {
                    break;
                }
            }

            return einfacheFrage;
        }

        /// <summary>
        /// Sucht anhand _caseobjId + "_" nach den fachlichen Ids der Fragen mit Contains,
        /// außerdem prüft die Methode mit _typeId auch die technische Ids und stellt sicher,
        /// dass es nicht die gleiche Frage ist wie bei einer einfuegenden Frage
        /// </summary>
        /// <param name="_fragenkomplex">Frage, wo gesucht werden soll</param>
        /// <param name="_caseobjId">Fachliche Id der Frage</param>
        /// <param name="_typeId">technische Id der Frage</param>
        /// <returns>Die gefundene Frage</returns>
        public static BT_EinfacheFrage SucheWeitereEinfacheFrageMitContains(List<BT_Fragenkomplex> _fragenkomplex, string _caseobjId, string _typeId, List<BT_EinfacheFrage> _frageliste)
        {
            // Adds the "_" suffix like the other Contains searches; questions already in
            // _frageliste are passed over.
            string fachlicheId = _caseobjId + "_";
            BT_EinfacheFrage einfacheFrage = null;

            foreach (BT_Fragenkomplex fragenkomplex in _fragenkomplex)
            {
                // Stops at the first complex that yields a question not yet in _frageliste.
                einfacheFrage = SucheWeitereEinfacheFrageAusElementListeMitContains(fragenkomplex.Element, fachlicheId, _typeId, _frageliste);
                if (einfacheFrage != null)
                {
                    break;
                }
            }

            return einfacheFrage;
        }

        /// <summary>
        /// Sucht anhand _caseobjId + "_" nach den fachlichen Ids der Fragen mit Contains
        /// </summary>
        /// <param name="_elementListe">Liste der Fragen, wo gesucht werden soll</param>
        /// <param name="_fachlicheId">Fachliche Id der Frage</param>
        /// <returns>Die gefundene Frage</returns>
        public static BT_EinfacheFrage SucheEinfacheFrageAusElementListeMitContains(List<BT_Element> _elementListe, string _fachlicheId)
        {
            // 1. Liste einfache Fragen Untersuchen
            foreach (BT_Element element in _elementListe)
            {
                // Containment only: with "K1_" the first direct question whose FachlicheID
                // contains it wins. The technische id is not looked at.
                if (element is BT_EinfacheFrage && (element as BT_EinfacheFrage).FachlicheID.Contains(_fachlicheId))
                {
                    return element as BT_EinfacheFrage;
                }
            }

            // 2. Liste Ringe mit einfachen Fragen Untersuchen
            BT_EinfacheFrage einfacheFrage = null;
            IEnumerable<BT_Element> gliederungspunkte = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            if (gliederungspunkte != null)
            {
                foreach (BT_Element gp in gliederungspunkte)
                {
                    // Rekusives aufrufen dieser Methode
                    einfacheFrage = SucheEinfacheFrageAusElementListeMitContains((gp as BT_Gliederungspunkt).Element, _fachlicheId);
                    if (einfacheFrage != null)
                    {
                        // Etwas gefunden
                        return einfacheFrage;
                    }
                }
            }

            // 3. In BT_KomplexeFrage suchen
            IEnumerable<BT_Element> komplexeFragen = _elementListe.Where(_e => _e is BT_KomplexeFrage);
            if (komplexeFragen != null)
            {
                foreach (BT_Element element in komplexeFragen)
                {
                    foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        // 1. Liste einfache Fragen Untersuchen
                        if (frage.FachlicheID == _fachlicheId)
                        {
                            // Inside complex questions this overload needs an exactly equal
                            // FachlicheID rather than containment.
                            return frage;
                        }
                    }
                }
            }

            return null;
        }
        
        /// <summary>
        /// Sucht anhand fachliche Ids der Fragen mit Contains,
        /// außerdem prüft die Methode mit der technischen Ids, wobei man auch zwischen BasisModell und ToHost
        /// differenzieren kann
        /// </summary>
        /// <param name="_elementListe">Liste der Fragen, wo gesucht werden soll</param>
        /// <param name="_fachlicheId">Fachliche Id der Frage</param>
        /// <param name="_technischeId">technische Id der Frage</param>
        /// <returns>Die gefundene Frage</returns>
        public static BT_EinfacheFrage SucheEinfacheFrageAusElementListeMitContains(List<BT_Element> _elementListe, string _fachlicheId, string _technischeId, bool _istlebentohost = false)
        {
            // 1. Liste einfache Fragen Untersuchen
            foreach (BT_Element element in _elementListe)
            {
                // FachlicheID is matched by containment and must be non-null here, since Contains
                // is called on it.
                if (element is BT_EinfacheFrage && (element as BT_EinfacheFrage).FachlicheID.Contains(_fachlicheId))
                {
                    // && binds tighter than ||, so this reads as (not tohost and contains id) or
                    // contains id+"_" or contains "_"+id. With id "T1": when _istlebentohost is
                    // false, "xT1y" matches. When it is true, only forms such as "T1_a" or "a_T1"
                    // match.
                    if (!_istlebentohost && (element as BT_EinfacheFrage).TechnischeID.Contains(_technischeId) ||
                        (((element as BT_EinfacheFrage).TechnischeID.Contains(_technischeId + "_") ||
                        (element as BT_EinfacheFrage).TechnischeID.Contains("_" + _technischeId))
                        ))
                    {
                        return element as BT_EinfacheFrage;
                    }
                }
            }

            // 2. Liste Ringe mit einfachen Fragen Untersuchen
            BT_EinfacheFrage einfacheFrage = null;
            IEnumerable<BT_Element> gliederungspunkte = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            if (gliederungspunkte != null)
            {
                foreach (BT_Element gp in gliederungspunkte)
                {
                    // Rekusives aufrufen dieser Methode
                    einfacheFrage = SucheEinfacheFrageAusElementListeMitContains((gp as BT_Gliederungspunkt).Element, _fachlicheId, _technischeId, _istlebentohost);
                    if (einfacheFrage != null)
                    {
                        // Etwas gefunden
                        return einfacheFrage;
                    }
                }
            }

            // 3. In BT_KomplexeFrage suchen
            IEnumerable<BT_Element> komplexeFragen = _elementListe.Where(_e => _e is BT_KomplexeFrage);
            if (komplexeFragen != null)
            {
                foreach (BT_Element element in komplexeFragen)
                {
                    foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        // 1. Liste einfache Fragen Untersuchen
                        if (frage.FachlicheID == _fachlicheId && frage.TechnischeID == _technischeId)
                        {
                            // Inner questions of complex questions need exact equality of both
                            // ids, whatever _istlebentohost is.
                            return frage;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sucht anhand fachliche Ids der Fragen mit Contains,
        /// außerdem prüft die Methode mit der technischen Ids und stellt sicher,
        /// dass es nicht die gleiche Frage ist wie bei einer einfuegenden Frage
        /// </summary>
        /// <param name="_elementListe">Liste der Fragen, wo gesucht werden soll</param>
        /// <param name="_fachlicheId">Fachliche Id der Frage</param>
        /// <param name="_technischeId">technische Id der Frage</param>
        /// <returns>Die gefundene Frage</returns>
        public static BT_EinfacheFrage SucheWeitereEinfacheFrageAusElementListeMitContains(List<BT_Element> _elementListe, string _fachlicheId, string _technischeId, List<BT_EinfacheFrage> _frageliste)
        {
            // 1. Liste einfache Fragen Untersuchen
            foreach (BT_Element element in _elementListe)
            {
                // The FachlicheID containment test runs first; the technische id must then be a
                // suffix of TechnischeID.
                if (element is BT_EinfacheFrage && (element as BT_EinfacheFrage).FachlicheID.Contains(_fachlicheId))
                {
                    // The TechnischeID must end with _technischeId, and the question must not
                    // already be in _frageliste, as judged by List.Contains. Repeated calls that
                    // add each result to _frageliste therefore return the next matching question
                    // each time.
                    if ((element as BT_EinfacheFrage).TechnischeID.Count() >= _technischeId.Count() &&
                        (element as BT_EinfacheFrage).TechnischeID.Substring((element as BT_EinfacheFrage).TechnischeID.Count() - _technischeId.Count(), _technischeId.Count()) == _technischeId &&
                        !_frageliste.Contains(element))
                    {
                        return element as BT_EinfacheFrage;
                    }
                }
            }

            // 2. Liste Ringe mit einfachen Fragen Untersuchen
            BT_EinfacheFrage einfacheFrage = null;
            IEnumerable<BT_Element> gliederungspunkte = _elementListe.Where(_e => _e is BT_Gliederungspunkt);
            if (gliederungspunkte != null)
            {
                foreach (BT_Element gp in gliederungspunkte)
                {
                    // Rekusives aufrufen dieser Methode
                    einfacheFrage = SucheWeitereEinfacheFrageAusElementListeMitContains((gp as BT_Gliederungspunkt).Element, _fachlicheId, _technischeId, _frageliste);
                    if (einfacheFrage != null)
                    {
                        // Etwas gefunden
                        return einfacheFrage;
                    }
                }
            }

            // 3. In BT_KomplexeFrage suchen
            IEnumerable<BT_Element> komplexeFragen = _elementListe.Where(_e => _e is BT_KomplexeFrage);
            if (komplexeFragen != null)
            {
                foreach (BT_Element element in komplexeFragen)
                {
                    foreach (BT_EinfacheFrage frage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        // 1. Liste einfache Fragen Untersuchen
                        if (frage.FachlicheID == _fachlicheId && frage.TechnischeID == _technischeId)
                        {
                            // The inner questions of complex questions are not checked against
                            // _frageliste, and need exact equality of both ids.
                            return frage;
                        }
                    }
                }
            }

            return null;
        }
    }
}
