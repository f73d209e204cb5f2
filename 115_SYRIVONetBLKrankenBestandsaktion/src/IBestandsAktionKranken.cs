namespace SYRIVO.Net.BL.KrankenBestandsaktion
{
    /// <summary>
    /// Eine Bestandsaktion Kranken: rechnet und druckt die Kunden einer Bestandsdatei und meldet den Fortschritt.
    /// </summary>
    public interface IBestandsAktionKranken
    {
        event System.EventHandler<DruckFortschrittEventArgs> DruckFortschritt;

        event System.EventHandler<KundenErgebnisEventArgs> KundenErgebnis;

        /// <summary>
        /// Bricht die Verarbeitung der Kunden ab.
        /// </summary>
        bool Abbruch { get; set; }

        BestandsAktionAntwort Start(BestandsAktionAnfrage anfrage);
    }
}
