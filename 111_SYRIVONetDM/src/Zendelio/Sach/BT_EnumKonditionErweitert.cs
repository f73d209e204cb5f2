/*
 * Extends the base condition enumeration with thirteen additional items. Each item is a static
 * property that builds a new BT_EnumKonditionErweitert holding a BT_STE_KonditionErweitert value
 * and that enum type. GetEnumItem turns a string back into an item by comparing it with each
 * extended item's Wert in a fixed order and returning the first match. Any other string goes to
 * BT_EnumKonditionBasis.GetEnumItem, so base items stay reachable through this class.
 */
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;


namespace SYRIVO.Net.DM.Zendelio.Sach
{
	/// <summary>
	/// Es stehen folgende enumerierten Werte zur Verfügung:
	/// 374 = Neubaunachlass
    /// 1435 = Zuschlag Nicht gleitenden Neuwert
    /// 1436 = Zuschlag Leerstand Gebäude
    /// 1438 = Mehrfamilienhaus
    /// 1439 = Bauausführung
    /// 1440 = FerienUndWochenendhaus
    /// 1441 = WeicheDachung
    /// 1442 = Holzgebaeude
    /// 1443 = Terror
    /// 1444 = Fussbodenheizung
    /// 1445 = SchwimmbeckenImGebaeude
    /// 1456 = Gebaeudetyp
    /// 1465 = Grossabschlussnachlass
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
	public class BT_EnumKonditionErweitert : BT_EnumKonditionBasis
	{
		/// <summary>
		/// Neubaunachlass
		/// </summary>
        public static BT_EnumKonditionErweitert Neubaunachlass { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.Neubaunachlass, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }

		/// <summary>
		/// Zuschlag Nicht gleitenden Neuwert
		/// </summary>
        public static BT_EnumKonditionErweitert ZuschlagNichtGleitenderNeuwert { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.ZuschlagNichtGleitenderNeuwert, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }

		/// <summary>
		/// Zuschlag Leerstand Gebäude
		/// </summary>
        public static BT_EnumKonditionErweitert ZuschlagLeerstandGebaeude { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.ZuschlagLeerstandGebaeude, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }

		/// <summary>
		/// Mehrfamilienhaus
		/// </summary>
        public static BT_EnumKonditionErweitert Mehrfamilienhaus { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.Mehrfamilienhaus, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }

		/// <summary>
		/// Bauausführung
		/// </summary>
        public static BT_EnumKonditionErweitert Bauausfuehrung { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.Bauausfuehrung, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }

		/// <summary>
		/// FerienUndWochenendhaus
		/// </summary>
        public static BT_EnumKonditionErweitert FerienUndWochenendhaus { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.FerienUndWochenendhaus, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }

		/// <summary>
		/// WeicheDachung
		/// </summary>
        public static BT_EnumKonditionErweitert WeicheDachung { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.WeicheDachung, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }

		/// <summary>
		/// Holzgebaeude
		/// </summary>
        public static BT_EnumKonditionErweitert Holzgebaeude { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.Holzgebaeude, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }

		/// <summary>
		/// Terror
		/// </summary>
        public static BT_EnumKonditionErweitert Terror { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.Terror, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }

		/// <summary>
		/// Fussbodenheizung
		/// </summary>
        public static BT_EnumKonditionErweitert Fussbodenheizung { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.Fussbodenheizung, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }

		/// <summary>
		/// SchwimmbeckenImGebaeude
		/// </summary>
        public static BT_EnumKonditionErweitert SchwimmbeckenImGebaeude { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.SchwimmbeckenImGebaeude, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }

		/// <summary>
		/// Gebaeudetyp
		/// </summary>
        public static BT_EnumKonditionErweitert Gebaeudetyp { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.Gebaeudetyp, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }

