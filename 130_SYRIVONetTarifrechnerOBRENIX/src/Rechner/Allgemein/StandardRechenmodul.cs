/*
 * Computes intermediate premium results (Zwischenergebnis) from a per mille rate, a euro rate, a
 * percentage or a factor, and rounds them with one of several ERundungsart modes. Instance methods
 * read a row from the Beitragstabelle held in the single field. Where an
 * IBeitragstabellenZugriffsdatenFabrik is given, they also read a second row whose Faktor scales
 * both rates. Static methods work only on the values passed in. Most paths end in the private euro
 * and per mille builders, optionally add a base sum through ErweitereErgebnisUmAdditionsbasis, and
 * round through RundeGemäßRundungsart.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    internal class StandardRechenmodul : IDisposable
    {
        /// <summary>
        /// Every instance method that reads a row uses this object. Dispose(true) disposes it and
        /// sets it to null, after which those methods cannot be used; the static helpers still
        /// work.
        /// </summary>
        private Persistenz.Beitragstabelle beitragstabelle = new Persistenz.Beitragstabelle();

        /// <summary>
        /// The finalizer passes false, which releases nothing, so the table is only disposed
        /// through the public Dispose.
        /// </summary>
        ~StandardRechenmodul()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Multiplies the value by the row's Faktor and rounds: 200 with Faktor 1.25 gives 250.00.
        /// The factor and the unrounded base are kept on the result, and BasisAddition is 0 because
        /// nothing is added.
        /// </summary>
        public Zwischenergebnis MultipliziereFaktorAusBeitragstabelle(decimal wertZurBeitragsermittlung, DatenFürBeitragstabellenzugriff datenFürBeitragstabelle, ERundungsart rundungsart)
        {
            Persistenz.DatenAusBeitragstabelle daten = beitragstabelle.GreifeAufBeitragstabelleZu(datenFürBeitragstabelle);
            Zwischenergebnis ergebnis = new Zwischenergebnis
            {
                Ergebnis = RundeGemäßRundungsart(wertZurBeitragsermittlung * daten.Faktor, rundungsart),
                BasisAddition = 0,
                BasisZurProzentwertermittlung = wertZurBeitragsermittlung,
                Faktor = daten.Faktor,
                Text = daten.Erläuterung,
                Typ = EZwischenergebnistyp.Faktormultiplikation
            };
            return ergebnis;
        }

        /// <summary>
        /// Returns only the percentage share of the sum, not the sum plus the change: 500 at 20
        /// gives 100.00. The sum is stored as BasisAddition but is not added to Ergebnis.
        /// </summary>
        internal static Zwischenergebnis BerechneÄnderungDerSummeAufProzentwert(decimal zwischensumme, decimal prozentwert, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            Zwischenergebnis ergebnis = new Zwischenergebnis();
            ergebnis.BasisAddition = zwischensumme;
            ergebnis.Prozentwert = prozentwert;
            ergebnis.Ergebnis = zwischensumme * prozentwert / 100;
            ergebnis.Ergebnis = RundeGemäßRundungsart(ergebnis.Ergebnis, rundungsart);
            ergebnis.Typ = EZwischenergebnistyp.VeränderungAufProzentwert;
            return ergebnis;
        }

        internal static Zwischenergebnis BerechneBeitragAufPromillebasis(decimal wertZurBeitragsermittlung, decimal promillesatz, ERundungsart rundungsart)
        {
            // Uses an adjustment factor of 1, so the stored per mille value is the rate itself.
            return BerechneBeitragAufPromillebasis(wertZurBeitragsermittlung, promillesatz, 1, rundungsart);
        }

        /// <summary>
        /// Counts both the start and the end month. Converted values 3 and 5 give 3. With 11 and 2
        /// the period wraps over the year end and gives 12 - 11 + 1 + 2 = 4. Equal months give 1.
        /// </summary>
        internal static int BerechneLaufzeitInMonaten(BT_ST_Monat monatBeginn, BT_ST_Monat monatEnde)
        {
            int beginn = AllgemeinesPrüfungsModul.KonvertiereEnumZuInt<BT_ST_Monat>(monatBeginn);
            int ende = AllgemeinesPrüfungsModul.KonvertiereEnumZuInt<BT_ST_Monat>(monatEnde);
            if (beginn <= ende)
            {
                return ende - beginn + 1;
            }
            else
            {
                return 12 - beginn + 1 + ende;
            }
        }

        /// <summary>
        /// Builds the euro amount on a base of 1 with factor 1 and no rounding, then adds
        /// wertZurAddition and rounds the sum once with rundungsart: 1000 plus a rate of 25 gives
        /// 1025. The Typ stays Addition.
        /// </summary>
        internal static Zwischenergebnis BerechneZuAbschlagAufEurobasis(decimal wertZurAddition, decimal eurosatz, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            Zwischenergebnis ergebnis = BerechneBeitragAufEurobasis(1, eurosatz, 1, ERundungsart.NichtRunden);
            ErweitereErgebnisUmAdditionsbasis(ref ergebnis, wertZurAddition, rundungsart);
            return ergebnis;
        }

        internal static Zwischenergebnis BerechneZuAbschlagAufProzentbasis(decimal bezugssumme, decimal prozentsatz, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            // Uses the same sum both as the base for the percentage and as the amount it is added
            // to.
            return BerechneZuAbschlagAufProzentbasis(bezugssumme, bezugssumme, prozentsatz, rundungsart);
        }

        /// <summary>
        /// Multiplying by 10 turns the percentage into a per mille rate for the shared builder. 5 %
        /// on 400 becomes 50 ‰ and gives 20.00; adding 400 yields 420.00. Only the percentage part
        /// goes through rundungsart, and the addition is not rounded again.
        /// </summary>
        internal static Zwischenergebnis BerechneZuAbschlagAufProzentbasis(decimal wertZurProzentsatzberechnung, decimal wertZurErgebnisaddition, decimal prozentsatz, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            Zwischenergebnis ergebnis = BerechneBeitragAufPromillebasis(wertZurProzentsatzberechnung, prozentsatz * 10, rundungsart);
            ErweitereErgebnisUmAdditionsbasis(ref ergebnis, wertZurErgebnisaddition);
            ergebnis.Typ = EZwischenergebnistyp.ZuAbschlagÜberFreienProzentwert;
            return ergebnis;
        }

        /// <summary>
        /// When ÄnderungInEuro is below the minimum, the result is rebuilt as a plain euro
        /// surcharge of exactly mindestzuschlag on the old BasisAddition. Rate, factor and Typ of
        /// the original are replaced, and only its Text is carried over. Otherwise the result is
        /// returned unchanged.
        /// </summary>
        internal static Zwischenergebnis ErweitereBerechnungUmMindestzuschlag(Zwischenergebnis errechnetesErgebnis, decimal mindestzuschlag)
        {
            if (errechnetesErgebnis.ÄnderungInEuro < mindestzuschlag)
            {
                String erhalteneText = errechnetesErgebnis.Text;
                errechnetesErgebnis = BerechneZuAbschlagAufEurobasis(errechnetesErgebnis.BasisAddition, mindestzuschlag);
                errechnetesErgebnis.Text = erhalteneText;
            }
            return errechnetesErgebnis;
        }

        /// <summary>
        /// Both listed modes round up to the next multiple of parameter. 12500 with step 5000 has
        /// remainder 2500, drops to 10000 and gains 5000 to give 15000, while 10000 stays 10000. A
        /// parameter of 0 makes the decimal remainder throw DivideByZeroException. Every other mode
        /// throws, including those the two-argument overload handles.
        /// </summary>
        internal static decimal RundeGemäßRundungsart(decimal wert, decimal parameter, ERundungsart rundungsart)
        {
            switch (rundungsart)
            {
                case ERundungsart.NichtRunden:
                    return wert;
                case ERundungsart.AufGegebeneSchrittweiteAufrunden:
                case ERundungsart.AufrundenAufGanzenBetrag:
                    decimal ganzzahligeRest = wert % parameter;
                    wert -= ganzzahligeRest;
                    wert += ganzzahligeRest == 0.0M ? 0 : parameter;
                    return wert;
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.UnbekannteRundungsArtAngefordert, rundungsart, 2);
            }
        }

        /// <summary>
        /// Defaults to commercial rounding to two places; modes not listed throw.
        /// </summary>
        internal static decimal RundeGemäßRundungsart(decimal wert, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            switch (rundungsart)
            {
                case ERundungsart.KaufmännischAufZweiStellenRunden:
                    // The first pass to 15 places lifts values lying just under a midpoint onto
                    // it. 1.004999999999999999 becomes 1.005000000000000 and then 1.01, where a
                    // single pass would give 1.00.
                    wert = Math.Round(wert, 15, MidpointRounding.AwayFromZero);     // Rundungsmethodenkorrektur
                    return Math.Round(wert, 2, MidpointRounding.AwayFromZero);
                case ERundungsart.NichtRunden:
                    return wert;
                case ERundungsart.ZweiteNachkommastelleAbschneiden:
                    // Keeps one decimal place, cutting toward zero: 2.37 becomes 23.7, loses its
                    // fraction to 23 and returns 2.3. -2.37 gives -2.3 because the decimal
                    // remainder keeps the sign.
                    wert *= 10;
                    wert -= wert % 1;
                    wert /= 10;
                    return wert;
                case ERundungsart.Abrunden:
                    // Floor moves negative values away from zero: 2.379 gives 2.37, and -2.371
                    // gives -2.38.
                    return Math.Floor(wert * 100) / 100;
                case ERundungsart.Aufrunden:
                    // Ceiling on hundredths: 2.371 gives 2.38.
                    return Math.Ceiling(wert * 100) / 100;
                case ERundungsart.AufrundenAufGanzenBetrag:
                    // Raises to the next whole number: 2.01 gives 3.
                    return Math.Ceiling(wert);
                case ERundungsart.AbschneidenAufZweiStellen:
                    // Truncates toward zero for both signs: -2.379 gives -2.37.
                    return Math.Truncate(wert * 100) / 100;
                case ERundungsart.DIN1319:
                    // Rounds midpoints to even: 2.345 gives 2.34, and 2.355 gives 2.36.
                    return Math.Round(wert, 2, MidpointRounding.ToEven);
                case ERundungsart.KaufmännischAufEineNachkommastelleRunden:
                    return Math.Round(wert, 1, MidpointRounding.AwayFromZero);
                case ERundungsart.KaufmännischAufNullStellenRunden:
                    return Math.Round(wert, 0, MidpointRounding.AwayFromZero);
                case ERundungsart.Kaufmännische2StelligeTausendstelRundung:
                    // Rounds to three places before two, so 2.3449 becomes 2.345 and then 2.35,
                    // while direct rounding would give 2.34.
                    return Math.Round(Math.Round(wert, 3, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                case ERundungsart.Rechnerisches_Runden:
                    // Same as the commercial two-place case, but without the 15-place first pass.
                    return Math.Round(wert, 2, MidpointRounding.AwayFromZero);
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.UnbekannteRundungsArtAngefordert, rundungsart, 1);
            }
        }

        /// <summary>
        /// Takes the euro rate from the row, scales it by the adjustment factor and applies it to a
        /// base of 1, so the result is rate times factor, rounded: 12 with factor 1.1 gives 13.20.
        /// The row is read before the factor lookup, which rewrites ElementId, Gruppe and
        /// Untergruppe on the access data.
        /// </summary>
        internal Zwischenergebnis BerechneBeitragAufEurobasis(DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff, IBeitragstabellenZugriffsdatenFabrik anpassungsfaktorZugriffsdaten, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            Persistenz.DatenAusBeitragstabelle datenAusTabelle = beitragstabelle.GreifeAufBeitragstabelleZu(datenFürBeitragsTabellenZugriff);
            Zwischenergebnis ergebnis = BerechneBeitragAufEurobasis(1, datenAusTabelle.BeitragssatzEuro, ErmittleAnpassungsfaktorAusBeitragstabelle(datenFürBeitragsTabellenZugriff, anpassungsfaktorZugriffsdaten), rundungsart);
            ergebnis.Text = datenAusTabelle.Erläuterung;
            return ergebnis;
        }

        /// <summary>
        /// Applies no adjustment factor. The table's euro rate is added to
        /// versicherungssummeZurAddition and the sum is rounded with rundungsart.
        /// </summary>
        internal Zwischenergebnis BerechneBeitragAufEurobasis(DatenFürBeitragstabellenzugriff datenFürBeitragstabelle, decimal versicherungssummeZurAddition = 0, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            Persistenz.DatenAusBeitragstabelle datenAusTabelle = beitragstabelle.GreifeAufBeitragstabelleZu(datenFürBeitragstabelle);
            Zwischenergebnis ergebnis = BerechneZuAbschlagAufEurobasis(versicherungssummeZurAddition, datenAusTabelle.BeitragssatzEuro, rundungsart);
            ergebnis.Text = datenAusTabelle.Erläuterung;
            return ergebnis;
        }

        /// <summary>
        /// Converts the value into a count of steps before pricing. 25500 with step 1000 is 25.5,
        /// which AufrundenAufGanzenBetrag raises to 26. At a rate of 2.40 with factor 1.1 this
        /// gives 26 × 2.64 = 68.64 after the end rounding. A step width of 0 throws
        /// DivideByZeroException.
        /// </summary>
        internal Zwischenergebnis BerechneBeitragAufEurobasisBerücksichtigeSchrittweite(decimal wertZurBeitragsermittlung, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, IBeitragstabellenZugriffsdatenFabrik anpassungsfaktorZugriffsdaten, ERundungsart rundungWertermittlungsbasis, ERundungsart endrundung)
        {
            Persistenz.DatenAusBeitragstabelle datenAusTabelle = beitragstabelle.GreifeAufBeitragstabelleZu(datenFürBeitragstabellenZugriff);
            decimal anpassungsfaktor = ErmittleAnpassungsfaktorAusBeitragstabelle(datenFürBeitragstabellenZugriff, anpassungsfaktorZugriffsdaten);
            wertZurBeitragsermittlung /= datenAusTabelle.Schrittweite;
            wertZurBeitragsermittlung = RundeGemäßRundungsart(wertZurBeitragsermittlung, rundungWertermittlungsbasis);
            Zwischenergebnis ergebnis = BerechneBeitragAufEurobasis(wertZurBeitragsermittlung, datenAusTabelle.BeitragssatzEuro, anpassungsfaktor, endrundung);
            ergebnis.Schrittweite = datenAusTabelle.Schrittweite;
            ergebnis.Text = datenAusTabelle.Erläuterung;
            ergebnis.Typ = EZwischenergebnistyp.EuroMultiplikation;
            return ergebnis;
        }

        /// <summary>
        /// Applies the row's per mille rate to the value with factor 1: 20000 at 1.5 ‰ gives 30.00.
        /// </summary>
        internal Zwischenergebnis BerechneBeitragAufPromillebasis(decimal wertZurProzentsatzberechnung, DatenFürBeitragstabellenzugriff datenFürBeitragstabelle, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            Persistenz.DatenAusBeitragstabelle datenAusTabelle = beitragstabelle.GreifeAufBeitragstabelleZu(datenFürBeitragstabelle);
            Zwischenergebnis ergebnis = BerechneBeitragAufPromillebasis(wertZurProzentsatzberechnung, datenAusTabelle.BeitragssatzPromille, 1, rundungsart);
            ergebnis.Text = datenAusTabelle.Erläuterung;
            return ergebnis;
        }

        /// <summary>
        /// Prices versicherungssumme with both the euro and the per mille rate of the row. It then
        /// adds zwischensummeZurAddition without rounding the sum again; the parts are already
        /// rounded.
        /// </summary>
        internal Zwischenergebnis BerechneBeitragLautBeitragstabelle(decimal zwischensummeZurAddition, decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabelle, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            Persistenz.DatenAusBeitragstabelle datensatz = beitragstabelle.GreifeAufBeitragstabelleZu(datenFürBeitragstabelle);
            Zwischenergebnis ergebnis = BerechneBeitragLautBeitragstabelle(versicherungssumme, datensatz, 1, rundungsart);
            ErweitereErgebnisUmAdditionsbasis(ref ergebnis, zwischensummeZurAddition);
            return ergebnis;
        }

        /// <summary>
        /// Same combined pricing, but both rates are scaled by the Faktor of the row that the
        /// factory's ElementId, Gruppe and Untergruppe select. No base sum is added.
        /// </summary>
        internal Zwischenergebnis BerechneBeitragLautBeitragstabelle(decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabelle, IBeitragstabellenZugriffsdatenFabrik anpassungsfaktorZugriffsdaten, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            Persistenz.DatenAusBeitragstabelle datensatz = beitragstabelle.GreifeAufBeitragstabelleZu(datenFürBeitragstabelle);
            decimal anpassungsfaktor = ErmittleAnpassungsfaktorAusBeitragstabelle(datenFürBeitragstabelle, anpassungsfaktorZugriffsdaten);
            Zwischenergebnis ergebnis = BerechneBeitragLautBeitragstabelle(versicherungssumme, datensatz, anpassungsfaktor, rundungsart);
            return ergebnis;
        }

        /// <summary>
        /// Raises the sum to the next multiple of the row's Schrittweite before pricing, so 12500
        /// with step 5000 becomes 15000. The euro-only variant above divides by the step instead.
        /// The step width is recorded on the result.
        /// </summary>
        internal Zwischenergebnis BerechneBeitragLautBeitragstabelleBerücksichtigeSchrittweite(decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabelle, IBeitragstabellenZugriffsdatenFabrik anpassungsfaktorZugriffsdaten, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            Persistenz.DatenAusBeitragstabelle datensatz = beitragstabelle.GreifeAufBeitragstabelleZu(datenFürBeitragstabelle);
            decimal anpassungsfaktor = ErmittleAnpassungsfaktorAusBeitragstabelle(datenFürBeitragstabelle, anpassungsfaktorZugriffsdaten);
            versicherungssumme = RundeGemäßRundungsart(versicherungssumme, datensatz.Schrittweite, ERundungsart.AufGegebeneSchrittweiteAufrunden);
            Zwischenergebnis ergebnis = BerechneBeitragLautBeitragstabelle(versicherungssumme, datensatz, anpassungsfaktor, rundungsart);
            ergebnis.Schrittweite = datensatz.Schrittweite;
            return ergebnis;
        }

        /// <summary>
        /// Prices versicherungssummeZurZuAbschlagsermittlung with both rates and adds
        /// versicherungssummeZurAddition. Unlike the overload taking a Zwischensumme, it rounds
        /// that total with rundungsart too.
        /// </summary>
        internal Zwischenergebnis BerechneZuAbschlagLautBeitragstabelle(decimal versicherungssummeZurAddition, decimal versicherungssummeZurZuAbschlagsermittlung, DatenFürBeitragstabellenzugriff datenFürBeitragstabelle, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            Persistenz.DatenAusBeitragstabelle datenAusTabelle = beitragstabelle.GreifeAufBeitragstabelleZu(datenFürBeitragstabelle);
            Zwischenergebnis ergebnis = BerechneBeitragLautBeitragstabelle(versicherungssummeZurAddition, versicherungssummeZurZuAbschlagsermittlung, datenAusTabelle, 1, rundungsart);
            ergebnis.Text = datenAusTabelle.Erläuterung;
            return ergebnis;
        }

        internal Zwischenergebnis BerechneZuAbschlagLautBeitragstabelle(decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabelle, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            // One sum both derives the surcharge and receives it.
            return BerechneZuAbschlagLautBeitragstabelle(versicherungssumme, versicherungssumme, datenFürBeitragstabelle, rundungsart);
        }

        /// <summary>
        /// Reads the rows for both element ids and prices with the one whose per mille rate is
        /// higher; on equal rates the second row wins. Only the per mille rates are compared, but
        /// the chosen row's euro rate is applied as well. The access data is left holding
        /// elementId2.
        /// </summary>
        internal Zwischenergebnis BerechneZuAbschlagLautBeitragstabelle(decimal versicherungssumme, int elementId1, int elementId2, DatenFürBeitragstabellenzugriff datenFürBeitragsTabelle, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragsTabelle.ElementId = elementId1;
            Persistenz.DatenAusBeitragstabelle datenFürAbschlag1 = beitragstabelle.GreifeAufBeitragstabelleZu(datenFürBeitragsTabelle);
            datenFürBeitragsTabelle.ElementId = elementId2;
            Persistenz.DatenAusBeitragstabelle datenFürAbschlag2 = beitragstabelle.GreifeAufBeitragstabelleZu(datenFürBeitragsTabelle);
            Persistenz.DatenAusBeitragstabelle datenAusTabelle = datenFürAbschlag1.BeitragssatzPromille > datenFürAbschlag2.BeitragssatzPromille ? datenFürAbschlag1 : datenFürAbschlag2;
            return BerechneBeitragLautBeitragstabelle(versicherungssumme, versicherungssumme, datenAusTabelle, 1, rundungsart);
        }

        /// <summary>
        /// Returns only the euro rate of the row read by LeseDatenAusDatenbank.
        /// </summary>
        internal decimal LeseBeitragInEuroAusDatenbank(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff)
        {
            return LeseDatenAusDatenbank(datenFürBeitragstabellenZugriff).BeitragssatzEuro;
        }

        internal Persistenz.DatenAusBeitragstabelle LeseDatenAusDatenbank(DatenFürBeitragstabellenzugriff datenFürBeitragstabelle)
        {
            return beitragstabelle.GreifeAufBeitragstabelleZu(datenFürBeitragstabelle);
        }

        /// <summary>
        /// Returns only the per mille rate of the row read by LeseDatenAusDatenbank.
        /// </summary>
        internal decimal LesePromillesatzAusDatenbank(DatenFürBeitragstabellenzugriff datenFürBeitragstabelle)
        {
           return LeseDatenAusDatenbank(datenFürBeitragstabelle).BeitragssatzPromille;
        }

        /// <summary>
        /// Core euro builder: Eurowert is rate times factor, and Ergebnis is the base times
        /// Eurowert, rounded once. Base 25, rate 2 and factor 1.1 give 55.00.
        /// </summary>
        private static Zwischenergebnis BerechneBeitragAufEurobasis(decimal wertZurBeitragsermittlung, decimal eurosatz, decimal anpassungsfaktor, ERundungsart rundungsart)
        {
            Zwischenergebnis ergebnis = new Zwischenergebnis();
            ergebnis.BasisZurProzentwertermittlung = wertZurBeitragsermittlung;
            ergebnis.Eurowert = (eurosatz * anpassungsfaktor);
            ergebnis.Faktor = anpassungsfaktor;
            ergebnis.Typ = EZwischenergebnistyp.Addition;
            ergebnis.Ergebnis = ergebnis.BasisZurProzentwertermittlung * ergebnis.Eurowert;
            ergebnis.Ergebnis = RundeGemäßRundungsart(ergebnis.Ergebnis, rundungsart);
            return ergebnis;
        }

        /// <summary>
        /// Core per mille builder: the scaled rate is divided by 1000 before multiplying. 50000 at
        /// 2 ‰ with factor 1.2 gives 2.4 ‰ and 120.00.
        /// </summary>
        private static Zwischenergebnis BerechneBeitragAufPromillebasis(decimal wertZurBeitragsermittlung, decimal promillesatz, decimal anpassungsfaktor, ERundungsart rundungsart)
        {
            Zwischenergebnis ergebnis = new Zwischenergebnis();
            ergebnis.BasisZurProzentwertermittlung = wertZurBeitragsermittlung;
            ergebnis.Promillewert = (promillesatz * anpassungsfaktor);
            ergebnis.Faktor = anpassungsfaktor;
            ergebnis.Typ = EZwischenergebnistyp.StandardBeitragstabellenoperation;
            ergebnis.Ergebnis = ergebnis.BasisZurProzentwertermittlung * (ergebnis.Promillewert / 1000);
            ergebnis.Ergebnis = RundeGemäßRundungsart(ergebnis.Ergebnis, rundungsart);
            return ergebnis;
        }

        /// <summary>
        /// Each part is rounded on its own before the two are summed. Two parts of 0.004 therefore
        /// give 0.00, not the 0.01 that rounding their 0.008 total once would give. The merged
        /// result takes Eurowert and Promillewert from the parts and Text from the row.
        /// </summary>
        private static Zwischenergebnis BerechneBeitragLautBeitragstabelle(decimal wertZurBeitragsermittlung, Persistenz.DatenAusBeitragstabelle datenAusBeitragstabelle, decimal anpassungsfaktor, ERundungsart rundungsart)
        {
            Zwischenergebnis zw1 = BerechneBeitragAufEurobasis(wertZurBeitragsermittlung, datenAusBeitragstabelle.BeitragssatzEuro, anpassungsfaktor, rundungsart);
            Zwischenergebnis zw2 = BerechneBeitragAufPromillebasis(wertZurBeitragsermittlung, datenAusBeitragstabelle.BeitragssatzPromille, anpassungsfaktor, rundungsart);
            Zwischenergebnis verschmolzen = new Zwischenergebnis
            {
                Ergebnis = zw1.Ergebnis + zw2.Ergebnis,
                BasisAddition = 0,
                BasisZurProzentwertermittlung = wertZurBeitragsermittlung,
                Eurowert = zw1.Eurowert,
                Promillewert = zw2.Promillewert,
                Faktor = anpassungsfaktor,
                Text = datenAusBeitragstabelle.Erläuterung,
                Typ = EZwischenergebnistyp.StandardBeitragstabellenoperation
            };
            return verschmolzen;
        }

        /// <summary>
        /// Adds wertZurAddition to the combined result and rounds the total with the same mode, so
        /// rounding applies to each part and again to the sum.
        /// </summary>
        private static Zwischenergebnis BerechneBeitragLautBeitragstabelle(decimal wertZurAddition, decimal wertZurZuAbschlagsermittlung, Persistenz.DatenAusBeitragstabelle datenAusBeitragstabelle, decimal anpassungsfaktor, ERundungsart rundungsart)
        {
            Zwischenergebnis ergebnis = BerechneBeitragLautBeitragstabelle(wertZurZuAbschlagsermittlung, datenAusBeitragstabelle, anpassungsfaktor, rundungsart);
            ErweitereErgebnisUmAdditionsbasis(ref ergebnis, wertZurAddition, rundungsart);
            return ergebnis;
        }

        /// <summary>
        /// Passed by ref so the caller's variable holds the updated result. Replaces any earlier
        /// BasisAddition, adds it to Ergebnis and rounds; the default mode leaves the sum
        /// unrounded.
        /// </summary>
        private static void ErweitereErgebnisUmAdditionsbasis(ref Zwischenergebnis zwischenergebnis, decimal basisZurAddition, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            zwischenergebnis.BasisAddition = basisZurAddition;
            zwischenergebnis.Ergebnis += zwischenergebnis.BasisAddition;
            zwischenergebnis.Ergebnis = RundeGemäßRundungsart(zwischenergebnis.Ergebnis, rundungsart);
        }

        /// <summary>
        /// Writes the factory's element id, group and subgroup into the access data and returns
        /// only the Faktor of that row. All other key fields stay as the caller set them.
        /// </summary>
        private decimal ErmittleAnpassungsfaktorAusBeitragstabelle(DatenFürBeitragstabellenzugriff datenFürBeitragstabelle, IBeitragstabellenZugriffsdatenFabrik anpassungsfaktorZugriffsdaten)
        {
            datenFürBeitragstabelle.ElementId = anpassungsfaktorZugriffsdaten.BestimmeElementId();
            datenFürBeitragstabelle.Gruppe = anpassungsfaktorZugriffsdaten.BestimmeGruppe();
            datenFürBeitragstabelle.Untergruppe = anpassungsfaktorZugriffsdaten.BestimmeUntergruppe();
            return beitragstabelle.GreifeAufBeitragstabelleZu(datenFürBeitragstabelle).Faktor;
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                beitragstabelle.Dispose();
                beitragstabelle = null;
            }
        }
    }
}
