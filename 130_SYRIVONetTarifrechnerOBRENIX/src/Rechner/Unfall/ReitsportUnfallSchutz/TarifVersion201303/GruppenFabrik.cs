/*
 * Chooses the group for a coverage from what it insures: 1 when an insured person is present, 2
 * when an insured object is present, and 2 again when both are. The choice is made once in the
 * constructor, and BestimmeGruppe only returns it or raises KeineGuppeReitsportUnfall when neither
 * was found.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;

// ReSharper disable once CheckNamespace
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.ReitsportUnfallSchutz.TarifVersion201303
{
    internal class GruppenFabrik : IGruppeFabrik
    {
        /// <summary>
        /// Stays null when the coverage has neither a person nor an object.
        /// </summary>
        private int? gruppe = null;

        public GruppenFabrik(BiPROZugriffDeckungUnfall deckungsZugriff)
        {
            // Checked first because every later line dereferences deckungsZugriff.
            if (deckungsZugriff == null)
            {
                throw new ArgumentNullException("deckungsZugriff");
            }

            // The id of the insured object is checked before the person and the object are looked
            // at.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(deckungsZugriff.GetIdDesVersichertenObjektes(), string.Format(AllgemeinesPrüfungsModul.Kultur, UnfallspezifischeMeldungstexte.VersichertesObjekt, deckungsZugriff.GetBezeichnung()));

            if (deckungsZugriff.GetVersichertePerson() != null)
            {
                gruppe = 1;
            }

            // Runs after the person check, so a coverage with both a person and an object ends
            // with gruppe 2.
            if (deckungsZugriff.GetVersichertenGegenstand() != null)
            {
                gruppe = 2;
            }
        }

        public int BestimmeGruppe()
        {
            if (gruppe.HasValue)
            {
                return gruppe.Value;
            }

            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineGuppeReitsportUnfall);
        }
    }
}
