/*
 * Implements the service contract on top of the shared generic service base. Each operation builds
 * a Response bound to the CallPara and hands the work to static helpers on
 * Base<BT_MehrfachangebotsprogrammOF> inside a try block. Any exception goes to
 * allg_helper.Handle_Exception with a label naming the operation. AngeboteErstellen is the only
 * operation that chains several steps: a round trip, then preparation of the resulting object for
 * offer creation, then a save.
 */
using SYRIVO.Net.BL.MehrfachangebotsprogrammOF;
using SYRIVO.Net.Service.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Xml.XPath;

namespace SYRIVO.Service
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class Service_MehrfachAng : S<BT_MehrfachangebotsprogrammOF, calcErfassungsfeldInfos_Return_MA>, IService_MehrfachAng
    {
        public Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, Byte[] Bipro, object[] addData)
        {
            var ret = new Response<Dictionary<string, List<calcReturn>>>(cp);
            try
            {
                // Only Item2 of the returned tuple becomes the response data; Item1 is dropped.
                // The lambda is a factory that returns a one-entry dictionary mapping ctrl_AA_00
                // to Allgemein.
                ret.data = Base<BT_MehrfachangebotsprogrammOF>.ProcessBiproOffer(cp, dt, Bipro, () => new Dictionary<string, string>() { ["ctrl_AA_00"] = "Allgemein" }).Item2;
            }
            catch (Exception e)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, e, ErrorSources.BL, "load:");
            }
            return ret;
        }
        public Response<Byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            var ret = new Response<Byte[]>(cp);
            try
            {
                ret.data = Base<BT_MehrfachangebotsprogrammOF>.save(cp, dt);
            }
            catch (Exception e)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, e, ErrorSources.BL, "save:");
            }
            return ret;
        }
        public Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object [] addData)
        {
            var ret = new Response<List<calcReturn>>(cp);
            // With an empty list set first, the response holds a list rather than null if doCalc
            // throws before assigning.
            ret.data = new List<calcReturn>();
            try
            {
                // The section name depends on whether any addData element equals the string Check:
                // {"Check"} gives Gesundheit, and an empty array gives Produkt. A null addData
                // throws inside the try and is handled there. Each result is upcast to calcReturn
                // but keeps its runtime type.
                ret.data = Base<BT_MehrfachangebotsprogrammOF>.doCalc<calcErfassungsfeldInfos_Return_MA>(cp, dt, null, addData.Contains("Check") ? "Gesundheit" :  "Produkt", n).Select(x => (calcReturn)x).ToList();       
            }
            catch (Exception e)
            {
                // Errors here are tagged ErrorSources.Interl, whereas the other operations use
                // ErrorSources.BL.
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, e, ErrorSources.Interl, "calc");
            }
            return ret;
            void n(BT_MehrfachangebotsprogrammOF a, calcErfassungsfeldInfos_Return_MA r)
            {
                try
                {
                    
                }
                catch (Exception e)
                {
                    allg_helper.Handle_Exception(cp, Guid.Empty, ret, e, ErrorSources.BL, "RechteSeite_Ergebnis");
                }
            }
        }
        public Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            var ret = new Response<bool>(cp);
            // This method never sets data to false, so a failed check shows up through
            // Handle_Exception's handling of ret, not through data.
            ret.data = true;
            try
            {
                // The round-trip result is discarded, so only whether the call completes without
                // throwing matters here. The doSetData callback returns false for every argument.
                Base<BT_MehrfachangebotsprogrammOF>.DoRoundTrip(cp, dt, doSetData: a => false);
            }
            catch (Exception e)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, e, ErrorSources.BL, "gespruefOhne");
            }
            return ret;
        }
        public Response<Byte[]> AngeboteErstellen(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            var ret = new Response<Byte[]>(cp);

            try
            {
                // The order is fixed: the round-trip object Item1 is filled for offer creation
                // before save runs. A throw in either earlier step skips save, and this method
                // then leaves data unassigned.
                var r = Base<BT_MehrfachangebotsprogrammOF>.DoRoundTrip(cp, dt, doSetData: a => false);
                r.Item1.BestueckeDatenFuerAngebotserstellung();
                ret.data = Base<BT_MehrfachangebotsprogrammOF>.save(cp, dt);
            }
            catch(Exception e)
            {
                 allg_helper.Handle_Exception(cp, Guid.Empty, ret, e, ErrorSources.BL, "Angebot erstellen");
            }
            return ret;
        }
    }
}
