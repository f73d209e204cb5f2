/*
 * Serves a bAV group offer over WCF, built around a BT_BAVSerienangebot batch. load, save and calc
 * wrap the input-field handling of the generic base class. getPDF reloads the batch from a Base64
 * "Stapel:" entry, parses one CSV data row into it, prints, and returns a 23-slot string list plus
 * Excel rows and error rows. erstelleGruppenangebot reloads the batch the same way and combines
 * per-row headers, results, Excel rows and error rows into CSV names, workbooks, a group print and
 * an error workbook. The _Pac methods hand each row to the thread pool and wait until every result
 * slot is filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Service.Leben;
using System.ServiceModel.Activation;
using System.ServiceModel;
using SYRIVO.Net.BL.BAVSerienangebot;
using SYRIVO.Net.BL.BavBasis;
using System.IO;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavSerienangebotBasis;

namespace SYRIVO.Service
{
    /// <summary>
    /// The base class S&lt;BT_BAVSerienangebot, calcErfassungsfeldInfos_Return_bAV&gt; supplies
    /// load, save, doCalc and DoRoundTrip. The methods here mostly wrap those calls in a Response
    /// for the CallPara and pass any exception to allg_helper.Handle_Exception, with an
    /// ErrorSources value and a label naming the method. IncludeExceptionDetailInFaults lets WCF
    /// put exception details into faults sent to the client.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class Service_bAVGruppenangebot_Neu : S<BT_BAVSerienangebot, calcErfassungsfeldInfos_Return_bAV>, IService_bAVGruppenangebot_Neu
    {
        // globale Konstanten
        // Die Indexe der Felder, die beim rundTrip von dem Service zurück ans CoConPC 
        // als Gruppenausgabe für die Einzelangebote zurückgegeben werden
        private const int INDEX_DATEINAME_CALNEDEX = 4;
        /// <summary>
        /// Slot indices into the 23-element list that getPDF returns: slot 4 holds the calnedex
        /// file name and this slot its Base64 content. Slot 3 receives exception text when getPDF
        /// fails.
        /// </summary>
        private const int INDEX_DATEIINHALT_CALNEDEX = 5;
        // Die Indexe der Felder, die aufgefüllt werden, wenn das Gruppenangebot erstellt wird
        private const int INDEX_DATEINAME_PDF = 0;
        /// <summary>
        /// Slot 0 gets the file name returned by printing and slot 1 the Base64 of the printed
        /// bytes, or an empty string when printing reported failure.
        /// </summary>
        private const int INDEX_DATEIINHALT_PDF = 1;
        /// <summary>
        /// Each even/odd pair from 10 to 22 holds a CSV header line and its result line. getPDF
        /// always writes the header when there is no fatal error, but writes the result only when
        /// the logger reports no errors at all.
        /// </summary>
        private const int INDEX_UEBERSCHRIFT_VERTRAGSWERTE = 10;
        private const int INDEX_VERTRAGSWERTE = 11;
        private const int INDEX_UEBERSCHRIFT_BEITRAGSENTWICKLUNG = 12;
        private const int INDEX_BEITRAGSENTWICKLUNG = 13;
        private const int INDEX_UEBERSCHRIFT_RUECKKAUFSWERT = 14;
        private const int INDEX_RUECKKAUFSWERT = 15;
        private const int INDEX_UEBERSCHRIFT_TODESFALLLEISTUNG = 16;
        private const int INDEX_TODESFALLLEISTUNG = 17;
        private const int INDEX_UEBERSCHRIFT_LISTENANMELDUNG = 18;
        private const int INDEX_LISTENANMELDUNG = 19;
        /// <summary>
        /// Holds the Base64 of the list bytes produced by printing, filled only when those bytes
        /// are non-null.
        /// </summary>
        private const int INDEX_DRUCK_XML = 20;
        private const int INDEX_UEBERSCHRIFT_BARWERTAUSSCHUETTUNG = 21;
        private const int INDEX_BARWERTAUSSCHUETTUNG = 22;

        /// <summary>
        /// Sizes csvueberschriften and csvfuss in erstelleGruppenangebot, one slot for each of the
        /// six names in dateinamenCSV.
        /// </summary>
        private const int ANZAHL_AUSGABECSVS = 6;
        private const int INDEX_LISTENANMELDUNG_EXCEL = 20;

        private const bool AUSGABE_VERTRAGSWERTE = true;
        private const bool AUSGABE_BEITRAGSENTWICKLUNG = true;
        private const bool AUSGABE_TODESFALLLEISTUNG = false;
        private const bool AUSGABE_RUECKKAUFSWERTE = true;
        private const bool AUSGABE_BARWERTAUSSCHUETTUNG = true;
        private const bool AUSGABE_LISTENANMELDUNG = true;
        private const bool AUSGABE_LISTENANMELDUNG_EXCEL = true;

        // globale Variablen
        private Boolean ausgabe_Listenanmeldung_xls = false;
        private Boolean ausgabe_Listenanmeldung_csv = false;
        private Boolean auggabe_Vertragswerte_csv;
        private Boolean ausgabe_Beitragsentwicklung_csv;
        private Boolean ausgabe_Rueckkaufswerte;
        // Mono's GDI+ (libgdiplus) crashes when two prints run at once: the rows of getPDF_Pac print one at a time.
        private static readonly object druckSperre = new object();

        /// <summary>
        /// Hands base.load a delegate that builds the starting key/value pairs from addData and
        /// returns only the second element of the base result. Failures leave r.data unset and are
        /// reported through Handle_Exception.
        /// </summary>
        public Response<Dictionary<string, List<calcReturn>>> load(CallPara cp, List<BT_ErfassungsfeldInfo> dt, Byte[] Bipro, object[] addData)
        {
            Response<Dictionary<string, List<calcReturn>>> r = new Response<Dictionary<string, List<calcReturn>>>(cp);
            try {
                r.data = base.load(cp, dt, Bipro, 
                    () => {
                        var g = new Dictionary<string, string>();
                        // If loadAddData reports false, the dictionary gets a single default,
                        // "ctrl_AA_00" = "Allgemein", so base.load never receives an empty set
                        // from this path.
                        if (!helper.loadAddData(addData, g)) {
                            g["ctrl_AA_00"] = "Allgemein";
                        }
                        return g;
                    }
                ).Item2;
            } catch (Exception e) {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, e, ErrorSources.BAVGruppenangebot_Service, "load:");
            }
            return r;
        }

        /// <summary>
        /// Thin wrapper around base.save. addData is accepted for the service contract but not
        /// passed on.
        /// </summary>
        public Response<byte[]> save(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData) {
            Response<byte[]> r = new Response<byte[]>(cp);
            try {
                r.data = base.save(cp, dt);
            } catch (Exception e) {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, e, ErrorSources.BAVGruppenangebot_Service, "save:");
            }
            return r;
        }

        /// <summary>
        /// Runs the base calculation in one of two modes and casts each typed result back to
        /// calcReturn.
        /// </summary>
        public Response<List<calcReturn>> calc(CallPara cp, List<BT_ErfassungsfeldInfo> dt, object[] addData) {
            Response<List<calcReturn>> ret = new Response<List<calcReturn>>(cp);
            // Pre-set to an empty list so a failure before doCalc assigns still returns a list
            // rather than null.
            ret.data = new List<calcReturn>();
            try {
                // The mode is "Gesundheit" when addData contains the string "Check", otherwise
                // "Produkt". For example, {"Check"} selects the health check and {"x"} selects the
                // product calculation.
                ret.data = this.doCalc<calcErfassungsfeldInfos_Return_bAV>(cp, dt, null, addData.Contains( "Check") ? "Gesundheit" : "Produkt", 
                    // letzten Parameter leer lassen
                    (i, r) => {
                        // The inner catch reports a failed risk check into ret but lets doCalc
                        // continue, so the other results still come back.
                        try {
                            if (addData.Contains("Check")) {
                                r.Ausgabe = i.RisikoPruefung();
                                r.Corrs = new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[] { i.GetTabErfassungsfeld("Gesundheit", true), });
                            }
                        } catch (Exception e) {
                            allg_helper.Handle_Exception(
                                cp, Guid.Empty, ret, e, ErrorSources.BAVGruppenangebot_Service, "RechteSeite_Ergebnis");
                        }
                        
                    }
                ).Select(x => (calcReturn)x).ToList();
            } catch (Exception e) {
                allg_helper.Handle_Exception(cp, Guid.Empty, ret, e, ErrorSources.BAVGruppenangebot_Service, "calc");
            }
            return ret;
        }

        /// <summary>
        /// r.data starts as true and nothing here changes it. The round trip runs with a callback
        /// returning false, and any exception goes to Handle_Exception.
        /// </summary>
        public Response<bool> gespruefOhne(CallPara cp, List<BT_ErfassungsfeldInfo> dt) {
            Response<bool> r = new Response<bool>(cp);
            r.data = true;
            try {
                var bl = base.DoRoundTrip(cp, dt, null, false, 
                    (i) => {
                        return false;
                    }
                ).Item1;
            } catch (Exception e) {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, e, ErrorSources.BAVGruppenangebot_Service, "gespruefOhne");
            }
            return r;
        }

        /// <summary>
        /// Runs a round trip to get the business object and lets it write its output values into
        /// dt. Only then does it save dt, so the saved bytes include those values.
        /// </summary>
        public Response<byte[]> AngeboteErstellen(CallPara cp, List<BT_ErfassungsfeldInfo> dt) {
            Response<byte[]> r = new Response<byte[]>(cp);
            try {
                var bl = base.DoRoundTrip(cp, dt, null, false, 
                    (i) => {
                        return false;
                    }
                ).Item1;
                // Must run before base.save, because save serializes dt and would otherwise miss
                // the values set here.
                bl.WerteFuerAusgabeSetzen(dt);
                r.data = base.save(cp, dt);
            } catch (System.Exception e) {
                allg_helper.Handle_Exception(cp, Guid.Empty, r, e, ErrorSources.BAVSerienangebot_Service, "Angebot erstellen");
            }
            return r; 
        }

        /// <summary>
        /// gibt die Bestandsaktionen zurück
        /// </summary>
        public Response<List<string[]>> getBestandsaktionen(CallPara cp) {
            // Always returns an empty list; this service offers no stock actions.
            return new Response<List<string[]>>(cp) {
                data = new List<string[]>()
            };
        }

        /// <summary>
        /// Die Funktion sucht den zu einem Ueberschrift-Namen gehoerigen Index aus einer Tabelle mit mehreren Ueberschriften heraus
        /// </summary>
        private int findByHeader(string headerName, string[] header) {
            // Linear scan with a current-culture, case-insensitive match that returns the first
            // hit. For header {"Name","Alter"} and headerName "alter" the result is 1; with no
            // match it is -1.
            for (int i = 0; i < header.Length; i++) {
                if (header[i].Equals(headerName, StringComparison.CurrentCultureIgnoreCase)) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Converts an uploaded XLSX byte array to CSV text. It has no try/catch, so reader errors
        /// pass to the caller.
        /// </summary>
        public Response<string> XLSXnachCSV(CallPara cp, Byte[] feld) {
            Response<string> res = new Response<string>(cp);
            var reader = new BT_ExcelReader(feld);
            res.data = reader.zuCSVkonvertieren();
            return res;
        }

        /// <summary>
        /// Computes one employee row. It returns the 23-slot string list, two Excel row sets, the
        /// logger's error rows and a flag for fatal errors. The tuple is built even when an
        /// exception occurs, so callers always get all four parts.
        /// </summary>
        public Response<Tuple<List<string>, string[][], string[][], bool>> getPDF(CallPara cp, string[] Akt, string[] header, string[] data) {
            byte[] calnedex = null;
            Response<Tuple<List<string>, string[][], string[][], bool>> r = new Response<Tuple<List<string>, string[][], string[][], bool>>(cp);
            // 23 null slots, indices 0–22, enough for INDEX_BARWERTAUSSCHUETTUNG = 22. Slots never
            // written stay null.
            List<string> ret = new List<string>(new string[23]);
            // Slot 0 receives the Listenanmeldung rows and slot 1 the Vertragswerte rows.
            // erstelleGruppenangebot reads excelwerte[0] and excelwerte[1] in the same order.
            string[][] excelErgebnis = new string[2][]; // erstellte Excels
            string[][] excelFehler = null;
            bool enthaeltFehler = false;
            try {
                BT_BAVSerienangebot stapel = new BT_BAVSerienangebot();
                // Picks the first Akt entry starting with "Stapel:", drops those 7 characters and
                // Base64-decodes the rest into the batch stream. If no entry matches, Substring
                // runs on null and the catch fills slot 3.
                System.IO.MemoryStream ms = new System.IO.MemoryStream(Convert.FromBase64String(Akt.FirstOrDefault(x => x.StartsWith("Stapel:")).Substring(7)));
                stapel.LadeStream(ms);
                //setze bestimmte Felder 
                bool result = stapel.TryParseCSVDaten(header, data);
                // Fatal parse errors skip printing and every output slot below, while the error
                // rows are still collected for the caller.
                enthaeltFehler = stapel.Logger.EnthaeltFataleFehler;
                // Clears the loaded Vermittler and sets one from the first entry the caller's
                // CallPara yields, so the row uses the current caller's data, not the data stored
                // in the batch.
                stapel.Antrag.Vermittler.Clear();
                var anBl = new BT_BasisOF(stapel.Antrag);
                var elemente = BT_VermittlerBL.GetVermittlerErfassungsfelder(anBl);
                Logger.mergeNLDs2Idiots(elemente, cp);
                BT_VermittlerBL.SetWertVermittler(anBl, elemente.FirstOrDefault());
                SYRIVO.Net.Service.Leben.Base<BT_BAVSerienangebot>.setNLD(stapel, cp); // Hack: setzt die Nummern dann auch wieder wie gehabt neu auf
                byte[] vertragsExcel = null;
                byte[] listenExcel = null;
                string listenExcelDateiname = null;
                if (!enthaeltFehler) {
                    // The call with true comes before printing and the call with false after it.
                    // All CSV and Excel outputs below are therefore built after the false call.
                    stapel.RALDATORGebuehrenSerienangebot(true);
                    // Only the print call is held under the shared static lock; parsing and CSV
                    // building still run in parallel across rows.
                    lock (druckSperre)
                        result = stapel.TryErzeugeDruckausgabe(out vertragsExcel, out listenExcelDateiname, out listenExcel);
                    stapel.RALDATORGebuehrenSerienangebot(false);
                }
                if (!enthaeltFehler) {
                    if (vertragsExcel != null)
                        ret[INDEX_DATEINAME_PDF] = listenExcelDateiname;
                    // result is the print outcome, so a failed print leaves slot 1 as an empty
                    // string rather than null.
                    if (result)
                        ret[INDEX_DATEIINHALT_PDF] = Convert.ToBase64String(vertragsExcel); // Dateiinhalt
                    else
                        ret[INDEX_DATEIINHALT_PDF] = String.Empty;
                    // XML mit der Liste 
                    if (listenExcel != null)
                        ret[INDEX_DRUCK_XML] = Convert.ToBase64String(listenExcel); // Listenanmeldung im DXML-Format
                                                                              // calnedex-Datei wird direkt mit ausgegeben mit dem gleichen Namen wie die Vertragswerte CSVS
                    result = stapel.TryErzeugeCalneDexDatei(out calnedex);
                    // Replaces the last four characters of the print file name. "Werte.pdf", for
                    // example, becomes "Werte.calnedex". A blank name leaves slot 4 null.
                    if (!String.IsNullOrWhiteSpace(listenExcelDateiname))
                        ret[INDEX_DATEINAME_CALNEDEX] = listenExcelDateiname.Substring(0, listenExcelDateiname.Length - 4) + ".calnedex";
                    if (result)
                        ret[INDEX_DATEIINHALT_CALNEDEX] = Convert.ToBase64String(calnedex); // Dateiinhalt
                    else
                        ret[INDEX_DATEIINHALT_CALNEDEX] = String.Empty;
                }
                BT_Ausgabe output;
                BT_ExcelAusgabeSeite listenBerechnung = null;
                // Taken after parsing and printing, so it includes errors from both steps. It is
                // also taken when fatal errors skip the outputs.
                excelFehler = stapel.Logger.ExcelFehlerZeilenErzeugen();
                if (!enthaeltFehler) {
                    //erstellen vom csvs von der Vertragswerteausgabe
                    output = new BT_AusgabeVertragswerte(stapel.Antrag);
                    ret[INDEX_UEBERSCHRIFT_VERTRAGSWERTE] = output.UeberschriftenCSVZeile();
                    // Header lines are always written; result lines only when the logger has no
                    // errors at all, not just no fatal ones.
                    if(!stapel.Logger.EnthaeltFehler)
                        ret[INDEX_VERTRAGSWERTE] = output.ErgebnisseCSVZeile();
                    // neues ExcelErgebnisArray für die Ausgabewerte
                    listenBerechnung = new BT_AusgabeVertragswerteXLSX(stapel.Antrag);
                    // Row data for the Vertragswerte workbook, taken independently of the logger's
                    // error state.
                    excelErgebnis[1] = listenBerechnung.Ergebnisse;

                    //erstellen vom csvs von der Beitragsentwicklung
                    output = new BT_AusgabeBeitragsentwicklung(stapel.Antrag);
                    ret[INDEX_UEBERSCHRIFT_BEITRAGSENTWICKLUNG] = output.UeberschriftenCSVZeile();
                    if (!stapel.Logger.EnthaeltFehler)
                        ret[INDEX_BEITRAGSENTWICKLUNG] = output.ErgebnisseCSVZeile();

                    //erstellen vom csvs von der Rueckkaufswert
                    output = new BT_AusgabeRueckkaufswert(stapel.Antrag);
                    ret[INDEX_UEBERSCHRIFT_RUECKKAUFSWERT] = output.UeberschriftenCSVZeile();
                    if (!stapel.Logger.EnthaeltFehler)
                        ret[INDEX_RUECKKAUFSWERT] = output.ErgebnisseCSVZeile();

                    //erstellen vom csvs von der Barwertaussschuettung
                    output = new BT_AusgabeBarwertausschuettung(stapel.Antrag);
                    ret[INDEX_UEBERSCHRIFT_BARWERTAUSSCHUETTUNG] = output.UeberschriftenCSVZeile();
                    if (!stapel.Logger.EnthaeltFehler)
                        ret[INDEX_BARWERTAUSSCHUETTUNG] = output.ErgebnisseCSVZeile();

                    output = new BT_Listenanmeldung(stapel.Antrag);
                    ret[INDEX_UEBERSCHRIFT_LISTENANMELDUNG] = output.UeberschriftenCSVZeile();
                    if (!stapel.Logger.EnthaeltFehler)
                        ret[INDEX_LISTENANMELDUNG] = output.ErgebnisseCSVZeile();

                    // Excelzeilen für die Listenanmeldung
                    if (!stapel.Logger.EnthaeltFehler) {
                        // Chooses the Listenanmeldung page by the batch's Durchfuehrungsweg: DV,
                        // PK and PZ share one layout, while UK, RALDATOR and TALDAZA each have
                        // their own.
                        switch (stapel.Durchfuehrungsweg) {
                            case BT_ST_Durchfuehrungsweg.Direktversicherung:
                            case BT_ST_Durchfuehrungsweg.Pensionskasse:
                            case BT_ST_Durchfuehrungsweg.Pensionszusage:
                                listenBerechnung = new BT_Listenanmeldung_DV_PK_PZ(stapel.Antrag); break;
                            case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
                                // For a Unterstuetzungskasse, the istAuslagerung flag switches
                                // between the RALDATOR and the plain UK page.
                                if (stapel.istAuslagerung)
                                    listenBerechnung = new BT_Listenanmeldung_RALDATOR(stapel.Antrag);
                                else
                                    listenBerechnung = new BT_Listenanmeldung_UK(stapel.Antrag);
                                break;
                            case BT_ST_Durchfuehrungsweg.Pensionsfonds:
                                listenBerechnung = new BT_Listenanmeldung_TALDAZA(stapel.Antrag); break;
                            default:
                                // nix 
                                break;
                        }
                        excelErgebnis[0] = listenBerechnung.Ergebnisse;
                    }
                }

            } catch (Exception ex) {
                // Exception text goes into slot 3 of the list, so it travels back to the caller
                // inside the normal result as well as through Handle_Exception.
                ret[3] = "<EXC>" + ex.ToString();
                allg_helper.Handle_Exception(cp, Guid.Empty, r, ex, ErrorSources.BAVGruppenangebot_PDF, "getPDF");
            }

            r.data = new Tuple<List<string>, string[][], string[][], bool>( ret, excelErgebnis, excelFehler, enthaeltFehler);

            return r;
        }

        /// <summary>
        /// Builds the group outputs from the batch and the per-row data. It takes no lock and has
        /// no try/catch, so exceptions pass to the caller. The returned tuple holds the CSV names,
        /// group print, pass-through arrays, the two workbooks, the list workbook name, the error
        /// workbook and the second print output.
        /// </summary>
        public Response<Tuple<string[], byte[], string[][][], byte[][], string, byte[], byte[]>> erstelleGruppenangebot(CallPara cp, string stapel,
            string[][] ueberschriften, string[][] einzelergebnisse, string[] CalneDexString, string[][][] excelwerte, string[][][] fehler) {
            Response<Tuple<string[], byte[], string[][][], byte[][], string, byte[], byte[]>> r = new Response<Tuple<string[], byte[], string[][][], byte[][], string, byte[], byte[]>>();
            BT_BAVSerienangebot bestand = new BT_BAVSerienangebot();
            byte[] gruppenPDF = null;
            byte[] notfallListe = null;
            byte[][] excelergebnisse = new byte[2][];
            // Names in the order used by the csvueberschriften and csvfuss slots 0–5. An empty
            // name marks an output that was not requested.
            string[] dateinamenCSV = new string[6] {
                "Vertragswerte.csv",
                "Beitragsentwicklung.csv",
                "Rueckkaufswert.csv",
                "Todesfallleistung.csv",
                "Listenanmeldung.csv",
                "Barwertausschüttung.csv"};
            // Drops the first seven characters, the length of the "Stapel:" prefix that getPDF
            // strips, before Base64-decoding.
            System.IO.MemoryStream ms = new System.IO.MemoryStream(Convert.FromBase64String(
                stapel.Substring(7)));
            bestand.LadeStream(ms);
            // Same Vermittler reset as in getPDF, so the group documents carry the current
            // caller's data.
            bestand.Antrag.Vermittler.Clear();
            var anBl = new BT_BasisOF(bestand.Antrag);
            var elemente = BT_VermittlerBL.GetVermittlerErfassungsfelder(anBl);
            Logger.mergeNLDs2Idiots(elemente, cp);
            BT_VermittlerBL.SetWertVermittler(anBl, elemente.FirstOrDefault());
            SYRIVO.Net.Service.Leben.Base<BT_BAVSerienangebot>.setNLD(bestand, cp); // Hack: setzt die Nummern dann auch wieder wie gehabt neu auf

            // Dateinamen der einzelnen Excelaufbauten festlegen
            string listenExcelDateiname = string.Empty;
            // The list workbook name is set only when the batch requests the Listenanmeldung XLSX.
            // For a Unterstuetzungskasse with istAuslagerung it ends in "Versorgungskasse".
            // Otherwise, or for other Durchfuehrungswege, it stays empty.
            if (bestand.HatDruckanforderung(BT_GanExcelDruckanforderung.ListenanmeldungXlsx))
                switch (bestand.Durchfuehrungsweg) {
                    case BT_ST_Durchfuehrungsweg.Direktversicherung:
                        listenExcelDateiname = "Listenanmeldung_Direktversicherung.xlsx"; break;
                    case BT_ST_Durchfuehrungsweg.Pensionskasse:
                        listenExcelDateiname = "Listenanmeldung_Pensionskasse.xlsx"; break;
                    case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
                        if (bestand.istAuslagerung)
                            listenExcelDateiname = "Listenanmeldung_Versorgungskasse.xlsx";
                        else
                            listenExcelDateiname = "Listenanmeldung_Unterstützungskasse.xlsx";
                        break;
                    case BT_ST_Durchfuehrungsweg.Pensionszusage:
                        listenExcelDateiname = "Listenanmeldung_Pensionszusage.xlsx"; break;
                    case BT_ST_Durchfuehrungsweg.Pensionsfonds:
                        listenExcelDateiname = "Listenanmeldung_Pensionsfonds.xlsx"; break;
                    default:
                        // nix 
                        break;
                }


            // One header array and one footer array for each CSV output.
            string[][] csvueberschriften = new string[ANZAHL_AUSGABECSVS][];
            string[][] csvfuss = new string[ANZAHL_AUSGABECSVS][];

            // Each requested CSV gets its header and footer from its output class. An unrequested
            // one gets an empty name and empty arrays, so every slot is non-null.
            if (bestand.HatDruckanforderung(BT_GanExcelDruckanforderung.VertragswerteCsv)) {
                BT_Ausgabe vertragsausgabe = new BT_AusgabeVertragswerte(bestand.Antrag);
                csvueberschriften[0] = vertragsausgabe.CSVKopf;
                csvfuss[0] = vertragsausgabe.CSVFuss;
            } else {
                dateinamenCSV[0] = String.Empty;
                csvueberschriften[0] = new string[0];
                csvfuss[0] = new string[0];
            }
            if (bestand.HatDruckanforderung(BT_GanExcelDruckanforderung.BeitragsentwicklungCsv)) {
                BT_Ausgabe beitragsAusgabe = new BT_AusgabeBeitragsentwicklung(bestand.Antrag);
                csvueberschriften[1] = beitragsAusgabe.CSVKopf;
                csvfuss[1] = beitragsAusgabe.CSVFuss;
            } else {
                dateinamenCSV[1] = String.Empty;
                csvueberschriften[1] = new string[0];
                csvfuss[1] = new string[0];
            }
            if (bestand.HatDruckanforderung(BT_GanExcelDruckanforderung.RueckkaufswerteCsv)) {
                BT_Ausgabe rueckkaufsausgabe = new BT_AusgabeRueckkaufswert(bestand.Antrag);
                csvueberschriften[2] = rueckkaufsausgabe.CSVKopf;
                csvfuss[2] = rueckkaufsausgabe.CSVFuss;
            } else {
                dateinamenCSV[2] = String.Empty;
                csvueberschriften[2] = new string[0];
                csvfuss[2] = new string[0];
            }
            // die Todesfallleistung wird nicht ausgegeben, daher den Dateinamen und die Strukturen zuruecksetzen
            dateinamenCSV[3] = String.Empty;
            csvueberschriften[3] = new string[0];
            csvfuss[3] = new string[0];
            // Slot 4 of each array belongs to the Listenanmeldung CSV.
            if (bestand.HatDruckanforderung(BT_GanExcelDruckanforderung.ListenanmeldungCsv)) {
                BT_Ausgabe listenanmeldungsausgabe = new BT_Listenanmeldung(bestand.Antrag);
                csvueberschriften[4] = listenanmeldungsausgabe.CSVKopf;
                csvfuss[4] = listenanmeldungsausgabe.CSVFuss;
            } else {
                dateinamenCSV[4] = String.Empty;
                csvueberschriften[4] = new string[0];
                csvfuss[4] = new string[0];
            }
            if (bestand.HatDruckanforderung(BT_GanExcelDruckanforderung.BarwertausschuettungCsv)) {
                BT_Ausgabe barwertausschuettungsausgabe = new BT_AusgabeBarwertausschuettung(bestand.Antrag);
                csvueberschriften[5] = barwertausschuettungsausgabe.CSVKopf;
                csvfuss[5] = barwertausschuettungsausgabe.CSVFuss;
            } else {
                dateinamenCSV[5] = String.Empty;
                csvueberschriften[5] = new string[0];
                csvfuss[5] = new string[0];
            }

            // Excelausgabe für die Listenanmeldung neu (wunderhübsch...)
            BT_ExcelAusgabeSeite listenAnmeldung = null;
            // die Zeilen kommen alle auf die Listenanmeldung als letztes
            switch (bestand.Durchfuehrungsweg) {
                case BT_ST_Durchfuehrungsweg.Direktversicherung:
                case BT_ST_Durchfuehrungsweg.Pensionskasse:
                case BT_ST_Durchfuehrungsweg.Pensionszusage:
                    listenAnmeldung = new BT_Listenanmeldung_DV_PK_PZ(bestand.Antrag); break;
                case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
                    if (bestand.istAuslagerung)
                        listenAnmeldung = new BT_Listenanmeldung_RALDATOR(bestand.Antrag);
                    else
                        listenAnmeldung = new BT_Listenanmeldung_UK(bestand.Antrag);
                    break;
                case BT_ST_Durchfuehrungsweg.Pensionsfonds:
                    listenAnmeldung = new BT_Listenanmeldung_TALDAZA(bestand.Antrag); break;
                default:
                    // nix 
                    break;
            }
            // Builds the list workbook from excelwerte[0], the Listenanmeldung rows gathered from
            // getPDF's slot 0. Its name was chosen above under the same request check.
            if (bestand.HatDruckanforderung(BT_GanExcelDruckanforderung.ListenanmeldungXlsx)) {
                // denn Zellerzeugen für die Listenanmeldung
                BT_ExcelWriter liste = new BT_ExcelWriter(
                    listenAnmeldung.ZellenErstellen(excelwerte[0]), listenExcelDateiname);
                // Only the UK, RALDATOR and TALDAZA templates get the batch's own logo. DV, PK and PZ keep
                // the logo already in their template.
                if (bestand.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Direktversicherung &&
                    bestand.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Pensionskasse &&
                    bestand.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Pensionszusage)
                    // es wird nicht die bAV_RaldaTor_UK_P_Liste_V05.xlsx genommen, daher die Graphiken bergeben
                    liste.logoWechseln(bestand.Logo);
                // für die Listenanmeldung die Zellinfos setzen - in diesem Feld nicht vorkanden, daher von dort nehmen
                var zellInfos = listenAnmeldung.FormatInfos();  
                // Format infos are passed to the writer one at a time before the workbook is
                // created, so they apply to the cells built above.
                for (int i = 0; i < zellInfos.Count; i++) {
                    liste.zellInfoEmpfangen(zellInfos[i]);
                }
                excelergebnisse[0] = liste.ExcelMappeErstellen(true); // wahr wenn wallnuß skin
            }

            // dann das die Bestandsausgabe...
            BT_ExcelAusgabeSeite bestandsAusgabe = new BT_AusgabeVertragswerteXLSX(bestand.Antrag);
            // bestandsAusgabe is created even without the XLSX request, because its Ueberschriften
            // also feed the group print below.
            if (bestand.HatDruckanforderung(BT_GanExcelDruckanforderung.VertragswerteXlsx)) {
                BT_ExcelWriter bestands = new BT_ExcelWriter(bestandsAusgabe.ZellenErstellen(excelwerte[1]), "Vertragswerte");
                var zellInfos = bestandsAusgabe.FormatInfos();
                for (int i = 0; i < zellInfos.Count; i++) {
                    bestands.zellInfoEmpfangen(zellInfos[i]);
                }
                excelergebnisse[1] = bestands.ExcelMappeErstellen(false);
            }
             
            // hier den welle wert... aus den 4 gruppendokumentenanforgenrungen des serienantrags... 
            bestand.Daten.Dokumentanforderung.Clear();
            // Replaces the batch's document requests with its group document requests, so the
            // group print produces the group documents.
            bestand.Daten.Dokumentanforderung.AddRange(bestand.Gruppendokumentanforderungen);
            // The group print runs only when the fifth header set from the caller is non-empty.
            // Otherwise gruppenPDF and notfallListe stay null.
            if (ueberschriften[4].Length != 0) {
                bestand.TryErzeugeGruppenDruckausgabe(
                    out gruppenPDF, out notfallListe, bestandsAusgabe.Ueberschriften, excelwerte[1],
                    listenAnmeldung.Ueberschriften, excelwerte[0]);
            }

            // Appends the group-level error rows as one extra block after the per-row blocks.
            // Three incoming blocks, for example, become four, with the group's rows last.
            if (bestand.Logger.EnthaeltFehler) {
                var ms_fehlerExcelZeilen = bestand.Logger.ExcelFehlerZeilenErzeugen();
                var neu = new string[fehler.Length + 1][][];
                for (int i = 0; i < fehler.Length; i++) {
                    neu[i] = fehler[i];
                }
                // Hier die mittlere Sealerfehlerausgabe dazu
                neu[fehler.Length] = ms_fehlerExcelZeilen;
                fehler = neu;
            }
            // Fehlausgabeexel
            byte[] fehlerB = null;
            // The error workbook is built only when at least one block exists; otherwise fehlerB
            // stays null.
            if (fehler.Length != 0) {
                BT_ExcelWriter fehlerExcel = new BT_ExcelWriter(bestand.Logger.ZellenErstellen(fehler), "Fehler_und_Hinweise.xlsx");
                fehlerExcel.zellInfoEmpfangen(bestand.Logger.FormatInfos());
                fehlerB = fehlerExcel.ExcelMappeErstellen(false);
            }

            // The first two arrays are passed back unchanged; the last two are the CSV headers and
            // footers built above.
            string[][][] exchange = new string[4][][] {
                ueberschriften,
                einzelergebnisse,
                csvueberschriften,
                csvfuss
            }; // die Einzelangebotsergebnisse werdern 1:1 weitergenommen, damit das Dokument entsteht

            // Tuple order: CSV names, group print, exchange arrays, workbooks (list,
            // Vertragswerte), list workbook name, error workbook, second print output.
            r.data = new Tuple<string[], byte[], string[][][], byte[][], string, byte[], byte[]>(
                dateinamenCSV, gruppenPDF, exchange, excelergebnisse, listenExcelDateiname, fehlerB, notfallListe);
            return r;
        }

        /// <summary>
        /// Runs getPDF for every data row on the thread pool and returns each row's 23-slot list at
        /// its row's index. The other getPDF results are not returned.
        /// </summary>
        public Response<List<List<string>>> getPDF_Pac(CallPara cp, string[] Akt, string[] header, List<string[]> data_Pc) {
            Response<List<List<string>>> ret = new Response<List<List<string>>>(cp);
            ret.data = new List<List<string>>();
            // Each slot starts as an empty list; a filled slot is recognised by having entries.
            for (int i = 0; i < data_Pc.Count; i++) {
                ret.data.Add(new List<string>());
            }

            AutoResetEvent aure = new AutoResetEvent(false);
            for (int i = 0; i < data_Pc.Count; i++) {
                // Each work item gets its row index with its data, so results land in input order
                // no matter which thread finishes first.
                ThreadPool.QueueUserWorkItem(
                    delegate (object dataO) {
                        var d = dataO as Tuple<int, string[]>;
                        var r = getPDF(cp, Akt, header, d.Item2);
                        // Writes to ret.data and the completion check below both lock ret, so the
                        // check never sees a half-written slot.
                        lock (ret) {
                            ret.data[d.Item1] = r.data.Item1;
                        }
                        aure.Set();
                    }
                    , new Tuple<int, string[]>(i, data_Pc[i]));
            }

            // Each finished row signals the event. The loop wakes on a signal or after one minute
            // and then checks all slots, so a signal merged with another is caught on a later
            // pass. With no rows it returns after the first one-minute wait.
            while (true) {
                try { 
                    aure.WaitOne(new TimeSpan(0, 1, 0));
                }catch {}
                lock (ret) {
                    // getPDF always returns a 23-element list, so a finished row always passes
                    // Count > 0.
                    if (ret.data.All(x => x.Count > 0))
                        break;
                }
                
            }
            return ret;
        }

        /// <summary>
        /// Always returns eight empty strings; no calculation is done here.
        /// </summary>
        public Response<List<string>> getMoney(CallPara cp, string[] Akt, string[] header, string[] data) {
            Response<List<string>> ret = new Response<List<string>>(cp);
            ret.data = new List<string>(new string[] { "", "", "", "", "", "", "", "" });
            return ret;
        }

        /// <summary>
        /// Same fan-out and wait pattern as getPDF_Pac, calling getMoney for each row.
        /// </summary>
        public Response<List<List<string>>> getMoney_Pac(CallPara cp, string[] Akt, string[] header, List<string[]> data_Pc) {
            Response<List<List<string>>> ret = new Response<List<List<string>>>(cp);
            ret.data = new List<List<string>>();
            for (int i = 0; i < data_Pc.Count; i++) {
                ret.data.Add(new List<string>());
            }

            AutoResetEvent aure = new AutoResetEvent(false);
            for (int i = 0; i < data_Pc.Count; i++) {
                ThreadPool.QueueUserWorkItem(
                    delegate (object dataO) {
                        var d = dataO as Tuple<int, string[]>;
                        var r = getMoney(cp, Akt, header, d.Item2);
                        lock (ret) {
                            ret.data[d.Item1] = r.data;
                        }
                        aure.Set();
                    }
                    , new Tuple<int, string[]>(i, data_Pc[i]));
            }

            while (true) {
                try {
                    aure.WaitOne(new TimeSpan(0, 1, 0));
                } catch { };
                lock (ret) {
                    // getMoney always returns eight entries, so every finished row counts as
                    // filled.
                    if (ret.data.All(x => x.Count > 0))
                        break;
                }

            }
            return ret;
        }
    }
}
