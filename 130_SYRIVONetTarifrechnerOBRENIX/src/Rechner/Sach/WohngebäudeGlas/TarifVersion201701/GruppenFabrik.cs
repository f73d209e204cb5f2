/*
 * Picks the contribution table group for residential glass cover from which of two covers is
 * concluded. Form A alone gives group 1, and form B alone gives group 2. If both covers or neither
 * cover is concluded, an error is thrown.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.WohngebäudeGlas.TarifVersion201701
{
    internal class GruppenFabrik : IGruppeFabrik
    {
        private readonly BiPROZugriffProduktWohngebäudeGlas produktZugriff;

        public GruppenFabrik(BiPROZugriffProduktWohngebäudeGlas produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }
            this.produktZugriff = produktZugriff;
        }

        public int BestimmeGruppe()
        {
            if (produktZugriff.IstDeckungGesamtesGebäudeFormAAbgeschlossen() &&
                !produktZugriff.IstDeckungAllgemeinerGebrauchFormBAbgeschlossen())
            {
                return 1;
            }

            if (produktZugriff.IstDeckungAllgemeinerGebrauchFormBAbgeschlossen() &&
                !produktZugriff.IstDeckungGesamtesGebäudeFormAAbgeschlossen())
            {
                return 2;
            }
            // Reached when both covers or neither cover is concluded, because each branch above
            // requires the other cover to be absent.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(WohngebäudeGlasSpezifischeMeldungsTexte.KeineGruppeFürWohngebäudeGlas);
        }
    }
}
