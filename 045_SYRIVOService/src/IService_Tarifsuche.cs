/*
 * Declares the WCF service contract for product search calculations on BT_ProduktsucheModul. Each
 * of its four operations takes a CallPara and the entry field list, and returns its result inside
 * a Response wrapper.
 */
using System.Collections.Generic;
using System.ServiceModel;
using SYRIVO.Net.Service.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenOF.Rechner.Produktsuche;

namespace SYRIVO.Service
{
    /// <summary>
    /// ServiceKnownType lets the data contract serializer accept calcErfassungsfeldInfos_Return_TS
    /// instances wherever calcReturn is the declared type.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(calcErfassungsfeldInfos_Return_TS))]
    public interface IService_Tarifsuche : ICalculationService<BT_ProduktsucheModul, calcErfassungsfeldInfos_Return_TS>
    {
        [OperationContract]
        Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData);
        [OperationContract]
        Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);
        [OperationContract]
        Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);
        [OperationContract]
        Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt);
    }
}
