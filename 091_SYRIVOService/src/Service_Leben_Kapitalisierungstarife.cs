/*
 * Exposes a WCF service around the BT_KapitalisierungstarifRechner business logic, mostly by
 * delegating to base-class helpers (doCalc, DoRoundTrip, load, save). Each operation builds a
 * Response bound to the caller's CallPara, does its work inside try/catch, and passes failures to
 * allg_helper.Handle_Exception so they are reported in the response. calc also runs an optional
 * risk check and turns its failures into a user-facing hint. The PDF helper instead reports its
 * outcome as a tuple.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using SYRIVO.Net.Service.Leben;
using static SYRIVO.Net.Service.Leben.Base<SYRIVO.Net.BL.LebenOF.Rechner.Kapitalisierungstarife.BT_KapitalisierungstarifRechner>;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenOF.Rechner;
using SYRIVO.Net.BL.LebenOF.Rechner.Kapitalisierungstarife;
using System.ServiceModel.Activation;

namespace SYRIVO.Service
{
    #region 
    /// <summary>
    /// Concrete result type used for doCalc and listed as a ServiceKnownType, so WCF can serialize
    /// it where calcReturn is declared.
    /// </summary>
    public class calcErfassungsfeldInfos_Return_LV_REN : calcReturn {}
    #endregion

    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]

    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class Service_Leben_Kapitalisierungstarife 
        : S<BT_KapitalisierungstarifRechner, calcErfassungsfeldInfos_Return_LV_REN>
        , IService_Leben_Kapitalisierungstarife
        , IOuterLV_SV
    {
        /// <summary>
        /// The tab name is the first string in addData starting with "TabPage:", with those 8
        /// characters removed ("TabPage:Vertrag" gives "Vertrag"), or null if there is none. A
        /// "Check" entry switches the area from "Produkt" to "Gesundheit" and also runs the risk
        /// check in the callback.
        /// </summary>
        public Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            // ret.data starts as an empty list and is replaced only when doCalc returns.
            var ret = new Response<List<calcReturn>>(cp);
            ret.data = new List<calcReturn>();

            try
            {
                ret.data = doCalc<calcErfassungsfeldInfos_Return_LV_REN>(cp, dt, addData.OfType<string>().Any(x => x.StartsWith("TabPage:")) ? addData.OfType<string>().First(x => x.StartsWith("TabPage:")).Substring(8) : null
                    , addData.Contains("Check") ? "Gesundheit" : "Produkt", new doCalcAddXTraData<calcErfassungsfeldInfos_Return_LV_REN>((bl, r) =>
                    {
                        // This inner try keeps a failing risk check from aborting the whole
                        // calculation. In check mode the error becomes a hint on the "Gesundheit"
                        // field; otherwise it is recorded on ret as a BL error.
                        try
                        {
                            if (addData.Contains("Check"))
                            {
                                r.Ausgabe = bl.RisikoPruefung();
                                // Corrs carries exactly one entry: the "Gesundheit" tab field as
                                // bl now reports it.
                                r.Corrs = new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[] { bl.GetTabErfassungsfeld("Gesundheit", true) });
                            }
                        }
                        catch (Exception e)
                        {
                            if (addData.Contains("Check"))
                            {
                                r.ErrsAndHints = new List<BT_ErfassungsfeldInfo>();
                                r.ErrsAndHints.Add(new BT_ErfassungsfeldInfo { 
                                    Schluessel = "Gesundheit"
                                    , AnzeigeText = "In der Risikoprüfung ist leider ein technischer Fehler aufgetreten.\n"
                                    + "Sie können mit der Erfassung der Antragsdaten ganz normal fortfahren.",
                                });
                                // Last() is the entry added just above, so the exception message
                                // is appended to that hint.
                                r.ErrsAndHints.Last().AnzeigeText += "\n\n\nTechnische Details:\n" + e.Message;
                            }
                            else allg_helper.Handle_Exception(cp, Guid.Empty, ret, e, ErrorSources.BL, "RechteSeite_Ergebnis_BU");
                        }
                    }), null).Select(x => (calcReturn)x).ToList();
            }
            catch (Exception ex)
            {
                // Reached when doCalc itself throws, as opposed to failures inside the callback.
                allg_helper.Handle_Exception<List<calcReturn>>(cp, Guid.Empty, ret, ex, ErrorSources.Service, "calc");
            }
            return ret;
        }

        /// <summary>
        /// ret.data is set to true before the round trip. The predicate passed to DoRoundTrip
        /// returns false for every argument. WeiterOhnePruefung is called through dynamic, so it is
        /// resolved at runtime.
        /// </summary>
        public Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            Response<bool> ret = new Response<bool>(cp);
            ret.data = true;
            try
            {
                // Item1 of the round-trip tuple is the business object itself.
                dynamic bl = DoRoundTrip(cp, dt, null, false, a => false, null).Item1;
                bl.WeiterOhnePruefung();
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.Service, "gespruefOhne");
            }
            return ret;
        }

        #region ServiceFactory Interface-Implementierung
        /// <summary>
        /// The result is reported only through the tuple; exceptions become text in Item2 via
        /// e.ToString().
        /// </summary>
        public Tuple<byte[], string, bool> HoleBTNETausPDF(byte[] data, string kennwort)  // uebergebenes PDF wird ausgelesen
        {
            Tuple<byte[], string, bool> ret = null;
            // This is declared outside the try so the catch can still report whatever value it
            // holds when the exception occurs.
            bool korruptePDF = false;
            try
            {
                var Helper = new BT_PdfFunktionen();
                byte[] bData = data;
                string cErr = String.Empty;
                byte[] baData = null;
                // Looks for an embedded file named "calnedex". The tuple is (file bytes, error text,
                // corrupt flag); the bytes are null whenever the error text is set.
                if (Helper.TryExtrahiereDateiAusPdf(bData, "calnedex", kennwort, out baData, out cErr, out korruptePDF))
                {
                    ret = new Tuple<byte[], string, bool>(baData, "", korruptePDF);
                }
                else
                {
                    ret = new Tuple<byte[], string, bool>(null, cErr, korruptePDF);
                }
            }
            catch (Exception e)
            {
                ret = new Tuple<byte[], string, bool>(null, e.ToString(), korruptePDF);
            }
            return ret;
        }
        #endregion

        #region IService_Leben Member

        /// <summary>
        /// If loadAddData returns false, the add-data map gets the default entry ctrl_AA_00 =
        /// "Allgemein". Only Item2 of the base result is returned to the caller.
        /// </summary>
        public Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData)
        {
            var ret = new Response<Dictionary<string, List<calcReturn>>>(cp);
            try
            {
                var load_ret = base.load(cp, dt, Bipro, new chain(() =>
                {
                    var ai = new Dictionary<string, string>();
                    if (!helper.loadAddData(addData, ai))
                    {
                        ai["ctrl_AA_00"] = "Allgemein";
                    }
                    return ai;
                }));
                ret.data = load_ret.Item2;
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.Service, "load:");
            }
            return ret;
        }

        /// <summary>
        /// Passes only cp and dt to base.save, and returns the byte array it produces.
        /// </summary>
        public Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            Response<byte[]> ret = new Response<byte[]>(cp);
            try
            {
                ret.data = base.save(cp, dt);
            }
            catch (Exception e)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, e, ErrorSources.Service, "save:");
            }
            return ret;
        }

        #endregion
    }

    /// <summary>
    /// WCF contract for the four operations. The known-type attribute lets the concrete result
    /// class travel where calcReturn is declared.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(calcErfassungsfeldInfos_Return_LV_REN))]
    public interface IService_Leben_Kapitalisierungstarife
        : ICalculationService<BT_KapitalisierungstarifRechner, calcErfassungsfeldInfos_Return_LV_REN>
        , IOuterLV_SV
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
}
