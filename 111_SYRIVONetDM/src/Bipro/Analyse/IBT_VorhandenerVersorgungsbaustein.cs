/*
 * Holds only the legal arrangement of an existing provision component, as a Nullable value that
 * may stay unset.
 */
using System;


using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
    public interface IBT_VorhandenerVersorgungsbaustein
    {
        Nullable<BT_ST_RechtlicheGestaltung> RechtlicheGestaltung { get; set; }
    }
}
