/*
 * Reads and writes the percentage of the fund share at a given position of a BT_FondsPortfolio,
 * exposing it to callers as a whole number.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_PadFondsanteilInfo : BT_InfoBasis
    {
        /// <summary>
        /// Returns null for a null portfolio, an index outside FondsAnteil or a missing percentage.
        /// Otherwise the int cast truncates toward zero, so 12.75 gives 12.
        /// </summary>
        public static int? GetWert(BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            if (_fondsPortfolio == null)
            {
                return null;
            }

            BT_FondsAnteil anteil = _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);
            if (anteil == null)
            {
                return null;
            }

            decimal? prozentsatz = anteil.Prozentsatz;
            if (!prozentsatz.HasValue)
            {
                return null;
            }

            return (int)prozentsatz.GetValueOrDefault();
        }

        /// <summary>
        /// Only changes an existing share and never appends one; a null _prozentsatz clears the
        /// stored percentage.
        /// </summary>
        public static void Set(int? _prozentsatz, BT_FondsPortfolio _fondsPortfolio, int _index, IEnumerable<IBT_Recht> _rechte = null)
        {
            if (_fondsPortfolio == null)
            {
                return;
            }

            BT_FondsAnteil anteil = _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);
            if (anteil != null)
            {
                anteil.Prozentsatz = (_prozentsatz.HasValue) ? (decimal)_prozentsatz.GetValueOrDefault() : (decimal?)null;
            }
        }
    }
}
