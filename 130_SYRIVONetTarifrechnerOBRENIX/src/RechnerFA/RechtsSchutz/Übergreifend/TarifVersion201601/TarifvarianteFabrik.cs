/*
 * Picks a byte tariff variant for legal-protection product data from the insured group. The
 * constructor rejects null data, decides once whether the group matters and checks that it exists
 * when it does. BestimmeTarifvariante then reads that cached flag and the group to return 0 or 1,
 * or throws the built error for any other case.
 */
using System;

using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz.Übergreifend.TarifVersion201601
{
    /// <summary>
    /// Chooses the tariff variant from the insured group.
    /// </summary>
    class TarifvarianteFabrik : TarifrechnerOBRENIX.RechnerFA.Allgemein.ITarifvarianteFabrik
    {
        private BiPROZugriffProduktRechtsSchutz produktdaten;
        /// <summary>
        /// Computed only in the constructor; BestimmeTarifvariante reads it instead of asking the
        /// product data again.
        /// </summary>
        private bool versichertenkreisIrrelevant;


        public TarifvarianteFabrik(BiPROZugriffProduktRechtsSchutz produktdaten)
        {
            if (produktdaten == null)
            { throw new ArgumentNullException("produktdaten"); }
            this.produktdaten = produktdaten;
            
            // With the internet or four-paw cover present the insured group is not looked at, so
            // it is only required to exist otherwise.
            versichertenkreisIrrelevant = produktdaten.GetIstInternetRechtsSchutzFAVorhanden() || produktdaten.GetIstVierPfotenRechtsSchutzFAVorhanden();
            if (!versichertenkreisIrrelevant)
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetVersichertenkreis(), RechtsSchutzSpezifischeMeldungsTexte.Versichertenkreis);
            }
        }
        public byte BestimmeTarifvariante()
        {
            if (versichertenkreisIrrelevant)
            {
                return 0;
            }
            else if (produktdaten.GetVersichertenkreis() == BT_ST_Versichertenkreis.Familie)
            {
                // A family group gives variant 0 whether or not family traffic cover is present.
                return 0;
            }
            else if (produktdaten.GetVersichertenkreis() == BT_ST_Versichertenkreis.Versicherungsnehmer
                && !produktdaten.GetIstFamilieVerkehrsRechtsschutzFAVorhanden())
            {
                // A policyholder-only group gives variant 1 only without family traffic cover;
                // with that cover present it falls through to the error.
                return 1;
            }
            // Reached for any other group, and for a policyholder with family traffic cover; the
            // built exception is given the group value.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.FAKeineTarifvarianteFürVersichertenkreis, produktdaten.GetVersichertenkreis());
        }
    }
}
