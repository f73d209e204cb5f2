using System.Linq;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.CytaVio
{
    /// <summary>
    /// Prüft, ob für einen Beamten die BrainForce-Berechnung aufgerufen werden kann bzw. muss.
    /// </summary>
    public static class BT_BeamtenPruefung
    {
        /// <summary>
        /// Sind alle Daten belegt, die BT_BrainForceRechner für den Request braucht: Geburtsdatum,
        /// Besoldungsgruppe, Dienstzeit (für den Dienstantritt) und, außer bei Bundesbeamten, das
        /// Bundesland der Arbeit (für die Besoldungstabelle)?
        /// </summary>
        public static bool DatenFuerBrainForceRechnungBelegt(BT_Person _person)
        {
            if (_person == null || _person.Geburtsdatum_DateTime == null || _person.Berufstaetigkeit == null)
            {
                return false;
            }

            BT_Besoldungsdaten besoldungsdaten = _person.Berufstaetigkeit.Besoldungsdaten;
            if (besoldungsdaten == null || string.IsNullOrEmpty(besoldungsdaten.Besoldungsgruppe))
            {
                return false;
            }

            if (besoldungsdaten.Dienstzeit == null
                || (besoldungsdaten.Dienstzeit.LaufzeitJahre == null && besoldungsdaten.Dienstzeit.LaufzeitMonate == null))
            {
                return false;
            }

            return besoldungsdaten.Bundesbeamter == true || _person.GetBundeslandArbeit() != null;
        }

        /// <summary>
        /// BrainForce muss für einen Beamten mit vollständigen Daten gerechnet werden, solange kein
        /// Ergebnis für das Alter vorliegt oder die Analysedaten keine gesetzliche Altersversorgung
        /// mit Wert tragen (z.B. nach BT_BrainForceRechner.LoescheAlteErgebnisse).
        /// </summary>
        public static bool MussBrainForceRechnen(BT_Person _person, BT_AnalysePartnerDaten _analysePartnerDaten)
        {
            if (_person == null || !_person.IstBeamter() || !DatenFuerBrainForceRechnungBelegt(_person))
            {
                return false;
            }

            if (!_person.Berufstaetigkeit.Besoldungsdaten.GetBrainForceErgebnisAlter().Any())
            {
                return true;
            }

            BT_GesetzlicherVersorgungsbaustein altersversorgung = _analysePartnerDaten?.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter);
            return altersversorgung == null || altersversorgung.Wert == null;
        }
    }
}
