/*
 * Declares the get/set shape of one product component in tariff calculation. Beginn, Ablauf,
 * Bezeichnung and Kurzbeschreibung are plain strings, so these dates are not typed as DateTime the
 * way the _DateTime properties elsewhere are. Only GewuenschteZahlungsweise is Nullable. Single
 * references give the insurer, duration, variant and tariff generation, and BT_List collections
 * hold conditions, contributions, beneficiary rights and terms.
 */
namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_Produktbaustein
	{
		System.String Beginn
		{
			get;
			set;
		}

		System.String Ablauf
		{
			get;
			set;
		}

		System.String Bezeichnung
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVarianteBasis Variante
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumTarifgenerationBasis Tarifgeneration
		{
			get;
			set;
		}

		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise> GewuenschteZahlungsweise
		{
			get;
			set;
		}

		System.String Kurzbeschreibung
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBedingungenBasis> Bedingungen
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen Versicherungsunternehmen
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<BT_Beitrag> Beitrag
		{
			get;
			set;
		}

		BT_Dauer Dauer
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<BT_Bezugsrecht> Bezugsrecht
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<BT_Kondition> Kondition
		{
			get;
			set;
		}
	}
}
