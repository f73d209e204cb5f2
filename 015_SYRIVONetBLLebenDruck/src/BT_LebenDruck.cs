/*
 * Builds the German text fragments that a life-insurance print document shows, such as sum labels,
 * insurer lines, death-benefit headings, name lines and BU pension labels, from product,
 * elementary-product and partner data. Most methods take the main insurance through
 * GetHauptVersicherung, test its flags in a fixed order and return the first fixed string that
 * matches, or an empty string when none does, so the order of the checks decides the text. Some
 * methods also read the inherited PartnerListe and PersonenListe or check the current user's
 * rights through IstRechtVorhanden, so the same product can print different text for different
 * users. Two date helpers work out display dates from a base date and a number of years.
 */
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region private variable


        #endregion

        #region private variable





        #endregion
        #region public functions

        /// <summary>
        /// berechnet des Datum+jahre
        /// </summary>
        /// <param name="_datum"></param>
        /// <param name="_jahre"></param>
        /// <returns></returns>
        public string BerechneDatum(DateTime _datum, int _jahre)
        {
            // Only the year number is shifted; day and month are copied unchanged and no DateTime
            // is built, so 15.03.2020 with 5 years gives "15.03.2025" and 29.02.2020 with 1 year
            // gives the text "29.02.2021".
            var s = new StringBuilder();
            s.Append(_datum.Day.ToString("00"));
            s.Append(".");
            s.Append(_datum.Month.ToString("00"));
            s.Append(".");
            s.Append((_datum.Year + _jahre).ToString("0000"));
            return s.ToString();
        }

        /// <summary>
        /// Uses the person's birth date when it is set. Without one it returns the product start
        /// date, and when that is missing too it returns default(DateTime). The line argument is
        /// passed as 0.
        /// </summary>
        public DateTime VorgezogenerTermin(BT_Person _person, BT_Produkt _prod, int _min)
        {
            if (_person.Geburtsdatum_DateTime != null)
                return VorgezogenerTermin(_person.Geburtsdatum_DateTime.Value , _min ,0);
            return _prod.Beginn_DateTime != null ? _prod.Beginn_DateTime.Value : (new DateTime());
        }

        /// <summary>
        /// Errechnet den vorgezogenen Termin
        ///Sonderregelung ist für Termine 1. des Monats
        /// </summary>
        /// <param name="_gebDat"></param>
        /// <param name="_min"></param>
        /// <param name="_zeile"></param>
        /// <returns></returns>
        public DateTime VorgezogenerTermin(DateTime _gebDat, int _min, int _zeile)
        {
            // A birth date on the 1st just moves by _min years: 01.05.1980 with 60 gives
            // 01.05.2040. Any other day, such as 15.05.1980, becomes 15.05.2040 and is then passed
            // to NaechsterMonatsErster. _zeile is not read.
            if (_gebDat.Day == 1)
                return _gebDat.AddYears(_min);
            return BT_AllgemeineFunktionen.NaechsterMonatsErster(_gebDat.AddYears(_min));
        }

        /// <summary>
        /// Anscheinder immer NFV
        /// </summary>
        /// <returns></returns>
        public bool TarifeMitAblaufphase(BT_Produkt _prod)
        {
            return _prod.IstNFV();
        }

        /// <summary>
        /// Picks the label of the sum column. The first matching branch wins, so the two BAV flags
        /// computed first override every tariff-type check below them.
        /// </summary>
        public string SummentextBt000Z2(BT_Produkt _prod)
        {
            string text;

            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            // Set only for Taldaza-versicherungsförmig products whose whole
            // BAV/Zusage/Auslagerung/FinanzierungTaldaza chain is present and whose strategy is
            // Garantiefonds or Wohlstandsfonds. The null checks stop the chain from being read
            // when a link is missing.
            var nvpRuRe = false;
            if (_prod.IstTaldazaVersicherungsfoermig()
                && _prod.BAV != null
                && _prod.BAV.Zusage != null
                && _prod.BAV.Zusage.Auslagerung != null
                && _prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza != null)
            {
                BT_FinanzierungTaldaza taldaza = _prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza;
                if (taldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Garantiefonds
                    || taldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Wohlstandsfonds)
                {
                    nvpRuRe = true;
                }
            }

            // Same pattern for products with a Leistungszusage and Raldator financing. Only the
            // variants Wohlstandsfonds, Klassisch and Garantiezins set the flag.
            var raldatorMitGuVuueberschuss = false;
            if (_prod.HatLeistungszusage()
                && _prod.BAV != null
                && _prod.BAV.Zusage != null
                && _prod.BAV.Zusage.Auslagerung != null
                && _prod.BAV.Zusage.Auslagerung.FinanzierungRaldator != null)
            {
                if(_prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante == BT_ST_Anlagestrategie.Wohlstandsfonds
                    || _prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante == BT_ST_Anlagestrategie.Klassisch
                    || _prod.BAV.Zusage.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante == BT_ST_Anlagestrategie.Garantiezins)
                    raldatorMitGuVuueberschuss = true;
            }

            // Branch order matters: a main insurance that is both Premium BU and fund-linked gets
            // the BU text, because the IstFondsgebunden test is never reached.
            if(raldatorMitGuVuueberschuss || nvpRuRe)
                text = "Jahresbetrag der Gesamtrente";
            else if (hv.IstPremiumBU())
            {
                text = "Monatliche Berufsunfähigkeits-Rente";
            }
            else if (hv.IstEinsteigerBU())
            {
                text = "Anfängliche monatliche Rente";
            }
            else if (hv.IstIbu() || hv.IstSbu() || hv.IstSgu())
            {
                text = "Monatliche Rente";
            }
            else if (hv.IstDaxRente())
                text = "Beitragssumme";
            else if (hv.IstFondsgebunden())
            {
                // Fund-linked tariffs with an immediate annuity show the guaranteed pension.
                // Otherwise they show the contribution sum, which is limited to the start of the
                // call-off period only when the tariff has one and GetAbrufphaseJahre is above
                // zero.
                if (hv.IstSofortbeginnendeRente())
                    text = "Jahresbetrag der Garantierente";
                else
                {
                    if (_prod.IstTarifMitAbrufzeitraum()
                        && hv.GetAbrufphaseJahre() > 0)
                        text = "Beitragssumme bis Beginn Abrufzeitraum";
                    else
                        text = "Beitragssumme";
                }
            }
            else if (hv.IstRententarif())
                text = "Jahresbetrag der Rente";
            else
                text = "Versicherungssumme";
            return text;
        }

        /// <summary>
        /// Checks run in order Unterstützungskasse, Pensionskasse, Pensionsfonds, then the IstNbl
        /// company variant, then the default line. A product that meets several checks gets the
        /// text of the earliest one, and IstNbl only changes the wording inside the
        /// Unterstützungskasse branch and at the end.
        /// </summary>
        public string LiefereTextVariableBt000_Z1(BT_Produkt _prod)
        {
            if (_prod.IstUnterstuetzungskasse())
            {
                if (_prod.IstNbl())
                    return
                        "rückgedeckt über die NÜRNBERGER Beamten Lebensversicherung AG, Beispielweg 1, 99999 Beispielstadt";
                return "rückgedeckt über die NÜRNBERGER Lebensversicherung AG, Beispielweg 1, 99999 Beispielstadt";
            }
            if (_prod.IstPensionskasse())
            {
                return "der NÜRNBERGER Pensionskasse AG, Beispielweg 1, 99999 Beispielstadt";
            }

            if (_prod.IstPensionsfonds())
            {
                return "der NÜRNBERGER Pensionsfonds AG, Beispielweg 1, 99999 Beispielstadt";
            }
            if (_prod.IstNbl())
                return "der NÜRNBERGER Beamten Lebensversicherung AG, Beispielweg 1, 99999 Beispielstadt";
            return "der NÜRNBERGER Lebensversicherung AG, Beispielweg 1, 99999 Beispielstadt";
        }

        /// <summary>
        /// Returns "" at once for capital life insurance with a co-insured person, before any
        /// product attribute is looked at.
        /// </summary>
        public string liefereTextBT000_Z10(BT_Produkt _prod)
        {
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            var vp = _prod.GetVersichertePersonHV(PartnerListe);
            var mitVp = _prod.GetMitVersichertePersonHV(PartnerListe);

            if (mitVp != null && _prod.IstKapitalLebensversicherung())
            {
                return "";
            }

            if (hv.Produktattribut.Contains(BT_ST_Produktattribut.NSPHinterbliebenenrente))
            {
                return "Jahresbetrag der Hinterbliebenenrente";
            }

            // If none of the four NCR cases below matches, control falls through to the
            // NSPTodesfallleistung check.
            if (hv.Produktattribut.Contains(BT_ST_Produktattribut.NCR))
            {
                if (TarifEndung(hv, 2) == 14)
                {
                    return "Garantierte Todesfallleistung ab dem 4. Versicherungsjahr";
                }

                // True when the co-insured person exists with entry age above 7 on a BieneMaja
                // tariff with TarifEndung(hv, 1) == 6, or when the insured person's entry age is
                // at least 7 and the tariff is not that BieneMaja ending-6 case. Example: insured
                // entry age 10 and tariff ending 3 gives the plain heading.
                if ((mitVp != null
                    && BT_EintrittsalterHV.Eintrittsalter(_prod, mitVp) > 7
                    && TarifEndung(hv, 1) == 6
                    && hv.IstBieneMaja())
                    || !(BT_EintrittsalterHV.Eintrittsalter(_prod, vp) < 7
                    || (TarifEndung(hv, 1) == 6 && hv.IstBieneMaja())))
                {
                    return "Garantierte Todesfallleistung";
                }

                // Reached only for a co-insured child aged 7 or less at entry. The date is the
                // start date plus (8 − age at start) years: start 01.03.2020 and age 5 give
                // 01.03.2023. Lebensalter must return a value here.
                if (mitVp != null
                    && _prod.IstBieneMaja()
                    && TarifEndung(hv, 1) == 6
                    && BT_EintrittsalterHV.Eintrittsalter(_prod, mitVp) <= 7)
                {
                    return "Garantierte Todesfallleistung bei Tod des versicherten Kindes ab dem " +
                            hv.Beginn_DateTime.Value.AddYears(8 - mitVp.Lebensalter(hv.Beginn_DateTime.Value).Value).ToString("dd.MM.yyyy");
                }

                // The benefit starts at the insured person's 7th birthday, for example 12.08.2018
                // gives 12.08.2025, and the text ends with the marker "*)".
                if (hv.IstNFCR() || hv.IstNCR())
                {
                    return "Garantierte Todesfallleistung ab dem " +
                           vp.Geburtsdatum_DateTime.Value.AddYears(7).ToString("dd.MM.yyyy") + "*)";
                }
            }

            if (hv.Produktattribut.Contains(BT_ST_Produktattribut.NSPTodesfallleistung) ||
                hv.Produktattribut.Contains(BT_ST_Produktattribut.NSPTodesfallleistungPM))
            {
                return "Garantierte Todesfallleistung im 1. Jahr";
            }

            return "";
        }

        /// <summary>
        /// The "Grundversicherung" wording is used when there are extra payments, or when dynamics
        /// are projected unless the tariff is both a Vorteilsrente and a distributed-cost tariff.
        /// </summary>
        public string LiefereTextBT000_Z19(BT_Produkt _prod)
        {
            var hv = _prod.GetHauptVersicherung();

            if ((hv.DynamikHochrechung() && (!hv.IstVorteilsRente() || !_prod.IstTarifVerteilteKosten()))
                || _prod.HatZuzahlungen())
                return "Leistungen der Grundversicherung";
            return "Leistungen";
        }

        /// <summary>
        /// Text appears only for conventional capital-life tariffs with surplus use 06 or 07 that
        /// are neither concept nor lifelong tariffs and whose two-digit tariff ending is neither 5
        /// nor 94. A null element gives "".
        /// </summary>
        public string LiefereTextBT000_Z67(BT_Elementarprodukt _elProd)
        {
            if (_elProd != null
                && _elProd.IstKapitallebensTarif()
                && _elProd.IstKonventionell())
            {
                if (UeberschussVerwendungVorLeistung(_elProd) == BT_EnumUeberschussverwendungBasis.BonusErlebensfall_06 ||
                    UeberschussVerwendungVorLeistung(_elProd) == BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07)
                {
                    if (!_elProd.IstKonzeptTarif() && !_elProd.IstLebenslangerTarif() &&
                        (TarifEndung(_elProd, 2) != 5 &&
                        TarifEndung(_elProd, 2) != 94))
                    {
                        return "Schon ab Beginn hebt im Todesfall der Vorausbonus die gesamte Versicherungsleistung um 10 % der Versicherungssumme an.";
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Builds the name line. A null customer gives "". A salutation and a blank come first only
        /// when _anrede is set, the salutation is known and not J_Unbekannt, and its text is not
        /// empty.
        /// </summary>
        public string LiefereTextBT000_Z68(BT_Partner _kunde, bool _anrede, bool _arbeitgeber)
        {
            var sb = new StringBuilder("");

            if (_kunde != null)
            {
                if (_anrede)
                {
                    if (_kunde.Anrede != null && _kunde.Anrede.Value != BT_ST_Anredeschluessel.J_Unbekannt)
                    {
                        if (!string.IsNullOrEmpty(BT_EnumToString.Anrede(_kunde.Anrede.Value)))
                        {
                            sb.Append(BT_EnumToString.Anrede(_kunde.Anrede.Value));
                            sb.Append(" ");
                        }
                    }
                }

                // With _arbeitgeber the long name is used for any partner type. Otherwise a
                // BT_Person uses its own NamensString(true), and every other non-null partner
                // reaches the BT_Partner branch, because the parameter's static type already is
                // BT_Partner.
                if (_arbeitgeber)
                    sb.Append(_kunde.GetNameLang());
                else if (_kunde is BT_Person)
                {
                    var person = _kunde as BT_Person;
                    sb.Append(person.NamensString(true));
                }
                else if (_kunde is BT_Partner)
                {
                    sb.Append(_kunde.NamensString(true));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Adds the trademark note only for DAX pension products and "" otherwise.
        /// </summary>
        public string LiefereTextBT000_Z69(BT_Produkt _prod)
        {
            if (_prod.IstDaxRente())
                return "DAX® ist eine eingetragene Marke der Deutsche Börse AG";
            return "";
        }
        /// <summary>
        /// The heading about guarantee values and surpluses applies to SBU/SGU/NES tariffs with a
        /// contribution deduction or bonus pension, and to risk insurance with a contribution
        /// deduction or death bonus. Every other tariff gets the Verlaufswerte heading.
        /// </summary>
        public string LiefereTextBT000_Z70(BT_Produkt _prod)
        {
            var hv = _prod.GetHauptVersicherung();

            if ((hv.HatBeitragsabzug() || hv.HatBonusRente()) &&(hv.IstSbu() || hv.IstSgu() || hv.IstNES())||
                (hv.IstRisikoversicherung() && (hv.HatBeitragsabzug() || hv.HatTodesfallbonus())))
                return "Hinweise zu den Garantiewerten sowie zu den Überschüssen";
            return "Hinweise zu den Verlaufswerten";
        }

        /// <summary>
        /// For Zulagenrente products, Verrechnungsmodell == true leaves grants unmentioned, while
        /// null or false adds "Zulagen" to every variant, including the plain "(inklusive
        /// Zulagen)". If IstZulagenRente holds but the cast to BT_ZulagenRente fails, the result
        /// stays "". Other products follow the same three cases as the Verrechnungsmodell branch.
        /// </summary>
        public string PlusText(BT_Elementarprodukt _elProd)
        {
            var r = "";
            if (_elProd.IstZulagenRente())
            {
                var rente = _elProd as BT_ZulagenRente;
                if (rente != null)
                {
                    if (rente.ZulagenDaten.Verrechnungsmodell != null
                        && rente.ZulagenDaten.Verrechnungsmodell.Value)
                    {
                        if (_elProd.EvradorPlus() && _elProd.DynamikHochrechung())
                            r = "(inklusive Erhöhungen nach NÜRNBERGER Plus)";
                        else if (_elProd.EvradorPlus())
                            r = "(Erhöhungen nach NÜRNBERGER Plus sind nicht berücksichtigt)";
                        else
                            r = "";
                    }
                    else
                    {
                        if (_elProd.EvradorPlus() && _elProd.DynamikHochrechung())
                            r = "(inklusive Erhöhungen nach NÜRNBERGER Plus sowie Zulagen)";
                        else if (_elProd.EvradorPlus())
                            r = "(inklusive Zulagen - Erhöhungen nach NÜRNBERGER Plus sind nicht berücksichtigt)";
                        else
                            r = "(inklusive Zulagen)";
                    }
                }
            }
            else if (_elProd.EvradorPlus() && _elProd.DynamikHochrechung())
                r = "(inklusive Erhöhungen nach NÜRNBERGER Plus)";
            else if (_elProd.EvradorPlus())
                r = "(Erhöhungen nach NÜRNBERGER Plus sind nicht berücksichtigt)";
            else
                r = "";
            return r;
        }

        /// <summary>
        /// Unlike PlusText, Plus increases without dynamics projection add no "not considered"
        /// text. Non-grant products with Plus and dynamics get "der Grundversicherung", unless they
        /// have a security concept or are a G tariff and are also a basis pension or InvestGarant.
        /// </summary>
        public string LiefereTextBT000_Z7a(BT_Elementarprodukt _elProd)
        {
            var r = "";
            if (_elProd.IstZulagenRente())
            {
                var rente = _elProd as BT_ZulagenRente;
                if (rente != null)
                {
                    if (rente.ZulagenDaten.Verrechnungsmodell != null
                        && rente.ZulagenDaten.Verrechnungsmodell.Value)
                    {
                        if (_elProd.EvradorPlus() && _elProd.DynamikHochrechung())
                            r = "(inklusive Erhöhungen nach NÜRNBERGER Plus)";
                        else
                            r = "";
                    }
                    else
                    {
                        if (_elProd.EvradorPlus() && _elProd.DynamikHochrechung())
                            r = "(inklusive Erhöhungen nach NÜRNBERGER Plus sowie Zulagen)";
                        else
                            r = "(inklusive Zulagen)";
                    }
                }
            }
            else if (_elProd.EvradorPlus() && _elProd.DynamikHochrechung())
            {
                if (_elProd.HatSicherungskonzept()
                    || _elProd.IstGTarif())
                {
                    if (_elProd.IstBasisRente()
                        || _elProd.IstInvestGarant())
                        r = "(inklusive Erhöhungen nach NÜRNBERGER Plus)";
                    else
                        r = "der Grundversicherung";
                }
                else
                    r = "der Grundversicherung";
            }
            else
                r = "";
            return r;
        }


        /// <summary>
        /// Returns a suffix that names the role of _person in the main insurance by comparing
        /// PartnerIDs. The main insured person is tested first, so someone who is both main and
        /// co-insured gets the main-insured text. If no rule matches, or either argument is null,
        /// the result is "".
        /// </summary>
        public string LiefereTextVariableBt000_ZvsZ2(BT_Produkt _prod, BT_Person _person)
        {
            var r = "";
            if (_prod != null && _person != null)
            {
                if (_prod.GetHauptVersicherung().VersichertePerson != null
                    && _person.PartnerID == _prod.GetHauptVersicherung().VersichertePerson.PartnerID)
                {
                    // The checks run in order: BieneMaja with ending 6, capital life with
                    // two-digit ending 7, connected lives, then a pension tariff with a co-insured
                    // person. A main insured person matching none of these gets "".
                    if (TarifEndung(_prod.GetHauptVersicherung(), 1) == 6 && _prod.IstBieneMaja())
                    {
                        r = " des versicherten Versorgers";
                    }
                    else if (TarifEndung(_prod.GetHauptVersicherung(), 2) == 7 && _prod.IstKapitalLebensversicherung())
                    {
                        r = " des versicherten Versorgers";
                    }
                    else if (_prod.GetHauptVersicherung().HatVerbundeneLeben())
                    {
                        r = " der 1. versicherten Person";
                    }
                    else if (_prod.IstRententarif() && _prod.GetHauptVersicherung().MitversichertePerson != null)
                    {
                        r = " der hauptversicherten Person";
                    }
                }
                else if (_prod.GetHauptVersicherung().MitversichertePerson != null
                         && _person.PartnerID == _prod.GetHauptVersicherung().MitversichertePerson.PartnerID)
                {
                    r = " der 2. versicherten Person";
                }
            }
            return r;
        }

        /// <summary>
        /// Basis pensions, grant pensions and BAV products get no care-need wording, and every
        /// other product gets the suffix.
        /// </summary>
        public string LiefereTextVariableBt000_ZvsZ4(BT_Produkt _prod)
        {
            if (_prod.IstBasisRente() || _prod.IstZulagenRente() || _prod.IstBav())
                return "";
            return " bzw. Pflegebedürftigkeit";
        }

        /// <summary>
        /// Same exclusions as ZvsZ4. A pupil BU found through PersonenListe switches the wording to
        /// school/earning incapacity.
        /// </summary>
        public string LiefereTextVariableBt000_ZvsZ12(BT_Produkt _prod)
        {
            if (_prod.IstBasisRente() || _prod.IstZulagenRente() || _prod.IstBav())
                return "";
            else if (_prod.HatSchuelerBU(PersonenListe))
                return" bzw. Schul- bzw. Erwerbsunfähigkeit infolge Pflegebedürftigkeit";
            return " bzw. Berufsunfähigkeit infolge Pflegebedürftigkeit";
        }

        /// <summary>
        /// Appends the payment-mode text of the main insurance's Zahlweise to the fixed prefix, for
        /// example a result of the form "Nettobeitrag &lt;Zahlweise text&gt;".
        /// </summary>
        public string LiefereTextVariableBt005_Z3(BT_Elementarprodukt _hv)
        {
            return "Nettobeitrag " + _hv.GetZahlweise().Zahlweise();
        }

        /// <summary>
        /// Premium BU is tested before the Comfort tariffs, so a Premium main insurance never gets
        /// a Comfort name. Products that are neither Premium nor Comfort for _person get "".
        /// </summary>
        public string LiefereTextVariableBt005_Z4(BT_Produkt _prod, BT_Person _person)
        {
            if (_prod.GetHauptVersicherung().IstPremiumBU())
            {
                // Rights are checked per user, so the same product can print different tariff
                // names for different users. For Comfort, the GesundBU right wins over Welsaza.
                if (IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung))
                    return "first class";
                return "Premium-Schutz";
            }
            if (_prod.HatBuzC(_person) || _prod.IstCTarif(_person))
            {
                if (IstRechtVorhanden(BT_Rechtezugriff.L_WerbenameBUGesundXXX))
                    return "GesundBU© Comfort";
                else if (IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung))
                    return "business plus";
                return "Comfort-Schutz";
            }
            return "";
        }
        /// <summary>
        /// Unlike Z4, no Comfort tariff check is made here: apart from Premium with the Welsaza
        /// right, the result depends only on the user's rights, with the GesundBU right checked
        /// before the Welsaza right.
        /// </summary>
        public string LiefereTextVariableBt005_Z5(BT_Produkt _prod)
        {
            if (_prod.GetHauptVersicherung().IstPremiumBU()
                && IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung))
                return "(first class)";
            if (IstRechtVorhanden(BT_Rechtezugriff.L_WerbenameBUGesundXXX))
                return "(GesundBU© Comfort)";
            else if (IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung))
                return "(business plus)";
            return "";
        }

        /// <summary>
        /// With _mitBlank a trailing space is added so that the sentence can be joined to following
        /// text. Products without the 25/75 % clause get "".
        /// </summary>
        public string LiefereTextVariableBt005_Z14(BT_ArbeitskraftAbsicherung _prod, bool _mitBlank = false)
        {
            if (_prod.Hat2575ProzentKlausel())
                return
                    "Die Leistungen gelten bei einem Grad der Berufsunfähigkeit von mindestens 75 %. Bei einem BU-Grad zwischen 25 % und 75 % werden sie nur anteilig gewährt." +
                    (_mitBlank ? " " : "");
            return "";
        }

        /// <summary>
        /// Returns the BU pension label by priority: BAZ, then pupil or student BU, then accident
        /// BU cases, then the NBL service-incapacity case, then the default.
        /// </summary>
        public string liefereTextVariableBT000_BUZ13(BT_Produkt _prod)
        {
            BT_Person vp = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person mvp = _prod.GetMitVersichertePersonHV(PartnerListe);
            BT_ArbeitskraftAbsicherung buz = null;
            // Only the first BUZ is kept, or null when there is none. It is used only in the NBL
            // check below, which tests it for null first.
            buz = _prod.GetBUZen().FirstOrDefault();

            if (_prod.HatBaz())
                return "Erwerbsausfall-Rente";

            if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
                return "Schul-/Erwerbsunfähigkeits-Rente";

            // The two blocks test the same accident-BU condition for the insured or co-insured
            // person and differ only by HatBuzRente. With a BU pension the plural label is used,
            // otherwise the accident label, so this condition always returns before the NBL check.
            if (_prod.HatUnfallBUZvsUR(vp) ||
                (mvp != null && _prod.HatUnfallBUZvsUR(mvp)))
            {
                if (_prod.HatBuzRente())
                    return "Berufsunfähigkeits-Renten";
            }

            if (_prod.HatUnfallBUZvsUR(vp) ||
                (mvp != null && _prod.HatUnfallBUZvsUR(mvp)))
            {
                if (!_prod.HatBuzRente())
                    return "Unfall-Berufsunfähigkeits-Rente";
            }

            if (_prod.IstNbl() && buz != null && buz.IstBuzC())
                return "Berufs-/Dienstunfähigkeits-Rente";
            return "Berufsunfähigkeits-Rente";
        }
    }
    #endregion
}
