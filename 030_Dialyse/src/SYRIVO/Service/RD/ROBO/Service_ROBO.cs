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
            Uri fromUri = System.ServiceModel.OperationContext.Current.Host.BaseAddresses[0];
            Regex rgx = new Regex("/ROBO/[^/]*$");
            var match = rgx.Match(fromUri.AbsolutePath);
            string toPath = fromUri.AbsolutePath.Substring(0, fromUri.AbsolutePath.Length - match.Value.Length);
            return new Dialyse.Web.ROBO.RB_Client(Service_Allg.MakeCustomBinding(), new EndpointAddress(ConfigCollection.PrivateServiceBaseUrl + toPath + "/prv_Service_ROBO.svc"));
        }

        public Response<Guid> newSession(CallPara cp, string username, string sessionName)
        {
            var ans = getRBClient();
            try
            {
                var x = ans.newSession(cp, username, sessionName);
                ans.Close();
                return x;
            }
            catch
            {
                ans.Abort();
                throw;
            }
        }
        public Response<bool> insertEntryToSession(CallPara cp, Guid sess_id, int orderIDX, string actionName, string controlFindData, string dataBindingPath, string valueToSet)
        {
            var ans = getRBClient();
            try
            {
                var x = ans.insertEntryToSession(cp, sess_id, orderIDX, actionName, controlFindData, dataBindingPath, valueToSet);
                ans.Close();
                return x;
            }
            catch
            {
                ans.Abort();
                throw;
            }
        }
        public Response<List<SYRIVO.Logger.ActionEntry>> loadSession(CallPara cp, Guid sess_id)
        {
            var ans = getRBClient();
            try
            {
                var x = ans.loadSession(cp, sess_id);
                ans.Close();
                return x;
            }
            catch
            {
                ans.Abort();
                throw;
            }
        }
        public Response<List<SYRIVO.Logger.ROBO_Session>> getSessions(CallPara cp)
        {
            var ans = getRBClient();
            try
            {
                var x = ans.getSessions(cp);
                ans.Close();
                return x;
            }
            catch
            {
                ans.Abort();
                throw;
            }
        }
    }
}
