/*
 * Declares an empty BT_EnumItem subtype whose lookup has no entries, so resolving any string ends
 * in an exception.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
        //(Bipro-Datentyp)  Nutzt die Basisklasse BT_EnumItem
        //(Bipro-Name: GefahrBezeichnungBasis) { }

        #region enums

        [BT_EnumKlasse()]
        public class BT_EnumGefahrBezeichnungBasis : BT_EnumItem
        {

            public static BT_EnumItem GetEnumItem(string enumItem)
            {

                // Unconditional: no comparisons run first, and even null input goes straight to
                // the Fehler message with the input formatted in.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));

            }
        }
        #endregion
}
