/*
 * Adds further repeatable sections to the question complexes of a life-insurance application after
 * questions were updated. For each question that SucheLetzteAktualisierteFragen returns for a
 * complex, it clears the question's "letzteAktualisierung" marker, or works on the section holding
 * it when that section carries an "Expander" entry. In such a section, a Ja to its yes/no
 * "weitereAnlegen" question clones the section into a new numbered section placed right after it,
 * and a Nein only clears the marker. For other updated questions, the section's required questions
 * decide whether a new yes/no question is appended, after BeendeCompassSitzung has run. Titles of
 * the form "Title N (detail)" and FachlicheIDs of the form "prefix_N" carry the numbering that
 * each clone raises by one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AntragLeben
{
    public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
    {
        /// <summary>
        /// Works in place on the passed complexes and returns nothing. Sections are inserted into
        /// element lists, questions are removed from or added to sections, and technical info
        /// entries are added or removed. The list itself is handed to SetzeSperrenFlag each time a
        /// new section has been built. Only questions that SucheLetzteAktualisierteFragen reports
        /// are looked at, so the rest of the tree changes only through them.
        /// </summary>
        public void AnlegenWeitererRisiken(ref List<BT_Fragenkomplex> _fragenKomplexListe)
        {

            // Complexes are handled one after another. The section, list and question searches
            // below are given the current complex or its element list, so each question is matched
            // only within its own complex.
            foreach (BT_Fragenkomplex fragenKomplex in _fragenKomplexListe)
            {
                // A ref argument must be definitely assigned in C#, hence the explicit null before
                // the call that receives it by ref.
                BT_Gliederungspunkt gliederungspunkt = null;
                // The updated questions are collected into their own List<BT_EinfacheFrage>.
                // Removing a question from a section's BT_List<BT_Element> further down changes
                // the tree but not the list this loop runs over.
                List<BT_EinfacheFrage> fragen = SucheLetzteAktualisierteFragen(fragenKomplex.Element, ref gliederungspunkt);

                // Every continue inside this loop moves on to the next updated question of the
                // same complex, not to the next complex.
                foreach (BT_EinfacheFrage letztefrage in fragen)
                    {

                        // Assigned inside the else-if condition below. It is used only in that
                        // branch, where the search found a section holding the question and that
                        // section's title does not contain "Rauch".
                        BT_Gliederungspunkt gliederungspunktLetzteFrage;
                        // Wenn der FragenKomplex bei Nein weitere Fragen geben sollte.
                        if (!(letztefrage.LiefereTechnischeInfo("keinUpdateBeiFalse") == null || letztefrage.TechnischeID.Contains("weitere ") || letztefrage.TechnischeID.Contains("weitereAnlegen")) || letztefrage.Text.Contains("Körpergröße") || letztefrage.Text.Contains("Gewicht"))
                        {
                            // Wenn keine aktualisierung nötig ist.
                            letztefrage.RemoveTechnischeInfo("letzteAktualisierung");
                        }
                        else if ((gliederungspunktLetzteFrage = SucheGliederungspunktMitEinfacherFrage(fragenKomplex, letztefrage.FachlicheID, letztefrage.TechnischeID)) != null && !gliederungspunktLetzteFrage.Text.Contains("Rauch"))
                        {
                            // falls, dies einen Expander hat.
                            int curentOrdnungsnummer = 0;
                            // A section without Ordnungsnummer is treated as number 1, and that
                            // value is written back to it, so the int cast below never sees null.
                            if (gliederungspunktLetzteFrage.Ordnungsnummer == null)
                                gliederungspunktLetzteFrage.Ordnungsnummer = 1;

                            // Local counter seeded from the section's number. The new section and
                            // its copied questions draw their numbers from it. Example: a section
                            // at 3 gives the new section 4, the first copied question 5 and the
                            // later copies 5 or 6, depending on the first question's type.
                            curentOrdnungsnummer = (int)gliederungspunktLetzteFrage.Ordnungsnummer;
                            // Only sections with an "Expander" entry can be repeated. Any other
                            // section found here just has the question's update marker cleared by
                            // the else branch at the end.
                            if (gliederungspunktLetzteFrage.TechnischeInfo.Where(_t=>_t.ID == "Expander").FirstOrDefault() != null)
                            {
                                // Splits the title into a base title and a trailing number, and
                                // drops a " (…)" suffix first. Example: "Erkrankung 2 (Herz)" and
                                // "Erkrankung 2" both give oldTitel "Erkrankung" and oldNumber
                                // "2".
                                string oldTitel = gliederungspunktLetzteFrage.Text;
                                // Stays empty when the title has no space after its first
                                // character. The Ja path passes it to Convert.ToInt32, which
                                // throws FormatException on an empty string, so cloning needs a
                                // title that ends in a number.
                                string oldNumber = "";

                                // Everything from the first " (" on is cut, so the number is taken
                                // as the last word before the parenthesised detail.
                                if (gliederungspunktLetzteFrage.Text.Contains(" ("))
                                {
                                    oldTitel = oldTitel.Remove(oldTitel.IndexOf(" ("));
                                    // Only a space after the first character splits the title. A
                                    // title with no inner space keeps its full text as oldTitel
                                    // and leaves oldNumber empty.
                                    if (oldTitel.LastIndexOf(" ") > 0)
                                    {
                                        // The text after the last space becomes the number and the
                                        // text before it the base title.
                                        oldNumber = oldTitel.Substring(oldTitel.LastIndexOf(" ") + 1);
                                        oldTitel = oldTitel.Remove(oldTitel.LastIndexOf(" "));
                                    }
                                }
                                else if (gliederungspunktLetzteFrage.Text.LastIndexOf(" ") > 0)
                                {
                                    // Same split for a title without parentheses. Example: "Unfall
                                    // 1" gives "Unfall" and "1".
                                    oldNumber = oldTitel.Substring(oldTitel.LastIndexOf(" ") + 1);
                                    oldTitel = oldTitel.Remove(oldTitel.LastIndexOf(" "));
                                }
                                // Sections whose base title contains "Hausarzt" are passed over
                                // unless it also contains "Allgemein". For those sections nothing
                                // below runs, so the question keeps its update marker.
                                if(!oldTitel.Contains("Hausarzt") || oldTitel.Contains("Allgemein"))
                                {
                                    // This is the TechnischeID the appended yes/no question
                                    // receives further down. Matching it here is how that question
                                    // is recognised when it later comes back as updated.
                                    string possibleNameOfWeitereFrage = "weitereAnlegen " + oldTitel;


                                    // Only a Ja/Nein question can be the add-another question.
                                    // Other question types, and Ja/Nein questions with other IDs,
                                    // go on to the required-question check.
                                    if (letztefrage is BT_FrageJaNein)
                                    {
                                        // Besides the exact generated ID, any ID containing
                                        // "weitere " or "weitereAnlegen" counts. So a question
                                        // generated for a different base title is also handled as
                                        // an add-another question here.
                                        if (letztefrage.TechnischeID == possibleNameOfWeitereFrage || letztefrage.TechnischeID.Contains("weitere ") || letztefrage.TechnischeID.Contains("weitereAnlegen"))
                                        {
                                        
                                            // falls auf die Frage geantwortet wird.
                                            if (!FrageHatAntwort(letztefrage))
                                                continue;

                                            // Reached only when FrageHatAntwort reported an
                                            // answer. An unanswered add-another question was
                                            // skipped by the continue above and keeps its marker.
                                            BT_AntwortJaNein antwortAuf = ((letztefrage as BT_FrageJaNein).AntwortJaNein);
                                            // The question's "Einstieg" entry, if present, is
                                            // attached as the same object to each question copied
                                            // into the new section and is not duplicated.
                                            BT_WertMitID einstieg = letztefrage.LiefereTechnischeInfo("Einstieg");

                                            // wenn die Antowrt ja ist.
                                            if (antwortAuf.Entscheidung == true)
                                            {
                                                // The add-another question leaves the old section,
                                                // and the old section loses its open-expander and
                                                // button-row flags. The new section is created open
                                                // instead. ButtonZeile is the flag set when the
                                                // add-another question is appended further down.
                                                gliederungspunktLetzteFrage.Element.Remove(letztefrage);
                                                gliederungspunktLetzteFrage.RemoveTechnischeInfo("ExpanderOeffnen");
                                                gliederungspunktLetzteFrage.RemoveTechnischeInfo("ButtonZeile");

                                                BT_Gliederungspunkt gliederungspunktNeu = new BT_Gliederungspunkt();
                                                // Example: base title "Unfall" and number "1" give
                                                // "Unfall 2". The new title keeps the "Title N"
                                                // form, so a later clone of this section can be
                                                // split the same way.
                                                gliederungspunktNeu.Text = oldTitel + " " + (Convert.ToInt32(oldNumber) + 1);
                                                // The counter moves to the new section's own number.
                                                // It is raised again before the first copied
                                                // question gets its number.
                                                curentOrdnungsnummer++;
                                                gliederungspunktNeu.Ordnungsnummer = curentOrdnungsnummer;
                                                gliederungspunktNeu.AddTechnischeInfo("Expander", "true");
                                                gliederungspunktNeu.AddTechnischeInfo("ExpanderOeffnen", "true");

                                                // The same OKButton entry object is added to the new
                                                // section here and removed from the old section at
                                                // the end of this branch. This moves the button to
                                                // the newest section.
                                                BT_WertMitID okButton = gliederungspunktLetzteFrage.LiefereTechnischeInfo("OKButton");
                                                if (okButton != null)
                                                    gliederungspunktNeu.TechnischeInfo.Add(okButton);

                                                // letztlevel and letzterIndex go by ref to
                                                // SucheElementListeMitGliederungspunkt, which
                                                // searches from the complex's root for the section
                                                // with the old title. The new section is then
                                                // inserted into the list the search leaves, one slot
                                                // past the index it leaves, which is directly behind
                                                // the old section.
                                                int letzterIndex = -1;
                                                List<BT_Element> letztlevel = new List<BT_Element>();

                                                // sucht von root den gliederungspunkt
                                                SucheElementListeMitGliederungspunkt(fragenKomplex.Element, gliederungspunktLetzteFrage.Text, ref letztlevel,
                                                        ref letzterIndex);


                                                letztlevel.Insert(letzterIndex + 1, gliederungspunktNeu);

                                                // textElementGefunden is set only when the first
                                                // question is a value-list question whose
                                                // TechnischeID contains "_900".
                                                // gefundeneAntwortListeImTextElement is set only
                                                // when it is a text question. Together the two flags
                                                // choose how the second question is copied.
                                                bool textElementGefunden = false;
                                                bool gefundeneAntwortListeImTextElement = false;
                                                // The first copied question gets the number after
                                                // the new section's. Example: section 4, question 5.
                                                curentOrdnungsnummer ++;

                                                // Fragen aus alten Gliederungspunkt harvesten
                                                BT_Element FragenKatologFrage = gliederungspunktLetzteFrage.Element[0];
                                                // The old section's elements are read by position:
                                                // index 0 is the catalogue question, and indexes 1
                                                // and 2 are optional follow-ups. The Ja/Nein
                                                // question was already removed, so index 0 needs at
                                                // least one other element still in the section.
                                                BT_Element erExFrage = null;
                                                BT_Element sonstigeFrage = null;
                                                if (gliederungspunktLetzteFrage.Element.Count>1)
                                                {
                                                    erExFrage = gliederungspunktLetzteFrage.Element[1];
                                                }
                                                
                                                if (gliederungspunktLetzteFrage.Element.Count > 2)
                                                {
                                                    sonstigeFrage = gliederungspunktLetzteFrage.Element[2];
                                                }

                                                // Value-list case. The options are copied as new
                                                // BT_WertMitID objects with the same ID and Wert, so
                                                // the new question's option list is separate from
                                                // the old one.
                                                if (FragenKatologFrage is BT_FrageWertelisteMitID)
                                                {
                                                    BT_FrageWertelisteMitID alteFrage = FragenKatologFrage as BT_FrageWertelisteMitID;
                                                    BT_FrageWertelisteMitID newFrage = new BT_FrageWertelisteMitID();
                                                    if (newFrage.WertMitID == null)
                                                        newFrage.WertMitID = new BT_List<BT_WertMitID>();

                                                    foreach (BT_WertMitID wert in alteFrage.WertMitID)
                                                    {
                                                        BT_WertMitID neuerWert = new BT_WertMitID();
                                                        neuerWert.ID = wert.ID;
                                                        neuerWert.Wert = wert.Wert;

                                                        newFrage.WertMitID.Add(neuerWert);
                                                    }


                                                    // Takes the counter's current value. The counter is
                                                    // raised after this copy is added, so the follow-up
                                                    // copies get the next number.
                                                    newFrage.Ordnungsnummer = curentOrdnungsnummer;

                                                    newFrage.TechnischeID = alteFrage.TechnischeID;
                                                    newFrage.Erlaeuterung = alteFrage.Erlaeuterung;
                                                    newFrage.Optional = alteFrage.Optional;

                                                    // FachlicheID numbering: the part after the last
                                                    // underscore is parsed and raised by one. Example:
                                                    // "Frage_3" becomes "Frage_4". Without an underscore
                                                    // after the first character the ID is reused as it
                                                    // is. A suffix that is not a number makes
                                                    // Convert.ToInt32 throw.
                                                    if (alteFrage.FachlicheID.LastIndexOf("_") > 0)
                                                    {
                                                        string fachlichestart = alteFrage.FachlicheID.Substring(0, alteFrage.FachlicheID.LastIndexOf("_") + 1);
                                                        int fachlichesende = Convert.ToInt32(alteFrage.FachlicheID.Substring(alteFrage.FachlicheID.LastIndexOf("_") + 1)) + 1;
                                                        fachlichestart += fachlichesende.ToString();
                                                        newFrage.FachlicheID = fachlichestart;
                                                    }
                                                    else
                                                        newFrage.FachlicheID = alteFrage.FachlicheID;
                                                    
                                                    // For IDs containing "_900", the copy keeps the old
                                                    // text and the old FachlicheID, which overrides the
                                                    // increment above. It is hidden and gets a preset
                                                    // answer built from its first option when it has no
                                                    // answer yet.
                                                    if (newFrage.TechnischeID.Contains("_900"))
                                                    {
                                                        newFrage.Text = alteFrage.Text;
                                                        newFrage.FachlicheID = alteFrage.FachlicheID;
                                                        newFrage.AddTechnischeInfo("Unsichtbar", "true");
                                                        if (newFrage.AntwortWertelisteMitID == null)
                                                            newFrage.AntwortWertelisteMitID = new BT_AntwortWertelisteMitID();

                                                        if (newFrage.AntwortWertelisteMitID.WertMitID == null)
                                                            newFrage.AntwortWertelisteMitID.WertMitID = new BT_List<BT_WertMitID>();

                                                        if (newFrage.AntwortWertelisteMitID.WertMitID.Count == 0)
                                                        {
                                                            BT_WertMitID wertMitId = new BT_WertMitID();
                                                            // The answer entry takes ID and Wert crosswise from
                                                            // the first option: the option's ID becomes the
                                                            // answer's Wert, and the option's Wert becomes the
                                                            // answer's ID. ElementAt(0) needs at least one
                                                            // copied option.
                                                            wertMitId.Wert = newFrage.WertMitID.ElementAt(0).ID;
                                                            wertMitId.ID = newFrage.WertMitID.ElementAt(0).Wert;
                                                            newFrage.AntwortWertelisteMitID.WertMitID.Add(wertMitId);
                                                        }

                                                        // This flag sends the second question to the
                                                        // detailed copy rules further down.
                                                        textElementGefunden = true;
                                                    }
                                                    else
                                                    {
                                                        // The listed ID fragments keep the old question
                                                        // text, and every other ID gets the fixed prompt.
                                                        // Both keeping branches assign the same text.
                                                        if (newFrage.TechnischeID.Contains("_922") || newFrage.TechnischeID.Contains("_572") || newFrage.TechnischeID.Contains("_2060") || newFrage.TechnischeID.Contains("_2061"))
                                                        {
                                                            newFrage.Text = alteFrage.Text;
                                                        }
                                                        else if (newFrage.TechnischeID.Contains("_576") || newFrage.TechnischeID.Contains("_2065"))
                                                        {
                                                            newFrage.Text = alteFrage.Text;
                                                        }
                                                        else
                                                            newFrage.Text = "Bitte erfassen Sie eine weitere Versicherung";


                                                        // Only this non-"_900" copy gets "keinUpdate" and
                                                        // "keinDruck". The hidden "_900" copy gets neither
                                                        // flag.
                                                        newFrage.AddTechnischeInfo("keinUpdate", "true");
                                                        newFrage.AddTechnischeInfo("keinDruck", "true");
                                                    }
                                                        
                                                    // ScreenID, QuestionID and addCommand are copied by
                                                    // value, and only when the old question has them.
                                                    // The same pattern repeats for every copied question
                                                    // below.
                                                    if (FragenKatologFrage.LiefereTechnischeInfo("ScreenID") != null)
                                                        newFrage.AddTechnischeInfo("ScreenID", FragenKatologFrage.LiefereTechnischeInfoVonId("ScreenID"));

                                                    if (FragenKatologFrage.LiefereTechnischeInfo("QuestionID") != null)
                                                        newFrage.AddTechnischeInfo("QuestionID", FragenKatologFrage.LiefereTechnischeInfoVonId("QuestionID"));

                                                    if (FragenKatologFrage.LiefereTechnischeInfo("addCommand") != null)
                                                        newFrage.AddTechnischeInfo("addCommand", FragenKatologFrage.LiefereTechnischeInfoVonId("addCommand"));

                                                    if (einstieg != null)
                                                        newFrage.TechnischeInfo.Add(einstieg);

                                                    // Added after all its entries are set. The counter
                                                    // step that follows happens only in this value-list
                                                    // case.
                                                    gliederungspunktNeu.Element.Add(newFrage);
                                                    curentOrdnungsnummer ++;
                                                }
                                                else if (FragenKatologFrage is BT_FrageText)
                                                {
                                                    // Marks a text first question. This stops the plain
                                                    // text copy of the second question further down.
                                                    gefundeneAntwortListeImTextElement =true;

                                                    BT_FrageText alteFrage = FragenKatologFrage as BT_FrageText;
                                                    BT_FrageText neuerFrageKatalog = new BT_FrageText();
                                                    // Prompt built from the base title. Example:
                                                    // oldTitel "Medikament" gives "Bitte erfassen Sie
                                                    // ein weiteres Medikament". The rules below may
                                                    // replace it.
                                                    neuerFrageKatalog.Text = "Bitte erfassen Sie ein weiteres " + oldTitel;
                                                    neuerFrageKatalog.Ordnungsnummer = curentOrdnungsnummer;
                                                    neuerFrageKatalog.Optional = false;
                                                    neuerFrageKatalog.TechnischeID = alteFrage.TechnischeID;
                                                    neuerFrageKatalog.Erlaeuterung = alteFrage.Erlaeuterung;

                                                    // The old text question's own text is rewritten too
                                                    // when it contains "zu 2" or "zu 3". The cut
                                                    // position comes from oldTitel, not from that text.
                                                    if (alteFrage.Text.Contains("zu 2"))
                                                    {
                                                        // Six characters past the start of "zu 2" skips "zu
                                                        // 2) ". Example: oldTitel "zu 2) Herz" leaves
                                                        // "Herz", giving "Bitte erfassen Sie ein weiteres
                                                        // Herz".
                                                        string newdoTitel = oldTitel.Substring(oldTitel.IndexOf("zu 2") + 6);
                                                        alteFrage.Text = "Bitte erfassen Sie ein weiteres " + newdoTitel;
                                                    }
                                                    if (alteFrage.Text.Contains("zu 3"))
                                                    {
                                                        string newdoTitel = oldTitel.Substring(oldTitel.IndexOf("zu 3") + 6);
                                                        alteFrage.Text = "Bitte erfassen Sie ein weiteres " + newdoTitel;
                                                    }

                                                    // Update der Fragekatologfrage  in der NeuenGUI
                                                    if (neuerFrageKatalog.Text.Contains("zu 2"))
                                                    {
                                                        // Same rewrite for the new prompt. It contains
                                                        // oldTitel, so it contains "zu 2" or "zu 3" exactly
                                                        // when the title does.
                                                        string newdoTitel = oldTitel.Substring(oldTitel.IndexOf("zu 2") + 6);
                                                        neuerFrageKatalog.Text = "Bitte erfassen Sie ein weiteres " + newdoTitel;
                                                    }

                                                    if (neuerFrageKatalog.Text.Contains("zu 3"))
                                                    {
                                                        string newdoTitel = oldTitel.Substring(oldTitel.IndexOf("zu 3") + 6);
                                                        neuerFrageKatalog.Text = "Bitte erfassen Sie ein weiteres " + newdoTitel;
                                                    }

                                                    
                                                    // Any remaining "zu " is handled by cutting oldTitel
                                                    // after its first ") ". Example: "zu 4) Lunge" gives
                                                    // "Lunge".
                                                    if (neuerFrageKatalog.Text.Contains("zu "))
                                                    {
                                                        string newdoTitel = oldTitel.Substring(oldTitel.IndexOf(") ") + 2);
                                                        neuerFrageKatalog.Text = "Bitte erfassen Sie ein weiteres " + newdoTitel;
                                                    }
                                                    // Fixes the article for the feminine noun: "ein
                                                    // weiteres Erkrankung" becomes "eine weitere
                                                    // Erkrankung".
                                                    if (neuerFrageKatalog.Text.Contains("weiteres Erkrankung"))
                                                    {
                                                        neuerFrageKatalog.Text = "Bitte erfassen Sie eine weitere Erkrankung";
                                                    }

                                                    if (alteFrage.FachlicheID.LastIndexOf("_") > 0)
                                                    {
                                                        string fachlichestart = alteFrage.FachlicheID.Substring(0, alteFrage.FachlicheID.LastIndexOf("_") + 1);
                                                        int fachlichesende = Convert.ToInt32(alteFrage.FachlicheID.Substring(alteFrage.FachlicheID.LastIndexOf("_") + 1)) + 1;
                                                        fachlichestart += fachlichesende.ToString();
                                                        neuerFrageKatalog.FachlicheID = fachlichestart;
                                                        // Only when the FachlicheID has an underscore suffix
                                                        // is the TechnischeID replaced as well. It then
                                                        // takes the old question's "AlteTechnischeID" entry
                                                        // if one exists, else keeps the old TechnischeID.
                                                        neuerFrageKatalog.TechnischeID = alteFrage.LiefereTechnischeInfoVonId("AlteTechnischeID") ?? alteFrage.TechnischeID;
                                                    }
                                                    else
                                                        neuerFrageKatalog.FachlicheID = alteFrage.FachlicheID;
                                                    
                                                    // Text copies get "keinUpdate" but not "keinDruck".
                                                    neuerFrageKatalog.AddTechnischeInfo("keinUpdate", "true");

                                                    if (FragenKatologFrage.LiefereTechnischeInfo("ScreenID") != null)
                                                        neuerFrageKatalog.AddTechnischeInfo("ScreenID", FragenKatologFrage.LiefereTechnischeInfoVonId("ScreenID"));

                                                    if (FragenKatologFrage.LiefereTechnischeInfo("QuestionID") != null)
                                                        neuerFrageKatalog.AddTechnischeInfo("QuestionID", FragenKatologFrage.LiefereTechnischeInfoVonId("QuestionID"));

                                                     if (FragenKatologFrage.LiefereTechnischeInfo("addCommand") != null)
                                                          neuerFrageKatalog.AddTechnischeInfo("addCommand", FragenKatologFrage.LiefereTechnischeInfoVonId("addCommand"));

                                                    if (einstieg != null)
                                                        neuerFrageKatalog.TechnischeInfo.Add(einstieg);

                                                    // Unlike the value-list case, the counter is not
                                                    // raised after this copy. A plain text follow-up
                                                    // would therefore share this question's number.
                                                    gliederungspunktNeu.Element.Add(neuerFrageKatalog);
                                                }

                                                // A second question is copied only if the old
                                                // section had one. Which copy applies depends on the
                                                // flags set while copying the first question.
                                                if (erExFrage != null)
                                                {
                                                    // Reached only after a hidden "_900" value-list
                                                    // first question.
                                                    if (textElementGefunden)
                                                    {
                                                        if (erExFrage is BT_FrageText)
                                                        {
                                                            BT_FrageText alterExFrage = erExFrage as BT_FrageText;
                                                            BT_FrageText neuerExFrage = new BT_FrageText();
                                                            
                                                            // Starts from a prompt with the feminine article.
                                                            // The hyphen and "zu " rules below may replace it.
                                                            neuerExFrage.Text = "Bitte erfassen Sie eine weitere " + oldTitel;
                                                            neuerExFrage.Ordnungsnummer = curentOrdnungsnummer;
                                                            neuerExFrage.TechnischeID = alterExFrage.TechnischeID;
                                                            neuerExFrage.Optional = alterExFrage.Optional;
                                                            neuerExFrage.Erlaeuterung = alterExFrage.Erlaeuterung;

                                                            // When the prompt contains "/Beschwerden" and a
                                                            // hyphen, it is rebuilt around the text from the
                                                            // first hyphen on. Example: "...
                                                            // Erkrankungen/Beschwerden - Herz" becomes "Bitte
                                                            // erfassen Sie weitere Erkrankungen/Beschwerden -
                                                            // Herz".
                                                            if (neuerExFrage.Text.Contains("/Beschwerden") && neuerExFrage.Text.Contains("-"))
                                                            {
                                                                string wort = neuerExFrage.Text.Substring(neuerExFrage.Text.IndexOf("-"));

                                                                neuerExFrage.Text = "Bitte erfassen Sie weitere Erkrankungen/Beschwerden " + wort;
                                                            }

                                                            // A "zu N) " reference is cut at the prompt's first
                                                            // ") ". Both branches do the same for "zu 1" and any
                                                            // other "zu ".
                                                            if (neuerExFrage.Text.Contains("zu 1"))
                                                            {
                                                                string newdoTitel = neuerExFrage.Text.Substring(neuerExFrage.Text.IndexOf(") ") + 2);
                                                                neuerExFrage.Text = "Bitte erfassen Sie eine weitere " + newdoTitel;
                                                            }
                                                            else if (neuerExFrage.Text.Contains("zu "))
                                                            {
                                                                string newdoTitel = neuerExFrage.Text.Substring(neuerExFrage.Text.IndexOf(") ") + 2);
                                                                neuerExFrage.Text = "Bitte erfassen Sie eine weitere " + newdoTitel;
                                                            }
                                                            
                                                            // Same suffix increment as for the first question:
                                                            // "X_2" becomes "X_3".
                                                            if (alterExFrage.FachlicheID.LastIndexOf("_") > 0)
                                                            {
                                                                string fachlichestart = alterExFrage.FachlicheID.Substring(0, alterExFrage.FachlicheID.LastIndexOf("_") + 1);
                                                                int fachlichesende = Convert.ToInt32(alterExFrage.FachlicheID.Substring(alterExFrage.FachlicheID.LastIndexOf("_") + 1)) + 1;
                                                                fachlichestart += fachlichesende.ToString();
                                                                neuerExFrage.FachlicheID = fachlichestart;
                                                            }
                                                            else
                                                                neuerExFrage.FachlicheID = alterExFrage.FachlicheID;
                                                            
                                                            neuerExFrage.AddTechnischeInfo("keinUpdate", "true");

                                                            if (erExFrage.LiefereTechnischeInfo("ScreenID") != null)
                                                                neuerExFrage.AddTechnischeInfo("ScreenID", erExFrage.LiefereTechnischeInfoVonId("ScreenID"));

                                                            if (erExFrage.LiefereTechnischeInfo("QuestionID") != null)
                                                                neuerExFrage.AddTechnischeInfo("QuestionID", erExFrage.LiefereTechnischeInfoVonId("QuestionID"));

                                                            if (erExFrage.LiefereTechnischeInfo("addCommand") != null)
                                                                neuerExFrage.AddTechnischeInfo("addCommand", erExFrage.LiefereTechnischeInfoVonId("addCommand"));

                                                             if (einstieg != null)
                                                                    neuerExFrage.TechnischeInfo.Add(einstieg);
                                                           
                                                            gliederungspunktNeu.Element.Add(neuerExFrage);
                                                        }
                                                        else if (erExFrage is BT_FrageWertelisteMitID)
                                                        {
                                                            // Value-list second question. Text, optionality and
                                                            // the multi-answer setting are copied, and its
                                                            // options are filtered against sibling sections.
                                                            BT_FrageWertelisteMitID alterExFrage = erExFrage as BT_FrageWertelisteMitID;
                                                            BT_FrageWertelisteMitID neuerExFrage = new BT_FrageWertelisteMitID();
                                                            neuerExFrage.Text = alterExFrage.Text;
                                                            neuerExFrage.Ordnungsnummer = curentOrdnungsnummer;
                                                            neuerExFrage.TechnischeID = alterExFrage.TechnischeID;
                                                            neuerExFrage.Optional = alterExFrage.Optional;
                                                            neuerExFrage.Erlaeuterung = alterExFrage.Erlaeuterung;
                                                            // Copied here but turned off below when only one
                                                            // option is left after filtering.
                                                            neuerExFrage.MehrfachAntwortErlaubt = alterExFrage.MehrfachAntwortErlaubt;

                                                            if (alterExFrage.FachlicheID.LastIndexOf("_") > 0)
                                                            {
                                                                string fachlichestart = alterExFrage.FachlicheID.Substring(0, alterExFrage.FachlicheID.LastIndexOf("_") + 1);
                                                                int fachlichesende = Convert.ToInt32(alterExFrage.FachlicheID.Substring(alterExFrage.FachlicheID.LastIndexOf("_") + 1)) + 1;
                                                                fachlichestart += fachlichesende.ToString();
                                                                neuerExFrage.FachlicheID = fachlichestart;
                                                            }
                                                            else
                                                                neuerExFrage.FachlicheID = alterExFrage.FachlicheID;

                                                            if (neuerExFrage.WertMitID == null)
                                                                neuerExFrage.WertMitID = new BT_List<BT_WertMitID>();

                                                            // Collects the parenthesised details of sections
                                                            // that share a parent with the old section. Example:
                                                            // "Erkrankung 1 (Diabetes)" contributes "Diabetes".
                                                            // Options already used in those sections are not
                                                            // offered again.
                                                            List<string> alterExFrageVorhanden = new List<string>();
                                                            // The list stays empty when the old section is a
                                                            // direct child of the complex. Only one level of
                                                            // nesting is searched, through the first top-level
                                                            // section that holds it.
                                                            if (!fragenKomplex.Element.Any(_e => _e is BT_Gliederungspunkt && (_e as BT_Gliederungspunkt).Text == gliederungspunktLetzteFrage.Text))
                                                            {
                                                                
                                                                // Match is by exact title text. Sibling titles still
                                                                // include their number, so the old section's own
                                                                // detail is collected too.
                                                                BT_Gliederungspunkt alterExPunkt = fragenKomplex.Element.OfType<BT_Gliederungspunkt>().FirstOrDefault(_g =>
                                                                                            _g.Element.Any(_e => _e is BT_Gliederungspunkt && (_e as BT_Gliederungspunkt).Text == gliederungspunktLetzteFrage.Text));
                                                                if (alterExPunkt != null)
                                                                {                                                                
                                                                    // jede bestehende Liste
                                                                    foreach (BT_Gliederungspunkt g in alterExPunkt.Element.OfType<BT_Gliederungspunkt>())
                                                                    {
                                                                        // Takes the text after the first "(" with every ")"
                                                                        // removed. A title without "(" contributes its whole
                                                                        // text minus ")".
                                                                        string number = g.Text.Substring(g.Text.IndexOf("(") + 1).Replace(")", "");
                                                                        alterExFrageVorhanden.Add(number);
                                                                    }                                                                          
                                                                }
                                                            }

                                                            foreach (BT_WertMitID wert in alterExFrage.WertMitID)
                                                            {
                                                                // The option's Wert is trimmed before comparison,
                                                                // and the collected details are compared as they
                                                                // are. Matching options are dropped.
                                                                if (!alterExFrageVorhanden.Contains(wert.Wert.Trim()))
                                                                {
                                                                    BT_WertMitID neuerWert = new BT_WertMitID();
                                                                    neuerWert.ID = wert.ID;
                                                                    neuerWert.Wert = wert.Wert;

                                                                    neuerExFrage.WertMitID.Add(neuerWert);
                                                                }                                                                                                                  
                                                            }

                                                            // sonderbehandlung beim letzten Element, dieses kann nicht mehr gelöscht werden; deshalb Maximaler Schmerz
                                                            if (neuerExFrage.WertMitID.Count == 1)
                                                            {
                                                                // With one option left, only a single answer is
                                                                // allowed.
                                                                neuerExFrage.MehrfachAntwortErlaubt = false;

                                                                BT_WertMitID wertEins = (neuerExFrage.WertMitID.First());

                                                                // If that single option has ID "999999", it is
                                                                // preset as the answer with ID and Wert swapped, as
                                                                // in the "_900" copy.
                                                                if (neuerExFrage.WertMitID.Any(_w => _w.ID == "999999"))
                                                                {

                                                                    // A fresh answer object replaces any answer before
                                                                    // the swapped entry is added.
                                                                    neuerExFrage.AntwortWertelisteMitID = new BT_AntwortWertelisteMitID();
                                                                    neuerExFrage.AntwortWertelisteMitID.WertMitID.Add(new BT_WertMitID()
                                                                    {
                                                                        ID = wertEins.Wert,
                                                                        Wert = wertEins.ID,
                                                                    });
                                                                }
                                                            }

                                                            // Marks the copy as a diagnosis choice that is
                                                            // neither updated nor printed.
                                                            neuerExFrage.AddTechnischeInfo("auswahlDiagnose", "true");
                                                            neuerExFrage.AddTechnischeInfo("keinUpdate", "true");
                                                            neuerExFrage.AddTechnischeInfo("keinDruck", "true");
                                                            

                                                            if (erExFrage.LiefereTechnischeInfo("ScreenID") != null)
                                                                neuerExFrage.AddTechnischeInfo("ScreenID", erExFrage.LiefereTechnischeInfoVonId("ScreenID"));



                                                            if (erExFrage.LiefereTechnischeInfo("QuestionID") != null)
                                                                neuerExFrage.AddTechnischeInfo("QuestionID", erExFrage.LiefereTechnischeInfoVonId("QuestionID"));


                                                            if (erExFrage.LiefereTechnischeInfo("addCommand") != null)
                                                                neuerExFrage.AddTechnischeInfo("addCommand", erExFrage.LiefereTechnischeInfoVonId("addCommand"));

                                                            if (einstieg != null)
                                                                neuerExFrage.TechnischeInfo.Add(einstieg);

                                                            gliederungspunktNeu.Element.Add(neuerExFrage);

                                                            // A third question is copied only in this value-list
                                                            // case, and only when it is a text question.
                                                            if (sonstigeFrage != null && sonstigeFrage is BT_FrageText)
                                                            {
                                                                BT_FrageText alteSonstigeFrage = sonstigeFrage as BT_FrageText;
                                                                BT_FrageText neueSonstigeFrage = new BT_FrageText();
                                                                // Prompt with the feminine article, then adjusted
                                                                // below.
                                                                neueSonstigeFrage.Text = "Bitte erfassen Sie eine weitere " + oldTitel;
                                                                neueSonstigeFrage.Ordnungsnummer = curentOrdnungsnummer;
                                                                neueSonstigeFrage.TechnischeID = alteSonstigeFrage.TechnischeID;
                                                                // Made optional whatever the old question's setting.
                                                                neueSonstigeFrage.Optional = true;
                                                                neueSonstigeFrage.Erlaeuterung = alteSonstigeFrage.Erlaeuterung;

                                                                // "zu N) " references are cut at the prompt's first
                                                                // ") ". Failing that, a prompt mentioning "Detail"
                                                                // becomes "Bitte erfassen Sie ein weiteres Detail".
                                                                if (neueSonstigeFrage.Text.Contains("zu 1"))
                                                                {
                                                                    string newdoTitel = neueSonstigeFrage.Text.Substring(neueSonstigeFrage.Text.IndexOf(") ") + 2);
                                                                    neueSonstigeFrage.Text = "Bitte erfassen Sie eine weitere " + newdoTitel;
                                                                }
                                                                else if (neueSonstigeFrage.Text.Contains("zu "))
                                                                {
                                                                    string newdoTitel = neueSonstigeFrage.Text.Substring(neueSonstigeFrage.Text.IndexOf(") ") + 2);
                                                                    neueSonstigeFrage.Text = "Bitte erfassen Sie eine weitere " + newdoTitel;
                                                                }
                                                                else if (neueSonstigeFrage.Text.Contains("Detail"))
                                                                {
                                                                    neueSonstigeFrage.Text = "Bitte erfassen Sie ein weiteres Detail";
                                                                }

                                                                // The new suffix is one more than a base number.
                                                                // When the second question's first answer Wert is
                                                                // not "999999", the base is built from
                                                                // ErmittleObjektIdNachFrageText(oldTitel) and the
                                                                // old section's Ordnungsnummer. Otherwise it is the
                                                                // old FachlicheID's own suffix.
                                                                if (alteSonstigeFrage.FachlicheID.LastIndexOf("_") > 0)
                                                                {
                                                                    string fachlichestart = alteSonstigeFrage.FachlicheID.Substring(0, alteSonstigeFrage.FachlicheID.LastIndexOf("_") + 1);
                                                                    string nummer; 
                                                                    // Reading the answer here needs the old second
                                                                    // question to have an answer list with at least one
                                                                    // entry.
                                                                    if (alterExFrage.AntwortWertelisteMitID.WertMitID.FirstOrDefault().Wert != "999999")
                                                                        nummer = (ErmittleObjektIdNachFrageText(oldTitel) + gliederungspunktLetzteFrage.Ordnungsnummer).ToString();
                                                                    else
                                                                        nummer = alteSonstigeFrage.FachlicheID.Substring(alteSonstigeFrage.FachlicheID.LastIndexOf("_") + 1);

                                                                    // The chosen number must parse as an integer, or
                                                                    // Convert.ToInt32 throws.
                                                                    int fachlichesende = Convert.ToInt32(nummer) + 1;
                                                                    fachlichestart += fachlichesende.ToString();
                                                                    neueSonstigeFrage.FachlicheID = fachlichestart;
                                                                }
                                                                else
                                                                    neueSonstigeFrage.FachlicheID = alteSonstigeFrage.FachlicheID;

                                                                neueSonstigeFrage.AddTechnischeInfo("keinUpdate", "true");

                                                                if (sonstigeFrage.LiefereTechnischeInfo("ScreenID") != null)
                                                                    neueSonstigeFrage.AddTechnischeInfo("ScreenID", sonstigeFrage.LiefereTechnischeInfoVonId("ScreenID"));

                                                                if (sonstigeFrage.LiefereTechnischeInfo("QuestionID") != null)
                                                                    neueSonstigeFrage.AddTechnischeInfo("QuestionID", sonstigeFrage.LiefereTechnischeInfoVonId("QuestionID"));

                                                                if (sonstigeFrage.LiefereTechnischeInfo("addCommand") != null)
                                                                    neueSonstigeFrage.AddTechnischeInfo("addCommand", sonstigeFrage.LiefereTechnischeInfoVonId("addCommand"));
                                                                if (einstieg != null)
                                                                    neueSonstigeFrage.TechnischeInfo.Add(einstieg);

                                                                gliederungspunktNeu.Element.Add(neueSonstigeFrage);
                                                            }
                                                        }
                                                    }
                                                    else if (!gefundeneAntwortListeImTextElement && erExFrage is BT_FrageText)
                                                    {
                                                        // Reached when the first question was neither a text
                                                        // question nor a hidden "_900" value list, and the
                                                        // second question is text. Its text is kept word for
                                                        // word and it is made required.
                                                        BT_FrageText alterExFrage = erExFrage as BT_FrageText;
                                                        BT_FrageText neuerExFrage = new BT_FrageText();
                                                        neuerExFrage.Text = alterExFrage.Text;
                                                        neuerExFrage.Ordnungsnummer = curentOrdnungsnummer;
                                                        neuerExFrage.TechnischeID = alterExFrage.TechnischeID;
                                                        neuerExFrage.Optional = false;
                                                        neuerExFrage.Erlaeuterung = alterExFrage.Erlaeuterung;

                                                        if (alterExFrage.FachlicheID.LastIndexOf("_") > 0)
                                                        {
                                                            string fachlichestart = alterExFrage.FachlicheID.Substring(0, alterExFrage.FachlicheID.LastIndexOf("_") + 1);
                                                            int fachlichesende = Convert.ToInt32(alterExFrage.FachlicheID.Substring(alterExFrage.FachlicheID.LastIndexOf("_") + 1)) + 1;
                                                            fachlichestart += fachlichesende.ToString();
                                                            neuerExFrage.FachlicheID = fachlichestart;
                                                        }
                                                        else
                                                            neuerExFrage.FachlicheID = alterExFrage.FachlicheID;

                                                        // Only "keinUpdate", as for the other text copies.
                                                        neuerExFrage.AddTechnischeInfo("keinUpdate", "true");

                                                        // Einstieg is added before the ID entries here, so
                                                        // its position in TechnischeInfo differs from the
                                                        // other copies.
                                                        if (einstieg != null)
                                                            neuerExFrage.TechnischeInfo.Add(einstieg);

                                                        if (erExFrage.LiefereTechnischeInfo("ScreenID") != null)
                                                            neuerExFrage.AddTechnischeInfo("ScreenID", erExFrage.LiefereTechnischeInfoVonId("ScreenID"));

                                                        if (erExFrage.LiefereTechnischeInfo("QuestionID") != null)
                                                            neuerExFrage.AddTechnischeInfo("QuestionID", erExFrage.LiefereTechnischeInfoVonId("QuestionID"));

                                                        if (erExFrage.LiefereTechnischeInfo("addCommand") != null)
                                                            neuerExFrage.AddTechnischeInfo("addCommand", erExFrage.LiefereTechnischeInfoVonId("addCommand"));

                                                        gliederungspunktNeu.Element.Add(neuerExFrage);
                                                    }
                                                }

                                                // Completes the move of the OKButton entry to the
                                                // new section.
                                                if (okButton != null)
                                                    gliederungspunktLetzteFrage.TechnischeInfo.Remove(okButton);

                                                // Called once per created section, after all its
                                                // copied questions are in place, with the full
                                                // complex list and the new section.
                                                SetzeSperrenFlag(_fragenKomplexListe, gliederungspunktNeu);

                                                // Skips the required-question check and the marker
                                                // cleanup below for this question.
                                                continue;
                                            }

                                            // wenn die Antwort nein ist.
                                            BT_WertMitID elementToRemove = letztefrage.LiefereTechnischeInfo("letzteAktualisierung");
                                            // Nein: the question stays in its section and only
                                            // loses its update marker, so no section is created.
                                            if (elementToRemove != null)
                                                letztefrage.TechnischeInfo.Remove(elementToRemove);
                                            continue;
                                        }
                                    }

                                    // Pflichtfragen des Gliederungspunkts
                                    var pflichtfragen = gliederungspunktLetzteFrage.Element.Where(_e=> _e is BT_EinfacheFrage && (_e as BT_EinfacheFrage).Optional == false);

                                    // Überprüfung welche Frage die Letzte Pflicht ist; => mit dieser frage werden irgendwelche Änderungen an den Weitere-Frage gemacht.
                                    BT_Element pflichtant = pflichtfragen.LastOrDefault();
                                    // unbeantwortetfrage stays true while each checked required
                                    // question has an answer. It becomes false at the first
                                    // checked one without.
                                    bool unbeantwortetfrage = true;
                                    // pflichtfragen is a deferred Where query, so LastOrDefault,
                                    // this loop and the Any inside it each run it again over the
                                    // section's current elements.
                                    foreach (BT_Element pflichtfrage in pflichtfragen)
                                    {
                                        // Questions whose trimmed text is "Ort" are not checked
                                        // for an answer.
                                        BT_EinfacheFrage einfacheFrage = pflichtfrage as BT_EinfacheFrage;
                                        //Bei Ort keine Überprüfung ob eine Antwort in der Pflichtfrage steht.
                                        if (einfacheFrage != null && einfacheFrage.Text.Trim() != "Ort")
                                        {
                                            // A required question is checked unless it is exempt.
                                            // Exempt are a value-list question with an
                                            // "auswahlArzt"="true" entry and at most one option,
                                            // and a text question whose TechnischeID contains
                                            // "_44" while a required value-list question whose
                                            // TechnischeID plus "_FreieEingabe" equals it has an
                                            // answer whose first Wert is not "999999". Every other
                                            // question type is checked.
                                            if (pflichtfrage is BT_FrageWertelisteMitID &&
                                                ((pflichtfrage as BT_FrageWertelisteMitID).LiefereTechnischeInfo("auswahlArzt", "true") == null ||
                                                (pflichtfrage as BT_FrageWertelisteMitID).WertMitID.Count > 1) 
                                                || pflichtfrage is BT_FrageText &&
                                                    (!( pflichtfrage as BT_FrageText).TechnischeID.Contains("_44") ||
                                                    !pflichtfragen.Any(pf=>pf is BT_FrageWertelisteMitID && ((pf as BT_FrageWertelisteMitID).TechnischeID+ "_FreieEingabe") == (pflichtfrage as BT_FrageText).TechnischeID &&
                                                          (pf as BT_FrageWertelisteMitID).AntwortWertelisteMitID != null && (pf as BT_FrageWertelisteMitID).AntwortWertelisteMitID.WertMitID.FirstOrDefault().Wert != "999999") )
                                                    || (!(pflichtfrage is BT_FrageWertelisteMitID) && !(pflichtfrage is BT_FrageText))
                                                    )
                                            {
                                                // Auf Frage wurde noch keine Antwort gegeben
                                                if (!FrageHatAntwort(pflichtfrage as BT_EinfacheFrage))
                                                {
                                                    // The loop ends at the first unanswered checked
                                                    // question, and pflichtant keeps the last required
                                                    // question.
                                                    unbeantwortetfrage = false;
                                                    break;
                                                }
                                            }
                                        }

                                        // die Ausnahme bei den Bereits erfasste Versicherungen. sollte es hier eine Antwort geben ist die letzte Frage dies, wenn es keine Antwort gibt, aber vorher schon, dann ist dies die Letzte.
                                        if ( einfacheFrage != null && einfacheFrage.Text == "Bereits erfasste Versicherungen" && FrageHatAntwort(einfacheFrage))
                                        {
                                            // If "Bereits erfasste Versicherungen" is answered
                                            // with a first Wert other than "999999", it becomes
                                            // pflichtant and the loop ends, so required questions
                                            // after it are not checked. This needs its answer list
                                            // to have an entry.
                                            BT_FrageWertelisteMitID bereitsErfast =pflichtfrage as BT_FrageWertelisteMitID;
                                            if (bereitsErfast != null && bereitsErfast.AntwortWertelisteMitID.WertMitID[0].Wert != "999999")
                                            {
                                                // pflichtant decides what happens next. A new
                                                // add-another question is appended only when
                                                // pflichtant is null or the updated question itself,
                                                // or all checked required questions are answered,
                                                // and in either case only when pflichtant's
                                                // Erlaeuterung lacks "weitereAnlegen ". A fully
                                                // answered "Nettoeinkommen der letzten Jahre"
                                                // section loses its OKButton instead.
                                                pflichtant = pflichtfrage;
                                                break;
                                            }
                                        }
                                    }

                                    // Sonderbehandlung nur wenn Nettoeinkommen
                                    if(unbeantwortetfrage && gliederungspunktLetzteFrage.Text == "Nettoeinkommen der letzten Jahre")
                                    {
                                        // OK-Button entfernen.
                                        gliederungspunktLetzteFrage.RemoveTechnischeInfo("OKButton");
                                    }
                                    else if (
                                   ((pflichtant == null || pflichtant == letztefrage)

                                    // gibt es mindestpflichten
                                    || unbeantwortetfrage)

                                    // falls die weitere Frage nach der Pflicht-frage ist.
                                    && (!(pflichtant is BT_EinfacheFrage) || String.IsNullOrEmpty((pflichtant as BT_EinfacheFrage).Erlaeuterung) ||
                                    !(pflichtant as BT_EinfacheFrage).Erlaeuterung.Contains("weitereAnlegen ")))
                                    {
                                  

                                        // zur InitWS gehen, da ansonsten die Antworten noch nicht in der Liste stehen.
                                        BeendeCompassSitzung();

                                        // falls auf die Frage geantwortet wird.
                                        if (FrageHatAntwort(letztefrage))
                                        {
                                            // BeendeCompassSitzung has already run here, even when
                                            // the updated question has no answer and nothing gets
                                            // appended.
                                            BT_FrageJaNein neuFrage = new BT_FrageJaNein();

                                            // Strips a leading "zu N) " or "zu N. " reference for
                                            // the prompt text, while oldTitel stays whole for the
                                            // IDs.
                                            string title = oldTitel;
                                            // Example: "zu 1) Herzerkrankung" gives
                                            // "Herzerkrankung". Because "zu 1" is tested first, a
                                            // period does not matter in that case.
                                            if (title.Contains("zu 1"))
                                                title = title.Substring(title.IndexOf(") ") + 2);
                                            else if (title.Contains("zu "))
                                            {
                                                // For other "zu " titles, a period makes the cut
                                                // happen after the first ". ", and without one after
                                                // the first ") ".
                                                if (title.Contains("."))
                                                    title = title.Substring(title.IndexOf(". ") + 2);
                                                else
                                                    title = title.Substring(title.IndexOf(") ") + 2);
                                            }
                                               

                                            // The article is chosen by keyword in oldTitel.
                                            // "Versicherung" gives a fixed prompt,
                                            // Krankenhausaufenthalt or Unfall give "Weitere(n) …",
                                            // the listed feminine nouns give "Weitere …", and
                                            // everything else gives "Weiteres …". Example:
                                            // "Medikament" gives "Weiteres Medikament anlegen?".
                                            if (oldTitel.Contains("Versicherung"))
                                                neuFrage.Text = "Weitere Versicherung anlegen?";
                                            else if (oldTitel.Contains("Krankenhausaufenthalt") || oldTitel.Contains("Unfall"))
                                                neuFrage.Text = "Weitere(n) " + title + " anlegen?";
                                            else if(oldTitel.Contains("erkrankung") || oldTitel.Contains("Erkrankung") || oldTitel.Contains("Operation")|| oldTitel.Contains("Minderung") || oldTitel.Contains("Auffälligkeit") || oldTitel.Contains("Vorsorgeuntersuchung"))
                                                neuFrage.Text = "Weitere " + title + " anlegen?";
                                            else
                                                neuFrage.Text = "Weiteres " + title + " anlegen?";

                                            // FachlicheID, Erlaeuterung and TechnischeID all carry
                                            // "weitereAnlegen " plus oldTitel. The TechnischeID is
                                            // what the Ja/Nein handling above matches. The
                                            // Erlaeuterung stops a second question from being
                                            // appended once this one is the last required
                                            // question.
                                            neuFrage.FachlicheID = "weitereAnlegen " + oldTitel;
                                            neuFrage.TechnischeID = possibleNameOfWeitereFrage;
                                            neuFrage.Erlaeuterung = "weitereAnlegen " + oldTitel;
                                            // Titles mentioning "Zweck" get the question hidden.
                                            if(title.Contains("Zweck"))
                                                neuFrage.AddTechnischeInfo("Unsichtbar", "true");
                                            // With the "weitereAnlegen" ID, this entry lets the
                                            // question pass the first check of the loop instead of
                                            // having its marker cleared there.
                                            neuFrage.AddTechnischeInfo("keinUpdateBeiFalse", "true");
                                            neuFrage.AddTechnischeInfo("keinDruck", "true");
                                            neuFrage.Optional = false;

                                            // For the listed topics, compared in lower case, the
                                            // question is created already answered with Nein.
                                            if (title.ToLower().Contains("krankung") || title.ToLower().Contains("krankheit") || title.ToLower().Contains("minderung der erwerbsfähigkeit")
                                                || title.ToLower().Contains("behandlung - untersuchung - operation") || title.ToLower().Contains("operation - krankenhausaufenthalt - unfall")
                                                || title.ToLower().Contains("medikament") || title.ToLower().Contains("berufsrisiko") || title.ToLower().Contains("freizeitrisiko")
                                                || title.ToLower().Contains("land") || title.ToLower().Contains("versicherung"))
                                            {
                                                neuFrage.AntwortJaNein = new BT_AntwortJaNein() { Entscheidung = false };
                                            }

                                            // Sets the button-row flag that a later Ja removes
                                            // again.
                                            gliederungspunktLetzteFrage.AddTechnischeInfo("ButtonZeile", "true");
                                    
                                            // Appended only if no question with this TechnischeID
                                            // exists in the complex yet, so repeated updates do
                                            // not add duplicates.
                                            if (SucheEinfacheFrage(fragenKomplex, neuFrage.TechnischeID) == null)
                                            {
                                                // Einstieg is taken from the section's last element
                                                // before the new question is appended.
                                                BT_WertMitID einstieg = gliederungspunktLetzteFrage.Element.Last().LiefereTechnischeInfo("Einstieg");
                                                if (einstieg != null)
                                                    neuFrage.TechnischeInfo.Add(einstieg);

                                                // The new question is required, so on later passes
                                                // it can become pflichtant.
                                                gliederungspunktLetzteFrage.Element.Add(neuFrage);
                                            }
                                        }
                                    }       

                                    // Aktualisiert-Kennzeichen im Gliederungspunkt löschen.
                                    if (letztefrage.LiefereTechnischeInfo("letzteAktualisierung") != null)
                                    {
                                        // The list goes through a local because C# cannot pass a
                                        // property by ref. The call works on all of the section's
                                        // elements, not only on the updated question.
                                        BT_List<BT_Element> temp = gliederungspunktLetzteFrage.Element;
                                        LoescheAktualisiertKennzeichen(ref temp);
                                    }
                                    
                                } 
                            }
                            else
                            {
                                // Section without "Expander": nothing is cloned or appended, and
                                // only the question's update marker is removed.
                                BT_WertMitID elementToRemove = letztefrage.LiefereTechnischeInfo("letzteAktualisierung");
                                if (elementToRemove != null)
                                    letztefrage.TechnischeInfo.Remove(elementToRemove);
                            }
                        }
                }
            }
        }
    }
}
