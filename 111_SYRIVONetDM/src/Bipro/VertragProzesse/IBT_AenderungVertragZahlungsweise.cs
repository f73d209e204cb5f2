/*
 * Changes the payment frequency, which is Nullable and so may be left unset.
 */
namespace SYRIVO.Net.DM.Bipro.VertragProzesse
{
	public interface IBT_AenderungVertragZahlungsweise
	{
		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise> Zahlungsweise
		{
			get;
			set;
		}
	}
}
