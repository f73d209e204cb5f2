/*
 * Builds the on-screen output for the needs calculation as a flat list of output objects.
 * ErzeugeAusgabeTabBedarf creates one display-data object from the customer and the inflation
 * setting, then appends the provision-gap section, a civil-servant or public-service section, and
 * finally the footnote texts. The provision-gap section contains the net pension derivation and an
 * optional bar chart. A footnote counter is passed by reference through the section builders so
 * that each marker takes the next number. AddBedarfFussnoten numbers its texts from 1 again, so
 * markers and texts line up only because both follow the same order and conditions.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.RentenKompass;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.LebenOF.Rechner.BasisRente;
using SYRIVO.Net.BL.LebenOF.Rechner.PrivateRente;
using SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Zendelio.Partner;
using System;
using SYRIVO.Net.DM;

namespace SYRIVO.Net.BL.RentenKompassOF
{
    public partial class BT_RentenKompassOF : BT_RentenKompass, IBT_Oberflaechensteuerung, IBT_Zentator, IBT_Druck
    {

        private BT_LebenOF blLebenOF;
        private BT_PrivateRenteRechner privatRechner;
        private BT_ZulagenRenteRechner zulagenRechner;
        private BT_BasisRenteRechner basisRechner;

        private List<BT_ErfassungsfeldInfo> voreinstellungenEfiListe;


        private bool kommeAusAnalyse;

        #region Bildschirmausgaben
        /// <summary>
        /// Erzeugt die Ausgabe für die Beitragsbedarfsrechnung.
        /// </summary>
        /// <returns>Liste der auszugebenden Objekte.</returns>
        private List<BT_AusgabeObjekt> ErzeugeAusgabeTabBedarf()
        {
            // Starts at 1 and is passed by ref to each section builder, so marker numbers continue
            // across sections. AddBedarfFussnoten does not receive it.
            int fussnoteCount = 1;
            List<BT_AusgabeObjekt> ausgabe = new List<BT_AusgabeObjekt>();

            BT_Person kunde = KundeAlsPerson;
            BT_AnalysePartnerDaten kundeDaten = AnalysePartnerDatenKunde;
            // Comparing with true treats an unset inflation setting (null) as false, so the
            // display data is then built without inflation weighting.
            BT_Bildschirmausgabedaten werte = new BT_Bildschirmausgabedaten(kunde, Voreinstellungsdaten.Inflationsbetrachtung == true, kundeDaten);

            AddAusgabeVersorgungsluecke(ausgabe, werte, ref fussnoteCount);

            // Civil servant is checked first, so a civil servant who also counts as public service
            // gets only the civil-servant section and never the EMR and survivor tables.
            if (kunde.IstBeamter())
            {
                AddAusgabeVersorgungBeamte(ausgabe);
            }
            else if (kunde.IstOeffentlicherDienst())
            {
                AddAusgabeVersorgungOeD(ausgabe, ref fussnoteCount);
            }

            // Appended last, so the footnote texts sit below every section whose markers they
            // explain.
            AddBedarfFussnoten(ausgabe, werte);

            return ausgabe;
        }
        
        /// <summary>
        /// Emits the heading, the net pension derivation, then desired provision minus net
        /// provision equals the gap. With inflation it adds a weighted gap at pension start, and
        /// when a desired provision exists it adds a bar chart inside an expander.
        /// </summary>
        private void AddAusgabeVersorgungsluecke(List<BT_AusgabeObjekt> ausgabe, BT_Bildschirmausgabedaten werte, ref int fussnoteCount)
        {
           
            // Used only as the chart's MaxX, which gives an x range of 0 to 2 holding bar
            // positions 0.5 and 1.5.
            int nachkommastellen = 2;
            ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Versorgungslücke im Alter", null));
            AddErmittlungNettorente(ausgabe, werte, ref fussnoteCount);

            ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Gewünschte Versorgung", werte.AusgabeGewuenschteVersorgung));
            ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("./. " + werte.TextNettoversorgung , werte.AusgabeVersorgungssummeNetto));
            ausgabe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
            ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(werte.TextNettoversorgungslueckeHeute, werte.AusgabeNettorentenluecke));

            if (werte.MitInflation)
            {
                // Postfix increment: the label shows the current counter value and the next marker
                // gets the following number. For example, if AddErmittlungNettorente left the
                // counter at 4, this label gets 4 and the counter becomes 5.
                string text = werte.TextNettoversorgungslueckeRentenbeginn + " " + fussnoteCount++.KonvertToHochgestelltString() + ")";
                ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(text, werte.NettoRentenlueckeGewichtetRentenbeginn));
            }


            // The chart is built only when a desired provision is set, because its y-axis maximum
            // derives from that value.
            if (werte.GewuenschteVersorgung != null)
            {
                ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                BT_ExpanderObjekt expander = new BT_ExpanderObjekt { AnzeigeText = "Leistungen - Versorgungslücken" };
                BT_GraphObjekt graph = new BT_GraphObjekt
                {
                    BeschriftungAchseX = null,
                    BeschriftungAchseY = null,
                    Titel = null,
                    MinX = 0,
                    MaxX = nachkommastellen,
                    MinY = 0,
                    MaxY = (werte.GewuenschteVersorgung * 1.2M) ,
                    AchseXAlsPfeil = false,
                    AchseXAlsKategorie = false,
                    AchseXAnzeigen = false,
                    AchseXWerteAnzeigen = false,
                    SchrittweiteX = -1,
                    SchrittweiteY = -1,
                    AchseYAlsPfeil = false,
                    AchseYAnzeigen = false,
                    AchseYWerteAnzeigen = false,
                    AchseYWerteEinheit = "EUR"
                };

                expander.KindAusgabeObjekte.Add(graph);

                BT_Graph balken1 = new BT_Graph();
                // The null fallback to zero cannot apply inside this branch, since
                // GewuenschteVersorgung was checked for null above; it only converts the nullable
                // to decimal.
                decimal w = werte.GewuenschteVersorgung ?? Decimal.Zero;
                balken1.Typ = BT_Graphtyp.Balken;
                balken1.GraphFarbe = BT_GraphFarbe.Gruen;
                balken1.LegendeAnzeigen = true;
                balken1.GraphBeschriftung = "Ihre gewünschte Versorgung im Alter";
                balken1.WerteAnzeigen = true; 
                // Math.Round with no mode rounds to whole euros using banker's rounding. For
                // example, 1234.5 becomes 1234 and 1235.5 becomes 1236.
                balken1.addWerte(0.5M, Math.Round( w)); 

                // Mirrors the row choice in AddErmittlungNettorente, so the bar shows the same
                // existing net provision as the table: today's purchasing power with inflation,
                // nominal without.
                decimal nettob = werte.MitInflation ? werte.VersorgungssummeNettoGewichtetHeute : werte.VersorgungssummeNetto;
                BT_Graph balken2 = new BT_Graph();
                balken2.Typ = BT_Graphtyp.Balken;
                balken2.GraphFarbe = BT_GraphFarbe.DunkelgruenRGB27_126_82;
                balken2.LegendeAnzeigen = true;
                balken2.GraphBeschriftung = "Ihre vorhandene Netto-Versorgung im Alter";
                balken2.WerteAnzeigen = true; 
                // The existing-provision bar and the gap bar below both use x = 1.5, so they share
                // the second position while the desired bar stands alone at 0.5.
                balken2.addWerte(1.5M, Math.Round(nettob)); 

                String restText = (werte.MitInflation ? "Ihre Versorgungslücke (heutige Kaufkraft)" : "Ihre Versorgungslücke");
                BT_Graph balken4 = new BT_Graph();
                balken4.Typ = BT_Graphtyp.Balken;
                balken4.GraphFarbe = BT_GraphFarbe.Grau;
                balken4.LegendeAnzeigen = true;
                balken4.GraphBeschriftung = restText;
                balken4.WerteAnzeigen = true; 
                balken4.addWerte(1.5M, Math.Round(werte.AusgabeNettorentenluecke)); 

                graph.Graphen.Add(balken1);
                graph.Graphen.Add(balken2); 
                graph.Graphen.Add(balken4);
          
                // Added after the three bars, using the helper with argument 2.
                BT_Graph platzhalter = BT_DiagrammErstellung.GetPlatzhalter(2M);
                graph.Graphen.Add(platzhalter);

                ausgabe.Add(expander);
            }
        }

        /// <summary>
        /// Lists the statutory pension, the positive occupational, private, other and
        /// public-service supplementary amounts, and an optional gross subtotal. It then subtracts
        /// deductions to reach the net provision. With inflation, every amount switches to its
        /// value weighted to today.
        /// </summary>
        private void AddErmittlungNettorente(List<BT_AusgabeObjekt> ausgabe, BT_Bildschirmausgabedaten werte, ref int fussnoteCount)
        {
            bool haveFootnoteErmittlung = false;
            bool mitInflation = Voreinstellungsdaten.Inflationsbetrachtung == true;

            decimal abgaben = mitInflation ? werte.AbgabenGewichtetHeute : werte.Abgaben;
            decimal nettoVersorgung = mitInflation ? werte.VersorgungssummeNettoGewichtetHeute : werte.VersorgungssummeNetto;

            // The statutory pension row always gets the first marker, so the counter always
            // advances once here.
            string text = AddFussnoteMarkierung(werte.TextRente, fussnoteCount);
            fussnoteCount++;

            ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(text, werte.GesetzlicheRente));

            // Zero or negative amounts produce no row at all, and then no footnote marker for this
            // category either.
            if (werte.BetrieblichjalveNex > Decimal.Zero)
            {
                string vorsorgetext = "Betriebliche Vorsorge";
                if (mitInflation)
                {
                    // The occupational and private rows share the same marker number, because the
                    // counter is not advanced between them. Both refer to the single footnote on
                    // inflation-adjusted purchasing power.
                    vorsorgetext = AddFussnoteMarkierung(vorsorgetext, fussnoteCount);
                    haveFootnoteErmittlung = true;
                }

                ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(vorsorgetext, mitInflation ? werte.BetrieblichjalveNexGewichtetHeute : werte.BetrieblichjalveNex));                
            }

            if (werte.PrivatjalveNex > Decimal.Zero)
            {
                string privatjalvenextext = "Private Vorsorge";
                if (mitInflation)
                {
                    privatjalvenextext = AddFussnoteMarkierung(privatjalvenextext, fussnoteCount);
                    haveFootnoteErmittlung = true;
                }
                ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(privatjalvenextext, mitInflation ? werte.PrivatjalveNexGewichtetHeute : werte.PrivatjalveNex));                
            }

            // Advances the counter once even when both the occupational and the private row carry
            // the shared marker. For example, the pension row takes 1, occupational and private
            // both take 2, and the next free number is 3.
            if (haveFootnoteErmittlung)
            {
                fussnoteCount++;
            }

            if (werte.SonstigjalveNex > Decimal.Zero)
            {
                ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Sonstige Vorsorge", mitInflation ? werte.SonstigjalveNexGewichtetHeute : werte.SonstigjalveNex));
            }

            if (werte.ZusatzversorgungOed > Decimal.Zero)
            {
                ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Zusatzversorgung ÖD", mitInflation ? werte.ZusatzversorgungOedGewichtetHeute : werte.ZusatzversorgungOed));
            }

            // The gross subtotal appears only when HatEigenjalveNex is set; otherwise the
            // deductions follow the individual rows directly.
            if (werte.HatEigenjalveNex)
            {
                ausgabe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Bruttoversorgung", mitInflation ? werte.VersorgungssummeBruttoGewichtetHeute : werte.VersorgungssummeBrutto));
            }
            
            // The deductions row carries a footnote marker only when the statutory pension has tax
            // or social contributions, whatever the inflation setting.
            BT_VersorgungsSumme gesetzlicheLeistung = AnalysePartnerDatenKunde.GetVersorgungsSumme(BT_ST_Versorgungsart.Alter);
            // A null NettoBerechnungsDaten makes both lifted comparisons false, so no marker is
            // added. AddBedarfFussnoten uses the same two conditions to decide whether it emits
            // the matching text.
            bool hatAbgabenFussnote = gesetzlicheLeistung.NettoBerechnungsDaten?.Steuer > Decimal.Zero || gesetzlicheLeistung.NettoBerechnungsDaten?.SozialVersicherungAN() > Decimal.Zero;
            string abgabenText = "./. Abgaben";
            if (hatAbgabenFussnote)
            {
                abgabenText = AddFussnoteMarkierung(abgabenText, fussnoteCount);
                fussnoteCount++;
            }

            ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(abgabenText, abgaben));
            ausgabe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());

            string nettoText = werte.TextNettoversorgung;
            ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(nettoText, nettoVersorgung));
        }
        
        /// <summary>
        /// Shows the gross statutory amounts for disability (Berufsunfaehigkeit) and death (Tod)
        /// under separate headings, without footnotes.
        /// </summary>
        private void AddAusgabeVersorgungBeamte(List<BT_AusgabeObjekt> ausgabe)
        {
            BT_AnalysePartnerDaten analysePartner = AnalysePartnerDatenKunde;
            ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Dienstunfähigkeit",null));
            ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Ruhegehalt bei Dienstunfähigkeit", analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit)));
            ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Tod", null));
            ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Hinterbliebenenpension bei Tod", analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod)));
        }

        /// <summary>
        /// Shows a three-column table of half and full reduced-earning-capacity pension from GRV
        /// and public-service supplementary provision, with a total row. For customers who are
        /// married or have children it adds a survivor table.
        /// </summary>
        private void AddAusgabeVersorgungOeD(List<BT_AusgabeObjekt> ausgabe, ref int fussnoteCount)
        {
            BT_Person kunde = KundeAlsPerson;
            BT_AnalysePartnerDaten analysePartner = AnalysePartnerDatenKunde;
            decimal emrBruttoVoll = analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit);
            decimal emrBruttoHalb = analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.HalbeErwerbsminderungsrente);

            BT_VorhandenerVersorgungsbaustein zusatzBaustein = analysePartner.GetVorhandenVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD);
           
            
            // A missing supplementary component shows as zero instead of an empty cell.
            decimal zusatzVersorgungOdEmrVoll = zusatzBaustein?.Wert ?? Decimal.Zero;

            BT_VorhandenerVersorgungsbaustein zusatzBausteinHalb = analysePartner.GetVorhandenVersorgung(BT_ST_Versorgungsart.HalbeErwerbsminderungsrente, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD);
            decimal zusatzVersorgungOdHalb = zusatzBausteinHalb?.Wert ?? Decimal.Zero;
            // The total rows come from GetBruttoVersorgungsSumme and are not recomputed from the
            // two rows above them.
            decimal emrVollSumme = analysePartner.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit);
            decimal emrHalbeSumme = analysePartner.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.HalbeErwerbsminderungsrente);
            ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Erwerbsminderungsrente (EMR)", null));
            ausgabe.Add(BT_BildschirmausgabeFabrik.TextTabelle3Fett(String.Empty, "halbe EMR", "volle EMR"));
            ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle3("aus GRV", emrBruttoHalb, emrBruttoVoll));
            ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle3("aus Zusatzversorgung", zusatzVersorgungOdHalb, zusatzVersorgungOdEmrVoll));
            ausgabe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
            ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle3("Gesamtrente", emrHalbeSumme, emrVollSumme));

            // The survivor table is skipped only when the customer is single and has no children.
            if (!kunde.IstLedig() || AnzahlKinder > 0)
            {
                decimal witwenRenteBrutto = analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Witwengeld);
                decimal waisenRenteBrutto = analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod);
          

                BT_VorhandenerVersorgungsbaustein zusatzBausteinWitweHalb = analysePartner.GetVorhandenVersorgung(BT_ST_Versorgungsart.Witwengeld, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD);
                decimal zusatzVersorgungOdWitweHalb = zusatzBausteinWitweHalb?.Wert ?? Decimal.Zero;

                BT_VorhandenerVersorgungsbaustein zusatzBausteinWaiseHalb = analysePartner.GetVorhandenVersorgung(BT_ST_Versorgungsart.Tod, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD);
                decimal zusatzVersorgungOdWaiseHalb = zusatzBausteinWaiseHalb?.Wert ?? Decimal.Zero;
                decimal witweHalbeSumme = analysePartner.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Witwengeld);
                decimal waiseHalbeSumme = analysePartner.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Tod);

                string witweString = "Witwenrente (WR)";

                if (this.AnzahlKinder > 0) //bei Kinder ist die Witwenrente immer irgendwie erhöht -> deshalb mit Fussnote Kleine und Große Witwenrente.
                {
                    string formatString = "Witwenrente{0}{1} (WR)";
                    // Yields "Witwenrente" followed by the current number from
                    // KonvertToHochgestelltString, then ")" and " (WR)". The counter advances
                    // afterwards, and AddBedarfFussnoten emits the matching text under the same
                    // child condition.
                    witweString = String.Format(formatString, fussnoteCount++.KonvertToHochgestelltString(),')');
                }
                ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Hinterbliebenenrente", null));
                ausgabe.Add(BT_BildschirmausgabeFabrik.TextTabelle3Fett(witweString, "kleine WR", "große WR"));
                // The "große WR" column is filled from the Tod values, while "kleine WR" comes
                // from Witwengeld.
                ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle3("aus GRV", witwenRenteBrutto, waisenRenteBrutto));
                ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle3("aus Zusatzversorgung", zusatzVersorgungOdWitweHalb, zusatzVersorgungOdWaiseHalb));
                ausgabe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle3("Gesamtrente", witweHalbeSumme, waiseHalbeSumme));
            }

        }

        /// <summary>
        /// Appends a space, the number as rendered by KonvertToHochgestelltString, and a closing
        /// parenthesis to the label. It does not change the counter, so callers must advance it
        /// themselves.
        /// </summary>
        private string AddFussnoteMarkierung(string text, int fussnoteCount)
        {
            return $"{text} {fussnoteCount.KonvertToHochgestelltString()})";
        }

        /// <summary>
        /// Emits the footnote texts in the order the markers were assigned: the basis of the
        /// statutory value, purchasing power, taxes and contributions, inflation rates, then the
        /// survivor note. Each text is gated by the same condition that produced its marker.
        /// </summary>
        private void AddBedarfFussnoten(List<BT_AusgabeObjekt> ausgabe, BT_Bildschirmausgabedaten werte)
        {
            BT_AnalysePartnerDaten analysePartner = AnalysePartnerDatenKunde;
            BT_Person kunde = KundeAlsPerson;

            // A local counter independent of the marker counter. Texts are written as plain "n)",
            // while the markers use the KonvertToHochgestelltString form.
            int fussnoteCount = 1;

            string fussnoteGrundlageText;

            // A customer entry takes precedence over both estimate texts, even for civil servants.
            bool hatErfassungVonKunde = analysePartner.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter).VorgabeArt == BT_ST_NaeherungErfassung.Kundeneingabe;
            if (hatErfassungVonKunde)
            {
                fussnoteGrundlageText = "Eingabe des Kunden.";
            }
            else if (kunde.IstBeamter())
            {
                fussnoteGrundlageText = "Näherungsrechnung der Pension unter Annahme, dass zum Renteneintritt die höchste Stufe der momentanen Besoldungsgruppe erreicht wird.";
            }
            else
            {
                fussnoteGrundlageText = "Näherungsrechnung der gesetzlichen Bruttorente auf Basis des heutigen Einkommens bei 45 Beitragsjahren.";
            }

            ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            ausgabe.Add(BT_BildschirmausgabeFabrik.FussnoteMitUmbruch($"{fussnoteCount++})", fussnoteGrundlageText));

            if (Voreinstellungsdaten.Inflationsbetrachtung == true)
            {
                // Matches the shared marker on the occupational and private rows: one text covers
                // both, and it appears if either amount is positive.
                if (werte.PrivatjalveNex > Decimal.Zero || werte.BetrieblichjalveNex > Decimal.Zero)
                {
                    ausgabe.Add(BT_BildschirmausgabeFabrik.FussnoteMitUmbruch($"{fussnoteCount++})", "Inflationsbereinigte Kaufkraft der bestehenden Versorgung."));
                }
            }

            string steuerSozialText = String.Empty;
            BT_VersorgungsSumme gesetzlicheLeistung = analysePartner.GetVersorgungsSumme(BT_ST_Versorgungsart.Alter);
            // A null NettoBerechnungsDaten yields false here, exactly as for the marker in
            // AddErmittlungNettorente.
            bool hatSteuer = gesetzlicheLeistung.NettoBerechnungsDaten?.Steuer > Decimal.Zero;
            bool hatSozialAbgaben = gesetzlicheLeistung.NettoBerechnungsDaten?.SozialVersicherungAN() > Decimal.Zero;
            if (hatSteuer && hatSozialAbgaben)
            {
                // The format {0:0} prints Steuersatz without decimals. For example, 25.4 is shown
                // as 25.
                steuerSozialText = String.Format("Beiträge zur gesetzlichen Kranken- und Pflegeversicherung und Näherungsrechnung zur Einkommensteuer bei einem Steuersatz in Höhe von {0:0}%.", Steuersatz);
            }
            else if (hatSteuer)
            {
                steuerSozialText = String.Format("Näherungsrechnung zur Einkommensteuer bei einem Steuersatz in Höhe von {0:0}%.", Steuersatz);
            }
            else if (hatSozialAbgaben)
            {
                steuerSozialText = "Beiträge zur gesetzlichen Kranken- und Pflegeversicherung.";
            }

            // No footnote is emitted when neither tax nor contributions apply; this matches the
            // deductions row without a marker.
            if (!String.IsNullOrEmpty(steuerSozialText))
            {
                ausgabe.Add(BT_BildschirmausgabeFabrik.FussnoteMitUmbruch($"{fussnoteCount++})", steuerSozialText));
            }
           

            if (Voreinstellungsdaten.Inflationsbetrachtung == true)
            {
                string fussnoteInflationText;
                string formatString = "Unter Berücksichtigung der Inflation von {0}% und der {1} von {2}% p.a.";
                // Both branches fill in the same two values, Inflationsrate and SteigerungGrv;
                // only the name of the increase differs.
                if (kunde.IstBeamter())
                {
                    fussnoteInflationText = String.Format(
                        formatString,
                        analysePartner.Inflationsrate,
                        "Pensionssteigerung",
                        analysePartner.SteigerungGrv);
                }
                else
                {
                    fussnoteInflationText = String.Format(
                        formatString, 
                        analysePartner.Inflationsrate,
                        "GRV-Steigerung",
                        analysePartner.SteigerungGrv);
                }

                ausgabe.Add(BT_BildschirmausgabeFabrik.FussnoteMitUmbruch($"{fussnoteCount++})", fussnoteInflationText));
            }

            // This condition is the same one that led to the widow-label marker: not a civil
            // servant, public service, and children present.
            if (!kunde.IstBeamter() && kunde.IstOeffentlicherDienst() && AnzahlKinder > 0)
            {
                ausgabe.Add(BT_BildschirmausgabeFabrik.FussnoteMitUmbruch($"{fussnoteCount++})", "Witwenrente inkl. Waisenrente."));
            }
        }
        #endregion
    }
}
