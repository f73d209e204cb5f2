using System;

namespace SYRIVO.Net.Global.Meldung
{
    /// <summary>
    /// Technische Id einer Meldung; Ids lassen sich nach ihrem Erstellungszeitpunkt sortieren.
    /// </summary>
    public interface IBT_MeldungsId : IComparable
    {
    }
}
