/*
 * Exposes one WCF operation that calls BT_Basis.CachesZuruecksetzen and returns the string it
 * yields, wrapped in a Response built from the caller's CallPara as a one-element list.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Service
{
    [ServiceContract()]
    public interface IService_Administration
    {
        [OperationContract()]
        Response<List<BT_ErfassungsfeldInfo>> GetErgebnis(CallPara cp, List<BT_ErfassungsfeldInfo> data);
    }

    /// <summary>
    /// Exception details are left out of the faults that clients receive.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = false)]
    public class Service_Administration : IService_Administration
    {
        /// <summary>
        /// The incoming data list is never read, and the result always holds exactly one entry,
        /// named "Ergebnis".
        /// </summary>
        public Response<List<BT_ErfassungsfeldInfo>> GetErgebnis(CallPara cp, List<BT_ErfassungsfeldInfo> data)
        {
            string Antwort = BT_Basis.CachesZuruecksetzen();
            return new Response<List<BT_ErfassungsfeldInfo>>(cp) { data = new List<BT_ErfassungsfeldInfo>() { new BT_ErfassungsfeldInfo("Ergebnis", Antwort) } };
        }
    }
}
