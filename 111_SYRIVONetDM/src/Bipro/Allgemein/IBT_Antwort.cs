namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    /// Stellt den Inhalt einer Antwort eines Frage/Antwortpaares dar
    /// </summary>
    public interface IBT_Antwort
    {
        /// <summary>
        /// Free-text content of an answer.
        /// </summary>
        string Freitext
        {
            get;
            set;
        }
    }
}
