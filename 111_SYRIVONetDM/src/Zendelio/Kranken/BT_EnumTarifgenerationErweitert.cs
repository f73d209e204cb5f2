/*
 * Extends the base tariff generation enum class with two items, _2008 and _2012. It adds a string
 * lookup that checks these two first and then hands over to the base lookup.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
#pragma warning disable 1591

    #region BT_EnumTarifgenerationErweitert
    [BT_EnumKlasseAttribute()]
    public class BT_EnumTarifgenerationErweitert : BT_EnumTarifgenerationBasis
    {
		#region BT_EnumItem 
		/// <summary>
		/// Each read builds a new instance, so two reads never return the same object. Compare
		/// items through Wert, as GetEnumItem does, rather than by reference.
		/// </summary>
		public static BT_EnumTarifgenerationErweitert _2008
		{ 
			get
			{ 
				return new BT_EnumTarifgenerationErweitert{Wert = BT_STE_TarifgenerationErweitert._2008, EnumTyp = typeof(BT_STE_TarifgenerationErweitert)}; 
			}
		}
		public static BT_EnumTarifgenerationErweitert _2012
		{ 
			get
			{ 
				return new BT_EnumTarifgenerationErweitert{Wert = BT_STE_TarifgenerationErweitert._2012, EnumTyp = typeof(BT_STE_TarifgenerationErweitert)}; 
			}
		}
		#endregion BT_EnumItem

		#region GetEnumItem 
		/// <summary>
		/// gibt bei Eingabe des Wertes als System.String den entsprechenden BT_EnumTarifgenerationErweitert zurueck.
		/// Verwendung z.B., falls das Enum selbst nicht bekannt ist.
		/// </summary>
		/// <param name="enumItem">System.String EnumItem</param>
		/// <returns>BT_EnumTarifgenerationErweitert - wenn gefunden, sonst null.</returns>
		public static BT_EnumItem GetEnumItem(string enumItem)
		{
			// Matching is an exact, case-sensitive string comparison against Wert.ToString() of
			// each item. Text matching neither item, null included, is passed to
			// BT_EnumTarifgenerationBasis.GetEnumItem. Each call builds fresh item instances
			// through the static getters.
			if (enumItem == BT_EnumTarifgenerationErweitert._2008.Wert.ToString())
			{
				return BT_EnumTarifgenerationErweitert._2008;
			}
			if (enumItem == BT_EnumTarifgenerationErweitert._2012.Wert.ToString())
			{
				return BT_EnumTarifgenerationErweitert._2012;
			}
			else return BT_EnumTarifgenerationBasis.GetEnumItem(enumItem);
		}
		#endregion GetEnumItem
    }
    #endregion BT_EnumTarifgenerationErweitert
#pragma warning restore 1591
}
