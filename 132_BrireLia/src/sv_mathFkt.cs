/*
 * Exposes a WCF service whose operations wrap the generic base calculation calls in a Response
 * envelope created from the caller's CallPara. Load, round-trip and save calls run inside a try
 * block. Any exception is passed with the Response and an operation label to
 * allg_helper.Handle_Exception, and that Response is still returned. The interface declares the
 * four operations clients can call.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;

using SYRIVO.Service;
using SYRIVO.Net.Service.Leben;
using static SYRIVO.Net.Service.Leben.Base<SYRIVO.Net.BL.MatheFunktionen.BT_MatheFunktionen>;

using SYRIVO.Net.BL.MatheFunktionen;
using SYRIVO.Net.DM.Schnittstelle;

namespace BrireLia
{
    /// <summary>
    /// calcReturn is registered as a known type so it can be serialized inside the generic response
    /// types of these operations.
    /// </summary>
    [ServiceContract] [ServiceKnownType(typeof(calcReturn))]
    public interface Isv_mathFkt : ICalculationService<BT_MatheFunktionen,calcReturn>
    {
        [OperationContract]
        Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);

        [OperationContract]
        Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt);

        [OperationContract]
        Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData);

        [OperationContract]
        Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);
    }

    /// <summary>
    /// Allowed permits hosting with or without ASP.NET compatibility, and exception details are
    /// included in faults returned to clients.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class sv_mathFkt : S<BT_MatheFunktionen,calcReturn>, Isv_mathFkt
    {
        /// <summary>
        /// Calls the four-argument load overload with a chain and returns the second item of its
        /// tuple as data.
        /// </summary>
        public Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] XtraData)
        {
            Response<Dictionary<string, List<calcReturn>>> RetVal = new Response<Dictionary<string, List<calcReturn>>>(cp);
            try
            {
                // The chain's function maps the control key ctrl_AA_00 to Rechner.
                RetVal.data = load(cp, dt, Bipro, new chain(() =>
                {
                    return new Dictionary<string, string>()
                    {
                        { "ctrl_AA_00", "Rechner"},                
                    };
                })).Item2;
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, RetVal, ex, ErrorSources.Service, "load:");
            }
            return RetVal;
        }

        public Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            Response<bool> RetVal = new Response<bool>(cp);
            // data starts as true, so a round trip that completes leaves the answer true.
            RetVal.data = true;
            try
            {
                // Runs the round trip with no extra data, a false flag and a predicate that
                // returns false for every input.
                var bl = DoRoundTrip(cp, dt, null, false, (_p) => { return false; }).Item1;
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, RetVal, ex, ErrorSources.Service, nameof(gespruefOhne));
            }
            return RetVal;
        }

        public Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] XtraData)
        {
            Response<byte[]> RetVal = new Response<byte[]>(cp);
            try
            {
                // The two-argument save overload produces the returned bytes, and the "save:"
                // label marks any error from it.
                RetVal.data = save(cp, dt);
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, RetVal, ex, ErrorSources.Service, "save:");
            }

            return RetVal;
        }

    }



}
