/*
 * Describes a termination with an optional reason and an optional date of receipt by the
 * intermediary. It also holds a vehicle registration plate and a list of sales products.
 */
namespace SYRIVO.Net.DM.Bipro.VertragProzesse
{
	public interface IBT_AenderungVertragKuendigung
	{
		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Abgangsgrund> Abgangsgrund
		{
			get;
			set;
		}

		System.Nullable<System.DateTime> EingangsdatumBeiVermittler_DateTime
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Kennzeichen Kennzeichen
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
