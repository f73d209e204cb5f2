using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504
{
    /// <summary>
    /// Diese Klasse ermittelt die Ausgangsstärke des Grundbeitrags anhand der Grundbeitragsermittlungsart.
    /// Außerdem wird bestimmt ob dazu ein Merkmal gebraucht wird.
    /// </summary>
    internal class KFZGrundbeitragsermittlung
    {
        private int kilometerklasseFürGrundbeitragsermittlung;

        private int merkmalFürGrundbeitragsermittlung;

        private int regionalklasseFürGrundbeitragsermittlung;

        /// <summary>
        /// Ermittelt den Grundbeitrag aus der Grundbeitragstabelle.
        /// In der Grundbeitragstabelle sind die Grundbeiträge für die Wagiskeitskennziffer abgelegt.
        /// Dabei ist der jeweilige Wagniskennziffer aus der Steuerungstabelle anhand des Produktes ermittelt worden.
        /// </summary>
        /// <param name="produktdatenKFZ">Die KFZ spezifischen Produktdaten.</param>
        /// <param name="datenAusSteuertabelle">Die aus der Steuertabelle ermittelten Daten.</param>
        /// <returns>Liefert den Grundbeitrag. Tritt ein Fehler auf wird eine Exception geworfen.</returns>
        public decimal ErmittleGrundbeitragAusGrundbeitragstabelle(
            BiPROZugriffProduktKFZ produktdatenKFZ,
            DatenAusSteuerungstabelle datenAusSteuertabelle)
        {
            // führe Prüfung auf vorhandensein der Stärke durch.
            merkmalFürGrundbeitragsermittlung = BestimmeMerkmalStärkeFürZugriffAufGrundbeitragstabelle(
                produktdatenKFZ,
                datenAusSteuertabelle.Grundbeitragsermittlungsart);

            regionalklasseFürGrundbeitragsermittlung = BestimmeRegionalklasseFürZugriffAufGrundbeitragstabelle(
                produktdatenKFZ,
                datenAusSteuertabelle.Grundbeitragsermittlungsart);

            kilometerklasseFürGrundbeitragsermittlung = BestimmeKilometerklasseFürZugriffAufGrundbeitragstabelle(
                produktdatenKFZ,
                datenAusSteuertabelle.Grundbeitragsermittlungsart);

            DatenFürGrundbeitragstabellenZugriff datenFürGrundbeitragstabellenZugriff;
            datenFürGrundbeitragstabellenZugriff = new DatenFürGrundbeitragstabellenZugriff();

            // Premium set and cover type are derived again from the product here. They are not
            // taken from the control-table data.
            IBeitragssetFabrik beitragsfabrik = new BeitragsSetFabrik(produktdatenKFZ);
            datenFürGrundbeitragstabellenZugriff.Beitragsset = beitragsfabrik.BestimmeBeitragsSet();

            IDeckungsartFabrik deckungsartFabrik = new DeckungsartFabrik(produktdatenKFZ);
            datenFürGrundbeitragstabellenZugriff.Deckungsart = deckungsartFabrik.BestimmeDeckungsart();

            datenFürGrundbeitragstabellenZugriff.Tarifjahr = produktdatenKFZ.GetTarifjahr().Value;
            datenFürGrundbeitragstabellenZugriff.Tarifvariante = TarifvarianteAlsIntegerFabrik.konvertiereZuInteger(produktdatenKFZ.GetTarifvariante());

            // Tariff variant 2 is looked up under variant 0 in the base premium table. For
            // example, variants 0 and 2 both read the row for 0.
            if (datenFürGrundbeitragstabellenZugriff.Tarifvariante == 2)
            {
                datenFürGrundbeitragstabellenZugriff.Tarifvariante = 0;
            }

            datenFürGrundbeitragstabellenZugriff.Tarifgeneration = produktdatenKFZ.GetTarifgeneration().Value;
            IKonzerngesellschaftFabrik konzerngesellschaftFabrik = new KonzerngesellschaftFabrik(produktdatenKFZ);
            datenFürGrundbeitragstabellenZugriff.Konzerngesellschaft = konzerngesellschaftFabrik.BestimmeKonzerngesellschaft();
            datenFürGrundbeitragstabellenZugriff.WagniskennzifferFürGrundbeitragsermittlung = datenAusSteuertabelle.WagniskennzifferFürGrundbeitragsermittlung;

            datenFürGrundbeitragstabellenZugriff.MerkmalFürGrundbeitragsermittlung = merkmalFürGrundbeitragsermittlung;
            datenFürGrundbeitragstabellenZugriff.RegionalklasseFürGrundbeitragsermittlung = regionalklasseFürGrundbeitragsermittlung;
            datenFürGrundbeitragstabellenZugriff.KilometerklasseFürGrundbeitragsermittlung = kilometerklasseFürGrundbeitragsermittlung;

            using (Grundbeitragstabelle grundbeitragstabelle = new Grundbeitragstabelle())
            {
                DatenAusGrundbeitragstabelle grundbei = grundbeitragstabelle.GreifeAufGrundbeitragstabelleZu(datenFürGrundbeitragstabellenZugriff);
                // Method 13 scales the table rate by the value-based attribute. For example, a new
                // value of 25999 gives attribute 25 (integer division by 1000), and a rate of 1.2
                // becomes 1.2 × 25 × 10 = 300.
                if (datenAusSteuertabelle.Grundbeitragsermittlungsart == 13)
                {
                    grundbei.BeitragssatzEuro = grundbei.BeitragssatzEuro * datenFürGrundbeitragstabellenZugriff.MerkmalFürGrundbeitragsermittlung * 10;
                }

                return grundbei.BeitragssatzEuro;
            }
        }

        /// <summary>
        /// Die Kilometerklasse wird als Integer zurückgegeben. Sie wird nur beim Zugriff auf die Grundbeitragstabelle für die Grundbeitragsermittlungsart 1 && 11 benötigt.
        /// </summary>
        /// <param name="produktdatenKFZ">Die Produktdaten.</param>
        /// <param name="ermittlungsart">Die Art wie der Grundbeitrag ermittelt wird.</param>
        /// <exception cref="ArgumentOutOfRangeException">Falsche Grundbeitragsermittlungsart! Berechnung nicht möglich!.</exception>
        /// <returns>Merkmal als Integer nach der Prüfung der Grundbeitragsermittlungsart.</returns>
        private static int BestimmeKilometerklasseFürZugriffAufGrundbeitragstabelle(BiPROZugriffProduktKFZ produktdatenKFZ, int ermittlungsart)
        {
            // A mileage class is required only for methods 1 and 11. Methods 2 to 9, 12 and 13
            // send 0 to the table. Any other method, including 10, throws.
            int merkmalAlsInt;
            switch (ermittlungsart)
            {
                case 1:
                case 11:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdatenKFZ.GetKilometerklasse(), KFZSpezifischeMeldungsTexte.Kilometerklasse);
                    merkmalAlsInt = produktdatenKFZ.GetKilometerklasse().Value;
                    break;
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 12:
                case 13:
                    merkmalAlsInt = 0;
                    break;
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(KFZSpezifischeMeldungsTexte.KeineKilometerlklasseFürGrundbeitragsErmittlungsArt, ermittlungsart);
            }

            return merkmalAlsInt;
        }

        /// <summary>
        /// Abhängig von der Grundbeitragsermittlungsart ist das Merkmal anders zu ermitteln. Für die entsprechende Art wird das Merkmal in der richtigen Größe zurückgegeben.
        /// </summary>
        /// <param name="produktdatenKFZ">Die Produktdaten.</param>
        /// <param name="ermittlungsart">Die Art wie der Grundbeitrag ermittelt wird.</param>
        /// <exception cref="ArgumentOutOfRangeException">Falsche Grundbeitragsermittlungsart! Berechnung nicht möglich!.</exception>
        /// <returns>Merkmal als Integer nach der Prüfung der Grundbeitragsermittlungsart.</returns>
        private static int BestimmeMerkmalStärkeFürZugriffAufGrundbeitragstabelle(BiPROZugriffProduktKFZ produktdatenKFZ, int ermittlungsart)
        {
            // The attribute depends on the method. Type class is used for 1, 4, 11 and 12; kW
            // power for 2 and 5; weight for 6; number of seats for 7; new value for 8 and 13;
            // payload for 9. Method 3 sends 0. Any other method throws.
            int merkmalAlsInt;
            switch (ermittlungsart)
            {
                case 1:
                case 4:
                case 11:
                case 12:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdatenKFZ.GetTypklasse(), KFZSpezifischeMeldungsTexte.Typklasse);
                    merkmalAlsInt = produktdatenKFZ.GetTypklasse().Value;
                    break;
                case 3:
                    merkmalAlsInt = 0;
                    break;
                case 2:
                case 5:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdatenKFZ.GetLeistungKW(), KFZSpezifischeMeldungsTexte.LeistungKW);
                    merkmalAlsInt = produktdatenKFZ.GetLeistungKW().Value;
                    break;
                case 6:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdatenKFZ.GetZulässigesGesamtgewichtInTonnen(), KFZSpezifischeMeldungsTexte.ZulässigesGesamtgewichtInTonnen);
                    // The cast applies before the multiplication, so the fractional tonnes are
                    // dropped first. For example, 7.5 t gives 7 × 10 = 70.
                    merkmalAlsInt = (int)produktdatenKFZ.GetZulässigesGesamtgewichtInTonnen().Value * 10;
                    break;
                case 7:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdatenKFZ.GetAnzahlPlätze(), KFZSpezifischeMeldungsTexte.AnzahlPlätze);
                    merkmalAlsInt = produktdatenKFZ.GetAnzahlPlätze().Value;
                    break;
                case 8:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdatenKFZ.GetFahrzeugGesamtNeuwert(), KFZSpezifischeMeldungsTexte.FahrzeugGesamtNeuwert);
                    merkmalAlsInt = produktdatenKFZ.GetFahrzeugGesamtNeuwert().Value;
                    break;
                case 9:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdatenKFZ.GetNutzlast(), KFZSpezifischeMeldungsTexte.Nutzlast);
                    merkmalAlsInt = (int)produktdatenKFZ.GetNutzlast().Value;
                    break;
                case 13:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdatenKFZ.GetFahrzeugGesamtNeuwert(), KFZSpezifischeMeldungsTexte.FahrzeugGesamtNeuwert);
                    // Integer division truncates to whole thousands. For example, 25999 gives 25.
                    // ErmittleGrundbeitragAusGrundbeitragstabelle multiplies this value back into
                    // the rate.
                    merkmalAlsInt = produktdatenKFZ.GetFahrzeugGesamtNeuwert().Value / 1000;
                    break;
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(KFZSpezifischeMeldungsTexte.KeineStärkeFürGrundbeitragsErmittlungsArt, ermittlungsart);
            }

            return merkmalAlsInt;
        }

        /// <summary>
        /// Die Regionalklasse wird als Integer zurückgegeben. Sie wird nur beim Zugriff auf die Grundbeitragstabelle für die Grundbeitragsermittlungsarten 1, 2 und 11 benötigt.
        /// </summary>
        /// <param name="produktdatenKFZ">Die Produktdaten.</param>
        /// <param name="ermittlungsart">Die Art wie der Grundbeitrag ermittelt wird.</param>
        /// <exception cref="ArgumentOutOfRangeException">Falsche Grundbeitragsermittlungsart! Berechnung nicht möglich!.</exception>
        /// <returns>Merkmal als Integer nach der Prüfung der Grundbeitragsermittlungsart.</returns>
        private static int BestimmeRegionalklasseFürZugriffAufGrundbeitragstabelle(BiPROZugriffProduktKFZ produktdatenKFZ, int ermittlungsart)
        {
            // A region class is required only for methods 1, 2 and 11. Methods 3 to 9, 12 and 13
            // send 0 to the table. Any other method throws.
            int merkmalAlsInt;
            switch (ermittlungsart)
            {
                case 1:
                case 2:
                case 11:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdatenKFZ.GetRegionalklasse(), KFZSpezifischeMeldungsTexte.Regionalklasse);
                    // The region class arrives as a string. It must parse as int.TryParse allows,
                    // otherwise the calculation stops with the unparsable value in the message.
                    bool istIntegerParsbar = int.TryParse(produktdatenKFZ.GetRegionalklasse(), out merkmalAlsInt);

                    if (!istIntegerParsbar)
                    {
                        throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.StringKannNichtInIntGecastetWerden, produktdatenKFZ.GetRegionalklasse());
                    }

                    break;
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 12:
                case 13:
                    merkmalAlsInt = 0;
                    break;
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(KFZSpezifischeMeldungsTexte.KeineRegionalklasseFürGrundbeitragsErmittlungsArt, ermittlungsart);
            }

            return merkmalAlsInt;
        }
    }
}
