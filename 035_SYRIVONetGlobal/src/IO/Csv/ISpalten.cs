/*
 * Contract for a disposable, enumerable and indexable sequence of CSV cells with a count.
 */
namespace SYRIVO.Net.Global.IO.Csv
{
    using System;
    using System.Collections.Generic;

    public interface ISpalten :
        IEnumerable<ISpalte>,
        IDisposable
    {
        int Count { get; }

        ISpalte this[int index] { get; }
    }
}
