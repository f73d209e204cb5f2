/*
 * Handles a Store's background work and storage. pagePrefetch builds the next tab ahead of time,
 * and doShitPrefetch runs prefetch work as tasks, storing the finished tabs in _shitPrefetch. DBid
 * takes the user's id and key from the myCUID request header, and initDB keeps the first pair it
 * is given. DB_get and DB_set read and write per-user values through the shared dbCache, which is
 * filled by initUser or loaded on demand. Session_set saves the whole Store as JSON, and
 * Wait4_Session_set waits for the last save that runs in the background.
 */
namespace CalneDex.SV.h
{
	using static SYRIVO.Service.ConfigCollection;
	using CalneDex.CYVELIA;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.Serialization.Json;
	using System.ServiceModel.Web;
	using System.Text;
	using System.Threading.Tasks;
	using System.Web;

		public sealed partial class Store : IDisposable
		{
			public void pagePrefetch(StoreCheckData scd,dynamic bl)
			{
				// Results from an earlier call are cleared first, so if this call has no next tab,
				// or fails, no old tab is left to look like a prefetch for this step.
				pagePrefetchResult = null;
				pagePrefetch_ser = null;
				if ( !string.IsNullOrWhiteSpace(scd.NextTabName) )
				{
					try
					{
						// A tab whose Schluessel is "Allgemein" is also kept in aD. If a later
						// step throws, the exception is logged and any fields already set keep
						// their values.
						pagePrefetchResult = helper.GetTab (scd.NextTabName, bl, false);
						if (pagePrefetchResult != null && pagePrefetchResult.Schluessel=="Allgemein")
							this.aD = pagePrefetchResult;
						this.pagePrefetch_ser = seralize(bl);
						pagePrefetch_Tab = scd.Next_TabKey;
					}
					catch (Exception loge)
					{
						hlp.LOG (new Tuple<int, string, string, Log_severity>(4390, nameof(Store), "pagePrefetch:" + loge.ToString(), Log_severity.logic_Exception), sID.ToString());
					}
				}
			}
			
			/// <summary>
			/// Reads the embedded prefetch resource one line at a time. It collects the split
			/// fields of the first unbroken run of lines that begin with the key and a tab. Reading
			/// also stops at the first blank line. For key "K" and lines "K\ta", "K\tb", "L\tc",
			/// the result is [K,a] and [K,b], and the "L" line ends the run.
			/// </summary>
			private static List<string[]> getPrefetchPrefs(string key)
			{
				List<string[]> res = new List<string[]>();
				System.IO.StreamReader aa = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CalneDex.a.prefetch.txt"));
				string line = aa.ReadLine();
				while (!string.IsNullOrWhiteSpace(line))
				{
					if (line.StartsWith(key + "\t"))
					{
						res.Add(line.Split(new char[]{'\t'}));
					}
					else
					{
						if (res.Count>0)
							break;
					}
					line = aa.ReadLine();
				}
				aa.Close();
				return res;
			}

