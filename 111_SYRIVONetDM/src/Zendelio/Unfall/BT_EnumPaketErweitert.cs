/*
 * Extends BT_EnumPaketBasis with nine items and maps strings to them. Every item property creates
 * a new instance pairing a BT_STE_PaketErweitert value with that enum type. GetEnumItem checks the
 * nine in declaration order against the input, returns the first whose Wert string form matches,
 * and hands anything else to the base lookup.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Zendelio.Unfall {
	[BT_EnumKlasse()]
	public class BT_EnumPaketErweitert : BT_EnumPaketBasis {

		/// <summary>
		/// Returned objects are new per read, so a caller may hold or modify one without affecting
		/// what another read returns.
		/// </summary>
		public static BT_EnumPaketErweitert Komfort { 
			get { 
				return new BT_EnumPaketErweitert() { Wert = BT_STE_PaketErweitert.Komfort, EnumTyp = typeof(BT_STE_PaketErweitert) }; 
			} 
		}
		
		public static BT_EnumPaketErweitert Kompakt { 
			get { 
				return new BT_EnumPaketErweitert() { Wert = BT_STE_PaketErweitert.Kompakt, EnumTyp = typeof(BT_STE_PaketErweitert) }; 
			} 
		}
		
		public static BT_EnumPaketErweitert Mobil { 
			get { 
				return new BT_EnumPaketErweitert() { Wert = BT_STE_PaketErweitert.Mobil, EnumTyp = typeof(BT_STE_PaketErweitert) }; 
			} 
		}
		
		public static BT_EnumPaketErweitert Torrania { 
			get { 
				return new BT_EnumPaketErweitert() { Wert = BT_STE_PaketErweitert.Torrania, EnumTyp = typeof(BT_STE_PaketErweitert) }; 
			} 
		}
		
		public static BT_EnumPaketErweitert HandwerkerSchutz { 
			get { 
				return new BT_EnumPaketErweitert() { Wert = BT_STE_PaketErweitert.HandwerkerSchutz, EnumTyp = typeof(BT_STE_PaketErweitert) }; 
			} 
		}
		
		public static BT_EnumPaketErweitert BieneMajaKompakt { 
			get { 
				return new BT_EnumPaketErweitert() { Wert = BT_STE_PaketErweitert.BieneMajaKompakt, EnumTyp = typeof(BT_STE_PaketErweitert) }; 
			} 
		}
		
		public static BT_EnumPaketErweitert SportbootUnfallSchutz { 
			get { 
				return new BT_EnumPaketErweitert() { Wert = BT_STE_PaketErweitert.SportbootUnfallSchutz, EnumTyp = typeof(BT_STE_PaketErweitert) }; 
			} 
		}
		
		public static BT_EnumPaketErweitert ReitsportUnfallSchutz { 
			get { 
				return new BT_EnumPaketErweitert() { Wert = BT_STE_PaketErweitert.ReitsportUnfallSchutz, EnumTyp = typeof(BT_STE_PaketErweitert) }; 
			} 
		}
		
		public static BT_EnumPaketErweitert StationaereZusatzversicherungBeiUnfall { 
			get { 
				return new BT_EnumPaketErweitert() { Wert = BT_STE_PaketErweitert.StationaereZusatzversicherungBeiUnfall, EnumTyp = typeof(BT_STE_PaketErweitert) }; 
			} 
		}
		
		/// <summary>
		/// Hides the base static method, so only calls that name this class run these nine checks
		/// before the base lookup.
		/// </summary>
		public static new BT_EnumItem GetEnumItem(string enumItem) {
			// Matching is exact ordinal string equality, and each test builds one instance just to
			// read Wert. For example, an input equal to Kompakt's Wert string fails here and
			// matches at the second check, while text differing only in casing matches none of the
			// nine.
			if (enumItem == Komfort.Wert.ToString())
				return Komfort;

			if (enumItem == Kompakt.Wert.ToString())
				return Kompakt;

			if (enumItem == Mobil.Wert.ToString())
				return Mobil;

			if (enumItem == Torrania.Wert.ToString())
				return Torrania;

			if (enumItem == HandwerkerSchutz.Wert.ToString())
				return HandwerkerSchutz;

			if (enumItem == BieneMajaKompakt.Wert.ToString())
				return BieneMajaKompakt;

			if (enumItem == SportbootUnfallSchutz.Wert.ToString())
				return SportbootUnfallSchutz;

			if (enumItem == ReitsportUnfallSchutz.Wert.ToString())
				return ReitsportUnfallSchutz;

			if (enumItem == StationaereZusatzversicherungBeiUnfall.Wert.ToString())
				return StationaereZusatzversicherungBeiUnfall;

			// Null and unmatched strings go to the base lookup, and its result or exception is
			// returned unchanged.
			return BT_EnumPaketBasis.GetEnumItem(enumItem);
		}
	}
}
