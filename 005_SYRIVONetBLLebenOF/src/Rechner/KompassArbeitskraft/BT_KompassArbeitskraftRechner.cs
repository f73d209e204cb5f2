/*
 * Drives the screens of the Kompass Arbeitskraft calculator. It lists the workflow tabs, builds
 * the tree of input fields for each tab with getter and setter delegates, writes submitted values
 * back into the TAA, the two life products, the customer and the customer's analysis data, and
 * renders the per-tab screen output. GetWorkFlow names the tabs, GetTabErfassungsfeld dispatches a
 * tab key to its Get*Erfassungsfelder builder, SetWert routes the submitted groups to the SetWert*
 * methods, and ErzeugeBildschirmausgabe renders or returns messages. Two products are kept side by
 * side, LebenProdukt and LebenProduktMitZweiterHV, and many inputs are mirrored into both, while
 * TAA.GewuenschtesKompassProdukt records which one the user wants. GetBuLuecke finds the net
 * disability gap with a regula falsi search, and a lazily built second calculator holds the preset
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.AngestellteOed;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.KompassArbeitskraft
{
    /// <summary>
    /// Zugriffsmethoden auf die Rechnerbusinesslogik. Hier sitzt die Businesslogik der Oberfläche
    /// </summary>
    public class BT_KompassArbeitskraftRechner : BT_LebenOF
    {
        #region Variablen

        /// <summary>
        /// Rechner, welcher für die Voreinstellungen genutzt wird
        /// </summary>
        private BT_KompassArbeitskraftRechner m_rechnerFuerVoreinstellungen;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erstellt einen neuen Rechner
        /// </summary>
        public BT_KompassArbeitskraftRechner()
        {
            // Both constructors end with Vorbelegungen so the module name, the tax-analysis flag
            // and the BU-kompass flag are applied to whatever TAA the base constructor produced;
            // with no TAA only the log application name is set.
            Vorbelegungen();
        }

        /// <summary>
        /// Erstellt einen neuen Rechner zur übergebenen TAA
        /// </summary>
        /// <param name="_taa">TAA</param>
        public BT_KompassArbeitskraftRechner(BT_TAA _taa) : base(_taa)
        {
            Vorbelegungen();
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Rechner, welcher für die Voreinstellungen genutzt wird
        /// </summary>
        public BT_KompassArbeitskraftRechner RechnerFuerVoreinstellungen
        {
            get
            {
                // Built once per instance on first access and then reused, so preset values
                // written through it persist between calls to SetWertVoreinstellungen and
                // GetVoreinstellungenRechner.
                if (m_rechnerFuerVoreinstellungen == null)
                {
                    m_rechnerFuerVoreinstellungen = BT_LebenFactory.CreateKompassArbeitskraft();
                    // Marks the helper as a preset calculator and a BU-kompass calculator, so its
                    // own field builders work in preset mode rather than on the customer's offer.
                    m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = true;
                    m_rechnerFuerVoreinstellungen.IstBUkompass = true;
                    BT_Produkt produkt = m_rechnerFuerVoreinstellungen.LebenProdukt;
                    if (produkt != null)
                    {
                        // The helper's preferred product is its own product ID, so the product-1
                        // check in its GetWertProduktauswahl reports true.
                        m_rechnerFuerVoreinstellungen.TAA.GewuenschtesKompassProdukt = produkt.ID;
                    }
                }

                // Copied on every access, not only on creation, so the helper always works with
                // the user of this calculator even if that user changes later.
                m_rechnerFuerVoreinstellungen.AktuellerBenutzer = AktuellerBenutzer;
                return m_rechnerFuerVoreinstellungen;
            }
        }

        /// <summary>
        /// Gibt an, ob Netto und Versorgung nach dem Setzen der Werte neu berechnet werden müssen
        /// </summary>
        protected bool VersorgungNeuBerechnen { get; set; }

        /// <summary>
        /// Gibt an, ob der Benutzer ein Produkt ausgewählt hat
        /// </summary>
        public bool HatBenutzerProduktGewaehlt
        {
            get
            {
                // True as soon as the technical-data entry under the shared product-selection key
                // holds any non-empty text; the key is the same one used for the selection field
                // in GetProduktErfassungsfelder and the SetWert branch.
                return !string.IsNullOrEmpty(ProduktauswahlBuKompass);
            }
            set
            {
                // Assigning true does nothing; only false acts, by deleting the technical-data
                // entry that the getter reads. GetProduktErfassungsfelder uses this to drop a
                // stored choice when neither product has been calculated.
                if (!value)
                {
                    TechnischeDaten.LoescheEintrag("GruppeProduktauswahlBuKompass");
                }
            }
        }

        /// <summary>
        /// Produktauswahl in den technischen Daten
        /// </summary>
        public string ProduktauswahlBuKompass
        {
            get
            {
                // Reads and writes the raw string stored in the TAA's technical data under the
                // same key as the product-selection field, so this property and
                // HatBenutzerProduktGewaehlt look at the same entry.
                return TechnischeDaten.GetWertZuSchluessel("GruppeProduktauswahlBuKompass");
            }
            set
            {
                TechnischeDaten.SetzeWertZuSchluessel("GruppeProduktauswahlBuKompass", value);
            }
        }

        #endregion

        #region public Methods

        /// <summary>
        /// Setzt die Vorbelegungen des Rechners
        /// </summary>
        public void Vorbelegungen()
        {
            // The parameterless constructor may leave no TAA, so the TAA-bound defaults are
            // applied only when one exists; the log application name is set in every case.
            if (TAA != null)
            {
                TAA.Modulname = Modul.LV_KompassArbeitskraft.ToString();
                AnalyseDaten.SteuerlicheAnalyse = true;
                IstBUkompass = true;
                // Starts with no pending recalculation; SetWertTabPersonen raises the flag and
                // SetWert clears it after recalculating.
                VersorgungNeuBerechnen = false;
            }

            Log4BT.Applikation = Modul.LV_KompassArbeitskraft.ToString();
        }

        /// <summary>
        /// Übernimmt den Kunden aus dem Geschäftsvorgang
        /// </summary>
        /// <param name="_geschaeftsvorgang">Geschäftsvorgang</param>
        public override void SetzeKundeAusGeschaeftsvorgang(BT_Geschaeftsvorgang _geschaeftsvorgang)
        {
            // Always calls the three-argument base overload with both flags set to true; what the
            // flags control lies in the base class.
            base.SetzeKundeAusGeschaeftsvorgang(_geschaeftsvorgang, true, true);
        }

        /// <summary>
        /// Liefert die Schritte des Workflows
        /// </summary>
        /// <returns>Workflowschritte</returns>
        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            // Eight steps in screen order. The first three are preset pages; the EfiName of each
            // step is the tab key that GetTabErfassungsfeld, SetWert and ErzeugeBildschirmausgabe
            // switch on, so renaming one without changing those switches makes
            // GetTabErfassungsfeld throw for that tab.
            List<WorkFlowSchrittDaten> workflow = new List<WorkFlowSchrittDaten>();

            WorkFlowSchrittDaten einstellungen = new WorkFlowSchrittDaten
            {
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Standard,
                DisplayName = "Einstellungen",
                IstVoreinstellungsSeite = true,
                EfiName = "Allgemein"
            };
            workflow.Add(einstellungen);

            WorkFlowSchrittDaten personen = new WorkFlowSchrittDaten
            {
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Standard,
                DisplayName = "Personen",
                IstVoreinstellungsSeite = true,
                EfiName = "Personen"
            };
            workflow.Add(personen);

            WorkFlowSchrittDaten bedarf = new WorkFlowSchrittDaten
            {
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Standard,
                DisplayName = "Bedarf",
                IstVoreinstellungsSeite = true,
                EfiName = "Bedarf"
            };
            workflow.Add(bedarf);

            WorkFlowSchrittDaten angebotPlus = new WorkFlowSchrittDaten
            {
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Standard,
                DisplayName = "AngebotPlus",
                IstVoreinstellungsSeite = false,
                EfiName = "AngebotAngebotPlus"
            };
            workflow.Add(angebotPlus);

            WorkFlowSchrittDaten ausgabe = new WorkFlowSchrittDaten
            {
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Standard,
                DisplayName = "Ausgabe",
                IstVoreinstellungsSeite = false,
                EfiName = "Ausgabe"
            };
            workflow.Add(ausgabe);

            // The step shown as "Prüfung" uses the tab key "Gesundheit", which is the tab on which
            // ErzeugeBildschirmausgabe calculates the offer.
            WorkFlowSchrittDaten pruefung = new WorkFlowSchrittDaten
            {
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Standard,
                DisplayName = "Prüfung",
                IstVoreinstellungsSeite = false,
                EfiName = "Gesundheit"
            };
            workflow.Add(pruefung);

            WorkFlowSchrittDaten antrag = new WorkFlowSchrittDaten
            {
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Standard,
                DisplayName = "Antrag",
                IstVoreinstellungsSeite = false,
                EfiName = "Antrag"
            };
            workflow.Add(antrag);

            WorkFlowSchrittDaten abschluss = new WorkFlowSchrittDaten
            {
                WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Standard,
                DisplayName = "Abschluss",
                IstVoreinstellungsSeite = false,
                EfiName = "Abschluss"
            };
            workflow.Add(abschluss);

            return workflow;
        }

        /// <summary>
        /// Liefert das Erfassungsfeld eines Tabs
        /// </summary>
        /// <param name="_tabSchluessel">Schlüssel des Tabs</param>
        /// <param name="_pruefen">true=prüfen unter Berücksichtigung der Trigger</param>
        /// <returns>Erfassungsfeld des Tabs</returns>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            // Every failure, including the ArgumentException for an unknown key, is wrapped into a
            // BT_Exception whose message comes from FehlerBiproDatenUnvollstaendigOderFehlerhaft,
            // so callers only ever see BT_Exception from this method.
            try
            {
                switch (_tabSchluessel)
                {
                    case "Allgemein":
                        return new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Einstellungen",
                            KindInfos = GetAllgemeinErfassungsfelder(_pruefen)
                        };
                    case "Personen":
                        return new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Personen",
                            KindInfos = GetPersonenErfassungsfelder(_pruefen),
                            Kennzeichen = BT_Kennzeichen.Seitenteilung2zu1 | BT_Kennzeichen.ExpanderAufklappen | BT_Kennzeichen.UeberDieGanzeBreite
                        };
                    case "Bedarf":
                        {
                            BT_ErfassungsfeldInfo tabBedarf = new BT_ErfassungsfeldInfo
                            {
                                Schluessel = _tabSchluessel,
                                AnzeigeText = "Bedarf",
                                KindInfos = GetBedarfErfassungsfelder(_pruefen),
                                Kennzeichen = BT_Kennzeichen.Seitenteilung2zu1 | BT_Kennzeichen.ExpanderAufklappen | BT_Kennzeichen.UeberDieGanzeBreite
                            };
                            // Opening the Bedarf tab marks the customer's needs analysis as
                            // wanted; SetWert does the same when the tab is submitted.
                            AnalysePartnerDatenKunde.NichtGewuenscht = false;
                            return tabBedarf;
                        }
                    case "AngebotAngebotPlus":
                        return new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "AngebotPlus",
                            KindInfos = GetProduktErfassungsfelder(_pruefen),
                            Kennzeichen = BT_Kennzeichen.Seitenteilung2zu1 | BT_Kennzeichen.ExpanderAufklappen | BT_Kennzeichen.UeberDieGanzeBreite
                        };
                    case "Ausgabe":
                        return new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Ausgabe",
                            KindInfos = GetAusgabeErfassungsfelder(_pruefen)
                        };
                    case "Antrag":
                        return new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Antrag",
                            Kennzeichen = BT_Kennzeichen.UeberDieGanzeBreite,
                            KindInfos = GetAntragErfassungsfelder(_pruefen)
                        };
                    case "Gesundheit":
                        return new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Gesundheit",
                            KindInfos = GetGesundheitErfassungsfelder(_pruefen),
                            Kennzeichen = BT_Kennzeichen.UeberDieGanzeBreite | BT_Kennzeichen.UeberDieGanzeBreite
                        };
                    case "Abschluss":
                        return new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Abschluss",
                            KindInfos = GetAbschlussErfassungsfelder(_pruefen)
                        };
                    default:
                        // Reached for any key not produced by GetWorkFlow; the catch block below
                        // turns it into a BT_Exception.
                        throw new ArgumentException("SYRIVO.Net.BL.LebenOF.Rechner.KompassArbeitskraft.GetTabErfassungsfeld: ungültiger _tabSchluessel <" + _tabSchluessel + ">");
                }
            }
            catch (Exception ex)
            {
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Leben, ex), ex);
            }
        }

        #region Bildschirmausgabe

        /// <summary>
        /// Erstellt die aktuelle Bildschirmausgabe
        /// </summary>
        /// <returns>aktuelle Bildschirmausgabe</returns>
        public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabe()
        {
            // The Kompass output comes first, then the contribution-composition expander and the
            // broker-info expander are appended to the same list in that order.
            List<BT_AusgabeObjekt> ausgabe = new List<BT_AusgabeObjekt>();
            ausgabe.AddRange(ErzeugeKompassArbeitskraftAusgabe());
            ExpanderBeitragszusammensetzung(TAA, ausgabe);
            ExpanderVermittlerInfo(TAA, ausgabe);
            return ausgabe;
        }

        /// <summary>
        /// Erstellt die Bildschirmausgabe eines Tabs
        /// </summary>
        /// <param name="_tabSchluessel">Schlüssel des Tabs</param>
        /// <returns>Ausgabeobjekte und Meldungen</returns>
        public override Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string _tabSchluessel)
        {
            // The Personen tab produces no output objects, only messages. For civil servants it
            // may first run BT_BrainForceRechner into the temporary directory and then check the
            // part-time years; any part-time message becomes the only entry of the message list.
            if (_tabSchluessel == "Personen")
            {
                BT_Person person = KundeAlsPerson;
                List<BT_ErfassungsfeldInfo> meldungsEfis = new List<BT_ErfassungsfeldInfo>();
                if (person.IstBeamter())
                {
                    if (BT_BeamtenPruefung.MussBrainForceRechnen(person, person.GetAnalysePartnerDaten()))
                    {
                        new BT_BrainForceRechner(Daten).RufeBrainForceAuf(person, DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
                    }

                    IBT_Meldung teilzeitMeldung = BT_Teilzeitverwaltung.PruefeTeilzeitJahre(KundeAlsPerson);
                    if (teilzeitMeldung != null)
                    {
                        meldungsEfis.Add(BT_BasisOF.Meldung2Efi(teilzeitMeldung));
                    }
                }

                return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(new List<BT_AusgabeObjekt>(), meldungsEfis);
            }

            if (_tabSchluessel == "Bedarf")
            {
                // GetBuLuecke always returns a value in this class, so the check reduces to gap <=
                // 0. A gap of 0 adds an error message and suppresses the diagram; a gap of, for
                // example, 120.50 lets the diagram be built.
                decimal? buLuecke = GetBuLuecke();
                if (buLuecke.HasValue && buLuecke.Value <= 0)
                {
                    string text = "Aufgrund der gemachten Eingaben ist aktuell keine Versorgungslücke vorhanden.\nEine Angebotsberechnung ist über das BU-Angebotsprogramm möglich.";
                    IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.VersorgungsluckeZuGross, text);
                    Meldungen.Add(meldung);
                }

                // When any error is pending, the output slot is null and only the messages are
                // returned, converted into input-field infos. Meldungen is cleared afterwards so
                // the next tab starts without them.
                if (FehlerMeldungen.Count() > 0)
                {
                    Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> fehlerAusgabe =
                        new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(null, BT_BasisOF.MeldungInEfi(FehlerMeldungen));
                    Meldungen.Clear();
                    return fehlerAusgabe;
                }

                List<BT_AusgabeObjekt> ausgabe = new List<BT_AusgabeObjekt>();
                ausgabe.AddRange(ErzeugeBildschirmausgabeTabBedarf());
                return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgabe, null);
            }

            if (_tabSchluessel == "Gesundheit")
            {
                if (FehlerMeldungen.Count() == 0)
                {
                    IEnumerable<IBT_Meldung> meldungen = RechneAngebot();
                    bool hatFehler = meldungen.Any(_meldung => meldungen != null && _meldung.ArtID == BT_ST_Meldungsart.Fehler);
                    Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> angebotAusgabe =
                        new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(
                            hatFehler ? null : base.ErzeugeBildschirmausgabe(),
                            BT_BasisOF.MeldungInEfi(meldungen));
                    // Messages are returned to the client and then cleared, so they are not shown
                    // again on the next request.
                    Meldungen.Clear();
                    return angebotAusgabe;
                }

                Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> fehlerAusgabe =
                    new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(null, BT_BasisOF.MeldungInEfi(FehlerMeldungen));
                Meldungen.Clear();
                return fehlerAusgabe;
            }

            // All other tabs, such as Allgemein, AngebotAngebotPlus, Ausgabe, Antrag and
            // Abschluss, use the base class's tab output.
            return base.ErzeugeBildschirmausgabe(_tabSchluessel);
        }

        /// <summary>
        /// Erstellt das Graphikexpanderobjekt
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt</param>
        /// <returns>Expander</returns>
        public BT_ExpanderObjekt ExpanderGrafik(BT_Produkt _lebenProdukt)
        {
            // No expander is built without a product or without a main insurance in it; callers
            // get null and must handle it.
            if (_lebenProdukt == null)
            {
                return null;
            }

            if (_lebenProdukt.GetHauptVersicherung() == null)
            {
                return null;
            }


            BT_Person person = KundeAlsPerson;
            // The label names the kind of incapacity that matches the customer: civil servants see
            // "Dienstunfähigkeit", everyone else and a missing customer see "Erwerbsminderung".
            string berech = "Erwerbsminderung";
            if (person != null && person.IstBeamter())
                berech = "Dienstunfähigkeit";
            BT_ExpanderObjekt ausgabe = new BT_ExpanderObjekt { AnzeigeText = "Aktuelle Versorgungslücke * bei " + berech };

            // The expander gets a placeholder object with the id "1" as its first child, followed
            // by the shared footnote.
            BT_PlatzhalterObjekt platzhalter = new BT_PlatzhalterObjekt("1");
            ausgabe.KindAusgabeObjekte.Add(platzhalter);

            BedarfFussnotenHinzufuegen(ausgabe.KindAusgabeObjekte);

            return ausgabe;
        }

        /// <summary>
        /// Erstellt Ausgabe für Seite Bedarf
        /// </summary>
        /// <returns>Liste von Ausgabeobjekten</returns>
        private IEnumerable<BT_AusgabeObjekt> ErzeugeBildschirmausgabeTabBedarf()
        {
            BT_Person k = KundeAlsPerson;
            string berech = "Erwerbsminderung";
            if (k != null && k.IstBeamter())
                berech = "Dienstunfähigkeit";

            // When the customer has no income-tax data, the null year is converted to an empty
            // string, so the chart title ends in "im Jahr " with no year.
            string steuerJahr = Convert.ToString(KundeAlsPerson.Einkommenssteuer?.SteuerJahr);

            BT_ExpanderObjekt expander = new BT_ExpanderObjekt { AnzeigeText = "Leistungen - Versorgungslücken" };
            List<BT_AusgabeObjekt> ausgabe = new List<BT_AusgabeObjekt> { expander };


            // Für Beamte gibt es keine GUV, d.h. es sind nur 2 Balken erforderlich
            int anzahlBalken = 3;
            // Three bars are the default: net income, reduced earning capacity and statutory
            // accident insurance. Civil servants get two, and so does anyone whose BU preset is
            // VorgabeKunde or KeineErwerbsminderungsrente, which drops the accident-insurance bar.
            if (k != null && k.IstBeamter())
                anzahlBalken = 2;
            else
            {
                BT_BUVorsorgeartVorgabeInfo info = BT_BUVorsorgeartVorgabeInfo.Create(k);
                if (info != null)
                {
                    if (info.Schluessel == BT_BUVorsorgeartVorgabeInfo.VorgabeKunde.Schluessel)
                    {
                        anzahlBalken = 2;
                    }
                    else if (info.Schluessel == BT_BUVorsorgeartVorgabeInfo.KeineErwerbsminderungsrente.Schluessel)
                    {
                        anzahlBalken = 2;
                    }
                }
            }


            // The diagram builder takes the customer and the number of children counted for tax.
            // The upper chart is titled with the incapacity label and the tax year.
            var diag = new BT_DiagrammErstellung(k, AnzahlSteuerlicheKinderKunde());
            var oberesDiagramm = diag.GetObereGrafik("Bei " + berech + " im Jahr " + steuerJahr);
            expander.KindAusgabeObjekte.Add(oberesDiagramm);

            var saulen = new List<BT_DiagrammErstellung.BT_BenoetigteSaeulen>
            {
                BT_DiagrammErstellung.BT_BenoetigteSaeulen.Nettoeinkommen,
                BT_DiagrammErstellung.BT_BenoetigteSaeulen.Erwerbsminderung
            };
            // The order of the columns in this list is the order of the bars: net income, reduced
            // earning capacity, then accident insurance only in the three-bar case.
            if (anzahlBalken == 3)
            {
                saulen.Add(BT_DiagrammErstellung.BT_BenoetigteSaeulen.GesetzlicheUnfallversicherung);
            }
            List<BT_Graph> balken = diag.GetAlleBalken(saulen, true);
            oberesDiagramm.Graphen.AddRange(balken);

            BedarfFussnotenHinzufuegen(expander.KindAusgabeObjekte);

            return ausgabe;
        }

        /// <summary>
        /// Fügt die Fußnoten für den Berdarfstab hinzu.
        /// </summary>
        /// <param name="_ausgabe">Ausgabe</param>
        private static void BedarfFussnotenHinzufuegen(List<BT_AusgabeObjekt> _ausgabe)
        {
            // Appends a single footnote with a blank marker stating that all values are after
            // social insurance and tax; both the Bedarf tab and ExpanderGrafik use it.
            _ausgabe.Add(BT_BildschirmausgabeFabrik.FussnoteMitUmbruch(" ",
                "Alle Werte nach Abzug von Sozialversicherung und Steuern"));
        }

        #endregion

        #region Setzen der Werte

        /// <summary>
        /// Übernimmt die Werte aller Tabs
        /// </summary>
        /// <param name="_erfassungInfos">Erfassungsfelder der Tabs</param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            try
            {
                // A null or empty submission returns at once and leaves all data and the final
                // base-class pass untouched.
                if (_erfassungInfos == null || _erfassungInfos.Count < 1)
                {
                    return;
                }

                // Created before the loop but used only after all tabs have been processed, so the
                // shared base logic sees the values already written by the tab-specific setters.
                BT_BasisOF basisOF = new BT_BasisOF(Daten);
                foreach (BT_ErfassungsfeldInfo tab in _erfassungInfos)
                {
                    // Parent links are restored on each submitted tab before its children are
                    // read, because the submitted tree arrives without them and later code
                    // navigates upward.
                    BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(tab);
                    if (tab.KindInfos == null || tab.KindInfos.Count == 0)
                    {
                        continue;
                    }

                    // Every tab is expected to wrap its content in one module expander; the groups
                    // to process are that expander's children, except for Gesundheit, Antrag and
                    // Abschluss, which receive the tab's own children.
                    BT_ErfassungsfeldInfo expander = tab.KindInfos.First();
                    switch (tab.Schluessel)
                    {
                        case "Allgemein":
                            SetWertTabEinstellungen(expander.KindInfos);
                            break;
                        case "Personen":
                            SetWertTabPersonen(expander.KindInfos);
                            break;
                        // Submitting the Bedarf tab also marks the needs analysis as wanted,
                        // matching what GetTabErfassungsfeld does when the tab is opened.
                        case "Bedarf":
                            SetWertTabBedarf(expander.KindInfos);
                            AnalysePartnerDatenKunde.NichtGewuenscht = false;
                            break;
                        case "AngebotAngebotPlus":
                            {
                                // Both products are fetched once and passed by reference to the
                                // setters, which may hand back a replaced product; the final
                                // references are the ones given to SetWertProdukt at the end.
                                BT_Produkt produkt1 = LebenProdukt;
                                BT_Produkt produkt2 = LebenProduktMitZweiterHV;
                                BT_OptimierungLueckeInfo.Create(produkt1);
                                foreach (BT_ErfassungsfeldInfo gruppe in expander.KindInfos)
                                {
                                    BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(gruppe);
                                    switch (gruppe.Schluessel)
                                    {
                                        case "GruppeVersorgungswunsch":
                                            // In the Versorgungswunsch group, product-selection
                                            // children go to SetWertProduktauswahl,
                                            // "BuzLeistungsumfangZweitesProdukt" is written only
                                            // to product 2, "BuzLeistungsumfang" only to product
                                            // 1, and every other field, for example the target
                                            // value, to both products.
                                            foreach (BT_ErfassungsfeldInfo efi in gruppe.KindInfos)
                                            {
                                                if (efi.Schluessel == "GruppeProduktauswahlBuKompass")
                                                {
                                                    foreach (BT_ErfassungsfeldInfo auswahl in efi.KindInfos)
                                                    {
                                                        SetWertProduktauswahl(auswahl);
                                                    }
                                                    continue;
                                                }

                                                if (efi.Schluessel == "BuzLeistungsumfangZweitesProdukt")
                                                {
                                                    setWertInVersicherungsschutz(efi, ref produkt2);
                                                }
                                                else
                                                {
                                                    setWertInVersicherungsschutz(efi, ref produkt1);
                                                    if (efi.Schluessel != "BuzLeistungsumfang")
                                                    {
                                                        setWertInVersicherungsschutz(efi, ref produkt2);
                                                    }
                                                }
                                            }
                                            break;
                                        // The coverage and additional-protection groups mirror
                                        // each field into both products, except the benefit scope,
                                        // which stays with product 1 because product 2 gets its
                                        // own scope field.
                                        case "GruppeVersicherungsschutz":
                                        case "GruppeZusaetzlicheAbsicherung":
                                            foreach (BT_ErfassungsfeldInfo efi in gruppe.KindInfos)
                                            {
                                                setWertInVersicherungsschutz(efi, ref produkt1);
                                                if (efi.Schluessel != "BuzLeistungsumfang")
                                                {
                                                    setWertInVersicherungsschutz(efi, ref produkt2);
                                                }
                                            }
                                            break;
                                    }
                                }

                                // Product-level values of the whole expander are applied to
                                // product 1 and then to product 2 after all group fields are in
                                // place.
                                SetWertProdukt(expander, produkt1);
                                SetWertProdukt(expander, produkt2);
                                break;
                            }
                        case "Ausgabe":
                            {
                                // Output settings are written first, then BereinigeAntragsFragen
                                // runs once the output values are stored.
                                BT_ErfassungsfeldInfo ausgabeExpander = tab.KindInfos.FirstOrDefault();
                                if (ausgabeExpander != null)
                                {
                                    SetWertTabAusgabe(ausgabeExpander.KindInfos);
                                }
                                BereinigeAntragsFragen();
                                break;
                            }
                        // The health and application tabs share one setter and receive the tab's
                        // direct children rather than an expander's children.
                        case "Gesundheit":
                        case "Antrag":
                            SetWertAntrag(tab.KindInfos);
                            break;
                        case "Abschluss":
                            base.SetWert(tab.KindInfos);
                            break;
                    }

                    // Checked after every tab, so a change to public-service income on the
                    // Personen tab recalculates net income and provision before the next tab's
                    // values are applied; the flag is reset so this happens only once per change.
                    if (VersorgungNeuBerechnen)
                    {
                        BerechneNettoUndVersorgung(KundeAlsPerson);
                        VersorgungNeuBerechnen = false;
                    }
                }

                // Runs the shared base handling over all submitted tabs with product 1 as the
                // current life product.
                basisOF.SetWert(_erfassungInfos, LebenProdukt);
            }
            catch (Exception ex)
            {
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Leben, ex), ex);
            }
        }

        #endregion

        #region Einstellungen

        /// <summary>
        /// Liefert Liste mit Erfassungsfelder vom Tab Einstellungen
        /// </summary>
        /// <param name="_pruefen">true=prüfen unter Berücksichtigung der Trigger</param>
        /// <returns>Liste mit Erfassungsfelder</returns>
        public override List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool _pruefen)
        {
            // The first expander in the module-heading list receives the user-control group, which
            // itself contains the programme settings, followed by the preset group.
            List<BT_ErfassungsfeldInfo> ausgabe = BT_BasisOF.GetExpanderListeModulUeberschrift(BT_Basis.GetModul(Daten), false);
            BT_ErfassungsfeldInfo benutzersteuerung = BT_BasisOF.GetGruppeBenutzersteuerung();
            benutzersteuerung.Add(GetGruppeProgrammeinstellungen(_pruefen));
            List<BT_ErfassungsfeldInfo> gruppen = new List<BT_ErfassungsfeldInfo>
            {
                benutzersteuerung,
                GetGruppeVoreinstellungen(_pruefen)
            };
            ausgabe.FirstOrDefault().KindInfos.AddRange(gruppen);
            return ausgabe;
        }

        #endregion

        #region Personen

        /// <summary>
        /// Liefert Liste mit Erfassungsfelder vom Tab Personen
        /// </summary>
        /// <param name="_pruefen">true=prüfen unter Berücksichtigung der Trigger</param>
        /// <returns>Liste mit Erfassungsfelder</returns>
        public override List<BT_ErfassungsfeldInfo> GetPersonenErfassungsfelder(bool _pruefen)
        {
            // Groups are added in this order: customer, tax data, public-service employee income,
            // civil-servant pay, children, debug buttons. Each is added only when its builder
            // returns a group, and the employee and civil-servant groups also depend on the
            // customer's status.
            List<BT_ErfassungsfeldInfo> ausgabe = new List<BT_ErfassungsfeldInfo>();
            BT_ErfassungsfeldInfo expanderModul = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false);
            ausgabe.Add(expanderModul);

            BT_ErfassungsfeldInfo gruppeKunde = GetGruppeKunde(_pruefen);
            if (gruppeKunde != null)
            {
                expanderModul.Add(gruppeKunde);
            }

            BT_ErfassungsfeldInfo gruppeSteuerdaten = GetGruppeSteuerdaten();
            if (gruppeSteuerdaten != null)
            {
                expanderModul.Add(gruppeSteuerdaten);
            }

            BT_Person person = KundeAlsPerson;
            if (person.IstOeffentlicherDienst())
            {
                BT_ErfassungsfeldInfo gruppeAngOeD = BT_AngestellteOedOF.GetGruppeAngOeD(person, true);
                if (gruppeAngOeD != null)
                {
                    expanderModul.Add(gruppeAngOeD);
                }
            }

            if (person.IstBeamter())
            {
                BT_ErfassungsfeldInfo gruppeBesoldung = BT_BeamtenEfis.GetGruppeBesoldung(person, _pruefen, false);
                if (gruppeBesoldung != null)
                {
                    expanderModul.Add(gruppeBesoldung);
                }
            }

            BT_ErfassungsfeldInfo gruppeKinder = GetGruppeKinder(_pruefen);
            if (gruppeKinder != null)
            {
                expanderModul.Add(gruppeKinder);
            }

            BT_ErfassungsfeldInfo debugButtons = GetDebugButtonsFuerEinstellungenAngebotPlus();
            if (debugButtons != null)
            {
                expanderModul.Add(debugButtons);
            }

            return ausgabe;
        }

        #endregion

        #region Produkt

        /// <summary>
        /// Liefert Liste mit Erfassungsfelder vom Tab Produkt
        /// </summary>
        /// <param name="_pruefen">true=prüfen unter Berücksichtigung der Trigger</param>
        /// <returns>Liste mit Erfassungsfelder</returns>
        public override List<BT_ErfassungsfeldInfo> GetProduktErfassungsfelder(bool _pruefen)
        {
            // Rebuilding this tab first clears pending messages and removes technical Compass data
            // from the application, so nothing from the previous build carries over.
            Meldungen.Clear();

            // Daten aus Leben entfernen //
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

            // Product 1 uses the customer's product line and product 2 a different one; most
            // fields below are built for product 1 and then copied or mirrored into product 2.
            BT_Produkt lebenProdukt = LebenProdukt; // Produkt mit Produktlinie des Kunden
            BT_Produkt lebenProduktZweitesProdukt = LebenProduktMitZweiterHV; // Produkt mit anderer Produktlinie als der Kunde

            List<BT_ErfassungsfeldInfo> ausgabe = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo expanderModul = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false);
            ausgabe.Add(expanderModul);

            #region Gruppe Versorgungswunsch

            // GetGruppeVersorgungswunsch returns a new group on every call and never null, so the
            // null checks on this group always pass.
            BT_ErfassungsfeldInfo gruppeVersorgungswunsch = GetGruppeVersorgungswunsch();

            if (gruppeVersorgungswunsch != null)
            {
                #region EFI Auswahl: Vorgabe Optimierung?

                // The optimisation options come from product 1 and the default is optimising to
                // the provision gap.
                IEnumerable<BT_AuswahlEintrag<string>> ausw = BT_OptimierungLueckeInfo.Auswahlliste(lebenProdukt);

                BT_ErfassungsfeldInfo<string> optimierung =
                    BT_ErfassungsfeldFabrik.InfoComboBoxUpdate("OptimierungLueckeRenteBeitrag",
                        "Optimierung",
                        ausw.ToList());

                optimierung.StandardWert = BT_OptimierungLueckeInfo.Versorgungsluecke.Schluessel;

                // Warnmeldung ausgeben falls Lücke nicht geschlossen werden kann weil max. BU Rente aus Beruf überschritten
                if (BT_OptimierungLueckeInfo.IstOptimierungNachVersorgungsluecke(lebenProdukt))
                {
                    // Warns when the job-capped gap, raised by the bonus factor, stays below the
                    // full gap. Example: gap 2,000, cap 1,500, surplus rate 10 gives factor 1.10
                    // and 1,650 < 2,000, so the warning is shown. A missing surplus rate counts as
                    // 1, giving factor 1.01.
                    decimal? buluecke = GetBuLuecke();
                    decimal? buLueckeBeruf = GetBuLueckeBeruf();

                    BT_Elementarprodukt elementarproduktHV = lebenProdukt.GetHauptVersicherung();

                    decimal faktBonusrente = 1.0M;

                    if (elementarproduktHV.HatBonusRente())
                    {
                        // The main insurance's name is set and its surpluses reset before the
                        // bonus surplus rate is read, in the same order as in the target-value
                        // branch further down.
                        SetBezeichungHV(lebenProdukt);
                        ResetUeberschuesse(lebenProdukt);
                        decimal? ueberschussSatz = BonusrenteUeberschusssatz();
                        decimal ueberschuss = ueberschussSatz.HasValue ? ueberschussSatz.Value : 1;

                        faktBonusrente = 1 + ueberschuss * 0.01M;  // BUZ inkl. Ueberschussrente
                    }
                    if (buLueckeBeruf * faktBonusrente < buluecke)
                    {
                        optimierung.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung,
                                BT_ST_Meldung.VersorgungsluckeZuGross,
                                "Aufgrund der berufsbedingten max. BU-Rente kann die Versorgungslücke nicht komplett geschlossen werden"));
                    }
                }

                // Attaches the combo box to the group with product 1 as data source. Right after
                // that, the optimisation key now stored in product 1 is copied into product 2 so
                // both products optimise the same way.
                optimierung.AddTo(gruppeVersorgungswunsch, lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj);
                BT_OptimierungLueckeInfo optimierungLuecke = BT_OptimierungLueckeInfo.Create(lebenProdukt);
                if (optimierungLuecke != null)
                {
                    BT_OptimierungLueckeInfo.FuelleBipro(optimierungLuecke.Schluessel, lebenProduktZweitesProdukt);
                }

                #endregion

                gruppeVersorgungswunsch.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
                expanderModul.Add(gruppeVersorgungswunsch);
            }

            #endregion


            #region Gruppe Versicherungsschutz BU

            // The BU coverage group for product 1 is built first, then its key fields are moved
            // into the Versorgungswunsch group so that all choices affecting the optimisation
            // appear together.
            BT_ErfassungsfeldInfo gruppeBU = GetGruppeVersicherungsschutzBU(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen);

            // Wenn BU Erfassungsfelder vorhanden sind und die Optimierung des Versorgungswunsch funktioniert, alle Berechnungen und Optimierungen auf dieser Seite durchführen durch Verschieben in gruppeVersorgungswunsch
            if (gruppeBU != null && gruppeVersorgungswunsch != null)
            {
                #region vorgabearten

                // Vorgabeart erst aus Gruppe entfernen und erst spater wieder einfuegen
                BT_ErfassungsfeldInfo vorgabeart = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppeBU, "VorgabeArt");
                // The preset kind moves to Versorgungswunsch as an invisible field that has no
                // setter and is not required. It is removed from the BU group even when it is not
                // a string field, in which case it is not re-added anywhere.
                if (vorgabeart != null)
                {
                    BT_ErfassungsfeldInfo<string> vorgabeartEnum = vorgabeart as BT_ErfassungsfeldInfo<string>;
                    if (vorgabeartEnum != null)
                    {
                        BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(vorgabeartEnum);
                        gruppeVersorgungswunsch.Add(vorgabeartEnum);
                    }

                    gruppeBU.KindInfos.Remove(vorgabeart);
                }

                // bei der BUZ muss der Wert für die BU verändert werden, da diese von den Bedingungen abhängig ist
                BT_ErfassungsfeldInfo buVorgabeWert = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppeBU, "VorgabeWert");
                // The target value moves only for products that are not BU with term life. When
                // optimising to the gap it is disabled and calculated: with factor 1.10 and cap
                // 1,500, a gap of 1,000 gives 1,000 / 1.10 ≈ 909.09, and a gap of 2,000 exceeds
                // 1,650 and gives 1,500.
                if (buVorgabeWert != null && !lebenProdukt.IstBUMitRisikoLV())
                {
                    if (BT_OptimierungLueckeInfo.IstOptimierungNachVersorgungsluecke(lebenProdukt))
                    {
                        buVorgabeWert.Kennzeichen = BT_Kennzeichen.Deaktiviert;

                        BT_Elementarprodukt elementarproduktHV = lebenProdukt.GetHauptVersicherung();
                        decimal faktBonusrente = 1.0M;

                        if (elementarproduktHV.HatBonusRente())
                        {
                            SetBezeichungHV(lebenProdukt);
                            ResetUeberschuesse(lebenProdukt);
                            decimal? ueberschussSatz = BonusrenteUeberschusssatz();
                            decimal ueberschuss = ueberschussSatz.HasValue ? ueberschussSatz.Value : 1;

                            faktBonusrente = (1 + ueberschuss * 0.01M); // BUZ inkl. Ueberschussrente
                        }
                        decimal? buluecke = GetBuLuecke();
                        decimal? buLueckeBeruf = GetBuLueckeBeruf();
                        decimal? buLueckeOptimiert = new decimal();
                        if (buluecke != null)
                        {
                            if (buluecke <= buLueckeBeruf * faktBonusrente)
                                buLueckeOptimiert = buluecke / faktBonusrente;
                            else if (buLueckeBeruf != null)
                                buLueckeOptimiert = buLueckeBeruf;
                            BT_Vorgabewert.SetVorgabeWert(buLueckeOptimiert, lebenProdukt);
                        }
                    }

                    gruppeVersorgungswunsch.Add(buVorgabeWert);
                    gruppeBU.KindInfos.Remove(buVorgabeWert);
                }
                // BUProduktlinie
                BT_ErfassungsfeldInfo buProdLinie = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppeBU, "BUProduktlinie");
                if (buProdLinie != null)
                {
                    gruppeVersorgungswunsch.Add(buProdLinie);
                    gruppeBU.KindInfos.Remove(buProdLinie);
                }

                // Leistungsumfang
                BT_ErfassungsfeldInfo buLeistungsumfang = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppeBU, "BuzLeistungsumfang");
                if (buLeistungsumfang != null)
                {
                    BT_ErfassungsfeldInfo buLeistungsumfangEfi = buLeistungsumfang;
                    buLeistungsumfangEfi.AnzeigeText += " Produkt 1";
                    gruppeVersorgungswunsch.Add(buLeistungsumfang);
                    gruppeBU.KindInfos.Remove(buLeistungsumfang);
                }

                #endregion

                // Loses full width because its main fields have moved out, then sits in the
                // expander next to the Versorgungswunsch group.
                gruppeBU.RemoveKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
                expanderModul.Add(gruppeBU);
            }
            #endregion

            #region Gruppe Dynamik

            // Dynamics and the target value of product 1 are copied into product 2. This runs
            // after any optimised target value was set above, so product 2 receives the optimised
            // figure.
            BT_DynamikAuswahl dynamik = BT_DynamikAuswahl.Create(lebenProdukt);
            if (dynamik != null)
            {
                BT_DynamikAuswahl.FuelleBipro(dynamik.Schluessel, lebenProduktZweitesProdukt);
            }

            BT_Vorgabewert.SetVorgabeWert(BT_Vorgabewert.GetVorgabeWert(lebenProdukt, false), lebenProduktZweitesProdukt);
            #endregion

            #region Gruppe Ueberschuss/Investment

            // Die Gruppe 'Ueberschuss und Investmentanlage'
            if (!lebenProdukt.IstSbu()) // keine Ueberschussbeteiligung
            {
                // The surplus and investment group is added only for products other than SBU and
                // only when it has at least one field.
                BT_ErfassungsfeldInfo gruppeUndI = GetGruppeUeberschussInvestmentanlage(ref lebenProdukt, VoreinstellungenEfiListe, false, false, false);
                if (gruppeUndI != null && gruppeUndI.KindInfos.Count > 0)
                {
                    expanderModul.Add(gruppeUndI);
                }
            }

            #endregion

            // Kopie der Gruppe BU..1 für 2. Produkt
            BT_ErfassungsfeldInfo gruppeBU2es = GetGruppeVersicherungsschutzBU(ref lebenProduktZweitesProdukt, VoreinstellungenEfiListe, _pruefen);
            // The second product's BU group is renamed so it no longer matches the
            // "GruppeVersicherungsschutz" case in SetWert; its fields reach product 2 through the
            // mirroring of product 1's fields or through the renamed benefit-scope field.
            if (gruppeBU2es != null)
            {
                gruppeBU2es.Schluessel = "GruppeVersicherungsschutz2";

                BT_ErfassungsfeldInfo buLeistungsumfang;
                if (gruppeVersorgungswunsch != null)
                {
                    // Product 2's benefit scope gets its own key,
                    // "BuzLeistungsumfangZweitesProdukt", which SetWert writes only to product 2.
                    buLeistungsumfang = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppeBU2es, "BuzLeistungsumfang");
                    if (buLeistungsumfang != null)
                    {
                        BT_ErfassungsfeldInfo<string> efi = buLeistungsumfang as BT_ErfassungsfeldInfo<string>;
                        if (efi != null)
                        {
                            efi.AnzeigeText += " Produkt 2";
                            efi.Schluessel = "BuzLeistungsumfangZweitesProdukt";
                            // Removes product 1's current scope from product 2's options, but only
                            // while more than one option exists. Example: options [A, B] and
                            // product 1 on A leave [B] with B as default; a single option [A] is
                            // kept.
                            BT_BULeistungsumfangInfo leistungsUmfangErstesProdukt =
                                BT_BULeistungsumfangInfo.Create(LebenProdukt, VersichertePerson);
                            if (leistungsUmfangErstesProdukt != null)
                            {
                                List<BT_AuswahlEintrag<string>> liste = efi.AuswahlListe;
                                if (liste != null && liste.Count > 1)
                                {
                                    liste.RemoveAll(_eintrag => (_eintrag.Schluessel == leistungsUmfangErstesProdukt.Schluessel));
                                }

                                if (liste != null && liste.Count > 0)
                                {
                                    efi.StandardWert = liste.FirstOrDefault().Schluessel;
                                }

                                // If product 2 currently has the same scope as product 1, the new
                                // default is written into product 2 and read back into the field,
                                // so the two products differ in scope.
                                BT_Produkt lebenProdukt2 = LebenProduktMitZweiterHV;
                                BT_Elementarprodukt elementarproduktHV = lebenProdukt2.GetHauptVersicherung();
                                if (elementarproduktHV != null)
                                {
                                    BT_Person versicherterPartner = elementarproduktHV.GetVersichertePerson(PartnerListe);
                                    BT_BULeistungsumfangInfo zweiteOption = BT_BULeistungsumfangInfo.Create(
                                        lebenProdukt2, versicherterPartner);
                                    if (leistungsUmfangErstesProdukt != null && zweiteOption != null)
                                    {
                                        if (leistungsUmfangErstesProdukt.Schluessel == zweiteOption.Schluessel
                                        )
                                        {
                                            BT_BULeistungsumfangInfo.FuelleBipro(efi.StandardWert, lebenProdukt2,
                                                versicherterPartner);
                                            efi.Wert = BT_ZVS_Buz.GetBuzLeistungsumfang(LebenProduktMitZweiterHV,
                                                versicherterPartner);
                                        }

                                        // Compares product 1's scope text with product 2's value;
                                        // if they are equal, product 2's field is disabled,
                                        // otherwise any earlier disabled flag is removed so the
                                        // field can be edited again.
                                        string bu1_LeistungsumfangWert = "";

                                        BT_ErfassungsfeldInfo buLeistungsumfang_1 =
                                            BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(
                                                gruppeVersorgungswunsch, "BuzLeistungsumfang");
                                        if (buLeistungsumfang_1 != null)
                                        {
                                            bu1_LeistungsumfangWert = BT_DMSchnittstelleErweiterungen.WertText(buLeistungsumfang_1);
                                            if (efi.Wert != null)
                                            {
                                                bool zeigeNichtAn = false;
                                                if (string.Compare(bu1_LeistungsumfangWert, efi.Wert) == 0)
                                                {
                                                    zeigeNichtAn = true;
                                                }

                                                if (zeigeNichtAn)
                                                {
                                                    buLeistungsumfang.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                                                }
                                                else if (buLeistungsumfang.BesitztKennzeichen(BT_Kennzeichen.Deaktiviert))
                                                {
                                                    buLeistungsumfang.RemoveKennzeichen(BT_Kennzeichen.Deaktiviert);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The renamed scope field is shown in Versorgungswunsch and removed from
                        // the developer-only group 2.
                        gruppeVersorgungswunsch.Add(efi);
                        gruppeBU2es.KindInfos.Remove(buLeistungsumfang);
                    }
                }

                // Product 2's target value is not required, because it is filled from product 1
                // rather than entered by the user.
                BT_ErfassungsfeldInfo buVorgabeWert = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppeBU2es, "VorgabeWert");
                if (buVorgabeWert != null)
                {
                    buVorgabeWert.PflichtFeld = false;
                }

                // Group 2 is added to the screen only for users with developer view; other users
                // never see product 2's coverage fields.
                bool isDebug = IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht);
                if (isDebug)
                {
                    GruppeNurBeiEntwicklersichtAnzeigen(gruppeBU2es, lebenProduktZweitesProdukt, true);
                    expanderModul.Add(gruppeBU2es);
                }
            }

            #region Gruppe Ueberschuss/Investment 2

            // Kopie der Gruppe 'Ueberschuss und Investment' für 2. Produkt, um Beiträge aufzuteilen,
            // diese Gruppe ist nur in der Entwicklersicht zu sehen
            if (!lebenProduktZweitesProdukt.IstSbu()) // keine Ueberschussbeteiligung
            {
                BT_ErfassungsfeldInfo gruppeUndI = GetGruppeUeberschussInvestmentanlage(ref lebenProduktZweitesProdukt, VoreinstellungenEfiListe, false, false, false);
                if (gruppeUndI != null && gruppeUndI.KindInfos.Count > 0)
                {
                    // Renamed so it does not match product 1's surplus group key, and shown only
                    // in developer view.
                    gruppeUndI.Schluessel = "GruppeUeberschussbeteiligungInvestmentanlage2";
                    if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht)) // nur im Entwicklermodus
                    {
                        GruppeNurBeiEntwicklersichtAnzeigen(gruppeUndI, lebenProduktZweitesProdukt, true);
                        expanderModul.Add(gruppeUndI);
                    }
                }
            }

            #endregion

            #region Gruppe Zusätzliche Absicherung bei BU

            // For product 1's additional BU protection, the scope and rent-amount fields are
            // disabled. The preset BU rent moves to Versorgungswunsch; when optimising to the gap
            // it is disabled and set to the job-capped gap for both products.
            BT_Produkt p = lebenProdukt;
            BT_ErfassungsfeldInfo gruppeZusatzversBU = GetGruppeZusatzversicherungenBU(p, p.GetVersichertePersonHV(PartnerListe));
            if (gruppeZusatzversBU != null && gruppeZusatzversBU.KindInfos.Count > 0)
            {
                BT_ErfassungsfeldInfo buLeistungsumfang = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppeZusatzversBU, "BuzLeistungsumfang");
                if (buLeistungsumfang != null)
                {
                    buLeistungsumfang.Kennzeichen = BT_Kennzeichen.Deaktiviert;
                }

                BT_ErfassungsfeldInfo buHoeheDerRenteMin = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppeZusatzversBU, "BuzHoeheDerRente");
                if (buHoeheDerRenteMin != null)
                {
                    buHoeheDerRenteMin.Kennzeichen = BT_Kennzeichen.Deaktiviert;
                }

                // Änderung Gruppe
                BT_ErfassungsfeldInfo buVorgabeBuRenteMin = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppeZusatzversBU, "BuzVorgabeBuRente");
                if (buVorgabeBuRenteMin != null)
                {
                    if (BT_OptimierungLueckeInfo.IstOptimierungNachVersorgungsluecke(lebenProdukt))
                    {
                        buVorgabeBuRenteMin.Kennzeichen = BT_Kennzeichen.Deaktiviert;
                        decimal? buLueckeBeruf = GetBuLueckeBeruf();
                        BT_BuzRenteEurVorgabe.SetBuzRenteVorgabewert(buLueckeBeruf, lebenProdukt, VersichertePerson, AlleBuzAuspraegungen);
                        BT_BuzRenteEurVorgabe.SetBuzRenteVorgabewert(buLueckeBeruf, lebenProduktZweitesProdukt, VersichertePerson,
                            AlleBuzAuspraegungen);
                    }

                    if (gruppeVersorgungswunsch != null)
                    {
                        gruppeVersorgungswunsch.Add(buVorgabeBuRenteMin);
                    }

                    gruppeZusatzversBU.KindInfos.Remove(buVorgabeBuRenteMin);
                }

                expanderModul.Add(gruppeZusatzversBU);
            }

            // Product 2's additional-protection group is renamed and, like its other groups, shown
            // only in developer view.
            p = lebenProduktZweitesProdukt;
            BT_ErfassungsfeldInfo gruppeZusatzversBU2es = GetGruppeZusatzversicherungenBU(p, p.GetVersichertePersonHV(PartnerListe));
            if (gruppeZusatzversBU2es != null && gruppeZusatzversBU2es.KindInfos.Count > 0)
            {
                gruppeZusatzversBU2es.Schluessel = "GruppeZusaetzlicheAbsicherung2";
                if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht)) // nur im Entwicklermodus
                {
                    GruppeNurBeiEntwicklersichtAnzeigen(gruppeZusatzversBU2es, lebenProduktZweitesProdukt, true);
                    expanderModul.Add(gruppeZusatzversBU2es);
                }
            }

            #endregion

            #region vorbelegung Produktauswahl

            // If no product has been chosen yet, product 1 becomes the preferred product.
            if (string.IsNullOrWhiteSpace(TAA.GewuenschtesKompassProdukt))
            {
                TAA.GewuenschtesKompassProdukt = lebenProdukt.ID;
            }
            #endregion

            #region EFI erstellen für Produktauswahl
            // Selection field with two boolean children, one per product, each labelled with its
            // tariff name including level. Its key is the same as the technical-data key behind
            // ProduktauswahlBuKompass, and SetWert routes its children to SetWertProduktauswahl.
            BT_ErfassungsfeldInfo<bool?> produktAuswahl = new BT_ErfassungsfeldInfo<bool?>("GruppeProduktauswahlBuKompass", "Angebot gewünscht für")
            {
                Typ = BT_Typ.KEIN_WERFEDER_SETZER
            };
            produktAuswahl.PflichtFeld = true;

            produktAuswahl.AddTo(gruppeVersorgungswunsch);

            string tarifbezeichnung1 = GetTarifBezeichnungFuerBildschirmausgabeMitStufe(lebenProdukt, null);
            BT_ErfassungsfeldInfo<bool?> prod1 = BT_ErfassungsfeldFabrik.InfoBool("AuswahlProdukt1", tarifbezeichnung1);
            prod1.AddTo(produktAuswahl, GetWertProduktauswahl, SetWertProduktauswahl, true);

            // Each product gets the standard benefit-scope hint when it includes BU: product 1
            // checked via HatBU, product 2 via its arbeitskraft protections of kind BU_BU for the
            // insured person.
            if (lebenProdukt.HatBU())
            {
                BT_DMSchnittstelleErweiterungen.AddHinweis(prod1, SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisTG6LeistungsumfangStandard);
            }

            string tarifbezeichnung2 = GetTarifBezeichnungFuerBildschirmausgabeMitStufe(lebenProduktZweitesProdukt, null);
            BT_ErfassungsfeldInfo<bool?> prod2 = BT_ErfassungsfeldFabrik.InfoBool("AuswahlProdukt2", tarifbezeichnung2);
            prod2.AddTo(produktAuswahl, GetWertProduktauswahl, SetWertProduktauswahl, true);

            if (lebenProduktZweitesProdukt.GetArbeitskraftAbsicherungen(
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU,
                    VersichertePerson)
                    .FirstOrDefault() != null)
            {
                BT_DMSchnittstelleErweiterungen.AddHinweis(prod2,
                    SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisTG6LeistungsumfangStandard);
            }

            #endregion

            #region Sperren der Produktauswahl und der Bedingungen
            // A product counts as calculated when its history has a gross-premium entry; these two
            // flags decide below whether the selection can be used.
            var verlauf1 = lebenProdukt.Verlauf.Any(x => x.ArtID ==
                BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);
            var verlauf2 = lebenProduktZweitesProdukt.Verlauf.Any(x => x.ArtID ==
                BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);

            IBT_Meldung lzMultiple1 = null;
            IBT_Meldung lzMultiple2 = null;
            // If either product does not allow the 25/75 clause, that option is removed from both
            // products' condition fields. The first available reason is attached to product 1's
            // field, and the field is disabled only when a reason exists.
            if ((BT_BUBedingungen.Ist2575KlauselErlaubt(lebenProdukt, VersichertePerson, TarifBegrenzungen, out lzMultiple1)
                && BT_BUBedingungen.Ist2575KlauselErlaubt(lebenProduktZweitesProdukt, VersichertePerson, TarifBegrenzungen, out lzMultiple2)) == false)
            {
                BT_ErfassungsfeldInfo buBedinungen = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppeBU, "BuBedingungen");
                if (buBedinungen != null)
                {
                    (buBedinungen as BT_ErfassungsfeldInfo<string>).AuswahlListe.RemoveAll(_eintrag => _eintrag.Schluessel == BT_BUBedingungen.Auswahl2575.Schluessel);
                    if (lzMultiple1 != null)
                    {
                        BT_DMSchnittstelleErweiterungen.AddMeldung(buBedinungen, lzMultiple1);
                    }
                    else if (lzMultiple2 != null)
                    {
                        BT_DMSchnittstelleErweiterungen.AddMeldung(buBedinungen, lzMultiple2);
                    }
                    BT_ErfassungsfeldInfo buBedinungen2 = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppeBU2es, "BuBedingungen");
                    (buBedinungen2 as BT_ErfassungsfeldInfo<string>).AuswahlListe.RemoveAll(_eintrag => _eintrag.Schluessel == BT_BUBedingungen.Auswahl2575.Schluessel);
                    BT_DMSchnittstelleErweiterungen.AddMeldung(buBedinungen2, lzMultiple2);
                    if (lzMultiple1 != null || lzMultiple2 != null)
                    {
                        buBedinungen.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                    }
                }
            }

            // Where an increasing rent is not allowed, it is cleared in that product's main
            // insurance and its field is disabled; each product is checked separately.
            if (RentensteigerungErlaubt(lebenProdukt) == false)
            {
                BT_RentensteigerungInfo.FuelleBiPro(null, lebenProdukt.GetHauptVersicherung());
                BT_ErfassungsfeldInfo buRentensteigerungMin = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppeBU, "Rentensteigerung");
                if (buRentensteigerungMin != null)
                {
                    buRentensteigerungMin.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                }
            }

            if (RentensteigerungErlaubt(lebenProduktZweitesProdukt) == false)
            {
                BT_RentensteigerungInfo.FuelleBiPro(null, lebenProduktZweitesProdukt.GetHauptVersicherung());
                BT_ErfassungsfeldInfo buRentensteigerungMin = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppeBU2es, "Rentensteigerung");
                if (buRentensteigerungMin != null)
                {
                    buRentensteigerungMin.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                }
            }

            // Without any calculated product the selection is locked and a stored choice is
            // deleted. Otherwise it is locked when both tariffs have the same name, because the
            // choice could not be told apart, or when product 2 is term life insurance.
            if (!(verlauf1 || verlauf2))
            {
                produktAuswahl.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                HatBenutzerProduktGewaehlt = false;
            }
            else
            {
                if (tarifbezeichnung1 == tarifbezeichnung2)
                {
                    produktAuswahl.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                }
                else if (lebenProduktZweitesProdukt.IstRisikoLebensversicherung())
                {
                    produktAuswahl.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                }
            }
            #endregion

            // Runs after all flags are set, so the required-field check sees the final state of
            // the selection.
            BT_LebenOF.BestueckeWertFuerPflichtfeldpruefung(produktAuswahl);

            #region PDF-Ausgabe für BU-Leistungsunterschied

            // The PDF button for BU benefit differences is put first in the button row; the row
            // exists only when GetButtonZeile returns one for the current user.
            BT_ErfassungsfeldInfo buttonZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true, false);

            if (buttonZeile != null)
            {
                BT_ErfassungsfeldInfo<bool?> pdfEfi = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "ButtonPdfBuLeistungsunterschied",
                    AnzeigeText = "BU-Leistungsunterschiede",
                    Typ = BT_Typ.Button,
                    PflichtFeld = false,
                    Wert = false,
                    UpdateNoetig = true
                };
                buttonZeile.KindInfos.Insert(0, pdfEfi);

                expanderModul.Add(buttonZeile);
            }
            #endregion

            BT_ErfassungsfeldInfo debugButtonsZumAnzeigenAngebotPlusReiter = GetDebugButtonsFuerAngebotPlusReiter();
            if (debugButtonsZumAnzeigenAngebotPlusReiter != null)
            {
                expanderModul.Add(debugButtonsZumAnzeigenAngebotPlusReiter);
            }

            return ausgabe;
        }

        /// <summary>
        /// Holt den Wert für die Produktauswahl
        /// </summary>
        /// <param name="_efi">ErfassungsInfo</param>
        /// <returns>true, wenn das Produkt gewählt ist</returns>
        public object GetWertProduktauswahl(BT_ErfassungsfeldInfo _efi)
        {
            // Returns true for the child whose product ID matches the preferred product and null,
            // not false, for the other one and for unknown keys.
            BT_Produkt produkt1 = LebenProdukt;
            BT_Produkt produkt2 = LebenProduktMitZweiterHV;
            switch (_efi.Schluessel)
            {
                case "AuswahlProdukt1":
                    if (produkt1 != null && TAA.GewuenschtesKompassProdukt == produkt1.ID)
                    {
                        return true;
                    }
                    break;
                case "AuswahlProdukt2":
                    if (produkt2 != null && TAA.GewuenschtesKompassProdukt == produkt2.ID)
                    {
                        return true;
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Erstellt die ErfassungsInfos der Gruppe Versorgungswunsch
        /// </summary>
        /// <returns>ErfassungsInfo</returns>
        private BT_ErfassungsfeldInfo GetGruppeVersorgungswunsch()
        {
            // A new, empty group on every call; callers fill it with fields moved from other
            // groups.
            BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo("GruppeVersorgungswunsch", "Versorgungswunsch");

            return efi;
        }

        /// <summary>
        /// Vorgabe für Vorgabeart holen
        /// </summary>
        /// <param name="_efi">ErfassungsInfo</param>
        /// <returns>Vorgabewert</returns>
        public object GetWertVersorgungswunsch(BT_ErfassungsfeldInfo _efi)
        {
            // Only the key "VorgabeArt" is answered, with the current preset kind of product 1;
            // every other key gives null.
            if (_efi == null)
            {
                throw new ArgumentNullException("GetWertVersorgungswunsch benötigt EFI");
            }

            switch (_efi.Schluessel)
            {
                case "VorgabeArt":
                    BT_VorgabeArtInfo vorgabeartFuerAusgabe = BT_VorgabeArtInfo.Create(LebenProdukt);
                    return vorgabeartFuerAusgabe != null ? vorgabeartFuerAusgabe.Schluessel : null;
            }

            return null;
        }

        /// <summary>
        /// Holt die Vorgabeart für eine Ganz-BU
        /// </summary>
        /// <param name="_gruppe">Gruppe, wo die EFI dran gehängt wird</param>
        /// <param name="_produkt">Produkt, wo die EFI dran gehängt wird</param>
        protected override void VorgabeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _produkt)
        {
            // The preset options depend on the product and on whether a contribution deposit is
            // allowed. With options, the first one is the default; with none, an empty preset is
            // written into the product anyway.
            var ausw = SYRIVO.Net.BL.LebenBasis.BT_VorgabeArtInfo.VorgabeListeBU(_produkt, BeitragsdepotErlaubt(_produkt, null), false);
            if (ausw.Any())
            {
                BT_ErfassungsfeldInfo optimierung = BT_ErfassungsfeldFabrik.InfoComboBoxUpdate("VorgabeArt", "Vorgabe",
                    ausw.ToList());
                BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(optimierung, _gruppe, ref _produkt, getWertVersicherungsschutzObj, ausw.FirstOrDefault().Schluessel, setWertInVersicherungsschutz, false);
            }
            else
            {
                // Falls gar keine vorgabe (mehr) ausgewählt werden kann, wird die Vorgabe dennoch geschrieben:
                BT_VorgabeArtInfo.FuelleBipro(string.Empty, _produkt);
            }
        }

        /// <summary>
        /// Holt den Vorgabewert für die BU
        /// </summary>
        /// <param name="_gruppe">Gruppe, in der die EFI  eingebunden</param>
        /// <param name="_lebenProdukt">Produkt, wo die EFI dran gehängt wird</param>
        /// <param name="_pruefen">Flag für prüfen oder nicht</param>
        /// <param name="_anzeigeText">Anzeige, text, wenn text 'vorbelegt' werden soll</param>
        /// <param name="_updateNoetig">Update im Client nötig oder nicht</param>
        protected override void VorgabeWertEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt, bool _pruefen, string _anzeigeText = null, bool _updateNoetig = false)
        {
            // Lowest monthly BU rent accepted for self-employed BU presets; multiplied by 12 for
            // yearly presets.
            int min = 50;

            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Person person = VersichertePerson;

            BT_ErfassungsfeldInfo<decimal?> vorgabewert = BT_LebenEfiFactory.VorgabewertEfi(_lebenProdukt);
            vorgabewert.UpdateNoetig = _updateNoetig;

            if (_anzeigeText != null)
            {
                vorgabewert.AnzeigeText = _anzeigeText;
            }

            BT_VorgabeArtInfo vorgabeartInfo = BT_VorgabeArtInfo.Create(_lebenProdukt);
            string vorgabeart = "";
            if (vorgabeartInfo != null)
            {
                vorgabeart = vorgabeartInfo.Schluessel;
            }

            // A sum-insured preset on BU with term life gets the term-life default value.
            if (vorgabeart == BT_VorgabeArtInfo.Versicherungssumme.Schluessel && _lebenProdukt.IstBUMitRisikoLV())
            {
                vorgabewert.StandardWert = BT_Vorgabewert.VorbelegungRisikoLV;
            }

            // Guaranteed monthly or yearly BU rent on a self-employed BU product is limited to 50
            // up to the job-based cap, or to the product maximum without a cap. A yearly preset
            // scales both limits: 50 becomes 600, and a cap of 2,000 becomes 24,000.
            if ((vorgabeart == BT_VorgabeArtInfo.MonatlicheBURenteGarantiert.Schluessel || vorgabeart == BT_VorgabeArtInfo.JahresrenteGarantiertArbeitskraftAbsicherung.Schluessel)
                && _lebenProdukt.IstBUSelbstaendig())
            {
                BT_ArbeitskraftAbsicherung arbeitskraftAbsicherung = _lebenProdukt.GetArbeitskraftAbsicherungHV();
                if (arbeitskraftAbsicherung != null)
                {
                    vorgabewert.Min = min;

                    // Beruf mit GUV ist abhängig vom Produkt
                    decimal? maxRenteAusBeruf = BT_BuzRenteEurVorgabe.GetBuzMaxRenteAusBeruf(person, arbeitskraftAbsicherung.IstKomfortvariante());
                    vorgabewert.Max = maxRenteAusBeruf ?? BT_BuzRenteEurVorgabe.MaxMtlBuRente(person, arbeitskraftAbsicherung, AktuellerBenutzer);
                    bool jahresWert = vorgabeart == BT_VorgabeArtInfo.JahresrenteGarantiertArbeitskraftAbsicherung.Schluessel;
                    if (jahresWert)
                    {
                        vorgabewert.Min = vorgabewert.Min * 12M;
                        vorgabewert.Max = vorgabewert.Max * 12M;
                    }

                    // The maximum is shown without decimals and with group separators, for example
                    // 24,000 in a culture that groups with commas.
                    string maxStr = vorgabewert.Max.Value.ToString("#,##0");
                    vorgabewert.MinFehlerText = String.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMinWert, vorgabewert.AnzeigeText, vorgabewert.Min, vorgabewert.Einheit);

                    // Job-based caps get their own error text, split by yearly or monthly value
                    // and by pupil status or other status. Without a job cap the generic maximum
                    // text below is used.
                    if (maxRenteAusBeruf != null)
                    {
                        BT_ST_Berufsstatus? berufsstatus = person.GetBerufsstatus();
                        if (jahresWert)
                        {
                            if (berufsstatus == BT_ST_Berufsstatus.Schueler)
                            {
                                vorgabewert.MaxFehlerText = String.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMaxJahresrenteAzubi,
                                    maxStr, vorgabewert.Einheit);
                            }
                            else
                            {
                                vorgabewert.MaxFehlerText = String.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMaxJahresrenteBeruf
                                    , maxStr, vorgabewert.Einheit);
                            }
                        }
                        else
                        {
                            if (berufsstatus == BT_ST_Berufsstatus.Schueler)
                            {
                                vorgabewert.MaxFehlerText = String.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMaxMonatsrenteAzubi, maxStr, vorgabewert.Einheit);
                            }
                            else
                            {
                                vorgabewert.MaxFehlerText = String.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMaxMonatsrenteBeruf, maxStr, vorgabewert.Einheit);
                            }
                        }
                    }

                    if (vorgabewert.MaxFehlerText == null)
                    {
                        vorgabewert.MaxFehlerText = String.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMaxWert, vorgabewert.AnzeigeText, maxStr, vorgabewert.Einheit);
                    }
                }
                // bei nachträglichen Versicherungsschutzerweiterungen darf der 
                // Standardwert nicht leer überschreiben werden
                if (vorgabewert.StandardWert == 0)
                {
                    // A zero default is replaced by null so that a zero does not overwrite an
                    // existing value.
                    vorgabewert.StandardWert = null;
                }
            }
            else
            {
                // All other preset kinds take their limits from BT_Vorgabewert, built from the
                // product, tariff limits, user, partners and module.
                BT_Vorgabewert vorgabe = new BT_Vorgabewert(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                vorgabewert.Min = vorgabe.MinWert;
                vorgabewert.Max = vorgabe.MaxWert;
            }
            BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(vorgabewert, _gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, vorgabewert.StandardWert, setWertInVersicherungsschutz, false);
        }

        #endregion

        #region Bedarfsermittlung
        /// <summary>
        /// Liefert Liste mit Erfassungsfelder vom Tab Bedarfsermittlung
        /// </summary>
        /// <param name="_pruefen">true=prüfen unter Berücksichtigung der Trigger</param>
        /// <returns>Liste mit Erfassungsfelder</returns>
        public List<BT_ErfassungsfeldInfo> GetBedarfErfassungsfelder(bool _pruefen)
        {
            // The Bedarf tab is one module expander holding the needs-analysis group and, if
            // available, the debug buttons for the AngebotPlus tab.
            List<BT_ErfassungsfeldInfo> ausgabe = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo expanderModul = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false);
            ausgabe.Add(expanderModul);

            BT_Person person = KundeAlsPerson;

            string strWarnungBrainforce = "";
            // BT_BrainForceRechner runs only when BT_BeamtenPruefung requires it. A non-null
            // result is treated as failure and attaches a hint to the last field of the
            // needs-analysis group.
            if (BT_BeamtenPruefung.MussBrainForceRechnen(person, AnalysePartnerDatenKunde)
                && new BT_BrainForceRechner(Daten).RufeBrainForceAuf(person, DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR) != null)
            {
                strWarnungBrainforce = "Aufgrund der eingegeben Daten konnte kein Bedarf ermittelt werden. Bitte prüfen Sie Ihre Eingaben!";
            }

            BT_ErfassungsfeldInfo gruppeBedarfsermittlung = GetGruppeBedarfsermittlung(person);
            if (gruppeBedarfsermittlung != null)
            {
                if (!string.IsNullOrEmpty(strWarnungBrainforce))
                {
                    BT_DMSchnittstelleErweiterungen.AddHinweis(gruppeBedarfsermittlung.KindInfos.LastOrDefault(), strWarnungBrainforce);
                }

                expanderModul.Add(gruppeBedarfsermittlung);
            }

            BT_ErfassungsfeldInfo debugButtonsZumAnzeigenAngebotPlusReiter = GetDebugButtonsFuerAngebotPlusReiter();
            if (debugButtonsZumAnzeigenAngebotPlusReiter != null)
            {
                expanderModul.Add(debugButtonsZumAnzeigenAngebotPlusReiter);
            }

            return ausgabe;
        }

        /// <summary>
        /// Erstellt die ErfassungsInfos der Gruppe Bedarfsermittlung
        /// </summary>
        /// <param name="_person">Kunde</param>
        /// <returns>ErfassungsInfo</returns>
        private BT_ErfassungsfeldInfo GetGruppeBedarfsermittlung(BT_Person _person)
        {
            // Fields are added in display order: income heading, gross, net kind, net, wish
            // heading, end age, wish amount, statutory-provision heading, BU preset, statutory
            // amount, existing provision and debug buttons.
            bool istBeamter = _person.IstBeamter();
            BT_ErfassungsfeldInfo gruppe = new BT_ErfassungsfeldInfo("GruppeBedarfsermittlung", "Bedarfsermittlung");

            BT_ErfassungsfeldFabrik.InfoUeberschriftFett("GruppeEinkommensdaten", "Monatliches Einkommen").AddTo(gruppe);

            BT_Person person = KundeAlsPerson;
            BT_ErfassungsfeldInfo<decimal?> efiBruttomtl = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "EinkommenBruttoMonat",
                AnzeigeText = "Vor Steuer",
                AnzeigeFormat = "#,##0",
                Einheit = "EUR",
                PflichtFeld = true,
                StandardWert = person.GetBruttoMtlOhneVwl(person.Einkommenssteuer?.SteuerJahr),
                UpdateNoetig = true
            };
            if (istBeamter)
            {
                efiBruttomtl.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
            }

            efiBruttomtl.AddTo(gruppe, GetWertBedarfsermittlung, SetWertBedarfsermittlung, true);


            string wert = "NettoeinkommenVorgabeArt";
            string text = "Vorgabeart Nettoeinkommen";
            System.Collections.Generic.List<BT_AuswahlEintrag<string>> liste = BT_NaeherungErfassungInfo.Liste();
            BT_ST_NaeherungErfassung standardWert = BT_ST_NaeherungErfassung.Naeherung;
            // The net income kind defaults to the approximation and is a required combo box that
            // triggers an update.
            BT_ErfassungsfeldInfo<string> art = BT_ErfassungsfeldFabrik.InfoComboBoxMitVorbelegungPflichtUpdate(wert, text, liste, standardWert.ToString());
            art.AddTo(gruppe, GetWertBedarfsermittlung, art.StandardWert, SetWertBedarfsermittlung, true);

            BT_ErfassungsfeldInfo<decimal?> efiNettomtl = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "EinkommenNettoMonat",
                AnzeigeText = "Nach Steuer",
                AnzeigeFormat = "#,##0",
                Einheit = "EUR",
                PflichtFeld = true,
                UpdateNoetig = true
            };
            // The net field keeps its number format only when net is entered directly; otherwise
            // it is shown at half width without format. It is added with a getter only.
            if (_person.GetNettoVorgabeArt() != BT_ST_NaeherungErfassung.Netto)
            {
                efiNettomtl.AnzeigeFormat = null;
                efiNettomtl.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
            }
            efiNettomtl.AddTo(gruppe, GetWertBedarfsermittlung);

            BT_ErfassungsfeldFabrik.InfoUeberschriftFett("UeberschriftVersorgungswunsch", "Monatlicher Versorgungswunsch zur Absicherung der Arbeitskraft").AddTo(gruppe);

            BT_ErfassungsfeldInfo<int?> efiBisAlter = GetVersichertBisAlterEfi(LebenProdukt, VoreinstellungenEfiListe, AktuellerBenutzer);
            if (efiBisAlter != null)
            {
                // Standard Endalter für Beamte:
                if (istBeamter)
                {
                    try
                    {
                        // Civil servants default to the highest age from the BT_BrainForceRechner
                        // results; a NullReferenceException on the way means no result exists and
                        // leaves the default unchanged.
                        int? max = _person.Berufstaetigkeit.Besoldungsdaten.GetBrainForceErgebnisAlter().Max(x => x.AlterJahre);
                        if (max != null && max > 0)
                            efiBisAlter.StandardWert = max;
                    }
                    catch (NullReferenceException)
                    {
                        // in diesem Falle ist einfach kein BrainForceErgebnis da, was auch OK ist
                    }
                }
                BT_LebenOF.MaxEndalterAusBerufelisteZurBestueckungEfi(_person, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU, efiBisAlter);

                // The end age must exceed the entry age, for example entry age 30 gives a minimum
                // of 31; an entry age of 0 or less sets no minimum.
                int eintrittsalter = EintrittsalterVp(LebenProdukt);
                if (eintrittsalter > 0)
                {
                    efiBisAlter.Min = eintrittsalter + 1;
                }
                efiBisAlter.AnzeigeText = "Bis Alter";
                efiBisAlter.AddTo(gruppe, GetWertBedarfsermittlung, SetWertBedarfsermittlung, true);
            }

            BT_ErfassungsfeldInfo<decimal?> versorgungswunsch = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "VersorgungswunschGesamt",
                AnzeigeText = "Nach Steuer",
                Einheit = "EUR",
                UpdateNoetig = false,
                Kennzeichen = BT_Kennzeichen.Seitenteilung2zu1
            };
            // The wish defaults to the full net monthly income. A positive value is also written
            // at once into both wish sums by setVersorgungssumme, so building this tab changes
            // data: a net income of 2,500 stores 2,500 in the sums for no preset and for
            // occupational provision.
            decimal nettoMtl = _person.GetNettoMtl() ?? 0;
            decimal bedarf = nettoMtl;
            if (bedarf > 0)
            {
                versorgungswunsch.StandardWert = bedarf;
                setVersorgungssumme(bedarf);
            }
            versorgungswunsch.AddTo(gruppe, GetWertBedarfsermittlung, versorgungswunsch.StandardWert, SetWertBedarfsermittlung, true);

            // The heading names the statutory provision that applies: civil-servant provision, a
            // professional pension scheme for self-employed members of one, otherwise statutory
            // reduced-earning-capacity pension.
            string vorgabeart = "";
            if (istBeamter)
            {
                vorgabeart = "Beamtenversorgung";
            }
            else
            {
                if (_person.IstSelbststaendigVersorgungswerk())
                    vorgabeart = "Berufsunfähigkeitsrente aus Versorgungswerk";
                else
                    vorgabeart = "Gesetzliche Erwerbsminderungsrente";
            }

            BT_ErfassungsfeldFabrik.InfoUeberschriftFett("UeberschriftGrv", vorgabeart).AddTo(gruppe);

            BT_ErfassungsfeldInfo<string> eBUVorgabe = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "BUVorsorgeartVorgabe",
                AnzeigeText = "Vorgabe",
                AuswahlListe = BT_BUVorsorgeartVorgabeInfo.Auswahlliste(_person).ToList(),
                StandardWert = BT_BUVorsorgeartVorgabeInfo.VolleErwerbsminderungsrente.Schluessel,
                PflichtFeld = false,
                UpdateNoetig = true
            };

            // Self-employed people without statutory pension default to the customer preset
            // instead of full reduced-earning-capacity pension.
            bool nurRiesterRente = _person.IstSelbststaendigOhneGrv();
            if (nurRiesterRente)
            {
                eBUVorgabe.StandardWert = BT_BUVorsorgeartVorgabeInfo.VorgabeKunde.Schluessel;
            }

            eBUVorgabe.AddTo(gruppe, GetWertBedarfsermittlung, SetWertBedarfsermittlung, true);

            BT_ErfassungsfeldInfo<decimal?> eEinkommenBrutto = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "GesetzlicheRenteInEur",
                AnzeigeText = istBeamter ? "Monatliche Brutto-Pension" : "Monatliche Brutto-Rente",
                AnzeigeFormat = "#,##0",
                Einheit = "EUR",
                PflichtFeld = true,
                UpdateNoetig = true
            };

            // The statutory amount is required only under the customer preset; any other preset
            // shows it at half width and not required, and no preset at all also makes it
            // optional.
            BT_BUVorsorgeartVorgabeInfo bu = BT_BUVorsorgeartVorgabeInfo.Create(_person);
            if (bu != null && bu.Schluessel != BT_BUVorsorgeartVorgabeInfo.VorgabeKunde.Schluessel)
            {
                eEinkommenBrutto.PflichtFeld = false;
                eEinkommenBrutto.AddKennzeichen(BT_Kennzeichen.Seitenteilung2zu1);
            }
            if (bu == null)
            {
                eEinkommenBrutto.PflichtFeld = false;
            }

            eEinkommenBrutto.AddTo(gruppe, GetWertBedarfsermittlung);

            //GruppeVorhandeneVersorgung
            BT_ErfassungsfeldInfo gruppeVorhandeneVersorgung = GetGruppeBestehendeVersorgung(_person);
            if (gruppeVorhandeneVersorgung != null)
            {
                gruppe.Add(gruppeVorhandeneVersorgung);
            }

            BT_ErfassungsfeldInfo debugButtonsFuerBedarf = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true, false);
            if (debugButtonsFuerBedarf != null)
            {
                gruppe.Add(debugButtonsFuerBedarf);
            }

            return gruppe;
        }

        /// <summary>
        /// Erstellt die ErfassungsInfos der Gruppe bestehende Versorgung
        /// </summary>
        /// <param name="_person">Kunde</param>
        /// <returns>ErfassungsInfo</returns>
        private BT_ErfassungsfeldInfo GetGruppeBestehendeVersorgung(BT_Person _person)
        {
            // Non-civil-servants get an occupational section with six legal forms, and everyone
            // gets the three private forms. Fields have getters only; values are written through
            // the "GruppeVorhandeneVersorgung" case of SetWertBedarfsermittlung.
            var gruppe = new BT_ErfassungsfeldInfo("GruppeVorhandeneVersorgung", "Bestehende Absicherung der Arbeitskraft mtl. in EUR");

            if (!_person.IstBeamter())
            {
                new BT_ErfassungsfeldInfo { Schluessel = "VorsorgeBav", AnzeigeText = "Betriebliche Arbeitskraft-Vorsorge", Kennzeichen = BT_Kennzeichen.Ueberschrift }.AddTo(gruppe);
                BT_ErfassungsfeldInfo<decimal?> dv40b = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgeDv40b", "Direktversicherung nach § 40 b");
                dv40b.AnzeigeFormat = "#,##0";
                dv40b.AddTo(gruppe, GetWertVorhandeneVersorgung);

                BT_ErfassungsfeldInfo<decimal?> dv3 = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgeDv3", "Direktversicherung nach § 3 Nr. 63");
                dv3.AnzeigeFormat = "#,##0";
                dv3.AddTo(gruppe, GetWertVorhandeneVersorgung);

                BT_ErfassungsfeldInfo<decimal?> pf = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgePf", "Pensionsfonds");
                pf.AnzeigeFormat = "#,##0";
                pf.AddTo(gruppe, GetWertVorhandeneVersorgung);

                BT_ErfassungsfeldInfo<decimal?> pk = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgePk", "Pensionskasse");
                pk.AnzeigeFormat = "#,##0";
                pk.AddTo(gruppe, GetWertVorhandeneVersorgung);

                BT_ErfassungsfeldInfo<decimal?> uk = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgeUk", "Unterstützungskasse");
                uk.AnzeigeFormat = "#,##0";
                uk.AddTo(gruppe, GetWertVorhandeneVersorgung);

                BT_ErfassungsfeldInfo<decimal?> pz = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgePz", "Pensionszusage");
                pz.AnzeigeFormat = "#,##0";
                pz.AddTo(gruppe, GetWertVorhandeneVersorgung);
            }

            new BT_ErfassungsfeldInfo { Schluessel = "VorsorgePrv", AnzeigeText = "Private Arbeitskraft-Vorsorge", Kennzeichen = BT_Kennzeichen.Ueberschrift }.AddTo(gruppe);
            BT_ErfassungsfeldInfo<decimal?> priv = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgePrivat", "Private Versicherungen der Schicht 3");
            priv.AnzeigeFormat = "#,##0";
            priv.AddTo(gruppe, GetWertVorhandeneVersorgung);

            BT_ErfassungsfeldInfo<decimal?> zulage = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgeZulage", "BU-Absicherung im Rahmen der ZulagenRente");
            zulage.AnzeigeFormat = "#,##0";
            zulage.AddTo(gruppe, GetWertVorhandeneVersorgung);

            BT_ErfassungsfeldInfo<decimal?> basis = BT_ErfassungsfeldFabrik.InfoDecimal("VorsorgeBasis", "BU-Absicherung im Rahmen der BasisRente");
            basis.AnzeigeFormat = "#,##0";
            basis.AddTo(gruppe, GetWertVorhandeneVersorgung);

            return gruppe;
        }

        /// <summary>
        /// Holt den Wert für die ErfassungsInfos der Gruppe Bedarfsermittlung
        /// </summary>
        /// <param name="_efi">ErfassungsInfo</param>
        /// <returns>Wert</returns>
        public object GetWertBedarfsermittlung(BT_ErfassungsfeldInfo _efi)
        {
            // Null input throws; unknown keys and unmatched cases return null.
            if (_efi == null)
            {
                throw new ArgumentNullException(nameof(_efi), "GetWertBedarfsermittlung benötigt EFI");
            }

            BT_Person person = KundeAlsPerson;
            switch (_efi.Schluessel)
            {
                case "EinkommenBruttoMonat":
                    {
                        int? steuerjahr = person.Einkommenssteuer?.SteuerJahr;
                        decimal? bruttoMonat = person.GetBruttoMtlOhneVwl(steuerjahr);
                        // A zero, negative or missing gross is shown as empty rather than 0.
                        return bruttoMonat > 0 ? bruttoMonat : null;
                    }
                case "NettoeinkommenVorgabeArt":
                    {
                        BT_ST_NaeherungErfassung? vorgabeArt = person.GetNettoVorgabeArt();
                        // Reading the net kind also recalculates net income and provision, so the
                        // following net field shows current figures.
                        BerechneNettoUndVersorgung(person);
                        if (vorgabeArt.HasValue)
                        {
                            return vorgabeArt.Value.ToString();
                        }
                        return null;
                    }
                case "EinkommenNettoMonat":
                    {
                        // If no net income is stored but gross is positive, net is calculated here
                        // and a pending recalculation is cleared, since it has just happened.
                        if (!person.GetNettoMtl().HasValue)
                        {
                            decimal? bruttoMonat = person.GetEinkommenBruttoMonat(null, null, null);
                            if ((bruttoMonat ?? 0) > 0)
                            {
                                BerechneNettoUndVersorgung(person);
                                VersorgungNeuBerechnen = false;
                            }
                        }
                        return person.GetNettoMtl();
                    }
                case "EndAlter":
                    {
                        BT_AnalysePartnerDaten pdKunde = AnalysePartnerDatenKunde;
                        if (pdKunde != null)
                        {
                            return pdKunde.GewuenschtesRentenbeginnAlter;
                        }
                        return null;
                    }
                case "VersorgungswunschGesamt":
                    {
                        // The wish is read from the sum without a preset kind; setVersorgungssumme
                        // writes the same value to the occupational sum as well.
                        BT_VersorgungsSumme versorgungsSumme =
                            AnalysePartnerDatenKunde.GewuenschteVersorgung.OfType<BT_VersorgungsSumme>()
                                .FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.KeineVorgabe);
                        return versorgungsSumme != null ? versorgungsSumme.NettoWert : null;
                    }
                case "BUVorsorgeartVorgabe":
                    {
                        BT_BUVorsorgeartVorgabeInfo info = BT_BUVorsorgeartVorgabeInfo.Create(person);
                        if (info != null)
                        {
                            return info.Schluessel;
                        }
                        break;
                    }
                case "GesetzlicheRenteInEur":
                    {
                        BT_BUVorsorgeartVorgabeInfo info = BT_BUVorsorgeartVorgabeInfo.Create(person);
                        if (info != null)
                        {
                            BT_AnalysePartnerDaten analysePartnerDaten = person.GetAnalysePartnerDaten();
                            if (analysePartnerDaten != null)
                            {
                                // Full, half and Ruhegehalt presets with a provision kind show the
                                // gross statutory amount of that kind; the customer preset shows
                                // the amount stored without a preset kind, which is where the
                                // setter writes it.
                                if (info.Versorgungsart.HasValue
                                    && (info.Schluessel == BT_BUVorsorgeartVorgabeInfo.VolleErwerbsminderungsrente.Schluessel
                                        || info.Schluessel == BT_BUVorsorgeartVorgabeInfo.HalbeErwerbsminderungsrente.Schluessel
                                        || info.Schluessel == BT_BUVorsorgeartVorgabeInfo.Ruhegehalt.Schluessel))
                                {
                                    return analysePartnerDaten.GetBruttoGesetzlicheVersorgung(info.Versorgungsart.Value, false);
                                }

                                if (info.Schluessel == BT_BUVorsorgeartVorgabeInfo.VorgabeKunde.Schluessel)
                                {
                                    return analysePartnerDaten.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.KeineVorgabe, false);
                                }
                            }
                        }
                        break;
                    }
            }

            return null;
        }

        /// <summary>
        /// Setzt das Flag Produktauswahl
        /// </summary>
        /// <param name="_efi">ErfassungsInfo</param>
        private void SetWertProduktauswahl(BT_ErfassungsfeldInfo _efi)
        {
            // Only ticked boxes act and none clears the choice. When both children are ticked,
            // product 2 wins because SetWert processes the children in order.
            switch (_efi.Schluessel)
            {
                case "AuswahlProdukt1":
                    {
                        // Produkt1
                        bool? aktuellerWert = BT_DMSchnittstelleErweiterungen.WertBool(_efi);
                        if (aktuellerWert == true)
                        {
                            BT_Produkt p = LebenProdukt;
                            if (p != null)
                            {
                                TAA.GewuenschtesKompassProdukt = p.ID;
                            }
                        }

                        break;
                    }
                case "AuswahlProdukt2":
                    {
                        bool? zweitesProdukt = BT_DMSchnittstelleErweiterungen.WertBool(_efi);
                        if (zweitesProdukt == true)
                        {
                            BT_Produkt p = LebenProduktMitZweiterHV;
                            if (p != null)
                            {
                                TAA.GewuenschtesKompassProdukt = p.ID;
                            }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Setzt die gewünschte Versorgungssumme
        /// </summary>
        /// <param name="_nettowert">Wert</param>
        public void setVersorgungssumme(decimal? _nettowert)
        {
            // Finds or creates two monthly EUR sums, one without preset kind and one for
            // occupational provision, and gives both the same net value. A null value clears the
            // amounts but keeps the entries.
            BT_VersorgungsSumme versorgungsSumme =
                AnalysePartnerDatenKunde.GewuenschteVersorgung.OfType<BT_VersorgungsSumme>()
                    .FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.KeineVorgabe);
            if (versorgungsSumme == null)
            {
                versorgungsSumme = new BT_VersorgungsSumme
                {
                    ArtID = BT_ST_Versorgungsart.KeineVorgabe,
                    Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                    Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
                };
                AnalysePartnerDatenKunde.GewuenschteVersorgung.Add(versorgungsSumme);
            }
            versorgungsSumme.NettoWert = _nettowert;

            BT_VersorgungsSumme versorgungsSumme2 =
                AnalysePartnerDatenKunde.GewuenschteVersorgung.OfType<BT_VersorgungsSumme>()
                    .FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.BetrieblicheAltersvorsorge);
            if (versorgungsSumme2 == null)
            {
                versorgungsSumme2 = new BT_VersorgungsSumme
                {
                    ArtID = BT_ST_Versorgungsart.BetrieblicheAltersvorsorge,
                    Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                    Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
                };
                AnalysePartnerDatenKunde.GewuenschteVersorgung.Add(versorgungsSumme2);
            }
            versorgungsSumme2.NettoWert = _nettowert;

        }

        /// <summary>
        /// Setzt die Werte der Gruppe Bedarfsermittlung
        /// </summary>
        /// <param name="_efi">ErfassungsInfo</param>
        private void SetWertBedarfsermittlung(BT_ErfassungsfeldInfo _efi)
        {
            // Null input throws; keys without a case are ignored.
            if (_efi == null)
            {
                throw new ArgumentNullException(nameof(_efi), "SetWertBedarfsermittlung benötigt EFI");
            }

            BT_Person person = KundeAlsPerson;
            switch (_efi.Schluessel)
            {
                case "EinkommenBruttoMonat":
                    // The yearly gross is monthly gross times the number of salaries, with 12 if
                    // none is set: 3,000 with 13 salaries gives 39,000.
                    decimal divisor = person.GetAnzahlGehaelterProJahr() ?? 12;
                    int? steuerjahr = person.Einkommenssteuer?.SteuerJahr;
                    person.SetEinkommenBruttoMonat(_efi.WertDezimal(), steuerjahr);
                    person.SetEinkommenBruttoJahr(_efi.WertDezimal() * divisor, steuerjahr);

                    // Aufgrund RL vom 11.09.2012: Bei der Abfrage nach dem gegenwärtigen versicherbaren
                    // Einkommen des Kunden ist keine Versorgungsart zu berücksichtigen, dementsprechend
                    // ist in diesem Fall ein GewuenschteVersorgung-Wert nicht anlegen, bzw. leeren, falls vorhanden
                    BT_VersorgungsSumme versorgungswunschKeineVorgabe =
                        AnalysePartnerDatenKunde.GewuenschteVersorgung.OfType<BT_VersorgungsSumme>()
                            .FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.KeineVorgabe);
                    if (versorgungswunschKeineVorgabe != null)
                    {
                        versorgungswunschKeineVorgabe.NettoWert = null;
                    }

                    BT_VersorgungsSumme versorgungswunschBav = AnalysePartnerDatenKunde.GewuenschteVersorgung.OfType<BT_VersorgungsSumme>()
                          .FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.BetrieblicheAltersvorsorge);
                    if (versorgungswunschBav != null)
                    {
                        versorgungswunschBav.NettoWert = null;
                    }
                    break;
                case "NettoeinkommenVorgabeArt":
                    // The bedarf is reset before the new net kind is stored, so the old net value
                    // and the wish without preset kind do not survive a change of kind.
                    ResetBedarfsrechnung();
                    BT_NaeherungErfassungInfo.FuelleBiproNettoVorgabeArt(person, _efi.WertText());
                    break;
                case "EinkommenNettoMonat":
                    person.SetNettoMtl(_efi.WertDezimal());
                    // The yearly net uses the same salary count as gross; the entered net is also
                    // stored as the wish in both sums, creating them if needed.
                    divisor = person.GetAnzahlGehaelterProJahr() ?? 12;
                    person.SetEinkommenNettoJahr(_efi.WertDezimal() * divisor);
                    BT_VersorgungsSumme versorgungswunschKeineVorgabeNetto =
                        AnalysePartnerDatenKunde.GewuenschteVersorgung.OfType<BT_VersorgungsSumme>()
                            .FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.KeineVorgabe);
                    if (versorgungswunschKeineVorgabeNetto == null)
                    {
                        versorgungswunschKeineVorgabeNetto = new BT_VersorgungsSumme
                        {
                            ArtID = BT_ST_Versorgungsart.KeineVorgabe,
                            Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                            Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
                        };
                        AnalysePartnerDatenKunde.GewuenschteVersorgung.Add(versorgungswunschKeineVorgabeNetto);
                    }
                    versorgungswunschKeineVorgabeNetto.NettoWert = _efi.WertDezimal();

                    BT_VersorgungsSumme versorgungswunschBavNetto =
                        AnalysePartnerDatenKunde.GewuenschteVersorgung.OfType<BT_VersorgungsSumme>()
                            .FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.BetrieblicheAltersvorsorge);
                    if (versorgungswunschBavNetto == null)
                    {
                        versorgungswunschBavNetto = new BT_VersorgungsSumme
                        {
                            ArtID = BT_ST_Versorgungsart.BetrieblicheAltersvorsorge,
                            Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                            Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
                        };
                        AnalysePartnerDatenKunde.GewuenschteVersorgung.Add(versorgungswunschBavNetto);
                    }
                    versorgungswunschBavNetto.NettoWert = _efi.WertDezimal();
                    break;
                case "EndAlter":
                    BT_AnalysePartnerDaten pdKunde = AnalysePartnerDatenKunde;
                    int? endAlter = _efi.WertZahl();
                    // If the end age equals the statutory retirement age in whole years, the
                    // statutory start is used. Otherwise the statutory start date is moved back by
                    // the difference: with a statutory age of 67 and an end age of 60, the date is
                    // moved 7 years earlier.
                    if (person.Geburtsdatum_DateTime.HasValue)
                    {
                        BT_SozVers.GesetzlichesRentenAlter(person.Geburtsdatum_DateTime.Value,
                            out int jahre,
                            out int monate);
                        if (monate == 0 &&
                            endAlter == jahre) // Es soll das aktuelle gesetzliche Renteneintrittsalter
                                               // genommen werden, wenn möglich.
                        {
                            pdKunde.GewuenschterRentenbeginnVorgabe = BT_ST_RentenBeginn.GesetzlichSchnell;
                        }
                        else
                        {
                            pdKunde.GewuenschterRentenbeginnVorgabe = BT_ST_RentenBeginn.Alter;
                            pdKunde.GewuenschtesRentenbeginnAlter = endAlter;
                            DateTime gesetzlichesRentenbeginnDatum = BT_SozVers.GesetzlicherRentenBeginn(person.Geburtsdatum_DateTime.Value);
                            int alterTrotzRentenbeginn = Basis.BT_AllgemeineFunktionen.Lebensalter(person.Geburtsdatum_DateTime.Value, gesetzlichesRentenbeginnDatum);
                            int differenzJahre = alterTrotzRentenbeginn - (endAlter ?? 0);

                            pdKunde.GewuenschterRentenbeginn_DateTime = gesetzlichesRentenbeginnDatum.AddYears(-differenzJahre);
                        }
                    }

                    // The remaining steps apply only to civil servants.
                    if (person.IstBeamter() == false)
                    {
                        break;
                    }

                    decimal gesetzlich = 0;
                    BT_GesetzlicherVersorgungsbaustein beamtenversorgung = pdKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.EigeneBerufsunfaehigkeitsrente);
                    if (beamtenversorgung == null)
                    {
                        if (gesetzlich > 0)
                        {
                            pdKunde.SetGesetzlicheRente(BT_ST_Versorgungsart.EigeneBerufsunfaehigkeitsrente, gesetzlich,
                                BT_ST_NaeherungErfassung.Brutto, true);
                        }
                    }
                    else
                    {
                        beamtenversorgung.Wert = gesetzlich;
                    }

                    break;
                case "VersorgungswunschGesamt":
                    setVersorgungssumme(_efi.WertDezimal());
                    break;
                case "BUVorsorgeartVorgabe":
                    {
                        // The preset is written first, then the provision is recalculated so the
                        // statutory amount field reflects it.
                        BT_BUVorsorgeartVorgabeInfo.FuelleBipro(_efi.WertText(), person);
                        BerechneVersorgung(person);

                        break;
                    }
                case "GesetzlicheRenteInEur":
                    // The entered statutory amount is stored only under the customer preset, as
                    // the amount without a preset kind; under other presets the value is
                    // calculated and the input is ignored.
                    BT_BUVorsorgeartVorgabeInfo info = BT_BUVorsorgeartVorgabeInfo.Create(person);
                    if (info != null &&
                        info.Schluessel == BT_BUVorsorgeartVorgabeInfo.VorgabeKunde.Schluessel)
                    {
                        BT_AnalysePartnerDaten bedPerson = person.GetAnalysePartnerDaten();
                        if (bedPerson != null)
                        {
                            decimal? wert = _efi.WertDezimal();
                            bedPerson.SetGesetzlicheRente(BT_ST_Versorgungsart.KeineVorgabe, wert);
                        }
                    }

                    break;
                case "GruppeVorhandeneVersorgung":
                    // Each existing-provision field is written first; the total is recalculated
                    // only when the group reports a change.
                    foreach (BT_ErfassungsfeldInfo efi in _efi.KindInfos)
                    {
                        SetWertVorhandeneVersorgung(efi, AnalysePartnerDatenKunde);
                    }

                    if (BT_LebenOF.HatAktualisierung(_efi))
                    {
                        new BT_Versorgungsanalyse(Daten)
                            .SetVorhandeneVersorgungSumme(KundeAlsPerson, null, false);
                    }

                    break;
            }
        }

        /// <summary>
        /// Holt den Wert für die ErfassungsInfo Felder der bestehenden Versorgung: VorsorgeDv40b, VorsorgeDv3, VorsorgePf, VorsorgePk, VorsorgeUk, VorsorgePz, VorsorgePrivat, VorsorgeZulage, VorsorgeBasis, VorsorgeWeitereEinkuenfte, VorsorgeZusatzversorgungOeD
        /// </summary>
        /// <param name="_efi">BT_ErfassungsfeldInfo</param>
        /// <returns>Wert</returns>
        public object GetWertVorhandeneVersorgung(BT_ErfassungsfeldInfo _efi)
        {
            // Each key maps to the monthly BU provision of one legal form, for example
            // "VorsorgePk" to the pension fund; unknown keys return null.
            if (_efi == null)
            {
                throw new ArgumentNullException(nameof(_efi), "GetWertVorhandeneVersorgung benötigt EFI");
            }

            switch (_efi.Schluessel)
            {
                case "VorsorgeDv40b":
                    return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(
                        BT_ST_Versorgungsart.Berufsunfaehigkeit,
                        BT_ST_RechtlicheGestaltung.Direktversicherung40b, false);
                case "VorsorgeDv3":
                    return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(
                        BT_ST_Versorgungsart.Berufsunfaehigkeit,
                        BT_ST_RechtlicheGestaltung.Direktversicherung3_63, false);
                case "VorsorgePf":
                    return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(
                        BT_ST_Versorgungsart.Berufsunfaehigkeit,
                        BT_ST_RechtlicheGestaltung.Pensionsfonds, false);
                case "VorsorgePk":
                    return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(
                        BT_ST_Versorgungsart.Berufsunfaehigkeit,
                        BT_ST_RechtlicheGestaltung.Pensionskasse, false);
                case "VorsorgeUk":
                    return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(
                        BT_ST_Versorgungsart.Berufsunfaehigkeit,
                        BT_ST_RechtlicheGestaltung.Unterstuetzungskasse, false);
                case "VorsorgePz":
                    return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(
                        BT_ST_Versorgungsart.Berufsunfaehigkeit,
                        BT_ST_RechtlicheGestaltung.Pensionszusage, false);
                case "VorsorgePrivat":
                    return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(
                        BT_ST_Versorgungsart.Berufsunfaehigkeit,
                        BT_ST_RechtlicheGestaltung.PrivateVersicherung, false);
                case "VorsorgeZulage":
                    return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(
                        BT_ST_Versorgungsart.Berufsunfaehigkeit,
                        BT_ST_RechtlicheGestaltung.ZulagenRente, false);
                case "VorsorgeBasis":
                    return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(
                        BT_ST_Versorgungsart.Berufsunfaehigkeit,
                        BT_ST_RechtlicheGestaltung.BasisRente, false);
                case "VorsorgeWeitereEinkuenfte":
                    return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(
                        BT_ST_Versorgungsart.Berufsunfaehigkeit,
                        BT_ST_RechtlicheGestaltung.Sonstige, false);
                case "VorsorgeZusatzversorgungOeD":
                    return AnalysePartnerDatenKunde.GetMonatlicheVersorgung(
                        BT_ST_Versorgungsart.Berufsunfaehigkeit,
                        BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD,
                        false);
            }
            return null;
        }

        #endregion

        #endregion

        #region protected Methods

        /// <summary>
        /// Löscht bei Beamten die gesetzliche Versorgung und das Bruttoeinkommen
        /// </summary>
        protected void LoescheBeamtenGesetzlicheAltersVersorgung()
        {
            // Only for civil servants: removes both statutory provision kinds, resets the bedarf
            // and clears monthly and yearly gross income. SetWertTabPersonen calls it when the pay
            // data change.
            BT_Person person = KundeAlsPerson;
            if (person.IstBeamter())
            {
                AnalysePartnerDatenKunde.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.EigeneBerufsunfaehigkeitsrente);
                AnalysePartnerDatenKunde.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.KeineVorgabe);
                ResetBedarfsrechnung();
                person.SetEinkommenBruttoMonat(null);
                person.SetEinkommenBruttoJahr(null, null);
            }
        }

        /// <summary>
        /// Setzt die Bedarfsrechnung zurück
        /// </summary>
        protected void ResetBedarfsrechnung()
        {
            // Clears the net monthly income and removes the wish without preset kind; the
            // occupational wish sum is left as it is.
            KundeAlsPerson.SetEinkommenNettoMonat(null);
            AnalysePartnerDatenKunde.LoescheGewuenschteVersorgung(BT_ST_Versorgungsart.KeineVorgabe);
        }

        /// <summary>
        /// Erstellt die Gruppe Programmeinstellungen
        /// </summary>
        /// <param name="_pruefen">true=prüfen unter Berücksichtigung der Trigger</param>
        /// <returns>ErfassungsInfo</returns>
        protected override BT_ErfassungsfeldInfo GetGruppeProgrammeinstellungen(bool _pruefen)
        {
            // Programme settings are, in order: consultation sheet, scanned applications, manual
            // risk surcharge, then the block for incomplete application data.
            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GruppeProgrammeinstellungen;
            BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler)
                .AddTo(gruppe, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);
            BT_LebenEfiFactory.GetScanAntraegeVoreinstellungEfi(AktuellerVermittlerEmailadresse, Voreinstellungsdaten, Programmeinstellung)
                .AddTo(gruppe, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);
            BT_LebenEfiFactory.VoreinstellungManuellerRisikozuschlagEFI
                .AddTo(gruppe, GetWertVoreinstellungenManuellerRisikozuschlag, SetWertVoreinstellungenManuellerRisikozuschlag, true);
            BT_BasisOF.FuegeBlockUnvollstaendigeAntragsdatenfuerSchnellerePolicierungHinzu(gruppe, Programmeinstellung, TAA);
            return gruppe;
        }

        /// <summary>
        /// Erstellt die Gruppe Voreinstellungen
        /// </summary>
        /// <param name="_pruefen">true=prüfen unter Berücksichtigung der Trigger</param>
        /// <returns>ErfassungsInfo</returns>
        protected override BT_ErfassungsfeldInfo GetGruppeVoreinstellungen(bool _pruefen)
        {
            // The group spans the full width, holds all calculator presets and ends with the reset
            // button row if one is provided.
            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GruppeVoreinstellungen;
            gruppe.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
            foreach (BT_ErfassungsfeldInfo efi in GetVoreinstellungenRechner(_pruefen))
            {
                gruppe.Add(efi);
            }

            BT_ErfassungsfeldInfo buttonZeile = BT_LebenOF.GetButtonZeileZuruecksetzen();
            if (buttonZeile != null)
            {
                gruppe.Add(buttonZeile);
            }

            return gruppe;
        }

        /// <summary>
        /// Erstellt die ErfassungsInfos der Gruppe Kunde
        /// </summary>
        /// <param name="_pruefen">true=prüfen unter Berücksichtigung der Trigger</param>
        /// <returns>ErfassungsInfo</returns>
        protected override BT_ErfassungsfeldInfo GetGruppeKunde(bool _pruefen)
        {
            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GruppeKundeEFI;
            gruppe.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);

            BT_Person person = KundeAlsPerson;

            // Geburtsdatum
            BT_ErfassungsfeldInfo<DateTime?> geburtsDatum = BT_BasisEfiFactory.GeburtsdatumEFI;
            // mindestens 18 Jahre alle Produkte; max. Aufnahmealter 55 Jahre beim Kompass
            DateTime datum = DateTime.Now;
            // The earliest birth date is today minus 56 years plus one day: someone turning 56
            // tomorrow is accepted, someone who turned 56 today is not. The latest is today minus
            // 18 years.
            geburtsDatum.Min = new DateTime(datum.Year, datum.Month, datum.Day).AddYears(-56).AddDays(1);
            geburtsDatum.MinFehlerText =
                "Das Eintrittsalter für den Kompass Arbeitskraft darf höchstens 55 Jahre betragen.";
            geburtsDatum.Max = DateTime.Today.AddYears(-18);
            geburtsDatum.MaxFehlerText = SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerBUKompassKundeVolljaehrig;

            // Age is measured at the product start, or at the next first of the month without one;
            // ages 53 to 55 add a hint that the product line was changed. An unknown age gives no
            // hint.
            DateTime beginn = (LebenProdukt).Beginn_DateTime ?? BT_AllgemeineFunktionen.NaechsterMonatsErster();

            int? alter = person.Lebensalter(beginn);

            if (!(alter <= 52))
            {
                if (alter > 52 && alter < 56)
                {
                    geburtsDatum.AddHinweis("Aufgrund des Eintrittsalters wurde die Produktlinie geändert");
                }
            }

            geburtsDatum.AddTo(gruppe, person, getWertPersonObj, setWertPersonObj);

            AngabenBerufsstandAusgeuebteTaetigkeitScoring(person, LebenProdukt, _pruefen, ref gruppe);
            // Prüfung auf Berufsstand Schüler/Student,
            // der Fehler soll immer gebracht werden
            BT_ErfassungsfeldInfo berufEfi = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppe,
               "Berufsstand");
            // A pupil or student school-incapacity status always gets an error, whether or not
            // checking is requested.
            if (BT_DMSchnittstelleErweiterungen.WertText(berufEfi) == BT_BerufsstandInfo.SchuelerStudentSchulunfaehigkeit.Schluessel)
            {
                BT_DMSchnittstelleErweiterungen.AddMeldung(berufEfi, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Kein, "Eine Angebotsberechung für eine Schulunfähigkeitsabsicherung ist nur über das Modul Berufsunfähigkeit möglich."));
            }

            // Berufsklasse 11 und BU Kompass -> kein Vergleich im Kompass
            if (_pruefen)
            {
                // Job group 11 is flagged as an error only when checking is requested.
                BT_Berufkriterien berufkriterien = BT_LebenBerufe.GetBerufkriterien(person.GetBeruf());
                if (berufkriterien != null && berufkriterien.Berufsgruppe == BT_EnumBerufsgruppeErweitert._11)
                {
                    BT_ErfassungsfeldInfo berufFeld = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppe, "Beruf");
                    if (berufFeld != null)
                    {
                        BT_DMSchnittstelleErweiterungen.AddMeldung(berufFeld, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Kein, "Für den angegebenen Beruf ist ein Vergleich im Kompass Arbeitskraft nicht möglich."));
                    }
                }
            }

            // Familienstand
            BT_ErfassungsfeldInfo<string> familienstand = BT_BasisOF.GetFamilienstandEfi(person);
            if (familienstand != null)
            {
                familienstand.AddTo(gruppe, person, BT_BasisOF.GetWertNurPersonObj, BT_BasisOF.SetWertNurPersonObj);

                BT_LebenOF.FuegeBedingungenFuerFamilienstandHinzu(gruppe, familienstand.Schluessel, person);
            }

            // Anzahl Kinder
            if (IstSteuerlicheBetrachtungGewuenscht)
            {
                // Number of children is asked only when a tax view is wanted.
                BT_LebenEfiFactory.AnzahlKinderEFI.AddTo(gruppe, person, getWertPersonObj, setWertPersonObj);
            }

            return gruppe;
        }

        #endregion

        #region private Methods

        #region Setzen der Werte

        /// <summary>
        /// Setzt die Werte des Tabs Einstellungen
        /// </summary>
        /// <param name="_efiListe">Erfassungsfelder</param>
        private void SetWertTabEinstellungen(List<BT_ErfassungsfeldInfo> _efiListe)
        {
            // Each settings group goes to its own setter; "nld_varx1" is treated like the user and
            // preset groups.
            if (_efiListe == null || _efiListe.Count < 1)
            {
                return;
            }

            foreach (BT_ErfassungsfeldInfo gruppe in _efiListe)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(gruppe);
                switch (gruppe.Schluessel)
                {
                    case "GruppeProgrammeinstellungen":
                        foreach (BT_ErfassungsfeldInfo efi in gruppe.KindInfos)
                        {
                            SetWertProgrammeinstellungen(efi);
                        }
                        break;
                    case "GruppeBenutzer":
                    case "nld_varx1":
                    case "GruppeVoreinstellungen":
                        foreach (BT_ErfassungsfeldInfo efi in gruppe.KindInfos)
                        {
                            SetWertVoreinstellungen(efi);
                        }
                        break;
                    case "GruppeVoreinstellungVerkaufskonzepte":
                        foreach (BT_ErfassungsfeldInfo efi in gruppe.KindInfos)
                        {
                            SetWertInVerkaufskonzepte(efi);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Setzt die Werte der Voreinstellungen
        /// </summary>
        /// <param name="_erfassungInfo">ErfassungsInfo</param>
        private void SetWertVoreinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            // Fields marked to skip their setter are ignored, and the check is repeated inside the
            // calculator-preset case after the preset list has been filled.
            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungInfo))
            {
                return;
            }

            switch (_erfassungInfo.Schluessel)
            {
                case "GruppeProgrammeinstellungen":
                    foreach (BT_ErfassungsfeldInfo efi in _erfassungInfo.KindInfos)
                    {
                        SetWertProgrammeinstellungen(efi);
                    }
                    break;
                case "GruppeVoreinstellungVerkaufskonzepte":
                    foreach (BT_ErfassungsfeldInfo efi in _erfassungInfo.KindInfos)
                    {
                        SetWertInVerkaufskonzepte(efi);
                    }
                    break;
                case "GruppeVoreinstellungRechner":
                    {
                        // The preset list is filled and passed to the helper calculator before any
                        // value is written, so the helper sees the same presets as this
                        // calculator.
                        VoreinstellungslisteBefuellen(_erfassungInfo);
                        BT_KompassArbeitskraftRechner rechner = RechnerFuerVoreinstellungen;
                        rechner.VoreinstellungenEfiListe = VoreinstellungenEfiListe;
                        if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungInfo))
                        {
                            return;
                        }

                        BT_Elementarprodukt hauptversicherung = rechner.LebenElementarProduktHV;
                        // The helper's start date is set before the values, then each field is
                        // written to its product, surplus and person data. The product-line change
                        // is handled last, once every other value is in place.
                        hauptversicherung.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(hauptversicherung);
                        BT_Produkt produkt = rechner.LebenProdukt;
                        foreach (BT_ErfassungsfeldInfo efi in _erfassungInfo.KindInfos)
                        {
                            rechner.setWertInVersicherungsschutz(efi, ref produkt);
                            rechner.setWertInUeberschussInvest(efi, ref produkt);
                            RechnerFuerVoreinstellungen.setWertPerson(efi, RechnerFuerVoreinstellungen.KundeAlsPerson);
                        }

                        BT_ErfassungsfeldInfo produktlinie = _erfassungInfo.KindInfos.Find(_efi => _efi.Schluessel == "Produktlinie");
                        if (produktlinie != null)
                        {
                            SonderbehandlungBeiAenderungProduktlinie(produktlinie, produkt);
                        }
                        break;
                    }
                case "GruppeVoreinstellungManuellerRisikozuschlag":
                    foreach (BT_ErfassungsfeldInfo efi in _erfassungInfo.KindInfos)
                    {
                        SetWertVoreinstellungenManuellerRisikozuschlag(efi);
                    }
                    break;
                case "GruppeUeberschussbeteiligungInvestmentanlage":
                    {
                        VoreinstellungslisteBefuellen(_erfassungInfo);
                        BT_KompassArbeitskraftRechner rechner = RechnerFuerVoreinstellungen;
                        rechner.VoreinstellungenEfiListe = VoreinstellungenEfiListe;
                        BT_Elementarprodukt hauptversicherung = rechner.LebenElementarProduktHV;
                        hauptversicherung.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(hauptversicherung);
                        BT_Produkt produkt = rechner.LebenProdukt;
                        foreach (BT_ErfassungsfeldInfo efi in _erfassungInfo.KindInfos)
                        {
                            rechner.setWertInVersicherungsschutz(efi, ref produkt);
                            rechner.setWertInUeberschussInvest(efi, ref produkt);
                            // The benefit scope is also written for the customer of this
                            // calculator, paired with the helper's product.
                            if (efi.Schluessel == "BuzLeistungsumfang")
                            {
                                BT_Person person = KundeAlsPerson;
                                Tuple<BT_Produkt, BT_Person> produktUndPerson = new Tuple<BT_Produkt, BT_Person>(produkt, person);
                                rechner.SetWertFuerPersonInZVS(efi, produktUndPerson);
                            }
                        }
                        break;
                    }
                case "GruppeAngebotsausgabe":
                    {
                        VoreinstellungslisteBefuellen(_erfassungInfo);
                        BT_KompassArbeitskraftRechner rechner = RechnerFuerVoreinstellungen;
                        foreach (BT_ErfassungsfeldInfo efi in _erfassungInfo.KindInfos)
                        {
                            // Output presets are written into the helper's product and TAA, not
                            // into the customer's offer.
                            rechner.SetWertFuerAngebotsausgabe(efi, rechner.LebenProdukt, rechner.TAA);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Setzt die Werte des Tabs Personen
        /// </summary>
        /// <param name="_erfassungInfos">Erfassungsfelder</param>
        private void SetWertTabPersonen(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }

            BT_Person person = KundeAlsPerson;
            foreach (BT_ErfassungsfeldInfo gruppe in _erfassungInfos)
            {
                switch (gruppe.Schluessel)
                {
                    case "GruppeKunde":
                        SetWertFuerPerson(gruppe, person);
                        break;
                    case "GruppeSteuerdaten":
                        SetWertFuerPersonFuerSteuerdaten(gruppe, person);
                        break;
                    case "GruppeBesoldung":
                        // A change to pay data first clears civil-servant statutory provision and
                        // the bedarf, so old figures are not mixed with new pay data.
                        if (BT_LebenOF.HatAktualisierung(gruppe))
                        {
                            LoescheBeamtenGesetzlicheAltersVersorgung();
                            ResetBedarfsrechnung();
                        }

                        foreach (BT_ErfassungsfeldInfo efi in gruppe.KindInfos)
                        {
                            BT_BeamtenEfis.SetWertBesoldungsdaten(efi, person);
                        }
                        break;
                    case "GruppeEinkommenAngOeD":
                        foreach (BT_ErfassungsfeldInfo efi in gruppe.KindInfos)
                        {
                            BT_AngestellteOedOF.SetWertEinkommenAngOeD(efi, Kunde);
                        }

                        // A change to public-service employee income sets the flag that makes
                        // SetWert recalculate net income and provision after this tab.
                        if (BT_LebenOF.HatAktualisierung(gruppe))
                        {
                            VersorgungNeuBerechnen = true;
                        }
                        break;
                    case "GruppeKinder":
                        {
                            SetWertFuerPerson(gruppe, person);
                            // Children are numbered from 0 in the order of the group's fields.
                            int index = -1;
                            foreach (BT_ErfassungsfeldInfo efi in gruppe.KindInfos)
                            {
                                index++;
                                SetWertFuerKind(efi, index);
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Setzt die Werte des Tabs Bedarf
        /// </summary>
        /// <param name="_expanderInfos">Erfassungsfelder</param>
        private void SetWertTabBedarf(List<BT_ErfassungsfeldInfo> _expanderInfos)
        {
            // Unlike the other tab setters, a null list throws here instead of returning; only the
            // needs-analysis group is processed.
            if (_expanderInfos == null)
            {
                throw new ArgumentNullException(nameof(_expanderInfos), "SetWertTabBedarf benötigt EFI-Liste");
            }

            foreach (BT_ErfassungsfeldInfo gruppe in _expanderInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(gruppe);
                if (gruppe.Schluessel == "GruppeBedarfsermittlung")
                {
                    foreach (BT_ErfassungsfeldInfo efi in gruppe.KindInfos)
                    {
                        SetWertBedarfsermittlung(efi);
                    }
                }
            }
        }

        #endregion

        #region Versorgungslücke

        /// <summary>
        /// Ermittelt die Netto-BU-Lücke des Kunden
        /// </summary>
        /// <returns>Netto-BU-Lücke</returns>
        private decimal? GetBuLuecke()
        {
            decimal luecke = 0;
            DateTime heute = DateTime.Today;
            DateTime fruehesterSteuerTermin = new DateTime(2017, 1, 1);
            BT_Person person = KundeAlsPerson;
            if (person != null)
            {
                // The tax date is set to today, or to a fixed earliest tax date when today is
                // before it, so the gap is calculated under a current tax year.
                if (person.Einkommenssteuer != null)
                {
                    if (heute < fruehesterSteuerTermin)
                    {
                        person.Einkommenssteuer.SetSteuerTermin(fruehesterSteuerTermin);
                    }
                    else
                    {
                        person.Einkommenssteuer.SetSteuerTermin(heute);
                    }
                }

                BT_AnalysePartnerDaten analysePartnerDaten = person.GetAnalysePartnerDaten();
                // A gap is calculated only when a BU preset exists; otherwise the result is 0.
                if (BT_BUVorsorgeartVorgabeInfo.Create(person) != null)
                {
                    luecke = analysePartnerDaten.GetNettoBuLuecke(person, true);
                }

                if (luecke > 0 && person.Geburtsdatum_DateTime.HasValue)
                {
                    // Suche der Rente, die die Lücke schließt (Regula falsi)
                    decimal untereRente = luecke;
                    // The search runs between the gap and 1.5 times the gap: a gap of 1,000 gives
                    // 1,000 and 1,500. A probe private provision holding the candidate rent is
                    // added and the net gap is measured for each value.
                    decimal obereRente = Math.Round(luecke * 1.5M, 2, MidpointRounding.AwayFromZero);
                    BT_VorhandenerVersorgungsbaustein probeBaustein = new BT_VorhandenerVersorgungsbaustein
                    {
                        ArtID = BT_ST_Versorgungsart.KeineVorgabe,
                        Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                        RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.PrivaterFondsUnternehmensbezogen,
                        Wert = untereRente
                    };
                    analysePartnerDaten.VorhandeneVersorgung.Add(probeBaustein);

                    BT_Versorgungsanalyse versorgungsanalyse = new BT_Versorgungsanalyse(Daten);
                    versorgungsanalyse.BerechneGesetzlicheVersorgung();
                    decimal lueckeUntereRente = analysePartnerDaten.GetNettoBuLuecke(person, false);

                    probeBaustein.Wert = obereRente;
                    versorgungsanalyse.BerechneGesetzlicheVersorgung();
                    decimal lueckeObereRente = analysePartnerDaten.GetNettoBuLuecke(person, false);

                    decimal geschaetzteRente;
                    decimal lueckeGeschaetzteRente;
                    int iteration = 1;
                    do
                    {
                        if (lueckeUntereRente == lueckeObereRente)
                        {
                            iteration = 50;
                            geschaetzteRente = untereRente;
                            break;
                        }

                        // Regula falsi step: the candidate is where the line through both points
                        // crosses zero. With a gap of 300 at 1,000 and −100 at 1,500, it is
                        // (300·1500 + 100·1000) / 400 = 1,375. A result equal to a bound is moved
                        // by one cent so the bracket always shrinks.
                        geschaetzteRente = Math.Max(0M, Math.Round(
                            (lueckeUntereRente * obereRente - lueckeObereRente * untereRente) / (lueckeUntereRente - lueckeObereRente),
                            2, MidpointRounding.AwayFromZero));
                        if (geschaetzteRente == obereRente)
                        {
                            geschaetzteRente -= 0.01M;
                        }
                        else if (geschaetzteRente == untereRente)
                        {
                            geschaetzteRente += 0.01M;
                        }

                        probeBaustein.Wert = geschaetzteRente;
                        versorgungsanalyse.BerechneGesetzlicheVersorgung();
                        lueckeGeschaetzteRente = analysePartnerDaten.GetNettoBuLuecke(person, false);
                        // The candidate replaces the bound whose gap has the same sign, keeping a
                        // sign change between the bounds.
                        if (lueckeUntereRente * lueckeGeschaetzteRente < 0)
                        {
                            obereRente = geschaetzteRente;
                            lueckeObereRente = lueckeGeschaetzteRente;
                        }
                        else
                        {
                            untereRente = geschaetzteRente;
                            lueckeUntereRente = lueckeGeschaetzteRente;
                        }

                        iteration++;
                    }
                    while (Math.Abs(lueckeGeschaetzteRente) > 0.01M && iteration < 50);

                    // The probe is removed and the analysis recalculated, so the customer data are
                    // back to their earlier state. Only a converged search returns the rent;
                    // otherwise the plain gap is returned.
                    analysePartnerDaten.VorhandeneVersorgung.Remove(probeBaustein);
                    versorgungsanalyse.BerechneGesetzlicheVersorgung();
                    if (iteration < 50)
                    {
                        luecke = geschaetzteRente;
                    }
                }
            }

            return luecke;
        }

        /// <summary>
        /// Ermittelt die BU-Lücke, begrenzt durch die maximale BU-Rente aus dem Beruf
        /// </summary>
        /// <returns>begrenzte BU-Lücke</returns>
        private decimal? GetBuLueckeBeruf()
        {
            // Returns the smaller of the gap and the job-based BU rent cap: a gap of 1,800 with a
            // cap of 1,500 gives 1,500, and no cap leaves the gap unchanged. Each call runs the
            // full GetBuLuecke search again.
            decimal? luecke = GetBuLuecke();
            decimal? ergebnis = luecke;
            decimal? maxRenteAusBeruf = BT_BuzRenteEurVorgabe.GetBuzMaxRenteAusBeruf(KundeAlsPerson, false);
            if (maxRenteAusBeruf.HasValue && luecke.HasValue)
            {
                ergebnis = Math.Min(luecke.Value, maxRenteAusBeruf.Value);
            }

            return ergebnis;
        }

        #endregion

        #region Voreinstellungen

        /// <summary>
        /// Erstellt die Erfassungsfelder der Rechnervoreinstellungen
        /// </summary>
        /// <param name="_pruefen">true=prüfen unter Berücksichtigung der Trigger</param>
        /// <returns>Liste mit Erfassungsfelder</returns>
        private List<BT_ErfassungsfeldInfo> GetVoreinstellungenRechner(bool _pruefen)
        {
            // The "Programm" preset group is built on the helper calculator and its product:
            // company, product line, end age, dynamics and tax rate 20 to 50 with default 30. It
            // is followed by the surplus group if it has fields, the sales concepts and the output
            // presets.
            List<BT_ErfassungsfeldInfo> ausgabe = new BT_List<BT_ErfassungsfeldInfo>();
            BT_ErfassungsfeldInfo gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVoreinstellungRechner", "Programm");
            BT_KompassArbeitskraftRechner rechner = RechnerFuerVoreinstellungen;
            BT_Produkt produkt = rechner.LebenProdukt;
            rechner.GesellschaftEfiHinzufuegen(gruppe, produkt, VoreinstellungenEfiListe);

            BT_ErfassungsfeldInfo<string> produktlinie = rechner.GetBUProduktlinieEfi(ref produkt, VoreinstellungenEfiListe, Voreinstellungsdaten);
            if (produktlinie != null)
            {
                BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(produktlinie, gruppe, ref produkt, rechner.getWertVersicherungsschutzObj, rechner.setWertInVersicherungsschutz);
            }

            BT_ErfassungsfeldInfo<int?> bisAlter = rechner.GetVersichertBisAlterEfi(produkt, VoreinstellungenEfiListe, null);
            if (bisAlter != null)
            {
                BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(bisAlter, gruppe, ref produkt, rechner.getWertVersicherungsschutzObj, rechner.setWertInVersicherungsschutz);
            }

            DynamikEfisHinzufuegen(gruppe, ref produkt, VoreinstellungenEfiListe, false);
            BT_ErfassungsfeldInfo gruppeUeberschuss = GetGruppeUeberschussInvestmentanlage(ref produkt, VoreinstellungenEfiListe, _pruefen, false, false);

            BT_ErfassungsfeldInfo<int?> steuersatz = BT_BasisOF.GetSteuersatzRentenphaseEfi(VoreinstellungenEfiListe);
            if (steuersatz != null)
            {
                steuersatz.Min = 20;
                steuersatz.Max = 50;
                steuersatz.StandardWert = 30;
                steuersatz.AddTo(gruppe, rechner.VersichertePerson, BT_BasisOF.GetWertNurPersonObj, BT_BasisOF.SetWertNurPersonObj, false);
            }

            ausgabe.Add(gruppe);
            if (gruppeUeberschuss != null && gruppeUeberschuss.KindInfos.Count > 0)
            {
                ausgabe.Add(gruppeUeberschuss);
            }

            ausgabe.Add(GetVoreinstellungenVerkaufskonzepte(_pruefen));
            ausgabe.Add(GetGruppeAngebotsausgabe(rechner, null, "Allgemein"));
            return ausgabe;
        }

        /// <summary>
        /// Erstellt die Gruppe Voreinstellungen Verkaufskonzepte
        /// </summary>
        /// <param name="_pruefen">true=prüfen unter Berücksichtigung der Trigger</param>
        /// <returns>ErfassungsInfo</returns>
        private BT_ErfassungsfeldInfo GetVoreinstellungenVerkaufskonzepte(bool _pruefen)
        {
            // The sales-concept preset group holds only the sickness daily-allowance setting.
            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GruppeVoreinVerkaufsKonzepteEFI;
            BT_LebenEfiFactory.VoreinstellungKrankenTageGeldEFI.AddTo(gruppe, GetWertVoreinstellungenVerkaufskonzepte, SetWertInVerkaufskonzepte, true);
            return gruppe;
        }

        #endregion

        #region Steuerdaten

        /// <summary>
        /// Erstellt die ErfassungsInfos der Gruppe Steuerdaten
        /// </summary>
        /// <returns>ErfassungsInfo</returns>
        private BT_ErfassungsfeldInfo GetGruppeSteuerdaten()
        {
            int steuerAnzGehaelterMinimum = 12;
            int steuerAnzGehaelterMaximum = 15;


            // Without a tax view the Personen tab has no tax-data group.
            if (!IstSteuerlicheBetrachtungGewuenscht)
            {
                return null;
            }

            BT_ErfassungsfeldInfo gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeSteuerdaten", "Steuerdaten");

            BT_Person person = KundeAlsPerson;

            // Non-civil-servants enter annual gross and a number of salaries between 12 and 15,
            // default 12; these feed the salary divisor used in SetWertBedarfsermittlung.
            if (!person.IstBeamter())
            {
                var eJahr = BT_LebenEfiFactory.EinkommenBruttoJahrEFI;
                eJahr.AnzeigeText = "Jahresbrutto"; // normalerweise heißt das EinkommenJahresbrutto, aber wir komprimieren das
                eJahr.AddTo(gruppe, person, getWertPersonObj, setWertPersonObj);

                new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "AnzahlGehaelter",
                    AnzeigeText = "Anzahl Gehälter",
                    StandardWert = steuerAnzGehaelterMinimum,
                    PflichtFeld = true,
                    Min = steuerAnzGehaelterMinimum,
                    Max = steuerAnzGehaelterMaximum,
                }.AddTo(gruppe, person, getWertPersonObj, setWertPersonObj);
            }

            BT_ErfassungsfeldInfo<string> steuerrechner = BT_LebenEfiFactory.SteuerberechnungEfi;
            steuerrechner.AuswahlListe = BT_SteuerberechnungInfo.ListeKompass(person).ToList();
            steuerrechner.StandardWert = BT_SteuerberechnungInfo.GetStandardwertKompass(person);

            steuerrechner.AddTo(gruppe, person, getWertPersonObj, setWertPersonObj);

            BundeslandEfisHinzufuegen(person, gruppe);

            BT_ErfassungsfeldInfo<int?> steuerSatzIngruppe = BT_BasisOF.GetSteuersatzRentenphaseEfi(VoreinstellungenEfiListe);
            if (steuerSatzIngruppe != null)
            {
                steuerSatzIngruppe.Min = 20;
                steuerSatzIngruppe.Max = 50;
                // The retirement tax rate is limited to 20 to 50 and defaults to 30 only when no
                // preset supplied one. Developers see it labelled and optional; everyone else gets
                // it invisible, optional and without limits.
                if (steuerSatzIngruppe.StandardWert == null)
                {
                    steuerSatzIngruppe.StandardWert = 30; // es sei, es ist in VoreinstellungEfiListe schon ein StandardWert an der Stelle
                }

                if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                {
                    steuerSatzIngruppe.AnzeigeText = String.Format("{0} {1}", "Entwicklersicht =>", steuerSatzIngruppe.AnzeigeText);
                    steuerSatzIngruppe.PflichtFeld = false;
                }
                else
                {
                    BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinPflichtfeld(steuerSatzIngruppe);
                    steuerSatzIngruppe.SetMinWert(null);
                    steuerSatzIngruppe.SetMaxWert(null);
                }

                steuerSatzIngruppe.AddTo(gruppe, KundeAlsPerson, getWertPersonObj, setWertPersonObj);
            }


            // The pension-expense group is added at the end when GetVorsorgeAufwendungen returns
            // one.
            BT_ErfassungsfeldInfo gruppjalveNexaufwendungen = GetVorsorgeAufwendungen(person);
            if (gruppjalveNexaufwendungen != null)
            {
                gruppe.Add(gruppjalveNexaufwendungen);
            }

            return gruppe;
        }

        #endregion

        #endregion
    }
}
