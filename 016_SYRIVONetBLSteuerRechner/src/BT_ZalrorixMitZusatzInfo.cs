/*
 * Holds a fixed catalogue of statutory health insurers. Each entry has a display text and a
 * '#'-separated key: the second part is the additional contribution as a fraction written with a
 * decimal comma, and any further parts are alternative names. The static constructor builds the
 * catalogue and the selection list derived from it, so both exist before any static member is
 * used. Create maps a person's stored insurer name to an entry, while FuelleBipro writes a
 * selected key back into the person's statutory insurance data together with its contribution
 * percentage.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.SteuerRechner
{
	/// <summary>
	/// The constructor is private, so the entries created in the static constructor are the only
	/// instances of this class.
	/// </summary>
	public class BT_ZalrorixMitZusatzInfo : BT_InfoMitSchluessel
	{
        /// <summary>
        /// Alle must be filled before Liste is built from it, so the order of the two assignments
        /// matters.
        /// </summary>
        static BT_ZalrorixMitZusatzInfo()
        {
            // Each key here starts with the entry's own text. For example "AOK Hessen#0,011#AOK -
            // Die Gesundheitskasse in Hessen" gives 1.1 percent and one alternative name. All
            // lookups use FirstOrDefault, so if a name or key appears twice the earlier entry
            // wins, and Liste keeps this order.
            Alle = new List<BT_ZalrorixMitZusatzInfo>()
                {
                    new BT_ZalrorixMitZusatzInfo("actimonda BKK", "actimonda BKK" + "#0,01" + "#actimonda krankenkasse" + "#BKK Heimbach"),
                    new BT_ZalrorixMitZusatzInfo("AOK Niedersachsen", "AOK Niedersachsen" + "#0,008" + "#AOK - Die Gesundheitskasse für Niedersachsen"),
                    new BT_ZalrorixMitZusatzInfo("AOK Hessen", "AOK Hessen" + "#0,011" + "#AOK - Die Gesundheitskasse in Hessen"),
                    new BT_ZalrorixMitZusatzInfo("AOK Baden-Württemberg", "AOK Baden-Württemberg" + "#0,01"),
                    new BT_ZalrorixMitZusatzInfo("AOK Bayern", "AOK Bayern" + "#0,011" + "#AOK Bayern - Die Gesundheitskasse"),
                    new BT_ZalrorixMitZusatzInfo("AOK Bremen / Bremerhaven", "AOK Bremen / Bremerhaven" + "#0,011"),
                    new BT_ZalrorixMitZusatzInfo("AOK Nordost", "AOK Nordost" + "#0,009" + "#AOK Nordost - Die Gesundheitskasse"),
                    new BT_ZalrorixMitZusatzInfo("AOK NordWest", "AOK NordWest" + "#0,011" + "#AOK NordWest - Die Gesundheitskasse"),
                    new BT_ZalrorixMitZusatzInfo("AOK PLUS - Sachsen / Thüringen", "AOK PLUS - Sachsen / Thüringen" + "#0,003" + "#AOK PLUS - Die Gesundheitskasse für Sachsen und Thüringen"),
                    new BT_ZalrorixMitZusatzInfo("AOK Rheinland/Hamburg", "AOK Rheinland/Hamburg" + "#0,014" + "#AOK Rheinland/Hamburg - Die Gesundheitskasse"),
                    new BT_ZalrorixMitZusatzInfo("AOK Rheinland-Pfalz/Saarland", "AOK Rheinland-Pfalz/Saarland" + "#0,011" + "#AOK Rheinland-Pfalz/Saarland-Die Gesundheitskasse"),
                    new BT_ZalrorixMitZusatzInfo("AOK Sachen-Anhalt", "AOK Sachen-Anhalt" + "#0,003" + "#AOK Sachsen-Anhalt - Die Gesundheitskasse"),
                    new BT_ZalrorixMitZusatzInfo("atlas BKK ahlmann", "atlas BKK ahlmann" + "#0,012"),
                    new BT_ZalrorixMitZusatzInfo("Audi BKK", "Audi BKK" + "#0,007"),
                    new BT_ZalrorixMitZusatzInfo("BAHN-BKK", "BAHN-BKK" + "#0,014"),
                    new BT_ZalrorixMitZusatzInfo("BARMER GEK", "BARMER GEK" + "#0,011"),
                    new BT_ZalrorixMitZusatzInfo("Bertelsmann BKK", "Bertelsmann BKK" + "#0,0128"),
                    new BT_ZalrorixMitZusatzInfo("BKK Mobil Oil", "BKK Mobil Oil" + "#0,011" + "#Betriebskrankenkasse Mobil Oil" + "#BKK MOBIL OIL" + "#HypoVereinsbank BKK"),
                    new BT_ZalrorixMitZusatzInfo("BKK PricewaterhouseCoopers", "BKK PricewaterhouseCoopers" + "#0,0099" + "#Betriebskrankenkasse PricewaterhouseCoopers" + "#BKK PricewaterhouseCoopers"),
                    new BT_ZalrorixMitZusatzInfo("BIG direkt gesund", "BIG direkt gesund" + "#0,01" + "#BIG direkt gesund" + "#BKK VICTORIA - D.A.S."),
                    new BT_ZalrorixMitZusatzInfo("BKK 24", "BKK 24" + "#0,011"),
                    new BT_ZalrorixMitZusatzInfo("BKK Achenbach Buschhütten", "BKK Achenbach Buschhütten" + "#0,011"),
                    new BT_ZalrorixMitZusatzInfo("BKK advita", "BKK advita" + "#0,011"),
                    new BT_ZalrorixMitZusatzInfo("BKK Aesculap", "BKK Aesculap" + "#0,01"),
                    new BT_ZalrorixMitZusatzInfo("BKK Akzo Nobel -Bayern-", "BKK Akzo Nobel -Bayern-" + "#0,006"),
                    new BT_ZalrorixMitZusatzInfo("BKK B. Braun Melsungen AG", "BKK B. Braun Melsungen AG" + "#0,013"),
                    new BT_ZalrorixMitZusatzInfo("BKK Beiersdorf AG", "BKK Beiersdorf AG" + "#0,015"),
                    new BT_ZalrorixMitZusatzInfo("BKK BPW Bergische Achsen", "BKK BPW Bergische Achsen" + "#0,011" + "#BKK BPW Bergische Achsen KG" + "#BKK BPW Bergische Achsen KG Wiehl"),
                    new BT_ZalrorixMitZusatzInfo("BKK Braun-Gillette", "BKK Braun-Gillette" + "#0,014"),
                    new BT_ZalrorixMitZusatzInfo("BKK der MTU Friedrichshafen GmbH", "BKK der MTU Friedrichshafen GmbH" + "#0,013"),
                    new BT_ZalrorixMitZusatzInfo("BKK Deutsche Bank AG", "BKK Deutsche Bank AG" + "#0,007"),
                    new BT_ZalrorixMitZusatzInfo("BKK Diakonie", "BKK Diakonie" + "#0,011"),
                    new BT_ZalrorixMitZusatzInfo("BKK EUREGIO", "BKK EUREGIO" + "#0,007"),
                    new BT_ZalrorixMitZusatzInfo("BKK EVM", "BKK EVM" + "#0,011" + "#BKK KEVAG KOBLENZ"),
                    new BT_ZalrorixMitZusatzInfo("BKK EWE", "BKK EWE" + "#0,009"),
                    new BT_ZalrorixMitZusatzInfo("BKK exklusiv", "BKK exklusiv" + "#0,0109"),
                    new BT_ZalrorixMitZusatzInfo("BKK Faber-Castell & Partner", "BKK Faber-Castell & Partner" + "#0,0065"),
                    new BT_ZalrorixMitZusatzInfo("BKK firmus", "BKK firmus" + "#0,006"),
                    new BT_ZalrorixMitZusatzInfo("BKK Freudenberg", "BKK Freudenberg" + "#0,009"),
                    new BT_ZalrorixMitZusatzInfo("BKK Gildemeister Seidensticker", "BKK Gildemeister Seidensticker" + "#0,012" + "#BKK Gildemeister Seidensticker" + "#BKK BJB"),
                    new BT_ZalrorixMitZusatzInfo("BKK GRILLO-WERKE AG", "BKK GRILLO-WERKE AG" + "#0,007"),
                    new BT_ZalrorixMitZusatzInfo("BKK Groz-Beckert", "BKK Groz-Beckert" + "#0,009"),
                    new BT_ZalrorixMitZusatzInfo("BKK HENSCHEL Plus", "BKK HENSCHEL Plus" + "#0,016"),
                    new BT_ZalrorixMitZusatzInfo("BKK Herford Minden Ravensberg", "BKK Herford Minden Ravensberg" + "#0,01"),
                    new BT_ZalrorixMitZusatzInfo("BKK Herkules", "BKK Herkules" + "#0,011"),
                    new BT_ZalrorixMitZusatzInfo("BKK KARL MAYER", "BKK KARL MAYER" + "#0,009"),
                    new BT_ZalrorixMitZusatzInfo("BKK KBA", "BKK KBA" + "#0,0095"),
                    new BT_ZalrorixMitZusatzInfo("BKK Krones", "BKK Krones" + "#0,007"),
                    new BT_ZalrorixMitZusatzInfo("BKK Linde", "BKK Linde" + "#0,011" + "#HEAG BKK" + "#BKK Linde"),
                    new BT_ZalrorixMitZusatzInfo("BKK MAHLE", "BKK MAHLE" + "#0,009"),
                    new BT_ZalrorixMitZusatzInfo("BKK Melitta Plus", "BKK Melitta Plus" + "#0,011"),
                    new BT_ZalrorixMitZusatzInfo("BKK MEM", "BKK MEM" + "#0,006"),
                    new BT_ZalrorixMitZusatzInfo("BKK Miele", "BKK Miele" + "#0,0011"),
                    new BT_ZalrorixMitZusatzInfo("BKK PFAFF", "BKK PFAFF" + "#0,004" + "#BKK der G. M. PFAFF AG"),
                    new BT_ZalrorixMitZusatzInfo("BKK Pfalz", "BKK Pfalz" + "#0,014"),
                    new BT_ZalrorixMitZusatzInfo("BKK ProVita", "BKK ProVita" + "#0,009" + "#BKK A.T.U" + "#BKK family"),
                    new BT_ZalrorixMitZusatzInfo("BKK public", "BKK public" + "#0,009" + "#BKK Publik - Partner der BKK Salzgitter" + "#BKK public (TUI BKK)"),
                    new BT_ZalrorixMitZusatzInfo("BKK Rieker.Ricosta.Weisser", "BKK Rieker.Ricosta.Weisser" + "#0,005"),
                    new BT_ZalrorixMitZusatzInfo("BKK RWE", "BKK RWE" + "#0,013"),
                    new BT_ZalrorixMitZusatzInfo("BKK Salzgitter", "BKK Salzgitter" + "#0,009"),
                    new BT_ZalrorixMitZusatzInfo("BKK Scheufelen", "BKK Scheufelen" + "#0,004"),
                    new BT_ZalrorixMitZusatzInfo("BKK Schwarzwald-Baar-Heuberg", "BKK Schwarzwald-Baar-Heuberg" + "#0,007"),
                    new BT_ZalrorixMitZusatzInfo("BKK STADT AUGSBURG", "BKK STADT AUGSBURG" + "#0,013"),
                    new BT_ZalrorixMitZusatzInfo("BKK Technoform", "BKK Technoform" + "#0,007"),
                    new BT_ZalrorixMitZusatzInfo("BKK Textilgruppe Hof", "BKK Textilgruppe Hof" + "#0,009"),
                    new BT_ZalrorixMitZusatzInfo("BKK VDN", "BKK VDN" + "#0,0013"),
                    new BT_ZalrorixMitZusatzInfo("BKK VerbundPlus", "BKK VerbundPlus" + "#0,008" + "#BKK VerbundPlus" + "#BKK Kassana"),
                    new BT_ZalrorixMitZusatzInfo("BKK VBU", "BKK VBU" + "#0,009" + "#BKK Schleswig-Holstein" + "#BKK DEMAG KRAUSS-MAFFEI" + "#BKK Basell" + "#BKK Verkehrsbau Union (VBU)" + "#BKK MEDICUS"),
                    new BT_ZalrorixMitZusatzInfo("BKK VITAL", "BKK VITAL" + "#0,018"),
                    new BT_ZalrorixMitZusatzInfo("VIACTIV Krankenkasse", "VIACTIV Krankenkasse" + "#0,017" + "#BKK vor Ort"),
                    new BT_ZalrorixMitZusatzInfo("BKK Voralb HELLER*LEUZE*TRAUB", "BKK Voralb HELLER*LEUZE*TRAUB" + "#0,005"),
                    new BT_ZalrorixMitZusatzInfo("BKK Werra-Meissner", "BKK Werra-Meissner" + "#0,011"),
                    new BT_ZalrorixMitZusatzInfo("BKK Wirtschaft & Finanzen", "BKK Wirtschaft & Finanzen" + "#0,011"),
                    new BT_ZalrorixMitZusatzInfo("BKK Würth", "BKK Würth" + "#0,004"),
                    new BT_ZalrorixMitZusatzInfo("BKK ZF & Partner", "BKK ZF & Partner" + "#0,0095"),

                    new BT_ZalrorixMitZusatzInfo("BKK DürkoppAdler", "BKK DürkoppAdler" + "#0,01" + "#BKK_DürkoppAdler"),

                    new BT_ZalrorixMitZusatzInfo("BMW BKK", "BMW BKK" + "#0,009"),
                    new BT_ZalrorixMitZusatzInfo("Bosch BKK", "Bosch BKK" + "#0,009"),
                    new BT_ZalrorixMitZusatzInfo("Brandenburgische BKK", "Brandenburgische BKK" + "#0,013"),
                    new BT_ZalrorixMitZusatzInfo("Continentale Betriebskrankenkasse", "Continentale Betriebskrankenkasse" + "#0,013"),

                    new BT_ZalrorixMitZusatzInfo("Daimler Betriebskrankenkasse", "Daimler Betriebskrankenkasse" + "#0,011" + "#Daimler BKK"),
                    new BT_ZalrorixMitZusatzInfo("DAK-Gesundheit", "DAK-Gesundheit" + "#0,015" + "#DAK-Gesundheit" + "#Shell BKK/LIFE"),
                    new BT_ZalrorixMitZusatzInfo("Debeka BKK", "Debeka BKK" + "#0,009"),
                    new BT_ZalrorixMitZusatzInfo("Deutsche BKK", "Deutsche BKK" + "#0,011" + "#Deutsche BKK" + "#BKK ESSANELLE"),

                    new BT_ZalrorixMitZusatzInfo("BERGISCHE Krankenkasse", "BERGISCHE Krankenkasse" + "#0,01" + "#DIE BERGISCHE KRANKENKASSE"),
                    new BT_ZalrorixMitZusatzInfo("Die Schwenninger Betriebskrankenkasse", "Die Schwenninger Betriebskrankenkasse" + "#0,011"),
                    new BT_ZalrorixMitZusatzInfo("E.ON Betriebskrankenkasse", "E.ON Betriebskrankenkasse" + "#0,011" + "#E.ON BKK"),
                    new BT_ZalrorixMitZusatzInfo("energie-BKK", "energie-BKK" + "#0,011"),
                    new BT_ZalrorixMitZusatzInfo("Ernst & Young BKK", "Ernst & Young BKK" + "#0,0099"),
                    new BT_ZalrorixMitZusatzInfo("HEK - Hanseatische Krankenkasse", "HEK - Hanseatische Krankenkasse" + "#0,01" + "#Hanseatische Krankenkasse"),
                    new BT_ZalrorixMitZusatzInfo("Heimat Krankenkasse", "Heimat Krankenkasse" + "#0,011"),
                    new BT_ZalrorixMitZusatzInfo("hkk Erste Gesundheit", "hkk Erste Gesundheit" + "#0,0059"),
                    new BT_ZalrorixMitZusatzInfo("IKK Brandenburg und Berlin", "IKK Brandenburg und Berlin" + "#0,0089"),
                    new BT_ZalrorixMitZusatzInfo("IKK classic", "IKK classic" + "#0,014"),
                    new BT_ZalrorixMitZusatzInfo("IKK gesund", "IKK gesund" + "#0,006" + "#IKK gesund plus"),
                    new BT_ZalrorixMitZusatzInfo("IKK Nord", "IKK Nord" + "#0,013"),
                    new BT_ZalrorixMitZusatzInfo("IKK Südwest", "IKK Südwest" + "#0,012"),
                    new BT_ZalrorixMitZusatzInfo("KKH - Kaufmännische Krankenkasse", "KKH - Kaufmännische Krankenkasse" + "#0,012" + "#Kaufmännische Krankenkasse - KKH"),
                    new BT_ZalrorixMitZusatzInfo("Knappschaft", "Knappschaft" + "#0,013"),
                    new BT_ZalrorixMitZusatzInfo("Merck BKK", "Merck BKK" + "#0,017" + "#BKK MERCK"),
                    new BT_ZalrorixMitZusatzInfo("Metzinger BKK", "Metzinger BKK" + "#0,003" + "#BKK G+V"),
                    new BT_ZalrorixMitZusatzInfo("mhplus Betriebskrankenkasse", "mhplus Betriebskrankenkasse" + "#0,011"),
                    new BT_ZalrorixMitZusatzInfo("Novitas BKK", "Novitas BKK" + "#0,0135" + "#Novitas BKK" + "#BKK PHOENIX" + "#ESSO BKK"),
                    new BT_ZalrorixMitZusatzInfo("pronova BKK", "pronova BKK" + "#0,012" + "#Vaillant BKK" + "#pronova BKK"),
                    new BT_ZalrorixMitZusatzInfo("R+V Betriebskrankenkasse", "R+V Betriebskrankenkasse" + "#0,01" + "#R+V BKK"),
                    new BT_ZalrorixMitZusatzInfo("Salus BKK - Die Gutfühlversicherung", "Salus BKK - Die Gutfühlversicherung" + "#0,0095" + "#Salus BKK - Die Gutfühlversicherung"),
                    new BT_ZalrorixMitZusatzInfo("SECURVITA BKK", "SECURVITA BKK" + "#0,014"),
                    new BT_ZalrorixMitZusatzInfo("SIEMAG BKK", "SIEMAG BKK" + "#0,014"),
                    new BT_ZalrorixMitZusatzInfo("Siemens-Betriebskrankenkasse (SBK)", "Siemens-Betriebskrankenkasse (SBK)" + "#0,013"),
                    new BT_ZalrorixMitZusatzInfo("SKD BKK", "SKD BKK" + "#0,007"),
                    new BT_ZalrorixMitZusatzInfo("Südzucker-BKK", "Südzucker-BKK" + "#0,009" + "#Südzucker-BKK" + "#Sozialversicherung für Landwirtschaft, Forsten und Gartenbau (SVLFG)" + "#Sozialversicherung für Landwirtschaft Forsten und Gartenbau (SVLFG)"),
                    new BT_ZalrorixMitZusatzInfo("Techniker Krankenkasse", "Techniker Krankenkasse" + "#0,01"),
                    new BT_ZalrorixMitZusatzInfo("Thüringer Betriebskrankenkasse", "Thüringer Betriebskrankenkasse" + "#0,008" + "#BKK der Thüringer Energieversorgung"),
                    new BT_ZalrorixMitZusatzInfo("TUI BKK", "TUI BKK" + "#0,011"),
                    new BT_ZalrorixMitZusatzInfo("Vereinigte BKK", "Vereinigte BKK" + "#0,012"),
                    new BT_ZalrorixMitZusatzInfo("Wieland BKK", "Wieland BKK" + "#0,013" + "#BKK Wieland-Werke"),
                    new BT_ZalrorixMitZusatzInfo("WMF Betriebskrankenkasse", "WMF Betriebskrankenkasse" + "#0,011" + "#WMF BKK"),
                };

            // Builds one selection entry per insurer, in catalogue order. ToList evaluates it once
            // here.
            Liste = Alle
                .Select(x => x.AuswahlEintrag())
                .ToList();
        }

        /// <summary>
        /// Passes the display text and the full '#'-separated key to the base class. That full key
        /// is what FuelleBipro compares a selection against.
        /// </summary>
        private BT_ZalrorixMitZusatzInfo(string text, string schluessel) : base(text, schluessel)
        {
        }
        
        /// <summary>
        /// Outside this class the catalogue is reachable only through Liste, Create, FuelleBipro
        /// and AlleZusatzBeitraege.
        /// </summary>
        private static List<BT_ZalrorixMitZusatzInfo> Alle { get; set; }

        public static List<BT_AuswahlEintrag<string>> Liste { get; private set; }

        /// <summary>
        /// Returns null when there is no person, no statutory insurance data or only a blank name.
        /// It also returns null when the name matches neither a display text nor any alternative
        /// name.
        /// </summary>
        public static BT_ZalrorixMitZusatzInfo Create(BT_Person person)
        {
            if (person == null || person.GesetzlicheKrankenversicherung == null || string.IsNullOrWhiteSpace(person.GesetzlicheKrankenversicherung.ZalrorixName))
            {
                return null;
            }

            // First stage: exact, case-sensitive comparison against the current display texts.
            var info = Alle.FirstOrDefault(x => x.Text == person.GesetzlicheKrankenversicherung.ZalrorixName);
            if (info == null)
            {
                // Reached only when no display text matches. For example, a stored "BKK KEVAG
                // KOBLENZ" finds the "BKK EVM" entry through its alternative name.
                info = Alle.FirstOrDefault(x => x.HatAltenNamen(person.GesetzlicheKrankenversicherung.ZalrorixName));
                if (info != null)
                {
                    // Side effect: the person's stored name is replaced by the current display
                    // text, so the next call succeeds in the first stage. The contribution is not
                    // changed here.
                    person.GesetzlicheKrankenversicherung.ZalrorixName = info.Text;
                    
                }
            }

            return info;
        }

        /// <summary>
        /// zalrorixAuswahl is expected to be a full key from Liste, not the display name, because the
        /// lookup compares Schluessel.
        /// </summary>
        public static void FuelleBipro(string zalrorixAuswahl, BT_Person person)
        {
            // A non-blank selection without a person is treated as an internal error. A blank
            // selection with no person is ignored by the next check.
            if (person == null && !string.IsNullOrWhiteSpace(zalrorixAuswahl))
            {
                throw new ArgumentNullException("person", "interner Fehler: ZalrorixInvo.FülleBipro benötigt gültige BiPRO-Person");
            }

            // && binds tighter than ||, so this returns when the person is null, or when there is
            // no insurance data and nothing was selected. A blank selection on existing insurance
            // data continues and clears the name below, because no catalogue key is blank.
            if (person == null || person.GesetzlicheKrankenversicherung == null && string.IsNullOrWhiteSpace(zalrorixAuswahl))
            {
                return;
            }

            // Missing insurance data reaches this point only when a selection was given, so an
            // object is created to hold it.
            if (person.GesetzlicheKrankenversicherung == null)
            {
                person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
            }

            // This is set for every selection that gets this far, even when the key then matches
            // no entry.
            person.GesetzlicheKrankenversicherung.GesetzlichVersichert = true;

            // Compares the whole key, including fraction and alternative names. A display name
            // alone, e.g. "BKK EWE" instead of "BKK EWE#0,009", therefore finds nothing.
            var info = Alle.FirstOrDefault(x => x.Schluessel == zalrorixAuswahl);
            if (info == null)
            {
                // Unknown or blank selection: the name is cleared, but the monthly contribution
                // and its unit keep their previous values.
                person.GesetzlicheKrankenversicherung.ZalrorixName = null;
                
                return;
            }

            // When the stored name already equals the entry's text, contribution and unit stay as
            // they are. A value already stored for the same insurer is therefore not overwritten
            // by the catalogue rate.
            if (person.GesetzlicheKrankenversicherung.ZalrorixName != info.Text)
            {
                person.GesetzlicheKrankenversicherung.ZalrorixName = info.Text;
                // Sets the percentage parsed from the key, e.g. 1.1 for "0,011". It is null when
                // the key has no parsable second part.
                person.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag = info.ZusatzBeitragProzent;
                // Default = Prozent
                if (person.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag.GetValueOrDefault() > 0)
                {
                    // The unit is set only for a positive contribution; for null or zero the
                    // previous unit remains.
                    person.GesetzlicheKrankenversicherung.ZusatzBeitragEinheit = BT_ST_Berechnungseinheit.Prozent_10;
                }
            }
        }

        /// <summary>
        /// Reads the second key part as a fraction and returns it as a percentage: "0,0128" parses
        /// to 0.0128 and yields 1.28. Returns null when there is no second part or it does not
        /// parse.
        /// </summary>
        public decimal? ZusatzBeitragProzent
        {
            get
            {
                // The stored fractions use a decimal comma, so parsing uses a comma as decimal
                // separator in every culture and "0,011" becomes 1.1 percent.
                var teile = Schluessel.Split('#');
                decimal zBeitrag;
                // AllowDecimalPoint permits no sign, surrounding whitespace or thousands
                // separators. A part such as " 0,01" or "-0,01" therefore fails and yields null.
                if (teile.Length > 1 && decimal.TryParse(teile[1], NumberStyles.AllowDecimalPoint, new NumberFormatInfo { NumberDecimalSeparator = "," }, out zBeitrag))
                {
                    // Decimal multiplication keeps the scale: 0.011 * 100 is 1.100, which still
                    // compares equal to 1.1m.
                    return zBeitrag*100;
                }
                return null;
            }
        }

        /// <summary>
        /// Gives the distinct contribution percentages of the catalogue in ascending order, leaving
        /// out entries without a valid fraction.
        /// </summary>
        public static IEnumerable<decimal> AlleZusatzBeitraege
        {
            get
            {
                // Distinct runs before the nulls are filtered, so at most one null is left to
                // remove. The sequence is lazy, so each enumeration splits and parses every key
                // again.
                return Alle
                    .Select(info => info.ZusatzBeitragProzent)
                    .Distinct()
                    .Where(zNull => zNull.HasValue)
                    .Select(zNull => zNull.Value)
                    .OrderBy(z => z);
            }
        }

        /// <summary>
        /// Returns true only when the name exactly and case-sensitively equals a key part from
        /// index 2 onward. The loop starts at 2 so the display text in part 0 and the fraction in
        /// part 1 are never compared. Blank names return false at once.
        /// </summary>
        public bool HatAltenNamen(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return false;
            }

            var teile = Schluessel.Split('#');
            if (teile.Length > 2)
            {
                for (int i = 2; i < teile.Length; i++)
                {
                    if (teile[i] == name)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Fixed fallback of 1.1 percent. BT_ZalrorixZusatzBeitragssatzInfo builds its Default
        /// entry from it.
        /// </summary>
        public static decimal ZusatzBeitragProzentDefault
        {
            get { return 1.1m; }
        }
	}
}
