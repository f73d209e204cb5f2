/*
 * Builds the print blocks for the value tables of a pension illustration and appends them,
 * together with matching contents entries, to the shared lists m_variantenListe and
 * m_inhaltsverzeichnis. Sections are added in a fixed order: pension after start or the
 * HatPflegeoption variant, earlier start, developer-only call-off tables, then "Leistungen bei
 * Tod", "Leistungen bei Rückkauf", "Leistungen bei Beitragsfreistellung" and "Guthaben bei
 * Anbieterwechsel". Product flags such as IstFondsgebunden, IstKonventionell, HatInvestBonus and
 * the bonus-type checks pick which variant of each section is emitted. Most sections have the same
 * three parts: an intro block with a visible contents entry, a header block with scenario rates,
 * and a table block of "Zeile" rows that points back to the header through TabellenKopf. Values
 * come from helpers that read _hvProd and _elProdHv, after the surplus data has been reset at the
 * start; the method ends with AnhaengenBausteinB1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        // B1
        private void verlaufsWerteSeiteZulagenRente()
        {
            // These two calls run before anything else in the method. Every helper below that
            // reads _hvProd therefore sees the product after ResetUeberschuesse and
            // ResetUeberschuesseZuzahlung. Moving them lower would let the first sections read the
            // product before the reset.
            ResetUeberschuesse(_hvProd);
            ResetUeberschuesseZuzahlung(_hvProd);
            // One loop counter is shared by every table loop in the method. Each loop sets it
            // again at its start, so no value carries from one section into the next. It also
            // supplies the row key suffix in "Zeile" + i.
            int i;
            StringBuilder ansammlungszins = new StringBuilder();
            StringBuilder ansammlungszinsTeildyn;
            bool investorientierteRente;
            // druckInfo holds the current intro block. kopf holds the block being built, first the
            // header and then the table. druckInfoKopf keeps the header so that the following
            // table block can point to it through TabellenKopf after kopf has been reused.
            BT_DruckInfo druckInfo, kopf, druckInfoKopf;
            List<BT_DruckVarWert> varWerte;
            // Pruefe, ob der Ansammlungszins gegeben ist.
            if (Ansammlungszins(false) != null)
                if (Ansammlungszins(false) != null)
                    ansammlungszins.Append(Ansammlungszins(false).Value.ToString("N2"));
                else ansammlungszins.Append("<nicht gegeben>");
            else ansammlungszins.Append("<nicht gegeben>");
            // Pruefung des optionalen Ansammlungszinses
            ansammlungszinsTeildyn = new StringBuilder();
            // The optional rate is formatted with N2 under the current culture, so 1.5 becomes
            // 1.50 or 1,50. When AnsammlungszinsTeildyn(false) returns null, the builder holds the
            // placeholder text instead. The places that use it append " %", so a missing rate
            // prints as the placeholder followed by the percent sign.
            if (AnsammlungszinsTeildyn(false) != null)
                if (AnsammlungszinsTeildyn(false) != null)
                    ansammlungszinsTeildyn.Append(AnsammlungszinsTeildyn(false).Value.ToString("N2"));
                else ansammlungszinsTeildyn.Append("<nicht gegeben>");
            else ansammlungszinsTeildyn.Append("<nicht gegeben>");
            // The flag starts as false and becomes true when any one of the five checks below
            // holds. It is read only to decide whether the blocks 1_B2a.1, 1_B4a.1 and 1_B6a.1 are
            // appended.
            investorientierteRente = false;
            // All checks take insuredPerson except HatSchuelerBU, which takes PersonenListe.
            // Because || short-circuits, the checks after the first true result are not evaluated.
            if (_hvProd.HatBuz(insuredPerson) || _hvProd.HatBuzC(insuredPerson) || _hvProd.HatSchuelerBU(PersonenListe) || 
                _hvProd.HatEuz(insuredPerson) || _hvProd.HatBaz(insuredPerson))
            {
                investorientierteRente = true;
            }
            // jahreBisRente is assigned and read only inside the branch without HatPflegeoption.
            // dauerJahre is assigned and read only inside the HatPflegeoption branch. C# definite
            // assignment accepts this because each variable is read only after its assignment in
            // the same branch.
            int jahreBisRente, dauerJahre;
            // Sections 1_B1.1 to 1_B1.7 are produced only for products without HatPflegeoption.
            // The HatPflegeoption case gets section 1_B9 further down. The two conditions are
            // complementary, so a product takes one of the two paths.
            if (!_elProdHv.HatPflegeoption())
            {
                // This is the number of years up to pension start: total duration minus the
                // call-off phase, with each treated as 0 when null. With DauerInJahren 35 and
                // GetAbrufphaseJahre 5 it gives 30; with both null it gives 0. The value goes to
                // GesamteKapitalabfindungOhneBwr in every 1_B1 header block.
                jahreBisRente = (_elProdHv.DauerInJahren() ?? 0) - (_elProdHv.GetAbrufphaseJahre() ?? 0);
                // Variant 1_B1.1 applies to fund-linked products with
                // IstInvestmentorientierteRente_R. Its header and table use
                // ProzentsatzInvestmentorientierteRente rates instead of the GesamtzinssatzNachRB
                // rates of the other 1_B1 variants. Its rows have no guaranteed-pension column.
                if (_elProdHv.IstFondsgebunden() && _elProdHv.IstInvestmentorientierteRente_R())
                {
                    // This is the intro block of the section. Of the section's blocks, only this
                    // one is flagged with BausteinAufNeuerSeite and carries a visible contents
                    // entry.
                    druckInfo = new BT_DruckInfo("1_B1.1a");
                    // The report numbers of this variant run from 100 to 103 across its four
                    // blocks. Each later variant continues with its own consecutive range.
                    druckInfo.VariantenNrInReport = 100;
                    druckInfo.BausteinAufNeuerSeite = true;
                    // The intro holds the PlusText, the three scenario rates, Glaettungsfaktor
                    // formatted with N2, and the Wertsteigerung value formatted with N1 plus " %",
                    // so 4.27 becomes 4.3 %. When BT_WertsteigerungInfo.Wertsteigerung returns
                    // null, BT001B1.1a_Z4 holds "<nicht vorhanden>", so the variable is always
                    // filled.
                    varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)),
                            new BT_DruckVarWert("BT001B1.1a_Z1", ProzentsatzInvestmentorientierteRente(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B1.1a_Z2", ProzentsatzInvestmentorientierteRente(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B1.1a_Z3", ProzentsatzInvestmentorientierteRente(_hvProd, BT_ST_Szenario.UngünstigesSzenario)),
                            new BT_DruckVarWert("Glaettungsfaktor", 
                            _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Glaettungsfaktor).ToString("N2")),
                            (BT_WertsteigerungInfo.Wertsteigerung(_elProdHv) == null) ? 
                            new BT_DruckVarWert("BT001B1.1a_Z4", "<nicht vorhanden>") : new BT_DruckVarWert("BT001B1.1a_Z4",
                            BT_WertsteigerungInfo.Wertsteigerung(_elProdHv).Value.ToString("N1") + " %")
                        };
                    // The visible contents entry holds the section title. The same object is
                    // stored on the block and added to m_inhaltsverzeichnis, so both refer to one
                    // entry.
                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                    druckInfo.VariablenListe = varWerte;
                    // m_variantenListe is appended to in sequence, so the order of the Add calls
                    // in this method is the order of the blocks in the list. The header and table
                    // below must therefore come after this intro.
                    m_variantenListe.Add(druckInfo);

                    // Header 1_B1.1b takes BT001B1.1b_Z1 from TagMonatRenteRenteImRentenbezug at
                    // index 0. GesWert comes from GesamteKapitalabfindungOhneBwr with the
                    // GetSzenario() scenario and jahreBisRente. Z5 to Z7 repeat the three scenario
                    // rates of the intro.
                    kopf = new BT_DruckInfo("1_B1.1b");
                    kopf.VariantenNrInReport = 101;
                    varWerte = new List<BT_DruckVarWert>() 
                        { 
                            new BT_DruckVarWert("BT001B1.1b_Z1", TagMonatRenteRenteImRentenbezug(_hvProd, 0)),
                            new BT_DruckVarWert("GesWert", GesamteKapitalabfindungOhneBwr(_hvProd, 
                            GetSzenario(), jahreBisRente)),
                            new BT_DruckVarWert("BT001B1.1b_Z5", ProzentsatzInvestmentorientierteRente(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B1.1b_Z6", ProzentsatzInvestmentorientierteRente(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B1.1b_Z7", ProzentsatzInvestmentorientierteRente(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                        };
                    kopf.VariablenListe = varWerte;
                    // Every block that is not an intro still gets a contents entry, with
                    // EintragAnzeigen false. The assignment inside Add stores the new entry on the
                    // block and adds that same object to the list in one step.
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(kopf);

                    // The header is kept in druckInfoKopf before kopf is reused for the table
                    // block. Without this, the TabellenKopf link below would have no header to
                    // point to.
                    druckInfoKopf = kopf;

                    // This is the table block. Abstand and ZusatzInfo are set the same way as on
                    // the other table blocks in the method.
                    kopf = new BT_DruckInfo("1_B1.1c");
                    kopf.VariantenNrInReport = 102;
                    kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                    kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                    // VariablenListe starts empty because the loop adds one entry per row.
                    kopf.VariablenListe = new List<BT_DruckVarWert>();

                    // There is one row per value counted by VerlaufswerteNachRB, with i starting
                    // at 0. The bound is evaluated again on every pass. A count of 0 leaves the
                    // table without rows, but the block is still linked and appended.
                    for (i = 0; i < VerlaufswerteNachRB(_hvProd, insuredPerson); i++)
                    {
                        // Each row holds the date from DatumRenteImRentenbezug and the total
                        // pension for NeutralePrognose, GuenstigePrognose and UngünstigesSzenario.
                        // All four use the same index i, so the columns refer to one point in
                        // time.
                        varWerte = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("BT001B1.1c_Z1", DatumRenteImRentenbezug(_hvProd, i, insuredPerson)),
                                new BT_DruckVarWert("BT001B1.1c_Z2", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                                new BT_DruckVarWert("BT001B1.1c_Z3", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                                new BT_DruckVarWert("BT001B1.1c_Z4", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                            };
                        // A row is stored as a single variable whose value is the nested list,
                        // keyed "Zeile" plus the index. With four rows the keys are Zeile0 to
                        // Zeile3.
                        kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                    }
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    // This ties the table to the header that was appended just before it. The
                    // header object is the one saved in druckInfoKopf.
                    kopf.TabellenKopf = druckInfoKopf;
                    m_variantenListe.Add(kopf);

                    // Closing block 1_B1.1d carries only the Rentengarantiefaktor.
                    druckInfo = new BT_DruckInfo("1_B1.1d");
                    druckInfo.VariantenNrInReport = 103;
                    varWerte = new List<BT_DruckVarWert>();
                    // N6 prints six decimals, so 0.0351 appears as 0.035100, or with a decimal
                    // comma under a German culture.
                    varWerte.Add(new BT_DruckVarWert("BT001B1.1d_Z1", 
                        _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Rentengarantiefaktor).ToString("N6")));
                    druckInfo.VariablenListe = varWerte;
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(druckInfo);
                }

                // Inhaltsverzeichnis 1_B1.2a - c
                if (_elProdHv.IstKonventionell() && _elProdHv.IstTeildynamischeBonusrente_I() && !_elProdHv.HatInvestBonus())
                {
                    // Variant 1_B1.2 needs IstKonventionell, IstTeildynamischeBonusrente_I and no
                    // HatInvestBonus. The variants 1_B1.2 to 1_B1.7 are separate if statements
                    // rather than an else chain. The method itself therefore does not stop two of
                    // them from being emitted; that depends only on the product flags.
                    druckInfo = new BT_DruckInfo("1_B1.2a");
                    druckInfo.VariantenNrInReport = 104;
                    druckInfo.BausteinAufNeuerSeite = true;
                    varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)),
                            new BT_DruckVarWert("BT001B1.2a_Z1", ansammlungszinsTeildyn + " %")
                        };
                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                    druckInfo.VariablenListe = varWerte;
                    m_variantenListe.Add(druckInfo);


                    // Unlike 1_B1.1b, this header takes its three rate columns from
                    // GesamtzinssatzNachRB for NeutralePrognose, GuenstigePrognose and
                    // UngünstigesSzenario.
                    kopf = new BT_DruckInfo("1_B1.2b");
                    kopf.VariantenNrInReport = 105;
                    varWerte = new List<BT_DruckVarWert>()
                        { 
                            new BT_DruckVarWert("BT001B1.2b_Z1", TagMonatRenteRenteImRentenbezug(_hvProd, 0)),
                            new BT_DruckVarWert("GesWert", GesamteKapitalabfindungOhneBwr(_hvProd, 
                            GetSzenario(), jahreBisRente)),
                            new BT_DruckVarWert("BT001B1.2b_Z5", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B1.2b_Z6", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B1.2b_Z7", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                        };
                    kopf.VariablenListe = varWerte;
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(kopf);

                    druckInfoKopf = kopf;

                    kopf = new BT_DruckInfo("1_B1.2c");
                    kopf.VariantenNrInReport = 106;
                    kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                    kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                    kopf.VariablenListe = new List<BT_DruckVarWert>();

                    // The row count comes from the same source as in 1_B1.1c. Each row here has
                    // five values, because the guaranteed pension from
                    // GarantierteRenteImRentenbezug comes before the three scenario totals.
                    for (i = 0; i < VerlaufswerteNachRB(_hvProd, insuredPerson); i++)
                    {
                        varWerte = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("BT001B1.2c_Z1", DatumRenteImRentenbezug(_hvProd, i, insuredPerson)),
                                new BT_DruckVarWert("BT001B1.2c_Z2", GarantierteRenteImRentenbezug(_hvProd, i)),
                                new BT_DruckVarWert("BT001B1.2c_Z3", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                                new BT_DruckVarWert("BT001B1.2c_Z4", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                                new BT_DruckVarWert("BT001B1.2c_Z5", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                            };
                        kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                    }
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    kopf.TabellenKopf = druckInfoKopf;
                    m_variantenListe.Add(kopf);

                    // AnhaengenBausteinBT000_Y2b receives the contents list by ref, so it may add
                    // entries or replace the field's list reference itself. It runs after the
                    // table, so anything it appends follows this section.
                    AnhaengenBausteinBT000_Y2b(_hvProd, ref m_inhaltsverzeichnis);
                }

                // Inhaltsverzeichnis 1_B1.3a - c
                if (_elProdHv.IstKonventionell() && _elProdHv.IstTeildynamischeBonusrente_I() && _elProdHv.HatInvestBonus())
                {
                    // Variant 1_B1.3 differs from 1_B1.2 in three ways: it requires
                    // HatInvestBonus, its report numbers are 107 to 109, and its header rate keys
                    // are Z8 to Z10.
                    druckInfo = new BT_DruckInfo("1_B1.3a");
                    druckInfo.VariantenNrInReport = 107;
                    druckInfo.BausteinAufNeuerSeite = true;
                    varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)),
                            new BT_DruckVarWert("BT001B1.3a_Z1", ansammlungszinsTeildyn + " %")
                        };
                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                    druckInfo.VariablenListe = varWerte;
                    m_variantenListe.Add(druckInfo);

                    // The rate keys here are BT001B1.3b_Z8 to Z10, not Z5 to Z7 as in 1_B1.2b.
                    // Renaming them changes which template variables are filled.
                    kopf = new BT_DruckInfo("1_B1.3b");
                    kopf.VariantenNrInReport = 108;
                    varWerte = new List<BT_DruckVarWert>()
                        { 
                            new BT_DruckVarWert("BT001B1.3b_Z1", TagMonatRenteRenteImRentenbezug(_hvProd, 0)),
                            new BT_DruckVarWert("GesWert", GesamteKapitalabfindungOhneBwr(_hvProd, 
                            GetSzenario(), jahreBisRente)),
                            new BT_DruckVarWert("BT001B1.3b_Z8", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B1.3b_Z9", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B1.3b_Z10", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                        };
                    kopf.VariablenListe = varWerte;
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(kopf);

                    druckInfoKopf = kopf;

                    kopf = new BT_DruckInfo("1_B1.3c");
                    kopf.VariantenNrInReport = 109;
                    kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                    kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                    kopf.VariablenListe = new List<BT_DruckVarWert>();

                    for (i = 0; i < VerlaufswerteNachRB(_hvProd, insuredPerson); i++)
                    {
                        varWerte = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("BT001B1.3c_Z1", DatumRenteImRentenbezug(_hvProd, i, insuredPerson)),
                                new BT_DruckVarWert("BT001B1.3c_Z2", GarantierteRenteImRentenbezug(_hvProd, i)),
                                new BT_DruckVarWert("BT001B1.3c_Z3", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                                new BT_DruckVarWert("BT001B1.3c_Z4", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                                new BT_DruckVarWert("BT001B1.3c_Z5", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                            };
                        kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                    }
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    kopf.TabellenKopf = druckInfoKopf;
                    m_variantenListe.Add(kopf);

                    AnhaengenBausteinBT000_Y2b(_hvProd, ref m_inhaltsverzeichnis);
                }

                // Inhaltsverzeichnis 1_B1.4a - c
                if (_elProdHv.IstFondsgebunden() && _elProdHv.IstTeildynamischeBonusrente_I())
                {
                    // Variant 1_B1.4 needs only IstFondsgebunden and
                    // IstTeildynamischeBonusrente_I; HatInvestBonus is not checked. A fund-linked
                    // product for which both IstInvestmentorientierteRente_R and this flag return
                    // true would get both 1_B1.1 and 1_B1.4.
                    druckInfo = new BT_DruckInfo("1_B1.4a");
                    druckInfo.VariantenNrInReport = 110;
                    druckInfo.BausteinAufNeuerSeite = true;
                    varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)),
                            new BT_DruckVarWert("BT001B1.4a_Z1", ansammlungszinsTeildyn + " %")
                        };
                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                    druckInfo.VariablenListe = varWerte;
                    m_variantenListe.Add(druckInfo);

                    kopf = new BT_DruckInfo("1_B1.4b");
                    kopf.VariantenNrInReport = 111;
                    varWerte = new List<BT_DruckVarWert>()
                        { 
                            new BT_DruckVarWert("BT001B1.4b_Z1", TagMonatRenteRenteImRentenbezug(_hvProd, 0)),
                            new BT_DruckVarWert("GesWert", GesamteKapitalabfindungOhneBwr(_hvProd, 
                            GetSzenario(), jahreBisRente)),
                            new BT_DruckVarWert("BT001B1.4b_Z5", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B1.4b_Z6", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B1.4b_Z7", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                        };
                    kopf.VariablenListe = varWerte;
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(kopf);

                    druckInfoKopf = kopf;

                    kopf = new BT_DruckInfo("1_B1.4c");
                    kopf.VariantenNrInReport = 112;
                    kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                    kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                    kopf.VariablenListe = new List<BT_DruckVarWert>();

                    for (i = 0; i < VerlaufswerteNachRB(_hvProd, insuredPerson); i++)
                    {
                        varWerte = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("BT001B1.4c_Z1", DatumRenteImRentenbezug(_hvProd, i, insuredPerson)),
                                new BT_DruckVarWert("BT001B1.4c_Z2", GarantierteRenteImRentenbezug(_hvProd, i)),
                                new BT_DruckVarWert("BT001B1.4c_Z3", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                                new BT_DruckVarWert("BT001B1.4c_Z4", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                                new BT_DruckVarWert("BT001B1.4c_Z5", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                            };
                        kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                    }
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    kopf.TabellenKopf = druckInfoKopf;
                    m_variantenListe.Add(kopf);

                    AnhaengenBausteinBT000_Y2b(_hvProd, ref m_inhaltsverzeichnis);
                }

                // Inhaltsverzeichnis 1_B1.5a - c
                if (_elProdHv.IstKonventionell() && _elProdHv.IstDynamischeUeberschussrente_H() && !_elProdHv.HatInvestBonus())
                {
                    // Variant 1_B1.5 needs IstDynamischeUeberschussrente_H, IstKonventionell and
                    // no HatInvestBonus. Its intro carries only the BT000_Z7 text and no rate;
                    // ansammlungszinsTeildyn is not used in this branch.
                    druckInfo = new BT_DruckInfo("1_B1.5a");
                    druckInfo.VariantenNrInReport = 113;
                    druckInfo.BausteinAufNeuerSeite = true;
                    varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv))
                        };
                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                    druckInfo.VariablenListe = varWerte;
                    m_variantenListe.Add(druckInfo);

                    kopf = new BT_DruckInfo("1_B1.5b");
                    kopf.VariantenNrInReport = 114;
                    varWerte = new List<BT_DruckVarWert>()
                        { 
                            new BT_DruckVarWert("BT001B1.5b_Z1", TagMonatRenteRenteImRentenbezug(_hvProd, 0)),
                            new BT_DruckVarWert("GesWert", GesamteKapitalabfindungOhneBwr(_hvProd, 
                            GetSzenario(), jahreBisRente)),
                            new BT_DruckVarWert("BT001B1.5b_Z5", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B1.5b_Z6", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B1.5b_Z7", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                        };
                    kopf.VariablenListe = varWerte;
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(kopf);

                    druckInfoKopf = kopf;

                    kopf = new BT_DruckInfo("1_B1.5c");
                    kopf.VariantenNrInReport = 115;
                    kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                    kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                    kopf.VariablenListe = new List<BT_DruckVarWert>();

                    for (i = 0; i < VerlaufswerteNachRB(_hvProd, insuredPerson); i++)
                    {
                        varWerte = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("BT001B1.5c_Z1", DatumRenteImRentenbezug(_hvProd, i, insuredPerson)),
                                new BT_DruckVarWert("BT001B1.5c_Z2", GarantierteRenteImRentenbezug(_hvProd, i)),
                                new BT_DruckVarWert("BT001B1.5c_Z3", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                                new BT_DruckVarWert("BT001B1.5c_Z4", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                                new BT_DruckVarWert("BT001B1.5c_Z5", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                            };
                        kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                    }
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    kopf.TabellenKopf = druckInfoKopf;
                    m_variantenListe.Add(kopf);

                    AnhaengenBausteinBT000_Y2b(_hvProd, ref m_inhaltsverzeichnis);
                }

                // Inhaltsverzeichnis 1_B1.6a - c
                if (_elProdHv.IstKonventionell() && _elProdHv.IstDynamischeUeberschussrente_H() && _elProdHv.HatInvestBonus())
                {
                    // Variant 1_B1.6 matches 1_B1.5 for products with HatInvestBonus. It uses
                    // report numbers 116 to 118 and header keys Z8 to Z10.
                    druckInfo = new BT_DruckInfo("1_B1.6a");
                    druckInfo.VariantenNrInReport = 116;
                    druckInfo.BausteinAufNeuerSeite = true;
                    varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv))
                        };
                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                    druckInfo.VariablenListe = varWerte;
                    m_variantenListe.Add(druckInfo);

                    kopf = new BT_DruckInfo("1_B1.6b");
                    kopf.VariantenNrInReport = 117;
                    varWerte = new List<BT_DruckVarWert>()
                        { 
                            new BT_DruckVarWert("BT001B1.6b_Z1", TagMonatRenteRenteImRentenbezug(_hvProd, 0)),
                            new BT_DruckVarWert("GesWert", GesamteKapitalabfindungOhneBwr(_hvProd, 
                            GetSzenario(), jahreBisRente)),
                            new BT_DruckVarWert("BT001B1.6b_Z8", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B1.6b_Z9", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B1.6b_Z10", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                        };
                    kopf.VariablenListe = varWerte;
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(kopf);

                    druckInfoKopf = kopf;

                    kopf = new BT_DruckInfo("1_B1.6c");
                    kopf.VariantenNrInReport = 118;
                    kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                    kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                    kopf.VariablenListe = new List<BT_DruckVarWert>();

                    for (i = 0; i < VerlaufswerteNachRB(_hvProd, insuredPerson); i++)
                    {
                        varWerte = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("BT001B1.6c_Z1", DatumRenteImRentenbezug(_hvProd, i, insuredPerson)),
                                new BT_DruckVarWert("BT001B1.6c_Z2", GarantierteRenteImRentenbezug(_hvProd, i)),
                                new BT_DruckVarWert("BT001B1.6c_Z3", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                                new BT_DruckVarWert("BT001B1.6c_Z4", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                                new BT_DruckVarWert("BT001B1.6c_Z5", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                            };
                        kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                    }
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    kopf.TabellenKopf = druckInfoKopf;
                    m_variantenListe.Add(kopf);

                    AnhaengenBausteinBT000_Y2b(_hvProd, ref m_inhaltsverzeichnis);
                }

                // Inhaltsverzeichnis 1_B1.7a - c
                if (_elProdHv.IstFondsgebunden() && _elProdHv.IstDynamischeUeberschussrente_H())
                {
                    // Variant 1_B1.7 covers fund-linked products with
                    // IstDynamischeUeberschussrente_H. Like 1_B1.4, it does not look at
                    // HatInvestBonus.
                    druckInfo = new BT_DruckInfo("1_B1.7a");
                    druckInfo.VariantenNrInReport = 119;
                    druckInfo.BausteinAufNeuerSeite = true;
                    varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv))
                        };
                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                    druckInfo.VariablenListe = varWerte;
                    m_variantenListe.Add(druckInfo);

                    kopf = new BT_DruckInfo("1_B1.7b");
                    kopf.VariantenNrInReport = 120;
                    varWerte = new List<BT_DruckVarWert>()
                        { 
                            new BT_DruckVarWert("BT001B1.7b_Z1", TagMonatRenteRenteImRentenbezug(_hvProd, 0)),
                            new BT_DruckVarWert("GesWert", GesamteKapitalabfindungOhneBwr(_hvProd, GetSzenario(), jahreBisRente)),
                            new BT_DruckVarWert("BT001B1.7b_Z5", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B1.7b_Z6", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B1.7b_Z7", GesamtzinssatzNachRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                        };
                    kopf.VariablenListe = varWerte;
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(kopf);

                    druckInfoKopf = kopf;

                    kopf = new BT_DruckInfo("1_B1.7c");
                    kopf.VariantenNrInReport = 121;
                    kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                    kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                    kopf.VariablenListe = new List<BT_DruckVarWert>();

                    for (i = 0; i < VerlaufswerteNachRB(_hvProd, insuredPerson); i++)
                    {
                        varWerte = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("BT001B1.7c_Z1", DatumRenteImRentenbezug(_hvProd, i, insuredPerson)),
                                new BT_DruckVarWert("BT001B1.7c_Z2", GarantierteRenteImRentenbezug(_hvProd, i)),
                                new BT_DruckVarWert("BT001B1.7c_Z3", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                                new BT_DruckVarWert("BT001B1.7c_Z4", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                                new BT_DruckVarWert("BT001B1.7c_Z5", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                            };
                        kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                    }
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    kopf.TabellenKopf = druckInfoKopf;
                    m_variantenListe.Add(kopf);

                    AnhaengenBausteinBT000_Y2b(_hvProd, ref m_inhaltsverzeichnis);
                }

            }

            // Rentensteigerung bei Pflegeoption.
            if (_elProdHv.HatPflegeoption())
            {
                // With HatPflegeoption, section 1_B9 takes the place of 1_B1. It has five blocks:
                // an intro with the visible entry "Leistungen im Rentenbezug", header 1_B9a.1a,
                // table 1_B9a.1b, block 1_B9a.1c and closing block 1_B9.1b.
                druckInfo = new BT_DruckInfo("1_B9.1a");
                druckInfo.VariantenNrInReport = 190;
                druckInfo.BausteinAufNeuerSeite = true;
                varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv))
                        };
                // Ablauf_DateTime is printed as dd.MM.yyyy. When it is null, RenBegDatum still
                // exists and holds the placeholder text, so the variable is always present.
                if (_elProdHv.Ablauf_DateTime != null)
                    varWerte.Add(new BT_DruckVarWert("RenBegDatum", _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                else varWerte.Add(new BT_DruckVarWert("RenBegDatum", "<Datum falsch oder nicht vorhanden>"));
                // The rate shown here is the ansammlungszinsTeildyn text, the same one used by the
                // intros of 1_B1.2 to 1_B1.4.
                varWerte.Add(new BT_DruckVarWert("GesZinsRB", ansammlungszinsTeildyn.ToString() + " %"));
                // Unlike the 1_B1 headers, GesWert here is computed with the full DauerInJahren,
                // or 0 when it is null, instead of the years up to pension start. Header 1_B9a.1a
                // repeats the same call.
                varWerte.Add(new BT_DruckVarWert("GesWert", GesamteKapitalabfindungOhneBwr(_hvProd, GetSzenario(), _elProdHv.DauerInJahren() ?? 0)));
                druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen im Rentenbezug", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                druckInfo.VariablenListe = varWerte;
                m_variantenListe.Add(druckInfo);

                // Header 1_B9a.1a carries only GesWert. It becomes the TabellenKopf of the table
                // built next.
                kopf = new BT_DruckInfo("1_B9a.1a");
                kopf.VariantenNrInReport = 191;
                varWerte = new List<BT_DruckVarWert>()
                {
                    new BT_DruckVarWert("GesWert", GesamteKapitalabfindungOhneBwr(_hvProd, 
                        GetSzenario(), _elProdHv.DauerInJahren() ?? 0))
                };
                kopf.VariablenListe = varWerte;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                druckInfoKopf = kopf;

                kopf = new BT_DruckInfo("1_B9a.1b");
                kopf.VariantenNrInReport = 192;
                kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                kopf.VariablenListe = new List<BT_DruckVarWert>();

                // dauerJahre and abrufJahre give the index of the first pension year. Math.Max
                // keeps that index at 0 or above when the call-off phase is longer than the
                // duration; for example, 5 and 8 give 0, not -3.
                dauerJahre = _elProdHv.DauerInJahren() ?? 0;
                int abrufJahre = _elProdHv.GetAbrufphaseJahre() ?? 0;
                // The row count comes from the first Verlauf entry of type
                // MoeglicheEinmaligeKapitalzahlung_141 with GuenstigePrognose. Only its
                // Verlaufseintrag count is used. FirstOrDefault returns null when no such entry
                // exists.
                BT_Verlauf verlaufUeberschuss = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.MoeglicheEinmaligeKapitalzahlung_141 && 
                    p.UeberschussSatzTyp == BT_ST_Szenario.GuenstigePrognose);
                // anz_eintr holds the same start index. It shifts the absolute row index back to
                // the zero-based index that GesamteRenteImRentenbezug takes.
                int anz_eintr = Math.Max(dauerJahre - abrufJahre, 0);
                // Without a matching Verlauf entry no rows are built. The table block is still
                // linked and appended below, so the section appears with an empty table.
                if (verlaufUeberschuss != null)
                {
                    // The index runs over absolute years from the start index. With dauerJahre 30,
                    // abrufJahre 5 and 20 entries, i runs from 25 to 44, while
                    // GesamteRenteImRentenbezug gets i - anz_eintr, that is 0 to 19. The start
                    // expression is recomputed in the condition on every pass but does not change.
                    for(i = Math.Max(dauerJahre - abrufJahre, 0); i < Math.Max(dauerJahre - abrufJahre, 0) + verlaufUeberschuss.Verlaufseintrag.Count(); i++)
                    {
                        // Datum is looked up through SucheTerminZuBetrag on
                        // GesamteMonatlicheRente_129 with NeutralePrognose at the absolute index.
                        // The three value columns all use GuenstigePrognose.
                        // RentenerhoehungBeiPflegeoption and RenteBeiPflegeoption take the
                        // absolute index i.
                        varWerte = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_hvProd, i, 
                            BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRente_129, 
                            BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("WertGes_Z1", GesamteRenteImRentenbezug(_hvProd, BT_ST_Szenario.GuenstigePrognose, 
                                i - anz_eintr)),
                            new BT_DruckVarWert("WertGes_Z2", RentenerhoehungBeiPflegeoption(_hvProd, i, 
                            BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("WertGes_Z3", RenteBeiPflegeoption(_hvProd, i, BT_ST_Szenario.GuenstigePrognose))
                        };
                        // In the first row the Tod column holds the marker "*)" instead of a
                        // value. From the second row on, it comes from GesamteTodLeistungNachher
                        // for GuenstigePrognose at index i. Tod is added after the other four
                        // values, so it is the fifth entry in each row.
                        if (i == Math.Max(dauerJahre - abrufJahre, 0))
                            varWerte.Add(new BT_DruckVarWert("Tod", "*)"));
                        else varWerte.Add(new BT_DruckVarWert("Tod", GesamteTodLeistungNachher(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)));
                        kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                    }
                }
                // Here TabellenKopf is set before the contents entry is added, the reverse of the
                // 1_B1 tables. Both happen before the block is appended, so the resulting block is
                // the same.
                kopf.TabellenKopf = druckInfoKopf;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                // 1_B9a.1c sets no variables; only its report number and a hidden contents entry
                // are set.
                kopf = new BT_DruckInfo("1_B9a.1c");
                kopf.VariantenNrInReport = 193;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                // Closing block 1_B9.1b uses WenigMitPunkt spacing. Its VariablenListe is not
                // replaced but added to directly, so these Add calls need the list to be non-null
                // right after the block is constructed.
                kopf = new BT_DruckInfo("1_B9.1b");
                kopf.VariantenNrInReport = 194;
                kopf.Abstand = BT_BausteinAbstand.WenigMitPunkt;
                // BT001_Z23 is always set. For fund-linked products or those with HatInvestBonus
                // it holds the extra phrase about the growth of the investment; otherwise it holds
                // an empty string. The surrounding text is therefore the same apart from that
                // phrase.
                if (_elProdHv.IstFondsgebunden() || _elProdHv.HatInvestBonus())
                {
                    kopf.VariablenListe.Add(new BT_DruckVarWert("BT001_Z23", ", der Wertsteigerung der Investmentanlage"));
                }
                else kopf.VariablenListe.Add(new BT_DruckVarWert("BT001_Z23", ""));
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);
            }

            // Vorgezogener Rentenbeginn
            if (VerlaufswerteVorgezogen(_hvProd, insuredPerson) > 0 && !_elProdHv.IstSofortbeginnendeRente())
            {
                // This section runs when VerlaufswerteVorgezogen reports at least one value and
                // IstSofortbeginnendeRente is false. Intro BT000B003 (number 4) is always emitted
                // in that case, with a visible entry. The variants below add the header and table
                // blocks.
                druckInfo = new BT_DruckInfo("BT000B003");
                druckInfo.VariantenNrInReport = 4;
                druckInfo.BausteinAufNeuerSeite = true;
                varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv))
                        };
                druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Höhe der Rente bei vorgezogenem Rentenbeginn", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                druckInfo.VariablenListe = varWerte;
                m_variantenListe.Add(druckInfo);

                // Variant 1_B2.1 covers fund-linked products with IstInvestmentorientierteRente_R.
                // Its header shows ProzentsatzFondsanteile for four scenarios, including
                // DurchschnittlicheMarktentwicklung.
                if (_elProdHv.IstFondsgebunden() && _elProdHv.IstInvestmentorientierteRente_R())
                {
                    kopf = new BT_DruckInfo("1_B2.1a");
                    kopf.VariantenNrInReport = 122;
                    // BT001B2.1a_Z1 is the day and month from TagMonatZuTerminZuVerlauf at index 0
                    // of the GesamteRenteBeiVerlegung_104 values for NeutralePrognose.
                    varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT001B2.1a_Z1", TagMonatZuTerminZuVerlauf(_hvProd, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104,
                                BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B2.1a_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B2.1a_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B2.1a_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.UngünstigesSzenario)),
                            new BT_DruckVarWert("BT001B2.1a_Z5", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.DurchschnittlicheMarktentwicklung))
                        };
                    kopf.VariablenListe = varWerte;
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(kopf);

                    druckInfoKopf = kopf;

                    kopf = new BT_DruckInfo("1_B2.1b");
                    kopf.VariantenNrInReport = 123;
                    kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                    kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                    kopf.VariablenListe = new List<BT_DruckVarWert>();

                    // This section is only reached when the same count is above 0. If the count is
                    // unchanged, the table therefore gets at least one row, starting at Zeile0.
                    for (i = 0; i < VerlaufswerteVorgezogen(_hvProd, insuredPerson); i++)
                    {
                        // The year column comes from JahrZuTerminZuVerlauf on the
                        // GesamteRenteBeiVerlegung_104 values. It is followed by
                        // GesamteRenteVorgezogen for four scenarios. Key Z2 is not used here
                        // because this variant has no guaranteed column.
                        varWerte = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("BT001B2.1b_Z1", JahrZuTerminZuVerlauf(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104,
                            BT_ST_Szenario.NeutralePrognose, insuredPerson)),
                            new BT_DruckVarWert("BT001B2.1b_Z3", GesamteRenteVorgezogen(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                            new BT_DruckVarWert("BT001B2.1b_Z4", GesamteRenteVorgezogen(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                            new BT_DruckVarWert("BT001B2.1b_Z5", GesamteRenteVorgezogen(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i)),
                            new BT_DruckVarWert("BT001B2.1b_Z6", GesamteRenteVorgezogen(_hvProd, BT_ST_Szenario.DurchschnittlicheMarktentwicklung, i))
                        };
                        kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                    }
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    kopf.TabellenKopf = druckInfoKopf;
                    m_variantenListe.Add(kopf);
                }

                // Inhaltsverzeichnis Besonderheit 1_B2.2a - b
                if (_elProdHv.IstFondsgebunden() && !_elProdHv.IstInvestmentorientierteRente_R())
                {
                    // Variant 1_B2.2 covers fund-linked products without
                    // IstInvestmentorientierteRente_R. Its header values use the keys
                    // BT001B2.1a_Z1 to Z5, the same names as in 1_B2.1a. Its rows use BT001B2.2b
                    // keys and add GarantierteRenteVorgezogen as Z2.
                    kopf = new BT_DruckInfo("1_B2.2a");
                    kopf.VariantenNrInReport = 124;
                    varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT001B2.1a_Z1", TagMonatZuTerminZuVerlauf(_hvProd, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104,
                                BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B2.1a_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B2.1a_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B2.1a_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.UngünstigesSzenario)),
                            new BT_DruckVarWert("BT001B2.1a_Z5", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.DurchschnittlicheMarktentwicklung))
                        };
                    kopf.VariablenListe = varWerte;
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(kopf);

                    druckInfoKopf = kopf;

                    kopf = new BT_DruckInfo("1_B2.2b");
                    kopf.VariantenNrInReport = 125;
                    kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                    kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                    kopf.VariablenListe = new List<BT_DruckVarWert>();

                    for (i = 0; i < VerlaufswerteVorgezogen(_hvProd, insuredPerson); i++)
                    {
                        varWerte = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("BT001B2.2b_Z1", JahrZuTerminZuVerlauf(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104,
                            BT_ST_Szenario.NeutralePrognose, insuredPerson)),
                            new BT_DruckVarWert("BT001B2.2b_Z2", GarantierteRenteVorgezogen(_hvProd, i)),
                            new BT_DruckVarWert("BT001B2.2b_Z3", GesamteRenteVorgezogen(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                            new BT_DruckVarWert("BT001B2.2b_Z4", GesamteRenteVorgezogen(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                            new BT_DruckVarWert("BT001B2.2b_Z5", GesamteRenteVorgezogen(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i)),
                            new BT_DruckVarWert("BT001B2.2b_Z6", GesamteRenteVorgezogen(_hvProd, BT_ST_Szenario.DurchschnittlicheMarktentwicklung, i))
                        };
                        kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                    }
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    kopf.TabellenKopf = druckInfoKopf;
                    m_variantenListe.Add(kopf);
                }

                // Inhaltsverzeichnis Besonderheit 1_B2.3a - b
                if (_elProdHv.IstKonventionell() && _elProdHv.HatInvestBonus())
                {
                    // Variant 1_B2.3 covers conventional products with HatInvestBonus. Its header
                    // combines GesamtzinssatzVorRB and ProzentsatzFondsanteile, three scenarios
                    // each. The table has a guaranteed column and three scenario totals but no
                    // DurchschnittlicheMarktentwicklung.
                    kopf = new BT_DruckInfo("1_B2.3a");
                    kopf.VariantenNrInReport = 126;
                    varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT001B2.3a_Z1", TagMonatZuTerminZuVerlauf(_hvProd, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104,
                                BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B2.3a_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B2.3a_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B2.3a_Z4", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario)),
                            new BT_DruckVarWert("BT001B2.3a_Z5", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B2.3a_Z6", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B2.3a_Z7", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                        };
                    kopf.VariablenListe = varWerte;
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(kopf);

                    druckInfoKopf = kopf;

                    kopf = new BT_DruckInfo("1_B2.3b");
                    kopf.VariantenNrInReport = 127;
                    kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                    kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                    kopf.VariablenListe = new List<BT_DruckVarWert>();

                    for (i = 0; i < VerlaufswerteVorgezogen(_hvProd, insuredPerson); i++)
                    {
                        varWerte = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("BT001B2.3b_Z1", JahrZuTerminZuVerlauf(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104,
                            BT_ST_Szenario.NeutralePrognose, insuredPerson)),
                            new BT_DruckVarWert("BT001B2.3b_Z2", GarantierteRenteVorgezogen(_hvProd, i)),
                            new BT_DruckVarWert("BT001B2.3b_Z3", GesamteRenteVorgezogen(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                            new BT_DruckVarWert("BT001B2.3b_Z4", GesamteRenteVorgezogen(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                            new BT_DruckVarWert("BT001B2.3b_Z5", GesamteRenteVorgezogen(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                        };
                        kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                    }
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    kopf.TabellenKopf = druckInfoKopf;
                    m_variantenListe.Add(kopf);

                    // The earlier-start variants call AnhaengenBausteinBT000_Y2, while the 1_B1
                    // variants call AnhaengenBausteinBT000_Y2b. Both receive the contents list by
                    // ref and run after their table.
                    AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
                }

                // Inhaltsverzeichnis Besonderheit 1_B2.4a - b
                if (_elProdHv.IstKonventionell() && !_elProdHv.HatInvestBonus())
                {
                    // Variant 1_B2.4 covers conventional products without HatInvestBonus and shows
                    // only the three GesamtzinssatzVorRB rates in its header. HatInvestBonus makes
                    // 1_B2.3 and 1_B2.4 mutually exclusive.
                    kopf = new BT_DruckInfo("1_B2.4a");
                    kopf.VariantenNrInReport = 128;
                    varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT001B2.4a_Z1", TagMonatZuTerminZuVerlauf(_hvProd, 0, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104,
                                BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B2.4a_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B2.4a_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B2.4a_Z4", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                        };
                    kopf.VariablenListe = varWerte;
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(kopf);

                    druckInfoKopf = kopf;

                    kopf = new BT_DruckInfo("1_B2.4b");
                    kopf.VariantenNrInReport = 129;
                    kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                    kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                    kopf.VariablenListe = new List<BT_DruckVarWert>();

                    for (i = 0; i < VerlaufswerteVorgezogen(_hvProd, insuredPerson); i++)
                    {
                        varWerte = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("BT001B2.4b_Z1", JahrZuTerminZuVerlauf(_hvProd, i, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiVerlegung_104,
                            BT_ST_Szenario.NeutralePrognose, insuredPerson)),
                            new BT_DruckVarWert("BT001B2.4b_Z2", GarantierteRenteVorgezogen(_hvProd, i)),
                            new BT_DruckVarWert("BT001B2.4b_Z3", GesamteRenteVorgezogen(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                            new BT_DruckVarWert("BT001B2.4b_Z4", GesamteRenteVorgezogen(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                            new BT_DruckVarWert("BT001B2.4b_Z5", GesamteRenteVorgezogen(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                        };
                        kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                    }
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    kopf.TabellenKopf = druckInfoKopf;
                    m_variantenListe.Add(kopf);

                    AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
                }

                // Inhaltsverzeichnis Besonderheit BU-Klausel 1_B2a.1
                if (investorientierteRente)
                {
                    // This block is added when investorientierteRente is true. It has no
                    // variables, only WenigMitPunkt spacing and a hidden contents entry. Because
                    // it sits inside the earlier-start section, it appears only when that section
                    // does.
                    kopf = new BT_DruckInfo("1_B2a.1");
                    kopf.VariantenNrInReport = 179;
                    kopf.Abstand = BT_BausteinAbstand.WenigMitPunkt;
                    m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(kopf);
                }
            }

            // Rente bei Abruf 1_B3.1a - 1_B3.4b, nur in der Entwicklersicht
            if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                // The call-off tables are built only when Endalter (0 when null) is below 70 and
                // Ablauf_DateTime is set. A null Endalter passes the age test, but the row count
                // then comes out negative, so the tables get no rows.
                if ((_elProdHv.Endalter ?? 0) < 70 && _elProdHv.Ablauf_DateTime != null)
                {
                    // The row count is Endalter minus 60. An end age of 67 gives 7 rows, with i
                    // from 0 to 6. An end age of 60 or less gives zero or a negative count and
                    // leaves the tables empty.
                    int anzahlZeilen = (_elProdHv.Endalter ?? 0) - 60;
                    int abrufphaseJahre = _elProdHv.GetAbrufphaseJahre() ?? 0;
                    // abrufBeginn is the run-off date moved back by the call-off phase in years: 5
                    // years before Ablauf_DateTime when GetAbrufphaseJahre is 5, or the run-off
                    // date itself when the phase is null. Every row date in these tables is looked
                    // up with it.
                    DateTime abrufBeginn = _elProdHv.Ablauf_DateTime.Value.AddYears(-abrufphaseJahre);

                    // BT000B004 (number 5) opens this section. Like every block in the section, it
                    // is appended without a contents entry, so nothing here reaches
                    // m_inhaltsverzeichnis. The direct Add on VariablenListe needs a non-null list
                    // after construction.
                    kopf = new BT_DruckInfo("BT000B004");
                    kopf.VariantenNrInReport = 5;
                    kopf.BausteinAufNeuerSeite = true;
                    kopf.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)));
                    m_variantenListe.Add(kopf);

                    if (_elProdHv.IstFondsgebunden() && _elProdHv.IstInvestmentorientierteRente_R())
                    {
                        kopf = new BT_DruckInfo("1_B3.1a");
                        kopf.VariantenNrInReport = 130;
                        varWerte = new List<BT_DruckVarWert>();
                        // The header date shows only the day and month of Beginn_DateTime, in the
                        // form dd.MM. It is read through .Value, so this line needs
                        // Beginn_DateTime to be set.
                        varWerte.Add(new BT_DruckVarWert("BT001B3.1a_Z1", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.")));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.1a_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.NeutralePrognose)));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.1a_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GuenstigePrognose)));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.1a_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.UngünstigesSzenario)));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.1a_Z5", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.DurchschnittlicheMarktentwicklung)));
                        kopf.VariablenListe = varWerte;
                        m_variantenListe.Add(kopf);

                        druckInfoKopf = kopf;

                        kopf = new BT_DruckInfo("1_B3.1b");
                        kopf.VariantenNrInReport = 131;
                        kopf.BausteinAufNeuerSeite = false;
                        kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                        kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                        kopf.VariablenListe = new List<BT_DruckVarWert>();

                        // Only the date column is filled. Z2 to Z6 are added as empty strings, so
                        // every row carries six keys and all but the first are blank.
                        for (i = 0; i < anzahlZeilen; i++)
                        {
                            varWerte = new List<BT_DruckVarWert>();
                            // Each row date comes from DatumZuTerminZuBetrag with the row index,
                            // GarantierteMonatliche_3, insuredPerson and abrufBeginn as the
                            // reference date.
                            varWerte.Add(new BT_DruckVarWert("BT001B3.1b_Z1", DatumZuTerminZuBetrag(_hvProd, i,
                                BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3, insuredPerson, abrufBeginn)));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.1b_Z2", ""));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.1b_Z3", ""));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.1b_Z4", ""));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.1b_Z5", ""));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.1b_Z6", ""));
                            kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                        }
                        kopf.TabellenKopf = druckInfoKopf;
                        m_variantenListe.Add(kopf);
                    }

                    if (_elProdHv.IstFondsgebunden() && !_elProdHv.IstInvestmentorientierteRente_R())
                    {
                        // Variant 1_B3.2 covers fund-linked products without
                        // IstInvestmentorientierteRente_R. It builds the same header values as
                        // 1_B3.1a under its own keys, and its rows have five keys instead of six.
                        kopf = new BT_DruckInfo("1_B3.2a");
                        kopf.VariantenNrInReport = 132;
                        varWerte = new List<BT_DruckVarWert>();
                        varWerte.Add(new BT_DruckVarWert("BT001B3.2a_Z1", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.")));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.2a_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.NeutralePrognose)));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.2a_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GuenstigePrognose)));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.2a_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.UngünstigesSzenario)));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.2a_Z5", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.DurchschnittlicheMarktentwicklung)));
                        kopf.VariablenListe = varWerte;
                        m_variantenListe.Add(kopf);

                        druckInfoKopf = kopf;

                        kopf = new BT_DruckInfo("1_B3.2b");
                        kopf.VariantenNrInReport = 133;
                        kopf.BausteinAufNeuerSeite = false;
                        kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                        kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                        kopf.VariablenListe = new List<BT_DruckVarWert>();

                        for (i = 0; i < anzahlZeilen; i++)
                        {
                            varWerte = new List<BT_DruckVarWert>();
                            varWerte.Add(new BT_DruckVarWert("BT001B3.2b_Z1", DatumZuTerminZuBetrag(_hvProd, i,
                                BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3, insuredPerson, abrufBeginn)));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.2b_Z2", ""));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.2b_Z3", ""));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.2b_Z4", ""));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.2b_Z5", ""));
                            kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                        }
                        kopf.TabellenKopf = druckInfoKopf;
                        m_variantenListe.Add(kopf);
                    }

                    if (_elProdHv.IstKonventionell() && _elProdHv.HatInvestBonus())
                    {
                        // Variant 1_B3.3 covers conventional products with HatInvestBonus. Its
                        // header holds GesamtzinssatzVorRB rates and ProzentsatzInvestBonus rates;
                        // the latter is called with _elProdHv, not _hvProd.
                        kopf = new BT_DruckInfo("1_B3.3a");
                        kopf.VariantenNrInReport = 134;
                        varWerte = new List<BT_DruckVarWert>();
                        varWerte.Add(new BT_DruckVarWert("BT001B3.3a_Z1", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.")));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.3a_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.NeutralePrognose)));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.3a_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.3a_Z4", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario)));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.3a_Z5", ProzentsatzInvestBonus(_elProdHv, BT_ST_Szenario.NeutralePrognose)));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.3a_Z6", ProzentsatzInvestBonus(_elProdHv, BT_ST_Szenario.GuenstigePrognose)));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.3a_Z7", ProzentsatzInvestBonus(_elProdHv, BT_ST_Szenario.UngünstigesSzenario)));
                        kopf.VariablenListe = varWerte;
                        m_variantenListe.Add(kopf);

                        druckInfoKopf = kopf;

                        kopf = new BT_DruckInfo("1_B3.3b");
                        kopf.VariantenNrInReport = 135;
                        kopf.BausteinAufNeuerSeite = false;
                        kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                        kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                        kopf.VariablenListe = new List<BT_DruckVarWert>();

                        for (i = 0; i < anzahlZeilen; i++)
                        {
                            varWerte = new List<BT_DruckVarWert>();
                            varWerte.Add(new BT_DruckVarWert("BT001B3.3b_Z1", DatumZuTerminZuBetrag(_hvProd, i,
                                BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3, insuredPerson, abrufBeginn)));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.3b_Z2", ""));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.3b_Z3", ""));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.3b_Z4", ""));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.3b_Z5", ""));
                            kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                        }
                        kopf.TabellenKopf = druckInfoKopf;
                        m_variantenListe.Add(kopf);
                    }

                    if (_elProdHv.IstKonventionell() && !_elProdHv.HatInvestBonus())
                    {
                        // Variant 1_B3.4 covers conventional products without HatInvestBonus and
                        // keeps only the three GesamtzinssatzVorRB rates. As in the other call-off
                        // tables, only the date column of each row is filled.
                        kopf = new BT_DruckInfo("1_B3.4a");
                        kopf.VariantenNrInReport = 136;
                        varWerte = new List<BT_DruckVarWert>();
                        varWerte.Add(new BT_DruckVarWert("BT001B3.4a_Z1", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.")));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.4a_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.NeutralePrognose)));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.4a_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)));
                        varWerte.Add(new BT_DruckVarWert("BT001B3.4a_Z4", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario)));
                        kopf.VariablenListe = varWerte;
                        m_variantenListe.Add(kopf);

                        druckInfoKopf = kopf;

                        kopf = new BT_DruckInfo("1_B3.4b");
                        kopf.VariantenNrInReport = 137;
                        kopf.BausteinAufNeuerSeite = false;
                        kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                        kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                        kopf.VariablenListe = new List<BT_DruckVarWert>();

                        for (i = 0; i < anzahlZeilen; i++)
                        {
                            varWerte = new List<BT_DruckVarWert>();
                            varWerte.Add(new BT_DruckVarWert("BT001B3.4b_Z1", DatumZuTerminZuBetrag(_hvProd, i,
                                BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3, insuredPerson, abrufBeginn)));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.4b_Z2", ""));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.4b_Z3", ""));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.4b_Z4", ""));
                            varWerte.Add(new BT_DruckVarWert("BT001B3.4b_Z5", ""));
                            kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                        }
                        kopf.TabellenKopf = druckInfoKopf;
                        m_variantenListe.Add(kopf);
                    }
                }
            }

            // Inhaltsverzeichnis Tod 1_B4.1a - c
            druckInfo = new BT_DruckInfo("1_B100");
            // The section "Leistungen bei Tod" is emitted for every product. Intro 1_B100 is
            // unconditional, and the fund-linked or conventional variants below add the header and
            // table.
            druckInfo.VariantenNrInReport = 138;
            druckInfo.BausteinAufNeuerSeite = true;
            varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv))
                        };
            druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Tod", EintragAnzeigen = true };
            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
            druckInfo.VariablenListe = varWerte;
            m_variantenListe.Add(druckInfo);

            if (_elProdHv.IstFondsgebunden())
            {
                // Fund-linked variant 1_B4.1 shows four ProzentsatzFondsanteile rates. Its rows
                // hold only GesamteTodLeistungVorher totals, without a guaranteed column.
                kopf = new BT_DruckInfo("1_B4.1a");
                kopf.VariantenNrInReport = 139;
                varWerte = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT001B4.1a_Z1", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                    new BT_DruckVarWert("BT001B4.1a_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                    new BT_DruckVarWert("BT001B4.1a_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.UngünstigesSzenario)),
                    new BT_DruckVarWert("BT001B4.1a_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.DurchschnittlicheMarktentwicklung))
                };
                kopf.VariablenListe = varWerte;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                druckInfoKopf = kopf;

                kopf = new BT_DruckInfo("1_B4.1b");
                kopf.VariantenNrInReport = 140;
                kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                kopf.VariablenListe = new List<BT_DruckVarWert>();

                // Rows start at index 1, so index 0 of the death-benefit values is skipped and the
                // keys begin at Zeile1. With VerlaufswerteTodesfall 10 the loop produces rows 1 to
                // 9; a count of 0 or 1 gives no rows.
                for (i = 1; i < VerlaufswerteTodesfall(_hvProd); i++)
                {
                    // Each row date comes from SucheTerminZuBetrag on GesamteTodesfallleistung_12
                    // for NeutralePrognose, at the same index i as the amounts. Date and amounts
                    // therefore refer to the same entry position.
                    varWerte = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT001B4.1b_Z1", SucheTerminZuBetrag(_hvProd, i, 
                        BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B4.1b_Z4", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                        new BT_DruckVarWert("BT001B4.1b_Z5", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                        new BT_DruckVarWert("BT001B4.1b_Z6", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i)),
                        new BT_DruckVarWert("BT001B4.1b_Z7", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.DurchschnittlicheMarktentwicklung, i))
                    };
                    kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                }
                kopf.TabellenKopf = druckInfoKopf;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);
            }
            if (_elProdHv.IstKonventionell() && _elProdHv.HatInvestBonus())
            {
                // Variant 1_B4.2 covers conventional products with HatInvestBonus. Its header
                // pairs GesamtzinssatzVorRB rates with ProzentsatzFondsanteile rates, and its rows
                // add GarantierteTodLeistung as Z3.
                kopf = new BT_DruckInfo("1_B4.2a");
                kopf.VariantenNrInReport = 141;
                varWerte = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("BT001B4.2a_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B4.2a_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                        new BT_DruckVarWert("BT001B4.2a_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario)),
                        new BT_DruckVarWert("BT001B4.2a_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B4.2a_Z5", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                        new BT_DruckVarWert("BT001B4.2a_Z6", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                    };
                kopf.VariablenListe = varWerte;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                druckInfoKopf = kopf;

                kopf = new BT_DruckInfo("1_B4.2b");
                kopf.VariantenNrInReport = 142;
                kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                kopf.VariablenListe = new List<BT_DruckVarWert>();

                // Rows are built only when Dauer.LaufzeitJahre has a value. Otherwise the table
                // block is still linked to its header and appended with an empty row list. The
                // other death-benefit variants have no such check.
                if(_elProdHv.Dauer.LaufzeitJahre != null)
                    for (i = 1; i < VerlaufswerteTodesfall(_hvProd); i++)
                    {
                        varWerte = new List<BT_DruckVarWert>
                        { 
                            new BT_DruckVarWert("BT001B4.2b_Z1", SucheTerminZuBetrag(_hvProd, i, 
                        BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B4.2b_Z3", GarantierteTodLeistung(_hvProd, i)),
                            new BT_DruckVarWert("BT001B4.2b_Z4", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                            new BT_DruckVarWert("BT001B4.2b_Z5", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                            new BT_DruckVarWert("BT001B4.2b_Z6", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                        };
                        kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                    }
                kopf.TabellenKopf = druckInfoKopf;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                // AnhaengenBausteinBT000_Y2 is called after the table, so anything it appends
                // follows this variant in the lists.
                AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
            }
            if (_elProdHv.IstKonventionell() && !_elProdHv.HatInvestBonus())
            {
                // Variant 1_B4.3 covers conventional products without HatInvestBonus and shows
                // only GesamtzinssatzVorRB rates. Its rows are built like those of 1_B4.2, but
                // without the Dauer.LaufzeitJahre check.
                kopf = new BT_DruckInfo("1_B4.3a");
                kopf.VariantenNrInReport = 143;
                varWerte = new List<BT_DruckVarWert> 
                        { 
                            new BT_DruckVarWert("BT001B4.3a_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B4.3a_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B4.3a_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                        };
                kopf.VariablenListe = varWerte;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                druckInfoKopf = kopf;

                kopf = new BT_DruckInfo("1_B4.3b");
                kopf.VariantenNrInReport = 144;
                kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                kopf.VariablenListe = new List<BT_DruckVarWert>();

                for (i = 1; i < VerlaufswerteTodesfall(_hvProd); i++)
                {
                    varWerte = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT001B4.3b_Z1", SucheTerminZuBetrag(_hvProd, i, 
                        BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B4.3b_Z3", GarantierteTodLeistung(_hvProd, i)),
                        new BT_DruckVarWert("BT001B4.3b_Z4", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                        new BT_DruckVarWert("BT001B4.3b_Z5", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                        new BT_DruckVarWert("BT001B4.3b_Z6", GesamteTodLeistungVorher(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                    };
                    kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                }
                kopf.TabellenKopf = druckInfoKopf;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
            }

            // Inhaltsverzeichnis Besonderheit BU-Klausel 1_B4.a.1
            if (investorientierteRente)
            {
                // This block follows the same pattern as 1_B2a.1. Here it is not nested in another
                // condition, so it appears whenever investorientierteRente is true.
                kopf = new BT_DruckInfo("1_B4a.1");
                kopf.VariantenNrInReport = 180;
                kopf.Abstand = BT_BausteinAbstand.WenigMitPunkt;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);
            }

            // Inhaltsverzeichnis Rentengarantiezeit 1_B4b.1 - 2
            if (_elProdHv.IstRentengarantiezeitErlaubt())
            {
                // This runs only when IstRentengarantiezeitErlaubt holds. With HatPflegeoption the
                // block is 1_B4b.1 (number 184), otherwise 1_B4b.2 (number 185). Both get the same
                // single variable.
                if (_elProdHv.HatPflegeoption())
                {
                    kopf = new BT_DruckInfo("1_B4b.1");
                    kopf.VariantenNrInReport = 184;
                }
                else
                {
                    kopf = new BT_DruckInfo("1_B4b.2");
                    kopf.VariantenNrInReport = 185;
                }
                varWerte = new List<BT_DruckVarWert>();
                if (_elProdHv.Ablauf_DateTime != null)
                {
                    // BT000B005_Z1 holds the date from BerechneDatum only when Ablauf_DateTime is
                    // set and GetRentengarantiezeitInJahren is above 0. A null or zero guarantee
                    // period, or a missing run-off date, gives an empty string, so the key is
                    // always present.
                    if ((_elProdHv.GetRentengarantiezeitInJahren() ?? 0) > 0)
                    {
                        varWerte.Add(new BT_DruckVarWert("BT000B005_Z1",
                            BerechneDatum(_elProdHv.Ablauf_DateTime.Value, _elProdHv.GetRentengarantiezeitInJahren() ?? 0)));
                    }
                    else varWerte.Add(new BT_DruckVarWert("BT000B005_Z1", ""));
                }
                else varWerte.Add(new BT_DruckVarWert("BT000B005_Z1", ""));
                kopf.VariablenListe = varWerte;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);
            }

            // Inhaltsverzeichnis Rückkauf 1_B5.1a - c
            druckInfo = new BT_DruckInfo("BT000B006");
            // The section "Leistungen bei Rückkauf" also starts unconditionally, with intro
            // BT000B006 (number 7), after the death-benefit blocks.
            druckInfo.VariantenNrInReport = 7;
            druckInfo.BausteinAufNeuerSeite = true;
            varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv))
                        };
            druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Rückkauf", EintragAnzeigen = true };
            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
            druckInfo.VariablenListe = varWerte;
            m_variantenListe.Add(druckInfo);

            if (_elProdHv.IstFondsgebunden())
            {
                // Fund-linked variant 1_B5.1 shows four ProzentsatzFondsanteile rates. Its rows
                // hold the guaranteed value and four scenario totals.
                kopf = new BT_DruckInfo("1_B5.1a");
                kopf.VariantenNrInReport = 145;
                varWerte = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT001B5.1a_Z1", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                    new BT_DruckVarWert("BT001B5.1a_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                    new BT_DruckVarWert("BT001B5.1a_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.UngünstigesSzenario)),
                    new BT_DruckVarWert("BT001B5.1a_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.DurchschnittlicheMarktentwicklung))
                };
                kopf.VariablenListe = varWerte;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                druckInfoKopf = kopf;

                kopf = new BT_DruckInfo("1_B5.1b");
                kopf.VariantenNrInReport = 146;
                kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                kopf.VariablenListe = new List<BT_DruckVarWert>();

                // This loop uses <=, so with DauerInJahren 10 it yields rows 1 to 10, one more
                // than the conventional variants below. When DauerInJahren is null, the lifted
                // comparison is false and no rows are built.
                for (i = 1; i <= _elProdHv.DauerInJahren(); i++)
                {
                    // Dates come from SucheTerminZuBetrag on GesamterRueckkaufswert_8 for
                    // NeutralePrognose. The values come from GarantierterRueckkaufswert and
                    // GesamterRueckkaufswert at the same index.
                    varWerte = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT001B5.1b_Z1", SucheTerminZuBetrag(_hvProd, i, 
                        BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B5.1b_Z3", GarantierterRueckkaufswert(_hvProd, i)),
                        new BT_DruckVarWert("BT001B5.1b_Z4", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                        new BT_DruckVarWert("BT001B5.1b_Z5", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                        new BT_DruckVarWert("BT001B5.1b_Z6", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i)),
                        new BT_DruckVarWert("BT001B5.1b_Z7", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.DurchschnittlicheMarktentwicklung, i))
                    };
                    kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                }
                kopf.TabellenKopf = druckInfoKopf;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);
            }
            if (_elProdHv.IstKonventionell() && _elProdHv.HatInvestBonus())
            {
                // Conventional variant 1_B5.2 with HatInvestBonus uses three GesamtzinssatzVorRB
                // rates and three ProzentsatzFondsanteile rates. Its rows have no
                // DurchschnittlicheMarktentwicklung column.
                kopf = new BT_DruckInfo("1_B5.2a");
                kopf.VariantenNrInReport = 147;
                varWerte = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("BT001B5.2a_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B5.2a_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                        new BT_DruckVarWert("BT001B5.2a_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario)),
                        new BT_DruckVarWert("BT001B5.2a_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B5.2a_Z5", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                        new BT_DruckVarWert("BT001B5.2a_Z6", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                    };
                kopf.VariablenListe = varWerte;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                druckInfoKopf = kopf;

                kopf = new BT_DruckInfo("1_B5.2b");
                kopf.VariantenNrInReport = 148;
                kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                kopf.VariablenListe = new List<BT_DruckVarWert>();

                // i runs from 1 to DauerInJahren minus 1. A duration of 10 gives rows 1 to 9. A
                // null duration gives none, because comparing with a null int? is false.
                for (i = 1; i < _elProdHv.DauerInJahren(); i++)
                {
                    varWerte = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT001B5.2b_Z1", SucheTerminZuBetrag(_hvProd, i, 
                        BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B5.2b_Z3", GarantierterRueckkaufswert(_hvProd, i)),
                        new BT_DruckVarWert("BT001B5.2b_Z4", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                        new BT_DruckVarWert("BT001B5.2b_Z5", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                        new BT_DruckVarWert("BT001B5.2b_Z6", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                    };
                    kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                }
                kopf.TabellenKopf = druckInfoKopf;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
            }
            if (_elProdHv.IstKonventionell() && !_elProdHv.HatInvestBonus())
            {
                // Variant 1_B5.3 covers conventional products without HatInvestBonus and uses only
                // the three GesamtzinssatzVorRB rates. Its rows match 1_B5.2b under their own
                // keys.
                kopf = new BT_DruckInfo("1_B5.3a");
                kopf.VariantenNrInReport = 149;
                varWerte = new List<BT_DruckVarWert> 
                        { 
                            new BT_DruckVarWert("BT001B5.3a_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B5.3a_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B5.3a_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                        };
                kopf.VariablenListe = varWerte;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                druckInfoKopf = kopf;

                kopf = new BT_DruckInfo("1_B5.3b");
                kopf.VariantenNrInReport = 150;
                kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                kopf.VariablenListe = new List<BT_DruckVarWert>();

                for (i = 1; i < _elProdHv.DauerInJahren(); i++)
                {
                    varWerte = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT001B5.3b_Z1", SucheTerminZuBetrag(_hvProd, i, 
                        BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B5.3b_Z3", GarantierterRueckkaufswert(_hvProd, i)),
                        new BT_DruckVarWert("BT001B5.3b_Z4", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                        new BT_DruckVarWert("BT001B5.3b_Z5", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                        new BT_DruckVarWert("BT001B5.3b_Z6", GesamterRueckkaufswert(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                    };
                    kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                }
                kopf.TabellenKopf = druckInfoKopf;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
            }

            // 1_B101 closes the surrender section and carries no variables. It is always appended,
            // directly before AnhaengenBausteinZvsEinschluss.
            kopf = new BT_DruckInfo("1_B101");
            kopf.VariantenNrInReport = 151;
            m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
            m_variantenListe.Add(kopf);

            // This is called for every product, after the surrender blocks and before the
            // premium-waiver section. Any blocks it adds therefore lie between the two in the
            // lists.
            AnhaengenBausteinZvsEinschluss(_hvProd);

            // Inhaltsverzeichnis Beitragsfreistellung 1_B6.1a - c
            druckInfo = new BT_DruckInfo("BT000B007");
            // The section "Leistungen bei Beitragsfreistellung" is again started unconditionally,
            // with intro BT000B007 (number 8).
            druckInfo.VariantenNrInReport = 8;
            druckInfo.BausteinAufNeuerSeite = true;
            varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv))
                        };
            druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungen bei Beitragsfreistellung", EintragAnzeigen = true };
            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
            druckInfo.VariablenListe = varWerte;
            m_variantenListe.Add(druckInfo);

            if (_elProdHv.IstFondsgebunden() && !_elProdHv.IstInvestmentorientierteRente_R())
            {
                // Fund-linked variant 1_B6.1 applies without IstInvestmentorientierteRente_R. Its
                // header shows four ProzentsatzFondsanteile rates, and its rows hold
                // GarantierteRenteBeiBeitragsfreistellung plus four scenario totals.
                kopf = new BT_DruckInfo("1_B6.1a");
                kopf.VariantenNrInReport = 152;
                varWerte = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT001B6.1a_Z1", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                    new BT_DruckVarWert("BT001B6.1a_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                    new BT_DruckVarWert("BT001B6.1a_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.UngünstigesSzenario)),
                    new BT_DruckVarWert("BT001B6.1a_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.DurchschnittlicheMarktentwicklung))
                };
                kopf.VariablenListe = varWerte;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                druckInfoKopf = kopf;

                kopf = new BT_DruckInfo("1_B6.1b");
                kopf.VariantenNrInReport = 153;
                kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                kopf.VariablenListe = new List<BT_DruckVarWert>();

                for (i = 1; i < _elProdHv.DauerInJahren(); i++)
                {
                    // Dates come from SucheTerminZuBetrag on GesamteMonatlicheBetragsfreie_112.
                    // The amount columns use the same index i, which starts at 1 and stops before
                    // DauerInJahren.
                    varWerte = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT001B6.1b_Z1", SucheTerminZuBetrag(_hvProd, i, 
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheBetragsfreie_112, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B6.1b_Z2", GarantierteRenteBeiBeitragsfreistellung(_hvProd, i)),
                        new BT_DruckVarWert("BT001B6.1b_Z3", GesamteRenteBeiBeitragsfreistellung(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                        new BT_DruckVarWert("BT001B6.1b_Z4", GesamteRenteBeiBeitragsfreistellung(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                        new BT_DruckVarWert("BT001B6.1b_Z5", GesamteRenteBeiBeitragsfreistellung(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i)),
                        new BT_DruckVarWert("BT001B6.1b_Z6", GesamteRenteBeiBeitragsfreistellung(_hvProd, BT_ST_Szenario.DurchschnittlicheMarktentwicklung, i))
                    };
                    kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                }
                kopf.TabellenKopf = druckInfoKopf;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);
            }
            if (_elProdHv.IstKonventionell() && _elProdHv.HatInvestBonus())
            {
                // Conventional variant 1_B6.2 with HatInvestBonus takes its rates from
                // GesamtzinssatzVorRB and ProzentsatzFondsanteile. Its rows have a guaranteed
                // column and three scenario totals.
                kopf = new BT_DruckInfo("1_B6.2a");
                kopf.VariantenNrInReport = 154;
                varWerte = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("BT001B6.2a_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B6.2a_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                        new BT_DruckVarWert("BT001B6.2a_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario)),
                        new BT_DruckVarWert("BT001B6.2a_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B6.2a_Z5", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                        new BT_DruckVarWert("BT001B6.2a_Z6", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                    };
                kopf.VariablenListe = varWerte;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                druckInfoKopf = kopf;

                kopf = new BT_DruckInfo("1_B6.2b");
                kopf.VariantenNrInReport = 155;
                kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                kopf.VariablenListe = new List<BT_DruckVarWert>();

                for (i = 1; i < _elProdHv.DauerInJahren(); i++)
                {
                    varWerte = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT001B6.2b_Z1", SucheTerminZuBetrag(_hvProd, i, 
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheBetragsfreie_112, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B6.2b_Z2", GarantierteRenteBeiBeitragsfreistellung(_hvProd, i)),
                        new BT_DruckVarWert("BT001B6.2b_Z3", GesamteRenteBeiBeitragsfreistellung(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                        new BT_DruckVarWert("BT001B6.2b_Z4", GesamteRenteBeiBeitragsfreistellung(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                        new BT_DruckVarWert("BT001B6.2b_Z5", GesamteRenteBeiBeitragsfreistellung(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                    };
                    kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                }
                kopf.TabellenKopf = druckInfoKopf;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
            }
            if (_elProdHv.IstKonventionell() && !_elProdHv.HatInvestBonus())
            {
                // Conventional variant 1_B6.3 without HatInvestBonus shows only the three
                // GesamtzinssatzVorRB rates in its header.
                kopf = new BT_DruckInfo("1_B6.3a");
                kopf.VariantenNrInReport = 156;
                varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT001B6.3a_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                            new BT_DruckVarWert("BT001B6.3a_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                            new BT_DruckVarWert("BT001B6.3a_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                        };
                kopf.VariablenListe = varWerte;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                druckInfoKopf = kopf;

                kopf = new BT_DruckInfo("1_B6.3b");
                kopf.VariantenNrInReport = 157;
                kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                kopf.VariablenListe = new List<BT_DruckVarWert>();

                for (i = 1; i < _elProdHv.DauerInJahren(); i++)
                {
                    varWerte = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT001B6.3b_Z1", SucheTerminZuBetrag(_hvProd, i, 
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheBetragsfreie_112, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B6.3b_Z2", GarantierteRenteBeiBeitragsfreistellung(_hvProd, i)),
                        new BT_DruckVarWert("BT001B6.3b_Z3", GesamteRenteBeiBeitragsfreistellung(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                        new BT_DruckVarWert("BT001B6.3b_Z4", GesamteRenteBeiBeitragsfreistellung(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                        new BT_DruckVarWert("BT001B6.3b_Z5", GesamteRenteBeiBeitragsfreistellung(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                    };
                    kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                }
                kopf.TabellenKopf = druckInfoKopf;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
            }

            if (_elProdHv.IstFondsgebunden() && _elProdHv.IstInvestmentorientierteRente_R())
            {
                // Variant 1_B6.4 (numbers 182 and 183) covers fund-linked products with
                // IstInvestmentorientierteRente_R. Its header and rows reuse the key names of
                // 1_B6.1a and 1_B6.1b. Together with 1_B6.1, it covers both values of that flag
                // for fund-linked products.
                kopf = new BT_DruckInfo("1_B6.4a");
                kopf.VariantenNrInReport = 182;
                varWerte = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT001B6.1a_Z1", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                    new BT_DruckVarWert("BT001B6.1a_Z2", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                    new BT_DruckVarWert("BT001B6.1a_Z3", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.UngünstigesSzenario)),
                    new BT_DruckVarWert("BT001B6.1a_Z4", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.DurchschnittlicheMarktentwicklung))
                };
                kopf.VariablenListe = varWerte;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                druckInfoKopf = kopf;

                kopf = new BT_DruckInfo("1_B6.4b");
                kopf.VariantenNrInReport = 183;
                kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                kopf.VariablenListe = new List<BT_DruckVarWert>();

                for (i = 1; i < _elProdHv.DauerInJahren(); i++)
                {
                    // The rows leave out key Z2: there is no guaranteed column here, only the four
                    // GesamteRenteBeiBeitragsfreistellung totals.
                    varWerte = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT001B6.1b_Z1", SucheTerminZuBetrag(_hvProd, i, 
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheBetragsfreie_112, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B6.1b_Z3", GesamteRenteBeiBeitragsfreistellung(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                        new BT_DruckVarWert("BT001B6.1b_Z4", GesamteRenteBeiBeitragsfreistellung(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                        new BT_DruckVarWert("BT001B6.1b_Z5", GesamteRenteBeiBeitragsfreistellung(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i)),
                        new BT_DruckVarWert("BT001B6.1b_Z6", GesamteRenteBeiBeitragsfreistellung(_hvProd, BT_ST_Szenario.DurchschnittlicheMarktentwicklung, i))
                    };
                    kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                }
                kopf.TabellenKopf = druckInfoKopf;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);
            }

            // Inhaltsverzeichnis Besonderheit BU-Klausel 1_B6.a.1
            if (investorientierteRente)
            {
                // This is the third block gated only by investorientierteRente. With the flag set,
                // the method always appends 1_B4a.1 and 1_B6a.1, but 1_B2a.1 only inside the
                // earlier-start section.
                kopf = new BT_DruckInfo("1_B6a.1");
                kopf.VariantenNrInReport = 181;
                kopf.Abstand = BT_BausteinAbstand.WenigMitPunkt;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);
            }

            // Inhaltsverzeichnis Anbieterwechsel 1_B7.1a - c
            druckInfo = new BT_DruckInfo("1_B102");
            // The section "Guthaben bei Anbieterwechsel" is started unconditionally, with intro
            // 1_B102 (number 158).
            druckInfo.VariantenNrInReport = 158;
            druckInfo.BausteinAufNeuerSeite = true;
            varWerte = new List<BT_DruckVarWert> 
                        {
                            new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv))
                        };
            druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Guthaben bei Anbieterwechsel", EintragAnzeigen = true };
            m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
            druckInfo.VariablenListe = varWerte;
            m_variantenListe.Add(druckInfo);

            if (_elProdHv.IstFondsgebunden())
            {
                kopf = new BT_DruckInfo("1_B7.1a");
                kopf.VariantenNrInReport = 159;
                // Fund-linked variant 1_B7.1 stores three ProzentsatzGuthabenAnbieterwechsel rates
                // under the keys BT001B7.2a_Z4 to Z6, the same names that 1_B7.2a uses below.
                varWerte = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT001B7.2a_Z4", ProzentsatzGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                    new BT_DruckVarWert("BT001B7.2a_Z5", ProzentsatzGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                    new BT_DruckVarWert("BT001B7.2a_Z6", ProzentsatzGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                };
                kopf.VariablenListe = varWerte;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                druckInfoKopf = kopf;

                kopf = new BT_DruckInfo("1_B7.1b");
                kopf.VariantenNrInReport = 160;
                kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                kopf.VariablenListe = new List<BT_DruckVarWert>();

                // As in the other tables after the surrender section, rows run from 1 to
                // DauerInJahren minus 1, and none are built when the duration is null.
                for (i = 1; i < _elProdHv.DauerInJahren(); i++)
                {
                    // Dates come from SucheTerminZuBetrag on GesamtesGuthabenBeiRente_102, and
                    // amounts from GesamtesGuthabenAnbieterwechsel for three scenarios. Key Z2 is
                    // not used.
                    varWerte = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT001B7.1b_Z1", SucheTerminZuBetrag(_hvProd, i, 
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamtesGuthabenBeiRente_102, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B7.1b_Z3", GesamtesGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                        new BT_DruckVarWert("BT001B7.1b_Z4", GesamtesGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                        new BT_DruckVarWert("BT001B7.1b_Z5", GesamtesGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                    };
                    kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                }
                kopf.TabellenKopf = druckInfoKopf;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);
            }

            if (_elProdHv.IstKonventionell() && _elProdHv.HatInvestBonus())
            {
                // Conventional variant 1_B7.2 with HatInvestBonus has the same header rates and
                // keys as 1_B7.1a. Its rows use BT001B7.2b keys.
                kopf = new BT_DruckInfo("1_B7.2a");
                kopf.VariantenNrInReport = 161;
                varWerte = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("BT001B7.2a_Z4", ProzentsatzGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B7.2a_Z5", ProzentsatzGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                        new BT_DruckVarWert("BT001B7.2a_Z6", ProzentsatzGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                    };
                kopf.VariablenListe = varWerte;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                druckInfoKopf = kopf;

                kopf = new BT_DruckInfo("1_B7.2b");
                kopf.VariantenNrInReport = 162;
                kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                kopf.VariablenListe = new List<BT_DruckVarWert>();

                for (i = 1; i < _elProdHv.DauerInJahren(); i++)
                {
                    varWerte = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT001B7.2b_Z1", SucheTerminZuBetrag(_hvProd, i, 
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamtesGuthabenBeiRente_102, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B7.2b_Z3", GesamtesGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                        new BT_DruckVarWert("BT001B7.2b_Z4", GesamtesGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                        new BT_DruckVarWert("BT001B7.2b_Z5", GesamtesGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                    };
                    kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                }
                kopf.TabellenKopf = druckInfoKopf;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);
            }
            if (_elProdHv.IstKonventionell() && !_elProdHv.HatInvestBonus())
            {
                kopf = new BT_DruckInfo("1_B7.3a");
                kopf.VariantenNrInReport = 163;
                // Conventional variant 1_B7.3 without HatInvestBonus takes its header rates from
                // GesamtZinssatzGuthabenAnbieterwechsel rather than
                // ProzentsatzGuthabenAnbieterwechsel.
                varWerte = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT001B7.3a_Z1", GesamtZinssatzGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.NeutralePrognose)),
                    new BT_DruckVarWert("BT001B7.3a_Z2", GesamtZinssatzGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.GuenstigePrognose)),
                    new BT_DruckVarWert("BT001B7.3a_Z3", GesamtZinssatzGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.UngünstigesSzenario))
                };
                kopf.VariablenListe = varWerte;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);

                druckInfoKopf = kopf;

                kopf = new BT_DruckInfo("1_B7.3b");
                kopf.VariantenNrInReport = 164;
                kopf.ZusatzInfo = BT_BausteinZusatzInfo.NormalerAbschnitt;
                kopf.Abstand = BT_BausteinAbstand.WenigMitHinweisAufNo;
                kopf.VariablenListe = new List<BT_DruckVarWert>();

                for (i = 1; i < _elProdHv.DauerInJahren(); i++)
                {
                    varWerte = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("BT001B7.3b_Z1", SucheTerminZuBetrag(_hvProd, i, 
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamtesGuthabenBeiRente_102, BT_ST_Szenario.NeutralePrognose)),
                        new BT_DruckVarWert("BT001B7.3b_Z3", GesamtesGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.NeutralePrognose, i)),
                        new BT_DruckVarWert("BT001B7.3b_Z4", GesamtesGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.GuenstigePrognose, i)),
                        new BT_DruckVarWert("BT001B7.3b_Z5", GesamtesGuthabenAnbieterwechsel(_hvProd, BT_ST_Szenario.UngünstigesSzenario, i))
                    };
                    kopf.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, varWerte));
                }
                kopf.TabellenKopf = druckInfoKopf;
                m_inhaltsverzeichnis.Add(kopf.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(kopf);
            }

            // This is the last call of the method. AnhaengenBausteinB1 receives the product,
            // insuredPerson and an empty string, so anything it appends follows the
            // provider-change section.
            AnhaengenBausteinB1(_hvProd, insuredPerson, "");
        }
    }
}
