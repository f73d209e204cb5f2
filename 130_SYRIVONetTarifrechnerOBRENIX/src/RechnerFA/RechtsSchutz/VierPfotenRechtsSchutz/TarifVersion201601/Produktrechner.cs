/*
 * Calculator for this legal protection product, with allowed deductibles of 0 and 150. It computes
 * only the basic premium and has no optional modules. The constructor sets the accessor and the
 * allowed list for the shared base class.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz.Übergreifend.TarifVersion201601;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz.VierPfotenRechtsSchutz.TarifVersion201601
{
    class Produktrechner : AllgemeinerRechtsSchutzFARechner
    {
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            
            rechtsSchutzZugriff = new BiPROZugriffProduktRechtsSchutz(produktDaten);
            zulässigeSelbstbehalte = new ReadOnlyCollection<int>(new List<int>() { 0, 150 });
        }
        protected override void BerechneRechtsSchutzFAProdukt()
        {
            BerechneGrundbeitragRechtsSchutzFA();
        }
    }              
}
