/*
 * Builds the death-benefit print blocks for a life product and appends them, with matching
 * table-of-contents entries, to m_variantenListe and m_inhaltsverzeichnis. First it picks one text
 * group from the main insurance's tariff ending, fund link, surplus use and dynamics. Then it
 * builds a year-by-year benefit table whose header, row and footer blocks depend on the product
 * kind. Each table row is a nested variable list named Zeile1, Zeile2 and so on, filled from the
 * benefit-history helpers when the product has a start date. Several combinations return early, so
 * a call may add only a text group, only a table, or nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region B - Losgelöste Berechnungen

        #region B2 - Leistungen

        #region B2a - Leistungen im Todesfall

        /// <summary>
        /// _prod supplies the main insurance through GetHauptVersicherung. MajaJN only changes the
        /// BT004_Z5 text in the tariff 11/12 branch of the text group.
        /// </summary>
        private void AnhaengenBaustein_BT004_B2(BT_Produkt _prod, bool MajaJN = false)
        {
            // Both resets run before any early return, so the Ueberschuesse state is cleared even
            // when this call adds no block.
            this.ResetUeberschuesse(_prod);
            this.ResetUeberschuesseZuzahlung(_prod);

            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt BasisProdukt = _prod.GetHauptVersicherung();

            // The tariff ending drives nearly every choice below. A null result compares unequal
            // to every number, so it fails all the tarif == checks and passes all the tarif !=
            // checks.
            int? tarif = this.TarifEndung(BasisProdukt, 2);
            // Only the switch that chooses the text group reads this value; the table part uses
            // tarif.
            int? wahrscheinlichkeit = this.TarifEndung(BasisProdukt, 2);

            // Both interest texts are formatted with two decimals in the current culture, or hold
            // the literal placeholder when the value is null.
            StringBuilder AnsammlungszinsGesamt = new StringBuilder();
            if (this.Ansammlungszins(false) != null)
            {
                if (this.Ansammlungszins(false) != null) AnsammlungszinsGesamt.Append(this.Ansammlungszins(false).Value.ToString("N2"));
            }
            else
                AnsammlungszinsGesamt.Append("<nicht gegeben>");
            StringBuilder AnsammlungszinsTeildyn = new StringBuilder();
            if (this.AnsammlungszinsTeildyn(false) != null)
            {
                if (this.AnsammlungszinsTeildyn(false) != null) AnsammlungszinsTeildyn.Append(this.AnsammlungszinsTeildyn(false).Value.ToString("N2"));
            }
            else
                AnsammlungszinsTeildyn.Append("<nicht gegeben>");
            // Stays null unless a case below picks a text group; the check further down appends a
            // group only when one was picked.
            BT_DruckInfoGruppen BausteinGruppe = null;

            BT_Partner VersichertePerson = _prod.GetVersichertePersonHV(PartnerListe);

            // A risk or death cover whose tariff ending is not 11, 12, 22 or 23, with
            // HatBeitragsverrechnung true and no dynamics, gets no death-benefit blocks at all,
            // neither text nor table.
            if (BasisProdukt.IstRisikoOderTodesfallversicherung() &&
                tarif != 11 && tarif != 12 && tarif != 23 && tarif !=22 &&
                BasisProdukt.HatBeitragsverrechnung() &&
                !BasisProdukt.HatDynamik())
            {
                return;
            }

            // Created only in the else branch below; the fund-linked tariff 11 path leaves it null
            // and builds its own lists.
            List<BT_DruckVarWert> BT004_a7VariablenListe = null;

            // Fund-linked products with tariff ending 11 get their own group, 4_B2a.9, with the
            // premium sum and Tarifstufe. All other products go through the switch below.
            if (BasisProdukt.IstFondsgebunden() && tarif == 11)
            {
                BausteinGruppe = new BT_DruckInfoGruppen("4_B2a.9")
                { VariantenNrInReport = 738, BausteinAufNeuerSeite = true };
                // When PlusText is blank, a BlockUeb element with AddDeleteZeile(1, 1) is attached
                // to the group. The same rule is applied later to any group chosen in the switch.
                if (string.IsNullOrWhiteSpace(PlusText(BasisProdukt)))
                {
                    var BlockUnten = new BT_DruckInfoErweitert("BlockUeb")
                    { ZusatzInfo = BT_BausteinZusatzInfo.bestimmt };
                    BlockUnten.AddDeleteZeile(1, 1);
                    BausteinGruppe.AddGruppeelemente(BlockUnten);
                }
                List<BT_DruckVarWert> BT004_a9VariablenListe =
                    new List<BT_DruckVarWert>
                    { 
                        new BT_DruckVarWert("BT000_Z7", PlusText(BasisProdukt))                            
                    };                                                
                
                // Beitragssumme is printed with two decimals; Tarifstufe is printed with its
                // default ToString.
                BT004_a9VariablenListe.Add(new BT_DruckVarWert("Wert", BasisProdukt.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme).ToString("N2")));
                BT004_a9VariablenListe.Add(new BT_DruckVarWert("Proz", BasisProdukt.Tarifstufe.ToString()));

                var BT004_a9Va = BT004_a9VariablenListe;

                // Unlike the table blocks, a text group gets a visible table-of-contents entry.
                // The same object is stored on the group and added to m_inhaltsverzeichnis, so
                // both lists stay in the same order.
                BausteinGruppe.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Tod", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(BausteinGruppe.Inhaltsverzeichnis);

                BausteinGruppe.VariablenListe = BT004_a9Va;
                m_variantenListe.Add(BausteinGruppe);
                BausteinGruppe = null;
            }
            else
            {
                // Every group chosen in the switch shares this list. BT004_Z12, BT004_Z5 and
                // BT004_Z10 are appended to it depending on the branch taken.
                BT004_a7VariablenListe =
                        new List<BT_DruckVarWert>
                        { 
                            new BT_DruckVarWert("BT000_Z7", PlusText(BasisProdukt))
                        };

                switch (wahrscheinlichkeit)
                {
                    // Case 5 picks a group only for VWL products. Otherwise BausteinGruppe stays
                    // null, no text group is added, and only the table part below runs.
                    case 5:
                        if (BasisProdukt.IstVWL())
                        {
                            BausteinGruppe = new BT_DruckInfoGruppen("8_B2a.7")
                            { VariantenNrInReport = 2015, BausteinAufNeuerSeite = true };
                        }
                        break;
                    case 6:
                        BausteinGruppe = new BT_DruckInfoGruppen("4_B2a.3")
                        { VariantenNrInReport = 732, BausteinAufNeuerSeite = true };
                        break;
                    default:
                        // Non-fund tariff 11 and any tariff 12 arrive here, since fund-linked
                        // tariff 11 was handled above.
                        if (tarif == 11 || tarif == 12)
                        {
                            // No active dynamics means the Dynamik list is null or empty, or its
                            // first entry has Hochrechnung false; entries after the first are not
                            // checked. With Beitragsverrechnung_08 this selects 4_B2a.11,
                            // otherwise 4_B2a.6. The same test decides the early return in the
                            // BT_TodesfallAbsicherung table branch, so both must change together.
                            if (BasisProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08
                                 && (BasisProdukt.Dynamik == null || BasisProdukt.Dynamik.Count == 0
                                     || (BasisProdukt.Dynamik.Count > 0 && BasisProdukt.Dynamik.FirstOrDefault().Hochrechnung == false))
                                )
                            {
                                BausteinGruppe = new BT_DruckInfoGruppen("4_B2a.11")
                                { VariantenNrInReport = 765, BausteinAufNeuerSeite = true };
                                // Tariff 12 fills BT004_Z12 with the reference to the VVG consumer
                                // information. Tariff 11 leaves it empty and attaches BlockUnten
                                // with AddDeleteZeile(2, 1) instead.
                                if (tarif == 12)
                                {
                                    BT004_a7VariablenListe.Add(new BT_DruckVarWert("BT004_Z12", "Den Verlauf der garantierten Todesfallleistungen finden Sie in den \"Verbraucherinformationen nach VVG\"."));
                                }
                                else
                                {
                                    BT004_a7VariablenListe.Add(new BT_DruckVarWert("BT004_Z12", ""));
                                    var BlockUnten = new BT_DruckInfoErweitert("BlockUnten")
                                    { ZusatzInfo = BT_BausteinZusatzInfo.bestimmt };
                                    BlockUnten.AddDeleteZeile(2, 1);
                                    BausteinGruppe.AddGruppeelemente(BlockUnten);
                                }
                            }
                            else
                            {
                                // This group takes ZusatzInfo bestimmt directly and carries no
                                // BT004_Z12 value.
                                BausteinGruppe = new BT_DruckInfoGruppen("4_B2a.6")
                                { VariantenNrInReport = 735, BausteinAufNeuerSeite = true, ZusatzInfo = BT_BausteinZusatzInfo.bestimmt };
                            }
                            // BT004_Z5 is set for both 4_B2a.11 and 4_B2a.6, and is empty unless
                            // MajaJN is true.
                            if (MajaJN)
                             BT004_a7VariablenListe.Add(new BT_DruckVarWert("BT004_Z5", "eines Versorgers"));
                            else
                             BT004_a7VariablenListe.Add(new BT_DruckVarWert("BT004_Z5", ""));
                        }
                        else
                        {
                            // All remaining tariff endings fall back to 4_B2a.2.
                            BausteinGruppe = new BT_DruckInfoGruppen("4_B2a.2")
                            { VariantenNrInReport = 731, BausteinAufNeuerSeite = true };
                        }
                        break;
                }

                // The finishing steps apply to any group the switch chose: the blank-PlusText
                // deletion element, the BT004_Z10 text, the visible ToC entry and the append to
                // m_variantenListe.
                if (BausteinGruppe != null)
                {
                    if (string.IsNullOrWhiteSpace(PlusText(BasisProdukt)) )
                    {
                        var BlockUnten = new BT_DruckInfoErweitert("BlockUeb")
                        { ZusatzInfo = BT_BausteinZusatzInfo.bestimmt };
                        BlockUnten.AddDeleteZeile(1, 1);
                        BausteinGruppe.AddGruppeelemente(BlockUnten);

                    }
                    // BT004_Z10 ends the benefit sentence. For an Unterstuetzungskasse it adds the
                    // condition on surviving dependants permitted for tax purposes.
                    if (_prod.IstUnterstuetzungskasse() )
                    {
                        BT004_a7VariablenListe.Add(new BT_DruckVarWert("BT004_Z10", "gezahlt, sofern die versicherte Person steuerlich zulässige Hinterbliebene (siehe Erläuterungen und Hinweise zum Angebot) hinterlässt."));
                    }
                    else
                    {
                        BT004_a7VariablenListe.Add(new BT_DruckVarWert("BT004_Z10", "gezahlt."));
                    }
                    BausteinGruppe.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Tod", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(BausteinGruppe.Inhaltsverzeichnis);

                    BausteinGruppe.VariablenListe = BT004_a7VariablenListe;

                    m_variantenListe.Add(BausteinGruppe);
                }
            }
            //*************************Tabelle 

            int startLebenserwartung = VerlaufswerteTodesfall(_prod);
            // Row count for the table is the value from VerlaufswerteTodesfall minus the
            // Abrufphase years, with null counted as 0. Example: 30 and 5 give 25.
            int countLebenserwartung = startLebenserwartung - (BasisProdukt.GetAbrufphaseJahre() ?? 0); //Alle Jahre reichen aus
            // Fund-linked lifelong tariffs count from DauerInJahren instead, with 0 when it is
            // null.
            if (BasisProdukt.IstFondsgebunden() && BasisProdukt.IstLebenslangerTarif())
            {
                int startLebenserwartungFondsgebunden = BasisProdukt.DauerInJahren() ?? 0;
                countLebenserwartung = startLebenserwartungFondsgebunden - (BasisProdukt.GetAbrufphaseJahre() ?? 0);

            }
            // Endings 22, 2 and 12 use half as many rows, rounded up: 25 gives (25 + 1) / 2 = 13,
            // and 24 gives 12.
            if (tarif == 22 || tarif == 2 || tarif == 12)
            {//Halbjahrestabelle
                countLebenserwartung = (countLebenserwartung + 1) / 2;
            }

            // Fund-linked products get a four-scenario table and then return, so they never reach
            // the branches below and never call AnhaengenBausteinBT000_Y2.
            if (BasisProdukt.IstFondsgebunden())
            {
                BT_DruckInfo BausteinD = new BT_DruckInfo("4_B2b.1a")
                { VariantenNrInReport = 740 };
                // The header variables hold the fund percentage for each scenario, including
                // lebenserwartung.
                List<BT_DruckVarWert> BT004_B2b_1aVariablenListe =
                new List<BT_DruckVarWert> { 
                    new BT_DruckVarWert("Proz_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.pessimistisch_21)),
                    new BT_DruckVarWert("Proz_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Mittel)),
                    new BT_DruckVarWert("Proz_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.optimistisch_23)),
                    new BT_DruckVarWert("Proz_Z4", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.lebenserwartung))
                    };
                BausteinD.VariablenListe = BT004_B2b_1aVariablenListe;
                // Table blocks get hidden ToC entries. The assignment inside Add stores the same
                // entry object on the block and in the list.
                m_inhaltsverzeichnis.Add(BausteinD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(BausteinD);

                // Keeps the header block before BausteinD is reused for the row block; it is
                // linked back through TabellenKopf.
                BT_DruckInfo BausteinKF = BausteinD;
                BausteinD = new BT_DruckInfo("4_B2b.1b")
                { VariantenNrInReport = 741, Abstand = BT_BausteinAbstand.NullZeileGrossSchrift, ZusatzInfo = BT_BausteinZusatzInfo.NiemalsTrennen, VariablenListe = new List<BT_DruckVarWert>() };
                //Einfügetabelle aufbauen
                List<BT_DruckVarWert> BT004_B2b_1bVariablenListe = BT004_B2b_1aVariablenListe;
                // When Beginn_DateTime is null each row gets its own list without date and values.
                for (int Zeile = 1; Zeile < countLebenserwartung; Zeile++)
                {
                    // Zeile runs from 1 to countLebenserwartung - 1, so a count of 13 gives rows
                    // Zeile1 to Zeile12, and a count of 1 or less gives an empty row block. Each
                    // row starts from a new list, so no row shares or alters the header's list.
                    BT004_B2b_1bVariablenListe = new List<BT_DruckVarWert>();
                    if (BasisProdukt.Beginn_DateTime != null)
                    {
                        // Datum is looked up by the total death benefit in the pessimistic
                        // scenario. TodGar and the four WertGes values come from the guaranteed
                        // and per-scenario helpers for the same row index.
                        BT004_B2b_1bVariablenListe =
                            new List<BT_DruckVarWert>() { 
                            new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, Zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.pessimistisch_21)),
                            new BT_DruckVarWert("TodGar", GarantierteTodLeistung(_prod, Zeile)),
                            new BT_DruckVarWert("WertGes_Z1", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.pessimistisch_21, Zeile)),
                            new BT_DruckVarWert("WertGes_Z2", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.Mittel, Zeile)),
                            new BT_DruckVarWert("WertGes_Z3", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.optimistisch_23, Zeile)),
                            new BT_DruckVarWert("WertGes_Z4", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.lebenserwartung, Zeile))
                        };
                    }
                    // Each row is stored as one variable named Zeile plus its index, whose value
                    // is the nested row list.
                    BausteinD.VariablenListe.Add(new BT_DruckVarWert("Zeile" + Zeile, BT004_B2b_1bVariablenListe));
                }
                BausteinD.TabellenKopf = BausteinKF;
                m_inhaltsverzeichnis.Add(BausteinD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(BausteinD);

                return;
            }
            else if (BasisProdukt is BT_TodesfallAbsicherung)
            {
                // For BT_TodesfallAbsicherung with tariff 11 or 12, the same test that chose
                // 4_B2a.11 ends the call without any table.
                if (tarif == 11 || tarif == 12)
                {
                    if (BasisProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08
                        && (BasisProdukt.Dynamik == null || BasisProdukt.Dynamik.Count == 0
                            || (BasisProdukt.Dynamik.Count > 0 && BasisProdukt.Dynamik.FirstOrDefault().Hochrechnung == false)))
                    {
                        return;
                    }
                }
                BT_DruckInfo BausteinD;
                // The a, b and c blocks are each chosen by the same three-way test: invest bonus
                // first, then Beitragsverrechnung_08, else the default. This keeps header, rows
                // and footer in one family: 9, 10 or 8.
                if (BasisProdukt.HatInvestBonus())
                {
                    BausteinD = new BT_DruckInfo("4_B2b.9a")
                    { VariantenNrInReport = 755 };
                }
                else if (BasisProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    BausteinD = new BT_DruckInfo("4_B2b.10a")
                    { VariantenNrInReport = 758 };
                }
                else
                {
                    BausteinD = new BT_DruckInfo("4_B2b.8a")
                    { VariantenNrInReport = 752 };
                }
                m_inhaltsverzeichnis.Add(BausteinD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(BausteinD);
                BT_DruckInfo BausteinKF = BausteinD;

                if (BasisProdukt.HatInvestBonus())
                {
                    BausteinD = new BT_DruckInfo("4_B2b.9b")
                    { VariantenNrInReport = 756 };
                }
                else if (BasisProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    BausteinD = new BT_DruckInfo("4_B2b.10b")
                    { VariantenNrInReport = 759 };
                }
                else
                {
                    BausteinD = new BT_DruckInfo("4_B2b.8b")
                    { VariantenNrInReport = 753 };
                }
                // Spacing and NiemalsTrennen are set after the three-way choice, so all three
                // row-block variants get them.
                BausteinD.Abstand = BT_BausteinAbstand.NullZeileGrossSchrift;
                BausteinD.ZusatzInfo = BT_BausteinZusatzInfo.NiemalsTrennen;
                BausteinD.VariablenListe = new List<BT_DruckVarWert>();
                //Einfügetabelle aufbauen
                List<BT_DruckVarWert> BT004_B2b_8bVariablenListe = BT004_a7VariablenListe;
                // When Beginn_DateTime is null each row gets its own list without date and values.
                for (int Zeile = 1; Zeile < countLebenserwartung; Zeile++)
                {
                    // Rows here find Datum by the guaranteed death benefit, with no scenario
                    // given.
                    BT004_B2b_8bVariablenListe = new List<BT_DruckVarWert>();
                    if (BasisProdukt.Beginn_DateTime != null)
                    {
                        BT004_B2b_8bVariablenListe =
                            new List<BT_DruckVarWert>() { 
                            new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, Zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11, null)),
                            new BT_DruckVarWert("TodGar", GarantierteTodLeistung(_prod, Zeile))
                        };
                    }
                    // TodGes_Z1, the middle scenario, is added unless surplus is used for
                    // Beitragsverrechnung_08. It is added even when Beginn_DateTime is null, so
                    // such rows hold only this value.
                    if (BasisProdukt.UeberschussverwendungVorLeistung != BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                    {
                        BT004_B2b_8bVariablenListe.Add(new BT_DruckVarWert("TodGes_Z1", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.Mittel, Zeile)));
                    }
                    BausteinD.VariablenListe.Add(new BT_DruckVarWert("Zeile" + Zeile, BT004_B2b_8bVariablenListe));
                }
                // The header link is set only on the row block; the footer below has no
                // TabellenKopf.
                BausteinD.TabellenKopf = BausteinKF;
                m_inhaltsverzeichnis.Add(BausteinD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(BausteinD);

                if (BasisProdukt.HatInvestBonus())
                {
                    BausteinD = new BT_DruckInfo("4_B2b.9c")
                    { VariantenNrInReport = 757 };
                }
                else if (BasisProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    BausteinD = new BT_DruckInfo("4_B2b.10c")
                    { VariantenNrInReport = 760 };
                }
                else
                {
                    BausteinD = new BT_DruckInfo("4_B2b.8c")
                    { VariantenNrInReport = 754 };
                }

                // The footer carries Ueberschuesse.Beginn, the middle-scenario fund percentage for
                // _hvProd and the BT000_Z70 text.
                List<BT_DruckVarWert> BT004_B2b_8cVariablenListe =
                new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("Stand", Ueberschuesse.Beginn),
                    new BT_DruckVarWert("Proz2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.Mittel)),
                    new BT_DruckVarWert("BT000_Z70", LiefereTextBT000_Z70(_prod))
                 };
                BausteinD.VariablenListe = BT004_B2b_8cVariablenListe;
                m_inhaltsverzeichnis.Add(BausteinD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(BausteinD);

                // This branch returns without calling AnhaengenBausteinBT000_Y2.
                return;
            }
            else if (tarif != 7)
            {
                // Remaining products reach here unless the tariff ending is 7, in which case no
                // table is added; a null tariff ending passes the test. With invest bonus, the
                // table adds fund percentages to the three Gesamtzinssatz scenarios.
                if (BasisProdukt.HatInvestBonus())
                {
                    BT_DruckInfo BausteinD = new BT_DruckInfo("4_B2b.2a")
                    { VariantenNrInReport = 742 };
                    // The header covers the pessimistic, middle and optimistic scenarios only;
                    // unlike the fund-linked table, there is no lebenserwartung value.
                    List<BT_DruckVarWert> BT004_B2b_2aVariablenListe =
                        new List<BT_DruckVarWert>() { 
                            new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.pessimistisch_21)),
                            new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Mittel)),
                            new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.optimistisch_23)),
                            new BT_DruckVarWert("FondsZins_Z1", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.pessimistisch_21)),
                            new BT_DruckVarWert("FondsZins_Z2", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.Mittel)),
                            new BT_DruckVarWert("FondsZins_Z3", ProzentsatzFondsanteile(_prod, BT_ST_Szenario.optimistisch_23))
                       };
                    BausteinD.VariablenListe = BT004_B2b_2aVariablenListe;
                    m_inhaltsverzeichnis.Add(BausteinD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(BausteinD);

                    BT_DruckInfo BausteinKF = BausteinD;
                    BausteinD = new BT_DruckInfo("4_B2b.2b")
                    { VariantenNrInReport = 743, Abstand = BT_BausteinAbstand.NullZeileGrossSchrift, ZusatzInfo = BT_BausteinZusatzInfo.NiemalsTrennen, VariablenListe = new List<BT_DruckVarWert>() };



                    //Einfügetabelle aufbauen
                    List<BT_DruckVarWert> BT004_B2b_2bVariablenListe = BT004_B2b_2aVariablenListe;
                    // When Beginn_DateTime is null each row gets its own list without date and
                    // values.
                    for (int Zeile = 1; Zeile < countLebenserwartung; Zeile++)
                    {
                        // Rows carry three scenario totals beside the guaranteed benefit, with
                        // Datum from the pessimistic total.
                        BT004_B2b_2bVariablenListe = new List<BT_DruckVarWert>();
                        if (BasisProdukt.Beginn_DateTime != null)
                        {
                            BT004_B2b_2bVariablenListe =
                                new List<BT_DruckVarWert>() { 
                                    new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, Zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.pessimistisch_21)),
                                    new BT_DruckVarWert("TodGar", GarantierteTodLeistung(_prod, Zeile)),
                                    new BT_DruckVarWert("TodGes_Z1", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.pessimistisch_21, Zeile)),
                                    new BT_DruckVarWert("TodGes_Z2", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.Mittel, Zeile)),
                                    new BT_DruckVarWert("TodGes_Z3", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.optimistisch_23, Zeile))
                             };
                        }
                        BausteinD.VariablenListe.Add(new BT_DruckVarWert("Zeile" + Zeile, BT004_B2b_2bVariablenListe));
                    }
                    BausteinD.TabellenKopf = BausteinKF;
                    m_inhaltsverzeichnis.Add(BausteinD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(BausteinD);
                    // The Y2 block is appended after the table. m_inhaltsverzeichnis is passed by
                    // ref, so the callee can replace the list this class uses.
                    AnhaengenBausteinBT000_Y2(_prod, ref m_inhaltsverzeichnis);
                    return;
                }
                else
                {
                    // Without invest bonus, the 3a/3b pair is used: the same rows as 2b, with a
                    // header that has no fund percentages.
                    BT_DruckInfo BausteinD = new BT_DruckInfo("4_B2b.3a")
                    { VariantenNrInReport = 744 };
                    List<BT_DruckVarWert> BT004_B2b_3aVariablenListe =
                        new List<BT_DruckVarWert>() { 
                        new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.pessimistisch_21)),
                        new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.Mittel)),
                        new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.optimistisch_23))
                   };
                    BausteinD.VariablenListe = BT004_B2b_3aVariablenListe;
                    m_inhaltsverzeichnis.Add(BausteinD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(BausteinD);

                    BT_DruckInfo BausteinKF = BausteinD;
                    BausteinD = new BT_DruckInfo("4_B2b.3b")
                    { VariantenNrInReport = 745, Abstand = BT_BausteinAbstand.NullZeileGrossSchrift, ZusatzInfo = BT_BausteinZusatzInfo.NiemalsTrennen, VariablenListe = new List<BT_DruckVarWert>() };

                    //Einfügetabelle aufbauen
                    List<BT_DruckVarWert> BT004_B2b_3bVariablenListe = BT004_B2b_3aVariablenListe;
                    // When Beginn_DateTime is null each row gets its own list without date and
                    // values.
                    for (int Zeile = 1; Zeile < countLebenserwartung; Zeile++)
                    {
                        BT004_B2b_3bVariablenListe = new List<BT_DruckVarWert>();
                        if (BasisProdukt.Beginn_DateTime != null)
                        {
                            BT004_B2b_3bVariablenListe =
                                new List<BT_DruckVarWert>() { 
                                    new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, Zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.pessimistisch_21)),
                                    new BT_DruckVarWert("TodGar", GarantierteTodLeistung(_prod, Zeile)),
                                    new BT_DruckVarWert("TodGes_Z1", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.pessimistisch_21, Zeile)),
                                    new BT_DruckVarWert("TodGes_Z2", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.Mittel, Zeile)),
                                    new BT_DruckVarWert("TodGes_Z3", GesamteTodLeistungVorher(_prod, BT_ST_Szenario.optimistisch_23, Zeile))
                                };
                        }
                        BausteinD.VariablenListe.Add(new BT_DruckVarWert("Zeile" + Zeile, BT004_B2b_3bVariablenListe));
                    }
                    BausteinD.TabellenKopf = BausteinKF;
                    m_inhaltsverzeichnis.Add(BausteinD.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(BausteinD);
                    // Same trailing Y2 call as in the invest bonus case; the method then ends
                    // without an explicit return.
                    AnhaengenBausteinBT000_Y2(_prod, ref m_inhaltsverzeichnis);
                }
            }
        }

        #endregion B2a - Leistungen im Todesfall

        #endregion B2 - Leistungen

        #endregion B - Losgelöste Berechnungen
    }
}
