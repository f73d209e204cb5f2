/*
 * Declares a service contract for loading and saving prior-contract records and for calculating an
 * action on a business process.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.BL.BestandsaktionLeben
{
    public interface BT_IBestandsaktionLebenWebService
    {
        /// <summary>
        /// Records are selected by a customer record id and returned through an out list, with
        /// success reported by the bool.
        /// </summary>
        bool TryHoleVorvertraege(string kundenSatzId, out List<BT_BestandsaktionLebenVorvertragsdatenTransferObjekt> vorvertrage);
        bool TrySpeichereVorvertrag(BT_BestandsaktionLebenVorvertragsdatenTransferObjekt datenobjekt);
        /// <summary>
        /// Saves a whole list in one call; like the single-record version above, it returns only a
        /// bool and no message.
        /// </summary>
        bool TrySpeichereVorvertraege(List<BT_BestandsaktionLebenVorvertragsdatenTransferObjekt> vorvertraege);

        /// <summary>
        /// These three overloads have the same signatures as the TryBerechneAktion overloads of
        /// BT_IBestandsaktionLebenAktionsGenerator.
        /// </summary>
        bool TryBerechneAktion(BT_Geschaeftsvorgang geschaeftsvorgang, String aktionsIdentifier, out decimal beitrag, out string meldung);

        bool TryBerechneAktion(BT_Geschaeftsvorgang geschaeftsvorgang, String aktionsIdentifier, out decimal beitrag, out decimal rueckgabeWert, out string meldung);

        bool TryBerechneAktion(BT_Geschaeftsvorgang geschaeftsvorgang, String aktionsIdentifier, out decimal vorgabeWert, out decimal beitrag, out decimal rueckgabeWert, out string meldung);
    }
}
