/*
 * Builds the supplementary-insurance combinations for one life product. The constructor asks
 * ErlaubteKombinationen what the tariff permits and adds the single combination derived from that
 * and from the wishes.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen;

namespace SYRIVO.Net.BL.LebenTOP.ZVKombos
{
    internal class ZusatzVsKombinationen
    {
        #region Declaration

        /// <summary>
        /// Returned as is by GetKombis, so callers share and can change this list.
        /// </summary>
        private readonly List<IZvKombination> _kombinationen;

        #endregion

        #region Constructor

        public ZusatzVsKombinationen(BT_Leben leben, Vorgaben vorgabe)
        {
            _kombinationen = new List<IZvKombination>();

            var erlaubteKombinationen = new ErlaubteKombinationen();
            var erlaubteZvs = erlaubteKombinationen.ZumTarifErlaubteZvs(leben, vorgabe.Daten);
            ErstelleKombinationen(erlaubteZvs, vorgabe);

        }

        #endregion

        public void ErstelleKombinationen(IZvKombination erlaubteZvs, Vorgaben vorgabe)
        {
            var wunsch = vorgabe.Wunsch;
            var kombo = vorgabe.Daten;

            // BUZ is included only if disability benefit is wished and the tariff allows it. Each
            // call appends one ZvKombo1, so calling this again after construction adds a second
            // combination.
            var buz = wunsch.Invalidenleistung && erlaubteZvs.Buz;
            IZvKombination kombination = new ZvKombo1(kombo, buz);
            _kombinationen.Add(kombination);
        }

        public List<IZvKombination> GetKombis()
        {
            return _kombinationen;
        }


    }
}
