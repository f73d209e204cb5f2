/*
 * Holds the result of a Start run: the archive path, how many records were loaded and processed,
 * and the thread count used.
 */
namespace SYRIVO.Net.BL.KrankenBestandsaktion
{
    public class BestandsAktionAntwort
    {
        public string ZipDateiPfad { get; set; }
        public int AnzahlKunden { get; set; }
        public int AnzahlVerarbeiteterKunden { get; set; }
        public int AnzahlThreads { get; set; }
    }
}
