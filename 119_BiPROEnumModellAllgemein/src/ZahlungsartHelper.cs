using SYRIVO.Net.DM.Bipro.Datentypen;

namespace BiPROEnumModell.Allgemein
{
    /// <summary>
    /// Hilfsklasse für das Mapping der Zahlungsart.
    /// </summary>
    public class ZahlungsartHelper
    {
        /// <summary>
        /// Every value, null included, maps to direct debit.
        /// </summary>
        public virtual BT_ST_Zahlungsart GetZahlungsart(int? zahlweg)
        {
            switch (zahlweg)
            {
                /* 
                 Oase hat keine explizite Zahlart.     
                */
                default:
                    return BT_ST_Zahlungsart.Lastschrift_1;
            }
        }
    }
}
