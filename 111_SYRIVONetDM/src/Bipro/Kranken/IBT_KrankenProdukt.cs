/*
 * Health product listing its insured persons as a BT_List.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
	public interface IBT_KrankenProdukt
	{
		BT_List<BT_VersichertePerson> VersichertePerson { get; set; }
	}

}
