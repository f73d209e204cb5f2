/*
 * Wraps the shared calculation module for residential building tariffs. The static helpers compute
 * per-mille or euro-based results from amounts the caller supplies and write a label into the
 * result's Text. The instance methods instead fill the caller's DatenFürBeitragstabellenzugriff
 * with group, subgroup and element id, taken from factories, a mapper or fixed values. They then
 * hand that object to the inherited standardRechenModul to look up a contribution, surcharge,
 * discount or rate. Because the access object is overwritten on every call, after a call it holds
 * only the values of the last lookup.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude
{
    internal class WohngebäudeRechenFunktionen : AllgemeineRechenfunktionen
    {
        /// <summary>
        /// Takes the rate before the sum but passes the sum first to the module. Both are decimal,
        /// so swapped arguments at the call site compile without any warning.
        /// </summary>
        internal static Zwischenergebnis BerechneAufräumkostenBäume(decimal promilleSatzAufräumkosten, decimal versicherungssumme, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            Zwischenergebnis ergebnis = StandardRechenmodul.BerechneBeitragAufPromillebasis(versicherungssumme, promilleSatzAufräumkosten, rundungsart);
            // The label is written onto the result returned by the module, so callers receive the
            // tree clean-up text together with the amount.
            ergebnis.Text = WohngebäudeSpezifischeMeldungsTexte.AufräumkostenBäume;
            return ergebnis;
        }

        /// <summary>
        /// Same pattern as the tree clean-up helper, with the rate first and a different fixed
        /// label.
        /// </summary>
        internal static Zwischenergebnis BerechneKomplettSchutz(decimal promilleSatzKomplettSchutz, decimal versicherungssumme, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            Zwischenergebnis ergebnis = StandardRechenmodul.BerechneBeitragAufPromillebasis(versicherungssumme, promilleSatzKomplettSchutz, rundungsart);
            ergebnis.Text = WohngebäudeSpezifischeMeldungsTexte.KomplettSchutz;
            return ergebnis;
        }

        /// <summary>
        /// Here the sum comes first, and the label comes from the mapper instead of a fixed text. A
        /// null mapper therefore fails only after the calculation has already run.
        /// </summary>
        internal static Zwischenergebnis BerechneZuschlagGebäudetyp(decimal versicherungssumme, IEnumZugriffsdatenMapper mapper, decimal promillesatz, ERundungsart rundungsart)
        {
            Zwischenergebnis ergebnis = StandardRechenmodul.BerechneBeitragAufPromillebasis(versicherungssumme, promillesatz, rundungsart);
            ergebnis.Text = mapper.GetBezeichnung();
            return ergebnis;
        }

        /// <summary>
        /// Same calculation as the helpers above, but the module's result is returned unchanged, so
        /// its Text is whatever the module set.
        /// </summary>
        internal static Zwischenergebnis BerechneZwischenergebnisAusPromillesatz(decimal promillesatz, decimal versicherungssumme, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            return StandardRechenmodul.BerechneBeitragAufPromillebasis(versicherungssumme, promillesatz, rundungsart);
        }

        /// <summary>
        /// The euro amount zuAbschlag is applied to the subtotal by the module, and any handling of
        /// its sign is left to that call.
        /// </summary>
        internal static Zwischenergebnis WendeZuAbschlagMehrfamilienhausAufSummeAn(decimal zwischensumme, decimal zuAbschlag, ERundungsart rundungsart)
        {
            Zwischenergebnis ergebnis = StandardRechenmodul.BerechneZuAbschlagAufEurobasis(zwischensumme, zuAbschlag, rundungsart);
            ergebnis.Text = WohngebäudeSpezifischeMeldungsTexte.Mehrfamilienhaus;
            return ergebnis;
        }

        /// <summary>
        /// Identical module call to the multi-family helper above; only the label differs.
        /// </summary>
        internal static Zwischenergebnis ZieheSelbstbehaltVonSummeAb(decimal zwischensumme, decimal beitragsvorteilInEuro, ERundungsart rundungsart)
        {
            Zwischenergebnis ergebnis = StandardRechenmodul.BerechneZuAbschlagAufEurobasis(zwischensumme, beitragsvorteilInEuro, rundungsart);
            ergebnis.Text = WohngebäudeSpezifischeMeldungsTexte.AbschlagSelbstbehalt;
            return ergebnis;
        }

        /// <summary>
        /// Each instance method below writes all three lookup keys before calling the module, so
        /// keys left from an earlier call cannot leak into this lookup. This one passes zero as the
        /// first amount to the module's four-argument overload.
        /// </summary>
        internal Zwischenergebnis BerechneBetriebImGebäude(decimal versicherungssumme, IBeitragstabellenZugriffsdatenFabrik zugriffsFabrik, DatenFürBeitragstabellenzugriff zugriffsDaten, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            zugriffsDaten.Gruppe = zugriffsFabrik.BestimmeGruppe();
            zugriffsDaten.Untergruppe = zugriffsFabrik.BestimmeUntergruppe();
            zugriffsDaten.ElementId = zugriffsFabrik.BestimmeElementId();
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(decimal.Zero, versicherungssumme, zugriffsDaten, rundungsart);
        }

        internal Zwischenergebnis BerechneGefahrenGrundbeitrag(decimal versicherungssumme, IBeitragstabellenZugriffsdatenFabrik zugriffsFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsfabrik, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = zugriffsFabrik.BestimmeElementId();
            datenFürBeitragstabellenZugriff.Gruppe = zugriffsFabrik.BestimmeGruppe();
            datenFürBeitragstabellenZugriff.Untergruppe = zugriffsFabrik.BestimmeUntergruppe();
            // The second factory is handed to the module together with the filled access object,
            // rather than being used here to set any keys.
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(versicherungssumme, datenFürBeitragstabellenZugriff, kostenfaktorZugriffsfabrik, rundungsart);
        }

        internal Zwischenergebnis BerechneNeubaunachlass(decimal summeZurAddition, decimal wertZurAbschlagsermittlung, IBeitragstabellenZugriffsdatenFabrik zugriffsFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.Gruppe = zugriffsFabrik.BestimmeGruppe();
            datenFürBeitragstabellenZugriff.Untergruppe = zugriffsFabrik.BestimmeUntergruppe();
            datenFürBeitragstabellenZugriff.ElementId = zugriffsFabrik.BestimmeElementId();
            // Both amounts are forwarded: summeZurAddition and wertZurAbschlagsermittlung go to
            // the same two-amount overload that BerechneZuAbschlagBauausführung uses.
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(summeZurAddition, wertZurAbschlagsermittlung, datenFürBeitragstabellenZugriff, rundungsart);
        }

        internal Zwischenergebnis BerechneSelbstbehaltNachlass(decimal aktuelleZwischensumme, IBeitragstabellenZugriffsdatenFabrik zugriffsFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.Gruppe = zugriffsFabrik.BestimmeGruppe();
            datenFürBeitragstabellenZugriff.Untergruppe = zugriffsFabrik.BestimmeUntergruppe();
            datenFürBeitragstabellenZugriff.ElementId = zugriffsFabrik.BestimmeElementId();
            // Uses the single-amount overload, so the current subtotal is the only basis passed
            // along.
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(aktuelleZwischensumme, datenFürBeitragstabellenZugriff, rundungsart);
        }

        internal Zwischenergebnis BerechneZuAbschlagBauausführung(decimal summeZurAddition, decimal summeZurAbschlagsbestimmung, IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart)
        {
            // The element id factory supplies only an id, so group and subgroup are reset to 0
            // here. If the factory throws, as AbschlagBauausführungElementIdFabrik does unless
            // exactly one flag is set, the keys are already reset and the module is not called.
            datenFürBeitragstabellenZugriff.Gruppe = 0;
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            datenFürBeitragstabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId();
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(summeZurAddition, summeZurAbschlagsbestimmung, datenFürBeitragstabellenZugriff, rundungsart);
        }

        internal Zwischenergebnis BerechneZuAbschlagMehrfamilienhaus(decimal berechnungsbasis, IGruppeFabrik gruppenfabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart)
        {
            // The group comes from the factory, while subgroup and element id are fixed, so only
            // the group varies between calls.
            datenFürBeitragstabellenZugriff.Gruppe = gruppenfabrik.BestimmeGruppe();
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            datenFürBeitragstabellenZugriff.ElementId = 7006000;
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(berechnungsbasis, datenFürBeitragstabellenZugriff, rundungsart);
        }

        internal Zwischenergebnis BerechneZusatzSchutzFotovoltaik(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.Gruppe = 0;
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            datenFürBeitragstabellenZugriff.ElementId = 5004000;
            // No sum is involved: zero is passed as the amount to the euro-based module call, and
            // the fixed keys select the table entry.
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, decimal.Zero, rundungsart);
        }

        /// <summary>
        /// This is the only method here whose default rounding is NichtRunden, so its result stays
        /// unrounded unless the caller passes another mode.
        /// </summary>
        internal Zwischenergebnis BerechneZusatzSchutzRohre(IBeitragstabellenZugriffsdatenFabrik zugriffsFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = zugriffsFabrik.BestimmeElementId();
            datenFürBeitragstabellenZugriff.Gruppe = zugriffsFabrik.BestimmeGruppe();
            datenFürBeitragstabellenZugriff.Untergruppe = zugriffsFabrik.BestimmeUntergruppe();
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, decimal.Zero, rundungsart);
        }

        /// <summary>
        /// Fixed element id 5003000 in group 0 and subgroup 0, so values left in the access object
        /// by an earlier call do not leak in.
        /// </summary>
        internal Zwischenergebnis BerechneZusatzSchutzSolar(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.Gruppe = 0;
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            datenFürBeitragstabellenZugriff.ElementId = 5003000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, decimal.Zero, rundungsart);
        }

        internal Zwischenergebnis BerechneZuschlagNichtGleitenderNeuwert(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.Gruppe = 0;
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            datenFürBeitragstabellenZugriff.ElementId = 5012000;
            // Fixed keys with the subtotal as the single basis, through the same overload as
            // BerechneSelbstbehaltNachlass.
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragstabellenZugriff, rundungsart);
        }

        internal Zwischenergebnis BerechneZuschlagRückstauElementar(decimal versicherungssumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, IBeitragstabellenZugriffsdatenFabrik kostenfaktorZugriffsfabrik, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            // Group is fixed at 5 here, unlike the other fixed lookups, which use group 0.
            datenFürBeitragstabellenZugriff.Gruppe = 5;
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            datenFürBeitragstabellenZugriff.ElementId = 5001000;
            // Like BerechneGefahrenGrundbeitrag, the second factory is passed through to the
            // module instead of being used for the keys.
            return standardRechenModul.BerechneBeitragLautBeitragstabelle(versicherungssumme, datenFürBeitragstabellenZugriff, kostenfaktorZugriffsfabrik, rundungsart);
        }

        /// <summary>
        /// The read methods return a plain decimal instead of a Zwischenergebnis, so no label is
        /// attached. This one reads a euro amount, with the element id chosen by the mapper.
        /// </summary>
        internal decimal LeseBeitragEinschluss(IGruppeFabrik gruppenFabrik, IEnumZugriffsdatenMapper mapper, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff)
        {
            datenFürBeitragstabellenZugriff.Gruppe = gruppenFabrik.BestimmeGruppe();
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            datenFürBeitragstabellenZugriff.ElementId = mapper.BestimmeElementId();
            return standardRechenModul.LeseBeitragInEuroAusDatenbank(datenFürBeitragstabellenZugriff);
        }

        internal decimal LesePromillesatzAufräumkostenBäume(IGruppeFabrik gruppenFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff)
        {
            datenFürBeitragstabellenZugriff.Gruppe = gruppenFabrik.BestimmeGruppe();
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            datenFürBeitragstabellenZugriff.ElementId = 5007000;
            // The returned rate has the type that BerechneAufräumkostenBäume takes as its first
            // parameter.
            return standardRechenModul.LesePromillesatzAusDatenbank(datenFürBeitragstabellenZugriff);
        }

        internal decimal LesePromillesatzBetriebImGebäude(IBeitragstabellenZugriffsdatenFabrik zugriffsDatenFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff)
        {
            // All three keys come from a single factory, in the same order as in
            // BerechneBetriebImGebäude.
            datenFürBeitragstabellenZugriff.Gruppe = zugriffsDatenFabrik.BestimmeGruppe();
            datenFürBeitragstabellenZugriff.Untergruppe = zugriffsDatenFabrik.BestimmeUntergruppe();
            datenFürBeitragstabellenZugriff.ElementId = zugriffsDatenFabrik.BestimmeElementId();
            return standardRechenModul.LesePromillesatzAusDatenbank(datenFürBeitragstabellenZugriff);
        }

        internal decimal LesePromillesatzGebäudetyp(IGruppeFabrik gruppenFabrik, IEnumZugriffsdatenMapper mapper, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff)
        {
            // Keys are built as in LeseBeitragEinschluss, but a per-mille rate is read instead of
            // a euro amount; BerechneZuschlagGebäudetyp takes such a rate.
            datenFürBeitragstabellenZugriff.Gruppe = gruppenFabrik.BestimmeGruppe();
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            datenFürBeitragstabellenZugriff.ElementId = mapper.BestimmeElementId();
            return standardRechenModul.LesePromillesatzAusDatenbank(datenFürBeitragstabellenZugriff);
        }

        internal decimal LesePromillesatzKomplettSchutz(IGruppeFabrik gruppenFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff)
        {
            // Only the group varies here; subgroup and element id are fixed.
            datenFürBeitragstabellenZugriff.Gruppe = gruppenFabrik.BestimmeGruppe();
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            datenFürBeitragstabellenZugriff.ElementId = 1002000;
            return standardRechenModul.LesePromillesatzAusDatenbank(datenFürBeitragstabellenZugriff);
        }
    }
}
