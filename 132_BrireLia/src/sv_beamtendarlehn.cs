/*
 * Exposes a WCF service whose operations turn each call into a Response envelope built from the
 * caller's CallPara and fill its data from the generic base calculation methods. Each operation
 * runs its work inside a try block. On an exception, the catch passes the exception, the Response
 * and an operation label to allg_helper.Handle_Exception, and the same Response is then returned.
 * The interface fixes the wire contract that clients bind to.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;

using SYRIVO.Service;
using SYRIVO.Net.Service.Leben;
using static SYRIVO.Net.Service.Leben.Base<SYRIVO.Net.BL.LebenOF.Rechner.BeamtenDarlehen.BT_BeamtenDarlehensRechner>;

using SYRIVO.Net.BL.LebenOF.Rechner.BeamtenDarlehen;
using SYRIVO.Net.DM.Schnittstelle;

namespace BrireLia
{
    /// <summary>
    /// ServiceKnownType lets calcReturn be serialized where it appears inside the generic Response,
    /// List and Dictionary types of the operations.
    /// </summary>
    [ServiceContract] [ServiceKnownType(typeof(calcReturn))]
    public interface Isv_beamtendarlehn : ICalculationService<BT_BeamtenDarlehensRechner,calcReturn>
    {
        [OperationContract]
        Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);

        [OperationContract]
        Response<bool> gespruefOhne(CallPara cp, List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> dt);

        [OperationContract]
        Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData);

        [OperationContract]
        Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);
    }

    /// <summary>
    /// Allowed lets the service run with or without ASP.NET compatibility, and
    /// IncludeExceptionDetailInFaults puts exception details into the faults sent to clients.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class sv_beamtendarlehn : S<BT_BeamtenDarlehensRechner,calcReturn>, Isv_beamtendarlehn
    {
        /// <summary>
        /// Performs a round trip over the entered fields and then calls WeiterOhnePruefung on the
        /// object it yields.
        /// </summary>
        public Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            Response<bool> RetVal = new Response<bool>(cp);
            // data is set before the try, so it stays true when the round trip succeeds; after an
            // exception, the reply depends on what Handle_Exception writes into RetVal.
            RetVal.data = true;
            try
            {
                // Passes no extra data, a false flag and a predicate that answers false for every
                // input, and keeps only the first item of the returned tuple.
                var bl = DoRoundTrip(cp, dt, null, false, (_p) => { return false; }).Item1;
                bl.WeiterOhnePruefung();
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, RetVal, ex, ErrorSources.Service, nameof(gespruefOhne));
            }
            return RetVal;
        }

        /// <summary>
        /// Delegates to the four-argument load overload and returns only the second item of its
        /// tuple.
        /// </summary>
        public Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] XtraData)
        {
            Response<Dictionary<string, List<calcReturn>>> RetVal = new Response<Dictionary<string, List<calcReturn>>>(cp);
            try
            {
                // The chain's function yields a one-entry map from the control key ctrl_AA_00 to
                // Rechner.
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
                // The label "load:" identifies this operation in the error report.
                allg_helper.Handle_Exception(cp, Guid.Empty, RetVal, ex, ErrorSources.Service, "load:");
            }
            return RetVal;
        }

        public Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] XtraData)
        {
            Response<byte[]> RetVal = new Response<byte[]>(cp);
            try
            {
                // The two-argument save overload produces the byte array that becomes the response
                // data.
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
