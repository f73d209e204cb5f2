/*
 * Extends the open enumeration BT_EnumFragenkomplexArtBasis with four more values, each exposed as
 * a static property that returns a fresh item carrying the value and its enum type. GetEnumItem
 * turns a text back into an item, testing the four added values first and deferring every other
 * text to the base lookup.
 */
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	#region using

	using SYRIVO.Net.DM.Bipro.Datentypen;

	#endregion

	#region Klassendefinition

	[SYRIVO.Net.Global.Serialisierung.BT_EnumKlasseAttribute]
	public class BT_EnumFragenkomplexArtErweitert : BT_EnumFragenkomplexArtBasis
	{

		#region Offene_Enum_Werte

		#region Ausland

		/// <summary>
		/// A new object is built on every read, so two reads of Ausland are never the same
		/// instance.
		/// </summary>
		public static BT_EnumFragenkomplexArtErweitert Ausland
		{
			get
			{
				return	new BT_EnumFragenkomplexArtErweitert
				{ 
					Wert = BT_STE_FragenkomplexArtErweitert.Ausland, EnumTyp = typeof(BT_STE_FragenkomplexArtErweitert)
				};
			}
		}
		#endregion	
	
		#region Versicherung

		public static BT_EnumFragenkomplexArtErweitert Versicherung
		{
			get
			{
				return	new BT_EnumFragenkomplexArtErweitert
				{ 
					Wert = BT_STE_FragenkomplexArtErweitert.Versicherung, EnumTyp = typeof(BT_STE_FragenkomplexArtErweitert)
				};
			}
		}
		#endregion	
	
		#region Einkommen

		public static BT_EnumFragenkomplexArtErweitert Einkommen
		{
			get
			{
				return	new BT_EnumFragenkomplexArtErweitert
				{ 
					Wert = BT_STE_FragenkomplexArtErweitert.Einkommen, EnumTyp = typeof(BT_STE_FragenkomplexArtErweitert)
				};
			}
		}
		#endregion	
	
		#region Sonstige

		public static BT_EnumFragenkomplexArtErweitert Sonstige
		{
			get
			{
				return	new BT_EnumFragenkomplexArtErweitert
				{ 
					Wert = BT_STE_FragenkomplexArtErweitert.Sonstige, EnumTyp = typeof(BT_STE_FragenkomplexArtErweitert)
				};
			}
		}
		#endregion	

		#endregion

		#region Enum_Methoden

		/// <summary>
		/// Declared with new, not override, so a call written against BT_EnumFragenkomplexArtBasis
		/// binds to the base version. Each test reads a property and builds a throwaway item;
		/// matching is exact and case-sensitive on the text of Wert, and null or any unmatched text
		/// falls through to the base.
		/// </summary>
		public static new BT_EnumItem GetEnumItem(string enumItem)
		{
			
			if (enumItem == BT_EnumFragenkomplexArtErweitert.Ausland.Wert.ToString() )
				return BT_EnumFragenkomplexArtErweitert.Ausland;

			if (enumItem == BT_EnumFragenkomplexArtErweitert.Versicherung.Wert.ToString() )
				return BT_EnumFragenkomplexArtErweitert.Versicherung;

			if (enumItem == BT_EnumFragenkomplexArtErweitert.Einkommen.Wert.ToString() )
				return BT_EnumFragenkomplexArtErweitert.Einkommen;

			if (enumItem == BT_EnumFragenkomplexArtErweitert.Sonstige.Wert.ToString() )
				return BT_EnumFragenkomplexArtErweitert.Sonstige;

			return	BT_EnumFragenkomplexArtBasis.GetEnumItem(enumItem);
		}
	

		#endregion
	}
		

	#endregion

}
