namespace SYRIVO.Net.Global.IO.Csv
{
    /// <summary>
    /// Eine Zeile aus Feldern.
    /// </summary>
    public class Zeile : IZeile
    {
        public Zeile()
        {
            Spalten = new Spalten();
        }

        /// <summary>
        /// Die Felder der Zeile.
        /// </summary>
        public ISpalten Spalten { get; set; }

        public void Dispose()
        {
            if (Spalten != null)
            {
                Spalten.Dispose();
            }
        }
    }
}
