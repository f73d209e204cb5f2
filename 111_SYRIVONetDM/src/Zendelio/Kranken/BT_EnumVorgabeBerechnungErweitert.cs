using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
#pragma warning disable 1591

    #region BT_EnumVorgabeBerechnungErweitert
    [BT_EnumKlasseAttribute()]
    public class BT_EnumVorgabeBerechnungErweitert : BT_EnumVorgabeBerechnungBasis
    {
		#region BT_EnumItem 
		/// <summary>
		/// Every read builds a new instance, so comparing two items by reference never matches;
		/// compare them by Wert instead.
		/// </summary>
		public static BT_EnumVorgabeBerechnungErweitert Tagessaetze
		{ 
			get
			{ 
				return new BT_EnumVorgabeBerechnungErweitert{Wert = BT_STE_VorgabeBerechnungErweitert.Tagessaetze, EnumTyp = typeof(BT_STE_VorgabeBerechnungErweitert)}; 
			}
		}
		#endregion BT_EnumItem

		#region GetEnumItem 
		/// <summary>
		/// gibt bei Eingabe des Wertes als System.String den entsprechenden BT_EnumVorgabeBerechnungErweitert zurueck.
		/// Verwendung z.B., falls das Enum selbst nicht bekannt ist.
		/// </summary>
		/// <param name="enumItem">System.String EnumItem</param>
		/// <returns>BT_EnumVorgabeBerechnungErweitert - wenn gefunden, sonst null.</returns>
		public static BT_EnumItem GetEnumItem(string enumItem)
		{
			// The lookup compares against the enum value's ToString text, case-sensitive; anything
			// it does not match is passed on to the base lookup.
			if (enumItem == BT_EnumVorgabeBerechnungErweitert.Tagessaetze.Wert.ToString())
			{
				return BT_EnumVorgabeBerechnungErweitert.Tagessaetze;
			}
			else return BT_EnumVorgabeBerechnungBasis.GetEnumItem(enumItem);
		}
		#endregion GetEnumItem
    }
    #endregion BT_EnumVorgabeBerechnungErweitert
#pragma warning restore 1591
}
