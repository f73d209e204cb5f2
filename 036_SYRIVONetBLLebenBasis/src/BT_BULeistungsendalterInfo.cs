/*
 * Builds the selectable end ages for a product as entries from 62 up to a computed upper bound,
 * each using the age as both value and display text.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Standardinformationen für Berufsunfähigkeits-Endalter
    /// </summary>
    public class BT_BULeistungsendalterInfo : BT_InfoBasis
    {
        /// <summary>
        /// Liste der Standardinformationen für Endalter einer Berufsunfähigkeits-Versicherung
        /// </summary>
        /// <param name="_produkt">Das Produkt</param>
        /// <param name="_buzMaxEndalter">Maxendalter der BUZ aus einer zentralen Stelle</param>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<int?>> Liste(BT_Produkt _produkt, int? _buzMaxEndalter)
        {
            // Returned as it is, empty, when no product is given.
            List<BT_AuswahlEintrag<int?>> _Endalter = new List<BT_AuswahlEintrag<int?>>();

            if (_produkt == null)
                return _Endalter;

            int _maximalesEndalter = 67;
            BT_Elementarprodukt _hauptVersicherung = _produkt.GetHauptVersicherung();

            if (_hauptVersicherung.IstRententarif())
            {
                // For an annuity main insurance the bound is its end age (67 if unset) minus its
                // call-off phase years (0 if unset), capped at 67; e.g. end age 70 and 5 years
                // gives 65, so the entries are 62 to 65.
                _maximalesEndalter = Math.Min((_hauptVersicherung.Endalter ?? 67) - (_hauptVersicherung.GetAbrufphaseJahre() ?? 0), 67);
            }
            
            // Applied after the annuity rule, so a value of 55 always yields the single entry 62.
            if (_buzMaxEndalter == 55)
            {
                _maximalesEndalter = 62;
            }
                
            // A bound below 62 skips the loop and returns an empty list.
            for (int i = 62; i <= _maximalesEndalter; i++)
                _Endalter.Add(new BT_AuswahlEintrag<int?>(i, i.ToString()));

            return _Endalter;
        }
    }
}
