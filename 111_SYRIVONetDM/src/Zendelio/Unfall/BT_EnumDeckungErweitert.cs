/*
 * Adds seventeen items to BT_EnumDeckungBasis and resolves strings to them. Every static property
 * constructs a fresh instance that pairs a BT_STE_DeckungErweitert value with that enum type, so
 * no two reads return the same object. GetEnumItem walks the items in declaration order, comparing
 * the input with each Wert string form, and falls back to the base class when none matches.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Zendelio.Unfall {
	[BT_EnumKlasse()]
	public class BT_EnumDeckungErweitert : BT_EnumDeckungBasis {

		/// <summary>
		/// Each read allocates a new instance with Wert and EnumTyp set together. Two reads of this
		/// property therefore give two distinct objects.
		/// </summary>
		public static BT_EnumDeckungErweitert UnfallRente_0310 { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.UnfallRente_0310, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		public static BT_EnumDeckungErweitert UnfallSchutzbrief_0311 { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.UnfallSchutzbrief_0311, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		public static BT_EnumDeckungErweitert UnfallRehaPlusMitManagementKinder_0312 { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.UnfallRehaPlusMitManagementKinder_0312, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		public static BT_EnumDeckungErweitert UnfallRehaPlusMitManagementErwachsene_0313 { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.UnfallRehaPlusMitManagementErwachsene_0313, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		public static BT_EnumDeckungErweitert UnfallRehaPlus_0314 { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.UnfallRehaPlus_0314, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		public static BT_EnumDeckungErweitert TopSchutz_0315 { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.TopSchutz_0315, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		public static BT_EnumDeckungErweitert SofortServiceUnfall_0316 { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.SofortServiceUnfall_0316, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		public static BT_EnumDeckungErweitert FamilienSchutzBrief_0317 { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.FamilienSchutzBrief_0317, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		public static BT_EnumDeckungErweitert UnfallKundenPlusMobil_0318 { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.UnfallKundenPlusMobil_0318, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		public static BT_EnumDeckungErweitert UnfallTorraniaBasis_0319 { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.UnfallTorraniaBasis_0319, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		public static BT_EnumDeckungErweitert UnfallTorraniaComfort_0320 { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.UnfallTorraniaComfort_0320, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		public static BT_EnumDeckungErweitert StationaereZusatzversicherung_0321 { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.StationaereZusatzversicherung_0321, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		public static BT_EnumDeckungErweitert KomfortPlus_0322 { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.KomfortPlus_0322, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		public static BT_EnumDeckungErweitert SofortServiceKinder_0323 { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.SofortServiceKinder_0323, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		/// <summary>
		/// This item and the two after it carry no numeric suffix in their names. Their lookup
		/// still works the same way, through Wert's string form.
		/// </summary>
		public static BT_EnumDeckungErweitert KomplettSchutz { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.KomplettSchutz, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		public static BT_EnumDeckungErweitert Oberschenkelhalsbruch { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.Oberschenkelhalsbruch, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		public static BT_EnumDeckungErweitert Verletzungsgeld { 
			get { 
				return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.Verletzungsgeld, EnumTyp = typeof(BT_STE_DeckungErweitert) }; 
			} 
		}
		
		/// <summary>
		/// Hides the base method with new. Being static, the version that runs depends on the class
		/// named at the call site, so these checks run only for calls made through this class.
		/// </summary>
		public static new BT_EnumItem GetEnumItem(string enumItem) {
			// Comparison is ordinal and case-sensitive. Each test constructs an instance just to
			// read Wert, so an unmatched input creates seventeen before reaching the base lookup.
			// For example, an input equal to UnfallRente_0310's Wert string returns at this first
			// test, while the same text in other casing matches nothing here.
			if (enumItem == UnfallRente_0310.Wert.ToString())
				return UnfallRente_0310;

			if (enumItem == UnfallSchutzbrief_0311.Wert.ToString())
				return UnfallSchutzbrief_0311;

			if (enumItem == UnfallRehaPlusMitManagementKinder_0312.Wert.ToString())
				return UnfallRehaPlusMitManagementKinder_0312;

			if (enumItem == UnfallRehaPlusMitManagementErwachsene_0313.Wert.ToString())
				return UnfallRehaPlusMitManagementErwachsene_0313;

			if (enumItem == UnfallRehaPlus_0314.Wert.ToString())
				return UnfallRehaPlus_0314;

			if (enumItem == TopSchutz_0315.Wert.ToString())
				return TopSchutz_0315;

			if (enumItem == SofortServiceUnfall_0316.Wert.ToString())
				return SofortServiceUnfall_0316;

			if (enumItem == FamilienSchutzBrief_0317.Wert.ToString())
				return FamilienSchutzBrief_0317;

			if (enumItem == UnfallKundenPlusMobil_0318.Wert.ToString())
				return UnfallKundenPlusMobil_0318;

			if (enumItem == UnfallTorraniaBasis_0319.Wert.ToString())
				return UnfallTorraniaBasis_0319;

			if (enumItem == UnfallTorraniaComfort_0320.Wert.ToString())
				return UnfallTorraniaComfort_0320;

			if (enumItem == StationaereZusatzversicherung_0321.Wert.ToString())
				return StationaereZusatzversicherung_0321;

			if (enumItem == KomfortPlus_0322.Wert.ToString())
				return KomfortPlus_0322;

			if (enumItem == SofortServiceKinder_0323.Wert.ToString())
				return SofortServiceKinder_0323;

			// Order decides ties. If a string form here equalled one in the base enumeration, the
			// item from this class would win, because the base is only asked afterwards.
			if (enumItem == KomplettSchutz.Wert.ToString())
				return KomplettSchutz;

			if (enumItem == Oberschenkelhalsbruch.Wert.ToString())
				return Oberschenkelhalsbruch;

			if (enumItem == Verletzungsgeld.Wert.ToString())
				return Verletzungsgeld;

			// Inputs that match none of the seventeen, null included, are answered by the base
			// lookup. Its result or exception is returned unchanged.
			return BT_EnumDeckungBasis.GetEnumItem(enumItem);
		}
	}
}
