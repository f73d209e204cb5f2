/*
 * Declares the WCF contract through which clients send entered field values and the call context
 * to the care calculator. Every result comes back wrapped in a Response. The contract also extends
 * the generic calculation contract, typed with its own return class.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Service.Leben;



namespace SYRIVO.Service
{
    /// <summary>
    /// Registering the derived return type lets the data contract serializer send it where the
    /// signatures only name calcReturn.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(calcErfassungsfeldInfos_Return_KV_PR))]

    public interface IService_Pflegerechner :ICalculationService<IService_Pflegerechner, calcErfassungsfeldInfos_Return_KV_PR>

    {
        [OperationContract]
        Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);

        [OperationContract]
        Response<Boolean> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt);

        /// <summary>
        /// Takes a byte array of offer data plus extra values and returns result lists keyed by
        /// string.
        /// </summary>
        [OperationContract]
        Response<Dictionary<String, List<calcReturn>>> load(CallPara cp, 
            List<BT_ErfassungsfeldInfo> dt,      
            Byte[] Bipro,
            Object[] addData);

        [OperationContract]
        Response<Byte[]> save(CallPara cp, 
            List<BT_ErfassungsfeldInfo> dt,
            Object[] addData);



    }
}
