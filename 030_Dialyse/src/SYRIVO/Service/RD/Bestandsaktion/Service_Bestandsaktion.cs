using System.Collections.Generic;
using System.ServiceModel.Activation;
using System.ServiceModel;
using System;
using System.Text.RegularExpressions;
using System.ServiceModel.Channels;
using SYRIVO.Net.Service.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Service.RD.Allg;
using SYRIVO.Service;
using SYRIVO.Service.Allg;

namespace SYRIVO.Service.RD.Bestandsaktion
{
	/// <summary>
	/// Forwards each contract-action call to the private service on the same host, with a new
	/// client per call.
	/// </summary>
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults=true)]
    public class Service_Bestandsaktion : IService_Bestandsaktion
    {
        private Dialyse.Web.Bestandsaktion.BA_Client getBAClient()
        {
            // Takes the first base address of the hosting service, which only exists inside a WCF
            // operation call.
            Uri currentUri = OperationContext.Current.Host.BaseAddresses[0];
            // Case-sensitive, unlike the Allg service pattern, so a path segment spelled other
            // than "/Kranken/" leaves the path unchanged.
            Regex pat = new Regex("/Kranken/[^/]*$");
            Match match = pat.Match(currentUri.AbsolutePath);
            // Strips the matched tail, e.g. "/app/Kranken/x.svc" becomes "/app"; with no match
            // Value is empty and the whole path is kept.
            string path = currentUri.AbsolutePath.Substring(0, currentUri.AbsolutePath.Length - match.Value.Length);
            var binding = Service_Allg.MakeCustomBinding();
            // The target is the base address of this web application (appSetting PrivateServiceBaseUrl), whatever host name the
            // caller used.
            var BA = new Dialyse.Web.Bestandsaktion.BA_Client(binding, new EndpointAddress(ConfigCollection.PrivateServiceBaseUrl + path + "/prv_Service_Bestandsaktion.svc"));
            return BA;
        }

        #region IService_Bestandsaktion Members

        /// <summary>
        ///해당한 데이타를 계약관련 기능에 적용시켜 계약과 관련된 데이타를 돌려준다.
        /// </summary>
        /// <param name="cp">콜 패러미터</param>
        /// <param name="data">Key,Value 데이타</param>
        public Response<List<BT_ErfassungsfeldInfo>> GetProduktErfassungsfelder(CallPara cp, List<BT_ErfassungsfeldInfo> data)
        {
            // Any failure, including from the remote side, is swallowed and the caller gets null
            // instead of a fault.
            Dialyse.Web.Bestandsaktion.BA_Client sa = null;
            try{
                sa = getBAClient();
                var k = sa.GetProduktErfassungsfelder(cp, data);
                // Close is skipped when the call throws; the client is aborted in the catch block
                // in that case.
                sa.Close();
                return k;
            }catch(Exception){
                if (sa != null) sa.Abort();
            }
            return null;
        }

        /// <summary>
        /// 해당한 데이타를 계약관련 기능에 적용시켜 계약과 관련된 데이타를 돌려준다.
        /// </summary>
        /// <param name="cp">콜 패러미터</param>
        /// <param name="data">Key,Value 데이타</param>
        public Response<printReturn> GetPrint_Muster(CallPara cp, List<BT_ErfassungsfeldInfo> data)
        {
            // Dispose calls Close, which can itself throw if the channel has faulted and then hide
            // the original exception.
            using (Dialyse.Web.Bestandsaktion.BA_Client ba = getBAClient())
            {
                return ba.GetPrint_Muster(cp, data);
            }
        }

        /// <summary>
        /// 해당한 데이타를 계약관련 기능에 적용시켜 계약과 관련된 데이타를 돌려준다.
        /// </summary>
        /// <param name="cp">콜 패러미터</param>
        /// <param name="data">Key,Value 데이타</param>
        public Response<printReturn> drucke(CallPara cp, List<BT_ErfassungsfeldInfo> data, byte[] bestandsDaten, bool druckeNurBeitrag)
        {
            using (Dialyse.Web.Bestandsaktion.BA_Client ba = getBAClient())
            {
                return ba.drucke(cp, data, bestandsDaten, druckeNurBeitrag);
            }
        }

        /// <summary>
        /// 해당한 데이타를 계약관련 기능에 적용시켜 계약과 관련된 데이타를 돌려준다.
        /// </summary>
        /// <param name="cp">콜 패러미터</param>
        /// <param name="dt">Key,Value 데이타</param>
        /// <param name="addData">추가의 오브젝트들</param>
        public Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData)
        {
            // Exceptions reach the caller; the client is aborted on failure.
            Dialyse.Web.Bestandsaktion.BA_Client ba = getBAClient();
            try{
                var ret = ba.load(cp, dt, Bipro, addData);
                ba.Close();
                return ret;
            }catch(Exception){
                ba.Abort();
                throw;
            }
        }

        /// <summary>
        /// 해당한 데이타를 계약관련 기능에 적용시켜 계약과 관련된 데이타를 돌려준다.
        /// </summary>
        /// <param name="cp">콜 패러미터</param>
        /// <param name="dt">Key,Value 데이타</param>
        /// <param name="addData">추가의 오브젝트들</param>
        public Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            Dialyse.Web.Bestandsaktion.BA_Client ba = getBAClient();
            try{
                var ret = ba.save(cp, dt, addData);
                ba.Close();
                return ret;
            }catch(Exception){
                ba.Abort();
                throw;
            }
        }
        
        /// <summary>
        /// 해당한 데이타를 계약관련 기능에 적용시켜 계약과 관련된 데이타를 돌려준다.
        /// </summary>
        /// <param name="cp">콜 패러미터</param>
        /// <param name="dt">Key,Value 데이타</param>
        /// <param name="addData">추가의 오브젝트들</param>
        public Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            // Same pattern as GetProduktErfassungsfelder: errors give null, the client is aborted.
            Dialyse.Web.Bestandsaktion.BA_Client ba = null;
            try{
                ba = getBAClient();
                var ret = ba.calc(cp, dt, addData);
                ba.Close();
                return ret;
            }catch(Exception){
                if (ba != null) ba.Abort();
            }
            return null;
        }
        #endregion
    }
}
