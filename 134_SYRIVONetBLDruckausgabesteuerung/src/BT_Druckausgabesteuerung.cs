/*
 * Produces one combined PDF for a business transaction (BT_Geschaeftsvorgang). Each document
 * requirement without a file gets its PDF from a pool folder, from an area-specific print library
 * fed with a trimmed clone of the data, or asynchronously from MELTENEX. The files are then
 * checked, given tables of contents, page-numbered, merged, footed and embedded with the
 * serialized data. Drucke drives that pipeline, and its steps share the live Daten, the clone
 * KlonDaten that every printware call refills, a separate MELTENEX clone, the deferred
 * table-of-contents requirement and the SSS file list. Static helpers build random temp names,
 * locate pool documents, remove or set PDF passwords and write the XML for the signing software.
 * That XML takes its signature areas from SSS text files renumbered to the merged page order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using SYRIVO.Net.BL.MELTENEX;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_AusgabeAnalyseNet;
using BT_AusgabeBavNet;
using BT_AusgabeKrankenNet;
using BT_AusgabeLebenNet;
using BT_AusgabjalveNexNet;
using Microsoft.Win32;
using BT_Basis = SYRIVO.Net.BL.Basis.BT_Basis;

namespace SYRIVO.Net.BL.Druckausgabesteuerung
{
    /// <summary>
    /// Run state lives in instance fields. Drucke resets only the deferred table-of-contents
    /// requirement, so KlonDaten, Sparte, InhaltsverzeichnisErstellen and SSSDateien keep whatever
    /// an earlier run on the same instance left in them.
    /// </summary>
    public class BT_Druckausgabesteuerung : BT_Basis
    {
        #region DataMember

        /// <summary>
        /// Final output path. Drucke assigns it through ZielPdfDateiname on each call, and the
        /// footer, Zentator and embedding steps read it after the merge.
        /// </summary>
        private string m_zielPdfDateiname;
        /// <summary>
        /// Set through TempVerzeichnis at construction. The instance-level random name helpers put
        /// merge results and serialized clones here, while the static GetTempDateinamen uses
        /// DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR directly.
        /// </summary>
        private string m_tempVerzeichnis;
        private string m_dokStammVerzeichnis;
        /// <summary>
        /// These three paths are read from configuration in LadeStandardEinstellungen and passed
        /// unchanged to every StarteDruck call. A null value only means the debug log line is
        /// skipped.
        /// </summary>
        private string m_ElmevexPfad;
        private string m_ImagesPfad;
        private string m_PWPfad;

        /// <summary>
        /// Merge fills this with the renumbered SSS files when the signing method is Extern. Both
        /// WeitereBearbeitungFuerZentator overloads read it to place signature areas. A list from
        /// an earlier run stays until Merge overwrites it.
        /// </summary>
        public List<string> SSSDateien
        {
            get { return m_sssDateien; }
            set { m_sssDateien = value; }
        }

        private List<string> m_sssDateien = new List<string>();

        #endregion

        #region EigeneProperties

        /// <summary>
        /// Static, so inquiry PDFs added by VerschluesseltHochgeladenePdfDatei are shared by all
        /// instances in the process. This class only appends entries and never removes any.
        /// </summary>
        public static List<Tuple<byte[], string>> PDFDateienVorabanfragen = new List<Tuple<byte[], string>>();
        
        /// <summary>
        /// Marks generated temp files. GetTempDateinamen appends it after the document id and
        /// source tag, and EntfernePasswort uses it as the name prefix of its unprotected copy.
        /// </summary>
        private const string PRAEFIX_TEMP_DATEIEN = "tmpDaS_";
        /// <summary>
        /// Passed as the second argument to PdfHelfer.SetzePasswort when an uploaded inquiry PDF is
        /// protected.
        /// </summary>
        public static readonly string VORABANFRAGE_PDF_KENNUNG = "Arzt";
        internal static readonly string BtpdfPasswort = "<PDF_PASSWORT>";

        /// <summary>
        /// Milliseconds. Drucke waits at most 120000 ms, two minutes, on the MELTENEX call's wait
        /// handle. After that it adds a warning and carries on without the MELTENEX files.
        /// </summary>
        private const int AVBTIMEOUT = 120000;
        /// <summary>
        /// Milliseconds that PruefeAlleDokAnf spins for each missing file before it drops that
        /// requirement. Several missing files therefore add their waits together.
        /// </summary>
        private const int DATEITIMEOUT = 120000;

        #endregion

        #region Public Properties

        public string ZielPdfDateiname
        {
            get { return m_zielPdfDateiname; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // The extension check ignores case, so ".PDF" is accepted. Null or blank
                    // values leave the previous name unchanged.
                    if (IstPfadGueltig(value) && String.Equals(Path.GetExtension(value), ".pdf", StringComparison.OrdinalIgnoreCase))
                        m_zielPdfDateiname = value;
                    else
                        throw new Exception(String.Format("Druckausgabesteuerung: ZielPdfDateiname {0} {1}",
                            Properties.Resources.FehlerKeinGültigesVerzeichnisbzwDatei,
                            value));
                }
            }
        }

        public string TempVerzeichnis
        {
            get { return m_tempVerzeichnis; }
            set
            {
                // VerzeichnisErstellen creates a missing folder but rejects an existing relative
                // one. A rejected value throws and leaves the previous value in place.
                if (VerzeichnisErstellen(value))
                {
                    m_tempVerzeichnis = value;
                    Log4BT.Debug(BT_LogBereich.Bipro, string.Format("Druckausgabesteuerung: TempVerzeichnis {0} gesetzt!",
                                                                    value));
                }
                else
                    throw new Exception(String.Format("Druckausgabesteuerung: TempVerzeichnis {0} {1}",
                        Properties.Resources.FehlerKeinGültigesVerzeichnisbzwDatei,
                        value));
            }
        }

        public string DokStammVerzeichnis
        {
            get { return m_dokStammVerzeichnis; }
            set
            {
                // The value is stored before any check, so the getter returns it even when a check
                // below throws. Checks run only when Daten is set and holds a pool requirement,
                // which means the default constructor never checks.
                m_dokStammVerzeichnis = value;
                if (Daten != null && Daten.HatDokumentanforderung(BT_ST_Dokumentquelle.Dokumentenpool))
                {
                    // The marker text is compared exactly and stops construction with an
                    // installation hint before any folder would be created.
                    if (value == "KeineDokumente")
                    {
                        throw new Exception("Es wurde kein gültiges Dokumentensystem auf Ihrem Rechner gefunden." +
                                            Environment.NewLine +
                                            "Bitte installieren Sie die zu diesem Angebotsprogramm gehörende Version der \"Dokumente BT4all\" nach." +
                                            Environment.NewLine +
                                            "Sie finden das Paket zum Download unter folgendem Link: http://ftp.software-anbieter.example/CalneDex/Extras/windownload.html.");
                    }

                    if (!VerzeichnisErstellen(value))
                        throw new Exception(String.Format("Dokumente Verzeichnis {0} {1}",
                            Properties.Resources.FehlerKeinGültigesVerzeichnisbzwDatei,
                            value));
                }
            }
        }

        /// <summary>
        /// Cloudantrag Ja oder Nein. Wird verwendet um die Kennzeichnung des Barcodes zu steuern
        /// </summary>
        public bool CloudAntragJN { get; set; }

        /// <summary>
        /// Barcode UUID, in der BT_PDFCloudController gesetzt und hier genutzt um den Barcode Zugriffstoken zu drucken
        /// </summary>
        public string BarcodeID { get; set; }

        /// <summary>
        /// Defaults to true. BearbeiteDokAnfFuerPrintware switches it off after printing an
        /// analysis or VversH/VversP document. That suppresses the plain table of contents for the
        /// rest of this run and for any later run on the instance.
        /// </summary>
        public bool InhaltsverzeichnisErstellen { get; set; }

        /// <summary>
        /// Defaults to true. In FußzeileErzeugen it works together with the user right
        /// L_KeineFußzeileDrucken: either one can make the merged file be copied unchanged instead
        /// of getting a footer.
        /// </summary>
        public bool FußzeileErstellen { get; set; }

        /// <summary>
        /// Legt fest, ob die im Druckvorgang erstellten Dateien gelöscht werden sollen
        /// </summary>
        public bool TempDateienLoeschen { get; set; }

        /// <summary>
        /// Taken once in Init. BestueckeKlon empties and refills its requirements and files for
        /// every printware call, and in the BAV network module it may replace the clone with a
        /// clone of a further TAA.
        /// </summary>
        private BT_Geschaeftsvorgang KlonDaten { get; set; }

        /// <summary>
        /// A separate clone, built in Drucke only when creator requirements exist. The background
        /// MELTENEX call fills it, and Drucke copies its files back after the wait. Null means no
        /// MELTENEX call happened in this run.
        /// </summary>
        private BT_Geschaeftsvorgang KlonDatenMELTENEX { get; set; }

        /// <summary>
        /// When true, pool documents are copied without password into the temp folder. When false,
        /// requirements point straight at the pool files, which is why temp cleanup skips pool
        /// sources.
        /// </summary>
        public bool FesteDokumenteAlsDateikopieSpeichern { get; set; }

        /// <summary>
        /// Starts as NICHTDEFINIERT. The BAV value routes every printware document to the BAV
        /// library, and FußzeileErzeugen fills it in from the data when it is still undefined.
        /// </summary>
        public Sparten Sparte { get; set; }

        public Modul Modul { get; set; }

        #endregion Public Properties

        #region Konstruktoren

        /// <summary>
        /// Default-Konstruktor
        /// </summary>
        public BT_Druckausgabesteuerung()
        {
        }

        /// <summary>
        /// Konstruktor unter Übergabe des vollständigen NVG-Antrags bzw. Anfrage.
        /// </summary>
        /// <param name="_gevo">
        /// Aktueller NVG-Antrag bzw. Anfrage
        /// </param>
        public BT_Druckausgabesteuerung(BT_Geschaeftsvorgang _gevo) : base(_gevo)
        {
            // Init has to run after the base constructor, because it clones Daten and the
            // pool-folder check in DokStammVerzeichnis depends on Daten being set.
            Init(_gevo);
        }

        private void Init(BT_Geschaeftsvorgang _gevo)
        {
            // Daten must be assigned before LadeStandardEinstellungen, since the
            // DokStammVerzeichnis setter inspects it for pool requirements. The clone is taken
            // only here, so later changes to Daten reach KlonDaten only through BestueckeKlon or
            // the Vermittler copy in Drucke.
            Daten = _gevo;
            KlonDaten = Daten.Clone() as BT_Geschaeftsvorgang;
            KlonDatenMELTENEX = null;
            LadeStandardEinstellungen();
        }

        public BT_Druckausgabesteuerung(BT_Geschaeftsvorgang _daten, IBT_Benutzer _aktuellerBenutzer)
        {
            // The user is set before Init, so it is in place before any print call checks
            // developer-view or footer rights.
            AktuellerBenutzer = _aktuellerBenutzer;
            Init(_daten);
        }

        #endregion Konstruktoren

        #region LeanConceptBl

        private void LadeStandardEinstellungen()
        {
            // Assigned first through the validating setter, which creates the folder or throws, so
            // every later random-name helper has a usable folder.
            TempVerzeichnis = DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR;

            m_PWPfad = BT_Konfigurationsklasse.PW_PfadAusConfigAuslesen();
            m_ElmevexPfad = BT_Konfigurationsklasse.ELMEVEX_PfadAusConfigAuslesen();
            m_ImagesPfad = BT_Konfigurationsklasse.IMAGES_PfadAusConfigAuslesen();

            if (m_PWPfad != null)
            {
                Log4BT.Debug(BT_LogBereich.Bipro, String.Format("Druckausgabesteuerung: ladeStandardEinstellungen: m_PWPfad {0}", m_PWPfad));
            }

            if (m_ElmevexPfad != null)
            {
                Log4BT.Debug(BT_LogBereich.Bipro, String.Format("Druckausgabesteuerung: ladeStandardEinstellungen: m_ElmevexPfad {0}", m_ElmevexPfad));
            }

            if (m_ImagesPfad != null)
            {
                Log4BT.Debug(BT_LogBereich.Bipro, String.Format("Druckausgabesteuerung: ladeStandardEinstellungen: m_ImagesPfad {0}", m_ImagesPfad));
            }

            // Goes through the validating setter. When the data has pool requirements, a marker
            // value or an unusable folder makes the constructor throw.
            DokStammVerzeichnis = BT_Konfigurationsklasse.DokumentenpfadAusConfigAuslesen();

            if (DokStammVerzeichnis != null)
            {
                Log4BT.Debug(BT_LogBereich.Bipro, String.Format("Druckausgabesteuerung: ladeStandardEinstellungen: m_dokStammVerzeichnis {0}", DokStammVerzeichnis));
            }

            // Defaults for a fresh instance. Nothing in this class ever sets
            // m_vvgInhaltsverzeichnisErstellen to false, so Drucke runs the VVG table-of-contents
            // step whenever it gets that far.
            m_vvgInhaltsverzeichnisErstellen = true;
            InhaltsverzeichnisErstellen = true;
            FußzeileErstellen = true;
            TempDateienLoeschen = true;
            FesteDokumenteAlsDateikopieSpeichern = false;
            Sparte = Sparten.NICHTDEFINIERT;
        }

        /// <summary>
        /// Konvention zur Namensgebung eines Dokument-Dateinamens im temp-Verzeichnis.
        /// </summary>
        /// <param name="_dokAnf">Dokumentanforderung aus dem Antrag.</param>
        /// <returns>
        /// Vollständig qualifizierte Dateinamen, inkl. Pfad, für die Erstellung 
        /// neuer Dokumentendateien im Temp-Verzeichnis.
        /// </returns>
        public static string GetTempDateinamen(BT_Dokumentanforderung _dokAnf)
        {
            // The name is built from the first document id, a tag for the source, the temp prefix
            // and a GUID. For id ABC from Printware the result is TEMP\ABC_PW_tmpDaS_GUID.pdf. A
            // null requirement, an empty id or an unlisted source drops those parts, and the GUID
            // alone keeps the name unique.
            string dateinamenstern = null;

            if (_dokAnf != null)
            {
                // DokumentID steht in Liste[0]
                string strDokumentId = (_dokAnf.DokumentID.FirstOrDefault());
                if (!String.IsNullOrWhiteSpace(strDokumentId))
                {
                    dateinamenstern += strDokumentId + "_";
                }
                switch (_dokAnf.Dokumentquelle)
                {
                    case BT_ST_Dokumentquelle.Dokumentenpool:
                        dateinamenstern += "DOK_";
                        break;
                    case BT_ST_Dokumentquelle.Printware:
                        dateinamenstern += "PW_";
                        break;
                    case BT_ST_Dokumentquelle.Creatoraufruf:
                        dateinamenstern += "MELTENEX_";
                        break;
                }
            }

            dateinamenstern += PRAEFIX_TEMP_DATEIEN;
            // Uses the static temp folder from DirectoryUtil rather than the TempVerzeichnis
            // property, and does not create that folder. A GUID contains no dot, so
            // ChangeExtension appends .pdf after it.
            return Path.ChangeExtension(GetZufälligenDateinamen(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, dateinamenstern), ".pdf");
        }

        private string DokumentQuelleAlsString(BT_Dokumentanforderung _dokAnf)
        {
            // Only feeds the warning texts in PruefeAlleDokAnf. Passivschreibenpool and a missing
            // source both come out as NichtDefiniert.
            if (BT_ST_Dokumentquelle.Dokumentenpool == _dokAnf.Dokumentquelle)
                return "Dokumentenpool";
            if (BT_ST_Dokumentquelle.Printware == _dokAnf.Dokumentquelle)
                return "Printware";
            if (BT_ST_Dokumentquelle.Creatoraufruf == _dokAnf.Dokumentquelle)
                return "MELTENEX-Steuerung";
            return "NichtDefiniert";
        }

        /// <summary>
        /// Liefert einen zufälligen Dateinamen samt Verzeichnis, basierend auf 
        /// einer neuen <see cref="System.Guid"/>.
        /// </summary>
        /// <param name="_verzeichnis">
        /// Verzeichnis, in dem der temporäre Name angelegt werden soll.
        /// </param>
        /// <param name="_praefix">
        /// Präfix, das dem temporären Dateinamen vorangestellt wird.
        /// </param>
        /// <returns>temporären Dateinamen</returns>
        public static string GetZufälligenDateinamen(string _verzeichnis, string _praefix)
        {
            // Path.Combine returns the second part alone when it is rooted, so a full path passed
            // as prefix ignores _verzeichnis. Folder C:\t with prefix x_ gives C:\t\x_ followed by
            // the GUID.
            return Path.Combine(_verzeichnis, _praefix + Guid.NewGuid());
        }

        /// <summary>
        /// Temporärer Dateiname samt Verzeichnis, basierend auf <see cref="GetZufälligenDateinamen"/>, 
        /// aber mit der Standardextension <c>".pdf"</c>.
        /// </summary>
        /// <param name="_verzeichnis">
        /// Verzeichnis, in dem der PDF-Name angelegt werden soll.
        /// </param>
        /// <param name="_praefix">
        /// Präfix, das dem PDF-Dateinamen vorangestellt wird.
        /// </param>
        /// <returns>Zufälliger qualifizierter Dateiname mit Extension <c>".pdf"</c></returns>
        /// <exception cref="Exception">
        /// Wird ausgelöst, wenn <paramref name="_verzeichnis"></paramref> ungültig ist.
        /// </exception>
        public static string GetZufaelligenPDFDateinamen(string _verzeichnis, string _praefix)
        {
            // Creates the folder if needed, so callers can write to the returned name at once. An
            // invalid folder, or an existing relative one, throws instead.
            if (!VerzeichnisErstellen(_verzeichnis))
                throw new Exception(String.Format("Druckausgabesteuerung: GetZufaelligenPDFDateinamen {0} {1}",
                            Properties.Resources.FehlerKeinGültigesVerzeichnisbzwDatei,
                            _verzeichnis));
            return Path.ChangeExtension(GetZufälligenDateinamen(_verzeichnis, _praefix), ".pdf");
        }

        public static string GetZufaelligenXmlDateinamen(string _verzeichnis, string _praefix)
        {
            if (!VerzeichnisErstellen(_verzeichnis))
                throw new Exception(String.Format("Druckausgabesteuerung: GetZufaelligenXmlDateinamen {0} {1}",
                            Properties.Resources.FehlerKeinGültigesVerzeichnisbzwDatei,
                            _verzeichnis));
            return Path.ChangeExtension(GetZufälligenDateinamen(_verzeichnis, _praefix), ".xml");
        }
        
        /// <summary>
        /// Statische Methode zur Suche von Drucken im SYRIVO-DS-rekursiv.
        /// </summary>
        /// <param name="_druckstueck">
        /// Name des Drucks, der gesucht werden soll im Format "LV_ApSt_x.pdf"
        /// </param>
        /// <exception cref="IOException">Beim Zugriff auf den Dokumentenpool ist ein Laufwerksfehler aufgetreten.</exception>
        /// <exception cref="UnauthorizedAccessException">Keine Berechtigung für den Zugriff auf den Dokumentenpool.</exception>
        /// <exception cref="PathTooLongException">Der gesuchte Dateipfad zum Dokument ist zu lang.</exception>
        /// <returns>Qualifizierter Dateiname des gefundenen Dokuments.</returns>
        public static string GetDruckstueck(string _druckstueck)
        {
            // Reads the pool path from configuration on every call. Unlike the two-argument
            // overload, a missing folder throws here instead of returning null.
            string dokPfad = BT_Konfigurationsklasse.DokumentenpfadAusConfigAuslesen();

            if (Directory.Exists(dokPfad)) {
                return GetDruckstueck(_druckstueck, dokPfad);
            }

            throw new Exception("GetDruckstueck:\n Dokumentpfad " + dokPfad + " existiert nicht! Bitte Config-Datei überprüfen!");
        }

        /// <summary>
        /// Sucht ein Druckstück im Dokumentenpool
        /// </summary>
        /// <param name="_druckstueck">Zu suchendes Druckstuck</param>
        /// <param name="_dokPool">Dokumentenpool</param>
        /// <returns>Dateipfad zum gesuchten Druckstück</returns>
        public static string GetDruckstueck(string _druckstueck, string _dokPool)
        {
            // Returns null without throwing for a missing pool folder, an empty name or a name
            // without capital letters. IO and permission errors from the searches pass through to
            // the caller.
            if (!Directory.Exists(_dokPool))
            {
                return null;
            }

            if (!String.IsNullOrEmpty(_druckstueck) && _druckstueck.Length > 0)
            {
                // Any extension on the input is replaced, so LV_ApSt_x and LV_ApSt_x.doc both
                // search for LV_ApSt_x.pdf.
                string strDruckstuckPdf = Path.ChangeExtension(_druckstueck, ".pdf");

                // Buchstabenpräfix als Verzeichnisname ermitteln
                Regex regNum = new Regex("[A-Z]{1,4}");
                // The first run of one to four capitals names the subfolder that is tried first.
                // For LV_ApSt_x.pdf the match is LV, so POOL\LV is searched before the whole tree.
                Match matchNum = regNum.Match(strDruckstuckPdf);

                if (matchNum.Success)
                {
                    string strVerzeichnis = Path.Combine(_dokPool, matchNum.ToString());

                    // Prüfung das Druckstück im Verzeichnis des jeweiligen Dokumentpoolverzeichnis liegt.
                    if (Directory.Exists(strVerzeichnis))
                    {
                        string[] files = Directory.GetFiles(strVerzeichnis, strDruckstuckPdf);
                        if (files.Length > 0)
                        {
                            return (files.FirstOrDefault());
                        }
                    }

                    // Prüfung Root inkl. aller Unterverzeichnisse
                    string[] dateienRoot = Directory.GetFiles(_dokPool, strDruckstuckPdf, SearchOption.AllDirectories);
                    if (dateienRoot.Length > 0)
                    {
                        return (dateienRoot.FirstOrDefault());
                    }

                    // Prüfung Unterverzeichnisse
                    foreach (var verzeichnis in Directory.GetDirectories(_dokPool))
                    {
                        string suchPfad = Path.GetFileNameWithoutExtension(strDruckstuckPdf);
                        suchPfad += "*.pdf";
                        string[] dateien = Directory.GetFiles(verzeichnis, suchPfad);
                        if (dateien.Length > 0)
                        {
                            return (dateien.FirstOrDefault());
                        }
                    }
                }
            }

            return null;
        }

        public static void SetRegistryFuerDruckausgabe()
        {
            // Opened writable so that CreateSubKey can add or reuse the subkey below, and both
            // keys are closed here. Drucke calls this before printing whenever a Printware
            // requirement exists.
            RegistryKey software = Registry.CurrentUser.OpenSubKey("Software", true);

            if (software != null)
            {
                RegistryKey reg = software.CreateSubKey("Evrador");

                if (reg != null)
                {
                    reg.SetValue("ServiceApplication", "1");
                    reg.Close();
                }
                software.Close();
            }
        }

        public static string ErzeugeXmlAusSSS(string[] _sssDateien, string _pdfdatei, string _bipro, byte[] _daten = null, string _pfad = null)
        {
            // The XML is written next to the PDF as NAME.sss.xml, replacing any existing file; for
            // example, C:\a\Antrag.pdf gives C:\a\Antrag.sss.xml. The PDF must exist unless its
            // bytes come in through _daten.
            string strXmlDatei = Path.GetFileNameWithoutExtension(_pdfdatei) + ".sss.xml";
            strXmlDatei = Path.Combine(Path.GetDirectoryName(_pdfdatei), strXmlDatei);
            byte[] data = _daten != null ? _daten : File.ReadAllBytes(_pdfdatei);

            Log4BT.Info(BT_LogBereich.Druck, "CreateXmlFromSSS() " + _pdfdatei + "XmlFile: " + strXmlDatei);
            byte[] scs = Properties.Resources.RENVAREX_eSO_scs;

            XmlDocument doc = new XmlDocument();
            // Fixed skeleton: signature areas go into Unterschriften, the document as base64 into
            // PDF, optional data XML into AdditionalInfos, resource bytes into SCSPath and a macro
            // name into AfterSigning. Save writes the file in the ISO-8859-1 encoding named in the
            // declaration.
            doc.LoadXml(@"<?xml version=""1.0"" encoding=""iso-8859-1""?><ESign><Unterschriften></Unterschriften><PDF></PDF><AdditionalInfos></AdditionalInfos><SCSPath></SCSPath><AfterSigning></AfterSigning><AutoStartSig/></ESign>");
            XmlNode node1 = doc.GetElementsByTagName("Unterschriften")[0];


            string[] l_AreaValue;
            // Null means no signature areas, but the rest of the XML is still written.
            if (_sssDateien != null)
            {
                for (int i = 0; i < _sssDateien.Length; i++)
                {
                    l_AreaValue = File.ReadAllLines(_sssDateien[i]);
                    for (int j = 0; j < l_AreaValue.Length; j++)
                    {
                        // Each area is a fixed block. Lines j+2 to j+6 after the [Field header
                        // hold X, Y, right edge, bottom edge and page, and the Substring offsets
                        // skip their key prefixes.
                        if (l_AreaValue[j].StartsWith("[Field"))
                        {
                            XmlNode node2 = doc.CreateNode(XmlNodeType.Element, "Statisch", null);
                            node1.AppendChild(node2);
                            XmlNode node3 = doc.CreateNode(XmlNodeType.Element, "X", null);
                            // Every coordinate is multiplied by 2.54 (254 with scale 2) and
                            // divided by 72, so a raw X of 144 becomes 5.08. Convert.ToDecimal and
                            // ToString follow the current culture, so the decimal separator in the
                            // file must match it.
                            decimal d = Convert.ToDecimal(l_AreaValue[j + 2].Substring(5));
                            decimal u0 = d = d * new Decimal(254, 0, 0, false, 2) / 72;
                            node3.InnerText = d.ToString();
                            node2.AppendChild(node3);
                            node3 = doc.CreateNode(XmlNodeType.Element, "Y", null);
                            d = Convert.ToDecimal(l_AreaValue[j + 3].Substring(4));
                            decimal d2 = d = d * new Decimal(254, 0, 0, false, 2) / 72;
                            node3.InnerText = d.ToString();
                            node2.AppendChild(node3);
                            node3 = doc.CreateNode(XmlNodeType.Element, "Breite", null);
                            // Worked example: X 72 and right edge 216 convert to 2.54 and 7.62, so
                            // Breite is 5.08. Abs keeps the size positive even if the edges are
                            // given in reverse order.
                            d = Convert.ToDecimal(l_AreaValue[j + 4].Substring(6));
                            d = d * new Decimal(254, 0, 0, false, 2) / 72;
                            // Breite und Hoehe ergeben sich aus dem Abstand zur X- bzw. Y-Position.
                            d = System.Math.Abs(d - u0);
                            node3.InnerText = d.ToString();
                            node2.AppendChild(node3);

                            node3 = doc.CreateNode(XmlNodeType.Element, "Hoehe", null);
                            d = Convert.ToDecimal(l_AreaValue[j + 5].Substring(7));
                            d = d * new Decimal(254, 0, 0, false, 2) / 72;
                            d = System.Math.Abs(d - d2);
                            node3.InnerText = d.ToString();
                            node2.AppendChild(node3);

                            node3 = doc.CreateNode(XmlNodeType.Element, "Page", null);
                            // The page is copied as text. When the SSS files come from Merge,
                            // BearbeiteSSSDateien has already shifted it to the merged document's
                            // numbering.
                            node3.InnerText = l_AreaValue[j + 6].Substring(5);
                            node2.AppendChild(node3);

                            // Skips the data lines of the block. Together with the loop increment,
                            // the scan resumes at j+7.
                            j = j + 6;

                            XmlNode node4 = doc.CreateNode(XmlNodeType.Element, "Pflichtfeld", null);
                            node2.AppendChild(node4);
                        }
                    }
                }
            }

            // The PDF is embedded as base64, so the signing XML carries the whole document and is
            // about a third larger than the PDF.
            doc.GetElementsByTagName("PDF")[0].InnerText = Convert.ToBase64String(data);

            if (_bipro != null)
            {
                var xmlaux = new XmlDocument();
                // Without a resolver, external references in the data XML are not fetched. Its
                // root element is deep-imported under AdditionalInfos.
                xmlaux.XmlResolver = null;
                xmlaux.LoadXml(_bipro);
                doc.GetElementsByTagName("AdditionalInfos")[0].AppendChild(doc.ImportNode(xmlaux.DocumentElement, true));
            }

            doc.GetElementsByTagName("SCSPath")[0].InnerText = Convert.ToBase64String(scs);
            doc.GetElementsByTagName("AfterSigning")[0].InnerText = "macro1";
            doc.Save(strXmlDatei);

            return strXmlDatei;
        }

        public static string ErzeugeXmlAusSssAnalyse(string[] _sssDateien, string _pdfdatei, string _bipro, byte[] _daten = null, string _pfad = null)
        {
            // Follows ErzeugeXmlAusSSS step for step, including the NAME.sss.xml naming and the
            // coordinate conversion. The only difference is that SCSPath gets the bytes of the
            // RENVAREX_eSO_Analyse resource; WeitereBearbeitungFuerZentator uses this for
            // externally signed analyses.
            string strXmlDatei = Path.GetFileNameWithoutExtension(_pdfdatei) + ".sss.xml";
            strXmlDatei = Path.Combine(Path.GetDirectoryName(_pdfdatei), strXmlDatei);
            byte[] data = _daten != null ? _daten : File.ReadAllBytes(_pdfdatei);

            Log4BT.Info(BT_LogBereich.Druck, "CreateXmlFromSSS() " + _pdfdatei + "XmlFile: " + strXmlDatei);
            byte[] scs = Properties.Resources.RENVAREX_eSO_Analyse;

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(@"<?xml version=""1.0"" encoding=""iso-8859-1""?><ESign><Unterschriften></Unterschriften><PDF></PDF><AdditionalInfos></AdditionalInfos><SCSPath></SCSPath><AfterSigning></AfterSigning><AutoStartSig/></ESign>");
            XmlNode node1 = doc.GetElementsByTagName("Unterschriften")[0];


            string[] l_AreaValue;
            if (_sssDateien != null)
            {
                for (int i = 0; i < _sssDateien.Length; i++)
                {
                    l_AreaValue = File.ReadAllLines(_sssDateien[i]);
                    for (int j = 0; j < l_AreaValue.Length; j++)
                    {
                        if (l_AreaValue[j].StartsWith("[Field"))
                        {
                            XmlNode node2 = doc.CreateNode(XmlNodeType.Element, "Statisch", null);
                            node1.AppendChild(node2);
                            XmlNode node3 = doc.CreateNode(XmlNodeType.Element, "X", null);
                            decimal d = Convert.ToDecimal(l_AreaValue[j + 2].Substring(5));
                            decimal u0 = d = d * new Decimal(254, 0, 0, false, 2) / 72;
                            node3.InnerText = d.ToString();
                            node2.AppendChild(node3);
                            node3 = doc.CreateNode(XmlNodeType.Element, "Y", null);
                            d = Convert.ToDecimal(l_AreaValue[j + 3].Substring(4));
                            decimal d2 = d = d * new Decimal(254, 0, 0, false, 2) / 72;
                            node3.InnerText = d.ToString();
                            node2.AppendChild(node3);
                            node3 = doc.CreateNode(XmlNodeType.Element, "Breite", null);
                            d = Convert.ToDecimal(l_AreaValue[j + 4].Substring(6));
                            d = d * new Decimal(254, 0, 0, false, 2) / 72;
                            // Breite und Hoehe ergeben sich aus dem Abstand zur X- bzw. Y-Position.
                            d = System.Math.Abs(d - u0);
                            node3.InnerText = d.ToString();
                            node2.AppendChild(node3);

                            node3 = doc.CreateNode(XmlNodeType.Element, "Hoehe", null);
                            d = Convert.ToDecimal(l_AreaValue[j + 5].Substring(7));
                            d = d * new Decimal(254, 0, 0, false, 2) / 72;
                            d = System.Math.Abs(d - d2);
                            node3.InnerText = d.ToString();
                            node2.AppendChild(node3);

                            node3 = doc.CreateNode(XmlNodeType.Element, "Page", null);
                            node3.InnerText = l_AreaValue[j + 6].Substring(5);
                            node2.AppendChild(node3);

                            j = j + 6;

                            XmlNode node4 = doc.CreateNode(XmlNodeType.Element, "Pflichtfeld", null);
                            node2.AppendChild(node4);
                        }
                    }
                }
            }



            doc.GetElementsByTagName("PDF")[0].InnerText = Convert.ToBase64String(data);
            if (_bipro != null)
            {
                var xmlaux = new XmlDocument();
                xmlaux.XmlResolver = null;
                xmlaux.LoadXml(_bipro);
                doc.GetElementsByTagName("AdditionalInfos")[0].AppendChild(doc.ImportNode(xmlaux.DocumentElement, true));
            }
            doc.GetElementsByTagName("SCSPath")[0].InnerText = Convert.ToBase64String(scs);
            doc.GetElementsByTagName("AfterSigning")[0].InnerText = "macro1";
            doc.Save(strXmlDatei);

            return strXmlDatei;
        }

        /// <summary>
        /// Aktualisiert die Seitennummern in den SSS-Dateien so, dass diese zu dem Gesamtdokument passen
        /// und nicht zum Einzeldokument. Erforderlich für die Unterschriftsmaschine.
        /// </summary>
        /// <param name="_dateien">SSS-Dateien, deren Seitenangaben aktualisiert werden sollen.</param>
        /// <returns>die von der Bearbeitungsmethode betroffenen Sss-Dateien</returns>
        public static List<string> BearbeiteSSSDateien(string[] _dateien)
        {
            // _dateien are the PDFs in merge order. For each PDF, the SSS files in its folder with
            // the same base name get their page numbers raised by the page total of all earlier
            // PDFs. For example, with PDFs of 3 and 4 pages, page 2 of the second PDF becomes 5.
            List<string> bearbeiteteSSSDateien = new List<string>();
            int intSeitenanzahl = 0;
            foreach (var datei in _dateien)
            {
                var ordnerinhalt = Path.GetDirectoryName(datei);
                DirectoryInfo d = new DirectoryInfo(ordnerinhalt);
                // Lists every .sss file in the folder and pairs it by a case-sensitive base-name
                // comparison, so A.pdf pairs with A.sss.
                FileInfo[] files = d.GetFiles("*.sss", SearchOption.TopDirectoryOnly);
                Log4BT.Info(BT_LogBereich.Druck, "sss-Dateien Anzahl: " + files.Count());
                foreach (FileInfo file in files)
                {
                    if (Path.GetFileNameWithoutExtension(datei) == Path.GetFileNameWithoutExtension(file.ToString()))
                    {
                        var dateipfad = Path.Combine(ordnerinhalt, file.ToString());
                        bearbeiteteSSSDateien.Add(dateipfad);
                        string[] l_AreaValue = File.ReadAllLines(dateipfad);
                        for (int j = 0; j < l_AreaValue.Length; j++)
                        {
                            if (l_AreaValue[j].StartsWith("[Field"))
                            {
                                // Convert.ToInt16 limits page numbers to 32767. The number text is
                                // replaced inside its line and the file is rewritten in place, so
                                // calling this twice on the same files shifts the pages twice.
                                int alteSeitenzahl = Convert.ToInt16(l_AreaValue[j + 6].Substring(5));
                                alteSeitenzahl += intSeitenanzahl;
                                string ersetzungForStr = l_AreaValue[j + 6].Substring(5);
                                l_AreaValue[j + 6] = l_AreaValue[j + 6].Replace(ersetzungForStr, alteSeitenzahl.ToString());
                                j = j + 6;
                            }
                        }
                        File.WriteAllLines(dateipfad, l_AreaValue);
                    }
                }
                // The page count is added only after the PDF's own SSS files are done, so the
                // first PDF keeps its numbers unchanged.
                intSeitenanzahl += PdfHelfer.GetAnzahlSeiten(datei);
            }
            return bearbeiteteSSSDateien;
        }

        public static string ErzeugeXmlAusSSS(string _pdfdatei, string _bipro)
        {
            // Variant without signature areas and with an empty PDF element. _pdfdatei only
            // supplies the folder and base name for NAME.sss.xml and does not have to exist.
            string strXmlDatei = Path.GetFileNameWithoutExtension(_pdfdatei) + ".sss.xml";
            strXmlDatei = Path.Combine(Path.GetDirectoryName(_pdfdatei), strXmlDatei);
            byte[] scs = Properties.Resources.RENVAREX_eSO_scs;

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(@"<?xml version=""1.0"" encoding=""iso-8859-1""?><ESign><Unterschriften></Unterschriften><PDF></PDF><AdditionalInfos></AdditionalInfos><SCSPath></SCSPath><AfterSigning></AfterSigning><AutoStartSig/></ESign>");
            XmlNode node1 = doc.GetElementsByTagName("Unterschriften")[0];



            doc.GetElementsByTagName("PDF")[0].InnerText = "";
            if (_bipro != null)
            {
                var xmlaux = new XmlDocument();
                xmlaux.XmlResolver = null;
                xmlaux.LoadXml(_bipro);
                doc.GetElementsByTagName("AdditionalInfos")[0].AppendChild(doc.ImportNode(xmlaux.DocumentElement, true));
            }
            doc.GetElementsByTagName("SCSPath")[0].InnerText = Convert.ToBase64String(scs);
            doc.GetElementsByTagName("AfterSigning")[0].InnerText = "macro1";
            doc.Save(strXmlDatei);

            return strXmlDatei;
        }

        public static string EntfernePasswort(string _geschuetztesPdf)
        {
            // Fails fast when the input is missing. Otherwise it writes an unprotected copy to a
            // new random PDF in the static temp folder and returns that path, and deleting the
            // copy is left to the caller.
            if (!File.Exists(_geschuetztesPdf))
                throw new FileNotFoundException("entfernePasswort:\n Datei existiert nicht!", _geschuetztesPdf);

            string unverschluesseltePdf = GetZufaelligenPDFDateinamen(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, PRAEFIX_TEMP_DATEIEN);
            PdfHelfer.EntfernePasswort(_geschuetztesPdf, unverschluesseltePdf);
            return unverschluesseltePdf;
        }

        /// <summary>
        /// Speichert hochgeladene pdf-Verträge und aktualisiert den TAA-Vertrag.
        /// Erzeugt anschließend die XML-Datei für die Unterschriftssoftware.
        /// </summary>
        /// <param name="_taa">TAA-Vertrag</param>
        /// <param name="_hochgeladenepdfdatei">Ausgefüllter pdf-Vertrag</param>
        /// <param name="_hochgeladenepdfdateiname">der beim hochladen frei vom Vermittler benannte Dateiname</param>
        /// <param name="_scanAntrag">ist es ein Scanantrag?</param>
        /// <param name="_zielxmlpfad">Speicherpfad</param>
        /// <returns></returns>
        public string SpeichertHochgeladenePdfDatei(byte[] _hochgeladenepdfdatei
                                                    , string _hochgeladenepdfdateiname
                                                    , BT_TAA _taa
                                                    , string _zielxmlpfad
                                                    , bool _scanAntrag = false)
        {
            // Only an application (BT_Antrag) whose electronic signature kind is not
            // KeineEvradorSSS gets its requirements and files rewritten to describe the upload.
            // Any other TAA goes straight to the XML step unchanged.
            BT_Antrag antrag = (_taa as BT_Antrag);
            
            if ( antrag!=null && antrag.ElektronischeUnterschriftArt != BT_ST_ElektronischeUnterschriftArt.KeineEvradorSSS )
            {
                // Picks the contract requirement: document art, but not the table of contents. If
                // there is none, one is added for the first product of the first sales product and
                // then searched for again by art alone.
                var dokanf = _taa.Dokumentanforderung.FirstOrDefault(_da => _da.ArtID.Contains(BT_ST_DokumentartID.Dokument)
                    && !_da.DokumentID.Contains(BT_Enumerationen.SeitenID.Inhaltsverzeichnis.ToString()));
                if (dokanf == null)
                {
                    // Falls kein Vertrag bei den Dokumentanforderungen vorhanden ist, wird er hinzugefügt.
                    var prod = _taa.Verkaufsprodukt.FirstOrDefault().Produkt.FirstOrDefault();
                    BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(prod, _taa, BT_SeitenAuswahlInfo.Antrag(prod).Schluessel, true);
                    dokanf = _taa.Dokumentanforderung.FirstOrDefault(_da => _da.ArtID.Contains(BT_ST_DokumentartID.Dokument));
                }

                // die zugehörige Dokumentanforderung wird aktualisiert
                dokanf.ErsteSeitenNummer = 1;
                // The upload becomes the whole contract, covering pages 1 to its page count; a
                // 12-page upload gives 1 to 12.
                dokanf.LetzteSeitenNummer = PdfHelfer.GetAnzahlSeiten(_hochgeladenepdfdatei);

                // The temporary staff number wins whenever it is non-null. Otherwise it is seeded
                // from VermittlernummerVM, and branch data is created when missing.
                // WeitereBearbeitungFuerZentator applies the same rule for Extern signing.
                var vermittler = antrag.Vermittler.FirstOrDefault();
                if (vermittler != null)
                {
                    if (vermittler.Niederlassungsdaten != null && vermittler.Niederlassungsdaten.MitarbeiterNrTemp != null)
                    {
                        vermittler.VermittlernummerVM = vermittler.Niederlassungsdaten.MitarbeiterNrTemp;
                    }
                    else if (vermittler.Niederlassungsdaten == null)
                    {
                        vermittler.Niederlassungsdaten = new BT_Niederlassungsdaten();
                        vermittler.Niederlassungsdaten.MitarbeiterNrTemp = vermittler.VermittlernummerVM;
                    }
                    else if (String.IsNullOrEmpty(vermittler.Niederlassungsdaten.MitarbeiterNrTemp)) // Nur der Fall: ""
                    {
                        vermittler.Niederlassungsdaten.MitarbeiterNrTemp = vermittler.VermittlernummerVM;
                    }
                }

                // entferne ggf. ungewollt nicht mehr benötigte Dokumentanforderungen:
                antrag.Dokumentanforderung.RemoveAll(_dok => !_dok.ArtID.Contains(BT_ST_DokumentartID.Dokument)
                                                             || (_dok.ArtID.Contains(BT_ST_DokumentartID.Dokument)
                                                                 && _dok.DokumentID.Contains(BT_Enumerationen.SeitenID.Inhaltsverzeichnis.ToString())));
                
                // The file entry is named after the file name of _zielxmlpfad. An existing
                // document-art entry is reused with its current fields.
                var datei = antrag.Datei.FirstOrDefault(_d => _d.DokumentartID.Contains(BT_ST_DokumentartID.Dokument));
                var hochgeladenepdfdateiname = Path.GetFileName(_zielxmlpfad);
                if(datei == null)
                {
                    datei = new BT_Datei()
                                {
                                    DateiID = Guid.NewGuid().ToString(),
                                    Dateityp = BT_ST_Dateityp.XML,
                                    DokumentartID = new BT_List<BT_ST_DokumentartID>() { BT_ST_DokumentartID.Dokument },
                                    Komprimierungstyp = BT_ST_Komprimierungstyp.KeineKomprimierung_KEINE,
                                    Dateiname = hochgeladenepdfdateiname,
                                    Erstelldatum_DateTime = DateTime.Now
                                };
                    antrag.Datei.Add(datei);
                }

                // The requirement is linked to the file before the cleanup below removes every
                // file entry of another art.
                dokanf.DateiID = datei.DateiID;

                // entferne anderweitige ungeeignete Datei-Objekte
                antrag.Datei.RemoveAll(_d => !_d.DokumentartID.Contains(BT_ST_DokumentartID.Dokument));
            }

            string strTAA = string.Empty;

            // Scan uploads return an empty string and write no XML. Otherwise the TAA is
            // serialized to UTF-8 XML and embedded together with the uploaded bytes, and the
            // method returns the path of NAME.sss.xml next to _zielxmlpfad.
            if (!_scanAntrag)
            {
                using (MemoryStream mStream = new MemoryStream())
                {
                    new BT_Basis(_taa).XmlSchreiben(mStream);
                    mStream.Seek(0, SeekOrigin.Begin);
                    strTAA = new StreamReader(mStream, Encoding.UTF8).ReadToEnd();
                    strTAA = ErzeugeXmlAusSSS(null, _zielxmlpfad, strTAA, _hochgeladenepdfdatei);
                }
            }

            return strTAA;
        }

        /// <summary>
        /// Versieht die hochgeladene pdf-Datei mit dem Passwort für Vorabanfragen
        /// und fügt sie der Liste der PDFDateienVorabanfragen hinzu.
        /// </summary>
        /// <param name="_hochgeladenepdfdatei"></param>
        public static void VerschluesseltHochgeladenePdfDatei(byte[] _hochgeladenepdfdatei, string _pdfname)
        {
            // Protects the bytes through PdfHelfer.SetzePasswort and stores the result with its
            // name in the static list, so it outlives this instance.
            PDFDateienVorabanfragen.Add(new Tuple<byte[], string>(PdfHelfer.SetzePasswort(_hochgeladenepdfdatei, VORABANFRAGE_PDF_KENNUNG, DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR), _pdfname));
        }
        
        #endregion LeanConceptBl
        
        /// <summary>
        /// Herzstück der Druckausgabesteuerung.
        /// </summary>
        /// <exception cref="Exception">Allgemeine Fehlermeldung mit Details.</exception>
        public IEnumerable<IBT_Meldung> Drucke(string _zielPdfDatei, bool _mitEmbeddedCalneDexDatei = true, byte[] _serialisierterAntragAlsByteArray = null, string _navigationsZuordnung = "")
        {
            // Order of work: validate, produce missing documents, collect the MELTENEX results,
            // drop missing files, build tables of contents, set page numbers, merge, add the
            // footer, prepare signing, embed the data, clean up. Errors inside the try end the run
            // and come back as a Fehler message instead of being thrown.
            BestueckeBTVersionsinformationen();

            // Assigned outside the try, so an invalid path throws to the caller. Null or blank
            // keeps the previous name, which is why the null check follows.
            ZielPdfDateiname = _zielPdfDatei;
            
            try
            {
                if (ZielPdfDateiname == null)
                {
                    Log4BT.Fehler(BT_LogBereich.Bipro, "Druckausgabesteuerung: Drucke: " + Properties.Resources.FehlerZielPDFDateinameNichtGesetzt);
                    throw new Exception("Druckausgabesteuerung: " + Properties.Resources.FehlerZielPDFDateinameNichtGesetzt);
                }
                
                // Without requirements there is nothing to merge. The exception is caught below
                // and becomes the returned error.
                if (!(Daten.HatDokumentanforderungen()) || Daten.Dokumentanforderung == null)
                {
                    Log4BT.FatalerFehler(BT_LogBereich.Bipro, "Druckausgabesteuerung Drucke: " + Properties.Resources.FehlerKeineDokumentanforderungen);
                    throw new Exception("Druckausgabesteuerung: " + Properties.Resources.FehlerKeineDokumentanforderungen);
                }

                if (Daten.Dokumentanforderung != null)
                {
                    // Checked up front, because pool documents are resolved against
                    // DokStammVerzeichnis while the loop below runs.
                    if (Daten.Dokumentanforderung.Any(_dokAnf =>
                                                                        _dokAnf != null
                                                                        && _dokAnf.Dokumentquelle == BT_ST_Dokumentquelle.Dokumentenpool)
                        && !Directory.Exists(DokStammVerzeichnis))
                    {
                        throw new DirectoryNotFoundException("Druckausgabesteuerung: Dokumentenpool-Verzeichnis existiert nicht: \n" + DokStammVerzeichnis);
                    }
                }

                IAsyncResult asyncres = null;
                
                // Clears a table-of-contents requirement left by an earlier run on this instance.
                Zuruecksetzen();

                // Deleted first, because the footer step writes or copies the final file and
                // File.Copy refuses an existing target.
                if (File.Exists(ZielPdfDateiname))
                {
                    DateiLoeschen(ZielPdfDateiname);
                }

                SchreibeAktuelleBenutzerRechteInBiPRO();

                // The clone dates from construction. Copying the current Vermittler list keeps
                // what the print libraries see in step with Daten.
                if (Daten != null && KlonDaten != null)
                    KlonDaten.Vermittler = Daten.Vermittler;
                
                if (Daten != null && Daten.Dokumentanforderung.Any(_da => _da.Dokumentquelle.HasValue && _da.Dokumentquelle.Value == BT_ST_Dokumentquelle.Printware))
                {
                    SetRegistryFuerDruckausgabe();
                }

                List<string> tempDateien;
                if (Daten != null)
                {
                    // Stamped before the MELTENEX clone is taken, so that clone and the Datei
                    // built in WeitereBearbeitungFuerZentator carry the same time.
                    Daten.Erstelldatum_DateTime = System.DateTime.Now;
                    if (Daten.HatDokumentanforderung(BT_ST_Dokumentquelle.Creatoraufruf))
                    {
                        // BeginInvoke runs the MELTENEX call on a thread-pool thread while the
                        // loop below prints the other documents. It works on its own clone, so the
                        // requirements and files of Daten are not modified concurrently.
                        var getavbsHandler = new GetAVBsbHandler(getAVBs);
                        KlonDatenMELTENEX = Daten.Clone() as BT_Geschaeftsvorgang;

                        // Kranken tariff ids are rewritten only in this clone (EGPLUS to EG+, for
                        // example), so Daten keeps its own ids.
                        if (KlonDatenMELTENEX is BT_TAA && KlonDatenMELTENEX.HatKranken())
                            KvTarifeUmbenennen(KlonDatenMELTENEX as BT_TAA);

                        if ( KlonDatenMELTENEX != null)
                        {
                            // The clone is cut down to the creator requirements. It keeps no
                            // inline file data except entries whose id contains
                            // HochgelandeUnterlagen, and it has no further TAAs.
                            KlonDatenMELTENEX.Datei.RemoveAll(_datei => _datei.Daten != null && !_datei.DateiID.Contains("HochgelandeUnterlagen"));
                            KlonDatenMELTENEX.Dokumentanforderung.RemoveAll(_dokAnf => _dokAnf.Dokumentquelle != BT_ST_Dokumentquelle.Creatoraufruf);
                            var taa = KlonDatenMELTENEX as BT_TAA;
                            if (taa != null)
                                taa.WeitereTAAs.Clear();
                        }
                        asyncres = getavbsHandler.BeginInvoke(KlonDatenMELTENEX, null, null);
                    }
                }

                tempDateien = new List<string>();
                if (Daten != null)
                {

                    // Only requirements that have a source but no file path yet are produced here.
                    // Creator ones wait for MELTENEX, pool ones are looked up and printware ones
                    // printed, while the plain table of contents is held back until all other
                    // files exist.
                    foreach (var dokAnf in Daten.Dokumentanforderung)
                    {
                        var dokPath = Daten.GetDateiPfad(dokAnf);
                        if (dokAnf.Dokumentquelle != null && dokPath == null)
                        {
                            switch (dokAnf.Dokumentquelle)
                            {
                                case BT_ST_Dokumentquelle.Creatoraufruf:
                                    continue;
                                case BT_ST_Dokumentquelle.Dokumentenpool:
                                case BT_ST_Dokumentquelle.Passivschreibenpool:
                                    BearbeiteDokAnfFuerDokumentenpool(dokAnf);
                                    continue;
                                case BT_ST_Dokumentquelle.Printware:
                                {
                                    if (Daten.GetDokumentID(dokAnf) != BT_Enumerationen.SeitenID.Inhaltsverzeichnis.ToString())
                                    {
                                        // In the BAV network module the DEEU/ENGL pair is printed
                                        // in one call. Here tempDateien collects handled document
                                        // ids, and the second member of a pair gets null and is
                                        // skipped.
                                        if (Daten.Modulname == Modul.BavNetzwerkrechner.ToString())
                                        {
                                            var behandelteDokumente = this.BuendleDokumentanforderungen(dokAnf, tempDateien);
                                            if (behandelteDokumente != null)
                                            {
                                                BearbeiteDokAnfFuerPrintware(behandelteDokumente, Daten.GetDatei(dokAnf));
                                            }
                                        }
                                        else
                                            BearbeiteDokAnfFuerPrintware(dokAnf, Daten.GetDatei(dokAnf));
                                    }
                                    else
                                    {
                                        m_tempDokAnfInhaltsverzeichnis = dokAnf;
                                    }
                                    break;
                                }
                            }
                        }
                    }

                    // No wait happens if the call has already finished. On timeout only a warning
                    // is added and the else branch, which imports the MELTENEX results, is skipped
                    // entirely.
                    if (asyncres != null && !asyncres.IsCompleted && !asyncres.AsyncWaitHandle.WaitOne(AVBTIMEOUT))
                    {
                        string text = string.Format("Druckausgabesteuerung: MELTENEX-Ansteuerung hat innerhalb des Timeouts von {0} Sekunden keine Antwort geliefert!", AVBTIMEOUT);
                        var strMeldung = new Exception(text);
                        Meldungen.Add(Warnung(strMeldung, BT_ST_Meldung.F019InputInkonsistent));
                    }
                    else
                    {
                        // Reached when the call finished or was never started. In the second case
                        // KlonDatenMELTENEX is null, so both checks fall through.
                        if (KlonDatenMELTENEX != null && KlonDatenMELTENEX.Datei.Count < 1)
                        {
                            string text = string.Format("MELTENEX-Steuerung hat keine Dateien zurückgeliefert.");
                            var strMeldung = new Exception(text);
                            Meldungen.Add(Warnung(strMeldung, BT_ST_Meldung.F019InputInkonsistent));
                        }

                        if (KlonDatenMELTENEX != null && KlonDatenMELTENEX.Dokumentanforderung.Count > 0)
                        {
                            foreach (var dokAnfMeltenex in KlonDatenMELTENEX.Dokumentanforderung)
                            {
                                string dokumentIdFuerDieseMeltenexAnforderung = dokAnfMeltenex.DokumentID.FirstOrDefault();
                                // The live requirement is matched by creator source, first
                                // document id and product id, so two products sharing a document
                                // id stay apart.
                                var findDokAnfAnTahIDs = new Predicate<BT_Dokumentanforderung>(
                                    _dok => _dok.Dokumentquelle == BT_ST_Dokumentquelle.Creatoraufruf
                                    && _dok.DokumentID.FirstOrDefault() == dokumentIdFuerDieseMeltenexAnforderung
                                    && _dok.ProduktID == dokAnfMeltenex.ProduktID);

                                var dokAnfKlon = Daten.Dokumentanforderung.Find(findDokAnfAnTahIDs);
                                if (dokAnfKlon != null)
                                {
                                    dokAnfKlon.DateiID = dokAnfMeltenex.DateiID;
                                    var datei = KlonDatenMELTENEX.GetDatei(dokAnfMeltenex);
                                    if (datei != null)
                                    {
                                        var dateiExistiert = Daten.GetDatei(dokAnfKlon);
                                        if (dateiExistiert != null)
                                        {
                                            // Wir überschreiben die evtl. vorhandene Datei mit den Infos.
                                            if (dateiExistiert.Dateiname == null)
                                            {
                                                dateiExistiert.Dateiname = datei.Dateiname;
                                            }
                                            if (dateiExistiert.Daten == null)
                                            {
                                                dateiExistiert.Daten = datei.Daten;
                                            }
                                            // For the VVG table of contents the MELTENEX extension
                                            // always replaces the existing one, because
                                            // VvgInhaltsverzeichnisErstellen later prints that
                                            // page from this file entry.
                                            if (dokumentIdFuerDieseMeltenexAnforderung == BT_Enumerationen.SeitenID.VvgInhaltsverzeichnisLV.ToString())
                                            {
                                                dateiExistiert.Erweiterung = datei.Erweiterung;
                                            }
                                        }
                                        else
                                        {
                                            // Without an existing entry, the MELTENEX file object
                                            // itself is added to Daten.
                                            Daten.Datei.Add(datei);
                                        }

                                    }
                                    else
                                    {
                                        string strText = string.Format("MELTENEX-Steuerung hat zur Dokumentanforderung {0} keine Datei zurückgeliefert.",
                                                                dokumentIdFuerDieseMeltenexAnforderung);
                                        var strMeldung = new Exception(strText);
                                        Meldungen.Add(Warnung(strMeldung, BT_ST_Meldung.F019InputInkonsistent));
                                    }
                                }
                            }
                        }
                    }

                    // Runs after the MELTENEX import, since those files may hold their content
                    // only in memory. Afterwards such files have a path that the checks and the
                    // merge can read.
                    foreach (var dokAnf in Daten.Dokumentanforderung)
                    {
                        BearbeiteBase64DokAnfen(dokAnf);
                    }
                }

                // TAA comes from the base class. A transaction that is not an application gives
                // null and skips the application-only steps.
                var antrag = TAA as BT_Antrag;
                // The later steps run only when no error message has been collected, while the
                // temp cleanup below runs either way.
                if (FehlerMeldungen.Count() == 0)
                {
                    // Requirements whose file never appeared are removed before the tables of
                    // contents are built, so those list only documents that will actually be
                    // merged.
                    PruefeAlleDokAnf(Daten);
                    if (m_vvgInhaltsverzeichnisErstellen)
                    {
                        VvgInhaltsverzeichnisErstellen();
                    }

                    // Built after the VVG table of contents, so its page counts include that page.
                    if (InhaltsverzeichnisErstellen && m_tempDokAnfInhaltsverzeichnis != null)
                    {
                        ErstelleInhaltsverzeichnis();
                    }

                    if (antrag != null)
                    {
                        // Page ranges are set from the individual files, including the table of
                        // contents just built, before the merge joins them.
                        SeitennummernFuerZentatorSetzen();
                    }

                    // Merged into an intermediate file in TempVerzeichnis. FußzeileErzeugen turns
                    // it into the target and then deletes it.
                    string mergedFile = this.GetZufaelligenPDFDateinamen("MergeErgebnis_tmpDaS_");
                    string mergeresult = Merge(Daten, mergedFile);
                    // A merge problem becomes a Hinweis rather than an error, so the run continues
                    // with whatever was merged.
                    if (!string.IsNullOrWhiteSpace(mergeresult))
                    {
                        var m = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                                                                BT_ST_Meldung.F019InputInkonsistent,
                                                                mergeresult);
                        Meldungen.Add(m);
                    }
                    FußzeileErzeugen(mergedFile);

                    // Runs after the footer, because it names the final PDF and reads the
                    // SSSDateien that Merge filled.
                    if (antrag != null)
                    {
                        WeitereBearbeitungFuerZentator(antrag);
                    }

                    if (Daten is BT_Analyse)
                    {
                        WeitereBearbeitungFuerZentator(Daten as BT_Analyse);
                    }

                    // Embedded into the finished target. Without ready bytes, the current Daten is
                    // serialized, including the changes the Zentator steps just made.
                    if (_mitEmbeddedCalneDexDatei)
                    {
                        if (_serialisierterAntragAlsByteArray == null)
                        {
                            _serialisierterAntragAlsByteArray = ToByteArray(Daten);
                        }

                        PdfHelfer.EmbeddedCalneDexDateiHinzufuegen(ZielPdfDateiname, _serialisierterAntragAlsByteArray, _navigationsZuordnung);
                    }
                }
                
                // Removes only the files this run generated; pool originals and the target stay.
                if (TempDateienLoeschen)
                {
                    LoescheEigeneTempDateien();
                }

                // Final call, made after every write to the target: it passes the target name and
                // 10000 to WarteAufFreigabe.
                WarteAufFreigabe(ZielPdfDateiname, 10000);
            }
            catch (Exception e)
            {
                // Any exception inside the try ends as one Fehler message in the returned list, so
                // callers must inspect Meldungen to learn whether printing succeeded.
                FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Bipro, e);
                var strMeldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                            BT_ST_Meldung.F019InputInkonsistent,
                                            e.Message); 
                Meldungen.Add(strMeldung);
            }
            
            return Meldungen;
        }

        /// <summary>
        /// Legt das Verzeichnis zu einem gegebenen Pfad an,
        /// falls das Verzeichnis zum gegebenen Pfad nicht existiert.
        /// </summary>
        /// <param name="_verzeichnis">Der Pfad des anzulegenden Verzeichnisses.</param>
        /// <returns>Existiert das Verzeichnis (mit Laufwerksangabe) oder wurde es angelegt,
        /// wird <see langword="true"/> zurueckgegeben, sonst <see langword="false"/>.</returns>
        internal static bool VerzeichnisErstellen(string _verzeichnis)
        {
            // An existing folder counts only if it has a root: C:\tmp gives true, while an
            // existing relative tmp gives false. A missing folder that passes the path check is
            // created, even when relative, and gives true. Null or blank gives false.
            if (Directory.Exists(_verzeichnis))
                return (!String.IsNullOrEmpty(Path.GetPathRoot(_verzeichnis)));

            if (!string.IsNullOrWhiteSpace(_verzeichnis) && IstPfadGueltig(_verzeichnis))
            {
                if (!Directory.Exists(_verzeichnis))
                {
                    Directory.CreateDirectory(_verzeichnis);
                    Log4BT.Info(BT_LogBereich.Bipro, string.Format("Druckausgabesteuerung: Verzeichnis {0} erstellt!", _verzeichnis));
                }

                return true;
            }

            return false;
        }

        #region Private Methoden

        /// <summary>
        /// Legt Inhaltsverzeichnis fest, falls erforderlich.
        /// </summary>
        private void ErstelleInhaltsverzeichnis()
        {
            BT_Datei datei;

            // Reuses the requirement's file entry when it has one. Otherwise a new entry with a
            // fresh id is added to Daten, so the print library finds the extension attached below.
            if (m_tempDokAnfInhaltsverzeichnis.DateiID == null || (datei = Daten.GetDatei(m_tempDokAnfInhaltsverzeichnis)) == null)
            {
                m_tempDokAnfInhaltsverzeichnis.DateiID = Guid.NewGuid().ToString();
                datei = new BT_Datei()
                {
                    DateiID = m_tempDokAnfInhaltsverzeichnis.DateiID,
                    Dateityp = BT_ST_Dateityp.XML
                    ,
                    DokumentartID = m_tempDokAnfInhaltsverzeichnis.ArtID
                    ,
                    Komprimierungstyp = BT_ST_Komprimierungstyp.KeineKomprimierung_KEINE
                    ,
                    Erstelldatum_DateTime = DateTime.Now
                };
                Daten.Datei.Add(datei);
            }

            // The extension lists the documents with their page counts. It must be built after all
            // other files exist, because building it reads their pages.
            BT_DateiErweiterung dateiErweiterung = ErzeugeDateiErweiterungFuerInhaltsverzeichnis();
            datei.Erweiterung = dateiErweiterung;
            BearbeiteDokAnfFuerPrintware(m_tempDokAnfInhaltsverzeichnis, datei);
        }

        private BT_DateiErweiterung ErzeugeDateiErweiterungFuerInhaltsverzeichnis()
        {
            // Walks the requirements in order. Grouped kinds (customer info, additional info,
            // leaflets, notice pages and BAV offers) get one entry each, with page totals set
            // after the loop. Consumer information is grouped per product after the loop, and most
            // other printware and pool documents get one entry each.
            var dateiErweiterung = new BT_DateiErweiterung() { DokumentInfo = new BT_DokumentInfo() };

            // Names of uploaded forms replace the default text for attachment documents.
            List<BT_Datei> formulare = GetEinzureichendeFormulareAusLebenAntragspruefung(false);
            List<string> verbraucherinfos = new List<string>();

            // These consumer information ids are grouped per offer, but only in the BAV network
            // module.
            verbraucherinfos.Add(BT_Enumerationen.SeitenID.VerVereinbarungTelefonEMailWerbung.ToString());
            verbraucherinfos.Add(BT_Enumerationen.SeitenID.VerCallcenterMerkblatt.ToString());
            verbraucherinfos.Add(BT_Enumerationen.SeitenID.VerGDV.ToString());
            verbraucherinfos.Add(BT_Enumerationen.SeitenID.VerGDVOhneBBD.ToString());

            int seitenAnzahlninfo = 0;
            int seitenAnzahlvvg = 0;
            int seitenAnzahlzusatzinfo = 0;
            int seitenAnzahlMerkblätter = 0;
            BT_Druckstueck druckstueckvvg = null;
            BT_Druckstueck druckstueckninfo = null;
            BT_Druckstueck druckstueckZusatzIinfo = null;
            BT_Druckstueck druckstueckMerkblätter = null;

            BT_Druckstueck druckstueckTaldazaMedia = null;
            BT_Druckstueck druckstueckRaldatorMedia = null;

            Dictionary<string, BT_Druckstueck> sonderdruckstuecke = new Dictionary<string, BT_Druckstueck>();

            foreach (var dokAnf in Daten.Dokumentanforderung)
            {
                var dokumentId = dokAnf.DokumentID.FirstOrDefault();
                var dateiname = Daten.GetDateiPfad(dokAnf);
                var seitenzahl = 0;
                try
                {
                    // A missing or unreadable file is logged and counts as 0 pages instead of
                    // stopping the table of contents.
                    seitenzahl = PdfHelfer.GetAnzahlSeiten(dateiname);
                }
                catch (Exception e)
                {
                    FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Bipro, e);
                }

                // In the BAV network module, consumer info of the first Leben product goes to one
                // offer entry, and that of the first further TAA's Leben product goes to another.
                // Other products fall through to the normal categories.
                if (Daten.Modulname == Modul.BavNetzwerkrechner.ToString() && verbraucherinfos.Contains(dokumentId))
                {
                    var produktTaldaza = this.TAA.GetErstesLebenProdukt();
                    if (dokAnf.ProduktID == produktTaldaza.ID)
                    {
                        if (druckstueckTaldazaMedia == null)
                        {
                            druckstueckTaldazaMedia = new BT_Druckstueck()
                            {
                                LangBezeichnung = "Individuelles Angebot des TALDAZA",
                            };

                            dateiErweiterung.DokumentInfo.Druckstueck.Add(druckstueckTaldazaMedia);
                        }
                        druckstueckTaldazaMedia.SeitenAnzahl = druckstueckTaldazaMedia.SeitenAnzahl.GetValueOrDefault() + seitenzahl;
                        continue;
                    }
                    else
                    {
                        BT_TAA weitererTaa = this.TAA.WeitereTAAs.FirstOrDefault();
                        if (weitererTaa != null)
                        {
                            var produktRaldator = weitererTaa.GetErstesLebenProdukt();
                            if (produktRaldator != null && dokAnf.ProduktID == produktRaldator.ID)
                            {
                                if (druckstueckRaldatorMedia == null)
                                {
                                    druckstueckRaldatorMedia = new BT_Druckstueck()
                                    {
                                        LangBezeichnung = "Individuelles Angebot der RALDATOR"
                                    };

                                    dateiErweiterung.DokumentInfo.Druckstueck.Add(druckstueckRaldatorMedia);
                                }
                                druckstueckRaldatorMedia.SeitenAnzahl = druckstueckRaldatorMedia.SeitenAnzahl.GetValueOrDefault() + seitenzahl;
                                continue;
                            }
                        }
                    }
                }

                // Customer information and ids starting with GNF or KIID share one entry, whose
                // page total is set after the loop.
                if (Enum.GetNames(typeof(BT_Kundeninformation)).Contains(dokumentId) || dokumentId.StartsWith("GNF") || dokumentId.StartsWith("KIID"))
                {
                    seitenAnzahlvvg += seitenzahl;
                    if (druckstueckvvg == null)
                    {
                        druckstueckvvg = new BT_Druckstueck()
                                {
                                    LangBezeichnung = TextFuerInhaltsverzeichnis(BT_Enumerationen.SeitenID.Infoseiten, TAA, dokAnf)
                                };
                        dateiErweiterung.DokumentInfo.Druckstueck.Add(druckstueckvvg);
                    }
                }
                else if (Enum.GetNames(typeof(BT_AnlagenZumAntrag)).Contains(dokumentId))
                {
                    // Attachments get their own entry, named after a matching uploaded form if one
                    // exists.
                    var dateieinreichung = formulare.FirstOrDefault(_x => _x.GetDokumentIdAusFormular() == dokumentId);
                    var druckstueck = new BT_Druckstueck()
                        {
                            SeitenAnzahl = seitenzahl,
                            LangBezeichnung = dateieinreichung == null ?
                            TextFuerInhaltsverzeichnis(dokumentId, TAA, dokAnf)
                            : dateieinreichung.Dateiname
                        };
                    dateiErweiterung.DokumentInfo.Druckstueck.Add(druckstueck);
                }
                else if (Enum.GetNames(typeof(BT_Enumerationen.BT_Zusatzinfo)).Contains(dokumentId))
                {
                    seitenAnzahlzusatzinfo += seitenzahl;
                    if (druckstueckZusatzIinfo == null)
                    {
                        druckstueckZusatzIinfo = new BT_Druckstueck()
                        {
                            LangBezeichnung = TextFuerInhaltsverzeichnis("Zusätzliche Informationen", TAA, dokAnf),
                        };
                        dateiErweiterung.DokumentInfo.Druckstueck.Add(druckstueckZusatzIinfo);
                    }
                }
                else if (dokumentId == BT_Enumerationen.SeitenID.VerAGInformationGruppenvertragENGL.ToString() || Enum.GetNames(typeof(BT_Enumerationen.BT_AuslagerungMerkblaetter)).Contains(dokumentId))
                {
                    seitenAnzahlMerkblätter += seitenzahl;
                    if (druckstueckMerkblätter == null)
                    {
                        druckstueckMerkblätter = new BT_Druckstueck()
                        {
                            LangBezeichnung = TextFuerInhaltsverzeichnis(BT_Enumerationen.SeitenID.VerAGInformationGruppenvertragENGL.ToString(), TAA, dokAnf)
                        };
                        dateiErweiterung.DokumentInfo.Druckstueck.Add(druckstueckMerkblätter);
                    }
                }
                else if (Enum.GetNames(typeof(BT_Enumerationen.BT_Hinweisseite)).Contains(dokumentId))
                {
                    // Only pool notice pages of Hinweis art are counted. Other notice-page
                    // requirements get no entry at all.
                    if (dokAnf.Dokumentquelle == BT_ST_Dokumentquelle.Dokumentenpool &&
                        dokAnf.ArtID.Contains(BT_ST_DokumentartID.Hinweis) &&
                        Enum.GetNames(typeof(BT_Enumerationen.BT_Hinweisseite)).Contains(dokumentId))
                    {
                        seitenAnzahlninfo += seitenzahl;
                        if (druckstueckninfo == null)
                        {
                            var druckstueckSeitenId = BT_Enumerationen.SeitenID.VerHinweisseite;
                            druckstueckninfo = new BT_Druckstueck()
                            {
                                LangBezeichnung = TextFuerInhaltsverzeichnis(druckstueckSeitenId, TAA, dokAnf)
                            };
                            dateiErweiterung.DokumentInfo.Druckstueck.Add(druckstueckninfo);
                        }
                    }
                }
                else if ((dokAnf.Dokumentquelle == BT_ST_Dokumentquelle.Printware ||
                          dokAnf.Dokumentquelle == BT_ST_Dokumentquelle.Dokumentenpool ||
                          dokAnf.Dokumentquelle == BT_ST_Dokumentquelle.Passivschreibenpool) &&
                         !dokAnf.ArtID.Contains(BT_ST_DokumentartID.VerbraucherinformationGuV))
                {
                    // Cover sheets and the table of contents itself get no entry.
                    var seitikey = BT_Enumerationen.SeitenIDAusString(dokumentId);
                    if (seitikey == BT_Enumerationen.SeitenID.Inhaltsverzeichnis ||
                        seitikey == BT_Enumerationen.SeitenID.VerMedientraegerEUDeckblatt ||
                        seitikey == BT_Enumerationen.SeitenID.VerMedientraegerDeutscheDeckblatt ||
                        seitikey == BT_Enumerationen.SeitenID.VerMedientraegerEngliscerDeckblatt)
                    {
                        continue;
                    }

                    var druckstueck = new BT_Druckstueck();

                    var text = TextFuerInhaltsverzeichnis(dokAnf, seitikey);

                    // Waits up to 60 s for the file. A file that is still missing aborts the table
                    // of contents, and Drucke turns that into an error.
                    if (!SpinWait.SpinUntil(() => File.Exists(dateiname), 60000))
                    {
                        var fehlertext = string.Format("Druckausgabesteuerung: erzeugeDateiErweiterungFuerInhaltsverzeichnis: Datei {0} zur Dokumentanforderung {1} nicht gefunden.", dateiname, dokumentId);
                        Log4BT.Fehler(BT_LogBereich.Bipro, fehlertext);
                        throw new FileNotFoundException(fehlertext);
                    }

                    var auswahl =
                        BT_SeitenAuswahlInfo.Alle(TAA.GetErstesLebenProdukt(), TAA).FirstOrDefault(
                            info => info.DokumentID.Contains(dokumentId));
                    // Pages that belong to the consumer information checklist are listed under the
                    // checklist's own text.
                    if (auswahl != null && auswahl.Schluessel == BT_SeitenAuswahlInfo.ChecklisteVerbraucherinformationen.Schluessel)
                    {
                        var checklDruckstueck = new BT_Druckstueck()
                        {
                            SeitenAnzahl = seitenzahl,
                            LangBezeichnung = TextFuerInhaltsverzeichnis(BT_SeitenAuswahlInfo.ChecklisteVerbraucherinformationen.DokumentID.FirstOrDefault(), TAA, dokAnf)
                        };
                        dateiErweiterung.DokumentInfo.Druckstueck.Add(checklDruckstueck);
                        continue;
                    }

                    druckstueck.SeitenAnzahl = seitenzahl;
                    druckstueck.LangBezeichnung = text;
                    dateiErweiterung.DokumentInfo.Druckstueck.Add(druckstueck);
                }
                else if (dokAnf.ArtID.Contains(BT_ST_DokumentartID.VerbraucherinformationGuV) 
                         && !sonderdruckstuecke.ContainsKey(dokAnf.ProduktID))
                {
                        // A placeholder per product keeps the entry's place in the list, and the
                        // group pass below fills in its pages and text.
                        var druckstueck = new BT_Druckstueck();
                        sonderdruckstuecke.Add(dokAnf.ProduktID, druckstueck);
                        dateiErweiterung.DokumentInfo.Druckstueck.Add(druckstueck);
                }
            }

            // GroupBy keeps the order in which products are first seen. The first product's title
            // has no suffix, and later Kranken or Unfall products get one: Leben followed by
            // Kranken gives a second entry ending in zur Krankenversicherung.
            var verbraucherinformationenGruppen = Daten.Dokumentanforderung
                .Where(_x => _x.ArtID.Contains(BT_ST_DokumentartID.VerbraucherinformationGuV))
                .GroupBy(_x => _x.ProduktID).ToList();

            bool erstesProdukt = true;
            foreach (var gruppe in verbraucherinformationenGruppen)
            {
                int seitenzahl = GetGesamtseitenanzahlVerbraucherinformationen(gruppe);
                var bezeichnung = "Verbraucherinformationen gemäß VVG";
                var prodFromTaa = TAA.GetProdukt(gruppe.Key);
                if (prodFromTaa != null)
                {
                    bezeichnung += " " + BT_BLAllgemein_Druckfunktion.LiefereTextVariableBt000_Z48(prodFromTaa, TAA);
                    if (!erstesProdukt)
                    {
                        if (prodFromTaa.Sparte == BT_ST_Sparte.Krankenversicherung_020)
                        {
                            bezeichnung += " zur Krankenversicherung";
                        }
                        else if (prodFromTaa.Sparte == BT_ST_Sparte.Unfall_030)
                        {
                            bezeichnung += " zur Unfallversicherung";
                        }
                    }
                }
                if (sonderdruckstuecke.ContainsKey(gruppe.Key))
                {
                    var s = sonderdruckstuecke[gruppe.Key];
                    s.SeitenAnzahl = seitenzahl;
                    s.LangBezeichnung = bezeichnung;
                }
                else
                {
                    var druckstueck = new BT_Druckstueck()
                    {
                        SeitenAnzahl = seitenzahl,
                        LangBezeichnung = bezeichnung
                    };
                    dateiErweiterung.DokumentInfo.Druckstueck.Add(druckstueck);
                }
                erstesProdukt = false;
            }

            // Group totals are written last, once all member pages have been summed.
            if (druckstueckninfo != null)
            {
                druckstueckninfo.SeitenAnzahl = seitenAnzahlninfo;
            }
            if (druckstueckvvg != null)
            {
                druckstueckvvg.SeitenAnzahl = seitenAnzahlvvg;
            }
            if (druckstueckZusatzIinfo != null)
            {
                druckstueckZusatzIinfo.SeitenAnzahl = seitenAnzahlzusatzinfo;
            }
            if (druckstueckMerkblätter != null)
            {
                druckstueckMerkblätter.SeitenAnzahl = seitenAnzahlMerkblätter;
            }
            // Applied to every entry, including the grouped ones.
            KuerzeInhaltsverzeichnisText(dateiErweiterung);

            return dateiErweiterung;
        }

        /// <summary>
        /// Cuts each title to its first 78 characters, so an 80-character title loses its last two.
        /// </summary>
        private static void KuerzeInhaltsverzeichnisText(BT_DateiErweiterung dateiErw)
        {
            if (dateiErw.DokumentInfo != null)
            {
                foreach (BT_Druckstueck druckstueck in dateiErw.DokumentInfo.Druckstueck)
                {
                    if (druckstueck.LangBezeichnung.Length > 78)
                    {
                        druckstueck.LangBezeichnung = druckstueck.LangBezeichnung.Remove(78);
                    }
                }
            }
        }

        /// <summary>
        /// Each file is counted once, since several requirements of one product can share one
        /// MELTENEX file. Empty paths are skipped.
        /// </summary>
        private int GetGesamtseitenanzahlVerbraucherinformationen(IGrouping<string, BT_Dokumentanforderung> gruppe)
        {
            List<string> dateinamen = new BT_List<string>();
            foreach (var dokAnf in gruppe)
            {
                string dateiname = Daten.GetDateiPfad(dokAnf);
                if (!String.IsNullOrEmpty(dateiname) && !dateinamen.Contains(dateiname))
                {
                    dateinamen.Add(dateiname);
                }
            }
            return PdfHelfer.GetAnzahlSeiten(dateinamen);
        }

        private bool m_vvgInhaltsverzeichnisErstellen;
        /// <summary>
        /// Set in Drucke when a Printware table-of-contents requirement turns up, read by
        /// ErstelleInhaltsverzeichnis and cleared by Zuruecksetzen.
        /// </summary>
        private BT_Dokumentanforderung m_tempDokAnfInhaltsverzeichnis;

        /// <summary>
        /// Prints the VVG table of contents through the printware path, using the file entry
        /// MELTENEX delivered. Without such an entry a warning is added instead.
        /// </summary>
        private void VvgInhaltsverzeichnisErstellen()
        {
            foreach (var _dokAnf in Daten.Dokumentanforderung)
            {
                string dokID = Daten.GetDokumentID(_dokAnf);
                if (dokID == BT_Enumerationen.SeitenID.VvgInhaltsverzeichnisLV.ToString())
                {
                    BT_Datei datei = Daten.GetDatei(_dokAnf);
                    if (datei == null)
                    {
                        string strText = string.Format("Druckausgabesteuerung: Zur Dokumentanforderung {0} konnte keine Datei gefunden werden.",
                                                        dokID);
                        var strMeldung = new Exception(strText);
                        Meldungen.Add(Warnung(strMeldung, BT_ST_Meldung.F163Alert));
                        continue;
                    }
                    BearbeiteDokAnfFuerPrintware(_dokAnf, datei);
                }
            }
        }

        /// <summary>
        /// Finds a title for a requirement within the TAA that owns its product. With a page id the
        /// switch is tried and the id name is the fallback; without one the document id drives the
        /// lookup.
        /// </summary>
        private string TextFuerInhaltsverzeichnis(BT_Dokumentanforderung dokAnf, BT_Enumerationen.SeitenID? seitenId)
        {
            string strText = string.Empty;

            var taa = GetTaaZuDokAnf(dokAnf);

            if (seitenId.HasValue)
            {
                strText = TextFuerInhaltsverzeichnis(seitenId.Value, taa, dokAnf);
                if (string.IsNullOrEmpty(strText))
                {
                    strText = seitenId.ToString();
                }
            }
            else
            {
                strText = TextFuerInhaltsverzeichnis(dokAnf.DokumentID.FirstOrDefault(), taa, dokAnf);
            }

            return strText;
        }

        /// <summary>
        /// Returns the main TAA unless only a further TAA contains the product. In that case the
        /// first such further TAA is returned.
        /// </summary>
        private BT_TAA GetTaaZuDokAnf(BT_Dokumentanforderung dokAnf)
        {
            if (dokAnf == null || string.IsNullOrWhiteSpace(dokAnf.ProduktID))
            {
                return TAA;
            }

            if (TAA.GetProdukt(dokAnf.ProduktID) != null)
            {
                return TAA;
            }

            foreach (var weitererTaa in TAA.WeitereTAAs.Where(weitererTaa => weitererTaa.GetProdukt(dokAnf.ProduktID) != null))
            {
                return weitererTaa;
            }

            return TAA;
        }

        /// <summary>
        /// Fixed titles for known page ids. Any other id goes by its enum name to the document-id
        /// lookup, and null yields null.
        /// </summary>
        private static string TextFuerInhaltsverzeichnis(BT_Enumerationen.SeitenID? seitenId, BT_TAA taa, BT_Dokumentanforderung dokanf)
        {
            if (!seitenId.HasValue)
                return null;

            switch (seitenId.Value)
            {
                case BT_Enumerationen.SeitenID.VerARZAUFWAND:
                    return "Aufwands- und Leistungsrechnung";
                case BT_Enumerationen.SeitenID.VerAvzAkcPKDauerantrag:
                    return "Dauerantrag auf Altersvorsorgezulage";
                case BT_Enumerationen.SeitenID.EinwilligungserklaerungTelefonEmail:
                    return "Einwilligungserklärung zur Telefon- und E-Mail-Werbung für Kunden";
                case BT_Enumerationen.SeitenID.VerVerguetungsvereinbarung:
                    return "Vergütungsvereinbarung";
                case BT_Enumerationen.SeitenID.Verinhaltsverzeichnis:
                    return "Allgemeine Vertragsdaten";
                case BT_Enumerationen.SeitenID.VerZusatzinfoALZ:
                    return "Allgemeine und Zusätzliche Informationen";
                case BT_Enumerationen.SeitenID.VerHinweisseite:
                    return "Hinweisseiten";
                case BT_Enumerationen.SeitenID.VvgInhaltsverzeichnisLV:
                    return "Inhaltsverzeichnis der Verbraucherinformationen";
                case BT_Enumerationen.SeitenID.Infoseiten:
                    return "Kundeninformationsseiten";
                case BT_Enumerationen.SeitenID.VerVariantenmodellUebersicht:
                    return "Übersichtsseite Variantenmodell";
                case BT_Enumerationen.SeitenID.VerVergleichsrechnung:
                    return "Gehaltsvergleich";
                case BT_Enumerationen.SeitenID.VerGehaltsabrechnung:
                    return "Muster-Gehaltsabrechnung";
                case BT_Enumerationen.SeitenID.VerAGInformation:
                    return "Informationsseite für Arbeitgeber";
                case BT_Enumerationen.SeitenID.VerZusatzinfoVerzichtserklaerung:
                    return "Verzichtserklärung";
                case BT_Enumerationen.SeitenID.VerVertragspezifischeInformation:
                    return "Vertragsspezifische Informationen";
                case BT_Enumerationen.SeitenID.VerDienstleisterListe:
                    return "Dienstleisterliste";
                case BT_Enumerationen.SeitenID.VerBeratungsbogen:
                    return "Beratungsbogen Arbeitgeber";
                case BT_Enumerationen.SeitenID.VerGruppenantragDirektversicherung:
                    return "Gruppenantrag Direktversicherung";
                case BT_Enumerationen.SeitenID.VerGruppenantragPensionskasse:
                    return "Gruppenantrag Pensionskasse";
                case BT_Enumerationen.SeitenID.VerSchweigepflichtentbindungserklaerung:
                    return "Schweigepflichtenentbindungserklärung";
                case BT_Enumerationen.SeitenID.VerBTplusSEPALastschriftmandat:
                    return "SEPA-Lastschriftmandat";
                case BT_Enumerationen.SeitenID.VerBTplusErfassungsbogen:
                    return "Erfassungsbogen";
                case BT_Enumerationen.SeitenID.VerBTplusCheckliste:
                    return "Checkliste";
                case BT_Enumerationen.SeitenID.VerBTplusDatenschutzerklaerung:
                    return "Datenschutzerklärung";
                case BT_Enumerationen.SeitenID.VerBTplusVereinbarungGehaltsumwandlung:
                    return "Vereinbarung Gehaltsumwandlung";
                case BT_Enumerationen.SeitenID.VerBTplusErfassungslisteMitarbeiter:
                    return "Erfassungsliste Mitarbeiter";
                case BT_Enumerationen.SeitenID.VerBavVorlageGruppenvertrag:
                    return "Vorlage Gruppenvertrag";
                case BT_Enumerationen.SeitenID.VerBavAntragFamilienangehoerige:
                    return "Antrag für Familienangehörige";
                case BT_Enumerationen.SeitenID.VerBTplusAntragFamilienangehoerige:
                    return "Antrag für Familienangehörige";
                case BT_Enumerationen.SeitenID.VerMedientraegerProspBKV:
                    return "Prospekt bKV";
                case BT_Enumerationen.SeitenID.VerMedientraegerKundeninfoBKV:
                    return "Kundeninfo bKV";
                case BT_Enumerationen.SeitenID.VerLeistungsbeschreibung:
                    return "Leistungsbeschreibung";
                case BT_Enumerationen.SeitenID.VerAGInformationGruppenvertrag:
                    return "Arbeitgeberinformation";
                case BT_Enumerationen.SeitenID.VerBTPlusAGInformationGruppenvertragDEEU:
                    return "Arbeitgeberinformation für Tarife KOMP und KOMPZ";
                case BT_Enumerationen.SeitenID.VerBTPlusAGInformationGruppenvertragENGL:
                    return "Arbeitgeberinformation für Tarif CARE";
                case BT_Enumerationen.SeitenID.VvgDeckblattAblehnungswiderrufEntschaedigungswiderruf:
                case BT_Enumerationen.SeitenID.VvgDeckblattAblehnungswiderrufEntschaedigungswiderrufE:
                    return "Gesonderte Belehrung nach § 19 Abs. 5 VVG (Anzeigepflicht)";
                default:
                    return TextFuerInhaltsverzeichnis(seitenId.ToString(), taa, dokanf);
            }
        }

        /// <summary>
        /// Methodik, um für Dokumentanforderungen einen Text für das Inhaltsverzeichnis zu finden.
        /// </summary>
        /// <param name="dokumentId">Dokumenten-ID</param>
        /// <param name="taa">BT_TAA</param>
        /// <param name="dokanf">BTDokumentanforderung</param>
        /// <returns>Text</returns>
        private static string TextFuerInhaltsverzeichnis(string dokumentId, BT_TAA taa, BT_Dokumentanforderung dokanf)
        {

                // Lookup order: the fixed KV100_005 text, then the page-selection info of the
                // requirement's Leben product, then attachment info of any Leben product, then the
                // further TAAs recursively, and finally the id itself. A nested call falls back to
                // the id, so for a non-blank id the first further TAA ends the search.
                if (!string.IsNullOrEmpty(dokumentId) && dokumentId == "KV100_005")
                {
                    return "Verzichtserklärung";
                }

            var produkte = taa.GetLebenProdukte();
            foreach (var prod in produkte)
            {
                if (dokanf.ProduktID == prod.ID)
                {
                    var info = BT_SeitenAuswahlInfo.CreateMitDokId(dokumentId, prod, taa);
                    if (info != null)
                    {
                        return info.DruckTextFuerInhaltsverzeichnis;
                    }
                }
            }
            foreach (var prod in produkte)
            {
                var info = BT_AnlagenZumAntragInfo.Alle(prod, taa).FirstOrDefault(_info => (_info.DruckstueckNummer.Contains(dokumentId)));
                if (info != null)
                {
                    return info.DruckanzeigeText;
                }
            }
            foreach (var weitererTaa in taa.WeitereTAAs)
            {
                var text = TextFuerInhaltsverzeichnis(dokumentId, weitererTaa, dokanf);
                if (!String.IsNullOrWhiteSpace(text))
                    return text;
            }
            return dokumentId;
        }

        public IBT_Meldung Warnung(Exception _exception, BT_ST_Meldung? _meldung)
        {
            // Builds a Hinweis message, logs the exception at error level and returns the message.
            // Callers add it to Meldungen themselves.
            IBT_Meldung strMeldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                                        _meldung,
                                        _exception.Message);
            if (Daten == null)
            {
                Log4BT.Fehler(BT_LogBereich.Bipro, _exception, strMeldung.Text);
            }
            else
            {
                var mStream = new MemoryStream();
                using (mStream)
                {
                    Daten.Speichern(mStream);
                    Log4BT.Fehler(BT_LogBereich.Bipro, _exception, strMeldung.Text);
                }
            }
            return strMeldung;
        }

        /// <summary>
        /// GetFullPath throws ArgumentException for empty or malformed paths (null too, through
        /// ArgumentNullException) and NotSupportedException for a misplaced colon, and those give
        /// false. Other exceptions, such as PathTooLongException, propagate to the caller.
        /// </summary>
        internal static bool IstPfadGueltig(string _pfad)
        {
            try
            {
                Path.GetFullPath(_pfad);
                return true;
            }
            catch (NotSupportedException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// Delegate type that lets getAVBs be started with BeginInvoke and waited on through the
        /// wait handle of its IAsyncResult.
        /// </summary>
        private delegate void GetAVBsbHandler(BT_Geschaeftsvorgang _gevoFuerMeltenex);

        /// <summary>
        /// Runs on the background thread. Errors are logged together with the serialized clone and
        /// turned into a Fehler message in Meldungen instead of propagating.
        /// </summary>
        private void getAVBs(BT_Geschaeftsvorgang _gevoFuerMeltenex)
        {
            try
            {
                var druckausgabesteuerungKonfiguration =
                    BT_Konfiguration.GetKonfiguration("DruckausgabeKonfiguration")
                    as BT_DruckausgabeSteuerungKonfiguration;

                if (druckausgabesteuerungKonfiguration != null)
                {
                    Log4BT.Debug(BT_LogBereich.Bipro, "Druckausgabesteuerung: getAVBs: \r\nMELTENEX Server: " + druckausgabesteuerungKonfiguration.MeltenexServer + "\r\n" +
                                 druckausgabesteuerungKonfiguration.MeltenexVersion);
                    // The call blocks and fills _gevoFuerMeltenex in place. Drucke reads its requests
                    // and files after the wait. A missing configuration silently produces nothing.
                    // MELTENEX_Webservice chooses the web service (031 MeltenexWebServiceClient) over the pipe.
                    var komDaten = druckausgabesteuerungKonfiguration.MeltenexWebservice
                                       ? new BT_MELTENEXKommunikatorDatenWebService()
                                       : new BT_MELTENEXKommunikatorDatenService();
                    komDaten.ServerName = druckausgabesteuerungKonfiguration.MeltenexServer;
                    komDaten.Version = druckausgabesteuerungKonfiguration.MeltenexVersion;
                    BT_Proxy.getMELTENEX(_gevoFuerMeltenex, komDaten);

                }

            }
            catch (Exception ex)
            {
                var strMeldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                           BT_ST_Meldung.F019InputInkonsistent,
                                           ex.Message);
                var mStreamMeltenex = new MemoryStream();
                using (mStreamMeltenex)
                {
                    _gevoFuerMeltenex.Speichern(mStreamMeltenex);
                    Log4BT.Fehler(BT_LogBereich.Bipro, ex, strMeldung.Text, mStreamMeltenex);
                }
                string txtMeltenex = Properties.Resources.FehlerAVBsNichtErstellt;
                IBT_Meldung stm = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.F019InputInkonsistent, txtMeltenex);
                Meldungen.Add(stm);
            }
        }

        private void BearbeiteDokAnfFuerDokumentenpool(BT_Dokumentanforderung _dokAnf)
        {
            try
            {
                // Resolves the pool file by document id. A miss leaves the path unset, so
                // PruefeAlleDokAnf later drops the requirement with a warning. Errors go to
                // FehlerBiproDatenUnvollstaendigOderFehlerhaft instead of stopping the loop.
                string dokumentid = Daten.GetDokumentID(_dokAnf);
                string dateiname = GetDruckstueckDateiPfad(dokumentid);
                if (!String.IsNullOrEmpty(dateiname))
                {
                    string tempdateiname;
                    // An unprotected copy lets the print chain read protected pool files, and the
                    // pool itself stays untouched.
                    if (FesteDokumenteAlsDateikopieSpeichern)
                    {
                        tempdateiname = GetTempDateinamen(_dokAnf);
                        PdfHelfer.EntfernePasswort(dateiname, tempdateiname);
                    }
                    else
                    {
                        tempdateiname = dateiname;
                    }
                    if (tempdateiname == null)
                    {
                        string strText = string.Format("Druckausgabesteuerung: Zur aktuellen Dokumentanforderung {0} konnte das Dokument nicht gefunden werden.",
                                                        dokumentid);
                        var strMeldung = new Exception(strText);
                        Meldungen.Add(Warnung(strMeldung, BT_ST_Meldung.F163Alert));
                    }
                    Daten.SetDateiPfad(tempdateiname, _dokAnf);
                }
            }
            catch (Exception e)
            {
                FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Bipro, e);
            }
        }

        private string GetDruckstueckDateiPfad(string _dokumentId)
        {
            // Only the part before the first space is searched, so LV_ApSt_1 neu looks for
            // LV_ApSt_1. An empty result becomes null.
            string ausgeschnitten = _dokumentId.Split(' ')[0];
            string dateiname = GetDruckstueck(ausgeschnitten, DokStammVerzeichnis);
            
            if (!String.IsNullOrEmpty(dateiname)) {
                return (dateiname);
            }

            return null;
        }


        /// <summary>
        /// Temporärer Dateiname mit Zufallszahl, Temp-Verzeichnis und Extension <c>".xml"</c>.
        /// </summary>
        /// <param name="_praefix">Präfix für den XML-Zieldateinamen</param>
        /// <returns></returns>
        /// <seealso cref="GetZufaelligenPDFDateinamen"/>
        private string GetZufaelligenXmlDateinamen(string _praefix = "tmpDaS_")
        {
            // The instance overloads use TempVerzeichnis, not the static temp folder.
            return GetZufaelligenXmlDateinamen(TempVerzeichnis, _praefix);
        }

        /// <summary>
        /// Temporärer Dateiname mit Zufallszahl, Temp-Verzeichnis und Extension <c>".pdf"</c>.
        /// </summary>
        /// <param name="_praefix">Präfix für den PDF-Zieldateinamen</param>
        /// <returns></returns>
        /// <seealso cref="GetZufaelligenXmlDateinamen"/>
        private string GetZufaelligenPDFDateinamen(string _praefix = "tmpDaS_")
        {
            return GetZufaelligenPDFDateinamen(TempVerzeichnis, _praefix);
        }

        /// <summary>
        /// Prepares the clone for one print call. Only the given requirements remain, and for TAAs
        /// only the sales product of the first requirement with a product id. Because KlonDaten
        /// persists, this runs for every printware call.
        /// </summary>
        private void BestueckeKlon(IEnumerable<BT_Dokumentanforderung> _listDokAnf)
        {
            // Vorhandene Dokumentanforderungen und die dazugehörigen Dateien aus dem
            // Klon-Objekt löschen. 
            KlonDaten.LoescheDokumentanforderungenUndDateien();

            foreach (var dokanf in _listDokAnf)
            {
                KlonDaten.Dokumentanforderung.Add(dokanf);
            }

            var tah = KlonDaten as BT_TAA;

            if (tah != null)
            {
                var dokAnf = tah.Dokumentanforderung.FirstOrDefault(dok => !string.IsNullOrWhiteSpace(dok.ProduktID));

                if (dokAnf != null)
                {
                    // Looked up in the live TAA rather than the clone, so a sales product that an
                    // earlier call removed from the clone is still found.
                    BT_Verkaufsprodukt verkaufsprodukt = GetVerkaufsprodukt(dokAnf);
                    if (verkaufsprodukt == null)
                    {
                        // In the BAV network module the product may belong to a further TAA. A
                        // clone of that TAA, carrying the requirements and all further TAAs, then
                        // replaces KlonDaten for this call and later ones.
                        if (TAA.Modulname == Modul.BavNetzwerkrechner.ToString())
                        {
                            foreach (var weitererTaa in TAA.WeitereTAAs)
                            {
                                verkaufsprodukt = weitererTaa.GetVerkaufsProdukt(dokAnf.ProduktID);
                                if (verkaufsprodukt != null)
                                {
                                    tah = weitererTaa.Clone() as BT_TAA;
                                    if (tah == null)
                                        break;
                                    tah.Dokumentanforderung = KlonDaten.Dokumentanforderung;
                                    tah.WeitereTAAs = TAA.WeitereTAAs;
                                    KlonDaten = tah;
                                    break;
                                }
                            }
                        }
                    }
                    if (verkaufsprodukt == null)
                    {
                        throw new Exception("Druckausgabesteuerung: Kein Verkaufsprodukt bzw. Produkt mit ProduktID " + dokAnf.ProduktID +
                                            " im Geschäftsvorgang gefunden!");
                    }
                    // The clone keeps exactly one sales product, so the print library sees only
                    // the product this document belongs to.
                    if (tah != null)
                    {
                        tah.Verkaufsprodukt.Clear();
                        tah.Verkaufsprodukt.Add(verkaufsprodukt);
                    }
                }
                else
                {
                    // A missing product id is reported as an error, except in the BAV customer
                    // module with group data, where such documents are expected.
                    bool fehlerMelden = true;
                    if (tah.Modulname == Modul.BavKundenrechner.ToString()
                        && tah.ZusaetzlicheGeschaeftsvorgangDaten.Any(ZGD => (ZGD is BT_GruppeBav)))
                    {
                        fehlerMelden = false;
                    }
                    if (fehlerMelden)
                    {
                        FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Bipro, "Druckausgabesteuerung: BestueckeKlon: Keine Dokumentanforderung mit gültiger ProduktID gefunden!");
                    }
                }
            }
        }

        private void BestueckeKlon(BT_Dokumentanforderung _dokAnf)
        {
            BT_List<BT_Dokumentanforderung> listDokAnf = new BT_List<BT_Dokumentanforderung>();
            listDokAnf.Add(_dokAnf);

            BestueckeKlon(listDokAnf);
        }

        private void BestueckeKlon(BT_Dokumentanforderung _dokAnf, BT_Datei _datei)
        {
            BestueckeKlon(_dokAnf);
            if (_datei != null)
            {
                KlonDaten.Datei.Add(_datei);
            }
        }

        /// <summary>
        /// Serialisiert den Datenklon mit einem ZufallsXml-Dateinamen.
        /// </summary>
        private void SerialisiereKlon(string _praefix = "tmpDaS_")
        {
            // Only called for users with developer view. It writes the clone XML into the folder
            // of the prefix path.
            if (KlonDaten != null)
            {
                string strZielXmlDatei = GetZufaelligenXmlDateinamen(_praefix);
                KlonDaten.Speichern(strZielXmlDatei);
            }
        }

        private BT_Verkaufsprodukt GetVerkaufsprodukt(BT_Dokumentanforderung _dokAnf)
        {
            // A null id throws. The caller in this class passes only requirements with a non-blank
            // id.
            string prodid = _dokAnf.ProduktID;
            if (prodid == null)
                throw new Exception("Druckausgabesteuerung: Keine ProduktID in der Dokumentanforderung definiert.");

            return TAA.GetVerkaufsProdukt(prodid);
        }

        /// <summary>
        /// Setzt die Attribute der Klasse für den Erstellvorgang zurück
        /// </summary>
        private void Zuruecksetzen()
        {
            m_tempDokAnfInhaltsverzeichnis = null;
        }

        private void BearbeiteBase64DokAnfen(BT_Dokumentanforderung _dokAnf)
        {
            // A file that has data but no name is written to a new temp PDF, and its in-memory
            // data is dropped. Files with a name, or without data, are left as they are.
            if (_dokAnf == null)
            {
                return;
            }

            BT_Datei datei = Daten.GetDatei(_dokAnf);
            if (datei != null)
            {
                if (datei.Daten != null)
                {
                    if (String.IsNullOrEmpty(datei.Dateiname))
                    {
                        // Speichern nicht Base.64, sondern PDF-Daten
                        string tempdokumentname = GetTempDateinamen(_dokAnf);
                        PdfHelfer.DatenToPDF(datei.Daten, tempdokumentname);
                        datei.Daten = null;
                        datei.Dateiname = tempdokumentname;
                    }
                }
            }
        }

        private int GetAnzahlSeiten(BT_Enumerationen.SeitenID _seitenID)
        {
            // Finds the first requirement whose first document id matches the page id and counts
            // the pages of its file.
            Predicate<BT_Dokumentanforderung> findAnzahl = new Predicate<BT_Dokumentanforderung>(_dok => _dok.DokumentID.FirstOrDefault() == _seitenID.ToString());
            var dok = Daten.Dokumentanforderung.Find(findAnzahl);
            return GetAnzahlSeiten(dok);
        }

        private int GetAnzahlSeiten(BT_Dokumentanforderung _dokAnf)
        {
            return PdfHelfer.GetAnzahlSeiten(Daten.GetDateiPfad(_dokAnf));
        }

        /// <summary>
        /// Drops every requirement whose file never appears, with one warning each. Both tables of
        /// contents and creator requirements are exempt. Throws when this leaves nothing to print,
        /// and otherwise returns true.
        /// </summary>
        private bool PruefeAlleDokAnf(BT_Geschaeftsvorgang _gevo)
        {
            // Vorbereitung BT_List, damit die Dokumentanforderungen, die entfernt werden sollen,
            // nicht während der Iteration über die Dokumentanforderungen entfernt werden.
            var dokAnfList = new BT_List<BT_Dokumentanforderung>();

            foreach (var dokAnf in _gevo.Dokumentanforderung)
            {
                string dateiname = _gevo.GetDateiPfad(dokAnf);

                string strDokumentId = _gevo.GetDokumentID(dokAnf);

                // In the BAV network module the ENGL sheet is printed with its DEEU partner, so it
                // needs no file of its own.
                if (this.Daten.Modulname == Modul.BavNetzwerkrechner.ToString())
                {
                    if (strDokumentId == BT_Enumerationen.SeitenID.VerAGInformationGruppenvertragENGL.ToString())
                    {
                        if (_gevo.HatDokumentanforderung(BT_Enumerationen.SeitenID.VerAGInformationGruppenvertragDEEU.ToString()))
                        {
                            continue;
                        }
                    }
                }

                if (strDokumentId != BT_Enumerationen.SeitenID.Inhaltsverzeichnis.ToString())
                {
                    if (strDokumentId != BT_Enumerationen.SeitenID.VvgInhaltsverzeichnisLV.ToString())
                    {
                        if (dokAnf.Dokumentquelle != BT_ST_Dokumentquelle.Creatoraufruf)
                        {
                            // Each missing file is waited on for up to DATEITIMEOUT, so several
                            // missing files make the wait add up.
                            if (String.IsNullOrEmpty(dateiname) || !SpinWait.SpinUntil(() => File.Exists(dateiname), DATEITIMEOUT))
                            {
                                dokAnfList.Add(dokAnf);
                            }
                        }
                    }
                }
            }

            if (dokAnfList.Count() > 0)
            {
                foreach (var dokAnf in dokAnfList)
                {
                    var strDokumentId = _gevo.GetDokumentID(dokAnf);
                    string strQuell = DokumentQuelleAlsString(dokAnf);
                    string strText = string.Format("Datei zum Dokument {0} nicht gefunden. Dokumentquelle ist {1}.", strDokumentId, strQuell);
                    var strMeldung = new Exception(strText);
                    Meldungen.Add(Warnung(strMeldung, BT_ST_Meldung.F163Alert));
                }
            }

            foreach (var dokAnf in dokAnfList)
            {
                Daten.Dokumentanforderung.Remove(dokAnf);
            }

            // Throws only when this check removed the last requirement; a list that was already
            // empty passes here.
            if (Daten.Dokumentanforderung.Count() == 0 && dokAnfList.Count() > 0)
            {
                throw new Exception("Druckvorgang nicht erfolgreich.");
            }

            return true;
        }

        private static void KvTarifeUmbenennen(BT_TAA _gevo)
        {
            // Only tariff ids in Kranken products of the sales products are touched; ids not
            // listed below stay as they are.
            var kvProdukte = (_gevo.Verkaufsprodukt.SelectMany(_vp => _vp.Produkt).OfType<BT_KrankenProdukt>()
                                                  .SelectMany(_p => _p.Elementarprodukt).OfType<BT_Tarif>());
            foreach (var tarif in kvProdukte)
            {
                if (tarif.TarifID == "EGPLUS")
                {
                    tarif.TarifID = "EG+";
                }
                if (tarif.TarifID == "ASPLUS")
                {
                    tarif.TarifID = "AS+";
                }
                if (tarif.TarifID == "TOP3PLUS")
                {
                    tarif.TarifID = "TOP3+";
                }
                if (tarif.TarifID == "TOP6PLUS")
                {
                    tarif.TarifID = "TOP6+";
                }
            }
        }

        private void SeitennummernFuerZentatorSetzen()
        {
            // Gives each requirement its page range in the merged file, in list order: files of 3
            // and 2 pages get 1-3 and 4-5. Requirements without a path keep their old numbers and
            // add no pages.
            int seitenumme = 1;
            foreach (var dokanfs in Daten.Dokumentanforderung)
            {
                string dokPfad = Daten.GetDateiPfad(dokanfs);
                if (!String.IsNullOrWhiteSpace(dokPfad))
                {
                    bool success = SpinWait.SpinUntil(() => File.Exists(dokPfad), 60000);
                    if (!success)
                    {
                        string strDokumentId = dokanfs.DokumentID.FirstOrDefault();
                        string text = string.Format("Druckausgabesteuerung: seitennummernSetzen: Datei {0} zur Dokumentanforderung {1} nicht gefunden.", dokPfad, strDokumentId);
                        Log4BT.Fehler(BT_LogBereich.Bipro, text);
                        throw new FileNotFoundException(text);
                    }
                    var seitenanzahl = PdfHelfer.GetAnzahlSeiten(dokPfad);
                    dokanfs.ErsteSeitenNummer = seitenumme;
                    dokanfs.LetzteSeitenNummer = (seitenumme + seitenanzahl) - 1;
                    seitenumme += seitenanzahl;
                }
            }
        }

        private void WeitereBearbeitungFuerZentator(BT_Antrag _antrag)
        {
            // && binds more tightly than ||, so the customer-machine check applies only to
            // KeineEvradorSSS.
            if (_antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.Extern
                || _antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.Kunde
                || _antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.KeineEvradorSSS
                && _antrag.IstKundenrechner())
            {
                // All requirements now point to one new file entry that names the final PDF, and
                // every earlier file entry is removed. Only the extension of the Formulare file is
                // carried over.
                var liste = _antrag.Dokumentanforderung;
                var datei = new BT_Datei()
                {
                    DateiID = Guid.NewGuid().ToString(),
                    Dateiname = Path.GetFileName(ZielPdfDateiname),
                    DokumentartID = new BT_List<BT_ST_DokumentartID>()
                                                            { BT_ST_DokumentartID.Dokument },
                    Dateityp = BT_ST_Dateityp.XML,
                    Komprimierungstyp = BT_ST_Komprimierungstyp.KeineKomprimierung_KEINE,
                    Erstelldatum_DateTime = Daten.Erstelldatum_DateTime,
                };
                BT_Datei formularDatei = null;
                foreach (var dokAnf in liste)
                {
                    if (dokAnf.DokumentID[0] == BT_Enumerationen.SeitenID.Formulare.ToString())
                        formularDatei = Daten.GetDatei(dokAnf);

                    dokAnf.DateiID = datei.DateiID;
                }

                _antrag.Datei.RemoveRange(0, _antrag.Datei.Count);
                
                if (formularDatei != null)
                {
                    datei.Erweiterung = formularDatei.Erweiterung;
                }

                _antrag.Datei.Add(datei);

                // Extern signing writes the signing XML only when Merge produced SSS files. Kunde,
                // and KeineEvradorSSS on a customer machine, get the XML without signature areas.
                if (_antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.Extern)
                {
                    var vermittler = _antrag.Vermittler.FirstOrDefault();
                    if (vermittler != null)
                    {
                        if (vermittler.Niederlassungsdaten != null && vermittler.Niederlassungsdaten.MitarbeiterNrTemp != null)
                        {
                            vermittler.VermittlernummerVM = vermittler.Niederlassungsdaten.MitarbeiterNrTemp;
                        }
                        else if (vermittler.Niederlassungsdaten == null)
                        {
                            vermittler.Niederlassungsdaten = new BT_Niederlassungsdaten();
                            vermittler.Niederlassungsdaten.MitarbeiterNrTemp = vermittler.VermittlernummerVM;
                        }
                        else if (String.IsNullOrEmpty(vermittler.Niederlassungsdaten.MitarbeiterNrTemp)) // Nur der Fall: ""
                        {
                            vermittler.Niederlassungsdaten.MitarbeiterNrTemp = vermittler.VermittlernummerVM;
                        }
                    }

                    string[] sss = SSSDateien.ToArray();
                    if (sss.Count() > 0)
                    {
                        using (MemoryStream mStream = new MemoryStream())
                        {
                            // XmlSchreiben from the base class serializes into the stream. The
                            // stream is rewound, read back as UTF-8 text and embedded under
                            // AdditionalInfos.
                            XmlSchreiben(mStream);
                            mStream.Seek(0, SeekOrigin.Begin);
                            string strTAA = new StreamReader(mStream, Encoding.UTF8).ReadToEnd();
                            ErzeugeXmlAusSSS(sss, ZielPdfDateiname, strTAA);
                        }
                    }
                }
                else
                {
                    using (MemoryStream mStream = new MemoryStream())
                    {
                        XmlSchreiben(mStream);
                        mStream.Seek(0, SeekOrigin.Begin);
                        string strTAA = new StreamReader(mStream, Encoding.UTF8).ReadToEnd();
                        ErzeugeXmlAusSSS(null, ZielPdfDateiname, strTAA);
                    }
                }
            }
        }

        private void WeitereBearbeitungFuerZentator(BT_Geschaeftsvorgang daten)
        {
            var analyse = daten as BT_Analyse;
            if (analyse != null)
            {
                // Only Extern analyses that have SSS files get an XML, built by the analysis
                // variant with its own resource bytes.
                if (analyse.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.Extern)
                {
                    var datei = new BT_Datei()
                    {
                        DateiID = Guid.NewGuid().ToString(),
                        Dateiname = Path.GetFileName(ZielPdfDateiname),
                        DokumentartID = new BT_List<BT_ST_DokumentartID>()
                                                                { BT_ST_DokumentartID.Dokument },
                        Dateityp = BT_ST_Dateityp.XML,
                        Komprimierungstyp = BT_ST_Komprimierungstyp.KeineKomprimierung_KEINE,
                        Erstelldatum_DateTime = Daten.Erstelldatum_DateTime,
                    };
                    
                    string[] sss = SSSDateien.ToArray();
                    if (sss.Count() > 0)
                    {
                        using (MemoryStream mStream = new MemoryStream())
                        {
                            XmlSchreiben(mStream);
                            mStream.Seek(0, SeekOrigin.Begin);
                            string strTAA = new StreamReader(mStream, Encoding.UTF8).ReadToEnd();
                            ErzeugeXmlAusSssAnalyse(sss, ZielPdfDateiname, strTAA);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Methodik, um Dokumentanforderungen, die zusammengehören (ID linkes Blatt = 119, ID rechtes Blatt =120),
        /// zu clustern und zusammengefasst zurückzuliefern
        /// </summary>
        /// <param name="dokAnf">Dokumentanforderung</param>
        /// <param name="behandelteDokumente">Dokumentanforderungsliste</param>
        /// <returns>Komplette, geclusterte Dokumentanforderungsliste</returns>
        private List<BT_Dokumentanforderung> BuendleDokumentanforderungen(BT_Dokumentanforderung dokAnf, List<string> behandelteDokumente)
        {
            // Example: when DEEU comes first, both ids are marked as handled and DEEU plus ENGL
            // are returned. When ENGL comes up later its id is already marked, so null is
            // returned. A document outside the pair is returned alone and not marked.
            var dokumentId = dokAnf.DokumentID.FirstOrDefault();
            if (behandelteDokumente.Contains(dokumentId))
            {
                return null;
            }
            var rueckgabe = new List<BT_Dokumentanforderung>() { dokAnf };
            var paare = new List<Tuple<string, string>>() { new Tuple<string, string>(BT_Enumerationen.SeitenID.VerAGInformationGruppenvertragDEEU.ToString(), BT_Enumerationen.SeitenID.VerAGInformationGruppenvertragENGL.ToString()) };
            var paar = paare.FirstOrDefault(_x => _x.Item1 == dokumentId || _x.Item2 == dokumentId);
            if (paar != null)
            {
                var paarDokumentId = paar.Item1 == dokumentId ? paar.Item2 : paar.Item1;
                behandelteDokumente.Add(dokumentId);
                behandelteDokumente.Add(paarDokumentId);
                // The partner is looked up in all of Daten. If it is missing, the result holds
                // only the first document.
                var paarDokument = Daten.Dokumentanforderung.FirstOrDefault(_x => _x.DokumentID.Contains(paarDokumentId));
                if (paarDokument != null)
                {
                    rueckgabe.Add(paarDokument);
                }
            }
            return rueckgabe;
        }

        /// <summary>
        /// Führt Merge durch.
        /// </summary>
        /// <param name="_gevo"></param>
        /// <param name="_zielPdfDatei"></param>
        /// <returns></returns>
        private string Merge(BT_Geschaeftsvorgang _gevo, string _zielPdfDatei)
        {
            // Merges the existing files, in requirement order, into _zielPdfDatei and returns
            // PdfHelfer's error text. With a null _gevo nothing is merged and null is returned.
            string fehlertext = null;

            if (_gevo != null)
            {
                List<string> teiledateiname = new List<string>();
                teiledateiname.AddRange(GetDateinamenFuerMerge(_gevo, _gevo.Dokumentanforderung));

                string[] files = teiledateiname.ToArray();

                fehlertext = PdfHelfer.ZusammenführenVonPdfs(_zielPdfDatei, files);

                try
                {
                    // For Extern applications and analyses the SSS files are renumbered over the
                    // same file list, so signature areas match the merged pages.
                    if (((_gevo as BT_Antrag) != null
                         && (_gevo as BT_Antrag).Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.Extern)
                        || ((_gevo as BT_Analyse) != null
                            && (_gevo as BT_Analyse).Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.Extern))
                    {
                        SSSDateien = BearbeiteSSSDateien(files);
                    }
                }
                catch (Exception e)
                {
                    Log4BT.Fehler(BT_LogBereich.Bipro, e);
                    throw;
                }

            }
            return fehlertext;
        }

        private List<string> GetDateinamenFuerMerge(BT_Geschaeftsvorgang _gevo, IEnumerable<BT_Dokumentanforderung> _liste)
        {
            var dateiNamen = new List<string>();
            foreach (var dokanf in _liste)
            {
                string strAktuellerDateiname = _gevo.GetDateiPfad(dokanf);

                // Waits up to two minutes per file. A missing file is reported and skipped, so
                // later documents are still merged.
                if (String.IsNullOrEmpty(strAktuellerDateiname) || !SpinWait.SpinUntil(() => File.Exists(strAktuellerDateiname), 120000))
                {
                    string strText = null;
                    string dokumentId = Daten.GetDokumentID(dokanf);

                    if (_gevo.Modulname == Modul.BavNetzwerkrechner.ToString())
                    {
                        if (dokumentId == BT_Enumerationen.SeitenID.VerAGInformationGruppenvertragENGL.ToString())
                        {
                            if (_gevo.HatDokumentanforderung(BT_Enumerationen.SeitenID.VerAGInformationGruppenvertragDEEU.ToString()))
                            {
                                continue;
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(strAktuellerDateiname))
                    {
                        strText = string.Format("Datei zum Dokument {0} nicht gefunden.", dokumentId);
                    }
                    else
                    {
                        strText = string.Format("Datei {0} zum Dokument {1} nicht gefunden.",
                                                strAktuellerDateiname,
                                                dokumentId);
                    }
                    var exc = new Exception(strText);
                    Meldungen.Add(Warnung(exc, BT_ST_Meldung.F163Alert));
                    continue;
                }
                else if (!String.IsNullOrEmpty(strAktuellerDateiname))
                {
                    // A creator file is added only once, even when several requirements share it.
                    // Any other file is added once per requirement.
                    if (dokanf.Dokumentquelle == BT_ST_Dokumentquelle.Creatoraufruf &&
                        !dateiNamen.Contains(strAktuellerDateiname))
                    {
                        dateiNamen.Add(strAktuellerDateiname);
                    }
                    else if (dokanf.Dokumentquelle != BT_ST_Dokumentquelle.Creatoraufruf)
                    {
                        dateiNamen.Add(strAktuellerDateiname);
                    }
                }
            }
            return dateiNamen;
        }
        
        private void BearbeiteDokAnfFuerPrintware(BT_Dokumentanforderung _dokAnf, BT_Datei _datei)
        {
            BearbeiteDokAnfFuerPrintware(new BT_Dokumentanforderung[] { _dokAnf }, _datei);
        }

        private void BearbeiteDokAnfFuerPrintware(IEnumerable<BT_Dokumentanforderung> _dokAnfs, BT_Datei _datei)
        {
            // The first requirement picks the print library and receives the output path. In a
            // pair, the second requirement only travels along in the clone data.
            var _dokAnf = _dokAnfs.FirstOrDefault();
            string dokumentId = Daten.GetDokumentID(_dokAnf);

            BestueckeKlon(_dokAnfs);
            if (_datei != null)
            {
                KlonDaten.Datei.Add(_datei);
            }

            // When the temp folder is an absolute path, tempFileName is a full path. Path.Combine
            // then returns it as the prefix, and ChangeExtension cuts off the appended GUID
            // together with .pdf, so zielDatei equals tempFileName. The serialized clone lands
            // beside it with .xml.
            string tempFileName = GetTempDateinamen(_dokAnf);

            // The rights check needs a user; without one nothing is serialized.
            if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(Benutzerverwaltung.API.BT_Rechtezugriff.EntwicklerSicht))
            {
                //Serialisiert den Bipro Klon
                SerialisiereKlon(tempFileName);
            }

            // Anlegen des Zieldateinamens für das Dokument der aktuellen Dokumentanforderung.
            string zielDatei = GetZufaelligenPDFDateinamen(tempFileName);

            // Prüfung, ob ein Analyse-Dokument gedruckt werden soll
            if (Analyse != null &&
                (dokumentId == BT_Enumerationen.SeitenID.Analyse.ToString() ||
                 dokumentId == BT_Enumerationen.SeitenID.Analyse_ANG.ToString() ||
                 dokumentId == BT_Enumerationen.SeitenID.Analyse_Ber.ToString() ||
                 dokumentId == BT_Enumerationen.SeitenID.Analyse_Erg_Allgemein.ToString() ||
                 dokumentId == BT_Enumerationen.SeitenID.Analyse_ERG_BAV.ToString() ||
                 dokumentId == BT_Enumerationen.SeitenID.Analyse_ERG_KV.ToString() ||
                 dokumentId == BT_Enumerationen.SeitenID.Analyse_Ste.ToString() ||
                 dokumentId == BT_Enumerationen.SeitenID.EinwilligungserklaerungTelefonEmail.ToString()))
            {
                BT_AusgabeAnalyseNet.BT_AusgabeAnalyseNet.StarteDruck(KlonDaten, zielDatei, m_ElmevexPfad, m_ImagesPfad, m_PWPfad);
                InhaltsverzeichnisErstellen = false;
            }
            // Prüfung, ob VersorgungsCheck-Antrag gefunden werden kann
            else if (dokumentId == BT_Enumerationen.SeitenID.VversH_Doku.ToString() ||
                     dokumentId == BT_Enumerationen.SeitenID.VversP_Doku.ToString())
            {
                BT_AusgabjalveNexNet.BT_AusgabjalveNexNet.StarteDruck(KlonDaten, zielDatei, m_ElmevexPfad, m_ImagesPfad, m_PWPfad);
                InhaltsverzeichnisErstellen = false;
            }
            else if (Sparte == Sparten.BAV)
            {
                // BAV takes precedence over the data-based choice below. The barcode id and cloud
                // flag reach only the BAV and Leben libraries.
                BT_AusgabeBavNet.BT_AusgabeBavNet.StarteDruck(KlonDaten, zielDatei, m_ElmevexPfad, m_ImagesPfad, m_PWPfad, BarcodeID, CloudAntragJN);
            }
            else
            {
                // A TAA goes to the Leben library when it holds Leben (with or without Kranken),
                // and to Kranken otherwise. Non-TAA data prints only BES_BBD. In every other case
                // nothing is written, yet the path is still set, and PruefeAlleDokAnf drops it
                // after its wait.
                var taa = KlonDaten as BT_TAA;

                if (taa != null)
                {
                    if (taa.HatLeben() || taa.HatLebenUndKranken())
                    {
                        BT_AusgabeLebenNet.BT_AusgabeLebenNet.StarteDruck(taa, zielDatei, m_ElmevexPfad, m_ImagesPfad,
                                                                          m_PWPfad, BarcodeID, CloudAntragJN);
                    }
                    else if (taa.HatKranken())
                    {
                        BT_AusgabeKrankenNet.BT_AusgabeKrankenNet.StarteDruck(taa, zielDatei, m_ElmevexPfad, m_ImagesPfad, m_PWPfad);
                    }
                }
                else if (dokumentId == BT_Enumerationen.SeitenID.BES_BBD.ToString())
                {
                    BT_AusgabeLebenNet.BT_AusgabeLebenNet.StarteDruck(KlonDaten, zielDatei, m_ElmevexPfad, m_ImagesPfad,
                                                                          m_PWPfad, BarcodeID, CloudAntragJN);
                }
            }

            Daten.SetDateiPfad(zielDatei, _dokAnf);
        }

        private void FußzeileErzeugen(string _mergedPDF)
        {
            try
            {
                bool bisherige = true;
                // The right L_KeineFußzeileDrucken suppresses the footer even when
                // FußzeileErstellen is true.
                if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(Benutzerverwaltung.API.BT_Rechtezugriff.L_KeineFußzeileDrucken))
                {
                    bisherige = false;
                }

                if (FußzeileErstellen & bisherige)
                {
                    var sparte = GetSparte(Daten);
                    if (Sparte == Sparten.NICHTDEFINIERT)
                    {
                        Sparte = sparte;
                    }
                    int seitenLv = 0;
                    int seitenBer = 0;
                    int seitenVvg = 0;

                    // Page counts of the table of contents, the cover sheets and Analyse_ANG are
                    // summed and passed to ErzeugeFußzeile as seitenzahl.
                    seitenLv = GetAnzahlSeiten(BT_Enumerationen.SeitenID.Inhaltsverzeichnis);
                    int seitenBB = GetAnzahlSeiten(BT_Enumerationen.SeitenID.VerMedientraegerEUDeckblatt) + GetAnzahlSeiten(BT_Enumerationen.SeitenID.Analyse_ANG);
                    seitenBer = GetAnzahlSeiten(BT_Enumerationen.SeitenID.VerMedientraegerDeutscheDeckblatt);
                    seitenVvg = GetAnzahlSeiten(BT_Enumerationen.SeitenID.VerMedientraegerEngliscerDeckblatt);

                    int seitenzahl = seitenBB + seitenLv + seitenBer + seitenVvg;

                    SYRIVO.Net.BL.Basis.Druck.BT_Basis.ErzeugeFußzeile(_mergedPDF, ZielPdfDateiname, seitenzahl, Sparte, Modul, Daten, AktuellerBenutzer, BT_AllgemeineFunktionen.IstCalneDexOnlineVersion);
                }
                else
                {
                    // Without a footer the merged file is copied unchanged. File.Copy fails on an
                    // existing target, which Drucke avoids by deleting the target first.
                    File.Copy(_mergedPDF, ZielPdfDateiname);
                }

                if (_mergedPDF != null)
                {
                    DateiLoeschen(_mergedPDF);
                }
            }
            catch (Exception e)
            {
                Log4BT.FatalerFehler(BT_LogBereich.Bipro, e);
                // Only the message survives the rethrow, and Drucke's catch turns it into the
                // returned error.
                throw new Exception(e.Message);
            }
        }

        #region Clean.Create.Method

        /// <summary>
        /// Löscht die erzeugten Dateien
        /// </summary>
        private static void DateienLoeschen(IEnumerable<FileInfo> _dateien, DateTime _datumZeit, int _stunden)
        {
            // Deletes files whose last write lies at least _stunden hours before _datumZeit: a
            // file written at 10:00, with 13:00 as reference and 3 hours, is deleted.
            foreach (FileInfo dateiInfo in _dateien)
            {
                if (_datumZeit.Subtract(dateiInfo.LastWriteTime).TotalHours >= _stunden)
                {
                    DateiLoeschen(dateiInfo);
                }
            }
        }

        private void LoescheEigeneTempDateien()
        {
            // Pool and Passivschreibenpool paths may be the original files, so they are skipped.
            // Requirements without a source are skipped as well.
            foreach (BT_Dokumentanforderung dokumentAnforderung in Daten.Dokumentanforderung)
            {
                if (dokumentAnforderung.Dokumentquelle != null &&
                    dokumentAnforderung.Dokumentquelle != BT_ST_Dokumentquelle.Dokumentenpool &&
                    dokumentAnforderung.Dokumentquelle != BT_ST_Dokumentquelle.Passivschreibenpool)
                {
                    string dateiname = Daten.GetDateiPfad(dokumentAnforderung);
                    if (dateiname != null)
                    {
                        DateiLoeschen(dateiname);
                    }
                }
            }
        }

        /// <summary>
        /// Löscht die gegebene Datei, falls diese existiert.
        /// </summary>
        /// <param name="_dateiInfo">Instanz der Datei, die zu löschen ist.</param>
        private static void DateiLoeschen(FileInfo _dateiInfo)
        {
            // Null is refused, and the resource text is passed as the parameter name.
            if (_dateiInfo == null)
                throw new ArgumentNullException(Properties.Resources.FehlerDateiLoeschen);

            DateiLoeschen(_dateiInfo.FullName);
        }

        /// <summary>
        /// Löscht die Datei unter gegebenem Pfad, falls sie existiert.
        /// </summary>
        private static void DateiLoeschen(string _datei)
        {
            // A missing file is ignored without error.
            if (File.Exists(_datei))
                File.Delete(_datei);
        }

        #endregion Clean.Create.Methods

        #endregion Private Methoden
    }
}
