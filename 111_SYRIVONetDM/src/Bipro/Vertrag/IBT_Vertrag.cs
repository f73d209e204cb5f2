/*
 * Describes a whole insurance contract: status values, dates, payment and collection settings, and
 * the parties and objects attached. Scalar members are all Nullable or strings, so each can be
 * left unset. Related data hangs off single references (policyholder, contribution payer, contract
 * number) or BT_List collections (sales products, intermediaries, partners, objects, activities).
 */
namespace SYRIVO.Net.DM.Bipro.Vertrag
{
	public interface IBT_Vertrag
	{
		/// <summary>
		/// Abgangsdatum_DateTime and Abgangsgrund together record when and why the contract ended,
		/// and both stay optional.
		/// </summary>
		System.Nullable<System.DateTime> Abgangsdatum_DateTime
		{
			get;
			set;
		}

		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Abgangsgrund> Abgangsgrund
		{
			get;
			set;
		}

		System.String AktenzeichenVM
		{
			get;
			set;
		}

		System.String AktenzeichenVN
		{
			get;
			set;
		}

		System.Nullable<System.DateTime> Antragsdatum_DateTime
		{
			get;
			set;
		}

		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Antragsstatus> Antragsstatus
		{
			get;
			set;
		}

		/// <summary>
		/// GueltigAbDatum_DateTime and GueltigBisDatum_DateTime bound a validity window, and this
		/// interface enforces no order between them.
		/// </summary>
		System.Nullable<System.DateTime> GueltigAbDatum_DateTime
		{
			get;
			set;
		}

		System.Nullable<System.DateTime> GueltigBisDatum_DateTime
		{
			get;
			set;
		}

		System.Nullable<System.DateTime> Hauptfaelligkeit_DateTime
		{
			get;
			set;
		}

		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Inkassoart> Inkassoart
		{
			get;
			set;
		}

		System.Nullable<System.Boolean> Kuendigungsklausel
		{
			get;
			set;
		}

		System.Nullable<System.DateTime> Vertragsbeginn_DateTime
		{
			get;
			set;
		}

		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Vertragsstatus> Vertragsstatus
		{
			get;
			set;
		}

		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsart> Zahlungsart
		{
			get;
			set;
		}

		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise> Zahlungsweise
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Verkaufsprodukt> Verkaufsprodukt
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler> Vermittler
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner> Partner
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstand> Gegenstand
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitragszahler Beitragszahler
		{
			get;
			set;
		}

		/// <summary>
		/// Holds one contract number, whereas IBT_VorNebenVersicherung keeps a list of them.
		/// </summary>
		SYRIVO.Net.DM.Bipro.Allgemein.BT_Vertragsnummer Vertragsnummer
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Tarifierung.BT_Versicherungsnehmer Versicherungsnehmer
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Aktivitaet> Aktivitaet
		{
			get;
			set;
		}
	}
}
