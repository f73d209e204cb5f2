using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BAV.XmlDaten;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenTOP;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.Global.Logging;
using Schnittstelle = SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    /// <summary>
    /// Klasse die den Pensionsleistungsrechner über die Schnittstelle zur Verfügung stellt.
    /// </summary>
    public partial class BT_AuslagerungRechner : BT_PensionszusageBasisOF
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BT_AuslagerungRechner()
            : base(null)
        {
            Init(BT_ST_Durchfuehrungsweg.Pensionsfonds);
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="daten">bereits bestehende Daten vom Dokument</param>
        /// <param name="dfw">Durchführungsweg</param>
        public BT_AuslagerungRechner(BT_Geschaeftsvorgang daten, BT_ST_Durchfuehrungsweg dfw)
            : base(daten)
        {
            Init(dfw);
        }

        #region Properties

        /// <summary>
        /// Der Dateiname für das zu erstellende PDF.
        /// <para>IstGutachtenButton</para>
        /// Ist im Auslagerungsrechner nur ein RALDATOR Angebot zur Ausgabe vorhanden, wird der Name dafür verwendet.
        /// <para>IstGutachtenButton == false</para>
        /// </summary>
        public override string ZielPdfDateiname
        {
            get
            {
                // Only outside the report button: when the pension product holds no TALDAZA
                // outsourcing part, the follow-up product is the only offer printed, so the file
                // name is derived from it. In every other case, including a missing BLLebenOF, the
                // base name applies.
                if (IstGutachtenButton == false)
                {
                    BT_Produkt bavProdukt = LebenProdukt;
                    if (bavProdukt != null && bavProdukt.HatAuslagerungTaldaza() == false)
                    {
                        BT_Produkt raldatorProdukt = GetRaldatorProdukt();
                        if (BLLebenOF != null)
                        {
                            return BLLebenOF.GeneriereZielPdfDateiname(raldatorProdukt);
                        }
                    }
                }
                return base.ZielPdfDateiname;
            }
        }

        /// <summary>
        /// Liefert die zuständige Basisklasse mit den Voreinstellungen.
        /// </summary>
        protected override BT_PensionszusageBasisOF VoreinstellungsBlPzBasis { get { return VoreinstellungsBl; } }


        private BT_AuslagerungRechner VoreinstellungsBl
        {
            get
            {
                // The defaults calculator is built lazily and kept apart from the document:
                // Voreinstellungen is cleared and only the current user is carried over, so
                // settings entered here are not stored in the case.
                if (voreinstellungsBl == null)
                {
                    voreinstellungsBl = new BT_AuslagerungRechner();
                    voreinstellungsBl.Init(null);
                    voreinstellungsBl.Voreinstellungen = null;
                    voreinstellungsBl.AktuellerBenutzer = AktuellerBenutzer;
                }
                return voreinstellungsBl;
            }
            set
            {
                voreinstellungsBl = value;
            }
        }

        #endregion Properties

        #region Öffentliche Methoden


        /// <summary>
        /// Setzt die übergebenen Daten in die BL.
        /// </summary>
        /// <param name="tabListe">Liste für jedes Tab die BT_ErfassungsfeldInfo mit den Daten</param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> tabListe)
        {
            // Runs before any tab is applied so that the follow-up contract's product, zusage and
            // partners point at the same objects as the main case; otherwise values written below
            // would land on stale copies.
            StelleReferenzgleichheitSicher();

            foreach (BT_ErfassungsfeldInfo tab in tabListe)
            {
                tab.SetElternKindBeziehung();
                switch (tab.Schluessel)
                {
                    case "Allgemein":
                        // hier nur an interne Behandlung übergeben
                        SetWertEinstellungen(tab);

                        break;
                    case "Personen":
                        SetWertVersorgung(tab);
                        break;
                    case "Auswahl":
                        SetWertAngebotsauswahl(tab);
                        break;
                    case "Ausgabe":
                        // The "Ausgabe" tab is applied only when a child field was changed or
                        // marked for deletion; untouched output settings are not written back.
                        if (tab.IstKindAktualisiert() == true || tab.IstKindDatenLoeschen() == true)
                        {
                            SetWertAngebot(tab);
                        }
                        break;
                    case "Antrag":
                        SetWertAntrag(tab);
                        break;
                    case "Abschluss":
                        // hier vom Benutzer eingegebenen Felder mit Benutzernamen im Vorgang gespeichert
                        base.SetWert(new List<BT_ErfassungsfeldInfo>() { tab });
                        break;
                }
            }
        }

        /// <summary>
        /// Liefert den gefüllten Detailbereich als Schnittstellenobjekt zurück.
        /// </summary>
        /// <param name="tabSchluessel">Der Tabulatorenschlüssel</param>
        /// <param name="pruefen">Gibt an, ob bei der Ausgabe auch eine Prüfung vorgenommen werden soll.</param>
        /// <returns>Der gefüllte Detailbereich.</returns>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string tabSchluessel, bool pruefen)
        {
            try
            {
                StelleReferenzgleichheitSicher();

                BT_ErfassungsfeldInfo tab = new BT_ErfassungsfeldInfo() { Schluessel = tabSchluessel };

                switch (tabSchluessel)
                {
                    case "Allgemein":
                        tab.KindInfos = GetEinstellungenEfis();
                        break;
                    case "Personen":
                        tab.KindInfos = GetVersorgungEfis(pruefen);
                        break;
                    case "Auswahl":
                        tab.KindInfos = GetAngebotsauswahl(pruefen);
                        tab.AddKennzeichen(BT_Kennzeichen.BAV3);
                        tab.AddKennzeichen(BT_Kennzeichen.BAV3);
                        break;
                    case "Ausgabe":
                        tab.KindInfos = HoleAngebotErfassungsfelder(pruefen);
                        break;
                    case "Antrag":
                        tab.Kennzeichen = BT_Kennzeichen.BAV3;
                        tab.KindInfos = BLLebenOF.GetAntragErfassungsfelder(pruefen);
                        break;
                    case "Abschluss":
                        // bei VVG die Email-Adresse aus vvg holen
                        tab.KindInfos = BLLebenOF.GetAbschlussErfassungsfelder(pruefen, VvgEmailPartner);
                        break;
                    default:
                        throw new ArgumentException(string.Format("Der Schlüssel '{0}' wird nicht unterstützt.", tabSchluessel), "tabSchluessel");
                }

                return tab;

            }
            catch (Exception ex)
            {
                BT_Fehler.Logging(ex);
                // A debugger, if attached, stops here before the exception is rethrown unchanged;
                // the stack trace is kept by the plain throw.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
                throw;
            }
        }

        /// <summary>
        /// Erzeugt basierend auf dem aktuellen Wert die Druckausgaben.
        /// </summary>
        /// <param name="zielPdfPfad">Dateiname der zu erzeugenden PDF-Gesamtausgabedatei; oder null, wenn diese nicht erzeugt werden soll.</param>
        /// <param name="tabSchluessel">Tab dessen Druckausgabe erzeugt werden soll; oder null, wenn Druckausgaben für alle relevanten Tabs erzeugt werden sollen.</param>
        /// <returns>
        /// Liste der Tabs, die zu aktualisieren sind, inkl. des darin enthaltenden aktualisierten "Ausgabe minus Antrag"-Buttons.
        /// </returns>
        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string zielPdfPfad, string tabSchluessel = null)
        {
            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();

            // The "Auswahl" tab prints only the expert report and returns its messages as fields;
            // every other key, including null for all tabs, goes to the base implementation.
            if (tabSchluessel == "Auswahl")
            {
                AufrufGutachten(meldungen, zielPdfPfad);
                return BT_BasisOF.Meldungen2Efi(meldungen).ToList();
            }
            return base.ErzeugeDruckausgabe(zielPdfPfad, tabSchluessel);
        }
        #endregion Öffentliche Methoden

        /// <summary>
        /// Liefert die Informationen zum Durchführen des WorkFlows.
        /// </summary>
        /// <returns>Die Informationen zu den WorkFlowSchritten.</returns>
        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            return new List<WorkFlowSchrittDaten>
            { 
                new WorkFlowSchrittDaten{DisplayName = "Einstellungen", EfiName = "Allgemein", IstVoreinstellungsSeite = true, WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite},
                new WorkFlowSchrittDaten{DisplayName = "Versorgung", EfiName = "Personen", IstVoreinstellungsSeite = false, WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite},
                new WorkFlowSchrittDaten{DisplayName = "Auswahl", EfiName = "Auswahl", IstVoreinstellungsSeite = false, WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite},
                new WorkFlowSchrittDaten{DisplayName = "Ausgabe", EfiName = "Ausgabe", IstVoreinstellungsSeite = false, WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite},
                new WorkFlowSchrittDaten{DisplayName = "Antrag", EfiName = "Antrag", IstVoreinstellungsSeite = false, WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite},
                new WorkFlowSchrittDaten{DisplayName = "Abschluss", EfiName = "Abschluss", IstVoreinstellungsSeite = false, WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite}
            };
        }

        #region Abgeleitete Methoden aus BT_BasisOF, BL_Vergleich

        /// <summary>
        /// Erzeugt ein Gutachten anhand der gewählten ProduktID.
        /// </summary>
        /// <param name="efi">Efi für den PDF-Button; bei null wird nichts erzeugt.</param>
        /// <param name="zielPdf">Zielpfad</param>
        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeAusgabePDFButton(BT_ErfassungsfeldInfo efi, string zielPdf)
        {
            if (efi == null)
            {
                return null;
            }

            // PDF buttons in group "GruppeRueckdeckungRaldator" belong to the follow-up contract, so
            // output is produced by a BT_LebenOF working on that contract rather than on the main
            // case.
            if (TAA != null && TAA.HatWeiterenTAA() &&
                efi.IstInGruppe("GruppeRueckdeckungRaldator") == true)
            {
                BT_LebenOF lebenOF = new BT_LebenOF(TAA.WeitereTAAs[0]);
                return lebenOF.ErzeugeAusgabePDFButton(efi, zielPdf);
            }
            return base.ErzeugeAusgabePDFButton(efi, zielPdf);
        }

        /// <summary>
        /// Stellt auf den letzten Stand im Dokument.
        /// </summary>
        /// <param name="stream">Stream mit dem Dokument</param>
        /// <returns>true, wenn das Öffnen erfolgreich war</returns>
        public override bool AngebotOeffnen(Stream stream)
        {
            bool success = base.AngebotOeffnen(stream);
            if(success == true)
            {
                BT_Person versPerson = VersichertePerson;
                BT_Produkt produktOF = BavProdukt();
                if(produktOF != null && versPerson != null && versPerson.HatStatusRentner() == true)
                {
                    // A person with retiree status gets no disability cover, so loading a stored
                    // case drops every BT_ArbeitskraftAbsicherung elementary product from the
                    // pension product.
                    produktOF.Elementarprodukt.RemoveAll(x => x is BT_ArbeitskraftAbsicherung);
                }

                // Wenn GetRaldatorProdukt.Konzernunternehmen = null, dann Wert setzen
                BT_Produkt raldatorProduktOF = GetRaldatorProdukt();
                if (raldatorProduktOF != null)
                {
                    if (raldatorProduktOF.GetKonzernGesellschaft() == null)
                    {
                        // Older stored cases may lack a group company on the follow-up product; it
                        // is filled with the fixed PRITANIX entry so later steps find one.
                        BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.PRITANIX, raldatorProduktOF);
                    }
                }

                // Prüfung, ob RALDATOR-Teil nicht vorhanden. Dann TAA anlegen.
                BT_Auslagerung auslagerung = produktOF != null ? produktOF.GetAuslagerung() : null;
                if(auslagerung != null && auslagerung.HatAuslagerungRaldator() == true)
                {
                    // When the stored outsourcing has a follow-up part but the document holds no
                    // second contract, it is created now so later steps can rely on
                    // WeitereTAAs[0].
                    if (TAA.WeitereTAAs.Count == 0)
                    {
                        LegeRaldatorTaaAn();
                    }
                }
            }



            return success;
        }


        #endregion Abgeleitete Methoden aus BT_BasisOF


        #region Private & Protected Methoden


        /// <summary>
        /// Setzt das Tarifierungsprogramm in das Produkt ein
        /// <para>
        /// Überschreibung von BT_BasisOF
        /// </para>
        /// </summary>
        protected override void SetModulname()
        {
            // The module name also becomes the logging application name, so log entries are tagged
            // with this calculator.
            Daten.Modulname = Modul.BAV_Auslagerung.ToString();
            Log4BT.Applikation = Daten.Modulname;
        }

        /// <summary>
        /// Methode zur Verhinderung eines Endlosmethodenaufrufs
        /// </summary>
        /// <returns></returns>
        private BT_AuslagerungRechner CreateRaldatorOf(BT_Geschaeftsvorgang daten)
        {
            return new BT_AuslagerungRechner(daten, BT_ST_Durchfuehrungsweg.RaldatorUnterstuetzt)
            {
                AktuellerBenutzer = AktuellerBenutzer
            };
        }

        /// <summary>
        /// Methode zum Herstellen der Objektreferenzgleichheit zwischen den von der
        /// GUI gelieferten Personenobjekten und den Zusage.Mitarbeiter oder .Hinterbliebener-
        /// Personenobjekten (und damit auch den Teilversicherungen). Dies ist notwendig, damit die
        /// Verbindung der Zusagenpersonen zu den Personen aufrecht erhalten bleibt.
        /// Referenzen auf Person in TAA, Produkt, Versicherung und Zusage sind identisch
        /// </summary>
        private void StelleReferenzgleichheitSicher()
        {
            BT_Produkt raldatorProduktOF = GetRaldatorProdukt();
            if (raldatorProduktOF == null)
            {
                return;
            }

            // Passing false never creates a zusage; without one the follow-up product keeps
            // whatever zusage it had.
            BT_Zusage zusage = GetZusage(false);
            if (zusage != null)
            {
                raldatorProduktOF.BAV.Zusage = zusage;
            }

            // The follow-up contract is always the first entry of WeitereTAAs; the cast yields
            // null if that entry is not a BT_Antrag.
            BT_Antrag antrag = TAA.WeitereTAAs.FirstOrDefault() as BT_Antrag;

            BT_Elementarprodukt elementarprodukt = raldatorProduktOF.GetHauptVersicherung();
            // Each main-case partner replaces the follow-up contract's partner with the same
            // PartnerID, so both contracts share one instance per person afterwards. Partners
            // missing from the follow-up contract are not added.
            foreach (BT_Partner partner in TAA.Partner)
            {
                BT_Partner eintrag = antrag.GetPartner(partner.PartnerID);
                if (eintrag != null)
                {
                    // Remove and Add run on antrag.Partner, not on the TAA.Partner list being
                    // iterated, so the foreach is not disturbed.
                    antrag.Partner.Remove(eintrag);
                    antrag.Partner.Add(partner);
                }
            }

            // The insured and co-insured persons are assigned after the partner swap so the main
            // insurance holds the shared instances; a null person leaves the existing assignment
            // untouched.
            BT_Person versPerson = VersichertePerson;
            if (versPerson != null)
            {
                elementarprodukt.SetVersichertePerson(versPerson);
            }

            BT_Person mitVersPerson = MitVersichertePerson;
            if (mitVersPerson != null)
            {
                elementarprodukt.SetMitVersichertePerson(mitVersPerson);
            }
        }

        /// <summary>
        /// Setzt Beginn und Ablauf der Hauptversicherung aus den Daten der Zusage.
        /// </summary>
        /// <param name="hv">Die Hauptversicherung</param>
        private void BestueckeBiproTaldazaBilanz(BT_Elementarprodukt hv)
        {
            BT_Zusage zusage = GetZusage(false);
            if (zusage != null)
            {
                if (zusage.Auslagerung != null && zusage.Auslagerung.PastService != null)
                {
                    // The main insurance starts at the past-service entitlement date and ends at
                    // the old-age benefit date; each is set only when its source exists, otherwise
                    // the old value stays.
                    hv.Beginn_DateTime = zusage.Auslagerung.PastService.AnwartschaftPer_DateTime;
                }
                if (zusage.AltersleistungsBeginn != null && zusage.AltersleistungsBeginn.Termin_DateTime.HasValue)
                {
                    hv.Ablauf_DateTime = zusage.AltersleistungsBeginn.Termin_DateTime;
                }
            }
        }


        #endregion Öffentliche Methoden


        private BT_Rechnungszins Rechnungszins
        {
            get
            {
                if (rechnungszins == null)
                {
                    // Interest rates are loaded once from the report path in the configuration and
                    // then reused.
                    rechnungszins = new BT_Rechnungszins(GutachtenPfadAusConfig); 
                }
                return rechnungszins;
            }
        }

        
        #region E{schluessel}Auslagerung 

        /// <summary>
        /// Method to get BT_Auslagerung
        /// </summary>
        /// <returns>BT_Auslagerung or null</returns>
        private BT_Auslagerung GetAuslagerung(bool neuAnlegen)
        {
            BT_Zusage zusage = GetZusage(neuAnlegen);
            if (zusage == null)
            {
                return null;
            }
            // With neuAnlegen true the zusage and outsourcing are created on demand; with false
            // this is read-only and may return null. The past-service and TALDAZA getters below follow
            // the same rule.
            return zusage.GetAuslagerung(neuAnlegen);
        }

        /// <summary>
        /// Method to get BT_PastService
        /// </summary>
        /// <returns>BT_PastService or null</returns>
        private BT_PastService GetPastService(bool neuAnlegen)
        {
            BT_Auslagerung auslagerung = GetAuslagerung(neuAnlegen);
            if (auslagerung == null)
            {
                return null;
            }
            return auslagerung.GetPastService(neuAnlegen);
        }

        /// <summary>
        /// Method to get BT_TaldazaBilanzfoermig
        /// </summary>
        /// <returns>BT_TaldazaBilanzfoermig or null</returns>
        private BT_TaldazaBilanzfoermig GetTaldazaBilanzfoermig(bool neuAnlegen)
        {
            BT_Auslagerung auslagerung = GetAuslagerung(neuAnlegen);
            if (auslagerung == null)
            {
                return null;
            }
            return auslagerung.GetTaldazaBilanzfoermig(neuAnlegen);
        }




        #endregion Protected Methode Getter

        #region Protected Methode Getter für Haupt/Gruppen/Erfassungsfelder

        /// <summary>
        /// Liefert eine Liste der Erfassungsfelder für die Eigenschaftengruppe "Einstellungen".
        /// </summary>
        /// <returns></returns>
        private List<BT_ErfassungsfeldInfo> GetEinstellungenEfis()
        {
            List<BT_ErfassungsfeldInfo> tabListe = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo tab = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVoreinstellungen", "Voreinstellungen");

            tab.Add(VoreinstellungsBl.GetGruppeHgbParameter());

            tabListe.Add(tab);
            return tabListe;
        }


        /// <summary>
        /// Setzt die Werte auf der Einstellungenseite
        /// </summary>
        /// <param name="tab"></param>
        private void SetWertEinstellungen(BT_ErfassungsfeldInfo tab)
        {
            // Der Benutzer hat auf der Einstellungsseite Daten erfasst. Diese sollen nach erfolgtem
            // Wechsel des Arbeitsschritts von "Details Bereich" zu "Anzeigen" durch die 
            // BL-spezifische SetWert-Methode in das Dokument mittels Abgleich der 
            // List<BT_Eigenschaft> gespeichert werden.
            // Im SYRIVO-Tarifierer war immer die Voreinstellungen im Dokument. Im OF-Tarifierer soll
            // das jetzt nicht mehr sein, da die Tarifierer BL-spezifische Voreinstellungen haben und dh.
            // jetzt nur noch ein Voreinstellungen Objekt als Eigenschaft im BL Objekt existiert, die aber 
            // im Dokument nicht gespeichert werden soll.
            foreach (BT_ErfassungsfeldInfo info in tab.KindInfos)
            {
                switch (info.Schluessel)
                {
                    case "GruppeVoreinstellungen":
                        // Nested defaults groups recurse into this same method, applying their HGB
                        // children in turn.
                        SetWertEinstellungen(info);
                        break;
                    case "GruppeHgbParameter":
                        VoreinstellungsBl.SetWertGruppeHgbParameter(info);
                        // HGB parameters are applied to the defaults calculator and to this case,
                        // so the settings page and the current calculation match.
                        SetWertGruppeHgbParameter(info);
                        break;
                }

            }
        }


        /// <summary>
        /// Liefert die Eigenschaften für den Tabulator "Personen"
        /// </summary>
        /// <returns></returns>
        private List<BT_ErfassungsfeldInfo> GetVersorgungEfis(bool pruefen)
        {
            BT_ErfassungsfeldInfo gruppePerson = GetGruppePerson(pruefen);

            BT_ErfassungsfeldInfo gruppeAllgemeineDaten = GetEfisAllgemeineDaten(pruefen);

            BT_ErfassungsfeldInfo gruppeRueckstellung = GetEfisRueckstellung();

            List<BT_ErfassungsfeldInfo> zusageEinstellungenTabListe = new List<BT_ErfassungsfeldInfo>();
            zusageEinstellungenTabListe.Add(gruppePerson);
            zusageEinstellungenTabListe.Add(gruppeAllgemeineDaten);
            zusageEinstellungenTabListe.Add(gruppeRueckstellung);

            if (pruefen == true)
            {
                CheckZusagen(gruppeAllgemeineDaten);
            }

            return zusageEinstellungenTabListe;
        }


        /// <summary>
        /// Liefert die Eigeschaftengruppe mit den Werten der Allgemeinen Zusageangaben.
        /// </summary>
        /// <param name="pruefen"></param>
        /// <returns></returns>
        private BT_ErfassungsfeldInfo GetEfisAllgemeineDaten(bool pruefen)
        {
            // VersichertePerson is used without a null check. Retirees get no pension-commitment
            // group, and retirees as well as persons unable to work get no disability group;
            // survivor benefits are always offered.
            BT_ST_Berufsstatus? berufsstatus= VersichertePerson.GetBerufsstatus();

            BT_ErfassungsfeldInfo gruppe = base.GetEfisAllgemeineDaten(BavProdukt());

            if (berufsstatus != BT_ST_Berufsstatus.Rentner_5)
                gruppe.Add(GetEfisLeistungszusage(pruefen));
            if (berufsstatus != BT_ST_Berufsstatus.Arbeitsunfaehig && berufsstatus != BT_ST_Berufsstatus.Rentner_5)
                gruppe.Add(GetEfisInvalidenleistung(pruefen));
            gruppe.Add(GetEfisHinterbliebenenleistung(pruefen));

            return gruppe;
        }

        /// <summary>
        /// Liefert die Eigenschaftengruppe mit den Werten der Rückstellung.
        /// </summary>
        /// <returns></returns>
        private BT_ErfassungsfeldInfo GetEfisRueckstellung()
        {
            BT_ErfassungsfeldInfo gruppe = new BT_ErfassungsfeldInfo("GruppeRueckstellung", "Rückstellung");

            BT_ErfassungsfeldFabrik.InfoDecimalEuro("Rueckstellung", "Gebildete Pensionsrückstellung")
                .AddTo(gruppe, GetWertEfiRueckstellung);

            BT_ErfassungsfeldInfo<DateTime?> efi = BT_ErfassungsfeldFabrik.InfoDatum("Bilanzstichtag", "Zum Bilanzstichtag");
            // The default balance sheet date is 31 December of the previous year, e.g. 31.12.2023
            // when run in 2024.
            DateTime wert = new DateTime(DateTime.Now.Year - 1, 12, 31);
            efi.AddTo(gruppe, GetWertEfiRueckstellung, wert, SetWertEfiRueckstellung, true);

            return gruppe;
        }

        #region Protected Methode Getter für Haupt/Gruppen/Erfassungsfelder



        private void CheckZusagen(BT_ErfassungsfeldInfo gruppeAllgemeineDaten)
        {
            BT_Zusage zusage = GetZusage(false);
            if (zusage != null)
            {
                BT_AltersVersorgung altersversorgung = zusage.GetVersorgung<BT_AltersVersorgung>(false);
                BT_InvalidenVersorgung invalidenVersorgung = zusage.GetVersorgung<BT_InvalidenVersorgung>(false);
                BT_WitwenVersorgung witwenVersorgung = zusage.GetVersorgung<BT_WitwenVersorgung>(false);
                bool mindEinsnichtNull = true;
                // A warning is raised only when the zusage exists and holds neither old-age,
                // disability nor survivor provision. It is attached to the first child of the
                // first matching benefit group; First throws if none of those groups or children
                // exist.
                if (altersversorgung == null && invalidenVersorgung == null && witwenVersorgung == null)
                {
                    mindEinsnichtNull = false;
                }

                if (mindEinsnichtNull == false)
                {
                    IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.zirkulaerebeschreibung, "Es muss mindestens eine Zusage gemacht werden.");
                    BT_ErfassungsfeldInfo gruppe = gruppeAllgemeineDaten.KindInfos.First(x => x.Schluessel == "GruppeLeistungszusage" ||
                            x.Schluessel == "GruppeInvaliditaetsleistung" ||
                            x.Schluessel == "GruppeHinterbliebenenleistung").KindInfos.First();
                    gruppe.AddMeldung(meldung);
                }
            }
        }
        #endregion Protected Methode Getter für Haupt/Gruppen/Erfassungsfelder


        #region SetWerte

        /// <summary>
        /// Setzt den Wert eines Erfassungsfeldes auf der Seite Personen.
        /// </summary>
        /// <param name="tab"></param>
        private void SetWertVersorgung(BT_ErfassungsfeldInfo tab)
        {
            foreach (BT_ErfassungsfeldInfo info in tab.KindInfos)
            {
                switch (info.Schluessel)
                {
                    case "GruppeVP1":
                        // Person data is written to the follow-up contract first through a
                        // separate calculator built on its data, then to the main case, so both
                        // contracts hold the same personal details.
                        BT_Geschaeftsvorgang raldatorDaten = TAA.WeitereTAAs.FirstOrDefault();
                        if (raldatorDaten != null)
                        {
                            // CreateRaldatorOf builds the calculator with Durchfuehrungsweg
                            // RaldatorUnterstuetzt; per its summary this keeps the nested calculator
                            // from calling back into the same path without end.
                            BT_AuslagerungRechner raldator = CreateRaldatorOf(raldatorDaten);
                            raldator.SetWertGruppePerson(info);
                        }
                        SetWertGruppePerson(info);
                        break;
                    case "GruppeAllgemeineAngaben":
                        SetWertGruppeZusageAllgemein(info);
                        break;
                    case "GruppeRueckstellung":
                        SetWertGruppeRueckstellung(info);
                        break;

                }
            }
        }


        /// <summary>
        /// Neue Methode zum Setzen der Person.
        /// Es wird zuerst die Methode aus der Basisklasse aufgerufen, die die Pers.-Daten ins Dokument schreibt
        /// Dann wird untersucht ob mehrere Personen im Dokument vorhanden sind.
        /// </summary>
        /// <param name="personObj"></param>
        protected override void SetWertPersonObj(BT_ErfassungsfeldInfo efi, object personObj)
        {
            BT_Person person = personObj as BT_Person;
            if (person != null)
            {
                SetWertPerson(efi, person);
                // After the main person is written, the matching partner in the follow-up contract
                // is updated too, unless the reference swap has already made it the very same
                // object.
                if (TAA.WeitereTAAs.Count > 0)
                {
                    BT_Person personRaldator = TAA.WeitereTAAs.FirstOrDefault().GetPartner(person.PartnerID) as BT_Person;
                    // personRaldator is null when the follow-up contract has no partner with this
                    // PartnerID, so SetWertPerson is then called with null.
                    if (personRaldator != person)
                    {
                        SetWertPerson(efi, personRaldator);
                    }
                }

            }

        }


        /// <summary>
        /// Setzt die Werte der Erfassungsfelder der Gruppe Rückstellung.
        /// </summary>
        /// <param name="expander"></param>
        private void SetWertGruppeRueckstellung(BT_ErfassungsfeldInfo expander)
        {
            foreach (BT_ErfassungsfeldInfo info in expander.KindInfos)
            {
                SetWertEfiRueckstellung(info);
            }
        }

        /// <summary>
        /// Setzt den Wert eines Erfassungsfeldes der Gruppe Rückstellung.
        /// </summary>
        /// <param name="efi"></param>
        private void SetWertEfiRueckstellung(BT_ErfassungsfeldInfo efi)
        {
            // Writing a provision value always creates the zusage and its Rueckstellung entry if
            // needed.
            BT_Zusage zusage = GetZusage(true);

            if (zusage.Rueckstellung == null)
            {
                zusage.Rueckstellung = new BT_VerlaufsEintrag();
            }

            switch (efi.Schluessel)
            {
                case "Rueckstellung":
                    zusage.Rueckstellung.Betrag = efi.WertDezimal();
                    break;
                case "Bilanzstichtag":
                    {
                        DateTime? wert = efi.WertDatum();
                        zusage.Rueckstellung.Termin_DateTime = wert;
                        if (zusage.BarwertFirma == null)
                        {
                            zusage.BarwertFirma = new BT_BarwertParameter();
                        }
                        // The balance sheet date is kept twice, as the provision date and as the
                        // company present-value date, so both stay equal when the user changes it.
                        zusage.BarwertFirma.Bilanzstichtag_DateTime = wert;
                    }
                    break;
            }
        }

        /// <summary>
        /// Setzt den Wert eines Erfassungsfeldes auf der Seite Past Services.
        /// </summary>
        /// <param name="expander"></param>
        private void SetWertGruppePastService(BT_ErfassungsfeldInfo expander)
        {
            foreach (BT_ErfassungsfeldInfo info in expander.KindInfos)
            {
                SetWertEfiPastService(info);
            }

        }


        private decimal? SetMonatlicheRente(BT_ErfassungsfeldInfo efi, BT_PastService pastService)
        {
            // Keys have the form "MtlRente" plus a provision type name, e.g. "MtlRenteAltersrente"
            // gives "Altersrente"; a shorter key makes Substring throw. Unmatched types change
            // nothing, and the return value is always null.
            String efiSchluessel = efi.Schluessel.Substring("MtlRente".Length);

            if (efiSchluessel == BT_ST_Versorgungsart.Alter.ToString())
            {
                pastService.GetVersorgung<BT_AltersVersorgung>(true).Betrag = efi.WertDezimal();
            }
            else if (efiSchluessel == BT_ST_Versorgungsart.Berufsunfaehigkeit.ToString())
            {
                pastService.GetVersorgung<BT_InvalidenVersorgung>(true).Betrag = efi.WertDezimal();
            }
            else if (efiSchluessel == BT_ST_Versorgungsart.Tod.ToString())
            {
                pastService.GetVersorgung<BT_WitwenVersorgung>(true).Betrag = efi.WertDezimal();
            }
            return null;
        }

        #endregion SetWerte

        #region GetWerte


        private object GetWertEfiRueckstellung(BT_ErfassungsfeldInfo efi)
        {
            BT_Zusage zusage = GetZusage(false);
            if (zusage == null || zusage.Rueckstellung == null)
            {
                return null;
            }

            switch (efi.Schluessel)
            {
                case "Rueckstellung":
                    return zusage.Rueckstellung.Betrag;
                case "Bilanzstichtag":
                    return zusage.Rueckstellung.Termin_DateTime;
                default :
                    return null;
            }
        }


        private decimal? GetMonatlicheRente(BT_ErfassungsfeldInfo efi)
        {
            // The same key scheme as the setter applies; with no past service or no matching
            // provision the result is null.
            String efiSchluessel = efi.Schluessel.Substring("MtlRente".Length);

            BT_PastService pastService = GetPastService(false);
            if (pastService == null)
            {
                return null;
            }

            if (efiSchluessel == BT_ST_Versorgungsart.Alter.ToString())
            {
                BT_AltersVersorgung altersVersorgung = pastService.GetVersorgung<BT_AltersVersorgung>(false);
                if (altersVersorgung != null)
                {
                    return altersVersorgung.Betrag;
                }
            }
            else if (efiSchluessel == BT_ST_Versorgungsart.Berufsunfaehigkeit.ToString())
            {
                BT_InvalidenVersorgung invalidenVersorgung = pastService.GetVersorgung<BT_InvalidenVersorgung>(false);
                if (invalidenVersorgung != null)
                {
                    return invalidenVersorgung.Betrag;
                }
            }
            else if (efiSchluessel == BT_ST_Versorgungsart.Tod.ToString())
            {
                BT_WitwenVersorgung witwenVersorgung = pastService.GetVersorgung<BT_WitwenVersorgung>(false);
                if (witwenVersorgung != null)
                {
                    return witwenVersorgung.Betrag;
                }
            }
            return null;
        }

        #endregion GetWerte
        #endregion Eingabe Seite: Versorgung
    }
}
