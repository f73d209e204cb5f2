/*
 * Chooses the premium set for an accident product. The rules are tried in a fixed order. A family
 * product goes to its own year-dependent branch. A product with a child disability cover (0309)
 * gets the child set whatever its package. Every other product is matched by its package, which
 * must then be present, and a package with no match throws, naming the line of business and the
 * package.
 */
using System;

//Hinweis: Einige Enums werden in einem weiteren Namespace verwendet, weil dieser für den Tarif 7100-0061 gültig ist und 
//auch für versionsübergreifende Produkte verwendet werden kann.

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303
{
	internal class BeitragssetFabrik : IBeitragssetFabrik
	{
		#region Instanzvariablen

		private BiPROZugriffProduktUnfall produktDaten;

		#endregion

		#region Konstruktoren

		public BeitragssetFabrik(BiPROZugriffProdukt produktZugriff)
		{
			if ( produktZugriff == null )
			{
				throw new ArgumentNullException("produktZugriff");
			}

			// The generic product access is wrapped so the accident-specific queries below are
			// available.
			produktDaten = new BiPROZugriffProduktUnfall(produktZugriff);
		}

		#endregion

		#region Implementierung der Schnittstelle IBeitragssetFabrik

		public byte BestimmeBeitragsSet()
		{
			if ( produktDaten.IstFAProdukt() )
			{
				return BestimmeBeitragsSetFürFA();
			}
			// This rule is checked before the package, so when this cover exists the package is
			// neither required nor consulted.
			if ( produktDaten.IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.UnfallKinderInvaliditaet_0309) )
			{
				return (Byte) UnfallspezifischeBeitragssets.KinderInvalidität;
			}
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDaten.GetPaket(), AllgemeineMeldungstexte.Paket);

			BT_EnumPaketBasis paket = produktDaten.GetPaket();
			if ( paket == BT_EnumPaketErweitert.Komfort )
			{
				return (Byte) UnfallspezifischeBeitragssets.Komfort;
			}
			if ( paket == BT_EnumPaketErweitert.Kompakt )
			{
				return (Byte) UnfallspezifischeBeitragssets.Komfort;
			}
			if ( paket == BT_EnumPaketErweitert.Mobil )
			{
				return (Byte) UnfallspezifischeBeitragssets.Mobil;
			}
			if ( paket == BT_EnumPaketErweitert.HandwerkerSchutz )
			{
				return (Byte) UnfallspezifischeBeitragssets.HandwerkerSchutz;
			}
			if ( paket == BT_EnumPaketErweitert.Torrania )
			{
				return (Byte) UnfallspezifischeBeitragssets.Torrania;
			}
			if ( paket == BT_EnumPaketErweitert.BieneMajaKompakt )
			{
				return (Byte) UnfallspezifischeBeitragssets.BieneMajaKompakt;
			}
			if ( paket == BT_EnumPaketErweitert.StationaereZusatzversicherungBeiUnfall )
			{
				return (Byte) UnfallspezifischeBeitragssets.StationäreZusatzversicherung;
			}
			if ( paket == BT_EnumPaketErweitert.SportbootUnfallSchutz )
			{
				return (Byte) UnfallspezifischeBeitragssets.SportbootUnfallschutz;
			}
			if ( paket == BT_EnumPaketErweitert.ReitsportUnfallSchutz )
			{
				return (Byte) UnfallspezifischeBeitragssets.ReitsportUnfallschutz;
			}

			// Any package not listed above ends here. The message carries the line of business and
			// the package's Wert.
			throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinBeitragssetFürSparteUndPaketGefunden, produktDaten.GetSparte().Value, paket.Wert);
		}

		#endregion

		#region Private Methoden

		/// <summary>
		/// Tariff years after 2015 get the 2016 set before any cover is tested. For 2015 and
		/// earlier, exactly one of 0301 and 0310 must be present. For example, year 2015 with 0310
		/// gives the 2015 pension set, while 0301 alone, or 0310 in an earlier year, gives the 2016
		/// set.
		/// </summary>
		private byte BestimmeBeitragsSetFürFA()
		{
			if ( produktDaten.GetTarifjahr() > (int) UnfallspezifischeTarifjahre.Jahr2015 )
			{
				return (Byte) UnfallspezifischeBeitragssets.FamilienSchutz2016;
			}

			if ( produktDaten.IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.UnfallInvaliditaet_0301) == produktDaten.IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.UnfallRente_0310) )
			{
				//Wenn beide Deckungen, UnfallInvaliditaet(0301) und UnfallRente(0310), oder keine von beiden existieren, können wir 
				//nicht den korrekten Beitragsatz zuordnen.
				throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
					AllgemeineMeldungstexte.KeinBeitragssetFürSparteUndPaketGefunden, produktDaten.GetSparte().Value,
					AllgemeineMeldungstexte.FamilienSchutz);
			}

			if ( produktDaten.IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.UnfallRente_0310) && produktDaten.GetTarifjahr() == (int) UnfallspezifischeTarifjahre.Jahr2015 )
			{
				return (Byte) UnfallspezifischeBeitragssets.FamilienSchutz2015RenteStatt2011Invalidität;
			}
			return (Byte) UnfallspezifischeBeitragssets.FamilienSchutz2016;		
		}

		#endregion
	}
}
