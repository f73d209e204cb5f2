/*
 * Declares a BT_EnumItem subtype with no values, so its string lookup has nothing to match and
 * always fails.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
        //(Bipro-Datentyp)  Nutzt die Basisklasse BT_EnumItem
        //(Bipro-Name: GefahrArtBasis) { }

        #region enums

        [BT_EnumKlasse()]
        public class BT_EnumGefahrArtBasis : BT_EnumItem
        {

            public static BT_EnumItem GetEnumItem(string enumItem)
            {

                // Runs for every input, null included, since there are no members to compare
                // against.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));

            }
        }
        #endregion
}
