/*
 * Contract for a disposable CSV row that exposes its cells.
 */
namespace SYRIVO.Net.Global.IO.Csv
{
    using System;

    public interface IZeile :
        IDisposable
    {
        ISpalten Spalten { get; }
    }
}
