/*
 * Describes one insured sum or benefit. It has its kind (ArtID), an optional decimal Wert with an
 * optional unit, currency and payout frequency, and a benefit key. It also has a list of
 * guaranteed increases as BT_Dynamik entries and a duration. Only Wert, Werteinheit, Waehrung and
 * Auszahlungsweise are Nullable, so an entry can name its kind without giving any amount.
 */
namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_VersicherungssummeOderLeistung
	{
		SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis ArtID
		{
			get;
			set;
		}

		System.Nullable<System.Decimal> Wert
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungSchluesselBasis Wertschluessel
		{
			get;
			set;
		}

		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Werteinheit> Werteinheit
		{
			get;
			set;
		}

		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Waehrungsschluessel> Waehrung
		{
			get;
			set;
		}

		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise> Auszahlungsweise
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dynamik> GarantierteErhoehung
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer Dauer
		{
			get;
			set;
		}
	}
}
