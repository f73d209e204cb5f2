namespace SYRIVO.Net.Global.IO.Csv
{
    /// <summary>
    /// Ein Feld einer Csv-Zeile.
    /// </summary>
    public class Spalte : ISpalte
    {
        /// <summary>
        /// Der Text des Feldes (ohne Anführungszeichen der Csv-Darstellung).
        /// </summary>
        public string Wert { get; private set; }

        public Spalte(string wert)
        {
            Wert = wert;
        }

        public override string ToString()
        {
            return Wert;
        }
    }
}
