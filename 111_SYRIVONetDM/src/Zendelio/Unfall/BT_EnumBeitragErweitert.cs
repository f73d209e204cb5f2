/*
 * Extends BT_EnumBeitragBasis with one item, built anew on every read. GetEnumItem returns it when
 * the input equals its Wert string form and otherwise defers to the base lookup, passing that
 * result back unchanged.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Zendelio.Unfall {
	[BT_EnumKlasse()]
	public class BT_EnumBeitragErweitert : BT_EnumBeitragBasis {

		public static BT_EnumBeitragErweitert SummenabhaengigerGrundbeitragVP { 
			get { 
				return new BT_EnumBeitragErweitert() { Wert = BT_STE_BeitragErweitert.SummenabhaengigerGrundbeitragVP, EnumTyp = typeof(BT_STE_BeitragErweitert) }; 
			} 
		}
		
		public static new BT_EnumItem GetEnumItem(string enumItem) {
			if (enumItem == SummenabhaengigerGrundbeitragVP.Wert.ToString())
				return SummenabhaengigerGrundbeitragVP;

			return BT_EnumBeitragBasis.GetEnumItem(enumItem);
		}
	}
}
