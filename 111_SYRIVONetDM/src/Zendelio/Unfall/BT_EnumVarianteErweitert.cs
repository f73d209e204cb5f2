/*
 * Extends BT_EnumVarianteBasis with four items and resolves strings to them. Each property builds
 * a fresh instance. GetEnumItem compares the input with the items' Wert string forms in
 * declaration order, which is not the order of their numeric suffixes, before falling back to the
 * base lookup.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Zendelio.Unfall {
	[BT_EnumKlasse()]
	public class BT_EnumVarianteErweitert : BT_EnumVarianteBasis {

		public static BT_EnumVarianteErweitert BieneMajaKompakt_59 { 
			get { 
				return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.BieneMajaKompakt_59, EnumTyp = typeof(BT_STE_VarianteErweitert) }; 
			} 
		}
		
		public static BT_EnumVarianteErweitert HandwerkerSchutz_63 { 
			get { 
				return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.HandwerkerSchutz_63, EnumTyp = typeof(BT_STE_VarianteErweitert) }; 
			} 
		}
		
		public static BT_EnumVarianteErweitert ErwachseneKinderVonMitarbeitern_16 { 
			get { 
				return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.ErwachseneKinderVonMitarbeitern_16, EnumTyp = typeof(BT_STE_VarianteErweitert) }; 
			} 
		}
		
		public static BT_EnumVarianteErweitert AuszubildendenTarif_21 { 
			get { 
				return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.AuszubildendenTarif_21, EnumTyp = typeof(BT_STE_VarianteErweitert) }; 
			} 
		}
		
		/// <summary>
		/// Matching stops at the first hit and the base is asked last. An item here therefore wins
		/// over any base item with the same string form.
		/// </summary>
		public static new BT_EnumItem GetEnumItem(string enumItem) {
			if (enumItem == BieneMajaKompakt_59.Wert.ToString())
				return BieneMajaKompakt_59;

			if (enumItem == HandwerkerSchutz_63.Wert.ToString())
				return HandwerkerSchutz_63;

			if (enumItem == ErwachseneKinderVonMitarbeitern_16.Wert.ToString())
				return ErwachseneKinderVonMitarbeitern_16;

			if (enumItem == AuszubildendenTarif_21.Wert.ToString())
				return AuszubildendenTarif_21;

			// Null and unmatched input end here.
			return BT_EnumVarianteBasis.GetEnumItem(enumItem);
		}
	}
}
