/*
 * Builds the element id for the natural hazard base contribution from the flood zone and the
 * earthquake zone. The constructor only checks that both zones exist and stores them. Their
 * ranges, flood 1 to 4 and earthquake 1 to 3, are checked each time BestimmeElementId runs.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Hausrat.TarifVersion201707
{
	class GrundbeitragElementarElementIdFabrik : IElementIdFabrik
	{
		private int zürszone;
		private int erdbebenzone;

		private static readonly ReadOnlyCollection<int> zulässigeZürszonen = new ReadOnlyCollection<int>( new List<int>() { 1 , 2 , 3 , 4 } );
		private static readonly ReadOnlyCollection<int> zulässigeErdbebenzonen = new ReadOnlyCollection<int>( new List<int>() { 1 , 2 , 3 } );

		public GrundbeitragElementarElementIdFabrik( BiPROZugriffProduktHausrat produktZugriff )
		{
			if ( produktZugriff == null )
			{
				throw new System.ArgumentNullException( "produktZugriff" );
			}

			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO( produktZugriff.GetErdbebenzone(), SachSpezifischeMeldungsTexte.Erdbebenzone );
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO( produktZugriff.GetÜberschwemmungszone(), SachSpezifischeMeldungsTexte.ZürsÜberschwemmungszone );

			erdbebenzone = produktZugriff.GetErdbebenzone().Value;
			zürszone = produktZugriff.GetÜberschwemmungszone().Value;
		}

		public int BestimmeElementId()
		{
			AllgemeinesPrüfungsModul.PrüfeObElementInListe( erdbebenzone , zulässigeErdbebenzonen , SachSpezifischeMeldungsTexte.ZulässigeWerteErdbebenzone);
			AllgemeinesPrüfungsModul.PrüfeObElementInListe( zürszone , zulässigeZürszonen , SachSpezifischeMeldungsTexte.ZulässigeWerteZürsÜberschwemmungszone);
			// The flood zone fills the tens place and the earthquake zone the units place. For
			// example, flood zone 2 and earthquake zone 3 give 1006000 + 20 + 3 = 1006023. The
			// range checks above keep both zones single-digit.
			return 1006000 + (10 * zürszone) + erdbebenzone;
		}
	}
}
