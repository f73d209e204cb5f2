/*
 * Turns a tariff variant enum value from the motor, composite, legal protection or accident model
 * into an integer variant ID. The value is compared against known members one after another, and
 * the first match returns. The returned number equals the numeric suffix of the matched member's
 * name, and any value that matches none of the checks ends in an exception.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using KompositVariante = SYRIVO.Net.DM.Zendelio.Komposit.BT_EnumVarianteErweitert;
using KraftfahrtVariante = SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumVarianteErweitert;
using RechtsschutzVariante = SYRIVO.Net.DM.Zendelio.Rechtsschutz.BT_EnumVarianteErweitert;
using UnfallVariante = SYRIVO.Net.DM.Zendelio.Unfall.BT_EnumVarianteErweitert;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz
{
    internal static class TarifvarianteAlsIntegerFabrik
    {
        /// <summary>
        /// Konvertiert einen BT_EnumVarianteBasis-Wert in eine Integer-Repräsentation.
        /// </summary>
        /// <param name="tarifvariante">Hier sollte eine variante per KFZ, Komposit, Unfall oder Rechtschutz übergeben werden</param>
        /// <returns>Die Tarifvarianten-ID aus der TALNETIX-Datenbankals Integer passend zum angegebenen Enumwert.</returns>
        /// <exception cref="System.ArgumentException">Wenn die Konvertierung nicht möglich ist</exception>
        public static int konvertiereZuInteger(BT_EnumVarianteBasis tarifvariante)
        {
            // Grundtarif is mapped to 0 only for the motor, composite and legal protection enums;
            // the accident enum has no Grundtarif check here.
            if (tarifvariante == KraftfahrtVariante.Grundtarif_0 ||
                tarifvariante == KompositVariante.Grundtarif_0 ||
                tarifvariante == RechtsschutzVariante.Grundtarif_0)
            {
                return 0;
            }

            // Haustarif follows the same three-enum pattern and yields 2.
            if (tarifvariante == KraftfahrtVariante.Haustarif_2 ||
                tarifvariante == KompositVariante.Haustarif_2 ||
                tarifvariante == RechtsschutzVariante.Haustarif_2)
            {
                return 2;
            }

            // From here on, each returned ID belongs to a single product line's enum.
            if (tarifvariante == KompositVariante.Autohaustarif_4)
            {
                return 4;
            }

            // Only four accident values are converted, to 16, 21, 59 and 63.
            if (tarifvariante == UnfallVariante.ErwachseneKinderVonMitarbeitern_16)
            {
                return 16;
            }

            if (tarifvariante == UnfallVariante.AuszubildendenTarif_21)
            {
                return 21;
            }

            if (tarifvariante == UnfallVariante.BieneMajaKompakt_59)
            {
                return 59;
            }

            if (tarifvariante == UnfallVariante.HandwerkerSchutz_63)
            {
                return 63;
            }

            // The two motor brand variants return 66 and 65.
            if (tarifvariante == KraftfahrtVariante.Nissan_66)
            {
                return 66;
            }

            if (tarifvariante == KraftfahrtVariante.Renault_65)
            {
                return 65;
            }

            // Every value not matched above ends here, and the unmatched value is passed into the
            // error message.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeineBeitragsTabellenIDFürTarifvariante, tarifvariante);
        }
    }
}
