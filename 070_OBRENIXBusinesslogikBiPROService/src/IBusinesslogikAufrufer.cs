using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BusinesslogikDAO;

namespace OBRENIX.Businesslogik.BiPRO.Service
{
    /// <summary>
    /// Interface des Aufrufers für die Businesslogik.
    /// </summary>
    public interface IBusinesslogikAufrufer
    {
        /// <summary>
        /// Machte einen Anfrage an die Businesslogik.
        /// </summary>
        BT_OfferResponse GetOffer(BT_OfferRequest request);

        /// <summary>
        /// Machte einen Anfrage an die Businesslogik.
        /// </summary>
        BT_OrderResponse GetOrder(BT_OrderRequest request);

        /// <summary>
        /// Ruft die eigentliche Businesslogik auf.
        /// </summary>
        /// <param name="zugriff"></param>
        /// <returns></returns>
        BiPROZugriffMeldungsliste RufeBusinesslogikAuf(IBiPROZugriffTAA zugriff);

        /// <summary>
        /// Returns only whether a vehicle exists for the manufacturer key and type key.
        /// </summary>
        bool IstFahrzeugVorhanden(string hsn, string tsn);

        /// <summary>
        /// Returns the vehicle data for the given keys, or whatever the data access layer yields
        /// when none is found.
        /// </summary>
        IFahrzeugdaten GetFahrzeugdaten(string hsn, string tsn);
    }
}
