/*
 * Drives the health insurance application screens for repeatable question groups and numbers the
 * people involved. The constructor numbers every person partner, and separately every insured
 * person of a health product with a known tariff. AnlegenWeitererRisiken takes the groups holding
 * the most recently updated questions and works on each repeatable group in one of two ways. When
 * its "add another" yes/no question was answered yes, it clones the group and its first questions
 * under the next number. Otherwise, once the group's visible questions are all answered, it
 * appends such a yes/no question. SucheErstelleRisikopruefungFuerVP returns a person's question
 * complexes, creating an empty risk check first if the person has none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.AntragKranken
{
    public partial class BT_BLAntragKranken : BT_BLAntrag
    {
        /// <summary>
        /// Created in the constructor from the same business process data that is passed to the
        /// base class.
        /// </summary>
        public BT_KrankenBasis basis;
        /// <summary>
        /// Maps the partner ID of each BT_Person in PartnerListe to its zero-based position among
        /// persons, as a string ("0", "1", ...). Non-person partners get no number, and a repeated
        /// ID keeps its first number.
        /// </summary>
        Dictionary<string, string> persindex = new Dictionary<string, string>();
        /// <summary>
        /// Maps the partner ID of each insured person to a zero-based string number. Counting runs
        /// on across all qualifying health products of the first sales product, so a person insured
        /// under two products keeps the number from the first.
        /// </summary>
        Dictionary<string, string> vpersindex = new Dictionary<string, string>();
        bool formularGeaendert = false;
        /// <summary>
        /// Read-only to callers; the backing field starts as false.
        /// </summary>
        public bool FormularGeaendert
        {
            get { return formularGeaendert; }
        }

        /// <summary>
        /// Leaves basis null and both index maps empty; only derived types can call it.
        /// </summary>
        protected BT_BLAntragKranken()
        {

        }

        /// <summary>
        /// Returns true when at least one repeatable group qualified for an "add another" question,
        /// even if that question was already there. The ref parameter then holds the last such
        /// group. When neueFelder is false, the "_+" check below is skipped, so any group whose
        /// questions are complete qualifies.
        /// </summary>
        public bool AnlegenWeitererRisiken(ref List<BT_Fragenkomplex> fragenKomplexListe, ref BT_Gliederungspunkt gliederungspunktMitFrage, bool neueFelder)
        {
            bool result = false;
            // Reset first, so a caller sees null when no group qualifies.
            gliederungspunktMitFrage = null;

            // mehrere Risiken
            foreach (BT_Fragenkomplex item in fragenKomplexListe)
            {
                BT_Gliederungspunkt gp = null;
                // gp receives the group that contains the returned questions. If it stays null,
                // each question only loses its letzteAktualisierung marker.
                List<BT_EinfacheFrage> fragen = SucheLetzteAktualisierteFragen(item.Element, ref gp);

                foreach (BT_EinfacheFrage einfacheFrage in fragen)
                {
                    if (gp != null)
                    {
                        // A group without an order number is treated as 1, and that value is
                        // written back to the group.
                        if (!gp.Ordnungsnummer.HasValue)
                        {
                            gp.Ordnungsnummer = 1;
                        }
                        // Local counter: the cloned group gets the next number and its copied
                        // questions the one after. For example, group order 3 gives new group 4
                        // and copied questions 5; the value list copy and the text copy share 5.
                        int ordnungsnummer = gp.Ordnungsnummer.Value;

                        // Only groups carrying an "Expander" info can be repeated; any other group
                        // just has the question's marker cleared in the else branch.
                        if (gp.TechnischeInfo.FirstOrDefault(t => t.ID == "Expander") != null)
                        {
                            string gpName = gp.Text;
                            string anzahl = "";
                            if (gp.Text.Contains(" ("))
                            {
                                // The title is split as "<name> <count> (<suffix>)". For example,
                                // "Diagnose 2 (Details)" yields gpName "Diagnose" and anzahl "2".
                                // A last word that is not a number counts as 1 once "yes" is
                                // chosen.
                                gpName = gpName.Remove(gpName.IndexOf(" ("));
                                if (gpName.LastIndexOf(" ") > 0)
                                {
                                    anzahl = gpName.Substring(gpName.LastIndexOf(" ") + 1);
                                    gpName = gpName.Remove(gpName.LastIndexOf(" "));
                                }
                            }
                            else
                            {
                                // Without parentheses the last word is the count. "Medikament 3"
                                // yields gpName "Medikament" and anzahl "3". A title without a
                                // space keeps anzahl empty, which AnzahlAlsZahl reads as 1.
                                if (gp.Text.LastIndexOf(" ") > 0)
                                {
                                    anzahl = gpName.Substring(gpName.LastIndexOf(" ") + 1);
                                    gpName = gpName.Remove(gpName.LastIndexOf(" "));
                                }
                            }

                            // Groups whose base name contains "Hausarzt" are not handled at all,
                            // and their questions keep the letzteAktualisierung marker.
                            if (!gpName.Contains("Hausarzt"))
                            {
                                // Recognises the "add another" question, either by the exact ID
                                // created below or by any ID containing "weitere ". It is handled
                                // here and the rest of the loop body is skipped.
                                if (einfacheFrage is BT_FrageJaNein && (einfacheFrage.TechnischeID == ("weitereAnlegen " + gpName) || einfacheFrage.TechnischeID.Contains("weitere ")))
                                {
                                    // An unanswered add-another question is skipped and keeps its
                                    // marker.
                                    if (!FrageHatAntwort(einfacheFrage))
                                    {
                                        continue;
                                    }
                                    BT_AntwortJaNein antwortJaNein = (einfacheFrage as BT_FrageJaNein).AntwortJaNein;

                                    // The add-another question's Einstieg info is later attached
                                    // to the copied questions.
                                    BT_WertMitID einstieg = einfacheFrage.LiefereTechnischeInfo("Einstieg");

                                    // Yes: the question is removed from the old group, so the old
                                    // group shows no add-another question, and a numbered copy of
                                    // the group is built.
                                    if (antwortJaNein.Entscheidung == true)
                                    {
                                        gp.Element.Remove(einfacheFrage);

                                        // Neues Gliederungspunkt mit Kopie der Fragen erstellen
                                        BT_Gliederungspunkt neuerGliederungspunkt = new BT_Gliederungspunkt
                                        {
                                            Text = gpName + " " + (AnzahlAlsZahl(anzahl) + 1)
                                        };

                                        // The new title is the base name plus count + 1:
                                        // "Diagnose" with anzahl "2" becomes "Diagnose 3", and
                                        // with anzahl "" becomes "Diagnose 2".
                                        ordnungsnummer = ordnungsnummer + 1;

                                        neuerGliederungspunkt.Ordnungsnummer = ordnungsnummer;

                                        neuerGliederungspunkt.AddTechnischeInfo("Expander", "true");
                                        // The OKButton info object of the old group is added to
                                        // the new group too, and it is removed from the old group
                                        // once the copy is complete.
                                        BT_WertMitID wmidNeu = gp.LiefereTechnischeInfo("OKButton");
                                        if (wmidNeu != null)
                                        {
                                            neuerGliederungspunkt.TechnischeInfo.Add(wmidNeu);
                                        }

                                        int gliederungspunktIndex = -1;
                                        List<BT_Element> teilSegmentGliederungspunkte = new List<BT_Element>();
                                        // Locates the list that holds the old group, by its title,
                                        // and its index there, so the clone is inserted directly
                                        // after it.
                                        SucheElementListeMitGliederungspunkt(item.Element, gp.Text, ref teilSegmentGliederungspunkte, ref gliederungspunktIndex);
                                        teilSegmentGliederungspunkte.Insert(gliederungspunktIndex + 1, neuerGliederungspunkt);

                                        ordnungsnummer = ordnungsnummer + 1;
                                        // Kopie
                                        BT_Element einfacheFrageElement = gp.Element[0];
                                        // The template is the old group's first element plus, if
                                        // present, its second. A value list question followed by a
                                        // text question is copied as a pair; a leading text
                                        // question is copied alone.
                                        BT_Element einstiegswertelisteElement = null;
                                        if (gp.Element.Count > 1)
                                        {
                                            einstiegswertelisteElement = gp.Element[1];
                                        }
                                        BT_FrageText frageText = null;
                                        if (einfacheFrageElement is BT_FrageText)
                                        {
                                            frageText = einfacheFrageElement as BT_FrageText;
                                        }
                                        else if (einfacheFrageElement is BT_FrageWertelisteMitID && einstiegswertelisteElement is BT_FrageText)
                                        {
                                            BT_FrageWertelisteMitID fragenlisteMitIDKopie = einfacheFrageElement as BT_FrageWertelisteMitID;

                                            string techId = fragenlisteMitIDKopie.TechnischeID;
                                            // Renumbers the technical ID. A leading character
                                            // equal to the old count is dropped and the new count
                                            // is prefixed: "2Krankheit" with anzahl "2" becomes
                                            // "3Krankheit", while "Krankheit" with anzahl ""
                                            // becomes "2Krankheit". Only a one-character count can
                                            // match.
                                            if (techId[0].ToString() == anzahl)
                                            {
                                                techId = techId.Substring(1);
                                            }
                                            int newAnzahl = AnzahlAlsZahl(anzahl) + 1;
                                            techId = newAnzahl.ToString() + techId;

                                            BT_FrageWertelisteMitID newFragenlisteMitID = new BT_FrageWertelisteMitID
                                            {
                                                Text = "Bitte erfassen Sie eine weitere " + gpName,
                                                Ordnungsnummer = ordnungsnummer,
                                                TechnischeID = techId,
                                                Erlaeuterung = fragenlisteMitIDKopie.Erlaeuterung
                                            };

                                            // The copy takes the template's info entries except
                                            // NurAnzeige, so the copy does not keep the template's
                                            // display-only flag.
                                            newFragenlisteMitID.TechnischeInfo.AddRange(fragenlisteMitIDKopie.TechnischeInfo);
                                            newFragenlisteMitID.TechnischeInfo.Remove(newFragenlisteMitID.LiefereTechnischeInfo("NurAnzeige"));

                                            // The following three checks run in order, and each
                                            // later match overwrites the text set before it. This
                                            // one takes the template text from six characters past
                                            // "zu 2", capped at the text length.
                                            if (fragenlisteMitIDKopie.Text.Contains("zu 2"))
                                            {
                                                string bezeichnung = fragenlisteMitIDKopie.Text.Substring(Math.Min(fragenlisteMitIDKopie.Text.IndexOf("zu 2") + 6, fragenlisteMitIDKopie.Text.Length));
                                                newFragenlisteMitID.Text = "Bitte erfassen Sie ein weiteres " + bezeichnung;
                                            }
                                            // Applies only if the text built so far still contains
                                            // "zu 2". It then takes the part of gpName six
                                            // characters past "zu 2".
                                            if (newFragenlisteMitID.Text.Contains("zu 2"))
                                            {
                                                string bezeichnung = gpName.Substring(gpName.IndexOf("zu 2") + 6);
                                                newFragenlisteMitID.Text = "Bitte erfassen Sie ein weiteres " + bezeichnung;
                                            }
                                            // Any text still containing "zu " is finally replaced
                                            // with the part of gpName after the first ") ".
                                            if (newFragenlisteMitID.Text.Contains("zu "))
                                            {
                                                string bezeichnung = gpName.Substring(gpName.IndexOf(") ") + ") ".Length);
                                                newFragenlisteMitID.Text = "Bitte erfassen Sie ein weiteres " + bezeichnung;
                                            }
                                            // A trailing number after the last underscore is
                                            // incremented: "Frage_2" becomes "Frage_3". That part
                                            // must parse as an integer, because Convert.ToInt32
                                            // throws otherwise. An ID without an underscore past
                                            // position 0 is taken unchanged.
                                            if (fragenlisteMitIDKopie.FachlicheID.LastIndexOf("_") > 0)
                                            {
                                                string fachlicheID = fragenlisteMitIDKopie.FachlicheID.Substring(0, fragenlisteMitIDKopie.FachlicheID.LastIndexOf("_") + 1);
                                                int nummer = Convert.ToInt32(fragenlisteMitIDKopie.FachlicheID.Substring(fragenlisteMitIDKopie.FachlicheID.LastIndexOf("_") + 1)) + 1;
                                                fachlicheID += nummer.ToString();
                                                newFragenlisteMitID.FachlicheID = fachlicheID;                                                
                                            }
                                            else
                                            {
                                                newFragenlisteMitID.FachlicheID = fragenlisteMitIDKopie.FachlicheID;
                                            }

                                            // A new list is used so that entries added to the copy
                                            // do not change the template's list; the value entries
                                            // themselves are the same objects.
                                            newFragenlisteMitID.WertMitID = new BT_List<BT_WertMitID>();
                                            newFragenlisteMitID.WertMitID.AddRange(fragenlisteMitIDKopie.WertMitID);
                                            if (einstieg != null)
                                            {
                                                newFragenlisteMitID.TechnischeInfo.Add(einstieg);
                                            }

                                            neuerGliederungspunkt.Element.Add(newFragenlisteMitID);

                                            // In the pair case the text question to copy is the
                                            // second element.
                                            frageText = einstiegswertelisteElement as BT_FrageText;
                                        }

                                        // die inneren Elemente kopieren
                                        string techIDText = frageText.TechnischeID;
                                        // Same renumbering as for the value list ID above, so both
                                        // copied questions carry the same new count prefix.
                                        if (techIDText[0].ToString() == anzahl)
                                        {
                                            techIDText = techIDText.Substring(1);
                                        }
                                        techIDText = (AnzahlAlsZahl(anzahl) + 1) + techIDText;

                                        BT_FrageText frageTextNew = new BT_FrageText
                                        {
                                            Text = "Bitte erfassen Sie weitere " + gpName,
                                            Ordnungsnummer = ordnungsnummer,
                                            TechnischeID = techIDText,
                                            Erlaeuterung = frageText.Erlaeuterung
                                        };
                                        // Uses different wording for groups whose name contains
                                        // "Medikament".
                                        if (gpName.Contains("Medikament"))
                                        {
                                            frageTextNew.Text = "Bitte erfassen Sie eine weiteres " + gpName;
                                        }
                                        // Turns a "_verweis" part into "_+". The "_+" marker is
                                        // what withholds the add-another question further down
                                        // when neueFelder is true.
                                        frageTextNew.TechnischeID = frageTextNew.TechnischeID.Replace("_verweis", "_+");
                                        // Only the Relation and SucheIn infos are carried over
                                        // from the template text question; its other infos are
                                        // not.
                                        BT_WertMitID relation = frageText.TechnischeInfo.FirstOrDefault(t => t.ID == "Relation");
                                        if (relation != null)
                                        {
                                            frageTextNew.TechnischeInfo.Add(relation);
                                        }
                                        BT_WertMitID durchsuchung = frageText.TechnischeInfo.FirstOrDefault(t => t.ID == "SucheIn");
                                        if (durchsuchung != null)
                                        {
                                            frageTextNew.TechnischeInfo.Add(durchsuchung);
                                        }
                                        if (frageText.FachlicheID.LastIndexOf("_") > 0)
                                        {
                                            string fachlicheID = frageText.FachlicheID.Substring(0, frageText.FachlicheID.LastIndexOf("_") + 1);
                                            int nummer = Convert.ToInt32(frageText.FachlicheID.Substring(frageText.FachlicheID.LastIndexOf("_") + 1)) + 1;
                                            fachlicheID += nummer.ToString();
                                            frageTextNew.FachlicheID = fachlicheID;
                                        }
                                        else
                                        {
                                            frageTextNew.FachlicheID = frageText.FachlicheID;
                                        }

                                        // The new text question is flagged keinUpdate, and it also
                                        // receives the Einstieg info when one was found.
                                        frageTextNew.AddTechnischeInfo("keinUpdate", "true");
                                        if (einstieg != null)
                                        {
                                            frageTextNew.TechnischeInfo.Add(einstieg);
                                        }

                                        neuerGliederungspunkt.Element.Add(frageTextNew);

                                        // Button für neues erstelltes Gliederungspunkt behalten, Wert erst beim nächster Update entfernen
                                        if (wmidNeu != null)
                                        {
                                            gp.TechnischeInfo.Remove(wmidNeu);
                                        }
                                    }
                                    else
                                    {
                                        // Wert für letzteAktualisierung entfernen
                                        BT_WertMitID wmid = einfacheFrage.LiefereTechnischeInfo("letzteAktualisierung");
                                        // No: the question stays in the group with its answer, and
                                        // only its letzteAktualisierung marker is cleared.
                                        if (wmid != null)
                                        {
                                            einfacheFrage.TechnischeInfo.Remove(wmid);
                                        }
                                    }
                                    // Skips the completeness check below for the add-another
                                    // question itself.
                                    continue;
                                }

                                // Only visible questions count here: required ones, plus optional
                                // ones marked erstmaligAngelegt. If none match, every question of
                                // the group is checked instead.
                                List<BT_Element> fragenListe = gp.Element.Where(e => e is BT_EinfacheFrage && ((e as BT_EinfacheFrage).Optional == false || e.TechnischeInfo.Any(t => t.ID == "erstmaligAngelegt")) && e.LiefereTechnischeInfo("Unsichtbar") == null).ToList();
                                if (!fragenListe.Any())
                                {
                                    fragenListe = gp.Element.Where(e => e is BT_EinfacheFrage).ToList();
                                }

                                // Wenn alle Fragen im anzuzeigenden Bereich ausgefüllt sind, kann ein weiteres hinzugefügt werden
                                // Zuletzt aktuallisiertes Gliederungspunkt ermitteln
                                // Ausnahme ist die Durchreichefrage
                                bool showYesNo = true;
                                // Defaults to the last question in the list; the scan below may
                                // select an earlier one instead.
                                BT_Element letztesGliederungspunkt = fragenListe.LastOrDefault();
                                foreach (BT_Element element in fragenListe)
                                {
                                    // A question titled "Ort" may stay empty; any other unanswered
                                    // question blocks the offer and stops the scan.
                                    if ((element as BT_EinfacheFrage).Text != "Ort" && !FrageHatAntwort(element as BT_EinfacheFrage))
                                    {
                                        showYesNo = false;
                                        break;
                                    }
                                    // An answered "Bereits erfasste Versicherungen" with a first
                                    // value other than "999999" ends the scan. It becomes the
                                    // element checked against the "_+" marker below.
                                    if ((element as BT_EinfacheFrage).Text == "Bereits erfasste Versicherungen" && FrageHatAntwort(element as BT_EinfacheFrage) && (element as BT_FrageWertelisteMitID).AntwortWertelisteMitID.WertMitID[0].Wert != "999999")
                                    {
                                        letztesGliederungspunkt = element;
                                        break;
                                    }
                                }
                                // zusätzlich wird geprüft, ob es sich dabei um ein Durchreichefeld handelt
                                if (letztesGliederungspunkt == null || letztesGliederungspunkt == einfacheFrage || showYesNo)
                                {
                                    // When neueFelder is true, the offer is withheld if the
                                    // selected element is a question whose technical ID contains
                                    // "_+", as the copied text questions do.
                                    if (!(letztesGliederungspunkt is BT_EinfacheFrage && (letztesGliederungspunkt as BT_EinfacheFrage).TechnischeID.Contains("_+")) || !neueFelder)
                                    {
                                        // The result and the group are reported even when the
                                        // add-another question already exists and is not added
                                        // again.
                                        result = true;
                                        gliederungspunktMitFrage = gp;
                                        // Frage hinzufügen
                                        BT_FrageJaNein ausschreibefrage = new BT_FrageJaNein();
                                        if (gpName.Contains("Medikament"))
                                        {
                                            ausschreibefrage.Text = "Weiteres " + gpName + " anlegen?";
                                        }
                                        else
                                        {
                                            ausschreibefrage.Text = "Weitere " + gpName + " anlegen?";
                                        }
                                        // The same string is used for all three IDs; the exact-ID
                                        // check above recognises the question on a later call.
                                        ausschreibefrage.FachlicheID = "weitereAnlegen " + gpName;
                                        ausschreibefrage.TechnischeID = "weitereAnlegen " + gpName;
                                        ausschreibefrage.Erlaeuterung = "weitereAnlegen " + gpName;

                                        // technische Info, das auf false geschaltet wird
                                        ausschreibefrage.AddTechnischeInfo("keinUpdateBeiFalse", "true");
                                        ausschreibefrage.AddTechnischeInfo("keinDruck", "true");

                                        ausschreibefrage.Optional = false;
                                        // Adds the question only if the group does not already
                                        // have one with this ID, so repeated calls do not
                                        // duplicate it.
                                        if (SucheEinfacheFrageAusElementListe(gp.Element, ausschreibefrage.TechnischeID) == null)
                                        {
                                            // The new question takes the Einstieg info of the
                                            // group's current last element, if it has one.
                                            BT_WertMitID einstieg = gp.Element.LastOrDefault()?.LiefereTechnischeInfo("Einstieg");
                                            if (einstieg != null)
                                            {
                                                ausschreibefrage.TechnischeInfo.Add(einstieg);
                                            }

                                            // The question is appended with a preset "no" answer,
                                            // and the group is flagged to show a button row.
                                            gp.Element.Add(ausschreibefrage);
                                            // auf false gesetzt
                                            ausschreibefrage.AntwortJaNein = new BT_AntwortJaNein
                                            {
                                                Entscheidung = false
                                            };

                                            gp.AddTechnischeInfo("ButtonZeile", "true");
                                        }
                                    }
                                }

                                // Wert für letzteAktualisierung entfernen
                                BT_WertMitID wmid3 = einfacheFrage.LiefereTechnischeInfo("letzteAktualisierung");
                                if (wmid3 != null)
                                {
                                    einfacheFrage.TechnischeInfo.Remove(wmid3);
                                }
                            }
                        }
                        else
                        {
                            // Wert für letzteAktualisierung entfernen
                            BT_WertMitID wmid2 = einfacheFrage.LiefereTechnischeInfo("letzteAktualisierung");
                            // Non-repeatable group: only the marker is cleared.
                            if (wmid2 != null)
                            {
                                einfacheFrage.TechnischeInfo.Remove(wmid2);
                            }
                        }
                    }
                    else
                    {
                        // Wert für letzteAktualisierung entfernen
                        BT_WertMitID wmid4 = einfacheFrage.LiefereTechnischeInfo("letzteAktualisierung");
                        // No group was found for the question: only the marker is cleared.
                        if (wmid4 != null)
                        {
                            einfacheFrage.TechnischeInfo.Remove(wmid4);
                        }
                    }
                }
            }

            // True if at least one group was reported through gliederungspunktMitFrage.
            return result;
        }

        public BT_BLAntragKranken(BT_Geschaeftsvorgang _daten)
            : base(_daten)
        {
            // Every other part of the constructor only fills the two index maps.
            basis = new BT_KrankenBasis(_daten);

            // Versicherungsnehmerindex
            int index = 0;//ID Counter  
            // Numbers only person partners, in PartnerListe order, starting at 0.
            foreach (BT_Partner item in PartnerListe)
            {
                if (item is BT_Person)
                {
                    if (!persindex.ContainsKey(item.PartnerID))
                    {
                        persindex.Add(item.PartnerID, (index++).ToString());
                    }
                }
            }

            // versicherte Personen Index
            index = 0;//ID Counter 
            // The data must be a BT_TAA, because the result of the as-cast is used without a null
            // check.
            BT_TAA taa = _daten as BT_TAA;
            // Only the first sales product is examined; with none, vpersindex stays empty.
            if (taa.Verkaufsprodukt.Count > 0)
            {
                foreach (BT_Produkt item in taa.Verkaufsprodukt[0].Produkt)
                {
                    BT_KrankenProdukt krankenProdukt = item as BT_KrankenProdukt;
                    if (krankenProdukt != null)
                    {
                        // A product counts only if one of its elementary products is a BT_Tarif
                        // whose ID KV_TarifID maps to something other than -1.
                        if (krankenProdukt.Elementarprodukt.Any(x => x is BT_Tarif && (int)BT_KrankenBasis.KV_TarifID(((BT_Tarif)x).TarifID) != -1))
                        {
                            foreach (BT_VersichertePerson versichertePerson in krankenProdukt.VersichertePerson)
                            {
                                if (!vpersindex.ContainsKey(versichertePerson.PartnerID))
                                {
                                    vpersindex.Add(versichertePerson.PartnerID, (index++).ToString());
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the person's first health risk check. When there is none, or the list is null, it
        /// attaches a new empty BT_Risikopruefung to ZusaetzlichePartnerdaten, so later calls find
        /// that one.
        /// </summary>
        public static List<BT_Fragenkomplex> SucheErstelleRisikopruefungFuerVP(BT_Person _person)
        {
            List<BT_Risikopruefung> risikopruefung = _person.GetKrankenRisikopruefung();
            BT_Risikopruefung rpVP;
            if (risikopruefung == null || risikopruefung.Count == 0)
            {
                // Risikopruefung anlegen an die Person
                rpVP = new BT_Risikopruefung();
                _person.ZusaetzlichePartnerdaten.Add(rpVP);
            }
            else
            {
                rpVP = risikopruefung[0];
            }
            return rpVP.Fragenkomplex;
        }

        /// <summary>
        /// Reads a count from a title: "3" gives 3, and an empty or non-numeric string gives 1. A
        /// first repeat of an unnumbered group is therefore numbered 2.
        /// </summary>
        private static int AnzahlAlsZahl(string anzahl)
        {
            int zahl;
            return int.TryParse(anzahl, out zahl) ? zahl : 1;
        }
    }
}
