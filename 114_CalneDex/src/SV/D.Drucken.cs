/*
 * Handles a request whose flags sit in dt.j: with "pP" set, it either signs through a_IS2 or
 * renders a PDF through the dynamic object bl and passes it to a_GedrucktesFileAnzeigen. Each flag
 * is removed from both dt._j and ret._j once consumed, so the response does not carry it back.
 */
using global::System.Linq;
using t = global::System.Linq.Enumerable;
using s = global::System.String;
using CalneDex.CYVELIA;
namespace CalneDex.SV {
	public partial class D: ID {
		private void a_Drucken(h.EiM dt, dynamic bl, global::System.Guid sid, h.EiM ret) {
			if (dt.j.Contains("pP")) {
				dt._j.Remove("pP");
				ret._j.Remove("pP");
				if (dt.j.Contains("sig")) {
					dt._j.Remove("sig");
					ret._j.Remove("sig");
					// Takes the first flag starting with "fCred" and drops those five characters,
					// so "fCredabc" gives "abc"; with no such flag it stays empty.
					global::System.String creds = "";
					if (dt.j.Any(x => x.StartsWith("fCred")))
						creds = dt.j.First(x => x.StartsWith("fCred")).Substring(5);
					if (h.helper.useDB)
						h.helper.doDB(x => x.insert_T_Sta_Events("SIGN", dt.bt), true);
					// "sigCont" is removed only after this call, so a_IS2 still sees it; a missing
					// "noEla" passes true.
					this.a_IS2(bl, sid, ret, creds, !dt._j.Contains("noEla"), dt._j.Contains("sigCont"));
					if (dt.j.Contains("sigCont")) {
						dt._j.Remove("sigCont");
						ret._j.Remove("sigCont");
					} else
						return;
				} else {
					global::System.DateTime fzStart = global::System.DateTime.Now;
					if (h.helper.useDB)
						h.helper.doDB(x => x.insert_T_Sta_Events("PRINT", dt.bt), true);
					// The GUID names the output file, giving TempFolder/<guid>.pdf.
					global::System.Guid g = global::System.Guid.NewGuid();
					global::System.String TempFolder = "";
					try {
						TempFolder = bl.DownloadFolder();
					} catch(global::System.Exception ex) {
						throw ex;
					}
					global::System.String FileName = global::System.IO.Path.Combine(TempFolder, g + ".pdf");
					dynamic d = null;
					try {
						if (dt.j.Contains("VVG")) {
							//VVG-Druck
							dt._j.Remove("VVG");
							global::System.String doMod = "";
							if (bl != null
									&& bl.GetType().ToString().Contains("SYRIVO.Net.BL.KrankenOF.Rechner.Brillenversicherung.BT_BrillenversicherungOF"))
								doMod = "VVGPrint"; //Spezialroutine für Brillenversicherung: VVG-Druck
							// This path joins folder and name by concatenation rather than reusing
							// FileName.
							d = bl.ErzeugeVvgDruckausgabe(bl.DownloadFolder() + g.ToString() + ".pdf", TabFromDandP(dt.bt, h.StoreContainer.get(sid), true, dt.ta, false), doMod);
						} else if (dt.Shit == null || !hlp.getFlatListOfShit(dt.Shit).Any(x => x.Typ == global::SYRIVO.Net.DM.Schnittstelle.BT_Typ.ButtonZusatzformulareDrucken))
							d = bl.ErzeugeDruckausgabe(FileName, TabFromDandP(dt.bt, h.StoreContainer.get(sid), true, dt.ta, false));
						else {
							d = bl.ErzeugeZusatzformulareFuerAntrag(FileName);
							// Turns the array into a List so d.Count below works.
							d = t.ToList(d as global::SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo[]);
						}
					} catch(global::System.Exception) {
						throw;
					}

					h.StoreContainer.get(sid);
					// Each returned item is wrapped as an h.Ei in ret.R.
					if (d != null && d.Count > 0)
						foreach(var w in d)
							ret.R.Add(new h.Ei(typeof(h.Ei), w, null));
					a_GedrucktesFileAnzeigen(dt, bl, sid, g, FileName, ret);
					// Logs the print time in milliseconds measured from fzStart.
					hlp.LOG(new global::System.Tuple<int,s,s,SYRIVO.Service.ConfigCollection.Log_severity>(4371, "D.a", "Print ready:" + ((global::System.DateTime.Now - fzStart).TotalMilliseconds) + "ms", SYRIVO.Service.ConfigCollection.Log_severity.debug), (dt == null || dt.sid == null) ? "" : dt.sid);
				}
			}
		}
	}
}
