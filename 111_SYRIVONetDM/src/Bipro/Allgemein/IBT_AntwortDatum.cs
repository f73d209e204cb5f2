using System;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    /// Ist zuständig für ein Anwortobjekt, bei deren Antwort ein Datum vorliegt.
    /// </summary>
    public interface IBT_AntwortDatum
    {
        /// <summary>
        /// Datum in dem Format DateTime.
        /// </summary>
        DateTime? Datum_DateTime
        {
            // Null means no date was given.
            get;
            set;
        }
    }
}
