using SYRIVO.Net.DM.Schnittstelle;
using System.Collections.Generic;

namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// Print output for a single tab. The returned field infos go back to the caller, for example
    /// to point to fields that still need input.
    /// </summary>
    public interface IBT_Druck
    {
        /// <summary>
        /// Erstellt die Druckausgabe für einen Tab.
        /// </summary>
        IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string _zielPdfPfad, string _tabSchluessel);

        /// <summary>
        /// Erstellt die VVG-Druckausgabe.
        /// </summary>
        IEnumerable<BT_ErfassungsfeldInfo> ErzeugeVvgDruckausgabe(string _zielPDF, string _tabSchluessel = null, string _button = null);
    }
}
