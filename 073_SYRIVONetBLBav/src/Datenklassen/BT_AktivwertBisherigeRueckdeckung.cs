/*
 * Holds the inputs for back-solving a rate on the bisherige Rueckdeckung, which
 * BT_NaeherungZinsBisherigeRueckdeckung reads. Aktivwert and Jahresbeitrag come from the
 * commitment's balance; Ablaufleistung, Restlaufzeit and Beitragszahldauer are passed in.
 */
using SYRIVO.Net.DM.Zendelio.Leben;


namespace SYRIVO.Net.BL.BAV.Datenklassen
{
    public class BT_AktivwertBisherigeRueckdeckung
    {
        #region =====   Konstruktoren   =====

        public BT_AktivwertBisherigeRueckdeckung(BT_Zusage zusage, decimal ablaufleistung, decimal rlz, int bzd)
        {
            // If the commitment or its balance is missing, Aktivwert and Jahresbeitrag stay 0,
            // while the three passed values are still set.
            if (zusage != null && zusage.BilanzBisherigeRueckdeckung != null)
            {
                BT_Bilanz bilanz = zusage.BilanzBisherigeRueckdeckung;

                Aktivwert = bilanz.LetzterAktivwert ?? 0;

                //Wir gehen davon aus, dass Beitrag aktuell und Gesamtbetrag identisch sind.
                if (bilanz.Beitrag != null)
                    Jahresbeitrag = bilanz.Beitrag.Betrag ?? 0;
            }

            Ablaufleistung      = ablaufleistung;
            Restlaufzeit        = rlz;
            Beitragszahldauer   = bzd;
        }
        #endregion


        #region =====   Parameter   =====

        public decimal Aktivwert        { get; set; }
        public decimal Ablaufleistung   { get; set; }
        public decimal Jahresbeitrag    { get; set; }
        public decimal Restlaufzeit     { get; set; }
        public int Beitragszahldauer    { get; set; }
        #endregion
    }
}
