/*
 * Builds the print blocks for assistant section 5_B1 from the main insurance of the given product
 * and appends them to the shared lists m_variantenListe and m_inhaltsverzeichnis. The product type
 * picks the variants: IBU (with IBU-S as a special case), Einsteiger-BU, or SGU with invest bonus
 * or interest-bearing accumulation. Each block carries a list of named print variables. Table
 * blocks hold one nested "Zeile"+i entry per contract year and point to their header block through
 * TabellenKopf. Blocks are appended in a fixed order: 5_B1a, 5_B1b, then 5_B1c. The accident block
 * 5_B1d follows only when a 5_B1b branch has set the BT000_Y2 flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Assistentenbasen b1
        ///<summary>
        /// Anhängen der Druckbausteine aus der Basis 5_B1 des Assistenten (IBU, UR, BoR/URR, GU)
        ///</summary>
        ///<param name="_prod">Das aktuelle Produkt der Schnittstelle</param>
        public void AnhaengenBaustein_BT005_B1(BT_Produkt _prod)
        {
            // Both surplus resets run before any value lookup below, so every block in this method
            // reads the surplus state they leave behind.
            ResetUeberschuesse(_prod);
            ResetUeberschuesseZuzahlung(_prod);

            // Anhängen der Druckbausteine 5_B1
            // das Hauptprodukt
            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt prod = _prod.GetHauptVersicherung();

            // <Text zu Bonusrente>
            StringBuilder strBonRentVonBeginn = new StringBuilder();
            // Formats the accumulation rate with two decimals in the current culture, so 3.5
            // becomes "3.50". When no rate is available, the placeholder text is used instead.
            if (Ansammlungszins(false) != null && Ansammlungszins(false) != null)
                strBonRentVonBeginn.Append(Ansammlungszins(false).Value.ToString("N2"));
            else
                strBonRentVonBeginn.Append("<nicht gegeben>");
            // </Text zu Bonusrente>

            // <Text zu Ansammlung>
            StringBuilder strAnsammlungTeildynamik = new StringBuilder();
            // Same pattern as above for the rate of the partial dynamics: a value formatted with
            // "N2", or the placeholder.
            if (AnsammlungszinsTeildyn(false) != null && AnsammlungszinsTeildyn(false) != null)
                strAnsammlungTeildynamik.Append(AnsammlungszinsTeildyn(false).Value.ToString("N2"));
            else
                strAnsammlungTeildynamik.Append("<nicht gegeben>");
            // </Text zu Ansammlung>

            #region 5_B1a

            BT_DruckInfoGruppen dig = null;

            // IBU is tested first, so a product that is IBU is never treated as Einsteiger-BU
            // here. Within IBU, the IBU-S variant 5_B1a.3 takes precedence over 5_B1a.1. SGU gets
            // 5_B1a.5 only with invest bonus or interest-bearing accumulation. Any other product
            // leaves dig null and gets no 5_B1a block.
            if (prod.IstIbu())
            {
                if (prod.IstIbuS())
                    dig = new BT_DruckInfoGruppen("5_B1a.3") { VariantenNrInReport = 1002, BausteinAufNeuerSeite = true, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Schulunfähigkeit" } };
                else
                    dig = new BT_DruckInfoGruppen("5_B1a.1") { VariantenNrInReport = 1000, BausteinAufNeuerSeite = true, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Berufsunfähigkeit" } };
            }
            else if (prod.IstEinsteigerBU())
                dig = new BT_DruckInfoGruppen("5_B1a.4") { VariantenNrInReport = 1003, BausteinAufNeuerSeite = true, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Berufsunfähigkeit" } };
            else if (prod.IstSgu() && (prod.HatInvestBonus() || prod.HatVerzinslicheAnsammlung()))
                dig = new BT_DruckInfoGruppen("5_B1a.5") { VariantenNrInReport = 1004, BausteinAufNeuerSeite = true, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Grundunfähigkeit" } };

            if (dig != null)
            {
                // The group's own contents entry is shown, unlike the entries of the 5_B1b to
                // 5_B1d blocks further down, which are all created with EintragAnzeigen = false.
                dig.Inhaltsverzeichnis.EintragAnzeigen = true;

                // An empty or whitespace-only plus text adds an extra "BlockUeb" element to the
                // group. It is marked as a justification variant and gets the delete-line entry
                // (1, 1).
                if (String.IsNullOrWhiteSpace(PlusText(prod)))
                {
                    BT_DruckInfoErweitert dinichts = new BT_DruckInfoErweitert("BlockUeb");
                    dinichts.ZusatzInfo = BT_BausteinZusatzInfo.begründungsvarianten;
                    dinichts.AddDeleteZeile(1, 1);
                    dig.AddGruppeelemente(dinichts);
                }

                // The plus text is stored under BT000_Z7 even when it is blank, so the variable
                // always exists for the group.
                List<BT_DruckVarWert> varlist_bt005_1 = new List<BT_DruckVarWert> { 
                    new BT_DruckVarWert("BT000_Z7", PlusText(prod))
                };

                // Only the SBU case adds benefit amounts. The guaranteed rent is read as a monthly
                // value and formatted with two decimals.
                if (prod.IstSbu())
                {
                    varlist_bt005_1.Add(new BT_DruckVarWert("GarRente", prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2")));

                    // Bonus rent values are printed only when the surplus is used for a bonus rent
                    // before the benefit case (Bonusrente_10).
                    if (UeberschussVerwendungVorLeistung(prod) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                    {
                        varlist_bt005_1.Add(new BT_DruckVarWert("BonRente", prod.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2")));

                        IEnumerable<BT_VersicherungssummeOderLeistung> listeBonusRente;
                        // Only bonus rent entries that have a value and the unit ProzentProrata
                        // qualify as the percentage source.
                        listeBonusRente = prod.VersicherungssummeOderLeistung.Where(p => (p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente && p.Wert != null && p.Werteinheit == BT_ST_Werteinheit.ProzentProrata));

                        // Count() runs the deferred Where query. If at least one entry matches,
                        // the first one is printed.
                        if (listeBonusRente.Count() > 0)
                        {
                            // The percentage is printed with the default ToString of Wert, not
                            // with a fixed "N2" format.
                            varlist_bt005_1.Add(new BT_DruckVarWert("BonRenProz", listeBonusRente.FirstOrDefault().Wert.ToString()));
                        }
                        else
                        {
                            // When no qualifying entry exists, the fixed text "33 1/3" is printed
                            // as the percentage.
                            varlist_bt005_1.Add(new BT_DruckVarWert("BonRenProz", "33 1/3"));
                        }
                    }
                }

                // The group's contents entry is added to the contents list before the group itself
                // is added to the variant list.
                m_inhaltsverzeichnis.Add(dig.Inhaltsverzeichnis);

                dig.VariablenListe = varlist_bt005_1;
                m_variantenListe.Add(dig);
            }
            #endregion

            // Set by the IBU, Einsteiger-BU and both SGU branches of 5_B1b, and required before
            // the accident block 5_B1d is appended. The Einsteiger-BU branch sets it without
            // calling AnhaengenBausteinBT000_Y2 in this method.
            bool bausteinBT000_Y2_vorhanden = false;

            #region 5_B1b
            if (prod.IstIbu())
            {
                // Header block of the IBU table. Its variables are the premium text plus, for the
                // scenarios Gering, Mittel and Hoch (suffixes Z1 to Z3), the total interest rate
                // and the fund share percentage.
                BT_DruckInfo bilivp = new BT_DruckInfo("5_B1b.1a") { VariantenNrInReport = 1020 };

                List<BT_DruckVarWert> varlist_bt005_2 = new List<BT_DruckVarWert> { 
                    new BT_DruckVarWert("BT000_Z9", Beitragstext(prod, false)),
                    new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzIBU(_prod, BT_ST_Szenario.Gering)),
                    new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzIBU(_prod, BT_ST_Szenario.Mittel)),
                    new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzIBU(_prod, BT_ST_Szenario.Hoch)),
                    new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteileIBU(_prod, BT_ST_Szenario.Gering)),
                    new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteileIBU(_prod, BT_ST_Szenario.Mittel)),
                    new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteileIBU(_prod, BT_ST_Szenario.Hoch))
                };

                bilivp.VariablenListe = varlist_bt005_2;
                // The assignment inside Add creates a hidden contents entry, attaches it to the
                // block and adds that same object to the contents list.
                m_inhaltsverzeichnis.Add(bilivp.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(bilivp);


                // The table block starts with an empty variable list so that the loop below can
                // append one row entry per year.
                BT_DruckInfo tab = new BT_DruckInfo("5_B1b.1b") { VariantenNrInReport = 1021, Abstand = BT_BausteinAbstand.viel, ZusatzInfo = BT_BausteinZusatzInfo.versvor, VariablenListe = new List<BT_DruckVarWert>() };

                // hier nun die Tabelle
                for (int i = 0; i < prod.DauerInJahren(); i++)
                {
                    // One row per contract year, i = 0 to DauerInJahren() - 1. A 20-year duration
                    // yields Zeile0 to Zeile19, and a zero duration yields a table without rows.
                    List<BT_DruckVarWert> varlistinwhile_bt005_3 = new List<BT_DruckVarWert>();
                    // The date comes from the schedule entry for the guaranteed monthly amount in
                    // year i.
                    varlistinwhile_bt005_3.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3)));
                    varlistinwhile_bt005_3.Add(new BT_DruckVarWert("GarRente", GarantierteRenteMtl(_prod, i)));

                    // For each scenario, the additional rent and the total fund value are added.
                    // Suffix 1 is Gering, 2 is Mittel and 3 is Hoch, matching the Z1 to Z3 header
                    // variables.
                    varlistinwhile_bt005_3.Add(new BT_DruckVarWert("Zusatz1", ZusatzrenteIBU(_prod, BT_ST_Szenario.Gering, i)));
                    varlistinwhile_bt005_3.Add(new BT_DruckVarWert("Kapital1", GesamtesFondsvermoegen(_prod, BT_ST_Szenario.Gering, i)));

                    varlistinwhile_bt005_3.Add(new BT_DruckVarWert("Zusatz2", ZusatzrenteIBU(_prod, BT_ST_Szenario.Mittel, i)));
                    varlistinwhile_bt005_3.Add(new BT_DruckVarWert("Kapital2", GesamtesFondsvermoegen(_prod, BT_ST_Szenario.Mittel, i)));

                    varlistinwhile_bt005_3.Add(new BT_DruckVarWert("Zusatz3", ZusatzrenteIBU(_prod, BT_ST_Szenario.Hoch, i)));
                    varlistinwhile_bt005_3.Add(new BT_DruckVarWert("Kapital3", GesamtesFondsvermoegen(_prod, BT_ST_Szenario.Hoch, i)));

					// The row is stored as a nested variable list under the name "Zeile" + i.
					tab.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varlistinwhile_bt005_3));
                }

                // Links the table to the header block that was added just before it.
                tab.TabellenKopf = bilivp;
                m_inhaltsverzeichnis.Add(tab.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(tab);

				// BT000_Y2 receives the field _hvProd rather than the method parameter, and
				// appends to the same contents list by reference.
				AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

				// The 5_B1e blocks are appended only in the IBU branch, directly after BT000_Y2.
				AnhaengenBaustein_BT005_B1e(_prod);

				bausteinBT000_Y2_vorhanden = true;
			}
            else if (prod.IstEinsteigerBU())
            {
                // For Einsteiger-BU, premium offsetting takes precedence over bonus rent. If
                // neither applies, no 5_B1b block is added, but the flag below is still set.
                if (prod.HatBeitragsverrechnung())
                {
                    // The offsetting variant has only the premium text in its header. Its table
                    // rows hold just the date and the guaranteed monthly rent.
                    BT_DruckInfo bilivp = new BT_DruckInfo("5_B1b.2a") { VariantenNrInReport = 1023 };
                    List<BT_DruckVarWert> varlist_bt005_5 = new List<BT_DruckVarWert> { 
                        new BT_DruckVarWert("BT000_Z9", Beitragstext(prod, false))
                    };
                    bilivp.VariablenListe = varlist_bt005_5;
                    m_inhaltsverzeichnis.Add(bilivp.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(bilivp);

                    BT_DruckInfo tab = new BT_DruckInfo("5_B1b.2b") { VariantenNrInReport = 1024, Abstand = BT_BausteinAbstand.viel, ZusatzInfo = BT_BausteinZusatzInfo.versvor, VariablenListe = new List<BT_DruckVarWert>() };

                    // hier nun die Tabelle
                    for (int i = 0; i < prod.DauerInJahren(); i++)
                    {
                        List<BT_DruckVarWert> varlistinwhile_bt005_6 = new List<BT_DruckVarWert>();
                        varlistinwhile_bt005_6.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3)));
                        varlistinwhile_bt005_6.Add(new BT_DruckVarWert("GarRente", GarantierteRenteMtl(_prod, i)));

                        tab.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varlistinwhile_bt005_6));
                    }

                    tab.TabellenKopf = bilivp;
                    m_inhaltsverzeichnis.Add(tab.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(tab);
                }
                else if (prod.HatBonusRente())
                {
                    // The bonus rent variant adds a total monthly rent per row. That rent is
                    // computed for the scenario returned by GetSzenario(), not for three fixed
                    // scenarios.
                    BT_DruckInfo bilivp = new BT_DruckInfo("5_B1b.3a") { VariantenNrInReport = 1025 };
                    List<BT_DruckVarWert> varlist_bt005_7 = new List<BT_DruckVarWert> { 
                        new BT_DruckVarWert("BT000_Z9", Beitragstext(prod, false))
                    };
                    bilivp.VariablenListe = varlist_bt005_7;
                    m_inhaltsverzeichnis.Add(bilivp.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(bilivp);

                    BT_DruckInfo tab = new BT_DruckInfo("5_B1b.3b") { VariantenNrInReport = 1026, Abstand = BT_BausteinAbstand.viel, ZusatzInfo = BT_BausteinZusatzInfo.versvor, VariablenListe = new List<BT_DruckVarWert>() };

                    // hier nun die Tabelle
                    for (int i = 0; i < prod.DauerInJahren(); i++)
                    {
                        List<BT_DruckVarWert> varlistinwhile_bt005_8 = new List<BT_DruckVarWert>();
                        varlistinwhile_bt005_8.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3)));
                        varlistinwhile_bt005_8.Add(new BT_DruckVarWert("GarRente", GarantierteRenteMtl(_prod, i)));
                        varlistinwhile_bt005_8.Add(new BT_DruckVarWert("GesRente", GesamteRenteMtlOhneBwr(_prod, i, GetSzenario())));

                        tab.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varlistinwhile_bt005_8));
                    }

                    tab.TabellenKopf = bilivp;
                    m_inhaltsverzeichnis.Add(tab.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(tab);
                }
                // Set for every Einsteiger-BU product, whichever inner branch ran.
                bausteinBT000_Y2_vorhanden = true;
			}
            else if (prod.IstSgu() && prod.HatInvestBonus())
            {
                // SGU with invest bonus uses the same header variables as IBU, including the IBU
                // rate helpers. Its table shows a lump-sum capital per scenario instead of
                // additional rent and fund value.
                BT_DruckInfo bilivp = new BT_DruckInfo("5_B1b.4a") { VariantenNrInReport = 1080 };

                List<BT_DruckVarWert> varlist_bt005_9 = new List<BT_DruckVarWert> { 
                    new BT_DruckVarWert("BT000_Z9", Beitragstext(prod, false)),
                    new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzIBU(_prod, BT_ST_Szenario.Gering)),
                    new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzIBU(_prod, BT_ST_Szenario.Mittel)),
                    new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzIBU(_prod, BT_ST_Szenario.Hoch)),
                    new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteileIBU(_prod, BT_ST_Szenario.Gering)),
                    new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteileIBU(_prod, BT_ST_Szenario.Mittel)),
                    new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteileIBU(_prod, BT_ST_Szenario.Hoch))
                };

                bilivp.VariablenListe = varlist_bt005_9;
                m_inhaltsverzeichnis.Add(bilivp.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(bilivp);

                BT_DruckInfo tab = new BT_DruckInfo("5_B1b.4b") { VariantenNrInReport = 1081, Abstand = BT_BausteinAbstand.viel, ZusatzInfo = BT_BausteinZusatzInfo.versvor, VariablenListe = new List<BT_DruckVarWert>() };

                // hier nun die Tabelle
                for (int i = 0; i < prod.DauerInJahren(); i++)
                {
                    List<BT_DruckVarWert> varlistinwhile_bt005_10 = new List<BT_DruckVarWert>();
                    varlistinwhile_bt005_10.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3)));
                    varlistinwhile_bt005_10.Add(new BT_DruckVarWert("GarRente", GarantierteRenteMtl(_prod, i)));

                    // Lump-sum capital for year i under the scenarios Gering, Mittel and Hoch,
                    // mapped to Kapital1 to Kapital3.
                    varlistinwhile_bt005_10.Add(new BT_DruckVarWert("Kapital1", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.Gering, i)));
                    varlistinwhile_bt005_10.Add(new BT_DruckVarWert("Kapital2", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.Mittel, i)));
                    varlistinwhile_bt005_10.Add(new BT_DruckVarWert("Kapital3", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.Hoch, i)));

                    tab.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varlistinwhile_bt005_10));
                }

                tab.TabellenKopf = bilivp;
                m_inhaltsverzeichnis.Add(tab.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(tab);


				// BT000_Y2 follows the table here as well, but this branch appends no 5_B1e
				// blocks.
				AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

				bausteinBT000_Y2_vorhanden = true;

			}
			else if (prod.IstSgu() && prod.HatVerzinslicheAnsammlung())
			{
				// Reached only for SGU without invest bonus, because the invest bonus branch is
				// tested first. Its header has the three interest rates but no fund share
				// percentages.
				BT_DruckInfo bilivp = new BT_DruckInfo("5_B1b.5a") { VariantenNrInReport = 1083 };

				List<BT_DruckVarWert> varlist_bt005_11 = new List<BT_DruckVarWert> { 
                    new BT_DruckVarWert("BT000_Z9", Beitragstext(prod, false)),
                    new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzIBU(_prod, BT_ST_Szenario.Gering)),
                    new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzIBU(_prod, BT_ST_Szenario.Mittel)),
                    new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzIBU(_prod, BT_ST_Szenario.Hoch))
                };

				bilivp.VariablenListe = varlist_bt005_11;
				m_inhaltsverzeichnis.Add(bilivp.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
				m_variantenListe.Add(bilivp);

				BT_DruckInfo tab = new BT_DruckInfo("5_B1b.5b") { VariantenNrInReport = 1084, Abstand = BT_BausteinAbstand.viel, ZusatzInfo = BT_BausteinZusatzInfo.versvor, VariablenListe = new List<BT_DruckVarWert>() };

				// hier nun die Tabelle
				for (int i = 0; i < prod.DauerInJahren(); i++)
				{
					List<BT_DruckVarWert> varlistinwhile_bt005_12 = new List<BT_DruckVarWert>();
					varlistinwhile_bt005_12.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3)));
					varlistinwhile_bt005_12.Add(new BT_DruckVarWert("GarRente", GarantierteRenteMtl(_prod, i)));

					varlistinwhile_bt005_12.Add(new BT_DruckVarWert("Kapital1", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.Gering, i)));
					varlistinwhile_bt005_12.Add(new BT_DruckVarWert("Kapital2", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.Mittel, i)));
					varlistinwhile_bt005_12.Add(new BT_DruckVarWert("Kapital3", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.Hoch, i)));

					tab.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varlistinwhile_bt005_12));
				}

				tab.TabellenKopf = bilivp;
				m_inhaltsverzeichnis.Add(tab.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
				m_variantenListe.Add(tab);



				AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

				bausteinBT000_Y2_vorhanden = true;

			}

			// The dynamics block 5_B1c is added only for a D tariff whose main insurance is IBU.
			// In every other case dilivp stays null and nothing is appended.
			if (_prod.IstDTarif())
			{
				BT_DruckInfo dilivp = null;
				if (prod.IstIbu())
				{
                    dilivp = new BT_DruckInfo("5_B1c.1") { VariantenNrInReport = 1030, Abstand = BT_BausteinAbstand.ZweiZeilen };
				}
				if (dilivp != null)
				{
					List<BT_DruckVarWert> varlist_bt005_13 = new List<BT_DruckVarWert>();

					// The rent increase is read from the first guaranteed rent object and its
					// first guaranteed increase.
					List<BT_VersicherungssummeOderLeistung> dynamik = prod.GetVersicherungssummeOderLeistungObjekte(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
					if (dynamik != null)
					{
						if (dynamik[0].GarantierteErhoehung.Count > 0)
						{
							if (dynamik[0].GarantierteErhoehung[0].Wert != null)
							{
								// Formatted with one decimal, so an increase of 3 prints as "3.0".
								// A null list, no increases or a null value each print "keine".
								varlist_bt005_13.Add(new BT_DruckVarWert("DynRentensteigerung", dynamik[0].GarantierteErhoehung[0].Wert.Value.ToString("N1")));
							}
							else
								varlist_bt005_13.Add(new BT_DruckVarWert("DynRentensteigerung", "keine"));
						}
						else
							varlist_bt005_13.Add(new BT_DruckVarWert("DynRentensteigerung", "keine"));
					}
					else
						varlist_bt005_13.Add(new BT_DruckVarWert("DynRentensteigerung", "keine"));

					dilivp.VariablenListe = varlist_bt005_13;

					// The dynamics block also gets a hidden contents entry before it is added to
					// the variant list.
					m_inhaltsverzeichnis.Add(dilivp.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
					m_variantenListe.Add(dilivp);
				}
			}


			// Anhängen der Unfallbausteine 5_B1d
			if (_prod.URJn(insuredPerson) && bausteinBT000_Y2_vorhanden)
            {
                // The accident block requires both the accident rent flag for the insured person
                // and the BT000_Y2 flag from 5_B1b. The accident product itself may still be null.
                BT_ArbeitskraftAbsicherung uProd = _prod.GetUnfallrenteUR(insuredPerson);

                BT_DruckInfo invation;
                // Variant 5_B1d.5 is used only when an accident product exists and its surplus is
                // used for a bonus rent before the benefit case. Otherwise 5_B1d.4 is used.
                if (uProd == null || UeberschussVerwendungVorLeistung(uProd) != BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                {
                    invation = new BT_DruckInfo("5_B1d.4");
                    invation.VariantenNrInReport = 1044;
                }
                else
                {
                    invation = new BT_DruckInfo("5_B1d.5");
                    invation.VariantenNrInReport = 1045;
                }

                List<BT_DruckVarWert> varlist_bt005_15 = new List<BT_DruckVarWert>();

                if (uProd != null)
                {
                    // The accident product's guaranteed rent, read as a monthly value and printed
                    // with two decimals.
                    decimal gerente = uProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);

                    varlist_bt005_15.Add(new BT_DruckVarWert("URente", gerente.ToString("N2")));

                    // Whether a bonus rent line is added depends on the surplus use of the main
                    // product prod. The amount itself is read from the accident product.
                    if (UeberschussVerwendungVorLeistung(prod) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                    {
                        varlist_bt005_15.Add(new BT_DruckVarWert("BonRente", uProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2")));
                    }
                }
                else
                {
                    // Without an accident product, both variables are filled with the text
                    // "Fehler!" so that the block still has values to print.
                    varlist_bt005_15.Add(new BT_DruckVarWert("URente", "Fehler!"));
                    varlist_bt005_15.Add(new BT_DruckVarWert("BonRente", "Fehler!"));
                }
                invation.VariablenListe = varlist_bt005_15;

                // Like the other 5_B1b to 5_B1d blocks, the accident block gets a hidden contents
                // entry and is appended last.
                m_inhaltsverzeichnis.Add(invation.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(invation);

            }

            #endregion

        }
        #endregion

    }
}
