/*
 * Drives a multi-step editor for a batch of company-pension offers across four tabs: Allgemein,
 * Versorgung, Ausgabe and Abschluss. GetWorkFlow names these steps, GetTabErfassungsfeld builds
 * the field tree for one tab, and SetWert writes edited values back through the tab-specific
 * setters. The Ausgabe tab loads or defaults the Excel and group-print requests the first time it
 * is shown and marks them dirty. They are saved again by the next request for another tab, or when
 * Ausgabe values are written. Document requests are re-sorted after a saved offer is opened, and
 * the Abschluss tab gathers recipient, group name and password before submission.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.BavSerienangebotBasis;
using SYRIVO.Net.BL.BavOF;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SYRIVO.Net.BL.BAVSerienangebot
{
    public partial class BT_BAVSerienangebot : BT_BavSerienangebotBasis
    {
        /// <summary>
        /// Tab-state flags shared across calls; ersterAufrufAusgabe and kStufeVorbelegen start
        /// true, the others false until set.
        /// </summary>
        private bool ersterAufrufAusgabe = true,
                     druckstueckeNichtAktuell,
                     listenanmeldungSperren,
                     nurEinzeltarifMoeglich,
                     versorgungWarLetzterTab,
                     kStufeVorbelegen = true,
                     kundeAusGeschaeftsvorgangGesetzt;
        /// <summary>
        /// More document requests than this lowers MaxAnzahlKunden to its smallest value.
        /// </summary>
        private const int Dokumentgrenze = 3;
        /// <summary>
        /// The first four keys match the EfiName values in GetWorkFlow, so GetTabErfassungsfeld and
        /// SetWert can switch on them.
        /// </summary>
        private const string KeyTabAbschluss = "Abschluss",
                             KeyTabVersorgung = "Versorgung",
                             KeyTabAllgemein = "Allgemein",
                             KeyGruppeDurchfuehrungsweg = "GruppeDurchfuehrungsweg",
                             AnzeigetextGruppeDurchfuehrungsweg = "Durchführungsweg und Steuern auswählen",
                             SCHLUESSEL_TAB_AUSGABE = "Ausgabe",
                             SCHLUESSEL_GRUPPE_GRUPPENANGEBOTE = "gruppenangebote",
                             ANZEIGETEXT_GRUPPE_GRUPPENANGEBOTE = "Gruppenangebote",
                             SCHLUESSEL_GRUPPE_ANGEBOTSAUSGABE = "angebotsausgabe",
                             ANZEIGETEXT_GRUPPE_ANGEBOTSAUSGABE = "Angebotsausgabe",
                             SCHLUESSEL_GRUPPE_INDIVIDUELLE_AUSGABE = "individuelleAusgabe",
                             ANZEIGETEXT_GRUPPE_INDIVIDUELLE_AUSGABE = "Individuelle Ausgabe",
                             FIRMA_NAME = "NameFirma",
                             FIRMA_STRASSE = "Strasse",
                             FIRMA_HAUSNUMMER = "Hausnummer",
                             FIRMA_PLZ = "PLZ",
                             FIRMA_ORT = "Ort";
        /// <summary>
        /// Filled lazily by BenutzteGuid; stays null until the result file name is first asked for.
        /// </summary>
        private string benutzteGuid;
        private BT_BLAntragOF antragOF;
        private List<Tuple<String, List<String>>> zusaetzlicheEfis = new List<Tuple<String, List<String>>>();
        #region TypenUndKonstruktoren
        /// <summary>
        /// Without given data the base is handed a fresh BT_Antrag.
        /// </summary>
        public BT_BAVSerienangebot()
            : base(new BT_Antrag())
        {
        }

        public BT_BAVSerienangebot(BT_Geschaeftsvorgang daten)
            : base(daten)
        {
        }
        #endregion TypenUndKonstruktoren

        #region EigeneProperties
        private BT_LebenOF LebenOF
        {
            get
            {
                BT_LebenOF objReturn = new BT_LebenOF(Daten);
                objReturn.AktuellerBenutzer = AktuellerBenutzer;
                return objReturn;
            }
        }

        /// <summary>
        /// Each read builds a new BT_BavOF from Daten with the current user and outsourcing flag,
        /// so state set on one instance is not seen through a later read.
        /// </summary>
        private BT_BavOF BavOF
        {
            get
            {
                BT_BavOF objReturn = new BT_BavOF(Daten);
                objReturn.AktuellerBenutzer = AktuellerBenutzer;
                objReturn.IstAuslagerung = istAuslagerung;
                return objReturn;
            }
        }

        private bool IstErsterAufrufNachLaden
        {
            get;
            set;
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Runs its body only once per object; later calls do nothing. Before delegating to the
        /// base it drops every partner in PartnerListe with an Arbeitgeber_19 relationship.
        /// </summary>
        public override void SetzeKundeAusGeschaeftsvorgang(BT_Geschaeftsvorgang geschaeftsvorgang)
        {
            if (!kundeAusGeschaeftsvorgangGesetzt)
            {
                PartnerListe.RemoveAll(x => x.Partnerbeziehung.Any(y => y.Art == BT_EnumPartnerbeziehungBasis.Arbeitgeber_19));
                base.SetzeKundeAusGeschaeftsvorgang(geschaeftsvorgang);
                kundeAusGeschaeftsvorgangGesetzt = true;
            }
        }

        /// <summary>
        /// Both flags are set before the base load runs. The document requests are only reordered
        /// when that load reports success.
        /// </summary>
        public override bool AngebotOeffnen(Stream stream)
        {
            IstErsterAufrufNachLaden = true;
            kStufeVorbelegen = false;

            if (base.AngebotOeffnen(stream))
            {
                OrdneDokumentanforderungen();
                return true;
            }
            return false;
        }

        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeAusgabePDFButton(BT_ErfassungsfeldInfo _efi, string _zielPDF)
        {
            return BavOF.ErzeugeAusgabePDFButton(_efi, _zielPDF);
        }

        /// <summary>
        /// Walks down the child tree one key at a time, using a copy so the caller's path list is
        /// not consumed. An empty path returns efi itself, and a missing key returns null. For
        /// example, path ["a","b"] returns the child "b" of child "a", or null if "a" has no child
        /// "b".
        /// </summary>
        private BT_ErfassungsfeldInfo GetEfiNachfahre(BT_ErfassungsfeldInfo efi, List<string> pfad)
        {
            BT_ErfassungsfeldInfo nachfahre = efi;
            List<string> lokPfad = new List<string>();
            lokPfad.AddRange(pfad);
            while (lokPfad.Any())
            {
                nachfahre = nachfahre.KindInfos.FirstOrDefault(x => x.Schluessel == lokPfad.First());
                if (nachfahre == null)
                    break;
                lokPfad.RemoveAt(0);
            }
            return nachfahre;
        }

        /// <summary>
        /// Depth-first collection of the leaf bool? fields. A bool? field that has children is not
        /// added itself; its children are searched instead, as are the children of all other field
        /// types.
        /// </summary>
        private static List<BT_ErfassungsfeldInfo<bool?>> GetBoolEfis(List<BT_ErfassungsfeldInfo> efis)
        {
            List<BT_ErfassungsfeldInfo<bool?>> result = new List<BT_ErfassungsfeldInfo<bool?>>();
            foreach (var efi in efis)
            {
                var boolEfi = efi as BT_ErfassungsfeldInfo<bool?>;
                if (boolEfi != null && boolEfi.KindInfos.Count == 0)
                    result.Add(boolEfi);
                else
                    result.AddRange(GetBoolEfis(efi.KindInfos));
            }
            return result;
        }

        /// <summary>
        /// Returns the index of the first field whose key equals schluessel, or -1 when there is
        /// none.
        /// </summary>
        private static int IndexVonSchluessel(string schluessel, List<BT_ErfassungsfeldInfo<bool?>> efiListe)
        {
            int result = -1;
            for (int i = 0; i < efiListe.Count; i++)
            {
                if (schluessel == efiListe[i].Schluessel)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Order matters: data is loaded first, then PartnerListe entries whose PartnerID is not
        /// yet in Antrag.Partner are appended. The Excel and group-print requests are read from the
        /// loaded data before defaults are applied.
        /// </summary>
        public void LadeStream(Stream stream)
        {
            this.LadeDaten(stream);
            Antrag.Partner.AddRange(PartnerListe.Where(x => !Antrag.Partner.Any(y => y.PartnerID == x.PartnerID)));
            this.LadeExcelanforderungen();
            this.LadeGruppendruckanforderungen();
            this.SetzeStandardwerte();
        }

        /// <summary>
        /// With zero or one document request there is nothing to order.
        /// </summary>
        private void OrdneDokumentanforderungen()
        {
            if (Daten.Dokumentanforderung.Count < 2)
                return;
            // Kept in a local because the BavOF property returns a new instance on every read. The
            // empty lists must be set on the same instance that then runs
            // HoleIndividuelleSeitenauswahlErfassungsfelder.
            BT_BavOF bavOF = BavOF;
            bavOF.BLLebenOF.UnsortierteDokumente = new List<BT_Dokumentanforderung>();
            bavOF.BLLebenOF.SortierteDokumente = new List<BT_Dokumentanforderung>();
            bavOF.HoleIndividuelleSeitenauswahlErfassungsfelder();
            // Replaces the document requests with whatever SortierteDokumente holds after that
            // call.
            Daten.Dokumentanforderung.Clear();
            Daten.Dokumentanforderung.AddRange(bavOF.BLLebenOF.SortierteDokumente);
        }

        /// <summary>
        /// Acts only when the list holds an Ausgabe tab with a Gruppenangebote group beneath it;
        /// otherwise nothing is written or saved. The requests are saved right after the values are
        /// set, so they reflect the new input.
        /// </summary>
        public void WerteFuerAusgabeSetzen(List<BT_ErfassungsfeldInfo> efis)
        {
            BT_ErfassungsfeldInfo efiGruppenangebot = null;
            BT_ErfassungsfeldInfo efiAusgabe = efis.FirstOrDefault(x => x.Schluessel == SCHLUESSEL_TAB_AUSGABE);
            if (efiAusgabe != null)
            {
                efiGruppenangebot = efiAusgabe.KindInfos.FirstOrDefault(x => x.Schluessel == SCHLUESSEL_GRUPPE_GRUPPENANGEBOTE);
            }
            if (efiGruppenangebot != null)
            {
                SetWertAusgabe(efiGruppenangebot);

                SpeichereExcelanforderungen();
                SpeichereGruppendruckanforderungen();
            }

        }

        /// <summary>
        /// Looks at the first BT_GruppeBav in the application's additional data, and through it at
        /// its result's single results. Text is appended only while i is 0, so the output is the
        /// first BT_AusgabeVertragswerte headings joined by "\n" without a trailing newline.
        /// Headings ["A","B","C"] give "A\nB\nC". With no group, no result or no single results the
        /// string stays empty.
        /// </summary>
        public string ErzeugeCSVAusgabedaten()
        {
            string result = string.Empty;
            
            BT_GruppeBav gruppe = Antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_GruppeBav>().FirstOrDefault();
            BT_GruppeBavErgebnis ergebnis = null;
            List<BT_GruppeBavEinzelErgebnis> einzelErgebnisse = new List<BT_GruppeBavEinzelErgebnis>();
            if (gruppe != null)
            {
                ergebnis = gruppe.GruppeBavErgebnis;
            }
            if (ergebnis != null)
            {
                einzelErgebnisse.AddRange(ergebnis.GruppeBavEinzelErgebnis);
            }
            BT_Ausgabe ausgabe = null;
            for (int i = 0; i < einzelErgebnisse.Count; i++)
            {
                ausgabe = new BT_AusgabeVertragswerte(Antrag);
                if (i == 0)
                {
                    for (int j = 0; j < ausgabe.Ueberschriften.Length - 1; j++)
                    {
                        result += ausgabe.Ueberschriften[j] + "\n";
                    }
                    result += ausgabe.Ueberschriften[ausgabe.Ueberschriften.Length - 1];
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null for an unknown key. Each call also records whether Versorgung was the tab
        /// last built.
        /// </summary>
        public BT_ErfassungsfeldInfo GetTabErfassungsfeld(string tabSchluessel, bool pruefen)
        {
            BT_ErfassungsfeldInfo result = null;
            switch (tabSchluessel)
            {
                case KeyTabAllgemein:
                    result = this.GetTabAllgemein();
                    this.versorgungWarLetzterTab = false;
                    break;

                case KeyTabVersorgung:
                    result = GetTabGruppeVersorgung(pruefen);
                    // Assigning Kennzeichen opens the Versorgung expander whenever that tab is
                    // built.
                    result.Kennzeichen = BT_Kennzeichen.ExpanderAufklappen;
                    this.versorgungWarLetzterTab = true;
                    break;

                case SCHLUESSEL_TAB_AUSGABE:
                    // Runs once per object: saved Excel and group-print requests are loaded if
                    // present. Otherwise the group-offer Excel output and the combined
                    // BavGruppenangebot and Risikofragen PDF flags become the defaults.
                    if (this.ersterAufrufAusgabe)
                    {
                        if (this.HatExcelAnforderungen())
                        {
                            this.LadeExcelanforderungen();
                        }
                        else
                        {
                            this.ExcelDruckanforderung = BT_GanExcelDruckanforderung.GruppenangebotLEN;
                            this.GruppenDruckanforderung = BT_GruppendruckanforderungPdf.BavGruppenangebot | BT_GruppendruckanforderungPdf.Risikofragen;
                        }
                        if (HatGruppendruckanforderungen())
                        {
                            LadeGruppendruckanforderungen();
                        }
                        else
                        {
                            // Without saved group-print requests, the document requests are
                            // refreshed from the offer page selection for the current pension
                            // product.
                            BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(Produkt, TAA, BT_SeitenAuswahlInfo.Angebot(BavProdukt(), TAA).Schluessel, true);

                        }
                        this.ersterAufrufAusgabe = false;
                    }
                    this.BeitragszahldauerSetzen();
                    this.HinterbliebenenVorgabeartSetzen();
                    result = this.GetTabAusgabe();
                    // Marks the print requests dirty, because the Ausgabe fields now shown may
                    // still change them.
                    this.druckstueckeNichtAktuell = true;
                    this.versorgungWarLetzterTab = false;
                    break;

                case KeyTabAbschluss:
                    result = GetTabAbschluss();
                    break;

                default:

                    break;
            }
            // Requesting any other key, even an unknown one, after Ausgabe was built saves the
            // requests once and clears the dirty flag.
            if (tabSchluessel != SCHLUESSEL_TAB_AUSGABE && this.druckstueckeNichtAktuell)
            {
                this.SpeichereExcelanforderungen();
                this.SpeichereGruppendruckanforderungen();
                this.druckstueckeNichtAktuell = false;
            }
            return result;
        }

        /// <summary>
        /// Handles the top-level tab fields in list order, restoring parent-child links before the
        /// children are handed to the matching setter. Unknown keys are skipped.
        /// </summary>
        public void SetWert(List<BT_ErfassungsfeldInfo> tabEfis)
        {
            foreach (BT_ErfassungsfeldInfo efi in tabEfis)
            {
                efi.SetElternKindBeziehung();
                switch (efi.Schluessel)
                {
                    case KeyTabAllgemein:
                        foreach (BT_ErfassungsfeldInfo kindInfo in efi.KindInfos)
                        {
                            SetWertAllgemein(kindInfo);
                        }
                        break;

                    case KeyTabVersorgung:
                        foreach (BT_ErfassungsfeldInfo kindInfo in efi.KindInfos)
                        {
                            SetWertGruppeVersorgung(kindInfo);
                        }
                        break;

                    case SCHLUESSEL_TAB_AUSGABE:
                        foreach (BT_ErfassungsfeldInfo kindInfo in efi.KindInfos)
                        {
                            SetWertAusgabe(kindInfo);
                        }
                        // The Ausgabe values take effect at once, so both request sets are saved
                        // after all its children are written.
                        this.SpeichereExcelanforderungen();
                        this.SpeichereGruppendruckanforderungen();
                        break;

                    case KeyTabAbschluss:
                        foreach (BT_ErfassungsfeldInfo kindInfo in efi.KindInfos)
                        {
                            SetWertAbschluss(kindInfo);
                        }
                        break;

                    default:

                        break;
                }
            }
        }

        /// <summary>
        /// Returns the four steps in fixed order. Each EfiName is a key that GetTabErfassungsfeld
        /// and SetWert handle, and Ausgabe and Abschluss show their key as the display name.
        /// </summary>
        public List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            List<WorkFlowSchrittDaten> result = new List<WorkFlowSchrittDaten>();

            //== Eingabe
            WorkFlowSchrittDaten tabAllgemein = new WorkFlowSchrittDaten()
            {
                WorkFlowSchritt = BL.Basis.BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
                DisplayName = "Einstellungen",
                IstVoreinstellungsSeite = false,
                EfiName = KeyTabAllgemein
            };
            result.Add(tabAllgemein);

            WorkFlowSchrittDaten tabVersorgung = new WorkFlowSchrittDaten()
            {
                WorkFlowSchritt = BL.Basis.BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
                DisplayName = "Versorgung",
                IstVoreinstellungsSeite = false,
                EfiName = KeyTabVersorgung
            };
            result.Add(tabVersorgung);

            WorkFlowSchrittDaten tabAusgabe = new WorkFlowSchrittDaten()
            {
                WorkFlowSchritt = BL.Basis.BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
                DisplayName = SCHLUESSEL_TAB_AUSGABE,
                IstVoreinstellungsSeite = false,
                EfiName = SCHLUESSEL_TAB_AUSGABE
            };
            result.Add(tabAusgabe);

            //== Abschluss
            WorkFlowSchrittDaten tabAbschluss = new WorkFlowSchrittDaten()
            {
                WorkFlowSchritt = BL.Basis.BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite,
                DisplayName = KeyTabAbschluss,
                IstVoreinstellungsSeite = false,
                EfiName = KeyTabAbschluss
            };
            result.Add(tabAbschluss);

            return result;

        }

        /// <summary>
        /// prüft ob eine voraussichtliche Risikoprüfung angezeigt werden muss
        /// </summary>
        public List<BT_AusgabeObjekt> RisikoPruefung()
        {
            return BavOF.RisikoPruefung();
        }

        #endregion
        #region GruppendruckNachladen
        /// <summary>
        /// These three values together describe a loaded input file. GetTabAbschluss only shows the
        /// submit button when all are set.
        /// </summary>
        private string GeladeneEingabeDateiName
        {
            get;
            set;
        }

        private string GeladeneEingabeDateiInhalt
        {
            get;
            set;
        }

        private DateiTyp? GeladeneEingabeDateiTyp
        {
            get;
            set;
        }

        #endregion GruppendruckNachladen

        #region Excel-Ausgabe
        /// <summary>
        /// Built from the group name and a per-object GUID, e.g. Gruppenname "Team" gives
        /// "Ergebnis_Team_&lt;guid&gt;.zip". A null group name leaves "Ergebnis__&lt;guid&gt;.zip".
        /// </summary>
        public override string ZielPdfDateiname
        {
            get
            {
                return "Ergebnis_" + Gruppenname + "_" + BenutzteGuid + ".zip";
            }
        }
        #endregion Excel-Ausgabe

        #region Abschluss
        /// <summary>
        /// Created on first read and then reused, so every file name built by this object carries
        /// the same GUID.
        /// </summary>
        private string BenutzteGuid
        {
            get
            {
                if (benutzteGuid == null)
                {
                    benutzteGuid = Guid.NewGuid().ToString();
                }
                return benutzteGuid;
            }
        }

        /// <summary>
        /// Limits the customers by document request count: 4 or more requests give 100, 1 to 3 give
        /// 250, none give 500.
        /// </summary>
        private int MaxAnzahlKunden
        {
            get
            {
                if (Daten.Dokumentanforderung.Count > Dokumentgrenze)
                    return 100;

                if (Daten.Dokumentanforderung.Count > 0)
                    return 250;

                return 500;
            }
        }

        private string EmailEmpfaenger
        {
            get;
            set;
        }

        private string EmailEmpfaengerWdh
        {
            get;
            set;
        }

        private string Gruppenname
        {
            get;
            set;
        }

        private string Passwort
        {
            get;
            set;
        }

        private string PasswortWdh
        {
            get;
            set;
        }

        /// <summary>
        /// Null passwords are turned into empty strings before the tab is built. The fields are
        /// therefore never read back as null here.
        /// </summary>
        public BT_ErfassungsfeldInfo GetTabAbschluss()
        {
            if (this.Passwort == null)
            {
                this.Passwort = string.Empty;
            }
            if (this.PasswortWdh == null)
            {
                this.PasswortWdh = string.Empty;
            }
            BT_ErfassungsfeldInfo efiTabAbschluss = new BT_ErfassungsfeldInfo(KeyTabAbschluss);
            BT_ErfassungsfeldInfo efiAllgemein = new BT_ErfassungsfeldInfo("TabAbschluss", "Angebote erstellen");
            efiTabAbschluss.Add(efiAllgemein);

            // Stays empty when there is no current intermediary; otherwise it is that
            // intermediary's e-mail and is passed with the recipient field.
            String emailVermittler = string.Empty;
            BT_JuristischePerson vermittler = this.AktuellerVermittlerAlsJurPerson;
            if (vermittler != null)
            {
                emailVermittler = vermittler.EMail_VVGSenden();
            }
            BT_BavSerienEfi.EfiEmailEmpfaenger().AddTo(efiAllgemein, this.GetWertGruppeAbschluss, emailVermittler, this.SetWertAbschluss, true);
            BT_BavSerienEfi.EfiEmailEmpfaengerWdh().AddTo(efiAllgemein, this.GetWertGruppeAbschluss);
            BT_BavSerienEfi.EfiGruppenname().AddTo(efiAllgemein, this.GetWertGruppeAbschluss);
            BT_ErfassungsfeldInfo<string> efiPasswort = BT_BavSerienEfi.EfiPasswort();
            // A password-policy message, when one is returned, is attached to the password field
            // before the field is added.
            IBT_Meldung meldungPR = CheckPasswortRichtlinien();
            if (meldungPR != null)
            {
                efiPasswort.AddMeldung(meldungPR);
            }

            efiPasswort.AddTo(efiAllgemein, this.GetWertGruppeAbschluss);
            BT_BavSerienEfi.EfiPasswortWdh().AddTo(efiAllgemein, this.GetWertGruppeAbschluss);

            BT_ErfassungsfeldInfo buttonGroup = BT_BasisOF.GetButtonZeile();
            BT_ErfassungsfeldInfo<bool?> efiDateiButton = BT_BavSerienEfi.ButtonDateiLaden();
            BT_ErfassungsfeldInfo<bool?> efiAbschicken = BT_BavSerienEfi.ButtonAbschicken();
            // The submit button is hidden until a file name, file content and file type have all
            // been loaded.
            if (this.GeladeneEingabeDateiInhalt == null || this.GeladeneEingabeDateiName == null || !this.GeladeneEingabeDateiTyp.HasValue)
            {
                efiAbschicken.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }
            buttonGroup.Add(efiDateiButton);
            buttonGroup.Add(efiAbschicken);

            efiAllgemein.Add(buttonGroup);
            // The create-offer button is offered only with an XML dataset or the developer-view
            // right. It takes the submit button's Kennzeichen, so it is hidden in the same case.
            if (base.MitXmlDatensatz || this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                BT_ErfassungsfeldInfo<bool?> efiAngebotErstellen = BT_BavSerienEfi.ButtonAngebotErstellen();
                efiAngebotErstellen.Kennzeichen = efiAbschicken.Kennzeichen;
                buttonGroup.Add(efiAngebotErstellen);
            }
            return efiTabAbschluss;
        }
        #endregion Abschluss
    }
}
