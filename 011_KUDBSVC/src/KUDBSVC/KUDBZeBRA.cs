/*
 * Checks a session by calling a static method on a type loaded by name through reflection, writing
 * timestamps to the console around the call.
 */
using System;
using System.ServiceModel;
using System.Web;

namespace KUDBSVC
{
    class KUDBZeBRA
    {
        /// <summary>
        /// Passes only UserCred and rolle to the method and returns its bool result. Any exception
        /// is rethrown as a FaultException whose message is a fixed prefix plus the caught message,
        /// so a WCF caller receives it as a fault.
        /// </summary>
        public static bool checkTicket(string benutzer, string ticket, string UserCred, string rolle)
        {
            try
            {
                Console.WriteLine("KundenDB: Checkticket:GetType "+DateTime.Now.ToString("HH:mm:ss.ffff"));
                // Type.GetType returns null when the type or assembly cannot be resolved; the
                // following GetMethod call then throws, which ends in the catch below.
                var t = Type.GetType("SYRIVO.Logger, SYRIVO.Service.Common");
                Console.WriteLine("KundenDB: Checkticket:sSession_valid Start " + DateTime.Now.ToString("HH:mm:ss.ffff"));
                // Invoked with a null target because the method is static; the cast to bool throws
                // if the result is not a bool.
                var bret = (bool)t.GetMethod("sSession_valid").Invoke(null, new object[] { UserCred, rolle }); ;
                Console.WriteLine("KundenDB: Checkticket:sSession_valid Ende " + DateTime.Now.ToString("HH:mm:ss.ffff"));
                return bret;
            }
            catch (Exception ex)
            {
                throw new FaultException("ZeBRA Ticket Validierung, " + ex.Message);
            }
        }
    }
}
