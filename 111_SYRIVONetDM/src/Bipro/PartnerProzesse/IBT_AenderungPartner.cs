/*
 * Pairs a nullable change-type key with a full BT_Partner object. The object is named through
 * Bipro.Partner because no using directive imports that namespace.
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
	public interface IBT_AenderungPartner
	{
		Nullable<BT_ST_GeVoArt> ArtID { get; set; }
		Bipro.Partner.BT_Partner Partner { get; set; }
	}
}
