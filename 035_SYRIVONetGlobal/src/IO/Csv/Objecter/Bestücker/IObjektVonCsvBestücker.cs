namespace SYRIVO.Net.Global.IO.Csv.Objecter.Bestücker
{
    using System.Collections.Generic;

    /// <summary>
    /// Bestückt ein Objekt von seinen CSV-MetaDaten.
    /// </summary>
    /// <typeparam name="CsvZuBestückenderTyp">Typ, der aus der Csv-Datei heraus erzeugt wird.</typeparam>
    public interface IObjektVonCsvBestücker<CsvZuBestückenderTyp> where CsvZuBestückenderTyp : class, new()
    {
        /// <summary>
        /// Turns the delimited text in the byte array into a list of typed records.
        /// </summary>
        IList<CsvZuBestückenderTyp> BestückeObjektVonCsv(byte[] csv);
    }
}
