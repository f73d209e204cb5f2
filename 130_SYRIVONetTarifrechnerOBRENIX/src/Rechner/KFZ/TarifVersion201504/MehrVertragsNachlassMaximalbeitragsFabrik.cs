using System;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504
{
    /// <summary>
    /// Bestimmt den Maximalbeitrag des Mehrvertragsnachlasses.
    /// </summary>
    internal class MehrVertragsNachlassMaximalBeitragsFabrik : IMaximalbeitragFabrik
    {
        /// <summary>
        /// Die Deckel-ID des Mehrvertragsnachlasses aus den Produktdaten.
        /// </summary>
        private BT_ST_MehrVertragsNachlassDeckelID crossSellingDeckelId;

        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="MehrVertragsNachlassMaximalBeitragsFabrik"/> Klasse.
        /// </summary>
        /// <param name="produktDaten">Die Produktdaten mit der Deckel-ID des Mehrvertragsnachlasses.</param>
        /// <exception cref="ArgumentNullException">Falls die <paramref name="produktDaten"/> <c>null</c> sind.</exception>
        /// <exception cref="RechnerException">Falls in den Produktdaten die Deckel-ID nicht erfasst ist.</exception>
        public MehrVertragsNachlassMaximalBeitragsFabrik(BiPROZugriffProduktKFZ produktDaten)
        {
            if (produktDaten == null)
            {
                throw new ArgumentNullException("produktDaten");
            }

            // The cap ID must be present, because it is read with .Value on the next line.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDaten.GetMehrVertragsNachlassDeckelId(), KFZSpezifischeMeldungsTexte.MehrVertragsNachlassDeckelId);
            this.crossSellingDeckelId = produktDaten.GetMehrVertragsNachlassDeckelId().Value;
        }

        /// <summary>
        /// Beziehe Maximalbeitrag.
        /// </summary>
        /// <returns>Der Maximalbeitrag zur Deckel-ID.</returns>
        /// <exception cref="RechnerException">Falls zur Deckel-ID kein Maximalbeitrag existiert.</exception>
        public decimal BestimmeMaximalbeitrag()
        {
            // The returned cap is one tenth of the number in the ID name. Example: Deckel750 gives
            // 75.0.
            switch (crossSellingDeckelId)
            {
                case BT_ST_MehrVertragsNachlassDeckelID.Deckel500:
                    return 50.0m;

                case BT_ST_MehrVertragsNachlassDeckelID.Deckel750:
                    return 75.0m;

                case BT_ST_MehrVertragsNachlassDeckelID.Deckel1500:
                    return 150.0m;

                // An ID without a mapped maximum raises a RechnerException instead of returning a
                // default of 0.
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(KFZSpezifischeMeldungsTexte.KeinMaximalNachlassFürMVNDeckelID, crossSellingDeckelId);
            }
        }
    }
}
