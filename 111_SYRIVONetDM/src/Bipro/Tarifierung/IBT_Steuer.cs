/*
 * Describes one tax entry with a kind, rate, amount, country and currency. Every member is
 * Nullable, so any of them may be left unset, and Satz and Betrag are decimals that keep exact
 * base-10 values.
 */
namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_Steuer
	{
		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Steuerart> ArtID
		{
			get;
			set;
		}

		System.Nullable<System.Decimal> Satz
		{
			get;
			set;
		}

		System.Nullable<System.Decimal> Betrag
		{
			get;
			set;
		}

		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Laenderkennzeichen> Land
		{
			get;
			set;
		}

		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Waehrungsschluessel> Waehrung
		{
			get;
			set;
		}
	}
}
