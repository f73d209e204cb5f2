/*
 * Contract search criteria: policy, process and partner numbers for both the VU and VM sides, an
 * optional line of business and the insurer.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.KontextVertrag
{
	public interface IBT_Vertragssuche
	{
		String Versicherungsscheinnummer { get; set; }
		String VorgangsnummerVU { get; set; }
		String VorgangsnummerVM { get; set; }
		Nullable< BT_ST_Sparte > Sparte { get; set; }
		String PartnernummerVU { get; set; }
		String PartnernummerVM { get; set; }
		BT_Versicherungsunternehmen Versicherungsunternehmen { get; set; }
		/// <summary>
		/// Line-specific criteria live in their own object rather than directly on this interface.
		/// </summary>
		BT_VertragssucheSpartenspezifisch VertragssucheSpartenspezifisch { get; set; }
	}

}
