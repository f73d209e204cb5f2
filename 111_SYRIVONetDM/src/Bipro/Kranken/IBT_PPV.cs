/*
 * Data for PPV: a contribution cap, a start date, income-threshold flags for spouse, child and
 * disabled person, and the related insurers and periods.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
	public interface IBT_PPV
	{
		Nullable< BT_ST_PPVHoechstbeitrag > Beitragsbegrenzung { get; set; }
		Nullable< DateTime > Beginn_DateTime { get; set; }
		Nullable< Boolean > EinkommenEinesEhegattenKleinerGrenze { get; set; }
		Nullable< DateTime > EhegatteVersichertSeit_DateTime { get; set; }
		Nullable< Boolean > EinkommenKindKleinerGrenze { get; set; }
		Nullable< Boolean > EinkommenBehinderterKleinerGrenze { get; set; }
		/// <summary>
		/// The spouse and guardian insurers share one type, BT_Versicherungsunternehmen, as do the
		/// insurer fields elsewhere in this model.
		/// </summary>
		BT_Versicherungsunternehmen VUEhegatte { get; set; }
		BT_Zeitraum ZeitraumWehrZivildienst { get; set; }
		BT_Versicherungsunternehmen VUErziehungsberechtigter { get; set; }
	}

}
