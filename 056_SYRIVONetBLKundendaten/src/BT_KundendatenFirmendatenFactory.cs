using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.Kundendaten
{
    /// <summary>
    /// Erzeugt Kundendaten- und Firmendaten-Objekte mit einem neuen Antrag
    /// </summary>
    public class BT_KundendatenFirmendatenFactory : BT_BasisOF
    {
        /// <summary>
        /// Erzeugt Kundendaten mit einem neuen Antrag
        /// </summary>
        /// <returns></returns>
        public static BT_Kundendaten CreateKundendaten()
        {
            // The customer dialog needs a request that already holds a sales product and a life
            // product. The argument 1 is passed as it stands.
            BT_Antrag antrag = new BT_Antrag();
            antrag.NeuesVerkaufsproduktUndLebenProdukt(1);
            BT_Kundendaten bt_Kundendaten = new BT_Kundendaten(antrag);
            return bt_Kundendaten;
        }

        /// <summary>
        /// Erzeugt Firmendaten mit einem neuen Antrag
        /// </summary>
        /// <returns></returns>
        public static BT_Firmendaten CreateFirmendaten()
        {
            // Unlike CreateKundendaten, no products are added here. The request stays empty apart
            // from what BT_Firmendaten sets up itself.
            BT_Antrag antrag = new BT_Antrag();
            BT_Firmendaten bt_Firmendaten = new BT_Firmendaten(antrag);
            return bt_Firmendaten;
        }
    }
}
