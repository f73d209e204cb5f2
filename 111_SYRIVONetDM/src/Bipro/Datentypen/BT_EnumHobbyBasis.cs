/*
 * Declares a BT_EnumItem subtype with no values, so its lookup cannot match anything and always
 * throws.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
        //(Bipro-Datentyp)  Nutzt die Basisklasse BT_EnumItem
        //(Bipro-Name: HobbyBasis) { }

        #region enums

        [BT_EnumKlasse()]
        public class BT_EnumHobbyBasis : BT_EnumItem
        {

            public static BT_EnumItem GetEnumItem(string enumItem)
            {

                // Runs for every input, null included, with the input formatted into the Fehler
                // message.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));

            }
        }
        #endregion
}
