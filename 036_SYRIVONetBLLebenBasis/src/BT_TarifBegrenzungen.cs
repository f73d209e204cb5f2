/*
 * Answers tariff-limit queries for a life product: age, duration, sum and premium bounds, and the
 * allowed discount levels, payment modes, stages and riders. On first use, an embedded zipped
 * resource is parsed into static two-level dictionaries, one per limit sheet. Each query turns the
 * product into a tariff key with ErzeugeTarifstring and TarifSplitAusTarifBezeichnung, reads the
 * matching row under a static lock in ExcelSuche, and picks the sub-row by sparte, person and
 * stage in LiefereResult. HoleMinMax or the Suche methods then turn the row's columns into bounds,
 * depending on ZeroGrenzen, ErweiterteGrenzen, user rights and whether BAV is set, so set these
 * properties before querying. A separate hard-coded per-Sparte table, built lazily, serves
 * MinMaxFuerTarifgruppe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using BT_Basis = SYRIVO.Net.BL.Basis.BT_Basis;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Instances only carry per-query settings (generation, limit flags, user, partner list). Every
    /// parsed sheet, the duplicate log and the hard-coded tables are static, so all instances share
    /// them and they are loaded at most once per process.
    /// </summary>
    public class BT_TarifBegrenzungen
    {
        #region public

        /// <summary>
        /// Nothing is initialised here; the public properties and Partnerliste are read on each
        /// query and default to 0, false and null until the caller assigns them.
        /// </summary>
        public BT_TarifBegrenzungen() { }

        #region public enums

        /// <summary>
        ///  Hier werden einfach alle Zeilen aller Begrenzungsblätter aufgezählt
        /// </summary>
        public enum BT_BegrenzungsblattEnum
        {
            /// <summary>
            /// The resource names each sheet "m_beschr" plus one of these member names.
            /// KompletteBegrenzungslisteEinlesen uses that name to pick the static field, and
            /// EntsprechendesBegrenzungsblattHolenNeu maps each member back to it.
            /// </summary>
            Eintrittsalter,

            Endalter,

            VersDauer,

            BeitrDauer,

            VersSumme,

            Beitraege,

            BeitrSumme,

            HinterblRente,

            Garantiezeit,

            /// <summary>
            /// This is the one sheet for which ExcelSuche builds the tariff string with both
            /// ErzeugeTarifstring flags set to false; every other sheet uses true, true.
            /// </summary>
            Rabatte,

            Zuzahlung,

            ZuzahlungTermin,

            Stufen,

            /// <summary>
            /// For this sheet TarifSplitAusTarifBezeichnung always ends the key with "N", whatever
            /// the tariff string contains.
            /// </summary>
            Zahlweisen,

            /// <summary>
            /// SucheZusatzversicherungen reads FaZusatz instead of this sheet when the user holds
            /// FA_ErlaubteZVS.
            /// </summary>
            Zusatz,

            /// <summary>
            ///  Familie schützen Zusatz
            /// </summary>
            FaZusatz,

            /// <summary>
            ///  Dynamik-Prozent
            /// </summary>
            Dynamik,

            /// <summary>
            ///  Dynamik-Endalter
            /// </summary>
            DynamikEndAlter
        }

        #region enums

        /// <summary>
        /// Person innerhalb eines Vertrags bzw. Tarifs: Versicherte Person, Mitversicherter, Versorger, Kind oder Ältere
        /// </summary>
        public enum BT_PersonEnum
        {
            /// <summary>
            /// PersonenrolleAusEnum turns the first five members into the person codes used in
            /// sub-row keys (VP, MVP, Versorger, Kind, Aeltere).
            /// </summary>
            VersichertePerson,

            Mitversicherter,

            Versorger,

            Kind,

            Aeltere,
            /// <summary>
            /// PersonenrolleAusEnum has no code for this member or the ones after it and returns
            /// null, so LiefereResult skips every person-specific key and only matches keys without
            /// a person part.
            /// </summary>
            Nicht_Definiert,
            Dritte_Person,
            ZweitePerson,
            erstePerson,
            zweitePerson,
        }

        #endregion

        /// <summary>
        /// MinMaxFuerTarifgruppe switches on this value. Some members select Sparte labels from the
        /// hard-coded Eintrittsalter table, while others return fixed bounds.
        /// </summary>
        public enum BT_SparteInnerhalbBegrenzungenEnum
        {
            BasisRente,

            ZulagenRente,

            PrivateRente,

            Berufsunfaehigkeit,

            PflegeRente,

            LebensVersicherung
        }

        public enum ZVS { BUZB, BUZBp, BUZR, BUZRa, BUZRd, BUZRR, UBUZUB, UBUZUR, UZ, RZ, TZ, SH }

        #endregion

        #region Tarifbegrenzungen FÜR NEUES WERK:

        /// <summary>
        /// Outer key is keyNeu1 from the resource row, and it must equal the key
        /// TarifSplitAusTarifBezeichnung builds, because ExcelSuche looks it up with that. Inner
        /// key is keyNeu2 (a combination of stage, person code and sparte); the value is the
        /// 21-slot value array. This field also serves as the loaded flag: parsing runs while it is
        /// still null.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrEintrittsalterNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrEndalterNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrVersDauerNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrBeitrDauerNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrVersSummeNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrBeitraegeNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrBeitrSummeNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrHinterblRenteNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrGarantiezeitNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrRabatteNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrZuzahlungNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrZuzahlungTerminNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrStufenNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrZahlweisenNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrZusatzNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrFaZusatzNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrDynamikNeu;
        private static Dictionary<string, Dictionary<string, string[]>> m_beschrDynamikEndAlterNeu;

        #endregion

        /// <summary>
        /// Partnerliste der aktuellen Produkte (wird nicht gespeichert), nötig um Berufsgruppen von Risikoträgern zu erkennen
        /// </summary>
        public BT_List<BT_Partner> Partnerliste;

        /// <summary>
        /// sucht alle zugelässigen Rabatte (Tarifieren - schnell - Begrenzungen)
        /// </summary>
        public List<BT_AuswahlEintrag<string>> SucheRabatte(BT_Produkt _lebenProdukt, bool _mitarbeiterAnzeigen)
        {
            // Stays empty when there is no main insurance; otherwise it is filled in a fixed
            // order, Einzeltarif first, then group levels, then the re-added K1/K2 entries,
            // Mitarbeiter, Umwandlung and Honorartarif.
            var ret = new List<BT_AuswahlEintrag<string>>();

            // The main insurance is checked before the sheet lookup, so a product without one
            // never reaches ExcelSuche and yields an empty list.
            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null) { return ret; }

            // Row of the Rabatte sheet; only the exact text "1" counts as allowed. If no row
            // matches, LiefereResult returns 21 empty strings, so every flag below is false and at
            // most Einzeltarif can be offered.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.Rabatte, _lebenProdukt);

            // All rights default to false, which is what applies when no user is set: group levels
            // are then not blocked, while Mitarbeiter, Umwandlung, Honorar and the exception
            // rights stay off.
            var gruppenTarifVerboten = false;
            var rentengruppenTarifVerboten = false;
            var mitarbeiterTarif = false;
            var mitarbeiterTarifBav = false;
            var umwandlungErlaubt = false;
            var honorartarifErlaubt = false;
            var nettotarifErlaubt = false;
            var einzeltarifZusatzversicherungErlaubt = false;
            var k3ErlaubtIstPrivat = false;

            // Each flag is set independently; several blocking and granting rights may hold at
            // once, and the later conditions decide which one wins.
            if (AktuellerBenutzer != null)
            {

                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_GruppentarifeGesperrt)) { gruppenTarifVerboten = true; }
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_PflegeRenteGruppentarifeGesperrt)) { rentengruppenTarifVerboten = true; }
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_MitarbeitertarifeErlaubt)) { mitarbeiterTarif = true; }
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.bAV_MitarbeitertarifeErlaubt)) { mitarbeiterTarifBav = true; }
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_UTarifeErlaubt)) { umwandlungErlaubt = true; }
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_HonorartarifeErlaubt)) { honorartarifErlaubt = true; }
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.bAV_NettotarifeErlaubt)) { nettotarifErlaubt = true; }
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_Nxx23K2_obwohl_L_GuppentarifeGesperrt)) { einzeltarifZusatzversicherungErlaubt = true; }
                // This one is a tariff access (IstTarifVorhanden), not a right, and it only opens
                // K3 for private products in combination with the main insurance checks below.
                if (AktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_Nxx04K3_PrivatLeben_Erlaubt)) { k3ErlaubtIstPrivat = true; }
            }

            // All conditions must hold: a capital life product with a main insurance that has
            // constant death benefit, is conventional, is not VWL, has no joint lives, is not
            // without health questions, is not lifelong and has no Erlebensfallleistung40.
            var k3ErlaubtIstPrivatNurBestimme = false;
            if (k3ErlaubtIstPrivat && _lebenProdukt.IstKapitalLebensversicherung()
                && hauptVersicherung.HatTodesfallleistungKonstant()
                && hauptVersicherung.IstKonventionell() && !hauptVersicherung.IstVWL() && !hauptVersicherung.HatVerbundeneLeben()
                && !hauptVersicherung.IstOhneGesundheitsfragen() && !hauptVersicherung.IstLebenslangerTarif()
                && !hauptVersicherung.HatErlebensfallleistung40()){
                    k3ErlaubtIstPrivatNurBestimme = true;
            }

            // K3 gibt es bei bav nur unter bestimmten Voraussetzungen
            var k3 = (_lebenProdukt.IstBav() && (!_lebenProdukt.IstUnterstuetzungskasse() || !_lebenProdukt.IstNbl())) || _lebenProdukt.IstKapitalisierungsTarif() || k3ErlaubtIstPrivatNurBestimme;

            if (AktuellerBenutzer != null && _lebenProdukt.IstUnterstuetzungskasse()
                && _lebenProdukt.IstAuslagerungPensionszusage()
                && hauptVersicherung.IstSofortbeginnend()
                && hauptVersicherung.IstBisex()
                && !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen))
            {
                k3 = false; // k3 ist nur erlaubt für Sofortrenten bav Versicherungen, bei dem die VN==AN ist
            }

            // Used only for the K5 check; K5 is offered only for bAV products.
            var bav = _lebenProdukt.IstBav();

            // When allowed, Einzeltarif is always the first entry of the returned list.
            if (IstEinzeltarifErlaubt(_lebenProdukt, hauptVersicherung, AktuellerBenutzer)){
                ret.Add(BT_TarifstufeInfo.Einzeltarif.AuswahlEintrag());
            }

            // Column layout of the Rabatte row: positions 0, 1, 2, 5, 6 and 7 are the K1, K2, K3,
            // K5, K6 and K7 levels, 8 is Mitarbeiter, 9 Umwandlung and 10 Honorartarif.
            var k1s = excel[0] == "1";
            var k2s = excel[1] == "1";
            var k3s = excel[2] == "1";
            var k5s = excel[5] == "1";
            var k6s = excel[6] == "1";
            var k7s = excel[7] == "1";
            var mitarbeiterExcelString = excel[8] == "1";
            var umwandlungExcelString = excel[9] == "1";
            var honorartarifExcelstring = excel[10] == "1";

            // A Honorartarif right suppresses every group level here, just like the two
            // group-tariff blocks do.
            if (!gruppenTarifVerboten && !rentengruppenTarifVerboten && !honorartarifErlaubt)
            {
                if (k1s) { ret.Add(BT_TarifstufeInfo.K1.AuswahlEintrag()); }
                if (k2s) { ret.Add(BT_TarifstufeInfo.K2.AuswahlEintrag()); }
                if (k3 && k3s) { ret.Add(BT_TarifstufeInfo.K3.AuswahlEintrag()); }
                if (bav && k5s) { ret.Add(BT_TarifstufeInfo.K5.AuswahlEintrag()); }
                // From generation 27 on, columns 6 and 7 are the K6 and K7 levels. For generation
                // 26 and below the same columns decide Mitarbeiter and Umwandlung further down,
                // and columns 8 and 9 are not read.
                if (TarifGenerationKurzform > 26)
                {
                    // K6 and K7 are only offered for products without bAV data or for a
                    // Direktversicherung.
                    if ((_lebenProdukt.BAV == null) || (_lebenProdukt.IstDirektversicherung()))
                    {
                        if (k6s) { ret.Add(BT_TarifstufeInfo.K6.AuswahlEintrag()); }
                        if (k7s) { ret.Add(BT_TarifstufeInfo.K7.AuswahlEintrag()); }
                    }
                }
            }

            // This K2 can come in even when group tariffs are blocked. The Any check keeps the
            // list free of a second K2 when the block above already added one.
            if (_lebenProdukt.IstBestattungsversorgung() && k2s && einzeltarifZusatzversicherungErlaubt)
            {
                // s. Test-Bug-Nr. 27345

                // den K2 nur anhängen, falls er nicht bereits vorhanden ist
                if (!ret.Any(x => x.Schluessel == BT_TarifstufeInfo.K2.Schluessel)) { ret.Add(BT_TarifstufeInfo.K2.AuswahlEintrag()); }
            }

            // bAV exceptions per funding route: the rights named "obwohl ... gesperrt" re-add K1
            // or K2 only if the sheet allows them, and always without duplicating an entry already
            // present.
            if (_lebenProdukt.IstBav() && (AktuellerBenutzer != null))
            {
                if (_lebenProdukt.IstUnterstuetzungskasse())
                {
                    if (k2s && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_UKasse_K2_obwohl_L_GuppentarifeGesperrt))
                    {
                        // den K2 nur anhängen, falls er nicht bereits vorhanden ist
                        if (!ret.Any(x => x.Schluessel == BT_TarifstufeInfo.K2.Schluessel)) { ret.Add(BT_TarifstufeInfo.K2.AuswahlEintrag()); }
                    }
                }
                else if (_lebenProdukt.IstDirektversicherung())
                {
                    // For a Direktversicherung, K1 and K2 are checked separately, so a user may
                    // get one without the other.
                    if (k1s && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_DV_K1_obwohl_L_GruppentarifeGesperrt))
                    {
                        // den K1 nur anhängen, falls er nicht bereits vorhanden ist
                        if (!ret.Any(x => x.Schluessel == BT_TarifstufeInfo.K1.Schluessel)) { ret.Add(BT_TarifstufeInfo.K1.AuswahlEintrag()); }
                    }
                    if (k2s && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_DV_K2_obwohl_L_GruppentarifeGesperrt))
                    {
                        // den K2 nur anhängen, falls er nicht bereits vorhanden ist
                        if (!ret.Any(x => x.Schluessel == BT_TarifstufeInfo.K2.Schluessel)) { ret.Add(BT_TarifstufeInfo.K2.AuswahlEintrag()); }
                    }
                }
            }

            // The caller's _mitarbeiterAnzeigen must be true in every case. The bAV right only
            // counts when the product has BAV data with a Durchfuehrungsweg value.
            if ((mitarbeiterTarif || (mitarbeiterTarifBav && (_lebenProdukt.BAV != null) && _lebenProdukt.BAV.Durchfuehrungsweg.HasValue)) && _mitarbeiterAnzeigen)
            {
                if (TarifGenerationKurzform > 26)
                {
                    if (mitarbeiterExcelString) { ret.Add(BT_TarifstufeInfo.Mitarbeiter.AuswahlEintrag()); }
                }
                else
                {
                    if (k6s) { ret.Add(BT_TarifstufeInfo.Mitarbeiter.AuswahlEintrag()); }
                }
            }
            // Like Mitarbeiter, the column checked depends on the generation: column 9 from
            // generation 27, column 7 before.
            if (umwandlungErlaubt)
            {
                if (TarifGenerationKurzform > 26)
                {
                    if (umwandlungExcelString) { ret.Add(BT_TarifstufeInfo.Umwandlung.AuswahlEintrag()); }
                }
                else
                {
                    if (k7s) { ret.Add(BT_TarifstufeInfo.Umwandlung.AuswahlEintrag()); }
                }
            }
            // The Honorartarif column 10 is read when the user has the Honorartarif right, or the
            // Nettotarif right on a product that has BAV data.
            if ((honorartarifErlaubt) || (nettotarifErlaubt && (_lebenProdukt.BAV != null)))
            {
                if (honorartarifExcelstring) { ret.Add(BT_TarifstufeInfo.Honorartarif.AuswahlEintrag()); }
            }

            // The entries are produced by the AuswahlEintrag() calls; the list may hold none, in
            // which case an empty list is returned rather than null.
            return ret;
        }

        /// <summary>
        /// The checks run in order and the first decisive one wins. A user right blocking
        /// Einzeltarif overrides every product rule, including a null product.
        /// </summary>
        private static bool IstEinzeltarifErlaubt(BT_Produkt _produkt, BT_Elementarprodukt _hv, IBT_Benutzer _benutzer)
        {
            // This check runs before the null checks, so it also blocks when no product or main
            // insurance is given.
            if ((_benutzer != null) && (_benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_EinzeltarifeGesperrt)))
            {
                return false;
            }

            // Without a product or main insurance nothing else can be checked, and Einzeltarif is
            // allowed.
            if ((_produkt == null) || (_hv == null)) { return true; }

            // A capital-forming main insurance with attribute _13, or a pension main insurance
            // with attribute _3, never gets Einzeltarif.
            if ((_hv is BT_KapitalbildendeVersicherung && _hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut._13)) ||
                (_hv is BT_Rente && _hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut._3)))
            {
                return false;
            }

            // Inside the Unterstützungskasse, Einzeltarif needs one of the three cases below; any
            // other combination returns false.
            if (_produkt.IstUnterstuetzungskasse())
            {
                // Matches the case in which SucheRabatte drops K3. Here Einzeltarif is allowed
                // without any extra right.
                if (_produkt.IstAuslagerungPensionszusage() && _hv.IstSofortbeginnend() && _hv.IstBisex()){
                    return true;
                }

                // Example: a Unterstützungskasse product without Auslagerung, immediate start and
                // bisex gets Einzeltarif only with Bav_ZeroGrenzen; if it is not bisex it gets it
                // without any right.
                if (_hv.IstSofortbeginnend())
                {
                    if ((_benutzer != null) && (_benutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen))) { return true; }
                    if (!_hv.IstBisex()) { return true; }
                }

                // An Auslagerung contract with a duration of at most one year is also allowed,
                // even when it does not start immediately.
                if (_produkt.IstAuslagerungPensionszusage() && (_hv.DauerInJahren() <= 1)) { return true; }

                return false;
            }

            // Every product outside the Unterstützungskasse that passed the attribute checks is
            // allowed.
            return true;
        }

        /// <summary>
        /// sucht die Zeile mit dem entsprechenden Namen aus dem Stufensheet (tarifieren - schnell - begrenzung)
        /// </summary>
        public List<BT_AuswahlEintrag<string>> SucheStufen(BT_Produkt _lebenProdukt)
        {
            // The product attributes of the main insurance are passed to BT_StufeInfo.Create, so
            // the display text of a stage can differ per main insurance.
            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            var ret = new List<BT_AuswahlEintrag<string>>();

            // The Stufen row keeps all stages as a single space-separated text in its first cell;
            // the array is replaced by the split parts.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.Stufen, _lebenProdukt);
            // For example, a cell "1 3" becomes the parts "1" and "3"; an empty cell becomes a
            // single empty part.
            excel = excel[0].Split(' ');
            var prodktAttribute = hauptVersicherung.Produktattribut.ToList();

            if (excel.Count() <= 0) { return ret; }

            foreach (var stufe in excel)
            {
                // Empty parts from an empty cell or repeated spaces are skipped. Every other part
                // must be an integer text, otherwise Convert.ToInt32 throws FormatException.
                if (String.IsNullOrEmpty(stufe)) { continue; }

                // The key is the raw stage text from the sheet; the display text comes from
                // BT_StufeInfo for that stage number.
                ret.Add(new BT_AuswahlEintrag<string>(stufe, BT_StufeInfo.Create(prodktAttribute, Convert.ToInt32(stufe)).Text));
            }

            return ret;
        }

        /// <summary>
        /// sucht die Zeile mit den entsprechenden Namen aus dem Zahlweisesheet (tarifieren - schnell - begrenzung)
        /// </summary>
        public List<BT_AuswahlEintrag<string>> SucheZahlweisen(BT_Produkt _lebenProdukt, IBT_Benutzer _aktuellerBenutzer)
        {
            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            // Single premium starts as allowed; the checks below can change this flag, and their
            // order decides the result.
            var einmal = true;

            if (BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_KeineEinmalbeitraege, _aktuellerBenutzer)) // wenn einmalbeiträge verboten werden diese ausgehend vom benutzer immer faslch eingelesen
            {
                einmal = false;
            }

            // A DaxRente product loses single premium when the user has this tariff access.
            if (_lebenProdukt.IstDaxRente() && BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_KeineDaxRenteEinmalbeitrag, _aktuellerBenutzer))
                einmal = false;

            // Within this branch the permitting tariff access is checked last, so it overrides
            // both earlier denials. Example: a conventional main insurance with
            // L_KeineEinmalbeitraege and L_BieneMajaEinmalbeitraegeErlaubt keeps single premium.
            if (hauptVersicherung.IstBieneMaja())
            {
                // Bug-Nr. 34621
                if (hauptVersicherung.IstKonventionell() && BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_KeineBieneMajaKonventionellEinmalbeitraege, _aktuellerBenutzer))
                    einmal = false;

                if (BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_BieneMajaEinmalbeitraegeErlaubt, _aktuellerBenutzer))
                    einmal = true;
            }

            // This check runs after every other one, so a Unterstützungskasse without Auslagerung
            // never offers single premium, whatever access the user has.
            if (_lebenProdukt.IstUnterstuetzungskasseKeineAuslagerung()) { einmal = false; }

            var ret = new List<BT_AuswahlEintrag<string>>();

            // The Zahlweisen key always ends in "N" (see TarifSplitAusTarifBezeichnung). Positions
            // 0 to 4 are monthly, quarterly, half-yearly, yearly and single, and each is allowed
            // only by the text "1".
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.Zahlweisen, _lebenProdukt);

            var monatErlaubt = excel[0] == "1";
            var vierteljaehrlichErlaubt = excel[1] == "1";
            var halbjaehrlichErlaubt = excel[2] == "1";
            var jaehrlichErlaubt = excel[3] == "1";
            var einmaligErlaubt = excel[4] == "1";

            // With a premium deposit, single premium is never offered.
            if (_lebenProdukt.HatBeitragsdepot())
            {
                // With a premium deposit and a conventional main insurance, only yearly can be
                // returned; every other deposit product gets the four periodic modes the sheet
                // allows.
                if ((hauptVersicherung != null) && (hauptVersicherung.IstKonventionell()))
                {
                    if (jaehrlichErlaubt) { ret.Add(BT_ZahlweiseInfo.Jaehrlich.AuswahlEintrag()); }
                }
                else
                {
                    if (monatErlaubt) { ret.Add(BT_ZahlweiseInfo.Monatlich.AuswahlEintrag()); }
                    if (vierteljaehrlichErlaubt) { ret.Add(BT_ZahlweiseInfo.Vierteljaehrlich.AuswahlEintrag()); }
                    if (halbjaehrlichErlaubt) { ret.Add(BT_ZahlweiseInfo.Halbjaehrlich.AuswahlEintrag()); }
                    if (jaehrlichErlaubt) { ret.Add(BT_ZahlweiseInfo.Jaehrlich.AuswahlEintrag()); }
                }
            }
            else
            {
                if (monatErlaubt) { ret.Add(BT_ZahlweiseInfo.Monatlich.AuswahlEintrag()); }
                if (vierteljaehrlichErlaubt) { ret.Add(BT_ZahlweiseInfo.Vierteljaehrlich.AuswahlEintrag()); }
                if (halbjaehrlichErlaubt) { ret.Add(BT_ZahlweiseInfo.Halbjaehrlich.AuswahlEintrag()); }
                if (jaehrlichErlaubt) { ret.Add(BT_ZahlweiseInfo.Jaehrlich.AuswahlEintrag()); }
                // Single premium needs both the sheet column and the result of the access checks
                // above.
                if (einmal && einmaligErlaubt) { ret.Add(BT_ZahlweiseInfo.Einmalig.AuswahlEintrag()); }
            }

            return ret;
        }

        /// <summary>
        /// sucht aus der Zusatzversicherungsliste die Zeile mit dem Namen des Zusatzbausteins (tarifieren - schnell - begrenzung)
        /// </summary>
        public List<BT_AuswahlEintrag<string>> SucheZusatzversicherungen(BT_Produkt _lebenProdukt, BT_PersonEnum? _personEnum)
        {
            // Returns null, not an empty list, when there is no main insurance, so callers must
            // handle null.
            if (_lebenProdukt.GetHauptVersicherung() == null) { return null; }

            // Without a role, the person is an empty string. Roles PersonenrolleAusEnum does not
            // know give null; in both cases only sub-rows without a person part can match.
            var person = _personEnum != null ? PersonenrolleAusEnum((BT_PersonEnum)_personEnum) : string.Empty;

            // The right switches the whole lookup to the family-protection sheet; nothing is
            // merged from the normal Zusatz sheet.
            var benutzerzugriffFaForZVS = BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.FA_ErlaubteZVS, AktuellerBenutzer);
            var begrenzungsblatt = BT_BegrenzungsblattEnum.Zusatz;
            if (benutzerzugriffFaForZVS) { begrenzungsblatt = BT_BegrenzungsblattEnum.FaZusatz; }

            // The person code takes part in the sub-row match, so the same tariff can give
            // different rider values for different roles.
            var excel = ExcelSuche(begrenzungsblatt, _lebenProdukt, person);

            // Always nine entries with fixed keys in this order, filled from positions 0 to 8 of
            // the row; the Count checks yield empty strings whenever the array is shorter than the
            // position read.
            return new List<BT_AuswahlEintrag<string>> {
                new BT_AuswahlEintrag<string> { Schluessel = "BUZ-B", Wert = excel.Count() > 0 ? excel[0] : string.Empty },
                new BT_AuswahlEintrag<string> { Schluessel = "BUZ-Bp", Wert = excel.Count() > 1 ? excel[1] : string.Empty },
                new BT_AuswahlEintrag<string> { Schluessel = "BUZ-R", Wert = excel.Count() > 2 ? excel[2] : string.Empty },
                new BT_AuswahlEintrag<string> { Schluessel = "BUZ-Ra", Wert = excel.Count() > 3 ? excel[3] : string.Empty },
                new BT_AuswahlEintrag<string> { Schluessel = "BUZ-Rd", Wert = excel.Count() > 4 ? excel[4] : string.Empty },
                new BT_AuswahlEintrag<string> { Schluessel = "BUZ-RR", Wert = excel.Count() > 5 ? excel[5] : string.Empty },
                new BT_AuswahlEintrag<string> { Schluessel = "UBUZ-UB", Wert = excel.Count() > 6 ? excel[6] : string.Empty },
                new BT_AuswahlEintrag<string> { Schluessel = "UBUZ-UR", Wert = excel.Count() > 7 ? excel[7] : string.Empty },
                new BT_AuswahlEintrag<string> { Schluessel = "SH", Wert = excel.Count() > 8 ? excel[8] : string.Empty }
            };
        }

        #endregion

        #region private


        /// <summary>
        /// Held by ExcelSuche around the whole lookup, including the first load, so parsing and
        /// reading the static sheet dictionaries never run on two threads at once.
        /// </summary>
        private static object synchronisationLock = new object();

        /// <summary>
        /// Called only from ExcelSuche while the lock is held. It parses the resource once, and
        /// then only while the Eintrittsalter dictionary is still null.
        /// </summary>
        private static void KompletteBegrenzungslisteEinlesen()
        {
            try
            {
                if (m_beschrEintrittsalterNeu == null)
                {
                    // The embedded Begrenzungen resource is unpacked into one text holding every
                    // row of every sheet.
                    var alleBegrenzungenAlsString = BT_AllgemeineFunktionen.EntpackenZip(Resources.Begrenzungen, null, PdfHelfer.BtpdfPasswort);

                    // Nothing is parsed, and the Eintrittsalter field stays null, so the next
                    // ExcelSuche call tries the load again.
                    if (string.IsNullOrWhiteSpace(alleBegrenzungenAlsString)) { return; }

                    // Each '$'-separated record is one row of one sheet.
                    var begrenzungsblaetterAsArray = alleBegrenzungenAlsString.Split('$');

                    for (var i = 0; i < begrenzungsblaetterAsArray.Length - 1; i++) // - 1, weil letzte Zeile nur ein $-Zeichen enthält
                    {
                        // Field 0 names the sheet, fields 1 to 8 make up the keys and fields 9
                        // onward are the values.
                        var begrenzungen = begrenzungsblaetterAsArray[i].Split(';');

                        var blatt = begrenzungen[0];

                        var w1 = begrenzungen[1]; // alte Generation, Werkkennzeichen - z.B. P
                        var w2 = begrenzungen[2]; // neue Generation, Werk - z.B. FRP
                        var w3 = begrenzungen[3]; // neue Generation - Tarif - z.B. V05
                        var w4 = begrenzungen[4]; // neue Generation - Zusatzangabe - z.B. G

                        var w5 = begrenzungen[5]; // alte Generation, aber mit vorgezogenen Paketattributen - z.B. T
                        var w6 = begrenzungen[6]; // alte Generation, aber mit vorgezogenen Paketattributen - z.B. GP
                        var w7 = begrenzungen[7]; // alte Generation, aber mit vorgezogenen Paketattributen - z.B. 05P
                        var w8 = begrenzungen[8]; // alte Generation, aber mit vorgezogenen Paketattributen - z.B. 05H

                        // Example: a row with only the new-generation fields FRP, V05 and G filled
                        // and the other key fields empty gives keyNeu1 "FRPV05G".
                        var keyNeu1 = w1 + w2 + w3 + w4 + w7;
                        // Matched in LiefereResult against stage, person code and sparte
                        // combinations. When all three fields are empty the key is "", the sub-row
                        // used when no stage, person or sparte matches.
                        var keyNeu2 = w5 + w6 + w8;

                        // Every value array has 21 slots. A row with fewer values leaves trailing
                        // nulls, which LiefereResult later turns into empty strings; a row with
                        // more than 21 values makes Array.Copy throw.
                        var werte = new string[21];
                        Array.Copy(begrenzungen, 9, werte, 0, (begrenzungen.Length - 9));

                        // The dictionary for a sheet is created on its first row. A sheet name not
                        // listed here is skipped silently, and its field stays null.
                        switch (blatt)
                        {
                            case "m_beschrEintrittsalter":
                                if (m_beschrEintrittsalterNeu == null) { m_beschrEintrittsalterNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrEintrittsalterNeu, "Eintrittsalter", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrEndalter":
                                if (m_beschrEndalterNeu == null) { m_beschrEndalterNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrEndalterNeu, "Endalter", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrVersDauer":
                                if (m_beschrVersDauerNeu == null) { m_beschrVersDauerNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrVersDauerNeu, "Versicherungsdauer", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrBeitrDauer":
                                if (m_beschrBeitrDauerNeu == null) { m_beschrBeitrDauerNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrBeitrDauerNeu, "Beitragsdauer", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrVersSumme":
                                if (m_beschrVersSummeNeu == null) { m_beschrVersSummeNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrVersSummeNeu, "Versicherungssumme", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrBeitraege":
                                if (m_beschrBeitraegeNeu == null) { m_beschrBeitraegeNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrBeitraegeNeu, "Beiträge", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrBeitrSumme":
                                if (m_beschrBeitrSummeNeu == null) { m_beschrBeitrSummeNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrBeitrSummeNeu, "Beitragssumme", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrHinterblRente":
                                if (m_beschrHinterblRenteNeu == null) { m_beschrHinterblRenteNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrHinterblRenteNeu, "Hinterbliebenenrente", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrGarantiezeit":
                                if (m_beschrGarantiezeitNeu == null) { m_beschrGarantiezeitNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrGarantiezeitNeu, "Rentengarantiezeit", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrRabatte":
                                if (m_beschrRabatteNeu == null) { m_beschrRabatteNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrRabatteNeu, "Rabatte", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrZuzahlung":
                                if (m_beschrZuzahlungNeu == null) { m_beschrZuzahlungNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrZuzahlungNeu, "Zuzahlungsbetrag", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrZuzahlungTermin":
                                if (m_beschrZuzahlungTerminNeu == null) { m_beschrZuzahlungTerminNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrZuzahlungTerminNeu, "Zuzahlungstermin", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrStufen":
                                if (m_beschrStufenNeu == null) { m_beschrStufenNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrStufenNeu, "Stufen", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrZahlweisen":
                                if (m_beschrZahlweisenNeu == null) { m_beschrZahlweisenNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrZahlweisenNeu, "Zahlweisen", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrZusatz":
                                if (m_beschrZusatzNeu == null) { m_beschrZusatzNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrZusatzNeu, "Zusatzversicherungen", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrFaZusatz":
                                if (m_beschrFaZusatzNeu == null) { m_beschrFaZusatzNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrFaZusatzNeu, "Familienschutz-ZV", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrDynamik":
                                if (m_beschrDynamikNeu == null) { m_beschrDynamikNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrDynamikNeu, "Dynamik-%", werte, keyNeu1, keyNeu2);
                                break;

                            case "m_beschrDynamikEndAlter":
                                if (m_beschrDynamikEndAlterNeu == null) { m_beschrDynamikEndAlterNeu = new Dictionary<string, Dictionary<string, string[]>>(); }
                                FuelleBegrenzungNeu(m_beschrDynamikEndAlterNeu, "Dynamik-Endalter", werte, keyNeu1, keyNeu2);
                                break;
                        }
                    }

                    // Duplicates never abort loading. They are only collected in dubletten and
                    // stop execution when a debugger is attached.
                    if (!string.IsNullOrWhiteSpace(dubletten) && System.Diagnostics.Debugger.IsAttached) { System.Diagnostics.Debugger.Break(); }
                }
            }

            catch (Exception ex)
            {
                // Logs under Datenmanagement with the method name and rethrows, so a load failure
                // reaches the ExcelSuche caller while the lock is released.
                Log4BT.Fehler(BT_LogBereich.Datenmanagement, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }


        /// <summary>
        /// Static text with one line per duplicate found during loading, in the form "sheet label -
        /// keyNeu1 - keyNeu2".
        /// </summary>
        private static string dubletten;

        /// <summary>
        /// The first row stored for a keyNeu1/keyNeu2 pair wins; each later row with the same pair
        /// is only recorded in dubletten and never replaces the stored values.
        /// </summary>
        private static void FuelleBegrenzungNeu(Dictionary<string, Dictionary<string, string[]>> _zubefuellendeBegrenzungen, String _dublettenTxt, string[] _werte, string _keyNeu1, string _keyNeu2)
        {
            Dictionary<string, string[]> internesDictionaryAnPosition1;

            // One inner dictionary per tariff key, created on the first row for that key.
            if (!_zubefuellendeBegrenzungen.TryGetValue(_keyNeu1, out internesDictionaryAnPosition1))
            {
                internesDictionaryAnPosition1 = new Dictionary<string, string[]>();
                _zubefuellendeBegrenzungen.Add(_keyNeu1, internesDictionaryAnPosition1);
            }

            // The label passed by the caller (for example "Beitragsdauer") names the sheet in the
            // duplicate line.
            if (internesDictionaryAnPosition1.ContainsKey(_keyNeu2))
            {
                // Diese Reaktion auf doppelte Paketattribut-Begrenzungen meint, dass zwei Begrenzungstabellen "nachvollziehbare" (vgl. jeweilige Logikbaustein des betreffenden Werkes) Paketattributkombinationen mit den gleichen Parmetern belegt wurden.
                // Das ist gefährlich, denn es könnte irgendwann später jemand versuchen, eins der Begrenzungsblätter abzuleiten, um aus ihm heraus dann schneller zu prüfen, ob eine geplante Generation erfolgen kann.

                if (string.IsNullOrWhiteSpace(dubletten)) { dubletten = _dublettenTxt + " - " + _keyNeu1; }
                else { dubletten += "\n" + _dublettenTxt + " - " + _keyNeu1; }

                // A duplicate on the empty sub-row key lists only the sheet label and the tariff
                // key.
                if (!string.IsNullOrWhiteSpace(_keyNeu2)) { dubletten += " - " + _keyNeu2; }

            }
            else { internesDictionaryAnPosition1.Add(_keyNeu2, _werte); }
        }

        /// <summary>
        /// Returns the same static dictionary instance the loader filled, or null when that sheet
        /// never appeared in the resource.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string[]>> EntsprechendesBegrenzungsblattHolenNeu(BT_BegrenzungsblattEnum _begrenzungsblattEnum)
        {
            switch (_begrenzungsblattEnum)
            {
                case BT_BegrenzungsblattEnum.Eintrittsalter:
                    return m_beschrEintrittsalterNeu;

                case BT_BegrenzungsblattEnum.Endalter:
                    return m_beschrEndalterNeu;

                case BT_BegrenzungsblattEnum.VersDauer:
                    return m_beschrVersDauerNeu;

                case BT_BegrenzungsblattEnum.BeitrDauer:
                    return m_beschrBeitrDauerNeu;

                case BT_BegrenzungsblattEnum.VersSumme:
                    return m_beschrVersSummeNeu;

                case BT_BegrenzungsblattEnum.Beitraege:
                    return m_beschrBeitraegeNeu;

                case BT_BegrenzungsblattEnum.BeitrSumme:
                    return m_beschrBeitrSummeNeu;

                case BT_BegrenzungsblattEnum.HinterblRente:
                    return m_beschrHinterblRenteNeu;

                case BT_BegrenzungsblattEnum.Garantiezeit:
                    return m_beschrGarantiezeitNeu;

                case BT_BegrenzungsblattEnum.Rabatte:
                    return m_beschrRabatteNeu;

                case BT_BegrenzungsblattEnum.Zuzahlung:
                    return m_beschrZuzahlungNeu;

                case BT_BegrenzungsblattEnum.ZuzahlungTermin:
                    return m_beschrZuzahlungTerminNeu;

                case BT_BegrenzungsblattEnum.Stufen:
                    return m_beschrStufenNeu;

                case BT_BegrenzungsblattEnum.Zahlweisen:
                    return m_beschrZahlweisenNeu;

                case BT_BegrenzungsblattEnum.Zusatz:
                    return m_beschrZusatzNeu;

                case BT_BegrenzungsblattEnum.FaZusatz:
                    return m_beschrFaZusatzNeu;

                case BT_BegrenzungsblattEnum.Dynamik:
                    return m_beschrDynamikNeu;

                case BT_BegrenzungsblattEnum.DynamikEndAlter:
                    return m_beschrDynamikEndAlterNeu;

                // Reached only for values outside the enum's named members.
                default:
                    return null;
            }
        }

        /// <summary>
        /// zentrale suchfunktion für alle anderen suchfunktionen
        /// sucht sich das entsprechende excelsheet, damit die entsprechende zeile, und nimmt die entsprechende werte
        /// </summary>
        /// <returns>array mit den werten</returns>
        private string[] ExcelSuche(BT_BegrenzungsblattEnum _begrenzungsblattEnum, BT_Produkt _lebenProdukt, string _person = "")
        {
            // A missing product gives a zero-length array, unlike an unmatched lookup, which gives
            // 21 empty strings.
            if (_lebenProdukt == null) { return new string[] { }; }

            // The tariff string, key building, loading and lookup all run under the same static
            // lock.
            lock (synchronisationLock)
            {
                var tarifBez = String.Empty;
                // Rabatte builds its tariff string with both flags false and every other sheet
                // with both flags true, so the same product can give different keys for the
                // Rabatte sheet and for the rest.
                if (_begrenzungsblattEnum == BT_BegrenzungsblattEnum.Rabatte)
	            {
                    tarifBez = BT_LebenBasis.ErzeugeTarifstring(_lebenProdukt, false, false, Partnerliste);
	            }
                else
	            {
                    tarifBez = BT_LebenBasis.ErzeugeTarifstring(_lebenProdukt, true, true, Partnerliste);
	            }
                // The key has the form werk + generation + tarif + rabatt + einmalbeitrag and must
                // equal keyNeu1 of a resource row to find anything.
                var tarif = TarifSplitAusTarifBezeichnung(tarifBez, _begrenzungsblattEnum);

                // Stays empty when there is no main insurance or it has no Tarifstufe; an empty
                // stage takes no part in the sub-row match.
                var stufe = "";
                var hauptVersicherung2 = _lebenProdukt.GetHauptVersicherung();
                if (hauptVersicherung2 != null)
                {
                    if (hauptVersicherung2.Tarifstufe.HasValue)
                    {
                        stufe = hauptVersicherung2.Tarifstufe.ToString();
                    }
                }
                // If the product is both kinds, "BV" is set last and wins over "BM".
                var sparte = "";
                if (_lebenProdukt.IstHauptversicherungBieneMaja()) { sparte = "BM"; }
                if (_lebenProdukt.IstBestattungsversorgung()) { sparte = "BV"; }

                // The first query of the process pays for unpacking and parsing; later calls
                // return right after the null check.
                KompletteBegrenzungslisteEinlesen();
                var aktuellesBegrenzungsblatt = EntsprechendesBegrenzungsblattHolenNeu(_begrenzungsblattEnum);
                // Sparte, stage and person only select the sub-row; the tariff key selects the row
                // set.
                var result = LiefereResult(tarif, stufe, _person, sparte, aktuellesBegrenzungsblatt);

                return result;
            }
        }

        private static string[] LiefereResult(string _tarifInfo, string _stufe, string _person, string _sparte, Dictionary<string, Dictionary<string, string[]>> _aktuellesBegrenzungsblatt)
        {
            var gefunden = false;
            // Starts as 21 nulls, which become empty strings below when nothing matches.
            var result = new string[21];

            Dictionary<string, string[]> models;
            // An unknown tariff key skips the search and leaves the empty result, but the sparte
            // retry below still runs once.
            if (_aktuellesBegrenzungsblatt.TryGetValue(_tarifInfo, out models))
            {
                // The first sub-row the enumeration meets that fits any accepted key wins.
                // Example: stage "2", person "VP", sparte "BM" accepts "BM", "VPBM", "2BM" and
                // "2VPBM"; the retry without sparte accepts "", "VP", "2" and "2VP".
                foreach (var model in models)
                {
                    // der Rabatt = alle Kombis sind erlaubt
                    if ((model.Key == _sparte) || (!string.IsNullOrWhiteSpace(_person) && (model.Key == (_person + _sparte))) || (!string.IsNullOrWhiteSpace(_stufe) && (model.Key == (_stufe + _sparte))) // Unter der Annahme, dass bei der Erfassung der der GP &GPF -position auch immer Sparte reingetreten wird
                        || (!string.IsNullOrWhiteSpace(_person) && !string.IsNullOrWhiteSpace(_stufe) && (model.Key == (_stufe + _person + _sparte))))
                    {
                        gefunden = true;
                        result = model.Value;
                        break;
                    }
                }
            }

            // When a row was found, result is the stored array itself, so its nulls are replaced
            // in the shared sheet data too.
            for (var i = 0; i < result.Length; i++) { if (result[i] == null) { result[i] = ""; } }

            // Only one retry: the recursive call passes an empty sparte, so it cannot recurse
            // again.
            if (!gefunden && !string.IsNullOrWhiteSpace(_sparte))
            {
                return LiefereResult(_tarifInfo, _stufe, _person, "", _aktuellesBegrenzungsblatt);
            }
            else { return result; }
        }

        /// <summary>
        /// testet welche werte (Int32) eine wertuntergrenze und eine wertobergrenze (Int32) erzeugen sollen
        /// </summary>
        private void HoleMinMax(BT_Produkt _lebenProdukt, string[] _werte, out int? _min, out int? _max)
        {
            // Row layout for the lower bound: 0 column K, 1 column K1, 2 column M, 3 column M1, 4
            // the zero-limit value.
            var spalteK = _werte[0];
            var spalteK1 = _werte[1];
            var spalteM = _werte[2];
            var spalteM1 = _werte[3];
            var zeroMin = _werte[4];

            // Priority for the lower bound: zero column under ZeroGrenzen; M1 for bAV under
            // ErweiterteGrenzen; M for bAV; K1 without ErweiterteGrenzen; else K. Example: a
            // non-bAV row with K "14" and K1 "16" gives 16, or 14 when ErweiterteGrenzen is true.
            if ((zeroMin != "") && ZeroGrenzen) { _min = Convert.ToInt32(zeroMin); }
            else if ((_lebenProdukt.BAV != null) && (spalteM1 != "") && ErweiterteGrenzen) { _min = Convert.ToInt32(spalteM1); }
            else if ((_lebenProdukt.BAV != null) && (spalteM != "")) { _min = Convert.ToInt32(spalteM); }
            else if ((spalteK1 != "") && !ErweiterteGrenzen) { _min = Convert.ToInt32(spalteK1); }
            else if (spalteK != "") { _min = Convert.ToInt32(spalteK); }
            else { _min = null; }

            // Row layout for the upper bound: 5 column O, 6 column O1, 7 column N, 8 column N1, 9
            // the zero-limit value.
            var spalteO = _werte[5];
            var spalteO1 = _werte[6];
            var spalteN = _werte[7];
            var spalteN1 = _werte[8];
            var zeroMax = _werte[9];

            // Same priority as the lower bound. The plain O column is ignored when it holds "n" or
            // "**", which leaves the bound null. Any other non-integer text throws FormatException
            // from Convert.ToInt32.
            if ((zeroMax != "") && ZeroGrenzen) { _max = Convert.ToInt32(zeroMax); }
            else if ((_lebenProdukt.BAV != null) && (spalteN1 != "") && ErweiterteGrenzen) { _max = Convert.ToInt32(spalteN1); }
            else if ((_lebenProdukt.BAV != null) && (spalteN != "")) { _max = Convert.ToInt32(spalteN); }
            else if ((spalteO1 != "") && !ErweiterteGrenzen) { _max = Convert.ToInt32(spalteO1); }
            else if ((spalteO != "") && (spalteO != "n") && (spalteO != "**")) { _max = Convert.ToInt32(spalteO); }
            else { _max = null; }
        }

        /// <summary>
        /// testet welche werte (Decimal) eine wertuntergrenze und eine wertobergrenze (Decimal) erzeugen sollen
        /// </summary>
        private void HoleMinMax(BT_Produkt _lebenProdukt, string[] _werte, out decimal? _min, out decimal? _max)
        {
            // Decimal variant with the same column layout and priority as the int overload;
            // Convert.ToDecimal uses the current culture.
            var zeroMin = _werte[4];
            var spalteM1 = _werte[3];
            var spalteM = _werte[2];
            var spalteK1 = _werte[1];
            var spalteK = _werte[0];

            // Same order as for the int lower bound: zero column, then M1 and M for bAV, then K1
            // and K.
            if ((zeroMin != "") && ZeroGrenzen) { _min = Convert.ToDecimal(zeroMin); }
            else if ((_lebenProdukt.BAV != null) && (spalteM1 != "") && ErweiterteGrenzen) { _min = Convert.ToDecimal(spalteM1); }
            else if ((_lebenProdukt.BAV != null) && (spalteM != "")) { _min = Convert.ToDecimal(spalteM); }
            else if ((spalteK1 != "") && !ErweiterteGrenzen) { _min = Convert.ToDecimal(spalteK1); }
            else if (spalteK != "") { _min = Convert.ToDecimal(spalteK); }
            else { _min = null; }

            var zeroMax = _werte[9];
            var spalteN1 = _werte[8];
            var spalteN = _werte[7];
            var spalteO1 = _werte[6];
            var spalteO = _werte[5];

            // Here only "n" in column O leaves the bound null; "**" would reach Convert.ToDecimal.
            if ((zeroMax != "") && ZeroGrenzen) { _max = Convert.ToDecimal(zeroMax); }
            else if ((_lebenProdukt.BAV != null) && (spalteN1 != "") && ErweiterteGrenzen) { _max = Convert.ToDecimal(spalteN1); }
            else if ((_lebenProdukt.BAV != null) && (spalteN != "")) { _max = Convert.ToDecimal(spalteN); }
            else if ((spalteO1 != "") && !ErweiterteGrenzen) { _max = Convert.ToDecimal(spalteO1); }
            else if ((spalteO != "") && (spalteO != "n")) { _max = Convert.ToDecimal(spalteO); }
            else { _max = null; }
        }

        /// <summary>
        /// Hier dürfen als erstens keine Leerzeichen, und als zweites keine Sonderzeichen den String trennen,
        /// wir erhalten den Tarifsplit (bestehend aus Werk, Generation, Tarif und Werkzusatz) aus dem Tarif
        /// </summary>
        public static void TarifSplitAusTarifBezeichnung(string _work, BT_BegrenzungsblattEnum? _begrenzungsblattEnum,
            out string _werk, out string _generation, out string _tarif, out string _werkzusatz, out String _rabatt, out String _einmalbeitrag)
        {
            // Reset
            _werk = null;
            // Every output is reset first, so an empty input returns six nulls.
            _generation = null;
            _tarif = null;
            _werkzusatz = null;
            _einmalbeitrag = null;
            _rabatt = null;

            // A blank tariff string leaves all parts null; the string overload then returns an
            // empty key.
            if (string.IsNullOrWhiteSpace(_work)) { return; }

            // abweichend-Info entfernen
            if (_work.Contains("*"))
            {
                // Everything from the first "*F", or else from the first "*M", is cut off; a "*"
                // followed by any other letter stays in the text.
                if (_work.Contains("*F")) { _work = _work.Remove(_work.IndexOf("*F")); }
                else if (_work.Contains("*M")) { _work = _work.Remove(_work.IndexOf("*M")); }
            }

            // If the text has no digit at all, the whole text becomes the werk, and generation and
            // tarif stay empty.
            _werk = Regex.Replace(_work, @"\d.*", ""); // alle Zeilen, die mit 8 anfangen finden wir im Tab P:S. Werk ist mehrstellig (z.B. "FRV"), wir brauchen "alles bis auf die Zahlen"

            _generation = Regex.Match(_work, @"\d{2}").ToString(); // 10 -30
            _work = Regex.Replace(_work, @"^[A-Z|Ö]*\d{2}", ""); // nimmt die führenden Werk- und Generationszeichen raus - damit nur noch der Tarif steht.

            // The two digits after the generation form the tarif, for example "05" in "FRV2605G".
            _tarif = Regex.Match(_work, @"^\d{2}").ToString(); // Hier fällt dann die 05 raus / oder 10
            _work = Regex.Replace(_work, @"^\d{2}", "");

            // The K alternative needs a following character that is not a digit, '{', '1' or '}',
            // so "K2" adds nothing while "KG" appends "K".
            var _tar_special_name = Regex.Match(_work, @"(BIV|DV|V|D|T|F|K[^\d{1}])").ToString(); // nur K;  also ohne nachfolgende Zahl
            if (!String.IsNullOrWhiteSpace(_tar_special_name))
            {
                if (_tar_special_name.Contains("K")) { _tarif += "K"; }
                else { _tarif += _tar_special_name; }
            }

            // Only the first match anywhere in the rest counts; it is appended to the tarif, so
            // the combined key already contains the werkzusatz.
            var _werk_special_name = Regex.Match(_work, @"(CRG|CRS|CR|G|S|C|P)");
            _werkzusatz = _werk_special_name.ToString(); // Hier fällt dann das G raus
            if (!String.IsNullOrWhiteSpace(_werkzusatz))
            {
                _tarif += _werkzusatz;
            }

            // Leading letters from this set are removed before the discount level is searched.
            _work = Regex.Replace(_work, @"^[BCDGIRSTV]+", "");

            // Example "FRV2605GK2": werk "FRV", generation "26", tarif "05G", rest "K2", so rabatt
            // is "K2" and einmalbeitrag "N"; the combined key is "FRV2605GK2N".
            Match _exp = Regex.Match(_work, @"(H|M|K1|K2|K3U|K4|K5|K6|K7|K3|U)");
            _rabatt = _exp.ToString();
            // Without a discount code the level is "E". Example "FRV2605GE" gives "FRV2605GEJ", or
            // "FRV2605GEN" for the Zahlweisen sheet.
            if (_rabatt == "")
            {
                _rabatt = "E";
            }


            // Vorteil ist so, dass nicht unterschieden werden muss, ob QS oder Basis, sondern die QS ist in den Basis-saetzen schon erfasst 

            // --------------------------------------------------------------------------------
            // --- Zahlweise ---
            if (_begrenzungsblattEnum == BT_BegrenzungsblattEnum.Zahlweisen)
            {
                // _einmalbeitrag is null at this point, so the result is exactly "N".
                _einmalbeitrag += "N";
            }
            else
            {
                // Any "E" in the remaining text counts as single premium, including an "E" that
                // also became the default discount level.
                if (_work.Contains("E"))
                {
                    _einmalbeitrag += "J";
                }
                else
                {
                    _einmalbeitrag += "N"; // nein muss immer drin sein
                }
            }
        }

        /// <summary>
        /// Variant used by ExcelSuche. It joins the split parts into the outer key of the sheet
        /// dictionaries and drops the separate werkzusatz, which the tarif already contains.
        /// </summary>
        public static string TarifSplitAusTarifBezeichnung(string _work, BT_BegrenzungsblattEnum? _begrenzungsblattEnum)
        {
            TarifSplitAusTarifBezeichnung(_work, _begrenzungsblattEnum, out var _werk, out var _gene, out var _tarif, out var _workuz, out var _rabatt, out var _einmalbeitrag);
            // Example: werk "FRV", generation "26", tarif "05G", rabatt "K2", einmalbeitrag "N"
            // give "FRV2605GK2N".
            return _werk + _gene + _tarif + _rabatt + _einmalbeitrag;
        }

        /// <summary>
        /// sucht das Eintrittsalter unter den V2-Begrenzungen heraus (erwartete version: BT_02.03.01)
        /// </summary>
        public void SucheEintrittsalter(BT_Produkt _lebenProdukt, out int? _min, out int? _max, BT_PersonEnum _personenRolle)
        {
            // The person code takes part in the sub-row match, so different roles can get
            // different entry ages for the same tariff.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.Eintrittsalter, _lebenProdukt, PersonenrolleAusEnum(_personenRolle));
            HoleMinMax(_lebenProdukt, excel, out _min, out _max);
        }

        /// <summary>
        /// sucht die Versicherungsdauer unter den V2-Begrenzungen heraus (erwartete version: BT_02.03.01)
        /// </summary>
        public void SucheVersicherungsdauer(BT_Produkt _lebenProdukt, out int? _min, out int? _max)
        {
            // The lower bound stays null when the row has no value.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.VersDauer, _lebenProdukt);
            HoleMinMax(_lebenProdukt, excel, out _min, out _max);
            // A missing upper bound becomes 99.
            if (_max == null) { _max = 99; }
        }

        /// <summary>
        /// sucht, ob ein "Rumpfbeginn" in der Excel-Liste vorliegt
        /// </summary>
        public Boolean? SucheRumpfbeginn(BT_Produkt _lebenProdukt)
        {
            // Reads the Versicherungsdauer row again and uses column 10 of it.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.VersDauer, _lebenProdukt);
            if (excel != null)
            {
                var rumpfbeginn = excel[10];
                if (rumpfbeginn != null)
                {
                    // Only the text "1" gives true; an unmatched row has "" there and gives false.
                    return rumpfbeginn == "1";
                }
            }
            return false;
        }

        /// <summary>
        /// sucht die Beitragszahlungsdauer unter den V2-Begrenzungen heraus (erwartete version: BT_02.03.01)
        /// </summary>
        public void SucheBeitragszahlungsdauer(BT_Produkt _lebenProdukt, out int? _min, out int? _max)
        {
            // Each query runs ExcelSuche once; the result is not cached per product.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.BeitrDauer, _lebenProdukt);

            // falls die Liste komplett leer ist, gibt es keine Beitragsdauer
            if (excel.All(_wert => string.IsNullOrEmpty(_wert))) { _min = -1; _max = -1; return; }

            // Reached only when at least one of the 21 values is non-empty; otherwise both bounds
            // are -1.
            HoleMinMax(_lebenProdukt, excel, out _min, out _max);
        }

        /// <summary>
        /// sucht die Beitragssumme unter den V2-Begrenzungen heraus (erwartete version: BT_02.03.01)
        /// </summary>
        public void SucheBeitragsSumme(BT_Produkt _lebenProdukt, out decimal? _min, out decimal? _max)
        {
            // Decimal bounds through the decimal HoleMinMax overload, parsed with the current
            // culture.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.BeitrSumme, _lebenProdukt);
            HoleMinMax(_lebenProdukt, excel, out _min, out _max);
        }

        /// <summary>
        /// sucht die VV-Versicherungssumme o. die Leistung unter den V2-Begrenzungen heraus (erwartete version: BT_02.03.01)
        /// </summary>
        public void SucheVersicherungssummeOderLeistung(BT_Produkt _lebenProdukt, out decimal? _min, out decimal? _max)
        {
            // Same decimal column rules as SucheBeitragsSumme, on the Versicherungssumme sheet.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.VersSumme, _lebenProdukt);
            HoleMinMax(_lebenProdukt, excel, out _min, out _max);
        }

        /// <summary>
        /// sucht die Dynamik-Prozent unter den V2-Begrenzungen heraus (erwartete version: BT_02.03.01)
        /// </summary>
        public void SucheDynamikProzent(BT_Produkt _lebenProdukt, out int? _min, out int? _max)
        {
            // Int bounds from the Dynamik sheet; no default is applied when a bound is missing.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.Dynamik, _lebenProdukt);
            HoleMinMax(_lebenProdukt, excel, out _min, out _max);
        }

        /// <summary>
        /// sucht den Dynamikendbetrag unter den V2-Begrenzungen heraus (erwartete version: BT_02.03.01)
        /// </summary>
        public void SucheDynamikEndalter(BT_Produkt _lebenProdukt, out int? _min, out int? _max)
        {
            // The sheet result is only the start: the funding-route rule and the defaults below
            // can change both bounds.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.DynamikEndAlter, _lebenProdukt);
            HoleMinMax(_lebenProdukt, excel, out _min, out _max);

            // Direktversicherung or Pensionskasse without attribute _8 and without DaxRente gets
            // the upper bound -1, which the sign flip below turns into 1.
            if (_lebenProdukt.IstDirektversicherung() || _lebenProdukt.IstPensionskasse())
            {
                var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
                if ((hauptVersicherung != null) && (!hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut._8)) && (!hauptVersicherung.IstDaxRente()))
                {
                    _max = -1;
                }
            }

            // Missing bounds become 0, so this method never returns null.
            if (_max == null) { _max = 0; }
            if (_min == null) { _min = 0; }
            // A negative upper bound is turned positive, for example -3 becomes 3.
            if (_max < 0) { _max *= -1; }
        }

        /// <summary>
        /// sucht die Hinterblieben-Rente unter den V2-Begrenzungen heraus (erwartete version: BT_02.03.01)
        /// </summary>
        public void SucheHinterblRente(BT_Produkt _lebenProdukt, out int? _min, out int? _max)
        {
            // Plain int lookup on the Hinterbliebenenrente sheet with no defaults.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.HinterblRente, _lebenProdukt);
            HoleMinMax(_lebenProdukt, excel, out _min, out _max);
        }

        /// <summary>
        /// sucht die Zuzahlung unter den V2-Begrenzungen heraus (erwartete version: BT_02.03.01)
        /// </summary>
        public void SucheZuzahlungsbetrag(BT_Produkt _lebenProdukt, out int? _min, out int? _max)
        {
            // Int bounds, so amount columns in this sheet must hold whole numbers or
            // Convert.ToInt32 throws.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.Zuzahlung, _lebenProdukt);
            HoleMinMax(_lebenProdukt, excel, out _min, out _max);
        }

        /// <summary>
        /// sucht die Zuzahlungstermin unter den V2-Begrenzungen heraus (erwartete version: BT_02.03.01)
        /// </summary>
        public void SucheZuzahlungstermin(BT_Produkt _lebenProdukt, out int? _min, out int? _max)
        {
            // Plain int lookup on the Zuzahlungstermin sheet; bounds stay null when the row is
            // empty.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.ZuzahlungTermin, _lebenProdukt);
            HoleMinMax(_lebenProdukt, excel, out _min, out _max);
        }

        /// <summary>
        /// sucht das Endalter unter den V2-Begrenzungen heraus (erwartete version: BT_02.03.01)
        /// </summary>
        public void SucheEndalter(BT_Produkt _lebenProdukt, out int? _min, out int? _max, BT_PersonEnum _personenRolle)
        {
            // Role-dependent like SucheEintrittsalter; the person code selects the sub-row.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.Endalter, _lebenProdukt, PersonenrolleAusEnum(_personenRolle));
            HoleMinMax(_lebenProdukt, excel, out _min, out _max);
            // A missing upper bound becomes 100; the lower bound may stay null.
            if (_max == null) { _max = 100; }
        }

        /// <summary>
        /// sucht die Beitraege unter den V2-Begrenzungen heraus (erwartete version: BT_02.03.01)
        /// </summary>
        public void SucheBeitraege(BT_Produkt _lebenProdukt, out decimal? _min, out decimal? _max)
        {
            // Same column priority as HoleMinMax, but written out here so the amounts can be
            // parsed with a fixed culture.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.Beitraege, _lebenProdukt);
            // German culture: a comma is the decimal separator and a dot groups thousands, so
            // "1.234,56" is read as 1234.56.
            var inv = new System.Globalization.CultureInfo("de-De");

            // The zero-limit columns 4 and 9 are read with Convert.ToInt32 and no culture; the
            // other columns go through the German culture.
            if ((excel[4] != "") && ZeroGrenzen) { _min = Convert.ToInt32(excel[4]); }
            else if ((_lebenProdukt.BAV != null) && (excel[3] != "") && ErweiterteGrenzen) { _min = Convert.ToDecimal(excel[3], inv); }
            else if ((_lebenProdukt.BAV != null) && (excel[2] != "")) { _min = Convert.ToDecimal(excel[2], inv); }
            else if ((excel[1] != "") && !ErweiterteGrenzen) { _min = Convert.ToDecimal(excel[1], inv); }
            else if (excel[0] != "") { _min = Convert.ToDecimal(excel[0], inv); }
            else { _min = null; }

            // Upper bound: only "n" in column 5 leaves it null.
            if ((excel[9] != "") && ZeroGrenzen) { _max = Convert.ToInt32(excel[9]); }
            else if ((_lebenProdukt.BAV != null) && (excel[8] != "") && ErweiterteGrenzen) { _max = Convert.ToDecimal(excel[8], inv); }
            else if ((_lebenProdukt.BAV != null) && (excel[7] != "")) { _max = Convert.ToDecimal(excel[7], inv); }
            else if ((excel[6] != "") && !ErweiterteGrenzen) { _max = Convert.ToDecimal(excel[6], inv); }
            else if ((excel[5] != "") && (excel[5] != "n")) { _max = Convert.ToDecimal(excel[5], inv); }
            else { _max = null; }
        }

        /// <summary>
        /// sucht die Rentengarantiezeit unter den V2-Begrenzungen heraus (erwartete version: BT_02.03.01)
        /// </summary>
        public void SucheRentengarantiezeit(BT_Produkt _lebenProdukt, out int? _min, out int? _max)
        {
            // Plain int lookup on the Rentengarantiezeit sheet with no defaults.
            var excel = ExcelSuche(BT_BegrenzungsblattEnum.Garantiezeit, _lebenProdukt);
            HoleMinMax(_lebenProdukt, excel, out _min, out _max);
        }

        /// <summary>
        /// The returned codes are the person parts of the sub-row keys in the resource; they are
        /// compared exactly.
        /// </summary>
        private static string PersonenrolleAusEnum(BT_PersonEnum _personenrolle)
        {
            switch (_personenrolle)
            {
                case BT_PersonEnum.VersichertePerson:
                    return "VP";

                case BT_PersonEnum.Mitversicherter:
                    return "MVP";

                case BT_PersonEnum.Versorger:
                    return "Versorger";

                case BT_PersonEnum.Kind:
                    return "Kind";

                case BT_PersonEnum.Aeltere:
                    return "Aeltere";

                // Nicht_Definiert, Dritte_Person, ZweitePerson, erstePerson and zweitePerson end
                // here with null.
                default:
                    return null;
            }
        }

        #endregion
        
        /// <summary>
        /// Compared with 26 in SucheRabatte to decide whether columns 6/7 or 8/9 drive Mitarbeiter
        /// and Umwandlung.
        /// </summary>
        public int TarifGenerationKurzform { get; set; }
        /// <summary>
        /// When true, HoleMinMax and the Beitraege logic use the M1/N1 columns for bAV and skip the
        /// K1/O1 columns; GetValueForMin/Max then read columns 0 and 5 only.
        /// </summary>
        public bool ErweiterteGrenzen { get; set; }
        /// <summary>
        /// When true, a non-empty zero-limit column (4 or 9) wins over every other column.
        /// </summary>
        public bool ZeroGrenzen { get; set; }
        public BT_Person VP { get; set; }
        public BT_Person MVP { get; set; }
        /// <summary>
        /// Source of all rights and tariff accesses. When null, SucheRabatte treats every right as
        /// absent, and the BT_Basis checks receive null.
        /// </summary>
        public IBT_Benutzer AktuellerBenutzer { get; set; }

        /// <summary>
        /// Filled by fillDictionaryTB; only the Eintrittsalter, VersDauer and ZuzahlungTermin lists
        /// receive items, and every other list stays empty.
        /// </summary>
        private static List<excelItem> tb_m_beschrEintrittsalter;
        private static List<excelItem> tb_m_beschrEndalter;
        private static List<excelItem> tb_m_beschrVersDauer;
        private static List<excelItem> tb_m_beschrBeitrDauer;
        private static List<excelItem> tb_m_beschrVersSumme;
        private static List<excelItem> tb_m_beschrBeitraege;
        private static List<excelItem> tb_m_beschrBeitrSumme;
        private static List<excelItem> tb_m_beschrHinterblRente;
        private static List<excelItem> tb_m_beschrGarantiezeit;
        private static List<excelItem> tb_m_beschrRabatte;
        private static List<excelItem> tb_m_beschrZuzahlung;
        private static List<excelItem> tb_m_beschrZuzahlungTermin;
        private static List<excelItem> tb_m_beschrStufen;
        private static List<excelItem> tb_m_beschrZahlweisen;
        private static List<excelItem> tb_m_beschrZusatz;
        private static List<excelItem> tb_m_beschrFaZusatz;
        private static List<excelItem> tb_m_beschrDynamik;
        private static List<excelItem> tb_m_beschrDynamikEndAlter;
        /// <summary>
        /// Null until the first call of TarifspezifischeBegrenzungen. It is assigned last, after
        /// all lists are filled, so a non-null value means the tables are complete.
        /// </summary>
        private static Dictionary<BT_BegrenzungsblattEnum, List<excelItem>> tb_m_beschrSammlung;

        /// <summary>
        /// Separate from synchronisationLock, so building these tables never waits for a parse of
        /// the resource.
        /// </summary>
        private static object synchronisationLockTarifspezifischeBegrenzungen = new object();
        /// <summary>
        /// Builds the hard-coded per-Sparte tables on first access. The backing fields and the
        /// lock are static, so only one instance builds them.
        /// </summary>
        public Dictionary<BT_BegrenzungsblattEnum, List<excelItem>> TarifspezifischeBegrenzungen
        {
            get
            {
                lock (synchronisationLockTarifspezifischeBegrenzungen)
                {
                    // Checked inside the lock, so a second caller that waited finds the tables
                    // already built.
                    if (tb_m_beschrSammlung == null)
                    {
                        // The lists must exist before fillDictionaryTB runs, because it adds
                        // straight into these static fields.
                        tb_m_beschrEintrittsalter = new List<excelItem>();
                        tb_m_beschrEndalter = new List<excelItem>();
                        tb_m_beschrVersDauer = new List<excelItem>();
                        tb_m_beschrBeitrDauer = new List<excelItem>();
                        tb_m_beschrVersSumme = new List<excelItem>();
                        tb_m_beschrBeitraege = new List<excelItem>();
                        tb_m_beschrBeitrSumme = new List<excelItem>();
                        tb_m_beschrHinterblRente = new List<excelItem>();
                        tb_m_beschrGarantiezeit = new List<excelItem>();
                        tb_m_beschrRabatte = new List<excelItem>();
                        tb_m_beschrZuzahlung = new List<excelItem>();
                        tb_m_beschrZuzahlungTermin = new List<excelItem>();
                        tb_m_beschrStufen = new List<excelItem>();
                        tb_m_beschrZahlweisen = new List<excelItem>();
                        tb_m_beschrZusatz = new List<excelItem>();
                        tb_m_beschrFaZusatz = new List<excelItem>();
                        tb_m_beschrDynamik = new List<excelItem>();
                        tb_m_beschrDynamikEndAlter = new List<excelItem>();
                        fillDictionaryTB();

                        // Every enum member gets an entry, so indexing by any member finds a list,
                        // even if it is empty.
                        tb_m_beschrSammlung = new Dictionary<BT_BegrenzungsblattEnum, List<excelItem>>() {
                    { BT_BegrenzungsblattEnum.Eintrittsalter, tb_m_beschrEintrittsalter },
                    { BT_BegrenzungsblattEnum.Endalter, tb_m_beschrEndalter },
                    { BT_BegrenzungsblattEnum.VersDauer, tb_m_beschrVersDauer },
                    { BT_BegrenzungsblattEnum.BeitrDauer, tb_m_beschrBeitrDauer },
                    { BT_BegrenzungsblattEnum.VersSumme, tb_m_beschrVersSumme },
                    { BT_BegrenzungsblattEnum.Beitraege, tb_m_beschrBeitraege },
                    { BT_BegrenzungsblattEnum.BeitrSumme, tb_m_beschrBeitrSumme },
                    { BT_BegrenzungsblattEnum.HinterblRente, tb_m_beschrHinterblRente },
                    { BT_BegrenzungsblattEnum.Garantiezeit, tb_m_beschrGarantiezeit },
                    { BT_BegrenzungsblattEnum.Rabatte, tb_m_beschrRabatte },

                    { BT_BegrenzungsblattEnum.Zuzahlung, tb_m_beschrZuzahlung },
                    { BT_BegrenzungsblattEnum.ZuzahlungTermin, tb_m_beschrZuzahlungTermin },

                    { BT_BegrenzungsblattEnum.Stufen, tb_m_beschrStufen },
                    { BT_BegrenzungsblattEnum.Zahlweisen, tb_m_beschrZahlweisen },
                    { BT_BegrenzungsblattEnum.Zusatz, tb_m_beschrZusatz },
                    { BT_BegrenzungsblattEnum.FaZusatz, tb_m_beschrFaZusatz },
                    { BT_BegrenzungsblattEnum.Dynamik, tb_m_beschrDynamik },
                    { BT_BegrenzungsblattEnum.DynamikEndAlter, tb_m_beschrDynamikEndAlter },
                    };
                    }
                }

                // Returns the same shared dictionary to every caller.
                return tb_m_beschrSammlung;
            }
        }

        /// <summary>
        ///  Wird für Versorger u.ä gebraucht um einen personenunabhängigen min/max-Value zu bekommen.
        /// </summary>
        public void MinMaxFuerTarifgruppe(BT_SparteInnerhalbBegrenzungenEnum _gruppe, BT_BegrenzungsblattEnum _begrenzungsblattEnum, out int? _min, out int? _max)
        {
            // Stays empty for every sheet except Eintrittsalter, so other sheets give null for
            // both bounds.
            List<excelItem> tariflists = new List<excelItem>();

            // Enumerating the property also triggers the one-time build of the tables.
            if (_begrenzungsblattEnum == BT_BegrenzungsblattEnum.Eintrittsalter)
                foreach (KeyValuePair<BT_BegrenzungsblattEnum, List<excelItem>> kvp in TarifspezifischeBegrenzungen)
                {
                    if (kvp.Key == BT_BegrenzungsblattEnum.Eintrittsalter)
                        foreach (excelItem item in kvp.Value)
                        {
                            // The switch runs per item, so the cases with fixed values return on
                            // the first item seen without looking at the table.
                            switch (_gruppe)
                            {
                                case BT_SparteInnerhalbBegrenzungenEnum.BasisRente:
                                    if (item == null) { break; }
                                    // Labels must match exactly, including the surrounding spaces.
                                    // Example without ErweiterteGrenzen: the three BasisRente rows
                                    // give K1 values 14, 14 and 16 and O1 values 74, 63 and 85, so
                                    // the bounds are 14 and 85.
                                    if (item.Sparte == " Konventionelle BasisRente " || item.Sparte == " Konzept-BasisRente " || item.Sparte == " Fonds-BasisRente ")
                                        tariflists.Add(item);
                                    break;
                                case BT_SparteInnerhalbBegrenzungenEnum.ZulagenRente:
                                    if (item == null) { break; }
                                    // Example without ErweiterteGrenzen: K1 values 16 and 14, and
                                    // O1 values 55 and 61, give the bounds 14 and 61.
                                    if (item.Sparte == " Fonds-ZulagenRente " || item.Sparte == " konventionelle ZulagenRente ")
                                        tariflists.Add(item);
                                    break;
                                case BT_SparteInnerhalbBegrenzungenEnum.PrivateRente:
                                    // Fixed bounds, whatever the table and the limit flags say.
                                    _min = 0;
                                    _max = 86;
                                    return;
                                case BT_SparteInnerhalbBegrenzungenEnum.Berufsunfaehigkeit:
                                    _min = 5;
                                    // With Bav_ZeroGrenzen the upper bound is null, meaning no
                                    // upper limit is returned.
                                    if (BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen, AktuellerBenutzer)) _max = null;
                                    else _max = 55;
                                    return;
                                case BT_SparteInnerhalbBegrenzungenEnum.PflegeRente:
                                    _min = 15;
                                    _max = 75;
                                    return;
                                case BT_SparteInnerhalbBegrenzungenEnum.LebensVersicherung:
                                    if (item == null) { break; }
                                    // Example: the four rows give K1 values 14, 14, 8, 14 and O1
                                    // values 70, 73, 70, 53, so the bounds are 8 and 73; with
                                    // ErweiterteGrenzen the O column gives 80 instead.
                                    if (item.Sparte == " Kapital-Lebensversicherung " || item.Sparte == " Risiko-Lebensversicherung " || item.Sparte == " Fonds-Lebensversicherung "
                                        || item.Sparte == " Vermögensbildende Lebensversicherung ")
                                        tariflists.Add(item);
                                    break;
                            }
                        }
                }

            // Only reached for the groups that collect table rows, or for sheets other than
            // Eintrittsalter; an empty list gives null for both bounds.
            _min = GetValueForMin(tariflists);
            _max = GetValueForMax(tariflists);
        }


        /// <summary>
        /// Smallest lower bound over all items, using K1 (position 1) unless ErweiterteGrenzen,
        /// else K (position 0).
        /// </summary>
        public int? GetValueForMin(List<excelItem> _items)
        {
            // An empty list yields null rather than a number.
            if (_items.Count < 1) { return null; }
            int? ret = null;
            // The start value comes from the first item; the loop below still visits that item
            // again.
            if (_items[0].Values[1] != "" && !ErweiterteGrenzen) ret = Convert.ToInt32(_items[0].Values[1]); // k1
            else if (_items[0].Values[0] != "") ret = Convert.ToInt32(_items[0].Values[0]); // k

            // Any item with neither column filled makes the whole result null, even if other items
            // have values.
            foreach (excelItem item in _items)
            {
                if (item.Values[1] != "" && !ErweiterteGrenzen)
                {
                    int tmp = Convert.ToInt32(item.Values[1]);
                    if (ret > tmp) ret = tmp;
                }
                else if (item.Values[0] != "")
                {
                    int tmp = Convert.ToInt32(item.Values[0]);
                    if (ret > tmp) ret = tmp;
                }
                else return null;
            }
            // Example: K1 values 16 then 14 give 14.
            return ret;
        }

        /// <summary>
        /// Largest upper bound over all items, using O1 (position 6) unless ErweiterteGrenzen, else
        /// O (position 5).
        /// </summary>
        public int? GetValueForMax(List<excelItem> _items)
        {
            if (_items.Count < 1) { return null; }
            // Overwritten by the first item's value when it has one; otherwise 0 is the start
            // value for the comparison.
            var ret = 0;
            if (_items[0].Values[6] != "" && !ErweiterteGrenzen) ret = Convert.ToInt32(_items[0].Values[6]); //o1
            else if (_items[0].Values[5] != "") ret = Convert.ToInt32(_items[0].Values[5]); //o

            // As with the lower bound, one item without either column makes the result null.
            foreach (excelItem item in _items)
            {
                if (item.Values[6] != "" && !ErweiterteGrenzen)
                {
                    int tmp = Convert.ToInt32(item.Values[6]);
                    if (ret < tmp) ret = tmp;
                }
                else if (item.Values[5] != "")
                {
                    int tmp = Convert.ToInt32(item.Values[5]);
                    if (ret < tmp) ret = tmp;
                }
                else return null;
            }

            // Example: O1 values 55 then 61 give 61.
            return ret;
        }


        /// <summary>
        /// One row of the hard-coded tables: a Sparte label and its value array, laid out by
        /// position like the rows HoleMinMax reads.
        /// </summary>
        public class excelItem
        {
            private string _sparte;
            private string[] _values;

            /// <summary>
            /// Both values are stored as given; the array is not copied.
            /// </summary>
            public excelItem(string _valueSparte, string[] _valueSparteArray)
            {
                Sparte = _valueSparte;
                Values = _valueSparteArray;
            }

            public string Sparte { get => _sparte; set => _sparte = value; }
            public string[] Values { get => _values; set => _values = value; }
        }

        /// <summary>
        /// Called once, inside the lock of TarifspezifischeBegrenzungen, after the lists have been
        /// created.
        /// </summary>
        private static void fillDictionaryTB()
        {
            // Each array has 11 positions: 0 to 9 follow the HoleMinMax layout, and 10 is the
            // column SucheRumpfbeginn reads in the parsed VersDauer sheet.
            tb_m_beschrEintrittsalter.Add(new excelItem(" Risiko-Lebensversicherung ", new string[] { "14", "14", "", "", "", "70", "70", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Kapital-Lebensversicherung ", new string[] { "14", "14", "", "", "", "80", "73", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Comfort-Rentenversicherung ", new string[] { "14", "14", "", "", "", "74", "72", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Fonds-ZulagenRente ", new string[] { "14", "16", "", "", "", "55", "55", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" konventionelle ZulagenRente ", new string[] { "14", "14", "", "", "", "61", "61", "", "", "", "" }));
            // This row also has a value at position 9, the zero-limit upper column, which
            // GetValueForMax does not read.
            tb_m_beschrEintrittsalter.Add(new excelItem(" Konventionelle Rente ", new string[] { "0", "0", "", "", "", "89", "89", "", "", "100", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Konventionelle BasisRente ", new string[] { "14", "14", "", "", "", "74", "74", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Konzept-Rente ", new string[] { "14", "14", "", "", "", "80", "73", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Konzept-BasisRente ", new string[] { "14", "14", "", "", "", "70", "63", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Bestattungsvorsorge ", new string[] { "8", "8", "", "", "", "80", "80", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Berufsunfähigkeitsversicherung ", new string[] { "14", "14", "", "", "", "55", "52", "", "", "67", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Grundunfähigkeitsversicherung ", new string[] { "15", "15", "", "", "", "52", "52", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Biene Maja ", new string[] { "0", "0", "", "", "", "60", "60", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Fonds-BasisRente ", new string[] { "0", "16", "", "", "", "85", "85", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Fonds-Rentenversicherung ", new string[] { "0", "0", "", "", "", "85", "85", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Fonds-Lebensversicherung ", new string[] { "8", "8", "", "", "", "70", "70", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Pensionskasse ", new string[] { "15", "15", "", "", "", "70", "70", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Pflegerente ", new string[] { "15", "15", "", "", "", "75", "75", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Vermögensbildende Lebensversicherung ", new string[] { "14", "14", "", "", "", "53", "53", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Pensionsplan ", new string[] { "14", "14", "", "", "", "90", "90", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Kapitalisierungstarif ", new string[] { "14", "14", "", "", "", "80", "65", "", "", "", "" }));
            tb_m_beschrEintrittsalter.Add(new excelItem(" Dread Disease ", new string[] { "1", "1", "", "", "", "70", "70", "", "", "", "" }));
            // A blank label with only empty values; no label in MinMaxFuerTarifgruppe matches it,
            // so it is never collected.
            tb_m_beschrEintrittsalter.Add(new excelItem("  ", new string[] { "", "", "", "", "", "", "", "", "", "", "" }));

            // Position 10 is "1" in this and several other VersDauer rows.
            tb_m_beschrVersDauer.Add(new excelItem(" Fonds-BasisRente ", new string[] { "1", "1", "", "", "", "67", "67", "", "", "", "1" }));
            // Here position 4, the zero-limit lower column, is filled, and the upper columns are
            // empty.
            tb_m_beschrVersDauer.Add(new excelItem(" Kapitalisierungstarife ", new string[] { "1", "1", "", "", "1", "", "", "", "", "", "" }));
            tb_m_beschrVersDauer.Add(new excelItem(" Konventionelle BasisRente ", new string[] { "1", "1", "", "", "", "67", "67", "", "", "", "1" }));
            tb_m_beschrVersDauer.Add(new excelItem(" Pensionskasse ", new string[] { "1", "1", "", "", "", "67", "67", "", "", "", "" }));
            tb_m_beschrVersDauer.Add(new excelItem(" Risiko-Lebensversicherung ", new string[] { "1", "1", "", "", "", "", "", "", "", "", "" }));
            tb_m_beschrVersDauer.Add(new excelItem(" Kapital-Lebensversicherung ", new string[] { "1", "1", "", "", "", "", "", "", "", "", "" }));
            tb_m_beschrVersDauer.Add(new excelItem(" Biene Maja ", new string[] { "15", "15", "", "", "", "67", "67", "", "", "", "1" }));
            tb_m_beschrVersDauer.Add(new excelItem(" Konventionelle Rente ", new string[] { "2", "5", "", "", "", "67", "67", "", "", "", "1" }));
            tb_m_beschrVersDauer.Add(new excelItem(" Comfort-Rentenversicherung ", new string[] { "1", "5", "", "", "", "", "", "", "", "", "" }));
            tb_m_beschrVersDauer.Add(new excelItem(" Fonds-Rentenversicherung ", new string[] { "5", "5", "", "", "", "67", "67", "", "", "", "1" }));
            tb_m_beschrVersDauer.Add(new excelItem(" konventionelle ZulagenRente ", new string[] { "15", "15", "", "", "", "", "", "", "", "", "" }));
            tb_m_beschrVersDauer.Add(new excelItem(" Konzept-Rente ", new string[] { "5", "12", "5", "5", "", "67", "67", "", "", "", "1" }));
            tb_m_beschrVersDauer.Add(new excelItem(" Konzept-BasisRente ", new string[] { "5", "12", "", "", "", "67", "67", "", "", "", "1" }));
            tb_m_beschrVersDauer.Add(new excelItem(" Berufsunfähigkeitsversicherung ", new string[] { "15", "15", "", "", "", "", "", "", "", "", "" }));
            tb_m_beschrVersDauer.Add(new excelItem(" Fonds-ZulagenRente ", new string[] { "15", "15", "", "", "", "", "", "", "", "", "" }));
            tb_m_beschrVersDauer.Add(new excelItem(" Grundunfähigkeitsversicherung ", new string[] { "15", "15", "", "", "", "50", "50", "", "", "", "" }));
            tb_m_beschrVersDauer.Add(new excelItem(" Vermögensbildende Lebensversicherung ", new string[] { "17", "17", "", "", "", "56", "56", "", "", "", "" }));
            // Position 1 (K1) is empty, so a bound calculation without ErweiterteGrenzen falls
            // back to position 0 for this row.
            tb_m_beschrVersDauer.Add(new excelItem(" Pensionsplan ", new string[] { "1", "", "", "", "1", "60", "60", "", "", "", "" }));
            tb_m_beschrVersDauer.Add(new excelItem(" Dread Disease ", new string[] { "5", "5", "", "", "", "", "", "", "", "", "" }));
            tb_m_beschrVersDauer.Add(new excelItem("  ", new string[] { "", "", "", "", "", "", "", "", "", "", "" }));

            // Positions 5 and 6 hold negative values in this table, so any upper bound read from
            // them is negative.
            tb_m_beschrZuzahlungTermin.Add(new excelItem(" Biene Maja ", new string[] { "0", "0", "", "", "", "-5", "-5", "", "", "", "" }));
            tb_m_beschrZuzahlungTermin.Add(new excelItem(" Fonds-Rentenversicherung ", new string[] { "0", "0", "", "", "", "0", "0", "", "", "", "" }));
            tb_m_beschrZuzahlungTermin.Add(new excelItem(" Fonds-BasisRente ", new string[] { "0", "0", "", "", "", "0", "0", "", "", "", "" }));
            tb_m_beschrZuzahlungTermin.Add(new excelItem(" Fonds-ZulagenRente ", new string[] { "0", "0", "", "", "", "0", "0", "", "", "", "" }));
            tb_m_beschrZuzahlungTermin.Add(new excelItem(" Konventionelle Rente ", new string[] { "0", "0", "", "", "", "-5", "-5", "", "", "", "" }));
            tb_m_beschrZuzahlungTermin.Add(new excelItem(" Konventionelle BasisRente ", new string[] { "0", "0", "", "", "", "-5", "-5", "", "", "", "" }));
            tb_m_beschrZuzahlungTermin.Add(new excelItem(" Pensionskasse ", new string[] { "0", "0", "", "", "", "0", "0", "", "", "", "" }));
            tb_m_beschrZuzahlungTermin.Add(new excelItem(" konventionelle ZulagenRente ", new string[] { "0", "0", "", "", "", "0", "0", "", "", "", "" }));
            tb_m_beschrZuzahlungTermin.Add(new excelItem(" Konzept-BasisRente ", new string[] { "0", "0", "", "", "", "0", "0", "", "", "", "" }));
            tb_m_beschrZuzahlungTermin.Add(new excelItem(" Konzept-Rente ", new string[] { "0", "0", "", "", "", "0", "0", "", "", "", "" }));
            // Same blank closing row as in the other two lists.
            tb_m_beschrZuzahlungTermin.Add(new excelItem("  ", new string[] { "", "", "", "", "", "", "", "", "", "", "" }));
        }

    }
}
