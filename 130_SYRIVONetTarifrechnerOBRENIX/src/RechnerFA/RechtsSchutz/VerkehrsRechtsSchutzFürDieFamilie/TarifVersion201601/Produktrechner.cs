/*
 * Calculator for the family traffic legal protection product, with allowed deductibles of 0 and
 * 150. Its product step computes the basic premium and then adds the XXL module only when the
 * product data sets the family traffic XXL flag.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;


using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz.Übergreifend.TarifVersion201601;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz.VerkehrsRechtsSchutzFürDieFamilie.TarifVersion201601
{
    class Produktrechner : AllgemeinerRechtsSchutzFARechner
    {
        public Produktrechner(BiPROZugriffProdukt produktDaten)
            : base(produktDaten)
        {
            rechtsSchutzZugriff = new BiPROZugriffProduktRechtsSchutz(produktDaten);
            zulässigeSelbstbehalte = new ReadOnlyCollection<int>(new List<int>() { 0, 150});
        }
        protected override void BerechneRechtsSchutzFAProdukt()
        {
            BerechneGrundbeitragRechtsSchutzFA();
            BerechneXXLBaustein();
        }

        private void BerechneXXLBaustein()
        {
            // XXLBausteinElementIdFabrik maps this flag to 1016000, provided neither of the two
            // flags it tests before this one is set.
            if(rechtsSchutzZugriff.GetIstXxlVerkehrFürFamilieFAVorhanden())
            {
                BerechneXXLRechtsSchutzFA();
            }
        }
    }      
}
