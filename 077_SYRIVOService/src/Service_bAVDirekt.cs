/*
 * Exposes a WCF service with four operations (load, save, calc, gespruefOhne) over a
 * direct-insurance calculator. Each operation creates a Response bound to the call parameters and
 * delegates the work to static methods of Base<BT_DirektversicherungRechner>. Any exception is
 * passed, together with that Response, to allg_helper.Handle_Exception, so callers always get a
 * Response object back instead of a thrown fault.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using SYRIVO.Net;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Service.Leben;
using SYRIVO.Net.BL.BavOF.Rechner;

namespace SYRIVO.Service
{
    //------------------------------------- Klasse -------------------------------------
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class Service_bAVDirekt : SYRIVO.Net.Service.Leben.S<SYRIVO.Net.BL.BavOF.Rechner.BT_DirektversicherungRechner, calcErfassungsfeldInfos_Return_bAV>, IService_bAVDirekt
    {
        /// <summary>
        /// Hands a BiPRO offer to ProcessBiproOffer along with a callback that builds the
        /// additional-data dictionary, and returns only the Item2 part of the result.
        /// </summary>
        public Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData)
        {
            var ret = new Response<Dictionary<string, List<calcReturn>>>(cp);
            try
            {
                ret.data = SYRIVO.Net.Service.Leben.Base<SYRIVO.Net.BL.BavOF.Rechner.BT_DirektversicherungRechner>.ProcessBiproOffer(cp, dt, Bipro, () =>
                          {
                              var ad = new Dictionary<string, string>();
                              // If loadAddData reports false, the dictionary receives the default
                              // entry ctrl_DD_00 = "Allgemein".
                              if (helper.loadAddData(addData, ad) == false)
                                  ad["ctrl_DD_00"] = "Allgemein";
                              return ad;
                          }).Item2;
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.TarifationsService, "load:");
            }
            return ret;
        }

        public Response<Byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, Object[] addData)
        {
            var ret = new Response<byte[]>(cp);
            try
            {
                ret.data = SYRIVO.Net.Service.Leben.Base<SYRIVO.Net.BL.BavOF.Rechner.BT_DirektversicherungRechner>.save(cp, dt);
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.TarifationsService, "save:");
            }
            return ret;
        }

        /// <summary>
        /// The "Check" marker in addData switches the context from "Produkt" to "Gesundheit" and
        /// adds a risk check to each result.
        /// </summary>
        public Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, Object[] addData)
        {
            var ret = new Response<List<calcReturn>>(cp);
            // Starts as an empty list; if doCalc throws, the later assignment never runs and this
            // list is what the method leaves in place.
            ret.data = new List<calcReturn>();
            try
            {
                // LINQ Contains on the object array compares by Equals, so a string element
                // "Check" matches. The trailing Select only upcasts each bAV result to calcReturn
                // to match the contract type.
                ret.data = SYRIVO.Net.Service.Leben.Base<SYRIVO.Net.BL.BavOF.Rechner.BT_DirektversicherungRechner>.doCalc<calcErfassungsfeldInfos_Return_bAV>(cp, dt, null, addData.Contains("Check") ? "Gesundheit" : "Produkt",
                ( c, r1) =>
                {
                    // A failure in the check is reported under "RechteSeite_Ergebnis" and stays
                    // inside the callback, so doCalc still produces its result.
                    try
                    {
                        if (addData.Contains("Check"))
                        {
                            r1.Ausgabe = c.RisikoPruefung();
                        
                            // Überschreiben der Default Result
                            r1.Corrs = new List<BT_ErfassungsfeldInfo> { c.GetTabErfassungsfeld( "Gesundheit",true)}; 
                        }
                    }
                    catch (Exception ex)  
                        {
                        allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.TarifationsService, "RechteSeite_Ergebnis"); 
                    }

                }).Select<calcErfassungsfeldInfos_Return_bAV, calcReturn>(x => x).ToList();
                
              }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.calculation, "calc"); 
            }
            return ret;
        }
        /// <summary>
        /// Data is preset to true. A round trip with a callback that returns false yields a tuple,
        /// and its Item1 is called dynamically to run WeiterOhnePruefung. A failed cast or a
        /// missing method lands in the catch.
        /// </summary>
        public Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            var ret = new Response<bool>(cp); ret.data = true;
            try
            {
                dynamic r = ((Tuple<object, BT_ErfassungsfeldInfo>)SYRIVO.Net.Service.Leben.Base<SYRIVO.Net.BL.BavOF.Rechner.BT_DirektversicherungRechner>.DoRoundTrip(cp, dt, null, false, a =>
                    {
                        return false;
                    })).Item1;
                r.WeiterOhnePruefung();
                
              }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.TarifationsService, "gespruefOhne"); 
            }
            return ret;
        }
    }

    /// <summary>
    /// Adds no members. It exists so the ServiceKnownType attribute lets WCF serialize these
    /// results where calcReturn is declared.
    /// </summary>
    public class calcErfassungsfeldInfos_Return_bAV :calcReturn 
  {
    }

    //------------------------------------- Interface -------------------------------------
[ServiceContract]
[ServiceKnownType(typeof(calcErfassungsfeldInfos_Return_bAV))] public interface IService_bAVDirekt:ICalculationService<SYRIVO.Net.BL.BavOF.Rechner.BT_DirektversicherungRechner,calcErfassungsfeldInfos_Return_bAV>
{
  /// <summary>
  /// The calc contract returns the base type calcReturn. The interface's ServiceKnownType attribute
  /// is what makes the derived bAV result type serializable here.
  /// </summary>
  [OperationContract]
  Response<Dictionary<String,List<calcReturn>>> load(CallPara cp,List<BT_ErfassungsfeldInfo> dt,Byte[] Bipro,Object[] addData);

  [OperationContract]
  Response<Byte[]> save(CallPara cp,List<BT_ErfassungsfeldInfo> dt,Object[] addData);

  [OperationContract]
  Response<List<calcReturn>> calc(CallPara cp,List<BT_ErfassungsfeldInfo> dt,Object[] addData);

  [OperationContract]
  Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt);

}
}
