/*
 * Wraps the nine values of BT_STE_FragenkomplexArtBasis as BT_EnumItem objects and looks them up
 * again by string. Each static property returns a freshly built instance whose Wert is one enum
 * member and whose EnumTyp is always typeof(BT_STE_FragenkomplexArtBasis). GetEnumItem walks the
 * properties in declaration order, from Beruf to Haftpflichtwagnis, and compares the input with
 * the string form of each Wert. The first equal one is returned. An input that matches none raises
 * a BT_Exception whose Fehler message is built by the BT_MeldungsFactory singleton. A property
 * that gets no test in GetEnumItem can be created in code but never parsed from a string.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
        //(Bipro-Datentyp)  Nutzt die Basisklasse BT_EnumItem
        //(Bipro-Name: FragenkomplexArtBasis) { "Beruf", "Hobby", "Gesundheit", "Krankentagegeld", "Hausrat", "Gebaeude", "Unfall", "Vorschaden", "Haftpflichtwagnis" }

        #region enums

        [BT_EnumKlasse()]
        public class BT_EnumFragenkomplexArtBasis : BT_EnumItem
        {
            // Text : Beruf, Id : Beruf
            public static BT_EnumFragenkomplexArtBasis Beruf
            {
                // Allocates a new instance per read; nothing is cached, so callers get independent
                // objects with equal Wert and EnumTyp.
                get
                {
                    return new BT_EnumFragenkomplexArtBasis { Wert = BT_STE_FragenkomplexArtBasis.Beruf, EnumTyp = typeof(BT_STE_FragenkomplexArtBasis) };
                }
            }

            // Text : Hobby, Id : Hobby
            public static BT_EnumFragenkomplexArtBasis Hobby
            {
                get
                {
                    return new BT_EnumFragenkomplexArtBasis { Wert = BT_STE_FragenkomplexArtBasis.Hobby, EnumTyp = typeof(BT_STE_FragenkomplexArtBasis) };
                }
            }

            // Text : Gesundheit, Id : Gesundheit
            public static BT_EnumFragenkomplexArtBasis Gesundheit
            {
                get
                {
                    return new BT_EnumFragenkomplexArtBasis { Wert = BT_STE_FragenkomplexArtBasis.Gesundheit, EnumTyp = typeof(BT_STE_FragenkomplexArtBasis) };
                }
            }

            // Text : Krankentagegeld, Id : Krankentagegeld
            public static BT_EnumFragenkomplexArtBasis Krankentagegeld
            {
                get
                {
                    return new BT_EnumFragenkomplexArtBasis { Wert = BT_STE_FragenkomplexArtBasis.Krankentagegeld, EnumTyp = typeof(BT_STE_FragenkomplexArtBasis) };
                }
            }

            // Text : Hausrat, Id : Hausrat
            public static BT_EnumFragenkomplexArtBasis Hausrat
            {
                get
                {
                    return new BT_EnumFragenkomplexArtBasis { Wert = BT_STE_FragenkomplexArtBasis.Hausrat, EnumTyp = typeof(BT_STE_FragenkomplexArtBasis) };
                }
            }

            // Text : Gebäude, Id : Gebaeude
            public static BT_EnumFragenkomplexArtBasis Gebaeude
            {
                // The descriptive text uses an umlaut while the member is spelled Gebaeude; lookup
                // depends only on the string form of Wert, never on the text.
                get
                {
                    return new BT_EnumFragenkomplexArtBasis { Wert = BT_STE_FragenkomplexArtBasis.Gebaeude, EnumTyp = typeof(BT_STE_FragenkomplexArtBasis) };
                }
            }

            // Text : Unfall, Id : Unfall
            public static BT_EnumFragenkomplexArtBasis Unfall
            {
                get
                {
                    return new BT_EnumFragenkomplexArtBasis { Wert = BT_STE_FragenkomplexArtBasis.Unfall, EnumTyp = typeof(BT_STE_FragenkomplexArtBasis) };
                }
            }

            // Text : Vorschäden, Id : Vorschaden
            public static BT_EnumFragenkomplexArtBasis Vorschaden
            {
                // Vorschaden is tested eighth, so resolving it builds eight instances for the
                // tests plus one more for the return.
                get
                {
                    return new BT_EnumFragenkomplexArtBasis { Wert = BT_STE_FragenkomplexArtBasis.Vorschaden, EnumTyp = typeof(BT_STE_FragenkomplexArtBasis) };
                }
            }

            // Text : Haftpflichtwagnis, Id : Haftpflichtwagnis
            public static BT_EnumFragenkomplexArtBasis Haftpflichtwagnis
            {
                get
                {
                    return new BT_EnumFragenkomplexArtBasis { Wert = BT_STE_FragenkomplexArtBasis.Haftpflichtwagnis, EnumTyp = typeof(BT_STE_FragenkomplexArtBasis) };
                }
            }

            /// <summary>
            /// Tests are ordinal, case-sensitive string equality in declaration order, and the
            /// first hit wins. Null or any string not equal to one of the nine Wert strings falls
            /// through to the exception. Each test reads a property and so allocates an instance
            /// before comparing.
            /// </summary>
            public static BT_EnumItem GetEnumItem(string enumItem)
            {
                if (enumItem == Beruf.Wert.ToString()) return Beruf;
                if (enumItem == Hobby.Wert.ToString()) return Hobby;
                if (enumItem == Gesundheit.Wert.ToString()) return Gesundheit;
                if (enumItem == Krankentagegeld.Wert.ToString()) return Krankentagegeld;
                if (enumItem == Hausrat.Wert.ToString()) return Hausrat;
                if (enumItem == Gebaeude.Wert.ToString()) return Gebaeude;
                if (enumItem == Unfall.Wert.ToString()) return Unfall;
                if (enumItem == Vorschaden.Wert.ToString()) return Vorschaden;
                if (enumItem == Haftpflichtwagnis.Wert.ToString()) return Haftpflichtwagnis;

                // Thrown only after all nine comparisons fail; the input is formatted into the
                // resource text so the message shows which value was not found.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));

            }
        }
        #endregion
}
