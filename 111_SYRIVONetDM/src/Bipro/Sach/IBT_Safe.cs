/*
 * Pairs a BT_EnumSafeartBasis kind with a free-text name for one safe entry.
 */
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Sach
{
	public interface IBT_Safe
	{
		BT_EnumSafeartBasis Safeart { get; set; }
		string Safebezeichnung { get; set; }
	}
}
