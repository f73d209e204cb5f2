/*
 * Declares the service contract for the Mehrfachangebotsprogramm service. It extends the generic
 * calculation contract with operations that load from a Bipro byte array, save to bytes,
 * calculate, run a check round trip and create offers. Every operation takes the caller's CallPara
 * and a list of BT_ErfassungsfeldInfo and answers with a Response wrapper.
 */
using SYRIVO.Net.Service.Leben;
using SYRIVO.Net.BL.MehrfachangebotsprogrammOF;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace SYRIVO.Service
{
    /// <summary>
    /// calc upcasts its results to calcReturn, so the serializer needs this registration to accept
    /// the derived runtime type in replies.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(calcErfassungsfeldInfos_Return_MA))]
    public interface IService_MehrfachAng : ICalculationService<BT_MehrfachangebotsprogrammOF,calcErfassungsfeldInfos_Return_MA>
    {
        [OperationContract]
        Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, Byte[] Bipro, object[] addData);
        [OperationContract]
        Response<Byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);

        [OperationContract]
        Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);

        [OperationContract]
        Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt);

        [OperationContract]
        Response<Byte[]> AngeboteErstellen(CallPara cp, List<BT_ErfassungsfeldInfo> dt);
    }
}
