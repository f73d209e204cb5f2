/*
 * Wraps the twenty BT_STE_GefahrBasis values as BT_EnumItem objects and resolves strings back to
 * them. Each static property builds a new instance with one Wert and EnumTyp fixed to
 * typeof(BT_STE_GefahrBasis). The single-letter entries come first, then the grouped
 * ElementarschaedenAlle_M and Beraubung_B, then the numbered M01 to M09 and M99 entries.
 * GetEnumItem compares the input with each Wert's string form in exactly that order and returns on
 * the first match. When nothing matches, it raises a BT_Exception through the message factory
 * singleton. Adding a value means adding both a property and a test, or the value can be built but
 * never parsed.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
        //(Bipro-Datentyp)  Nutzt die Basisklasse BT_EnumItem
        //(Bipro-Name: GefahrBasis) { "F", "L", "S", "H", "E", "G", "U", "N", "M", "B", "M01", "M02", "M03", "M04", "M05", "M06", "M07", "M08", "M09", "M99" }

        #region enums

        [BT_EnumKlasse()]
        public class BT_EnumGefahrBasis : BT_EnumItem
        {
            // Text : Feuer, Id : F
            public static BT_EnumGefahrBasis Feuer_F
            {
                // Returns a fresh instance per read; EnumTyp always names BT_STE_GefahrBasis,
                // whichever Wert is set.
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Feuer_F, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Leitungswasser, Id : L
            public static BT_EnumGefahrBasis Leitungswasser_L
            {
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Leitungswasser_L, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Sturm, Id : S
            public static BT_EnumGefahrBasis Sturm_S
            {
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Sturm_S, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Hagel, Id : H
            public static BT_EnumGefahrBasis Hagel_H
            {
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Hagel_H, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Einbruchdiebstahl, Id : E
            public static BT_EnumGefahrBasis Einbruchdiebstahl_E
            {
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Einbruchdiebstahl_E, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Glas, Id : G
            public static BT_EnumGefahrBasis Glas_G
            {
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Glas_G, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Überspannungsschäden, Id : U
            public static BT_EnumGefahrBasis Ueberspannungsschaeden_U
            {
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Ueberspannungsschaeden_U, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Nutzfeuer, Id : N
            public static BT_EnumGefahrBasis Nutzfeuer_N
            {
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Nutzfeuer_N, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Elementarschäden (alle), Id : M
            public static BT_EnumGefahrBasis ElementarschaedenAlle_M
            {
                // The grouped Elementarschäden entry is its own Wert member, separate from the
                // numbered M01–M09 and M99 entries. Selecting it does not imply any of them.
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.ElementarschaedenAlle_M, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Beraubung, Id : B
            public static BT_EnumGefahrBasis Beraubung_B
            {
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Beraubung_B, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Überschwemmung, Id : M01
            public static BT_EnumGefahrBasis Ueberschwemmung_M01
            {
                // First of the numbered group, tested eleventh in GetEnumItem, so resolving it
                // allocates eleven instances for the tests plus one for the return.
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Ueberschwemmung_M01, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Erdbeben, Id : M02
            public static BT_EnumGefahrBasis Erdbeben_M02
            {
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Erdbeben_M02, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Schneedruck, Id : M03
            public static BT_EnumGefahrBasis Schneedruck_M03
            {
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Schneedruck_M03, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Erdrutsch, Id : M04
            public static BT_EnumGefahrBasis Erdrutsch_M04
            {
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Erdrutsch_M04, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Vulkanausbruch, Id : M05
            public static BT_EnumGefahrBasis Vulkanausbruch_M05
            {
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Vulkanausbruch_M05, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Lawine, Id : M06
            public static BT_EnumGefahrBasis Lawine_M06
            {
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Lawine_M06, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Rueckstau, Id : M07
            public static BT_EnumGefahrBasis Rueckstau_M07
            {
                // The descriptive text here is written Rueckstau without an umlaut, unlike its
                // neighbours. Lookup uses only the Wert string, so the text has no effect on
                // matching.
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Rueckstau_M07, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Erdsenkung, Id : M08
            public static BT_EnumGefahrBasis Erdsenkung_M08
            {
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Erdsenkung_M08, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Starkregen, Id : M09
            public static BT_EnumGefahrBasis Starkregen_M09
            {
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.Starkregen_M09, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            // Text : Sonstige Elementarschäden, Id : M99
            public static BT_EnumGefahrBasis SonstigeElementarschaeden_M99
            {
                // M99 is declared last and tested last, so it is the most expensive to resolve:
                // twenty property reads for the tests and one more for the return.
                get
                {
                    return new BT_EnumGefahrBasis { Wert = BT_STE_GefahrBasis.SonstigeElementarschaeden_M99, EnumTyp = typeof(BT_STE_GefahrBasis) };
                }
            }

            /// <summary>
            /// Each test compares whole strings with ==, exact and case-sensitive, and stops at the
            /// first hit. No test matches by prefix, so the grouped M entry and the numbered M
            /// entries never shadow one another.
            /// </summary>
            public static BT_EnumItem GetEnumItem(string enumItem)
            {
                // Every test reads its property once for the comparison and again for the return,
                // so each read allocates a new object.
                if (enumItem == Feuer_F.Wert.ToString()) return Feuer_F;
                if (enumItem == Leitungswasser_L.Wert.ToString()) return Leitungswasser_L;
                if (enumItem == Sturm_S.Wert.ToString()) return Sturm_S;
                if (enumItem == Hagel_H.Wert.ToString()) return Hagel_H;
                if (enumItem == Einbruchdiebstahl_E.Wert.ToString()) return Einbruchdiebstahl_E;
                if (enumItem == Glas_G.Wert.ToString()) return Glas_G;
                if (enumItem == Ueberspannungsschaeden_U.Wert.ToString()) return Ueberspannungsschaeden_U;
                if (enumItem == Nutzfeuer_N.Wert.ToString()) return Nutzfeuer_N;
                // The grouped Elementarschäden entry is tested before the numbered ones; a string
                // that equals its Wert returns here.
                if (enumItem == ElementarschaedenAlle_M.Wert.ToString()) return ElementarschaedenAlle_M;
                if (enumItem == Beraubung_B.Wert.ToString()) return Beraubung_B;
                if (enumItem == Ueberschwemmung_M01.Wert.ToString()) return Ueberschwemmung_M01;
                if (enumItem == Erdbeben_M02.Wert.ToString()) return Erdbeben_M02;
                if (enumItem == Schneedruck_M03.Wert.ToString()) return Schneedruck_M03;
                if (enumItem == Erdrutsch_M04.Wert.ToString()) return Erdrutsch_M04;
                if (enumItem == Vulkanausbruch_M05.Wert.ToString()) return Vulkanausbruch_M05;
                if (enumItem == Lawine_M06.Wert.ToString()) return Lawine_M06;
                if (enumItem == Rueckstau_M07.Wert.ToString()) return Rueckstau_M07;
                if (enumItem == Erdsenkung_M08.Wert.ToString()) return Erdsenkung_M08;
                if (enumItem == Starkregen_M09.Wert.ToString()) return Starkregen_M09;
                if (enumItem == SonstigeElementarschaeden_M99.Wert.ToString()) return SonstigeElementarschaeden_M99;

                // Reached only when none of the twenty tests match, for example on null, after
                // twenty throwaway instances have been built. The input is formatted into the
                // resource message so the error shows the unknown value.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));

            }
        }
        #endregion
}
