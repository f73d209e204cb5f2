/*
 * Builds the print blocks for the surrender-deduction table page of the main product and appends
 * them to m_variantenListe in the order they will appear. Product and payment checks first sort
 * the product into one of four table variants (fondsgebunden, F, BRC, rest), tested in that order
 * so the first match wins; that variant picks the table header, the column-title block and every
 * row block. The row count comes from the contract duration, and row i reads the entry with the
 * same year index from up to four Verlauf series of _hvProd. Three footer blocks follow, and their
 * text and deleted lines depend on the same flags. The blocks gkl, stoKo and gfs are never added
 * on their own; rows and footers carry them as TabellenKopf and FussBaustein.
 */
#region

using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using System;
using System.Linq;

#endregion

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Seite Stornoabzug.
        /// </summary>
        public void seiteStornoabzugstabelle()
        {
            // Both values are nullable; a null matches none of the equality tests below, so every
            // flag that needs a specific abSch or abLV value is false for it.
            int? abSch = TarifEndung(_elProdHv, 2);
            int? abLV = TarifEndung(_elProdHv, 1);
            bool bag_keinEEB =
                _hvProd.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6;
            // The && chain stops early, so the first additional payment is only read when the
            // payment mode is not single and HatZuzahlungen() returned true; bag_and then holds
            // only if that payment starts on the contract start date.
            bool bag_and =
                bag_keinEEB
                && _hvProd.HatZuzahlungen()
                && _hvProd.GetZuzahlungen().FirstOrDefault().Beginn_DateTime == _hvProd.Beginn_DateTime;

            bool bag_or_besonderArt_EEB =
                _hvProd.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6;

            //Flags setzen wenn Produktart...

            //..Fondsprodukt
            //..aber
            //..kein Garantiewertprodukt,
            //..kein SB+,
            //..keine Verrentung
            bool fondsgebunden =
                (
                    _elProdHv.IstFondsgebunden()
                    && _elProdHv.IstGTarif() == false
                    && _elProdHv.HatSicherungskonzept() == false
                    && _elProdHv.IstZulagenRente() == false
                );

            // ..BasisRente (Rürup)
            bool bag_or_besonderArt_F =
                (
                    _elProdHv.IstBasisRente()
                    &&
                    (
                        _elProdHv.IstKonventionell() == true
                        ||
                        (

                            (
                                _elProdHv.IstGTarif()
                                || _elProdHv.HatSicherungskonzept()
                            )
                            &&
                            _elProdHv.IstFondsgebunden())
                    ))
                ||
                    (
                        _elProdHv.IstKonventionelleRente()
                        &&
                        (
                            (abLV == 2)
                            ||
                            (abLV == 5)
                        )
                    );

            // With abSch null, none of the four comparisons match, so BRC is false and the product
            // falls through to another variant.
            bool bag_or_besonderArt_BRC =
                (
                    _elProdHv.IstKonventionelleRente()
                    &&
                    (
                        (abSch == 1)
                        || (abSch == 31)
                        || (abSch == 41)
                        || (abSch == 51)
                    )
                    && _elProdHv.IstKonzeptTarif() == false
                    && _hvProd.IstVTarif() == false
                    && _elProdHv.IstNRP() == false
                );

            bool bag_rest = !fondsgebunden && !bag_or_besonderArt_F && !bag_or_besonderArt_BRC;

            bool bag_2 =
                _elProdHv.IstFondsgebunden()
                    &!(_elProdHv is BT_ArbeitskraftAbsicherung);
            var dauerInJahren_vp = _elProdHv.DauerInJahren().GetValueOrDefault(0);
            // Each of the three branches overwrites the row count. For example, IstN with abSch 23
            // and an entry age of 40 gives 100 − 40 = 60 rows.
            if (_elProdHv.IstN() && abSch.GetValueOrDefault() == 23)
                dauerInJahren_vp = Math.Max(0, 100 - (EintrittsalterVp(_hvProd)));
            else if (_elProdHv.IstFLV() && abSch.GetValueOrDefault() == 11)
            {
                // Example: entry age 40 gives 85 − 40 − 1 = 44 rows; an entry age of 84 or more is
                // clamped to 0, and then the loop prints no rows.
                dauerInJahren_vp = Math.Max(0, 85 - (EintrittsalterVp(_hvProd)) - 1);
            }
            else
            {
                // Example: a duration of 30 years with a 5-year Abrufphase gives 30 − 5 − 1 = 24.
                // A missing duration counts as 0, so the result is clamped to 0.
                dauerInJahren_vp = Math.Max(_elProdHv.DauerInJahren().GetValueOrDefault(0) - _elProdHv.GetAbrufphaseJahre().GetValueOrDefault() - 1, 0);

                // A positive LaufzeitMonate adds one more row, so the example above becomes 25.
                if (_elProdHv.Dauer != null && _elProdHv.Dauer.LaufzeitMonate.GetValueOrDefault(0) > 0)
                    dauerInJahren_vp++;
            }
            // This step comes after all three branches, so it also adds one row to the clamped 0
            // case.
            if (_elProdHv.IstZulagenRente())
                dauerInJahren_vp = dauerInJahren_vp + 1;

            // gkl is not added to m_variantenListe; all three footer blocks take it as their
            // TabellenKopf.
            var gkl = new BT_DruckInfoErweitert("AV_KopfUm") {VariantenNrInReport = 11, Abstand = BT_BausteinAbstand.Min10, ElmevexName = "BT_Leben_VVG.elmevex", ZusatzInfo = BT_BausteinZusatzInfo.KeinNeuDruckenWennAnderesAufSeite};
            gkl.SeitenzaehlerAusgeben = true;
            gkl.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Vertragsspezifische Informationen"));
            gkl.VariablenListe.Add(new BT_DruckVarWert("Tarifstring", Tarifstring(_hvProd) + "\n "));
            gkl.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));

            // stoKo first holds the table header that every row takes as TabellenKopf. The
            // variable is reused for the footers later, and the rows keep the reference they
            // already took.
            BT_DruckInfoErweitert stoKo;


            if (fondsgebunden)
            {
                stoKo = new BT_DruckInfoErweitert("SA_KopfU1"){VariantenNrInReport = 4030, Abstand = BT_BausteinAbstand.Min2, ZusatzInfo = BT_BausteinZusatzInfo.KeinNeuDruckenWennAnderesAufSeite};
            }
            else if (bag_or_besonderArt_F)
            {
                stoKo = new BT_DruckInfoErweitert("SA_KopfU2"){VariantenNrInReport = 4031, Abstand = BT_BausteinAbstand.Min2, ZusatzInfo = BT_BausteinZusatzInfo.KeinNeuDruckenWennAnderesAufSeite};
            }
            else if (bag_or_besonderArt_BRC)
            {
                stoKo = new BT_DruckInfoErweitert("SA_KopfU3") {VariantenNrInReport = 4032, Abstand = BT_BausteinAbstand.Min2, ZusatzInfo = BT_BausteinZusatzInfo.KeinNeuDruckenWennAnderesAufSeite};
            }
            else
            {
                stoKo = new BT_DruckInfoErweitert("SA_KopfU4"){VariantenNrInReport = 4033, Abstand = BT_BausteinAbstand.Min2, ZusatzInfo = BT_BausteinZusatzInfo.KeinNeuDruckenWennAnderesAufSeite};
            }
            stoKo.SeitenzaehlerAusgeben = true;
            stoKo.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Vertragsspezifische Informationen"));
            stoKo.VariablenListe.Add(new BT_DruckVarWert("Tarifstring", Tarifstring(_hvProd) + "\n "));
            stoKo.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));

            // gfs is never added on its own; every row and footer attaches it as FussBaustein.
            var gfs = new BT_DruckInfoErweitert("AV_Fuss") {VariantenNrInReport = 12, ZusatzInfo = BT_BausteinZusatzInfo.NurAllesAufEinmalDrucken, FussAusgabe = BT_BausteinFussAusgeben.FormularKNr2Nr2, ElmevexName = "BT_Leben_VVG.elmevex"};

            //Anhang anfügen
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler,
                    false /* bVVGGedruckt*/,
                    false /* bStornoGedruckt*/,
                    true /* bGebuehrenGedruckt*/,
                    false /*bAnhangGedruckt*/);

            // The blocks are appended only after AnhaengenLogos has run, so any blocks that call
            // adds to the list come before this page's blocks. The list is passed by ref, so the
            // call may also replace it.
            var avKopf = new BT_DruckInfo("AV_Kopf") {VariantenNrInReport = 10, Abstand = BT_BausteinAbstand.Min10, ElmevexName = "BT_Leben_VVG.elmevex"};
            avKopf.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Vertragsspezifische Informationen"));
            avKopf.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
            m_variantenListe.Add(avKopf);

            // The same AV_Kopf block is added a second time. This copy shows the tariff string in
            // place of the fixed title, in font size 10 and with the 15 mm spacing.
            var avKopf2 = new BT_DruckInfoErweitert("AV_Kopf") {VariantenNrInReport = 10, Abstand = BT_BausteinAbstand.Sonderabstand15Mm, ZusatzInfo = BT_BausteinZusatzInfo.KeinNeuDruckenWennAnderesAufSeite};
            avKopf2.VariablenListe.Add(new BT_DruckVarWert("Angebot", Tarifstring(_hvProd)));
            avKopf2.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
            avKopf2.SchriftsetzenJa = true;
            avKopf2.Schriftgroesse = 10;
            m_variantenListe.Add(avKopf2);


            var tabKopf = new BT_DruckInfoGruppen("SA_Kopf") {VariantenNrInReport = 4000, Abstand = BT_BausteinAbstand.Min10};

            // ZVSText is set in both branches, as the note or as an empty string, so the template
            // always gets the variable.
            if (_hvProd.GetZusatzVersicherungen().Count() > 0)
                tabKopf.VariablenListe.Add(new BT_DruckVarWert("ZVSText",
                    "Die eingeschlossenen Zusatzversicherungen sind dabei – im Gegensatz zu der Tabelle der " +
                    "Garantiewerte – nicht berücksichtigt."));
            else
                tabKopf.VariablenListe.Add(new BT_DruckVarWert("ZVSText", ""));

            //Tabelle

            var spalte1 = new BT_DruckInfoErweitert("Tabelle") {ZusatzInfo = BT_BausteinZusatzInfo.KeinNeuDruckenWennAnderesAufSeite};
            // Column 1 of the embedded table is always removed; the removed rows depend on the
            // product.
            spalte1.AddDeleteSpalte(_delEineSpalte: 1, _wieOft: 1);
            // The Zulagenrente check comes first, so it takes effect even when bag_2 is also true.
            if (_elProdHv.IstZulagenRente())
            {
                spalte1.AddDeleteZeile(_delEineZeile: 1, _wieOft: 3);
            }
            else if (bag_2)
            {
                spalte1.AddDeleteZeile(_delEineZeile: 2, _wieOft: 2);
                spalte1.AddDeleteZeile(_delEineZeile: 0, _wieOft: 1);
            }
            else
            {
                spalte1.AddDeleteZeile(_delEineZeile: 0, _wieOft: 3);
            }
            tabKopf.AddGruppeelemente(spalte1);

            m_variantenListe.Add(tabKopf);

            BT_DruckInfo tab;
            // tab is the column-title block here; inside the loop the same variable is reassigned
            // to each row block.
            if (fondsgebunden)
            {
                tab = new BT_DruckInfo("SA_KopfT1") {VariantenNrInReport = 4005, Abstand = BT_BausteinAbstand.Min2};
            }
            else if (bag_or_besonderArt_F)
            {
                tab = new BT_DruckInfo("SA_KopfT2") {VariantenNrInReport = 4006, Abstand = BT_BausteinAbstand.Min2};
            }
            else if (bag_or_besonderArt_BRC)
            {
                tab = new BT_DruckInfo("SA_KopfT3") {VariantenNrInReport = 4007, Abstand = BT_BausteinAbstand.Min2};
            }
            else
            {
                tab = new BT_DruckInfo("SA_KopfT4") {VariantenNrInReport = 4008, Abstand = BT_BausteinAbstand.Min2};
            }

            m_variantenListe.Add(tab);

            //Verläufe holen

            BT_Verlauf tspErg = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.Vergleichsdeckungskapital_204);

            // Each series is looked up once, before the loop, and may be null if _hvProd.Verlauf
            // has no entry of that ArtID; every use below checks for null and for the entry count.
            BT_Verlauf tspBer = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.StornoabzugFuerPolice_205);

            BT_Verlauf tspBv = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsfreieRenteBeiFuer_203);

            BT_Verlauf garStSoll =
                _hvProd.Verlauf.FirstOrDefault(
                    p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertFuerPolice_233);

            // Because of the clamping above, dauerInJahren_vp is never negative, and a value of 0
            // prints the header blocks with no rows.
            for (int i = 0; i < dauerInJahren_vp; i++)
            {
                int iJahr = i;
                // Without a broken insurance year, row i reads entry i + 1, so entry 0 of each
                // series is skipped (i = 0 reads index 1); with a broken year, row i reads entry
                // i.
                if (!_elProdHv.HatGebrochenesVersJahr())
                    iJahr = iJahr + 1;
                if (fondsgebunden)
                {
                    tab = new BT_DruckInfo("SA_Zeile1"){VariantenNrInReport = 4010, Abstand = BT_BausteinAbstand.Min0};
                }
                else if (bag_or_besonderArt_F)
                {
                    tab = new BT_DruckInfo("SA_Zeile2"){VariantenNrInReport = 4011, Abstand = BT_BausteinAbstand.Min0};
                }
                else if (bag_or_besonderArt_BRC)
                {
                    tab = new BT_DruckInfo("SA_Zeile3") {VariantenNrInReport = 4012, Abstand = BT_BausteinAbstand.Min0};
                }
                else
                {
                    tab = new BT_DruckInfo("SA_Zeile4") {VariantenNrInReport = 4013, Abstand = BT_BausteinAbstand.Min0};
                }
                //fixen TabellenKopf dranhängen
                tab.TabellenKopf = stoKo;
                // Every row references the same stoKo and gfs instances, not copies made per row.
                tab.FussBaustein = gfs;
                BT_VerlaufsEintrag vwErg = null;
                // The deduction series StornoabzugFuerPolice_205 is read for every variant. A
                // missing series, or one too short for this row, leaves vwErg null.
                if (tspBer != null && tspBer.Verlaufseintrag.Count > iJahr)
                {
                    vwErg = tspBer.Verlaufseintrag[iJahr];
                }
                // A missing deduction entry prints "0,00", while an entry with no Betrag prints an
                // empty string. "N2" formats with two decimals and group separators of the current
                // culture.
                if (vwErg != null)
                {
                    //Jahr
                    if (vwErg.Termin_DateTime != null)
                    {
                        // "Jahr" can be added by up to four series for the same row, in the order
                        // 205, 204, 233, 203; if none of them has a date, the row has no "Jahr"
                        // variable.
                        tab.VariablenListe.Add(new BT_DruckVarWert("Jahr", vwErg.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
                    }
                    if (vwErg.Betrag.HasValue)
                    {
                        tab.VariablenListe.Add(
                            new BT_DruckVarWert("Abzug", vwErg.Betrag.Value.ToString("N2")));
                    }
                    else
                    {
                        tab.VariablenListe.Add(new BT_DruckVarWert("Abzug", ""));
                    }
                }
                else
                {
                    tab.VariablenListe.Add(new BT_DruckVarWert("Abzug", "0,00"));
                }

                string Ergebnis = "";
                // Fund-linked rows always get an empty "Deckung"; the variable itself is still
                // added so the template always receives it.
                if (!fondsgebunden && tspErg != null && tspErg.Verlaufseintrag.Count > iJahr)
                {
                    BT_VerlaufsEintrag vw = tspErg.Verlaufseintrag[iJahr];

                    //Jahr

                    if (vw.Termin_DateTime != null)
                    {
                        tab.VariablenListe.Add(new BT_DruckVarWert("Jahr", vw.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
                    }
                    if (vw.Betrag.HasValue)
                    {
                        Ergebnis = vw.Betrag.Value.ToString("N2");
                    }
                }
                tab.VariablenListe.Add(new BT_DruckVarWert("Deckung", Ergebnis));

                string rentenZeile = "";
                // Because the non-short-circuit | binds tighter than &&, this reads (BRC or rest)
                // && series present && long enough. Only those two variants print a guaranteed
                // surrender value.
                if (bag_or_besonderArt_BRC | bag_rest && garStSoll != null && garStSoll.Verlaufseintrag.Count > iJahr)
                {
                    BT_VerlaufsEintrag vw = garStSoll.Verlaufseintrag[iJahr];
                    if (vw.Termin_DateTime != null)
                    {
                        tab.VariablenListe.Add(new BT_DruckVarWert("Jahr", vw.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
                    }
                    if (vw.Betrag.HasValue)
                    {
                        rentenZeile = vw.Betrag.Value.ToString("N2");
                    }
                }
                tab.VariablenListe.Add(new BT_DruckVarWert("GarRKW", rentenZeile));

                string rentenZeile2 = "";
                // The premium-free pension column is filled only for the BRC variant; other
                // variants get an empty "Rente".
                if (bag_or_besonderArt_BRC && tspBv != null && tspBv.Verlaufseintrag.Count > iJahr)
                {
                    BT_VerlaufsEintrag vw = tspBv.Verlaufseintrag[iJahr];
                    if (vw.Termin_DateTime != null)
                    {
                        tab.VariablenListe.Add(new BT_DruckVarWert("Jahr", vw.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
                    }
                    if (vw.Betrag.HasValue)
                    {
                        rentenZeile2 = vw.Betrag.Value.ToString("N2");
                    }
                }
                tab.VariablenListe.Add(new BT_DruckVarWert("Rente", rentenZeile2));

                m_variantenListe.Add(tab);
            }
            //Fuß1

            stoKo = new BT_DruckInfoErweitert("SA_Fuss1") {VariantenNrInReport = 4020, Abstand = BT_BausteinAbstand.Min2, ZusatzInfo = BT_BausteinZusatzInfo.KeinNeuDruckenWennAnderesAufSeite};
            // Each footer uses gkl, not the table header, as its TabellenKopf.
            stoKo.TabellenKopf = gkl;
            stoKo.FussBaustein = gfs;
            stoKo.AddDeleteSpalte(_delEineSpalte: 1, _wieOft: 1);
            string fussText = "";
            // Branches A and C leave the opening sentence out. Branch B is only reached when
            // fondsgebunden and bag_2 are not both true.
            if (fondsgebunden && bag_2)
                fussText = fussText ?? ""; //..A
            else if (_hvProd.IstVWL() && _elProdHv.IstKonventionell())
                //..B  - Tarif VWL alle Kategorien
                fussText += "Im garantierten Deckungskapital ist die gleichmäßige Verteilung der Abschluss- und Vertriebskosten " +
                            "auf die ersten Jahre der Vertragslaufzeit sowie der Mindestwert von 50 Prozent der eingezahlten Beiträge berücksichtigt. ";
            else if (bag_or_besonderArt_EEB)
                fussText = fussText ?? ""; //..C
            else
                fussText += "Im garantierten Deckungskapital ist die gleichmäßige Verteilung der Abschluss- und Vertriebskosten " +
                            "auf die ersten Jahre der Beitragszahlungsdauer berücksichtigt. "; //..D

            // Under bag_2 exactly one of E, F or G applies, because bag_keinEEB is the complement
            // of bag_or_besonderArt_EEB: single premium gives E, otherwise Basisrente or
            // fondsgebunden gives F, and everything else gives G.
            if (bag_2)
            {
                if (bag_or_besonderArt_EEB)
                {
                    //..E
                    fussText += "Der Abzug bemisst sich in Prozent des gesamten zum Kündigungszeitpunkt vorhandenen Deckungskapitals (vgl. hierzu auch § 3 der Tarifbedingungen). " +
                                "Der hier dargestellte Abzug wurde auf Basis des garantierten Deckungskapitals ermittelt. " +
                                "Sofern das Deckungskapital zum Kündigungstermin den Garantiewert übersteigt, ist der Abzug entsprechend höher. ";
                }
                else if ((_elProdHv.IstBasisRente() || fondsgebunden) && bag_keinEEB)
                {
                    //..F
                    fussText += "Der Abzug bemisst sich in Prozent der bis zum Kündigungszeitpunkt fälligen Beiträge (vgl. hierzu auch" +
                                " § 3 der Tarifbedingungen). ";
                }
                else if (bag_keinEEB)
                {
                    //..G
                    fussText += "Der Abzug bemisst sich in Prozent der bis zum Kündigungszeitpunkt fälligen Beiträge (vgl. hierzu auch" +
                                " § 3 der Tarifbedingungen)." + //..G.1
                                " Der garantierte Rückkaufswert ergibt sich dann als Differenz zwischen dem garantierten Deckungskapital und dem Abzug. "; //..G.2
                }
            }
            else if (bag_or_besonderArt_F)
            {
                // The ternary sits inside the string concatenation and chooses the paragraph
                // reference; the closing part of the sentence is appended on the next statement.
                fussText += "Der Abzug bemisst sich in Prozent des garantierten " +
                            "Deckungskapitals zum Kündigungszeitpunkt (vgl. hierzu auch " +
                            ((bag_keinEEB | bag_or_besonderArt_EEB) ?
                            "§ 3 "
                            :
                            "§ 3 bzw. § 6 ");
                fussText += "der Tarifbedingungen). ";
            }
            else
            {
                // For an NR product with abLV 1 outside the BRC variant, the deduction sentence
                // also covers the value above the death benefit.
                if (!bag_or_besonderArt_BRC && _elProdHv.IstNR() && abLV == 1)
                {
                    fussText += "Der Abzug bemisst sich in Prozent des garantierten " +
                                "Deckungskapitals zum Kündigungszeitpunkt, sowie zusätzlich in Prozent " +
                                "des die Todesfallleistung übersteigenden Wertes (vgl. hierzu auch " +
                                ((bag_keinEEB | bag_or_besonderArt_EEB) ?
                                "§ 3 "
                                :
                                "§ 3 bzw. § 6 ");
                    fussText += " der Tarifbedingungen). " +
                                "Der garantierte Rückkaufswert ergibt sich dann als Differenz zwischen diesem Deckungskapital und dem Abzug. ";
                }
                else
                {
                    fussText += "Der Abzug bemisst sich in Prozent des garantierten " +
                                "Deckungskapitals zum Kündigungszeitpunkt (vgl. hierzu auch " +
                                ((bag_keinEEB | bag_or_besonderArt_EEB) ?
                                "§ 3 "
                                :
                                "§ 3 bzw. § 6 ");
                    fussText += "der Tarifbedingungen). Der garantierte Rückkaufswert ergibt sich dann als Differenz zwischen diesem Deckungskapital und dem Abzug. ";
                }
            }
            // The BRC paragraph is appended after whichever deduction text was chosen above, so
            // BRC footers get both.
            if (bag_or_besonderArt_BRC)
            {
                fussText +=
                    "Da der garantierte Rückkaufswert nicht die Todesfallleistung übersteigen darf, " +
                    "werden gegebenenfalls beitragsfreie Renten gebildet, die ab dem vereinbarten Rentenbeginn " +
                    "fällig werden (vgl. § 3 der Tarifbedingungen). In diesem Fall wird nur ein Teil der " +
                    "Differenz zwischen dem garantierten Deckungskapital und dem " +
                    "Abzug als Rückkaufswert ausgezahlt; aus dem Rest wird die beitragsfreie " +
                    "Altersrente nach Kündigung gebildet. ";
            }

            // fussText can still be empty here, for example under branch A with no second
            // paragraph; the footer is added in every case.
            stoKo.VariablenListe.Add(new BT_DruckVarWert("StornoFussText", fussText));
            m_variantenListe.Add(stoKo);

            //Fuß2

            stoKo = new BT_DruckInfoErweitert("SA_Fuss2") {VariantenNrInReport = 4021, Abstand = BT_BausteinAbstand.Min0, ZusatzInfo = BT_BausteinZusatzInfo.KeinNeuDruckenWennAnderesAufSeite};
            stoKo.TabellenKopf = gkl;
            stoKo.FussBaustein = gfs;
            stoKo.AddDeleteSpalte(_delEineSpalte: 1, _wieOft: 1);
            int dlt = 6;
            if (!((bag_2 && !_elProdHv.IstZulagenRente()) &&
                   bag_keinEEB))
            {
                stoKo.AddDeleteZeile(5, 1);
                dlt--;
            }

            if (!(bag_2 == false && _hvProd.IstRententarif() == false
                    && abSch != 94
                    && bag_keinEEB)
                )
            {
                stoKo.AddDeleteZeile(4, 1);
                dlt--;
            }
            if (!(_elProdHv.IstKonventionelleRente() && _elProdHv.IstZulagenRente() == false
                    && !bag_or_besonderArt_BRC
                    && abLV == 1
                    && bag_keinEEB)
                || _elProdHv.IstNCR() || _elProdHv.IstNRP()
                )
            {
                stoKo.AddDeleteZeile(3, 1);
                dlt--;
            }
            if (!(((bag_or_besonderArt_BRC && abSch != 51) || _elProdHv.IstNRP()
                    || (_elProdHv.IstBasisRente() && !_elProdHv.IstFondsgebunden())
                    || (_elProdHv.IstKonventionelleRente() && (abLV == 2 || abLV == 5))
                    || _elProdHv.IstNCR())
                && bag_keinEEB)
                )
            {
                stoKo.AddDeleteZeile(2, 1);
                dlt--;
            }
            if (!(_elProdHv.IstKonventionelleRente() //..Classic KLV
                    && abSch != 51
                    && _elProdHv.IstZulagenRente() == false
                    && bag_or_besonderArt_BRC == false
                    && bag_and)
            )
            {
                stoKo.AddDeleteZeile(1, 1);
                dlt--;
            }
            if (!(_elProdHv.IstNR() && abLV == 1 && bag_and)
                    || bag_or_besonderArt_BRC || _elProdHv.IstNRP())
            {
                stoKo.AddDeleteZeile(0, 1);

                dlt--;
            }
            // This guard works apart from dlt: a single premium, a Zulagenrente, a conventional
            // product with abSch 94 or a Rententarif with abSch 51 never get SA_Fuss2.
            if (bag_or_besonderArt_EEB == false && _elProdHv.IstZulagenRente() == false
                && !(_elProdHv.IstKonventionell() && abSch == 94)
                && !(_elProdHv.IstRententarif() && abSch == 51)
                )
            {
                if (dlt > 0)
                    m_variantenListe.Add(stoKo);
            }

            //Fuß3

            stoKo = new BT_DruckInfoErweitert("SA_Fuss3") {VariantenNrInReport = 4022, Abstand = BT_BausteinAbstand.Min0, ZusatzInfo = BT_BausteinZusatzInfo.KeinNeuDruckenWennAnderesAufSeite};
            stoKo.TabellenKopf = gkl;
            stoKo.FussBaustein = gfs;
            stoKo.AddDeleteSpalte(_delEineSpalte: 1, _wieOft: 1);
            dlt = 3;
            if (!_elProdHv.IstBasisRente() && !_elProdHv.IstKonventionelleRente())
            {
                stoKo.AddDeleteZeile(1, 1);
            }
            else if (_elProdHv.IstBasisRente() || (_elProdHv.IstKonventionelleRente() && (abLV == 2 || abLV == 5)))
            {
                stoKo.AddDeleteZeile(2, 1);
            }
            else
                stoKo.AddDeleteZeile(1, 1);
            if (!_elProdHv.DynamikHochrechung())
                stoKo.AddDeleteZeile(0, 1);
            if (dlt > 0)
                m_variantenListe.Add(stoKo);
        }
    }
}
