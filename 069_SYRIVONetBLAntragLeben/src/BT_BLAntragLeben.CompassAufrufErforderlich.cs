/*
 * Decides, for each insured person of the current application, whether the risk questionnaire must
 * be opened and with which entry screen IDs, and returns true when at least one person needs it.
 * The method reads the first application check, the first life product that has a main insurance,
 * and each person's question complexes. It asks helper methods of this class for elements to
 * delete, recently changed questions and expanders to rebuild. Results are appended to the two
 * caller-supplied lists person by person, so their contents follow the order of
 * _versichertePersonen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.AntragLeben
{
   public partial class BT_BLAntragLeben : BT_BLAntrag, IDisposable
   {
      /// <summary>
      /// Returns true if any insured person needs the questionnaire. The two lists are filled in
      /// step with _versichertePersonen, one entry each. _mitFormularen is a value parameter, so
      /// setting it inside has no effect for the caller.
      /// </summary>
      public bool CompassAufrufErforderlich(List<BT_Person> _versichertePersonen, List<bool> _compassAufrufJeVersichertePerson, List<List<string>> _einstiesMaskenJePerson, bool _mitFormularen)
      {
         // With no application, false is returned before either list is touched.
         if (Antrag == null)
         {
            return false;
         }

         var compassAufrufErfolgt = false;
         var hinterbliebenenrente = false;

         BT_Antragspruefung ersteApruefung = Antrag.GetErsteAntragspruefung();
         if (ersteApruefung != null && ersteApruefung.Pruefergebnis != null)
         {
            // A first check whose result is KonfliktRueckkopplung skips the whole per-person loop,
            // so the method returns false and neither list receives any entry.
            if (ersteApruefung.Pruefergebnis.ArtID == BT_ST_ArtPruefergebnis.KonfliktRueckkopplung)
            {
               hinterbliebenenrente = true;
            }
         }

         if (!hinterbliebenenrente)
         {
            // Only the first life product with a main insurance is used, and its main insurance
            // decides the survivor-pension case below for every person.
            var prod = TAA.GetLebenProdukte().Where(_p => _p.GetHauptVersicherung() != null).FirstOrDefault<BT_Produkt>();
            var hauptVersicherung = prod.GetHauptVersicherung();
            foreach (BT_Person versichertePerson in _versichertePersonen)
            {
               // #27769
               if (hauptVersicherung.HatHinterbliebenenrente() && prod.GetMitVersichertePersonHV(PartnerListe).PartnerID == versichertePerson.PartnerID)
               {
                  // Skipping here stops processing of this person only; it gets a false entry
                  // and an empty mask list, so the lists stay in step with the persons.
                  if (prod.GetZusatzVersicherungen(versichertePerson).Count == 0)
                  {
                     _compassAufrufJeVersichertePerson.Add(false);
                     _einstiesMaskenJePerson.Add(new List<string>());
                     continue;
                  }
               }

               var erstelleRisikopruefung = false;
               var einsteigermaske = new List<string>();
               // Each person's own question complexes drive all later decisions; this list can be
               // shortened at the income expander step further down.
               var fragenkomplexe = SucheErstelleRisikopruefungFuerVP(versichertePerson);
               var gesundheitUndRisiko = false;

               // Shortcut: the complex count must be one or two, counting only complexes that
               // contain elements, and the first complex must be a Sonstige complex named
               // Gesundheit und Risiko. That first complex (index 0) is checked whether or not it
               // has elements. The person then gets true and an empty mask list and skips the
               // detailed evaluation.
               if (fragenkomplexe.Count(_r => _r.Element.Count > 0) == 1 || fragenkomplexe.Count(_r => _r.Element.Count > 0) == 2)
               {
                  if (fragenkomplexe[0].ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige &&
                     fragenkomplexe[0].Bezeichnung != null &&
                     fragenkomplexe[0].Bezeichnung == "Gesundheit und Risiko")
                  {
                     compassAufrufErfolgt = true;
                     erstelleRisikopruefung = true;
                     _einstiesMaskenJePerson.Add(einsteigermaske);
                     _compassAufrufJeVersichertePerson.Add(erstelleRisikopruefung);
                     gesundheitUndRisiko = true;
                  }
               }

               // The detailed evaluation runs only when the shortcut did not apply, a first check
               // exists, and it is not a scanned application with at least one complex. In the
               // other cases neither list gets an entry for this person, though the Anlagen check
               // below still runs.
               if (!gesundheitUndRisiko && ersteApruefung != null && !(ersteApruefung.ScanAntrag == true && fragenkomplexe.Count != 0))
               {
                  foreach (BT_Fragenkomplex fragekomplex in fragenkomplexe)
                  {
                     // Elements to be deleted mean the questionnaire must be rebuilt. The entry
                     // screen comes from the first such element's Einstieg info or, for a
                     // Gliederungspunkt, from its first child that carries one.
                     List<BT_Element> listeZuLoeschendeElemente = SucheZuLoeschendeElementeAusElementListe(fragekomplex.Element);
                     if (listeZuLoeschendeElemente != null && listeZuLoeschendeElemente.Count > 0)
                     {
                        erstelleRisikopruefung = true;
                        BT_WertMitID wert = listeZuLoeschendeElemente.FirstOrDefault().LiefereTechnischeInfo("Einstieg");
                        if (wert != null)
                        {
                           einsteigermaske.Add(wert.Wert);
                        }
                        else
                        {
                           if (listeZuLoeschendeElemente.FirstOrDefault() is BT_Gliederungspunkt gliederungspunkt)
                           {
                              BT_Element element = gliederungspunkt.Element.FirstOrDefault(e => e.LiefereTechnischeInfo("Einstieg") != null);
                              if (element != null)
                              {
                                 wert = element.LiefereTechnischeInfo("Einstieg");
                                 einsteigermaske.Add(wert.Wert);
                              }
                           }
                        }
                     }
                     // Prüfung Anwendbarkeit erweiterte Risikoprüfung
                     else if (AllePflichtfragenBeantwortet(fragekomplex.Element))
                     {
                        // Changed questions are inspected only when every mandatory question of
                        // the complex is answered.
                        BT_Gliederungspunkt tmpGliederungspunkt = null;
                        List<BT_EinfacheFrage> lstGeaenderteFragen = SucheLetzteAktualisierteFragen(fragekomplex.Element, ref tmpGliederungspunkt);
                        // The FachlicheID match includes a trailing space. If that question,
                        // answered No, is the only change, nothing is flagged for this complex.
                        var weitereAnt = lstGeaenderteFragen.Where(_f => _f.FachlicheID.Contains("weitereAnlegen ")).FirstOrDefault();
                        // #27344
                        if (lstGeaenderteFragen.Count == 1 && weitereAnt != null && weitereAnt is BT_FrageJaNein && (weitereAnt as BT_FrageJaNein).AntwortJaNein != null
                           && (weitereAnt as BT_FrageJaNein).AntwortJaNein.Entscheidung == false)
                        {
                        }
                        else if (lstGeaenderteFragen.Count > 0)
                        {
                           // The first question that matches a branch sets the flag, contributes
                           // at most one Einstieg screen and stops the loop; questions matching no
                           // branch are passed over. Example: a yes/no Körpergröße question in a
                           // non-income complex, answered No and without a keinUpdateBeiFalse
                           // entry, matches nothing and the next changed question is tried.
                           foreach (BT_EinfacheFrage frage in lstGeaenderteFragen)
                           {
                              // Because && binds tighter than ||, a question with null Text always
                              // triggers. Any other question triggers only when it has no
                              // keinUpdateBeiFalse entry and its text names neither Körpergröße
                              // nor Gewicht.
                              var wertList = frage.TechnischeInfo.Where(_t => _t.ID == "keinUpdateBeiFalse");
                              // #26805
                              // Körpergröße und Gewicht führen nicht zu einem Update der Risikofragen, sind aber wichtige Fragen
                              if (frage.Text == null || !wertList.Any() && !(frage.Text.Contains("Körpergröße") || frage.Text.Contains("Gewicht")))
                              {
                                 erstelleRisikopruefung = true;
                                 var wert = frage.TechnischeInfo.FirstOrDefault(_t => _t.ID == "Einstieg");
                                 if (wert == null)
                                    break;

                                 einsteigermaske.Add(wert.Wert);
                                 break;
                              }
                              // #27355
                              else if (fragekomplex.ArtID == BT_EnumFragenkomplexArtErweitert.Einkommen)
                              {
                                 erstelleRisikopruefung = true;
                                 // In an income complex, any changed question not caught above
                                 // picks the income screen: 17927 when any life product of the
                                 // application reports IstNES, else 9019.
                                 einsteigermaske.Add((Antrag.GetLebenProdukte().Any(lp => lp.IstNES()) ? "17927" : "9019"));
                                 break;
                              }
                              else if (frage is BT_FrageJaNein pf && pf.AntwortJaNein != null && pf.AntwortJaNein.Entscheidung == true)
                              {
                                 erstelleRisikopruefung = true;
                                 BT_WertMitID wert = frage.LiefereTechnischeInfo("Einstieg");
                                 if (wert == null)
                                    break;

                                 einsteigermaske.Add(wert.Wert);
                                 break;
                              }
                              else if (frage is BT_FrageJaNein pf2 && pf2.AntwortJaNein != null && pf2.AntwortJaNein.Entscheidung == false
                                 && frage.TechnischeInfo.Where(_t => _t.ID == "keinUpdateBeiFalse" && _t.Wert == "false").Any())
                              {
                                 // A No answer triggers only when a keinUpdateBeiFalse entry
                                 // carries the value false.
                                 erstelleRisikopruefung = true;
                                 BT_WertMitID wert = frage.LiefereTechnischeInfo("Einstieg");
                                 if (wert == null)
                                    break;

                                 einsteigermaske.Add(wert.Wert);
                                 break;
                              }
                           }
                        }

                        // Re-queried after the changed-question scan; a non-empty result sets the
                        // flag without adding a screen.
                        List<BT_Element> listeZuLoeschendeElemente2 = SucheZuLoeschendeElementeAusElementListe(fragekomplex.Element);
                        if (listeZuLoeschendeElemente2 != null && listeZuLoeschendeElemente2.Count > 0)
                        {
                           erstelleRisikopruefung = true;
                        }
                     }
                  }

                  // #28812
                  if (einsteigermaske.Count == 0 && NurEinkommenExpanderNeuErstellen(versichertePerson, this.Antrag, null, ""))
                  {
                     // This income fallback applies only when no screen was found yet. Removing
                     // the Einkommen complexes from the list can bring the count checked below to
                     // zero.
                     erstelleRisikopruefung = true;
                     einsteigermaske.Add((Antrag.GetLebenProdukte().Any(lp => lp.IstNES()) ? "17927" : "9019"));
                     fragenkomplexe.RemoveAll(_fragekomplex => _fragekomplex.ArtID == BT_EnumFragenkomplexArtErweitert.Einkommen);
                  }
                  if (NurVersicherungsZweckExpanderNeuErstellen(versichertePerson, this.Antrag, null, ""))
                  {
                     erstelleRisikopruefung = true;
                     // The Versicherungszweck expander adds 9029 regardless of the screens already
                     // collected.
                     einsteigermaske.Add("9029");
                  }

                  // A person with no complexes at all is also sent to the questionnaire, carrying
                  // whatever screens were collected.
                  if (fragenkomplexe.Count == 0 || erstelleRisikopruefung)
                  {
                     compassAufrufErfolgt = true;
                     erstelleRisikopruefung = true;
                     _compassAufrufJeVersichertePerson.Add(erstelleRisikopruefung);
                     // Example: masks 9029 and an Einstieg value 123 reduce to just 123, while
                     // 9019 together with 9029 are both kept.
                     if (einsteigermaske.Count > 1)
                     {
                        // Screens 9029, 9019 and 17927 only serve as a fallback entry point; once
                        // another screen is known they are dropped, otherwise the fallback
                        // screens stay.
                        if (einsteigermaske.Any(_ => _ != "9029" && _ != "9019" && _ != "17927"))
                           einsteigermaske.RemoveAll(_=>_=="9029"|| _ == "9019" || _=="17927");
                     }
                     _einstiesMaskenJePerson.Add(einsteigermaske);
                  }
                  else
                  {
                     // A person who has complexes but hit no trigger gets false.
                     _compassAufrufJeVersichertePerson.Add(false);
                     if (einsteigermaske.Count > 1)
                     {
                        einsteigermaske.RemoveAll(_ => _ == "9029" || _ == "9019" || _ == "17927");
                     }
                     _einstiesMaskenJePerson.Add(einsteigermaske);
                  }
               }

               // Checks the "Anlagen" complex for known form headings. This runs for every person
               // that was not skipped by the continue above, including those handled by the shortcut.
               if (fragenkomplexe.Any(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _r.Bezeichnung != null && _r.Bezeichnung.Contains("Anlagen") && _r.Element.Any(_e => _e is BT_Gliederungspunkt && (_e as BT_Gliederungspunkt).Text != null &&
                                                                                                                                               ((_e as BT_Gliederungspunkt).Text.Contains("GS004_001") || (_e as BT_Gliederungspunkt).Text.Contains("L095") || (_e as BT_Gliederungspunkt).Text.Contains("LV100_820") || (_e as BT_Gliederungspunkt).Text.Contains("LV110_878"))
                                                                                                                                         )))
               {
                  _mitFormularen = true;
               }
               // Called for every person that passed the survivor-pension skip, after this
               // person's results were recorded, with the same arguments as the expander queries
               // above.
               LoeschtVersicherungsZweckExpander(versichertePerson, this.Antrag, null, "");
            }
         }
         // True when at least one person got true through the shortcut or the detailed evaluation.
         return compassAufrufErfolgt;
      }
   }
}
