/*
 * Declares the WCF service contract for the client-facing operations. Each operation takes a
 * CallPara as its first argument and returns its result wrapped in a Response<T>, so callers
 * unwrap the same envelope whatever they call. The ServiceKnownType attributes add calcReturn,
 * printReturn, Options and string[] to the types the serializer accepts on this contract.
 * Parameter and return types, including Tuple, Dictionary and byte[] payloads, must stay
 * serializable by the data contract serializer for the contract to load.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.ServiceModel;
using SYRIVO.Net.Service.Leben;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Service
{
    /// <summary>
    /// Known types let values of these types travel where the declared type does not name them, for
    /// example inside a generic Response&lt;T&gt;.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(calcReturn))]
    [ServiceKnownType(typeof(printReturn))]
    [ServiceKnownType(typeof(Options))]
    [ServiceKnownType(typeof(string[]))]
    public interface IService1
    {
        [OperationContract]
        Response<string> getBankinstitut(CallPara cp, string BLZ);

        [OperationContract]
        Response<List<string[]>> getOrte(CallPara cp, string PLZ);

        [OperationContract]
        Response<List<string[]>> getBLZ(CallPara cp, string BLZ);

        [OperationContract]
        Response<LoginResponse> getNaviAndMenu(CallPara cp, string user, string LoginTp);

        [OperationContract]
        Response<LoginResponse> Login(CallPara cp, string user, string LoginTp, bool isPflegeKundenversion);

        [OperationContract]
        Response<int> Logout(CallPara cp, string user, Options optData);

        [OperationContract]
        Response<Guid> SendClientException(CallPara cp, string msg);

        [OperationContract]
        Response<Options> getOptions(CallPara cp, string username);

        [OperationContract]
        Response<int> setOptions(CallPara cp, string username, Options data);

        [OperationContract]
        Response<string[]> getNlds(CallPara cp, string username, string LoginName);

        [OperationContract]
        Response<int> insertNLD(CallPara cp, string username, string LoginName, string key, string cont);

        [OperationContract]
        Response<int> updNLD(CallPara cp, string username, string LoginName, string key, string cont);

        [OperationContract]
        Response<int> delNLD(CallPara cp, string username, string LoginName, string key);

        /// <summary>
        /// The Guid passed here is the same kind of key that getFO takes to fetch the byte[] back.
        /// </summary>
        [OperationContract]
        Response<int> insertFO(CallPara cp, string username, string LoginName, Guid id, TimeSpan validSpan, string name, byte[] Data);

        [OperationContract]
        Response<byte[]> getFO(CallPara cp, string username, string LoginName, Guid id);

        [OperationContract]
        Response<int> SendLogPerf(CallPara cp, List<LogCallPara> ls);

        [OperationContract]
        Response<int> Ping(CallPara cp);

        [OperationContract]
        Response<int> Navigate(CallPara cp, string url);

        [OperationContract]
        Response<string> HoleRolle(CallPara cp, string kenn);

        /// <summary>
        /// The Tuple result is sent through the data contract serializer, so all three of its items
        /// must be serializable.
        /// </summary>
        [OperationContract]
        Response<Tuple<byte[], string, bool>> HoleBTNETausPDF(CallPara cp, byte[] data, string kennwort);

        [OperationContract]
        Response<List<string>> getTarifeRechte(CallPara cp, string kenn);

        [OperationContract]
        Response<List<BT_AusgabeObjekt>> dummyHack(CallPara cp, List<BT_ErfassungsfeldInfo> data);

        /// <summary>
        /// The set_Help, get_Help_List and get_Help operations use the same string keys;
        /// get_Help_List returns its results as a dictionary keyed by string.
        /// </summary>
        [OperationContract]
        Response<int> set_Help(CallPara cp, string key, string entry);
        [OperationContract]
        Response<Dictionary<string,string>> get_Help_List(CallPara cp, string[] keys);
        [OperationContract]
        Response<string> get_Help(CallPara cp, string key);
    }

   
}
