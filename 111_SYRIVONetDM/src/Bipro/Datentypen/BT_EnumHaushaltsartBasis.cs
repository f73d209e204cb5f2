/*
 * Wraps the four BT_STE_HaushaltsartBasis values as BT_EnumItem objects, each built new by a
 * static property with EnumTyp set to the enum type. GetEnumItem resolves a string by comparing it
 * with each Wert's string form in declaration order and returning the first match. An unknown
 * string raises a BT_Exception from the message factory singleton.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
        //(Bipro-Datentyp)  Nutzt die Basisklasse BT_EnumItem
        //(Bipro-Name: HaushaltsartBasis) { "01", "02", "03", "04" }

        #region enums

        [BT_EnumKlasse()]
        public class BT_EnumHaushaltsartBasis : BT_EnumItem
        {
            // Text : Single ohne Kinder, Id : 01
            public static BT_EnumHaushaltsartBasis SingleOhneKinder_01
            {
                // Each read creates a separate object; no instance is shared between reads.
                get
                {
                    return new BT_EnumHaushaltsartBasis { Wert = BT_STE_HaushaltsartBasis.SingleOhneKinder_01, EnumTyp = typeof(BT_STE_HaushaltsartBasis) };
                }
            }

            // Text : Partner ohne Kinder, Id : 02
            public static BT_EnumHaushaltsartBasis PartnerOhneKinder_02
            {
                get
                {
                    return new BT_EnumHaushaltsartBasis { Wert = BT_STE_HaushaltsartBasis.PartnerOhneKinder_02, EnumTyp = typeof(BT_STE_HaushaltsartBasis) };
                }
            }

            // Text : Alleinerziehend, Id : 03
            public static BT_EnumHaushaltsartBasis Alleinerziehend_03
            {
                get
                {
                    return new BT_EnumHaushaltsartBasis { Wert = BT_STE_HaushaltsartBasis.Alleinerziehend_03, EnumTyp = typeof(BT_STE_HaushaltsartBasis) };
                }
            }

            // Text : Familie, Id : 04
            public static BT_EnumHaushaltsartBasis Familie_04
            {
                get
                {
                    return new BT_EnumHaushaltsartBasis { Wert = BT_STE_HaushaltsartBasis.Familie_04, EnumTyp = typeof(BT_STE_HaushaltsartBasis) };
                }
            }

            /// <summary>
            /// Exact, case-sensitive string tests in declaration order. Familie_04, the last test,
            /// costs four instances for the tests plus one for the return, and null matches
            /// nothing.
            /// </summary>
            public static BT_EnumItem GetEnumItem(string enumItem)
            {
                if (enumItem == SingleOhneKinder_01.Wert.ToString()) return SingleOhneKinder_01;
                if (enumItem == PartnerOhneKinder_02.Wert.ToString()) return PartnerOhneKinder_02;
                if (enumItem == Alleinerziehend_03.Wert.ToString()) return Alleinerziehend_03;
                if (enumItem == Familie_04.Wert.ToString()) return Familie_04;

                // Reached after all four tests fail; the input is formatted into the resource
                // message so the error names it.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));

            }
        }
        #endregion
}
