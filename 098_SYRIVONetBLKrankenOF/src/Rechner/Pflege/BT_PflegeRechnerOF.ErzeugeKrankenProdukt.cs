/*
 * Builds part of the care-module calculator on top of the health-calculator base class. The
 * constructors prepare either a new application or a supplied one, labelling it with the Pflege
 * module name, the module version and the static logging application name.
 * ErzeugeKrankenProduktFuerPerson attaches one fixed-tariff product per person to the first sales
 * product and normalises that product's start date. The remaining overrides supply the workflow
 * pages, the product-feature and application entry fields, and the compact screen output. That
 * output adds a combined contribution line only when more than one person qualifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.Basis;
using static SYRIVO.Net.BL.Basis.BT_Enumerationen;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.AntragKranken;


namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege
{
    /// <summary>
    /// Klasse zur Verwaltung von Pflege.
    /// </summary>
    public partial class BT_PflegeRechnerOF : BT_KrankenOF
    {
        #region Konstruktors

        /// <summary>
        /// Überladung Konstruktor, der sicherstellt, dass ein TAA existiert, ohne dadurch den Tag des Antrags zu verändern
        /// </summary>
        public BT_PflegeRechnerOF()
        {
            // Starts with exactly one sales product that has only a fresh ID and no start date.
            // Code that reads the first sales product therefore finds one, and
            // ErzeugeKrankenProduktFuerPerson later fills in the missing start date.
            Daten = new BT_Antrag
            {
                Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt>
                {
                    // falls Verkauf noch nicht vordefiniert war. Einfachste Instanz anlegen, da                  
                    new BT_Verkaufsprodukt { ID = Guid.NewGuid().ToString() }
                },
                Modulname = Modul.KV_Pflege.ToString(),
            };

            SetzeInfoVersionKundenrechner(false);

            // defaultwert für individuelle Ankündigung ist false
            m_indivAnschr = false;

            // Error and print flags start cleared for every new calculator.
            m_wert2ZuNiedrig = false;
            m_druckFehler = false;

            m_fehler = null;

            // statischen Aenderungsaufzeichner erzeugen.                     
            m_satzGeaendert = new Dictionary<string, bool>();

            // Erfassungsversion des Moduls Pflege setzen
            this.Erfassungsversion = BT_Version.GetModulVersion(Modul.KV_Pflege); 
            // Log4BT.Applikation is static, so the calculator constructed most recently decides
            // the application name used in logging.
            SYRIVO.Net.Global.Logging.Log4BT.Applikation = Modul.KV_Pflege.ToString();
            
        }

        /// <summary>
        /// Konstruktor mit vorhandenem Antrag
        /// </summary>
        /// <param name="_taa">Antrag</param>
        public BT_PflegeRechnerOF(BT_TAA _taa)
            : base(_taa)
        {
            // This constructor resets the same flags as the parameterless one, but it leaves
            // m_indivAnschr and m_satzGeaendert alone.
            m_wert2ZuNiedrig = false;
            m_druckFehler = false;

            m_fehler = null;

            // The supplied application is relabelled in place, so an application tagged for
            // another module is switched to Pflege.
            _taa.Modulname = Modul.KV_Pflege.ToString();

            // Erfassungsversion des Moduls Pflege setzen
            this.Erfassungsversion = BT_Version.GetModulVersion(Modul.KV_Pflege); 
            SYRIVO.Net.Global.Logging.Log4BT.Applikation = Modul.KV_Pflege.ToString();
            // Runs last, after the module name and version are set, whereas the parameterless
            // constructor calls it before them.
            SetzeInfoVersionKundenrechner(false);
        }

        #endregion

        #region Basis

        /// <summary>
        /// Erzeugt ein Produkt für eine Person.
        /// </summary>
        /// <param name="_person">Zu versicherende Person.</param>
        public override void ErzeugeKrankenProduktFuerPerson(BT_Person _person)
        {
            // Makes repeated calls harmless: a person who already has a product in this
            // application gets no second one.
            if (_person.HatKrankenProdukt(TAA))
            {
                return;
            }

            //Produktkern erstellen
            var produktNeu = new BT_KrankenProdukt();

            // The insured person is linked only through PartnerID, not through a copy of the
            // person data.
            var versPerson = new BT_VersichertePerson
            {
                PartnerID = _person.PartnerID,
            };
            produktNeu.VersichertePerson.Add(versPerson);

            //Produkt hinzufügen

            produktNeu.Elementarprodukt.Add(new BT_Tarif
            {
                TarifID = BT_Tarif.KV_TARIFE.Gesundheitsvorsorge2012.ToString(),
                ID = Guid.NewGuid().ToString()
            });

            // The product, its tariff and any created sales product each get their own new GUID.
            produktNeu.ID = Guid.NewGuid().ToString();

            // Every generated product has the same defaults: single person, private health
            // insurance, care/pension line, annual payment and the fixed group company.
            produktNeu.VollProduktattribut.Add(BT_ST_KVVollProduktattribut.Einzelperson);

            produktNeu.Versicherungsart = BT_ST_KVVersicherungart.Privatkrankenversicherung;

            produktNeu.Sparte = BT_ST_Sparte.PflegeRentenversicherung;
            produktNeu.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1;
            produktNeu.Versicherungsunternehmen = new BT_Versicherungsunternehmen
            {
                Konzerngesellschaft = BT_ST_Konzerngesellschaft.Talnonia
            };

            // Only the first sales product is used; all products created here are added to it.
            var verkauf = TAA.Verkaufsprodukt.FirstOrDefault();

            //Wenn es kein Verkaufsprodukt gibt, muss ein Beginn gesetzt werden
            if (verkauf == null)
            {
                // An application without any sales product gets one whose start is the first of
                // the next month.
                verkauf = new BT_Verkaufsprodukt
                {
                    ID = Guid.NewGuid().ToString(),
                    Beginn_DateTime = BT_AllgemeineFunktionen.NaechsterMonatsErster()
                };
                TAA.Verkaufsprodukt.Add(verkauf);
            }

            //Wenn kein Beginn eingetragen wurde
            if (!verkauf.Beginn_DateTime.HasValue)
            {
                // An existing sales product without a start receives the same default start.
                verkauf.Beginn_DateTime = BT_AllgemeineFunktionen.NaechsterMonatsErster();
            }

            //Wenn das Datum vor dem 01.01.2017 liegt, wird es auf den 01.01.2017 gesetzt
            if (verkauf.Beginn_DateTime < DateTime.Parse("01.01.2017"))
            {
                // A start before the fixed floor date is raised to that date, and a later start is
                // kept as it is. The product therefore never begins earlier than the floor.
                verkauf.Beginn_DateTime = DateTime.Parse("01.01.2017");
            }

            //Beginn des Verkaufsprodukts übernehmen
            produktNeu.SetBeginn(verkauf.Beginn_DateTime);
            // The product is added after SetBeginn, so it already carries the normalised start
            // when it joins the sales product.
            verkauf.Produkt.Add(produktNeu);
        }
        #endregion

        /// <summary>
        /// Ermittelt den Workflow
        /// </summary>
        /// <returns></returns>
        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            // Builds a fresh list on each call, so the second page shows "AngebotPlus" or
            // "Angebot" according to IstAngebotPlus at that moment. All six steps use
            // BT_WorkFlowSchritt.Startseite, and only the first is marked as a preset page.
            return new List<WorkFlowSchrittDaten>
            {
                new WorkFlowSchrittDaten
                {
                    // DisplayName is the visible label, while EfiName can differ from it, as in
                    // "Prüfung" paired with "Gesundheit".
                    DisplayName = "Einstellungen",
                    EfiName = "Allgemein",
                    IstVoreinstellungsSeite = true,
                    WorkFlowSchritt = BT_WorkFlowSchritt.Startseite
                },
                new WorkFlowSchrittDaten
                {
                    DisplayName = TAA.IstAngebotPlus() ? "AngebotPlus" : "Angebot",
                    EfiName = "AngebotAngebotPlus",
                    IstVoreinstellungsSeite = false,
                    WorkFlowSchritt = BT_WorkFlowSchritt.Startseite
                },
                new WorkFlowSchrittDaten
                {
                    DisplayName = "Ausgabe",
                    EfiName = "Ausgabe",
                    IstVoreinstellungsSeite = false,
                    WorkFlowSchritt = BT_WorkFlowSchritt.Startseite
                },
                new WorkFlowSchrittDaten
                {
                    DisplayName = "Prüfung",
                    EfiName = "Gesundheit",
                    IstVoreinstellungsSeite = false,
                    WorkFlowSchritt = BT_WorkFlowSchritt.Startseite
                },
                new WorkFlowSchrittDaten
                {
                    DisplayName = "Antrag",
                    EfiName = "Antrag",
                    IstVoreinstellungsSeite = false,
                    WorkFlowSchritt = BT_WorkFlowSchritt.Startseite
                },
                 new WorkFlowSchrittDaten
                {
                    DisplayName = "Abschluss",
                    EfiName = "Abschluss",
                    IstVoreinstellungsSeite = false,
                    WorkFlowSchritt = BT_WorkFlowSchritt.Startseite
                },
            };
        }


        /// <summary>
        /// Basisaufbau der Produktmerkmalfelder
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetProduktmerkmaleErfassungsfelder(string _persid)
        {
            // The group is returned even when it is empty, so callers always receive a container.
            var produktmerkmale = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeProduktmerkmale", "Produktmerkmale (unsere Empfehlung)");

            var produkt = HoleKrankenProdukt(_persid);
            if (produkt == null)
            {
                // Without a product for the person, no care field is added.
                return produktmerkmale;
            }

            // Four allowance-type tariffs are checked; any one of them is enough.
            var tarif1 = produkt.HoleTarif(BT_Tarif.KV_TARIFE.Beihilfetarif);
            var tarif2 = produkt.HoleTarif(BT_Tarif.KV_TARIFE.Firmenbeihilfetarif);
            var tarif3 = produkt.HoleTarif(BT_Tarif.KV_TARIFE.Familienbeihilfetarif);
            var tarif4 = produkt.HoleTarif(BT_Tarif.KV_TARIFE.BeihilfetarifNBO);

            if (tarif1 != null || tarif2 != null || tarif3 != null || tarif4 != null)
            {
                // With an allowance tariff, the care-risk checkbox starts ticked, for example when
                // only Familienbeihilfetarif is present.
                produktmerkmale.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungPflege", "• das Risiko Pflege abzusichern", true));
            }
            else
            {
                // Without any of the four tariffs, the same field appears with the same ID but
                // starts unticked.
                produktmerkmale.Add(BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BeratungPflege", "• das Risiko Pflege abzusichern", false));
            }


            return produktmerkmale;
        }

        #region Erfassungsstruktur

        /// <summary>
        /// Methode zur Ermittlung der Erfassungsstruktur der WebForm
        /// </summary>      
        /// <param name="pruefen">Flag für die Prüfung ob der Schritt komannds schließt</param>
        /// <returns>Erfassungsstruktur</returns>
        public override List<BT_ErfassungsfeldInfo> GetAntragErfassungsfelder(bool pruefen = false)
        {
            // Aufraeumen runs first so that the base class builds the fields from the cleaned-up
            // state.
            Aufraeumen();
            return base.GetAntragErfassungsfelder(pruefen);
        }

        #endregion

        #region Steuerung

        #endregion

        #region PflegeSpeziell

        /// <summary>
        /// Prüft ob die Daten stimmen um eine Pflege-Rente für die Person zu berechnen
        /// </summary>
        /// <param name="_person"></param>
        /// <returns></returns>
        private bool PruefeDaten (BT_Person _person)
        {
            // A missing person, or one who wants no health-insurance cover, fails at once.
            if (_person == null || !_person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Krankenversicherung))
            {
                return false;
            }
            //Es muss ein KrankenProdukt vorhanden sein
            var produkt = HoleKrankenProdukt(_person);

            // A person without a health product cannot be calculated.
            if (produkt == null)
            {
                return false;
            }

            //Person muss ein Geschlecht, ein Geburtsdatum und ein Bundesland haben
            return _person.Geschlecht.HasValue && _person.Geburtsdatum_DateTime.HasValue && _person.Berufstaetigkeit.Bundesland.HasValue;
        }


        #endregion

        #region Bildschirmausgabe
        /// <summary>
        /// Erzeugt die Ausgabe in den Kachen
        /// </summary>
        /// <returns></returns>
        public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabeKompakt()
        {
            // The list is filled in the order it will be displayed.
            var ret = new List<BT_AusgabeObjekt>();

            //Wenn die Erfassung nicht geprüft werden kann, gibt es noch Pflichtfelder
            if (!PruefeErfassung())
            {
                //Wenn es Meldungen gibt, wird nur die erste angezeigt
                if (Meldungen != null && Meldungen.Count > 0)
                {
                    // 3 Leerzeilen
                    ret.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    // Three blank lines push the message down in the tile, matching the spacing of
                    // the normal output.
                    ret.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    ret.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                    // Only the first message is shown, even when PruefeErfassung has produced
                    // several.
                    var meldung = Meldungen.FirstOrDefault();

                    if (meldung != null)
                    {
                        ret.Add(BT_BildschirmausgabeFabrik.Ueberschrift(meldung.Text));
                    }
                }
                // The early return keeps the per-person output and the total from appearing while
                // required input is missing.
                return ret;
            }

            // The same three blank lines keep the layout identical to the message case.
            ret.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            ret.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            ret.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            var kaskoList = new List<BT_AusgabeObjekt>();

            // Per-person output is collected first but appended at the end, so the combined total
            // appears above it.
            foreach (var _person in PartnerListe.OfType<BT_Person>())
            {
                kaskoList.AddRange(ErzeugeBildschirmausgabeRechner(_person));
            }

            //Hole Anzahl der Personen, die ein Krankenprodukt haben und Absicherung wünschen
            if (PartnerListe.OfType<BT_Person>().Count(_p => _p.Geburtsdatum_DateTime != null && _p.Geschlecht != null && HoleKrankenProdukt(_p) != null && _p.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Krankenversicherung)) > 1)
            {
                // The total is shown only when more than one person has a birth date, a sex, a
                // health product and a wish for cover. With one such person, only the per-person
                // output appears.
                decimal wert = 0;

                // The summing loop filters only on the cover wish and the birth date, so it does
                // not check sex the way the count does.
                foreach (var person in PartnerListe.OfType<BT_Person>().Where(_p => _p.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Krankenversicherung) && _p.Geburtsdatum_DateTime != null))
                {
                    // Hole Beitrag der gewünschten Zahlungsweise

                    foreach (var produkt in HoleKrankenProduktListe(person))
                    {
                        // For each product, only the first contribution with an amount, the
                        // product's desired payment frequency and the total-contribution type
                        // counts. Products of 100 and 50 in the desired frequency give a total of
                        // 150.
                        var beitrag =
                                produkt.Beitrag.FirstOrDefault(
                                    _beitrag => _beitrag.Betrag != null && _beitrag.Zahlungsweise == produkt.GewuenschteZahlungsweise &&
                                              _beitrag.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

                        if (beitrag != null)
                        {
                            if (beitrag.Betrag != null)
                            {
                                // Products without a matching contribution add nothing, so they do
                                // not stop the sum.
                                wert += (decimal)beitrag.Betrag;
                            }
                        }
                    }
                }

                // The sum appears under one bold heading for all persons, followed by two blank
                // lines.
                ret.Add(BT_BildschirmausgabeFabrik.Tabelle1FettBreit("Beitrag für alle versicherten Personen:", wert));
                ret.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                ret.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            }

            // Per-person output comes after the total, in the order of PartnerListe.
            ret.AddRange(kaskoList);

            return ret;
        }
        #endregion
    }
}
