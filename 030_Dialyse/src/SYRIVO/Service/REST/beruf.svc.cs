/*
 * Passes a search term to the Dialyse.Web.REST beruf service and splits its single-string answer
 * into an array.
 */
using System;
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
    public class beruf : Iberuf
    {
        public string[] suche(string s)
        {
            var ans= new Dialyse.Web.REST.beruf().suche(s);
            // Entries are separated by "||" and empty ones are dropped: "a||b||" gives ["a", "b"],
            // and an empty answer gives an empty array. A null answer throws.
            return (ans.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
