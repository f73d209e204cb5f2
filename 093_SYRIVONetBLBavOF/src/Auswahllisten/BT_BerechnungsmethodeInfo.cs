/*
 * Maps the past-service calculation methods to selection entries and back. Four fixed entries,
 * each pairing a method value with its display text, come from Alle in the order Automatisch,
 * Taggenau, Monatsgenau, Individuell. Auswahlliste turns them into a list for display. Create
 * finds the entry matching a past-service object's stored method, and FuelleBipro writes the
 * method for a selected key back into that object.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_BerechnungsmethodeInfo : BT_InfoBasis
    {
        /// <summary>
        /// Enum value this entry stands for; Create compares against it and FuelleBipro copies it
        /// to the past-service object.
        /// </summary>
        private BT_ST_BerechnungsmethodePastService Berechnungsmethode { get; set; }

        #region Creator174day

        private BT_BerechnungsmethodeInfo(
            BT_ST_BerechnungsmethodePastService berechnung,
            string text) : base(text)
        {
            Berechnungsmethode = berechnung;
        }

        #endregion Creator174day

        #region Liste175day

        /// <summary>
        /// Each of these properties builds a new instance on every access, so entries are matched
        /// by key or method value, never by reference.
        /// </summary>
        public static BT_BerechnungsmethodeInfo Individuell
        {
            get
            {
                return new
                    BT_BerechnungsmethodeInfo(
                    BT_ST_BerechnungsmethodePastService.Individuell,
                    "Individuell");
            }
        }

        public static BT_BerechnungsmethodeInfo Monatsgenau
        {
            get
            {
                return new
                    BT_BerechnungsmethodeInfo(
                    BT_ST_BerechnungsmethodePastService.Monatsgenau,
                    "Monatsgenau");
            }
        }

        public static BT_BerechnungsmethodeInfo Taggenau
        {
            get
            {
                return new
                    BT_BerechnungsmethodeInfo(
                    BT_ST_BerechnungsmethodePastService.Taggenau,
                    "Taggenau");
            }
        }

        public static BT_BerechnungsmethodeInfo Automatisch
        {
            get
            {
                return new
                    BT_BerechnungsmethodeInfo(
                    BT_ST_BerechnungsmethodePastService.Automatisch,
                    "Automatisch");
            }
        }

        #endregion Liste175day

        #region Helper175day

        /// <summary>
        /// Fixes the order of the selection list, and every lookup below scans this same sequence.
        /// </summary>
        private static IEnumerable<BT_BerechnungsmethodeInfo> Alle()
        {
            yield return Automatisch;
            yield return Taggenau;
            yield return Monatsgenau;
            yield return Individuell;
        }

        #endregion Helper175day

        #region Auswahlliste176day

        /// <summary>
        /// Always returns all four entries, in the order of Alle, as a fresh list.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste()
        {
            var l = new List<BT_AuswahlEintrag<string>>();

            foreach (var item in Alle())
            {
                l.Add(item.AuswahlEintrag());
            }

            return l;
        }

        #endregion Auswahlliste176day

        #region BiproMethoden176day

        /// <summary>
        /// Returns null both for a null argument and when the stored method is unset or matches
        /// none of the four values.
        /// </summary>
        public static BT_BerechnungsmethodeInfo Create(BT_PastService pastService)
        {
            if (pastService == null)
            {
                return null;
            }

            return Alle()
                                        .FirstOrDefault(x => x.Berechnungsmethode == pastService.Berechnungsmethode);
        }

        /// <summary>
        /// Does nothing for a null object. A key that matches no entry, including a null key,
        /// clears the stored method instead of keeping the old one.
        /// </summary>
        public static void FuelleBipro(string schluessel, BT_PastService pastService)
        {
            if (pastService == null)
            {
                return;
            }

            var vorhanden =
                Alle()
                                                  .FirstOrDefault(x => x.Schluessel == schluessel);

            if (vorhanden == null)
            {
                pastService.Berechnungsmethode = null;
            }
            else
            {
                pastService.Berechnungsmethode = vorhanden.Berechnungsmethode;
            }
        }

        #endregion BiproMethoden176day
    }
}
