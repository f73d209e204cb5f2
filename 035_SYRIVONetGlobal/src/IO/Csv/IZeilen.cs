/*
 * A disposable sequence of IZeile items that also reports its Count; dispose it once enumeration
 * is finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SYRIVO.Net.Global.IO.Csv
{
    public interface IZeilen : IEnumerable<IZeile>, IDisposable 
    {
        Int32 Count { get; }
    }
}
