/*
 * Builds the print blocks of the Wertkonto result pages in one method. It takes the saving modules
 * and planned withdrawals of BavProdukt().BAV.Wertkonto, the product's Verlauf series and the
 * first net series of AnalyseDaten. From these it appends BT_DruckInfo and BT_DruckInfoGruppen
 * entries to the shared m_variantenListe; each entry holds a template key, a VariantenNrInReport
 * and named variables. The order of appends is the print order: S7, then V1.1 with V6 or V1.2 with
 * Z3, then S8, S9, S10a–V2–S10b, the S11 year table, S12a–V3–S12b, a Z2 chart group and V4/V5
 * closing blocks. The calculation mode and the withdrawal kinds present decide each variant.
 */
namespace SYRIVO.Net.BL.BavDruck
{
    using System;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BavBasis;
    using SYRIVO.Net.BL.BasisDruck;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Schnittstelle;
    using BT_EnumVorgabeBerechnungErweitert = SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVorgabeBerechnungErweitert;

    /// <summary>
    /// Klasse, welche Druckfelder aus der BAV-Schnittstelle liefert.
    /// </summary>
    public partial class BT_BavDruck : BT_BavBasis
    {
        private void SeiteWertkontoErgebnisse()
        {
            BT_Geschaeftsvorgang _tvg = TAA;

            SYRIVO.Net.DM.Bipro.Partner.BT_Partner last = _tvg.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();

            // This call runs before this page adds any block and receives m_variantenListe by ref,
            // so whatever it puts into the list comes before S7. It gets the product and
            // Daten.Vermittler.
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler);

            // The helper is built over the same TAA and supplies two things used further down. One
            // is the text SvText for the V1.1 group. The other is the 12-month salary average at a
            // given date, which feeds the V3 and Z2 salary fields and the chart bar heights.
            BT_NWKDruckHelper nwkDruckHelper = new BT_NWKDruckHelper(TAA);


            // _arbginAnspar is simply the first saving module, of any class and any contribution
            // kind. It supplies the contribution duration in V1.1 and the end of contribution date
            // in V4.1e, and it enters the test that sets weiter.
            BT_Ansparbaustein _arbginAnspar = null;

            if ((BavProdukt().BAV != null) && (BavProdukt().BAV.Wertkonto != null) &&
                (BavProdukt().BAV.Wertkonto.Ansparbaustein.Count > 0))
            {
                _arbginAnspar = BavProdukt().BAV.Wertkonto.Ansparbaustein.FirstOrDefault();
            }

            // All seven module lookups share the same guard. When BAV or Wertkonto is null or the
            // module list is empty, the variable stays null. Each lookup takes only the first
            // match, so a second module of the same kind is ignored.
            BT_Ansparbaustein _abgUmwandlung = null;

            if ((BavProdukt().BAV != null) && (BavProdukt().BAV.Wertkonto != null) &&
                (BavProdukt().BAV.Wertkonto.Ansparbaustein.Count > 0))
            {
                // The employer contribution is matched only by contribution kind, so any module
                // class qualifies; a module without Beitrag never matches. Its amount fills AGBtrg
                // in both table layouts.
                _abgUmwandlung = BavProdukt().BAV.Wertkonto.Ansparbaustein
                    .Where(p => p.Beitrag != null && p.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag)
                    .FirstOrDefault();
            }

            BT_Ansparbaustein _an = null;

            if ((BavProdukt().BAV != null) && (BavProdukt().BAV.Wertkonto != null) &&
                (BavProdukt().BAV.Wertkonto.Ansparbaustein.Count > 0))
            {
                // This and the next two lookups split the employee contributions
                // (Arbeitnehmerbeitrag) by module class: BT_Einzahlung goes to _an (UBtrg),
                // BT_Ueberstunden to _at (UebBtrg) and BT_Urlaub to _au (UrlaubBtrg). Together
                // they form the first column of the V1.1 table and decide which module's
                // Zahlungsweise is printed as ZW.
                _an = BavProdukt().BAV.Wertkonto.Ansparbaustein
                    .Where(p => p is BT_Einzahlung && p.Beitrag != null && p.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag)
                    .FirstOrDefault();
            }

            BT_Ansparbaustein _at = null;

            if ((BavProdukt().BAV != null) && (BavProdukt().BAV.Wertkonto != null) &&
                (BavProdukt().BAV.Wertkonto.Ansparbaustein.Count > 0))
            {
                _at = BavProdukt().BAV.Wertkonto.Ansparbaustein
                    .Where(p => p is BT_Ueberstunden && p.Beitrag != null && p.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag)
                    .FirstOrDefault();
            }

            BT_Ansparbaustein _au = null;

            if ((BavProdukt().BAV != null) && (BavProdukt().BAV.Wertkonto != null) &&
                (BavProdukt().BAV.Wertkonto.Ansparbaustein.Count > 0))
            {
                _au = BavProdukt().BAV.Wertkonto.Ansparbaustein
                    .Where(p => p is BT_Urlaub && p.Beitrag != null && p.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag)
                    .FirstOrDefault();
            }

            BT_Ansparbaustein _ag = null;

