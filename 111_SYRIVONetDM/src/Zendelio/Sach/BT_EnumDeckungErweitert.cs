using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;


namespace SYRIVO.Net.DM.Zendelio.Sach
{
	/// <summary>
	/// Es stehen folgende enumerierten Werte zur Verfügung:
	/// 1309 = Sachen in Bankschließfächern
    /// 1310 = Sachen im Sportverein
    /// 1311 = Rollstuhl Schutz
    /// 1312 = Aufräumkosten Bäume
    /// 1313 = Zusatz Schutz Rohre
    /// 1314 = Zusatz Schutz Garten
    /// 1315 = Zusatz Schutz Solar
    /// 1316 = Zusatz Schutz Fotovoltaik
    /// 1317 = Komplett Schutz
    /// 1318 = Glas Sonderkosten
    /// 1321 = Elektronik Glaskeramik Kochfläche
    /// 1336 = Basis Schutz
    /// 1337 = Elementarschaden Plus
    /// 1338 = Diebstahl Plus
    /// 1339 = Komfort-Plus
    /// 1340 = Mobiliar und Innenverglasung
	/// <para />
		/// Die enumerierten Werte mit der enumerierten Zahl kleiner 400 und die enumerierten Werte mit der enumerierten Zahl größer 500 entsprechen dem Standard.
		/// <para />
		/// 240-255 = Reserviert für BiPRO
		/// 350-351,374,380 = Reserviert für Datenabgleich
		/// 400-499 = Herstellerindividuelle Erweiterungen 	
		/// Folgende enumerierte Werte stehen für eine Erweiterung zur Verfügung:
		///     
	/// <para />
	/// </summary>
	[BT_EnumKlasseAttribute()]
	public class BT_EnumDeckungErweitert : BT_EnumDeckungBasis
	{
		/// <summary>
		/// Sachen in Bankschließfächern
		/// </summary>
        public static BT_EnumDeckungErweitert SachenInBankschliessfaechern_1309 { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.SachenInBankschliessfaechern_1309, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }

		/// <summary>
		/// Sachen im Sportverein
		/// </summary>
        public static BT_EnumDeckungErweitert SachenImSportverein_1310 { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.SachenImSportverein_1310, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }

		/// <summary>
		/// Rollstuhl Schutz
		/// </summary>
        public static BT_EnumDeckungErweitert RollstuhlSchutz_1311 { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.RollstuhlSchutz_1311, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }

		/// <summary>
		/// Aufräumkosten Bäume
		/// </summary>
        public static BT_EnumDeckungErweitert AufraeumkostenBaeume_1312 { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.AufraeumkostenBaeume_1312, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }

		/// <summary>
		/// Zusatz Schutz Rohre
		/// </summary>
        public static BT_EnumDeckungErweitert ZusatzSchutzRohre_1313 { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.ZusatzSchutzRohre_1313, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }

		/// <summary>
		/// Zusatz Schutz Garten
		/// </summary>
        public static BT_EnumDeckungErweitert ZusatzSchutzGarten_1314 { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.ZusatzSchutzGarten_1314, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }

		/// <summary>
		/// Zusatz Schutz Solar
		/// </summary>
        public static BT_EnumDeckungErweitert ZusatzSchutzSolar_1315 { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.ZusatzSchutzSolar_1315, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }

		/// <summary>
		/// Zusatz Schutz Fotovoltaik
		/// </summary>
        public static BT_EnumDeckungErweitert ZusatzSchutzFotovoltaik_1316 { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.ZusatzSchutzFotovoltaik_1316, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }

		/// <summary>
		/// Komplett Schutz
		/// </summary>
        public static BT_EnumDeckungErweitert KomplettSchutz_1317 { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.KomplettSchutz_1317, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }

		/// <summary>
		/// Glas Sonderkosten
		/// </summary>
        public static BT_EnumDeckungErweitert GlasSonderkosten { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.GlasSonderkosten, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }

		/// <summary>
		/// Elektronik Glaskeramik Kochfläche
		/// </summary>
        public static BT_EnumDeckungErweitert ElektronikGlaskeramikKochflaeche { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.ElektronikGlaskeramikKochflaeche, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }

