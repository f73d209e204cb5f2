/*
 * Declares the WCF service contract for the BieneMaja calculator. It has four operations that each
 * take call parameters and a list of field infos and return a Response wrapper. It extends the
 * shared calculation-service contract with the same two type arguments.
 */
using System.ServiceModel;
using System.Dynamic;
using System.Collections.Generic;

using SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Service.Leben;

namespace SYRIVO.Service
{

  /// <summary>
  /// Registers the derived return type with the serializer, so a calcErfassungsfeldInfos_Return can
  /// be sent where calcReturn is declared.
  /// </summary>
  [ServiceKnownType(typeof(calcErfassungsfeldInfos_Return))]
  [ServiceContract]
  public interface IService_BieneMajaRechner : SYRIVO.Net.Service.Leben.ICalculationService<BT_BieneMajaRechner, calcErfassungsfeldInfos_Return>
  {
    [OperationContract]
    Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addPara);
    [OperationContract]
    Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt);
    [OperationContract]
    Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData);
    [OperationContract]
    Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);
  }
}
