/*
 * Implements the occupation contract. Both search operations funnel into sucheDoIt, which picks
 * the life, health or tariff search by sucheWas and fills a Response. getLVBerufe hands exceptions
 * to allg_helper together with the response. Search failures are logged under the matching area
 * and rethrown, so they surface to the caller as WCF faults.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Activation;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Service.Allg
{
	/// <summary>
	/// IncludeExceptionDetailInFaults lets the exceptions rethrown by the searches reach the client
	/// with their details.
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	public class OccupationService : IOccupationService
	{
		/// <summary>
		/// Schnittstelle für Client, um einmalig alle Berufsbezeichungen zu holen
		/// </summary>
		public Response<string[]> getLVBerufe(CallPara cp)
		{
			var resp = new Response<string[]>(cp);
			try
			{
				resp.data = BT_LebenBerufe.LebenBerufsbezeichnungenAlsArray();
			}
			catch (System.Exception ex)
			{
				allg_helper.Handle_Exception(cp, System.Guid.Empty, resp, ex,
					ErrorSources.LV_Allg, @"getLVBerufe:");
			}
			return resp;
		}

		public Response<List<string>> sucheLVBeruf(CallPara cp, string search,
			bool isLeben, bool lupeGedrueckt)
		{
			Debugger.Log(0, "", @"suche " + search + "\n");
			// isLeben true maps to the life search and false to health; Tariff is reachable only
			// through sucheIL.
			return sucheDoIt(cp, search, isLeben ? sucheWas.Life : sucheWas.Health, lupeGedrueckt);
		}

		public Response<List<string>> sucheIL(CallPara cp, string search,
			sucheWas wat)
		{
			Debugger.Log(0, "", @"suche " + search + @" in " + wat + "\n");
			// The magnifier flag is always false here, so only sucheLVBeruf can pass it on.
			return sucheDoIt(cp, search, wat, false);
		}

		private static Response<List<string>> sucheDoIt(CallPara cp, string search,
			sucheWas wat, bool lupeGedrueckt)
		{
			var resp = new Response<List<string>>(cp);
			if (wat == sucheWas.Life)
			{
				try
				{
					resp.data = BT_LebenBerufe.Berufesuche(search, lupeGedrueckt);
				}
				catch (System.Exception ex)
				{
					Log4BT.Fehler(BT_LogBereich.Lv, ex, @"Suchbegriff: " + search);
					throw;
				}
			}
			else if (wat == sucheWas.Health)
			{
				try
				{
					resp.data = BT_BerufeSucheKV.Berufesuche(search, lupeGedrueckt);
				}
				catch (System.Exception ex)
				{
					Log4BT.Fehler(BT_LogBereich.Kv, ex, @"Suchbegriff: " + search);
					throw;
				}
			}
			else if (wat == sucheWas.Tariff)
			{
				try
				{
					resp.data = BT_LebenBasis.Tarifsuche(search);
				}
				catch (System.Exception ex)
				{
					Log4BT.Fehler(BT_LogBereich.Lv, ex, @"Suchbegriff: " + search);
					throw;
				}
			}
			// A wat outside the three values skips every branch, returning resp without data set.
			return resp;
		}
	}
}
