/*
 * Works out which customer information documents (Kundeninformationen) apply to a life insurance
 * product. It does this by checking the main elementary product returned by GetHauptVersicherung,
 * and in a few places the product itself. Two styles sit side by side. The three Hinzufuegen
 * methods append entries straight to a list the caller passes in. The Get and Hole methods each
 * return one predefined BT_KundeninformationenInfo entry, or null when it does not apply, and
 * leave collecting the results to the caller. The methods are independent and can be called in any
 * order, except that the fund method calls GetVermoegensverwaltungKundenInfo itself. Some results
 * also depend on class state (AktuellerBenutzer, VersichertePerson, TAA) rather than only on the
 * product passed in.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Basis-Klasse für Leben
    /// Jeder Versicherungstyp wird in eine extra Businesslayer-Klasse reingelegt..
    /// </summary>
    public partial class BT_LebenBasis : BT_Basis
    {
        /// <summary>
        /// Gibt die möglichen Fondsinformationen im Bezug eines bestimmten Kunden zurück.
        /// Es kann sein, dass mehrere abgeleitet werden, denn es kann ja mehrere Fondsoptionen geben.
        /// 
        /// </summary>
        /// <returns></returns>
        /// <param name="_lebenProdukt"></param>
        public void KundenInfoFuerGewaehltenFondsHinzufuegen(BT_Produkt _lebenProdukt, BT_List<BT_KundeninformationenInfo> _kundenInfoListe)
        {

            // Appends fund-related entries to the caller's list and never removes any; a null
            // product or a null main product adds nothing. There are three outcomes: the
            // Profi-Auswahl depot entry, or fund-label plus KIID entries when a fund selection
            // with a depot number exists, and in both cases the Vermögensverwaltung result at the
            // end.
            if (_lebenProdukt != null)
            {

                BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

                if (hauptVersicherung != null)
                {

                    // The fund selection only decides whether the fund branch runs, through its
                    // null check and Depotnummer. The entries themselves come from BT_FondsInfo
                    // and from the main product's complete FondsPortfolio list.
                    BT_FondsPortfolio gewaehlteFonds = GetFondsAuswahl(hauptVersicherung);

                    // A Profi-Auswahl depot takes precedence over the fund selection: when it is
                    // present the else-if branch is skipped, so no fund-label or KIID entries are
                    // produced even if funds are selected.
                    if (BT_PadInfo.ProfiAuswahlDepotVorhanden(_lebenProdukt))
                    {
                        if (hauptVersicherung.IstHonorartarif() == false)
                        {
                            // The NLV and NBL checks are separate ifs, so a product for which both
                            // return true gets LV000_560 twice. A product that is neither gets
                            // nothing here, and so does a Honorartarif.
                            if (_lebenProdukt.IstNlv())
                                _kundenInfoListe.Add(BT_KundeninformationenInfo.LV000_560);

                            if (_lebenProdukt.IstNbl())
                                _kundenInfoListe.Add(BT_KundeninformationenInfo.LV000_560);
                        }
                    }
                    else if (gewaehlteFonds != null)
                    {
                        // Prüfung der ausgewählten Fonds
                        if (gewaehlteFonds.Depotnummer.HasValue)
                        {
                            // Hier muss die Fonds- Druckstückinformation rauskommen
                            BT_FondsInfo letzterGewaehlterFonds = new BT_FondsInfo(_lebenProdukt, AktuellerBenutzer);

                            if (letzterGewaehlterFonds != null)
                            {
                                // The print-piece number comes from a BT_FondsInfo built from the
                                // product and AktuellerBenutzer. When it is null, empty or
                                // whitespace, no fund-label entry is added, but the KIID loop
                                // below still runs.
                                string fondsDruckstueckNummer = letzterGewaehlterFonds.AktuelleDruckstueckNr;

                                if (string.IsNullOrWhiteSpace(fondsDruckstueckNummer) == false)
                                {
                                    // Fondsbezeichnung
                                    BT_KundeninformationenInfo kundenInfoFonds = new BT_KundeninformationenInfo(fondsDruckstueckNummer, FondsBezeichnung(_lebenProdukt, hauptVersicherung));
                                    // The VVG print flag is turned off for this entry, as it is
                                    // for each KIID entry below and for the Garantiefonds entry.
                                    kundenInfoFonds.SollBeiDruckausgabeVVGzugesteuertWerden = false;
                                    _kundenInfoListe.Add(kundenInfoFonds);
                                }
                            }

                            // Im Fondsportfolio können auch gleiche Fonds mehrfach enthalten sein.
                            // (weil es 2 Map-Non-Map-Fonds mit gleicher WKN gibt - TA.Parteienschutz)
                            List<BT_FondsPortfolio> fondsPortfolioListe = hauptVersicherung.FondsPortfolio;

                            // Every portfolio of the main product is scanned, not only the
                            // selection returned by GetFondsAuswahl. A null portfolio list, or a
                            // null FondsAnteil list inside a portfolio, is simply skipped.
                            if (fondsPortfolioListe != null)
                            {
                                // The set lives only for this call, so duplicates are removed only
                                // among the shares scanned here. Entries already in the caller's
                                // list are not compared. Example: WKNs A, B, A spread over two
                                // portfolios give two KIID entries, A and B.
                                HashSet<string> kiidWknListe = new HashSet<string>();
                                foreach (BT_FondsPortfolio fondsPortfolio in fondsPortfolioListe)
                                {
                                    BT_List<BT_FondsAnteil> fondsAnteilListe = fondsPortfolio.FondsAnteil;

                                    if (fondsAnteilListe != null)
                                    {
                                        // HashSet.Add is the last operand of the condition, so a
                                        // WKN is recorded only after the null, exclusion and empty
                                        // checks pass. It returns false for a WKN already seen,
                                        // which blocks the repeat.
                                        foreach (BT_FondsAnteil fondsAnteil in fondsAnteilListe)
                                        {
                                            // This produces one KIID entry per WKN, so a WKN that
                                            // appears in several portfolios or shares is added
                                            // only once. Shares with no WKN, or with the
                                            // excluded internal WKN, get no entry.
                                            if (fondsAnteil != null &&
                                                fondsAnteil.WKN != null &&
                                                fondsAnteil.WKN != "973246" && // interne WKN
                                                !string.IsNullOrEmpty(fondsAnteil.WKN) &&
                                                kiidWknListe.Add(fondsAnteil.WKN))
                                            {
                                                // The print-piece number is "KIID" followed directly
                                                // by the WKN, so a WKN of ABC123 gives KIIDABC123.
                                                // The text is the share's Bezeichnung, and the
                                                // source is set to FA.
                                                BT_KundeninformationenInfo kundenInfoKiidsNach2010 = new BT_KundeninformationenInfo()
                                                {
                                                    DruckstueckNummer = "KIID" + fondsAnteil.WKN,
                                                    Text = fondsAnteil.Bezeichnung,
                                                    Dokumentenquelle = BT_ST_Dokumentquelle.FA
                                                };
                                                kundenInfoKiidsNach2010.SollBeiDruckausgabeVVGzugesteuertWerden = false;

                                                _kundenInfoListe.Add(kundenInfoKiidsNach2010);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    {
                        // These braces form a plain block, not an else, so this line runs on every
                        // call that gets past the main-product check, whichever branch ran above.
                        // The return value is added as is, which means a null entry goes into the
                        // list when the main product has no Vermögensverwaltung.
                        _kundenInfoListe.Add(GetVermoegensverwaltungKundenInfo(_lebenProdukt));
                            //Vermögensverwaltung unter Hauptelementarprodukt
                    }
                }
            }
        }

        public void GarantieFondsKundenInfoHinzufuegen(BT_Produkt _lebenProdukt, BT_List<BT_KundeninformationenInfo> _kundenInfoListe)
        {
            // Adds at most one Garantiefonds entry. Nothing is added when the product, the main
            // product or the result of BT_GarantiefondsInfo.Create is null.
            if (_lebenProdukt != null)
            {
                BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

                if (hauptVersicherung != null)
                {
                    BT_GarantiefondsInfo garantieFond = BT_GarantiefondsInfo.Create(hauptVersicherung);
                    if (garantieFond != null)
                    {
                        var kundenInfo = new BT_KundeninformationenInfo(garantieFond.DruckstueckNummer, garantieFond.GuiText);
                        // Unlike the fund entries, this one is marked SollZugesteuertWerden = true
                        // while the VVG print flag stays false. The print-piece number and text
                        // are copied from the Garantiefonds info.
                        kundenInfo.SollZugesteuertWerden = true;
                        kundenInfo.SollBeiDruckausgabeVVGzugesteuertWerden = false;
                        _kundenInfoListe.Add(kundenInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Der Kunde bekommt die Konzeptinformation, wenn er einen Konzepttarif wählt.
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_kundenInfoListe"></param>
        public void KonzeptBasisRenteKundenInfoHinzufuegen(BT_Produkt _lebenProdukt, BT_List<BT_KundeninformationenInfo> _kundenInfoListe)
        {
            // A Konzept tariff as the main product adds two fixed entries, LV002_503 and then
            // LV002_504. Nothing checks for existing entries, so calling this twice on the same
            // list adds four.
            if (_lebenProdukt != null)
            {
                BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

                if (hauptVersicherung != null)
                {
                    if (hauptVersicherung.IstKonzeptTarif())
                    {
                        _kundenInfoListe.Add(BT_KundeninformationenInfo.LV002_503);
                        _kundenInfoListe.Add(BT_KundeninformationenInfo.LV002_504);
                    }
                }
            }
        }
        /// <summary>
        /// Wertsicherung Premium
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetErnstfallSchutzPremium(BT_Produkt _lebenProdukt)
        {
            // BAV products are excluded before the main product is read. LV304_500 is returned
            // only for NES Premium; GetErnstfallSchutzComfort is the matching check for NES
            // Comfort.
            if (_lebenProdukt == null || _lebenProdukt.IstBav())
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstNESPremium())
                return BT_KundeninformationenInfo.LV304_500;

            return null;
        }

        /// <summary>
        /// Wertsicherung Comfort
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetErnstfallSchutzComfort(BT_Produkt _lebenProdukt)
        {
            // Same guards as the Premium variant, BAV and a missing main product giving null; an
            // NES Comfort main product gets LV304_501.
            if (_lebenProdukt == null || _lebenProdukt.IstBav())
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstNESComfort())
                return BT_KundeninformationenInfo.LV304_501;

            return null;
        }

        /// <summary>
        /// Teil der label (S5O3,...)
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetJuniorSchutzBriefKundenInfo(BT_Produkt _lebenProdukt)
        {
            // Three checks run in order and the first match decides. First, a full BieneMaja
            // combination returns LV007_500. Second, certain BieneMaja variants return null.
            // Third, Junior-Schutzbrief tariffs without a Versorger or with one Versorger return
            // LV007_500.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            // All eight conditions must hold: BieneMaja data present with VersorgerMitversichern
            // true, a BieneMaja main product, NBL, InvestGarant, death benefit, pension guarantee
            // period and guaranteed survival benefit. VersorgerMitversichern is compared with ==
            // true, so a null value fails this check.
            if (_lebenProdukt.BieneMajaDaten != null &&
                _lebenProdukt.BieneMajaDaten.VersorgerMitversichern == true &&
                hauptVersicherung.IstBieneMaja() &&
                _lebenProdukt.IstNbl() &&
                hauptVersicherung.IstInvestGarant() &&
                hauptVersicherung.HatTodesfallleistung() &&
                hauptVersicherung.HatRentengarantiezeit() &&
                hauptVersicherung.HatGarantierteErlebensfallleistung())
            {
                return BT_KundeninformationenInfo.LV007_500;
            }

            // && binds tighter than ||, so the third alternative is NBL and InvestGarant together.
            // A BieneMaja product that is Dax, conventional single premium, or NBL plus
            // InvestGarant without the full set above therefore gets null, even if it is a
            // Junior-Schutzbrief tariff.
            if (hauptVersicherung.IstBieneMaja() &&
                (hauptVersicherung.IstDaxRente() ||
                 hauptVersicherung.IstKonventionellEinmalbeitrag() ||
                 _lebenProdukt.IstNbl() && hauptVersicherung.IstInvestGarant()))
                return null;

            // Reached only by products not decided above. Either Junior-Schutzbrief variant gives
            // the same entry, LV007_500.
            if (hauptVersicherung.IstJuniorSchutzBriefOhneVersorger() ||
                hauptVersicherung.IstJuniorSchutzBriefEinVersorger())
                return BT_KundeninformationenInfo.LV007_500;

            return null;
        }


        public BT_KundeninformationenInfo GetJuniorSchutzBriefDaxRenteKundenInfo(BT_Produkt _lebenProdukt)
        {
            // Covers the BieneMaja Dax case that GetJuniorSchutzBriefKundenInfo turns away with
            // null: a BieneMaja Dax main product gets LV007_504 here instead.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstBieneMaja() && hauptVersicherung.IstDaxRente())
                return BT_KundeninformationenInfo.LV007_504;

            return null;
        }

        public BT_KundeninformationenInfo GetSchuelerSchutzBriefKundenInfo(BT_Produkt _lebenProdukt)
        {
            // An SBU-S or IBU-S main product gets LV017_500. Anything else, or a missing product
            // or main product, gets null.
            if (_lebenProdukt == null)
                return null;
            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
                return null;
            if (hauptVersicherung.IstSbuS() || hauptVersicherung.IstIbuS())
            {
                return BT_KundeninformationenInfo.LV017_500;
            }
            return null;
        }

        public BT_KundeninformationenInfo GetJSBBeamteKundenInfo(BT_Produkt _lebenProdukt)
        {

            // NBL with an InvestGarant main product gives LV007_550. BieneMaja is not checked
            // here, so this also applies to the NBL plus InvestGarant combinations handled in
            // GetJuniorSchutzBriefKundenInfo.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (_lebenProdukt.IstNbl() && hauptVersicherung.IstInvestGarant())
            {
                return BT_KundeninformationenInfo.LV007_550;
            }

            return null;
        }

        /// <summary>
        /// Wertsicherung -> Comfort/Premium
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetWertsicherungInfo(BT_Produkt _lebenProdukt)
        {
            // A main product with a Sicherungskonzept gets LV000_510, unless it is a Honorartarif.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.HatSicherungskonzept() && !hauptVersicherung.IstHonorartarif())
            {
                return BT_KundeninformationenInfo.LV000_510;
            }
            return null;
        }

        /// <summary>
        /// Life Cycle Modell
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetLifeCycleModellKundenInfo(BT_Produkt _lebenProdukt)
        {
            // A Life Cycle Modell main product gets LV000_506; there are no other conditions.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstLifeCycleModell())
            {
                return BT_KundeninformationenInfo.LV000_506;
            }

            return null;
        }

        /// <summary>
        /// Risiko Lebensversicherung Tarife
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetRisikolebensversicherungKundenInfo(BT_Produkt _lebenProdukt)
        {
            // Either a lifelong Kapitalleben tariff or a Risikoversicherung main product gives the
            // same entry, LV104_502.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstLebenslangerKapitallebensTarif() || hauptVersicherung.IstRisikoversicherung())
            {
                return BT_KundeninformationenInfo.LV104_502;
            }

            return null;
        }



        /// <summary>
        /// Kundeninfomation Berufsunfähigkeit als Zusatzversicherung
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetBUZusatzversicherungKundenInfo(BT_Produkt _lebenProdukt)
        {
            // LV005_503 goes to a supplementary BU (BUZ) attached to a main product that is not
            // itself BU. A specific BieneMaja fund pension combination is excluded first.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            BT_ArbeitskraftAbsicherung buTarif;

            // All eight conditions must hold for the exclusion. A null BieneMajaDaten or a
            // VersorgerMitversichern value that is not true skips it, and the BUZ check below then
            // decides.
            if (_lebenProdukt.BieneMajaDaten != null &&
                _lebenProdukt.BieneMajaDaten.VersorgerMitversichern == true &&
                hauptVersicherung.IstBieneMaja() &&
                hauptVersicherung.IstFondsgebunden() &&
                hauptVersicherung.HatRentengarantiezeit() &&
                hauptVersicherung.HatLeistungsartGemischt() &&
                hauptVersicherung.HatTodesfallleistungKonstant() &&
                _lebenProdukt.IstRententarif())
            {
                // Keine Kundeninfo BUZusatzversicherung (Leben).lwma
                return null;
            }

            // GetErsteBuz is called only after the exclusion, so excluded products never ask for
            // their BUZ.
            buTarif = _lebenProdukt.GetErsteBuz();

            // A BU main product never gets this entry, even with a BUZ. Its info comes from
            // GetSelbststaendigeBuVersicherungKundenInfo or
            // GetDienstUnfaehigkeitOderBerufsunfaehigkeitBeamteKundenInfo instead.
            if (!hauptVersicherung.IstBerufsunfaehigkeit() && buTarif != null)
            {
                return BT_KundeninformationenInfo.LV005_503;
            }

            return null;
        }


        /// <summary>
        /// Kundeninfomation Gründe für BU (Leben).lwma
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetGruendeFuerBuKundenInfo(BT_Produkt _lebenProdukt)
        {
            // BAV products are excluded. LV005_517 is reached by two paths: a BUZ on a main
            // product that is not BU, or a BU main product that is not SGU.
            if (_lebenProdukt == null || _lebenProdukt.IstBav())
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            BT_ArbeitskraftAbsicherung buTarif = _lebenProdukt.GetErsteBuz();

            // Same condition as in GetBUZusatzversicherungKundenInfo, but without the BieneMaja
            // exclusion. So the excluded BieneMaja combination still gets LV005_517 here.
            if (!hauptVersicherung.IstBerufsunfaehigkeit() && buTarif != null)
            {
                return BT_KundeninformationenInfo.LV005_517;
            }

            // Es gibt bzw. barucht keine SGU wenn eine BUV abgeschlossen wird
            if (hauptVersicherung.IstBerufsunfaehigkeit() && !hauptVersicherung.IstSgu())
            {
                // Reached only when the BUZ path did not apply. An SGU main product gets null.
                return BT_KundeninformationenInfo.LV005_517;
            }

            return null;
        }

        /// <summary>
        /// Kundeninfomation Beitragsdepot
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetBeitragsdepotKundenInfo(BT_Produkt _lebenProdukt)
        {
            // Decided at product level from HatBeitragsdepot alone, so no main product is needed
            // and a product without one can still get LV000_511.
            if (_lebenProdukt == null)
                return null;

            if (_lebenProdukt.HatBeitragsdepot())
            {
                return BT_KundeninformationenInfo.LV000_511;
            }

            return null;
        }

        /// <summary>
        /// Unfallsparen unter Leben - nur in Verbindung mit einer Bienemajarente
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetBieneMajaUnfallSchutzKompakt(BT_Produkt _lebenProdukt)
        {
            // Both the main product and the class-level TAA state are checked, so the result can
            // differ for the same product if TAA changes between calls.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            // A BieneMaja main product gets AU660 only when TAA reports an accident supplementary
            // insurance.
            if (hauptVersicherung.IstBieneMaja() && TAA.HatUnfallZusatzVersicherung())
            {
                return BT_KundeninformationenInfo.AU660;
            }
            return null;
        }

        /// <summary>
        /// Kundeninfomation Wohn Riester Beantragung
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetWohnRiesterKundenInfo(BT_Produkt _lebenProdukt)
        {
            // An NLV product gets LV001_503 unless its main product is a Vorteilsrente. Every
            // other NLV main product qualifies, including one for which GetZulagenRenteKundenInfo
            // also returns an entry.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            // VGE bestimmt durch PM Hinweis  300396
            if (!hauptVersicherung.IstVorteilsRente() && _lebenProdukt.IstNlv())
            {
                return BT_KundeninformationenInfo.LV001_503;
            }
            return null;
        }

        /// <summary>
        /// Kundeninfomation Toolanschreiben Zulagenrente
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetZulagenRenteKundenInfo(BT_Produkt _lebenProdukt)
        {
            // An NLV product whose main product is a Zulagenrente gets LV001_504. Such a product
            // also gets LV001_503 from GetWohnRiesterKundenInfo unless IstVorteilsRente is true
            // for it.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstZulagenRente() && _lebenProdukt.IstNlv())
            {
                return BT_KundeninformationenInfo.LV001_504;
            }

            return null;
        }

        /// <summary>
        /// Dienstunfähigkeit für Beamte. Gibt es erst seit Januar 2016.
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetDienstUnfaehigkeitOderBerufsunfaehigkeitBeamteKundenInfo(BT_Produkt _lebenProdukt)
        {
            // Applies only to NBL products and takes the person from the class-level
            // VersichertePerson, not from the product. A null person gives null.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            // Because the person comes from class state, that state must be set before this call,
            // or the method returns null.
            BT_Person versichertePerson = VersichertePerson;

            if (versichertePerson == null)
                return null;

            // In each of the two checks below, Beamter is tested before Öffentlicher Dienst, so a
            // person for whom both are true gets LV005_550.
            if (_lebenProdukt.IstNbl())
            {
                // An SBU main product whose person is neither Beamter nor Öffentlicher Dienst
                // falls through to the BUZ check, which tests the same person again and so returns
                // null as well.
                if (hauptVersicherung.IstSbu())
                {
                    if (versichertePerson.IstBeamter())
                    {
                        return BT_KundeninformationenInfo.LV005_550;
                    }
                    else if (versichertePerson.IstOeffentlicherDienst())
                    {
                        return BT_KundeninformationenInfo.LV005_551;
                    }
                }

                // A BUZ on any main product, including one that is not SBU, gives the same two
                // outcomes.
                if (_lebenProdukt.GetErsteBuz() != null)
                {
                    if (versichertePerson.IstBeamter())
                    {
                        return BT_KundeninformationenInfo.LV005_550;
                    }
                    else if (versichertePerson.IstOeffentlicherDienst())
                    {
                        return BT_KundeninformationenInfo.LV005_551;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Basisrente -(Tarifspezifische Kundeninformationen)
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetBasisRenteKundenInfo(BT_Produkt _lebenProdukt)
        {
            // A Basisrente main product gets LV002_507 only when it is neither Dax nor
            // Honorartarif. HoleKundeninfoBasisDaxRente and HoleKundeninfoBasisRenteNettotarif use
            // product-level Basisrente checks for those cases.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstBasisRente() &&
                !hauptVersicherung.IstDaxRente() &&
                !hauptVersicherung.IstHonorartarif())
            {
                return BT_KundeninformationenInfo.LV002_507;
            }

            return null;
        }

        /// <summary>
        /// Fondsgebundene Basisrente mit BU -(Tarifspezifische Kundeninformationen)
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetFondsgebundeneBasisRenteMitBuKundenInfo(BT_Produkt _lebenProdukt)
        {
            // Combines the main product's fund link with product-level HatArbeitskraftAbsicherung.
            // The method itself does not test for Basisrente.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstFondsgebunden() && _lebenProdukt.HatArbeitskraftAbsicherung())
            {
                return BT_KundeninformationenInfo.LV002_501;
            }

            return null;
        }

        /// <summary>
        /// Fonds LV / Fonds RV -(Tarifspezifische Kundeninformationen)
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetFlvFrvKundenInfo(BT_Produkt _lebenProdukt)
        {
            // A fund life or fund pension main product gets LV000_526 only when it is not
            // lifelong, the product is NLV, and it is not a Honorartarif.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstFLV() || hauptVersicherung.IstFRV())
            {
                if (hauptVersicherung.IstLebenslangerTarif() == false &&
                    _lebenProdukt.IstNlv() &&
                    hauptVersicherung.IstHonorartarif() == false)
                {
                    return BT_KundeninformationenInfo.LV000_526;
                }
            }

            return null;
        }

        /// <summary>
        /// Fonds LV / Fonds RV -(Tarifspezifische Kundeninformationen)
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetFlvFrvBeamteKundenInfo(BT_Produkt _lebenProdukt)
        {
            // This is the NBL counterpart of GetFlvFrvKundenInfo: not lifelong and NBL give
            // LV000_555, and Honorartarif is not checked here.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstFLV() || hauptVersicherung.IstFRV())
            {
                if (hauptVersicherung.IstLebenslangerTarif() == false &&
                    _lebenProdukt.IstNbl())
                {
                    return BT_KundeninformationenInfo.LV000_555;
                }
            }

            return null;
        }

        /// <summary>
        /// Optimum Garant -(Tarifspezifische Kundeninformationen)
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetOptimumGarantKundenInfo(BT_Produkt _lebenProdukt)
        {
            // Any InvestGarant main product gets LV000_505, with no NLV or NBL condition.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstInvestGarant())
            {
                return BT_KundeninformationenInfo.LV000_505;
            }

            return null;
        }

        /// <summary>
        /// Basisrente mit Zuzahlung -(Tarifspezifische Kundeninformationen)
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetBasisRenteMitZuzahlungKundenInfo(BT_Produkt _lebenProdukt)
        {
            // Decided only by product-level HatZuzahlungen, so any product with extra payments
            // gets LV002_502 whatever its tariff.
            if (_lebenProdukt == null)
                return null;

            if (_lebenProdukt.HatZuzahlungen())
            {
                return BT_KundeninformationenInfo.LV002_502;
            }

            return null;
        }

        /// <summary>
        /// Basis DaX Rente -(Tarifspezifische Kundeninformationen)
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo HoleKundeninfoBasisDaxRente(BT_Produkt _lebenProdukt)
        {
            // Both checks are made on the product, so unlike most methods here this one never
            // reads the main product.
            if (_lebenProdukt == null)
                return null;

            if (_lebenProdukt.IstBasisRente() && _lebenProdukt.IstDaxRente())
            {
                return BT_KundeninformationenInfo.LV002_508;
            }

            return null;
        }

        /// <summary>
        /// Basisrente Nettotarif -(Tarifspezifische Kundeninformationen)
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo HoleKundeninfoBasisRenteNettotarif(BT_Produkt _lebenProdukt)
        {
            // Combines product-level IstBasisRente with a Honorartarif main product. These are
            // exactly the Honorartarif cases that GetBasisRenteKundenInfo leaves out.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (_lebenProdukt.IstBasisRente() && hauptVersicherung.IstHonorartarif())
            {
                return BT_KundeninformationenInfo.LV002_509;
            }

            return null;
        }

        /// <summary>
        /// Konventionelle Rentenversicherung -(Tarifspezifische Kundeninformationen)
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetKonventionelleRentenversicherungKundenInfo(BT_Produkt _lebenProdukt)
        {
            // LV003_516 needs a conventional main product that is none of the listed variants.
            // Konzept and Vorteilsrente main products get their entries from
            // GetKonzeptTarifeKundenInfo and GetVorteilsRenteKundenInfo instead.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstKonventionell() &&
                !hauptVersicherung.IstSofortbeginnend() &&
                !hauptVersicherung.HatNiedrigenGarantiezins() &&
                !hauptVersicherung.IstHonorartarif() &&
                !hauptVersicherung.IstDaxRente() &&
                !hauptVersicherung.IstKonzeptTarif() &&
                !hauptVersicherung.IstVorteilsRente())
            {
                return BT_KundeninformationenInfo.LV003_516;
            }

            return null;
        }

        /// <summary>
        /// Vorteilsrente -(Tarifspezifische Kundeninformationen)
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetVorteilsRenteKundenInfo(BT_Produkt _lebenProdukt)
        {
            // A Vorteilsrente main product gets LV000_504, and
            // GetKonventionelleRentenversicherungKundenInfo returns null for it.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstVorteilsRente())
            {
                return BT_KundeninformationenInfo.LV000_504;
            }

            return null;
        }

        /// <summary>
        /// Tarife ohne Gesundheitsfragen -(Tarifspezifische Kundeninformationen)
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetTarifeOhneGesundheitsfragenKundenInfo(BT_Produkt _lebenProdukt)
        {
            // A main product for which Ist14Tarif is true gets LV013_500.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.Ist14Tarif())
            {
                return BT_KundeninformationenInfo.LV013_500;
            }

            return null;
        }

        /// <summary>
        /// Konzept Tarife -(Tarifspezifische Kundeninformationen)
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetKonzeptTarifeKundenInfo(BT_Produkt _lebenProdukt)
        {
            // BAV is excluded; any other Konzept main product gets LV003_510.
            // KonzeptBasisRenteKundenInfoHinzufuegen adds its entries with no BAV check.
            if (_lebenProdukt == null || _lebenProdukt.IstBav())
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstKonzeptTarif())
            {
                return BT_KundeninformationenInfo.LV003_510;
            }

            return null;
        }

        /// <summary>
        /// Schnell-Hilfe
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetSchnellHilfeKundenInfo(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // The result is per person: a null person gives null, and otherwise either a ZVS
            // Schnell-Hilfe or a Schnell-Hilfe Rente for that person gives LV005_524.
            if (_lebenProdukt == null)
                return null;

            if (_person != null)
            {
                if (_lebenProdukt.HatZvsSchnellHilfe(_person) || _lebenProdukt.HatSchnellHilfeRente(_person))
                    return BT_KundeninformationenInfo.LV005_524;
            }

            return null;
        }

        /// <summary>
        /// Vergangenheitsberechnung Konzept Rente 30 Jahre
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetVergangenheitsberechnungKonzeptRente30JahreKundenInfo(BT_Produkt _lebenProdukt)
        {
            // Has the same condition as the 25-year variant below, so a regular-premium Konzept
            // product outside BAV gets both LV003_503 and LV003_504.
            if (_lebenProdukt == null || _lebenProdukt.IstBav())
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstKonzeptTarif() && !hauptVersicherung.IstEinmalbeitrag())
                return BT_KundeninformationenInfo.LV003_503;

            return null;
        }

        /// <summary>
        /// Vergangenheitsberechnung Konzept Rente 25 Jahre
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetVergangenheitsberechnungKonzeptRente25JahreKundenInfo(BT_Produkt _lebenProdukt)
        {
            // Same condition as the 30-year method; only the returned entry differs, LV003_504.
            if (_lebenProdukt == null || _lebenProdukt.IstBav())
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstKonzeptTarif() && !hauptVersicherung.IstEinmalbeitrag())
                return BT_KundeninformationenInfo.LV003_504;

            return null;
        }

        /// <summary>
        /// Vergangenheitsberechnung Konzept Rente Einmalbeitrag
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetVergangenheitsberechnungEinmalbeitragKundenInfo(BT_Produkt _lebenProdukt)
        {
            // The single-premium counterpart: it needs IstEinmalbeitrag, so it never applies
            // together with the 30-year and 25-year entries.
            if (_lebenProdukt == null || _lebenProdukt.IstBav())
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstKonzeptTarif() && hauptVersicherung.IstEinmalbeitrag())
                return BT_KundeninformationenInfo.LV003_508;

            return null;
        }

        /// <summary>
        /// Vermögensverwaltung
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetVermoegensverwaltungKundenInfo(BT_Produkt _lebenProdukt)
        {
            // A main product with a Vermögensverwaltung gets LV000_402.
            // KundenInfoFuerGewaehltenFondsHinzufuegen also calls this and adds its result, null
            // included.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.HatVermoegensverwaltung())
            {
                return BT_KundeninformationenInfo.LV000_402;
            }

            return null;
        }

        /// <summary>
        /// Kundeninfomation selbsständige BU-Versicherung
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public BT_KundeninformationenInfo GetSelbststaendigeBuVersicherungKundenInfo(BT_Produkt _lebenProdukt)
        {
            // An SBU main product gets LV005_502 only outside NBL and when it is not Premium BU.
            // NBL SBU products are handled by
            // GetDienstUnfaehigkeitOderBerufsunfaehigkeitBeamteKundenInfo instead.
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
                return null;

            if (hauptVersicherung.IstSbu() && !_lebenProdukt.IstNbl() && !hauptVersicherung.IstPremiumBU())
            {
                return BT_KundeninformationenInfo.LV005_502;
            }

            return null;
        }
    }
}
