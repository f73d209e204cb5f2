/*
 * Translates the value unit of the client's dwelling between its enum and a two-entry selection
 * list: today's value by currency key, or the 1914 mark value. Create reads the unit from the
 * analysis's residence. FuelleBipro writes a selected key back, creating the residence object if
 * needed, and keeps the currency field consistent with the unit. Entries are rebuilt on every call
 * to Alle(), so no state is shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public class BT_GebaeudeWertInfo : BT_InfoMitSchluessel
    {
        public BT_ST_Berechnungseinheit Einheit { get; set; }

        BT_GebaeudeWertInfo(string text, string schluessel, BT_ST_Berechnungseinheit einheit)
            : base(text, schluessel)
        {
            Einheit = einheit;
        }

        /// <summary>
        /// Each access builds a new instance whose key is the enum member's name, so entries are
        /// compared by unit or key, never by reference.
        /// </summary>
        static BT_GebaeudeWertInfo GemWaehrungsschluessel
        {
            get
            {
                return new BT_GebaeudeWertInfo("Heutiger Wert", BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20.ToString(), BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20);
            }
        }

        static BT_GebaeudeWertInfo Mark1914
        {
            get
            {
                return new BT_GebaeudeWertInfo("Wert 1914", BT_ST_Berechnungseinheit.Mark1914_21.ToString(), BT_ST_Berechnungseinheit.Mark1914_21);
            }
        }

        static IEnumerable<BT_GebaeudeWertInfo> Alle()
        {
            yield return GemWaehrungsschluessel;
            yield return Mark1914;
        }

        public static List<BT_AuswahlEintrag<string>> Liste()
        {
            var erg = new List<BT_AuswahlEintrag<string>>();
            foreach (var info in Alle())
                erg.Add(info.AuswahlEintrag());
            return erg;
        }

        public static BT_GebaeudeWertInfo Create(BT_ST_Berechnungseinheit? einheit)
        {
            if (einheit == null)
                return null;
            return Alle().FirstOrDefault(x => x.Einheit == einheit.Value);
        }

        /// <summary>
        /// Matches only the key, not the display text such as "Wert 1914".
        /// </summary>
        public static BT_GebaeudeWertInfo Create(string text)
        {
            if (String.IsNullOrEmpty(text))
                return null;
            return Alle().FirstOrDefault(x => x.Schluessel == text);
        }

        /// <summary>
        /// Returns null when there is no residence or it has no value unit set.
        /// </summary>
        public static BT_GebaeudeWertInfo Create(BT_Analyse analyse)
        {
            if (analyse == null)
                return null;
            var immobilie = analyse.GetWohnsituation();
            if (immobilie != null)
                return Create(immobilie.Werteinheit);
            return null;
        }

        /// <summary>
        /// A residence with a fresh GUID as GegenstandID is created only when the key is
        /// recognized. An unrecognized or empty key clears both the unit and the currency of an
        /// existing residence. The currency-key unit forces Euro, while the 1914 unit clears the
        /// currency, because a currency code only fits the first.
        /// </summary>
        public static void FuelleBipro(string gebaeudewertTyp, BT_Analyse analyse)
        {
            if (analyse == null)
                return;
            var wert = Create(gebaeudewertTyp);
            var immobilie = analyse.GetWohnsituation();
            if (wert != null && immobilie == null)
            {
                immobilie = new BT_Immobilie {GegenstandID = Guid.NewGuid().ToString()};
                analyse.SetWohnsituation(immobilie);
            }

            if (immobilie == null)
                return;
            if (wert == null)
            {
                immobilie.Werteinheit = null;
                immobilie.Waehrung = null;
                return;
            }
            immobilie.Werteinheit = wert.Einheit;
            if (immobilie.Werteinheit == BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20)
                immobilie.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
            else
                immobilie.Waehrung = null;
        }
    }
}