			/// <summary>
			/// Each call registers prfData and starts the action below as a task with prfData as
			/// its state, so prfd and prfData are the same object. The running flag is checked
			/// again between steps so a task stopped partway never stores its result.
			/// </summary>
			void doShitPrefetch(PrefetchData prfData)
			{
				Action<object> action = (object _o) =>
				{
					try
					{
						PrefetchData prfd = _o as PrefetchData;
						if (prfd.master)
						{
							if (prfd.running)
							{
								List<PrefetchData> toStart = new List<PrefetchData>();
								lock (prfd.Que)
								{
									if (prfd.Que.Count > 0)
									{
										// The queue is sorted by the priority in field 1, highest
										// first. Only the leading run of entries that share the
										// first entry's state in field 0 is taken. For example,
										// with 5/X, 3/X, 2/Y, 1/X, only 5 and 3 are started now.
										List<PrefetchData> ll = prfd.Que.OrderByDescending(x => int.Parse(x.Data2Fetch[1])).ToList();
										string state = ll[0].Data2Fetch[0];
										while (prfd.Que.Count > 0 && (ll[0].Data2Fetch[0] == state))
										{
											PrefetchData p = ll[0];
											prfd.Que.Remove(p);
											ll.Remove(p);
											toStart.Add(p);
										}
									}
								}
								// The chosen entries are started after the queue lock is released,
								// so each new task never waits on a lock this task still holds.
								foreach (PrefetchData p in toStart)
									doShitPrefetch(p);
							}
						}

						SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo data2set = prfd.data2set;
						// Walks down to the deepest last child, because the value is set on the
						// innermost field.
						for (; data2set.KindInfos.Count > 0; data2set = data2set.KindInfos.Last())
						{}
						PropertyInfo pi = (data2set.GetType().GetProperty("Wert"));
						if (prfd.running && !string.IsNullOrWhiteSpace(prfData.Data2Fetch[2]) && pi != null)
						{
							Type t = pi.PropertyType;
							// For a nullable type such as int?, the Parse method comes from the
							// type argument. Types without Parse(string) get the raw string.
							if ( t.GetGenericArguments().Length > 0 )
							{
								t = t.GetGenericArguments()[0];
							}
							MethodInfo parse = t.GetMethod("Parse", new Type[] { typeof(string) } );
							if (parse != null)
							{
								var pd = parse.Invoke( null , new object[] {prfData.Data2Fetch[2]} );
								pi.SetValue(data2set, pd, null);
							}
							else
							{
								pi.SetValue(data2set, prfData.Data2Fetch[2], null);
							}
							if (data2set.Kennzeichen != null)
								data2set.Kennzeichen |= SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.Aktualisiert;
							else
								data2set.Kennzeichen = SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.Aktualisiert;
							

							if ( ! prfd.running)
								return;

							// Builds a fresh data object and fills it from the serialized data. It
							// waits for the last serialize first so it never reads a half-written
							// snapshot.
							var bl1 = D.BLfromD(prfd.blKey, this, true, true);

							Wait4LastSerialize();
							Store.deseralize(bl1 , data);
							
							this.setDealerAndAllgInBL(bl1);
							if ( ! prfd.running)
								return;
							((dynamic)bl1).SetWert(new[] {prfd.data2set}.ToList());
							if ( ! prfd.running)
								return;
							EiM m = new EiM (helper.GetTab (D.TabFromDandP(prfd.blKey, this, true, prfd.TabKey, false), bl1, false));
							lock (_shitPrefetch)
							{
								if ( ! prfd.running)
									return;
								// The cache key is the Ei.ch key whose value matches field 0,
								// followed by the value in field 2. Single throws if no entry
								// matches, or more than one does, and the catch below logs that.
								_shitPrefetch[Ei.ch.Single(x => x.Value == prfData.Data2Fetch[0]).Key.ToString()+prfData.Data2Fetch[2]] = m;
								hlp.LOG (new Tuple<int, string, string, Log_severity>(4390, nameof(Store), "Added prefetch 4 :" + prfData.Data2Fetch[0] + prfData.Data2Fetch[2], Log_severity.info), sID.ToString());
							}

						}
					}
					catch (Exception loge)
					{
						hlp.LOG (new Tuple<int, string, string, Log_severity>(4390, nameof(Store), "doShitPrefetch:" + loge.ToString(), Log_severity.logic_Exception), sID.ToString());
					}
				};

				// The two locks are always taken in this order, task list first and parameter list
				// second.
				lock (_shitPrefetchTask) 
				{
					lock (_shitPrefetchParas) 
					{
						_shitPrefetchParas.Add(prfData);
					}
					_shitPrefetchTask.Add(Task.Factory.StartNew(action, prfData));
				}
			} 
			/// <summary>
			/// Only the first call with a non-null key sets the id and key. Later calls are
			/// ignored.
			/// </summary>
			public void initDB(string id,string key)
			{
				if (_key==null)
				{
					_key = key;
					_id = id;
				}
			}

			public string DB_Id
			{
				get
				{
					return _id;
				}
			}
			
			public string DB_Key
			{
				get
				{
					return _key;
				}
			}
			
