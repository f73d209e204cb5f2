/*
 * Wraps a BT_Verkaufsprodukt. Products are added one at a time as IBiPROZugriffProdukt and read
 * back together as a BT_List of that same type, and the name can be read and written as a string.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces
{
    public interface IBiPROZugriffVerkaufsprodukt : IBiPROZugriffProduktbaustein
    {
        /// <summary>
        /// Get the Verkaufsprodukt with its children
        /// </summary>
        BT_Verkaufsprodukt VerkaufsproduktDaten { get; }

        void AddProdukt(IBiPROZugriffProdukt produkt);

        void SetBezeichnung(string bezeichnung);

        string GetBezeichnung();

        BT_List<IBiPROZugriffProdukt> GetAlleProduktZugriffe();

    }
}
