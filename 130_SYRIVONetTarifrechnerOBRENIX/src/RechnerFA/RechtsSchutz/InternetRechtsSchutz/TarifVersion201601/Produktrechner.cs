/*
 * Calculator for this legal protection product. It allows only a deductible of 0 and computes
 * nothing beyond the basic premium. The constructor sets the legal protection accessor and the
 * list of allowed deductibles, which the shared base class works with.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;


using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz.Übergreifend.TarifVersion201601;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz.InternetRechtsSchutz.TarifVersion201601
{
    class Produktrechner : AllgemeinerRechtsSchutzFARechner
    {
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            rechtsSchutzZugriff = new BiPROZugriffProduktRechtsSchutz(produktDaten);
            zulässigeSelbstbehalte = new ReadOnlyCollection<int>(new List<int>() { 0});
        }
        protected override void BerechneRechtsSchutzFAProdukt()
        {
            // The basic premium is the only product step, and there are no optional modules.
            BerechneGrundbeitragRechtsSchutzFA();
        }     
    }
}
