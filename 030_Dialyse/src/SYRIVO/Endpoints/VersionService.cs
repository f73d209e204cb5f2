/*
 * Builds a version string from the configured service version plus the last write time of the
 * running assembly file. Failures are swallowed, and whatever has been built up to that point is
 * returned.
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
using System.Reflection;

using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Service.RD.Allg;

namespace SYRIVO.Endpoints
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, AddressFilterMode = AddressFilterMode.Any)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class VersionService : IVersionService
    {
        public string GetVersion()
        {
            // Stays "<None>" only if GetExecutingAssembly itself throws. From the next line on,
            // result is reset to empty.
            string result = "<None>" ;
            try
            {
                Assembly sbo = Assembly.GetExecutingAssembly();
                result = "";
                // The as cast gives null when the entry is of another type. In that case result
                // stays empty and only the build stamp follows.
                var scfg = BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as SYRIVO.Service.ServiceConfig;
                if (scfg != null)
                {
                    result = scfg.Version;
                }
                // Appends " Bld:" plus the file's local last-write time as day.month.year
                // hour:minute:second. If this throws, the version alone is returned.
                result = result + " Bld:" + System.IO.File.GetLastWriteTime(sbo.Location).ToString("dd.MM.yyyy HH:mm:ss");
            }
            catch { }
            return result;
        }

    }
}
