/*
 * Declares only a BT_Beitragszahler member; IBT_Antrag declares a member with the same name and
 * type.
 */
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_Angebot
	{
		BT_Beitragszahler Beitragszahler { get; set; }
	}
}
