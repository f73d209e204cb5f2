using System;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    public interface IBT_AntwortJaNein
    {
        /// <summary>
        /// ja (true), nein (false) oder keine Angabe (null)
        /// </summary>
        Nullable<bool> Entscheidung
        {
            // Null stands for no entry, as distinct from no (false).
            get;
            set;
        }
    }
}
