/*
 * Adds eleven items to BT_EnumLeistungSchluesselBasis and resolves strings to them. Each property
 * returns a new instance holding a BT_STE_LeistungSchluesselErweitert value. GetEnumItem tries the
 * items in the order listed, returns the first whose Wert string form equals the input, and leaves
 * everything else to the base lookup.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Zendelio.Unfall {
	[BT_EnumKlasse()]
	public class BT_EnumLeistungSchluesselErweitert : BT_EnumLeistungSchluesselBasis {

		/// <summary>
		/// Each read yields a separate object, so changing one returned item cannot affect later
		/// reads of the same property.
		/// </summary>
		public static BT_EnumLeistungSchluesselErweitert Progression100_1 { 
			get { 
				return new BT_EnumLeistungSchluesselErweitert() { Wert = BT_STE_LeistungSchluesselErweitert.Progression100_1, EnumTyp = typeof(BT_STE_LeistungSchluesselErweitert) }; 
			} 
		}
		
		public static BT_EnumLeistungSchluesselErweitert Progression225_2 { 
			get { 
				return new BT_EnumLeistungSchluesselErweitert() { Wert = BT_STE_LeistungSchluesselErweitert.Progression225_2, EnumTyp = typeof(BT_STE_LeistungSchluesselErweitert) }; 
			} 
		}
		
		public static BT_EnumLeistungSchluesselErweitert Progression250_4 { 
			get { 
				return new BT_EnumLeistungSchluesselErweitert() { Wert = BT_STE_LeistungSchluesselErweitert.Progression250_4, EnumTyp = typeof(BT_STE_LeistungSchluesselErweitert) }; 
			} 
		}
		
		public static BT_EnumLeistungSchluesselErweitert Progression350_5 { 
			get { 
				return new BT_EnumLeistungSchluesselErweitert() { Wert = BT_STE_LeistungSchluesselErweitert.Progression350_5, EnumTyp = typeof(BT_STE_LeistungSchluesselErweitert) }; 
			} 
		}
		
		public static BT_EnumLeistungSchluesselErweitert Progression375_7 { 
			get { 
				return new BT_EnumLeistungSchluesselErweitert() { Wert = BT_STE_LeistungSchluesselErweitert.Progression375_7, EnumTyp = typeof(BT_STE_LeistungSchluesselErweitert) }; 
			} 
		}
		
		public static BT_EnumLeistungSchluesselErweitert Progression500_8 { 
			get { 
				return new BT_EnumLeistungSchluesselErweitert() { Wert = BT_STE_LeistungSchluesselErweitert.Progression500_8, EnumTyp = typeof(BT_STE_LeistungSchluesselErweitert) }; 
			} 
		}
		
		public static BT_EnumLeistungSchluesselErweitert Progression525_10 { 
			get { 
				return new BT_EnumLeistungSchluesselErweitert() { Wert = BT_STE_LeistungSchluesselErweitert.Progression525_10, EnumTyp = typeof(BT_STE_LeistungSchluesselErweitert) }; 
			} 
		}
		
		/// <summary>
		/// The M items are declared, and checked, after Progression525_10 rather than in the order
		/// of their trailing numbers. Lookup order only matters if two string forms coincide.
		/// </summary>
		public static BT_EnumLeistungSchluesselErweitert Progression225M_3 { 
			get { 
				return new BT_EnumLeistungSchluesselErweitert() { Wert = BT_STE_LeistungSchluesselErweitert.Progression225M_3, EnumTyp = typeof(BT_STE_LeistungSchluesselErweitert) }; 
			} 
		}
		
		public static BT_EnumLeistungSchluesselErweitert Progression350M_6 { 
			get { 
				return new BT_EnumLeistungSchluesselErweitert() { Wert = BT_STE_LeistungSchluesselErweitert.Progression350M_6, EnumTyp = typeof(BT_STE_LeistungSchluesselErweitert) }; 
			} 
		}
		
		public static BT_EnumLeistungSchluesselErweitert Progression500M_9 { 
			get { 
				return new BT_EnumLeistungSchluesselErweitert() { Wert = BT_STE_LeistungSchluesselErweitert.Progression500M_9, EnumTyp = typeof(BT_STE_LeistungSchluesselErweitert) }; 
			} 
		}
		
		public static BT_EnumLeistungSchluesselErweitert Progression1000_11 { 
			get { 
				return new BT_EnumLeistungSchluesselErweitert() { Wert = BT_STE_LeistungSchluesselErweitert.Progression1000_11, EnumTyp = typeof(BT_STE_LeistungSchluesselErweitert) }; 
			} 
		}
		
		/// <summary>
		/// Static and marked new, it hides the base GetEnumItem. Which version runs depends on the
		/// class named at the call site, not on any instance.
		/// </summary>
		public static new BT_EnumItem GetEnumItem(string enumItem) {
			// Uses ordinal, case-sensitive string equality against a freshly built item each time.
			// For example, an input equal to Progression100_1's Wert string stops here. One equal
			// to Progression1000_11's fails ten checks and matches on the eleventh.
			if (enumItem == Progression100_1.Wert.ToString())
				return Progression100_1;

			if (enumItem == Progression225_2.Wert.ToString())
				return Progression225_2;

			if (enumItem == Progression250_4.Wert.ToString())
				return Progression250_4;

			if (enumItem == Progression350_5.Wert.ToString())
				return Progression350_5;

			if (enumItem == Progression375_7.Wert.ToString())
				return Progression375_7;

			if (enumItem == Progression500_8.Wert.ToString())
				return Progression500_8;

			if (enumItem == Progression525_10.Wert.ToString())
				return Progression525_10;

			if (enumItem == Progression225M_3.Wert.ToString())
				return Progression225M_3;

			if (enumItem == Progression350M_6.Wert.ToString())
				return Progression350M_6;

			if (enumItem == Progression500M_9.Wert.ToString())
				return Progression500M_9;

			if (enumItem == Progression1000_11.Wert.ToString())
				return Progression1000_11;

			// Null and every unmatched string fall through to the base lookup, whose answer or
			// exception passes back unchanged.
			return BT_EnumLeistungSchluesselBasis.GetEnumItem(enumItem);
		}
	}
}
