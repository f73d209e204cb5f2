/*
 * Builds the input-field groups for manual risk surcharges on a life product and writes several
 * settings onto the product's main insurance. FuegeGruppeManuellerRisikozuschlagHinzu checks
 * whether health questions are needed and whether the preset or a user right allows manual
 * surcharges. It then calls GetGruppeManuellerRisikozuschlag, which builds a top-level group and
 * fills it per insured person through FuegeManuellerRisikozuschlagEfisHinzu, followed by the
 * pre-inquiry field. Wherever a surcharge does not apply, LoescheManuellerRisikozuschlag removes
 * the stored values, so the data matches the fields shown. The setters for annuity type, product
 * line, value protection, start date and special tariff each change the main insurance or its
 * portfolios in place.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Oberfläching für die LebenService.
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Risikozuschlag

        /// <summary>
        /// Adds the surcharge fields for one person to the given group: first for the main
        /// insurance, then for the BU, accident BU and Schnellhilfe additional coverages. Every
        /// field is bound to a (product, person) tuple and reads and writes through
        /// GetWertManuellerRisikozuschlagObj and SetWertManuellerRisikozuschlagObj, so each value
        /// is kept per product and person.
        /// </summary>
        private void FuegeManuellerRisikozuschlagEfisHinzu(BT_Person _person, BT_ErfassungsfeldInfo _gruppe, BT_Produkt _produkt)
        {
            // Todesfallprodukt

            BT_Elementarprodukt prod =
                _produkt.GetHauptVersicherung();

            if (prod != null)
            {
                var efiHV = BT_LebenEfiFactory.ManuellerRisikozuschlagHVEfi;

                // For BU, care annuity or NES main products the surcharge is entered as a
                // percentage; for other products the unit given by the factory is kept.
                if (prod.IstBerufsunfaehigkeit() || prod.IstPflegeRente() || prod.IstNES())
                {
                    efiHV.Einheit = "%";
                }

                // A basis pension needs a surcharge only when it has a survivors' annuity. Any
                // other product needs one whenever health questions are required for it.
                bool risikozuschlagNoetig = false;

                if (prod.IstBasisRente())
                {
                    if (prod.HatHinterbliebenenrente())
                    {
                        risikozuschlagNoetig = true;
                    }
                }
                else if (GesundheitsfragenNoetig(prod))
                {
                    risikozuschlagNoetig = true;
                }

                if (risikozuschlagNoetig)
                {
                    efiHV.AddTo
                        (_gruppe,
                         new Tuple<BT_Elementarprodukt, BT_Person>(prod, _person),
                         GetWertManuellerRisikozuschlagObj,
                         efiHV.StandardWert,
                         SetWertManuellerRisikozuschlagObj);
                }
                else
                {
                    // When no surcharge field is shown, the stored surcharge for this product and
                    // person is removed, so an earlier entry does not stay in the data.
                    LoescheManuellerRisikozuschlag(prod, _person);
                }
            }

            // Zusatzversicherungen

            if (_produkt.HatZvs())
            {
                // Premium waiver takes precedence. Only when there is none are the BU annuity (R,
                // Ra or Rd) and the RR annuity each offered, so this branch can add up to two
                // fields.
                if (_produkt.HatBoderR())
                {
                    var efiBU = BT_LebenEfiFactory.ManuellerRisikozuschlagBUEfi;

                    var beitragsbefreiung = _produkt.GetBeitragsbefreiung(_person);

                    if (beitragsbefreiung != null)
                    {
                        efiBU.AddTo
                            (_gruppe,
                             new Tuple<BT_Elementarprodukt, BT_Person>(beitragsbefreiung, _person),
                             GetWertManuellerRisikozuschlagObj,
                             efiBU.StandardWert,
                             SetWertManuellerRisikozuschlagObj);
                    }
                    else
                    {
                        // Both lookups below are independent. With an Rd annuity and an RR annuity
                        // present, two BU fields are added, one bound to each product.
                        var buzRente = _produkt.GetBuzRenteROderRaOderRd(_person);

                        if (buzRente != null)
                        {
                            efiBU.AddTo
                                (_gruppe,
                                 new Tuple<BT_Elementarprodukt, BT_Person>(buzRente, _person),
                                 GetWertManuellerRisikozuschlagObj,
                                 efiBU.StandardWert,
                                 SetWertManuellerRisikozuschlagObj);
                        }

                        var buzRenteRR = _produkt.GetBuzRenteRR(_person);

                        if (buzRenteRR != null)
                        {
                            efiBU.AddTo
                                (_gruppe,
                                 new Tuple<BT_Elementarprodukt, BT_Person>(buzRenteRR, _person),
                                 GetWertManuellerRisikozuschlagObj,
                                 efiBU.StandardWert,
                                 SetWertManuellerRisikozuschlagObj);
                        }
                    }
                }


                // The accident BU coverages follow the same pattern: the accident premium waiver
                // comes first, and the accident annuity is used only when no waiver exists. At
                // most one field is added here.
                if (_produkt.HatUnfallBUZvsUR(_person))
                {
                    var efiUBU = BT_LebenEfiFactory.ManuellerRisikozuschlagUBUEfi;

                    var unfallbeitragsbefreiung = _produkt.GetUnfallbeitragsbefreiungUB(_person);

                    if (unfallbeitragsbefreiung != null)
                    {
                        efiUBU.AddTo
                            (_gruppe,
                             new Tuple<BT_Elementarprodukt, BT_Person>(unfallbeitragsbefreiung, _person),
                             GetWertManuellerRisikozuschlagObj,
                             efiUBU.StandardWert,
                             SetWertManuellerRisikozuschlagObj);
                    }
                    else
                    {
                        var unfallrente = _produkt.GetUnfallrenteUR(_person);

                        if (unfallrente != null)
                        {
                            efiUBU.AddTo
                                (_gruppe,
                                 new Tuple<BT_Elementarprodukt, BT_Person>(unfallrente, _person),
                                 GetWertManuellerRisikozuschlagObj,
                                 efiUBU.StandardWert,
                                 SetWertManuellerRisikozuschlagObj);
                        }
                    }
                }


                // Exactly one Schnellhilfe field is added. It is bound to the first product found
                // in the order SHB, then SHR, otherwise the plain SH product.
                if (_produkt.HatZvsSchnellHilfe(_person))
                {
                    if (_produkt.GetSchnellHilfeRenteSHB(_person) != null)
                    {
                        // GetSchnellHilfeRenteSHB is called a second time here to obtain the
                        // product for the binding tuple.
                        BT_LebenEfiFactory.ManuellerRisikozuschlagSHEfi.AddTo(
                            _gruppe,
                            new Tuple<BT_Elementarprodukt, BT_Person>(_produkt.GetSchnellHilfeRenteSHB(_person), _person),
                            GetWertManuellerRisikozuschlagObj,
                            BT_LebenEfiFactory.ManuellerRisikozuschlagSHEfi.StandardWert,
                            SetWertManuellerRisikozuschlagObj);
                    }
                    else if (_produkt.GetSchnellHilfeRenteSHR(_person) != null)
                    {
                        BT_LebenEfiFactory.ManuellerRisikozuschlagSHEfi.AddTo(
                            _gruppe,
                            new Tuple<BT_Elementarprodukt, BT_Person>(_produkt.GetSchnellHilfeRenteSHR(_person), _person),
                            GetWertManuellerRisikozuschlagObj,
                            BT_LebenEfiFactory.ManuellerRisikozuschlagSHEfi.StandardWert,
                            SetWertManuellerRisikozuschlagObj);
                    }
                    else
                    {
                        BT_LebenEfiFactory.ManuellerRisikozuschlagSHEfi.AddTo(
                            _gruppe,
                            new Tuple<BT_Elementarprodukt, BT_Person>(_produkt.GetSchnellHilfeSH(_person), _person),
                            GetWertManuellerRisikozuschlagObj,
                            BT_LebenEfiFactory.ManuellerRisikozuschlagSHEfi.StandardWert,
                            SetWertManuellerRisikozuschlagObj);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the pre-inquiry surcharge header and its field for the main insurance. Nothing is
        /// added when the product has no main insurance.
        /// </summary>
        private void FuegeManuellerRisikozuschlagVorabanfrageEfiHinzu
            (BT_Person _person, BT_ErfassungsfeldInfo _gruppe, BT_Produkt _produkt)
        {
            var produkt = _produkt.GetHauptVersicherung();

            if (produkt != null)
            {
                var efi = BT_LebenEfiFactory.GruppeManuellerRisikozuschlagVorabanfrageEfi;

                // The header is added to the group before the field, so it comes first within the
                // same group.
                _gruppe.Add(efi);

                BT_LebenEfiFactory.ManuellerRisikozuschlagVorabanfrage.AddTo(_gruppe,
                    new Tuple<BT_Elementarprodukt, BT_Person>(produkt, _person),
                    GetWertManuellerRisikozuschlagObj,
                    BT_LebenEfiFactory.ManuellerRisikozuschlagVorabanfrage.StandardWert,
                    SetWertManuellerRisikozuschlagObj);
            }
        }

        /// <summary>
        /// Returns the top-level surcharge group, or null when no surcharge applies for this
        /// product and person. In the null cases the stored surcharges are deleted first.
        /// </summary>
        public BT_ErfassungsfeldInfo GetGruppeManuellerRisikozuschlag
            (BT_Produkt _lebenProdukt, BT_Person _person, bool _pruefen)
        {
            BT_Elementarprodukt hauptProdukt = _lebenProdukt.GetHauptVersicherung();

            // This check uses the person-specific overload, while
            // FuegeGruppeManuellerRisikozuschlagHinzu checks with the product alone. A product can
            // therefore pass the outer check and still be rejected here.
            if (!GesundheitsfragenNoetig(_lebenProdukt, _person))
            {
                LoescheManuellerRisikozuschlag(_lebenProdukt, _person);

                // Kein Risikozuschlag benötigt
                return null;
            }

            // BieneMaja products get no manual surcharge in two cases. The first is a conventional
            // single premium. The second is an NFR product with neither BUZ nor death benefit.
            if (hauptProdukt.IstBieneMaja())
            {
                var istKonventionell = hauptProdukt.IstKonventionellEinmalbeitrag();

                if (istKonventionell ||
                    (hauptProdukt.IstNFR() && !_lebenProdukt.hatBuz() && !hauptProdukt.HatTodesfallleistung()))
                {
                    LoescheManuellerRisikozuschlag(_lebenProdukt, _person);

                    return null;
                }
            }

            // The top group is created in either branch below. It carries the
            // ImmerRechnenBeiWeiter flag.
            BT_ErfassungsfeldInfo erfassungsfeldInfo =
                BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeManuellerRisikozuschlag",
                                                      "Erfassung manueller Risikozuschläge");

            erfassungsfeldInfo.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);

            // When pre-inquiry data exists on the application, the group holds only a hint field
            // carrying a Hinweis message. In that case no person fields and no pre-inquiry field
            // are added, so nothing can be entered manually.
            if (BT_LebenBasis.VoranfrageVorhanden(Antrag))
            {
                BT_ErfassungsfeldInfo hinweis =
                    new BT_ErfassungsfeldInfo("HinweisRisikozuschlaegeVoranfrage", "");
                hinweis.AddTo(erfassungsfeldInfo);

                IBT_Meldung meldung =
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                                                                            BT_ST_Meldung.RisikoZuschlag_Voranfrage,
                                                                            "Aufgrund vorhandener Daten aus der Risikovoranfrage können manuell keine Risikozuschläge erfasst werden");

                BT_DMSchnittstelleErweiterungen.AddMeldung(hinweis, meldung);
            }
            else
            {
                // Both persons are resolved from PartnerListe through the main insurance, not from
                // _person.
                BT_Person hauptPerson =
                    hauptProdukt.GetVersichertePerson(PartnerListe);

                BT_Person nebenPerson =
                    hauptProdukt.GetMitVersichertePerson(PartnerListe);

                // With both an insured and a co-insured person, each gets its own sub-group with
                // fields bound to that person. For example, with main person A and co-insured B,
                // two sub-groups are built: one with fields for A and one with fields for B.
                // Otherwise the fields go directly into the top group for _person.
                if (hauptPerson != null && nebenPerson != null)
                {
                    BT_ErfassungsfeldInfo haupt =
                        BT_LebenEfiFactory.GetGruppeVersichertePersonEFI(hauptPerson, nebenPerson);

                    // The sub-group is filled before it is added to the top group.
                    FuegeManuellerRisikozuschlagEfisHinzu
                        (hauptPerson,
                         haupt,
                         _lebenProdukt);

                    erfassungsfeldInfo.Add(haupt);


                    BT_ErfassungsfeldInfo neben =
                        BT_LebenEfiFactory.GruppeMitversichertePersonEFI;

                    FuegeManuellerRisikozuschlagEfisHinzu
                        (nebenPerson,
                         neben,
                         _lebenProdukt);

                    erfassungsfeldInfo.Add(neben);
                }
                else
                {
                    FuegeManuellerRisikozuschlagEfisHinzu
                        (_person,
                         erfassungsfeldInfo,
                         _lebenProdukt);
                }

                // The pre-inquiry field is added in both cases, after the person fields, and is
                // always bound to _person.
                FuegeManuellerRisikozuschlagVorabanfrageEfiHinzu
                    (_person,
                     erfassungsfeldInfo,
                     _lebenProdukt);
            }

            return erfassungsfeldInfo;
        }

        /// <summary>
        /// Hinzufügen Gruppe RisikozuschlagHinzu
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        /// <param name="_gruppe"></param>
        /// <param name="_pruefen"></param>
        public void FuegeGruppeManuellerRisikozuschlagHinzu
            (BT_Produkt _lebenProdukt, BT_Person _person, BT_ErfassungsfeldInfo _gruppe, bool _pruefen)
        {
            if (!GesundheitsfragenNoetig(_lebenProdukt))
            {
                LoescheManuellerRisikozuschlag(_lebenProdukt, _person);

                // Kein Risikozuschlag benötigt
                return;
            }

            // The comparison with true is needed because ManuellerRisikozuschlag is compared as a
            // nullable flag; a null preset counts as not enabled.
            if (Voreinstellungsdaten.ManuellerRisikozuschlag == true ||
                BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.L_RisikozuschlagJaVorbelegen, AktuellerBenutzer))
            {
                // GetGruppeManuellerRisikozuschlag repeats the health-question check with the
                // person and can still return null.
                _gruppe.Add
                    (GetGruppeManuellerRisikozuschlag
                         (_lebenProdukt, _person, _pruefen));
            }
            else
            {
                LoescheManuellerRisikozuschlag(_lebenProdukt, _person);
            }
        }

        #endregion

        #region Rentenart

        /// <summary>
        /// Removes the Rentenwahlvergünstigung attribute from the main insurance and adds it back
        /// only if the given text contains the attribute's name. This is a substring test: a
        /// combined value such as "Rentenwahlvergünstigung,X" also sets it.
        /// </summary>
        public void SetRentenArt(String _rentenArt)
        {
            BT_Elementarprodukt elErstesTarifModul = LebenElementarProduktHV;

            elErstesTarifModul.Produktattribut.Remove
                (BT_ST_Produktattribut.Rentenwahlvergünstigung);

            // Bene Maja

            if (_rentenArt.Contains(BT_ST_Produktattribut.Rentenwahlvergünstigung.ToString()))
            {
                elErstesTarifModul.Produktattribut.Add
                    (BT_ST_Produktattribut.Rentenwahlvergünstigung);
            }
        }

        #endregion

        #region HinterbliebenenSchutz

        /// <summary>
        /// Does nothing here; derived classes can override it.
        /// </summary>
        public virtual void SetzeHinterbliebenenSchutz(String _hinterbliebenenSchutz)
        {
        }

        #endregion

        #region Produktlinie

        /// <summary>
        /// Produktlinie setzen
        /// </summary>
        /// <param name="_produktlinie">Die neue Produktlinie</param>
        /// <param name="_istAktualisiert">Bei Nachaktualisierung auf false</param>
        public void SetProduktlinie
            (String _produktlinie, BT_Produkt _lebenProdukt, bool _istAktualisiert = true, String _modulname = null)
        {
            BT_Elementarprodukt bi = _lebenProdukt.GetHauptVersicherung();
            if (bi == null)
            {
                return;
            }

            // For this module the tariff level is cleared before FuelleBipro fills the product.
            // Afterwards two attributes, the surplus usage and two portfolios are ensured.
            if (_modulname == Modul.Bene_aNvGWledigesBU.ToString())
            {
                bi.Tarifstufe = null;

                BT_ProduktlinieInfo.FuelleBipro(_produktlinie, _lebenProdukt, _istAktualisiert);

                // The Contains checks add each attribute only once, so repeated calls do not
                // create duplicates.
                if (bi.Produktattribut.Contains(BT_ST_Produktattribut.EinmalbeitragGarantie) == false)
                {
                    bi.Produktattribut.Add(BT_ST_Produktattribut.EinmalbeitragGarantie);
                }
                if (bi.Produktattribut.Contains(BT_ST_Produktattribut.BasisRenteEinmalbeitragBeguenstigung) == false)
                {
                    bi.Produktattribut.Add(BT_ST_Produktattribut.BasisRenteEinmalbeitragBeguenstigung);
                }

                bi.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Investmentanlage_12;
                bi.UeberschussverwendungNachLeistung = BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15;

                // A Zusatzfonds portfolio is created only when none exists, with a single
                // guarantee fund share at 100 percent. An existing one is left unchanged.
                if (!(bi.FondsPortfolio.Any(_fond => _fond.Portfolioart == BT_ST_Portfolioart.Zusatzfonds)))
                {
                    bi.FondsPortfolio.Add(new BT_FondsPortfolio()
                    {

                        Portfolioart = BT_ST_Portfolioart.Zusatzfonds,

                        FondsAnteil = new BT_List<BT_FondsAnteil>()
                        {
                            new BT_FondsAnteil()
                            {
                                Fondsnummer = 309, Garantiefonds = true, ISIN = "FR0010949172", Prozentsatz = 100
                            }
                        }
                    });
                }

                // An Investmentanlage portfolio is likewise created only when missing, with
                // high-water-mark protection 0 and LifeCycle management. An existing portfolio
                // keeps its own values.
                if (!(bi.FondsPortfolio.Any(_fond => _fond.Portfolioart == BT_ST_Portfolioart.Investmentanlage)))
                {
                    bi.FondsPortfolio.Add(new BT_FondsPortfolio()
                    {
                        Portfolioart = BT_ST_Portfolioart.Investmentanlage,
                        Depotnummer = 951,
                        Hoechststandsicherung = 0m,
                        Portfoliomanagement = BT_EnumPortfoliomanagementErweitert.LifeCycle
                    });
                }
            }
            else if (bi.IstPrivateRente() || bi.IstZulagenRente() || bi.IstBasisRente() || bi.IstBieneMaja())
            {
                BT_ProduktlinieInfo.FuelleBipro(_produktlinie, _lebenProdukt, _istAktualisiert);

                // The DAX adjustment runs only on a regular update and only when an investment
                // portfolio exists. It clears the portfolio type and then calls
                // SetInvestmentanlage with null.
                if (_istAktualisiert && bi.IstDaxRente())
                {
                    var portfolioinvestmentanlage = bi.GetInvestmentanlagePortfolio();

                    if (portfolioinvestmentanlage != null)
                    {
                        // Portfolioart muss bei einer DAX-Produktlinie nicht gesetzt sein.
                        // Mögliche Werte sind: Investmentanlage und Garantieportfolio
                        // Da es nicht spitz abgegrenzt war wie man es unterscheidet, haben wir es auf null gestellt
                        portfolioinvestmentanlage.Portfolioart = null;

                        // Bestandsaktion DAX-VS
                        SetInvestmentanlage(null, bi);
                    }
                }
            }
        }

        #endregion

        #region Wertsicherung

        /// <summary>
        /// Wertsicherung setzen
        /// </summary>
        /// <param name="_wertsicherung"></param>
        /// <param name="_elementarProdukt"></param>
        public void SetWertsicherung(int? _wertsicherung, BT_Elementarprodukt _elementarProdukt)
        {
            // A null product is ignored.
            if (_elementarProdukt == null)
            {
                return;
            }

            BT_FondsPortfolio portfolioInvestmentanlage =
                _elementarProdukt.GetInvestmentanlagePortfolio();

            // Without an investment portfolio nothing is stored. Otherwise a null value clears the
            // protection, and a number is stored as a decimal, for example 80 becomes 80m.
            if (portfolioInvestmentanlage != null)
            {
                portfolioInvestmentanlage.Hoechststandsicherung =
                    (_wertsicherung == null)
                        ? (decimal?) null
                        : _wertsicherung ?? 0;
            }
        }

        #endregion

        #region Versicherungsbeginn

        /// <summary>
        /// Normalizes the start date and writes it to the main insurance, the product and
        /// VerkaufsProdukt. Dates derived from it are then recalculated. Nothing happens when the
        /// product or its main insurance is null.
        /// </summary>
        public void SetVersicherungsbeginn(DateTime? _beginn, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            if (hauptVersicherung == null)
            {
                return;
            }

            if (_beginn != null)
            {
                // The start is moved to the first of the month. Building a new date this way also
                // resets the time to midnight, which the next step then changes to 12:00.
                if (_beginn.Value.Day != 1)
                {
                    _beginn = new DateTime(_beginn.Value.Year, _beginn.Value.Month, 1);
                }
            }

            // Uhrzeit setzen
            if (_beginn != null)
            {
                // Only the hour is checked. For example, 17 March 09:30 becomes 1 March 00:00 and
                // then 1 March 12:00. A value already on the 1st at hour 12 keeps its minutes and
                // seconds.
                if (_beginn.Value.Hour != 12)
                {
                    _beginn = new DateTime(_beginn.Value.Year, _beginn.Value.Month, _beginn.Value.Day, 12, 00, 00);
                }
            }

            // The same value is written to all three objects so their start dates agree. A null
            // start is written as null.
            hauptVersicherung.Beginn_DateTime = _beginn;
            _lebenProdukt.Beginn_DateTime = _beginn;

            VerkaufsProdukt.Beginn_DateTime = _beginn;

            // These run only with an end age and in this order: duration from end age, then expiry
            // from duration, then premium payment duration from the main insurance's duration.
            // Each step uses the result of the one before.
            if (hauptVersicherung.Endalter != null)
            {
                DauerAusEndalterSetzen(_lebenProdukt);
                BT_LebenBasis.AblaufAusDauerSetzen(_lebenProdukt, PartnerListe);
                BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer
                    (_lebenProdukt, hauptVersicherung.DauerInJahren());
            }

            // The additional coverages are updated from their end ages whether or not the main
            // insurance has one.
            AktualisiereDauerAnhandEndalterZVS(_lebenProdukt);

            // A health insurance in TAA gets the same normalized start.
            if (TAA.HatKrankenVersicherung())
            {
                TAA.GetKrankenProdukt().SetBeginn(_beginn);
            }

            // The accident coverage start is corrected last, after all other dates have been set.
            BT_Leben.KorrigiereZVSUnfallBeginn(TAA, _lebenProdukt);
        }

        #endregion

        #region SpezialTarif

        /// <summary>
        /// Removes every Entgeltumwandlung and Riester attribute from the main insurance, then adds
        /// at most one of them again. The loops repeat until Contains is false, so duplicates are
        /// cleared too.
        /// </summary>
        private static void SetSpezialTarif(BT_Produkt _lebenProdukt, String _spezialTarif)
        {
            BT_Elementarprodukt elErstesTarifModul = _lebenProdukt.GetHauptVersicherung();
            if (elErstesTarifModul != null)
            {
                while (elErstesTarifModul.WeiteresProduktAttribut.Contains
                           (BT_ST_WeiteresProduktAttribut.Entgeltumwandlung))
                {
                    elErstesTarifModul.WeiteresProduktAttribut.Remove
                        (BT_ST_WeiteresProduktAttribut.Entgeltumwandlung);
                }

                while (elErstesTarifModul.WeiteresProduktAttribut.Contains
                           (BT_ST_WeiteresProduktAttribut.Riester))
                {
                    elErstesTarifModul.WeiteresProduktAttribut.Remove
                        (BT_ST_WeiteresProduktAttribut.Riester);
                }

                // Ist Vorbelegung gesetzt?

                if (!String.IsNullOrEmpty(_spezialTarif))
                {
                    if (_spezialTarif == BT_ST_WeiteresProduktAttribut.Entgeltumwandlung.ToString())
                    {
                        elErstesTarifModul.WeiteresProduktAttribut.Add(BT_ST_WeiteresProduktAttribut.Entgeltumwandlung);
                        // After adding Entgeltumwandlung the method returns, so at most one of the
                        // two attributes is ever set.
                        return;
                    }
                    if (_spezialTarif == BT_ST_WeiteresProduktAttribut.Riester.ToString())
                    {
                        elErstesTarifModul.WeiteresProduktAttribut.Add(BT_ST_WeiteresProduktAttribut.Riester);
                    }
                }
            }
        }

        #endregion
    }
}
