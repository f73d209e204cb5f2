/*
 * Builds the print blocks for a life product's premium-free benefits section. Each block is a
 * BT_DruckInfo with its report variant number, appended to the inherited m_variantenListe together
 * with a table-of-contents entry in m_inhaltsverzeichnis. AnhaengenBaustein_BT005_B1e adds one
 * hidden block when the insured person's SH or SHR cover has an interest-bearing accumulation.
 * AnhaengenBaustein_BT005_B4 picks one variant family from the main insurance type and the UR
 * cover. It then appends a heading group, a table header, a row table filled from the main
 * product's guaranteed monthly history, and closing blocks. The blocks reach the lists in the
 * order of the Add calls, which is the order they are printed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using SYRIVO.Net.BL;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Leben;

using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;


namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Klasse fuer das BipRo-Serie: "Leben" fuer Klassen aus: Namespace : SYRIVO.Net.BL.LebenDruck
    /// </summary>
    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {
        /// <summary>
        /// Appends block 5_B1e.1 (variant 1042) only when the insured person has an SH or SHR cover
        /// that reports an interest-bearing accumulation; otherwise nothing is added.
        /// </summary>
        public void AnhaengenBaustein_BT005_B1e(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod)
        {
            BT_ArbeitskraftAbsicherung si = null;

            // The insured person is resolved from PartnerListe twice, once for the check and once
            // for the lookup, so both calls see the same partner list.
            if (_prod.SchnellHilfeJn(_prod.GetVersichertePersonHV(PartnerListe)))
            {
                si = _prod.GetSchnellHilfeSHOderSHR(_prod.GetVersichertePersonHV(PartnerListe));
            }

            // si stays null when SchnellHilfeJn is false, so the short-circuit keeps
            // HatVerzinslicheAnsammlung from being called on null.
            if (si != null && si.HatVerzinslicheAnsammlung() == true)
            {
                BT_DruckInfo x5BIE1 = new BT_DruckInfo("5_B1e.1");

                x5BIE1.VariantenNrInReport = 1042;
                // The entry is added to the contents list but hidden, so the block is tracked
                // there without appearing in the printed index.
                m_inhaltsverzeichnis.Add(x5BIE1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });

                m_variantenListe.Add(x5BIE1);
            }
        }

        /// <summary>
        /// Appends the premium-free benefits section for the main insurance. The a block carries
        /// the visible contents entry and text variables, b is the table header, c holds one row
        /// per history entry after the first, and the remaining blocks depend on the variant.
        /// </summary>
        public void AnhaengenBaustein_BT005_B4(BT_Produkt _prod)
        {
            // Both resets run before any date or rent lookup in this method.
            ResetUeberschuesse(_prod);
            ResetUeberschuesseZuzahlung(_prod);

            BT_Elementarprodukt el = _prod.GetHauptVersicherung();
            DateTime? s;
            // s is the date for index 0 and is passed as the reference date to every UR rent
            // lookup in the row loops. With a broken insurance year it comes from the
            // cumulated-payments entry in the Garantiefall scenario; otherwise it comes from the
            // gross-premium entry.
            if (el.HatGebrochenesVersJahr() == true)
            {
                s = SucheTerminZuBetragDateTime(_prod, 0, SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, DM.Bipro.Datentypen.BT_ST_Szenario.Garantiefall);
            }
            else
            {
                s = SucheTerminZuBetragDateTime(_prod, 0, SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);
            }

            // The row count comes from the guaranteed monthly history of _hvProd, not of _prod, so
            // the table length follows that product's history.
            BT_Verlauf bv = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_111);

            int zeilen = 0;
            // With no matching history, zeilen stays 0 and every row loop below is skipped,
            // leaving the table blocks with an empty VariablenListe.
            if (bv != null)
                zeilen = bv.Verlaufseintrag.Count();


            // Branch order matters. SBU with UR comes first, then SGU with or without UR, then any
            // non-SBU product. An SBU product without UR that is not SGU matches none of the
            // branches and appends nothing.
            if (el.IstSbu() && _prod.URJn(insuredPerson) == true)
            {
                BT_DruckInfoGruppen x5BIVA = new BT_DruckInfoGruppen("5_B4.2a");
                x5BIVA.VariantenNrInReport = 1058;
                x5BIVA.BausteinAufNeuerSeite = true;

                // The blank test is made on PlusText(_elProdHv), while BT000_Z7 below is filled
                // from PlusText(el). When that text is empty, a BlockUeb element of kind Block
                // with AddDeleteZeile(1, 1) is added to the group.
                if (string.IsNullOrWhiteSpace(PlusText(_elProdHv)) == true)
                {
                    BT_DruckInfoErweitert x1 = new BT_DruckInfoErweitert("BlockUeb");
                    x1.ZusatzInfo = BT_BausteinZusatzInfo.Block;
                    x1.AddDeleteZeile(1, 1);
                    x5BIVA.AddGruppeelemente(x1);
                }

                // These are the text variables of the heading group: the plus text of the main
                // insurance and the text block from LiefereTextBausteinBT005_B4c.
                List<BT_DruckVarWert> l1 = new List<BT_DruckVarWert>()
                {
                    new BT_DruckVarWert("BT000_Z7"             , PlusText(el)),
                    new BT_DruckVarWert("BT005_B4c"            , LiefereTextBausteinBT005_B4c(_prod))
                };

                // This is the one contents entry in the section that is shown; every other block
                // gets a hidden entry.
                x5BIVA.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Beitragsfreistellung", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(x5BIVA.Inhaltsverzeichnis);
                x5BIVA.VariablenListe = l1;
                m_variantenListe.Add(x5BIVA);

                // The b block is appended before the row table and is later attached to it as
                // TabellenKopf.
                BT_DruckInfo x5BIE2 = new BT_DruckInfo("5_B4.2b");
                x5BIE2.VariantenNrInReport = 1059;
                m_inhaltsverzeichnis.Add(x5BIE2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(x5BIE2);

                // A reference to the header is kept because x5BIE2 is reused for the next block.
                BT_DruckInfo x5BIE3 = x5BIE2;

                x5BIE2 = new BT_DruckInfo("5_B4.2c");
                x5BIE2.VariantenNrInReport = 1060;
                // Spacing x5 and the Baustein marker are set only on the row table.
                x5BIE2.Abstand = BT_BausteinAbstand.x5; x5BIE2.ZusatzInfo = BT_BausteinZusatzInfo.Baustein;

                x5BIE2.VariablenListe = new List<BT_DruckVarWert>();

                BT_ArbeitskraftAbsicherung ua = _prod.GetUnfallrenteUR(insuredPerson);
                // Rows start at index 1, so the entry at index 0 (whose date is s) gets no row.
                // With zeilen = 4 the rows are Zeile1, Zeile2 and Zeile3; with zeilen 0 or 1 there
                // are none.
                for (int y = 1; y < zeilen; y++)
                {
                    DateTime? d;
                    // The date source follows the same broken-year rule as s, only at row index y.
                    if (el.HatGebrochenesVersJahr() == true)
                    {
                        d = SucheTerminZuBetragDateTime(_prod, y, SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, DM.Bipro.Datentypen.BT_ST_Szenario.Garantiefall);
                    }
                    else
                    {
                        d = SucheTerminZuBetragDateTime(_prod, y, SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);
                    }

                    // A missing date prints as an empty string; otherwise the format is
                    // dd.MM.yyyy, e.g. 01.07.2030.
                    List<BT_DruckVarWert> l2 = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("Datum" , d.HasValue ? d.Value.ToString("dd.MM.yyyy") : ""),
                        new BT_DruckVarWert("Rente" , GarantierteRenteBeiBeitragsfreistellung(_prod, y))
                    };

                    // The UR rent lookup signals an absent value with the literal string "NULL",
                    // which is printed as an empty Rente2. The lookup runs twice when it has a
                    // value.
                    if (GarantierteRenteBeiBeitragsfreistellung(ua, y, s) != "NULL")
                        l2.Add(new BT_DruckVarWert("Rente2", GarantierteRenteBeiBeitragsfreistellung(ua, y, s)));
                    else
                        l2.Add(new BT_DruckVarWert("Rente2", ""));
                    // Each row becomes one variable named Zeile plus its index, whose value is the
                    // nested list of Datum, Rente and Rente2.
                    x5BIE2.VariablenListe.Add(new BT_DruckVarWert("Zeile" + y, l2));
                }

                // Linking the header lets the row table refer to the b block that was appended
                // just before it.
                x5BIE2.TabellenKopf = x5BIE3;

                m_inhaltsverzeichnis.Add(x5BIE2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(x5BIE2);

                // The d block closes the table with spacing x1.
                x5BIE2 = new BT_DruckInfo("5_B4.2d");
                x5BIE2.VariantenNrInReport = 1061;
                x5BIE2.Abstand = BT_BausteinAbstand.x1;
                m_inhaltsverzeichnis.Add(x5BIE2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(x5BIE2);

            }
            else if (el.IstSgu() == true)
            {
                // For SGU the UR check picks between the 5_B4.3 family (with a Rente2 column) and
                // the 5_B4.4 family (date and rent only).
                if (_prod.URJn(insuredPerson) == true)
                {
                    BT_DruckInfoGruppen x5BIVA = new BT_DruckInfoGruppen("5_B4.3a");
                    x5BIVA.VariantenNrInReport = 1090;
                    x5BIVA.BausteinAufNeuerSeite = true;
                    if (string.IsNullOrWhiteSpace(PlusText(_elProdHv)) == true)
                    {
                        BT_DruckInfoErweitert x1 = new BT_DruckInfoErweitert("BlockUeb");
                        x1.ZusatzInfo = BT_BausteinZusatzInfo.Block;
                        x1.AddDeleteZeile(1, 1);
                        x5BIVA.AddGruppeelemente(x1);
                    }
                    List<BT_DruckVarWert> l1 = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("BT000_Z7"             , PlusText(el)),
                        new BT_DruckVarWert("BT005_B4c"            , LiefereTextBausteinBT005_B4c(_prod))
                    };

                    x5BIVA.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Beitragsfreistellung", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(x5BIVA.Inhaltsverzeichnis);
                    x5BIVA.VariablenListe = l1;
                    m_variantenListe.Add(x5BIVA);

                    BT_DruckInfo x5BIE2 = new BT_DruckInfo("5_B4.3b");
                    x5BIE2.VariantenNrInReport = 1091;
                    m_inhaltsverzeichnis.Add(x5BIE2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(x5BIE2);

                    BT_DruckInfo x5BIE3 = x5BIE2;

                    x5BIE2 = new BT_DruckInfo("5_B4.3c");
                    x5BIE2.VariantenNrInReport = 1092;
                    x5BIE2.Abstand = BT_BausteinAbstand.x5; x5BIE2.ZusatzInfo = BT_BausteinZusatzInfo.Baustein;

                    x5BIE2.VariablenListe = new List<BT_DruckVarWert>();

                    // ua is the UR cover of the insured person and feeds Rente2 in every row,
                    // together with the reference date s.
                    BT_ArbeitskraftAbsicherung ua = _prod.GetUnfallrenteUR(insuredPerson);
                    for (int y = 1; y < zeilen; y++)
                    {
                        DateTime? d;
                        if (el.HatGebrochenesVersJahr() == true)
                        {
                            d = SucheTerminZuBetragDateTime(_prod, y, SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, DM.Bipro.Datentypen.BT_ST_Szenario.Garantiefall);
                        }
                        else
                        {
                            d = SucheTerminZuBetragDateTime(_prod, y, SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);
                        }

                        List<BT_DruckVarWert> l2 = new List<BT_DruckVarWert>()
                        {
                            new BT_DruckVarWert("Datum" , d.HasValue ? d.Value.ToString("dd.MM.yyyy") : ""),
                            new BT_DruckVarWert("Rente" , GarantierteRenteBeiBeitragsfreistellung(_prod, y))
                        };

                        if (GarantierteRenteBeiBeitragsfreistellung(ua, y, s) != "NULL")
                            l2.Add(new BT_DruckVarWert("Rente2", GarantierteRenteBeiBeitragsfreistellung(ua, y, s)));
                        else
                            l2.Add(new BT_DruckVarWert("Rente2", ""));

                        x5BIE2.VariablenListe.Add(new BT_DruckVarWert("Zeile" + y, l2));
                    }

                    x5BIE2.TabellenKopf = x5BIE3;

                    m_inhaltsverzeichnis.Add(x5BIE2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(x5BIE2);

                    x5BIE2 = new BT_DruckInfo("5_B4.3d");
                    x5BIE2.VariantenNrInReport = 1093; x5BIE2.Abstand = BT_BausteinAbstand.x1;
                    m_inhaltsverzeichnis.Add(x5BIE2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(x5BIE2);

                    // Block 5_B4b.2 (variant 1063) is appended only when an SH cover exists for
                    // the insured person resolved from PartnerListe.
                    if (_prod.GetSchnellHilfeSH(_prod.GetVersichertePersonHV(PartnerListe)) != null)
                    {
                        x5BIE2 = new BT_DruckInfo("5_B4b.2");
                        x5BIE2.VariantenNrInReport = 1063;
                        x5BIE2.Abstand = BT_BausteinAbstand.x5;
                        m_inhaltsverzeichnis.Add(x5BIE2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                        m_variantenListe.Add(x5BIE2);
                    }

                    // This call comes after all blocks of this branch, so anything it appends is
                    // placed after them.
                    LiefereBausteinBT000_BZVS1a(_prod);
                }
                else
                {
                    // The SGU variant without UR has no d closing block. Its rows carry only a
                    // date and the guaranteed rent.
                    BT_DruckInfoGruppen x5BIVA = new BT_DruckInfoGruppen("5_B4.4a");
                    x5BIVA.VariantenNrInReport = 1094;
                    x5BIVA.BausteinAufNeuerSeite = true;
                    if (string.IsNullOrWhiteSpace(PlusText(_elProdHv)) == true)
                    {
                        BT_DruckInfoErweitert x1 = new BT_DruckInfoErweitert("BlockUeb");
                        x1.ZusatzInfo = BT_BausteinZusatzInfo.Block;
                        x1.AddDeleteZeile(1, 1);
                        x5BIVA.AddGruppeelemente(x1);
                    }

                    List<BT_DruckVarWert> l1 = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("BT000_Z7", PlusText(el)),
                        new BT_DruckVarWert("BT005_B4c", LiefereTextBausteinBT005_B4c(_prod))
                    };
                    x5BIVA.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Beitragsfreistellung", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(x5BIVA.Inhaltsverzeichnis);
                    x5BIVA.VariablenListe = l1;
                    m_variantenListe.Add(x5BIVA);

                    BT_DruckInfo x5BIE2 = new BT_DruckInfo("5_B4.4b");
                    x5BIE2.VariantenNrInReport = 1095;
                    m_inhaltsverzeichnis.Add(x5BIE2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(x5BIE2);

                    BT_DruckInfo x5BIE3 = x5BIE2;

                    x5BIE2 = new BT_DruckInfo("5_B4.4c");
                    x5BIE2.VariantenNrInReport = 1096;
                    x5BIE2.Abstand = BT_BausteinAbstand.x5;
                    x5BIE2.ZusatzInfo = BT_BausteinZusatzInfo.Baustein;
                    x5BIE2.VariablenListe = new List<BT_DruckVarWert>();

                    for (int y = 1; y < zeilen; y++)
                    {
                        List<BT_DruckVarWert> l2 = new List<BT_DruckVarWert>();
                        // Here the date is taken directly from the guaranteed monthly history
                        // entry at index y as text, with no broken-year distinction.
                        l2.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, y, SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_111)));
                        l2.Add(new BT_DruckVarWert("Rente", GarantierteRenteBeiBeitragsfreistellung(_prod, y)));

                        x5BIE2.VariablenListe.Add(new BT_DruckVarWert("Zeile" + y, l2));

                    }

                    x5BIE2.TabellenKopf = x5BIE3;

                    m_inhaltsverzeichnis.Add(x5BIE2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(x5BIE2);

                    // The SH check is the same as in the UR branch and adds the same 5_B4b.2
                    // block.
                    if (_prod.GetSchnellHilfeSH(_prod.GetVersichertePersonHV(PartnerListe)) != null)
                    {
                        x5BIE2 = new BT_DruckInfo("5_B4b.2");
                        x5BIE2.VariantenNrInReport = 1063;
                        x5BIE2.Abstand = BT_BausteinAbstand.x5;
                        m_inhaltsverzeichnis.Add(x5BIE2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                        m_variantenListe.Add(x5BIE2);
                    }
                    LiefereBausteinBT000_BZVS1a(_prod);
                }
            }
            else if (el.IstSbu() == false)
            {
                // The non-SBU variant has no Rente2 column and no d closing block.
                BT_DruckInfoGruppen x5BIVA = new BT_DruckInfoGruppen("5_B4.1a");
                x5BIVA.VariantenNrInReport = 1055;
                x5BIVA.BausteinAufNeuerSeite = true;
                if (string.IsNullOrWhiteSpace(PlusText(_elProdHv)) == true)
                {
                    BT_DruckInfoErweitert x1 = new BT_DruckInfoErweitert("BlockUeb");
                    x1.ZusatzInfo = BT_BausteinZusatzInfo.Block;
                    x1.AddDeleteZeile(1, 1);
                    x5BIVA.AddGruppeelemente(x1);
                }
                List<BT_DruckVarWert> l1 = new List<BT_DruckVarWert>()
                {
                    new BT_DruckVarWert("BT000_Z7"             , PlusText(el)),
                    new BT_DruckVarWert("BT005_B4c"            , LiefereTextBausteinBT005_B4c(_prod))
                };
                x5BIVA.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Leistungen bei Beitragsfreistellung", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(x5BIVA.Inhaltsverzeichnis);
                x5BIVA.VariablenListe = l1;
                m_variantenListe.Add(x5BIVA);
                // The Z16 blocks are added right after the heading group, so they come before the
                // table header. The contents list is passed by ref.
                LiefereBausteinZuVariable_BT000_Z16(_prod, insuredPerson, ref m_inhaltsverzeichnis);

                BT_DruckInfo x5BIE2 = new BT_DruckInfo("5_B4.1b");
                x5BIE2.VariantenNrInReport = 1056;
                m_inhaltsverzeichnis.Add(x5BIE2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(x5BIE2);

                BT_DruckInfo x5BIE3 = x5BIE2;

                x5BIE2 = new BT_DruckInfo("5_B4.1c");
                x5BIE2.VariantenNrInReport = 1057;
                x5BIE2.Abstand = BT_BausteinAbstand.x5;
                x5BIE2.ZusatzInfo = BT_BausteinZusatzInfo.Baustein;
                x5BIE2.VariablenListe = new List<BT_DruckVarWert>();

                // The rows are built the same way as in the SGU variant without UR, from index 1
                // up to zeilen - 1.
                for (int y = 1; y < zeilen; y++)
                {
                    List<BT_DruckVarWert> l2 = new List<BT_DruckVarWert>();
                    l2.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, y, SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_111)));
                    l2.Add(new BT_DruckVarWert("Rente", GarantierteRenteBeiBeitragsfreistellung(_prod, y)));

                    x5BIE2.VariablenListe.Add(new BT_DruckVarWert("Zeile" + y, l2));
                }

                x5BIE2.TabellenKopf = x5BIE3;

                m_inhaltsverzeichnis.Add(x5BIE2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(x5BIE2);

                // This call runs before the optional 5_B4a.2 block, so that block ends up after
                // anything the call appends.
                LiefereBausteinBT000_BZVS1a(_prod);
                // 5_B4a.2 (variant 1062) is added only when the product has at least one
                // supplementary insurance and HatNESZ is false.
                if ((_prod.GetZusatzVersicherungen().Count > 0) && (_prod.HatNESZ() == false))
                {

                    x5BIE2 = new BT_DruckInfo("5_B4a.2");
                    x5BIE2.VariantenNrInReport = 1062; x5BIE2.Abstand = BT_BausteinAbstand.x5;
                    m_inhaltsverzeichnis.Add(x5BIE2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                    m_variantenListe.Add(x5BIE2);

                }
            }
        }
    }
}
