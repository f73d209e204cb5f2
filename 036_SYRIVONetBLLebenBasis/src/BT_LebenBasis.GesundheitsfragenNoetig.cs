/*
 * Decides, for a life-insurance application, which extra steps apply: health questions, simplified
 * health questions, an ECG, lab values, a signature on the permanent allowance application, the
 * NESE criteria and a bisex tariff. Most checks start from a product's main insurance and run
 * through a fixed order of tariff tests, where the first match decides. The module flags compare
 * Daten.Modulname with Modul names, and the profession presets read Voreinstellungsdaten. All
 * allowance-pension members go through ZulagenDaten. That property creates and attaches empty
 * allowance data to the main insurance on first read, so reading these members can change the
 * product.
 */
using System.Linq;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Version;
using System.Collections.Generic;
using System;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.SteuerRechner;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        /// <summary>
        /// Returns whether health questions are needed. A product other than the main insurance, in
        /// a product that has riders, needs them. The exception is a product with exactly one rider
        /// whose main insurance is an N tariff that is a lifelong endowment or a 14 tariff. In
        /// every other case, the checks below look only at the main insurance, even when a
        /// different elementary product was passed. A null product or person gives false.
        /// </summary>
        public bool GesundheitsfragenNoetig(BT_Produkt _lebenProdukt, BT_Person _person, BT_Elementarprodukt _elementarprodukt)
        {
            if (_lebenProdukt != null && _person != null)
            {
                var hv = _lebenProdukt.GetHauptVersicherung();
                if (hv.ID != _elementarprodukt.ID && _lebenProdukt.HatZvs())
                {
                    // ZVS ohne GF
                    // Bug 51958
                    if (_lebenProdukt.GetZusatzVersicherungen().Count == 1 && hv.IstN())
                    {
                        // ZVS bleibt ohne GF
                        // Bug 52029
                        // Lebenslanger N-Tarif oder 14-Tarif als Zusatzversicherung
                        if (hv.IstLebenslangerKapitallebensTarif() || hv.Ist14Tarif())
                        {
                            return false;
                        }
                    }

                    return true;
                }

                // ohne GF, wenn Guppentarif
                if (hv.IstBestattungsvorsorge() || hv.IstKapitalisierungstarif() || hv.Ist14Tarif() || hv.IstNFV())
                {
                    // Funeral, capitalisation, 14 and NFV tariffs return false before any rule
                    // that returns true. So, for example, a 14 tariff never reaches the disability
                    // or care checks below.
                    return false;
                }

                // From here, each listed tariff type returns true at once. A surviving-dependants
                // pension counts only when it does not start immediately.
                if (hv.IstBerufsunfaehigkeit()) // Berufsunfähigkeitstarif
                    return true;

                if (hv.IstPflegeRente())
                    return true;

                if (hv.HatHinterbliebenenrente() && !hv.IstSofortbeginnend())
                    return true;

                if (hv.IstBieneMaja())
                    return true;

                // Person älter 55 Jahre
                if (hv.IstVorteilsRente() && _person.Geburtsdatum_DateTime != null && hv.Beginn_DateTime != null)
                {
                    // The age at the start of the main insurance must be strictly above 55, so 55
                    // gives no questions from this rule. If either date is missing, the rule is
                    // skipped.
                    if (_person.Geburtsdatum_DateTime.Value.Lebensalter(hv.Beginn_DateTime.Value) > 55)
                        return true;
                }

                // Every branch of this block returns. A product with a death benefit therefore
                // never reaches the basis-pension premium check below, and a basis pension with a
                // death benefit returns false here.
                if (hv.HatTodesfallleistung())
                {
                    if (hv.IstBasisRente()) // Basisrente ohne GF  Bug 52167
                        return false;
                    if (hv.IstN() && hv.IstLebenslangerKapitallebensTarif())
                    {
                        // Bug 52167 - VS<20.000 ohne GF
                        if (hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme) <= 20000
                            || AktuellerBenutzer.IstRechtVorhanden("L_Nxx23K2_obwohl_L_GuppentarifeGesperrt"))
                        {
                            // A sum insured of at most 20000, or the named user right, removes the
                            // questions. For example, 20000 gives false, while 20001 without the
                            // right gives true.
                            return false;
                        }
                    }
                    return true;
                }

                // Only a basis pension without a death benefit gets here. It is judged by its
                // premium, not by a sum insured.
                if (hv.IstBasisRente()) // VS: 300€ p.M.  20.000€ p.a.
                {
                    var wz = _lebenProdukt.GetZahlweise();
                    if (wz != null && wz == BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        // A single total premium above 20000 needs questions. A single premium of
                        // 20000 or less still goes on to the monthly check below.
                        if (_lebenProdukt.GetBeitrag(BT_ST_Zahlungsweise.Einmalig_6, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault() > 20000)
                            return true;
                    }

                    if (wz != null)
                    {
                        // Ratenzahlung umrechnen, wenn nötig:
                        var beitrag = _lebenProdukt.GetBeitrag(wz, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                        // The factor is the number of payments per year for half-yearly, quarterly
                        // and monthly payment. Yearly and single payment keep 1.
                        var faktor = 1;
                        if (wz == BT_ST_Zahlungsweise.Halbjaehrlich_2)
                            faktor = 2;
                        if (wz == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
                            faktor = 4;
                        if (wz == BT_ST_Zahlungsweise.Monatlich_8)
                            faktor = 12;
                        // Converts the premium to a monthly amount and compares it with 300.
                        // Monthly 310 gives 310*12/12 = 310, so true. Half-yearly 1800 gives
                        // 1800*2/12 = 300, which is not above the limit. A single payment of 4000
                        // also passes here with factor 1: 4000/12 is about 333, so true.
                        if (beitrag.FirstOrDefault() * faktor / 12 > 300)
                            return true;
                    }
                }
            }

            // Reached when no rule matched, and also when the product or person is null.
            return false;
        }

        // Bug 56275
        public bool VereinfachteGesundheitsfragenZulagenRenteJn(BT_Produkt _produkt, BT_Person _person)
        {
            // Looks up the BU pension element for this person. It may be null.
            var buz = _produkt.GetBuzRenteRR(_person);
            // Applies only to an allowance pension whose BU waiting time is exactly 3 years.
            if (_produkt.IstZulagenRente() && buz != null && buz.Wartezeit != null && buz.Wartezeit.LaufzeitJahre == 3)
            {
                // A missing premium counts as 0. The rent would then have to be at most 2 to
                // qualify.
                var bruttoZahlbeitrag = _produkt.GetBruttoNettoBeitragWert() ?? 0;
                if (_produkt.GetZahlweise() != null)
                {
                    // Scales the premium by the factor IntZahlweise gives for the payment mode,
                    // before the comparison with the yearly rent. Without a payment mode, the
                    // premium stays unscaled.
                    var faktor = BT_DatenAllgemein.IntZahlweise(_produkt.GetZahlweise());
                    bruttoZahlbeitrag *= faktor;
                }

                var buzRente = buz.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1);

                // Both limits must hold. With a factor of 12, a premium of 100 gives 1200. A
                // yearly rent of 1150 is then at most 2102 and at most 1202, so the result is
                // true. A rent of 1203 fails the second limit.
                if (buzRente <= 2102 && buzRente <= (bruttoZahlbeitrag + 2))
                {
                    return true;
                }
            }

            return false;
        }

        #region Unterschriften
        /// <summary>
        /// Returns the stored wish for a permanent allowance application. It gives false when the
        /// product, the allowance main insurance or its allowance data is missing, or when the wish
        /// is unset.
        /// </summary>
        public bool IstUnterschriftAufDauerzulagenantragNoetig(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return false;

            var hvOfV = _lebenProdukt.GetZulagenRenteHV();
            // Holen, ob Unterschrift_AnleitungSchlussbereich aktiviert werden soll
            if (hvOfV != null && hvOfV.ZulagenDaten != null)
            {
                if (hvOfV.ZulagenDaten.DauerantragGewuenscht.HasValue)
                    return hvOfV.ZulagenDaten.DauerantragGewuenscht.Value;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// True as soon as any life product in any sales product of the application meets the NESE
        /// criteria. Products of other types are skipped by OfType.
        /// </summary>
        public bool NESEEjn()
        {
            // hat wenigstens eins der Leben-Produkte die NESE-Kriterien erfüllt
            if (TAA.Verkaufsprodukt.Any(_vp => _vp.Produkt.OfType<BT_Produkt>().Any(_prod => NESEEjn(_prod))))
                return true;

            return false;
        }

        /// <summary>
        /// A null product or a missing main insurance gives false. Otherwise every criterion below
        /// is evaluated before the combined test, so all the checks run even when an earlier one
        /// already holds.
        /// </summary>
        private bool NESEEjn(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return false;

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
                return false;

            // The entry age is used only for the care-option criterion, where it must be strictly
            // above 55.
            var alter = EintrittsalterVp(_lebenProdukt);
            // Any rider at all is enough on its own to meet the criteria.
            var hatZusatzversicherung = _lebenProdukt.GetZusatzVersicherungen().Any();

            #region NESE-Kriterien

            // Berufsunfähigkeitstarif (Keine Razu- oder Guppenversicherungen).
            var istGanzeBU = hv.IstIbu() || hv.IstSbu() || hv.IstSgu();

            // Risikotarif oder Kapitallebensversicherung.
            var istKapiLV = _lebenProdukt.IstRisikoTarif()|| _lebenProdukt.IstKapitalLebensversicherung();

            // Vermögensbildungstarif (z.B. DKV Blockversicherungen, sofern keine Risikoversicherung).Bug 53276
            var istVwl = _lebenProdukt.IstVWL();

            // Alle Pflegeversicherungen.
            var istPflege = hv.IstPflegeRente();

            // komfort Rente
            var istComfortRente = hv.IstComfortRente();

            // Pflegeoption, keine Zulagenrente (Eintrittsalter > 55Jahre).
            var istKaintalUeberlebensrente = hv.HatPflegeoption() && !_lebenProdukt.IstZulagenRente() && alter > 55;

            // Hinterbliebenenrente, nicht sofortbeginnend.
            var istHinterbliebenenRente = hv.HatHinterbliebenenrente() && !hv.IstSofortbeginnend();

            // biene maja
            var istBieneMaja = hv.IstBieneMaja();

            // sterbegeld
            var istSterbegeld = hv.IstBestattungsvorsorge() || hv.IstSterbegeld();

            // Es handelt sich um einen NES-Vertrag.
            var istNES = hv.IstNES();

            // One criterion is enough. Reordering them does not change the result, because all of
            // them are already computed.
            if (hatZusatzversicherung
                || istKapiLV
                || istGanzeBU // bug53284
                || istVwl
                || istPflege
                || istComfortRente
                || istKaintalUeberlebensrente
                || istHinterbliebenenRente
                || istBieneMaja
                || istSterbegeld
                || istNES)
                return true;

            #endregion NESE-Kriterien

            return false;
        }

        #region EKG 
        /// <summary>
        /// gibt true zurück, wenn Antrag eine Risiko-/ kapitalbildender Tarif mit über 500.000 € Todesfallleistung ODER  eine Rente über 30.000€
        /// </summary>
        /// <param name="_taa"></param>
        /// <returns></returns>
        public static bool IstEkgNoetig(BT_TAA _taa)
        {
            // Vereinbarung vom 12.08.2015 (Task 48654)
            int schwelleRentehoehe = 30000;
            // Both thresholds are compared with a strict greater-than. A rent of exactly 30000, or
            // a death benefit of exactly 500000, does not require an ECG.
            int schwelleTodesfallleistung = 500000;

            // Returns on the first product over a threshold. False means no product exceeded
            // either threshold.
            foreach (BT_Elementarprodukt elementarprodukt in _taa.GetLebenElementarProdukte())
            {
                // Disability-type products and NP products are judged only by their yearly
                // guaranteed rent. For example, 30001 gives true. The continue below keeps them
                // out of the death-benefit check.
                if (elementarprodukt.IstIbu() || elementarprodukt.IstSbu() || elementarprodukt.IstBuz() ||
                    elementarprodukt.IstBaz() || elementarprodukt.IstEuz() || elementarprodukt.IstUBuz() ||
                    elementarprodukt.IstNP())
                {
                    var rente = elementarprodukt.GetVersicherungssummeOderLeistung(
                        BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                        BT_ST_Zahlungsweise.Jaehrlich_1);
                    if (rente == null)
                        continue;

                    if (rente.Wert > schwelleRentehoehe)
                        return true;

                    continue;
                }

                if (elementarprodukt is BT_KapitalbildendeVersicherung)
                {                    
                    // Only endowment-type products marked as risk or savings insurance are checked
                    // for their death benefit.
                    if (elementarprodukt.Produktattribut.Contains(BT_ST_Produktattribut.Risikoversicherung) ||
                        elementarprodukt.Produktattribut.Contains(BT_ST_Produktattribut.Sparversicherung))
                    {
                        // Prefers the guaranteed death benefit as a single amount. The total death
                        // benefit is used only when the guaranteed one is absent.
                        var todesfallRente = elementarprodukt.GetVersicherungssummeOderLeistung(
                        BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung,
                        BT_ST_Zahlungsweise.Einmalig_6) ?? elementarprodukt.GetVersicherungssummeOderLeistung(
                        BT_EnumVersicherungssummeOderLeistungBasis.GesamteTodesfallleistung,
                        BT_ST_Zahlungsweise.Einmalig_6);
                        if (todesfallRente != null)
                        {
                            if (todesfallRente.Wert > schwelleTodesfallleistung)
                                return true;
                        }
                    }
                }   
            }

            return false;
        }
        #endregion

        #region Laborleistung
        /// <summary>
        /// gibt true zurück, wenn Antrag eine Risiko-/ kapitalbildender Tarif mit über 750.000 € Todesfallleistung ODER  eine Rente über 30.000€
        /// </summary>
        /// <param name="_taa"></param>
        /// <returns></returns>
        public static bool IstLaborwerteNoetig(BT_TAA _taa)
        {
            // Vereinbarung vom 12.08.2015 (Task 48654)
            int schwelleRentehoehe = 30000;
            // Same logic as IstEkgNoetig; only the death-benefit threshold differs, 750000 instead
            // of 500000. Changes to one method usually belong in the other too.
            int schwelleTodesfallleistung = 750000;

            foreach (BT_Elementarprodukt elementarprodukt in _taa.GetLebenElementarProdukte())
            {
                if (elementarprodukt.IstIbu() || elementarprodukt.IstSbu() || elementarprodukt.IstBuz() ||
                    elementarprodukt.IstBaz() || elementarprodukt.IstEuz() || elementarprodukt.IstUBuz() ||
                    elementarprodukt.IstNP())
                {
                    var rente = elementarprodukt.GetVersicherungssummeOderLeistung(
                        BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                        BT_ST_Zahlungsweise.Jaehrlich_1);
                    if (rente == null)
                        continue;

                    if (rente.Wert > schwelleRentehoehe)
                        return true;

                    continue;
                }

                if (elementarprodukt is BT_KapitalbildendeVersicherung)
                {
                    if (elementarprodukt.Produktattribut.Contains(BT_ST_Produktattribut.Risikoversicherung) ||
                        elementarprodukt.Produktattribut.Contains(BT_ST_Produktattribut.Sparversicherung))
                    {
                        var todesfallRente = elementarprodukt.GetVersicherungssummeOderLeistung(
                        BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung,
                        BT_ST_Zahlungsweise.Einmalig_6) ?? elementarprodukt.GetVersicherungssummeOderLeistung(
                        BT_EnumVersicherungssummeOderLeistungBasis.GesamteTodesfallleistung,
                        BT_ST_Zahlungsweise.Einmalig_6);
                        if (todesfallRente != null)
                        {
                            if (todesfallRente.Wert > schwelleTodesfallleistung)
                                return true;
                        }
                    }
                }
            }

            return false;
        }
        #endregion

        public bool IstSerienangebotBAV
        {
            // An ordinal, case-sensitive string comparison against the enum name. A module name
            // spelled any other way gives false, as it does for the three flags below.
            get { return Daten.Modulname == Modul.BAV_Gruppenangebot.ToString(); }
        }

        public bool IstWertkonto
        {
            get { return Daten.Modulname == Modul.BAV_Wertkonto.ToString(); }
        }

        public bool IstKapitalisierungstarif
        {
            get { return Daten.Modulname == Modul.LV_Kapitalisierung.ToString(); }
        }

        public bool IstGrundfaehigkeit
        {
            get { return Daten.Modulname == Modul.LV_Grundfähigkeit.ToString(); }
        }

        // Bug 50499, 51953
        public bool IstRentenkompass { get; set; }
        // Bug 37885, 51953
        public bool IstBUkompass { get; set; } 

        /// <summary>
        /// Bug#44488 Methode zur Implementierung der Voreinstellungen im GF Fragebogen.
        /// </summary>
        /// <param name="_person">Die Person für welche die Abfrage gestellt wird.</param>
        /// <param name="_lebenProdukt">Das Produkt für welche die Abfrage gestellt wird.</param>
        /// <returns>null oder bool.</returns>
        public bool? IstAngebotMitBerufseingabe(BT_Person _person, BT_Produkt _lebenProdukt)
        {
            // Null means that no preset applies. It is returned when the presets, person, product
            // or main insurance is missing, or when the person is neither the insured nor a
            // co-insured person.
            if (Voreinstellungsdaten == null)
                return null;
            if (_person == null)
                return null;
            if (_lebenProdukt == null)
                return null;

            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
                return null;

            var istVP = hv.IstVersichertePerson(_person);
            var istMVP = hv.IstMitVersichertePerson(_person);

            // The insured person is checked first. A person who is both insured and co-insured
            // gets the insured person's preset.
            if (istVP)
            {
                // Comparing with true turns an unset preset into false.
                var istNoetig = Voreinstellungsdaten.AngebotMitBerufseingabe == true;
                // An existing-contract action that does not come from a series offer forces the
                // profession input on, whatever the preset says.
                if (BestandsaktionDaten != null && !AufrufAusSerienangebot)
                    istNoetig = true;

                return istNoetig;
            }

            if (istMVP)
            {
                var istNoetig = Voreinstellungsdaten.AngebotMitBerufseingabeMVP == true;
                if (BestandsaktionDaten != null && !AufrufAusSerienangebot)
                    istNoetig = true;

                return istNoetig;
            }

            return null;
        }

        /// <summary>
        /// Bug#44488 Methode zur Implementierung der Voreinstellungen im GF Fragebogen.
        /// </summary>
        /// <param name="_person">Die Person für welche die Abfrage gestellt wird.</param>
        /// <param name="_lebenProdukt">Das Produkt für welche die Abfrage gestellt wird.</param>
        /// <returns>null oder bool.</returns>
        public bool? IstWeitereBerufsangabenGewuenscht(BT_Person _person, BT_Produkt _lebenProdukt)
        {
            if (Voreinstellungsdaten == null)
                return null;
            if (_person == null)
                return null;
            if (_lebenProdukt == null)
                return null;

            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
                return null;

            var istVP = hv.IstVersichertePerson(_person);
            var istMVP = hv.IstMitVersichertePerson(_person);

            // Returns the preset as stored, so an unset value comes back as null. There is no
            // existing-contract override here, unlike in IstAngebotMitBerufseingabe.
            if (istVP)
                return Voreinstellungsdaten.AngebotMitWeiterenBerufsangaben;

            if (istMVP)
                return Voreinstellungsdaten.AngebotMitWeitereBerufseingabeMPV;

            return null;
        }

        /// <summary>
        /// Each exclusion below returns false at once. Only a pension main insurance in a
        /// company-pension product can qualify. The person may be null.
        /// </summary>
        internal static bool IstBisexTarif(BT_Produkt _lebenProdukt, BT_Person _person, IBT_Benutzer _benutzer)
        {
            if (_lebenProdukt == null || _lebenProdukt.BAV == null) { return false; }
            if (_lebenProdukt.IstNbl()) { return false; }

            var hv = _lebenProdukt.GetHauptVersicherung();
            if (!(hv is BT_Rente)) { return false; }

            if (hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Risikoversicherung)) { return false; }

            // Only direct commitment, indirect support fund, pension fund (Pensionskasse) and
            // pension fund (Pensionsfonds) qualify.
            if (_lebenProdukt.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Pensionszusage && _lebenProdukt.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.UnterstuetzungskasseIndirekt && _lebenProdukt.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Pensionskasse && _lebenProdukt.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Pensionsfonds) { return false; }

            if (hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.DynamischeAnpassung)) { return false; }

            // Past the exclusions, a tariff qualifies only with an Earnings commitment or when the
            // person is a company-pension organ. It must then also match one of the two attribute
            // combinations below.
            if ((_lebenProdukt.BAV.WeitereZusageform == BT_ST_WeitereZusageform.Earnings) || (_person != null && _person.IstBavOrgan()))
            {
                // First combination: LV tariff in both attribute lists, without
                // earnings-without-guarantee, and not fund-linked.
                if (hv.Produktattribut.Contains(BT_ST_Produktattribut.LVTarif))
                    if (hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.LVTarif))
                        if (!hv.Produktattribut.Contains(BT_ST_Produktattribut.EarningsOhneGarantie))
                            if (!hv.Produktattribut.Contains(BT_ST_Produktattribut.Fondsgebunden_01))
                                return true;

                // Second combination: a contribution commitment with a guarantee but without a
                // guaranteed rate, an LV tariff, and no risk insurance.
                if (hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.BeitragszusageGarantieOhneGarzins))
                    if (hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.LVTarif))
                        if (!hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Risikoversicherung))
                            return true;
            }

            return false;
        }

        #region Zulagen Rente
        public bool IstSteuerfinanzierteBasisRente
        {
            get
            {
                // False when the main insurance is missing or is not a pension.
                BT_Rente rente = LebenElementarProduktHV as BT_Rente;
                return (rente != null && rente.IstSteuerfinanzierteBasisRente());
            }
        }

        public bool HatBeitragsabzug(BT_Person _person)
        {
            // Only these two BU variants are searched, because they can carry a premium deduction
            // as surplus use.
            var auspraegungen = new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>() { BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU }; // Task 61037: die beiden Verträge können die Überschussverwendung: BeitragsabzugundÜberschussbeteiligung aufweisen.

            // Only the first matching contract for the person is judged.
            var buVertrag = LebenProdukt.GetArbeitskraftAbsicherungen(auspraegungen, _person).FirstOrDefault();
            if (buVertrag == null)
                return false;

            BT_UeberschussInfo ueberschussInfo = BT_UeberschussInfo.Create(buVertrag);
            if (ueberschussInfo != null)
            {
                // Matches by comparing the Text with the two predefined entries, not by object
                // identity.
                if (ueberschussInfo.Text == BT_UeberschussInfo.BonusrenteBeitragsabzug.Text || ueberschussInfo.Text == BT_UeberschussInfo.Beitragsabzug.Text)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Das Zulagenrenten-Element der HV, falls es existiert.
        /// </summary>
        public BT_ZulagenRente ZulagenRente
        {
            // Null when the main insurance is not an allowance pension.
            get { return LebenElementarProduktHV as BT_ZulagenRente; }
        }

        /// <summary>
        /// Liefert Zulagendaten aus der HV.
        /// Kann null liefern.
        /// </summary>
        public BT_ZulagenDaten ZulagenDaten
        {
            // For an allowance pension this getter never returns null. When the main insurance has
            // no allowance data, it creates some with an empty extension, stores it on the main
            // insurance and returns it, so a plain read changes the product. It returns null only
            // when there is no allowance pension.
            get
            {
                // Zulagendaten von Zulagenrente
                if (ZulagenRente != null)
                {
                    if (ZulagenRente.ZulagenDaten != null)
                    {
                        return ZulagenRente.ZulagenDaten;
                    }

                    // Falls keine ZulagenDaten vorhanden sind: setzten
                    var newZulagendaten = new BT_ZulagenDaten();
                    newZulagendaten.Erweiterung = new BT_ZulagenDatenErweiterung();
                    // The chained assignment stores the new object on the main insurance and
                    // returns that same instance.
                    var retVal = ZulagenRente.ZulagenDaten = newZulagendaten;
                    return retVal;
                }

                return null;
            }
        }

        /// <summary>
        /// Wert von ZulagenDaten.Eigenbeitragsart des Produktes
        /// <para>ZulagenOptimiert = 0;Zulagenkonform = 1;Individuell = 2</para>
        /// </summary>
        public BT_ST_Eigenbeitragsart? GetOptimierungEigenbeitrag
        {
            get
            {
                // Null only when there is no allowance pension, because ZulagenDaten creates the
                // data otherwise.
                if (ZulagenDaten != null)
                {
                    return ZulagenDaten.Eigenbeitragsart;
                }
                return null;
            }
        }

        /// <summary>
        /// Wert von ZulagenDaten.Foerderungsberechtigung des Produktes
        /// </summary>
        public BT_ST_Foerderungsberechtigung? GetFoerderungsberechtigung
        {
            get
            {
                if (ZulagenDaten != null)
                {
                    return ZulagenDaten.Foerderungsberechtigung;
                }
                return null;
            }
        }

        /// <summary>
        /// Bug 56275, 56273
        /// </summary>
        public bool? VereinfachteGesundheitsfragenGewuenscht
        {
            get
            {
                if (ZulagenDaten != null)
                {
                    return ZulagenDaten.VereinfachteGesundheitsfragenGewuenscht;
                }
                // Gives false, not null, without an allowance pension. With one, the stored value
                // is returned and may itself be null.
                return false;
            }
            set
            {
                // Without an allowance pension the value is dropped silently. With one, this read
                // may first create empty allowance data.
                if (ZulagenDaten != null)
                {                    
                    ZulagenDaten.VereinfachteGesundheitsfragenGewuenscht = value;
                }
            }
        }

        /// <summary>
        /// Bug 56279, 56276
        /// </summary>
        public bool? AvwlGewuenscht
        {
            get
            {
                if (ZulagenDaten != null)
                {
                    return ZulagenDaten.AVWL;
                }
                // Same rule as above: false without an allowance pension, otherwise the stored
                // value, which may be null.
                return false;
            }
            set
            {
                if (ZulagenDaten != null)
                {                    
                    ZulagenDaten.AVWL = value;
                }
            }
        }

        /// <summary>
        /// Gibt zurück ob die eingegebenen Zulagen Optimiert oder Individuell sind.
        /// <para>false = Individuell / true = Zulagenoptimiert oder Zulagenkonform</para>
        /// </summary>
        public bool IstZulagenSteuerOptimiert
        {
            get
            {
                if (ZulagenDaten != null)
                {
                    // Both optimised and conforming allowances count as optimised. Individual,
                    // unset and any other value give false.
                    if (ZulagenDaten.Eigenbeitragsart == BT_ST_Eigenbeitragsart.Zulagenoptimiert
                        || ZulagenDaten.Eigenbeitragsart == BT_ST_Eigenbeitragsart.Zulagenkonform)
                    {
                        return true;
                    }
                    if (ZulagenDaten.Eigenbeitragsart == BT_ST_Eigenbeitragsart.individuell)
                    {
                        return false;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gibt zurück ob die übergebenen Zulagen Individuell sind.
        /// </summary>
        public bool IstIndividuellOptimiert
        {
            get
            {
                // An unset value compares unequal and gives false.
                return GetOptimierungEigenbeitrag == BT_ST_Eigenbeitragsart.individuell;
            }
        }
        /// <summary>
        /// Gibt zurück ob die übergebenen Zulagen Optimiert sind.
        /// </summary>
        public bool IstZulagenOptimiert
        {
            get
            {
                // Only the optimised mode counts here. Conforming does not, unlike in
                // IstZulagenSteuerOptimiert.
                return (GetOptimierungEigenbeitrag == BT_ST_Eigenbeitragsart.Zulagenoptimiert);
            }
        }
        #endregion Zulagen Rente
    }
}
