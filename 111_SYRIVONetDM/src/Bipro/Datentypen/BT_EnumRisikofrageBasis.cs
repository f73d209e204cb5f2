/*
 * Defines no enum items, so the string lookup cannot match anything; each GetEnumItem call formats
 * the input into the not-found resource text and throws a BT_Exception.
 */
using System;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasse]
    public class BT_EnumRisikofrageBasis : BT_EnumItem
    { 
        
        public static BT_EnumItem GetEnumItem(string enumItem)
        {

            // Exception werfen falls kein String gefunden wird
            string s = string.Format(global::SYRIVO.Net.DM.Properties.Resources.EnummemberNichtGefunden, enumItem);
            throw new Global.Meldung.BT_Exception(Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, s));
        }
    }
}
