/*
 * Builds the input-field group for surplus use and investment options of a life product.
 * GetGruppeUeberschussInvestmentanlage checks for a main insurance and then calls each field
 * getter in turn. Every field a getter returns is attached to the group, together with delegates
 * that read and write the product. The getters decide from the product, the current user's rights
 * and the preset list whether their field applies and which default it gets. Several of them also
 * clear product data when their option is not allowed, so building the group changes the product
 * as well. The caller builds the fund info once, only when investment is allowed, and shares it;
 * getters given null create their own.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Returns null without a product or main insurance. Otherwise the group is returned even
        /// when no getter yields a field. Fields are added in call order. _lebenProdukt is passed
        /// by ref but never reassigned here.
        /// </summary>
        public BT_ErfassungsfeldInfo GetGruppeUeberschussInvestmentanlage(
            ref BT_Produkt _lebenProdukt
            , List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe
            , bool _pruefen = false
            , bool _istSerienangebot = false
            , bool _istVoreinstellungBl = false
        ) {
            if (_lebenProdukt == null) { return null; }

            var _hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (_hauptVersicherung == null) { return null; }

            // A false argument is not final: the flag then falls back to the instance property
            // IstVoreinstellungBl, so a caller can only force it to true. Only the later getters
            // that take the flag as an argument see the resolved value. GetPortfolioartEfi and
            // GetAnlageDerUeberschuesseEfi read the property directly.
            if (_istVoreinstellungBl == false)
            {
                _istVoreinstellungBl = IstVoreinstellungBl;
            }

            var gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt(
                "GruppeUeberschussbeteiligungInvestmentanlage"
                , "Überschussverwendung oder Investmentanlage"
            );

            var anlageDerUeberschuesse = GetAnlageDerUeberschuesseEfi(_lebenProdukt, _voreinstellungenEfiListe, _istSerienangebot);
            if (anlageDerUeberschuesse != null) {
                // For serial offers the surplus field reads its value through GetWertSerienangebot
                // instead of getWertVersicherungsschutzObj. Writing still goes through
                // setWertInUeberschussInvestObj.
                if(_istSerienangebot)
                {
                    anlageDerUeberschuesse.AddTo(gruppe, _lebenProdukt, GetWertSerienangebot, setWertInUeberschussInvestObj);
                } 
                else
                {
                    anlageDerUeberschuesse.AddTo(gruppe, _lebenProdukt, getWertVersicherungsschutzObj, setWertInUeberschussInvestObj);
                }
            }

            var ueberschuessIndex = GetIndexEfi(_lebenProdukt, _voreinstellungenEfiListe);
            if (ueberschuessIndex != null) { ueberschuessIndex.AddTo(gruppe, _lebenProdukt, getWertVersicherungsschutzObj, setWertInUeberschussInvestObj); }

            var indexBeteiligungEfi = GetIndexbeteiligungEfi(_lebenProdukt, _voreinstellungenEfiListe);
            if (indexBeteiligungEfi != null) { indexBeteiligungEfi.AddTo(gruppe, _lebenProdukt, getWertVersicherungsschutzObj, setWertInUeberschussInvestObj); }

            var indexstichtagEfi = GetIndexstichtagEfi(_lebenProdukt, _voreinstellungenEfiListe);
            if (indexstichtagEfi != null) { indexstichtagEfi.AddTo(gruppe, _lebenProdukt, getWertVersicherungsschutzObj, setWertInUeberschussInvestObj); }

            // With a null fund info, GetPortfolioartEfi still returns null, because it checks the
            // same investment permission first. GetAblaufmanagementEfi creates its own instance
            // instead.
            BT_FondsInfo fondsInfo = null;
            if (_hauptVersicherung.IstInvestmentAnlageErlaubt()) {
                fondsInfo = new BT_FondsInfo(_lebenProdukt, AktuellerBenutzer);
            }

            var investmentAnlageArt = GetPortfolioartEfi(_lebenProdukt, fondsInfo, null, _voreinstellungenEfiListe);
            if (investmentAnlageArt != null) {
                // In the compact calculator the portfolio field is added with the extra true
                // argument, as the guarantee-fund investment field below always is.
                if(TAA.IstKompaktRechner())
                {
                    investmentAnlageArt.AddTo(gruppe, _lebenProdukt, getWertVersicherungsschutzObj, setWertInUeberschussInvestObj, true);
                } else
                {
                    investmentAnlageArt.AddTo(gruppe, _lebenProdukt, getWertVersicherungsschutzObj, setWertInUeberschussInvestObj);
                }
            }

            var investmentAnlageGarantiefonds = GetInvestmentanlageEfi(_lebenProdukt, fondsInfo, _voreinstellungenEfiListe, _istVoreinstellungBl);
            if (investmentAnlageGarantiefonds != null) { investmentAnlageGarantiefonds.AddTo(gruppe, _lebenProdukt, getWertVersicherungsschutzObj, setWertInUeberschussInvestObj, true); }
            
            // The fund filter fields are added after the investment fields and before rebalancing,
            // so their position in the group follows this call order.
            FuegeEinzelfondsdepotFilterOderPadFilterHinzu(
                _lebenProdukt
                , _voreinstellungenEfiListe
                , _pruefen
                , gruppe
                , fondsInfo
            );

            var rebalancing = GetRebalancingEfi(_lebenProdukt, _voreinstellungenEfiListe);
            if (rebalancing != null) { rebalancing.AddTo(gruppe, _lebenProdukt, getWertVersicherungsschutzObj, setWertInUeberschussInvestObj); }

            var aktivesFondsmanagement = GetGarantiefondsEfi(_lebenProdukt, AktuellerBenutzer, _voreinstellungenEfiListe, _istVoreinstellungBl);
            if (aktivesFondsmanagement != null)
            {
                aktivesFondsmanagement.AddTo(gruppe, _lebenProdukt, getWertVersicherungsschutzObj, setWertInUeberschussInvestObj);
            }

            var wertsicherungsprozent = GetWertsicherungEfi(_lebenProdukt, _voreinstellungenEfiListe);
            if (wertsicherungsprozent != null) { wertsicherungsprozent.AddTo(gruppe, _lebenProdukt, getWertVersicherungsschutzObj, setWertInUeberschussInvestObj); }

            var wertsteigerungsprozent = GetWertsteigerungEfi(_lebenProdukt, _voreinstellungenEfiListe);
            // Wertsteigerung and Ablaufmanagement pass their own StandardWert to AddTo as an
            // additional argument, unlike the other fields.
            if (wertsteigerungsprozent != null) { 
                wertsteigerungsprozent.AddTo(gruppe, _lebenProdukt, getWertVersicherungsschutzObj, wertsteigerungsprozent.StandardWert, setWertInUeberschussInvestObj);
            }

            var ablaufmanagementEfi = GetAblaufmanagementEfi(_lebenProdukt, fondsInfo, _voreinstellungenEfiListe);
            if (ablaufmanagementEfi != null) { 
                ablaufmanagementEfi.AddTo(gruppe, _lebenProdukt, getWertVersicherungsschutzObj, ablaufmanagementEfi.StandardWert, setWertInUeberschussInvestObj); 
            }

            // Receives the resolved preset flag, not necessarily the caller's original argument.
            var rentenbezugEfi = GetRentenbezugEfi(_lebenProdukt, _voreinstellungenEfiListe, _istSerienangebot, _istVoreinstellungBl);
            if (rentenbezugEfi != null) {
                rentenbezugEfi.AddTo(gruppe, _lebenProdukt, getWertVersicherungsschutzObj, setWertInUeberschussInvestObj);
            }

            return gruppe;
        }

        /// <summary>
        /// Adds at most one filter set. When BT_PadInfo.ProfiAuswahlDepotVorhanden reports true,
        /// the PAD filters are used whatever the portfolio art is. Only otherwise are the
        /// single-fund depot filters added, and then only for the single-fund portfolio art.
        /// Returns silently without a product or main insurance.
        /// </summary>
        public void FuegeEinzelfondsdepotFilterOderPadFilterHinzu(
            BT_Produkt _lebenProdukt
            , List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe
            , bool _pruefen
            , BT_ErfassungsfeldInfo gruppe
            , BT_FondsInfo fondsInfo
        )
        {
            if (_lebenProdukt == null) { return; }

            var _hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (_hauptVersicherung == null) { return; }

            var portfolioArt = _hauptVersicherung.GetInvestmentanlagePortfolioart();
            // Compares the stored portfolio art with the single-fund entry. Only an exact match
            // enables the single-fund filter branch below.
            bool? einzelfonds =
                portfolioArt == BT_PortfolioartInfo.Einzelfonds.Portfolioart
            ;

            if (
                    BT_PadInfo.ProfiAuswahlDepotVorhanden(_lebenProdukt)
                )
            {
                var padFilterEfis =
                    GetPadFilterEfis(_lebenProdukt, fondsInfo, _pruefen, _voreinstellungenEfiListe);
                // A null filter result is skipped, leaving the group unchanged.
                if(padFilterEfis != null)
                {
                    gruppe.Add(padFilterEfis);
                }
            } 
            else if(einzelfonds == true)
            {
                var einzelfonddepotFilterEfis =
                    GetEinzelfondsdepotFilterEfis(_lebenProdukt, fondsInfo, _pruefen, _voreinstellungenEfiListe);
                if (einzelfonddepotFilterEfis != null)
                {
                    gruppe.Add(einzelfonddepotFilterEfis);
                }
            }
        }

        /// <summary>
        /// Returns null without a product, a main insurance or investment permission. A non-null
        /// _vermoegensverwaltungJN overrides the derived asset-management permission. Null, as
        /// passed by GetGruppeUeberschussInvestmentanlage, falls back to
        /// VermoegensverwaltungsdepotsErlaubt for the product.
        /// </summary>
        public BT_ErfassungsfeldInfo<string> GetPortfolioartEfi(
            BT_Produkt _lebenprodukt
            , BT_FondsInfo _fondsInfo
            , bool? _vermoegensverwaltungJN
            , List<BT_ErfassungsfeldInfo> _voreinstellungen = null
        ) {
            if (_lebenprodukt == null) { return null; }
            var _hauptVersicherung = _lebenprodukt.GetHauptVersicherung();
            if (_hauptVersicherung == null) { return null; }
            if (_hauptVersicherung.IstInvestmentAnlageErlaubt() == false) { return null; }

            // Creating a fund info here lets this getter be called without one.
            if (_fondsInfo == null)
            {
                _fondsInfo = new BT_FondsInfo(_lebenprodukt, AktuellerBenutzer);
            }

            var investmentAnlageArt = new BT_ErfassungsfeldInfo<string>
            {
                AnzeigeText = "Investmentanlage"
                ,
                Schluessel = "Portfolioart"
                ,
                PflichtFeld = false
                ,
                UpdateNoetig = true
                ,
                Uid = "investmentAnlageArt"
                ,
                AuswahlListe = BT_PortfolioartInfo.Liste(_hauptVersicherung, AktuellerBenutzer,
                        _vermoegensverwaltungJN ?? VermoegensverwaltungsdepotsErlaubt(_lebenprodukt), _fondsInfo).ToList()
            };

            // Default chain: the L_BasisRenteInvestGarantMitPflegeoptionVorbelegen right forces
            // the single-fund key. Otherwise, Rentenkompass together with the
            // L_WelsazaTarifbezeichnung right forces the depot key. Only when neither applies is
            // the preset value used, so these rights win over presets.
            if (BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.L_BasisRenteInvestGarantMitPflegeoptionVorbelegen, AktuellerBenutzer))
            {
                investmentAnlageArt.StandardWert =
                    BT_PortfolioartInfo.Einzelfonds.Schluessel;
            }
            else if (IstRentenkompass && IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung))
            {
                investmentAnlageArt.StandardWert =
                    BT_PortfolioartInfo.Depot.Schluessel;
            }
            else
            {
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(investmentAnlageArt, _voreinstellungen);
            }

            // If the chosen default is not in the selection list, the first entry replaces it. For
            // example, a user holding the single-fund right whose list lacks the single-fund key
            // gets the first listed key. An empty list leaves the default unchanged.
            if (investmentAnlageArt.AuswahlListe.Find(_eintrag => _eintrag.Schluessel == investmentAnlageArt.StandardWert) == null)
            {
                if (investmentAnlageArt.AuswahlListe.Count > 0)
                {
                    var erster = investmentAnlageArt.AuswahlListe.FirstOrDefault();
                    if (erster != null)
                    {
                        investmentAnlageArt.StandardWert = erster.Schluessel;
                    }
                }
            }

            // Reads the instance property, not the caller's parameter. In preset mode the
            // OFSperren mark is removed; in every other case it is added.
            if (IstVoreinstellungBl)
            {
                investmentAnlageArt.RemoveKennzeichen(BT_Kennzeichen.OFSperren);
            }
            else
            {
                investmentAnlageArt.AddKennzeichen(BT_Kennzeichen.OFSperren);
            }
            return investmentAnlageArt;
        }

        /// <summary>
        /// Ermittelt die Anlage der Überschüsse.
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_voreinstellungen"></param>
        /// <param name="_istSerienangebot"></param>
        /// <returns></returns>
        public BT_ErfassungsfeldInfo<string> GetAnlageDerUeberschuesseEfi(
            BT_Produkt _lebenProdukt
            , List<BT_ErfassungsfeldInfo> _voreinstellungen = null
            , bool _istSerienangebot = false
        ) {
            // A field is built only when surplus investment is allowed. Otherwise
            // SetzeVorRentenbeginn is called with null on the main insurance and null is returned.
            // Expects a non-null product; the group builder checks this first.
            if (BT_LebenBasis.AnlageDerUeberschuesseErlaubt(_lebenProdukt))
            {
                var ueberschussverwendungEfi = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "Ueberschuss"
                    ,
                    AnzeigeText = "Anlage der Überschüsse"
                    ,
                    PflichtFeld = false
                    ,
                    UpdateNoetig = true
                    ,
                    Uid = "anlageDerUeberschuesse"
                };

                // For serial offers where the policyholder carries the investment risk, "/
                // Kapitalanlagestrategie" is appended to the label.
                if (_istSerienangebot)
                {
                    if(_lebenProdukt.GetDurchfuehrungsweg() == BT_ST_Durchfuehrungsweg.VersicherungsnehmerTragtInvestmentrisiko)
                    {
                        ueberschussverwendungEfi.AnzeigeText += "/ Kapitalanlagestrategie";
                    }
                }

                // Product defaults are assigned in order. A product matching both checks ends with
                // Beitragsabzug, because the second assignment wins. Pflegebonus is only set in
                // preset mode.
                if (_lebenProdukt.IstPflegeRente() && IstVoreinstellungBl)
                {
                    ueberschussverwendungEfi.StandardWert = BT_UeberschussInfo.Pflegebonus.Schluessel;
                }

                if (_lebenProdukt.IstBUMitRisikoLV() || _lebenProdukt.IstSgu())
                {
                    ueberschussverwendungEfi.StandardWert = BT_UeberschussInfo.Beitragsabzug.Schluessel;
                }

                // Rentenkompass builds the list from the customer's risk profile, without an
                // insured person and with the serial flag off. Otherwise the list uses the insured
                // person and the real serial flag.
                if(IstRentenkompass)
                {
                    ueberschussverwendungEfi.AuswahlListe =
                        BT_UeberschussInfo.AuswahllisteLV(_lebenProdukt, AktuellerBenutzer, AnalysePartnerDatenKunde.Risikoprofil, null, false);
                } 
                else
                {
                    ueberschussverwendungEfi.AuswahlListe =
                        BT_UeberschussInfo.AuswahllisteLV(_lebenProdukt, AktuellerBenutzer, null, VersichertePerson, _istSerienangebot);
                }

                // Runs after the product defaults, so any value it sets takes precedence over
                // them.
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(ueberschussverwendungEfi, _voreinstellungen);

                // When TAA requires a risk-class restriction, the list is replaced by one derived
                // from the policyholder's selected risk class. The hint message is built before
                // the swap because it receives both the old and the new list.
                if (TAA.SollEntsprechendDerRisikoklasseEingeschraenktWerden())
                {
                    var versicherungsnehmer = TAA.Versicherungsnehmer;
                    var auswahlList = BT_UeberschussInfo.UeberschussListeAnhandRisikoklasse(_lebenProdukt, null, versicherungsnehmer.RisikoklasseAusgewaehlt).ToList();
                    FuegeHinweismeldungWegenRisikoklasseHinzu(ueberschussverwendungEfi, TAA, ueberschussverwendungEfi.AuswahlListe, auswahlList);                    
                    ueberschussverwendungEfi.AuswahlListe = auswahlList;
                }

                // Falls back to the first entry when the default is not offered. A null or empty
                // list leaves the default as it is.
                if (ueberschussverwendungEfi.AuswahlListe != null && ueberschussverwendungEfi.AuswahlListe.Find(_eintrag => _eintrag.Schluessel == ueberschussverwendungEfi.StandardWert) == null && ueberschussverwendungEfi.AuswahlListe.Count > 0)
                {
                    ueberschussverwendungEfi.StandardWert = ueberschussverwendungEfi.AuswahlListe.FirstOrDefault().Schluessel;
                }

                // For DAX pensions, developer view keeps the field optional and prefixes the
                // label, e.g. "Entwicklersicht => Anlage der Überschüsse". Otherwise the field is
                // hidden, not mandatory and loses its min and max. In both cases the field is
                // still returned and added.
                if (_lebenProdukt.IstDaxRente())
                {
                    if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                    {
                        ueberschussverwendungEfi.AnzeigeText = string.Format("{0} {1}", "Entwicklersicht =>", ueberschussverwendungEfi.AnzeigeText);
                        ueberschussverwendungEfi.PflichtFeld = false;
                    }
                    else
                    {
                        ueberschussverwendungEfi.AddUnsichtbarUndKeinPflichtfeld();
                        ueberschussverwendungEfi.SetMinWert(null);
                        ueberschussverwendungEfi.SetMaxWert(null);
                    }
                }

                return ueberschussverwendungEfi;
            }

            // Runs only when surplus investment is not allowed, before returning null.
            var _hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            BT_UeberschussInfo.SetzeVorRentenbeginn(null, _hauptVersicherung);

            return null;
        }

        /// <summary>
        /// Eingabefeld für die Auswahl des ob rebalancings gemacht werden sollen.
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_voreinstellungen"></param>
        /// <returns></returns>
        protected BT_ErfassungsfeldInfo<bool?> GetRebalancingEfi(
            BT_Produkt _produkt
            , List<BT_ErfassungsfeldInfo> _voreinstellungen = null
        ) {
            // Expects a non-null product. Returns null without a main insurance.
            if (_produkt.GetHauptVersicherung() == null)
            {
                return null;
            }

            // When allowed, a mandatory yes/no field is built with default true, which a preset
            // may replace. Otherwise LoescheRebalancing is called on the product before returning
            // null.
            if (BT_LebenBasis.RebalancingErlaubt(_produkt))
            {
                var rebalancingGenerieren = new BT_ErfassungsfeldInfo<bool?>
                {
                    AnzeigeText = "Rebalancing"
                    ,
                    Schluessel = "RebalancingJN"
                    ,
                    PflichtFeld = true
                    ,
                    UpdateNoetig = false
                    ,
                    StandardWert = true
                };
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(rebalancingGenerieren, _voreinstellungen);
                return rebalancingGenerieren;
            }
            else
            {
                BT_AblaufmanagementInfo.LoescheRebalancing(_produkt);
                return null;
            }
        }


        /// <summary>
        /// Ermittlung Ablaufmanagement Eingabefeld abhängig nach Vorgabe
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_voreinstellungen"></param>
        /// <returns></returns>
        public BT_ErfassungsfeldInfo<string> GetAblaufmanagementEfi(
            BT_Produkt _produkt
            , BT_FondsInfo _fondsInfo
            , List<BT_ErfassungsfeldInfo> _voreinstellungen = null
        ) {
            // Expects a non-null product. The fund info is created here when the caller passes
            // none.
            var _hauptVersicherung = _produkt.GetHauptVersicherung();
            if (_hauptVersicherung == null) { return null; }
            if (_fondsInfo == null) { _fondsInfo = new BT_FondsInfo(_produkt, AktuellerBenutzer); }

            var lifeCycleErlaubt = BT_AblaufmanagementInfo.LifeCycleErlaubt(_produkt, _fondsInfo, AktuellerBenutzer);
            var aaaErlaubt = BT_AblaufmanagementInfo.IstAAAManagementErlaubt(_hauptVersicherung, _fondsInfo);
            
            // Offered only for annuities that do not start immediately, and only when life cycle
            // or AAA management is allowed. Otherwise LoescheAblaufmanagement is called on the
            // product and null is returned.
            if (_hauptVersicherung.IstSofortbeginnendeRente() == false && (lifeCycleErlaubt || aaaErlaubt))
            {
                BT_ErfassungsfeldInfo<string> ablaufmanagementEfi;

                // For Zulagenrente the factory gets false for AAA, and the default is the
                // life-cycle model.
                if (_hauptVersicherung.IstZulagenRente() == true)
                {
                    ablaufmanagementEfi =
                        BT_LebenEfiFactory.AblaufmanagementEfi(lifeCycleErlaubt, false);
                    ablaufmanagementEfi.StandardWert =
                        BT_AblaufmanagementInfo.LifeCycleModell.Schluessel;
                }
                else
                {
                    ablaufmanagementEfi =
                        BT_LebenEfiFactory.AblaufmanagementEfi(lifeCycleErlaubt, aaaErlaubt);
                    // Default chain: NichtVereinbart, then the life-cycle model if listed, then
                    // AAA if the user holds L_AAAManagementVorbelegen, AAA is allowed and it is
                    // listed. Example: with both options allowed and the right held, the result is
                    // AAA; without the right, it is the life-cycle model.
                    ablaufmanagementEfi.StandardWert =
                        BT_AblaufmanagementInfo.NichtVereinbart.Schluessel;
                    if(ablaufmanagementEfi.AuswahlListe.Any(_eintrag => _eintrag.Schluessel == BT_AblaufmanagementInfo.LifeCycleModell.Schluessel))
                    {
                        ablaufmanagementEfi.StandardWert =
                            BT_AblaufmanagementInfo.LifeCycleModell.Schluessel;
                    }
                    if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_AAAManagementVorbelegen) && BT_AblaufmanagementInfo.IstAAAManagementErlaubt(_hauptVersicherung, _fondsInfo))
                    {
                        if (ablaufmanagementEfi.AuswahlListe.Any(_eintrag => _eintrag.Schluessel == BT_AblaufmanagementInfo.AAAManagement.Schluessel))
                        {
                            ablaufmanagementEfi.StandardWert =
                                BT_AblaufmanagementInfo.AAAManagement.Schluessel;
                        }
                    }
                }
                
                // Applied after either branch, so a preset value takes precedence over the
                // defaults chosen above.
                BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(ablaufmanagementEfi, _voreinstellungen);

                return ablaufmanagementEfi;
            }

            BT_AblaufmanagementInfo.LoescheAblaufmanagement(_produkt);
            return null;
        }

    }
}
