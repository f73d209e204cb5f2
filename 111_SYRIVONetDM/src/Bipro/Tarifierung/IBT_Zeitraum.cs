/*
 * A time span whose start and end dates are both optional, so either bound may be open.
 */
namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_Zeitraum
	{
		System.Nullable<System.DateTime> Von_DateTime
		{
			get;
			set;
		}

		System.Nullable<System.DateTime> Bis_DateTime
		{
			get;
			set;
		}
	}
}
