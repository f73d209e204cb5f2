/*
 * Turns stock actions into computed applications, documents and amounts. A template application is
 * taken from the action cache, filled with the customer's persons, end ages, broker data and
 * preset value, and then either printed as a PDF next to a CalneDex file or only computed. Each
 * run stores its offer-list row and its errors as serialized processing states under a run ID. A
 * later summary call reloads those states, prints the offer list, writes an error CSV and then
 * deletes the states. Both calculation paths hold one per-instance lock, and the FehlerUndHinweise
 * row collects messages across the steps of a run until it is stored and reset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.BestandsaktionLebenBasis.Allgemein;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BestandsaktionLeben
{
    
    public partial class BT_BestandsaktionLebenAktionsGenerator : BT_IBestandsaktionLebenAktionsGenerator, BT_IBestandsaktionMelleNortenServiceDependencyInjektion
    {
        #region Felder

        /// <summary>
        /// Row that gathers the customer number, the names and the messages of the run in progress.
        /// BestueckeAntrag adds hints to it. The on-the-fly path stores it as a processing state
        /// and then sets it to null, so the next run starts with an empty row.
        /// </summary>
        private BT_BestandsaktionLebenFehlerZeile fehlerUndHinweise;
        /// <summary>
        /// Set to true by the on-the-fly path and not reset anywhere in this class. Later
        /// recalculations on the same instance therefore also take the serial-run branches in
        /// BestueckeAntrag and TryVerarbeiteVorgabeAusPotential.
        /// </summary>
        private bool aufrufAusSerienProgramm;
        /// <summary>
        /// Must be assigned before use. Both calculation entry points return false when it is null,
        /// while the summary passes it to the state handler without such a check.
        /// </summary>
        private BT_IBestandsaktionMelleNortenService dataService;
        private BT_BestandsaktionLebenAktionsDateiNamenGenerierung dateiNamenGenerator;
        private BT_BestandsaktionLebenMeldungsGenerator meldungsGenerator;
        private BT_BestandsaktionLebenValidierung validierer;
        private BT_BestandsaktionLebenAusgabemethoden ausgabeHelper;
        /// <summary>
        /// Upper bound for the print loop. The counter starts at 0 and is raised to 1 before the
        /// first attempt; a failed attempt whose counter equals this value ends the run. With 1,
        /// exactly one print attempt is made.
        /// </summary>
        private const int MaxVersucheErzeugeAusgabeZaehler = 1;
        private const string DateiEndungPDF = "pdf";
        /// <summary>
        /// Public extensions for the CalneDex transfer file and the error list; the PDF and XML
        /// extensions stay private to this class.
        /// </summary>
        public const string DateiEndungCalneDex = "CalneDex";
        public const string DateiEndungCSV = "CSV";
        private const string DateiEndungXML = "xml";
        /// <summary>
        /// Returned as the message when a handed-in partner matches the sample-record predicate,
        /// which stops preparation before any person data are copied.
        /// </summary>
        private const string MeldungMustermannInCSV = "Ihr Datensatz enthält eine Person mit dem Namen Mustermann. Bitte ändern Sie diesen Namen, da dieser aus technischen Gründen nicht zulässig ist.";
        /// <summary>
        /// Serializes both calculation paths per instance, since they share FehlerUndHinweise and
        /// the serial-run flag. Separate instances do not block each other, and the summary call
        /// runs outside this lock.
        /// </summary>
        private object synchronisationLock = new object();
        #endregion

        #region Eigenschaften

        /// <summary>
        /// Fehler die beim Errechnen eines Datensatzes auftreten können und angezeigt werden sollen.
        /// </summary>
        public BT_BestandsaktionLebenFehlerZeile FehlerUndHinweise
        {
            get
            {
                // Created on first read, so code can add messages without a null check. After a
                // run sets the field to null, the next read starts a fresh, empty row.
                if (this.fehlerUndHinweise == null)
                {
                    this.fehlerUndHinweise = new BT_BestandsaktionLebenFehlerZeile();
                }
                return this.fehlerUndHinweise;
            }
            set
            {
                this.fehlerUndHinweise = value;
            }
        }

        /// <summary>
        /// Lazily built handler used by the summary and by the offer-list writer. The on-the-fly
        /// path creates its own handler instances for error states; all of them write through the
        /// same DatenService.
        /// </summary>
        private BT_BestandsaktionLebenBearbeitungsstandHandler bearbeitungsstandHandler;
        /// <summary>
        /// Handler für das Speichern des Verarbeitungsstands
        /// </summary>
        public BT_BestandsaktionLebenBearbeitungsstandHandler BearbeitungsstandHandler
        {
            get
            {
                if (this.bearbeitungsstandHandler == null)
                {
                    this.bearbeitungsstandHandler = new BT_BestandsaktionLebenBearbeitungsstandHandler();
                }
                return this.bearbeitungsstandHandler;
            }
        }

        /// <summary>
        /// Created on first read and then kept for the lifetime of this generator.
        /// </summary>
        private BT_BestandsaktionLebenVerschluesselung verschluessler;
        /// <summary>
        /// Verschlüsselungsobjekt für Leben Bestandsaktion
        /// </summary>
        public BT_BestandsaktionLebenVerschluesselung Verschluessler
        {
            get
            {
                if (this.verschluessler == null)
                {
                    this.verschluessler = new BT_BestandsaktionLebenVerschluesselung();
                }
                return this.verschluessler;
            }
        }

        /// <summary>
        /// Flag ob der Aufruf aus dem Serienprogramm (VFW-Programm) stammt
        /// </summary>
        public bool AufrufAusSerienProgramm
        {
            // Plain flag without side effects. When true, BestueckeAntrag copies end age,
            // profession flag and customer number from the handed-in application and forces the
            // end-age adjustment of the additional covers.
            get { return this.aufrufAusSerienProgramm; }
            set { this.aufrufAusSerienProgramm = value; }
        }

        /// <summary>
        /// Property für AktionsspezifischeSonderbehandlungCOR
        /// </summary>
        public BT_AktionsspezifischeSonderbehandlungen AktionsspezifischeSonderbehandlungCOR
        {
            // Asks the factory on every read. TryErzeugeAusgabe reads it once per call and keeps
            // that result for the validation, the document selection and the sorting steps.
            get { return BT_BestandsaktionLebenBasisFactory.AktionsspezifischeSonderbehandlungCOR(); }
        }

        /// <summary>
        /// Meldungsgenerator für Aktionsgenerierung
        /// </summary>
        public BT_BestandsaktionLebenMeldungsGenerator MeldungsGenerator
        {
            // The null-coalescing assignment builds the generator on first read, and later reads
            // return the same object. Validierer, AusgabeHelper and DateiNamenGenerator below
            // follow the same pattern.
            get { return this.meldungsGenerator ?? (this.meldungsGenerator = new BT_BestandsaktionLebenMeldungsGenerator()); }
        }

        /// <summary>
        /// Validierer für den Aktionsgenerator Leben
        /// </summary>
        public BT_BestandsaktionLebenValidierung Validierer
        {
            get { return this.validierer ?? (this.validierer = new BT_BestandsaktionLebenValidierung()); }
        }

        /// <summary>
        /// Ausgabemethoden für den Aktionsgenerator Leben
        /// </summary>
        public BT_BestandsaktionLebenAusgabemethoden AusgabeHelper
        {
            get { return this.ausgabeHelper ?? (this.ausgabeHelper = new BT_BestandsaktionLebenAusgabemethoden()); }
        }

        /// <summary>
        /// Hilfsklasse zur Erstellung der Dateinamen für die gebildeten Ausgabedateien
        /// </summary>
        public BT_BestandsaktionLebenAktionsDateiNamenGenerierung DateiNamenGenerator
        {
            get { return this.dateiNamenGenerator ?? (this.dateiNamenGenerator = new BT_BestandsaktionLebenAktionsDateiNamenGenerierung()); }
        }

        /// <summary>
        /// Aktions-Datenserviceobjekt
        /// </summary>
        public BT_IBestandsaktionMelleNortenService DatenService
        {
            // No lazy default here: the caller injects the service. It is passed on unchanged to
            // the state handler and to the CalneDex generator.
            get { return this.dataService; }
            set { this.dataService = value; }
        }

        /// <summary>
        /// Liefert die gültigen BU-Ausprägungen
        /// </summary>
        public virtual List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> AlleBuzAuspraegungen
        {
            get
            {
                // Builds a new list of six characteristics on every read, so callers may change
                // the returned list without affecting the next read. Being virtual, a derived
                // class can widen or narrow the set used for disability end ages and for the SSH
                // lookup.
                return new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>()
                {
                    // Neue KomfortBU
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU,
                    // BU BU
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU,
                    // Erwerbsunfähigkeit EU
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU,
                    // schwere Krankheiten DD
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD,
                    // Erwerbsminderung
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM,
                    // Unfall BU
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU,
                };

            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Aktions-Datenserviceobjektprovider (Aktionsberechnung OnTheFly)
        /// </summary>
        /// <param name="geschaeftsvorgangMitParametern">GeschaeftsvorgangMitParametern</param>
        /// <param name="geschaeftsvorgangOnTheFlyBestandsaktion">Vorlagenobjekt mit den Bestandsaktionsdaten</param>
        /// <param name="pdfOutput">PDF Ausgabe</param>
        /// <param name="calnedexDatei">Bearbeitungsdatei als Transfer Objekt</param>
        /// <param name="vorgabeWert">Vorgabewert</param>
        /// <param name="beitrag">Beitrag</param>
        /// <param name="rueckgabeWert">Ergebniswert</param>
        /// <param name="meldung">Resultatsmeldung</param>
        /// <param name="idBerechnungsdurchlauf">Identifikationsschluessel für den Berechnungsdurchlauf (Hilfestellung für das Feedback in Sachen Angebotsablage)</param>
        public bool TryErzeugeAktionsdokumente(BT_Geschaeftsvorgang geschaeftsvorgangMitParametern, BT_Geschaeftsvorgang geschaeftsvorgangOnTheFlyBestandsaktion, out BT_BestandsaktionMelleNorteiTransferObjekt pdfOutput, out BT_BestandsaktionMelleNorteiTransferObjekt calnedexDatei, out decimal vorgabeWert, out decimal beitrag, out decimal rueckgabeWert, out string meldung, string idBerechnungsdurchlauf = "")
        {
            // Thin public wrapper: all outputs and the message come straight from the inner
            // method. On false, pdfOutput and calnedexDatei hold whatever that method left, which
            // is null after a failed print.
            if (this.TryErzeugeAktionsdokumenteInklRechnungsergebnis(geschaeftsvorgangMitParametern, geschaeftsvorgangOnTheFlyBestandsaktion, out pdfOutput, out calnedexDatei, out vorgabeWert, out beitrag, out rueckgabeWert, out meldung, idBerechnungsdurchlauf))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Aktionsberechnung (Neurechnung aus gespeicherter Aktion)
        /// </summary>
        /// <param name="geschaeftsvorgang">Geschäftsvorgang mit den Übergabeparametern</param>
        /// <param name="aktionsIdentifier">Schlüssel zur Aktion</param>
        /// <param name="beitrag">Beitrag</param>
        /// <param name="rueckgabeWert">Ergebniswert</param>
        /// <param name="meldung">Resultatsmeldung</param>
        public bool TryBerechneAktion(BT_Geschaeftsvorgang geschaeftsvorgang, string aktionsIdentifier, out decimal beitrag, out decimal rueckgabeWert, out string meldung)
        {
            // Recalculation without documents. This overload has no preset-value output, and the
            // inner TryBerechne discards that value.
            return this.TryBerechne(geschaeftsvorgang, aktionsIdentifier, out beitrag, out rueckgabeWert, out meldung);
        }

        /// <summary>
        /// Aktionsberechnung (Neurechnung aus gespeicherter Aktion)
        /// </summary>
        /// <param name="geschaeftsvorgang">Geschäftsvorgang mit den Übergabeparametern</param>
        /// <param name="aktionsIdentifier">Schlüssel zur Aktion</param>
        /// <param name="vorgabeWert">Vorgabewert</param>
        /// <param name="beitrag">beitrag</param>
        /// <param name="rueckgabeWert">Ergebniswert</param>
        /// <param name="meldung">Resultatsmeldung</param>
        public bool TryBerechneAktion(BT_Geschaeftsvorgang geschaeftsvorgang, string aktionsIdentifier, out decimal vorgabeWert, out decimal beitrag, out decimal rueckgabeWert, out string meldung)
        {
            // Full variant that also returns the preset value read from the main product.
            return this.TryBerechne(geschaeftsvorgang, aktionsIdentifier, out vorgabeWert, out beitrag, out rueckgabeWert, out meldung);
        }

        /// <summary>
        /// Aktionsberechnung (Neurechnung aus gespeicherter Aktion)
        /// </summary>
        /// <param name="geschaeftsvorgang">Geschäftsvorgang mit den Übergabeparametern</param>
        /// <param name="aktionsIdentifier">Schlüssel zur Aktion</param>
        /// <param name="beitrag">Beitrag</param>
        /// <param name="meldung">Resultatsmeldung</param>
        public bool TryBerechneAktion(BT_Geschaeftsvorgang geschaeftsvorgang, string aktionsIdentifier, out decimal beitrag, out string meldung)
        {
            // These outputs are assigned only to satisfy the compiler, since TryBerechne
            // overwrites them. The computed return value is dropped because this overload has no
            // slot for it.
            beitrag = 0;
            meldung = string.Empty;
            decimal rueckgabeWert = 0;
            return this.TryBerechne(geschaeftsvorgang, aktionsIdentifier, out beitrag, out rueckgabeWert, out meldung);
        }

        /// <summary>
        /// Einzelfehler und Hinweise der gesamten Bestandsaktionsberechnung bzw. -ausgabe verarbeiten
        /// </summary>
        /// <param name="idBerechnungsdurchlauf">Identifikationsschluessel für den aktuellen Berechnungslauf</param>
        /// <param name="fehlerbeschreibung">Fehlerbeschreibung</param>
        /// <param name="zeilenNr">lfd. Nummer gem. Lieferdatei</param>
        /// <param name="name">Name Kunde V.Nehmer</param>
        /// <param name="vorname">Vorname Kunde V.Nehmer</param>
        public void TrySchreibeAktionsFehlerUndHinweis(string idBerechnungsdurchlauf, string fehlerbeschreibung, string zeilenNr, string name, string vorname)
        {
            try
            {
                // Builds a separate row instead of using FehlerUndHinweise, so a call during a run
                // does not mix into the current application's row. The row holds exactly one
                // message.
                BT_BestandsaktionLebenFehlerZeile fehlerWert = new BT_BestandsaktionLebenFehlerZeile();
                fehlerWert.LfdNr = zeilenNr;
                fehlerWert.Name = name;
                fehlerWert.Vorname = vorname;
                fehlerWert.EinzelFehlerdaten.Add(new BT_BestandsaktionLebenFehlerWert(fehlerbeschreibung));
                // The row's runtime type name is the key TryErzeugeAktionsZusammenfassung loads
                // error rows with, so the stored row is found only while both sides use
                // BT_BestandsaktionLebenFehlerZeile. Any exception, including one from a missing
                // DatenService, is swallowed and nothing is written.
                this.BearbeitungsstandHandler.SchreibeVerarbeitungsstand(idBerechnungsdurchlauf, fehlerWert.ToXMLString(), fehlerWert.GetType().ToString(), this.DatenService);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Erzeugt eine Zusammenfassung der bisher verarbeiteten Aktionsdatensätze und ihrer Fehler
        /// </summary>
        /// <param name="idBerechnungsdurchlauf">Berechnungsdurchlauf von dem aus alle einzelnen Berechnungsschritte ID zugeordnet werden</param>
        /// <param name="geschaeftsvorgangMitParametern">GeschaeftsvorgangMitParametern</param>
        /// <param name="fehlerListeOutput">TransferObjekt, Zusammenfassung mit Fehlerwerten</param>
        /// <param name="angebotsListeOutput">TransferObjekt Zusammenfassung mit Ausgabewerten des Aktionstypen</param>
        /// <param name="meldung">Meldung oder Fehler</param>
        public bool TryErzeugeAktionsZusammenfassung(string idBerechnungsdurchlauf, BT_Geschaeftsvorgang geschaeftsvorgangMitParametern, out BT_BestandsaktionMelleNorteiTransferObjekt fehlerListeOutput, out BT_BestandsaktionMelleNorteiTransferObjekt angebotsListeOutput, out string meldung)
        {
            // Both outputs stay null when the run has no stored rows of the matching kind, so
            // callers must test each one separately.
            meldung = string.Empty;
            fehlerListeOutput = null;
            angebotsListeOutput = null;
            try
            {
                // The guards throw, and the catch below turns that into false with the exception
                // text as message.
                BT_ArgumentGuard.RequireNotNullOrEmpty(idBerechnungsdurchlauf, "idBerechnungsdurchlauf");
                BT_ArgumentGuard.RequireNotNull(geschaeftsvorgangMitParametern, "geschaeftsvorgangMitParametern");
                BT_BestandsaktionLebenErgebnisZeile ergebnisZeile = new BT_BestandsaktionLebenErgebnisZeile();
                // Loads all serialized offer-list rows stored under this run ID. The type name
                // used here is the same key that SchreibeDatenFuerAngebotsliste writes with.
                List<string> verarbeitungsstaendeErgebnisstand = this.BearbeitungsstandHandler.LadeVerarbeitungsstaende(idBerechnungsdurchlauf, typeof(BT_BestandsaktionLebenErgebnisZeile).ToString(), this.DatenService);
                if (verarbeitungsstaendeErgebnisstand != null && verarbeitungsstaendeErgebnisstand.Count > 0)
                {
                    BT_BestandsaktionGesamtErgebnis bestandsaktionGesamtErgebnis = new BT_BestandsaktionGesamtErgebnis();
                    foreach (var ergebisstandStr in verarbeitungsstaendeErgebnisstand)
                    {
                        // FromXMLString is called on a blank row only as a factory. Rows that
                        // deserialize to null are skipped and do not appear in the overall result.
                        BT_BestandsaktionLebenErgebnisZeile ergebnisstandZeile = ergebnisZeile.FromXMLString(ergebisstandStr);
                        if (ergebnisstandZeile != null)
                        {
                            bestandsaktionGesamtErgebnis.Einzelergebnisse.Add(ergebnisstandZeile.ToBT_BestandsaktionEinzelErgebnis());
                        }
                    }
                    // Built only to get the ID of the life product, which the offer-list document
                    // request below refers to.
                    var lebenInstanz = new Leben.BT_Leben(geschaeftsvorgangMitParametern);
                    if (geschaeftsvorgangMitParametern.Dokumentanforderung != null)
                    {
                        // Clearing first means the printout contains only the offer list, not
                        // documents the transaction requested earlier. When the list is null, no
                        // document request is added at all.
                        geschaeftsvorgangMitParametern.Dokumentanforderung.Clear();
                        BT_List<BT_Dokumentanforderung> dokumentListe = geschaeftsvorgangMitParametern.Dokumentanforderung;
                        BT_Dokumentanforderung dokument = new BT_Dokumentanforderung();
                        dokument.DokumentID.Add(BT_Enumerationen.SeitenID.D_AU_LB_Angebotsliste.ToString());
                        dokument.ArtID.Add(BT_ST_DokumentartID.Angebotsliste);
                        dokument.Dokumentquelle = BT_ST_Dokumentquelle.Ausgabe;
                        dokument.ProduktID = lebenInstanz.LebenProdukt.ID;
                        dokumentListe.Add(dokument);

                    }
                    // The overall result is attached to the transaction's action data, where the
                    // offer-list print reads it.
                    BT_BestandsaktionLebenGeschaeftsvorgangspezifischeErweiterungsmethoden.BestandsaktionDaten(geschaeftsvorgangMitParametern).BestandsaktionGesamtErgebnis = bestandsaktionGesamtErgebnis;
                    decimal vorgabeWert;
                    decimal beitrag;
                    decimal rueckgabeWert;
                    // Runs as offer list: no validation, no special document handling and no
                    // calculation. The empty run ID means no new offer-list row is written for the
                    // summary itself. The cast throws when the transaction is not a BT_Antrag, and
                    // the catch reports that. On failure the method returns before the stored
                    // states are removed, so they remain for a later call.
                    if (!this.TryErzeugeAusgabe((BT_Antrag)geschaeftsvorgangMitParametern, false, out angebotsListeOutput, out vorgabeWert, out beitrag, out rueckgabeWert, out meldung, true, ""))
                    {
                        return false;
                    }
                }

                // Error rows are read even when no offer-list rows exist, so a run in which every
                // application failed still yields an error CSV.
                List<string> verarbeitungsstaendeFehlerliste = this.BearbeitungsstandHandler.LadeVerarbeitungsstaende(idBerechnungsdurchlauf, typeof(BT_BestandsaktionLebenFehlerZeile).ToString(), this.DatenService);
                if (verarbeitungsstaendeFehlerliste != null && verarbeitungsstaendeFehlerliste.Count > 0)
                {
                    List<BT_BestandsaktionLebenFehlerZeile> fehlerZeilenListe = new List<BT_BestandsaktionLebenFehlerZeile>();
                    BT_BestandsaktionLebenFehlerZeile fehlerZeile = new BT_BestandsaktionLebenFehlerZeile();
                    foreach (var fehlerstandStr in verarbeitungsstaendeFehlerliste)
                    {
                        // Rows are added in the order the handler returns them, and that order
                        // becomes the line order of the CSV.
                        BT_BestandsaktionLebenFehlerZeile zeile = fehlerZeile.FromXMLString(fehlerstandStr);
                        fehlerZeilenListe.Add(zeile);
                    }
                    // If writing fails, the helper swallows the exception and fehlerListeOutput
                    // may lack content, but the summary still counts as successful.
                    this.SchreibeFehlerUndHinweisDatei(fehlerZeilenListe, out fehlerListeOutput);
                }
                // Removes all states of the run, so a second summary for the same ID finds nothing
                // and returns two null outputs. The message from this call becomes the method's
                // message.
                this.DatenService.TryVerarbeitungsstandEntfernen(idBerechnungsdurchlauf, out meldung);
            }
            catch (Exception e)
            {
                // Returns the plain exception text, without the message generator used elsewhere
                // in this class.
                meldung = e.Message.ToString();
                return false;
            }
            return true;
        }
        #endregion

        #region Helfer

        /// <summary>
        /// Aktions-Datenserviceobjektprovider (Aktionsberechnung OnTheFly)
        /// </summary>
        /// <param name="geschaeftsvorgangAusSchnittstelle">Geschäftsvorgang aus der Schnittstelle</param>
        /// <param name="geschaeftsvorgangOnTheFlyBestandsaktion">Vorlagenobjekt mit den Bestandsaktionsdaten</param>
        /// <param name="pdfOutput">PDF Ausgabe</param>
        /// <param name="calnedexDatei">Bearbeitungsdatei als Transfer Objekt</param>
        /// <param name="vorgabeWert">Vorgabewert</param>
        /// <param name="beitrag">Beitrag</param>
        /// <param name="rueckgabeWert">Ergebniswert</param>
        /// <param name="meldung">Resultatsmeldung</param>
        /// <param name="idBerechnungsdurchlauf">Identifikationsschluessel für den Berechnungsdurchlauf</param>
        private bool TryErzeugeAktionsdokumenteInklRechnungsergebnis(BT_Geschaeftsvorgang geschaeftsvorgangAusSchnittstelle, BT_Geschaeftsvorgang geschaeftsvorgangOnTheFlyBestandsaktion, out BT_BestandsaktionMelleNorteiTransferObjekt pdfOutput, out BT_BestandsaktionMelleNorteiTransferObjekt calnedexDatei, out decimal vorgabeWert, out decimal beitrag, out decimal rueckgabeWert, out string meldung, string idBerechnungsdurchlauf = "")
        {
            // All outputs start empty, so every early return leaves defined values: null files and
            // zero amounts.
            pdfOutput = null;
            calnedexDatei = null;
            meldung = string.Empty;
            vorgabeWert = 0;
            beitrag = 0;
            rueckgabeWert = 0;

            int versuchZaehler = 0;
            BT_Antrag antragFuerVerarbeitung = null;
            BT_Antrag antragMitUebergabeParametern = null;
            BT_Person personAusTemplate = null;
            BT_BestandsaktionDaten bestandsaktionDaten = null;
            bool korrigiert = false;
            try
            {
                // Everything below runs under the per-instance lock, printing included, so
                // concurrent calls on one instance run one after another.
                lock (synchronisationLock)
                {

                    // The checks run in this order, so the first missing input decides the
                    // message. The missing-action-data case appends to an empty message instead of
                    // going through the message generator.
                    if (this.DatenService == null)
                    {
                        meldung = this.MeldungsGenerator.GeneriereMeldungsText("DataService nicht initialisiert");
                        return false;
                    }

                    if (geschaeftsvorgangOnTheFlyBestandsaktion == null)
                    {
                        meldung = this.MeldungsGenerator.GeneriereMeldungsText("geschaeftsvorgangOnTheFlyBestandsaktion nicht initialisiert");
                        return false;
                    }

                    // Action data come from the on-the-fly template transaction. The handed-in
                    // transaction supplies only the end age below and the customer data used in
                    // BestueckeAntrag.
                    bestandsaktionDaten = geschaeftsvorgangOnTheFlyBestandsaktion.BestandsaktionDaten();
                    if (bestandsaktionDaten == null)
                    {
                        meldung += " Keine Bestandsaktionsdaten vorhanden";
                        return false;
                    }

                    if (geschaeftsvorgangAusSchnittstelle == null)
                    {
                        meldung = this.MeldungsGenerator.GeneriereMeldungsText("Geschaeftsvorgang nicht initialisiert");
                        return false;
                    }

                    // From here on the instance runs in serial mode, and the flag stays set for
                    // later calls on this instance.
                    this.AufrufAusSerienProgramm = true;
                    // Creates an advice-type action from the template's data, stamped with the
                    // current time. EvradorBestandsaktion.Value throws when that value is null,
                    // and the catch below then stores an error row.
                    BT_BestandsaktionLebenAktion bestandsaktionFuerIds = new BT_BestandsaktionLebenAktion(bestandsaktionDaten.GUID,
                        bestandsaktionDaten.FachlicheNummer, bestandsaktionDaten.KBMAVNummer, bestandsaktionDaten.Produktzuordnung,
                        BT_BestandsaktionenLebenAktionsTyp.Beratung, false, bestandsaktionDaten.Beschreibungstext, DateTime.Now, bestandsaktionDaten.EvradorBestandsaktion.Value, false);
                    // The template application is stored as bytes, so that BestueckeAntrag can
                    // rebuild a fresh copy of it through GetAntragAusTemplate.
                    bestandsaktionFuerIds.Template = BT_BestandsaktionLebenAntragspezifischeErweiterungsmethoden.ToByteArray(geschaeftsvorgangOnTheFlyBestandsaktion as BT_Antrag);
                    bestandsaktionFuerIds.UID = bestandsaktionDaten.GUID;
                    // Both release flags are forced on, so the release check in BestueckeAntrag
                    // never rejects an on-the-fly action.
                    bestandsaktionFuerIds.FreigeschaltetProduktiv = true;
                    bestandsaktionFuerIds.FreigeschaltetTest = true;
                    bestandsaktionFuerIds.EndalterAusDerUebergabedatei = geschaeftsvorgangAusSchnittstelle.BestandsaktionDaten().EndalterAusDerUebergabedatei;
                    // Die Aktion wird im Cache abgelegt, damit sie bei der weiteren Verarbeitung gefunden wird.
                    if (BT_BestandsaktionLebenBestandsaktionenCache.BestandsaktionAusCache(bestandsaktionFuerIds.UID) == null)
                    {
                        // Added only when the GUID is not cached yet. A second run with the same
                        // GUID reuses the cached action, including its earlier template and end
                        // age, instead of the object built here. The value 14400 is passed through
                        // to the cache unchanged.
                        BT_BestandsaktionLebenBestandsaktionenCache.AddBestandsaktion(bestandsaktionFuerIds, 14400);
                    }

                    // Looks the action up again by the UID just cached and builds the processing
                    // application from it. The korrigiert value returned here decides the file
                    // names of both outputs.
                    if (!this.BestueckeAntrag(geschaeftsvorgangAusSchnittstelle, bestandsaktionFuerIds.UID, out antragFuerVerarbeitung, out antragMitUebergabeParametern, out pdfOutput, out personAusTemplate, out meldung, out korrigiert, idBerechnungsdurchlauf))
                    {
                        // On failure, the error row takes the customer number and the
                        // policyholder's name from the processing application. If preparation
                        // failed before that application existed, these lines throw, and the catch
                        // below writes the error row instead.
                        this.FehlerUndHinweise.LfdNr = antragFuerVerarbeitung.BestandsaktionDaten().Kundensatznummer;
                        this.FehlerUndHinweise.Name = antragFuerVerarbeitung.GetVersicherungsnehmerAlsPerson().Name;
                        this.FehlerUndHinweise.Vorname = antragFuerVerarbeitung.GetVersicherungsnehmerAlsPerson().Vorname;
                        this.FehlerUndHinweise.EinzelFehlerdaten.Add(new BT_BestandsaktionLebenFehlerWert(meldung));
                        // The error row is stored under the run ID, so the later summary lists it
                        // in the error CSV.
                        BT_BestandsaktionLebenBearbeitungsstandHandler bearbeitet = new BT_BestandsaktionLebenBearbeitungsstandHandler();
                        //Bearbeitungsstand schreiben:
                        bearbeitet.SchreibeVerarbeitungsstand(idBerechnungsdurchlauf, BT_BestandsaktionLebenAllgemeineErweiterungsmethoden.ToXMLString(this.FehlerUndHinweise), this.FehlerUndHinweise.GetType().ToString(), this.DatenService);
                        return false;
                    }

                    // The same identification data are set on the success path, so hints collected
                    // later are attributed to this customer line.
                    this.FehlerUndHinweise.LfdNr = antragFuerVerarbeitung.BestandsaktionDaten().Kundensatznummer;
                    this.FehlerUndHinweise.Name = antragFuerVerarbeitung.GetVersicherungsnehmerAlsPerson().Name;
                    this.FehlerUndHinweise.Vorname = antragFuerVerarbeitung.GetVersicherungsnehmerAlsPerson().Vorname;
                    // Errors inside this call are only logged, so a failed special setting does
                    // not stop document creation.
                    this.SetzteSonderBedingungenFuerAktionskontext(antragFuerVerarbeitung);
                    // The CalneDex file is built from a clone, so setting CalneDexDateiAnfuegen and
                    // generating the file do not change the application that is later computed for
                    // the PDF.
                    BT_Antrag antragFuerCalnedexDatei = (BT_Antrag)antragFuerVerarbeitung.CloneBasisObjektInZielTyp(typeof(BT_Antrag));
                    // Only the CalneDex copy gets the append flag from the action; the processing
                    // application used for the PDF keeps its own value.
                    if (bestandsaktionFuerIds != null)
                    {
                        if (antragFuerCalnedexDatei.BestandsaktionDaten() != null)
                        {
                            antragFuerCalnedexDatei.BestandsaktionDaten().CalneDexDateiAnfuegen = bestandsaktionFuerIds.CalneDexDateiAnfuegen;
                        }
                    }

                    // The CalneDex file is produced before the PDF. If this step fails, the method
                    // returns false without trying the PDF and without writing an error row.
                    BT_BestandsaktionLebenCalneDexDateiGenerator calnedexDateiGenerator = new BT_BestandsaktionLebenCalneDexDateiGenerator();
                    calnedexDateiGenerator.DatenService = this.DatenService;
                    if (!calnedexDateiGenerator.TryLiefereCalneDexDatei(antragFuerCalnedexDatei, korrigiert, out calnedexDatei, out meldung, false))
                    {
                        return false;
                    }

                    // Each attempt prints from a new clone, because printing and calculation
                    // change the application object, and a retry must start from the prepared
                    // state.
                    while (versuchZaehler <= BT_BestandsaktionLebenAktionsGenerator.MaxVersucheErzeugeAusgabeZaehler)
                    {
                        versuchZaehler++;
                        BT_Antrag antragKlon = (BT_Antrag)antragFuerVerarbeitung.CloneBasisObjektInZielTyp(typeof(BT_Antrag));
                        if (this.TryErzeugeAusgabe(antragKlon, korrigiert, out pdfOutput, out vorgabeWert, out beitrag, out rueckgabeWert, out meldung, false, idBerechnungsdurchlauf))
                        {
                            // Hints such as an adjusted profession are stored even on success, so
                            // the error CSV lists them next to the lines that failed.
                            if (this.FehlerUndHinweise.EinzelFehlerdaten.Count > 0)
                            {
                                BT_BestandsaktionLebenBearbeitungsstandHandler bearbeitet = new BT_BestandsaktionLebenBearbeitungsstandHandler();
                                //Bearbeitungsstand schreiben:
                                bearbeitet.SchreibeVerarbeitungsstand(idBerechnungsdurchlauf, BT_BestandsaktionLebenAllgemeineErweiterungsmethoden.ToXMLString(this.FehlerUndHinweise), this.FehlerUndHinweise.GetType().ToString(), this.DatenService);
                            }
                            // After this reset, the lazy getter hands the next run an empty row.
                            this.FehlerUndHinweise = null;
                            return true;
                        }

                        // This check runs only after a failed TryErzeugeAusgabe. Both outputs are
                        // set to null here, so a caller never gets a CalneDex file without a matching
                        // PDF. The CalneDex file was already built before the loop.
                        if (versuchZaehler == BT_BestandsaktionLebenAktionsGenerator.MaxVersucheErzeugeAusgabeZaehler)
                        {
                            pdfOutput = null;
                            calnedexDatei = null;
                            if (this.FehlerUndHinweise.EinzelFehlerdaten.Count > 0)
                            {
                                BT_BestandsaktionLebenBearbeitungsstandHandler bearbeitet = new BT_BestandsaktionLebenBearbeitungsstandHandler();
                                //Bearbeitungsstand schreiben:
                                bearbeitet.SchreibeVerarbeitungsstand(idBerechnungsdurchlauf, BT_BestandsaktionLebenAllgemeineErweiterungsmethoden.ToXMLString(this.FehlerUndHinweise), this.FehlerUndHinweise.GetType().ToString(), this.DatenService);
                            }
                            this.FehlerUndHinweise = null;
                            return false;
                        }
                    }
                    // Reached only when the loop ends without returning. It stores pending hints
                    // and reports success, just like the success path inside the loop.
                    if (this.FehlerUndHinweise.EinzelFehlerdaten.Count > 0)
                    {
                        BT_BestandsaktionLebenBearbeitungsstandHandler bearbeitet = new BT_BestandsaktionLebenBearbeitungsstandHandler();
                        //Bearbeitungsstand schreiben:
                        bearbeitet.SchreibeVerarbeitungsstand(idBerechnungsdurchlauf, BT_BestandsaktionLebenAllgemeineErweiterungsmethoden.ToXMLString(this.FehlerUndHinweise), this.FehlerUndHinweise.GetType().ToString(), this.DatenService);
                    }
                    this.FehlerUndHinweise = null;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown during the run ends up here. The message carries the
                // exception text and the stack trace, and an error row with the customer number of
                // the handed-in transaction is stored under the run ID.
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Fehler" + ex.Message + ex.StackTrace);
                this.FehlerUndHinweise.LfdNr = geschaeftsvorgangAusSchnittstelle.BestandsaktionDaten().Kundensatznummer;
                this.FehlerUndHinweise.EinzelFehlerdaten.Add(new BT_BestandsaktionLebenFehlerWert(meldung));
                BT_BestandsaktionLebenBearbeitungsstandHandler bearbeitet = new BT_BestandsaktionLebenBearbeitungsstandHandler();
                //Bearbeitungsstand schreiben:
                bearbeitet.SchreibeVerarbeitungsstand(idBerechnungsdurchlauf, BT_BestandsaktionLebenAllgemeineErweiterungsmethoden.ToXMLString(this.FehlerUndHinweise), this.FehlerUndHinweise.GetType().ToString(), this.DatenService);
                return false;
            }
        }

        #region TryErzeugeAusgabe

        /// <summary>
        /// Erzeugt die PDF-Ausgabe eines Antrags der Bestandsaktion: aktionsspezifische Dokumentenauswahl,
        /// Rechnung und Druck über die Lebenlogik, danach Auslesen der Rechnungsergebnisse und Ablage der
        /// Zeile für die Angebotsliste.
        /// </summary>
        /// <param name="antrag">Der zu verarbeitende Antrag</param>
        /// <param name="istkorrigiert">Gibt an, ob die Annahmeentscheidung korrigiert wurde (Dateiname)</param>
        /// <param name="pdfOutput">Erzeugtes Ausgabedokument</param>
        /// <param name="vorgabeWert">Vorgabewert</param>
        /// <param name="beitrag">Beitrag</param>
        /// <param name="rueckgabeWert">Ergebniswert</param>
        /// <param name="meldung">Resultatsmeldung</param>
        /// <param name="istAngebotsliste">Ausgabe der Angebotsliste (ohne Rechnung und ohne Reorganisation der Dokumente)</param>
        /// <param name="idBerechnungsdurchlauf">Identifikationsschluessel für den Berechnungsdurchlauf (Zeile der Angebotsliste)</param>
        private bool TryErzeugeAusgabe(BT_Antrag antrag, bool istkorrigiert, out BT_BestandsaktionMelleNorteiTransferObjekt pdfOutput, out decimal vorgabeWert, out decimal beitrag, out decimal rueckgabeWert, out string meldung, bool istAngebotsliste, string idBerechnungsdurchlauf)
        {
            // The outputs are set first, so every early return leaves zero amounts and either a
            // null pdfOutput or a PDF object with no content.
            pdfOutput = null;
            vorgabeWert = 0;
            beitrag = 0;
            rueckgabeWert = 0;
            meldung = string.Empty;
            string zielPdfPfad = null;
            try
            {
                BT_ArgumentGuard.RequireNotNull(antrag, "antrag");
                // The offer list gets its name from a dedicated generator method. Single
                // applications get a name built from the application and the correction flag.
                string dateiname = istAngebotsliste ? this.DateiNamenGenerator.GeneriereDateiNameAngebotsListe() : this.DateiNamenGenerator.GeneriereDateiName(antrag, istkorrigiert);
                // The transfer object is created before printing, so its name is fixed even if
                // printing fails. Its Content is filled only once the PDF file is found.
                pdfOutput = new BT_BestandsaktionMelleNorteiTransferObjekt(dateiname, false, DateiEndungPDF);

                BT_AktionsspezifischeSonderbehandlungen sonderbehandlung = this.AktionsspezifischeSonderbehandlungCOR;
                // Offer lists skip the prior-contract check and every change to the document
                // selection. For a single application, a failed check ends the method with the
                // check's message.
                if (!istAngebotsliste)
                {
                    if (!sonderbehandlung.ValidiereVorvertragsstatus(antrag, out meldung))
                    {
                        return false;
                    }

                    bool modifiziert;
                    string sonderbehandlungMeldung;
                    // These steps change the application in place. Their modified flags and
                    // messages are not evaluated, so they cannot make the output fail.
                    sonderbehandlung.SonderBehandlungAnlegerprofil(antrag);
                    sonderbehandlung.SonderbehandlungDokumentenAuswahl(antrag, out modifiziert, out sonderbehandlungMeldung);
                    sonderbehandlung.SonderbehandlungDokumentenAuswahlVorvertragsstatusAbhaengig(antrag, out modifiziert, out sonderbehandlungMeldung);
                }

                // Ausgabeaktionen und die Angebotsliste werden nicht gerechnet.
                bool ohneRechnung = istAngebotsliste || (antrag.BestandsaktionDaten() != null && antrag.BestandsaktionDaten().Aktionsart == BT_ST_BestandsaktionAktionsArt.Ausgabe);
                // Actions of kind Ausgabe are printed without calculation, like the offer list.
                // For both, no amounts are read later, so vorgabeWert, beitrag and rueckgabeWert
                // stay 0.
                Leben.BT_Leben leben = new Leben.BT_Leben(antrag);
                leben.AufrufAusBestandsaktion = true;
                leben.AufrufAusBestandsaktionOhneRechnung = ohneRechnung;

                // A GUID in the temporary file name keeps parallel runs with the same document
                // name from overwriting each other; the finally block deletes the file.
                zielPdfPfad = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, dateiname + "_" + Guid.NewGuid().ToString() + "." + DateiEndungPDF);
                // Prints straight to the temporary path. The third argument is false only for the
                // offer list. Sorting, selection and the table-of-contents decision come from the
                // special-treatment chain and from a fresh output helper.
                IEnumerable<IBT_Meldung> druckMeldungen = leben.ErzeugeDruckAusgabeAlsPdfAktionsgenerator(zielPdfPfad,
                    sonderbehandlung.SonderbehandlungSpezifischeDokumentsortierung,
                    !istAngebotsliste,
                    BT_BestandsaktionLebenBasisPraedikatmethoden.StartedMitAktion,
                    new SYRIVO.Net.BL.BestandsaktionLebenBasis.BT_BestandsaktionLebenAusgabemethoden().MitInhaltsverzeichnis(antrag),
                    sonderbehandlung.SonderbehandlungDokumentenAuswahlDauerzulagenantrag);

                // Wie bei der Berechnung zählen Fehlermeldungen mit "angepasst" als Anpassung.
                if (druckMeldungen != null && druckMeldungen.Any(_meldung => _meldung != null && _meldung.ArtID == BT_ST_Meldungsart.Fehler && !_meldung.Text.Contains("angepasst")))
                {
                    // Fails only on error messages whose text lacks "angepasst". Once such an
                    // error exists, the texts of all returned messages, hints and adjustments
                    // included, are joined without separator. Example: an error "X" followed by "Y
                    // angepasst" becomes "XY angepasst" before formatting.
                    string fehler = string.Empty;
                    foreach (IBT_Meldung druckMeldung in druckMeldungen)
                    {
                        fehler += druckMeldung.Text;
                    }

                    meldung = this.MeldungsGenerator.GeneriereMeldungsText(fehler);
                    return false;
                }

                // A missing file after a print without errors counts as failure, so pdfOutput then
                // has a name but no content.
                if (!File.Exists(zielPdfPfad))
                {
                    meldung = this.MeldungsGenerator.GeneriereMeldungsText("Die PDF-Ausgabe wurde nicht erzeugt.");
                    return false;
                }

                // The bytes are copied into memory before the finally block removes the temporary
                // file.
                pdfOutput.Content = File.ReadAllBytes(zielPdfPfad);

                // Amounts are read only for calculated applications. Reading them can still fail
                // after a successful print; the PDF content then stays set, but the method returns
                // false.
                if (!ohneRechnung)
                {
                    if (!this.TryLeseErgebnisseFuerRechnungsausgabe(leben, out vorgabeWert, out beitrag, out rueckgabeWert))
                    {
                        meldung = this.MeldungsGenerator.GeneriereMeldungsText("Die Rechnungsergebnisse konnten nicht gelesen werden.");
                        return false;
                    }
                }

                // Stores the offer-list row for this run. With an empty run ID, as in the summary
                // call, nothing is stored.
                this.SchreibeDatenFuerAngebotsliste(leben, idBerechnungsdurchlauf);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions become a false result carrying the exception text, and the temporary
                // PDF is still removed by the finally block.
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Fehler" + ex.Message);
                return false;
            }
            finally
            {
                // zielPdfPfad is set only after the validation steps, so early returns before
                // printing skip the delete entirely.
                if (zielPdfPfad != null)
                {
                    BT_Dateihandler.TryLoescheDatei(zielPdfPfad);
                }
            }
        }

        #endregion

        #region TryLeseErgebnisseFuerRechnungsausgabe

        /// <summary>
        /// Applies action-context conditions to the application in place. Null is ignored and
        /// exceptions are only logged, so the caller always continues.
        /// </summary>
        private void SetzteSonderBedingungenFuerAktionskontext(BT_Antrag antrag)
        {
            try
            {
                if (antrag != null)
                {
                BT_BestandsaktionLebenAntragspezifischeErweiterungsmethoden.SetzteAntragsspezifischeSonderBedingungenFuerAktionskontext(antrag);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, ex, "Fehler" + Environment.NewLine + MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reads the preset value, the gross contribution per payment mode and a return value from
        /// the first product of the last sales product, after a calculation or print. Only a
        /// missing sales product or product gives false. If the first product is not a BT_Produkt,
        /// all three values stay 0 and the result is true.
        /// </summary>
        private bool TryLeseErgebnisseFuerRechnungsausgabe(Leben.BT_Leben leben, out decimal vorgabewert, out decimal beitrag, out decimal rueckgabeWert)
        {
            beitrag = 0;
            string meldung = string.Empty;
            rueckgabeWert = 0;
            vorgabewert = 0;
            // Set when the contribution text does not parse. The return value is still read first,
            // and false is returned only at the end.
            bool fehlerMitBeitrag = false;

            try
            {
                BT_ArgumentGuard.RequireNotNull(leben, "Lebenobjekt");
                var daten = leben.Daten;
                // Last throws on an empty list, and the catch turns that into false.
                BT_Verkaufsprodukt verkaufsp = leben.Antrag.Verkaufsprodukt.Last();
                if (verkaufsp != null)
                {
                    if (verkaufsp.Produkt.FirstOrDefault() != null)
                    {
                        BT_Produkt produkt = verkaufsp.Produkt.FirstOrDefault() as BT_Produkt;
                        if (produkt != null)
                        {
                            // Vorgabewert
                            if (BT_Vorgabewert.GetVorgabeWert(produkt) != null)
                            {
                                // The preset value is read twice: once for the null test and once
                                // for the cast.
                                vorgabewert = (decimal)BT_Vorgabewert.GetVorgabeWert(produkt);
                            }


                            // Beitrag
                            if (!decimal.TryParse(leben.BeitragBruttoGemaessZahlweise(produkt), out beitrag))
                            {
                                // The gross contribution arrives as text and is parsed with the
                                // current culture. An empty or unparsable text counts as a missing
                                // monthly contribution and leaves beitrag at 0.
                                meldung += this.MeldungsGenerator.GeneriereMeldungsText("Kein gültiger Monatsbeitrag.");
                                fehlerMitBeitrag = true;
                            }

                            // Rückgabewert
                            if (leben.LebenElementarProduktHV != null)
                            {
                                // The return value depends on the kind of main cover, checked in
                                // this order: care pension, advantage pension, then every other
                                // kind, which reports the premium total.
                                if (leben.LebenElementarProduktHV.IstPflegeRente())
                                {
                                    rueckgabeWert = leben.LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3, BT_ST_Zahlungsweise.Jaehrlich_1);
                                }
                                else if (leben.LebenElementarProduktHV.IstVorteilsRente())
                                {
                                    // Uses the amount that SucheBetragDecimal finds for
                                    // GarantierteMonatliche_3, scaled to a year, e.g. 150 gives
                                    // 1800. When no amount is found, -1 is reported rather than 0.
                                    var abc = leben.SucheBetragDecimal(leben.LebenProdukt, 1, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3);
                                    if (abc != null)
                                    {
                                        rueckgabeWert = (decimal)abc * 12;
                                    }
                                    else
                                    {
                                        rueckgabeWert = -1;
                                    }
                                }
                                else if (leben.LebenElementarProduktHV.IstVorteilsRente())
                                {
                                    rueckgabeWert = leben.LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1);
                                }
                                else
                                {
                                    // Fallback for all other main covers: the premium total of the
                                    // main cover.
                                    rueckgabeWert = leben.LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
                                }

                            }
                            // The contribution failure is reported only after the return value has
                            // been assigned, so rueckgabeWert may hold a value even when false is
                            // returned.
                            if (fehlerMitBeitrag)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // A sales product without products fails here. On false, the caller sets
                        // its own message text instead of this one.
                        meldung = this.MeldungsGenerator.GeneriereMeldungsText("Kein gültiges Produkt verfügbar.");
                        return false;
                    }
                }
                else
                {
                    meldung = this.MeldungsGenerator.GeneriereMeldungsText("Kein gültiges Verkaufsprodukt verfügbar.");
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                meldung = ex.Message;
                return false;
            }
        }

        #endregion

        #region Berechnung nach Aktionsänderung ohne Datei

        /// <summary>
        /// Recalculates a stored action without documents. It prepares the application from the
        /// cached action, skips calculation for output-only actions, computes the offer in
        /// stock-action mode and then reads the amounts. It runs under the same lock as document
        /// creation.
        /// </summary>
        private bool TryBerechne(BT_Geschaeftsvorgang geschaeftsvorgang, string aktionsIdentifier, out decimal vorgabewert, out decimal beitrag, out decimal rueckgabeWert, out string meldung)
        {
            beitrag = 0;
            meldung = string.Empty;
            rueckgabeWert = 0;
            vorgabewert = 0;

            try
            {
                // The checks mirror the document path but test the action key instead of a
                // template transaction. The first missing input decides the message.
                lock (this.synchronisationLock)
                {
                        BT_Antrag antragMitUebergabeParametern = null;
                        BT_Antrag antragFuerVerarbeitung = null;
                        BT_BestandsaktionMelleNorteiTransferObjekt pdfOutput = null;
                        BT_Person personAusTemplate = null;
                        bool korrigiert = false;

                        if (this.DatenService == null)
                        {
                            meldung = this.MeldungsGenerator.GeneriereMeldungsText("DataService nicht initialisiert");
                            return false;
                        }

                        // Empty and null keys are rejected before the cache lookup in
                        // BestueckeAntrag.
                        if (string.IsNullOrEmpty(aktionsIdentifier))
                        {
                            meldung = this.MeldungsGenerator.GeneriereMeldungsText("aktionsIdentifier nicht initialisiert");
                            return false;
                        }

                        if (geschaeftsvorgang == null)
                        {
                            meldung = this.MeldungsGenerator.GeneriereMeldungsText("Geschaeftsvorgang nicht initialisiert");
                            return false;
                        }

                        // No run ID is passed, so hints from preparation are not stored anywhere,
                        // and the PDF object built there is dropped.
                        if (!this.BestueckeAntrag(geschaeftsvorgang, aktionsIdentifier, out antragFuerVerarbeitung, out antragMitUebergabeParametern, out pdfOutput, out personAusTemplate, out meldung, out korrigiert, ""))
                        {
                            return false;
                        }

                        // An action of kind Ausgabe has no calculation, so all amounts are
                        // reported as zero and the call succeeds.
                        if (antragFuerVerarbeitung.BestandsaktionDaten().Aktionsart.HasValue)
                        {
                            if (antragFuerVerarbeitung.BestandsaktionDaten().Aktionsart.Value == BT_ST_BestandsaktionAktionsArt.Ausgabe)
                            {
                                // keine Berechnung
                                vorgabewert = 0.00M;
                                beitrag = 0.00M;
                                rueckgabeWert = 0.00M;
                                meldung = string.Empty;
                                return true;
                            }
                        }

                            // The stock-action mode is set on the processing application before
                            // the life object wraps it.
                            antragFuerVerarbeitung.Berechnungsmodus = BT_ST_Berechnungsmodus.Bestandsaktionsmodus;

                            Leben.BT_Leben leben = new Leben.BT_Leben(antragFuerVerarbeitung);
                            leben.AufrufAusBestandsaktion = true;
                            // Only RechneAngebot runs here. Nothing is printed, so the results
                            // come from the calculation alone.
                            var rechnungsMeldungen = leben.RechneAngebot();
                            if (rechnungsMeldungen != null)
                            {
                                // Same rule as for printing: errors containing "angepasst" count
                                // as adjustments and do not fail. Otherwise all message texts are
                                // joined into the message.
                                if (rechnungsMeldungen.Any(_meldung => _meldung != null && (_meldung.ArtID == BT_ST_Meldungsart.Fehler && !_meldung.Text.Contains("angepasst"))))
                                {
                                    string fehler = string.Empty;
                                    foreach (IBT_Meldung meldungstext in rechnungsMeldungen)
                                    {
                                        fehler += meldungstext.Text;
                                    }

                                    meldung = this.MeldungsGenerator.GeneriereMeldungsText(fehler);
                                    return false;
                                }
                            }

                            // The result of this method is the result of the read, so a missing
                            // sales product fails here.
                            return this.TryLeseErgebnisseFuerRechnungsausgabe(leben, out vorgabewert, out beitrag, out rueckgabeWert);
                    }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, ex, "Fehler" + Environment.NewLine + MethodBase.GetCurrentMethod().Name);
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Fehler" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Convenience overload that drops the preset value.
        /// </summary>
        private bool TryBerechne(BT_Geschaeftsvorgang geschaeftsvorgang, string aktionsIdentifier, out decimal beitrag, out decimal rueckgabeWert, out string meldung)
        {
            decimal vorgabewert = 0;
            return this.TryBerechne(geschaeftsvorgang, aktionsIdentifier, out vorgabewert, out beitrag, out rueckgabeWert, out meldung);
        }

        #endregion

        #region BestueckeAntrag

        /// <summary>
        /// Bestückt das TransferObjekt aus dem uns die Bestandsaktionsdaten geliefert werden anhand der identifizierten Aktion aus dem Cache
        /// </summary>
        /// <param name="geschaeftsvorgang">TransferObjekt aus der Datendatei/dem Übergabeparameter</param>
        /// <param name="aktionsIdentifier">Schlüssel zur Aktion</param>
        /// <param name="antragFuerVerarbeitung">Antrag als Rechenobjekt</param>
        /// <param name="antragMitUebergabeParametern">Übergabeantrag an die Aktion</param>
        /// <param name="pdfOutput">Erzeugtes Ausgabedokument</param>
        /// <param name="personAusTemplate">Person aus dem Template der Aktion</param>
        /// <param name="meldung">Resultatsmeldung</param>
        /// <param name="korrigiert">Gibt an, ob die Annahmeentscheidung vom Partner korrigiert wurde.</param>
        /// <param name="idBerechnungsdurchlauf">Identifikationsschluessel für den Berechnungsdurchlauf (Hilfestellung für das Feedback in Sachen Angebotsablage)</param>
        private bool BestueckeAntrag(BT_Geschaeftsvorgang geschaeftsvorgang, string aktionsIdentifier, out BT_Antrag antragFuerVerarbeitung, out BT_Antrag antragMitUebergabeParametern, out BT_BestandsaktionMelleNorteiTransferObjekt pdfOutput, out BT_Person personAusTemplate, out string meldung, out bool korrigiert, string idBerechnungsdurchlauf = "")
        {
            // All outputs start empty. Failures before the clone leave antragFuerVerarbeitung
            // null. Later failures leave the partly prepared clone, which the on-the-fly caller
            // reads for the error row.
            meldung = string.Empty;
            antragFuerVerarbeitung = null;
            antragMitUebergabeParametern = null;
            pdfOutput = null;
            personAusTemplate = null;
            korrigiert = false;
            try
            {
                #region DatenAuswerten

                BT_BestandsaktionLebenAktion bestandsaktion = null;
                // Looks the action up in the shared cache. Its KBMAV number is what the first
                // validation checks the transaction against.
                bestandsaktion = BT_BestandsaktionLebenBestandsaktionenCache.BestandsaktionAusCache(aktionsIdentifier);
                if (!this.Validierer.BestandsaktionsDatenValideFuerAktionsgenerierung(geschaeftsvorgang, bestandsaktion.KBMAVnummer, out meldung))
                {
                    return false;
                }

                if (!this.Validierer.GeschaeftsvorgangValideFuerAktionsgenerierung(geschaeftsvorgang, out meldung))
                {
                    return false;
                }

                // The as-cast yields null for a transaction that is not a BT_Antrag.
                antragMitUebergabeParametern = geschaeftsvorgang as BT_Antrag;

                if (bestandsaktion == null)
                {
                    return false;
                }

                // An action passes when it is released for production or for test; only actions
                // with neither flag are refused.
                if (!bestandsaktion.FreigeschaltetProduktiv && !bestandsaktion.FreigeschaltetTest)
                {
                    meldung = this.MeldungsGenerator.GeneriereMeldungsText("Die Aktion ist nicht freigeschaltet");
                    return false;
                }
                // The template's action data receive the cached action's KBMAV number before
                // cloning, so the clone and every later step see it.
                BT_Antrag antragTemplate = bestandsaktion.GetAntragAusTemplate();
                antragTemplate.BestandsaktionDaten().KBMAVNummer = bestandsaktion.KBMAVnummer;

                // Work continues on a clone typed as BT_Antrag, so the adjustments below do not
                // touch the template object.
                antragFuerVerarbeitung = (BT_Antrag)antragTemplate.CloneBasisObjektInZielTyp(typeof(BT_Antrag));

                #endregion

                if (antragFuerVerarbeitung == null)
                {
                    meldung = this.MeldungsGenerator.GeneriereMeldungsText("Das Template konnte nicht geladen werden.");
                    return false;
                }
                
                #region EndalterAktion

                // The dynamic end age is read from the cloned template before any customer data
                // are copied in. It stays null when there is no main cover or the main cover has
                // no dynamic.
                int? dynamikEndalterFallback = null;
                BT_Leben lebenInstanz = new Leben.BT_Leben(antragFuerVerarbeitung);
                if (lebenInstanz != null && lebenInstanz.LebenProdukt != null)
                {
                    BT_Elementarprodukt hauptVersicherung = lebenInstanz.LebenProdukt.GetHauptVersicherung();
                    if (hauptVersicherung != null && hauptVersicherung.Dynamik != null)
                    {
                        dynamikEndalterFallback = BT_DynamikEndalterHV.GetDynamikEndalter(hauptVersicherung, lebenInstanz.PartnerListe);
                    }
                }
                #endregion EndalterAktion

                #region Personen übernehmen
                //Erkennung Musterdatensatz
                if (antragMitUebergabeParametern.Partner != null && antragMitUebergabeParametern.Partner.FirstOrDefault(BT_BestandsaktionLebenBasisPraedikatmethoden.MusterdatenSuchpraedikatmethode) != null)
                {
                    // A partner matching the sample-record predicate ends preparation with the
                    // fixed Mustermann message.
                    meldung = MeldungMustermannInCSV;
                    return false;
                }

                // Copies the persons of the handed-in application onto the processing application.
                // Every age-based step below depends on this having run first.
                antragFuerVerarbeitung.BestueckePersonen(antragMitUebergabeParametern);
                #endregion 

                // Serial runs take the end age, the profession flag and the customer number from
                // the handed-in data.
                if (this.AufrufAusSerienProgramm)
                {
                    antragFuerVerarbeitung.BestandsaktionDaten().EndalterAusDerUebergabedatei = antragMitUebergabeParametern.BestandsaktionDaten().EndalterAusDerUebergabedatei;
                    //Wird mit jedem Serienlauf bestätigt, das Endalter der Zusatzversicherung durch die der Hauptversicherung zu ersetzen.
                    antragFuerVerarbeitung.BestandsaktionDaten().EndalteranpassungZusatzversicherung = true;
                    // The customer number is what the error and offer-list rows later show as
                    // LfdNr.
                    antragFuerVerarbeitung.BestandsaktionDaten().BerufAngepasst = antragMitUebergabeParametern.BestandsaktionDaten().BerufAngepasst;
                    antragFuerVerarbeitung.BestandsaktionDaten().Kundensatznummer = antragMitUebergabeParametern.BestandsaktionDaten().Kundensatznummer;

                    // A profession marked as adjusted adds a hint to the current run's error row.
                    // The on-the-fly path stores that row even when the run succeeds.
                    if (antragFuerVerarbeitung.BestandsaktionDaten().BerufAngepasst != null && antragFuerVerarbeitung.BestandsaktionDaten().BerufAngepasst == true)
                    {
                        FehlerUndHinweise.EinzelFehlerdaten.Add(new BT_BestandsaktionLebenFehlerWert("Bitte beachten: Der angegebene Beruf konnte nicht genau bestimmt werden. Für die Berechnung wurde ein ähnlicher Beruf eingesetzt."));
                    }
                }

                BT_BestandsaktionLebenVermittlerLogik vermittlerLogikObjekt = new BT_BestandsaktionLebenVermittlerLogik();
                // Copies broker data from the handed-in application onto the processing
                // application.
                vermittlerLogikObjekt.BestueckeVermittler(antragFuerVerarbeitung, antragMitUebergabeParametern);

                // The PDF object is named while korrigiert is still false, since the dynamic step
                // that sets it runs later.
                pdfOutput = new BT_BestandsaktionMelleNorteiTransferObjekt(this.DateiNamenGenerator.GeneriereDateiName(antragFuerVerarbeitung, korrigiert), false, DateiEndungPDF);

                if (antragFuerVerarbeitung.BestandsaktionDaten() == null)
                {
                    meldung = this.MeldungsGenerator.GeneriereMeldungsText("Keine BestandsaktionDaten im Template verfügbar.");
                    return false;
                }

                // The profession is replaced before the end-age steps, which read it through the
                // profession limits in GetBerufsgrenzeBUZ.
                new BT_BestandsaktionLebenBerufeLogik().UeberschreibeBeruf(antragFuerVerarbeitung);

                BT_BestandsaktionDaten bestandsaktionDatenHack = antragFuerVerarbeitung.BestandsaktionDaten();
                if (bestandsaktionDatenHack != null)
                {
                    // The action number is overwritten with the KBMAV number taken from the cache
                    // above.
                    bestandsaktionDatenHack.Aktionsnummer = bestandsaktionDatenHack.KBMAVNummer;
                }
                #region Endalteranpassungen
                // Order matters here: end ages first, then the private-pension reason, then the
                // dynamic end age, and finally the preset value, so the preset is applied to the
                // already adjusted product.
                if (!this.TryEndalteranpassungen(antragFuerVerarbeitung, out meldung))
                {
                    return false;
                }

                // Only private pensions are changed by this step.
                if (!this.TryVerarbeitePrivatRente(antragFuerVerarbeitung, antragTemplate, out meldung))
                {
                    return false;
                }

                #endregion Endalteranpassungen

                #region Dynamikendalter anpassen

                // Sets korrigiert, which is still false after this call.
                if (!this.TrySetzeDynamikEndalter(antragFuerVerarbeitung, dynamikEndalterFallback, out meldung, out korrigiert))
                {
                    return false;
                }

                #endregion Dynamikendalter anpassen

                #region Summen und Beitragsvorgaben verarbeiten

                // Last step of the preparation; its message becomes the method's message on
                // failure.
                if (!this.TryVerarbeiteSummenUndBeitragsVorgabe(antragFuerVerarbeitung, antragMitUebergabeParametern, out meldung))
                {
                    return false;
                }

                #endregion Summen und Beitragsvorgaben verarbeiten

                // A successful run returns an empty message, even if earlier steps produced texts.
                meldung = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Fehler" + ex.Message + ex.StackTrace);
                return false;
            }

        }

        /// <summary>
        /// Defaults a missing preset mode to VorgabeAusPotential and writes it into the processing
        /// application. The handed-in preset value is applied only in that mode, and every other
        /// mode counts as done. Returns false when the processing application has no action data.
        /// </summary>
        private bool TryVerarbeiteSummenUndBeitragsVorgabe(BT_Antrag antragFuerVerarbeitung, BT_Antrag antragMitUebergabeParametern, out string meldung)
        {
            meldung = string.Empty;
            bool istGesetzt = false;
            try
            {
                BT_ArgumentGuard.RequireNotNull(antragFuerVerarbeitung, "antragFuerVerarbeitung");
                BT_ArgumentGuard.RequireNotNull(antragMitUebergabeParametern, "antragMitUebergabeParametern");

                BT_BestandsaktionDaten bestandsaktionDaten = antragFuerVerarbeitung.BestandsaktionDaten();
                if (bestandsaktionDaten != null)
                {
                    // The default is stored on the application, so later steps and the printout
                    // see the mode as set.
                    if (bestandsaktionDaten.SummeUndBeitragsVorgabe == null)
                    {
                        bestandsaktionDaten.SummeUndBeitragsVorgabe = BT_ST_SummeUndBeitragsVorgabe.VorgabeAusPotential;
                    }
                    if (bestandsaktionDaten.SummeUndBeitragsVorgabe != null)
                    {
                        BT_ST_SummeUndBeitragsVorgabe summeUndBeitragsVorgabe = bestandsaktionDaten.SummeUndBeitragsVorgabe.Value;
                        // Only this one mode has work to do. New modes fall into the default
                        // branch and succeed without any change.
                        switch (summeUndBeitragsVorgabe)
                        {
                            case BT_ST_SummeUndBeitragsVorgabe.VorgabeAusPotential:
                                //soll Beitragsvorgabe verarbeitet werden
                                istGesetzt = this.TryVerarbeiteVorgabeAusPotential(antragFuerVerarbeitung, antragMitUebergabeParametern, out meldung);
                                break;
                            default:
                                istGesetzt = true;
                                break;
                        }
                    }
                }
                
                // Stays false when there are no action data, which makes the caller fail with an
                // empty message.
                return istGesetzt;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Fehler" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads the preset value from the handed-in application and, if its decimal places pass
        /// validation, writes it to the processing application's product. If no value was handed
        /// in, there is nothing to do and the call succeeds.
        /// </summary>
        private bool TryVerarbeiteVorgabeAusPotential(BT_Antrag antragFuerVerarbeitung, BT_Antrag antragMitUebergabeParametern, out string meldung)
        {
            meldung = string.Empty;
            bool ok = true;

            try
            {
                BT_ArgumentGuard.RequireNotNull(antragFuerVerarbeitung, "antragFuerVerarbeitung");
                BT_ArgumentGuard.RequireNotNull(antragMitUebergabeParametern, "antragMitUebergabeParametern");

                BT_BestandsaktionDaten bestandsaktionDaten = antragMitUebergabeParametern.BestandsaktionDaten();
                if (bestandsaktionDaten != null)
                {
                    if (bestandsaktionDaten.SummeUndBeitragsVorgabeWert != null)
                    {
                        // Read from the handed-in data, not from the processing application, which
                        // still holds the template's values.
                        decimal wert = bestandsaktionDaten.SummeUndBeitragsVorgabeWert.Value;
                        // The life wrapper sits on the processing application, so SetVorgabeWert
                        // changes that application's product.
                        BT_Leben lebenObjektFuerBeitragsvorgabeverwendung = new Leben.BT_Leben(antragFuerVerarbeitung);
                        // In serial runs, funeral-provision main covers skip the preset entirely
                        // and report success.
                        if (lebenObjektFuerBeitragsvorgabeverwendung != null)
                        {
                            // Aktionsspezifische Pfade BEGINN
                            if (this.AufrufAusSerienProgramm && lebenObjektFuerBeitragsvorgabeverwendung.LebenElementarProduktHV != null && lebenObjektFuerBeitragsvorgabeverwendung.LebenElementarProduktHV.IstBestattungsvorsorge())
                            {
                                // Beitragsvorgaben sind innerhalb von Bestandsaktionen bei Bestattungen nicht möglich
                                return true;
                            }
                            // Aktionsspezifische Pfade ENDE

                            if (this.Validierer.NachkommastellenValidierung(antragFuerVerarbeitung, wert, out meldung))
                            {
                                // Written only when the validator accepts the decimal places;
                                // otherwise the validator's message is returned together with
                                // false.
                                BT_Vorgabewert.SetVorgabeWert(wert, lebenObjektFuerBeitragsvorgabeverwendung.LebenProdukt);
                            }
                            else
                            {
                                ok = false;
                            }
                        }
                    }
                }

                return ok;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Fehler" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the main cover's dynamic end age to 200 whenever the main cover has a dynamic.
        /// korrigiert is assigned false and returned unchanged.
        /// </summary>
        private bool TrySetzeDynamikEndalter(BT_Antrag antragFuerVerarbeitung, int? dynamikEndalter, out string meldung, out bool korrigiert)
        {
            meldung = string.Empty;
            korrigiert = false;

            try
            {
                BT_ArgumentGuard.RequireNotNull(antragFuerVerarbeitung, "antragFuerVerarbeitung");
                BT_Leben lebenObjektFuerDynamikbereinigung = new Leben.BT_Leben(antragFuerVerarbeitung);
                if (lebenObjektFuerDynamikbereinigung != null && lebenObjektFuerDynamikbereinigung.LebenProdukt != null)
                {
                    BT_Elementarprodukt hauptVersicherung = lebenObjektFuerDynamikbereinigung.LebenProdukt.GetHauptVersicherung();
                    if (hauptVersicherung != null && hauptVersicherung.Dynamik != null)
                    {
                        // Writes to LebenElementarProduktHV, while the dynamic check above reads
                        // GetHauptVersicherung of the product.
                        BT_DynamikEndalterHV.SetDynamikEndalterHv(lebenObjektFuerDynamikbereinigung.LebenElementarProduktHV, 200);
                    }
                }


                return true;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Fehler" + ex.Message);
                return false;
            }
        }

        #region set Dauer

        /// <summary>
        /// Derives the main cover's term as its end age minus the insured's age at the product
        /// start, and writes it as both term and premium payment duration. Example: end age 67 and
        /// age 40 at start give 27 years.
        /// </summary>
        private bool TrySetzeDauerAusEndalter(BT_Antrag antragFuerVerarbeitung, out string meldung)
        {
            meldung = string.Empty;
            try
            {
                BT_ArgumentGuard.RequireNotNull(antragFuerVerarbeitung, "antragFuerVerarbeitung");
                // Zero means no term has been found yet; only a positive value is written back.
                int hvLaufzeit = 0;
                BT_Leben lebenObjektFuerEndaltershandling = new Leben.BT_Leben(antragFuerVerarbeitung);
                if (lebenObjektFuerEndaltershandling != null)
                {
                    // IstBieneMaja products with a co-insured provider use the co-insured person's
                    // birth date.
                    if (lebenObjektFuerEndaltershandling.LebenProdukt.IstBieneMaja() && 
                        lebenObjektFuerEndaltershandling.LebenProdukt != null &&
                        lebenObjektFuerEndaltershandling.LebenProdukt.BieneMajaDaten != null)
                    {
                        if (lebenObjektFuerEndaltershandling.LebenProdukt.BieneMajaDaten.VersorgerMitversichern.HasValue)
                        {
                            if (lebenObjektFuerEndaltershandling.LebenProdukt.BieneMajaDaten.VersorgerMitversichern.Value)
                            {
                                int? endalter = lebenObjektFuerEndaltershandling.LebenProdukt.GetHauptVersicherung().Endalter;
                                // Age at product start is subtracted from the end age, e.g. 65
                                // minus 35 gives 30.
                                hvLaufzeit = (int)endalter - BT_AllgemeineFunktionen.Lebensalter(lebenObjektFuerEndaltershandling.MitVersichertePerson.Geburtsdatum_DateTime.Value,
                                    lebenObjektFuerEndaltershandling.LebenProdukt.Beginn_DateTime.Value);
                            }
                        }
                    }

                    // Covers all other products, and also a non-positive result from the branch
                    // above, using the insured person. It runs only when end age, birth date and
                    // start date are all known.
                    if (hvLaufzeit <= 0)
                    {
                        int? endalter = lebenObjektFuerEndaltershandling.LebenProdukt.GetHauptVersicherung().Endalter;
                        if (endalter.HasValue)
                        {
                            if (lebenObjektFuerEndaltershandling.VersichertePerson.Geburtsdatum_DateTime.HasValue)
                            {
                                if (lebenObjektFuerEndaltershandling.LebenProdukt.Beginn_DateTime.HasValue)
                                {
                                    endalter = lebenObjektFuerEndaltershandling.LebenProdukt.GetHauptVersicherung().Endalter;
                                    hvLaufzeit = (int)endalter -  BT_AllgemeineFunktionen.Lebensalter(lebenObjektFuerEndaltershandling.VersichertePerson.Geburtsdatum_DateTime.Value,
                                    lebenObjektFuerEndaltershandling.LebenProdukt.Beginn_DateTime.Value);
                                }
                            }
                        }
                    }

                    // Term and payment duration are both set from the product duration after
                    // AktualisiereDauer, so the two end up equal.
                    if (hvLaufzeit > 0)
                    {
                        if (lebenObjektFuerEndaltershandling.LebenProdukt != null)
                        {
                            lebenObjektFuerEndaltershandling.AktualisiereDauer(hvLaufzeit, null, lebenObjektFuerEndaltershandling.LebenProdukt);
                            BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(lebenObjektFuerEndaltershandling.LebenProdukt,
                            lebenObjektFuerEndaltershandling.LebenProdukt.Dauer.LaufzeitJahre, lebenObjektFuerEndaltershandling.LebenProdukt.Dauer.LaufzeitMonate);
                        }
                    }
                }


                return true;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Fehler" + ex.Message);
                return false;
            }
        }



        /// <summary>
        /// Sets the payment duration from the insured's entry age: 25 years up to age 60, otherwise
        /// 85 minus the age, e.g. 70 gives 15. A missing start date or an entry age of 0 leaves the
        /// duration unchanged.
        /// </summary>
        private void SetBeitragszahlungsDauerBestattung(BT_Antrag antragFuerVerarbeitung)
        {
            BT_Leben lebenObjektFuerEndaltershandling = new Leben.BT_Leben(antragFuerVerarbeitung);

            if (!lebenObjektFuerEndaltershandling.LebenProdukt.Beginn_DateTime.HasValue)
            {
                return;
            }
            int eintrittsalter = lebenObjektFuerEndaltershandling.EintrittsalterVp(lebenObjektFuerEndaltershandling.LebenProdukt);
            if (eintrittsalter == 0)
            {
                return;
            }
            if (eintrittsalter <= 60)
            {
                BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(lebenObjektFuerEndaltershandling.LebenProdukt,
                    25, 0);
            }
            else
            {
                int bsLaufzeit = 85 - eintrittsalter;
                BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(lebenObjektFuerEndaltershandling.LebenProdukt,
                    bsLaufzeit, 0);
            }
        }
        #endregion

        /// <summary>
        /// Main cover first, then the additional covers; the second step reads the main cover's
        /// payment period when it caps the premium waiver.
        /// </summary>
        private bool TryEndalteranpassungen(BT_Antrag antragFuerVerarbeitung, out string meldung)
        {
            meldung = string.Empty;
            try
            {
                BT_ArgumentGuard.RequireNotNull(antragFuerVerarbeitung, "antragFuerVerarbeitung");
                // The first failure stops the chain, and its message is passed up.
                if (!this.TryEndalteranpassungHauptversicherung(antragFuerVerarbeitung, out meldung))
                {
                    return false;
                }

                if (!this.TryEndalteranpassungNebenversicherungen(antragFuerVerarbeitung, out meldung))
                {
                    return false;
                }
                
                return true;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Fehler" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Replaces the main cover's end age with the one from the transfer file. It is skipped
        /// when there is none, for IstBestattungsversorgung products, and when the product or the
        /// main cover is missing.
        /// </summary>
        private bool TryEndalteranpassungHauptversicherung(BT_Antrag antragFuerVerarbeitung, out string meldung)
        {
            meldung = string.Empty;
            try
            {
                BT_ArgumentGuard.RequireNotNull(antragFuerVerarbeitung, "antragFuerVerarbeitung");
                if (antragFuerVerarbeitung.BestandsaktionDaten() != null)
                {
                    //Endalter Überschreibung für Aktionslogik
                    int? endalterFuerAnpassung = antragFuerVerarbeitung.BestandsaktionDaten().EndalterAusDerUebergabedatei;
                    if (endalterFuerAnpassung.HasValue)
                    {
                        Leben.BT_Leben lebenObjektFuerEndaltersanpassung = new Leben.BT_Leben(antragFuerVerarbeitung);
                        if (lebenObjektFuerEndaltersanpassung != null)
                        {
                            // Only IstBestattungsversorgung is excluded here, while the
                            // additional-cover step below excludes IstBestattungsvorsorge as well.
                            if (lebenObjektFuerEndaltersanpassung.LebenProdukt != null &&
                                lebenObjektFuerEndaltersanpassung.LebenProdukt.IstBestattungsversorgung() == false &&
                                lebenObjektFuerEndaltersanpassung.LebenProdukt.GetHauptVersicherung() != null)
                            {
                                //für die HV wird das Endalter aus der Übergabedatei geholt
                                lebenObjektFuerEndaltersanpassung.AktualisiereEndalterDerHV(endalterFuerAnpassung, lebenObjektFuerEndaltersanpassung.LebenProdukt);
                            }
                        }
                    }
                }


                return true;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Fehler" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Anpassung der Endalter der Nebenversicherungen an das Endalter aus der Übergabedatei
        /// </summary>
        /// <param name="antragFuerVerarbeitung">Antrag als Rechenobjekt</param>
        /// <param name="meldung">Resultatsmeldung</param>
        /// <returns>true, wenn die Anpassung fehlerfrei war</returns>
        private bool TryEndalteranpassungNebenversicherungen(BT_Antrag antragFuerVerarbeitung, out string meldung)
        {
            meldung = string.Empty;
            try
            {
                BT_ArgumentGuard.RequireNotNull(antragFuerVerarbeitung, "antragFuerVerarbeitung");
                // Acts only when the flag is set, which serial runs always do in BestueckeAntrag.
                // Funeral products of both kinds are excluded below.
                if (antragFuerVerarbeitung.BestandsaktionDaten().EndalteranpassungZusatzversicherung.HasValue)
                {
                    if (antragFuerVerarbeitung.BestandsaktionDaten().EndalteranpassungZusatzversicherung.Value)
                    {
                        Leben.BT_Leben lebenObjektFuerEndaltersanpassung = new Leben.BT_Leben(antragFuerVerarbeitung);
                        if (lebenObjektFuerEndaltersanpassung != null)
                        {

                            if (lebenObjektFuerEndaltersanpassung.LebenProdukt.IstBestattungsversorgung() == false &&
                                lebenObjektFuerEndaltersanpassung.LebenProdukt.IstBestattungsvorsorge() == false)
                            {
                                // Every labour-protection cover except premium waivers receives
                                // the transfer-file end age. Without such an age, these covers
                                // stay as they are.
                                List<BT_ArbeitskraftAbsicherung> allgemeinBerufsunfaehigkeitsversicherung = lebenObjektFuerEndaltersanpassung.LebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung();
                                if (allgemeinBerufsunfaehigkeitsversicherung != null)
                                {
                                    foreach (BT_ArbeitskraftAbsicherung allgemeineBerufsunfaehigkeitsversicherung in allgemeinBerufsunfaehigkeitsversicherung)
                                    {
                                        // Covers whose Art is Beitragsbefreiung are skipped here
                                        // and handled separately below.
                                        if (allgemeineBerufsunfaehigkeitsversicherung.Art != BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung)
                                        {
                                            if (antragFuerVerarbeitung.BestandsaktionDaten().EndalterAusDerUebergabedatei.HasValue)
                                            {
                                                
                                                lebenObjektFuerEndaltersanpassung.AktualisiereEndalterFuerElementarprodukt(antragFuerVerarbeitung.BestandsaktionDaten().EndalterAusDerUebergabedatei.Value,
                                                     lebenObjektFuerEndaltersanpassung.LebenProdukt, allgemeineBerufsunfaehigkeitsversicherung);
                                            }
                                        }
                                        
                                    }
                                    
                                }
                                // The premium waiver's end age is only lowered, never raised: it
                                // is replaced when the computed limit is below the current value,
                                // e.g. limit 62 and current 67 give 62.
                                if (lebenObjektFuerEndaltersanpassung.LebenProdukt.hatBeitragsbefreiung())
                                {
                                    // Endalter der Beitragsbefreiung prüfen und ggf. korrigieren
                                    BT_ArbeitskraftAbsicherung beitragsbefreiung = lebenObjektFuerEndaltersanpassung.LebenProdukt.GetErsteBeitragsbefreiung();
                                    int? buzEndalterBeitragsbefreiung = GetBuzEndalterBeitragsbefreiung(antragFuerVerarbeitung);
                                    if (buzEndalterBeitragsbefreiung.Value < beitragsbefreiung.Endalter.Value)
                                    {
                                        lebenObjektFuerEndaltersanpassung.AktualisiereEndalterFuerElementarprodukt(buzEndalterBeitragsbefreiung.Value,
                                                     lebenObjektFuerEndaltersanpassung.LebenProdukt, beitragsbefreiung);
                                    }
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Fehler" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reports whether the insured's profession limits disability cover to end age 55 or 62.
        /// Any other maximum, or no profession, leaves both flags false.
        /// </summary>
        private void GetBerufsgrenzeBUZ(BT_Antrag antragFuerVerarbeitung, out bool grenze55, out bool grenze62)
        {
            grenze55 = false;
            grenze62 = false;
            BT_Leben mal_antragLebensVersicherung = new Leben.BT_Leben(antragFuerVerarbeitung);
            if (mal_antragLebensVersicherung != null && mal_antragLebensVersicherung.VersichertePerson.GetBeruf() != null)
            {
                BT_Berufkriterien blockaden = BT_LebenBerufe.GetBerufkriterien(mal_antragLebensVersicherung.VersichertePerson.GetBeruf());
                if (blockaden != null)
                {
                    // Only the values 55 and 62 set a flag.
                    switch (blockaden.BuzMaxEndalter)
                    {
                        case 55:
                            grenze55 = true;
                            return;
                        case 62:
                            grenze62 = true;
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Computes the end age for the premium waiver. Single-premium products get none. Otherwise
        /// it is the age at the end of premium payment, or 67 if that cannot be computed, capped at
        /// 62 when the profession has a 55 or 62 limit.
        /// </summary>
        public int? GetBuzEndalterBeitragsbefreiung(BT_Antrag antragFuerVerarbeitung)
        {
            Leben.BT_Leben objektBeitBef = new Leben.BT_Leben(antragFuerVerarbeitung);
            BT_Produkt produkt = objektBeitBef.LebenProdukt;
            BT_Person vp = objektBeitBef.VersichertePerson;
            // 62 is the cap for limited professions; 67 is the start value used when the payment
            // end is unknown.
            int maxEndalter = 62;
            int maxEndalterBeitBef = 67;
            int? endalterBeitBef = null;
            BT_Elementarprodukt hauptVersicherung = objektBeitBef.LebenElementarProduktHV;
            bool grenze55 = false;
            bool grenze62 = false;
            GetBerufsgrenzeBUZ(antragFuerVerarbeitung, out grenze55, out grenze62);
            // Single-premium products skip this block, so null is returned.
            if (produkt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
            {
                produkt.GetErsteBeitragsbefreiung();
                endalterBeitBef = maxEndalterBeitBef;
                int? endalterBeitragszahlung = null;
                if (hauptVersicherung.Beginn_DateTime.HasValue && hauptVersicherung.GetBeitragszahlungsdauerInJahren().HasValue)
                {
                    // The payment end is the main cover's start plus the payment years and any
                    // extra months, e.g. start plus 20 years and 6 months.
                    DateTime endeBeitragszahlung = hauptVersicherung.Beginn_DateTime.Value.AddYears(hauptVersicherung.GetBeitragszahlungsdauerInJahren().Value);
                    if (hauptVersicherung.GetBeitragszahlungsdauerLaufzeitMonate().HasValue)
                    {
                        endeBeitragszahlung = endeBeitragszahlung.AddMonths(hauptVersicherung.GetBeitragszahlungsdauerLaufzeitMonate().Value);
                    }
                    // The insured's age on that date is the candidate end age. A missing start or
                    // payment duration leaves it null and keeps 67.
                    endalterBeitragszahlung = vp.Lebensalter(endeBeitragszahlung);
                }

                if (endalterBeitragszahlung.HasValue)
                {
                    endalterBeitBef = endalterBeitragszahlung;
                }

                // With a profession limit, the payment-end age is kept only when it is below 62;
                // otherwise 62 is used. So 58 stays 58 and 65 becomes 62. If the payment end is
                // unknown, the comparison with null is false and the result is 62.
                if (grenze55 || grenze62)
                {
                    if (endalterBeitragszahlung < maxEndalter)
                    {
                        endalterBeitBef = endalterBeitragszahlung;
                    }
                    else
                    {
                        endalterBeitBef = maxEndalter;
                    }
                }
            }

            return endalterBeitBef;
        }

        /// <summary>
        /// Applies the same payment-duration rule as SetBeitragszahlungsDauerBestattung, but only
        /// to funeral-provision products and inside error handling.
        /// </summary>
        private bool TryVerarbeiteBestattungsvorsorge(BT_Antrag antragFuerVerarbeitung, BT_Antrag antragsTemplate, out string meldung)
        {
            try
            {
                meldung = string.Empty;
                Leben.BT_Leben lebenObject = new Leben.BT_Leben(antragFuerVerarbeitung);
                if (lebenObject != null && lebenObject.LebenProdukt != null && lebenObject.LebenProdukt.IstBestattungsvorsorge())
                {
                    if (!lebenObject.LebenProdukt.Beginn_DateTime.HasValue)
                    {
                        return true;
                    }
                    // An entry age of 0 is treated as unknown and leaves the duration as it is.
                    int eintrittsalter = lebenObject.EintrittsalterVp(lebenObject.LebenProdukt);
                    if (eintrittsalter == 0)
                    {
                        return true;
                    }
                    if (eintrittsalter <= 60)
                    {
                        BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(lebenObject.LebenProdukt,
                            25, 0);
                    }
                    else
                    {
                        // Example: entry age 70 gives 15 payment years.
                        int bsLaufzeit = 85 - eintrittsalter;
                        BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(lebenObject.LebenProdukt,
                            bsLaufzeit, 0);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, ex);
                meldung = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// For private pensions, replaces any pension-calculation reason on the first
        /// recommendation with one that has consent set, so repeated calls leave exactly one such
        /// reason. Other products, and a missing recommendation, are left alone.
        /// </summary>
        private bool TryVerarbeitePrivatRente(BT_Antrag antragFuerVerarbeitung, BT_Antrag antragsTemplate, out string meldung)
        {
            meldung = string.Empty;
            try
            {
                Leben.BT_Leben privatrenteObjekt = new Leben.BT_Leben(antragFuerVerarbeitung);
                if (privatrenteObjekt != null && privatrenteObjekt.LebenProdukt != null && privatrenteObjekt.LebenProdukt.IstPrivateRente())
                {
                    BT_ST_GrundPro _grundPro = BT_ST_GrundPro.Rentenkalkulation;
                    BT_Empfehlung empfehlung = privatrenteObjekt.ErsteEmpfehlung;
                    if (empfehlung != null)
                    {
                        // Removing first keeps the list free of duplicates of this reason type.
                        empfehlung.Grund.RemoveAll(_grund => _grund is BT_GrundPro && ((BT_GrundPro)_grund).ArtID == _grundPro);
                        BT_GrundPro grundPro = new BT_GrundPro() { ArtID = _grundPro, Zustimmung = true };
                        grundPro.Beschreibung = "Technische Information";
                        empfehlung.Grund.Add(grundPro);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, ex);
                meldung = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Takes the end age of the first disability component for the insured and applies it to
        /// the disability pension, to the quick-help cover and, for stand-alone BU, to the premium
        /// waiver. Stand-alone BU and term life then set the quick-help waiver from the premium
        /// waiver's own end age.
        /// </summary>
        private bool TrySetzeBUZEndalter(BT_Antrag antragFuerVerarbeitung, out string meldung)
        {
            meldung = string.Empty;
            try
            {
                BT_ArgumentGuard.RequireNotNull(antragFuerVerarbeitung, "antragFuerVerarbeitung");

                Leben.BT_Leben lebenObjektFuerVVEndalterhandlingBUZ = new Leben.BT_Leben(antragFuerVerarbeitung);
                // Starting at 0 makes the condition true, so the lookup below runs. If no
                // component is found, 0 is passed on; a component without an end age passes null.
                int? buzEndalter = 0;
                if (!buzEndalter.HasValue || buzEndalter.Value <= 0)
                {
                    IEnumerable<BT_ArbeitskraftAbsicherung> buzProdukt = lebenObjektFuerVVEndalterhandlingBUZ.LebenProdukt.RentenElementarProdukt(AlleBuzAuspraegungen, lebenObjektFuerVVEndalterhandlingBUZ.VersichertePerson);
                    if (buzProdukt != null)
                    {
                        BT_ArbeitskraftAbsicherung firstIfAny = buzProdukt.FirstOrDefault();
                        if (firstIfAny != null)
                        {
                            buzEndalter = firstIfAny.Endalter;
                        }
                    }
                }
                // The end age found is applied to the pension component, using the same list of
                // characteristics.
                lebenObjektFuerVVEndalterhandlingBUZ.SetBuzEndalterRente(buzEndalter, lebenObjektFuerVVEndalterhandlingBUZ.LebenProdukt, lebenObjektFuerVVEndalterhandlingBUZ.VersichertePerson, AlleBuzAuspraegungen);

                //Schnellhilfe
                BT_ZVS_SH.SetEndalter(buzEndalter, lebenObjektFuerVVEndalterhandlingBUZ.VersichertePerson, lebenObjektFuerVVEndalterhandlingBUZ.LebenProdukt, lebenObjektFuerVVEndalterhandlingBUZ.LebenProdukt.GetSchnellHilfeSHOderSHR(lebenObjektFuerVVEndalterhandlingBUZ.VersichertePerson), new BT_ZVS_SH.AktualisiereEndalterEP(lebenObjektFuerVVEndalterhandlingBUZ.AktualisiereEndalterFuerElementarprodukt));

                //Beitragsbefreiung 
                if (lebenObjektFuerVVEndalterhandlingBUZ.LebenProdukt.IstBUSelbstaendig())
                {
                    // The premium-waiver end age follows the disability end age only for
                    // stand-alone BU products.
                    lebenObjektFuerVVEndalterhandlingBUZ.SetBuzEndalterBeitragsbefreiung(buzEndalter, lebenObjektFuerVVEndalterhandlingBUZ.LebenProdukt, lebenObjektFuerVVEndalterhandlingBUZ.VersichertePerson, AlleBuzAuspraegungen);
                }

                //SchnellhilfeBU (nur Aktionskontext)
                if (lebenObjektFuerVVEndalterhandlingBUZ.LebenProdukt.IstBUSelbstaendig() || lebenObjektFuerVVEndalterhandlingBUZ.LebenProdukt.IstRisikoLebensversicherung())
                { 
                    // For these two product kinds, the quick-help waiver takes the premium
                    // waiver's end age when one is set, and otherwise the disability end age found
                    // above.
                    BT_Elementarprodukt beitragsbefreiung = lebenObjektFuerVVEndalterhandlingBUZ.LebenProdukt.GetBeitragsbefreiung(
                    lebenObjektFuerVVEndalterhandlingBUZ.VersichertePerson);
                    if (beitragsbefreiung != null)
                    {
                        if (beitragsbefreiung.Endalter.HasValue)
                        {
                            buzEndalter = beitragsbefreiung.Endalter;
                        }
                    }
                // Called for both product kinds even when there is no premium waiver, in which
                // case the disability end age is used.
                lebenObjektFuerVVEndalterhandlingBUZ.SetSHBEndalterBeitragsbefreiung(buzEndalter, lebenObjektFuerVVEndalterhandlingBUZ.LebenProdukt, lebenObjektFuerVVEndalterhandlingBUZ.VersichertePerson);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Fehler" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds one offer-list row of key/text pairs, common fields first and product-specific
        /// ones after, and stores it as XML under the run ID. Any exception is swallowed, so a
        /// failing list never fails the output.
        /// </summary>
        private void SchreibeDatenFuerAngebotsliste(Leben.BT_Leben lebenInstanz, string idDurchlauf)
        {
            try
            {
                // Rows are written only when there is a run ID and a main cover. The stored type
                // name is the key TryErzeugeAktionsZusammenfassung loads with, so writer and
                // reader must keep using BT_BestandsaktionLebenErgebnisZeile.
                if (lebenInstanz != null && !string.IsNullOrEmpty(idDurchlauf) && (lebenInstanz.LebenElementarProduktHV != null))
                {
                    BT_BestandsaktionLebenErgebnisZeile zeile = new BT_BestandsaktionLebenErgebnisZeile();
                    //LfdNr <LfdNr>
                    BT_BestandsaktionLebenErgebnisWert erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                    // Keys are written with angle brackets. A missing customer number gives an
                    // empty LfdNr rather than null.
                    erg_wert.Schluessel = "<LfdNr>";
                    if (lebenInstanz.BestandsaktionDaten.Kundensatznummer != null)
                    {
                        erg_wert.StringWert = lebenInstanz.BestandsaktionDaten.Kundensatznummer;
                    }
                    else
                    {
                        erg_wert.StringWert = string.Empty;
                    }
                    zeile.Einzelergebnisdaten.Add(erg_wert);
                    //NameVP <NameVP>
                    erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                    erg_wert.Schluessel = "<NameVP>";
                    // With provider data, a flag set to true uses the co-insured person, an unset
                    // flag uses the insured person, and a flag set to false leaves the name unset.
                    // Without provider data, name and first name are joined, e.g. "A" and "B" give
                    // "A, B", while a first name "B" alone gives "B".
                    if (lebenInstanz.LebenProdukt.BieneMajaDaten != null)
                    {
                        if (lebenInstanz.LebenProdukt.BieneMajaDaten.VersorgerMitversichern.HasValue)
                        {
                            if (lebenInstanz.LebenProdukt.BieneMajaDaten.VersorgerMitversichern.Value && lebenInstanz.MitVersichertePerson != null)
                            {
                                erg_wert.StringWert = string.Format("{0}, {1}", lebenInstanz.MitVersichertePerson.Name, lebenInstanz.MitVersichertePerson.Vorname);
                            }
                        }
                        else
                        {
                            if (lebenInstanz.VersichertePerson != null)
                            {
                                erg_wert.StringWert = string.Format("{0}, {1}", lebenInstanz.VersichertePerson.Name, lebenInstanz.VersichertePerson.Vorname);
                            }
                        }
                    }
                    else
                    {
                        if (lebenInstanz.VersichertePerson != null)
                        {
                            if (!string.IsNullOrEmpty(lebenInstanz.VersichertePerson.Name))
                            {
                                erg_wert.StringWert = lebenInstanz.VersichertePerson.Name;
                            }

                            if (!string.IsNullOrEmpty(lebenInstanz.VersichertePerson.Vorname))
                            {
                                // Name and first name are combined only when both are present.
                                erg_wert.StringWert = string.IsNullOrEmpty(erg_wert.StringWert)
                                    ? lebenInstanz.VersichertePerson.Vorname
                                    : string.Format("{0}, {1}", erg_wert.StringWert, lebenInstanz.VersichertePerson.Vorname);
                            }
                        }
                    }
                    zeile.Einzelergebnisdaten.Add(erg_wert);

                    // The provider field is added only for IstBieneMaja products, so rows of
                    // different product kinds carry different keys.
                    if (lebenInstanz.LebenProdukt.IstBieneMaja())
                    {
                        //NameVersorger <NameVersorger>
                        erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                        erg_wert.Schluessel = "<NameVersorger>";
                        if (lebenInstanz.VersicherungsNehmerAlsPerson != null)
                        {
                            erg_wert.StringWert = string.Format("{0}, {1}", lebenInstanz.VersicherungsNehmerAlsPerson.Name, lebenInstanz.VersicherungsNehmerAlsPerson.Vorname);
                        }
                        zeile.Einzelergebnisdaten.Add(erg_wert);
                    }
                    //GebDat <GebDat>
                    erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                    erg_wert.Schluessel = "<GebDat>";
                    // The birth date follows the same choice of person as the name field, but only
                    // for IstBieneMaja products; other products always use the insured person.
                    if (lebenInstanz.LebenProdukt.IstBieneMaja())
                    {
                        if (lebenInstanz.LebenProdukt.BieneMajaDaten != null)
                        {
                            if (lebenInstanz.LebenProdukt.BieneMajaDaten.VersorgerMitversichern.HasValue)
                            {
                                if (lebenInstanz.LebenProdukt.BieneMajaDaten.VersorgerMitversichern.Value && lebenInstanz.MitVersichertePerson != null)
                                {
                                    erg_wert.StringWert = lebenInstanz.MitVersichertePerson.Geburtsdatum_Datum;
                                }
                            }
                            else
                            {
                                if (lebenInstanz.VersichertePerson != null)
                                {
                                    erg_wert.StringWert = lebenInstanz.VersichertePerson.Geburtsdatum_Datum;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (lebenInstanz.VersichertePerson != null)
                        {
                            erg_wert.StringWert = lebenInstanz.VersichertePerson.Geburtsdatum_Datum;
                        }
                    }
                    zeile.Einzelergebnisdaten.Add(erg_wert);

                    // Product-specific fields are chosen in this order: funeral, IstBieneMaja, BU,
                    // private pension. The first match wins, and a product that matches none keeps
                    // only the common fields.
                    if (lebenInstanz.LebenElementarProduktHV.IstBestattungsvorsorge() || lebenInstanz.LebenElementarProduktHV.IstBestattungsversorgung())
                    {
                        this.SchreibeDatenFuerAngebotslisteBestattung(zeile, lebenInstanz, idDurchlauf);
                    }
                    else if (lebenInstanz.LebenProdukt.IstBieneMaja())
                    {
                        this.SchreibeDatenFuerAngebotslisteBieneMaja(zeile, lebenInstanz, idDurchlauf);
                    }
                    else if (lebenInstanz.LebenProdukt.IstBerufsunfaehigkeit())
                    {
                        this.SchreibeDatenFuerAngebotslisteBU(zeile, lebenInstanz, idDurchlauf);
                    }
                    else if (lebenInstanz.LebenProdukt.IstPrivateRente())
                    {
                        this.SchreibeDatenFuerAngebotslistePrivatRenteDax(zeile, lebenInstanz, idDurchlauf);
                    }

                    //Abschließend die Ergebniszeile zur Ausgabe abspeichern.
                    BearbeitungsstandHandler.SchreibeVerarbeitungsstand(idDurchlauf, BT_BestandsaktionLebenAllgemeineErweiterungsmethoden.ToXMLString(zeile), zeile.GetType().ToString(), this.DatenService);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds entry age, payment years, age at payment end and gross contribution. Example: entry
        /// age 55 and 25 payment years give BBisAlter 80. Without a payment duration, BJahre is "0"
        /// and BBisAlter is empty.
        /// </summary>
        private void SchreibeDatenFuerAngebotslisteBestattung(BT_BestandsaktionLebenErgebnisZeile zeile, Leben.BT_Leben lebenInstanz, string idDurchlauf)
        {
            if (lebenInstanz != null && !string.IsNullOrEmpty(idDurchlauf))
            {
                BT_BestandsaktionLebenErgebnisWert erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<EinAlter>";
                erg_wert.StringWert = lebenInstanz.EintrittsalterVp(lebenInstanz.LebenProdukt).ToString();
                zeile.Einzelergebnisdaten.Add(erg_wert);
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<BJahre>";
                // The payment duration is read separately for each field, and each field applies
                // its own fallback.
                if (lebenInstanz.LebenProdukt.GetBeitragszahlungsdauerInJahren().HasValue)
                {
                    erg_wert.StringWert = lebenInstanz.LebenProdukt.GetBeitragszahlungsdauerInJahren().ToString();
                }
                else
                {
                    erg_wert.StringWert = "0";
                }
                zeile.Einzelergebnisdaten.Add(erg_wert);
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<BBisAlter>";
                if (lebenInstanz.LebenProdukt.GetBeitragszahlungsdauerInJahren().HasValue)
                {
                    erg_wert.StringWert = (lebenInstanz.EintrittsalterVp(lebenInstanz.LebenProdukt) + lebenInstanz.LebenProdukt.GetBeitragszahlungsdauerInJahren().Value).ToString();
                }
                else
                {
                    erg_wert.StringWert = "";
                }
                zeile.Einzelergebnisdaten.Add(erg_wert);
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<Brutto>";
                erg_wert.StringWert = lebenInstanz.BeitragBruttoGemaessZahlweise(lebenInstanz.LebenProdukt);
                zeile.Einzelergebnisdaten.Add(erg_wert);
            }
        }

        /// <summary>
        /// Adds the age at benefit start, the gross contribution, and the guaranteed and total
        /// monthly pension and lump sum, all for the pension duration of the main cover.
        /// </summary>
        private void SchreibeDatenFuerAngebotslistePrivatRenteDax(BT_BestandsaktionLebenErgebnisZeile zeile, Leben.BT_Leben lebenInstanz, string idDurchlauf)
        {
            if (lebenInstanz != null && !string.IsNullOrEmpty(idDurchlauf))
            {
                BT_BestandsaktionLebenErgebnisWert erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<RenAlter>";
                // The cast throws when the insured has no birth date. The caller then swallows the
                // exception, and the row is not stored.
                DateTime datum = (DateTime)lebenInstanz.LebenProdukt.GetVersichertePersonHV(lebenInstanz.PartnerListe).Geburtsdatum_DateTime;
                int anzahlJahre = BT_AllgemeineFunktionen.Lebensalter(
                datum,
                    BT_LebenBasis.BeginnLeistung(lebenInstanz.LebenProdukt));
                erg_wert.StringWert = anzahlJahre.ToString();

                zeile.Einzelergebnisdaten.Add(erg_wert);

                //Brutto  <Brutto>  --> string value
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<Brutto>";
                erg_wert.StringWert = lebenInstanz.BeitragBruttoGemaessZahlweise(lebenInstanz.LebenProdukt);
                zeile.Einzelergebnisdaten.Add(erg_wert);

                // RenteGar <RenteGar> --> wert
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<RenteGar>";
                int renteDauer;
                int? dauerInJahreWert = lebenInstanz.LebenElementarProduktHV.DauerInJahren();
                // Pension duration of the main cover, 0 when it has none. All following values use
                // this duration.
                renteDauer = dauerInJahreWert.HasValue ? dauerInJahreWert.GetValueOrDefault() : 0;
                erg_wert.StringWert = lebenInstanz.GarantierteRenteMtl(lebenInstanz.LebenProdukt, renteDauer);

                zeile.Einzelergebnisdaten.Add(erg_wert);
                // RenteGes <RenteGes> --> wert
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<RenteGes>";
                // The totals use the life object's scenario.
                erg_wert.StringWert = lebenInstanz.GesamteRenteMtlMitBwr(lebenInstanz.LebenProdukt, renteDauer, lebenInstanz.GetSzenario(), 2);
                zeile.Einzelergebnisdaten.Add(erg_wert);

                // KapitalGar <KapitalGar> --> wert
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<KapitalGar>";
                erg_wert.StringWert = lebenInstanz.GarantierteKapitalabfindung(lebenInstanz.LebenProdukt, renteDauer);

                zeile.Einzelergebnisdaten.Add(erg_wert);

                // KapitalGes <KapitalGes> --> wert
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<KapitalGes>";
                erg_wert.StringWert = lebenInstanz.GesamteKapitalabfindungMitBwr(lebenInstanz.LebenProdukt, lebenInstanz.GetSzenario(), renteDauer);
                zeile.Einzelergebnisdaten.Add(erg_wert);
            }
        }

        /// <summary>
        /// Adds end age, pension age, gross and optional net contribution, guaranteed and bonus
        /// values, lump sums and the health add-on contributions for IstBieneMaja products.
        /// </summary>
        private void SchreibeDatenFuerAngebotslisteBieneMaja(BT_BestandsaktionLebenErgebnisZeile zeile, Leben.BT_Leben lebenInstanz, string idDurchlauf)
        {
            if (lebenInstanz != null && !string.IsNullOrEmpty(idDurchlauf))
            {
                BT_BestandsaktionLebenErgebnisWert erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                //VBisAlter <VBisAlter>
                erg_wert.Schluessel = "<VBisAlter>";
                // End age of the insured person on the main cover; the text is empty when it is
                // unknown.
                int? endalter = lebenInstanz.LebenElementarProduktHV.GetEndalterVP(lebenInstanz.PartnerListe);
                if (endalter.HasValue)
                {
                    erg_wert.StringWert = endalter.Value.ToString();
                }
                else
                {
                    erg_wert.StringWert = string.Empty;
                }
                zeile.Einzelergebnisdaten.Add(erg_wert);

                #region <RenAlter>
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<RenAlter>";
                int renAlter = 0;
                // Pension age: a co-insured provider uses that person's birth date, while an unset
                // or false flag uses the main insured. A true flag without a co-insured person
                // leaves the age at 0.
                if (lebenInstanz.LebenProdukt.BieneMajaDaten.VersorgerMitversichern.HasValue)
                {
                    if (lebenInstanz.LebenProdukt.BieneMajaDaten.VersorgerMitversichern.Value)
                    {
                        if (lebenInstanz.MitVersichertePerson != null)
                        {
                            renAlter = BT_AllgemeineFunktionen.Lebensalter(lebenInstanz.MitVersichertePerson.Geburtsdatum_DateTime.Value,
                            BT_LebenBasis.BeginnLeistung(lebenInstanz.LebenProdukt));
                        }
                    }
                    else
                    {
                        renAlter = BT_AllgemeineFunktionen.Lebensalter(lebenInstanz.LebenProdukt.GetVersichertePersonHV(lebenInstanz.PartnerListe).Geburtsdatum_DateTime.Value,
                            BT_LebenBasis.BeginnLeistung(lebenInstanz.LebenProdukt));
                    }
                }
                else if (renAlter <= 0)
                {
                    renAlter = BT_AllgemeineFunktionen.Lebensalter(lebenInstanz.LebenProdukt.GetVersichertePersonHV(lebenInstanz.PartnerListe).Geburtsdatum_DateTime.Value,
                    BT_LebenBasis.BeginnLeistung(lebenInstanz.LebenProdukt));
                }
                erg_wert.StringWert = renAlter.ToString();
                zeile.Einzelergebnisdaten.Add(erg_wert);
                #endregion <RenAlter>

                //Brutto <Brutto>
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<Brutto>";
                erg_wert.StringWert = lebenInstanz.BeitragBruttoGemaessZahlweise(lebenInstanz.LebenProdukt);
                zeile.Einzelergebnisdaten.Add(erg_wert);

                #region <BBisAlter>
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<BBisAlter>";
                // Age at payment end is the entry age plus the payment years, e.g. 30 and 25 give
                // 55. With a co-insured provider, GetEintrittsalterKind supplies the entry age; if
                // it returns null the sum is null and the text is empty. Without a payment
                // duration the field is empty.
                int? beitragszahlungsdauerInJahren = lebenInstanz.LebenProdukt.GetBeitragszahlungsdauerInJahren();
                if (beitragszahlungsdauerInJahren.HasValue)
                {
                    if (lebenInstanz.LebenProdukt.BieneMajaDaten.VersorgerMitversichern.HasValue)
                    {
                        if (lebenInstanz.LebenProdukt.BieneMajaDaten.VersorgerMitversichern.Value)
                        {
                            if (lebenInstanz.MitVersichertePerson != null)
                            {
                                int? versichertesEintrittsalter = BT_AllgemeineFunktionen.Lebensalter(lebenInstanz.MitVersichertePerson.Geburtsdatum_DateTime.Value,
                                BT_LebenBasis.BeginnLeistung(lebenInstanz.LebenProdukt));
                                versichertesEintrittsalter = lebenInstanz.LebenElementarProduktHV.GetEintrittsalterKind(lebenInstanz.PartnerListe);
                                erg_wert.StringWert = (versichertesEintrittsalter + beitragszahlungsdauerInJahren.Value).ToString();
                            }
                        }
                        else
                        {
                            erg_wert.StringWert = (lebenInstanz.EintrittsalterVp(lebenInstanz.LebenProdukt) + beitragszahlungsdauerInJahren.Value).ToString();
                        }
                    }
                    else
                    {
                        erg_wert.StringWert = (lebenInstanz.EintrittsalterVp(lebenInstanz.LebenProdukt) + beitragszahlungsdauerInJahren.Value).ToString();
                    }
                }
                else
                {
                    erg_wert.StringWert = "";
                }
                zeile.Einzelergebnisdaten.Add(erg_wert);
                #endregion <BBisAlter>

                #region <Netto>
                // The net contribution appears only when the main cover has a contribution
                // deduction.
                if (lebenInstanz.LebenElementarProduktHV.HatBeitragsabzug())
                {
                    erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                    erg_wert.Schluessel = "<Netto>";
                    erg_wert.StringWert = lebenInstanz.BeitragNettoGemaessZahlweise(lebenInstanz.LebenProdukt);
                    zeile.Einzelergebnisdaten.Add(erg_wert);
                }
                #endregion <Netto>
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<Garantiert>";
                // Guaranteed pension as a monthly amount.
                erg_wert.StringWert = (lebenInstanz.LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(
                BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8)).ToString();

                zeile.Einzelergebnisdaten.Add(erg_wert);

                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<RenteGar>";
                int renteDauer;
                int? dauerInJahreWert = lebenInstanz.LebenElementarProduktHV.DauerInJahren();
                renteDauer = dauerInJahreWert.HasValue ? dauerInJahreWert.GetValueOrDefault() : 0;
                erg_wert.StringWert = lebenInstanz.GarantierteRenteMtl(lebenInstanz.LebenProdukt, renteDauer);
                zeile.Einzelergebnisdaten.Add(erg_wert);
                if (lebenInstanz.LebenElementarProduktHV.HatBonusRente())
                {
                    // The total is guaranteed plus bonus pension, both monthly, e.g. 100 and 20
                    // give 120. This field is present only when there is a bonus pension.
                    decimal garantierteRente = lebenInstanz.LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
                    decimal bonusRente = lebenInstanz.LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente,
                    BT_ST_Zahlungsweise.Monatlich_8);
                    erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                    erg_wert.Schluessel = "<Gesamt>";
                    erg_wert.StringWert = ((garantierteRente) + (bonusRente)).ToString();
                    zeile.Einzelergebnisdaten.Add(erg_wert);
                }
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<KapitalGar>";

                erg_wert.StringWert = lebenInstanz.GarantierteKapitalabfindung(lebenInstanz.LebenProdukt, renteDauer);
                zeile.Einzelergebnisdaten.Add(erg_wert);

                // RenteGes <RenteGes> --> wert
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<RenteGes>";
                erg_wert.StringWert = lebenInstanz.GesamteRenteMtlMitBwr(lebenInstanz.LebenProdukt, renteDauer, lebenInstanz.GetSzenario(), 2);
                zeile.Einzelergebnisdaten.Add(erg_wert);
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<KapitalGes>";
                erg_wert.StringWert = lebenInstanz.GesamteKapitalabfindungMitBwr(lebenInstanz.LebenProdukt, lebenInstanz.GetSzenario(), renteDauer);
                zeile.Einzelergebnisdaten.Add(erg_wert);

                //Kranken
                BT_KrankenProdukt angebotx = lebenInstanz.TAA.GetKrankenProdukt();
                // The TG6 contribution is written without formatting. It is empty when there is no
                // health product or TG6 is not included, and 0 when TG6 is included without a
                // value.
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<BtrgTG6>";
                string beitragsWertStringx = string.Empty;
                if (angebotx != null)
                {
                    string tarifIDx = BT_Tarif.KV_TARIFE.TG6.ToString();
                    BT_Tarif krankenERtarifTG6x = angebotx.Elementarprodukt.OfType<BT_Tarif>().Where(_p => _p.TarifID == tarifIDx).FirstOrDefault();
                    if (krankenERtarifTG6x != null && lebenInstanz.TAA.KrankenZusatzEingeschlossen(tarifIDx))
                    {
                        decimal? beitragsWertx = lebenInstanz.KrankenZusatzBeitrag(krankenERtarifTG6x.TarifID);
                        beitragsWertStringx = string.Format("{0}", (beitragsWertx.HasValue) ? beitragsWertx.GetValueOrDefault() : 0);
                    }
                }
            erg_wert.StringWert = beitragsWertStringx;
                zeile.Einzelergebnisdaten.Add(erg_wert);

                // The health total uses the payment mode of the first health product. It is empty
                // when there is no such product or no value is returned.
                List<BT_KrankenProdukt> produktx = lebenInstanz.TAA.GetKrankenProdukte();
                decimal? beitragx = null;
                if (produktx != null && produktx.Count > 0)
                {
                    beitragx = lebenInstanz.TAA.GetKrankenSummeBruttobeitrag(produktx[0].GewuenschteZahlungsweise);
                }
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<BtrgKV>";
                if (beitragx.HasValue)
                {
                    erg_wert.StringWert = beitragx.Value.ToString();
                }
                else
                {
                    erg_wert.StringWert = string.Empty;
                }
                zeile.Einzelergebnisdaten.Add(erg_wert);
            }
        }

        /// <summary>
        /// Adds BU-specific fields: end age, contributions, guaranteed and total pension, the
        /// quick-help value, the daily sickness allowance and the TG6 contribution.
        /// </summary>
        private void SchreibeDatenFuerAngebotslisteBU(BT_BestandsaktionLebenErgebnisZeile zeile, Leben.BT_Leben lebenInstanz, string idDurchlauf)
        {
            // Divisor used in the SSH calculation below.
            int einheit = 100;
            if (lebenInstanz != null && !string.IsNullOrEmpty(idDurchlauf))
            {
                BT_BestandsaktionLebenErgebnisWert erg_wert = new BT_BestandsaktionLebenErgebnisWert();

                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<VBisAlter>";
                int? endalter = lebenInstanz.LebenElementarProduktHV.GetEndalterVP(lebenInstanz.PartnerListe);
                if (endalter.HasValue)
                {
                    erg_wert.StringWert = endalter.Value.ToString();
                }
                else
                {
                    erg_wert.StringWert = string.Empty;
                }
                zeile.Einzelergebnisdaten.Add(erg_wert);

                //<Brutto>
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<Brutto>";
                erg_wert.StringWert = lebenInstanz.BeitragBruttoGemaessZahlweise(lebenInstanz.LebenProdukt);
                zeile.Einzelergebnisdaten.Add(erg_wert);

                //<BBisAlter>
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<BBisAlter>";
                int? beitragszahlungsdauerInJahrenBUZ = lebenInstanz.LebenProdukt.GetBeitragszahlungsdauerInJahren();
                if (beitragszahlungsdauerInJahrenBUZ.HasValue)
                {
                    erg_wert.StringWert = (lebenInstanz.EintrittsalterVp(lebenInstanz.LebenProdukt) + beitragszahlungsdauerInJahrenBUZ.Value).ToString();
                }
                else
                {
                    erg_wert.StringWert = "";
                }
                zeile.Einzelergebnisdaten.Add(erg_wert);

                //<Netto>
                if (lebenInstanz.LebenElementarProduktHV.HatBeitragsabzug())
                {
                    erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                    erg_wert.Schluessel = "<Netto>";
                    erg_wert.StringWert = lebenInstanz.BeitragNettoGemaessZahlweise(lebenInstanz.LebenProdukt);
                    zeile.Einzelergebnisdaten.Add(erg_wert);
                }
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<Garantiert>";

                decimal garantierteRenteZwoUBU = lebenInstanz.LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                BT_ST_Zahlungsweise.Monatlich_8);
                erg_wert.StringWert = garantierteRenteZwoUBU.ToString();

                zeile.Einzelergebnisdaten.Add(erg_wert);

                if (lebenInstanz.LebenElementarProduktHV.HatBonusRente())
                {
                    decimal garantierteRenteDreiUBU = lebenInstanz.LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
                    decimal garantierteBRenteElfUBU = lebenInstanz.LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Monatlich_8);
                    erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                    erg_wert.Schluessel = "<Gesamt>";
                    erg_wert.StringWert = (garantierteRenteDreiUBU + garantierteBRenteElfUBU).ToString();

                    zeile.Einzelergebnisdaten.Add(erg_wert);
                }
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<SSH>";
                erg_wert.StringWert = "";

                // Quick help is read for the main insured. The two flags tell the benefit kinds
                // apart by comparing the stored benefit text with the Sofortleistung or
                // GarantierteRente value.
                BT_ArbeitskraftAbsicherung vpEltBzw = lebenInstanz.LebenProdukt.GetSchnellHilfeSHOderSHR(lebenInstanz.LebenProdukt.GetVersichertePersonHV(lebenInstanz.PartnerListe));
                bool isSchnellHilfe = lebenInstanz.LebenProdukt.HatZvsSchnellHilfe(lebenInstanz.LebenProdukt.GetVersichertePersonHV(lebenInstanz.PartnerListe)) &&
                (vpEltBzw != null && BT_ZVS_SH.GetLeistung(vpEltBzw) == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung.Wert.ToString());
                bool isSchnellHilfeR = lebenInstanz.LebenProdukt.HatZvsSchnellHilfe(lebenInstanz.LebenProdukt.GetVersichertePersonHV(lebenInstanz.PartnerListe)) &&
                (vpEltBzw != null && BT_ZVS_SH.GetLeistung(vpEltBzw) == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente.Wert.ToString());
                // For an immediate benefit, SSH shows the preset value, or stays empty when there
                // is none.
                if (isSchnellHilfe && vpEltBzw != null)
                {
                    decimal? vgbwSh = BT_ZVS_SH.GetVorgabewertSH(vpEltBzw);
                    if (vgbwSh != null)
                    {
                        erg_wert.StringWert = vgbwSh.Value.ToString();
                    }
                }
                // Pension quick help looks up the guaranteed-pension entry of the quick-help
                // cover; without that entry, SSH stays empty.
                if (isSchnellHilfeR && vpEltBzw != null)
                {
                    BT_VersicherungssummeOderLeistung tarif = vpEltBzw.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                    decimal? vorgabeR = null;

                    if (tarif != null)
                    {
                        // When the unit is Werteinheit.Wert, the value is the first disability
                        // component's guaranteed monthly pension times the tariff value divided by
                        // 100, e.g. 1000 and 50 give 500. Other units use the tariff value
                        // directly.
                        if (tarif.Werteinheit == BT_ST_Werteinheit.Wert)
                        {
                            BT_ArbeitskraftAbsicherung buz = lebenInstanz.LebenProdukt.RentenElementarProdukt(AlleBuzAuspraegungen, lebenInstanz.LebenProdukt.GetVersichertePersonHV(lebenInstanz.PartnerListe)).FirstOrDefault();
                            if (buz != null)
                            {
                            decimal garantierteRenteSechs = buz.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
                            vorgabeR = (garantierteRenteSechs * tarif.Wert / einheit);
                            }
                        }
                        else
                        {
                            vorgabeR = tarif.Wert;
                        }
                    }

                    if (vorgabeR.HasValue)
                    {
                        erg_wert.StringWert = vorgabeR.Value.ToString();
                    }
                }
                zeile.Einzelergebnisdaten.Add(erg_wert);

                //<KTG>
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<KTG>";
                erg_wert.StringWert = "";
                string tg6 = BT_Tarif.KV_TARIFE.TG6.ToString();
                // KTG is filled only when TG6 is included for the main insured and its
                // Krankentagegeld value exists; otherwise it stays empty.
                if (lebenInstanz.TAA.KrankenZusatzEingeschlossen(tg6, lebenInstanz.LebenProdukt.GetVersichertePersonHV(lebenInstanz.PartnerListe)))
                {
                    BT_KrankenProdukt angebot = lebenInstanz.TAA.GetKrankenProdukt();
                    if (angebot != null)
                    {
                        BT_Tarif krankenERtarifTG6 = angebot.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_ep => _ep.TarifID == tg6);
                        if (krankenERtarifTG6 != null && krankenERtarifTG6.VersicherungssummeOderLeistung != null)
                        {
                            // Takes the first Krankentagegeld entry of the TG6 tariff; a missing
                            // entry or value leaves KTG empty.
                            BT_VersicherungssummeOderLeistung krankentges = krankenERtarifTG6.VersicherungssummeOderLeistung.FirstOrDefault(_vsl => (_vsl.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld));
                            decimal? krankentagesgeld = (krankentges != null) ? krankentges.Wert : null;
                            if (krankentagesgeld.HasValue)
                            {
                                erg_wert.StringWert = krankentagesgeld.Value.ToString();
                            }
                        }
                    }
                }
                zeile.Einzelergebnisdaten.Add(erg_wert);

                // Unlike the IstBieneMaja row, the inclusion test here does not pass the person,
                // and the value is formatted with "#.00".
                BT_KrankenProdukt angebot1 = lebenInstanz.TAA.GetKrankenProdukt();
                erg_wert = new BT_BestandsaktionLebenErgebnisWert();
                erg_wert.Schluessel = "<BtrgTG6>";
                string beitragsWertString = string.Empty;
                if (angebot1 != null)
                {
                    string tarifID = BT_Tarif.KV_TARIFE.TG6.ToString();
                    BT_Tarif krankenERtarifTG6 = angebot1.Elementarprodukt.OfType<BT_Tarif>().Where(_p => _p.TarifID == tarifID).FirstOrDefault();
                    if (krankenERtarifTG6 != null && lebenInstanz.TAA.KrankenZusatzEingeschlossen(tarifID))
                    {
                        // With "#.00", 12.5 gives "12.50" and 0 gives ".00", because # drops the
                        // leading zero.
                        string formatierung = "{0:#.00}";
                        decimal? beitragsWert = lebenInstanz.KrankenZusatzBeitrag(krankenERtarifTG6.TarifID);
                        beitragsWertString = string.Format(formatierung, (beitragsWert.HasValue) ? beitragsWert.GetValueOrDefault() : 0);
                    }
                }
                erg_wert.StringWert = beitragsWertString;
                zeile.Einzelergebnisdaten.Add(erg_wert);
            }
        }

        /// <summary>
        /// Writes a transfer object's content to the temporary folder under the object's name and
        /// extension. Nothing happens for null, and all errors, including a failed write, are
        /// ignored.
        /// </summary>
        private void SchreibeDateiaufFestplatte(BT_BestandsaktionMelleNorteiTransferObjekt pdfOutput)
        {
            try
            {
                if (pdfOutput != null)
                {
                    string meldung = string.Empty;
                    // Name and extension are joined with a dot and no GUID.
                    string pdfPfad = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, pdfOutput.Dateiname + "." + pdfOutput.Dateiendung);
                    BT_BestandsaktionLebenAllgemeineErweiterungsmethoden.TryByteArrayToFile(pdfOutput.Content, pdfPfad, out meldung);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Schreibt die Datendateien in das temporäre Verzeichnis:
        /// o XML
        /// o Erzeugte CalneDex Datei
        /// </summary>
        /// <param name="antrag">Transferobjekt des Datenwerts (Datei oder Übergabeobjekt)</param>
        /// <param name="istkorrigiert">Gibt an ob die Annahmeentscheidung korrigiert wurde.</param>
        /// <param name="istAngebotsListe">Gibt an ob die Methode für die Ausgabe der Angebotsliste aufgerufen wurde</param>
        private void SchreibeDatenDateien(BT_Antrag antrag, bool istkorrigiert, bool istAngebotsListe = false)
        {
            // Writes the application as XML and, from a clone, the CalneDex file into the
            // temporary folder. Both names get a GUID so repeated runs do not collide, and
            // failures are only logged.
            try
            {
                string meldung = string.Empty;
                BT_BestandsaktionMelleNorteiTransferObjekt calnedexDatei = null;
                var lebenInstanz = new Leben.BT_Leben(antrag);
                // Offer-list runs use a different file-name prefix.
                string dateinamenEnde = "BestandsaktionXML";
                if (istAngebotsListe)
                {
                    dateinamenEnde = "AngebotslisteXML";
                }
                lebenInstanz.AufrufAusBestandsaktion = true;
                // The XML file name is the prefix followed by a GUID.
                lebenInstanz.XmlSchreiben(Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, dateinamenEnde + Guid.NewGuid().ToString() + "." + DateiEndungXML));

                // Extra-Lauf für CalneDex-Datei
                BT_Antrag antragFuerCalneDexDatei = (BT_Antrag)antrag.CloneBasisObjektInZielTyp(typeof(BT_Antrag));

                // The CalneDex file is generated from a clone, so the application passed in stays
                // unchanged, and the file is written only when generation succeeds.
                BT_BestandsaktionLebenCalneDexDateiGenerator calnedexDateiGenerator = new BT_BestandsaktionLebenCalneDexDateiGenerator();
                calnedexDateiGenerator.DatenService = this.DatenService;
                if (calnedexDateiGenerator.TryLiefereCalneDexDatei(antragFuerCalneDexDatei, istkorrigiert, out calnedexDatei, out meldung, istAngebotsListe))
                {
                    // The CalneDex file name also gets a GUID before the extension.
                    string calnedexDateiPfad = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, calnedexDatei.Dateiname + Guid.NewGuid().ToString() + "." + DateiEndungCalneDex);
                    BT_BestandsaktionLebenAllgemeineErweiterungsmethoden.TryByteArrayToFile(calnedexDatei.Content, calnedexDateiPfad, out meldung);
                }
            }
            catch (Exception e)
            {
                Log4BT.Fehler(BT_LogBereich.Bestandsaktionen, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Writes the error rows as a CSV to a temporary file, loads it into the transfer object
        /// and deletes the file. A null list gives no output. Exceptions are swallowed, which can
        /// leave an output object without content.
        /// </summary>
        private void SchreibeFehlerUndHinweisDatei(List<BT_BestandsaktionLebenFehlerZeile> bestandsaktionLebenFehlerZeilen, out BT_BestandsaktionMelleNorteiTransferObjekt output)
        {
            output = null;
            try
            {
                if (bestandsaktionLebenFehlerZeilen != null)
                {
                    // The name comes from the generator and, unlike the other temporary files
                    // here, has no GUID.
                    output = new BT_BestandsaktionMelleNorteiTransferObjekt(this.DateiNamenGenerator.GeneriereDateiNameFehlerUndHinweiseListe(), false, DateiEndungCSV);
                    string pdfPfad = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, output.Dateiname + "." + DateiEndungCSV);
                    // The writer below opens the file in append mode, so an older file with the
                    // same name is removed first to keep runs from mixing.
                    if (File.Exists(pdfPfad))
                    {
                        File.Delete(pdfPfad);
                    }
                    // Code page 28591 is ISO-8859-1, so German umlauts take one byte each.
                    using (var file = new StreamWriter(pdfPfad, true, Encoding.GetEncoding(28591)))
                    {
                        foreach (var bestandsaktionLebenFehlerZeile in bestandsaktionLebenFehlerZeilen)
                        {
                            // One header line per customer as "LfdNr;Name;Vorname", e.g. "17;A;B",
                            // followed by each message text on its own line.
                            file.WriteLine(bestandsaktionLebenFehlerZeile.LfdNr + ";" + bestandsaktionLebenFehlerZeile.Name + ";" + bestandsaktionLebenFehlerZeile.Vorname);
                            if (bestandsaktionLebenFehlerZeile.EinzelFehlerdaten != null)
                            {
                                foreach (BT_BestandsaktionLebenFehlerWert bestandsaktionLebenFehlerWert in bestandsaktionLebenFehlerZeile.EinzelFehlerdaten)
                                {
                                    file.WriteLine(bestandsaktionLebenFehlerWert.StringWert);
                                }
                            }
                        }
                    }
                    // The file is read only after the writer has been disposed, so all of its data
                    // have been flushed.
                    if (File.Exists(pdfPfad))
                    {
                        output.Content = File.ReadAllBytes(pdfPfad);
                        BT_Dateihandler.TryLoescheDatei(pdfPfad);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #endregion
    }
}
