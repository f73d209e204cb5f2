/*
 * Wraps the thirty-nine values of BT_STE_DeckungBasis as BT_EnumItem objects and maps their text
 * form back to an item. The properties run in ascending order of their numeric name suffix,
 * grouped by its first two digits. GetEnumItem checks them in exactly that order, so the two lists
 * mirror each other line by line. Each lookup reads the properties it compares, building new items
 * as it goes. It ends either by returning a fresh item for the first match or by throwing a
 * BT_Exception with a not-found message. A value left out of the lookup can still be built through
 * its property but can never be parsed from text.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasseAttribute()]
    public class BT_EnumDeckungBasis : BT_EnumItem
    {
        /// <summary>
        /// Every access to this expression-bodied property constructs a new BT_EnumDeckungBasis.
        /// Its Wert is the BT_STE_DeckungBasis member of the same name, and its EnumTyp is
        /// typeof(BT_STE_DeckungBasis). No instance is cached or shared between callers, so
        /// reference comparisons between two reads are always false.
        /// </summary>
        public static BT_EnumDeckungBasis UnfallInvaliditaet_0301 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.UnfallInvaliditaet_0301, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis UnfallTod_0302 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.UnfallTod_0302, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis UnfallKrankenhaustagegeld_0303 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.UnfallKrankenhaustagegeld_0303, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis UnfallKrankentagegeld_0304 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.UnfallKrankentagegeld_0304, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis UnfallUebergangsleistung_0305 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.UnfallUebergangsleistung_0305, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis UnfallKosmetischeOperation_0306 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.UnfallKosmetischeOperation_0306, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis UnfallBergungskosten_0307 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.UnfallBergungskosten_0307, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis UnfallAssistance_0308 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.UnfallAssistance_0308, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis UnfallKinderInvaliditaet_0309 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.UnfallKinderInvaliditaet_0309, EnumTyp = typeof(BT_STE_DeckungBasis) };

        /// <summary>
        /// Start of the block with 04 suffixes: eleven items, 0401 through 0411, after the nine
        /// items of the 03 block. New items belong at their suffix position here and in the lookup,
        /// so the two lists stay in step.
        /// </summary>
        public static BT_EnumDeckungBasis Haftpflicht_0401 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.Haftpflicht_0401, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis Schluesselverlust_0402 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.Schluesselverlust_0402, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis Diensthaftpflicht_0403 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.Diensthaftpflicht_0403, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis VermietungVonEinlieger_0404 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.VermietungVonEinlieger_0404, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis VermietungVonGewerblichen_0405 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.VermietungVonGewerblichen_0405, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis VermietungVonWochenend_0406 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.VermietungVonWochenend_0406, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis MallorcaDeckung_0407 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.MallorcaDeckung_0407, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis Forderungsausfalldeckung_0408 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.Forderungsausfalldeckung_0408, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis BauherrenEigenleistung_0409 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.BauherrenEigenleistung_0409, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis Tagesmutter_0410 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.Tagesmutter_0410, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis Umweltschaden_0411 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.Umweltschaden_0411, EnumTyp = typeof(BT_STE_DeckungBasis) };

        /// <summary>
        /// The 11 block has four items, 1101 to 1104. The item after it, 1201, is the only one with
        /// a 12 suffix.
        /// </summary>
        public static BT_EnumDeckungBasis Glas_1101 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.Glas_1101, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis Mobiliarverglasung_1102 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.Mobiliarverglasung_1102, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis Gebaeudeverglasung_1103 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.Gebaeudeverglasung_1103, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis MobiliarUndGebaeudeverglasung_1104 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.MobiliarUndGebaeudeverglasung_1104, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis Elementar_1201 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.Elementar_1201, EnumTyp = typeof(BT_STE_DeckungBasis) };

        /// <summary>
        /// Eight items with 13 suffixes, 1301 to 1308, form the largest block after the 04 block.
        /// </summary>
        public static BT_EnumDeckungBasis Hausrat_1301 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.Hausrat_1301, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis HausratFahrraddiebstahl_1302 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.HausratFahrraddiebstahl_1302, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis HausratWertsachenerhoehung_1303 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.HausratWertsachenerhoehung_1303, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis HausratElektronik_1304 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.HausratElektronik_1304, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis HausratMobilitaet_1305 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.HausratMobilitaet_1305, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis HausratUeberspannungsschaeden_1306 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.HausratUeberspannungsschaeden_1306, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis HausratAquarien_1307 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.HausratAquarien_1307, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis HausratAssistanceHandwerkerservice_1308 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.HausratAssistanceHandwerkerservice_1308, EnumTyp = typeof(BT_STE_DeckungBasis) };

        /// <summary>
        /// Five items with 14 suffixes follow, 1401 to 1405. Every name after the first in this
        /// block starts with VGV.
        /// </summary>
        public static BT_EnumDeckungBasis VerbundeneWohngebaeudeVGV_1401 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.VerbundeneWohngebaeudeVGV_1401, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis VGVGlasGesamtesGebaeude_1402 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.VGVGlasGesamtesGebaeude_1402, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis VGVAllgemeineGebaeudeverglasung_1403 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.VGVAllgemeineGebaeudeverglasung_1403, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis VGVGraffiti_1404 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.VGVGraffiti_1404, EnumTyp = typeof(BT_STE_DeckungBasis) };

        public static BT_EnumDeckungBasis VGVMietverlustBeiGewerblich_1405 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.VGVMietverlustBeiGewerblich_1405, EnumTyp = typeof(BT_STE_DeckungBasis) };

        /// <summary>
        /// Last property and the only one with a 17 suffix; the suffixes go from 1405 straight to
        /// 1701.
        /// </summary>
        public static BT_EnumDeckungBasis Bauleistung_1701 => new BT_EnumDeckungBasis { Wert = BT_STE_DeckungBasis.Bauleistung_1701, EnumTyp = typeof(BT_STE_DeckungBasis) };

		/// <summary>
		/// Linear search: the input is compared with each item's Wert text from top to bottom, and
		/// the first equal one is returned as a newly built item. Because each check reads a
		/// property, a lookup allocates one item per comparison plus one for the result. For
		/// Bauleistung_1701's text that is 38 failed checks, 39 comparisons and 40 items. The cost
		/// grows with the position of the match, and a miss pays for all 39 comparisons before
		/// throwing.
		/// </summary>
		public new static BT_EnumItem GetEnumItem(string enumItem)
		{
			// String == compares ordinally and is case-sensitive. A null input equals no item text
			// and runs through to the throw.
			if (enumItem == UnfallInvaliditaet_0301.Wert.ToString()) return UnfallInvaliditaet_0301;
			if (enumItem == UnfallTod_0302.Wert.ToString()) return UnfallTod_0302;
			if (enumItem == UnfallKrankenhaustagegeld_0303.Wert.ToString()) return UnfallKrankenhaustagegeld_0303;
			if (enumItem == UnfallKrankentagegeld_0304.Wert.ToString()) return UnfallKrankentagegeld_0304;
			if (enumItem == UnfallUebergangsleistung_0305.Wert.ToString()) return UnfallUebergangsleistung_0305;
			if (enumItem == UnfallKosmetischeOperation_0306.Wert.ToString()) return UnfallKosmetischeOperation_0306;
			if (enumItem == UnfallBergungskosten_0307.Wert.ToString()) return UnfallBergungskosten_0307;
			if (enumItem == UnfallAssistance_0308.Wert.ToString()) return UnfallAssistance_0308;
			if (enumItem == UnfallKinderInvaliditaet_0309.Wert.ToString()) return UnfallKinderInvaliditaet_0309;
			// Order matters only if two items produced the same text. In that case the first check
			// would win, and the later item could never be returned from text.
			if (enumItem == Haftpflicht_0401.Wert.ToString()) return Haftpflicht_0401;
			if (enumItem == Schluesselverlust_0402.Wert.ToString()) return Schluesselverlust_0402;
			if (enumItem == Diensthaftpflicht_0403.Wert.ToString()) return Diensthaftpflicht_0403;
			if (enumItem == VermietungVonEinlieger_0404.Wert.ToString()) return VermietungVonEinlieger_0404;
			if (enumItem == VermietungVonGewerblichen_0405.Wert.ToString()) return VermietungVonGewerblichen_0405;
			if (enumItem == VermietungVonWochenend_0406.Wert.ToString()) return VermietungVonWochenend_0406;
			if (enumItem == MallorcaDeckung_0407.Wert.ToString()) return MallorcaDeckung_0407;
			if (enumItem == Forderungsausfalldeckung_0408.Wert.ToString()) return Forderungsausfalldeckung_0408;
			if (enumItem == BauherrenEigenleistung_0409.Wert.ToString()) return BauherrenEigenleistung_0409;
			if (enumItem == Tagesmutter_0410.Wert.ToString()) return Tagesmutter_0410;
			if (enumItem == Umweltschaden_0411.Wert.ToString()) return Umweltschaden_0411;
			// From here the checks follow the 11, 12, 13 and 14 blocks in the same order as the
			// properties above, ending with the single 17 item.
			if (enumItem == Glas_1101.Wert.ToString()) return Glas_1101;
			if (enumItem == Mobiliarverglasung_1102.Wert.ToString()) return Mobiliarverglasung_1102;
			if (enumItem == Gebaeudeverglasung_1103.Wert.ToString()) return Gebaeudeverglasung_1103;
			if (enumItem == MobiliarUndGebaeudeverglasung_1104.Wert.ToString()) return MobiliarUndGebaeudeverglasung_1104;
			if (enumItem == Elementar_1201.Wert.ToString()) return Elementar_1201;
			// Start of the eight 13-suffix checks, 1301 to 1308. An input matching Hausrat_1301
			// has already failed 25 checks and built 26 items before this one.
			if (enumItem == Hausrat_1301.Wert.ToString()) return Hausrat_1301;
			if (enumItem == HausratFahrraddiebstahl_1302.Wert.ToString()) return HausratFahrraddiebstahl_1302;
			if (enumItem == HausratWertsachenerhoehung_1303.Wert.ToString()) return HausratWertsachenerhoehung_1303;
			if (enumItem == HausratElektronik_1304.Wert.ToString()) return HausratElektronik_1304;
			if (enumItem == HausratMobilitaet_1305.Wert.ToString()) return HausratMobilitaet_1305;
			if (enumItem == HausratUeberspannungsschaeden_1306.Wert.ToString()) return HausratUeberspannungsschaeden_1306;
			if (enumItem == HausratAquarien_1307.Wert.ToString()) return HausratAquarien_1307;
			if (enumItem == HausratAssistanceHandwerkerservice_1308.Wert.ToString()) return HausratAssistanceHandwerkerservice_1308;
			if (enumItem == VerbundeneWohngebaeudeVGV_1401.Wert.ToString()) return VerbundeneWohngebaeudeVGV_1401;
			if (enumItem == VGVGlasGesamtesGebaeude_1402.Wert.ToString()) return VGVGlasGesamtesGebaeude_1402;
			if (enumItem == VGVAllgemeineGebaeudeverglasung_1403.Wert.ToString()) return VGVAllgemeineGebaeudeverglasung_1403;
			if (enumItem == VGVGraffiti_1404.Wert.ToString()) return VGVGraffiti_1404;
			if (enumItem == VGVMietverlustBeiGewerblich_1405.Wert.ToString()) return VGVMietverlustBeiGewerblich_1405;
			// Last check; an input that misses here has been compared with all 39 items.
			if (enumItem == Bauleistung_1701.Wert.ToString()) return Bauleistung_1701;
			// Builds the error through the BT_MeldungsFactory singleton with message kind Fehler
			// and a null second argument, formatting the EnummemberNichtGefunden resource with the
			// input text. This exception is the lookup's only failure signal; no null or default
			// item is ever returned.
			throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));
		}
		}
}
