/*
 * Builds the header, column titles, data-cell colours and footer of a list-registration Excel
 * sheet for a TALDAZA contract. It does this by overriding the hooks of BT_ExcelAusgabeSeite and
 * reading from the Antrag and the hv, vp, mvp and produkt objects. ExcelKopf lays out 31 header
 * rows and flags rows whose source value is absent in zeileKopfEntfernt. It then drops those rows
 * and counts anzahlZeilenKopf down to match. FormatInfosKopf uses the same flags to drop and shift
 * its formatting, and the title and data formatting are placed below the shortened header, so
 * ExcelKopf has to be read before them. The HybridKlassikBV45EZV attribute chooses 34 columns
 * (with second insured person) or 30, and GetWert maps each title text back to a value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using BL = SYRIVO.Net.BL.Basis;
using DM = SYRIVO.Net.DM.Basis;
using BdA = SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Benutzerverwaltung;
using Leben = SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    /// <summary>
    /// Row and column positions in the format methods are hard-coded to the layout written in
    /// ExcelKopf, so moving a header line means changing both places.
    /// </summary>
    public class BT_Listenanmeldung_TALDAZA : BT_ExcelAusgabeSeite
    {
        /// <summary>
        /// Header height before removal. ExcelKopf always creates this many rows, and the flags
        /// array has one slot per row, indexed by the row's original number.
        /// </summary>
        private const int MAX_ANZAHL_ZEILEN_KOPF = 31;

        /// <summary>
        /// Backing field for AdGNPF. It starts false, so the first AdGNPF read yields true.
        /// </summary>
        private bool adgnpf = false;

        /// <summary>
        /// Set to true by ExcelKopf for optional header rows with no value. In the shown code flags
        /// are only ever set, never cleared, and are indexed by the row number before removal.
        /// </summary>
        private bool[] zeileKopfEntfernt = new bool[MAX_ANZAHL_ZEILEN_KOPF];
        /// <summary>
        /// Header rows left after removal; it counts down once for each row the removal loop drops.
        /// The title row is placed at this index, with data rows starting one below it. Example:
        /// with rows 11 and 17 removed it becomes 29.
        /// </summary>
        private int anzahlZeilenKopf = MAX_ANZAHL_ZEILEN_KOPF;

        public BT_Listenanmeldung_TALDAZA(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag antrag) : base(antrag)
        {
            maxBreiteSpalteFestlegen(0, 3);
        }

        /// <summary>
        /// Flips the flag on every read and returns the new value, so successive reads give true,
        /// false, true and so on. Any extra read elsewhere would swap which AdG column gets which
        /// number in GetWert.
        /// </summary>
        private bool AdGNPF
        {
            get
            {
                adgnpf = !adgnpf;
                return adgnpf;
            }
        }

        /// <summary>
        /// Must equal the number of titles in the list Ueberschrift picks with the same attribute
        /// test: 34 for UeberschriftMitHibli (indices 0 to 33), 30 for UeberschriftOhneHibli (0 to
        /// 29).
        /// </summary>
        protected override int AnzahlSpalten
        {
            get
            {
                if (hv.Produktattribut.Contains(BT_ST_Produktattribut.HybridKlassikBV45EZV))
                {
                    return 34;
                }
                else
                {
                    return 30;
                }            
            }
        }

        /// <summary>
        /// Header lines are written at fixed indices 0 to 27, and rows 28 to 30 stay empty.
        /// Optional lines whose value is missing are flagged rather than left out, so later lines
        /// keep their positions until the loop at the end closes the gaps. The getter also updates
        /// the flags and anzahlZeilenKopf, which the formatting methods read.
        /// </summary>
        protected override string[][] ExcelKopf
        {
            get
            {
                // Every cell starts as an empty string rather than null, so unfilled cells are
                // written as blanks.
                List<string[]> kopf = new List<string[]>();

                for (int zeile = 0; zeile < MAX_ANZAHL_ZEILEN_KOPF; zeile++)
                {
                    kopf.Add(new string[AnzahlSpalten]);

                    for (int spalte = 0; spalte < AnzahlSpalten; spalte++)
                    {
                        kopf[zeile][spalte] = string.Empty;
                    }
                }

                kopf[0][0] = "Listenanmeldung";

                kopf[3][0] = "Firma:";
                // Takes the first partner with any relation of kind Arbeitgeber_19. Name and
                // Namenszusatz3 are joined with no separator, and the cell stays empty if no such
                // partner exists.
                BT_Partner arbeitgeber = Antrag.Partner.FirstOrDefault(x => x.Partnerbeziehung.Any(y => (y.Art) == BT_EnumPartnerbeziehungBasis.Arbeitgeber_19));
                if(arbeitgeber != null) {
                    kopf[3][2] = arbeitgeber.Name + arbeitgeber.Namenszusatz3;
                }

                kopf[5][0] = "Vertragsnummer:";
                // Both levels are checked, so a missing contract or policy number leaves the cell
                // empty.
                if (this.Antrag.Vertragsnummer != null && this.Antrag.Vertragsnummer.Versicherungsscheinnummer != null)
                {
                    kopf[5][2] = this.Antrag.Vertragsnummer.Versicherungsscheinnummer;
                }

                // Only the first broker is used. The three branch cells in row 7 need both the
                // broker and its Niederlassungsdaten to be present.
                SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler vermittler = Antrag.Vermittler.FirstOrDefault();

                kopf[7][0] = "Abschlussstelle";
                kopf[7][3] = "Betreuungsstelle:";
                kopf[7][6] = "Inkassostelle:";
                kopf[7][9] = "Auswerter:";

                if (vermittler != null)
                {
                    kopf[7][2] = vermittler.VermittlernummerVU;
                    
                    if(vermittler.Niederlassungsdaten != null)
                    {
                        kopf[7][5] = vermittler.Niederlassungsdaten.Betreuung;
                        kopf[7][8] = vermittler.Niederlassungsdaten.Inkasso;
                        kopf[7][10] = vermittler.Niederlassungsdaten.Auswerter;
                    }
                }

                // From row 10 on, zeilenNummer advances after every line, whether or not the line
                // was filled. So row 11 is always the start date, 16 the tariff, 26 the
                // employment-law form and 27 the financing form, which is what FormatInfosKopf
                // assumes.
                int zeilenNummer = 10;
                kopf[zeilenNummer][0] = "Durchführungsweg";
                kopf[zeilenNummer][4] = "Pensionsfonds";
                zeilenNummer++;

                if (hv.Beginn_DateTime.HasValue)
                {
                    kopf[zeilenNummer][0] = "Vertragsbeginn (= Übertragungstermin):";
                    kopf[zeilenNummer][4] = hv.Beginn_DateTime.Value.ToShortDateString();
                }
                else
                {
                    // Flagged instead of skipped, so the following rows keep their fixed indices;
                    // the removal loop at the end drops it.
                    zeileKopfEntfernt[zeilenNummer] = true;
                }
                zeilenNummer++;

                // Kalkulationsgrundlage
                kopf[zeilenNummer][0] = "Kalkulationsgrundlage:";
                kopf[zeilenNummer][4] = BT_Sammlung.GetKalkulationsgrundlage(this.produkt);
                zeilenNummer++;

                // Kapitalanlagestrategie
                kopf[zeilenNummer][0] = "Kapitalanlagestrategie:";
                kopf[zeilenNummer][4] = BT_Sammlung.GetKapitalanlagestrategieTALDAZA(this.produkt);
                zeilenNummer++;

                // Sterbetafel
                kopf[zeilenNummer][0] = "Sterbetafel:";
                // The Sterbetafel row gets only a label, and the free row 15 after it stays blank;
                // neither is ever flagged.
                zeilenNummer++;

                // Freifelder
                zeilenNummer++;

                // Tarif
                kopf[zeilenNummer][0] = "Tarif";
                kopf[zeilenNummer][4] = BT_Sammlung.Tarifbezeichnung(this.produkt);
                zeilenNummer++;

                if (hv.GetRentengarantiezeitInJahren().HasValue)
                {
                    kopf[zeilenNummer][0] = "Rentengarantiezeit in Jahren:";
                    kopf[zeilenNummer][4] = hv.GetRentengarantiezeitInJahren().Value.ToString();
                }
                else
                {
                    zeileKopfEntfernt[zeilenNummer] = true;
                }
                zeilenNummer++;

                kopf[zeilenNummer][0] = "Zahlweise:";
                kopf[zeilenNummer][4] = BT_Sammlung.StringWertZahlweise(hv.GewuenschteZahlungsweise);
                zeilenNummer++;

                if (hv.UeberschussverwendungVorLeistung != null)
                {
                    kopf[zeilenNummer][0] = "Überschussverwendung Hauptversicherung:";
                    BT_UeberschussInfo ueberschuss = BT_UeberschussInfo.Create(hv);
                    kopf[zeilenNummer][4] = ueberschuss.Text;
                }
                else
                {
                    zeileKopfEntfernt[zeilenNummer] = true;
                }
                zeilenNummer++;

                if (hv.UeberschussverwendungNachLeistung != null)
                {
                    kopf[zeilenNummer][0] = "Überschussverwendung vor Rentenbeginn:";

                    // This row exists whenever NachLeistung is set, but its value is filled only
                    // when VorLeistung is also set. Otherwise the label stands beside an empty
                    // cell.
                    if (hv.UeberschussverwendungVorLeistung != null)
                    {
                        BT_UeberschussInfo ueberschuss2 = BT_UeberschussInfo.Create(hv, false);
                        kopf[zeilenNummer][4] = ueberschuss2.Text;
                    }
                }
                else
                {
                    zeileKopfEntfernt[zeilenNummer] = true;
                }
                zeilenNummer++;

                // Rows 20 and 21 are kept or dropped together, since both depend on
                // UeberschussverwendungNachLeistung.
                if (hv.UeberschussverwendungNachLeistung != null)
                {
                    kopf[zeilenNummer][0] = "Überschussverwendung nach Rentenbeginn:";
                    BT_UeberschussInfo ueberschuss3 = BT_UeberschussInfo.CreateNachRentenbeginn(hv);
                    kopf[zeilenNummer][4] = ueberschuss3.Text;
                }
                else
                {
                    zeileKopfEntfernt[zeilenNummer] = true;
                }
                zeilenNummer++;

                // Only a null text drops the row; an empty string would keep the label with a
                // blank value.
                string rentenbeginn = BT_RentenbeginnInfo.CreateText(hv);

                if (rentenbeginn != null)
                {
                    kopf[zeilenNummer][0] = "Rentenbeginn-Modus:";
                    kopf[zeilenNummer][4] = rentenbeginn;
                }
                else
                {
                    zeileKopfEntfernt[zeilenNummer] = true;
                }
                zeilenNummer++;

                if (hv.Endalter.HasValue)
                {
                    kopf[zeilenNummer][0] = "Endalter:";
                    kopf[zeilenNummer][4] = hv.Endalter.Value.ToString();
                }
                else
                {
                    zeileKopfEntfernt[zeilenNummer] = true;
                }
                zeilenNummer++;

                kopf[zeilenNummer][0] = "Sonstige Vereinbarung:";
                // Fixed text that matches the two values GetWert returns for the AdG columns.
                kopf[zeilenNummer][4] = "AdG 68/25";
                zeilenNummer++;

                // Row 25 is a spacer and is never flagged.
                zeilenNummer++;

                if (this.produkt.BAV.WeitereZusageform.HasValue)
                {
                    kopf[zeilenNummer][0] = "Arbeitsrechtliche Gestaltung der Versorgungszusage:";

                    // Only Leistungszusage gets a text. Any other value keeps the label with an
                    // empty cell.
                    if (this.produkt.BAV.WeitereZusageform == BT_ST_WeitereZusageform.Leistungszusage)
                    {
                        kopf[zeilenNummer][4] = "Leistungszusage";
                    }
                }
                else
                {
                    zeileKopfEntfernt[zeilenNummer] = true;
                }
                zeilenNummer++;

                if (this.produkt.BAV.Finanzierungsform.HasValue)
                {
                    kopf[zeilenNummer][0] = "Finanzierungsform:";
                    kopf[zeilenNummer][4] = BT_Sammlung.GetFinanzierungsform(this.produkt);
                }
                else
                {
                    zeileKopfEntfernt[zeilenNummer] = true;
                }
                zeilenNummer++;

                // Einträge entfernen
                for (int zeile = 0, kennzeichen = 0; zeile < kopf.Count; zeile++, kennzeichen++)
                {
                    // zeile indexes the shrinking list and kennzeichen the original row number.
                    // After a removal, zeile is stepped back so the row that slid into that index
                    // is checked against the next flag. Example: with flags at 11 and 17, original
                    // row 12 sits at index 11 when kennzeichen is 12, and original 17 sits at 16.
                    // Since zeile trails kennzeichen by the number removed, the loop ends exactly
                    // when kennzeichen reaches 31.
                    if(this.zeileKopfEntfernt[kennzeichen])
                    {
                        kopf.RemoveAt(zeile--);
                        this.anzahlZeilenKopf--;
                    }
                }

                return kopf.ToArray();
            }
        }

        /// <summary>
        /// A 15-row footer with the same width as the header. FormatInfosFuss addresses the same
        /// row indices, for example row 1 for the Statuskennzeichen label.
        /// </summary>
        protected override string[][] ExcelFuss
        {
            get
            {
                string[][] fuss = new string[15][];

                for (int zeile = 0; zeile < 15; zeile++)
                {
                    fuss[zeile] = new string[AnzahlSpalten];

                    for (int spalte = 0; spalte < AnzahlSpalten; spalte++)
                    {
                        fuss[zeile][spalte] = string.Empty;
                    }
                }

                fuss[1][0] = "Statuskennzeichen:";
                // Legend for the codes in the "Status-kennzeichen*)" column; the asterisk in that
                // title points here.
                fuss[2][0] = "1: Arbeitnehmer; 2: beherrschender Gesellschafter-Geschäftsführer; 3: nicht beherrschender Gesellschafter-Geschäftsführer (PSV-pflichtig);";
                fuss[3][0] = "4: nicht beherrschender Gesellschafter-Geschäftsführer (nicht PSV-pflichtig); 5: Familienangehörige (PSV-pflichtig); 6: Familienangehörige (nicht PSV-pflichtig); 7: nicht berufstätig";

                fuss[7][0] = "Ort, Datum";
                fuss[7][3] = "Firmenstempel und Unterschrift Arbeitgeber";
                // Signature lines sit four rows below the row 7 labels, in the same columns 0 and
                // 3.
                fuss[11][0] = "______________________________";
                fuss[11][3] = "______________________________";

                fuss[14][0] = "Stand 01.01.2015";

                return fuss;
            }
        }

        /// <summary>
        /// Positions are written in original header row numbers and adjusted at the end to the rows
        /// that remain. ExcelKopf must have run first, or no flags are set and nothing is adjusted.
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosKopf()
        {
            List<BT_ZellInfo> result = new List<BT_ZellInfo>();

            // Rows 3, 5 and 7 lie above every row that can be flagged, so the final adjustment
            // never moves these cells.
            BT_GruppeInfo fett = new BT_GruppeInfo();
            fett.ZelleHinzufuegen(3, 0);
            fett.ZelleHinzufuegen(5, 0);
            fett.ZelleHinzufuegen(7, 0);
            fett.ZelleHinzufuegen(7, 3);
            fett.ZelleHinzufuegen(7, 6);
            fett.ZelleHinzufuegen(7, 9);

            fett.ZellenVerbinden = new Tuple<int, int>(0, 1);
            fett.FettDruck = true;

            result.AddRange(fett.ListeZellInfos);


            // Blue marks value cells in rows 5 and 7, such as the contract number at (5,2) and the
            // broker number at (7,2).
            BT_GruppeInfo blau = new BT_GruppeInfo();
            blau.ZelleHinzufuegen(5, 2);
            blau.ZelleHinzufuegen(5, 6);
            blau.ZelleHinzufuegen(7, 2);
            blau.ZelleHinzufuegen(7, 5);
            blau.ZelleHinzufuegen(7, 8);
            blau.ZelleHinzufuegen(7, 10);
            blau.Farbe = BT_Sammlung.BLAU;

            result.AddRange(blau.ListeZellInfos);



            // The cell at (5,4) is bolded on its own, outside the groups, and gets no merge
            // setting.
            BT_ZellInfo zelle = new BT_ZellInfo(5, 4);
            zelle.FettDruck = true;

            result.Add(zelle);

            // Rows 15 and 25 are skipped because they are blank in the header, and rows 28 to 30
            // get no formatting.
            fett = new BT_GruppeInfo();
            for (int i = 10; i <= 14; i++)
            {
                fett.ZelleHinzufuegen(i, 0);
            }

            for (int i = 16; i <= 24; i++)
            {
                fett.ZelleHinzufuegen(i, 0);
            }

            for (int i = 26; i <= 27; i++)
            {
                fett.ZelleHinzufuegen(i, 0);
            }

            fett.ZellenVerbinden = new Tuple<int, int>(0, 3);
            fett.FettDruck = true;

            result.AddRange(fett.ListeZellInfos);


            // The same row set as the bold labels, this time for the values in column 4 that
            // ExcelKopf fills.
            blau = new BT_GruppeInfo();
            for (int i = 10; i <= 14; i++)
            {
                blau.ZelleHinzufuegen(i, 4);
            }

            for (int i = 16; i <= 24; i++)
            {
                blau.ZelleHinzufuegen(i, 4);
            }

            for (int i = 26; i <= 27; i++)
            {
                blau.ZelleHinzufuegen(i, 4);
            }

            blau.Farbe = BT_Sammlung.BLAU;
            blau.ZellenVerbinden = new Tuple<int, int>(0, 4);

            result.AddRange(blau.ListeZellInfos);


            // Walks from the bottom up: shifting only touches rows below the removed one, so rows
            // still to be checked keep their original numbers. Example with flags 11 and 17: row
            // 17 goes first and original 18 moves to 17, then row 11 goes and original 18 ends at
            // 16, the same place ExcelKopf puts it. Walking top-down, the second removal would hit
            // original 18 instead of 17.
            for (int index = MAX_ANZAHL_ZEILEN_KOPF - 1; index >= 0; index--)
            {
                if (zeileKopfEntfernt[index])
                {
                    result.RemoveAll(x => x.PositionX == index);
                    // Each info below the removed row is passed hochSchieben(1), so it stays with
                    // the text it belonged to after that text moved up.
                    result.Where(x => x.PositionX > index).ToList().ForEach(x => x.hochSchieben(1));
                }
            }

            return result;
        }

        /// <summary>
        /// The title row comes right after the shortened header, at index anzahlZeilenKopf. With no
        /// rows removed that is row 31; with two removed it is row 29.
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosUeberschriften()
        {
            List<BT_ZellInfo> result = new List<BT_ZellInfo>();

            BT_GruppeInfo gruppe = new BT_GruppeInfo();

            for (int spalte = 0; spalte < AnzahlSpalten; spalte++)
            {
                gruppe.ZelleHinzufuegen(anzahlZeilenKopf, spalte);
            }

            gruppe.Zeilenumbruch = true;
            gruppe.AusreichendeBreite = 10;
            gruppe.FettDruck = true;


            result.AddRange(gruppe.ListeZellInfos);

            return result;
        }

        /// <summary>
        /// Data row i of daten is placed at anzahlZeilenKopf + 1 + i, one below the title row.
        /// Cells whose text ends with " (korrigiert)" go into the red group; all others go into the
        /// blue group, null cells included.
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosErgebnisse()
        {
            List<BT_ZellInfo> result = new List<BT_ZellInfo>();

            BT_GruppeInfo normal = new BT_GruppeInfo();
            BT_GruppeInfo korrigiert = new BT_GruppeInfo();

            // Each row of daten needs at least AnzahlSpalten entries, since every column index up
            // to that count is read.
            for (int zeile = 0; zeile < daten.Length; zeile++)
            {
                for (int spalte = 0; spalte < AnzahlSpalten; spalte++)
                {
                    if (daten[zeile][spalte] != null && daten[zeile][spalte].EndsWith(" (korrigiert)"))
                    {
                        korrigiert.ZelleHinzufuegen(anzahlZeilenKopf + 1 + zeile, spalte);
                    }
                    else
                    {
                        normal.ZelleHinzufuegen(anzahlZeilenKopf + 1 + zeile, spalte);
                    }
                }
            }

            normal.Farbe = BT_Sammlung.BLAU;
            korrigiert.Farbe = BT_Sammlung.ROT;

            result.AddRange(normal.ListeZellInfos);

            result.AddRange(korrigiert.ListeZellInfos);

            return result;
        }

        /// <summary>
        /// Uses footer row indices: the bold label in row 1, the two legend lines in rows 2 and 3,
        /// and the stamp label at (7,3).
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosFuss()
        {
            List<BT_ZellInfo> result = new List<BT_ZellInfo>();

            BT_ZellInfo zelle = new BT_ZellInfo(1, 0);
            zelle.FettDruck = true;
            zelle.AusreichendeBreite = 10;
            result.Add(zelle);


            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            gruppe.ZelleHinzufuegen(2, 0);
            gruppe.ZelleHinzufuegen(3, 0);
            gruppe.ZelleHinzufuegen(7, 3);
            gruppe.AusreichendeBreite = 10;
            result.AddRange(gruppe.ListeZellInfos);

            return result;
        }

        /// <summary>
        /// Uses the same attribute test as AnzahlSpalten, so the title count and column count stay
        /// in step. Indices past the chosen list give null.
        /// </summary>
        protected override string Ueberschrift(int index)
        {
            if (hv.Produktattribut.Contains(BT_ST_Produktattribut.HybridKlassikBV45EZV))
            {
                return UeberschriftMitHibli(index);
            }
            else
            {
                return UeberschriftOhneHibli(index);
            }
        }

        /// <summary>
        /// Columns 7 to 10, for the second insured person, are what this variant adds. From there
        /// on, every title sits four positions later than in UeberschriftOhneHibli, for example
        /// Status at 11 instead of 7.
        /// </summary>
        private string UeberschriftMitHibli(int index)
        {
            switch(index)
            {
                case 0:
                    return "Pos.";
                case 1:
                    return "Gruppe";
                case 2:
                    return "Status-kennzeichen*)";
                case 3:
                    return "Nachname, Titel 1.VP";
                case 4:
                    return "Vorname 1.VP";
                case 5:
                    return "Geburtsdatum 1.VP";
                case 6:
                    return "m / w";
                case 7:
                    return "Nachname, Titel 2.VP";
                case 8:
                    return "Vorname 2.VP";
                case 9:
                    return "Geburtsdatum 2.VP";
                case 10:
                    return "Ehepartner m / w";
                case 11:
                    return "Status";
                case 12:
                    return "zugesagte monatliche Rente";
                case 13:
                    return "Betriebseintritt";
                case 14:
                    return "Zusage-datum (ursprünglich) TT.MM.JJJJ";
                case 15:
                    return "Betriebsaustritt TT.MM.JJJJ";
                case 16:
                    return "Vertragslaufzeit";
                case 17:
                    return "Rentenbeginn";
                case 18:
                    return "garantierte jährliche Leistung";
                case 19:
                    return "Altersversorgung monatlich (Garantieleistung) (95)";
                case 20:
                    return "Invaliden-versorgung monatlich abgek./lebenslang";
                case 21:
                    return "Witwen/r-versorgung monatlich (96)";
                case 22:
                    return "TALDAZA Tarif";
                case 23:
                    return "Rentenbeginn TT.MM.JJJJ";
                case 24:
                    return "TALDAZA Beitrag gem. Zahlweise in EUR";
                // The AdG title, like "Rentenbeginn TT.MM.JJJJ", appears twice with identical
                // text, so GetWert cannot tell the two columns apart by name.
                case 25:
                    return "AdG";
                case 26:
                    return "NLV Tarif";
                case 27:
                    return "Rentenbeginn TT.MM.JJJJ";
                case 28:
                    return "NLV Beitrag gem. Zahlweise in EUR";
                case 29:
                    return "AdG";
                case 30:
                    return "Beruf (Tätigkeit)";
                case 31:
                    return "Straße, Hausnr.";
                case 32:
                    return "PLZ";
                case 33:
                    return "Wohnort";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same titles without the four second-person columns, giving 30 entries.
        /// </summary>
        private string UeberschriftOhneHibli(int index)
        {
            switch (index)
            {
                case 0:
                    return "Pos.";
                case 1:
                    return "Gruppe";
                case 2:
                    return "Status-kennzeichen*)";
                case 3:
                    return "Nachname, Titel 1.VP";
                case 4:
                    return "Vorname 1.VP";
                case 5:
                    return "Geburtsdatum 1.VP";
                case 6:
                    return "m / w";
                case 7:
                    return "Status";
                case 8:
                    return "zugesagte monatliche Rente";
                case 9:
                    return "Betriebseintritt";
                case 10:
                    return "Zusage-datum (ursprünglich) TT.MM.JJJJ";
                case 11:
                    return "Betriebsaustritt TT.MM.JJJJ";
                case 12:
                    return "Vertragslaufzeit";
                case 13:
                    return "Rentenbeginn";
                case 14:
                    return "garantierte jährliche Leistung";
                case 15:
                    return "Altersversorgung monatlich (Garantieleistung) (95)";
                case 16:
                    return "Invaliden-versorgung monatlich abgek./lebenslang";
                case 17:
                    return "Witwen/r-versorgung monatlich (96)";
                case 18:
                    return "TALDAZA Tarif";
                case 19:
                    return "Rentenbeginn TT.MM.JJJJ";
                case 20:
                    return "TALDAZA Beitrag gem. Zahlweise in EUR";
                case 21:
                    return "AdG";
                case 22:
                    return "NLV Tarif";
                case 23:
                    return "Rentenbeginn TT.MM.JJJJ";
                case 24:
                    return "NLV Beitrag gem. Zahlweise in EUR";
                case 25:
                    return "AdG";
                case 26:
                    return "Beruf (Tätigkeit)";
                case 27:
                    return "Straße, Hausnr.";
                case 28:
                    return "PLZ";
                case 29:
                    return "Wohnort";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Looks the value up by title text rather than by index, so each title must match a case
        /// exactly; an unknown title returns null. The second-person columns read mvp, while the
        /// first-person columns read vp.
        /// </summary>
        protected override string GetWert(string spaltenname)
        {
            switch (spaltenname)
            {
                case "Pos.":
                    return BT_Sammlung.GetLaufendeNummer(this.Antrag);
                case "Gruppe":
                    return BT_Sammlung.GetGruppe(this.Antrag);
                case "Status-kennzeichen*)":
                    return BT_Sammlung.GetStatusKennzeichen(vp);
                case "Nachname, Titel 1.VP":
                    return BT_Sammlung.GetNameTitel(vp);
                case "Vorname 1.VP":
                    return BT_Sammlung.GetVorname(vp);
                case "Geburtsdatum 1.VP":
                    return BT_Sammlung.GetGeburtsdatum(vp);
                case "m / w":
                    return BT_Sammlung.GetGeschlecht(vp);
                case "Nachname, Titel 2.VP":
                    return BT_Sammlung.GetNameTitel(mvp);
                case "Vorname 2.VP":
                    return BT_Sammlung.GetVorname(mvp);
                case "Geburtsdatum 2.VP":
                    return BT_Sammlung.GetGeburtsdatum(mvp);
                case "Ehepartner m / w":
                    return BT_Sammlung.GetGeschlecht(mvp);
                case "Status":
                    return BT_Sammlung.GetBerufsstatus(vp);
                case "zugesagte monatliche Rente":
                    return BT_Sammlung.GetZugesagteMonatlicheRente(produkt);
                case "Betriebseintritt":
                    return BT_Sammlung.GetBetriebseintritt(vp);
                case "Zusage-datum (ursprünglich) TT.MM.JJJJ":
                    return BT_Sammlung.GetZusagedatum(this.produkt);
                case "Betriebsaustritt TT.MM.JJJJ":
                    return BT_Sammlung.GetBetriebsaustritt(vp);
                case "Vertragslaufzeit":
                    return BT_Sammlung.GetVertragslaufzeit(this.produkt);
                case "Rentenbeginn":
                    return BT_Sammlung.GetRentenbeginn(hv);
                case "garantierte jährliche Leistung":
                    return BT_Sammlung.GetGarantierteJaehrlicheLeistung(this.produkt);
                case "Altersversorgung monatlich (Garantieleistung) (95)":
                    return BT_Sammlung.GetAltersversorgung(this.produkt);
                case "Invaliden-versorgung monatlich abgek./lebenslang":
                    return BT_Sammlung.GetInvalidenversorgung(this.produkt);
                case "Witwen/r-versorgung monatlich (96)":
                    return BT_Sammlung.GetWitwenversorgung(this.produkt);
                case "TALDAZA Tarif":
                    return produkt.Bezeichnung;
                // Both "Rentenbeginn TT.MM.JJJJ" columns and the plain "Rentenbeginn" column get
                // the same GetRentenbeginn(hv) value.
                case "Rentenbeginn TT.MM.JJJJ":
                    return BT_Sammlung.GetRentenbeginn(hv);
                case "TALDAZA Beitrag gem. Zahlweise in EUR":
                    return BT_Sammlung.GetGesamtBeitrag(this.produkt);
                case "AdG":
                    // Both AdG titles map to this case, and each row has two of them, the TALDAZA one
                    // before the NLV one. If the columns are read left to right, the first gets
                    // "68" and the second "25", which matches "AdG 68/25" in the header. The
                    // result depends on the flag's state carried over from earlier reads.
                    if(AdGNPF)
                    {
                        return "68";
                    }
                    else
                    {
                        return "25";
                    }
                case "NLV Tarif":
                    return BT_Sammlung.GetNlvTarif(this.produkt);
                case "Rentengarantiezeit in Jahren":
                    return BT_Sammlung.GetRentengarantiezeit(hv);
                case "NLV Beitrag gem. Zahlweise in EUR":
                    return BT_Sammlung.GetBeitragNLV(this.produkt);
                case "Beruf (Tätigkeit)":
                    return BT_Sammlung.GetBeruf(vp);
                case "Straße, Hausnr.":
                    return BT_Sammlung.GetStrasseHausnummer(vp);
                case "PLZ":
                    return BT_Sammlung.GetPLZ(vp);
                case "Wohnort":
                    return BT_Sammlung.GetOrt(vp);
                default:
                    return null;
            }
        }
    }
}
