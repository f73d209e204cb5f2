/*
 * Declares the WCF service contract for the VorsorgeInfo calculation service: each operation takes
 * a CallPara and a list of BT_ErfassungsfeldInfo values and returns its result wrapped in a
 * Response.
 */
namespace SYRIVO.Service
{
    using SYRIVO.Net.BL.VorsorgeInfoOF;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Service.Leben;
    using System.Collections.Generic;
    using System.ServiceModel;

    /// <summary>
    /// The known type lets WCF serialize calcErfassungsfeldInfos_Return_VS instances where
    /// operations declare the base calcReturn, as calc and load do.
    /// </summary>
    [ServiceContract, ServiceKnownType(typeof(calcErfassungsfeldInfos_Return_VS))]
    public interface IService_VorsorgeInfo : ICalculationService<BT_VorsorgeInfoOF, calcErfassungsfeldInfos_Return_VS>
    {
        [OperationContract]
        Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);
        [OperationContract]
        Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt);
        [OperationContract]
        Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData);
        [OperationContract]
        Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);
        [OperationContract]
        Response<printReturn> GetPrint(CallPara _cp, List<BT_ErfassungsfeldInfo> _data);
    }
}
