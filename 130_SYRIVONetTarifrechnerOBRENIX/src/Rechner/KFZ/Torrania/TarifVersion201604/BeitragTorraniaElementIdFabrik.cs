/*
 * Derives the premium-table element id for the Kfz-Torrania premium from the end-customer flag,
 * the youngest driver's age group, the Wagniskennziffer and, for Wagniskennziffer 3, the engine
 * power class. The constructor checks and stores these values, and BestimmeElementId adds their
 * offsets to a base id. Produktrechner creates one while preparing the table access and writes the
 * result into the table data's ElementId.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.Torrania.TarifVersion201604
{
    using System;

    using BiPROZugriff.Kraftfahrt;


    using Rechner.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

    /// <summary>
    /// Eine <see cref="IElementIdFabrik"/> bestimmt anhand übergebener Produkt-Daten eine Beitragstabellen-Element-Id für die Kraftfahrt-
    /// Torrania-Berechnung.
    /// </summary>
    internal class BeitragTorraniaElementIdFabrik : IElementIdFabrik
    {
        /// <summary>
        /// Die Entscheidungstarifierung für Beitrag Torrania.
        /// </summary>
        private BT_ST_AltersgruppeJuengsterFahrer alterJüngsterNutzer;

        /// <summary>
        /// Die Entscheidungstarifierung für Beitrag Torrania.
        /// </summary>
        private BT_ST_MotorLeistungKlasse leistungKW;

        /// <summary>
        /// Die Entscheidungstarifierung für Beitrag Torrania.
        /// </summary>
        private int wagniskennziffer;

        /// <summary>
        /// Die Entscheidungstarifierung für Beitrag Torrania.
        /// </summary>
        private bool endkundentarif;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BeitragTorraniaElementIdFabrik"/>-Klasse.
        /// </summary>
        /// <param name="produktdaten">Enthält die für die Produktberechnung notwendigen Produkt-Daten.</param>
        public BeitragTorraniaElementIdFabrik(BiPROZugriffProduktKFZ produktdaten)
        {
            if (produktdaten == null)
            {
                throw new ArgumentNullException("produktdaten");
            }

            // Each required value goes through the existence check with its own message text
            // before any Value is read further down.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetAltersgruppeJüngsterFahrer(), KFZSpezifischeMeldungsTexte.AlterJüngsterNutzer);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetEndkundentarif(), KFZSpezifischeMeldungsTexte.Endkundentarif);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetWagniskennzifferAlsInteger(), KFZSpezifischeMeldungsTexte.Wagniskennziffer);

            // The engine power class is only required for Wagniskennziffer 3. For any other value
            // it is neither checked nor read, and leistungKW keeps its enum default, which
            // BestimmeElementId then ignores.
            if (produktdaten.GetWagniskennzifferAlsInteger() == 3)
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetMotorleistungsklasse(), KFZSpezifischeMeldungsTexte.LeistungKW);
            }

            this.alterJüngsterNutzer = produktdaten.GetAltersgruppeJüngsterFahrer().Value;
            this.wagniskennziffer = produktdaten.GetWagniskennzifferAlsInteger();
            this.endkundentarif = produktdaten.GetEndkundentarif().Value;

            if (this.wagniskennziffer == 3)
            {
                this.leistungKW = produktdaten.GetMotorleistungsklasse().Value;
            }
        }

        /// <summary>
        /// Bestimmt die für die Berechnung benötigte Element-Id.
        /// </summary>
        /// <returns>Die für die Berechnung benötigte Element-Id.</returns>
        public int BestimmeElementId()
        {
            // This is the base id. The end-customer tariff adds 10000 and the age group adds 18,
            // 22, 30 or 999. For Wagniskennziffer 3, the power class adds a further 1000 to 7000.
            int element = 7100000;

            if (this.endkundentarif)
            {
                element += 10000;
            }

            // The under-18 group adds 18 only outside Wagniskennziffer 3. With Wagniskennziffer 3
            // it is treated like 18 to 24 and adds 22. An age group matching none of the four
            // branches adds nothing.
            if (this.alterJüngsterNutzer == BT_ST_AltersgruppeJuengsterFahrer.Bis17Jahre && this.wagniskennziffer != 3)
            {
                element += 18;
            }
            else if (this.alterJüngsterNutzer == BT_ST_AltersgruppeJuengsterFahrer.Zwischen18_24 || (this.wagniskennziffer == 3 && alterJüngsterNutzer == BT_ST_AltersgruppeJuengsterFahrer.Bis17Jahre))
            {
                element += 22;
            }
            else if (this.alterJüngsterNutzer == BT_ST_AltersgruppeJuengsterFahrer.Zwischen25_69)
            {
                element += 30;
            }
            else if (this.alterJüngsterNutzer == BT_ST_AltersgruppeJuengsterFahrer.Ab70)
            {
                element += 999;
            }

            // Example: no end-customer tariff, under 18, Wagniskennziffer 3 and class
            // Zwischen72_80 give 7100000 + 22 + 3000 = 7103022. With the end-customer tariff, ages
            // 25 to 69 and Wagniskennziffer 2, the result is 7100000 + 10000 + 30 = 7110030.
            if (this.wagniskennziffer == 3)
            {
                if (this.leistungKW == BT_ST_MotorLeistungKlasse.Bis50)
                {
                    return element + 1000;
                }
                else if (this.leistungKW == BT_ST_MotorLeistungKlasse.Zwischen56_65)
                {
                    return element + 2000;
                }
                else if (this.leistungKW == BT_ST_MotorLeistungKlasse.Zwischen72_80)
                {
                    return element + 3000;
                }
                else if (this.leistungKW == BT_ST_MotorLeistungKlasse.Zwischen85_100)
                {
                    return element + 4000;
                }
                else if (this.leistungKW == BT_ST_MotorLeistungKlasse.Zwischen105_125)
                {
                    return element + 5000;
                }
                else if (this.leistungKW == BT_ST_MotorLeistungKlasse.Zwischen130_150)
                {
                    return element + 6000;
                }
                else if (this.leistungKW == BT_ST_MotorLeistungKlasse.Über150)
                {
                    return element + 7000;
                }
            }

            // Reached for every Wagniskennziffer other than 3. It is also reached for
            // Wagniskennziffer 3 when the power class matches none of the listed classes, and then
            // no power offset is added.
            return element;
        }
    }
}
