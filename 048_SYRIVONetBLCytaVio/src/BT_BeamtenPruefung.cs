using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.CytaVio
{
    /// <summary>
    /// Prüft, ob für einen Beamten die Versorgung mit BrainForce berechnet werden kann und muss.
    /// </summary>
    public static class BT_BeamtenPruefung
    {
        /// <summary>
        /// Die Angaben, die BrainForce braucht, liegen vor: Geburtsdatum sowie Besoldungsgruppe und -stufe.
        /// </summary>
        public static bool DatenFuerBrainForceRechnungBelegt(BT_Person _person)
        {
            if (_person == null || !_person.Geburtsdatum_DateTime.HasValue || _person.Berufstaetigkeit == null)
            {
                return false;
            }

            var besoldungsdaten = _person.Berufstaetigkeit.Besoldungsdaten;
            return besoldungsdaten != null
                && !string.IsNullOrEmpty(besoldungsdaten.Besoldungsgruppe)
                && !string.IsNullOrEmpty(besoldungsdaten.Besoldungsstufe);
        }

        /// <summary>
        /// Gerechnet werden muss für einen Beamten mit vollständigen Angaben, wenn noch kein BrainForce-Ergebnis
        /// vorliegt oder die Analyse noch keine gesetzliche Altersversorgung aus BrainForce enthält.
        /// </summary>
        public static bool MussBrainForceRechnen(BT_Person _person, BT_AnalysePartnerDaten _analysePartnerDaten)
        {
            if (_person == null || !_person.IstBeamter() || !DatenFuerBrainForceRechnungBelegt(_person))
            {
                return false;
            }

            var ergebnis = _person.Berufstaetigkeit.Besoldungsdaten.BrainForceErgebnis;
            if (ergebnis == null || ergebnis.Count == 0)
            {
                return true;
            }

            return _analysePartnerDaten != null && _analysePartnerDaten.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter) == null;
        }
    }
}
