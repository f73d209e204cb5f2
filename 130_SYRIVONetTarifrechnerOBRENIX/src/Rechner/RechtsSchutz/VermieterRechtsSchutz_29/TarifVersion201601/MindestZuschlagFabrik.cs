/*
 * Supplies the minimum premium for landlord legal protection, chosen from the Tarifvariante and
 * the Selbstbeteiligung amount read in the constructor. The Vermieter rechner hands this fabrik to
 * the calculation for commercially used rented units.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.VermieterRechtsSchutz_29.TarifVersion201601
{
    /// <summary>
    /// Fabrik zur Bestimmung des Mindestbeitrags
    /// </summary>
    internal class MindestZuschlagFabrik : IMindestbeitragFabrik
    {
        /// <summary>
        /// Die Selbstbehalt
        /// </summary>
        private int selbstbehalt;
        private BT_EnumVarianteBasis tarifVariante;
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="produktDatenRechtsSchutz">die RechtsschutzDaten aus Bipro</param>
        public MindestZuschlagFabrik(BiPROZugriffProduktRechtsSchutz produktDatenRechtsSchutz)
        {
            if (produktDatenRechtsSchutz == null)
            {
                throw new ArgumentNullException("produktDatenRechtsSchutz");
            }

            // Both inputs are checked for presence before .Value and the variant are read, so
            // absent data fails with a named message.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenRechtsSchutz.GetWertSelbstbeteiligung(), RechtsSchutzSpezifischeMeldungsTexte.Selbstbehalt);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenRechtsSchutz.GetTarifvariante(), AllgemeineMeldungstexte.Tarifvariante);

            // The amount is cast to int, so the switches below compare whole amounts only.
            selbstbehalt = (int)produktDatenRechtsSchutz.GetWertSelbstbeteiligung().Value;
            tarifVariante = produktDatenRechtsSchutz.GetTarifvariante();
        }

        /// <summary>
        /// Bestimmung Mindestbeitrag
        /// </summary>
        /// <returns></returns>
        public decimal BestimmeMindestbeitrag()
        {
            // Haustarif_2 uses the lower table: a Selbstbehalt of 150 gives 121.43 here, but 161.9
            // for any other variant.
            if (tarifVariante == BT_EnumVarianteErweitert.Haustarif_2)
            {
                switch (selbstbehalt)
                {
                    case (0):
                        return 173.55m;

                    case (150):
                        return 121.43m;

                    case (250):
                        return 105.75m;

                    default:
                        // Only 0, 150 and 250 are priced; any other amount, for example 200,
                        // throws an error that carries that amount.
                        throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.Selbstbehalt, selbstbehalt);
                }
            }
            else
            {
                // Every variant other than Haustarif_2 lands in this table, where 0 gives 231.4
                // and 250 gives 141.
                switch (selbstbehalt)
                {
                    case (0):
                        return 231.4m;

                    case (150):
                        return 161.9m;

                    case (250):
                        return 141m;

                    default:
                        throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.Selbstbehalt, selbstbehalt);
                }
            }
        }
    }
}
