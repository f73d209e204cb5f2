using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;

namespace OBRENIX.Businesslogik.Plausi.Engine
{
    /// <summary>
    /// Interface Beschreibung für PlausiEngine
    /// </summary>
    public interface IPlausiEngine
    {
        /// <summary>
        /// Führt alle nötigen Plausibilisierungen für den übergebenen TAA Datensatz aus und liefert alle so gefundenen Meldungen zurück.
        /// </summary>
        /// <param name="taaZugriff">Der zu plausibilisierende Datensatz.</param>
        /// <returns>Alle gefundenen Meldungen unter Einbeziehung der Business-Logik.</returns>
        BT_List<IBT_Meldung> Validiere(IBiPROZugriffTAA taaZugriff);

        /// <summary>
        /// Nimmt eine Meldungsliste entgegen und prüft darin, ob es einen Fehler gibt.
        /// </summary>
        /// <param name="meldungsListe">Die zu prüfende Meldungsliste.</param>
        /// <returns>true, wenn mindestens eine Fehlermeldung vorhanden ist, wenn nicht, dann false.</returns>
        bool HatMeldungsListeFehler(BT_List<IBT_Meldung> meldungsListe);
    }
}
