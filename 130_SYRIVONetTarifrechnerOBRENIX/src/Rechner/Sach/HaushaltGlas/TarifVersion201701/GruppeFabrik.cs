/*
 * Decides the tariff Gruppe of a household glass product from two glazing flags. Both flags are
 * read once in the constructor. BestimmeGruppe maps them to 1 or 2, or fails when neither kind of
 * glazing is insured.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.HaushaltGlas.TarifVersion201701
{
    using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
    using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

    internal class GruppeFabrik : IGruppeFabrik
    {
        private bool mobiliarverglasung;
        private bool mobiliarUndGebäudeverglasung;

        public GruppeFabrik(BiPROZugriffProduktHausrat produktDaten)
        {
            if(produktDaten == null)
            {
                throw new System.ArgumentNullException(nameof(produktDaten));
            }

            this.mobiliarverglasung = produktDaten.IstMobiliarverglasungVersichert();
            this.mobiliarUndGebäudeverglasung = produktDaten.IstMobiliarUndGebäudeVerglasungVersichert();
        }

        /// <summary>
        /// The combined furniture and building glazing flag is checked first, so when both flags
        /// are set the result is 2, not 1.
        /// </summary>
        public int BestimmeGruppe()
        {
            if (mobiliarUndGebäudeverglasung)
                return 2;

            if (mobiliarverglasung)
                return 1;

            // Neither glazing kind is insured, so there is no valid Gruppe. The exception built by
            // ErstelleFehlermeldung is thrown here.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(HaushaltGlasSpezifischeMeldungsTexte.KeineGruppeAnhandMobiliarGebäudeVerglasung);
        }
    }
}
