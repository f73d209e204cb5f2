/*
 * Declares an enum-item class with no members, so its text lookup has nothing to compare:
 * GetEnumItem always throws a BT_Exception whose error message is formatted from the given text.
 */
using System;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasse]
	public class BT_EnumVermittlerrolleSchluesselBasis : BT_EnumItem
	{
      public static BT_EnumItem GetEnumItem(string enumItem)
      {  
          throw new BT_Exception(
              BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                  BT_ST_Meldungsart.Fehler,
                  null,
                  string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem))
                  );       
      }
	}
}
