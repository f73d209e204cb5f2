/*
 * Provides one static property per no-claims class of the BT_STE_SFKlasseKHBasis enum. Each
 * property returns a new BT_EnumSFKlasseKHBasis that pairs the enum member in Wert with the enum
 * type in EnumTyp. GetEnumItem maps a string back to an item by checking it against each
 * property's Wert.ToString() in a fixed sequence and returning the first hit. When nothing
 * matches, it builds a Fehler message from a resource text and throws it in a BT_Exception.
 * Nothing is cached or shared, so each property read, also within GetEnumItem, yields a distinct
 * new object.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Schadenfreiheitsklasse Kraftfahrt-Haftpflicht
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumSFKlasseKHBasis : BT_EnumItem
    {
        /// <summary>
        /// The getter builds a new object on every access. Two reads of SF20 are not the same
        /// reference, and a change to one result's Wert or EnumTyp is not seen by later reads.
        /// </summary>
        public static BT_EnumSFKlasseKHBasis SF20
        {
            get
            {
                // Wert and EnumTyp both refer to BT_STE_SFKlasseKHBasis and must stay in step. An
                // added class also needs its own test line in GetEnumItem; otherwise its text is
                // not recognised and the lookup throws.
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF20, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF19
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF19, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF18
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF18, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF17
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF17, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF16
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF16, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF15
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF15, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF14
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF14, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF13
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF13, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF12
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF12, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF11
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF11, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF10
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF10, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF9
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF9, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF8
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF8, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF7
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF7, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF6
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF6, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF5
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF5, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF4
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF4, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF3
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF3, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF2
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF2, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF1
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF1, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF1_2
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF1_2, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        /// <summary>
        /// SchadenklasseS_S exists only in this type; BT_EnumSFKlasseKFVBasis has SchadenklasseM_M
        /// but no S_S counterpart.
        /// </summary>
        public static BT_EnumSFKlasseKHBasis SchadenklasseS_S
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SchadenklasseS_S, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis Klasse0_0
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.Klasse0_0, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SchadenklasseM_M
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SchadenklasseM_M, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        /// <summary>
        /// SF25 down to SF21 follow the special classes here and are tested at the end of
        /// GetEnumItem, so they need the most comparisons to be found.
        /// </summary>
        public static BT_EnumSFKlasseKHBasis SF25
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF25, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF24
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF24, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF23
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF23, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF22
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF22, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }

        public static BT_EnumSFKlasseKHBasis SF21
        {
            get
            {
                return new BT_EnumSFKlasseKHBasis() { Wert = BT_STE_SFKlasseKHBasis.SF21, EnumTyp = typeof(BT_STE_SFKlasseKHBasis) };

            }
        }
        /// <summary>
        /// Returns the item as the base BT_EnumItem, so callers wanting BT_EnumSFKlasseKHBasis have
        /// to cast. Matching uses string ==, which is ordinal and case-sensitive, so text differing
        /// in case or by extra spaces is rejected.
        /// </summary>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // A successful test calls the getter twice, once to obtain the string and once for the
            // return value, producing two separate objects. Example: input equal to SF15's string
            // fails the 5 tests SF20 to SF16 (5 throwaway items), then one item is built for the
            // SF15 test and one for the result, 7 in all.
            if (enumItem == SF20.Wert.ToString()) { return SF20; }
            if (enumItem == SF19.Wert.ToString()) { return SF19; }
            if (enumItem == SF18.Wert.ToString()) { return SF18; }
            if (enumItem == SF17.Wert.ToString()) { return SF17; }
            if (enumItem == SF16.Wert.ToString()) { return SF16; }
            if (enumItem == SF15.Wert.ToString()) { return SF15; }
            if (enumItem == SF14.Wert.ToString()) { return SF14; }
            if (enumItem == SF13.Wert.ToString()) { return SF13; }
            if (enumItem == SF12.Wert.ToString()) { return SF12; }
            if (enumItem == SF11.Wert.ToString()) { return SF11; }
            if (enumItem == SF10.Wert.ToString()) { return SF10; }
            if (enumItem == SF9.Wert.ToString()) { return SF9; }
            if (enumItem == SF8.Wert.ToString()) { return SF8; }
            if (enumItem == SF7.Wert.ToString()) { return SF7; }
            if (enumItem == SF6.Wert.ToString()) { return SF6; }
            if (enumItem == SF5.Wert.ToString()) { return SF5; }
            if (enumItem == SF4.Wert.ToString()) { return SF4; }
            if (enumItem == SF3.Wert.ToString()) { return SF3; }
            if (enumItem == SF2.Wert.ToString()) { return SF2; }
            if (enumItem == SF1.Wert.ToString()) { return SF1; }
            if (enumItem == SF1_2.Wert.ToString()) { return SF1_2; }
            // SF1_2, SchadenklasseS_S, Klasse0_0 and SchadenklasseM_M are checked between SF1 and
            // SF25. Since the match is exact, this order only affects the number of comparisons,
            // and the earlier test would win if two items ever gave the same string.
            if (enumItem == SchadenklasseS_S.Wert.ToString()) { return SchadenklasseS_S; }
            if (enumItem == Klasse0_0.Wert.ToString()) { return Klasse0_0; }
            if (enumItem == SchadenklasseM_M.Wert.ToString()) { return SchadenklasseM_M; }
            if (enumItem == SF25.Wert.ToString()) { return SF25; }
            if (enumItem == SF24.Wert.ToString()) { return SF24; }
            if (enumItem == SF23.Wert.ToString()) { return SF23; }
            if (enumItem == SF22.Wert.ToString()) { return SF22; }
            // SF21 is the 29th and last test. Finding it costs 28 failed tests plus two reads, 30
            // items in total, and an unknown string creates 29 items before the error path.
            if (enumItem == SF21.Wert.ToString()) { return SF21; }
            
            // Reached only if every test failed. enumItem fills the first format argument of the
            // resource text EnummemberNichtGefunden, and string.Format turns a null enumItem into
            // empty text.
            string meldung = string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem);
            // The shared BT_MeldungsFactory singleton creates the message with kind Fehler and
            // null as its second argument. The result is passed to the BT_Exception constructor.
            IBT_Meldung bt_Meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldung);
            // The method has no null return: it yields either a matching item or this exception.
            throw new BT_Exception(bt_Meldung);
        }
    }
}
