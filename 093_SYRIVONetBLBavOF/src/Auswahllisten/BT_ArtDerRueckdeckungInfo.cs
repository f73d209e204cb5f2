/*
 * Handles the choice of reinsurance type for a tariff optimisation, which is Leistung, Barwert6a
 * or Barwert253, each paired with a BT_ST_TopArt value. GetAuswahllisteArtDerRueckdeckung decides
 * which of these may be offered from the payout mode of the pension and the widow's pension.
 * FuelleBipro turns a selected display text into ArtID on the commitment's BT_TarifOptimierung.
 * Create(BT_TarifOptimierung) turns a stored ArtID back into an entry.
 */
using System.Linq;
using System.Collections.Generic;
using System.Security.Permissions;
using SYRIVO.Net.BL.Basis;
using static SYRIVO.Net.BL.Basis.BT_Enumerationen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_ArtDerRueckdeckungInfo : BT_InfoBasis
    {
        /// <summary>
        /// Links the entry to the ArtID value that FuelleBipro writes and
        /// Create(BT_TarifOptimierung) compares against.
        /// </summary>
        public BT_ST_TopArt Art { get; set; }

        private BT_ArtDerRueckdeckungInfo(string _text, BT_ST_TopArt _art)
            : base(_text)
        {
            Art = _art;
        }

        public static BT_ArtDerRueckdeckungInfo Leistung
        {
            get { return new BT_ArtDerRueckdeckungInfo("Leistungshöhenorientiert", BT_ST_TopArt.Leistung); }
        }
        public static BT_ArtDerRueckdeckungInfo Barwert6a
        {
            get { return new BT_ArtDerRueckdeckungInfo("Barwertorientiert (gem. § 6a EStG) - Abfindungsorientiert",BT_ST_TopArt.Barwert6a);  }
        }
        public static BT_ArtDerRueckdeckungInfo Barwert253
        {
            get { return new BT_ArtDerRueckdeckungInfo("Barwertorientiert (gem. § 253 HGB) - Kapitalverzehrorientiert", BT_ST_TopArt.Barwert253); }
        }

        public BT_AuswahlEintrag<string> Auswahleintrag
        {
            get { return new BT_AuswahlEintrag<string>(this.Text, this.Schluessel); }
        }
        /// <summary>
        /// A running pension offers only Leistung. So does a one-off payout (Einmalig_6) of the
        /// old-age pension when there is no widow's pension or it is also paid once. Any other case
        /// offers all three. For example, av Einmalig_6 with wv paid another way gives three
        /// entries, and av null also gives three.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetAuswahllisteArtDerRueckdeckung(bool istLaufendeRente, BT_AltersVersorgung av, BT_WitwenVersorgung wv)
        {
            if (istLaufendeRente)
                return new List<BT_AuswahlEintrag<string>>() { Leistung.Auswahleintrag };

            if (av != null && av.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                if (wv == null || (wv != null && wv.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6))
                    return new List<BT_AuswahlEintrag<string>>() { Leistung.Auswahleintrag };

            return new List<BT_AuswahlEintrag<string>>() { Leistung.Auswahleintrag,
                                                        Barwert6a.Auswahleintrag,
                                                        Barwert253.Auswahleintrag};
        }
        public static IEnumerable<BT_ArtDerRueckdeckungInfo> Alle()
        {
            yield return Leistung;
            yield return Barwert6a;
            yield return Barwert253;
        }
        public static BT_ArtDerRueckdeckungInfo Create(BT_TarifOptimierung top)
        {
            // Returns null when no entry has the stored ArtID.
            if (top == null || !top.ArtID.HasValue)
                return null;

            var art = Alle().FirstOrDefault(x => x.Art == top.ArtID);
            if (art != null)
                return art;

            return null;
        }
        /// <summary>
        /// Matches on the display Text, not on Schluessel, so the text must equal one of the three
        /// strings exactly.
        /// </summary>
        public static BT_ArtDerRueckdeckungInfo Create(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;

            var info = Alle().FirstOrDefault(x => x.Text == text);
            return info;
        }
        /// <summary>
        /// The selection is resolved through Create(string), so auswahl is compared with the
        /// display text. An unknown or blank value clears ArtID. A match sets ArtID to that entry's
        /// Art through the key comparisons below.
        /// </summary>
        public static void FuelleBipro(string auswahl, BT_Zusage zusage)
        {
            if (zusage == null || zusage.TarifOptimierung == null)
                return;

            var top = zusage.TarifOptimierung;
            var eintrag = Create(auswahl);
            if (eintrag == null)
            {
                top.ArtID = null;
            }
            else
            {
                if (eintrag.Schluessel == Leistung.Schluessel)
                    top.ArtID = Leistung.Art;
                else if (eintrag.Schluessel == Barwert6a.Schluessel)
                    top.ArtID = Barwert6a.Art;
                else if (eintrag.Schluessel == Barwert253.Schluessel)
                    top.ArtID = Barwert253.Art;
            }
        }
    }
}
