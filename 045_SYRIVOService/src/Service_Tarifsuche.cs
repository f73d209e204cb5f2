/*
 * Implements the product search service by passing each operation on to the shared Base and S
 * calculation methods for BT_ProduktsucheModul. Every operation first builds a Response from the
 * incoming CallPara and fills its data inside a try block. On an exception, it passes the response
 * to allg_helper.Handle_Exception, tagged as a BL exception with the operation name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using SYRIVO.Net.Service.Leben;
using static SYRIVO.Net.Service.Leben.Base<SYRIVO.Net.BL.LebenOF.Rechner.Produktsuche.BT_ProduktsucheModul>;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenOF.Rechner.Produktsuche;

namespace SYRIVO.Service
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class Service_Tarifsuche : S<BT_ProduktsucheModul, calcErfassungsfeldInfos_Return_TS>, IServiceCallConvention, IService_Tarifsuche
    {
        #region IService_Tarifsuche Member

        public Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData)
        {
            Response<Dictionary<string, List<calcReturn>>> ret = new Response<Dictionary<string, List<calcReturn>>>(cp);
            try
            {
                // The five-argument call resolves to another load overload, not to this method. It
                // gets a chain whose delegate yields the single pair ctrl_AA_00 to Allgemein, and
                // only Item2 of the returned tuple becomes the response data.
                ret.data = load(cp, dt, Bipro, new chain(delegate{
                    return new Dictionary<string,string>(){{"ctrl_AA_00","Allgemein"}};
                }), null).Item2;
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception<Dictionary<string, List<calcReturn>>>(cp, Guid.Empty, ret, ex, ErrorSources.BLexception, "load:");
            }
            return ret;
        }

        public Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            Response<byte[]> ret = new Response<byte[]>(cp);
            try
            {
                // The Base<BT_ProduktsucheModul> qualification matters: an unqualified save(cp,
                // dt, null) would bind to this same three-argument method and recurse.
                ret.data = Base<BT_ProduktsucheModul>.save(cp, dt, null);
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception<byte[]>(cp, Guid.Empty, ret, ex, ErrorSources.BLexception, "save:");
            }
            return ret;
        }

        public Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            Response<List<calcReturn>> ret = new Response<List<calcReturn>>(cp);
            // Presetting an empty list means that, if doCalc throws, the response still holds a
            // list rather than null when exception handling starts.
            ret.data = new List<calcReturn>();
            try
            {
                // doCalc yields calcErfassungsfeldInfos_Return_TS items, and the Select casts each
                // one to calcReturn. Because that type derives from calcReturn, the cast gives
                // null only for a null item.
                ret.data = doCalc<calcErfassungsfeldInfos_Return_TS>(cp, dt, "Angebot", "Produkt", new doCalcAddXTraData<calcErfassungsfeldInfos_Return_TS>(delegate(BT_ProduktsucheModul prod, calcErfassungsfeldInfos_Return_TS ei)
                {
                    try
                    {
                    }
                    catch { }
                }), null
                ).Select(delegate(calcErfassungsfeldInfos_Return_TS x) { return x as calcReturn; }).ToList();
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception<List<calcReturn>>(cp, Guid.Empty, ret, ex, ErrorSources.BLexception, "calc");
            }
            return ret;
        }

        public Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            Response<bool> ret = new Response<bool>(cp);
            // The round trip's return value is never assigned, so a call that completes normally
            // reports true.
            ret.data = true;
            try
            {
                DoRoundTrip(cp, dt, null, false, delegate(BT_ProduktsucheModul prod) { return false; }, null);
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception<bool>(cp, Guid.Empty, ret, ex, ErrorSources.BLexception, "gespruefOhne");
            }
            return ret;
        }

        #endregion
    }
}
