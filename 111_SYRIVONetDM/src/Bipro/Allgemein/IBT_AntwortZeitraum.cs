using System;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    /// Ist zuständig für ein Anwortobjekt, bei deren Antwort ein Zeitraum vorliegt.
    /// </summary>
    public interface IBT_AntwortZeitraum
    {
        /// <summary>
        /// Bei der Eingabe kann entweder die von- oder die bis-Datum eingetragen sein.
        /// Von NET wird das von-Datum als From und das bis-Datum als To und gemäß .NET-Konvention als DateTime-Datentyp übertragen.
        /// </summary>
        Nullable<DateTime> Von_DateTime
        {
            // Either limit can be null on its own, so an open range is allowed.
            get;
            set;
        }

        /// <summary>
        /// Bei der Eingabe kann entweder die von- oder die bis-Datum eingetragen sein.
        /// Von NET wird das von-Datum als From und das bis-Datum als To und gemäß .NET-Konvention als DateTime-Datentyp übertragen.
        /// </summary>
        Nullable<DateTime> Bis_DateTime
        {
            // Null means the period has no end date.
            get;
            set;
        }
    }
}
