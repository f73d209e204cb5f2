/*
 * Builds print building blocks (BT_DruckInfo) for a life insurance report and appends them to the
 * shared m_variantenListe, together with table-of-contents entries. AnhaengenBausteinB2 picks at
 * most one of three variants of a year-by-year contribution table from product and main insurance
 * flags, checking the bAV variant first. Each variant appends a header block, a table-head block
 * and one row block per year. It then appends the Y3, B1a and B2a blocks and marks them as one
 * group. The B4, B5 and B6 methods each append a single block when their product checks pass.
 */
#region Using-Direktiven
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Allgemein;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
#endregion
namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {
        /// <summary>
        /// B2 - Entwicklung der zu zahlenden Beiträge (Nettobeiträge)
        /// Eine Variante.
        /// </summary>
        /// <param name="_prod"></param>
        public void AnhaengenBausteinB2(BT_Produkt _prod, ref List<SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            // The main insurance supplies the duration, the broken-year flag, the surplus-use
            // checks and the texts for every variant below.
            BT_Elementarprodukt _EprodRV = _prod.GetHauptVersicherung();
            // Set to true if any supplementary insurance uses Beitragsverrechnung_08 as surplus
            // use before benefit. It stays false when there are no supplementary insurances, and
            // only the third variant's condition reads it.
            bool istBeitragsverrechnung = false;
            foreach (BT_Elementarprodukt _eProd in _prod.GetZusatzVersicherungen())
            {
                if (_eProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    istBeitragsverrechnung = true;
                }
            }
            //Dauer der Versicherung in Jahren
            int dauer = (_EprodRV.DauerInJahren() ?? 0) - (_EprodRV.GetAbrufphaseJahre() ?? 0);
            // Row count is total years minus call-off phase years, with null treated as 0, plus
            // one for a broken insurance year. Example: 20 years, 5 call-off years and a broken
            // year give 16 rows. If dauer is 0 or less, the loops append no rows and no row gets
            // ErsterBausteinInGruppe.
            if (_EprodRV.HatGebrochenesVersJahr()) dauer++;

            if (null != _prod.BAV)
            {
                // The bAV variant applies only to a Leistungszusage whose Zusage, Auslagerung and
                // FinanzierungTaldaza are all present and whose strategy is Insgesamt. Otherwise
                // control falls through to the two general variants below.
                if (_prod.BAV.Zusageform == BT_ST_Zusageform.Leistungszusage
                 && null != _prod.BAV.Zusage
                 && null != _prod.BAV.Zusage.Auslagerung
                 && null != _prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza
                 && _prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Insgesamt)
                {
                    // Header block on a new page, and the only block of this variant with a
                    // visible table-of-contents entry.
                    BT_DruckInfo _info = new BT_DruckInfo("0_B2.4a")
                    {
                        VariantenNrInReport = 3530,
                        BausteinAufNeuerSeite = true,
                        Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                        {
                            Inhalt = "Entwicklung der zu zahlenden Beiträge (Nettobeiträge)",
                            EintragAnzeigen = true,
                        },
                    };
                    // BT000_Z7 is filled from PlusText of the main insurance.
                    _info.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(_EprodRV)));
                    // The visible entry goes into the caller's list passed by ref, while the head
                    // and row entries below go into the field m_inhaltsverzeichnis.
                    _mInhaltsverzeichnis.Add(_info.Inhaltsverzeichnis);
                    m_variantenListe.Add(_info);

                    // Table head showing the contribution text and the total interest rate before
                    // RB for the scenarios Ungünstig, MittelBest and MittelWorst.
                    _info = new BT_DruckInfo("0_B2.4b") { VariantenNrInReport = 3531 };
                    List<BT_DruckVarWert> _varListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("BT000_Z9", Beitragstext(_EprodRV,false)),
                    new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_hvProd,BT_ST_Szenario.Ungünstig)),
                    new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_hvProd,BT_ST_Szenario.MittelBest)),
                    new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_hvProd,BT_ST_Szenario.MittelWorst))};
                    // Replaces the VariablenListe created by the constructor with the prepared
                    // list.
                    _info.VariablenListe = _varListe;
                    _info.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false};
                    m_inhaltsverzeichnis.Add(_info.Inhaltsverzeichnis);
                    m_variantenListe.Add(_info);
                    // The head block is kept in _info2 because _info is reassigned in the loop,
                    // and every row refers back to it through TabellenKopf.
                    BT_DruckInfo _info2 = _info;

                    // One row per year index i from 0 to dauer - 1, with the net contribution per
                    // payment mode for each of the three scenarios.
                    for (int i = 0; i < dauer; i++)
                    {
                        _info = new BT_DruckInfo("0_B2.4c")
                        {
                            VariantenNrInReport = 3532,
                            Abstand = BT_BausteinAbstand.Klein,
                        };
                        _varListe = new List<BT_DruckVarWert> {
                        new BT_DruckVarWert("Netto_Z1",BeitragNettoGemaessZahlweise(_hvProd,BT_ST_Szenario.Ungünstig,i)),
                        new BT_DruckVarWert("Netto_Z2",BeitragNettoGemaessZahlweise(_hvProd,BT_ST_Szenario.MittelBest,i)),
                        new BT_DruckVarWert("Netto_Z3",BeitragNettoGemaessZahlweise(_hvProd,BT_ST_Szenario.MittelWorst,i))};
                        // With a broken insurance year, the row shows the sum of payments and
                        // looks up its date via type 151 in the Ungünstig scenario. Otherwise it
                        // shows the gross contribution per payment mode and looks up the date via
                        // type 1 with no scenario.
                        if (_EprodRV.HatGebrochenesVersJahr())
                        {
                            _varListe.Add(new BT_DruckVarWert("Beitrag", SummeDerEinzahlungen(_prod, i)));
                            _varListe.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, BT_ST_Szenario.Ungünstig, null)));
                        }
                        else
                        {
                            _varListe.Add(new BT_DruckVarWert("Beitrag", BeitragBruttoGemaessZahlweise(_prod, i)));
                            _varListe.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, null, null)));
                        }
                        _info.VariablenListe = _varListe;
                        _info.TabellenKopf = _info2;
                        // Only the last row opens the group that the blocks appended after the
                        // loop join, so earlier rows carry no group flags.
                        if (i == dauer - 1)
                        {
                            _info.AnGruppeAnhaengen = true;
                            _info.ErsterBausteinInGruppe = true;
                        }
                        _info.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                        m_inhaltsverzeichnis.Add(_info.Inhaltsverzeichnis);
                        m_variantenListe.Add(_info);
                    }
                    // Y3, B1a and B2a are appended in this order, and after each call Last() gets
                    // AnGruppeAnhaengen. If a call appended nothing, the flag would land on the
                    // block before it.
                    AnhaengenBausteinBT000_Y3(_prod, ref m_inhaltsverzeichnis);
                    // letzten Baustein mit Anhaengen kennzeichnen
                    m_variantenListe.Last().AnGruppeAnhaengen = true;
                    // B1a anhaengen
                    AnhaengenBausteinBT000_B1a(_prod, ref m_inhaltsverzeichnis);
                    m_variantenListe.Last().AnGruppeAnhaengen = true;
                    // B2a anhaengen
                    AnhaengenBausteinBT000_B2a(_prod, ref m_inhaltsverzeichnis);
                    // The block now last in the list, normally from B2a, closes the group.
                    _info = m_variantenListe.Last();
                    _info.AnGruppeAnhaengen = true;
                    _info.LetzterBausteinInGruppe = true;
                    // Returning here stops the method from also checking and appending the general
                    // variants.
                    return;
                }
            }
            // First general variant: the main insurance itself uses Beitragsverrechnung_08 and is
            // not SBU, SGU, risk insurance or NES.
            if (_EprodRV.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 && !_EprodRV.IstSbu()
                && !_EprodRV.IstSgu() && !_EprodRV.IstRisikoversicherung() && !_EprodRV.IstNES())
            {
                // Same layout as the bAV variant but with report variants 30 to 32.
                BT_DruckInfo _info = new BT_DruckInfo("0_B2.1a")
                {
                    VariantenNrInReport = 30,
                    BausteinAufNeuerSeite = true,
                    Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        Inhalt = "Entwicklung der zu zahlenden Beiträge (Nettobeiträge)",
                        EintragAnzeigen = true,
                    },
                };
                _info.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(_EprodRV)));
                _mInhaltsverzeichnis.Add(_info.Inhaltsverzeichnis);
                m_variantenListe.Add(_info);

                // The head block shows the contribution text and the three scenario interest
                // rates.
                _info = new BT_DruckInfo("0_B2.1b") { VariantenNrInReport = 31 };
                List<BT_DruckVarWert> _varListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("BT000_Z9", Beitragstext(_EprodRV,false)),
                    new BT_DruckVarWert("GesZins_Z1", GesamtzinssatzVorRB(_hvProd,BT_ST_Szenario.Ungünstig)),
                    new BT_DruckVarWert("GesZins_Z2", GesamtzinssatzVorRB(_hvProd,BT_ST_Szenario.MittelBest)),
                    new BT_DruckVarWert("GesZins_Z3", GesamtzinssatzVorRB(_hvProd,BT_ST_Szenario.MittelWorst))};
                _info.VariablenListe = _varListe;
                _info.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false};
                m_inhaltsverzeichnis.Add(_info.Inhaltsverzeichnis);
                m_variantenListe.Add(_info);
                // Kept as TabellenKopf for every row, as in the bAV variant.
                BT_DruckInfo _info2 = _info;

                // Row contents depend on the broken-year flag in the same way as in the bAV
                // variant.
                for (int i = 0; i < dauer; i++)
                {
                    _info = new BT_DruckInfo("0_B2.1c")
                    {
                        VariantenNrInReport = 32,
                        Abstand = BT_BausteinAbstand.Klein,
                    };
                    _varListe = new List<BT_DruckVarWert> {
                        new BT_DruckVarWert("Netto_Z1",BeitragNettoGemaessZahlweise(_hvProd,BT_ST_Szenario.Ungünstig,i)),
                        new BT_DruckVarWert("Netto_Z2",BeitragNettoGemaessZahlweise(_hvProd,BT_ST_Szenario.MittelBest,i)),
                        new BT_DruckVarWert("Netto_Z3",BeitragNettoGemaessZahlweise(_hvProd,BT_ST_Szenario.MittelWorst,i))};
                    if (_EprodRV.HatGebrochenesVersJahr())
                    {
                        _varListe.Add(new BT_DruckVarWert("Beitrag", SummeDerEinzahlungen(_prod, i)));
                        _varListe.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, BT_ST_Szenario.Ungünstig, null)));
                    }
                    else
                    {
                        _varListe.Add(new BT_DruckVarWert("Beitrag", BeitragBruttoGemaessZahlweise(_prod, i)));
                        _varListe.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, null, null)));
                    }
                    _info.VariablenListe = _varListe;
                    _info.TabellenKopf = _info2;
                    // Only the final row opens the group for the Y3, B1a and B2a blocks that
                    // follow.
                    if (i == dauer - 1)
                    {
                        _info.AnGruppeAnhaengen = true;
                        _info.ErsterBausteinInGruppe = true;
                    }
                    _info.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    m_inhaltsverzeichnis.Add(_info.Inhaltsverzeichnis);
                    m_variantenListe.Add(_info);
                }

                // Each appended block is flagged through Last() right after its call, so the order
                // of these calls fixes which block gets which flag.
                AnhaengenBausteinBT000_Y3(_prod, ref m_inhaltsverzeichnis);
                // letzten Baustein mit Anhaengen kennzeichnen
                m_variantenListe.Last().AnGruppeAnhaengen = true;
                // B1a anhaengen
                AnhaengenBausteinBT000_B1a(_prod, ref m_inhaltsverzeichnis);
                m_variantenListe.Last().AnGruppeAnhaengen = true;
                // B2a anhaengen
                AnhaengenBausteinBT000_B2a(_prod, ref m_inhaltsverzeichnis);
                // The last appended block ends the group.
                _info = m_variantenListe.Last();
                _info.AnGruppeAnhaengen = true;
                _info.LetzterBausteinInGruppe = true;
            }
            else if ((_EprodRV.HatBeitragsverrechnung() && (_EprodRV.IstRisikoversicherung() || _EprodRV.IstSbu() || _EprodRV.IstSgu() || _EprodRV.IstNES()) && _EprodRV.DynamikHochrechung())
                    || ((!_EprodRV.HatBeitragsverrechnung() && _EprodRV.DynamikHochrechung()) & istBeitragsverrechnung))
            {
                // Second general variant, reached when the first does not match. It applies when
                // the main insurance has Beitragsverrechnung, is SBU, SGU, risk insurance or NES,
                // and has dynamic projection. It also applies when the main insurance lacks
                // Beitragsverrechnung, has dynamic projection, and a supplementary insurance sets
                // istBeitragsverrechnung. If neither holds, the method appends nothing.
                BT_DruckInfo _info = new BT_DruckInfo("0_B2.3a")
                {
                    VariantenNrInReport = 33,
                    BausteinAufNeuerSeite = true,
                    Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        Inhalt = "Entwicklung der zu zahlenden Beiträge (Nettobeiträge)",
                        EintragAnzeigen = true,
                    },
                };
                _info.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(_EprodRV)));
                _mInhaltsverzeichnis.Add(_info.Inhaltsverzeichnis);
                m_variantenListe.Add(_info);

                // Unlike the other variants, the head shows the payment mode text from
                // GetZahlweise instead of interest rates.
                _info = new BT_DruckInfo("0_B2.3b") { VariantenNrInReport = 34 };
                List<BT_DruckVarWert> _varListe = new List<BT_DruckVarWert> {
                    new BT_DruckVarWert("BT000_Z9", Beitragstext(_EprodRV,false)),
                    new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_prod.GetZahlweise()))};
                _info.VariablenListe = _varListe;
                _info.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false};
                m_inhaltsverzeichnis.Add(_info.Inhaltsverzeichnis);
                m_variantenListe.Add(_info);
                // Kept as TabellenKopf for every row.
                BT_DruckInfo _info2 = _info;

                for (int i = 0; i < dauer; i++)
                {
                    _info = new BT_DruckInfo("0_B2.3c")
                    {
                        VariantenNrInReport = 35,
                        Abstand = BT_BausteinAbstand.Klein,
                    };
                    // Only one net column, for the MittelBest scenario.
                    _varListe = new List<BT_DruckVarWert> {
                        new BT_DruckVarWert("Netto_Z1",BeitragNettoGemaessZahlweise(_hvProd,BT_ST_Szenario.MittelBest,i)),
                    };
                    // Same broken-year choice between the sum of payments and the gross
                    // contribution as in the other variants.
                    if (_EprodRV.HatGebrochenesVersJahr())
                    {
                        _varListe.Add(new BT_DruckVarWert("Beitrag", SummeDerEinzahlungen(_prod, i)));
                        _varListe.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, BT_ST_Szenario.Ungünstig, null)));
                    }
                    else
                    {
                        _varListe.Add(new BT_DruckVarWert("Beitrag", BeitragBruttoGemaessZahlweise(_prod, i)));
                        _varListe.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1, null, null)));
                    }
                    _info.VariablenListe = _varListe;
                    _info.TabellenKopf = _info2;
                    // The last row opens the group for the blocks appended after the loop.
                    if (i == dauer - 1)
                    {
                        _info.AnGruppeAnhaengen = true;
                        _info.ErsterBausteinInGruppe = true;
                    }
                    _info.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    m_inhaltsverzeichnis.Add(_info.Inhaltsverzeichnis);
                    m_variantenListe.Add(_info);
                }

                // Same Y3, B1a, B2a sequence, with AnGruppeAnhaengen set on each block right after
                // it is appended.
                AnhaengenBausteinBT000_Y3(_prod, ref m_inhaltsverzeichnis);
                // letzten Baustein mit Anhaengen kennzeichnen
                m_variantenListe.Last().AnGruppeAnhaengen = true;
                // B1a anhaengen
                AnhaengenBausteinBT000_B1a(_prod, ref m_inhaltsverzeichnis);
                m_variantenListe.Last().AnGruppeAnhaengen = true;
                // B2a anhaengen
                AnhaengenBausteinBT000_B2a(_prod, ref m_inhaltsverzeichnis);
                // The last appended block closes the group.
                _info = m_variantenListe.Last();
                _info.AnGruppeAnhaengen = true;
                _info.LetzterBausteinInGruppe = true;
            }
        }

        /// <summary>
        /// GG.2 - Überschussbeteiligung
        /// </summary>
        /// <param name="_prod"></param>
        public void AnhaengenBausteinBT000_B4(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            // B4 is built only for Direktversicherung, Pensionskasse or Pensionsfonds.
            if (!_prod.IstDirektversicherung() && !_prod.IstPensionskasse() && !_prod.IstPensionsfonds())
            {
                return;
            };

            // Skipped when TarifEndung of the main insurance with argument 1 returns 5 and the
            // product is a Rententarif.
            if (TarifEndung(_prod.GetHauptVersicherung(), 1) == 5 && _prod.IstRententarif())
            {
                return;
            };
            // Skipped for products where IstVervielfaeltigung40b is true.
            if (_prod.IstVervielfaeltigung40b())
            {
                return;
            }
            BT_DruckInfo info;

            // A single block with variable spacing and a hidden table-of-contents entry.
            info = new BT_DruckInfo("0_B4.2")
            {
                VariantenNrInReport = 95,
                Abstand = BT_BausteinAbstand.variabel,
                
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false},
            };
            // The hidden entry is still added to the caller's list.
            _mInhaltsverzeichnis.Add(info.Inhaltsverzeichnis);
            m_variantenListe.Add(info);
        }

        /// <summary>
        /// GG.5 - Ausschlusshinweis
        /// </summary>
        /// <param name="_prod"></param>
        public void AnhaengenBausteinBT000_B5(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            // B5 needs one of the four bAV implementation types and a product that is not a
            // Rententarif. Otherwise nothing is appended.
            if (_prod.IstDirektversicherung() || _prod.IstUnterstuetzungskasse() || _prod.IstPensionsfonds() || _prod.IstPensionskasse())
            {
                if (!_prod.IstRententarif())
                {
                    BT_DruckInfo info;

                    // A single block, report variant 97, with variable spacing and a hidden
                    // table-of-contents entry.
                    info = new BT_DruckInfo("0_B5.2") {
                        VariantenNrInReport = 97, 
                        Abstand = BT_BausteinAbstand.variabel,
                        
                        Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false},
                    };
                    _mInhaltsverzeichnis.Add(info.Inhaltsverzeichnis);
                    m_variantenListe.Add(info);
                }
            }
        }

        /// <summary>
        /// Anhaengen des Bausteins B6 bei Arbeitgeberwechsel
        /// </summary>
        /// <param name="_prod"></param>
        public void AnhaengenBausteinBT000_B6(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            // B6 is appended only for bAV products that are not a Pensionszusage.
            if (!_prod.IstBav())
            {
                return;
            }
            if (_prod.IstPensionszusage())
            {
                return;
            }

            BT_DruckInfo info;
            // Both branches create variant 0_B6.3 with report number 3.
            if (_prod.IstUnterstuetzungskasse())
            {
                info = new BT_DruckInfo("0_B6.3") { VariantenNrInReport = 3 };
            }
            else
            {
                info = new BT_DruckInfo("0_B6.3") { VariantenNrInReport = 3 };
            }
            // Starts on a new page with a visible entry for transfer values on change of employer.
            info.BausteinAufNeuerSeite = true;
            info.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
            {
                Inhalt = "Übertragungswerte bei Arbeitgeberwechsel",
                EintragAnzeigen = true,
            };
            // BT000_Z7 comes from PlusText of the main insurance, as in the B2 header blocks.
            info.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(_prod.GetHauptVersicherung())));
            _mInhaltsverzeichnis.Add(info.Inhaltsverzeichnis);
            m_variantenListe.Add(info);
        }
    }
}
