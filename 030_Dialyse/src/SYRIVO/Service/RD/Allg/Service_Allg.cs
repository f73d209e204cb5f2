/*
 * Implements the general WCF service as a thin relay. Except for getConf, which answers locally,
 * every operation builds a new proxy to a private Lv, Kv or An service, forwards the call and
 * disposes the proxy when the call returns. The private address is PrivateServiceBaseUrl plus this
 * host's base path with its last "/Allg/<name>" part removed, so the private services are expected
 * beside this one under the same virtual path. All proxies use the large-message, long-timeout
 * binding from MakeCustomBinding, which is public and static so other services can build the same
 * binding.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using SYRIVO.Net.Service.Leben;
using SYRIVO.Net.Service;
using SYRIVO.Net.DM.Schnittstelle;
using System.Text.RegularExpressions;
using System.ServiceModel.Activation;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM;
using System.ServiceModel.Channels;
using System.IO.Compression;
using SYRIVO.Service.Allg;
using SYRIVO.Service;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.KrankenOF;
using SYRIVO.Net.BL.LebenOF;

namespace SYRIVO.Service.RD.Allg
{
    /// <summary>
    /// Exception details are kept out of the faults sent to clients; the Kv operations log errors
    /// themselves before rethrowing.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = false)]
    public class Service_Allg : IService_Allg, IOccupationService, IKv, IAn
    {
        /// <summary>
        /// Binding for the private service calls: buffer and message size are at the Int32 maximum
        /// (2147483647 bytes), and open, close, send and receive timeouts are 10 minutes, so large
        /// payloads and long calls are not cut off by the defaults.
        /// </summary>
        public static BasicHttpBinding MakeCustomBinding()
        {
            BasicHttpBinding result= new BasicHttpBinding();
            result.MaxBufferSize = int.MaxValue;
            result.MaxReceivedMessageSize = 2147483647;
            result.ReceiveTimeout = new TimeSpan(0, 10, 0);
            result.SendTimeout = new TimeSpan(0, 10, 0);
            result.CloseTimeout = new TimeSpan(0, 10, 0);
            result.OpenTimeout = new TimeSpan(0, 10, 0);
            return result;
        }
        /// <summary>
        /// Lv Proxy 생성 
        /// </summary>
        private Dialyse.Web.Allg.AllgLv_Client getLvClient()
        {
            // Only the host's first base address is used. Example: the path
            // /app/SV/Allg/Service_Allg.svc matches "/Allg/Service_Allg.svc" in any case, leaving
            // /app/SV, so the endpoint is PrivateServiceBaseUrl +
            // "/app/SV/prv_Service_AllgLv.svc"; without a match the value is empty and the whole
            // path is kept.
            Uri currentUri = OperationContext.Current.Host.BaseAddresses[0];
            Regex pat = new Regex("/allg/[^/]*$",RegexOptions.IgnoreCase);
            Match match = pat.Match(currentUri.AbsolutePath);
            string path = currentUri.AbsolutePath.Substring(0, currentUri.AbsolutePath.Length-match.Value.Length);
            var binding = MakeCustomBinding();
            var LvService = new Dialyse.Web.Allg.AllgLv_Client(binding, new EndpointAddress(ConfigCollection.PrivateServiceBaseUrl + path + "/prv_Service_AllgLv.svc"));
            return LvService;
        }

        /// <summary>
        /// Kv Proxy 생성 
        /// </summary>
        private Dialyse.Web.Allg.AllgKv_Client getKvClient()
        {
            //now is replace to use the local address
            Uri currentUri = OperationContext.Current.Host.BaseAddresses[0];
            Regex pat = new Regex("/Allg/[^/]*$",RegexOptions.IgnoreCase);
            Match match = pat.Match(currentUri.AbsolutePath);
            string path = currentUri.AbsolutePath.Substring(0, currentUri.AbsolutePath.Length-match.Value.Length);
            var binding = MakeCustomBinding();
            // Same address rule as getLvClient, but targeting prv_Service_AllgKv.svc.
            var KvService = new Dialyse.Web.Allg.AllgKv_Client(binding, new EndpointAddress(ConfigCollection.PrivateServiceBaseUrl + path + "/prv_Service_AllgKv.svc"));
            return KvService;
        }

        /// <summary>
        /// An Proxy 생성 
        /// </summary>
        private Dialyse.Web.Allg.AllgAn_Client getAnClient()
        {
            Uri currentUri = OperationContext.Current.Host.BaseAddresses[0];
            Regex pat = new Regex("/Allg/[^/]*$",RegexOptions.IgnoreCase);
            Match match = pat.Match(currentUri.AbsolutePath);
            string path = currentUri.AbsolutePath.Substring(0, currentUri.AbsolutePath.Length-match.Value.Length);
            var binding = MakeCustomBinding();
            // Same address rule, targeting prv_Service_AllgAna.svc; getBiproFile_An and
            // Analyse_getFromPDF both use this proxy.
            var KvService = new Dialyse.Web.Allg.AllgAn_Client(binding, new EndpointAddress(ConfigCollection.PrivateServiceBaseUrl + path + "/prv_Service_AllgAna.svc"));
            return KvService;
        }

        #region IService_Allg Members

        /// <summary>
        /// Configuration data of this host (appSettings) for the client.
        /// </summary>
        public Response<Dictionary<string, string>> getConf(CallPara cp)
        {
            // Answered locally from helper.getConfigData without any proxy; cp is not read.
            var ret = new Response<Dictionary<string, string>>();
            ret.data = helper.getConfigData();
            return ret;
        }

        /// <summary>
        /// Lv Service Proxy를 이용 Lv Berufe 데이타 얻기
        /// </summary>
        /// <param name="cp">콜 패러미터</param>
        public  Response<string[]> getLVBerufe(CallPara cp)
        {
            // The using block disposes the proxy once the remote call has returned its result. A
            // new proxy is made for each request, so no channel state is shared between calls.
            using (Dialyse.Web.Allg.AllgLv_Client lvService = getLvClient())
            {
                return lvService.getLVBerufe(cp);
            }
        }

        /// <summary>
        /// Lv Service Proxy를 이용 Lv Berufe 데이타 얻기
        /// </summary>
        /// <param name="cp">콜 패러미터</param>
        public Response<List<string>> sucheLVBeruf(CallPara cp, string search, bool isLeben,bool lupeGedrueckt)
        {
            using (Dialyse.Web.Allg.AllgLv_Client lvService = getLvClient())
            {
                return lvService.sucheLVBeruf(cp, search, isLeben, lupeGedrueckt);
            }
        }

        /// <summary>
        /// Lv Service Proxy를 이용 InnungsLösungs Service 하기
        /// </summary>
        /// <param name="cp">콜 패러미터</param>
        public Response<List<string>> sucheIL(CallPara cp, string search, sucheWas wat)
        {
            using (Dialyse.Web.Allg.AllgLv_Client lvService = getLvClient())
            {
                return lvService.sucheIL(cp, search,wat);
            }
        }

        /// <summary>
        /// Kv Service Proxy를 이용 KV Berufe 데이타 얻기
        /// </summary>
        /// <param name="cp">콜 패러미터</param>
        public Response<string[]> getKVBerufe(CallPara cp)
        {
            try{
                // Errors in building the proxy, in the call or in disposal are logged in the
                // AbR_Fehler area with the method name and then rethrown with throw;, so the
                // caller still sees the original exception and stack.
                using (Dialyse.Web.Allg.AllgKv_Client kvService = getKvClient())
                {
                    return kvService.getKVBerufe(cp);
                }
            }catch(Exception ex){
                Net.Global.Logging.Log4BT.Fehler(Net.Global.Logging.BT_LogBereich.AbR_Fehler, ex, "Fehler in getKVBerufe(CallPara cp)");
                throw;
            }
        }
        

        /// <summary>
        /// Kv Service Proxy를 이용 KV Berufe 데이타 얻기
        /// </summary>
        /// <param name="cp">콜 패러미터</param>
        public Response<List<string>> sucheKVBeruf(CallPara cp, string search)
        {
            try{
                // Same log-and-rethrow handling as getKVBerufe.
                using (Dialyse.Web.Allg.AllgKv_Client kvService = getKvClient())
                {
                    return kvService.sucheKVBeruf(cp, search);
                }
            }catch(Exception ex){
                Net.Global.Logging.Log4BT.Fehler(Net.Global.Logging.BT_LogBereich.AbR_Fehler,ex,"Fehler in sucheKVBeruf(CallPara cp, string search)");
                throw;
            }
        }

        /// <summary>
        /// Forwarded to the private An service, not to the Lv or Kv one, with the field list passed
        /// on unchanged.
        /// </summary>
        public Response<string> getBiproFile_An(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            using (Dialyse.Web.Allg.AllgAn_Client anService = getAnClient())
            {
                return anService.getBiproFile_An(cp, dt);
            }
        }

        #endregion

        #region IAn Members


        public Response<PDFRet> Analyse_getFromPDF(CallPara cp, string data)
        {
            using (Dialyse.Web.Allg.AllgAn_Client anService = getAnClient())
            {
                return anService.Analyse_getFromPDF(cp,data);
            }
        }

        #endregion
    }
}
