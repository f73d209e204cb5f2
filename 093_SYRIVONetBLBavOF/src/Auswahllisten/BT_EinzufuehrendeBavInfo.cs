/*
 * Maps how a new company pension plan is to be introduced to selection entries and to the
 * RegelungNeueBav list of a BT_BeratungArbeitgeber. The four options are individual promise,
 * pension regulation, works agreement and collective agreement. That list can also hold other
 * BT_ST_RegelungBav values, so FuelleBipro and LeseBipro act only on these four. FuelleBipro
 * replaces any of the four with the selected one, and LeseBipro reports the first of them that is
 * present. Selection values are the display texts, which equal the enum member names, so a value
 * that was read can be written back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_EinzufuehrendeBavInfo : BT_InfoBasis
    {
        #region public properties

        /// <summary>
        /// The enum value this preset stands for; Create returns it when the text matches.
        /// </summary>
        BT_ST_RegelungBav regelungBav { get; set; }

        #endregion // public properties

        private BT_EinzufuehrendeBavInfo(BT_ST_RegelungBav regelung, String _text)
            : base(_text)
        {
            regelungBav = regelung;
        }

        #region static properties

        public static BT_EinzufuehrendeBavInfo Einzelzusage
        {
            get { return new BT_EinzufuehrendeBavInfo(BT_ST_RegelungBav.Einzelzusage, "Einzelzusage"); }
        }

        static BT_EinzufuehrendeBavInfo Versorgungsordnung
        {
            get { return new BT_EinzufuehrendeBavInfo(BT_ST_RegelungBav.Versorgungsordnung, "Versorgungsordnung"); }
        }

        static BT_EinzufuehrendeBavInfo Betriebsvereinbarung
        {
            get { return new BT_EinzufuehrendeBavInfo(BT_ST_RegelungBav.Betriebsvereinbarung, "Betriebsvereinbarung"); }
        }

        static BT_EinzufuehrendeBavInfo Tarifvertrag
        {
            get { return new BT_EinzufuehrendeBavInfo(BT_ST_RegelungBav.Tarifvertrag, "Tarifvertrag"); }
        }

        static IEnumerable<BT_EinzufuehrendeBavInfo> Alle()
        {
            yield return Einzelzusage;
            yield return Versorgungsordnung;
            yield return Betriebsvereinbarung;
            yield return Tarifvertrag;

        }

        BT_AuswahlEintrag<String> Auswahleintrag
        {
            get { return new BT_AuswahlEintrag<String>(Text, Text); }
        }
        #endregion // static properties

        #region static logic

        /// <summary>
        /// Looks presets up by display text, which is the value the selection entries carry.
        /// </summary>
        static BT_ST_RegelungBav Create(String text)
        {
            return Alle().FirstOrDefault(x => x.Text == text).regelungBav;
        }

        #endregion // static logic

        #region static access

        /// <summary>
        /// This order sets the order shown in the list and matches the order of Alle.
        /// </summary>
        internal static List<BT_AuswahlEintrag<String>> GetAuswahlliste()
        {
            return new List<BT_AuswahlEintrag<String>>
                {
                    Einzelzusage.Auswahleintrag,
                    Versorgungsordnung.Auswahleintrag,
                    Betriebsvereinbarung.Auswahleintrag,
                    Tarifvertrag.Auswahleintrag
                };
        }
        #endregion // static access

        #region static BIPRO

        internal static void FuelleBipro(String auswahl, BT_BeratungArbeitgeber beratungArbeitgeber)
        {
            if (beratungArbeitgeber == null)
                return;

            // All four plan kinds are removed first, so at most one of them remains after the
            // call, while other values in the list are kept. Example: a list holding Tarifvertrag
            // and one unrelated value is reduced to just that unrelated value before the new
            // choice is added.
            beratungArbeitgeber.RegelungNeueBav.RemoveAll(x => x.Equals(BT_ST_RegelungBav.Einzelzusage));
            beratungArbeitgeber.RegelungNeueBav.RemoveAll(x => x.Equals(BT_ST_RegelungBav.Versorgungsordnung));
            beratungArbeitgeber.RegelungNeueBav.RemoveAll(x => x.Equals(BT_ST_RegelungBav.Betriebsvereinbarung));
            beratungArbeitgeber.RegelungNeueBav.RemoveAll(x => x.Equals(BT_ST_RegelungBav.Tarifvertrag));

            // A null, empty or blank selection only clears the four kinds and adds nothing.
            if (!String.IsNullOrWhiteSpace(auswahl))
            {
                BT_ST_RegelungBav info = Create(auswahl);
                beratungArbeitgeber.RegelungNeueBav.Add(info);
            }
        }

        internal static String LeseBipro(BT_BeratungArbeitgeber beratungArbeitgeber)
        {
            if (beratungArbeitgeber == null)
                return null;

            // Returns null when none of the four kinds is present. Otherwise it returns the first
            // of them in list order as its enum name, for example Tarifvertrag.
            if (beratungArbeitgeber.RegelungNeueBav.Any(x => x.Equals(BT_ST_RegelungBav.Einzelzusage) ||
                                                          x.Equals(BT_ST_RegelungBav.Versorgungsordnung) ||
                                                          x.Equals(BT_ST_RegelungBav.Betriebsvereinbarung) ||
                                                          x.Equals(BT_ST_RegelungBav.Tarifvertrag)))
            {
                return beratungArbeitgeber.RegelungNeueBav.FirstOrDefault(x => x.Equals(BT_ST_RegelungBav.Einzelzusage) ||
                                                              x.Equals(BT_ST_RegelungBav.Versorgungsordnung) ||
                                                              x.Equals(BT_ST_RegelungBav.Betriebsvereinbarung) ||
                                                              x.Equals(BT_ST_RegelungBav.Tarifvertrag)).ToString();
            }

            return null;
        }

        #endregion // static BIPRO
    }
}
