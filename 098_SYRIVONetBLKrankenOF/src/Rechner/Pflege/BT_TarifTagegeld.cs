using SYRIVO.Net.DM.Bipro.Kranken;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege
{
    /// <summary>
    /// Die Pflegetagegeldtarife des Pflegerechners, deren Wert ein Tagessatz ist: PTF (Stufe I,
    /// Tarif PTF1), PTF2, PTF3 und PTS.
    /// </summary>
    public static class BT_TarifTagegeld
    {
        public const BT_Tarif.KV_TARIFE PTF = BT_Tarif.KV_TARIFE.PTF1;
        public const BT_Tarif.KV_TARIFE PTF2 = BT_Tarif.KV_TARIFE.PTF2;
        public const BT_Tarif.KV_TARIFE PTF3 = BT_Tarif.KV_TARIFE.PTF3;
        public const BT_Tarif.KV_TARIFE PTS = BT_Tarif.KV_TARIFE.PTS;
    }

    public partial class BT_PflegeRechnerOF
    {
        // Die drei PTF-Stufen, deren Tagessätze zusammen mit dem PTS-Tagessatz die Obergrenze
        // MaxTagessatzPTFplusPTS einhalten müssen.
        private const BT_Tarif.KV_TARIFE TarifPTF_meltenexZugang = BT_TarifTagegeld.PTF;
        private const BT_Tarif.KV_TARIFE TarifPTF_aat2 = BT_TarifTagegeld.PTF2;
        private const BT_Tarif.KV_TARIFE TarifPTF_aat3 = BT_TarifTagegeld.PTF3;
    }
}
