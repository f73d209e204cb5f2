/*
 * Reads the underwriting check stored in the application's additional data, picks clause texts
 * from its detail results and turns them into printable text, and checks whether point-of-sale
 * health questions carry answers. Each Klauseln or AusschlussDeckungselement method casts TAA to
 * BT_Antrag, takes the first BT_Antragspruefung and filters its DetailPruefergebnis entries by
 * person and condition. The Liefere methods call those filters again on every use and join the
 * resulting texts. PosFragenVorhanden and IstPruefergebnisVorhanden both return false first when
 * GesundheitsfragenNoetig is false. The static IrgendeineFrageBeantwortet methods walk a
 * questionnaire tree down to single questions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using System.ServiceModel;
using System.Collections;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System.Runtime.Caching;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        /// <summary>
        /// Feststellen, welche Klauseln. dem Antrag hinzugefügt wurde.
        /// Anhand des Abfragefragemaja müssen die Liste der Klauseln noch erneuert werden, wegen der maja möglichkeit das sich die Abfrage ändert.
        /// Dafür zuständig ist eine andere Methode.
        /// </summary>
        /// <param name="_person"></param>
        /// <returns></returns>
        public List<string> KlauselnGesundheitMaja(BT_Person _person)
        {
            // Stays empty whenever TAA is not an application or holds no check result, so callers
            // can rely on a non-null list.
            List<string> l_Klauselliste = new List<string>();
            // Guard: TAA must be a BT_Antrag whose additional data holds at least one
            // BT_Antragspruefung.
            if (TAA != null && TAA is BT_Antrag && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten != null && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {

                // Only the first check object is read; any further BT_Antragspruefung entries are
                // ignored.
                BT_Antragspruefung l_antragspruefung = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (l_antragspruefung != null && l_antragspruefung.Pruefergebnis != null)
                {
                    // Keeps the detail results for this person (matched by PartnerID) that carry a
                    // non-empty long clause text.
                    IEnumerable<BT_DetailPruefergebnis> klauseln = l_antragspruefung.Pruefergebnis.DetailPruefergebnis.Where(_d => _d.BetroffenePerson.PartnerID == _person.PartnerID && _d.Kondition != null && _d.Kondition.KlauselTextLang != null && _d.Kondition.KlauselTextLang.Length > 0);
                    if (klauseln.Any())
                    {
                        foreach (BT_DetailPruefergebnis klausel in klauseln)
                        {
                            // Accepts only clauses whose short text contains "Option" and whose
                            // product is not TA6, TS6 or TG6; those three products are handled by
                            // KlauselnKrankentagegeld instead. A long text already in the list is
                            // skipped, so two details both with text "X" give one entry, and
                            // first-seen order is kept.
                            if (klausel.Kondition != null && klausel.Kondition.KlauselTextKurz != null && klausel.Kondition.KlauselTextKurz.Contains("Option") && klausel.ProduktID != "TA6" && klausel.ProduktID != "TS6" && klausel.ProduktID != "TG6" && l_Klauselliste.Where(_k => _k == klausel.Kondition.KlauselTextLang).FirstOrDefault() == null)
                                l_Klauselliste.Add(klausel.Kondition.KlauselTextLang);

                        }

                    }


                }

            }


            // Holds distinct long clause texts in the order they first appeared.
            return l_Klauselliste;
        }



        /// <summary>
        /// Feststellen, welche Klauseln. dem Antrag hinzugefügt wurde.
        /// </summary>
        /// <param name="_person"></param>
        /// <returns></returns>
        public List<string> KlauselnGesundheit(BT_Person _person)
        {
            // The overload's ref output is written into this local and then dropped, so callers
            // get only the list.
            String dummy = "";
            return KlauselnGesundheit(_person, ref dummy);
        }

        public List<string> AusschlussDeckungselement()
        {
            // Collects exclusion clauses for all insured persons in the order
            // GetVersichertePersonen returns them.
            List<string> Ausschlussliste = new List<string>();
           
            foreach (BT_Person person in GetVersichertePersonen())
            {
                // No duplicate check across persons, so two persons with the same exclusion text
                // give that text twice.
                Ausschlussliste.AddRange(AusschlussDeckungselement(person));
            }

            return Ausschlussliste;
        }

        public List<string> AusschlussDeckungselement(BT_Person _person)
        {
            // Empty when there is no application check, which lets
            // LiefereKlauselAusschlussDeckungselement fall back to the pre-inquiry list.
            List<string> l_Ausschlussklauselliste = new List<string>();
            if (TAA != null && TAA is BT_Antrag && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten != null && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {

                BT_Antragspruefung l_antragspruefung = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (l_antragspruefung != null && l_antragspruefung.Pruefergebnis != null)
                {
                    // Matches only conditions of kind AusschlussDeckungselement whose reason kind
                    // is Gesundheit, for this person and with a non-empty long text.
                    IEnumerable<BT_DetailPruefergebnis> klauseln = l_antragspruefung.Pruefergebnis.DetailPruefergebnis.Where(_d => _d.BetroffenePerson.PartnerID == _person.PartnerID && _d.Kondition != null && _d.Kondition.KlauselTextLang != null && _d.Kondition.KlauselTextLang.Length > 0 && _d.Kondition.ArtID != null && _d.Kondition.ArtID == BT_EnumKonditionErweitert.AusschlussDeckungselement &&
                        _d.Kondition.ArtIDGrund != null && _d.Kondition.ArtIDGrund == BT_EnumFragenkomplexArtBasis.Gesundheit);
                    if (klauseln.Any())
                    {
                        foreach (BT_DetailPruefergebnis klausel in klauseln)
                        {                          
                                // Unlike the other clause lists, repeated texts are added again
                                // here.
                                l_Ausschlussklauselliste.Add(klausel.Kondition.KlauselTextLang);
                        }
                    }
                }
            }


            return l_Ausschlussklauselliste;
        }

        /// <summary>
        /// Feststellen, welche Klauseln. dem Antrag hinzugefügt wurde.
        /// </summary>
        /// <param name="_person"></param>
        /// <returns></returns>
        public List<string> KlauselnKrankentagegeld(BT_Person _person)
        {
            List<string> l_Klauselliste = new List<string>();
            // No separate null check on TAA is needed, because the is test is false for null.
            if (TAA is BT_Antrag && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten != null && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {

                BT_Antragspruefung l_antragspruefung = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (l_antragspruefung != null && l_antragspruefung.Pruefergebnis != null)
                {
                    // Selects clauses for this person whose reason text contains "Erkrankung".
                    IEnumerable<BT_DetailPruefergebnis> klauseln = l_antragspruefung.Pruefergebnis.DetailPruefergebnis.Where(_d => _d.BetroffenePerson.PartnerID == _person.PartnerID && _d.Kondition != null && _d.Kondition.KlauselTextLang != null && _d.Kondition.KlauselTextLang.Length > 0 && _d.Kondition.Grund != null && _d.Kondition.Grund.Contains("Erkrankung"));
                    if (klauseln.Any())
                    {
                        foreach (BT_DetailPruefergebnis klausel in klauseln)
                        {
                            // Keeps only the products TA6, TS6 and TG6, the same set that
                            // KlauselnGesundheitMaja leaves out, and drops repeated long texts.
                            if ((klausel.ProduktID == "TA6" || klausel.ProduktID == "TS6" || klausel.ProduktID == "TG6") && l_Klauselliste.Where(_k => _k == klausel.Kondition.KlauselTextLang).FirstOrDefault() == null)
                                l_Klauselliste.Add(klausel.Kondition.KlauselTextLang);

                        }
                    }


                }

            }


            return l_Klauselliste;
        }



        /// <summary>
        /// Feststellen, welche Klauseln. dem Antrag hinzugefügt wurde.
        /// </summary>
        /// <returns></returns>
        public List<string> KlauselnSport()
        {
            List<string> l_Klauselliste = new List<string>();
            if (TAA != null && TAA is BT_Antrag && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten != null && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {

                BT_Antragspruefung l_antragspruefung = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (l_antragspruefung != null && l_antragspruefung.Pruefergebnis != null)
                {
                    // No person filter: sport clauses of every person in the check result are
                    // gathered into one list.
                    IEnumerable<BT_DetailPruefergebnis> klauseln = l_antragspruefung.Pruefergebnis.DetailPruefergebnis.Where(_d => _d.Kondition != null && _d.Kondition.KlauselTextLang != null && _d.Kondition.KlauselTextLang.Length > 0 && _d.Kondition.Grund != null && _d.Kondition.Grund.Contains("Sport"));
                    if (klauseln.Any())
                    {
                        foreach (BT_DetailPruefergebnis klausel in klauseln)
                        {
                            // Duplicate texts from different persons collapse to one entry.
                            if (l_Klauselliste.Where(_k => _k == klausel.Kondition.KlauselTextLang).FirstOrDefault() == null)
                                l_Klauselliste.Add(klausel.Kondition.KlauselTextLang);

                        }
                    }


                }

            }


            return l_Klauselliste;
        }

        /// <summary>
        /// Feststellen, welche Klauseln. dem Antrag hinzugefügt wurde.
        /// </summary>
        /// <param name="_person"></param>
        /// <returns></returns>
        public List<string> KlauselnSport(BT_Person _person)
        {
            List<string> l_Klauselliste = new List<string>();
            if (TAA is BT_Antrag && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten != null && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {

                BT_Antragspruefung l_antragspruefung = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (l_antragspruefung != null && l_antragspruefung.Pruefergebnis != null)
                {
                    // Same filter as the parameterless overload, restricted to this person's
                    // PartnerID.
                    IEnumerable<BT_DetailPruefergebnis> klauseln = l_antragspruefung.Pruefergebnis.DetailPruefergebnis.Where(_d => _d.BetroffenePerson.PartnerID == _person.PartnerID && _d.Kondition != null && _d.Kondition.KlauselTextLang != null && _d.Kondition.KlauselTextLang.Length > 0 && _d.Kondition.Grund != null && _d.Kondition.Grund.Contains("Sport"));
                    if (klauseln.Any())
                    {
                        foreach (BT_DetailPruefergebnis klausel in klauseln)
                        {
                            if (l_Klauselliste.Where(_k => _k == klausel.Kondition.KlauselTextLang).FirstOrDefault() == null)
                                l_Klauselliste.Add(klausel.Kondition.KlauselTextLang);

                        }
                    }


                }

            }


            return l_Klauselliste;
        }

        /// <summary>
        /// Gesundheitsklauseln im Text
        /// </summary>
        /// <param name="_vp"></param>
        /// <param name="_eprod"></param>
        /// <param name="_zusText"></param>
        /// <returns></returns>
        public String LiefereKlauselTextGesundheit(BT_Person _vp, BT_Elementarprodukt _eprod, ref String _zusText)
        {
            // Stays empty when the person has no health clauses, so callers can test for an empty
            // string.
            String klauselText = "";
            int l_counter = 0;
            // Runs KlauselnGesundheit with the caller's ref string; _zusText can be changed by
            // this call and by the loop call below.
            if (KlauselnGesundheit(_vp, ref _zusText).Count > 0)
            {
                // The opening sentence names the basic-abilities cover when the elementary product
                // is IstSgu, otherwise occupational disability cover.
                if (_eprod.IstSgu())
                    klauselText = "Für die Grundfähigkeits-Versicherung gilt als vereinbart, dass ";
                else
                    klauselText = "Für die Berufsunfähigkeitsversicherung gilt als vereinbart, dass ";

                // The list is rebuilt here rather than reused from the count check.
                foreach (String text in KlauselnGesundheit(_vp, ref _zusText))
                {
                    klauselText += text;

                    // The separator is added after every text except the last, judged against the
                    // count from the one-argument overload. With texts A and B the result ends
                    // "dass A, sowie B keinerlei Leistung bedingt/bedingen.".
                    if (l_counter < KlauselnGesundheit(_vp).Count - 1)
                        klauselText += ", sowie ";
                    l_counter++;
                }
                // The closing phrase is added once after all clause texts.
                klauselText += " keinerlei Leistung bedingt/bedingen.";

            }

            return klauselText;

        }

        public String LiefereKlauselAusschlussDeckungselement(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod)
        {
            // Entries are separated by "\n", and no newline is added before the first one.
            string klauselText = "";
            // The clauses from the application check across all insured persons take priority over
            // the product's pre-inquiry exclusions.
            if (AusschlussDeckungselement().Count > 0)
            {
                // The list is computed again for the loop. With entries ["A","B"] the result is
                // "A\nB".
                foreach (string key in AusschlussDeckungselement())
                {
                    if (!string.IsNullOrWhiteSpace(klauselText))
                        klauselText += "\n";

                    klauselText += key;
                }
            }
            else
            {
                // Used only when the application check yields no exclusion clause; both sources
                // are never mixed.
                if (AusschlussDeckungselementVorabanfrage(_prod).Count > 0)
                {
                    foreach (var key in AusschlussDeckungselementVorabanfrage(_prod))
                    {
                        if (!string.IsNullOrWhiteSpace(klauselText))
                            klauselText += "\n";

                        klauselText += key;
                    }
                }
            }


            return klauselText;
        }


        /// <summary>
        /// Gesundheitsklauseln im Text
        /// </summary>
        /// <param name="_vp"></param>
        /// <returns></returns>
        public String LiefereKlauselTextSport(BT_Person _vp)
        {
            String klauselText = "";
            // Joins this person's distinct sport clauses line by line; empty string when there are
            // none.
            if (KlauselnSport(_vp).Count > 0)
            {
                foreach (string key in KlauselnSport(_vp))
                {
                    // A newline is added only once text has built up, so the result has no leading
                    // line break.
                    if (!string.IsNullOrWhiteSpace(klauselText))
                        klauselText += "\n";

                    klauselText += key;
                }

            }

            return klauselText;

        }

        /// <summary>
        /// Es wird überprüft ob zusätzliche Fragen am POS, bei den versicherten Personen vorhanden sind.
        /// Dabei wird zusätzlich die Voreinstellung und die Entscheidungen des BKP ob Fragen am POS aktiv sind, beachtet.
        /// Die Methode prüft auch ob überhaupt Gesundheitsfragen am Tarif vorhanden sind.
        /// </summary>
        /// <returns>Ob POS Fragen aktiv sind und auch Antworten in den Fragen vorhanden, die vielleicht unbeabsichtigt sind.</returns>
        public bool PosFragenVorhanden()
        {
            // Without health questions on the tariff there is nothing to ask at the point of sale.
            if (!GesundheitsfragenNoetig())
                return false;

            BT_Antrag antrag = TAA as BT_Antrag;
            if (antrag != null && antrag.ZusaetzlicheAntragsdaten != null)
            {
                var pruefung = antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                // Point-of-sale questions count as active when both the default settings and the
                // check have ScanAntrag set, or when the check has fragenAmPOS set.
                if (pruefung != null && ((Voreinstellungsdaten.ScanAntrag == true && pruefung.ScanAntrag == true) || pruefung.fragenAmPOS == true))
                {
                    foreach (BT_Person person in GetVersichertePersonen())
                    {
                        // Only each person's first risk check is read.
                        BT_Risikopruefung risikopruefung = person.GetRisikopruefung().FirstOrDefault();
                        if (risikopruefung != null && IrgendeineFrageBeantwortet(risikopruefung.Fragenkomplex))
                        {
                            // Stops at the first insured person with any answered question.
                            return true;
                        }
                    }
                }
            }
            // Also reached when there is no application, no check, point-of-sale questions are
            // inactive, or no answer is found.
            return false;
        }

        public bool IstPruefergebnisVorhanden()
        {
            // Uses the same health-question gate as PosFragenVorhanden.
            if (!GesundheitsfragenNoetig())
                return false;

            BT_Antrag antrag = TAA as BT_Antrag;
            if (antrag != null)
            {
                // Unlike PosFragenVorhanden, there is no null check on ZusaetzlicheAntragsdaten
                // before reading it.
                var pruefung = antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                // True only when point-of-sale questions are on and the check result already
                // carries an ArtID value.
                if (pruefung != null && pruefung.fragenAmPOS == true && pruefung.Pruefergebnis != null && pruefung.Pruefergebnis.ArtID.HasValue)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// True as soon as any question complex contains an answered question; an empty list gives
        /// false.
        /// </summary>
        public static bool IrgendeineFrageBeantwortet(List<BT_Fragenkomplex> _fragenkomplex)
        {
            // Each complex passes its element list to the private overload, which does the
            // recursive walk.
            foreach (BT_Fragenkomplex komplex in _fragenkomplex)
            {
                if (IrgendeineFrageBeantwortet(komplex.Element))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Depth-first walk that stops at the first answered question.
        /// </summary>
        private static bool IrgendeineFrageBeantwortet(List<BT_Element> _elementListe)
        {
            foreach (BT_Element element in _elementListe)
            {
                // Single questions are tested directly.
                if (element is BT_EinfacheFrage)
                {
                    if (FrageHatAntwort(element as BT_EinfacheFrage)) return true;
                }
                else if (element is BT_Gliederungspunkt)
                {
                    // Outline points hold nested elements and are searched recursively to any
                    // depth.
                    if (IrgendeineFrageBeantwortet((element as BT_Gliederungspunkt).Element)) return true;
                }
                else if (element is BT_KomplexeFrage)
                {
                    // Complex questions are checked only through their direct single questions,
                    // with no further recursion.
                    foreach (BT_EinfacheFrage einzelfrage in (element as BT_KomplexeFrage).EinfacheFrage)
                    {
                        if (FrageHatAntwort(einzelfrage)) return true;
                    }    
                }
            }

            // Elements of any other type are skipped and never count as answered.
            return false;
        }

        private static bool FrageHatAntwort(BT_EinfacheFrage _einfacheFrage)
        {
            // Each cast gives null unless the question is of that type, so only the matching
            // branches below can be true.
            BT_FrageWertelisteMitID fwmid = _einfacheFrage as BT_FrageWertelisteMitID;
            BT_FrageWerteliste FrageWerteliste = _einfacheFrage as BT_FrageWerteliste;
            BT_FrageZeitraum FrageZeitraum = _einfacheFrage as BT_FrageZeitraum;
            BT_FrageDatum FrageDatum = _einfacheFrage as BT_FrageDatum;
            BT_FrageZahl FrageZahl = _einfacheFrage as BT_FrageZahl;
            BT_FrageZahlMitEinheit FrageZahlMitEinheit = _einfacheFrage as BT_FrageZahlMitEinheit;
            BT_FrageJaNein FrageJaNein = _einfacheFrage as BT_FrageJaNein;
            BT_FrageText FrageText = _einfacheFrage as BT_FrageText;
            // Answer rules by type: value lists need at least one entry, a period needs a
            // non-empty Von (Bis is not read), a date needs a non-empty Datum, a yes/no needs a
            // set Entscheidung, and number, number with unit and text count as soon as their
            // answer object exists, even if empty. Because && binds tighter than ||, each type's
            // test works as its own alternative.
            if ((FrageWerteliste != null && FrageWerteliste.AntwortWerteliste != null && FrageWerteliste.AntwortWerteliste.Listeneintrag != null && FrageWerteliste.AntwortWerteliste.Listeneintrag.Count > 0) ||
               (fwmid != null && fwmid.AntwortWertelisteMitID != null && fwmid.AntwortWertelisteMitID.WertMitID != null && fwmid.AntwortWertelisteMitID.WertMitID.Count > 0) || 
                (FrageZeitraum != null && FrageZeitraum.AntwortZeitraum != null && !string.IsNullOrEmpty(FrageZeitraum.AntwortZeitraum.Von) ||
               (FrageDatum != null && FrageDatum.AntwortDatum != null && !string.IsNullOrEmpty(FrageDatum.AntwortDatum.Datum) ||
               (FrageZahl != null && FrageZahl.AntwortZahl != null ||
               (FrageZahlMitEinheit != null && FrageZahlMitEinheit.AntwortZahlMitEinheit != null ||
               (FrageJaNein != null && FrageJaNein.AntwortJaNein != null && FrageJaNein.AntwortJaNein.Entscheidung.HasValue ||
               (FrageText != null && FrageText.AntwortText != null)))))))
               return true;

            // None of the known answer forms is filled in.
            return false;
        }
    }
}
