/*
 * Turns the product's tariff zone into the element id for the zone factor. The zone must be
 * present and is checked against the allowed values 1 to 6 in the constructor, before any id is
 * requested.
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
	class FaktorTarifzoneElementIdFabrik : IElementIdFabrik
	{
		private int tarifzone;
		private static readonly ReadOnlyCollection<int> zulässigeWerte = new ReadOnlyCollection<int>( new List<int>() { 1 , 2 , 3 , 4 , 5 , 6 } );
		public FaktorTarifzoneElementIdFabrik( BiPROZugriffProduktHausrat produktZugriff )
		{
			if ( produktZugriff == null)
			{
				throw new System.ArgumentNullException( "produktZugriff" );
			}
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO( produktZugriff.GetTarifzone() , SachSpezifischeMeldungsTexte.Tarifzone);
			tarifzone = produktZugriff.GetTarifzone().Value;
			AllgemeinesPrüfungsModul.PrüfeObElementInListe( tarifzone , zulässigeWerte , SachSpezifischeMeldungsTexte.ZulässigeWerteTarifzone);
		}

		public int BestimmeElementId()
		{
			// The id is the zone added to the base, so zone 3 gives 9000003.
			return 9000000 + tarifzone;
		}
	}
}
