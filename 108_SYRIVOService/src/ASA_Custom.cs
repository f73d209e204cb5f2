/*
 * Exposes a WCF service that calculates, checks, loads and saves input for a
 * BT_KompassArbeitskraftRechner, built on the generic base class S. Each operation wraps a
 * base-class call and reports exceptions into the returned Response through
 * allg_helper.Handle_Exception instead of letting them reach the caller. The constructor registers
 * a routine that copies the calculator's column-chart data into each return container. The calc
 * operation reuses that routine and adds a risk check when the caller asks for one.
 */
#region DefaultUsings

using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenOF.Rechner.KompassArbeitskraft;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Service.Leben;
using static SYRIVO.Net.Service.Leben.Base<SYRIVO.Net.BL.LebenOF.Rechner.KompassArbeitskraft.BT_KompassArbeitskraftRechner>;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System;

#endregion[ImplUsings]

namespace SYRIVO.Service
{
    #region Datencontainer

    /// <summary>
    /// Return container that extends calcReturn with chart data: a list of tuples holding a string
    /// and two nullable decimals.
    /// </summary>
    public class calcErfassungsfeldInfos_Return_LV_BUK : SYRIVO.Net.Service.Leben.calcReturn
    {
        public List<Tuple<string, decimal?, decimal?>> BUKompassSaeulenGrafik { get; set; }
    }

    #endregion

    #region Serviceinterfacedefinition

    // ServiceKnownType lets the serializer send the derived return type wherever an operation
    // declares plain calcReturn.
    [ServiceContract]
    [ServiceKnownType(typeof(calcErfassungsfeldInfos_Return_LV_BUK))]
    #region ATTRIBUTE
    #endregion[ATTRIBUTE]
    public interface IService_Leben_BUKompass : ICalculationService<BT_KompassArbeitskraftRechner, calcErfassungsfeldInfos_Return_LV_BUK>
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

    #endregion

    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    #region ATTRIBUTE
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    #endregion[ATTRIBUTE]
    public class Service_Leben_BUKompass : S<BT_KompassArbeitskraftRechner, calcErfassungsfeldInfos_Return_LV_BUK>, IService_Leben_BUKompass
    {
        public Service_Leben_BUKompass()
            : base()
        {
            // Stores the chart-filling routine in the base field xtraBedarf. This is set on every
            // new instance.
            this.xtraBedarf = lcalcXtraData;
        }

        private static void lcalcXtraData(BT_KompassArbeitskraftRechner a, calcErfassungsfeldInfos_Return_LV_BUK r)
        {
            // Any failure while building the chart is swallowed. BUKompassSaeulenGrafik then keeps
            // its previous value, and the rest of the result is unaffected.
            try
            {
                r.BUKompassSaeulenGrafik = a.BUKompassSaeulenGrafik();
            }
            catch { }
        }

        public Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            Response<List<calcReturn>> ret = new Response<List<calcReturn>>(cp);
            // The list is preset so that, if doCalc throws, the caller still gets an empty list
            // rather than null data.
            ret.data = new List<calcReturn>();
            try
            {
                // The tab page is the text after the 8-character prefix of the first addData
                // string starting with "TabPage:", so "TabPage:Gesundheit" yields "Gesundheit";
                // with no such string it is null. A "Check" entry in addData selects "Gesundheit"
                // as the mode, otherwise "Produkt" is used.
                ret.data = (from a in
                                doCalc<calcErfassungsfeldInfos_Return_LV_BUK>(cp, dt,
                                addData.OfType<string>().Any(x => x.StartsWith("TabPage:")) ? addData.OfType<string>().First(x => x.StartsWith("TabPage:")).Substring(8) : null,
                                addData.Contains("Check") ? "Gesundheit" : "Produkt"
                                , new doCalcAddXTraData<calcErfassungsfeldInfos_Return_LV_BUK>(delegate(BT_KompassArbeitskraftRechner a, calcErfassungsfeldInfos_Return_LV_BUK r)
                                {
                                    // The chart is filled before the risk check, so it is present
                                    // even when the check fails.
                                    lcalcXtraData(a, r);
                                    try
                                    {
                                        if (addData.Contains("Check"))
                                        {
                                            r.Ausgabe = a.RisikoPruefung();
                                            // Check mode returns the risk check text and a single
                                            // correction entry holding the calculator's
                                            // "Gesundheit" tab field.
                                            r.Corrs = new List<BT_ErfassungsfeldInfo>(new[] { a.GetTabErfassungsfeld("Gesundheit", true) });
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // In check mode a failure becomes a hint keyed
                                        // "Gesundheit" that carries the exception message, so the
                                        // user can go on entering data. Otherwise the failure is
                                        // reported in the response as a calculation error.
                                        if (addData.Contains("Check"))
                                        {
                                            r.ErrsAndHints = new List<BT_ErfassungsfeldInfo>();
                                            var vz = new BT_ErfassungsfeldInfo();
                                            vz.Schluessel = "Gesundheit";
                                            vz.AnzeigeText = "In der Risikoprüfung ist leider ein technischer Fehler aufgetreten.\nSie können mit der Erfassung der Antragsdaten ganz normal fortfahren.";
                                            vz.AnzeigeText += "\n\n\nTechnische Details:\n" + ex.Message;

                                            r.ErrsAndHints.Add(vz);
                                        }
                                        else
                                        {
                                            allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.calculation, "RechteSeite_Ergebnis_BU");
                                        }
                                    }
                                }), null)

                            select a).ToList<calcReturn>();
            }
            catch (Exception ex)
            {
                // Errors outside the per-result delegate are reported as service errors, and the
                // data from the preset empty list is kept.
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.Service, "RechteSeite_Ergebnis_BUKompass");
            }
            return ret;
        }

        /// <summary>
        /// Answers true when the round trip and WeiterOhnePruefung succeed; if either throws, the
        /// answer is false and the exception is reported in the response.
        /// </summary>
        public Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            Response<bool> ret = new Response<bool>(cp);
            ret.data = true;
            try
            {
                // The round trip runs with a callback that returns false for the calculator. Item1
                // of the result is the calculator on which WeiterOhnePruefung is then called.
                var blud = DoRoundTrip(cp, dt, null, false, (BT_KompassArbeitskraftRechner a) =>
                {
                    return false;
                }, null);
                blud.Item1.WeiterOhnePruefung();
            }
            catch (Exception ex)
            {
                ret.data = false;
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.Service, "gespruefOhne:");
            }
            return ret;
        }

        public Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData)
        {
            Response<Dictionary<string, List<calcReturn>>> ret = new Response<Dictionary<string, List<calcReturn>>>(cp);
            try
            {
                // The add-data factory fills a string dictionary from addData. When
                // helper.loadAddData returns false, it falls back to mapping "ctrl_AA_00" to
                // "Allgemein". Only Item2 of the load result, the named result lists, is returned.
                var vc = load(cp, dt, Bipro, () =>
                {
                    Dictionary<string, string> addDataX = new Dictionary<string, string>();
                    if (!helper.loadAddData(addData, addDataX))
                    {

                        addDataX["ctrl_AA_00"] = "Allgemein";
                    }
                    return addDataX;
                }, null);
                ret.data = vc.Item2;
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.Service, "load:");
            }
            return ret;
        }

        public Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            Response<byte[]> ret = new Response<byte[]>(cp);
            try
            {
                // The caller's addData is not forwarded, because base.save receives null. On an
                // exception the byte array stays unset and the error is reported in the response.
                ret.data = base.save(cp, dt, null);
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, ex, ErrorSources.Service, "save:");
            }
            return ret;
        }
    }

}
