/*
 * Exposes an HTTP GET health check that reports whether a Compass search call succeeds. IsValid
 * turns a private probe's boolean into the text "true" or "false". The probe builds an application
 * object, gets a search socket and runs one search.
 */
using System;
using System.Linq;

using System.ServiceModel;
using System.ServiceModel.Web;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Compass;

namespace SYRIVO.Service.RD.SV_CompassMonitoring
{
    [ServiceContract]
    public interface ICompassMonitoring
    {
        [OperationContract]
        [WebGet]
        String IsValid();
    }

    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    public class CompassMonitoring : ICompassMonitoring
    {
        public string IsValid()
        {
            if (PrueftCompassService()) return "true";
            return "false";
        }

        private bool PrueftCompassService()
        {
            try
            {
                var objAnlegenLeben = new BT_BLAntragLeben();
                var objSearchSocket = BT_BLAntragLeben.GetSocketSearchMode();
                // Only whether this call throws matters; the socket and any result are not used
                // afterward.
                objAnlegenLeben.RufeCompassSuche(ref objSearchSocket, "Land-DB", "deutsch");
                return true;
            }
            catch (Exception)
            {
                // A failure while constructing the object or fetching the socket also counts as
                // unavailable.
                return false;
            }
        }
    }
}
