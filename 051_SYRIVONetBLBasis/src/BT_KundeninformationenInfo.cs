/*
 * Builds descriptor objects for customer-information print pieces. Each descriptor pairs a
 * print-piece number with a display text, a document source and two nullable routing flags. Most
 * entries are static getters that build a new instance on every access, taking the number from the
 * same-named BT_Kundeninformation member and setting the source to BT_ST_Dokumentquelle.UNGULTIG.
 * Three factory methods take a BT_Elementarprodukt instead and work out the routing flags from
 * that product's tariff checks; they return null when no product is given. Alle yields a fixed
 * sequence of thirteen getter-built entries for callers that iterate over them.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;


namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// A plain mutable data holder. All five properties have public setters and nothing validates
    /// them, so any mix of values, including a null number or text, can be assigned after creation.
    /// DruckstueckNummer carries the identity of an entry, because Text is not unique: LV105_500
    /// and LV105_699 both carry the same text.
    /// </summary>
    public class BT_KundeninformationenInfo
    {
        /// <summary>
        /// The getters fill this by calling ToString on the matching BT_Kundeninformation member.
        /// Any change to that member's string form therefore shows up here without edits to this
        /// class.
        /// </summary>
        public string DruckstueckNummer { get; set; }
        /// <summary>
        /// In this class it is only ever set from string literals, never computed. Callers who
        /// match on it must use the exact spelling, umlauts and registered-mark characters
        /// included.
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// The two-argument constructor and every getter and factory set this to UNGULTIG. Only the
        /// parameterless constructor, when used without an initializer, leaves it at the enum's
        /// default value.
        /// </summary>
        public BT_ST_Dokumentquelle Dokumentenquelle { get; set; }
        /// <summary>
        /// Null means no decision was made. The static getters never assign it, so their entries
        /// report null. Only LV003_509, LV003_517 and LV003_518 set it, and always to true or false
        /// from the product checks.
        /// </summary>
        public Boolean? SollZugesteuertWerden { get; set; }
        /// <summary>
        /// In this class only the three product factories write this flag, and only ever the value
        /// false, copied from SollZugesteuertWerden. When routing is true it stays null, so a
        /// consumer must treat null and true differently from false.
        /// </summary>
        public Boolean? SollBeiDruckausgabeVVGzugesteuertWerden { get; set; }  //Sonderregelung fuer NVG, in der Dokumentenzusteuerung

        /// <summary>
        /// Leaves every property at its default: both strings and both flags are null, and
        /// Dokumentenquelle holds the enum default rather than an explicit UNGULTIG. Every getter
        /// except BA410 uses this constructor together with an object initializer that sets the
        /// source explicitly.
        /// </summary>
        public BT_KundeninformationenInfo()
        { }

        /// <summary>
        /// Sets the number and text from the arguments, forces the source to UNGULTIG and leaves
        /// both flags null. BA410 is the only getter that calls this overload, and its initializer
        /// sets UNGULTIG again, which changes nothing.
        /// </summary>
        public BT_KundeninformationenInfo(string _druckStueck, string _text)
        {
            DruckstueckNummer = _druckStueck;
            Text = _text;
            // Setting the source here keeps entries built through this overload in line with the
            // initializer-built ones, which all set UNGULTIG explicitly.
            Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG;
        }

        #region wichtige Belehrungen

        /// <summary>
        /// Each getter builds a new instance per access. A caller can change the returned object's
        /// properties without affecting later reads, and two reads of the same getter are different
        /// references, so reference equality between them is false.
        /// </summary>
        public static BT_KundeninformationenInfo LV013_500
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV013_500.ToString(), Text = "Tarife ohne Gesundheitsfragen", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        /// <summary>
        /// This getter is reached only by naming it, because Alle does not yield it. Adding it to
        /// Alle would change the sequence every enumerating caller receives.
        /// </summary>
        public static BT_KundeninformationenInfo LV000_526
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV000_526.ToString(), Text = "FLV/FRV", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }
        #region Spezielle Produkte der Gemeinschaft

        /// <summary>
        /// The getters in this region follow the same pattern as the rest: only the
        /// BT_Kundeninformation member and the Text literal differ between them. Regions group
        /// source text only and have no effect at run time.
        /// </summary>
        public static BT_KundeninformationenInfo LV000_504
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV000_504.ToString(), Text = "VorteilsRente", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV000_505
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV000_505.ToString(), Text = "InvestGarant", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV000_506
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV000_506.ToString(), Text = "Life-Cycle-Modell", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV000_510
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV000_510.ToString(), Text = "dynamisches Sicherungsverfahren / Wertsicherung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV000_511
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV000_511.ToString(), Text = "Beitragsdepot", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV000_530
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV000_530.ToString(), Text = "Info Profi-Auswahl-Depot", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        /// <summary>
        /// Its text adds a suffix to the text of LV000_530 and the number differs. A prefix or
        /// contains match on Text would confuse the two, so look entries up by DruckstueckNummer.
        /// </summary>
        public static BT_KundeninformationenInfo LV000_554
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV000_554.ToString(), Text = "Info Profi-Auswahl-Depot Beamte", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        /// <summary>
        /// Pairs with LV000_526 in the same way that LV000_554 pairs with LV000_530: same text stem
        /// plus a suffix, separate number.
        /// </summary>
        public static BT_KundeninformationenInfo LV000_555
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV000_555.ToString(), Text = "FLV/FRV Beamte", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV000_560
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV000_560.ToString(), Text = "Übersicht Fonds/Depots", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }
        #endregion

        /// <summary>
        /// Alle yields this as its second entry, between LV013_500 and LV000_613.
        /// </summary>
        public static BT_KundeninformationenInfo LV000_580
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV000_580.ToString(), Text = "ALPHAVERS Beamten Versicherungen - Darlehenszinsen", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        /// <summary>
        /// Alle yields this as its third entry; the tariff-overview entries follow it there.
        /// </summary>
        public static BT_KundeninformationenInfo LV000_613
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV000_613.ToString(), Text = "Berechnung des Nettofamilieneinkommen", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        #region Staatlich gefördert

       
        /// <summary>
        /// The region boundary does not follow the number prefix. LV002_507 sits inside this
        /// region, while LV002_501 to LV002_509 follow outside it.
        /// </summary>
        public static BT_KundeninformationenInfo LV001_503
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV001_503.ToString(), Text = "WohnRiester", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV001_504
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV001_504.ToString(), Text = "ZulagenRente", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        /// <summary>
        /// The only LV002 entry inside the region above. Region placement has no effect on how it
        /// is built or yielded.
        /// </summary>
        public static BT_KundeninformationenInfo LV002_507
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV002_507.ToString(), Text = "Basis Renten", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        #endregion
       
        public static BT_KundeninformationenInfo LV002_501
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV002_501.ToString(), Text = "Fondsg. Basis mit BU", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV002_502
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV002_502.ToString(), Text = "BasisRente mit Zuzahlung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        /// <summary>
        /// LV002_503 and LV002_504 mirror LV003_503 and LV003_504 with the same trailing digits,
        /// and their texts differ only slightly. Choose by the full number, prefix included.
        /// </summary>
        public static BT_KundeninformationenInfo LV002_503
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV002_503.ToString(), Text = "Vergangenheitsberechnung Konzept-Basis-Rente 30 Jahre", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV002_504
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV002_504.ToString(), Text = "Vergangenheitsberechnung zur Konzept-Basis-Rente 25 Jahre", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV002_508
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV002_508.ToString(), Text = "Kundeninfo DAX®-BasisRente", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV002_509
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV002_509.ToString(), Text = "BasisRente Nettotarif", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }


        /// <summary>
        /// Like the other static getters, it carries no routing decision: both flags stay null
        /// whatever product the caller has in mind.
        /// </summary>
        public static BT_KundeninformationenInfo LV003_516
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV003_516.ToString(), Text = "Konventionelle Rentenversicherung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }


        public static BT_KundeninformationenInfo LV003_510
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV003_510.ToString(), Text = "Konzept-Tarife", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }


        public static BT_KundeninformationenInfo LV003_503
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV003_503.ToString(), Text = "Vergangenheitsberechnung Konzept-Rente 30 Jahre", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV003_504
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV003_504.ToString(), Text = "Vergangenheitsberechnung Konzept-Rente 25 Jahre", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }


        /// <summary>
        /// The last static LV003 getter before the product-dependent factories. From here on,
        /// entries that need routing decisions take a BT_Elementarprodukt.
        /// </summary>
        public static BT_KundeninformationenInfo LV003_508
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV003_508.ToString(), Text = "Vergangenheitsberechnung Einmalbeitrag", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }
        
        /// <summary>
        /// Routing is true only when the product passes IstFRV, fails HatSicherungskonzept and
        /// passes IstHonorartarif. Example: if all three checks return true, the result is true
        /// &amp;&amp; false &amp;&amp; true = false, so both flags end up false. The same product
        /// makes LV003_517 true instead.
        /// </summary>
        public static BT_KundeninformationenInfo LV003_509(BT_Elementarprodukt _hv)
        {
            // A null product yields null rather than an entry with unset flags, so callers must
            // check the result before reading properties from it.
            if (_hv == null) return null;
            // The && chain is evaluated left to right and short-circuits. If IstFRV returns false,
            // HatSicherungskonzept and IstHonorartarif are never called and routing is false.
            var info = new BT_KundeninformationenInfo {
                DruckstueckNummer = BT_Kundeninformation.LV003_509.ToString(),
                Text = "Honorartarif FRV",
                Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG,
                SollZugesteuertWerden = _hv.IstFRV() && !_hv.HatSicherungskonzept() && _hv.IstHonorartarif()
            };
            // Only a false decision is mirrored into the print-output flag. When routing is true
            // that flag stays null, so this factory never sets it to true.
            if (info.SollZugesteuertWerden == false)
            {
                // At this point the value being copied is always false, so the flag is either
                // false or null after this method.
                info.SollBeiDruckausgabeVVGzugesteuertWerden = info.SollZugesteuertWerden;
            }
            return info;
        }

        /// <summary>
        /// Same structure as LV003_509, but the security-concept check is not negated. For a
        /// product that passes IstFRV and IstHonorartarif, exactly one of the two factories reports
        /// routing true, decided by HatSicherungskonzept. If either of those two checks fails, both
        /// factories report false.
        /// </summary>
        public static BT_KundeninformationenInfo LV003_517(BT_Elementarprodukt _hv)
        {
            // Null handling matches LV003_509: no product, no entry.
            if (_hv == null) return null;
            var info = new BT_KundeninformationenInfo
            {
                DruckstueckNummer = BT_Kundeninformation.LV003_517.ToString(),
                Text = "Honorartarif FRV-S",
                Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG,
                SollZugesteuertWerden = _hv.IstFRV() && _hv.HatSicherungskonzept() && _hv.IstHonorartarif()
            };
            // Same rule as the other factories: false is copied into the print-output flag, and
            // true leaves that flag null.
            if (info.SollZugesteuertWerden == false)
            {
                info.SollBeiDruckausgabeVVGzugesteuertWerden = info.SollZugesteuertWerden;
            }
            return info;
        }

        /// <summary>
        /// Needs only IstDaxRente and IstHonorartarif and does not call IstFRV or
        /// HatSicherungskonzept. A product passing all of those checks could therefore get routing
        /// true here and also from LV003_509 or LV003_517.
        /// </summary>
        public static BT_KundeninformationenInfo LV003_518(BT_Elementarprodukt _hv)
        {
            if (_hv == null) return null;
            var info = new BT_KundeninformationenInfo
            {
                DruckstueckNummer = BT_Kundeninformation.LV003_518.ToString(),
                Text = "Honorartarif DAX-Rente",
                Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG,
                SollZugesteuertWerden = _hv.IstDaxRente() && _hv.IstHonorartarif()
            };
            // As in the other factories, this branch runs only when routing is false. A true
            // result leaves the print-output flag null.
            if (info.SollZugesteuertWerden == false)
            {
                info.SollBeiDruckausgabeVVGzugesteuertWerden = info.SollZugesteuertWerden;
            }
            return info;
        }

        /// <summary>
        /// Back to the static pattern: no product argument, both flags null, source UNGULTIG.
        /// </summary>
        public static BT_KundeninformationenInfo LV004_501
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV004_501.ToString(), Text = "Lebenslange FLV", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV104_502
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV104_502.ToString(), Text = "Risikolebensversicherung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV005_517
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV005_517.ToString(), Text = "Gründe für eine BU", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV005_501
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV005_501.ToString(), Text = "Investment BU-Versicherung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV005_502
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV005_502.ToString(), Text = "Selbstständige BU-Versicherung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        /// <summary>
        /// Of the getters whose number ends in _699, this is the one Alle does not yield; it is
        /// reached only by naming it.
        /// </summary>
        public static BT_KundeninformationenInfo LV304_699
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV304_699.ToString(), Text = "Tarifübersicht Schwere Erkrankung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV005_699
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV005_699.ToString(), Text = "Tarifübersicht Berufsunfähigkeit", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV003_699
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV003_699.ToString(), Text = "Tarifübersicht PrivatRente", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV002_699
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV002_699.ToString(), Text = "Tarifübersicht BasisRente", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV007_699
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV007_699.ToString(), Text = "Tarifübersicht Kindervorsorge", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV104_699
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV104_699.ToString(), Text = "Tarifübersicht Risikotarife", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV004_699
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV004_699.ToString(), Text = "Tarifübersicht Kapitaltarife", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV006_699
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV006_699.ToString(), Text = "Tarifübersicht PflegeRente", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV001_699
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV001_699.ToString(), Text = "Tarifübersicht ZulagenRente", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        /// <summary>
        /// KV-prefixed entries such as this one and KV386 come from the same BT_Kundeninformation
        /// source as the LV ones. Nothing in this class treats number prefixes differently.
        /// </summary>
        public static BT_KundeninformationenInfo KV390
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.KV390.ToString(), Text = "BU und TG6", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV005_503
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV005_503.ToString(), Text = "Berufsunfähigkeits-Zusatzversicherung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV005_504
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV005_504.ToString(), Text = "Schüler-BU", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV005_505
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV005_505.ToString(), Text = "Selbstständige BU mit BU-Plus", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV005_614
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV005_614.ToString(), Text = "VermittlerInfo Berufsunfähigkeits-Versicherung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV005_507
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV005_507.ToString(), Text = "Einsteiger BU", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }


        public static BT_KundeninformationenInfo LV005_523
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV005_523.ToString(), Text = "Unfall-BUZ", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }


        public static BT_KundeninformationenInfo LV005_524
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV005_524.ToString(), Text = "SchnellHilfe", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV304_500
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV304_500.ToString(), Text = "ErnfallSchutz Premium", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV304_501
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV304_501.ToString(), Text = "ErnfallSchutz Comfort", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV015_501
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV015_501.ToString(), Text = "Handwerkerschutz mit Unfall-BUZ", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        /// <summary>
        /// Shares its exact Text with LV105_699, so code that matches entries must use
        /// DruckstueckNummer to tell them apart.
        /// </summary>
        public static BT_KundeninformationenInfo LV105_500
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV105_500.ToString(), Text = "Grundfähigkeit", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV015_502
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV015_502.ToString(), Text = "Handwerkerschutz", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV005_550
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV005_550.ToString(), Text = "Dienstunfähigkeits-Absicherung für Beamte", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV005_551
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV005_551.ToString(), Text = "Berufsunfähigkeits-Absicherung öffentlicher Dienst", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV005_513
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV005_513.ToString(), Text = "Premium-SBU", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        /// <summary>
        /// Alle yields this as its last entry. Its text is identical to that of LV105_500, which
        /// Alle does not yield.
        /// </summary>
        public static BT_KundeninformationenInfo LV105_699
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV105_699.ToString(), Text = "Grundfähigkeit", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV006_500
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV006_500.ToString(), Text = "Absicherung Pflegefall", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV006_501
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV006_501.ToString(), Text = "ALPHAVERS PflegeRente", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV006_502
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV006_502.ToString(), Text = "ALPHAVERS PflegeRente mit reduziertem Anfangsbeitrag", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV007_500
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV007_500.ToString(), Text = "Junior Schutz Brief", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV007_504
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV007_504.ToString(), Text = "Junior Schutz Brief DAX-Rente", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV017_500
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV017_500.ToString(), Text = "Schüler Schutz Brief", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV007_550
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV007_550.ToString(), Text = "JSB für Beamte", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV008_502
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV008_502.ToString(), Text = "VWL-FLV", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV008_501
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV008_501.ToString(), Text = "VWL konventionell", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        /// <summary>
        /// Built through the two-argument constructor instead of an object initializer. The result
        /// matches the other getters because that constructor already sets UNGULTIG and leaves both
        /// flags null.
        /// </summary>
        public static BT_KundeninformationenInfo BA410
        {
            get { return new BT_KundeninformationenInfo(BT_Kundeninformation.BA410.ToString(), "Kundeninfo DV RV InvestGarant"){Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo BA413
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.BA413.ToString(), Text = "Kundeninfo DV FRV VorteilsRente/InvestGarant", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo BA414
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.BA414.ToString(), Text = "Kundeninfo ALPHAVERS Betriebliche DAX®-Rente als Direktversicherung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        /// <summary>
        /// A suffixed variant of BA414 with its own number. Like every getter, it carries no
        /// routing decision, unlike the product-dependent LV003_518.
        /// </summary>
        public static BT_KundeninformationenInfo BA414_001
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.BA414_001.ToString(), Text = "Kundeninfo ALPHAVERS Betriebliche DAX®-Rente (Honorar-Tarif) als Direktversicherung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo BA451
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.BA451.ToString(), Text = "Kundeninfo DV VorteilsRente", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo BA458
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.BA458.ToString(), Text = "Kundeninfo Direktversicherung Konzept Rentenversicherung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

	    public static BT_KundeninformationenInfo BA460
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.BA460.ToString(), Text = "Kundeninfo Direktversicherung durch Entgeltumwandlung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo BA606
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.BA606.ToString(), Text = "Kundeninfo UK VorteilsRente", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo BA614
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.BA614.ToString(), Text = "Kundeninfo ALPHAVERS Betriebliche DAX®-Rente als Unterstützungskasse", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        /// <summary>
        /// Relates to BA614 as BA414_001 relates to BA414: separate number, static construction,
        /// null flags.
        /// </summary>
        public static BT_KundeninformationenInfo BA614_001
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.BA614_001.ToString(), Text = "Kundeninfo ALPHAVERS Betriebliche DAX®-Rente (Honorar-Tarif) als Unterstützungskasse", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo BA660
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.BA660.ToString(), Text = "Kundeninfo zur Unterstützungskasse durch Entgeltumwandlung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo BA662
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.BA662.ToString(), Text = "Kundeninfo UK Konzept-Rentenversicherung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }


        public static BT_KundeninformationenInfo BA961
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.BA961.ToString(), Text = "Kundeninfo NPK Entgeltumwandlung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV009_500
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV009_500.ToString(), Text = "Bestattung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV010_500
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV010_500.ToString(), Text = "ALPHAVERS Leistungsdepot", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo KV386
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.KV386.ToString(), Text = "Krankentagegeld", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo AU660
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.AU660.ToString(), Text = "Biene Maja UnfallSchutz Kompakt", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }


        public static BT_KundeninformationenInfo LV000_402
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV000_402.ToString(), Text = "Vermögensverwaltung", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV005_510
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV005_510.ToString(), Text = "Nettotarif SBU-C", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        /// <summary>
        /// Unlike LV003_518, this getter and LV003_511 take no product and leave both routing flags
        /// null, so consumers must not expect a decision from them.
        /// </summary>
        public static BT_KundeninformationenInfo LV003_502
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV003_502.ToString(), Text = "DAX®-Rente", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }

        public static BT_KundeninformationenInfo LV003_511
        {
            get { return new BT_KundeninformationenInfo { DruckstueckNummer = BT_Kundeninformation.LV003_511.ToString(), Text = "DAX®-Rente RC20", Dokumentenquelle = BT_ST_Dokumentquelle.UNGULTIG }; }
        }
        #endregion


        /// <summary>
        /// A lazy iterator: nothing is built until enumeration starts, and each pass calls the
        /// getters again, so two enumerations return distinct instances with equal values. It
        /// yields thirteen entries: three general entries, eight _699 entries, LV009_500, then
        /// LV105_699. The product factories cannot appear because they need a BT_Elementarprodukt.
        /// </summary>
        public static IEnumerable<BT_KundeninformationenInfo> Alle()
        {
            // Callers receive entries in the order of these lines, so reordering them changes the
            // order for any caller that does not sort.
            yield return BT_KundeninformationenInfo.LV013_500;
            yield return BT_KundeninformationenInfo.LV000_580;
            yield return BT_KundeninformationenInfo.LV000_613;

            // The eight consecutive _699 entries start here. Their order follows these lines, not
            // the numeric order of the prefixes, as LV104_699 before LV004_699 shows.
            yield return BT_KundeninformationenInfo.LV001_699;
            yield return BT_KundeninformationenInfo.LV002_699;
            yield return BT_KundeninformationenInfo.LV003_699;
            yield return BT_KundeninformationenInfo.LV104_699;
            yield return BT_KundeninformationenInfo.LV004_699;
            yield return BT_KundeninformationenInfo.LV005_699;
            yield return BT_KundeninformationenInfo.LV006_699;
            yield return BT_KundeninformationenInfo.LV007_699;
            // LV009_500 is the only entry after the first three that does not end in _699. It
            // separates the eight overviews above from LV105_699.
            yield return BT_KundeninformationenInfo.LV009_500;

            // The final yield. After it the iterator ends, so the next MoveNext call returns
            // false.
            yield return BT_KundeninformationenInfo.LV105_699;

        }
    }
}
