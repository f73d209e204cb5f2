using System;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    /// Ist zuständig für ein Anwortobjekt, bei deren Antwort eine Zahl vorliegt.
    /// </summary>
    public interface IBT_AntwortZahl
    {
        /// <summary>
        /// Die Antwort enthält ein Zahlenwert in NET-Datentypen wie nullable decimal.
        /// </summary>
        Nullable<decimal> Zahl
        {
            // Decimal keeps decimal fractions exact. Null means no number was given.
            get;
            set;
        }
    }
}
