/*
 * Builds the list of print blocks (BT_DruckInfo) for a health-insurance business case and picks
 * the report template that renders them. The constructor sets the user rights and several case
 * flags, and only then calls variantenListeBelegen. That method reads the first document request
 * ID and sends it to one page generator. Each branch sets the template file name and adds blocks
 * to m_variantenListe, either directly or through the generator it calls. The customer-version
 * helpers build questionnaire, consent and personal-data blocks. They mark blocks with the group
 * flags ErsterBausteinInGruppe, LetzterBausteinInGruppe and AnGruppeAnhaengen so that related
 * blocks print together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.KrankenDruck
{

   public partial class BT_KrankenDruck : BT_KrankenBasis
   {
      readonly List<BT_DruckInfo> _prüfergebnisse = new List<BT_DruckInfo>();

      /// <summary>
      /// The result list that the page generators fill while the object is being constructed.
      /// VariantenListe returns this same list instance, so callers see and share its contents.
      /// </summary>
      List<BT_DruckInfo> m_variantenListe = new List<BT_DruckInfo>();

      /// <summary>
      /// Captured once per instance, so every block built for this document uses the same
      /// timestamp.
      /// </summary>
      readonly DateTime _jetzt = DateTime.Now;



      /// <summary>
      /// Erzeugung der Seite "Fragenkatalog Kundenversion"
      /// </summary>
      private IEnumerable<BT_DruckInfo> ErzeugeAntragsfragenKundenversion(BT_DruckInfo kopf)
      {
         var output = new List<BT_DruckInfo>();
         string gesetzlicheKv;
         // Without a sales product, no blocks are produced and an empty list is returned.
         if (Verkaufsprodukt != null)
         {
            // Counts only persons that are actually printed. For products A (a person), B (partner
            // not a BT_Person) and C (a person), the numbers are "1" for A and "2" for C, with no
            // gap.
            var z = 0;
            // ReSharper disable once ConvertToLambdaExpression
            // ReSharper disable once RedundantEnumerableCastCall
            foreach (var item in
               KrankenProdukte.Where(kp => kp.VersichertePerson.OfType<BT_VersichertePerson>().Any() && kp.Elementarprodukt.OfType<BT_Tarif>().Any()))
            {
               // Only the first insured person of each qualifying product is used.
               var vp = item.VersichertePerson.OfType<BT_VersichertePerson>().First();
               //Nach Änderung Optima/Classic könnte es sein, dass die VP auf die VEPG verweist
               var person = HolePartner(vp.PartnerID) as BT_Person;
               // The result is null when the partner is missing or is not a BT_Person, and then
               // the product is skipped without using up a number.
               if (person != null)
               {
                  z++;
                  var nummer = z.ToString();
                  var varWerte = new List<BT_DruckVarWert>();
                  // ReSharper disable once RedundantNameQualifier
                  gesetzlicheKv = person.IstGesetzlichKrankenVersichert() == true ? (person.GesetzlicheKrankenversicherung != null?person.GesetzlicheKrankenversicherung.ZalrorixName:string.Empty) : "Nein";
                  varWerte.Add(new BT_DruckVarWert("GesetzlicheKv", gesetzlicheKv??string.Empty));
                  // The heading block for this person (variant 30) is added before that person's
                  // questions and uses the caller's kopf as its table header.
                  output.Add(new BT_DruckInfo("BT003T000", varWerte) { VariantenNrInReport = 30, ElmevexName = "BT_Kranken_AntragK.elmevex",TabellenKopf = kopf });

                  var fragen = ErzeugeAntragsfragenVersichertePersonKundenversion(person, nummer, person.NamensString(false));
                  if (fragen != null && fragen.Any())
                  {

                     // A second header built from kopf's variables but as variant 12. It is
                     // created once per person and attached to the question blocks below.
                     var kopfAngaben = new BT_DruckInfo("BT001T002", kopf.VariablenListe) { VariantenNrInReport = 12, ElmevexName = "BT_Kranken_AntragK.elmevex" };
                     fragen.ForEach(p =>
                        {
                           // The question parts are switched to the "BT_Kranken_Antrag.elmevex"
                           // template, while the person's heading block stays on the customer
                           // template.
                           p.ElmevexName = "BT_Kranken_Antrag.elmevex";
                           // Only blocks that close a group or that stand alone get the header.
                           // The inner members of a group carry none.
                           if (p.LetzterBausteinInGruppe == true || p.AnGruppeAnhaengen == false)
                           {
                              p.TabellenKopf = kopfAngaben;
                           }
                        }
                     );
                     output.AddRange(fragen);
                  }
               }
            }
         }
         return output;
      }

      /// <summary>
      /// Erzeugung Gesundheitsfragen der VP
      /// </summary>
      private static List<BT_DruckInfo> ErzeugeAntragsfragenVersichertePersonKundenversion(BT_Person person, string vpNrText, string nameVp)
      {
         var output = new List<BT_DruckInfo>();

         // Only the first risk-check entry among the person's additional partner data is
         // considered.
         var gesundheitsfragen = person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
         // Fragen Nicht Rauchen und Ab Ausserhalb in einem Fragenkomplex
         if (gesundheitsfragen != null && gesundheitsfragen.Fragenkomplex.OfType<BT_Fragenkomplex>().Any() && gesundheitsfragen.Fragenkomplex.OfType<BT_Fragenkomplex>().First() != null
            && gesundheitsfragen.Fragenkomplex.OfType<BT_Fragenkomplex>().First().Element.OfType<BT_Element>().Any())
         {
            output.AddRange(ErzeugeGesundheitsfragenPosKundenversion(gesundheitsfragen.Fragenkomplex.OfType<BT_Fragenkomplex>().First(), vpNrText, nameVp));
         }
         return output;
      }


      /// <summary>
      /// Erzeugung der Fragenkomplexe (Fragen) (fest)
      /// </summary>
      private static IEnumerable<BT_DruckInfo> ErzeugeGesundheitsfragenPosKundenversion(BT_Fragenkomplex fragenKomplex, string vpNrText, string nameVP)
      {
         var output = new List<BT_DruckInfo>();

         // Prüfung auf vorhandensein Risikpruefung (wenn nicht wird aktuelle VP nicht gedruckt)
         if (fragenKomplex == null || !fragenKomplex.Element.Any(e => e != null))
            return output;

         // One dictionary is shared by all elements of this complex and is passed to every
         // answer-generation call.
         var datendictionary = new Dictionary<string, string>();

         var datenPos = new AntwortenPos();
         // Null elements are skipped. So are elements whose technical info contains ID "keinDruck"
         // with value "true".
         foreach (var element in fragenKomplex.Element.Where(e => e != null && !e.TechnischeInfo.Any(
            t => t != null && t.ID == "keinDruck" && t.Wert == "true")))
         {
            // Each element adds its answer groups to datenPos, which keeps them as two lists of
            // block lists: Antworten and Zusatzangaben.
            datenPos.AddAntwortenPos(ErzeugeGesundheitsfragenPOSAntworten(element, datendictionary, false));
         }
         if (datenPos.Antworten.Count > 0)
         {
            foreach (var liste in datenPos.Antworten)
            {
               // A group with a single block gets no group flags, so it prints as a standalone
               // block.
               if (liste.Count > 1)
               {
                  liste.First().ErsterBausteinInGruppe = true;
                  liste.Last().LetzterBausteinInGruppe = true;
                  // ReSharper disable once RedundantAssignment
                  liste.ForEach(a => a.AnGruppeAnhaengen = true);
               }
               output.AddRange(liste);
            }
         }

         if (datenPos.Zusatzangaben.Count > 0)
         {
            // Holds the previous group. The separator that closes a group depends on what the next
            // group contains.
            List<BT_DruckInfo> letztesElement = null;
            foreach (var liste in datenPos.Zusatzangaben)
            {
               if (letztesElement != null)
               {
                  // If the following group has a block with variant 6061, the previous group ends
                  // with BT609T001 (6091). Otherwise it ends with BT609T000 (6090). Example:
                  // groups G1, G2 (contains 6061) and G3 (does not) give G1 a 6091 separator and
                  // G2 a 6090 separator.
                  letztesElement.Add(!liste.Any(g => g.VariantenNrInReport == 6061)
                     ? new BT_DruckInfo("BT609T000") { VariantenNrInReport = 6090, Abstand = BT_BausteinAbstand.F_5 }
                     : new BT_DruckInfo("BT609T001") { VariantenNrInReport = 6091, Abstand = BT_BausteinAbstand.F_5 }
                     );
               }
               letztesElement = liste;
            }

            // The last group always closes with BT609T000. Last() cannot fail here because Count >
            // 0 was checked above.
            datenPos.Zusatzangaben.Last().Add(new BT_DruckInfo("BT609T000") { VariantenNrInReport = 6090, Abstand = BT_BausteinAbstand.F_5 });

            // Grouping runs after the separators are added, so each separator becomes the group's
            // last block. A group that had one block now has two and is therefore grouped.
            foreach (var liste in datenPos.Zusatzangaben)
            {
               if (liste.Count > 1)
               {
                  liste.First().ErsterBausteinInGruppe = true;
                  liste.Last().LetzterBausteinInGruppe = true;
                  // ReSharper disable once RedundantAssignment
                  liste.ForEach(a => a.AnGruppeAnhaengen = true);
               }
               output.AddRange(liste);
            }
         }

         return output;
      }

      /// <summary>
      /// Erzeugung der Seite "Einverständnis Telefon/Email Kundenversion"
      /// </summary>
      BT_DruckInfo ErzeugeEinwilligungTelefonEmailKundenversion(BT_DruckInfo kopf)
      {
         var varWerte = new List<BT_DruckVarWert>();
         // Each flag stays null when there is no application.
         bool? werbung = null;
         bool? mail = null;
         bool? telefon = null;
         var antrag = Antrag;
         if (antrag != null)
         {
            werbung = antrag.WerbungErwuenscht;
            mail = antrag.MailwerbungErwuenscht;
            telefon = antrag.TelefonwerbungErwuenscht;
         }
         // Only an explicit true checks a box. Both false and null print as 0, which is unchecked.
         varWerte.Add(new BT_DruckVarWert("Werbung", werbung == true ? 1 : 0) { Checkbox = true });
         varWerte.Add(new BT_DruckVarWert("Mail", mail == true ? 1 : 0) { Checkbox = true });
         varWerte.Add(new BT_DruckVarWert("Telefon", telefon == true ? 1 : 0) { Checkbox = true });
         return new BT_DruckInfo("BT002T000", varWerte) { VariantenNrInReport = 20, TabellenKopf = kopf, ElmevexName = "BT_Kranken_AntragK.elmevex" };
      }

      /// <summary>
      /// Erstellung der Seite "Persoenliche Daten" für die Kundenversion
      /// </summary>
      IEnumerable<BT_DruckInfo> ErzeugePersonendatenKundenversion(BT_Person person, bool kundeVp = false)
      {
         var output = new List<BT_DruckInfo>();
         // Picks the heading by role. The policyholder gets BT120T000 when kundeVp is set and
         // BT120T001 otherwise. Anyone else gets BT120T002. Every variant opens a group.
         if (person.PartnerID == VN_ID)
         {
            if (kundeVp)
            {
               //Abschnitt Daten zum Versicherungsnehmer, wenn die Versicherungsperson der Versicherungsnehmer ist
               output.Add(new BT_DruckInfo("BT120T000") { VariantenNrInReport = 1200, Abstand = BT_BausteinAbstand.F_0, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, ElmevexName = "BT_Kranken_AntragK.elmevex" });
            }
            else
            {
               output.Add(new BT_DruckInfo("BT120T001") { VariantenNrInReport = 1201, Abstand = BT_BausteinAbstand.F_0, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, ElmevexName = "BT_Kranken_AntragK.elmevex" });
            }
         }
         else
         {
            //Abschnitt Daten zum Versicherungsnehmer, wenn die Versicherungsperson nicht der Versicherungsnehmer der versicherten Person ist
            output.Add(new BT_DruckInfo("BT120T002") { VariantenNrInReport = 1202, Abstand = BT_BausteinAbstand.F_0, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, ElmevexName = "BT_Kranken_AntragK.elmevex" });
         }
         var varWerte = new List<BT_DruckVarWert>();
         // Null name parts are printed as empty strings so that the template always receives every
         // variable.
         varWerte.Add(new BT_DruckVarWert("Nachname", person.Name ?? string.Empty));
         varWerte.Add(new BT_DruckVarWert("Titel", person.Titel ?? string.Empty));
         varWerte.Add(new BT_DruckVarWert("Vorname", person.Vorname ?? string.Empty));
         // The two gender boxes are independent. Any value other than male or female leaves both
         // unchecked.
         varWerte.Add(new BT_DruckVarWert("mann", person.Geschlecht == BT_ST_Geschlecht.Maennlich_1 ? 1 : 0) { Checkbox = true });
         varWerte.Add(new BT_DruckVarWert("frau", person.Geschlecht == BT_ST_Geschlecht.Weiblich_2 ? 1 : 0) { Checkbox = true });
         varWerte.Add(new BT_DruckVarWert("Strasse", person.StrasseMitHausnummer() ?? string.Empty));
         varWerte.Add(new BT_DruckVarWert("Ort", person.LKZ_PLZMitOrt() ?? string.Empty));
         varWerte.Add(new BT_DruckVarWert("GebDat", person.Geburtsdatum_Datum ?? string.Empty));
         varWerte.Add(new BT_DruckVarWert("Nation", person.Staatsangehoerigkeit.Staatsangehoerigkeit() ?? string.Empty));

         // Continues the group opened by the heading, with F_5 spacing.
         output.Add(new BT_DruckInfo("BT121T000", varWerte) { VariantenNrInReport = 1210, Abstand = BT_BausteinAbstand.F_5, AnGruppeAnhaengen = true, ElmevexName = "BT_Kranken_AntragK.elmevex" });

         // Angaben Kontaktmöglichkeit
         varWerte = new List<BT_DruckVarWert>();
         varWerte.Add(new BT_DruckVarWert("Telefon1", Feldinhalt(person.Telefon1()) ?? string.Empty));
         varWerte.Add(new BT_DruckVarWert("Telefon2", Feldinhalt(person.Telefon2()) ?? string.Empty));
         varWerte.Add(new BT_DruckVarWert("EMail", Feldinhalt(person.EMail()) ?? string.Empty));

         // Closes the group opened by the heading, so heading, personal data and contact details
         // print together.
         output.Add(new BT_DruckInfo("BT123T000", varWerte) { VariantenNrInReport = 1230, Abstand = BT_BausteinAbstand.F_5, AnGruppeAnhaengen = true, LetzterBausteinInGruppe = true, ElmevexName = "BT_Kranken_AntragK.elmevex" });
         return output;
      }


      /// <summary>
      /// Prüft ob die Austlandsreise bei einem Produkt hinzugefügt wurde
      /// </summary>
      private bool IstAuslandreiseversicherungKundenversion()
      {
         // hier werden die Daten der KrankenProdukte überprüft, ob Auslandsreise geknickt wurde
         bool auslandsreise = false;
         // ReSharper disable once ConvertToLambdaExpression
         // ReSharper disable once RedundantEnumerableCastCall
         foreach (var kp in KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
         {
            // All checked products must have either AKE or AKF.
            if (kp.HatAKE() || kp.HatAKF())
            {
               auslandsreise = true;
            }
            else
            {
               // The first checked product without either one ends the check with false. When
               // there are no checked products, the result also stays false.
               return false;
            }
         }
         return auslandsreise;
      }


      #region Construktor

      public BT_KrankenDruck(BT_Geschaeftsvorgang _gevo, string pfadImages)
         : base(_gevo)
      {
         // Sets the user rights before any flag or page is computed.
         BT_Basis.SetAktuelleBenutzerRechteAusBiPRO(TAA, AktuellerBenutzer);

         // Records whether the case contains the KV_NPV_MUNUC_SS tariff.
         _hatTarifNpv = HatTarife(new List<string> { KV_TarifID(BT_Tarif.KV_TARIFE.KV_NPV_MUNUC_SS) });

         _istAuslandsreise = IstAuslandreiseversicherung();

         _istPflegeversicherung = IstPflegeversicherung(false);

         _pfadImages = pfadImages;

         // Must run last, because the page generators run here after the flags and the image path
         // have been assigned. All document content is built during construction, and any
         // exception from the dispatch escapes the constructor.
         variantenListeBelegen();
      }

      #endregion


      /// <summary>
      /// Gibt an, ob die Prüfergebnisse einmal pro VP ausserhalb des Hauptformulars gedruckt werden
      /// </summary>
      private bool? PrüfergebnisseJeVpJn
      {
         // Computed on first access and cached. Because the && short-circuits,
         // DarstellungPruefergebnisseFuerVP is only called when results are allowed in the
         // application. After the first read the cached value is never null.
         get { return _prüfergebnisseJeVpJn ?? (_prüfergebnisseJeVpJn = PruefergebnisseImAntragErlaubt() && DarstellungPruefergebnisseFuerVP(true)); }
      }

      public List<BT_DruckInfo> VariantenListe
      {
         get { return m_variantenListe; }
      }

      public string ElmevexDateiName
      {
         // Set by whichever branch of variantenListeBelegen ran. Every branch that does not throw
         // assigns it.
         get { return m_elmevexDateiName; }
      }

      private void variantenListeBelegen()
      {
         var dokAnford = string.Empty;
         // When Daten is null, dokAnford stays empty and the method throws below.
         if (Daten != null)
         {
            if (Daten.Dokumentanforderung.Any(d => d.DokumentID != null))
            {
               // Takes the first request that has a DokumentID and uses only its first entry. Any
               // other requests are ignored.
               dokAnford = Daten.Dokumentanforderung.First(d => d.DokumentID != null).DokumentID[0];
            }
         }


         // A missing or blank request throws, while an unknown ID falls through to the error page
         // on the "BT_Kranken_Antrag.elmevex" template.
         if (!string.IsNullOrWhiteSpace(dokAnford))
         {
            // Each request ID is compared as an exact, case-sensitive match against the name of
            // the SeitenID enum member.
            if (dokAnford == BT_Enumerationen.SeitenID.Angebot.ToString())
            {
               m_elmevexDateiName = "BT_Kranken_Angebot.elmevex";
               // Both the BKv case and the Zentator BKv Syvizo case get the BKv offer. All other
               // cases get the standard offer page.
               if (IstBKv() || IstZentatorBkvSyvizo)
               {
                  m_variantenListe.AddRange(ErzeugeAngebotBKv());
               }
               else
               {
                  m_variantenListe.AddRange(ErzeugeAngebotSeite());
               }
            }
            else if (dokAnford == BT_Enumerationen.SeitenID.LeistungsübersichtBKv_134.ToString())
            {
               m_elmevexDateiName = "BT_Kranken_Angebot.elmevex";
               m_variantenListe.AddRange(ErzeugeLeistungsübersichtBKv());
            }
            else if (dokAnford == BT_Enumerationen.SeitenID.Antrag.ToString())
            {
               // For the application, Zentator BKv has priority over telephone sales, then the
               // customer calculator. Everything else gets the standard application.
               if (IstZentatorBkv || IstZentatorBkvSyvizo)
               {
                  m_elmevexDateiName = "BT_Kranken_Zentator.elmevex";
                  // This branch and several others call a page method directly and add nothing to
                  // m_variantenListe here.
                  AntragZentatorBkv();
               }
               else if (IstTelefonverkauf)
               {
                  m_elmevexDateiName = "BT_Kranken_Zentator.elmevex";
                  AntragTelefonverkauf();
               }
               else
               {
                  // The customer-calculator application is used only when an application exists
                  // and reports IstKundenrechner(). A missing application falls back to the
                  // standard form.
                  if (Antrag != null && Antrag.IstKundenrechner())
                  {
                     m_elmevexDateiName = "BT_Kranken_AntragK.elmevex";
                     AntragKundenversion();
                  }
                  else
                  {
                     m_elmevexDateiName = "BT_Kranken_Antrag.elmevex";
                     AntragSeiteKranken();
                  }
               }
            }
            else if (dokAnford == BT_Enumerationen.SeitenID.Inhalt_012.ToString())
            {
               m_elmevexDateiName = "BT_Kranken_Inhalt.elmevex";
               inhaltsSeiteKranken();
            }
            else if (dokAnford == BT_Enumerationen.SeitenID.Anschreiben.ToString())
            {
               m_elmevexDateiName = "BT_Kranken_Anschreiben.elmevex";
               // The BKK check comes before the BKv check, so a case that matches both gets the
               // BKK letter.
               if (IstBKKZalvaro())
               {
                  anschreibenSeiteKrankenBKKZalvaro();
               }
               else
               {
                  if (IstBKv())
                  {
                     m_variantenListe.AddRange(ErzeugeAnschreibenBKv());
                  }
                  else
                  {
                     anschreibenSeiteKranken();
                  }
               }
            }
            else if (dokAnford == BT_Enumerationen.SeitenID.InhaltVVG_013.ToString())
            {
               m_elmevexDateiName = "BT_Kranken_InhaltVVG.elmevex";
               inhaltVVGSeiteKranken();
            }
            else if (dokAnford == BT_Enumerationen.SeitenID.Beratung_029.ToString())
            {
               m_elmevexDateiName = "BT_Kranken_Beratung.elmevex";
               beratungSeiteKranken();
            }
            else if (dokAnford == BT_Enumerationen.SeitenID.X130_090.ToString())
            {
               m_elmevexDateiName = "PW_XDokumente.elmevex";
               // The X130 form comes from the shared general form generator, which is passed the
               // application, and uses its own template.
               m_variantenListe.AddRange(AllgemeinDruckFormulare.FormularX130Seite(Antrag));
            }
            else if (dokAnford == BT_Enumerationen.SeitenID.UebertragungswertBescheinigung.ToString())
            {
               m_elmevexDateiName = "BT_Kranken_Allgemein.elmevex";
               m_variantenListe.AddRange(UebertragungswertBescheinigung());
            }
            else if (dokAnford == BT_Enumerationen.SeitenID.PflegekompassBKv_102.ToString())
            {
               m_elmevexDateiName = "BT_Kranken_Allgemein.elmevex";
               m_variantenListe.AddRange(ÜbersichtPflegekompass());
            }
            else if (dokAnford == BT_Enumerationen.SeitenID.UebersichtGesundheitspruefungFestangebotNPVBKv_103.ToString())
            {
               m_elmevexDateiName = "BT_Kranken_Allgemein.elmevex";
               m_variantenListe.AddRange(ÜbersichtHostGesundheitspruefung());
            }
            else if (dokAnford == BT_Enumerationen.SeitenID.URTGesundheitspruefungBKv_108.ToString())
            {
               m_elmevexDateiName = "BT_Kranken_Allgemein.elmevex";
               // Uses the same generator as the NPV overview but with false, on the same general
               // template.
               m_variantenListe.AddRange(ÜbersichtHostGesundheitspruefung(false));
            }
            else
            {
               m_elmevexDateiName = "BT_Kranken_Antrag.elmevex";
               FehlerSeite();
            }
         }
         else
         {
            // Raised as an internal-error message, so no template name is set and no blocks are
            // added.
            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.LD_INTERN_FEHLER, null, "Es wurde keine Dokumentanforderung übergeben!"));
         }
      }
   }
}
