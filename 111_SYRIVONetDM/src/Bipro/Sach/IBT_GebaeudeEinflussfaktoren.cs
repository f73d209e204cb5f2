/*
 * Declares the factors for a building risk: a nullable risk key, whole-number areas, usage and
 * ownership keys, value figures, and lists of safeguards, prior losses and question sets. The list
 * element types come from three namespaces, and two of them are named by their qualified path.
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
	public interface IBT_GebaeudeEinflussfaktoren
	{
		Nullable<BT_ST_RisikokennzifferWohngebaeude> Hausart { get; set; }
		/// <summary>
		/// The areas are Int32, so only whole units fit, and the above-ground and cellar figures
		/// are not checked against Wohnflaeche or Nutzflaeche here.
		/// </summary>
		Nullable<Int32> Wohnflaeche { get; set; }
		Nullable<Int32> Nutzflaeche { get; set; }
		Nullable<Int32> WohnflaecheOberirdisch { get; set; }
		Nullable<Int32> GewerbeflaecheOberirdisch { get; set; }
		Nullable<Int32> WohnflaecheKeller { get; set; }
		Nullable<Int32> GewerbeflaecheKeller { get; set; }
		Nullable<BT_ST_Gebaeudeeigentum> Gebaeudeeigentum { get; set; }
		Nullable<BT_ST_Nutzung> Nutzung { get; set; }
		BT_List<BT_EnumBetriebsartBasis> Betriebsart { get; set; }
		/// <summary>
		/// This share is stored apart from the area figures, and nothing computes it from them.
		/// </summary>
		Nullable<Decimal> AnteilGewerblicheNutzung { get; set; }
		Nullable<BT_ST_Gebaeudewertermittlung> Gebaeudewertermittlung { get; set; }
		Nullable<Decimal> GebaeudewertAktuell { get; set; }
		/// <summary>
		/// This is the currency key for GebaeudewertAktuell.
		/// </summary>
		Nullable<BT_ST_Waehrungsschluessel> GebaeudewertWaehrung { get; set; }
		BT_List<BT_Sicherung> Sicherung { get; set; }
		BT_List<Bipro.Komposit.BT_Vorschaden> Vorschaden { get; set; }
		BT_List<Bipro.Allgemein.BT_Fragenkomplex> Fragenkomplex { get; set; }
	}
}
