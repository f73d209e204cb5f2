/*
 * Appends the print building blocks for block BT005 A4 to the shared variant list
 * m_variantenListe, choosing them by the kind of main insurance in the product. The checks run in
 * a fixed order: premium BU, then IBU, then SBU, then SGU; the first match decides and a product
 * matching none adds nothing. The IBU and SGU paths fill a variable list for their main block.
 * They then interleave it with the shared blocks A5, Y2 and A3 through the BT000 helpers.
 * Everything is appended in call order, so the sequence of Add calls and helper calls is the
 * sequence of entries in the list.
 */
#region Using-Direktiven

using System.Collections.Generic;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisDruck;

#endregion

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        /// <summary>
        /// BT005 A4 IBU SBU SGU
        /// </summary>
        public void AnhaengenBausteinBT005A4(BT_Produkt _prod, bool _elmevexOeffnen = false)
        {
            // Anlegen von Referenz soll schneller sein
            BT_Elementarprodukt hauptVers = _prod.GetHauptVersicherung();


            // Checked before IBU, so a main insurance that also counts as IBU still gets only the
            // single premium block 5_A4.7 and no variables.
            if (hauptVers.IstPremiumBU())
            {
                BT_DruckInfo p = new BT_DruckInfo("5_A4.7");
                p.VariantenNrInReport = 1576;
                p.Abstand = BT_BausteinAbstand.NachBaustein;
                if (_elmevexOeffnen) { p.ElmevexName = "BT_Leben_A.elmevex"; }
                m_variantenListe.Add(p);
                return;
            }

            // The IBU path appends five entries in sequence: main block 1570, A5, Y2, redemption
            // block 1580 and closing block 1585; the early return keeps the SBU/SGU checks from
            // also running.
            if (hauptVers.IstIbu())
            {
                BT_DruckInfo _ibu = new BT_DruckInfo("BT005A4.1");
                _ibu.VariantenNrInReport = 1570;
                _ibu.Abstand = BT_BausteinAbstand.NachBaustein;
                if (_elmevexOeffnen) { _ibu.ElmevexName = "BT_Leben_A.elmevex"; }


                // The three rows each evaluate one calculation for the scenarios Garantie,
                // AngeboteneZahlung and GutePerformance, in the suffix order 1, 2, 3 of the
                // variable names.
                List<BT_DruckVarWert> liste = new List<BT_DruckVarWert>();
                // A missing duration is passed on as 0 years rather than skipping the value.
                liste.Add(new BT_DruckVarWert("A3_GesKapital1", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.Garantie, hauptVers.DauerInJahren() ?? 0)));
                liste.Add(new BT_DruckVarWert("A3_GesKapital2", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.AngeboteneZahlung, hauptVers.DauerInJahren() ?? 0)));
                liste.Add(new BT_DruckVarWert("A3_GesKapital3", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.GutePerformance, hauptVers.DauerInJahren() ?? 0)));

                liste.Add(new BT_DruckVarWert("A3_Z1", GesamtzinssatzIBU(_prod, BT_ST_Szenario.Garantie)));
                liste.Add(new BT_DruckVarWert("A3_Z2", GesamtzinssatzIBU(_prod, BT_ST_Szenario.AngeboteneZahlung)));
                liste.Add(new BT_DruckVarWert("A3_Z3", GesamtzinssatzIBU(_prod, BT_ST_Szenario.GutePerformance)));

                liste.Add(new BT_DruckVarWert("A3_Z11", ProzentsatzFondsanteileIBU(_prod, BT_ST_Szenario.Garantie)));
                liste.Add(new BT_DruckVarWert("A3_Z12", ProzentsatzFondsanteileIBU(_prod, BT_ST_Szenario.AngeboteneZahlung)));
                liste.Add(new BT_DruckVarWert("A3_Z13", ProzentsatzFondsanteileIBU(_prod, BT_ST_Szenario.GutePerformance)));

                // The expiry date is printed as dd.MM.yyyy, for example 1 March 2040 becomes
                // "01.03.2040"; without an expiry date the variable is still added, with an empty
                // string.
                liste.Add(hauptVers.Ablauf_DateTime == null ? new BT_DruckVarWert("Datum", "") : new BT_DruckVarWert("Datum", hauptVers.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                _ibu.VariablenListe = liste;
                m_variantenListe.Add(_ibu);


                // Anhängen Baustein A5
                AnhaengenBausteinBT000_A5(_prod, false, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, false, 0);


                // Anhängen Baustein Y2 Gesamtablaufmitteilung
                AnhaengenBausteinBT000_Y2(_prod, ref m_inhaltsverzeichnis);



                // Anhängen Baustein IBU Einlösung
                _ibu = new BT_DruckInfo("B005A4.1b");
                // The follow-up blocks reuse the variable _ibu but get no variable list and no
                // ElmevexName, even when _elmevexOeffnen is true.
                _ibu.VariantenNrInReport = 1580;
                _ibu.Abstand = BT_BausteinAbstand.NachBaustein;
                m_variantenListe.Add(_ibu);


                // Anhängen Baustein A3 Steuerinformation
                AnhaengenBausteinBT000_A3(_prod);


                // IBU absenden
                _ibu = new BT_DruckInfo("B005A4.1c");
                _ibu.VariantenNrInReport = 1585;
                // Unlike the other blocks of this path, the closing block uses NachSeite spacing.
                _ibu.Abstand = BT_BausteinAbstand.NachSeite;
                m_variantenListe.Add(_ibu);
                return;
            }


            // The SBU path adds exactly one block and then falls out of the method, without the
            // variables or the A5, Y2 and A3 blocks that IBU and SGU add.
            if (hauptVers.IstSbu())
            {
                BT_DruckInfo _sbu = null;
                // Any surplus use other than Beitragsverrechnung_08, including the other enum
                // values, selects 4.2 (1571); only Beitragsverrechnung_08 selects 4.3 (1572).
                if (UeberschussVerwendungVorLeistung(hauptVers) != BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    _sbu = new BT_DruckInfo("BT005A4.2");
                    _sbu.VariantenNrInReport = 1571;
                    _sbu.Abstand = BT_BausteinAbstand.NachBaustein;
                }
                else
                {
                    _sbu = new BT_DruckInfo("BT005A4.3");
                    _sbu.VariantenNrInReport = 1572;
                    _sbu.Abstand = BT_BausteinAbstand.NachBaustein;
                }

                // Set after the branch so that it applies to whichever of the two blocks was
                // chosen.
                if (_elmevexOeffnen) { _sbu.ElmevexName = "BT_Leben_A.elmevex"; }
                m_variantenListe.Add(_sbu);
            }
            else if (hauptVers.IstSgu())
            {
                BT_DruckInfo _sgu = null;

                // Bonusrente_10 ends the SGU path with the single block 4.5 (1574), like the
                // premium and SBU cases, without variables or follow-up blocks.
                if (UeberschussVerwendungVorLeistung(hauptVers) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                {
                    _sgu = new BT_DruckInfo("BT005A4.5");
                    _sgu.VariantenNrInReport = 1574;
                    _sgu.Abstand = BT_BausteinAbstand.NachBaustein;
                    if (_elmevexOeffnen) { _sgu.ElmevexName = "BT_Leben_A.elmevex"; }
                    m_variantenListe.Add(_sgu);
                    return;
                }
                else
                {
                    // The invest bonus flag picks the 4.4 family (1573/1581/1586) or the 4.6
                    // family (1575/1582/1587); it is read again for the redemption and closing
                    // blocks, so all three blocks of one call come from the same family.
                    if (!hauptVers.HatInvestBonus())
                    {
                        _sgu = new BT_DruckInfo("BT005A4.4");
                        _sgu.VariantenNrInReport = 1573;
                        _sgu.Abstand = BT_BausteinAbstand.NachBaustein;
                    }
                    else
                    {
                        _sgu = new BT_DruckInfo("BT005A4.6");
                        _sgu.VariantenNrInReport = 1575;
                        _sgu.Abstand = BT_BausteinAbstand.NachBaustein;
                    }
                }

                if (_elmevexOeffnen) { _sgu.ElmevexName = "BT_Leben_A.elmevex"; }


                // Builds the same ten variables as the IBU path, with the same names and the same
                // calculations, including those named for IBU.
                List<BT_DruckVarWert> liste = new List<BT_DruckVarWert>();
                liste.Add(new BT_DruckVarWert("A3_GesKapital1", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.Garantie, hauptVers.DauerInJahren() ?? 0)));
                liste.Add(new BT_DruckVarWert("A3_GesKapital2", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.AngeboteneZahlung, hauptVers.DauerInJahren() ?? 0)));
                liste.Add(new BT_DruckVarWert("A3_GesKapital3", GesamteKapitalabfindungOhneBwr(_prod, BT_ST_Szenario.GutePerformance, hauptVers.DauerInJahren() ?? 0)));

                liste.Add(new BT_DruckVarWert("A3_Z1", GesamtzinssatzIBU(_prod, BT_ST_Szenario.Garantie)));
                liste.Add(new BT_DruckVarWert("A3_Z2", GesamtzinssatzIBU(_prod, BT_ST_Szenario.AngeboteneZahlung)));
                liste.Add(new BT_DruckVarWert("A3_Z3", GesamtzinssatzIBU(_prod, BT_ST_Szenario.GutePerformance)));

                liste.Add(new BT_DruckVarWert("A3_Z11", ProzentsatzFondsanteileIBU(_prod, BT_ST_Szenario.Garantie)));
                liste.Add(new BT_DruckVarWert("A3_Z12", ProzentsatzFondsanteileIBU(_prod, BT_ST_Szenario.AngeboteneZahlung)));
                liste.Add(new BT_DruckVarWert("A3_Z13", ProzentsatzFondsanteileIBU(_prod, BT_ST_Szenario.GutePerformance)));

                // Same date rule as in the IBU path: dd.MM.yyyy, or an empty string without expiry
                // date.
                liste.Add(hauptVers.Ablauf_DateTime == null ? new BT_DruckVarWert("Datum", "") : new BT_DruckVarWert("Datum", hauptVers.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                _sgu.VariablenListe = liste;
                m_variantenListe.Add(_sgu);


                // Anhängen Baustein A5
                AnhaengenBausteinBT000_A5(_prod, false, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, false, 0);



                // Anhängen Baustein Y2 Gesamtablaufmitteilung
                AnhaengenBausteinBT000_Y2(_prod, ref m_inhaltsverzeichnis);

                // Anhängen Baustein SGU Einlösung
                if (!hauptVers.HatInvestBonus())
                {
                    // The redemption block is added after A5 and Y2 and before A3, the same
                    // position it has in the IBU path.
                    _sgu = new BT_DruckInfo("B005A4.4b");
                    _sgu.VariantenNrInReport = 1581;
                    _sgu.Abstand = BT_BausteinAbstand.NachBaustein;
                }
                else
                {
                    _sgu = new BT_DruckInfo("B005A4.6b");
                    _sgu.VariantenNrInReport = 1582;
                    _sgu.Abstand = BT_BausteinAbstand.NachBaustein;
                }
                m_variantenListe.Add(_sgu);


                // Anhängen Baustein A3 Steuerinformation
                AnhaengenBausteinBT000_A3(_prod);


                // SGU absenden
                if (!hauptVers.HatInvestBonus())
                {
                    // The closing block again uses NachSeite spacing, while every other block of
                    // this method uses NachBaustein.
                    _sgu = new BT_DruckInfo("B005A4.4c");
                    _sgu.VariantenNrInReport = 1586;
                    _sgu.Abstand = BT_BausteinAbstand.NachSeite;
                }
                else
                {
                    _sgu = new BT_DruckInfo("B005A4.6c");
                    _sgu.VariantenNrInReport = 1587;
                    _sgu.Abstand = BT_BausteinAbstand.NachSeite;
                }
                // This is the last entry of the SGU path; the method ends here without a return
                // because no later checks follow.
                m_variantenListe.Add(_sgu);

            }
        }




    }
}
