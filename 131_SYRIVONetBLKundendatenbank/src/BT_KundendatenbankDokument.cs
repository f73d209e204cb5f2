/*
 * Plain data holder for one document: a numeric Id, file type, name, category and its raw byte
 * content, all freely settable.
 */
namespace SYRIVO.Net.BL.Kundendatenbank
{
    public class BT_KundendatenbankDokument
    {
        public long Id { get; set; }

        public string Dateityp { get; set; }

        public string Name { get; set; }

        public string Kategorie { get; set; }

        public byte[] Daten { get; set; }
    }
}
