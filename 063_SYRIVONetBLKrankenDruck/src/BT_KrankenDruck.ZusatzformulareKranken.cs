/*
 * Builds the print modules for the attachments to the application ("Anlagen zum Antrag") of one
 * insured person, as part of the health print class. ErzeugeZusatzformulareKranken reads the
 * person's first risk check and takes its Sonstige question complex with that description. For
 * each printable outline point it emits one page block: a logo group from Logos, the question
 * heading, the policyholder's data, the insured person's data, the answer lines from
 * ErzeugeGesundheitsfragenPOSAntworten, and a place, date and signature block. A running question
 * counter and vpNr are combined into form field names, so fields differ across questions and
 * persons. Small helpers read the first intermediary and the application's date and place, build
 * field names, and pick a federal-state value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        #region Sonstige Formulare

        /// <summary>
        /// Returns a logo group whose module ID and variant number depend on which image file
        /// exists. For glasses insurance the fixed image under _pfadImages is tried; otherwise the
        /// intermediary's branch logo path is used, and only when partnerLogoJn is true. An
        /// existing file is attached to group BT900U002 for glasses or BT900U001 for other cases.
        /// When no file exists, including when the path stayed empty, the group BT900U000 is
        /// returned without an image. Every variant starts on a new page.
        /// </summary>
        private BT_DruckInfo Logos(Boolean partnerLogoJn = false)
        {
            BT_Vermittler vermittler = AktuellerVermittlerAlsVermittler();
            string pfadPartnerlogo = string.Empty;
            
            if (IstBrillenversicherung())
                // Brillen Logo
                pfadPartnerlogo = System.IO.Path.Combine(this._pfadImages ?? string.Empty, "2014_Logo_1.png");
            else
            {
                // Vermittlerlogo
                if (partnerLogoJn && vermittler != null && vermittler.Niederlassungsdaten != null &&
                    !string.IsNullOrWhiteSpace(vermittler.Niederlassungsdaten.PartnerLogoPfad))
                    pfadPartnerlogo = vermittler.Niederlassungsdaten.PartnerLogoPfad;
            }

            BT_DruckInfoErweitert logo = null;

            // File.Exists returns false for an empty path, so when no logo source was chosen no
            // image element is created.
            if (System.IO.File.Exists(pfadPartnerlogo))
                logo = new BT_DruckInfoErweitert("PartnerLogo")
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.Bilddaten,
                    PfadFuerBilderSetzen = pfadPartnerlogo
                };

            if (logo != null)
            {
                //Logo vorhanden
                BT_DruckInfoGruppen gruppe;
                // The insurance check is repeated here so that the group variant matches the logo
                // source chosen above.
                if (!IstBrillenversicherung())
                {
                    // kein Brillen Logo
                    gruppe = new BT_DruckInfoGruppen("BT900U001")
                    {
                        VariantenNrInReport = 9001,
                        BausteinAufNeuerSeite = true,
                        ElmevexName = "BT_Kranken_Allgemein.elmevex"
                    };
                }
                else
                {
                    // Brillen Logo
                    gruppe = new BT_DruckInfoGruppen("BT900U002")
                    {
                        VariantenNrInReport = 9002,
                        BausteinAufNeuerSeite = true,
                        ElmevexName = "BT_Kranken_Allgemein.elmevex"
                    };
                }
                gruppe.AddGruppeelemente(logo);
                return gruppe;
            }
            else 
                return new BT_DruckInfoGruppen("BT900U000")
                {
                    VariantenNrInReport = 9000,
                    BausteinAufNeuerSeite = true,
                    ElmevexName = "BT_Kranken_Allgemein.elmevex"
                };
        }

        #endregion

        #region "Hilfsmethoden aus BT_KV_Druck bzw. von Wechslern duplziert
        /// <summary>
        /// Compares the first intermediary's PartnerID with the Vermittler partner collection. The
        /// result is null when there is no intermediary, its PartnerID is blank, the collection is
        /// null, or no partner matches.
        /// </summary>
        private BT_Partner AktuellerVermittlerAlsPartner()
        {
            //Bestimmt das Aktuelle Vermittler-Partner-Objekt anhand des Vermittler.PartnerID
            if (AktuellerVermittlerAlsVermittler() != null && !string.IsNullOrWhiteSpace(AktuellerVermittlerAlsVermittler().PartnerID) && Vermittler != null)
                return Vermittler.FirstOrDefault(p => p.PartnerID == AktuellerVermittlerAlsVermittler().PartnerID);
            else
                return null;
        }

        /// <summary>
        /// Only the first entry of Daten.Vermittler is used; both a null Daten and an empty list
        /// yield null.
        /// </summary>
        private BT_Vermittler AktuellerVermittlerAlsVermittler()
        {
            //Bestimmt den ersten Vermittler aus den Daten
            if (Daten != null)
                return Daten.Vermittler.FirstOrDefault();
            else
                return null;
        }

        /// <summary>
        /// A blank or whitespace-only date becomes null, so the print field stays empty instead of
        /// holding whitespace.
        /// </summary>
        private string Antragsdatum()
        {
            if (this.Antrag == null || string.IsNullOrWhiteSpace(this.Antrag.Antragsdatum_Datum))
                return null;
            else
                return this.Antrag.Antragsdatum_Datum;
        }

        /// <summary>
        /// A blank or whitespace-only place becomes null, as with the date above.
        /// </summary>
        private string Antragsort()
        {
            if (this.Antrag == null || string.IsNullOrWhiteSpace(this.Antrag.Antragsort))
                return null;
            else
                return this.Antrag.Antragsort;
        }

        /// <summary>
        /// erzeugt die Zusatzformulare (Anlagen zum Antrag) einer Person
        /// </summary>
        /// <param name="person"> die person</param>
        /// <param name="vpNr"> Ordnungsnummer für die Ausfüllfelder</param>
        public List<BT_DruckInfo> ErzeugeZusatzformulareKranken(BT_Person person, int vpNr)
        {
            // A null person is replaced by an empty BT_Person, so the name and birth-date reads
            // below need no null checks of their own.
            BT_Person penDruckinfo = person ?? new BT_Person();
            List<BT_DruckInfo> listeAllerInfos = new List<BT_DruckInfo>();

            //1. Allgemeine Druckstücke je Person

            //nach Wechselprüfungen suchen
            BT_Risikopruefung wechselprüfung = penDruckinfo.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
            // Only a question complex of kind Sonstige with exactly this description and at least
            // one element produces attachments. Without a risk check or such a complex, the method
            // returns an empty list.
            BT_Fragenkomplex FK_Anlagen_sonstige = wechselprüfung != null ? wechselprüfung.Fragenkomplex.OfType<BT_Fragenkomplex>().FirstOrDefault(f => f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && f.Bezeichnung == "Anlagen zum Antrag" && f.Element.OfType<BT_Element>().Any()) : null;
            if (FK_Anlagen_sonstige != null)
            {
                // currentzeile numbers the printed questions from 1. Outline points whose
                // technical info has ID keinDruck with value true are skipped and do not advance
                // it. Together with vpNr it forms suffixes such as ZF_Nachname_VP_2_1 for the
                // second question of person 1.
                int currentzeile = 1;
                //Prüfungspositionen je Fragenkomplex durchgehen
                foreach (BT_Gliederungspunkt frage in FK_Anlagen_sonstige.Element.Where(e => (e is BT_Gliederungspunkt) && e.TechnischeInfo.Any(t => t != null && t.ID == "keinDruck" && t.Wert == "true") == false))
                {
                    List<BT_DruckInfo> druckSeiten = new List<BT_DruckInfo>();
                    //Erstellung der Antwortlisten
                    AntwortenPos antworten = new AntwortenPos();
                    // Logos is called with its default argument. Outside glasses insurance the
                    // path therefore stays empty, and the image-less group BT900U000 opens each
                    // question's block.
                    druckSeiten.Add(Logos());

                    //Frage Erstellung
                    List<BT_DruckVarWert> bausteinFragepostion = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("GliederungsÜberschrift", frage.Text ?? string.Empty),
                    };
                    // A missing Druckstuecknummer technical info is printed as an empty string
                    // rather than null.
                    bausteinFragepostion.Add(new BT_DruckVarWert("DruckstueckNummer",frage.LiefereTechnischeInfo("Druckstuecknummer") != null ? frage.LiefereTechnischeInfo("Druckstuecknummer").Wert : string.Empty));
                    druckSeiten.Add(new BT_DruckInfo("BT500T000", bausteinFragepostion) { ElmevexName = "BT_Kranken_Antrag.elmevex", VariantenNrInReport = 5000, Abstand = BT_BausteinAbstand.normalerAbstand });

                    //Fragenpunktgeleich anzeige der Versicherungsperson
                    BT_Person versNehmer = this.VersicherungsNehmerAlsPerson ?? new BT_Person();
                    bausteinFragepostion = new List<BT_DruckVarWert>();
                    // When no policyholder exists, an empty BT_Person is used, so every
                    // policyholder value below becomes null and its field stays blank.
                    bausteinFragepostion.Add(new BT_DruckVarWert("Nachname", !string.IsNullOrWhiteSpace(versNehmer.Name) ? versNehmer.Name : null) { FeldName = string.Format("ZF_Nachname_VN", currentzeile, vpNr), FeldBreite = 420 });
                    bausteinFragepostion.Add(new BT_DruckVarWert("Titel", !string.IsNullOrWhiteSpace(versNehmer.Titel) ? versNehmer.Titel : null) { FeldName = string.Format("ZF_Titel_VN", currentzeile, vpNr), FeldBreite = 420 });
                    bausteinFragepostion.Add(new BT_DruckVarWert("Vorname", !string.IsNullOrWhiteSpace(versNehmer.Vorname) ? versNehmer.Vorname : null) { FeldName = string.Format("ZF_Vorname_VN", currentzeile, vpNr), FeldBreite = 420 });
                    // Mann and Frau share one field name and are checkboxes. The matching gender
                    // gets 1 and the other 0; both are null when the gender is not set.
                    bausteinFragepostion.Add(new BT_DruckVarWert("Mann", versNehmer.Geschlecht.HasValue ? (versNehmer.Geschlecht == BT_ST_Geschlecht.Maennlich_1 ? 1 : 0) : null as int?) { FeldName = string.Format("ZF_Geschlecht_VN", currentzeile, vpNr), Checkbox = true });
                    bausteinFragepostion.Add(new BT_DruckVarWert("Frau", versNehmer.Geschlecht.HasValue ? (versNehmer.Geschlecht == BT_ST_Geschlecht.Weiblich_2 ? 1 : 0) : null as int?) { FeldName = string.Format("ZF_Geschlecht_VN", currentzeile, vpNr), Checkbox = true });
                    bausteinFragepostion.Add(new BT_DruckVarWert("Strasse", !string.IsNullOrWhiteSpace(versNehmer.StrasseMitHausnummer()) ? versNehmer.StrasseMitHausnummer() : null) { FeldName = string.Format("ZF_Strasse_VN", currentzeile, vpNr), FeldBreite = 1270 });
                    bausteinFragepostion.Add(new BT_DruckVarWert("Ort", !string.IsNullOrWhiteSpace(versNehmer.LKZ_PLZMitOrt()) ? versNehmer.LKZ_PLZMitOrt() : null) { FeldName = string.Format("ZF_Ort_VN", currentzeile, vpNr), FeldBreite = 1270 });
                    druckSeiten.Add(new BT_DruckInfo("BT501T000", bausteinFragepostion) { VariantenNrInReport = 5010, Abstand = BT_BausteinAbstand.normalerAbstand });

                    //Falsls es sich um eine der Versicherten Personen handelt wird diese eingebunden
                    bausteinFragepostion = new List<BT_DruckVarWert>();
                    bausteinFragepostion.Add(new BT_DruckVarWert("Nachname", !string.IsNullOrWhiteSpace(penDruckinfo.Name) ? penDruckinfo.Name : null) { FeldName = string.Format("ZF_Nachname_VP_{0}_{1}", currentzeile, vpNr), FeldBreite = 1270 });
                    bausteinFragepostion.Add(new BT_DruckVarWert("Vorname", !string.IsNullOrWhiteSpace(penDruckinfo.Vorname) ? penDruckinfo.Vorname : null) { FeldName = string.Format("ZF_Vorname_VP_{0}_{1}", currentzeile, vpNr), FeldBreite = 1270 });
                    bausteinFragepostion.Add(new BT_DruckVarWert("GebDat", penDruckinfo.Geburtsdatum_Datum) { FeldName = string.Format("ZF_GebDat_VP_{0}_{1}", currentzeile, vpNr), FeldBreite = 420 });
                    druckSeiten.Add(new BT_DruckInfo("BT502T000", bausteinFragepostion) { VariantenNrInReport = 5020, Abstand = BT_BausteinAbstand.KeinAbstand });

                    //Je Frage alle Antworten Durchgehen
                    Dictionary<string, string> mehrbausteinDruckstuecke = new Dictionary<string, string>();
                    // Passed to the answer builder with the same question_person pattern as the
                    // field names, for example 2_1 for the second question of person 1.
                    string eindeutigId = string.Format("{0}_{1}", currentzeile, vpNr);
                    // mehrbausteinDruckstuecke is created anew for each question and shared by the
                    // answer-builder calls for all of that question's elements.
                    foreach (var antwort in frage.Element.OfType<BT_Element>())
                        antworten.AddAntwortenPos(ErzeugeGesundheitsfragenPOSAntworten(antwort, mehrbausteinDruckstuecke, false, eindeutigId));

                    //Alle erzeigten Antworten in Druckstücke übertragen
                    List<BT_DruckInfo> antwortenZeilenDruckInfo = new List<BT_DruckInfo>();

                    // Each entry of antworten.Antworten is a list of print lines that belong
                    // together. The groups are flattened in order into antwortenZeilenDruckInfo.
                    if (antworten.Antworten.Count > 0)
                    {
                        foreach (List<BT_DruckInfo> antwortenengruppe in antworten.Antworten)
                        {
                            //Wenn die Liste der Antwortzeilen mehr als ein element hat markier das erste und das letzte mit einer Gruppe und setze den anGruppeAnhängen flag falls das augenommene Element nicht das erste oder das letzte ist
                            if (antwortenengruppe.Count > 1)
                            {
                                // When a group has more than one line, its first and last lines
                                // are marked as group bounds, and every line, the bounds included,
                                // is set to attach to the group. A single-line group keeps its
                                // flags unchanged.
                                antwortenengruppe.First().ErsterBausteinInGruppe = true;
                                antwortenengruppe.Last().LetzterBausteinInGruppe = true;

                                antwortenengruppe.ForEach(a => a.AnGruppeAnhaengen = true);
                            }

                            //Die Antwortzeilen der aktuellen Antwortzeilengruppe zu den bestehenden Antwortzeilen hinzufügen
                            antwortenZeilenDruckInfo.AddRange(antwortenengruppe);
                        }
                    }

                    //die Antwortzeilen als prüfung kratken  markieren
                    antwortenZeilenDruckInfo.ForEach(a => a.ElmevexName = "BT_Kranken_Antrag.elmevex");

                    //gesammelte Antwortzeilen dem Drucksegment hinzufügen
                    druckSeiten.AddRange(antwortenZeilenDruckInfo);

                    //3 Ort/datum Unterschrift je Person

                    bausteinFragepostion = new List<BT_DruckVarWert>();
                    // Place and date come from the application, so every attachment carries the
                    // same values; null leaves the field blank.
                    bausteinFragepostion.Add(new BT_DruckVarWert("Ort", Antragsort()) { FeldName = string.Format("ZF_Ort_VP_{0}_{1}", currentzeile, vpNr), FeldBreite = 520 });
                    bausteinFragepostion.Add(new BT_DruckVarWert("Datum", Antragsdatum()) { FeldName = string.Format("ZF_Datum_VP_{0}_{1}", currentzeile, vpNr), FeldBreite = 520 });
                    // The signature field gets no value, only a hover text: the vpNr, then ".
                    // versicherte Person ", then the person's name string.
                    bausteinFragepostion.Add(new BT_DruckVarWert("Unterschrift_VP") { FeldName = string.Format("ZF_Unterschrift_VP_{0}_{1}", currentzeile, vpNr), FeldQuickInfo = (string.Concat(vpNr, ". versicherte Person ", penDruckinfo.NamensString(false))) });
                    druckSeiten.Add(new BT_DruckInfo("BT503T000", bausteinFragepostion) { VariantenNrInReport = 5030 });

                    // The blocks are appended in question order, and the counter advances only
                    // after a question has been emitted.
                    listeAllerInfos.AddRange(druckSeiten);
                    currentzeile++;
                }
            }
            return listeAllerInfos;
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Joins module, field and vpNr in that order and treats null parts as empty. For example,
        /// field "Name", module "BT501" and vpNr "2" give BT501Name2.
        /// </summary>
        private static string Feldname(string feld, string baustein, String vpNr = null)
        {
            return string.Format("{0}{1}{2}", baustein ?? string.Empty, feld ?? string.Empty, vpNr ?? string.Empty);
        }

        /// <summary>
        /// Maps null, empty and whitespace-only values to null and returns any other value
        /// unchanged.
        /// </summary>
        private static string Feldinhalt(string wert)
        {
            if (!string.IsNullOrWhiteSpace(wert))
                return wert;
            else
                return null;
        }

        /// <summary>
        /// For beihilfe insurance with a BT_Person partner, the state comes from the occupation
        /// data. Otherwise it comes from the care-need data's PflegeBundesland. The result is null
        /// when the partner or the chosen data object is missing.
        /// </summary>
        private BT_ST_Bundesland? Bundesland(BT_Partner partner)
        {
            if (partner == null)
                return null;

            if (IstBeihilfeversicherung() && partner is BT_Person)
                return (partner as BT_Person).Berufstaetigkeit == null ? null : (partner as BT_Person).Berufstaetigkeit.Bundesland;
            else
                return partner.GetPflegeBedarfDaten() == null ? null : partner.GetPflegeBedarfDaten().PflegeBundesland;
        }

        #endregion
    }
}
