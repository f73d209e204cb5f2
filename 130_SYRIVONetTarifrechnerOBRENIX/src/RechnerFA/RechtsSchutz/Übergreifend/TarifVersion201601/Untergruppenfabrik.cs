/*
 * Maps the deductible amount of a legal protection product to a subgroup number of 0, 1 or 2. Only
 * amounts contained in the allowed list that each product calculator supplies are accepted. Both
 * arguments are required. The deductible is checked for existence once in the constructor but is
 * read again from the product data on every call.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz.Übergreifend.TarifVersion201601
{
    class Untergruppenfabrik : IUntergruppeFabrik
    {
        private BiPROZugriffProduktRechtsSchutz produktdaten;
        private ReadOnlyCollection<int> zulässigeSelbstbehalte;

        public Untergruppenfabrik(BiPROZugriffProduktRechtsSchutz produktdaten, ReadOnlyCollection<int> zulässigeSelbstbehalte)
        {
            if (produktdaten == null)
            { throw new ArgumentNullException("produktdaten"); }
            if (zulässigeSelbstbehalte == null)
            { throw new ArgumentNullException("zulässigeSelbstbehalte"); }
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetWertSelbstbeteiligung(), RechtsSchutzSpezifischeMeldungsTexte.Selbstbehalt);
            this.produktdaten = produktdaten;
            this.zulässigeSelbstbehalte = zulässigeSelbstbehalte;
        }
        public int BestimmeUntergruppe()
        { 
            // Because && binds tighter than ||, a null deductible returns 0 even when 0 is not in
            // the allowed list. A deductible of exactly 0 returns 0 only when 0 is in the list.
            if(produktdaten.GetWertSelbstbeteiligung() == null || produktdaten.GetWertSelbstbeteiligung() == 0.0m && zulässigeSelbstbehalte.Contains(0))
            {
                return 0;
            }
            else if (produktdaten.GetWertSelbstbeteiligung() == 150.0m && zulässigeSelbstbehalte.Contains(150))
            {
                return 1;
            }
            else if (produktdaten.GetWertSelbstbeteiligung() == 250.0m && zulässigeSelbstbehalte.Contains(250))
            {
                return 2;
            }
            
            
            // Any other amount ends here with an error that names the amount and the allowed list,
            // for example 250 for a product that allows only 0 and 150.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.FAKeineUntergruppeSBFürProdukt, produktdaten.GetWertSelbstbeteiligung(),zulässigeSelbstbehalte);
        }
    }
}
