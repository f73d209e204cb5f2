/*
 * Exposes WCF operations over life-insurance portfolio actions in two groups. The first group
 * (loeschen, speichern, load, save, calc, gespruefOhne) passes the caller's captured field list to
 * the shared Base<BT_BestandsaktionenLebenOF> helpers and wraps the outcome in a Response. The
 * second group turns one CSV row (header names plus values) and an Akt descriptor into an
 * application object, then computes contribution amounts and builds documents. Results come back
 * as string lists with fixed slot positions. Akt carries [0] a number, [1] a name, [2] a value
 * passed to TryBerechneAktion and [3] a seven-character prefix followed by Base64 data. The *_Pac
 * variants run one row per thread-pool work item and collect results by row index.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Threading;
using BestandsaktionLebenCsv;
using SYRIVO;
using SYRIVO.Net;
using SYRIVO.Net.BL.BestandsaktionLeben;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.BestandsaktionLebenOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.MehrfachangebotsprogrammOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Service.Leben;

namespace SYRIVO.Service
{
    /// <summary>
    /// The service behavior sends exception details in faults. An exception that escapes an
    /// operation, for example from getZusammenfassung, which has no catch, reaches the client with
    /// its details.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class Service_LebenBestandsaktion : SYRIVO.Net.Service.Leben.S<BT_BestandsaktionenLebenOF, calcErfassungsfeldInfos_Return_BA>, IService_LebenBestandsaktion
    {
        /// <summary>
        /// Holds the search term that Finder matches header names against. Because the field is
        /// ThreadStatic, each pool thread running getPDF for getPDF_Pac has its own copy, so
        /// parallel rows cannot overwrite each other's term. It must be assigned immediately before
        /// each Array.FindIndex call that uses Finder.
        /// </summary>
        [ThreadStatic]
        private static string findePedicate = "";

        #region loeschen
        public Response<string> loeschen(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            // data starts as an empty string, so a failure caught below returns "" unless
            // Handle_Exception changes it.
            Response<string> r = new Response<string>(cp);
            r.data = "";
            try
            {
                dynamic a;

                // The callback handed to DoRoundTrip returns false for every argument. Item1 is
                // held as dynamic, so EntferneAktuelleBestandsaktionLeben is bound at run time; if
                // that object lacks the method, the runtime binder throws and the catch reports
                // it.
                a = Base<BT_BestandsaktionenLebenOF>.DoRoundTrip(cp, dt, null, false, (x) => { return false; }).Item1;

                r.data = a.EntferneAktuelleBestandsaktionLeben();
            }
            catch (Exception e)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, e, ErrorSources.BT_Client, "Loeschen:");
            }

            return r;
        }
        #endregion // loeschen

        #region speichern
        public Response<string> speichern(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            Response<string> r = new Response<string>(cp);
            r.data = "";
            try
            {
                dynamic a;

                // Same round trip as in loeschen, but the late-bound call saves instead of
                // removing; whatever string it returns becomes the response data.
                a = Base<BT_BestandsaktionenLebenOF>.DoRoundTrip(cp, dt, null, false, (x) => { return false; }).Item1;

                r.data = a.SpeichereAktuelleBestandsaktionLeben();
            }
            catch (Exception e)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, e, ErrorSources.BT_Client, "speichern:");
            }

            return r;
        }
        #endregion // speichern

        #region load
        public Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, object[] addData)
        {
            Response<Dictionary<string, List<calcReturn>>> r = new Response<Dictionary<string, List<calcReturn>>>(cp);
            try
            {
                // The chain delegate supplies one mapping, control "ctrl_AA_00" to "Auswahl", to
                // ProcessBiproOffer. Only Item2 of the returned tuple, the per-key lists of
                // calcReturn, is sent back.
                r.data = Base<BT_BestandsaktionenLebenOF>.ProcessBiproOffer(cp, dt, Bipro, new Base<BT_BestandsaktionenLebenOF>.chain(() => new Dictionary<string, string> { { "ctrl_AA_00", "Auswahl" } }), null).Item2;
            }
            catch (Exception e)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, e, ErrorSources.BT_Client, "load:");
            }
            return r;
        }
        #endregion // load

        #region save
        public Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            Response<byte[]> r = new Response<byte[]>(cp);
            try
            {
                // The serialized bytes come straight from Base.save; on an exception data stays
                // unset and Handle_Exception receives the response.
                r.data = Base<BT_BestandsaktionenLebenOF>.save(cp, dt, null);
            }
            catch (Exception e)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, e, ErrorSources.BT_Client, "save:");
            }
            return r;
        }
        #endregion // save

        #region calc
        public Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData)
        {
            Response<List<calcReturn>> ret = new Response<List<calcReturn>>(cp);
            // An empty list is set first, so a failure before doCalc returns leaves the caller an
            // empty list rather than null.
            ret.data = new List<calcReturn>();
            try
            {
                // The calculation target is "Gesundheit" when addData holds an element equal to
                // "Check", otherwise "Produkt". A null addData makes Contains throw, and that ends
                // in the outer catch with ErrorSources.Service. Each element doCalc returns is
                // cast to calcReturn, so an element of another type throws InvalidCastException
                // here.
                ret.data = Base<BT_BestandsaktionenLebenOF>.doCalc<calcErfassungsfeldInfos_Return_BA>(cp, dt, null
                    , (addData.Contains("Check") ? "Gesundheit" : "Produkt")
                    , (a, r) => {
                        try
                        {
                        }
                        catch (Exception e) { allg_helper.Handle_Exception(cp, Guid.Empty, ret, e, ErrorSources.calculation, "RechteSeite_Ergebnis"); }
                    }, null).Select(x => (calcReturn)x).ToList();
            }
            catch (Exception e)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, e, ErrorSources.Service, "calc");
            }
            return ret;
        }
        #endregion // calc

        #region gespruefOhne
        public Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt)
        {
            Response<bool> r = new Response<bool>(cp);
            // The result is true from the start, and the round trip's own result is not inspected.
            // Only an exception routed through Handle_Exception marks the check as failed.
            r.data = true;
            try
            {
                object a = Base<BT_BestandsaktionenLebenOF>.DoRoundTrip(cp, dt, null, false, (x) => { return false; }).Item1;
            }
            catch (Exception e)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, e, ErrorSources.Allgemein, "gespruefOhne");
            }
            return r;
        }
        #endregion // gespruefOhne

        #region getBestandsaktion
        public Response<List<string[]>> getBestandsaktionen(CallPara cp)
        {
            Response<List<string[]>> r = new Response<List<string[]>>(cp);
            r.data = new List<string[]>();
            try
            {
                BT_BestandsaktionenLebenOF bl = new BT_BestandsaktionenLebenOF();
            }
            catch (Exception e)
            {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, e, ErrorSources.BT_Client, "Bestandsaktionsliste");
            }
            return r;
        }
        #endregion // getBestandsaktion

        #region private Helper

        /// <summary>
        /// Returns the index of the first header equal to headerName under a case-insensitive
        /// current-culture comparison, or -1. Unlike Finder, this needs the whole header to match,
        /// not a part of it.
        /// </summary>
        private int findByHeader(string headerName, string[] header)
        {
            for (int i = 0; i < header.Length; i++)
            {
                if (header[i].Equals(headerName, StringComparison.CurrentCultureIgnoreCase))
                    return i;
            }
            return -1;
        }

        #endregion // private Helper

        #region getZusammenfassung
        public Response<List<string>> getZusammenfassung(string[] para, string[] Akt, string[] header, string[] data, string ID)
        {
            // Built without a CallPara and with no try block, so any exception, such as a short
            // Akt array or invalid Base64, leaves the operation as a fault.
            Response<List<string>> r = new Response<List<string>>();
            r.data = new List<string>();
            BT_MehrfachangebotsprogrammOF mapOf = new BT_MehrfachangebotsprogrammOF();
            // Skips the first seven characters of Akt[3] and decodes the rest as Base64. LadeDaten
            // fills mapOf, whose Antrag then feeds the summary generator.
            using(MemoryStream ms = new MemoryStream(Convert.FromBase64String(Akt[3].Substring(7))))
                mapOf.LadeDaten(ms);
            BT_BestandsaktionLebenAktionsGenerator gen = new BT_BestandsaktionLebenAktionsGenerator();
            BT_BestandsaktionLeben bst = new BT_BestandsaktionLeben();
            // The generator reads its data through the DatenService of a new
            // BT_BestandsaktionLeben, which must be assigned before
            // TryErzeugeAktionsZusammenfassung runs.
            gen.DatenService = bst.DatenService;
            BT_BestandsaktionMelleNorteiTransferObjekt tanteFinanz, myAwExcel;
            string sErrors;
            gen.TryErzeugeAktionsZusammenfassung(ID, mapOf.Antrag, out tanteFinanz, out myAwExcel, out sErrors);
            // Slots 0 and 1 hold the name with ".pdf" appended and the Base64 content of
            // myAwExcel. Slots 2 and 3 hold the ".csv" name and content of tanteFinanz. A missing
            // object or content gives null, so the four slots always exist.
            if (myAwExcel != null)
            {
                r.data.Add(string.Format("{0}.pdf", myAwExcel.Dateiname));
                if (myAwExcel.Content != null)
                    r.data.Add(Convert.ToBase64String(myAwExcel.Content));
                else
                    r.data.Add(null);
            }
            else
            {
                r.data.Add(null);
                r.data.Add(null);
            }
            if (tanteFinanz != null)
            {
                r.data.Add(string.Format("{0}.csv", tanteFinanz.Dateiname));
                if (tanteFinanz.Content != null)
                    r.data.Add(Convert.ToBase64String(tanteFinanz.Content));
                else
                    r.data.Add(null);
            }
            else
            {
                r.data.Add(null);
                r.data.Add(null);
            }

            // The para values follow those four slots. With para ["a"] and only the CSV object
            // produced, the result is [null, null, "X.csv", base64, "a"].
            r.data.AddRange(para);
            return r;
        }
        #endregion // getZusammenfassung

        #region getPDF
        public Response<List<string>> getPDF(CallPara cp, string[] Akt, string[] header, string[] data, string ID)
        {
            string ivID = ID;
            Response<List<string>> r = new Response<List<string>>(cp);
            // Nine slots: 0 and 1 hold the document name and Base64 content from vibe; 2 holds the
            // CSV parse failure text; 3 holds the service reason, overview message or exception
            // text; 4 and 5 hold the name.extension and content from kecks; 6, 7 and 8 hold the
            // indexed, monthly indexed and dynamic contributions.
            r.data = new List<string> { "", "", "", "", "", "", "", "", "" };
            try
            {
                BT_BestandsaktionenLebenOF mapOF = new BT_BestandsaktionenLebenOF();
                BT_BestandsaktionLebenCSVReader reader = new BT_BestandsaktionLebenCSVReader();
                string reason = string.Empty;
                BT_Antrag loadedAntrag = new BT_Antrag();
                string echt = "";
                foreach (string knistler in data)
                    echt += knistler + ";";
                bool wrteVm = false;
                // A "Stapel:" prefix on Akt[3] selects document generation; without it, only the
                // amounts are computed further down. With three or fewer Akt entries, the decode
                // below throws and the catch writes the exception to slot 3.
                if (Akt.Length > 3 && Akt[3].StartsWith("Stapel:"))
                {
                    wrteVm = true;
                }
                // Der Antrag mit den Geschäftsvorgandsdaten wird im ZielAktionscode gespeichert
                byte[] ivArrAnt = Convert.FromBase64String(Akt[3].Substring(7));
                BT_MehrfachangebotsprogrammOF map = new BT_MehrfachangebotsprogrammOF();
                using (MemoryStream ms = new MemoryStream(ivArrAnt))
                    map.LadeDaten(ms);
                List<BT_BestandsaktionLebenCSVItem> items = new List<BT_BestandsaktionLebenCSVItem>();
                // Header names and values are paired up to the shorter array. For example, five
                // headers and three values give three items plus the appended start number, four
                // in all.
                for (int i = 0; i < header.Length && i < data.Length; i++)
                {
                    items.Add(new BT_BestandsaktionLebenCSVItem { Schluessel = header[i], Wert = data[i] });
                }
                items.Add(new BT_BestandsaktionLebenCSVItem { Schluessel = "FachlicheNummerAusAktionStart", Wert = Akt[0] });
                // Unlike getMoney, this passes the Antrag loaded from Akt[3] to the parser as its
                // fourth argument.
                bool success = reader.TryParseCSVDaten(items, out loadedAntrag, out reason, map.Antrag);

                BT_BestandsaktionMelleNorteiTransferObjekt vibe = new BT_BestandsaktionMelleNorteiTransferObjekt();
                BT_BestandsaktionMelleNorteiTransferObjekt kecks = new BT_BestandsaktionMelleNorteiTransferObjekt();
                if (success)
                {
                    if (loadedAntrag != null && loadedAntrag.ZusaetzlicheGeschaeftsvorgangDaten != null)
                    {
                        // Only the first BT_BestandsaktionDaten among the additional data takes
                        // the number and name from Akt[0] and Akt[1].
                        BT_BestandsaktionDaten best = loadedAntrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().FirstOrDefault();
                        if (best != null)
                        {
                            best.FachlicheNummer = Akt[0];
                            best.Name = Akt[1];
                        }
                    }
                    // The parsed intermediaries are dropped. Then the first intermediary field
                    // from the list, after merging it with the caller's CallPara, is written back
                    // through a BT_BasisOF wrapping the same Antrag.
                    loadedAntrag.Vermittler.Clear();
                    BT_BasisOF basisOF = new BT_BasisOF(loadedAntrag);
                    List<BT_ErfassungsfeldInfo> vermittlerNLDs;
                    vermittlerNLDs = BT_VermittlerBL.GetVermittlerErfassungsfelder(basisOF);
                    SYRIVO.Logger.mergeNLDs2Idiots(vermittlerNLDs, cp);
                    BT_VermittlerBL.SetWertVermittler(basisOF, vermittlerNLDs.FirstOrDefault());

                    decimal beitragVwkIndiziert = 0, beitragMonatlichVwkIndiziert = 0, beitragVwkDynamisch = 0;
                    if (wrteVm)
                    {
                        // In batch mode, this one call yields both documents and all three
                        // amounts. Outside batch mode, success still holds the parse result here,
                        // so the check below cannot fail.
                        success = mapOF.TryErzeugeAktionsdokumente(loadedAntrag, map.Antrag, out vibe, out kecks, out beitragMonatlichVwkIndiziert, out beitragVwkDynamisch, out beitragVwkIndiziert, out reason, ID);
                    }
                    // A failed document run replaces any reason with the customer overview in slot
                    // 3 and returns before any amount slot is filled.
                    if (!success)
                    {
                        r.data[3] = erzeugeFehlermeldungUebersicht(header, data);
                        return r;
                    }

                    // Outside batch mode, vibe and kecks are still the objects created above, so
                    // these slots take whatever they hold; a content slot is only filled when
                    // Content is non-null.
                    if (vibe != null)
                    {
                        r.data[0] = vibe.Dateiname;
                        if (vibe.Content != null)
                            r.data[1] = Convert.ToBase64String(vibe.Content);
                    }

                    if (kecks != null)
                    {
                        r.data[4] = $"{kecks.Dateiname}.{kecks.Dateiendung}";
                        if (kecks.Content != null)
                            r.data[5] = Convert.ToBase64String(kecks.Content);
                    }

                    if (!wrteVm)
                    {
                        // Computes the amounts from the Antrag and Akt[2] and overwrites success
                        // and reason, so the checks below see the calculation's outcome.
                        success = mapOF.TryBerechneAktion(loadedAntrag, Akt[2], out beitragMonatlichVwkIndiziert, out beitragVwkDynamisch, out beitragVwkIndiziert, out reason);
                    }

                    // Any non-blank reason goes to slot 3 with the "SRV: " prefix, even when the
                    // step succeeded.
                    if (!string.IsNullOrWhiteSpace(reason))
                        r.data[3] = $"SRV: {reason}";

                    if (success)
                    {
                        // Amounts use "0.00" under de-DE, so 1234.5 becomes "1234,50" with no
                        // thousands grouping. Zero is written as "0,00" explicitly.
                        if (beitragVwkDynamisch == decimal.Zero)
                            r.data[8] = "0,00";
                        else
                            r.data[8] = beitragVwkDynamisch.ToString("0.00", CultureInfo.GetCultureInfo("de-DE"));
                        if (beitragVwkIndiziert == decimal.Zero)
                            r.data[6] = "0,00";
                        else
                            r.data[6] = beitragVwkIndiziert.ToString("0.00", CultureInfo.GetCultureInfo("de-DE"));
                        if (beitragMonatlichVwkIndiziert == decimal.Zero)
                            r.data[7] = "0,00";
                        else
                            r.data[7] = beitragMonatlichVwkIndiziert.ToString("0.00", CultureInfo.GetCultureInfo("de-DE"));
                    }


                }
                else
                {
                    // On a parse failure, customer number, name and first name are looked up by
                    // header substring so the error can be recorded for this action ID. The caller
                    // then receives the overview text in slot 2 instead of the raw parser reason.
                    // Without headers, slot 2 gets the raw reason.
                    if (header != null)
                    {
                        string sName = string.Empty;
                        findePedicate = "Name";
                        int iIndexName = Array.FindIndex(header, Finder);
                        if (iIndexName > -1 && data.Length > iIndexName)
                        {
                            sName = data[iIndexName];
                        }
                        string sVorName = string.Empty;
                        findePedicate = "Vorname";
                        int iIndexVorName = Array.FindIndex(header, Finder);
                        if (iIndexVorName > -1 && data.Length > iIndexVorName)
                        {
                            sVorName = data[iIndexVorName];
                        }
                        string sKundennummer = string.Empty;
                        findePedicate = "Kundennummer";
                        int iIndexKundennummer = Array.FindIndex(header, Finder);
                        if (iIndexKundennummer > -1 && data.Length > iIndexKundennummer)
                        {
                            sKundennummer = data[iIndexKundennummer];
                        }

                        mapOF.TrySchreibeAktionsFehlerUndHinweis(ivID, $"Fehler in der .CSV - Datei. {reason}",
                            sKundennummer, sName, sVorName);

                        reason = erzeugeFehlermeldungUebersicht(header, data);

                    }

                    r.data[2] = reason;
                }
            }
            catch (Exception e)
            {
                // The full exception text, including the stack trace, goes to slot 3 with an
                // "<EXC>" prefix before Handle_Exception runs.
                r.data[3] = "<EXC>" + e.ToString();
                allg_helper.Handle_Exception(cp, Guid.Empty, r, e, ErrorSources.BT_Client, "getPDF");
            }
            return r;
        }
        #endregion // getPDF
		
		#region erzeugeFehlermeldungUebersichtErzeugt eine generische Fehlermeldung für die Übersicht
		/// <summary>
		/// Erzeugt eine generische Fehlermeldung für die Übersicht
		/// </summary>
		private static string erzeugeFehlermeldungUebersicht(string[] header, string[] data)
		{
			// Builds the overview from the first headers containing "Name", "Vorname" and
			// "Kundennummer"; a missing column or short data row gives an empty part. For example,
			// headers ["Kundennummer","Name","Vorname"] with data ["1","X","Y"] give "KD.-Nr.: 1
			// Name, Vorname: X, Y   " followed by the fixed text. Without headers, only the fixed
			// text comes back.
			string test = "Es konnte kein Angebot berechnet werden. Fehlermeldung siehe Datei Hinweise und Fehler.";
			if (header != null)
			{
				string sName = string.Empty;
				findePedicate = "Name";
				int iIndexName = Array.FindIndex(header, Finder);
				if (iIndexName > -1 && data.Length > iIndexName)
				{
					sName = data[iIndexName];
				}

				string sVorName = string.Empty;
				findePedicate = "Vorname";
				int iIndexVorName = Array.FindIndex(header, Finder);
				if (iIndexVorName > -1 && data.Length > iIndexVorName)
				{
					sVorName = data[iIndexVorName];
				}

				string sKundennummer = string.Empty;
				findePedicate = "Kundennummer";
				int iIndexKundennummer = Array.FindIndex(header, Finder);
				if (iIndexKundennummer > -1 && data.Length > iIndexKundennummer)
				{
					sKundennummer = data[iIndexKundennummer];
				}

				return $"KD.-Nr.: {sKundennummer} " +
							$" Name, Vorname:" +
							$" {sName}, {sVorName}   " +
							$"{test}";
			}

			return test;
		}

		/// <summary>
		/// Helper Methode für FindIndex
		/// </summary>
		private static bool Finder(string s)
		{
			// string.Contains compares ordinally and case-sensitively, so "Vorname" does not match
			// the term "Name". A header such as "Firmenname" would not match either, while
			// "NameKunde" would.
			if(s.Contains(findePedicate))
			{
				return true;
			}
			return false;
		}
		#endregion // erzeugeFehlermeldungUebersicht

        #region getPDF_Pac
        public Response<List<List<string>>> getPDF_Pac(CallPara cp, string[] Akt, string[] header, List<string[]> data_Pc, string ID)
        {
            Response<List<List<string>>> ret = new Response<List<List<string>>>(cp);
            // One empty list per row is added up front. That lets each worker write to its own
            // index, and an empty list marks a row that has not finished yet.
            ret.data = new List<List<string>>();
            for (int i = 0; i < data_Pc.Count; i++)
                ret.data.Add(new List<string>());
            AutoResetEvent are = new AutoResetEvent(false);
            for(int i = 0; i < data_Pc.Count; i++)
            {
                // The row index travels in a Tuple with the row, so each worker writes back to its
                // own slot whatever order the workers finish in. cp, Akt, header and ID are shared
                // by all workers.
                ThreadPool.QueueUserWorkItem((dataO) =>
                {
                    Tuple<int, string[]> rData = dataO as Tuple<int, string[]>;
                    Response<List<string>> rr = this.getPDF(cp, Akt, header, rData.Item2, ID);
                    lock(ret)
                    {
                        ret.data[rData.Item1] = rr.data;
                    }
                    // An AutoResetEvent can fold several Set calls into one wake-up. The wait
                    // below therefore rechecks every slot rather than counting signals.
                    are.Set();
                }, new Tuple<int, string[]>(i, data_Pc[i]));
            }
            while (true)
            {
                // Each pass waits at most one minute before rechecking, so a missed signal only
                // delays the result. With no rows, All is true at once, but the loop still returns
                // only after that first one-minute wait.
                try { are.WaitOne(new TimeSpan(0, 1, 0)); } catch { }
                lock(ret)
                {
                    // A row counts as done once its list is non-empty; getPDF starts its list with
                    // nine entries. The loop has no overall time limit.
                    if (ret.data.All(x => x.Count > 0))
                        break;
                }
                           
            }

            return ret;
        }
        #endregion // getPDF_Pac

		#region getMoney
		public Response<List<string>> getMoney(CallPara cp, string[] Akt, string[] header, string[] data)
        {

            Response<List<string>> r = new Response<List<string>>(cp);
            // Eight slots: 0 holds the dynamic contribution, 6 and 7 the indexed and monthly
            // indexed ones, 2 the CSV failure text and 3 the service reason or exception text.
            r.data = new List<string> { "", "", "", "", "", "", "", "" };
            try
            {
                BT_BestandsaktionenLebenOF mapOF = new BT_BestandsaktionenLebenOF();
                BT_BestandsaktionLebenCSVReader reader = new BT_BestandsaktionLebenCSVReader();
                string reason = "";
                BT_Antrag loadedAntrag = new BT_Antrag();
                List<BT_BestandsaktionLebenCSVItem> items = new List<BT_BestandsaktionLebenCSVItem>();
                for (int i = 0; i < header.Length && i < data.Length; i++)
                {
                    items.Add(new BT_BestandsaktionLebenCSVItem { Schluessel = header[i], Wert = data[i] });
                }
                items.Add(new BT_BestandsaktionLebenCSVItem { Schluessel = "FachlicheNummerAusAktionStart", Wert = Akt[0] });
                // Parses with null as the fourth argument, so unlike getPDF this needs no Akt[3]
                // and only reads Akt[0] through Akt[2].
                bool success = reader.TryParseCSVDaten(items, out loadedAntrag, out reason, null);

                if (success)
                {
                    if (loadedAntrag != null && loadedAntrag.ZusaetzlicheGeschaeftsvorgangDaten != null)
                    {
                        BT_BestandsaktionDaten best = loadedAntrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().FirstOrDefault();
                        if (best != null)
                        {
                            best.FachlicheNummer = Akt[0];
                            best.Name = Akt[1];
                        }
                    }
                    decimal beitragVwkIndiziert = 0, beitragMonatlichVwkIndiziert = 0, beitragVwkDynamisch = 0;
                    loadedAntrag.Vermittler.Clear();
                    BT_BasisOF basisOF = new BT_BasisOF(loadedAntrag);
                    List<BT_ErfassungsfeldInfo> vermittlerNLDs;
					vermittlerNLDs = BT_VermittlerBL.GetVermittlerErfassungsfelder(basisOF);
                    SYRIVO.Logger.mergeNLDs2Idiots(vermittlerNLDs, cp);
					BT_VermittlerBL.SetWertVermittler(basisOF, vermittlerNLDs.FirstOrDefault());

					// Always computes the amounts with Akt[2]; no documents are produced on this
					// path.
					success = mapOF.TryBerechneAktion(loadedAntrag, Akt[2], out beitragMonatlichVwkIndiziert, out beitragVwkDynamisch, out beitragVwkIndiziert, out reason);
					if (!string.IsNullOrWhiteSpace(reason))
						r.data[3] = $"SRV: {reason}";
					if (success)
                    {
                        // "#.00" uses the thread's current culture and drops a leading zero, so
                        // 0.5 becomes ".50" with that culture's separator. Zero is written as the
                        // literal "0,00".
                        if (beitragVwkDynamisch == decimal.Zero)
                            r.data[0] = "0,00";
                        else
                            r.data[0] = beitragVwkDynamisch.ToString("#.00");
                        if (beitragVwkIndiziert == decimal.Zero)
                            r.data[6] = "0,00";
                        else
                            r.data[6] = beitragVwkIndiziert.ToString("#.00");
                        if (beitragMonatlichVwkIndiziert == decimal.Zero)
                            r.data[7] = "0,00";
                        else
                            r.data[7] = beitragMonatlichVwkIndiziert.ToString("#.00");
                    }


                }
                else
                {
                    // Unlike getPDF, a parse failure here returns the parser reason with a "CSV: "
                    // prefix and records nothing for the action.
                    r.data[2] = $"CSV: {reason}";

                }
            }
            catch (Exception e)
            {

                // Failures get the same "<EXC>" text in slot 3 as in getPDF and are reported to
                // Handle_Exception under the tag "getPDF".
                r.data[3] = "<EXC>" + e.ToString();
                allg_helper.Handle_Exception(cp, Guid.Empty, r, e, ErrorSources.BT_Client, "getPDF");
            }
            return r;
        }
        #endregion // getMoney
        
        #region getMoney_Pac
        /// <summary>
        /// Runs getMoney once per row on the thread pool and gathers results by row index. It uses
        /// the same one-minute recheck loop as getPDF_Pac, with no overall time limit. getMoney
        /// starts each list with eight entries, so any finished row fills its slot.
        /// </summary>
        public Response<List<List<string>>> getMoney_Pac(CallPara cp, string[] Akt, string[] header, List<string[]> data_Pc)
        {
            Response<List<List<string>>> ret = new Response<List<List<string>>>(cp);
            ret.data = new List<List<string>>();
            for (int i = 0; i < data_Pc.Count; i++)
                ret.data.Add(new List<string>());
            AutoResetEvent are = new AutoResetEvent(false);
            for (int i = 0; i < data_Pc.Count; i++)
            {
                ThreadPool.QueueUserWorkItem((dataO) =>
                {
                    Tuple<int, string[]> rData = dataO as Tuple<int, string[]>;
                    Response<List<string>> rr = this.getMoney(cp, Akt, header, rData.Item2);
                    lock (ret)
                    {
                        ret.data[rData.Item1] = rr.data;
                    }
                    are.Set();
                }, new Tuple<int, string[]>(i, data_Pc[i]));
            }
            while (true)
            {
                try { are.WaitOne(new TimeSpan(0, 1, 0)); } catch { }
                lock (ret)
                {
                    if (ret.data.All(x => x.Count > 0))
                        break;
                }

            }

            return ret;
        }
        #endregion // getMoney_Pac

    }
}
