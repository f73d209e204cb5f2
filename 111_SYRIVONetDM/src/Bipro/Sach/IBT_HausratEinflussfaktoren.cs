/*
 * Declares the factors for a household-contents risk: a nullable risk key, area, location and
 * usage data, an unoccupied-days count, and lists of prior losses, question sets, safeguards and
 * safes.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Sach
{
	public interface IBT_HausratEinflussfaktoren
	{
		Nullable<BT_ST_RisikokennzifferHausrat> Risikokennziffer { get; set; }
		Nullable<Int32> Wohnflaeche { get; set; }
		Nullable<BT_ST_LageDerWohnung> LageDerWohnung { get; set; }
		Nullable<Boolean> AbgeschlosseneWohnung { get; set; }
		Nullable<BT_ST_Nutzung> Nutzung { get; set; }
		Nullable<Int32> AnzahlTageUnbewohnt { get; set; }
		Nullable<Boolean> BesondereGefaehrdungNachbarschaft { get; set; }
		/// <summary>
		/// Vorschaden and Fragenkomplex use the same list types as IBT_GebaeudeEinflussfaktoren and
		/// are named through Bipro.Komposit and Bipro.Allgemein.
		/// </summary>
		BT_List<Bipro.Komposit.BT_Vorschaden> Vorschaden { get; set; }
		BT_List<Bipro.Allgemein.BT_Fragenkomplex> Fragenkomplex { get; set; }
		BT_List<BT_Sicherung> Sicherung { get; set; }
		BT_List<BT_Safe> Safe { get; set; }
	}
}
