/*
 * WCF client proxy for IAn: getBiproFile_An and Analyse_getFromPDF pass their arguments unchanged
 * to the channel opened from the constructor's binding and address, and return the service's
 * Response as received.
 */
using SYRIVO.Service;
using SYRIVO.Service.Allg;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Dialyse.Web.Allg
{
    public class AllgAn_Client : ClientBase<IAn>, IAn, IDisposable
    {
        public AllgAn_Client(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
      
        }

        /// <summary>
        /// Explicit implementation, so it is reached only through an IDisposable reference such as
        /// a using block; it closes the proxy's channel.
        /// </summary>
        void IDisposable.Dispose()
        {
            Close();
        }

        public Response<string> getBiproFile_An(CallPara cp, List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> dt)
        {
            return Channel.getBiproFile_An(cp, dt);
        }

        public Response<PDFRet> Analyse_getFromPDF(CallPara cp, string data)
        {
            return Channel.Analyse_getFromPDF(cp, data);      
        }
    }
}
