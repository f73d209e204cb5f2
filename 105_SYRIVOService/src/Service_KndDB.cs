/*
 * Serves two customer-database screens: a search screen with buttons for customers, offers and
 * documents, and a save screen that stores customer data. Both methods read an optional Base64
 * state string from the first field's "tec_Serialize" pair. They pass the button handling to
 * Base<BT_Kundendatenbank>.doCalc_e as lambdas, and its factory lambda rebuilds the business
 * object from that state through createBL. After the calculation, Serialize writes the object's
 * XML back into the first result, so the client sends the state back on its next call. Results
 * that the handlers produce go out through captured locals and the session store.
 */
namespace SYRIVO.Service
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.ServiceModel.Activation;
	using System.ServiceModel;

	using SYRIVO.Net.BL;
	using SYRIVO.Net.BL.Kundendatenbank;
	using SYRIVO.Net.DM;
	using SYRIVO.Net.Service.Leben;
	using System.IO;
	using SYRIVO.Net.DM.Bipro.Partner;
	using SYRIVO.Net.BL.Basis;
  using System.Text;

	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class Service_KndDB : IService_KndDB
	{
		/// <summary>
		/// Button handlers set the captured locals below, and they are read only after doCalc_e
		/// returns. If doCalc_e throws, the initial single-element list stays as ret.data, so the
		/// caller still gets one calcErfassungsfeldInfos_kndDB next to the error.
		/// </summary>
		public Response<List<calcReturn>> GetMaskeStandardSuche(CallPara cp, List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck)
		{
			var ret = new Response<List<calcReturn>>(cp);
			ret.data = new List<calcReturn>();
			ret.data.Add(new calcErfassungsfeldInfos_kndDB());
			string loadDBSet = null;
			string expoDBSet = null;
			string Data2Write_Bytes = null;
			string Data2Write_Name = null;
			string serialize = "";
			// If dt is null, empty, or has no "tec_Serialize" pair, serialize stays empty and
			// createBL starts with a fresh object without reading XML.
			if (dt != null && dt.Count > 0 && dt.Count > 0 && dt[0].DatenPaare != null)
			{
				if (dt[0].DatenPaare.Any(x => x.Schluessel == "tec_Serialize"))
				{
					serialize = dt[0].DatenPaare.First(x => x.Schluessel == "tec_Serialize").Wert;
				}
			}
			try
			{
				// The object cached in the session store gets its IstAnalyse flag reset on every
				// call from cp.commands, so a flag left over from an earlier request does not
				// persist. dbBL is captured by the factory lambda, so Serialize later writes
				// whichever object, cached or created, was last assigned.
				BT_Kundendatenbank dbBL = storeHouse.GetStore(cp).BusinessObject as BT_Kundendatenbank;
        if (dbBL != null) // Analyse?
        {
          dbBL.IstAnalyse = (cp.commands == null ? false : cp.commands.Contains("IsAnalyse"));
        }
				// Lambdas in order: an empty callback, the factory, the button dispatcher
				// returning whether a button was handled, and a post step that receives that
				// result.
				ret.data = Base<BT_Kundendatenbank>.doCalc_e<calcErfassungsfeldInfos_kndDB>(cp, dt, "MaskeStandardSuche", "MaskeStandardSuche", withCheck,
					(a, r) => {},
					() => { dbBL = createBL(cp, serialize) as BT_Kundendatenbank; return dbBL; },
					(bl, ef) =>
					{
						var flat = Base<BT_Kundendatenbank>.flatList(dt);
						// This is an else-if chain, so only the first matching rBtn_Para value in
						// this order is executed, even if several buttons are flagged.
						if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "KndSearch")))
						{
							bl.ButtonSuchen();
							return true;
						}
						else if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "AngLoad")))
						{
							var r = bl.ButtonAngebotLaden();
							loadDBSet = r.Datensatz;
							return true;
						}
            else if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "AngExport")))
            {
              // Export loads the offer with the same call as AngLoad but returns the record in
              // expoDBSet instead of loadDBSet, so the client can tell the two actions apart.
              var dr = bl.ButtonAngebotLaden();
              expoDBSet = dr.Datensatz;
              return true;
            }
						else if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "AngDelete")))
						{
							bl.ButtonAngebotLoeschen();
							return true;
						}
						else if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "DokLoad")))
						{
							var ds = bl.ButtonDokumentLaden();
							Data2Write_Name = ds.Name;
							// Document bytes are Base64-encoded because they travel in a string
							// GUI parameter further down.
							Data2Write_Bytes = Convert.ToBase64String(ds.Daten);
							return true;
						}
						else if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "AddDok")))
						{
							var ei = flat.First(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "AddDok"));
							// First throws if the button lacks a "file_Name" or "file_data" pair,
							// which ends the call in the catch block.
							string fileName = ei.DatenPaare.First(x => x.Schluessel == "file_Name").Wert;
							string encoded = ei.DatenPaare.First(x => x.Schluessel == "file_data").Wert;
							BT_KundendatenbankDokument dokument = new BT_KundendatenbankDokument()
							{
								Daten = Convert.FromBase64String(encoded),
								Name = fileName,
								Dateityp = Path.GetExtension(fileName)
							};
							bl.ButtonAddDokument(dokument);
							return true;
						}
						else if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "DokDelete")))
						{
							bl.ButtonDokumentLoeschen();
							return true;
						}
						else if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "KndLoad")))
						{
							var ps = storeHouse.GetStore(cp);
							var r = bl.ButtonKundeLaden();
							if (r.Geschaeftsvorgang.Partner.Count > 0)
							{
								// Only the first partner gets a new random ID before the
								// transaction is stored as PersonBusinessObject in the session
								// store, where later calls can pick it up.
								r.Geschaeftsvorgang.Partner[0].PartnerID = Guid.NewGuid().ToString();
							}
							ps.PersonBusinessObject = r.Geschaeftsvorgang;
							return true;
						}
						else if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "KndDelete")))
						{
							bl.ButtonKundeLoeschen();
							return true;
						}
						// No known button was found, so false goes to the post step, which then
						// does nothing.
						return false;
					},
					(bl, preResult, ef) =>
						{
							// Runs only when a button was handled; it adds hints to the returned
							// field tree rather than calling the business object.
							if (preResult != null && preResult.Value == true)
							{
								var flat = Base<BT_Kundendatenbank>.flatList(dt);
								if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "KndSearch")))
								{ // Gruppen "zuklappen" ...
									try
									{
										// After a search, the search group is flagged to close and
										// the customer/offer group to open. If the tree lacks the
										// expected nesting, the index exception is swallowed and
										// the groups stay unchanged.
										var g = ef.KindInfos[0].KindInfos.FirstOrDefault(x => x.Schluessel == "GruppeSuche");
										var h = ef.KindInfos[0].KindInfos.FirstOrDefault(x => x.Schluessel == "GruppeKundeAngebot");
										if (g != null && h != null)
										{
											g.DatenPaare.Add(new Net.DM.Schnittstelle.BT_AuswahlEintrag<string>("_tec_Expander_Expanded_Once", "Close"));
											h.DatenPaare.Add(new Net.DM.Schnittstelle.BT_AuswahlEintrag<string>("_tec_Expander_Expanded_Once", "Open"));
										}
									}
									catch (Exception)
									{
									}
								}
								if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "KndLoad")))
								{
									try
									{
										// The marker tells the client that a customer was loaded,
										// so it can switch to the person data.
										ef.DatenPaare.Add(new Net.DM.Schnittstelle.BT_AuswahlEintrag<string>("tec_KndDB", "KndLoad"));
									}
									catch (Exception)
									{
									}
								}
							}
						}
				).Select(x => x as calcReturn).ToList();
				calcErfassungsfeldInfos_kndDB erg = ret.data.First() as calcErfassungsfeldInfos_kndDB; // nach Ausfüllung! Beim letzten Aufruf SIND DIE DATEN DRIN!!!!!
				erg.loadDBSet = loadDBSet;
				erg.expoDBSet = expoDBSet;
				if (!String.IsNullOrWhiteSpace(Data2Write_Bytes))
				{
					var act = new GUI_Action_with_Para() { ToDo = GUI_Action.Download_AsFile_to_Clipboard, Paras = new List<string>() };
					act.Paras.Add("bytes=" + Data2Write_Bytes);
					act.Paras.Add("name=" + Data2Write_Name);
					if (erg.Actions == null)
					{
						erg.Actions = new List<GUI_Action_with_Para>();
					}
					erg.Actions.Add(act);
				}
				Serialize(ret, dbBL);
			}
			catch (Exception exception)
			{
				allg_helper.Handle_Exception(cp, Guid.Empty, ret, exception, ErrorSources.Service, "MaskeStandardSuche:");
			}
			return ret;
		}

		/// <summary>
		/// The credentials and client id are written as a JSON dictionary and then Base64-encoded.
		/// GetBuffer can return a buffer longer than the data, so only the first Length bytes are
		/// encoded. The optional state string is Base64 XML that is read into the new object.
		/// </summary>
		static object createBL(CallPara cp, string serialize)
		{
			var bl = new BT_Kundendatenbank();
			Dictionary<string, string> UP = new Dictionary<string, string>();
			UP["UserCreds"] = cp.UserCreds;
			UP["client_id"] = cp.client_id.ToString();
			System.Runtime.Serialization.Json.DataContractJsonSerializer serUP = new System.Runtime.Serialization.Json.DataContractJsonSerializer(UP.GetType());
			System.IO.MemoryStream tempUP = new System.IO.MemoryStream();
			serUP.WriteObject(tempUP, UP);
			bl.UserCredentials = Convert.ToBase64String(tempUP.GetBuffer(), 0, (int)tempUP.Length);
			if (cp.commands != null && cp.commands.Contains("IsAnalyse"))
			{ // Analyse starten?
				bl.IstAnalyse = true;
			}
			if (!String.IsNullOrWhiteSpace(serialize))
			{ // Deserialize...
				MemoryStream from = new MemoryStream(Convert.FromBase64String(serialize));
				bl.XmlLesen(from);
			}
			return bl;
		}
		/// <summary>
		/// Unlike the search method, each flagged button here is checked separately, so several
		/// actions can run in one call, in the order shown. DatenSchluessel arrives as Base64 of
		/// UTF-8 text, for example "QUJD" gives "ABC". Invalid Base64 throws before doCalc_e runs.
		/// </summary>
		public Response<List<calcReturn>> GetMaskeKundeSpeichern(CallPara cp, List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> dt, bool withCheck, string DatenSchluessel)
		{
			string orgDatenschlüssel = null;
			string serialize = "";
      if (dt != null && dt.Count > 0 && dt.Count > 0 && dt[0].DatenPaare != null)
      {
        if (dt[0].DatenPaare.Any(x => x.Schluessel == "tec_Serialize"))
        {
          serialize = dt[0].DatenPaare.First(x => x.Schluessel == "tec_Serialize").Wert;
        }
      }
      var ret = new Response<List<calcReturn>>(cp);
			ret.data = new List<calcReturn>();
			ret.data.Add(new calcReturn());
			try
			{
				orgDatenschlüssel = Encoding.UTF8.GetString(Convert.FromBase64String(DatenSchluessel));
				BT_Kundendatenbank dbBL = storeHouse.GetStore(cp).BusinessObject as BT_Kundendatenbank;
        if (dbBL != null) // Analyse?
        {
          dbBL.IstAnalyse = (cp.commands == null ? false : cp.commands.Contains("IsAnalyse"));
        }
        ret.data = Base<BT_Kundendatenbank>.doCalc_e<calcReturn>(cp, dt, "MaskeKundeSpeichern", "MaskeKundeSpeichern", withCheck,
					(a, r) => {},
					() => { dbBL = createBL(cp, serialize) as BT_Kundendatenbank; return dbBL; },
					(bl, ef) =>
					{
						var found = false;
						var flat = Base<BT_Kundendatenbank>.flatList(dt);
						if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "KndUeberschreiben")))
						{
							bl.ButtonKundeUeberschreiben();
							found = true;
						}
						if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "KndUebernehmen")))
						{
							bl.ButtonKundeUebernehmen();
							found = true;
						}
						if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "KndNeu")))
						{
							bl.ButtonKundeNeuAnlegen();
							found = true;
						}
						if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "AngJa")))
						{
							bl.ButtonAngJa();
							found = true;
						}
						if (flat.Any(x => x.Typ != null && x.Typ.Value == SYRIVO.Net.DM.Schnittstelle.BT_Typ.Button && x.DatenPaare.Any(y => y.Schluessel == "rBtn_Para" && y.Wert == "AngNein")))
						{
							bl.ButtonAngNein();
							found = true;
						}
						// Userdaten in Merker stecken ...
						var xDaten = ef.KindInfos.OfType<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<string>>().FirstOrDefault(x => x.Schluessel == "Benutzername");
						if (xDaten != null)
						{
							xDaten.Wert = cp.UserCreds;
						}
						var yDaten = ef.KindInfos[0].KindInfos.OfType<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo<string>>().FirstOrDefault(x => x.Schluessel == "DatenSchluessel");
						if (yDaten != null)
						{
							yDaten.Wert = orgDatenschlüssel;
							// The decoded key is written into the field, and the whole ef is then
							// handed to the business object. This happens only if that field
							// exists, and it also counts as handled.
							bl.SetWert(new List<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>() { ef });
							found = true;
						}
						return found;
					},
					(bl, preResult, ef) =>
						{
						}
					).Select(x => x).ToList();
				// The post step is empty here, so the result is the plain calcReturn list plus the
				// serialized state.
				Serialize(ret, dbBL);
			}
			catch (Exception exception)
			{
				allg_helper.Handle_Exception(cp, Guid.Empty, ret, exception, ErrorSources.Service, "MaskeStandardSuche:");
			}
			return ret;
		}

		/// <summary>
		/// Nothing is written unless the first result has at least one Corrs entry. The XML goes
		/// onto Corrs[0] as "tec_Serialize", the same key the service methods read on the next
		/// request, and it is encoded using only the written Length of the stream buffer.
		/// </summary>
		void Serialize(Response<List<calcReturn>> ret, BT_Kundendatenbank bl)
		{
			if (ret.data != null && ret.data.Count > 0 && ret.data[0].Corrs != null && ret.data[0].Corrs.Count > 0)
			{
				MemoryStream seri = new MemoryStream();
				bl.XmlSchreiben(seri);
				if (ret.data[0].Corrs[0].DatenPaare == null)
				{
					ret.data[0].Corrs[0].DatenPaare = new List<SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>>();
				}
				ret.data[0].Corrs[0].DatenPaare.Add(new Net.DM.Schnittstelle.BT_AuswahlEintrag<string>("tec_Serialize", Convert.ToBase64String(seri.GetBuffer(), 0, (int)seri.Length)));
			}
		}
	}
}
