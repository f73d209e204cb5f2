/*
 * Chooses the calculator for an accident product from its tariff year and its package or
 * coverages. ErstelleTarifrechner checks the tariff year, then tests the product kinds in a fixed
 * order and hands off to a per-product method. Each of these methods maps the year to one
 * Produktrechner class, for example BieneMajaKompakt only for 201303 and UnfallSchutzKomfort only
 * for 201701. Family protection branches further by tariff year, by which insured sum is present
 * and by the insured person's age. A product or year without a match ends in an exception built by
 * AllgemeinesPrüfungsModul, and the class holds no state.
 */
using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.BieneMajaKompakt.TarifVersion201303;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.HandwerkerSchutz.TarifVersion201303;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.KinderInvaliditätsschutz.TarifVersion201701;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.ReitsportUnfallSchutz.TarifVersion201303;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.SportbootUnfallSchutz.TarifVersion201303;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.StationäreZusatzversicherungBeiUnfall.TarifVersion201501;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKompakt.TarifVersion201701;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzMobil.TarifVersion201701;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzTorrania.TarifVersion201604;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Invaliditätsschutz.TarifVersion201501;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Rente.TarifVersion201501;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Rente80Plus.TarifVersion201501;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Unfallschutz.TarifVersion201707;
using Produktrechner = SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Invaliditätsschutz.TarifVersion201501.Produktrechner;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall
{
    /// <summary>BehandelnUnfallbezogenen Paketarten bzgl. ihrer Produktrechnerfabriken</summary>
    class UnfallProduktrechnerFabrik : IProduktrechnerFabrik
    {
        /// <summary>
        /// The chosen calculator is constructed with the same produktdaten and reads the product
        /// data itself; this method only selects the class.
        /// </summary>
        public IProduktrechner ErstelleTarifrechner(BiPROZugriffProdukt produktdaten)
        {
            if (produktdaten == null)
            {
                throw new ArgumentNullException("produktdaten");
            }

            // Runs the existence check on the tariff year before the next line reads its Value
            // without testing HasValue.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);
            // The tariff year is an integer such as 201303 or 201701. The per-product switches
            // match it exactly, and family protection compares it numerically against 201501.
            int sicheresTarifJahr = produktdaten.GetTarifjahr().Value;

            // Family protection is tested first, so an FA product never reaches the checks below,
            // even if its package value would match one of them.
            if (produktdaten.IstFAProdukt())
            {
                return ErstelleTarifrechnerFürFamilienschutz(sicheresTarifJahr, produktdaten);
            }

            // This product is detected by a coverage of type UnfallKinderInvaliditaet_0309 rather
            // than by package. It is tested before all package checks, so a product carrying this
            // coverage gets the children's invalidity calculator whatever its package is.
            if (IstKinderInvaliditätsSchutz(produktdaten))
            {
                return ErstelleTarifRechnerKinderInvaliditätsschutz(sicheresTarifJahr, produktdaten);
            }

            if (IstUnfallSchutzKomfort(produktdaten))
            {
                return ErstelleTarifRechnerUnfallSchutzKomfort(sicheresTarifJahr, produktdaten);
            }

            if (IstUnfallSchutzKompakt(produktdaten))
            {
                return ErstelleTarifRechnerUnfallSchutzKompakt(sicheresTarifJahr, produktdaten);
            }

            if (IstUnfallSchutzMobil(produktdaten))
            {
                return ErstelleTarifRechnerUnfallSchutzMobil(sicheresTarifJahr, produktdaten);
            }

            if (IstUnfallSchutzTorrania(produktdaten))
            {
                return ErstelleTarifRechnerUnfallSchutzTorrania(sicheresTarifJahr, produktdaten);
            }

            if (IstHandwerkerSchutz(produktdaten))
            {
                return ErstelleTarifrechnerHandwerkerSchutz(sicheresTarifJahr, produktdaten);
            }

            if (IstBieneMajaKompakt(produktdaten))
            {
                return ErstelleTarifRechnerBieneMajaKompakt(sicheresTarifJahr, produktdaten);
            }
            
            if (IstStationäreZusatzversicherungBeiUnfall(produktdaten))
            {
                return ErstelleTarifrechnerFürStationäreZusatzversicherung(sicheresTarifJahr, produktdaten);
            }

            if (IstSonderwagnisSportboot(produktdaten))
            {
                return ErstelleTarifrechnerFürSonderwagnisSportboot(sicheresTarifJahr, produktdaten);
            }

            if (IstSonderwagnisReitsport(produktdaten))
            {
                return ErstelleTarifrechnerFürSonderwagnisReitsport(sicheresTarifJahr, produktdaten);
            }

            // Reached when no product kind matched. The null-conditional lets the error message be
            // built even when no package is set.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürPaket, produktdaten.GetPaket()?.Wert, BT_ST_Sparte.Unfall_030);
        }

        /// <summary>
        /// Only tariff year 201303 exists for BieneMajaKompakt. Any other year, for example 201701,
        /// throws with the year and the package value in the message.
        /// </summary>
        private static IProduktrechner ErstelleTarifRechnerBieneMajaKompakt(int sicheresTarifJahr, BiPROZugriffProdukt produktdaten)
        {
            switch (sicheresTarifJahr)
            {
                case 201303:
                    return new BieneMajaKompakt.TarifVersion201303.Produktrechner(produktdaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, sicheresTarifJahr, BT_ST_Sparte.Unfall_030, produktdaten.GetPaket().Wert);
            }
        }

        /// <summary>
        /// Produktrechner here refers to the Invaliditätsschutz 201501 calculator through the using
        /// alias. 201501 is the only accepted year, and the error names family protection instead
        /// of a package.
        /// </summary>
        private static IProduktrechner ErstelleTarifRechnerFamilienschutzInvaliditätsschutz(int sicheresTarifJahr, BiPROZugriffProdukt unfallZugriff)
        {
            switch (sicheresTarifJahr)
            {
                case 201501:
                    return new Produktrechner(unfallZugriff);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, sicheresTarifJahr, BT_ST_Sparte.Unfall_030, AllgemeineMeldungstexte.FamilienSchutz);
            }
        }

        /// <summary>
        /// For 201501, chooses between two pension calculators by the insured person's age taken
        /// from the FA data. The age is read before the year is checked, so it is fetched even when
        /// the year then throws.
        /// </summary>
        private static IProduktrechner ErstelleTarifRechnerFamilienschutzRente(int sicheresTarifJahr, BiPROZugriffProdukt produktdaten)
        {
            BiPROZugriffProduktUnfall zugriffUnfall = new BiPROZugriffProduktUnfall(produktdaten);
            int? alterDerGeschädigten = zugriffUnfall.GetAlterDerVersichertenPersonFürFA();
            switch (sicheresTarifJahr)
            {
                case 201501:
                    // Only an age above 79 selects Rente80Plus. An age of 80 goes there, while 79
                    // or a missing age falls through to the ordinary Rente calculator.
                    if (alterDerGeschädigten.HasValue && alterDerGeschädigten > 79)
                    {
                        return new RechnerFA.Unfall.Rente80Plus.TarifVersion201501.Produktrechner(produktdaten);
                    }

                    return new RechnerFA.Unfall.Rente.TarifVersion201501.Produktrechner(produktdaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, sicheresTarifJahr, BT_ST_Sparte.Unfall_030, AllgemeineMeldungstexte.FamilienSchutz);
            }
        }

        /// <summary>
        /// Routes family protection products. Newer tariff years go to a single calculator, while
        /// older ones are split into pension or invalidity by which insured sum is present.
        /// </summary>
        private static IProduktrechner ErstelleTarifrechnerFürFamilienschutz(int sicheresTarifJahr, BiPROZugriffProdukt produktdaten)
        {
            // Every year above 201501 takes this path regardless of the pension or invalidity
            // sums. For example, 201707 gets the Unfallschutz calculator, while 201601 reaches
            // that method and throws.
            if (sicheresTarifJahr > 201501)
            {
                return ErstelleTarifrechnerUnfallschutzFamilienschutzNeueProduktwelt(sicheresTarifJahr, produktdaten);
            }

            // Exactly one of the two sums must be present. If both are present or both are absent,
            // the two tests give equal results and this throws.
            if (IstFARente(produktdaten) == IstFAInvaliditätsschutz(produktdaten))
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, sicheresTarifJahr, BT_ST_Sparte.Unfall_030, AllgemeineMeldungstexte.FamilienSchutz);
            }

            // Years up to 201501 continue here, but both called methods accept only 201501, so for
            // example 201303 throws there.
            if (IstFARente(produktdaten))
            {
                return ErstelleTarifRechnerFamilienschutzRente(sicheresTarifJahr, produktdaten);
            }
            else
            {
                return ErstelleTarifRechnerFamilienschutzInvaliditätsschutz(sicheresTarifJahr, produktdaten);
            }
        }

        /// <summary>
        /// Only 201303 is accepted for the riding sport package; other years throw with the package
        /// value.
        /// </summary>
        private static IProduktrechner ErstelleTarifrechnerFürSonderwagnisReitsport(int sicheresTarifJahr, BiPROZugriffProdukt produktdaten)
        {
            switch (sicheresTarifJahr)
            {
                case 201303:
                    return new ReitsportUnfallSchutz.TarifVersion201303.Produktrechner(produktdaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, sicheresTarifJahr, BT_ST_Sparte.Unfall_030, produktdaten.GetPaket().Wert);
            }
        }

        /// <summary>
        /// Only 201303 is accepted for the sport boat package; other years throw with the package
        /// value.
        /// </summary>
        private static IProduktrechner ErstelleTarifrechnerFürSonderwagnisSportboot(int sicheresTarifJahr, BiPROZugriffProdukt produktdaten)
        {
            switch (sicheresTarifJahr)
            {
                case 201303:
                    return new SportbootUnfallSchutz.TarifVersion201303.Produktrechner(produktdaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, sicheresTarifJahr, BT_ST_Sparte.Unfall_030, produktdaten.GetPaket().Wert);
            }
        }

        /// <summary>
        /// Only 201501 is accepted for the stationary supplementary insurance package; other years
        /// throw with the package value.
        /// </summary>
        private static IProduktrechner ErstelleTarifrechnerFürStationäreZusatzversicherung(int sicheresTarifJahr, BiPROZugriffProdukt produktdaten)
        {
            switch (sicheresTarifJahr)
            {
                case 201501:
                    return new StationäreZusatzversicherungBeiUnfall.TarifVersion201501.Produktrechner(produktdaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, sicheresTarifJahr, BT_ST_Sparte.Unfall_030, produktdaten.GetPaket().Wert);
            }
        }

        /// <summary>
        /// Only 201303 is accepted for HandwerkerSchutz; other years throw with the package value.
        /// </summary>
        private static IProduktrechner ErstelleTarifrechnerHandwerkerSchutz(int sicheresTarifJahr, BiPROZugriffProdukt produktdaten)
        {
            switch (sicheresTarifJahr)
            {
                case 201303:
                    return new HandwerkerSchutz.TarifVersion201303.Produktrechner(produktdaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, sicheresTarifJahr, BT_ST_Sparte.Unfall_030, produktdaten.GetPaket().Wert);
            }
        }

        /// <summary>
        /// Only 201701 is accepted. The error names the product with a fixed product text rather
        /// than the package value.
        /// </summary>
        private static IProduktrechner ErstelleTarifRechnerKinderInvaliditätsschutz(int sicheresTarifJahr, BiPROZugriffProdukt produktdaten)
        {
            switch (sicheresTarifJahr)
            {
                case 201701:
                    return new KinderInvaliditätsschutz.TarifVersion201701.Produktrechner(produktdaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                        AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, sicheresTarifJahr, BT_ST_Sparte.Unfall_030, UnfallspezifischeMeldungstexte.ProduktKinderInvaliditätsschutz);
            }
        }

        /// <summary>
        /// Only 201707 is supported here, so any other year above 201501 throws with the family
        /// protection text.
        /// </summary>
        private static IProduktrechner ErstelleTarifrechnerUnfallschutzFamilienschutzNeueProduktwelt(int sicheresTarifJahr, BiPROZugriffProdukt produktdaten)
        {
            switch (sicheresTarifJahr)
            {
                case 201707:
                    return new RechnerFA.Unfall.Unfallschutz.TarifVersion201707.Produktrechner(produktdaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, sicheresTarifJahr, BT_ST_Sparte.Unfall_030, AllgemeineMeldungstexte.FamilienSchutz);
            }
        }

        /// <summary>
        /// Only 201701 is accepted for the Komfort package; other years throw with the package
        /// value.
        /// </summary>
        private static IProduktrechner ErstelleTarifRechnerUnfallSchutzKomfort(int sicheresTarifJahr, BiPROZugriffProdukt produktdaten)
        {
            switch (sicheresTarifJahr)
            {
                case 201701:
                    return new UnfallSchutzKomfort.TarifVersion201701.Produktrechner(produktdaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, sicheresTarifJahr, BT_ST_Sparte.Unfall_030, produktdaten.GetPaket().Wert);
            }
        }

        /// <summary>
        /// Only 201701 is accepted for the Kompakt package; other years throw with the package
        /// value.
        /// </summary>
        private static IProduktrechner ErstelleTarifRechnerUnfallSchutzKompakt(int sicheresTarifJahr, BiPROZugriffProdukt produktdaten)
        {
            switch (sicheresTarifJahr)
            {
                case 201701:
                    return new UnfallSchutzKompakt.TarifVersion201701.Produktrechner(produktdaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, sicheresTarifJahr, BT_ST_Sparte.Unfall_030, produktdaten.GetPaket().Wert);
            }
        }

        /// <summary>
        /// Only 201701 is accepted for the Mobil package; other years throw with the package value.
        /// </summary>
        private static IProduktrechner ErstelleTarifRechnerUnfallSchutzMobil(int sicheresTarifJahr, BiPROZugriffProdukt produktdaten)
        {
            switch (sicheresTarifJahr)
            {
                case 201701:
                    return new UnfallSchutzMobil.TarifVersion201701.Produktrechner(produktdaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, sicheresTarifJahr, BT_ST_Sparte.Unfall_030, produktdaten.GetPaket().Wert);
            }
        }

        /// <summary>
        /// 201604 is the only supported year here. The error uses a fixed product text rather than
        /// the package value.
        /// </summary>
        private static IProduktrechner ErstelleTarifRechnerUnfallSchutzTorrania(int sicheresTarifJahr, BiPROZugriffProdukt produktdaten)
        {
            switch (sicheresTarifJahr)
            {
                case 201604:
                    return new UnfallSchutzTorrania.TarifVersion201604.Produktrechner(produktdaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, sicheresTarifJahr, BT_ST_Sparte.Unfall_030, UnfallspezifischeMeldungstexte.ProduktUnfallSchutzTorrania);
            }
        }

        /// <summary>
        /// Like the other package tests, compares GetPaket() with a single BT_EnumPaketErweitert
        /// member.
        /// </summary>
        private static bool IstBieneMajaKompakt(BiPROZugriffProdukt produktdaten)
        {
            return produktdaten.GetPaket() == BT_EnumPaketErweitert.BieneMajaKompakt;
        }

        /// <summary>
        /// Each call wraps the product data in a new accident accessor. The result is true when an
        /// invalidity insured sum is present, whatever its amount, zero included.
        /// </summary>
        private static bool IstFAInvaliditätsschutz(BiPROZugriffProdukt produktdaten)
        {
            BiPROZugriffProduktUnfall zugriffUnfall = new BiPROZugriffProduktUnfall(produktdaten);
            return zugriffUnfall.GetInvaliditätsleistungVersicherungssumme().HasValue;
        }

        /// <summary>
        /// True when a pension insured sum is present. ErstelleTarifrechnerFürFamilienschutz
        /// compares this with IstFAInvaliditätsschutz to require exactly one of the two.
        /// </summary>
        private static bool IstFARente(BiPROZugriffProdukt produktdaten)
        {
            BiPROZugriffProduktUnfall zugriffUnfall = new BiPROZugriffProduktUnfall(produktdaten);
            return zugriffUnfall.GetRenteVersicherungssumme().HasValue;
        }

        private static bool IstHandwerkerSchutz(BiPROZugriffProdukt produktdaten)
        {
            return produktdaten.GetPaket() == BT_EnumPaketErweitert.HandwerkerSchutz;
        }

        /// <summary>
        /// Unlike the package tests, checks whether the product has a coverage with the given type
        /// id.
        /// </summary>
        private static bool IstKinderInvaliditätsSchutz(BiPROZugriffProdukt produktdaten)
        {
            return produktdaten.IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.UnfallKinderInvaliditaet_0309);
        }

        private static bool IstSonderwagnisReitsport(BiPROZugriffProdukt produktdaten)
        {
            return produktdaten.GetPaket() == BT_EnumPaketErweitert.ReitsportUnfallSchutz;
        }

        private static bool IstSonderwagnisSportboot(BiPROZugriffProdukt produktdaten)
        {
            return produktdaten.GetPaket() == BT_EnumPaketErweitert.SportbootUnfallSchutz;
        }

        private static bool IstStationäreZusatzversicherungBeiUnfall(BiPROZugriffProdukt produktdaten)
        {
            return produktdaten.GetPaket() == BT_EnumPaketErweitert.StationaereZusatzversicherungBeiUnfall;
        }

        private static bool IstUnfallSchutzKomfort(BiPROZugriffProdukt produktdaten)
        {
            return produktdaten.GetPaket() == BT_EnumPaketErweitert.Komfort;
        }

        private static bool IstUnfallSchutzKompakt(BiPROZugriffProdukt produktdaten)
        {
            return produktdaten.GetPaket() == BT_EnumPaketErweitert.Kompakt;
        }

        private static bool IstUnfallSchutzMobil(BiPROZugriffProdukt produktdaten)
        {
            return produktdaten.GetPaket() == BT_EnumPaketErweitert.Mobil;
        }

        private static bool IstUnfallSchutzTorrania(BiPROZugriffProdukt produktdaten)
        {
            return produktdaten.GetPaket() == BT_EnumPaketErweitert.Torrania;
        }
    }
}
