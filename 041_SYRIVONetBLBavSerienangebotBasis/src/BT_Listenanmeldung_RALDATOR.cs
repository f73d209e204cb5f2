/*
 * Builds one page of an Excel list registration for the RALDATOR support fund. The page has a head
 * block with contract and product data, a column-header row, result rows filled column by column
 * through GetWert, and a fixed legal footer, each paired with a list of cell format infos. The
 * ExcelKopf getter drops optional head rows whose source value is missing: it flags them in
 * zeileKopfEntfernt and counts anzahlZeilenKopf down from 30. FormatInfosKopf,
 * FormatInfosUeberschriften and FormatInfosErgebnisse read that state, so ExcelKopf must be read
 * before them, or their row positions assume all 30 head rows. The column count, the header texts
 * and the GetWert keys all switch on the product attribute OBAV_8 (29 versus 25 columns).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    /// <summary>
    /// Stellt den Excel-Ausdruck Listenanmeldung für die RALDATOR dar.
    /// </summary>
    public class BT_Listenanmeldung_RALDATOR : BT_ExcelAusgabeSeite
    {
        /// <summary>
        /// Die maximal möglichen Zeilen im Kopf.
        /// </summary>
        private const int MAX_ANZAHL_ZEILEN_KOPF = 30;

        /// <summary>
        /// Repräsentiert entfernte Zeilen im Kopf.
        /// </summary>
        private bool[] zeileKopfEntfernt = new bool[MAX_ANZAHL_ZEILEN_KOPF];

        /// <summary>
        /// Anzahl verwendeter Zeilen im Kopf.
        /// </summary>
        private int anzahlZeilenKopf = MAX_ANZAHL_ZEILEN_KOPF;

        /// <summary>
        /// Stellt den Excelausdruck Listenanmeldung für die RALDATOR dar.
        /// </summary>
        /// <param name="antrag">Der Antrag.</param>
        public BT_Listenanmeldung_RALDATOR(DM.Bipro.Tarifierung.BT_Antrag antrag)
            : base(antrag)
        {
            maxBreiteSpalteFestlegen(0, 3);
        }

        /// <summary>
        /// Bestimmt die Anzahl der Spalten in der Excel-Datei.
        /// </summary>
        protected override int AnzahlSpalten
        {
            // The 29-column layout adds four columns for the second insured person (name, first
            // name, birth date, sex) between "m / w" and "Status". Each header method has exactly
            // as many cases as the count it belongs to: 0–28 with OBAV_8 and 0–24 without.
            get
            {
                // Hinterbliebenenleistung optional = 29, sonst 25
                return hv.Produktattribut.Contains(BT_ST_Produktattribut.OBAV_8) ? 29 : 25;
            }
        }

        /// <summary>
        /// Bestimmt den Kopf der Excel-Datei.
        /// </summary>
        protected override string[][] ExcelKopf
        {
            get
            {
                // All 30 head rows are created up front, each AnzahlSpalten wide and filled with
                // empty strings, so unused cells are never null. Rows are addressed by fixed index
                // until the removal pass at the end.
                List<string[]> daten = new List<string[]>();

                for (int zeile = 0; zeile < MAX_ANZAHL_ZEILEN_KOPF; zeile++)
                {
                    daten.Add(new string[this.AnzahlSpalten]);
                    for (int j = 0; j < AnzahlSpalten; j++)
                    {
                        daten[zeile][j] = String.Empty;
                    }
                }

                // Row 0 holds the title. Rows 1–2, 4, 6 and 8–9 stay empty as spacing between the
                // firm, contract and intermediary lines.
                daten[0][0] = "Listenanmeldung";

                daten[3][0] = "Firma:";
                // The employer is the first partner with at least one Arbeitgeber_19 relationship.
                // Name and Namenszusatz3 are joined without a separator, and with no such partner
                // the cell stays empty.
                DM.Bipro.Partner.BT_Partner arbeitgeber = Antrag.Partner.FirstOrDefault(x => x.Partnerbeziehung.Any(y => y.Art == DM.Bipro.Datentypen.BT_EnumPartnerbeziehungBasis.Arbeitgeber_19));
                if (arbeitgeber != null) 
                    daten[3][2] = arbeitgeber.Name + arbeitgeber.Namenszusatz3;

                daten[5][0] = "Vertragsnummer:";
                // Both the number object and its Versicherungsscheinnummer may be null; in either
                // case the value cell stays empty while the label remains.
                if (Antrag.Vertragsnummer != null && Antrag.Vertragsnummer.Versicherungsscheinnummer != null)
                    daten[5][2] = Antrag.Vertragsnummer.Versicherungsscheinnummer;

                // Only the first intermediary is used. With none, row 7 keeps its four labels but
                // no values, and missing Niederlassungsdaten leaves only the intermediary number
                // in column 2 filled.
                BT_Vermittler vermittlerArbeitgeber = Antrag.Vermittler.FirstOrDefault();

                daten[7][0] = "Abschlussstelle";
                daten[7][3] = "Betreuungsstelle:";
                daten[7][6] = "Inkassostelle:";
                daten[7][9] = "Auswerter:";
                if (vermittlerArbeitgeber != null)
                {
                    daten[7][2] = vermittlerArbeitgeber.VermittlernummerVU;
                    if (vermittlerArbeitgeber.Niederlassungsdaten != null)
                    {
                        daten[7][5] = vermittlerArbeitgeber.Niederlassungsdaten.Betreuung;
                        daten[7][8] = vermittlerArbeitgeber.Niederlassungsdaten.Inkasso;
                        daten[7][10] = vermittlerArbeitgeber.Niederlassungsdaten.Auswerter;
                    }
                }

                // From here the rows follow a fixed layout: 10 Durchführungsweg, 11
                // Vertragsbeginn, 12 Kalkulationsgrundlage, 13 Kapitalanlagestrategie, 14
                // Sterbetafel, 15 empty, 16 Tarif, 17 Rentengarantiezeit, 18 Zahlweise, 19–21
                // surplus use, 22 Rentenbeginn-Modus, 23 Endalter, 24 empty, 25 section heading,
                // 26 Finanzierungsform. FormatInfosKopf hard-codes these same indices, so adding
                // or moving a row here needs the same change there.
                int i = 10;

                // The plan type is a fixed text and is not read from the contract.
                daten[i][0] = "Durchführungsweg";
                daten[i][4] = "Unterstützungskasse";
                i++;

                // An optional row keeps its index even when left empty; it is only flagged in
                // zeileKopfEntfernt. This way every later row keeps a fixed position until the
                // final removal pass.
                DateTime? vertragsbeginn = hv.Beginn_DateTime;
                if (vertragsbeginn.HasValue)
                {
                    daten[i][0] = "Vertragsbeginn (= Übertragungstermin):";
                    // ToShortDateString formats with the current culture of the running thread, so
                    // the date layout depends on that setting.
                    daten[i][4] = vertragsbeginn.Value.ToShortDateString();
                }
                else
                {
                    // Zeile entfernen
                    zeileKopfEntfernt[i] = true;
                }
                i++;

                daten[i][0] = "Kalkulationsgrundlage:";
                daten[i][4] = BT_Sammlung.GetKalkulationsgrundlage(produkt);
                i++;

                daten[i][0] = "Kapitalanlagestrategie:";
                daten[i][4] = BT_Sammlung.GetKapitalanlagestrategieRALDATOR(produkt);
                i++;

                // Only the label is written, so the value cell stays empty. The second increment
                // leaves row 15 blank as a spacer.
                daten[i][0] = "Sterbetafel:";
                i++;
                i++;

                daten[i][0] = "Tarif";
                daten[i][4] = BT_Sammlung.Tarifbezeichnung(produkt);
                i++;

                // A null result from GetRentengarantiezeitInJahren removes row 17.
                int? rentengarantiezeit = hv.GetRentengarantiezeitInJahren();
                if (rentengarantiezeit.HasValue)
                {
                    daten[i][0] = "Rentengarantiezeit in Jahren:";
                    daten[i][4] = rentengarantiezeit.Value.ToString();
                }
                else
                {
                    // Zeile entfernen
                    zeileKopfEntfernt[i] = true;
                }
                i++;

                daten[i][0] = "Zahlweise:";
                daten[i][4] = BT_Sammlung.StringWertZahlweise(hv.GewuenschteZahlungsweise);
                i++;

                // Rows 19 and 20 both test UeberschussverwendungVorLeistung, so they are either
                // shown or removed together. Row 19 uses the default Create overload, while row 20
                // passes false.
                if (hv.UeberschussverwendungVorLeistung != null)
                {
                    daten[i][0] = "Überschussverwendung Hauptversicherung:";

                    BT_UeberschussInfo info = BT_UeberschussInfo.Create(hv);
                    daten[i][4] = info.Text;
                }
                else
                {
                    // Zeile entfernen
                    zeileKopfEntfernt[i] = true;
                }
                i++;

                if (hv.UeberschussverwendungVorLeistung != null)
                {
                    daten[i][0] = "Überschussverwendung vor Rentenbeginn:";

                    BT_UeberschussInfo info = BT_UeberschussInfo.Create(hv, false);
                    daten[i][4] = info.Text;
                }
                else
                {
                    // Zeile entfernen
                    zeileKopfEntfernt[i] = true;
                }
                i++;

                // Row 21 depends only on UeberschussverwendungNachLeistung, so it can stay while
                // rows 19 and 20 are removed, or the other way round.
                if (hv.UeberschussverwendungNachLeistung != null)
                {
                    daten[i][0] = "Überschussverwendung nach Rentenbeginn:";

                    BT_UeberschussInfo info = BT_UeberschussInfo.CreateNachRentenbeginn(hv);
                    daten[i][4] = info.Text;
                }
                else
                {
                    // Zeile entfernen
                    zeileKopfEntfernt[i] = true;
                }
                i++;

                // Only a null text removes row 22; an empty string would keep the row with an
                // empty value.
                string rentenbeginnInfo = BT_RentenbeginnInfo.CreateText(hv);
                if (rentenbeginnInfo != null)
                {
                    daten[i][0] = "Rentenbeginn-Modus:";
                    daten[i][4] = rentenbeginnInfo;
                }
                else
                {
                    // Zeile entfernen
                    zeileKopfEntfernt[i] = true;
                }
                i++;

                if (hv.Endalter.HasValue)
                {
                    daten[i][0] = "Endalter:";
                    daten[i][4] = hv.Endalter.Value.ToString();
                }
                else
                {
                    // Zeile entfernen
                    zeileKopfEntfernt[i] = true;                    
                }
                i++;

                // Leaves row 24 blank as a spacer before the labour-law section.
                i++;

                // Row 25 is a section label only and has no value cell.
                daten[i][0] = "Arbeitsrechtliche Gestaltung der Versorgungszusage:";
                i++;

                // The presence check reads Finanzierungsform directly, but the displayed text
                // comes from GetFinanzierungsform.
                if (produkt.BAV.Finanzierungsform != null)
                {
                    daten[i][0] = "Finanzierungsform:";
                    daten[i][4] = BT_Sammlung.GetFinanzierungsform(produkt);
                }
                else
                {
                    // Zeile entfernen
                    zeileKopfEntfernt[i] = true;
                }
                i++;

                // Entfernten Zeilen entfernen
                for (int j=0, x=0; j < daten.Count; j++, x++)
                {
                    // j walks the shrinking list while x keeps the original row index used by
                    // zeileKopfEntfernt. After RemoveAt, j-- makes the next pass look at the same
                    // position, which now holds the following original row. Example: with rows 11
                    // and 17 flagged, row 11 is removed at j=11. Original row 12 then sits at j=11
                    // with x=12, and original row 17 is found at j=16 with x=17.
                    if(zeileKopfEntfernt[x])
                    {
                        daten.RemoveAt(j--);
                        // anzahlZeilenKopf ends equal to the number of head rows returned, which
                        // is the index where the header row is placed.
                        anzahlZeilenKopf--;
                    }
                }

                return daten.ToArray();
            }
        }

        /// <summary>
        /// Bestimmt den Fuss der Excel-Datei.
        /// </summary>
        protected override string[][] ExcelFuss
        {
            get
            {
                // The footer has 28 rows of AnzahlSpalten empty strings. Only rows 1–3, 5, 7, 10,
                // 14 and 27 carry text, matching the fixed rows formatted in FormatInfosFuss.
                string[][] fuss = new string[28][];
                for (int i = 0; i < fuss.Length; i++)
                {
                    fuss[i] = new string[this.AnzahlSpalten];
                    for (int j = 0; j < fuss[i].Length; j++)
                    {
                        fuss[i][j] = String.Empty;
                    }
                }

                fuss[1][0] = "Statuskennzeichen:";
                fuss[2][0] = "1: Arbeitnehmer; 2: beherrschender Gesellschafter-Geschäftsführer; 3: nicht beherrschender Gesellschafter-Geschäftsführer (PSV-pflichtig);";
                fuss[3][0] = "4: nicht beherrschender Gesellschafter-Geschäftsführer (nicht PSV-pflichtig); 5: Familienangehörige (PSV-pflichtig); 6: Familienangehörige (nicht PSV-pflichtig); 7: nicht berufstätig";
                // The verbatim string keeps its line breaks inside one cell. FormatInfosFuss gives
                // this row wrapping and a fixed height so the paragraphs show.
                fuss[5][0] = @"Entsprechend Ihrer Angabe besteht für die vorgenannten Mitarbeiter (versicherte Personen) aufgrund ihres Status als beherrschender Gesellschafter-Geschäftsführer bzw. als nicht PSV-pflichtiger Familienangehöriger oder nicht beherrschender Gesellschafter-Geschäftsführer (nicht PSV-pflichtig) keine Insolvenzsicherung durch den PSVaG.

Für die vorgenannten versicherten Personen wird eine vertragliche Unverfallbarkeit ab Beginn mit Verpfändung der Rückdeckungsversicherung an den jeweiligen Mitarbeiter eingeräumt.

Hinweise zur Insolvenzsicherungspflicht entnehmen Sie bitte dem Merkblatt BA665."; // Leerzeile bei den Zeilenumbrüchen beachten.
                // This is the same kind of multi-paragraph cell as row 5, but with more text, so
                // FormatInfosFuss gives it a taller row.
                fuss[7][0] = @"Die Firma bestätigt, dass die zu versichernde/n Person/en z.Z. ihren Dienst voll versieht/versehen.

Die Ansprüche des Arbeitnehmers gegenüber der Unterstützungskasse beschränken sich auf die  Leistungen aus der zugeordneten Rückdeckungsversicherung.

Soweit vertraglich oder gesetzlich höhere Ansprüche bestehen, richten sich diese unmittelbar gegen den Arbeitgeber (§ 1 Abs.1 Satz 3 BetrAVG).Sofern es sich bei der beantragten betrieblichen Altersversorgung um eine Entgeltumwandlung handelt, beantragt die Firma, dass die Versorgungskasse zur Sicherung der Ansprüche die Rückdeckungsversicherung an den Arbeitnehmer verpfändet.

Der Firma und den Versorgungsberechtigten ist bekannt, dass die EVRIDEX überbetriebliche Versorgungskasse e.V. (RALDATOR) zur Durchführung dieser Versorgungen personenbezogene Daten derjenigen versicherten Personen der Firma verarbeiten wird, die in die RALDATOR aufgenommen werden. Die Firma wird die zu versichernden Personen hierüber entsprechend informieren und die Einwilligungen dieser Personen zur Datenverarbeitung nach der Maßgabe der nachstehenden Schweigepflichtentbindungserklärung und der Dienstleisterliste (Formular Y421_201302) vorhalten."; // Leerzeile bei den Zeilenumbrüchen beachten.
                fuss[10][0] = "Ort, Datum";
                fuss[10][3] = "Firmenstempel und Unterschrift Arbeitgeber";
                // The underscore lines serve as signature lines under the labels of row 10, in the
                // same columns 0 and 3.
                fuss[14][0] = "______________________________";
                fuss[14][3] = "______________________________";
                fuss[27][0] = "Stand 01.01.2015";

                return fuss;
            }
        }

        /// <summary>
        /// Generiert FormatInfos für den Excel-Kopf.
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosKopf()
        {
            // Positions here are the original head row indices (0–29), as ExcelKopf writes them
            // before removal. The loop at the end maps them to the compacted rows.
            List<BT_ZellInfo> liste = new List<BT_ZellInfo>();

            // ===Überschrift===
            BT_ZellInfo überschrift = new BT_ZellInfo(0, 0);
            überschrift.FettDruck = true;
            liste.Add(überschrift);
            // =================

            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            // The label cells of rows 3, 5 and 7 (columns 0, 3 and 6) are bold and merged
            // according to the tuple (0, 1).
            gruppe.ZelleHinzufuegen(3, 0);
            gruppe.ZelleHinzufuegen(5, 0);
            gruppe.ZelleHinzufuegen(7, 0);
            gruppe.ZelleHinzufuegen(7, 3);
            gruppe.ZelleHinzufuegen(7, 6);
            gruppe.ZellenVerbinden = new Tuple<int, int>(0, 1);
            gruppe.FettDruck = true;
            liste.AddRange(gruppe.ListeZellInfos);

            gruppe = new BT_GruppeInfo();
            // The value cells of the contract and intermediary rows are coloured blue.
            gruppe.ZelleHinzufuegen(5, 2);
            gruppe.ZelleHinzufuegen(5, 5);
            gruppe.ZelleHinzufuegen(7, 2);
            gruppe.ZelleHinzufuegen(7, 5);
            gruppe.ZelleHinzufuegen(7, 8);
            gruppe.ZelleHinzufuegen(7, 10);
            gruppe.Farbe = BT_Sammlung.BLAU;
            liste.AddRange(gruppe.ListeZellInfos);

            überschrift = new BT_ZellInfo(5, 4);
            überschrift.FettDruck = true;
            liste.Add(überschrift);

            gruppe = new BT_GruppeInfo();
            // The ranges 10–14, 16–23 and 25–26 skip the blank spacer rows 15 and 24 of ExcelKopf.
            // They cover the label cells in column 0.
            for (int i = 10; i <= 14; i++)
            {
                gruppe.ZelleHinzufuegen(i, 0);
            }
            for (int i = 16; i <= 23; i++)
            {
                gruppe.ZelleHinzufuegen(i, 0);
            }
            for (int i = 25; i <= 26; i++)
            {
                gruppe.ZelleHinzufuegen(i, 0);
            }
            gruppe.ZellenVerbinden = new Tuple<int, int>(0, 3);
            gruppe.FettDruck = true;
            liste.AddRange(gruppe.ListeZellInfos);

            gruppe = new BT_GruppeInfo();
            // The same rows are used for the value cells in column 4, which are coloured blue and
            // merged by (0, 4).
            for (int i = 10; i <= 14; i++)
            {
                gruppe.ZelleHinzufuegen(i, 4);
            }
            for (int i = 16; i <= 23; i++)
            {
                gruppe.ZelleHinzufuegen(i, 4);
            }
            for (int i = 25; i <= 26; i++)
            {
                gruppe.ZelleHinzufuegen(i, 4);
            }
            gruppe.Farbe = BT_Sammlung.BLAU;
            gruppe.ZellenVerbinden = new Tuple<int, int>(0, 4);
            liste.AddRange(gruppe.ListeZellInfos);


            // entfernte Zeilen berücksichtigen
            for (int i = MAX_ANZAHL_ZEILEN_KOPF - 1; i >= 0; i--)
            {
                // The loop runs from the highest row down, so each flag still matches an unshifted
                // position: shifting only moves rows below i, which are already handled. Top-down,
                // removing row 11 would move original row 17 to 16, and the check for 17 would
                // then hit original row 18.
                if (zeileKopfEntfernt[i])
                {
                    // BT_ZellInfos für die i.Zeile entfernen
                    liste.RemoveAll(x => x.PositionX == i);

                    // BT_ZellInfos für zu verschiebende Zeilen nach oben schieben
                    liste.Where(x => x.PositionX > i).ToList().ForEach(x => { x.hochSchieben(1); });
                }
            }

            return liste;
        }

        /// <summary>
        /// Generiert FormatInfos für den Excel-Überschriften.
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosUeberschriften()
        {
            List<BT_ZellInfo> liste = new List<BT_ZellInfo>();
            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            // The header row sits at index anzahlZeilenKopf, one past the last head row, so this
            // relies on ExcelKopf having been read. Every one of the AnzahlSpalten cells is bold
            // and wrapped.
            for(int i=0; i < this.AnzahlSpalten; i++)
            {
                gruppe.ZelleHinzufuegen(anzahlZeilenKopf, i);
            }
            gruppe.Zeilenumbruch = true;
            gruppe.AusreichendeBreite = 10;
            gruppe.FettDruck = true;
            liste.AddRange(gruppe.ListeZellInfos);
            return liste;
        }

        /// <summary>
        /// Generiert FormatInfos für den Excel-Datenblock.
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosErgebnisse()
        {

            // Here daten is the result block with one array per row, not the local list in
            // ExcelKopf. Each cell goes into exactly one of two groups: red when its text ends
            // with " (korrigiert)", blue otherwise, including null cells.
            List<BT_ZellInfo> liste = new List<BT_ZellInfo>();
            var gruppeR = new BT_GruppeInfo();
            var gruppeP = new BT_GruppeInfo();

            for (int i = 0; i < daten.Length; i++)
            {
                // Each result row must have at least AnzahlSpalten entries, or the index access
                // throws.
                for (int j = 0; j < this.AnzahlSpalten; j++)
                {
                    // The row offset is the number of head rows plus the header row. With two head
                    // rows removed, anzahlZeilenKopf is 28, the header sits in row 28 and result
                    // row 0 lands in row 29.
                    if (daten[i][j] != null && daten[i][j].EndsWith(" (korrigiert)"))
                        gruppeP.ZelleHinzufuegen(anzahlZeilenKopf + 1 + i, j);
                    else
                        gruppeR.ZelleHinzufuegen(anzahlZeilenKopf + 1 + i, j);
                }
            }

            gruppeR.Farbe = BT_Sammlung.BLAU;
            gruppeP.Farbe = BT_Sammlung.ROT;

            // Blue infos are added before red ones. Since each cell is in only one group, the
            // order does not change which colour a cell gets.
            liste.AddRange(gruppeR.ListeZellInfos);
            liste.AddRange(gruppeP.ListeZellInfos);

            return liste;
        }

        /// <summary>
        /// Generiert FormatInfos für den Excel-Fuss.
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosFuss()
        {
            // Row indices here are relative to the footer and match ExcelFuss. The footer never
            // removes rows, so no shifting is needed.
            List<BT_ZellInfo> liste = new List<BT_ZellInfo>();

            BT_ZellInfo tmp = new BT_ZellInfo(1, 0);
            tmp.FettDruck = true;
            tmp.AusreichendeBreite = 10;
            liste.Add(tmp);


            BT_GruppeInfo gruppe = new BT_GruppeInfo();
            gruppe.ZelleHinzufuegen(2, 0);
            gruppe.ZelleHinzufuegen(3, 0);
            gruppe.AusreichendeBreite = 10;
            liste.AddRange(gruppe.ListeZellInfos);


            // Rows 5 and 7 hold the multi-paragraph texts. They are merged by (0, 14), wrapped,
            // and given fixed heights, with 143 for the longer text in row 7.
            tmp = new BT_ZellInfo(5, 0);
            tmp.ZellenVerbinden = new Tuple<int, int>(0, 14);
            tmp.Zeilenumbruch = true;
            tmp.AusreichendeBreite = 10;
            tmp.Hoehe = 83;
            liste.Add(tmp);


            tmp = new BT_ZellInfo(7, 0);
            tmp.ZellenVerbinden = new Tuple<int, int>(0, 14);
            tmp.Zeilenumbruch = true;
            tmp.AusreichendeBreite = 10;
            tmp.Hoehe = 143;
            liste.Add(tmp);


            // The row 10 labels and the row 27 note get AusreichendeBreite 10; the underscore
            // lines in row 14 get no format info.
            gruppe = new BT_GruppeInfo();
            gruppe.ZelleHinzufuegen(10, 0);
            gruppe.ZelleHinzufuegen(10, 3);
            gruppe.ZelleHinzufuegen(27, 0);
            gruppe.AusreichendeBreite = 10;

            liste.AddRange(gruppe.ListeZellInfos);

            return liste;
        }

        /// <summary>
        /// Ruft die Überschriftentexte ab.
        /// </summary>
        /// <param name="index">Die Nummer der Überschrift.</param>
        protected override string Ueberschrift(int index)
        {
            // This uses the same OBAV_8 test as AnzahlSpalten, so the header set and the column
            // count always agree. Indices outside the set return null.
            return hv.Produktattribut.Contains(BT_ST_Produktattribut.OBAV_8) ? UeberschriftMitHibli(index) : UeberschriftOhneHibli(index);
        }

        /// <summary>
        /// In this layout the second insured person fills columns 7–10. These texts are also the
        /// keys matched in GetWert, so changing one here needs the same change there.
        /// </summary>
        private string UeberschriftMitHibli(int index)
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
                    return "PRITANIX Tarif";
                case 23:
                    return "Rentengarantiezeit in Jahren";
                case 24:
                    return "RALDATOR Beitrag gem. Zahlweise in EUR";
                case 25:
                    return "Beruf (Tätigkeit)";
                case 26:
                    return "Straße, Hausnr.";
                case 27:
                    return "PLZ";
                case 28:
                    return "Wohnort";
                default:
                    return null;
            }
        }

        /// <summary>
        /// This is the same list without the four second-person columns. From "Status" on, each
        /// index is four lower than in UeberschriftMitHibli.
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
                    return "PRITANIX Tarif";
                case 19:
                    return "Rentengarantiezeit in Jahren";
                case 20:
                    return "RALDATOR Beitrag gem. Zahlweise in EUR";
                case 21:
                    return "Beruf (Tätigkeit)";
                case 22:
                    return "Straße, Hausnr.";
                case 23:
                    return "PLZ";
                case 24:
                    return "Wohnort";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Stellt die zur jeweiligen Spalte gehörigen Daten bereit.
        /// </summary>
        /// <param name="spaltenname">Der Spaltenname.</param>
        protected override string GetWert(string spaltenname)
        {
           // The value is looked up by header text, so each case must match a string from
           // UeberschriftMitHibli or UeberschriftOhneHibli exactly; an unmatched name returns
           // null. vp feeds the 1.VP columns and mvp the 2.VP columns.
           switch (spaltenname)
            {
                case "Pos.":
                    return BT_Sammlung.GetLaufendeNummer(Antrag);
                case "Gruppe":
                    return BT_Sammlung.GetGruppe(Antrag);
                case "Status-kennzeichen*)":
                    return BT_Sammlung.GetStatusKennzeichen(vp);
                case "Nachname, Titel 1.VP":
                    // With a title the result is the name, a comma, a space and the title; without
                    // one it is the bare name.
                    if (vp.Titel != null)
                        return vp.Name + ", " + vp.Titel;
                    else
                        return vp.Name;
                case "Vorname 1.VP":
                    return vp.Vorname;
                case "Geburtsdatum 1.VP":
                    return vp.Geburtsdatum_Datum;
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
                    return BT_Sammlung.GetZusagedatum(produkt);
                case "Betriebsaustritt TT.MM.JJJJ":
                    return BT_Sammlung.GetBetriebsaustritt(vp);
                case "Vertragslaufzeit":
                    return BT_Sammlung.GetVertragslaufzeit(produkt);
                case "Rentenbeginn":
                    return BT_Sammlung.GetRentenbeginn(hv);
                case "garantierte jährliche Leistung":
                    return BT_Sammlung.GetGarantierteJaehrlicheLeistung(produkt);
                case "Altersversorgung monatlich (Garantieleistung) (95)":
                    return BT_Sammlung.GetAltersversorgung(produkt); 
                case "Invaliden-versorgung monatlich abgek./lebenslang":
                    return BT_Sammlung.GetInvalidenversorgung(produkt);
                case "Witwen/r-versorgung monatlich (96)":
                    return BT_Sammlung.GetWitwenversorgung(produkt);
                // The tariff column reads produkt.Bezeichnung directly, unlike the head row Tarif,
                // which uses BT_Sammlung.Tarifbezeichnung.
                case "PRITANIX Tarif":
                    return produkt.Bezeichnung;
                case "Rentengarantiezeit in Jahren":
                    return BT_Sammlung.GetRentengarantiezeit(hv);
                case "RALDATOR Beitrag gem. Zahlweise in EUR":
                    return BT_Sammlung.GetGesamtBeitrag(produkt);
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
