/*
 * Builds the German text fragments for print templates of life, pension and disability products,
 * as further members of the BT_LebenDruck partial class. Most methods take a product, fetch its
 * main insurance through GetHauptVersicherung and pick a fixed sentence or name part from flags on
 * that main insurance, on the product and sometimes on its additional insurances. The product-name
 * builders start with the same prefix and append words in a fixed order, and two of them also
 * check the user's rights through IstRechtVorhanden. None of these methods writes fields, so they
 * can be called in any order.
 */
using System;
using System.Linq;
using System.Text;


using SYRIVO.Net.BL.Benutzerverwaltung.API;

using SYRIVO.Net.BL.LebenBasis;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using Produkt = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region "Produktübergreifende Funktionen"

        /// <summary>
        /// Returns a sentence about assumed accumulation and total interest rates. When no case
        /// matches it returns a single blank, not an empty string. _SeiteVerlaufswerte only matters
        /// in the last branch, for conventional products with Zuzahlungen.
        /// </summary>
        public string LiefereTextVariableBT003_Z26(BT_Produkt _prod, bool _SeiteVerlaufswerte = false)
        {
            string _txt = " ";

            BT_Elementarprodukt _el = _prod.GetHauptVersicherung();
            // zvst becomes true if any additional insurance accumulates its surplus
            // (Ansammlung_00). It is only read in the BAV part of the stock-product branch below.
            bool zvst = false;
            var zBonus = _prod.GetZusatzVersicherungen();

            foreach (BT_Elementarprodukt _zEl in zBonus)
            {
                if (_zEl.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                {
                    zvst = true;
                }
            }

            var kBonus = (_el.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107);
            // Every text needs a main insurance that is both conventional and a Vorteils pension.
            // Any other main insurance keeps the blank default.
            if (_el.IstKonventionelleRente() && _el.IstVorteilsRente())
            {
                // The first five branches all require tariff ending 1 and single payment. They
                // differ only by kBonus and by the number of additional insurances (0, 1, more
                // than 1), which is re-read from the product for each test. Example: no
                // Kapitalbonus and two additional insurances gives the plural 'eingeschlossenen
                // Zusatzversicherungen' sentence. Without a match, the stock-product branch gives
                // the plain equal-rates sentence. It covers BAV products with interest-bearing
                // accumulation on the main or any additional insurance, or with a single-payment
                // Invest bonus plus additional insurances. It also covers non-BAV regular-premium
                // products without Zuzahlungen.
                if (TarifEndung(_el, 2) == 1 && _el.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6
                    && kBonus && _prod.GetZusatzVersicherungen().Count == 0)
                    _txt = " Die angenommenen Gesamtverzinsungen für den Kapitalbonus liegen dabei jeweils um 1 % über den angegebenen Gesamtzinssätzen. ";
                else if (TarifEndung(_el, 2) == 1 && _el.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6
                      && !kBonus && _prod.GetZusatzVersicherungen().Count == 1)
                    _txt = " Die angenommenen Ansammlungszinssätze sowie die angenommenen Gesamtverzinsungen für die eingeschlossene Zusatzversicherung liegen dabei jeweils um 1 % über den angegebenen Gesamtzinssätzen. ";
                else if (TarifEndung(_el, 2) == 1 && _el.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6
                      && kBonus && _prod.GetZusatzVersicherungen().Count == 1)
                    _txt = " Die angenommenen Ansammlungszinssätze sowie die angenommenen Gesamtverzinsungen für den Rentenbonus und für die eingeschlossene Zusatzversicherung liegen dabei jeweils um 1 % über den angegebenen Gesamtzinssätzen. ";
                else if (TarifEndung(_el, 2) == 1 && _el.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6
                      && !kBonus && _prod.GetZusatzVersicherungen().Count > 1)
                    _txt = " Die angenommenen Ansammlungszinssätze sowie die angenommenen Gesamtverzinsungen für die eingeschlossenen Zusatzversicherungen liegen dabei jeweils um 1 % über den angegebenen Gesamtzinssätzen. ";
                else if (TarifEndung(_el, 2) == 1 && _el.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6
                    && kBonus && _prod.GetZusatzVersicherungen().Count > 1)
                    _txt = " Die angenommenen Ansammlungszinssätze sowie die angenommenen Gesamtverzinsungen für den Kapitalbonus und für die eingeschlossenen Zusatzversicherungen liegen dabei jeweils um 1 % über den angegebenen Gesamtzinssätzen. ";

                //Die folgenden Verarbeitungen sind nur noch für Bestandsprodukte erforderlich, neue Produkte müssen all diese Möglichkeiten abdecken
                //und deshalb bereits in der vorherigen Abfrage berücksichtigt werden.
                else if ((_prod.IstBav() && (_el.HatVerzinslicheAnsammlung() || zvst ||
                    (_el.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6 && _el.HatInvestBonus() && _prod.GetZusatzVersicherungen().Count > 0))) ||
                    (!_prod.IstBav() && _el.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6 && !_prod.HatZuzahlungen()))
                    _txt = " Die angenommenen Ansammlungszinssätze entsprechen dabei den angegebenen Gesamtzinssätzen. ";
                else if (!_prod.IstBav() && _el.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6 && _prod.HatZuzahlungen() && _el.IstKonventionell())
                {
                    // This branch handles a non-BAV, regular-premium, conventional product with
                    // Zuzahlungen. The Verlaufswerte page gets only the base sentence. Other pages
                    // also state that Zuzahlungen accumulate at 1 % above their own total rates.
                    if (_SeiteVerlaufswerte)
                    {
                        _txt = " Die angenommenen Ansammlungszinssätze entsprechen dabei den angegebenen Gesamtzinssätzen. ";
                    }
                    else
                    {
                        _txt = " Die angenommenen Ansammlungszinssätze entsprechen dabei den angegebenen Gesamtzinssätzen. " +
                            "Für Zuzahlungen liegen die angenommenen Ansammlungszinssätze jeweils um 1 % über den " +
                            "für die Zuzahlungen angegebenen Gesamtzinssätzen. ";
                    }
                }
            }
            return _txt;
        }

        /// <summary>
        /// Returns the end of a sentence naming which assumed rates are shown, including the
        /// closing period. A bare '.' comes back when the main insurance is fund-linked, is not a
        /// Vorteils pension, or when no branch matches.
        /// </summary>
        public string LiefereTextVariableBT003_Z27(BT_Produkt _prod)
        {
            // Anzeige des Textzusatzes für Bestandsprodukte, die den Rentenbonus bereits nach Ausschüttung ansammeln.
            string _txt = ".";
            BT_Elementarprodukt _hel = _prod.GetHauptVersicherung();

            bool zvstBeit = false;
            bool zvstAnsam = false;
            bool zvstInvest = false;
            bool hatKapBonus = (_hel.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107);

            // Scans all additional insurances once and records which of three surplus options
            // occur among them. Several flags can be true at the same time.
            foreach (BT_Elementarprodukt _zEl in _prod.GetZusatzVersicherungen())
            {
                if (_zEl.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    zvstBeit = true;
                }
                if (_zEl.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                {
                    zvstAnsam = true;
                }
                if (_zEl.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
                {
                    zvstInvest = true;
                }
            }

            if (!_hel.IstFondsgebunden() && _hel.IstVorteilsRente())
            {
                // Branches are tested in order and the first match wins. For example, a BAV
                // product with Kapitalbonus and an accumulating additional insurance gets the
                // interest-and-accumulation wording even if it also has an Invest bonus. Non-BAV
                // main insurances without an Invest bonus also land here.
                if ((_prod.IstBav() && hatKapBonus && zvstAnsam) ||
                    (!_prod.IstBav() && !_hel.HatInvestBonus()))
                {
                    _txt = " für verschiedene angenommene Gesamt- und Ansammlungszinssätze.";
                }
                // Sonderfall BAV-Konventionell ohne Beitragsverrechnung EF bzw. NEF und mit Kapitalbonus
                else if (_prod.IstBav() && (_hel.HatBeitragsabzug() || (hatKapBonus && _prod.GetZusatzVersicherungen().Count() == 0)))
                {
                    // Reached for BAV products with a premium deduction, or with Kapitalbonus and
                    // no additional insurances at all.
                    _txt = " für verschiedene angenommene Gesamtzinssätze.";
                }

                // Sonderfall BAV-Konventionell ohne Beitragsverrechnung EF bzw. NEF
                else if (_hel.HatInvestBonus() &&
                     ((_prod.IstBav() && _prod.GetZusatzVersicherungen().Count > 0 && zvstBeit == false)
                     || (!_prod.IstBav() && (_hel.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6 || _prod.GetZusatzVersicherungen().Count > 0))
                     ))

                {
                    // Requires an Invest bonus plus one of two cases. Either BAV with at least one
                    // additional insurance and none using Beitragsverrechnung, or non-BAV with
                    // regular payment or any additional insurance. All three rate kinds are named.
                    _txt = " für verschiedene angenommene Gesamtzins-, Ansammlungszins- und Wertsteigerungssätze.";
                }
                else if (_hel.HatInvestBonus() &&
                     ((_prod.IstBav() && zvstAnsam == false && zvstInvest == false)
                     || (!_prod.IstBav() && (_hel.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6 && _prod.GetZusatzVersicherungen().Count == 0))
                     ))
                {
                    // This is the last Invest-bonus case. A non-BAV single-payment product without
                    // additional insurances matches. A BAV product matches only if no additional
                    // insurance accumulates or invests its surplus.
                    _txt = " für verschiedene angenommene Gesamtzins- und Wertsteigerungssätze.";
                }
            }

            return _txt;
        }

        /// <summary>
        /// Chooses the phrase in three tiers. Fund-linked main insurances are checked first. Next
        /// come distributed costs without an immediate annuity. Last, a long exclusion test decides
        /// between the two annual amounts.
        /// </summary>
        public string LiefereTextVariableBT003_Z32(BT_Produkt _prod)
        {
            BT_Elementarprodukt _el = _prod.GetHauptVersicherung();
            if (_el.IstFondsgebunden())
            {
                return "von 120 EUR im Jahr";
            }
            else
            {
                if (_el.HatVerteilteKosten() && !_el.IstSofortbeginnendeRente())
                {
                    return "nach § 3 BetrAVG";
                }
                else
                {

                    // rabTarif marks the K2 variant. Most exclusions in the next test only apply
                    // together with it.
                    bool rabTarif = false;
                    if (_el.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K2)
                    {
                        rabTarif = true;
                    }
                    // The higher amount applies only when no exclusion holds. The main insurance
                    // must not be an immediate annuity, Comfort or DAX pension. K2 must not be
                    // combined with tariff ending 1 for Nbl or Vorteils products, or with endings
                    // 2, 5 or 61. Ending 51 is excluded with or without K2. Example: ending 2
                    // without K2 gives 600 EUR, ending 2 with K2 gives 300 EUR.
                    if (!_el.IstSofortbeginnendeRente() && !_el.IstComfortRente() && !_el.IstDaxRente() && !(_prod.IstNbl() && TarifEndung(_el, 2) == 1 && rabTarif) && !(_el.IstVorteilsRente() && TarifEndung(_el, 2) == 1 && rabTarif) && (!(TarifEndung(_el, 2) == 2 && rabTarif)) && (!(TarifEndung(_el, 2) == 5 && rabTarif)) && !(TarifEndung(_el, 2) == 51) && !(TarifEndung(_el, 2) == 61 && rabTarif))
                    {
                        return "von 600 EUR im Jahr";
                    }
                    else
                    {
                        return "von 300 EUR im Jahr";
                    }
                }
            }
        }

        /// <summary>
        /// The BAV phrase starts with a blank so it can be appended directly. Non-BAV products get
        /// an empty string.
        /// </summary>
        public string LiefereTextVariableBT003_Z33(BT_Produkt _prod)
        {
            if (_prod.IstBav())
            {
                return " steuerlich zulässigen";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Only Direktversicherung, Pensionskasse and Pensionsfonds products get the
        /// survivor-annuity sentence. All others get an empty string.
        /// </summary>
        public string LiefereTextVariableBT003_Z37(BT_Produkt _prod)
        {
            if (_prod.IstDirektversicherung() || _prod.IstPensionskasse() || _prod.IstPensionsfonds())
            {
                return "Die Auszahlung der fälligen Todesfallleistung erfolgt in Form einer lebenslangen Hinterbliebenen-Rente.";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Uses the same product test as the survivor-annuity text. The sentence ends with a blank
        /// so that any following text stays separated.
        /// </summary>
        public string LiefereTextVariableBT003_Z38(BT_Produkt _prod)
        {
            BT_Elementarprodukt _el = _prod.GetHauptVersicherung();
            if (_prod.IstDirektversicherung() || _prod.IstPensionskasse() || _prod.IstPensionsfonds())
            {
                return "Die Vereinbarung von Teilauszahlungen würde der Steuerfreiheit der Beiträge nach § 3 Nr. 63 EStG entgegenstehen; Teilauszahlungen sind deshalb ausgeschlossen! ";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns an ordinal number as text, including its period. IstVervielfaeltigung40b selects
        /// the first value; every other product gets the second.
        /// </summary>
        public string LiefereTextVariableBT003_Z45(BT_Produkt _prod)
        {
            BT_Elementarprodukt _el = _prod.GetHauptVersicherung();
            if (_prod.IstVervielfaeltigung40b())
            {
                return "60.";
            }
            else
            {
                return "62.";
            }
        }
        #endregion

        #region "BT004"

        /// <summary>
        /// Builds the name from the prefix, an optional 'Beamten ', a risk or fund qualifier and a
        /// base noun. Risk cover (BT_TodesfallAbsicherung) is checked before fund linkage, so a
        /// risk insurance never gets 'Fondsgebundene '. Fund-linked, risk and Konzept tariffs end
        /// in 'Lebensversicherung', all others in 'Kapitalversicherung'. The GesundBU suffix
        /// depends only on the user's right, not on the product.
        /// </summary>
        public string LiefereTextVariableBT004_A1(BT_Produkt _prod)
        {
            BT_Elementarprodukt _el = _prod.GetHauptVersicherung();
            Produkt _prod1 = _prod;
            StringBuilder sb = new StringBuilder();
            sb.Append("EVRIDEX ");
            if (_prod1.IstNbl())
            {
                sb.Append("Beamten ");
            }
            // Text Risikoabsicherung
            if (_el is BT_TodesfallAbsicherung)
            {

                sb.Append("Risiko-");

            }
            else if (_el.IstFondsgebunden())
            {
                sb.Append("Fondsgebundene ");
            }

            // Text Lebensversicherung bzw Kapitalversicherung
            if (_el.IstFondsgebunden() || (_el is BT_TodesfallAbsicherung) || _el.IstKonzeptTarif())
            {
                sb.Append("Lebensversicherung");
            }
            else
            {
                sb.Append("Kapitalversicherung");
            }
            if (IstRechtVorhanden(BT_Rechtezugriff.L_WerbenameBUGesundXXX))
            {
                sb.Append(" - GesundBU©");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Tariff endings 5, 11 and 12 get the phrase about the first insured person to die. Any
        /// other ending gets an empty string.
        /// </summary>
        public string LiefereTextVariableBT004_Z9(BT_Produkt _prod)
        {
            BT_Elementarprodukt _el = _prod.GetHauptVersicherung();
            if (TarifEndung(_el, 2) == 5 || TarifEndung(_el, 2) == 11 || TarifEndung(_el, 2) == 12)
            {
                return " für die zuerst sterbende versicherte Person";
            }
            else
            {
                return "";
            }
        }
        #endregion

        #region "BT005"
        /// <summary>
        /// Liefert die Tarifbezeichnung aus Kapitel VB 120.1 (Bedingungstext) Absatz 1 Satz 1
        /// </summary>
        public string LiefereTextVariableBT005_A1(BT_Produkt _prod)
        {
            BT_Elementarprodukt _el = _prod.GetHauptVersicherung();
            // Only main insurances for which IstIbu, IstSbu or IstSgu holds get a name. All others
            // return an empty string.
            if (!_el.IstIbu() && !_el.IstSbu() && !_el.IstSgu())
            {
                return "";
            }
            else
            {
                Produkt _prod1 = _prod;
                StringBuilder sb = new StringBuilder();
                sb.Append("EVRIDEX ");
                if (_prod1.IstNbl())
                {
                    sb.Append("Beamten ");
                }
                // The rights check comes first, so with that right every qualifying product is
                // named 'GesundBU©' whatever its type. Without the right, the order is Sgu,
                // EinsteigerBU, SbuS, Sbu, IbuS. A product passing none of these falls through to
                // the investment disability name.
                if (IstRechtVorhanden(BT_Rechtezugriff.L_WerbenameBUGesundXXX))
                {
                    sb.Append("GesundBU©");
                }
                else if (_el.IstSgu())
                {
                    sb.Append("Grundfähigkeits-Versicherung");
                }
                else if (_el.IstEinsteigerBU())
                {
                    sb.Append("Selbstständige Einsteiger-Berufsunfähigkeits-Versicherung");
                }
                else
                {
                    if (_el.IstSbuS())
                    {
                        sb.Append("Schulunfähigkeits-Versicherung");
                    }
                    else
                    {
                        if (_el.IstSbu())
                        {
                            sb.Append("Selbstständige Berufsunfähigkeits-Versicherung");
                        }
                        else
                        {
                            if (_el.IstIbuS())
                            {
                                sb.Append("Investment Schulunfähigkeits-Versicherung");
                            }
                            else
                            {
                                sb.Append("Investment Berufsunfähigkeits-Versicherung");
                            }
                        }
                    }
                }

                return sb.ToString();
            }
        }
        #endregion

        #region "BT001"

        /// <summary>
        /// Name parts are appended in a fixed order. 'Fondsgebundene ' is left out for InvestGarant
        /// and Vorteils pensions, and the 'Vorteils-' part comes from HatPflegeoption. InvestGarant
        /// takes precedence over the Doppel-Invest suffix. Without either suffix, the result ends
        /// in a blank after 'ZulagenRente'.
        /// </summary>
        public string LiefereTextVariableBT001_A1(BT_Produkt _prod)
        {
            StringBuilder sb = new StringBuilder();
            BT_Elementarprodukt _el = _prod.GetHauptVersicherung();
            Produkt _prod1 = _prod;

            //Text Versicherungsgesellschaft
            //Text Beamtenversicherung
            sb.Append("EVRIDEX ");
            if (_prod1.IstNbl())
            {
                sb.Append("Beamten ");
            }
            if (_el.IstFondsgebunden() && !_el.IstInvestGarant() && !_el.IstVorteilsRente())
            {
                sb.Append("Fondsgebundene ");
            }
            if (_el.HatPflegeoption())
            {
                sb.Append("Vorteils-");
            }
            sb.Append("ZulagenRente ");
            if (_el.IstInvestGarant())
            {
                sb.Append("InvestGarant");
            }
            else
            {
                if (_el.HatSicherungskonzept())
                {
                    sb.Append("Doppel-Invest");
                }
            }
            return sb.ToString();
        }
        #endregion

        #region "BT002"

        /// <summary>
        /// Qualifiers are appended in the order DAX, fund, Konzept, Vorteils. For example, a
        /// fund-linked Vorteils pension yields the prefix plus 'Fondsgebundene Vorteils-BasisRente
        /// '. Only InvestGarant adds a suffix, and it also suppresses 'Fondsgebundene '. Otherwise
        /// the result ends in a blank.
        /// </summary>
        public string LiefereTextVariableBT002_A1(BT_Produkt _prod)
        {
            BT_Elementarprodukt _el = _prod.GetHauptVersicherung();
            Produkt _prod1 = _prod;
            StringBuilder sb = new StringBuilder();
            sb.Append("EVRIDEX ");
            if (_prod1.IstNbl())
            {
                sb.Append("Beamten ");
            }

            if (_el.IstDaxRente())
            {
                sb.Append("DAX®-");
            }
            if (_el.IstFondsgebunden() && !_el.IstInvestGarant())
            {
                sb.Append("Fondsgebundene ");
            }
            if (_el.IstKonzeptTarif())
            {
                sb.Append("Konzept ");
            }
            if (_el.IstVorteilsRente())
            {
                sb.Append("Vorteils-");
            }
            sb.Append("BasisRente ");
            if (_el.IstInvestGarant())
            {
                sb.Append("InvestGarant");
            }
            return sb.ToString();
        }
        #endregion

        #region "BT007"

        /// <summary>
        /// Combines the fixed prefix with the text LiefereTextVariableBt000_Z47 returns for the
        /// same product.
        /// </summary>
        public string LiefereTextVariableBT007_A1(BT_Produkt _prod)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("EVRIDEX ");
            sb.Append(LiefereTextVariableBt000_Z47(_prod));
            return sb.ToString();
        }
        #endregion

        #region "BT006"

        /// <summary>
        /// Builds by string concatenation the same prefix and optional 'Beamten ' as the other name
        /// builders, always ending in 'PflegeRente'.
        /// </summary>
        public string LiefereTextVariableBT006_A1(BT_Produkt _prod)
        {
            string _txt = "EVRIDEX ";

            Produkt _prod1 = _prod;
            if (_prod1.IstNbl())
            {
                _txt += "Beamten ";
            }

            _txt += "PflegeRente";

            return _txt;
        }
        #endregion

        #region "BT000_BU"

        /// <summary>
        /// Formats the Karenzzeit as a month count: years times 12 plus months, and either part may
        /// be missing. Example: 1 year and 6 months gives '18 Monate', and exactly 1 month gives '1
        /// Monat'. A total of zero or a missing Karenzzeit gives 'keine'.
        /// </summary>
        public string LiefereTextVariableBT000_BU_Z3(BT_ArbeitskraftAbsicherung _elBu)
        {
            string _txt = "keine";
            BT_Dauer _karenzzeit = _elBu.Karenzzeit;
            if (_karenzzeit != null)
            {
                int laufzeitMonate = 0;

                if (_karenzzeit.LaufzeitJahre.HasValue)
                {
                    laufzeitMonate = _karenzzeit.LaufzeitJahre.Value * 12;
                }

                if (_karenzzeit.LaufzeitMonate.HasValue)
                {
                    laufzeitMonate = laufzeitMonate + _karenzzeit.LaufzeitMonate.Value;
                }

                // Totals above 1 take the plural. A total of 1 reaches the singular branch.
                if (laufzeitMonate > 1)
                {
                    return laufzeitMonate + " Monate";
                }
                else if (laufzeitMonate == 0)
                {
                    return "keine";
                }
                else
                {
                    return laufzeitMonate + " Monat";
                }
            }
            return _txt;
        }
        #endregion

        #region "BT304"

        /// <summary>
        /// Reads the first BT_Risiko entry in the person's additional partner data. If there is
        /// none, or Nichtraucher is unset, the result is empty. Nichtraucher false gives 'Raucher',
        /// true gives 'Nichtraucher'.
        /// </summary>
        public string LiefereTextVariableBT304_Z3(BT_Person _vp)
        {
            BT_Risiko _personenRisiko = _vp.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
            if (_personenRisiko != null && _personenRisiko.Nichtraucher != null)
            {
                if (_personenRisiko.Nichtraucher != true)
                {
                    return "Raucher";
                }
                else
                {
                    return "Nichtraucher";
                }
            }

            return "";
        }
        #endregion

        #region "BT000_ZVS"
        public string LiefereTextVariableBT000_ZVS_Z10(BT_ArbeitskraftAbsicherung _prod, Boolean _mitBlank = false)
        {
            return "";
        }

        /// <summary>
        /// With the 25/75 percent clause the sentence is returned, followed by a blank only when
        /// _mitBlank is set. Without the clause the result is empty, and no blank is added even if
        /// _mitBlank is set.
        /// </summary>
        public string LiefereTextVariableBT000_ZVS_Z11(BT_ArbeitskraftAbsicherung _prod, Boolean _mitBlank = false)
        {
            if (_prod.Hat2575ProzentKlausel())
            {
                return "Diese Leistungen gelten bei einem Grad der Berufsunfähigkeit von mindestens 75 %. Bei einem BU-Grad zwischen 25 % und 75 % werden sie nur anteilig gewährt." + ((_mitBlank) ? " " : "");
            }
            else
            {
                return "";
            }
        }
        #endregion
    }
}
