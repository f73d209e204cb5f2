/*
 * Builds a list of objects from a byte array; the new() constraint lets an implementation create
 * each item itself.
 */
using System.Collections.Generic;

namespace SYRIVO.Net.Global.IO.Csv.Objecter.Bestücker
{
    public interface IObjektVonCsvBestücker<ZuErzeugenderTyp>
        where ZuErzeugenderTyp : class, new()
    {
        IList<ZuErzeugenderTyp> BestückeObjektVonCsv (byte[] ba);
    }
}
