/*
 * Defines a WCF service contract whose two operations take a CallPara, a BT_ErfassungsfeldInfo
 * list and a withCheck flag, and return a Response wrapping a calcReturn list.
 */
using System.Collections.Generic;
using System.ServiceModel;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Service
{
    /// <summary>
    /// ServiceKnownType lets the serializer recognise calcErfassungsfeldInfos_kndDB instances in
    /// this contract's messages.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(calcErfassungsfeldInfos_kndDB))]
    public interface IService_KndDB
    {
        [OperationContract]
        Response<List<SYRIVO.Net.Service.Leben.calcReturn>> GetMaskeStandardSuche(CallPara cp, List<BT_ErfassungsfeldInfo> dt, bool withCheck);

        /// <summary>
        /// Takes the same inputs as GetMaskeStandardSuche, plus a DatenSchluessel string.
        /// </summary>
        [OperationContract]
        Response<List<SYRIVO.Net.Service.Leben.calcReturn>> GetMaskeKundeSpeichern(CallPara cp,
            List<BT_ErfassungsfeldInfo> dt, bool withCheck, string DatenSchluessel);
    }
}
