/*
 * Chooses the premium calculator for a motor insurance product from the tariff generation and the
 * package chosen in the BiPRO product data. The method first checks that both values exist. It
 * then wraps the generic product data in the motor-specific access object and passes that object
 * to the selected Produktrechner. Package-specific calculators are tested first, each with its own
 * earliest generation. Anything else falls back to a calculator chosen by generation range alone,
 * and a generation older than every range raises an error.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ
{
    /// <summary>
    /// Diese Klasse erstellt abhängig vom Tarif und den gewählten Paketen in BiPRODaten die passende Rechenklasse.
    /// </summary>
    /// <remarks>TFS2228T93: Torrania eingefügt</remarks>
    internal class KFZProduktRechnerFabrik : IProduktrechnerFabrik
    {
        /// <summary>
        /// Erstellt abhängig vom Tarif und den gewählten Paketen in BiPRODaten die passende Rechenklasse.
        /// </summary>
        /// <remarks>TFS2228T93: Torrania eingefügt</remarks>
        public IProduktrechner ErstelleTarifrechner(BiPROZugriffProdukt produktdaten)
        {
            if (produktdaten == null)
            {
                throw new ArgumentNullException("produktdaten");
            }
            // Both values are checked before the generation's .Value is read and the package is
            // compared below.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetTarifgeneration(), AllgemeineMeldungstexte.Tarifgeneration);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetPaket(), AllgemeineMeldungstexte.Paket);
            DateTime tarifgeneration = produktdaten.GetTarifgeneration().Value;
            BT_EnumPaketBasis paket = produktdaten.GetPaket();
            // All calculators receive the motor-specific wrapper, not the generic product data
            // passed in.
            var produktdatenKFZ=new BiPROZugriffProduktKFZ(produktdaten);
            // Branch order matters: the package checks come before the generic generation ranges,
            // so a matching package with a new enough generation never reaches the generic
            // calculators. An AktionFestpreistarif request whose generation is new enough for the
            // generic newer range, but older than its own threshold, falls through to
            // TarifVersion201604.
            if (tarifgeneration >= new DateTime(2016, 4, 15) && paket == BT_EnumPaketErweitert.Torrania)
            {
                return new Torrania.TarifVersion201604.Produktrechner(produktdatenKFZ);
            }
            else if (tarifgeneration >= new DateTime(2013, 4, 15) && paket == BT_EnumPaketErweitert.FahrerPlus)
            {
                return new FahrerPlus.TarifVersion201304.Produktrechner(produktdatenKFZ);
            }
            else if (tarifgeneration >= new DateTime(2011, 8, 1) && paket == BT_EnumPaketErweitert.FordHaendlerdienstHaftungsreduzierung_FHD)
            {
                return new FHD.TarifVersion201108.Produktrechner(produktdatenKFZ);
            }
            else if (tarifgeneration >= new DateTime(2011, 1, 1) && paket == BT_EnumPaketErweitert.Mobi)
            {
                return new Mobi.TarifVersion201101.MobiProduktrechner(produktdatenKFZ);
            }
            else if (tarifgeneration >= new DateTime(2016, 7, 1) && paket == BT_EnumPaketErweitert.AktionFestpreistarif)
            {
                return new FestpreistarifRenaultNissan.TarifVersion201604.Produktrechner(produktdatenKFZ);
            }
            else if (tarifgeneration >= new DateTime(2015, 4, 15)
                     && tarifgeneration < new DateTime(2016, 4, 15))
            {
                return new TarifVersion201504.Produktrechner(produktdatenKFZ);
            }
            else if (tarifgeneration >= new DateTime(2016, 4, 15))
            {
                return new TarifVersion201604.Produktrechner(produktdatenKFZ);
            }
            else
            {
                // This is reached only when no branch above matched, for example a Mobi request
                // older than its threshold that is also older than the TarifVersion201504 range.
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.VersicherungsBeginnVorErsterBekannterTarifVersion, produktdaten.GetSparte());
            }
        }
    }
}
