/*
 * Turns a list of objects into a single byte array; the item type must be a class with a public
 * parameterless constructor.
 */
using System.Collections.Generic;

namespace SYRIVO.Net.Global.IO.Csv.Objecter.Bestücker
{
    public interface ICsvVonObjektBestücker<ZuVerarbeitenderTyp>
        where ZuVerarbeitenderTyp : class, new()
    {
        byte[] BestückeCsvVonObjekt (IList<ZuVerarbeitenderTyp> objektListe);
    }
}
