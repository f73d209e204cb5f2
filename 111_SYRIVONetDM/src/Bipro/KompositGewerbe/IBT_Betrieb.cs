using System;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Control-Nummer: 270
    /// </summary>
    public  interface IBT_Betrieb 
    {
        /// <summary>
        /// Besitzverhältnis des Nutzers am Gebäude
        /// </summary>
        System.Nullable<BT_ST_Besitz> Besitz { get; set; }
        /// <summary>
        /// Angabe des Namens des Betriebs
        /// </summary>
        string Betriebsbezeichnung { get; set; }
        /// <summary>
        /// GDV-Betriebsart als Text.
        /// </summary>
        string GdvBetriebsartartID { get; set; }
        /// <summary>
        /// GDV Betriebsart Stichwort
        /// </summary>
        string GdvBetriebsartStichwort { get; set; }
        /// <summary>
        /// Vorrangig zu nutzender BetriebsArt der VU.
        /// </summary>
        string VUBetriebsartID { get; set; }
        /// <summary>
        /// Detailierte Beschreibung der ausgeübten Tätigkeit
        /// </summary>
        string BeschreibungTaetigkeit { get; set; }

    }
}
