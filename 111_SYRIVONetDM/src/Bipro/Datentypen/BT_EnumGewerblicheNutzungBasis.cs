/*
 * Defines a BT_EnumItem subtype without any values, so GetEnumItem cannot resolve a string and
 * always raises a BT_Exception.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
        //(Bipro-Datentyp)  Nutzt die Basisklasse BT_EnumItem
        //(Bipro-Name: GewerblicheNutzungBasis) { }

        #region enums

        [BT_EnumKlasse()]
        public class BT_EnumGewerblicheNutzungBasis : BT_EnumItem
        {

            public static BT_EnumItem GetEnumItem(string enumItem)
            {

                // Thrown for every input, because there is nothing to match; the input string is
                // inserted into the resource message.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));

            }
        }
        #endregion
}
