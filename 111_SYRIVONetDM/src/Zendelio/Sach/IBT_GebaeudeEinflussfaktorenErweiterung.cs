/*
 * Adds a nullable Nutzungsart whose type is the BT_ST_Benutzung enum from this namespace.
 */
using SYRIVO.Net.DM.Bipro.Sachen;

namespace SYRIVO.Net.DM.Zendelio.Sach
{
    public interface IBT_GebaeudeEinflussfaktorenErweiterung
    {
        BT_ST_Benutzung? Nutzungsart { get; set; }
    }
}
