/*
 * Builds a selection list of additional contribution rates: the rates in the insurer catalogue of
 * BT_ZalrorixMitZusatzInfo plus every step of 0.1 from 0 to 2. Each entry's key is the rate with
 * two decimals, and its text shows the rate and a sum with BT_SozVers for today. FuelleBipro
 * parses a selected key back into a decimal for the person.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.SteuerRechner
{
    public class BT_ZalrorixZusatzBeitragssatzInfo : BT_InfoMitSchluessel
    {
        public const string EfiSchluessel = "ZalrorixZusatzBeitragListe";

        static BT_ZalrorixZusatzBeitragssatzInfo()
        {
            Alle = new List<BT_ZalrorixZusatzBeitragssatzInfo>();
            // Reads the insurer list, so BT_ZalrorixMitZusatzInfo must be initialised first; its static
            // constructor runs on this access.
            var zusatzBeitraege = BT_ZalrorixMitZusatzInfo.AlleZusatzBeitraege.ToList();
            {
                // Zusätzlich minimalen und maximalen Wert „auffüllen“:
                for (var zusatzZehner = 0m; zusatzZehner <= 2m; zusatzZehner += 0.1m)
                {
                    // Decimal compares by value, so a catalogue rate of 1.100 counts as the step
                    // 1.1 and is not added twice. The exact 0.1 steps reach 2.0, giving 21
                    // candidates.
                    if (zusatzBeitraege.Any(z => z == zusatzZehner) == false)
                    {
                        zusatzBeitraege.Add(zusatzZehner);
                    }
                }
              
                foreach (var zusatzBeitrag in zusatzBeitraege.OrderBy(z => z))
                {
                    Alle.Add(Create(zusatzBeitrag));
                }
                Liste = Alle
                    .Select(info => info.AuswahlEintrag())
                    .ToList();
            }

            // Default is a separate instance and is not one of the entries in Alle.
            Default = new BT_ZalrorixZusatzBeitragssatzInfo(BT_ZalrorixMitZusatzInfo.ZusatzBeitragProzentDefault);
        }

        private BT_ZalrorixZusatzBeitragssatzInfo(decimal zusatzBeitragssatz) : base(null)
        {
            // string.Format uses the current culture, e.g. "1,10" under a German culture.
            // FuelleBipro parses with the current culture, so the round trip holds only while the
            // culture is unchanged.
            Schluessel = string.Format("{0:0.00}", zusatzBeitragssatz);
            // The text is fixed at creation, so list entries keep the sum for the day the static
            // constructor ran.
            Text = string.Format(
                "{0:0.00} % (= {1:#.00} %)",
                zusatzBeitragssatz,
                zusatzBeitragssatz + BT_SozVers.BeitragssatzKV(DateTime.Today, false));
        }

        public static List<BT_AuswahlEintrag<string>> Liste { get; set; }
        public static List<BT_ZalrorixZusatzBeitragssatzInfo> Alle { get; set; }
        public static BT_ZalrorixZusatzBeitragssatzInfo Default { get; private set; }

        public static BT_ZalrorixZusatzBeitragssatzInfo Create(decimal zusatzBeitragssatz)
        {
            return new BT_ZalrorixZusatzBeitragssatzInfo(zusatzBeitragssatz);
        }

        public static BT_ZalrorixZusatzBeitragssatzInfo Create(BT_Person person)
        {
            if (person == null || person.GesetzlicheKrankenversicherung == null || person.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag.HasValue == false)
            {
                return null;
            }

            // Returns a new instance on each call, not the matching entry from Alle.
            return Create(person.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag.Value);
        }

        public static void FuelleBipro(string zusatzBeitragssatzTxt, BT_Person person)
        {
            if (person == null)
            {
                if (string.IsNullOrWhiteSpace(zusatzBeitragssatzTxt) == false)
                {
                    throw new ArgumentNullException("person", "interner Fehler: ZalrorixZusatzBeitragssatz.FülleBipro(..) benötigt gültige BiPRO-Person");
                }
                return;
            }

            if (string.IsNullOrWhiteSpace(zusatzBeitragssatzTxt))
            {
                person.SetZalrorixZusatzBeitragProzent(null);
                return;
            }

            decimal zusatzBetrag;
            if (decimal.TryParse(zusatzBeitragssatzTxt, out zusatzBetrag))
            {
                person.SetZalrorixZusatzBeitragProzent(zusatzBetrag);
                return;
            }

            // Text that is not a number in the current culture ends here with an exception rather
            // than being ignored.
            throw new AggregateException("interner Fehler: ZalrorixZusatzBeitragssatz.FülleBipro(..) benötigt gültigen Zusatz-Beitragssatz");
        }
    }
}
