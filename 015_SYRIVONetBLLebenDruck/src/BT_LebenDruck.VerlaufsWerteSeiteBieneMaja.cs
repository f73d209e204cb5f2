/*
 * Builds the ordered print blocks for a value-progression section of a life insurance document by
 * appending to the shared fields m_variantenListe and m_inhaltsverzeichnis. It reads the main
 * product _hvProd with its element _elProdHv and, when present, the death-cover product _todProd
 * with _elProdTod. It chooses blocks by product kind (IstIbu, IstSbu), by the partners present and
 * by the dynamic projection flag of the main insurance. Yearly tables follow one pattern: a header
 * block, then a row block holding one nested "Zeile"+i variable list per contract year and linked
 * back through TabellenKopf. Every block created directly here is paired with one contents entry,
 * and only the entries of section-opening group blocks are marked to be shown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Returns nothing and works only by appending to the variant and contents lists, directly
        /// or through the AnhaengenBaustein helpers. The calls run in a fixed sequence, so the
        /// order of the statements below is the order of the blocks in the variant list.
        /// </summary>
        private void verlaufsWerteSeiteBieneMaja()
        {
            // Surplus values of _hvProd, both regular and for additional payments, are reset
            // before any block is built, so every helper below that reads _hvProd sees the reset
            // state.
            ResetUeberschuesse(_hvProd);
            ResetUeberschuesseZuzahlung(_hvProd);
            // These locals are shared by all sections below, and each section assigns them before
            // reading them. druckInfoTabellenKopf only ever links a row block to the header block
            // created just before it in the same section.
            BT_DruckInfo druckInfo;
            BT_DruckInfoGruppen druckInfoGruppen;
            BT_DruckInfo druckInfoTabellenKopf;
            List<BT_DruckVarWert> varBliste;
            BT_DruckInfoErweitert deleteZeile;
            // The Versorger partners stay null unless a death-cover product exists. Later code
            // reads them only inside branches that require _todProd, and partnerMvp is checked for
            // null before each use.
            BT_Person partnerVp = null;
            BT_Person partnerMvp = null;
            if (_todProd != null)
            {
                // Both persons are resolved from PartnerListe through the death-cover product, not
                // through the main product.
                partnerVp = _todProd.GetVersichertePersonHV(PartnerListe);
                partnerMvp = _todProd.GetMitVersichertePersonHV(PartnerListe);
            }
            // The flag ends up true unconditionally on the next line, so every later test of
            // blockeLeistungBeiTod passes and those blocks depend only on their other conditions.
            bool blockeLeistungBeiTod = false;
            blockeLeistungBeiTod = true;
            // Opening block: products for which IstIbu or IstSbu holds use the BT005 building
            // blocks here and in later sections, and all other products use the BT003 ones.
            if (_hvProd.IstIbu() || _hvProd.IstSbu())
            {
                AnhaengenBaustein_BT005_B1(_hvProd);
            }
            else
            {
                AnhaengenBaustein_BT003_B1(_hvProd);
            }
            // The same product test is negated, so for non-Ibu/Sbu products the B2 block follows
            // their B1 block directly and before the death-benefit section.
            if (!(_hvProd.IstIbu() || _hvProd.IstSbu()))
                if (blockeLeistungBeiTod)
                    AnhaengenBaustein_BT003_B2(_hvProd);

            //B2.1 Leistung bei Tod
            if (_hvProd.IstIbu())
            {
                // Ibu branch of the death-benefit section: a single group block whose only
                // variable, BT000_Z7, carries the plus text of _elProdHv.
                varBliste = new List<BT_DruckVarWert>
                                {
                                    new BT_DruckVarWert("BT000_Z7",
                                                        PlusText(_elProdHv))
                                };
                // The group starts on a new page, and its contents entry is visible with the title
                // for death benefits.
                druckInfoGruppen = new BT_DruckInfoGruppen("5_B2.1")
                                       {
                                           VariantenNrInReport = 1050,
                                           BausteinAufNeuerSeite = true,
                                           Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                                                                    {
                                                                        Inhalt = "Leistungen bei Tod",
                                                                        EintragAnzeigen = true
                                                                    }
                                       };
                // The same entry object is held by the group and added to the contents list, so
                // both lists grow by one together.
                m_inhaltsverzeichnis.Add(druckInfoGruppen.Inhaltsverzeichnis);
                druckInfoGruppen.VariablenListe = varBliste;
                m_variantenListe.Add(druckInfoGruppen);
            }
            else if (_todProd != null || _elProdHv.IstJuniorSchutzBriefOhneVersorger())
            {
                // Reached for non-Ibu products that have a death-cover product, or whose element
                // is a Junior-Schutzbrief without Versorger. B5 and B6 come first. The BT004 B2
                // block for the death-cover product is added only when _todProd exists, because in
                // the Junior-Schutzbrief case this branch can be entered with _todProd null.
                AnhaengenBaustein_BT003_B5(_hvProd);
                AnhaengenBaustein_BT003_B6(_hvProd);
                if (_todProd != null)
                    AnhaengenBaustein_BT004_B2(_todProd, true);
            }
            else if (!_hvProd.IstSbu())
            {
                //B4.1a-d Leistungen vor Rentenbeginn
                druckInfoGruppen = new BT_DruckInfoGruppen("7_B4.1a")
                                       {
                                           VariantenNrInReport = 1700,
                                           BausteinAufNeuerSeite = true
                                       };
                // Remaining case: neither Ibu nor Sbu, no death-cover product and no
                // Junior-Schutzbrief without Versorger. Sbu products reach none of these branches
                // and get no block in this section. When the plus text is null, empty or
                // whitespace, a BlockUeb element marked q2 with one delete-row instruction,
                // AddDeleteZeile(1, 1), is added to the group. The same pattern recurs in every
                // later group block.
                if (String.IsNullOrWhiteSpace(PlusText(_elProdHv)))
                {
                    deleteZeile = new BT_DruckInfoErweitert("BlockUeb")
                                        {
                                            ZusatzInfo = BT_BausteinZusatzInfo.q2
                                        };
                    deleteZeile.AddDeleteZeile(1, 1);
                    druckInfoGruppen.AddGruppeelemente(deleteZeile);
                }
                // Proz is the raw Tarifstufe as text. A Tarifstufe without a value becomes an
                // empty string through Nullable ToString, while the calculation below treats it as
                // 0.
                varBliste = new List<BT_DruckVarWert>
                                {
                                    new BT_DruckVarWert("BT000_Z7",
                                                        PlusText(_elProdHv)),
                                    new BT_DruckVarWert("Proz",
                                                        _elProdHv.Tarifstufe.
                                                            ToString())
                                };
                // Wert is a percentage of the premium sum: the Beitragssumme of _elProdHv times
                // Tarifstufe divided by 100. For example, a sum of 24,000 and a Tarifstufe of 105
                // give 25,200.00. A missing Tarifstufe gives 0.00.
                decimal x =
                    _elProdHv.GetVersicherungssummeOderLeistungWert(
                        BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
                x = x * (_elProdHv.Tarifstufe.GetValueOrDefault()) / 100;
                // The amount is rounded to two places away from zero before N2 formatting, so the
                // printed text shows this explicitly rounded value. For example, 12.345 becomes
                // 12.35.
                x = Math.Round(x, 2, MidpointRounding.AwayFromZero);
                varBliste.Add(new BT_DruckVarWert("Wert", x.ToString("N2")));
                // Here the visible contents entry is added on its own and not stored in the
                // group's Inhaltsverzeichnis property, unlike the other group blocks in this
                // method.
                m_inhaltsverzeichnis.Add(new BT_Inhaltsverzeichnis()
                                             {
                                                 Inhalt =
                                                     "Leistungen bei Tod vor Rentenbeginn",
                                                 EintragAnzeigen = true
                                             });
                druckInfoGruppen.VariablenListe = varBliste;
                m_variantenListe.Add(druckInfoGruppen);
                // B4c.1 is added only when the entry age computed from _hvProd and
                // mitversicherterPerson is below 8. The same test is evaluated again further down
                // for B4d.1, so both blocks appear together or not at all.
                if (
                    BT_EintrittsalterHV.Eintrittsalter(_hvProd, mitversicherterPerson) <
                    8)
                {
                    //B4c.1
                    druckInfo = new BT_DruckInfo("7_B4c.1")
                                    {
                                        VariantenNrInReport = 1705,
                                        Abstand = BT_BausteinAbstand.a010
                                    };
                    // A hidden contents entry (EintragAnzeigen false) keeps the contents list in
                    // step with the variant list for this block.
                    m_inhaltsverzeichnis.Add(new BT_Inhaltsverzeichnis()
                    {
                        EintragAnzeigen = false
                    });
                    m_variantenListe.Add(druckInfo);
                }
                // B4.1b follows in every run of this branch, with the same a010 spacing as B4c.1.
                druckInfo = new BT_DruckInfo("7_B4.1b")
                                {
                                    VariantenNrInReport = 1701,
                                    Abstand = BT_BausteinAbstand.a010
                                };
                m_inhaltsverzeichnis.Add(new BT_Inhaltsverzeichnis()
                {
                    EintragAnzeigen = false
                });
                m_variantenListe.Add(druckInfo);
                // The helper block sits between B4.1b and B4a.1, so moving this call changes the
                // block order in the variant list.
                AnhaengenBaustein_BT003_B5b(_hvProd);
                // B4a.1 gets only a Datum variable. It is appended after that date is computed
                // below.
                druckInfo = new BT_DruckInfo("7_B4a.1")
                                {
                                    VariantenNrInReport = 1702
                                };

                // vpAlter stays null without a co-insured person. The year difference below then
                // stays 0, and B4d.1 later treats the age as 0.
                int? vpAlter = null;
                if (mitversicherterPerson != null)
                {
                    vpAlter = BT_EintrittsalterHV.Eintrittsalter(_hvProd, mitversicherterPerson);
                }
                // The year difference is UebergangsalterKind minus vpAlter. For example, a
                // transition age of 18 and an age of 5 give 13, so Datum is Beginn plus 13 years.
                // If either value is missing, the difference is 0 and Datum equals the beginning
                // date. A transition age below the current age gives a negative shift and an
                // earlier year.
                int jahrDifferenzUebergangsalter = 0;
                if (_hvProd.BieneMajaDaten != null && _hvProd.BieneMajaDaten.UebergangsalterKind != null)
                {
                    if (_hvProd.BieneMajaDaten.UebergangsalterKind != null && vpAlter != null)
                    {
                        jahrDifferenzUebergangsalter = (_hvProd.BieneMajaDaten.UebergangsalterKind ?? 0)
                                                        -
                                                        (vpAlter ?? 0);
                    }
                }

                // The cast needs Beginn_DateTime to hold a date and throws otherwise. The shifted
                // date is printed as day.month.year.
                druckInfo.VariablenListe.Add(
                    new BT_DruckVarWert("Datum",
                                        ((DateTime)_elProdHv.Beginn_DateTime).AddYears(jahrDifferenzUebergangsalter).ToString("dd.MM.yyyy")));
                // The assignment inside Add stores one entry object both on the block and in the
                // contents list.
                m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    EintragAnzeigen = false
                });
                m_variantenListe.Add(druckInfo);
                // Second age test. For ages below 8, B4d.1 shows the date when the age reaches 8,
                // plus the guaranteed death benefit. For example, an age of 5 gives 8 - 5 = 3, so
                // Datum is Beginn plus 3 years. With vpAlter null the shift is the full 8 years.
                if (
                    BT_EintrittsalterHV.Eintrittsalter(_hvProd, mitversicherterPerson) <
                    8)
                {
                    //B4d.1
                    int anzJahreZuJungerKind = 8 - (vpAlter ?? 0);
                    druckInfo = new BT_DruckInfo("7_B4d.1")
                                    {
                                        VariantenNrInReport = 1703,
                                        Abstand = BT_BausteinAbstand.a010
                                    };
                    // A fresh list is used for this block. Wert is the guaranteed death benefit of
                    // _elProdHv, formatted with N0 and so rounded to whole units.
                    List<BT_DruckVarWert> varBliste1 = new List<BT_DruckVarWert>();
                    varBliste1.Add(new BT_DruckVarWert("Datum",
                                           ((DateTime) _elProdHv.Beginn_DateTime).AddYears(anzJahreZuJungerKind).ToString("dd.MM.yyyy")));
                    varBliste1.Add(new BT_DruckVarWert("Wert",
                                        _elProdHv.GetVersicherungssummeOderLeistungWert(
                                            BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung).ToString("N0")));
                    // varBliste is pointed at the new list only so it can be assigned to the
                    // block's variables below.
                    varBliste = varBliste1;
                    m_inhaltsverzeichnis.Add(new BT_Inhaltsverzeichnis()
                    {
                        EintragAnzeigen = false
                    });
                    druckInfo.VariablenListe = varBliste;
                    m_variantenListe.Add(druckInfo);
                }
                // B6 closes this pre-pension section, just as it follows B5 in the death-cover
                // branch above.
                AnhaengenBaustein_BT003_B6(_hvProd);
            }
            //ENDE B4.1 Leistung bei Tod vor Rentenbeginn

            if (_hvProd.IstIbu() || _hvProd.IstSbu())
            {
                // Second part: Ibu/Sbu products get BT005 B5. All others get BT003 B7 and, with a
                // death-cover product, the surrender table for the Versorger cover.
                AnhaengenBaustein_BT005_B5(_hvProd);
            }
            else
            {
               AnhaengenBaustein_BT003_B7(_hvProd);
              // The surrender section B5a.1a to B5a.1d exists only with _todProd, because its rows
              // are read from _todProd and _elProdTod.
              if (_todProd != null)
                {
                    druckInfoGruppen =
                        new BT_DruckInfoGruppen("7_B5a.1a")
                            {VariantenNrInReport = 1720};

                    // Same BlockUeb handling as in the other group blocks, tested on the plus text
                    // of _elProdHv.
                    if (
                        String.IsNullOrWhiteSpace(
                            PlusText(_elProdHv)))
                    {
                        deleteZeile = new BT_DruckInfoErweitert("BlockUeb")
                                          {
                                              ZusatzInfo =
                                                  BT_BausteinZusatzInfo
                                                  .q2
                                          };
                        deleteZeile.AddDeleteZeile(1, 1);
                        druckInfoGruppen.AddGruppeelemente(deleteZeile);
                    }
                    // BT000_Z9 carries the premium text of _elProdTod from Beitragstext with false
                    // as its second argument, and BT000_Z7 carries the plus text of _elProdTod.
                    varBliste = new List<BT_DruckVarWert>
                                    {
                                        new BT_DruckVarWert(
                                            "BT000_Z9",
                                            Beitragstext(
                                                _elProdTod, false)),
                                        new BT_DruckVarWert(
                                            "BT000_Z7",
                                            PlusText(_elProdTod))
                                    };
                    druckInfoGruppen.VariablenListe =
                        varBliste;
                    m_inhaltsverzeichnis.Add(
                        druckInfoGruppen.Inhaltsverzeichnis =
                        new BT_Inhaltsverzeichnis()
                            {
                                Inhalt =
                                    "Leistungen bei Kündigung der Risiko-Lebensversicherung für Versorger",
                                EintragAnzeigen = true
                            });

                    m_variantenListe.Add(
                        druckInfoGruppen);
                    // B5a.1b is kept in druckInfoTabellenKopf and later set as TabellenKopf of the
                    // row block B5a.1c, which links the table body to this header block.
                    druckInfo =
                        new BT_DruckInfo("7_B5a.1b")
                            {VariantenNrInReport = 1721};
                    m_inhaltsverzeichnis.Add(
                        druckInfo.Inhaltsverzeichnis =
                        new BT_Inhaltsverzeichnis()
                            {EintragAnzeigen = false});
                    m_variantenListe.Add(druckInfo);
                    druckInfoTabellenKopf = druckInfo;
                    // Row block: a045 spacing, marker q1, and an empty variable list that the loop
                    // fills with one nested row list per year.
                    druckInfo = new BT_DruckInfo("7_B5a.1c")
                                    {
                                        VariantenNrInReport = 1722,
                                        Abstand = BT_BausteinAbstand.a045,
                                        ZusatzInfo = BT_BausteinZusatzInfo.q1,
                                        VariablenListe =
                                            new List
                                                <BT_DruckVarWert>()
                                    };
                    // Builds one row per contract year from 1 to DauerInJahren minus 1. A 10-year
                    // term gives Zeile1 to Zeile9, and a term of 1 year or less gives no rows.
                    // Each row holds the term found for the guaranteed surrender value of year i,
                    // and that value.
                    for (int i = 1;
                         i < _elProdTod.DauerInJahren();
                         i++)
                    {
                        List<BT_DruckVarWert> varBliste2 = new List<BT_DruckVarWert>();
                        varBliste2.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_todProd, i, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7, null, null)));
                        varBliste2.Add(new BT_DruckVarWert("Rueckkauf", GarantierterRueckkaufswert(_todProd, i)));
    
                        // Each row is stored as a nested variable named Zeile plus the year
                        // number, for example Zeile3 for i = 3.
                        varBliste = varBliste2;

                        druckInfo.VariablenListe.Add(
                            new BT_DruckVarWert(
                                "Zeile" + i,
                                varBliste));
                    }
                    // The header link is set after all rows are added. The header block is already
                    // in the variant list ahead of this row block.
                    druckInfo.TabellenKopf =
                        druckInfoTabellenKopf;
                    m_inhaltsverzeichnis.Add(
                        druckInfo.Inhaltsverzeichnis =
                        new BT_Inhaltsverzeichnis()
                            {EintragAnzeigen = false});
                    m_variantenListe.Add(druckInfo);
                    // B5a.1d closes the surrender section and carries no variables.
                    druckInfo = new BT_DruckInfo("7_B5a.1d")
                                    {
                                        VariantenNrInReport =
                                            1723
                                    };
                    m_inhaltsverzeichnis.Add(
                        druckInfo.Inhaltsverzeichnis =
                        new BT_Inhaltsverzeichnis()
                            {EintragAnzeigen = false});
                    m_variantenListe.Add(druckInfo);
                }//Ende B5a_1
            }
            // B10 is appended for every product kind, between the surrender section and the
            // Versorger paid-up section.
            AnhaengenBaustein_BT003_B10(
                _hvProd);
            // Ibu/Sbu products get BT005 B4. Other products get BT003 B8, which always runs here
            // because the flag is true.
            if (_hvProd.IstIbu() || _hvProd.IstSbu())
            {
                AnhaengenBaustein_BT005_B4(_hvProd);
            }
            else
                if (blockeLeistungBeiTod)
                    AnhaengenBaustein_BT003_B8(_hvProd);

            //B8.1a-c Leistung bei BF der RLV Versorger
            if (_todProd != null && blockeLeistungBeiTod)
                {
                    // date is the term of year 0 of the death-cover product. If its main insurance
                    // has a broken insurance year, the term comes from the cumulated-payments
                    // entry (SummeDerEinzahlungenDer_151). Otherwise it comes from the
                    // gross-premium entry. The same date is passed to every
                    // GarantierteRenteBeiBeitragsfreistellung call below.
                    DateTime? date;
                    if (_todProd.GetHauptVersicherung().
                            HatGebrochenesVersJahr())
                        date = SucheTerminZuBetragDateTime(_todProd, 0,
                                                           BT_EnumLeistungsArtVerlaufEintragErweitert.
                                                               SummeDerEinzahlungenDer_151, 0, null);
                    else
                        date = SucheTerminZuBetragDateTime(_todProd, 0,
                                                           BT_EnumLeistungsArtVerlaufEintragBasis.
                                                               BruttobeitragGemaess_1, null, null);

                    // tDjaN and zDjaN record whether RRaRdJn holds for the insured and for the
                    // co-insured Versorger. zDjaN stays false when there is no co-insured partner.
                    bool tDjaN = _todProd.RRaRdJn(partnerVp);
                    bool zDjaN = false;
                    if (partnerMvp != null)
                        if (_todProd.RRaRdJn(partnerMvp))
                            zDjaN = true;

                    // && binds tighter than ||. The plain table B8.1 is therefore chosen when the
                    // death-cover product has no additional insurances, or when neither flag
                    // holds. Otherwise B8.2 adds pension columns. For example, one additional
                    // insurance with tDjaN true takes the B8.2 path.
                    if (_todProd.GetZusatzVersicherungen().Count == 0 ||
                        !tDjaN &&
                        !zDjaN)
                    {
                        
                        // Paid-up section for the Versorger cover. It starts on a new page with a
                        // visible contents entry, and its BT000_Z7 shows the plus text of
                        // _elProdTod.
                        druckInfoGruppen = new BT_DruckInfoGruppen("7_B8.1a")
                                               {
                                                   VariantenNrInReport =
                                                       1730,
                                                   BausteinAufNeuerSeite
                                                       = true
                                               };
                        // The delete-row element is added when the plus text of _elProdHv is
                        // empty, as in the other group blocks.
                        if (String.IsNullOrWhiteSpace(PlusText(_elProdHv)))
                        {
                            deleteZeile = new BT_DruckInfoErweitert("BlockUeb")
                                              {ZusatzInfo = BT_BausteinZusatzInfo.q2};
                            deleteZeile.AddDeleteZeile(1, 1);
                            druckInfoGruppen.AddGruppeelemente(
                                deleteZeile);
                        }
                        varBliste = new List<BT_DruckVarWert>
                                        {
                                            new BT_DruckVarWert(
                                                "BT000_Z7",
                                                PlusText(
                                                    _elProdTod))
                                        };
                        druckInfoGruppen.Inhaltsverzeichnis =
                            new BT_Inhaltsverzeichnis()
                                {
                                    Inhalt =
                                        "Leistungen bei Beitragsfreistellung der Risiko-Lebensversicherung für Versorger",
                                    EintragAnzeigen = true
                                };
                        m_inhaltsverzeichnis.Add(
                            druckInfoGruppen.Inhaltsverzeichnis);
                        druckInfoGruppen.VariablenListe =
                            varBliste;
                        m_variantenListe.Add(druckInfoGruppen);
                        // B8.1b is stored as the header block for the rows of B8.1c.
                        druckInfo = new BT_DruckInfo("7_B8.1b")
                                        {VariantenNrInReport = 1737};
                        m_inhaltsverzeichnis.Add(
                            druckInfo.Inhaltsverzeichnis =
                            new BT_Inhaltsverzeichnis()
                                {EintragAnzeigen = false});
                        m_variantenListe.Add(druckInfo);
                        druckInfoTabellenKopf = druckInfo;
                        druckInfo = new BT_DruckInfo("7_B8.1c")
                                        {
                                            VariantenNrInReport =
                                                1731,
                                            Abstand =
                                                BT_BausteinAbstand
                                                .a045,
                                            ZusatzInfo = BT_BausteinZusatzInfo.q1,
                                            VariablenListe = new List
                                                    <BT_DruckVarWert>()
                                        };

                        // Rows for years 1 to DauerInJahren minus 1 of _elProdTod. Each row's term
                        // is searched the same way as date above, but for year i, and it uses the
                        // broken-year flag of _todProd itself.
                        for (int i = 1;
                             i < _elProdTod.DauerInJahren();
                             i++)
                        {
                           DateTime? datum;
                            if (_todProd.HatGebrochenesVersJahr())
                                datum = SucheTerminZuBetragDateTime(_todProd, i,
                                                                    BT_EnumLeistungsArtVerlaufEintragErweitert.
                                                                        SummeDerEinzahlungenDer_151, 0, null);
                            else
                                datum = SucheTerminZuBetragDateTime(_todProd, i,
                                                                    BT_EnumLeistungsArtVerlaufEintragBasis.
                                                                        BruttobeitragGemaess_1, null, null);

                            List<BT_DruckVarWert> varBliste1 = new List<BT_DruckVarWert>();
                            // A missing term prints as an empty Datum. Rente holds the total
                            // paid-up sum of the death-cover product for the guarantee scenario in
                            // year i.
                            varBliste1.Add(new BT_DruckVarWert("Datum", datum.HasValue ? datum.Value.ToString("dd.MM.yyyy") : ""));
                            varBliste1.Add(new BT_DruckVarWert("Rente", GesamteBeitragsfreieVersicherungssumme(_todProd, BT_ST_Szenario.Garantie, i)));
                            varBliste = varBliste1;

                            druckInfo.VariablenListe.Add(
                                new BT_DruckVarWert(
                                    "Zeile" + i,
                                    varBliste));
                        }
                        druckInfo.TabellenKopf =
                            druckInfoTabellenKopf;
                        m_inhaltsverzeichnis.Add(
                            druckInfo.Inhaltsverzeichnis =
                            new BT_Inhaltsverzeichnis()
                                {EintragAnzeigen = false});
                        m_variantenListe.Add(druckInfo);
                    }
                    else //b8_2a usw
                    {

                        // B8.2 path: the same group header text as B8.1a, but variant 1732,
                        // followed by tables that add guaranteed pensions on paid-up status.
                        druckInfoGruppen = new BT_DruckInfoGruppen("7_B8.2a")
                                               {
                                                   VariantenNrInReport =
                                                       1732,
                                                   BausteinAufNeuerSeite
                                                       = true
                                               };
                        if (String.IsNullOrWhiteSpace(PlusText(_elProdHv)))
                        {
                            deleteZeile = new BT_DruckInfoErweitert("BlockUeb")
                                              {ZusatzInfo = BT_BausteinZusatzInfo.q2};
                            deleteZeile.AddDeleteZeile(1, 1);
                            druckInfoGruppen.AddGruppeelemente(
                                deleteZeile);
                        }
                        varBliste = new List<BT_DruckVarWert>
                                        {
                                            new BT_DruckVarWert(
                                                "BT000_Z7",
                                                PlusText(
                                                    _elProdTod))
                                        };
                        druckInfoGruppen.Inhaltsverzeichnis =
                            new BT_Inhaltsverzeichnis()
                                {
                                    Inhalt =
                                        "Leistungen bei Beitragsfreistellung der Risiko-Lebensversicherung für Versorger",
                                    EintragAnzeigen = true
                                };
                        m_inhaltsverzeichnis.Add(
                            druckInfoGruppen.Inhaltsverzeichnis);
                        druckInfoGruppen.VariablenListe =
                            varBliste;
                        m_variantenListe.Add(druckInfoGruppen);
                        // The pension components are looked up per person through
                        // GetBuzRenteROderRaOderRd. ehePartner stays null without a co-insured
                        // partner. The single-column branch below checks both for null before
                        // choosing one.
                        BT_ArbeitskraftAbsicherung tauglichkeitProd =
                            _todProd.GetBuzRenteROderRaOderRd(partnerVp);
                        BT_ArbeitskraftAbsicherung ehePartner = null;
                        if (partnerMvp != null)
                            ehePartner =
                                _todProd.GetBuzRenteROderRaOderRd(partnerMvp);

                        // The two-column table is used only when RRaRdJn holds for both persons.
                        // This repeats the tests stored in tDjaN and zDjaN. Because the B8.2 path
                        // can also be reached with only one flag true, that case falls to the
                        // single-column table.
                        if (_todProd.RRaRdJn(partnerVp) &&
                            partnerMvp != null &&
                            _todProd.RRaRdJn(partnerMvp)
                            )
                        {
                            //zweizeilig
                            druckInfo = new BT_DruckInfo("7_B8a.1a")
                                            {
                                                VariantenNrInReport =
                                                    1733
                                            };
                            m_inhaltsverzeichnis.Add(
                                druckInfo.Inhaltsverzeichnis =
                                new BT_Inhaltsverzeichnis()
                                    {EintragAnzeigen = false});
                            m_variantenListe.Add(druckInfo);
                            druckInfoTabellenKopf = druckInfo;
                            druckInfo = new BT_DruckInfo("7_B8a.1b")
                                            {
                                                VariantenNrInReport =
                                                    1734,
                                                Abstand =
                                                    BT_BausteinAbstand
                                                    .a045,
                                                ZusatzInfo = BT_BausteinZusatzInfo.q1,
                                                VariablenListe = new List
                                                        <BT_DruckVarWert>()
                                            };
                            // Each row carries Datum, VSumme and one guaranteed paid-up pension
                            // per person, for years 1 to DauerInJahren minus 1.
                            for (int i = 1;
                                 i < _elProdTod.DauerInJahren();
                                 i++)
                            {
                                DateTime? datum;
                                if (_todProd.HatGebrochenesVersJahr())
                                    datum = SucheTerminZuBetragDateTime(_todProd, i,
                                                                        BT_EnumLeistungsArtVerlaufEintragErweitert.
                                                                            SummeDerEinzahlungenDer_151, 0, null);
                                else
                                    datum = SucheTerminZuBetragDateTime(_todProd, i,
                                                                        BT_EnumLeistungsArtVerlaufEintragBasis.
                                                                            BruttobeitragGemaess_1, null, null);

                                List<BT_DruckVarWert> varBliste2 = new List<BT_DruckVarWert>();
                                varBliste2.Add(new BT_DruckVarWert("Datum", datum.HasValue ? datum.Value.ToString("dd.MM.yyyy") : ""));
                                varBliste2.Add(new BT_DruckVarWert("VSumme", GesamteBeitragsfreieVersicherungssumme(_todProd, BT_ST_Szenario.Garantie, i)));
                                // The helper returns the text NULL when it has no value, and that
                                // marker is printed as an empty Rente1 instead. The helper is
                                // called twice per cell, once for the test and once for the value,
                                // so both calls must give the same result for the same arguments.
                                varBliste2.Add(GarantierteRenteBeiBeitragsfreistellung(tauglichkeitProd, i, date) != "NULL" ? new BT_DruckVarWert("Rente1", GarantierteRenteBeiBeitragsfreistellung(tauglichkeitProd, i, date)) : new BT_DruckVarWert("Rente1", ""));
                                // Same rule for the co-insured partner's pension in Rente2.
                                varBliste2.Add(GarantierteRenteBeiBeitragsfreistellung(ehePartner, i, date) != "NULL" ? new BT_DruckVarWert("Rente2", GarantierteRenteBeiBeitragsfreistellung(ehePartner, i, date)) : new BT_DruckVarWert("Rente2", ""));

                                varBliste = varBliste2;

                                druckInfo.VariablenListe.Add(
                                    new BT_DruckVarWert(
                                        "Zeile" + i,
                                        varBliste));
                            }
                            druckInfo.TabellenKopf =
                                druckInfoTabellenKopf;
                            m_inhaltsverzeichnis.Add(
                                druckInfo.Inhaltsverzeichnis =
                                new BT_Inhaltsverzeichnis()
                                    {EintragAnzeigen = false});
                            m_variantenListe.Add(druckInfo);
                        }
                        else
                        {
                            //so oder so nur eine
                            druckInfo = new BT_DruckInfo("7_B8a.2a")
                                            {
                                                VariantenNrInReport
                                                    = 1735
                                            };
                            // Single-column case: the insured person's component is taken first
                            // and the partner's only when the first is null. Nr becomes "1." or
                            // "2." accordingly. When both are null, no Nr variable is added.
                            BT_ArbeitskraftAbsicherung tauglichkeitProdOderStudium = null;
                            if (tauglichkeitProd != null)
                            {
                                tauglichkeitProdOderStudium =
                                    tauglichkeitProd;
                                druckInfo.VariablenListe.Add(
                                    new BT_DruckVarWert(
                                        "Nr",
                                        "1."));
                            }
                            else if (ehePartner != null)
                            {
                                tauglichkeitProdOderStudium =
                                    ehePartner;
                                druckInfo.VariablenListe.Add(
                                    new BT_DruckVarWert(
                                        "Nr",
                                        "2."));
                            }
                            m_inhaltsverzeichnis.Add(
                                druckInfo.Inhaltsverzeichnis =
                                new BT_Inhaltsverzeichnis()
                                    {EintragAnzeigen = false});
                            m_variantenListe.Add(druckInfo);
                            // The chosen header block becomes the TabellenKopf of the B8a.2b rows.
                            druckInfoTabellenKopf = druckInfo;

                            druckInfo = new BT_DruckInfo("7_B8a.2b")
                                            {
                                                VariantenNrInReport
                                                    =
                                                    1736,
                                                Abstand =
                                                    BT_BausteinAbstand
                                                    .a045,
                                                ZusatzInfo =
                                                    BT_BausteinZusatzInfo
                                                    .q1,
                                                VariablenListe = new List
                                                        <BT_DruckVarWert>()
                                            };
                            // Rows are built only when a component was found. Without one, the
                            // header and an empty row block are still appended together with their
                            // contents entries.
                            if (tauglichkeitProdOderStudium != null)
                                for (int i = 1;
                                     i <
                                     _elProdTod.DauerInJahren();
                                     i++)
                                {
                                    DateTime? datum;
                                    if (_todProd.HatGebrochenesVersJahr())
                                        datum = SucheTerminZuBetragDateTime(_todProd, i,
                                                                            BT_EnumLeistungsArtVerlaufEintragErweitert.
                                                                                SummeDerEinzahlungenDer_151, 0, null);
                                    else
                                        datum = SucheTerminZuBetragDateTime(_todProd, i,
                                                                            BT_EnumLeistungsArtVerlaufEintragBasis.
                                                                                BruttobeitragGemaess_1, null, null);

                                    List<BT_DruckVarWert> varBliste2 = new List<BT_DruckVarWert>();
                                    varBliste2.Add(new BT_DruckVarWert("Datum", datum.HasValue ? datum.Value.ToString("dd.MM.yyyy") : ""));
                                    varBliste2.Add(new BT_DruckVarWert("VSumme", GesamteBeitragsfreieVersicherungssumme(_todProd, BT_ST_Szenario.Garantie, i)));
                                    // Rente1 follows the NULL-to-empty rule above, applied to
                                    // whichever component was chosen.
                                    varBliste2.Add(GarantierteRenteBeiBeitragsfreistellung(tauglichkeitProdOderStudium, i, date) != "NULL" ? new BT_DruckVarWert("Rente1", GarantierteRenteBeiBeitragsfreistellung(tauglichkeitProdOderStudium, i, date)) : new BT_DruckVarWert("Rente1", ""));
                                    varBliste = varBliste2;
                                    druckInfo.VariablenListe.Add(
                                        new BT_DruckVarWert(
                                            "Zeile" + i,
                                            varBliste));
                                }
                            druckInfo.TabellenKopf =
                                druckInfoTabellenKopf;
                            m_inhaltsverzeichnis.Add(
                                druckInfo.Inhaltsverzeichnis =
                                new BT_Inhaltsverzeichnis()
                                    {EintragAnzeigen = false});
                            m_variantenListe.Add(druckInfo);
                        }
                    }//Ende b8a_2
                }//Ende b8 (leistungs bei beitragsfreistellung Versorger)
            // werteAufV is true only when the main insurance has a non-empty Dynamik list whose
            // first entry is non-null and has Hochrechnung set to true. A null list, an empty
            // list, a null first entry, or a null or false Hochrechnung all turn it off. Without
            // it, none of the B9 development tables are built and only the final B7 block follows.
            bool werteAufV=true;
            if (_hvProd.GetHauptVersicherung().Dynamik == null)
                werteAufV = false;
            else if (_hvProd.GetHauptVersicherung().Dynamik.Count==0)
                werteAufV = false;
            else if (_hvProd.GetHauptVersicherung().Dynamik.FirstOrDefault() == null)
                werteAufV = false;
            else if (_hvProd.GetHauptVersicherung().Dynamik.FirstOrDefault().Hochrechnung == null)
                werteAufV = false;
            else if (_hvProd.GetHauptVersicherung().Dynamik.FirstOrDefault().Hochrechnung == false)
                werteAufV = false;
            if (werteAufV)
            {
                // Ibu/Sbu products get table B9.3, with the premium, its year and the guaranteed
                // monthly BU pension for each year.
                if (_hvProd.IstIbu() || _hvProd.IstSbu())
                {
                    // The term of year 0 only supplies day and month for TagMonat in the header
                    // block. If no term is found, TagMonat is empty.
                    DateTime? datum;
                    if (_hvProd.HatGebrochenesVersJahr())
                        datum = SucheTerminZuBetragDateTime(_hvProd, 0,
                                                            BT_EnumLeistungsArtVerlaufEintragErweitert.
                                                                SummeDerEinzahlungenDer_151, 0, null);
                    else
                        datum = SucheTerminZuBetragDateTime(_hvProd, 0,
                                                            BT_EnumLeistungsArtVerlaufEintragBasis.
                                                                BruttobeitragGemaess_1, null, null);
                    druckInfoGruppen = new BT_DruckInfoGruppen("7_B9.3a")
                                           {
                                               VariantenNrInReport = 1743,
                                               BausteinAufNeuerSeite = true
                                           };
                    if (
                        String.IsNullOrWhiteSpace(
                            PlusText(_elProdHv)))
                    {
                        deleteZeile = new BT_DruckInfoErweitert("BlockUeb")
                                          {ZusatzInfo = BT_BausteinZusatzInfo.q2};
                        deleteZeile.AddDeleteZeile(1, 1);
                        druckInfoGruppen.AddGruppeelemente(
                            deleteZeile);
                    }
                    varBliste = new List<BT_DruckVarWert>
                                    {
                                        new BT_DruckVarWert(
                                            "BT000_Z7",
                                            PlusText(_elProdHv))
                                    };
                    druckInfoGruppen.Inhaltsverzeichnis =
                        new BT_Inhaltsverzeichnis()
                            {
                                Inhalt =
                                    "Summen- und Beitragsentwicklung ",
                                EintragAnzeigen = true
                            };
                    m_inhaltsverzeichnis.Add(
                        druckInfoGruppen.Inhaltsverzeichnis);
                    druckInfoGruppen.VariablenListe = varBliste;
                    m_variantenListe.Add(druckInfoGruppen);
                    druckInfo = new BT_DruckInfo("7_B9.3b")
                                    {VariantenNrInReport = 1744};
                    // BT000_Z8 is the payment frequency of _hvProd as text, and TagMonat is the
                    // dd.MM. part of the first term.
                    varBliste = new List<BT_DruckVarWert>
                                    {
                                        new BT_DruckVarWert(
                                            "BT000_Z8",
                                            BT_EnumToString.
                                                Zahlweise(
                                                    _hvProd.
                                                        GetZahlweise())),
                                        new BT_DruckVarWert(
                                            "TagMonat",
                                            datum.HasValue
                                                ? datum.
                                                      Value.ToString(
                                                          "dd.MM."
                                                          )
                                                : "")
                                    };
                    druckInfo.VariablenListe = varBliste;
                    m_inhaltsverzeichnis.Add(
                        druckInfo.Inhaltsverzeichnis =
                        new BT_Inhaltsverzeichnis()
                            {EintragAnzeigen = false});
                    m_variantenListe.Add(druckInfo);
                    // The header block holding frequency and start day is kept to be linked to the
                    // B9.3c rows.
                    druckInfoTabellenKopf = druckInfo;
                    druckInfo = new BT_DruckInfo("7_B9.3c")
                                    {
                                        VariantenNrInReport = 1745,
                                        Abstand =
                                            BT_BausteinAbstand
                                            .a045,
                                        ZusatzInfo =
                                            BT_BausteinZusatzInfo.q1,
                                        VariablenListe = new List
                                                <BT_DruckVarWert>()
                                    };
                    // Rows for years 1 to DauerInJahren minus 1 of _elProdHv. With a broken
                    // insurance year, Beitrag is the cumulated payments of year i. Otherwise it is
                    // the gross premium for the payment frequency. In both cases Jahr is the
                    // calendar year of the matching term, or empty if none is found.
                    for (int i = 1;
                         i < _elProdHv.DauerInJahren();
                         i++)
                    {
                        varBliste = new List<BT_DruckVarWert>();
                        if (_hvProd.HatGebrochenesVersJahr())
                        {
                            varBliste.Add(new BT_DruckVarWert(
                                              "Beitrag",
                                              SummeDerEinzahlungen(
                                                  _hvProd, i)));
                            // datum is reused as the per-row term and overwrites the start term,
                            // which was already turned into text for the header.
                            datum = SucheTerminZuBetragDateTime(_hvProd, i,
                                                                BT_EnumLeistungsArtVerlaufEintragErweitert.
                                                                    SummeDerEinzahlungenDer_151, 0, null);
                            varBliste.Add(new BT_DruckVarWert(
                                              "Jahr",
                                              datum.HasValue
                                                  ? datum.
                                                        Value.
                                                        Year.
                                                        ToString()
                                                  : ""));
                        }
                        else
                        {
                            varBliste.Add(
                                new BT_DruckVarWert(
                                    "Beitrag",
                                    BeitragBruttoGemaessZahlweise
                                        (_hvProd, i)));
                            datum = SucheTerminZuBetragDateTime(_hvProd, i,
                                                                BT_EnumLeistungsArtVerlaufEintragBasis.
                                                                    BruttobeitragGemaess_1, null, null);
                            varBliste.Add(new BT_DruckVarWert(
                                              "Jahr",
                                              datum.HasValue
                                                  ? datum.
                                                        Value.
                                                        Year.
                                                        ToString()
                                                  : ""));
                        }
                        // BURente is the guaranteed monthly pension of _hvProd for year i, added
                        // after the premium and year columns.
                        varBliste.Add(
                            new BT_DruckVarWert(
                                "BURente",
                                GarantierteRenteMtl(_hvProd, i)));
                        druckInfo.VariablenListe.Add(
                            new BT_DruckVarWert(
                                "Zeile" + i,
                                varBliste));
                    }
                    druckInfo.TabellenKopf =
                        druckInfoTabellenKopf;
                    m_inhaltsverzeichnis.Add(
                        druckInfo.Inhaltsverzeichnis =
                        new BT_Inhaltsverzeichnis()
                            {EintragAnzeigen = false});
                    m_variantenListe.Add(druckInfo);
                }
                else
                {
                    // For other products, TarifEndung(_elProdHv, 1) equal to 6 selects B9.4 with
                    // an extra death column for the Versorger. Otherwise, RRaRdJn for
                    // insuredPerson selects B9.2 with a BU column, or B9.5 without one.
                    if (TarifEndung(_elProdHv, 1) == 6)
                    {
                        // The start term for TagMonat is found the same way as in the other B9
                        // variants.
                        DateTime? datum;
                        if (_hvProd.HatGebrochenesVersJahr())
                            datum = SucheTerminZuBetragDateTime(_hvProd, 0,
                                                                BT_EnumLeistungsArtVerlaufEintragErweitert.
                                                                    SummeDerEinzahlungenDer_151, 0, null);
                        else
                            datum = SucheTerminZuBetragDateTime(_hvProd, 0,
                                                                BT_EnumLeistungsArtVerlaufEintragBasis.
                                                                    BruttobeitragGemaess_1, null, null);
                        druckInfoGruppen = new BT_DruckInfoGruppen("7_B9.4a")
                                               {
                                                   VariantenNrInReport =
                                                       1747,
                                                   BausteinAufNeuerSeite
                                                       = true
                                               };
                        if (
                            String.IsNullOrWhiteSpace(
                                PlusText(_elProdHv)))
                        {
                            deleteZeile =
                                new BT_DruckInfoErweitert("BlockUeb")
                                    {
                                        ZusatzInfo =
                                            BT_BausteinZusatzInfo.q2
                                    };
                            deleteZeile.AddDeleteZeile(1, 1);
                            druckInfoGruppen.AddGruppeelemente(
                                deleteZeile);
                        }
                        varBliste = new List<BT_DruckVarWert>
                                        {
                                            new BT_DruckVarWert(
                                                "BT000_Z7",
                                                PlusText(
                                                    _elProdHv))
                                        };
                        druckInfoGruppen.Inhaltsverzeichnis =
                            new BT_Inhaltsverzeichnis()
                                {
                                    Inhalt =
                                        "Summen- und Beitragsentwicklung ",
                                    EintragAnzeigen = true
                                };
                        m_inhaltsverzeichnis.Add(
                            druckInfoGruppen.Inhaltsverzeichnis);
                        druckInfoGruppen.VariablenListe = varBliste;
                        m_variantenListe.Add(druckInfoGruppen);
                        druckInfo = new BT_DruckInfo("7_B9.4b")
                                        {
                                            VariantenNrInReport
                                                = 1748
                                        };
                        // Header variables of B9.4b: the payment frequency and the day and month
                        // of the start term.
                        varBliste = new List<BT_DruckVarWert>
                                        {
                                            new BT_DruckVarWert(
                                                "BT000_Z8",
                                                BT_EnumToString.
                                                    Zahlweise(
                                                        _hvProd.
                                                            GetZahlweise
                                                            ())),
                                            new BT_DruckVarWert(
                                                "TagMonat",
                                                datum.HasValue
                                                    ? datum.Value.ToString(
                                                        "dd.MM."
                                                        )
                                                    : "")
                                        };
                        druckInfo.VariablenListe = varBliste;
                        m_inhaltsverzeichnis.Add(
                            druckInfo.Inhaltsverzeichnis =
                            new BT_Inhaltsverzeichnis()
                                {EintragAnzeigen = false});
                        m_variantenListe.Add(druckInfo);
                        druckInfoTabellenKopf = druckInfo;
                        druckInfo = new BT_DruckInfo("7_B9.4c")
                                        {
                                            VariantenNrInReport
                                                = 1749,
                                            Abstand =
                                                BT_BausteinAbstand
                                                .a045,
                                            ZusatzInfo =
                                                BT_BausteinZusatzInfo.q1,
                                            VariablenListe = new List
                                                <BT_DruckVarWert>()
                                        };
                        // Each row carries the premium, Jahr, the premium sum with dynamics, the
                        // guaranteed death benefit, and the guaranteed death benefit for the
                        // Versorger, all for year i.
                        for (int i = 1;
                             i < _elProdHv.DauerInJahren();
                             i++)
                        {
                            varBliste = new List<BT_DruckVarWert>();
                            if (_hvProd.HatGebrochenesVersJahr())
                            {
                                varBliste.Add(new BT_DruckVarWert(
                                                  "Beitrag",
                                                  SummeDerEinzahlungen(
                                                      _hvProd, i)));
                                datum = SucheTerminZuBetragDateTime(_hvProd, i,
                                                                    BT_EnumLeistungsArtVerlaufEintragErweitert.
                                                                        SummeDerEinzahlungenDer_151, 0, null);
                                varBliste.Add(new BT_DruckVarWert(
                                                  "Jahr",
                                                  datum.HasValue
                                                      ? datum.Value.
                                                            Year.
                                                            ToString()
                                                      : ""));
                            }
                            else
                            {
                                varBliste.Add(new BT_DruckVarWert(
                                                  "Beitrag",
                                                  BeitragBruttoGemaessZahlweise
                                                      (_hvProd, i)));
                                datum = SucheTerminZuBetragDateTime(_hvProd, i,
                                                                    BT_EnumLeistungsArtVerlaufEintragBasis.
                                                                        BruttobeitragGemaess_1, null, null);
                                varBliste.Add(new BT_DruckVarWert(
                                                  "Jahr",
                                                  datum.HasValue
                                                      ? datum.Value.
                                                            Year.
                                                            ToString()
                                                      : ""));
                            }
                            // BSumme is the premium sum including dynamics for year i, from
                            // BeitragssummeMitDynamik.
                            varBliste.Add(
                                new BT_DruckVarWert(
                                    "BSumme",
                                    BeitragssummeMitDynamik(
                                        _hvProd, i)));
                            varBliste.Add(
                                new BT_DruckVarWert(
                                    "Tod",
                                    GarantierteTodLeistung(_hvProd, i)));
                            // TodV comes from the main product _hvProd through
                            // GarantierteTodLeistungVersorger, not from a separate death-cover
                            // product.
                            varBliste.Add(
                                new BT_DruckVarWert(
                                    "TodV",
                                    GarantierteTodLeistungVersorger
                                        (_hvProd, i)));
                            druckInfo.VariablenListe.Add(
                                new BT_DruckVarWert(
                                    "Zeile" + i,
                                    varBliste));
                        }
                        druckInfo.TabellenKopf =
                            druckInfoTabellenKopf;
                        m_inhaltsverzeichnis.Add(
                            druckInfo.Inhaltsverzeichnis =
                            new BT_Inhaltsverzeichnis()
                                {EintragAnzeigen = false});
                        m_variantenListe.Add(druckInfo);
                    }
                    else
                    {
                        // B9.2 path: used when RRaRdJn holds for insuredPerson on the main
                        // product.
                        if (_hvProd.RRaRdJn(insuredPerson))
                        {
                            DateTime? datum;
                            if (_hvProd.HatGebrochenesVersJahr())
                                datum = SucheTerminZuBetragDateTime(_hvProd, 0,
                                                                    BT_EnumLeistungsArtVerlaufEintragErweitert.
                                                                        SummeDerEinzahlungenDer_151, 0, null);
                            else
                                datum = SucheTerminZuBetragDateTime(_hvProd, 0,
                                                                    BT_EnumLeistungsArtVerlaufEintragBasis.
                                                                        BruttobeitragGemaess_1, null, null);
                            // Same group header and title as the other B9 variants, with variant
                            // 1740.
                            druckInfoGruppen =
                                new BT_DruckInfoGruppen("7_B9.2a")
                                    {
                                        VariantenNrInReport = 1740,
                                        BausteinAufNeuerSeite
                                            = true
                                    };
                            if (
                                String.IsNullOrWhiteSpace(
                                    PlusText(_elProdHv)))
                            {
                                deleteZeile =
                                    new BT_DruckInfoErweitert(
                                        "BlockUeb")
                                        {
                                            ZusatzInfo =
                                                BT_BausteinZusatzInfo
                                                .q2
                                        };
                                deleteZeile.AddDeleteZeile(1, 1);
                                druckInfoGruppen.AddGruppeelemente(
                                    deleteZeile);
                            }
                            varBliste = new List<BT_DruckVarWert>
                                            {
                                                new BT_DruckVarWert(
                                                    "BT000_Z7",
                                                    PlusText(
                                                        _elProdHv))
                                            };
                            druckInfoGruppen.Inhaltsverzeichnis =
                                new BT_Inhaltsverzeichnis()
                                    {
                                        Inhalt =
                                            "Summen- und Beitragsentwicklung ",
                                        EintragAnzeigen = true
                                    };
                            m_inhaltsverzeichnis.Add(
                                druckInfoGruppen.Inhaltsverzeichnis);
                            druckInfoGruppen.VariablenListe =
                                varBliste;
                            m_variantenListe.Add(
                                druckInfoGruppen);
                            druckInfo = new BT_DruckInfo("7_B9.2b")
                                            {
                                                VariantenNrInReport
                                                    = 1741
                                            };
                            // Header variables for the B9.2 table: the payment frequency and the
                            // day and month of the start term.
                            varBliste = new List<BT_DruckVarWert>
                                            {
                                                new BT_DruckVarWert(
                                                    "BT000_Z8",
                                                    BT_EnumToString
                                                        .
                                                        Zahlweise(
                                                            _hvProd
                                                                .
                                                                GetZahlweise
                                                                ())),
                                                new BT_DruckVarWert(
                                                    "TagMonat",
                                                    datum.HasValue
                                                        ? datum.
                                                              Value.
                                                              ToString
                                                              (
                                                                  "dd.MM."
                                                                  )
                                                        : "")
                                            };
                            druckInfo.VariablenListe = varBliste;
                            m_inhaltsverzeichnis.Add(
                                druckInfo.Inhaltsverzeichnis =
                                new BT_Inhaltsverzeichnis()
                                    {EintragAnzeigen = false});
                            m_variantenListe.Add(druckInfo);
                            druckInfoTabellenKopf = druckInfo;
                            druckInfo = new BT_DruckInfo("7_B9.2c")
                                            {
                                                VariantenNrInReport
                                                    = 1742,
                                                Abstand =
                                                    BT_BausteinAbstand
                                                    .a045,
                                                ZusatzInfo =
                                                    BT_BausteinZusatzInfo
                                                    .q1,
                                                VariablenListe =
                                                    new List
                                                        <
                                                        BT_DruckVarWert
                                                        >()
                                            };
                            // The BU component of the main product for insuredPerson is looked up
                            // once, before the loop, and reused for every row.
                            BT_ArbeitskraftAbsicherung tauglichkeitProd =
                                _hvProd.GetBuzRenteROderRaOderRd(insuredPerson);
                            // Rows for years 1 to DauerInJahren minus 1, with the same premium and
                            // year columns as the B9.4 table.
                            for (int i = 1;
                                 i <
                                 _elProdHv.DauerInJahren();
                                 i++)
                            {
                                varBliste = new List<BT_DruckVarWert>();
                                if (_hvProd.HatGebrochenesVersJahr())
                                {
                                    varBliste.Add(
                                        new BT_DruckVarWert(
                                            "Beitrag",
                                            SummeDerEinzahlungen
                                                (_hvProd, i)));
                                    datum = SucheTerminZuBetragDateTime(_hvProd, i,
                                                                        BT_EnumLeistungsArtVerlaufEintragErweitert.
                                                                            SummeDerEinzahlungenDer_151, 0, null);
                                    varBliste.Add(
                                        new BT_DruckVarWert(
                                            "Jahr",
                                            datum.HasValue
                                                ? datum.Value.
                                                      Year.ToString()
                                                : ""));
                                }
                                else
                                {
                                    varBliste.Add(
                                        new BT_DruckVarWert(
                                            "Beitrag",
                                            BeitragBruttoGemaessZahlweise
                                                (_hvProd, i)));
                                    datum = SucheTerminZuBetragDateTime(_hvProd, i,
                                                                        BT_EnumLeistungsArtVerlaufEintragBasis.
                                                                            BruttobeitragGemaess_1, null, null);
                                    varBliste.Add(
                                        new BT_DruckVarWert(
                                            "Jahr",
                                            datum.HasValue
                                                ? datum.Value.
                                                      Year.ToString()
                                                : ""));
                                }
                                varBliste.Add(
                                    new BT_DruckVarWert(
                                        "BSumme",
                                        BeitragssummeMitDynamik
                                            (_hvProd, i)));
                                varBliste.Add(
                                    new BT_DruckVarWert(
                                        "Tod",
                                        GarantierteTodLeistung(
                                            _hvProd, i)));
                                // BUSumme uses the three-argument GarantierteRenteMtl with the
                                // row's term datum. It must come after datum is set for year i
                                // above, or the previous year's term would be passed.
                                varBliste.Add(
                                    new BT_DruckVarWert(
                                        "BUSumme",
                                        GarantierteRenteMtl(
                                            tauglichkeitProd, i, datum)));
                                druckInfo.VariablenListe.Add(
                                    new BT_DruckVarWert(
                                        "Zeile" + i,
                                        varBliste));
                            }
                            druckInfo.TabellenKopf =
                                druckInfoTabellenKopf;
                            m_inhaltsverzeichnis.Add(
                                druckInfo.Inhaltsverzeichnis =
                                new BT_Inhaltsverzeichnis()
                                    {EintragAnzeigen = false});
                            m_variantenListe.Add(druckInfo);
                        }
                        else
                        {
                            // B9.5: the same layout as B9.2, without the BU column, for products
                            // where RRaRdJn does not hold for insuredPerson.
                            DateTime? datum;
                            if (_hvProd.HatGebrochenesVersJahr())
                                datum = SucheTerminZuBetragDateTime(_hvProd, 0,
                                                                    BT_EnumLeistungsArtVerlaufEintragErweitert.
                                                                        SummeDerEinzahlungenDer_151, 0, null);
                            else
                                datum = SucheTerminZuBetragDateTime(_hvProd, 0,
                                                                    BT_EnumLeistungsArtVerlaufEintragBasis.
                                                                        BruttobeitragGemaess_1, null, null);
                            // The group header uses variant 1750, with the same title and BlockUeb
                            // handling as the other B9 variants.
                            druckInfoGruppen =
                                new BT_DruckInfoGruppen("7_B9.5a")
                                    {
                                        VariantenNrInReport = 1750,
                                        BausteinAufNeuerSeite
                                            = true
                                    };
                            if (
                                String.IsNullOrWhiteSpace(
                                    PlusText(_elProdHv)))
                            {
                                deleteZeile =
                                    new BT_DruckInfoErweitert(
                                        "BlockUeb")
                                        {
                                            ZusatzInfo =
                                                BT_BausteinZusatzInfo
                                                .q2
                                        };
                                deleteZeile.AddDeleteZeile(1, 1);
                                druckInfoGruppen.AddGruppeelemente(
                                    deleteZeile);
                            }
                            varBliste = new List<BT_DruckVarWert>
                                            {
                                                new BT_DruckVarWert(
                                                    "BT000_Z7",
                                                    PlusText(
                                                        _elProdHv))
                                            };
                            druckInfoGruppen.Inhaltsverzeichnis =
                                new BT_Inhaltsverzeichnis()
                                    {
                                        Inhalt =
                                            "Summen- und Beitragsentwicklung ",
                                        EintragAnzeigen = true
                                    };
                            m_inhaltsverzeichnis.Add(
                                druckInfoGruppen.Inhaltsverzeichnis);
                            druckInfoGruppen.VariablenListe =
                                varBliste;
                            m_variantenListe.Add(
                                druckInfoGruppen);
                            druckInfo = new BT_DruckInfo("7_B9.5b")
                                            {
                                                VariantenNrInReport
                                                    = 1751
                                            };
                            varBliste = new List<BT_DruckVarWert>
                                            {
                                                new BT_DruckVarWert(
                                                    "BT000_Z8",
                                                    BT_EnumToString
                                                        .
                                                        Zahlweise(
                                                            _hvProd
                                                                .
                                                                GetZahlweise
                                                                ())),
                                                new BT_DruckVarWert(
                                                    "TagMonat",
                                                    datum.HasValue
                                                        ? datum.
                                                              Value.
                                                              ToString
                                                              (
                                                                  "dd.MM."
                                                                  )
                                                        : "")
                                            };
                            druckInfo.VariablenListe = varBliste;
                            m_inhaltsverzeichnis.Add(
                                druckInfo.Inhaltsverzeichnis =
                                new BT_Inhaltsverzeichnis()
                                    {EintragAnzeigen = false});
                            m_variantenListe.Add(druckInfo);
                            druckInfoTabellenKopf = druckInfo;
                            druckInfo = new BT_DruckInfo("7_B9.5c")
                                            {
                                                VariantenNrInReport
                                                    = 1752,
                                                Abstand =
                                                    BT_BausteinAbstand
                                                    .a045,
                                                ZusatzInfo =
                                                    BT_BausteinZusatzInfo
                                                    .q1,
                                                VariablenListe =
                                                    new List
                                                        <
                                                        BT_DruckVarWert
                                                        >()
                                            };
                            // Each row carries the premium, Jahr, the premium sum with dynamics
                            // and the guaranteed death benefit for year i.
                            for (int i = 1;
                                 i <
                                 _elProdHv.DauerInJahren();
                                 i++)
                            {
                                varBliste = new List<BT_DruckVarWert>();
                                if (_hvProd.HatGebrochenesVersJahr())
                                {
                                    varBliste.Add(
                                        new BT_DruckVarWert(
                                            "Beitrag",
                                            SummeDerEinzahlungen
                                                (_hvProd, i)));
                                    datum = SucheTerminZuBetragDateTime(_hvProd, i,
                                                                        BT_EnumLeistungsArtVerlaufEintragErweitert.
                                                                            SummeDerEinzahlungenDer_151, 0, null);
                                    varBliste.Add(
                                        new BT_DruckVarWert(
                                            "Jahr",
                                            datum.HasValue
                                                ? datum.
                                                      Value.
                                                      Year.
                                                      ToString()
                                                : ""));
                                }
                                else
                                {
                                    varBliste.Add(
                                        new BT_DruckVarWert(
                                            "Beitrag",
                                            BeitragBruttoGemaessZahlweise
                                                (_hvProd, i)));
                                    datum = SucheTerminZuBetragDateTime(_hvProd, i,
                                                                        BT_EnumLeistungsArtVerlaufEintragBasis.
                                                                            BruttobeitragGemaess_1, null, null);
                                    varBliste.Add(
                                        new BT_DruckVarWert(
                                            "Jahr",
                                            datum.HasValue
                                                ? datum.
                                                      Value.
                                                      Year.
                                                      ToString()
                                                : ""));
                                }
                                varBliste.Add(
                                    new BT_DruckVarWert(
                                        "BSumme",
                                        BeitragssummeMitDynamik
                                            (_hvProd, i)));
                                varBliste.Add(
                                    new BT_DruckVarWert(
                                        "Tod",
                                        GarantierteTodLeistung(
                                            _hvProd, i)));
                                druckInfo.VariablenListe.Add(
                                    new BT_DruckVarWert(
                                        "Zeile" + i,
                                        varBliste));
                            }
                            druckInfo.TabellenKopf =
                                druckInfoTabellenKopf;
                            m_inhaltsverzeichnis.Add(
                                druckInfo.Inhaltsverzeichnis =
                                new BT_Inhaltsverzeichnis()
                                    {EintragAnzeigen = false});
                            m_variantenListe.Add(druckInfo);
                        }
                        // Reached only in the non-Ibu/Sbu path where TarifEndung is not 6, after
                        // B9.2 or B9.5. With a death-cover product, its development follows
                        // through AnhaengenBausteinB1 for partnerVp, with its own contents title.
                        // B9a.2 then follows with spacing a000.
                        if (_todProd != null)
                        {
                            AnhaengenBausteinB1(_todProd, partnerVp,
                                              "Summen- und Beitragsentwicklung Absicherung Versorger");
                            druckInfo = new BT_DruckInfo("7_B9a.2")
                                            {
                                                VariantenNrInReport
                                                    = 1746,
                                                Abstand =
                                                    BT_BausteinAbstand
                                                    .a000
                                            };
                            m_inhaltsverzeichnis.Add(
                                druckInfo.Inhaltsverzeichnis =
                                new BT_Inhaltsverzeichnis()
                                    {EintragAnzeigen = false});
                            m_variantenListe.Add(druckInfo);
                        }
                    }
                }
            }
            // B7 closes the section for every product, whether or not any development table was
            // built. m_inhaltsverzeichnis is passed by ref, so the helper may replace the list
            // that the field refers to.
            AnhaengenBausteinB7(_hvProd, ref m_inhaltsverzeichnis);
        } // Verlauf_Werte_Seite
    }
}
