/*
 * Wraps the single member PauschaleSelbstbeteiligung_01 of BT_STE_SelbstbeteiligungBasis: the
 * property builds a new wrapper on each read, and GetEnumItem returns one when the input equals
 * that member name exactly, otherwise it throws a BT_Exception.
 */
using System;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasse]
    public class BT_EnumSelbstbeteiligungBasis : BT_EnumItem
    { 
        public static BT_EnumSelbstbeteiligungBasis PauschaleSelbstbeteiligung_01
        {
            get 
            {
                return (new BT_EnumSelbstbeteiligungBasis() { Wert = BT_STE_SelbstbeteiligungBasis.PauschaleSelbstbeteiligung_01, EnumTyp = typeof(BT_STE_SelbstbeteiligungBasis) });
            }
        }
        
        /// <summary>
        /// Only one comparison takes place, so any other text, different casing or null goes
        /// directly to the exception.
        /// </summary>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            if (enumItem == PauschaleSelbstbeteiligung_01.Wert.ToString()) return PauschaleSelbstbeteiligung_01;

            // Exception werfen falls kein String gefunden wird
            string s = string.Format(global::SYRIVO.Net.DM.Properties.Resources.EnummemberNichtGefunden, enumItem);
            throw new Global.Meldung.BT_Exception(Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, s));
        }
    }
}
