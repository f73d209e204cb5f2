/*
 * Adds no members to calcReturn; product search results get their own type.
 */
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Service
{
    public class calcErfassungsfeldInfos_Return_TS : SYRIVO.Net.Service.Leben.calcReturn
    { }
}
