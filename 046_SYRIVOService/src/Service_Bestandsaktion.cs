/*
 * Exposes the request/response operations for the Bestandsaktion over WCF: each public operation
 * wraps its result in a Response built from the caller's CallPara and catches failures, so errors
 * are logged and returned inside the response instead of leaving the method. SetData is the shared
 * first step that loads the capture-field list and the uploaded CSV bytes into a new
 * BT_BestandsaktionOF. The two print operations then write a file into an "Analyse_Download"
 * folder beside the assembly folder and hand back only its file name. calc, load, save and the
 * product lookup delegate to generic Base<BT_BestandsaktionOF> helpers keyed on "Produkt".
 */
using SYRIVO.Net.BL.KrankenBestandsaktion;
using SYRIVO.Net.BL.KrankenOF.Rechner.Bestandsaktion;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.Service.Leben;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Threading;


namespace SYRIVO.Service
{
	/// <summary>
	/// Concrete result type for doCalc in calc; each result is upcast back to calcReturn before it
	/// is returned.
	/// </summary>
	public class calcErfassungsfeldInfos_Return_KV_BA : calcReturn
	{
	}


	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class Service_Bestandsaktion : IService_Bestandsaktion
	{
		#region Funktionen


		/// <summary>
		/// Builds the business object on a new BT_Antrag; a null or empty field list skips SetWert
		/// and leaves its defaults. Eingabe is assigned even when bestandsDaten is null, as
		/// GetPrint_Muster passes it. Errors are logged and rethrown, so the caller's own catch
		/// still builds the error response.
		/// </summary>
		public static BT_BestandsaktionOF SetData(List<BT_ErfassungsfeldInfo> m_data, byte[] bestandsDaten)
		{
			BT_BestandsaktionOF bestand = new BT_BestandsaktionOF(new BT_Antrag());
			try
			{
				if (m_data != null && m_data.Count > 0)
				{
					bestand.SetWert(m_data);
				}

				bestand.Eingabe = bestandsDaten;
			}
			catch (Exception exception)
			{
				// Sets the application name before Log4BT.Fehler so the entry is attributed to the
				// service module.
				Log4BT.Applikation = Modul.CalneDexService.ToString();
				Log4BT.Fehler(BT_LogBereich.Service, exception);
				throw exception;
			}
            return bestand;
        }
        #endregion
        #region Methoden

        /// <summary>
        /// Erzeugt die Musterdatei für die Bestandsliste.
        /// </summary>
        /// <param name="cp"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public Response<printReturn> GetPrint_Muster(CallPara cp, List<BT_ErfassungsfeldInfo> data)

		{
			var cpara = cp;
			var response = new Response<printReturn>(cpara);
			//- Initialisieren
			response.data = new printReturn();
			response.data.AusgabeWert = new List<BT_ErfassungsfeldInfo>();
			try
			{
				#region Zu benutzende Objekte ermitteln

				// The sample file needs only the field values, so no CSV input is passed.
				BT_BestandsaktionOF entscheidung = SetData(data, null);

				#region Anwendung

				string verzeichnis;
				verzeichnis = Assembly.GetExecutingAssembly().CodeBase;
				verzeichnis = verzeichnis.Replace("file:///", string.Empty);
				verzeichnis = Path.GetDirectoryName(verzeichnis);
				verzeichnis = Path.Combine(Path.GetDirectoryName(verzeichnis), "Analyse_Download");

				if (!Directory.Exists(verzeichnis))
				{
					Directory.CreateDirectory(verzeichnis);
				}

				// The GUID suffix gives each request its own file, so parallel calls never
				// overwrite each other.
				string druckDateiname = string.Format("{0}_{1}.csv", "Bestandsaktion_Musterdatei", Guid.NewGuid());

				// Alte Datein löschen.
				ThreadPool.QueueUserWorkItem(delegate(object o) { Service_BestandsaktionDuplex.LöscheAlteDateienAusOrdner(verzeichnis, new TimeSpan(12, 0, 0)); });

				// ErzeugeMusterdatei writes the file to the full path and returns any messages it
				// produced, which are passed to the client unchanged.
				response.data.AusgabeWert.AddRange(
					entscheidung.ErzeugeMusterdatei(Path.Combine(verzeichnis, druckDateiname)));

				// An empty message list counts as success; only then is the bare file name
				// (relative to the download folder) reported.
				if (response.data.AusgabeWert.Count == 0)
				{
					response.data.Pfad = druckDateiname;
				}

				#endregion

				#endregion
			}
			catch (Exception exp)
			{
				Log4BT.Applikation = Modul.CalneDexService.ToString();
				Log4BT.Fehler(BT_LogBereich.Service, exp);
                allg_helper.Handle_Exception(cp, Guid.Empty, response, exp, ErrorSources.Service_BestandsaktionDuplex, "GetPrint_Muster:");
            }
			return response;
		}


		/// <summary>
		/// Erzeugt die Liste der Produkte aus allen bekannten Versicherern.
		/// </summary>
		/// <param name="cp"></param>
		/// <param name="data"></param>
		/// <returns>Liste der Produkte der Versicherer</returns>
		public Response<List<BT_ErfassungsfeldInfo>> GetProduktErfassungsfelder(
			CallPara cp, List<BT_ErfassungsfeldInfo> data)
		{
			var cpara = cp;
			var response = new Response<List<BT_ErfassungsfeldInfo>>(cpara);
			Tuple<object, BT_ErfassungsfeldInfo> writeProd;

			try
			{
				// Only Item2 of the round-trip result is used, wrapped into a one-element list.
				writeProd = Base<BT_BestandsaktionOF>.DoRoundTrip(cp
					, data
					, "Produkt");

				response.data = new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[] { writeProd.Item2 });
			}
			catch (Exception exp)
			{
				Log4BT.Applikation = Modul.CalneDexService.ToString();
				Log4BT.Fehler(BT_LogBereich.Service, exp);
                allg_helper.Handle_Exception(cp, Guid.Empty, response, exp, ErrorSources.Service_Bestandsaktion, "GetProduktErfassungsfelder:");
            }
			return response;
		}