			/// <summary>
			/// Loads the id on first use from a myCUID header of the form
			/// "&lt;prefix&gt;&lt;id&gt;||&lt;key&gt;". The first five characters before the id are
			/// dropped. With no usable header the result is Guid.Empty, and an id that is not a
			/// GUID throws.
			/// </summary>
			public Guid DBid
			{
				get
				{
					if (string.IsNullOrWhiteSpace(_id))
					{
						var req = WebOperationContext.Current.IncomingRequest;
						var cuid = req.Headers["myCUID"];
						hlp.LOG (new Tuple<int, string, string, Log_severity>(4390, nameof(Store) + ".DBid_get", "cuid:" + ((cuid==null) ? "<null>" : cuid.Split(new string[] { "||" }, StringSplitOptions.None)[0]), Log_severity.info), sID.ToString());
						if (!string.IsNullOrWhiteSpace(cuid) && cuid.Contains("||"))
						{
							var ss1 = cuid.Split (new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
							this.initDB(ss1[0].Substring(5),ss1[1]);
						}
						
					}
					return (string.IsNullOrWhiteSpace(_id)) ? Guid.Empty : new Guid(_id);
				}
			}
		/// <summary>
		/// Loads a user's data into dbCache at most once per id. The lock keeps two threads from
		/// loading the same user at once.
		/// </summary>
		public static void initUser(string uid,string key)
		{
			Guid  id = new Guid(uid);
			lock (dbCache)
			{
				if (!dbCache.ContainsKey(id))
				{
					if (helper.useDB)
					{
						helper.doDB ((x) =>
							{
								dbCache[id] = new DB_store(x.get_Tnet_udat(uid,key));
							});
					}
					else
					{
						var r = helper.offline_get_Tnet_udat(uid);
						dbCache[id] = new DB_store(r);
					}
				}
			}
		}
		/// <summary>
		/// Does nothing without a DBid. Values in the cache change only if the user is already
		/// loaded there. When useDB is set, the write to the database runs as a task that is never
		/// awaited, and any error is only logged.
		/// </summary>
		public void DB_set(string tp, string str_data)
		{
			var Working_DBid = this.DBid;
			var Working_key = this._key;
			if (Working_DBid == Guid.Empty )
				return;
		
			// If a ZebraUserID is set, "userData" goes to a shared row under Guid.Empty, with the
			// type "userData:<id>" and an empty-GUID key.
			if (!(string.IsNullOrWhiteSpace(this.ZebraUserID)) && tp == "userData")
			{
				Working_DBid = Guid.Empty;
				tp = $"userData:{this.ZebraUserID}";
				Working_key = Guid.Empty.ToString();
			}
			lock (dbCache)
			{
				if (dbCache.ContainsKey(Working_DBid))
					dbCache[Working_DBid].set(tp, str_data);
			}
			if (helper.useDB)
			{
				var myTaskFactory = new TaskFactory ();
				myTaskFactory.StartNew (() => 
					{
						try
						{
							var start1 = DateTime.Now;
							helper.doDB((x) => 
								{
								x.in_up_Tnet_udat(Working_DBid.ToString(),Working_key,tp,str_data);
							},false);
							hlp.LOG (new Tuple<int, string, string, Log_severity>(4391, nameof(Store) + ".DB_set", "DB_set ready:"+ (DateTime.Now-start1).TotalMilliseconds.ToString()+ "ms", Log_severity.info), sID.ToString());
						}
						catch(Exception loge)
						{
							hlp.LOG (new Tuple<int, string, string, Log_severity>(4390, nameof(Store) + ".DB_set", "DB_set[EX]:" + loge.ToString(), Log_severity.logic_Exception), sID.ToString());
						}
					});
			}
			else
			{
				helper.offline_in_up_Tnet_udat(Working_DBid.ToString(),tp,str_data);
			}
		}

		public string DB_get(string tp)
		{
			var Working_DBid = this.DBid;
			if (!(string.IsNullOrWhiteSpace(this.ZebraUserID)) && tp == "userData")
			{
				Working_DBid = Guid.Empty;
				tp = $"userData:{this.ZebraUserID}";
			}
			lock (dbCache)
			{
				string s = null;
				if (!(string.IsNullOrWhiteSpace(this.ZebraUserID)) && tp == $"userData:{this.ZebraUserID}")
				{
					// Cached data in the shared row is dropped once ZebraCacheUpdate is more than
					// an hour old, which forces a reload below. The reload uses the empty-GUID
					// string as both the id and the key.
					if ((DateTime.Now - ZebraCacheUpdate).TotalHours > 1 && dbCache.ContainsKey(Working_DBid))
					{
						dbCache.Remove(Working_DBid);
						hlp.LOG (new Tuple<int, string, string, Log_severity>(4391, nameof(Store) + ".DB_get", "Zebra Clear Cache", Log_severity.info), sID.ToString());
					}
					if (dbCache.ContainsKey(Working_DBid))
					{
						s = dbCache[Working_DBid].get(tp);
						hlp.LOG (new Tuple<int, string, string, Log_severity>(4391, nameof(Store) + ".DB_get", "Zebra From Cache[" + tp + "]:" + s, Log_severity.info), sID.ToString());
					}
					else
					{
						if (helper.useDB)
						{
							helper.doDB ((x) => 
								{
									var r = x.get_Tnet_udat(Working_DBid.ToString(),Working_DBid.ToString());
									dbCache[Working_DBid] = new DB_store(r);
								});

						}
						else
						{
							var r = helper.offline_get_Tnet_udat(Working_DBid.ToString());
							dbCache[Working_DBid] = new DB_store(r);
						}
						if (dbCache.ContainsKey(Working_DBid))
						{
							s = dbCache[Working_DBid].get(tp);
							hlp.LOG (new Tuple<int, string, string, Log_severity>(4391, nameof(Store) + ".DB_get", "Zebra From DB[" + tp + "]:" + s, Log_severity.info), sID.ToString());
						}
						else
						{
							hlp.LOG (new Tuple<int, string, string, Log_severity>(4391, nameof(Store) + ".DB_get", "Zebra NOTHING ???[" + tp + "]:" + s, Log_severity.info), sID.ToString());
						}
					}
					
				}
				else if ((this.DBid != Guid.Empty) && dbCache.ContainsKey(this.DBid))
				{
					s = dbCache[this.DBid].get(tp);
				}
				else
				{
						// initUser locks dbCache again on this thread. C# locks can be re-entered
						// by the thread that holds them, so this does not deadlock. The result is
						// null when the user cannot be loaded.
						if ((this.DBid != Guid.Empty) && (!string.IsNullOrWhiteSpace(this.DB_Key)))
						{
							Store.initUser(this.DBid.ToString(),this.DB_Key);
						}
						if (dbCache.ContainsKey(this.DBid))
							s = dbCache[this.DBid].get(tp);
				}
				return s;
			}
		}
			public bool IsNoSessionSaving
			{
				get
				{
					return noSessionSaving;
				}
			}
			public void StartSessionSaving()
			{
				noSessionSaving = false;
			}

			/// <summary>
			/// Serializes the whole Store to JSON. GetBuffer is limited to ms.Length so the unused
			/// bytes at the end of the buffer are not copied.
			/// </summary>
			public void Session_set(bool sync = false)
			{
				if (noSessionSaving)
					hlp.LOG (new Tuple<int, string, string, Log_severity>(4391, nameof(Store) + ".Session_set", "Session_set abort(noSessionSaving Flag found)", Log_severity.info), sID.ToString());
				if ((sID == Guid.Empty) || noSessionSaving)
					return;
				try
				{
					string myData = "";
					DataContractJsonSerializer serializer = new DataContractJsonSerializer(this.GetType ());
					using (var ms = new System.IO.MemoryStream())
					{
						serializer.WriteObject(ms, this);
						myData = Encoding.UTF8.GetString(ms.GetBuffer(), 0, (int)ms.Length);
					}
					if (helper.useDB)
					{
						Action<object> action = (object _o) =>
						{
							int myCount = (int)_o;
							if (myCount != sessionSetCount)
							{
								hlp.LOG (new Tuple<int, string, string, Log_severity>(4391, nameof(Store) + ".Session_set", "Session_set abort(new save found):" + myCount.ToString() + "!="+ sessionSetCount, Log_severity.info), sID.ToString());

							}
							else
							{

								try
								{
									var start1 = DateTime.Now;
									helper.doDB((x) => 
										{
										x.in_up_Tnet_sdat(sID.ToString(),_id,"Session",myData);
										x.in_up_Tnet_sdat_close(sID.ToString());
									},false);
									hlp.LOG (new Tuple<int, string, string, Log_severity>(4391, nameof(Store) + ".Session_set", "Session_set ready(sync:" + sync.ToString() + "):"+ (DateTime.Now-start1).TotalMilliseconds.ToString()+ "ms", Log_severity.info), sID.ToString());
								}
								catch(Exception loge)
								{
									hlp.LOG (new Tuple<int, string, string, Log_severity>(4390, nameof(Store), "DB_set[i]:" + loge.ToString(), Log_severity.logic_Exception), sID.ToString());
								}
							}
						};
						// Each save gets a number. A background save skips its write when a newer
						// call has raised the count: after calls 1 and 2, task 1 sees 2 and skips.
						// A sync save runs here, then blocks further saves until
						// StartSessionSaving is called.
						sessionSetCount++;
						if (sync)
						{
							action (sessionSetCount);
							noSessionSaving = true;
						}
						else
						{
							Session_set_Task = new TaskFactory ().StartNew (action,sessionSetCount);
						}
					}
					else
					{
						helper.offline_set_Tnet_sdat_sid(_id,sID.ToString());
						helper.offline_set_Tnet_sdat(sID.ToString(),myData);
					}
				}
				catch(Exception loge)
				{
					hlp.LOG (new Tuple<int, string, string, Log_severity>(4390, nameof(Store), "DB_set[o]:" + loge.ToString(), Log_severity.logic_Exception), sID.ToString());
				}
			}

			/// <summary>
			/// Waits up to 30 seconds for the last background save. Any error while waiting is
			/// ignored.
			/// </summary>
			public void Wait4_Session_set()
			{
				try
				{
					if (Session_set_Task != null)
					{
						if (!Session_set_Task.IsCanceled && !Session_set_Task.IsCompleted && !Session_set_Task.IsFaulted)
						{
							var start1 = DateTime.Now;
							Session_set_Task.Wait(30000);
							hlp.LOG (new Tuple<int, string, string, Log_severity>(4391, nameof(Store) + ".Wait4_Session_set", "Wait4_Session_set ready):"+ (DateTime.Now-start1).TotalMilliseconds.ToString()+ "ms", Log_severity.info), sID.ToString());
						}
					}
				}
				catch 
				{
				}
			}
		}
}
