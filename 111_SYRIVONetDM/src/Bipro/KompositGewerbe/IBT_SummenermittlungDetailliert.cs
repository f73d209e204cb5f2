/*
 * Contract for detailed sum determination, holding a list of sum objects.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Komposit;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    public  interface IBT_SummenermittlungDetailliert 
    {
        BT_List<BT_SummenObjekt> SummenObjekt { get; set; }

    }
}
