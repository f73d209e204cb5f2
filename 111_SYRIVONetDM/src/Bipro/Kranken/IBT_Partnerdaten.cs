/*
 * Health partner data: how the person is counted, aid-body details with separate outpatient,
 * inpatient and dental rates, the end of service, consent flags, and nested PPV and transfer
 * values.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
	public interface IBT_Partnerdaten
	{
		Nullable< BT_ST_ArtVPBeruecksichtigung > BeruecksichtigtAls { get; set; }
		Nullable< BT_ST_Beihilfetraeger > Beihilfetraeger { get; set; }
		String Versichertennummer { get; set; }
		/// <summary>
		/// These are three separate nullable decimals, one per care area, and any of them may be
		/// unset.
		/// </summary>
		Nullable< Decimal > BeihilfesatzAmbulant { get; set; }
		Nullable< Decimal > BeihilfesatzStationaer { get; set; }
		Nullable< Decimal > BeihilfesatzZahn { get; set; }
		Nullable< Int32 > AnzahlBeruecksichtigungsfaehigerKinder { get; set; }
		Nullable< DateTime > EndeAktiverDienst_DateTime { get; set; }
		Nullable< Boolean > ErgaenzungWahlleistungen { get; set; }
		Nullable< Boolean > WiderspruchAbfrageFinanzbehoerden { get; set; }
		BT_PPV PPV { get; set; }
		BT_Uebertragungswerte Uebertragungswerte { get; set; }
	}

}
