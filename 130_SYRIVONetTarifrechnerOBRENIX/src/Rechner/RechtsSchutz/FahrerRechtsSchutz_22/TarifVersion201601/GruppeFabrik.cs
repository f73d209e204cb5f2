/*
 * Maps a Fahrer product's Rechtsschutz flags to the table group number used for premium lookups.
 * The constructor reads four values from the product data once. BestimmeGruppe then picks 0 or 1
 * from those cached flags, or throws when none of them fits.
 */
using System;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.FahrerRechtsSchutz_22.TarifVersion201601
{
    internal class GruppeFabrik : IGruppeFabrik
    {
        private bool fahrerRechtsschutz;
        private string leistungsartBereich;
        private bool strafRechtsschutz;
        private bool strafRechtsschutzAlsZusatzProdukt;

        public GruppeFabrik(BiPROZugriffProduktRechtsSchutz produktDatenRechtsSchutz)
        {
            if (produktDatenRechtsSchutz == null)
            {
                throw new ArgumentNullException("produktDatenRechtsSchutz");
            }

            this.fahrerRechtsschutz = produktDatenRechtsSchutz.GetIstFahrerRechtsschutzVorhanden();
            this.strafRechtsschutz = produktDatenRechtsSchutz.GetIstStrafRechtsschutzVorhanden();
            this.strafRechtsschutzAlsZusatzProdukt = produktDatenRechtsSchutz.GetStrafRechtsschutzWirdDazuGewählt();
            this.leistungsartBereich = produktDatenRechtsSchutz.GetLeistungsartBereichBezeichnung();
        }

        /// <summary>
        /// The checks run in order, so fahrerRechtsschutz wins over the Straf flags. For example,
        /// Fahrer plus Straf gives 1 from the first branch. Straf alone gives 0, and Straf added as
        /// a Zusatzprodukt gives 1.
        /// </summary>
        public int BestimmeGruppe()
        {
            if (this.fahrerRechtsschutz)
            {
                return 1;
            }
            else if (this.strafRechtsschutz && !this.strafRechtsschutzAlsZusatzProdukt)
            {
                return 0;
            }
            else if (this.strafRechtsschutz && this.strafRechtsschutzAlsZusatzProdukt)
            {
                return 1;
            }
            else
            {
                // Reached only when neither fahrerRechtsschutz nor strafRechtsschutz is set.
                // leistungsartBereich is used only to fill this error message.
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.KeineGruppeFürLeistungsartBereich, this.leistungsartBereich);
            }
        }
    }
}
