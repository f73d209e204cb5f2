/*
 * Provides the fixed amounts offered as a partial payment of the initial premium, from none up to
 * 3000, as selection entries keyed by the amount itself. Auswahlliste restricts the choice to zero
 * for a person with pensioner status. GetMaxTeilzahlung picks the largest offered amount below a
 * given initial premium.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_TeilzahlungEinloesebeitragInfo : BT_InfoBasis
    {
        #region Eigenschaften

        /// <summary>
        /// The amount doubles as the selection key. Because it is a decimal here rather than a
        /// string, AuswahlEintrag builds a decimal? entry.
        /// </summary>
        public decimal Schluessel { get; private set; }

        #endregion

        #region Konstruktoren

        private BT_TeilzahlungEinloesebeitragInfo(decimal betrag)
        {
            Schluessel = betrag;
            // Zero is shown as "Kein". Other amounts use decimal.ToString, so the display follows
            // the current culture; for example, 500 becomes "500".
            Text = betrag == decimal.Zero ? "Kein" : betrag.ToString();
        }

        #endregion

        #region öffentliche Methoden

        public BT_AuswahlEintrag<decimal?> AuswahlEintrag()
        {
            return new BT_AuswahlEintrag<decimal?>(Schluessel, Text);
        }

        public static BT_TeilzahlungEinloesebeitragInfo Keine
        {
            get
            {
                return new BT_TeilzahlungEinloesebeitragInfo(decimal.Zero);
            }
        }


        public static BT_TeilzahlungEinloesebeitragInfo Eur500
        {
            get
            {
                return new BT_TeilzahlungEinloesebeitragInfo(500);
            }
        }

        public static BT_TeilzahlungEinloesebeitragInfo Eur1000
        {
            get
            {
                return new BT_TeilzahlungEinloesebeitragInfo(1000);
            }
        }

        public static BT_TeilzahlungEinloesebeitragInfo Eur2000
        {
            get
            {
                return new BT_TeilzahlungEinloesebeitragInfo(2000);
            }
        }

        public static BT_TeilzahlungEinloesebeitragInfo Eur3000
        {
            get
            {
                return new BT_TeilzahlungEinloesebeitragInfo(3000);
            }
        }

        #endregion
        
        #region private Methoden

        static public IEnumerable<BT_TeilzahlungEinloesebeitragInfo> Alle()
        {
            yield return Keine;
            yield return Eur500;
            yield return Eur1000;
            yield return Eur2000;
            yield return Eur3000;
        }

        /// <summary>
        /// Die Liste ist in Abhängigkeit der VP gefiltert:
        /// Bei Neurentnern kann I. d. R. keine Teilzahlung mehr gewählt werden.
        /// Daher wird in diesem Fall eine Auswahlliste bereitgestellt, die nur den Wert "Keine" enthält.
        /// </summary>
        /// <param name="vp"></param>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<decimal?>> Auswahlliste(BT_Person vp)
        {
            var liste = new List<BT_AuswahlEintrag<decimal?>>();
            if (vp.HatStatusRentner())
            {
                liste.Add(Keine.AuswahlEintrag());
            }
            else
            {
                foreach (var item in Alle())
                {
                    liste.Add(item.AuswahlEintrag());
                }
            }
            return liste;
        }

        public static decimal? GetMaxTeilzahlung(decimal? einloesebeitrag)
        {
            // The comparison is strictly less-than: an initial premium of 1500 gives 1000, exactly
            // 1000 gives 500, and 500 gives 0 from Keine. A premium of 0, a negative premium or
            // null matches nothing, and because the projection is nullable, Max returns null
            // instead of throwing.
            return Alle().Where(x => x.Schluessel < einloesebeitrag).Max(y => (decimal?)y.Schluessel);
        }

        #endregion
    }
}
