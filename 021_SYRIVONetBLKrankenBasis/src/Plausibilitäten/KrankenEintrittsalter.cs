using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Kranken;

namespace SYRIVO.Net.BL.KrankenBasis.Plausibilitäten
{
    /// <summary>
    /// Entry ages of the health tariffs. The maximum is exclusive: with a maximum of 35 a person
    /// aged 35 can no longer enter.
    /// </summary>
    public static class KrankenEintrittsalter
    {
        /// <summary>
        /// Maximum entry age of a tariff: candidates' tariffs (BAK…) end with the completed 34th
        /// year (35), full cover takes persons up to 64 (65); supplementary and occupational
        /// tariffs have no practical limit (100).
        /// </summary>
        public static int GetMaxEintrittsalter(IBT_Benutzer _benutzer, BT_Tarif.KV_TARIFE _tarif,
            bool? _istVollversicherung = null, bool? _istZusatzversicherung = null, bool? _istBetrieblicheKV = null)
        {
            if (_tarif.ToString().StartsWith("BAK"))
            {
                return 35;
            }
            if (_istBetrieblicheKV == true || _istZusatzversicherung == true)
            {
                return 100;
            }
            if (_istVollversicherung == true || _tarif == BT_Tarif.KV_TARIFE.VOL)
            {
                return 65;
            }
            return 100;
        }

        /// <summary>
        /// Maximum entry age of a tariff given by its tariff ID.
        /// </summary>
        public static int GetMaxEintrittsalter(IBT_Benutzer _benutzer, BT_Tarif _tarif,
            bool? _istVollversicherung = null, bool? _istZusatzversicherung = null, bool? _istBetrieblicheKV = null)
        {
            return GetMaxEintrittsalter(_benutzer, BT_KrankenBasis.KV_TarifID(_tarif.TarifID), _istVollversicherung, _istZusatzversicherung, _istBetrieblicheKV);
        }

        /// <summary>
        /// Minimum entry age of a tariff: the subsidised care tariff NPV is only open to adults
        /// (18); every other tariff has none (0).
        /// </summary>
        public static int GetMinEintrittsalter(BT_Tarif.KV_TARIFE _tarif)
        {
            return _tarif == BT_Tarif.KV_TARIFE.NPV ? 18 : 0;
        }

        /// <summary>
        /// Minimum entry age of a tariff given by its tariff ID.
        /// </summary>
        public static int GetMinEintrittsalter(BT_Tarif _tarif)
        {
            return GetMinEintrittsalter(BT_KrankenBasis.KV_TarifID(_tarif.TarifID));
        }
    }
}
