/*
 * Picks and builds the premium calculator (IProduktrechner) for a legal-protection product from
 * the BiPRO product data it is given. ErstelleTarifrechner wraps the data in
 * BiPROZugriffProduktRechtsSchutz, checks that a tariff year exists, reads every product flag and
 * XXL-module flag, and passes FA products to RechtsSchutzFAProduktrechnerFabrik. For any other
 * product it walks a fixed priority chain of flags. The first true flag selects one private static
 * helper, which maps the tariff year to a concrete calculator class or throws. The factory keeps
 * no state between calls, so each call depends only on its argument.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz
{
    /// <summary>
    ///     Klasse, die dem anfragenden Objekt einen für die eingegebenen Daten passenden RechtsSchutz-Produktrechner
    ///     zurückgibt.
    /// </summary>
    internal class RechtsSchutzProduktRechnerFabrik : IProduktrechnerFabrik
    {
        /// <summary>
        ///     Erstellt ein Produktrechner-Objekt für die eingegebenen Produktdaten.
        /// </summary>
        /// <param name="produktdaten">Produktdaten</param>
        /// <returns>Eine private Rechtsschutz-Instanz.</returns>
        /// <exception cref="TarifrechnerFehlerdatei.InvaliderAufrufException">
        ///     Steht in der übergebenen Instanz kein passendes Produkt
        ///     zurückgegeben.
        /// </exception>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public IProduktrechner ErstelleTarifrechner(BiPROZugriffProdukt produktdaten)
        {
            // Null is rejected before the wrapper or any getter touches the data, so callers get
            // ArgumentNullException here instead of the validation exceptions used for the other
            // failures.
            if(produktdaten == null)
            {
                throw new ArgumentNullException(nameof(produktdaten));
            }

            // The wrapper supplies the typed flag getters used below. The untyped produktdaten is
            // still what goes to the FA factory and to every calculator constructor.
            var biProProdukt = new BiPROZugriffProduktRechtsSchutz(produktdaten);

            // This runs before the FA branch, so a product without a tariff year fails here even
            // when it would have been handed to the FA factory.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);
            // .Value is read only after the existence check has passed. This int is the switch key
            // passed to every helper below.
            var tarifJahr = produktdaten.GetTarifjahr().Value;

            // All flags are read up front, even for FA products that return before using any of
            // them. A getter that throws therefore fails the whole call, whichever branch would
            // have been taken.
            var mieterUndEigentümerWirdDazugewählt = biProProdukt.GetMieterUndEigentümerRechtsschutzWirdDazuGewählt();
            var istVermieterRechtsSchutzVorhanden = biProProdukt.GetIstVermieterRechtsschutzVorhanden();
            var istFahrerRsVorhanden = biProProdukt.GetIstFahrerRechtsschutzVorhanden();
            var istPrivatBerufsRsVorhanden = biProProdukt.GetIstPrivatBerufsRechtsschutzVorhanden();
            var istPrivatBerufsRechtsschutzAb50Vorhanden = biProProdukt.GetIstPrivatBerufsRechtsschutzAb50Vorhanden();
            var istPrivatBerufsVerkehrsRsTopVorhanden = biProProdukt.GetIstPrivatBerufsVerkehrsRechtsschutzTOPVorhanden();
            var istPrivatBerufsVerkehrsRsEcoVorhanden = biProProdukt.GetIstPrivatBerufsVerkehrsRechtsschutzECOVorhanden();
            var istEinzelfahrzeugeVerkehrsRsVorhanden = biProProdukt.GetIstEinzelfahrzeugeVerkehrsRechtsschutzVorhanden();
            var istAllePKWVersicherungsnehmerVerkehrsRsVorhanden = biProProdukt.GetIstAllePKWVersicherungsnehmerVerkehrsRechtsschutzVorhanden();
            var istStrafRsVorhanden = biProProdukt.GetIstStrafRechtsschutzVorhanden();
            var istTorraniaVerkehrsRechtsschutzVorhanden = biProProdukt.GetIstTorraniaVerkehrsRechtsschutzVorhanden();
            var istVerkehrsrechtsschutzFamilieVorhanden = biProProdukt.GetIstFamilieVerkehrsRechtsschutzVorhanden();
            var verkehrsrechtsschutzFamilieXXLWirdGewählt = biProProdukt.GetVerkehrsrechtsschutzFamilieXXLBausteinWirdGewählt();
            // XXL Bausteine
            var verkehrsrechtsschutzAllePKWVNXXLWirdGewählt = biProProdukt.GetVerkehrsrechtsschutzAllePKWVersicherungsnehmerXXLBausteinWirdGewählt();
            // Each XXL flag that has a base product is tested directly after that base flag in the
            // chain below. When both are true, the base product's calculator is the one built.
            var privatBerufXXLWirdGewählt = biProProdukt.GetPrivatBerufXXLBausteinWirdGewählt();
            var privatBerufVerkehrECOXXLWirdGewählt = biProProdukt.GetPrivatBerufVerkehrECOXXLBausteinWirdGewählt();
            var privatBerufVerkehrTOPXXLWirdGewählt = biProProdukt.GetPrivatBerufVerkehrTOPXXLBausteinWirdGewählt();
            var privatBerufAb50XXLWirdGewählt = biProProdukt.GetPrivatBerufAb50XXLBausteinWirdGewählt();
            var privatBerufVerkehrAb50XXLWirdGewählt = biProProdukt.GetPrivatBerufVerkehrAb50XXLBausteinWirdGewählt();
            var mieterUndEigentümerXXLWirdGewählt = biProProdukt.GetMieterUndEigentümerXXLBausteinWirdGewählt();
            var verkehrsrechtsschutzEinzelfahrzeugeXXLWirdGewählt = biProProdukt.GetVerkehrsrechtsschutzEinzelfahrzeugeXXLBausteinWirdGewählt();

            // FA products leave this factory completely. The FA factory receives the original
            // produktdaten, its result or exception is returned unchanged, and none of the flags
            // read above affect it.
            var istFAProdukt = biProProdukt.IstFAProdukt();
            if(istFAProdukt)
            {
                IProduktrechnerFabrik fabrik = new RechtsSchutzFAProduktrechnerFabrik();
                return fabrik.ErstelleTarifrechner(produktdaten);
            }

            // The order of the checks below is the selection priority: the first true flag wins
            // and later flags are never looked at. For example, with both the Straf and
            // PrivatBeruf flags set, the Straf calculator is returned. Once a flag matches there
            // is no fall-through, so a tariff year its helper rejects ends in an exception rather
            // than in a later product. Reordering these blocks changes the result for products
            // that carry several flags.
            if(istFahrerRsVorhanden)
            {
                return ErstelleProduktRechnerFahrerRechtsSchutz(tarifJahr, produktdaten);
            }
            // Straf ranks second, right after Fahrer, so it wins over every Verkehr, PrivatBeruf,
            // Mieter and Vermieter flag.
            if(istStrafRsVorhanden)
            {
                return ErstelleProduktRechnerStrafRechtsSchutz(tarifJahr, produktdaten);
            }
            // Torrania is tested ahead of the family, all-PKW and single-vehicle Verkehr variants,
            // so a product carrying this flag together with any of them gets the Torrania
            // calculator.
            if(istTorraniaVerkehrsRechtsschutzVorhanden)
            {
                return ErstelleProduktRechnerTorraniaRechtsSchutz(tarifJahr, produktdaten);
            }
            if(istVerkehrsrechtsschutzFamilieVorhanden)
            {
                return ErstelleProduktRechnerVerkehrsRechtsSchutzFürFamilie(tarifJahr, produktdaten);
            }
            // The family XXL calculator is considered only when the family base flag is false. The
            // same base-then-XXL pairing repeats for all-PKW VN, PrivatBeruf, ECO, TOP, Ab50,
            // Mieter und Eigentümer and Einzelfahrzeuge.
            if (verkehrsrechtsschutzFamilieXXLWirdGewählt)
            {
                return ErstelleProduktRechnerVerkehrsRechtsSchutzFürFamilieXXL(tarifJahr, produktdaten);
            }
            if(istAllePKWVersicherungsnehmerVerkehrsRsVorhanden)
            {
                return ErstelleProduktRechnerVerkehrsRechtsSchutzAllePKWVN(tarifJahr, produktdaten);
            }
            if (verkehrsrechtsschutzAllePKWVNXXLWirdGewählt)
            {
                return ErstelleProduktRechnerVerkehrsRechtsSchutzAllePKWVNXXL(tarifJahr, produktdaten);
            }
            // PrivatBeruf base is tested before its XXL variant and before ECO, TOP and both Ab50
            // groups. A product carrying the PrivatBeruf flag plus any of those is therefore
            // priced as plain PrivatBeruf.
            if(istPrivatBerufsRsVorhanden)
            {
                return ErstelleProduktRechnerPrivatBerufsRechtsSchutz(tarifJahr, produktdaten);
            }
            if(privatBerufXXLWirdGewählt)
            {
                return ErstelleProduktRechnerPrivatBerufsRechtsSchutzXXL(tarifJahr, produktdaten);
            }
            if(istPrivatBerufsVerkehrsRsEcoVorhanden)
            {
                return ErstelleProduktRechnerPrivatBerufVerkehrsRechtsSchutzECO(tarifJahr, produktdaten);
            }
            if(privatBerufVerkehrECOXXLWirdGewählt)
            {
                return ErstelleProduktRechnerPrivatBerufVerkehrsRechtsSchutzECOXXL(tarifJahr, produktdaten);
            }
            if(istPrivatBerufsVerkehrsRsTopVorhanden)
            {
                return ErstelleProduktRechnerPrivatBerufVerkehrsRechtsSchutzTOP(tarifJahr, produktdaten);
            }
            if(privatBerufVerkehrTOPXXLWirdGewählt)
            {
                return ErstelleProduktRechnerPrivatBerufVerkehrsRechtsSchutzTOPXXL(tarifJahr, produktdaten);
            }
            // Three Ab50 checks follow in a row: base, XXL, then Verkehr XXL. The first one that
            // is true decides the calculator.
            if(istPrivatBerufsRechtsschutzAb50Vorhanden)
            {
                return ErstelleProduktRechnerPrivatBerufRechtsSchutzAb50(tarifJahr, produktdaten);
            }
            if (privatBerufAb50XXLWirdGewählt)
            {
                return ErstelleProduktRechnerPrivatBerufRechtsSchutzAb50XXL(tarifJahr, produktdaten);
            }
            // Ab50 Verkehr XXL has no base flag of its own in this chain. It is reached only when
            // both the Ab50 base flag and the Ab50 XXL flag are false.
            if (privatBerufVerkehrAb50XXLWirdGewählt)
            {
                return ErstelleProduktRechnerPrivatBerufRechtsSchutzAb50VerkehrXXL(tarifJahr, produktdaten);
            }
            // The Mieter und Eigentümer, Vermieter and single-vehicle products sit at the end of
            // the chain. They are built only when none of the Fahrer, Straf, Torrania, Verkehr or
            // PrivatBeruf flags above is true.
            if(mieterUndEigentümerWirdDazugewählt)
            {
                return ErstelleProduktRechnerMieterUndEigentümerRechtsSchutz(tarifJahr, produktdaten);
            }
            if (mieterUndEigentümerXXLWirdGewählt)
            {
                return ErstelleProduktRechnerMieterUndEigentümerRechtsSchutzXXL(tarifJahr, produktdaten);
            }
            if(istVermieterRechtsSchutzVorhanden)
            {
                return ErstelleProduktRechnerVermieterRechtsSchutz(tarifJahr, produktdaten);
            }
            if(istEinzelfahrzeugeVerkehrsRsVorhanden)
            {
                return ErstelleProduktRechnerVerkehrsRechtsSchutzFahrzeug(tarifJahr, produktdaten);
            }
            if (verkehrsrechtsschutzEinzelfahrzeugeXXLWirdGewählt)
            {
                return ErstelleProduktRechnerVerkehrsRechtsSchutzFahrzeugXXL(tarifJahr, produktdaten);
            }

            // This is reached only when every flag is false. ErstelleFehlermeldung builds the
            // exception and this method throws it, so a null calculator is never returned.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                RechtsSchutzSpezifischeMeldungsTexte.KeinProduktFürLeistungsarBereichUndArt);
        }

        /// <summary>
        /// Shared pattern for the helpers below. Tariff years 201601 and 201701 both build the
        /// product's TarifVersion201601 calculator, and any other year throws
        /// KeinTarifrechnerFürTarifversion. For example, 201701 yields
        /// FahrerRechtsSchutz_22.TarifVersion201601.Produktrechner, while 201604 throws.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerFahrerRechtsSchutz(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch(tarifJahr)
            {
                // The two case labels share one body. Adding a year that needs a different
                // calculator means splitting them into separate cases.
                case 201601:
                case 201701:
                    return new FahrerRechtsSchutz_22.TarifVersion201601.Produktrechner(produktDaten);
                // The error receives the rejected tariff year, KeineWeitereSparte_0 and a product
                // text, so the message names both the year and the product that had no calculator.
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.ProduktFahrerRS);
            }
        }

        /// <summary>
        /// Selected only after every Fahrer, Straf, Torrania, Verkehr and PrivatBeruf flag is
        /// false. It still wins over the Mieter und Eigentümer XXL flag and everything after it.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerMieterUndEigentümerRechtsSchutz(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch(tarifJahr)
            {
                case 201601:
                case 201701:
                    return new MieterUndEigentümerRechtsSchutz.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.ProduktMieterUndEigentümerRS);
            }
        }

        /// <summary>
        /// Built when the Mieter und Eigentümer base flag is false and this XXL flag is true. Its
        /// error text is the XXL-specific one, so a failure shows which of the two variants was
        /// chosen.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerMieterUndEigentümerRechtsSchutzXXL(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch (tarifJahr)
            {
                case 201601:
                case 201701:
                    return new TarifrechnerOBRENIX.Rechner.RechtsSchutz.MieterUndEigentümerRechtsSchutzXXL.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.XXLMieterUndEigentümer);
            }
        }

        /// <summary>
        /// Ab50 base is tested before both Ab50 XXL flags, so a product carrying the base flag and
        /// an XXL flag is priced here.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerPrivatBerufRechtsSchutzAb50(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch(tarifJahr)
            {
                case 201601:
                case 201701:
                    return new RechtsSchutzAb50.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.ProduktPrivatRechtsschutzAb50);
            }
        }

        /// <summary>
        /// This is the last of the three Ab50 checks. It is built only when neither the Ab50 base
        /// flag nor the Ab50 XXL flag is true.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerPrivatBerufRechtsSchutzAb50VerkehrXXL(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch (tarifJahr)
            {
                case 201601:
                case 201701:
                    return new TarifrechnerOBRENIX.Rechner.RechtsSchutz.RechtsSchutzAb50VerkehrXXL.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.XXLRechtsschutzAb50Verkehr);
            }
        }

        /// <summary>
        /// Ab50 XXL sits between the Ab50 base check and the Ab50 Verkehr XXL check, so it wins
        /// only over the latter.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerPrivatBerufRechtsSchutzAb50XXL(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch (tarifJahr)
            {
                case 201601:
                case 201701:
                    return new TarifrechnerOBRENIX.Rechner.RechtsSchutz.RechtsSchutzAb50XXL.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.XXLRechtsschutzAb50);
            }
        }

        /// <summary>
        /// This calculator is returned whenever the PrivatBeruf base flag is true and no earlier
        /// Fahrer, Straf, Torrania or Verkehr flag matched.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerPrivatBerufsRechtsSchutz(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch(tarifJahr)
            {
                case 201601:
                case 201701:
                    return new PrivatBerufsRechtSchutz_25.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.ProduktPrivatBerufsRS);
            }
        }

        /// <summary>
        /// Used when the PrivatBeruf base flag is false and its XXL flag is true. Both accepted
        /// years map to the XXL TarifVersion201601 class.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerPrivatBerufsRechtsSchutzXXL(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch (tarifJahr)
            {
                case 201601:
                case 201701:
                    return new TarifrechnerOBRENIX.Rechner.RechtsSchutz.PrivatBerufsRechtsSchutzXXL.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.XXLPrivatBerufsRS);
            }
        }

        /// <summary>
        /// ECO is tested before TOP, so a product with both the ECO and TOP flags is priced as ECO.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerPrivatBerufVerkehrsRechtsSchutzECO(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch(tarifJahr)
            {
                case 201601:
                case 201701:
                    return new PrivatBerufVerkehrsRechtsSchutzECO_26.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.ProduktPrivatBerufVerkehrsRSECO);
            }
        }

        /// <summary>
        /// Reached only when the ECO base flag is false. It still comes before both TOP checks, so
        /// the ECO XXL flag wins over TOP as well.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerPrivatBerufVerkehrsRechtsSchutzECOXXL(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch (tarifJahr)
            {
                case 201601:
                case 201701:
                    return new TarifrechnerOBRENIX.Rechner.RechtsSchutz.PrivatBerufVerkehrsRechtsschutzECOXXL.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.XXLPrivatBerufVerkehrsRSECO);
            }
        }

        /// <summary>
        /// TOP base is tested only after both ECO checks have failed, and it comes before the TOP
        /// XXL check.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerPrivatBerufVerkehrsRechtsSchutzTOP(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch(tarifJahr)
            {
                case 201601:
                case 201701:
                    return new PrivatBerufVerkehrsRechtsSchutzTOP_26.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.ProduktPrivatBerufVerkehrsRSTOP);
            }
        }

        /// <summary>
        /// This is the last of the PrivatBeruf Verkehr variants before the Ab50 group starts.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerPrivatBerufVerkehrsRechtsSchutzTOPXXL(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch (tarifJahr)
            {
                case 201601:
                case 201701:
                    return new TarifrechnerOBRENIX.Rechner.RechtsSchutz.PrivatBerufVerkehrsRechtsSchutzTOPXXL.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.XXLPrivatBerufVerkehrsRSTOP);
            }
        }

        /// <summary>
        /// Torrania is the only module keyed to 201604; it accepts neither 201601 nor 201701. A new
        /// Torrania version needs its own case here.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerTorraniaRechtsSchutz(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch(tarifJahr)
            {
                // A product whose Torrania flag is set but whose year is not listed here throws at
                // the default branch below, because the factory does not try any later flag.
                case 201604:
                    return new Torrania.TarifVersion201604.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.ProduktTorrania);
            }
        }

        /// <summary>
        /// Selected for any product whose Fahrer flag is false and whose Straf flag is true,
        /// regardless of the flags that follow.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerStrafRechtsSchutz(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch(tarifJahr)
            {
                case 201601:
                case 201701:
                    return new StrafRechtsSchutz.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.ProduktStrafRS);
            }
        }

        /// <summary>
        /// The all-PKW VN base is tested after Torrania and both family checks, so any of those
        /// flags takes precedence over it.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerVerkehrsRechtsSchutzAllePKWVN(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch(tarifJahr)
            {
                case 201601:
                case 201701:
                    return new VerkehrsRechtsSchutzAllePKWVN_21.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.ProduktVerkehrsRSAllePKWVN);
            }
        }

        /// <summary>
        /// Built only when the all-PKW VN base flag is false. This is the last Verkehr check before
        /// the PrivatBeruf group.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerVerkehrsRechtsSchutzAllePKWVNXXL(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch (tarifJahr)
            {
                case 201601:
                case 201701:
                    return new TarifrechnerOBRENIX.Rechner.RechtsSchutz.VerkehrsRechtsSchutzAllePKWVNXXL.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.XXLVerkehrsRSAllePKWVN);
            }
        }

        /// <summary>
        /// Einzelfahrzeuge base is the second-to-last check in the chain, reached only when every
        /// other flag, including Vermieter, is false.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerVerkehrsRechtsSchutzFahrzeug(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch(tarifJahr)
            {
                case 201601:
                case 201701:
                    return new VerkehrsRechtsSchutzFahrzeug_21.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.ProduktVerkehrsRSFahrzeug);
            }
        }

        /// <summary>
        /// This is the last candidate before the chain gives up and throws the no-product error.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerVerkehrsRechtsSchutzFahrzeugXXL(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch (tarifJahr)
            {
                case 201601:
                case 201701:
                    return new TarifrechnerOBRENIX.Rechner.RechtsSchutz.VerkehrsRechtsSchutzFahrzeugXXL.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.XXLVerkehrsRSFahrzeug);
            }
        }

        /// <summary>
        /// The family Verkehr base ranks after Torrania and ahead of the family XXL and all-PKW VN
        /// checks.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerVerkehrsRechtsSchutzFürFamilie(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch (tarifJahr)
            {
                case 201601:
                case 201701:
                    return new VerkehrsRechtsSchutzFürFamilie_21.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                        AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0,
                        RechtsSchutzSpezifischeMeldungsTexte.ProduktVerkehrsRSFürFamilie);
            }
        }

        /// <summary>
        /// Reached only when the family base flag is false and Torrania did not match. Its error
        /// text is the XXL-specific family text.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerVerkehrsRechtsSchutzFürFamilieXXL(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch (tarifJahr)
            {
                case 201601:
                case 201701:
                    return new TarifrechnerOBRENIX.Rechner.RechtsSchutz.VerkehrsRechtsSchutzFürFamilieXXL.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                        AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0,
                        RechtsSchutzSpezifischeMeldungsTexte.XXLVerkehrsRSFürFamilie);
            }
        }

        /// <summary>
        /// Vermieter is tested after both Mieter und Eigentümer flags and before the single-vehicle
        /// ones, so a product carrying both a Mieter and a Vermieter flag gets the Mieter
        /// calculator.
        /// </summary>
        private static IProduktrechner ErstelleProduktRechnerVermieterRechtsSchutz(int tarifJahr, BiPROZugriffProdukt produktDaten)
        {
            switch(tarifJahr)
            {
                case 201601:
                case 201701:
                    return new VermieterRechtsSchutz_29.TarifVersion201601.Produktrechner(produktDaten);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, tarifJahr, DM.Zendelio.Tarifierung.BT_ST_WeitereSparte.KeineWeitereSparte_0, RechtsSchutzSpezifischeMeldungsTexte.ProduktVermieterRS);
            }
        }
    }
}
