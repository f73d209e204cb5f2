/*
 * WCF client proxy for IKv: getKVBerufe and sucheKVBeruf hand their arguments unchanged to the
 * channel opened from the constructor's binding and address, and the explicit Dispose, reached
 * through an IDisposable reference, closes that channel.
 */
using SYRIVO.Service.Allg;

namespace Dialyse.Web.Allg
{
    public class AllgKv_Client : System.ServiceModel.ClientBase<SYRIVO.Service.Allg.IKv>, SYRIVO.Service.Allg.IKv, System.IDisposable
    {
        public AllgKv_Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {

        }

        void System.IDisposable.Dispose()
        {
            this.Close();
        }

        public SYRIVO.Service.Response<string[]> getKVBerufe(SYRIVO.Service.CallPara cp)
        {
            return base.Channel.getKVBerufe(cp);
        }
        
        public SYRIVO.Service.Response<System.Collections.Generic.List<string>> sucheKVBeruf(SYRIVO.Service.CallPara cp, string search)
        {
            return base.Channel.sucheKVBeruf(cp, search);
        }
    }
}
