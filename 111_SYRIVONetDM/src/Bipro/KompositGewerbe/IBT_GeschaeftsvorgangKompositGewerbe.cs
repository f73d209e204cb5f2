using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Commercial business transaction carrying flat-rate sum agreements for equipment and stock.
    /// It is a list, so several agreements can be passed.
    /// </summary>
    public  interface IBT_GeschaeftsvorgangKompositGewerbe
    {
        /// <summary>
        /// Hier vereinbaren der Versicherungsnehmer und der Versicherer wie die Versicherungssumme für Betriebseinrichtung und Vorraete ermittelt wird.
        /// </summary>
        BT_List<BT_SummenermittlungPauschal> SummenermittlungPauschal { get; set; }
    }
}
