namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Rolle einer Person im Versicherungsverhältnis (für den Datenfluss eines Vorgangs).
    /// </summary>
    public enum BT_ST_VsPersonenrolle
    {
        Versicherter,
        VersichererE,
        Rechtsnachfolger,
        SonstigerVersicherter,
        Partner,
    }
}
