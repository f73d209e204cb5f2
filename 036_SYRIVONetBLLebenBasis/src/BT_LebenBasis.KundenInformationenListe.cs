/*
 * Picks the customer information documents (Kundeninformationen) that apply to a life insurance
 * product, turns such documents into document requests on the TAA, and writes fund labels onto the
 * main insurance's portfolios. GetKundenInformationenListe checks the main insurance
 * (Hauptversicherung) and the product type in a fixed order, fills a list in the first branch that
 * matches and returns it. The two Setze methods take a list from other lookups, wrap each entry as
 * a Mitteilung_A request and pass the whole batch to DokAnfListeDruckenOderLoeschen.
 * SetzeFondsBezeichnungen changes portfolio objects in place using a BT_FondsInfo. IstDepotMix and
 * AktuelleTarifgeneration are static and use no instance state.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Helper.Common;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Leben - Basis
    /// </summary>
    public partial class BT_LebenBasis : BT_Basis
    {
        #region Methoden

        /// <summary>
        /// Liefert eine Liste von BT_KundeninformationenInfo zu dem übergebenen BT_Produkt
        /// abhängig vom Produktyp
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public IEnumerable<BT_KundeninformationenInfo> GetKundenInformationenListe(BT_Produkt _lebenProdukt)
        {
            // The same list object is returned on every path, so each early exit below gives the
            // caller an empty list, never null.
            BT_List<BT_KundeninformationenInfo> _list = new BT_List<BT_KundeninformationenInfo>();
            // A null product or one marked as IstAuslagerungPensionszusage gets no customer
            // information at all.
            if (_lebenProdukt == null || _lebenProdukt.IstAuslagerungPensionszusage())
            {
                return _list;
            }
            // Every later branch reads the main insurance, and the main insurance also yields the
            // insured person, so neither lookup may fail.
            BT_Elementarprodukt _hv = _lebenProdukt.GetHauptVersicherung();
            if (_hv == null)
            {
                return _list;
            }
            // The insured person is resolved against PartnerListe. Only the BU branch passes it on
            // (to the accident, SchnellHilfe and Grundfaehigkeit lookups), but a missing person
            // ends the method for every product type.
            BT_Person _vp = _hv.GetVersichertePerson(PartnerListe);
            if (_vp == null)
            {
                return _list;
            }
            // The branches are tested in order and each one returns, so a product that meets
            // several tests gets only the first matching set. For example, a BieneMaja main
            // insurance that is also a ZulagenRente gets the BieneMaja list.
            if (_hv.IstBieneMaja())
            {
                // Each getter decides for itself whether its document applies. Its result is added
                // without any check here, so the list holds whatever each getter returns.
                _list.Add(GetJuniorSchutzBriefKundenInfo(_lebenProdukt));
                _list.Add(GetJuniorSchutzBriefDaxRenteKundenInfo(_lebenProdukt));
                _list.Add(GetDaxRenteKundenInfo(_lebenProdukt));
                _list.Add(GetDaxRenteRC20KundenInfo(_lebenProdukt));
                _list.Add(GetJSBBeamteKundenInfo(_lebenProdukt));
                _list.Add(GetSchuelerSchutzBriefKundenInfo(_lebenProdukt));
                _list.Add(GetWertsicherungInfo(_lebenProdukt));
                _list.Add(GetLifeCycleModellKundenInfo(_lebenProdukt));
                _list.Add(GetRisikolebensversicherungKundenInfo(_lebenProdukt));
                _list.Add(GetBUZusatzversicherungKundenInfo(_lebenProdukt));
                _list.Add(GetGruendeFuerBuKundenInfo(_lebenProdukt));
                _list.Add(GetBeitragsdepotKundenInfo(_lebenProdukt));
                // The two fund helpers take the list and append to it directly. This lets them add
                // any number of entries, where the single-entry getters add one each.
                KundenInfoFuerGewaehltenFondsHinzufuegen(_lebenProdukt, _list);
                GarantieFondsKundenInfoHinzufuegen(_lebenProdukt, _list);
                _list.Add(GetBieneMajaUnfallSchutzKompakt(_lebenProdukt));
                return _list;
            }
            // The ZulagenRente and BasisRente branches are reached only when the main insurance is
            // not BieneMaja.
            if (_hv.IstZulagenRente())
            {
                _list.Add(GetWohnRiesterKundenInfo(_lebenProdukt));
                _list.Add(GetZulagenRenteKundenInfo(_lebenProdukt));
                _list.Add(GetBUZusatzversicherungKundenInfo(_lebenProdukt));
                _list.Add(GetWertsicherungInfo(_lebenProdukt));
                _list.Add(GetLifeCycleModellKundenInfo(_lebenProdukt));
                KundenInfoFuerGewaehltenFondsHinzufuegen(_lebenProdukt, _list);
                GarantieFondsKundenInfoHinzufuegen(_lebenProdukt, _list);
                return _list;
            }
            if (_hv.IstBasisRente())
            {
                _list.Add(GetBasisRenteKundenInfo(_lebenProdukt));
                _list.Add(HoleKundeninfoBasisDaxRente(_lebenProdukt));
                _list.Add(HoleKundeninfoBasisRenteNettotarif(_lebenProdukt));
                _list.Add(GetFondsgebundeneBasisRenteMitBuKundenInfo(_lebenProdukt));
                _list.Add(GetWertsicherungInfo(_lebenProdukt));
                KundenInfoFuerGewaehltenFondsHinzufuegen(_lebenProdukt, _list);
                GarantieFondsKundenInfoHinzufuegen(_lebenProdukt, _list);
                _list.Add(GetLifeCycleModellKundenInfo(_lebenProdukt));
                _list.Add(GetFlvFrvBeamteKundenInfo(_lebenProdukt));
                _list.Add(GetBUZusatzversicherungKundenInfo(_lebenProdukt));
                _list.Add(GetGruendeFuerBuKundenInfo(_lebenProdukt));
                _list.Add(GetOptimumGarantKundenInfo(_lebenProdukt));
                _list.Add(GetBasisRenteMitZuzahlungKundenInfo(_lebenProdukt));
                // The concept helper appends its entries last, after all single-entry lookups for
                // a BasisRente.
                KonzeptBasisRenteKundenInfoHinzufuegen(_lebenProdukt, _list);
                return _list;
            }
            // For occupational pensions (Bav) the document codes are chosen inline from fixed
            // BT_KundeninformationenInfo members, based on the carrier (Durchfuehrungsweg) and on
            // the main insurance's tariff features.
            if (_lebenProdukt.IstBav())
            {
                // A Vervielfaeltigung returns an empty list before the fund helpers run.
                if (_lebenProdukt.IstVervielfaeltigung())
                {
                    return _list;
                }
                if (_lebenProdukt.IstDirektversicherung())
                {
                    if (_lebenProdukt.IstEntgeltumwandlungBav())
                    {
                        _list.Add(BT_KundeninformationenInfo.BA460);
                    }
                    // These checks are independent, so a main insurance can collect several codes.
                    // For example, one that is both VorteilsRente and InvestGarant gets BA451,
                    // then BA410 and BA413, in that order.
                    if (_hv.IstKonzeptTarif())
                    {
                        _list.Add(BT_KundeninformationenInfo.BA458);
                    }
                    if (_hv.IstVorteilsRente())
                    {
                        _list.Add(BT_KundeninformationenInfo.BA451);
                    }
                    if (_hv.IstInvestGarant())
                    {
                        _list.Add(BT_KundeninformationenInfo.BA410);
                        if (_hv.IstVorteilsRente())
                        {
                            _list.Add(BT_KundeninformationenInfo.BA413);
                        }
                    }
                    // Within DaxRente, a Honorartarif gets the _001 variant instead of the plain
                    // code, never both. The Unterstuetzungskasse branch below follows the same
                    // rule.
                    if (_hv.IstDaxRente())
                    {
                        if (_hv.IstHonorartarif())
                        {
                            _list.Add(BT_KundeninformationenInfo.BA414_001);
                        }
                        else
                        {
                            _list.Add(BT_KundeninformationenInfo.BA414);
                        }
                    }
                }
                else if (_lebenProdukt.IstPensionskasse())
                {
                    // A Pensionskasse gets only BA961, whatever the main insurance's features are.
                    _list.Add(BT_KundeninformationenInfo.BA961);
                }
                else if (_lebenProdukt.IstUnterstuetzungskasse())
                {
                    // In a Direktversicherung the codes come in the order Entgeltumwandlung,
                    // KonzeptTarif, VorteilsRente, DaxRente. In an Unterstuetzungskasse the order
                    // is VorteilsRente, DaxRente, Entgeltumwandlung, KonzeptTarif.
                    if (_hv.IstVorteilsRente())
                    {
                        _list.Add(BT_KundeninformationenInfo.BA606);
                    }
                    if (_hv.IstDaxRente())
                    {
                        if (_hv.IstHonorartarif())
                        {
                            _list.Add(BT_KundeninformationenInfo.BA614_001);
                        }
                        else
                        {
                            _list.Add(BT_KundeninformationenInfo.BA614);
                        }
                    }
                    if (_lebenProdukt.IstEntgeltumwandlungBav())
                    {
                        _list.Add(BT_KundeninformationenInfo.BA660);
                    }
                    if (_hv.IstKonzeptTarif())
                    {
                        _list.Add(BT_KundeninformationenInfo.BA662);
                    }
                }
                // The fund helpers run for every Bav carrier, including one that is none of the
                // three, where they may be the only source of entries.
                KundenInfoFuerGewaehltenFondsHinzufuegen(_lebenProdukt, _list);
                GarantieFondsKundenInfoHinzufuegen(_lebenProdukt, _list);
                return _list;
            }
            // This branch returns only inside the inner check. When that check fails, control
            // falls through to the NES and later tests instead of returning.
            if (_lebenProdukt.IstBerufsunfaehigkeit() || _lebenProdukt.IstSgu())
            {
                if (!_hv.IstBieneMaja())
                {
                    _list.Add(GetBUZusatzversicherungKundenInfo(_lebenProdukt));
                    _list.Add(GetSelbststaendigeBuVersicherungKundenInfo(_lebenProdukt));
                    // GetBuUndTg6KundenInfo takes no product, so whether its entry applies does
                    // not depend on this product.
                    _list.Add(GetBuUndTg6KundenInfo());
                    _list.Add(GetLebenslangeFlvUndRisikoLvKundenInfo(_lebenProdukt));
                    _list.Add(GetInvestmentBuVersicherungKundenInfo(_lebenProdukt));
                    _list.Add(GetSchuelerBuKundenInfo(_lebenProdukt));
                    _list.Add(GetUnfallBuzKundenInfo(_lebenProdukt, _vp));
                    _list.Add(GetSbuMitBuPlusKundenInfo(_lebenProdukt));
                    // Sgu products skip the SchnellHilfe entry, while plain BU products get it.
                    if (!_lebenProdukt.IstSgu())
                    {
                        _list.Add(GetSchnellHilfeKundenInfo(_lebenProdukt, _vp));
                    }
                    _list.Add(GetGruendeFuerBuKundenInfo(_lebenProdukt));
                    _list.Add(GetGrundfaehigkeitsKundenInfo(_lebenProdukt, _vp));
                    _list.Add(GetDienstUnfaehigkeitOderBerufsunfaehigkeitBeamteKundenInfo(_lebenProdukt));
                    _list.Add(GetEinsteigerBuKundenInfo(_lebenProdukt));
                    _list.Add(GetBeitragsdepotKundenInfo(_lebenProdukt));
                    _list.Add(GetPremiumSbuKundenInfo(_lebenProdukt));
                    _list.Add(GetLifeCycleModellKundenInfo(_lebenProdukt));
                    KundenInfoFuerGewaehltenFondsHinzufuegen(_lebenProdukt, _list);
                    return _list;
                }
            }
            // NES, PflegeRente and the later branches are reached only when none of the branches
            // above has returned.
            if (_lebenProdukt.IstNES())
            {
                _list.Add(GetErnstfallSchutzPremium(_lebenProdukt));
                _list.Add(GetErnstfallSchutzComfort(_lebenProdukt));
                KundenInfoFuerGewaehltenFondsHinzufuegen(_lebenProdukt, _list);
                return _list;
            }
            if (_hv.IstPrivateRente())
            {
                // An immediate-start (Sofortbeginnend) conventional annuity needs no customer
                // information and returns an empty list. A deferred one, or an immediate-start one
                // that is not conventional, continues below.
                if (_hv.IstSofortbeginnend() && _hv.IstKonventionell())
                {
                    return _list;
                }
                _list.Add(GetKonventionelleRentenversicherungKundenInfo(_lebenProdukt));
                _list.Add(GetVorteilsRenteKundenInfo(_lebenProdukt));
                _list.Add(GetWertsicherungInfo(_lebenProdukt));
                _list.Add(GetTarifeOhneGesundheitsfragenKundenInfo(_lebenProdukt));
                _list.Add(GetFlvFrvKundenInfo(_lebenProdukt));
                _list.Add(GetKonzeptTarifeKundenInfo(_lebenProdukt));
                _list.Add(GetOptimumGarantKundenInfo(_lebenProdukt));
                _list.Add(GetDaxRenteKundenInfo(_lebenProdukt));
                _list.Add(GetDaxRenteRC20KundenInfo(_lebenProdukt));
                _list.Add(GetLifeCycleModellKundenInfo(_lebenProdukt));
                KundenInfoFuerGewaehltenFondsHinzufuegen(_lebenProdukt, _list);
                GarantieFondsKundenInfoHinzufuegen(_lebenProdukt, _list);
                _list.Add(GetBUZusatzversicherungKundenInfo(_lebenProdukt));
                _list.Add(GetSchnellHilfeKundenInfo(_lebenProdukt, _vp));
                _list.Add(GetGruendeFuerBuKundenInfo(_lebenProdukt));
                _list.Add(GetDienstUnfaehigkeitOderBerufsunfaehigkeitBeamteKundenInfo(_lebenProdukt));
                _list.Add(GetBeitragsdepotKundenInfo(_lebenProdukt));
                _list.Add(GetVergangenheitsberechnungKonzeptRente30JahreKundenInfo(_lebenProdukt));
                _list.Add(GetVergangenheitsberechnungKonzeptRente25JahreKundenInfo(_lebenProdukt));
                _list.Add(GetVergangenheitsberechnungEinmalbeitragKundenInfo(_lebenProdukt));
                // These three entries come from static factories that take the main insurance
                // itself, not the product.
                _list.Add(BT_KundeninformationenInfo.LV003_509(_hv));
                _list.Add(BT_KundeninformationenInfo.LV003_517(_hv));
                _list.Add(BT_KundeninformationenInfo.LV003_518(_hv));
                return _list;
            }
            if (_lebenProdukt.IstPflegeRente())
            {
                _list.Add(GetEvradorPflegeRenteKundenInfo(_lebenProdukt));
                _list.Add(GetEvradorPflegeRenteMitReduziertemAnfangsbeitragKundenInfo(_lebenProdukt));
                _list.Add(GetAbsicherungPflegefallKundenInfo(_lebenProdukt));
                _list.Add(GetBeitragsdepotKundenInfo(_lebenProdukt));
                KundenInfoFuerGewaehltenFondsHinzufuegen(_lebenProdukt, _list);
                return _list;
            }
            // Kapitalisierungstarife get no customer information. Because this test comes before
            // the Risiko/VWL and Bestattungsvorsorge tests, they return empty even when those
            // features would also match.
            if (_lebenProdukt.IstKapitalisierungsTarif())
            {
                return _list;
            }
            if (_hv.IstRisikoKapitalOderVwltarif())
            {
                _list.Add(GetLebenslangeFlvKundenInfo(_lebenProdukt));
                _list.Add(GetLebenslangeFlvUndRisikoLvKundenInfo(_lebenProdukt));
                _list.Add(GetTarifeOhneGesundheitsfragenKundenInfo(_lebenProdukt));
                _list.Add(GetBeitragsdepotKundenInfo(_lebenProdukt));
                _list.Add(GetVwlFlvKundenInfo(_lebenProdukt));
                _list.Add(GetVwlKonventionellKundenInfo(_lebenProdukt));
                return _list;
            }
            // GetBestattungsvorsorgeKundenInfo takes no arguments, so the entry does not depend on
            // the product.
            if (_hv.IstBestattungsvorsorge())
            {
                _list.Add(GetBestattungsvorsorgeKundenInfo());
                return _list;
            }
            // No branch matched, so the list is empty.
            return _list;
        }

        /// <summary>
        /// Erzeugt BT_Dokumentanforderungen für alle benötigten Kundeninformationen
        /// des übergebenen Produkts und fügt sie in die BT_TAA ein
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        public void SetzeAlleKundeninformationenZumProdukt(BT_Produkt _lebenProdukt)
        {
            // A null product creates no requests, and DokAnfListeDruckenOderLoeschen is not
            // called.
            if (_lebenProdukt == null)
            {
                return;
            }
            List<BT_Dokumentanforderung> _dokanf = new List<BT_Dokumentanforderung>();
            // The list comes from GetAlleBenoetigtenKundenInformationen, not from
            // GetKundenInformationenListe above.
            IEnumerable<BT_KundeninformationenInfo> _liste = GetAlleBenoetigtenKundenInformationen(_lebenProdukt);
            // When the lookup gives null, the empty request list is still passed on below.
            if (_liste != null)
            {
                foreach (BT_KundeninformationenInfo dokInfo in _liste)
                {
                    // Each document becomes one request of document type Mitteilung_A, keyed by
                    // its print number (DruckstueckNummer). The document's source is passed along,
                    // so the request can point to the right origin.
                    _dokanf.Add(ErzeugeDokAnfFuerProdukt(BT_ST_DokumentartID.Mitteilung_A, dokInfo.DruckstueckNummer, _lebenProdukt, dokInfo.Dokumentenquelle));
                }
            }
            // Every request is handed over in one call with the flag set to true, on the TAA of
            // this instance.
            DokAnfListeDruckenOderLoeschen(this.TAA, _dokanf, _druckenOderLoeschen: true);
        }

        /// <summary>
        /// Erzeugt BT_Dokumentanforderungen für alle benötigten Kundeninformationen für Druckausgabe VVG
        /// des übergebenen Produkts und fügt sie in die BT_TAA ein
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        public void SetzeAlleKundeninformationenFuerVVGDruckausgabe(BT_Produkt _lebenProdukt)
        {
            // This works like SetzeAlleKundeninformationenZumProdukt and differs only in the
            // lookup. That lookup is the list for the complete VVG print output.
            if (_lebenProdukt == null)
            {
                return;
            }
            List<BT_Dokumentanforderung> _dokanf = new List<BT_Dokumentanforderung>();
            // A null result here also leads to an empty request list being passed on.
            IEnumerable<BT_KundeninformationenInfo> _liste = GetAlleBenoetigteKundenInformationenListeFuerVollstaendigeAusgabeVVG(_lebenProdukt);
            if (_liste != null)
            {
                foreach (BT_KundeninformationenInfo dokInfo in _liste)
                {
                    _dokanf.Add(ErzeugeDokAnfFuerProdukt(BT_ST_DokumentartID.Mitteilung_A, dokInfo.DruckstueckNummer, _lebenProdukt, dokInfo.Dokumentenquelle));
                }
            }
            DokAnfListeDruckenOderLoeschen(this.TAA, _dokanf, _druckenOderLoeschen: true);
        }

        /// <summary>
        /// Welche Bezeichnung wird für Fonds im Dokument verwendet
        /// </summary>
        /// <returns></returns>
        protected void SetzeFondsBezeichnungen(
            BT_Produkt _lebenProdukt,
            BT_Elementarprodukt _hv,
            BT_FondsInfo _fondsInfo,
            IBT_Benutzer _aktuellerBenutzer
            )
        {
            #region Bezeichnung der Fonds am Fonds setzen
            // die Namen der Fonds am Fondsobjekt setzen
            if (_hv.FondsPortfolio.Any())
            {
                // A BT_FondsInfo is built for the product and user only when the caller gave none.
                // The new object lives only inside this call, because the parameter is not passed
                // by reference.
                if (_fondsInfo == null)
                {
                    _fondsInfo = new BT_FondsInfo(_lebenProdukt, _aktuellerBenutzer);
                }
                foreach (BT_FondsPortfolio fp in _hv.FondsPortfolio)
                {
                    // The name and depot text are cleared first, so values from an earlier run
                    // cannot stay behind when no new value is found.
                    int? depotNr = fp.Depotnummer;
                    fp.Bezeichnung = null;
                    if (depotNr.HasValue)
                    {
                        // Every portfolio with a depot number gets the same name from
                        // FondsBezeichnung for this product and main insurance. The name does not
                        // depend on the individual portfolio.
                        fp.Bezeichnung = FondsBezeichnung(_lebenProdukt, _hv, _fondsInfo);
                        // The depot is matched by number in the complete depot list of the fund
                        // info.
                        BT_Depot _depot = _fondsInfo.KompletteDepotliste.Find(_eintrag => (_eintrag.Depotnummer == depotNr));
                        if (_depot != null)
                        {
                            string _dt = _depot.Depottext;
                            fp.Depottext = null;
                            if (_dt != null)
                            {
                                // A depot text longer than 2000 characters is cut to its first
                                // 1999 characters. For example, a text of 2500 characters becomes
                                // 1999. Shorter texts are copied unchanged.
                                if (_dt.Length > 2000)
                                {
                                    _dt = _dt.Substring(0, 1999);
                                }
                                fp.Depottext = _dt;
                            }
                        }
                        // Volatility is set by exact string comparison on the name just assigned.
                        // Any other name, including null, clears the volatility.
                        if (fp.Bezeichnung == "Portfolio offensiv")
                        {
                            fp.Volatilitaet = 15;
                        }
                        else if (fp.Bezeichnung == "Portfolio dynamisch")
                        {
                            fp.Volatilitaet = 10;
                        }
                        else if (fp.Bezeichnung == "Portfolio defensiv")
                        {
                            fp.Volatilitaet = 7;
                        }
                        else
                        {
                            fp.Volatilitaet = null;
                        }
                        // A second lookup by depot number, which skips null entries, supplies the
                        // investment focus (Depotanlageschwerpunkt). A portfolio with no matching
                        // depot keeps its previous value.
                        BT_Depot _dep = _fondsInfo.KompletteDepotliste.Find(_dp => (_dp != null && _dp.Depotnummer == depotNr));
                        if (_dep != null)
                        {
                            fp.Depotanlageschwerpunkt = _dep.Depotanlageschwerpunkt;
                        }
                        // The WKN is copied from the complete fund list for each share whose fund
                        // number is found. Shares with no match keep their current WKN.
                        foreach (BT_FondsAnteil fondsAnteil in fp.FondsAnteil)
                        {
                            BT_Fonds _f = _fondsInfo.KompletteFondsliste.FirstOrDefault(_f1 => (_f1.Fondsnummer == fondsAnteil.Fondsnummer));
                            if (_f != null)
                            {
                                fondsAnteil.WKN = _f.WKN;
                            }
                        }
                    }
                    // Names and categories are set for the shares even when the portfolio itself
                    // has no depot number.
                    if (fp.FondsAnteil.Any())
                    {
                        foreach (BT_FondsAnteil fa in fp.FondsAnteil)
                        {
                            int? fondsnummer = fa.Fondsnummer;
                            // The name is cleared before the lookup, but the category is not. So a
                            // share with no entry in the Kategorie map keeps its earlier category.
                            fa.Bezeichnung = null;
                            if (fondsnummer.HasValue)
                            {
                                // Both maps are keyed by fund number. A missing or empty map
                                // simply leaves that field untouched.
                                if (_fondsInfo.FondsInfos != null && _fondsInfo.FondsInfos.Count > 0 && _fondsInfo.FondsInfos.ContainsKey(fondsnummer.Value))
                                {
                                    fa.Bezeichnung = _fondsInfo.FondsInfos[fondsnummer.Value];
                                }
                                if (_fondsInfo.Kategorie != null && _fondsInfo.Kategorie.Count > 0 && _fondsInfo.Kategorie.ContainsKey(fondsnummer.Value))
                                {
                                    fa.Kategorie = _fondsInfo.Kategorie[fondsnummer.Value];
                                }
                            }
                        }
                    }
                }
            }
            #endregion Bezeichnung der Fonds am Fonds setzen
        }


        /// <summary>
        /// Hilfsmethode zur Ermittlung, ob ein Depotmix gewählt wurde
        /// </summary>
        public static bool IstDepotMix(BT_Produkt _lebenProdukt)
        {
            // A product that is null or has no main insurance counts as having no depot mix.
            if (_lebenProdukt == null)
            {
                return false;
            }
            BT_Elementarprodukt _hv = _lebenProdukt.GetHauptVersicherung();
            if (_hv == null)
            {
                return false;
            }
            // When a ProfiAuswahl depot is present, the result is false, whatever the portfolio
            // holds.
            if (BT_PadInfo.ProfiAuswahlDepotVorhanden(_lebenProdukt))
            {
                return false;
            }
            BT_FondsPortfolio _portfolio = _hv.GetInvestmentanlagePortfolio();
            // A depot mix means the investment portfolio holds more than one fund share. Two
            // shares give true, while one share or none gives false.
            if (_portfolio != null && _portfolio.FondsAnteil.Count > 1)
            {
                return true;
            }
            return false;
        }
        #endregion Methoden

        /// <summary>
        ///  bestimmt die für das Leben relevante Tarifgeneration/ Versionsstände
        /// </summary>
        public static BT_EnumTarifgenerationErweitert AktuelleTarifgeneration
        {
            get
            {
                // The getter returns this fixed generation on every call and reads no product or
                // user data.
                return BT_EnumTarifgenerationErweitert.Tarifgeneration2017_2017;
            }
        }


    }
}
