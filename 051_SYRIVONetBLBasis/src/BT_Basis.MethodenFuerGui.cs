/*
 * Provides the shared business-object base with helpers for the user interface: classifying a
 * business transaction (module, line of business, intermediary marker), checking password and
 * e-mail input, and building and sending e-mails. The mail members work as a set: GetMailAdresse,
 * GetMailReplyAdresse and GetMailCCAdresse derive recipients from the current intermediary and the
 * VVG e-mail partner. GetMailText builds the body from GetMailTextVermittler plus fixed signature
 * and notice texts, and SendMailNachScanantrag combines several of these getters into one message.
 * Many virtual members are base defaults that return null or empty values or stop in an attached
 * debugger, and derived classes override them. DownloadFolder resolves and creates the download
 * folder, and ClearDownloadFolder deletes files from it by creation time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.Basis.SendMail;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung.Partial;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Service;
using iTextSharp.text.pdf;
using System.Text.RegularExpressions;

namespace SYRIVO.Net.BL.Basis
{
    public partial class BT_Basis
        : IBT_BiproTaaService, IBT_BusinesslogikMethoden
    {
        public const decimal KIRCHENSTEUER_BAYBW = 8.0m;
        public const decimal KIRCHENSTEUER_SONST = 9.0m;

        public delegate List<string> EinfacheSucheDelegat(string _suchBegriff);

        /// <summary>
        /// Looks only at the first entry of the transaction's intermediary list. INNENDIENST maps
        /// to "A" and FestangestellterAD maps to "M". Any other sales channel returns an empty
        /// string, and so does a null transaction, an empty list or a missing sales channel.
        /// </summary>
        public static string GetZeichenFuerVermittlerstatus(BT_Geschaeftsvorgang _geschaeftsvorgang)
        {
            if (_geschaeftsvorgang != null && _geschaeftsvorgang.Vermittler != null && _geschaeftsvorgang.Vermittler.Count > 0)
            {
                var vermittler = _geschaeftsvorgang.Vermittler.FirstOrDefault();
                if (vermittler != null && vermittler.Vertriebsweg != null)
                {
                    switch (vermittler.Vertriebsweg)
                    {
                        case BT_ST_Vertriebsweg.INNENDIENST:
                            return "A";
                        case BT_ST_Vertriebsweg.FestangestellterAD:
                            return "M";
                        default:
                            return string.Empty;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The checks run in a fixed order: bAV, then life, then health. A transaction that has
        /// both bAV and life therefore yields BAV. A null argument stays NICHTDEFINIERT, because
        /// the BT_Analyse type test below is false for null.
        /// </summary>
        public static Sparten GetSparte(BT_Geschaeftsvorgang _gevo)
        {
            var retVal = Sparten.NICHTDEFINIERT;
            if (_gevo != null)
            {
                if (_gevo.HatBav())
                    retVal = Sparten.BAV;
                else if (_gevo.HatLeben())
                    retVal = Sparten.LV;
                else if (_gevo.HatKranken())
                    retVal = Sparten.KV;
                else
                    retVal = Sparten.NICHTDEFINIERT;
            }

            //Analyse gehört nicht zur Kategorie. Hier wird explizit auf Analyse geprüft.
            if (_gevo is BT_Analyse)
                retVal = Sparten.Analyse;

            return retVal;
        }

        /// <summary>
        /// Checks only when the delivery form is e-mail or the application asks for an encrypted
        /// offer, and only when a partner is given. It stops at the first problem, adds one warning
        /// (message number 76) to the caller's list and returns that same list. It returns null
        /// when nothing was found. For example, the password "abc12" has 5 characters and produces
        /// the minimum-length warning.
        /// </summary>
        public IEnumerable<IBT_Meldung> PruefeKennwortEmail(BT_Antrag _antrag, BT_FormDerAushaendigung _infoFormDerAushaendigung, string _kennwort, BT_Partner _partner, BT_List<IBT_Meldung> _meldungenVvGsenden)
        {
            if ((_infoFormDerAushaendigung != null && _infoFormDerAushaendigung.Schluessel == BT_FormDerAushaendigung.Email.Schluessel) || (_antrag != null && _antrag.AngebotVerschluesseln == true))
            {
                if (_partner != null)
                {
                    string email = _partner.EMail_VVGSenden();
                    BT_MeldungsFactory factory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    if (string.IsNullOrEmpty(_kennwort))
                    {
                        IBT_Meldung meldung = factory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Nummer_76, "Bitte vergeben Sie ein Kennwort.");
                        _meldungenVvGsenden.Add(meldung);
                        return _meldungenVvGsenden;
                    }
                    else if (_kennwort.Length < 6)
                    {
                        IBT_Meldung meldung = factory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Nummer_76, "Das Kennwort muss mindestens 6 Zeichen lang sein.");
                        _meldungenVvGsenden.Add(meldung);
                        return _meldungenVvGsenden;
                    }
                    else if (_antrag != null && _antrag.StandardtextVerwenden == true)
                    {
                        if (string.IsNullOrEmpty(email) || !email.Contains('@'))
                        {
                            IBT_Meldung meldung = factory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Nummer_76, "Bitte geben Sie eine gültige E-Mail-Adresse des Empfängers an.");
                            _meldungenVvGsenden.Add(meldung);
                            return _meldungenVvGsenden;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Setting XmlResolver to null stops the parser from resolving external DTDs or entities
        /// referenced by the input. LoadXml throws XmlException on malformed text.
        /// </summary>
        public static XmlDocument GetXmlDocument(string _calnedexXml)
        {
            var xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(_calnedexXml);
            return xmlDoc;
        }

        public static bool IstEmailAdresseGueltig(string _emailadresse)
        {
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
            return reg.IsMatch(_emailadresse);
        }

        public static Modul GetModul(string _modulName)
        {
            if (string.IsNullOrEmpty(_modulName))
                return Modul.NICHTDEFINIERT;

            Modul _modul;
            // Enum.TryParse is case-sensitive here and also accepts numeric text. "42" parses even
            // when no member has that value, so the result need not be a named Modul.
            if (Enum.TryParse(_modulName, out _modul))
                return _modul;

            return Modul.NICHTDEFINIERT;
        }

        public static Modul GetModul(BT_Geschaeftsvorgang _daten)
        {
            if (_daten == null)
                return Modul.NICHTDEFINIERT;

            return GetModul(_daten.Modulname);
        }

        /// <summary>
        /// Appends "Name_" and then "Vorname_" to the given prefix, skipping blank parts. For
        /// example, prefix "Angebot_" with name "A" and first name "B" gives "Angebot_A_B_". It
        /// falls back to the policyholder when no partner id is given or the partner found is not a
        /// BT_Person. If neither is a person, the prefix comes back unchanged.
        /// </summary>
        public string GetNameVornameFuerZielPdfDateiname(string _zielPdfDateiname, string _partnerId)
        {
            BT_Person _person = null;
            if (!string.IsNullOrWhiteSpace(_partnerId))
            {
                _person = GetPartner(_partnerId) as BT_Person;
            }

            if (_person == null)
                _person = VersicherungsNehmerAlsPerson;
            if (_person != null)
            {
                if (!string.IsNullOrWhiteSpace(_person.Name))
                    _zielPdfDateiname = _zielPdfDateiname + _person.Name + "_";

                if (!string.IsNullOrWhiteSpace(_person.Vorname))
                    _zielPdfDateiname = _zielPdfDateiname + _person.Vorname + "_";
            }

            return _zielPdfDateiname;
        }

        #region E-LA-Schnittstelle

        public string GetEMailFuerEla()
        {
            if (this.VersicherungsNehmer == null)
                return null;
            return VersicherungsNehmer.EMail();
        }
        public virtual IEnumerable<IBT_Meldung> ElaSenden()
        {
            return null;
        }

        #endregion
        #region Email Send
        /// <summary>
        /// Internaler Email-Versand. 
        /// </summary>
        /// <param name="_empfaenger">Empfänger-Email-Adresse</param>
        /// <param name="_absenderAdresse">Absender-Email-Adresse (wenn leer => calnedex@versicherer.example)</param>
        /// <param name="_absenderName">Absender-Email-Name (wenn _absenderAdresse leer => calnedex@versicherer.example)</param>
        /// <param name="_betreff">Email-Betreff</param>
        /// <param name="_text">Email-Text</param>
        /// <param name="_dateianhaenge">Pfade zu den Anhängen.</param>
        /// <param name="_nameDateianhaenge">Namen der Anhänge.</param>
        public virtual void EmailSenden(string _empfaenger, string _absenderAdresse, string _absenderName, string _betreff, string _text, string[] _dateianhaenge, string[] _nameDateianhaenge)
        {
            var serviceConfig = BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig;
            if (serviceConfig == null)
                throw new Exception("Fehler: ServiceConfig nicht gefunden.");

            MailAddress fromEmail = null;
            if (string.IsNullOrEmpty(_absenderAdresse))
                fromEmail = new MailAddress("calnedex@versicherer.example", "calnedex@versicherer.example");
            else
                fromEmail = new MailAddress(_absenderAdresse, _absenderName);

            MailAddress toEmail = new MailAddress(_empfaenger);

            MailMessage email = new MailMessage(fromEmail, toEmail);

            email.Subject = _betreff;
            email.Body = _text;

            List<FileStream> fileStreams = new List<FileStream>();

            int i = 0;
            // _dateianhaenge must not be null. The counter i advances for every entry, including
            // skipped empty paths. Default names therefore use the entry's position: with paths
            // {"a.pdf", "", "c.pdf"} and names {"X"}, the attachments are named "X" and "Anhang
            // 2.pdf".
            foreach (var dateiname in _dateianhaenge)
            {
                if (!string.IsNullOrEmpty(dateiname))
                {
                    FileStream stream = null;
                    try
                    {
                        stream = File.Open(dateiname, FileMode.Open, FileAccess.Read);
                    }
                    catch
                    {
                        // If one file cannot be opened, the streams already opened are closed
                        // before the exception is rethrown, so no file handle is left open.
                        foreach (var offenerStream in fileStreams)
                            offenerStream.Close();
                        throw;
                    }
                    if (stream != null)
                    {
                        string nameDatei = "Anhang " + i + ".pdf";
                        // Names are matched to paths by index. A missing or empty name keeps the
                        // default "Anhang <i>.pdf".
                        if (i < _nameDateianhaenge.Count())
                            if (!string.IsNullOrEmpty(_nameDateianhaenge[i]))
                                nameDatei = _nameDateianhaenge[i];

                        email.Attachments.Add(new System.Net.Mail.Attachment(stream, nameDatei));
                        fileStreams.Add(stream);
                    }
                }
                ++i;
            }
            
            try
            {
                using (var smtpClient = new SmtpClient(serviceConfig.SMTPHost))
                    smtpClient.Send(email);
            }
            catch (Exception ex)
            {
                // Any send failure is rethrown as a plain Exception whose text contains the
                // original message. The finally block still closes every attachment stream.
                throw new Exception("Fehler bei Email-Versand" + ex.Message);
            }
            finally
            {
                foreach (var stream in fileStreams)
                {
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
            }
        }
        #endregion

        #region Benutzerverwaltung
        public virtual void BenutzerdatenUebertragen()
        {
        }
        #endregion

        public static string CachesZuruecksetzen()
        {
            // Resets the user-management caches and returns a fixed confirmation text for the
            // caller to show.
            BT_BenutzerverwaltungCache.StelleCachesZurueck();

            return "BenutzerverwaltungsCache zurückgesetzt!";
        }

        #region Abstract

        protected void FuelleDatenPaareFuerURL(BT_ErfassungsfeldInfo _efi)
        {
            // Touch data gets no video data pairs at all.
            if (this.Daten.IstTouch())
                return;

            string _url;
            string _toolTip;
            // The return value of HoleVideoURL is ignored here; only the two out values are used.
            // Each one is added as a data pair only when it is not blank.
            HoleVideoURL(_efi.Schluessel, out _url, out _toolTip);
            if (!string.IsNullOrWhiteSpace(_url))
                _efi.AddDatenPaar("URL", _url);
            if (!string.IsNullOrWhiteSpace(_toolTip))
                _efi.AddDatenPaar("ToolTip", _toolTip);
        }

        /// <summary>
        /// Liefert zu einem Erfassungsfeld die URL und den Tooltip eines Erklärvideos. Die Basis hat
        /// keine Videos (URL und Tooltip bleiben leer); Rechner mit Videos überschreiben die Methode.
        /// </summary>
        public virtual IEnumerable<BT_ErfassungsfeldInfo> HoleVideoURL(string _efiSchluessel, out string _url, out string _toolTip)
        {
            _url = null;
            _toolTip = null;
            // The null return is harmless for FuelleDatenPaareFuerURL, which uses only the out
            // parameters.
            return null;
        }

        /// <summary>
        /// Base default: it stops in an attached debugger, so an override that was never written
        /// shows up while debugging. Without a debugger it just returns null.
        /// </summary>
        public virtual IEnumerable<BT_ErfassungsfeldInfo> AngeboteErstellen(bool _nurBeitraege, string _zielPDF)
        {
            if (Debugger.IsAttached)
                Debugger.Break();
            
            return null;
        }

        /// <summary>
        /// Same base default as AngeboteErstellen: it stops in an attached debugger and otherwise
        /// returns null.
        /// </summary>
        public virtual IEnumerable<BT_ErfassungsfeldInfo> ButtonDokument(string _callPara, string _zielPDF)
        {
            if (Debugger.IsAttached)
                Debugger.Break();

            return null;
        }

        /// <summary>
        /// Liefert das Erfassungsfeld (die Seite) zu einem Tabschlüssel. Die Basis hat keine eigenen
        /// Erfassungsfelder und liefert den Tab ohne Kindfelder; die Rechner überschreiben die Methode.
        /// </summary>
        public virtual BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            return new BT_ErfassungsfeldInfo { Schluessel = _tabSchluessel };
        }

        /// <summary>
        /// Öffnet den Tab ohne Prüfung seiner Eingaben.
        /// </summary>
        public BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel)
        {
            return GetTabErfassungsfeld(_tabSchluessel, false);
        }

        /// <summary>
        /// Liefert die Bildschirmausgabe (Ausgabeobjekte und Erfassungsfelder) zu einem Tab. Die Basis
        /// hat keine eigene Ausgabe und liefert zwei leere Listen.
        /// </summary>
        public virtual Tuple<IEnumerable<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string _tabSchluessel)
        {
            return new Tuple<IEnumerable<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(
                new List<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt>(), new List<BT_ErfassungsfeldInfo>());
        }

        /// <summary>
        /// Base default: it stops in an attached debugger and otherwise returns null, so callers
        /// must handle null.
        /// </summary>
        public virtual IEnumerable<BT_ErfassungsfeldInfo> ErzeugeAusgabePDFButton(BT_ErfassungsfeldInfo _efi, string _zielPDF)
        {
            if (Debugger.IsAttached)
                Debugger.Break();

            return null;
        }

        /// <summary>
        /// Base default: it stops in an attached debugger and otherwise returns null instead of a
        /// tuple.
        /// </summary>
        public virtual Tuple<string, string> ErzeugeAusgabeInfoButton(BT_ErfassungsfeldInfo efi)
        {
            if (Debugger.IsAttached)
                Debugger.Break();

            return null;
        }

        /// <summary>
        /// The call parameter is ignored. The result is whatever ZielPdfDateiname yields, which is
        /// null unless a derived class overrides it.
        /// </summary>
        public virtual string ZielDateiname(string _callPara)
        {
            return ZielPdfDateiname;
        }

        public virtual string ZielPdfDateiname { get { return null; } }

        /// <summary>
        /// Returns true even though both out values are null. Callers must check the streams for
        /// null rather than rely on the return value.
        /// </summary>
        public virtual bool GetDateiStream(out IEnumerable<Stream> _stream, out IEnumerable<string> _name)
        {
            if (Debugger.IsAttached)
                Debugger.Break();
            _stream = null;
            _name = null;
            return true;
        }

        public virtual void NeuesAngebot()
        {
            // Replaces the current data with a fresh, empty application. Anything held in the
            // previous Daten object is no longer referenced from here.
            Daten = new BT_Antrag();
        }

        public virtual void DateiHochladen(string _base64, string _name, string _id)
        {
        }

        #endregion

        #region Methoden fuer BT_GUI

        /// <summary>
        /// Returns false when the data, its version or the version's Herkunft value is missing, and
        /// stops in an attached debugger in that case. Only complete data is asked whether it is a
        /// touch variant.
        /// </summary>
        private bool IsCalneDexTouch
        {
            get
            {
                if (Daten == null || Daten.BTVersion == null || Daten.BTVersion.Herkunft.HasValue == false)
                {
                    if (Debugger.IsAttached)
                        Debugger.Break();

                    return false;
                }
                return Daten.IstTouch();
            }
        }

        /// <summary>
        /// Returns a path that ends with a separator, and creates the folder on first use. The
        /// online variant works upward from the executing assembly's folder and picks the "d"
        /// subfolder for touch data and "Download" otherwise. The local variant sits under the
        /// user's documents folder.
        /// </summary>
        public string DownloadFolder()
        {
            string downloadFolder;

            if (BT_AllgemeineFunktionen.IstCalneDexOnlineVersion)
            {
                downloadFolder = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                // CodeBase is a file URI, so the scheme prefix is removed before the value is
                // treated as a file-system path.
                downloadFolder = downloadFolder.Replace("file:///", "");
                downloadFolder = System.IO.Path.GetDirectoryName(downloadFolder);
                downloadFolder = System.IO.Directory.GetParent(downloadFolder) + "\\";
                downloadFolder = System.IO.Directory.GetParent(downloadFolder) + (IsCalneDexTouch ? "\\d\\" : "\\Download\\");
            }
            else
            {
                downloadFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                downloadFolder = System.IO.Path.Combine(downloadFolder, @"EvradorBT");
                downloadFolder = System.IO.Path.Combine(downloadFolder, @"BT.Net");
                downloadFolder = System.IO.Path.Combine(downloadFolder, @"Download");
                if (!downloadFolder.EndsWith(@"\"))
                {
                    downloadFolder += @"\";
                }
            }

            if (!System.IO.Directory.Exists(downloadFolder))
            {
                System.IO.Directory.CreateDirectory(downloadFolder);
            }

            return downloadFolder;
        }

        /// <summary>
        /// Löscht alle Dateien älter als gegebenes Datumzu.
        /// </summary>
        /// <param name="_maxD">Datum für Dateien-Erstelldatum.</param>
        public void ClearDownloadFolder(DateTime _maxD)
        {
            try
            {
                string downloadfolder = DownloadFolder();

                string[] pdfs = Directory.GetFiles(downloadfolder);
                foreach (string file in pdfs)
                {
                    try
                    {
                        if (File.GetCreationTime(file) < _maxD)
                        {
                            File.Delete(file);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A file that cannot be deleted is logged as a warning and skipped, so the
                        // remaining files are still processed.
                        Trace.TraceWarning("Datei konnte nicht gelöscht werden: " + file + " " + ex.Message);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public virtual string HoleFilialnameZusatz()
        {
            return string.Empty;
        }

        /// <summary>
        /// The subject carries the current local date as two-digit day, month and year separated by
        /// dots. Type and id are ignored in the base.
        /// </summary>
        public virtual string GetMailSubject(BT_Typ? _typ, string _id)
        {
            return "Informationen zum Angebot vom " + System.DateTime.Now.ToString("dd.MM.yy");
        }

        public virtual string GetMailSubjectScanAntrag(BT_Typ? _typ, string _id)
        {
            return "Antrag";
        }

        public virtual string GetMailText(BT_Typ? _typ, string _id)
        {
            // The generic greeting is used unless both a salutation and a name are available.
            string letterhead = "Sehr geehrte Damen und Herren,";

            // actually only for VermittlerMail, for SendAbschluss there should be another partner
            BT_Partner vvgEmail = this.VvgEmailPartner;
            // Namenszusatz2 is appended directly after the name with no separator. Namenszusatz1
            // goes on a new line, even when the name itself is blank.
            string name = "";
            if (!string.IsNullOrWhiteSpace(vvgEmail.Name))
            {
                name += vvgEmail.Name;
                if (!string.IsNullOrWhiteSpace(vvgEmail.Namenszusatz2))
                {
                    name += vvgEmail.Namenszusatz2;
                }
            }

            if (!string.IsNullOrWhiteSpace(vvgEmail.Namenszusatz1))
            {
                name = name + "\n" + vvgEmail.Namenszusatz1;
            }

            string anrede = BT_EnumToString.Anrede(vvgEmail.Anrede) ?? "";

            if (!string.IsNullOrWhiteSpace(anrede) && !string.IsNullOrWhiteSpace(name))
            {
                // The salutation text decides the grammatical form: text containing "au" gets
                // "Sehr geehrte" and any other salutation gets "Sehr geehrter".
                if (anrede.Contains("au"))
                {
                    letterhead = "Sehr geehrte " + anrede + " " + name + ",";
                }
                else
                {
                    letterhead = "Sehr geehrter " + anrede + " " + name + ",";
                }
            }

            string retval = letterhead + Environment.NewLine + Environment.NewLine
                + "vielen Dank für Ihr Interesse an einem Produkt der NÜRNBERGER Versicherungsgruppe." + Environment.NewLine + Environment.NewLine
                + "Wie vereinbart erhalten Sie mit dieser E-Mail die gewünschten Unterlagen im PDF-Format. Aus Datenschutzgründen ist diese Datei verschlüsselt. Zum Öffnen der Datei gehen Sie bitte wie folgt vor:" + Environment.NewLine + Environment.NewLine
                + "1. Mit Doppelklick auf die Datei öffnet sich ein Fenster zur Eingabe des Passworts." + Environment.NewLine + Environment.NewLine
                + "2. Bitte geben Sie hier das mit Ihnen vereinbarte Passwort ein." + Environment.NewLine + Environment.NewLine
                + "3. Nach Bestätigung wird die Datei entschlüsselt und kann von Ihnen angesehen, gespeichert oder ausgedruckt werden." + Environment.NewLine + Environment.NewLine
                + "Mit freundlichen Grüßen" + Environment.NewLine
                + GetMailTextVermittler();


            // The company signature is added for every case except a current intermediary whose
            // sales channel is FestangestellterAD. When there is no current intermediary, the
            // signature is included.
            if (AktuellerVermittler == null || AktuellerVermittler.Vertriebsweg != BT_ST_Vertriebsweg.FestangestellterAD)
                retval = retval + Environment.NewLine + Environment.NewLine + GetMailTextSignatur();


            // The confidentiality notice is always appended last.
            retval = retval + Environment.NewLine + Environment.NewLine + GetMailTextHinweis();

            return retval;
        }

        public virtual string GetMailTextScanAntrag(BT_Typ? _typ, string _id)
        {
            return "Ihre hochgaladene Antragskopie";
        }

        /// <summary>
        /// Builds the closing name from the first intermediary. With no intermediaries, or with a
        /// blank name outside the special branch, it returns the fixed company closing.
        /// </summary>
        public string GetMailTextVermittler()
        {
            if (Vermittler == null || Vermittler.Count() < 1)
            {
                return "Ihre NÜRNBERGER";
            }
            else
            {
                BT_Partner vermittler = Vermittler.FirstOrDefault();
                // Classes whose runtime type name contains "Brillenversicherung" use their own
                // layout. It is name plus Namenszusatz3, then a new line when suffix 1 or 2
                // exists, then suffix 1 and suffix 2 separated by a space.
                if (this.GetType().Name.Contains("Brillenversicherung"))
                {
                    string retVal = "";

                    if (!string.IsNullOrWhiteSpace(vermittler.Name))
                    {
                        retVal = vermittler.Name;
                        if (!string.IsNullOrWhiteSpace(vermittler.Namenszusatz3))
                        {
                            retVal += vermittler.Namenszusatz3;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(vermittler.Namenszusatz1) || !string.IsNullOrWhiteSpace(vermittler.Namenszusatz2))
                    {
                        retVal += Environment.NewLine;
                    }

                    if (!string.IsNullOrWhiteSpace(vermittler.Namenszusatz1))
                    {
                        retVal += vermittler.Namenszusatz1;
                    }

                    if (!string.IsNullOrEmpty(vermittler.Namenszusatz2))
                    {
                        if (!string.IsNullOrWhiteSpace(retVal) && !retVal.EndsWith(" "))
                            retVal += " ";

                        retVal += vermittler.Namenszusatz2;
                    }

                    return retVal;
                }
                else
                {
                    // In the general layout the name and suffixes 1 and 2 are joined with single
                    // spaces. For example, name "A" with suffix 1 "B" gives "A B". A non-empty
                    // HoleFilialnameZusatz result is then appended on its own line.
                    if (!string.IsNullOrWhiteSpace(vermittler.Name))
                    {
                        var retVal = vermittler.Name;
                        if (!string.IsNullOrWhiteSpace(vermittler.Namenszusatz1))
                        {
                            if (!string.IsNullOrWhiteSpace(retVal) && !retVal.EndsWith(" "))
                                retVal += " ";

                            retVal += vermittler.Namenszusatz1;
                        }
                        if (!string.IsNullOrWhiteSpace(vermittler.Namenszusatz2))
                        {
                            if (!string.IsNullOrWhiteSpace(retVal) && !retVal.EndsWith(" "))
                                retVal += " ";

                            retVal += vermittler.Namenszusatz2;
                        }

                        var hfnZusatz = this.HoleFilialnameZusatz();
                        if (!string.IsNullOrEmpty(hfnZusatz))
                        {
                            retVal = retVal + Environment.NewLine + hfnZusatz;
                        }

                        return retVal;
                    }
                    else
                    {
                        return "Ihre NÜRNBERGER";
                    }
                }
            }
        }

        private static string GetMailTextSignatur()
        {
            return "NÜRNBERGER Beteiligungs-Aktiengesellschaft" + Environment.NewLine
                + "Aufsichtsrat: Dr. Max Mustermann (Vorsitzender)" + Environment.NewLine
                + "Vorstand: Dr. Hans Beispiel (Vorsitzender), Dr. Erika Muster (stellv. Vorsitzende), Peter Probe" + Environment.NewLine
                + "Sitz und Registergericht Musterstadt HRB 00, Umsatzsteuer-Identifikationsnummer: DE 00 00 00 000" + Environment.NewLine + Environment.NewLine
                + "Angaben zu den Konzerngesellschaften der NÜRNBERGER finden Sie unter http://konzerngesellschaften.example";
        }

        private static string GetMailTextHinweis()
        {
            return "Hinweis:" + Environment.NewLine
                + "Der Inhalt dieser E-Mail ist ausschließlich für den bezeichneten Empfänger bestimmt und kann vertrauliche Informationen enthalten. Wenn Sie nicht der Empfänger dieser E-Mail oder dessen Vertreter sind, dann senden Sie bitte die E-Mail an den Absender zurück (Antwort-Funktion). Entfernen Sie bitte danach die Nachricht aus Ihrem System.";
        }

        /// <summary>
        /// For "VermittlerMail", the current intermediary is looked up in PartnerListe by PartnerID
        /// and its e-mail is used. If that yields nothing, the method falls through to the VVG
        /// e-mail partner. There, "SendAbschluss" prefers the VVG sending address and every other
        /// id uses the ordinary e-mail. The result is null when no address is found.
        /// </summary>
        public virtual List<string> GetMailAdresse(BT_Typ? _typ, string _id)
        {
            if (_id == "VermittlerMail")
            {
                BT_Partner vermPartner = (PartnerListe != null && AktuellerVermittler != null)
                    ? PartnerListe.Find(_partner => _partner.PartnerID == AktuellerVermittler.PartnerID)
                    : null;
                string vermEmail = vermPartner != null ? vermPartner.EMail() : null;
                if (!string.IsNullOrEmpty(vermEmail))
                {
                    return new List<string>() { vermEmail };
                }
            }

            if (VvgEmailPartner != null)
            {
                if (_id == "SendAbschluss" && !string.IsNullOrEmpty(VvgEmailPartner.EMail_VVGSenden()))
                {
                    return new List<string>() { VvgEmailPartner.EMail_VVGSenden() };
                }
                else if (!string.IsNullOrEmpty(VvgEmailPartner.EMail()))
                {
                    return new List<string>() { VvgEmailPartner.EMail() };
                }
            }

            return null;
        }

        /// <summary>
        /// The base always returns one fixed sender address, whatever the type and id.
        /// </summary>
        public virtual string GetMailFromAdresse(BT_Typ? _typ, string _id)
        {
            return "calnedex@versicherer.example";
        }

        /// <summary>
        /// Unlike GetMailAdresse, this searches PersonenListe for the current intermediary. It
        /// returns a one-element list, or null when there is no intermediary, no match or a blank
        /// address.
        /// </summary>
        public List<string> GetMailReplyAdresse(BT_Typ? _typ, string _id)
        {
            if (AktuellerVermittler == null)
            {
                return null;
            }

            var vermitterPartner =
                PersonenListe
                    .Where(_p =>
                        _p.PartnerID == this.AktuellerVermittler.PartnerID)
                    .FirstOrDefault();

            if (vermitterPartner == null)
                return null;

            var email = vermitterPartner.EMail();

            if (string.IsNullOrWhiteSpace(email))
                return null;

            return new List<string>() { email };
        }

        /// <summary>
        /// Starts with the reply address and then adds the intermediary's addresses from
        /// PartnerListe. The ordinary and CC addresses are used except for "SendAbschluss" when the
        /// user lacks the FA_VVGaufAbschlussSeite right; in that case only the VVG sending address
        /// is added. The result is never null, but it may be empty.
        /// </summary>
        public List<string> GetMailCCAdresse(BT_Typ? _typ, string _id)
        {
            var retVal = new List<string>();

            List<string> vermAdr = GetMailReplyAdresse(_typ, _id);
            if (vermAdr != null)
            {
                retVal.AddRange(vermAdr);
            }

            if (this.AktuellerVermittler != null)
            {
                var vermitterPartner = PartnerListe.Find(_p => _p.PartnerID == AktuellerVermittler.PartnerID);
                if (vermitterPartner != null)
                {
                    if (_id != "SendAbschluss" || this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_VVGaufAbschlussSeite))
                    {
                        string email = vermitterPartner.EMail();
                        string emailcc = vermitterPartner.EMail_Cc();
                        // The business address is a fallback used only when both the ordinary and
                        // the CC address are blank.
                        if (string.IsNullOrWhiteSpace(email) && string.IsNullOrWhiteSpace(emailcc))
                        {
                            email = vermitterPartner.EMail_geschaeftlich();
                        }
                        // Duplicates are skipped. If the reply address and the ordinary e-mail are
                        // the same value, it appears only once.
                        if (!string.IsNullOrWhiteSpace(email) && !retVal.Contains(email))
                        {
                            retVal.Add(email);
                        }

                        if (!string.IsNullOrWhiteSpace(emailcc) && !retVal.Contains(emailcc))
                        {
                            retVal.Add(emailcc);
                        }
                    }
                    else
                    {
                        string email = vermitterPartner.EMail_VVGSenden();
                        if (!string.IsNullOrEmpty(email))
                        {
                            retVal.Add(email);
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// No BCC recipients in the base; null rather than an empty list.
        /// </summary>
        public List<string> GetMailBCCAdresse(BT_Typ? _typ, string _id)
        {
            return null;
        }

        public virtual List<Attachment> GetMailAttachments(BT_Typ? _typ, string _id, string _tabSchluessel)
        {
            return null;
        }

        public virtual string GetMailVersendetText(string _id)
        {
            return null;
        }

        // Funktion zum Versenden der Scan-Datei (Antrag) an den Vermittler
        public void SendMailNachScanantrag(byte[] _datei)
        {

            // The intermediary's VU number is the password given to the PDF. It stays empty when
            // there is no current intermediary.
            string vermnr = string.Empty;
            if (AktuellerVermittler != null)
            {
                vermnr = AktuellerVermittler.VermittlernummerVU;
            }
            MailMessage mailMessage = new MailMessage();
            // Body, headers and subject are all set to UTF-8 encoding.
            mailMessage.BodyEncoding = UTF8Encoding.UTF8;
            mailMessage.HeadersEncoding = UTF8Encoding.UTF8;
            mailMessage.SubjectEncoding = UTF8Encoding.UTF8;

            var _absenderadresse = this.GetMailFromAdresse(null, "");
            var _betreff = this.GetMailSubjectScanAntrag(null, "");
            var _text = this.GetMailTextScanAntrag(null, "");
            // Recipients come from the "VermittlerMail" rule of GetMailAdresse, including its
            // fallback to the VVG e-mail partner.
            var _empfaengerliste = this.GetMailAdresse(null, "VermittlerMail");

            mailMessage.From = new MailAddress(_absenderadresse);
            if (_empfaengerliste == null || !_empfaengerliste.Any())
            {
                // Without any recipient, the method returns without sending and without reporting
                // anything to the caller.
                return;
            }
            foreach (var _empfaenger in _empfaengerliste)
            {
                mailMessage.To.Add(_empfaenger);
            }
            mailMessage.Subject = _betreff;
            mailMessage.Body = _text;
            //pdf auf vermittlerpasswort setzen
            byte[] d = PdfHelfer.SetzePasswort(_datei, vermnr);
            // The attachment is always named "Antrag.pdf". It holds the bytes returned by
            // PdfHelfer.SetzePasswort, not the original _datei.
            mailMessage.Attachments.Add(new Attachment(new MemoryStream(d), "Antrag.pdf"));
            BT_SendMail sendMail = new BT_SendMail();
            sendMail.SendMail(mailMessage);
        }


        /// <summary>
        /// Base default: null leaves the decision to the caller. Derived classes may return true or
        /// false for a specific tab.
        /// </summary>
        public virtual bool? ShowWeiterOhnePruefung(string _tab)
        {
            return null;
        }

        public virtual bool? ShowWeiterOhneBeratungsbogen(string _tab)
        {
            return null;
        }

        public void SetConsumerKey(string _ck)
        {
            Debugger.Break();
        }

        #endregion
    }
}
