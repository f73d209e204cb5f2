/*
 * Turns a series of employee rows into individual company-pension offers and one group offer. CSV
 * headers and values are cleaned, checked for required columns and written into the application
 * through BT_CSVReaderWriter. For each row, default values are applied, outsourcing financing is
 * set up, the formal check runs, and a temporary PDF is printed, read into memory and deleted. A
 * single BT_SerienLogging instance gathers hints and errors from every step, and an error logged
 * earlier blocks the later print and CalneDex steps. Excel and group print requests are flag enums
 * stored as text in the technical data under fixed keys; the constructor loads them after Init has
 * applied the defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.LebenBasis;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    /// <summary>
    /// Wraps one business transaction per instance and adds series handling on top of BT_BAV. The
    /// public Try methods return false instead of throwing and record the reasons in Logger, so
    /// callers should read the logger after each call. Calls that fetch Produkt each run
    /// BavProdukt() again instead of keeping a cached object.
    /// </summary>
    public class BT_BavSerienangebotBasis : BT_BAV
    {
        #region Konstruktor und Sonstiges

        public const String AnzeigetextAuswahlAktiver = "Aktiver";
        public const String AnzeigetextAuswahlAusgeschiedener = "Ausgeschiedener";
        public const String AnzeigetextAuswahlRentner = "Rentner";
        public const String AnzeigetextAuswahlHinterbliebener = "Hinterbliebener";

        /// <summary>
        /// Created once per instance and handed to BT_CSVReaderWriter as well, so CSV, check and
        /// print errors all land in one place. Both print gating (EnthaeltFehler before printing)
        /// and TryErzeugeCalneDexDatei depend on what earlier steps logged here.
        /// </summary>
        private BT_SerienLogging logging = new BT_SerienLogging();

        /// <summary>
        /// Init has to run first so that the module name and the normalised application exist
        /// before the stored flags are read. Each flag set is loaded only when its key holds
        /// non-blank text; otherwise the property keeps its default value.
        /// </summary>
        public BT_BavSerienangebotBasis(BT_Geschaeftsvorgang daten) : base(daten) {

            Init();

            // Dokumentanforderung lesen
            if (HatGruppendruckanforderungen())
                LadeGruppendruckanforderungen();

            // Dokumentanforderung lesen
            if (HatExcelAnforderungen())
                LadeExcelanforderungen();
        }

        /// <summary>
        /// Die Anforderung der Excel-Dokument
        /// </summary>
        public BT_GanExcelDruckanforderung ExcelDruckanforderung
        {
            get;
            set;
        }

        /// <summary>
        /// Die Anforderung der Gruppendruck-Dokumente
        /// </summary>
        public BT_GruppendruckanforderungPdf GruppenDruckanforderung
        {
            get;
            set;
        }

        /// <summary>
        /// Die Dokumentanforderungen, die nicht in der Root-BT_Datei stehen, sondern in der BT_Guser-Datei.
        /// </summary>
        public List<BT_Dokumentanforderung> Gruppendokumentanforderungen
        {
            // Builds a new list on every read, adding one PDF request for each group flag that is
            // set, in the fixed order of the checks below. With no flags set the result is empty.
            // The first two requests name pages by enum and are created by the insurer; the rest
            // refer to existing insurer documents by literal ID.
            get
            {
                List<BT_Dokumentanforderung> liste = new List<BT_Dokumentanforderung>();

                // HatDruckanforderung needs every bit of the given flag to be set, so a combined
                // flag would match only if all of its parts were requested.
                if (HatDruckanforderung(BT_GruppendruckanforderungPdf.BavGruppenangebot))
                {
                    // The nested initialisers add to the existing DokumentID and ArtID collections
                    // of the new request instead of assigning new ones, so those collections must
                    // be created by the BT_Dokumentanforderung constructor.
                    liste.Add(new BT_Dokumentanforderung
                    {
                        DokumentID = { BT_Enumerationen.SeitenID.BavGruppenangebot.ToString() },
                        ArtID = { BT_ST_DokumentartID.PDF },
                        Dokumentquelle = BT_ST_Dokumentquelle.VU_erstellt
                    });
                }
                if (HatDruckanforderung(BT_GruppendruckanforderungPdf.VeraenderungsmeldungGruppenvertrag))
                {
                    liste.Add(new BT_Dokumentanforderung
                    {
                        DokumentID = { BT_Enumerationen.SeitenID.Veraenderungsmeldung_Bav.ToString() },
                        ArtID = { BT_ST_DokumentartID.PDF },
                        Dokumentquelle = BT_ST_Dokumentquelle.VU_erstellt
                    });
                }
                // From this check on, the source switches to VU_vorhanden, because these requests
                // name existing documents by literal ID rather than by a page enum.
                if (HatDruckanforderung(BT_GruppendruckanforderungPdf.Beitrittserklaerung))
                {
                    liste.Add(new BT_Dokumentanforderung
                    {
                        DokumentID = { "BA644" },
                        ArtID = { BT_ST_DokumentartID.PDF },
                        Dokumentquelle = BT_ST_Dokumentquelle.VU_vorhanden
                    });
                }
                if (HatDruckanforderung(BT_GruppendruckanforderungPdf.BeratungsbogenArbeitgeber))
                {
                    liste.Add(new BT_Dokumentanforderung
                    {
                        DokumentID = { "BA871" },
                        ArtID = { BT_ST_DokumentartID.PDF },
                        Dokumentquelle = BT_ST_Dokumentquelle.VU_vorhanden
                    });
                }
                if (HatDruckanforderung(BT_GruppendruckanforderungPdf.GruppenantragDv))
                {
                    liste.Add(new BT_Dokumentanforderung
                    {
                        DokumentID = { "BA115" },
                        ArtID = { BT_ST_DokumentartID.PDF },
                        Dokumentquelle = BT_ST_Dokumentquelle.VU_vorhanden
                    });
                }
                if (HatDruckanforderung(BT_GruppendruckanforderungPdf.GruppenantragPk))
                {
                    liste.Add(new BT_Dokumentanforderung
                    {
                        DokumentID = { "BA886" },
                        ArtID = { BT_ST_DokumentartID.PDF },
                        Dokumentquelle = BT_ST_Dokumentquelle.VU_vorhanden
                    });
                }
                if (HatDruckanforderung(BT_GruppendruckanforderungPdf.Gebuehrenordnung))
                {
                    liste.Add(new BT_Dokumentanforderung
                    {
                        DokumentID = { "BA652" },
                        ArtID = { BT_ST_DokumentartID.PDF },
                        Dokumentquelle = BT_ST_Dokumentquelle.VU_vorhanden
                    });
                }
                if (HatDruckanforderung(BT_GruppendruckanforderungPdf.AllgemeinerLeistungsplan))
                {
                    liste.Add(new BT_Dokumentanforderung
                    {
                        DokumentID = { "BA641" },
                        ArtID = { BT_ST_DokumentartID.PDF },
                        Dokumentquelle = BT_ST_Dokumentquelle.VU_vorhanden
                    });
                }
                if (HatDruckanforderung(BT_GruppendruckanforderungPdf.SchweigepflichtEnentbindungserklaerung))
                {
                    liste.Add(new BT_Dokumentanforderung
                    {
                        DokumentID = { "Y421" },
                        ArtID = { BT_ST_DokumentartID.PDF },
                        Dokumentquelle = BT_ST_Dokumentquelle.VU_vorhanden
                    });
                }
                if (HatDruckanforderung(BT_GruppendruckanforderungPdf.SepaLastschrift))
                {
                    liste.Add(new BT_Dokumentanforderung
                    {
                        DokumentID = { "X950" },
                        ArtID = { BT_ST_DokumentartID.PDF },
                        Dokumentquelle = BT_ST_Dokumentquelle.VU_vorhanden
                    });
                }

                return liste;
            }
        }

        /// <summary>
        /// Die Instanz des Loggers
        /// </summary>
        public BT_SerienLogging Logger
        {
            get
            {
                return logging;
            }
        }

        /// <summary>
        /// Das Logo (kein Duplikat; sonst muesste es gestreamt werden)
        /// </summary>
        public Bitmap Logo
        {
            get
            {
                // Chooses the resource bitmap by execution path. Direktversicherung, Direktzusage
                // and the internal support fund share one logo. The external support fund and the
                // external pension fund each have their own.
                switch (Durchfuehrungsweg)
                {
                    case BT_ST_Durchfuehrungsweg.Direktversicherung:
                    case BT_ST_Durchfuehrungsweg.Direktzusage:
                    case BT_ST_Durchfuehrungsweg.UnterstuetzungskasseIntern:
                        return ExcelResourcen.Logo_Leben;
                    case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
                        return ExcelResourcen.Logo_Ukasse;
                    case BT_ST_Durchfuehrungsweg.PensionsfondsExtern:
                        return ExcelResourcen.Logo_Pensionsfonds;
                }
                // Reached for Pensionskasse and for any value not listed, so callers have to
                // handle a missing logo.
                return null;
            }
        }

        /// <summary>
        /// Each read calls BavProdukt() and creates BAV when it is null, so code below can write to
        /// Produkt.BAV directly. Zusage, Auslagerung and the deeper objects are not created here.
        /// </summary>
        protected BT_Produkt Produkt
        {
            get
            {
                var produkt = BavProdukt();
                if (produkt.BAV == null)
                {
                    produkt.BAV = new SYRIVO.Net.DM.Bipro.Leben.BT_BAV();
                }
                return produkt;
            }
        }

        /// <summary>
        /// Eine Kennzeichnung dafür, dassauslauf eine XML-Datei stehen soll. Dies ist abhängig vom Verwendeten Zugriffsmechanismus
        /// </summary>
        public bool MitXmlDatensatz
        {
            // True only when the intermediary in Daten has the special developer password. It
            // decides whether the print methods also read the generated print XML and whether
            // group print errors are logged.
            get { return this.Daten.HatVermittlerBesonderesPasswortFuerEntwickler(); }
        }

        #region Auslagerung
        /// <summary>
        /// Der Status
        /// </summary>
        public override bool IstAuslagerung
        {
            // Answers the base-class outsourcing question from the product attribute, so
            // IstAuslagerung and istAuslagerung always give the same value.
            get { return istAuslagerung; }
        }

        /// <summary>
        /// Der Status
        /// </summary>
        public bool istAuslagerung
        {
            // A missing FirmenProdukt counts as no outsourcing. The attribute list itself is used
            // without a null check.
            get
            {
                return Produkt.FirmenProdukt != null && Produkt.FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.AuslagerungGewuenscht);
            }
            protected set
            {
                // Setting true creates FirmenProdukt when needed and adds the attribute only if it
                // is absent, so repeated sets leave a single entry. Setting false removes every
                // occurrence but keeps the FirmenProdukt object.
                if (value == true)
                {
                    if (Produkt.FirmenProdukt == null)
                    {
                        Produkt.FirmenProdukt = new BT_FirmenProdukt();
                    }
                    if (!Produkt.FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.AuslagerungGewuenscht))
                    {
                        Produkt.FirmenProdukt.FirmenProduktAttribut.Add(BT_ST_FirmenProduktAttribut.AuslagerungGewuenscht);
                    }
                }
                else
                {
                    if (Produkt.FirmenProdukt != null)
                    {
                        Produkt.FirmenProdukt.FirmenProduktAttribut.RemoveAll(x => x == BT_ST_FirmenProduktAttribut.AuslagerungGewuenscht);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Gibt an, ob das Logo in der Listenanmeldung getauscht werden muss (externe Unterstützungskasse oder Pensionsfonds)
        /// </summary>
        public bool MussLogoInListenanmeldungTauschen()
        {
            // Unterstuetzungskasse here means the external fund. UnterstuetzungskasseIntern
            // returns false, like every other path.
            return Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse || Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.PensionsfondsExtern;
        }
        /// <summary>
        /// Der Name des CALNEDEX-Navigationsfensters, der nach dem Einlesen des CALNEDEX-Dokumentes angezeigt wird
        /// </summary>
        /// <returns></returns>
        private string GetNavigationsstring()
        {
            // Uses the same single-offer module that TryErzeugeDruckausgabe switches to while
            // printing, so the navigation name and the printed module match.
            return BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(GetModulEinzelangebot());
        }

        /// <summary>
        /// Liefert das Modul für das Einzelangebot (in Abhängigkeit der Durchführungsart)
        /// </summary>
        /// <returns></returns>
        private Modul GetModulEinzelangebot()
        {
            // Only the external support fund depends on outsourcing. For example,
            // Unterstuetzungskasse with the AuslagerungGewuenscht attribute maps to
            // BAV_Auslagerung, and without it to BAV_Unterstützungskasse, the same module the
            // internal fund gets.
            switch (Durchfuehrungsweg)
            {
                case BT_ST_Durchfuehrungsweg.Direktzusage:
                    return Modul.BAV_Pensionszusage;
                case BT_ST_Durchfuehrungsweg.PensionsfondsExtern:
                    return Modul.BAV_Auslagerung;
                case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
                    if (IstAuslagerung)
                    {
                        return Modul.BAV_Auslagerung;
                    }
                    else
                    {
                        return Modul.BAV_Unterstützungskasse;
                    }
                case BT_ST_Durchfuehrungsweg.Direktversicherung:
                    return Modul.BAV_Direktversicherung;
                case BT_ST_Durchfuehrungsweg.Pensionskasse:
                    return Modul.BAV_Pensionskasse;
                case BT_ST_Durchfuehrungsweg.UnterstuetzungskasseIntern:
                    return Modul.BAV_Unterstützungskasse;
                default:
                    // Unlisted paths return the enum's default value rather than raising an error.
                    return default(Modul);
            }
        }

        /// <summary>
        /// Operationen, die bei jedem Neuladen geändert werden müssen
        /// </summary>
        private void Init()
        {
            // The group-offer module is the resting state. TryErzeugeDruckausgabe switches to the
            // single-offer module only around the print call and then sets this value again. The
            // logging application name is copied from it here and is not updated by those
            // switches.
            this.Daten.Modulname = Modul.BAV_Gruppenangebot.ToString();
            Log4BT.Applikation = this.Daten.Modulname;
            // Runs on every construction, so a freshly loaded application is normalised before the
            // request flags are read from it.
            SetzeStandardwerte();
        }
        #endregion

        #region TryParse

        #region CSV

        /// <summary>
        /// Both arrays are cleaned in place, so the caller sees the filtered strings afterwards.
        /// werte is indexed by the header count. Any exception, for example from a shorter werte
        /// array or a null entry, returns false without a log entry. The row is written into the
        /// application only when the completeness check passes.
        /// </summary>
        public bool TryParseCSVDaten(string[] ueberschriften, string[] werte)
        {
            try
            {
                for (int i = 0; i < ueberschriften.Length; i++)
                {
                    // Character code 129 is removed from headers and values, and values also lose
                    // the euro sign. For example "1.200 €" becomes "1.200 " with its space kept.
                    ueberschriften[i] = new string(ueberschriften[i].Where(x => x != 129).ToArray());
                    werte[i] = new string(werte[i].Where(x => x != 129 && x != '€').ToArray());
                }

                bool istVollstaendig = this.IstVollstaendig(ueberschriften, werte);
                if (istVollstaendig)
                {
                    // The writer fills Antrag from this row and reports its own problems through
                    // the shared logger.
                    BT_CSVReaderWriter writer = new BT_CSVReaderWriter(Antrag, logging);
                    writer.CSVStreamsSchreiben(ueberschriften, werte);
                }
                return istVollstaendig;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Makes one pass over the headers. Each known required header is marked as present, and a
        /// row error is logged when its value is blank. After the loop, a fatal error is logged for
        /// each required header that never appeared. Unknown headers are ignored, and a duplicated
        /// header is checked once per occurrence.
        /// </summary>
        private bool IstVollstaendig(string[] ueberschriften, string[] werte)
        {
            bool feldVollstaendig = true;

            // Existieren die Pflichtfelder? (sind mitunter optional)
            bool ex_Name = false;
            bool ex_Geburtsdatum = false;
            bool ex_Geschlecht = false;
            bool ex_Vorgabewert = false;
            bool ex_GeburtsdatumMitversPerson = false;
            bool ex_GeschlechtMitversPerson = false;

            // Welche sind pflicht(die beiden Bestandsangaben für die Mitversicherte Person)
            bool pflicht_GeburtsdatumMitversPerson = this.Produkt.GetHauptVersicherung().Produktattribut.Contains(BT_ST_Produktattribut.ParitaetischeFinanzierung);
            bool pflicht_GeschlechtMitversPerson = pflicht_GeburtsdatumMitversPerson;

            // Es muss für jedes gefundene Pflichtfeld geprüft werden, ob es einen Wert enthält
            for (int i = 0; i < ueberschriften.Length; i++)
            {
                // Matching is exact and case-sensitive, so a header written as "name" or "Name "
                // is not recognised and triggers the fatal missing-header message below.
                switch (ueberschriften[i])
                {
                    case "Name":
                        ex_Name = true;
                        if (string.IsNullOrWhiteSpace(werte[i]))
                        {
                            // LeseWert only labels the log entry with row number and names. The
                            // surname argument is empty here because the surname is the missing
                            // field.
                            logging.FehlerLoggen("Der Name der Versicherten Person fehlt", LeseWert("Lfd. Nr.", ueberschriften, werte), "", LeseWert("Vorname", ueberschriften, werte));
                            feldVollstaendig = false;
                        }
                        break;
                    case "Geburtsdatum":
                        ex_Geburtsdatum = true;
                        if (string.IsNullOrWhiteSpace(werte[i]))
                        {
                            logging.FehlerLoggen("Das Geburtsdatum der Versicherten Person fehlt", LeseWert("Lfd. Nr.", ueberschriften, werte), LeseWert("Name", ueberschriften, werte), LeseWert("Vorname", ueberschriften, werte));
                            feldVollstaendig = false;
                        }
                        break;
                    case "Geschlecht":
                        ex_Geschlecht = true;
                        if (string.IsNullOrWhiteSpace(werte[i]))
                        {
                            logging.FehlerLoggen("Das Geschlecht der Versicherten Person fehlt", LeseWert("Lfd. Nr.", ueberschriften, werte), LeseWert("Name", ueberschriften, werte), LeseWert("Vorname", ueberschriften, werte));
                            feldVollstaendig = false;
                        }
                        break;
                    case "Vorgabewert":
                        ex_Vorgabewert = true;
                        if (string.IsNullOrWhiteSpace(werte[i]))
                        {
                            logging.FehlerLoggen("Der Vorgabewert fehlt", LeseWert("Lfd. Nr.", ueberschriften, werte), LeseWert("Name", ueberschriften, werte), LeseWert("Vorname", ueberschriften, werte));
                            feldVollstaendig = false;
                        }
                        break;
                    // Both spellings, with and without a space, are accepted for the second
                    // person's columns.
                    case "VP2 Geburtsdatum":
                    case "VP2Geburtsdatum":
                        ex_GeburtsdatumMitversPerson = true;
                        // Without the paritaetic attribute, a blank value in this column is
                        // accepted.
                        if (pflicht_GeburtsdatumMitversPerson && string.IsNullOrWhiteSpace(werte[i]))
                        {
                            logging.FehlerLoggen("Das Geburtsdatum der Mitversicherten Person fehlt", LeseWert("Lfd. Nr.", ueberschriften, werte), LeseWert("VP2 Name", ueberschriften, werte), LeseWert("VP2 Vorname", ueberschriften, werte));
                            feldVollstaendig = false;
                        }
                        break;
                    case "VP2 Geschlecht":
                    case "VP2Geschlecht":
                        ex_GeschlechtMitversPerson = true;
                        if (pflicht_GeschlechtMitversPerson && string.IsNullOrWhiteSpace(werte[i]))
                        {
                            logging.FehlerLoggen("Das Geschlecht der Mitversicherten Person fehlt", LeseWert("Lfd. Nr.", ueberschriften, werte), LeseWert("VP2 Name", ueberschriften, werte), LeseWert("VP2 Vorname", ueberschriften, werte));
                            feldVollstaendig = false;
                        }
                        break;
                }
            }

            // fehlt ein Pflichtfeld komplett?
            if (!ex_Name)
            {
                logging.FatalerFehlerLoggen("Die Überschrift 'Name' für die Eingabe des Namens der Versicherten Person wurde nicht gefunden");
            }
            if (!ex_Geburtsdatum)
            {
                logging.FatalerFehlerLoggen("Die Überschrift 'Geburtsdatum' für die Eingabe des Geburtsdatums der Versicherten Person wurde nicht gefunden");
            }
            if (!ex_Geschlecht)
            {
                logging.FatalerFehlerLoggen("Die Überschrift 'Geschlecht' für die Eingabe des Geschlechts der Versicherten Person wurde nicht gefunden");
            }
            if (!ex_Vorgabewert)
            {
                logging.FatalerFehlerLoggen("Die Überschrift 'Vorgabewert' für die Eingabe des Vorgabewerts wurde nicht gefunden");
            }
            if (pflicht_GeburtsdatumMitversPerson && !ex_GeburtsdatumMitversPerson)
            {
                logging.FatalerFehlerLoggen("Die Überschrift 'VP2 Geburtsdatum' für die Eingabe des Geburtsdatums der Mitversicherten Person wurde nicht gefunden");
            }
            if (pflicht_GeschlechtMitversPerson && !ex_GeschlechtMitversPerson)
            {
                logging.FatalerFehlerLoggen("Die Überschrift 'VP2 Geschlecht' für die Eingabe des Geschlechts der Mitversicherten Person wurde nicht gefunden");
            }

            // fehlt eine Überschrift?
            bool istVollstaendig = feldVollstaendig && ex_Name && ex_Geburtsdatum && ex_Geschlecht && ex_Vorgabewert && (!pflicht_GeburtsdatumMitversPerson || (ex_GeburtsdatumMitversPerson && ex_GeschlechtMitversPerson));
            return istVollstaendig;
        }

        /// <summary>
        /// Returns the value under the first exactly matching header, or an empty string when no
        /// header matches. It is used only to label log entries, never for validation.
        /// </summary>
        private string LeseWert(string ueberschrift, string[] ueberschriften, string[] werte)
        {
            for (int i = 0; i < ueberschriften.Length; i++)
            {
                if (ueberschriften[i] == ueberschrift)
                {
                    return werte[i];
                }
            }
            return string.Empty;
        }
        #endregion

        #endregion

        #region TryErzeugen
        /// <summary>
        /// Erzeugt Druckausgabe (PDF) sowie (optional) eine xml-Datei
        /// </summary>
        /// <returns>False im Fehlerfall; loggt entsprechend</returns>
        public bool TryErzeugeDruckausgabe(out Byte[] pdfByteArray, out String dateiname, out Byte[] xmlByteArray)
        {
            // The out values start as null. dateiname is assigned early and keeps its value even
            // when the method later returns false.
            pdfByteArray = null;
            xmlByteArray = null;
            dateiname = null;
            String dateinameMitPfad = String.Empty;
            try
            {
                // The name contains a new GUID, so each call writes a separate temporary PDF. The
                // finally block deletes it again.
                dateiname = GeneriereDateiname();
                dateinameMitPfad = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, dateiname);
                bool korrekturloescht = EntferneKorrekturhinweisBeruf();// hat speziell mit Löschungen von Sammlungen zu tun. Wenn in der Sammlung einmal ein Berufshinweis stand, wird dieser überschrieben, wenn der Datensatz ein zweites Mal bearbeitet wird.
                // Defaults are applied again after the suffix removal, so the print uses the
                // current commitment date, outsourcing objects, tariff text and employer link.
                SetzeStandardwerte();
                BT_Elementarprodukt hauptVersicherung = this.Produkt.GetHauptVersicherung();
                hauptVersicherung.Tarifgeneration = AktuelleTarifgeneration;      // dies ist bewusst nicht in SetzeStandardwerte() wegen der Kompatibilität
                // Tarif-Kennzeichnung
                LebenBasis.BT_LebenBasis.TarifKennzeichen.SetzeTkz(Produkt, this.Daten);

                // SetzeStandardwerte has just created Zusage, Auslagerung and a new PastService
                // whenever outsourcing is wished, so the chained writes below find those objects.
                if (this.istAuslagerung)
                {
                    /***************************************
                     * (2) externe Finanzierung
                     * TALDAZA-Finanzierung
                     **************************************/
                    this.Produkt.BAV.Zusage.Auslagerung.AuslagerungTaldaza = BT_ST_FinanzierungTaldaza.ExterneFinanzierung;
                    // For the external pension fund, RALDATOR financing and its flag are cleared
                    // before the surplus lookup, and TALDAZA financing is rebuilt from scratch.
                    if (this.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.PensionsfondsExtern)
                    {
                        //  da gibt es die Besonderheit der Obergrenze, deshalb zunächst mal die BV prüfen
                        this.Produkt.BAV.Zusage.Auslagerung.FinanzierungRaldator = null;
                        this.Produkt.BAV.Zusage.Auslagerung.AuslagerungRaldator = false;
                        // This is evaluated only after the RALDATOR financing has been cleared above,
                        // so the surplus lookup sees the contract without that financing.
                        var ueberschussInfo = BT_UeberschussInfo.CreateSerienAngebotBAV(this.Produkt, null);
                        // Replacing any earlier TALDAZA financing means Kapitalanlagestrategie
                        // stays unset when none of the three cases below matches.
                        this.Produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza = new BT_FinanzierungTaldaza();
                        // nur wenn keine UEI gefunden worden ist (BuT01743 -> uinfo), 
                        // UND in der Bipro-Hauptversicherung die richtige Verwendung ausgewählt wird (BuT50530)
                        if (ueberschussInfo == null && hauptVersicherung.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.DynamischeBonusrente_14)
                        {
                            this.Produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie = BT_ST_Anlagestrategie.FondsgebundenePolice;
                        }
                        else if (ueberschussInfo != null && ueberschussInfo.Schluessel == BT_UeberschussInfo.Modell_KS.Schluessel)
                        {
                            this.Produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie = BT_ST_Anlagestrategie.FondsgebundenePolice;
                        }
                        else if (ueberschussInfo != null && (ueberschussInfo.Schluessel == BT_UeberschussInfo.Modell_KR.Schluessel
                            || ueberschussInfo.Schluessel == BT_UeberschussInfo.Modell_KRI.Schluessel))
                        {
                            this.Produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie = BT_ST_Anlagestrategie.GarantiegebundenePolice;
                        }
                    }
                    else if (this.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse)
                    {
                        // For an outsourced external support fund, TALDAZA financing is removed,
                        // the past-service transfer of active members is chosen, and the
                        // entitlement date is taken from the main insurance start.
                        this.Produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza = null;
                        this.Produkt.BAV.Zusage.Auslagerung.AuslagerungTaldaza = BT_ST_FinanzierungTaldaza.ÜbertragungPastService_Aktivenbestand;
                        this.Produkt.BAV.Zusage.Auslagerung.PastService.AnwartschaftPer_DateTime = hauptVersicherung.Beginn_DateTime;
                    }
                }
                /****************
                 * Hinweise/Fehler
                 ****************/
                IEnumerable<IBT_Meldung> errorList = null;
                // Both lists stay null when the print is skipped. The success test below then
                // still sees the document request count and returns false when nothing was
                // requested.
                List<IBT_Meldung> pruefung = null;
                // A print is attempted only when this logger holds no error yet and at least one
                // document is requested. An error from the CSV step therefore suppresses the print
                // for the row.
                if (!logging.EnthaeltFehler && Daten.Dokumentanforderung.Count > 0)
                {
                    try
                    {
                        /* Meldungen anzeigen, falls formale Pruefung nicht erfolgreich */
                        pruefung = Pruefen(true);
                        // Fehler
                        if (pruefung == null || pruefung.Count(x => x.ArtID == BT_ST_Meldungsart.Fehler) == 0)
                        {
                            // ohne Fehler kann erzeugt werden
                            Daten.Modulname = GetModulEinzelangebot().ToString();
                            errorList = ErzeugeDruckausgabe(dateinameMitPfad);
                            Daten.Modulname = Modul.BAV_Gruppenangebot.ToString();
                        }
                        if (pruefung != null && pruefung.Count > 0)
                        {
                            // Hinweise
                            for (int i = 0; i < pruefung.Count; i++)
                            {
                                // Only hints are logged as hints. Every other message type is
                                // logged as an error, labelled with row number and insured names.
                                if (pruefung[i].ArtID == BT_ST_Meldungsart.Hinweis)
                                {
                                    logging.HinweisLoggen(pruefung[i].Text, BT_Sammlung.GetLaufendeNummer(Antrag), VersichertePerson.Name, VersichertePerson.Vorname);
                                }
                                else
                                {
                                    logging.FehlerLoggen(pruefung[i].Text, BT_Sammlung.GetLaufendeNummer(Antrag), VersichertePerson.Name, VersichertePerson.Vorname);
                                }
                            }
                        }
                        // Print messages with blank text are not logged, but they still count in
                        // errorList.Any() below and make the method return false.
                        if (errorList != null)
                        {
                            foreach (var item in errorList)
                            {
                                if (!String.IsNullOrWhiteSpace(item.Text))
                                {
                                    logging.FehlerLoggen(item.Text, BT_Sammlung.GetLaufendeNummer(Antrag), VersichertePerson.Name, VersichertePerson.Vorname);
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // Exceptions from checking or printing are logged against the row here and
                        // are not rethrown.
                        logging.FehlerLoggen(exception.Message, BT_Sammlung.GetLaufendeNummer(Antrag), VersichertePerson.Name, VersichertePerson.Vorname);
                    }
                }
                // The occupation suffix is restored whether the print succeeded or not, provided
                // no exception reached the outer catch before this line.
                if (korrekturloescht)
                {
                    SetKorrekturhinweisBeruf();
                }
                // Success needs no print messages, no error from the check, and at least one
                // document request. For example, one hint and an empty print result pass, while a
                // single error fails.
                if ((errorList == null || !errorList.Any()) && (pruefung == null || !pruefung.Any(x => x.ArtID == BT_ST_Meldungsart.Fehler)) && Daten.Dokumentanforderung.Count > 0)
                {
                    pdfByteArray = File.ReadAllBytes(dateinameMitPfad);
                    if (MitXmlDatensatz)
                    {
                        // The XML is read only for developer access (MitXmlDatensatz), from the
                        // file path held by BlLeben.
                        xmlByteArray = File.ReadAllBytes(this.BlLeben.dateiLetzteErzeugteDruckXML);
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exception)
            {
                // entweder Exceptions wurden an dieser Stelle schon geloggt
                // oder hier werden die unerwarteten Exceptions geloggt
                String versichertePersonName = String.Empty;
                String versichertePersonVorname = String.Empty;
                String vertragsnummer = String.Empty;
                BT_Person versichertePerson = VersichertePerson;
                if (versichertePerson != null)
                {
                    versichertePersonName = versichertePerson.Name;
                    versichertePersonVorname = versichertePerson.Vorname;
                }
                vertragsnummer = BT_Sammlung.GetLaufendeNummer(Antrag);
                logging.FehlerLoggen(exception.Message, vertragsnummer, versichertePersonName, versichertePersonVorname);
                return false;
            }
            finally
            {
                // The temporary PDF is removed on every path, including after it was read into
                // memory. If the exception came before the path was built, the path is empty and
                // File.Exists returns false.
                if (File.Exists(dateinameMitPfad))
                {
                    File.Delete(dateinameMitPfad);
                }
            }
            return true;
        }

        /// <summary>
        /// Erzeugt die SYRIVO-net-Datei
        /// </summary>
        /// <param name="dateiInhalt">Bytes der Datei</param>
        /// <returns>False im Fehlerfall; loggt entsprechend</returns>
        public bool TryErzeugeCalneDexDatei(out Byte[] dateiInhalt)
        {
            dateiInhalt = null;
            // Refuses to build the file once the shared logger holds errors from any earlier step
            // of this row.
            if (Logger.EnthaeltFehler)
            {
                return false;
            }
            Boolean success;
            CalneDexDateiGenerator generator = new CalneDexDateiGenerator();
            try
            {
                bool korrekturbeigefuegt = false;//Anpassung des Berufes auf Berufsklasse X ist dafür verantwortlich, dass BU-Ausschluss fest eingetragen wird. Nur, wenn jemand die TAA für die Direktzusage öffnet ist der Ausschluss entfernt.
                // Strips the correction suffix in the same way as EntferneKorrekturhinweisBeruf,
                // so the serialised application carries the occupation without it.
                if (this.VersichertePerson.Berufstaetigkeit != null)
                {
                    string beruf = this.VersichertePerson.Berufstaetigkeit.Beruf;
                    if (beruf != null && beruf.EndsWith(" (korrigiert)"))
                    {
                        this.VersichertePerson.Berufstaetigkeit.Beruf = beruf.Substring(0, beruf.Length - " (korrigiert)".Length);
                        korrekturbeigefuegt = true;
                    }
                }
                // Serialises the application after the suffix was removed. The generator works on
                // these bytes, not on the live object.
                Byte[] fileBytesClone = BT_Basis.ToByteArray(this.Antrag);
                // The navigation name comes from GetModulEinzelangebot. The second out value of
                // the generator is discarded.
                success = generator.TryGeneriereCalneDexDatei(fileBytesClone, null, this.GetNavigationsstring(), "Versorgung", out dateiInhalt, out var _);

                // Beruf wird wieder auf alten Wert zurück gesetzt
                if (korrekturbeigefuegt)
                {
                    // Restores the suffix. If serialisation or generation throws, this line is not
                    // reached and the occupation stays without the suffix.
                    this.VersichertePerson.Berufstaetigkeit.Beruf = this.VersichertePerson.Berufstaetigkeit.Beruf + " (korrigiert)";
                }
            }
            catch (Exception)
            {
                return false;
            }
            return success;
        }

        /// <summary>
        /// Erzeugt die Druckausgabe des Gruppendrucks
        /// </summary>
        /// <param name="pdfByteArray"></param>
        /// <param name="xmlByteArray"></param>
        /// <returns></returns>
        public bool TryErzeugeGruppenDruckausgabe(out Byte[] pdfByteArray, out Byte[] xmlByteArray)
        {
            pdfByteArray = null;
            xmlByteArray = null;
            String dateinameMitPfad = null;
            try
            {
                // Uses a fixed file name, so a file left from an earlier group print is deleted
                // before printing.
                dateinameMitPfad = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, "Gruppenangebot.pdf");
                if (File.Exists(dateinameMitPfad))
                {
                    File.Delete(dateinameMitPfad);
                }

                /****************
                 * Hinweise/Fehler
                 * Diese bereits an aufrufender Stelle geloggt. Nur Fehler, bei denen keine zugehörige Person zu finden ist, werden hier noch einmal geloggt
                 ****************/
                IEnumerable<IBT_Meldung> errorList = ErzeugeDruckausgabe(dateinameMitPfad);
                // Any print message makes the group print fail. Only the first message is logged,
                // and only under developer access, because per-person messages were logged by the
                // caller.
                if (errorList != null && errorList.Any())
                {
                    if (MitXmlDatensatz)
                    {
                        logging.FehlerLoggen(errorList.First().Text, "Druck-Ausgabe", "XML-Dokument", "Gruppenangebot");
                    }
                    return false;
                }
                if (File.Exists(dateinameMitPfad))
                {
                    pdfByteArray = File.ReadAllBytes(dateinameMitPfad);
                }
                if (MitXmlDatensatz && File.Exists(dateiLetzteErzeugteDruckXML))
                {
                    xmlByteArray = File.ReadAllBytes(this.dateiLetzteErzeugteDruckXML);
                }
                // Success means a PDF file was actually found. A print without messages that wrote
                // no file still returns false.
                return pdfByteArray != null;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // The fixed-name file is deleted on every path, so the next group print starts
                // without it.
                if (File.Exists(dateinameMitPfad))
                {
                    File.Delete(dateinameMitPfad);
                }
            }
        }

        /// <summary>
        /// Erzeugt die Druckausgabe des Gruppendrucks. Entsteht kein PDF, wird aus den Vertragswerten und der
        /// Listenanmeldung eine Notfallliste (CSV, je Tabelle die Überschriften und dann die Werte) erzeugt.
        /// </summary>
        public bool TryErzeugeGruppenDruckausgabe(out Byte[] pdfByteArray, out Byte[] notfallListe,
            string[] vertragswerteUeberschriften, string[][] vertragswerte,
            string[] listenanmeldungUeberschriften, string[][] listenanmeldung)
        {
            // Tries the plain group print first and discards its XML. The fallback list is built
            // only when that print fails.
            notfallListe = null;
            if (TryErzeugeGruppenDruckausgabe(out pdfByteArray, out Byte[] _))
            {
                return true;
            }
            // Row order is contract headers, contract rows, registration headers, registration
            // rows. For example, headers {A,B}, one row {1,2}, headers {C} and no rows give "A;B",
            // "1;2", "C".
            IEnumerable<string[]> zeilen = new[] { vertragswerteUeberschriften }.Concat(vertragswerte)
                .Concat(new[] { listenanmeldungUeberschriften }).Concat(listenanmeldung);
            // Fields are joined with ";" without quoting, and lines are joined with
            // Environment.NewLine. Encoding.Default uses the code page of the running runtime and
            // system.
            notfallListe = System.Text.Encoding.Default.GetBytes(
                string.Join(Environment.NewLine, zeilen.Select(zeile => string.Join(";", zeile))));
            // Returns false even when the fallback list was built, so callers tell the two failure
            // cases apart by notfallListe being non-null.
            return false;
        }
        #endregion

        #region zeilenweise Einlesen der CSV in Excel
        /// <summary>
        /// Erzeugt aus dem Antrag eine CSV-Zeile
        /// </summary>
        /// <param name="ueberschriften">Die Überschriften der Spalten, deren Werte aus dem Antrag gelesen werden</param>
        /// <returns></returns>
        public string DatenZeileErzeugen(string[] ueberschriften)
        {
            // Works in the reverse direction of TryParseCSVDaten: it reads the values for the
            // given headers from Antrag through the same reader/writer class. The values are
            // joined with ";" in header order.
            BT_CSVReaderWriter writer = new BT_CSVReaderWriter(Antrag, logging);
            string[] inhalt = writer.CSVDatenAusAntragLesen(ueberschriften);
            return string.Join(";", inhalt);
        }
        #endregion


        #region Hilfsmethoden
        #region Druckausgabe
        /// <summary>
        /// With an insured person the result is "Name_Vorname_&lt;guid&gt;.pdf". A null name part
        /// concatenates as empty, so a missing surname gives "_Vorname_&lt;guid&gt;.pdf". Without a
        /// person, "Nicht zuordbar" is directly followed by the GUID, with no separator.
        /// </summary>
        public string GeneriereDateiname()
        {
            String dateiname;
            BT_Person nn = this.VersichertePerson;
            String guid = Guid.NewGuid().ToString();
            if (nn != null)
            {
                dateiname = nn.Name + "_" + nn.Vorname + "_" + guid + ".pdf";
            }
            else
            {
                dateiname = "Nicht zuordbar" + guid + ".pdf";
            }
            return dateiname;
        }
        #endregion


        /// <summary>
        /// Setzt bestimmte Standardwerte aus dem Antrag wieder zurück
        /// </summary>
        protected void SetzeStandardwerte()
        {
            // Normalises the application in a fixed order: commitment date, generation floor for
            // that date, outsourcing objects, tariff text, employer partner and policyholder. It
            // runs from Init and again before each single print.
            var produkt = Produkt;
            var hauptVersicherung = Produkt.GetHauptVersicherung();

            // Sichergehen, dass Zusagedatum besetzt ist
            if (!produkt.BAV.Zusagedatum_DateTime.HasValue)
            {
                // A missing commitment date falls back to the main insurance start, and otherwise
                // to day one of the current month.
                if (hauptVersicherung.Beginn_DateTime.HasValue)
                {
                    produkt.BAV.Zusagedatum_DateTime = hauptVersicherung.Beginn_DateTime;
                }
                else
                {
                    produkt.BAV.Zusagedatum_DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                }
            }

            // Zusagedatum wird abhängig von der Tarifgeneration auf evtl. 2015 gesetzt
            if (produkt.TarifgenerationKurz() >= 28)
            {
                // For tariff generation 28 or later, a commitment date before the constant below
                // is raised to it, and later dates stay as they are.
                if (produkt.BAV.Zusagedatum_DateTime.Value.liegtZeitlichVor(new DateTime(2015, 1, 1)))
                {
                    produkt.BAV.Zusagedatum_DateTime = new DateTime(2015, 1, 1);
                }
            }

            /*****************************************************************
             * Standardangebot BAV zur Durchführung über konzernfremde Kasse
             * (als Einzel-Angebot oder als Serien-Angebot)
             * es soll die höchstmöglichen Leistungen kalkuliert werden (einfaches Quotensplitting Familie)
             ****************************************************************/
            if (istAuslagerung)
            {
                // Zusage and Auslagerung are created when missing. PastService is replaced with a
                // new object on every call, so previously stored past-service values are discarded
                // and only the calculation method is set.
                if (produkt.BAV.Zusage == null)
                {
                    produkt.BAV.Zusage = new BT_Zusage();
                }
                if (produkt.BAV.Zusage.Auslagerung == null)
                {
                    produkt.BAV.Zusage.Auslagerung = new BT_Auslagerung();
                }
                // hardcoded: die Finanzierung TALDAZA junktimmig zum RALDATOR
                this.Produkt.BAV.Zusage.Auslagerung.AuslagerungTaldaza = BT_ST_FinanzierungTaldaza.ExterneFinanzierung;
                this.Produkt.BAV.Zusage.Auslagerung.PastService = new BT_PastService();
                this.Produkt.BAV.Zusage.Auslagerung.PastService.Berechnungsmethode = BT_ST_BerechnungsmethodePastService.BilanzwertRuckdeckung;
            }
            else
            {
                // Without outsourcing, any existing Auslagerung is dropped. Clearing the attribute
                // and running this again therefore removes all outsourcing data.
                if (produkt.BAV.Zusage != null)
                {
                    produkt.BAV.Zusage.Auslagerung = null;
                }
            }

            // The product description is rebuilt from the tariff string on every call, so manual
            // changes to Bezeichnung do not survive a reload or a print.
            var strTarif = BT_LebenBasis.ErzeugeTarifstring(produkt, false, true, this.PartnerListe);
            produkt.Bezeichnung = strTarif;

            // The employer link has to exist before the policyholder is set below, because
            // Arbeitgeber looks for a partner whose employer relation points to the insured
            // person.
            ArbeitgeberAktualisieren();

            // For products that are not support funds, partners with the external support fund
            // legal form are removed and the employer becomes policyholder. For support funds, the
            // partner list and policyholder are left unchanged.
            if (!produkt.IstUnterstuetzungskasse())
            {
                PartnerListe.RemoveAll(x => (x is BT_JuristischePerson) && (((BT_JuristischePerson)x).Rechtsform == BT_ST_Rechtsform.Konzernfremde_Unterstuetzungskasse_AG));
                Antrag.SetVersicherungsNehmer(this.Arbeitgeber);
            }
        }

        /// <summary>
        /// Setzt den ersten Arbeitgeber (ohne weitere Prfung auf Änderungen; also ohne Änderungsflags)
        /// Wird der Person keine Partner-Beziehung "Arbeitgeber" zugeordnet und gibt es keinen Partner Arbeitnerher wird ein neuer Partner angelegt.
        /// Ist für die Person bereits ein Partner als Arbeitgeber bekannt, wird dieser verwendet; es gibt aber hier die Besonderheit, das innerhalb 
        /// der Partnerliste mehrere Partner geben sollte
        /// </summary>
        protected void ArbeitgeberAktualisieren()
        {
            // Takes the first partner with an employer relation. If that partner is not a legal
            // person, the cast yields null and a new legal person with a fresh GUID is added
            // instead.
            BT_JuristischePerson arbeitnehmer = PartnerListe.FirstOrDefault(x => x.Partnerbeziehung.Any(y => y.Art == BT_EnumPartnerbeziehungBasis.Arbeitgeber_19)) as BT_JuristischePerson;

            if (arbeitnehmer == null)
            {
                PartnerListe.Add(arbeitnehmer = new BT_JuristischePerson { PartnerID = Guid.NewGuid().ToString() });
            }

            if (arbeitnehmer.Partnerbeziehung == null)
            {
                arbeitnehmer.Partnerbeziehung = new BT_List<BT_Partnerbeziehung>();
            }

            // Uses the first relation of the partner whatever its Art. Art is set to employer only
            // when the relation is created here.
            var arbeitgeberbeziehung = arbeitnehmer.Partnerbeziehung.FirstOrDefault();
            if (arbeitgeberbeziehung == null)
            {
                arbeitnehmer.Partnerbeziehung.Add(arbeitgeberbeziehung = new BT_Partnerbeziehung());
                arbeitgeberbeziehung.Art = BT_EnumPartnerbeziehungBasis.Arbeitgeber_19;
            }

            // Creates an empty insured person on the main insurance when none exists, so the
            // PartnerID assignment below has a target.
            if (VersichertePerson == null)
            {
                BT_Person versicherteArbeitnehmer = new BT_Person();
                Produkt.GetHauptVersicherung().SetVersichertePerson(versicherteArbeitnehmer);
                VersichertePerson = versicherteArbeitnehmer;
            }

            // Points the employer relation at the insured person; Arbeitgeber matches on exactly
            // this link.
            arbeitgeberbeziehung.PartnerID = VersichertePerson.PartnerID;
        }

        protected BT_JuristischePerson Arbeitgeber
        {
            get
            {
                // Returns null when no legal person has an employer relation whose PartnerID
                // equals the insured person's.
                return PartnerListe.FirstOrDefault(x => x.Partnerbeziehung.Any(y => y.Art == BT_EnumPartnerbeziehungBasis.Arbeitgeber_19 && y.PartnerID == VersichertePerson.PartnerID)) as BT_JuristischePerson;
            }
        }
        #endregion


        /// <summary>
        /// Überträgt die Person und den AG in die Einkommenssteuer_Sftw
        /// </summary>
        public void VorbelegungenSteuerrechnung()
        {
            // Fills employee status, health-insurance and analysis-period data for the insured
            // person. The person is used without a null check, and the commitment date from
            // Produkt.BAV is also read.
            BT_Person versichertePerson = VersichertePerson;
            BT_ArbeitnehmerStatusInfo.FuelleBipro(BT_ArbeitnehmerStatusInfo.ArbeitnehmerItem.Schluessel, versichertePerson);
            BT_KVInfo.FuelleBipro(BT_KVInfo.ZalrorixPflichtItem(BT_KVInfo.BT_KVAuspraegung.BAV).Schluessel, versichertePerson, BT_KVInfo.BT_KVAuspraegung.BAV);
            BT_AnalyseZeitraumInfo.FuelleBipro(this.Produkt.BAV.Zusagedatum_Datum, versichertePerson, this.Produkt);
            if (versichertePerson.Einkommenssteuer == null)
            {
                versichertePerson.Einkommenssteuer = new BT_Einkommenssteuer();
            }
            // Income tax data is created when missing and always set to a monthly view. The
            // analysis is then marked as already visited.
            versichertePerson.Einkommenssteuer.Betrachtungsweise = BT_ST_Zahlungsweise.Monatlich_8;
            this.WarSchonAufAnalyse = true;
        }

        #region Ganze Excel-Datei im Antrag
        /// <summary>
        /// Setzt einen Bitwert in der BT_Datei
        /// </summary>
        /// <param name="anforderung"></param>
        /// <param name="wert"></param>
        protected void SetDruckanforderung(BT_GanExcelDruckanforderung anforderung, bool wert)
        {
            // Routes a bool to Add or Remove, so callers can toggle one Excel flag without bit
            // arithmetic.
            if (wert)
                AddDruckanforderung(anforderung);
            else
                RemoveDruckanforderung(anforderung);
        }

        /// <summary>
        /// Öffentlicher Setter-Ersatz
        /// </summary>
        /// <param name="anforderung"></param>
        protected void AddDruckanforderung(BT_GanExcelDruckanforderung anforderung)
        {
            // The bitwise OR keeps all other flags, so adding a flag that is already set changes
            // nothing.
            ExcelDruckanforderung |= anforderung;
        }

        /// <summary>
        /// Öffentlicher Setter-Ersatz
        /// </summary>
        /// <param name="anforderung"></param>
        protected void RemoveDruckanforderung(BT_GanExcelDruckanforderung anforderung)
        {
            // Clears only the bits of anforderung. For example, 0b0110 with 0b0010 removed gives
            // 0b0100.
            ExcelDruckanforderung = (BT_GanExcelDruckanforderung)((int)ExcelDruckanforderung & (~(int)anforderung));
        }

        /// <summary>
        /// Liest einen Bitwert in der BT_Datei
        /// </summary>
        /// <param name="anforderung"></param>
        public bool HatDruckanforderung(BT_GanExcelDruckanforderung anforderung)
        {
            // True only when every bit of anforderung is set. For a value with no bits, the result
            // is always true.
            return ((ExcelDruckanforderung & anforderung) == anforderung);
        }
        #endregion

        #region Excel im Antrag
        /// <summary>
        /// Speichert die Anforderung als (flag-)enum in der SYRIVO
        /// </summary>
        protected void SpeichereExcelanforderungen()
        {
            // The flag value is stored as its enum text under "excelanforderungen", so
            // LadeExcelanforderungen can parse it back by name.
            String dokumentanforderungString = ExcelDruckanforderung.ToString();
            TechnischeDaten.SetzeWertZuSchluessel("excelanforderungen", dokumentanforderungString);
        }

        /// <summary>
        /// Lädt das erste Gutachten aus dem angebot, den ersten Assistenten und den Empfänger.
        /// (Temporär wird hier hardcoded zunächst nur der PDF-Typ geladen.)
        /// </summary>
        protected void LadeExcelanforderungen()
        {
            String gespeichert = TechnischeDaten.GetWertZuSchluessel("excelanforderungen");
            // Reset before parsing, so a stored text that cannot be parsed or is rejected leaves
            // the value at None.
            ExcelDruckanforderung = BT_GanExcelDruckanforderung.None;
            // Enum.TryParse also accepts numeric text and undefined values, which format back as a
            // number. The Int32 check rejects those, so stored "999" is ignored unless 999 formats
            // as defined flag names.
            if (Enum.TryParse<BT_GanExcelDruckanforderung>(gespeichert, out BT_GanExcelDruckanforderung dokument) && !Int32.TryParse(dokument.ToString(), out int test))
            {
                ExcelDruckanforderung = dokument;
            }
        }

        /// <summary>
        /// Prüft, ob derzeit das Flag für die Gutachtenanforderung besetzt ist
        /// </summary>
        /// <returns></returns>
        protected bool HatExcelAnforderungen()
        {
            // Any non-blank stored text counts here, even text that LadeExcelanforderungen later
            // rejects.
            return !String.IsNullOrWhiteSpace(TechnischeDaten.GetWertZuSchluessel("excelanforderungen"));
        }
        #endregion

        #region Gruppenlisten im Antrag
        /// <summary>
        /// Setzt einen Bitwert in den techn. Dateien
        /// </summary>
        /// <param name="anforderung"></param>
        /// <param name="wert"></param>
        protected void SetDruckanforderung(BT_GruppendruckanforderungPdf anforderung, bool wert)
        {
            // Same toggle as the Excel variant, but for the group flags that drive
            // Gruppendokumentanforderungen.
            if (wert)
                AddDruckanforderung(anforderung);
            else
                RemoveDruckanforderung(anforderung);
        }

        /// <summary>
        /// Öffentlicher Setter-Ersatz
        /// </summary>
        /// <param name="anforderung"></param>
        protected void AddDruckanforderung(BT_GruppendruckanforderungPdf anforderung)
        {
            // The OR keeps the other group flags, and setting a flag twice has no further effect.
            GruppenDruckanforderung |= anforderung;
        }

        /// <summary>
        /// Öffentlicher Setter-Ersatz
        /// </summary>
        /// <param name="anforderung"></param>
        protected void RemoveDruckanforderung(BT_GruppendruckanforderungPdf anforderung)
        {
            // Masks out only the given bits and keeps every other requested group document.
            GruppenDruckanforderung = (BT_GruppendruckanforderungPdf)((int)GruppenDruckanforderung & (~(int)anforderung));
        }

        /// <summary>
        /// Liest einen Bitwert in der BT_Datei
        /// </summary>
        /// <param name="anforderung"></param>
        public bool HatDruckanforderung(BT_GruppendruckanforderungPdf anforderung)
        {
            // The all-bits rule applies here too, so Gruppendokumentanforderungen includes a
            // document only when its complete flag is set.
            return ((GruppenDruckanforderung & anforderung) == anforderung);
        }
        #endregion

        #region Gruppenlisten im Antrag
        /// <summary>
        /// Speichert die Anforderung als (flag-)enum in der SYRIVO
        /// </summary>
        protected void SpeichereGruppendruckanforderungen()
        {
            // Saved under "gruppendruckanf" as enum text, in the format that
            // LadeGruppendruckanforderungen parses back.
            String dokumentanforderungString = GruppenDruckanforderung.ToString();
            TechnischeDaten.SetzeWertZuSchluessel("gruppendruckanf", dokumentanforderungString);
        }

        /// <summary>
        /// Lädt das erste Gutachten aus dem angebot, den ersten Assistenten und den Empfänger.
        /// (Temporär wird hier hardcoded zunächst nur der PDF-Typ geladen.)
        /// </summary>
        protected void LadeGruppendruckanforderungen()
        {
            String gespeichert = TechnischeDaten.GetWertZuSchluessel("gruppendruckanf");
            // Starts from None so that rejected or unparsable stored text requests no group
            // documents.
            GruppenDruckanforderung = BT_GruppendruckanforderungPdf.None;
            // Text that parses only as a number, or as bits without names, is ignored by the same
            // Int32 check as for Excel requests.
            if (Enum.TryParse<BT_GruppendruckanforderungPdf>(gespeichert, out BT_GruppendruckanforderungPdf dokument) && !Int32.TryParse(dokument.ToString(), out int test))
            {
                GruppenDruckanforderung = dokument;
            }
        }

        /// <summary>
        /// Prüft, ob derzeit das Flag für die Gutachtenanforderung besetzt ist
        /// </summary>
        /// <returns></returns>
        protected bool HatGruppendruckanforderungen()
        {
            // The constructor relies on this to skip loading when the key is absent or blank.
            return !String.IsNullOrWhiteSpace(TechnischeDaten.GetWertZuSchluessel("gruppendruckanf"));
        }
        #endregion

        /// <summary>
        /// Erzeugt die Druckausgabe als PDF unter dem angegebenen Pfad
        /// </summary>
        /// <param name="pfad"></param>
        /// <returns></returns>
        public IEnumerable<IBT_Meldung> ErzeugeDruckausgabe(string pfad)
        {
            // Benefits are rebuilt only for an outsourced external support fund or for the
            // external pension fund. Other paths go straight to the PDF output. Zusage is used
            // without a null check in this block.
            if ((Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse && IstAuslagerung
                    || Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.PensionsfondsExtern) // die "alte" BAV is ausschliesslich eine einmaliger Statusuebertragung, es kommt aber keine Versorgung
            )
            {
                BT_Produkt p = this.Produkt;
                BT_Elementarprodukt hv = p.GetHauptVersicherung();
                /*******************************************************
                 * hardgecodete Änderung  des Standardangebot im 
                 * Falle des Pensionsfonds
                 ******************************************************/
                p.BAV.Zusage.Versorgung.RemoveAll(x => ((x is BT_AltersVersorgung) && !((BT_AltersVersorgung)x).RuckzudeckendeLeistung.HasValue));

                // Anpassung der Leistungswerte AG-Hauptsversicherung
                // Aus Leistung amp7/Risiko AK wird "AV/IV". Wenn AV nicht besetzt ist, 
                // dann AV auf den Wert aus Leistung amp7/Risiko AK setzen(wenn noch nicht vorhanden) anpssen an AV/IV
                if (hv is BT_Rente)
                {
                    // Reuses the first old-age benefit still left after the removal above, or
                    // creates a monthly one. The old-age entry is added to the list only when it
                    // is new.
                    var altersAv = p.BAV.Zusage.Versorgung.OfType<BT_AltersVersorgung>().FirstOrDefault();
                    var neuEintrag = altersAv == null;
                    if (altersAv == null)
                    {
                        altersAv = new BT_AltersVersorgung { Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8 };
                    }
                    // The amount is the monthly guaranteed pension from LebenProdukt. Without such
                    // an entry, a reused benefit keeps its old amount and a new one keeps its
                    // default.
                    var ieob = this.LebenProdukt.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente && x.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
                    if (ieob != null)
                    {
                        altersAv.Betrag = ieob.Wert;
                    }

                    if (neuEintrag)
                    {
                        p.BAV.Zusage.Versorgung.Add(altersAv);
                    }

                    // A disability-annuity rider that is not the main insurance adds an invalidity
                    // benefit with its monthly guaranteed pension.
                    var aa = p.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
                    if (aa != null)
                    {
                        var iuoAv = new BT_InvalidenVersorgung { Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8, Betrag = aa.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8) };
                        p.BAV.Zusage.Versorgung.Add(iuoAv);
                    }

                    // A survivor benefit is added only when the main pension has
                    // Hinterbliebenenversorgung. Its amount comes from the monthly policy survivor
                    // pension when one exists.
                    if (((BT_Rente)hv).Hinterbliebenenversorgung != null)
                    {
                        var witwenAv = new BT_WitwenVersorgung { Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8 };
                        var ieoWittwe = this.LebenProdukt.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente && x.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
                        if (ieoWittwe != null)
                        {
                            witwenAv.Betrag = ieoWittwe.Wert;
                        }
                        p.BAV.Zusage.Versorgung.Add(witwenAv);
                    }
                    // Every benefit in the list, including entries not added here, gets a funding
                    // degree of 100.
                    p.BAV.Zusage.Versorgung.ForEach(x =>
                    {
                        var ausfin = 100;   // Standardwert;
                        x.Ausfinanzierungsgrad = ausfin;
                    });
                    // Additional TAAs are cleared. Only the outsourced external support fund then
                    // gets a clone of the main TAA; for the external pension fund the list stays
                    // empty.
                    this.TAA.WeitereTAAs.Clear();
                    if ((Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse && IstAuslagerung))
                    {
                        this.TAA.WeitereTAAs.Add(this.TAA.Clone() as BT_TAA);
                    }
                }
                else if (hv is BT_ArbeitskraftAbsicherung)
                {
                    // For a main disability insurance, only an invalidity benefit with its monthly
                    // guaranteed pension is added.
                    var aa = hv as BT_ArbeitskraftAbsicherung;
                    if (aa != null)
                    {
                        var iuoAv = new BT_InvalidenVersorgung { Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8, Betrag = aa.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8) };
                        p.BAV.Zusage.Versorgung.Add(iuoAv);
                    }
                }
            }

            /** bei mehrfacher Kalkulation anhand einer XML-Datei kann es vorkommen, dass alte iterative Werte hängenbleiben
             * bad201888
             * **/
            if (Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.PensionsfondsExtern)
            {
                // For the external pension fund, each past-service transfer field follows the
                // benefit types present. Old age, invalidity and survivor are each set to
                // Branchenverband when such a benefit exists and cleared otherwise; for example,
                // old-age plus invalidity benefits leave Witwen null.
                BT_Produkt p = this.Produkt;
                if (p.BAV.Zusage.Auslagerung == null)
                {
                    p.BAV.Zusage.Auslagerung = new BT_Auslagerung();
                }
                if (p.BAV.Zusage.Auslagerung.UebertragungPastService == null)
                {
                    p.BAV.Zusage.Auslagerung.UebertragungPastService = new BT_Uebertragung();
                }

                // in der Zulage können aus verschiedenen Wegen (amp4, amp7) die Versorgungen eingebracht werden
                if (p.BAV.Zusage.Versorgung.Any(vers => vers is BT_AltersVersorgung))
                {
                    p.BAV.Zusage.Auslagerung.UebertragungPastService.Alter = BT_ST_Uebertragung.Branchenverband;
                }
                else
                {
                    p.BAV.Zusage.Auslagerung.UebertragungPastService.Alter = null;
                }
                if (p.BAV.Zusage.Versorgung.Any(vers => vers is BT_InvalidenVersorgung))
                {
                    p.BAV.Zusage.Auslagerung.UebertragungPastService.Invaliden = BT_ST_Uebertragung.Branchenverband;
                }
                else
                {
                    p.BAV.Zusage.Auslagerung.UebertragungPastService.Invaliden = null;
                }
                if (p.BAV.Zusage.Versorgung.Any(vers => vers is BT_WitwenVersorgung))
                {
                    p.BAV.Zusage.Auslagerung.UebertragungPastService.Witwen = BT_ST_Uebertragung.Branchenverband;
                }
                else
                {
                    p.BAV.Zusage.Auslagerung.UebertragungPastService.Witwen = null;
                }
            }
            // Meldungen is cleared after the PDF output, so messages reach the caller only through
            // the returned list and the next call starts empty.
            IEnumerable<IBT_Meldung> returnValue = ErzeugeDruckAusgabeAlsPdf(pfad, null, false);
            Meldungen.Clear();
            return returnValue;
        }

        /// <summary>
        /// Strips the " (korrigiert)" suffix from the insured person's occupation and reports
        /// whether it did. For example, "Tischler (korrigiert)" becomes "Tischler" and returns
        /// true. A missing person, occupation data or occupation returns false.
        /// </summary>
        internal bool EntferneKorrekturhinweisBeruf()
        {
            bool korrekturbeigefuegt = false;
            BT_Person pers = this.VersichertePerson;
            if (pers != null && pers.Berufstaetigkeit != null)
            {
                string beruf = pers.Berufstaetigkeit.Beruf;
                if (beruf != null && beruf.EndsWith(" (korrigiert)"))
                {
                    pers.Berufstaetigkeit.Beruf = beruf.Substring(0, beruf.Length - " (korrigiert)".Length);
                    korrekturbeigefuegt = true;
                }
            }
            return korrekturbeigefuegt;
        }

        /// <summary>
        /// Appends the suffix only when it is absent, so repeated calls add it once. A null
        /// occupation or a missing person leaves everything unchanged.
        /// </summary>
        internal void SetKorrekturhinweisBeruf()
        {
            BT_Person pers = this.VersichertePerson;
            if (pers != null && pers.Berufstaetigkeit != null)
            {
                string beruf = pers.Berufstaetigkeit.Beruf;
                if (beruf != null && !beruf.EndsWith(" (korrigiert)"))
                {
                    pers.Berufstaetigkeit.Beruf = pers.Berufstaetigkeit.Beruf + " (korrigiert)";
                }
            }
        }
    }
}
