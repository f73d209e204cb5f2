/*
 * Contract for turning a row structure into CSV bytes.
 */
namespace SYRIVO.Net.Global.IO.Csv
{
    public interface ICsvSchreiber
    {
        byte[] CsvSchreiben(IZeilen zeilen);
    }
}
