/*
 * Turns one health-question element, and for an outline point its whole subtree, into print
 * blocks; each BT_DruckInfo names a template, a report variant number and the variables to fill
 * in. ErzeugeGesundheitsfragenPOSAntworten tests the element against each question type in turn
 * and appends the matching blocks to one local list. The fragenSammlung dictionary is passed into
 * every recursive call: simple questions add their text under their technical ID, and an outline
 * point processed afterwards takes out the text its Relation entry points to. When formularFeldID
 * is not blank, several question types print named, fillable form fields instead of plain values.
 * Top-level calls hand their list to AddAntwort and nested calls to AddZusatzangabe, so an outline
 * point can append its children's blocks after its own heading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck
    {
        /// <summary>
        /// gliederungPunktJN is true only for children of an outline point; it selects the ...T001
        /// template variants and routes the result to AddZusatzangabe. The type checks are separate
        /// if statements, not else-if, so every branch whose type test matches adds its blocks.
        /// </summary>
        private static AntwortenPos ErzeugeGesundheitsfragenPOSAntworten(BT_Element element, Dictionary<string, string> fragenSammlung, bool gliederungPunktJN = false, string formularFeldID = null)
        {
            AntwortenPos returnValue = new AntwortenPos();
            List<BT_DruckInfo> contentInfo = new List<BT_DruckInfo>();
            BT_DruckInfo druckInfo;
            List<BT_DruckVarWert> variablenListe;
            // Any non-blank formularFeldID switches on form mode; each form field name is built as
            // a prefix, this ID and a fresh Guid, so no two calls produce the same name.
            bool istFormularDruck = !String.IsNullOrWhiteSpace(formularFeldID);

            // A null dictionary is replaced by a local one; it still reaches the recursive calls
            // below but is not visible to the caller.
            if (fragenSammlung == null)
            {
                fragenSammlung = new Dictionary<string, string>();
            }

            // A simple question only records its text here. The first text for an ID is kept,
            // because duplicates are skipped, and blank IDs or texts are never stored.
            if (element is BT_EinfacheFrage)
            {
                BT_EinfacheFrage of = element as BT_EinfacheFrage;
                if (!string.IsNullOrWhiteSpace(of.TechnischeID) && !string.IsNullOrWhiteSpace(of.Text) && !fragenSammlung.ContainsKey(of.TechnischeID))
                {
                    fragenSammlung.Add(of.TechnischeID, of.Text);
                }
            }

            // Yes/no question: in form mode both boxes are printed, otherwise only the chosen one.
            if ((element is BT_FrageJaNein))
            {
                BT_FrageJaNein of = element as BT_FrageJaNein;
                variablenListe = new List<BT_DruckVarWert> { new BT_DruckVarWert("Text", of.Text) };

                if (istFormularDruck)
                {
                    // One Guid is shared by the Ja and Nein boxes, so both get the same FeldName.
                    Guid guid = Guid.NewGuid();
                    // Values are 1/0 when answered and null when unanswered. Example: Entscheidung
                    // false gives Nein = 1 and Ja = 0; a missing answer gives null for both.
                    variablenListe.Add(new BT_DruckVarWert("Nein", of.AntwortJaNein != null && of.AntwortJaNein.Entscheidung != null ? (of.AntwortJaNein.Entscheidung == false ? 1 : 0) : (int?)null) { Checkbox = true, FeldName = String.Format("ZF_JaNein_{0}_{1}", formularFeldID, guid) });
                    variablenListe.Add(new BT_DruckVarWert("Ja", of.AntwortJaNein != null && of.AntwortJaNein.Entscheidung != null ? (of.AntwortJaNein.Entscheidung == true ? 1 : 0) : (int?)null) { Checkbox = true, FeldName = String.Format("ZF_JaNein_{0}_{1}", formularFeldID, guid) });
                    druckInfo = new BT_DruckInfo("BT601T002", variablenListe) { VariantenNrInReport = 6012, Abstand = BT_BausteinAbstand.OhneInds };
                }
                else
                {
                    if (of.AntwortJaNein != null && of.AntwortJaNein.Entscheidung != null)
                    {
                        // Without a form only the chosen answer is printed as a checked box. A
                        // null Entscheidung prints no box.
                        variablenListe.Add(new BT_DruckVarWert(of.AntwortJaNein.Entscheidung == false ? "Nein" : "Ja", 1) { Checkbox = true });
                    }
                    // Inside an outline point the T001 template is used, at top level T000; the
                    // same pattern repeats in the other branches.
                    if (gliederungPunktJN)
                    {
                        druckInfo = new BT_DruckInfo("BT601T001", variablenListe) { VariantenNrInReport = 6011, Abstand = BT_BausteinAbstand.OhneInds };
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfo("BT601T000", variablenListe) { VariantenNrInReport = 6010, Abstand = BT_BausteinAbstand.OhneInds };
                    }
                }
                contentInfo.Add(druckInfo);
            }


            // Number question. Form mode makes no difference here; only the decimal flag changes
            // the output.
            if ((element is BT_FrageZahl))
            {
                // Two decimals are printed only when a TechnischeInfo entry has ID
                // "ZahlMitNachkommstellen" and the exact value "true".
                bool zahlMitNachkommaStellen = element.TechnischeInfo.Any(t => t != null && t.ID == "ZahlMitNachkommstellen" && t.Wert == "true");
                BT_FrageZahl of = element as BT_FrageZahl;
                variablenListe = new List<BT_DruckVarWert> { new BT_DruckVarWert("Text", of.Text) };
                // Formatting uses the current culture. Example: 3.456 prints as 3.46 with N2
                // (decimal separator per culture) and as 3 with N0; a missing answer prints an
                // empty string.
                variablenListe.Add(new BT_DruckVarWert("Zahl", of.AntwortZahl != null && of.AntwortZahl.Zahl != null ? of.AntwortZahl.Zahl.Value.ToString(zahlMitNachkommaStellen ? "N2" : "N0") : string.Empty));
                if (gliederungPunktJN)
                {
                    druckInfo = new BT_DruckInfo("BT602T001", variablenListe) { VariantenNrInReport = 6021, Abstand = BT_BausteinAbstand.OhneInds };
                }
                else
                {
                    druckInfo = new BT_DruckInfo("BT602T000", variablenListe) { VariantenNrInReport = 6020, Abstand = BT_BausteinAbstand.OhneInds };
                }
                contentInfo.Add(druckInfo);
            }


            // Free-text question. A technical classification entry, if present, replaces the
            // question and its answer entirely.
            if ((element is BT_FrageText))
            {
                BT_WertMitID wert;
                // The entries are tried in the order Erkrankung, Medikament, Untersuchung,
                // Laborwert, and the first one with a non-blank value wins.
                wert = element.TechnischeInfo.Find(t => t != null && t.ID == "Erkrankung" && !string.IsNullOrWhiteSpace(t.Wert));
                if (wert == null)
                {
                    wert = element.TechnischeInfo.Find(t => t != null && t.ID == "Medikament" && !string.IsNullOrWhiteSpace(t.Wert)) 
                            ?? element.TechnischeInfo.Find(t => t != null && t.ID == "Untersuchung" && !string.IsNullOrWhiteSpace(t.Wert)) 
                            ?? element.TechnischeInfo.Find(t => t != null && t.ID == "Laborwert" && !string.IsNullOrWhiteSpace(t.Wert));
                }
                // This branch ignores the answer, form mode and gliederungPunktJN; it always uses
                // BT610T000. Text carries the entry's value and Art carries its ID.
                if (wert != null)
                {
                    string contentWert = wert.Wert ?? string.Empty;
                    string contentWertID = wert.ID ?? string.Empty;
                    variablenListe = new List<BT_DruckVarWert> { new BT_DruckVarWert("Text", contentWert), new BT_DruckVarWert("Art", contentWertID) };
                    // The optional "siehe" entry fills the Erkrankung variable, or an empty string
                    // when it is absent.
                    wert = element.TechnischeInfo.Find(t => t != null && t.ID == "siehe" && !string.IsNullOrWhiteSpace(t.Wert));
                    contentWert = wert == null ? string.Empty : wert.Wert ?? string.Empty;
                    variablenListe.Add(new BT_DruckVarWert("Erkrankung", contentWert));
                    druckInfo = new BT_DruckInfo("BT610T000", variablenListe) { VariantenNrInReport = 6100, Abstand = BT_BausteinAbstand.OhneInds };
                    contentInfo.Add(druckInfo);
                }
                else
                {
                    BT_FrageText of = element as BT_FrageText;
                    variablenListe = new List<BT_DruckVarWert> { new BT_DruckVarWert("Text", of.Text) };
                    // In form mode a blank answer becomes null rather than empty text, and the
                    // field is given a width of 600.
                    if (istFormularDruck)
                    {
                        variablenListe.Add(new BT_DruckVarWert("Text2", of.AntwortText != null && !String.IsNullOrWhiteSpace(of.AntwortText.Freitext) ? of.AntwortText.Freitext : null) { FeldName = String.Format("ZF_Text_{0}_{1}", formularFeldID, Guid.NewGuid()), FeldBreite = 600 });
                        druckInfo = new BT_DruckInfo("BT603T002", variablenListe) { VariantenNrInReport = 6032, Abstand = BT_BausteinAbstand.OhneInds };
                    }
                    else
                    {
                        // Outside form mode the Freitext is passed on unchanged, even if it is
                        // null or blank.
                        variablenListe.Add(new BT_DruckVarWert("Text2", of.AntwortText != null ? of.AntwortText.Freitext : string.Empty));
                        if (gliederungPunktJN)
                        {
                            druckInfo = new BT_DruckInfo("BT603T001", variablenListe) { VariantenNrInReport = 6031, Abstand = BT_BausteinAbstand.OhneInds };
                        }
                        else
                        {
                            druckInfo = new BT_DruckInfo("BT603T000", variablenListe) { VariantenNrInReport = 6030, Abstand = BT_BausteinAbstand.OhneInds };
                        }
                    }
                    contentInfo.Add(druckInfo);
                }
            }


            // Question with a list of options. An option counts as chosen when some answer's Wert
            // equals the option's ID.
            if ((element is BT_FrageWertelisteMitID))
            {
                BT_FrageWertelisteMitID of = element as BT_FrageWertelisteMitID;
                if (istFormularDruck)
                {
                    // Every option shares this Guid, and so the same field name, unless
                    // MehrfachAntwortErlaubt is true; then each option gets its own.
                    Guid guid = Guid.NewGuid();
                    variablenListe = new List<BT_DruckVarWert> { new BT_DruckVarWert("Text", of.Text) };
                    int i = 0;
                    // Layout: the first block holds the question and options 1 and 2, and every
                    // further option gets a block of its own. Example: 4 options give BT604T004
                    // (options 1 and 2), then BT604T005, BT604T005 and finally BT609T000.
                    foreach (BT_WertMitID wert in of.WertMitID.OfType<BT_WertMitID>())
                    {
                        i++;
                        if (of.MehrfachAntwortErlaubt == true)
                        {
                            guid = Guid.NewGuid();
                        }
                        if (i > 2)
                        {
                            // From the third option on, a new list is started without the question
                            // text.
                            variablenListe = new List<BT_DruckVarWert> { new BT_DruckVarWert("Text3", wert.Wert) };
                        }
                        else if (i == 2)
                        {
                            // The second option is appended to the list begun for the first
                            // option; no block is added for it at i == 2.
                            variablenListe.Add(new BT_DruckVarWert("Text3", wert.Wert));
                        }
                        else if (i == 1)
                        {
                            variablenListe.Add(new BT_DruckVarWert("Text2", wert.Wert));
                        }
                        BT_WertMitID w = wert;
                        // Compares the answer's Wert with the option's ID, not with the option's
                        // text.
                        BT_WertMitID antwort = of.AntwortWertelisteMitID == null ? null : (of.AntwortWertelisteMitID.WertMitID.OfType<BT_WertMitID>()).FirstOrDefault((BT_WertMitID wert2) => wert2.Wert == w.ID);
                        // Options after the first use the Ja2 box, the first uses Ja; chosen gives
                        // 1, otherwise null.
                        if (i > 1)
                        {
                            variablenListe.Add(new BT_DruckVarWert("Ja2", antwort == null ? (int?)null : 1) { Checkbox = true, FeldName = String.Format("ZF_Ja_{0}_{1}", formularFeldID, guid) });
                        }
                        else
                        {
                            variablenListe.Add(new BT_DruckVarWert("Ja", antwort == null ? (int?)null : 1) { Checkbox = true, FeldName = String.Format("ZF_Ja_{0}_{1}", formularFeldID, guid) });
                        }
                        
                        if (i == 1)
                        {
                            contentInfo.Add(new BT_DruckInfo("BT604T004", variablenListe) { VariantenNrInReport = 6044, Abstand = BT_BausteinAbstand.OhneInds });
                        }
                        else if (i > 2)
                        {
                            contentInfo.Add(new BT_DruckInfo("BT604T005", variablenListe) { VariantenNrInReport = 6045, Abstand = BT_BausteinAbstand.OhneInds });
                        }
                    }

                    // If at least one box is checked, meaning its Wert holds an int, every
                    // still-null box is set to 0. If nothing was chosen, all boxes stay null. The
                    // check covers every block in contentInfo so far.
                    if (contentInfo.Any(a => a.VariablenListe.Any(v => v.Checkbox && v.Wert is Int32?)))
                    {
                        contentInfo.ForEach(a => a.VariablenListe.ForEach(v => 
                            { 
                                if (v.Checkbox && v.Wert == null) v.Wert = 0; 
                            })
                        );
                    }

                    // A block without variables is added after the option blocks, whether or not
                    // anything was chosen.
                    contentInfo.Add(new BT_DruckInfo("BT609T000") { VariantenNrInReport = 6090, Abstand = BT_BausteinAbstand.OhneInds });
                }
                else
                {
                    // Outside form mode only the chosen options are printed, one full block each
                    // with the question text and a checked box. Without an answer nothing at all
                    // is printed for this question.
                    foreach (BT_WertMitID wert in of.WertMitID.OfType<BT_WertMitID>())
                    {
                        if (of.AntwortWertelisteMitID != null)
                        {
                            BT_WertMitID w = wert;
                            if ((of.AntwortWertelisteMitID.WertMitID.OfType<BT_WertMitID>()).Any(wert2 => wert2.Wert == w.ID))
                            {
                                variablenListe = new List<BT_DruckVarWert>();
                                variablenListe.Add(new BT_DruckVarWert("Text", of.Text));
                                variablenListe.Add(new BT_DruckVarWert("Text2", wert.Wert));
                                variablenListe.Add(new BT_DruckVarWert("Ja", 1) { Checkbox = true });
                                if (gliederungPunktJN)
                                {
                                    druckInfo = new BT_DruckInfo("BT604T001", variablenListe) { VariantenNrInReport = 6041, Abstand = BT_BausteinAbstand.OhneInds };
                                }
                                else
                                {
                                    druckInfo = new BT_DruckInfo("BT604T000", variablenListe) { VariantenNrInReport = 6040, Abstand = BT_BausteinAbstand.OhneInds };
                                }
                                contentInfo.Add(druckInfo);
                            }
                        }
                    }
                }
            }

            // Date question. The EfiTyp format is applied only in form mode.
            if ((element is BT_FrageDatum))
            {
                BT_FrageDatum of = element as BT_FrageDatum;
                variablenListe = new List<BT_DruckVarWert> { new BT_DruckVarWert("Text", of.Text) };
                BT_WertMitID efiTyp = element.TechnischeInfo.Find(t => t != null && t.ID == "EfiTyp" && !string.IsNullOrWhiteSpace(t.Wert));
                // The EfiTyp value is turned into a .NET format string by replacing T with d and J
                // with y. Example: "TT.MM.JJJJ" becomes "dd.MM.yyyy", which is also the default.
                string datumFormatString = efiTyp != null ? efiTyp.Wert.Replace('T', 'd').Replace('J', 'y') : "dd.MM.yyyy";
                if (istFormularDruck)
                {
                    // The form field gets null when no DateTime is set, and a width of 300. The
                    // block is created on the same line.
                    variablenListe.Add(new BT_DruckVarWert("Datum", of.AntwortDatum != null && of.AntwortDatum.Datum_DateTime.HasValue && !String.IsNullOrWhiteSpace(of.AntwortDatum.Datum_DateTime.Value.ToString(datumFormatString)) ? of.AntwortDatum.Datum_DateTime.Value.ToString(datumFormatString) : null) { FeldName = String.Format("ZF_Datum_{0}_{1}", formularFeldID, Guid.NewGuid()), FeldBreite = 300 }); druckInfo = new BT_DruckInfo("BT605T002", variablenListe) { VariantenNrInReport = 6052, Abstand = BT_BausteinAbstand.OhneInds };
                }
                else
                {
                    // Outside form mode the stored Datum_Datum string is printed as is, without
                    // reformatting.
                    variablenListe.Add(new BT_DruckVarWert("Datum", of.AntwortDatum != null ? of.AntwortDatum.Datum_Datum : string.Empty));
                    if (gliederungPunktJN)
                    {
                        druckInfo = new BT_DruckInfo("BT605T001", variablenListe) { VariantenNrInReport = 6051, Abstand = BT_BausteinAbstand.OhneInds };
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfo("BT605T000", variablenListe) { VariantenNrInReport = 6050, Abstand = BT_BausteinAbstand.OhneInds };
                    }
                }
                contentInfo.Add(druckInfo);
            }

            // Number with unit. The number is always printed without decimals (N0), regardless of
            // any decimal flag.
            if ((element is BT_FrageZahlMitEinheit))
            {
                BT_FrageZahlMitEinheit of = element as BT_FrageZahlMitEinheit;
                variablenListe = new List<BT_DruckVarWert>();
                variablenListe.Add(new BT_DruckVarWert("Text", of.Text));
                variablenListe.Add(new BT_DruckVarWert("Zahl", of.AntwortZahlMitEinheit != null && of.AntwortZahlMitEinheit.Zahl != null ? of.AntwortZahlMitEinheit.Zahl.Value.ToString("N0") : string.Empty));
                // A missing answer, unit or unit value all give an empty string.
                variablenListe.Add(new BT_DruckVarWert("Einheit", of.AntwortZahlMitEinheit != null && of.AntwortZahlMitEinheit.WertMitID != null ? of.AntwortZahlMitEinheit.WertMitID.Wert ?? string.Empty : string.Empty));
                if (gliederungPunktJN)
                {
                    druckInfo = new BT_DruckInfo("BT607T001", variablenListe) { VariantenNrInReport = 6071, Abstand = BT_BausteinAbstand.OhneInds };
                }
                else
                {
                    druckInfo = new BT_DruckInfo("BT607T000", variablenListe) { VariantenNrInReport = 6070, Abstand = BT_BausteinAbstand.OhneInds };
                }
                contentInfo.Add(druckInfo);
            }


            // Period question: Von_Datum and Bis_Datum are printed as given, and empty when there
            // is no answer.
            if ((element is BT_FrageZeitraum))
            {
                BT_FrageZeitraum of = element as BT_FrageZeitraum;
                variablenListe = new List<BT_DruckVarWert>();
                variablenListe.Add(new BT_DruckVarWert("Text", of.Text));
                variablenListe.Add(new BT_DruckVarWert("Datum1", of.AntwortZeitraum != null ? of.AntwortZeitraum.Von_Datum : string.Empty));
                variablenListe.Add(new BT_DruckVarWert("Datum2", of.AntwortZeitraum != null ? of.AntwortZeitraum.Bis_Datum : string.Empty));
                if (gliederungPunktJN)
                {
                    druckInfo = new BT_DruckInfo("BT608T001", variablenListe) { VariantenNrInReport = 6081, Abstand = BT_BausteinAbstand.OhneInds };
                }
                else
                {
                    druckInfo = new BT_DruckInfo("BT608T000", variablenListe) { VariantenNrInReport = 6080, Abstand = BT_BausteinAbstand.OhneInds };
                }
                contentInfo.Add(druckInfo);
            }


            // Only top-level outline points are handled here. A nested outline point skips this
            // branch, so its children are not visited and it ends below with a Zusatzangabe built
            // from whatever blocks other branches added.
            if (!gliederungPunktJN && (element is BT_Gliederungspunkt))
            {
                BT_Gliederungspunkt of = element as BT_Gliederungspunkt;
                // In form mode the heading shows just the outline point's text, with no relation
                // or classification.
                if (istFormularDruck)
                {
                    variablenListe = new List<BT_DruckVarWert> { new BT_DruckVarWert("Text", of.Text) };
                    druckInfo = new BT_DruckInfo("BT606T002", variablenListe) { VariantenNrInReport = 6062, Abstand = BT_BausteinAbstand.OhneInds };
                }
                else
                {
                    // The first child with a non-blank Relation entry is used, and that entry's
                    // value is looked up as a key in fragenSammlung.
                    BT_Element relatedElement = of.Element.Find(e => e != null && e.TechnischeInfo.Any(t => t != null && t.ID == "Relation" && !string.IsNullOrWhiteSpace(t.Wert)));
                    string relationText = string.Empty;
                    string relationNr = string.Empty;
                    if (relatedElement != null)
                    {
                        string relatedElementID = relatedElement.TechnischeInfo.Find(t => t != null && t.ID == "Relation" && !string.IsNullOrWhiteSpace(t.Wert)).Wert;
                        // The text is removed after use, so each collected question text serves at
                        // most one outline point. It must have been collected by an earlier call,
                        // because this point's own children are processed only after this lookup.
                        if (fragenSammlung.ContainsKey(relatedElementID))
                        {
                            relationText = fragenSammlung[relatedElementID];
                            fragenSammlung.Remove(relatedElementID);
                        }
                        // Splits at the first ". ". Example: "12. Any surgery?" gives relationNr
                        // "12" and relationText "Any surgery?". Without ". ", the number stays
                        // empty and the whole text is kept.
                        if (!string.IsNullOrWhiteSpace(relationText) && relationText.IndexOf(". ") != -1)
                        {
                            relationNr = relationText.Substring(0, relationText.IndexOf(". "));
                            relationText = relationText.Remove(0, relationText.IndexOf(". ") + 2);
                        }
                    }
                    variablenListe = new List<BT_DruckVarWert>();
                    // Uses the same Erkrankung, Medikament, Untersuchung, Laborwert order as the
                    // free-text branch, but here every missing value becomes an empty string.
                    BT_WertMitID wert = of.TechnischeInfo.Find(t => t != null && t.ID == "Erkrankung" && !string.IsNullOrWhiteSpace(t.Wert));
                    if (wert == null)
                    {
                        wert = (of.TechnischeInfo.Find(t => t != null && t.ID == "Medikament" && !string.IsNullOrWhiteSpace(t.Wert))
                                ?? of.TechnischeInfo.Find(t => t != null && t.ID == "Untersuchung" && !string.IsNullOrWhiteSpace(t.Wert))
                                ?? of.TechnischeInfo.Find(t => t != null && t.ID == "Laborwert" && !string.IsNullOrWhiteSpace(t.Wert)));
                    }
                    string contentWert = wert == null ? string.Empty : wert.Wert ?? string.Empty;
                    string contentWertID = wert == null ? string.Empty : wert.ID ?? string.Empty;
                    variablenListe.Add(new BT_DruckVarWert("Text", contentWert));
                    variablenListe.Add(new BT_DruckVarWert("Art", contentWertID));
                    wert = of.TechnischeInfo.Find(t => t != null && t.ID == "siehe" && !string.IsNullOrWhiteSpace(t.Wert));
                    contentWert = wert == null ? string.Empty : wert.Wert ?? string.Empty;
                    variablenListe.Add(new BT_DruckVarWert("Erkrankung", contentWert));
                    // With a relation text the T000 variant also carries the number and the text;
                    // without one the T001 variant is used.
                    if (!String.IsNullOrWhiteSpace(relationText))
                    {
                        variablenListe.Add(new BT_DruckVarWert("NrRelation", relationNr));
                        variablenListe.Add(new BT_DruckVarWert("TextRelation", relationText));
                        druckInfo = new BT_DruckInfo("BT606T000", variablenListe) { VariantenNrInReport = 6060, Abstand = BT_BausteinAbstand.OhneInds };
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfo("BT606T001", variablenListe) { VariantenNrInReport = 6061, Abstand = BT_BausteinAbstand.OhneInds };
                    }
                }
                contentInfo.Add(druckInfo);
                AntwortenPos antwortenPos = new AntwortenPos();
                // Children that are null or marked keinDruck = "true" are skipped. The rest are
                // processed recursively with gliederungPunktJN = true and the same dictionary and
                // form ID, so each one returns its blocks as Zusatzangaben.
                foreach (BT_Element e in of.Element.Where(e => e != null && !e.TechnischeInfo.Any(t => t != null && t.ID == "keinDruck" && t.Wert == "true")))
                {
                    antwortenPos.AddAntwortenPos(ErzeugeGesundheitsfragenPOSAntworten(e, fragenSammlung, true, formularFeldID));
                }
                // The children's blocks are appended after this heading, in child order, so the
                // whole outline point becomes one list.
                foreach (List<BT_DruckInfo> info in antwortenPos.Zusatzangaben)
                {
                    contentInfo.AddRange(info);
                }
                // An outline point returns early, so the final routing below never applies to it.
                returnValue.AddZusatzangabe(contentInfo);
                return returnValue;
            }

            // Reached by every other element, including a simple question or an unmatched type,
            // whose contentInfo may be empty.
            if (!gliederungPunktJN)
            {
                returnValue.AddAntwort(contentInfo);
            }
            else
            {
                returnValue.AddZusatzangabe(contentInfo);
            }
            return returnValue;
        }
        
    }
}
