/*
 * Maps the three sequence-management options (life-cycle model, AAA management, not agreed) to
 * string keys, to the portfolio-management value on a BIPRO product and to the boolean flag on a
 * tariff optimization. The Create overloads read the current option from the main insurance's
 * investment portfolio or from the optimization, and the FuelleBipro overloads write a chosen key
 * back. Liste builds the selection entries from two permission flags, which
 * IstAAAManagementErlaubt and LifeCycleErlaubt compute from product checks, portfolio type, fund
 * mix and depot flags. Every access to a static option property builds a new instance, so options
 * are matched by key, not by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Infoklasse für das Ablaufmanagement
    /// </summary>
    public class BT_AblaufmanagementInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Private, so only the static option properties create instances; the key is always the
        /// string form of the enum value's Wert.
        /// </summary>
        private BT_AblaufmanagementInfo(string _text, string _schluessel,BT_EnumPortfoliomanagementErweitert _portfolioManagement)
            : base(_text, _schluessel)
        {
            PortfolioManagement = _portfolioManagement;
        }

        /// <summary>
        /// Erweiterter BIPRO Typ
        /// </summary>
        public BT_EnumPortfoliomanagementErweitert PortfolioManagement { get; set; }

        /// <summary>
        /// Life-Cycle-Modell
        /// </summary>
        public static BT_AblaufmanagementInfo LifeCycleModell
        {
            // A new instance is built on every get; because the key is LifeCycle.Wert as a string,
            // Create(string) can find it again from a stored portfolio value.
            get { return new BT_AblaufmanagementInfo("Life-Cycle-Modell", BT_EnumPortfoliomanagementErweitert.LifeCycle.Wert.ToString(), BT_EnumPortfoliomanagementErweitert.LifeCycle); }
        }

        /// <summary>
        /// AAA-Management
        /// </summary>
        public static BT_AblaufmanagementInfo AAAManagement
        {
            get { return new BT_AblaufmanagementInfo("AAA-Management", BT_EnumPortfoliomanagementErweitert.AAA.Wert.ToString(), BT_EnumPortfoliomanagementErweitert.AAA); }
        }


        /// <summary>
        /// nicht vereinbart
        /// </summary>
        public static BT_AblaufmanagementInfo NichtVereinbart
        {
            // The option shown as "nicht vereinbart" is backed by the NichtErwuenscht enum value.
            get { return new BT_AblaufmanagementInfo("nicht vereinbart", BT_EnumPortfoliomanagementErweitert.NichtErwuenscht.Wert.ToString(), BT_EnumPortfoliomanagementErweitert.NichtErwuenscht); }
        }


        /// <summary>
        /// Yields the options in a fixed order with fresh instances on every enumeration; every key
        /// lookup in this class searches this sequence and takes the first match.
        /// </summary>
        public static IEnumerable<BT_AblaufmanagementInfo> Alle()
        {
                yield return LifeCycleModell;
                yield return AAAManagement;
                yield return NichtVereinbart;
        }



        /// <summary>
        /// Eine Instanz erzeugen
        /// </summary>
        /// <param name="_schluessel">String-Schlüssel</param>
        /// <returns>Instanz</returns>
        public static BT_AblaufmanagementInfo Create(string _schluessel)
        {
            // Null, empty or whitespace keys return null without searching; a non-matching key
            // also ends as null from FirstOrDefault.
            if (string.IsNullOrWhiteSpace(_schluessel)) return null;
            // String == compares ordinally and case-sensitively, so the key must match the Wert
            // text exactly.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
        }

        /// <summary>
        /// Eine Instanz erzeugen
        /// </summary>
        /// <param name="_lebenProdukt">BIPRO Lebensversicherungsprodukt</param>
        /// <returns>Instanz</returns>
        public static BT_AblaufmanagementInfo Create(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) return null;
            // Each step of the path product, main insurance, investment portfolio, management
            // value can be missing, and any gap yields null.
            BT_Elementarprodukt khvers = _lebenProdukt.GetHauptVersicherung();
            if (khvers == null) return null;
            var portfolio = khvers.GetInvestmentanlagePortfolio();
            if (portfolio == null || portfolio.Portfoliomanagement == null) return null;
            // A stored management value that none of the three options carries as its key returns
            // null.
            return Create(portfolio.Portfoliomanagement.Wert.ToString());
        }

        /// <summary>
        /// Erzeuge eine Instanz anhand der Optimierung
        /// </summary>
        /// <param name="_top">Produktoptimierung</param>
        /// <returns>Instanz</returns>
        public static BT_AblaufmanagementInfo Create(BT_TarifOptimierung _top)
        {
            if (_top == null) return null;
            // Only an explicit false gives NichtVereinbart; otherwise LifeCycleModell is returned,
            // so AAAManagement never comes from this source.
            if (_top.Ueberschuss.Ablaufmanagement == false) return NichtVereinbart;
            return LifeCycleModell;
        }

        /// <summary>
        /// Liste als String-Schlüssel einfüllen
        /// </summary>
        /// <param name="_schluessel">String-Schlüssel</param>
        /// <param name="_lebenProdukt">BIPRO Lebensversicherungsprodukt</param>
        public static void FuelleBipro(string _schluessel, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) return;
            BT_Elementarprodukt khvers = _lebenProdukt.GetHauptVersicherung();
            if (khvers == null) return;
            var portfolio = khvers.GetInvestmentanlagePortfolio();
            if (portfolio == null) return;
            // A null or empty key clears the stored value first; the lookup below only writes when
            // an option's key matches the given one.
            if (string.IsNullOrEmpty(_schluessel)) portfolio.Portfoliomanagement = null;
            var item = Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
            // A non-empty key that matches no option leaves the existing portfolio value
            // unchanged.
            if (item == null) return;
            portfolio.Portfoliomanagement = item.PortfolioManagement;
        }

        /// <summary>
        /// Liste in die Optimierung als Boolean einfüllen
        /// </summary>
        /// <param name="_schluessel">String-Schlüssel</param>
        /// <param name="_top">Produktoptimierung</param>
        public static void FuelleBipro(string _schluessel, BT_TarifOptimierung _top)
        {
            if (_top == null) return;
            // Unlike the product overload, a null or empty key does not reset anything here;
            // without a match the flag stays as it is.
            BT_AblaufmanagementInfo item = Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
            if (item == null) return;
            // Both life-cycle and AAA map to true, so the flag cannot tell them apart; reading
            // back with Create(BT_TarifOptimierung) yields LifeCycleModell after AAA was written.
            if (item.PortfolioManagement == NichtVereinbart.PortfolioManagement)
            {
                _top.Ueberschuss.Ablaufmanagement = false;
            }
            else
            {
                _top.Ueberschuss.Ablaufmanagement = true;
            }
        }

        
        /// <summary>
        /// Setze das Rebalancing
        /// </summary>
        /// <param name="_wert">Wert</param>
        /// <param name="_lebenProdukt">BIPRO Lebensversicherungsprodukt</param>
        public static void SetzeRebalancingJN(bool? _wert, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) return;
            BT_Elementarprodukt khvers = _lebenProdukt.GetHauptVersicherung();
            if (khvers == null) return;
            var portfolio = khvers.GetInvestmentanlagePortfolio();
            if (portfolio == null) return;
            // Passing null clears the rebalancing value; the same guard chain as in the other
            // product methods makes a missing portfolio a silent no-op.
            portfolio.Rebalancing = _wert;
        }


        /// <summary>
        /// Lösche alle Rebalancingwerte/-Regelungen
        /// </summary>
        /// <param name="_lebenProdukt">BIPRO Lebensversicherungsprodukt</param>
        public static void LoescheRebalancing(BT_Produkt _lebenProdukt)
        {
            SetzeRebalancingJN(null, _lebenProdukt);
        }

        /// <summary>
        /// Lösche alle Werte
        /// </summary>
        /// <param name="_lebenProdukt">BIPRO Lebensversicherungsprodukt</param>
        public static void LoescheAblaufmanagement(BT_Produkt _lebenProdukt)
        {
            // The null key clears Portfoliomanagement through the empty-key branch of FuelleBipro.
            FuelleBipro(null, _lebenProdukt);
        }




        /// <summary>
        /// Gib die Werte als Select-Auswahllisteliste abhängig von den eingeschränkte Rechten.
        /// </summary>
        /// <param name="_lifeCycleErlaubt">LifeCycle erlaubt</param>
        /// <param name="_aaaManagementErlaubt">AAA Management erlaubt</param>
        /// <returns>Auswahlliste</returns>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste(bool _lifeCycleErlaubt, bool _aaaManagementErlaubt)
        {
            // Permitted options come first in the order life-cycle, AAA; NichtVereinbart is always
            // appended, so the list holds one to three entries.
            if (_lifeCycleErlaubt) yield return LifeCycleModell.AuswahlEintrag();
            if (_aaaManagementErlaubt) yield return AAAManagement.AuswahlEintrag();
            yield return NichtVereinbart.AuswahlEintrag();
        }



        /// <summary>
        /// Prüft, ob AAA-Management erlaubt ist
        /// </summary>
        /// <param name="_lep">Elementarprodukt</param>
        /// <param name="_fondsInfo">Infobox zu den Fondsdepot</param>
        public static bool IstAAAManagementErlaubt(BT_Elementarprodukt _lep, BT_FondsInfo _fondsInfo = null)
        {
            // Exclusions by product type are checked first, then the portfolio type decides; any
            // case not matched below ends as false.
            if (_lep == null) return false;

            // Z-Rente (LV001) + ... // Rule out
            if (_lep.IstZulagenRente()) return false;

            // nicht "standard" kapital + (nfp + (nfrp + (nfcr +t-nfcr)) // Rule out
            if (!(_lep.IstFLV() || _lep.IstNFR() || _lep.IstNFRP() || _lep.IstNFCR())) return false;

            // l-GGF-RENTE // Rule out
            if (_lep.IstGarantieInvestRente()) return false;

            // t-nfr + (b-nfr + invest) + ibu // Rule out
            if (_lep.IstFLVG() || _lep.IstIbu() || _lep.IstDoppelInvestOderInvestGarant()) return false;


            // Portfolio type and Pad information are both derived from the same elementary product
            // and drive the branches below.
            BT_PortfolioartInfo portfolioArt = BT_PortfolioartInfo.Create(_lep);
            BT_PadInfo info = new BT_PadInfo(_lep);

            // Profi (PRF:31) + ... // part 0730-500 (nicht bedenkenlos möglich)
            if (info.Pad != null && portfolioArt != null && portfolioArt.Schluessel == BT_PortfolioartInfo.ProfiAuswahlDepot.Schluessel)
            {
                if (info.HatRentenfonds) return false;
                if (info.HatAktienfondsMischfondsDachfonds) return true;
                return false;
            }


            var fondsportfolio = _lep.GetInvestmentanlagePortfolio();

            // Einzelfonds (VZEFD1:01) + ... // part 0730-500 // Dauerhaft erlaubt
            if (fondsportfolio != null && _fondsInfo!=null && portfolioArt != null && portfolioArt.Schluessel == BT_PortfolioartInfo.Einzelfonds.Schluessel)
            {
                BT_Depot depot=_fondsInfo.KompletteDepotliste.Find(_dp=>_dp.Depotnummer== fondsportfolio.Depotnummer);
                return depot != null && depot.AaaJN;
            }

            // Depot (PRF:13) + Invest (VZEIF1:01) // Dauerhaft erlaubt
            if (fondsportfolio != null && _fondsInfo != null && portfolioArt != null)
            {
                // Depot and asset-management portfolios follow the same depot lookup rule as
                // single funds; without fund information these branches are skipped and the result
                // is false.
                if (portfolioArt.Schluessel == BT_PortfolioartInfo.Depot.Schluessel || portfolioArt.Schluessel == BT_PortfolioartInfo.Vermoegensverwaltung.Schluessel)
                {
                    BT_Depot depot = _fondsInfo.KompletteDepotliste.Find(_dp => _dp.Depotnummer == fondsportfolio.Depotnummer);
                    return depot != null && depot.AaaJN;
                }
             }

            return false;
        }




        /// <summary>
        /// Prüft, ob Lifecycle erlauft ist
        /// </summary>
        /// <param name="_lebenProdukt">BIPRO Lebensversicherungsprodukt</param>
        /// <param name="_fondsInfo">Infobox zu den Fondsdepot</param>
        /// <param name="_aktuellerBenutzer">Benutzer</param>
        public static bool LifeCycleErlaubt(BT_Produkt _lebenProdukt, BT_FondsInfo _fondsInfo, IBT_Benutzer _aktuellerBenutzer)
        {
            // The permission and tariff check runs before any portfolio check; if it fails, the
            // method falls through to false.
            if (LifeCycleTarifeMoeglich(_lebenProdukt, _aktuellerBenutzer))
            {
                BT_Elementarprodukt hVers = _lebenProdukt.GetHauptVersicherung();
                if (hVers == null) return false;

                // Any positive value-protection figure excludes life-cycle.
                if (hVers.getWertsicherungGanzzahl() > 0) return false; // Wertanpassungsklausel (CAR:31)

                BT_PortfolioartInfo portfolioArt = BT_PortfolioartInfo.Create(hVers);
                BT_PadInfo info=new BT_PadInfo(hVers);

                // Profi (PRF:31) + ... // Bei Profi + 80% Aktienfondsanteile
                if (info.Pad!=null && portfolioArt != null && portfolioArt.Schluessel == BT_PortfolioartInfo.ProfiAuswahlDepot.Schluessel)
                {
                   // Profi selection depots allow life-cycle only with at least eighty percent
                   // equity fund share, decided without the depot list.
                   if (info.MinAchtzigProzentAktienfondsAnteile) return true;
                   return false;
                }


                var fondsportfolio = hVers.GetInvestmentanlagePortfolio();

                // Einzelfonds (VZEFD1:01) + ... // part 0730-500 // Sollte bei Einzelfonds eine Möglichkeit vorhanden sein
                if (fondsportfolio != null && _fondsInfo!=null && portfolioArt != null && portfolioArt.Schluessel == BT_PortfolioartInfo.Einzelfonds.Schluessel)
                {
                    // The depot is matched by Depotnummer and its LifecycleJN flag decides; a
                    // missing depot gives false.
                    BT_Depot depot=_fondsInfo.KompletteDepotliste.Find(_dp=>_dp.Depotnummer==fondsportfolio.Depotnummer);
                    return depot != null && depot.LifecycleJN;
                }

                // Depot (PRF:13) + Invest (VZEIF1:01) // part 0730-500 // Sollte bei Depot/Invest eine Möglichkeit vorhanden sein
                if (fondsportfolio != null && _fondsInfo != null && portfolioArt != null)
                {
                    if (portfolioArt.Schluessel == BT_PortfolioartInfo.Depot.Schluessel || portfolioArt.Schluessel == BT_PortfolioartInfo.Vermoegensverwaltung.Schluessel)
                    {
                        // Same lookup as for single funds, applied to depot and asset-management
                        // portfolio types.
                        BT_Depot depot = _fondsInfo.KompletteDepotliste.Find(_dp => _dp.Depotnummer == fondsportfolio.Depotnummer);
                        return depot != null && depot.LifecycleJN;
                    }
                }
            }
            // Reached when the tariff check fails or no portfolio branch applies.
            return false;
        }



        


        /// <summary>
        /// Prüft, ob die LifeCycle-Tarife überhaupt möglich sind (Rechtetest)
        /// </summary>
        /// <param name="_lebenProdukt">BIPRO Lebensversicherungsprodukt</param>
        /// <param name="_aktuellerBenutzer">Benutzer</param>
        /// <returns>True, wenn ja</returns>
        public static bool LifeCycleTarifeMoeglich(BT_Produkt _lebenProdukt, IBT_Benutzer _aktuellerBenutzer)
        {
            // A null user skips the permission check; a user holding the L_KeinLifeCycleErlaubt
            // right is always refused.
            if (_aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_KeinLifeCycleErlaubt)) return false;
            

            BT_Elementarprodukt hVers = _lebenProdukt.GetHauptVersicherung();
            if (hVers != null)
            {

                // Fee-based tariffs are excluded before the fund-linked check.
                if (hVers.IstHonorartarif()) return false; // kein Honorartarif (DST:4)

                // Only fund-linked main insurances can yield true; a non-fund-linked or missing
                // main insurance ends as false.
                if (hVers.IstFondsgebunden()) // fondsgebundene Versicherung (KND:2011) oder Fondskomponente beinhaltet "B"
                {
                    // Ausnahmeregelung
                    if ((hVers.IstFLV() || hVers.IstNFCR()) && hVers.IstLebenslangerTarif() || 
                        hVers.IstLebenslangerKapitallebensTarif() ||
                        hVers.IstBestattungsvorsorge() && hVers.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Warteschleife)||
                        _lebenProdukt.IstPensionsfonds() ||
                        _lebenProdukt.IstPensionskasse() ||
                        hVers.IstSofortbeginnendeRente())
                        return false;
                    return true; // alle anderen Tarife erlaubt
                }

            }


            return false;
        }

    }
}
