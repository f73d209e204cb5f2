/*
 * Turns the Sparte of a BiPRO product into the integer Deckungsart that KFZGrundbeitragsermittlung
 * sets as a key for reading the Grundbeitragstabelle. The constructor checks and stores the Sparte
 * and wraps the product in a BiPROZugriffProduktKFZ. BestimmeDeckungsart then switches on that
 * Sparte and reads the matching Haftpflicht, Vollkasko or Teilkasko Deckungsart from the wrapper.
 * A Haftpflicht value passes only if it is one of four listed members, the two Kasko values are
 * converted straight to int, and every other Sparte raises an error.
 */
using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504
{
    /// <summary>
    /// Deckungsart wird beim abgeleiteten Trafiferrechner im Datensatz zum Erstellen des Steuerungsdatensatzes vom Datenbankzugriff gebraucht.
    /// </summary>
    internal class DeckungsartFabrik : IDeckungsartFabrik
    {
        /// <summary>
        /// Filled only in the Haftpflicht branch of BestimmeDeckungsart, where it keeps the value
        /// read there; the Kasko branches never read it.
        /// </summary>
        private BT_EnumDeckungsartKHBasis deckungsartKfzHaftpflicht;
        private BiPROZugriffProduktKFZ produktDatenKFZ;
        /// <summary>
        /// Fixed at construction, so every call to BestimmeDeckungsart on one instance takes the
        /// same branch.
        /// </summary>
        private BT_ST_Sparte sparte;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DeckungsartFabrik"/> Klasse.
        /// </summary>
        /// <param name="produktDaten">Die Produktsdaten in denen die Deckungsart von Kfz Hat/Teil/Vollkasko/Unfall gesucht wird.</param>
        /// <exception cref="System.ArgumentNullException">Fehler beim Ermitteln der Deckungsart.</exception>
        public DeckungsartFabrik(BiPROZugriffProdukt produktDaten)
        {
            if (produktDaten == null)
            {
                throw new ArgumentNullException(nameof(produktDaten));
            }

            // The Sparte is checked for existence with the Sparte message text before its Value is
            // read on the next line.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDaten.GetSparte(), AllgemeineMeldungstexte.ProduktSparte);

            sparte = produktDaten.GetSparte().Value;
            produktDatenKFZ = new BiPROZugriffProduktKFZ(produktDaten);
        }

        /// <summary>
        /// Berechnet die Deckungsart nach dem Algorithmus aus der Berechnungsdokumentation des Kfz-Onlinerechners und gibt als Ergebnis eine Ganzzahl zurück.
        /// </summary>
        /// <returns>Ergebnis</returns>
        public int BestimmeDeckungsart()
        {
            int deckungsart;
            switch (sparte)
            {
                case BT_ST_Sparte.KfzHaftpflicht_051:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetDeckungsartHaftpflicht(), AllgemeineMeldungstexte.Deckungsart);
                    deckungsartKfzHaftpflicht = produktDatenKFZ.GetDeckungsartHaftpflicht();
                    // Each accepted member yields the number in its own suffix, e.g.
                    // GesetzlicheDeckungssummen_17 gives 17; any other Haftpflicht value ends in
                    // the DeckungsartNichtKorrekt error.
                    if (deckungsartKfzHaftpflicht == BT_EnumDeckungsartKHBasis.Mindestdeckungssummen250_13)
                    {
                        deckungsart = 13;
                    }
                    else if (deckungsartKfzHaftpflicht == BT_EnumDeckungsartKHBasis.GesetzlicheDeckungssummen_17)
                    {
                        deckungsart = 17;
                    }
                    else if (deckungsartKfzHaftpflicht == BT_EnumDeckungsartKHErweitert.Euro100MioPauschal12MioJe_54)
                    {
                        deckungsart = 54;
                    }
                    else if (deckungsartKfzHaftpflicht == BT_EnumDeckungsartKHErweitert.Euro100MioPauschal15MioJe_55)
                    {
                        deckungsart = 55;
                    }
                    else
                    {
                        throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.DeckungsartNichtKorrekt, deckungsartKfzHaftpflicht);
                    }

                    break;
                case BT_ST_Sparte.KfzFahrzeugvoll_052:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetDeckungsartVollkasko(), AllgemeineMeldungstexte.Deckungsart);
                    // There is no list of allowed values here: whatever Vollkasko member is set is
                    // turned into the result by KonvertiereEnumZuInt, and the Teilkasko branch
                    // below works the same way.
                    deckungsart = AllgemeinesPrüfungsModul.KonvertiereEnumZuInt(produktDatenKFZ.GetDeckungsartVollkasko().Value);
                    break;
                case BT_ST_Sparte.KfzFahrzeugteil_053:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetDeckungsartTeilkasko(), AllgemeineMeldungstexte.Deckungsart);
                    deckungsart = AllgemeinesPrüfungsModul.KonvertiereEnumZuInt(produktDatenKFZ.GetDeckungsartTeilkasko().Value);
                    break;
                default:
                    // Covers KfzUnfall_054 and every other Sparte, so a Deckungsart is produced
                    // only for Haftpflicht, Vollkasko and Teilkasko products.
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.DeckungsartNichtErmittelt, sparte);
            }

            return deckungsart;
        }
    }
}
