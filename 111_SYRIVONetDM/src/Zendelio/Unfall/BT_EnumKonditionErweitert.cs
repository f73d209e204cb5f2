/*
 * Extends BT_EnumKonditionBasis with three items, Reiter, Risiko and Heilberuf, each built fresh
 * on every read. GetEnumItem tests them in that order and returns the first whose Wert string form
 * matches the input, otherwise deferring to the base lookup.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Zendelio.Unfall {
	[BT_EnumKlasse()]
	public class BT_EnumKonditionErweitert : BT_EnumKonditionBasis {

		public static BT_EnumKonditionErweitert Reiter { 
			get { 
				return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.Reiter, EnumTyp = typeof(BT_STE_KonditionErweitert) }; 
			} 
		}
		
		public static BT_EnumKonditionErweitert Risiko { 
			get { 
				return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.Risiko, EnumTyp = typeof(BT_STE_KonditionErweitert) }; 
			} 
		}
		
		public static BT_EnumKonditionErweitert Heilberuf { 
			get { 
				return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.Heilberuf, EnumTyp = typeof(BT_STE_KonditionErweitert) }; 
			} 
		}
		
		public static new BT_EnumItem GetEnumItem(string enumItem) {
			if (enumItem == Reiter.Wert.ToString())
				return Reiter;

			if (enumItem == Risiko.Wert.ToString())
				return Risiko;

			if (enumItem == Heilberuf.Wert.ToString())
				return Heilberuf;

			// Reached for null or any other unmatched string; the base result is returned as is.
			return BT_EnumKonditionBasis.GetEnumItem(enumItem);
		}
	}
}
