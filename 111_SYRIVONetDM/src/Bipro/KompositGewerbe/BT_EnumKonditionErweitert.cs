/*
 * Extends the base condition enumeration with building, third-party business and sprinkler
 * conditions plus four installment payment frequencies, and supplies a lookup from string to item.
 * Each static property constructs a new item on every read. The lookup tries the extended values
 * in declaration order before deferring to the base class.
 */
using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    [BT_EnumKlasse()]
    public class BT_EnumKonditionErweitert : BT_EnumKonditionBasis
    {
        /// <summary>
        /// Wert carries the extended enum member, and EnumTyp records which enum it belongs to.
        /// </summary>
        public static BT_EnumKonditionErweitert Gebaeudeart { get { return new BT_EnumKonditionErweitert { Wert = BT_STE_KonditionErweitert.Gebaeudeart, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert FremdBetriebe { get { return new BT_EnumKonditionErweitert { Wert = BT_STE_KonditionErweitert.FremdBetriebe, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert Sprinkler { get { return new BT_EnumKonditionErweitert { Wert = BT_STE_KonditionErweitert.Sprinkler, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        /// <summary>
        /// The four installment properties differ only in the enum member they store.
        /// </summary>
        public static BT_EnumKonditionErweitert RatenzahlungVierteljaehrlich { get { return new BT_EnumKonditionErweitert { Wert = BT_STE_KonditionErweitert.RatenzahlungVierteljaehrlich, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert RatenzahlungHalbjaehrlich { get { return new BT_EnumKonditionErweitert { Wert = BT_STE_KonditionErweitert.RatenzahlungHalbjaehrlich, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert RatenzahlungMonatlich { get { return new BT_EnumKonditionErweitert { Wert = BT_STE_KonditionErweitert.RatenzahlungMonatlich, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert RatenzahlungJaehrlich { get { return new BT_EnumKonditionErweitert { Wert = BT_STE_KonditionErweitert.RatenzahlungJaehrlich, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }

        /// <summary>
        /// This method hides the base method rather than overriding it, so callers of
        /// BT_EnumKonditionBasis.GetEnumItem never see these seven values.
        /// </summary>
        public static new BT_EnumItem GetEnumItem(String enumItem)
        {
            // Each check builds a temporary item just to read its Wert string. The comparison is
            // ordinal and case-sensitive, and a null input matches nothing here.
            if (enumItem == BT_EnumKonditionErweitert.Gebaeudeart.Wert.ToString()) return BT_EnumKonditionErweitert.Gebaeudeart;
            if (enumItem == BT_EnumKonditionErweitert.FremdBetriebe.Wert.ToString()) return BT_EnumKonditionErweitert.FremdBetriebe;
            if (enumItem == BT_EnumKonditionErweitert.Sprinkler.Wert.ToString()) return BT_EnumKonditionErweitert.Sprinkler;
            if (enumItem == BT_EnumKonditionErweitert.RatenzahlungVierteljaehrlich.Wert.ToString()) return BT_EnumKonditionErweitert.RatenzahlungVierteljaehrlich;
            if (enumItem == BT_EnumKonditionErweitert.RatenzahlungHalbjaehrlich.Wert.ToString()) return BT_EnumKonditionErweitert.RatenzahlungHalbjaehrlich;
            if (enumItem == BT_EnumKonditionErweitert.RatenzahlungMonatlich.Wert.ToString()) return BT_EnumKonditionErweitert.RatenzahlungMonatlich;
            if (enumItem == BT_EnumKonditionErweitert.RatenzahlungJaehrlich.Wert.ToString()) return BT_EnumKonditionErweitert.RatenzahlungJaehrlich;

            // Unmatched strings, including null, are resolved by the base class, and its result is
            // returned unchanged.
            return BT_EnumKonditionBasis.GetEnumItem(enumItem);

        }
    }
}
