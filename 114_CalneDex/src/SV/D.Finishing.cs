/*
 * Post-processes a response before it goes back to the client: `finishing` takes the request `dt`,
 * a session id and the response `ret`, looks up that session's store, and rewrites `ret` in place.
 * It adds marker strings to `ret._j`, tags nodes of the `ret.Shit` field tree with "tec_"
 * key/value pairs, prunes some nodes, and opens only the expanders on the path to an error. The
 * session store carries state from call to call: `ta`, `oD`, the last frame JSON, the string
 * cache, the last `au` and the last sent tree. The store then lets the next call leave out parts
 * the client already has.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Xml.Serialization;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using CalneDex.SV.h;
using System.Web;
using ICSharpCode.SharpZipLib.Zip;
using System.Threading.Tasks;
using iTextSharp.text.pdf;
using System.ServiceModel.Activation;
using static SYRIVO.Service.ConfigCollection;
using CalneDex.CYVELIA;


namespace CalneDex.SV
{
	public partial class D : ID
	{
		static void finishing(EiM dt, Guid sid, EiM ret)
		{
			// A request marked "noNF" ends processing at once and leaves `ret` untouched.
			if (dt != null && dt._j.Contains("noNF"))
				return;

			var ts = DateTime.Now;
			// The store is looked up by the session id. The calls below and the state saved at the
			// end all go through this object.
			var st = StoreContainer.get(sid);

			st.ta = dt.ta;

			// The parameter comparison ignores case, so "True" or "TRUE" also adds the "KD"
			// marker.
			if (st.paras.ContainsKey("KundenDatenJN") && st.paras["KundenDatenJN"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
			{
				ret._j.Add("KD");
			}
			// The icon is found in the dynamic navigation data. The top-level node is the one
			// whose child nodes contain a title equal to the clearName of the `blInfo` entry whose
			// hereName equals `ret.bt`. If there is no match or a member is missing, an exception
			// is thrown and swallowed, and no "icon:" marker is added.
			if (dt.S < 0 && ret.bt != null)
			{
				try
				{
					var icon = ((dynamic[])((dynamic)_NaviData).nodes).FirstOrDefault(x => ((dynamic[])x.nodes).Any(y => y.title == blInfo.First(z => z.hereName == ret.bt).clearName)).icon as string;
					ret._j.Add("icon:" + icon);
				}
				catch { }
			}

			// The "%Angebot%" placeholder is replaced at its own position. For example,
			// ["X","%Angebot%","Y"] becomes ["X","AngebotPlus","Y"] when `ret.A` is "AngebotPlus",
			// and ["X","Angebot","Y"] otherwise.
			if (ret != null && ret.cs != null && ret.cs.ToList().Contains("%Angebot%"))
			{
				List<string> _cs = ret.cs.ToList();
				int ind = _cs.IndexOf("%Angebot%");
				_cs.RemoveAt(ind);
				if (ret.A == "AngebotPlus")
				{
					_cs.Insert(ind, "AngebotPlus");
				}
				else
				{
					_cs.Insert(ind, "Angebot");
				}

				ret.cs = _cs.ToArray();
			}

			// In the "Voll" display, the ButtonBerechnen row button and the ButtonPruefen LB
			// button are detached from their parents. The `&&` binds tighter than `||`, so each
			// key is matched only with its own type.
			if (!String.IsNullOrWhiteSpace(ret.bt) && st.paras.ContainsKey("Darstellung") && st.paras["Darstellung"] == "Voll" && ret.Shit != null)
			{
				List<BT_ErfassungsfeldInfo> flVoll = hlp.getFlatListOfShit(ret.Shit);
				var lasd = flVoll.Where(x => x.Typ == BT_Typ.ButtonZeile && (x.Schluessel == "ButtonBerechnen") ||
									x.Typ == BT_Typ.ButtonLB && (x.Schluessel == "ButtonPruefen")).ToList();
				foreach (var ele in lasd)
				{
					flVoll.First(x => x.KindInfos.Contains(ele)).KindInfos.Remove(ele);
				}
			}

			// `sn` is true when the tab worked out from `dt.bt` is anything other than
			// "Gesundheit". The tab falls back to `st.bl` when the request has no `bt`. If
			// `Sneak_Use` is off, `sn` is always false.
			if (Sneak_Use)
			{
				if (ret != null && dt != null && dt.bt != null)
				{
					ret.sn = TabFromDandP(dt.bt, st, true, dt.ta, false) != "Gesundheit";
				}
				else if (ret != null && st != null && st.bl != null)
				{
					ret.sn = TabFromDandP(st.bl, st, true, st.ta, false) != "Gesundheit";
				}
			}
			else
			{
				ret.sn = false;
			}

			// The "sbGO" marker is added when `OBL.ShowWeiterOhnePruefung` returns true. Only when
			// it returns null do the fixed tab rules below decide; a false result adds nothing.
			if (ret != null && dt != null && dt.bt != null)
			{
				string tab = TabFromDandP(dt.bt, st, true, dt.ta, false);
				var weiter = st.OBL != null ? ((dynamic)st.OBL).ShowWeiterOhnePruefung(tab) : null;
				if (weiter == null)
				{
					// The fixed rules on the request path are these: the Gesundheit tab, Antrag
					// when not on an FA tablet, or `bt` "AN" on one of three data tabs.
					if (tab == "Gesundheit" ||
						(tab == "Antrag" && !st.isFA_Tablet) ||
						(dt.bt == "AN" && (tab == "PersoenlicheDaten" || tab == "EinnahmenAusgaben" || tab == "GesetzlicheRente")))
					{
						ret._j.Add("sbGO");
					}
				}
				else if (weiter == true)
				{
					ret._j.Add("sbGO");
				}
			}
			else if (ret != null && st != null && st.bl != null)
			{
				// The fallback path from `st.bl` knows only the Gesundheit tab as its fixed rule.
				string tab = TabFromDandP(st.bl, st, true, st.ta, false);
				var weiter = st.OBL != null ? ((dynamic)st.OBL).ShowWeiterOhnePruefung(tab) : null;
				if (weiter == null)
				{
					if (tab == "Gesundheit")
					{
						ret._j.Add("sbGO");
					}
				}
				else if (weiter == true)
				{
					ret._j.Add("sbGO");
				}
			}

			// "sbGOB" follows the same pattern with `ShowWeiterOhneBeratungsbogen`. The fixed rule
			// needs a tab starting with "Beratung" and one of the listed `bt` codes.
			if (ret != null && dt != null && dt.bt != null)
			{
				string tab = TabFromDandP(dt.bt, st, true, dt.ta, false);
				var weiter = st.OBL != null ? ((dynamic)st.OBL).ShowWeiterOhneBeratungsbogen(tab) : null;
				if (weiter == null)
				{
					if (tab.StartsWith("Beratung") && (dt.bt == "XA" || dt.bt == "XB" || dt.bt == "XC" || dt.bt == "XD" || dt.bt == "XE" || dt.bt == "WK"))
					{
						ret._j.Add("sbGOB");
					}
				}
				else if (weiter == true)
				{
					ret._j.Add("sbGOB");
				}
			}
			if (ret != null && st != null && st.bl != null && ret.Shit != null)
			{
				// On the Gesundheit tab, or for `bl` "VA" or "AN", every node flagged
				// `UpdateNoetig` gets a "tec_slowUpdate" pair.
				if (TabFromDandP(st.bl, st, true, st.ta, false) == "Gesundheit" || st.bl == "VA" || st.bl == "AN")
				{
					List<BT_ErfassungsfeldInfo> l = hlp.getFlatListOfShit(ret.Shit);
					l.Where(x => x.UpdateNoetig).ToList().ForEach(x => { x.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "tec_slowUpdate", Wert = "" }); });
				}
			}

			if (dt._j.Contains("faEnd"))
			{
				// A request carrying "faEnd" ends the FA process with the reason "Abbruch durch
				// Benutzer" before the rest of the response is built.
				a_faEnd(false, "Abbruch durch Benutzer", ret, st);
			}

			// `ret.r` is rebuilt from `ret.R` with duplicates removed, as judged by the EIC
			// comparer. The first occurrence of each is kept.
			ret.r = ret.R.Distinct(new EIC()).ToList();

			// On the "Allgemein" page, the request tree is checked for nodes flagged
			// NachfrageErforderlich. If any such node sits under a parent other than
			// GruppeProgrammeinstellungen, the response root gets the pair "tec_FZT:4".
			if (ret != null && ret.Shit != null && ret.Shit.Schluessel == "Allgemein" && dt != null)
			{
				BT_ErfassungsfeldInfo shti = dt.Shit;
				if (shti != null)
				{
					var shtt = hlp.getFlatListOfShit(shti).Where(x => x.Kennzeichen.HasValue && x.Kennzeichen.Value.HasFlag(BT_Kennzeichen.NachfrageErforderlich));

					if (shtt.Count() > 0)
					{
						if (shtt.Any(x => x.ElternInfo != null && x.ElternInfo.Schluessel != "GruppeProgrammeinstellungen"))
						{
							ret.Shit.DatenPaare.Add(new BT_AuswahlEintrag<string>() { Schluessel = "tec_FZT:" + 4, Wert = "" });
						}
					}

					// The value the client sent in `nld_varx2` is stored as `OpI_00` in `st.oD`.
					// The response side below reads it back as the current selection.
					BT_ErfassungsfeldInfo<string> ssDt = hlp.getFlatListOfShit(shti).FirstOrDefault(x => x.Schluessel == "nld_varx2") as BT_ErfassungsfeldInfo<string>;
					if (ssDt != null)
					{
						st.oD.OpI_00 = ssDt.Wert;
						st.oD = st.oD;
					}
				}

				BT_ErfassungsfeldInfo shto = ret.Shit;
				if (shto != null)
				{
					BT_ErfassungsfeldInfo<string> ssDt = hlp.getFlatListOfShit(shto).FirstOrDefault(x => x.Schluessel == "nld_varx2") as BT_ErfassungsfeldInfo<string>;

					if (ssDt != null && st.uD != null)
					{
						// An empty selection list is filled with one entry per `st.uD` profile,
						// using the profile name as both key and value. The stored selection is
						// then applied. `nld_varx3` takes `C00_Ab` from the matching profile, or
						// keeps its value if no profile matches.
						if (ssDt.AuswahlListe.Count == 0)
						{
							foreach (UserData ud in st.uD)
							{
								ssDt.AuswahlListe.Add(new BT_AuswahlEintrag<string>() { Schluessel = ud.A00_Profile, Wert = ud.A00_Profile });
							}
							ssDt.Wert = st.oD.OpI_00;

							BT_ErfassungsfeldInfo<string> ssDt2 = hlp.getFlatListOfShit(shto).FirstOrDefault(x => x.Schluessel == "nld_varx3") as BT_ErfassungsfeldInfo<string>;

							if (ssDt2 != null)
							{
								UserData act = st.uD.FirstOrDefault(x => x.A00_Profile == st.oD.OpI_00);
								if (act != null)
								{
									ssDt2.Wert = act.C00_Ab;
								}
							}
						}
						else
						{
							ssDt.Kennzeichen = BT_Kennzeichen.Information; //damit die clientseitige Verzweigung hier klappt.
						}
					}
				}
			}

			// `fl` is a flat list of every node in the response tree. Most of the steps below find
			// nodes through it and change them in place.
			List<BT_ErfassungsfeldInfo> fl = null;
			if (ret.Shit != null)
			{
				fl = hlp.getFlatListOfShit(ret.Shit);
				if (st.isKundenversion && !ret.j.Contains("Leistungsseite")) // Rev54 Bedingt im Kundenrechner sind die grünen Felder verboten
				{
					// Excluded from the customer-version tag are: row buttons, clauses, buttons
					// shown as links, open expanders, and the Hinweis, Fehler and Warnung nodes.
					fl.Where(x => x.Typ != BT_Typ.ButtonZeile && x.Typ != BT_Typ.Klausel && !x.DatenPaare.Any(y => y.Schluessel == "ButtonAlsLink") && (!x.Kennzeichen.HasValue || !x.Kennzeichen.Value.HasFlag(BT_Kennzeichen.ExpanderAufklappen)) && (x.Schluessel != "Hinweis" && x.Schluessel != "Fehler" && x.Schluessel != "Warnung")).ToList().ForEach(x => { x.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "tec_KUNDENVERSION", Wert = "" }); });
				}

				if (st.OBL != null)
				{
					try
					{
						string pfadName = st.OBL.ZielPdfDateiname;
						if (pfadName.EndsWith(".pdf"))
						{
							pfadName = pfadName.Substring(0, pfadName.Length - 4);
						}
						if (pfadName.Length > 36)
						{
							Guid gid = Guid.Empty;

							if (Guid.TryParse(pfadName.Substring(pfadName.Length - 36, 36), out gid))
							{
								pfadName = pfadName.Substring(0, pfadName.Length - 36);
							}
						}
						pfadName = pfadName.TrimEnd('_');

						// PDF and ZIP name pairs are attached by node type. KZ buttons and AS
						// groups get "Druckstueck". Rows with a VVGAusfuehren pair, and Ak
						// buttons, get "VVGInfo".
						fl.Where(x => x.Typ == BT_Typ.ButtonKZ).ToList().ForEach(x => { x.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "tec_blPDFName", Wert = HttpUtility.UrlPathEncode("Druckstueck") }); });

						fl.Where(x => x.Typ == BT_Typ.ButtonZeile && x.DatenPaare.Any(y => y.Schluessel == "VVGAusfuehren" && y.Wert == "VVGAusfuehren") || x.Typ == BT_Typ.ButtonAk).ToList().ForEach(x => { x.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "tec_blPDFName", Wert = HttpUtility.UrlPathEncode("VVGInfo") }); });
						fl.Where(x => x.Typ == BT_Typ.GruppeAS).ToList().ForEach(x => { x.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "tec_blZIPName", Wert = HttpUtility.UrlPathEncode("Druckstueck") }); });

						// Each Bewertung node asks `OBL.ZielDateiname` for a document name, using
						// its CallPara value or an empty string. A name is attached only if one
						// comes back.
						foreach (var i in fl.Where(x => x.Typ == BT_Typ.Bewertung))
						{
							BT_AuswahlEintrag<string> go = i.DatenPaare.FirstOrDefault(dp => dp.Schluessel == "CallPara");
							var id = go != null ? go.Wert : string.Empty;
							var d = st.OBL.ZielDateiname(id);
							if (!string.IsNullOrEmpty(d))
							{
								i.DatenPaare.Add(new BT_AuswahlEintrag<string>("tec_blDokumentName", d));
							}
						}
						foreach (var i in fl.Where(x => x.Kennzeichen != null && x.BesitztKennzeichen(BT_Kennzeichen.VideoButton)))
						{
							string url; string tip;
							st.OBL.HoleVideoURL(i.Schluessel, out url, out tip);
							if (!string.IsNullOrWhiteSpace(url))
							{
								i.DatenPaare.Add(new BT_AuswahlEintrag<string>("tec_blVideoURL", url));
							}
							if (!string.IsNullOrWhiteSpace(url))
							{
								i.DatenPaare.Add(new BT_AuswahlEintrag<string>("tec_blVideoTIP", tip));
							}
						}
					}
					catch { }
					// `releaseOBL` sits after the catch, so it runs even when a step in the try
					// throws. Any such exception silently skips the remaining tagging steps.
					st.releaseOBL();
				}

				List<BT_ErfassungsfeldInfo> parsOfRemoved = new List<BT_ErfassungsfeldInfo>();

				// Unless the user holds the "EntwicklerSicht" right, or `cuD.C04_MB` equals the
				// fixed key, every VA node is detached from its parent. Each affected parent is
				// recorded once.
				if (!getRechte(st).Any(x => x == "EntwicklerSicht"))
				{
					if (st.cuD == null || string.IsNullOrWhiteSpace(st.cuD.C04_MB) || st.cuD.C04_MB != "DEVELOPER_VIEW_KEY_PLACEHOLDER")
					{
						fl.Where(x => x.Typ == BT_Typ.VA).ToList().ForEach(x =>
						{
							var pare = fl.FirstOrDefault(y => y.KindInfos.Contains(x));
							if (pare != null)
							{
								pare.KindInfos.Remove(x);
								if (!parsOfRemoved.Contains(pare))
								{
									parsOfRemoved.Add(pare);
								}
							}
						});
					}
				}

				// Parents left empty are removed from their own parents, one level up only. For
				// example, a group whose only child was a VA node disappears, but its parent stays
				// even if it is now empty. `fl` is rebuilt because it still lists the detached
				// nodes.
				if (parsOfRemoved.Count > 0)
				{
					parsOfRemoved.ForEach(x =>
					{
						if (x.KindInfos.Count == 0)
						{
							var pare = fl.FirstOrDefault(y => y.KindInfos.Contains(x));
							if (pare != null)
							{
								pare.KindInfos.Remove(x);
							}
						}
					});
					fl = hlp.getFlatListOfShit(ret.Shit);
				}

				// A date equal to `new DateTime(1,1,1)`, i.e. `DateTime.MinValue`, is sent as
				// null.
				fl.OfType<BT_ErfassungsfeldInfo<DateTime?>>().Where(x => x.Wert.HasValue && x.Wert.Value == new DateTime(1, 1, 1)).ToList().ForEach(x => { x.Wert = null; });

				// When an error node exists, ExpanderAufklappen is cleared everywhere: XOR removes
				// just that flag, and a value that held only this flag becomes null. For example,
				// Information|ExpanderAufklappen becomes Information. The flag is then set on each
				// ancestor of the first "Fehler" node, up to the root, so only the path to the
				// error opens.
				if (fl.Any(x => x.Schluessel == "Fehler"))
				{
					fl.Where(x => x.Kennzeichen.HasValue && x.Kennzeichen.Value.HasFlag(BT_Kennzeichen.ExpanderAufklappen)).ToList().ForEach(x => { x.Kennzeichen = x.Kennzeichen != BT_Kennzeichen.ExpanderAufklappen ? x.Kennzeichen ^ BT_Kennzeichen.ExpanderAufklappen : null; });
					var errEFI = fl.First(x => x.Schluessel == "Fehler");
					BT_ErfassungsfeldInfo parNode = fl.FirstOrDefault(x => x.KindInfos.Contains(errEFI));
					while (parNode != null)
					{
						parNode.Kennzeichen = parNode.Kennzeichen.HasValue ? parNode.Kennzeichen | BT_Kennzeichen.ExpanderAufklappen : BT_Kennzeichen.ExpanderAufklappen;
						parNode = fl.FirstOrDefault(x => x.KindInfos.Contains(parNode));
					}
				}

				if (st.bl == "XA" || st.bl == "XB" || st.bl == "XC" || st.bl == "XD" || st.bl == "XE" || st.bl == "XF" || st.bl == "WK")
				{
					var gok = fl.FirstOrDefault(x => x.Schluessel == "GruppeKundenangaben");
					if (gok != null)
					{
						// For these `bl` codes, the customer-data group loses its conditions, and
						// the five pension fields below are flagged `UpdateNoetig`.
						gok.Bedingungen.Clear();
						BT_ErfassungsfeldInfo tmp = gok.KindInfos.FirstOrDefault(x => x.Schluessel == "GesetzlicherRentenanspruch");
						if (tmp != null)
						{
							tmp.UpdateNoetig = true;
						}
						tmp = gok.KindInfos.FirstOrDefault(x => x.Schluessel == "BetrieblicherRentenanspruch");
						if (tmp != null)
						{
							tmp.UpdateNoetig = true;
						}
						tmp = gok.KindInfos.FirstOrDefault(x => x.Schluessel == "PrivaterRentenanspruch");
						if (tmp != null)
						{
							tmp.UpdateNoetig = true;
						}
						tmp = gok.KindInfos.FirstOrDefault(x => x.Schluessel == "SummeVersorgung");
						if (tmp != null)
						{
							tmp.UpdateNoetig = true;
						}
						tmp = gok.KindInfos.FirstOrDefault(x => x.Schluessel == "Versorgungswunsch");
						if (tmp != null)
						{
							tmp.UpdateNoetig = true;
						}
					}
				}

				// Every node of the listed input, button and group types gets "tec_slowUpdate",
				// whatever its `UpdateNoetig` state.
				fl.Where(x => x.Typ == BT_Typ.ButtonZeile || x.Typ == BT_Typ.EB || x.Typ == BT_Typ.EdatT || x.Typ == BT_Typ.EB_O || 
				x.Typ == BT_Typ.EBuschlag || x.Typ == BT_Typ.DBL || x.Typ == BT_Typ.Datum || x.Typ == BT_Typ.Zahl ||
				x.Typ == BT_Typ.EZ_O || x.Typ == BT_Typ.ET || x.Typ == BT_Typ.ET_O || x.Typ == BT_Typ.VA || x.Typ == BT_Typ.EZL ||
				x.Typ == BT_Typ.EdatL || x.Typ == BT_Typ.VAS || x.Typ == BT_Typ.VAKBI || x.Typ == BT_Typ.VAKBK ||
				x.Typ == BT_Typ.ButtonKZ || x.Typ == BT_Typ.ButtonF || x.Typ == BT_Typ.GruppeFS || x.Typ == BT_Typ.ButtonAk ||
				x.Typ == BT_Typ.Bewertung || x.Typ == BT_Typ.ButtonLB || x.Typ == BT_Typ.ButtonFA || x.Typ == BT_Typ.GruppeMV ||
				x.Typ == BT_Typ.GruppeAS).ToList().ForEach(x => { x.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "tec_slowUpdate", Wert = "" }); });
				if (!(st.bl == "AP" || st.bl == "AN" || st.bl == "KV" || st.bl == "KZ" || st.bl == "KK" || st.bl == "KB" || st.bl == "KL"))
				{

				}
				else
				{
					// For the listed `bl` codes, nodes flagged `UpdateNoetig` also get
					// "tec_slowUpdate".
					fl.Where(x => x.UpdateNoetig).ToList().ForEach(x => { x.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "tec_slowUpdate", Wert = "" }); });
				}

				if (st.UID)
				{
					// With `st.UID` set, each item of the flattened response whose tree node has a
					// non-blank Uid gets that Uid as a "tec_UID" pair.
					var fle = hlp.getFlatList(ret);
					if (fle != null)
					{
						fle.ForEach(x =>
						{
							if (x.Shit != null && !string.IsNullOrWhiteSpace(x.Shit.Uid))
							{
								x.Shit.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "tec_UID", Wert = x.Shit.Uid });
							}
						});
					}
				}
			}

			if (dt != null && (dt.j.Contains("EB") || dt.j.Contains("EV")))
			{
				ret._j.Add("scT");
			}
			// In the customer version, the frame data is serialized and sent as "BLRahmen:" only
			// when its JSON differs from the last one sent. The cache is updated either way.
			if (st.isKundenversion)
			{
				RahmenKundenrechner nn = GetRahmen(st, null);
				if (nn != null)
				{
					string ja = helper.stringify(nn);
					if (st.Cache_LastRahmenData != ja)
					{
						ret._j.Add("BLRahmen:" + ja);
					}
					st.Cache_LastRahmenData = ja;
				}
			}
			if (StringCache_Use)
			{
				// Every cache entry first gets `setAcc` with the request's `cid`. After that, an
				// entry whose `isAcc` is true has its payload cut from the item, leaving only its
				// index. Otherwise `resetAcc` with the response's `cid` is called and the payload
				// is sent as well.
				st.StringCache.Values.ToList().ForEach(x => x.setAcc(dt.cid));
				var flatten = hlp.getFlatList(ret);
				if (flatten != null)
				{
					flatten.ForEach(x =>
					{
						if (x.A != null && st.StringCache.ContainsKey(x.A))
						{
							x.B = st.StringCache[x.A].K;
							if (st.StringCache[x.A].isAcc)
							{
								x.A = null; x.SetBlockText();
							}
							else
							{
								st.StringCache[x.A].resetAcc(ret.cid);
							}
						}
						else if (x.A != null)
						{
							// An unseen text gets a new entry, built from the current entry count
							// and the response's `cid`. The item's `B` takes that entry's `K`.
							st.StringCache[x.A] = new StringCacheAc(st.StringCache.Count, ret.cid);
							x.B = st.StringCache[x.A].K;
						}
						// Condition arrays, lists and error arrays are keyed by their JSON form.
						// They follow the same rule as text, filling `zBi`, `Li` and `Fi` and
						// calling the matching SetBlock method.
						if (x.zB != null && x.zB.Length > 0)
						{
							var sc = helper.stringify(x.zB);
							if (st.StringCache.ContainsKey(sc))
							{
								x.zBi = st.StringCache[sc].K;
								if (st.StringCache[sc].isAcc)
								{
									x.SetBlockBedingung();
								}
								else
								{
									st.StringCache[sc].resetAcc(ret.cid);
								}
							}
							else
							{
								st.StringCache[sc] = new StringCacheAc(st.StringCache.Count, ret.cid);
								x.zBi = st.StringCache[sc].K;
							}
						}
						if (x.L != null && x.L.Count > 0)
						{
							var sc = helper.stringify(x.L);
							if (st.StringCache.ContainsKey(sc))
							{
								x.Li = st.StringCache[sc].K;
								if (st.StringCache[sc].isAcc)
								{
									x.SetBlockListe();
								}
								else
								{
									st.StringCache[sc].resetAcc(ret.cid);
								}
							}
							else
							{
								st.StringCache[sc] = new StringCacheAc(st.StringCache.Count, ret.cid);
								x.Li = st.StringCache[sc].K;
							}
						}
						if (x.F != null && x.F.Length > 0)
						{
							var sc = helper.stringify(x.F);
							if (st.StringCache.ContainsKey(sc))
							{
								x.Fi = st.StringCache[sc].K;
								if (st.StringCache[sc].isAcc)
								{
									x.SetBlockFehler();
								}
								else
								{
									st.StringCache[sc].resetAcc(ret.cid);
								}
							}
							else
							{
								st.StringCache[sc] = new StringCacheAc(st.StringCache.Count, ret.cid);
								x.Fi = st.StringCache[sc].K;
							}
						}
					});
					// An `au` equal to the last one sent is dropped, and "nCalc" is removed. A new
					// `au` is remembered for the next comparison.
					if (ret.au != null && st.CacheLastAusgabe != null && ret.au == st.CacheLastAusgabe)
					{
						ret.au = null;
						ret._j.Remove("nCalc");
					}
					if (ret.au != null)
					{
						st.CacheLastAusgabe = ret.au;
					}
					// On silent requests, `markSameEfis` compares the tree with the previous
					// response's tree. Marks are resolved one node at a time. If a marked node's
					// whole subtree carries "tec_same_check" or "tec_same", its checks become
					// "tec_same". Otherwise only that node's own check is removed.
					if (dt.j.Contains("silent") && fl != null)
					{
						var ds = DateTime.Now;
						markSameEfis(ret.Shit, st.lastSendData);
						BT_ErfassungsfeldInfo ef = fl.FirstOrDefault(x => x.DatenPaare.Any(y => y.Schluessel == "tec_same_check"));
						while (ef != null)
						{
							List<BT_ErfassungsfeldInfo> lef = hlp.getFlatListOfShit(ef);
							if (lef.All(x => x.DatenPaare.Any(y => y.Schluessel == "tec_same_check" || y.Schluessel == "tec_same")))
							{
								lef.Where(x => x.DatenPaare.Any(y => y.Schluessel == "tec_same_check")).ToList().ForEach(x => { x.DatenPaare.First(y => y.Schluessel == "tec_same_check").Schluessel = "tec_same"; });
							}
							else
							{
								ef.DatenPaare.Remove(ef.DatenPaare.First(x => x.Schluessel == "tec_same_check"));
							}

							ef = fl.FirstOrDefault(x => x.DatenPaare.Any(y => y.Schluessel == "tec_same_check"));
						}
						hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.finishing", "finishing EfiCUT:" + (DateTime.Now - ds).TotalMilliseconds.ToString() + "ms", Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
					}

				}
				hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.finishing", "StringCache.Count:" + st.StringCache.Count.ToString(), Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");

			}
			// The tree is stored only after the silent comparison has used the previous one. This
			// makes it the baseline for the next call.
			st.lastSendData = ret.Shit;
			if (ret.Shit != null)
			{
				// The tree dump for the debug log runs on a separate task, so `finishing` does not
				// wait for it.
				Action ac = () =>
				{
					var logText = hlp.Log(new BT_ErfassungsfeldInfo[] { ret.Shit }.ToList(), 0);
					hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.finishing", "retEFIs" + ":" + logText, Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
				};
				TaskFactory tf = new TaskFactory();
				tf.StartNew(ac);
			}
			// The logged time runs from the start of `finishing`, so it covers every step above.
			hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.finishing", "finishing ready:" + (DateTime.Now - ts).TotalMilliseconds.ToString() + "ms", Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");

		}

	}


}
