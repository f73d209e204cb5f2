namespace SYRIVO.Net.Global.Suche
{
    /// <summary>
    /// Klasse um ein Suchergebnis (Relevanz + Treffer) zu erstellen
    /// </summary>
    public class BT_Suchergebniselement
    {
        /// <summary>
        /// Gibt die Relevanz des Treffers (umso niedriger umso besser)
        /// </summary>
        public int Relevanz { set; get; }

        /// <summary>
        /// Gibt den Treffer in der Bibliothek an
        /// </summary>
        public string Treffer { set; get; }
    }
}
