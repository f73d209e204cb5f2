/*
 * Starts a signing or continuation step for an application through a component loaded by
 * reflection, then saves the session state needed when control comes back. a_IS2 loads the stored
 * session for sid and derives a per-user account name and a fresh callback session id. It builds a
 * callback URL from the current request's scheme, host and module folder, and passes it to either
 * VorgangFortsetzen or UnterschreibeAntrag. If that call returns an empty message, the BL is
 * stored, a NAV: instruction is queued in ret._j and route parameters mark the session as working;
 * otherwise only ret.ms is set.
 */
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM;
using SYRIVO.Net.Global;
using CalneDex.SV.h;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Web;
using static SYRIVO.Service.ConfigCollection;
using SYRIVO.Service.Config;
using System.Net.Mail;
using System.Xml.Serialization;
using SYRIVO.Net.BL.Basis;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
	public partial class D : ID
	{
		private void a_IS2(dynamic bl, Guid sid, CalneDex.SV.h.EiM ret, string fC, bool DanachZentaTor, bool VorgangFortsetzen)
		{
			var d = DateTime.Now;
			var info = CalneDex.SV.h.StoreContainer.get(sid);

			var logoutGuid = Guid.NewGuid();
			// The IS2UserID is created only when it is empty and is reused afterwards, so later
			// calls produce the same account name.
			if (info.oD.IS2UserID == Guid.Empty)
			{
				info.oD.IS2UserID = Guid.NewGuid();
				info.oD = info.oD;
			}
			// Example: an ID 1234ABCD-5678-… becomes is2user12345678…, with the hyphens removed
			// and the whole string lowercased.
			var useraccount = ("IS2User" + info.oD.IS2UserID.ToString().Replace("-", "")).ToLower();
			// A new locSessID is made on every call and is later stored in IS2_locSessID.
			var locSessID = "cbID" + logoutGuid.ToString().Replace("-", "");

			// After this block fC is never empty. Empty input gives cbID…, and abc gives
			// abc__cbID…, so the &f= part is always added to the callback URL below.
			if (string.IsNullOrWhiteSpace(fC))
			{
				fC = locSessID;
			}
			else
			{
				fC = fC + "__" + locSessID;
			}

			//-- Rechner-Server-Adresse und Rechner-IIS-Instanz von Aufruf --
			string[] serverAdress = new string[] { "http", "localhost", "CalneDex/" };

			string isTouch = "modul_BTTouch/";
			// Outside an ASP.NET request, HttpContext.Current is null and this access throws,
			// which sends control to the WCF fallback in the catch block.
			try
			{
				var URL = HttpContext.Current.Request.Url;
				// Segments[1] is the first path segment with its trailing slash, so
				// /CalneDex/SV/S.svc gives CalneDex/.
				if (URL.Segments.Length > 1)
				{
					serverAdress = new[] { URL.Scheme, URL.Host, URL.Segments[1] };
                }

                //Umstellung aufTLS12 & TLS 13 automatisch https  - abhängig von Environment Variable
                if (serverAdress.Length > 0)
                {
                    // Only this branch upgrades http to https; the fallback branch keeps the
                    // incoming scheme.
                    var serverst = Environment.GetEnvironmentVariable("SERVER_STADIUM");
                    if (!string.IsNullOrWhiteSpace(serverst))
                    {
                        if (serverst.Equals("PROD", StringComparison.CurrentCultureIgnoreCase) || serverst.Equals("VPRD", StringComparison.CurrentCultureIgnoreCase) || serverst.Equals("TSP", StringComparison.CurrentCultureIgnoreCase) || serverst.Equals("TEST", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Appends "s" only to a plain "http" scheme; an incoming "https"
                            // stays as it is.
                            if (serverAdress[0].Equals("http", StringComparison.CurrentCultureIgnoreCase))
                                serverAdress[0] = serverAdress[0] + "s";
                        }
                    }
                }

                // The checks run in order and the first match wins. If none matches,
                // modul_BTTouch/ is kept.
                if (URL.ToString().IndexOf("modul_fatouch", StringComparison.CurrentCultureIgnoreCase) > -1)
                    isTouch = "modul_FATouch/";
				else  if (URL.ToString().IndexOf("modul_kv_touchbrille", StringComparison.CurrentCultureIgnoreCase) > -1)
					isTouch = "modul_KV_TouchBrille/";

				else if (URL.ToString().IndexOf("modul_kv_kundenrechner", StringComparison.CurrentCultureIgnoreCase) > -1)
					isTouch = "modul_kv_kundenrechner/";
			}
			catch
			{
				// If this also throws, the defaults http, localhost and CalneDex/ remain.
				try
				{
					// Unlike the first branch, the host here includes the port, such as
					// localhost:8080.
					var URL = System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri;

					if (URL.Segments.Length > 1)
						serverAdress = new[] { URL.Scheme, URL.Host + ":" + URL.Port.ToString(), URL.Segments[1] };

					if (URL.ToString().IndexOf("modul_fatouch", StringComparison.CurrentCultureIgnoreCase) > -1)
						isTouch = "modul_FATouch/";

					else if (URL.ToString().IndexOf("modul_kv_touchbrille", StringComparison.CurrentCultureIgnoreCase) > -1)
						isTouch = "modul_KV_TouchBrille/";

					else if (URL.ToString().IndexOf("modul_kv_kundenrechner", StringComparison.CurrentCultureIgnoreCase) > -1)
						isTouch = "modul_kv_kundenrechner/";
				}
				catch { }
			}

			// CallApp=brille overrides whatever module folder was taken from the URL.
			if (info.paras != null)
				if (info.paras.ContainsKey("CallApp"))
					if (info.paras["CallApp"] == "brille")
						isTouch = "modul_KV_TouchBrille/";

			if (serverAdress[1].Contains("localhost"))
				isTouch = serverAdress[2];


			//-- Ziel-App festlegen --
			var aufrufApp = "pad.html";

			if (info.paras.ContainsKey("CallApp"))
				if (info.paras["CallApp"] == "brille")
					aufrufApp = "brillenversicherung.html";


			//-- IS2-Aufruf: Verarbeitung Antrag und aktuelle GV in die BT-DB schreiben --
			string IS2userMessage = "";

			// The type is resolved by name at runtime and built with its BT_Geschaeftsvorgang
			// constructor. Because obj is dynamic, the methods below are bound only when called.
			var fac = Type.GetType("SYRIVO.Net.Selteno.BT_SeltenoAntrag, SYRIVO.Net.Selteno").GetConstructor(new Type[] { typeof(SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang) });
			dynamic obj = fac.Invoke(new object[] { bl.Daten });
			var IS2userLaunch = "";

			if (VorgangFortsetzen)
			{
				IS2userLaunch = obj.VorgangFortsetzen(serverAdress[0] + "://" + serverAdress[1] + "/" + isTouch + "SV/S.svc/r?r=" + aufrufApp + (string.IsNullOrWhiteSpace(fC) ? "" : "&f=" + fC), out IS2userMessage);
				hlp.LOG(new Tuple<int, string, string, Log_severity>((int)Log_cats.sonstiges, "D.a_IS2 IS2-Callback", "a_IS2 VorgangFortsetzen:navURL:" + ((IS2userLaunch == null) ? "-" : IS2userLaunch) + "errorMessage:" + ((IS2userMessage == null) ? "-" : IS2userMessage), Log_severity.info), info != null ? info.sID.ToString() : "");
			}
			else
			{
				IS2userLaunch = obj.UnterschreibeAntrag(useraccount, serverAdress[0] + "://" + serverAdress[1] + "/" + isTouch + "SV/S.svc/r?r=" + aufrufApp + (string.IsNullOrWhiteSpace(fC) ? "" : "&f=" + fC), out IS2userMessage);
				hlp.LOG(new Tuple<int, string, string, Log_severity>((int)Log_cats.sonstiges, "D.a_IS2 IS2-Callback", "a_IS2 UnterschreibeAntrag:navURL:" + ((IS2userLaunch == null) ? "-" : IS2userLaunch) + "errorMessage:" + ((IS2userMessage == null) ? "-" : IS2userMessage), Log_severity.info), info != null ? info.sID.ToString() : "");
			}

			// An empty message counts as success. Any text is reported in ret.ms, and no route
			// parameters or session flags are set.
			if (string.IsNullOrWhiteSpace(IS2userMessage))
			{
				// The BL is stored before the NAV instruction is queued for the client.
				info.storeBL(bl, info.bl, true);
			
				ret._j.Add("NAV:" + IS2userLaunch);
			
				//--Route Paras--
				info.paras["IS2"] = "working";
				// These parameters keep the account name and callback session id for the return
				// call. IS2_KeinZentaTor is present only when DanachZentaTor is false.
				info.paras["IS2_IS2Username"] = useraccount;
				info.paras["IS2_locSessID"] = locSessID;
				if (!DanachZentaTor)
					info.paras["IS2_KeinZentaTor"] = "";
				info.Wait4_Session_set();
				info.Session_set(true);

				hlp.LOG(new Tuple<int, string, string, Log_severity>((int)Log_cats.sonstiges, "D.a_IS2", "a_IS2 bipro:" + info.data, Log_severity.info), info != null ? info.sID.ToString() : "");
				hlp.LOG(new Tuple<int, string, string, Log_severity>((int)Log_cats.sonstiges, "D.a_IS2 a_IS2 Paras", "Paras:" + info.paras.Aggregate("", (x, y) => x += ";;;" + y.Key + "::" + (y.Value ?? "-")), Log_severity.info), info != null ? info.sID.ToString() : "");
			}
			else
				ret.ms = "a_IS2:" + IS2userMessage;


			// The elapsed time since the start of the method is logged on both the success and the
			// error path.
			hlp.LOG(new Tuple<int, string, string, Log_severity>((int)Log_cats.sonstiges, "D.a_IS2", "a_IS2 ready:" + (DateTime.Now - d).TotalMilliseconds.ToString() + "ms", Log_severity.info), info != null ? info.sID.ToString() : "");
		}
	}
}
