/*
 * Declares three identifying strings for a boat. All three are free text, and this contract
 * imposes no format.
 */
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Sachen
{
	public interface IBT_Sportboot
	{
		string Bootsname { get; set; }
		string Registriernummer { get; set; }
		string Motornummer { get; set; }
	}
}
