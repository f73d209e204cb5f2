/*
 * Builds the text fragments that fill the variables of print templates 000 and 003 for life
 * insurance documents. Each LiefereTextVariable method reads flags of a BT_Produkt, its main
 * insurance and its supplementary insurances (BAV, tariff kind, surplus use, payment mode), then
 * returns the matching string, which is often empty. Inside each if-else chain the first matching
 * branch wins, so the order of the checks decides the text. The Super ZV checks classify
 * supplementary insurances, and two helpers shape a bracketed BUZ suffix and a care annuity
 * grading. The shared PartnerListe and TAA state is read, and only PflegeStaffelung writes back,
 * through its ref parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Prüfungen Super ZV-Tarife

        /// <summary>
        /// True for one elementary product in two cases: it is a BuzC while the product has neither
        /// a BuzC basic pension nor a BuzC allowance pension, or it is a pupil or student BU for
        /// the product's main insured person, looked up in PartnerListe.
        /// </summary>
        public bool IstSuperZVTarif(BT_Elementarprodukt _ep, BT_Produkt _prod)
        {
            //Check auf Bu C (ohne Rente)
            if (_ep.IstBuzC()
                && !_prod.HatBasisRenteBuzC()
                && !_prod.HatZulagenRenteBuzC())
                return true;
            //Check auf SuS (BU mit Startzeitpunkt)
            if (_ep.IstSchuelerOderStudentBU(_prod.GetVersichertePersonHV(PartnerListe)))
                return true;

            return false;
        }

        /// <summary>
        /// Runs the same two tests as IstSuperZVTarif on each supplementary insurance and stops at
        /// the first match; a product without supplements gives false.
        /// </summary>
        public bool HatSuperZVTarif(BT_Produkt _prod)
        {
            //Check auf Bu C (ohne Rente)
            foreach (var za in _prod.GetZusatzVersicherungen())
            {
                if (za.IstBuzC()
                    && !_prod.HatBasisRenteBuzC()
                    && !_prod.HatZulagenRenteBuzC())
                    return true;
                //Check auf SuS (BU mit Startzeitpunkt)
                if (za.IstSchuelerOderStudentBU(_prod.GetVersichertePersonHV(PartnerListe)))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Counts only the BuzC case, so a pupil or student BU supplement makes the result false.
        /// With no supplements the count 0 equals the size 0, so the result is true; with three
        /// supplements of which two match, 2 differs from 3 and the result is false.
        /// </summary>
        public bool HatNurSuperZVTarife(BT_Produkt _prod)
        {
            var iSuperZVTarif = 0;

            foreach (var za in _prod.GetZusatzVersicherungen())
            {
                if (za.IstBuzC()
                    && !_prod.HatBasisRenteBuzC()
                    && !_prod.HatZulagenRenteBuzC())
                    iSuperZVTarif++;
            }
            // GetZusatzVersicherungen is called again here, so it must yield the same items as in
            // the loop above.
            if (iSuperZVTarif == _prod.GetZusatzVersicherungen().Count())
                return true;

            return false;
        }

        #endregion Prüfungen Super ZV-Tarife

        #region Hilfsmethoden

        /// <summary>
        /// Returns the BUZ percentage text from the first '(' on, for example "x % (y)" becomes
        /// "(y)". If there is no '(' or it is the first character, the text comes back whole; a
        /// blank input gives "".
        /// </summary>
        public string BUZKlammerText(BT_Produkt _prod, BT_Person _person)
        {
            var str = ZvsTarifStringProzentBuz(_prod, _person);

            if (string.IsNullOrWhiteSpace(str))
                return "";

            int pos = str.IndexOf('(');

            if (pos > 0 && pos < str.Length)
                str = str.Remove(0, pos);
            return str;
        }

        /// <summary>
        /// The main insurance must be a BT_PflegeAbsicherung. Only currency values for care levels
        /// 1 to 3 are used, in list order, with "/" after levels 1 and 2. For example 500, 1000,
        /// 1500 gives "500/1000/1500" and _stufe "I"; if level 1 is 0 the result is "0/1000/1500"
        /// and _stufe "II".
        /// </summary>
        public string PflegeStaffelung(BT_Produkt _prod, ref string _stufe)
        {
            var pflege = _prod.GetHauptVersicherung() as BT_PflegeAbsicherung;
            var result = "";

            // Clears the value passed in, because a non-blank _stufe would stop the loop from
            // setting the first positive level.
            if (!string.IsNullOrWhiteSpace(_stufe))
                _stufe = "";

            foreach (var item in pflege.VersicherungssummeOderLeistung)
            {
                if (item.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1)
                {
                    if (item.Wert != null && item.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20)
                    {
                        result += item.Wert.ToString();
                        result += "/";

                        // The IsNullOrWhiteSpace check keeps the first positive level met, so a
                        // later level cannot overwrite it.
                        if (item.Wert.Value > 0 && string.IsNullOrWhiteSpace(_stufe))
                            _stufe = "I";
                    }
                }

                if (item.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2)
                {
                    if (item.Wert != null && item.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20)
                    {
                        result += item.Wert.ToString();
                        result += "/";

                        if (item.Wert.Value > 0 && string.IsNullOrWhiteSpace(_stufe))
                            _stufe = "II";
                    }
                }

                if (item.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3)
                {
                    if (item.Wert != null && item.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20)
                    {
                        // Level 3 gets no "/" behind it, because it is the last part of the
                        // grading text.
                        result += item.Wert.Value;

                        if (item.Wert.Value > 0 && string.IsNullOrWhiteSpace(_stufe))
                            _stufe = "III";
                    }
                }
            }
            return result;
        }

        #endregion Hilfsmethoden

        #region eigentlicher Text Baustein 000

        /// <summary>
        /// Returns the product line name. A death product passed in, or a health or accident
        /// supplement product in TAA, gives "". For BAV, the Vervielfaeltigung and Liquidation
        /// flags come before the implementation route, and Wertkonto is checked only after every
        /// listed route has failed. Other products go through main insurance checks in order, with
        /// "EVRIDEX PrivatLeben" as the fallback.
        /// </summary>
        public string LiefereTextVariableBt000_Z0(BT_Produkt _prod, BT_Produkt _todProd = null)
        {
            var prod = _prod.GetHauptVersicherung();
            var bT_000_Z0 = new StringBuilder();

            if (_todProd != null || TAA.GetKrankenProdukt() != null || TAA.GetUnfallZusatzProdukt() != null) //bei TOD/KV/UZV kommt da nix rein
                bT_000_Z0.Append("");
            else if (_prod.IstBav())
            {
                if (_prod.IstVervielfaeltigung())
                    bT_000_Z0.Append("Direktversicherung (Vervielfältigung)");
                else if (_prod.IstLiquidationsversicherung())
                    bT_000_Z0.Append("Liquidationsversicherung");
                else
                {
                    // A BAV with none of these routes and not Wertkonto appends nothing, so the
                    // result is "".
                    if (_prod.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung)
                        bT_000_Z0.Append("Direktversicherung");
                    else if (_prod.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse)
                        bT_000_Z0.Append("Pensionskasse");
                    else if (_prod.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds)
                        bT_000_Z0.Append("Pensionsfonds");
                    else if (_prod.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Rueckdeckungsversicherung)
                        bT_000_Z0.Append("Pensionszusage mit Rückdeckung");
                    else if (_prod.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse)
                        bT_000_Z0.Append("Unterstützungskasse");
                    else if (_prod.IstWertkonto())
                        bT_000_Z0.Append("Wertkonto");
                }
            }
            else if (prod.Produktattribut.Contains(BT_ST_Produktattribut.Bestattungsvorsorge))
                bT_000_Z0.Append("EVRIDEX Bestattungsvorsorge");
            else if (prod.IstBieneMaja())
                bT_000_Z0.Append("EVRIDEX Kindervorsorge");
            else if (prod.IstZulagenRente())
                bT_000_Z0.Append("EVRIDEX ZulagenRente");
            else if (prod.IstBasisRente())
                bT_000_Z0.Append("EVRIDEX BasisRente");
            else if (prod.IstVWL())
                bT_000_Z0.Append("EVRIDEX VWL-Lebensversicherung");
            else if (prod.IstKapitalisierungstarif())
            {
                // A Kapitalisierungstarif gets the Rückdeckung name only when TarifEndung(prod, 1)
                // returns 4; any other value gives Leistungsdepot.
                if (TarifEndung(prod, 1) == 4)
                    bT_000_Z0.Append("EVRIDEX Kapitalisierungstarif (Rückdeckung)");
                else
                    bT_000_Z0.Append("EVRIDEX Leistungsdepot");
            }
            else if (prod.IstRententarif())
                bT_000_Z0.Append("EVRIDEX PrivatRente");
            else if (prod.IstNES())
                bT_000_Z0.Append("EVRIDEX ErnstfallSchutz");
            else if (prod.IstIbu() || prod.IstSbu() || prod.IstSgu() || prod.IstEinsteigerBU())
                bT_000_Z0.Append("EVRIDEX Absicherung der Arbeitskraft");
            else if (prod.IstPflegeTarif())
                bT_000_Z0.Append("EVRIDEX PflegeRente");
            else
                bT_000_Z0.Append("EVRIDEX PrivatLeben");

            return bT_000_Z0.ToString();
        }

        /// <summary>
        /// Only the NBL flag changes the table name.
        /// </summary>
        public string LiefereTextVariableBt000_Z22(BT_Produkt _prod)
        {
            if (_prod.IstNbl())
                return "EVRIDEX Tafel 2013 R (NBL)";

            return "EVRIDEX Tafel 2013 R";
        }

        /// <summary>
        /// Returns the tariff's advertising name, mixing checks on the whole product and on its
        /// main insurance. Allowance and basic pensions are tested before the general pension
        /// checks, so they never get "PrivatRente". When no branch matches the result is "".
        /// </summary>
        public string LiefereTextVariableBt000_Z47(BT_Produkt _prod)
        {
            var prod = _prod.GetHauptVersicherung();

            if (_prod.IstZulagenRente())
                return "ZulagenRente";
            else if (_prod.IstBasisRente())
                return "BasisRente";
            else if (_prod.IstRententarif()
                     && !prod.IstVorteilsRente()
                     && !prod.IstBieneMaja()
                     && !_prod.IstBav())
                return "PrivatRente";
            else if (prod.IstVorteilsRente() && !_prod.IstBav()) // Privatrente / VorteilsRente
                return "VorteilsRente";
            else if (_prod.IstBav() && _prod.IstRententarif()
                     && !prod.IstVorteilsRente()) // Betriebliche Rente, wie Privatrente
                return "zur BetriebsRente";
            else if (_prod.IstBav() && _prod.IstRententarif()
                     && prod.IstVorteilsRente()) // Betriebliche Rente, wie Privatrente
                return "zur Betriebliche VorteilsRente";
            else if (_prod.IstRisikoLebensversicherung()
                     && !prod.IstBieneMaja())
                return "Risiko-Lebensversicherung";
            else if (_prod.IstLebensversicherung()
                     && !prod.IstKonzeptTarif()
                     && !prod.IstFondsgebunden())
                return "Kapitalversicherung";
            else if (_prod.IstLebensversicherung() && prod.IstKonzeptTarif())
                return "Konzept Lebensversicherung";
            else if (!IstRechtVorhanden(BT_Rechtezugriff.L_WerbenamePlanR))
            {
                // Without the L_WerbenamePlanR right, an IBU or SBU that is neither IbuS, SbuS nor
                // Sgu gets the plain BU name. Every other case falls through to the checks below.
                if (_prod.IstIbu() || _prod.IstSbu())
                {
                    if (!prod.IstIbuS() && !prod.IstSbuS() && !prod.IstSgu())
                        return "Berufsunfähigkeits-Versicherung";
                }
            }
            // Reached both with and without the right. The school and basic ability checks run
            // before the GesundBU check, so with the right only an IBU or SBU that is none of
            // IbuS, SbuS or Sgu gets "GesundBU©".
            if (prod.IstIbuS() || prod.IstSbuS())
                return "Schulunfähigkeits-Versicherung";
            else if (prod.IstSgu())
                return "Grundfähigkeits-Versicherung";
            else if (IstRechtVorhanden(BT_Rechtezugriff.L_WerbenamePlanR))
            {
                if (_prod.IstIbu() || _prod.IstSbu())
                    return "GesundBU©";
            }
            // Last fallbacks for product kinds the checks above did not catch; fund-linked pension
            // tariffs are kept out of the first line so they can reach the BieneMaja pension
            // checks.
            if (prod.IstFondsgebunden() && !prod.IstRententarif())
                return "Fondsgebundene Lebensversicherung";
            else if (_prod.IstPflegeRente())
                return "PflegeRente";
            else if (_prod.IstRisikoLebensversicherung() && prod.IstBieneMaja())
                return "Absicherung Versorger";
            else if (prod.IstRententarif()
                     && prod.IstBieneMaja()
                     && prod.IstFondsgebunden())
                return "Fondsgebundene Rentenversicherung";
            else if (prod.IstRententarif()
                     && prod.IstBieneMaja()
                     && !prod.IstFondsgebunden())
                return "Rentenversicherung";
            else if (prod.IstNES())
                return "ErnstfallSchutz";
            return "";
        }

        /// <summary>
        /// The minimum of 50 persons is added only for funeral expense insurances.
        /// </summary>
        public string LiefereTextVariableBt000_Z57(BT_Produkt _prod)
        {
            if (_prod.IstSterbegeld())
                return "Personen, bei Sterbegeldversicherungen mindestens 50 Personen,";
            else return "Personen";
        }

        /// <summary>
        /// Maps a discount variant K1 to K7 to the list of group levels it covers; the returned
        /// text carries its own closing period. A null or any other variant gives only ".".
        /// </summary>
        public string LiefereTextVariableBt000_Z58(BT_Produkt _prod)
        {
            if (_prod.Variante != null)
            {
                if (_prod.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K7)
                    return "die Gruppenstufen K1, K2, K3 und K7.";
                if (_prod.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K6)
                    return "die Gruppenstufen K1, K2 und K6.";
                if (_prod.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K5)
                    return "die Gruppenstufen K1, K2, K3 und K5.";
                if (_prod.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K4)
                    return "die Gruppenstufen K1, K2 und K4.";
                if (_prod.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3)
                    return "die Gruppenstufen K1, K2 und K3.";
                if (_prod.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K2)
                    return "die Gruppenstufen K1 und K2.";
                if (_prod.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K1)
                    return "die Gruppenstufe K1.";
            }
            return ".";
        }

        /// <summary>
        /// "3" for a Pensionskasse, "5" for every other product.
        /// </summary>
        public string LiefereTextVariableBt000_Z62(BT_Produkt _prod)
        {
            if (!_prod.IstPensionskasse())
                return "5";
            else return "3";
        }

        #endregion eigentlicher Text Baustein 000

        #region eigentlicher Text Baustein 003

        /// <summary>
        /// Returns the pension tariff name, or "" for non-pension, allowance and basic pension
        /// tariffs. A VorteilsRente that is also a DaxRente goes into the else branch and gets the
        /// DAX name. For example, a BAV VorteilsRente with InvestGarant gives "EVRIDEX Betriebliche
        /// VorteilsRente InvestGarant".
        /// </summary>
        public string LiefereTextVariableBT003_A1(BT_Produkt _prod)
        {
            var prod = _prod.GetHauptVersicherung();

            if (!prod.IstRententarif())
                return "";
            if (prod.IstZulagenRente() || prod.IstBasisRente())
                return "";
            var bT_003_A1 = new StringBuilder();

            bT_003_A1.Append("EVRIDEX ");

            //normaler Check/Sonderfälle
            if (prod.IstVorteilsRente()
                && !prod.IstDaxRente()) //bei doppelten IstVorteilsRente „DAXR“
            {
                // With BAV, "Betriebliche " comes right after "EVRIDEX " and before the
                // VorteilsRente name.
                if (_prod.IstBav()) //bei BAV der erste Zusatz
                    bT_003_A1.Append("Betriebliche ");

                if (prod.IstInvestGarant())
                    bT_003_A1.Append("VorteilsRente InvestGarant");
                else
                    bT_003_A1.Append("VorteilsRente");
            }
            else
            {
                // Allowance and basic pensions have already returned "". Words are appended in
                // this order: fund prefix, Konzept, base name, InvestGarant. For example, a
                // non-BAV concept private pension gives "EVRIDEX Konzept PrivatRente ".
                if (prod.IstFondsgebunden() && !prod.IstInvestGarant() && !prod.IstDaxRente())
                    bT_003_A1.Append("Fondsgebundene ");

                // With BAV the hyphen joins the prefix to the next word, so a fund-linked BAV
                // concept tariff gives "EVRIDEX Fondsgebundene Konzept-BetriebsRente ".
                if (prod.IstKonzeptTarif())
                {
                    if (_prod.IstBav()) //bei BAV der erste Zusatz
                        bT_003_A1.Append("Konzept-");
                    else
                        bT_003_A1.Append("Konzept ");
                }

                // A DaxRente replaces the base name completely, so no "PrivatRente" or
                // "BetriebsRente" is appended.
                if (prod.IstDaxRente()) //bei doppelten IstVorteilsRente vor „PrivatRente“
                {
                    if (_prod.IstBav())
                        bT_003_A1.Append("Betriebliche DAX®-Rente");
                    else
                        bT_003_A1.Append("DAX®-Rente");
                }
                else if (_prod.IstBav()) //bei BAV der erste Zusatz
                    bT_003_A1.Append("BetriebsRente ");
                else
                    bT_003_A1.Append("PrivatRente ");

                // Without InvestGarant the trailing space from the base name stays in the result.
                if (prod.IstInvestGarant())
                    bT_003_A1.Append("InvestGarant");
            }
            return bT_003_A1.ToString();
        }

        /// <summary>
        /// Compares the main insurance start date (bis) with the start of the first additional
        /// payment (von), both formatted as dd.MM.yyyy text. A single additional payment that
        /// starts on the start date counts as no additional payment. If both dates are missing,
        /// both strings are "" and count as equal too.
        /// </summary>
        public string LiefereTextVariableBT003_Z9a(BT_Produkt _prod)
        {
            var prod = _prod.GetHauptVersicherung();
            string bis = "";
            if (prod.Beginn_DateTime != null)
                bis = prod.Beginn_DateTime.Value.ToString("dd.MM.yyyy");
            string von = "";
            if (_prod.HatZuzahlungen() && _prod.GetZuzahlungen().FirstOrDefault() != null && _prod.GetZuzahlungen().FirstOrDefault().Erhebung != null)
            {
                if (_prod.GetZuzahlungen().FirstOrDefault().Erhebung.Von_DateTime != null)
                    von = _prod.GetZuzahlungen().FirstOrDefault().Erhebung.Von_DateTime.Value.ToString("dd.MM.yyyy");
            }

            // Dynamic projection outside BAV with no real additional payments; the case with
            // additional payments gets the longer text at the check further down.
            if (prod.DynamikHochrechung() && !_prod.IstBav())
            {
                if (!_prod.HatZuzahlungen() || (_prod.HatZuzahlungen() && _prod.GetZuzahlungen().Count() == 1 && bis == von))
                    return " (ohne Erhöhungen nach EVRIDEX Plus)";
            }
            // BAV with dynamics and no real additional payments gives ""; with additional payments
            // it falls through to the "(ohne Zuzahlungen)" return.
            if (prod.DynamikHochrechung() && _prod.IstBav())
            {
                if (!_prod.HatZuzahlungen() || (_prod.GetZuzahlungen().Count() == 1 && bis == von))
                    return "";
            }
            if (prod.DynamikHochrechung() && !_prod.IstBav() && _prod.HatZuzahlungen())
                return " (d.h. ohne Erhöhungen nach EVRIDEX Plus sowie ohne Zuzahlungen)";
            // Without dynamics, real additional payments also end at the "(ohne Zuzahlungen)"
            // return below.
            if (!prod.DynamikHochrechung())
            {
                if (!_prod.HatZuzahlungen() || (_prod.GetZuzahlungen().Count() == 1 && bis == von))
                    return "";
            }
            if (!prod.DynamikHochrechung() || (prod.DynamikHochrechung() && _prod.IstBav() && _prod.HatZuzahlungen()))
                return " (ohne Zuzahlungen)";

            return "";
        }

        /// <summary>
        /// With dynamic projection, non-BAV text includes the EVRIDEX Plus increases and BAV text
        /// excludes them; without dynamics the result is "".
        /// </summary>
        public string LiefereTextVariableBT003_Z13(BT_Produkt _prod)
        {
            if (_prod.GetHauptVersicherung().DynamikHochrechung())
            {
                if (!_prod.IstBav())
                    return " inklusive Erhöhungen nach EVRIDEX Plus";
                else
                    return " ohne Erhöhungen nach EVRIDEX Plus";
            }
            return "";
        }

        /// <summary>
        /// Plural verb if any supplementary insurance has interest-bearing accumulation; the main
        /// insurance is not checked here.
        /// </summary>
        public string LiefereTextVariableBT003_Z15(BT_Produkt _prod)
        {
            var verzinsAnsammlung = false;

            foreach (var za in _prod.GetZusatzVersicherungen())
                if (za.HatVerzinslicheAnsammlung())
                    verzinsAnsammlung = true;

            if (verzinsAnsammlung)
                return "werden";

            return "wird";
        }

        /// <summary>
        /// Same supplement test as Z15, so whenever this phrase is returned, Z15 gives the plural
        /// "werden".
        /// </summary>
        public string LiefereTextVariableBT003_Z16(BT_Produkt _prod)
        {
            var verzinsAnsammlung = false;

            foreach (var za in _prod.GetZusatzVersicherungen())
                if (za.HatVerzinslicheAnsammlung())
                    verzinsAnsammlung = true;

            if (verzinsAnsammlung)
                return " und die verzinslich angesammelten Überschussanteile";
            return "";
        }

        public string LiefereTextVariableBT003_Z17(BT_Produkt _prod)
        {
            if (_prod.IstBav())
                return " fällige";
            return "";
        }

        /// <summary>
        /// Checks only the main insurance: fund-linked or Invest-Bonus adds the investment growth
        /// clause.
        /// </summary>
        public string LiefereTextVariableBT003_Z22(BT_Produkt _prod)
        {
            var prod = _prod.GetHauptVersicherung();

            if (prod.IstFondsgebunden() || prod.HatInvestBonus())
                return ", der Wertsteigerung der Investmentanlage";
            return "";
        }

        /// <summary>
        /// Kapitalbonus_107 on the main insurance takes priority, then interest-bearing
        /// accumulation, then Invest-Bonus, each checked on the main insurance or any supplement.
        /// For example, a main insurance with Invest-Bonus plus a supplement with interest-bearing
        /// accumulation gives the interest phrase.
        /// </summary>
        public string LiefereTextVariableBT003_Z23(BT_Produkt _prod)
        {
            var verzinsAnsammlung = false;
            var investAnsammlung = false;

            foreach (var za in _prod.GetZusatzVersicherungen())
            {
                if (za.HatVerzinslicheAnsammlung())
                    verzinsAnsammlung = true;
                if (za.HatInvestBonus())
                    investAnsammlung = true;
            }
            var prod = _prod.GetHauptVersicherung();

            if (prod.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107)
                return " sowie der Wert aus der Überschussbeteiligung";
            else if (prod.HatVerzinslicheAnsammlung() | verzinsAnsammlung)
                return " und die verzinslich angesammelten Überschussanteile";
            else if (prod.HatInvestBonus() | investAnsammlung)
                return " sowie der Wert der Fondsanteile aus dem Invest-Bonus";
            return "";
        }

        /// <summary>
        /// Returns "werden" in exactly the cases where Z23 returns a non-empty phrase, so the verb
        /// agrees with that text.
        /// </summary>
        public string LiefereTextVariableBT003_Z24(BT_Produkt _prod)
        {
            bool verzinsAnsammlung = false;

            foreach (BT_Elementarprodukt za in _prod.GetZusatzVersicherungen())
            {
                if (za.HatVerzinslicheAnsammlung()
                    || za.HatInvestBonus())
                    verzinsAnsammlung = true;
            }
            var prod = _prod.GetHauptVersicherung();

            if (prod.HatVerzinslicheAnsammlung()
                || prod.HatInvestBonus()
                || verzinsAnsammlung
                || prod.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107)
                return "werden";
            return "wird";
        }

        /// <summary>
        /// Only a single-premium payment mode on the main insurance selects the single-premium
        /// wording.
        /// </summary>
        public string LiefereTextVariableBT003_Z25(BT_Produkt _prod)
        {
            var zahlweise = _prod.GetHauptVersicherung().GetZahlweise();

            if (zahlweise == BT_ST_Zahlungsweise.Einmalig_6)
                return "der entrichtete Einmalbeitrag";
            return "die bis zum Todeszeitpunkt entrichteten Beiträge";
        }

        #endregion eigentlicher Text Baustein 003
    }
}
