/*
 * Maps the bicycle theft compensation limit to one of ten element ids directly above 9005000. The
 * constructor checks that the limit exists and stores it. BestimmeElementId then works only on the
 * stored value and needs no further product access.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Hausrat.TarifVersion201707
{
	class EntschädigungsgrenzeElementIdFabrik : IElementIdFabrik
	{
		private decimal entschädigungsgrenze;

		public EntschädigungsgrenzeElementIdFabrik( BiPROZugriffProduktHausrat produktZugriff )
		{
			if ( produktZugriff == null)
			{
				throw new System.ArgumentNullException( "produktZugriff" );
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO( produktZugriff.GetEntschädigungsgrenzeFahrraddiebstahl(), HausratSpezifischeMeldungsTexte.FahrraddiebstahlEntschädigungsgrenze );
			entschädigungsgrenze = produktZugriff.GetEntschädigungsgrenzeFahrraddiebstahl().Value;
		}

		public int BestimmeElementId()
		{
			// Bands include their upper bound and are checked from the lowest up. For example, 500
			// gives 9005001, 500.01 gives 9005002 and 10000 gives 9005009; zero or negative limits
			// land in the first band.
			int basis = 9005000;
			if ( entschädigungsgrenze <= 500 )
			{
				return basis + 1;
			}

			if ( entschädigungsgrenze <= 1000 )
			{
				return basis + 2;
			}

			if ( entschädigungsgrenze <= 1500 )
			{
				return basis + 3;
			}

			if ( entschädigungsgrenze <= 2000 )
			{
				return basis + 4;
			}

			if ( entschädigungsgrenze <= 2500 )
			{
				return basis + 5;
			}

			if ( entschädigungsgrenze <= 3000 )
			{
				return basis + 6;
			}

			if ( entschädigungsgrenze <= 5000 )
			{
				return basis + 7;
			}

			if ( entschädigungsgrenze <= 7500 )
			{
				return basis + 8;
			}

			if ( entschädigungsgrenze <= 10000 )
			{
				return basis + 9;
			}

			// Any limit above 10000 falls through to the last id, 9005010.
			return basis + 10;

		}
	}
}
