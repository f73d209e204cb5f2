/*
 * Owner-occupied home details for motor business: its kind, a flag named VersichertBeiEigenemVU,
 * and the insurer of the building.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_SelbstgenutztesWohneigentum
	{
		Nullable< BT_ST_Wohneigentum > ArtID { get; set; }
		Nullable< Boolean > VersichertBeiEigenemVU { get; set; }
		BT_Versicherungsunternehmen WohngebaeudeVU { get; set; }
	}

}
