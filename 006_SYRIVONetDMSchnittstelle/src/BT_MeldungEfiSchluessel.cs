namespace SYRIVO.Net.DM.Schnittstelle
{
    /// <summary>
    /// Schlüssel im EFI-Archiv für die VSNR-Messages
    /// </summary>
    public static class BT_MeldungEfiSchluessel
    {
        public const string Fehler = "Fehler";
        public const string Warnung = "Warnung";
        public const string Korrektur = "Korrektur";
        public const string Hinweis = "Hinweis";
    }
}
