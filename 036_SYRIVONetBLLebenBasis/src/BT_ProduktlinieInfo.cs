/*
 * Defines the catalogue of life and pension product lines and works out which of them a given
 * product and user may choose. Each static property builds a new line object from a display text,
 * a set of product attributes and optional further attributes. Alle groups the lines by the kind
 * of product (Zulagen, Basis, BieneMaja, private pension), and both Create overloads look up a
 * single line inside that group, either by key or by matching it against the main insurance. Liste
 * filters the lines by user tariff settings, the nlv/nbl flags, care option and survivor benefits.
 * ListeKompass and ListeAnhandRisikoklasse narrow that result by risk profile or risk class
 * through set intersection. FuelleBipro resolves a line by key and applies it, and in some cases a
 * single payment mode, to the product's main insurance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// A static catalogue of product lines. The constructor is private, so instances come only from
    /// the static properties inside this class. Every read of such a property returns a fresh
    /// object rather than a shared one.
    /// </summary>
    public class BT_ProduktlinieInfo : BT_ProduktAttributInfo
    {
        #region Konstruktoren

        //------------------------------------------------------------------------------
        //
        //
        //------------------------------------------------------------------------------
        private BT_ProduktlinieInfo(string _text, IEnumerable<BT_ST_Produktattribut> _produktAttribute, IEnumerable<BT_ST_WeiteresProduktAttribut> _weitereProduktAttribute)
            : base(_text, _produktAttribute, _weitereProduktAttribute)
        {
        }

        #endregion

        #region Private Rente

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo DaxRentePrivatRente { get { return new BT_ProduktlinieInfo("DAX®-Rente", new[] { BT_ST_Produktattribut.L_PrivateRente, BT_ST_Produktattribut.L_KonventionelleRente }, new[] { BT_ST_WeiteresProduktAttribut.L_DaxRente }); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo DaxRenteMitPflegeoption { get { return new BT_ProduktlinieInfo("DAX®-Rente mit Pflegeoption", new[] { BT_ST_Produktattribut.L_PrivateRente, BT_ST_Produktattribut.L_KonventionelleRente }, new[] { BT_ST_WeiteresProduktAttribut.Pflegeoption, BT_ST_WeiteresProduktAttribut.L_DaxRente }); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo InvestGarantPrivatRente { get { return new BT_ProduktlinieInfo("InvestGarant", new[] { BT_ST_Produktattribut.L_PrivateRente, BT_ST_Produktattribut.NeueLinie, BT_ST_Produktattribut.L_KonventionellKapitalanlage }, new[] { BT_ST_WeiteresProduktAttribut.L_InvestGarant }); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo InvestGarantMitPflegeoptionPrivatRente { get { return new BT_ProduktlinieInfo("InvestGarant mit Pflegeoption", new[] { BT_ST_Produktattribut.L_PrivateRente, BT_ST_Produktattribut.NeueLinie, BT_ST_Produktattribut.L_KonventionellKapitalanlage }, new[] { BT_ST_WeiteresProduktAttribut.L_InvestGarant, BT_ST_WeiteresProduktAttribut.Pflegeoption }); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo FondsgebundenPrivatRente { get { return new BT_ProduktlinieInfo("Fondsgebunden", new[] { BT_ST_Produktattribut.L_PrivateRente, BT_ST_Produktattribut.NeueLinie }, null); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo KonzeptRentePrivatRente { get { return new BT_ProduktlinieInfo("Konzept-Rente", new[] { BT_ST_Produktattribut.L_PrivateRente, BT_ST_Produktattribut.L_KonventionelleRente, BT_ST_Produktattribut.L_Kapitalkonzeptrente }, null); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo KonventionellPrivatRente { get { return new BT_ProduktlinieInfo("Konventionell", new[] { BT_ST_Produktattribut.L_PrivateRente, BT_ST_Produktattribut.L_KonventionelleRente }, null); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo KonventionellAufgeschobenVerteilteKostenPrivat { get { return new BT_ProduktlinieInfo("Konventionell mit verteilten Kosten", new[] { BT_ST_Produktattribut.L_PrivateRente, BT_ST_Produktattribut.L_KonventionelleRente }, new[] { BT_ST_WeiteresProduktAttribut.L_Aufgeschoben, BT_ST_WeiteresProduktAttribut.L_VerteilteKosten }); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo SofortbeginnendKonventionellPrivatRente { get { return new BT_ProduktlinieInfo("Sofortbeginnend konventionell", new[] { BT_ST_Produktattribut.L_PrivateRente, BT_ST_Produktattribut.L_KonventionelleRente, BT_ST_Produktattribut.L_MitNullstellung }, null); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo KonventionellMitPflegeoptionPrivat { get { return new BT_ProduktlinieInfo("Konventionell mit Pflegeoption", new[] { BT_ST_Produktattribut.L_PrivateRente, BT_ST_Produktattribut.L_KonventionelleRente }, new[] { BT_ST_WeiteresProduktAttribut.Pflegeoption }); } }

        #endregion

        #region Private Rente - Riester(BasisRRente)

        //------------------------------------------------------------------------------
        //gepflegt:
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo KonventionellRiester { get { return new BT_ProduktlinieInfo("Konventionell", new[] { BT_ST_Produktattribut.L_KapitaldeckungsverfahrenPrivat, BT_ST_Produktattribut.L_KonventionelleRente, BT_ST_Produktattribut.L_ZulagenRente }, null); } }

        #endregion

        #region Private Rente-Rürup(BasisRRente)

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo KonventionelleBasisRente { get { return new BT_ProduktlinieInfo("Konventionell", new[] { BT_ST_Produktattribut.L_BasisRente, BT_ST_Produktattribut.L_KonventionelleRente }, null); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo DaxBasisRente { get { return new BT_ProduktlinieInfo("DAX®-BasisRente", new[] { BT_ST_Produktattribut.L_BasisRente, BT_ST_Produktattribut.L_KonventionelleRente }, new[] { BT_ST_WeiteresProduktAttribut.L_DaxRente }); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo KonzeptBasisRente { get { return new BT_ProduktlinieInfo("Konzept-Rente", new[] { BT_ST_Produktattribut.L_BasisRente, BT_ST_Produktattribut.L_Kapitalkonzeptrente, BT_ST_Produktattribut.L_KonventionelleRente }, null); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo FondsgebundeneBasisRente { get { return new BT_ProduktlinieInfo("Fondsgebunden", new[] { BT_ST_Produktattribut.L_BasisRente, BT_ST_Produktattribut.NeueLinie }, null); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo InvestGarantMitPflegeOptionBasisRente { get { return new BT_ProduktlinieInfo("InvestGarant mit Pflegeoption", new[] { BT_ST_Produktattribut.L_BasisRente, BT_ST_Produktattribut.NeueLinie, BT_ST_Produktattribut.L_KonventionellKapitalanlage }, new[] { BT_ST_WeiteresProduktAttribut.L_InvestGarant, BT_ST_WeiteresProduktAttribut.Pflegeoption }); } }
        #endregion

        #region Private Rente-BieneMaja

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //28.06.2013
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo InvestGarantBieneMaja { get { return new BT_ProduktlinieInfo("InvestGarant", new[] { BT_ST_Produktattribut.L_BieneMaja, BT_ST_Produktattribut.NeueLinie, BT_ST_Produktattribut.L_KonventionellKapitalanlage }, new[] { BT_ST_WeiteresProduktAttribut.L_InvestGarant }); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //28.06.2013
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo DaxRenteBieneMaja { get { return new BT_ProduktlinieInfo("DAX®-Rente", new[] { BT_ST_Produktattribut.L_KonventionelleRente, BT_ST_Produktattribut.L_BieneMaja }, new[] { BT_ST_WeiteresProduktAttribut.L_DaxRente }); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //28.06.2013
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo FondsgebundenBieneMaja { get { return new BT_ProduktlinieInfo("Fondsgebunden", new[] { BT_ST_Produktattribut.NeueLinie, BT_ST_Produktattribut.L_BieneMaja }, null); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //28.06.2013
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo KonventionelleRenteGegenEinmalbeitragBieneMaja { get { return new BT_ProduktlinieInfo("Konventionell gegen Einmalbeitrag", new[] { BT_ST_Produktattribut.L_BieneMaja, BT_ST_Produktattribut.L_KonventionelleRente }, null); } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //28.06.2013
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo SelbststaendigeInvestmentBuFuerSchuelerBieneMaja { get { return new BT_ProduktlinieInfo("Selbstständige Investment-BU für Schüler", null, null) { ProduktAttribute = BT_BieneMajaTarife.Ibus().Produktattribut }; } }

        //------------------------------------------------------------------------------
        //gepflegt:OK
        //28.06.2013
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo SelbststaendigeBuFuerSchuelerBieneMaja { get { return new BT_ProduktlinieInfo("Selbstständige BU für Schüler", null, null) { ProduktAttribute = BT_BieneMajaTarife.Sbus().Produktattribut }; } }

        #endregion

        //------------------------------------------------------------------------------
        //
        //
        //------------------------------------------------------------------------------
        public static IEnumerable<BT_ProduktlinieInfo> Alle(BT_Produkt _lebenProdukt)
        {
            // A null product yields one null element instead of an empty sequence. That is why
            // Create(string, ...) filters out null entries before it compares keys.
            if (_lebenProdukt != null)
            {
                // Zulagen products are tested first, and yield break ends the sequence. So only
                // the Riester line is returned, even if a later type check would also match this
                // product.
                if (_lebenProdukt.IstZulagenRente()) { yield return KonventionellRiester; yield break; }

                // Basis products get the five Basis lines. This order is the order in which
                // Create's FirstOrDefault searches them.
                if (_lebenProdukt.IstBasisRente())
                {
                    yield return DaxBasisRente;
                    yield return InvestGarantMitPflegeOptionBasisRente;
                    yield return FondsgebundeneBasisRente;
                    yield return KonzeptBasisRente;
                    yield return KonventionelleBasisRente;
                }
                else
                {
                    // BieneMaja products are resolved by the type of their main insurance. Every
                    // path in this block ends with yield break, so the private pension lines below
                    // are never appended to a BieneMaja result.
                    if (_lebenProdukt.IstHauptversicherungBieneMaja())
                    {
                        var hv = _lebenProdukt.GetHauptVersicherung();
                        // Without a main insurance no BieneMaja line can be chosen, so the
                        // sequence ends empty.
                        if (hv == null)
                        {
                            yield break;
                        }
                        // A pension main insurance gets the four pension-type BieneMaja lines.
                        if (hv is BT_Rente)
                        {
                            yield return DaxRenteBieneMaja;
                            yield return InvestGarantBieneMaja;
                            yield return FondsgebundenBieneMaja;
                            yield return KonventionelleRenteGegenEinmalbeitragBieneMaja;
                            yield break;
                        }
                        // A work-capacity cover gets the two school-pupil disability lines. Their
                        // attributes are taken from BT_BieneMajaTarife instead of the fixed arrays
                        // the other lines use.
                        if (hv is BT_ArbeitskraftAbsicherung)
                        {
                            yield return SelbststaendigeInvestmentBuFuerSchuelerBieneMaja;
                            yield return SelbststaendigeBuFuerSchuelerBieneMaja;
                            yield break;
                        }
                        // Any other type of main insurance yields no lines at all.
                        yield break;
                    }
                    // All remaining products are treated as private pensions and get nine private
                    // lines. KonventionellAufgeschobenVerteilteKostenPrivat is not among them, so
                    // neither Create overload can return it.
                    yield return DaxRentePrivatRente;
                    yield return DaxRenteMitPflegeoption;
                    yield return InvestGarantPrivatRente;
                    yield return InvestGarantMitPflegeoptionPrivatRente;
                    yield return FondsgebundenPrivatRente;
                    yield return KonzeptRentePrivatRente;
                    yield return KonventionellPrivatRente;
                    yield return KonventionellMitPflegeoptionPrivat;
                    yield return SofortbeginnendKonventionellPrivatRente;
                }
            }
            else
            {
                yield return null;
            }
        }
        //------------------------------------------------------------------------------
        //
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo Create(string _schluessel, BT_Produkt _lebenProdukt)
        {
            // A blank or whitespace key returns null before Alle is enumerated.
            if (string.IsNullOrWhiteSpace(_schluessel))
            {
                return null;
            }
            // Only the lines of the product's own group are searched, and the first match in
            // Alle's order wins. The null filter absorbs the placeholder that Alle yields for a
            // null product, so a null product also returns null here.
            return Alle(_lebenProdukt).FirstOrDefault(_info => _info != null && _info.Schluessel == _schluessel);
        }
        //------------------------------------------------------------------------------
        //
        //
        //------------------------------------------------------------------------------
        public static BT_ProduktlinieInfo Create(BT_Produkt _lebenProdukt)
        {
            // A product is required because its main insurance is passed to the inherited matching
            // overload below.
            if (_lebenProdukt == null)
            {
                return null;
            }
            // The main insurance is also checked here. These two checks guarantee that Alle yields
            // no null placeholder, so _info can be dereferenced safely in the lambda.
            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return null;
            }
            // Returns the first line for which the inherited Equals(list, main insurance) overload
            // reports a match. Alle is evaluated again for every candidate that is tested.
            return Alle(_lebenProdukt).FirstOrDefault(_info => _info.Equals(Alle(_lebenProdukt), hv));
        }
        //------------------------------------------------------------------------------
        //
        //
        //------------------------------------------------------------------------------
        public static void FuelleBipro(string _text, BT_Produkt _lebenProdukt, bool _istAktualisiert = true)
        {
            // The line is resolved by key. A blank or unknown key, or a null product, leaves the
            // product untouched.
            var produktLinie = Create(_text, _lebenProdukt);
            if (produktLinie == null || _lebenProdukt == null)
            {
                return;
            }
            // The main insurance is the target of everything below, so nothing is written without
            // one.
            var lebenHV = _lebenProdukt.GetHauptVersicherung();
            if (lebenHV == null)
            {
                return;
            }

            // The whole group is materialised once as a list. It is then handed to
            // FuelleBiproProduktAttribut together with the main insurance, which applies the
            // selected line to it.
            var allTexte = Alle(_lebenProdukt).ToList();

            produktLinie.FuelleBiproProduktAttribut(allTexte, lebenHV);

            // Because && binds tighter than ||, the condition reads: immediate-start pension, or
            // (BieneMaja and conventional and not DAX). For example, a BieneMaja conventional
            // pension without DAX gets the single payment mode, while a BieneMaja DAX pension
            // keeps its current mode.
            if (lebenHV.IstSofortbeginnendeRente() || lebenHV.IstBieneMaja() && lebenHV.IstKonventionelleRente() && !lebenHV.IstDaxRente())
            {
                // The main insurance and the product both receive the same value, passed as the
                // enum member's name string.
                lebenHV.SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise.Einmalig_6.ToString());
                _lebenProdukt.SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise.Einmalig_6.ToString());
            }

            // With the default true, the surplus-usage settings before and after benefit are reset
            // to null once the line has been applied. Passing false keeps whatever values the main
            // insurance already held.
            if (_istAktualisiert)
            {
                lebenHV.UeberschussverwendungNachLeistung = null;
                lebenHV.UeberschussverwendungVorLeistung = null;
            }
        }
        //------------------------------------------------------------------------------
        //wenn eine Methode von dieser Klasse verändert wird muss auch die FuelleBipro-Methode geprüft werden
        //
        //------------------------------------------------------------------------------
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste(BT_Produkt _lebenProdukt, BT_Voreinstellung _voreinstellungsDaten, IBT_Benutzer _aktuellerBenutzer, BT_Person _vp, bool _fuerRechnerReiter = false, bool _aufrufAusSerienangebot = false)
        {
            #region Tarifauswahl in den User Settings prüfen

            // The flags below are read from the user's tariff settings and act as exclusions: when
            // a setting is present, the matching line is withheld. With no user they all stay
            // false. This one comes from L_KeinOptimumGarant and withholds the InvestGarant lines
            // in the BieneMaja and private branches.
            var tarifVorhandenInDenUserSettingsInVerbindungMitProzentKapitalWahlVorhanden = false;

            // This flag also suppresses DaxBasisRente, not only the private and BieneMaja DAX
            // lines.
            var istDaxRenteInDenUserSettingsVorhanden = false;
            var istDaxRenteMitPflegeoptionInDenUserSettingsVorhanden = false;
            var istDaxBasisRenteInDenUserSettingsVorhanden = false;
            // Set by L_RenteNurFondsgebunden. In this method it withholds only the BieneMaja
            // conventional single-premium line.
            var istRenteNurFondsgebundenVorhanden = false;


            // Without a user none of these settings is read. The exclusion flags then stay false,
            // although several lines further down still require a user to be present.
            if (_aktuellerBenutzer != null)
            {
                //18857: FR: LISTE  SOLL ABHÄNGIG VON USERSETTINGS SEIN
                tarifVorhandenInDenUserSettingsInVerbindungMitProzentKapitalWahlVorhanden = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinOptimumGarant);

                istDaxRenteInDenUserSettingsVorhanden = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineDaxRente);
                istDaxRenteMitPflegeoptionInDenUserSettingsVorhanden = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineDaxRenteMitPflegeoption);

                istDaxBasisRenteInDenUserSettingsVorhanden = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineDaxBasisRente);
                istRenteNurFondsgebundenVorhanden = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_RenteNurFondsgebunden);
            }

            #endregion

            if (_lebenProdukt != null)
            {
                // nlv and nbl are read once from the product and gate most of the lines below. nbl
                // is consulted only for the plain InvestGarant line in the private care-option
                // branch.
                var nlv = _lebenProdukt.IstNlv();
                var nbl = _lebenProdukt.IstNbl();

                #region Altersgrenze Konzeptrente

                if (_vp != null && _vp.Geburtsdatum_DateTime != null && _lebenProdukt.Beginn_DateTime != null)
                {
                    var alter = BT_AllgemeineFunktionen.Lebensalter((DateTime) _vp.Geburtsdatum_DateTime, (DateTime) _lebenProdukt.Beginn_DateTime);
                }
                #endregion

                // The main insurance is fetched once. Each branch that uses it checks it for null
                // first and ends the sequence empty in that case.
                var hv = _lebenProdukt.GetHauptVersicherung();
                // BieneMaja is checked before Zulagen and Basis. A BieneMaja main insurance
                // therefore takes this branch whatever the other product flags say.
                if (_lebenProdukt.IstHauptversicherungBieneMaja())
                {
                    if (hv == null)
                    {
                        yield break;
                    }
                    // L_KeineBieneMajaFondsgebunden withholds FondsgebundenBieneMaja in both the
                    // junior branch and the regular branch. With no user this flag is false.
                    var tarifVorhandenInDenUserSettings = _aktuellerBenutzer != null && _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineBieneMajaFondsgebunden);

                    if (hv is BT_Rente)
                    {
                        // The junior-protection branch offers at most InvestGarant and the
                        // fund-linked line. It produces no DAX and no single-premium line, and it
                        // needs no user.
                        if (hv.IstJuniorSchutzBriefEinVersorger())
                        {
                            #region 18801: FR - BROKER - PRODUKTE - JUNIORSCHUTZBRIEF

                            //18801: FR - BROKER - PRODUKTE - JUNIORSCHUTZBRIEF
                            if (!tarifVorhandenInDenUserSettingsInVerbindungMitProzentKapitalWahlVorhanden)
                            {
                                yield return InvestGarantBieneMaja.AuswahlEintrag();
                            }

                            // Here the fund-linked line also requires nlv. The regular branch
                            // below does not check nlv for it.
                            if (nlv && !tarifVorhandenInDenUserSettings)
                            {
                                yield return FondsgebundenBieneMaja.AuswahlEintrag();
                            }

                            #endregion
                        }
                        else
                        {
                            #region nicht JuniorSchutzBrief

                            //18801: FR - BROKER - PRODUKTE - JUNIORSCHUTZBRIEF
                            if (_aktuellerBenutzer != null)
                            {
                                // In the regular branch, the DAX and InvestGarant lines require
                                // both a user and nlv.
                                if (nlv)
                                {
                                    if (!istDaxRenteInDenUserSettingsVorhanden)
                                    {
                                        yield return DaxRenteBieneMaja.AuswahlEintrag();
                                    }

                                    if (!tarifVorhandenInDenUserSettingsInVerbindungMitProzentKapitalWahlVorhanden)
                                    {
                                        yield return InvestGarantBieneMaja.AuswahlEintrag();
                                    }
                                }

                                // The fund-linked line needs three things to be absent: the
                                // L_KeineBieneMajaFondsgebunden setting, the L_KeinNFRxx10 setting
                                // and the L_BieneMajaBeitragserhaltungErforderlich right.
                                var tarif100ProzentFondsVorhanden = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinNFRxx10);

                                //18853: FR_: LISTE_FOND_100_ABHÄNGIG_VON_NACHT
                                var nachgewiesenInvestmentVerlust = _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BieneMajaBeitragserhaltungErforderlich);

                                // For example, a user who holds the right but none of the settings
                                // still does not see FondsgebundenBieneMaja.
                                if (!tarifVorhandenInDenUserSettings && !tarif100ProzentFondsVorhanden && !nachgewiesenInvestmentVerlust)
                                {
                                    yield return FondsgebundenBieneMaja.AuswahlEintrag();
                                }
                            }

                            // This flag gates the single-premium line. After the checks below it
                            // ends up true exactly when the L_BieneMajaEinmalbeitraegeErlaubt
                            // setting is present.
                            var kapitalAhlVorhanden = false;

                            var hatKeineEinmalbeitraege = BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_KeineEinmalbeitraege, _aktuellerBenutzer);
                            var hatKeineBieneMajaKonventionellEinmalbeitraege = BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_KeineBieneMajaKonventionellEinmalbeitraege, _aktuellerBenutzer);

                            if (hatKeineEinmalbeitraege || hatKeineBieneMajaKonventionellEinmalbeitraege)
                            {
                                //UserSettings E100 und E200 prüfen

                                kapitalAhlVorhanden = false;
                            }

                            // BT_Basis.IstTarifVorhanden receives the user as an argument, so this
                            // check also runs when _aktuellerBenutzer is null. The yield below
                            // still requires a user.
                            if (BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_BieneMajaEinmalbeitraegeErlaubt, _aktuellerBenutzer))
                            {
                                //UserSetting K200 prüfen
                                kapitalAhlVorhanden = true;
                            }

                            // Four conditions must hold: no L_RenteNurFondsgebunden, not called
                            // for the calculator tab, a user present, and single premiums allowed.
                            // For example, passing _fuerRechnerReiter as true hides this line even
                            // for a user with L_BieneMajaEinmalbeitraegeErlaubt.
                            if (!istRenteNurFondsgebundenVorhanden && !_fuerRechnerReiter && _aktuellerBenutzer != null && kapitalAhlVorhanden)
                            {
                                yield return KonventionelleRenteGegenEinmalbeitragBieneMaja.AuswahlEintrag();
                            }

                            #endregion
                        }
                    }
                    else
                    {
                        // Work-capacity covers get both school-pupil lines with no user or setting
                        // filter. Any other type of main insurance yields nothing here.
                        if (hv is BT_ArbeitskraftAbsicherung)
                        {
                            yield return SelbststaendigeInvestmentBuFuerSchuelerBieneMaja.AuswahlEintrag();
                            yield return SelbststaendigeBuFuerSchuelerBieneMaja.AuswahlEintrag();
                        }
                    }
                }
                else
                {
                    // Zulagen products offer the single Riester line, and only to a present user
                    // who lacks L_KeineZulagenRenteKonventionell. Without a user this list is
                    // empty.
                    if (_lebenProdukt.IstZulagenRente())
                    {
                        if (_aktuellerBenutzer != null)
                        {
                            if (!_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineZulagenRenteKonventionell))
                            {
                                yield return KonventionellRiester.AuswahlEintrag();
                            }
                        }
                    }
                    else
                    {
                        if (_lebenProdukt.IstBasisRente())
                        {
                            #region Liste der BasisRente-Produktlinien aufbauen

                            //18853: FR_: LISTE_FOND_100_ABHÄNGIG_VON_NACHT_DAX_BASISRENTE
                            if (hv == null)
                            {
                                yield break;
                            }
                            // With a care option, the only Basis line offered is InvestGarant with
                            // care option, and only when nlv is true.
                            if (hv.HatPflegeoption())
                            {
                                if (nlv)
                                {
                                    yield return InvestGarantMitPflegeOptionBasisRente.AuswahlEintrag();
                                }
                            }
                            else
                            {
                                // Without a care option every Basis line requires nlv. The checks
                                // below decide which of them remain.
                                if (nlv)
                                {
                                    // DaxBasisRente is withheld by the general DAX setting, by the
                                    // Basis DAX setting, or by a survivor pension on the main
                                    // insurance. Unlike the Basis lines after it, it does not need
                                    // a user.
                                    if (!istDaxRenteInDenUserSettingsVorhanden && !istDaxBasisRenteInDenUserSettingsVorhanden && !hv.HatPflegeoption() && !hv.HatHinterbliebenenrente())
                                    {
                                        yield return DaxBasisRente.AuswahlEintrag();
                                    }

                                    // The fund-linked Basis line needs a user, no survivor pension
                                    // and no L_KeineBasisRenteFondsgebunden.
                                    if (!hv.HatHinterbliebenenrente() && nlv && _aktuellerBenutzer != null)
                                    {
                                        if (!_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineBasisRenteFondsgebunden))
                                        {
                                            yield return FondsgebundeneBasisRente.AuswahlEintrag();
                                        }
                                    }

                                    if (_aktuellerBenutzer != null)
                                    {
                                        if (_lebenProdukt.IstNlv())
                                        {
                                            // The Konzept line is withheld by its own setting or
                                            // by a survivor pension.
                                            if (!_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineBasisRenteKonzept) && !hv.HatHinterbliebenenrente())
                                            {
                                                yield return KonzeptBasisRente.AuswahlEintrag();
                                            }

                                            // The conventional Basis line ignores survivor
                                            // pension. For example, with nlv, a survivor pension
                                            // and a user without exclusions, it is the only Basis
                                            // line returned.
                                            if (!_aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineBasisRenteKonventionellAufgeschoben))
                                            {
                                                yield return KonventionelleBasisRente.AuswahlEintrag();
                                            }
                                        }
                                    }
                                }
                            }

                            #endregion
                        }
                        else
                        {
                            #region Liste der PrivateRente-Produktlinien aufbauen

                            // Exclusion flags for the private pension lines. Each is read from its
                            // own user setting and stays false when there is no user.
                            var istKeinPrivateRenteOptimumGarantMitPflegeoptionVorhanden = false;
                            var istKeinPrivateRenteKonventionellMitPflegeoptionVorhanden = false;
                            var istKeinPrivateRenteFondsgebundenVorhanden = false;
                            var istKeinPrivateRenteKonzeptRenteVorhanden = false;
                            var istKeinPrivateRenteKonventionellAufgeschobenVorhanden = false;
                            var istKeinPrivateRenteKonventionellVerteilteKostenVorhanden = false;
                            var istKeinPrivateRenteSofortbeginnendKonventionellVorhanden = false;

                            if (_aktuellerBenutzer != null)
                            {
                                istKeinPrivateRenteOptimumGarantMitPflegeoptionVorhanden = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinePrivatRenteOptimumGarantMitPflegeoption);
                                istKeinPrivateRenteKonventionellMitPflegeoptionVorhanden = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinePrivatRenteKonventionellMitPflegeoption);
                                istKeinPrivateRenteFondsgebundenVorhanden = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinePrivatRenteFondsgebunden);
                                istKeinPrivateRenteKonzeptRenteVorhanden = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinePrivatRenteKonzeptRente);
                                istKeinPrivateRenteKonventionellAufgeschobenVorhanden = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinePrivatRenteKonventionellAufgeschoben);
                                istKeinPrivateRenteKonventionellVerteilteKostenVorhanden = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinePrivatRenteKonventionellVerteilteKosten);
                                istKeinPrivateRenteSofortbeginnendKonventionellVorhanden = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinePrivatRenteSofortbeginnendKonventionell);
                            }

                            // A serial-offer call forces the exclusions on for every private line
                            // except the two DAX lines, which still follow their own settings.
                            // This happens after the user settings are read, so it overrides them.
                            // Example: nlv true, no care option, no survivor provision and no DAX
                            // setting leaves only DaxRentePrivatRente.
                            if (_aufrufAusSerienangebot)
                            {
                                istKeinPrivateRenteOptimumGarantMitPflegeoptionVorhanden = true;
                                tarifVorhandenInDenUserSettingsInVerbindungMitProzentKapitalWahlVorhanden = true;
                                istKeinPrivateRenteKonventionellMitPflegeoptionVorhanden = true;
                                istKeinPrivateRenteFondsgebundenVorhanden = true;
                                istKeinPrivateRenteKonzeptRenteVorhanden = true;
                                istKeinPrivateRenteKonventionellAufgeschobenVorhanden = true;
                                istKeinPrivateRenteSofortbeginnendKonventionellVorhanden = true;
                            }

                            // The null check comes after the flags are computed. Without a main
                            // insurance the private list ends empty.
                            if (hv == null)
                            {
                                yield break;
                            }

                            // In the care-option branch, all three care-option lines require nlv,
                            // and each is withheld by its own setting.
                            if (hv.HatPflegeoption())
                            {
                                #region mit Pflegeoption

                                if (nlv)
                                {
                                    if (!istDaxRenteMitPflegeoptionInDenUserSettingsVorhanden)
                                    {
                                        yield return DaxRenteMitPflegeoption.AuswahlEintrag();
                                    }

                                    if (!istKeinPrivateRenteOptimumGarantMitPflegeoptionVorhanden)
                                    {
                                        yield return InvestGarantMitPflegeoptionPrivatRente.AuswahlEintrag();
                                    }

                                    if (!istKeinPrivateRenteKonventionellMitPflegeoptionVorhanden)
                                    {
                                        yield return KonventionellMitPflegeoptionPrivat.AuswahlEintrag();
                                    }
                                }

                                // The plain InvestGarant line, without care option, is still
                                // offered in this branch when nbl is true and L_KeinOptimumGarant
                                // is absent. nlv plays no part in this check.
                                if (nbl && !tarifVorhandenInDenUserSettingsInVerbindungMitProzentKapitalWahlVorhanden)
                                {
                                    yield return InvestGarantPrivatRente.AuswahlEintrag();
                                }

                                #endregion
                            }
                            else
                            {
                                #region ohne Pflegeoption

                                

                                // Only a BT_Rente main insurance with a non-null survivor
                                // provision takes the first path. Other types, or a null
                                // provision, go to the full list in the else branch.
                                var sofortbeginnenderRente = hv as BT_Rente;
                                if (sofortbeginnenderRente != null && sofortbeginnenderRente.Hinterbliebenenversorgung != null)
                                {
                                    // With a survivor provision, the immediate-start conventional
                                    // line is the only candidate, and it needs nlv.
                                    if (nlv)
                                    {
                                        if (!istKeinPrivateRenteSofortbeginnendKonventionellVorhanden)
                                        {
                                            yield return SofortbeginnendKonventionellPrivatRente.AuswahlEintrag();
                                        }
                                    }
                                }
                                else
                                {
                                    // Worked example for this branch: with nlv true, no user and
                                    // no serial offer, six entries come out in this order: DAX,
                                    // InvestGarant, fund-linked, Konzept, conventional,
                                    // immediate-start conventional.
                                    if (!istDaxRenteInDenUserSettingsVorhanden)
                                    {
                                        if (nlv)
                                        {
                                            yield return DaxRentePrivatRente.AuswahlEintrag();
                                        }
                                    }

                                    // InvestGarant is the one line in this branch that does not
                                    // need nlv.
                                    if (!tarifVorhandenInDenUserSettingsInVerbindungMitProzentKapitalWahlVorhanden)
                                    {
                                        yield return InvestGarantPrivatRente.AuswahlEintrag();
                                    }

                                    if (nlv)
                                    {
                                        if (!istKeinPrivateRenteFondsgebundenVorhanden)
                                        {
                                            yield return FondsgebundenPrivatRente.AuswahlEintrag();
                                        }

                                        if (!istKeinPrivateRenteKonzeptRenteVorhanden)
                                        {
                                            yield return KonzeptRentePrivatRente.AuswahlEintrag();
                                        }

                                        // KonventionellPrivatRente is controlled by the
                                        // L_KeinePrivatRenteKonventionellAufgeschoben setting.
                                        if (!istKeinPrivateRenteKonventionellAufgeschobenVorhanden)
                                        {
                                            yield return KonventionellPrivatRente.AuswahlEintrag();
                                        }
                                        if (!istKeinPrivateRenteSofortbeginnendKonventionellVorhanden)
                                        {
                                            yield return SofortbeginnendKonventionellPrivatRente.AuswahlEintrag();
                                        }
                                    }
                                }

                                #endregion
                            }

                            #endregion
                        }
                    }
                }
            }
        }
        //------------------------------------------------------------------------------
        //
        //
        //------------------------------------------------------------------------------
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeKompass(BT_Produkt _produkt, BT_ST_Risikoprofil? _risiko, BT_Voreinstellung _voreinstellungsDaten, IBT_Benutzer _aktuellerBenutzer, BT_Person _vp)
        {
            // The main insurance is used below only to test for a care option.
            var lebenHV = _produkt.GetHauptVersicherung();
            // Liste runs with its defaults (not the calculator tab, not a serial offer) and is
            // materialised so it can be intersected several times.
            var liste = Liste(_produkt, _voreinstellungsDaten, _aktuellerBenutzer, _vp).ToList();
            // selektiert collects the lines that fit the risk profile. A line reaches the result
            // only if Liste also allows it.
            var selektiert = new List<BT_AuswahlEintrag<string>>();

            if (_produkt.IstPrivateRente())
            {
                // With no risk profile and a care option, the DAX, InvestGarant and conventional
                // lines with care option are selected. Without a care option, the fund-linked,
                // InvestGarant and conventional lines are selected.
                if (!_risiko.HasValue)
                {
                    if (lebenHV.HatPflegeoption())
                    {
                        selektiert.Add(DaxRenteMitPflegeoption.AuswahlEintrag());
                        selektiert.Add(InvestGarantMitPflegeoptionPrivatRente.AuswahlEintrag());
                        selektiert.Add(KonventionellMitPflegeoptionPrivat.AuswahlEintrag());
                    }
                    else
                    {
                        selektiert.Add(FondsgebundenPrivatRente.AuswahlEintrag());
                        selektiert.Add(InvestGarantPrivatRente.AuswahlEintrag());
                        selektiert.Add(KonventionellPrivatRente.AuswahlEintrag());
                    }

                    // Intersect keeps the order of liste rather than of selektiert and drops
                    // duplicates. It compares entries with the default equality of
                    // BT_AuswahlEintrag<string>.
                    return liste.Intersect(selektiert);
                }

                // Example: a private pension without care option, risk Chance, nlv false and no
                // user. Liste yields InvestGarant, which needs no nlv, but not the fund-linked
                // line, so only InvestGarant is returned.
                if (_risiko == BT_ST_Risikoprofil.Chance)
                {
                    if (lebenHV.HatPflegeoption())
                    {
                        selektiert.Add(InvestGarantMitPflegeoptionPrivatRente.AuswahlEintrag());
                    }
                    else
                    {
                        selektiert.Add(InvestGarantPrivatRente.AuswahlEintrag());
                        selektiert.Add(FondsgebundenPrivatRente.AuswahlEintrag());
                    }

                    return liste.Intersect(selektiert);
                }

                // Rendite without a care option selects DAX, InvestGarant, Konzept and
                // conventional, leaving out the fund-linked line.
                if (_risiko == BT_ST_Risikoprofil.Rendite)
                {
                    if (lebenHV.HatPflegeoption())
                    {
                        selektiert.Add(DaxRenteMitPflegeoption.AuswahlEintrag());
                        selektiert.Add(InvestGarantMitPflegeoptionPrivatRente.AuswahlEintrag());
                        selektiert.Add(KonventionellMitPflegeoptionPrivat.AuswahlEintrag());
                    }
                    else
                    {
                        selektiert.Add(DaxRentePrivatRente.AuswahlEintrag());
                        selektiert.Add(InvestGarantPrivatRente.AuswahlEintrag());
                        selektiert.Add(KonzeptRentePrivatRente.AuswahlEintrag());
                        selektiert.Add(KonventionellPrivatRente.AuswahlEintrag());
                    }


                    return liste.Intersect(selektiert);
                }

                // Sicher selects the conventional line, with or without care option depending on
                // the main insurance.
                if (_risiko == BT_ST_Risikoprofil.Sicher)
                {
                    if (lebenHV.HatPflegeoption())
                    {
                        selektiert.Add(KonventionellMitPflegeoptionPrivat.AuswahlEintrag());
                    }
                    else
                    {
                        selektiert.Add(KonventionellPrivatRente.AuswahlEintrag());
                    }


                    return liste.Intersect(selektiert);
                }

            }
            else
            {
                // For Zulagen products KonventionellRiester is the only line that can be selected.
                // It is picked only when the main insurance has no care option.
                if (_produkt.IstZulagenRente())
                {
                    if (!_risiko.HasValue)
                    {
                        if (!lebenHV.HatPflegeoption())
                        {
                            selektiert.Add(KonventionellRiester.AuswahlEintrag());
                        }

                        return liste.Intersect(selektiert);
                    }
                    if (_risiko == BT_ST_Risikoprofil.Chance)
                    {
                        if (lebenHV.HatPflegeoption()) { }
                        // selektiert stays empty for Chance, so Zulagen products get no entries
                        // under this profile.
                        return liste.Intersect(selektiert);
                    }
                    if (_risiko == BT_ST_Risikoprofil.Rendite)
                    {
                        if (!lebenHV.HatPflegeoption())
                        {
                            selektiert.Add(KonventionellRiester.AuswahlEintrag());
                        }

                        return liste.Intersect(selektiert);
                    }
                    if (_risiko == BT_ST_Risikoprofil.Sicher)
                    {
                        if (!lebenHV.HatPflegeoption())
                        {
                            selektiert.Add(KonventionellRiester.AuswahlEintrag());
                        }

                        return liste.Intersect(selektiert);
                    }

                }
                else if (_produkt.IstBasisRente())
                {
                    // Basis without a risk profile selects fund-linked, Konzept and conventional
                    // when there is no care option. DaxBasisRente is not among them.
                    if (!_risiko.HasValue)
                    {
                        if (lebenHV.HatPflegeoption())
                        {
                            selektiert.Add(InvestGarantMitPflegeOptionBasisRente.AuswahlEintrag());
                        }
                        else
                        {
                            selektiert.Add(FondsgebundeneBasisRente.AuswahlEintrag());
                            selektiert.Add(KonzeptBasisRente.AuswahlEintrag());
                            selektiert.Add(KonventionelleBasisRente.AuswahlEintrag());
                        }

                        return liste.Intersect(selektiert);
                    }

                    // Chance selects the fund-linked Basis line, or InvestGarant with care option
                    // when the main insurance has one.
                    if (_risiko == BT_ST_Risikoprofil.Chance)
                    {
                        if (lebenHV.HatPflegeoption())
                        {
                            selektiert.Add(InvestGarantMitPflegeOptionBasisRente.AuswahlEintrag());
                        }
                        else
                        {
                            selektiert.Add(FondsgebundeneBasisRente.AuswahlEintrag());
                        }

                        return liste.Intersect(selektiert);
                    }

                    // Rendite without a care option selects DAX, conventional and Konzept. Their
                    // order here does not matter, because Intersect follows liste.
                    if (_risiko == BT_ST_Risikoprofil.Rendite)
                    {
                        if (lebenHV.HatPflegeoption())
                        {
                            selektiert.Add(InvestGarantMitPflegeOptionBasisRente.AuswahlEintrag());
                        }
                        else
                        {
                            selektiert.Add(DaxBasisRente.AuswahlEintrag());
                            selektiert.Add(KonventionelleBasisRente.AuswahlEintrag());
                            selektiert.Add(KonzeptBasisRente.AuswahlEintrag());
                        }

                        return liste.Intersect(selektiert);
                    }

                    // Sicher with a care option selects nothing, so the result is empty.
                    if (_risiko == BT_ST_Risikoprofil.Sicher)
                    {
                        if (!lebenHV.HatPflegeoption())
                        {
                            selektiert.Add(KonventionelleBasisRente.AuswahlEintrag());
                        }

                        return liste.Intersect(selektiert);
                    }
                }
            }

            // Reached for products that are neither private, Zulagen nor Basis, or for a risk
            // value not handled above. selektiert is empty in that case, so the result is empty.
            return liste.Intersect(selektiert);
        }
        //------------------------------------------------------------------------------
        //wird bei Fondsberater benötigt, wenn im LK der Risikoklasse geändert wird
        //
        //------------------------------------------------------------------------------
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeAnhandRisikoklasse(BT_Produkt _lebenProdukt, BT_Voreinstellung _voreinstellungsDaten, IBT_Benutzer _aktuellerBenutzer, BT_Person _vp, BT_ST_Risikoklasse _risikoKlasse)
        {
            // Liste with its defaults supplies the allowed entries. A null product yields no
            // entries, so the intersection below is empty as well.
            var listeVonProdukt = Liste(_lebenProdukt, _voreinstellungsDaten, _aktuellerBenutzer, _vp).ToList();
            var selektiert = new List<BT_AuswahlEintrag<string>>();

            if (_lebenProdukt != null)
            {
                if (_lebenProdukt.IstPrivateRente())
                {
                    #region private Rente

                    // Each risk class lists the private variants with and without care option
                    // together. Liste yields mostly one variant, depending on the main insurance,
                    // so the intersection keeps the matching one.
                    if (_risikoKlasse == BT_ST_Risikoklasse.A_RisikenEkel)
                    {
                        selektiert.Add(KonventionellPrivatRente.AuswahlEintrag());
                        selektiert.Add(KonventionellMitPflegeoptionPrivat.AuswahlEintrag());
                    }
                    else if (_risikoKlasse == BT_ST_Risikoklasse.B_RisikenMolmig)
                    {
                        // Class B adds the Konzept line to the conventional lines of class A.
                        selektiert.Add(KonventionellPrivatRente.AuswahlEintrag());
                        selektiert.Add(KonventionellMitPflegeoptionPrivat.AuswahlEintrag());
                        selektiert.Add(KonzeptRentePrivatRente.AuswahlEintrag());
                    }
                    else if (_risikoKlasse == BT_ST_Risikoklasse.C_RisikenMaessig)
                    {
                        selektiert.Add(DaxRentePrivatRente.AuswahlEintrag());
                        selektiert.Add(DaxRenteMitPflegeoption.AuswahlEintrag());
                    }
                    else if (_risikoKlasse == BT_ST_Risikoklasse.D_RisikenGrossVorsichtig)
                    {
                        // Example: class D, care option on the main insurance, nlv and nbl true,
                        // no exclusions. Liste yields both InvestGarant variants, so both remain
                        // after the intersection.
                        selektiert.Add(InvestGarantPrivatRente.AuswahlEintrag());
                        selektiert.Add(InvestGarantMitPflegeoptionPrivatRente.AuswahlEintrag());
                    }
                    else if (_risikoKlasse == BT_ST_Risikoklasse.E_RisikenAggressiv)
                    {
                        selektiert.Add(FondsgebundenPrivatRente.AuswahlEintrag());
                    }
                    #endregion
                }
                else if (_lebenProdukt.IstBasisRente())
                {
                    #region BasisRente

                    // The Basis classes map one to one onto lines, except B, which combines
                    // conventional and Konzept.
                    if (_risikoKlasse == BT_ST_Risikoklasse.A_RisikenEkel)
                    {
                        selektiert.Add(KonventionelleBasisRente.AuswahlEintrag());
                    }
                    else if (_risikoKlasse == BT_ST_Risikoklasse.B_RisikenMolmig)
                    {
                        selektiert.Add(KonventionelleBasisRente.AuswahlEintrag());
                        selektiert.Add(KonzeptBasisRente.AuswahlEintrag());
                    }
                    else if (_risikoKlasse == BT_ST_Risikoklasse.C_RisikenMaessig)
                    {
                        selektiert.Add(DaxBasisRente.AuswahlEintrag());
                    }
                    else if (_risikoKlasse == BT_ST_Risikoklasse.D_RisikenGrossVorsichtig)
                    {
                        selektiert.Add(InvestGarantMitPflegeOptionBasisRente.AuswahlEintrag());
                    }
                    else if (_risikoKlasse == BT_ST_Risikoklasse.E_RisikenAggressiv)
                    {
                        selektiert.Add(FondsgebundeneBasisRente.AuswahlEintrag());
                    }

                    #endregion
                }
            }
            // A risk class outside A to E, or a product that is neither private nor Basis, leaves
            // selektiert empty, so the result is empty.
            return listeVonProdukt.Intersect(selektiert);
        }
        //------------------------------------------------------------------------------
        //die Standardauswahl wird aufgrund des Risikoprofils getroffen, gibt Schluessel für bestimmte Linie zurück
        //
        //------------------------------------------------------------------------------
        public static string StandardauswahlAbhaengigVonRisikoprofil(BT_Produkt _lebenProdukt, BT_ST_Risikoprofil? _risiko)
        {
            // Returns a line key rather than a selection entry. User settings and nlv are not
            // consulted.
            if (_lebenProdukt == null)
            {
                return null;
            }
            // The product type is read from the main insurance here, not from the product as in
            // the list methods.
            var lebenHV = _lebenProdukt.GetHauptVersicherung();
            if (lebenHV == null)
            {
                return null;
            }

            if (lebenHV.IstPrivateRente())
            {
                // A null risk profile matches none of these tests and falls through to null.
                if (_risiko == BT_ST_Risikoprofil.Sicher) { return KonventionellPrivatRente.Schluessel; }
                if (_risiko == BT_ST_Risikoprofil.Rendite) { return InvestGarantPrivatRente.Schluessel; }
                if (_risiko == BT_ST_Risikoprofil.Chance) { return FondsgebundenPrivatRente.Schluessel; }
            }
            else
            {
                // Zulagen returns the Riester key for any risk profile, including null.
                if (lebenHV.IstZulagenRente()) { return KonventionellRiester.Schluessel; }
                if (lebenHV.IstBasisRente())
                {
                    if (_risiko == BT_ST_Risikoprofil.Sicher) { return KonventionelleBasisRente.Schluessel; }
                    // Rendite maps to DaxBasisRente for Basis, whereas private pensions map it to
                    // InvestGarantPrivatRente.
                    if (_risiko == BT_ST_Risikoprofil.Rendite) { return DaxBasisRente.Schluessel; }
                    if (_risiko == BT_ST_Risikoprofil.Chance) { return FondsgebundeneBasisRente.Schluessel; }
                }
            }

            // Reached when no type or risk case above matches.
            return null;
        }
    }
}
