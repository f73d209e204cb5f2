/*
 * Describes a provision wish by kind, provision type and priority. All three are Nullable, so any
 * of them may be left unset.
 */
using System;


using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
    public interface IBT_Versorgungswunsch
    {
        Nullable<BT_ST_VersorgungsWunschArt> ArtID { get; set; }
        Nullable<BT_ST_Versorgungsart> VersorgungsArt { get; set; }
        Nullable<BT_ST_Prioritaet> Prioritaet { get; set; }
    }
}
