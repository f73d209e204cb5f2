/*
 * Maps between the BT_ST_VerfahrenAnwartschaft value on a BT_PastService and entries of a
 * selection list. Auswahlliste offers only the ratierlich entry, but Create and FuelleBipro search
 * both Ratierlich and Quotierung through Alle, so a stored Quotierung value is still recognised.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using System.Diagnostics.CodeAnalysis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten 
{
    public class BT_VerfahrenInfo : BT_InfoBasis
    {
        #region Felder

        private BT_ST_VerfahrenAnwartschaft Verfahren { get; set; }

        #endregion

        #region Construction

        private BT_VerfahrenInfo(BT_ST_VerfahrenAnwartschaft verfahren, string text)
            : base(text)
        {
            this.Verfahren = verfahren;
        }

        #endregion

        #region Interface
        
        /// <summary>
        /// Each access returns a new instance, so lookups compare by Verfahren or Schluessel
        /// instead of by reference.
        /// </summary>
        public static BT_VerfahrenInfo Ratierlich
        {
            get { return new BT_VerfahrenInfo(BT_ST_VerfahrenAnwartschaft.Ratierlich, "Ratierliches Verfahren"); }
        }
        public static BT_VerfahrenInfo Quotierung
        {
            get { return new BT_VerfahrenInfo(BT_ST_VerfahrenAnwartschaft.Quotierung, "Quotierungsverfahren"); } 
        }

        private static IEnumerable<BT_VerfahrenInfo> Alle()
        {
            yield return Ratierlich;
            yield return Quotierung;
        }

        /// <summary>
        /// The list always holds the single Ratierlich entry, whatever benutzer is passed in.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste(IBT_Benutzer benutzer)
        {
            return new List<BT_AuswahlEintrag<string>>
            {
                Ratierlich.AuswahlEintrag()
            };
        }
        
        public static BT_VerfahrenInfo Create(BT_PastService pastService)
        {
            if (pastService == null) return null;

            // Yields null when Verfahren is null or matches neither entry.
            return Alle().FirstOrDefault(x => x.Verfahren == pastService.Verfahren);
        }

        public static void FuelleBipro(string schluessel, BT_PastService pastService)
        {
            if (pastService == null) return;

            // A key that matches no entry clears Verfahren to null rather than keeping the
            // previous value.
            var result = Alle().FirstOrDefault(x => x.Schluessel == schluessel);
            if (result == null) pastService.Verfahren = null;
            else pastService.Verfahren = result.Verfahren;
        }
        #endregion
    }
}
