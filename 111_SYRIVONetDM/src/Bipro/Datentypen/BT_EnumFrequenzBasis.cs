/*
 * Wraps the four BT_STE_FrequenzBasis values as BT_EnumItem objects, each built new by a static
 * property with EnumTyp fixed to the enum type. GetEnumItem maps a string to one of them by
 * comparing it with each Wert's string form in declaration order. When nothing matches it raises a
 * BT_Exception.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
        //(Bipro-Datentyp)  Nutzt die Basisklasse BT_EnumItem
        //(Bipro-Name: FrequenzBasis) { "monatlich", "jaehrlich", "zweijaehrlich", "dreijaehrlich" }

        #region enums

        [BT_EnumKlasse()]
        public class BT_EnumFrequenzBasis : BT_EnumItem
        {
            // Text : monatlich, Id : monatlich
            public static BT_EnumFrequenzBasis monatlich
            {
                get
                {
                    return new BT_EnumFrequenzBasis { Wert = BT_STE_FrequenzBasis.monatlich, EnumTyp = typeof(BT_STE_FrequenzBasis) };
                }
            }

            // Text : jährlich, Id : jaehrlich
            public static BT_EnumFrequenzBasis jaehrlich
            {
                // Like the other properties, returns a fresh object each time rather than a shared
                // one.
                get
                {
                    return new BT_EnumFrequenzBasis { Wert = BT_STE_FrequenzBasis.jaehrlich, EnumTyp = typeof(BT_STE_FrequenzBasis) };
                }
            }

            // Text : zweijährlich, Id : zweijaehrlich
            public static BT_EnumFrequenzBasis zweijaehrlich
            {
                get
                {
                    return new BT_EnumFrequenzBasis { Wert = BT_STE_FrequenzBasis.zweijaehrlich, EnumTyp = typeof(BT_STE_FrequenzBasis) };
                }
            }

            // Text : dreijährlich, Id : dreijaehrlich
            public static BT_EnumFrequenzBasis dreijaehrlich
            {
                get
                {
                    return new BT_EnumFrequenzBasis { Wert = BT_STE_FrequenzBasis.dreijaehrlich, EnumTyp = typeof(BT_STE_FrequenzBasis) };
                }
            }

            /// <summary>
            /// Four exact string tests in declaration order. monatlich resolves after one test and
            /// one extra read for the return, while an unknown value builds all four instances
            /// before the exception.
            /// </summary>
            public static BT_EnumItem GetEnumItem(string enumItem)
            {
                if (enumItem == monatlich.Wert.ToString()) return monatlich;
                if (enumItem == jaehrlich.Wert.ToString()) return jaehrlich;
                if (enumItem == zweijaehrlich.Wert.ToString()) return zweijaehrlich;
                if (enumItem == dreijaehrlich.Wert.ToString()) return dreijaehrlich;

                // The exception is of kind Fehler and has the unknown input formatted into the
                // resource message.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));

            }
        }
        #endregion
}
