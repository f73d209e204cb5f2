/*
 * Maps the deductible to an element id from 1100001 to 1100005. The constructor requires the
 * deductible to exist and casts it to int, which drops any fractional part before matching, so
 * 250.9 matches 250.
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
	class SelbstbehaltElementIdFabrik : IElementIdFabrik
	{
		private int selbstbehalt;
		private static readonly ReadOnlyCollection<int> zulässigeSelbstbehalte = new ReadOnlyCollection<int>( new List<int>() { 150 , 250 , 500 , 750 , 20 } );

		public SelbstbehaltElementIdFabrik( BiPROZugriffProduktHausrat produktZugriff )
		{
			if ( produktZugriff == null )
			{
				throw new System.ArgumentNullException( "produktZugriff" );
			}
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO( produktZugriff.GetSelbstbeteiligungWert() , SachSpezifischeMeldungsTexte.SelbstbehaltWert );
			selbstbehalt = (int)produktZugriff.GetSelbstbeteiligungWert().Value;
		}

		public int BestimmeElementId()
		{
			// The ids follow the order of the allowed list, not the size of the amount: 20 is the
			// smallest deductible but gets 1100005.
			int basis = 1100000;
			if (selbstbehalt == 150)
			{
				return basis + 1;
			}

			if (selbstbehalt == 250)
			{
				return basis + 2;
			}

			if (selbstbehalt == 500)
			{
				return basis + 3;
			}

			if (selbstbehalt == 750)
			{
				return basis + 4;
			}

			if (selbstbehalt == 20)
			{
				return basis + 5;
			}
			// Any other amount goes to the list check, and that check's return value becomes the
			// id.
			return AllgemeinesPrüfungsModul.PrüfeObElementInListe( selbstbehalt , zulässigeSelbstbehalte , SachSpezifischeMeldungsTexte.ZulässigeWerteSelbstbehalt );
		}
	}
}
