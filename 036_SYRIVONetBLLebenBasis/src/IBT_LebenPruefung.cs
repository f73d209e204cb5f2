using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Prüfung einer Leben-Vorgabe gegen die Tarifbegrenzungen (z. B. Eintrittsalter der Hauptversicherung).
    /// </summary>
    public interface IBT_LebenPruefung
    {
        /// <summary>
        /// Prüft das Eintrittsalter; null, wenn es zulässig ist, sonst die Fehlermeldung.
        /// </summary>
        IBT_Meldung PruefeEintrittsalter();
    }
}
