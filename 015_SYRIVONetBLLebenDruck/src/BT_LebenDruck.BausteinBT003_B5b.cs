/*
 * Picks, for one product, the pair of report sheets that sets surpluses against guaranteed values,
 * and appends that pair to the shared lists m_variantenListe and m_inhaltsverzeichnis. The main
 * insurance of the product decides the branch, and the checks run in a fixed order: DAX rente,
 * fund-linked (with or without Vorteilsrente), Vorteilsrente, Konzept tariff, tariff ending 5,
 * InvestBonus, and otherwise a default pair. Each pair is a header sheet with scenario rates and a
 * text variable, followed by a table sheet with one row per year of death or survivor values under
 * three or four interest scenarios; the header is set as the table's TabellenKopf. The row range
 * runs from year 0 or 1, depending on a broken insurance year, up to the end of the death-benefit
 * course minus the Abrufphase years. Some branches then append a further Baustein, BT000_Y2 or
 * BT000_Y2a, after the pair.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Diese Klasse ist für die Erstellung der Texte für die Blätter, Grafikdaten und Variablen zuständig
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {  
        #region Abschnitt 3

        #region Variante B5_b

        /// <summary>
        /// Anhängen des Unterbausteines BT003_B5b
        /// Überschüsse und garantierte Werte
        /// </summary>
        /// <param name="_prod">Das Produkt, aus dem der Text erzeugt werden soll.</param>
        private void AnhaengenBaustein_BT003_B5b(BT_Produkt _prod)
        {
            // Both reset calls run before any of the value helpers below is called for this
            // product.
            ResetUeberschuesse(_prod);
            ResetUeberschuesseZuzahlung(_prod);
            // Every branch decision, the broken-year check and the Abrufphase count use this main
            // insurance, while the value helpers are given the whole product.
            BT_Elementarprodukt elem = _prod.GetHauptVersicherung();
            // The ending is nullable. A null ending never equals 5, so such tariffs skip the
            // ending-5 branch and fall through to the InvestBonus check.
            int? endung = TarifEndung(elem, 1);
            StringBuilder zins1 = new StringBuilder();
            // Formats the Ansammlungszins with two decimals using the current culture, or uses the
            // placeholder text when no value is given. For example, 2.5 becomes "2.50" under an
            // English culture.
            if (Ansammlungszins() != null)
                zins1.Append(Ansammlungszins().Value.ToString("N2"));
            else
                zins1.Append("<nicht gegeben>");
            StringBuilder zins2 = new StringBuilder();
            // Same formatting as above, applied to the value from AnsammlungszinsTeildyn.
            if (AnsammlungszinsTeildyn() != null)
                zins2.Append(AnsammlungszinsTeildyn().Value.ToString("N2"));
            else
                zins2.Append("<nicht gegeben>");
            

            // These three locals are reused in whichever branch runs: druckInfo first holds the
            // header sheet, is copied into tabKopf, and is then replaced by the table sheet, while
            // daten holds the current variable or row list.
            BT_DruckInfo druckInfo = null;
            List<BT_DruckVarWert> daten = null;
            BT_DruckInfo tabKopf = null;
            // The value also serves as the first loop index, so with a broken year the table
            // starts at row Zeile0 and otherwise at Zeile1.
            int istGebrVJahr = 1; // 1 wenn kein gebrochenes VJahr, sonst 0   
            if (elem.HatGebrochenesVersJahr())
                istGebrVJahr = 0;
            // This is the end of the death-benefit course. Every table loop below runs i from
            // istGebrVJahr up to, but not including, endeZeile.
            int endeTodesfallVerlauf = VerlaufswerteTodesfall(_prod);
            // The Abrufphase years are cut off the end, and a null count counts as 0. Example: a
            // course end of 30 and an Abrufphase of 5 give endeZeile 25, so without a broken year
            // rows 1 to 24 are built (24 rows). If endeZeile is not above the start index, the
            // loop runs zero times and the table sheet is added with an empty row list.
            int endeZeile = endeTodesfallVerlauf - (elem.GetAbrufphaseJahre() ?? 0);
            // DAX rente is tested first, so a DAX product never reaches the fund-linked,
            // Vorteilsrente or tariff-ending branches, even where those checks would also hold.
            if (elem.IstDaxRente())
            {
                // DAXVorteilsRenten
                // Texte für Baustein 3_B5b.14

                    // BT003_B5b.14_a: Daten für Blatt 3_B5b.14a
                    druckInfo = new BT_DruckInfo("3_B5b.14a");
                    // Each header/table pair in this method uses two consecutive
                    // VariantenNrInReport values, here 4078 for the header and 4079 for the table.
                    druckInfo.VariantenNrInReport = 4078;
                    // Proz_Z1 to Proz_Z4 carry the fund-share percentage for four scenarios, in
                    // the order Mitte, Min, 4_4 and 5_5. BT003_Z17 is the text variable that every
                    // header in this method carries.
                    daten = new List<BT_DruckVarWert>() {
                 	    new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioMinZins)),
                        new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4)),
                        new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario5_5)),
                        new BT_DruckVarWert("BT003_Z17", LiefereTextVariableBT003_Z17(_prod))
                       };
                    // The Index variable takes the value of the selected entry of the index info
                    // built from the main insurance. It is appended after the five fixed
                    // variables.
                    if (elem.IstDaxRente())
                    {
                        var iindex = BT_IndexInfo.Create(elem);
                        daten.Add(new BT_DruckVarWert("Index", iindex.AuswahlEintrag().Wert));
                    }
                    
                    // The header list is attached only once the Index entry is in it, so the
                    // header carries six variables in this branch.
                    druckInfo.VariablenListe = daten;
                    // The assignment inside Add stores one contents entry both on the sheet and in
                    // m_inhaltsverzeichnis, and EintragAnzeigen false keeps that entry from being
                    // displayed. The header is added to m_variantenListe before its table sheet,
                    // so the two are adjacent in the list.
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis{ EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);

                    // Baustein 3_B5b_14_b: Datensätze für Tabelle von Blatt 3_B5b_14a (BT003_B5b.14_a)
                    tabKopf = druckInfo;
                    // This is the table sheet for the header just saved in tabKopf; its rows are
                    // filled by the loop below.
                    druckInfo = new BT_DruckInfo("3_B5b.14b");  
                    druckInfo.VariantenNrInReport = 4079;
                    // Every table sheet in this method gets spacing Grosz5 and ZusatzInfo
                    // Tabellenzeilen, which goes with its VariablenListe holding one nested entry
                    // per row rather than single values.
                    druckInfo.Abstand = BT_BausteinAbstand.Grosz5;
                    druckInfo.ZusatzInfo = BT_BausteinZusatzInfo.Tabellenzeilen;
                    druckInfo.VariablenListe = new List<BT_DruckVarWert>(); // wird unten dynamisch befüllt

                    // Tabellenzeilen füllen
                    for (int i = istGebrVJahr; i < endeZeile; i++)
                    {
                        // Each row holds the date found for the total death benefit (type 12) in
                        // the Mitte scenario, the guaranteed death benefit for year i, and
                        // GesamteTodLeistungVorher for four scenarios in the same order as Proz_Z1
                        // to Proz_Z4.
                        daten = new List<BT_DruckVarWert> {
                        new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("TodGar", GarantierteTodLeistung(_prod, i)),
                        new BT_DruckVarWert("WertGes_Z1", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMitteZins, i)),
                        new BT_DruckVarWert("WertGes_Z2", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMinZins, i)),
                        new BT_DruckVarWert("WertGes_Z3", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.Szenario4_4, i)),
                        new BT_DruckVarWert("WertGes_Z4", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.Szenario5_5, i))
                    };
                        // Each row is stored as one variable whose value is the row list and whose
                        // name carries the year index; for example, i = 3 gives Zeile3. Names are
                        // not renumbered, so without a broken year there is no Zeile0.
                        druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daten));
                    }
                    // Links the table sheet to the header sheet kept in tabKopf. This is set after
                    // all rows are added.
                    druckInfo.TabellenKopf = tabKopf;
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);
                // Returning here keeps a DAX product from getting a second pair from a later
                // branch; this path appends no further Baustein.
                return;
            }
            
            // Fund-linked tariffs end in one of two pairs: 10a/10b for a Vorteilsrente, otherwise
            // 1a/1b. Both use the DAX variable set without Index.
            if (elem.IstFondsgebunden())
            {
                if (elem.IstVorteilsRente())
                {
                    // Baustein 3_B5b_10_a nach Blatt 3_A3_3_a vorTV_2f + Inhaltsverzeichnis
                    druckInfo = new BT_DruckInfo("3_B5b.10a");
                    // The fund-linked Vorteilsrente pair uses variant numbers 4070 and 4071.
                    druckInfo.VariantenNrInReport = 4070;
                    // The header variables are the same as the DAX header's: four fund-share
                    // rates, including Szenario5_5, plus BT003_Z17.
                    daten = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioMinZins)),
                        new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4)),
                        new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario5_5)),
                        new BT_DruckVarWert("BT003_Z17", LiefereTextVariableBT003_Z17(_prod))
                    };
                    druckInfo.VariablenListe = daten;
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);

                    // Baustein 3_B5b_10_b: Datensätze für Tabelle von Blatt 3_B5b_10a (BT003_B5b.10_a)
                    tabKopf = druckInfo;
                    // Table sheet 10b gets the same spacing and table-row marker as every other
                    // table sheet here.
                    druckInfo = new BT_DruckInfo("3_B5b.10b");  
                    druckInfo.VariantenNrInReport = 4071;
                    druckInfo.Abstand = BT_BausteinAbstand.Grosz5;
                    druckInfo.ZusatzInfo = BT_BausteinZusatzInfo.Tabellenzeilen;
                    druckInfo.VariablenListe = new List<BT_DruckVarWert>(); // wird unten dynamisch befüllt

                    // Tabellenzeilen füllen
                    for (int i = istGebrVJahr; i < endeZeile; i++)
                    {
                        // Row content and names (WertGes_Z1 to WertGes_Z4) match the DAX table,
                        // including the date lookup on the total death benefit in the Mitte
                        // scenario.
                        daten = new List<BT_DruckVarWert> {
                        new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("TodGar", GarantierteTodLeistung(_prod, i)),
                        new BT_DruckVarWert("WertGes_Z1", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMitteZins, i)),
                        new BT_DruckVarWert("WertGes_Z2", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMinZins, i)),
                        new BT_DruckVarWert("WertGes_Z3", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.Szenario4_4, i)),
                        new BT_DruckVarWert("WertGes_Z4", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.Szenario5_5, i))
                    };
                        // As in every table, the row name keeps the loop index, so the first row
                        // is Zeile0 or Zeile1 depending on istGebrVJahr.
                        druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daten));
                    }
                    // The header link is set only after the loop, once the row list is complete.
                    druckInfo.TabellenKopf = tabKopf;
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);
                    // This return keeps fund-linked Vorteilsrente products out of the generic
                    // fund-linked pair 1a/1b below.
                    return;
                }
                // Baustein 3_B5b_1_a nach Blatt 3_A3_1_a vorTV_2f + Inhaltsverzeichnis
                druckInfo = new BT_DruckInfo("3_B5b.1a");
                druckInfo.VariantenNrInReport = 475;
                // The variables are the same four-scenario fund-share set as the 10a header.
                daten = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioMinZins)),
                        new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4)),
                        new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario5_5)),
                        new BT_DruckVarWert("BT003_Z17", LiefereTextVariableBT003_Z17(_prod))
                    };
                druckInfo.VariablenListe = daten;
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);

                // Baustein 3_B5b_1_b: Datensätze für Tabelle von Blatt 3_B5b_1a (BT003_B5b.1_a)
                tabKopf = druckInfo;
                // Table sheet 1b takes its header from tabKopf once its rows are filled.
                druckInfo = new BT_DruckInfo("3_B5b.1b");
                druckInfo.VariantenNrInReport = 476;
                druckInfo.Abstand = BT_BausteinAbstand.Grosz5;
                druckInfo.ZusatzInfo = BT_BausteinZusatzInfo.Tabellenzeilen;
                druckInfo.VariablenListe = new List<BT_DruckVarWert>(); // wird unten dynamisch befüllt

                // Tabellenzeilen füllen
                for (int i = istGebrVJahr; i < endeZeile; i++)
                {
                    // The rows use the same four-scenario death-benefit layout as the 10b table.
                    daten = new List<BT_DruckVarWert> {
                        new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("TodGar", GarantierteTodLeistung(_prod, i)),
                        new BT_DruckVarWert("WertGes_Z1", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMitteZins, i)),
                        new BT_DruckVarWert("WertGes_Z2", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMinZins, i)),
                        new BT_DruckVarWert("WertGes_Z3", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.Szenario4_4, i)),
                        new BT_DruckVarWert("WertGes_Z4", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.Szenario5_5, i))
                    };
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daten));
                }
                // The header link is set after all rows are added, as in every branch.
                druckInfo.TabellenKopf = tabKopf;
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);
                // This return ends fund-linked handling, so a fund-linked product is never tested
                // for Konzept tariff, ending 5 or InvestBonus.
                return;
            }

            // For a non-fund-linked Vorteilsrente, the InvestBonus flag chooses between 11a/11b
            // and 12a/12b. Both paths append BT000_Y2a and then reach one shared return.
            if (elem.IstVorteilsRente())
            {
                // With InvestBonus the header carries both GesamtzinssatzVorRB and the fund-share
                // rate, each for the three scenarios Mitte, Min and 4_4. Szenario5_5 is not used
                // from here on.
                if (elem.HatInvestBonus())
                {
                    // Baustein 3_B5b_11_a nach Blatt 3_B5b.x + InvestBonus vorTV_2f + Inhaltsverzeichnis
                    druckInfo = new BT_DruckInfo("3_B5b.11a");
                    druckInfo.VariantenNrInReport = 4072;
                    // GesZins_Z1 to GesZins_Z3 and FondsZins_Z1 to FondsZins_Z3 follow the same
                    // scenario order, and BT003_Z17 comes last.
                    daten = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.SzenarioMinZins)),
                        new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario4_4)),
                        new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioMinZins)),
                        new BT_DruckVarWert("FondsZins_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4)),
                        new BT_DruckVarWert("BT003_Z17", LiefereTextVariableBT003_Z17(_prod))
                    };
                    // The header is added to both lists before the table sheet is created.
                    druckInfo.VariablenListe = daten;
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);

                    // Baustein 3_B5b_11_b: Datensätze für Tabelle von Blatt 3_B5b_11a (BT003_B5b.11_a)
                    tabKopf = druckInfo;
                    // Table sheet 11b uses variant number 4073, one above its header.
                    druckInfo = new BT_DruckInfo("3_B5b.11b");
                    druckInfo.VariantenNrInReport = 4073;
                    druckInfo.Abstand = BT_BausteinAbstand.Grosz5;
                    druckInfo.ZusatzInfo = BT_BausteinZusatzInfo.Tabellenzeilen;
                    druckInfo.VariablenListe = new List<BT_DruckVarWert>(); // wird unten dynamisch befüllt

                    // Tabellenzeilen füllen
                    for (int i = istGebrVJahr; i < endeZeile; i++)
                    {
                        // Rows are built by adding to a list one at a time. The date here is
                        // searched for the guaranteed death benefit (type 11) without a scenario
                        // argument, unlike the fund-linked and DAX tables, which use the total
                        // benefit in the Mitte scenario.
                        var liste = new List<BT_DruckVarWert>();
                        // Row names in this table are TodGes_Z1 to TodGes_Z3, with three scenarios
                        // only.
                        liste.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11)));
                        liste.Add(new BT_DruckVarWert("TodGar", GarantierteTodLeistung(_prod, i)));
                        liste.Add(new BT_DruckVarWert("TodGes_Z1", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMitteZins, i)));
                        liste.Add(new BT_DruckVarWert("TodGes_Z2", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMinZins, i)));
                        liste.Add(new BT_DruckVarWert("TodGes_Z3", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.Szenario4_4, i)));
                        daten = liste;
                        druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daten));
                    }
                    // The table is linked to header 11a, which is held in tabKopf.
                    druckInfo.TabellenKopf = tabKopf;
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);
                    // Appends Baustein BT000_Y2a only after both sheets of the pair are in the
                    // lists, passing the contents list by reference so that the call can add to
                    // it.
                    this.AnhaengenBausteinBT000_Y2a(_hvProd, ref m_inhaltsverzeichnis);
                }
                else
                {
                    // Baustein 3_B5b_12_a nach Blatt 3_B5b.x vorTV_2f + Inhaltsverzeichnis
                    druckInfo = new BT_DruckInfo("3_B5b.12a");
                    // Without InvestBonus the header drops the FondsZins rates and keeps only
                    // GesZins for three scenarios plus BT003_Z17, under variant numbers 4074 and
                    // 4075.
                    druckInfo.VariantenNrInReport = 4074;
                    daten = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.SzenarioMinZins)),
                        new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario4_4)),
                        new BT_DruckVarWert("BT003_Z17", LiefereTextVariableBT003_Z17(_prod))
                    };
                    druckInfo.VariablenListe = daten;
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);

                    // Baustein 3_B5b_12_b: Datensätze für Tabelle von Blatt 3_B5b_12_a (BT003_B5b.12_a)
                    tabKopf = druckInfo;
                    // Table sheet 12b is set up the same way as the 11b table.
                    druckInfo = new BT_DruckInfo("3_B5b.12b");
                    druckInfo.VariantenNrInReport = 4075;
                    druckInfo.Abstand = BT_BausteinAbstand.Grosz5;
                    druckInfo.ZusatzInfo = BT_BausteinZusatzInfo.Tabellenzeilen;
                    druckInfo.VariablenListe = new List<BT_DruckVarWert>(); // wird unten dynamisch befüllt

                    // Tabellenzeilen füllen
                    for (int i = istGebrVJahr; i < endeZeile; i++)
                    {
                        // The rows match the 11b table: the date for the guaranteed death benefit,
                        // the guaranteed value, and three scenario totals.
                        var liste = new List<BT_DruckVarWert>();
                        liste.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11)));
                        liste.Add(new BT_DruckVarWert("TodGar", GarantierteTodLeistung(_prod, i)));
                        liste.Add(new BT_DruckVarWert("TodGes_Z1", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMitteZins, i)));
                        liste.Add(new BT_DruckVarWert("TodGes_Z2", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMinZins, i)));
                        liste.Add(new BT_DruckVarWert("TodGes_Z3", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.Szenario4_4, i)));
                        daten = liste;
                        druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daten));
                    }
                    druckInfo.TabellenKopf = tabKopf;
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);
                    // Like the InvestBonus path, this path appends BT000_Y2a after its pair.
                    this.AnhaengenBausteinBT000_Y2a(_hvProd, ref m_inhaltsverzeichnis);
                }
                // This is the single return for both Vorteilsrente paths, so neither falls through
                // to the Konzept or tariff-ending checks.
                return;
            }

            // For Konzept tariffs the header holds only the fund-share rates for three scenarios
            // plus BT003_Z17, and no further Baustein is appended.
            if (elem.IstKonzeptTarif())
            {
                // Baustein 3_B5b_6_a nach Blatt 3_B5b.x + InvestBonus vorTV_2f + Inhaltsverzeichnis
                druckInfo = new BT_DruckInfo("3_B5b.6a");
                // Pair 6a/6b uses variant numbers 485 and 486.
                druckInfo.VariantenNrInReport = 485;
                daten = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioMinZins)),
                        new BT_DruckVarWert("FondsZins_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4)),
                        new BT_DruckVarWert("BT003_Z17", LiefereTextVariableBT003_Z17(_prod))
                    };
                druckInfo.VariablenListe = daten;
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);

                // Baustein 3_B5b_6_b: Datensätze für Tabelle von Blatt 3_B5b_6a (BT003_B5b.6_a)
                tabKopf = druckInfo;
                druckInfo = new BT_DruckInfo("3_B5b.6b");
                druckInfo.VariantenNrInReport = 486;
                druckInfo.Abstand = BT_BausteinAbstand.Grosz5;
                druckInfo.ZusatzInfo = BT_BausteinZusatzInfo.Tabellenzeilen;
                druckInfo.VariablenListe = new List<BT_DruckVarWert>(); // wird unten dynamisch befüllt

                // Tabellenzeilen füllen
                for (int i = istGebrVJahr; i < endeZeile; i++)
                {
                    // The rows use TodGes names with three scenarios, and the date lookup again
                    // uses the total death benefit in the Mitte scenario.
                    daten = new List<BT_DruckVarWert> {
                        new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("TodGar", GarantierteTodLeistung(_prod, i)),
                        new BT_DruckVarWert("TodGes_Z1", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMitteZins, i)),
                        new BT_DruckVarWert("TodGes_Z2", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMinZins, i)),
                        new BT_DruckVarWert("TodGes_Z3", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.Szenario4_4, i))
                    };
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daten));
                }
                // Table 6b is linked to header 6a before both are complete in the lists.
                druckInfo.TabellenKopf = tabKopf;
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);
                // This return keeps Konzept tariffs out of the ending-5 and InvestBonus branches.
                return;
            }

            // Tarife mit Tarifendung 5
            if (endung == 5)
            {
                // Baustein 3_B5b_7_a nach Blatt 3_B5b.x + InvestBonus vorTV_2f + Inhaltsverzeichnis
                if (elem.HatInvestBonus())
                {
                    // Ending-5 tariffs with InvestBonus get pair 7a/7b (487/488). The header has
                    // the same GesZins and FondsZins set as the InvestBonus Vorteilsrente header.
                    druckInfo = new BT_DruckInfo("3_B5b.7a");
                    druckInfo.VariantenNrInReport = 487;
                    // The variables are three GesamtzinssatzVorRB values, three fund-share rates
                    // and BT003_Z17.
                    daten = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.SzenarioMinZins)),
                        new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario4_4)),
                        new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioMinZins)),
                        new BT_DruckVarWert("FondsZins_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4)),
                        new BT_DruckVarWert("BT003_Z17", LiefereTextVariableBT003_Z17(_prod))
                    };
                    druckInfo.VariablenListe = daten;
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);

                    // Baustein 3_B5b_7_b: Datensätze für Tabelle von Blatt 3_B5b_7_a (BT003_B5b.7_a)
                    tabKopf = druckInfo;
                    // Table sheet 7b follows the common table setup.
                    druckInfo = new BT_DruckInfo("3_B5b.7b");
                    druckInfo.VariantenNrInReport = 488;
                    druckInfo.Abstand = BT_BausteinAbstand.Grosz5;
                    druckInfo.ZusatzInfo = BT_BausteinZusatzInfo.Tabellenzeilen;
                    druckInfo.VariablenListe = new List<BT_DruckVarWert>(); // wird unten dynamisch befüllt
                    // Tabellenzeilen füllen
                    for (int i = istGebrVJahr; i < endeZeile; i++)
                    {
                        // Ending-5 rows hold survivor pension values instead of death benefits.
                        // The date is looked up by gross premium (type 1) without a scenario, then
                        // the monthly guaranteed pension and the monthly total pension per
                        // scenario are appended.
                        var liste = new List<BT_DruckVarWert>();
                        liste.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1)));
                        daten = liste;
                        // daten and liste refer to the same list, so these Add calls extend the
                        // row that started with the date.
                        daten.Add(new BT_DruckVarWert("TodGar", HinterbliebenenrenteMonatlichGarantiert(_prod, i)));
                        daten.Add(new BT_DruckVarWert("TodGes_Z1", HinterbliebenenrenteMonatlichGesamt(_prod, BT_ST_Szenario.SzenarioMitteZins, i)));
                        daten.Add(new BT_DruckVarWert("TodGes_Z2", HinterbliebenenrenteMonatlichGesamt(_prod, BT_ST_Szenario.SzenarioMinZins, i)));
                        daten.Add(new BT_DruckVarWert("TodGes_Z3", HinterbliebenenrenteMonatlichGesamt(_prod, BT_ST_Szenario.Szenario4_4, i)));
                        druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daten));
                    }
                    druckInfo.TabellenKopf = tabKopf;
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);
                    // This return keeps ending-5 InvestBonus tariffs from also matching the
                    // general InvestBonus branch below.
                    return;
                }
                else
                {
                    // Baustein 3_B5b_8_a nach Blatt 3_B5b.x vorTV_2f + Inhaltsverzeichnis
                    druckInfo = new BT_DruckInfo("3_B5b.8a");
                    // Ending 5 without InvestBonus gets pair 8a/8b (489/490), with only GesZins
                    // rates and BT003_Z17 in the header.
                    druckInfo.VariantenNrInReport = 489;
                    daten = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.SzenarioMinZins)),
                        new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario4_4)),
                        new BT_DruckVarWert("BT003_Z17", LiefereTextVariableBT003_Z17(_prod))
                    };
                    druckInfo.VariablenListe = daten;
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);

                    // Baustein 3_B5b_8_b: Datensätze für Tabelle von Blatt 3_B5b_8_a (BT003_B5b.8_a)
                    tabKopf = druckInfo;
                    druckInfo = new BT_DruckInfo("3_B5b.8b");
                    druckInfo.VariantenNrInReport = 490;
                    druckInfo.Abstand = BT_BausteinAbstand.Grosz5;
                    druckInfo.ZusatzInfo = BT_BausteinZusatzInfo.Tabellenzeilen;
                    druckInfo.VariablenListe = new List<BT_DruckVarWert>(); // wird unten dynamisch befüllt
                    // Tabellenzeilen füllen
                    for (int i = istGebrVJahr; i < endeZeile; i++)
                    {
                        // The row layout is the same as the 7b table: the gross-premium date and
                        // monthly survivor pensions.
                        var liste = new List<BT_DruckVarWert>();
                        liste.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1)));
                        daten = liste;
                        daten.Add(new BT_DruckVarWert("TodGar", HinterbliebenenrenteMonatlichGarantiert(_prod, i)));
                        daten.Add(new BT_DruckVarWert("TodGes_Z1", HinterbliebenenrenteMonatlichGesamt(_prod, BT_ST_Szenario.SzenarioMitteZins, i)));
                        daten.Add(new BT_DruckVarWert("TodGes_Z2", HinterbliebenenrenteMonatlichGesamt(_prod, BT_ST_Szenario.SzenarioMinZins, i)));
                        daten.Add(new BT_DruckVarWert("TodGes_Z3", HinterbliebenenrenteMonatlichGesamt(_prod, BT_ST_Szenario.Szenario4_4, i)));
                        druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daten));
                    }
                    druckInfo.TabellenKopf = tabKopf;
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);
                    // Both ending-5 paths return without appending BT000_Y2.
                    return;
                }
            }

            // übrige Tarife mit InvestBonus
            if (elem.HatInvestBonus())
            {
                // Baustein 3_B5b_2_a nach Blatt 3_A4.1 vorTV_2f + InvestBonus + Inhaltsverzeichnis
                druckInfo = new BT_DruckInfo("3_B5b.2a");
                // For the remaining tariffs with InvestBonus, the header also carries BT000_Z9,
                // the text from Beitragstext for the main insurance with false as its flag, ahead
                // of the rate variables.
                druckInfo.VariantenNrInReport = 477;
                // After BT000_Z9 come GesZins and FondsZins for three scenarios, then BT003_Z17.
                daten = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("BT000_Z9", Beitragstext(elem, false)),
                        new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.SzenarioMitteZins)),
		                new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.SzenarioMinZins)),
                        new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario4_4)),
                        new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.SzenarioMinZins)),
                        new BT_DruckVarWert("FondsZins_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4)),
                        new BT_DruckVarWert("BT003_Z17", LiefereTextVariableBT003_Z17(_prod))
                    };
                druckInfo.VariablenListe = daten;
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);

                // Baustein 3_B5b_2_b: Datensätze für Tabelle von Blatt 3_B5b_2_a (BT003_B5b.2_a)
                tabKopf = druckInfo;
                druckInfo = new BT_DruckInfo("3_B5b.2b");
                druckInfo.VariantenNrInReport = 478;
                druckInfo.Abstand = BT_BausteinAbstand.Grosz5;
                druckInfo.ZusatzInfo = BT_BausteinZusatzInfo.Tabellenzeilen;
                druckInfo.VariablenListe = new List<BT_DruckVarWert>(); // wird unten dynamisch befüllt
                // Tabellenzeilen füllen
                for (int i = istGebrVJahr; i < endeZeile; i++)
                {
                    // The base row is the same as the three-scenario death-benefit row used for
                    // the Konzept table.
                    daten = new List<BT_DruckVarWert> {
                        new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("TodGar", GarantierteTodLeistung(_prod, i)),
                        new BT_DruckVarWert("TodGes_Z1", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMitteZins, i)),
                        new BT_DruckVarWert("TodGes_Z2", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMinZins, i)),
                        new BT_DruckVarWert("TodGes_Z3", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.Szenario4_4, i))
                    };
                    // A sixth value, Beitrag, is chosen for each row. With a broken insurance year
                    // it comes from SummeDerEinzahlungen for year i; otherwise it comes from
                    // BeitragBruttoGemaessZahlweise for year i.
                    if (elem.HatGebrochenesVersJahr())
                    {
                        daten.Add(new BT_DruckVarWert("Beitrag", SummeDerEinzahlungen(_prod, i)));
                    }
                    else
                    {
                        daten.Add(new BT_DruckVarWert("Beitrag", BeitragBruttoGemaessZahlweise(_prod, i)));
                    }
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daten));
                }
                druckInfo.TabellenKopf = tabKopf;
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);
                // Unlike the Vorteilsrente branches, this branch appends BT000_Y2, not BT000_Y2a,
                // and again only after both sheets are added.
                this.AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
                // This return keeps InvestBonus tariffs from also getting the default pair below.
                return;
            }

            // übrige Tarife ohne InvestBonus
            // Baustein 3_B5b_3_a nach Blatt 3_A4.1 vorTV_2f + Inhaltsverzeichnis
            druckInfo = new BT_DruckInfo("3_B5b.3a");
            // The default pair 3a/3b (479/480) covers every tariff not caught above. Its header
            // holds GesZins for three scenarios plus BT003_Z17.
            druckInfo.VariantenNrInReport = 479;
            // These are the same header variables as the 8a and 12a headers.
            daten = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.SzenarioMinZins)),
                        new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario4_4)),
                        new BT_DruckVarWert("BT003_Z17", LiefereTextVariableBT003_Z17(_prod))
                    };
                druckInfo.VariablenListe = daten;
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
            m_variantenListe.Add(druckInfo);

            // Baustein 3_B5b_3_b: Datensätze für Tabelle von Blatt 3_B5b_3_a (BT003_B5b.3_a)
            tabKopf = druckInfo;
            // Table sheet 3b follows the common table setup and is filled by the loop below.
            druckInfo = new BT_DruckInfo("3_B5b.3b");
            druckInfo.VariantenNrInReport = 480;
            druckInfo.Abstand = BT_BausteinAbstand.Grosz5;
            druckInfo.ZusatzInfo = BT_BausteinZusatzInfo.Tabellenzeilen;
            druckInfo.VariablenListe = new List<BT_DruckVarWert>(); // wird unten dynamisch befüllt
            // Tabellenzeilen füllen
            for (int i = istGebrVJahr; i < endeZeile; i++)
            {
                // The rows have the same three-scenario death-benefit layout as the 6b and 2b
                // tables, without the Beitrag value.
                daten = new List<BT_DruckVarWert> {
                        new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.SzenarioMitteZins)),
                        new BT_DruckVarWert("TodGar", GarantierteTodLeistung(_prod, i)),
                        new BT_DruckVarWert("TodGes_Z1", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMitteZins, i)),
                        new BT_DruckVarWert("TodGes_Z2", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.SzenarioMinZins, i)),
                        new BT_DruckVarWert("TodGes_Z3", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.Szenario4_4, i))
                    };
                // Rows are named by year index, as in every table above.
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, daten));
            }
            // The default table is linked to header 3a.
            druckInfo.TabellenKopf = tabKopf;
            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
            m_variantenListe.Add(druckInfo);
            // The default path ends by appending BT000_Y2, like the InvestBonus branch. It has no
            // return statement because the method ends here.
            this.AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
        }

        #endregion

        #endregion
    }
}
