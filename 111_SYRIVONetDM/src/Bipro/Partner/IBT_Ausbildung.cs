/*
 * Education record: its kind, the field, graduation and company-entry dates, and the highest
 * degree.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Partner
{
	public interface IBT_Ausbildung
	{
		BT_EnumAusbildungsartBasis ArtID { get; set; }
		String Fachrichtung { get; set; }
		Nullable< DateTime > Abschlussdatum_DateTime { get; set; }
		Nullable< DateTime > Firmeneintritt_DateTime { get; set; }
		/// <summary>
		/// HoechsterAbschluss uses a different enum type from ArtID.
		/// </summary>
		BT_EnumBildungsabschlussBasis HoechsterAbschluss { get; set; }
	}

}
