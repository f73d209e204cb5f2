/*
 * Exposes four web methods that drive two calculators obtained from BT_LebenFactory: a disability
 * (BU) calculator and an allowance-pension (ZulagenRente) calculator. Each method first reads and
 * fills input tabs with GetTabErfassungsfeld and SetWert, and then renders either screen output or
 * a PDF. Results are returned as string[][] rows. Rows whose first cell starts with "[ignore]#"
 * carry keys, timings or messages, and the other rows carry visible text. calc_BU and print_BU
 * share DoDirtyStuff and a loop that adjusts the premium toward a target. calc_ALTER and
 * print_ALTER build nested field trees inline. Most failures are caught and turned into rows
 * instead of being thrown to the client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Web.Services;

using SYRIVO.Service;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenOF.Rechner.BU;

namespace Dialyse.Web.REST {
    /// <summary>
    /// Zusammenfassungsbeschreibung für Leben
    /// </summary>
    [WebService(Namespace = "http://dp.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class Leben : System.Web.Services.WebService {
        /// <summary>
        /// Runs a BU calculation and returns rows of {text, value}. gesch 0 means female and any
        /// other value means male. vorArt 0 sends the target as a guaranteed monthly pension. Any
        /// other vorArt sends it as a gross premium, but the adjustment loop only repeats when
        /// vorArt is exactly 1. verbessern 1 adds the scoring inputs ArtDerTae, berufStel,
        /// heochAusb and Nikotin. sID must be a GUID string for the closing log call.
        /// </summary>
        [WebMethod]
        public string[][] calc_BU(string gebDat, int gesch, string beruf, int oeff, string Tarif, int vorArt, double vorWert, int endA, int verbessern, string ArtDerTae, string berufStel, string heochAusb, int Nikotin, string sID) {
            GeoWebService.InitLogging();
            // vorBeitrag is the value actually sent to the calculator on each pass, while vorWert
            // stays the fixed target the loop compares against.
            double vorBeitrag = vorWert;
            int iter = 0;
            // Declared outside the loop so the while condition can read it. It keeps the last
            // parsed premium when a later pass finds no premium row.
            double beitrag = 0;
            List<string[]> retList = new List<string[]>();
            try {
                // Each pass rebuilds a fresh calculator and shifts the sent premium by 1.5 times
                // the remaining gap, rounded to cents. Example: with target 50, a first pass
                // yielding 48 sends 50 + 2 * 1.5 = 53 next. If that yields 50.90, the next value
                // sent is 53 - 0.90 * 1.5 = 51.65. The loop stops after 10 passes or once the
                // parsed premium is within 0.01 of the target.
                do {
                    // Only the rows of the final pass are returned, because each pass starts from
                    // an empty list.
                    retList.Clear();
                    BT_BerufsunfaehigkeitRechner berufsunfaehigkeitRechner;
                    DateTime loc_d1, loc_d0;
                    int? maxEndalter = endA;
                    // Passes vorBeitrag, not vorWert, so each pass uses the corrected premium. The
                    // out parameters hand back the calculator, both timers and the maximum end
                    // age.
                    DoDirtyStuff(gebDat, gesch, beruf, oeff, Tarif, vorArt, vorBeitrag, endA, verbessern, ArtDerTae, berufStel, heochAusb, Nikotin,// Inputs 
                        retList,// debugging
                        out berufsunfaehigkeitRechner, out loc_d0, out loc_d1, out maxEndalter// localtime
                        );
                    // Timing row: the label and clock time go in the first cell, and the second
                    // cell holds the step time and the total time since the timers started in
                    // DoDirtyStuff, both as mm:ss.ffff.
                    retList.Add(new string[] { "[ignore]#DBG ErzeugeBildschirmausgabe " + DateTime.Now.ToString("HH:mm:ss.ffff"), ((DateTime.Now - loc_d1).ToString("mm\\:ss\\.ffff") + " " + (DateTime.Now - loc_d0).ToString("mm\\:ss\\.ffff")) });
                    loc_d1 = DateTime.Now;
                    // Item1 holds the output objects turned into text lines below, and Item2 holds
                    // the calculator messages, iterated as BT_ErfassungsfeldInfo.
                    var result = berufsunfaehigkeitRechner.ErzeugeBildschirmausgabe("Produkt");
                    retList.Add(new string[] { "[ignore]#DBG ErzeugeBildschirmausgabe " + DateTime.Now.ToString("HH:mm:ss.ffff"), ((DateTime.Now - loc_d1).ToString("mm\\:ss\\.ffff") + " " + (DateTime.Now - loc_d0).ToString("mm\\:ss\\.ffff")) });
                    loc_d1 = DateTime.Now;

                    // maxEndalter comes from the out parameter. If the field's Max is null, .Value
                    // throws and the catch turns it into an EXC row. Because the later key rows
                    // are also inserted at index 0, this row ends up fourth.
                    retList.Insert(0, new string[] { "[ignore]#KEY_MAX_ENDALTER", maxEndalter.Value.ToString() });

                    // Each message becomes a row whose first cell is "[ignore]#MELD" followed
                    // directly by its display text, with no separator.
                    if(result.Item2 != null && result.Item2.Count() > 0) {
                        foreach(BT_ErfassungsfeldInfo mld in result.Item2) {
                            retList.Add(new string[] { "[ignore]#MELD" + mld.AnzeigeText, "" });
                        }
                    }
                    if(result.Item1 != null) {
                        String vExt = "";
                        int uniqueVExt = 0;
                        // vExt ends up as the second non-empty trimmed output line. Counting stops
                        // once it is set, and vExt stays empty when there are fewer than two such
                        // lines.
                        foreach(var x in result.Item1) {
                            string line = x.ToString().Trim();
                            bool ok = line.Length > 0;
                            if(ok && vExt.Length == 0) {
                                uniqueVExt++;
                                if(uniqueVExt == 2) vExt = line;
                            }
                            // Every line is kept as its own row, including empty ones.
                            retList.Add(new string[] { line, "" });
                        }
                        if(retList.Count > 0) {
                            double renteO = 0;
                            // Scans the whole list, including the debug and message rows. When
                            // several rows match, the last one wins.
                            foreach(var s in retList) {
                                if(s[0].StartsWith("Beitrag monatlich") || s[0].StartsWith("zu zahlender Beitrag")) {
                                    string parse = s[0].Trim();
                                    if(s[0].StartsWith("Beitrag monatlich")) {
                                        // "Beitrag monatlich" has 17 characters, so Substring
                                        // starts after the label plus one separator and drops the
                                        // last 4 characters of the trimmed line. For a
                                        // 30-character line it takes 8 characters from index 18.
                                        // The "zu zahlender Beitrag" label is 20 characters, so
                                        // the next branch starts directly after it and relies on
                                        // Trim for the gap.
                                        parse = parse.Substring(18, parse.Length - 18 - 4).Trim();
                                    } else if(s[0].StartsWith("zu zahlender Beitrag")) {
                                        parse = parse.Substring(20, parse.Length - 20 - 4).Trim();
                                    }
                                    // double.Parse uses the current culture and throws on text it
                                    // cannot read. The catch then ends the request with an EXC
                                    // row.
                                    beitrag = double.Parse(parse);
                                }

                                if(s[0].StartsWith("garantierte monatliche Rente")) {
                                    string parse = s[0].Trim();
                                    // "garantierte monatliche Rente" has 28 characters, and
                                    // skipping 29 also removes one separator. A failed TryParse
                                    // leaves renteO at 0 or at the value of an earlier matching
                                    // row.
                                    parse = parse.Substring(29, parse.Length - 29 - 4).Trim();
                                    double d = 0;
                                    if(double.TryParse(parse, out d)) {
                                        renteO = d;
                                    }
                                }
                            }
                            // Inserting each key row at index 0 reverses their order, so the list
                            // starts with KEY_RENTE, KEY_BEITRAG, KEY_TARIF and then
                            // KEY_MAX_ENDALTER.
                            retList.Insert(0, new string[] { "[ignore]#KEY_TARIF", vExt } );
                            retList.Insert(0, new string[] { "[ignore]#KEY_BEITRAG", beitrag.ToString() });
                            retList.Insert(0, new string[] { "[ignore]#KEY_RENTE", renteO.ToString() });
                        }
                    }

                    // Beitrag jetzt + 150% der Differenz auf künftigen Beitrag aufschlagen
                    vorBeitrag = Math.Round(vorBeitrag + (vorWert - beitrag) * 1.5, 2);

                    iter++;
                } while(vorArt == 1 &&// Nur falls BEitragsvorgabe
                    iter < 10 &&// und Iterationsbegrenzung 10
                    Math.Abs(beitrag - vorWert) > 0.01); // und wenn Abweichung von Vorgabe > 1 Cent
                // The marker row only appears when at least one correction pass ran, and its
                // second cell holds the pass count.
                if(iter > 1) {
                    retList.Add(new string[] { "====+BEITRAGSVORGABE+====", "Iter=" + iter.ToString() });
                }
                // Logs only after a successful calculation. A non-GUID sID makes new Guid throw
                // inside the try, so it shows up as an EXC row.
                ConfigCollection.Log(DateTime.Now, Thread.CurrentThread.ManagedThreadId, new Guid(sID), Guid.Empty, ConfigCollection.Log_severity.info, 0, "LebenAPP" + GeoWebService.ServerStadium, "LebenAPP[]: calc_BU", false, true);
            } catch(Exception e) {
                // Rows gathered before the failure stay in the result, followed by the full
                // exception text.
                retList.Add(new string[] { "[ignore] EXC:" + e.ToString(), "" });
            }
            return retList.ToArray();
        }
        /// <summary>
        /// Sets up a new BU calculator in a fixed order. It reads Allgemein, reads Personen and
        /// sends the person, then reads Produkt and sends the product. Scoring fields are added and
        /// everything is sent again before a final Produkt read. The calculator is returned through
        /// bl for rendering. vorWert here is whatever premium or pension the caller currently wants
        /// sent. allStart and partStart are set before the first tab read and returned for the
        /// caller's timing rows. MaxEndalter is read from the product tab's EndAlter field.
        /// </summary>
        static void DoDirtyStuff(string gebDat, int gesch, string beruf, int oeff, string Tarif, int vorArt, double vorWert, int endA, int verbessern, string ArtDerTae, string berufStel, string heochAusb, int Nikotin,// Inputs 
            List<string[]> ret,// debugging
            out BT_BerufsunfaehigkeitRechner bl, out DateTime allStart, out DateTime partStart// localtime
            , out int? MaxEndalter
            ) {
            Debug.Print(DateTime.Now + "\tinitializing Rechner(_BU)");
            // A new calculator is created on every call, so no state is carried between passes of
            // the caller's loop.
            bl = BT_LebenFactory.CreateBerufsunfaehigkeit();

            // The calls are evaluated innermost first. create starts with the KundeVersichern
            // entry set to true, then Geschlecht, GebDat, Beruf and StellungImBeruf follow in that
            // order. gesch 0 maps to the female code, and a berufStel containing "SelbstaendigUnd"
            // maps to the self-employed code. DateTime.Parse throws on an unreadable gebDat.
            var perso = FieldInfoExtensions.Append<string>(FieldInfoExtensions.Append<string>(FieldInfoExtensions.Append<DateTime?>(FieldInfoExtensions.Append<string>(FieldInfoExtensions.create<bool?>("Personen.GruppeKunde.KundeVersichern", true),
                "Geschlecht", gesch == 0 ? "Weiblich_2" : "Maennlich_1"),
                "GebDat", DateTime.Parse(gebDat)),
                "Beruf", beruf),
                "StellungImBeruf", berufStel.Contains("SelbstaendigUnd") ? "Selbststaendiger_04" : "Angestellter_01");
            // to_input only grows, so each later SetWert sends the person entry again along with
            // the product entry.
            var to_input = new List<BT_ErfassungsfeldInfo>();
            to_input.Add(perso.First());

            allStart = DateTime.Now;
            partStart = DateTime.Now;
            ret.Add(new string[] { "[ignore]#DBG Allgemein " + DateTime.Now.ToString("HH:mm:ss.ffff"), "" });
            // The Allgemein and Personen tabs are read before the first SetWert, and that call
            // sends only the person entry.
            bl.GetTabErfassungsfeld("Allgemein");
            ret.Add(new string[] { "[ignore]#DBG Personen " + DateTime.Now.ToString("HH:mm:ss.ffff"), ((DateTime.Now - partStart).ToString("mm\\:ss\\.ffff") + " " + (DateTime.Now - allStart).ToString("mm\\:ss\\.ffff")) });

            partStart = DateTime.Now;
            bl.GetTabErfassungsfeld("Personen");
            bl.SetWert(to_input);
            ret.Add(new string[] { "[ignore]#DBG Personen " + DateTime.Now.ToString("HH:mm:ss.ffff"), ((DateTime.Now - partStart).ToString("mm\\:ss\\.ffff") + " " + (DateTime.Now - allStart).ToString("mm\\:ss\\.ffff")) });

            partStart = DateTime.Now;
            bl.GetTabErfassungsfeld("Personen");

            // Default product line. The Investment variant is used only when oeff is 0 and Tarif
            // equals "ibu" ignoring case. Tarif is not read at all when oeff is not 0.
            var tabLvK = "SelbststaendigeBUBeitragsabzug";

            if(oeff == 0 && Tarif.Equals("ibu", StringComparison.CurrentCultureIgnoreCase)) { // Investment-BU
                tabLvK = "SelbststaendigeInvestmentBU";
            }

            // Versicherungsbeginn is day 1 of the next month. When called in December, it becomes
            // 1 January of the following year. oeff 1 selects one company code and any other value
            // selects the other. VorgabeWert is converted to decimal from the value passed in as
            // vorWert.
            var lvk = FieldInfoExtensions.Append<int?>(FieldInfoExtensions.Append<decimal?>(FieldInfoExtensions.Append<string>(FieldInfoExtensions.Append<string>(FieldInfoExtensions.Append<string>(FieldInfoExtensions.Append<DateTime?>(FieldInfoExtensions.create<string>("Produkt.GruppeHauptversicherung.GruppeVersicherungsschutz.Gesellschaft", oeff == 1 ? "LORDATRA" : "PRITANIX"),
                        "Versicherungsbeginn", new DateTime(DateTime.Now.Month == 12 ? DateTime.Now.Year + 1 : DateTime.Now.Year, DateTime.Now.Month == 12 ? 1 : DateTime.Now.Month + 1, 1)),
                        "BUProduktlinie", tabLvK),
                        "BuzLeistungsumfang", "KomfortBU"),
                        "VorgabeArt", vorArt == 0 ? "MonatlicheBURenteGarantiert" : "Bruttobeitrag"),
                        "VorgabeWert", Convert.ToDecimal(vorWert)),
                        "EndAlter", endA);
            // BTScoringAngabenJN is appended only in this branch, so its value is always true when
            // present.
            if(verbessern == 1) {
                FieldInfoExtensions.Append<bool?>(lvk, "BTScoringAngabenJN", verbessern == 1);
            }
            // to_input now holds two entries, the person and the product.
            to_input.Add(lvk.First());
            ret.Add(new string[] { "[ignore]#DBG Produkt " + DateTime.Now.ToString("HH:mm:ss.ffff"), ((DateTime.Now - partStart).ToString("mm\\:ss\\.ffff") + " " + (DateTime.Now - allStart).ToString("mm\\:ss\\.ffff")) });

            partStart = DateTime.Now;
            // Produkt is read before the product entry is sent.
            bl.GetTabErfassungsfeld("Produkt");
            bl.SetWert(to_input);
            ret.Add(new string[] { "[ignore]#DBG Produkt " + DateTime.Now.ToString("HH:mm:ss.ffff"), ((DateTime.Now - partStart).ToString("mm\\:ss\\.ffff") + " " + (DateTime.Now - allStart).ToString("mm\\:ss\\.ffff")) });

            partStart = DateTime.Now;
            // Eingabemaske fuellen
            var gykv = bl.GetTabErfassungsfeld("Produkt");
            // Walks GruppeHauptversicherung, then GruppeVersicherungsschutz, then EndAlter. First
            // throws if any key is missing. If the field is not a BT_ErfassungsfeldInfo<int?>, the
            // as cast gives null and reading Max throws.
            MaxEndalter = (gykv.KindInfos.First(x => x.Schluessel == "GruppeHauptversicherung").KindInfos.First(x => x.Schluessel == "GruppeVersicherungsschutz").KindInfos.First(x => x.Schluessel == "EndAlter") as BT_ErfassungsfeldInfo<int?>).Max;

            // The scoring fields are appended to lvk after the first product SetWert, and only
            // when verbessern is 1. Nikotin 1 maps to true and any other value to false.
            if(verbessern == 1) {
                FieldInfoExtensions.Append<bool?>(FieldInfoExtensions.Append<string>(FieldInfoExtensions.Append<string>(FieldInfoExtensions.Append<string>(lvk,
                    "BGScoringTaetigkeit", ArtDerTae),
                    "BGScoringBeruflicheStellung", berufStel),
                    "BGScoringBerufsausbildung", heochAusb),
                    "BGScoringNikotinkonsum", Nikotin == 1);
            }
            // The third SetWert sends the person and product entries again, now including the
            // scoring fields when they were added.
            bl.SetWert(to_input);
            ret.Add(new string[] { "[ignore]#DBG Produkt " + DateTime.Now.ToString("HH:mm:ss.ffff"), ((DateTime.Now - partStart).ToString("mm\\:ss\\.ffff") + " " + (DateTime.Now - allStart).ToString("mm\\:ss\\.ffff")) });

            partStart = DateTime.Now;
            // Rereads the Produkt tab after the last SetWert, before the caller renders output.
            gykv = bl.GetTabErfassungsfeld("Produkt");
        }

        /// <summary>
        /// Runs the same premium-adjusted BU calculation as calc_BU, then fills the Angebot tab and
        /// writes a PDF. The calculation rows are discarded, so the result holds print messages, a
        /// possible EXC row and always a final Druckstueck row. That row carries either a Download
        /// path or a download link built from a GUID. PDFName becomes part of the file name, and vn
        /// and nn fill the first and last name.
        /// </summary>
        [WebMethod]
        public string[][] print_BU(string gebDat, int gesch, string beruf, int oeff, string Tarif, int vorArt, double vorWert, int endA, int verbessern, string ArtDerTae, string berufStel, string heochAusb, int Nikotin, string PDFName, string vn, string nn, string sID) {
            GeoWebService.InitLogging();
            List<string[]> retList = new List<string[]>();
            string pdfPfad = "";

            double vorBeitrag = vorWert;
            int iter = 0;
            double beitrag = 0;
            try {
                // Declared outside the loop so the calculator from the last pass can be used for
                // printing afterwards.
                BT_BerufsunfaehigkeitRechner berufsunfaehigkeitRechner;
                do {
                    retList.Clear();

                    DateTime loc_d1, loc_d0;
                    int? maxEndalter = endA;
                    // Same call as in calc_BU. The last pass's calculator is the one that gets
                    // printed.
                    DoDirtyStuff(gebDat, gesch, beruf, oeff, Tarif, vorArt, vorBeitrag, endA, verbessern, ArtDerTae, berufStel, heochAusb, Nikotin,// Inputs 
                        retList,// debugging
                        out berufsunfaehigkeitRechner, out loc_d0, out loc_d1// localtime
                        , out maxEndalter);
                    retList.Add(new string[] { "[ignore]#DBG ErzeugeBildschirmausgabe " + DateTime.Now.ToString("HH:mm:ss.ffff"), ((DateTime.Now - loc_d1).ToString("mm\\:ss\\.ffff") + " " + (DateTime.Now - loc_d0).ToString("mm\\:ss\\.ffff")) });
                    loc_d1 = DateTime.Now;
                    var result = berufsunfaehigkeitRechner.ErzeugeBildschirmausgabe("Produkt");
                    retList.Add(new string[] { "[ignore]#DBG ErzeugeBildschirmausgabe " + DateTime.Now.ToString("HH:mm:ss.ffff"), ((DateTime.Now - loc_d1).ToString("mm\\:ss\\.ffff") + " " + (DateTime.Now - loc_d0).ToString("mm\\:ss\\.ffff")) });
                    loc_d1 = DateTime.Now;

                    // The key rows are built as in calc_BU, but they are later cleared before
                    // printing, so the client never receives them.
                    retList.Insert(0, new string[] { "[ignore]#KEY_MAX_ENDALTER", maxEndalter.Value.ToString() });
                    if(result.Item2 != null && result.Item2.Count() > 0) {
                        foreach(BT_ErfassungsfeldInfo mld in result.Item2) {
                            retList.Add(new string[] { "[ignore]#MELD" + mld.AnzeigeText, "" });
                        }
                    }
                    if(result.Item1 != null) {
                        String vExt = "";
                        int uniqueVExt = 0;
                        foreach(var x in result.Item1) {
                            string line = x.ToString().Trim();
                            bool ok = line.Length > 0;
                            if(ok && vExt.Length == 0) {
                                uniqueVExt++;
                                if(uniqueVExt == 2) vExt = line;
                            }
                            retList.Add(new string[] { line, "" });
                        }
                        if(retList.Count > 0) {
                            double renteO = 0;
                            foreach(var s in retList) {
                                if(s[0].StartsWith("Beitrag monatlich") || s[0].StartsWith("zu zahlender Beitrag")) {
                                    string parse = s[0].Trim();
                                    if(s[0].StartsWith("Beitrag monatlich")) {
                                        parse = parse.Substring(18, parse.Length - 18 - 4).Trim();
                                    } else if(s[0].StartsWith("zu zahlender Beitrag")) {
                                        parse = parse.Substring(20, parse.Length - 20 - 4).Trim();
                                    }
                                    beitrag = double.Parse(parse);
                                }

                                if(s[0].StartsWith("garantierte monatliche Rente")) {
                                    string parse = s[0].Trim();
                                    parse = parse.Substring(29, parse.Length - 29 - 4).Trim();
                                    double d = 0;
                                    if(double.TryParse(parse, out d)) {
                                        renteO = d;
                                    }
                                }
                            }
                            retList.Insert(0, new string[] { "[ignore]#KEY_TARIF", vExt } );
                            retList.Insert(0, new string[] { "[ignore]#KEY_BEITRAG", beitrag.ToString() });
                            retList.Insert(0, new string[] { "[ignore]#KEY_RENTE", renteO.ToString() });
                        }
                    }

                    // Beitrag jetzt + 150% der Differenz auf künftigen Beitrag aufschlagen
                    vorBeitrag = Math.Round(vorBeitrag + (vorWert - beitrag) * 1.5, 2);

                    iter++;
                } while(vorArt == 1 &&// Nur falls BEitragsvorgabe
                    iter < 10 &&// und Iterationsbegrenzung 10
                    Math.Abs(beitrag - vorWert) > 0.01); // und wenn Abweichung von Vorgabe > 1 Cent
                // Added to the list, but the later Clear removes it before the method returns.
                if(iter > 1) {
                    retList.Add(new string[] { "====+BEITRAGSVORGABE+====", "Iter=" + iter.ToString() });
                }

                // Salutation, names and the fixed intermediary fields go into the Angebot tab.
                // gesch 0 gives the female salutation and any other value the male one. The extra
                // "." and ".." arguments are passed to Append exactly as they stand.
                var to_input = new List<BT_ErfassungsfeldInfo>();
                // Eingabemaske fuellen
                var fi = FieldInfoExtensions.Append(FieldInfoExtensions.Append(FieldInfoExtensions.Append(FieldInfoExtensions.Append(FieldInfoExtensions.Append(FieldInfoExtensions.create<string>("Angebot.GruppeAnschriftKunde.Anrede", gesch == 0 ? "Frau_2" : "Herr_1"),
                    "Vorname", vn),
                    "Nachname", nn),
                    "GruppeVermittler.GruppeVermittlerAdresse.RechtsForm", "NatuerlichePerson_01", "."),
                    "Name", "VorsorgeApp Leben Rechner"),
                "GruppeAngebotsausgabe.UmfangAusgabe", "Kurzdarstellung", "..");

                to_input.Add(fi.First());
                // Drops all calculation and timing rows, so only print messages and the
                // Druckstueck row remain.
                retList.Clear();
                // The Angebot tab is read before its values are sent, following the same
                // read-then-send order used for the other tabs.
                berufsunfaehigkeitRechner.GetTabErfassungsfeld("Angebot");
                berufsunfaehigkeitRechner.SetWert(to_input);

                // Starts from the executing assembly's CodeBase URI, converts it to a local path,
                // then steps up from the bin folder to derive a Download folder. The folder is
                // created when it is missing.
                String basis = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                basis = new Uri(basis).LocalPath;
                basis = Path.GetDirectoryName(basis); // xy/detailberechnung/bin
                basis = System.IO.Directory.GetParent(basis).ToString() + @"\"; // xy/detailberechnung
                basis = System.IO.Directory.GetParent(basis).ToString() + @"\Download\"; // xy\DownLoad
                if(!System.IO.Directory.Exists(basis)) {
                    System.IO.Directory.CreateDirectory(basis);
                }

                // DateiImOrdner throws if PDFName would put the file outside basis, and the catch
                // turns that into an EXC row with an empty path.
                string pdfDatei = DateiImOrdner(basis, "BU_" + PDFName + ".pdf");
                // Any messages returned while writing the PDF become "[ignore]#MELD" rows.
                var druckMeldungen = berufsunfaehigkeitRechner.ErzeugeDruckausgabe(pdfDatei, null);
                if(druckMeldungen != null && druckMeldungen.Count() > 0) {
                    foreach(BT_ErfassungsfeldInfo mld in druckMeldungen) {
                        retList.Add(new string[] { "[ignore]#MELD" + mld.AnzeigeText, "" });
                    }
                }
                // Relative path used when no database logging is available.
                pdfPfad = "Download/BU_" + PDFName + ".pdf";

                // With database logging, the file is registered and the path is replaced by a link
                // carrying the returned GUID.
                if(!SYRIVO.Logger.noDB) {
                    SYRIVO.Logger lg = new SYRIVO.Logger();
                    Guid Guid_nachschlagen = lg.insertDownloadFile(pdfDatei);
                    lg.Close();
                    pdfPfad = "REST/aDL.aspx?dID=" + Guid_nachschlagen.ToString();
                }
            } catch(Exception e) {
                retList.Add(new string[] { "[ignore] EXC:" + e.ToString(), "" });
            }
            // Always appended, even after an exception. pdfPfad is then empty if the failure came
            // before the path was set.
            retList.Add(new string[] { "Druckstueck", pdfPfad });
            // Runs outside the try, so an sID that is not a GUID makes new Guid throw out of the
            // web method instead of becoming a row.
            ConfigCollection.Log(DateTime.Now, Thread.CurrentThread.ManagedThreadId, new Guid(sID), Guid.Empty, ConfigCollection.Log_severity.info, 0, "LebenApp" + GeoWebService.ServerStadium, "LebenApp[]: print_BU", false, true);
            return retList.ToArray();
        }

        /// <summary>
        /// Calculates the allowance pension. The first pass uses Optimierung "max". If beitrag is
        /// above 0, it recalculates with that gross premium. Otherwise, if rente is above 0, it
        /// searches for a premium that yields that pension. beitrag wins when both are set. The
        /// result rows come from ParseErgebnis, followed by a marker row naming the mode and, when
        /// there are more than two rows, KEY rows inserted at the top.
        /// </summary>
        [WebMethod]
        public string[][] calc_ALTER(string gebDat, int gesch, string beruf, int ledig, string tarif, double JahresBrutto, int AnzahlKinder, int rente, double beitrag) {
            GeoWebService.InitLogging();
            var tabLvK = "Konventionell";
            // The comparison is exact and case-sensitive, so only "Fondsgebunden" selects the fund
            // line.
            if(tarif.Equals("Fondsgebunden")) tabLvK = "Doppel-Invest";
            List<string[]> retList = new List<string[]>();
            try {
                try {

                    Debug.Print(DateTime.Now + "\tinitializing BL..");

                    // A new calculator per request, so nothing is kept between web calls.
                    SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente.BT_ZulagenRenteRechner zulagenRenteRechner = BT_LebenFactory.CreateZulagenRente();
                    var allg = zulagenRenteRechner.GetTabErfassungsfeld("Allgemein");

                    var allgIn = new List<BT_ErfassungsfeldInfo>();
                    // allgIn starts with the Allgemein field info returned by the calculator
                    // itself, and every later SetWert on this list sends it again.
                    allgIn.Add(allg);
                    // Builds the Personen tree by hand. StellungImBeruf is always set to the
                    // employee code. ledig 1 gives the single code and any other value the married
                    // code. JahresBrutto is converted to decimal.
                    BT_ErfassungsfeldInfo persIn = new BT_ErfassungsfeldInfo {
                        Schluessel = "Personen",
                        KindInfos = new BT_ErfassungsfeldInfo[]{
                            new BT_ErfassungsfeldInfo{Schluessel = "GruppeKunde", 
                                KindInfos = new BT_ErfassungsfeldInfo[]{
                                    new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Geschlecht", Wert = gesch == 0 ? "Weiblich_2" : "Maennlich_1"},
                                    new BT_ErfassungsfeldInfo<DateTime?>{ Schluessel =  "GebDat", Wert = DateTime.Parse(gebDat)},
                                    new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Beruf", Wert = beruf},
                                    new BT_ErfassungsfeldInfo<string>{ Schluessel =  "StellungImBeruf", Wert = "Angestellter_01"},
                                    new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Familienstand", Wert = ledig == 1 ? "Ledig_1" : "Verheiratet_2"},
                                    new BT_ErfassungsfeldInfo<decimal?>{ Schluessel =  "EinkommenBruttoJahr", Wert = Convert.ToDecimal(JahresBrutto)},
                                    new BT_ErfassungsfeldInfo<int?>{ Schluessel =  "AnzahlKinder", Wert = AnzahlKinder},
                                }.ToList()
                            }
                        }.ToList()
                    };
                    // Personen is read before the list is sent, and Produkt is read right after
                    // the first send.
                    allgIn.Add(persIn);
                    zulagenRenteRechner.GetTabErfassungsfeld("Personen");
                    zulagenRenteRechner.SetWert(allgIn);
                    zulagenRenteRechner.GetTabErfassungsfeld("Produkt");

                    {
                        // Adds the Produkt tree to the same list. Versicherungsbeginn is noon on
                        // day 1 of the next month, rolling to January of the next year in
                        // December. Optimierung is set to "max", and BuzEingeschlossen is set to
                        // false under two groups, each marked NurAnzeige.
                        allgIn.Add(new BT_ErfassungsfeldInfo {
                            Schluessel = "Produkt",
                            KindInfos = new BT_ErfassungsfeldInfo[]{
                                new BT_ErfassungsfeldInfo{Schluessel = "GruppeHauptversicherung", KindInfos = new BT_ErfassungsfeldInfo[] {
                                    new BT_ErfassungsfeldInfo{ Schluessel = "GruppeVersicherungsschutz", KindInfos = new BT_ErfassungsfeldInfo[] {
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Gesellschaft", Wert = "PRITANIX"},
                                        new BT_ErfassungsfeldInfo<DateTime?> { Schluessel =  "Versicherungsbeginn", Wert = new DateTime(DateTime.Now.Month == 12 ? DateTime.Now.Year + 1 : DateTime.Now.Year, DateTime.Now.Month == 12 ? 1 : DateTime.Now.Month + 1, 1, 12, 0, 0)},
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Produktlinie", Wert = tabLvK},
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Optimierung", Wert = "max"},
                                        new BT_ErfassungsfeldInfo<bool?>{ Schluessel =  "BuzEingeschlossen", Wert = false, Kennzeichen = BT_Kennzeichen.NurAnzeige}
                                    }.ToList() },
                                    new BT_ErfassungsfeldInfo{ Schluessel = "GruppeZusatzversicherung", KindInfos = new BT_ErfassungsfeldInfo[] {
                                        new BT_ErfassungsfeldInfo { Schluessel = "GruppeBUZ", KindInfos = new BT_ErfassungsfeldInfo[] {
                                            new BT_ErfassungsfeldInfo<bool?>{ Schluessel =  "BuzEingeschlossen", Wert = false, Kennzeichen = BT_Kennzeichen.NurAnzeige
                                            },
                                        }.ToList() },
                                    }.ToList() },
                                }.ToList() },
                            }.ToList()
                        });
                        zulagenRenteRechner.GetTabErfassungsfeld("Produkt");
                        // The second SetWert sends Allgemein, Personen and Produkt together.
                        zulagenRenteRechner.SetWert(allgIn);
                    }

                    zulagenRenteRechner.GetTabErfassungsfeld("Produkt");
                    var result = zulagenRenteRechner.ErzeugeBildschirmausgabe("Produkt");
                    // The first rendering is the max-optimized result, marked STEUEROPTIMIERT. It
                    // stays as the final result when neither beitrag nor rente is above 0.
                    ParseErgebnis(retList, result);
                    retList.Add(new string[] { "====+STEUEROPTIMIERT+====", "" });

                    double bt1 = 0;
                    double rt1 = 0;
                    // Reads the premium and the total pension from rows whose first cell matches
                    // the label exactly. The value comes from the second cell and is parsed with
                    // double.Parse, which throws on unreadable text.
                    foreach(string[] s in retList) {
                        if(s[0] == "Beitrag monatlich") {
                            bt1 = double.Parse(s[1]);
                        }
                        if(s[0] == "Ges. mtl. Rente inkl. Zulagen") {
                            rt1 = double.Parse(s[1]);
                        }
                    }


                    // Premium target: the first SetWert switches Optimierung to "individuell" and
                    // VorgabeArt to gross premium. After rereading Produkt, a second SetWert sends
                    // VorgabeWert as a separate call.
                    if(beitrag > 0) {// bis auf Pfennig rechnen
                        {
                            var allgIn1 = new List<BT_ErfassungsfeldInfo>();
                            allgIn1.Add(new BT_ErfassungsfeldInfo {
                                Schluessel = "Produkt",
                                KindInfos = new BT_ErfassungsfeldInfo[]{
                                new BT_ErfassungsfeldInfo{Schluessel = "GruppeHauptversicherung", KindInfos = new BT_ErfassungsfeldInfo[] {
                                    new BT_ErfassungsfeldInfo{ Schluessel = "GruppeVersicherungsschutz", KindInfos = new BT_ErfassungsfeldInfo[] {
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Gesellschaft", Wert = "PRITANIX"},
                                        new BT_ErfassungsfeldInfo<DateTime?> { Schluessel =  "Versicherungsbeginn", Wert = new DateTime(DateTime.Now.Month == 12 ? DateTime.Now.Year + 1 : DateTime.Now.Year, DateTime.Now.Month == 12 ? 1 : DateTime.Now.Month + 1, 1, 12, 0, 0)},
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Produktlinie", Wert = tabLvK},
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Optimierung", Wert = "individuell", Kennzeichen = BT_Kennzeichen.NurAnzeige},
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "VorgabeArt", Wert = "Bruttobeitrag"},
                                    }.ToList() },
                                }.ToList() },
                            }.ToList()
                            });
                            zulagenRenteRechner.SetWert(allgIn1);
                        }
                        zulagenRenteRechner.GetTabErfassungsfeld("Produkt");

                        {
                            var allgIn1 = new List<BT_ErfassungsfeldInfo>();
                            allgIn1.Add(new BT_ErfassungsfeldInfo {
                                Schluessel = "Produkt",
                                KindInfos = new BT_ErfassungsfeldInfo[]{
                                new BT_ErfassungsfeldInfo{Schluessel = "GruppeHauptversicherung", KindInfos = new BT_ErfassungsfeldInfo[] {
                                    new BT_ErfassungsfeldInfo{ Schluessel = "GruppeVersicherungsschutz", KindInfos = new BT_ErfassungsfeldInfo[] {
                                        new BT_ErfassungsfeldInfo<decimal?>{ Schluessel =  "VorgabeWert", Wert = Convert.ToDecimal(beitrag), Kennzeichen = BT_Kennzeichen.NurAnzeige},
                                    }.ToList() },
                                }.ToList() },
                            }.ToList()
                            });
                            zulagenRenteRechner.SetWert(allgIn1);
                        }

                        zulagenRenteRechner.GetTabErfassungsfeld("Produkt");
                        result = zulagenRenteRechner.ErzeugeBildschirmausgabe("Produkt");

                        // The max-optimized rows are replaced by the rows for the given premium.
                        retList.Clear();
                        ParseErgebnis(retList, result);
                        retList.Add(new string[] { "====+BEITRAGSVORGABE+====", "" });

                    } else if(rente > 0) {
                        // Pension target: starts from the premium and pension of the max-optimized
                        // result and rescales the premium until the pension is within 0.1 of
                        // rente, for at most 10 rounds.
                        int counti = 0;
                        double loc_bt1 = bt1;
                        double loc_rt1 = rt1;

                        // rel is the relative gap measured against the current pension. Example:
                        // pension 250 against a target of 300 gives rel 0.2, so a premium of 100
                        // becomes 120.
                        while(Math.Abs(rente - loc_rt1) > 0.1 && counti < 10) {
                            double rel = Math.Abs(rente - loc_rt1) / loc_rt1;
                            if(loc_rt1 < rente) {
                                // Multiplying by 100, casting to int and dividing by 100 cuts the
                                // premium down to whole cents toward zero. Example: a pension of
                                // 360 against 300 gives rel 0.1667, and a premium of 100 becomes
                                // 83.33.
                                loc_bt1 = (int)(loc_bt1 * (1 + rel) * 100) / 100d;
                            } else {
                                loc_bt1 = (int)(loc_bt1 * (1 - rel) * 100) / 100d;
                            }
                            {
                                var allgIn1 = new List<BT_ErfassungsfeldInfo>();
                                allgIn1.Add(new BT_ErfassungsfeldInfo {
                                    Schluessel = "Produkt",
                                    KindInfos = new BT_ErfassungsfeldInfo[]{
                                new BT_ErfassungsfeldInfo{Schluessel = "GruppeHauptversicherung", KindInfos = new BT_ErfassungsfeldInfo[] {
                                    new BT_ErfassungsfeldInfo{ Schluessel = "GruppeVersicherungsschutz", KindInfos = new BT_ErfassungsfeldInfo[] {
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Gesellschaft", Wert = "PRITANIX"},
                                        new BT_ErfassungsfeldInfo<DateTime?> { Schluessel =  "Versicherungsbeginn", Wert = new DateTime(DateTime.Now.Month == 12 ? DateTime.Now.Year + 1 : DateTime.Now.Year, DateTime.Now.Month == 12 ? 1 : DateTime.Now.Month + 1, 1, 12, 0, 0)},
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Produktlinie", Wert = tabLvK},
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Optimierung", Wert = "individuell", Kennzeichen = BT_Kennzeichen.NurAnzeige},
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "VorgabeArt", Wert = "Bruttobeitrag"},
                                    }.ToList() },
                                }.ToList() },
                            }.ToList()
                                });
                                // Each round sends Optimierung, VorgabeArt and the start date
                                // again before sending the new premium in a second call, matching
                                // the premium-target branch.
                                zulagenRenteRechner.SetWert(allgIn1);
                            }

                            zulagenRenteRechner.GetTabErfassungsfeld("Produkt");

                            {
                                var allgIn1 = new List<BT_ErfassungsfeldInfo>();
                                allgIn1.Add(new BT_ErfassungsfeldInfo {
                                    Schluessel = "Produkt",
                                    KindInfos = new BT_ErfassungsfeldInfo[]{
                                new BT_ErfassungsfeldInfo{Schluessel = "GruppeHauptversicherung", KindInfos = new BT_ErfassungsfeldInfo[] {
                                    new BT_ErfassungsfeldInfo{ Schluessel = "GruppeVersicherungsschutz", KindInfos = new BT_ErfassungsfeldInfo[] {
                                        new BT_ErfassungsfeldInfo<decimal?>{ Schluessel =  "VorgabeWert", Wert = Convert.ToDecimal(loc_bt1), Kennzeichen = BT_Kennzeichen.NurAnzeige},
                                    }.ToList() },
                                }.ToList() },
                            }.ToList()
                                });
                                zulagenRenteRechner.SetWert(allgIn1);
                            }

                            zulagenRenteRechner.GetTabErfassungsfeld("Produkt");
                            result = zulagenRenteRechner.ErzeugeBildschirmausgabe("Produkt");
                            counti++;

                            // Only the last round's rows are kept. The marker row's second cell
                            // holds the round count.
                            retList.Clear();
                            ParseErgebnis(retList, result);
                            retList.Add(new string[] { "====+RENTENVORGABE+====", counti.ToString() });
                            // Reads the premium and pension back from the new result for the next
                            // loop test. A row missing here leaves the previous value in place.
                            foreach(string[] s in retList) {
                                if(s[0] == "Beitrag monatlich") {
                                    loc_bt1 = double.Parse(s[1]);
                                }
                                if(s[0] == "Ges. mtl. Rente inkl. Zulagen") {
                                    loc_rt1 = double.Parse(s[1]);
                                }
                            }
                        }

                    }

                    // The key rows are only added when there are more than two rows, for example
                    // at least one result row plus the marker row.
                    if(retList.Count > 2) {
                        double beitrag1 = 0;
                        double renteGesamt = 0;
                        string vExt = "";
                        bool nach = false;
                        foreach(string[] r in retList) {
                            // nach is tested before it is set, so the row containing
                            // "zulagenrente" is skipped and vExt becomes the first non-empty row
                            // after it. vExt stays empty when no row matches.
                            if(nach && vExt.Length == 0 && r[0].Trim().Length > 0) {
                                vExt = r[0].Trim();
                            }
                            if(r[0].Trim().IndexOf("zulagenrente", StringComparison.CurrentCultureIgnoreCase) >= 0) {
                                nach = true;
                            }
                            if(r[0] == "Beitrag monatlich") {
                                beitrag1 = double.Parse(r[1]);
                            }
                            if(r[0] == "Ges. mtl. Rente inkl. Zulagen") {
                                renteGesamt = double.Parse(r[1]);
                            }
                        }
                        // Inserting at index 0 leaves KEY_RENTE first, then KEY_BEITRAG, then
                        // KEY_TARIF.
                        retList.Insert(0, new string[] { "[ignore]#KEY_TARIF", vExt } );
                        retList.Insert(0, new string[] { "[ignore]#KEY_BEITRAG", beitrag1.ToString() });
                        retList.Insert(0, new string[] { "[ignore]#KEY_RENTE", renteGesamt.ToString() });
                    }

                } catch(Exception e) {
                    // Errors from the calculation become a single EXC row after the rows gathered
                    // so far.
                    retList.Add(new string[] { "[ignore] EXC:" + e.ToString(), "" });
                }
            } catch(Exception ex) {
                // Reached only when something in the inner catch itself throws. It then adds three
                // rows: the message labelled "Exception", the message alone, and the stack trace.
                retList.Add(new string[] { "Exception", ex.Message });
                retList.Add(new string[] { ex.Message, "" });
                retList.Add(new string[] { ex.StackTrace, "" });
            }
            return retList.ToArray();
        }

        /// <summary>
        /// Flattens calculator output into {text, value} rows. A BT_Wortgruppe gives its first two
        /// word texts. A BT_Zeile gives the first word of its first and second word groups. Any
        /// other output type is skipped. Missing words become empty strings. A null Item1 makes the
        /// foreach throw, which the callers catch.
        /// </summary>
        private static void ParseErgebnis(List<string[]> ret, Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> erg) {
            foreach(BT_AusgabeObjekt v in erg.Item1) {
                if(v is SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_Wortgruppe) {
                    SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_Wortgruppe v1 = v as SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_Wortgruppe;
                    ret.Add(new string[] { v1.WortListe.Count > 0 ? v1.WortListe[0].Text : "", v1.WortListe.Count > 1 ? v1.WortListe[1].Text : "" });
                }
                else if(v is SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_Zeile) {
                    SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_Zeile v2 = v as SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_Zeile;
                    // A line with no word groups produces no row at all, instead of a row of two
                    // empty cells.
                    if(v2.WortgruppenListe.Count > 0) {
                        // Example: a line whose groups hold "Beitrag monatlich" and an amount
                        // gives the row {"Beitrag monatlich", amount}. This is the exact-label
                        // shape that calc_ALTER later looks up.
                        ret.Add(new string[] { v2.WortgruppenListe[0].WortListe.Count > 0 ? v2.WortgruppenListe[0].WortListe[0].Text : "", v2.WortgruppenListe.Count > 1 ? v2.WortgruppenListe[1].WortListe.Count > 0 ? v2.WortgruppenListe[1].WortListe[0].Text : "" : "" });
                    }
                }
            }
        }

        /// <summary>
        /// Joins basis and dateiName and returns the joined, unnormalized path, but only if the
        /// normalized result still lies inside the normalized basis. Otherwise it throws
        /// ArgumentException naming dateiName.
        /// </summary>
        private static string DateiImOrdner(string basis, string dateiName) {
            string datei = basis + dateiName;
            string ordner = Path.GetFullPath(basis);
            // The trailing separator stops a sibling folder that shares the prefix, such as a
            // Download2 folder next to Download, from passing the StartsWith test.
            if(!ordner.EndsWith(Path.DirectorySeparatorChar.ToString())) ordner += Path.DirectorySeparatorChar;
            // Example: the dateiName "..\a.pdf" resolves to the parent of basis, which does not
            // start with ordner, so it throws. The comparison ignores case.
            if(!Path.GetFullPath(datei).StartsWith(ordner, StringComparison.OrdinalIgnoreCase)) {
                throw new ArgumentException("Ungueltiger Dateiname", "dateiName");
            }
            return datei;
        }

        /// <summary>
        /// Writes the allowance-pension PDF for a given premium. Unlike calc_ALTER, there is no
        /// max-optimized pass and no screen output. Produkt values are only sent when beitrag is
        /// above 0. The Druckstueck row is added only on success, so a failed run returns just the
        /// exception rows. No sID is taken and nothing is logged.
        /// </summary>
        [WebMethod]
        public string[][] print_ALTER(string gebDat, int gesch, string beruf, int ledig, string tarif, double JahresBrutto, int AnzahlKinder, double beitrag, string PDFName, string vn, string nn) {
            GeoWebService.InitLogging();
            var tabLvK = "Konventionell";
            if(tarif.Equals("Fondsgebunden")) tabLvK = "Doppel-Invest";
            List<string[]> retList = new List<string[]>();
            string pdfPfad = "";
            try {
                try {

                    Debug.Print(DateTime.Now + "\tinitializing BL..");

                    SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente.BT_ZulagenRenteRechner zulagenRenteRechner = BT_LebenFactory.CreateZulagenRente();
                    // The returned Allgemein field info is sent back unchanged together with the
                    // Personen tree.
                    var allg = zulagenRenteRechner.GetTabErfassungsfeld("Allgemein");
                    {
                        var allgIn2 = new List<BT_ErfassungsfeldInfo>();
                        allgIn2.Add(allg);
                        // Same person tree as in calc_ALTER: the employee code for
                        // StellungImBeruf, ledig 1 for single, and the income converted to
                        // decimal.
                        BT_ErfassungsfeldInfo persIn = new BT_ErfassungsfeldInfo {
                            Schluessel = "Personen",
                            KindInfos = new BT_ErfassungsfeldInfo[]{
                                new BT_ErfassungsfeldInfo{Schluessel = "GruppeKunde", 
                                    KindInfos = new BT_ErfassungsfeldInfo[]{
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Geschlecht", Wert = gesch == 0 ? "Weiblich_2" : "Maennlich_1"},
                                        new BT_ErfassungsfeldInfo<DateTime?>{ Schluessel =  "GebDat", Wert = DateTime.Parse(gebDat)},
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Beruf", Wert = beruf},
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "StellungImBeruf", Wert = "Angestellter_01"},
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Familienstand", Wert = ledig == 1 ? "Ledig_1" : "Verheiratet_2"},
                                        new BT_ErfassungsfeldInfo<decimal?>{ Schluessel =  "EinkommenBruttoJahr", Wert = Convert.ToDecimal(JahresBrutto)},
                                        new BT_ErfassungsfeldInfo<int?>{ Schluessel =  "AnzahlKinder", Wert = AnzahlKinder},
                                    }.ToList()
                                }
                            }.ToList()
                        };
                        allgIn2.Add(persIn);
                        zulagenRenteRechner.GetTabErfassungsfeld("Personen");
                        zulagenRenteRechner.SetWert(allgIn2);
                    }

                    // Same two-step premium input as in calc_ALTER: the mode and start date first,
                    // then after a Produkt read the premium alone. With beitrag 0 or less, no
                    // product input is sent by this method.
                    if(beitrag > 0) {// bis auf Pfennig rechnen
                        {
                            var allgIn1 = new List<BT_ErfassungsfeldInfo>();
                            allgIn1.Add(new BT_ErfassungsfeldInfo {
                                Schluessel = "Produkt",
                                KindInfos = new BT_ErfassungsfeldInfo[]{
                                new BT_ErfassungsfeldInfo{Schluessel = "GruppeHauptversicherung", KindInfos = new BT_ErfassungsfeldInfo[] {
                                    new BT_ErfassungsfeldInfo{ Schluessel = "GruppeVersicherungsschutz", KindInfos = new BT_ErfassungsfeldInfo[] {
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Gesellschaft", Wert = "PRITANIX"},
                                        new BT_ErfassungsfeldInfo<DateTime?> { Schluessel =  "Versicherungsbeginn", Wert = new DateTime(DateTime.Now.Month == 12 ? DateTime.Now.Year + 1 : DateTime.Now.Year, DateTime.Now.Month == 12 ? 1 : DateTime.Now.Month + 1, 1, 12, 0, 0)},
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Produktlinie", Wert = tabLvK},
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "Optimierung", Wert = "individuell", Kennzeichen = BT_Kennzeichen.NurAnzeige},
                                        new BT_ErfassungsfeldInfo<string>{ Schluessel =  "VorgabeArt", Wert = "Bruttobeitrag"},
                                    }.ToList() },
                                }.ToList() },
                            }.ToList()
                            });
                            zulagenRenteRechner.SetWert(allgIn1);
                        }
                        zulagenRenteRechner.GetTabErfassungsfeld("Produkt");

                        {
                            var allgIn1 = new List<BT_ErfassungsfeldInfo>();
                            allgIn1.Add(new BT_ErfassungsfeldInfo {
                                Schluessel = "Produkt",
                                KindInfos = new BT_ErfassungsfeldInfo[]{
                                new BT_ErfassungsfeldInfo{Schluessel = "GruppeHauptversicherung", KindInfos = new BT_ErfassungsfeldInfo[] {
                                    new BT_ErfassungsfeldInfo{ Schluessel = "GruppeVersicherungsschutz", KindInfos = new BT_ErfassungsfeldInfo[] {
                                        new BT_ErfassungsfeldInfo<decimal?>{ Schluessel =  "VorgabeWert", Wert = Convert.ToDecimal(beitrag), Kennzeichen = BT_Kennzeichen.NurAnzeige},
                                    }.ToList() },
                                }.ToList() },
                            }.ToList()
                            });
                            zulagenRenteRechner.SetWert(allgIn1);
                        }

                        zulagenRenteRechner.GetTabErfassungsfeld("Produkt");
                    }

                    // The salutation is always sent. Vorname and Nachname are only added when they
                    // are not null, empty or whitespace.
                    var fi = new List<BT_ErfassungsfeldInfo>();
                    fi.Add(new BT_ErfassungsfeldInfo<string> { Schluessel = "Anrede", Wert = gesch == 0 ? "Frau_2" : "Herr_1" });
                    if(!String.IsNullOrWhiteSpace(vn)) fi.Add(new BT_ErfassungsfeldInfo<string> { Schluessel = "Vorname", Wert = vn });
                    if(!String.IsNullOrWhiteSpace(nn)) fi.Add(new BT_ErfassungsfeldInfo<string> { Schluessel = "Nachname", Wert = nn });


                    var fis = new List<BT_ErfassungsfeldInfo>();
                    // Sends the address, intermediary and output-scope groups as one Angebot tree,
                    // after the Angebot tab has been read.
                    fis.Add(new BT_ErfassungsfeldInfo {
                        Schluessel = "Angebot",
                        KindInfos = new BT_ErfassungsfeldInfo[]{
                            new BT_ErfassungsfeldInfo{ Schluessel = "GruppeAdresse", KindInfos = fi},
                            new BT_ErfassungsfeldInfo {
                                Schluessel = "GruppeVermittler",
                                KindInfos = new BT_ErfassungsfeldInfo[]{
                                    new BT_ErfassungsfeldInfo {
                                        Schluessel = "GruppeVermittlerAdresse",
                                        KindInfos = new BT_ErfassungsfeldInfo[]{
                                            new BT_ErfassungsfeldInfo<string> { Schluessel = "RechtsForm", Wert = "NatuerlichePerson_01" },
                                            new BT_ErfassungsfeldInfo<string> { Schluessel = "Name", Wert = "VorsorgeApp Leben Rechner" }
                                        }.ToList(),
                                    }
                                }.ToList(),
                            },
                            new BT_ErfassungsfeldInfo {
                                Schluessel = "GruppeUmfangAusgabe",
                                KindInfos = new BT_ErfassungsfeldInfo[]{
                                    new BT_ErfassungsfeldInfo<string> { Schluessel = "UmfangAusgabe", Wert = "Kurzdarstellung" },
                                }.ToList()
                            },
                        }.ToList()
                    });
                    zulagenRenteRechner.GetTabErfassungsfeld("Angebot");
                    zulagenRenteRechner.SetWert(fis);

                    String basis = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                    basis = new Uri(basis).LocalPath;
                    basis = Path.GetDirectoryName(basis); // xy/detailberechnung/bin
                    basis = System.IO.Directory.GetParent(basis).ToString() + @"\"; // xy/detailberechnung
                    basis = System.IO.Directory.GetParent(basis).ToString() + @"\Download\"; // xy\DownLoad
                    if(!System.IO.Directory.Exists(basis)) {
                        System.IO.Directory.CreateDirectory(basis);
                    }
                    // The file name gets the "ALTER_ZU_" prefix. DateiImOrdner throws when PDFName
                    // would lead outside the Download folder.
                    string pdfDatei = DateiImOrdner(basis, "ALTER_ZU_" + PDFName + ".pdf");
                    // Any messages returned while writing the PDF are not checked here, unlike in
                    // print_BU.
                    zulagenRenteRechner.ErzeugeDruckausgabe(pdfDatei, null);
                    pdfPfad = "Download/ALTER_ZU_" + PDFName + ".pdf";

                    // With database logging, the local path is replaced by a download link built
                    // from the GUID returned when the file is registered.
                    if(!SYRIVO.Logger.noDB) {
                        SYRIVO.Logger lg = new SYRIVO.Logger();
                        Guid Guid_nachschlagen = lg.insertDownloadFile(pdfDatei);
                        lg.Close();
                        pdfPfad = "REST/aDL.aspx?dID=" + Guid_nachschlagen.ToString();
                    }

                    // Added inside the try, so it is missing whenever any earlier step threw.
                    retList.Add(new string[] { "Druckstueck", pdfPfad });

                } catch(Exception e) {
                    retList.Add(new string[] { "[ignore] EXC:" + e.ToString(), "" });
                }
            } catch(Exception ex) {
                retList.Add(new string[] { "Exception", ex.Message });
                retList.Add(new string[] { ex.Message, "" });
                retList.Add(new string[] { ex.StackTrace, "" });
            }
            return retList.ToArray();
        }
    }
}
