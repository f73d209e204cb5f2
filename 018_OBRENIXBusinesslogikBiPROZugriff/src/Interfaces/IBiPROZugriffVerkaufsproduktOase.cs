/*
 * Gives read-only figures for a motor sales product. It returns a BT_List of contributions, a main
 * and a Kasko product access, and regional and type classes for KH, KT and KV. SF classes and
 * contribution rates exist for KH and KV only, and any of these values may be null.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces
{
    public interface IBiPROZugriffVerkaufsproduktOase
    {
        BT_List<BT_Beitrag> GetBeitraege();

        IBiPROZugriffKfzVersicherungOase GetProdukt();

        IBiPROZugriffKfzVersicherungOase GetKaskoProdukt();

	    string RegionalklasseKH { get; }

	    string RegionalklasseKT { get; }

	    string RegionalklasseKV { get; }

	    int? TypklasseKH { get; }

	    int? TypklasseKT { get; }

	    int? TypklasseKV { get; }

	    string SFKlasseKH { get; }

	    string SFKlasseKV { get; }

	    decimal? BeitragssatzKH { get; }

		decimal? BeitragssatzKV { get; }

	}
}
