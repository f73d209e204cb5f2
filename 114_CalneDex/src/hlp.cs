/*
 * Extension helpers for trees of BT_ErfassungsfeldInfo entries, where each entry has a parent
 * (ElternInfo) and an ordered child list (KindInfos). They validate a tree recursively (check,
 * CheckSchluessel), locate the multi-select groups that StartMehrfachAuswahl and
 * EndeMehrfachAuswahl markers delimit among siblings, flatten it, clone it and render it as
 * indented text for logging. Values such as Wert, Min and Max sit on generic subtypes, so they are
 * read by reflection. The LOG overloads send each message to the debugger, to ConfigCollection or
 * a local file depending on the machine, and to a shared one-minute in-memory list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Service;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using SYRIVO.Net.BL.BasisOF;
using System.IO;
using h = CalneDex.SV.h;

namespace CalneDex
{
	namespace CYVELIA
	{
		/// <summary>
		/// Stateless except for the shared log writer flw and the list _logList, which LOG guards.
		/// </summary>
		public static class hlp
		{
			public static string HtmlEncode(this string para)
			{
				// A null or whitespace-only input ends up as string.Empty, so callers never get
				// null back.
				string str = HttpUtility.HtmlEncode(para);

				if (string.IsNullOrWhiteSpace(str))
				{
					return string.Empty;
				}

				// HttpUtility.HtmlEncode turns characters 160–255 into numeric entities, so this
				// turns the German umlauts, ß and § back into literal characters, while markup
				// characters such as < stay encoded.
				str = str
					.Replace("&#196;", "Ä")
					.Replace("&#214;", "Ö")
					.Replace("&#220;", "Ü")
					.Replace("&#223;", "ß")
					.Replace("&#228;", "ä")
					.Replace("&#246;", "ö")
					.Replace("&#252;", "ü")
					.Replace("&#167;", "§");

				return str;
			}

			/// <summary>
			/// Each read creates two new GUIDs, so repeated reads never return the same value.
			/// </summary>
			public static string CUID { get { return "cuid=" + Guid.NewGuid() + "||" + Guid.NewGuid(); } }

			/// <summary>
			/// Checks e against its parent p and then checks all of e's children, passing e as
			/// their parent; the first failure stops the walk and returns false.
			/// </summary>
			public static bool check(this BT_ErfassungsfeldInfo e, BT_ErfassungsfeldInfo p)
			{
				bool ret = true;

				// A key equal to "Fehler" fails at once, and the children are not visited.
				if (e.Schluessel == "Fehler")
				{
					ret = false;
				}

				if (ret)
				{
					// Fields flagged NurKopierbar or NurAnzeige skip the required and range
					// checks, but their children are still checked further down.
					if (!e.Kennzeichen.HasValue || (!e.Kennzeichen.Value.HasFlag(BT_Kennzeichen.NurKopierbar) && !e.Kennzeichen.Value.HasFlag(BT_Kennzeichen.NurAnzeige)))
					{
						if (ret && e.PflichtFeld && !(e.isInMulti(p)))
						{
							// A required field outside a multi-select group passes only if its
							// runtime type has a Wert property and that value is non-null; without
							// such a property it passes.
							PropertyInfo prop = e.GetType().GetProperty("Wert");
							if (prop != null)
							{
								ret = prop.GetValue(e, null) != null;
							}
						}
						else if (ret && e.PflichtFeld && e.isInMulti(p))
						{
							// Inside a group the field passes if any group member's Wert is true;
							// with an empty group bret stays true and the field passes.
							var m = e.getInMulti(p);

							var bret = true as bool?;

							foreach (var m2 in m)
							{
								PropertyInfo prop = m2.GetType().GetProperty("Wert");
								if (prop != null)
								{
									bret = (bool?)prop.GetValue(m2, null);
								}

								if (bret.HasValue && bret.Value)
								{
									break;
								}
							}

							ret = bret.HasValue && bret.Value;
						}

						if (ret)
						{
							PropertyInfo propWert = e.GetType().GetProperty("Wert");
							PropertyInfo propMax = e.GetType().GetProperty("Max");
							PropertyInfo propMin = e.GetType().GetProperty("Min");
							// The range check runs only when the runtime type exposes Wert, Max
							// and Min; with Wert null both bounds are skipped.
							if ((propWert != null) && (propMax != null) && (propMin != null))
							{
								object maxVal = propMax.GetValue(e, null);
								object wertVal = propWert.GetValue(e, null);
								object minVal = propMin.GetValue(e, null);

								if ((maxVal != null) && (wertVal != null))
								{
									if ((maxVal is DateTime) && (wertVal is DateTime))
									{
										DateTime dtMax = (DateTime)maxVal;
										DateTime dtWert = (DateTime)wertVal;
										// Dates are compared by day only, so Max 2020-01-01 12:00
										// still allows Wert 2020-01-01 18:00.
										ret = dtMax.Date >= dtWert.Date;
									}
									else if (maxVal is string)
									{
										// A string Max is a maximum length: Max "10" with Wert
										// "abc" gives 3 <= 10, so the check passes.
										ret = (wertVal as string).Length <= int.Parse(maxVal as string);
									}
									else if ((!(maxVal is bool)) && (!(maxVal is bool?)))
									{
										// Boolean bounds are ignored; other bounds use
										// IComparable, so Max and Wert must be of comparable
										// types.
										ret = (maxVal as IComparable).CompareTo(wertVal) >= 0;
									}
								}

								if (ret && (minVal != null) && (wertVal != null))
								{
									if ((minVal is DateTime) && (wertVal is DateTime))
									{
										DateTime dtMin = (DateTime)minVal;
										DateTime dtWert = (DateTime)wertVal;
										ret = dtMin.Date <= dtWert.Date;
									}
									else if (minVal is string)
									{
										// A string Min is a minimum length, the mirror image of
										// the Max case.
										ret = (wertVal as string).Length >= int.Parse(minVal as string);
									}
									else if ((!(minVal is bool)) && (!(minVal is bool?)))
									{
										ret = (minVal as IComparable).CompareTo(wertVal) <= 0;
									}
								}
							}
						}
					}
				}

				if (ret)
				{
					if (e.KindInfos != null)
					{
						foreach (var i in e.KindInfos)
						{
							ret = i.check(e);

							if (!ret)
							{
								break;
							}
						}
					}
				}

				return ret;
			}

			/// <summary>
			/// Walks back from e's index (e included) to the nearest sibling flagged
			/// StartMehrfachAuswahl, then forward from there to the first EndeMehrfachAuswahl.
			/// Example: KindInfos [A, S, B, E] with e = B (index 2) gives st = 1 and end = 3, so
			/// the result is true. A null p, a missing start or a missing end all give false.
			/// </summary>
			public static bool isInMulti(this BT_ErfassungsfeldInfo e, BT_ErfassungsfeldInfo p)
			{
				bool ret = false;
				if (p != null)
				{
					int i = p.KindInfos.IndexOf(e);
					int st = 0;
					for (st = i; st >= 0; st--)
					{
						if (p.KindInfos[st].Kennzeichen != null)
						{
							if (p.KindInfos[st].Kennzeichen.Value.HasFlag(BT_Kennzeichen.StartMehrfachAuswahl))
							{
								break;
							}
						}
					}

					if (st > -1)
					{
						int end = 0;
						for (end = st; end < p.KindInfos.Count(); end++)
						{
							if (p.KindInfos[end].Kennzeichen != null)
							{
								if (p.KindInfos[end].Kennzeichen.Value.HasFlag(BT_Kennzeichen.EndeMehrfachAuswahl))
								{
									break;
								}
							}
						}

						if (end < p.KindInfos.Count())
						{
							ret = (i >= st) && (i <= end);
						}
					}
				}
				return ret;
			}

			/// <summary>
			/// Uses the same start and end search as isInMulti, but returns the entries after the
			/// start marker up to and including the end marker: for [A, S, B, E] that is [B, E]. It
			/// returns an empty array when no complete group is found.
			/// </summary>
			public static BT_ErfassungsfeldInfo[] getInMulti(this BT_ErfassungsfeldInfo e, BT_ErfassungsfeldInfo p)
			{
				var ret = new List<BT_ErfassungsfeldInfo>();
				if (p != null)
				{
					int i = p.KindInfos.IndexOf(e);
					int st = 0;
					for (st = i; st >= 0; st--)
					{
						if (p.KindInfos[st].Kennzeichen != null)
						{
							if (p.KindInfos[st].Kennzeichen.Value.HasFlag(BT_Kennzeichen.StartMehrfachAuswahl))
							{
								break;
							}
						}
					}

					if (st > -1)
					{
						int end = 0;
						for (end = st; end < p.KindInfos.Count(); end++)
						{
							if (p.KindInfos[end].Kennzeichen != null)
							{
								if (p.KindInfos[end].Kennzeichen.Value.HasFlag(BT_Kennzeichen.EndeMehrfachAuswahl))
								{
									break;
								}
							}
						}

						if (end < p.KindInfos.Count())
						{
							for (int i2 = st + 1; i2 <= end; i2++)
							{
								ret.Add(p.KindInfos[i2]);
							}
						}
					}
				}
				return ret.ToArray();
			}

			/// <summary>
			/// Depth-first pre-order list: the node first, then each child's subtree in order.
			/// KindInfos must be non-null on every node.
			/// </summary>
			public static List<BT_ErfassungsfeldInfo> getFlatListOfShit(this BT_ErfassungsfeldInfo shit)
			{
				var ret = new List<BT_ErfassungsfeldInfo>();
				ret.Add(shit);
				foreach (var i in shit.KindInfos)
				{
					ret.AddRange(i.getFlatListOfShit());
				}
				return ret;
			}

			/// <summary>
			/// Same pre-order flattening as getFlatListOfShit, but for h.Ei nodes and their K
			/// children.
			/// </summary>
			public static List<h.Ei> getFlatList(this h.Ei i)
			{
				var ret = new List<h.Ei>();
				ret.Add(i);
				foreach (var ii in i.K)
				{
					ret.AddRange(ii.getFlatList());
				}
				return ret;
			}

			/// <summary>
			/// Follows ElternInfo until a node has no parent; a node with no parent is returned as
			/// it is.
			/// </summary>
			public static BT_ErfassungsfeldInfo getRoot(this BT_ErfassungsfeldInfo shit)
			{
				var ret = shit;
				while (ret.ElternInfo != null)
				{
					ret = ret.ElternInfo;
				}
				return ret;
			}

			/// <summary>
			/// Needs a public parameterless constructor on the runtime type. Only Schluessel,
			/// Kennzeichen and a new list of the same DatenPaare items are carried over, so Wert,
			/// children and parent are not copied, and a null DatenPaare makes the List constructor
			/// throw.
			/// </summary>
			public static BT_ErfassungsfeldInfo clone(this BT_ErfassungsfeldInfo shit)
			{
				var ret = shit.GetType().GetConstructor(new Type[] { }).Invoke(new object[] { }) as BT_ErfassungsfeldInfo;
				ret.Schluessel = shit.Schluessel;
				ret.Kennzeichen = shit.Kennzeichen;
				ret.DatenPaare = new List<BT_AuswahlEintrag<string>>(shit.DatenPaare);
				return ret;
			}

			/// <summary>
			/// Builds a single-path copy from the node up to the root, each clone holding only the
			/// previous one as its child, and wraps it in a new group keyed mainGroup. For root R
			/// &gt; G &gt; F, cloneUp(F, "M") gives M &gt; R' &gt; G' &gt; F'.
			/// </summary>
			public static BT_ErfassungsfeldInfo cloneUp(this BT_ErfassungsfeldInfo shit, string mainGroup)
			{
				var ret = shit.clone();
				var up = shit.ElternInfo;
				while (up != null)
				{
					var mne = up.clone();
					mne.KindInfos.Add(ret);
					ret = mne;

					up = up.ElternInfo;
				}

				var top = new BT_ErfassungsfeldInfo() { Schluessel = mainGroup, KindInfos = new BT_ErfassungsfeldInfo[] { ret }.ToList() };
				ret = top;

				return ret;
			}

			/// <summary>
			/// Throws on the first entry with an empty or whitespace key, or whose key occurs more
			/// than once among its siblings, then repeats the check for each child level; a null
			/// sequence is accepted as is.
			/// </summary>
			public static void CheckSchluessel(this IEnumerable<BT_ErfassungsfeldInfo> _efiListe)
			{
				if (_efiListe == null)
				{
					return;
				}

				foreach (var efi in _efiListe)
				{
					if (string.IsNullOrWhiteSpace(efi.Schluessel))
					{
						throw new Exception(
							$"GetTabErfassungsfeld: Es wurde ein Efi mit leerem Schlüssel zurückgegeben. (Pfad: „{efi.GetEfiPfad()}“)"
						);
					}
					// Counts over the whole sibling set for every entry, so the cost grows
					// quadratically with the number of siblings.
					if (_efiListe.Count(_efi => _efi.Schluessel == efi.Schluessel) > 1)
					{
						throw new Exception(
							$"GetTabErfassungsfeld: Der Schlüssel „{efi.Schluessel}“ wird auf der gleichen Ebene mehrfach verwendet. Bitte auf einer Ebene nur eindeutige Schlüssel verwenden!"
							+ $" (AnzeigeText: „{efi.AnzeigeText}“), Pfad: „{efi.GetEfiPfad()}“)"
						);
					}
					if (efi.KindInfos != null)
					{
						efi.KindInfos.CheckSchluessel();
					}
				}
			}

			/// <summary>
			/// Collects keys from the node up to the root, reverses them and joins them with '/':
			/// for root R &gt; G &gt; F it gives "R/G/F".
			/// </summary>
			private static string GetEfiPfad(this BT_ErfassungsfeldInfo efi)
			{
				var schlListe = new List<string>();

				BT_ErfassungsfeldInfo tmpEfi = efi;
				while (tmpEfi != null)
				{
					schlListe.Add(tmpEfi.Schluessel);
					tmpEfi = tmpEfi.ElternInfo;
				}

				var ret = "";
				schlListe.Reverse();
				foreach (var schl in schlListe)
				{
					ret += schl + '/';
				}

				return ret.TrimEnd('/');
			}

			/// <summary>
			/// Shared file writer, created on first use by LOG on the listed machines and then kept
			/// open.
			/// </summary>
			internal static StreamWriter flw = null;
			/// <summary>
			/// Recent log lines as (id, time, session id, text); LOG adds to it and drops entries
			/// older than one minute, always under lock(_logList).
			/// </summary>
			internal static List<Tuple<Guid, DateTime, string, string>> _logList = new List<Tuple<Guid, DateTime, string, string>>();
			/// <summary>
			/// Item1 is the level and Item2 the category for Debugger.Log, Item3 the message and
			/// Item4 the severity; id is stored with the in-memory entry.
			/// </summary>
			public static void LOG(this Tuple<int, string, string, ConfigCollection.Log_severity> dt, string id)
			{
				// The time is taken once, so the debugger, file and list entries all carry the
				// same timestamp.
				var _now = DateTime.Now;

				Debugger.Log(dt.Item1, dt.Item2, new StringBuilder("[").Append(_now.ToString("HHmmss.ffff")).Append("]")
					.Append("{").Append(Thread.CurrentThread.ManagedThreadId).Append("}").Append("[").Append(dt.Item2).Append("] ").Append("(").Append(dt.Item4).Append(")").AppendLine(dt.Item3).ToString());
				// Forwards to ConfigCollection.Log on a background task when the machine name
				// starts with the test prefix or ConfigCollection.isonline is false.
				if (
					(Environment.MachineName.IndexOf("TEST-NET-", StringComparison.CurrentCultureIgnoreCase) == 0)
					|| (!ConfigCollection.isonline)
				)
				{
					new TaskFactory().StartNew(() =>
					{
						ConfigCollection.Log(dt.Item4, dt.Item1, dt.Item2, dt.Item3, false);
					});
				}

				// The thread id is captured here because the background tasks below run on other
				// threads and would report their own ids.
				var th_id = Thread.CurrentThread.ManagedThreadId.ToString();

				if
				(
					Environment.MachineName.IndexOf("devbox-a", StringComparison.CurrentCultureIgnoreCase) == 0 ||
					Environment.MachineName.IndexOf("devbox-b", StringComparison.CurrentCultureIgnoreCase) == 0 ||
					Environment.MachineName.Contains("devbox-c") ||
					Environment.MachineName.Contains("devbox-d")
				)
				{
					if (flw == null)
					{
						var nw = new StreamWriter(File.Open(Environment.MachineName.Contains("devbox-c") ? @"C:\Temp\CalneDex.log" : @"C:\Users\devuser\Desktop\CALNEDEX.log", FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) { AutoFlush = true };
						// Only the first writer stored into flw wins; a thread that loses the race
						// disposes its own writer so the file handle is not leaked.
						if (Interlocked.CompareExchange(ref flw, nw, null) != null)
						{
							nw.Dispose();
						}
					}
					new TaskFactory().StartNew(() =>
					{
						lock (flw)
						{
							flw.Write(new StringBuilder("[").Append(_now.ToString("HHmmss.ffff")).Append("]")
									.Append("{").Append(th_id).Append("}").Append("[").Append(dt.Item2).Append("] ").AppendLine(dt.Item3).ToString());
						}
					});
				}

				var tf = new TaskFactory();
				tf.StartNew(() => {
					lock (_logList)
					{
						_logList.Add(new Tuple<Guid, DateTime, string, string>(Guid.NewGuid(), DateTime.Now, id, new StringBuilder("[").Append(_now.ToString("HHmmss.ffff")).Append("]")
																	.Append("{").Append(th_id).Append("}").Append("[").Append(dt.Item2).Append("] ").AppendLine(dt.Item3).ToString()
																)
						);

						// Matches are copied into a new list before removal, because removing from
						// _logList while the Where query enumerates it would throw.
						new List<Tuple<Guid, DateTime, string, string>>(_logList.Where(x => (DateTime.Now - x.Item2) > new TimeSpan(0, 1, 0))).ForEach(
							x => _logList.Remove(x)
						);
					}
				});
			}

			/// <summary>
			/// Short entry under key (category 4371, debug) without a session id; with off set nothing
			/// is logged.
			/// </summary>
			public static void LOG(string key, string val, bool off = false)
			{
				if (off)
					return;
				LOG(new Tuple<int, string, string, ConfigCollection.Log_severity>(4371, key, val, ConfigCollection.Log_severity.debug), "");
			}

			/// <summary>
			/// Entry of a log type: EH_* types are logged as exceptions (category 4370), the others as
			/// information (category 4371), without a session id.
			/// </summary>
			public static void LOG(SYRIVO.Service.Config.SVConfig.LogTypes tp, string key, string val)
			{
				// The split is made on the enum member's name, so a new LogTypes member is logged
				// as an exception only if its name starts with "EH_".
				if (tp.ToString().StartsWith("EH_"))
					LOG(new Tuple<int, string, string, ConfigCollection.Log_severity>(4370, key, val, ConfigCollection.Log_severity.logic_Exception), "");
				else
					LOG(new Tuple<int, string, string, ConfigCollection.Log_severity>(4371, key, val, ConfigCollection.Log_severity.info), "");
			}

			/// <summary>
			/// Renders each entry on one line indented by tabs tab characters, followed by its
			/// Bedingungen lines, and recurses into children at tabs + 1; a null entry is written
			/// as "EFI=&lt;null&gt;".
			/// </summary>
			public static string Log(List<BT_ErfassungsfeldInfo> ls, int tabs)
			{
				var ret = "";
				foreach (var i in ls)
				{
					for (int i2 = 0; i2 < tabs; i2++)
					{
						ret += "	";
					}
					if (i != null)
					{
						ret += i.Schluessel;

						PropertyInfo prop = i.GetType().GetProperty("Wert");
						if (prop != null)
						{
							object o2 = prop.GetValue(i, null);
							if (o2 != null)
							{
								ret = ret + "=" + o2.ToString();
							}
							else
							{
								// StandardWert is shown, tagged {Std}, only when Wert is null, and
								// then the value type is appended as ValType.
								prop = i.GetType().GetProperty("StandardWert");
								if (prop != null)
								{
									o2 = prop.GetValue(i, null);
									if (o2 != null)
									{
										ret = ret + "{Std}=" + o2.ToString();
										ret = TypeString(ret, i, "ValType");
									}
								}

							}
						}

						ret = TypeString(ret, i, "GenType");

						ret = ret + " (" + i.AnzeigeText + ")";
						prop = i.GetType().GetProperty("Wert");
						if (prop != null)
						{
							object o = prop.GetValue(i, null);
							if (o != null)
							{
								ret = ret + "(Wert : " + o.ToString() + ")";
							}
							else
							{
								ret += "(Wert : <null>)";
							}
						}
						prop = i.GetType().GetProperty("Min");
						if (prop != null)
						{
							object o = prop.GetValue(i, null);
							if (o != null)
							{
								ret = ret + "(Min Wert : " + o.ToString() + ")";
							}
						}
						if (i.Kennzeichen != null)
						{
							ret = ret + "(Kennzeichen: " + i.Kennzeichen.ToString() + ")";
						}
						if (i.Typ != null)
						{
							ret = ret + "(ControlTyp: " + i.Typ.ToString() + ")";
						}
						if (i.DatenPaare != null)
						{
							string DP = "";
							i.DatenPaare.ForEach(x => DP += ((x.Schluessel != null) ? x.Schluessel : "<null>") + "->" + (x.Wert != null ? x.Wert : "<null>") + ";");
							if (!string.IsNullOrWhiteSpace(DP))
							{
								ret = ret + "(DatenPaare: " + DP + ")";
							}
						}

						prop = i.GetType().GetProperty("AuswahlListe");
						if (prop != null)
						{
							object o = prop.GetValue(i, null);
							if (o != null)
							{
								ret += "(Ausw : ";
								foreach (var o2 in (o as System.Collections.IEnumerable))
								{
									// Entries of AuswahlListe are read dynamically, so each item
									// must expose Schluessel and Wert members at runtime.
									ret += ((((dynamic)o2) != null && ((dynamic)o2).Schluessel != null) ? ((dynamic)o2).Schluessel.ToString() : "<null>") + ":";
									ret += ((((dynamic)o2) != null && ((dynamic)o2).Wert != null) ? ((dynamic)o2).Wert.ToString() : "<null>") + ";";
								}
								ret += ")";
							}
						}
						prop = i.GetType().GetProperty("AnzeigeFormat");
						if (prop != null)
						{
							object o = prop.GetValue(i, null);
							if (!string.IsNullOrWhiteSpace(o as string))
							{
								ret += "(AnzFor : ";
								ret += o as string;
								ret += ")";
							}
						}
						if (i.UpdateNoetig)
						{
							ret += " -UPD-";
						}

						if (i.Bedingungen != null)
						{
							foreach (var cc in i.Bedingungen)
							{
								ret += "\r\n";
								ret += "	>>>>" + cc.Item1;
								ret += "\r\n";
								ret += "		>>>>==" + cc.Item2;
								ret += "\r\n";
								ret += "		>>>>!!" + cc.Item3;
							}
						}

						ret += "\r\n";

						if (i.KindInfos != null && i.KindInfos.Count > 0)
						{
							ret += Log(i.KindInfos, tabs + 1);
						}
					}
					else
					{
						ret += "EFI=<null>";
						ret += "\r\n";
					}
				}
				return ret;
			}

			/// <summary>
			/// For a generic type it appends the name of the first type argument, plus that
			/// argument's own first argument in brackets if it is generic too: for
			/// X&lt;List&lt;int&gt;&gt; it appends " GenType=List`1[Int32]". A non-generic type
			/// appends its own name.
			/// </summary>
			private static string TypeString(string ret, BT_ErfassungsfeldInfo i, string tpName)
			{
				var tp = i.GetType();
				if (tp.IsGenericType)
				{
					Type[] tp2 = tp.GetGenericArguments();
					if (tp2.Length > 0)
					{
						tp = tp2[0];
						ret = ret + " " + tpName + "=" + tp.Name;

						if (tp.IsGenericType)
						{
							tp2 = tp.GetGenericArguments();
							if (tp2.Length > 0)
							{
								tp = tp2[0];
								ret = ret + "[" + tp.Name + "]";
							}
						}
					}
				}
				else
				{
					ret = ret + " " + tpName + "=" + tp.Name;
				}

				return ret;
			}

			public static void AddAuth(WebRequest rq)
			{
				// Sets a Basic Authorization header from a fixed user:password string, turned into
				// bytes with Encoding.Default and then Base64-encoded.
				rq.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.Default.GetBytes("controller:<PASSWORD>"));
			}
		}
	}
}
