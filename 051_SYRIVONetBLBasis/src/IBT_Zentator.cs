using SYRIVO.Net.DM.Schnittstelle;
using System.Collections.Generic;

namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// Extends IBT_Druck, so an Zentator implementation must also provide the single-tab and VVG
    /// print output.
    /// </summary>
    public interface IBT_Zentator : IBT_Druck
    {
        /// <summary>
        /// Erstellt alle Druckausgaben, die für Zentator benötigt werden.
        /// </summary>
        /// <param name="_zielPdfPfad">Zielverzeichnis für alle PDFS</param>
        IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorDruckausgabe(string _zielPdfPfad);

        /// <summary>
        /// Erstellt alle Druckausgaben, die für Zentator benötigt werden. In einem einzigen Ergebnis
        /// </summary>
        /// <param name="_zielPDF">Zielverzeichnis für alle PDFS</param>
        IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorFuerIS2Druckausgabe(string _zielPDF);
    }

}