		/// <summary>
		/// Druck des Ergebnisses als PDF. 
		/// </summary>
		/// <param name="_cp"></param>
		/// <param name="_data">Liste der Erfassungsfelder</param>
		/// <param name="_bestandsDaten">Datei als CSV im UTF-8 Format</param>
		/// <param name="_druckeNurBeitrag"></param>
		/// <returns>Liste der Erfassungsfelder</returns>
		public Response<printReturn> drucke(CallPara _cp, List<BT_ErfassungsfeldInfo> _data, byte[] _bestandsDaten, Boolean _druckeNurBeitrag)
		{
			//- Ausgabeliste allozieren
			var response = new Response<printReturn> (_cp)
			{
				data = new printReturn()
				{
					AusgabeWert = new List<BT_ErfassungsfeldInfo>()
				}
			};
			//- Prüfen, ob Datei vorhanden
			 
			if (_bestandsDaten==null)
			{
				// Without input bytes nothing is created or logged; the error travels back as an
				// info field.
				response.data.AusgabeWert.Add(BT_ErfassungsfeldFabrik.InfoFehler("Kein Dateipfad angegeben"));
				return response;
			}
			try
			{
				#region Zu benutzende Objekte ermitteln 


				BT_BestandsaktionOF entscheidung = SetData(_data, _bestandsDaten);  
				{
					#region Anwendung

					string verzeichnis;
					verzeichnis = Assembly.GetExecutingAssembly().CodeBase;
					verzeichnis = verzeichnis.Replace("file:///", string.Empty);
					verzeichnis = Path.GetDirectoryName(verzeichnis);
					verzeichnis = Path.Combine(Path.GetDirectoryName(verzeichnis), "Analyse_Download");

					if (!Directory.Exists(verzeichnis))
					{
						Directory.CreateDirectory(verzeichnis);
					}

                    // Alte Datein löschen.
                    ThreadPool.QueueUserWorkItem(delegate (object o) { Service_BestandsaktionDuplex.LöscheAlteDateienAusOrdner(verzeichnis, new TimeSpan(12, 0, 0)); });


                    string druckDateiname = string.Format("{0}_{1}.zip", "Bestandsaktion_Ergebnisse", Guid.NewGuid());
					
					// Flag combination for the run, e.g. druckeNurBeitrag true gives only Rechnen;
					// false gives Rechnen|Drucken|Meltenex, plus ZentaTor when IstZentatorBkv is
					// set.
					BestandsAktionAnfrage.Aktionstyp aktionstyp = _druckeNurBeitrag ? BestandsAktionAnfrage.Aktionstyp.Rechnen : (entscheidung.IstZentatorBkv ? (BestandsAktionAnfrage.Aktionstyp.Rechnen | BestandsAktionAnfrage.Aktionstyp.Drucken | BestandsAktionAnfrage.Aktionstyp.Meltenex) | BestandsAktionAnfrage.Aktionstyp.ZentaTor : (BestandsAktionAnfrage.Aktionstyp.Rechnen | BestandsAktionAnfrage.Aktionstyp.Drucken | BestandsAktionAnfrage.Aktionstyp.Meltenex));

					// The CSV bytes go to ErzeugeDruckausgabe again as well, together with the
					// target zip path.
					response.data.AusgabeWert.AddRange(
						entscheidung.ErzeugeDruckausgabe(Path.Combine(verzeichnis, druckDateiname), _bestandsDaten, aktionstyp)
						);

					if (response.data.AusgabeWert.Count == 0)
					{
						response.data.Pfad = druckDateiname;
					}
					#endregion 
				}

				#endregion 
			}
			catch (BT_Exception exp)
			{
				Log4BT.Applikation = Modul.CalneDexService.ToString();
				Log4BT.Fehler(BT_LogBereich.Service, exp);
				// A BT_Exception's message is shown to the client directly as an error field,
				// while any other exception goes through Handle_Exception.
				response.data.AusgabeWert.Add(BT_ErfassungsfeldFabrik.InfoFehler(exp.Message));
			}
			catch (Exception exp)
			{
				Log4BT.Applikation = Modul.CalneDexService.ToString();
				Log4BT.Fehler(BT_LogBereich.Service, exp);
                allg_helper.Handle_Exception(_cp, Guid.Empty, response, exp, ErrorSources.Service_Bestandsaktion, "drucke:");
            }
			return response;
		}

