/*
 * Exposes a WCF service whose operations each create a Response from the call parameters, delegate
 * the work to static members of Base<shitBL>, and pass any exception to
 * allg_helper.Handle_Exception with an operation tag instead of letting it escape, so callers
 * check the response rather than catching faults. load processes an uploaded byte array together
 * with extra key/value data, save returns a byte array, calc returns calculation results, and
 * gespruefOhne reports true unless the exception handler alters it. DatevAusgabe writes a PDF into
 * a download directory and returns string entries plus a Base64 serialization of the data.
 */
namespace SYRIVO.Service
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Activation;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Service.Leben;
    using System.IO;
    using System.Reflection;
    using SYRIVO.Net.BL.Versorgungsanalyse;
    using SYRIVO.Net;

    /// <summary>
    /// Represents the AnalyseNeu Service.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class Service_AnalyseNeu : S<shitBL, calcErfassungsfeldInfos_Return_Ana>, IService_AnalyseNeu
    {
        /// <summary>
        /// Lädt Informationen für User Interface
        /// </summary>
        /// <param name="cp">Service Parameter (Vermittlernr, ...)</param>
        /// <param name="dt">Liste mit Informationen wie z.B. Produkt, Beginn, Versicherungssumme, Rente, ...</param>
        /// <param name="Bipro">Eine Datenstruktur, die die zu analysierden Antrag beinhaltet</param>
        /// <param name="addData">Addtionale Daten
        /// addData[0] = Eine SessionId. Kann verwendet werden um die Analyseergebnisse wiederzufinden.
        /// </param>
        /// <returns>Wenn Success=true, dann Data, ansonsten ErrorInfo</returns>
        public Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData)
        {
            var r = new Response<Dictionary<string, List<calcReturn>>>(cp);
            try
            {
                // The lambda supplies the extra key/value dictionary for the offer processing;
                // only Item2 of the returned tuple becomes the response data.
                var x = Base<shitBL>.ProcessBiproOffer(cp, dt, Bipro, () =>
                {
                    var t = new Dictionary<string, string>();

                    if (!helper.loadAddData(addData, t))
                    {
                        // If loadAddData returns false, this default entry is the only content of
                        // the dictionary.
                        t["ctrl_AA_00"] = "Auswahl";
                    }

                    return t;
                });

                r.data = x.Item2;
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Leben_Helper, "load:");
            }

            return r;
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="cp">Service Parameter (Vermittlernr, ...)</param>
        /// <param name="dt">Eine Liste von Informationen wie z.B. Produkt, Beginn, Versicherungssumme, Rente, ...</param>
        /// <param name="addData">Addtionale Daten</param>
        /// <returns></returns>
        public Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            var r = new Response<byte[]>(cp);

            try
            {
                // addData is accepted by the contract but not used here.
                r.data = Base<shitBL>.save(cp, dt);
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Leben_Helper, "save:");
            }

            return r;
        }

        public Response<Dictionary<string, string>> DatevAusgabe(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            var r = new Response<Dictionary<string, string>>(cp);

            // Set before the try block so that a failing call still returns a dictionary instead
            // of null, unless the exception handler replaces it.
            r.data = new Dictionary<string, string>();

            try
            {
                var x = SYRIVO.Net.Service.Leben.Base<shitBL>.DoRoundTrip(cp, dt);


                
                string DownloadPath = "";
                if (!ConfigCollection.isonline)
                {
                    // GetTempPath ends with a directory separator, so the file name can be
                    // appended directly.
                    DownloadPath = System.IO.Path.GetTempPath();
                }
                else
                {
                    DownloadPath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                    DownloadPath = DownloadPath.Replace("file:///", "");
                    DownloadPath = System.IO.Path.GetDirectoryName(DownloadPath);
                    DownloadPath = System.IO.Directory.GetParent(DownloadPath) + @"\";
                    DownloadPath = System.IO.Directory.GetParent(DownloadPath) + @"\Analyse_Download" + @"\";
                    if (!System.IO.Directory.Exists(DownloadPath))
                    {
                        System.IO.Directory.CreateDirectory(DownloadPath);
                    }
                }
                // The GUID keeps concurrent calls from overwriting each other's PDF files.
                var newPWFileName = "Analyse_PW_Datev_" + Guid.NewGuid().ToString() + ".pdf";

                Dictionary<string, string> druck = x.Item1.DatevDruck(DownloadPath + newPWFileName);
                foreach (var z in druck)
                {
                    // Add throws on a duplicate key; that exception ends in the catch block below.
                    r.data.Add(z.Key, z.Value);
                }


                using (MemoryStream stream = new MemoryStream())
                using (StreamWriter writer = new StreamWriter(stream))
                {
                    x.Item1.Daten.Speichern(writer.BaseStream);
                    // Closing the writer flushes it into the MemoryStream; GetBuffer still works
                    // on the closed stream.
                    writer.Close();


                    // GetBuffer returns the whole internal buffer, which is usually longer than
                    // the written data and padded with zero bytes.
                    string answer = System.Text.Encoding.UTF8.GetString(stream.GetBuffer(), 0, stream.GetBuffer().Length);
                    // Drops any characters before the first '<', such as a byte order mark; index
                    // 0 or -1 leaves the text unchanged.
                    int index = answer.IndexOf('<');
                    if (index > 0)
                    {
                        answer = answer.Substring(index);
                    }
                    // Cuts the text at the first '\0', removing the buffer padding.
                    answer = new string(answer.ToCharArray().TakeWhile(a => a != '\0').ToArray());
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(answer);

                    // Written by indexer, so it overwrites an entry with the same key copied from
                    // the DatevDruck result.
                    r.data["srv_DatevDruckBipro"] = Convert.ToBase64String(bytes);

                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Leben_Helper, "DatevAusgabe");
            }
            return r;
        }

        public Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            var r = new Response<List<calcReturn>>(cp);
            r.data = new List<calcReturn>();
            try
            {
                // The callback does nothing; each result is upcast to calcReturn for the response
                // list.
                r.data = Base<shitBL>.doCalc<calcErfassungsfeldInfos_Return_Ana>(cp, dt, "Angebot", "Produkt", (a, b) =>
                {
                }
                ).Select<calcErfassungsfeldInfos_Return_Ana, calcReturn>(x => x).ToList();
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Leben_Helper, "calc");
            }
            return r;
        }

        public Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            var r = new Response<bool>(cp);

            // Never set to false in this method; only the exception handler can change the
            // outcome.
            r.data = true;

            try
            {
                // The result is unused; the operation only tests whether the round trip completes
                // without throwing, with a callback that returns false for every input.
                var x = Base<shitBL>.DoRoundTrip(cp, dt, null, false, a => false);

            }
            catch(Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Leben_Helper, "gespruefOhne");
            }

            return r;
        }
    }

    #region Ausgabeklasse

    /// <summary>
    /// Adds no members; serves as the type argument for S and doCalc in this service.
    /// </summary>
    public class calcErfassungsfeldInfos_Return_Ana : calcReturn
    {
    }
    #endregion
}
