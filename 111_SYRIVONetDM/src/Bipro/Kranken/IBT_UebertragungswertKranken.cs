/*
 * Health transfer value: a date and an amount, then a breakdown into three components each for
 * Neubestand and Altbestand, plus history and SB-level data.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
	public interface IBT_UebertragungswertKranken
	{
		Nullable< DateTime > Datum_DateTime { get; set; }
		Nullable< Decimal > Hoehe { get; set; }
		/// <summary>
		/// The three Neubestand fields mirror the three Altbestand fields below, and all six are
		/// independent nullable decimals.
		/// </summary>
		Nullable< Decimal > SubstitutiveKVAusNeubestand { get; set; }
		Nullable< Decimal > MittelAusGZNeubestand { get; set; }
		Nullable< Decimal > BeitragsstabilisierendEingesetztNeubestand { get; set; }
		Nullable< Decimal > SubstitutiveKVAusAltbestand { get; set; }
		Nullable< Decimal > MittelAusGZAltbestand { get; set; }
		Nullable< Decimal > BeitragsstabilisierendEingesetztAltbestand { get; set; }
		Nullable< BT_ST_HistorischerVerlauf > HistorischerVerlauf { get; set; }
		Nullable< DateTime > BeginndatumSBStufe_DateTime { get; set; }
		Nullable< Decimal > HoeheSBStufe { get; set; }
	}

}
