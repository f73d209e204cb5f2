/*
 * Wraps the inherited standardRechenModul for household glass lookups. Each method first writes an
 * ElementId into the DatenFürBeitragstabellenzugriff it is given and then asks the module for an
 * amount. The caller's object therefore still carries the last ElementId written after the call.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.HaushaltGlas
{
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
    using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

    internal class HaushaltGlasRechenFunktionen : AllgemeineRechenfunktionen
    {
        #region Interne Methoden

        /// <summary>
        /// The ElementId is fixed at 5002000. The running zwischensumme is passed in, and by
        /// default the result is rounded commercially to two places.
        /// </summary>
        internal Zwischenergebnis BerechneElektronikGlaskeramikfläche(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 5002000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, zwischensumme, rundungsart);
        }

        /// <summary>
        /// The element id comes from the given factory, so the same method serves whatever id
        /// selection the factory implements. 0 is passed as zwischensumme, and by default nothing
        /// is rounded.
        /// </summary>
        internal Zwischenergebnis BerechneGrundbeitragFAHaushaltGlas(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, IElementIdFabrik elementIdFabrik, ERundungsart rundungsArt = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId();
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, 0, rundungsArt);
        }

        /// <summary>
        /// Same pattern as the factory variant, but with the fixed ElementId 1001000. 0 is passed
        /// as zwischensumme, and by default nothing is rounded.
        /// </summary>
        internal Zwischenergebnis BerechneGrundbeitrag(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsArt = ERundungsart.NichtRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = 1001000;
            return standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragstabellenZugriff, 0, rundungsArt);
        }

        /// <summary>
        /// Unlike the other methods, this calls BerechneZuAbschlagLautBeitragstabelle. The table
        /// entry found for the factory's ElementId is applied to zwischensumme, with two-place
        /// commercial rounding by default.
        /// </summary>
        internal Zwischenergebnis BerechneZuAbschlagWohnfläche(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, IElementIdFabrik wohnflächefabrik, ERundungsart rundungsArt = ERundungsart.KaufmännischAufZweiStellenRunden)
        {
            datenFürBeitragstabellenZugriff.ElementId = wohnflächefabrik.BestimmeElementId();
            return standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragstabellenZugriff, rundungsArt);
        }

        #endregion Interne Methoden
    }
}
