/*
 * Runs a life-insurance calculator for capitalisation tariffs through five tabs: settings,
 * product, output, application and closing. For each tab it builds a tree of entry fields and
 * writes the user's input back into the life product and its partners. GetWorkFlow and
 * GetTabErfassungsfeld use the same group keys and window names, so each workflow step maps to one
 * tab builder. SetWert sends returned field trees to the matching per-tab setter by those same
 * keys. A second calculator, created lazily in RechnerFuerVoreinstellungen, holds the presets: the
 * settings tab writes into its product, and the product tab seeds an untouched main product from
 * it. AktionenVorRechnung tidies the main insurance and adds messages around the base calculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using static SYRIVO.Net.BL.Basis.BT_Enumerationen;
using static SYRIVO.Net.BL.BasisOF.BT_PersonErfassungsfeld;
using static SYRIVO.Net.BL.BasisOF.AntragsdatenErfassungsfeld;
using static SYRIVO.Net.BL.LebenOF.BT_LebenErfassungsfeldSchluessel;

namespace SYRIVO.Net.BL.LebenOF.Rechner.Kapitalisierungstarife
{
    /// <summary>
    /// Diese Klasse ist der Kapitalisierungstarif-Rechner
    /// </summary>
    public class BT_KapitalisierungstarifRechner : BT_LebenOF
    {
        // Anzeigenamen der Reiter im Workflow
        private const string FensterNameEinstellungen = "Einstellungen";
        private const string FensterNameAngebotPlus = "AngebotPlus";
        private const string FensterNameAusgabe = "Ausgabe";
        private const string FensterNameAntrag = "Antrag";
        private const string FensterNameAbschluss = "Abschluss";

        /// <summary>
        /// Set by setWertInVersicherungsschutz when an incoming button row holds the
        /// calculate-button key. GetGruppeVersicherungsschutz reads it to decide whether to add the
        /// duration condition, and GetProduktErfassungsfelder resets it to false after each build,
        /// so it only affects the next build of the product tab.
        /// </summary>
        private bool berechnenButtonWurdeGedrueckt;
        /// <summary>
        /// Returns a one-entry choice list holding only the single-tariff level, for use as the
        /// tariff-level choice when the product is a benefit deposit.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetTarifstufeAuswahllistefuerLeistungsdepot()
        {
            return new List<BT_AuswahlEintrag<string>>
            { new BT_AuswahlEintrag<string>(BT_TarifstufeInfo.Einzeltarif.Schluessel, BT_TarifstufeInfo.Einzeltarif.Text) };
        }

        /// <summary>
        /// Returns a one-entry choice list holding only the employee tariff level.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetTarifstufeAuswahllistefuerMitarbeiterKbTarife()
        {
            return new List<BT_AuswahlEintrag<string>>
            { new BT_AuswahlEintrag<string>(BT_TarifstufeInfo.Mitarbeiter.Schluessel, BT_TarifstufeInfo.Mitarbeiter.Text) };
        }

        /// <summary>
        /// Maps a workflow tab key to its root entry field, using the same window name as the
        /// matching step in GetWorkFlow, with the children built by the tab-specific getter. Only
        /// the product and application roots carry the Enabled flag. The _pruefen flag is passed
        /// through so the child builders can raise mandatory-field messages.
        /// </summary>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            try
            {
                switch (_tabSchluessel)
                {
                    case GruppeAllgemeines:
                        return new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel, AnzeigeText = FensterNameEinstellungen, KindInfos = GetAllgemeinErfassungsfelder(_pruefen),
                        };
                    case GruppeProdukt:
                        return new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel, AnzeigeText = FensterNameAngebotPlus, KindInfos = GetProduktErfassungsfelder(_pruefen), Kennzeichen = BT_Kennzeichen.Enabled,
                        };
                    case GruppeAngebot:
                        return new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel, AnzeigeText = FensterNameAusgabe, KindInfos = GetAngebotErfassungsfelder(_pruefen),
                        };
                    case GruppeAntrag:
                        return new BT_ErfassungsfeldInfo
                        {
                            Schluessel        = _tabSchluessel, AnzeigeText = FensterNameAntrag, Kennzeichen = BT_Kennzeichen.Enabled,
                            KindInfos = GetAntragErfassungsfelder(_pruefen),
                        };
                    case GruppeAbschluss:
                        return new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel, AnzeigeText = FensterNameAbschluss, KindInfos = GetAbschlussErfassungsfelder(_pruefen),
                        };
                    default:
                        // An unknown key is reported through the error helper but not thrown here,
                        // so control falls through to the empty field info returned at the end of
                        // the method.
                        var ex = new ArgumentException("GetTabErfassungsfeld: ungültiger _tabSchluessel <" + _tabSchluessel + ">");
                        FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.AllgemeinerFehlerImSWT, ex);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the child builders, or from the error helper itself, is
                // logged once more and rethrown wrapped in a BT_Exception that keeps the original
                // as the inner exception.
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.AllgemeinerFehlerImSWT, ex), ex);
            }
            // Only reached from the default branch, because every known key returns inside the
            // switch.
            return new BT_ErfassungsfeldInfo();
        }

        /// <summary>
        /// Adapter with an object-typed person, so it can be passed as a value delegate to AddTo.
        /// It returns null for a null field or for anything that is not a BT_Partner; otherwise it
        /// reads the value through BT_BasisOF.GetWertPerson.
        /// </summary>
        public object GetWertPersonObj(BT_ErfassungsfeldInfo _erfassungsInfo, object _person)
        {
            if (_erfassungsInfo == null || !(_person is BT_Partner)) return null;
            return BT_BasisOF.GetWertPerson(_erfassungsInfo, _person as BT_Partner);
        }

        /// <summary>
        /// Versicherungsschutz-Wert bei Laufzeitprodukten
        /// </summary>
        /// <param name="_erfassungInfo">EFI</param>
        /// <param name="_lebenProdukt">Produkt mit HV</param>
        /// <returns>Wert des VSZ aus Bipro</returns>
        public override object GetWertVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt)
        //--------------------------------------------------------------------------------------------------------------
        {
            // Handles the product-line and tariff-level keys itself; every other key falls through
            // to the base implementation after the switch.
            switch (_erfassungInfo.Schluessel)
            {
                case BT_KapitalisierungstarifProduktlinieInfo.KapitalisierungstarifProduktlinie:
                    return BT_KapitalisierungstarifProduktlinieInfo.GetKapitalisierungstarifProduktlinie(_lebenProdukt);
                case BT_TarifstufeInfo.TarifStufe:
                    var tarifstufe = BT_TarifstufeInfo.Create(_lebenProdukt);
                    // Yields null when no tariff level can be derived from the product, or when
                    // the level has no matching choice entry.
                    if (tarifstufe == null || tarifstufe.AuswahlEintrag() == null) return null;
                    // The stored level is returned only if the field's own choice list contains
                    // it. A level the list does not offer, such as an employee level on a field
                    // built with the deposit list, therefore shows as empty instead of as an
                    // invalid key.
                    return _erfassungInfo.GetAuswahlListe<string>().Contains(tarifstufe.AuswahlEintrag()) ? tarifstufe.AuswahlEintrag().Schluessel : null;
            }
            return base.GetWertVersicherungsschutz(_erfassungInfo, _lebenProdukt);
        }

        /// <summary>
        /// Wird als Wert-Delegate übergeben.
        /// </summary>
        public object GetWertDauerObj(BT_ErfassungsfeldInfo _erfassungInfo, object _lebenProdukt)
        {
            // Object-typed wrapper used as the value delegate for the duration fields. Anything
            // that is not a BT_Produkt gives null.
            var biproBasis = _lebenProdukt as BT_Produkt;
            if (biproBasis == null) return null;
            return GetWertDauer(_erfassungInfo, biproBasis);
        }


        /// <summary>
        /// Wird als Wert-Delegate übergeben.
        /// </summary>
        public object GetWertBeitragszhaldauerObj(BT_ErfassungsfeldInfo _erfassungInfo, object _lebenProdukt)
        {
            // Same wrapper shape as GetWertDauerObj, but for the premium-payment duration fields;
            // it forwards to GetWertBeitragszahldauer.
            var biproBasis = _lebenProdukt as BT_Produkt;
            if (biproBasis == null) return null;
            return GetWertBeitragszahldauer(_erfassungInfo, biproBasis);
        }

        /// <summary>
        /// Ermittelt die Dauer in Monaten der HV als Summe aus Jahren * 12 + Monaten
        /// </summary>
        /// <param name="_hv">Hauptversicherung</param>
        /// <returns>Dauer in Monaten, oder null wenn Dauer Jahre und Monate null sind</returns>
        public int? GetWertDauerinMonate(BT_Elementarprodukt _hv)
        {
            if (_hv == null) return null;
            if (_hv.Dauer == null) return null;
            // Converts the contract duration to months: 2 years and 3 months give 2*12 + 3 = 27.
            // AktionenVorRechnung compares this value with the premium-payment duration in months.
            var monate = _hv.Dauer.LaufzeitJahre*12;
            var gesamtMonate = monate + _hv.Dauer.LaufzeitMonate;
            return gesamtMonate;
        }

        /// <summary>
        /// Ermittelt die Dauer des Produkts
        /// </summary>
        /// <param name="_erfassungInfo">Die Configurierung der EFI.</param>
        /// <param name="_lebenProdukt">Das Leben-Produkt aus dem SteuerRechner.</param>
        protected int? GetWertDauer(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt)
        {
            //--------------------------------------------------------
            if (_lebenProdukt == null) {
                return null;
            }

            // Only a capital-forming main insurance is considered; if the product has none, the
            // method returns null at the end.
            BT_KapitalbildendeVersicherung HV = _lebenProdukt.GetKaptialbildendeVersicherungHV();

            if (HV != null) {
                if (HV.Dauer == null) {
                    return null;
                }
                // The field's unit text chooses the form of the result, for example 27 for
                // "Monaten" or the whole years for "Jahren". Any other unit text gives null.
                if (_erfassungInfo.Einheit == "Monaten") {
                    return this.GetWertDauerinMonate(HV);
                } else if (_erfassungInfo.Einheit == "Jahren") {
                    return HV.Dauer.LaufzeitJahre;
                }
            }

            return null;
        }


        /// <summary>
        /// Ermittelt die Beitragszahldauer in Monaten der HV als Summe aus Jahren * 12 + Monaten
        /// </summary>
        /// <param name="_hv">Hauptversicherung</param>
        /// <returns>Dauer in Monaten, oder null wenn Dauer Jahre und Monate null sind</returns>
        public int? GetWertBeitragszahldauerinMonate(BT_Elementarprodukt _hv)
        {
            if (_hv != null) {
                // Only the first premium entry counts: its duration is converted as years*12 +
                // months, so 5 years and 6 months give 66. With no premium entry, or one without a
                // duration, the result is null.
                var beitrag = _hv.Beitrag.FirstOrDefault();
                if (beitrag != null) {
                    BT_Dauer dauer = beitrag.Dauer;
                    if (dauer != null) {
                        var monate = dauer.LaufzeitJahre*12;
                        var gesamtMonate = monate + dauer.LaufzeitMonate;
                        return gesamtMonate;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Ermittelt die Beitragszahldauer des Produkts
        /// </summary>
        /// <param name="_erfassungInfo">Die Configurierung der EFI.</param>
        /// <param name="_lebenProdukt">Das Leben-Produkt aus dem SteuerRechner.</param>
        protected int? GetWertBeitragszahldauer(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt)
        {
            //--------------------------------------------------------
            if (_lebenProdukt == null) {
                return null;
            }

            BT_KapitalbildendeVersicherung HV = _lebenProdukt.GetKaptialbildendeVersicherungHV();

            if (HV != null) {
                // This check is on the main insurance's contract duration, not on the premium's
                // duration, so a missing contract duration gives null even when a premium duration
                // exists.
                if (HV.Dauer == null) {
                    return null;
                }
                if (_erfassungInfo.Einheit == "Monaten") {
                    // In months the value comes from the first premium entry through
                    // GetWertBeitragszahldauerinMonate. In years it comes from the insurance's own
                    // GetBeitragsZahlungsDauerJahre.
                    return this.GetWertBeitragszahldauerinMonate(HV);
                } else if (_erfassungInfo.Einheit == "Jahren") {
                    return HV.GetBeitragsZahlungsDauerJahre();
                }
            }

            return null;
        }

        /// <summary>
        /// Gibt die Efi für die Kapitalisierungstarif Produktlinie inkl. aller Abhängigkeiten auf der Tab Einstellung zurück
        /// </summary>
        public BT_ErfassungsfeldInfo<string> GetKapitalisierungstarifProduktlinieEfi(List<BT_ErfassungsfeldInfo> _voreinstellungen)
        {
            // Not a mandatory field. It defaults to the value-account product line, and its
            // choices come from the product lines offered for the current user.
            var Produktlinie = new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = BT_KapitalisierungstarifProduktlinieInfo.KapitalisierungstarifProduktlinie,
                        AnzeigeText = "Produktlinie",
                        PflichtFeld = false,
                        StandardWert = BT_KapitalisierungstarifProduktlinieInfo.Wertkonto.Schluessel,
                        AuswahlListe = BT_KapitalisierungstarifProduktlinieInfo.GetKapitalisierungstarifeProduktlinieListe(AktuellerBenutzer).ToList()
                    };
            // Only the main calculator marks this field as needing an update. The preset
            // calculator has IstVoreinstellungBl set by the RechnerFuerVoreinstellungen setter, so
            // its copy of the field does not trigger updates.
            if (!IstVoreinstellungBl) { Produktlinie.UpdateNoetig = true; }
            // A value saved in the preset list replaces the value-account default.
            BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(Produktlinie, _voreinstellungen);
            return Produktlinie;
        }

        /// <summary>
        /// The main insurance seen as a capital-forming insurance; the cast yields null if the main
        /// insurance is of another type.
        /// </summary>
        public BT_KapitalbildendeVersicherung Kapitalisierungstarif
        {
            get { return this.LebenElementarProduktHV as BT_KapitalbildendeVersicherung; }
        }

        public BT_KapitalisierungstarifRechner(BT_TAA _taa)
            : base(_taa)
        {
            // The module name is set on the shared data object and used as the logging
            // application, so log entries from this calculator carry the capitalisation module
            // name.
            _taa.Modulname = Modul.LV_Kapitalisierung.ToString();
            Log4BT.Applikation = _taa.Modulname;
            // The constructor dereferences Kapitalisierungstarif directly, so it relies on the
            // base constructor having created a capital-forming main insurance. It marks that
            // insurance as main insurance, capitalisation product group and current tariff
            // generation.
            this.Kapitalisierungstarif.IstHauptversicherung = true;
            this.Kapitalisierungstarif.Produktgruppe = BT_ST_Produktgruppe.Kapitalisierungsprodukt;
            this.Kapitalisierungstarif.Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration;
        }

        private BT_KapitalisierungstarifRechner m_rechnerFuerVoreinstellungen;
        public BT_KapitalisierungstarifRechner RechnerFuerVoreinstellungen
        {
            get
            {
                // Created on first read through the factory, and assigned through the property
                // setter so that the new calculator is flagged as a preset calculator. The new
                // calculator then gets the current user and the current tariff generation.
                if (m_rechnerFuerVoreinstellungen == null)
                {
                    RechnerFuerVoreinstellungen = BT_LebenFactory.CreateKapitalisierungstarif();
                    RechnerFuerVoreinstellungen.AktuellerBenutzer = AktuellerBenutzer;
                    RechnerFuerVoreinstellungen.LebenProdukt.Tarifgeneration = BT_LebenBasis.AktuelleTarifgeneration;
                }
                return m_rechnerFuerVoreinstellungen;
            }
            set
            {
                m_rechnerFuerVoreinstellungen = value;
                // Every calculator assigned here, whether created lazily or set from outside, is
                // marked as a preset calculator. GetKapitalisierungstarifProduktlinieEfi uses this
                // flag to skip UpdateNoetig.
                m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = true;
            }
        }
        /// <summary>
        /// Liste von Eintraegen im Workflow
        /// </summary>
        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            // Builds the five entry-field steps in fixed order: settings, product, output,
            // application, closing. Each EfiName is a group key handled by GetTabErfassungsfeld,
            // and none of the steps is flagged as a preset page.
            var workFlowSchritte = new List<WorkFlowSchrittDaten>();

            var einstellungenWorkFlowSchritt = new WorkFlowSchrittDaten
                                              {
                                                  WorkFlowSchritt = BT_WorkFlowSchritt.EfiSeite, DisplayName = FensterNameEinstellungen, IstVoreinstellungsSeite = false,
                                                  EfiName = GruppeAllgemeines
                                              };
            workFlowSchritte.Add(einstellungenWorkFlowSchritt);

            var produktWorkFlowSchritt = new WorkFlowSchrittDaten()
                                        {
                                            WorkFlowSchritt = BT_WorkFlowSchritt.EfiSeite, DisplayName = FensterNameAngebotPlus,
                                            IstVoreinstellungsSeite = false, EfiName = GruppeProdukt
                                        };
            workFlowSchritte.Add(produktWorkFlowSchritt);

            var angebotWorkFlowSchritt = new WorkFlowSchrittDaten
                                         {
                                             WorkFlowSchritt = BT_WorkFlowSchritt.EfiSeite, DisplayName = FensterNameAusgabe, IstVoreinstellungsSeite = false,
                                             EfiName = GruppeAngebot
                                         };
            workFlowSchritte.Add(angebotWorkFlowSchritt);

            var antragWorkFlowSchritt = new WorkFlowSchrittDaten
                                        {
                                            WorkFlowSchritt         = BT_WorkFlowSchritt.EfiSeite, DisplayName = FensterNameAntrag, IstVoreinstellungsSeite = false,
                                            EfiName = GruppeAntrag
                                        };
            workFlowSchritte.Add(antragWorkFlowSchritt);

            var abschlussWorkFlowSchritt = new WorkFlowSchrittDaten
                                           {
                                               WorkFlowSchritt = BT_WorkFlowSchritt.EfiSeite, DisplayName = FensterNameAbschluss, IstVoreinstellungsSeite = false,
                                               EfiName = GruppeAbschluss
                                           };

            workFlowSchritte.Add(abschlussWorkFlowSchritt);
            return workFlowSchritte;
        }

        /// <summary>
        /// Setzen der Eigenschaften der GUI-Eigabefelder im BiPro-Objekt
        /// </summary>
        /// <param name="_erfassungInfos">Erfassungsfelder des Produkts</param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            //--------------------------------------------------------
            //Organisatorische pruefungen vorneweg
            //--------------------------------------------
            try
            {
                // A null or empty list writes nothing, not even through BT_BasisOF.
                if ((_erfassungInfos == null) || (_erfassungInfos.Count < 1)) { return; }
                //Behandlung der EFI-Gruppen
                var basisof = new BT_BasisOF(Daten);
                // Spezialbehandlungen fuer Tabs
                foreach (var efi in _erfassungInfos)
                {
                    // Each tab root first restores its parent links, then goes to the matching tab
                    // setter. The closing tab goes straight to the base setter.
                    efi.SetElternKindBeziehung();
                    switch (efi.Schluessel)
                    {
                        case GruppeAllgemeines:
                            SetWertTabEinstellungen(efi.KindInfos);
                            break;
                        case GruppeProdukt:
                            SetWertTabProdukt(efi.KindInfos);
                            break;
                        case GruppeAngebot:
                            SetWertTabAngebot(efi.KindInfos);
                            break;
                        case GruppeAntrag:
                            SetWertAntrag(efi.KindInfos);
                            break;
                        case GruppeAbschluss:
                            base.SetWert(efi.KindInfos);
                            break;
                        default:
                            // An unknown root key hands the whole list to the base setter, not
                            // only this entry's children, and it does so once per unknown entry.
                            base.SetWert(_erfassungInfos);
                            break;
                    }
                }
                // After all tab-specific setters have run, the whole list is written once more
                // through BT_BasisOF into the current life product. It uses a helper built on the
                // data object before the loop.
                basisof.SetWert(_erfassungInfos, LebenProdukt);
            }
            catch (Exception ex)
            {
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.AllgemeinerFehlerImSWT, ex), ex);
            }
        }

        private void SetWertTabEinstellungen(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // Only the user-control, general-offer and preset groups are evaluated. Their direct
            // children go to setWertVoreinstellungen, and any other group key on this tab is
            // ignored.
            if ((_erfassungInfos == null) || (_erfassungInfos.Count < 1)) { return; }
            foreach (var efi in _erfassungInfos)
            {
                efi.SetElternKindBeziehung();
                switch (efi.Schluessel)
                {
                    case BT_BasisEfiFactory.GruppeBenutzersteuerung:
                    case GruppeAngebotAllgemein:
                    case GruppeVoreinstellungen:
                        foreach (var subEfi in efi.KindInfos) { setWertVoreinstellungen(subEfi); }
                        break;
                }
            }
        }

        private void SetWertTabProdukt(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if ((_erfassungInfos == null) || (_erfassungInfos.Count < 1)) { return; }
            // Takes a local copy of the life product so that it can be passed by ref. The setters
            // work on the grandchildren, that is the fields inside each group of the product tab.
            var lebenProdukt = LebenProdukt;
            foreach (var subEfi in _erfassungInfos)
            {
                foreach (var efi in subEfi.KindInfos) { setWertInVersicherungsschutz(efi, ref lebenProdukt); }
            }
        }

        private void SetWertTabAngebot(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if ((_erfassungInfos == null) || (_erfassungInfos.Count < 1)) { return; }
            foreach (var efi in _erfassungInfos)
            {
                efi.SetElternKindBeziehung();
                switch (efi.Schluessel)
                {
                    // Customer address groups are split by sub-key: the employer sub-group writes
                    // to the policyholder, and the employee sub-group writes to the partner linked
                    // as the main insurance's insured person.
                    case GruppeAnschriftKunde:
                        foreach (var subInfo in efi.KindInfos)
                        {
                            switch (subInfo.Schluessel)
                            {
                                case GruppeAnschriftArbeitgeber:
                                    foreach (var subInfo1 in subInfo.KindInfos)
                                    { SetWertKundendaten(subInfo1, VersicherungsNehmer); }
                                    break;

                                case GruppeAnschriftArbeitnehmer:
                                    foreach (var subInfo1 in subInfo.KindInfos)
                                    { SetWertKundendaten(subInfo1, TAA.GetPartner(LebenElementarProduktHV.VersichertePerson)); }
                                    break;
                                // Any other child of the customer address, such as the flat
                                // address block built for benefit deposits, is written to the
                                // policyholder.
                                default:
                                    SetWertKundendaten(subInfo, VersicherungsNehmer);
                                    break;
                            }
                        }
                        break;
                    case UmfangAusgabe:
                        foreach (var subInfo in efi.KindInfos)
                        {
                            // Below the output-scope group, only entries keyed as output scope or
                            // offer/application are passed to the offer-output setter.
                            if (subInfo.Schluessel == UmfangAusgabe
                                || subInfo.Schluessel == GruppeAngebotAntrag)
                            {
                                SetWertFuerAngebotsausgabe(subInfo, LebenProdukt, TAA);
                            }
                        }

                        break;
                    // Groups with other keys are searched one level deeper by calling this method
                    // on their children.
                    default:
                        SetWertTabAngebot(efi.KindInfos);
                        break;
                }
            }
        }

        /// <summary>
        /// Die vom Benutzer eingegebenen Werte in die BiPRO-Komponente übernehmen.
        /// </summary>
        /// <param name="_erfassungInfo">Bedienelement-Info im ErfassungsfeldInfo-Format</param>
        /// <param name="_lebenProdukt">Lebensversicherung, muss in der Funktion befüllt werden, wichtig: Referenz</param>
        public override void setWertInVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, ref BT_Produkt _lebenProdukt)
        {
            //--------------------------------------------------------
            if (_erfassungInfo == null) { return; }

            // Fields flagged as not calling setters are skipped completely, including the
            // button-row check below.
            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungInfo)) { return; }

            // The base class writes the value first. The button row is then only checked for the
            // presence of the calculate-button key, which sets the flag read by the next build of
            // the product tab.
            base.setWertInVersicherungsschutz(_erfassungInfo, ref _lebenProdukt);
            if (_erfassungInfo.Schluessel == BT_AllgemeineEfiSchluessel.GruppeButtonZeile)
            {
                if (_erfassungInfo.KindInfos.Any(x => x.Schluessel == BT_AllgemeineEfiSchluessel.ButtonBerechnen))
                {
                    berechnenButtonWurdeGedrueckt = true;
                }
            }
        }

        protected override void setWertVoreinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null) { return; }
            switch (_erfassungInfo.Schluessel) {
                // Programme settings are written field by field through
                // SetWertProgrammeinstellungen.
                case GruppeProgrammeinstellungen:
                    foreach (var efi in _erfassungInfo.KindInfos) { SetWertProgrammeinstellungen(efi); }
                    break;
                case GruppeVoreinstellungProdukt:
                    // Product presets are first stored in the preset list, and that list is shared
                    // with the preset calculator. Each field is then written into the preset
                    // calculator's product, not this calculator's product, through both the cover
                    // setter and the surplus/investment setter.
                    VoreinstellungslisteBefuellen(_erfassungInfo);
                    RechnerFuerVoreinstellungen.VoreinstellungenEfiListe = VoreinstellungenEfiListe;
                    var lebenProduktFuerVoreinstellungen = RechnerFuerVoreinstellungen.LebenProdukt;

                    foreach (var efi in _erfassungInfo.KindInfos) {
                        RechnerFuerVoreinstellungen.setWertInVersicherungsschutz(efi, ref lebenProduktFuerVoreinstellungen);
                        RechnerFuerVoreinstellungen.setWertInUeberschussInvest(efi, ref lebenProduktFuerVoreinstellungen);
                    }
                    break;
                case GruppeAngebotsausgabe:
                    VoreinstellungslisteBefuellen(_erfassungInfo);
                    foreach (var efi in _erfassungInfo.KindInfos)
                    {
                        // Output presets are likewise written against the preset calculator's
                        // product and data object.
                        SetWertFuerAngebotsausgabe(efi, RechnerFuerVoreinstellungen.LebenProdukt, RechnerFuerVoreinstellungen.TAA);
                    }
                    break;

            }
        }

        protected void SetWertKundendaten(BT_ErfassungsfeldInfo _erfassungInfo, BT_Partner _partner)
        {
            // Without a field or a partner nothing is written, including nested address groups.
            if (_erfassungInfo == null) return;
            if (_partner == null) return;

            // Salutation/title, street/house number and country/postcode/town act as groups, so
            // their children are written first. The group entry itself then still passes through
            // the checks below.
            if ((_erfassungInfo.Schluessel == LandPlzOrt) || // hier Adresse als Gruppe behandeln
                (_erfassungInfo.Schluessel == AnredeTitel) ||
                (_erfassungInfo.Schluessel == StrasseHausnummer))
            {
                foreach (var subInfo in _erfassungInfo.KindInfos) { SetWertKundendaten(subInfo, _partner); }
            }

            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungInfo)) { return; }

            // The salutation text is parsed into the enum, and SetPersonnachAnrede may swap the
            // partner between person and legal entity. Because _partner is passed by ref, all
            // later writes in this method go to the new partner.
            if (_erfassungInfo.Schluessel == Anrede)
            {
                var anrede = BT_DatenAllgemein.GetEnumAusText<BT_ST_Anredeschluessel>(
                    _erfassungInfo.WertText());
                SetPersonnachAnrede(anrede, ref _partner);
            } 
            else if (_erfassungInfo.Schluessel == ArbeitgeberAnsprechpartner)
            {
                // Ansprechpartner einsetzen
                Daten.SetAnsprechpartnerName(_partner as BT_JuristischePerson, _erfassungInfo.WertText());
            }
            else if (_erfassungInfo.Schluessel == FunktionDesAnsprechpartners)
            {
                // The contact's role is stored only when the partner is a legal entity; for a
                // natural person this field writes nothing.
                var juristischePerson = _partner as BT_JuristischePerson;
                if (juristischePerson != null)
                {
                    TAA.SetAnsprechpartnerFunktion(juristischePerson, _erfassungInfo.WertText());
                }
            }

            // The generic person setter then writes the field onto the partner.
            BT_BasisOF.SetWertPerson(_erfassungInfo, _partner);

            // Adressart ergänzen
            //---------------------------------------
            foreach (var anschrift in _partner.Anschrift.Where(_anschrift => _anschrift.Adresstyp == null))
            {
                // Any address still without a type is marked as private, for example addresses
                // created on a partner that was just swapped in.
                anschrift.Adresstyp = BT_ST_Adresstyp.privat;
            }
        }

        protected void SetPersonnachAnrede(BT_ST_Anredeschluessel? _anrede, ref BT_Partner _partner)
        {
            // A company salutation on a natural person replaces that person with a new legal
            // entity as policyholder. If the deleted person was also the insured person, a new
            // natural person is created and linked as insured person so that the main insurance
            // never stays without one.
            if ((_anrede == BT_ST_Anredeschluessel.Firma_3) && _partner is BT_Person)
            {
                // die alte Person mit der alten Rolle löschen !!
                TAA.LoeschePartner(_partner.PartnerID);

                var lebenElementarProduktHV = LebenElementarProduktHV;

                if (lebenElementarProduktHV.VersichertePerson.PartnerID == _partner.PartnerID)
                {
                    lebenElementarProduktHV.VersichertePerson.PartnerID = null;
                }
                _partner = TAA.ErstelleNeueJuristischePerson();
                TAA.Versicherungsnehmer.PartnerID = _partner.PartnerID;
                if (lebenElementarProduktHV.VersichertePerson.PartnerID == null) {
                    var _modelPerson = TAA.NeuePersonErstellenUndHinzufuegen();
                    lebenElementarProduktHV.VersichertePerson.PartnerID = _modelPerson.PartnerID;
                }
            }
            else if ((_anrede != BT_ST_Anredeschluessel.Firma_3) && _partner is BT_JuristischePerson)
            {
                TAA.LoeschePartner(_partner.PartnerID);

                var lebenElementarProduktHV = LebenElementarProduktHV;

                // Wurde als Leistungsdepot erstellt
                if (lebenElementarProduktHV.IstLeistungsdepot())
                {
                   // dieses wurde auch und mit der selben VP erstellt
                    TAA.Versicherungsnehmer.PartnerID = lebenElementarProduktHV.VersichertePerson.PartnerID;
                    _partner = TAA.GetPartner(lebenElementarProduktHV.VersichertePerson);
                }
                else
                {
                    _partner = TAA.NeuePersonErstellenUndHinzufuegen();
                    TAA.Versicherungsnehmer.PartnerID = _partner.PartnerID;
                }

            }
        }

        /// <summary>
        /// erweitert Efi um spezielle Erfassungsfeleder
        /// </summary>
        /// <param name="_pruefen"> stößt Anzeige von Pflichtfeldmeldungen an </param>
        public override BT_ErfassungsfeldInfo AdressErfassungsfelderFuerAngebotHinzufuegen(BT_BasisOF _allgemeinOf,
                                                                                            BT_Produkt _lebenProdukt, BT_Person _kundeAlsPerson,
                                                                                            List<BT_ErfassungsfeldInfo> _angebotErfassungsfelder,
                                                                                            bool _pruefen)
        {
            // A product without a main insurance adds nothing and returns null.
            var hauptversicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptversicherung == null) { return null; }
            // For a benefit deposit the customer address is built from the customer person. The
            // salutation is limited to the male/female choices and its flags are cleared. The
            // group is added and returned only if it has any children; otherwise the method falls
            // through to null.
            if (hauptversicherung.IstLeistungsdepot()) {
                var _modelAnschriftKunde = _allgemeinOf.GetAnschriftErfassungsfelder(_kundeAlsPerson, GruppeAnschriftKunde, "Adresse Kunde");
                if (_modelAnschriftKunde != null && _modelAnschriftKunde.KindInfos.Count > 0) 
                {
                    // Looks for the salutation/title sub-group inside the first child of the
                    // customer-address group.
                    var _modelGruppeAdresse = _modelAnschriftKunde.KindInfos.FirstOrDefault().KindInfos.FirstOrDefault(_efi => _efi.Schluessel == AnredeTitel);
                    if (_modelGruppeAdresse != null)
                    {
                        var _modelAnrede = _modelGruppeAdresse.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == Anrede);
                        if (_modelAnrede != null)
                        {
                            _modelAnrede.SetAuswahlListe(BT_Auswahllisten.AnredeComboboxHerrFrau);
                            _modelAnrede.Kennzeichen = null;
                        }  
                    }

                    _angebotErfassungsfelder.Add(_modelAnschriftKunde);
                    return _modelAnschriftKunde;
                }
            }
            else {
                // In the other case two address blocks are built under one customer-address root:
                // the employer (the policyholder as partner) with a legal-form choice, and the
                // employee (the insured person) with a date of birth.
                var _modelKontrahent = TAA.GetPartner(TAA.Versicherungsnehmer.PartnerID);

                var _modelAnschriftErfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt(
                    GruppeAnschriftKunde,
                    "Adresse Kunde");
                _angebotErfassungsfelder.Add(_modelAnschriftErfassungsfeldInfo);

                // A separate BT_BasisOF on this calculator's data object builds the partner and
                // person address entries.
                var allgemeinOF = new BT_BasisOF { Daten = TAA };

                BT_ErfassungsfeldInfo _modelGruppeAnschriftArbeitgeber = BT_ErfassungsfeldFabrik.InfoOberpunkt(
                    GruppeAnschriftArbeitgeber,
                    "Adressdaten des Arbeitgeber/Antragstellers (AG)");
                _modelGruppeAnschriftArbeitgeber.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);
                allgemeinOF.AddPartnerAnschriftErfassungsfeldInfo(_modelKontrahent, _modelGruppeAnschriftArbeitgeber, false, false); //Details und Adressart hinzufuegen

                //Arbeitgeber - Rechtsform
                var _modelRechtsformEFI = new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = ArbeitgeberRechtsform,
                       AuswahlListe = BT_RechtsformInfo.AuswahlListe(),
                    AnzeigeText = "Rechtsform",
                    };
                // The legal-form field is bound to the policyholder through GetWertPersonObj, so
                // it shows the stored value only while the policyholder is a BT_Partner.
                _modelRechtsformEFI.AddTo(_modelGruppeAnschriftArbeitgeber, _modelKontrahent, GetWertPersonObj);

                _modelAnschriftErfassungsfeldInfo.Add(_modelGruppeAnschriftArbeitgeber);

                // The cast gives null if the insured person's partner is not a natural person.
                var _modelPerson = TAA.GetPartner(hauptversicherung.VersichertePerson) as BT_Person;
                BT_ErfassungsfeldInfo _modelGruppeAnschriftArbeitnehmer = BT_ErfassungsfeldFabrik.InfoOberpunkt(
                    GruppeAnschriftArbeitnehmer,
                    "Adressdaten des Arbeitnehmers");
                allgemeinOF.AddPersonAnschriftErfassungsfeldInfo(_modelPerson, _modelGruppeAnschriftArbeitnehmer, false, _pruefen); //Details und Adressart hinzufuegen

                // The date of birth is limited to the range from 1 January 1900 up to the current
                // time, so future dates are refused with their own error text.
                var _modelGeburtsdatumEFI = new BT_ErfassungsfeldInfo<DateTime?>
                    {
                        Schluessel = Geburtsdatum,
                        AnzeigeText = "Geburtsdatum",
                        Min = new DateTime(1900, 1, 1),
                        MinFehlerText = Basis.Properties.Resource.FehlerGueltigesGebDat,
                        Max = DateTime.Now,
                        MaxFehlerText = Basis.Properties.Resource.FehlerGebDatNichtInZukunft
                    };
                _modelGeburtsdatumEFI.AddTo(_modelGruppeAnschriftArbeitnehmer, _modelPerson, GetWertPersonObj);

                _modelAnschriftErfassungsfeldInfo.Add(_modelGruppeAnschriftArbeitnehmer);

                return _modelAnschriftErfassungsfeldInfo;
            }
            return null;
        }

        /// <summary>
        /// Builds an output root named like the output window, then returns only its children. The
        /// address blocks, the output-scope group and the optional button row end up as separate
        /// top-level entries of the output tab.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool pruefen = false)
        {
            //--------------------------------------------------------
            BT_ErfassungsfeldInfo _modelUmfangAusgabeEFI = new BT_ErfassungsfeldInfo(GruppeAngebotsausgabe,
                                                                                   FensterNameAusgabe);
            List<BT_ErfassungsfeldInfo> _modelAngebotEFI = new List<BT_ErfassungsfeldInfo>();
            // The address builder adds its groups to this list, and the list is then made optional
            // throughout by PflichtfeldEntfernen. This happens before the groups are moved under
            // the root, so no address field on the output tab is mandatory.
            AdressErfassungsfelderFuerAngebotHinzufuegen(new BT_BasisOF(Daten, AktuellerBenutzer), LebenProdukt, VersichertePerson, _modelAngebotEFI, pruefen);
            PflichtfeldEntfernen(_modelAngebotEFI);
            _modelUmfangAusgabeEFI.KindInfos.AddRange(_modelAngebotEFI);

            var _modelDokumenttypenEFI = new BT_ErfassungsfeldInfo(UmfangAusgabe,
                                                                   "Umfang der Ausgabe");

            // The output-scope field gets a fixed Uid and is bound to the data object through the
            // offer getter and setter. It is then flagged so that changing it triggers an update.
            var _modelDokumenttyp = GetUmfangAusgabeEfi(LebenProdukt, VoreinstellungenEfiListe);
            _modelDokumenttyp.Uid = "umfangAusgabe";
            _modelDokumenttyp.AddTo(_modelDokumenttypenEFI, Daten, GetWertAngebotObj, SetWertAngebotObj, false);
            _modelUmfangAusgabeEFI.Add(_modelDokumenttypenEFI);
            _modelDokumenttyp.UpdateNoetig = true;
            // Pages can only be chosen one by one when the data object's document selection is
            // currently set to individual.
            if (Daten.Dokumentenauswahl == BT_UmfangAusgabe.Individuell.ToString())
            { AddIndividuelleSeitenauswahl(_modelDokumenttypenEFI, LebenProdukt, false); }

            var _buttonZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer);
            if (_buttonZeile != null)
            {
                _modelUmfangAusgabeEFI.Add(_buttonZeile);
            }

            return _modelUmfangAusgabeEFI.KindInfos;
        }

        /// <summary>
        /// Recursively clears the mandatory flag on every entry and all of its descendants.
        /// </summary>
        private static void PflichtfeldEntfernen(List<BT_ErfassungsfeldInfo> efis)
        {
            efis.ForEach(x =>
                {
                    x.PflichtFeld = false;
                    PflichtfeldEntfernen(x.KindInfos);
                }
                );
        }

        public override List<BT_ErfassungsfeldInfo> GetAntragErfassungsfelder(bool _pruefen)
        //--------------------------------------------------------
        {
            // Takes the base application fields and adjusts the first top-level group. It relabels
            // the customer and employee address blocks, limits the salutation and clears the
            // date-of-birth flags.
            var erfassungsfelder = base.GetAntragErfassungsfelder(_pruefen);
            try
            {
                // The customer address is looked for as a direct child of the first group. If it
                // is missing, the first child of the customer-data group is used instead.
                var kundenadresse = erfassungsfelder.FirstOrDefault().KindInfos.Where(ef => ef.Schluessel == GruppeAnschriftKunde).FirstOrDefault();
                if (kundenadresse == null)
                {
                    kundenadresse = erfassungsfelder.FirstOrDefault().KindInfos.Where(ef => ef.Schluessel == GruppeKundendaten).FirstOrDefault()?.KindInfos.FirstOrDefault();
                }

                var kundenanschrift = kundenadresse;
                // The employee block is the first child of that same customer-data entry whose key
                // contains the insured-person address key.
                var arbeitnehmer = erfassungsfelder.FirstOrDefault().KindInfos.Where(ef => ef.Schluessel == GruppeKundendaten).FirstOrDefault()?.KindInfos.FirstOrDefault().KindInfos.Where(ef => ef.Schluessel.Contains(GruppeAnschriftVP)).FirstOrDefault();
                if (kundenanschrift != null)
                {
                    kundenanschrift.AnzeigeText = "Antragsteller";
                
                    var _AnredeTitel = kundenanschrift.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == AnredeTitel );
                    if (_AnredeTitel != null)
                    {
                        var _Anrede = _AnredeTitel.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == Anrede);
                        if (_Anrede != null)
                        {
                            // Limits the applicant's salutation to the male/female choices and
                            // turns off updates on change, so picking a salutation here does not
                            // rebuild the tab.
                            _Anrede.SetAuswahlListe(BT_Auswahllisten.AnredeComboboxHerrFrau);
                            _Anrede.UpdateNoetig = false;
                        }
                    }

                    removeUnsichtbar(kundenanschrift);
                }
                    
                if (arbeitnehmer != null)
                {
                    arbeitnehmer.AnzeigeText = "Arbeitnehmer";
                    // Finds the child of the first group that holds the employee block. It then
                    // removes one condition each that refers to the AnzeigeText of the customer
                    // block and of the employee block, because both texts were just replaced.
                    var _anschriftVP = erfassungsfelder.FirstOrDefault()?.KindInfos.FirstOrDefault(k => k.KindInfos.Any(kk => kk.Schluessel == arbeitnehmer.Schluessel));
                    if (_anschriftVP != null && kundenadresse != null)
                    {
                        _anschriftVP.Bedingungen.Remove(_anschriftVP.Bedingungen.FirstOrDefault(bed => bed.Item2.Contains(kundenadresse.Schluessel + ".AnzeigeText")));
                        _anschriftVP.Bedingungen.Remove(_anschriftVP.Bedingungen.FirstOrDefault(bed => bed.Item2.Contains(arbeitnehmer.Schluessel + ".AnzeigeText")));
                    }

                    // Clears the flags of the date of birth directly below the employee block, as
                    // was done for the applicant above.
                    removeUnsichtbar(arbeitnehmer);

                }
            }
            catch (BT_Exception ex)
            {
                throw ex;
            }
            return erfassungsfelder;
        }

        private void removeUnsichtbar( BT_ErfassungsfeldInfo _elternInfo)
        {
            // Only direct children with the date-of-birth key are affected. The first one found
            // has all its flags cleared, and deeper levels are not searched.
            var _geburtsdatum = _elternInfo.KindInfos.Where(k => k.Schluessel == Geburtsdatum).FirstOrDefault();
            if (_geburtsdatum != null)
            {
                _geburtsdatum.Kennzeichen = null;
            }
        }

        /// <summary>
        /// The settings tab has two top-level groups: user control, with programme settings nested
        /// inside it, and presets.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool _pruefen)
        {
            BT_ErfassungsfeldInfo _modelBenutzerGruppe = BT_BasisOF.GetGruppeBenutzersteuerung();
            _modelBenutzerGruppe.Add(GetGruppeProgrammeinstellungen(_pruefen));

            return new List<BT_ErfassungsfeldInfo>
               {
                   _modelBenutzerGruppe,
                   GetGruppeVoreinstellungen(_pruefen)
               };
        }


       protected override BT_ErfassungsfeldInfo GetGruppeProgrammeinstellungen(bool _pruefen)
       {
            // Adds the consultation-form preset and the application-scan preset, both bound to the
            // programme-settings getter and setter. A block for incomplete application data is
            // then added to the same group.
            var groupEFI = BT_LebenEfiFactory.GruppeProgrammeinstellungen;

            BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler).AddTo(groupEFI, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);
            BT_LebenEfiFactory.GetScanAntraegeVoreinstellungEfi(AktuellerVermittlerEmailadresse, Voreinstellungsdaten, Programmeinstellung).AddTo(groupEFI, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);

           BT_BasisOF.FuegeBlockUnvollstaendigeAntragsdatenfuerSchnellerePolicierungHinzu(groupEFI, Programmeinstellung, TAA);

            return groupEFI;
        }

        protected override BT_ErfassungsfeldInfo GetGruppeVoreinstellungen(bool _pruefen)
        {

            // Product presets and output presets are both built against the preset calculator. A
            // reset button row is added only when one is available.
            BT_ErfassungsfeldInfo _modelVoreinstellungenGruppe = BT_LebenEfiFactory.GruppeVoreinstellungen;
            _modelVoreinstellungenGruppe.Add(GetVoreinstellungenProdukt(_pruefen));
            _modelVoreinstellungenGruppe.Add(GetGruppeAngebotsausgabe(RechnerFuerVoreinstellungen));

            var _modelButtonZeileZuruecksetzen = GetButtonZeileZuruecksetzen();
            if (_modelButtonZeileZuruecksetzen != null) { _modelVoreinstellungenGruppe.Add(_modelButtonZeileZuruecksetzen); }

            return _modelVoreinstellungenGruppe;
        }

        private BT_ErfassungsfeldInfo GetVoreinstellungenProdukt(bool _pruefen)
        {

            // The shared product-preset group is relabelled with the capitalisation tariff name.
            BT_ErfassungsfeldInfo _modelVoreinstellungInfo2 = BT_LebenEfiFactory.GruppeVoreinProduktEFI;
            _modelVoreinstellungInfo2.AnzeigeText = "Kapitalisierungstarif";
            var _modelrechner = RechnerFuerVoreinstellungen;
            var _modelLebenProdukt = RechnerFuerVoreinstellungen.LebenProdukt;

            var produktlinie = _modelrechner.GetKapitalisierungstarifProduktlinieEfi(VoreinstellungenEfiListe);
            // The product-line field is built and bound on the preset calculator, with its getter
            // and setter. A change made here lands in the preset product, which
            // GetGruppeVersicherungsschutz later uses to seed new main products.
            if (produktlinie != null) produktlinie.AddToMitRefLebenProdukt(_modelVoreinstellungInfo2, ref _modelLebenProdukt, _modelrechner.getWertVersicherungsschutzObj, _modelrechner.setWertInVersicherungsschutz);

            return _modelVoreinstellungInfo2;
        }

        public override List<BT_ErfassungsfeldInfo> GetProduktErfassungsfelder(bool _pruefen)
        {
            // Messages are cleared on every build of the product tab, so warnings from an earlier
            // calculation are not shown again.
            Meldungen.Clear();

            var erfassungsfeldInfoListe = new List<BT_ErfassungsfeldInfo>();

            var _modelLebenProdukt = LebenProdukt;
            // All cover fields are built against a local reference to the life product. The button
            // row, if any, is added inside the cover group and not as a separate entry.
            var _modelVersicherungsschutz = GetGruppeVersicherungsschutz(ref _modelLebenProdukt,
                                                                         VoreinstellungenEfiListe, _pruefen);
            erfassungsfeldInfoListe.Add(_modelVersicherungsschutz);

            var _buttonZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer);
            if (_buttonZeile != null)
            {
                _modelVersicherungsschutz.Add(_buttonZeile);
            }

            // Debug buttons become a second top-level entry only when the helper returns some.
            var _debugButtons = GetDebugButtonsFuerAngebotPlusReiter();
            if (_debugButtons != null)

            erfassungsfeldInfoListe.Add(_debugButtons);

            // Reset after the cover group has read the flag, so the duration condition is left out
            // for only one build after the calculate button row was written.
            berechnenButtonWurdeGedrueckt = false;

            return erfassungsfeldInfoListe;
        }

        protected BT_ErfassungsfeldInfo GetGruppeVersicherungsschutz(ref BT_Produkt _lebenProdukt,
                                                                       List<BT_ErfassungsfeldInfo>
                                                                           _voreinstellungenEfiListe, bool _pruefen)
        //--------------------------------------------------------
        {
            // Fixed limits: a single payment must be between 5000 and 200000. Recurring payments
            // start from a yearly minimum of 300, divided by the payment frequency below.
            const int _mindestversicherungssumme = 5000;
            const int _grenzeFuerVersicherungssummeKapitalwahl = 200000;
            const int _mindestbeitrag = 300;
            const int _monatlich = 12;
            const int _halbjaehrlich = 2;
            const int _jaehrlich = 1;

            BT_ErfassungsfeldInfo _modelHauptVersicherungGruppe =
                BT_ErfassungsfeldFabrik.InfoOberpunkt(GruppeHauptversicherung,
                                                      string.Empty);
            _modelHauptVersicherungGruppe.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);

            BT_KapitalbildendeVersicherung _modelHauptDeckung = _lebenProdukt.GetKaptialbildendeVersicherungHV();
            // A main insurance with neither a payment mode nor product attributes counts as
            // untouched. It is filled from the product line selected on the preset calculator, and
            // the main insurance is fetched again because FuelleBiPro can replace the product
            // through ref.
            if (_modelHauptDeckung.GewuenschteZahlungsweise == null && _modelHauptDeckung.Produktattribut.Count == 0)
            {
                BT_KapitalisierungstarifProduktlinieInfo.FuelleBiPro(
                BT_KapitalisierungstarifProduktlinieInfo.GetProduktlinie(
                    RechnerFuerVoreinstellungen.LebenProdukt.GetKaptialbildendeVersicherungHV()),
                ref _lebenProdukt, TAA);
                _modelHauptDeckung = _lebenProdukt.GetKaptialbildendeVersicherungHV();
            }

            // The insurance start field is shown as contract start and gets a pre-filled value
            // from the main insurance.
            var _modelVersicherungsbeginnEFI = GetVersicherungsbeginnEFI(_lebenProdukt);
            if (_modelVersicherungsbeginnEFI != null)
            {
                _modelVersicherungsbeginnEFI.AnzeigeText = "Vertragsbeginn";
                _modelVersicherungsbeginnEFI.AddToMitRefLebenProdukt(_modelHauptVersicherungGruppe, ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    GetVorbelegungVersicherungsbeginn(_modelHauptDeckung), setWertInVersicherungsschutz, false);
            }

            var _modelProduktlinieEFI = GetKapitalisierungstarifProduktlinieEfi(VoreinstellungenEfiListe);
            if (_modelProduktlinieEFI != null)
            {
                _modelProduktlinieEFI.AddToMitRefLebenProdukt(_modelHauptVersicherungGruppe, ref _lebenProdukt,
                                                          getWertVersicherungsschutzObj,
                                                          setWertInVersicherungsschutz);
                // The main insurance is fetched again after binding the product line, so the
                // payment-mode checks below see any change the product-line binding made.
                _modelHauptDeckung = _lebenProdukt.GetKaptialbildendeVersicherungHV();
            }

            // Tariff level and payment mode are added before the premium, so the premium limits
            // below are based on the payment mode in force at this point.
            TarifstufeEfiHinzufuegen(_modelHauptVersicherungGruppe, ref _lebenProdukt);
            ZahlweiseEfiHinzufuegen(_modelHauptVersicherungGruppe, ref _lebenProdukt);

            var _modelBruttobeitragEFI = BT_ErfassungsfeldFabrik.InfoDecimalEuroPflicht(VorgabeWert,
                                                                                        "Bruttobeitrag");

            // Gives the starting limits from tariff limits, user, partners and module. Both are
            // overridden below: Min in every case, and Max only for single payment.
            BT_Vorgabewert _modelVorgabewert = new BT_Vorgabewert(_lebenProdukt,
                                                                  TarifBegrenzungen, AktuellerBenutzer,
                                                                  PartnerListe, GetModul(TAA));

            _modelBruttobeitragEFI.Min = _modelVorgabewert.MinWert;
            _modelBruttobeitragEFI.Max = _modelVorgabewert.MaxWert;

            if (_modelHauptDeckung.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                _modelBruttobeitragEFI.Min = _mindestversicherungssumme;
                _modelBruttobeitragEFI.Max = _grenzeFuerVersicherungssummeKapitalwahl;
            }
            else
            {
                // For recurring payments only the minimum is changed; the maximum stays as
                // computed by BT_Vorgabewert.
                _modelBruttobeitragEFI.Min = _mindestbeitrag;
                switch (_modelHauptDeckung.GewuenschteZahlungsweise)
                {
                    case BT_ST_Zahlungsweise.Monatlich_8:
                        // Integer division of the yearly minimum of 300: monthly gives 300 / 12 =
                        // 25, half-yearly 300 / 2 = 150, yearly 300 / 1 = 300. Any other
                        // non-single payment mode keeps the full 300.
                        _modelBruttobeitragEFI.Min = _modelBruttobeitragEFI.Min / _monatlich;
                        break;
                    case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                        _modelBruttobeitragEFI.Min = _modelBruttobeitragEFI.Min / _halbjaehrlich;
                        break;
                    case BT_ST_Zahlungsweise.Jaehrlich_5:
                        _modelBruttobeitragEFI.Min = _modelBruttobeitragEFI.Min / _jaehrlich;
                        break;
                }
            }

            BT_VorgabeArtInfo _modelVorgabeart = BT_VorgabeArtInfo.Create(_lebenProdukt);
            if (_modelVorgabeart != null && _modelVorgabeart.Schluessel == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
            {
                // If the preset input type is gross premium, a default below the minimum is raised
                // to it. For monthly payment a default of 10 becomes 25.
                if (_modelBruttobeitragEFI.StandardWert < _modelBruttobeitragEFI.Min)
                {
                    _modelBruttobeitragEFI.StandardWert = _modelBruttobeitragEFI.Min;
                }
            }
            var _modelVorgabeart2 = BT_VorgabeArtInfo.VorgabeArtText(_lebenProdukt);
            // Both error texts contain the input-type text, the limit formatted with thousands
            // separators and two decimals according to the current culture, and the field unit.
            // The maximum text is only set when a maximum exists.
            _modelBruttobeitragEFI.MinFehlerText = string.Format(LebenBasis.Properties.Resources.FehlerMinWert, _modelVorgabeart2, _modelBruttobeitragEFI.Min.Value.ToString("0,0.00"), _modelBruttobeitragEFI.Einheit);
            if (_modelBruttobeitragEFI.Max.HasValue)
            {
                _modelBruttobeitragEFI.MaxFehlerText = string.Format(LebenBasis.Properties.Resources.FehlerMaxWert, _modelVorgabeart2, _modelBruttobeitragEFI.Max.Value.ToString("0,0.00"), _modelBruttobeitragEFI.Einheit);
            }

            // The premium field is bound with a pre-filled value of 0.
            _modelBruttobeitragEFI.AddToMitRefLebenProdukt(_modelHauptVersicherungGruppe, ref _lebenProdukt, getWertVersicherungsschutzObj, 0, setWertInVersicherungsschutz, false);

            // For a benefit deposit the duration is shown as a read-only field. Otherwise it is
            // entered in months between 12 and 780, that is 1 to 65 years.
            if (_modelHauptDeckung.IstLeistungsdepot()) {
                BT_ErfassungsfeldInfo<int?> _modelDauer = BT_LebenEfiFactory.DauerEfi;
                _modelDauer.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                _modelDauer.AddToMitRefLebenProdukt(_modelHauptVersicherungGruppe, ref _lebenProdukt, GetWertDauerObj, setWertInVersicherungsschutz);

            }
            else {
                var _modelDauerMonate = BT_LebenEfiFactory.DauerinMonateEfi;
                _modelDauerMonate.Min = 12;
                _modelDauerMonate.Max = 780;
                _modelDauerMonate.AddToMitRefLebenProdukt(_modelHauptVersicherungGruppe, ref _lebenProdukt, GetWertDauerObj, setWertInVersicherungsschutz);
            }

            // A premium-payment duration field, also 12 to 780 months, exists only for products
            // that are not benefit deposits.
            if (!_modelHauptDeckung.IstLeistungsdepot())
            {
                var _modelBeitragszahlungsdauerMonate = BT_LebenEfiFactory.BeitragszahlungsDauerinMonatenEfi;
                _modelBeitragszahlungsdauerMonate.Min = 12;
                _modelBeitragszahlungsdauerMonate.Max = 780;
                _modelBeitragszahlungsdauerMonate.AddToMitRefLebenProdukt(_modelHauptVersicherungGruppe, ref _lebenProdukt, GetWertBeitragszhaldauerObj, setWertInVersicherungsschutz);
                if (!berechnenButtonWurdeGedrueckt)
                {
                    // Unless the calculate button row was just written, a value condition is
                    // attached to the group that links the DauerinMonaten field with the
                    // BeitragszahldauerinMonaten field.
                    _modelHauptVersicherungGruppe.AddBedingung(BT_BedingungFabrik.Wert("DauerinMonaten",BT_Vergleich.Ungleich,null,"BeitragszahldauerinMonaten", new[] { new Tuple<string, object>("DauerinMonaten", null) }));
                }
            }

            return _modelHauptVersicherungGruppe;
        }

       


        public override void AktionenVorRechnung()
        {
            //--------------------------------------------------------
            var _modelHauptverscherung = LebenElementarProduktHV;
            //Bezeichnung auf *F or *M bereinigen
            if (_modelHauptverscherung.Bezeichnung != null )
            {
                 // A name ending in "*M" or "*F" loses those last two characters, so "Tarif*F"
                 // becomes "Tarif".
                 if (_modelHauptverscherung.Bezeichnung.EndsWith("*M")
                    || _modelHauptverscherung.Bezeichnung.EndsWith("*F")
                    )
                 {
                     _modelHauptverscherung.Bezeichnung = _modelHauptverscherung.Bezeichnung.Remove(_modelHauptverscherung.Bezeichnung.Length - 2, 2);
                 }
                
            }

            var _ModelHauptversicherungDauerMonate = GetWertDauerinMonate(_modelHauptverscherung);
            var _ModelHauptversicherungBeitragszahlungsdauerMonate = GetWertBeitragszahldauerinMonate(_modelHauptverscherung);
            // Comparing nullable ints is false when either side is null, so the warning only
            // appears when both durations are known. For example, 120 contract months and 144
            // payment months trigger it.
            if (_ModelHauptversicherungDauerMonate < _ModelHauptversicherungBeitragszahlungsdauerMonate)
            {
                Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Warnung, BT_ST_Meldung.BN_Bearbeitung_allgemein,
                    "Die Beitragszahldauer darf nicht länger als Vertragsdauer sein"));
            }

            // The surplus use before benefit is always set to accumulation before the base
            // calculation runs.
            _modelHauptverscherung.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Ansammlung_00;
            
            base.AktionenVorRechnung();

            // After the base calculation, value-account products get an extra hint that limits
            // their use to working-time accounts and partial-retirement contracts.
            if (_modelHauptverscherung.IstWertkonto())
            {
                Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.BN_Bearbeitung_allgemein,
                    "Der EVRIDEX Kapitalisierungstarif kann ausschließlich für die Rückdeckung von Lebensarbeitszeitkonto (Wertkonten) und Altersteilzeitverträge verwendet werden."));
            }
        }
    }
}
