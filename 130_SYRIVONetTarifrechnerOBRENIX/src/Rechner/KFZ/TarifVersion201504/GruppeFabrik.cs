using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504
{
    /// <summary>
    /// Bestimmt die Gruppe anhand des Pakets.
    /// </summary>
    internal class GruppeFabrik : IGruppeFabrik
    {
        private BT_EnumPaketBasis paket;

        /// <summary>
        /// Erstellt eine Instanz von der <see cref="GruppeFabrik"/> Klasse.
        /// </summary>
        /// <param name="produktDatenKFZ">Enthält die Produktdaten.</param>
        /// <exception cref="ArgumentNullException">Falls die übergebenen Produktdaten <c>null</c> sind.</exception>
        /// <exception cref="RechnerException">Falls im Produkt das Paket nicht angegeben ist.</exception>
        public GruppeFabrik(BiPROZugriffProduktKFZ produktDatenKFZ)
        {
            if (produktDatenKFZ == null)
            {
                throw new ArgumentNullException("produktDatenKFZ");
            }

            // The package must be present before it is read into the field.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetPaket(), AllgemeineMeldungstexte.Paket);
            this.paket = produktDatenKFZ.GetPaket();
        }

        /// <summary>
        /// Bestimmt die Gruppe.
        /// </summary>
        /// <returns>Die Gruppe.</returns>
        public int BestimmeGruppe()
        {
            // Both values are cast to BT_EnumItem, so the basic package type can be compared with
            // a value of the extended package enumeration.
            if (paket == BT_EnumPaketErweitert.AktionFestpreistarif)
            {
                // Only the fixed-price promotion package gives group 55. Every other package gives
                // group 0.
                return 55;
            }

            return 0;
        }
    }
}
