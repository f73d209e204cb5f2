/*
 * Adds nullable Nutzungsart and Gebaeudeeinheit codes, both enums from this namespace, so null
 * means the value is unset.
 */
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Sachen;

namespace SYRIVO.Net.DM.Zendelio.Sach
{
    public interface IBT_HausratEinflussfaktorenErweiterung
    {
        BT_ST_Benutzung? Nutzungsart { get; set; }
        BT_ST_Gebaeudeeinheit? Gebaeudeeinheit { get; set; }
    }
}
