/*
 * Provides one static property per no-claims class of the BT_STE_SFKlasseKFVBasis enum. Each
 * property returns a new BT_EnumSFKlasseKFVBasis whose Wert holds that enum member and whose
 * EnumTyp holds the enum type. GetEnumItem turns a string back into such an item by comparing it,
 * in a fixed sequence, with each property's Wert.ToString() and returning the first match. Text
 * that matches nothing becomes an error message from a resource string, which is thrown inside a
 * BT_Exception. No state is shared between calls, since every property read, including those
 * inside GetEnumItem, builds a fresh object.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Schadenfreiheitsklasse Kraftfahrt-Voll-Kasko
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumSFKlasseKFVBasis : BT_EnumItem
    {

        /// <summary>
        /// Every read allocates a new instance, so two reads of SF16 give different objects.
        /// Comparing items by reference therefore fails, and changing Wert or EnumTyp on one result
        /// does not affect later reads.
        /// </summary>
        public static BT_EnumSFKlasseKFVBasis SF16
        {
            get
            {
                // Wert and EnumTyp must name the same enum, BT_STE_SFKlasseKFVBasis. A class added
                // here needs both set this way and a matching test in GetEnumItem, or parsing its
                // text will end in the exception.
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF16, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF15
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF15, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF14
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF14, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF13
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF13, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF12
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF12, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF11
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF11, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF10
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF10, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF9
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF9, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF8
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF8, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF7
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF7, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF6
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF6, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF5
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF5, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF4
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF4, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF3
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF3, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF2
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF2, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF1
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF1, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF1_2
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF1_2, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis Klasse0_0
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.Klasse0_0, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        /// <summary>
        /// This type offers SchadenklasseM_M but no SchadenklasseS_S, unlike
        /// BT_EnumSFKlasseKHBasis, which has both.
        /// </summary>
        public static BT_EnumSFKlasseKFVBasis SchadenklasseM_M
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SchadenklasseM_M, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        /// <summary>
        /// SF25 down to SF17 are declared after the special classes and are also tested last in
        /// GetEnumItem, so looking them up takes the most comparisons.
        /// </summary>
        public static BT_EnumSFKlasseKFVBasis SF25
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF25, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF24
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF24, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF23
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF23, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF22
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF22, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF21
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF21, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF20
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF20, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF19
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF19, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF18
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF18, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        public static BT_EnumSFKlasseKFVBasis SF17
        {
            get
            {
                return new BT_EnumSFKlasseKFVBasis() { Wert = BT_STE_SFKlasseKFVBasis.SF17, EnumTyp = typeof(BT_STE_SFKlasseKFVBasis) };
            }
        }

        /// <summary>
        /// Returns the matching item typed as the base BT_EnumItem, so a caller that needs
        /// BT_EnumSFKlasseKFVBasis must cast. The string == operator compares ordinally and
        /// case-sensitively, so text that differs only in case or in surrounding spaces does not
        /// match.
        /// </summary>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {

            // A test that succeeds reads the property twice, once for the string and once for the
            // return, giving two separate objects. Example: input equal to SF9's string fails the
            // 7 tests SF16 to SF10 and creates 7 throwaway items, then builds one for the SF9 test
            // and one for the result, 9 in all.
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
            // SF1_2, Klasse0_0 and SchadenklasseM_M are tested between SF1 and SF25. Because
            // matching is exact, this order only changes how many comparisons run; if two items
            // ever produced the same string, the earlier test would win.
            if (enumItem == SF1_2.Wert.ToString()) { return SF1_2; }
            if (enumItem == Klasse0_0.Wert.ToString()) { return Klasse0_0; }
            if (enumItem == SchadenklasseM_M.Wert.ToString()) { return SchadenklasseM_M; }
            if (enumItem == SF25.Wert.ToString()) { return SF25; }
            if (enumItem == SF24.Wert.ToString()) { return SF24; }
            if (enumItem == SF23.Wert.ToString()) { return SF23; }
            if (enumItem == SF22.Wert.ToString()) { return SF22; }
            if (enumItem == SF21.Wert.ToString()) { return SF21; }
            if (enumItem == SF20.Wert.ToString()) { return SF20; }
            if (enumItem == SF19.Wert.ToString()) { return SF19; }
            if (enumItem == SF18.Wert.ToString()) { return SF18; }
            // This is the last of 28 tests, so an unknown string creates 28 items before reaching
            // the error path.
            if (enumItem == SF17.Wert.ToString()) { return SF17; }

            // Reached only when no test matched. The resource text EnummemberNichtGefunden
            // receives enumItem as its first format argument, and string.Format writes a null
            // enumItem as empty text.
            string meldung = string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem);
            // The message is built through the shared BT_MeldungsFactory singleton with message
            // kind Fehler and null as the second argument. It is then handed to the BT_Exception
            // constructor.
            IBT_Meldung bt_Meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldung);
            // GetEnumItem never returns null: it either returns a matching item or throws here.
            throw new BT_Exception(bt_Meldung);
        }
    }
}
