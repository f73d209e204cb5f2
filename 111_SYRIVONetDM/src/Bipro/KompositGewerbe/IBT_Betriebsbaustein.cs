using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Komposit;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Business module grouping staff details including owners, the business description and the
    /// risk address.
    /// </summary>
    public  interface IBT_Betriebsbaustein
    {
        /// <summary>
        /// Angaben zu den Mitarbeitern einschließlich der Inhaber.
        /// </summary>
        BT_List<BT_Mitarbeiter> Mitarbeiter { get; set; }
        /// <summary>
        /// Der Betrieb wird beschrieben bzw. erläutert
        /// </summary>
        BT_Betriebsbeschreibung Beschreibung { get; set; }
        /// <summary>
        /// Adressinformationen werden als kompletter AdresBaustein angelegt.
        /// </summary>
        BT_Risikoanschrift Adresse { get; set; }

    }
}
