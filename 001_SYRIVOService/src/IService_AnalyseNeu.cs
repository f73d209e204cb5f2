/*
 * WCF service contract for the analysis calculation: on top of the inherited ICalculationService
 * operations for shitBL, it offers load, save, calc, a check and a Datev output. Each operation
 * takes the call parameters and the list of capture-field infos, and wraps its result in Response.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;

using SYRIVO.Net.Service.Leben;
using SYRIVO.Net.DM.Schnittstelle;



namespace SYRIVO.Service
{
	/// <summary>
	/// ServiceKnownType lets WCF serialize calcErfassungsfeldInfos_Return_Ana where only its base
	/// type is declared.
	/// </summary>
	[ServiceContract]
    [ServiceKnownType(typeof(calcErfassungsfeldInfos_Return_Ana))]
    public interface IService_AnalyseNeu : ICalculationService<shitBL, calcErfassungsfeldInfos_Return_Ana>
	{
        [OperationContract]
        Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData);

        [OperationContract]
        Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);

        [OperationContract]
        Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);

        [OperationContract]
        Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt);

        [OperationContract()]
        Response<Dictionary<string, string>> DatevAusgabe(CallPara cp, List<BT_ErfassungsfeldInfo> dt);
	}
}
