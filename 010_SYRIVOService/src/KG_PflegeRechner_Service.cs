/*
 * Implements the care calculator contract by handing each operation to the generic
 * Base<BT_PflegeRechnerOF> helpers or to the inherited doCalc. Each operation first creates a
 * Response from the call context. When an exception is caught, it is reported through that same
 * object via allg_helper.Handle_Exception instead of reaching the client as a throw. The
 * calculation turns the first extra value into the benefit type, the offer import supplies default
 * field values, and saving returns the bytes built from the entered fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.Service.Leben;
using System.ServiceModel;
using System.ServiceModel.Activation;


using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using System.ServiceModel.Channels;
using SYRIVO.Net.Global.Logging;
using System.Web;
using SYRIVO.Net.BL.KrankenOF.Rechner.Pflege;



namespace SYRIVO.Service
{
    /// <summary>
    /// Adds nothing to calcReturn; the contract's known-type attribute and the generic arguments
    /// name this class.
    /// </summary>
    public class calcErfassungsfeldInfos_Return_KV_PR : calcReturn
    {
        public calcErfassungsfeldInfos_Return_KV_PR()
    : base() { }
    }

    /// <summary>
    /// Allowed compatibility lets the service run whether or not the host enables ASP.NET
    /// compatibility mode, and exception details are included in faults sent to clients.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class Service_Pflegerechner : S<BT_PflegeRechnerOF, calcErfassungsfeldInfos_Return_KV_PR>, IServiceCallConvention, IService_Pflegerechner, ICalculationService<IService_Pflegerechner, calcErfassungsfeldInfos_Return_KV_PR>
    {
        public Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            var response = new Response<List<calcReturn>>(cp);
            // Because data starts as an empty list, a caught exception leaves it empty rather than
            // null.
            response.data = new List<calcReturn>();
            string Leistungsart = "";
            try
            {
                // Only the first extra value is read; it must be a string or the cast throws. With
                // no extra values the benefit type stays empty. A null addData throws too; both
                // are logged and returned in the response.
                if (addData.Count() > 0)
                {
                    Leistungsart = (String)addData[0];
                }
                // The same benefit type is passed twice to doCalc. The extra-data callback does
                // nothing, so each result is only converted to calcReturn for the contract.
                response.data =
                    doCalc(cp, dt, Leistungsart, Leistungsart,
                       new Base<BT_PflegeRechnerOF>.doCalcAddXTraData<calcErfassungsfeldInfos_Return_KV_PR>((a, r) =>
                       {
                           try
                           {


                           }
                           catch { }

                       })
                   )
                .Select(x => (calcReturn)x)
                .ToList();
            }
            catch (Exception ex)
            {
                // Before the error is written, the logging application name is set to the KG_OF
                // module. Of the four operations, only calc logs here in addition to calling
                // Handle_Exception.
                SYRIVO.Net.Global.Logging.Log4BT.Applikation = SYRIVO.Net.Global.Version.Modul.KG_OF.ToString();
                SYRIVO.Net.Global.Logging.Log4BT.Fehler(BT_LogBereich.SpeziellerDienst, ex);
                allg_helper.Handle_Exception(cp, Guid.Empty, response, ex, ErrorSources.Service, "calc");
            }
            return response;
        }


        public Response<Boolean> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            var response = new Response<Boolean>(cp);
            // This method never sets data to false, so failures are reported only through
            // Handle_Exception.
            response.data = true;
            try
            {
                // The round trip builds the calculator from the field values with a data callback
                // that returns false. Item1 is held as dynamic, so WeiterOhnePruefung is resolved
                // at run time.
                dynamic RechnerBase = Base<BT_PflegeRechnerOF>.DoRoundTrip(cp, dt, null, false,
                    new Base<BT_PflegeRechnerOF>.DoSetData(a => false), null).Item1;
                RechnerBase.WeiterOhnePruefung();
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, response, ex, ErrorSources.Service, "gespruefOhne");
            }
            return response;
        }

        public Response<Dictionary<String, List<calcReturn>>> load(CallPara cp,
            List<BT_ErfassungsfeldInfo> dt,
            Byte[] Bipro,
            Object[] addData)
        {
            var response = new Response<Dictionary<String, List<calcReturn>>>(cp);
            try
            {
                // The factory supplies extra field values for the offer import. When loadAddData
                // returns false, ctrl_AA_00 is set to "Allgemein". Only Item2 of the result is put
                // into the response.
                var ret = Base<BT_PflegeRechnerOF>.ProcessBiproOffer(cp, dt, Bipro,
                   () =>
                   {
                       Dictionary<String, String> Daten = new Dictionary<string, string>();
                       if (!SYRIVO.Net.Service.Leben.helper.loadAddData(addData, Daten))
                       {
                           Daten["ctrl_AA_00"] = "Allgemein";
                       }
                       return Daten;
                   });
                response.data = ret.Item2;
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, response, ex, ErrorSources.Service, "load:");
            }
            return response;
        }

        public Response<byte[]> save(CallPara cp,
           List<BT_ErfassungsfeldInfo> dt,
           Object[] addData)
        {

            var response = new Response<byte[]>(cp);
            try
            {
                // addData is not passed on; the bytes come from the call context and field values
                // alone.
                response.data = Base<BT_PflegeRechnerOF>.save(cp, dt);
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, response, ex, ErrorSources.Service, "save:");
            }
            return response;
        }


    }
}
