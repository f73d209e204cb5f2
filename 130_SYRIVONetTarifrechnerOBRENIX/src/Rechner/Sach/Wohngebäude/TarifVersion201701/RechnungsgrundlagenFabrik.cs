/*
 * Reads three rating values for the residential building tariff from a product access object: a
 * contribution rate index, a replacement-value factor and the sum used for the calculation. Each
 * method first rejects a null access object. It then checks with PrüfeAufExistenzInBiPRO that the
 * value it needs is present before reading its Value. The factor and the sum both branch on the
 * sum-determination method. That method decides whether a stored factor or the constant 1 applies,
 * and whether the 1914 building value or the insured sum is used. Methods not listed in either
 * branch end in an error built by ErstelleFehlermeldung.
 */
using System;
using SYRIVO.Net.DM.Zendelio.Komposit;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701
{
    internal static class RechnungsgrundlagenFabrik
    {
        internal static decimal BestimmeBeitragssatzindex(BiPROZugriffProduktWohngebäude produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }
            // The existence check runs before Value is read, so a missing index is reported with
            // the Beitragssatzindex message text rather than failing on the read.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetBeitragssatzindex(),
                WohngebäudeSpezifischeMeldungsTexte.Beitragssatzindex);
            return produktZugriff.GetBeitragssatzindex().Value;
        }

        internal static decimal BestimmeNeuwertfaktor(BiPROZugriffProduktWohngebäude produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }
            // The five value-based methods, with or without the factor model, read the stored
            // factor. It must be present, or the check throws with the Neuwertfaktor message.
            switch (produktZugriff.GetSummenermittlungsmethode())
            {
                case BT_ST_ErmittlungsmethodeBasis.GleitendNeuwertOhneNeuwertfaktormodell:
                case BT_ST_ErmittlungsmethodeBasis.InflationsindexOhneNeuwertfaktormodell:
                case BT_ST_ErmittlungsmethodeBasis.VergleichswertOhneNeuwertfaktormodell:
                case BT_ST_ErmittlungsmethodeBasis.GleitendNeuwertMitNeuwertfaktormodell:
                case BT_ST_ErmittlungsmethodeBasis.VergleichswertMitNeuwertfaktormodell:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetNeuwertfaktor(),
                        WohngebäudeSpezifischeMeldungsTexte.Neuwertfaktor);
                    return produktZugriff.GetNeuwertfaktor().Value;

                // For Pauschal, Erklaerungswert and Festsumme no factor is read from the product,
                // and the constant 1 is returned.
                case BT_ST_ErmittlungsmethodeBasis.Pauschal:
                case BT_ST_ErmittlungsmethodeBasis.Erklaerungswert:
                case BT_ST_ErmittlungsmethodeBasis.Festsumme:
                    {
                        return 1;
                    }
            }

            // Reached only for a method in neither case group; the error carries the method value.
            throw
                AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                    WohngebäudeSpezifischeMeldungsTexte.KeinNeuwertfaktorFürSummenermittlungsmethode,
                    produktZugriff.GetSummenermittlungsmethode());
        }

        internal static decimal BestimmeRechnungssumme(BiPROZugriffProduktWohngebäude produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }
            // The case groups are the same as in BestimmeNeuwertfaktor. Value-based methods return
            // the 1914 building value, while Pauschal, Erklaerungswert and Festsumme return the
            // insured sum.
            switch (produktZugriff.GetSummenermittlungsmethode())
            {
                case BT_ST_ErmittlungsmethodeBasis.GleitendNeuwertOhneNeuwertfaktormodell:
                case BT_ST_ErmittlungsmethodeBasis.InflationsindexOhneNeuwertfaktormodell:
                case BT_ST_ErmittlungsmethodeBasis.VergleichswertOhneNeuwertfaktormodell:
                case BT_ST_ErmittlungsmethodeBasis.GleitendNeuwertMitNeuwertfaktormodell:
                case BT_ST_ErmittlungsmethodeBasis.VergleichswertMitNeuwertfaktormodell:
                    AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetGebäudewert1914(),
                        WohngebäudeSpezifischeMeldungsTexte.Gebäudewert1914);
                    return produktZugriff.GetGebäudewert1914().Value;

                case BT_ST_ErmittlungsmethodeBasis.Pauschal:
                case BT_ST_ErmittlungsmethodeBasis.Erklaerungswert:
                case BT_ST_ErmittlungsmethodeBasis.Festsumme:
                    {
                        AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetVersicherungssumme(),
                            WohngebäudeSpezifischeMeldungsTexte.Versicherungssumme);
                        return produktZugriff.GetVersicherungssumme().Value;
                    }
            }

            // Reached only for a method in neither case group; the error carries the method value.
            throw
                AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                    WohngebäudeSpezifischeMeldungsTexte.KeineVersicherungssummeFürSummenermittlungsmethode,
                    produktZugriff.GetSummenermittlungsmethode());
        }
    }
}
