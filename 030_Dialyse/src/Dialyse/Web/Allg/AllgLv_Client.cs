/*
 * WCF client proxy for IOccupationService: each of its three lookups forwards its arguments
 * unchanged to the channel opened from the constructor's binding and address and returns the
 * service's Response, and the explicit Dispose closes that channel.
 */
using SYRIVO.Service.Allg;

namespace Dialyse.Web.Allg
{
    public class AllgLv_Client : System.ServiceModel.ClientBase<SYRIVO.Service.Allg.IOccupationService>, SYRIVO.Service.Allg.IOccupationService, System.IDisposable
    {
        public AllgLv_Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {

        }

        void System.IDisposable.Dispose()
        {
            this.Close();
        }

        public SYRIVO.Service.Response<string[]> getLVBerufe(SYRIVO.Service.CallPara cp)
        {
            return base.Channel.getLVBerufe(cp);
        }

        /// <summary>
        /// Both flags are passed through as given, so their effect on the returned list is decided
        /// by the service.
        /// </summary>
        public SYRIVO.Service.Response<System.Collections.Generic.List<string>> sucheLVBeruf(SYRIVO.Service.CallPara cp, string search, bool isLeben, bool lupeGedrueckt)
        {
            return base.Channel.sucheLVBeruf(cp, search, isLeben, lupeGedrueckt);
        }

        /// <summary>
        /// wat, a sucheWas value, travels with the search text unchanged to sucheIL.
        /// </summary>
        public SYRIVO.Service.Response<System.Collections.Generic.List<string>> sucheIL(SYRIVO.Service.CallPara cp, string search, SYRIVO.Service.Allg.sucheWas wat)
        {
            return base.Channel.sucheIL(cp, search, wat);
        }
    }
}
