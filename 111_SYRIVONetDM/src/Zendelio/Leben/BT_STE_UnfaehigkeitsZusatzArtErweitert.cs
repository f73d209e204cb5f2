/*
 * Adds the single value Kapital to the open enumeration BT_EnumUnfaehigkeitsZusatzArtBasis;
 * GetEnumItem maps its exact text to a fresh item and hands every other text to the base lookup.
 */
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	#region using

	using SYRIVO.Net.DM.Bipro.Datentypen;

	#endregion

	#region Klassendefinition

	[SYRIVO.Net.Global.Serialisierung.BT_EnumKlasseAttribute]
	public class BT_EnumUnfaehigkeitsZusatzArtErweitert : BT_EnumUnfaehigkeitsZusatzArtBasis
	{

		#region Offene_Enum_Werte

		#region Kapital

		public static BT_EnumUnfaehigkeitsZusatzArtErweitert Kapital
		{
			get
			{
				return	new BT_EnumUnfaehigkeitsZusatzArtErweitert
				{ 
					Wert = BT_STE_UnfaehigkeitsZusatzArtErweitert.Kapital, EnumTyp = typeof(BT_STE_UnfaehigkeitsZusatzArtErweitert)
				};
			}
		}
		#endregion	

		#endregion

		#region Enum_Methoden

		/// <summary>
		/// A static method hidden with new is reached only through this type's name; calls made
		/// through the base type skip the Kapital test.
		/// </summary>
		public static new BT_EnumItem GetEnumItem(string enumItem)
		{
			
			if (enumItem == BT_EnumUnfaehigkeitsZusatzArtErweitert.Kapital.Wert.ToString() )
				return BT_EnumUnfaehigkeitsZusatzArtErweitert.Kapital;

			return	BT_EnumUnfaehigkeitsZusatzArtBasis.GetEnumItem(enumItem);
		}
	

		#endregion
	}
		

	#endregion

}
