/*
 * Abstract base for the Rechtsschutz product models; it marks every derived product with the
 * further line Rechtsschutz_070.
 */
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BiPROModellFabrik.ProduktModell.Privat.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;

namespace BiPROModellFabrik.ProduktModell.Privat.Rechtsschutz
{
    /// <summary>
    /// Modell zur Befüllung und Definition des BiPROModelles Rechtsschutz
    /// </summary>
    public abstract class ProduktRechtsschutz<T> : global::ProduktModell.Privat.Allgemein.ProduktAllgemein<T> where T : IBiPROZugriffRechtsschutz
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ProduktRechtsschutz() : base()
        {
            // This runs after the base constructor, so it replaces any value the base assigns.
            WeitereSparteDesProduktes = BT_ST_WeitereSparte.Rechtsschutz_070;
        }
    }
}
