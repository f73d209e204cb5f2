/*
 * Maps one Leistungsart of a vehicle legal protection contract to its subgroup key for the premium
 * table. The constructor checks that the Leistungsart exists and reads Kennzeichenart only for
 * Anhaenger and Nutzlastklasse only for Maximal_zulässiges_Gesamtgewicht, since only those cases
 * need them. BestimmeUntergruppe tests the cases from top to bottom and throws when none matches.
 * For example, an Anhaenger with Kennzeichenart Lkw gives 90, and a
 * Maximal_zulässiges_Gesamtgewicht with Nutzlastklasse Mittelschwer gives 40.
 */
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.VerkehrsRechtsSchutzFahrzeug_21.TarifVersion201601
{
    internal class UntergruppeFabrik : IUntergruppeFabrik
    {
        /// <summary>
        /// Read only for Anhaenger; otherwise it keeps the enum default.
        /// </summary>
        BT_ST_KennzeichenartRechtsschutz kennzeichenart;

        BT_ST_Leistungsart leistungsartArtId;

        /// <summary>
        /// Read only for Maximal_zulässiges_Gesamtgewicht; otherwise it keeps the enum default.
        /// </summary>
        BT_ST_Nutzlastklasse nutzlastklasse;

        public UntergruppeFabrik(BiPROZugriffProduktRechtsschutzLeistungsart leistungsartDaten)
        {
            if (leistungsartDaten == null)
                throw new ArgumentNullException("leistungsartDaten");

            // The Leistungsart must exist before its .Value is read below.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(leistungsartDaten.GetLeistungsartArtID(), RechtsSchutzSpezifischeMeldungsTexte.LeistungsartArtID);
            if (leistungsartDaten.GetLeistungsartArtID() == BT_ST_Leistungsart.Anhaenger ||
                leistungsartDaten.GetLeistungsartArtID() == BT_ST_Leistungsart.Anhaenger)
            {
                // The Kennzeichenart is required only for trailers, because only the trailer
                // subgroups depend on it.
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(leistungsartDaten.GetKennzeichenart(), RechtsSchutzSpezifischeMeldungsTexte.Kennzeichenart);
            }

            if (leistungsartDaten.GetLeistungsartArtID() == BT_ST_Leistungsart.Maximal_zulässiges_Gesamtgewicht)
            {
                // The Nutzlastklasse is required only for the weight-class Leistungsart, because
                // only its subgroups 30, 40 and 50 depend on it.
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(leistungsartDaten.GetNutzlastklasse(), RechtsSchutzSpezifischeMeldungsTexte.Nutzlastklasse);
            }

            // From here on, the checked value is used without further null handling.
            leistungsartArtId = leistungsartDaten.GetLeistungsartArtID().Value;
            if (leistungsartArtId == BT_ST_Leistungsart.Anhaenger || leistungsartArtId == BT_ST_Leistungsart.Anhaenger)
            {
                kennzeichenart = leistungsartDaten.GetKennzeichenart().Value;
            }
            if (leistungsartDaten.GetLeistungsartArtID() == BT_ST_Leistungsart.Maximal_zulässiges_Gesamtgewicht)
            {
                nutzlastklasse = leistungsartDaten.GetNutzlastklasse().Value;
            }
        }

        /// <summary>
        /// The first matching branch wins. Zweirad, Windschutzscheibe_Scheinwerfer,
        /// PKWOmnibusWohnmobil, Nutzfahrzeug and Omnibus map by Leistungsart alone. The weight
        /// class and Anhaenger need a matching second value.
        /// </summary>
        public int BestimmeUntergruppe()
        {
            if (leistungsartArtId == BT_ST_Leistungsart.Zweirad)
            {
                return 70;
            }
            else if ((leistungsartArtId == BT_ST_Leistungsart.Maximal_zulässiges_Gesamtgewicht)
                 && (nutzlastklasse == BT_ST_Nutzlastklasse.Leicht))
            {
                return 30;
            }
            else if ((leistungsartArtId == BT_ST_Leistungsart.Maximal_zulässiges_Gesamtgewicht)
                 && (nutzlastklasse == BT_ST_Nutzlastklasse.Mittelschwer))
            {
                return 40;
            }
            else if ((leistungsartArtId == BT_ST_Leistungsart.Maximal_zulässiges_Gesamtgewicht)
                 && (nutzlastklasse == BT_ST_Nutzlastklasse.Schwer))
            {
                return 50;
            }
            else if (leistungsartArtId == BT_ST_Leistungsart.Windschutzscheibe_Scheinwerfer)
            {
                return 100;
            }
            else if (leistungsartArtId == BT_ST_Leistungsart.PKWOmnibusWohnmobil)
            {
                return 20;
            }
            else if (leistungsartArtId == BT_ST_Leistungsart.Nutzfahrzeug)
            {
                return 80;
            }
            else if (leistungsartArtId == BT_ST_Leistungsart.Omnibus)
            {
                return 120;
            }
            else if ((leistungsartArtId == BT_ST_Leistungsart.Anhaenger) &&
                     (kennzeichenart == BT_ST_KennzeichenartRechtsschutz.K))
            {
                return 110;
            }
            else if ((leistungsartArtId == BT_ST_Leistungsart.Anhaenger) &&
                     (kennzeichenart == BT_ST_KennzeichenartRechtsschutz.E))
            {
                return 60;
            }
            else if ((leistungsartArtId == BT_ST_Leistungsart.Anhaenger) &&
                     (kennzeichenart == BT_ST_KennzeichenartRechtsschutz.Lkw))
            {
                return 90;
            }
            else if ((leistungsartArtId == BT_ST_Leistungsart.Anhaenger) &&
                     ((kennzeichenart == BT_ST_KennzeichenartRechtsschutz.Pkw) ||
                     (kennzeichenart == BT_ST_KennzeichenartRechtsschutz.Anhänger)))
            {
                // Pkw and Anhänger Kennzeichenart share subgroup 10.
                return 10;
            }
            // This point is reached for a Leistungsart not listed above, or for a weight class or
            // trailer whose second value matches no branch. Both stored values are passed into the
            // error.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.KeineUntergruppeFürKennzeichenartundNutzlastklasse, kennzeichenart, nutzlastklasse);
        }
    }
}
