/*
 * Builds the print entries for the page on additional payments in a base pension, but only when
 * the main product reports such payments. It first adds a fixed entry that starts a new page, then
 * calls AnhaengenBausteinBT002_A2, then builds a second entry whose variant depends on the product
 * kind. The second entry is filled with named variables: the accumulation interest, ongoing
 * pension and capital values, the date and amount of the first one-off additional payment, and the
 * extra pension and capital from the payment's course entries added to base values from
 * SucheBetragDecimal. A value that cannot be found becomes a bracketed error or placeholder text
 * instead of an exception, so the variable is always printed. Both entries are appended to
 * m_variantenListe, the second after the first.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.BL.Basis;

    /// <summary>
    /// Eigenschaften der Klasse BT_LebenDruck.
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Hinweis Zuzahlungen. Diese Information ist nur für Basisrenten
        /// gedacht. Die Information wird angezeigt, wenn das Produkt
        /// Zuzahlungen hat.
        /// </summary>
        private void zuzahlungsSeiteBasisRente()
        {
            // The interest text is built before the additional-payment check. It uses format N2,
            // which gives two decimals and the current culture's separators, so 1234.5 prints as
            // 1.234,50 under a German culture; without a value it becomes "<nicht gegeben>".
            var ansammlungszins = new StringBuilder();
            if (this.Ansammlungszins(false) != null && this.Ansammlungszins(false) != null)
            {
                ansammlungszins.Append(this.Ansammlungszins(false).Value.ToString("N2"));
            }
            else
            {
                ansammlungszins.Append("<nicht gegeben>");
            }

            // When the product has no additional payments, nothing is added to m_variantenListe
            // and the page is left out.
            if (this._hvProd.HatZuzahlungen())
            {
                BT_DruckInfo di = null;
                // Variant 599 opens a new page and carries only VB0009, the text returned by
                // PlusText for the product.
                di = new BT_DruckInfo("BT002F9.0")
                {
                    VariantenNrInReport = 599,
                    BausteinAufNeuerSeite = true,
                };
                this.m_variantenListe.Add(di);

                di.VariablenListe = new List<BT_DruckVarWert>()
                {
                    new BT_DruckVarWert("VB0009", this.PlusText(this._elProdHv))
                };

                this.AnhaengenBausteinBT002_A2(this._hvProd, null);

                // The tests run in order, so a product that passes several of them gets the first
                // match. Fund-linked goes to 600, a concept tariff to 601, and a conventional
                // product to 602 with an invest bonus or 603 without one.
                if (this._elProdHv.IstFondsgebunden())
                {
                    di = new BT_DruckInfo("BT002F9.1")
                    {
                        VariantenNrInReport = 600,
                    };
                }
                else if (this._elProdHv.IstKonzeptTarif())
                {
                    di = new BT_DruckInfo("BT002F9.2")
                    {
                        VariantenNrInReport = 601,
                    };
                }
                else if (this._elProdHv.IstKonventionell() && this._elProdHv.HatInvestBonus())
                {
                    di = new BT_DruckInfo("BT002F9.3")
                    {
                        VariantenNrInReport = 602,
                    };
                }
                else if (this._elProdHv.IstKonventionell() && !this._elProdHv.HatInvestBonus())
                {
                    di = new BT_DruckInfo("BT002F9.4")
                    {
                        VariantenNrInReport = 603,
                    };
                }

                // These course entries hold the pension and capital resulting from the additional
                // payment. When they are null, all eight pension and capital variables further
                // down get error texts.
                var dichtung_1_2 = this._hvProd.VerlaufZuzahlung;

                // This query is deferred and is filtered again on every FirstOrDefault call below.
                // Only one-off additional payments count, and only the first one supplies the date
                // and the amount.
                var zuz = this._hvProd.Beitrag
                .Where(p => p.ArtID == BT_EnumBeitragErweitert.Zuzahlung)
                .Where(p => p.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6);

                // The ongoing values use the product duration in years, or 0 when none is given.
                // The total values also pass the scenario from GetSzenario, while the guaranteed
                // values do not.
                di.VariablenListe = new List<BT_DruckVarWert>()
                {
                    new BT_DruckVarWert("GesZins", ansammlungszins.ToString()),
                    new BT_DruckVarWert("RenteLfd", this.GarantierteRenteMtl(this._hvProd, this._elProdHv.DauerInJahren() ?? 0)),
                    new BT_DruckVarWert("MRenteLfd", this.GesamteRenteMtlOhneBwr(this._hvProd, this._elProdHv.DauerInJahren() ?? 0, this.GetSzenario())),
                    new BT_DruckVarWert("KapitalLfd", this.GarantierteKapitalabfindung(this._hvProd, 0)),
                    new BT_DruckVarWert("MKapitalLfd", this.GesamteKapitalabfindungOhneBwr(this._hvProd, this.GetSzenario(), 0))
                };

                // The date is printed as day, month and four-digit year separated by dots. A
                // missing payment, period or start date all lead to the same error text.
                if (zuz.FirstOrDefault()?.Erhebung?.Von_DateTime != null)
                {
                    di.VariablenListe.Add(new BT_DruckVarWert("DatumZuzahlung", zuz.FirstOrDefault().Erhebung.Von_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    di.VariablenListe.Add(new BT_DruckVarWert("DatumZuzahlung", "<Fehler: Kein Datum>"));
                }

                // Only a positive amount is printed, using N2. A zero, negative or missing amount
                // prints the error text instead.
                if (zuz.FirstOrDefault()?.Betrag != null && zuz.FirstOrDefault().Betrag.Value > 0)
                {
                    di.VariablenListe.Add(new BT_DruckVarWert("Zuzahlung", zuz.FirstOrDefault().Betrag.Value.ToString("N2")));
                }
                else
                {
                    di.VariablenListe.Add(new BT_DruckVarWert("Zuzahlung", "<Fehler: Keine Zuzahlung>"));
                }

                // Verlaufseintrag fehlt => Fehlermeldungen
                if (dichtung_1_2 != null)
                {
                    // GarRenteZuzahlung
                    decimal? GarRenteZuzahlung;
                    {
                        // Each of the four blocks takes the first course of one kind and reads the
                        // Betrag of its first entry. A missing course, an empty entry list and a
                        // null amount all end as 0, so the following check treats them all as
                        // missing.
                        IEnumerable<BT_Verlauf> dichtung = dichtung_1_2.Where(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3);
                        if (dichtung.FirstOrDefault() != null
                            && dichtung.FirstOrDefault().Verlaufseintrag != null
                            && dichtung.FirstOrDefault().Verlaufseintrag.FirstOrDefault() != null)
                        {
                            GarRenteZuzahlung = dichtung.FirstOrDefault().Verlaufseintrag.FirstOrDefault().Betrag;
                            if (GarRenteZuzahlung == null) GarRenteZuzahlung = 0;
                        }
                        else
                        {
                            GarRenteZuzahlung = 0; // Fehlermeldung kommt später
                        }
                    }

                    {
                        // The additional guaranteed pension is printed, and RenteGes adds it to
                        // the base value, which counts as 0 when not found. For example, a base of
                        // 100.00 and an addition of 12.50 print RenteGes as 112.50.
                        if (GarRenteZuzahlung > 0)
                        {
                            di.VariablenListe.Add(new BT_DruckVarWert("RenteZuz", GarRenteZuzahlung.Value.ToString("N2")));

                            decimal o = this.SucheBetragDecimal(
                                    this._hvProd,
                                    this._elProdHv.DauerInJahren() ?? 0,
                                    BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3,
                                    null,
                                    null) ?? 0;
                            // Because the base lookup was already turned into 0, RenteGes is
                            // printed even when no base value exists.
                            decimal? RenteGes = o + GarRenteZuzahlung;
                            di.VariablenListe.Add(new BT_DruckVarWert("RenteGes", RenteGes.Value.ToString("N2")));
                        }
                        else
                        {
                            di.VariablenListe.Add(new BT_DruckVarWert("RenteZuz", "<Fehler: Rente Zuzahlung fehlt>"));
                            di.VariablenListe.Add(new BT_DruckVarWert("RenteGes", "<Fehler: Rente Zuzahlung fehlt>"));
                        }
                    }

                    // GesamteMonatlicheRenteZuzahlung
                    decimal? GesMtlRenteZuzahlung;
                    {
                        IEnumerable<BT_Verlauf> dichtung = dichtung_1_2.Where(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4);
                        if (dichtung.FirstOrDefault() != null
                            && dichtung.FirstOrDefault().Verlaufseintrag != null
                            && dichtung.FirstOrDefault().Verlaufseintrag.FirstOrDefault() != null)
                        {
                            GesMtlRenteZuzahlung = dichtung.FirstOrDefault().Verlaufseintrag.FirstOrDefault().Betrag;
                            if (GesMtlRenteZuzahlung == null) GesMtlRenteZuzahlung = 0;
                        }
                        else
                        {
                            GesMtlRenteZuzahlung = 0; // Fehlermeldung kommt später
                        }
                    }
                    // The total monthly pension follows the same pattern, but its base lookup
                    // passes the scenario.
                    if (GesMtlRenteZuzahlung > 0)
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("MRenteZuz", GesMtlRenteZuzahlung.Value.ToString("N2")));

                        decimal? Zul = this.SucheBetragDecimal(
                                    this._hvProd,
                                    this._elProdHv.DauerInJahren() ?? 0,
                                    BT_EnumLeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4,
                                    this.GetSzenario(),
                                    null);

                        // Here a missing base is not turned into 0. MRenteGes then shows "Fehler
                        // bei Werten" instead of a sum that holds only the addition.
                        di.VariablenListe.Add(Zul == null ? new BT_DruckVarWert("MRenteGes", "Fehler bei Werten") : new BT_DruckVarWert("MRenteGes", (Zul.Value + GesMtlRenteZuzahlung.Value).ToString("N2")));
                    }
                    else
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("MRenteZuz", "<Fehler: Rente Zuzahlung fehlt>"));
                        di.VariablenListe.Add(new BT_DruckVarWert("MRenteGes", "<Fehler: Rente Zuzahlung fehlt>"));
                    }

                    // GarKapitalZuzahlung
                    decimal? GarKapitalZuzahlung;
                    {
                        // The guaranteed capital follows the same pattern as the guaranteed
                        // pension.
                        IEnumerable<BT_Verlauf> dichtung = dichtung_1_2.Where(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5);
                        if (dichtung.FirstOrDefault() != null
                            && dichtung.FirstOrDefault().Verlaufseintrag != null
                            && dichtung.FirstOrDefault().Verlaufseintrag.FirstOrDefault() != null)
                        {
                            GarKapitalZuzahlung = dichtung.FirstOrDefault().Verlaufseintrag.FirstOrDefault().Betrag;
                            if (GarKapitalZuzahlung == null) GarKapitalZuzahlung = 0;
                        }
                        else
                        {
                            GarKapitalZuzahlung = 0; // Fehlermeldung kommt später
                        }
                    }

                    if (GarKapitalZuzahlung > 0)
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("KapitalZuz", GarKapitalZuzahlung.Value.ToString("N2")));

                        // GetValueOrDefault turns a missing base into 0, so KapitalGes always gets
                        // a number: a base of 5000 and an addition of 600 print 5,600.00 under N2.
                        decimal? z = this.SucheBetragDecimal(
                                this._hvProd,
                                this._elProdHv.DauerInJahren() ?? 0,
                                BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5,
                                null,
                                null).GetValueOrDefault() +
                                GarKapitalZuzahlung.Value;

                        di.VariablenListe.Add(new BT_DruckVarWert("KapitalGes", z.Value.ToString("N2")));
                    }
                    else
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("KapitalZuz", "<Fehler: Kapital Zuzahlung fehlt>"));
                        di.VariablenListe.Add(new BT_DruckVarWert("KapitalGes", "<Fehler: Kapital Zuzahlung fehlt>"));
                    }

                    // GesamteKapitalzahlungZuzahlung
                    decimal? GesKapitalZuzahlung;
                    {
                        IEnumerable<BT_Verlauf> dichtung = dichtung_1_2.Where(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6);
                        if (dichtung.FirstOrDefault() != null
                            && dichtung.FirstOrDefault().Verlaufseintrag != null
                            && dichtung.FirstOrDefault().Verlaufseintrag.FirstOrDefault() != null)
                        {
                            GesKapitalZuzahlung = dichtung.FirstOrDefault().Verlaufseintrag.FirstOrDefault().Betrag;
                            if (GesKapitalZuzahlung == null) GesKapitalZuzahlung = 0;
                        }
                        else
                        {
                            GesKapitalZuzahlung = 0; // Fehlermeldung kommt später
                        }
                    }

                    // The total capital follows the same pattern, using the scenario for the base
                    // lookup.
                    if (GesKapitalZuzahlung > 0)
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("MKapitalZuz", GesKapitalZuzahlung.Value.ToString("N2")));

                        decimal? DichtungZuzahlung = this.SucheBetragDecimal(
                            this._hvProd,
                            this._elProdHv.DauerInJahren() ?? 0,
                            BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6,
                            this.GetSzenario(),
                            null);

                        // As with MRenteGes, a null base prints "Fehler bei Werten" instead of a
                        // sum.
                        di.VariablenListe.Add(DichtungZuzahlung == null ? new BT_DruckVarWert("MKapitalGes", "Fehler bei Werten") : new BT_DruckVarWert("MKapitalGes", (DichtungZuzahlung.Value + GesKapitalZuzahlung.Value).ToString("N2")));
                    }
                    else
                    {
                        di.VariablenListe.Add(new BT_DruckVarWert("MKapitalZuz", "<Fehler: Kapital Zuzahlung fehlt>"));
                        di.VariablenListe.Add(new BT_DruckVarWert("MKapitalGes", "<Fehler: Kapital Zuzahlung fehlt>"));
                    }
                }
                else
                {
                    // Without course entries, the same eight keys that the branch above fills are
                    // still added, each with an error text.
                    di.VariablenListe.Add(new BT_DruckVarWert("RenteZuz", "<Fehler: Rente Zuzahlung fehlt>"));
                    di.VariablenListe.Add(new BT_DruckVarWert("RenteGes", "<Fehler: Rente Zuzahlung fehlt>"));
                    di.VariablenListe.Add(new BT_DruckVarWert("MRenteZuz", "<Fehler: Rente Zuzahlung fehlt>"));
                    di.VariablenListe.Add(new BT_DruckVarWert("MRenteGes", "<Fehler: Rente Zuzahlung fehlt>"));
                    di.VariablenListe.Add(new BT_DruckVarWert("KapitalZuz", "<Fehler: Kapital Zuzahlung fehlt>"));
                    di.VariablenListe.Add(new BT_DruckVarWert("KapitalGes", "<Fehler: Kapital Zuzahlung fehlt>"));
                    di.VariablenListe.Add(new BT_DruckVarWert("MKapitalZuz", "<Fehler: Kapital Zuzahlung fehlt>"));
                    di.VariablenListe.Add(new BT_DruckVarWert("MKapitalGes", "<Fehler: Kapital Zuzahlung fehlt>"));
                }

                // WertsteigerungInfo
                if (BT_WertsteigerungInfo.Wertsteigerung(this._elProdHv) != null)
                {
                    string s = ProzentsatzFondsanteile(this._hvProd, this.GetSzenario());

                    di.VariablenListe.Add(new BT_DruckVarWert("WertSt", s));
                    di.VariablenListe.Add(new BT_DruckVarWert("FondsSt", s));
                }
                else
                {
                    di.VariablenListe.Add(new BT_DruckVarWert("WertSt", "<nicht gegeben>"));
                    di.VariablenListe.Add(new BT_DruckVarWert("FondsSt", "<nicht gegeben>"));
                }

                // The second entry is appended only after all its variables are set, so it follows
                // the first entry in m_variantenListe.
                this.m_variantenListe.Add(di);
            }
        }
    }
}
