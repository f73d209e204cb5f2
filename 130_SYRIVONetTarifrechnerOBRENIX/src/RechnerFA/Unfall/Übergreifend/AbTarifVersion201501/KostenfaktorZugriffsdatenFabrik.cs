/*
 * Supplies group and subgroup for a factor lookup from the stored product access, overriding the
 * general base class. Each call builds a fresh AltersklassenFabrik or UntergruppenFabrik. The
 * values are therefore read anew every time, and their validation errors surface at call time, not
 * at construction.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Übergreifend.AbTarifVersion201501
{
    internal class KostenfaktorZugriffsdatenFabrik : global::SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein.KostenfaktorZugriffsdatenFabrik
    {
        private BiPROZugriffProduktUnfall produktzugriff;

        public KostenfaktorZugriffsdatenFabrik(BiPROZugriffProduktUnfall produktzugriff)
        {
            if (produktzugriff == null)
            {
                throw new ArgumentNullException("produktzugriff");
            }
            this.produktzugriff = produktzugriff;
        }

        public override int BestimmeGruppe()
        {
            return new AltersklassenFabrik(produktzugriff).BestimmeGruppe();
        }

        public override int BestimmeUntergruppe()
        {
            return new UntergruppenFabrik(produktzugriff).BestimmeUntergruppe();
        }
    }
}
