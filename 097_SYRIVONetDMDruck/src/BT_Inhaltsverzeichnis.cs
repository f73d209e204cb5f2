/*
 * Holds one table-of-contents entry: three number levels, a text, a page number and a visibility
 * flag.
 */
namespace SYRIVO.Net.DM.Druck
{
    public class BT_Inhaltsverzeichnis
    {
        public int Nummer1 { get; set; }

        public int Nummer2 { get; set; }

        public int Nummer3 { get; set; }

        public string Inhalt { get; set; }

        public int Seitenzahl { get; set; }

        public bool EintragAnzeigen { get; set; }

        /// <summary>
        /// Sets every property except EintragAnzeigen, which keeps its current value.
        /// </summary>
        public void SetAlles(int _nr1, int _nr2, int _nr3, string _str, int _seiten)
        {
            Nummer1 = _nr1;
            Nummer2 = _nr2;
            Nummer3 = _nr3;
            Inhalt = _str;
            Seitenzahl = _seiten;
        }
    }
}
