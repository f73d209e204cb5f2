/*
 * Asks the logger's getPOS for string data for a latitude/longitude pair unless SYRIVO.Logger.noDB
 * is set. When it is set, a two-element array of empty strings is returned without touching the
 * logger.
 */
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.ServiceModel.Configuration;
using System.Xml.Serialization;

namespace SYRIVO.Service.REST
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, AddressFilterMode = AddressFilterMode.Any)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class GeoService : Igeo
    {
        public string[] getPOS(double lat, double lng)
        {
            if (!SYRIVO.Logger.noDB) 
            {
                string[] result = null;
                using (SYRIVO.Logger l = new SYRIVO.Logger())
                {
                    // The logger is disposed before returning. The array from getPOS is passed
                    // back exactly as given, including null.
                    result = l.getPOS(lat, lng);
                }
                return result;
            }
            else 
            {
                // When noDB is set, the reply has this fixed shape no matter which coordinates
                // were passed.
                return new string[] { "", ""};
            }
        }
    }
}
