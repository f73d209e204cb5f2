/*
 * Describes a prior or parallel insurance: its kind, line of business, end date and reason, and a
 * rejection reason as free text. It also holds the policyholder and insurer, a list of contract
 * numbers and its own list of sales products. IBT_TAA holds a list of BT_VorNebenVersicherung, so
 * sales products can be described both at the TAA level and inside each of these entries.
 */
namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_VorNebenVersicherung
	{
		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Fremdversicherungsart> ArtID
		{
			get;
			set;
		}

		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Abgangsgrund> Abgangsgrund
		{
			get;
			set;
		}

		System.Nullable<System.DateTime> Abgangsdatum_DateTime
		{
			get;
			set;
		}

		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sparte> Sparte
		{
			get;
			set;
		}

		System.String Ablehnungsgrund
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Tarifierung.BT_Versicherungsnehmer Versicherungsnehmer
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen Versicherungsunternehmen
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Vertragsnummer> Vertragsnummer
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Verkaufsprodukt> Verkaufsprodukt
		{
			get;
			set;
		}
	}
}
