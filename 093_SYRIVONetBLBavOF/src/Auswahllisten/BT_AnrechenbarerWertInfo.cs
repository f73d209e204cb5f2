/*
 * Maps the two creditable-value options to choice-list entries and back. A fixed pair of shared
 * instances each carries a BT_ST_Anrechenbar value and a key set to that value's name. Lookups by
 * key, by value or from a reinsurance record search the Alle sequence, and FuelleBipro writes the
 * chosen value back into the record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_AnrechenbarerWertInfo : BT_InfoMitSchluessel
    {
        static public readonly BT_AnrechenbarerWertInfo Aktivwert =
            new BT_AnrechenbarerWertInfo("Aktivwert", BT_ST_Anrechenbar.Aktivwert);

        static public readonly BT_AnrechenbarerWertInfo Rueckkaufswert =
            new BT_AnrechenbarerWertInfo("Rückkaufswert", BT_ST_Anrechenbar.Rueckkaufswert);

        private readonly BT_ST_Anrechenbar wert;

        private BT_AnrechenbarerWertInfo(string text, BT_ST_Anrechenbar wert)
            : base(text)
        {
            // The key is the enum member's name, so the Aktivwert entry is found by the string
            // "Aktivwert".
            Schluessel = wert.ToString();
            this.wert = wert;
        }

        // ------ Properties -----

        public BT_ST_Anrechenbar Wert
        {
            get { return wert; }
        }

        // ------ IEnumerable Members ------

        public static IEnumerable<BT_AnrechenbarerWertInfo> Alle()
        {
            yield return Aktivwert;
            yield return Rueckkaufswert;
        }

        // ------ Sonstige Methoden Members ------

        public static List<BT_AuswahlEintrag<String>> Auswahlliste()
        {
            var ergebnis = new List<BT_AuswahlEintrag<String>>
            {
                Aktivwert.AuswahlEintrag(),
                Rueckkaufswert.AuswahlEintrag()
            };
            return ergebnis;
        }

        public static BT_AnrechenbarerWertInfo Create(string schluessel)
        {
            // Returns null for an unknown or null key.
            return Alle().SingleOrDefault(x => x.Schluessel == schluessel);
        }

        public static BT_AnrechenbarerWertInfo Create(BT_ST_Anrechenbar? wert)
        {
            // A null argument matches no entry, because a lifted comparison of null with a set
            // value is false, so null comes back.
            return Alle().SingleOrDefault(x => x.Wert == wert);
        }

        public static BT_AnrechenbarerWertInfo Create(BT_Rueckdeckungsversicherung rdv)
        {
            if (rdv == null)
                return null;
            return Create(rdv.AnrechenbarerWert);
        }

        public static void FuelleBipro(string schluessel, BT_Rueckdeckungsversicherung rdv)
        {
            if (rdv == null)
                return;
            BT_AnrechenbarerWertInfo info = Alle().SingleOrDefault(x => x.Schluessel == schluessel);
            // An unknown key clears the value on the record rather than keeping the previous one.
            rdv.AnrechenbarerWert = (info == null) ? null : info.Wert;
        }
    }
}
