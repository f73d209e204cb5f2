/*
 * Adds two items to BT_EnumVarianteBasis and maps strings to them. Each item property builds a new
 * instance on every read, and GetEnumItem compares the input with each item's Wert string form in
 * declaration order.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz {
	[BT_EnumKlasse()]
	public class BT_EnumVarianteErweitert : BT_EnumVarianteBasis {

		public static BT_EnumVarianteErweitert Grundtarif_0 { 
			get { 
				return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.Grundtarif_0, EnumTyp = typeof(BT_STE_VarianteErweitert) }; 
			} 
		}
		
		public static BT_EnumVarianteErweitert Haustarif_2 { 
			get { 
				return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.Haustarif_2, EnumTyp = typeof(BT_STE_VarianteErweitert) }; 
			} 
		}
		
		public static new BT_EnumItem GetEnumItem(string enumItem) {
			if (enumItem == Grundtarif_0.Wert.ToString())
				return Grundtarif_0;

			if (enumItem == Haustarif_2.Wert.ToString())
				return Haustarif_2;

			// Null and unmatched strings fall through here, and the base lookup's result or
			// exception passes back unchanged.
			return BT_EnumVarianteBasis.GetEnumItem(enumItem);
		}
	}
}
