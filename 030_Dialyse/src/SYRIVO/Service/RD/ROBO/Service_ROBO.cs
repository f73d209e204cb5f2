/*
 * Forwards each ROBO operation to a private back-end service and returns its Response unchanged.
 * getRBClient derives the back-end address from the current host's base address. Rufe runs one
 * call on a fresh client, so nothing is shared between operations.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Text.RegularExpressions;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Configuration;
using System.ServiceModel.Activation;
using System.ServiceModel.Description;
using System.Xml.Serialization;

using SYRIVO.Service.RD.ROBO;
using SYRIVO.Service.RD.Allg;

namespace SYRIVO.Service.RD.ROBO
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class Service_ROBO : IService_ROBO
    {
        private Dialyse.Web.ROBO.RB_Client getRBClient()
        {
            // Needs a current OperationContext, so this only works inside a service call. It uses
            // the first base address only.
            Uri fromUri = System.ServiceModel.OperationContext.Current.Host.BaseAddresses[0];
            // Strips a trailing "/ROBO/<segment>" from the path. For example,
            // "/app/ROBO/Service_ROBO.svc" leaves "/app". With no match, match.Value is empty and
            // the whole path is kept.
            Regex rgx = new Regex("/ROBO/[^/]*$");
            var match = rgx.Match(fromUri.AbsolutePath);
            string toPath = fromUri.AbsolutePath.Substring(0, fromUri.AbsolutePath.Length - match.Value.Length);
            // Plain string concatenation gives PrivateServiceBaseUrl + "/app" +
            // "/prv_Service_ROBO.svc" for the example above.
            return new Dialyse.Web.ROBO.RB_Client(Service_Allg.MakeCustomBinding(), new EndpointAddress(ConfigCollection.PrivateServiceBaseUrl + toPath + "/prv_Service_ROBO.svc"));
        }

        // Calls the private service and closes the client; a failed call aborts it instead.
        private T Rufe<T>(Func<Dialyse.Web.ROBO.RB_Client, T> _aufruf)
        {
            var ans = getRBClient();
            try
            {
                // Close sits inside the try, so an exception raised while closing also leads to
                // Abort and is rethrown.
                var x = _aufruf(ans);
                ans.Close();
                return x;
            }
            catch
            {
                // A failed channel cannot be closed gracefully, so it is aborted. "throw;" keeps
                // the original stack trace.
                ans.Abort();
                throw;
            }
        }

        public Response<Guid> newSession(CallPara cp, string username, string sessionName)
        {
            return Rufe(ans => ans.newSession(cp, username, sessionName));
        }
        public Response<bool> insertEntryToSession(CallPara cp, Guid sess_id, int orderIDX, string actionName, string controlFindData, string dataBindingPath, string valueToSet)
        {
            return Rufe(ans => ans.insertEntryToSession(cp, sess_id, orderIDX, actionName, controlFindData, dataBindingPath, valueToSet));
        }
        public Response<List<SYRIVO.Logger.ActionEntry>> loadSession(CallPara cp, Guid sess_id)
        {
            return Rufe(ans => ans.loadSession(cp, sess_id));
        }
        public Response<List<SYRIVO.Logger.ROBO_Session>> getSessions(CallPara cp)
        {
            return Rufe(ans => ans.getSessions(cp));
        }
    }
}
