namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.Torrania.TarifVersion201604
{
    using System;

    using BiPROZugriff.Allgemein;

    using DM.Bipro.Datentypen;

    using Rechner.Allgemein;

    /// <summary>
    /// Eine <see cref="BeitragsSetFabrik"/> bestimmt anhand übergebener Produkt-Daten eine Beitragstabellen-Set-Id für die Kraftfahrt-
    /// Torrania-Berechnung.
    /// </summary>
    internal class BeitragsSetFabrik : IBeitragssetFabrik
    {
        /// <summary>
        /// Für die Bestimmung des Beitragssets notwendife Sparte.
        /// </summary>
        private BT_ST_Sparte sparte;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BeitragsSetFabrik"/>-Klasse.
        /// </summary>
        /// <param name="produktDaten">Enthält die für die Berechnung notwendigen Produkt-Daten.</param>
        public BeitragsSetFabrik(BiPROZugriffProdukt produktDaten)
        {
            // The line of cover is read without an existence check, so this constructor depends on
            // it having been checked before; Produktrechner does that in
            // InitialisiereProduktBerechnung.
            if (produktDaten == null)
            {
                throw new ArgumentNullException("produktDaten");
            }

            this.sparte = produktDaten.GetSparte().Value;
        }

        /// <summary>
        /// Bestimmt das für die Berechnung notwendige Beitragsset.
        /// </summary>
        /// <returns>Das für die Berechnung benötigte Beitragsset.</returns>
        public byte BestimmeBeitragsSet()
        {
            // Each line of cover has its own table set; any other line of cover raises an error.
            switch (this.sparte)
            {
                case BT_ST_Sparte.Haftpflicht_040:
                    return 71;
                case BT_ST_Sparte.KfzFahrzeugvoll_052:
                    return 74;
                case BT_ST_Sparte.KfzFahrzeugteil_053:
                    return 75;
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinBeitragssetFürSparteGefunden, this.sparte);
            }
        }
    }
}
