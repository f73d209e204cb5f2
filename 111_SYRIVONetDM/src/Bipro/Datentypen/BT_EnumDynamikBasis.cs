/*
 * Wraps the six values of BT_STE_DynamikBasis as BT_EnumItem objects and turns strings back into
 * them. Each static property builds a new instance that pairs one Wert with EnumTyp set to
 * typeof(BT_STE_DynamikBasis). GetEnumItem reads those properties in declaration order and
 * compares the input with the string form of each Wert. It returns on the first match and raises a
 * BT_Exception from the message factory singleton when nothing matches. A new value needs both a
 * property and a matching test in GetEnumItem, or its string will not resolve.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
        //(Bipro-Datentyp)  Nutzt die Basisklasse BT_EnumItem
        //(Bipro-Name: DynamikBasis) { "01", "02", "03", "04", "05", "06" }

        #region enums

        [BT_EnumKlasse()]
        public class BT_EnumDynamikBasis : BT_EnumItem
        {
            // Text : Progressive Dynamik, Id : 01
            public static BT_EnumDynamikBasis ProgressiveDynamik_01
            {
                // Builds a new object on every read, so two reads never return the same reference.
                get
                {
                    return new BT_EnumDynamikBasis { Wert = BT_STE_DynamikBasis.ProgressiveDynamik_01, EnumTyp = typeof(BT_STE_DynamikBasis) };
                }
            }

            // Text : Lineare Dynamik, Id : 02
            public static BT_EnumDynamikBasis LineareDynamik_02
            {
                get
                {
                    return new BT_EnumDynamikBasis { Wert = BT_STE_DynamikBasis.LineareDynamik_02, EnumTyp = typeof(BT_STE_DynamikBasis) };
                }
            }

            // Text : gemäß Anpassung der Beitragsbemessungsgrenze, Id : 03
            public static BT_EnumDynamikBasis GemaessAnpassungDerBeitragsbemessungsgrenze_03
            {
                // Entries 03, 04 and 05 have the same descriptive text but separate Wert members,
                // and GetEnumItem tells them apart only by Wert.
                get
                {
                    return new BT_EnumDynamikBasis { Wert = BT_STE_DynamikBasis.GemaessAnpassungDerBeitragsbemessungsgrenze_03, EnumTyp = typeof(BT_STE_DynamikBasis) };
                }
            }

            // Text : gemäß Anpassung der Beitragsbemessungsgrenze, Id : 04
            public static BT_EnumDynamikBasis GemaessAnpassungDerBeitragsbemessungsgrenze_04
            {
                get
                {
                    return new BT_EnumDynamikBasis { Wert = BT_STE_DynamikBasis.GemaessAnpassungDerBeitragsbemessungsgrenze_04, EnumTyp = typeof(BT_STE_DynamikBasis) };
                }
            }

            // Text : gemäß Anpassung der Beitragsbemessungsgrenze, Id : 05
            public static BT_EnumDynamikBasis GemaessAnpassungDerBeitragsbemessungsgrenze_05
            {
                get
                {
                    return new BT_EnumDynamikBasis { Wert = BT_STE_DynamikBasis.GemaessAnpassungDerBeitragsbemessungsgrenze_05, EnumTyp = typeof(BT_STE_DynamikBasis) };
                }
            }

            // Text : gemäß Verbraucherpreisindex VPI zur GDV-Empfehlung, Id : 06
            public static BT_EnumDynamikBasis GemaessVerbraucherpreisindex_06
            {
                get
                {
                    return new BT_EnumDynamikBasis { Wert = BT_STE_DynamikBasis.GemaessVerbraucherpreisindex_06, EnumTyp = typeof(BT_STE_DynamikBasis) };
                }
            }

            /// <summary>
            /// Matching uses string ==, so it is exact and case-sensitive, and a null input matches
            /// no entry and ends in the exception. A matched property is read twice, once to test
            /// and once to return. A hit on LineareDynamik_02 therefore builds three objects: one
            /// for the failed first test, one for its own test and one returned.
            /// </summary>
            public static BT_EnumItem GetEnumItem(string enumItem)
            {
                if (enumItem == ProgressiveDynamik_01.Wert.ToString()) return ProgressiveDynamik_01;
                if (enumItem == LineareDynamik_02.Wert.ToString()) return LineareDynamik_02;
                if (enumItem == GemaessAnpassungDerBeitragsbemessungsgrenze_03.Wert.ToString()) return GemaessAnpassungDerBeitragsbemessungsgrenze_03;
                if (enumItem == GemaessAnpassungDerBeitragsbemessungsgrenze_04.Wert.ToString()) return GemaessAnpassungDerBeitragsbemessungsgrenze_04;
                if (enumItem == GemaessAnpassungDerBeitragsbemessungsgrenze_05.Wert.ToString()) return GemaessAnpassungDerBeitragsbemessungsgrenze_05;
                if (enumItem == GemaessVerbraucherpreisindex_06.Wert.ToString()) return GemaessVerbraucherpreisindex_06;

                // Reached only after all six tests fail, which builds six throwaway instances; the
                // unknown input is formatted into the resource message so the error names it.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));

            }
        }
        #endregion
}
