/*
 * Converts a monthly pension amount into a capital amount. It uses the factor that
 * BT_KapitalRente.MtlRente gives for the end-age term and, outside the 2013 tariff generation, for
 * the insured person's sex.
 */
using SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP.Hilfsklassen
{
    internal class KapitalRentenInfo
    {
        public decimal KapitalAusMtlRente(decimal rente, Versicherungsdaten daten)
        {
            var ende = daten.TermineUndDauern.Endalter.LaufzeitJahre;

            BT_ST_Geschlecht? geschlecht = null;
            // For Tarifgeneration2013_2013 the sex stays null when the factor is looked up.
            if (daten.Tarifauswahl.Tarifgeneration !=
                BT_EnumTarifgenerationErweitert.Tarifgeneration2013_2013)
            {
                geschlecht = daten.Personen.VersichertePerson.Geschlecht;
            }

            var fakToMtlRente = BT_KapitalRente.MtlRente(ende, geschlecht);

            // The factor acts as the monthly pension for 100000 of capital: a factor of 500 and a
            // pension of 250 give 100000 / 500 * 250 = 50000.
            var ergebnis = new decimal(100000) / fakToMtlRente * rente;

            return ergebnis;
        }
    }
}
