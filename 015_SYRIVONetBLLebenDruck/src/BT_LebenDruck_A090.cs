/*
 * Builds the page content of a burial provision (Bestattungsvorsorge) offer by appending print
 * blocks to m_variantenListe. Each block is a BT_DruckInfo carrying a template id, a report
 * variant number, spacing and placeholder values, and the blocks are interleaved with calls to the
 * AnhaengenBaustein helpers. The choices depend on the premium records, on whether the payment
 * mode is single payment, on the burial provision variant and benefit amounts, and on the insured
 * person's entry age compared with 70. A single druckInfo variable is reused throughout, so every
 * block must be fully configured before it is added. The order of the Add calls and helper calls
 * is the order of the resulting list.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
    #region USING

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Zendelio.Tarifierung;
    using SYRIVO.Net.DM.Schnittstelle;
    using BL.LebenBasis;

    #endregion USING

    /// <summary>
    ///     Gliederung:
    ///         - Angebot Sterbegeld
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Bestattungsvorsorge-Angebot
        /// </summary>
        private void angebotsSeiteBestattungsvorsorge()
        {
            // Reused for every block; each section assigns a fresh instance before configuring it
            // and adding it to m_variantenListe.
            BT_DruckInfo druckInfo;

            {   // Ansammlungszins:
                StringBuilder ansammlungszins = new StringBuilder();
                if (Ansammlungszins(false) != null && Ansammlungszins(false) != null)
                    ansammlungszins.Append(Ansammlungszins(false).Value.ToString("N2"));
                else
                    ansammlungszins.Append("<nicht gegeben>");

                // Ansammlungszins (Teildynamik Bestandsbeitrag):
                StringBuilder jahresverzinsungTeildyn = new StringBuilder();
                if (AnsammlungszinsTeildyn(false) != null && AnsammlungszinsTeildyn(false) != null)
                    jahresverzinsungTeildyn.Append(AnsammlungszinsTeildyn(false).Value.ToString("N2"));
                else
                    jahresverzinsungTeildyn.Append("<nicht gegeben>");

                //P_2455, 2016-12-09: weiterer Place-Holder:
                StringBuilder gleichenRechZins2 = new StringBuilder();
                if (RechnungsZins2() != null && RechnungsZins2() != null)
                    gleichenRechZins2.Append(RechnungsZins2().Value.ToString("N2"));
                else
                    gleichenRechZins2.Append("<nicht gegeben>");
            }

            // Versicherungsnehmer:
            AnhaengenBausteinBT000_A006(VersicherungsNehmer, true, false);

            //P_2315, 2016-01-06: BT000_A10 anstatt BT009_A3.1
            #region 2016-01-06: Vers. Person

            if (insuredPerson != null)
                AnhaengenBausteinBT000_A010(insuredPerson, "Versicherte Person");
            #endregion

            #region BT000_A15:

            //Bestattungsvorsorge (BT009_A1a)
            druckInfo = new BT_DruckInfo("BT009A102");
            // Each block gets its own report variant number, and its Abstand sets the spacing
            // before it.
            druckInfo.VariantenNrInReport = 2316;
            druckInfo.Abstand = BT_BausteinAbstand.Hoch2;
            List<BT_DruckVarWert> init_vorsorg1 = new List<BT_DruckVarWert>();
            druckInfo.VariablenListe = init_vorsorg1;
            // The entry age is computed from the main product and the insured person and printed
            // with the suffix " Jahre".
            init_vorsorg1.Add(new BT_DruckVarWert("BT000A15_Z1", BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson) + " Jahre"));
            init_vorsorg1.Add(new BT_DruckVarWert("BT002_Z1", HVTarifBez(_hvProd)));

            //P_2439 860.3
            if (_elProdHv.Beginn_DateTime == null)
                init_vorsorg1.Add(new BT_DruckVarWert("BT000A15_Z3", "<nicht vorhanden>"));
            else
                init_vorsorg1.Add(new BT_DruckVarWert("BT000A15_Z3", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));

            //P_1436, 2013-12-10 BT000_A15 geändert:
            init_vorsorg1.Add(new BT_DruckVarWert("BT000A15_Z5", "lebenslang"));

            // Zero or negative sums print "keine Versicherungssumme". Otherwise N0 prints the
            // rounded value without decimals and with thousands grouping plus " EUR", so 7500
            // prints as "7,500 EUR" in an English culture.
            decimal bsv = _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
            init_vorsorg1.Add(new BT_DruckVarWert("BT000A15_Z6", (bsv <= 0) ? "keine Versicherungssumme" : Math.Round(bsv, 2).ToString("N0") + " EUR"));
            if (_elProdHv.Beitrag.Count > 0)
            {
                // Picks the first premium whose payment mode equals the main product's payment
                // mode and whose type is the inclusive total premium. It is null when none
                // matches, and the checks below handle that null.
                BT_Beitrag beitrg = _elProdHv.Beitrag.FirstOrDefault(beitr => beitr.Zahlungsweise == _hvProd.GetZahlweise() && beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

                // The payment duration is printed only for a matching premium with known years on
                // a non-single-payment product. A single-payment product, or a missing duration,
                // falls to the empty placeholders.
                if (beitrg != null && beitrg.Dauer != null && beitrg.Dauer.LaufzeitJahre != null && _elProdHv.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6)
                {
                    init_vorsorg1.Add(new BT_DruckVarWert("BT000A15_Z7", beitrg.Dauer.LaufzeitJahre.Value + " Jahre"));
                    init_vorsorg1.Add(new BT_DruckVarWert("BT009_Z6", "Beitragszahlungsdauer"));
                }
                else
                {
                    // Both branches add BT000A15_Z7 and BT009_Z6, so the template always receives
                    // the same variable names, here with empty text.
                    init_vorsorg1.Add(new BT_DruckVarWert("BT000A15_Z7", ""));
                    init_vorsorg1.Add(new BT_DruckVarWert("BT009_Z6", ""));
                }

                //Gewünschte Zahlungsweise? (10.12.13)
                init_vorsorg1.Add((_elProdHv.GewuenschteZahlungsweise != null) ? new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_elProdHv.GetZahlweise())) : new BT_DruckVarWert("BT000_Z8", " Zahlungsweise nicht erfasst!"));

                // Beitrag null oder 0.00?
                if (beitrg != null && beitrg.Betrag != null)
                    init_vorsorg1.Add(new BT_DruckVarWert("BT000A15_Z8", beitrg.Betrag.Value.ToString("N2") + " EUR"));
                else
                {
                    // Reached when no matching premium exists or its amount is null. An amount of
                    // 0.00 still prints as "0.00 EUR" in the branch above.
                    init_vorsorg1.Add(new BT_DruckVarWert("BT000A15_Z8", "<kein Beitrag>"));
                }
            }
            else   // Beitrag = 0 (Prototyp-Szenario)
            {
                // With no contributions at all, these three placeholders get notices. BT009_Z6 is
                // added empty in this branch.
                init_vorsorg1.Add(new BT_DruckVarWert("BT000A15_Z7", "Kein Beitrag?"));
                // Every branch supplies BT000A15_Z7, BT009_Z6, BT000_Z8 and BT000A15_Z8, so the
                // template variables are the same whatever the premium data.
                init_vorsorg1.Add(new BT_DruckVarWert("BT009_Z6", ""));
                init_vorsorg1.Add(new BT_DruckVarWert("BT000_Z8", "Kein Beitrag -> Keine Zahlungsweise"));
                init_vorsorg1.Add(new BT_DruckVarWert("BT000A15_Z8", "Kein Beitrag?"));
            }

            // The main tariff block is added only after all its placeholders are filled, and it
            // precedes the tariff helper blocks below.
            m_variantenListe.Add(druckInfo);
            #endregion

            //Tarif(e)
            AnhaengenBausteinBT000_A18(_elProdTod, insuredPerson, false, false);
            // The two tariff helpers run between the main block and the optional
            // supplementary-tariff block, which fixes their place in the list.
            AnhaengenBausteinBT000_A17(_hvProd);

            // The supplementary block has no variables and depends only on the tariff ending
            // returned by TarifEndung for the main product.
            if (TarifEndung(_elProdHv, 2) == 23) // Ergänzungstarif BS zur Hinterbliebenenrente / BS nach § 1 (6) Buchstabe g MB/KK
            {
                druckInfo = new BT_DruckInfo("9_A12");
                druckInfo.VariantenNrInReport = 2320;
                druckInfo.Abstand = BT_BausteinAbstand.Hoch2; // P_1436, 2013-12-10 BT009_A3.1 geändert
                m_variantenListe.Add(druckInfo);
            }

            #region BT009_A1.01 Tarifmerkmale d. Bestattungsvorsorge

            // This tariff-features block is flagged with BausteinAufNeuerSeite and carries no
            // placeholder values.
            druckInfo = new BT_DruckInfo("BT009A101");   //P_2315, 2016-01-06: BT000_A12 entfällt!
            druckInfo.VariantenNrInReport = 2315;
            druckInfo.BausteinAufNeuerSeite = true; //P_1436 13-12-2010
            m_variantenListe.Add(druckInfo);

            #endregion

            #region BT009_A1.2 Leistungsfalle Bestattungsvorsorge

            //Eintr.-Alter + Wert

            BT_VersicherungssummeOderLeistung bestattungVorsorgeTarif = null;
            // Looks up the burial provision benefit of the main product. If it is absent, this
            // whole section adds nothing.
            bestattungVorsorgeTarif = _elProdHv.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge);
            if (bestattungVorsorgeTarif != null)
            {
                // A benefit without a variant value sets druckInfo to null, so no block is printed
                // for it.
                if (bestattungVorsorgeTarif.BestattungVorsorgeVariante.HasValue)
                    switch (bestattungVorsorgeTarif.BestattungVorsorgeVariante.Value)
                    {
                        // Each of the five known variants maps to its own template id and variant
                        // number, all with narrow spacing. For example, ASH selects BT009A3.2 with
                        // 2331.
                        case BT_ST_BestattungVorsorgeVariante.AKG:
                            druckInfo = new BT_DruckInfo("BT009A3.1"); //P140d
                            druckInfo.VariantenNrInReport = 2330;
                            druckInfo.Abstand = BT_BausteinAbstand.Schmal;
                            break;
                        case BT_ST_BestattungVorsorgeVariante.ASH:
                            druckInfo = new BT_DruckInfo("BT009A3.2");
                            druckInfo.VariantenNrInReport = 2331;
                            druckInfo.Abstand = BT_BausteinAbstand.Schmal;
                            break;
                        case BT_ST_BestattungVorsorgeVariante.ASG:
                            druckInfo = new BT_DruckInfo("BT009A3.3");
                            druckInfo.VariantenNrInReport = 2332;
                            druckInfo.Abstand = BT_BausteinAbstand.Schmal;
                            break;
                        case BT_ST_BestattungVorsorgeVariante.ASP:
                            druckInfo = new BT_DruckInfo("BT009A3.4"); //P140d
                            druckInfo.VariantenNrInReport = 2333;
                            druckInfo.Abstand = BT_BausteinAbstand.Schmal;
                            break;
                        case BT_ST_BestattungVorsorgeVariante.SSG:
                            druckInfo = new BT_DruckInfo("BT009A3.5"); //P140d
                            druckInfo.VariantenNrInReport = 2334;
                            druckInfo.Abstand = BT_BausteinAbstand.Schmal;
                            break;

                        // Any other variant value produces no block rather than falling back to
                        // one of the five.
                        default:
                            druckInfo = null;
                            break;
                    }
                else
                    druckInfo = null;

                // BT009_Z1 gets its text only when the tariff ending is 5 and is empty otherwise.
                // VorsorgeWert is added only when the benefit has a value.
                if (druckInfo != null && druckInfo != null)
                {
                    //P_2528 840

                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("BT009_Z1", TarifEndung(_elProdHv, 2) == 5 ? "pro versicherte Person" : "")); //P140d

                    //P_2457, 2017-01-03: Rundung auf Ganze:
                    if (bestattungVorsorgeTarif.Wert != null)
                        druckInfo.VariablenListe.Add(new BT_DruckVarWert("VorsorgeWert", bestattungVorsorgeTarif.Wert.Value.ToString("N0")));

                    // The variant block is added only when one of the known variants was matched.
                    m_variantenListe.Add(druckInfo); //P140d
                }
            }


            //1.) Sterbegeld:
            bestattungVorsorgeTarif = _elProdHv.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGebuehr);
            // With a nullable Wert, "> 0" is false for null, so a missing, zero or negative
            // funeral-cost benefit adds no block.
            if (bestattungVorsorgeTarif != null && bestattungVorsorgeTarif.Wert > 0) //Prototyp-Test-Szenario/BV für ZBV-APPL
            {
                //P_2457, 2017-01-03: Rundung auf Ganze:
                druckInfo = new BT_DruckInfo("BT009A4.1");
                // N0 prints the amount rounded to whole euros, for example 3499.60 becomes 3,500.
                druckInfo.VariantenNrInReport = 2340;
                druckInfo.Abstand = BT_BausteinAbstand.Schmal;
                if (bestattungVorsorgeTarif.Wert != null)
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("VorsorgeWert", bestattungVorsorgeTarif.Wert.Value.ToString("N0")));
                // The funeral-cost block follows the variant block when both exist.
                m_variantenListe.Add(druckInfo);
            }


            //2.) Grabpflegekosten:
            bestattungVorsorgeTarif = _elProdHv.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabpflege);
            // Same rule as for the funeral costs: only a positive grave-care amount produces a
            // block.
            if (bestattungVorsorgeTarif != null && bestattungVorsorgeTarif.Wert > 0) //Prototyp-Test-Szenario/BV für ZBV-APPL
            {
                //P_2457, 2017-01-03: Rundung auf Ganze:
                druckInfo = new BT_DruckInfo("BT009A5.1");
                // Grave care uses its own template and variant number but the same VorsorgeWert
                // placeholder name as the funeral-cost block.
                druckInfo.VariantenNrInReport = 2345;
                druckInfo.Abstand = BT_BausteinAbstand.Schmal;
                if (bestattungVorsorgeTarif.Wert != null)
                    druckInfo.VariablenListe.Add(new BT_DruckVarWert("VorsorgeWert", bestattungVorsorgeTarif.Wert.Value.ToString("N0")));
                // The grave-care block comes after the funeral-cost block in the list.
                m_variantenListe.Add(druckInfo);
            }




            #endregion


            #region BT009_A4.1 Hinweise zu § 8

            // Periodic payment selects the A8.1 notice and single payment selects A8.2, so exactly
            // one of the two is added.
            if (_hvProd.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6)
            {
                druckInfo = new BT_DruckInfo("BT009A8.1"); //P_2515
                druckInfo.VariantenNrInReport = 2380;
                druckInfo.Abstand = BT_BausteinAbstand.Schmal;
            }
            else
            {
                // Single-payment products get the alternative notice text.
                druckInfo = new BT_DruckInfo("BT009A8.2"); //P_2515
                druckInfo.VariantenNrInReport = 2381;
                druckInfo.Abstand = BT_BausteinAbstand.Schmal;
            }
            // Added after either branch, so this section always contributes exactly one block.
            m_variantenListe.Add(druckInfo);
            #endregion


            #region BT009_A5.1 - BT009_A5.2 BSC-Deckung


            //P_2171
            //a. Flex-Angebote:
            druckInfo = new BT_DruckInfo("BT009A103");   //P_2315, 2016-01-06: BT009_A13.x --> BT009_A103.x
            // This block starts on a new page and carries only the BT000_Z7 text returned by
            // PlusText for the main product.
            druckInfo.VariantenNrInReport = 2317;
            druckInfo.Abstand = BT_BausteinAbstand.Hoch2;
            druckInfo.BausteinAufNeuerSeite = true; //2015-06-04

            //P_2433.840
            List<BT_DruckVarWert>
                physischKonstant = new List<BT_DruckVarWert>() { new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)) };
            // The list is assigned as the block's variables before the block is added.
            druckInfo.VariablenListe = physischKonstant;
            m_variantenListe.Add(druckInfo);


            //b. Alle anderen:
            if (_elProdHv.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6)   // P_1891:Fusion von IstEinmalbetrag(HT, false) und IstEinmalbetragAbErgTarif():
            {
                // Periodic payment selects A7.1, and single payment selects A7.2 below.
                druckInfo = new BT_DruckInfo("BT009A7.1");
                druckInfo.VariantenNrInReport = 2370;
                druckInfo.Abstand = BT_BausteinAbstand.Hoch2;
                m_variantenListe.Add(druckInfo);
            }
            else
            {
                // The single-payment counterpart with the same spacing.
                druckInfo = new BT_DruckInfo("BT009A7.2");
                druckInfo.VariantenNrInReport = 2371;
                druckInfo.Abstand = BT_BausteinAbstand.Hoch2;
                m_variantenListe.Add(druckInfo);
            }
            #endregion

            // P_2034, 2014-12-17:
            #region KONSTRUKT ST CD 2014-07-01
            if (_elProdHv.GetEintrittsalterVP(this.PartnerListe) < 70) // [PROODER]
            {
                druckInfo = new BT_DruckInfo("9_A9.1a");
                druckInfo.VariantenNrInReport = 2400;
            }
            else
            {
                druckInfo = new BT_DruckInfo("9_A9.2a");
                druckInfo.VariantenNrInReport = 2405;
            }
            druckInfo.Abstand = BT_BausteinAbstand.Hoch2;


            #region ZINSHINWEISE TODFALLLEISTUNGEN P_1235
            // Versicherungsablauf bzw. Ablaufalter von 75 Jahren - Todesfallleistung zum Test-Baustein:


            // Eintrittsalter und Vertragsverlängerung bis 85 Jr. / 75 Jr.?
            int ablaufalter = 0;

            // The insured person is fetched again from the main product and the partner list to
            // compute the entry age used by all the age decisions below.
            BT_Person vp = _hvProd.GetVersichertePersonHV(PartnerListe);
            int ealter_vp = BT_EintrittsalterHV.Eintrittsalter(_hvProd, vp);
            // The end age is 75 up to and including entry age 70 and 85 above it. It is then
            // turned into years remaining from the start date.
            if (ealter_vp <= 70)
                ablaufalter = 75;
            else
                ablaufalter = 85;
            // For example, entry age 72 gives 85 - 72 = 13 years, and entry age 70 gives 75 - 70 =
            // 5 years.
            ablaufalter = ablaufalter - ealter_vp;

            //Max. Laufzeit: EA 14 - ABL 85 = 71 Jr. (in NVG?)
            DateTime datum = _elProdHv.Beginn_DateTime.GetValueOrDefault();
            // An unset Beginn_DateTime prints a notice instead of a date. A start of 01.03.2020
            // plus 15 years prints "01.03.2035".
            datum = datum.AddYears(ablaufalter);
            // The computed end date is printed only when a start date is set.
            string datumAblauf = _elProdHv.Beginn_DateTime == null ? "<nicht vorhanden>" : datum.ToString("dd.MM.yyyy");
            // The same age threshold selects the template pair: above 70 uses 9_A9.2a/2405,
            // otherwise 9_A9.1a/2400.
            if (ealter_vp > 70)
            {
                druckInfo = new BT_DruckInfo("9_A9.2a");
                druckInfo.VariantenNrInReport = 2405;
            }
            else
            {
                druckInfo = new BT_DruckInfo("9_A9.1a");
                druckInfo.VariantenNrInReport = 2400;
            }
            druckInfo.Abstand = BT_BausteinAbstand.Hoch2;

            // The block receives the guaranteed death benefit over the remaining years plus the
            // total death benefit and total interest rate in the unfavourable, accumulated-balance
            // and favourable scenarios, along with the end date.
            druckInfo.VariablenListe = new List<BT_DruckVarWert>()
            {
            new BT_DruckVarWert( "A3_GarTod", GarantierteTodesfallleistung( _hvProd, ablaufalter, null) +" EUR"),
            new BT_DruckVarWert( "A3_GesTod1", GesamteTodLeistungVorher( _hvProd, BT_ST_Szenario.Ungünstig, ablaufalter)),
            new BT_DruckVarWert("A3_GesTod2", GesamteTodLeistungVorher( _hvProd, BT_ST_Szenario.Ansammlungsguthaben, ablaufalter)),
            new BT_DruckVarWert("A3_GesTod3", GesamteTodLeistungVorher( _hvProd, BT_ST_Szenario.Günstig, ablaufalter)),
            new BT_DruckVarWert("A3_Z1", GesamtzinssatzVorRB( _hvProd, BT_ST_Szenario.Ungünstig)),
            new BT_DruckVarWert("A3_Z2", GesamtzinssatzVorRB( _hvProd, BT_ST_Szenario.Ansammlungsguthaben)),
            new BT_DruckVarWert("A3_Z3", GesamtzinssatzVorRB( _hvProd, BT_ST_Szenario.Günstig)),
            new BT_DruckVarWert( "DatumAlter", datumAblauf),
            };
            // Added before the A5 helper, which receives the same remaining-year count.
            m_variantenListe.Add(druckInfo);


            // The progression block for this first horizon uses the remaining years computed
            // above.
            AnhaengenBausteinBT000_A5(_hvProd, false, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, false, ablaufalter);

            // Die späteren 90/100 Jahre-Ergänzungsbausteine
            if (ealter_vp <= 70)
                ablaufalter = 90;
            else
                ablaufalter = 100;
            // The second horizon ends at age 90 up to entry age 70 and at 100 above it. Entry age
            // 72 gives 100 - 72 = 28 years, and entry age 60 gives 90 - 60 = 30.
            ablaufalter = ablaufalter - ealter_vp;

            //Max. Laufzeit: EA 14 - ABL 85 = 71 Jr. (in NVG?)
            datum = _elProdHv.Beginn_DateTime.GetValueOrDefault();
            // The end date is recomputed from the start date, not from the first horizon's date.
            datum = datum.AddYears(ablaufalter);
            // As before, a missing start date prints the notice instead of a date.
            datumAblauf = _elProdHv.Beginn_DateTime == null ? "<nicht vorhanden>" : datum.ToString("dd.MM.yyyy");
            // The "b" templates mirror the "a" templates for the longer horizon, again split by
            // entry age above 70.
            if (ealter_vp > 70)
            {
                druckInfo = new BT_DruckInfo("9_A9.2b");
                druckInfo.VariantenNrInReport = 2406;
            }
            else
            {
                druckInfo = new BT_DruckInfo("9_A9.1b");
                druckInfo.VariantenNrInReport = 2401;
            }
            druckInfo.Abstand = BT_BausteinAbstand.Hoch2;

            // The same scenario values as the first horizon, now computed for the longer
            // remaining-year count, plus an Alter label added below.
            druckInfo.VariablenListe = new List<BT_DruckVarWert>()
            {
            new BT_DruckVarWert( "A3_GarTod", GarantierteTodesfallleistung( _hvProd, ablaufalter, null) +" EUR"),
            new BT_DruckVarWert( "A3_GesTod1", GesamteTodLeistungVorher( _hvProd, BT_ST_Szenario.Ungünstig, ablaufalter)),
            new BT_DruckVarWert("A3_GesTod2", GesamteTodLeistungVorher( _hvProd, BT_ST_Szenario.Ansammlungsguthaben, ablaufalter)),
            new BT_DruckVarWert("A3_GesTod3", GesamteTodLeistungVorher( _hvProd, BT_ST_Szenario.Günstig, ablaufalter)),
            new BT_DruckVarWert("A3_Z1", GesamtzinssatzVorRB( _hvProd, BT_ST_Szenario.Ungünstig)),
            new BT_DruckVarWert("A3_Z2", GesamtzinssatzVorRB( _hvProd, BT_ST_Szenario.Ansammlungsguthaben)),
            new BT_DruckVarWert("A3_Z3", GesamtzinssatzVorRB( _hvProd, BT_ST_Szenario.Günstig)),
            new BT_DruckVarWert( "DatumAlter", datumAblauf),
            };


            //P_2407
            if (ealter_vp <= 70)
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Alter", "(Alter 90)"));
            else
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Alter", "(Alter 100)"));

            // The second horizon's block is added after its Alter label.
            m_variantenListe.Add(druckInfo);


            // A second progression block follows, now using the longer horizon.
            AnhaengenBausteinBT000_A5(_hvProd, false, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, false, ablaufalter);

            #endregion

            // The table of contents is passed by reference, so this helper can replace it.
            AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
            // Called after Y2; its output lands between the second horizon and the final interest
            // block.
            AnhaengenBausteinBT000_A3(_hvProd);


            // The "c" block is again chosen by entry age above 70 and carries only the calculation
            // interest rate.
            if (ealter_vp > 70)
            {
                druckInfo = new BT_DruckInfo("9_A9.2c");
                druckInfo.VariantenNrInReport = 2407;
            }
            else
            {
                druckInfo = new BT_DruckInfo("9_A9.1c");
                druckInfo.VariantenNrInReport = 2402;
            }
            druckInfo.Abstand = BT_BausteinAbstand.Hoch2;
            // A missing calculation interest rate prints a notice; otherwise the rate is shown
            // with two decimals.
            druckInfo.VariablenListe = new List<BT_DruckVarWert>()
                {
                new BT_DruckVarWert("RechZins", _elProdHv.Rechnungszins == null ? "<Rechnungszins nicht belegt>" : _elProdHv.Rechnungszins.Value.ToString("N2")),
                };
            // The interest-rate block comes after the Y2 and A3 helper output.
            m_variantenListe.Add(druckInfo);



            #endregion

            // The A14 helper runs last, so its output ends the offer's block list.
            AnhaengenBausteinBT000_A14(_hvProd, false);

        }
    }
}
