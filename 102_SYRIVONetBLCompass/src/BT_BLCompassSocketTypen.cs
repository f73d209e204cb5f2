namespace SYRIVO.Net.BL.Compass
{
    /// <summary>
    /// Rueckgabewerte der Socket-Prozeduren von <see cref="BT_BLCompassSocket"/>. Fehler sind
    /// negativ, weil die Aufrufer mit "cmd &lt; 0" auf Fehler pruefen.
    /// </summary>
    public enum SocketRetValue
    {
        OKAY = 0,
        ALREADY_CONNECTED = 1,
        ERROR_FOUND = -1,
        NOT_CONNECTED = -2,
    }

    /// <summary>
    /// Befehle des Socket-Protokolls; der Zahlwert ist die einstellige Befehlsziffer im
    /// Nachrichten-Header ("CCP" + Ziffer + Laenge).
    /// </summary>
    public enum ClientCommands
    {
        SET_ENCODING = 1,
        REQUEST = 2,
        DISCONNECT = 3,
    }

    /// <summary>
    /// Schnittstelle, mit der sich ein <see cref="BT_BLCompassSocket"/> beim Compass-Server anmeldet.
    /// </summary>
    public enum API
    {
        LIGHT_MODE_API,
        SEARCH,
        UAPI,
        CSI,
        EDV1,
        VP,
        VU,
        GET_SESSION,
        CASESTRUCTURES_GETBYCLIENTID,
    }
}
