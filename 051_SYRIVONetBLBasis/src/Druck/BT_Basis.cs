/*
 * Stamps a footer onto every page of an existing PDF with iTextSharp and writes the result to a
 * new file. The source is read, a stamper writes to the target stream, and two form fields are
 * removed. On each page a white strip then covers the bottom edge and a rule of underscores is
 * drawn. Below it come a line of origin, version, module, online state and process codes, the
 * process creation time and, after the skipped pages, a page counter. On failure the error and the
 * saved business process are logged and the exception is rethrown. The stamper, reader and stream
 * are closed in that order in every case.
 */
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System;
using System.IO;
using iTextSharp.text.pdf;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.Basis.Druck
{
    /// <summary>
    /// Abstrakte Klasse für die Basisfunktionen im Druck
    /// </summary>
    public abstract class BT_Basis
    {
        #region Methoden Public Static

        /// <summary>
        /// Funktion die den Fuß in den Drucken anlegt.
        /// </summary>
        /// <param name="_quelle">Quelldatei</param>
        /// <param name="_ziel">Zieldatei</param>
        /// <param name="_ueberspringe">Wieviele Seiten sollen übersprungen werden</param>
        /// <param name="_sparte">Sparte</param>
        /// <param name="_modul">Modul</param>
        /// <param name="_geschaeftsvorgang">Geschäftsvorgang</param>
        /// <param name="_benutzer">Benutzer</param>
        /// <param name="_istOnline">Online oder nicht</param>
        public static void ErzeugeFußzeile(string _quelle, string _ziel, int _ueberspringe, Sparten _sparte, Modul _modul, BT_Geschaeftsvorgang _geschaeftsvorgang, IBT_Benutzer _benutzer, bool? _istOnline)
        {
            // Values are converted to PDF points by PdfHelfer. The two bottom values are
            // subtracted from the page height, so they place the rule and the text baseline
            // measured down from the top edge.
            float _randRechts = PdfHelfer.UmwandlungInPunkte(20);
            float _randUnten = PdfHelfer.UmwandlungInPunkte(285.45f);
            float _randUnten2 = PdfHelfer.UmwandlungInPunkte(288.8f);

            // Declared outside the try so that the finally block can close whatever was opened
            // before a failure.
            PdfReader _pdfReader = null;
            PdfStamper _pdfStamper = null;
            FileStream _zielStrom = null;
            try
            {
                _pdfReader = new PdfReader(_quelle);
                int _anzahlSeiten = _pdfReader.NumberOfPages;
                // `FileMode.Create` overwrites an existing target file.
                _zielStrom = File.Open(_ziel, FileMode.Create);
                _pdfStamper = new PdfStamper(_pdfReader, _zielStrom);

                _pdfStamper.AcroFields.RemoveField("Y652_201305"); // entferne Textfeld mit Hintergrund "Vertrag übermittelt am: " welches aktuell im Print Template vorhanden ist
                _pdfStamper.AcroFields.RemoveField("Y653_201305");

                BaseFont _baseFont = null;
                // Arial is used only when both the regular and the bold file exist, though only
                // the regular one is loaded; otherwise the built-in Helvetica is used.
                if (File.Exists("c:/windows/fonts/arial.ttf") && File.Exists("c:/windows/fonts/arialbd.ttf"))
                {
                    _baseFont = BaseFont.CreateFont("c:/windows/fonts/arial.ttf", BaseFont.CP1252, BaseFont.EMBEDDED);
                }
                else
                {
                    _baseFont = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.EMBEDDED);
                }
                PdfContentByte _pdfContentByte;
                // `_iDoppelteAnzahl` is the running footer page number and lives across
                // iterations; `_schriftgroesse` fixes the font size at 6.
                for (int _iAnzahlSeiten = 0, _iDoppelteAnzahl = 0, _schriftgroesse = 6; _iAnzahlSeiten < _anzahlSeiten; _iAnzahlSeiten++)
                {
                    // iText pages are numbered from 1. The over content draws on top of the
                    // existing page content.
                    _pdfContentByte = _pdfStamper.GetOverContent(_iAnzahlSeiten + 1);

                    iTextSharp.text.Rectangle _size = _pdfReader.GetPageSizeWithRotation(_iAnzahlSeiten + 1);

                    // A white-filled, white-stroked rectangle from the bottom-left corner up to
                    // the right margin blanks the footer area before text is drawn.
                    _pdfContentByte.Rectangle(0, 0, _size.Width - _randRechts, PdfHelfer.UmwandlungInPunkte(11));
                    _pdfContentByte.SetRgbColorStrokeF(255, 255, 255);
                    _pdfContentByte.SetRgbColorFill(255, 255, 255);
                    _pdfContentByte.ClosePathFillStroke();
                    _pdfContentByte.BeginText();
                    // Resets the colours to the default so the text is not drawn in white like the
                    // rectangle.
                    _pdfContentByte.ResetRgbColorFill();
                    _pdfContentByte.ResetRgbColorStroke();
                    _pdfContentByte.SetFontAndSize(_baseFont, _schriftgroesse);

                    // One underscore per point from mid-page to the right margin, and at 275 from
                    // the left margin to mid-page, together form a horizontal rule.
                    for (float _iBreite = _size.Width / 2; _iBreite < _size.Width - _randRechts; _iBreite++)
                    {
                        _pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, "_", _iBreite, _size.Height - _randUnten, 0);
                    }

                    for (float _iBreite = _randRechts; _iBreite < _size.Width / 2; _iBreite++)
                    {
                        _pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "_", _iBreite, _size.Height - _randUnten,  0);
                    }

                    _pdfContentByte.SetFontAndSize(_baseFont, _schriftgroesse);
                    // `_y` holds the x coordinate of the text, starting at the left margin, which
                    // uses the same value as the right one.
                    float _y = _randRechts;
                    float _height = _size.Height - _randUnten2;
                    // Default label; origins not listed in the switch, or a missing BTVersion,
                    // keep it.
                    string _auraba = "BT4all ";
                    if (_geschaeftsvorgang.BTVersion != null)
                    {
                        switch (_geschaeftsvorgang.BTVersion.Herkunft)
                        {
                            case DM.Zendelio.Allgemein.BT_ST_Herkunft.CalneDexOnline_0:
                                _auraba = "BT4all ";
                                break;
                            case DM.Zendelio.Allgemein.BT_ST_Herkunft.CalneDexTouch_Android_3:
                                _auraba = "BT4all Android ";
                                break;
                            case DM.Zendelio.Allgemein.BT_ST_Herkunft.CalneDexTouch_IOS_4:
                                _auraba = "BT4all iOS ";
                                break;
                            case DM.Zendelio.Allgemein.BT_ST_Herkunft.CalneDexTouch_2:
                                _auraba = "NorleLor Touch ";
                                break;
                            case DM.Zendelio.Allgemein.BT_ST_Herkunft.Webservice_6:
                                _auraba = "CalneDex Webservice ";
                                break;
                            default:
                                break;
                        }
                    }

                    string _version = BT_Version.GetVersion(_sparte, _modul, false);
                    string _R_Version = BT_Version.GetBtplusVersion();
                    // For example, a returned version of 5 gives " R5|". KV modules drop the R
                    // part and keep only the separator.
                    string _R_VersionAuraba = string.Format(" R{0}{1}", _R_Version, "|");

                    if (_modul.ToString().StartsWith("KV"))
                        _R_VersionAuraba = "|";

                    string _modulAuraba = _modul + "|";

                    // A null online flag counts as online; only an explicit false gives "OFF|".
                    string _istOnlineText = "ON|";
                    if (_istOnline == false)
                    {
                        _istOnlineText = "OFF|";
                    }

                    string _webV = string.Empty;
                    if (_geschaeftsvorgang.BTVersion != null && !string.IsNullOrWhiteSpace(_geschaeftsvorgang.BTVersion.Sonderversion))
                    {
                        _webV = _geschaeftsvorgang.BTVersion.Sonderversion + "|";
                    }

                    // Fully qualified, because inside this namespace `BT_Basis` would mean this
                    // abstract class. The number depends on the 1-based page number.
                    string _strNummer = SYRIVO.Net.BL.Basis.BT_Basis.GetDruckstuecknummerGemaessSeitenzahl(_iAnzahlSeiten + 1, _sparte, _geschaeftsvorgang);

                    if (!string.IsNullOrWhiteSpace(_strNummer))
                    {
                        _strNummer = _strNummer + "|";
                    }

                    string _agenturNummer = SYRIVO.Net.BL.Basis.BT_Basis.GetAgenturNummer(_geschaeftsvorgang);

                    if(!string.IsNullOrWhiteSpace(_agenturNummer))
                    {
                        _agenturNummer = _agenturNummer + "|";
                    }

                    string _vermittlungsStatus = string.Empty;

                    // No status mark is added without a BTVersion or for webservice origins.
                    if(_geschaeftsvorgang.BTVersion != null && _geschaeftsvorgang.BTVersion.Herkunft != DM.Zendelio.Allgemein.BT_ST_Herkunft.Webservice_6)
                    {
                        _vermittlungsStatus = SYRIVO.Net.BL.Basis.BT_Basis.GetZeichenFuerVermittlerstatus(_geschaeftsvorgang);
                    }

                    // Each segment ends in "|" except the label, which ends in a space; empty
                    // segments drop out.
                    var _auraba2 = _auraba + _version + _R_VersionAuraba + _modulAuraba + _istOnlineText + _webV + _strNummer + _agenturNummer + _vermittlungsStatus;

                    //Spaltenbreite beim "DruckDate" endet schon bei c.a. 124, daher wird der langue text aus Auraba
                    //Aufgrund TFS 92372 abgeschnitten und in einer zweiten Zeile geschrieben.
                    if(!string.IsNullOrWhiteSpace(_auraba2))
                    {
                        if(_auraba2.Length > 0)
                        {
                            // The text beyond 124 characters goes 10 points below the first line,
                            // e.g. 130 characters give 124 on top and 6 below. A text of exactly
                            // 124 characters is not split.
                            if(_auraba2.Length > 124)
                            {
                                string _auraba3 = _auraba2.Substring(124);
                                _pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, _auraba3, _y, _height - 10, 0);
                                _auraba2 = _auraba2.Substring(0, 124);
                            }
                        }
                    }
                    
                    _pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, _auraba2, _y, _height, 0);
                    
                    // The creation timestamp starts at 72% of the page width, on the same baseline
                    // as the info line.
                    _y = _size.Width * 0.72f;

                    if(_geschaeftsvorgang.Erstelldatum_DateTime.HasValue)
                    {
                        _pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, _geschaeftsvorgang.Erstelldatum_DateTime.Value.ToString("dd.MM.yyyy, HH:mm:ss"), _y, _height, 0);
                    }

                    _y = _size.Width - _randRechts;

                    // The first `_ueberspringe` pages get no number, and numbering restarts at 1
                    // for the rest. For example, 10 pages with 2 skipped give "Seite 1 von 8" on
                    // page 3 up to "Seite 8 von 8" on page 10.
                    if (_iAnzahlSeiten + 1 > _ueberspringe)
                    {
                        _iDoppelteAnzahl++;
                        int _anz = _anzahlSeiten - _ueberspringe;
                        _pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, "Seite " + _iDoppelteAnzahl + " von " + _anz, _y, _height, 0);
                    }
                    _pdfContentByte.EndText();
                }
                // Full compression takes effect when the stamper writes the output on close.
                _pdfStamper.SetFullCompression();
            }
            catch(Exception _ex)
            {
                // The logged message carries the exception's stack trace. The business process is
                // serialized into a memory stream that goes with the log entry, and `throw;` keeps
                // the original stack for the caller.
                IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, _ex.StackTrace);
                using(MemoryStream _strm = new MemoryStream())
                {
                    _geschaeftsvorgang.Speichern(_strm);
                    Log4BT.FatalerFehler(BT_LogBereich.GUI, _meldung, _strm);
                }
                throw;
            }
            finally
            {
                // The stamper is closed before the reader, because closing it writes the finished
                // PDF using data still read from the source.
                if (_pdfStamper != null)
                    _pdfStamper.Close();
                if (_pdfReader != null)
                    _pdfReader.Close();
                // Closing the stamper leaves the target stream open (iTextSharp.LGPLv2.Core), which
                // kept the finished PDF locked for the rest of the process.
                if (_zielStrom != null)
                    _zielStrom.Close();
            }
        }

        #endregion
    }
}
