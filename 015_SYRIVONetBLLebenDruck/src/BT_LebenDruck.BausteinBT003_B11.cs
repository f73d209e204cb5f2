/*
 * Builds the print blocks that show benefits if the start of the annuity is deferred, for one
 * product, and appends them to the shared lists m_variantenListe and m_inhaltsverzeichnis. The
 * single method first runs a chain of exit checks: tariff kind, term against premium-payment
 * duration, end age, and whether the product has a Verlauf series of type 241. It then adds a main
 * block with contract variables, and optional blocks for dynamics and riders. Finally it picks one
 * of five tariff families and adds header and table blocks for annuity and capital per scenario,
 * one table row per entry of that series. Each block created here gets a matching
 * table-of-contents entry added just before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck
    {
        #region Aufschub des Rentenbeginns

        /// <summary>
        /// Adds nothing and returns early when any exit condition holds. Otherwise it appends
        /// blocks in this order: the main block 4250, optional 4255 and 4260, then four blocks of
        /// one tariff family. Those four are an annuity header, an annuity table, a capital header
        /// and a capital table. Depending on the branch, BT000_Y2 may be inserted between the
        /// second and third. Reads the fields _elProdHv and _hvProd alongside the parameter _prod.
        /// </summary>
        private void AnhaengenBaustein_BT003_B11(BT_Produkt _prod)
        {
            // Both resets run before any exit check, so they take effect even when this method
            // ends without adding a block.
            ResetUeberschuesse(_prod);
            ResetUeberschuesseZuzahlung(_prod);
            // Tariff checks, end age, premium, dynamics and the per-tariff branch all read this
            // main insurance of _prod. The term and duration figures below come from the field
            // _elProdHv instead.
            BT_Elementarprodukt echterektuelle = _prod.GetHauptVersicherung();
            // Used only as an argument when the table rows compute their dates.
            BT_Person versichertePerson = _prod.GetVersichertePersonHV(PartnerListe);
            // Comfort annuities and tariffs with a survivor's annuity get no deferral section.
            if (echterektuelle.IstComfortRente())
                return;
            if (echterektuelle.HatHinterbliebenenrente())
                return;
            // Tariffs for which TarifEndung with argument 2 returns 51 are also excluded.
            var ausschlussTarifEndung = TarifEndung(echterektuelle, 2) == 51;
            if (ausschlussTarifEndung)
                return;

            // Starts as months, but is divided by 12 below and from then on holds years as a
            // decimal.
            decimal laufzeit_in_monaten = 0;

            // Only a positive LaufzeitMonate counts. A missing Dauer, a null value or zero all
            // leave 0.
            if (_elProdHv.Dauer != null)
            {
                if ((_elProdHv.Dauer.LaufzeitMonate ?? 0) > 0)
                {
                    laufzeit_in_monaten = _elProdHv.Dauer.LaufzeitMonate ?? 0;
                }
            }
            // Decimal division keeps fractions: 6 months become 0.5. Adding DauerInJahren 30 then
            // gives a term of 30.5 years.
            laufzeit_in_monaten /= 12;
            laufzeit_in_monaten += _elProdHv.DauerInJahren() ?? 0;
            // Premium-payment duration is built the same way: months divided by 12 plus whole
            // years. A null part counts as 0.
            decimal laufzeit_beitrag_in_monaten = _elProdHv.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0;
            laufzeit_beitrag_in_monaten /= 12;
            laufzeit_beitrag_in_monaten += _elProdHv.GetBeitragszahlungsdauerInJahren() ?? 0;

            // For tariffs with a call-off period, a payment duration equal to the term is
            // shortened by the call-off years. Example: term 30, payment 30, Abrufphase 5 leaves
            // payment 25.
            if (_hvProd.IstTarifMitAbrufzeitraum() && laufzeit_beitrag_in_monaten == laufzeit_in_monaten)
            {
                laufzeit_beitrag_in_monaten -= _elProdHv.GetAbrufphaseJahre() ?? 0;
            }

            // Exits when premiums stop before the term minus the call-off phase. Example: term 30,
            // Abrufphase 5, payment 25 gives 25 > 25, which is false, so it continues. With
            // payment 20 it gives 25 > 20 and exits. A payment duration of 0 never causes this
            // exit.
            if (laufzeit_in_monaten - (_elProdHv.GetAbrufphaseJahre() ?? 0) > laufzeit_beitrag_in_monaten
                && laufzeit_beitrag_in_monaten > 0)
                return;

            // Only end ages 62 to 69 inclusive pass. If Endalter is null, both lifted comparisons
            // are false, so the method continues.
            if (echterektuelle.Endalter < 62
                || echterektuelle.Endalter >= 70)
                return;

            // Takes the first Verlauf entry of type 241. Its number of Verlaufseintrag items sets
            // the number of rows in every table below.
            var gesamteRBbeiAufgeschobenen =
                _prod.Verlauf.FirstOrDefault(
                    p =>
                    p.ArtID ==
                    BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiAufgeschobenen_241);
            // A missing 241 entry counts as zero entries.
            var anzEintraege = gesamteRBbeiAufgeschobenen != null
                ? gesamteRBbeiAufgeschobenen.Verlaufseintrag.Count
                : 0;
            // Without any 241 entries there is nothing to tabulate, so no block at all is added.
            if (anzEintraege == 0)
                return;

            // Fond, Index oder Konventionell
            var ps = new StringBuilder();
            if (Ansammlungszins() != null)
                ps.Append(Ansammlungszins()?.ToString("N2"));
            else
                ps.Append("<nicht gegeben>");

            var pd = new StringBuilder();
            if (AnsammlungszinsTeildyn() != null)
                pd.Append(AnsammlungszinsTeildyn()?.ToString("N2"));
            else
                pd.Append("<nicht gegeben>");

            // Main block of the section. It starts on a new page and is the only block here whose
            // table-of-contents entry is shown.
            var bi = new BT_DruckInfoGruppen("3_B11.1")
                {VariantenNrInReport = 4250, BausteinAufNeuerSeite = true};

            // The list is filled in order: BT000_Z7, Termin, Brutto, VersText.
            var varListe = new List<BT_DruckVarWert>
            {
                new BT_DruckVarWert("BT000_Z7", PlusText(echterektuelle))
            };

            // Shifts the expiry date by 75 minus the end age. Example: expiry 01.01.2040 with
            // Endalter 65 gives 01.01.2050. A null Endalter counts as 0 and adds 75 years.
            varListe.Add(
                new BT_DruckVarWert("Termin",
                                    echterektuelle.Ablauf_DateTime.Value.AddYears(
                                        75 - (echterektuelle.Endalter ?? 0)).ToString("dd.MM.yyyy")));

            // Picks the first premium whose payment mode matches the product's and whose kind is
            // GesamtbeitragGemaessInkl_01.
            var beitrag = (echterektuelle.Beitrag.FirstOrDefault(
                beitr =>
                    beitr.Zahlungsweise == _prod.GetZahlweise() &&
                    beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01));
            // A null Betrag prints as 0 in N2 format.
            varListe.Add(new BT_DruckVarWert("Brutto", (beitrag.Betrag ?? 0).ToString("N2")));
            // Adds the wording for the main insurance only when the product has at least one
            // rider. Otherwise the text is empty.
            varListe.Add(new BT_DruckVarWert("VersText",
                                             _prod.GetZusatzVersicherungen().Count() > 0
                                                 ? "für die Hauptversicherung "
                                                 : ""));
            // PlusText is evaluated again here. When it is empty or whitespace, a BlockUeb element
            // flagged BlockUeberspringen is added to the group.
            if (String.IsNullOrWhiteSpace(PlusText(echterektuelle)))
            {
                var dil = new BT_DruckInfoErweitert("BlockUeb")
                    {ZusatzInfo = BT_BausteinZusatzInfo.BlockUeberspringen};
                // Registers a delete-line entry with arguments 1 and 1 on that element before it
                // joins the group.
                dil.AddDeleteZeile(1, 1);
                bi.AddGruppeelemente(dil);
            }

            // The visible entry is set on the block and then the same object is added to
            // m_inhaltsverzeichnis, so both refer to one instance.
            bi.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                {Inhalt = "Leistungen bei Aufschub des Rentenbeginns", EintragAnzeigen = true};
            m_inhaltsverzeichnis.Add(bi.Inhaltsverzeichnis);
            // From here bi holds the original list object. Later reassignments of the local
            // varListe do not change what this block prints.
            bi.VariablenListe = varListe;
            m_variantenListe.Add(bi);

            // Extra block 4255 only for contracts with dynamics, with a hidden contents entry.
            if (echterektuelle.HatDynamik())
            {
                var bi2 = new BT_DruckInfo("3_B11a.1")
                    {VariantenNrInReport = 4255, Abstand = BT_BausteinAbstand.Normal30};

                m_inhaltsverzeichnis.Add(bi2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis {EintragAnzeigen = false});
                m_variantenListe.Add(bi2);
            }

            // Extra block 4260 only when riders exist, which is the same condition used for
            // VersText.
            if (_prod.GetZusatzVersicherungen().Count() > 0)
            {
                var bi2 = new BT_DruckInfo("3_B11b.1")
                    {VariantenNrInReport = 4260, Abstand = BT_BausteinAbstand.Normal30};

                m_inhaltsverzeichnis.Add(bi2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis {EintragAnzeigen = false});
                m_variantenListe.Add(bi2);
            }

            // The int cast truncates the fractional term. Example: 30.5 becomes 30, so
            // terminZuAnzahl is 31.
            var terminZuAnzahl = (int) laufzeit_in_monaten + 1;
            // The latest date for the 241 series at that position is handed to every annuity and
            // capital amount call below.
            var terminDateTimeMax =
                SucheTerminZuBetragDateTime(_prod, terminZuAnzahl,
                                            BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiAufgeschobenen_241);
            // A null search result becomes DateTime's default value, 01.01.0001, rather than
            // stopping the method.
            DateTime terminMax = terminDateTimeMax ?? new DateTime();

            #region Rente

            // Each branch assigns this twice. The first value comes from the 241 series for the
            // annuity header and the second from the 243 series for the capital header.
            string strBegMon;

            // The branches are tested in order: DAX annuity, concept tariff, conventional without
            // invest bonus, invest bonus, fund-linked. A tariff matching none of them keeps only
            // the blocks added above.
            if (echterektuelle.IstDaxRente())
            {
                // erste variante

                var bi2 = new BT_DruckInfo("3_B12.5a") {VariantenNrInReport = 4286};


                // The DAX branch shows four scenarios for fund shares, like the fund-linked
                // branch. The other branches show three.
                var varListe2 = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("FondsProz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("FondsProz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("FondsProz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)),
                    new BT_DruckVarWert("FondsProz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4))
                };
                // Index 0 with scenario 1 gives the month shown as the annuity start.
                strBegMon = TagMonatZuTerminZuVerlauf(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiAufgeschobenen_241, BT_ST_Szenario.Szenario1_1);
                varListe2.Add(new BT_DruckVarWert("BegMon", strBegMon));

                // Only the DAX branch adds an Index variable. It takes the value of the selected
                // entry, and the same indexInfo is reused in the capital header.
                var indexInfo = BT_IndexInfo.Create(echterektuelle);
                varListe2.Add(new BT_DruckVarWert("Index", indexInfo.AuswahlEintrag().Wert));
                // Each header is added to m_variantenListe on its own and is also set as
                // TabellenKopf of the following table.
                bi2.VariablenListe = varListe2;
                m_inhaltsverzeichnis.Add(bi2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(bi2);

                // zweite Variante

                var biTabelle = new BT_DruckInfo("3_B12.5b")
                    {VariantenNrInReport = 4287, Abstand = BT_BausteinAbstand.Normal30, ZusatzInfo = BT_BausteinZusatzInfo.BlockUndUeberschrift, VariablenListe = new List<BT_DruckVarWert>()};
                // Builds one row per 241 entry. Each row is stored as a variable named Zeile0,
                // Zeile1 and so on, whose value is the list of that row's cells.
                for (int i = 0; i < anzEintraege; i++)
                {
                    // Dates and amounts are indexed differently. The date uses i plus the
                    // truncated term plus 1, while the amounts use i itself. Example: with term
                    // 30.5, row 0 asks for date position 31 and amount index 0.
                    var varListeTab = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Datum",
                            DatumZuTerminZuBetrag(_prod, i + (int) laufzeit_in_monaten + 1,
                                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiAufgeschobenen_241, versichertePerson)
                            ),
                        new BT_DruckVarWert("Rente_Z1",
                            GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario1_1, terminMax)),
                        new BT_DruckVarWert("Rente_Z2",
                            GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario2_2, terminMax)),
                        new BT_DruckVarWert("Rente_Z3",
                            GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario3_3, terminMax)),
                        new BT_DruckVarWert("Rente_Z4",
                            GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario4_4, terminMax))
                    };
                    // Rebinding varListe here does not affect bi, which still holds the main
                    // block's list.
                    varListe = varListeTab;
                    biTabelle.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varListe));
                }
                // Links the header block created just before to this table.
                biTabelle.TabellenKopf = bi2;
                m_inhaltsverzeichnis.Add(biTabelle.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(biTabelle);


                // dritte Variante

                var bi3 = new BT_DruckInfo("3_B12.5c") {VariantenNrInReport = 4288};


                // The capital header repeats the fund-share values of the annuity header.
                var varListe3 = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("FondsProz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("FondsProz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("FondsProz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)),
                    new BT_DruckVarWert("FondsProz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4))
                };
                // Unlike the annuity header, the start month here is read from the 243 series.
                strBegMon = TagMonatZuTerminZuVerlauf(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalzahlungBei_243, BT_ST_Szenario.Szenario1_1);
                varListe3.Add(new BT_DruckVarWert("BegMon", strBegMon));

                // Reuses indexInfo from the annuity header rather than creating it again.
                varListe3.Add(new BT_DruckVarWert("Index", indexInfo.AuswahlEintrag().Wert));
                bi3.VariablenListe = varListe3;
                m_inhaltsverzeichnis.Add(bi3.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(bi3);

                // vierter Variante

                biTabelle = new BT_DruckInfo("3_B12.5d")
                    {VariantenNrInReport = 4289, Abstand = BT_BausteinAbstand.Normal30, ZusatzInfo = BT_BausteinZusatzInfo.BlockUndUeberschrift, VariablenListe = new List<BT_DruckVarWert>()};
                // The row count is still taken from the 241 series, while the dates come from the
                // 243 series.
                for (int i = 0; i < anzEintraege; i++)
                {
                    // Capital rows follow the same index scheme as the annuity rows but call
                    // GesamtesKapitalAufschub.
                    var varListeTab = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Datum",
                            DatumZuTerminZuBetrag(_prod, i + (int) laufzeit_in_monaten + 1,
                                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalzahlungBei_243, versichertePerson)
                            ),
                        new BT_DruckVarWert("Kapital_Z1",
                            GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario1_1, terminMax)),
                        new BT_DruckVarWert("Kapital_Z2",
                            GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario2_2, terminMax)),
                        new BT_DruckVarWert("Kapital_Z3",
                            GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario3_3, terminMax)),
                        new BT_DruckVarWert("Kapital_Z4",
                            GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario4_4, terminMax))
                    };
                    varListe = varListeTab;
                    biTabelle.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varListe));
                }
                // The capital table's header is the capital header bi3, not the annuity header.
                biTabelle.TabellenKopf = bi3;
                m_inhaltsverzeichnis.Add(biTabelle.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(biTabelle);

            }
            else
            {
                // Concept tariffs use three scenarios and have no Index variable.
                if (echterektuelle.IstKonzeptTarif())
                {
                    // erste Variante

                    var bi2 = new BT_DruckInfo("3_B12.4a") {VariantenNrInReport = 4282};


                    // Only scenarios 1 to 3 are filled, so templates 3_B12.4x receive no
                    // FondsProz_Z4.
                    var varListe2 = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("FondsProz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                        new BT_DruckVarWert("FondsProz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                        new BT_DruckVarWert("FondsProz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3))
                    };
                    // The start month again comes from the 241 series at index 0 in scenario 1.
                    strBegMon = TagMonatZuTerminZuVerlauf(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiAufgeschobenen_241, BT_ST_Szenario.Szenario1_1);
                    varListe2.Add(new BT_DruckVarWert("BegMon", strBegMon));

                    bi2.VariablenListe = varListe2;
                    m_inhaltsverzeichnis.Add(bi2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(bi2);

                    // zweite Variante

                    var biTabelle = new BT_DruckInfo("3_B12.4b")
                        { VariantenNrInReport = 4283, Abstand = BT_BausteinAbstand.Normal30, ZusatzInfo = BT_BausteinZusatzInfo.BlockUndUeberschrift,VariablenListe = new List<BT_DruckVarWert>()};
                    // Same row count and index offsets as in the DAX tables, with one amount
                    // column fewer.
                    for (int i = 0; i < anzEintraege; i++)
                    {
                        var varListeTab = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("Datum",
                                DatumZuTerminZuBetrag(_prod, i + (int) laufzeit_in_monaten + 1,
                                    BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiAufgeschobenen_241, versichertePerson)
                                ),
                            new BT_DruckVarWert("Rente_Z1",
                                GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario1_1, terminMax)),
                            new BT_DruckVarWert("Rente_Z2",
                                GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario2_2, terminMax)),
                            new BT_DruckVarWert("Rente_Z3",
                                GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario3_3, terminMax))
                        };
                        varListe = varListeTab;
                        biTabelle.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varListe));
                    }
                    // Ties header bi2 to this annuity table.
                    biTabelle.TabellenKopf = bi2;
                    m_inhaltsverzeichnis.Add(biTabelle.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(biTabelle);

                    // dritte Variante

                    var bi3 = new BT_DruckInfo("3_B12.4c") { VariantenNrInReport = 4284 };
                    // The capital header holds the same three fund-share values as the annuity
                    // header of this branch.
                    var varListe3 = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("FondsProz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                        new BT_DruckVarWert("FondsProz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                        new BT_DruckVarWert("FondsProz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3))
                    };
                    // Capital start month from the 243 series.
                    strBegMon = TagMonatZuTerminZuVerlauf(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalzahlungBei_243, BT_ST_Szenario.Szenario1_1);
                    varListe3.Add(new BT_DruckVarWert("BegMon", strBegMon));

                    bi3.VariablenListe = varListe3;
                    m_inhaltsverzeichnis.Add(bi3.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(bi3);

                    // vierte Variante

                    biTabelle = new BT_DruckInfo("3_B12.4d") { VariantenNrInReport = 4285, Abstand = BT_BausteinAbstand.Normal30, ZusatzInfo = BT_BausteinZusatzInfo.BlockUndUeberschrift, VariablenListe = new List<BT_DruckVarWert>() };
                    // Capital table for concept tariffs, with three scenario columns.
                    for (int i = 0; i < anzEintraege; i++)
                    {
                        var varListeTab = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("Datum",
                                DatumZuTerminZuBetrag(_prod, i + (int) laufzeit_in_monaten + 1,
                                    BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalzahlungBei_243, versichertePerson)
                                ),
                            new BT_DruckVarWert("Kapital_Z1",
                                GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario1_1, terminMax)),
                            new BT_DruckVarWert("Kapital_Z2",
                                GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario2_2, terminMax)),
                            new BT_DruckVarWert("Kapital_Z3",
                                GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario3_3, terminMax))
                        };
                        varListe = varListeTab;
                        biTabelle.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varListe));
                    }
                    // Header bi3 belongs to the capital table.
                    biTabelle.TabellenKopf = bi3;
                    m_inhaltsverzeichnis.Add(biTabelle.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(biTabelle);

                }
                else
                {
                    // Conventional tariffs qualify here only without an invest bonus. Conventional
                    // tariffs with a bonus reach the next branch.
                    if (echterektuelle.IstKonventionell() && !echterektuelle.HatInvestBonus())
                    {
                        // erste Variante

                        var bi2 = new BT_DruckInfo("3_B12.3a") {VariantenNrInReport = 4278};


                        // Conventional tariffs show total interest rates before the annuity start
                        // instead of fund shares.
                        var varListe2 = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
                            new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
                            new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3))
                        };
                        // Start month for the annuity header of the conventional branch.
                        strBegMon = TagMonatZuTerminZuVerlauf(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiAufgeschobenen_241, BT_ST_Szenario.Szenario1_1);
                        varListe2.Add(new BT_DruckVarWert("BegMon", strBegMon));

                        bi2.VariablenListe = varListe2;
                        m_inhaltsverzeichnis.Add(bi2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(bi2);

                        // zweite Variante

                        var biTabelle = new BT_DruckInfo("3_B12.3b")
                            { VariantenNrInReport = 4279, Abstand = BT_BausteinAbstand.Normal30, ZusatzInfo = BT_BausteinZusatzInfo.BlockUndUeberschrift, VariablenListe = new List<BT_DruckVarWert>() };
                        // Rows of the conventional annuity table, three scenarios per row.
                        for (int i = 0; i < anzEintraege; i++)
                        {
                            var varListeTab = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum",
                                    DatumZuTerminZuBetrag(_prod, i + (int)laufzeit_in_monaten + 1,
                                        BT_EnumLeistungsArtVerlaufEintragErweitert.
                                            GesamteRenteBeiAufgeschobenen_241, versichertePerson)),
                                new BT_DruckVarWert("Rente_Z1",
                                    GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario1_1, terminMax)),
                                new BT_DruckVarWert("Rente_Z2",
                                    GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario2_2, terminMax)),
                                new BT_DruckVarWert("Rente_Z3",
                                    GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario3_3, terminMax))
                            };
                            varListe = varListeTab;
                            biTabelle.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varListe));
                        }
                        // Sets bi2 as the header of the conventional annuity table.
                        biTabelle.TabellenKopf = bi2;
                        m_inhaltsverzeichnis.Add(biTabelle.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(biTabelle);

                        // Inserts BT000_Y2 between the annuity table and the capital header. It
                        // passes _hvProd rather than _prod, and passes m_inhaltsverzeichnis by
                        // reference, so the callee may replace that list.
                        AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

                        // dritte Variante
                        var bi3 = new BT_DruckInfo("3_B12.3c") {VariantenNrInReport = 4280};

                        // The capital header repeats the interest rates of the annuity header.
                        var varListe3 = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
                            new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
                            new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3))
                        };
                        // Start month for the capital header from the 243 series.
                        strBegMon = TagMonatZuTerminZuVerlauf(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalzahlungBei_243, BT_ST_Szenario.Szenario1_1);
                        varListe3.Add(new BT_DruckVarWert("BegMon", strBegMon));

                        bi3.VariablenListe = varListe3;
                        m_inhaltsverzeichnis.Add(bi3.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(bi3);

                        // vierte Variante

                        biTabelle = new BT_DruckInfo("3_B12.3d")
                            { VariantenNrInReport = 4281, Abstand = BT_BausteinAbstand.Normal30, ZusatzInfo = BT_BausteinZusatzInfo.BlockUndUeberschrift, VariablenListe = new List<BT_DruckVarWert>() };
                        // Capital rows for the conventional branch.
                        for (int i = 0; i < anzEintraege; i++)
                        {
                            var varListeTab = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Datum",
                                    DatumZuTerminZuBetrag(_prod, i + (int) laufzeit_in_monaten + 1,
                                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalzahlungBei_243, versichertePerson)
                                    ),
                                new BT_DruckVarWert("Kapital_Z1",
                                    GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario1_1, terminMax)),
                                new BT_DruckVarWert("Kapital_Z2",
                                    GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario2_2, terminMax)),
                                new BT_DruckVarWert("Kapital_Z3",
                                    GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario3_3, terminMax))
                            };
                            varListe = varListeTab;
                            biTabelle.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varListe));
                        }
                        // Header bi3 belongs to this capital table.
                        biTabelle.TabellenKopf = bi3;
                        m_inhaltsverzeichnis.Add(biTabelle.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(biTabelle);

                    }
                    else
                    {
                        // Invest-bonus tariffs show both interest rates and fund shares. The
                        // interest variables are named GesZinsVR rather than GesZins.
                        if (echterektuelle.HatInvestBonus())
                        {
                            // erste Variante

                            var bi2 = new BT_DruckInfo("3_B12.2a") {VariantenNrInReport = 4274};


                            // Six header values: three interest rates followed by three fund-share
                            // percentages.
                            var varListe2 = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("GesZinsVR_Z1",
                                    GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
                                new BT_DruckVarWert("GesZinsVR_Z2",
                                    GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
                                new BT_DruckVarWert("GesZinsVR_Z3",
                                    GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3)),
                                new BT_DruckVarWert("FondsProz_Z1",
                                    ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                                new BT_DruckVarWert("FondsProz_Z2",
                                    ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                                new BT_DruckVarWert("FondsProz_Z3",
                                    ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3))
                            };
                            // Start month for the invest-bonus annuity header.
                            strBegMon = TagMonatZuTerminZuVerlauf(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiAufgeschobenen_241, BT_ST_Szenario.Szenario1_1);
                            varListe2.Add(new BT_DruckVarWert("BegMon", strBegMon));

                            bi2.VariablenListe = varListe2;
                            m_inhaltsverzeichnis.Add(bi2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                            m_variantenListe.Add(bi2);

                            // zweite Variante

                            var biTabelle = new BT_DruckInfo("3_B12.2b")
                                { VariantenNrInReport = 4275, Abstand = BT_BausteinAbstand.Normal30, ZusatzInfo = BT_BausteinZusatzInfo.BlockUndUeberschrift, VariablenListe = new List<BT_DruckVarWert>() };
                            // Annuity rows for invest-bonus tariffs. They are stored through the
                            // local list, which has the same effect as rebinding varListe.
                            for (int i = 0; i < anzEintraege; i++)
                            {
                                var varListeTab = new List<BT_DruckVarWert>
                                {
                                    new BT_DruckVarWert("Datum",
                                        DatumZuTerminZuBetrag(_prod, i + (int) laufzeit_in_monaten + 1,
                                            BT_EnumLeistungsArtVerlaufEintragErweitert.
                                                GesamteRenteBeiAufgeschobenen_241, versichertePerson)),
                                    new BT_DruckVarWert("Rente_Z1",
                                        GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario1_1, terminMax)),
                                    new BT_DruckVarWert("Rente_Z2",
                                        GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario2_2, terminMax)),
                                    new BT_DruckVarWert("Rente_Z3",
                                        GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario3_3, terminMax))
                                };
                                var list = varListeTab;
                                biTabelle.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, list));
                            }
                            // Header bi2 for the invest-bonus annuity table.
                            biTabelle.TabellenKopf = bi2;
                            m_inhaltsverzeichnis.Add(biTabelle.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                            m_variantenListe.Add(biTabelle);

                            // As in the conventional branch, BT000_Y2 is placed after the annuity
                            // table and before the capital header.
                            AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

                            // dritte Variante
                            var bi3 = new BT_DruckInfo("3_B12.2c") { VariantenNrInReport = 4276};

                            // The capital header repeats all six values of the annuity header.
                            var varListe3 = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("GesZinsVR_Z1",
                                    GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario1_1)),
                                new BT_DruckVarWert("GesZinsVR_Z2",
                                    GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario2_2)),
                                new BT_DruckVarWert("GesZinsVR_Z3",
                                    GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Szenario3_3)),
                                new BT_DruckVarWert("FondsProz_Z1",
                                    ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                                new BT_DruckVarWert("FondsProz_Z2",
                                    ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                                new BT_DruckVarWert("FondsProz_Z3",
                                    ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3))
                            };
                            // Start month for the invest-bonus capital header from the 243 series.
                            strBegMon = TagMonatZuTerminZuVerlauf(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalzahlungBei_243, BT_ST_Szenario.Szenario1_1);
                            varListe3.Add(new BT_DruckVarWert("BegMon", strBegMon));

                            bi3.VariablenListe = varListe3;
                            m_inhaltsverzeichnis.Add(bi3.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                            m_variantenListe.Add(bi3);

                            // vierte Variante

                            biTabelle = new BT_DruckInfo("3_B12.2d")
                                { VariantenNrInReport = 4277, Abstand = BT_BausteinAbstand.Normal30, ZusatzInfo = BT_BausteinZusatzInfo.BlockUndUeberschrift, VariablenListe = new List<BT_DruckVarWert>() };
                            // Capital rows for invest-bonus tariffs, three scenarios per row.
                            for (int i = 0; i < anzEintraege; i++)
                            {
                                var varListeTab = new List<BT_DruckVarWert>
                                {
                                    new BT_DruckVarWert("Datum",
                                        DatumZuTerminZuBetrag(_prod, i + (int) laufzeit_in_monaten + 1,
                                            BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalzahlungBei_243, versichertePerson)
                                        ),
                                    new BT_DruckVarWert("Kapital_Z1",
                                        GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario1_1, terminMax)),
                                    new BT_DruckVarWert("Kapital_Z2",
                                        GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario2_2, terminMax)),
                                    new BT_DruckVarWert("Kapital_Z3",
                                        GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario3_3, terminMax))
                                };
                                varListe = varListeTab;
                                biTabelle.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varListe));
                            }
                            // Header bi3 for the invest-bonus capital table.
                            biTabelle.TabellenKopf = bi3;
                            m_inhaltsverzeichnis.Add(biTabelle.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                            m_variantenListe.Add(biTabelle);

                        }
                        else
                        {
                            // The last family tested. Fund-linked tariffs that are neither DAX,
                            // concept nor invest-bonus land here with four scenarios.
                            if (echterektuelle.IstFondsgebunden())
                            {
                                // erste Variante

                                var bi2 = new BT_DruckInfo("3_B12.1a") {VariantenNrInReport = 4270};


                                // Four fund-share values, matching the four amount columns in the
                                // tables of this branch.
                                var varListe2 = new List<BT_DruckVarWert>
                                {
                                    new BT_DruckVarWert("FondsProz_Z1",
                                        ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                                    new BT_DruckVarWert("FondsProz_Z2",
                                        ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                                    new BT_DruckVarWert("FondsProz_Z3",
                                        ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)),
                                    new BT_DruckVarWert("FondsProz_Z4",
                                        ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4))
                                };
                                // Start month for the fund-linked annuity header.
                                strBegMon = TagMonatZuTerminZuVerlauf(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiAufgeschobenen_241, BT_ST_Szenario.Szenario1_1);
                                varListe2.Add(new BT_DruckVarWert("BegMon", strBegMon));

                                bi2.VariablenListe = varListe2;
                                m_inhaltsverzeichnis.Add(bi2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                                m_variantenListe.Add(bi2);

                                // zweite Variante

                                var biTabelle = new BT_DruckInfo("3_B12.1b")
                                    { VariantenNrInReport = 4271, Abstand = BT_BausteinAbstand.Normal30, ZusatzInfo = BT_BausteinZusatzInfo.BlockUndUeberschrift, VariablenListe = new List<BT_DruckVarWert>() };
                                // Annuity rows with four scenario columns. The pre-increment gives
                                // the same iterations as i++.
                                for (int i = 0; i < anzEintraege; ++i)
                                {
                                    var varListeTab = new List<BT_DruckVarWert>
                                    {
                                        new BT_DruckVarWert("Datum",
                                            DatumZuTerminZuBetrag(_prod, i + (int) laufzeit_in_monaten + 1,
                                                BT_EnumLeistungsArtVerlaufEintragErweitert.
                                                    GesamteRenteBeiAufgeschobenen_241, versichertePerson)),
                                        new BT_DruckVarWert("Rente_Z1",
                                            GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario1_1, terminMax)),
                                        new BT_DruckVarWert("Rente_Z2",
                                            GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario2_2, terminMax)),
                                        new BT_DruckVarWert("Rente_Z3",
                                            GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario3_3, terminMax)),
                                        new BT_DruckVarWert("Rente_Z4",
                                            GesamteRenteAufschub(_prod, i, BT_ST_Szenario.Szenario4_4, terminMax))
                                    };
                                    var list = varListeTab;
                                    biTabelle.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, list));
                                }
                                // Header bi2 for the fund-linked annuity table.
                                biTabelle.TabellenKopf = bi2;
                                m_inhaltsverzeichnis.Add(biTabelle.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                                m_variantenListe.Add(biTabelle);

                                // dritte Variante

                                var bi3 = new BT_DruckInfo("3_B12.1c") {VariantenNrInReport = 4272};


                                // The capital header repeats the four fund-share values.
                                var varListe3 = new List<BT_DruckVarWert>
                                {
                                    new BT_DruckVarWert("FondsProz_Z1",
                                        ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario1_1)),
                                    new BT_DruckVarWert("FondsProz_Z2",
                                        ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario2_2)),
                                    new BT_DruckVarWert("FondsProz_Z3",
                                        ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario3_3)),
                                    new BT_DruckVarWert("FondsProz_Z4",
                                        ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Szenario4_4))
                                };
                                // Start month for the fund-linked capital header from the 243
                                // series.
                                strBegMon = TagMonatZuTerminZuVerlauf(_prod, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalzahlungBei_243, BT_ST_Szenario.Szenario1_1);
                                varListe3.Add(new BT_DruckVarWert("BegMon", strBegMon));

                                bi3.VariablenListe = varListe3;
                                m_inhaltsverzeichnis.Add(bi3.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                                m_variantenListe.Add(bi3);

                                // vierte Variante

                                biTabelle = new BT_DruckInfo("3_B12.1d")
                                    { VariantenNrInReport = 4273, Abstand = BT_BausteinAbstand.Normal30, ZusatzInfo = BT_BausteinZusatzInfo.BlockUndUeberschrift, VariablenListe = new List<BT_DruckVarWert>() };
                                // Capital rows with four scenario columns for fund-linked tariffs.
                                for (int i = 0; i < anzEintraege; i++)
                                {
                                    var varListeTab = new List<BT_DruckVarWert>
                                    {
                                        new BT_DruckVarWert("Datum",
                                            DatumZuTerminZuBetrag(_prod, i + (int) laufzeit_in_monaten + 1,
                                                BT_EnumLeistungsArtVerlaufEintragErweitert.
                                                    GesamteKapitalzahlungBei_243, versichertePerson)),
                                        new BT_DruckVarWert("Kapital_Z1",
                                            GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario1_1, terminMax)),
                                        new BT_DruckVarWert("Kapital_Z2",
                                            GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario2_2, terminMax)),
                                        new BT_DruckVarWert("Kapital_Z3",
                                            GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario3_3, terminMax)),
                                        new BT_DruckVarWert("Kapital_Z4",
                                            GesamtesKapitalAufschub(_prod, i, BT_ST_Szenario.Szenario4_4, terminMax))
                                    };
                                    varListe = varListeTab;
                                    biTabelle.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varListe));
                                }
                                // Header bi3 for the last capital table. This is the final block
                                // of the branch.
                                biTabelle.TabellenKopf = bi3;
                                m_inhaltsverzeichnis.Add(biTabelle.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                                m_variantenListe.Add(biTabelle);
                            }
                        }
                    }
                }
            }
            #endregion

        }
        #endregion

    }
}
