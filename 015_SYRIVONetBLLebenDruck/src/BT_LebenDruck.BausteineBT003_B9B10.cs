/*
 * Appends the print blocks for benefits during the annuity phase of a product with a care option.
 * It resets the surplus data first and returns early when the main insurance has no care option.
 * Otherwise it appends, in print order, a header block, an optional block for the main product, a
 * spacer, a table head, a table-rows block, a closing footer group and a footnote. Each block is a
 * BT_DruckInfo added to m_variantenListe, with its own entry added to m_inhaltsverzeichnis.
 * Whether the product is BAV decides the variant numbers, which benefit course sets the number of
 * rows, and whether the rows get a Kapital column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.VersorgungBasis;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Anhaengen des Bausteins BT003_B9
        /// BT003 GVG/2.1.0
        /// </summary>
        /// <param name="_prod">Das zu pruefende Produkt</param>
        private void AnhaengenBaustein_BT003_B9(BT_Produkt _prod)
        {
            // Both resets run before the care-option check, so they take effect even when the
            // method then appends nothing.
            base.ResetUeberschuesse(_prod);
            base.ResetUeberschuesseZuzahlung(_prod);

            BT_Elementarprodukt hauptVers = _prod.GetHauptVersicherung();
            // With no care option on the main insurance, no block from this method reaches
            // m_variantenListe or m_inhaltsverzeichnis.
            if (hauptVers.HatPflegeoption() == false)
                return;

            StringBuilder TextstellenGesZinsRBv = new StringBuilder();
            if (base.Ansammlungszins(false) != null)
                TextstellenGesZinsRBv.Append(base.Ansammlungszins(false).Value.ToString("N2"));
            else
                TextstellenGesZinsRBv.Append("<nicht gegeben>");

            // The rate is formatted with two decimals in the current culture, for example 2.5
            // becomes "2,50" under a German culture. When no rate is given, a placeholder text is
            // printed instead.
            StringBuilder TextstellenGesZinsRB = new StringBuilder();
            if (base.AnsammlungszinsTeildyn(false) != null)
                TextstellenGesZinsRB.Append(base.AnsammlungszinsTeildyn(false).Value.ToString("N2"));
            else
                TextstellenGesZinsRB.Append("<nicht gegeben>");

            // These variables are reused for several blocks in turn. Each block takes the object
            // it holds at the time it is added to m_variantenListe.
            BT_DruckInfo varInfo = null;
            BT_DruckInfo druckInfoNeu = null;
            List<BT_DruckVarWert> druckVarWertListe = null;

            // Bausteintabelle und Variablenliste fuer Kapitalisierte Todesfallleistung
            BT_DruckInfo druckInfoTodesfallleistung = null;

            // A missing duration or call-phase length counts as 0. The remaining term is clamped
            // at zero: duration 25 with call phase 5 gives 20, while call phase 30 gives 0 rather
            // than -5.
            int dauerInMonaten = hauptVers.DauerInJahren() ?? 0;
            int _Laufzeit = Math.Max(dauerInMonaten - (hauptVers.GetAbrufphaseJahre() ?? 0), 0);

            // The header variant number depends on BAV. Both variants force the header onto a new
            // page.
            if (_prod.IstBav())
            {
                // BT003_B9.2aa Hinweistext BAV 
                varInfo = new BT_DruckInfo("3_B9.2aa");
                varInfo.VariantenNrInReport = 595;
                varInfo.BausteinAufNeuerSeite = true;
            }
            else
            {
                // BT003_B9.1a Hinweistext LV/PH
                varInfo = new BT_DruckInfo("3_B9.1a");
                // deutsche Variante Nr. laut Fachtabelle 
                varInfo.VariantenNrInReport = 590;
                varInfo.BausteinAufNeuerSeite = true;
            }


            // BT003_Z7
            druckVarWertListe = new List<BT_DruckVarWert>()
            {new BT_DruckVarWert("BT000_Z7", PlusText(hauptVers))};


            // BT003_Z8
            if (hauptVers.HatAbrufphase() == true)
            {
                // bei aufgeschobener Rentenzahlung BeginnAbrufphaseText
                druckVarWertListe.Add(new BT_DruckVarWert("RenBegDatum", base.BeginnAbrufphaseText(hauptVers)));
            }
            else
            {
                // ohne aufgeschobener Rentenzahlung: Todestag
                // Ablauf_DateTime ist immer auf Todestag + 1, da Ablauf=30.6. <=> PVe=1.7.
                if (hauptVers.Ablauf_DateTime != null)
                {
                    druckVarWertListe.Add(new BT_DruckVarWert("RenBegDatum", hauptVers.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    druckVarWertListe.Add(new BT_DruckVarWert("RenBegDatum", "<Datum falsch oder nicht vorhanden>"));
                }
            }
            
            // BT003_Z37
            // BT003_Z22
            druckVarWertListe.Add(new BT_DruckVarWert("GesZinsRB", TextstellenGesZinsRB.ToString() + " %)"));
            druckVarWertListe.Add(new BT_DruckVarWert("BT003_Z37", LiefereTextVariableBT003_Z37(_prod)));
            // GesWert uses the scenario from GetSzenario() and the clamped remaining term from
            // above. The same value is computed again for the table head.
            druckVarWertListe.Add(new BT_DruckVarWert("GesWert", base.GesamteKapitalabfindungOhneBwr(_prod, GetSzenario(), _Laufzeit)));

            // BT000_B3 Inhaltsverzeichnis
            varInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
            {
                Inhalt = "Leistungen im Rentenbezug",
                EintragAnzeigen = true
            };
            // Only this header gets a visible table-of-contents entry. Every later block in this
            // method adds an entry with EintragAnzeigen false.
            m_inhaltsverzeichnis.Add(varInfo.Inhaltsverzeichnis);

            varInfo.VariablenListe = druckVarWertListe;

            // The block's position in m_variantenListe fixes its place in the printout, so the
            // order of the Add calls below is the print order.
            m_variantenListe.Add(varInfo);

            // BT003_B4
            if (_hvProd.IstBav())
            {
                // Block BT000_B4 is appended for _hvProd right after the header.
                // m_inhaltsverzeichnis is passed by ref.
                this.AnhaengenBausteinBT000_B4(_hvProd, ref m_inhaltsverzeichnis);
            }

            // BT003_B9.2ab Erlauterung zu aufgeschobener Rentenzahlung
            if (_prod.IstBav())
            {
                // This BAV-only explanation block is given the same variable list object as the
                // header, so both blocks print from identical variables.
                varInfo = new BT_DruckInfo("3_B9.2ab");
                // deutsche Variante Nr. laut Fachtabelle 
                varInfo.VariantenNrInReport = 596;
                varInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    EintragAnzeigen = false
                };
                m_inhaltsverzeichnis.Add(varInfo.Inhaltsverzeichnis);
                varInfo.VariablenListe = druckVarWertListe;
                m_variantenListe.Add(varInfo);
            }

            // BT003_B10 Freizeilenleiste
            this.AnhaengenBausteinBT000_B10(_prod);

            // BT003_B9a Tabelle der Werte im Rentenbezug
            if (_prod.IstBav())
            {
                // BT003_B9a.2a Tabellenkopf mit Abstand
                druckInfoNeu = new BT_DruckInfo("3_B9a.2a");
                // This table head is kept in druckInfoTodesfallleistung and is later set as the
                // TabellenKopf of the rows block.
                druckInfoNeu.VariantenNrInReport = 593;
                druckVarWertListe = new List<BT_DruckVarWert>()
                {
                    new BT_DruckVarWert("GesWert", base.GesamteKapitalabfindungOhneBwr(_prod, 
                        GetSzenario(), _Laufzeit))
                };
                druckInfoNeu.VariablenListe = druckVarWertListe;
                m_inhaltsverzeichnis.Add(
                    druckInfoNeu.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        EintragAnzeigen = false
                    });
                m_variantenListe.Add(druckInfoNeu);
                druckInfoTodesfallleistung = druckInfoNeu;
                // BT003_B9a.2b Tabellenzeilen
                druckInfoNeu = new BT_DruckInfo("3_B9a.2b");
                druckInfoNeu.VariantenNrInReport = 594;
                // The rows are spaced one line apart, with a free line before them and the end of
                // the second indent.
                druckInfoNeu.Abstand = BT_BausteinAbstand.EineZeile;
                druckInfoNeu.ZusatzInfo = BT_BausteinZusatzInfo.freieZeileVor_EndeEinzug2;


                druckInfoNeu.VariablenListe = new List<BT_DruckVarWert>();
                // This recomputes the same duration as above. Neither value changed in between.
                dauerInMonaten = hauptVers.DauerInJahren() ?? 0;
                int dauerAufschubInMonaten = hauptVers.GetAbrufphaseJahre() ?? 0;
                // For BAV, the number of rows equals the entry count of the first total
                // death-benefit course under the RechnungszinsMinusUW scenario. If there is no
                // such course, the rows block is still appended but has no rows.
                BT_Verlauf gesRenteVerlauf = _prod.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteTodesfallleistung_187 && p.UeberschussSatzTyp == BT_ST_Szenario.RechnungszinsMinusUW);

                // Wenn aufgeschobene Rentenzahlung <> 0, dann ist der erste Eintrag der Zeitpunkt
                // des Beginns des Rentenbezugs und nicht unbedingt der Zeitpunkt des 
                // Beginns der Pflegerente
                int indexDerBeginnPflr = Math.Max(dauerInMonaten - dauerAufschubInMonaten, 0);

                if (gesRenteVerlauf != null)
                {
                    for (int i = Math.Max(dauerInMonaten - dauerAufschubInMonaten, 0);
                        i < Math.Max(dauerInMonaten - dauerAufschubInMonaten, 0) + gesRenteVerlauf.Verlaufseintrag.Count();
                        i++)
                    {
                        List<BT_DruckVarWert> listUEbergabe = new List<BT_DruckVarWert>();
                        listUEbergabe.Add(new BT_DruckVarWert(
                            "Datum", 
                            SucheTerminZuBetrag(_prod, i, 
                                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRente_129)));
                        // Only WertGes_Z1 uses the index relative to the start of the care
                        // annuity: i minus 20 gives 0, 1 and 2 in the example. Datum, WertGes_Z2,
                        // WertGes_Z3 and Tod are looked up with the absolute i.
                        listUEbergabe.Add(new BT_DruckVarWert("WertGes_Z1", 
                            base.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.RechnungszinsMinusUW, 
                            i - indexDerBeginnPflr)));
                        listUEbergabe.Add(new BT_DruckVarWert("WertGes_Z2", 
                            base.RentenerhoehungBeiPflegeoption(_prod, i, 
                            BT_ST_Szenario.RechnungszinsMinusUW)));
                        listUEbergabe.Add(new BT_DruckVarWert("WertGes_Z3", 
                            base.RenteBeiPflegeoption(_prod, i, 
                            BT_ST_Szenario.RechnungszinsMinusUW)));

                        // druckVarWertListe now refers to this row's list, so the Tod entry below
                        // becomes part of the row.
                        druckVarWertListe = listUEbergabe;

                        // The first row prints the footnote marker "*)" in place of a death
                        // benefit. Every later row prints the value from
                        // GesamteTodLeistungNachher.
                        if (i == Math.Max(dauerInMonaten - dauerAufschubInMonaten, 0))
                        {
                            // Variante 3_B9.1b wird nur einmalig bei 
                            // Beginn der Pflegerente ausgegeben.
                            druckVarWertListe.Add(new BT_DruckVarWert("Tod", "*)"));
                        }
                        else
                        {
                            // Variabe zum Schreiben des Textes
                            // "Im Todesfall sind 10% zusätzlich zu den dann gültigen Rentenerhöhungen zahlbar"
                            druckVarWertListe.Add(new BT_DruckVarWert("Tod", base.GesamteTodLeistungNachher(_prod, BT_ST_Szenario.RechnungszinsMinusUW, i)));
                        }

                        // Each row is stored as a single variable whose value is the row's whole
                        // variable list, keyed by "Zeile" plus the absolute index.
                        druckInfoNeu.VariablenListe.Add(
                            new BT_DruckVarWert("Zeile" + i, druckVarWertListe));
                    }
                }

                // This links the rows block to the head block appended just before it.
                druckInfoNeu.TabellenKopf = druckInfoTodesfallleistung;
                m_inhaltsverzeichnis.Add(druckInfoNeu.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfoNeu);
                //deutsch: 599 3_B9.Fuss
                // erst der Fussbaustein
                // Block am Fuss des Berichts schliessen

                BT_DruckInfoGruppen dstSummeGruppe = new BT_DruckInfoGruppen("3_B9.Fuss");
                dstSummeGruppe.VariantenNrInReport = 599;
                BT_DruckInfoErweitert blockLeben = new BT_DruckInfoErweitert("BlockLeben");
                blockLeben.ZusatzInfo = BT_BausteinZusatzInfo.beideKlammernEinEnde;
                blockLeben.DeleteObj = true;
                dstSummeGruppe.AddGruppeelemente(blockLeben);
                m_inhaltsverzeichnis.Add(dstSummeGruppe.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(dstSummeGruppe);
            }
            else
            {
                // BT003_B9a.1a Tabellenkopf mit Abstand
                druckInfoNeu = new BT_DruckInfo("3_B9a.1a");
                druckInfoNeu.VariantenNrInReport = 591;
                druckVarWertListe = new List<BT_DruckVarWert>()
                {
                    new BT_DruckVarWert("GesWert", base.GesamteKapitalabfindungOhneBwr(_prod, 
                        GetSzenario(), _Laufzeit))
                };
                druckInfoNeu.VariablenListe = druckVarWertListe;
                m_inhaltsverzeichnis.Add(
                    druckInfoNeu.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        EintragAnzeigen = false
                    });
                m_variantenListe.Add(druckInfoNeu);
                druckInfoTodesfallleistung = druckInfoNeu;

                // BT003_B9a.1b Tabellenzeilen
                druckInfoNeu = new BT_DruckInfo("3_B9a.1b");
                druckInfoNeu.VariantenNrInReport = 592;
                druckInfoNeu.Abstand = BT_BausteinAbstand.EineZeile;
                druckInfoNeu.ZusatzInfo = BT_BausteinZusatzInfo.freieZeileVor_EndeEinzug2;


                druckInfoNeu.VariablenListe = new List<BT_DruckVarWert>();
                dauerInMonaten = hauptVers.DauerInJahren() ?? 0;
                int dauerAufschubInMonaten = hauptVers.GetAbrufphaseJahre() ?? 0;
                // Outside BAV, the row count comes from the first course of possible one-off
                // capital payments under RechnungszinsMinusUW. If none exists, the table has no
                // rows.
                BT_Verlauf gesRenteVerlauf = _prod.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.MoeglicheEinmaligeKapitalzahlung_141 && p.UeberschussSatzTyp == BT_ST_Szenario.RechnungszinsMinusUW);

                // Wenn aufgeschobene Rentenzahlung <> 0, dann ist der erste Eintrag der Zeitpunkt
                // des Beginns des Rentenbezugs und nicht unbedingt der Zeitpunkt des 
                // Beginns der Pflegerente
                int indexDerBeginnPflr = Math.Max(dauerInMonaten - dauerAufschubInMonaten, 0);

                if (gesRenteVerlauf != null)
                {
                    for (int i = Math.Max(dauerInMonaten - dauerAufschubInMonaten, 0);
                        i < Math.Max(dauerInMonaten - dauerAufschubInMonaten, 0) + gesRenteVerlauf.Verlaufseintrag.Count();
                        i++)
                    {
                        // The row columns are built as in the BAV branch: WertGes_Z1 with the
                        // relative index and the other values with the absolute i.
                        List<BT_DruckVarWert> listUEbergabe = new List<BT_DruckVarWert>();
                        listUEbergabe.Add(new BT_DruckVarWert("Datum", 
                            SucheTerminZuBetrag(_prod, i, 
                            BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRente_129)));
                        listUEbergabe.Add(new BT_DruckVarWert("WertGes_Z1", 
                            base.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.RechnungszinsMinusUW, 
                            i - indexDerBeginnPflr)));
                        listUEbergabe.Add(new BT_DruckVarWert("WertGes_Z2",
                            base.RentenerhoehungBeiPflegeoption(_prod, i, 
                            BT_ST_Szenario.RechnungszinsMinusUW)));
                        listUEbergabe.Add(new BT_DruckVarWert("WertGes_Z3", 
                            base.RenteBeiPflegeoption(_prod, i, 
                            BT_ST_Szenario.RechnungszinsMinusUW)));

                        druckVarWertListe = listUEbergabe;

                        if (i == Math.Max(dauerInMonaten - dauerAufschubInMonaten, 0))
                        {
                            // Variante 3_B9.1b wird nur einmalig bei 
                            // Beginn der Pflegerente ausgegeben.
                            druckVarWertListe.Add(new BT_DruckVarWert("Tod", "*)"));
                            // Outside BAV, the first row also marks the Kapital column with "**)".
                            // Later rows print the one-off capital payment of the care annuity for
                            // that index.
                            druckVarWertListe.Add(new BT_DruckVarWert("Kapital", "**)"));
                        }
                        else
                        {
                            // Variabe zum Schreiben des Textes
                            // "Im Todesfall sind 10% zusätzlich zu den dann gültigen Rentenerhöhungen zahlbar"
                            druckVarWertListe.Add(new BT_DruckVarWert("Tod", base.GesamteTodLeistungNachher(_prod, BT_ST_Szenario.RechnungszinsMinusUW, i)));
                            druckVarWertListe.Add(new BT_DruckVarWert("Kapital", base.EinmaligeKapitalzahlungPflegeRente(_prod, i, BT_ST_Szenario.RechnungszinsMinusUW)));
                        }

                        druckInfoNeu.VariablenListe.Add(
                            new BT_DruckVarWert("Zeile" + i, druckVarWertListe));
                    }
                }

                // As in the BAV branch, the rows block points back to its head block, and its
                // table-of-contents entry is hidden.
                druckInfoNeu.TabellenKopf = druckInfoTodesfallleistung;
                m_inhaltsverzeichnis.Add(druckInfoNeu.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfoNeu);
                //deutsch: 599 3_B9.Fuss
                // erst der Fussbaustein
                // Block am Fuss des Berichts schliessen
                BT_DruckInfoGruppen summeGruppe = new BT_DruckInfoGruppen("3_B9.Fuss");
                summeGruppe.VariantenNrInReport = 599;
                // This footer group has the same name and variant number as in the BAV branch, but
                // here its element is named BlockBav.
                BT_DruckInfoErweitert dstBav = new BT_DruckInfoErweitert("BlockBav");
                dstBav.ZusatzInfo = BT_BausteinZusatzInfo.beideKlammernEinEnde;
                dstBav.DeleteObj = true;
                summeGruppe.AddGruppeelemente(dstBav);
                m_inhaltsverzeichnis.Add(summeGruppe.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(summeGruppe);
            }

            // BT003_B9.1b Fussnote
            if (_prod.IstBav())
            {
                // BT003_B9.2b Fussnote Variante BAV
                druckInfoNeu = new BT_DruckInfo("3_B9.2b");
                // deutsche Variante Nr. laut Fachtabelle 
                druckInfoNeu.VariantenNrInReport = 598;
                // The footnote is variant 598 for BAV and 597 otherwise. Both use a spacing of
                // zwei.
                druckInfoNeu.Abstand = BT_BausteinAbstand.zwei;
            }
            else
            {
                druckInfoNeu = new BT_DruckInfo("3_B9.1b");
                // deutsche Variante Nr. laut Fachtabelle 
                druckInfoNeu.VariantenNrInReport = 597;
                druckInfoNeu.Abstand = BT_BausteinAbstand.zwei;
            }

            // The footnote takes the BT003_Z22 text for the product as its only variable added
            // here.
            druckInfoNeu.VariablenListe.Add(
                new BT_DruckVarWert("BT003_Z22", LiefereTextVariableBT003_Z22(_prod)));
            m_inhaltsverzeichnis.Add(druckInfoNeu.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
            // The footnote is the last block appended, so it prints after the footer group that
            // closes the table.
            m_variantenListe.Add(druckInfoNeu);
        }

        /// <summary>
        /// Anhaengen des Bausteins BT003_B10
        /// BT003 GVG/2.1.0
        /// </summary>
        /// <param name="_prod">Das zu pruefende Produkt</param>
        private void AnhaengenBaustein_BT003_B10(BT_Produkt _prod)
        {
        }
    }
}
