using System;
using System.Collections.Generic;
using System.Linq;
using OBRENIX.BusinesslogikOBRENIX.TALNETIX_BL_Datenbank.BusinesslogikEntität;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Suche;

namespace SYRIVO.Service
{
    /// <summary>
    /// Operations of IService1 besides options, NLDs, help texts and login: bank and place look-ups,
    /// logout, client error and timing reports, ping, role and tariff rights, and reading the
    /// CalneDex data embedded in a PDF.
    /// </summary>
    public partial class Service1
    {
        //******************************************************
        //** Bank- und Ortsdaten
        //******************************************************

        /// <summary>
        /// Name of the bank with exactly this sort code; empty when there is none.
        /// </summary>
        public Response<string> getBankinstitut(CallPara cp, string BLZ)
        {
            var r = new Response<string>(cp);
            try
            {
                using (var suche = new BT_Banksuche())
                {
                    var bank = (suche.SucheNachBLZ(BLZ) ?? Enumerable.Empty<BT_Bank>()).FirstOrDefault(x => x.BLZ == BLZ);
                    r.data = bank == null ? "" : bank.Institutsname;
                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.GetData, "getBankinstitut(" + BLZ + "): ");
            }
            return r;
        }

        /// <summary>
        /// Banks whose sort code contains BLZ, each as { sort code, name, place }.
        /// </summary>
        public Response<List<string[]>> getBLZ(CallPara cp, string BLZ)
        {
            var r = new Response<List<string[]>>(cp);
            r.data = new List<string[]>();
            try
            {
                using (var suche = new BT_Banksuche())
                {
                    r.data = (suche.SucheNachBLZ(BLZ) ?? Enumerable.Empty<BT_Bank>()).Select(x => new string[] { x.BLZ, x.Institutsname, x.Ort }).ToList();
                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.GetData, "getBLZ(" + BLZ + "): ");
            }
            return r;
        }

        /// <summary>
        /// Places with this postcode, each as { postcode, place name }, from the postcode table.
        /// </summary>
        public Response<List<string[]>> getOrte(CallPara cp, string PLZ)
        {
            var r = new Response<List<string[]>>(cp);
            r.data = new List<string[]>();
            try
            {
                using (var db = new TALNETIX_BLEntität())
                {
                    r.data = db.POSTLEITZAHL.Where(x => x.Plz == PLZ).Select(x => x.Ortsname).Distinct().OrderBy(x => x).ToList()
                               .Select(x => new string[] { PLZ, x }).ToList();
                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.GetData, "getOrte(" + PLZ + "): ");
            }
            return r;
        }

        //******************************************************
        //** Sitzung
        //******************************************************

        /// <summary>
        /// Ends the user's session: stores the options he leaves with (for a valid session) and logs
        /// the end of the client's calls.
        /// </summary>
        public Response<int> Logout(CallPara cp, string user, Options optData)
        {
            var r = new Response<int>(cp);
            try
            {
                if (!Logger.noDB)
                {
                    using (var l = new Logger())
                    {
                        var s_r = l.Session_valid(cp.UserCreds, cp.client_id);
                        if (s_r.valid == true && optData != null)
                            l.setOptions(user, s_r.AdditionalIdentifier, optData);
                        l.log_call_End(cp.client_id);
                    }
                }
                r.data = 1;
                ConfigCollection.Log(ConfigCollection.Log_severity.debug, 0, "Logout", "Logout: " + user);
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Login, "Logout(" + user + "): ");
            }
            return r;
        }

        /// <summary>
        /// Keeps the client's session alive.
        /// </summary>
        public Response<int> Ping(CallPara cp)
        {
            var r = new Response<int>(cp);
            try
            {
                if (!Logger.noDB)
                {
                    using (var l = new Logger())
                    {
                        l.Session_Update(cp.client_id);
                    }
                }
                r.data = 1;
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "Ping: ");
            }
            return r;
        }

        //******************************************************
        //** Logging
        //******************************************************

        /// <summary>
        /// Records an error the client reports; the returned id is logged with the message so the
        /// report can be found again.
        /// </summary>
        public Response<Guid> SendClientException(CallPara cp, string msg)
        {
            var r = new Response<Guid>(cp);
            try
            {
                r.data = Guid.NewGuid();
                string txt = "Client-Fehler " + r.data + ": " + msg;
                ConfigCollection.Log(ConfigCollection.Log_severity.crit_Exception, 0, "SendClientException", txt);
                if (!Logger.noDB)
                {
                    using (var l = new Logger())
                    {
                        l.log_Msg(cp.client_id, (Int32)ErrorSources.Service, txt);
                    }
                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "SendClientException: ");
            }
            return r;
        }

        /// <summary>
        /// Hands the client's own timings of earlier calls to the call log, which adds them to the
        /// calls' records; answers with the number of timings taken.
        /// </summary>
        public Response<int> SendLogPerf(CallPara cp, List<LogCallPara> ls)
        {
            var r = new Response<int>(cp);
            try
            {
                foreach (var lc in ls ?? new List<LogCallPara>())
                {
                    Log.post(new Log.Data
                    {
                        client_id = cp.client_id,
                        ServiceCall_id = lc.ServiceCall_id,
                        client_rec_Ts = lc.client_CallTime,
                        client_durationAtServer = lc.client_duration
                    });
                    r.data++;
                }
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Service, "SendLogPerf: ");
            }
            return r;
        }

        //******************************************************
        //** Rolle und Rechte
        //******************************************************

        public Response<string> HoleRolle(CallPara cp, string kenn)
        {
            var r = new Response<string>(cp);
            try
            {
                r.data = Logger.HoleRolle(kenn);
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Login, "HoleRolle: ");
            }
            return r;
        }

        public Response<List<string>> getTarifeRechte(CallPara cp, string kenn)
        {
            var r = new Response<List<string>>(cp);
            try
            {
                r.data = Logger.getTarifeRechte(kenn);
            }
            catch (Exception ex)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.Login, "getTarifeRechte: ");
            }
            return r;
        }

        //******************************************************
        //** PDF
        //******************************************************

        /// <summary>
        /// Reads the CalneDex file embedded in the PDF: (file, "" , password missing) when found,
        /// otherwise (null, message, password missing).
        /// </summary>
        public Response<Tuple<byte[], string, bool>> HoleBTNETausPDF(CallPara cp, byte[] data, string kennwort)
        {
            var r = new Response<Tuple<byte[], string, bool>>(cp);
            bool kennwortFehlt = false;
            try
            {
                byte[] datei = null;
                string meldung = String.Empty;
                if (new BT_PdfFunktionen().TryExtrahiereDateiAusPdf(data, "calnedex", kennwort, out datei, out meldung, out kennwortFehlt))
                    r.data = new Tuple<byte[], string, bool>(datei, "", kennwortFehlt);
                else
                    r.data = new Tuple<byte[], string, bool>(null, meldung, kennwortFehlt);
            }
            catch (Exception ex)
            {
                r.data = new Tuple<byte[], string, bool>(null, ex.ToString(), kennwortFehlt);
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.get_From_PDF, "HoleBTNETausPDF: ");
            }
            return r;
        }
    }
}
