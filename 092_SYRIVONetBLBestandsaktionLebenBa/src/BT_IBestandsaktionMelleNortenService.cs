/*
 * Declares a data service whose operations report success as a Boolean and pass results or a
 * meldung through out parameters. Vorvertrag transfer objects are saved one at a time or as a
 * list, and read back by kundenSatzId. Verarbeitungsstand entries are passed in and returned as
 * already encrypted strings, and are removed by identifier.
 */
using SYRIVO.Net.BL.BestandsaktionLeben;
using System;
using System.Collections.Generic;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    public interface BT_IBestandsaktionMelleNortenService
    {
        String Zugriffsinformation { get; set; }

        List<BT_BestandsaktionLebenProduktZuordnung> Zuordnungen();

        Boolean TrySpeichereVorvertrag(BT_BestandsaktionLebenVorvertragsdatenTransferObjekt datenobjekt);

        Boolean TrySpeichereVorvertraege(List<BT_BestandsaktionLebenVorvertragsdatenTransferObjekt> vorvertraege);

        Boolean TryHoleVorvertraege(String kundenSatzId, out List<BT_BestandsaktionLebenVorvertragsdatenTransferObjekt> vorvertrage);

        Boolean TryVerarbeitungsstandHinzufuegen(String identifier, String typ, String datenEncrypted, out String meldung);

        Boolean TryVerarbeitungsstandLaden(String uid, out String datenEncrypted, out String meldung);

        /// <summary>
        /// Unlike the overload above, this one also takes a typ and returns a list of encrypted
        /// strings.
        /// </summary>
        Boolean TryVerarbeitungsstandLaden(String uid, String typ, out List<String> datenEncryptedList, out String meldung);

        Boolean TryVerarbeitungsstandEntfernen(String identifier, out String meldung);
    }
}
