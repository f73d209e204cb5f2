namespace SYRIVO.Net.BL.SteuerRechner
{
    /// <summary>
    /// Enum-Definition, um den Zeitpunkt der Berechnung anzugeben.
    /// Ohne = Ohne Zeitpunkt (für Projektionszins), Heute = Heute (für Allgemeinen Berechnungszins), Rentenbeginn = Rentenbeginn (für variablen Berechnungszins).
    /// </summary>
    public enum BT_GewichteterWert
    {
        /// <summary>
        /// Ohne is the default zero value, so an unset field means no point in time.
        /// </summary>
        Ohne,
        Heute,
        Rentenbeginn,
        AusKapital,
        BT_Wertbereinigt,
        BT_Wertheute,
        BT_Wertnominal,
        Brutto,
        Gesamt,
        GewichteterWert,
        GewichteterWertHeute,
        ImmerInFlation0,
        MitInflation,
        Netto,
        Nettowert,
        Wert,
        inflationsbereinigt,
        kBrutto,
        GewichteterWertRentenbeginn,
        GewichteterWertAbsolut,
    }
} 
