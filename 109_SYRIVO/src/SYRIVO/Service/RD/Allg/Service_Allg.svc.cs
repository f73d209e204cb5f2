/*
 * Implements the combined Allg contract by forwarding each call to a new OccupationService, Kv or
 * SV_An instance and returning its response unchanged. getConf wraps helper.getConfigData() in a
 * Response.
 */
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Service.Allg;
using System.Collections.Generic;
using ILv = SYRIVO.Service.Allg.IOccupationService;
using Lv = SYRIVO.Service.Allg.OccupationService;

namespace SYRIVO.Service.RD.Allg
{
    /// <summary>
    /// Exception details are not returned in faults to the client.
    /// </summary>
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    [System.ServiceModel.ServiceBehavior(IncludeExceptionDetailInFaults = false)]
    public class Service_Allg : IService_Allg, ILv, IKv, IAn
    {
        /// <summary>
        /// The empty dictionary is replaced at once by whatever helper.getConfigData() returns.
        /// </summary>
        public Response<Dictionary<string, string>> getConf(CallPara cp)
        {
            var ret = new Response<Dictionary<string, string>>();
            ret.data = new Dictionary<string, string>();
            ret.data = helper.getConfigData();
            return ret;
        }
        #region Lv
        /// <summary>
        /// A new instance is created for each call, so nothing is kept between requests.
        /// </summary>
        public Response<string[]> getLVBerufe(CallPara cp)
        {
            return new Lv().getLVBerufe(cp);
        }
        public Response<List<string>> sucheLVBeruf(CallPara cp, string search, bool isLeben, bool lupeGedrueckt)
        {
            return new Lv().sucheLVBeruf(cp, search, isLeben,lupeGedrueckt);
        }
         public Response<List<string>> sucheIL(CallPara cp, string search, sucheWas wat)
        {
            return new Lv().sucheIL(cp, search, wat);
        }

        #endregion

        #region KV
        /// <summary>
        /// Any exception from Kv is thrown on to the caller, where faults carry no exception detail
        /// because of the class attribute.
        /// </summary>
        public Response<string[]> getKVBerufe(CallPara cp)
        {
            try
            {
                return new Kv().getKVBerufe(cp);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public Response<List<string>> sucheKVBeruf(CallPara cp, string search)
        {
            try
            {
                return new Kv().sucheKVBeruf(cp, search);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        #endregion KV
        #region KV / Analysetool
        /// <summary>
        /// The PDF analysis and the file building are both delegated to a fresh SV_An per call.
        /// </summary>
        public Response<PDFRet> Analyse_getFromPDF(CallPara cp, string data)
        {
            return new SV_An().Analyse_getFromPDF(cp, data);
        }

        public Response<string> getBiproFile_An(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            return new SV_An().getBiproFile_An(cp, dt);
        }
        #endregion
    }
}
