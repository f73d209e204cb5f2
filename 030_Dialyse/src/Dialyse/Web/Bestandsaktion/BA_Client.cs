/*
 * Synchronous WCF client proxy for IService_Bestandsaktion: every method hands its arguments
 * unchanged to the channel created from the constructor's binding and address and returns the
 * service's Response wrapper. Nothing is caught here, so a communication failure reaches the
 * caller as an exception.
 */
using SYRIVO.Service;

namespace Dialyse.Web.Bestandsaktion
{
    public class BA_Client : System.ServiceModel.ClientBase<SYRIVO.Service.IService_Bestandsaktion>, SYRIVO.Service.IService_Bestandsaktion
    {
        public BA_Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Sends a list of field infos and receives a list of the same element type back, wrapped
        /// in a Response.
        /// </summary>
        public SYRIVO.Service.Response<System.Collections.Generic.List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>> GetProduktErfassungsfelder(SYRIVO.Service.CallPara cp, System.Collections.Generic.List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> data)
        {
            return Channel.GetProduktErfassungsfelder(cp, data);
        }

        public Response<SYRIVO.Net.Service.Leben.printReturn> GetPrint_Muster(SYRIVO.Service.CallPara cp, System.Collections.Generic.List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> data)
        {
            return Channel.GetPrint_Muster(cp, data);
        }

        /// <summary>
        /// Besides the field list it sends a raw byte array and the druckeNurBeitrag flag, both
        /// forwarded as is; the reply is a printReturn.
        /// </summary>
        public SYRIVO.Service.Response<SYRIVO.Net.Service.Leben.printReturn> drucke(SYRIVO.Service.CallPara cp, System.Collections.Generic.List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> data, byte[] bestandsDaten, bool druckeNurBeitrag)
        {
            return Channel.drucke(cp, data, bestandsDaten, druckeNurBeitrag);
        }

        /// <summary>
        /// The reply groups calcReturn lists under string keys; the byte array and addData are sent
        /// untouched.
        /// </summary>
        public SYRIVO.Service.Response<System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<SYRIVO.Net.Service.Leben.calcReturn>>> load(SYRIVO.Service.CallPara cp, System.Collections.Generic.List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData)
        {
            return Channel.load(cp, dt, Bipro, addData);
        }
        
        /// <summary>
        /// The only call here whose payload comes back as a byte array.
        /// </summary>
        public SYRIVO.Service.Response<byte[]> save(SYRIVO.Service.CallPara cp, System.Collections.Generic.List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            return Channel.save(cp, dt, addData);
        }

        public SYRIVO.Service.Response<System.Collections.Generic.List<SYRIVO.Net.Service.Leben.calcReturn>> calc(SYRIVO.Service.CallPara cp, System.Collections.Generic.List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            return Channel.calc(cp, dt, addData);
        }
    }
}
