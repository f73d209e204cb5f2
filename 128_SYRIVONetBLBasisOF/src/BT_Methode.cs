namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Möglichkeiten eines Erfassungsfelds zu einer Berechnung beizutragen. 
    /// </summary>
    public enum BT_Methode
    {
        /// <summary>
        /// Dieses Erfassungsfeld legt einen Berechnungswert direkt fest, seine
        /// Berechnungslogik wird dann nicht verwendet (z.B. Gesamtbeitrag- Berechnungslogik,
        /// Erfassungsfeld Beitragszahlung )
        /// </summary>
        Zuweisen,
        /// <summary>
        /// Dieses Erfassungsfeld trägt mit der Summe seiner Zeileninhalte einen Beitrag zum 
        /// Wert eines Berechnungsergebnisses bei (z.B. Gesamtbeitrag-, BU VSUabs und BUBrutto-, Erfassungsfeldern)
        /// </summary>
        Addieren,
        /// <summary>
        /// Dieses Erfassungsfeld trägt mit der invertierten Summe seiner Zeileninhalte einen Beitrag zum 
        /// Wert eines Berechnungsergebnisses bei (z.B. Gesamtbeitrag-Berechnungslogik, Erfassungsfeld GrossspartenrabattAbs )
        /// </summary>
        Subtrahieren,
        Hidden,
        UPDATE_ANZEIGE,
        Sichtbarkeit_an,
        Sichtbarkeit_aus,
        EmailInput,
        NichtPflichtfeld,
        // Appended for the bAV front end (093).
        AddUnsichtbarKeinSetter,
        Aendern,
        And,
        Anzeigen,
        Kennzeichen,
        KeyValue,
        SetNull,
        SetzeEigenschaft,
        Unsichtbar,
    }
}
