/*
 * Builds a bit vector that switches individual calculation functions on or off for one motor
 * insurance product. ErstelleRechnenVektor reads the product's Wagniskennziffer,
 * Konzerngesellschaft, Sparte and Tarifvariante from the BiPRO access object, and sets one bit per
 * EFachlicheRechenFunktionen member from a boolean rule over those values. Three private helpers
 * hold the value sets that many rules share. The vector is recomputed on each call, and the class
 * keeps no state between calls.
 */
using System;
using System.Collections;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using System.Diagnostics.CodeAnalysis;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504
{
    /// <summary>
    /// Stateless holder of the enabling rules, so callers only pass the product data and receive a
    /// fresh BitArray each time.
    /// </summary>
    internal static class ProduktrechnerVektorBereitstellung
    {
        /// <summary>
        /// Returns a vector whose length is the number of EFachlicheRechenFunktionen names, with
        /// bit i true when the function whose enum value is i applies. Each rule is an AND of up to
        /// four filters (Wagniskennziffer, Konzerngesellschaft, Sparte, Tarifvariante), and
        /// &amp;&amp; stops at the first false filter. For example, Wagniskennziffer 3, EUROKR, PKW
        /// and Haustarif_2 turns on RabattBereitschaft42 but leaves RabattBereitschaft47 and
        /// RabattBereitschaft50 off, because both of those need 112 for EUROKR.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
        public static BitArray ErstelleRechnenVektor(BiPROZugriffProduktKFZ produktDaten)
        {
            // A new BitArray starts with every bit false, so any function that has no assignment
            // below stays off. Every enum member's integer value must be below the name count, or
            // the indexer below throws ArgumentOutOfRangeException.
            var rueckgabe = new BitArray(Enum.GetNames(typeof(EFachlicheRechenFunktionen)).Length);
            // Read once and reused by every rule. Each rule that can become true requires this
            // value to be 112 or 3, so any other number produces an all-false vector.
            var wagniskennziffer = produktDaten.GetWagniskennzifferAlsInteger();

            #region Rabatt Bereitschaft
            // RabattBereitschaft40 and 41 apply only to Sparte Kraftfahrt_050, whereas most other
            // rules in this region require PKW, Krad or Lkw instead.
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft40] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && produktDaten.GetSparte() == BT_ST_Sparte.Kraftfahrt_050 && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft41] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && produktDaten.GetSparte() == BT_ST_Sparte.Kraftfahrt_050 && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft42] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft43] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft44] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft45] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            // The company filter differs by value here: RVN qualifies with 112 or 3, EUROKR only
            // with 112, and DIE never. For example, EUROKR with Wagniskennziffer 3 gives false
            // even for Sparte Kraftfahrt_050.
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft47] = (wagniskennziffer == 112 || wagniskennziffer == 3) && ((produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.EUROKR && wagniskennziffer == 112) || produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.RVN) && AlleSparten(produktDaten) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft48] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft49] = false;
            // RabattBereitschaft50 to 52 drop the Wagniskennziffer 3 case that the neighbouring
            // rules accept, so they need exactly 112.
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft50] = (wagniskennziffer == 112) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft51] = (wagniskennziffer == 112) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft52] = (wagniskennziffer == 112) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            // Limited to DIE and RVN, so an EUROKR product never gets RabattBereitschaft54.
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft54] = (wagniskennziffer == 112 || wagniskennziffer == 3) && (produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.DIE || produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.RVN) && (produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft55] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft56] = false;
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattBereitschaft57] = false;
            #endregion

            #region Selbstbeteiligung
            rueckgabe[(int)EFachlicheRechenFunktionen.Selbstbeteiligung58] = false;
            // Selbstbeteiligung59 excludes Sparte Kraftfahrt_050, while Selbstbeteiligung62 below
            // accepts all four Sparten.
            rueckgabe[(int)EFachlicheRechenFunktionen.Selbstbeteiligung59] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.Selbstbeteiligung60] = false; // nicht mehr verwendet
            rueckgabe[(int)EFachlicheRechenFunktionen.Selbstbeteiligung61] = false;
            rueckgabe[(int)EFachlicheRechenFunktionen.Selbstbeteiligung62] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && AlleSparten(produktDaten) && AlleTarifvarianten(produktDaten);
            #endregion

            #region Zeitpunkt und Dauer
            // ZeitpunktDauer63 covers PKW and Krad only, so Lkw and Kraftfahrt_050 products get
            // false.
            rueckgabe[(int)EFachlicheRechenFunktionen.ZeitpunktDauer63] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad) && AlleTarifvarianten(produktDaten);
            // Only EUROKR with Wagniskennziffer 112 qualifies here. The next rule covers the other
            // companies DIE and RVN with either 112 or 3.
            rueckgabe[(int)EFachlicheRechenFunktionen.ZeitpunktDauer64] = (wagniskennziffer == 112) && produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.EUROKR && (produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.ZeitpunktDauer65] = (wagniskennziffer == 112 || wagniskennziffer == 3) && (produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.DIE || produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.RVN) && (produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.ZeitpunktDauer66] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && AlleSparten(produktDaten) && AlleTarifvarianten(produktDaten);
            #endregion

            #region Rabatt WeitereVerträge
            // This is the only rule that checks the Tarifvariante directly rather than through
            // AlleTarifvarianten, so only Haustarif_2 products get RabattWeitereVertraege67.
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattWeitereVertraege67] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && AlleSparten(produktDaten) && produktDaten.GetTarifvariante() == BT_EnumVarianteErweitert.Haustarif_2;
            // This is the narrowest rule in the region: Wagniskennziffer 112, company DIE or RVN,
            // and Sparte Krad only.
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattWeitereVertraege68] = (wagniskennziffer == 112) && (produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.DIE || produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.RVN) && produktDaten.GetSparte() == BT_ST_Sparte.Krad && AlleTarifvarianten(produktDaten);
            // RabattWeitereVertraege69 and 70 share the same condition, Krad or Lkw with any of
            // the three companies, so they are always set together.
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattWeitereVertraege69] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.RabattWeitereVertraege70] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            #endregion

            #region Schadenfreiheit
            rueckgabe[(int)EFachlicheRechenFunktionen.Schadenfreiheit71] = false;
            // Schadenfreiheit72 and Schadenfreiheit78 share the same condition, so the two bits
            // always carry the same value.
            rueckgabe[(int)EFachlicheRechenFunktionen.Schadenfreiheit72] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.Schadenfreiheit73] = false; // nicht mehr verwendet
            rueckgabe[(int)EFachlicheRechenFunktionen.Schadenfreiheit74] = false; // nicht mehr verwendet
            rueckgabe[(int)EFachlicheRechenFunktionen.Schadenfreiheit75] = false;
            // Accepts PKW and Krad but not Lkw, and requires Wagniskennziffer 112.
            rueckgabe[(int)EFachlicheRechenFunktionen.Schadenfreiheit76] = (wagniskennziffer == 112) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad) && AlleTarifvarianten(produktDaten);
            // Narrower than Schadenfreiheit76: PKW only, and only for DIE or RVN.
            rueckgabe[(int)EFachlicheRechenFunktionen.Schadenfreiheit77] = (wagniskennziffer == 112) && (produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.DIE || produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.RVN) && produktDaten.GetSparte() == BT_ST_Sparte.PKW && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.Schadenfreiheit78] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && (produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw) && AlleTarifvarianten(produktDaten);
            // Schadenfreiheit79, 80 and 81 use the broadest filter combination, so they are true
            // for every product that passes all four shared value sets with Wagniskennziffer 112
            // or 3.
            rueckgabe[(int)EFachlicheRechenFunktionen.Schadenfreiheit79] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && AlleSparten(produktDaten) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.Schadenfreiheit80] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && AlleSparten(produktDaten) && AlleTarifvarianten(produktDaten);
            rueckgabe[(int)EFachlicheRechenFunktionen.Schadenfreiheit81] = (wagniskennziffer == 112 || wagniskennziffer == 3) && AlleKonzerngesellschaften(produktDaten) && AlleSparten(produktDaten) && AlleTarifvarianten(produktDaten);
            #endregion

            // The BitArray returned here was created in this call, so changes made to it by the
            // caller do not affect later calls.
            return rueckgabe;
        }

        /// <summary>
        /// True only for DIE, EUROKR or RVN. Any other company makes every rule that uses this
        /// helper false. The rules that name companies explicitly never accept any other company
        /// either, so such a product gets no bits at all.
        /// </summary>
        private static bool AlleKonzerngesellschaften(BiPROZugriffProduktKFZ produktDaten)
        {
            return (produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.DIE) || (produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.EUROKR) || (produktDaten.GetKonzerngesellschaft() == BT_ST_Konzerngesellschaft.RVN);
        }

        /// <summary>
        /// Accepts the four Sparten Kraftfahrt_050, PKW, Krad and Lkw. Rules that list specific
        /// Sparten instead narrow this set further.
        /// </summary>
        private static bool AlleSparten(BiPROZugriffProduktKFZ produktDaten)
        {
            return produktDaten.GetSparte() == BT_ST_Sparte.Kraftfahrt_050 || produktDaten.GetSparte() == BT_ST_Sparte.PKW || produktDaten.GetSparte() == BT_ST_Sparte.Krad || produktDaten.GetSparte() == BT_ST_Sparte.Lkw;
        }

        /// <summary>
        /// Accepts the four variants Grundtarif_0, Haustarif_2 and the two values numbered 65 and
        /// 66. Every other Tarifvariante makes all rules false, including RabattWeitereVertraege67,
        /// which accepts only Haustarif_2.
        /// </summary>
        private static bool AlleTarifvarianten(BiPROZugriffProduktKFZ produktDaten)
        {
            return produktDaten.GetTarifvariante() == BT_EnumVarianteErweitert.Grundtarif_0 || produktDaten.GetTarifvariante() == BT_EnumVarianteErweitert.Haustarif_2 || produktDaten.GetTarifvariante() == BT_EnumVarianteErweitert.Renault_65 || produktDaten.GetTarifvariante() == BT_EnumVarianteErweitert.Nissan_66;
        }

    }
}
