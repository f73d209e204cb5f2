/*
 * Builds the cell texts and cell formats of a spreadsheet page that registers the beneficiaries of
 * an Unterstützungskasse plan, by overriding the members of a base spreadsheet page. The header
 * getter fills a fixed 26-row grid, flags each optional row that has no value, removes the flagged
 * rows and lowers anzahlZeilenKopf to match. FormatInfosKopf then drops and shifts its formats by
 * the same flags. The heading and result formats are placed below the shortened header using
 * anzahlZeilenKopf, so the header getter has to run before them. The footer getter and
 * FormatInfosFuss each evaluate the same two conditions to decide how many extra rows come before
 * the fixed footer text. Ueberschrift supplies column headings by index, and GetWert maps each
 * heading text to its cell value, so both must use identical strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{

    public class BT_Listenanmeldung_UK : BT_ExcelAusgabeSeite
    {

        #region Konstruktion

        /// <summary>
        /// Fixed size of the header grid; zeileKopfEntfernt is sized by it, so every header row
        /// written in ExcelKopf (0 to 23) and every header format row must be below it.
        /// </summary>
        private const int MAX_ANZAHL_ZEILEN_KOPF = 26;

        /// <summary>
        /// Flags indexed by original header row; ExcelKopf sets a flag when an optional row has no
        /// value, and FormatInfosKopf reads the same flags to remove and shift the matching
        /// formats.
        /// </summary>
        private bool[] zeileKopfEntfernt = new bool[MAX_ANZAHL_ZEILEN_KOPF];
        /// <summary>
        /// Header row count after removal; it starts at the full 26 and is decremented once per
        /// removed row in ExcelKopf, which is what FormatInfosUeberschriften and
        /// FormatInfosErgebnisse use to find the row below the header.
        /// </summary>
        private int anzahlZeilenKopf = MAX_ANZAHL_ZEILEN_KOPF;

        public BT_Listenanmeldung_UK(BT_Antrag antrag)
            : base(antrag)
        {
            maxBreiteSpalteFestlegen(0, 3);
        }

        protected override int AnzahlSpalten
        {
            get
            {
                // The 17-column layout adds the second insured person's surname, first name and
                // birth date (heading indices 14 to 16); without the attribute only indices 0 to
                // 13 are produced.
                return hv.Produktattribut.Contains(BT_ST_Produktattribut.AktuelleRentenverordnung) ? 17 : 14;
            }
        }

        #endregion
        #region Excelkopf

        protected override string[][] ExcelKopf
        {
            get
            {
                List<string[]> headList = new List<string[]>();
                // Every cell starts as an empty string so unwritten cells still hold a value; each
                // row has AnzahlSpalten entries, and the column indices written below (up to 10)
                // fit both the 14- and the 17-column layout.
                for (int i = 0; i < MAX_ANZAHL_ZEILEN_KOPF; i++)
                {
                    headList.Add(new string[AnzahlSpalten]);
                    for (int j = 0; j < AnzahlSpalten; j++)
                    {
                        headList[i][j] = string.Empty;
                    }
                }

                // Title in row 0; rows 1, 2, 4, 6, 8 and 9 stay empty as spacers and are never
                // flagged.
                headList[0][0] = "Anmeldung der Versorgungsberechtigten";


                // Firma
                headList[3][0] = "Firma:";

                // The first partner with an employer relationship supplies the company name; if
                // there is none, the label stays and the value cell is empty.
                BT_Partner arbeitgeber = Antrag.Partner.FirstOrDefault(x => x.Partnerbeziehung.Any(y => y.Art == BT_EnumPartnerbeziehungBasis.Arbeitgeber_19));
                if (arbeitgeber != null)
                {
                    headList[3][2] = arbeitgeber.Name + arbeitgeber.Namenszusatz3;
                }


                // Firmen-Mitgliedsnummer
                headList[5][0] = "Firmen-Mitgliedsnummer:";
                // Row 5 is unconditional; its payment-method cells in columns 6 and 7 are filled
                // near the end of the getter.
                headList[5][2] = BT_Sammlung.GetFirmenMitgliedsnummer(Antrag, vp);


                // Niederlassungsdaten
                BT_Vermittler vermittler = Antrag.Vermittler.FirstOrDefault();

                headList[7][0] = "Abschlussstelle";
                headList[7][3] = "Betreuungsstelle:";
                headList[7][6] = "Inkassostelle:";
                headList[7][9] = "Auswerter:";

                // Without an intermediary the four labels remain and all value cells are empty;
                // without branch data only the intermediary number in column 2 is filled.
                if (vermittler != null)
                {
                    headList[7][2] = vermittler.VermittlernummerVU;

                    if (vermittler.Niederlassungsdaten != null)
                    {
                        headList[7][5] = vermittler.Niederlassungsdaten.Betreuung;
                        headList[7][8] = vermittler.Niederlassungsdaten.Inkasso;
                        headList[7][10] = vermittler.Niederlassungsdaten.Auswerter;
                    }
                }


                // Rows 10 to 20 hold the contract parameters, one per row, with labels in column 0
                // and values in column 4. i1 advances after every block, including flagged ones,
                // so each block keeps the fixed original row that FormatInfosKopf expects. Rows
                // 10, 11 and 14 are unconditional, and rows 12, 13, 15 to 20, 22 and 23 can be
                // flagged, so the header shrinks to between 26 and 15 rows.
                int i1 = 10;

                headList[i1][0] = "Durchführungsweg";
                headList[i1][4] = "Unterstützungskasse";
                i1++;

                headList[i1][0] = "Tarif:";
                headList[i1][4] = BT_Sammlung.Tarifbezeichnung(produkt);
                i1++;

                decimal? rentensteigerung = hv.GetRentensteigerung();
                if (rentensteigerung.HasValue)
                {
                    headList[i1][0] = "Garantierte Rentensteigerung (bei D-Tarifen):";
                    headList[i1][4] = rentensteigerung.Value + "%";
                }
                else
                {
                    // Flagging instead of skipping keeps every later block at its fixed position;
                    // the actual removal happens only after all rows are written.
                    zeileKopfEntfernt[i1] = true;
                }
                i1++;

                int? rentengarantiezeitInJahren = hv.GetRentengarantiezeitInJahren();
                if (rentengarantiezeitInJahren.HasValue)
                {
                    headList[i1][0] = "Rentengarantiezeit in Jahren:";
                    headList[i1][4] = rentengarantiezeitInJahren.Value.ToString();
                }
                else
                {
                    zeileKopfEntfernt[i1] = true;
                }
                i1++;

                headList[i1][0] = "Zahlweise:";
                headList[i1][4] = BT_Sammlung.StringWertZahlweise(hv.GewuenschteZahlungsweise);
                i1++;

                if (hv.UeberschussverwendungVorLeistung != null)
                {
                    headList[i1][0] = "Überschussverwendung Hauptversicherung:";
                    BT_UeberschussInfo uinfo = BT_UeberschussInfo.Create(hv);
                    // For index participation the value reads "<surplus text> am <index> zu <rate>
                    // %"; if either info object is null the value cell stays empty, but the row is
                    // kept because it is not flagged.
                    if (uinfo.Schluessel == BT_UeberschussInfo.Indexpartizipation.Schluessel)
                    {
                        BT_IndexInfo ind = BT_IndexInfo.Create(hv);
                        BT_IndexbeteiligungInfo rate = BT_IndexbeteiligungInfo.Create(hv);
                        if (ind != null && rate != null)
                        {
                            headList[i1][4] = uinfo.Text + " am " + ind.Text + " zu " + rate.Text + " %";
                        }
                    }
                    else
                    {
                        headList[i1][4] = uinfo.Text;
                    }
                }
                else
                {
                    zeileKopfEntfernt[i1] = true;
                }
                i1++;

                if (hv.UeberschussverwendungNachLeistung != null)
                {
                    headList[i1][0] = "Überschussverwendung nach Rentenbeginn:";

                    BT_UeberschussInfo uinfo2 = BT_UeberschussInfo.CreateNachRentenbeginn(hv);
                    headList[i1][4] = uinfo2.Text;
                }
                else
                {
                    zeileKopfEntfernt[i1] = true;
                }
                i1++;


                // Only the first fund share that is not a guarantee fund is shown; a share with
                // Garantiefonds null also qualifies because the test is != true. A share without a
                // fund number flags the row.
                BT_FondsAnteil anteil = hv.FondsPortfolio.SelectMany(x => x.FondsAnteil).FirstOrDefault(x => x.Garantiefonds != true);
                if (anteil != null && anteil.Fondsnummer.HasValue)
                {
                    headList[i1][0] = "Investmentanlage (bei Fondstarif bzw. Investbonus):";
                    headList[i1][4] = anteil.Fondsnummer.Value.ToString();
                }
                else
                {
                    zeileKopfEntfernt[i1] = true;
                }
                i1++;


                string textRentenbeginnModus = BT_RentenbeginnInfo.CreateText(hv);
                if (textRentenbeginnModus != null)
                {
                    headList[i1][0] = "Rentenbeginn-Modus:";
                    headList[i1][4] = textRentenbeginnModus;
                }
                else
                {
                    zeileKopfEntfernt[i1] = true;
                }
                i1++;

                if (hv.Endalter.HasValue)
                {
                    headList[i1][0] = "Endalter:";
                    headList[i1][4] = hv.Endalter.Value.ToString();
                }
                else
                {
                    zeileKopfEntfernt[i1] = true;
                }
                i1++;

                // The label is written before the check, but a flagged row is removed entirely, so
                // a missing status leaves no stray label.
                headList[i1][0] = "Status der hauptversicherten Person:";
                BT_Berufstaetigkeit berufstaetigkeit = vp.Berufstaetigkeit;
                if (berufstaetigkeit != null && berufstaetigkeit.StellungImBetrieb.HasValue)
                {
                    headList[i1][4] = berufstaetigkeit.StellungImBetrieb.Value.ToString();
                }
                else
                {
                    zeileKopfEntfernt[i1] = true;
                }


                // The two increments leave row 21 empty as a spacer, so the employer-law block
                // starts at row 22 and the financing row is 23.
                i1++;
                i1++;


                // Arbeitsrechtliche Gestaltung
                if (produkt.BAV.Zusageform.HasValue)
                {
                    headList[i1][0] = "Arbeitsrechtliche Gestaltung der Versogungszusage:";
                    // Zusageform values other than these two cases keep the label and the row but
                    // leave the value cell empty.
                    switch (produkt.BAV.Zusageform.Value)
                    {
                        case BT_ST_Zusageform.Beitragsorientiert:
                            headList[i1][4] = "Beitragsorientierte Leistungszusage";
                            break;
                        case BT_ST_Zusageform.Beitragszusage:
                            headList[i1][4] = "Beitragszusage mit Mindestleistung";
                            break;
                    }
                }
                else
                {
                    zeileKopfEntfernt[i1] = true;
                }
                i1++;


                // Finanzierungsform
                if (produkt.BAV.Finanzierungsform.HasValue)
                {
                    headList[i1][0] = "Finanzierungsform:";
                    if (produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung)
                    {
                        headList[i1][4] = "Entgeltumwandlung; unverfallbarer Anspruch des Arbeitnehmers/der Arbeitnehmerin ab Beginn mit Verpfändung der Rückdeckungsversicherung an den Arbeitnehmer/ die Arbeitnehmerin";
                    }
                    else
                    {
                        // For any financing form other than Entgeldumwandlung, the wording depends
                        // on the first beneficiary entry with an employer share. An explicit false
                        // gives the statutory wording, and true or null gives the contractual
                        // wording. With no such entry the value stays empty.
                        BT_Bezugsrecht bezugsrecht = Antrag.Verkaufsprodukt.First().Bezugsrecht.FirstOrDefault(x => x.AGAnteil == true);
                        if (bezugsrecht != null)
                        {
                            if (bezugsrecht.UnwiderruflichesBezugsrecht == false)
                            {
                                headList[i1][4] = "Arbeitgeberfinanziert; gesetzlich unverfallbarer Anspruch des Arbeitnehmers/ der Arbeitnehmerin";
                            }
                            else
                            {
                                headList[i1][4] = "Arbeitgeberfinanziert; vertraglich unverfallbarer Anspruch des Arbeitnehmers/der Arbeitnehmerin ab Beginn mit Verpfändung der Rückdeckungsversicherung an den Arbeitnehmer/ die Arbeitnehmerin";
                            }
                        }
                    }
                }
                else
                {
                    zeileKopfEntfernt[i1] = true;
                }
                i1++;


                // Zahlweise
                headList[5][6] = "Zahlweg:";
                headList[5][7] = "Einzugsermächtigung";


                // i is the position in the shrinking list and j the original row index. After
                // RemoveAt, i-- cancels the following i++, so the row that moved into position i
                // is checked next with j one higher. Example: rows 12 and 13 are flagged. At
                // i=j=12 row 12 goes; then i=12 and j=13 finds the old row 13 and removes it too.
                // That leaves 24 rows and anzahlZeilenKopf 24.
                for (int i = 0, j = 0; i < headList.Count; i++, j++)
                {
                    if (zeileKopfEntfernt[j])
                    {
                        headList.RemoveAt(i--);
                        anzahlZeilenKopf--;
                    }
                }


                return headList.ToArray();
            }
        }

        #endregion
        #region Excelfuss

        /// <summary>
        /// Builds 24 fixed footer rows plus psvLines extra rows at the top, two for the
        /// insolvency-insurance note and two for the index-participation note; every fixed row
        /// index below is offset by psvLines.
        /// </summary>
        protected override string[][] ExcelFuss
        {
            get
            {
                // Indexpartizipation
                bool liste = hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.UKVBPlus) && (produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung || produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Mischfinanziert);

                // Hinweise zur Insolvenzsicherungspflicht (PSV)
                bool psv = false;
                // psvLines ends as 0, 2 or 4: the PSV note adds 2 and the index-participation note
                // adds 2.
                int psvLines = 0;
                BT_Berufstaetigkeit berufstaetigkeit = vp.Berufstaetigkeit;
                if (berufstaetigkeit != null)
                {
                    // True only for either of the two named statuses when PsvPflichtig is not
                    // true, meaning false or null; an employee or any other status never gets the
                    // note.
                    if( berufstaetigkeit.StellungImBetrieb.HasValue &&
                        berufstaetigkeit.StellungImBetrieb.Value != BT_ST_StellungImBetrieb.Angestellter &&
                        (((   berufstaetigkeit.StellungImBetrieb.Value == BT_ST_StellungImBetrieb.FamilienangehoerigerDesAltinhabersOhneAV_3) &&
                          berufstaetigkeit.PsvPflichtig != true)
                         ||
                        ((      berufstaetigkeit.StellungImBetrieb.Value == BT_ST_StellungImBetrieb.BeherrschenderGesellschafterGeschaeftsfuehrerMitAV_2) &&
                        berufstaetigkeit.PsvPflichtig != true)))
                    {
                        psv = true;
                        psvLines += 2;
                    }
                }

                if (liste)
                {
                    psvLines += 2;
                }

                // Example: with both notes psvLines is 4 and the footer has 28 rows; with neither
                // it has 24.
                string[][] footList = new string[24 + psvLines][];
                for (int i = 0; i < 24 + psvLines; i++)
                {
                    footList[i] = new string[AnzahlSpalten];
                    for (int j = 0; j < AnzahlSpalten; j++)
                    {
                        footList[i][j] = string.Empty;
                    }
                }


                // Hinweise zur Insolvenzsicherungspflicht (PSV)
                if (psv)
                {
                    // The PSV note always goes into row 1, leaving row 0 empty above it.
                    footList[1][0] = "Entsprechend Ihrer Angabe besteht für die vorgenannten Mitarbeiter (versicherte Personen) aufgrund ihres Status als beherrschender Gesellschafter-Geschäftsführer bzw. als nicht PSV-pflichtiger Familienangehöriger oder nicht beherrschender Gesellschafter-Geschäftsführer (nicht PSV-pflichtig) keine Insolvenzsicherung durch den PSVaG.\n" +
                                     "\nFür die vorgenannten versicherten Personen wird eine vertragliche Unverfallbarkeit ab Beginn eingeräumt.\n" +
                                     "\nHinweise zur Insolvenzsicherungspflicht entnehmen Sie bitte dem Merkblatt BA665.";
                }


                // Indexpartizipation
                if (liste)
                {
                    // psvLines - 1 places this note in row 1 when it is the only note (psvLines
                    // 2), and in row 3 after the PSV note when both exist (psvLines 4), leaving
                    // row 2 empty between them.
                    footList[psvLines - 1][0] = "Indexpartizipation: Der MUSTERMANN überbetriebliche Versorgungskasse e. V. "
                     + "bevollmächtigt die versorgungsberechtigten Personen (Arbeitnehmer) das mit der Indexpartizipation verbundene Wahlrecht "
                     + "zur Überschussverwendung gegenüber der MUSTERMANN Lebensversicherung AG auszuüben. "
                     + "Der Schriftwechsel zum Wahlrecht (§ 2 Abs. 5 aa] der Allgemeinen Bedingungen der Rückdeckungsversicherung) "
                     + "wird über den Arbeitnehmer geführt, weswegender Arbeitnehmer eine Änderung seiner Postanschrift der MUSTERMANN "
                     + "Lebensversicherung AG unverzüglich bekannt gibt. Solange die Vollmacht besteht, wird der MUSTERMANN überbetriebliche "
                     + "Versorgungskasse e. V. sowie  der Arbeitgeber das Wahlrecht nicht selbst ausüben. Die Bevollmächtigung teilt der "
                     + "MUSTERMANN überbetriebliche Versorgungskasse e. V. im persönlichen Leistungsplan den Arbeitnehmern mit. Den Leistungsplan "
                     + "leitet der Arbeitgeber an den jeweiligen Arbeitnehmer weiter.";
                }


                // Bestätigung des Arbeitgebers
                footList[3 + psvLines][0] = "Die Firma bestätigt, dass die zu versichernde/n Person/en z.Z. ihren Dienst voll versieht/versehen.\n" +
                                              "\nDie Ansprüche des Arbeitnehmers gegenüber der Unterstützungskasse beschränken sich auf die  " +
                                              "Leistungen aus der zugeordneten Rückdeckungsversicherung.\n" +
                                              "\nSoweit vertraglich oder gesetzlich höhere Ansprüche bestehen, richten sich diese unmittelbar "+
                                              "gegen den Arbeitgeber (§ 1 Abs.1 Satz 3 BetrAVG).\n" +
                                              "\nDer Firma und den Versorgungsberechtigten ist bekannt, dass die MUSTERMANN überbetriebliche "+
                                              "Versorgungskasse e.V. (MVK) zur Durchführung dieser Versorgungen personenbezogene Daten "+
                                              "derjenigen versicherten Personen der Firma verarbeiten wird, die in die MVK aufgenommen werden. "+
                                              "Die Firma wird die zu versichernden Personen hierüber entsprechend informieren und die "+
                                              "Einwilligungen dieser Personen zur Datenverarbeitung nach der Maßgabe der nachstehenden "+
                                              "Schweigepflichtentbindungserklärung und der Dienstleisterliste (Formular Y421_201302) vorhalten.";


                // Datumsangaben
                footList[6 + psvLines][0] = "Ort, Datum";
                // The first signature block puts its labels at offset 6 and its underscore lines
                // at offset 10, in columns 0 and 3; the consumer-information confirmation repeats
                // this pattern at offsets 12, 14 and 18.
                footList[6 + psvLines][3] = "Firmenstempel und Unterschrift Arbeitgeber";

                footList[10 + psvLines][0] = "______________________________";
                footList[10 + psvLines][3] = "______________________________";

                footList[12 + psvLines][0] = "Der Arbeitgeber bestätigt die Verbraucherinformationen gemäß der Informationspflichten nach §7 des Versicherungsvertragsgesetzes (VVG) vollständig erhalten zu haben.";
                footList[14 + psvLines][0] = "Ort, Datum";

                footList[18 + psvLines][0] = "______________________________";
                footList[18 + psvLines][3] = "______________________________";
                // This cell belongs to the second label row (offset 14); assigning it after offset
                // 18 changes nothing because every assignment writes a distinct cell.
                footList[14 + psvLines][3] = "Firmenstempel und Unterschrift Arbeitgeber";

                // Offset 20 is the last written row; the remaining rows up to 23 plus psvLines
                // stay empty.
                footList[20 + psvLines][0] = "Für die Antragstellung ist zusätzlich das Formular Y421 (vom Arbeitgeber unterzeichnet) einzureichen!";

                return footList;
            }
        }

        #endregion
        #region Formatierung

        /// <summary>
        /// Formats are declared against the original header rows of ExcelKopf and adapted to the
        /// removed rows at the end, so their row numbers must match the rows that getter writes
        /// before removal.
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosKopf()
        {
            List<BT_ZellInfo> foInList = new List<BT_ZellInfo>();

            // Larger bold title cell in row 0.
            BT_ZellInfo baInfo = new BT_ZellInfo(0, 0);
            baInfo.FettDruck = true;
            baInfo.Hoehe = 18;
            baInfo.Schriftgroesse = 14;
            foInList.Add(baInfo);

            // Company name value cell in row 3, column 2.
            baInfo = new BT_ZellInfo(3, 2);
            baInfo.ZellenVerbinden = Tuple.Create(0, 8);
            baInfo.Farbe = BT_Sammlung.BLAU;
            foInList.Add(baInfo);


            // Bold labels for company, membership number and the three branch labels; the fourth
            // branch label in row 7, column 9 is made bold separately below without this group's
            // ZellenVerbinden setting.
            BT_GruppeInfo hbGruppe = new BT_GruppeInfo();
            hbGruppe.ZelleHinzufuegen(3, 0);
            hbGruppe.ZelleHinzufuegen(5, 0);
            hbGruppe.ZelleHinzufuegen(7, 0);
            hbGruppe.ZelleHinzufuegen(7, 3);
            hbGruppe.ZelleHinzufuegen(7, 6);
            hbGruppe.ZellenVerbinden = Tuple.Create(0, 1);
            hbGruppe.FettDruck = true;
            foInList.AddRange(hbGruppe.ListeZellInfos);


            baInfo = new BT_ZellInfo(5, 6);
            baInfo.FettDruck = true;
            foInList.Add(baInfo);

            baInfo = new BT_ZellInfo(7, 9);
            baInfo.FettDruck = true;
            foInList.Add(baInfo);


            // BLAU colour on the value cells of rows 5 and 7, at the same columns ExcelKopf fills,
            // including the payment method in row 5, column 7.
            hbGruppe = new BT_GruppeInfo();
            hbGruppe.ZelleHinzufuegen(5, 2);
            hbGruppe.ZelleHinzufuegen(5, 7);

            hbGruppe.ZelleHinzufuegen(7, 2);
            hbGruppe.ZelleHinzufuegen(7, 5);
            hbGruppe.ZelleHinzufuegen(7, 8);
            hbGruppe.ZelleHinzufuegen(7, 10);

            hbGruppe.Farbe = BT_Sammlung.BLAU;
            foInList.AddRange(hbGruppe.ListeZellInfos);


            hbGruppe = new BT_GruppeInfo();
            // Labels of parameter rows 10 to 20 and employer-law rows 22 and 23; spacer row 21
            // gets no format.
            for (int i = 10; i <= 20; i++)
            {
                hbGruppe.ZelleHinzufuegen(i, 0);
            }
            hbGruppe.ZelleHinzufuegen(22, 0);
            hbGruppe.ZelleHinzufuegen(23, 0);
            hbGruppe.ZellenVerbinden = Tuple.Create(0, 3);
            hbGruppe.FettDruck = true;
            foInList.AddRange(hbGruppe.ListeZellInfos);


            hbGruppe = new BT_GruppeInfo();
            // The same rows again for the value cells in column 4.
            for (int i = 10; i <= 20; i++)
            {
                hbGruppe.ZelleHinzufuegen(i, 4);
            }
            hbGruppe.ZelleHinzufuegen(22, 4);
            hbGruppe.ZelleHinzufuegen(23, 4);
            hbGruppe.Farbe = BT_Sammlung.BLAU;
            hbGruppe.AusreichendeBreite = 10;
            foInList.AddRange(hbGruppe.ListeZellInfos);


            // Formats are laid out for the full 26-row header; each removed row drops its cells
            // and moves every later cell up by one. Flags are checked in descending original order,
            // so earlier rows are still at their original positions when they are handled.
            for (int i = MAX_ANZAHL_ZEILEN_KOPF - 1; i >= 0; i--)
            {
                if (zeileKopfEntfernt[i])
                {
                    foInList.RemoveAll(x => x.PositionX == i);
                    // Example: with rows 12 and 13 removed, the value format at original row 20
                    // moves up once at i=13 and once at i=12, ending at row 18, which matches the
                    // shortened header.
                    foInList.Where(x => x.PositionX > i).ToList().ForEach(x => x.hochSchieben(1));
                }
            }


            return foInList;
        }

        /// <summary>
        /// The heading row sits directly after the shortened header: at row 26 when nothing was
        /// removed, and at row 24 when two rows were removed.
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosUeberschriften()
        {
            List<BT_ZellInfo> foInList = new List<BT_ZellInfo>();

            BT_GruppeInfo hbGruppe = new BT_GruppeInfo();
            for (int i = 0; i < AnzahlSpalten; i++)
            {
                hbGruppe.ZelleHinzufuegen(anzahlZeilenKopf, i);
            }
            hbGruppe.Zeilenumbruch = true;
            hbGruppe.AusreichendeBreite = 10;
            hbGruppe.FettDruck = true;
            foInList.AddRange(hbGruppe.ListeZellInfos);

            return foInList;
        }


        /// <summary>
        /// Result row j (0-based over daten) is placed at anzahlZeilenKopf + 1 + j, below the
        /// heading row; e.g. with a 24-row header the first data row is 25.
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosErgebnisse()
        {
            List<BT_ZellInfo> foInList = new List<BT_ZellInfo>();

            BT_GruppeInfo hbGruppe = new BT_GruppeInfo();
            for (int j = 0; j < daten.Length; j++)
            {
                for (int i = 0; i < AnzahlSpalten; i++)
                {
                    hbGruppe.ZelleHinzufuegen(anzahlZeilenKopf + 1 + j, i);
                }
            }
            hbGruppe.Farbe = BT_Sammlung.BLAU;
            foInList.AddRange(hbGruppe.ListeZellInfos);
            return foInList;
        }

        /// <summary>
        /// Footer formats use the same row offsets as ExcelFuss; if the conditions or offsets there
        /// change, these must change too or the formats land on the wrong rows.
        /// </summary>
        protected override List<BT_ZellInfo> FormatInfosFuss()
        {
            List<BT_ZellInfo> foInList = new List<BT_ZellInfo>();
            
            //entsprechend 'psv', 'psvLines' und 'liste' in ExcelFuss
            bool psv = false;
            int psvLines = 0;
            BT_Berufstaetigkeit berufstaetigkeit = vp.Berufstaetigkeit;
            bool liste = hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.UKVBPlus) && (produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung || produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Mischfinanziert);
            
            if (berufstaetigkeit != null)
            {
                if( berufstaetigkeit.StellungImBetrieb.HasValue &&
                    berufstaetigkeit.StellungImBetrieb.Value != BT_ST_StellungImBetrieb.Angestellter &&
                    (((   berufstaetigkeit.StellungImBetrieb.Value == BT_ST_StellungImBetrieb.FamilienangehoerigerDesAltinhabersOhneAV_3) &&
                      berufstaetigkeit.PsvPflichtig != true)
                     ||
                    ((      berufstaetigkeit.StellungImBetrieb.Value == BT_ST_StellungImBetrieb.BeherrschenderGesellschafterGeschaeftsfuehrerMitAV_2) &&
                    berufstaetigkeit.PsvPflichtig != true)))
                {
                    psv = true;
                }
            }
            if (psv)
            {
                // Here psvLines is raised inside the branch that adds the format, but after both
                // blocks it has the same value of 0, 2 or 4 as in ExcelFuss.
                psvLines += 2;

                // Tall, wrapped cell for the PSV note in row 1.
                BT_ZellInfo zInfo = new BT_ZellInfo(1, 0);
                zInfo.ZellenVerbinden = Tuple.Create(0, 14);
                zInfo.Hoehe = 108;
                zInfo.Zeilenumbruch = true;
                foInList.Add(zInfo);
            }
            if (liste)
            {
                psvLines += 2;

                // Same row as the index-participation text: row 1 when it is the only note, row 3
                // after the PSV note.
                BT_ZellInfo zInfo = new BT_ZellInfo(psvLines - 1, 0);
                zInfo.ZellenVerbinden = Tuple.Create(0, 15);
                zInfo.Hoehe = 43;
                zInfo.Zeilenumbruch = true;
                foInList.Add(zInfo);
            }


            // Employer confirmation text at offset 3, the tallest wrapped cell because that text
            // is the longest.
            BT_ZellInfo bsInfo = new BT_ZellInfo(3 + psvLines, 0);
            bsInfo.ZellenVerbinden = Tuple.Create(0, 14);
            bsInfo.Hoehe = 154;
            bsInfo.Zeilenumbruch = true;
            foInList.Add(bsInfo);


            // Bold on the consumer-information sentence (offset 12) and the final form note
            // (offset 20); offsets 10 and 18 are the underscore signature lines.
            bsInfo = new BT_ZellInfo(12 + psvLines, 0);
            bsInfo.AusreichendeBreite = 10;
            bsInfo.FettDruck = true;
            foInList.Add(bsInfo);

            bsInfo = new BT_ZellInfo(20 + psvLines, 0);
            bsInfo.AusreichendeBreite = 10;
            bsInfo.FettDruck = true;
            foInList.Add(bsInfo);

            bsInfo = new BT_ZellInfo(10 + psvLines, 0);
            bsInfo.AusreichendeBreite = 10;
            foInList.Add(bsInfo);

            bsInfo = new BT_ZellInfo(18 + psvLines, 0);
            bsInfo.AusreichendeBreite = 10;
            foInList.Add(bsInfo);
            
            return foInList;
        }

        #endregion
        #region Datenwerte

        /// <summary>
        /// Heading for a column index; the returned text also serves as the key GetWert switches
        /// on, and indices above 16 give null.
        /// </summary>
        protected override string Ueberschrift(int index)
        {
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
                case 13:
                    // The heading depends on the runtime type of hv; any other type yields an
                    // empty heading, which GetWert sends to its default case and so returns null.
                    if (hv is BT_Rente || hv is BT_ArbeitskraftAbsicherung)
                    {
                        return "garantierte Jahresrente in EUR";
                    }
                    else if (hv is BT_KapitalbildendeVersicherung || hv is BT_TodesfallAbsicherung)
                    {
                        return "Versicherungssumme in EUR";
                    }
                    else
                    {
                        return string.Empty;
                    }
                case 14: return "Nachname, Titel 2.VP";
                case 15: return "Vorname 2.VP";
                case 16: return "Geburtsdatum 2.VP";
                default: return null;
            }
        }

        /// <summary>
        /// Receives a heading produced by Ueberschrift; unknown or empty headings fall to the
        /// default case and return null.
        /// </summary>
        protected override string GetWert(string spaltenname)
        {
            switch (spaltenname)
            {
                case "Pos.": return BT_Sammlung.GetLaufendeNummer(Antrag);
                case "Nachname, Titel 1.VP":
                    // Example: Name "X" with Titel "Dr." gives "X, Dr."; with no title only the
                    // name is returned.
                    if (vp.Titel != null)
                    {
                        return vp.Name + ", " + vp.Titel;
                    }
                    else
                    {
                        return vp.Name;
                    }
                case "Vorname 1.VP": return vp.Vorname;
                case "Straße, Hausnr.":
                    // Only the first address is used; with no address, street, postcode and town
                    // all return empty strings.
                    if (vp.Anschrift.Count > 0)
                    {
                        return vp.Anschrift.First().Strasse + " " + vp.Anschrift.First().Hausnummer;
                    }
                    else
                    {
                        return string.Empty;
                    }
                case "PLZ":
                    if (vp.Anschrift.Count > 0)
                    {
                        return vp.Anschrift.First().Postleitzahl;
                    }
                    else
                    {
                        return string.Empty;
                    }
                case "Wohnort":
                    if (vp.Anschrift.Count > 0)
                    {
                        return vp.Anschrift.First().Ort;
                    }
                    else
                    {
                        return string.Empty;
                    }
                case "Geburtsdatum 1.VP": return vp.Geburtsdatum_Datum;
                case "m / w": return BT_Sammlung.GetGeschlecht(vp);


                case "Entgeltumwandlung: Monat der ersten Umwandlung":
                    // The first conversion month is filled only for salary-conversion or
                    // mixed-financed plans; other plans leave the column empty.
                    if (produkt.IstEntgeltumwandlungBav() || produkt.IstMischfinanzierteBav())
                    {
                        return BT_Sammlung.GetBeginnEntgeltumwandlung(produkt);
                    }
                    else
                    {
                        return string.Empty;
                    }


                case "Gesamtbeitrag gem. Zahlweise in EUR":
                    // Uses the first premium of the total-premium kind; a missing premium or
                    // amount gives an empty string. N2 formats with two decimals and group
                    // separators of the current culture, e.g. 1234.5 as 1,234.50 or 1.234,50.
                    BT_Beitrag beitrag = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                    if (beitrag != null)
                    {
                        if (beitrag.Betrag != null)
                        {
                            return beitrag.Betrag.Value.ToString("N2");
                        }
                    }
                    return string.Empty;

                case "Versicherungsbeginn": return hv.Beginn_DateTime.Value.ToShortDateString();
                case "Beruf (Tätigkeit)": return vp.Berufstaetigkeit != null ? vp.Berufstaetigkeit.Beruf : string.Empty;
                case "Rentenbeginn": return BT_Sammlung.GetRentenbeginn(hv);
                case "garantierte Jahresrente in EUR": return BT_Sammlung.GetGarantierteRenteJaehrlich(produkt);
                case "Versicherungssumme in EUR": return BT_Sammlung.GetVersicherungssumme(produkt);
                // The second-person columns return null rather than an empty string when mvp is
                // null, and they add the title the same way as for the first person.
                case "Nachname, Titel 2.VP": return mvp != null ? (mvp.Titel != null ? mvp.Name + ", " + mvp.Titel : mvp.Name) : null;
                case "Vorname 2.VP": return mvp != null ? mvp.Vorname : null;
                case "Geburtsdatum 2.VP": return mvp != null ? mvp.Geburtsdatum_Datum : null;
                default: return null;
            }
        }

        #endregion

    }

}
