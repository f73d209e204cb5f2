/*
 * Builds XML requests for an external NormRisk rule engine from embedded templates, runs them
 * through a helper executable and maps its XML answers back into result objects and simple lists.
 * The query methods deserialize a template into a Request and patch its Data entries through the
 * Ergaenze, Setze and Entferne helpers. They then pass it to NormRiskAufruf, which serializes it
 * and sends it through Xml_Aufruf to NormiCaller.exe on standard input. Batches are joined with
 * semicolons into one process call, and the answers are split the same way and paired with the
 * dictionary keys by position. Search and selection answers are unpacked by column positions taken
 * from the two index enums, and DataCollection wraps an ArrayList of Data entries.
 */
#pragma warning disable 1591

namespace SYRIVO.Net.BL.AntragKranken.NormRisk
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Meldung;
    using A = SYRIVO.Net.BL.AntragKranken.NormRisk.AddressEntry;

    public class BT_BLNormRisk
    {
        /// <summary>
        /// Chooses the request class that SuchAnfrage and AuswahlAnfrage set and how result entries
        /// get their Art; Person also serves as the key prefix in the request dictionaries. Members
        /// without a branch in those methods keep the template's class.
        /// </summary>
        public enum AnfrageArt
        {
            Beruf,
            Diagnose,
            DiagnoseUntersuchung,
            Untersuchung,
            Medikament,
            Laborwert,
            Sport,
            Person,
            Gruppenvertragspartner,
            beruf_bis_rente,
        }

        /// <summary>
        /// Declaration order is significant: the selection method lists these values and uses
        /// IndexOf as the column position inside an entry's Texte, so Bezeichnung is 0, Objekt 2,
        /// Index 3, ICD10 5 and ICD9 6; reordering or inserting members shifts every read.
        /// </summary>
        public enum ErgebnisIndexAuswahlDiagnoseUntersuchung
        {
            Bezeichnung,
            Dialog,
            Objekt,
            Index,
            ObjektAnzeige,
            ICD10,
            ICD9
        }

        /// <summary>
        /// Read by position the same way as the selection enum, with Leer holding column 3;
        /// Bezeichnung is 0, Objekt 2, ICD10 5 and ICD9 6.
        /// </summary>
        public enum ErgebnisIndexSucheDiagnoseUntersuchung
        {
            Bezeichnung,
            Dialog,
            Objekt,
            Leer,
            ObjektAnzeige,
            ICD10,
            ICD9
        }

        private static readonly Regex UNCFind = new Regex(@"^[^/]+:/+");

        /// <summary>
        /// Packs the five flags into one bit mask, with Arbeitnehmer 16, Vollversicherung 8,
        /// StatZusatz 4, Mitarbeiter 2 and Neugruendung 1, so each combination yields a distinct
        /// number from 0 to 31. The request builders append it to "Person" to form dictionary keys;
        /// e.g. (false, true, false, true, false) gives 8 + 2 = 10, key "Person10".
        /// </summary>
        public static int GetDicIndexFuerNormRiskRequest(
            bool _istArbeitnehmer,
            bool _istVollVersicherung,
            bool _istStatZusatz,
            bool _hatMitarbeiter,
            bool _istNeugruendung)
        {
            return (_istArbeitnehmer ? 0x10 : 0)
                   + (_istVollVersicherung ? 0x08 : 0)
                   + (_istStatZusatz ? 0x04 : 0)
                   + (_hatMitarbeiter ? 0x02 : 0)
                   + (_istNeugruendung ? 0x01 : 0);
        }

        /// <summary>
        /// Builds a two-request batch: the occupation request under key "Beruf" and the single TA
        /// insured-person request under "Person16", since only the Arbeitnehmer bit is set.
        /// </summary>
        public Dictionary<string, Request> GetRequestsFuerBerufskriterienTA(string _beruf)
        {
            var gesamt = new Dictionary<string, Request>();
            // A fresh Request is deserialized from the template on every call, so the patches
            // below never reach other requests built from the same template.
            var reader = new StringReader(ResourceNormrisk.WissensbasisAnfrageBerufTemplate);
            var s = new XmlSerializer(typeof(Request));
            var request = (Request)s.Deserialize(reader);
            ErgaenzeBeruf(ref request, _beruf);
            gesamt.Add(AnfrageArt.Beruf.ToString(), request);

            gesamt.Add(AnfrageArt.Person + GetDicIndexFuerNormRiskRequest(true, false, false, false, false).ToString(), this.RequestVersichertePersonFuerTA(_beruf));

            return gesamt;
        }

        /// <summary>
        /// Builds one "Beruf" request plus twelve insured-person variants: full cover, inpatient
        /// supplement or neither, each with and without staff and with and without new founding.
        /// Arbeitnehmer is always false here, so keys fall between Person0 and Person15 and never
        /// combine bits 8 and 4; e.g. Person5 is inpatient supplement plus new founding, without
        /// staff.
        /// </summary>
        public Dictionary<string, Request> GetRequestsFuerBerufskriterien(
            string _beruf,
            string _gruppenvertragspartner)
        {
            var gesamt = new Dictionary<string, Request>();
            var reader = new StringReader(ResourceNormrisk.WissensbasisAnfrageBerufTemplate);
            var s = new XmlSerializer(typeof(Request));
            var request = (Request)s.Deserialize(reader);

            ErgaenzeBeruf(ref request, _beruf);
            // The partner is added only to the occupation request here; the person variants
            // receive it through RequestVersichertePerson.
            ErgaenzeGruppenvertragspartner(ref request, _gruppenvertragspartner);

            gesamt.Add(AnfrageArt.Beruf.ToString(), request);

            // NormRiskAufruf pairs each answer with the key at the same enumeration position of
            // this dictionary, so the helper's answer order has to match the order in which these
            // entries are enumerated.
            gesamt.Add(
                AnfrageArt.Person + GetDicIndexFuerNormRiskRequest(false, true, false, true, false).ToString(),
                this.RequestVersichertePerson(_beruf, true, false, true, false, _gruppenvertragspartner));
            gesamt.Add(
                AnfrageArt.Person + GetDicIndexFuerNormRiskRequest(false, false, true, true, false).ToString(),
                this.RequestVersichertePerson(_beruf, false, true, true, false, _gruppenvertragspartner));
            gesamt.Add(
                AnfrageArt.Person + GetDicIndexFuerNormRiskRequest(false, false, false, true, false).ToString(),
                this.RequestVersichertePerson(_beruf, false, false, true, false, _gruppenvertragspartner));
            gesamt.Add(
                AnfrageArt.Person + GetDicIndexFuerNormRiskRequest(false, true, false, false, false).ToString(),
                this.RequestVersichertePerson(_beruf, true, false, false, false, _gruppenvertragspartner));
            gesamt.Add(
                AnfrageArt.Person + GetDicIndexFuerNormRiskRequest(false, false, true, false, false).ToString(),
                this.RequestVersichertePerson(_beruf, false, true, false, false, _gruppenvertragspartner));
            gesamt.Add(
                AnfrageArt.Person + GetDicIndexFuerNormRiskRequest(false, false, false, false, false).ToString(),
                this.RequestVersichertePerson(_beruf, false, false, false, false, _gruppenvertragspartner));

            // The second group of six repeats the first with the Neugruendung flag set, adding 1
            // to each key.
            gesamt.Add(
                AnfrageArt.Person + GetDicIndexFuerNormRiskRequest(false, true, false, true, true).ToString(),
                this.RequestVersichertePerson(_beruf, true, false, true, true, _gruppenvertragspartner));
            gesamt.Add(
                AnfrageArt.Person + GetDicIndexFuerNormRiskRequest(false, false, true, true, true).ToString(),
                this.RequestVersichertePerson(_beruf, false, true, true, true, _gruppenvertragspartner));
            gesamt.Add(
                AnfrageArt.Person + GetDicIndexFuerNormRiskRequest(false, false, false, true, true).ToString(),
                this.RequestVersichertePerson(_beruf, false, false, true, true, _gruppenvertragspartner));
            gesamt.Add(
                AnfrageArt.Person + GetDicIndexFuerNormRiskRequest(false, true, false, false, true).ToString(),
                this.RequestVersichertePerson(_beruf, true, false, false, true, _gruppenvertragspartner));
            gesamt.Add(
                AnfrageArt.Person + GetDicIndexFuerNormRiskRequest(false, false, true, false, true).ToString(),
                this.RequestVersichertePerson(_beruf, false, true, false, true, _gruppenvertragspartner));
            gesamt.Add(
                AnfrageArt.Person + GetDicIndexFuerNormRiskRequest(false, false, false, false, true).ToString(),
                this.RequestVersichertePerson(_beruf, false, false, false, true, _gruppenvertragspartner));


            return gesamt;
        }

        /// <summary>
        /// Führe den Aufruf für einen ganzen Stapel von Requests durch.
        /// </summary>
        /// <param name="_requestDic">Dictionary von Requests.</param>
        /// <returns>Dictionary von Normrisk-Antworten</returns>
        public Dictionary<string, Result> NormRiskAufruf(Dictionary<string, Request> _requestDic)
        {
            // Serializes every request of the batch, joins them with semicolons, runs the helper
            // process once and splits its output again at semicolons. The n-th non-empty answer is
            // stored under the n-th key of _requestDic. An empty input dictionary returns null,
            // and any exception, including the BT_Exception thrown below, is logged and turns into
            // an empty dictionary.
            try
            {
                var xmlWriterSettings = new XmlWriterSettings()
                {
                    OmitXmlDeclaration = true
                };
                var strGesamtAufruf = string.Empty;

                foreach (var kvp in _requestDic)
                {
                    var xmlRequest = new StringBuilder();
                    // OmitXmlDeclaration drops the declaration the writer would emit for a
                    // StringBuilder target, which names UTF-16; a version-only declaration is
                    // prepended by hand instead.
                    var xWriter = XmlWriter.Create(xmlRequest, xmlWriterSettings);
                    var requestSerializer = new XmlSerializer(typeof(Request));
                    requestSerializer.Serialize(xWriter, kvp.Value);
                    xWriter.Flush();
                    var strRequest = xmlRequest.ToString();
                    strRequest = $"<?xml version=\"1.0\"?>{strRequest}";
                    // Each request ends with a separator, so two requests A and B give "A;B;", and
                    // the trailing ';' is trimmed below.
                    strGesamtAufruf = $"{strGesamtAufruf}{strRequest};";
                }

                if (string.IsNullOrEmpty(strGesamtAufruf))
                {
                    return null;
                }
                // Whitespace goes first, then Trim(';') removes the trailing separator, so the
                // helper receives "A;B".
                strGesamtAufruf = strGesamtAufruf.Trim();
                strGesamtAufruf = strGesamtAufruf.Trim(';');

                var strResult = Xml_Aufruf(strGesamtAufruf);
                var doppelterResult = new Dictionary<string, Result>();
                // Failures are recognized only by text: any output containing "Exception" fails
                // the whole batch. If Xml_Aufruf returned null after its timeout, Contains throws
                // and the catch below handles it.
                if (!strResult.Contains("Exception"))
                {
                    var antworten = strResult.Split(';').ToList();
                    var i = 0;

                    // Empty segments, such as one after a trailing ';', are skipped and do not
                    // advance the key index i.
                    foreach (var antwort in antworten.Where(_eintrag => !string.IsNullOrEmpty(_eintrag)))
                    {
                        var resultSerializer = new XmlSerializer(typeof(Result));
                        var sr = new StringReader(antwort);
                        var result = (Result)resultSerializer.Deserialize(sr);
                        // ElementAt(i) walks the dictionary from the start on each call, so keys
                        // are assigned by enumeration position. If there are more answers than
                        // requests, ElementAt throws, and the catch turns that into an empty
                        // result.
                        doppelterResult.Add(_requestDic.ElementAt(i).Key, result);
                        i++;
                    }
                }
                else
                {
                    // This exception is caught by the catch of this same method, so callers see it
                    // only as a log entry and an empty dictionary.
                    throw new BT_Exception(
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler,
                            BT_ST_Meldung.Allgemein,
                            $"Fehler in NormRisk-Aufruf:\ngesamtAufrufString =\n{strGesamtAufruf}\n\nstrResult =\n{strResult}"));
                }

                return doppelterResult;
            }
            catch (Exception e)
            {
                // Errors are logged under the BL area and not rethrown; callers receive an empty
                // dictionary instead of an exception.
                Log4BT.Fehler(BT_LogBereich.BL, e);
                return new Dictionary<string, Result>();
            }
        }

        /// <summary>
        /// Single-request version of the same pipeline, with no batching, no "Exception" check and
        /// no catch. Serialization, process and deserialization errors propagate to the caller, and
        /// the whole helper output is deserialized as one Result.
        /// </summary>
        public static Result NormRiskAufruf(Request _request)
        {
            var xmlRequest = new StringBuilder();
            var xmlWriterSettings = new XmlWriterSettings { OmitXmlDeclaration = true };
            var xWriter = XmlWriter.Create(xmlRequest, xmlWriterSettings);
            var requestSerializer = new XmlSerializer(typeof(Request));
            requestSerializer.Serialize(xWriter, _request);
            xWriter.Flush();

            var strRequest = xmlRequest.ToString();
            strRequest = $"<?xml version=\"1.0\"?>{strRequest}";
            var strResult = Xml_Aufruf(strRequest);

            var resultSerializer = new XmlSerializer(typeof(Result));
            var sr = new StringReader(strResult);
            return (Result)resultSerializer.Deserialize(sr);
        }

        public static string Xml_Aufruf(string _req)
        {
            // CodeBase gives the assembly location as a URI rather than a plain path, hence the
            // scheme stripping below.
            var ExecutingDir = Assembly.GetExecutingAssembly().CodeBase;

            Match m = UNCFind.Match(ExecutingDir);
            if (m.Success)
            {
                ExecutingDir = ExecutingDir.Substring(m.Length);
            }

            // FileInfo accepts the remaining forward-slash path, and DirectoryName yields the
            // folder holding the assembly; the helper is looked for in its NormRisk subfolder.
            var fi = new FileInfo(ExecutingDir);
            ExecutingDir = fi.DirectoryName;
            ExecutingDir = $"{ExecutingDir}\\NormRisk\\NormiCaller.exe";

            // Redirecting standard input and output requires UseShellExecute to be false; output
            // is decoded as UTF-8.
            var startInfo = new ProcessStartInfo(ExecutingDir)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
                WindowStyle = ProcessWindowStyle.Hidden
            };

            using (var myProcess = new Process())
            {
                myProcess.StartInfo = startInfo;
                myProcess.Start();
                // The whole request is written at once and stdin is closed so the helper sees end
                // of input; ReadToEnd then blocks until the helper closes its output.
                myProcess.StandardInput.Write(_req);
                myProcess.StandardInput.Close();
                var strResult = myProcess.StandardOutput.ReadToEnd();

                // Once output is complete, the process gets up to 5000 ms to exit. If it has not
                // exited by then, it is killed and null is returned even though output was already
                // read.
                if (!myProcess.WaitForExit(5000))
                {
                    // Timeout überschritten
                    myProcess.Kill();
                    strResult = null;
                }

                return strResult;
            }
        }

        /// <summary>
        /// Lade einen Request der für die Vorbefüllung der Gesundheitsfragen benötigt wird.
        /// </summary>
        public static Request LiefereMusterRequestGesundheitsfragen()
        {
            // Returns an unpatched Request from the health-questions template; each call produces
            // an independent object.
            var reader = new StringReader(ResourceNormrisk.GesundheitsfragenTemplate);
            var s = new XmlSerializer(typeof(Request));
            return (Request)s.Deserialize(reader);
        }

        /// <summary>
        /// Writes the occupation name into the Object of every top-level Data entry named "berufe";
        /// a request without such an entry stays unchanged. The ref parameter is never reassigned,
        /// so the Request is patched in place.
        /// </summary>
        public void ErgaenzeBeruf(ref Request _request, string _beruf)
        {
            foreach (var item in _request.DataCollection)
            {
                if ((item as Data).N == "berufe")
                {
                    (item as Data).Object.Name = _beruf;
                }
            }
        }

        /// <summary>
        /// Appends a "vertragspartner_gv" Data entry for the group-contract partner, with child
        /// entries "zu_vp" and "frage02_beziehung_gv" ("mitglied"). "&amp;" is first replaced by
        /// "und", so "A &amp; B" becomes "A und B", and an empty name adds nothing. Each call
        /// appends another entry, so calling it twice on one request yields two partner entries.
        /// </summary>
        public static void ErgaenzeGruppenvertragspartner(ref Request _request, string _gruppenvertragspartner)
        {
            _gruppenvertragspartner = _gruppenvertragspartner.Replace("&", "und");

            if (!string.IsNullOrEmpty(_gruppenvertragspartner))
            {
                var objData = new Data();
                // The entry is added before it is filled; since the collection holds the
                // reference, the later assignments still reach the request.
                _request.DataCollection.Add(objData);
                objData.N = "vertragspartner_gv";
                objData.Object = new Object();
                objData.Object.Name = _gruppenvertragspartner;
                objData.Object.NameLang = "deutsch";
                objData.Object.NameType = "ba_bezeichnung";

                var objDataSub1 = new Data();
                objData.Object.DataCollection.Add(objDataSub1);
                objDataSub1.N = "zu_vp";
                objDataSub1.Number = "0";


                var objDataSub2 = new Data();
                objData.Object.DataCollection.Add(objDataSub2);
                objDataSub2.N = "frage02_beziehung_gv";
                objDataSub2.Text = "mitglied";
                objDataSub1.Number = "0";
            }
        }

        /// <summary>
        /// Sends one occupation request, with an optional partner entry, through the single-request
        /// NormRiskAufruf instead of the batch path.
        /// </summary>
        public Result AnfrageBeruf(string _beruf, string _gruppenvertragspartner)
        {
            var reader = new StringReader(ResourceNormrisk.WissensbasisAnfrageBerufTemplate);
            var s = new XmlSerializer(typeof(Request));
            var request = (Request)s.Deserialize(reader);

            ErgaenzeBeruf(ref request, _beruf);
            ErgaenzeGruppenvertragspartner(ref request, _gruppenvertragspartner);

            return NormRiskAufruf(request);
        }

        /// <summary>
        /// Removes the "tarife" entries named "TOP3" and "PVN". Matches are remembered during the
        /// loop and removed afterwards, because removing from an ArrayList while enumerating it
        /// throws InvalidOperationException. If several entries share a name, only the last one
        /// found is removed.
        /// </summary>
        public void EntferneVollversicherung(ref Request _request)
        {
            Data dataTOP = null;
            Data dataPVN = null;

            foreach (var item in _request.DataCollection)
            {
                if ((item as Data).N == "tarife" && (item as Data).Object.Name == "TOP3")
                {
                    dataTOP = item as Data;
                }

                if ((item as Data).N == "tarife" && (item as Data).Object.Name == "PVN")
                {
                    dataPVN = item as Data;
                }
            }

            if (dataTOP != null)
            {
                _request.DataCollection.Remove(dataTOP);
            }

            if (dataPVN != null)
            {
                _request.DataCollection.Remove(dataPVN);
            }
        }

        /// <summary>
        /// Sets the "anzahl_mitarbeiter" field inside every "berufe" entry to the text "0" in
        /// Number.
        /// </summary>
        public void SetzeMitarbeiterAufNull(ref Request _request)
        {
            foreach (var item in _request.DataCollection)
            {
                if ((item as Data).N == "berufe")
                {
                    foreach (var berufFeld in (item as Data).Object.DataCollection)
                    {
                        if ((berufFeld as Data).N == "anzahl_mitarbeiter")
                        {
                            (berufFeld as Data).Number = "0";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the "taetigkeitsbeginn" field of each "berufe" entry to the fixed value 2013; the
        /// value comes from no input.
        /// </summary>
        public void SetzeNeugruendung(ref Request _request)
        {
            foreach (var item in _request.DataCollection)
            {
                if ((item as Data).N == "berufe")
                {
                    foreach (var berufFeld in (item as Data).Object.DataCollection)
                    {
                        if ((berufFeld as Data).N == "taetigkeitsbeginn")
                        {
                            (berufFeld as Data).Number = "2013";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends a "tarife" entry for tariff "SG2" with "zu_vp" 0, status "ts_neu" and a fixed
        /// begin date in Date. Each call appends another SG2 entry.
        /// </summary>
        public void EinfuegenStatZusatzversicherung(ref Request _request)
        {
            var objDataSGZ = new Data();
            objDataSGZ.N = "tarife";
            _request.DataCollection.Add(objDataSGZ);

            var objObjectSGZ = new Object();
            objDataSGZ.Object = objObjectSGZ;
            objObjectSGZ.Name = "SG2";
            objObjectSGZ.NameLang = "deutsch";
            objObjectSGZ.NameType = "ba_bezeichnung";

            var objDataSGZ_0 = new Data();
            objObjectSGZ.DataCollection.Add(objDataSGZ_0);
            objDataSGZ_0.N = "zu_vp";
            objDataSGZ_0.Number = "0";

            var objDataSGZ_1 = new Data();
            objObjectSGZ.DataCollection.Add(objDataSGZ_1);
            objDataSGZ_1.N = "tarifstatus";
            objDataSGZ_1.Text = "ts_neu";

            var objDataSGZ_2 = new Data();
            objObjectSGZ.DataCollection.Add(objDataSGZ_2);
            objDataSGZ_2.N = "versicherungsbeginn";
            objDataSGZ_2.Date = "2013-07-01";
        }

        /// <summary>
        /// Builds the TA person request from its own template, sets the occupation and forces the
        /// class "WB_ZUGRIFF_VP_EINZEL", whatever class the template carries.
        /// </summary>
        private Request RequestVersichertePersonFuerTA(string _beruf)
        {
            var reader = new StringReader(ResourceNormrisk.WissensbasisAnfrageVpTemplateFuerTA);
            var s = new XmlSerializer(typeof(Request));
            var request = (Request)s.Deserialize(reader);
            ErgaenzeBeruf(ref request, _beruf);
            request.Class = "WB_ZUGRIFF_VP_EINZEL";
            return request;
        }

        /// <summary>
        /// Liefere die Antwort auf Anfrage Versicherte Person für TA.
        /// </summary>
        public Result AnfrageVersichertePersonFuerTA(string _beruf)
        {
            // Sends on its own the same request that the TA batch stores under Person16.
            Request request = this.RequestVersichertePersonFuerTA(_beruf);
            return NormRiskAufruf(request);
        }

        /// <summary>
        /// Builds one insured-person variant from the person template, patching in this order:
        /// occupation; then the partner entry, or the class "WB_ZUGRIFF_VP_EINZEL" when there is no
        /// partner; then, only when full cover is off, TOP3/PVN removal and optional SG2 insertion;
        /// then the staff and new-founding tweaks. So _statZusatzversicherung has no effect while
        /// _vollversicherung is true. Example: (voll false, stat true, mitarbeiter false, neu true)
        /// removes TOP3/PVN, adds SG2, zeroes staff and sets taetigkeitsbeginn.
        /// </summary>
        private Request RequestVersichertePerson(
            string _beruf,
            bool _vollversicherung,
            bool _statZusatzversicherung,
            bool _mitMitarbeiter,
            bool _neugruendung,
            string _gruppenvertragspartner)
        {
            var reader = new StringReader(ResourceNormrisk.WissensbasisAnfrageVpTemplate);
            var s = new XmlSerializer(typeof(Request));
            var request = (Request)s.Deserialize(reader);

            ErgaenzeBeruf(ref request, _beruf);

            // With a partner the template's class is kept; an empty string selects the individual
            // class instead.
            if (_gruppenvertragspartner.Length > 0)
            {
                ErgaenzeGruppenvertragspartner(ref request, _gruppenvertragspartner);
            }
            else
            {
                request.Class = "WB_ZUGRIFF_VP_EINZEL";
            }

            if (!_vollversicherung)
            {
                EntferneVollversicherung(ref request);
                if (_statZusatzversicherung)
                {
                    EinfuegenStatZusatzversicherung(ref request);
                }
            }

            if (!_mitMitarbeiter)
            {
                SetzeMitarbeiterAufNull(ref request);
            }

            if (_neugruendung)
            {
                SetzeNeugruendung(ref request);
            }

            return request;
        }

        /// <summary>
        /// Liefere die Antwort auf Anfrage Versicherte Person.
        /// </summary>
        public Result AnfrageVersichertePerson(
            string _beruf,
            bool _vollversicherung,
            bool _statZusatzversicherung,
            bool _mitMitarbeiter,
            bool _neugruendung,
            string _gruppenvertragspartner)
        {
            // Single-call counterpart of one Person entry of the batch built in
            // GetRequestsFuerBerufskriterien.
            Request request = this.RequestVersichertePerson(
                _beruf,
                _vollversicherung,
                _statZusatzversicherung,
                _mitMitarbeiter,
                _neugruendung,
                _gruppenvertragspartner);
            return NormRiskAufruf(request);
        }

        /// <summary>
        /// Runs a selection query and maps the initial entries of the first mode whose
        /// SearchRequest is "DialogSearchDiagnosisInvestigation"; later modes are ignored. Without
        /// such a mode, without DialogSelection, or when AuswahlAnfrage returns null (Beruf,
        /// Medikament, Sport), the list stays empty.
        /// </summary>
        public static List<AuswahlDiagnoseUntersuchung> AuswahlDiagnoseUntersuchung(
            string _kontext,
            AnfrageArt _art,
            Proposal _proposal,
            A[] _contextObject)
        {
            var ergebnisse = new List<AuswahlDiagnoseUntersuchung>();

            Result res = AuswahlAnfrage(_kontext, _art, _proposal, _contextObject);
            if (res != null && res.DialogSelection != null && res.DialogSelection.Modes != null)
            {
                foreach (var item in res.DialogSelection.Modes)
                {
                    if (item.SearchRequest == "DialogSearchDiagnosisInvestigation")
                    {
                        // Enum values come back in declaration order, so IndexOf below returns a
                        // column position, e.g. Index maps to 3.
                        List<ErgebnisIndexAuswahlDiagnoseUntersuchung> indexing =
                            Enum.GetValues(typeof(ErgebnisIndexAuswahlDiagnoseUntersuchung))
                                .Cast<ErgebnisIndexAuswahlDiagnoseUntersuchung>()
                                .ToList();
                        // A matching mode without initial entries ends the search; the remaining
                        // modes are not examined.
                        if (item.InitialEntries == null)
                        {
                            break;
                        }
                        foreach (var eintrag in item.InitialEntries.Eintraege)
                        {
                            var erg = new AuswahlDiagnoseUntersuchung();
                            erg.Bezeichnung = eintrag.Texte[
                                indexing.IndexOf(ErgebnisIndexAuswahlDiagnoseUntersuchung.Bezeichnung)];
                            erg.Index = eintrag.Texte[indexing.IndexOf(ErgebnisIndexAuswahlDiagnoseUntersuchung.Index)];
                            // For Diagnose and Untersuchung the Art is fixed; for other kinds it
                            // is read from column 2 of the entry.
                            if (_art == AnfrageArt.Diagnose)
                            {
                                erg.Art = "diagnosen";
                            }
                            else if (_art == AnfrageArt.Untersuchung)
                            {
                                erg.Art = "untersuchungen";
                            }
                            else
                            {
                                erg.Art = eintrag.Texte[indexing.IndexOf(ErgebnisIndexAuswahlDiagnoseUntersuchung.Objekt)];
                            }

                            // Long rows carry the codes at columns 5 and 6, while rows of three or
                            // four texts carry them at columns 1 and 2. Example: a row of seven
                            // texts yields ICD10 = Texte[5], a row of three yields ICD10 =
                            // Texte[1], and shorter rows leave both codes unset.
                            if (eintrag.Texte.Count > 4)
                            {
                                erg.ICD10 = eintrag.Texte[indexing.IndexOf(ErgebnisIndexAuswahlDiagnoseUntersuchung.ICD10)];
                                erg.ICD9 = eintrag.Texte[indexing.IndexOf(ErgebnisIndexAuswahlDiagnoseUntersuchung.ICD9)];
                            }
                            else if (eintrag.Texte.Count > 2)
                            {
                                erg.ICD10 = eintrag.Texte[1];
                                erg.ICD9 = eintrag.Texte[2];
                            }

                            ergebnisse.Add(erg);
                        }

                        break;
                    }
                }
            }

            return ergebnisse;
        }

        /// <summary>
        /// Runs a search and maps each SearchResult entry using the columns of
        /// ErgebnisIndexSucheDiagnoseUntersuchung. If some entry's Bezeichnung equals the input
        /// exactly, only the first such entry is returned; otherwise all entries are. A null or
        /// incomplete answer gives an empty list.
        /// </summary>
        public static List<DiagnoseUntersuchung> SucheDiagnoseUntersuchungLaborwert(
            string _eingabe,
            AnfrageArt _art,
            Proposal _proposal,
            A[] _contextObject = null)
        {
            var ergebnisse = new List<DiagnoseUntersuchung>();
            Result res = SuchAnfrage(_eingabe, _art, _proposal, _contextObject);
            if (res != null && res.SearchResult != null && res.SearchResult.Eintraege != null)
            {
                List<ErgebnisIndexSucheDiagnoseUntersuchung> indexing =
                    Enum.GetValues(typeof(ErgebnisIndexSucheDiagnoseUntersuchung))
                        .Cast<ErgebnisIndexSucheDiagnoseUntersuchung>()
                        .ToList();
                foreach (var eintrag in res.SearchResult.Eintraege)
                {
                    var erg = new DiagnoseUntersuchung();
                    erg.Bezeichnung = eintrag.Texte[indexing.IndexOf(ErgebnisIndexSucheDiagnoseUntersuchung.Bezeichnung)];
                    if (_art == AnfrageArt.Diagnose)
                    {
                        erg.Art = "diagnosen";
                    }
                    else if (_art == AnfrageArt.Untersuchung)
                    {
                        erg.Art = "untersuchungen";
                    }
                    else if (_art == AnfrageArt.Laborwert)
                    {
                        erg.Art = "laborwerte";
                    }
                    else
                    {
                        erg.Art = eintrag.Texte[indexing.IndexOf(ErgebnisIndexSucheDiagnoseUntersuchung.Objekt)];
                    }

                    if (eintrag.Texte.Count > 4)
                    {
                        erg.ICD10 = eintrag.Texte[indexing.IndexOf(ErgebnisIndexSucheDiagnoseUntersuchung.ICD10)];
                        erg.ICD9 = eintrag.Texte[indexing.IndexOf(ErgebnisIndexSucheDiagnoseUntersuchung.ICD9)];
                    }
                    else if (eintrag.Texte.Count > 2)
                    {
                        erg.ICD10 = eintrag.Texte[1];
                        erg.ICD9 = eintrag.Texte[2];
                    }

                    ergebnisse.Add(erg);
                }

                // Nur den exakten Treffer zurückgeben.
                var exakt = new List<DiagnoseUntersuchung>();
                foreach (var erg in ergebnisse)
                {
                    // The comparison is ordinal and case-sensitive; e.g. input "X" with entries
                    // "X" and "X Y" returns only "X", while input "x" returns both.
                    if (erg.Bezeichnung == _eingabe)
                    {
                        exakt.Add(erg);
                        return exakt;
                    }
                }
            }

            return ergebnisse;
        }

        /// <summary>
        /// Writes the search text into every "$xmlSearchCriterion" placeholder entry; a request
        /// without that entry stays unchanged.
        /// </summary>
        public static void ErgaenzeEingabe(ref Request _request, string _eingabe)
        {
            foreach (var item in _request.DataCollection)
            {
                if ((item as Data).N == "$xmlSearchCriterion")
                {
                    (item as Data).Text = _eingabe;
                }
            }
        }

        /// <summary>
        /// Writes the context text into every "$xmlContextField" placeholder entry, matched by name
        /// like the search criterion.
        /// </summary>
        public static void ErgaenzeKontextField(ref Request _request, string _kontext)
        {
            foreach (var item in _request.DataCollection)
            {
                if ((item as Data).N == "$xmlContextField")
                {
                    (item as Data).Text = _kontext;
                }
            }
        }

        /// <summary>
        /// Appends one new D per element of _contextObject, copying N and I, to the Ref list of
        /// every "$xmlContextObject" entry. If the request has no such entry, one is created and
        /// appended, even for an empty array. A null array throws at Count(), so callers check for
        /// null first.
        /// </summary>
        public static void ErgaenzeKontextObject(ref Request _request, A[] _contextObject)
        {
            var found = false;
            foreach (var item in _request.DataCollection)
            {
                if ((item as Data).N == "$xmlContextObject")
                {
                    found = true;
                    var rItem = item as Data;

                    for (var i = 0; i < _contextObject.Count(); i++)
                    {
                        var r = new D();
                        r.N = _contextObject[i].N;
                        r.I = _contextObject[i].I;
                        rItem.Ref.DCollection.Add(r);
                    }
                }
            }

            if (!found)
            {
                var rItem = new Data();
                rItem.N = "$xmlContextObject";

                for (var i = 0; i < _contextObject.Count(); i++)
                {
                    var r = new D();
                    r.N = _contextObject[i].N;
                    r.I = _contextObject[i].I;
                    rItem.Ref.DCollection.Add(r);
                }

                _request.DataCollection.Add(rItem);
            }
        }

        /// <summary>
        /// Builds a search request from the search template. A given proposal replaces the
        /// template's one, context objects are prefixed with the root, the class follows _art, and
        /// the input is written into the search criterion. Kinds without a branch, such as Person,
        /// keep the template's class.
        /// </summary>
        public static Result SuchAnfrage(string _eingabe, AnfrageArt _art, Proposal _proposal, A[] _contextObject)
        {
            var reader = new StringReader(ResourceNormrisk.SucheTemplate);
            var s = new XmlSerializer(typeof(Request));
            var request = (Request)s.Deserialize(reader);

            if (_proposal != null)
            {
                request.Proposal = _proposal;
            }

            if (_contextObject != null)
            {
                // Context paths start at the root "/": e.g. [x, y] becomes ["/", x, y], while an
                // array already starting with "/", or an empty one, is passed on unchanged.
                if (_contextObject.Count() > 0 && _contextObject[0].N != "/")
                {
                    var o = new A();
                    o.N = "/";
                    List<A> objects = _contextObject.ToList();
                    objects.Insert(0, o);
                    _contextObject = objects.ToArray();
                }

                ErgaenzeKontextObject(ref request, _contextObject);
            }

            if (_art == AnfrageArt.Beruf)
            {
                request.Class = "DialogSearchOccuption";
            }
            else if (_art == AnfrageArt.Medikament)
            {
                request.Class = "DialogSearchLaboratory";
            }
            else if (_art == AnfrageArt.Sport)
            {
                request.Class = "DialogSearchSport";
            }
            else if (_art == AnfrageArt.Diagnose)
            {
                request.Class = "DialogSearchDiagnosis";
            }
            else if (_art == AnfrageArt.DiagnoseUntersuchung)
            {
                request.Class = "DialogSearchDiagnosisInvestigation";
            }
            else if (_art == AnfrageArt.Untersuchung)
            {
                request.Class = "DialogSearchInvestigation";
            }
            else if (_art == AnfrageArt.Laborwert)
            {
                request.Class = "DialogSearchLaboratory";
            }
            else if (_art == AnfrageArt.Gruppenvertragspartner)
            {
                request.Class = "DialogSelectionContrPartnerGroupIns";
                // The partner search drops the second Data entry of the search template by
                // position, so this depends on the template's entry order.
                request.DataCollection.RemoveAt(1);
            }

            // With empty input the template's criterion stays as it is; both branches then send
            // the request.
            if (_eingabe.Length > 0)
            {
                ErgaenzeEingabe(ref request, _eingabe);
                return NormRiskAufruf(request);
            }

            return NormRiskAufruf(request);
        }

        /// <summary>
        /// Builds a selection request from the selection template. For Beruf, Medikament and Sport
        /// it returns null without calling the helper; other kinds set their class, with Diagnose
        /// and DiagnoseUntersuchung sharing one. The context field and context objects are filled
        /// when given, and unlike SuchAnfrage the objects are not prefixed with "/".
        /// </summary>
        public static Result AuswahlAnfrage(string _kontext, AnfrageArt _art, Proposal _proposal, A[] _contextObject)
        {
            var reader = new StringReader(ResourceNormrisk.AuswahlTemplate);
            var s = new XmlSerializer(typeof(Request));
            var request = (Request)s.Deserialize(reader);

            if (_proposal != null)
            {
                request.Proposal = _proposal;
            }

            if (_art == AnfrageArt.Beruf)
            {
                return null;
            }

            if (_art == AnfrageArt.Medikament)
            {
                return null;
            }

            if (_art == AnfrageArt.Sport)
            {
                return null;
            }

            if (_art == AnfrageArt.Diagnose)
            {
                request.Class = "DialogDynSelectionDiagnosisInvestigation";
            }
            else if (_art == AnfrageArt.DiagnoseUntersuchung)
            {
                request.Class = "DialogDynSelectionDiagnosisInvestigation";
            }
            else if (_art == AnfrageArt.Untersuchung)
            {
                request.Class = "DialogDynSelectionInvestigation";
            }
            else if (_art == AnfrageArt.Laborwert)
            {
                request.Class = "TestSelectionLaboratory";
            }
            else if (_art == AnfrageArt.Gruppenvertragspartner)
            {
                request.Class = "DialogSelectionContrPartnerGroupIns";
            }

            if (_kontext != null)
            {
                ErgaenzeKontextField(ref request, _kontext);
            }

            if (_contextObject != null)
            {
                ErgaenzeKontextObject(ref request, _contextObject);
            }

            return NormRiskAufruf(request);
        }

        /// <summary>
        /// Lists the group-contract partners: one search with empty input yields entries in the
        /// DialogSelection modes, and each entry with texts costs one more helper process call for
        /// its details. Entries whose detail answer lacks VERTRAGSPARTNER_GV are skipped, and a
        /// missing Geschlossen value defaults to "0".
        /// </summary>
        public List<VertragspartnerGV> LiefereGruppenvertragspartner()
        {
            var erg = new List<VertragspartnerGV>();

            var allResult = SuchAnfrage(string.Empty, AnfrageArt.Gruppenvertragspartner, null, null);

            if (allResult == null || allResult.DialogSelection == null || allResult.DialogSelection.Modes == null)
            {
                return erg;
            }

            foreach (var mode in allResult.DialogSelection.Modes.Where(mode => mode.InitialEntries != null))
            {
                foreach (var eintrag in mode.InitialEntries.Eintraege.Where(eintrag => eintrag.Texte != null))
                {
                    // Reassigning allResult does not disturb the loops: the Modes collection being
                    // enumerated was read before the first reassignment.
                    allResult = GetVertragsPartnerData(eintrag);

                    if (allResult != null && allResult.VERTRAGSPARTNER_GV != null)
                    {
                        if (allResult.VERTRAGSPARTNER_GV.Geschlossen == null)
                        {
                            allResult.VERTRAGSPARTNER_GV.Geschlossen = "0";
                        }

                        erg.Add(allResult.VERTRAGSPARTNER_GV);
                    }
                }
            }

            return erg;
        }

        /// <summary>
        /// Zusatzinfos zu diesem Eintrag holen.
        /// </summary>
        public static Result GetVertragsPartnerData(H eintrag)
        {
            // The first text of the entry becomes the partner name and goes through
            // ErgaenzeGruppenvertragspartner, so "&" turns into "und" before the query.
            var reader = new StringReader(ResourceNormrisk.WissensbasisAnfrageVertragspartnerGvTemplate);
            var s = new XmlSerializer(typeof(Request));
            var request = (Request)s.Deserialize(reader);
            ErgaenzeGruppenvertragspartner(ref request, eintrag.Texte[0]);

            return NormRiskAufruf(request);
        }
    }

    /// <summary>
    /// Typed wrapper over ArrayList: Add(Data) returns the added object for chaining, Add() appends
    /// a new empty Data, and the indexer casts to Data. ArrayList.Add(object) stays callable, and
    /// enumeration yields object, so foreach over it needs a cast per item.
    /// </summary>
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class DataCollection : ArrayList
    {
        public Data Add(Data obj)
        {
            base.Add(obj);
            return obj;
        }

        public Data Add()
        {
            return Add(new Data());
        }

        public new void Insert(int index, Data obj)
        {
            base.Insert(index, obj);
        }

        public void Remove(Data obj)
        {
            base.Remove(obj);
        }

        /// <summary>
        /// The getter casts, so an element that is not a Data throws InvalidCastException.
        /// </summary>
        public new Data this[int index]
        {
            get
            {
                return (Data)base[index];
            }
            set
            {
                base[index] = value;
            }
        }
    }
}
