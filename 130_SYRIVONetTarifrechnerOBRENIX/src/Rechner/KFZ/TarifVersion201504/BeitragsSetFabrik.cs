using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504
{
    /// <summary>
    /// BeitragsSet wird beim abgeleiteten Trafiferrechner im Datensatz zum Erstellen des Steuerungsdatensatzes vom Datenbankzugriff gebraucht.
    /// </summary>
    internal class BeitragsSetFabrik : IBeitragssetFabrik
    {
        private BT_ST_Sparte sparte;

        /// <summary>
        /// Ermittelt den Beitragsssatz aus dem Produkt.
        /// </summary>
        /// <param name="produktDaten">Das Produkt in dem der Beitragssatz bestimmt wird.</param>
        /// <exception cref="System.ArgumentNullException">Tritt auf wenn das Argument product null ist.</exception>
        public BeitragsSetFabrik(BiPROZugriffProdukt produktDaten)
        {
            if (produktDaten == null)
            {
                throw new ArgumentNullException(nameof(produktDaten));
            }

            // The product must carry a Sparte; unlike the other factories, there is no existence
            // check here, so a missing value fails on .Value instead of producing a domain
            // message.
            sparte = produktDaten.GetSparte().Value;
        }

        /// <summary>
        /// Ermittelt den BeitragsSet.
        /// </summary>
        /// <returns>Der BeitragsSet.</returns>
        public byte BestimmeBeitragsSet()
        {
            byte beitragsset;
            // The premium set is a fixed code per line of business and is used as a key in both
            // the control table and the base premium table. Any Sparte not listed here aborts the
            // calculation.
            switch (sparte)
            {
                case BT_ST_Sparte.KfzHaftpflicht_051:
                    beitragsset = 21;
                    break;
                case BT_ST_Sparte.KfzFahrzeugvoll_052:
                    beitragsset = 24;
                    break;
                case BT_ST_Sparte.KfzFahrzeugteil_053:
                    beitragsset = 25;
                    break;
                case BT_ST_Sparte.KfzUnfall_054:
                    beitragsset = 4;
                    break;
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinBeitragssetFürSparteGefunden, sparte);
            }

            return beitragsset;
        }
    }
}
