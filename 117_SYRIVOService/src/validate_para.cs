namespace SYRIVO.Service
{
    /// <summary>
    /// Art der Prüfung, unter der ein validate_result in Response.err abgelegt wird.
    /// nix steht für einen Fehler ohne bestimmtes Prüffeld (z.B. eine Exception im Service) und
    /// muss als erster Wert (0) stehen bleiben, damit ein nicht gesetzter Wert "keine Prüfung" meint.
    /// </summary>
    public enum validate_para
    {
        nix
    }
}
