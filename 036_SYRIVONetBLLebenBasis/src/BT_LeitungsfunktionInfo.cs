/*
 * Provides six options for how many subordinates a person leads. Each option pairs a display text,
 * an enum value and a key equal to the enum member name. Every static property builds a fresh
 * instance on each access, so Alle() and the selection entries create new objects every time they
 * are enumerated. Options must therefore be compared by key or enum, never by reference. The Get
 * overloads read the value from occupations, and the Set overloads write it to one or all
 * occupations. Keys and enums are resolved through Alle(), and an unmatched input writes null.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_LeitungsfunktionInfo : BT_InfoBasis
    {
        private BT_LeitungsfunktionInfo(string text, string schluessel, BT_ST_Leitungsfunktion leitungsfunktion)
            : base(text)
        {
            // The base type takes only the text, so the key is assigned here.
            Schluessel = schluessel;
            Leitungsfunktion = leitungsfunktion;
        }

        /// <summary>
        /// The setters are public, but each access to an option creates a new object, so changing
        /// one has no effect on later lookups.
        /// </summary>
        public string Schluessel { get; set; }
        public BT_ST_Leitungsfunktion Leitungsfunktion { get; set; }

        /// <summary>
        /// Holt erstes Element als Schlüssel
        /// </summary>
        public static string Get(List<BT_Berufstaetigkeit> berufstaetigkeiten)
        {
            // A null or empty list gives null.
            if (berufstaetigkeiten == null
                || berufstaetigkeiten.Count < 1)
            {
                return null;
            }

            // The first occupation whose leadership value maps to a known option decides. For
            // example, [no value, Zw4Und9Mitarbeiter_03] gives "Zw4Und9Mitarbeiter_03".
            foreach (var bt in berufstaetigkeiten)
            {
                var info = Get(bt);
                if (info != null)
                {
                    return info.Schluessel;
                }
            }

            return null;
        }

        public static BT_LeitungsfunktionInfo Get(string schluessel)
        {
            // The match is exact and case-sensitive against the enum member name. A null or
            // unknown key gives null.
            return Alle().FirstOrDefault(_info => _info.Schluessel == schluessel);
        }

        /// <summary>
        /// Holt den Schlüssel aus der Berufstätigkeit
        /// </summary>
        public static BT_LeitungsfunktionInfo Get(BT_Berufstaetigkeit berufstaetigkeit)
        {
            if (berufstaetigkeit == null)
            {
                return null;
            }
            if (berufstaetigkeit.Leitungsfunktion == null)
            {
                return null;
            }
            // The enum's ToString gives the member name, which is exactly the key used in the
            // properties, so enum to key to option round-trips. An undefined numeric value becomes
            // digits and finds nothing.
            return Get(berufstaetigkeit.Leitungsfunktion.ToString());
        }

        /// <summary>
        /// Setzt für alle Berufstätigkeiten die Leitungsfunktion anhand des Textes
        /// </summary>
        public static void Set(string text, List<BT_Berufstaetigkeit> berufstaetigkeiten)
        {
            // The argument is used as a key, not as a display text. For example, passing "Keine"
            // matches nothing, because the key is "KeineUnterstellten_01", so null is written to
            // every occupation.
            if (berufstaetigkeiten == null
                || berufstaetigkeiten.Count < 1)
            {
                return;
            }

            foreach (var berufstaetigkeit in berufstaetigkeiten)
            {
                Set(text, berufstaetigkeit);
            }
        }

        /// <summary>
        /// Setzt die Leitungsfunktion in der BT_Berufstaetigkeit
        /// </summary>
        public static void Set(string schluessel, BT_Berufstaetigkeit berufstaetigkeit)
        {
            // An unknown or null key clears the field instead of leaving it unchanged.
            Set(Get(schluessel), berufstaetigkeit);
        }

        /// <summary>
        /// Setzt die Leitungsfunktion in der BT_Berufstaetigkeit
        /// </summary>
        public static void Set(BT_ST_Leitungsfunktion leitungsfunktion, BT_Berufstaetigkeit berufstaetigkeit)
        {
            // An enum value not covered by the six options finds no entry and clears the field.
            Set(Alle().FirstOrDefault(eintrag => eintrag.Leitungsfunktion == leitungsfunktion), berufstaetigkeit);
        }

        public static void Set(BT_LeitungsfunktionInfo info, BT_Berufstaetigkeit berufstaetigkeit)
        {
            if (berufstaetigkeit == null)
            {
                return;
            }

            // A null info writes null, which clears the leadership value.
            berufstaetigkeit.Leitungsfunktion = info == null ? (BT_ST_Leitungsfunktion?)null : info.Leitungsfunktion;
        }

        public static BT_LeitungsfunktionInfo Keine
        {
            get
            {
                // A new object is created on every access.
                return new BT_LeitungsfunktionInfo("Keine", BT_ST_Leitungsfunktion.KeineUnterstellten_01.ToString(), BT_ST_Leitungsfunktion.KeineUnterstellten_01);
            }
        }

        public static BT_LeitungsfunktionInfo Zw1Und3Mitarbeiter
        {
            get
            {
                return new BT_LeitungsfunktionInfo("1-3 Mitarbeiter", BT_ST_Leitungsfunktion.Zw1Und3Mitarbeiter_02.ToString(), BT_ST_Leitungsfunktion.Zw1Und3Mitarbeiter_02);
            }
        }

        public static BT_LeitungsfunktionInfo Zw4Und9Mitarbeiter
        {
            get
            {
                return new BT_LeitungsfunktionInfo("4-9 Mitarbeiter", BT_ST_Leitungsfunktion.Zw4Und9Mitarbeiter_03.ToString(), BT_ST_Leitungsfunktion.Zw4Und9Mitarbeiter_03);
            }
        }

        public static BT_LeitungsfunktionInfo Zw10Und15Mitarbeiter
        {
            get
            {
                return new BT_LeitungsfunktionInfo("10-15 Mitarbeiter", BT_ST_Leitungsfunktion.Zw10Und15Mitarbeiter_04.ToString(), BT_ST_Leitungsfunktion.Zw10Und15Mitarbeiter_04);
            }
        }

        public static BT_LeitungsfunktionInfo Zw16Und30Mitarbeiter
        {
            get
            {
                return new BT_LeitungsfunktionInfo("16-30 Mitarbeiter", BT_ST_Leitungsfunktion.Zw16Und30Mitarbeiter_05.ToString(), BT_ST_Leitungsfunktion.Zw16Und30Mitarbeiter_05);
            }
        }

        public static BT_LeitungsfunktionInfo MehrAls30Mitarbeiter
        {
            get
            {
                return new BT_LeitungsfunktionInfo("> 30 Mitarbeiter", BT_ST_Leitungsfunktion.MehrAls30Mitarbeiter_06.ToString(), BT_ST_Leitungsfunktion.MehrAls30Mitarbeiter_06);
            }
        }

        public static List<BT_AuswahlEintrag<string>> Auswahlliste()
        {
            // Materializes the six entries in their fixed order from none to more than 30.
            return Auswahleintraege().ToList();
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> Auswahleintraege()
        {
            yield return Keine.AuswahlEintrag;
            yield return Zw1Und3Mitarbeiter.AuswahlEintrag;
            yield return Zw4Und9Mitarbeiter.AuswahlEintrag;
            yield return Zw10Und15Mitarbeiter.AuswahlEintrag;
            yield return Zw16Und30Mitarbeiter.AuswahlEintrag;
            yield return MehrAls30Mitarbeiter.AuswahlEintrag;
        }

        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            get
            {
                // The entry's value is the key and its display is the text, so a selected value
                // can be passed straight to Get(string) or Set(string, ...).
                return new BT_AuswahlEintrag<string>(Schluessel, Text);
            }
        }

        /// <summary>
        /// The order runs from no subordinates up to more than 30, and the enum lookup in Set takes
        /// the first match.
        /// </summary>
        public static IEnumerable<BT_LeitungsfunktionInfo> Alle()
        {
            yield return Keine;
            yield return Zw1Und3Mitarbeiter;
            yield return Zw4Und9Mitarbeiter;
            yield return Zw10Und15Mitarbeiter;
            yield return Zw16Und30Mitarbeiter;
            yield return MehrAls30Mitarbeiter;
        }
    }
}
