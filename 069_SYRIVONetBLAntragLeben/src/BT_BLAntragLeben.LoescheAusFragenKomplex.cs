/*
 * Deletes the question elements flagged with a "Loeschen" technical info from a list of question
 * complexes and keeps the surrounding data consistent. LoescheAusFragenKomplex collects flagged
 * elements per complex with SucheZuLoeschendeElementeAusElementListe, blocks deletion when
 * ElementHatVerweis and the reference checks find dependants, and then removes each element with
 * LoescheElement. LoescheElement searches the element tree recursively and renumbers the following
 * sibling sections. It also moves or creates the "add another" yes/no question in the preceding
 * section. Everything is changed in place: the element lists, their technical-info flags, the
 * Compass case items and the "Anlagen zum Antrag" complex.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
//
//

using SYRIVO.Net;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;
//
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Antrag;
//
using System.Security.Principal;
//

#region SYRIVO-Version für Validierung
namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        /// <summary>
        /// Returns false early when a Gesundheit element is still referenced; the flag is then
        /// cleared and a hint is attached. Otherwise it returns the result of the last
        /// LoescheElement call made. Removes the doctor's case object from _sourceCase and sets
        /// _arztGeloescht when the id is "801". Drops the attachment matching a deleted answer's
        /// bracket text, and finally removes the attachment complex once it is empty.
        /// </summary>
        public bool LoescheAusFragenKomplex(ref List<BT_Fragenkomplex> _fragenKomplexListe, ref bool _arztGeloescht, ref SYRIVO.Net.BL.Compass.Case _sourceCase)
        {
            // Loeschen von Abfragen die nicht mehr benoetigt
            bool esGeloeschct = false;

            // Filled through ref by SucheElementListeMitGliederungspunkt and reset before every
            // deletion, so a lookup never sees the result of a previous element.
            List<BT_Element> letuteListe = new List<BT_Element>(); //nur zur Vereinfachung
            int letuterIndex = -1; //nur zur Vereinfachung

            foreach (BT_Fragenkomplex q in _fragenKomplexListe)
            {
                
                // Flagged elements are collected before anything is removed, so the deletions
                // below change q.Element but never the list being iterated.
                List<BT_Element> leList = SucheZuLoeschendeElementeAusElementListe(q.Element); //Teilliste heraussuchen mit allen auf TRUE stehende Loeschen-Elemente
                if (leList.Count > 0)
                {
                    foreach (BT_Element element in leList) //Loeschen-Liste gehen
                    {
                        // wf holds the element's display text and stc its bracketed part, which is
                        // later used to match references and attachments.
                        String wf = null;
                        String stc = null;
                        //wert für Compass Objekt löschen
                        if (element is BT_Gliederungspunkt)
                        {
                            wf = (element as BT_Gliederungspunkt).Text;
                            //
                            if ((element as BT_Gliederungspunkt).Element.Any(e => e.LiefereTechnischeInfo("auswahlArzt", "true") != null))
                            {
                                BT_FrageWertelisteMitID arztliste = (element as BT_Gliederungspunkt).Element.FirstOrDefault(e => e.LiefereTechnischeInfo("auswahlArzt", "true") != null) as BT_FrageWertelisteMitID;
                                if (arztliste != null)
                                {
                                    // The case object id is the last three characters of
                                    // FachlicheID, for example "A12345" gives "345". Shorter ids
                                    // are used unchanged.
                                    string caseobjecktid = arztliste.FachlicheID.Length > 3 ? arztliste.FachlicheID.Substring(arztliste.FachlicheID.Count() - 3) : arztliste.FachlicheID;

                                    // Removes the CaseObject of TypeId "24" with that id, then the
                                    // first relation pointing to it. Both lookups may find
                                    // nothing, in which case null is passed to Remove.
                                    CaseObject co = _sourceCase.Items.FirstOrDefault(i => i is CaseObject && (i as CaseObject).TypeId == "24" && (i as CaseObject).Id == caseobjecktid) as CaseObject;
                                    _sourceCase.Items.Remove(co);
                                    CaseObjectRelation cr = _sourceCase.Items.FirstOrDefault(i => i is CaseObjectRelation && (i as CaseObjectRelation).To == caseobjecktid) as CaseObjectRelation;
                                    _sourceCase.Items.Remove(cr);
                                    if (caseobjecktid == "801") _arztGeloescht = true;

                                }
                            }

                            // An "OKButton" info on the deleted section is handed over to the
                            // element just before it in the list found by
                            // SucheElementListeMitGliederungspunkt.
                            BT_WertMitID loeschen = (element as BT_Gliederungspunkt).LiefereTechnischeInfo("OKButton");
                            if (loeschen != null)
                            {
                                SucheElementListeMitGliederungspunkt(q.Element, wf, ref letuteListe, ref letuterIndex);
                                // Index 0 has no predecessor and -1 is the not-found reset value,
                                // so only positive indexes move the button.
                                if (letuterIndex > 0)
                                {
                                    letuteListe[letuterIndex - 1].TechnischeInfo.Add(loeschen);
                                }
                            }
                            // In an Einkommen complex the flagged section is not removed. Every
                            // element's "Loeschen" flag is cleared, each section gets an OKButton
                            // again, and the numeric answers inside the sections are emptied and
                            // made editable.
                            if (q.ArtID == BT_EnumFragenkomplexArtErweitert.Einkommen)
                            {
                                foreach (BT_Element e in q.Element)
                                {
                                    e.RemoveTechnischeInfo("Loeschen");

                                    BT_Gliederungspunkt gp = e as BT_Gliederungspunkt;
                                    if (gp != null)
                                    {
                                        gp.AddTechnischeInfo("OKButton", "true");

                                        foreach (BT_Element ge in gp.Element)
                                        {
                                            BT_FrageZahlMitEinheit fzme = ge as BT_FrageZahlMitEinheit;

                                            if (fzme != null)
                                            {
                                                fzme.AntwortZahlMitEinheit = null;
                                                fzme.RemoveTechnischeInfo("Loeschen");
                                                fzme.RemoveTechnischeInfo("NurAnzeige");
                                            }
                                        }
                                    }
                                }
                                // Leaves the loop over the flagged elements, so the remaining
                                // flagged elements of this Einkommen complex are not processed and
                                // the loop goes on with the next complex.
                                break;
                            }
                        }
                        else if (element is BT_EinfacheFrage) wf = (element as BT_EinfacheFrage).Text;
                        else if (element is BT_KomplexeFrage) wf = (element as BT_KomplexeFrage).Text;

                        // Takes the text from the first "(" through the next ")", for example
                        // "Krankheit 2 (Grippe)" gives "(Grippe)". If no ")" follows, the result
                        // is an empty string.
                        if (wf != null && wf.Contains("("))
                        {
                            stc = wf.Substring(wf.IndexOf("("));
                            stc = stc.Substring(0, stc.IndexOf(")") + 1);
                            // For texts containing "Versicherung" the opening bracket becomes " :
                            // ", so "(XYZ)" turns into " : XYZ)". The reason filter below depends
                            // on that marker.
                            if (wf.Contains("Versicherung"))
                            {
                                stc = stc.Replace("(", " : ");
                            }
                        }

                        // Only Gesundheit complexes are checked. An element without its own
                        // reference whose bracket text is still used elsewhere in the complex must
                        // not be deleted.
                        if (!ElementHatVerweis(element) && stc != null && q.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit && ReferenzVorhanden(q.Element, wf, stc))
                        {
                            BT_WertMitID loeschVermerk = element.LiefereTechnischeInfo("Loeschen");
                            if (loeschVermerk != null && loeschVermerk.Wert == "true")
                            {
                                element.TechnischeInfo.Remove(loeschVermerk);
                            }
                            // The hint asks the user to first delete all references to this
                            // answer. Returning at this point stops the remaining complexes from
                            // being processed and skips the attachment cleanup at the end.
                            string hinweis = "Bitte loeschen Sie zunächst alle Verweise auf diese Antwort!";
                            element.AddTechnischeInfo("Hinweis", hinweis);
                            return false;
                        }

                        List<BT_Element> elementListe = q.Element;
                        letuteListe = new List<BT_Element>();
                        letuterIndex = -1;
                        // esGeloeschct is overwritten for each element, so only the outcome of the
                        // latest deletion survives into the return value.
                        esGeloeschct = LoescheElement(ref elementListe, element);
                        if (esGeloeschct && !string.IsNullOrEmpty(stc))
                        {
                            ReasonFilter grundFilter = new ReasonFilter();
                            grundFilter.wegen = string.Empty;
                            // Strips the marker added above to recover the bare reason. " : XYZ)"
                            // becomes "  XYZ" and "(Grippe)" becomes "Grippe", because everything
                            // from ")" on is cut off afterwards.
                            if (!stc.Contains("(") && wf.Contains("Versicherung"))
                            {
                                grundFilter.wegen = stc.Remove(stc.IndexOf(":"), 1);
                            }
                            else
                            {
                                grundFilter.wegen = stc.Remove(stc.IndexOf("("), 1);
                            }
                            grundFilter.wegen = grundFilter.wegen.Remove(grundFilter.wegen.IndexOf(")"));

                            // Only the first matching attachment per deleted answer is removed,
                            // taken from the complex of type Sonstige named "Anlagen zum Antrag".
                            BT_Fragenkomplex anlagenKomplex = _fragenKomplexListe.Where(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _r.Bezeichnung == "Anlagen zum Antrag").FirstOrDefault();
                            if (anlagenKomplex != null)
                            {
                                BT_Element anlage = anlagenKomplex.Element.Where(new Func<BT_Element, bool>(grundFilter.ContainsReasonText)).FirstOrDefault();
                                if (anlage != null)
                                {
                                    anlagenKomplex.Element.Remove(anlage);
                                }
                            }
                        }
                    }
                }
            }

            // Runs after all deletions. An attachment complex left without elements is dropped,
            // and the additional-forms answer on the Antrag is reset to null.
            BT_Fragenkomplex fragenkomplex = _fragenKomplexListe.Where(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _r.Bezeichnung == "Anlagen zum Antrag").FirstOrDefault();
            if (fragenkomplex != null)
            {
                if (fragenkomplex.Element.Count == 0)
                {
                    _fragenKomplexListe.Remove(fragenkomplex);
                    this.Antrag.ZusatzFormulareAusfuellenJN = null;
                }
            }


            // If no element was flagged in any complex, the value is still false here.
            return esGeloeschct;
        }
        //
        public bool ElementHatVerweis(BT_Element _element)
        {
            // Returns true when the element or any descendant section holds a "Verweis" info. It
            // also returns true when the element is a "_115_A" value list whose first answer ends
            // in a suffix other than "999999".
            bool ergebnis = false;

            BT_WertMitID verweis = _element.LiefereTechnischeInfo("Verweis");
            BT_FrageWertelisteMitID fwmid = _element as BT_FrageWertelisteMitID;
            
            if (fwmid != null && fwmid.TechnischeID.Contains("_115_A"))
            {
                if (fwmid.AntwortWertelisteMitID != null && fwmid.AntwortWertelisteMitID.WertMitID != null && fwmid.AntwortWertelisteMitID.WertMitID.Count > 0)
                {
                    // The suffix is the text after the last "_", for example "X_12" gives "12" and
                    // counts as a reference. A value without "_" is compared as a whole.
                    int beginn = fwmid.AntwortWertelisteMitID.WertMitID[0].Wert.LastIndexOf("_");
                    if (fwmid.AntwortWertelisteMitID.WertMitID[0].Wert.Substring(beginn + 1) != "999999")
                        return true;
                }
            }


            if (verweis != null)
                return true;

            // Sections are searched depth-first, and the first referencing child ends the search.
            if (_element is BT_Gliederungspunkt)
            {
                foreach (BT_Element e in (_element as BT_Gliederungspunkt).Element)
                {
                    ergebnis = ElementHatVerweis(e);
                    if (ergebnis == true)
                        return true;
                }
            }

            return ergebnis;
        }
        /// <summary>
        /// Finds _element by reference anywhere in the tree below _elementListe, removes it and
        /// returns true, or returns false if it is absent. The list object itself is changed, and
        /// the ref parameter is never reassigned.
        /// </summary>
        public bool LoescheElement(ref List<BT_Element> _elementListe, BT_Element _element)
        {
            bool zumLoeschenVorgemerkt = false;

            for (int ii = 0; ii < _elementListe.Count; ii++)
            {
                BT_Element elementAusListe = _elementListe[ii];
                int ist_i = 0;
                int anzahlEintraege = 0;

                // Matching is by object identity, not by text or id.
                if (_element == elementAusListe)
                {
                    // A section numbered "1" that has no following "2" section is the only entry
                    // of its kind. The preceding yes/no question is then reset to "no", and a
                    // hidden mandatory yes/no right after it is removed.
                    if (_element is BT_Gliederungspunkt
                        && (_element as BT_Gliederungspunkt).Text.Contains("1")
                        )
                    {
                        bool neuzulegen = true;
                        if (_elementListe.Count > ii + 1)
                        {
                            BT_Gliederungspunkt nacheinander = _elementListe[ii + 1] as BT_Gliederungspunkt;
                            if (nacheinander != null && nacheinander.Text.Contains("2"))
                            {
                                neuzulegen = false;
                            }
                        }

                        if (ii > 0 & neuzulegen)
                        {
                            BT_FrageJaNein vorher = _elementListe[ii - 1] as BT_FrageJaNein;
                            if (vorher != null)
                            {
                                if (vorher.AntwortJaNein != null)
                                {
                                    vorher.AntwortJaNein.Entscheidung = false;
                                }

                                // Dropping "letzteAktualisierung" from the reset question keeps it
                                // from being treated as the most recently updated answer.
                                BT_WertMitID upDatenReihenfolge = vorher.LiefereTechnischeInfo("letzteAktualisierung", "true");
                                if (upDatenReihenfolge != null)
                                {
                                    vorher.RemoveTechnischeInfo("letzteAktualisierung");
                                }
                            }
                            // The hidden question is removed only if it carries "Unsichtbar".
                            // Removing it changes only positions after ii, so the index of the
                            // matched element stays valid.
                            if (_elementListe.Count > ii + 1)
                            {
                                BT_FrageJaNein nachher = _elementListe[ii + 1] as BT_FrageJaNein;
                                if (nachher != null && !string.IsNullOrEmpty(nachher.Text))
                                {
                                    if (nachher.Text.Contains("FragePflichtfeld (j/n)") || nachher.Text.Contains("FragePflichtfeld - (j/n)"))
                                    {
                                        BT_WertMitID unsichtbar = nachher.LiefereTechnischeInfo("Unsichtbar");
                                        if (unsichtbar != null)
                                            _elementListe.Remove(nachher);
                                    }
                                }
                            }
                        }
                    }
                    if (_element is BT_Gliederungspunkt)
                    {
                        bool soleichwienein = true;
                        BT_Gliederungspunkt hauptpunkt = _element as BT_Gliederungspunkt;
                        // Sections belong to the same group when their texts share the prefix up
                        // to and including the first space, so "Arzt 1" and "Arzt 2" both have
                        // "Arzt ". With no earlier section the group counts as the same.
                        BT_Gliederungspunkt vorhergehender = ii > 0 ? _elementListe[ii - 1] as BT_Gliederungspunkt : null;
                        if (vorhergehender != null)
                        {
                            string erstezwei = vorhergehender.Text.Substring(0, vorhergehender.Text.IndexOf(" ") + 1);
                            string zweitezwei = hauptpunkt.Text.Substring(0, hauptpunkt.Text.IndexOf(" ") + 1);
                            if (erstezwei != zweitezwei)
                            {
                                soleichwienein = false;
                            }
                        }

                        // The "add another" question of a section is found by the "weitereAnlegen"
                        // marker in its Erlaeuterung.
                        BT_FrageJaNein untergeodnneterPunktInMeinemGliederungspunkt 
                            = hauptpunkt.Element.OfType<BT_FrageJaNein>().Where(_e => !string.IsNullOrEmpty(_e.Erlaeuterung) && _e.Erlaeuterung.Contains("weitereAnlegen")).FirstOrDefault();


                        // When the deleted section owns that question and belongs to the same
                        // group as the previous section, the question is appended to the previous
                        // section so it is not lost with the deleted one.
                        if (untergeodnneterPunktInMeinemGliederungspunkt != null & soleichwienein)
                        {
                            if (ii > 0)
                            {
                                BT_Gliederungspunkt eltrenPunlt = _elementListe[ii - 1] as BT_Gliederungspunkt;
                                if (eltrenPunlt != null)
                                {
                                    eltrenPunlt.Element.Add(untergeodnneterPunktInMeinemGliederungspunkt);
                                }
                            }
                        }
                        else
                        {
                            // Reduces the section text to its base label. For "Arzt 2 (Befund)"
                            // the bracket and the character before it are dropped, giving "Arzt
                            // 2", and then the last word is cut off, giving "Arzt".
                            LabelSearch artSuche = new LabelSearch();
                            artSuche.text = hauptpunkt.Text;
                            if (artSuche.text.Contains("("))
                            {
                                artSuche.text = artSuche.text.Substring(0, artSuche.text.IndexOf("(") - 1);
                            }

                            if (artSuche.text.Contains(" "))
                            {
                                artSuche.text = artSuche.text.Substring(0, artSuche.text.LastIndexOf(" "));
                            }
                            // A new "add another" question is created only when no element in the
                            // list matches the label, or when the only match is the section being
                            // deleted.
                            BT_Element letzerHauptGliederungspunkt = _elementListe.Where(new Func<BT_Element, bool>(artSuche.HasNestedQuestionText)).FirstOrDefault();
                            if (letzerHauptGliederungspunkt == null || letzerHauptGliederungspunkt == elementAusListe)
                            {
                                // Labels containing "Hausarzt" never get an "add another"
                                // question.
                                if (!artSuche.text.Contains("Hausarzt"))
                                {
                                    BT_FrageJaNein nochEinmal = new BT_FrageJaNein();
                                    nochEinmal.Text = "Weitere(s) " + artSuche.text + " anlegen";
                                    nochEinmal.FachlicheID = "weitere " + artSuche.text;
                                    nochEinmal.TechnischeID = "weitere " + artSuche.text;
                                    nochEinmal.Erlaeuterung = "weitereAnlegen " + artSuche.text;
                                    // When the text contains "zu ", the label keeps only the part
                                    // after the first ") ". Both branches build the same text.
                                    if (nochEinmal.Text.Contains("zu 1"))
                                    {
                                        nochEinmal.Text = "Weitere(s) " + artSuche.text.Substring(artSuche.text.IndexOf(") ") + 2) + " anlegen";
                                    }
                                    else if (nochEinmal.Text.Contains("zu "))
                                    {
                                        nochEinmal.Text = "Weitere(s) " + artSuche.text.Substring(artSuche.text.IndexOf(") ") + 2) + " anlegen";
                                    }
                                    // The generated question is mandatory and marked with
                                    // "keinUpdateBeiFalse" and "keinDruck".
                                    nochEinmal.AddTechnischeInfo("keinUpdateBeiFalse", "true");
                                    nochEinmal.AddTechnischeInfo("keinDruck", "true");
                                    nochEinmal.Optional = false;

                                    if (ii > 0)
                                    {
                                        BT_Gliederungspunkt eltrenPunlt = _elementListe[ii - 1] as BT_Gliederungspunkt;
                                        // The new question is attached only to a preceding section
                                        // of the same group; otherwise it is discarded.
                                        if (eltrenPunlt != null & soleichwienein)
                                        {
                                            eltrenPunlt.Element.Add(nochEinmal);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    BT_WertMitID loeschen = elementAusListe.LiefereTechnischeInfo("Loeschen");
                    // A "Loeschen" info whose ID contains "Alle" skips renumbering. Otherwise the
                    // following sections of the same label move up by one number.
                    if (loeschen != null && loeschen.ID.Contains("Alle") == false && _element is BT_Gliederungspunkt)
                    {
                        ist_i = ii;
                        string wf = (_element as BT_Gliederungspunkt).Text;
                        // Splits the text into a base label and a number. "Arzt 2 (Befund)" gives
                        // wf "Arzt" and numberkey "2". Without a bracket, a trailing digit is
                        // used, so "Arzt 2" gives "Arzt " and "2".
                        int indexKlammer = wf.IndexOf(" (");
                        string numberkey = "";
                        if (indexKlammer > -1)
                        {
                            wf = wf.Substring(0, indexKlammer);
                            indexKlammer = wf.LastIndexOf(" ");
                            if (indexKlammer > -1)
                            {
                                numberkey = wf.Substring(indexKlammer + 1);
                                wf = wf.Substring(0, indexKlammer);
                            }
                        }
                        else
                        {
                            string lastchar = wf.TrimEnd().Substring(wf.TrimEnd().Count() - 1, 1);
                            int opp;
                            if (Int32.TryParse(lastchar, out opp))
                            {
                                numberkey = lastchar;
                                wf = wf.Substring(0, wf.TrimEnd().Count() - 1);
                            }
                        }

                        BT_Gliederungspunkt next = null;
                        if (_elementListe.Count > ii + 1)
                        {
                            next = _elementListe[ii + 1] as BT_Gliederungspunkt;
                        }
                        // Each following section whose text contains the base label takes over the
                        // number of the one before it. With "Arzt 3" and "Arzt 4" after a deleted
                        // "Arzt 2", they become "Arzt 2" and "Arzt 3".
                        while (next != null && next.Text.Contains(wf))
                        {
                            string nexterNumberKey = next.Text;
                            indexKlammer = nexterNumberKey.IndexOf(" (");
                            string Numberkey = "";
                            nexterNumberKey = indexKlammer > -1 ? nexterNumberKey.Substring(0, indexKlammer) : nexterNumberKey.TrimEnd();
                            indexKlammer = nexterNumberKey.LastIndexOf(" ");
                            if (indexKlammer > -1)
                            {
                                Numberkey = nexterNumberKey.Substring(indexKlammer + 1);
                            }
                            
                            if (next.Ordnungsnummer != null)
                            {
                                // Ordnungsnummer is decremented only when it is set.
                                next.Ordnungsnummer = next.Ordnungsnummer - 1;
                            }

                            if (!string.IsNullOrEmpty(Numberkey))
                            {
                                // Every occurrence of the old number string in the text is
                                // replaced, not only the trailing one.
                                next.Text = next.Text.Replace(Numberkey, numberkey);
                            }

                            // Carries the old number forward so the next section receives this
                            // one's former number.
                            numberkey = Numberkey;

                            ii++;
                            anzahlEintraege++;
                            next = null;
                            if (_elementListe.Count > ii + 1)
                            {
                                next = _elementListe[ii + 1] as BT_Gliederungspunkt;
                            }
                        }


                        // ii was advanced past the renumbered sections, so the deleted element is
                        // looked up again at its saved index. The count of shifted sections is
                        // recorded on it.
                        elementAusListe = _elementListe[ist_i];
                        elementAusListe.AddTechnischeInfo("AnzahlEintraege", anzahlEintraege.ToString());
                    }

                    // The element is removed only after its neighbours have been adjusted, because
                    // the steps above read the elements at ii - 1 and ii + 1.
                    _elementListe.Remove(elementAusListe);

                    return true;
                }

                // Not the target, so the search descends into section children and stops at the
                // first successful deletion.
                if (elementAusListe is BT_Gliederungspunkt)
                {
                    List<BT_Element> hauptabschnittElementListe = (elementAusListe as BT_Gliederungspunkt).Element;
                    zumLoeschenVorgemerkt = LoescheElement(ref hauptabschnittElementListe, _element); //rueckgabewert bestimmmt zumLoeschenVorgemerkt
                    if (zumLoeschenVorgemerkt) //rekursion
                    {
                        return zumLoeschenVorgemerkt;
                    }
                }
                else if (elementAusListe is BT_KomplexeFrage)
                {
                    // Returning right after the removal keeps the foreach from continuing over the
                    // changed EinfacheFrage list.
                    foreach (BT_EinfacheFrage ef in (elementAusListe as BT_KomplexeFrage).EinfacheFrage)
                    {
                        if (ef == _element) //suche in einzelnen Komplex-Abschnitten und direkt loeschen, weil Einfache Elemente eh nicht mehr expandiert werden
                        {
                            (elementAusListe as BT_KomplexeFrage).EinfacheFrage.Remove(ef);
                            return true;
                        }
                    }
                }
            }

            // Reached only when no match was found, so the recursive result here is false.
            return zumLoeschenVorgemerkt;
        }
        //
        public List<BT_Element> SucheZuLoeschendeElementeAusElementListe(List<BT_Element> _elementListe)
        {
            // Returns the flagged elements in depth-first document order. Null entries are
            // skipped.
            List<BT_Element> gefuneldeElementListeMitLoschen = new List<BT_Element>();

            foreach (BT_Element element in _elementListe)
            {
                if (element != null)
                {
                    BT_WertMitID loeschen = element.LiefereTechnischeInfo("Loeschen");
                    // A flagged element is taken as a whole, so its children are not searched
                    // again and are removed together with it.
                    if (loeschen != null && loeschen.Wert == "true")
                    {
                        gefuneldeElementListeMitLoschen.Add(element);
                    }
                    else if (element is BT_Gliederungspunkt)
                    {
                        List<BT_Element> teilListe = SucheZuLoeschendeElementeAusElementListe((element as BT_Gliederungspunkt).Element);
                        gefuneldeElementListeMitLoschen.AddRange(teilListe);
                    }
                    else if (element is BT_KomplexeFrage)
                    {
                        // Inside a complex question only the direct simple questions are checked,
                        // and any flagged one is added on its own.
                        foreach (BT_EinfacheFrage e in (element as BT_KomplexeFrage).EinfacheFrage)
                        {
                            loeschen = e.LiefereTechnischeInfo("Loeschen");
                            if (loeschen != null && loeschen.Wert == "true")
                            {
                                gefuneldeElementListeMitLoschen.Add(e);
                            }
                        }
                    }
                }
            }

            // The result is an empty list when nothing is flagged, which the caller treats as
            // nothing to delete for that complex.
            return gefuneldeElementListeMitLoschen;
        }
    }
    #endregion SYRIVO-Version
}
