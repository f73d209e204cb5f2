/*
 * Declares a change application: a nullable effective date, a nullable signing method, an insurer
 * object and a list of BT_AenderungPartner entries. The list lets one application carry several
 * partner changes.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.PartnerProzesse
{
	public interface IBT_AenderungsantragPartner
	{
		Nullable<DateTime> GueltigAb_DateTime { get; set; }
		Nullable<BT_ST_Unterschriftsverfahren> Unterschriftsverfahren { get; set; }
		Bipro.Allgemein.BT_Versicherungsunternehmen Versicherungsunternehmen { get; set; }
		BT_List<BT_AenderungPartner> AenderungPartner { get; set; }
	}
}
