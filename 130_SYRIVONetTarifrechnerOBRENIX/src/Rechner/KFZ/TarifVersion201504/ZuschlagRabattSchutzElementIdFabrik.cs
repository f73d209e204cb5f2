/*
 * Maps the product's Sparte and SF class to a premium-table element id for the Rabattschutz
 * surcharge. The constructor reads the Sparte, stores only the SF class that belongs to it, and
 * rejects every other Sparte. BestimmeElementId then works from these stored values alone.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504
{
    using System;

    using BiPROZugriff.Kraftfahrt;

    using DM.Bipro.Datentypen;

    using Rechner.Allgemein;

    /// <summary>
    /// Eine <see cref="ZuschlagRabattSchutzElementIdFabrik"/> bestimmt anhand übergebener Produkt-Daten eine Beitragstabellen-Element-Id für die Kraftfahrt-
    /// Rabattschutzberechnung.
    /// </summary>
    internal class ZuschlagRabattSchutzElementIdFabrik : IElementIdFabrik
    {
        /// <summary>
        /// Die SF-Klasse Haftpflicht des Produkts.
        /// </summary>
        private BT_EnumSFKlasseKHBasis sFKlasseHaftpflicht;

        /// <summary>
        /// Die SF-Klasse Vollkasko des Produkts.
        /// </summary>
        private BT_EnumSFKlasseKFVBasis sFKlasseVollkasko;

        /// <summary>
        /// Die Sparte des Produkts.
        /// </summary>
        private BT_ST_Sparte sparte;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ZuschlagRabattSchutzElementIdFabrik"/>-Klasse.
        /// </summary>
        /// <param name="produktDaten">Enthält die für die Berechnung notwendigen Produkt-Daten.</param>
        public ZuschlagRabattSchutzElementIdFabrik(BiPROZugriffProduktKFZ produktDaten)
        {
            if (produktDaten == null)
            {
                throw new ArgumentNullException("produktDaten");
            }

            // The Sparte goes through the existence check with its message text before its Value
            // is read on the next line.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDaten.GetSparte(), AllgemeineMeldungstexte.ProduktSparte);
            this.sparte = produktDaten.GetSparte().Value;

            // Only the SF class matching the Sparte is stored. The other field keeps its enum
            // default and is never read for that Sparte.
            switch (this.sparte)
            {
                case BT_ST_Sparte.Haftpflicht_040:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDaten.GetSFKlasseHaftpflicht(), KFZSpezifischeMeldungsTexte.SFKlasseHaftpflicht);
                    this.sFKlasseHaftpflicht = produktDaten.GetSFKlasseHaftpflicht();
                    break;
                case BT_ST_Sparte.KfzFahrzeugvoll_052:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDaten.GetSFKlasseVollkasko(), KFZSpezifischeMeldungsTexte.SFKlasseVollkasko);
                    this.sFKlasseVollkasko = produktDaten.GetSFKlasseVollkasko();
                    break;
                default:
                    // Any Sparte other than Haftpflicht and Vollkasko already fails here, so
                    // BestimmeElementId only ever meets the two cases its switch handles.
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(KFZSpezifischeMeldungsTexte.KeineElementIdRabattSchutzFürSparte, this.sparte);
            }
        }

        /// <summary>
        /// Bestimmt die für die Berechnung notwendige Element-Id.
        /// </summary>
        /// <returns>Die für die Berechnung notwendige Element-Id.</returns>
        public int BestimmeElementId()
        {
            // This is the base id. The Sparte adds 0 or 10000 and the SF class adds 0 or 1, so
            // there are four possible ids from 5019000 to 5029001.
            int elementId = 5019000;
            switch (this.sparte)
            {
                case BT_ST_Sparte.Haftpflicht_040:
                    // Klasse0_0, SF1_2, SF1, SF2 and the Schadenklassen M and S keep the base, so
                    // SF2 gives 5019000. Every other Haftpflicht class gives 5019001.
                    if (this.sFKlasseHaftpflicht == BT_EnumSFKlasseKHBasis.Klasse0_0
                        || this.sFKlasseHaftpflicht == BT_EnumSFKlasseKHBasis.SF1_2
                        || this.sFKlasseHaftpflicht == BT_EnumSFKlasseKHBasis.SF1
                        || this.sFKlasseHaftpflicht == BT_EnumSFKlasseKHBasis.SF2
                        || this.sFKlasseHaftpflicht == BT_EnumSFKlasseKHBasis.SchadenklasseM_M
                        || this.sFKlasseHaftpflicht == BT_EnumSFKlasseKHBasis.SchadenklasseS_S)
                    {
                        elementId += 0;
                    }
                    else
                    {
                        elementId += 1;
                    }

                    break;
                case BT_ST_Sparte.KfzFahrzeugvoll_052:  
                    // Vollkasko ids lie 10000 above the Haftpflicht ids.
                    elementId += 10000;
                    // SchadenklasseS_S is not in this list, so for Vollkasko it takes the +1. For
                    // example, SF1 gives 5029000 and any class outside the list gives 5029001.
                    if (this.sFKlasseVollkasko == BT_EnumSFKlasseKFVBasis.Klasse0_0
                        || this.sFKlasseVollkasko == BT_EnumSFKlasseKFVBasis.SF1_2
                        || this.sFKlasseVollkasko == BT_EnumSFKlasseKFVBasis.SF1
                        || this.sFKlasseVollkasko == BT_EnumSFKlasseKFVBasis.SF2
                        || this.sFKlasseVollkasko == BT_EnumSFKlasseKFVBasis.SchadenklasseM_M)
                    {
                        elementId += 0;
                    }
                    else
                    {
                        elementId += 1;
                    }

                    break;
            }

            return elementId;
        }
    }
}