            if ((BavProdukt().BAV != null) && (BavProdukt().BAV.Wertkonto != null) &&
                (BavProdukt().BAV.Wertkonto.Ansparbaustein.Count > 0))
            {
                // Extra payments (Zuzahlung) form the second column. For a BT_Einzahlung the
                // payment frequency must also be Einmalig_6, so a recurring extra cash payment is
                // not picked up. The Ueberstunden and Urlaub variants below accept any frequency.
                _ag = BavProdukt().BAV.Wertkonto.Ansparbaustein
                    .Where(p => p is BT_Einzahlung && p.Beitrag != null && p.Beitrag.ArtID == BT_EnumBeitragErweitert.Zuzahlung && p.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                    .FirstOrDefault();
            }

            BT_Ansparbaustein _ag2 = null;

            if ((BavProdukt().BAV != null) && (BavProdukt().BAV.Wertkonto != null) &&
                (BavProdukt().BAV.Wertkonto.Ansparbaustein.Count > 0))
            {
                _ag2 = BavProdukt().BAV.Wertkonto.Ansparbaustein
                    .Where(p => p is BT_Ueberstunden && p.Beitrag != null && p.Beitrag.ArtID == BT_EnumBeitragErweitert.Zuzahlung)
                    .FirstOrDefault();
            }

            BT_Ansparbaustein _au3 = null;

            if ((BavProdukt().BAV != null) && (BavProdukt().BAV.Wertkonto != null) &&
                (BavProdukt().BAV.Wertkonto.Ansparbaustein.Count > 0))
            {
                _au3 = BavProdukt().BAV.Wertkonto.Ansparbaustein
                    .Where(p => p is BT_Urlaub && p.Beitrag != null && p.Beitrag.ArtID == BT_EnumBeitragErweitert.Zuzahlung)
                    .FirstOrDefault();
            }

            bool einAnsparen = false; // FB 102654

            // The mode comes from the first VorgabeBerechnung entry, which the method expects to
            // exist. Both flags test the same ArtID, so they are never both true. With a third
            // kind both stay false: V1 then takes the non-saving path (V1.2) and V2 takes V2.2.
            if (BavProdukt().VorgabeBerechnung.FirstOrDefault().ArtID == BT_EnumVorgabeBerechnungErweitert.Ansparen)
            {
                einAnsparen = true;
            }

            bool einEntnehmen = false; // FB 102654

            if (BavProdukt().VorgabeBerechnung.FirstOrDefault().ArtID == BT_EnumVorgabeBerechnungErweitert.Entnahme)
            {
                einEntnehmen = true;
            }

            BT_GeplanteEntnahme _sabbatical = null;

            BT_GeplanteEntnahme _ruhestand = null;

            BT_GeplanteEntnahme _stoerfall = null;

            // Only the first planned withdrawal of each kind is used, and the three nullable
            // results drive most later choices. The precedence between them differs by block. Z3,
            // V3 and Z2 prefer the _sabbatical-with-_ruhestand pair, the row count and
            // _summeGehalt prefer _sabbatical, and the A-fields prefer _stoerfall over _ruhestand.
            if ((BavProdukt().BAV != null) && (BavProdukt().BAV.Wertkonto != null) &&
                (BavProdukt().BAV.Wertkonto.GeplanteEntnahme.Count > 0))
            {
                _sabbatical = BavProdukt().BAV.Wertkonto.GeplanteEntnahme
                    .Where(p => p.ArtID == BT_ST_EntnahmeArt.ArbeitsfreieZeit)
                    .FirstOrDefault();
                _ruhestand = BavProdukt().BAV.Wertkonto.GeplanteEntnahme
                    .Where(p => p.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand)
                    .FirstOrDefault();
                _stoerfall = BavProdukt().BAV.Wertkonto.GeplanteEntnahme
                    .Where(p => p.ArtID == BT_ST_EntnahmeArt.Stoerfall)
                    .FirstOrDefault();
            }

            // S7 opens the page in every mode. It is the only block in this method given an
            // ElmevexName, and it gets large spacing.
            BT_DruckInfo etd = new BT_DruckInfo("0_S7");
            etd.VariantenNrInReport = 200;
            etd.Abstand = BT_BausteinAbstand.gross;
            etd.ElmevexName = "BT_BavWertkonto.elmevex";
            m_variantenListe.Add(etd);

            //---------------------------------------------------------------------------------------

            if (einAnsparen)
            {
                //-----------------------
                // Baustein BT_V1.1
                //-----------------------
                BT_DruckInfoGruppen gruppeSoz = new BT_DruckInfoGruppen("0_V1.1");
                // V1.1 is a group. Its own variables (BZDauer, AGAnteilSoz, AGAnteilEUR and all
                // table amounts) go into gruppeSoz.VariablenListe. The table element Tab1 and the
                // optional TabUnten are added as members only after all variables and row calls
                // are settled.
                gruppeSoz.VariantenNrInReport = 500;

                string svText = nwkDruckHelper.SvText;

                // _agAnteil stays zero when there is no _sozProd, when it has no employer
                // contribution, or when that contribution has no Betrag. It is printed with two
                // decimals in the current culture, so 45.5 prints as 45.50 with the culture's
                // decimal separator, followed by EUR.
                decimal _agAnteil = decimal.Zero;

                if (_sozProd != null)
                {
                    // Beitrag für das Sozialprodukt in der Beitragsliste finden
                    BT_Beitrag btrg = _sozProd.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag).FirstOrDefault();

                    if (btrg != null)
                    {
                        _agAnteil = btrg.Betrag ?? 0;
                    }
                }

                // Throws when no saving module exists. The saving branch assumes at least one is
                // present; without a contribution the duration stays empty.
                BT_Dauer _dauerPZ = _arbginAnspar.Beitrag != null ? _arbginAnspar.Beitrag.Dauer : null;

                // When the first module's contribution or its Dauer is missing, BZDauer is still
                // added but empty, so the variable is present in every saving case.
                string _bzDauer = _dauerPZ != null ? DauerUndMonateAlsString(_dauerPZ) : "";

                gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("BZDauer", _bzDauer));
                gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("AGAnteilSoz", svText));
                gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("AGAnteilEUR", _agAnteil.ToString("N2") + " EUR"));

                // Tab1 is the table of the V1.1 group, left-aligned with a page break before it.
                // Each missing amount is handed to AddDeleteZeile with a fixed row number, and
                // that number is the same in both layouts: 1 for UBtrg, 2 for UebBtrg, 3 for
                // UrlaubBtrg and 4 for AGBtrg. Rows 7 to 9 belong to UBtrg2, UebBtrg2 and
                // UrlaubBtrg2.
                BT_DruckInfoErweitert bausteinDIE = new BT_DruckInfoErweitert("Tab1");
                bausteinDIE.ZusatzInfo = BT_BausteinZusatzInfo.LinksAusrichten | BT_BausteinZusatzInfo.SeitenumbruchVor;


                // Tabellenzeile einfügen
                if ((_an != null || _at != null || _au != null) && (_ag != null || _ag2 != null || _au3 != null))
                {
                    // FB 109436.004 - In manchen Fällen gab es Datenbankzeilen ohne Beitrag.
                    //-------------------------------
                    if (_au3 != null)
                    {
                        // The two-column layout is chosen only when at least one employee module
                        // (_an, _at, _au) and at least one extra-payment module (_ag, _ag2, _au3)
                        // exist. Each module found fills its variable, and a missing one sends its
                        // row number to AddDeleteZeile. A module without Beitrag prints an error
                        // text instead of an amount. A null Betrag prints as 0.00 EUR.
                        gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("UrlaubBtrg2", _au3.Beitrag == null ? "<Fehler: Beitrag Urlaubstage>" : (_au3.Beitrag.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                    }
                    else
                    {
                        bausteinDIE.AddDeleteZeile(9, 1);
                    }


                    if (_ag2 != null)
                    {
                        gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("UebBtrg2", _ag2.Beitrag == null ? "<Fehler: Beitrag Überstunden>" : (_ag2.Beitrag.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                    }
                    else
                    {
                        bausteinDIE.AddDeleteZeile(8, 1);
                    }

                    if (_ag != null)
                    {
                        gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("UBtrg2", _ag.Beitrag == null ? "<Fehler: Umwandlungsbetrag>" : (_ag.Beitrag.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                    }
                    else
                    {
                        bausteinDIE.AddDeleteZeile(7, 1);
                    }

                    if (_abgUmwandlung != null)
                    {
                        gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("AGBtrg", _abgUmwandlung.Beitrag == null ? "<Fehler: AG-Beitrag>" : (_abgUmwandlung.Beitrag.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                    }
                    else
                    {
                        bausteinDIE.AddDeleteZeile(4, 1);
                    }

                    // ZW must come from one employee module. The three checks below assign it in
                    // the order _au, _at, _an, so the last non-null one wins: _an over _at over
                    // _au. Example: with _at and _au present and _an absent, _at's Zahlungsweise
                    // is printed.
                    BT_Ansparbaustein _letzteRelevanteAnsparbaustein = null;

                    if (_au != null)
                    {
                        gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("UrlaubBtrg", _au.Beitrag == null ? "<Fehler: Beitrag Urlaubstage>" : (_au.Beitrag.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                        _letzteRelevanteAnsparbaustein = _au;
                    }
                    else
                    {
                        bausteinDIE.AddDeleteZeile(3, 1);
                    }

                    if (_at != null)
                    {
                        gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("UebBtrg", _at.Beitrag == null ? "<Fehler: Beitrag Überstunden>" : (_at.Beitrag.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                        _letzteRelevanteAnsparbaustein = _at;
                    }
                    else
                    {
                        bausteinDIE.AddDeleteZeile(2, 1);
                    }

                    if (_an != null)
                    {
                        gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("UBtrg", _an.Beitrag == null ? "<Fehler: Umwandlungsbetrag>" : (_an.Beitrag.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                        _letzteRelevanteAnsparbaustein = _an;
                    }
                    else
                    {
                        bausteinDIE.AddDeleteZeile(1, 1);
                    }

                    // ZW is added in every two-column case. With no usable module it carries an
                    // error text instead of a frequency, so the variable is always present in this
                    // layout.
                    if (_letzteRelevanteAnsparbaustein != null && _letzteRelevanteAnsparbaustein.Beitrag != null)
                    {
                        gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("ZW", BT_EnumToString.Zahlweise(_letzteRelevanteAnsparbaustein.Beitrag.Zahlungsweise)));
                    }
                    else
                    {
                        gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("ZW", "<Fehler: Zahlungsweise>"));
                    }
                }
                else
                {
                    // This one-column layout is used when either side is empty, and
                    // AddDeleteZeile(6, 4) is called first regardless of the modules. Each row
                    // shows the employee amount when present, otherwise the extra payment of the
                    // same module class. Example: if only a one-off BT_Einzahlung extra payment
                    // (_ag) exists, UBtrg shows its amount and rows 2 and 3 go to AddDeleteZeile.
                    // No ZW is set in this layout.
                    bausteinDIE.AddDeleteZeile(6, 4);

                    if (_abgUmwandlung != null)
                    {
                        gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("AGBtrg", _abgUmwandlung.Beitrag == null ? "<Fehler: AG-Beitrag>" : (_abgUmwandlung.Beitrag.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                    }
                    else
                    {
                        bausteinDIE.AddDeleteZeile(4, 1);
                    }


                    if (_au != null || _au3 != null)
                    {
                        if (_au != null)
                        {
                            gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("UrlaubBtrg", _au.Beitrag == null ? "<Fehler: Beitrag Urlaubstage>" : (_au.Beitrag.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                        }
                        else
                        {
                            gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("UrlaubBtrg", _au3.Beitrag == null ? "<Fehler: Beitrag Urlaubstage>" : (_au3.Beitrag.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                        }
                    }
                    else
                    {
                        bausteinDIE.AddDeleteZeile(3, 1);
                    }

                    if (_at != null || _ag2 != null)
                    {
                        if (_at != null)
                        {
                            gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("UebBtrg", _at.Beitrag == null ? "<Fehler: Beitrag Überstunden>" : (_at.Beitrag.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                        }
                        else
                        {
                            gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("UebBtrg", _ag2.Beitrag == null ? "<Fehler: Beitrag Überstunden>" : (_ag2.Beitrag.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                        }
                    }
                    else
                    {
                        bausteinDIE.AddDeleteZeile(2, 1);
                    }

                    if (_an != null || _ag != null)
                    {
                        if (_an != null)
                        {
                            gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("UBtrg", _an.Beitrag == null ? "<Fehler: Umwandlungsbetrag>" : (_an.Beitrag.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                        }
                        else
                        {
                            gruppeSoz.VariablenListe.Add(new BT_DruckVarWert("UBtrg", _ag.Beitrag == null ? "<Fehler: Umwandlungsbetrag>" : (_ag.Beitrag.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                        }
                    }
                    else
                    {
                        bausteinDIE.AddDeleteZeile(1, 1);
                    }

                    // Row 0 is handed to AddDeleteZeile only in the one-column layout, after all
                    // per-module calls.
                    bausteinDIE.AddDeleteZeile(0, 1);
                }

                // Tab1 joins the group only after every row call on it has been made.
                gruppeSoz.AddGruppeelemente(bausteinDIE);
                // TabUnten joins the group, with DeleteObj set, when _au or _at is missing, or
                // when all three employee modules exist and their amounts add up to more than 300.
                // Because of short-circuiting, the sum is reached only when _au and _at are both
                // present. Example: 200 + 50 + 60 = 310 adds TabUnten; 100 + 100 + 100 = 300 does
                // not; _au and _at without _an does not either.
                if (_au == null || _at == null ||
                    (_an != null && ((_an.Beitrag.Betrag ?? decimal.Zero) + (_au.Beitrag.Betrag ?? decimal.Zero) + (_at.Beitrag.Betrag ?? decimal.Zero)) > 300))
                {
                    BT_DruckInfoErweitert tabUnten = new BT_DruckInfoErweitert("TabUnten");
                    tabUnten.ZusatzInfo = BT_BausteinZusatzInfo.LinksAusrichten | BT_BausteinZusatzInfo.SeitenumbruchVor;
                    tabUnten.DeleteObj = true;
                    gruppeSoz.AddGruppeelemente(tabUnten);
                }

                // The group goes into the list only after TabUnten is decided. V6 follows it
                // directly, so V6 appears only in saving mode.
                m_variantenListe.Add(gruppeSoz);

                LiefereBausteinBT000_V6(BavProdukt());
            }
            else
            {
                //-----------------------
                // Baustein BT_V1.2
                //-----------------------

                etd = new BT_DruckInfo("0_V1.2");
                // Outside saving mode, V1.2 is added without any variables and a Z3 variant
                // follows it.
                etd.VariantenNrInReport = 501;
                m_variantenListe.Add(etd);

                // The Z3 precedence is as follows. _sabbatical together with _ruhestand gives
                // Z3.4. Otherwise any _stoerfall gives Z3.3, otherwise _ruhestand gives Z3.2.
                // Everything else, a _sabbatical alone or no withdrawal, gives Z3.1.
                if (_sabbatical != null && _ruhestand != null)
                {
                    etd = new BT_DruckInfo("0_Z3.4");
                    etd.VariantenNrInReport = 1083;
                }
                else
                    if (_stoerfall != null)
                    {
                        etd = new BT_DruckInfo("0_Z3.3");
                        etd.VariantenNrInReport = 1082;
                    }
                    else
                        if (_ruhestand != null)
                        {
                            etd = new BT_DruckInfo("0_Z3.2");
                            etd.VariantenNrInReport = 1081;
                        }
                        else
                        {
                            etd = new BT_DruckInfo("0_Z3.1");
                            etd.VariantenNrInReport = 1080;
                        }

                // The A-fields take _stoerfall before _ruhestand, so with Z3.4 and a _stoerfall
                // also present the A values come from the _stoerfall. ProzA is formatted with N0,
                // so 12.4 prints as 12 %. RenBeg is _vp.Lebensalter at the withdrawal start, or 0
                // when that is null.
                if (_stoerfall != null)
                {
                    etd.VariablenListe.Add(new BT_DruckVarWert("ProzA", (_stoerfall.Prozent ?? decimal.Zero).ToString("N0") + " %"));
                    etd.VariablenListe.Add(new BT_DruckVarWert("EntnahmeA", (_stoerfall.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                    etd.VariablenListe.Add(new BT_DruckVarWert("RenBeg", (_vp.Lebensalter(_stoerfall.Zeitraum.Von_DateTime) ?? 0).ToString() + " Jahren"));
                }
                else if (_ruhestand != null)
                {
                    etd.VariablenListe.Add(new BT_DruckVarWert("ProzA", (_ruhestand.Prozent ?? decimal.Zero).ToString("N0") + " %"));
                    etd.VariablenListe.Add(new BT_DruckVarWert("EntnahmeA", (_ruhestand.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                    etd.VariablenListe.Add(new BT_DruckVarWert("RenBeg", (_vp.Lebensalter(_ruhestand.Zeitraum.Von_DateTime) ?? 0).ToString() + " Jahren"));
                }

                // Sabbatical fields are added whenever a _sabbatical exists, whichever Z3 variant
                // was chosen. Missing start or end dates print as empty strings.
                if (_sabbatical != null)
                {
                    etd.VariablenListe.Add(new BT_DruckVarWert("ProzS", (_sabbatical.Prozent ?? decimal.Zero).ToString("N0") + " %"));
                    etd.VariablenListe.Add(new BT_DruckVarWert("EntnahmeS", (_sabbatical.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                    etd.VariablenListe.Add(new BT_DruckVarWert("BeginnS", _sabbatical.Zeitraum.Von_DateTime.HasValue ? _sabbatical.Zeitraum.Von_DateTime.Value.ToString("dd.MM.yyyy") : ""));
                    etd.VariablenListe.Add(new BT_DruckVarWert("EndeS", _sabbatical.Zeitraum.Bis_DateTime.HasValue ? _sabbatical.Zeitraum.Bis_DateTime.Value.ToString("dd.MM.yyyy") : ""));
                }

                m_variantenListe.Add(etd);

            }

            //-----------------------
            // Baustein BT_S8
            //-----------------------

            etd = new BT_DruckInfo("0_S8");
            // S8 and S9 are fixed blocks without variables, appended in every mode.
            etd.VariantenNrInReport = 201;
            m_variantenListe.Add(etd);

            //-----------------------
            // Baustein BT_S9
            //-----------------------
            etd = new BT_DruckInfo("0_S9");
            etd.VariantenNrInReport = 202;
            m_variantenListe.Add(etd);

            //-----------------------
            // Baustein BT_S10a
            //-----------------------
            etd = new BT_DruckInfo("0_S10a");
            // S10a, V2 and S10b form one group: S10a sets ErsterBausteinInGruppe, all three set
            // AnGruppeAnhaengen, and S10b sets LetzterBausteinInGruppe. Moving or dropping one of
            // them changes that bracket.
            etd.VariantenNrInReport = 205;
            etd.ErsterBausteinInGruppe = true;
            etd.AnGruppeAnhaengen = true;
            m_variantenListe.Add(etd);

            //-----------------------
            // Baustein BT_V2
            //-----------------------
            if (einEntnehmen)
            {
                // V2.1 is used only in Entnahme mode; V2.2 is used for saving mode and for any
                // other calculation kind.
                etd = new BT_DruckInfo("0_V2.1");
                etd.VariantenNrInReport = 550;
            }
            else
            {
                etd = new BT_DruckInfo("0_V2.2");
                etd.VariantenNrInReport = 551;
            }

            etd.AnGruppeAnhaengen = true;
            // Interest rates fall back to 0.00 % when unknown, and Datum2 gets a trailing period
            // after BWR_Datum.
            etd.VariablenListe.Add(new BT_DruckVarWert("Tarif", HVTarifBez(BavProdukt())));
            etd.VariablenListe.Add(new BT_DruckVarWert("Datum1", Ueberschuesse.BWR_Jahr));
            etd.VariablenListe.Add(new BT_DruckVarWert("Datum2", Ueberschuesse.BWR_Datum + "."));
            etd.VariablenListe.Add(new BT_DruckVarWert("RechZins", (RechnungsZins() ?? decimal.Zero).ToString("N2") + " %"));
            etd.VariablenListe.Add(new BT_DruckVarWert("GesZins", (Gesamtzins() ?? decimal.Zero).ToString("N2") + " %"));

            // Payment frequency and gross contribution are added only in saving mode; in other
            // modes V2 has no Zahlweise or Beitrag variable.
            if (einAnsparen)
            {
                etd.VariablenListe.Add(new BT_DruckVarWert("Zahlweise", BT_EnumToString.Zahlweise(BavElementarProdukt().GewuenschteZahlungsweise)));
                etd.VariablenListe.Add(new BT_DruckVarWert("Beitrag", BeitragBruttoGemaessZahlweise(BavProdukt(), 0) + " EUR"));
            }

            m_variantenListe.Add(etd);

            //-----------------------
            // Baustein BT_S10b
            //-----------------------

            etd = new BT_DruckInfo("0_S10b");
            etd.VariantenNrInReport = 206;
            etd.AnGruppeAnhaengen = true;
            etd.LetzterBausteinInGruppe = true;
            m_variantenListe.Add(etd);

            //-----------------------
            // Baustein BT_S11b
            //-----------------------

            // Kopf der Tabelle PDF S.11
            BT_DruckInfo tabKopf = new BT_DruckInfo("0_S11b");
            // tabKopf is never appended to the list itself. It becomes the TabellenKopf of every
            // table row from the second on. Its GesZins has no % sign, unlike the interest fields
            // of V2 and V3.
            tabKopf.VariantenNrInReport = 211;
            tabKopf.VariablenListe.Add(new BT_DruckVarWert("Tarif", HVTarifBez(BavProdukt())));
            tabKopf.VariablenListe.Add(new BT_DruckVarWert("GesZins", (Gesamtzins() ?? decimal.Zero).ToString("N2")));

            //-----------------------

            // 1. Gruppe - Tabelle 2
            etd = new BT_DruckInfo("0_S11a");
            // S11a opens the group for the year table. The S11b header and the first S11c row join
            // it, and that first row closes it.
            etd.VariantenNrInReport = 220;
            etd.ErsterBausteinInGruppe = true;
            etd.AnGruppeAnhaengen = true;
            etd.Abstand = BT_BausteinAbstand.gross;
            m_variantenListe.Add(etd);

            // 2. Baustein - Tabellenkopf
            etd = new BT_DruckInfo("0_S11b");
            etd.VariantenNrInReport = 211;
            etd.AnGruppeAnhaengen = true;
            etd.VariablenListe.Add(new BT_DruckVarWert("Tarif", HVTarifBez(BavProdukt())));
            etd.VariablenListe.Add(new BT_DruckVarWert("GesZins", (Gesamtzins() ?? decimal.Zero).ToString("N2")));
            m_variantenListe.Add(etd);

            // 3. Gruppen-Element - Tabelle PDF 2. Tabelle S.11
            int _jetztElementDesAnspararraysAnsprechen = 0;
            // These values give the row count of the S11c table. Without a withdrawal it is the
            // contribution period in whole years, and integer division drops any remainder: 10
            // years and 6 months give (120 + 6) / 12 = 10. With a withdrawal, berechneRenBeg is
            // called with the withdrawal start and the contract start and returns years and months
            // through its out parameters.
            int _renteBegLaufzeit = 0;
            int _renteBegLaufzeitMonate = 0;

            // The withdrawal used for the row count is _sabbatical first, then _stoerfall, then
            // _ruhestand. A withdrawal without Zeitraum is passed over for the next one.
            if (_sabbatical != null && _sabbatical.Zeitraum != null)
            {
                berechneRenBeg(_sabbatical.Zeitraum.Von_DateTime, BavElementarProdukt().Beginn_DateTime, out _renteBegLaufzeit, out _renteBegLaufzeitMonate);
            }
            else
            {
                if (_stoerfall != null && _stoerfall.Zeitraum != null)
                {
                    berechneRenBeg(_stoerfall.Zeitraum.Von_DateTime, BavElementarProdukt().Beginn_DateTime, out _renteBegLaufzeit, out _renteBegLaufzeitMonate);
                }
                else if (_ruhestand != null && _ruhestand.Zeitraum != null)
                {
                    berechneRenBeg(_ruhestand.Zeitraum.Von_DateTime, BavElementarProdukt().Beginn_DateTime, out _renteBegLaufzeit, out _renteBegLaufzeitMonate);
                }
                else
                {
                    // Die gesamte Beitragszahlungsdauer wird in Monaten ermittelt, danach wird durch den Faktor 12 dividiert.
                    _jetztElementDesAnspararraysAnsprechen = (BavElementarProdukt().GetBeitragszahlungsdauerInJahren() ?? 0) * 12;
                    _jetztElementDesAnspararraysAnsprechen += BavElementarProdukt().GetBeitragszahlungsdauerLaufzeitMonate() ?? 0;
                    _jetztElementDesAnspararraysAnsprechen /= 12;
                }
            }

            // With no planned withdrawal the year count worked out from the contribution period in
            // the branch above is kept. Otherwise the
            // count is the number of whole years from start of contract to the first withdrawal,
            // rounded up when months are left over. Example: 7 years and 3 months gives 8.
            _jetztElementDesAnspararraysAnsprechen += _renteBegLaufzeit;
            if (_renteBegLaufzeitMonate > 0)
            {
                _jetztElementDesAnspararraysAnsprechen += 1;
            }

            BT_Verlauf _rkwGar = null;

            bool weiter = false;

            // weiter is true only when an extra-payment module (_ag, _ag2, _au3) exists alongside
            // another module. _arbginAnspar is the first module of any kind, so the first test
            // holds whenever the module list has a non-null first entry.
            if (_arbginAnspar != null || _abgUmwandlung != null || _an != null || _at != null || _au != null)
            {
                if (_ag != null || _ag2 != null || _au3 != null)
                {
                    weiter = true;
                }
            }

            if (weiter)
            {
                // With weiter, the series GarantierteKapitalzahlung_168 and
                // GesamteKapitalzahlung_163 are preferred, and GarantierterRueckkaufswert_7 and
                // GesamterRueckkaufswert_8 are the fallbacks. Without weiter, series 7 and 8 are
                // used directly.
                _rkwGar = BavProdukt().Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteKapitalzahlung_168);

                if (_rkwGar == null)
                {
                    _rkwGar = BavProdukt().Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7);
                }
            }
            else
            {
                _rkwGar = BavProdukt().Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7);
            }

            BT_Verlauf _rkwGesamt = null;

            if (weiter)
            {
                // The total series must also match the scenario from GetSzenario(); a series of
                // the right kind for another scenario is not taken.
                _rkwGesamt = BavProdukt().Verlauf.FirstOrDefault(p =>
                    p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalzahlung_163 &&
                    p.UeberschussSatzTyp == GetSzenario());

                if (_rkwGesamt == null)
                {
                    _rkwGesamt = BavProdukt().Verlauf.FirstOrDefault(p =>
                        p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 &&
                        p.UeberschussSatzTyp == GetSzenario());
                }
            }
            else
            {
                _rkwGesamt = BavProdukt().Verlauf.FirstOrDefault(p =>
                    p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 &&
                    p.UeberschussSatzTyp == GetSzenario());
            }

            // _summeEinz is looked up the same way in every case and has no fallback series.
            BT_Verlauf _summeEinz = BavProdukt().Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151);

            // Salary lookups use the first net series of AnalyseDaten, and First() requires
            // NettoVerlauf to have an entry. Its entries are matched by Jahr here in the table and
            // again in the V3 salary fields.
            BT_List<BT_Verlaufseintrag> _letztenDatenEintragHoldenFuerWertkontostand = AnalyseDaten.NettoVerlauf.First().Verlaufseintrag;

            // Rows are produced only when all four series exist. Otherwise S11a and S11b stay in
            // the list without any S11c row.
            if (_rkwGar != null && _rkwGesamt != null && _summeEinz != null && _letztenDatenEintragHoldenFuerWertkontostand != null)
            {
                // Rows run for i from 1 up to one less than the count, so a count of 10 gives 9
                // rows and a count of 0 or 1 gives none. The capital series are read at index i *
                // 12 and the payment sum at index i. For i = 3 that is entry 36 of _rkwGar and
                // _rkwGesamt and entry 3 of _summeEinz, so each series must be long enough for the
                // largest index.
                for (int i = 1; i < _jetztElementDesAnspararraysAnsprechen; ++i)
                {
                    etd = new BT_DruckInfo("0_S11c");
                    etd.VariantenNrInReport = 212;
                    etd.Abstand = BT_BausteinAbstand.minimal;

                    // Only the first row joins the S11a group and closes it. Every later row
                    // stands on its own and carries tabKopf as its TabellenKopf.
                    if (i == 1)
                    {
                        etd.AnGruppeAnhaengen = true;
                        etd.LetzterBausteinInGruppe = true;
                    }
                    else
                    {
                        etd.TabellenKopf = tabKopf;
                    }

                    // The row date, and the year used to find the salary, both come from the
                    // guaranteed series at i * 12, where Termin_DateTime must have a value.
                    etd.VariablenListe.Add(new BT_DruckVarWert("Datum", _rkwGar.Verlaufseintrag[i * 12].Termin_DateTime.Value.ToString("dd.MM.yyyy")));

                    // Wenn es für das Jahr einen Eintrag in WK-Ergebnisse gib...
                    BT_Verlaufseintrag _vereinfachtesErgebnis = _letztenDatenEintragHoldenFuerWertkontostand
                        .Where(p => p.Jahr == _rkwGar.Verlaufseintrag[i * 12].Termin_DateTime.Value.Year)
                        .FirstOrDefault();

                    // The salary is the net-series entry for that calendar year if there is one.
                    // Otherwise it is the first Bruttomonatseinkommen recorded for _vp, or an
                    // empty string when there is none.
                    if (_vereinfachtesErgebnis != null)
                    {
                        etd.VariablenListe.Add(new BT_DruckVarWert("Gehalt", (_vereinfachtesErgebnis.Bruttoeinkommen ?? decimal.Zero).ToString("N2")));
                    }
                    else
                    {
                        etd.VariablenListe.Add(new BT_DruckVarWert("Gehalt", ((_vp.Einkommen != null && _vp.Einkommen.FirstOrDefault() != null) ? ((_vp.Einkommen.FirstOrDefault().Bruttomonatseinkommen ?? decimal.Zero).ToString("N2")) : "")));
                    }

                    etd.VariablenListe.Add(new BT_DruckVarWert("SummeW", (_summeEinz.Verlaufseintrag[i].Betrag ?? decimal.Zero).ToString("N2")));
                    // Both capital values are formatted with N0, whole euros, while the payment
                    // sum keeps two decimals. None of the row cells gets a currency suffix.
                    etd.VariablenListe.Add(new BT_DruckVarWert("GarW", (_rkwGar.Verlaufseintrag[i * 12].Betrag ?? decimal.Zero).ToString("N0")));
                    etd.VariablenListe.Add(new BT_DruckVarWert("GesW", (_rkwGesamt.Verlaufseintrag[i * 12].Betrag ?? decimal.Zero).ToString("N0")));

                    m_variantenListe.Add(etd);
                }
            }

            //-----------------------
            // Baustein BT_S12a 
            //-----------------------

            
            etd = new BT_DruckInfo("0_S12a");
            // S12a opens the next group with the same VariantenNrInReport 220 as S11a. V3 and S12b
            // join it, and S12b closes it.
            etd.VariantenNrInReport = 220;
            etd.ErsterBausteinInGruppe = true;
            etd.AnGruppeAnhaengen = true;
            m_variantenListe.Add(etd);

            //-------------------------------------
            // Baustein BT_V3: Alternative Ergänzung einer Textzeile nach Tabelle 
            //-------------------------------------
            if (_sabbatical != null && _ruhestand != null)
            {
                // The V3 precedence is as follows. _sabbatical with _ruhestand gives V3.5,
                // _sabbatical with _stoerfall gives V3.4, _sabbatical alone gives V3.1 and
                // _ruhestand gives V3.2. Everything else gives V3.3, including a _stoerfall alone
                // and no withdrawal at all. When all three kinds exist, V3.5 is chosen.
                etd = new BT_DruckInfo("0_V3.5");
                etd.VariantenNrInReport = 604;
            }
            else
                if (_sabbatical != null && _stoerfall != null)
                {
                    etd = new BT_DruckInfo("0_V3.4");
                    etd.VariantenNrInReport = 603;
                }
                else
                    if (_sabbatical != null)
                    {
                        etd = new BT_DruckInfo("0_V3.1");
                        etd.VariantenNrInReport = 600;
                    }
                    else
                        if (_ruhestand != null)
                        {
                            etd = new BT_DruckInfo("0_V3.2");
                            etd.VariantenNrInReport = 601;
                        }
                        else
                        {
                            etd = new BT_DruckInfo("0_V3.3");
                            etd.VariantenNrInReport = 602;
                        }

            // V3 receives the same interest and date fields as V2, with % signs, before any
            // withdrawal fields are added.
            etd.AnGruppeAnhaengen = true;
            etd.VariablenListe.Add(new BT_DruckVarWert("Datum1", Ueberschuesse.BWR_Jahr));
            etd.VariablenListe.Add(new BT_DruckVarWert("Datum2", Ueberschuesse.BWR_Datum + "."));
            etd.VariablenListe.Add(new BT_DruckVarWert("RechZins", (RechnungsZins() ?? decimal.Zero).ToString("N2") + " %"));
            etd.VariablenListe.Add(new BT_DruckVarWert("GesZins", (Gesamtzins() ?? decimal.Zero).ToString("N2") + " %"));

            // FB 103170
            decimal _summeGehalt = decimal.Zero;

            // _summeGehalt is the 12-month salary average at the start of the first withdrawal
            // found, in the order _sabbatical, _stoerfall, _ruhestand. It stays 0 when none has a
            // Zeitraum, when the start date is missing, or when the helper returns null. It is
            // printed in Z2 and scales the chart bars, which keep their defaults while it is 0.
            if (_sabbatical != null && _sabbatical.Zeitraum != null)
            {
                _summeGehalt = _sabbatical.Zeitraum.Von_DateTime.HasValue ? nwkDruckHelper.Gehaltsdurchschnitt12Monate(_sabbatical.Zeitraum.Von_DateTime) ?? decimal.Zero : decimal.Zero;
            }
            else
                if (_stoerfall != null && _stoerfall.Zeitraum != null)
                {
                    _summeGehalt = _stoerfall.Zeitraum.Von_DateTime.HasValue ? nwkDruckHelper.Gehaltsdurchschnitt12Monate(_stoerfall.Zeitraum.Von_DateTime) ?? decimal.Zero : decimal.Zero;
                }
                else
                    if (_ruhestand != null && _ruhestand.Zeitraum != null)
                    {
                        _summeGehalt = _ruhestand.Zeitraum.Von_DateTime.HasValue ? nwkDruckHelper.Gehaltsdurchschnitt12Monate(_ruhestand.Zeitraum.Von_DateTime) ?? decimal.Zero : decimal.Zero;
                    }

            // Only one set of A-fields is written to V3: a _stoerfall takes precedence, so with
            // both kinds present the _ruhestand's fields and capital values are not printed here.
            if (_stoerfall != null && _stoerfall.Zeitraum != null)
            {
                // A disruption without a start date has no year, so the entered income is used
                // instead. If the withdrawal starts in an earlier month than the contract start, the
                // year is counted as the previous contract year. Example: a start in 03/2030 with
                // a contract starting in 07 uses the salary of 2029.
                int? _jahrZumAufsetzen = _stoerfall.Zeitraum.Von_DateTime.HasValue ? _stoerfall.Zeitraum.Von_DateTime.Value.Year : null;
                // Im Jahr des Rentenbeginns alle Beträge bis zum Rentenbeginn sind nicht im Wertkontostand Ein- und Auszahlungen enthalten, deshalb Gehalt aus dem entsprechenden Jahr nehmen.
                if (_stoerfall.Zeitraum.Von_DateTime.HasValue && _stoerfall.Zeitraum.Von_DateTime.Value.Month < BavElementarProdukt().Beginn_DateTime.Value.Month)
                {
                    // On a null year the lifted subtraction keeps the value null.
                    _jahrZumAufsetzen -= 1;
                }

                BT_Verlaufseintrag _gehalt = _letztenDatenEintragHoldenFuerWertkontostand
                    .Where(p => p.Jahr == _jahrZumAufsetzen)
                    .FirstOrDefault();

                if (_gehalt != null)
                {
                    etd.VariablenListe.Add(new BT_DruckVarWert("GehaltA", (_gehalt.Bruttoeinkommen ?? decimal.Zero).ToString("N2") + " EUR"));
                }
                else
                {
                    etd.VariablenListe.Add(new BT_DruckVarWert("GehaltA", _vp.Einkommen != null && _vp.Einkommen.FirstOrDefault() != null ? (_vp.Einkommen.FirstOrDefault().Bruttomonatseinkommen ?? decimal.Zero).ToString("N2") + " EUR" : ""));
                }

                // No capital values are looked up for a _stoerfall here, unlike the _ruhestand and
                // _sabbatical branches. HoeheAProz keeps two decimals, unlike the whole-percent
                // ProzA in Z3.
                etd.VariablenListe.Add(new BT_DruckVarWert("ArtA", BT_EnumToString.Entnahmeart(_stoerfall.ArtID)));
                etd.VariablenListe.Add(new BT_DruckVarWert("HoeheAProz", (_stoerfall.Prozent ?? decimal.Zero).ToString("N2") + " %"));
                etd.VariablenListe.Add(new BT_DruckVarWert("DGehaltA", _stoerfall.Zeitraum.Von_DateTime != null ? (nwkDruckHelper.Gehaltsdurchschnitt12Monate(_stoerfall.Zeitraum.Von_DateTime) ?? decimal.Zero).ToString("N2") + " EUR" : ""));
                etd.VariablenListe.Add(new BT_DruckVarWert("HoeheA", (_stoerfall.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                etd.VariablenListe.Add(new BT_DruckVarWert("BeginnA", _stoerfall.Zeitraum.Von_DateTime != null ? _stoerfall.Zeitraum.Von_DateTime.Value.ToString("dd.MM.yyyy") : ""));
            }
            else if (_ruhestand != null && _ruhestand.Zeitraum != null)
            {
                // This branch requires Von_DateTime of the _ruhestand and the contract start to be
                // set, since both are read with .Value. Example: a start in 05/2040 with a
                // contract starting in month 09 gives 5 < 9, so the salary entry for 2039 is
                // looked up.
                int _jahrZumAufsetzen = _ruhestand.Zeitraum.Von_DateTime.Value.Year;

                // Im Jahr des Rentenbeginns alle Beträge bis zum Rentenbeginn sind nicht im Wertkontostand Ein- und Auszahlungen enthalten, deshalb Gehalt aus dem entsprechenden Jahr nehmen.
                if (_ruhestand.Zeitraum.Von_DateTime.Value.Month < BavElementarProdukt().Beginn_DateTime.Value.Month)
                {
                    _jahrZumAufsetzen -= 1;
                }

                BT_Verlaufseintrag _gehalt = _letztenDatenEintragHoldenFuerWertkontostand
                    .Where(p => p.Jahr == _jahrZumAufsetzen)
                    .FirstOrDefault();

                if (_gehalt != null)
                {
                    etd.VariablenListe.Add(new BT_DruckVarWert("GehaltA", (_gehalt.Bruttoeinkommen ?? decimal.Zero).ToString("N2") + " EUR"));
                }
                else
                {
                    etd.VariablenListe.Add(new BT_DruckVarWert("GehaltA", _vp.Einkommen != null && _vp.Einkommen.FirstOrDefault() != null ? (_vp.Einkommen.FirstOrDefault().Bruttomonatseinkommen ?? decimal.Zero).ToString("N2") + " EUR" : ""));
                }

                etd.VariablenListe.Add(new BT_DruckVarWert("ArtA", BT_EnumToString.Entnahmeart(_ruhestand.ArtID)));
                etd.VariablenListe.Add(new BT_DruckVarWert("HoeheAProz", (_ruhestand.Prozent ?? decimal.Zero).ToString("N2") + " %"));
                etd.VariablenListe.Add(new BT_DruckVarWert("DGehaltA", _ruhestand.Zeitraum.Von_DateTime != null ? (nwkDruckHelper.Gehaltsdurchschnitt12Monate(_ruhestand.Zeitraum.Von_DateTime) ?? decimal.Zero).ToString("N2") + " EUR" : ""));
                etd.VariablenListe.Add(new BT_DruckVarWert("HoeheA", (_ruhestand.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                etd.VariablenListe.Add(new BT_DruckVarWert("BeginnA", _ruhestand.Zeitraum.Von_DateTime != null ? _ruhestand.Zeitraum.Von_DateTime.Value.ToString("dd.MM.yyyy") : ""));
                etd.VariablenListe.Add(new BT_DruckVarWert("EndeA", _ruhestand.Zeitraum.Bis_DateTime != null ? _ruhestand.Zeitraum.Bis_DateTime.Value.ToString("dd.MM.yyyy") : ""));

                // The capital at the withdrawal start is the entry whose Termin_DateTime equals
                // that start exactly. It is taken from series 7 and from series 8 in the fixed
                // scenario Einkurswert, not GetSzenario() as in the table. First() requires both
                // series, and an entry with that date is expected. The amounts are printed in
                // whole euros.
                BT_VerlaufsEintrag _rkwGar1 = BavProdukt().Verlauf
                    .Where(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7)
                    .First()
                    .Verlaufseintrag.Where(x => x.Termin_DateTime == _ruhestand.Zeitraum.Von_DateTime)
                    .FirstOrDefault();

                BT_VerlaufsEintrag _rkwGes1 = BavProdukt().Verlauf
                    .Where(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 && x.UeberschussSatzTyp == BT_ST_Szenario.Einkurswert)
                    .First()
                    .Verlaufseintrag.Where(x => x.Termin_DateTime == _ruhestand.Zeitraum.Von_DateTime)
                    .FirstOrDefault();

                etd.VariablenListe.Add(new BT_DruckVarWert("GarKapitalA", (_rkwGar1.Betrag ?? decimal.Zero).ToString("N0") + " EUR"));
                etd.VariablenListe.Add(new BT_DruckVarWert("GesKapitalA", (_rkwGes1.Betrag ?? decimal.Zero).ToString("N0") + " EUR"));
            }

            if (_sabbatical != null && _sabbatical.Zeitraum != null)
            {
                // Sabbatical fields are written in addition to any A-fields, using the same year
                // rule and the same exact-date capital lookups at the _sabbatical start. Again
                // both the start date and the contract start must be set.
                int _jahrZumAufsetzen = _sabbatical.Zeitraum.Von_DateTime.Value.Year;

                // Im Jahr des Rentenbeginns alle Beträge bis zum Rentenbeginn sind nicht im Wertkontostand Ein- und Auszahlungen enthalten, deshalb Gehalt aus dem entsprechenden Jahr nehmen.
                if (_sabbatical.Zeitraum.Von_DateTime.Value.Month < BavElementarProdukt().Beginn_DateTime.Value.Month)
                {
                    _jahrZumAufsetzen -= 1;
                }

                BT_Verlaufseintrag _gehalt = _letztenDatenEintragHoldenFuerWertkontostand
                    .Where(p => p.Jahr == _jahrZumAufsetzen)
                    .FirstOrDefault();

                if (_gehalt != null)
                {
                    etd.VariablenListe.Add(new BT_DruckVarWert("GehaltS", (_gehalt.Bruttoeinkommen ?? decimal.Zero).ToString("N2") + " EUR"));
                }
                else
                {
                    etd.VariablenListe.Add(new BT_DruckVarWert("GehaltS", _vp.Einkommen != null && _vp.Einkommen.FirstOrDefault() != null ? (_vp.Einkommen.FirstOrDefault().Bruttomonatseinkommen ?? decimal.Zero).ToString("N2") + " EUR" : ""));
                }

                etd.VariablenListe.Add(new BT_DruckVarWert("ArtS", BT_EnumToString.Entnahmeart(_sabbatical.ArtID)));
                etd.VariablenListe.Add(new BT_DruckVarWert("HoeheSProz", (_sabbatical.Prozent ?? decimal.Zero).ToString("N2") + " %"));
                etd.VariablenListe.Add(new BT_DruckVarWert("DGehaltS", _sabbatical.Zeitraum.Von_DateTime != null ? (nwkDruckHelper.Gehaltsdurchschnitt12Monate(_sabbatical.Zeitraum.Von_DateTime) ?? decimal.Zero).ToString("N2") + " EUR" : ""));
                etd.VariablenListe.Add(new BT_DruckVarWert("HoeheS", (_sabbatical.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));
                etd.VariablenListe.Add(new BT_DruckVarWert("BeginnS", _sabbatical.Zeitraum.Von_DateTime != null ? _sabbatical.Zeitraum.Von_DateTime.Value.ToString("dd.MM.yyyy") : ""));
                etd.VariablenListe.Add(new BT_DruckVarWert("EndeS", _sabbatical.Zeitraum.Bis_DateTime != null ? _sabbatical.Zeitraum.Bis_DateTime.Value.ToString("dd.MM.yyyy") : ""));

                BT_VerlaufsEintrag _rkwGar1 = BavProdukt().Verlauf
                    .Where(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7)
                    .First()
                    .Verlaufseintrag.Where(x => x.Termin_DateTime == _sabbatical.Zeitraum.Von_DateTime)
                    .FirstOrDefault();

                BT_VerlaufsEintrag _rkwGes1 = BavProdukt().Verlauf
                    .Where(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 && x.UeberschussSatzTyp == BT_ST_Szenario.Einkurswert)
                    .First()
                    .Verlaufseintrag.Where(x => x.Termin_DateTime == _sabbatical.Zeitraum.Von_DateTime)
                    .FirstOrDefault();

                etd.VariablenListe.Add(new BT_DruckVarWert("GarKapitalS", (_rkwGar1.Betrag ?? decimal.Zero).ToString("N0") + " EUR"));
                etd.VariablenListe.Add(new BT_DruckVarWert("GesKapitalS", (_rkwGes1.Betrag ?? decimal.Zero).ToString("N0") + " EUR"));
            }

            // V3 is appended once, after all its withdrawal fields are filled.
            m_variantenListe.Add(etd);

            //-----------------------
            // Baustein BT_S12b  
            //-----------------------
            etd = new BT_DruckInfo("0_S12b");
            etd.VariantenNrInReport = 221;
            etd.AnGruppeAnhaengen = true;
            etd.LetzterBausteinInGruppe = true;

            // EntnahmeBeginn prints today's date. The second assignment rebuilds it from year,
            // month and day, so the time of day is dropped.
            DateTime dtHeute = DateTime.Now;

            dtHeute = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

            etd.VariablenListe.Add(new BT_DruckVarWert("EntnahmeBeginn", dtHeute.ToString("dd.MM.yyyy")));
            m_variantenListe.Add(etd);

            BT_DruckInfoGruppen gruppeV4 = null;
            if (_sabbatical != null && _ruhestand != null)
            {
                // The Z2 chart group uses the same precedence as V3: _sabbatical with _ruhestand,
                // then _sabbatical with _stoerfall, then _sabbatical alone, then _ruhestand, and
                // Z2.3 otherwise.
                gruppeV4 = new BT_DruckInfoGruppen("0_Z2.5");
                gruppeV4.VariantenNrInReport = 1044;
            }
            else
                if (_sabbatical != null && _stoerfall != null)
                {
                    gruppeV4 = new BT_DruckInfoGruppen("0_Z2.4");
                    gruppeV4.VariantenNrInReport = 1043;
                }
                else
                    if (_sabbatical != null)
                    {
                        gruppeV4 = new BT_DruckInfoGruppen("0_Z2.1");
                        gruppeV4.VariantenNrInReport = 1040;
                    }
                    else
                        if (_ruhestand != null)
                        {
                            gruppeV4 = new BT_DruckInfoGruppen("0_Z2.2");
                            gruppeV4.VariantenNrInReport = 1041;
                        }
                        else
                        {
                            gruppeV4 = new BT_DruckInfoGruppen("0_Z2.3");
                            gruppeV4.VariantenNrInReport = 1042;
                        }

            // BeginnAnsparphase needs the contract start date. RenBeginn comes from
            // BT_LebenBasis.BeginnLeistung for the whole product.
            gruppeV4.VariablenListe.Add(new BT_DruckVarWert("BeginnAnsparphase", BavElementarProdukt().Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
            gruppeV4.VariablenListe.Add(new BT_DruckVarWert("RenBeginn", BT_LebenBasis.BeginnLeistung(BavProdukt()).ToString("dd.MM.yyyy")));
            gruppeV4.VariablenListe.Add(new BT_DruckVarWert("Gehalt", _summeGehalt.ToString("N2") + " EUR"));

            // These are the default bar heights for AddGruppenObjektHoehe. BlAnsparen always gets
            // 250, the reference height. The other bars are rescaled against it only when
            // _summeGehalt is above 0; otherwise they keep 150 for BlEntnahme, 140 for
            // BlSabbatical, and 270 for BlAnsparen2 when _sabbatical and _ruhestand both exist.
            decimal _hoeheDesBalkensBlauAnsparen = 140;
            decimal _hoeheDesBalkensBlauEntnehmen = 150;
            decimal _hoeheDesBalkensBlaugesAnsparenBisZumRuhestand = 250;
            decimal _hoeheDesBalkensBlaugesAnsparenBisZumRuhestandMitSabbatical = 270;

            int lRenBegLaufzeit = 0;
            int lRenBegLaufzeitMonate = 0;

            // The A-side again prefers _stoerfall over _ruhestand, so for a _stoerfall the
            // BlEntnahme bar is not rescaled and stays 150. Here berechneRenBeg gets the birth
            // date instead of the contract start. RenBeg and RenBegMon stay 0 when the withdrawal
            // has no Zeitraum.
            if (_stoerfall != null)
            {
                gruppeV4.VariablenListe.Add(new BT_DruckVarWert("BeginnA", (_stoerfall.Zeitraum != null && _stoerfall.Zeitraum.Von_DateTime != null) ? _stoerfall.Zeitraum.Von_DateTime.Value.ToString("dd.MM.yyyy") : ""));
                gruppeV4.VariablenListe.Add(new BT_DruckVarWert("EntnahmeA", (_stoerfall.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));

                if (_stoerfall.Zeitraum != null)
                {
                    berechneRenBeg(_stoerfall.Zeitraum.Von_DateTime, _vp.Geburtsdatum_DateTime, out lRenBegLaufzeit, out lRenBegLaufzeitMonate);
                }

                gruppeV4.VariablenListe.Add(new BT_DruckVarWert("RenBeg", lRenBegLaufzeit.ToString()));
                gruppeV4.VariablenListe.Add(new BT_DruckVarWert("RenBegMon", lRenBegLaufzeitMonate.ToString()));
            }
            else if (_ruhestand != null)
            {
                gruppeV4.VariablenListe.Add(new BT_DruckVarWert("BeginnA", (_ruhestand.Zeitraum != null && _ruhestand.Zeitraum.Von_DateTime != null) ? _ruhestand.Zeitraum.Von_DateTime.Value.ToString("dd.MM.yyyy") : ""));
                gruppeV4.VariablenListe.Add(new BT_DruckVarWert("EntnahmeA", (_ruhestand.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));

                // BlEntnahme scales the _ruhestand amount against the salary, with 250 standing
                // for the full salary. Example: an amount of 1,500 against 3,000 gives 1500 × 250
                // / 3000 = 125. When a _sabbatical with Zeitraum also exists, the salary used is
                // the average at the sabbatical start.
                if (_summeGehalt > decimal.Zero)
                {
                    _hoeheDesBalkensBlauEntnehmen = (_ruhestand.Betrag ?? decimal.Zero) * _hoeheDesBalkensBlaugesAnsparenBisZumRuhestand / _summeGehalt;
                }

                if (_ruhestand.Zeitraum != null)
                {
                    berechneRenBeg(_ruhestand.Zeitraum.Von_DateTime, _vp.Geburtsdatum_DateTime, out lRenBegLaufzeit, out lRenBegLaufzeitMonate);
                }

                gruppeV4.VariablenListe.Add(new BT_DruckVarWert("RenBeg", lRenBegLaufzeit.ToString()));
                gruppeV4.VariablenListe.Add(new BT_DruckVarWert("RenBegMon", lRenBegLaufzeitMonate.ToString()));
            }

            if (_sabbatical != null && _sabbatical.Zeitraum != null)
            {
                gruppeV4.VariablenListe.Add(new BT_DruckVarWert("BeginnS", (_sabbatical.Zeitraum != null && _sabbatical.Zeitraum.Von_DateTime != null) ? _sabbatical.Zeitraum.Von_DateTime.Value.ToString("dd.MM.yyyy") : ""));
                gruppeV4.VariablenListe.Add(new BT_DruckVarWert("EndeS", (_sabbatical.Zeitraum != null && _sabbatical.Zeitraum.Bis_DateTime != null) ? _sabbatical.Zeitraum.Bis_DateTime.Value.ToString("dd.MM.yyyy") : ""));
                gruppeV4.VariablenListe.Add(new BT_DruckVarWert("EntnahmeS", (_sabbatical.Betrag ?? decimal.Zero).ToString("N2") + " EUR"));

                if (_summeGehalt > decimal.Zero)
                {
                    // BlSabbatical uses the same scale with the _sabbatical amount: 600 against
                    // 3,000 gives 50.
                    _hoeheDesBalkensBlauAnsparen = (_sabbatical.Betrag ?? decimal.Zero) * _hoeheDesBalkensBlaugesAnsparenBisZumRuhestand / _summeGehalt;
                }
            }

            // Every height is cast to int, which truncates, so 125.9 becomes 125.
            gruppeV4.AddGruppenObjektHoehe("BlAnsparen", (int)_hoeheDesBalkensBlaugesAnsparenBisZumRuhestand);

            if (_sabbatical != null && _ruhestand != null)
            {
                // With both _sabbatical and _ruhestand, BlAnsparen2 is 250 times the ratio of the
                // 12-month average at the retirement start to _summeGehalt. _summeGehalt comes
                // from the sabbatical start when the sabbatical has a Zeitraum. Example: 3,300
                // against 3,000 gives 275. _ruhestand.Zeitraum must be set here.
                decimal _summeGehalt2 = _ruhestand.Zeitraum.Von_DateTime != null ? nwkDruckHelper.Gehaltsdurchschnitt12Monate(_ruhestand.Zeitraum.Von_DateTime) ?? decimal.Zero : decimal.Zero;

                if (_summeGehalt > decimal.Zero)
                {
                    _hoeheDesBalkensBlaugesAnsparenBisZumRuhestandMitSabbatical = _summeGehalt2 * _hoeheDesBalkensBlaugesAnsparenBisZumRuhestand / _summeGehalt;
                }

                gruppeV4.AddGruppenObjektHoehe("BlAnsparen2", (int)_hoeheDesBalkensBlaugesAnsparenBisZumRuhestandMitSabbatical);
            }
            else
            {
                gruppeV4.AddGruppenObjektHoehe("BlAnsparen2", (int)_hoeheDesBalkensBlaugesAnsparenBisZumRuhestand);
            }

            gruppeV4.AddGruppenObjektHoehe("BlEntnahme", (int)_hoeheDesBalkensBlauEntnehmen);
            gruppeV4.AddGruppenObjektHoehe("BlSabbatical", (int)_hoeheDesBalkensBlauAnsparen);

            // BlStoerfall follows the sabbatical bar only when a _sabbatical and a _stoerfall
            // exist together; otherwise it is the full 250.
            if (_sabbatical != null && _stoerfall != null)
            {
                gruppeV4.AddGruppenObjektHoehe("BlStoerfall", (int)_hoeheDesBalkensBlauAnsparen);
            }

            else
            {
                gruppeV4.AddGruppenObjektHoehe("BlStoerfall", (int)_hoeheDesBalkensBlaugesAnsparenBisZumRuhestand);
            }

            m_variantenListe.Add(gruppeV4);

            // This path handles a _sabbatical with a _stoerfall. It is checked before the V4
            // cascade and returns, so when all three kinds exist this path runs even though V3 and
            // Z2 chose their sabbatical-with-retirement variants.
            if (_sabbatical != null && _stoerfall != null)
            {
                LiefereBausteinBT000_V4_Sabbatical(BavProdukt(), _sabbatical);

                LiefereBausteinBT000_V5(BavProdukt());

                LiefereBausteinBT000_V4_AnsparenNachSabbatical(BavProdukt(), _sabbatical, _ruhestand, _stoerfall);

                etd = new BT_DruckInfo("0_V4.4");
                etd.VariantenNrInReport = 680;

                // EndeBZD is the Ablauf date of the first contribution of the elementary product
                // that has a Dauer with LaufzeitJahre and is neither Folgebeitrag nor
                // Anfangsbeitrag. Such a contribution, with an Ablauf date, is required here.
                BT_Beitrag _betragEndeBezugsdauer = BavElementarProdukt().Beitrag
                     .Where(_btrg => _btrg.Dauer != null && _btrg.ArtID != BT_EnumBeitragErweitert.Folgebeitrag && _btrg.ArtID != BT_EnumBeitragErweitert.Anfangsbeitrag && _btrg.Dauer.LaufzeitJahre.HasValue).FirstOrDefault();

                etd.VariablenListe.Add(new BT_DruckVarWert("EndeBZD", _betragEndeBezugsdauer.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                etd.VariablenListe.Add(new BT_DruckVarWert("EndeHV", BavElementarProdukt().Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));

                // The V4.4 capital values are read at the end (Bis) of the _stoerfall, not at its
                // start. They come from series 7 and from series 8 in the Einkurswert scenario,
                // and an entry with exactly that date is expected.
                BT_VerlaufsEintrag _rentenAnfang = BavProdukt()
                    .Verlauf.Where(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7)
                    .First()
                    .Verlaufseintrag.Where(x => x.Termin_DateTime == _stoerfall.Zeitraum.Bis_DateTime)
                    .FirstOrDefault();

                // Verlaufssumme für garantiertes Kapital:


                etd.VariablenListe.Add(new BT_DruckVarWert("GarKapital", (_rentenAnfang.Betrag ?? decimal.Zero).ToString("N0") + " EUR"));

                BT_VerlaufsEintrag _rkwGes = BavProdukt()
                    .Verlauf.Where(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 && x.UeberschussSatzTyp == BT_ST_Szenario.Einkurswert)
                    .First()
                    .Verlaufseintrag.Where(x => x.Termin_DateTime == _stoerfall.Zeitraum.Bis_DateTime)
                    .FirstOrDefault();

                etd.VariablenListe.Add(new BT_DruckVarWert("GesKapital", (_rkwGes.Betrag ?? decimal.Zero).ToString("N0") + " EUR"));

                etd.VariablenListe.Add(new BT_DruckVarWert("Datum1", Ueberschuesse.BWR_Jahr));
                etd.VariablenListe.Add(new BT_DruckVarWert("Datum2", Ueberschuesse.BWR_Datum + "."));
                etd.VariablenListe.Add(new BT_DruckVarWert("RechZins", (RechnungsZins() ?? decimal.Zero).ToString("N2") + " %"));
                etd.VariablenListe.Add(new BT_DruckVarWert("GesZins", (Gesamtzins() ?? decimal.Zero).ToString("N2") + " %"));
                m_variantenListe.Add(etd);

                // Returning here keeps the V4 cascade below from adding a second set of closing
                // blocks.
                return;
            }

            //-------------------------------------
            // Baustein BT_V4
            //-------------------------------------
            if (_sabbatical != null && _ruhestand != null)
            {
                // With _sabbatical and _ruhestand, the sabbatical blocks, V5 and the part after
                // the sabbatical come first, then both retirement parts. Teil2 gets false here,
                // unlike the retirement-only case.
                LiefereBausteinBT000_V4_Sabbatical(BavProdukt(), _sabbatical);

                LiefereBausteinBT000_V5(BavProdukt());

                LiefereBausteinBT000_V4_AnsparenNachSabbatical(BavProdukt(), _sabbatical, _ruhestand, _stoerfall);

                LiefereBausteinBT000_V4_Ruhestand_Teil1(BavProdukt(), _ruhestand);
                LiefereBausteinBT000_V4_Ruhestand_Teil2(BavProdukt(), _ruhestand, false);

                return;
            }
            else
                if (_sabbatical != null)
                {
                    LiefereBausteinBT000_V4_Sabbatical(BavProdukt(), _sabbatical);

                    LiefereBausteinBT000_V5(BavProdukt());

                    LiefereBausteinBT000_V4_AnsparenNachSabbatical(BavProdukt(), _sabbatical, _ruhestand, _stoerfall);

                    // A _sabbatical alone ends with V4.1e. EndeBZD here is the end of the first
                    // saving module's contribution period (Erhebung.Bis), so that module needs a
                    // Beitrag with an end date.
                    etd = new BT_DruckInfo("0_V4.1e");
                    etd.VariantenNrInReport = 655;

                    etd.VariablenListe.Add(new BT_DruckVarWert("EndeBZD", _arbginAnspar.Beitrag.Erhebung.Bis_DateTime.Value.ToString("dd.MM.yyyy")));

                    // The short word is used when contributions end exactly at the sabbatical
                    // start, or when the calculation mode is Entnahme. Otherwise the text first
                    // states that contributions were assumed until the end of working life. The
                    // sabbatical's Zeitraum must be set.
                    if (_arbginAnspar.Beitrag.Erhebung.Bis_DateTime == _sabbatical.Zeitraum.Von_DateTime || einEntnehmen)
                    {
                        etd.VariablenListe.Add(new BT_DruckVarWert("Grundsaetzlich", "Grundsätzlich"));
                    }
                    else
                    {
                        etd.VariablenListe.Add(new BT_DruckVarWert("Grundsaetzlich",
                            "Die Beitragszahlungsdauer wurde in dieser Modellrechnung bis zum Ende Ihres aktiven Arbeitslebens angenommen. Grundsätzlich"));
                    }

                    etd.VariablenListe.Add(new BT_DruckVarWert("EndeHV", BavElementarProdukt().Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));

                    // Only the total capital is printed here, taken at the sabbatical end date
                    // from series 8 in the Einkurswert scenario.
                    BT_VerlaufsEintrag _rkwGes1 = BavProdukt()
                        .Verlauf.Where(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 && x.UeberschussSatzTyp == BT_ST_Szenario.Einkurswert)
                        .First()
                        .Verlaufseintrag.Where(x => x.Termin_DateTime == _sabbatical.Zeitraum.Bis_DateTime)
                        .FirstOrDefault();

                    etd.VariablenListe.Add(new BT_DruckVarWert("GesKapital", (_rkwGes1.Betrag ?? decimal.Zero).ToString("N0") + " EUR"));

                    etd.VariablenListe.Add(new BT_DruckVarWert("Datum1", Ueberschuesse.BWR_Jahr));
                    etd.VariablenListe.Add(new BT_DruckVarWert("Datum2", Ueberschuesse.BWR_Datum + "."));
                    etd.VariablenListe.Add(new BT_DruckVarWert("RechZins", (RechnungsZins() ?? decimal.Zero).ToString("N2") + " %"));
                    etd.VariablenListe.Add(new BT_DruckVarWert("GesZins", (Gesamtzins() ?? decimal.Zero).ToString("N2") + " %"));

                    m_variantenListe.Add(etd);

                    return;
                }
                else
                    if (_ruhestand != null)
                    {
                        // For a _ruhestand alone, V5 sits between the two retirement parts and
                        // Teil2 gets true. In the sabbatical-with-retirement case, V5 comes before
                        // both retirement parts.
                        LiefereBausteinBT000_V4_Ruhestand_Teil1(BavProdukt(), _ruhestand);

                        LiefereBausteinBT000_V5(BavProdukt());

                        LiefereBausteinBT000_V4_Ruhestand_Teil2(BavProdukt(), _ruhestand, true);

                        return;
                    }
                    else
                        if (_stoerfall != null)
                        {
                            // A _stoerfall alone gets V4.3, with the same EndeBZD rule and the
                            // same capital lookups at the _stoerfall end as V4.4, plus DatumVon
                            // for its start. V5 is appended after V4.3, while the other cases add
                            // V5 before their last V4 blocks. With no withdrawal at all, no V4 or
                            // V5 block is added.
                            etd = new BT_DruckInfo("0_V4.3");
                            etd.VariantenNrInReport = 670;

                            BT_Beitrag _betragEndeBezugsdauer = BavElementarProdukt().Beitrag
                                .Where(_btrg => _btrg.Dauer != null && _btrg.ArtID != BT_EnumBeitragErweitert.Folgebeitrag && _btrg.ArtID != BT_EnumBeitragErweitert.Anfangsbeitrag && _btrg.Dauer.LaufzeitJahre.HasValue).FirstOrDefault();

                            etd.VariablenListe.Add(new BT_DruckVarWert("EndeBZD", _betragEndeBezugsdauer.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                            etd.VariablenListe.Add(new BT_DruckVarWert("EndeHV", BavElementarProdukt().Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                            etd.VariablenListe.Add(new BT_DruckVarWert("DatumVon", _stoerfall.Zeitraum != null && _stoerfall.Zeitraum.Von_DateTime != null ? _stoerfall.Zeitraum.Von_DateTime.Value.ToString("dd.MM.yyyy") : ""));

                            BT_VerlaufsEintrag _rentenAnfangRKW = BavProdukt()
                                .Verlauf.Where(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7)
                                .First()
                                .Verlaufseintrag.Where(x => x.Termin_DateTime == _stoerfall.Zeitraum.Bis_DateTime)
                                .FirstOrDefault();

                            etd.VariablenListe.Add(new BT_DruckVarWert("GarKapital", (_rentenAnfangRKW.Betrag ?? decimal.Zero).ToString("N0") + " EUR"));

                            BT_VerlaufsEintrag _rkwGes = BavProdukt()
                                .Verlauf.Where(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 && x.UeberschussSatzTyp == BT_ST_Szenario.Einkurswert)
                                .First()
                                .Verlaufseintrag.Where(x => x.Termin_DateTime == _stoerfall.Zeitraum.Bis_DateTime)
                                .FirstOrDefault();

                            etd.VariablenListe.Add(new BT_DruckVarWert("GesKapital", (_rkwGes.Betrag ?? decimal.Zero).ToString("N0") + " EUR"));

                            etd.VariablenListe.Add(new BT_DruckVarWert("Datum1", Ueberschuesse.BWR_Jahr));
                            etd.VariablenListe.Add(new BT_DruckVarWert("Datum2", Ueberschuesse.BWR_Datum + "."));
                            etd.VariablenListe.Add(new BT_DruckVarWert("RechZins", (RechnungsZins() ?? decimal.Zero).ToString("N2") + " %"));
                            etd.VariablenListe.Add(new BT_DruckVarWert("GesZins", (Gesamtzins() ?? decimal.Zero).ToString("N2") + " %"));
                            m_variantenListe.Add(etd);

                            LiefereBausteinBT000_V5(BavProdukt());
                        }
        }        
    }
}
