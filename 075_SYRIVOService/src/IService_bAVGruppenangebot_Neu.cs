/*
 * Defines a WCF service contract together with an empty result type derived from calcReturn. Every
 * operation declared here takes a CallPara and wraps its result in a Response. The contract also
 * inherits the operations of ICalculationService, typed with BT_BAVSerienangebot and the result
 * type below.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.BAVSerienangebot;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Service.Leben;
using System.ServiceModel;

namespace SYRIVO.Service
{

    /// <summary>
    /// Adds no members of its own. It serves as the second type argument of ICalculationService and
    /// is registered as a known type on the contract.
    /// </summary>
    public class calcErfassungsfeldInfos_Return_bAV : calcReturn
    {
        public calcErfassungsfeldInfos_Return_bAV() 
        {
        
        }
    }

    /// <summary>
    /// ServiceKnownType lets the WCF serializer handle calcErfassungsfeldInfos_Return_bAV instances
    /// wherever calcReturn is declared, such as in the lists returned by load and calc.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(calcErfassungsfeldInfos_Return_bAV))]
    public interface IService_bAVGruppenangebot_Neu : ICalculationService<BT_BAVSerienangebot, calcErfassungsfeldInfos_Return_bAV>
    {
        [OperationContract]
        Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData);

        [OperationContract]
        Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);

        [OperationContract]
        Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);

        [OperationContract]
        Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt);

        [OperationContract]
        Response<byte[]> AngeboteErstellen(CallPara cp, List<BT_ErfassungsfeldInfo> dt);

        [OperationContract]
        Response<List<string[]>> getBestandsaktionen(CallPara cp);

        [OperationContract]
        Response<System.Tuple<List<string>,string[][],string[][],bool>> getPDF(CallPara cp, string[] Akt, string[] header, string[] data);

        /// <summary>
        /// Takes a list of data rows, where getPDF takes a single row.
        /// </summary>
        [OperationContract]
        Response<List<List<string>>> getPDF_Pac(CallPara cp, string[] Akt, string[] header, List<string[]> data_Pc);

        [OperationContract]
        Response<List<string>> getMoney(CallPara cp, string[] Akt, string[] header, string[] data);

        /// <summary>
        /// Takes a list of data rows, where getMoney takes a single row.
        /// </summary>
        [OperationContract]
        Response<List<List<string>>> getMoney_Pac(CallPara cp, string[] Akt, string[] header, List<string[]> data_Pc);

        [OperationContract]
        Response<System.Tuple<string[], byte[], string[][][], byte[][], string, byte[], byte[]>> erstelleGruppenangebot(CallPara cp, string stapel, string[][] ueberschriften, string[][] ergebnisse, string[] CalneDexStrings, string[][][] exceldaten, string[][][] fehler);

        [OperationContract]
        Response<string> XLSXnachCSV(CallPara cp, byte[] feld);
    }
}
