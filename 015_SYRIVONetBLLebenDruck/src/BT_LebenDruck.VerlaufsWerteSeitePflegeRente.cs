/*
 * Assembles the print building blocks for the value-progression pages of a care annuity contract:
 * care benefits with a yearly table, then benefits on death, on premium-free conversion and on
 * surrender. Each block built here is a BT_DruckInfo naming a template and a report variant
 * number. It is appended to the shared m_variantenListe together with an entry in
 * m_inhaltsverzeichnis, so the order of the Add calls is the print order. Every table is split
 * into a header block and a body block whose TabellenKopf points back to the header, and body rows
 * are named "Zeile" plus an index and carry a sub list of cell values. Columns ending in _Z1, _Z2
 * and _Z3 are filled from Pessimistisch_0, Bestleistung_1 and Zielrendite_2 in that order, while
 * product settings on _elProdHv (Ansammlung_00 surplus use, HatInvestBonus, payment mode, tariff
 * ending) pick the template variant of each block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {
        /// <summary>
        /// Berechnung der Werte und Fill der Variablen für die Bausteine in den Varianten 15xx(6_B1a.1
        /// 6_B1a.2), 151x(6_B1b.x) sowie 153x bis 158x(6_B2.x bis 6_B4.x)
        /// </summary>
        private void verlaufsWerteSeitePflegeRente()
        {
            // ResetUeberschuesse runs on _hvProd before any value in this method is read, so every
            // lookup below sees the state it leaves behind.
            ResetUeberschuesse(_hvProd);
            StringBuilder Ansammlung = new StringBuilder();
            StringBuilder AsaTeilDyn;
            // Formats the rate with "N2", meaning two decimals and group separators in the current
            // culture: 3.5 becomes "3.50", or "3,50" under a German culture. Without a value, the
            // placeholder "<nicht gegeben>" is written instead.
            if (this.Ansammlungszins(false).HasValue)
            {
                if (this.Ansammlungszins(false).HasValue)
                {
                    Ansammlung.Append(this.Ansammlungszins(false).Value.ToString("N2"));
                }
            }
            else
            {
                Ansammlung.Append("<nicht gegeben>");
            }
            AsaTeilDyn = new StringBuilder();
            // Same scheme for the partial-dynamic rate: two decimals when
            // AnsammlungszinsTeildyn(false) has a value, otherwise the placeholder text.
            if (this.AnsammlungszinsTeildyn(false).HasValue)
            {
                if (this.AnsammlungszinsTeildyn(false).HasValue)
                {
                    AsaTeilDyn.Append(this.AnsammlungszinsTeildyn(false).Value.ToString("N2"));
                }
            }
            else
            {
                AsaTeilDyn.Append("<nicht gegeben>");
            }
            BT_DruckInfo bausteinParent;
            // Opening block of the care-benefit section, always on a new page. It is 6_B1a.1
            // (1501) when the product has an invest bonus or uses surplus as Ansammlung_00, and
            // 6_B1a.2 (1502) for any other surplus use.
            if (_elProdHv.HatInvestBonus() || _elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
            {
                bausteinParent = new BT_DruckInfo("6_B1a.1") { VariantenNrInReport = 1501, BausteinAufNeuerSeite = true };
            }
            else
            {
                bausteinParent = new BT_DruckInfo("6_B1a.2") { VariantenNrInReport = 1502, BausteinAufNeuerSeite = true };
            }
            // BT000_Z7 takes the text from PlusText for the main product; each section opener
            // below (death, premium-free, surrender) sets the same variable.
            List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>() 
            {  
                new BT_DruckVarWert("BT000_Z7", this.PlusText(this._elProdHv))
            };
            // Only the section openers get a visible Inhaltsverzeichnis entry with a heading;
            // every other block below gets a hidden one (EintragAnzeigen = false). So within this
            // method each Add to m_variantenListe is matched by exactly one Add to
            // m_inhaltsverzeichnis.
            bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Eintritt der Pflegebedürftigkeit der Pflegestufe III ", EintragAnzeigen = true };
            m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis);
            bausteinParent.VariablenListe = variablenListe;
            m_variantenListe.Add(bausteinParent);

            // These helpers append their own blocks through the ref list right after the opener,
            // so their blocks print between the opener and the table header built next.
            LiefereBausteinZuVariable_BT000_Z24(_hvProd, ref m_inhaltsverzeichnis, 'B');
            LiefereBausteinZuVariable_BT000_Z25(_hvProd, ref m_inhaltsverzeichnis);

            // Header of the care-annuity table. Ansammlung_00 is tested before the invest bonus,
            // so a product with both gets 6_B1b.1a (1510), and a product with neither gets
            // 6_B1b.3a (1516). The body block chosen below uses the same order, each number one
            // higher.
            if (_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
            {
                bausteinParent = new BT_DruckInfo("6_B1b.1a") { VariantenNrInReport = 1510, Abstand = BT_BausteinAbstand.Klein };
            }
            else if (_elProdHv.HatInvestBonus())
            {
                bausteinParent = new BT_DruckInfo("6_B1b.2a") { VariantenNrInReport = 1513, Abstand = BT_BausteinAbstand.Klein };
            }
            else
            {
                bausteinParent = new BT_DruckInfo("6_B1b.3a") { VariantenNrInReport = 1516, Abstand = BT_BausteinAbstand.Klein };
            }
            // The header shows GesamtzinssatzVorRB once per scenario, in the fixed Z1/Z2/Z3
            // scenario order.
            variablenListe = new List<BT_DruckVarWert>()
            {
                new BT_DruckVarWert("GesZins_Z1", this.GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Pessimistisch_0)),
                new BT_DruckVarWert("GesZins_Z2", this.GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Bestleistung_1)),
                new BT_DruckVarWert("GesZins_Z3", this.GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Zielrendite_2))
            };
            // Proz_Z1 to Proz_Z3 come from ProzentsatzFondsanteile and are added only with an
            // invest bonus. With Ansammlung_00 and an invest bonus together, the 1510 header still
            // receives them.
            if (_elProdHv.HatInvestBonus())
            {
                variablenListe.Add(new BT_DruckVarWert("Proz_Z1", this.ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Pessimistisch_0)));
                variablenListe.Add(new BT_DruckVarWert("Proz_Z2", this.ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Bestleistung_1)));
                variablenListe.Add(new BT_DruckVarWert("Proz_Z3", this.ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Zielrendite_2)));
            }
            bausteinParent.VariablenListe = variablenListe;
            // The assignment expression stores the new hidden entry on the block and passes that
            // same value to Add.
            m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
            m_variantenListe.Add(bausteinParent);


            /* Tabelle berechnen */
            //Tabellenkopf
            BT_DruckInfo tkInfo = bausteinParent;

            // tkInfo (set just above) keeps the header block, so the body can point to it after
            // bausteinParent has been reused. Body selection mirrors the header (1511, 1514 or
            // 1517); Gross spacing plus ZusatzInfo.Tabelle mark it as the table body.
            if (_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
            {
                bausteinParent = new BT_DruckInfo("6_B1b.1b") { VariantenNrInReport = 1511, Abstand = BT_BausteinAbstand.Gross };
            }
            else if (_elProdHv.HatInvestBonus())
            {
                bausteinParent = new BT_DruckInfo("6_B1b.2b") { VariantenNrInReport = 1514, Abstand = BT_BausteinAbstand.Gross };
            }
            else
            {
                bausteinParent = new BT_DruckInfo("6_B1b.3b") { VariantenNrInReport = 1517, Abstand = BT_BausteinAbstand.Gross };

            }
            bausteinParent.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle;
            // Both loops below add their rows to this fresh list, so it must exist before the
            // first loop runs.
            bausteinParent.VariablenListe = new List<BT_DruckVarWert>();


            /* RENTENLEISTUNG  */

            int rentenBeginnInMonaten = Math.Max(0, 70 - this.EintrittsalterVp(_hvProd));
            // wartezeit is true only for a care annuity that is a BT_PflegeAbsicherung with a
            // Wartezeit set whose GetDauerInMonaten() is above 0. Every other product keeps false
            // and gets values in all rows.
            bool wartezeit = false;
            if(_elProdHv.IstPflegeRente() && _elProdHv is BT_PflegeAbsicherung && (_elProdHv as BT_PflegeAbsicherung).Wartezeit != null)
            {
                wartezeit = (_elProdHv as BT_PflegeAbsicherung).Wartezeit.GetDauerInMonaten() > 0;
            }

            // rentenBeginnInMonaten is 70 minus the entry age, floored at 0. The first loop steps
            // from 1 below that bound by 5; the second takes every index from there up to, but not
            // including, 85 minus the entry age. Example, entry age 40: bound 30 gives Zeile1,
            // Zeile6, Zeile11, Zeile16, Zeile21 and Zeile26, then Zeile30 to Zeile44. From age 70
            // the first loop adds nothing. The ranges never overlap, so no row key repeats.
            for (int i = 1; i < rentenBeginnInMonaten; i += 5)
            {
                // Dashed rows still get their date looked up. In this loop only Zeile1 can qualify
                // (the next index is already 6), and only when the bound is above 1.
                if (i<6 && wartezeit)
                {
                    List<BT_DruckVarWert> subList = new List<BT_DruckVarWert>() { 
                    new BT_DruckVarWert("Datum", this.SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4, BT_ST_Szenario.Pessimistisch_0)),
                    new BT_DruckVarWert("GarRente", "-"),
                    new BT_DruckVarWert("WertGes_Z1", "-"),
                    new BT_DruckVarWert("WertGes_Z2", "-"),
                    new BT_DruckVarWert("WertGes_Z3", "-")
                    };
                    // The WertKap cells follow the same condition as the 1510/1513 header choice,
                    // so the row shape matches its header. The 1516 variant gets only Datum,
                    // GarRente and the three WertGes cells.
                    if (_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00 || _elProdHv.HatInvestBonus())
                    {
                        subList.Add(new BT_DruckVarWert("WertKap_Z1", "-"));
                        subList.Add(new BT_DruckVarWert("WertKap_Z2", "-"));
                        subList.Add(new BT_DruckVarWert("WertKap_Z3", "-"));
                    }
                    // The key uses the loop index itself, so row names follow the stepping and
                    // have gaps (Zeile1, Zeile6, …) rather than a running count.
                    bausteinParent.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, subList));
                }
                else
                {
                    // Normal rows hold three kinds of values at index i. These are the guaranteed
                    // monthly annuity, then the total monthly annuity per scenario from
                    // GesamteRenteMtlOhneBwr. In the accumulating variants,
                    // TodesfallleistungAusUeberschuss per scenario is added as well.
                    List<BT_DruckVarWert> subList = new List<BT_DruckVarWert>() { 
                    new BT_DruckVarWert("Datum", this.SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4, BT_ST_Szenario.Pessimistisch_0)),
                    new BT_DruckVarWert("GarRente", this.GarantierteRenteMtl(_hvProd, i)),
                    new BT_DruckVarWert("WertGes_Z1", this.GesamteRenteMtlOhneBwr(_hvProd, i, BT_ST_Szenario.Pessimistisch_0)),
                    new BT_DruckVarWert("WertGes_Z2", this.GesamteRenteMtlOhneBwr(_hvProd, i, BT_ST_Szenario.Bestleistung_1)),
                    new BT_DruckVarWert("WertGes_Z3", this.GesamteRenteMtlOhneBwr(_hvProd, i, BT_ST_Szenario.Zielrendite_2))
                    };
                    if (_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00 || _elProdHv.HatInvestBonus())
                    {
                        subList.Add(new BT_DruckVarWert("WertKap_Z1", this.TodesfallleistungAusUeberschuss(_hvProd, i, BT_ST_Szenario.Pessimistisch_0)));
                        subList.Add(new BT_DruckVarWert("WertKap_Z2", this.TodesfallleistungAusUeberschuss(_hvProd, i, BT_ST_Szenario.Bestleistung_1)));
                        subList.Add(new BT_DruckVarWert("WertKap_Z3", this.TodesfallleistungAusUeberschuss(_hvProd, i, BT_ST_Szenario.Zielrendite_2)));
                    }
                    bausteinParent.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, subList));
                }
            }

            // The bound is re-evaluated through EintrittsalterVp on each pass. At entry age 85 or
            // more it is 0 and no rows are added. At entry age 80 the loop starts at 0 and adds
            // Zeile0 to Zeile4.
            for (int i = rentenBeginnInMonaten; i < Math.Max(0, 85 - this.EintrittsalterVp(_hvProd)); i++)
            {
                // Here the dash rule applies only when this loop starts below 6, i.e. at an entry
                // age above 64, and can then cover Zeile0 to Zeile5.
                if (i < 6 && wartezeit)
                {
                    List<BT_DruckVarWert> subList = new List<BT_DruckVarWert>() { 
                    new BT_DruckVarWert("Datum", this.SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4, BT_ST_Szenario.Pessimistisch_0)),
                    new BT_DruckVarWert("GarRente", "-"),
                    new BT_DruckVarWert("WertGes_Z1", "-"),
                    new BT_DruckVarWert("WertGes_Z2", "-"),
                    new BT_DruckVarWert("WertGes_Z3", "-")
                    };
                    if (_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00 || _elProdHv.HatInvestBonus())
                    {
                        subList.Add(new BT_DruckVarWert("WertKap_Z1", "-"));
                        subList.Add(new BT_DruckVarWert("WertKap_Z2", "-"));
                        subList.Add(new BT_DruckVarWert("WertKap_Z3", "-"));
                    }
                    bausteinParent.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, subList));
                }
                else
                {
                    List<BT_DruckVarWert> subList = new List<BT_DruckVarWert>() { 
                    new BT_DruckVarWert("Datum", this.SucheTerminZuBetrag(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4, BT_ST_Szenario.Pessimistisch_0)),
                    new BT_DruckVarWert("GarRente", this.GarantierteRenteMtl(_hvProd, i)),
                    new BT_DruckVarWert("WertGes_Z1", this.GesamteRenteMtlOhneBwr(_hvProd, i, BT_ST_Szenario.Pessimistisch_0)),
                    new BT_DruckVarWert("WertGes_Z2", this.GesamteRenteMtlOhneBwr(_hvProd, i, BT_ST_Szenario.Bestleistung_1)),
                    new BT_DruckVarWert("WertGes_Z3", this.GesamteRenteMtlOhneBwr(_hvProd, i, BT_ST_Szenario.Zielrendite_2))
                    };
                    if (_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00 || _elProdHv.HatInvestBonus())
                    {
                        subList.Add(new BT_DruckVarWert("WertKap_Z1", this.TodesfallleistungAusUeberschuss(_hvProd, i, BT_ST_Szenario.Pessimistisch_0)));
                        subList.Add(new BT_DruckVarWert("WertKap_Z2", this.TodesfallleistungAusUeberschuss(_hvProd, i, BT_ST_Szenario.Bestleistung_1)));
                        subList.Add(new BT_DruckVarWert("WertKap_Z3", this.TodesfallleistungAusUeberschuss(_hvProd, i, BT_ST_Szenario.Zielrendite_2)));
                    }
                    bausteinParent.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, subList));
                }
            }
            // Links the body to its header; the header was appended before the body, so it prints
            // first.
            bausteinParent.TabellenKopf = tkInfo;
            m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
            m_variantenListe.Add(bausteinParent);
            // Y2 directly follows this table, as it does after the two death tables with scenario
            // values and after the surrender table.
            this.AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

            // Z16 also receives insuredPerson; in this section it follows the table, whereas in
            // the premium-free section it precedes it.
            this.LiefereBausteinZuVariable_BT000_Z16(_hvProd, insuredPerson, ref m_inhaltsverzeichnis, 'B');

            // The extra block 6_B1c.1 (1525) is added only when TarifEndung(_elProdHv, 2) returns
            // 14.
            if (this.TarifEndung(_elProdHv, 2) == 14)
            {
                bausteinParent = new BT_DruckInfo("6_B1c.1") { VariantenNrInReport = 1525 };
                m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(bausteinParent);
            }

            // 6_B100b (1529) follows for every product as the last block before the death section.
            bausteinParent = new BT_DruckInfo("6_B100b") { VariantenNrInReport = 1529 };
            m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
            m_variantenListe.Add(bausteinParent);

            #region B2

            // Unless _hvProd.IstTTarif() is true and TarifEndung(_elProdHv, 2) is 10, the death
            // section is a single opener without table or variables. That combination instead gets
            // an opener, a value table and a closing block.
            if (!(this._hvProd.IstTTarif() && this.TarifEndung(_elProdHv, 2) == 10))
            {
                // Single opener on a new page with a visible "Leistungen bei Tod" entry:
                // Ansammlung_00 is checked first (1530), then the invest bonus (1531), otherwise
                // 1532.
                if (_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                {
                    bausteinParent = new BT_DruckInfo("6_B2.1")
                    {
                        VariantenNrInReport = 1530,
                        Abstand = BT_BausteinAbstand.Klein
                    };
                }
                else if (_elProdHv.HatInvestBonus())
                {
                    bausteinParent = new BT_DruckInfo("6_B2.2")
                    {
                        VariantenNrInReport = 1531,
                        Abstand = BT_BausteinAbstand.Klein
                    };
                }
                else
                {
                    bausteinParent = new BT_DruckInfo("6_B2.3")
                    {
                        VariantenNrInReport = 1532,
                        Abstand = BT_BausteinAbstand.Klein
                    };
                }
                bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Tod", EintragAnzeigen = true };
                bausteinParent.BausteinAufNeuerSeite = true;
                m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis);
                m_variantenListe.Add(bausteinParent);

            }
            else
            {
                // Four openers come from two tests: accumulating (Ansammlung_00 or invest bonus),
                // and single premium via GetZahlweise() == Einmalig_6. Accumulating with single
                // premium gives 6_B2.7a (1539), accumulating with regular premium 6_B2.5a (1535);
                // otherwise it is 6_B2.6a (1537) or 6_B2.4a (1533).
                if (_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00 || _elProdHv.HatInvestBonus())
                {
                    if (_elProdHv.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        bausteinParent = new BT_DruckInfo("6_B2.7a")
                        {
                            VariantenNrInReport = 1539,
                            Abstand = BT_BausteinAbstand.Klein
                        };
                    }
                    else
                    {
                        bausteinParent = new BT_DruckInfo("6_B2.5a")
                        {
                            VariantenNrInReport = 1535,
                            Abstand = BT_BausteinAbstand.Klein
                        };
                    }
                }
                else
                {
                    if (_elProdHv.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        bausteinParent = new BT_DruckInfo("6_B2.6a")
                        {
                            VariantenNrInReport = 1537,
                            Abstand = BT_BausteinAbstand.Klein
                        };
                    }
                    else
                    {
                        bausteinParent = new BT_DruckInfo("6_B2.4a")
                        {
                            VariantenNrInReport = 1533,
                            Abstand = BT_BausteinAbstand.Klein
                        };
                    }
                }

                // Like the simple opener, this one gets the Z7 text, a new page and a visible
                // "Leistungen bei Tod" entry.
                variablenListe = new List<BT_DruckVarWert>() 
                {  
                    new BT_DruckVarWert("BT000_Z7", this.PlusText(this._elProdHv))
                };
                bausteinParent.VariablenListe = variablenListe;
                bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Tod", EintragAnzeigen = true };
                bausteinParent.BausteinAufNeuerSeite = true;
                m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis);
                m_variantenListe.Add(bausteinParent);

                Int32 anzahlZeilen;
                anzahlZeilen = this.VerlaufswerteTodesfall(_hvProd);
                // The death tables use the row count from this assignment, which is based on
                // BT_EintrittsalterHV.Eintrittsalter rather than EintrittsalterVp. Entry age 40
                // gives 100 − 40 + 1 = 61, and the loops from x = 1 below 61 produce Zeile1 to
                // Zeile60.
                anzahlZeilen = 100 - SYRIVO.Net.BL.LebenBasis.BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson) + 1;
                // Here the invest bonus is tested before Ansammlung_00, the reverse of the
                // care-table choice. A product with both therefore gets the 6_B2a.1 tables
                // (1541/1542) with fund columns.
                if (_elProdHv.HatInvestBonus())
                {

                    // Header values are GesZins per scenario plus FondsZins_Z1 to Z3 from
                    // ProzentsatzFondsanteile; the care and surrender headers carry the same
                    // values under the names Proz_Z1 to Z3.
                    bausteinParent = new BT_DruckInfo("6_B2a.1a") { VariantenNrInReport = 1541 };
                    variablenListe = new List<BT_DruckVarWert>() 
                    { 
                        new BT_DruckVarWert("GesZins_Z1", this.GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Pessimistisch_0)),
                        new BT_DruckVarWert("GesZins_Z2", this.GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Bestleistung_1)),
                        new BT_DruckVarWert("GesZins_Z3", this.GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Zielrendite_2)),
                        new BT_DruckVarWert("FondsZins_Z1", this.ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Pessimistisch_0)),
                        new BT_DruckVarWert("FondsZins_Z2", this.ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Bestleistung_1)),
                        new BT_DruckVarWert("FondsZins_Z3", this.ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Zielrendite_2))
                    };
                    bausteinParent.VariablenListe = variablenListe;

                    m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(bausteinParent);

                    //Tabellenkopf
                    tkInfo = bausteinParent;

                    bausteinParent = new BT_DruckInfo("6_B2a.1b")
                    {
                        VariantenNrInReport = 1542,
                        Abstand = BT_BausteinAbstand.Gross,
                        ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };
                    // One row per index holds three kinds of values. The first is a date looked up
                    // for GesamteTodesfallleistung_12 in the pessimistic scenario, the second the
                    // guaranteed death benefit. The third is the total death benefit per scenario
                    // from GesamteTodLeistungVorher, which takes the scenario before x.
                    for (int x = 1; x < anzahlZeilen; x++)
                    {
                        List<BT_DruckVarWert> bausteinSubList = new List<BT_DruckVarWert>() { 
                        new BT_DruckVarWert("Datum", this.SucheTerminZuBetrag(_hvProd, x, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.Pessimistisch_0)),
                        new BT_DruckVarWert("TodGar", this.GarantierteTodLeistung(_hvProd, x)),
                        new BT_DruckVarWert("TodGes_Z1", this.GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.Pessimistisch_0,x)),
                        new BT_DruckVarWert("TodGes_Z2", this.GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.Bestleistung_1,x)),
                        new BT_DruckVarWert("TodGes_Z3", this.GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.Zielrendite_2,x))
                     
                    };
                        bausteinParent.VariablenListe.Add(new BT_DruckVarWert("Zeile" + x, bausteinSubList));
                    }
                    bausteinParent.TabellenKopf = tkInfo;
                    m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(bausteinParent);
                    // Y2 follows only the two death tables with scenario values; the 6_B2a.3
                    // branch ends without it.
                    this.AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

                }
                else if (_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                {
                    // Ansammlung_00 without invest bonus: header 6_B2a.2a (1544) carries GesZins
                    // only, while body 1545 has the same row shape as the invest-bonus table.
                    bausteinParent = new BT_DruckInfo("6_B2a.2a") { VariantenNrInReport = 1544 };
                    variablenListe = new List<BT_DruckVarWert>() 
                    { 
                        new BT_DruckVarWert("GesZins_Z1", this.GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Pessimistisch_0)),
                        new BT_DruckVarWert("GesZins_Z2", this.GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Bestleistung_1)),
                        new BT_DruckVarWert("GesZins_Z3", this.GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Zielrendite_2))
                    };
                    bausteinParent.VariablenListe = variablenListe;

                    m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(bausteinParent);

                    //Tabellenkopf
                    tkInfo = bausteinParent;

                    bausteinParent = new BT_DruckInfo("6_B2a.2b")
                    {
                        VariantenNrInReport = 1545,
                        Abstand = BT_BausteinAbstand.Gross,
                        ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };
                    for (int x = 1; x < anzahlZeilen; x++)
                    {
                        List<BT_DruckVarWert> bausteinSubList = new List<BT_DruckVarWert>() { 
                        new BT_DruckVarWert("Datum", this.SucheTerminZuBetrag(_hvProd, x, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.Pessimistisch_0)),
                        new BT_DruckVarWert("TodGar", this.GarantierteTodLeistung(_hvProd, x)),
                        new BT_DruckVarWert("TodGes_Z1", this.GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.Pessimistisch_0,x)),
                        new BT_DruckVarWert("TodGes_Z2", this.GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.Bestleistung_1,x)),
                        new BT_DruckVarWert("TodGes_Z3", this.GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.Zielrendite_2,x))                    
                    };
                        bausteinParent.VariablenListe.Add(new BT_DruckVarWert("Zeile" + x, bausteinSubList));
                    }
                    bausteinParent.TabellenKopf = tkInfo;
                    m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(bausteinParent);
                    this.AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);

                }
                else
                {
                    // Neither accumulation nor invest bonus: header 6_B2a.3a (1547) carries no
                    // variables, and each row of body 1548 holds only Datum and TodGar, with no
                    // scenario columns.
                    bausteinParent = new BT_DruckInfo("6_B2a.3a") { VariantenNrInReport = 1547 };
                    m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(bausteinParent);

                    //Tabellenkopf
                    tkInfo = bausteinParent;

                    bausteinParent = new BT_DruckInfo("6_B2a.3b")
                    {
                        VariantenNrInReport = 1548,
                        Abstand = BT_BausteinAbstand.Gross,
                        ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                        VariablenListe = new List<BT_DruckVarWert>()
                    };
                    for (int x = 1; x < anzahlZeilen; x++)
                    {
                        List<BT_DruckVarWert> bausteinSubList = new List<BT_DruckVarWert>() { 
                        new BT_DruckVarWert("Datum", this.SucheTerminZuBetrag(_hvProd, x, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.Pessimistisch_0)),
                        new BT_DruckVarWert("TodGar", this.GarantierteTodLeistung(_hvProd, x))
                    };
                        bausteinParent.VariablenListe.Add(new BT_DruckVarWert("Zeile" + x, bausteinSubList));
                    }
                    bausteinParent.TabellenKopf = tkInfo;
                    m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(bausteinParent);

                }

                //Baustein B2
                if (_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00 || _elProdHv.HatInvestBonus())
                {
                    // The closing block of the detailed death section repeats the opener's two
                    // tests. 1540, 1536, 1538 and 1534 pair with 1539, 1535, 1537 and 1533, so a
                    // change to one choice must be mirrored in the other.
                    if (_elProdHv.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        bausteinParent = new BT_DruckInfo("6_B2.7b")
                        {
                            VariantenNrInReport = 1540,
                            Abstand = BT_BausteinAbstand.Klein
                        };
                    }
                    else
                    {
                        bausteinParent = new BT_DruckInfo("6_B2.5b")
                        {
                            VariantenNrInReport = 1536,
                            Abstand = BT_BausteinAbstand.Klein
                        };
                    }
                }
                else
                {
                    if (_elProdHv.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        bausteinParent = new BT_DruckInfo("6_B2.6b")
                        {
                            VariantenNrInReport = 1538,
                            Abstand = BT_BausteinAbstand.Klein
                        };
                    }
                    else
                    {
                        bausteinParent = new BT_DruckInfo("6_B2.4b")
                        {
                            VariantenNrInReport = 1534,
                            Abstand = BT_BausteinAbstand.Klein
                        };
                    }
                }
                m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(bausteinParent);
            }

            #endregion

            #region B3

            // RU-Baustein 'Leistungen bei ....'
            if (_elProdHv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
            {

                // Premium-free section, added only when GewuenschteZahlungsweise is not
                // Einmalig_6; this reads GewuenschteZahlungsweise, while the death section tests
                // GetZahlweise(). It opens on a new page with a visible "Leistungen bei
                // Beitragsfreistellung" entry and the Z7 text.
                bausteinParent = new BT_DruckInfo("6_B3.1a") { VariantenNrInReport = 1560, BausteinAufNeuerSeite = true };

                variablenListe = new List<BT_DruckVarWert>() 
            {  
                new BT_DruckVarWert("BT000_Z7", this.PlusText(this._elProdHv))
            };
                bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Beitragsfreistellung", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis);
                bausteinParent.VariablenListe = variablenListe;
                m_variantenListe.Add(bausteinParent);

                // Here Z16 and then Z24 run before the table header, and Z25 is not called in this
                // section.
                this.LiefereBausteinZuVariable_BT000_Z16(_hvProd, insuredPerson, ref m_inhaltsverzeichnis, 'B');
                this.LiefereBausteinZuVariable_BT000_Z24(_hvProd, ref m_inhaltsverzeichnis, 'B');

                // 6_B3.1b is a header without variables; tkInfo is re-pointed to it so that
                // 6_B3.1c links to it rather than to an earlier header.
                bausteinParent = new BT_DruckInfo("6_B3.1b") { VariantenNrInReport = 1561 };
                m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(bausteinParent);

                //Tabellenkopf
                tkInfo = bausteinParent;

                bausteinParent = new BT_DruckInfo("6_B3.1c")
                {
                    VariantenNrInReport = 1562,
                    Abstand = BT_BausteinAbstand.Gross,
                    ZusatzInfo = BT_BausteinZusatzInfo.Tabelle,
                    VariablenListe = new List<BT_DruckVarWert>()
                };

                // When DauerInJahren() is null, the loop is skipped, and the body is still
                // appended with its header and an empty row list. Otherwise rows run from 1 to
                // DauerInJahren() − 1; a duration of 20 gives Zeile1 to Zeile19.
                if (_elProdHv.DauerInJahren() != null)
                {
                    for (int x = 1; x < _elProdHv.DauerInJahren(); x++)
                    {
                        // Dates use the extended kind GarantierteMonatliche_111 with null as
                        // scenario, and each row holds only the guaranteed annuity from
                        // GarantierteRenteBeiBeitragsfreistellung.
                        List<BT_DruckVarWert> bausteinSubList = new List<BT_DruckVarWert>() { 
                    new BT_DruckVarWert("Datum", this.SucheTerminZuBetrag(_hvProd, x, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_111, null)),
                    new BT_DruckVarWert("GarRente", this.GarantierteRenteBeiBeitragsfreistellung(_hvProd, x))             
                };
                        bausteinParent.VariablenListe.Add(new BT_DruckVarWert("Zeile" + x, bausteinSubList));
                    }
                }

                bausteinParent.TabellenKopf = tkInfo;
                m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(bausteinParent);

            }

            #endregion

            #region B4

            // Surrender section, added for every product: opener 6_B101 (1570) on a new page with
            // a visible "Leistungen bei Kündigung" entry and the Z7 text. The extra braces below
            // only open a scope.
            bausteinParent = new BT_DruckInfo("6_B101") { VariantenNrInReport = 1570, BausteinAufNeuerSeite = true };

            {
                variablenListe = new List<BT_DruckVarWert>() 
            {  
                new BT_DruckVarWert("BT000_Z7", this.PlusText(this._elProdHv))
            };
                bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Kündigung", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis);
                bausteinParent.VariablenListe = variablenListe;
                m_variantenListe.Add(bausteinParent);
            }

            // The header is 6_B4.2a (1583) without invest bonus and 6_B4.1a (1580) with it;
            // Ansammlung_00 plays no part in this choice.
            if (!_elProdHv.HatInvestBonus())
            {
                bausteinParent = new BT_DruckInfo("6_B4.2a") { VariantenNrInReport = 1583 };

            }
            else
            {
                bausteinParent = new BT_DruckInfo("6_B4.1a") { VariantenNrInReport = 1580 };
            }
            // The three GesZins values are always set; Proz_Z1 to Z3 are appended only with the
            // invest bonus.
            variablenListe = new List<BT_DruckVarWert>() 
                { 
                    new BT_DruckVarWert("GesZins_Z1", this.GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Pessimistisch_0)),
                    new BT_DruckVarWert("GesZins_Z2", this.GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Bestleistung_1)),
                    new BT_DruckVarWert("GesZins_Z3", this.GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.Zielrendite_2))
                };
            if (_elProdHv.HatInvestBonus())
            {
                variablenListe.Add(new BT_DruckVarWert("Proz_Z1", this.ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Pessimistisch_0)));
                variablenListe.Add(new BT_DruckVarWert("Proz_Z2", this.ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Bestleistung_1)));
                variablenListe.Add(new BT_DruckVarWert("Proz_Z3", this.ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Zielrendite_2)));
            }
            bausteinParent.VariablenListe = variablenListe;

            m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
            m_variantenListe.Add(bausteinParent);

            //Tabellenkopf
            tkInfo = bausteinParent;

            // The body is chosen by the same test as the header, so 1583 always pairs with 1584
            // and 1580 with 1581.
            if (!_elProdHv.HatInvestBonus())
            {
                bausteinParent = new BT_DruckInfo("6_B4.2b") { VariantenNrInReport = 1584 };
            }
            else
            {
                bausteinParent = new BT_DruckInfo("6_B4.1b") { VariantenNrInReport = 1581 };
            }
            bausteinParent.Abstand = BT_BausteinAbstand.Gross;
            bausteinParent.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle;
            bausteinParent.VariablenListe = new List<BT_DruckVarWert>();
            Int32 letztesJahr = 85;
            // Rows run up to age 85: letzteZeile is 85 minus the insuredPerson's Lebensalter at
            // Beginn_DateTime. Start age 45 gives 40, and since the bound is inclusive here, rows
            // are Zeile1 to Zeile40. A start age of 85 or more yields no rows, and a null
            // letzteZeile makes the lifted comparison false, leaving the table empty.
            Int32? letzteZeile = letztesJahr - insuredPerson.Lebensalter(_elProdHv.Beginn_DateTime.Value);
            for (int x = 1; x <= letzteZeile; x++)
            {
                // Each row holds three kinds of values. These are a date for
                // GesamterRueckkaufswert_8 in the pessimistic scenario and the guaranteed
                // surrender value. The third is the total surrender value per scenario from
                // GesamterRueckkaufswert, which takes the scenario before x.
                List<BT_DruckVarWert> bausteinSubList = new List<BT_DruckVarWert>() { 
                    new BT_DruckVarWert("Datum", this.SucheTerminZuBetrag(_hvProd, x, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Pessimistisch_0)),
                    new BT_DruckVarWert("RueckGar", this.GarantierterRueckkaufswert(_hvProd, x)),
                    new BT_DruckVarWert("WertGes_Z1", this.GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.Pessimistisch_0,x)),
                    new BT_DruckVarWert("WertGes_Z2", this.GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.Bestleistung_1,x)),
                    new BT_DruckVarWert("WertGes_Z3", this.GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.Zielrendite_2,x))                    
                };
                bausteinParent.VariablenListe.Add(new BT_DruckVarWert("Zeile" + x, bausteinSubList));


            }

            bausteinParent.TabellenKopf = tkInfo;
            m_inhaltsverzeichnis.Add(bausteinParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
            m_variantenListe.Add(bausteinParent);
            // Y2 follows the surrender table; the B1 and B7 blocks appended after it are the last
            // ones this method adds, so they print after all sections.
            AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
            AnhaengenBausteinB1(_hvProd, insuredPerson, "");

                
            // Baustein 7
            AnhaengenBausteinB7(_hvProd, ref m_inhaltsverzeichnis);
            #endregion           
        }
        
    }
}
