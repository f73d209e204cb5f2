/*
 * Exposes calc, load and save as WCF operations that delegate to routines inherited from S,
 * specialised to BT_SterbegeldRechner and calcErfassungsfeldInfos_Return_Sterbe. Each operation
 * first builds a Response from cp, calls the base routine inside a try block, and on any exception
 * hands the error to allg_helper.Handle_Exception and still returns that response instead of
 * rethrowing. The interface declares the contract and registers the return subclass as a known
 * type so it can be serialized where calcReturn is declared.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;


using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Service;
using SYRIVO.Net.Service.Leben;
using static SYRIVO.Net.Service.Leben.Base<SYRIVO.Net.BL.LebenOF.Rechner.Sterbegeld.BT_SterbegeldRechner>;
using SYRIVO.Net.BL.LebenOF.Rechner;

using SYRIVO.Net.BL.LebenOF.Rechner.Sterbegeld;


#endregion

namespace SYRIVO.Service
{
    //#################################################################################
    public class calcErfassungsfeldInfos_Return_Sterbe : calcReturn
    {

    }
    

    //#################################################################################
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed),
    ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class Service_Sterbegeld : S<BT_SterbegeldRechner, calcErfassungsfeldInfos_Return_Sterbe>, IService_Sterbegeld
    {
        //----------------------------------------------------------
        public Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            Response<List<calcReturn>> result = new Response<List<calcReturn>>(cp);
            // Data starts as an empty list, so if doCalc throws the caller receives an empty list
            // rather than null.
            result.data = new List<calcReturn>();

            try
            {
                // The tab name comes from the first string in addData that starts with "TabPage:",
                // with that 8-character prefix removed; "TabPage:Tarif" gives "Tarif", and no
                // matching string gives null. The extra-data callback is empty, and each result is
                // cast to calcReturn to fit the contract's list type.
                result.data = doCalc<calcErfassungsfeldInfos_Return_Sterbe>(cp, dt,
                    addData.OfType<string>().Any(x => x.StartsWith("TabPage:")) ? addData.OfType<string>().First(x => x.StartsWith("TabPage:")).Substring(8) : null,
                    "Produkt",
                    new doCalcAddXTraData<calcErfassungsfeldInfos_Return_Sterbe>((a, r) => { try { } catch { } })).Select(x => x as calcReturn).ToList();

            }
            catch (Exception ex)
            {
                // Handle_Exception records the error on result with source BL_Error and the
                // operation label.
                allg_helper.Handle_Exception(cp, Guid.Empty, result, ex, ErrorSources.BL_Error, "calc");
            }
            return result;
        }

        public Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData)
        {
            // Unlike calc, data is not preset here, so after an exception it keeps whatever the
            // Response constructor leaves.
            Response<Dictionary<string, List<calcReturn>>> result = new Response<Dictionary<string, List<calcReturn>>>(cp);

            try
            {
                // The chain delegate builds a string map from addData through helper.loadAddData;
                // when that returns false, the map's only entry is "ctrl_AA_00" set to
                // "Allgemein".
                var r = load(cp, dt, Bipro, new chain(() =>
                {
                    Dictionary<string, string> a = new Dictionary<string, string>();
                    if (!helper.loadAddData(addData, a))
                    {
                        a["ctrl_AA_00"] = "Allgemein";
                    }
                    return a;
                }));


                // Only the second element of the tuple from the base load is passed back to the
                // caller.
                result.data = r.Item2;
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, result, ex, ErrorSources.BL_Error, "load:");
            }
            return result;
        }

        public Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            Response<byte[]> result = new Response<byte[]>(cp);
            try
            {
                // The base save turns cp and the field list into the byte array returned as data.
                result.data = save(cp, dt);
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, result, ex, ErrorSources.BL_Error, "save:");
            }
            return result;
        }
    }




    //#################################################################################
    [ServiceKnownType(typeof(calcErfassungsfeldInfos_Return_Sterbe))]
    [ServiceContract]
    public interface IService_Sterbegeld : ICalculationService<BT_SterbegeldRechner, calcErfassungsfeldInfos_Return_Sterbe>
    {
        /// <summary>
        /// Each operation is listed in the contract with the same signature as the public method in
        /// Service_Sterbegeld.
        /// </summary>
        [OperationContract]
        Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt,  object[] addData);

        [OperationContract]
        Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData);

         [OperationContract]
        Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData);
    }
}
