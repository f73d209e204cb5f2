/*
 * Empty calcReturn subtype used as the result type argument for Service_MehrfachAng and its
 * contract.
 */
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Service.Leben;

namespace SYRIVO.Service
{
    public class calcErfassungsfeldInfos_Return_MA : calcReturn
    {

    }
}
