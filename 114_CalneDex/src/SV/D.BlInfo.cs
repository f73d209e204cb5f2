/*
 * Builds the static catalogue of modules and links and resolves workflow tabs and the
 * customer-calculator frame for a session. The blInfo getter creates a fresh list on every access.
 * It holds fixed product entries, then link entries whose targets depend on the offline flags and
 * paths read from helper, and it logs how long the build took. TabFromDandP picks one tab name
 * from the array TabFromDandP_i returns, and HasTabAllgemein uses it to test the first tab.
 * doTabRights filters a tab array by permission strings, and GetRahmen fetches a frame object
 * through dynamic dispatch, from the store's OBL if there is one and otherwise from the supplied
 * object.
 */
using System;
using System.ServiceModel.Activation;
using System.ServiceModel;
using CalneDex.SV.h;
using System.Collections.Generic;
using System.Net.Mail;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using CalneDex.CYVELIA;

namespace CalneDex.SV {
    public partial class D: CalneDex.SV.ID {
        /// <summary>
        /// Static and uncached: every read rebuilds the whole list and writes a log line, so
        /// callers each get their own instance and may change it without affecting other callers,
        /// at the cost of repeating the work on each access.
        /// </summary>
        public static List<blKey> blInfo {
            get {
                // The start time is taken before anything else so the duration logged at the end
                // covers the full build of the list.
                DateTime dt = DateTime.Now;
                try {
                    System.Web.HttpContext.Current.Request.Url.ToString();
                }
                catch { }
                // Entries keep the order written here, with the fixed product entries first and
                // the link entries appended after them. No two entries in the finished list share
                // a hereName, but several share a moduleName, so only hereName identifies an entry
                // uniquely.
                var res = new List<blKey>() {
                new blKey(){
                    // Each fixed entry ties a two-letter hereName to an slName, a moduleName and a
                    // display name in clearName. moduleName is not unique: for example modul_bu
                    // appears for BU, GU, DD, PO, FA and BE, and modul_bav for all of XA to XF,
                    // WK, EF and GA.
                    hereName = "KP",
                    slName = "SL_KundenrechnerPflege",
                    moduleName = "modul_kv_pflegerechner",
                    clearName = "Kundenpflegerechner"
                    },
                new blKey(){
                    hereName = "KA",
                    slName = "SL_Auslandsreise",
                    moduleName = "modul_kv_auslandsreise",
                    clearName = "Auslandsreise"
                    },
                    new blKey(){
                    hereName = "AK",
                    slName = "SL_KundenrechnerAuslandsreise",
                    moduleName = "modul_kv_kundenrechner",
                    clearName = "Kundenrechner Auslandsreise"
                    },
                                     new blKey(){
                    hereName = "SP",
                    slName = "SL_KundenrechnerSportler",
                    moduleName = "modul_kv_kundenrechner ",
                    clearName = "Kundenrechner Sportler"
                    },
                new blKey(){
                    hereName = "BU",
                    slName = "SL_BU",
                    moduleName = "modul_bu",
                    clearName = "Berufsunfähigkeit"},
                new blKey(){
                    hereName = "GU",
                    slName = "SL_GU",
                    moduleName = "modul_bu",
                    clearName = "Grundfähigkeit"},
                new blKey(){
                    hereName = "DD",
                    slName = "SL_SchwereErkrankung",
                    moduleName = "modul_bu",
                    clearName = "Dread Disease"},
                new blKey(){
                    hereName = "PO",
                    slName = "SL_BUx",
                    moduleName = "modul_bu",
                    clearName = "Gesundheitsprüfung"},
                new blKey(){
                    hereName = "PR",
                    slName = "SL_PrivateRente",
                    moduleName = "modul_lebenprivat",
                    clearName = "PrivatRente"},
                new blKey(){
                    hereName = "AB",
                    slName = "SL_PrivateRente_dummy",
                    moduleName = "modul_lebenprivat",
                    clearName = "Abschluss"},
                new blKey(){
                    hereName = "ZR",
                    slName = "SL_Zulage",
                    moduleName = "modul_zulagenr",
                    clearName = "ZulagenRente"},
                new blKey(){
                    hereName = "BA",
                    slName = "SL_BasisRente",
                    moduleName = "modul_basisr",
                    clearName = "BasisRente"},
                new blKey(){
                    hereName = "KI",
                    slName = "SL_BieneMajaNeu",
                    moduleName = "modul_bienemaja",
                    clearName = "Kindervorsorge"},

                new blKey(){
                    hereName = "RK",
                    slName = "SL_KlvRechner",
                    moduleName = "modul_risiko",
                    clearName = "Kapitaltarife"},
                new blKey(){
                    hereName = "RI",
                    slName = "SL_Risiko",
                    moduleName = "modul_risiko",
                    clearName = "Risikotarife"},
                new blKey(){
                    hereName = "PF",
                    slName = "SL_PflegeRente",
                    moduleName = "modul_pflegerente",
                    clearName = "PflegeRente"},
                new blKey(){
                    hereName = "BV",
                    slName = "SL_Bestattung",
                    moduleName = "modul_bestattung",
                    clearName = "Bestattungsvorsorge"},
                new blKey(){
                    hereName = "KT",
                    slName = "SL_Kapitaltarife",
                    moduleName = "modul_kapitalisierung",
                    clearName = "Kapitalisierungstarife"},
                new blKey(){
                    hereName = "VA",
                    slName = "SL_Vorabanfrage",
                    moduleName = "modul_lv_vorabanfrage",
                    clearName = "Risikovoranfrage"},
                   new blKey(){
                    hereName = "VI",
                    slName = "SL_VorsorgeInfo",
                    moduleName = "VorsorgeInfo",
                    clearName = "VorsorgeInfo"},
                new blKey(){
                    hereName = "CA",
                    slName = "SL_BUKompass",
                    moduleName = "Modul_Arbeitskraft",
                    clearName = "Kompass Arbeitskraft"},
                new blKey(){
                    hereName = "CV",
                    slName = "SL_Rentenkompass",
                    moduleName = "Modul_Rentenkompass",
                    clearName = "Kompass Altersvorsorge"},
                new blKey(){
                    hereName = "AN",
                    slName = "SL_VersCheck",
                    moduleName = "modul_versicherungscheck",
                    clearName = "Versicherungs-Check Plus"},
                new blKey(){
                    hereName = "AS",
                    slName = "SL_AbgeltSteuer",
                    moduleName = "modul_abgeltung",
                    clearName = "Abgeltungsteuer"},
                new blKey(){
                    hereName = "LP",
                    slName = "SL_Lebensplaner",
                    moduleName = "modul_analyse",
                    clearName = "Lebensplaner"},
                new blKey(){
                    hereName = "PS",
                    slName = "SL_Tarifsuche",
                    moduleName = "modul_tarifeingabe",
                    clearName = "Produktsuche"},
                new blKey(){
                    hereName = "KV",
                    slName = "SL_KVVoll",
                    moduleName = "modul_kv_vollzusatz",
                    clearName = "Vollversicherung"},
                new blKey(){
                    hereName = "KZ",
                    slName = "SL_KVZusatz",
                    moduleName = "modul_kv_vollzusatz",
                    clearName = "Zusatzversicherung"},
                    new blKey(){
                    hereName = "KS",
                    slName = "SL_KVVoranfrage",
                    moduleName = "modul_kv_vollzusatz",
                    clearName = "Schnellprüfung"},
                    new blKey(){
                    hereName = "HG",
                    slName = "SL_KVHostGesundheit",
                    moduleName = "modul_kv_vollzusatz",
                    clearName = "Host-Gesundheitsprüfung"},
                new blKey(){
                    hereName = "KK",
                    slName = "SL_ZusatzKompakt",
                    moduleName = "modul_kv_vollzusatz",
                    clearName = "Profirechner-Zusatz"},
                new blKey(){
                    hereName = "KB",
                    slName = "SL_Beihilfe",
                    moduleName = "modul_kv_beihilfe",
                    clearName = "Beihilfeversicherung"},
                new blKey(){
                    hereName = "BK",
                    slName = "SL_BetrieblicheKV",
                    moduleName = "modul_kv_vollzusatz",
                    clearName = "Betriebliche Krankenversicherung"},
                new blKey(){
                    hereName = "KL",
                    slName = "SL_Pflegerechner",
                    moduleName = "modul_kv_pflegerechner",
                    clearName = "Pflegeabsicherung"},
                new blKey(){
                    hereName = "KN",
                    slName = "SL_Bestandsaktion_Neu",
                    moduleName = "modul_kv_aktionen",
                    clearName = "Aktionen"},
                new blKey(){
                    hereName = "PB",
                    slName = "SL_PflegeBestand",
                    moduleName = "modul_kv_pflegerechner",
                    clearName = "Pflege Bestandsrechner"},
                new blKey(){
                    hereName = "LS",
                    slName = "SL_Bestandsaktion_Leben_Neu",
                    moduleName = "modul_LS_aktionen",
                    clearName = "Serienangebote"},
                new blKey(){
                    hereName = "PD",
                    slName = "SL_Kundendaten",
                    moduleName = "modul_kundendaten",
                    clearName = "Kundendaten"},
                new blKey(){
                    hereName = "FD",
                    slName = "SL_Firmendaten",
                    moduleName = "modul_firmendaten",
                    clearName = "Firmendaten"},
                new blKey(){
                    hereName = "BD",
                    slName = "SL_BeamtenDarlehen",
                    moduleName = "modul_Beamtendarlehen",
                    clearName = "Beamtendarlehen"},
                new blKey(){
                    hereName = "XA",
                    slName = "SL_bAVAnalyse",
                    moduleName = "modul_bav",
                    clearName = "Steuer- und SV-Analyse"},
                new blKey(){
                    hereName = "XB",
                    slName = "SL_bAVDirekt",
                    moduleName = "modul_bav",
                    clearName = "Direktversicherung"},
                new blKey(){
                    hereName = "XC",
                    slName = "SL_bAVPensionskasse",
                    moduleName = "modul_bav",
                    clearName = "Pensionskasse"},
                new blKey(){
                    hereName = "XD",
                    slName = "SL_bAVUKasse",
                    moduleName = "modul_bav",
                    clearName = "Unterstützungskasse"},
                new blKey(){
                    hereName = "XE",
                    slName = "SL_bAVPension",
                    moduleName = "modul_bav",
                    clearName = "Pensionszusage"},
                new blKey(){
                    hereName = "XF",
                    slName = "SL_bAVPensionAus",
                    moduleName = "modul_bav",
                    clearName = "Auslagerung"},
                new blKey(){
                    hereName = "FA",
                    slName = "SL_BUy",
                    moduleName = "modul_bu",
                    clearName = "FA LadeTest"},
                new blKey(){
                    hereName = "KR",
                    slName = "SL_Brille",
                    moduleName = "modul_kv_brille",
                    clearName = "Brillenversicherung"},
                new blKey(){
                    hereName = "CP",
                    slName = "SL_PflegeKompass",
                    moduleName = "Analyse",
                    clearName = "Kompass Pflegegeld"},
                new blKey(){
                    hereName = "WK",
                    slName = "SL_Wertkonto",
                    moduleName = "modul_bav",
                    clearName = "Wertkonto"},
                new blKey(){
                    hereName = "EF",
                    slName = "SL_ZentatorFortsetzen",
                    moduleName = "modul_bav",
                    clearName = "Unterschrift nacherfassen"},
                new blKey(){
                    hereName = "GA",
                    slName = "SL_bAVGruppenangebot_Neu",
                    moduleName = "modul_bav",
                    clearName = "Gruppenangebot"},
                       new blKey(){
                    hereName = "BE",
                    slName = "SL_Berechtigungen",
                    moduleName = "modul_bu",
                    clearName = "Berechtigungen"},
                       new blKey(){
                    hereName = "DE",
                    slName = "dummy",
                    moduleName = "dummy",
                    clearName = "Efi Emitter Dummy"},
                    };
                // url is used for the base link entry, and url2 is the base for the News, Support
                // and Videos entries. Online, both are the same configured URL.
                string url = helper.DOKnetUrl;
                string url2 = helper.DOKnetUrl;
                // In offline mode both bases switch to the local offline path. This decides
                // whether later relative paths keep forward slashes or get backslashes.
                if (helper.isOFFLINE_DOKNET) {
                    // The offline path replaces the online URL entirely for the base link entry.
                    url = helper.isOFFLINE_DOKNET_Path;
                    // url2 is the offline path with its last 11 characters cut off; a 30-character
                    // path would give its first 19. A path shorter than 11 characters makes
                    // Substring throw, and because the getter has no handler here, the whole
                    // property read fails.
                    url2 = url.Substring(0, url.Length - 11);
                }
                // The "?ad=calnedex" query is only appended online; offline the local path is used
                // as it is.
                res.Add(new blKey() {
                    hereName = "DOKnet",
                    slName = "_blank",
                    moduleName = url + (!helper.isOFFLINE_DOKNET ? "/?ad=calnedex" : ""),
                    clearName = "DOKnet"
                });

                // The relative PDF path is written with forward slashes. Offline, every slash is
                // swapped for a backslash so it joins the local path, giving \pdf\Hilfe\...
                // instead of /pdf/Hilfe/...; online it is appended unchanged to the URL in url2.
                res.Add(new blKey() {
                    hereName = "News",
                    slName = "_blank",
                    moduleName = url2 + @"/pdf/Hilfe/CalneDex_News.pdf".Replace("/", (helper.isOFFLINE_DOKNET ? @"\" : @"/")),
                    clearName = "News"
                });
                // Built the same way as the News entry, from url2 plus a relative PDF path whose
                // separators follow the offline flag.
                res.Add(new blKey() {
                    hereName = "Support",
                    slName = "_blank",
                    moduleName = url2 + @"/pdf/Hilfe/CalneDex_Support.pdf".Replace("/", (helper.isOFFLINE_DOKNET ? @"\" : @"/")),
                    clearName = "Support"
                });
                // This entry and several below use fixed absolute addresses, so they stay the same
                // whether or not the offline flag is set. Every link entry uses "_blank" as its
                // slName instead of a module name.
                res.Add(new blKey() {
                    hereName = "IS2hlp",
                    slName = "_blank",
                    moduleName = "https://portal.example/Navigation/Res/UnterschriftSmartphone.pdf",
                    clearName = "Unterschrift auf Smartphone"
                });
                // Fixed absolute address that does not depend on either url or url2.
                res.Add(new blKey() {
                    hereName = "Bausparen",
                    slName = "_blank",
                    moduleName = "https://bausparen.example/partner/bausparen.html",
                    clearName = "Bausparen"
                });
                // Uses the same url2 base and slash conversion as News and Support, this time
                // pointing at an HTML index instead of a PDF.
                res.Add(new blKey() {
                    hereName = "Videos",
                    slName = "_blank",
                    moduleName = url2 + @"/Videos/index.html".Replace("/", (helper.isOFFLINE_DOKNET ? @"\" : @"/")),
                    clearName = "Produkt Videos"
                });
                // Fixed absolute address with no offline variant.
                res.Add(new blKey() {
                    hereName = "VideosBT4all",
                    slName = "_blank",
                    moduleName = @"http://downloads.example/CalneDex/Extras/video.html",
                    clearName = "BT4all Videos"
                });
                // Fixed absolute address with no offline variant.
                res.Add(new blKey() {
                    hereName = "WieAlt",
                    slName = "_blank",
                    moduleName = @"http://www.wie-alt-werde-ich.de/",
                    clearName = "Wie alt werden Sie?"
                });
                // Fixed absolute address with no offline variant.
                res.Add(new blKey() {
                    hereName = "Hilfe",
                    slName = "_blank",
                    moduleName = @"https://insurer.example/hilfe",
                    clearName = "Hilfe"
                });
                // Every backslash in the configured path is doubled, so C:\a\b becomes C:\\a\\b.
                // Unlike the offline-dependent entries, this transformation is applied regardless
                // of the offline flag.
                res.Add(new blKey() {
                    hereName = "Verkaufsbüro",
                    slName = "_blank",
                    moduleName = helper.BTPlusPath.Replace(@"\", @"\\"),
                    clearName = "Verkaufsbüro"
                });
                // Uses the same backslash doubling as the previous entry, applied to the
                // configured NAIS path.
                res.Add(new blKey() {
                    hereName = "NAIS",
                    slName = "_blank",
                    moduleName = helper.isOFFLINE_NAIS_Path.Replace(@"\", @"\\"),
                    clearName = "NAIS"
                });
                // Fixed absolute address that is added in both online and offline mode.
                res.Add(new blKey() {
                    hereName = "DownloadOfflineVersion",
                    slName = "_blank",
                    moduleName = @"http://downloads.example/CalneDex/Extras/windownload.html",
                    clearName = "Download offline Version"
                });
                // The configured executable path gets the same backslash doubling as the other
                // local-path entries.
                res.Add(new blKey() {
                    hereName = "Antragsversand",
                    slName = "_blank",
                    moduleName = helper.isOFFLINE_ElaSenden_Exe.Replace(@"\", @"\\"),
                    clearName = "Antragsversand"
                });
                // Logs the elapsed milliseconds since dt at info severity, with a fixed numeric id
                // and the source name "D.blInfo". This runs on every access to the property.
                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4371, "D.blInfo", "DUR=" + (DateTime.Now - dt).TotalMilliseconds + "ms", SYRIVO.Service.ConfigCollection.Log_severity.info), "");
                // Returns the new list; nothing is kept in a static field between calls.
                return res;
            }
        }
        /// <summary>
        /// Picks one tab name by position from the array TabFromDandP_i produces for b, st, EFI and
        /// noOBL. An index past the end is clamped to the last tab instead of failing.
        /// </summary>
        public static string TabFromDandP(string b, Store st, bool EFI, int idx, bool noOBL = false) {
            var t = TabFromDandP_i(b, st, EFI, noOBL);
            // Example: with tabs {A, B, C} and idx 5, the length 3 is at most 5, so C is returned.
            // An empty array makes Last() throw InvalidOperationException, and a negative idx
            // falls to the else branch, where indexing throws.
            if (t.Length <= idx) {
                return t.Last();
            } else {
                return t[idx];
            }
        }
        /// <summary>
        /// True only when the first tab, resolved for the store's own bl with EFI set and noOBL
        /// set, is exactly "Allgemein". The comparison is ordinal and case-sensitive.
        /// </summary>
        public static bool HasTabAllgemein(Store st) {
            return TabFromDandP(st.bl, st, true, 0, true) == "Allgemein";
        }
        /// <summary>
        /// Removes tab names that the rights list hides and returns what is left in the original
        /// order. If no listed right is present, the same array instance comes back unfiltered.
        /// </summary>
        private static string[] doTabRights(List<string> rechte, string[] tabs) {
            var xx = tabs;
            // Either of two rights removes both "Kompakt" and "Rechner". The checks are
            // independent filters, so the order of the if blocks does not change the result.
            if (rechte.Contains("L_KeineBieneMajaKompaktRechner") || rechte.Contains("L_KeinKompaktRechnerErlaubt")) {
                xx = (new List<string>(xx).Where(x => x != "Kompakt" && x != "Rechner")).ToArray();
            }
            // Example: with tabs {Allgemein, Gesundheit, Prüfung, Antrag} and this right present,
            // the result is {Allgemein, Antrag}.
            if (rechte.Contains("WorkflowschrittGesundheitAusblenden")) {
                xx = (new List<string>(xx).Where(x => x != "Gesundheit" && x != "Prüfung")).ToArray();
            }
            if (rechte.Contains("WorkflowschrittAntragAusblenden")) {
                xx = (new List<string>(xx).Where(x => x != "Antrag")).ToArray();
            }
            if (rechte.Contains("WorkflowschrittAbschlussAusblenden")) {
                xx = (new List<string>(xx).Where(x => x != "Abschluss")).ToArray();
            }
            // The right named after settings hides the tab called "Allgemein", which is the tab
            // HasTabAllgemein checks for.
            if (rechte.Contains("WorkflowschrittEinstellungenAusblenden")) {
                xx = (new List<string>(xx).Where(x => x != "Allgemein")).ToArray();
            }
            if (rechte.Contains("WorkflowschrittAusgabeAusblenden")) {
                xx = (new List<string>(xx).Where(x => x != "Ausgabe")).ToArray();
            }
            return xx;
        }
        /// <summary>
        /// Resolves the frame object at runtime through dynamic calls to GetRahmenKundenrechner.
        /// The store's OBL takes priority over bl.
        /// </summary>
        public static RahmenKundenrechner GetRahmen(Store st, dynamic bl) {
            try {
                // If st has an OBL, bl is ignored completely. If the call on OBL throws, the catch
                // returns null instead of falling back to bl.
                if (st != null && st.HasOBL) {
                    return ((dynamic)st.OBL).GetRahmenKundenrechner();
                } else if (bl != null) {
                    // Only reached when st is null or has no OBL. A bl without a matching method
                    // raises a runtime binder error, which the catch below turns into null.
                    return bl.GetRahmenKundenrechner();
                }
            } catch {
            }
            // Null covers three cases: both inputs missing, st present without OBL and bl null, or
            // any exception thrown during the dynamic call.
            return null;
        }
    }
}
