/*
 * Contract for parsing a CSV byte array into a row structure.
 */
namespace SYRIVO.Net.Global.IO.Csv
{
    public interface ICsvLeser
    {
        IZeilen CsvLesen(byte[] ba);
    }
}
