/*
 * Care protection with two BT_Dauer periods, Karrenzzeit and Aufschubzeit.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_PflegeAbsicherung
	{
		BT_Dauer Karrenzzeit { get; set; }
		BT_Dauer Aufschubzeit { get; set; }
	}

}
