/*
 * Builds the choice of how far ongoing contributions finance service, and converts between a
 * selected key and the LaufendeZuwendung value on a RALDATOR financing. Four entries exist, but
 * Auswahlliste offers at most one of them. That entry depends on the outsourcing's transfer
 * variant and, for contribution promises, on how the pension fund covers past service. Create
 * reads the stored value back into an entry, and FuelleBipro stores the value of a selected key.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    /// <summary>
    /// Selection entry for the scope of ongoing contributions; maps between the display key and the
    /// value stored on the RALDATOR financing.
    /// </summary>
    public class BT_FinanzierungLaufendeZuwendungenInfo : BT_InfoBasis
    {
        /// <summary>
        /// Compared with the financing's LaufendeZuwendung in Create and copied to it in
        /// FuelleBipro.
        /// </summary>
        private BT_ST_UmfangLaufendeZuwendung LaufendeZuwendung { get; set; }

        #region Creator176day

        private BT_FinanzierungLaufendeZuwendungenInfo(
            BT_ST_UmfangLaufendeZuwendung laufendeZuwendung,
            string text) : base(text)
        {
            LaufendeZuwendung = laufendeZuwendung;
        }

        #endregion Creator176day

        #region Liste176day

        /// <summary>
        /// A new instance is built on each access, so lookups compare keys or values rather than
        /// references.
        /// </summary>
        public static BT_FinanzierungLaufendeZuwendungenInfo FutureService
        {
            get
            {
                return new
                    BT_FinanzierungLaufendeZuwendungenInfo(
                    BT_ST_UmfangLaufendeZuwendung.FutureService,
                    "Future Service");
            }
        }

        public static BT_FinanzierungLaufendeZuwendungenInfo RestPastUndFutureService
        {
            get
            {
                return new
                    BT_FinanzierungLaufendeZuwendungenInfo(
                    BT_ST_UmfangLaufendeZuwendung.RestPastUndFutureService,
                    "Future Service zzgl. des über den TALDAZA nicht finanzierten Teil des \"Past Service\"");
            }
        }

        public static BT_FinanzierungLaufendeZuwendungenInfo PastUndFutureService
        {
            get
            {
                return new
                    BT_FinanzierungLaufendeZuwendungenInfo(
                    BT_ST_UmfangLaufendeZuwendung.PastUndFutureService,
                    "Past und Future Service");
            }
        }

        /// <summary>
        /// Never offered by Auswahlliste, yet still recognised by Create and FuelleBipro, so a
        /// stored individual scope is still found and written.
        /// </summary>
        public static BT_FinanzierungLaufendeZuwendungenInfo Individuell
        {
            get
            {
                return new
                    BT_FinanzierungLaufendeZuwendungenInfo(
                    BT_ST_UmfangLaufendeZuwendung.Individuell,
                    "in Höhe von");
            }
        }

        #endregion Liste176day

        #region Helper176day

        /// <summary>
        /// Lookup order for Create and FuelleBipro. Each value occurs once, so the first match is
        /// the only one.
        /// </summary>
        private static IEnumerable<BT_FinanzierungLaufendeZuwendungenInfo> Alle()
        {
            yield return FutureService;
            yield return RestPastUndFutureService;
            yield return PastUndFutureService;
            yield return Individuell;
        }

        #endregion Helper176day

        #region Auswahlliste177day

        /// <summary>
        /// Returns an empty list for a null outsourcing, and for any transfer variant other than
        /// the three handled below.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste(BT_Auslagerung auslagerung)
        {
            var l = new List<BT_AuswahlEintrag<string>>();

            if (auslagerung == null)
            {
                return l;
            }

            // Performance promises and RALDATOR transfers only finance future service through ongoing
            // contributions.
            if (auslagerung.Variante ==
                    BT_ST_Uebertragungsvariante.Leistungszusage
                || auslagerung.Variante
                    == BT_ST_Uebertragungsvariante.UebertragungDesKompletten_RALDATOR)
            {
                l.Add(FutureService.AuswahlEintrag());
            }
            else if (auslagerung.Variante
                         == BT_ST_Uebertragungsvariante.Beitragszusage)
            {
                // Read once before the branches, but only consulted when the pension fund is
                // actually used.
                var finanzierungPsTaldaza = auslagerung
                    .GetFinanzierungPastServiceTaldaza();
                var zulaessig = true;

                // Example: a contribution promise with no fund financing offers only Past und
                // Future Service, since nothing else finances the past service.
                if (auslagerung.AuslagerungTaldaza == null
                    ||
                    auslagerung.AuslagerungTaldaza
                    == BT_ST_FinanzierungTaldaza.Keine)
                {
                    l.Add(PastUndFutureService.AuswahlEintrag());
                }
                else if (
                    finanzierungPsTaldaza
                        == BT_ST_FinanzierungPastService.VollstaendigeAuslagerung)
                {
                    // Past service fully outsourced to the fund leaves only future service for the
                    // contributions.
                    l.Add(FutureService.AuswahlEintrag());
                }
                else if (finanzierungPsTaldaza != null
                         && finanzierungPsTaldaza
                         != BT_ST_FinanzierungPastService.VollstaendigeAuslagerung
                         && zulaessig)
                {
                    // Part of the past service stays unfunded by the fund, so contributions cover
                    // that remainder plus future service. If a fund type is set but its
                    // past-service financing is null, no branch matches and the list stays empty.
                    l.Add(RestPastUndFutureService.AuswahlEintrag());
                }
            }

            return l;
        }

        #endregion Auswahlliste177day

        #region BiproMethoden177day

        public static BT_FinanzierungLaufendeZuwendungenInfo Create(
            BT_FinanzierungRaldator finanzierung)
        {
            // A null financing, or an unset or unknown stored value, yields null.
            if (finanzierung == null)
            {
                return null;
            }

            return Alle()
                                        .FirstOrDefault(
                                                        x =>
                                                        x.LaufendeZuwendung
                                                        ==
                                                        finanzierung
                                                            .LaufendeZuwendung);
        }

        /// <summary>
        /// A null financing is left untouched. An unmatched or null key resets the scope to null
        /// instead of keeping the previous value.
        /// </summary>
        public static void FuelleBipro(
            string schluessel,
            BT_FinanzierungRaldator finanzierung)
        {
            if (finanzierung == null)
            {
                return;
            }

            var vorhanden =
                Alle()
                                    .FirstOrDefault(x => x.Schluessel == schluessel);

            if (vorhanden == null)
            {
                finanzierung.LaufendeZuwendung = null;
            }
            else
            {
                finanzierung.LaufendeZuwendung = vorhanden
                    .LaufendeZuwendung;
            }
        }

        #endregion BiproMethoden177day
    }
}