		/// <summary>
		/// Errechnet die Beitragssätze.
		/// </summary>
		/// <param name="_cp"></param>
		/// <param name="_dt">Liste der Erfassungsfelder</param>
		/// <param name="_addData">optional</param>
		/// <returns>Liste der Berechnungsergebnisse</returns>
		public Response<List<calcReturn>> calc(CallPara _cp, List<BT_ErfassungsfeldInfo> _dt, object[] _addData)
		{
			//- Ausgabeliste allozieren
			Response<List<calcReturn>> response = new Response<List<calcReturn>>(_cp) { data = new List<calcReturn>() };
			try
			{
				// "Produkt" is passed for both key parameters, and the extra-data callback is
				// empty, so no additional data is added to the results.
				response.data = Base<BT_BestandsaktionOF>.doCalc<calcErfassungsfeldInfos_Return_KV_BA>(_cp, _dt, "Produkt", "Produkt",
					new Base<BT_BestandsaktionOF>.doCalcAddXTraData<calcErfassungsfeldInfos_Return_KV_BA>((BT_BestandsaktionOF _a, calcErfassungsfeldInfos_Return_KV_BA _r) =>
					{
					}))
					.Select((calcErfassungsfeldInfos_Return_KV_BA _x) => { return (calcReturn)_x; }).ToList();
			}
			catch (Exception exp)
			{
				allg_helper.Handle_Exception(_cp, Guid.Empty, response, exp, ErrorSources.Service_Bestandsaktion, "calc");
			}


			return response;
		}

		public Response<Dictionary<String, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, Byte[] Bipro, object[] addData)
		{
            var response = new Response<Dictionary<String, List<calcReturn>>>(cp);
            try
			{
				// The chain delegate supplies the mapping of control "ctrl_AA_00" to "Produkt";
				// only Item2 of the result, the dictionary of results per key, is returned.
				response.data = Base<BT_BestandsaktionOF>.ProcessBiproOffer(cp, dt, Bipro, new Base<BT_BestandsaktionOF>.chain(() => new Dictionary<string, string>() { { "ctrl_AA_00", "Produkt" } })).Item2;
			}
			catch (Exception exp)
			{
                allg_helper.Handle_Exception(cp, Guid.Empty, response, exp, ErrorSources.Service_Bestandsaktion, "load:");
            }
           return response;
		}

		public Response<Byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            Response<Byte[]> x = new Response<byte[]>(cp);
            try
			{
				// The serialized state comes from Base.save; addData is not passed on.
				x.data = Base<BT_BestandsaktionOF>.save(cp, dt);
			}
			catch (Exception exp)
			{
                allg_helper.Handle_Exception(cp, Guid.Empty, x, exp, ErrorSources.Service_Bestandsaktion, "save:");
            }
			return x;
		}
		#endregion
	}
}
