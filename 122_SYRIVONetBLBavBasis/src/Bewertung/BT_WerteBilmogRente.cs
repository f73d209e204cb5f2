/*
 * Holds the before and after figures for one salary conversion and the resulting relief as
 * nullable decimals; only code in the same assembly can set them.
 */
namespace SYRIVO.Net.BL.BavBasis.Bewertung
{
	public class BT_WerteBilmogRente
	{
		public BT_WerteBilmogRente()
		{
		}

		public decimal? Umwandlung { get; internal set; }

		public decimal? EinkommenVorUmwandlung { get; internal set; }

		public decimal? EinkommenNachUmwandlung { get; internal set; }

		public decimal? SteuerVorUmwandlung { get; internal set; }

		public decimal? SteuerNachUmwandlung { get; internal set; }

		public decimal? Entlastung { get; internal set; }

		public decimal? EntlastungProzent { get; internal set; }
	}
}
