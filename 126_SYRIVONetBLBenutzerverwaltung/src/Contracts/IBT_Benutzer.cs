/*
 * Presents a Benutzer with its Agenturnummer, names, Kennung and lists of Rollen, Rechte, Tarife,
 * Depots and BTplusIds, plus string lookups for a Recht or Tarif.
 */
using System;
using System.Collections.Generic;
// Benutzerverwaltung

namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts
{
    public interface IBT_Benutzer
    {

        IBT_Agenturnummer Agenturnummer { get; }


        string Fremdnummer { get; }

        string Vorname { get; }


        string Nachname { get; }


        IBT_Kennung Kennung { get; }


        List<IBT_Rolle> Rollen { get; }


        List<IBT_Recht> Rechte { get; }


        List<IBT_Tarif> Tarife { get; } 

        List<IBT_Depot> Depots { get; }

        List<int> BTplusIds { get; }

        bool IstRechtVorhanden(String zuErfragendesRecht);

        bool IstTarifVorhanden(String zuErfragenderTarif);

        void SetzeKennung(IBT_Kennung _kennung);

        /// <summary>
        /// Both methods default the separator to '#', and callers going through this interface get
        /// that default whatever an implementation declares.
        /// </summary>
        String SerialisiereRechte(Char _trennzeichen = '#');

        void DeserialisiereRechte(string _rechte, Char _trennzeichen = '#');

    }
}
