using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BAVSerienangebot
{
    /// <summary>
    /// Sucht in der individuellen Seitenauswahl das Auswahlfeld "Beratungsbogen bAV für den
    /// Arbeitnehmer" und merkt sich das gefundene Feld.
    /// </summary>
    internal class BeratungsbogenFinder
    {
        /// <summary>
        /// Das zuletzt gefundene Auswahlfeld des Beratungsbogens, sonst null.
        /// </summary>
        public BT_ErfassungsfeldInfo<bool?> BeratungsbogenEfi { get; set; }

        /// <summary>
        /// Prüft, ob das Feld selbst oder eines seiner Kindfelder das Auswahlfeld des Beratungsbogens
        /// für den Arbeitnehmer ist; ein Treffer wird in BeratungsbogenEfi abgelegt.
        /// </summary>
        public bool ContainsBeratungsbogenArbeitnehmer(BT_ErfassungsfeldInfo efi)
        {
            var beratungsbogen = efi as BT_ErfassungsfeldInfo<bool?>;
            if (beratungsbogen != null && beratungsbogen.Schluessel == BT_SeitenAuswahlInfo.BeratungsbogenBavArbeitnehmer.Schluessel)
            {
                BeratungsbogenEfi = beratungsbogen;
                return true;
            }
            return efi.KindInfos.Any(ContainsBeratungsbogenArbeitnehmer);
        }
    }
}
