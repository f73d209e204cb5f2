using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;


namespace SYRIVO.Net.DM.Zendelio.Sach
{
	/// <summary>
	/// Es stehen folgende enumerierten Werte zur Verfügung:
	/// 401 = Prozentualer Anteil am Schaden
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
	public class BT_EnumSelbstbeteiligungErweitert : BT_EnumSelbstbeteiligungBasis
	{
		/// <summary>
		/// Prozentualer Anteil am Schaden
		/// </summary>
        public static BT_EnumSelbstbeteiligungErweitert ProzentualerAnteilAmSchaden { get { return new BT_EnumSelbstbeteiligungErweitert() { Wert = BT_STE_SelbstbeteiligungErweitert.ProzentualerAnteilAmSchaden, EnumTyp = typeof(BT_STE_SelbstbeteiligungErweitert) }; } }
		
        /// <summary>
        /// Liefert den enumerierten Wert anhand des übergebenen Wertes.
        /// </summary>
        public static new BT_EnumItem GetEnumItem(string enumItem)
        {
            // ProzentualerAnteilAmSchaden is the only extended deductible; any other text,
            // including null, is resolved by the base lookup.
            if (enumItem == BT_EnumSelbstbeteiligungErweitert.ProzentualerAnteilAmSchaden.Wert.ToString())
            {
                return BT_EnumSelbstbeteiligungErweitert.ProzentualerAnteilAmSchaden;
            }
            // A new extended deductible needs both a property and a check above this line,
            // otherwise the base lookup never sees it as an extended value.
            return BT_EnumSelbstbeteiligungBasis.GetEnumItem(enumItem);
        }
    }
}
