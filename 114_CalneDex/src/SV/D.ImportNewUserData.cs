/*
 * Imports an uploaded user-data file into the session's store and holds static navigation and
 * HTML-template data for the service. The binary upload path buffers the body, rejects files of 26
 * MB or more, runs a virus scan, then rewinds and hands the bytes to the private importer; the
 * Base64 path decodes the text body and calls the same importer directly. The importer
 * AES-decrypts the bytes, checks a format marker, splits off an optional selection block,
 * deserializes the JSON array of UserData and writes it into the Store found by the session id.
 * Below that sit a static two-level navigation tree, a static cache dictionary, HTML fragments
 * with #NAME# placeholders and two small property classes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Activation;

using System.Management;
using SYRIVO.Net;
using CalneDex.SV.h;

using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Web.UI;
using SYRIVO.Net.Global;

using SYRIVO.Net.BL;
using SYRIVO.Net.DM;
using BT.VirusScan.Client;
using SYRIVO.Helper.Diagnostics;
using System.Threading.Tasks;

namespace CalneDex.SV
{
    public partial class D : ID
    {

        /// <summary>
        /// Returns null when no finding stops the upload, or a German error message to send back to
        /// the client; callers treat any non-blank result as a rejection.
        /// </summary>
        async Task<string> Virenscan(MemoryStream ms)
        {
            // Offline, no scan runs and null comes back, so the upload continues unscanned.
            if (helper.isOffline) return null;

            try
            {
                // The scanner reads from the stream, so callers must rewind it before using the
                // bytes again.
                var result = await VirenPrüfer.Prüfe(ms);

                // Only the two infected verdicts produce a message; every other verdict falls to
                // default and ends in the null return below.
                switch (result)
                {
                    case VirenPrüfErgebnisse.Befallen:
                        LoggingManager.TraceCritical("Virus gefunden");

                        return "Die Datei enthält einen Virus. Der Vorgang wurde abgebrochen.";

                    case VirenPrüfErgebnisse.WahrscheinlichBefallen:
                        LoggingManager.TraceCritical("Virus gefunden");

                        return "Die Datei enthält möglicherweise einen Virus. Der Vorgang wurde abgebrochen.";

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure of the scan itself blocks the upload with its own message, so a scan
                // error never lets a file through.
                return "Die Datei konnte nicht auf Viren geprüft werden. Der Vorgang wurde abgebrochen.";
            }

            return null;
        }

        /// <summary>
        /// Returns true only when decryption, the marker check, deserialization and the store
        /// lookup all succeed; otherwise it returns false or lets the exception propagate, and the
        /// store is left untouched.
        /// </summary>
        private bool ImportNewUserData(string sid, MemoryStream mem)
        {
            // The UTF-8 byte length of this string sets the AES key size, so it must come to 16,
            // 24 or 32 bytes or CreateDecryptor throws; it also needs at least 16 bytes, because
            // the IV is copied from it below.
            string cleanKey = "KEY_PLACEHOLDER_0000000000000000";

            //convert to bytes
            byte[] key = Encoding.UTF8.GetBytes(cleanKey);

            //128 bit ist len = 16
            byte[] vector = new byte[16];
            // The IV is the first 16 key bytes, one AES block, so data encrypted for this import
            // must use the same key and IV.
            for (int i = 0; i < 16; i++)
            {
                vector[i] = key[i];
            }

            // AesManaged uses CBC with PKCS7 padding by default; a wrong key or damaged data
            // usually shows up as a CryptographicException when the last block is read.
            AesManaged tdes = new AesManaged();
            //read streamContent into rawData buffer
            var stepDecStream = new System.Security.Cryptography.CryptoStream(mem, tdes.CreateDecryptor(key, vector), CryptoStreamMode.Read);

            MemoryStream memStream = new MemoryStream();

            // This first read is outside the try, so an error on the very first block propagates
            // to the caller instead of returning false.
            var rawData = stepDecStream.ReadByte();
            while (rawData != -1)
            {
                // Bytes are copied one at a time until ReadByte returns -1 at the end of the
                // decrypted data.
                memStream.WriteByte((byte)rawData);
                try
                {
                    rawData = stepDecStream.ReadByte();
                }
                catch (Exception ex)
                {
                    // A failing read, typically invalid padding at the final block, makes the
                    // whole import fail.
                    return false;
                }
            }

            // GetBuffer returns the whole internal array including unused capacity, so the length
            // limits decoding to the bytes actually written.
            var fileString = System.Text.Encoding.UTF8.GetString(memStream.GetBuffer(), 0, (int)memStream.Length);

            // Closing the CryptoStream also closes the underlying input stream mem.
            stepDecStream.Close();
            stepDecStream.Clear();
            tdes.Clear();

            // This empty array is only used through td.GetType() to tell the serializer to expect
            // a UserData[].
            UserData[] td = new UserData[0];

            // Text without this 12-character marker is not accepted and the method returns false.
            if (fileString.StartsWith("#BT4all_001#"))
            {
                fileString = fileString.Substring(12);

                // Stays empty when no selection block is present; it may then be filled from the
                // data further down.
                string selNumber = "";

                //Wenn ein Profil gewählt wurde
                if (fileString.StartsWith("#Sel_Start#"))
                {
                    // Example: after the marker, "#Sel_Start#42#Sel_Stop#[...]" becomes
                    // "42#Sel_Stop#[...]" here; the stop index is 2, selNumber is "42", and
                    // skipping 2 + 10 characters leaves "[...]" for the JSON reader.
                    fileString = fileString.Substring(11);

                    // Without a stop marker IndexOf returns -1 and the Substring below throws
                    // ArgumentOutOfRangeException.
                    var selNumberStopIndex = fileString.IndexOf("#Sel_Stop#");

                    selNumber = fileString.Substring(0, selNumberStopIndex);

                    fileString = fileString.Substring(selNumberStopIndex + "#Sel_Stop#".Length);
                }


                // The remaining text must be a JSON array; malformed JSON makes ReadObject throw
                // rather than return null.
                using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(fileString)))
                {
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(td.GetType());

                    td = (ser.ReadObject(ms)) as UserData[];
                }


                // An empty array is treated like a failed import and returns false.
                if (td != null && td.Length > 0)
                {
                    Guid g = Guid.Empty;
                    // The session id must parse as a Guid and name an existing store; if not,
                    // nothing is written and false is returned.
                    if (Guid.TryParse(sid, out g) && StoreContainer.ContainsKey(g))
                    {
                        Store storeObj = StoreContainer.get(g);
                        // The imported list replaces the store's previous list entirely; nothing
                        // is merged.
                        storeObj.uD = td.ToList();


                        // Without an explicit selection, the first entry with both A00_Profile and
                        // C00_Ab non-blank supplies the value; if none qualifies it stays blank.
                        if (string.IsNullOrWhiteSpace(selNumber) && storeObj.uD != null)
                        {
                            var obj = storeObj.uD.FirstOrDefault(x => string.IsNullOrWhiteSpace(x.A00_Profile) == false && string.IsNullOrWhiteSpace(x.C00_Ab) == false);

                            if (obj != null)
                            {
                                selNumber = obj.A00_Profile;
                            }
                        }

                        // A blank selection is stored as null, not as an empty string.
                        storeObj.oD.OpI_00 = string.IsNullOrWhiteSpace(selNumber) ? null : selNumber;
                        storeObj.oD = storeObj.oD;

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Text variant of the upload: the whole body is read as a Base64 string, decoded and
        /// imported without the size limit or virus scan of the binary variant; invalid Base64
        /// throws FormatException to the caller.
        /// </summary>
        public bool ImportNewUserData(string sid, string fileName, Stream s)
        {
            CompressResponseStream(sid, null);

            var str = (new StreamReader(s)).ReadToEnd();

            return ImportNewUserData(sid, new MemoryStream(Convert.FromBase64String(str)));
        }

        /// <summary>
        /// Returns null on success and a German message otherwise; the HTTP status is set to 200
        /// before any check, so clients must look at the returned text and not the status code.
        /// </summary>
        public string ImportNewUserDataBinary(string sid, string fileName, Stream s)
        {
            var res = WebOperationContext.Current.OutgoingResponse;

            var ms = new MemoryStream();
            // The upload is buffered in memory so it can be measured, scanned and then read again
            // for the import.
            s.CopyTo(ms);

            ms.Seek(0, SeekOrigin.Begin);

            res.StatusCode = System.Net.HttpStatusCode.OK;

            // Integer division rounds down, so a 25.9 MB file gives 25 and passes, while a file of
            // exactly 26 MB gives 26 and is rejected.
            if (ms != null && ms.Length / 1024 / 1024 > 25)
            {
                return "Die zu ladende Datei darf nicht größer als 25 MB sein.";
            }

            try
            {
                // Result blocks until the async scan finishes; an exception escaping the task
                // arrives wrapped in an AggregateException, which is why the handler reads
                // InnerException.
                var errorStrVirus = Virenscan(ms).Result;

                if (!string.IsNullOrWhiteSpace(errorStrVirus)) return errorStrVirus;
            }
            catch (Exception ex)
            {
                // For the session id "#TEST_123#" the inner exception's text is returned; every
                // other caller gets the generic message.
                if (sid == "#TEST_123#") return ex.InnerException.Message;
                else return "Es ist ein Fehler aufgetreten.";
            }

            try
            {
                CompressResponseStream(sid, null);

                //Stream nach dem Virenscan wieder von Anfang an lesen
                ms.Seek(0, SeekOrigin.Begin);
                // A false result from the importer becomes a generic import failure message;
                // exceptions it throws, such as a bad selection block or malformed JSON, go to the
                // catch below.
                if (!ImportNewUserData(sid, ms)) return "Die Datei konnte nicht importiert werden.";

                return null;
            }
            catch (Exception ex)
            {
                if (sid == "#TEST_123#")
                {
                    // Falls back to the outer message when the exception wraps nothing.
                    if (ex.InnerException != null) return ex.InnerException.Message;
                    else return ex.Message;
                }
                else return "Es ist ein Fehler aufgetreten.";
            }
        }

        /// <summary>
        /// Two-level navigation tree: each top-level group has a title, icon, default show flag and
        /// two right-name strings, and its children carry the same fields with empty nodes arrays;
        /// flags read from helper are evaluated once, when the type's static fields are
        /// initialized.
        /// </summary>
        internal static dynamic _NaviData = new
        {
            nodes = new object[] {
                new { title = "Beratung", show = true, showRight = "", hideRight = "", icon = "fa-comments", nodes = new object[] {
                        new { title = "Wie alt werden Sie?", show = true, showRight = "", hideRight = "LebensalterRechnerAusblenden", nodes = new object[0] },
                        new { title = "VorsorgeInfo", show = true, showRight = "", hideRight = "VorsorgeInfoAusblenden", nodes = new object[0] },
                        new { title = "Kompass Arbeitskraft", show = true, showRight = "", hideRight = "L_BukompassAusblenden", nodes = new object[0] },
                        new { title = "Kompass Altersvorsorge", show = true, showRight = "", hideRight = "L_RentenkompassAusblenden", nodes = new object[0] },
                        new { title = "Kompass Pflegegeld", show = false, showRight = "", hideRight = "Kompass_PflegegeldAusblenden", nodes = new object[0] },
                        new { title = "Versicherungs-Check Plus", show = false, showRight = "AnalyseEinblenden", hideRight = "", nodes = new object[0] },
                        new { title = "Abgeltungsteuer", show = true, showRight = "", hideRight = "V_AbgeltungsrechnerAusblenden", nodes = new object[0] },
                        new { title = "Lebensplaner", show = true, showRight = "", hideRight = "L_LebensplanerAusblenden", nodes = new object[0] },
                    } },

                new { title = "Leben privat", show = true, showRight = "", hideRight = "", icon = "fa-leaf", nodes = new object[] {
                        new { title = "Kundendaten", show = true, showRight = "", hideRight = "L_KundendatenAusblenden", nodes = new object[0] },
                        new { title = "Produktsuche", show = true, showRight = "", hideRight = "L_TarifeingabeAusblenden", nodes = new object[0] },
                        new { title = "Risikovoranfrage", show = true, showRight = "", hideRight = "L_RisikovoranfrageAusblenden", nodes = new object[0] },
                        new { title = "Berufsunfähigkeit", show = true, showRight = "", hideRight = "L_BerufsunfaehigkeitAusblenden", nodes = new object[0] },
                        new { title = "Grundfähigkeit", show = true, showRight = "", hideRight = "L_GrundfaehigkeitAusblenden", nodes = new object[0] },
                        new { title = "Dread Disease", show = true, showRight = "", hideRight = "L_SchwereErkrankungAusblenden", nodes = new object[0] },
                        new { title = "PrivatRente", show = true, showRight = "", hideRight = "L_PrivatrenteAusblenden", nodes = new object[0] },
                        new { title = "ZulagenRente", show = false, showRight = "L_ZulagenRenteEinblenden", hideRight = "L_ZulagenrenteAusblenden", nodes = new object[0] },
                        new { title = "BasisRente", show = true, showRight = "", hideRight = "L_BasisrenteAusblenden", nodes = new object[0] },
                        new { title = "Kindervorsorge", show = true, showRight = "", hideRight = "L_BieneMajaAusblenden", nodes = new object[0] },
                        new { title = "Kapitaltarife", show = true, showRight = "", hideRight = "L_KapitalAusblenden", nodes = new object[0] },
                        new { title = "Risikotarife", show = true, showRight = "", hideRight = "L_RisikoAusblenden", nodes = new object[0] },
                        new { title = "PflegeRente", show = false, showRight = "L_PflegeRenteEinblenden", hideRight = "L_PflegerenteAusblenden", nodes = new object[0] },
                        new { title = "Bestattungsvorsorge", show = true, showRight = "", hideRight = "L_BestattungsvorsorgeAusblenden", nodes = new object[0] },
                        new { title = "Serienangebote", show = false, showRight = "", hideRight = "", nodes = new object[0] },
                    } },

                new { title = "bAV", show = true, showRight = "bAV_erlaubt", hideRight = "", icon = "fa-building-o", nodes = new object[] {
                        new { title = "Firmendaten", show = true, showRight = "", hideRight = "bAV_FirmendatenAusblenden", nodes = new object[0] },
                        new { title = "Kapitalisierungstarife", show = false, showRight = "baV_Kapitalisierungstarife_Einblenden", hideRight = "L_KapitalisierungstarifeAusblenden", nodes = new object[0] },
                        new { title = "Steuer- und SV-Analyse", show = true, showRight = "", hideRight = "Bav_AnalyseAusblenden", nodes = new object[0] },
                        new { title = "Direktversicherung", show = true, showRight = "", hideRight = "Bav_DirektversicherungAusblenden", nodes = new object[0] },
                        new { title = "Pensionskasse", show = true, showRight = "bAV_NpkMitarbeitertarifEinblenden", hideRight = "Bav_PensionskasseAusblenden", nodes = new object[0] },
                        new { title = "Unterstützungskasse", show = true, showRight = "", hideRight = "Bav_UnterstuetzungskasseAusblenden", nodes = new object[0] },
                        new { title = "Pensionszusage", show = true, showRight = "", hideRight = "Bav_PensionszusageAusblenden", nodes = new object[0] },
                        new { title = "Auslagerung", show = false, showRight = "Bav_Auslagerung_PensionszusageEinblenden", hideRight = "", nodes = new object[0] },
                        new { title = "Gruppenangebot", show = !helper.isOffline, showRight = "", hideRight = "Bav_GruppenangebotAusblenden", nodes = new object[0] },
                        new { title = "Wertkonto", show = false, showRight = "bAV_Wertkonto_Einblenden", hideRight = "", nodes = new object[0] },
                        new { title = "Unterschrift nacherfassen", show = true, showRight = "", hideRight = "Bav_UnterschriftNacherfassenAusblenden", nodes = new object[0] },
                    } },

                new { title = "Kranken", show = true, showRight = "KV_Erlaubt", hideRight = "", icon = "fa-medkit", nodes = new object[] {
                        new { title = "Vollversicherung", show = true, showRight = "KV_ZusatzversicherungErlaubt", hideRight = "KV_VollZusatzAusblenden", nodes = new object[0] },
                        new { title = "Zusatzversicherung", show = true, showRight = "KV_ZusatzversicherungErlaubt", hideRight = "KV_VollZusatzAusblenden", nodes = new object[0] },
                        new { title = "Profirechner-Zusatz", show = true, showRight = "", hideRight = "KV_ProfiRechnerZusatzAusblenden", nodes = new object[0] },
                        new { title = "Beihilfeversicherung", show = true, showRight = "", hideRight = "KV_BeihilfeAusblenden", nodes = new object[0] },
                        new { title = "Pflegeabsicherung", show = true, showRight = "", hideRight = "KV_PflegerechnerAusblenden", nodes = new object[0] },
                        new { title = "Auslandsreise", show = true, showRight = "", hideRight = "KV_AuslandsreiseAusblenden", nodes = new object[0] },
                        new { title = "Betriebliche Krankenversicherung", show = false, showRight = "KV_BKVerlaubt", hideRight = "", nodes = new object[0] },
                        new { title = "Kundenrechner Auslandsreise", show = false, showRight = "", hideRight = "KV_AuslandsreiseAusblenden", nodes = new object[0] },
                        new { title = "Kundenrechner Sportler", show = false, showRight = "", hideRight = "", nodes = new object[0] },
                        new { title = "Kundenpflegerechner", show = false, showRight = "", hideRight = "", nodes = new object[0] },
                        new { title = "Brillenversicherung", show = false, showRight = "EntwicklerSicht", hideRight = "", nodes = new object[0] },
                        new { title = "Aktionen", show = !helper.isOffline, showRight = "", hideRight = "KV_AktionAusblenden", nodes = new object[0] },
                        new { title = "Pflege Bestandsrechner", show = false, showRight = "KV_PflegerechnerBestandErlaubt", hideRight = "", nodes = new object[0] },
                        new { title = "Schnellprüfung", show = false, showRight = "KV_NormriskErgebnisse", hideRight = "", nodes = new object[0] },
                    } },

                new { title = "Finanzierung", show = true, showRight = "", hideRight = "", icon = "fa-money", nodes = new object[] {
                        new { title = "Bausparen", show = true, showRight = "", hideRight = "F_BausparenAusblenden", nodes = new object[0] },
                        new { title = "Beamtendarlehen", show = true, showRight = "", hideRight = "F_BeamtendarlehenAusblenden", nodes = new object[0] },
                    } },

                new { title = "Informationen", show = true, showRight = "", hideRight = "", icon = "fa-file-text-o", nodes = new object[] {
                        new { title = "DOKnet", show = true, showRight = "", hideRight = "", nodes = new object[0] },
                        new { title = "News", show = true, showRight = "", hideRight = "NewsAusblenden", nodes = new object[0] },
                        new { title = "Support", show = false, showRight = "", hideRight = "", nodes = new object[0] },
                        new { title = "Unterschrift auf Smartphone", show = false, showRight = "", hideRight = "", nodes = new object[0] },
                        new { title = "Produkt Videos", show = true, showRight = "", hideRight = "", nodes = new object[0] },
                        new { title = "BT4all Videos", show = true, showRight = "", hideRight = "", nodes = new object[0] },
                        new { title = "Hilfe", show = true, showRight = "", hideRight = "", nodes = new object[0] },
                    } },

                new { title = "Programme", show = true, showRight = "", hideRight = "", icon = "fa-desktop", nodes = new object[] {
                        new { title = "Verkaufsbüro", show = helper.hasBTPlus, showRight = "", hideRight = "", nodes = new object[0] },
                        new { title = "NAIS", show = false, showRight = "V_NICE_Einblenden", hideRight = "", nodes = new object[0] },
                        new { title = "Download offline Version", show = true, showRight = "", hideRight = "Navigationseintrag_OfflineDownload_Ausblenden", nodes = new object[0] },
                        new { title = "Antragsversand", show = helper.hasElaSendenExe, showRight = "", hideRight = "", nodes = new object[0] },
                    } },

                new { title = "TEST", show = false, showRight = "tec_isDEBUGuser", hideRight = "", icon = "fa-bug", nodes = new object[] {
                        new { title = "Gesundheitsprüfung", show = true, showRight = "", hideRight = "", nodes = new object[0] },
                        new { title = "Abschluss", show = true, showRight = "", hideRight = "", nodes = new object[0] },
                        new { title = "FA LadeTest", show = true, showRight = "", hideRight = "", nodes = new object[0] },
                        new { title = "Efi Emitter Dummy", show = true, showRight = "", hideRight = "", nodes = new object[0] },
                    } },
            }
        };

        /// <summary>
        /// Static cache shared by all instances, mapping a string key to a list of strings plus one
        /// string; nothing in this file reads or fills it.
        /// </summary>
        static Dictionary<string, Tuple<List<string>, string>> rechteCache = new Dictionary<string, Tuple<List<string>, string>>();

        /// <summary>
        /// The HTML fragments below contain #NAME# placeholders such as #ID#, #CLASS#, #ICON#,
        /// #TITLE#, #NAV#, #LINK# and #STYLE#, which must be replaced before the markup is used.
        /// </summary>
        static string start_TopLvl_Container = "<div class=\"row\">";
        /// <summary>
        /// Top-level tile taking #ID#, #CLASS#, #ICON# and #TITLE#; #ID# sits inside the tag, so
        /// its replacement must be a complete attribute or empty.
        /// </summary>
        static string start_TopLvl_Entry = @"<div class=""col-xs-4""><div #ID# class=""tecNavTopLvl ui_NavTopLvl ui_navTL_frm ui_navi_Frm ui_NavAllg #CLASS#"">
						<div style=""width:100%;height:100%;align-items:center;justify-content:center"" class=""ui_navTL_frm ui_flex_Col"">
							<div class=""ui_NavAllg"" style=""vertical-align:middle;text-align:center;margin:0;cursor:pointer;"">
								<i class=""navTL_sym ui_NavAllg fa #ICON#""></i><br />
								<span class=""navTL_txt_header ui_NavAllg"">#TITLE#</span>
							</div>
						</div>
					</div></div>";
        /// <summary>
        /// Transparent placeholder tile that only takes #CLASS#.
        /// </summary>
        static string start_TopLvl_Entry_empty = "<div class=\"tecNavTopLvl ui_NavTopLvl ui_navTL_frm ui_navi_Frm #CLASS#\" style=\"background-color:transparent\"></div>";
        /// <summary>
        /// Row wrapper that records the group title in a data-tname attribute.
        /// </summary>
        static string start_Entry_Container = "<div class=\"row\" data-tname=\"#TITLE#\">";
        /// <summary>
        /// Sub-entry tile whose #NAV# value is stored in the data-nav attribute.
        /// </summary>
        static string start_Entry = @"<div #ID# data-nav=""#NAV#"" class=""col-xs-4"">
						<div>
							<div class=""tecNavSubLvl ui_tecNavSubLvl ui_navi_FrmInActiv ui_NavAllg"">
								<span class=""h3 ui_navTL_txt ui_NavAllg"" style=""height:100%"">#TITLE#</span>
							</div>
						</div>
					</div>";
        /// <summary>
        /// Sub-entry rendered as a link opened in a separate browsing context; differs from the PDF
        /// variant below only by the extra startEntryOuterLink class.
        /// </summary>
        static string start_Entry_OuterLink = @"<div class=""col-xs-4"">
						<div>
							<div class=""tecNavSubLvl ui_tecNavSubLvl ui_navi_FrmInActiv ui_NavAllg startEntryOuterLink"">
								<a class=""ui_navTL_txt h3 ui_NavAllg"" style=""height:100%"" target=""blank"" href=""#LINK#"">#TITLE#</a>
							</div>
						</div>
					</div>";
        static string start_Entry_OuterPDF = @"<div class=""col-xs-4"">
						<div>
							<div class=""tecNavSubLvl ui_tecNavSubLvl ui_navi_FrmInActiv ui_NavAllg"">
								<a class=""ui_navTL_txt h3 ui_NavAllg"" style=""height:100%"" target=""blank"" href=""#LINK#"">#TITLE#</a>
							</div>
						</div>
					</div>";
        /// <summary>
        /// Sub-entry that calls startEXE with the #LINK# value on click, so that value lands inside
        /// a quoted script argument.
        /// </summary>
        static string start_Entry_EXE = @"<div class=""col-xs-4"">
						<div>
							<div class=""tecNavSubLvl ui_tecNavSubLvl ui_navi_FrmInActiv ui_NavAllg"" onclick=""startEXE('#LINK#')"">
								<span class=""h3 ui_navTL_txt ui_NavAllg"" style=""height:100%"">#TITLE#</span>
							</div>
						</div>
					</div>";
        /// <summary>
        /// Empty spacer; #STYLE# is inserted directly after the vertical-align value, so its
        /// replacement must start with a semicolon or be empty.
        /// </summary>
        static string start_Entry_empty = @"<div style=""display:inline-block;width:30%;min-height:60px;vertical-align:bottom#STYLE#;cursor:default;""></div>";

        /// <summary>
        /// Static switches, both initialized to false; nothing in this file reads them.
        /// </summary>
        static bool Sneak_Use = false;
        static bool StringCache_Use = false;

        /// <summary>
        /// Property bag of four strings with no behavior.
        /// </summary>
        public class blKey
        {
            public string hereName { get; set; }
            public string slName { get; set; }
            public string moduleName { get; set; }
            public string clearName { get; set; }
        }

        /// <summary>
        /// Property bag of nine strings with no behavior.
        /// </summary>
        public class FileMeta
        {
            public string vn { get; set; }
            public string nn { get; set; }
            public string pd { get; set; }
            public string dt { get; set; }
            public string da { get; set; }
            public string fn { get; set; }
            public string txt { get; set; }
            public string grp { get; set; }
            public string bln { get; set; }
        }
    }
}
