/*
 * Stores a fixed four-byte payload named "answer.txt" under the session given as a GUID string,
 * through the logger's FO_Insert, then returns an empty string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Configuration;
using System.ServiceModel.Activation;
using System.ServiceModel.Description;
using System.Xml.Serialization;

namespace SYRIVO.Endpoints
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, AddressFilterMode = AddressFilterMode.Any)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class SessionFileService : ISessionCallback
    {
        public string GetCallback(string ses)
        {
            using (Logger l = new Logger())
            {
                // new Guid(ses) throws a FormatException for text that is not a valid GUID, so
                // nothing is stored in that case. The TimeSpan passed along is 30 minutes.
                l.FO_Insert(new Guid(ses), new TimeSpan(0,30,0), "answer.txt", new byte[] { 1, 2, 3, 5 });
            }
            // The reply is always empty. The caller only learns whether the insert threw.
            return "";
        }
    }
}
