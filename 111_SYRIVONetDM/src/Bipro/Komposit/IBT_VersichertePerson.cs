using System;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Komposit
{
    /// <summary>
    /// Insured persons described only by the person group entered into the list of risk persons;
    /// null leaves the group unspecified.
    /// </summary>
    public  interface IBT_VersichertePerson
    {
        /// <summary>
        /// Art der Personenguppe, die in das Risikopersonenverzeichnis aufgenommen werden soll.
        /// </summary>
        Nullable<BT_ST_Gefahrengruppe> Gefahrengruppe { get; set; }

    }
}
