/*
 * Builds the text grids for a "Listenanmeldung" spreadsheet page: a header block of labelled
 * contract data, one heading row, the result rows and a footer with signature fields, each with
 * its own list of cell formats. The ExcelKopf getter fills a fixed 34-row grid and flags in
 * zeileKopfEntfernt each optional row whose data is missing. It then deletes those rows and lowers
 * anzahlZeilenKopf by one for each deletion. FormatInfosKopf uses the same flags to drop and move
 * its formats, and FormatInfosUeberschriften and FormatInfosErgebnisse place their rows below the
 * shortened header, so ExcelKopf has to run before these format methods. The headings from
 * Ueberschrift are also the keys that GetWert switches on, and ExcelFuss and FormatInfosFuss work
 * out the same two-row shift for the index participation text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    public class BT_Listenanmeldung_DV_PK_PZ : BT_ExcelAusgabeSeite
    {
        /// <summary>
        /// Row count the header grid starts with. zeileKopfEntfernt and the loops in ExcelKopf and
        /// FormatInfosKopf are all sized by it, so a header row beyond index 33 needs this value
        /// raised.
        /// </summary>
        private const int MAX_ANZAHL_ZEILEN_KOPF = 34;
        /// <summary>
        /// Indexed by original header row number. True marks an optional row that ExcelKopf left
        /// out and deleted. Only ExcelKopf sets these flags, and FormatInfosKopf reads them to
        /// remove the matching formats.
        /// </summary>
        private bool[] zeileKopfEntfernt = new bool[MAX_ANZAHL_ZEILEN_KOPF];
        /// <summary>
        /// Header row count after deletions. It starts at 34 and ExcelKopf subtracts one for each
        /// removed row. The heading row sits at this index, and result row i sits at this value + 1
        /// + i.
        /// </summary>
        private int anzahlZeilenKopf = MAX_ANZAHL_ZEILEN_KOPF;


        public BT_Listenanmeldung_DV_PK_PZ(BT_Antrag antrag)
            : base(antrag)
        {
            maxBreiteSpalteFestlegen(0, 3);
        }

        protected override int AnzahlSpalten
        {
            get
            {
                // The Hausmitteilung1 attribute gives 18 columns, which adds the second-person
                // headings at indexes 15 to 17. Otherwise the table has 15 columns and ends at
                // index 14. Every row of the header and footer grids is created with this width.
                return hv.Produktattribut.Contains(BT_ST_Produktattribut.Hausmitteilung1) ? 18 : 15;
            }
        }

        protected override string[][] ExcelKopf
        {
            get
            {
                // Every cell starts as an empty string, so cells that are never filled below stay
                // blank rather than null.
                List<string[]> daten = new List<string[]>();
                for (int i = 0; i < MAX_ANZAHL_ZEILEN_KOPF; i++)
                {
                    daten.Add(new string[AnzahlSpalten]);
                    for (int j = 0; j < AnzahlSpalten; j++)
                    {
                        daten[i][j] = string.Empty;
                    }
                }

                daten[0][0] = "Listenanmeldung";
                daten[3][0] = "Firma:";
                // The company line takes the first partner with an Arbeitgeber_19 relation and
                // joins Name and Namenszusatz3 with no separator. Without such a partner the cell
                // stays empty, but the row is kept.
                BT_Partner arbeitgeber = Antrag.Partner.FirstOrDefault(x => x.Partnerbeziehung.Any(y => y.Art == BT_EnumPartnerbeziehungBasis.Arbeitgeber_19));
                if (null != arbeitgeber)    
                    daten[3][2] = arbeitgeber.Name + arbeitgeber.Namenszusatz3;
                daten[5][0] = "Vertragsnummer:";
                if (null != Antrag.Vertragsnummer && null != Antrag.Vertragsnummer.Versicherungsscheinnummer)
                    daten[5][2] = Antrag.Vertragsnummer.Versicherungsscheinnummer;

                // Only the first agent is used. Row 7 holds four labels in columns 0, 3, 6 and 9,
                // with their values in columns 2, 5, 8 and 10. The labels are written even when no
                // agent or branch data exists.
                BT_Vermittler vermittler = Antrag.Vermittler.FirstOrDefault();
                daten[7][0] = "Abschlussstelle";
                daten[7][3] = "Betreuungsstelle:";
                daten[7][6] = "Inkassostelle:";
                daten[7][9] = "Auswerter:";
                if (null != vermittler)
                {
                    daten[7][2] = vermittler.VermittlernummerVU;
                    if (null != vermittler.Niederlassungsdaten)
                    {
                        daten[7][5] = vermittler.Niederlassungsdaten.Betreuung;
                        daten[7][8] = vermittler.Niederlassungsdaten.Inkasso;
                        daten[7][10] = vermittler.Niederlassungsdaten.Auswerter;
                    }
                }
                // From row 10 on, each line has its label in column 0 and its value in column 4.
                // Only rows flagged in zeileKopfEntfernt disappear. The other rows keep their
                // label even when the value is empty, for example when Durchfuehrungsweg matches
                // none of the three cases below.
                int zeile = 10;
                daten[zeile][0] = "Durchführungsweg";
                if (null != produkt.BAV.Durchfuehrungsweg)
                {
                    switch (produkt.BAV.Durchfuehrungsweg)
                    {
                        case BT_ST_Durchfuehrungsweg.Direktversicherung:
                            daten[zeile][4] = "Direktversicherung";
                            break;
                        case BT_ST_Durchfuehrungsweg.Pensionskasse:
                            daten[zeile][4] = "Pensionskasse";
                            break;
                        case BT_ST_Durchfuehrungsweg.Pensionszusage:
                            daten[zeile][4] = "Pensionszusage";
                            break;
                    }
                }
                zeile++;
                daten[zeile][0] = "Tarif:";
                daten[zeile][4] = BT_Sammlung.Tarifbezeichnung(produkt);
                zeile++;
                // Row 12 is removed when no increase is returned. Otherwise it shows the value
                // followed by a percent sign, so 1.5 becomes "1.5%" under an English culture; the
                // decimal is formatted with the current culture.
                decimal? rentensteigerung = hv.GetRentensteigerung();
                if (null != rentensteigerung)
                {
                    daten[zeile][0] = "Garantierte Rentensteigerung (bei D-Tarifen):";
                    daten[zeile][4] = rentensteigerung.Value + "%";
                }
                else
                    zeileKopfEntfernt[zeile] = true;
                zeile++;
                // Row 13 holds the guarantee period in years and is removed when the value is
                // null.
                int? garantierteRentenzeit = hv.GetRentengarantiezeitInJahren();
                if (null != garantierteRentenzeit)
                {
                    daten[zeile][0] = "Rentengarantiezeit in Jahren:";
                    daten[zeile][4] = garantierteRentenzeit.Value.ToString();
                }
                else
                    zeileKopfEntfernt[zeile] = true;
                zeile++;
                daten[zeile][0] = "Zahlweise:";
                daten[zeile][4] = BT_Sammlung.StringWertZahlweise(hv.GewuenschteZahlungsweise);
                zeile++;
                // Row 15. For the Indexpartizipation key the value reads "<text> am <index text>
                // zu <share text> %". If either index info is null, the label stays but the value
                // is left empty.
                if (null != hv.UeberschussverwendungVorLeistung)
                {
                    daten[zeile][0] = "Überschussverwendung Hauptversicherung:";
                    BT_UeberschussInfo ueberschussInfo = BT_UeberschussInfo.Create(hv);
                    if (ueberschussInfo.Schluessel == BT_UeberschussInfo.Indexpartizipation.Schluessel)
                    {
                        BT_IndexInfo indexDatum = BT_IndexInfo.Create(hv);
                        BT_IndexbeteiligungInfo indexBeteiligung = BT_IndexbeteiligungInfo.Create(hv);
                        if (null != indexDatum && null != indexBeteiligung)
                            daten[zeile][4] = ueberschussInfo.Text + " am " + indexDatum.Text + " zu " + indexBeteiligung.Text + " %";
                    }
                    else 
                        daten[zeile][4] = ueberschussInfo.Text;
                }
                else
                    zeileKopfEntfernt[zeile] = true;


                zeile++;
                // Row 16 holds the text for after the pension start and is removed when no such
                // surplus use is set.
                if (null != hv.UeberschussverwendungNachLeistung)
                {
                    daten[zeile][0] = "Überschussverwendung nach Rentenbeginn:";
                    BT_UeberschussInfo ueberschussInfo = BT_UeberschussInfo.CreateNachRentenbeginn(hv);
                    daten[zeile][4] = ueberschussInfo.Text;
                }
                else
                    zeileKopfEntfernt[zeile] = true;

                zeile++;
                // Row 17 uses the first fund share, across all portfolios, whose Garantiefonds is
                // not true. If that share has no Fondsnummer, the row is removed even when a later
                // share has one.
                BT_FondsAnteil fondsinfo = hv.FondsPortfolio.SelectMany(x => x.FondsAnteil).FirstOrDefault(x => x.Garantiefonds != true);
                if (null != fondsinfo && fondsinfo.Fondsnummer != null)
                {
                    daten[zeile][0] = "Investmentanlage (bei Fondstarif bzw. Investbonus):";
                    daten[zeile][4] = fondsinfo.Bezeichnung;
                }
                else
                    zeileKopfEntfernt[zeile] = true;
                zeile++;
                // Row 18 shows the first share marked as a guarantee fund.
                BT_FondsAnteil garantiefonds = hv.FondsPortfolio.SelectMany(x => x.FondsAnteil).FirstOrDefault(x => x.Garantiefonds == true);
                if (null != garantiefonds)
                {
                    daten[zeile][0] = "Garantiefonds:";
                    daten[zeile][4] = garantiefonds.Bezeichnung;
                }
                else
                    zeileKopfEntfernt[zeile] = true;
                zeile++;
                // Row 19 uses the first portfolio that is not of type Garantieportfolio and has a
                // Hoechststandsicherung value.
                BT_FondsPortfolio portfolio = hv.FondsPortfolio.Where(x => x.Portfolioart != BT_ST_Portfolioart.Garantieportfolio).FirstOrDefault(x => x.Hoechststandsicherung.HasValue);
                if (null != portfolio)
                {
                    daten[zeile][0] = "Wertsicherung:";
                    daten[zeile][4] = portfolio.Hoechststandsicherung.Value.ToString();
                }
                else
                    zeileKopfEntfernt[zeile] = true;
                zeile++;
                // Rows 20 and 21 are never removed; they always show either Ja or Nein.
                daten[zeile][0] = "Life_Cycle_Modell:";
                if (hv.IstLifeCycleModell())
                    daten[zeile][4] = "Ja";
                else
                    daten[zeile][4] = "Nein";
                zeile++;
                daten[zeile][0] = "Rebalancing:";
                if (hv.IstRebalancing())
                    daten[zeile][4] = "Ja";
                else
                    daten[zeile][4] = "Nein";
                zeile++;
                // Row 22 is removed when the text helper returns null.
                string rentenbeginnModus = BT_RentenbeginnInfo.CreateText(hv);
                if (null != rentenbeginnModus)
                {
                    daten[zeile][0] = "Rentenbeginn-Modus:";
                    daten[zeile][4] = rentenbeginnModus;
                }
                else
                    zeileKopfEntfernt[zeile] = true;
                zeile++;
                if (null != hv.Endalter)
                {
                    daten[zeile][0] = "Endalter:";
                    daten[zeile][4] = hv.Endalter.Value.ToString();
                }
                else
                    zeileKopfEntfernt[zeile] = true;
                // Rows 24 and 25 stay blank, and the next value goes to row 26. FormatInfosKopf
                // refers to that row by this number.
                zeile++;
                zeile++;
                zeile++;
                // Row 26 gets its label whenever a Zusageform is set, but only the two forms
                // listed below produce a value text.
                if (null != produkt.BAV.Zusageform)
                {
                    daten[zeile][0] = "Arbeitsrechtliche Gestaltung der Versogungszusage:";
                    switch (produkt.BAV.Zusageform)
                    {
                        case BT_ST_Zusageform.Direktzusage:
                            daten[zeile][4] = "Beitragsorientierte Leistungszusage";
                            break;
                        case BT_ST_Zusageform.DirektzusageMindestleistung:
                            daten[zeile][4] = "Beitragszusage mit Mindestleistung";
                            break;
                    }
                }
                else
                    zeileKopfEntfernt[zeile] = true;
                zeile++;
                // Row 27 takes its text from BT_Sammlung and is removed when no financing form is
                // set.
                if (null != produkt.BAV.Finanzierungsform)
                {
                    daten[zeile][0] = "Finanzierungsform:";
                    daten[zeile][4] = BT_Sammlung.GetFinanzierungsform(produkt);
                }
                else
                    zeileKopfEntfernt[zeile] = true;
                // Row 28 is a blank spacer, and row 29 carries the Bezugsrechte label, which is
                // never removed.
                zeile++;
                zeile++;
                daten[zeile][0] = "Bezugsrechte:";
                zeile++;
                // Row 30 exists only for Entgeldumwandlung or Mischfinanziert financing. Its text
                // for Direktversicherung and Pensionskasse differs from the text for every other
                // route.
                if (produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung || produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Mischfinanziert)
                {
                    daten[zeile][0] = "Entgeltumwandlung:";
                    if (produkt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung || produkt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse)
                        daten[zeile][4] = @"Solange die (haupt-) versicherte Person lebt ist die (haupt-) versicherte Person unwiderruflich bezugsberechtigt; nach deren Tod sind die steuerlich zulässigen Hinterbliebenen im Sinne des § 3 Nr. 63 EStG bezugsberechtigt.";
                    else
                        daten[zeile][4] = @"Solange die (haupt-) versicherte Person lebt sowie nach deren Tod ist der Versicherungsnehmer bezugsberechtigt.";
                }
                else
                    zeileKopfEntfernt[zeile] = true;
                zeile++;

                // Row 31 uses the first beneficiary entry with AGAnteil true on the first sales
                // product; First throws when the application has no sales product. Pensionszusage
                // always gets the policyholder text, and the other routes choose their text by
                // UnwiderruflichesBezugsrecht.
                BT_Bezugsrecht bezugsrecht = Antrag.Verkaufsprodukt.First().Bezugsrecht.FirstOrDefault(x => x.AGAnteil == true);
                if (null != bezugsrecht)
                {
                    daten[zeile][0] = "Arbeitgeberbeitrag:";
                    if (produkt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionszusage)
                        daten[zeile][4] = "Solange die (haupt-) versicherte Person lebt sowie nach deren Tod ist der Versicherungsnehmer bezugsberechtigt.";
                    else if (bezugsrecht.UnwiderruflichesBezugsrecht == true)
                        daten[zeile][4] = @"Solange die (haupt-) versicherte Person lebt ist die (haupt-) versicherte Person unwiderruflich bezugsberechtigt; nach deren Tod sind die steuerlich zulässigen Hinterbliebenen im Sinne des § 3 Nr. 63 EStG bezugsberechtigt.";
                    else if (bezugsrecht.UnwiderruflichesBezugsrecht == false)
                        daten[zeile][4] = @"Solange die (haupt-) versicherte Person lebt ist die (haupt-) versicherte Person für den Teil der Versicherungsleistung, die sich aus der Zahlung des Arbeitgeberbeitrags ergibt, widerruflich bis zum Eintritt der gesetzlichen Unverfallbarkeit bezugsberechtigt. Ab diesem Zeitpunkt unwiderruflich. Nach deren Tod sind die steuerlich zulässigen Hinterbliebenen im Sinne des § 3 Nr. 63 EStG bezugsberechtigt.";
                }
                else
                    zeileKopfEntfernt[zeile] = true;
                zeile++;
                // The payment method goes back into row 5, columns 4 and 6, next to the contract
                // number. Only Lastschrift_1 produces a value.
                daten[5][4] = "Zahlweg:";
                if (null != Antrag.Zahlungsart && Antrag.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1)
                    daten[5][6] = "Lastschrift";

                // i indexes the shrinking list, while k keeps the original row number for the flag
                // lookup. Example with rows 12 and 13 flagged: at i=k=12 row 12 is removed and i
                // steps back. The next pass then has i=12 and k=13 and removes what was row 13,
                // leaving anzahlZeilenKopf at 32.
                for (int i = 0, k = 0; i < daten.Count; i++, k++)
                {
                    if (zeileKopfEntfernt[k])
                    {
                        daten.RemoveAt(i);
                        i--;
                        anzahlZeilenKopf--;
                    }
                }

                return daten.ToArray();
            }
        }

        protected override string[][] ExcelFuss
        {
            get
            {
                // The two extra footer rows exist only when the Indexpartizipation attribute comes
                // with Entgeldumwandlung or Mischfinanziert financing. FormatInfosFuss repeats
                // this exact test, so both places must change together.
                bool hatIndexpartizipation = hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Indexpartizipation) && (produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung || produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Mischfinanziert);
                int zusatzzeilen = 0;
                if (hatIndexpartizipation) zusatzzeilen = 2;
                // The footer has 16 base rows, 0 to 15, and every fixed row below is moved down by
                // zusatzzeilen. Example: with the index text, the first "Ort, Datum" lands in row
                // 3 and its signature lines in row 7.
                string[][] result = new string[16 + zusatzzeilen][];
                for (int i = 0; i < 16 + zusatzzeilen; i++)
                {
                    result[i] = new string[AnzahlSpalten];
                    for (int j = 0; j < AnzahlSpalten; j++)
                    {
                        result[i][j] = string.Empty;
                    }
                }

                if (hatIndexpartizipation)
                {
                    // The index text takes row 1, row 2 stays blank, and the fixed content starts
                    // at row 3.
                    result[1][0] = @"Indexpartizipation: Der Arbeitgeber bevollmächtigt die versicherten Personen das mit der Indexpartizipation verbundene Wahlrecht zur Überschussverwendung gegenüber der MUSTER Versicherung AG auszuüben. Der Schriftwechsel zum Wahlrecht (§ 2 Abs. 5 aa] der Allgemeinen Bedingungen) wird über die jeweilige versicherte Personen geführt, weswegen die versicherten Personen eine Änderung ihrer Postanschrift der MUSTER Versicherung AG unverzüglich bekannt geben. Solange die Vollmacht besteht, wird der Arbeitgeber das Wahlrecht nicht selbst ausüben. Der Arbeitgeber teilt diese Bevollmächtigung den versorgungsberechtigten Personen im Rahmen der Entgeltumwandlungsvereinbarung jeweils schriftlich mit.";
                }

                // Two signature blocks share one layout: a caption row, then signature lines four
                // rows lower in columns 0 and 3. The second block follows the VVG confirmation
                // sentence.
                result[1 + zusatzzeilen][0] = "Ort, Datum";
                result[5 + zusatzzeilen][0] = "______________________________";
                result[5 + zusatzzeilen][3] = "______________________________";
                result[7 + zusatzzeilen][0] = "Der Arbeitgeber bestätigt die Verbraucherinformationen gemäß der Informationspflichten nach §7 des Versicherungsvertragsgesetzes (VVG) vollständig erhalten zu haben.";
                result[9 + zusatzzeilen][0] = "Ort, Datum";
                result[13 + zusatzzeilen][0] = "______________________________";
                result[13 + zusatzzeilen][3] = "______________________________";
                result[15 + zusatzzeilen][0] = "Stand 01.01.2015";
                result[1 + zusatzzeilen][3] = "Firmenstempel und Unterschrift Arbeitgeber";
                result[9 + zusatzzeilen][3] = "Firmenstempel und Unterschrift Arbeitgeber";


                return result;
            }
        }

       

        protected override string Ueberschrift(int index)
        {
            // Each column index maps to a fixed heading. Index 14 depends on which of four types
            // hv is, and any other type gives an empty string. Indexes past 17 return null.
            switch (index)
            {
                case 0: return "Pos.";
                case 1: return "Nachname, Titel 1.VP";
                case 2: return "Vorname 1.VP";
                case 3: return "Straße, Hausnr.";
                case 4: return "PLZ";
                case 5: return "Wohnort";
                case 6: return "Geburtsdatum 1.VP";
                case 7: return "m / w";
                case 8: return "Entgeltumwandlung: Monat der ersten Umwandlung";
                case 9: return "Gesamtbeitrag gem. Zahlweise in EUR";
                case 10: return "Versicherungsbeginn";
                case 11: return "Beruf (Tätigkeit)";
                case 12: return "Rentenbeginn";
                case 13: return "Arbeitgeberanteil in EUR";
                case 14:
                    if (hv is BT_Rente || hv is BT_ArbeitskraftAbsicherung)
                        return "garantierte Jahresrente in EUR";
                    else if (hv is BT_KapitalbildendeVersicherung || hv is BT_TodesfallAbsicherung)
                        return "Versicherungssumme in EUR";
                    return string.Empty;
                case 15: return "Nachname, Titel 2.VP";
                case 16: return "Vorname 2.VP";
                case 17: return "Geburtsdatum 2.VP";
                default: return null;
            }
        }

        /// <summary>
        /// The switch matches the exact heading strings from Ueberschrift, so renaming a heading
        /// there needs the same case label here. An empty or unknown heading falls to default and
        /// yields null.
        /// </summary>
        protected override string GetWert(string spaltenname)
        {
            switch (spaltenname)
            {
                case "Pos.": return BT_Sammlung.GetLaufendeNummer(Antrag);
                case "Nachname, Titel 1.VP":
                    {
                        if (vp.Titel != null)
                        {
                            return vp.Name + ", " + vp.Titel;
                        }
                        else
                            return vp.Name;
                    }
                case "Vorname 1.VP": return vp.Vorname;
                case "Straße, Hausnr.":
                    // The address columns read only the first address and return an empty string
                    // when there is none.
                    if (vp.Anschrift.Count > 0)
                    {
                        return vp.Anschrift.First().Strasse + " " + vp.Anschrift.First().Hausnummer;
                    }
                    return string.Empty;
                case "PLZ":
                    if (vp.Anschrift.Count > 0)
                    {
                        return vp.Anschrift.First().Postleitzahl;
                    }
                    return string.Empty;
                case "Wohnort":
                    if (vp.Anschrift.Count > 0)
                    {
                        return vp.Anschrift.First().Ort;
                    }
                    return string.Empty;
                case "Geburtsdatum 1.VP": return vp.Geburtsdatum_Datum;
                case "m / w":
                    return BT_Sammlung.GetGeschlecht(vp);
                case "Entgeltumwandlung: Monat der ersten Umwandlung":
                    // Only Entgeltumwandlung or mixed financing has a first conversion month; all
                    // other cases give an empty string.
                    if (produkt.IstEntgeltumwandlungBav() || produkt.IstMischfinanzierteBav())
                        return BT_Sammlung.GetBeginnEntgeltumwandlung(produkt);
                    return string.Empty;
                case "Gesamtbeitrag gem. Zahlweise in EUR":
                    // Amounts use format N2, so 1234.5 becomes "1,234.50" under an English
                    // culture. A missing entry or a missing amount gives an empty string.
                    BT_Beitrag gesamtBeitrag = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                    if (null != gesamtBeitrag) if (gesamtBeitrag.Betrag.HasValue) return gesamtBeitrag.Betrag.Value.ToString("N2");
                    return string.Empty;
                case "Versicherungsbeginn":
                    return hv.Beginn_DateTime.Value.ToShortDateString();
                case "Beruf (Tätigkeit)":
                    if(null != vp.Berufstaetigkeit)
                        return vp.Berufstaetigkeit.Beruf;
                    return string.Empty;
                case "Rentenbeginn":
                    return BT_Sammlung.GetRentenbeginn(hv);
                case "Arbeitgeberanteil in EUR":
                    // Unlike the total premium, a missing employer share is shown as "0" instead
                    // of being left empty.
                    BT_Beitrag arbeitgeberanteil = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                    if (null != arbeitgeberanteil) if (arbeitgeberanteil.Betrag.HasValue) return arbeitgeberanteil.Betrag.Value.ToString("N2");
                    return "0";
                case "garantierte Jahresrente in EUR":
                    return BT_Sammlung.GetGarantierteRenteJaehrlich(produkt);
                case "Versicherungssumme in EUR":
                    return BT_Sammlung.GetVersicherungssumme(produkt);
                // The second-person columns return null, not an empty string, when mvp is null.
                case "Nachname, Titel 2.VP":
                    if (mvp != null)
                    {
                        if (mvp.Titel != null)
                            return mvp.Name + ", " + mvp.Titel;
                        else
                            return mvp.Name;
                    }
                    else
                        return null;
                case "Vorname 2.VP":
                    if (mvp != null)
                        return mvp.Vorname;
                    else
                        return null;
                case "Geburtsdatum 2.VP":
                    if (mvp != null)
                        return mvp.Geburtsdatum_Datum;
                    else
                        return null;
                default: return null;
            }
        }


        protected override List<BT_ZellInfo> FormatInfosKopf()
        {
            List<BT_ZellInfo> result = new List<BT_ZellInfo>();

            // Positions are given as (row, column), matching daten[row][col] in ExcelKopf. They
            // refer to original header rows, and the loop at the end corrects them for deleted
            // rows.
            BT_ZellInfo info = new BT_ZellInfo(0, 0);
            info.FettDruck = true;
            info.Hoehe = 18;
            info.Schriftgroesse = 14;
            result.Add(info);

            // The company name cell gets the merge span (0, 8).
            info = new BT_ZellInfo(3, 2);
            info.ZellenVerbinden = new Tuple<int, int>(0, 8);
            result.Add(info);

            // The value cells of rows 5 and 7 (contract number, payment method and agent numbers)
            // keep the default format.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            gruppe.ZelleHinzufuegen(5, 2);
            gruppe.ZelleHinzufuegen(5, 6);
            gruppe.ZelleHinzufuegen(7, 2);
            gruppe.ZelleHinzufuegen(7, 5);
            gruppe.ZelleHinzufuegen(7, 8);
            gruppe.ZelleHinzufuegen(7, 10);
            result.AddRange(gruppe.ListeZellInfos);

            // The labels in column 0 of rows 3, 5 and 7 are bold with span (0, 1).
            gruppe = new BT_GruppeInfo();
            gruppe.ZelleHinzufuegen(3, 0);
            gruppe.ZelleHinzufuegen(5, 0);
            gruppe.ZelleHinzufuegen(7, 0);
            gruppe.ZellenVerbinden = new Tuple<int, int>(0, 1);
            gruppe.FettDruck = true;
            result.AddRange(gruppe.ListeZellInfos);

            // These are the bold labels in column 0 from row 10 to row 31. Rows 24, 25 and 28 are
            // left out because ExcelKopf leaves them blank.
            gruppe = new BT_GruppeInfo();
            for (int j = 10; j <= 23; j++)
                gruppe.ZelleHinzufuegen(j, 0);
            gruppe.ZelleHinzufuegen(26, 0);
            gruppe.ZelleHinzufuegen(27, 0);
            gruppe.ZelleHinzufuegen(29, 0);
            gruppe.ZelleHinzufuegen(30, 0);
            gruppe.ZelleHinzufuegen(31, 0);
            gruppe.ZellenVerbinden = new Tuple<int, int>(0, 3);
            gruppe.FettDruck = true;
            result.AddRange(gruppe.ListeZellInfos);

            // Row 5 column 4 and row 7 columns 3 and 6 are labels as well. Row 7 column 9 is added
            // separately, bold and without a span.
            gruppe = new BT_GruppeInfo();
            gruppe.ZelleHinzufuegen(7, 3);
            gruppe.ZelleHinzufuegen(5, 4);
            gruppe.ZelleHinzufuegen(7, 6);
            gruppe.FettDruck = true;
            gruppe.ZellenVerbinden = new Tuple<int, int>(0, 1);
            result.AddRange(gruppe.ListeZellInfos);

            info = new BT_ZellInfo(7, 9);
            info.FettDruck = true;
            result.Add(info);

            // These are the value cells in column 4. Rows 24, 25, 28 and 29 are skipped because
            // they have no value there.
            gruppe = new BT_GruppeInfo();
            for (int j = 10; j <= 23; j++)
                gruppe.ZelleHinzufuegen(j, 4);
            gruppe.ZelleHinzufuegen(26, 4);
            gruppe.ZelleHinzufuegen(27, 4);
            gruppe.ZelleHinzufuegen(30, 4);
            gruppe.ZelleHinzufuegen(31, 4);
            gruppe.AusreichendeBreite = 10;
            result.AddRange(gruppe.ListeZellInfos);

            // Example with rows 12 and 15 flagged. At i=15 its formats are removed and original
            // row 16 moves to 15. At i=12 its formats are removed, so 13 moves to 12, 14 to 13 and
            // original 16 on to 14, two rows up just as in the header grid.
            for (int i = MAX_ANZAHL_ZEILEN_KOPF - 1; i >= 0; i--)
            {
                if (zeileKopfEntfernt[i])
                {
                    result.RemoveAll(x => x.PositionX == i);
                    // Rows are handled in descending original order, so formats of rows below i
                    // still sit on their original row numbers when their own check runs. Only
                    // formats of later rows are moved up here.
                    result.Where(x => x.PositionX > i).ToList().ForEach(x => x.hochSchieben(1));
                }
            }

            return result;
        }

        protected override List<BT_ZellInfo> FormatInfosUeberschriften()
        {
            List<BT_ZellInfo> result = new List<BT_ZellInfo>();

            // The heading row index equals anzahlZeilenKopf, the first row after the shortened
            // header, so it is right only once ExcelKopf has run. With two removed rows, the
            // headings land in row 32.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            for (int i = 0; i < AnzahlSpalten; i++)
            {
                gruppe.ZelleHinzufuegen(anzahlZeilenKopf, i);
            }

            gruppe.Zeilenumbruch = true;
            gruppe.AusreichendeBreite = 10;
            gruppe.FettDruck = true;
            result.AddRange(gruppe.ListeZellInfos);
            return result;
        }

        protected override List<BT_ZellInfo> FormatInfosErgebnisse()
        {
            List<BT_ZellInfo> result = new List<BT_ZellInfo>();


            BT_GruppeInfo gruppe0 = new BT_GruppeInfo();
            BT_GruppeInfo gruppe1 = new BT_GruppeInfo();
            // Reads the daten member, not the local list of the same name in ExcelKopf. Row i is
            // placed one below the headings, so with all 34 header rows kept the first result row
            // lands in row 35.
            for (int i = 0; i < daten.Length; i++)
            {
                for (int j = 0; j < AnzahlSpalten; j++)
                {
                    // Cells whose text ends with " (korrigiert)" go into the group coloured ROT.
                    // Null cells and all others stay in the default group.
                    if (daten[i][j] != null && daten[i][j].EndsWith(" (korrigiert)"))
                        gruppe1.ZelleHinzufuegen(anzahlZeilenKopf + 1 + i, j);
                    else
                        gruppe0.ZelleHinzufuegen(anzahlZeilenKopf + 1 + i, j);
                }

            }

            gruppe1.Farbe = BT_Sammlung.ROT;

            result.AddRange(gruppe0.ListeZellInfos);
            result.AddRange(gruppe1.ListeZellInfos);

            return result;
        }

        protected override List<BT_ZellInfo> FormatInfosFuss()
        {
            List<BT_ZellInfo> result = new List<BT_ZellInfo>();
            // Same test as in ExcelFuss, so the format rows line up with the footer grid.
            bool hatIndexpartizipation = hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Indexpartizipation) && (produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung || produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Mischfinanziert);
            int zusatzzeilen = 0;
            if (hatIndexpartizipation)
            {
                zusatzzeilen = 2;

                // Row 1 holds the long index text and is given the merge span (0, 15), height 43
                // and line wrapping.
                BT_ZellInfo infoz = new BT_ZellInfo(1, 0);
                infoz.ZellenVerbinden = new Tuple<int, int>(0, 15);
                infoz.Hoehe = 43;
                infoz.Zeilenumbruch = true;
                result.Add(infoz);
            }

            // The positions follow ExcelFuss: the VVG sentence at row 7 and the two signature
            // captions in column 3 at rows 1 and 9, each moved down by zusatzzeilen.
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            gruppe.ZelleHinzufuegen(7 + zusatzzeilen, 0);
            gruppe.ZelleHinzufuegen(1 + zusatzzeilen, 3);
            gruppe.ZelleHinzufuegen(9 + zusatzzeilen, 3);
            gruppe.AusreichendeBreite = 10;
            result.AddRange(gruppe.ListeZellInfos);

            return result;
        }
    }
}
