/*
 * Declares the WCF contract for sessions of action entries: creating one, listing them, appending
 * an ordered entry and loading its entries, each call taking a CallPara and returning its result
 * wrapped in Response.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.ServiceModel;

namespace SYRIVO.Service
{
    [ServiceContract]
    public interface IService_ROBO
    {
        [OperationContract]
        Response<bool> insertEntryToSession(CallPara cp, Guid sess_id, int orderIDX, string actionName, string controlFindData, string dataBindingPath, string valueToSet);

        [OperationContract]
        Response<List<Logger.ActionEntry>> loadSession(CallPara cp, Guid sess_id);

        [OperationContract]
        Response<Guid> newSession(CallPara cp, string username, string sessionName);

        [OperationContract]
        Response<List<Logger.ROBO_Session>> getSessions(CallPara cp);
    }
}
