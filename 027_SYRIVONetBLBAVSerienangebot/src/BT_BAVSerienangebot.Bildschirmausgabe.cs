/*
 * Handles the final tab of a bAV batch offer and the general tab. On the final tab, the code
 * validates the entered e-mail, group name and passwords, converts an uploaded Excel customer file
 * to CSV and limits the number of customer rows. It then either sends the data to the server as a
 * SerienangeboteAnfrage (ErzeugeBildschirmausgabe) or computes the offers locally with
 * BT_Stapelverarbeitung (AngeboteErstellen). SetWertAbschluss must have filled the fields and the
 * loaded file before either path runs, because both read only these properties. Both paths write
 * user rights and IDs into Daten just before the work and remove the GUID and IDs afterwards in a
 * finally block. Other tabs are delegated to BavOF, whose Daten this object then takes over.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SYRIVO.Helper.Common.Types;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.BavSerienangebotBasis;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BavOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Serienangebote.Client.Net40.SerienangeboteDienstReference;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Serienangebote.Client.Net40;

namespace SYRIVO.Net.BL.BAVSerienangebot
{
    public partial class BT_BAVSerienangebot : BT_BavSerienangebotBasis
    {
        /// <summary>
        /// Returns the screen output plus the messages for the given tab; only KeyTabAbschluss
        /// triggers validation and sending, any other key is answered by BavOF.
        /// </summary>
        public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(String tabSchluessel)
        {
            if (tabSchluessel == KeyTabAbschluss)
            {
                // Starts true and is set false only by one of the two catch blocks; it later
                // decides between the confirmation screen and an empty output with an error note.
                Boolean result = true;
                List<BT_ErfassungsfeldInfo> meldungen = new List<BT_ErfassungsfeldInfo>();
                List<BT_AusgabeObjekt> ausgabeliste = new List<BT_AusgabeObjekt>();

                // On failed input checks the method returns at once with an empty screen and the
                // collected messages, so nothing is converted, written into Daten or sent.
                if (!CheckEingaben(meldungen))
                {
                    return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(BT_BildschirmausgabeFabrik.LeereBildschirmausgabe(), meldungen);
                }

                // Datei konvertieren falls es sed xlsx ist.
                if (GeladeneEingabeDateiTyp == DateiTyp.EXCEL)
                {
                    // Conversion must come before the customer count, which splits
                    // GeladeneEingabeDateiInhalt into text lines; for an xlsx upload those would
                    // not be CSV rows. If conversion yields only blank text, the type stays EXCEL
                    // and the raw content is counted.
                    KonvertiereDateiZuCsv();
                }

                // A failed count adds exactly one error from GetMeldungstextKundenzahl and returns
                // before anything is written into Daten.
                if (!CheckAnzahlKunden(meldungen))
                {
                    return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(BT_BildschirmausgabeFabrik.LeereBildschirmausgabe(), meldungen);
                }
                try
                {
                    // These three calls sit inside the outer try, so an exception from any of them
                    // lands in the generic catch with result false, while the finally cleanup
                    // still runs.
                    LoescheErgebnis();
                    SchreibeAktuelleBenutzerRechteInBiPRO();
                    SchreibeBtplusIdsInBipro();                                        

                    // Muster is Daten serialized after rights and IDs were written into it;
                    // Kundendatei turns the possibly converted text back into bytes with
                    // Encoding.Default, the same encoding used to decode the upload. Each call
                    // gets a fresh Id and the local time.
                    var anfrage = new SerienangeboteAnfrage
                                      {
                                          Modul = Modul.BAV,
                                          Muster = Daten.ToByteArray(),
                                          Kundendatei = Encoding.Default.GetBytes(GeladeneEingabeDateiInhalt),
                                          Mail = EmailEmpfaenger,
                                          Passwort = Passwort,
                                          Name = Gruppenname,
                                          Id = ShortGuid.NewGuid(),
                                          Zeit = DateTime.Now,
                                      };

                    // Send errors are caught here to add a specific note; an exception thrown
                    // earlier reaches the outer catch, which adds no note of its own.
                    try
                    {
                        SerienangeboteClient.SendeAnfrage(anfrage);						
                        meldungen.Add(BT_ErfassungsfeldFabrik.InfoHinweis("Die Anfrage wurde erfolgreich gesendet."));
                    }
                    catch (Exception)
                    {
                        meldungen.Add(BT_ErfassungsfeldFabrik.InfoHinweis("Die Anfrage konnte nicht gesendet werden."));
                        result = false;
                    }
                }
                catch
                {
                    result = false;
                    // With no debugger attached the exception is swallowed and shows only through
                    // result being false.
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                }
                finally
                {
                    // Runs on every path so the GUID and the SYRIVO-plus IDs written into the
                    // data do not stay in Daten after the request.
                    LoescheGuid();
                    LoescheBtplusIdsAusBipro();
                }

                // A failed send therefore yields two notes: the specific one from the inner catch
                // and this general error line.
                if (result)
                {
                    ausgabeliste = ErzeugeBildschirmausgabeVersandErfolgreich();
                }
                else
                {
                    meldungen.Add(BT_ErfassungsfeldFabrik.InfoHinweis("Beim Versenden des Auftrags ist ein Fehler aufgetreten."));
                    ausgabeliste = BT_BildschirmausgabeFabrik.LeereBildschirmausgabe();
                }

                return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgabeliste, meldungen);
            }
            else
            {
                // After the delegated call this object continues with the data BavOF holds, so
                // changes made on other tabs are seen by the final tab.
                var x = BavOF.ErzeugeBildschirmausgabe(tabSchluessel);
                Daten = BavOF.Daten;
                return x;
            }
        }

        /// <summary>
        /// Performs the same checks and conversion as the server path, but computes the offers
        /// locally into zielPDF; the returned list holds only validation messages and is empty when
        /// the batch is started.
        /// </summary>
        public override IEnumerable<BT_ErfassungsfeldInfo> AngeboteErstellen(Boolean nurBeitraege, String zielPDF)
        {
            List<BT_ErfassungsfeldInfo> meldungen = new List<BT_ErfassungsfeldInfo>();

            if (!CheckEingaben(meldungen))
            {
                return meldungen;
            }

            // Datei konvertieren falls es sed xlsx ist.
            if (GeladeneEingabeDateiTyp == DateiTyp.EXCEL)
            {
                KonvertiereDateiZuCsv();
            }

            if (!CheckAnzahlKunden(meldungen))
            {
                return meldungen;
            }

            // These writes must precede Clone so the copy handed to the batch carries the rights
            // and IDs; they run outside the try, unlike on the server path.
            SchreibeAktuelleBenutzerRechteInBiPRO();
            SchreibeBtplusIdsInBipro();

            var daten = Daten.Clone() as BT_Geschaeftsvorgang;
            var eingabeInhalt = Encoding.Default.GetBytes(GeladeneEingabeDateiInhalt);

            // Gruppenname and Passwort go to the batch together with the cloned data and the
            // customer file bytes; the result file name is set through the initializer.
            var stapel = new BT_Stapelverarbeitung(daten, eingabeInhalt, Gruppenname, Passwort) { ErgebnisDateiname = zielPDF };
            try
            {
                stapel.BerechneErgebnisse();
            }
            finally
            {
                // As on the server path, this cleanup also runs when BerechneErgebnisse throws.
                LoescheGuid();
                LoescheBtplusIdsAusBipro();
            }
            return meldungen;
        }

        /// <summary>
        /// Copies one input field, or recursively a whole group, into the properties; unknown keys
        /// descend into KindInfos, so passing a tab node distributes all values of its children.
        /// For the file button, content and name come Base64-encoded in DatenPaare; a missing or
        /// empty entry keeps the previous value. Example: name "Kunden.XLSX" gives extension
        /// ".XLSX", lowered to ".xlsx", so the type becomes EXCEL.
        /// </summary>
        protected void SetWertAbschluss(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "ButtonDateiLadenSchluessel":
                    // FirstOrDefault takes the first pair with that key and gives null when none
                    // exists, which the checks below handle.
                    BT_AuswahlEintrag<String> inhalt = efi.DatenPaare.FirstOrDefault(x => x.Schluessel == "tec_Datei");
                    BT_AuswahlEintrag<String> dateiname = efi.DatenPaare.FirstOrDefault(x => x.Schluessel == "tec_Dateiname");
                    if (inhalt != null && !String.IsNullOrEmpty(inhalt.Wert))
                    {
                        GeladeneEingabeDateiInhalt = Encoding.Default.GetString(Convert.FromBase64String(inhalt.Wert));
                    }
                    if (dateiname != null && !String.IsNullOrEmpty(dateiname.Wert))
                    {
                        GeladeneEingabeDateiName = Encoding.Default.GetString(Convert.FromBase64String(dateiname.Wert));
                    }

                    // The extension is taken from the stored name, which can stem from an earlier
                    // load when this event carried no file name.
                    if (GeladeneEingabeDateiName != null)
                    {
                        String dateiendung = Path.GetExtension(GeladeneEingabeDateiName);
                        // The comparison ignores case; any other extension leaves
                        // GeladeneEingabeDateiTyp at its previous value.
                        switch (dateiendung.ToLowerInvariant())
                        {
                            case ".xlsx":
                                GeladeneEingabeDateiTyp = DateiTyp.EXCEL;
                                break;
                            case ".csv":
                                GeladeneEingabeDateiTyp = DateiTyp.CSV;
                                break;
                        }
                    }
                    break;
                case "emailEmpfaenger":
                    EmailEmpfaenger = efi.WertText();
                    break;
                case "emailEmpfaengerWdh":
                    EmailEmpfaengerWdh = efi.WertText();
                    break;
                case "gruppenname":
                    Gruppenname = efi.WertText();
                    break;
                case "passwort1":
                    Passwort = efi.WertText();
                    break;
                case "passwort2":
                    PasswortWdh = efi.WertText();
                    break;
                default:
                    // A leaf with an unknown key has an empty KindInfos, so ForEach does nothing
                    // for it.
                    efi.KindInfos.ForEach(SetWertAbschluss);
                    break;
            }
        }

        /// <summary>
        /// Read counterpart of SetWertAbschluss for the five text fields; every other key,
        /// including the file button, yields null.
        /// </summary>
        private Object GetWertGruppeAbschluss(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "emailEmpfaenger":
                    return EmailEmpfaenger;
                case "emailEmpfaengerWdh":
                    return EmailEmpfaengerWdh;
                case "gruppenname":
                    return Gruppenname;
                case "passwort1":
                    return Passwort;
                case "passwort2":
                    return PasswortWdh;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Resets benutzteGuid to null; called in both finally blocks after the request or batch.
        /// </summary>
        private void LoescheGuid()
        {
            benutzteGuid = null;
        }

        /// <summary>
        /// Turns the decoded upload back into bytes with Encoding.Default and lets BT_ExcelReader
        /// produce CSV text. Only a non-blank result replaces content, name and type together, e.g.
        /// "Kunden.xlsx" becomes "Kunden.csv"; otherwise all three stay as they were.
        /// </summary>
        private void KonvertiereDateiZuCsv()
        {
            var reader = new BT_ExcelReader(Encoding.Default.GetBytes(GeladeneEingabeDateiInhalt));
            String zuCsvKonvertierterString = reader.zuCSVkonvertieren();
            if (!String.IsNullOrWhiteSpace(zuCsvKonvertierterString))
            {
                GeladeneEingabeDateiInhalt = zuCsvKonvertierterString;
                GeladeneEingabeDateiName = Path.ChangeExtension(GeladeneEingabeDateiName, ".csv");
                GeladeneEingabeDateiTyp = DateiTyp.CSV;
            }
        }

        private bool CheckAnzahlKunden(ICollection<BT_ErfassungsfeldInfo> meldungen)
        {
            var zeilen = GeladeneEingabeDateiInhalt.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Cheap first test on the raw line count; the ';'-only lines are counted only when
            // that count is already over the limit. Lines are split on "\r\n" and on bare "\n".
            if (zeilen.Length > MaxAnzahlKunden + 2)
            {
                Int32 zeilenMitNurSemikolon = zeilen.Count(x => x.All(s => s == ';'));
                if (zeilen.Length - zeilenMitNurSemikolon > MaxAnzahlKunden + 2) // +2 wegen Überschriften
                {
                    meldungen.Add(BT_ErfassungsfeldFabrik.InfoFehler(GetMeldungstextKundenzahl()));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Picks the text by the number of requested documents: more than 3 gives the first text, 1
        /// to 3 the second, 0 the general one. Example: 4 entries select the first, 2 entries the
        /// second.
        /// </summary>
        private String GetMeldungstextKundenzahl()
        {
            if (Daten.Dokumentanforderung.Count > 3)
            {
                return $"Wenn im Reiter Ausgabe mehr als 3 Haken bei 'Serielle Einzelangebote' gesetzt sind, darf die Kundendatei nicht mehr als {MaxAnzahlKunden} Einträge haben.";
            }
            if (Daten.Dokumentanforderung.Count > 0)
            {
                return $"Wenn die Ausgabe von seriellen Einzelangeboten gewünscht ist, darf die Kundendatei nicht mehr als {MaxAnzahlKunden} Einträge haben.";
            }
            return $"Die Kundendatei darf nicht mehr als {MaxAnzahlKunden} Einträge haben.";
        }

        /// <summary>
        /// All four checks are evaluated into locals before combining, so the short-circuiting
        /// &amp;&amp; cannot skip a later check; the user sees every failing message at once, e.g.
        /// both an invalid address and unequal passwords.
        /// </summary>
        private bool CheckEingaben(ICollection<BT_ErfassungsfeldInfo> meldungen)
        {
            Boolean eMailValide = IstEmailValide(meldungen);
            Boolean eMailIdentisch = IstEmailIdentisch(meldungen);
            Boolean gruppennameVorhanden = IstGruppennameVorhanden(meldungen);
            Boolean passwortIdentisch = IstPasswortIdentisch(meldungen);
            return eMailValide && eMailIdentisch && gruppennameVorhanden && passwortIdentisch;
        }

        private Boolean IstEmailValide(ICollection<BT_ErfassungsfeldInfo> meldungen)
        {
            var result = BT_Basis.IstEmailAdresseGueltig(EmailEmpfaenger);
            if (!result)
            {
                meldungen.Add(BT_ErfassungsfeldFabrik.InfoFehler("Die eingegebene E-Mail-Adresse ist ungültig."));
            }
            return result;
        }

        private Boolean IstEmailIdentisch(ICollection<BT_ErfassungsfeldInfo> meldungen)
        {
            var result = EmailEmpfaenger == EmailEmpfaengerWdh;
            if (!result)
            {
                meldungen.Add(BT_ErfassungsfeldFabrik.InfoFehler("Die eingegebenen E-Mail-Adressen stimmen nicht überein."));
            }
            return result;
        }

        private Boolean IstGruppennameVorhanden(ICollection<BT_ErfassungsfeldInfo> meldungen)
        {
            // A name of only spaces or tabs counts as missing.
            var result = !String.IsNullOrWhiteSpace(Gruppenname);
            if (!result)
            {
                meldungen.Add(BT_ErfassungsfeldFabrik.InfoFehler("Bitte vergeben Sie einen Namen für die Gruppe."));
            }
            return result;
        }

        private Boolean IstPasswortIdentisch(ICollection<BT_ErfassungsfeldInfo> meldungen)
        {
            // Same ordinal comparison as for the e-mail; two empty or two null passwords pass this
            // check.
            var result = Passwort == PasswortWdh;
            if (!result)
            {
                meldungen.Add(BT_ErfassungsfeldFabrik.InfoFehler("Die eingegebenen Passwörter stimmen nicht überein."));
            }
            return result;
        }

        /// <summary>
        /// Collects every violated rule instead of stopping at the first and joins them with line
        /// breaks into one Hinweis message; returns null when all rules hold. Length 8 to 24 is
        /// inclusive, and the character classes are ASCII only, so umlauts count as no letter.
        /// Example: "abcdefg1" has length 8 but no capital, giving one line. Passwort is read
        /// through .Length first, so it must not be null.
        /// </summary>
        private IBT_Meldung CheckPasswortRichtlinien()
        {
            List<String> ergebnisse = new List<String>();
            // richtlinien überprüfen
            if (Passwort.Length < 8 || Passwort.Length > 24)
            {
                ergebnisse.Add("Das Passwort muss zwischen 8 und 24 Zeichen lang sein.");
            }
            if (!Regex.IsMatch(Passwort, "[A-Z]"))
            {
                ergebnisse.Add("Das Passwort muss mindestens einen Großbuchstaben enthalten.");
            }
            if (!Regex.IsMatch(Passwort, "[a-z]"))
            {
                ergebnisse.Add("Das Passwort muss mindestens einen Kleinbuchstaben enthalten.");
            }
            if (!Regex.IsMatch(Passwort, "[0-9]"))
            {
                ergebnisse.Add("Das Passwort muss mindestens eine Ziffer enthalten.");
            }

            if (ergebnisse.Count == 0)
            {
                return null;
            }
            String meldungstext = String.Join(Environment.NewLine, ergebnisse);
            return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, meldungstext);
        }

        /// <summary>
        /// Builds the confirmation screen: an expander heading, the group name in quotes, an empty
        /// line, then the two explanatory text blocks added below.
        /// </summary>
        private List<BT_AusgabeObjekt> ErzeugeBildschirmausgabeVersandErfolgreich()
        {
            List<BT_AusgabeObjekt> result = new List<BT_AusgabeObjekt>
            {
                BT_BildschirmausgabeFabrik.UeberschriftExpander("Vorgang abgeschlossen", null), 
                BT_BildschirmausgabeFabrik.Ueberschrift($@"Ihr Auftrag für die Gruppe ""{Gruppenname}"" wurde entgegen genommen."),
                BT_BildschirmausgabeFabrik.LeerZeile()
            };

            var meldung = "Die angeforderten Angebote werden auf dem Server berechnet. " +
                          "Sie können die BT4all schließen bzw. weitere Angebote berechnen. " +
                          "Sobald die Ergebnisse vorliegen erhalten Sie eine E-Mail mit einem Downloadlink bzw. einer Fehlermeldung.";

            var meldung2 = "Die Ergebnisse werden aus Datenschutzgründen in Form einer verschlüsselten Zip-Datei geliefert. " +
                           "Um diese Datei zu öffnen brauchen Sie ein Zip-Programm, das mit AES-256 verschlüsselten Archiven umgehen kann. " +
                           "Auf von der NÜRNBERGER gestellten Rechnern, ist hierfür das Programm 7-Zip vorinstalliert.";

            result.Add(BT_BildschirmausgabeFabrik.Ueberschrift(meldung));
            result.Add(BT_BildschirmausgabeFabrik.Ueberschrift(meldung2));

            return result;
        }

        /// <summary>
        /// Calls to this method are kept only when the DEBUG symbol is defined. It fills only empty
        /// fields and sets the repeat fields to the same value, so the equality checks in
        /// CheckEingaben pass.
        /// </summary>
        [Conditional("DEBUG")]
        private void SetzeWerteInDebug()
        {
            if (String.IsNullOrEmpty(EmailEmpfaenger))
            {
                EmailEmpfaenger = EmailEmpfaengerWdh = "q@q.qq";
            }
            if (String.IsNullOrEmpty(Gruppenname))
            {
                Gruppenname = "Gruppe";
            }
            if (String.IsNullOrEmpty(Passwort))
            {
                Passwort = PasswortWdh = "Test1234";
            }
        }

        /// <summary>
        /// Also compiled in only under DEBUG; when the target folder exists, it copies the archive
        /// there with overwrite and then deletes the source. The file name is Gruppenname plus
        /// ".zip" with invalid file-name characters removed. An empty group name gives ".zip",
        /// which is prefixed to "Neu.zip". Any exception is swallowed, so the note is added only
        /// after both copy and delete succeeded.
        /// </summary>
        [Conditional("DEBUG")]
        private void KopiereArchivDebug(String quelle, List<BT_ErfassungsfeldInfo> meldungen)
        {
            String zielOrdner = @"C:\Users\Public\Documents\GAN Ergebnisse";
            if (Directory.Exists(zielOrdner))
            {
                try
                {
                    String zielDateiname = Gruppenname + ".zip";
                    foreach (Char c in Path.GetInvalidFileNameChars())
                    {
                        zielDateiname = zielDateiname.Replace(c.ToString(), "");
                    }
                    if (zielDateiname.StartsWith("."))
                    {
                        zielDateiname = zielDateiname.Insert(0, "Neu");
                    }
                    String ziel = Path.Combine(zielOrdner, zielDateiname);
                    File.Copy(quelle, ziel, true);
                    File.Delete(quelle);
                    String meldungstext = "Das ZIP-Archiv wurde in " + zielOrdner + " kopiert.";
                   meldungen.Add(BT_ErfassungsfeldFabrik.InfoHinweis(meldungstext));
                }
                catch
                {
                    // mach mal nix
                }
            }
        }

        /// <summary>
        /// Builds the general tab from the user-control group of BT_BasisOF and the
        /// implementation-route group, both passed through BavOF.KopfEfiFuerTouchDrueberBauen
        /// before becoming its children.
        /// </summary>
        public BT_ErfassungsfeldInfo GetTabAllgemein()
        {
            BT_ErfassungsfeldInfo result = new BT_ErfassungsfeldInfo(KeyTabAllgemein);
            List<BT_ErfassungsfeldInfo> efis = new List<BT_ErfassungsfeldInfo>();
            efis.Add(BT_BasisOF.GetGruppeBenutzersteuerung());
            efis.Add(GetGruppeDurchfuehrungsweg());
            result.KindInfos.AddRange(BavOF.KopfEfiFuerTouchDrueberBauen(efis));
            return result;
        }

        #region GruppeDurchführungsweg
        /// <summary>
        /// Besides building the group, this switches off SteuerlicheAnalyse on AnalyseDaten
        /// whenever the tab is built and AnalyseDaten exists.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeDurchfuehrungsweg()
        {
            BT_ErfassungsfeldInfo result = new BT_ErfassungsfeldInfo(KeyGruppeDurchfuehrungsweg, AnzeigetextGruppeDurchfuehrungsweg);
            BT_BavSerienEfi.EfiDurchfuehrungswege(AktuellerBenutzer).AddTo(result, GetWertAllgmein, SetWertAllgemein, true);
            var analyseDaten = AnalyseDaten;
            if (analyseDaten != null)
            {
                analyseDaten.SteuerlicheAnalyse = false;
            }
            return result;
        }

        /// <summary>
        /// Maps the Durchfuehrungsweg enum to the option key shown in the field;
        /// Unterstuetzungskasse yields a different key when IstAuslagerung is set. Enum values not
        /// listed fall through to break and, like unknown keys, return null.
        /// </summary>
        private Object GetWertAllgmein(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "Durchfuehrungsweg":
                    switch (Durchfuehrungsweg)
                    {
                        case BT_ST_Durchfuehrungsweg.Direktversicherung:
                            return "Direktversicherung";
                        case BT_ST_Durchfuehrungsweg.Pensionskasse:
                            return "Pensionskasse";
                        case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
                            if (IstAuslagerung)
                            {
                                return "RueckdeckungRaldator";
                            }
                            return "Unterstuetzungskasse";
                        case BT_ST_Durchfuehrungsweg.Direktzusage:
                            return "RueckdeckungPZ";
                        case BT_ST_Durchfuehrungsweg.PensionsfondsExtern:
                            return "RueckdeckungTaldazaL";
                    }
                    break;
                case "steuern":
                    // The bool is returned boxed as Object.
                    return IstSteuerlicheBetrachtungGewuenscht;
            }
            return null;
        }
        #endregion
    }
}
