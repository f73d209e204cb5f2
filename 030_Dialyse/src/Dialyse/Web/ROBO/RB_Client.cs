/*
 * WCF client proxy for IService_ROBO: each operation forwards its arguments unchanged over the
 * channel built from the binding and address given to the constructor. Callers own the instance
 * and close or dispose it.
 */
using SYRIVO.Service;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Dialyse.Web.ROBO
{
    public class RB_Client : ClientBase<SYRIVO.Service.IService_ROBO>, IService_ROBO
    {
        public RB_Client(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        #region IService_ROBO Members

        public Response<Guid> newSession(CallPara cp, string username, string sessionName)
        {
            return Channel.newSession(cp, username, sessionName);
        }

        public Response<bool> insertEntryToSession(CallPara cp, Guid sess_id, int orderIDX, string actionName, string controlFindData, string dataBindingPath, string valueToSet)
        {
            return Channel.insertEntryToSession(cp, sess_id, orderIDX, actionName, controlFindData, dataBindingPath, valueToSet);
        }

        public SYRIVO.Service.Response<List<SYRIVO.Logger.ActionEntry>> loadSession(CallPara cp, Guid sess_id)
        {
            return Channel.loadSession(cp, sess_id);
        }

        /// <summary>
        /// Unlike the other operations, failures here are swallowed. An attached debugger stops,
        /// and the caller receives null instead of an exception, so it must check for null.
        /// </summary>
        public Response<List<SYRIVO.Logger.ROBO_Session>> getSessions(CallPara cp)
        {
            try
            {
                return Channel.getSessions(cp);
            }
            catch(Exception)
            {
                if(System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }
            return null;
        }
        #endregion IService_ROBO Members
    }
}