		/// <summary>
		/// Grossabschlussnachlass
		/// </summary>
        public static BT_EnumKonditionErweitert Grossabschlussnachlass { get { return new BT_EnumKonditionErweitert() { Wert = BT_STE_KonditionErweitert.Grossabschlussnachlass, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
		
        /// <summary>
        /// Liefert den enumerierten Wert anhand des übergebenen Wertes.
        /// </summary>
        public static new BT_EnumItem GetEnumItem(string enumItem)
        {
            // Every property access here constructs a new instance only to read its Wert, so a
            // string that misses all thirteen checks builds thirteen throwaway objects before the
            // base lookup. The comparison is C# string ==, which is ordinal and case-sensitive. A
            // null argument matches none of the checks and goes on to the base method.
            if (enumItem == BT_EnumKonditionErweitert.Neubaunachlass.Wert.ToString())
            {
                // The returned item is a fresh instance, so a caller that changes it does not
                // affect later lookups or anyone else holding Neubaunachlass.
                return BT_EnumKonditionErweitert.Neubaunachlass;
            }
            if (enumItem == BT_EnumKonditionErweitert.ZuschlagNichtGleitenderNeuwert.Wert.ToString())
            {
                return BT_EnumKonditionErweitert.ZuschlagNichtGleitenderNeuwert;
            }
            if (enumItem == BT_EnumKonditionErweitert.ZuschlagLeerstandGebaeude.Wert.ToString())
            {
                return BT_EnumKonditionErweitert.ZuschlagLeerstandGebaeude;
            }
            if (enumItem == BT_EnumKonditionErweitert.Mehrfamilienhaus.Wert.ToString())
            {
                return BT_EnumKonditionErweitert.Mehrfamilienhaus;
            }
            // Checks run top to bottom and the first match returns. If two items ever shared a
            // string form, the one listed earlier would win and the later one could never be
            // returned from here.
            if (enumItem == BT_EnumKonditionErweitert.Bauausfuehrung.Wert.ToString())
            {
                return BT_EnumKonditionErweitert.Bauausfuehrung;
            }
            if (enumItem == BT_EnumKonditionErweitert.FerienUndWochenendhaus.Wert.ToString())
            {
                return BT_EnumKonditionErweitert.FerienUndWochenendhaus;
            }
            if (enumItem == BT_EnumKonditionErweitert.WeicheDachung.Wert.ToString())
            {
                return BT_EnumKonditionErweitert.WeicheDachung;
            }
            if (enumItem == BT_EnumKonditionErweitert.Holzgebaeude.Wert.ToString())
            {
                return BT_EnumKonditionErweitert.Holzgebaeude;
            }
            // Example: for the string form of Terror, the eight earlier checks fail and this one
            // matches. A new item with Wert Terror and EnumTyp BT_STE_KonditionErweitert is
            // returned.
            if (enumItem == BT_EnumKonditionErweitert.Terror.Wert.ToString())
            {
                return BT_EnumKonditionErweitert.Terror;
            }
            if (enumItem == BT_EnumKonditionErweitert.Fussbodenheizung.Wert.ToString())
            {
                return BT_EnumKonditionErweitert.Fussbodenheizung;
            }
            if (enumItem == BT_EnumKonditionErweitert.SchwimmbeckenImGebaeude.Wert.ToString())
            {
                return BT_EnumKonditionErweitert.SchwimmbeckenImGebaeude;
            }
            // An item added as a static property must also get a check in this chain. Without it,
            // its string falls through to the base lookup instead of resolving to the extended
            // item.
            if (enumItem == BT_EnumKonditionErweitert.Gebaeudetyp.Wert.ToString())
            {
                return BT_EnumKonditionErweitert.Gebaeudetyp;
            }
            if (enumItem == BT_EnumKonditionErweitert.Grossabschlussnachlass.Wert.ToString())
            {
                return BT_EnumKonditionErweitert.Grossabschlussnachlass;
            }
            // Strings that match no extended item are resolved by the base class, and what comes
            // back for unknown or null input is decided there. This method hides the base one with
            // new, so only calls made through BT_EnumKonditionErweitert reach the extended checks.
            return BT_EnumKonditionBasis.GetEnumItem(enumItem);
        }
    }
}
