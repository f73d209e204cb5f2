/*
 * Declares a WCF service contract whose operations each return a Response<T> wrapper, added on top
 * of the inherited generic calculation contract. Most operations receive a CallPara plus a list of
 * BT_ErfassungsfeldInfo or string arrays.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;

using SYRIVO.Net.BL.BestandsaktionLebenOF;
using SYRIVO.Net.DM.Schnittstelle;


namespace SYRIVO.Service
{
    /// <summary>
    /// Adds no members; it closes the generic contract below, and ServiceKnownType lets the
    /// serializer send it where calcReturn is declared, as in calc and load.
    /// </summary>
    public class calcErfassungsfeldInfos_Return_BA : SYRIVO.Net.Service.Leben.calcReturn
    { }

    [ServiceContract]
    [ServiceKnownType(typeof(calcErfassungsfeldInfos_Return_BA))]
    public interface IService_LebenBestandsaktion : SYRIVO.Net.Service.Leben.ICalculationService<BT_BestandsaktionenLebenOF, calcErfassungsfeldInfos_Return_BA>
    {
        [OperationContract]
        Response<string> loeschen(CallPara cp, List<BT_ErfassungsfeldInfo> dt);
        [OperationContract]
        Response<string> speichern(CallPara cp, List<BT_ErfassungsfeldInfo> dt);
        /// <summary>
        /// Takes a byte array alongside the field infos and returns calcReturn lists keyed by
        /// string; save, conversely, returns a byte array.
        /// </summary>
        [OperationContract]
        Response<Dictionary<string, List<SYRIVO.Net.Service.Leben.calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData);
        [OperationContract]
        Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);
        [OperationContract]
        Response<List<SYRIVO.Net.Service.Leben.calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);
        [OperationContract]
        Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt);
        [OperationContract]
        Response<List<string[]>> getBestandsaktionen(CallPara cp);
        [OperationContract]
        Response<List<string>> getPDF(CallPara cp, string[] Akt, string[] header, string[] data, string ID);

        /// <summary>
        /// Unlike its neighbours, this operation takes a plain string array instead of a CallPara.
        /// </summary>
        [OperationContract]
        Response<List<string>> getZusammenfassung(string[] para, string[] Akt, string[] header, string[] data, string ID);
        /// <summary>
        /// Takes a list of data arrays instead of one array and returns a list of string lists.
        /// </summary>
        [OperationContract]
        Response<List<List<string>>> getPDF_Pac(CallPara cp, string[] Akt, string[] header, List<string[]> data_Pc, string ID);
        [OperationContract]
        Response<List<string>> getMoney(CallPara cp, string[] Akt, string[] header, string[] data);
        [OperationContract]
        Response<List<List<string>>> getMoney_Pac(CallPara cp, string[] Akt, string[] header, List<string[]> data_Pc);

    }
}
