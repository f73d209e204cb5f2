namespace btToolsNet
{
    /// <summary>
    /// Art eines Reportobjekts, so wie sie im Elmevex-Container steht (btBereichNet.Art).
    /// Wort 2, Zeile 3, Block 4, Linie 6, Tabelle 9, Signatur 11 und Gruppe 15 sind durch die
    /// Objektklassen festgelegt.
    /// </summary>
    public enum BT_Art : uint
    {
        BT_BEREICH = 1,
        BT_WORT = 2,
        BT_ZEILE = 3,
        BT_BLOCK = 4,
        BT_BILD = 5,
        BT_LINIE = 6,
        BT_KREIS = 7,
        BT_CHART = 8,
        BT_TAB = 9,
        BT_SIGN = 11,
        BT_BARCODE = 12,
        BT_GRUPPE = 15
    }

    /// <summary>
    /// Ergebnis der Schreib-/Lesefunktionen der Reportobjekte: 0 Fehler, 1 erfolgreich.
    /// </summary>
    public enum StatusCode
    {
        SC_FAILURE = 0,
        SC_SUCCESS = 1
    }
}
