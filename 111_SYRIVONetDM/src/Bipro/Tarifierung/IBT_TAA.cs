/*
 * Describes a TAA record with an optional payment method and a single policyholder. Collections
 * hold activities, insured objects, partners, prior or parallel insurances and sales products,
 * each as a BT_List. Sales products therefore appear here and again inside each prior or parallel
 * insurance entry.
 */
namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_TAA
	{
		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsart> Zahlungsart
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Aktivitaet> Aktivitaet
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Tarifierung.BT_Versicherungsnehmer Versicherungsnehmer
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstand> Gegenstand
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner> Partner
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_VorNebenVersicherung> VorNebenVersicherung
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
