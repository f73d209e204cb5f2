/*
 * Defines a disposable service that loads a Benutzer by Agenturnummer or Kennung and fetches the
 * lists of Kennungen, Rechte, Rollen, Tarife, Depots and related entries. It also saves Kennung
 * and Agenturnummer records and offers lookups by Rolle or Kennung id for the backend.
 */
using System;
using System.Collections.Generic;
// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts
{
    public interface IBT_Benutzerverwaltung : IDisposable
    {
        IBT_Benutzer HoleBenutzer(string agenturnummer);

        IBT_Benutzer HoleBenutzerZuKennung(string _kennung);

        List<IBT_Kennung> HoleAlleKennungen();

        List<IBT_Recht> HoleAlleRechte();

        List<IBT_Rolle> HoleAlleRollen();

        List<IBT_WergibtFrei> HoleAlleWergibtFrei();

        List<IBT_Tarif> HoleAlleTarife();

        List<IBT_Depot> HoleAlleDepots();

        List<IBT_StandardDepot> HoleAlleStandardDepots();

        IBT_Rolle HoleLetzteRolle(string rollenname, string status = null);

        IBT_Kennung HoleKennung(String _kennwort);

        /// <summary>
        /// A call that passes only the string binds to the one-parameter overload above, so this
        /// one runs only when the bool is passed.
        /// </summary>
        IBT_Kennung HoleKennung(String _kennwort, bool onlineVersion = true);

        void SpeicherKennung(IBT_Kennung kennung);

        void SpeicherAgenturnummer(IBT_Agenturnummer agenturnummer);

        /// <summary>
        /// Hides IDisposable.Dispose, and one public Dispose in an implementing class satisfies
        /// both.
        /// </summary>
        new void Dispose();

        // Hilfsmethoden für das Backend des BV
        List<IBT_Recht> HoleRechteByRolle(int? id);

        List<IBT_Tarif> HoleTarifeByRolle(int? id);

        List<IBT_Depot> HoleDepotsByRolle(int? id);

        List<IBT_KennungZuFreigabe> HoleFreigabenByKennung(int? id);

        List<IBT_Kennung> HoleKennungByRolle(int? id);

        List<IBT_WergibtFrei> WerGibtFrei(int? rechtId);

        int HoleMaximaleRollenId();
    }
}
