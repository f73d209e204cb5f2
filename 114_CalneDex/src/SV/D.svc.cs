/*
 * Builds the list of permission strings for a session store. Tariff permissions and the role are
 * fetched by the user's key only when a key is present. Lookup failures are logged instead of
 * thrown, and the elapsed time is logged before and after. Debug, mobile and offline state then
 * append technical flags and hiding entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Service;
using System.Data.OleDb;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Net.Mail;
using ICSharpCode.SharpZipLib.Zip;
using SYRIVO.Net;

using sc = SYRIVO.Service.ConfigCollection;
using st = CalneDex.SV.h.Store;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
	public partial class D : ID
	{
		#region general

		#region public methods

		/// <summary>
		/// A null store yields an empty list.
		/// </summary>
		public static List<string> getRechte(st st)
		{
			DateTime ST = DateTime.Now;
			List<string> l = new List<string>();
			if (st == null) { return l; }
			h.UserData ud = st.cuD;
			string srole = "<leer>";
			if (ud != null && !string.IsNullOrWhiteSpace(ud.C05_Ke))
			{
				hlp.LOG(new Tuple<int, string, string, sc.Log_severity>(4371, "D.getRechte", "getRechteSTART(since start):" + (DateTime.Now - ST).TotalMilliseconds + "ms", sc.Log_severity.info), st.sID.ToString());
				// If this lookup throws, l stays the empty list created above, so the flags below
				// are still added.
				try { l = SYRIVO.Logger.getTarifeRechte(ud.C05_Ke); }
				catch (Exception ex) { hlp.LOG(new Tuple<int, string, string, sc.Log_severity>(4370, "D.getRechte[EX]rechte", ex.ToString(), sc.Log_severity.logic_Exception), st.sID.ToString()); }
				// srole is used only in the end log line; it stays "<leer>" if this lookup fails.
				try { srole = SYRIVO.Logger.HoleRolle(ud.C05_Ke); }
				catch (Exception ex) { hlp.LOG(new Tuple<int, string, string, sc.Log_severity>(4370, "D.getRechte[EX]rolle", ex.ToString(), sc.Log_severity.logic_Exception), st.sID.ToString()); }
				hlp.LOG(new Tuple<int, string, string, sc.Log_severity>(4371, "D.getRechte", "getRechteEND(since start):" + (DateTime.Now - ST).TotalMilliseconds + "ms, #" + l.Count + " rolle=" + srole, sc.Log_severity.info), st.sID.ToString());
			}
			if (st.isDEBUGuser && !l.Contains("tec_isDEBUGuser")) { l.Add("tec_isDEBUGuser"); }
			// Only the first isMobile entry counts, and only the exact string "true" matches, so
			// "True" does not.
			if (st.paras.Any(x => x.Key == "isMobile") && st.paras.First(x => x.Key == "isMobile").Value == "true")
			{
				l.Add("tec_isMobile");
				if (!l.Any(x => x == "KV_AktionAusblenden")) { l.Add("KV_AktionAusblenden"); }
				if (!l.Any(x => x == "Bav_GruppenangebotAusblenden")) { l.Add("Bav_GruppenangebotAusblenden"); }
				if (!l.Any(x => x == "Navigationseintrag_OfflineDownload_Ausblenden")) { l.Add("Navigationseintrag_OfflineDownload_Ausblenden"); }
			}

			// Offline adds two of the mobile entries, each checked first, so a mobile offline
			// client gets no duplicates.
			if (h.helper.isOffline)
			{
				if (!l.Any(x => x == "Navigationseintrag_OfflineDownload_Ausblenden")) { l.Add("Navigationseintrag_OfflineDownload_Ausblenden"); }
				if (!l.Any(x => x == "Bav_GruppenangebotAusblenden")) { l.Add("Bav_GruppenangebotAusblenden"); }
			}

			return l;
		}

		#endregion
		#endregion
	}
}
