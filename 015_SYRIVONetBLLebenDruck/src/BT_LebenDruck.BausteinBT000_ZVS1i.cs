/*
 * Builds print modules for a life insurance product printout and queues them for the report. Each
 * public method inspects the product's main insurance and the insured person's supplementary
 * coverage. It then creates BT_DruckInfo or BT_DruckInfoErweitert objects that carry a report
 * variant number and a list of named text variables. Each module is appended to the class-wide
 * m_variantenListe, and its table-of-contents entry goes into the caller's list in the same order,
 * so both lists stay in step. Grouping relies on that order, with the first and last module
 * appended marked via the group flags. LiefereVariableBT000_Z71 takes one variable from
 * LiefereVariableBT000_Z72 and undoes its last append when AnhaengenBausteinDepotaufteilung
 * returns false.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using SYRIVO.Net.BL;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Schnittstelle;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Methoden

        #region LiefereBausteinBT000_ZVS1i
        /// <summary>
        /// Lagert den Code für den Baustein BT000_ZVS1i in eine eigenstädige Methode aus,
        /// da ein Prozedur-Aufruf von QD-Script schneller abgearbeitet wird als die if-Verschachtelungen
        /// im Script ausgewertet werden.
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_inhaltsverzeichnis"></param>
        /// <param name="_UeberschriftLoeschen"></param>
        public void LiefereBausteinBT000_ZVS1i(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis, bool _UeberschriftLoeschen = false)
        {
            #region Baustein BT000_ZVS1i
            // Stays null when no branch below assigns it; in that case nothing is appended at all.
            BT_DruckInfoErweitert streitigkeitenBaustein = null;
            // The insured person is resolved from PartnerListe, while the pupil disability check
            // below is passed this.PersonenListe instead.
            BT_Person vp = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();

            // The whole module is only produced when RraRdRrJn holds for the insured person;
            // otherwise the method returns without touching either list.
            if (_prod.RraRdRrJn(vp))
            {
                // The else-if chain picks exactly one text variant, and the first matching
                // condition wins. For example, a product where both HatEuz and IstBasisRente are
                // true gets "ZVS1.1i.3", not a basis-pension variant.
                if (_prod.HatEuz(vp))
                {
                    streitigkeitenBaustein = new BT_DruckInfoErweitert("ZVS1.1i.3") { VariantenNrInReport = 5022 };
                }
                else if (_prod.HatBaz(vp))
                {
                    streitigkeitenBaustein = new BT_DruckInfoErweitert("VS1.1i.10") { VariantenNrInReport = 5033 };
                }
                else if (_prod.HatSchuelerBU(this.PersonenListe))
                {
                    // Within the pupil disability case, the main insurance being a basis pension
                    // switches the variant from "ZVS1.1i.4" to "ZVS1.1i.8".
                    streitigkeitenBaustein = !hv.IstBasisRente() ? new BT_DruckInfoErweitert("ZVS1.1i.4") { VariantenNrInReport = 5023 } : new BT_DruckInfoErweitert("ZVS1.1i.8") { VariantenNrInReport = 5031 };
                }
                else if (hv.IstZulagenRente())
                {
                    streitigkeitenBaustein = new BT_DruckInfoErweitert("ZVS1.1i.6") { VariantenNrInReport = 5028 };
                }
                else if (hv.IstBasisRente())
                {
                    streitigkeitenBaustein = !_prod.RdJn(vp) ? new BT_DruckInfoErweitert("ZVS1.1i.1") { VariantenNrInReport = 5020 } : new BT_DruckInfoErweitert("ZVS1.1i.7") { VariantenNrInReport = 5030 };
                }
                else if (_prod.URJn(vp))
                {
                    // If URJn holds but none of the three inner conditions do (that is, IstSbu is
                    // true), no variant is assigned and the module is skipped.
                    if (_prod.RdJn(vp))
                    {
                        streitigkeitenBaustein = new BT_DruckInfoErweitert("VS1.1i.12") { VariantenNrInReport = 5035 };
                    }
                    else if (_prod.RRaRdJn(vp))
                    {
                        streitigkeitenBaustein = new BT_DruckInfoErweitert("VS1.1i.11") { VariantenNrInReport = 5034 };
                    }
                    else if (hv.IstSbu() == false)
                    {
                        streitigkeitenBaustein = new BT_DruckInfoErweitert("ZVS1.1i.5") { VariantenNrInReport = 5027 };
                    }
                }
                else if (_prod.RdJn(vp))
                {
                    streitigkeitenBaustein = new BT_DruckInfoErweitert("ZVS1.1i.9") { VariantenNrInReport = 5032 };
                }
                else
                {
                    streitigkeitenBaustein = new BT_DruckInfoErweitert("ZVS1.1i.2") { VariantenNrInReport = 5021 };
                }

                if (streitigkeitenBaustein != null)
                {

                    List<BT_DruckVarWert> lVariablen = new List<BT_DruckVarWert>();
                    // Proz1 is filled from the first matching coverage type in this chain; if none
                    // matches, the variable list has no Proz1 entry.
                    if (hv.IstIbu() || hv.IstSbu())
                    {
                        StringBuilder sb = new StringBuilder();
                        // A null surplus prints the placeholder "<nicht gegeben>". Otherwise N2
                        // formats the value with two decimals in the current culture, e.g. 2.5
                        // becomes "2,50" under a German culture.
                        if (UeberschussImLeistungsbezug() != null)
                        {
                            if (UeberschussImLeistungsbezug() != null)
                            {
                                sb.Append((UeberschussImLeistungsbezug() ?? 0m).ToString("N2"));
                            }
                            else
                            {
                                sb.Append("<nicht gegeben>");
                            }
                        }
                        else
                        {
                            sb.Append("<nicht gegeben>");
                        }
                        lVariablen.Add(new BT_DruckVarWert("Proz1", sb.ToString()));
                    }
                    else if (_prod.RJn(vp))
                    {
                        // For the supplementary types the surplus is converted with the default
                        // ToString, so unlike the branch above it gets no fixed decimal format.
                        lVariablen.Add(new BT_DruckVarWert("Proz1", UeberschussImLeistungsbezugZVS(BT_ZVSInfo.BT_Zusatzversicherungen.R).ToString()));
                    }
                    else if (_prod.RaJn(vp))
                    {
                        lVariablen.Add(new BT_DruckVarWert("Proz1", UeberschussImLeistungsbezugZVS(BT_ZVSInfo.BT_Zusatzversicherungen.Ra).ToString()));
                    }
                    else if (_prod.RdJn(vp))
                    {
                        lVariablen.Add(new BT_DruckVarWert("Proz1", UeberschussImLeistungsbezugZVS(BT_ZVSInfo.BT_Zusatzversicherungen.Rd).ToString()));
                    }
                    else if (_prod.RrJn(vp))
                    {
                        lVariablen.Add(new BT_DruckVarWert("Proz1", UeberschussImLeistungsbezugZVS(BT_ZVSInfo.BT_Zusatzversicherungen.RR).ToString()));
                    }
                    else if (_prod.BpJn(vp))
                    {
                        lVariablen.Add(new BT_DruckVarWert("Proz1", UeberschussImLeistungsbezugZVS(BT_ZVSInfo.BT_Zusatzversicherungen.Bp).ToString()));
                    }
                    else if (_prod.BJn(vp))
                    {
                        lVariablen.Add(new BT_DruckVarWert("Proz1", UeberschussImLeistungsbezugZVS(BT_ZVSInfo.BT_Zusatzversicherungen.B).ToString()));
                    }

                    // TarifR is checked in the order Rd, Ra, R, which differs from the Proz1 order
                    // above. A product matching both R and Rd therefore gets Proz1 from R but
                    // TarifR "Rd".
                    if (_prod.RdJn(vp))
                    {
                        lVariablen.Add(new BT_DruckVarWert("TarifR", "Rd"));
                    }
                    else if (_prod.RaJn(vp))
                    {
                        lVariablen.Add(new BT_DruckVarWert("TarifR", "Ra"));
                    }
                    else if (_prod.RJn(vp))
                    {
                        lVariablen.Add(new BT_DruckVarWert("TarifR", "R"));
                    }

                    // With a non-null BAV the Z8 text is empty; otherwise the care-related
                    // disability phrase is inserted.
                    if (_prod.BAV != null)
                    {
                        lVariablen.Add(new BT_DruckVarWert("BT000_ZVS.Z8", ""));
                    }
                    else
                    {
                        lVariablen.Add(new BT_DruckVarWert("BT000_ZVS.Z8", "oder Berufsunfähigkeit infolge Pflegebedürftigkeit"));
                    }

                    streitigkeitenBaustein.ZusatzInfo = BT_BausteinZusatzInfo.Dunkel_50pros;
                    streitigkeitenBaustein.ElmevexName = "BT_Leben_C.elmevex";
                    // When the heading is to be removed, the module gets large spacing and
                    // AddDeleteZeile(0, 1) is registered on it; otherwise standard spacing
                    // applies.
                    if (_UeberschriftLoeschen)
                    {
                        streitigkeitenBaustein.Abstand = BT_BausteinAbstand.Gross;
                        streitigkeitenBaustein.AddDeleteZeile(0, 1);
                    }
                    else
                    {
                        streitigkeitenBaustein.Abstand = BT_BausteinAbstand.Standard;
                    }
                    // This module always opens a new group, which a possible follow-up module
                    // joins via AnGruppeAnhaengen.
                    streitigkeitenBaustein.ErsterBausteinInGruppe = true;
                    streitigkeitenBaustein.AnGruppeAnhaengen = true;
                    streitigkeitenBaustein.VariablenListe = lVariablen;
                    // The assignment expression stores a hidden table-of-contents entry on the
                    // module and adds that same entry object to the caller's list.
                    _inhaltsverzeichnis.Add((streitigkeitenBaustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false }));
                    m_variantenListe.Add(streitigkeitenBaustein);


                    // A follow-up module is added only for Bp or B coverage whose surplus is
                    // greater than zero.
                    if ((_prod.BpJn(vp) && UeberschussImLeistungsbezugZVS(BT_ZVSInfo.BT_Zusatzversicherungen.Bp) > 0)
                        || (_prod.BJn(vp) && UeberschussImLeistungsbezugZVS(BT_ZVSInfo.BT_Zusatzversicherungen.B) > 0))
                    {
                        // Reusing the variable means the LetzterBausteinInGruppe flag below lands
                        // on this follow-up module when it exists, and on the first module
                        // otherwise.
                        streitigkeitenBaustein = new BT_DruckInfoErweitert("ZVS1.1n.1") { VariantenNrInReport = 5060 };
                        // TarifB prefers "EB" when HatEuz holds, then "Bp", then "B".
                        if (_prod.HatEuz(vp))
                        {
                            streitigkeitenBaustein.VariablenListe.Add(new BT_DruckVarWert("TarifB", "EB"));
                        }
                        else if (_prod.BpJn(vp))
                        {
                            streitigkeitenBaustein.VariablenListe.Add(new BT_DruckVarWert("TarifB", "Bp"));
                        }
                        else if (_prod.BJn(vp))
                        {
                            streitigkeitenBaustein.VariablenListe.Add(new BT_DruckVarWert("TarifB", "B"));
                        }
                        streitigkeitenBaustein.AnGruppeAnhaengen = true;
                        streitigkeitenBaustein.Abstand = BT_BausteinAbstand.Gross;
                        _inhaltsverzeichnis.Add((streitigkeitenBaustein.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false }));
                        m_variantenListe.Add(streitigkeitenBaustein);
                    }
                    // Closes the group opened above on whichever module was appended last.
                    streitigkeitenBaustein.LetzterBausteinInGruppe = true;
                }
            }
            #endregion
        }
        #endregion

        #region LiefereVariableBT000_Z71
        /// <summary>
        /// Lagert den Code für den Baustein BT000_Z71 in eine eigenstädige Methode aus,
        /// da ein Prozedur-Aufruf von QD-Script schneller abgearbeitet wird als die if-Verschachtelungen
        /// im Script ausgewertet werden.
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_inhaltsverzeichnis"></param>
        public void LiefereVariableBT000_Z71(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
        {
            // All variables come from the main insurance's fund portfolio, and only its first fund
            // is used.
            BT_Elementarprodukt HVProdukt = _prod.GetHauptVersicherung();
            // The first module has a hidden table-of-contents entry and is appended
            // unconditionally.
            BT_DruckInfo hilfsDruckInfos = new BT_DruckInfo("0_Z71.1a")
            {
                VariantenNrInReport = 3000,
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false }
            };
            // Missing data yields visible error texts instead of empty values. Volatility is
            // formatted with N0, so 12.6 prints as "13".
            List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>
                {
                    HVProdukt.FondsPortfolio.Any() ? new BT_DruckVarWert("Depot", HVProdukt.FondsPortfolio.First().Bezeichnung) : new BT_DruckVarWert("Depot", "<Fehler: kein Fonds ausgewählt>") ,
                    ((HVProdukt.FondsPortfolio.Any() && HVProdukt.FondsPortfolio.First().Volatilitaet != null) ? new BT_DruckVarWert("Volatilitaet", HVProdukt.FondsPortfolio.First().Volatilitaet.GetValueOrDefault().ToString("N0")) :
                                                    new BT_DruckVarWert("Volatilitaet", "<Fehler: kein Fonds/keineVolatilität>")),
                    new BT_DruckVarWert("BT000_Z72", LiefereVariableBT000_Z72(HVProdukt))
                };

            hilfsDruckInfos.VariablenListe = variablenListe;
            _inhaltsverzeichnis.Add(hilfsDruckInfos.Inhaltsverzeichnis);
            m_variantenListe.Add(hilfsDruckInfos);

            #region Baustein - Depotaufteilung & zust. Informationen
            // The heading module "Depotzusammensetzung" shows its table-of-contents entry, starts
            // a group, and shares the same variable list instance as the module above.
            hilfsDruckInfos = new BT_DruckInfo("0_Z71.1b")
            {
                VariantenNrInReport = 3001,
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Inhalt = "Depotzusammensetzung", EintragAnzeigen = true },
                AnGruppeAnhaengen = true,
                ErsterBausteinInGruppe = true

            };
            // It is appended before the fund-split modules are attempted, so that it can be taken
            // back when nothing follows.
            _inhaltsverzeichnis.Add(hilfsDruckInfos.Inhaltsverzeichnis);
            hilfsDruckInfos.VariablenListe = variablenListe;
            m_variantenListe.Add(hilfsDruckInfos);
            // #13416 - Es soll keine leere Überschrift ausgegeben werden nur wenn Bausteine ausgegeben werden auch anhängen.
            if (AnhaengenBausteinDepotaufteilung(_prod, true, ref _inhaltsverzeichnis, false))
            {
                // The closing module with large spacing is only added when
                // AnhaengenBausteinDepotaufteilung reports true.
                hilfsDruckInfos = new BT_DruckInfo("0_Z71.1c") { VariantenNrInReport = 3002, Abstand = BT_BausteinAbstand.Gross, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false } };
                _inhaltsverzeichnis.Add(hilfsDruckInfos.Inhaltsverzeichnis);
                m_variantenListe.Add(hilfsDruckInfos);
            }
            else
            {
                // Removing the last entry of each list drops the "0_Z71.1b" heading and its
                // table-of-contents entry, provided the call appended nothing when it returned
                // false.
                _inhaltsverzeichnis.RemoveAt(_inhaltsverzeichnis.Count - 1);
                m_variantenListe.RemoveAt(m_variantenListe.Count - 1);
            }
            #endregion
        }
        #endregion

        #region LiefereVariableBT000_Z72
        /// <summary>
        /// Ermittelt den Text für die Variable BT000_Z72
        /// </summary>
        /// <param name="_elProd">gibt das Elementarprodukt an, für das der Text ausgegeben werden soll.</param>
        /// <returns>Gibt den Text als string zurück.</returns>
        public string LiefereVariableBT000_Z72(BT_Elementarprodukt _elProd)
        {
            // The warning applies only to fund-linked products that are not
            // BT_ArbeitskraftAbsicherung and have no guarantee-fund portfolio.
            if (_elProd.IstFondsgebunden() && !(_elProd is BT_ArbeitskraftAbsicherung) && _elProd.GetGarantiefondsPortfolio() == null)
            {
                return "Sogar der Verlust des gesamten eingesetzten Kapitals kann nicht gänzlich ausgeschlossen werden.";
            }
            // The empty string is what LiefereVariableBT000_Z71 then stores as the BT000_Z72
            // value.
            return "";
        }
        #endregion

        #endregion
    }
}
