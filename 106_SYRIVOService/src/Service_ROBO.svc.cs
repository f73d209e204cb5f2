/*
 * Implements the session contract, with every operation following one pattern: build a Response
 * from the caller's CallPara, return a fixed placeholder without creating a Logger when
 * Logger.noDB is set, and otherwise open a Logger, delegate to one of its session methods and
 * dispose it. Exceptions are caught and passed to allg_helper.Handle_Exception, tagged with
 * ErrorSources.Robo and the operation name. newSession yields a Guid, while insertEntryToSession
 * and loadSession are keyed by a session Guid.
 */
using SYRIVO.Service;
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Transactions;

namespace SYRIVO.Service
{
    /// <summary>
    /// Allows, without requiring, ASP.NET compatibility mode; IncludeExceptionDetailInFaults sends
    /// details of exceptions that escape an operation to the client inside the fault.
    /// </summary>
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    [System.ServiceModel.ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class Service_ROBO : IService_ROBO
    {
        public Response<bool> insertEntryToSession(CallPara cp, Guid sess_id, int orderIDX, string actionName, string controlFindData, string dataBindingPath, string valueToSet)
        {
            // Created before the try so the catch block can record the error on the same response
            // object that is returned.
            Response<bool> resp = new Response<bool>(cp);
            try
            {
                if (Logger.noDB)
                {
                    // When noDB is set, false is returned as if nothing was stored, and no Logger
                    // is created.
                    resp.data = false;
                }
                else
                {
                    // The using block disposes the Logger even if insertROBOT_entry throws, before
                    // the catch handles the exception.
                    using (Logger logger = new Logger())
                    {
                        resp.data = logger.insertROBOT_entry(sess_id, orderIDX, actionName, controlFindData, dataBindingPath, valueToSet);
                    }
                }

            }
            catch (Exception ex)
            {
                // The catch hands the exception to Handle_Exception with the source tag and the
                // method-name prefix that identify where it arose.
                allg_helper.Handle_Exception<bool>(cp, Guid.Empty, resp, ex, ErrorSources.Robo, "insertEntryToSession:");
            }
            return resp;
        }//  public Response<bool> insertEntryToSession(CallPara cp, Guid sess_id, int orderIDX, string actionName, string controlFindData, string dataBindingPath, string valueToSet)


        public Response<List<Logger.ActionEntry>> loadSession(CallPara cp, Guid sess_id)
        {
            Response<List<Logger.ActionEntry>> resp = new Response<List<Logger.ActionEntry>>(cp);
            try
            {
                if (Logger.noDB)
                {
                    // An empty list, not null, is returned when noDB is set, so callers can
                    // iterate the result either way.
                    resp.data = new List<Logger.ActionEntry>();
                }
                else
                {
                    using (Logger logger = new Logger())
                    {
                        resp.data = logger.loadROBOT_Session(sess_id);
                    }
                }

            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, resp, ex, ErrorSources.Robo, "loadSession:");
            }
            return resp;
        }//  public Response<List<Logger.ActionEntry>> loadSession(CallPara cp, Guid sess_id)
        
        
        
        public Response<Guid> newSession(CallPara cp, string username, string sessionName)
        {
            Response<Guid> resp = new Response<Guid>(cp);
            try
            {
                if (Logger.noDB)
                {
                    // Guid.Empty is returned in place of a new session id when noDB is set.
                    resp.data = Guid.Empty;
                }
                else
                {
                    using (Logger logger = new Logger())
                    {
                        // The Guid returned by insertROBOT_session is passed back to the caller as
                        // the new session's id.
                        resp.data = logger.insertROBOT_session(username, sessionName);
                    }
                }

            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, resp, ex, ErrorSources.Robo, "newSession:");
            }
            return resp;
        }//  public Response<Guid> newSession(CallPara cp, string username, string sessionName)
        

        public Response<List<Logger.ROBO_Session>> getSessions(CallPara cp)
        {
            Response<List<Logger.ROBO_Session>> resp = new Response<List<Logger.ROBO_Session>>(cp);
            try
            {
                if (Logger.noDB)
                {
                    // As in loadSession, an empty list rather than null is returned when noDB is
                    // set.
                    resp.data = new List<Logger.ROBO_Session>();
                }
                else
                {
                    using (Logger logger = new Logger())
                    {
                        resp.data = logger.loadROBOT_Sessions();
                    }
                }

            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, resp, ex, ErrorSources.Robo, "getSessions:");
            }
            return resp;
        }//  public Response<List<Logger.ROBO_Session>> getSessions(CallPara cp)

    }//  public class Service_ROBO : IService_ROBO
}
