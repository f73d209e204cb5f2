/*
 * Implements the VorsorgeInfo service operations on top of the generic base class S, whose
 * inherited members doCalc, load, DoRoundTrip and save do the main work. Each public operation
 * builds a Response from the CallPara and runs its work inside try/catch. On failure it hands the
 * response to allg_helper.Handle_Exception instead of letting the exception cross the service
 * boundary. Only GetPrint builds a BT_VorsorgeInfoOF itself through SetData, then writes a PDF
 * into a Download folder and returns the generated file name.
 */
namespace SYRIVO.Service
{
    using SYRIVO.Net.BL.VorsorgeInfoOF;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Service.Leben;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceModel.Activation;

    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed), ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class Service_VorsorgeInfo : S<BT_VorsorgeInfoOF, calcErfassungsfeldInfos_Return_VS>, IServiceCallConvention, IService_VorsorgeInfo
    {
        /// <summary>
        /// Builds the business object from the input fields and lets it write a PDF into a temp
        /// folder. It returns the output fields that object produces, plus the PDF's file name.
        /// </summary>
        public Response<printReturn> GetPrint(CallPara _cp, List<BT_ErfassungsfeldInfo> _data)
        {
            // The output list starts empty, so the response carries a non-null list even when
            // printing fails before the list is filled.
            Response<printReturn> response = new Response<printReturn>(_cp) {
                data = new printReturn { AusgabeWert = new List<BT_ErfassungsfeldInfo>() }
            };
            try
            {
                // SetData logs and rethrows its own exceptions, so a bad input list ends in the
                // handled error below.
                BT_VorsorgeInfoOF bt_vorsorgeinfoof = SetData(_data);
                string tempPath = "";
                // Online, the folder is derived from the running assembly's location: the file URI
                // prefix is stripped, the path is walked up to parent folders and a Download
                // subfolder is appended.
                if (ConfigCollection.isonline)
                {
                    tempPath = Assembly.GetExecutingAssembly().CodeBase;
                    tempPath = tempPath.Replace("file:///", "");
                    tempPath = Path.GetDirectoryName(tempPath);
                    tempPath = Directory.GetParent(tempPath) + @"\";
                    tempPath = Directory.GetParent(tempPath) + @"\Download\";
                }
                else
                {
                    // Offline, the folder is a fixed chain of subfolders under the user's Personal
                    // folder.
                    tempPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    tempPath = Path.Combine(tempPath, "EvradorBT");
                    tempPath = Path.Combine(tempPath, "SYRIVO.Net");
                    tempPath = Path.Combine(tempPath, "Download");
                    // A trailing separator is required because the file name is appended by plain
                    // string concatenation below.
                    if (!tempPath.EndsWith(@"\"))
                    {
                        tempPath = tempPath + @"\";
                    }
                }
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
                // A fresh GUID per call keeps concurrent print requests from writing the same
                // file, e.g. tmp_<guid>.pdf.
                string tempDateiname = "tmp_" + Guid.NewGuid() + ".pdf";
                response.data.AusgabeWert.AddRange(bt_vorsorgeinfoof.ErzeugeDruckausgabe(tempPath + tempDateiname, null));
                // Only the file name goes into the response; the folder part of the path is not
                // returned.
                response.data.Pfad = tempDateiname;
            }
            catch (Exception exception)
            {
                // The log's application name is set before each error is written, as SetData also
                // does, because it is a static setting shared by all callers.
                Log4BT.Applikation = SYRIVO.Net.Global.Version.Modul.LV_VorsorgeInfo.ToString();
                Log4BT.Fehler(BT_LogBereich.VorgangsSystem, exception);
                allg_helper.Handle_Exception<printReturn>(_cp, Guid.Empty, response, exception, ErrorSources.Druck, "GetPrint:");
            }
            return response;
        }

        /// <summary>
        /// Runs the inherited doCalc with the two fixed strings and a callback that adds no extra
        /// data. It then upcasts each calcErfassungsfeldInfos_Return_VS result to calcReturn.
        /// </summary>
        public Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            Response<List<calcReturn>> response = new Response<List<calcReturn>>(cp);
            // Starts as an empty list so that a failed calculation still leaves a list in the
            // response.
            response.data = new List<calcReturn>();
            try
            {
                response.data = (from x in (IEnumerable<calcErfassungsfeldInfos_Return_VS>)this.doCalc<calcErfassungsfeldInfos_Return_VS>(cp, dt, "Angebot", "Produkt", new Base<BT_VorsorgeInfoOF>.doCalcAddXTraData<calcErfassungsfeldInfos_Return_VS>(delegate (BT_VorsorgeInfoOF bl, calcErfassungsfeldInfos_Return_VS r) {
                }), null) select (calcReturn)x).ToList<calcReturn>();
            }
            catch (Exception exception)
            {
                allg_helper.Handle_Exception<List<calcReturn>>(cp, Guid.Empty, response, exception, ErrorSources.VorsorgeinfoBAV, "calc");
            }
            return response;
        }

        /// <summary>
        /// Delegates to the inherited load, supplying a chain callback that maps the control key
        /// ctrl_AA_00 to Allgemein, and keeps only the second item of the returned tuple.
        /// </summary>
        public Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData)
        {
            Response<Dictionary<string, List<calcReturn>>> response = new Response<Dictionary<string, List<calcReturn>>>(cp);
            try
            {
                response.data = base.load(cp, dt, Bipro, new Base<BT_VorsorgeInfoOF>.chain(delegate {
                    Dictionary<string, string> dictionary = new Dictionary<string, string> {
                        ["ctrl_AA_00"] = "Allgemein"
                    };
                    return dictionary;
                }), null).Item2;
            }
            catch (Exception exception)
            {
                allg_helper.Handle_Exception<Dictionary<string, List<calcReturn>>>(cp, Guid.Empty, response, exception, ErrorSources.VorsorgeinfoBAV, "load:");
            }
            return response;
        }

        /// <summary>
        /// Runs the inherited DoRoundTrip with a set-data callback that returns false for every
        /// case. The response is preset to true before the call.
        /// </summary>
        public Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            Response<bool> response = new Response<bool>(cp) {
                data = true
            };
            try
            {
                object roundTrip = ((Tuple<object, BT_ErfassungsfeldInfo>)base.DoRoundTrip(cp, dt, null, false, new Base<BT_VorsorgeInfoOF>.DoSetData((BT_VorsorgeInfoOF a) => false), null)).Item1;
            }
            catch (Exception exception)
            {
                allg_helper.Handle_Exception<bool>(cp, Guid.Empty, response, exception, ErrorSources.VorsorgeinfoBAV, "gespruefOhne");
            }
            return response;
        }

        /// <summary>
        /// Delegates to the inherited save and returns the resulting bytes.
        /// </summary>
        public Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            Response<byte[]> response = new Response<byte[]>(cp);
            try
            {
                response.data = base.save(cp, dt, null);
            }
            catch (Exception exception)
            {
                allg_helper.Handle_Exception<byte[]>(cp, Guid.Empty, response, exception, ErrorSources.VorsorgeinfoBAV, "save:");
            }
            return response;
        }

        /// <summary>
        /// Returns an empty case for a null or empty list; errors while setting values are logged,
        /// then rethrown.
        /// </summary>
        public static BT_VorsorgeInfoOF SetData(List<BT_ErfassungsfeldInfo> m_data)
        {
            BT_VorsorgeInfoOF bt_vorsorgeinfoof = new BT_VorsorgeInfoOF();
            try
            {
                if ((m_data != null) && (m_data.Count > 0))
                {
                    bt_vorsorgeinfoof.SetWert(m_data);
                }
            }
            catch (Exception exception)
            {
                Log4BT.Applikation = SYRIVO.Net.Global.Version.Modul.LV_VorsorgeInfo.ToString();
                Log4BT.Fehler(BT_LogBereich.VorgangsSystem, exception);
                // A bare throw keeps the original stack trace for the caller's handler; GetPrint's
                // catch block then logs the error a second time.
                throw;
            }
            return bt_vorsorgeinfoof;
        }
    }
}
