/*
 * Computes the individual premium components of a household-contents tariff and returns each as a
 * Zwischenergebnis: per-peril base premiums, extension surcharges, deductible discounts and table
 * factors. Each instance method writes a table element ID into the caller's
 * DatenFürBeitragstabellenzugriff, either a fixed constant, a constant plus a zone, percentage or
 * deductible, or a value from a factory. It then hands that same object to one of the calculation
 * routines on standardRechenModul. The access object is shared and mutated: its ElementId stays
 * set after each call and the next method overwrites it, so the ID must be written before the
 * module call. The two static methods instead call static StandardRechenmodul helpers and replace
 * the Text of the result with household-specific wording.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat
{
    /// <summary>
    /// Gets the standardRechenModul instance field from AllgemeineRechenfunktionen, since it is not
    /// declared here; only the two static methods work without an instance.
    /// </summary>
    internal class HausratRechenFunktionen : AllgemeineRechenfunktionen
    {
        /// <summary>
        /// Computes the fixed-fee share of the tariff base premium. The amount comes unchanged from
        /// StandardRechenmodul.BerechneZuAbschlagAufEurobasis; this method only relabels the
        /// result.
        /// </summary>
        internal static Zwischenergebnis BerechneFestbeitragsanteilAmTarifgrundbeitrag(decimal zwischensumme,
            decimal festbeiträgeGrundbeitrag, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            var zwischenergebnisAbschlag = StandardRechenmodul.BerechneZuAbschlagAufEurobasis(zwischensumme,
                festbeiträgeGrundbeitrag, rundungsart);
            // Text is set after the call so the generic result carries the household-specific
            // label.
            zwischenergebnisAbschlag.Text = HausratSpezifischeMeldungsTexte.FAFestbeitragAnteilTarifGrundbeitrag;
            return zwischenergebnisAbschlag;
        }

        /// <summary>
        /// Computes the sum-dependent share of the tariff base premium from a per-mille rate. The
        /// rundungsart parameter reaches only the per-mille step, because the sum rounding below
        /// always uses AufrundenAufGanzenBetrag whatever the caller passes.
        /// </summary>
        internal static Zwischenergebnis BerechneVariablenAnteilTarifgrundbeitrag(decimal promillesatzGrundbeitrag,
            decimal versicherungssumme, decimal schrittweite, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            // The insured sum is rounded with the step width before the rate is applied, so the
            // premium is based on the rounded sum. Reassigning the parameter leaves the caller's
            // value untouched, because decimal is a value type.
            versicherungssumme = StandardRechenmodul.RundeGemäßRundungsart(versicherungssumme, schrittweite, ERundungsart.AufrundenAufGanzenBetrag);
            var zwischenergebnisPromillewert =
                StandardRechenmodul.BerechneBeitragAufPromillebasis(versicherungssumme, promillesatzGrundbeitrag,
                    rundungsart);
            // As with the fixed-fee share, the label is replaced after the calculation.
            zwischenergebnisPromillewert.Text = HausratSpezifischeMeldungsTexte.FAVariablerAnteilTarifGrundbeitrag;
            return zwischenergebnisPromillewert;
        }

        /// <summary>
        /// Computes the bank-safe-deposit extension as a table surcharge using fixed ID 5015001 and
        /// the insured sum. BerechneSachenInBankschließfachFeuer uses the same ID, but through
        /// BerechneBeitragLautBeitragstabelle instead.
        /// </summary>
        internal Zwischenergebnis BerechneDeckungserweiterungBankschließfach(decimal zwischensummeZurAddition,
            decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            // The ID is written into the caller's object before the call, so the module receives
            // this element; it stays there after return.
            datenFürBeitragstabellenZugriff.ElementId = 5015001;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensummeZurAddition,
                versicherungssumme, datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes the electronics extension on a euro basis with fixed ID 5013000, the same ID
        /// BerechneFAElektronikPlus uses. This variant requires the subtotal and defaults to
        /// commercial two-place rounding, whereas that one defaults to zero and NichtRunden.
        /// </summary>
        internal Zwischenergebnis BerechneDeckungserweiterungElektronikSchutz(decimal zwischensummeZurAddition,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5013000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff,
                zwischensummeZurAddition, rundungsart);
        }

        /// <summary>
        /// Computes the bicycle-theft extension. Here the ID comes from the per-peril factory's
        /// base-premium ID rather than a constant, so the element depends on how that factory was
        /// set up.
        /// </summary>
        internal Zwischenergebnis BerechneDeckungserweiterungFahrraddiebstahl(decimal zwischensummeZurAddition, IElementIdsProGefahrFabrik elementIdFabrik,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = elementIdFabrik.ErmittleGrundbeitragElementId();
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff,
                zwischensummeZurAddition, rundungsart);
        }

        /// <summary>
        /// Computes the overvoltage extension as a surcharge that takes the insured sum. The ID
        /// again comes from the per-peril factory's base-premium ID.
        /// </summary>
        internal Zwischenergebnis BerechneDeckungserweiterungÜberspannung(decimal zwischensummeZurAddition,
            decimal versicherungssumme, IElementIdsProGefahrFabrik elementIdFabrik,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = elementIdFabrik.ErmittleGrundbeitragElementId();
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensummeZurAddition,
                versicherungssumme, datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes the club-belongings extension as a sum-dependent surcharge with fixed ID
        /// 5022000.
        /// </summary>
        internal Zwischenergebnis BerechneDeckungserweiterungSachenImVerein(decimal zwischensummeZurAddition,
            decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5022000;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensummeZurAddition,
                versicherungssumme, datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes the wheelchair extension as a sum-dependent surcharge with fixed ID 5023000.
        /// </summary>
        internal Zwischenergebnis BerechneDeckungserweiterungRollstühle(decimal zwischensummeZurAddition,
            decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5023000;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensummeZurAddition,
                versicherungssumme, datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes overvoltage damage where the percentage sets both the element ID and the
        /// covered sum. Example: a sum of 60000 and prozentwert 20 give ID 5005020 and a table sum
        /// of 12000.
        /// </summary>
        internal Zwischenergebnis BerechneDeckungserweiterungÜberspannungsschäden(decimal zwischensummeZurAddition, decimal versicherungssumme,
            decimal prozentwert, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            // The int cast truncates toward zero, so prozentwert 12.5 gives ID 5005012, while the
            // sum line below still multiplies by 12.5.
            datenFürBeitragstabellenZugriff.ElementId = 5005000 + (int)prozentwert;
            // Uses exact decimal arithmetic, and this method applies no rounding to the scaled
            // sum.
            versicherungssumme = (versicherungssumme*prozentwert)/new decimal(100);
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensummeZurAddition, versicherungssumme, datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes the dwelling-type surcharge with an ID from the factory. It uses the
        /// three-argument module overload, which takes the subtotal but no insured sum.
        /// </summary>
        internal Zwischenergebnis BerechneZuschlagWohntyp(decimal zwischensumme, IElementIdFabrik elementId,
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragsTabellenZugriff.ElementId = elementId.BestimmeElementId();
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme,
                datenFürBeitragsTabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Overvoltage overload that takes a different route from the one above. The percentage
        /// share is computed by StandardRechenmodul with the given rounding and passed to the
        /// step-width overload of BerechneFAStandardDeckung, which sets the ID from
        /// elementIdFabrik. No subtotal is involved, and the percentage does not enter the ID.
        /// </summary>
        internal Zwischenergebnis BerechneDeckungserweiterungÜberspannungsschäden(decimal versicherungssumme,
            decimal prozentsatzÜberspannungsschäden, IElementIdFabrik elementIdFabrik,
            IBeitragstabellenZugriffsdatenFabrik kostenfaktorBeitragstabellenZugriffsdaten,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            // Only Ergebnis is kept from this intermediate result, so the returned
            // Zwischenergebnis is the one produced by BerechneFAStandardDeckung.
            var versicherungssummeGemässÜberspannung =
                StandardRechenmodul.BerechneÄnderungDerSummeAufProzentwert(versicherungssumme,
                    prozentsatzÜberspannungsschäden, rundungsart).Ergebnis;
            return BerechneFAStandardDeckung(versicherungssummeGemässÜberspannung, elementIdFabrik,
                kostenfaktorBeitragstabellenZugriffsdaten, datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Multiplies the subtotal by a factor taken from the table, with the ID supplied by the
        /// factory. Unlike the surcharge methods, it defaults to NichtRunden.
        /// </summary>
        internal Zwischenergebnis BerechneFaktorFA(decimal zwischensumme,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, IElementIdFabrik elementIdFabrik,
            ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId();
            return standardRechenModul.MultipliziereFaktorAusBeitragstabelle(zwischensumme,
                datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes valuables as a percentage share of the insured sum, as the first overvoltage
        /// overload does, but the ID comes from the factory and not from the percentage. Example:
        /// 80000 at 25 gives a table sum of 20000.
        /// </summary>
        internal Zwischenergebnis BerechneDeckungserweiterungWertsachen(decimal zwischensummeZurAddition,
            decimal versicherungssumme, decimal prozentwert, IElementIdFabrik elementId,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = elementId.BestimmeElementId();
            versicherungssumme = (versicherungssumme*prozentwert)/new decimal(100);
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensummeZurAddition,
                versicherungssumme, datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes bicycle cover for several bicycles at one insured sum each, through the
        /// step-width lookup with the cost-factor factory forwarded.
        /// </summary>
        internal Zwischenergebnis BerechneFahrradSchutz(decimal versicherungssumme, int anzahl,
            IElementIdFabrik elementIdFabrik, IBeitragstabellenZugriffsdatenFabrik kostenfaktorBeitragstabellenZugriffsdaten,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId();
            // The lookup receives the combined sum: 1500 per bicycle with anzahl 3 gives 4500.
            var zwischenergebnis = standardRechenModul.BerechneBeitragLautBeitragstabelleBerücksichtigeSchrittweite(
                    versicherungssumme*anzahl, datenFürBeitragstabellenZugriff, kostenfaktorBeitragstabellenZugriffsdaten, rundungsart);
            // Promillewert is then scaled by the count, so a returned 2 becomes 6 for anzahl 3;
            // Ergebnis is not scaled in this method. With anzahl 0, both the sum passed in and
            // Promillewert become 0.
            zwischenergebnis.Promillewert *= anzahl;
            return zwischenergebnis;
        }

        /// <summary>
        /// Computes the bicycle-theft plus module as a euro amount with fixed ID 5004000. It passes
        /// zero as the subtotal and applies no rounding by default.
        /// </summary>
        internal Zwischenergebnis BerechneFAFahrraddiebstahlPlus(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5004000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, decimal.Zero,
                rundungsart);
        }

        /// <summary>
        /// The optional zwischensumme defaults to new decimal(), which is 0m, so callers may omit
        /// it. The ID 5013000 is shared with BerechneDeckungserweiterungElektronikSchutz.
        /// </summary>
        internal Zwischenergebnis BerechneFAElektronikPlus(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            decimal zwischensumme = new decimal(), ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5013000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff,
                zwischensumme, rundungsart);
        }

        /// <summary>
        /// Computes the comfort plus module on a euro basis with fixed ID 5041000; the subtotal is
        /// optional and defaults to zero.
        /// </summary>
        internal Zwischenergebnis BerechneFAKomfortPlus(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            decimal zwischensumme = new decimal(), ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5041000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff,
                zwischensumme, rundungsart);
        }

        /// <summary>
        /// Computes the comfort extension with ID 7007000, not the 5041000 of
        /// BerechneFAKomfortPlus. Here the subtotal is required and rounding defaults to two
        /// commercial places.
        /// </summary>
        internal Zwischenergebnis BerechneDeckungserweiterungKomfortPlus(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            decimal zwischensumme, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 7007000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff,
                zwischensumme, rundungsart);
        }

        /// <summary>
        /// Computes the theft plus module on a euro basis with fixed ID 5040000, an optional zero
        /// subtotal and no rounding by default.
        /// </summary>
        internal Zwischenergebnis BerechneFADiebstahlPlus(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            decimal zwischensumme = new decimal(), ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5040000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff,
                zwischensumme, rundungsart);
        }

        /// <summary>
        /// Computes the natural-hazard plus module on a euro basis with fixed ID 5042000, using the
        /// same optional-subtotal pattern.
        /// </summary>
        internal Zwischenergebnis BerechneFAElementarschadenPlus(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            decimal zwischensumme = new decimal(), ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5042000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff,
                zwischensumme, rundungsart);
        }

        /// <summary>
        /// Computes standard coverage without an insured sum. The ID comes from the factory, and
        /// the cost-factor factory goes to the euro-based overload that accepts it.
        /// </summary>
        internal Zwischenergebnis BerechneFAStandardDeckung(IElementIdFabrik elementIdFabrik,
            IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdaten,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId();
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, kostenfaktorZugriffsdaten, rundungsart);
        }

        /// <summary>
        /// Overload that takes an insured sum and routes it through the step-width lookup. The
        /// second BerechneDeckungserweiterungÜberspannungsschäden overload calls this one with the
        /// percentage-reduced sum.
        /// </summary>
        internal Zwischenergebnis BerechneFAStandardDeckung(decimal versicherungssumme, IElementIdFabrik elementIdFabrik, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsdaten,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabelle, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabelle.ElementId = elementIdFabrik.BestimmeElementId();
            return standardRechenModul.BerechneBeitragLautBeitragstabelleBerücksichtigeSchrittweite(versicherungssumme, datenFürBeitragstabelle, kostenfaktorZugriffsdaten, rundungsart);
        }

        /// <summary>
        /// Computes the electronics base premium as a euro amount with fixed ID 1002000 and a zero
        /// subtotal.
        /// </summary>
        internal Zwischenergebnis BerechneGrundbeitragElektronikSchutz(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 1002000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, decimal.Zero, rundungsart);
        }

        /// <summary>
        /// Computes the natural-hazard base premium. It is the only method here that also sets
        /// Gruppe and Untergruppe; the others leave both as they are, so a reused access object
        /// still carries them after this call.
        /// </summary>
        internal Zwischenergebnis BerechneGrundbeitragElementarSchutz(decimal versicherungsSumme,
            IBeitragstabellenZugriffsdatenFabrik zugriffsDatenFabrik,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            // All three keys come from the same factory and are written before the lookup, so they
            // describe one consistent table entry.
            datenFürBeitragstabellenZugriff.ElementId = zugriffsDatenFabrik.BestimmeElementId();
            datenFürBeitragstabellenZugriff.Gruppe = zugriffsDatenFabrik.BestimmeGruppe();
            datenFürBeitragstabellenZugriff.Untergruppe = zugriffsDatenFabrik.BestimmeUntergruppe();
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, versicherungsSumme,
                datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes the bicycle-theft base premium as a euro amount with fixed ID 5000000, a zero
        /// subtotal and no rounding by default.
        /// </summary>
        internal Zwischenergebnis BerechneGrundbeitragFahrraddiebstahl(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5000000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, decimal.Zero,
                rundungsart);
        }

        /// <summary>
        /// Computes the household base premium from the table with ID 1001000. It passes zero in
        /// the slot that BerechneNachlassEinbruchmeldeanlage fills with its subtotal.
        /// </summary>
        internal Zwischenergebnis BerechneGrundbeitragHausrat(decimal summmeZurBeitragsermittlung,
            DatenFürBeitragstabellenzugriff beitragsTabellenDaten, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            beitragsTabellenDaten.ElementId = 1001000;

            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, summmeZurBeitragsermittlung,
                beitragsTabellenDaten, rundungsart);
        }

        /// <summary>
        /// Computes the wheelchair burglary premium from the insured sum with fixed ID 5015020 and
        /// a zero subtotal.
        /// </summary>
        internal Zwischenergebnis BerechneRollstuhlSchutzEinbruchDiebstahl(decimal versicherungssumme,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5015020;
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, versicherungssumme,
                datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes the alarm-system discount. Although it is a discount, it goes through
        /// BerechneBeitragLautBeitragstabelle with a real subtotal and the insured sum, not through
        /// the add/deduct routine.
        /// </summary>
        internal Zwischenergebnis BerechneNachlassEinbruchmeldeanlage(decimal zwischensummeZurAddition,
            decimal versicherungssumme, IElementIdFabrik elementId,
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragsTabellenZugriff.ElementId = elementId.BestimmeElementId();
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(zwischensummeZurAddition, versicherungssumme,
                datenFürBeitragsTabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes the deductible for an extension using the per-peril factory's deductible ID,
        /// with both the subtotal and the insured sum passed on.
        /// </summary>
        internal Zwischenergebnis BerechneSelbstbehaltDeckungserweiterung(decimal zwischensummeZurAddition,
            decimal versicherungssumme, IElementIdsProGefahrFabrik elementId,
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragsTabellenZugriff.ElementId = elementId.ErmittleSelbstbehaltElementId();
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(zwischensummeZurAddition,
                versicherungssumme,
                datenFürBeitragsTabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes the per-peril base premium from the insured sum using the factory's
        /// base-premium ID and a zero subtotal.
        /// </summary>
        internal Zwischenergebnis BerechneGrundbeitragHausratProGefahr(decimal versicherungssumme,
            IElementIdsProGefahrFabrik elementIdFabrik,
            DatenFürBeitragstabellenzugriff datenFürTabellenzugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürTabellenzugriff.ElementId = elementIdFabrik.ErmittleGrundbeitragElementId();
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, versicherungssumme,
                datenFürTabellenzugriff, rundungsart);
        }

        /// <summary>
        /// Computes the per-peril deductible discount using the factory's deductible ID. It uses
        /// the subtotal-only surcharge overload, with no insured sum.
        /// </summary>
        internal Zwischenergebnis BerechneAbschlagSelbstbehaltProGefahr(decimal zwischensumme,
            IElementIdsProGefahrFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürTabellenzugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürTabellenzugriff.ElementId = elementIdFabrik.ErmittleSelbstbehaltElementId();
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürTabellenzugriff,
                rundungsart);
        }

        /// <summary>
        /// Computes sports-club belongings for burglary with ID 5015012. The sibling methods use
        /// 5015010 for the total, 5015011 for fire and 5015013 for water.
        /// </summary>
        internal Zwischenergebnis BerechneSachenImSportvereinEinbruchDiebstahl(decimal summeImSportverein,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5015012;
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, summeImSportverein,
                datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Uses the same zero-subtotal table lookup as the other club methods, with ID 5015011.
        /// </summary>
        internal Zwischenergebnis BerechneSachenImSportvereinFeuer(decimal summeImSportverein,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5015011;
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, summeImSportverein,
                datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes the burglary base premium, with the zone added to the base ID: zone 3 gives
        /// 1004003.
        /// </summary>
        internal Zwischenergebnis BerechneEinbruchDiebstahlGrundbeitragHausrat(decimal summmeZurBeitragsermittlung,
            DatenFürBeitragstabellenzugriff beitragsTabellenDaten, int zone, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            beitragsTabellenDaten.ElementId = 1004000 + zone;

            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, summmeZurBeitragsermittlung,
                beitragsTabellenDaten, rundungsart);
        }

        /// <summary>
        /// Builds the burglary deductible ID as the constant plus the deductible: selbstbehalt 250
        /// gives 1041250. Fire, water and storm follow the same pattern with 1011000, 1031000 and
        /// 1081000.
        /// </summary>
        internal Zwischenergebnis BerechneAbschlagSelbstbehaltEinbruchDiebstahl(decimal zwischensumme, int selbstbehalt,
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1041000 + selbstbehalt;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme,
                datenFürBeitragsTabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes the total for sports-club belongings with ID 5015010.
        /// </summary>
        internal Zwischenergebnis BerechneSachenImSportvereinGesamt(decimal summeImSportverein,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5015010;
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, summeImSportverein,
                datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes the natural-hazard base premium for a combination of the two zones.
        /// </summary>
        internal Zwischenergebnis BerechneElementarGrundbeitragHausrat(decimal summmeZurBeitragsermittlung,
            DatenFürBeitragstabellenzugriff beitragsTabellenDaten, int zürszone, int erdbebenzone, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            // zürszone 2 and erdbebenzone 1 give 1006021. The IDs stay distinct only while
            // erdbebenzone is 0 to 9; otherwise 1*10+10 equals 2*10+0.
            beitragsTabellenDaten.ElementId = 1006000 + zürszone*10 + erdbebenzone;

            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, summmeZurBeitragsermittlung,
                beitragsTabellenDaten, rundungsart);
        }

        /// <summary>
        /// Computes sports-club belongings for water with ID 5015013.
        /// </summary>
        internal Zwischenergebnis BerechneSachenImSportvereinLeitungswasser(decimal summeImSportverein,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5015013;
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, summeImSportverein,
                datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes bank-safe belongings for burglary with ID 5015002. The siblings use 5015000 for
        /// the total, 5015001 for fire and 5015003 for water.
        /// </summary>
        internal Zwischenergebnis BerechneSachenInBankschließfachEinbruchDiebstahl(decimal summeInBankschließfach,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5015002;
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, summeInBankschließfach,
                datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes the fire deductible discount: selbstbehalt 500 gives ID 1011500, applied
        /// through the subtotal-only surcharge overload.
        /// </summary>
        internal Zwischenergebnis BerechneAbschlagSelbstbehaltFeuer(decimal zwischensumme, int selbstbehalt,
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1011000 + selbstbehalt;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme,
                datenFürBeitragsTabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes bank-safe belongings for fire with ID 5015001, the same ID the bank-safe
        /// extension uses as a surcharge.
        /// </summary>
        internal Zwischenergebnis BerechneSachenInBankschließfachFeuer(decimal summeInBankschließfach,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5015001;
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, summeInBankschließfach,
                datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes the fire base premium with ID 1001001, next to the 1001000 used by
        /// BerechneGrundbeitragHausrat.
        /// </summary>
        internal Zwischenergebnis BerechneFeuerGrundbeitragHausrat(decimal summmeZurBeitragsermittlung,
            DatenFürBeitragstabellenzugriff beitragsTabellenDaten, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            beitragsTabellenDaten.ElementId = 1001001;

            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, summmeZurBeitragsermittlung,
                beitragsTabellenDaten, rundungsart);
        }

        /// <summary>
        /// Computes the factory-driven base-premium variant. Unlike the fixed-ID base premiums, it
        /// forwards a real subtotal instead of zero.
        /// </summary>
        internal Zwischenergebnis BerechneGrundbeitragHausratFA(decimal zwischensummeZurAddition,
            decimal summeZurBeitragsermittlung,
            DatenFürBeitragstabellenzugriff beitragsTabellenDaten, IElementIdFabrik elementIdFabrik,
            ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            beitragsTabellenDaten.ElementId = elementIdFabrik.BestimmeElementId();

            return standardRechenModul.BerechneBeitragLautBeitragstabelle(zwischensummeZurAddition,
                summeZurBeitragsermittlung,
                beitragsTabellenDaten, rundungsart);
        }

        /// <summary>
        /// Computes the water deductible discount: selbstbehalt 150 gives ID 1031150.
        /// </summary>
        internal Zwischenergebnis BerechneAbschlagSelbstbehaltLeitungswasser(decimal zwischensumme, int selbstbehalt,
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1031000 + selbstbehalt;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme,
                datenFürBeitragsTabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes the storm base premium with fixed ID 1008001 and a zero subtotal.
        /// </summary>
        internal Zwischenergebnis BerechneSturmGrundbeitragHausrat(decimal summmeZurBeitragsermittlung,
            DatenFürBeitragstabellenzugriff beitragsTabellenDaten, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            beitragsTabellenDaten.ElementId = 1008001;

            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, summmeZurBeitragsermittlung,
                beitragsTabellenDaten, rundungsart);
        }

        /// <summary>
        /// Computes the water base premium with fixed ID 1003001 and a zero subtotal.
        /// </summary>
        internal Zwischenergebnis BerechneLeitungswasserGrundbeitragHausrat(decimal summmeZurBeitragsermittlung,
            DatenFürBeitragstabellenzugriff beitragsTabellenDaten, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            beitragsTabellenDaten.ElementId = 1003001;

            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, summmeZurBeitragsermittlung,
                beitragsTabellenDaten, rundungsart);
        }

        /// <summary>
        /// Computes the storm deductible discount: selbstbehalt 300 gives ID 1081300.
        /// </summary>
        internal Zwischenergebnis BerechneAbschlagSelbstbehaltSturm(decimal zwischensumme, int selbstbehalt,
            DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff,
            ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragsTabellenZugriff.ElementId = 1081000 + selbstbehalt;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme,
                datenFürBeitragsTabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes the total for bank-safe belongings with ID 5015000.
        /// </summary>
        internal Zwischenergebnis BerechneSachenInBankschließfachGesamt(decimal summeInBankschließfach,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5015000;
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, summeInBankschließfach,
                datenFürBeitragstabellenZugriff, rundungsart);
        }

        /// <summary>
        /// Computes bank-safe belongings for water with ID 5015003, following the same
        /// zero-subtotal pattern as the fire and burglary variants.
        /// </summary>
        internal Zwischenergebnis BerechneSachenInBankschließfachLeitungswasser(decimal summeInBankschließfach,
            DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff,
            ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5015003;
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, summeInBankschließfach,
                datenFürBeitragstabellenZugriff, rundungsart);
        }
    }
}
