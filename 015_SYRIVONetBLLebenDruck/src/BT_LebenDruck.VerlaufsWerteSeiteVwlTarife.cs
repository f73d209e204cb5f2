/*
 * Builds the print blocks for the value-progression pages of a tariff. Each BT_DruckInfo names a
 * template and carries named variables; it is appended to m_variantenListe, and a matching
 * BT_Inhaltsverzeichnis entry is appended to m_inhaltsverzeichnis. verlaufsWerteSeiteVwlTarife
 * walks the sections in a fixed order: payout phase (only when TarifeMitAblaufphase holds for
 * _hvProd), death, surrender and premium-free status, and it ends by calling AnhaengenBausteinB2.
 * Each section opens with a title block that starts a new page and has a visible contents entry.
 * Depending on whether _elProdHv is fund-linked or conventional, a table header block with
 * scenario rates follows, then a rows block that points back to the header through TabellenKopf.
 * Rows are keyed "Zeile" plus a year index, and their values come from helper methods fed with
 * _hvProd, a scenario and that index.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Blocks are appended strictly in code order, so the order of sections, and of each header
        /// before its rows, is the order in which they end up in m_variantenListe and
        /// m_inhaltsverzeichnis. In this method every m_variantenListe.Add is preceded by an
        /// m_inhaltsverzeichnis.Add for the same block, so both lists grow together; only the
        /// section titles set EintragAnzeigen to true.
        /// </summary>
        public void verlaufsWerteSeiteVwlTarife()
        {
            //Gültigkeit
            StringBuilder CanRWert_Z1 = new StringBuilder();
            // "N2" formats with two decimals and group separators in the current culture, e.g. 3.5
            // becomes "3.50" under the invariant culture or "3,50" under a German one.
            // Ansammlungszins(false) is evaluated twice, once for the null test and once for the
            // value; a null result yields the literal placeholder text instead of a number.
            CanRWert_Z1.Append(Ansammlungszins(false) != null ? Ansammlungszins(false).Value.ToString("N2") : "<nicht gegeben>");
            StringBuilder CanRWert_Z2 = new StringBuilder();
            // Same pattern as the line above, applied to AnsammlungszinsTeildyn(false): N2 text
            // when it has a value, the placeholder text when it returns null.
            CanRWert_Z2.Append(AnsammlungszinsTeildyn(false) != null ? AnsammlungszinsTeildyn(false).Value.ToString("N2") : "<nicht gegeben>");
            //Leistungen in der Ablaufphase
            int anzahljahreBeitrag = (_elProdHv.DauerInJahren() ?? 0) - (_elProdHv.GetAbrufphaseJahre() ?? 0);
            // The payout-phase section is emitted only when TarifeMitAblaufphase(_hvProd) is true;
            // otherwise the method goes straight to the death section, and none of the blocks
            // numbered 2000 to 2002 are added.
            if (TarifeMitAblaufphase(_hvProd))
            {
                // Ablauf_DateTime must carry a value here, since .Value on an empty nullable
                // throws InvalidOperationException. AddYears(-5) keeps day and month five years
                // earlier; a 29 February becomes 28 February when the target year is not a leap
                // year. The result is only used for the TagMonat variable of the table header.
                DateTime datum5JahreVorRentengarantiezeitEnde = _elProdHv.Ablauf_DateTime.Value.AddYears(-5);
                // Section title block: BausteinAufNeuerSeite starts it on a new page, and its
                // contents entry is the only visible one of this section.
                BT_DruckInfo infoAblaufphase = new BT_DruckInfo("8_B1.2a")
                {
                    VariantenNrInReport = 2000,
                    BausteinAufNeuerSeite = true
                };
                // Title blocks carry only the BT000_Z7 text from PlusText(_elProdHv); the death,
                // surrender and premium-free titles repeat this pattern, the death title adding
                // one value.
                List<BT_DruckVarWert> VarListeAblaufphase = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv))
                };
                infoAblaufphase.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen während der Ablaufphase", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(infoAblaufphase.Inhaltsverzeichnis);
                // Binds this list object to the title block now. The local VarListeAblaufphase is
                // then pointed at a new list, which leaves the title block's variables untouched
                // because only the local reference changes.
                infoAblaufphase.VariablenListe = VarListeAblaufphase;
                m_variantenListe.Add(infoAblaufphase);

                // Table header block of the payout-phase table. It does not start a new page, and
                // the rows block later references it through TabellenKopf.
                BT_DruckInfo infoTabelleAblauf = new BT_DruckInfo("8_B1.2b") {VariantenNrInReport = 2001};
                // Header variables are the premium text, the TagMonat value computed for the date
                // five years before expiry, and the fund-share percentages for the base,
                // pessimistic, optimistic and Zusatzszenario_50 scenarios, which fill columns Z1
                // to Z4 in that order.
                VarListeAblaufphase = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("BT000_Z9", Beitragstext(_elProdHv, false)),
                    new BT_DruckVarWert("TagMonat", TagMonatZuTerminZuBetrag(_hvProd, 0, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6, datum5JahreVorRentengarantiezeitEnde)),
                    new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.basisszenario)),
                    new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.pessimistisch)),
                    new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.optimistisch)),
                    new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Zusatzszenario_50))
                };
                infoTabelleAblauf.VariablenListe = VarListeAblaufphase;
                // Assigning inside the Add call both sets the block's entry and records it.
                // EintragAnzeigen = false keeps header and rows out of the visible contents while
                // still giving each block its own entry.
                m_inhaltsverzeichnis.Add(infoTabelleAblauf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(infoTabelleAblauf);

                // Rows block: Abstand Klein and the TabellenBaustein marker distinguish it from
                // the header. VariablenListe starts empty and receives one nested variable per
                // year in the loop below.
                BT_DruckInfo infoTabelleAblaufZeilen = new BT_DruckInfo("8_B1.2c")
                {
                    VariantenNrInReport = 2002, 
                    Abstand = BT_BausteinAbstand.Klein,
                    ZusatzInfo = BT_BausteinZusatzInfo.TabellenBaustein,
                    VariablenListe = new List<BT_DruckVarWert>()
                };
                // Covers the last six years of the term, inclusive at both ends: with
                // DauerInJahren() = 20 the loop runs i = 15 to 20 and produces Zeile15 to Zeile20.
                // DauerInJahren() is evaluated again on every pass; a null duration counts as 0
                // and gives i = -5 to 0.
                for (int i = (_elProdHv.DauerInJahren() ?? 0) - 5; i <= (_elProdHv.DauerInJahren() ?? 0); i++)
                {
                    // Each row gets a fresh list, so rows never share variable lists. The
                    // JahrAlter column comes from DatumZuTerminZuBetrag with insuredPerson; the
                    // other columns are looked up by year index i.
                    List<BT_DruckVarWert> variablenListeZeile = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("JahrAlter", DatumZuTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6, insuredPerson)),
                        new BT_DruckVarWert("Btrg", BeitragBruttoGemaessZahlweise(_hvProd, i)),
                        new BT_DruckVarWert("GarKapital", GarantierteKapitalabfindung(_hvProd, i)),
                        new BT_DruckVarWert("Kapital_Z1", GesamteKapitalabfindungOhneBwr(_hvProd, BT_ST_Szenario.basisszenario, i)),
                        new BT_DruckVarWert("Kapital_Z2", GesamteKapitalabfindungOhneBwr(_hvProd, BT_ST_Szenario.pessimistisch, i)),
                        new BT_DruckVarWert("Kapital_Z3", GesamteKapitalabfindungOhneBwr(_hvProd, BT_ST_Szenario.optimistisch, i)),
                        new BT_DruckVarWert("Kapital_Z4", GesamteKapitalabfindungOhneBwr(_hvProd, BT_ST_Szenario.Zusatzszenario_50, i))
                    };
                    // A row is a single variable whose name is "Zeile" plus the index and whose
                    // value is the whole column list, e.g. "Zeile17" for i = 17; distinct indexes
                    // keep the names unique within the block.
                    infoTabelleAblaufZeilen.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, variablenListeZeile));
                }
                // Links the rows to the header block appended just before. The header is added to
                // m_variantenListe only once and is additionally reachable from the rows.
                infoTabelleAblaufZeilen.TabellenKopf = infoTabelleAblauf;
                m_inhaltsverzeichnis.Add(infoTabelleAblaufZeilen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(infoTabelleAblaufZeilen);
            }
            //Leistungen bei Tod
            if (_elProdHv.IstFondsgebunden())
            {
                // Fund-linked death section. Non-fund-linked tariffs get their death section from
                // AnhaengenBaustein_BT004_B2(_hvProd, false) in the else branch instead, so blocks
                // 2010 to 2012 appear only for fund-linked tariffs.
                BT_DruckInfo infoTodvwl_B2a_2 = new BT_DruckInfo("8_B2a.2")
                {
                    VariantenNrInReport = 2010,
                    BausteinAufNeuerSeite = true
                };
                List<BT_DruckVarWert> VarListeB2a_2 = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)),
                    new BT_DruckVarWert("Wert", _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme).ToString("N2"))
                };
                infoTodvwl_B2a_2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Tod", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(infoTodvwl_B2a_2.Inhaltsverzeichnis);
                infoTodvwl_B2a_2.VariablenListe = VarListeB2a_2;
                m_variantenListe.Add(infoTodvwl_B2a_2);

                // Header of the death table, again with the premium text and the fund-share
                // percentages of all four scenarios as columns Z1 to Z4.
                BT_DruckInfo infoTodvwl_B2a_2a = new BT_DruckInfo("8_B2a.2a") {VariantenNrInReport = 2011};
                VarListeB2a_2 = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("BT000_Z9", Beitragstext(_elProdHv, false)),
                    new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.basisszenario)),
                    new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.pessimistisch)),
                    new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.optimistisch)),
                    new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Zusatzszenario_50))
                };
                infoTodvwl_B2a_2a.VariablenListe = VarListeB2a_2;
                m_inhaltsverzeichnis.Add(infoTodvwl_B2a_2a.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(infoTodvwl_B2a_2a);

                BT_DruckInfo infoTodvwl_B2a_2Zeilen = new BT_DruckInfo("8_B2a.2b")
                {
                    VariantenNrInReport = 2012,
                    Abstand = BT_BausteinAbstand.Klein,
                    ZusatzInfo = BT_BausteinZusatzInfo.TabellenBaustein,
                    VariablenListe = new List<BT_DruckVarWert>()
                };
                // One row per index from 0 up to, but excluding, VerlaufswerteTodesfall(_hvProd),
                // which is re-evaluated on each pass. A result of 3 gives Zeile0, Zeile1 and
                // Zeile2; a result of 0 or less yields an empty table.
                for (int i = 0; i < VerlaufswerteTodesfall(_hvProd); i++)
                {
                    if (_elProdHv.Beginn_DateTime != null)
                    {
                        // The date column is looked up with the base scenario and the
                        // GesamteTodesfallleistung_12 kind, so one date serves all four scenario
                        // columns of the row; the death values themselves come from
                        // GesamteTodLeistungVorher per scenario.
                        VarListeB2a_2 = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.basisszenario)),
                            new BT_DruckVarWert("Beitrag", BeitragBruttoGemaessZahlweise(_hvProd, i)),
                            new BT_DruckVarWert("TodGar", GarantierteTodLeistung(_hvProd, i)),
                            new BT_DruckVarWert("WertGes_Z1", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.basisszenario, i)),
                            new BT_DruckVarWert("WertGes_Z2", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.pessimistisch, i)),
                            new BT_DruckVarWert("WertGes_Z3", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.optimistisch, i)),
                            new BT_DruckVarWert("WertGes_Z4", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.Zusatzszenario_50, i))
                        };
                    }
                    infoTodvwl_B2a_2Zeilen.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VarListeB2a_2));
                }
                // Rows of the death table point to header 8_B2a.2a, mirroring the link set in the
                // payout-phase section.
                infoTodvwl_B2a_2Zeilen.TabellenKopf = infoTodvwl_B2a_2a;
                m_inhaltsverzeichnis.Add(infoTodvwl_B2a_2Zeilen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(infoTodvwl_B2a_2Zeilen);
            }
            else
            {
                //nicht-fondsgebundene Variante 2.4 (= BT004_B2
                AnhaengenBaustein_BT004_B2(_hvProd, false);
            }
            // Leistungen bei Kündigung
            BT_DruckInfo infoKuendigungvwl_B3 = new BT_DruckInfo("8_B100") { 
                VariantenNrInReport = 2020,
                BausteinAufNeuerSeite = true
            };
            // The surrender title block 8_B100 is added for every tariff, whether fund-linked or
            // not; only the table that follows depends on the product type.
            List<BT_DruckVarWert> VarListeB3 = new List<BT_DruckVarWert>
            {
                new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv))
            };
            infoKuendigungvwl_B3.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Kündigung", EintragAnzeigen = true };
            m_inhaltsverzeichnis.Add(infoKuendigungvwl_B3.Inhaltsverzeichnis);
            infoKuendigungvwl_B3.VariablenListe = VarListeB3;
            m_variantenListe.Add(infoKuendigungvwl_B3);
            // Fund-linked surrender table: header with four scenario percentages, and rows with
            // four scenario columns filled from GesamterRueckkaufswert.
            if (_elProdHv.IstFondsgebunden())
            {

                BT_DruckInfo infoKuendigungvwl_B3_3a = new BT_DruckInfo("8_B3.3a") { VariantenNrInReport = 2025 };
                VarListeB3 = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("BT000_Z9", Beitragstext(_elProdHv, false)),
                    new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.basisszenario)),
                    new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.pessimistisch)),
                    new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.optimistisch)),
                    new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Zusatzszenario_50))
                };
                infoKuendigungvwl_B3_3a.VariablenListe = VarListeB3;
                m_inhaltsverzeichnis.Add(infoKuendigungvwl_B3_3a.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(infoKuendigungvwl_B3_3a);

                // Rows block for the fund-linked surrender table. Unlike the death table, its row
                // count comes from the term, not from VerlaufswerteTodesfall.
                BT_DruckInfo infoKuendigungvwl_B3_3Zeilen = new BT_DruckInfo("8_B3.3b")
                {
                    VariantenNrInReport = 2026, 
                    Abstand = BT_BausteinAbstand.Klein,
                    ZusatzInfo = BT_BausteinZusatzInfo.TabellenBaustein,
                    VariablenListe = new List<BT_DruckVarWert>()
                };
                //Alle Werte der vwl-Tabellen ausdrucken, nicht nur die, die auch Eingang in das Ergebnis (z.B. RB) hatten
                for (int i = 0; i <= _elProdHv.DauerInJahren() - 1; i++)
                {
                    // The loop bound is DauerInJahren() - 1 on a nullable int. With a term of 20
                    // it runs i = 0 to 19 and builds 20 rows. With a null term the lifted
                    // comparison is false, so the table stays empty; unlike the payout-phase loop,
                    // no ?? 0 fallback applies.
                    VarListeB3 = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.basisszenario)),
                        new BT_DruckVarWert("Beitrag", BeitragBruttoGemaessZahlweise(_hvProd, i)),
                        new BT_DruckVarWert("RueckGar", GarantierterRueckkaufswert(_hvProd, i)),
                        new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.basisszenario, i)),
                        new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.pessimistisch, i)),
                        new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.optimistisch, i)),
                        new BT_DruckVarWert("WertGes_Z4", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.Zusatzszenario_50, i))
                    };
                    infoKuendigungvwl_B3_3Zeilen.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VarListeB3));
                }
                // Links the fund-linked surrender rows to header 8_B3.3a, which was appended just
                // before them.
                infoKuendigungvwl_B3_3Zeilen.TabellenKopf = infoKuendigungvwl_B3_3a;
                m_inhaltsverzeichnis.Add(infoKuendigungvwl_B3_3Zeilen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(infoKuendigungvwl_B3_3Zeilen);
            }
            else
            {
                // Non-fund-linked surrender tables come in two variants chosen by
                // HatInvestBonus(). Their rows are built identically; only the header and template
                // names differ, and the bonus variant adds FondsZins_Z1 to FondsZins_Z3 with the
                // fund-share rates.
                if (_elProdHv.HatInvestBonus())
                {
                    // Header 8_B3.2a: rates from GesamtzinssatzVorRB and fund-share rates, each
                    // for three scenarios only; Zusatzszenario_50 has no column in the
                    // non-fund-linked surrender tables.
                    BT_DruckInfo infoKuendigungvwl_B3_2a = new BT_DruckInfo("8_B3.2a") { VariantenNrInReport = 2023 };
                    VarListeB3 = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT000_Z9", Beitragstext(_elProdHv, false)),
                        new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.basisszenario)),
                        new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.pessimistisch)),
                        new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.optimistisch)),
                        new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.basisszenario)),
                        new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.pessimistisch)),
                        new BT_DruckVarWert("FondsZins_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.optimistisch))
                    };
                    infoKuendigungvwl_B3_2a.VariablenListe = VarListeB3;
                    m_inhaltsverzeichnis.Add(infoKuendigungvwl_B3_2a.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(infoKuendigungvwl_B3_2a);
                    
                    // Rows block 8_B3.2b, linked to header 8_B3.2a after the loop.
                    BT_DruckInfo infoKuendigungvwl_B3_2Zeilen = new BT_DruckInfo("8_B3.2b")
                    {
                        VariantenNrInReport = 2024,
                        Abstand = BT_BausteinAbstand.Klein,
                        ZusatzInfo = BT_BausteinZusatzInfo.TabellenBaustein,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };
                    //Alle Werte der vwl-Tabellen ausdrucken, nicht nur die, die auch Eingang in das Ergebnis (z.B. RB) hatten
                    for (int i = 0; i <= _elProdHv.DauerInJahren() - 1; i++)
                    {
                        if (_elProdHv.Beginn_DateTime != null)
                        {
                            // Each row pairs a surrender value with a premium-free pension per
                            // scenario. RueckGar and RenteGar hold the guaranteed values; WertGes
                            // and RenteGes hold the totals for the base, pessimistic and
                            // optimistic scenarios.
                            VarListeB3 = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.basisszenario)),
                                new BT_DruckVarWert("Beitrag", BeitragBruttoGemaessZahlweise(_hvProd, i)),
                                new BT_DruckVarWert("RueckGar", GarantierterRueckkaufswert(_hvProd, i)),
                                new BT_DruckVarWert("RenteGar", GarantierteBeitragsfreieRenteBeiKuendigung(_hvProd, i)),
                                new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.basisszenario, i)),
                                new BT_DruckVarWert("RenteGes_Z1", GesamteBeitragsfreieRenteBeiKuendigung(_hvProd, BT_ST_Szenario.basisszenario, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.pessimistisch, i)),
                                new BT_DruckVarWert("RenteGes_Z2", GesamteBeitragsfreieRenteBeiKuendigung(_hvProd, BT_ST_Szenario.pessimistisch, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.optimistisch, i)),
                                new BT_DruckVarWert("RenteGes_Z3", GesamteBeitragsfreieRenteBeiKuendigung(_hvProd, BT_ST_Szenario.optimistisch, i))
                            };
                        }
                        infoKuendigungvwl_B3_2Zeilen.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VarListeB3));
                    }
                    infoKuendigungvwl_B3_2Zeilen.TabellenKopf = infoKuendigungvwl_B3_2a;
                    m_inhaltsverzeichnis.Add(infoKuendigungvwl_B3_2Zeilen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(infoKuendigungvwl_B3_2Zeilen);
                }
                else
                {
                    // Header 8_B3.1a for tariffs without the bonus: premium text and the three
                    // GesamtzinssatzVorRB rates, with no fund-share columns.
                    BT_DruckInfo infoKuendigungvwl_B3_1a = new BT_DruckInfo("8_B3.1a") { VariantenNrInReport = 2021 };
                    VarListeB3 = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT000_Z9", Beitragstext(_elProdHv, false)),
                        new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.basisszenario)),
                        new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.pessimistisch)),
                        new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.optimistisch))
                    };
                    infoKuendigungvwl_B3_1a.VariablenListe = VarListeB3;
                    m_inhaltsverzeichnis.Add(infoKuendigungvwl_B3_1a.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(infoKuendigungvwl_B3_1a);
                    
                    BT_DruckInfo infoKuendigungvwl_B3_1Zeilen = new BT_DruckInfo("8_B3.1b")
                    {
                        VariantenNrInReport = 2022,
                        Abstand = BT_BausteinAbstand.Klein,
                        ZusatzInfo = BT_BausteinZusatzInfo.TabellenBaustein,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };
                    //Alle Werte der vwl-Tabellen ausdrucken, nicht nur die, die auch Eingang in das Ergebnis (z.B. RB) hatten
                    for (int i = 0; i <= _elProdHv.DauerInJahren() - 1; i++)
                    {
                        if (_elProdHv.Beginn_DateTime != null)
                        {
                            // Same columns and order as the bonus variant's rows, so a change to
                            // the row layout has to be made in both loops to keep the two
                            // templates consistent.
                            VarListeB3 = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.basisszenario)),
                                new BT_DruckVarWert("Beitrag", BeitragBruttoGemaessZahlweise(_hvProd, i)),
                                new BT_DruckVarWert("RueckGar", GarantierterRueckkaufswert(_hvProd, i)),
                                new BT_DruckVarWert("RenteGar", GarantierteBeitragsfreieRenteBeiKuendigung(_hvProd, i)),
                                new BT_DruckVarWert("WertGes_Z1", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.basisszenario, i)),
                                new BT_DruckVarWert("RenteGes_Z1", GesamteBeitragsfreieRenteBeiKuendigung(_hvProd, BT_ST_Szenario.basisszenario, i)),
                                new BT_DruckVarWert("WertGes_Z2", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.pessimistisch, i)),
                                new BT_DruckVarWert("RenteGes_Z2", GesamteBeitragsfreieRenteBeiKuendigung(_hvProd, BT_ST_Szenario.pessimistisch, i)),
                                new BT_DruckVarWert("WertGes_Z3", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.optimistisch, i)),
                                new BT_DruckVarWert("RenteGes_Z3", GesamteBeitragsfreieRenteBeiKuendigung(_hvProd, BT_ST_Szenario.optimistisch, i))
                            };
                        }
                        infoKuendigungvwl_B3_1Zeilen.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VarListeB3));
                    }
                    infoKuendigungvwl_B3_1Zeilen.TabellenKopf = infoKuendigungvwl_B3_1a;
                    m_inhaltsverzeichnis.Add(infoKuendigungvwl_B3_1Zeilen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(infoKuendigungvwl_B3_1Zeilen);
                }
            }

            // Extra block 8_B3b.1 after the surrender table, only for non-fund-linked tariffs
            // where TarifEndung(_elProdHv, 2) equals 5. It is given no variables here, uses the
            // small spacing and has a hidden contents entry.
            if (!_elProdHv.IstFondsgebunden() && TarifEndung(_elProdHv, 2) == 5)
            {
                BT_DruckInfo infoKuendigungvwl_B3b_1 = new BT_DruckInfo("8_B3b.1") { VariantenNrInReport = 2035, Abstand = BT_BausteinAbstand.Klein };
                m_inhaltsverzeichnis.Add(infoKuendigungvwl_B3b_1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(infoKuendigungvwl_B3b_1);
            }

            // Leistungen bei Beitragsfreistellung
            BT_DruckInfo infoBFvwl_B4 = new BT_DruckInfo("8_B101") { 
                VariantenNrInReport = 2040,
                BausteinAufNeuerSeite = true };
            // Title block 8_B101 of the premium-free section, added for every tariff like the
            // surrender title.
            List<BT_DruckVarWert> VarListeB4 = new List<BT_DruckVarWert>
            {
                new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv))
            };
            infoBFvwl_B4.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Beitragsfreistellung", EintragAnzeigen = true };
            m_inhaltsverzeichnis.Add(infoBFvwl_B4.Inhaltsverzeichnis);
            infoBFvwl_B4.VariablenListe = VarListeB4;
            m_variantenListe.Add(infoBFvwl_B4);
            // The premium-free table is chosen by three tests in turn: fund-linked, then
            // conventional with bonus, then conventional without bonus. A tariff that is neither
            // fund-linked nor conventional gets only the title block above.
            if (_elProdHv.IstFondsgebunden())
            {
                // Header 8_B4.1a holds only the four fund-share percentages; unlike the headers of
                // the other sections, no premium text is passed.
                BT_DruckInfo infoBFvwl_B4_4a = new BT_DruckInfo("8_B4.1a") { VariantenNrInReport = 2041 };
                VarListeB4 = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.basisszenario)),
                    new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.pessimistisch)),
                    new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.optimistisch)),
                    new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Zusatzszenario_50))
                };
                infoBFvwl_B4_4a.VariablenListe = VarListeB4;
                m_inhaltsverzeichnis.Add(infoBFvwl_B4_4a.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(infoBFvwl_B4_4a);

                BT_DruckInfo infoBFvwl_B4_4Zeilen = new BT_DruckInfo("8_B4.1b")
                {
                    VariantenNrInReport = 2042,
                    Abstand = BT_BausteinAbstand.Klein,
                    ZusatzInfo = BT_BausteinZusatzInfo.TabellenBaustein,
                    VariablenListe = new List<BT_DruckVarWert>()
                };
                // Rows run from i = 1 up to anzahljahreBeitrag - 1, where anzahljahreBeitrag is
                // DauerInJahren() minus GetAbrufphaseJahre(), with null taken as 0. A term of 30
                // with 5 such years gives 25 and rows Zeile1 to Zeile24. Index 0 is never printed,
                // and a result of 1 or less leaves the table empty.
                for (int i = 1; i < anzahljahreBeitrag; i++)
                {
                    List<BT_DruckVarWert> variablenListeZeile = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteBeitragsfreie_148, BT_ST_Szenario.basisszenario)),
                        new BT_DruckVarWert("GarKapital", GarantierteBeitragsfreieVersicherungsumme(_hvProd, i)),
                        new BT_DruckVarWert("WertGes_Z1", GesamteBeitragsfreieVersicherungssumme(_hvProd, BT_ST_Szenario.basisszenario, i)),
                        new BT_DruckVarWert("WertGes_Z2", GesamteBeitragsfreieVersicherungssumme(_hvProd, BT_ST_Szenario.pessimistisch, i)),
                        new BT_DruckVarWert("WertGes_Z3", GesamteBeitragsfreieVersicherungssumme(_hvProd, BT_ST_Szenario.optimistisch, i)),
                        new BT_DruckVarWert("WertGes_Z4", GesamteBeitragsfreieVersicherungssumme(_hvProd, BT_ST_Szenario.Zusatzszenario_50, i))
                    };
                    // Each premium-free row holds the date, the guaranteed sum from
                    // GarantierteBeitragsfreieVersicherungsumme and four scenario totals, keyed
                    // "Zeile" plus i starting at Zeile1.
                    infoBFvwl_B4_4Zeilen.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, variablenListeZeile));
                }
                infoBFvwl_B4_4Zeilen.TabellenKopf = infoBFvwl_B4_4a;
                m_inhaltsverzeichnis.Add(infoBFvwl_B4_4Zeilen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(infoBFvwl_B4_4Zeilen);
            }
            else if (_elProdHv.IstKonventionell() && _elProdHv.HatInvestBonus())
            {
                // Conventional tariff with bonus: the header holds three GesamtzinssatzVorRB rates
                // and three fund-share rates. The rows below have three scenario columns and no
                // Z4.
                BT_DruckInfo infoBFvwl_B4_5a = new BT_DruckInfo("8_B4.2a") { VariantenNrInReport = 2043 };
                VarListeB4 = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.basisszenario)),
                    new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.pessimistisch)),
                    new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.optimistisch)),
                    new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.basisszenario)),
                    new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.pessimistisch)),
                    new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.optimistisch))
                };
                infoBFvwl_B4_5a.VariablenListe = VarListeB4;
                m_inhaltsverzeichnis.Add(infoBFvwl_B4_5a.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(infoBFvwl_B4_5a);

                BT_DruckInfo infoBFvwl_B4_5Zeilen = new BT_DruckInfo("8_B4.2b")
                {
                    VariantenNrInReport = 2044,
                    Abstand = BT_BausteinAbstand.Klein,
                    ZusatzInfo = BT_BausteinZusatzInfo.TabellenBaustein,
                    VariablenListe = new List<BT_DruckVarWert>()
                };
                // Same index range as the fund-linked loop, 1 to anzahljahreBeitrag - 1, so all
                // three premium-free variants print the same number of rows for a given term.
                for (int i = 1; i < anzahljahreBeitrag; i++)
                {
                    List<BT_DruckVarWert> variablenListeZeile = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteBeitragsfreie_148, BT_ST_Szenario.basisszenario)),
                        new BT_DruckVarWert("GarKapital", GarantierteBeitragsfreieVersicherungsumme(_hvProd, i)),
                        new BT_DruckVarWert("WertGes_Z1", GesamteBeitragsfreieVersicherungssumme(_hvProd, BT_ST_Szenario.basisszenario, i)),
                        new BT_DruckVarWert("WertGes_Z2", GesamteBeitragsfreieVersicherungssumme(_hvProd, BT_ST_Szenario.pessimistisch, i)),
                        new BT_DruckVarWert("WertGes_Z3", GesamteBeitragsfreieVersicherungssumme(_hvProd, BT_ST_Szenario.optimistisch, i))
                    };
                    infoBFvwl_B4_5Zeilen.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, variablenListeZeile));
                }
                infoBFvwl_B4_5Zeilen.TabellenKopf = infoBFvwl_B4_5a;
                m_inhaltsverzeichnis.Add(infoBFvwl_B4_5Zeilen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(infoBFvwl_B4_5Zeilen);
            }
            else if (_elProdHv.IstKonventionell() && !_elProdHv.HatInvestBonus())
            {
                // Conventional tariff without bonus: the header holds only the three
                // GesamtzinssatzVorRB rates; the rows match the bonus variant's rows column for
                // column.
                BT_DruckInfo infoBFvwl_B4_6a = new BT_DruckInfo("8_B4.3a") { VariantenNrInReport = 2045 };
                VarListeB4 = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.basisszenario)),
                    new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.pessimistisch)),
                    new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.optimistisch))
                };
                infoBFvwl_B4_6a.VariablenListe = VarListeB4;
                m_inhaltsverzeichnis.Add(infoBFvwl_B4_6a.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(infoBFvwl_B4_6a);

                BT_DruckInfo infoBFvwl_B4_6Zeilen = new BT_DruckInfo("8_B4.3b")
                {
                    VariantenNrInReport = 2046,
                    Abstand = BT_BausteinAbstand.Klein,
                    ZusatzInfo = BT_BausteinZusatzInfo.TabellenBaustein,
                    VariablenListe = new List<BT_DruckVarWert>()
                };
                for (int i = 1; i < anzahljahreBeitrag; i++)
                {
                    List<BT_DruckVarWert> variablenListeZeile = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteBeitragsfreie_148, BT_ST_Szenario.basisszenario)),
                        new BT_DruckVarWert("GarKapital", GarantierteBeitragsfreieVersicherungsumme(_hvProd, i)),
                        new BT_DruckVarWert("WertGes_Z1", GesamteBeitragsfreieVersicherungssumme(_hvProd, BT_ST_Szenario.basisszenario, i)),
                        new BT_DruckVarWert("WertGes_Z2", GesamteBeitragsfreieVersicherungssumme(_hvProd, BT_ST_Szenario.pessimistisch, i)),
                        new BT_DruckVarWert("WertGes_Z3", GesamteBeitragsfreieVersicherungssumme(_hvProd, BT_ST_Szenario.optimistisch, i))
                    };
                    infoBFvwl_B4_6Zeilen.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, variablenListeZeile));
                }
                infoBFvwl_B4_6Zeilen.TabellenKopf = infoBFvwl_B4_6a;
                m_inhaltsverzeichnis.Add(infoBFvwl_B4_6Zeilen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(infoBFvwl_B4_6Zeilen);
            }
            // Appends a further block group after all sections. m_inhaltsverzeichnis is passed by
            // ref, so the callee may replace the list the field refers to, not only add entries to
            // it.
            AnhaengenBausteinB2(_hvProd, ref m_inhaltsverzeichnis);
        }
    }
}
