/*
 * Runs the Bestandsaktion as a per-session duplex WCF service that pushes progress to the client
 * while the work is running. Drucke admits a call only while a static counter shared by all
 * sessions is below a configured maximum, then chooses one of three IBestandsAktionKranken
 * implementations and runs it synchronously. During the run, UpdateFortschritt (the action's
 * progress handler) and SendeFortschritt (a thread-pool loop) share _fortschritt under
 * _lockObject: the handler stores the newest state and signals _resetEvent, and the loop sends it
 * through the callback channel. The finally block of Drucke frees the counter slot, calls Stop to
 * end the loop, and writes runtime statistics. Abbruch sets the action's cancel flag and is also
 * triggered when a callback fails.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Threading;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBestandsaktion;
using SYRIVO.Net.BL.KrankenOF.Rechner.Bestandsaktion;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.Service.Leben;

namespace SYRIVO.Service
{
	/// <summary>
	/// Both callbacks are one-way, so the service does not wait for the client to process them.
	/// </summary>
	[ServiceContract]
	public interface IServiceBestandsaktionDuplexCallback
	{
		[OperationContract(IsOneWay = true)]
		void SendeFortschritt(Fortschritt fortschritt);

		[OperationContract(IsOneWay = true)]
		void SendeKundenergebnis(Kundenergebnis kundenergebnis);
	}

	/// <summary>
	/// Progress snapshot sent to the client; -1 in Position and Anzahl means no progress has been
	/// reported yet.
	/// </summary>
	[DataContract]
	public class Fortschritt : IComparable<Fortschritt>
	{
		public Fortschritt()
		{
			Position = -1;
			Anzahl = -1;
			Text = string.Empty;
		}

		#region Eigenschaften

		[DataMember]
		public int Position { get; set; }

		[DataMember]
		public int Anzahl { get; set; }

		[DataMember]
		public string Text { get; set; }

		#endregion

		#region Methoden

		/// <summary>
		/// Orders by Position; a null argument sorts before any instance.
		/// </summary>
		public int CompareTo(Fortschritt mit)
		{
			if (mit == null)
			{
				return 1;
			}

			return Position.CompareTo(mit.Position);
		}

		#endregion
	}

	/// <summary>
	/// Per-customer output holding the PDF name and bytes plus the CSV bytes, filled from
	/// KundenErgebnisEventArgs.
	/// </summary>
	[DataContract]
	public class Kundenergebnis
	{
		public Kundenergebnis()
		{
			PdfName = string.Empty;
			PdfDatei = null;
			CsvDatei = null;
		}

		#region Eigenschaften

		[DataMember]
		public string PdfName { get; set; }

		[DataMember]
		public byte[] PdfDatei { get; set; }

		[DataMember]
		public byte[] CsvDatei { get; set; }

		#endregion
	}

	/// <summary>
	/// PerSession gives each client session its own instance fields, and Multiple lets Abbruch run
	/// on the same instance while Drucke is still blocked in _aktion.Start.
	/// </summary>
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	[ServiceBehavior(
	   InstanceContextMode = InstanceContextMode.PerSession,   // vmtl. wegen der Callbacks.
	   ConcurrencyMode = ConcurrencyMode.Multiple,              // Für die Callbacks
	   AddressFilterMode = AddressFilterMode.Any)]
    public class Service_BestandsaktionDuplex : IService_BestandsaktionDuplex
	{
		#region Felder

		/// <summary>
		/// Starts unsignalled; UpdateFortschritt and Stop set it to wake the sender loop, and as an
		/// AutoResetEvent it releases one wait per Set.
		/// </summary>
		private readonly AutoResetEvent _resetEvent = new AutoResetEvent(false);
		/// <summary>
		/// Volatile so the pool thread sees the write made by Stop; once false it stays false for
		/// the session.
		/// </summary>
		private volatile bool _continue = true;
		private readonly object _lockObject = new object();
		/// <summary>
		/// Static together with _counter, so the limit counts running actions across all sessions
		/// in the process.
		/// </summary>
		private static readonly object _counterLock = new object();
		private IServiceBestandsaktionDuplexCallback _callBack;
		private Fortschritt _fortschritt;
		/// <summary>
		/// Filled after Start returns and used in the runtime log; it stays empty if the action
		/// throws first.
		/// </summary>
		private string _info = String.Empty;
		private IBestandsAktionKranken _aktion;
		private static int _counter;

		#endregion

		#region Methoden

		/// <summary>
		/// Führt die Bestandsaktion aus und meldet den Fortschritt über den Callback.
		/// </summary>
		/// <param name="cp"></param>
		/// <param name="data">Liste der Erfassungsfelder</param>
		/// <param name="bestandsDaten">Datei als CSV im UTF-8 Format</param>
		/// <param name="druckeNurBeitrag"></param>
		/// <returns>Liste der Erfassungsfelder</returns>
		public Response<printReturn> Drucke(CallPara cp, List<BT_ErfassungsfeldInfo> data, Byte[] bestandsDaten, Boolean druckeNurBeitrag)
		{
			var swpl = new Stopwatch();
			swpl.Start();

			var cpara = cp;
			var response = new Response<printReturn>(cpara);
			response.data = new printReturn
			{
				AusgabeWert = new List<BT_ErfassungsfeldInfo>()
			};

			// This return comes before the counter is incremented, so no decrement in the finally
			// is owed.
			if (bestandsDaten == null)
			{
				response.data.AusgabeWert.Add(BT_ErfassungsfeldFabrik.InfoStringPflicht("Fehler", "Kein Dateipfad angegeben."));
				return response;
			}

			try
			{
				#region Lockobject - Zugriffe limitieren

				// The check and the increment form one atomic step across all sessions, so
				// concurrent calls cannot exceed the configured maximum.
				lock (_counterLock)
				{
					// The maximum is read from configuration on each call; e.g. with a maximum of
					// 3 and 3 running actions, the fourth call gets the busy message as an error
					// field.
					if (_counter >= BT_Konfiguration.GetKonfiguration<BestandsAktionKonfiguration>("BestandsAktionKonfiguration").SessionAnzahlMaximum)
					{
						throw new FaultException("Leider sind unsere Server zur Zeit ausgelastet.\nBitte versuchen Sie es zu einem späteren Zeitpunkt erneut.");
					}
					Interlocked.Increment(ref _counter);
				}
				#endregion
			}
			catch (Exception exp)
			{
				// The refusal is returned as an error field rather than a fault; this return comes
				// before the try/finally, so the counter is left unchanged.
				response.data.AusgabeWert.Add(BT_ErfassungsfeldFabrik.InfoStringPflicht("Fehler", exp.Message));
				return response;
			}
		 
			try
			{
				string verzeichnis;

				#region Zu benutzende Objekte ermitteln

				// _counter was incremented with the check above; the finally block balances it with
				// a decrement, including on the "no tariff" exception.
				var entscheidung = Service_Bestandsaktion.SetData(data, bestandsDaten);

                // Uses the product for VN_ID or else the first product of the first sales product;
                // if every BT_Tarif has a null TarifID or the name of KV_TARIFE cast from -1, the
                // call aborts. All is also true for an empty tariff list, so no tariffs also
                // aborts.
                if ((
                    entscheidung.HoleKrankenProdukt(entscheidung.VN_ID) ??
                    entscheidung.Verkaufsproduktlist.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault()
                ).Elementarprodukt.OfType<BT_Tarif>().All(_tar => _tar.TarifID == null || _tar.TarifID == ((BT_Tarif.KV_TARIFE) (-1)).ToString()))
                {
                    throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Allgemein, message: "Kein Tarif gewählt."));
                }


                #region Anwendung

                // Same folder rule as in Service_Bestandsaktion: parent of the assembly folder
                // plus "Analyse_Download".
                verzeichnis = Assembly.GetExecutingAssembly().CodeBase;
				verzeichnis = verzeichnis.Replace("file:///", string.Empty);
				verzeichnis = Path.GetDirectoryName(verzeichnis);
				verzeichnis = Path.Combine(Path.GetDirectoryName(verzeichnis), "Analyse_Download");
				if (!Directory.Exists(verzeichnis))
				{
					Directory.CreateDirectory(verzeichnis);
				}

                // Alte Datein löschen.
                ThreadPool.QueueUserWorkItem(delegate (object o) { LöscheAlteDateienAusOrdner(verzeichnis, new TimeSpan(12, 0, 0)); });

                string druckDateiname = string.Format("{0}_{1}.zip", "Bestandsaktion_Ergebnisse", Guid.NewGuid());			
				// A fresh snapshot with Position -1, so the first progress event (0 or more
				// customers processed) passes the ordering check in UpdateFortschritt.
				_fortschritt = new Fortschritt();

				// IstZentraleAktion is checked first and wins when IstZentatorBkv is also set.
				if (entscheidung.IstZentraleAktion)
				{
					_aktion = new BestandsAktionKrankenMitLvDaten(entscheidung.Antrag, entscheidung.AktuellerBenutzer);
				}
				else if (entscheidung.IstZentatorBkv)
				{
					_aktion = new BestandsAktionKrankenMitBKvDaten(entscheidung.Antrag, entscheidung.AktuellerBenutzer);
				}
				else
				{
					_aktion = new BestandsAktionKrankenMitKvDaten(entscheidung.Antrag, entscheidung.AktuellerBenutzer);
				}

				// Subscribed before Start so that no progress event is missed.
				_aktion.DruckFortschritt += UpdateFortschritt;

				// OperationContext.Current exists only on the operation's own thread, so the
				// channel is fetched here and kept in a field for the pool thread.
				_callBack = OperationContext.Current.GetCallbackChannel<IServiceBestandsaktionDuplexCallback>();
				// The sender loop starts before the blocking Start call so that progress can reach
				// the client during the run.
				ThreadPool.QueueUserWorkItem(SendeFortschritt);

				BestandsAktionAnfrage.Aktionstyp aktionstyp = druckeNurBeitrag ? BestandsAktionAnfrage.Aktionstyp.Rechnen : (entscheidung.IstZentatorBkv ? (BestandsAktionAnfrage.Aktionstyp.Rechnen | BestandsAktionAnfrage.Aktionstyp.Drucken | BestandsAktionAnfrage.Aktionstyp.Meltenex) | BestandsAktionAnfrage.Aktionstyp.ZentaTor : (BestandsAktionAnfrage.Aktionstyp.Rechnen | BestandsAktionAnfrage.Aktionstyp.Drucken | BestandsAktionAnfrage.Aktionstyp.Meltenex));

				var request = new BestandsAktionAnfrage
					   {
						   CsvInput = bestandsDaten,
						   Aktionen = aktionstyp
					   };

				// Blocks until the action is finished; the result provides the counts and the path
				// of a temporary zip.
				var response2 = _aktion.Start(request);

				// E.g. one thread, 40 of 50 customers gives "1 Thread, 40 von 50 Kunden".
				_info = string.Format("{0} {1}, {2} von {3} Kunden", response2.AnzahlThreads, response2.AnzahlThreads == 1 ? "Thread" : "Threads", response2.AnzahlVerarbeiteterKunden, response2.AnzahlKunden);

				// The temporary zip is deleted even if the copy fails; Pfad is set only after a
				// successful copy.
				try
				{
					File.Copy(response2.ZipDateiPfad, Path.Combine(verzeichnis, druckDateiname));
				}
				finally
				{
					File.Delete(response2.ZipDateiPfad);
				}

				response.data.Pfad = druckDateiname;
				#endregion 

				#endregion 
			}
			catch (BT_Exception exp)
			{
				Log4BT.Applikation = Modul.CalneDexService.ToString();
				Log4BT.Fehler(BT_LogBereich.Service, exp);
				response.data.AusgabeWert.Add(BT_ErfassungsfeldFabrik.InfoStringPflicht("Fehler", exp.Message));
			}
			catch (Exception exp)
			{
				Log4BT.Applikation = Modul.CalneDexService.ToString();
				Log4BT.Fehler(BT_LogBereich.Service, exp);
				response.data.AusgabeWert.Add(BT_ErfassungsfeldFabrik.InfoStringPflicht("Fehler", exp.Message));
			}
			finally
			{
				// Balances the increment made under _counterLock, for every path that got past the
				// limit check.
				Interlocked.Decrement(ref _counter);

				// Ends the sender loop; from here on UpdateFortschritt and SendeKundenergebnis
				// ignore events.
				Stop();

				swpl.Stop();
				Log4BT.Stats(BT_LogBereich.Service, String.Format("Laufzeit Bestandsaktion in ms: {0} ({1})", swpl.ElapsedMilliseconds, _info));


				// Gives "calnedex\Service_BestandsaktionDuplex" as the service name in the
				// statistics entry.
				string aktOperation = String.Format(@"calnedex\{0}", typeof(Service_BestandsaktionDuplex).Name);
				var logdata = BT_LogDatenFactory.ErzeugeStatistics(BT_LogBereich.Statistik, String.Format("Aufruf von {0} beendet.", aktOperation));

				var logServiceData = new BT_LogEintragService()
				{
					CustomerID = "Unbekannter Consumer",
					DauerInMs = swpl.ElapsedMilliseconds,
					ServiceName = aktOperation,
					Event = BT_LogServiceEvent.Austritt,
					ServiceOperation = "Bestandsaktion"
				};

				BT_LogDatenFactory.AddServiceInfos(logdata, logServiceData);
				Log4BT.BenutzerDefiniert(logdata);
			}
			return response;
		}

		/// <summary>
		/// Takes effect only while the session is running and an action exists; it only sets the
		/// flag, and the action itself decides when to stop.
		/// </summary>
		public void Abbruch()
		{
			if (_continue && _aktion != null)
			{
				_aktion.Abbruch = true;
			}
		}

		/// <summary>
		/// Waits at most 30 s, so the last snapshot is sent again even without new progress. After
		/// Stop, the Set wakes the loop for one final send before _continue ends it. A failed
		/// callback cancels the action and leaves the loop.
		/// </summary>
		private void SendeFortschritt(object o)
		{
			while (_continue)
			{
				_resetEvent.WaitOne(30000);

				lock (_lockObject)
				{
					try
					{
						_callBack.SendeFortschritt(_fortschritt);
					}
					catch (Exception exp)
					{
						Log4BT.Applikation = Modul.CalneDexService.ToString();
						Log4BT.Fehler(BT_LogBereich.Service, exp);
						Abbruch();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Example of the ordering rule: with Position 30, an event for 25 of 50 is dropped, while
		/// an event for 50 of 50 is always stored, even if 50 was already sent.
		/// </summary>
		private void UpdateFortschritt(object sender, DruckFortschrittEventArgs e)
		{
			if (!_continue)
			{
				return;
			}

			lock (_lockObject)
			{
				if (e == null)
				{
					return;
				}

				// Hiermit wird gewaehrleistet, dass die Daten in der richtigen Reihenfolge verschickt werden
				// und am Ende sicher der Wert verschickt wird, mit dem die Arbeiter durch sind.
				if (_fortschritt.Position >= e.AnzahlVerarbeiteterKunden && e.AnzahlVerarbeiteterKunden != e.AnzahlKunden)
				{
					return;
				}

				_fortschritt.Position = e.AnzahlVerarbeiteterKunden;
				_fortschritt.Anzahl = e.AnzahlKunden;
				_fortschritt.Text = e.InfoText;

				_resetEvent.Set();
			}
		}

		/// <summary>
		/// A failed callback is logged and the action is cancelled, but nothing is rethrown into
		/// the action's event.
		/// </summary>
		private void SendeKundenergebnis(object sender, KundenErgebnisEventArgs e)
		{
			if (!_continue)
			{
				return;
			}

			var kundenergebnis = new Kundenergebnis
									{
										PdfName = e.PdfName,
										PdfDatei = e.PdfDatei,
										CsvDatei = e.CsvDatei
									};

			try
			{
				_callBack.SendeKundenergebnis(kundenergebnis);
			}
			catch (Exception exp)
			{
				Log4BT.Applikation = Modul.CalneDexService.ToString();
				Log4BT.Fehler(BT_LogBereich.Service, exp);
				Abbruch();
			}
		}

		/// <summary>
		/// Clears the flag before signalling, so the woken loop sees the end of the run after its
		/// last send.
		/// </summary>
		private void Stop()
		{
			_continue = false;
			_resetEvent.Set();
		}

        /// <summary>
        /// Deletes top-level files whose creation time is older than now minus zeitraum; with 12 h,
        /// a file created 13 h ago is deleted. Any exception ends the run silently, and later files
        /// are left for the next call.
        /// </summary>
        public static void LöscheAlteDateienAusOrdner(string verzeichnis, TimeSpan zeitraum)
        {
            if (! Directory.Exists(verzeichnis))
            {
                return;
            }

            try
            {
                foreach (var datei in Directory.EnumerateFiles(verzeichnis, "*", SearchOption.TopDirectoryOnly))
                {
                    if (DateTime.Now - zeitraum > System.IO.File.GetCreationTime(datei))
                    {
                        File.Delete(datei);
                    }
                }                
            }
            catch (Exception)
            {
                // Da hier das Löschen von alten Dateien erledigt werden soll, darf es hier zu keinem Fehler ohne weitere Behandlung kommen.
            }            
        }

        #endregion
    }
}
