/*
 * Defines an extended set of enumeration-like items. Each item is a static property that builds a
 * new BT_EnumGruppenvertragspartnerErweitert, with Wert set to a
 * BT_STE_GruppenvertragspartnerErweitert member and EnumTyp set to that type. GetEnumItem turns a
 * string back into an item by comparing it against each entry's Wert.ToString() in declaration
 * order. Any string it cannot match goes to BT_EnumGruppenvertragspartnerBasis.GetEnumItem, so
 * lookup tries this class's entries first and the base set second. Nothing is cached or shared:
 * every property read and every comparison in the lookup builds a fresh instance. The property
 * list and the chain of checks must therefore be kept in step by hand.
 */
using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Partner {
    /// <summary>
    /// No instance is stored anywhere in this class, so two reads of the same property give two
    /// separate objects. Code that needs to tell items apart should compare Wert, or use whatever
    /// equality the base types define, rather than object references.
    /// </summary>
    [BT_EnumKlasse()]
    public class BT_EnumGruppenvertragspartnerErweitert : BT_EnumGruppenvertragspartnerBasis {

		/// <summary>
		/// Every property in this list has the same shape. The getter runs on each access and
		/// returns a newly constructed item, so no read depends on an earlier one. For example,
		/// reading UfbUmu twice yields two distinct objects whose Wert both equal
		/// BT_STE_GruppenvertragspartnerErweitert.UfbUmu and whose EnumTyp is the same type.
		/// </summary>
		public static BT_EnumGruppenvertragspartnerErweitert UfbUmu {
			// Every entry sets Wert and EnumTyp together, and EnumTyp is always
			// typeof(BT_STE_GruppenvertragspartnerErweitert). Code that reads an item can
			// therefore learn which enum type the value belongs to from the item itself. A new
			// entry should follow the same pairing so the list stays uniform.
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.UfbUmu, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		/// <summary>
		/// The property name matches the member name of BT_STE_GruppenvertragspartnerErweitert it
		/// wraps, here and in every other entry. GetEnumItem, however, matches on the string
		/// Wert.ToString() returns, not on the property name.
		/// </summary>
		public static BT_EnumGruppenvertragspartnerErweitert BAF {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.BAF, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert BKK24 {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.BKK24, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert BKKSpar {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.BKKSpar, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert BKKGildemeisterSeidensticker {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.BKKGildemeisterSeidensticker, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert Adidas {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.Adidas, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert AdolfWuerth {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.AdolfWuerth, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert AirFrance {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.AirFrance, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert AssenheimerMulfinger {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.AssenheimerMulfinger, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert ATVVermoegensanlagen {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.ATVVermoegensanlagen, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert AuslaendischeKaufleute {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.AuslaendischeKaufleute, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert AutohausFoeller {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.AutohausFoeller, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert AutohausVollmer {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.AutohausVollmer, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert BayerischerReitUndFahrverband {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.BayerischerReitUndFahrverband, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert BFFFinanzdienstleister {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.BFFFinanzdienstleister, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert BundesverbandDeutscheBestatter {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.BundesverbandDeutscheBestatter, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert BundesverbandDeutscheWirtschaft {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.BundesverbandDeutscheWirtschaft, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert DBNLandwirteNebenberuf {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.DBNLandwirteNebenberuf, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert Edeka {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.Edeka, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert EMU {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.EMU, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert ESEuropaService {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.ESEuropaService, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert EWK {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.EWK, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		/// <summary>
		/// An entry added to this list is not found by GetEnumItem unless a matching check is also
		/// added there. A string naming only the new entry would fall through to the base lookup
		/// instead.
		/// </summary>
		public static BT_EnumGruppenvertragspartnerErweitert FDPBayern {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.FDPBayern, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert FlughafenNuernberg {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.FlughafenNuernberg, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert GebruederEupen {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.GebruederEupen, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert GWU {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.GWU, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert HeilpraktikerVersorgungswerk {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.HeilpraktikerVersorgungswerk, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert HessischerReitUndFahrverband {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.HessischerReitUndFahrverband, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert HugoPfohe {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.HugoPfohe, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert InnungKraftfahrzeuggewerbe {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.InnungKraftfahrzeuggewerbe, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert JeverVersicherung {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.JeverVersicherung, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert Kannenberg {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.Kannenberg, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KHStElisabethPetrus {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KHStElisabethPetrus, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KonsumgesellschaftBerlin {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KonsumgesellschaftBerlin, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		/// <summary>
		/// This run of entries is one property per regional variant; each wraps its own enum member
		/// and is checked separately in GetEnumItem. There is no grouping or shared prefix logic,
		/// so a lookup for any of them compares the input against each earlier entry first.
		/// </summary>
		public static BT_EnumGruppenvertragspartnerErweitert KraftfahrzeugBadenWuerttemberg {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KraftfahrzeugBadenWuerttemberg, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KraftfahrzeugBayern {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KraftfahrzeugBayern, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KraftfahrzeugBerlinBrandenburg {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KraftfahrzeugBerlinBrandenburg, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KraftfahrzeugHamburg {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KraftfahrzeugHamburg, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KraftfahrzeugHessen {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KraftfahrzeugHessen, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KraftfahrzeugMecklenburgVorpommern {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KraftfahrzeugMecklenburgVorpommern, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KraftfahrzeugNiedersachsenBremen {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KraftfahrzeugNiedersachsenBremen, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KraftfahrzeugNordrheinWestfalen {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KraftfahrzeugNordrheinWestfalen, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KraftfahrzeugPfalz {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KraftfahrzeugPfalz, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KraftfahrzeugRheinland {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KraftfahrzeugRheinland, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KraftfahrzeugSaarland {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KraftfahrzeugSaarland, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KraftfahrzeugSachsen {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KraftfahrzeugSachsen, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KraftfahrzeugSachsenAnhalt {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KraftfahrzeugSachsenAnhalt, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KraftfahrzeugSchleswigHolstein {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KraftfahrzeugSchleswigHolstein, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KraftfahrzeugThueringen {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KraftfahrzeugThueringen, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KreisFinanzmangagement {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KreisFinanzmangagement, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert KreislandvolkverbandWesermarsch {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.KreislandvolkverbandWesermarsch, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert LandesverbandNiedersaechsischesLandvolk {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.LandesverbandNiedersaechsischesLandvolk, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert LugertUndPartner {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.LugertUndPartner, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert MUndLAllfinanz {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.MUndLAllfinanz, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert MahagMuenchen {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.MahagMuenchen, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert Mahler {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.Mahler, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert MMCAutoDeutschland {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.MMCAutoDeutschland, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		/// <summary>
		/// The underscore is part of both the property name and the enum member name. A lookup
		/// string must reproduce exactly what Wert.ToString() yields for this member to match.
		/// </summary>
		public static BT_EnumGruppenvertragspartnerErweitert NUeRNBERGERVersorgungkasse_RALDATOR {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.NUeRNBERGERVersorgungkasse_RALDATOR, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert OttoVersand {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.OttoVersand, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert PferdesportBerlinBrandenburg {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.PferdesportBerlinBrandenburg, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert PflegeheimWestfalenhoehe {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.PflegeheimWestfalenhoehe, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		/// <summary>
		/// This is the only entry whose name starts with a lowercase letter. Because GetEnumItem
		/// compares with the case-sensitive string ==, an input differing only in case does not
		/// match here and falls through to the base lookup.
		/// </summary>
		public static BT_EnumGruppenvertragspartnerErweitert proVisio {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.proVisio, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert RefugiumKlinik {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.RefugiumKlinik, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert Roemerturm {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.Roemerturm, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert RudolfWoehrl {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.RudolfWoehrl, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert SUndGAutomobil {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.SUndGAutomobil, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert SMP {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.SMP, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert SozialverbandVdK {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.SozialverbandVdK, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert SparHandel {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.SparHandel, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert TVCreglingen {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.TVCreglingen, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert VereinAlternativeVersorgungskonzepte {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.VereinAlternativeVersorgungskonzepte, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert VerbandThueringerPferdezuechter {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.VerbandThueringerPferdezuechter, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		public static BT_EnumGruppenvertragspartnerErweitert ExpertAG {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.ExpertAG, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		/// <summary>
		/// Like the other entries, this one is matched only by exact text. No input is routed to it
		/// as a catch-all; unmatched strings go to the base class.
		/// </summary>
		public static BT_EnumGruppenvertragspartnerErweitert SonstigerGruppenvertragspartner {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.SonstigerGruppenvertragspartner, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}

		/// <summary>
		/// This is the last entry in the list, and its check is also the last one in GetEnumItem
		/// before the fallback. New entries need a property here and a check before that fallback.
		/// </summary>
		public static BT_EnumGruppenvertragspartnerErweitert VDU_VDU {
			get { return new BT_EnumGruppenvertragspartnerErweitert() { Wert = BT_STE_GruppenvertragspartnerErweitert.VDU_VDU, EnumTyp = typeof(BT_STE_GruppenvertragspartnerErweitert) }; }
		}


        /// <summary>
        /// Resolves a string to an item. The `new` modifier hides the base class's static
        /// GetEnumItem rather than overriding it, because static methods are not virtual. A call
        /// written as BT_EnumGruppenvertragspartnerBasis.GetEnumItem never reaches the entries in
        /// this class; only a call through this class's name does. A null input matches none of the
        /// checks below unless Wert.ToString() returns null, so it is passed on to the base lookup.
        /// </summary>
        public static new BT_EnumItem GetEnumItem(string enumItem) {
            // Each check reads the property twice: once to build the comparison string and again
            // to build the object that is returned. A match therefore costs two allocations. A
            // miss on all 75 entries costs one allocation per entry before the base lookup runs.
            if (enumItem == UfbUmu.Wert.ToString()) { return UfbUmu; }
            // The checks run in the same order as the property declarations, and the first match
            // returns. If two entries ever produced the same Wert.ToString() text, only the
            // earlier one could be returned. An entry sharing its text with one in the base set
            // would also shadow that base entry.
            if (enumItem == BAF.Wert.ToString()) { return BAF; }
            if (enumItem == BKK24.Wert.ToString()) { return BKK24; }
            if (enumItem == BKKSpar.Wert.ToString()) { return BKKSpar; }
            if (enumItem == BKKGildemeisterSeidensticker.Wert.ToString()) { return BKKGildemeisterSeidensticker; }
            if (enumItem == Adidas.Wert.ToString()) { return Adidas; }
            if (enumItem == AdolfWuerth.Wert.ToString()) { return AdolfWuerth; }
            if (enumItem == AirFrance.Wert.ToString()) { return AirFrance; }
            if (enumItem == AssenheimerMulfinger.Wert.ToString()) { return AssenheimerMulfinger; }
            if (enumItem == ATVVermoegensanlagen.Wert.ToString()) { return ATVVermoegensanlagen; }
            if (enumItem == AuslaendischeKaufleute.Wert.ToString()) { return AuslaendischeKaufleute; }
            if (enumItem == AutohausFoeller.Wert.ToString()) { return AutohausFoeller; }
            if (enumItem == AutohausVollmer.Wert.ToString()) { return AutohausVollmer; }
            if (enumItem == BayerischerReitUndFahrverband.Wert.ToString()) { return BayerischerReitUndFahrverband; }
            if (enumItem == BFFFinanzdienstleister.Wert.ToString()) { return BFFFinanzdienstleister; }
            if (enumItem == BundesverbandDeutscheBestatter.Wert.ToString()) { return BundesverbandDeutscheBestatter; }
            if (enumItem == BundesverbandDeutscheWirtschaft.Wert.ToString()) { return BundesverbandDeutscheWirtschaft; }
            if (enumItem == DBNLandwirteNebenberuf.Wert.ToString()) { return DBNLandwirteNebenberuf; }
            if (enumItem == Edeka.Wert.ToString()) { return Edeka; }
            if (enumItem == EMU.Wert.ToString()) { return EMU; }
            if (enumItem == ESEuropaService.Wert.ToString()) { return ESEuropaService; }
            if (enumItem == EWK.Wert.ToString()) { return EWK; }
            if (enumItem == FDPBayern.Wert.ToString()) { return FDPBayern; }
            if (enumItem == FlughafenNuernberg.Wert.ToString()) { return FlughafenNuernberg; }
            if (enumItem == GebruederEupen.Wert.ToString()) { return GebruederEupen; }
            if (enumItem == GWU.Wert.ToString()) { return GWU; }
            if (enumItem == HeilpraktikerVersorgungswerk.Wert.ToString()) { return HeilpraktikerVersorgungswerk; }
            if (enumItem == HessischerReitUndFahrverband.Wert.ToString()) { return HessischerReitUndFahrverband; }
            if (enumItem == HugoPfohe.Wert.ToString()) { return HugoPfohe; }
            if (enumItem == InnungKraftfahrzeuggewerbe.Wert.ToString()) { return InnungKraftfahrzeuggewerbe; }
            if (enumItem == JeverVersicherung.Wert.ToString()) { return JeverVersicherung; }
            if (enumItem == Kannenberg.Wert.ToString()) { return Kannenberg; }
            if (enumItem == KHStElisabethPetrus.Wert.ToString()) { return KHStElisabethPetrus; }
            if (enumItem == KonsumgesellschaftBerlin.Wert.ToString()) { return KonsumgesellschaftBerlin; }
            // The comparison is ordinal and case-sensitive. For example, an input equal to
            // KraftfahrzeugBadenWuerttemberg.Wert.ToString() returns a new
            // KraftfahrzeugBadenWuerttemberg item, while the same text with different casing or
            // surrounding spaces matches nothing here and reaches the base lookup.
            if (enumItem == KraftfahrzeugBadenWuerttemberg.Wert.ToString()) { return KraftfahrzeugBadenWuerttemberg; }
            if (enumItem == KraftfahrzeugBayern.Wert.ToString()) { return KraftfahrzeugBayern; }
            if (enumItem == KraftfahrzeugBerlinBrandenburg.Wert.ToString()) { return KraftfahrzeugBerlinBrandenburg; }
            if (enumItem == KraftfahrzeugHamburg.Wert.ToString()) { return KraftfahrzeugHamburg; }
            if (enumItem == KraftfahrzeugHessen.Wert.ToString()) { return KraftfahrzeugHessen; }
            if (enumItem == KraftfahrzeugMecklenburgVorpommern.Wert.ToString()) { return KraftfahrzeugMecklenburgVorpommern; }
            if (enumItem == KraftfahrzeugNiedersachsenBremen.Wert.ToString()) { return KraftfahrzeugNiedersachsenBremen; }
            if (enumItem == KraftfahrzeugNordrheinWestfalen.Wert.ToString()) { return KraftfahrzeugNordrheinWestfalen; }
            if (enumItem == KraftfahrzeugPfalz.Wert.ToString()) { return KraftfahrzeugPfalz; }
            if (enumItem == KraftfahrzeugRheinland.Wert.ToString()) { return KraftfahrzeugRheinland; }
            if (enumItem == KraftfahrzeugSaarland.Wert.ToString()) { return KraftfahrzeugSaarland; }
            if (enumItem == KraftfahrzeugSachsen.Wert.ToString()) { return KraftfahrzeugSachsen; }
            if (enumItem == KraftfahrzeugSachsenAnhalt.Wert.ToString()) { return KraftfahrzeugSachsenAnhalt; }
            if (enumItem == KraftfahrzeugSchleswigHolstein.Wert.ToString()) { return KraftfahrzeugSchleswigHolstein; }
            if (enumItem == KraftfahrzeugThueringen.Wert.ToString()) { return KraftfahrzeugThueringen; }
            if (enumItem == KreisFinanzmangagement.Wert.ToString()) { return KreisFinanzmangagement; }
            if (enumItem == KreislandvolkverbandWesermarsch.Wert.ToString()) { return KreislandvolkverbandWesermarsch; }
            if (enumItem == LandesverbandNiedersaechsischesLandvolk.Wert.ToString()) { return LandesverbandNiedersaechsischesLandvolk; }
            if (enumItem == LugertUndPartner.Wert.ToString()) { return LugertUndPartner; }
            if (enumItem == MUndLAllfinanz.Wert.ToString()) { return MUndLAllfinanz; }
            if (enumItem == MahagMuenchen.Wert.ToString()) { return MahagMuenchen; }
            if (enumItem == Mahler.Wert.ToString()) { return Mahler; }
            if (enumItem == MMCAutoDeutschland.Wert.ToString()) { return MMCAutoDeutschland; }
            // Like every other branch, this returns a freshly built item, not a stored one.
            // Repeated lookups of the same string give equal-valued but distinct objects.
            if (enumItem == NUeRNBERGERVersorgungkasse_RALDATOR.Wert.ToString()) { return NUeRNBERGERVersorgungkasse_RALDATOR; }
            if (enumItem == OttoVersand.Wert.ToString()) { return OttoVersand; }
            if (enumItem == PferdesportBerlinBrandenburg.Wert.ToString()) { return PferdesportBerlinBrandenburg; }
            if (enumItem == PflegeheimWestfalenhoehe.Wert.ToString()) { return PflegeheimWestfalenhoehe; }
            if (enumItem == proVisio.Wert.ToString()) { return proVisio; }
            if (enumItem == RefugiumKlinik.Wert.ToString()) { return RefugiumKlinik; }
            if (enumItem == Roemerturm.Wert.ToString()) { return Roemerturm; }
            if (enumItem == RudolfWoehrl.Wert.ToString()) { return RudolfWoehrl; }
            if (enumItem == SUndGAutomobil.Wert.ToString()) { return SUndGAutomobil; }
            if (enumItem == SMP.Wert.ToString()) { return SMP; }
            if (enumItem == SozialverbandVdK.Wert.ToString()) { return SozialverbandVdK; }
            if (enumItem == SparHandel.Wert.ToString()) { return SparHandel; }
            if (enumItem == TVCreglingen.Wert.ToString()) { return TVCreglingen; }
            if (enumItem == VereinAlternativeVersorgungskonzepte.Wert.ToString()) { return VereinAlternativeVersorgungskonzepte; }
            if (enumItem == VerbandThueringerPferdezuechter.Wert.ToString()) { return VerbandThueringerPferdezuechter; }
            if (enumItem == ExpertAG.Wert.ToString()) { return ExpertAG; }
            // Returned only when the input equals this member's own text. This check has no
            // special role in the chain; anything unmatched continues to the next check and then
            // to the base lookup.
            if (enumItem == SonstigerGruppenvertragspartner.Wert.ToString()) { return SonstigerGruppenvertragspartner; }
            // This is the final check in this class. Every entry declared above has exactly one
            // corresponding check in this method; that correspondence has to be kept whenever an
            // entry is added, renamed or removed.
            if (enumItem == VDU_VDU.Wert.ToString()) { return VDU_VDU; }

            // Strings that match none of this class's entries are delegated to the base class's
            // lookup. Its result, including what it does for unknown or null input, is returned
            // unchanged, so this method adds no failure handling of its own.
            return BT_EnumGruppenvertragspartnerBasis.GetEnumItem(enumItem);
        }
    }
}
