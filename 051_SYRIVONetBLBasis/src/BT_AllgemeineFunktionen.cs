using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// Allgemeine Hilfsfunktionen der Businesslogik (Datumswerte, Alter, Hashwerte, Umgebung).
    /// </summary>
    public static class BT_AllgemeineFunktionen
    {
        /// <summary>
        /// Hochgestellte Ziffern 0-9 für Fußnotenzeichen.
        /// </summary>
        private static readonly CultureInfo DeutschesFormat = CultureInfo.GetCultureInfo("de-DE");

        private static readonly char[] HochgestellteZiffern = { '\u2070', '\u00B9', '\u00B2', '\u00B3', '\u2074', '\u2075', '\u2076', '\u2077', '\u2078', '\u2079' };

        /// <summary>
        /// Der Text als Bytes in der genannten Kodierung: ein Kodierungsname ("utf-8") oder der Name,
        /// den Encoding.ToString() liefert ("System.Text.UTF8Encoding").
        /// </summary>
        public static byte[] StrToByteArray(string _str, string _encoding)
        {
            Encoding encoding;
            try
            {
                encoding = Encoding.GetEncoding(_encoding);
            }
            catch (ArgumentException)
            {
                encoding = Encoding.GetEncodings().Select(_info => _info.GetEncoding()).FirstOrDefault(_enc => _enc.GetType().FullName == _encoding) ?? Encoding.UTF8;
            }
            return encoding.GetBytes(_str ?? String.Empty);
        }

        /// <summary>
        /// Die Daten als XML (BT_Serialisierer, UTF-8) in einem Stream ab Position 0, z. B. als Anhang
        /// eines Fehlerprotokolls; ein Text (etwa schon serialisiertes XML) steht als solcher darin.
        /// </summary>
        public static MemoryStream GetMemoryStream(object _daten)
        {
            var stream = new MemoryStream();
            if (_daten is string)
            {
                byte[] text = Encoding.UTF8.GetBytes((string)_daten);
                stream.Write(text, 0, text.Length);
            }
            else if (_daten != null)
            {
                var serialisierer = new SYRIVO.Net.Global.Serialisierung.BT_Serialisierer(_daten.GetType()) { XmlEncoding = Encoding.UTF8 };
                serialisierer.Serialisiere(stream, _daten);
            }
            stream.Position = 0;
            return stream;
        }

        #region Umgebung

        /// <summary>
        /// true, wenn die Businesslogik in der Online-Version (im Webserver) läuft; in der
        /// Offline-Version läuft sie im lokalen Service-Host.
        /// </summary>
        public static bool IstCalneDexOnlineVersion
        {
            get { return SYRIVO.Service.ConfigCollection.isonline; }
        }

        /// <summary>
        /// true, wenn eine Netzwerkverbindung besteht.
        /// </summary>
        public static bool HatOnlineVerbindung()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        #endregion

        #region Datum und Alter

        /// <summary>
        /// Der Erste des aktuellen Monats.
        /// </summary>
        public static DateTime MonatsErster()
        {
            return MonatsErster(DateTime.Today);
        }

        /// <summary>
        /// Der Erste des Monats, in dem _datum liegt.
        /// </summary>
        public static DateTime MonatsErster(DateTime _datum)
        {
            return new DateTime(_datum.Year, _datum.Month, 1);
        }

        /// <summary>
        /// Der Erste des nächsten Monats (üblicher Versicherungsbeginn).
        /// </summary>
        public static DateTime NaechsterMonatsErster()
        {
            return NaechsterMonatsErster(DateTime.Today);
        }

        /// <summary>
        /// Der Erste des Monats, der auf den Monat von _datum folgt.
        /// </summary>
        public static DateTime NaechsterMonatsErster(this DateTime _datum)
        {
            return MonatsErster(_datum).AddMonths(1);
        }

        /// <summary>
        /// Alter in vollendeten Jahren am heutigen Tag.
        /// </summary>
        public static int Lebensalter(this DateTime _geburtsdatum)
        {
            return Lebensalter(_geburtsdatum, DateTime.Today);
        }

        /// <summary>
        /// Alter in vollendeten Jahren am Stichtag.
        /// </summary>
        public static int Lebensalter(this DateTime _geburtsdatum, DateTime _stichtag)
        {
            int alter = _stichtag.Year - _geburtsdatum.Year;
            if (_stichtag.Date < _geburtsdatum.Date.AddYears(alter))
                alter--;
            return alter;
        }

        /// <summary>
        /// Zeitraum zwischen _von und _bis in vollen Jahren, Monaten und restlichen Tagen.
        /// Fehlt eines der Daten, wird null geliefert.
        /// </summary>
        public static BT_Dauer BerechneDatumswerte(DateTime? _von, DateTime? _bis)
        {
            if (!_von.HasValue || !_bis.HasValue)
                return null;

            DateTime von = _von.Value.Date;
            DateTime bis = _bis.Value.Date;

            int monate = (bis.Year - von.Year) * 12 + (bis.Month - von.Month);
            if (von.AddMonths(monate) > bis)
                monate--;
            int tage = (bis - von.AddMonths(monate)).Days;

            BT_Dauer dauer = new BT_Dauer();
            dauer.LaufzeitJahre = monate / 12;
            dauer.LaufzeitMonate = monate % 12;
            dauer.LaufzeitTage = tage;
            return dauer;
        }

        /// <summary>
        /// Laufzeit von _beginn bis _ablauf (siehe BerechneDatumswerte).
        /// </summary>
        public static BT_Dauer BerechneDauer(DateTime? _beginn, DateTime? _ablauf)
        {
            return BerechneDatumswerte(_beginn, _ablauf);
        }

        /// <summary>
        /// true, wenn beide Zeitpunkte auf denselben Kalendertag fallen (Uhrzeit egal).
        /// Zwei fehlende Zeitpunkte gelten als gleich, ein fehlender und ein vorhandener nicht.
        /// </summary>
        public static bool GleicherTag(DateTime? _datum1, DateTime? _datum2)
        {
            if (_datum1 == null || _datum2 == null)
                return _datum1 == null && _datum2 == null;
            return _datum1.Value.Date == _datum2.Value.Date;
        }

        #endregion

        #region Listen

        /// <summary>
        /// true, wenn beide Listen dieselben Werte enthalten (Reihenfolge egal, gleiche Anzahl).
        /// Zwei fehlende Listen gelten als gleich, eine fehlende und eine vorhandene nicht.
        /// </summary>
        public static bool HatGleicheWerte<T>(this IEnumerable<T> _werte1, IEnumerable<T> _werte2)
        {
            if (_werte1 == null || _werte2 == null)
                return _werte1 == null && _werte2 == null;

            List<T> rest = _werte2.ToList();
            foreach (T wert in _werte1)
            {
                if (!rest.Remove(wert))
                    return false;
            }
            return rest.Count == 0;
        }

        #endregion

        #region Texte

        /// <summary>
        /// MD5-Hashwert des UTF-8-kodierten Textes als Hexadezimalzeichenfolge (Kleinbuchstaben).
        /// </summary>
        public static string GetMD5Hash(string _text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(_text ?? string.Empty));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// Betrag als Text im deutschen Format mit Tausenderpunkten und _nachkommastellen Stellen,
        /// z.B. 1234.5m mit 2 Stellen = "1.234,50". null ergibt null.
        /// </summary>
        public static string KonvertToString(this decimal? _wert, int _nachkommastellen = 2)
        {
            if (!_wert.HasValue)
                return null;
            return _wert.Value.ToString("N" + Math.Max(0, _nachkommastellen), DeutschesFormat);
        }

        /// <summary>
        /// Wie KonvertToString, liefert für null aber einen leeren Text statt null.
        /// </summary>
        public static string KonvertToStringOhneNullRueckgabe(this decimal? _wert, int _nachkommastellen)
        {
            return KonvertToString(_wert, _nachkommastellen) ?? string.Empty;
        }

        /// <summary>
        /// Die Zahl in hochgestellten Ziffern, z.B. für Fußnotenzeichen ("¹").
        /// </summary>
        public static string KonvertToHochgestelltString(this int _zahl)
        {
            StringBuilder sb = new StringBuilder();
            if (_zahl < 0)
                sb.Append('\u207B');
            foreach (char c in Math.Abs((long)_zahl).ToString())
                sb.Append(HochgestellteZiffern[c - '0']);
            return sb.ToString();
        }

        #endregion

        #region Dateinamen

        /// <summary>
        /// Macht einen Dateinamen für das Dateisystem verträglich: Umlaute und ß werden umschrieben
        /// (ä zu ae usw.), Leerraum wird zu "_", und Zeichen, die in Dateinamen nicht erlaubt sind,
        /// entfallen.
        /// </summary>
        public static string KonformenDateinamenHerstellen(this string _dateiname)
        {
            if (string.IsNullOrEmpty(_dateiname))
                return _dateiname;
            string ergebnis = _dateiname.Replace("ä", "ae").Replace("ö", "oe").Replace("ü", "ue")
                                        .Replace("Ä", "Ae").Replace("Ö", "Oe").Replace("Ü", "Ue").Replace("ß", "ss");
            ergebnis = Regex.Replace(ergebnis, @"\s+", "_");
            return new string(ergebnis.Where(_z => !Path.GetInvalidFileNameChars().Contains(_z)).ToArray());
        }

        /// <summary>
        /// Der Name der CalneDex-Datei zum PDF-Dokument: derselbe Name mit der Endung ".calnedex".
        /// </summary>
        public static string DateinameFuerBTnetdateiAnpassen(this string _pdfDateiname)
        {
            if (string.IsNullOrEmpty(_pdfDateiname))
                return _pdfDateiname;
            return Path.ChangeExtension(_pdfDateiname, ".calnedex");
        }

        #endregion

        #region CalneDex-Datei

        /// <summary>
        /// Der Name, unter dem die CalneDex-Oberfläche das Modul öffnet (DataType der CalneDex-Datei,
        /// NavigateUri der Navigation, z.B. "SL_Kundendaten"). Module ohne eigenen Einstieg in der
        /// Oberfläche liefern einen leeren Text; dann wird keine CalneDex-Datei erzeugt bzw. angehängt.
        /// </summary>
        public static string GetModuleNameFuerCalneDexDatei(Modul _modul)
        {
            switch (_modul)
            {
                case Modul.KV_VollZusatz:
                    return "SL_VollZusatz";
                case Modul.KV_Vollversicherung:
                    return "SL_KVVoll";
                case Modul.KV_Zusatzversicherung:
                    return "SL_KVZusatz";
                case Modul.KV_ZusatzKompakt:
                    return "SL_ZusatzKompakt";
                case Modul.KV_Pflege:
                    return "SL_Pflegerechner";
                case Modul.KV_PflegeKompass:
                    return "SL_PflegeKompass";
                case Modul.KV_PflegeKundenrechner:
                    return "SL_KundenrechnerPflege";
                case Modul.KV_PflegeBestandsrechner:
                    return "SL_PflegeBestand";
                case Modul.KV_Auslandsreise:
                    return "SL_Auslandsreise";
                case Modul.KV_AuslandsreiseKundenrechner:
                    return "SL_KundenrechnerAuslandsreise";
                case Modul.KV_KundenrechnerSportlertarif:
                    return "SL_KundenrechnerSportler";
                case Modul.KV_Aktion:
                    return "SL_Bestandsaktion_Neu";
                case Modul.KV_Beihilfe:
                    return "SL_Beihilfe";
                case Modul.KV_Brillenversicherung:
                    return "SL_Brille";
                case Modul.KV_HostGesundheit:
                    return "SL_KVHostGesundheit";
                case Modul.KV_Voranfrage:
                    return "SL_KVVoranfrage";
                case Modul.KV_Betriebliche:
                    return "SL_BetrieblicheKV";
                case Modul.LV_Berufsunfähigkeit:
                case Modul.BT_BUPro:
                    return "SL_BU";
                case Modul.LV_Grundfähigkeit:
                case Modul.BT_GFPro:
                    return "SL_GU";
                case Modul.LV_DreadDisease:
                case Modul.BT_NESPro:
                    return "SL_SchwereErkrankung";
                case Modul.LV_PrivatRente:
                case Modul.BT_NVGPro:
                    return "SL_PrivateRente";
                case Modul.LV_ZulagenRente:
                case Modul.BT_NVGPro2:
                    return "SL_Zulage";
                case Modul.LV_BasisRente:
                case Modul.BT_RVPro:
                    return "SL_BasisRente";
                case Modul.LV_BieneMaja:
                case Modul.BT_BieneMajaPro:
                    return "SL_BieneMajaNeu";
                case Modul.LV_PflegeRente:
                case Modul.BT_PVPro:
                    return "SL_PflegeRente";
                case Modul.LV_Bestattungsvorsorge:
                case Modul.BT_BTPro:
                    return "SL_Bestattung";
                case Modul.LV_Sterbegeld:
                    return "SL_Sterbegeld";
                case Modul.LV_Kapitalisierung:
                case Modul.BT_BAPro:
                    return "SL_Kapitaltarife";
                case Modul.LV_Kapitaltarife:
                case Modul.BT_KTPro:
                    return "SL_KlvRechner";
                case Modul.LV_Risikotarife:
                case Modul.BT_RTPro:
                    return "SL_Risiko";
                case Modul.LV_Risikovoranfrage:
                    return "SL_Vorabanfrage";
                case Modul.LV_Produktsuche:
                    return "SL_Tarifsuche";
                case Modul.LV_VorsorgeInfo:
                    return "SL_VorsorgeInfo";
                case Modul.LV_KompassAltersvorsorge:
                    return "SL_Rentenkompass";
                case Modul.LV_KompassArbeitskraft:
                    return "SL_BUKompass";
                case Modul.LV_AbgeltungssteuerRechner:
                    return "SL_AbgeltSteuer";
                case Modul.LV_BeamtenDarlehen:
                    return "SL_BeamtenDarlehen";
                case Modul.LV_Serienangebot:
                    return "SL_Bestandsaktion_Leben_Neu";
                case Modul.LV_Kundendaten:
                    return "SL_Kundendaten";
                case Modul.LV_Firmendaten:
                    return "SL_Firmendaten";
                case Modul.Analyse:
                    return "SL_AnalyseNeu";
                case Modul.Versicherungscheck:
                    return "SL_VersCheck";
                case Modul.Lebensplaner:
                    return "SL_Lebensplaner";
                case Modul.MatheFunktionen:
                    return "SL_MathFkt";
                case Modul.BAV_Analyse:
                    return "SL_bAVAnalyse";
                case Modul.BAV_Direktversicherung:
                    return "SL_bAVDirekt";
                case Modul.BAV_Pensionskasse:
                    return "SL_bAVPensionskasse";
                case Modul.BAV_PensionskasseMitarbeiter:
                    return "SL_bAVNPK";
                case Modul.BAV_Unterstützungskasse:
                    return "SL_bAVUKasse";
                case Modul.BAV_Pensionszusage:
                    return "SL_bAVPension";
                case Modul.BAV_Auslagerung:
                    return "SL_bAVPensionAus";
                case Modul.BAV_Gruppenangebot:
                    return "SL_bAVGruppenangebot_Neu";
                case Modul.BAV_Wertkonto:
                    return "SL_Wertkonto";
                case Modul.BAV_ApothekenrechnerAN:
                    return "SL_ApoAN";
                case Modul.BAV_ApothekenrechnerAG:
                    return "SL_ApoAG";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Liefert aus dem Inhalt einer CalneDex-Datei (DataContract-Dictionary mit den Einträgen
        /// DataType, id, dataObject, ...) den darin als Text abgelegten Geschäftsvorgang (Eintrag
        /// "dataObject") als Bytes, kodiert nach der XML-Deklaration des Geschäftsvorgangs (ohne
        /// Angabe UTF-8). Hat der Text keinen Eintrag "dataObject", ist er bereits der
        /// Geschäftsvorgang und wird selbst geliefert.
        /// </summary>
        public static byte[] ErzeugeCalneDexXML(string _calneDexDatei)
        {
            XNamespace arrayns = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";
            string geschaeftsvorgangXml = _calneDexDatei;

            XDocument calneDexDokument = XDocument.Parse(_calneDexDatei);
            XElement dataObject = calneDexDokument.Descendants(arrayns + "KeyValueOfstringstring")
                .Where(x => (string)x.Element(arrayns + "Key") == "dataObject")
                .Select(x => x.Element(arrayns + "Value"))
                .FirstOrDefault();
            if (dataObject != null)
            {
                geschaeftsvorgangXml = dataObject.Value;
            }

            Encoding encoding = Encoding.UTF8;
            Match deklaration = Regex.Match(geschaeftsvorgangXml, @"^\s*<\?xml[^>]*?encoding\s*=\s*[""']([^""']+)[""']");
            if (deklaration.Success)
            {
                try
                {
                    encoding = Encoding.GetEncoding(deklaration.Groups[1].Value);
                }
                catch (ArgumentException)
                {
                    // unbekannte Kodierung: UTF-8
                }
            }

            return encoding.GetBytes(geschaeftsvorgangXml);
        }

        #endregion

        #region Anrede

        /// <summary>
        /// Schreibt den Text in Blöcken zu je _blockLaenge Zeichen, getrennt durch _trenner
        /// (z. B. die IBAN in Vierergruppen: "DE12 3456 ..."); vorhandene Trenner werden vorher entfernt.
        /// </summary>
        public static string TextZuBlocktext(string _text, uint _blockLaenge, char _trenner = ' ')
        {
            if (string.IsNullOrEmpty(_text) || _blockLaenge == 0)
                return _text;
            string ohneTrenner = _text.Replace(_trenner.ToString(), string.Empty);
            StringBuilder sb = new StringBuilder();
            for (int pos = 0; pos < ohneTrenner.Length; pos += (int)_blockLaenge)
            {
                if (sb.Length > 0)
                    sb.Append(_trenner);
                sb.Append(ohneTrenner.Substring(pos, Math.Min((int)_blockLaenge, ohneTrenner.Length - pos)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Briefanrede für den Partner, z. B. "Sehr geehrter Herr Dr. Müller," oder "Sehr geehrte
        /// Frau Müller,". Persönlich angeredet wird nur eine Person mit der Anrede Herr oder Frau
        /// und einem Namen; sonst liefert _damenUndHerrenAlsErsatz die allgemeine Anrede "Sehr
        /// geehrte Damen und Herren,", ohne ihn einen leeren Text.
        /// </summary>
        public static string AnredeZeile(BT_Partner _partner, bool _damenUndHerrenAlsErsatz)
        {
            BT_Person person = _partner as BT_Person;
            if (person != null && !string.IsNullOrWhiteSpace(person.Name)
                && (person.Anrede == BT_ST_Anredeschluessel.Herr_1 || person.Anrede == BT_ST_Anredeschluessel.Frau_2))
            {
                string anrede = person.Anrede == BT_ST_Anredeschluessel.Herr_1 ? "Sehr geehrter Herr " : "Sehr geehrte Frau ";
                string titel = string.IsNullOrWhiteSpace(person.Titel) ? string.Empty : person.Titel.Trim() + " ";
                return anrede + titel + person.Name.Trim() + ",";
            }
            return _damenUndHerrenAlsErsatz ? "Sehr geehrte Damen und Herren," : string.Empty;
        }

        #endregion

        #region Daten und Texte

        /// <summary>
        /// Entpackt die erste Datei eines (ggf. mit _passwort geschützten) Zip-Archivs und liefert
        /// ihren Inhalt als Text; ohne _encoding wird die Standardkodierung des Systems verwendet.
        /// Ein leeres Archiv oder keine Daten ergeben null.
        /// </summary>
        public static string EntpackenZip(this byte[] _daten, Encoding _encoding = null, string _passwort = null)
        {
            if (_daten == null || _daten.Length == 0)
                return null;
            using (var datenStrom = new MemoryStream(_daten))
            using (var zipStrom = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(datenStrom))
            {
                zipStrom.Password = string.IsNullOrEmpty(_passwort) ? null : _passwort;
                ICSharpCode.SharpZipLib.Zip.ZipEntry eintrag;
                while ((eintrag = zipStrom.GetNextEntry()) != null)
                {
                    if (!eintrag.IsFile)
                        continue;
                    using (var inhalt = new MemoryStream())
                    {
                        zipStrom.CopyTo(inhalt);
                        return (_encoding ?? Encoding.Default).GetString(inhalt.ToArray());
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Entpackt gzip-gepackte Daten und liefert ihren Inhalt als Text in der Standardkodierung
        /// des Systems. Keine Daten ergeben null.
        /// </summary>
        public static string EntpackenGzip(byte[] _daten)
        {
            if (_daten == null || _daten.Length == 0)
                return null;
            using (var gzipStrom = new System.IO.Compression.GZipStream(new MemoryStream(_daten), System.IO.Compression.CompressionMode.Decompress))
            using (var inhalt = new MemoryStream())
            {
                gzipStrom.CopyTo(inhalt);
                return Encoding.Default.GetString(inhalt.ToArray());
            }
        }

        /// <summary>
        /// Wandelt einen Wert (Zahl oder Text) in eine ganze Zahl; null, leerer oder nicht
        /// lesbarer Text ergeben null.
        /// </summary>
        public static int? ObjektNachInt(object _wert)
        {
            if (_wert == null || _wert is DBNull)
                return null;
            if (_wert is int)
                return (int)_wert;
            int zahl;
            if (int.TryParse(Convert.ToString(_wert, CultureInfo.InvariantCulture).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out zahl))
                return zahl;
            decimal dezimal;
            if (decimal.TryParse(Convert.ToString(_wert, DeutschesFormat).Trim(), NumberStyles.Number, DeutschesFormat, out dezimal))
                return (int)Math.Round(dezimal, MidpointRounding.AwayFromZero);
            return null;
        }

        /// <summary>
        /// Rückdatierter Versicherungsbeginn: der 1. Januar des laufenden Jahres.
        /// </summary>
        public static DateTime RückdatierungAufJahresbeginn()
        {
            return new DateTime(DateTime.Today.Year, 1, 1);
        }

        /// <summary>
        /// Schreibt die Umschreibungen ae, oe, ue (auch groß) als Umlaute ä, ö, ü, damit eine
        /// Suche mit umschriebenen Umlauten die Einträge mit Umlauten findet.
        /// </summary>
        public static string ZuUmlautmachen(string _text)
        {
            if (string.IsNullOrEmpty(_text))
                return _text;
            return _text.Replace("ae", "ä").Replace("oe", "ö").Replace("ue", "ü")
                        .Replace("Ae", "Ä").Replace("Oe", "Ö").Replace("Ue", "Ü")
                        .Replace("AE", "Ä").Replace("OE", "Ö").Replace("UE", "Ü");
        }

        #endregion

        #region Dateinamen

        /// <summary>
        /// Hängt Datum (ttMMjjjj) und eine neue Guid als Endung des Ziel-Pdf-Dateinamens an,
        /// z. B. "Name_" wird zu "Name_05032024_&lt;guid&gt;.pdf".
        /// </summary>
        /// <param name="_zielPdfDateiname">Der Pdf-Dateiname, der verlängert wird. Kann leer sein.</param>
        public static string GetDatumGuidFuerZielPdfDateiname(string _zielPdfDateiname)
        {
            var datum = DateTime.Now.ToString("ddMMyyyy");
            return _zielPdfDateiname + datum + "_" + Guid.NewGuid() + ".pdf";
        }

        /// <summary>
        /// Ein Barcode (Druckstücknummer) wird nur erzeugt, wenn die Antragsdaten an die Cloud
        /// übermittelt werden sollen (Programmeinstellung, ohne Angabe gilt der Standard "ja") und
        /// der Vorgang einen Antrag druckt.
        /// </summary>
        public static bool BarcodeErzeugenErlaubt(BT_TAA _taa, BT_Programmeinstellung _programmeinstellung, bool _zentaTor)
        {
            if (_taa == null)
                return false;

            if (_programmeinstellung != null && _programmeinstellung.CloudAntragUebermittelnJN == false)
                return false;

            return IstDokumentanforderungAntragEnthalten(_taa);
        }

        /// <summary>
        /// Ob der Vorgang einen Antrag druckt: eine Dokumentanforderung der Art Antrag oder der Seite Antrag.
        /// </summary>
        public static bool IstDokumentanforderungAntragEnthalten(BT_TAA _taa)
        {
            if (_taa == null)
                return false;

            return _taa.HatDokumentanforderung(BT_ST_DokumentartID.Antrag)
                || _taa.HatDokumentanforderung(BT_Enumerationen.SeitenID.Antrag.ToString());
        }

        /// <summary>Spätester Versicherungsbeginn bei einer Vordatierung um _jahre Jahre (ab dem Monatsersten).</summary>
        public static DateTime VordatierungJahre(int _jahre)
        {
            return MonatsErster().AddYears(_jahre);
        }

        /// <summary>Spätester Versicherungsbeginn bei einer Vordatierung um _monate Monate (ab dem Monatsersten).</summary>
        public static DateTime VordatierungMonate(int _monate)
        {
            return MonatsErster().AddMonths(_monate);
        }

        #endregion

        /// <summary>
        /// Liest einen Geschäftsvorgang aus einer XML-Datei (Serialisierer nach dem Root-Element, wie BT_Basis.XmlLesen).
        /// </summary>
        /// <returns>Der Geschäftsvorgang oder null, wenn der Inhalt nicht erkannt wird.</returns>
        public static SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang XmlLesen(string _dateiname)
        {
            using (var stream = File.OpenRead(_dateiname))
            {
                return XmlLesen(stream);
            }
        }

        /// <summary>
        /// Liest einen Geschäftsvorgang aus einem XML-Stream (Serialisierer nach dem Root-Element, wie BT_Basis.XmlLesen).
        /// </summary>
        /// <returns>Der Geschäftsvorgang oder null, wenn der Inhalt nicht erkannt wird.</returns>
        public static SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang XmlLesen(Stream _stream)
        {
            var serialisierer = BT_Basis.GetSerialisierer(_stream);
            if (serialisierer == null)
            {
                return null;
            }
            var daten = BT_Basis.LeseStream(_stream, serialisierer);
            return BT_Basis.GetGeschaeftsvorgang(daten, new List<SYRIVO.Net.Global.Meldung.IBT_Meldung>());
        }
    }
}
