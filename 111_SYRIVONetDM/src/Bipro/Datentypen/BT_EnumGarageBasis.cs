/*
 * Wraps the seven values of BT_STE_GarageBasis as BT_EnumItem objects and resolves a string back
 * to one of them. Each static property builds a new instance with one Wert and EnumTyp set to
 * typeof(BT_STE_GarageBasis). GetEnumItem checks them in declaration order against the string form
 * of each Wert, returning the first equal one. A string that matches no entry leads to a
 * BT_Exception built by the message factory singleton. Properties and lookup tests must be kept in
 * step, since a value without a test cannot be parsed.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
        //(Bipro-Datentyp)  Nutzt die Basisklasse BT_EnumItem
        //(Bipro-Name: GarageBasis) { "00", "02", "03", "04", "05", "06", "07" }

        #region enums

        [BT_EnumKlasse()]
        public class BT_EnumGarageBasis : BT_EnumItem
        {
            // Text : unbekannt, Id : 00
            public static BT_EnumGarageBasis Unbekannt_00
            {
                // Unbekannt_00 is tested first, so it resolves with one instance built for the
                // test and one for the return.
                get
                {
                    return new BT_EnumGarageBasis { Wert = BT_STE_GarageBasis.Unbekannt_00, EnumTyp = typeof(BT_STE_GarageBasis) };
                }
            }

            // Text : nicht vorhanden, Id : 02
            public static BT_EnumGarageBasis NichtVorhanden_02
            {
                get
                {
                    return new BT_EnumGarageBasis { Wert = BT_STE_GarageBasis.NichtVorhanden_02, EnumTyp = typeof(BT_STE_GarageBasis) };
                }
            }

            // Text : abschließbare Einzel-Garage, Id : 03
            public static BT_EnumGarageBasis AbschliessbareEinzel_03
            {
                get
                {
                    return new BT_EnumGarageBasis { Wert = BT_STE_GarageBasis.AbschliessbareEinzel_03, EnumTyp = typeof(BT_STE_GarageBasis) };
                }
            }

            // Text : Mehrfachunterbringung in der Tiefgarage nicht versichert, Id : 04
            public static BT_EnumGarageBasis MehrfachTiefgarageNicht_04
            {
                get
                {
                    return new BT_EnumGarageBasis { Wert = BT_STE_GarageBasis.MehrfachTiefgarageNicht_04, EnumTyp = typeof(BT_STE_GarageBasis) };
                }
            }

            // Text : gesichertes Grundstück, Id : 05
            public static BT_EnumGarageBasis GesichertesGrundstueck_05
            {
                // 05 and 06 share the GesichertesGrundstueck stem but are separate Wert members,
                // and the lookup compares whole strings, so neither can stand in for the other.
                get
                {
                    return new BT_EnumGarageBasis { Wert = BT_STE_GarageBasis.GesichertesGrundstueck_05, EnumTyp = typeof(BT_STE_GarageBasis) };
                }
            }

            // Text : gesichertes Grundstück (auch in Versicherersicht risikogemindert), Id : 06
            public static BT_EnumGarageBasis GesichertesGrundstueck_06
            {
                get
                {
                    return new BT_EnumGarageBasis { Wert = BT_STE_GarageBasis.GesichertesGrundstueck_06, EnumTyp = typeof(BT_STE_GarageBasis) };
                }
            }

            // Text : Carport, Id : 07
            public static BT_EnumGarageBasis Carport_07
            {
                get
                {
                    return new BT_EnumGarageBasis { Wert = BT_STE_GarageBasis.Carport_07, EnumTyp = typeof(BT_STE_GarageBasis) };
                }
            }

            /// <summary>
            /// Exact, case-sensitive comparison in declaration order. A null input never equals a
            /// Wert string and goes to the exception. A hit on Carport_07, the last test, builds
            /// seven instances for the tests plus one returned.
            /// </summary>
            public static BT_EnumItem GetEnumItem(string enumItem)
            {
                if (enumItem == Unbekannt_00.Wert.ToString()) return Unbekannt_00;
                if (enumItem == NichtVorhanden_02.Wert.ToString()) return NichtVorhanden_02;
                if (enumItem == AbschliessbareEinzel_03.Wert.ToString()) return AbschliessbareEinzel_03;
                if (enumItem == MehrfachTiefgarageNicht_04.Wert.ToString()) return MehrfachTiefgarageNicht_04;
                if (enumItem == GesichertesGrundstueck_05.Wert.ToString()) return GesichertesGrundstueck_05;
                if (enumItem == GesichertesGrundstueck_06.Wert.ToString()) return GesichertesGrundstueck_06;
                if (enumItem == Carport_07.Wert.ToString()) return Carport_07;

                // Reached after all seven tests fail; the input string is placed into the resource
                // message of kind Fehler.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));

            }
        }
        #endregion
}
