/*
 * Declares one renovation entry as a nullable kind key, a decimal share and an Int32 year;
 * IBT_Gebaeude keeps these entries in a list.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Sachen
{
	public interface IBT_Sanierung
	{
		Nullable<BT_ST_Sanierungsart> ArtID { get; set; }
		Nullable<Decimal> Anteil { get; set; }
		Nullable<Int32> Jahr { get; set; }
	}
}
