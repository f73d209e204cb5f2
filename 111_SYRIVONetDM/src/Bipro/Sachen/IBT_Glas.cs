/*
 * Declares a glass risk: a nullable kind key, a Wert with its Werteinheit, and its own
 * BT_Objektanschrift, which is the same type that IBT_Gebaeude uses.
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
	public interface IBT_Glas
	{
		Nullable<BT_ST_Glasrisiko> ArtID { get; set; }
		Nullable<Decimal> Wert { get; set; }
		Nullable<BT_ST_Werteinheit> Werteinheit { get; set; }
		BT_Objektanschrift Objektanschrift { get; set; }
	}
}
