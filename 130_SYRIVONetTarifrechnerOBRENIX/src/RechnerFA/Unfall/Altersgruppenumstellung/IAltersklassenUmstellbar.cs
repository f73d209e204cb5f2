/*
 * Lets accident products switch age classes: it builds base data for premium table access, builds
 * per-coverage access data for a given age class, and maps a group to an age.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Altersgruppenumstellung {
    internal interface IAltersklassenUmstellbar {
        DatenFürBeitragstabellenzugriff ErstelleGrunddatenFürBeitragstabellenzugriff();

        IBeitragstabellenZugriffsdatenFabrik ErstelleZugriffsdatenFürDeckung(
            BiPROZugriffDeckungUnfall deckungszugriff,
            BiPROZugriffProduktUnfall produktzugriff,
            int altersklasse);

        int GetAlterZuAltersgruppe(int gruppe);
    }
}
