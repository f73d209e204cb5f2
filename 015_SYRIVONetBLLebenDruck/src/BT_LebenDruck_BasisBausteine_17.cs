/*
 * Builds the print blocks for the supplementary-information pages of a life contract and appends
 * them, in order, to the shared list m_variantenListe. Both methods first set the tariff endings
 * through TarifEndung, first with 2 and then with 1, and zero the surpluses on _hvProd. Only then
 * do they add BT_DruckInfo or BT_DruckInfoErweitert entries, each of which names a block, its
 * variant number in the report, its spacing and often its template file and variables. The first
 * method picks a fixed block series by tariff type, puts a logo block between the blocks and ends
 * with one closing block. The second method builds headers, a worked example, a two-column table
 * of monthly pension dates and amounts, and a saving-phase block. Both rely on state the class
 * holds: _hvProd, _elProdHv, m_variantenListe and Daten.Vermittler.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.VersorgungBasis;

using SYRIVO.Net.BL.LebenDruck;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>   
    /// Klasse handelt die Funktionen für BestandsDrucke zum Leben ab.
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Seite 13-1 (Zusatzinformationen für Paragraph 1 und 2)
        /// </summary>
        public void seiteZusatzInfoParagraph1Und2()
        {
            // Endung bei Var 
            TarifEndung(_elProdHv, 2);
            // Endung bei FOP 
            TarifEndung(_elProdHv, 1);

            // Leistungsplan Kapitalisierungsprodukt springt ins Leere Ausgenommen,
            // muessen Ueberschuesse auf 0 gesetzt werden
            ResetUeberschuesse(_hvProd);
            // Both resets run before any block is built, so every block below reads the product
            // with its surpluses already at zero.
            ResetUeberschuesseZuzahlung(_hvProd);

            // Logos anhaengen
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

            // Texterstellung, verschiedene Abläufe, je nachdem welcher Tarif vorliegt
            BT_DruckInfo druckInfo;
            // The branch order decides the series when flags overlap. IstNbl is tested first, so
            // an NBL product never reaches the Pensionskasse branch. IstKapitalisierungsTarif is
            // tested only after IstPensionskasse, so a Pensionskasse product gets X195 whatever
            // its capitalisation flag.
            if (_hvProd.IstNbl())
            {
                // NBL products split again: capitalisation tariffs get the three-part X198 series
                // with variants 30 to 32, and all others get the four-part X194 series with
                // variants 40 to 43.
                if (_hvProd.IstKapitalisierungsTarif())
                {
                    // Every content block in this method uses the same pattern: no spacing and the
                    // BT_Leben_X.elmevex template. Only the block name and the variant number
                    // change. A logo block goes between two parts of a series but not after the
                    // last part, because the logo after the whole branch covers that.
                    druckInfo = new BT_DruckInfo("X198-1");
                    druckInfo.VariantenNrInReport = 30;
                    druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                    druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                    m_variantenListe.Add(druckInfo);

                    // Logos anhaengen
                    AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

                    druckInfo = new BT_DruckInfo("X198-2");
                    druckInfo.VariantenNrInReport = 31;
                    druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                    druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                    m_variantenListe.Add(druckInfo);

                    // Logos anhaengen
                    AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

                    druckInfo = new BT_DruckInfo("X198-3");
                    druckInfo.VariantenNrInReport = 32;
                    druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                    druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                    m_variantenListe.Add(druckInfo);
                }
                else
                {
                    // For an NBL product without a capitalisation tariff, four parts are added,
                    // X194-1 to X194-4 with variants 40 to 43, each followed by logos except the
                    // last.
                    druckInfo = new BT_DruckInfo("X194-1");
                    druckInfo.VariantenNrInReport = 40;
                    druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                    druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                    m_variantenListe.Add(druckInfo);

                    // Logos anhaengen
                    AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

                    druckInfo = new BT_DruckInfo("X194-2");
                    druckInfo.VariantenNrInReport = 41;
                    druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                    druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                    m_variantenListe.Add(druckInfo);

                    // Logos anhaengen
                    AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

                    druckInfo = new BT_DruckInfo("X194-3");
                    druckInfo.VariantenNrInReport = 42;
                    druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                    druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                    m_variantenListe.Add(druckInfo);

                    // Logos anhaengen
                    AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

                    druckInfo = new BT_DruckInfo("X194-4");
                    druckInfo.VariantenNrInReport = 43;
                    druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                    druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                    m_variantenListe.Add(druckInfo);
                }
            }
            else if (_hvProd.IstPensionskasse())
            {
                // Pensionskasse series: X195-1 to X195-4 with variants 50 to 53.
                druckInfo = new BT_DruckInfo("X195-1");
                druckInfo.VariantenNrInReport = 50;
                druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                m_variantenListe.Add(druckInfo);

                // Logos anhaengen
                AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

                druckInfo = new BT_DruckInfo("X195-2");
                druckInfo.VariantenNrInReport = 51;
                druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                m_variantenListe.Add(druckInfo);

                // Logos anhaengen
                AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

                druckInfo = new BT_DruckInfo("X195-3");
                druckInfo.VariantenNrInReport = 52;
                druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                m_variantenListe.Add(druckInfo);

                // Logos anhaengen
                AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

                druckInfo = new BT_DruckInfo("X195-4");
                druckInfo.VariantenNrInReport = 53;
                druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                m_variantenListe.Add(druckInfo);
            }
            else if (_hvProd.IstKapitalisierungsTarif())
            {
                // For a non-NBL, non-Pensionskasse capitalisation tariff, the series has three
                // parts, X192-1 to X192-3 with variants 60 to 62, like the NBL capitalisation
                // series.
                druckInfo = new BT_DruckInfo("X192-1");
                druckInfo.VariantenNrInReport = 60;
                druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                m_variantenListe.Add(druckInfo);

                // Logos anhaengen
                AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

                druckInfo = new BT_DruckInfo("X192-2");
                druckInfo.VariantenNrInReport = 61;
                druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                m_variantenListe.Add(druckInfo);

                // Logos anhaengen
                AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

                druckInfo = new BT_DruckInfo("X192-3");
                druckInfo.VariantenNrInReport = 62;
                druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                m_variantenListe.Add(druckInfo);
            }
            else
            {
                // Default series for every other tariff: X190-1 to X190-4 with variants 70 to 73.
                druckInfo = new BT_DruckInfo("X190-1");
                druckInfo.VariantenNrInReport = 70;
                druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                m_variantenListe.Add(druckInfo);

                // Logos anhaengen
                AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

                druckInfo = new BT_DruckInfo("X190-2");
                druckInfo.VariantenNrInReport = 71;
                druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                m_variantenListe.Add(druckInfo);

                // Logos anhaengen
                AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

                druckInfo = new BT_DruckInfo("X190-3");
                druckInfo.VariantenNrInReport = 72;
                druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                m_variantenListe.Add(druckInfo);

                // Logos anhaengen
                AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

                druckInfo = new BT_DruckInfo("X190-4");
                druckInfo.VariantenNrInReport = 73;
                druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                m_variantenListe.Add(druckInfo);
            }

            // Logos anhaengen
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

            // The closing block is chosen with the same flags and in the same order as the series
            // above, so each series has one matching end. NBL with capitalisation gets X199
            // (variant 1), other NBL gets X196_10 (10), Pensionskasse gets X196_12 (15), other
            // capitalisation gets X197 (5), and the rest gets X191 (20). For example, an NBL
            // product without capitalisation yields X194-1 to X194-4 and then X196_10.
            if (_hvProd.IstNbl())
            {
                // Letzter Baustein
                if (_hvProd.IstKapitalisierungsTarif())
                {
                    // Each leaf here only fills druckInfo and does not add it; the single Add at
                    // the end appends whichever block was chosen.
                    druckInfo = new BT_DruckInfo("X199");
                    druckInfo.VariantenNrInReport = 1;
                    druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                    druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                }
                else
                {
                    druckInfo = new BT_DruckInfo("X196_10");
                    druckInfo.VariantenNrInReport = 10;
                    druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                    druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                }
            }
            else
            {
                if (_hvProd.IstPensionskasse())
                {
                    druckInfo = new BT_DruckInfo("X196_12");
                    druckInfo.VariantenNrInReport = 15;
                    druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                    druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                }
                else
                {
                    if (_hvProd.IstKapitalisierungsTarif())
                    {
                        druckInfo = new BT_DruckInfo("X197");
                        druckInfo.VariantenNrInReport = 5;
                        druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                        druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfo("X191");
                        druckInfo.VariantenNrInReport = 20;
                        druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                        druckInfo.ElmevexName = "BT_Leben_X.elmevex";
                    }
                }
            }
            // Every leaf above assigns druckInfo, so exactly one closing block is added, and it
            // comes after the last logo block.
            m_variantenListe.Add(druckInfo);
        }

        /// <summary>
        /// Builds the supplementary-information page for an investment-oriented pension. The order
        /// is header, contract information, right-hand tariff header, example calculation, transfer
        /// block, optional pension table and saving phase. It prepares the product the same way as
        /// seiteZusatzInfoParagraph1Und2 before any block is built.
        /// </summary>
        public void seiteZusatzInfoInvestmentorientierteRente()
        {
            // Endung bei Var 
            TarifEndung(_elProdHv, 2);
            // Endung bei FOP 
            TarifEndung(_elProdHv, 1);

            // Leistungsplan Kapitalisierungsprodukt springt ins Leere Ausgenommen,
            // muessen Ueberschuesse auf 0 gesetzt werden
            ResetUeberschuesse(_hvProd);
            // As in the method above, the surpluses are zeroed before the example values below are
            // read from the product.
            ResetUeberschuesseZuzahlung(_hvProd);

            // =============================================================
            // Angebotskopf
            // =============================================================
            BT_DruckInfoErweitert druckInfoErweitert = new BT_DruckInfoErweitert("AV_KopfUm");
            // The header variant 11 uses coarse spacing with a line, the VVG template and page
            // counting. Its variables carry a fixed heading, the tariff string from Tarifstring
            // and an empty surname.
            druckInfoErweitert.VariantenNrInReport = 11;
            druckInfoErweitert.Abstand = BT_BausteinAbstand.GroberAbstandMitLinie;
            druckInfoErweitert.ElmevexName = "BT_Leben_VVG.elmevex";
            druckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.Tarifinformation;
            druckInfoErweitert.SeitenzaehlerAusgeben = true;
            druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Vertragsspezifische Informationen"));
            druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Tarifstring", Tarifstring(_hvProd)));
            druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));

            // Logos anhaengen
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, this.Daten.Vermittler, false, false, true, false);

            // =============================================================
            // Informationen
            // =============================================================
            BT_DruckInfo druckInfo = new BT_DruckInfo("AV_Kopf");
            // Left-hand information block: variant 10 of AV_Kopf from the VVG template, with the
            // fixed heading text and an empty surname.
            druckInfo.VariantenNrInReport = 10;
            druckInfo.Abstand = BT_BausteinAbstand.GroberAbstandMitLinie;
            druckInfo.ElmevexName = "BT_Leben_VVG.elmevex";
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Vertragsspezifische Informationen"));
            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
            m_variantenListe.Add(druckInfo);

            // =============================================================
            // Angebot rechte Seite
            // =============================================================
            druckInfoErweitert = new BT_DruckInfoErweitert("AV_Kopf");
            // The right-hand header reuses the AV_Kopf block with VariantenNrInReport 10 and sets
            // no ElmevexName. It prints the tariff string in font size 10.
            druckInfoErweitert.VariantenNrInReport = 10;
            // This block uses a lighter spacing than the left header and fills the Angebot
            // variable with the tariff string instead of the fixed heading.
            druckInfoErweitert.Abstand = BT_BausteinAbstand.UngroberAbstandMitLinie;
            druckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.Tarifinformation;
            druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Angebot", Tarifstring(_hvProd)));
            druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
            druckInfoErweitert.SchriftsetzenJa = true;
            druckInfoErweitert.Schriftgroesse = 10;
            m_variantenListe.Add(druckInfoErweitert);

            // =============================================================
            // Leistung / Beispielrechnung
            // =============================================================
            druckInfoErweitert = new BT_DruckInfoErweitert("ZI_UebR1");
            // In the worked example block, variant 7010, IProz is the percentage for the current
            // scenario from GetSzenario. ARente is the investment-basis pension factor, formatted
            // with six decimals by N6. GesWert is the capital value, formatted with no decimals by
            // N0 and with group separators from the current culture.
            druckInfoErweitert.VariantenNrInReport = 7010;
            druckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.Bedingungen;
            druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("IProz", ProzentsatzInvestmentorientierteRente(_hvProd, GetSzenario())));
            druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("ARente", _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.RentenfaktorInvestmentBasis).ToString("N6")));
            druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("GesWert", _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Kapitalwert).ToString("N0")));
            // The benefit start date is printed twice: once in parentheses as Termin and once
            // plain as Termin2. Both use the day.month.year format.
            druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Termin", "(" + BeginnLeistung(_hvProd).ToString("dd.MM.yyyy") + ")"));
            druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Termin2", BeginnLeistung(_hvProd).ToString("dd.MM.yyyy")));
            druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Siehe", "§ 6 der Tarifbedingungen"));
            druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Wertentwicklung", "Wertentwicklung des Fondsvermögens"));
            // AddDeleteZeile(8, 1) is skipped only when the product is both fund-linked and a
            // Zulagen pension. If either check fails, the call is made, for example for a
            // fund-linked product without Zulagen.
            if (!_elProdHv.IstFondsgebunden() || !_elProdHv.IstZulagenRente())
                druckInfoErweitert.AddDeleteZeile(8, 1);
            m_variantenListe.Add(druckInfoErweitert);

            // =============================================================
            // Übertragung
            // =============================================================
            druckInfoErweitert = new BT_DruckInfoErweitert("ZI_UebR2");
            // The transfer block is variant 7011 and is added with no variables and the default
            // spacing.
            druckInfoErweitert.VariantenNrInReport = 7011;
            m_variantenListe.Add(druckInfoErweitert);

            // =============================================================
            // Aufstellung
            // =============================================================
            var verlauf = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheRenteImRentenbezug_197);
            // Only the first course entry of type MonatlicheRenteImRentenbezug_197 is used. If
            // there is none, or it has no entries, no table rows are added and the method goes on
            // to the saving phase.
            if (verlauf != null && verlauf.Verlaufseintrag.Count() > 0)
            {
                int countTarif = verlauf.Verlaufseintrag.Count();
                // The table has two columns, so it needs ceiling(count / 2) rows. With 7 entries,
                // 7 / 2 = 3, and 3 * 2 < 7 raises it to 4. With 6 entries it stays 3.
                int anzahlPos = countTarif / 2;
                if (anzahlPos * 2 < countTarif)
                    ++anzahlPos;

                for (int i = 0; i < anzahlPos; ++i)
                {
                    druckInfoErweitert = new BT_DruckInfoErweitert("InfP_B003");
                    druckInfoErweitert.VariantenNrInReport = 3002;
                    druckInfoErweitert.Abstand = BT_BausteinAbstand.UngroberAbstandOhneLinie;

                    // The row at index 0, 5, 10 and so on gets a separating line; the rows in
                    // between keep the lighter spacing without a line.
                    if (i % 5 == 0)
                        druckInfoErweitert.Abstand = BT_BausteinAbstand.UngroberAbstandMitLinie;

                    // The left column takes entries in their stored order, from index 0 to
                    // anzahlPos - 1. For each, it prints the date and the amount with two decimals
                    // followed by EUR.
                    var verlaufsEintrag = verlauf.Verlaufseintrag.ElementAt(i);
                    druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Jahr", verlaufsEintrag.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
                    druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("MRente", BT_AllgemeineFunktionen.KonvertToString(verlaufsEintrag.Betrag, 2) + " EUR"));

                    // The right column takes the entry anzahlPos places further on. With 7 entries
                    // and 4 rows, rows 0 to 2 pair with entries 4 to 6, and row 3 finds index 7
                    // out of range.
                    if (i + anzahlPos < verlauf.Verlaufseintrag.Count())
                    {
                        verlaufsEintrag = verlauf.Verlaufseintrag.ElementAt(i + anzahlPos);
                        druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Jahr1", verlaufsEintrag.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
                        druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("MRente1", BT_AllgemeineFunktionen.KonvertToString(verlaufsEintrag.Betrag, 2) + " EUR"));
                    }
                    else
                    {
                        // Rows with no right-hand entry still set Jahr1 and MRente1, as empty
                        // strings, so every row carries the same set of variables.
                        druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Jahr1", ""));
                        druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("MRente1", ""));
                    }
                    m_variantenListe.Add(druckInfoErweitert);
                }
            }

            // =============================================================
            // Sparphase
            // =============================================================
            druckInfoErweitert = new BT_DruckInfoErweitert("ZI_UebR4");
            // The saving-phase block, variant 7013, prints the benefit start date again as RenBeg,
            // with the same source and format as Termin2 above.
            druckInfoErweitert.VariantenNrInReport = 7013;
            druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("RenBeg", BeginnLeistung(_hvProd).ToString("dd.MM.yyyy")));
            // Abzug is the smoothing factor from the product, formatted with two decimals by N2.
            druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Abzug", _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Glaettungsfaktor).ToString("N2")));
            m_variantenListe.Add(druckInfoErweitert);
        }
    }
}
