/*
 * Lists the ways a past-service transfer can be financed and maps between a selection key, the
 * enum BT_ST_FinanzierungPastService and the financing objects attached to a BT_Auslagerung. A
 * transfer is either Taldaza or Raldator. Every method that reads or writes through BT_Auslagerung
 * checks Taldaza first, so the Raldator branch is used only when HatAuslagerungTaldaza is false.
 * Auswahlliste decides which options a commitment may offer. FuelleBipro stores a chosen key as
 * the enum and clears the amount unless the choice is Individuell, and the Beitrag methods read
 * and write that amount, so callers should store the key before setting an amount.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_FinanzierungPastServiceInfo : BT_InfoBasis
    {
        #region Eigenschaften

        /// <summary>
        /// GetInfo and GetFinanzierung match on this enum value. Each static option property
        /// creates a new instance around one fixed value.
        /// </summary>
        private BT_ST_FinanzierungPastService Finanzierung { get; set; }

        #endregion

        #region Konstruktoren

        private BT_FinanzierungPastServiceInfo(BT_ST_FinanzierungPastService finanzierung, string text)
            : base(text)
        {
            this.Finanzierung = finanzierung;
        }

        #endregion

        #region öffentliche Methoden

        public static BT_FinanzierungPastServiceInfo HoeheRueckstellung
        {
            get
            {
                return new BT_FinanzierungPastServiceInfo(
                    BT_ST_FinanzierungPastService.HoeheRueckstellung, "i. H. d. gebildeten Pensionsrückstellung");
            }
        }

        public static BT_FinanzierungPastServiceInfo Individuell
        {
            get { return new BT_FinanzierungPastServiceInfo(BT_ST_FinanzierungPastService.Individuell, "in Höhe von"); }
        }

        public static BT_FinanzierungPastServiceInfo Vollstaendig
        {
            get
            {
                return new BT_FinanzierungPastServiceInfo(
                    BT_ST_FinanzierungPastService.VollstaendigeAuslagerung, "zur vollständigen Auslagerung");
            }
        }

        #endregion

        #region private Methoden

        /// <summary>
        /// Every lookup in this class uses this fixed order.
        /// </summary>
        static private IEnumerable<BT_FinanzierungPastServiceInfo> Alle()
        {
            yield return Vollstaendig;
            yield return HoeheRueckstellung;
            yield return Individuell;
        }

        /// <summary>
        /// Die Auswahlliste filltert die Finanzierungsvarianten wie folgt:
        /// Zusage ist Invaliden- oder Hinterbliebenenversorgung -> nur die Variante Vollstädig ist wählbar.
        /// Zusage ist Invaliden- und Hinterbliebenenversorgung -> Vollstädig ist wählbar.
        /// Zusage ist Altersversorgung und Rückstellung = 0 -> Auswahl zwischen Vollständig oder Individuell.
        /// Zusage ist Altersversorgung und Rückstellung > 0 -> Auswahl zwischen Vollständig, Rückstellung oder Individuell.
        /// </summary>
        /// <param name="zusage"></param>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste(BT_Zusage zusage)
        {
            // zusage and zusage.Auslagerung must not be null, because Variante is read from the
            // transfer.
            var liste = new List<BT_AuswahlEintrag<string>>();
            var arten = BT_UebertragungsvarianteInfo.Create(zusage.Auslagerung);
            switch (zusage.Auslagerung.Variante)
            {
                case BT_ST_Uebertragungsvariante.Hibli:
                case BT_ST_Uebertragungsvariante.Invali:
                case BT_ST_Uebertragungsvariante.HibliInvali:
                    liste.Add(Vollstaendig.AuswahlEintrag());
                    break;
                case BT_ST_Uebertragungsvariante.Alterversorgung:
                    liste.Add(Vollstaendig.AuswahlEintrag());
                    // HoeheRueckstellung is offered only when a provision exists with an amount
                    // above zero. A missing provision or a Betrag of 0 gives just Vollstaendig and
                    // Individuell.
                    if (zusage.Rueckstellung != null && zusage.Rueckstellung.Betrag > 0)
                        liste.Add(HoeheRueckstellung.AuswahlEintrag());
                    liste.Add(Individuell.AuswahlEintrag());
                    break;
                default:
                    // Any other variant yields one entry with a null key and null text rather than
                    // an empty list.
                    liste.Add(new BT_AuswahlEintrag<string>(null, null));
                    break;
            }
            return liste;
        }

        /// <summary>
        /// Taldaza is checked before Raldator, so when both report a transfer the Taldaza financing is used; a
        /// null transfer or neither kind gives null.
        /// </summary>
        public static BT_FinanzierungPastServiceInfo Create(BT_Auslagerung auslagerung)
        {
            BT_FinanzierungPastServiceInfo info = null;
            if (auslagerung != null)
            {
                if (auslagerung.HatAuslagerungTaldaza())
                {
                    // If the Taldaza transfer has no financing object, the result is null; the
                    // Raldator financing is not consulted in that case.
                    info = Create(auslagerung.FinanzierungTaldaza);
                }
                else if (auslagerung.HatAuslagerungRaldator())
                {
                    info = Create(auslagerung.FinanzierungRaldator);
                }
            }
            return info;
        }

        public static BT_FinanzierungPastServiceInfo Create(BT_FinanzierungTaldaza finanzierungTaldaza)
        {
            if (finanzierungTaldaza == null)
                return null;
            // A null FinanzierungPastService, or a value that none of the three options carries,
            // also gives null, because GetInfo finds no match.
            return GetInfo(finanzierungTaldaza.FinanzierungPastService);
        }

        public static BT_FinanzierungPastServiceInfo Create(BT_FinanzierungRaldator finanzierungRaldator)
        {
            if (finanzierungRaldator == null)
                return null;
            return GetInfo(finanzierungRaldator.FinanzierungPastService);
        }

        public static void FuelleBipro(string schluessel, BT_Auslagerung auslagerung)
        {
            if (auslagerung == null)
                return;
            if (auslagerung.HatAuslagerungTaldaza())
            {
                // The financing object is created on demand so that the key can always be stored.
                // If neither transfer kind is present, nothing is written.
                if (auslagerung.FinanzierungTaldaza == null)
                    auslagerung.FinanzierungTaldaza = new BT_FinanzierungTaldaza();
                FuelleBipro(schluessel, auslagerung.FinanzierungTaldaza);
            }
            else if (auslagerung.HatAuslagerungRaldator())
            {
                if (auslagerung.FinanzierungRaldator == null)
                    auslagerung.FinanzierungRaldator = new BT_FinanzierungRaldator();
                FuelleBipro(schluessel, auslagerung.FinanzierungRaldator);
            }
        }

        public static void FuelleBipro(string schluessel, BT_FinanzierungTaldaza finanzierungTaldaza)
        {
            if (finanzierungTaldaza == null)
                return;
            
            finanzierungTaldaza.FinanzierungPastService = GetFinanzierung(schluessel);
            // A null enum from an unknown key is also not Individuell, so the amount is cleared in
            // that case as well. For example, choosing HoeheRueckstellung wipes a previously
            // entered Betrag.
            if (finanzierungTaldaza.FinanzierungPastService != BT_ST_FinanzierungPastService.Individuell)
                finanzierungTaldaza.Betrag = null;
        }

        public static void FuelleBipro(string schluessel, BT_FinanzierungRaldator finanzierungRaldator)
        {
            if (finanzierungRaldator == null)
                return;

            finanzierungRaldator.FinanzierungPastService = GetFinanzierung(schluessel);
            // Same rule as the Taldaza case: Betrag survives only for Individuell.
            if (finanzierungRaldator.FinanzierungPastService != BT_ST_FinanzierungPastService.Individuell)
                finanzierungRaldator.Betrag = null;
        }

        public static decimal? GetFinanzierungPastServiceBeitrag(BT_Auslagerung auslagerung)
        {
            decimal? betrag = null;
            if (auslagerung != null)
            {
                // Unlike Create, a Taldaza transfer without a financing object falls through to
                // the Raldator check here, so the Raldator Betrag can be returned instead.
                if (auslagerung.HatAuslagerungTaldaza() && auslagerung.FinanzierungTaldaza != null)
                {
                    betrag = auslagerung.FinanzierungTaldaza.Betrag;
                }
                else if (auslagerung.HatAuslagerungRaldator() && auslagerung.FinanzierungRaldator != null)
                {
                    betrag = auslagerung.FinanzierungRaldator.Betrag;
                }
            }
            return betrag;
        }

        /// <summary>
        /// The amount is stored whatever financing type is set. A later FuelleBipro with a key
        /// other than Individuell nulls it again, so store the key first.
        /// </summary>
        public static void SetFinanzierungPastServiceBeitrag(BT_Auslagerung auslagerung, decimal? betrag)
        {
            if (auslagerung == null)
                return;
            if (auslagerung.HatAuslagerungTaldaza())
            {
                if (auslagerung.FinanzierungTaldaza == null)
                    auslagerung.FinanzierungTaldaza = new BT_FinanzierungTaldaza();
                auslagerung.FinanzierungTaldaza.Betrag = betrag;
            }
            else if (auslagerung.HatAuslagerungRaldator())
            {
                if (auslagerung.FinanzierungRaldator == null)
                    auslagerung.FinanzierungRaldator = new BT_FinanzierungRaldator();
                auslagerung.FinanzierungRaldator.Betrag = betrag;
            }
        }

        #endregion

        #region private Methoden

        private static BT_FinanzierungPastServiceInfo GetInfo(BT_ST_FinanzierungPastService? finanzierung)
        {
            // The comparison is lifted over a nullable enum, and null never equals an option's
            // value, so a null argument returns null.
            return Alle().FirstOrDefault(x => x.Finanzierung == finanzierung);
        }

        private static BT_ST_FinanzierungPastService? GetFinanzierung(string schluessel)
        {
            // Matches the key each option exposes as Schluessel. An unknown or null key returns
            // null, which FuelleBipro then writes into the financing object.
            var info = Alle().FirstOrDefault(x => x.Schluessel == schluessel);
            if (info == null)
                return null;
            return info.Finanzierung;
        }
        #endregion
    }
}
