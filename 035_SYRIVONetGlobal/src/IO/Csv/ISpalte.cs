/*
 * Contract for one CSV cell, exposing its text as read-only.
 */
namespace SYRIVO.Net.Global.IO.Csv
{
    public interface ISpalte
    {
        string Wert { get; }
    }
}
