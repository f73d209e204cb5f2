using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Commercial liability risk. Wagnismenge is read through Berechnungseinheit, and GdvWagnisID
    /// and VUWagnisID hold the industry and insurer risk keys as text.
    /// </summary>
    public  interface IBT_HaftpflichtWagnisGewerbe
    {
        /// <summary>
        /// Hier wird die Bedeutung der Wagnismenge beschrieben.
        /// </summary>
        Nullable<BT_ST_BerechnungseinheitHaftpflicht> Berechnungseinheit { get; set; }
        /// <summary>
        /// Wert, für den der Wert gelten soll, abhängig der Berechnungseinheit
        /// </summary>
        Nullable<System.Decimal> Wagnismenge { get; set; }
        /// <summary>
        /// Firmentypschlüssel
        /// </summary>
        string GdvWagnisID { get; set; }
        /// <summary>
        /// Das Wagnis, wie die assekuranzspezifische Risikosachverhalte abgelegt sind.
        /// </summary>
        string VUWagnisID { get; set; }
        /// <summary>
        /// Beschreibung des speziellen Wagnisses
        /// </summary>
        string WagnisBezeichnung { get; set; }
        /// <summary>
        /// The insured business object to which this liability risk belongs.
        /// </summary>
        BT_VersichertesObjekt VersicherterBetrieb { get; set; }

    }
}
