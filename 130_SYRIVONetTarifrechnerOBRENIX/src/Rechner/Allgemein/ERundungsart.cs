namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    /// <summary>
    /// The order of the members fixes their sbyte values, starting at 0.
    /// </summary>
    internal enum ERundungsart : sbyte
    {
        KaufmännischAufZweiStellenRunden,
        NichtRunden,
        ZweiteNachkommastelleAbschneiden,
        AufGegebeneSchrittweiteAufrunden,
        /// <summary>Auf zwei Nachkommastellen abrunden (zur kleineren Zahl).</summary>
        Abrunden,
        /// <summary>Auf zwei Nachkommastellen aufrunden (zur größeren Zahl).</summary>
        Aufrunden,
        /// <summary>Auf ganze Euro aufrunden.</summary>
        AufrundenAufGanzenBetrag,
        /// <summary>Nach der zweiten Nachkommastelle abschneiden (Richtung 0).</summary>
        AbschneidenAufZweiStellen,
        /// <summary>Symmetrisch (Halbe zur geraden Ziffer) auf zwei Nachkommastellen runden.</summary>
        DIN1319,
        /// <summary>Kaufmännisch auf eine Nachkommastelle runden.</summary>
        KaufmännischAufEineNachkommastelleRunden,
        /// <summary>Kaufmännisch auf ganze Zahlen runden.</summary>
        KaufmännischAufNullStellenRunden,
        /// <summary>Erst kaufmännisch auf Tausendstel, dann kaufmännisch auf zwei Stellen runden.</summary>
        Kaufmännische2StelligeTausendstelRundung,
        /// <summary>Rechnerisch (Halbe weg von 0) auf zwei Nachkommastellen runden, ohne Vorkorrektur.</summary>
        Rechnerisches_Runden
    }
}