		/// <summary>
		/// Basis Schutz
		/// </summary>
        public static BT_EnumDeckungErweitert BasisSchutz { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.BasisSchutz, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }

		/// <summary>
		/// Elementarschaden Plus
		/// </summary>
        public static BT_EnumDeckungErweitert ElementarschadenPlus { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.ElementarschadenPlus, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }

		/// <summary>
		/// Diebstahl Plus
		/// </summary>
        public static BT_EnumDeckungErweitert DiebstahlPlus { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.DiebstahlPlus, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }

		/// <summary>
		/// Komfort-Plus
		/// </summary>
        public static BT_EnumDeckungErweitert KomfortPlus { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.KomfortPlus, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }

		/// <summary>
		/// Mobiliar und Innenverglasung
		/// </summary>
        public static BT_EnumDeckungErweitert MobiliarUndInnenverglasung { get { return new BT_EnumDeckungErweitert() { Wert = BT_STE_DeckungErweitert.MobiliarUndInnenverglasung, EnumTyp = typeof(BT_STE_DeckungErweitert) }; } }
		
        /// <summary>
        /// Liefert den enumerierten Wert anhand des übergebenen Wertes.
        /// </summary>
        public static new BT_EnumItem GetEnumItem(string enumItem)
        {
            // The names ending in a number and the names without one are looked up the same way,
            // by comparing their Wert as text.
            if (enumItem == BT_EnumDeckungErweitert.SachenInBankschliessfaechern_1309.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.SachenInBankschliessfaechern_1309;
            }
            // Every check builds a new instance only for the comparison, and that instance is
            // thrown away once the comparison is done.
            if (enumItem == BT_EnumDeckungErweitert.SachenImSportverein_1310.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.SachenImSportverein_1310;
            }
            if (enumItem == BT_EnumDeckungErweitert.RollstuhlSchutz_1311.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.RollstuhlSchutz_1311;
            }
            if (enumItem == BT_EnumDeckungErweitert.ZusatzSchutzGarten_1314.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.ZusatzSchutzGarten_1314;
            }
            if (enumItem == BT_EnumDeckungErweitert.ZusatzSchutzSolar_1315.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.ZusatzSchutzSolar_1315;
            }
            if (enumItem == BT_EnumDeckungErweitert.ZusatzSchutzFotovoltaik_1316.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.ZusatzSchutzFotovoltaik_1316;
            }
            if (enumItem == BT_EnumDeckungErweitert.KomplettSchutz_1317.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.KomplettSchutz_1317;
            }
            // The properties from here on have no numeric suffix, but they are matched by the
            // string form of Wert exactly like the suffixed ones above.
            if (enumItem == BT_EnumDeckungErweitert.GlasSonderkosten.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.GlasSonderkosten;
            }
            if (enumItem == BT_EnumDeckungErweitert.ElektronikGlaskeramikKochflaeche.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.ElektronikGlaskeramikKochflaeche;
            }
            if (enumItem == BT_EnumDeckungErweitert.BasisSchutz.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.BasisSchutz;
            }
            if (enumItem == BT_EnumDeckungErweitert.ElementarschadenPlus.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.ElementarschadenPlus;
            }
            if (enumItem == BT_EnumDeckungErweitert.DiebstahlPlus.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.DiebstahlPlus;
            }
            if (enumItem == BT_EnumDeckungErweitert.AufraeumkostenBaeume_1312.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.AufraeumkostenBaeume_1312;
            }
            if (enumItem == BT_EnumDeckungErweitert.ZusatzSchutzRohre_1313.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.ZusatzSchutzRohre_1313;
            }
            if (enumItem == BT_EnumDeckungErweitert.KomfortPlus.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.KomfortPlus;
            }
            // This is the last extended coverage, so a new value needs its own check before the
            // fallback below, or it is resolved as a base value.
            if (enumItem == BT_EnumDeckungErweitert.MobiliarUndInnenverglasung.Wert.ToString())
            {
                return BT_EnumDeckungErweitert.MobiliarUndInnenverglasung;
            }
            // Anything not matched above, including standard coverages, null and unknown text, is
            // passed on to the base lookup.
            return BT_EnumDeckungBasis.GetEnumItem(enumItem);
        }
    }
}
