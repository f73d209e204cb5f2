/*
 * A WCF service with two operations, each returning a Response built from the caller's CallPara.
 * Analyse_getFromPDF returns a PDFRet, which holds field-info lists keyed by int plus a list of
 * strings. getBiproFile_An loads the given field infos into a BT_AnalyseOF, writes its result to
 * an XML file with a GUID-based name and returns that file name. Both methods catch exceptions and
 * pass them, with the response, to allg_helper.Handle_Exception before returning the response.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using SYRIVO.Service.Config;
using SYRIVO.Net.DM.Schnittstelle;
using System.IO;
using System.Reflection;
using SYRIVO.Net.BL.AnalyseOF;

namespace SYRIVO.Service.Allg 
{
    public class PDFRet
    {
        public Dictionary<int, List<BT_ErfassungsfeldInfo>> erf { get; set; }
        public List<string> mel { get; set; }
    }

    [ServiceContract]
    public interface IAn
    {
        [OperationContract]
        Response<PDFRet> Analyse_getFromPDF(CallPara cp, string data);

        [OperationContract]
        Response<string> getBiproFile_An(CallPara cp, List<BT_ErfassungsfeldInfo> dt);

    }

    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class SV_An : IAn
    {
        public Response<PDFRet> Analyse_getFromPDF(CallPara cp, string data)
        {
            // The response and its dictionary are created before the try, so the returned data and
            // erf are non-null even when an exception is handled.
            Response<PDFRet> p = new Response<PDFRet>(cp);
            p.data = new PDFRet();
            p.data.erf = new Dictionary<int, List<BT_ErfassungsfeldInfo>>();
            try
            {
            }
            catch (Exception e)
            {
                allg_helper.Handle_Exception<PDFRet>(cp, Guid.Empty, p, e, ErrorSources.Server, "Analyse_getFromPDF:");
            }
            return p;
        }

        public Response<String> getBiproFile_An(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            Response<String> p = new Response<string>(cp);
            try
            {
                // The input is only logged and loaded when it is non-null, so a null list still
                // produces a file from an unfilled BT_AnalyseOF.
                if (dt != null)
                {
                    String dt_log = allg_helper.Log(dt, 0);
                    ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "SV_An getBiproFile_An eingabe:", dt_log);
                }

                BT_AnalyseOF ao = new BT_AnalyseOF();
                if (dt != null)
                {
                    ao.SetWert(dt);
                }


                String download_Path = "";
                if (!ConfigCollection.isonline)
                {
                    download_Path = System.IO.Path.GetTempPath();
                }
                else
                {
                    download_Path = Assembly.GetExecutingAssembly().CodeBase;
                    download_Path = download_Path.Replace("file:///", "");
                    download_Path = Path.GetDirectoryName(download_Path);
                    download_Path = Directory.GetParent(download_Path).ToString() + @"\";
                    download_Path = Directory.GetParent(download_Path).ToString() + @"\Analyse_Download\";

                    if (!Directory.Exists(download_Path))
                    {
                        Directory.CreateDirectory(download_Path);
                    }
                }

                // Only the bare file name is returned to the caller, not the full path.
                p.data = "Analyse_BP_" + Guid.NewGuid().ToString() + ".xml";
                download_Path = System.IO.Path.Combine(download_Path, p.data);
                // File.Create overwrites an existing file; the stream is closed even when
                // SpeichernMitErgebnis throws.
                using (FileStream sw = System.IO.File.Create(download_Path))
                {
                    ao.SpeichernMitErgebnis(sw);
                }

            }
            catch (Exception e)
            {
                // A failure after the file name is assigned leaves that name in p.data.
                allg_helper.Handle_Exception<String>(cp, Guid.Empty, p, e, ErrorSources.Server, "getBiproFile_An:");
            }
            return p;
        }

    }
}
