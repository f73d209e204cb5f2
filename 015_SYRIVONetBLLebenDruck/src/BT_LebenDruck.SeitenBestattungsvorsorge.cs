/*
 * Builds the print blocks for the funeral-provision offer: the pages of benefit values, the
 * explanations and the notes. Each method creates BT_DruckInfo descriptors and appends them to the
 * shared m_variantenListe, in the order the blocks are printed. Each method also adds a matching
 * entry to m_inhaltsverzeichnis, or hands that list to the AnhaengenBaustein helpers by ref.
 * Values are read from the shared contract fields _hvProd and _elProdHv. Some steps depend on call
 * order, because a table block takes the block added just before it as its header, and the notes
 * page changes whatever block is currently last in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SYRIVO.Net.Global;

using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;

using SYRIVO.Net.DM.Druck;

using SYRIVO.Net.BL.LebenBasis;

using SYRIVO.Net.BL.VersorgungBasis;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Diese Klasse stellt die Methoden und variablen zur Erstellung der Dokumente
    /// des Versorgungsangebote bereit.
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis 
    {
        #region Seiten für Bestattungsvorsorge

        /// <summary>
        /// Seite: zahlungen
        ///   Verlaufswerte - Bestattungsvorsorge Vorschlag 
        ///   Verlaufswerte - Bestattungsvorsorge - Ablaufleistungen 
        ///   Verlaufswerte - Bestattungsvorsorge - Kündigungsleistungen
        /// </summary>
        private void verlaufsWerteSeiteBestattungsvorsorge()
        {
            TarifEndung(_elProdHv);
            TarifEndung(_elProdHv);

            StringBuilder anspKapitalGarkFestverzinslich = new StringBuilder();
            anspKapitalGarkFestverzinslich.Append(Ansammlungszins(false).GetValueOrDefault().ToString("N2"));

            StringBuilder anspKapitalGarkTeilDyn = new StringBuilder();
            anspKapitalGarkTeilDyn.Append(AnsammlungszinsTeildyn(false).GetValueOrDefault().ToString("N2"));

            BT_DruckInfo druckInfo = null;
            List<BT_DruckVarWert> varListe = null;

            // Versicherungsleistungen

            #region VarianteBTLeben000b
            druckInfo = new BT_DruckInfo("9_B100a");
            // The report number picks the layout inside the template; the block starts on a new
            // page and opens the death-benefit section.
            druckInfo.VariantenNrInReport = 2500;
            druckInfo.BausteinAufNeuerSeite = true;
            varListe = new List<BT_DruckVarWert>();
            varListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)));
            // This is the visible table-of-contents entry for the death-benefit section; the
            // blocks after it add hidden entries.
            druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Tod aus der Bestattungsvorsorge-Versicherung", EintragAnzeigen = true };

            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);

            druckInfo.VariablenListe = varListe;
            m_variantenListe.Add(druckInfo);
            #endregion VarianteBTLeben000b

            // Single-premium contracts get the 9_B1.2 text with no variables. Regular-premium
            // contracts get 9_B1.1, filled with stepped shares of the sum insured.
            if (_elProdHv.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
            {
                #region VarianteBT_Leben_Kap_003e
                druckInfo = new BT_DruckInfo("9_B1.2");
                druckInfo.VariantenNrInReport = 2511;
                druckInfo.Abstand = BT_BausteinAbstand.abstandNachDynamik;
                // The block still gets a table-of-contents entry, but EintragAnzeigen false keeps
                // it out of the printed contents.
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);
                #endregion VarianteBT_Leben_Kap_003e

            }
            else
            {
                #region VarianteBT_Leben_Kap_003d
                druckInfo = new BT_DruckInfo("9_B1.1");
                druckInfo.VariantenNrInReport = 2510;
                druckInfo.Abstand = BT_BausteinAbstand.abstandNachDynamik;
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });

                // This is the sum insured. The four variables below are 25, 50, 75 and 100 percent
                // of it, rounded down to whole units.
                decimal _maxDynamik = _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);

                // Worked example: a sum of 7,999 gives 7,999 * 25 / 100 = 1,999.75, which floors
                // to 1,999 and prints with group separators and no decimals.
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("VSum25", Math.Floor((_maxDynamik * 25) / 100).ToString("N0")));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("VSum50", Math.Floor((_maxDynamik * 50) / 100).ToString("N0")));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("VSum75", Math.Floor((_maxDynamik * 75) / 100).ToString("N0")));
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("VSum100", Math.Floor(_maxDynamik).ToString("N0")));

                m_variantenListe.Add(druckInfo);
                #endregion VarianteBT_Leben_Kap_003d
            }

            #region VarianteBTLeben000
            // Single-premium contracts use 9_B100d (2505) in place of 9_B100b (2501). The same
            // premium and interest variables are filled either way.
            if (_hvProd.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
            {
                druckInfo = new BT_DruckInfo("9_B100b");
                druckInfo.VariantenNrInReport = 2501;
            }
            else
            {
                druckInfo = new BT_DruckInfo("9_B100d");
                druckInfo.VariantenNrInReport = 2505;
            }

            varListe = new List<BT_DruckVarWert>();
            varListe.Add(new BT_DruckVarWert("BT000_Z9", Beitragstext(_elProdHv, false)));
            // Total interest rate for each of the three projection scenarios (Gunstig, Mittel,
            // Ungunstig), read from the main contract.
            varListe.Add(new BT_DruckVarWert("GesZins_Z1",   GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Gunstig)));
            varListe.Add(new BT_DruckVarWert("GesZins_Z2",  GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Mittel)));
            varListe.Add(new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Ungunstig)));

            druckInfo.VariablenListe = varListe;
            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });

            m_variantenListe.Add(druckInfo);
            #endregion VarianteBTLeben000

            #region VarianteBTLeben001
            // The block just added, with the premium text and the interest rates, is kept so it
            // can become the header of the death-benefit table built below.
            BT_DruckInfo teilDruckInfo = druckInfo;

            // Sets the loop bound so the table has one row per year up to age 110. Example: entry
            // age 60 gives 110 - 60 + 1 = 51, and the loop below with i < 51 writes rows 1 to 50.
            int endalter = 110 - BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson) + 1;

            if (_hvProd.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
            {
                druckInfo = new BT_DruckInfo("9_B100c");
                druckInfo.VariantenNrInReport = 2502;
            }
            else
            {
                druckInfo = new BT_DruckInfo("9_B100e");
                druckInfo.VariantenNrInReport = 2506;
            }
            // Layout settings for the table body: a fixed spacing before it and a separator line
            // between rows.
            druckInfo.Abstand = BT_BausteinAbstand.abstand50m;
            druckInfo.ZusatzInfo = BT_BausteinZusatzInfo.TrennlinieBenutzen;


            druckInfo.VariablenListe = new List<BT_DruckVarWert>();
            // Each pass fills one contract year i. Its values are wrapped in a nested variable
            // named "Zeile" + i, so the template gets Zeile1, Zeile2 and so on.
            for (int i = 1; i < endalter; i++)
            {
                DateTime? tempTest = _elProdHv.Beginn_DateTime;
                if (tempTest.HasValue)
                {
                    varListe = new List<BT_DruckVarWert>();
                    // The date column comes from the total-death-benefit history in the favourable
                    // scenario. That one date labels the row for all three scenario columns.
                    varListe.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.Gunstig)));
                    varListe.Add(new BT_DruckVarWert("Beitrag", BeitragBruttoGemaessZahlweise(_hvProd, i)));
                    varListe.Add(new BT_DruckVarWert("TodGar", GarantierteTodLeistung(_hvProd, i)));
                    varListe.Add(new BT_DruckVarWert("TodGes_Z1", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.Gunstig, i)));
                    varListe.Add(new BT_DruckVarWert("TodGes_Z2", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.Mittel, i)));
                    varListe.Add(new BT_DruckVarWert("TodGes_Z3", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.Ungunstig, i)));
                }
                // Every row except the first also carries the empty variable "Eins".
                if (i > 1)
                {
                    varListe.Add(new BT_DruckVarWert("Eins", ""));
                }
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varListe));
            }

            // Links the header block kept above to this table. That header was also added to
            // m_variantenListe as a block of its own.
            druckInfo.TabellenKopf = teilDruckInfo;

            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });

            m_variantenListe.Add(druckInfo);

            // Called after the death-benefit table and again after the surrender table, with the
            // shared table of contents passed by ref.
            this.AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

            
            #endregion VarianteBTLeben001

            #region VarianteBTVosorge002
            AnhaengenBausteinBT000_A14(_hvProd, true);
            #endregion VarianteBTVosorge002

            #region VarianteBTLeben003
            // Opens the surrender-benefit section on a new page, with a visible table-of-contents
            // entry.
            BT_DruckInfo druckInfo002 = new BT_DruckInfo("9_B101");
            druckInfo002.VariantenNrInReport = 2520;
            druckInfo002.BausteinAufNeuerSeite = true;

            // Names the template file used for this block.
            druckInfo002.ElmevexName = "BT_Leben_B.elmevex";

            varListe = new List<BT_DruckVarWert>();
            varListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)));
            druckInfo002.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Kündigung aus der Bestattungsvorsorge-Versicherung", EintragAnzeigen = true };

            m_inhaltsverzeichnis.Add(druckInfo002.Inhaltsverzeichnis);

            druckInfo002.VariablenListe = varListe;
            m_variantenListe.Add(druckInfo002);
            #endregion VarianteBTLeben003

            #region VarianteBTLeben004
            // Unlike the death-benefit table, there is no + 1 here and the loop runs with i <=
            // bound, so both tables get the same number of rows. Example: entry age 60 gives rows
            // 1 to 50. The insured person is looked up from PartnerListe.
            int endalterRueckkauf = 110 - BT_EintrittsalterHV.Eintrittsalter(_hvProd, _hvProd.GetVersichertePersonHV(PartnerListe));
            druckInfo = new BT_DruckInfo("9_B101a");
            druckInfo.VariantenNrInReport = 2521;

            varListe = new List<BT_DruckVarWert>();
            // These are the same three scenario interest rates as in the death-benefit header;
            // they fill the header of the surrender table.
            varListe.Add(new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Gunstig)));
            varListe.Add(new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Mittel)));
            varListe.Add(new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Ungunstig)));

            druckInfo.VariablenListe = varListe;
            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });

            m_variantenListe.Add(druckInfo);

            #endregion VarianteBTLeben004

            #region VarianteBTVosorge100_05
            // The 9_B101a block just added becomes the header of the surrender-value table, in the
            // same way as for the death-benefit table.
            teilDruckInfo = druckInfo;
            druckInfo = new BT_DruckInfo("9_B101b");
            druckInfo.VariantenNrInReport = 2522;
            druckInfo.Abstand = BT_BausteinAbstand.abstand50m;
            druckInfo.ZusatzInfo = BT_BausteinZusatzInfo.TrennlinieBenutzen;

            druckInfo.VariablenListe = new List<BT_DruckVarWert>();

            for (int i = 1; i <= endalterRueckkauf; i++)
            {
                DateTime? tempTest = _elProdHv.Beginn_DateTime;
                if (tempTest.HasValue)
                {
                    varListe = new List<BT_DruckVarWert>();
                    // The date comes from the total-surrender-value history in the favourable
                    // scenario. The columns hold the guaranteed value and the total value for each
                    // of the three scenarios.
                    varListe.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Gunstig)));
                    varListe.Add(new BT_DruckVarWert("RueckGar", GarantierterRueckkaufswert(_hvProd, i)));
                    varListe.Add(new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.Gunstig, i)));
                    varListe.Add(new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.Mittel, i)));
                    varListe.Add(new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.Ungunstig, i)));
                }
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varListe));
            }

            druckInfo.TabellenKopf = teilDruckInfo;

            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });

            m_variantenListe.Add(druckInfo);
            #endregion VarianteBTLeben100

            AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
        }

        /// <summary>
        /// Seite: bestattung - erläuterungen
        ///   Erläuterungen - für den Kunden wichtig Vorschlag für die Bestattungsvorsorge
        /// </summary>
        private void erlaeuterungSeiteBestattungsvorsorge()
        {
            // The explanations page has no blocks of its own; it is produced entirely by the
            // shared helper, which extends the table of contents.
            AnhaengenBausteineC_Verlaufswerte_Ueberschuss(_hvProd, ref m_inhaltsverzeichnis);
        }//erlaeuterungenSeiteBestattungsvorsorge
     
        /// <summary>
        /// Seite: Hinweise
        /// </summary>
        private void hinweisSeiteBestattungsvorsorge()
        {
            BT_DruckInfo druckInfo = null;

            #region VarianteDK_Beginn
            // Report number 1 starts the notes section on a new page. Its contents entry is
            // numbered with Nummer1 = 1, and the block is tied to its own template file.
            druckInfo = new BT_DruckInfo("BT000D001");
            druckInfo.VariantenNrInReport = 1;
            druckInfo.BausteinAufNeuerSeite = true;

            druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Wichtige Hinweise", Nummer1 = 1, EintragAnzeigen = true };
            druckInfo.ElmevexName = "BT_Leben_D.elmevex";

            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(druckInfo);
            #endregion VarianteDK_Beginn

            // The blocks from this helper come between the opening notes block and the model
            // explanation.
            AnhaengenBausteinD2(_hvProd, ref m_inhaltsverzeichnis);

            druckInfo = new BT_DruckInfo("B009D100");
            druckInfo.VariantenNrInReport = 901;
            druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Erklärung Vorsorgemodelle" };

            druckInfo.Inhaltsverzeichnis.EintragAnzeigen = true;
            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(druckInfo);


            // This is the tax-notes block. It must stay the last block added before the check
            // below, because that check takes m_variantenListe.Last() and makes it the start of a
            // group.
            druckInfo = new BT_DruckInfo("BT000D002");
            druckInfo.VariantenNrInReport = 5;
            druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Steuerrechtliche Hinweise", EintragAnzeigen = true };
            //Steuerrechtliche Hinweise

            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(druckInfo);

            // The extra minimum-death-cover text is added only for contracts that are not risk
            // life insurance and have no BAV data.
            if (!_hvProd.IstRisikoLebensversicherung() &&
                _hvProd.BAV == null)
            {
                // A missing MinTodesfallschutzErfuellt counts as false and goes to the else
                // branch.
                if (_hvProd.Ergebnis.MinTodesfallschutzErfuellt.GetValueOrDefault() == true)
                {
                    // When the minimum cover is met, a text is added only if the end age is below
                    // 62. It is 9_B004D6.1-style block BT004D6.1 for terms under 12 years,
                    // otherwise BT004D6.4. Both use report number 405.
                    if (_elProdHv.Endalter < 62)
                    {
                        // Marks the tax-notes block as the first of a group, so that the text
                        // below is attached to it.
                        BT_DruckInfo teilDruckInfo002 = m_variantenListe.Last();
                        teilDruckInfo002.ErsterBausteinInGruppe = true;
                        teilDruckInfo002.AnGruppeAnhaengen = true;
                        if (_elProdHv.DauerInJahren() < 12)
                        {
                            druckInfo = new BT_DruckInfo("BT004D6.1");
                            druckInfo.VariantenNrInReport = 405;
                        }
                        else
                        {
                            druckInfo = new BT_DruckInfo("BT004D6.4");
                            druckInfo.VariantenNrInReport = 405;
                        }
                        // The attached text closes the group. It gets no table-of-contents entry
                        // of its own.
                        druckInfo.Abstand = BT_BausteinAbstand.abstandNachDynamik;
                        druckInfo.AnGruppeAnhaengen = true;
                        druckInfo.LetzterBausteinInGruppe = true;
                        m_variantenListe.Add(druckInfo);
                    }
                }
                else
                {
                    // When the minimum cover is not met, BT004D6.2 (406) is always attached to the
                    // tax-notes block, with no age or term check.
                    BT_DruckInfo teilDruckInfo002 = m_variantenListe.Last();
                    teilDruckInfo002.ErsterBausteinInGruppe = true;
                    teilDruckInfo002.AnGruppeAnhaengen = true;
                    druckInfo = new BT_DruckInfo("BT004D6.2");
                    druckInfo.VariantenNrInReport = 406;
                    druckInfo.Abstand = BT_BausteinAbstand.abstandNachDynamik;
                    druckInfo.AnGruppeAnhaengen = true;
                    druckInfo.LetzterBausteinInGruppe = true;
                    m_variantenListe.Add(druckInfo);
                }

            }

            // The two helper calls run in this order, D8 before D7, so that is the order their
            // blocks follow the tax notes.
            AnhaengenBausteinD8(_hvProd, ref m_inhaltsverzeichnis);

            AnhaengenBausteinD7(_hvProd, ref m_inhaltsverzeichnis);
        }

        #endregion Seiten für Bestattungsvorsorge
    }
}
