/*
 * Declares two nullable flags and a nullable decimal. A null flag means no answer, which is
 * distinct from false, and nothing here ties Pflichtig to GesetzlichVersichert.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Partner
{
	public interface IBT_GesetzlicheKrankenversicherung
	{
		Nullable<Boolean> GesetzlichVersichert { get; set; }
		Nullable<Boolean> Pflichtig { get; set; }
		Nullable<Decimal> Beitragssatz { get; set; }
	}
}
