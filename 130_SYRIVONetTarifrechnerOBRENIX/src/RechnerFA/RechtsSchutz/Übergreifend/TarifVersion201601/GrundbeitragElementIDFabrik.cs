/*
 * Picks the premium-table element id for the base premium from the product flags and whether the
 * Arbeit add-on is chosen.
 */
using System;

using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz;


namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz.Übergreifend.TarifVersion201601
{
	class GrundbeitragElementIDFabrik : IElementIdFabrik
	{
		private BiPROZugriffProduktRechtsSchutz produktdaten;

		public GrundbeitragElementIDFabrik(BiPROZugriffProduktRechtsSchutz produktdaten)
		{
			if (produktdaten == null)
			{
				throw new ArgumentNullException("produktdaten");
			}
			this.produktdaten = produktdaten;
		}

		/// <summary>
		/// The first matching branch wins, so the order matters. For example,
		/// PrivatBerufsRechtsschutz with Arbeit gives 1003000 and without it 1001000.
		/// PrivatBerufsVerkehr without Arbeit is checked before PrivatAb50, but with Arbeit only
		/// after it.
		/// </summary>
		public int BestimmeElementId()
		{
			if (produktdaten.GetIstPrivatBerufsRechtsschutzFAVorhanden() && !produktdaten.GetZusatzleistungArbeitWirdGewählt())
			{
				return 1001000;
			}
			else if (produktdaten.GetIstPrivatBerufsRechtsschutzFAVorhanden() && produktdaten.GetZusatzleistungArbeitWirdGewählt())
			{
				return 1003000;
			}
			else if (produktdaten.GetIstPrivatBerufsVerkehrsRechtsschutzFAVorhanden() && !produktdaten.GetZusatzleistungArbeitWirdGewählt())
			{
				return 1004000;
			}
			else if (produktdaten.GetIstPrivatRechtsschutzAb50FAVorhanden())
			{
				return 1005000;
			}
			else if (produktdaten.GetIstPrivatBerufsVerkehrsRechtsschutzFAVorhanden() && produktdaten.GetZusatzleistungArbeitWirdGewählt())
			{
				return 1008000;
			}
			else if (produktdaten.GetIstFamilieVerkehrsRechtsschutzFAVorhanden())
			{
				return 1014000;
			}
			else if (produktdaten.GetIstVierPfotenRechtsSchutzFAVorhanden())
			{
				return 1018000;
			}
			else if (produktdaten.GetIstInternetRechtsSchutzFAVorhanden())
			{
				return 1019000;
			}
			else
			{
				// Thrown only when none of the six product flags is set, because both variants of
				// PrivatBeruf and PrivatBerufsVerkehr are covered above.
				throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.FAKeineElementIdFürPBbzwPBVgefunden);
			}
		}
	}
}
