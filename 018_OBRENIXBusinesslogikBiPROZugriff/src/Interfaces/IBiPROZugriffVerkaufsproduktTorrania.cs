/*
 * Adds removal of one IBiPROZugriffProdukt to the sales-product contract, as the counterpart of
 * AddProdukt.
 */
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces
{
    public interface IBiPROZugriffVerkaufsproduktTorrania : IBiPROZugriffVerkaufsprodukt, IBiPROZugriffProduktbaustein
    {
        void LöscheProdukt(IBiPROZugriffProdukt produkt);
    }
}
