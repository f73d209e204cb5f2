/*
 * Builds the input-field descriptions (BT_ErfassungsfeldInfo trees) for each tab of the
 * serious-illness calculator and writes the values the UI sends back into the product, persons and
 * TAA. GetTabErfassungsfeld picks a tab builder by key, and SetWert walks the returned tree by the
 * same keys to route each group to its setter. Most fields are bound to getter/setter delegates
 * through AddToMitRefLebenProdukt, which work on the shared LebenProdukt. Preset values are edited
 * on a second, lazily created instance of this class (RechnerFuerVoreinstellungen) flagged as the
 * preset calculator, so its product and TAA stay apart from the live offer. Both directions
 * convert any failure into a BT_Exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using Unfall;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.SchwereErkrankung
{
    /// <summary>
    /// Compass(tm) Schnittstelle für Schwere Erkrankung
    /// </summary>
    public class BT_DreadDiseaseRechner : BT_LebenOF
    {
        /// <summary>
        /// Cached second calculator that holds the preset (Voreinstellung) product; created on
        /// first use by RechnerFuerVoreinstellungen and reused for the lifetime of this instance.
        /// </summary>
        private BT_DreadDiseaseRechner m_rechnerFuerVoreinstellungen;

        /// <summary>
        /// holt den DreadDiseaseRechner für die Voreinstellungen
        /// </summary>
        public BT_DreadDiseaseRechner RechnerFuerVoreinstellungen
        {
            get
            {
                // Created only once via the factory and marked as preset calculator, so code that
                // checks IstVoreinstellungBl (for example VorgabeEfiHinzufuegen and
                // GetGruppeVersicherungsschutz) behaves differently on it.
                if (m_rechnerFuerVoreinstellungen == null)
                {
                    m_rechnerFuerVoreinstellungen = BT_LebenFactory.ErstelleDreadDiseaseRechner();
                    m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = true;
                }
                // The current user is copied on every access, not only at creation, so the preset
                // calculator follows a user change on this instance.
                m_rechnerFuerVoreinstellungen.AktuellerBenutzer = AktuellerBenutzer;
                return m_rechnerFuerVoreinstellungen;
            }
        }

        /// <summary>
        /// Initialisiert die Instanzvariablen.
        /// </summary>
        public BT_DreadDiseaseRechner()
        {
            SetModulName();
        }

        /// <summary>
        /// Initialisiert die Instanzvariablen und das als Parameter gelieferte BT_TAA.
        /// </summary>
        public BT_DreadDiseaseRechner(SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA _taa): base(_taa)
        {
            // The base constructor has already taken over _taa at this point, so SetModulName can
            // stamp the module name onto that TAA.
            SetModulName();
        }

        /// <summary>
        /// Sets the logging application name globally and, when a TAA is present, writes the same
        /// module key into it; with the parameterless constructor TAA may still be null, in which
        /// case only the logging name is set.
        /// </summary>
        private void SetModulName()
        {
            string modulSchluessel = Modul.LV_DreadDisease.ToString();
            SYRIVO.Net.Global.Logging.Log4BT.Applikation = modulSchluessel;
            if (TAA != null)
            {
                TAA.Modulname = modulSchluessel;
            }
        }

        /// <summary>
        /// liefert für jeden Reiter die entsprechende Erfassungsfeldinfo
        /// </summary>
        /// <param name="_tabSchluessel">Reiter-Schlüssel aus der Erfassungsfeldinfo,
        /// der dem Parameter GetTabErfassungsfeld übergeben wurde</param>
        /// <param name="_pruefen">True, wenn aus dem GetTabErfassungsfeld heraus
        /// eine Prüfung in der Bipro aufgerufen wird</param>
        /// <returns></returns>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            BT_ErfassungsfeldInfo result = null;
            try
            {
                // Each known tab key yields a new descriptor whose children come from the matching
                // builder; the same keys are expected back in SetWert.
                switch (_tabSchluessel)
                {
                    case "Allgemein":
                        result = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Einstellungen",
                            KindInfos = GetAllgemeinErfassungsfelder(_pruefen)
                        };
                        break;
                    case "AngebotAngebotPlus":
                        // The single tab key "AngebotAngebotPlus" serves two layouts: the compact
                        // page when the TAA is not in AngebotPlus mode and the full AngebotPlus
                        // page otherwise, so the display text differs while the key stays the
                        // same.
                        switch (TAA.IstAngebotPlus())
                        {
                            case false:
                                result = new BT_ErfassungsfeldInfo
                                {
                                    Schluessel = _tabSchluessel,
                                    AnzeigeText = "Angebot",
                                    KindInfos = GetAngebotKompaktErfassungsfelder(_pruefen),
                                    Kennzeichen = BT_Kennzeichen.Rechtsbuendig
                                };
                                break;
                            case true:
                                result = new BT_ErfassungsfeldInfo
                                {
                                    Schluessel = _tabSchluessel,
                                    AnzeigeText = "AngebotPlus",
                                    KindInfos = GetAngebotPlusErfassungsfelder(_pruefen),
                                    Kennzeichen = BT_Kennzeichen.Rechtsbuendig
                                };
                                break;
                        }
                        break;

                    case "Ausgabe":
                        result = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Ausgabe",
                            KindInfos = GetAusgabeErfassungsfelder(_pruefen)
                        };
                        break;
                    case "Antrag":
                        result = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Antrag",
                            Kennzeichen = BT_Kennzeichen.Rechtsbuendig,
                            KindInfos = GetAntragErfassungsfelder(_pruefen)
                        };
                        break;
                    case "Gesundheit":
                        result = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Gesundheit",
                            KindInfos = GetGesundheitErfassungsfelder(_pruefen),
                            Kennzeichen = BT_Kennzeichen.Seitenteilung2zu1 | BT_Kennzeichen.UeberDieGanzeBreite
                        };
                        break;
                    case "Abschluss":
                        result = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Abschluss",
                            KindInfos = GetAbschlussErfassungsfelder(_pruefen)
                        };
                        break;
                }
                // An unknown tab key leaves result null and raises an ArgumentException; it is
                // thrown inside the try block, so the caller receives it wrapped in the
                // BT_Exception below.
                if (result == null)
                {
                    throw new ArgumentException("SYRIVO.Net.BL.LebenOF.Rechner.SchwereErkrankung.GetTabErfassungsfeld: ungültiger _tabSchluessel <" +
                                                _tabSchluessel + ">");
                }
                return result;
            }
            catch (Exception ex)
            {
                // Every exception, including the invalid-key case, is logged in the standard area
                // and rethrown as BT_Exception with the original as inner exception.
                throw new BT_Exception(
                    FehlerBiproDatenUnvollstaendigOderFehlerhaft(
                        BT_LogBereich.Standard, ex),
                    ex);
            }
        }

        /// <summary>
        /// schreibt alle Werte, bspw. aus der bestehenden UI, im Rechnerobjekt
        /// </summary>
        /// <param name="_erfassungInfos">holt bspw. alle UI-Felder des Reiters Eingabe</param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            try
            {
                // A null or empty list is a no-op; in that case the final write through BT_BasisOF
                // is skipped as well.
                if ((_erfassungInfos == null) || (_erfassungInfos.Count < 1)) return;
                // Created before the loop from the same data object so that, after all tabs are
                // handled, it can write the whole list once more against LebenProdukt.
                var basisOF = new BT_BasisOF(Daten);
                foreach (var er in _erfassungInfos)
                {
                    er.SetElternKindBeziehung();
                    string schluessel = er.Schluessel;
                    switch (schluessel)
                    {
                        case "Allgemein":
                            // Expects the tab to carry at least one child (the module expander
                            // built by GetAllgemeinErfassungsfelder) and hands that expander's
                            // children on; with no child the null access ends in the wrapped
                            // exception.
                            SetWertTabEinstellungen(er.KindInfos.FirstOrDefault().KindInfos);
                            break;
                        case "AngebotAngebotPlus":
                            if (!TAA.IstAngebotPlus())
                            {
                                foreach (var eg in er.KindInfos)
                                {
                                    SetWertTabAngebotKompakt(eg.KindInfos);
                                }
                                // Die Schaltflächenzeile der Einstellungsanzeige finden
                                var efiEinstellungsanzeige =
                                    _erfassungInfos.SucheEfiMitAktualisiertenKindInfos("ButtonWeitereEingaben");
                                // The search runs over the whole incoming list, not just this tab,
                                // because the button row can sit elsewhere in the tree; if it is
                                // present the TAA is switched to expert calculation mode.
                                if (efiEinstellungsanzeige != null)
                                {
                                    SetzeBerechnungsmodusAufExperte(TAA);
                                }
                                // The compact path ends here for this tab, so the AngebotPlus
                                // handling below runs only when the TAA is in AngebotPlus mode.
                                continue;
                            }
                            if (!TAA.IstAngebotPlus()) continue;
                            // Person data are written first, so product setters that run
                            // afterwards see the updated insured person.
                            var efiPersonendatenExpander = er.SucheEindeutigenNachkommen("PersonendatenExpander");
                            if (efiPersonendatenExpander != null)
                            {
                                SetWertPersonendaten(efiPersonendatenExpander.KindInfos);
                            }
                            // Each direct child gets its parent links set before SetWertProdukt,
                            // which may search upwards or sideways in the tree.
                            foreach (var erKind in er.KindInfos)
                            {
                                erKind.SetElternKindBeziehung();
                                SetWertProdukt(erKind, LebenProdukt);
                            }
                            break;
                        case "Ausgabe":
                            // Only the first child's children are read, matching a tab that wraps
                            // its fields in one container; the application questions are tidied
                            // afterwards so they fit the new output settings.
                            SetWertTabAusgabe(er.KindInfos.FirstOrDefault().KindInfos);
                            BereinigeAntragsFragen();
                            break;
                        case "Gesundheit":
                            // Health and application tabs share one setter, so both are written
                            // the same way.
                            SetWertAntrag(er.KindInfos);
                            break;
                        case "Antrag":
                            SetWertAntrag(er.KindInfos);
                            break;
                        case "Abschluss":
                            // The closing tab has no special handling here and is delegated to the
                            // base class setter.
                            base.SetWert(er.KindInfos);
                            break;
                    }
                }
                // Runs after all tab-specific setters so the generic handling in BT_BasisOF sees
                // the product in its updated state.
                basisOF.SetWert(_erfassungInfos, LebenProdukt);
            }
            catch (Exception ex)
            {
                throw new BT_Exception(
                    FehlerBiproDatenUnvollstaendigOderFehlerhaft(
                        BT_LogBereich.Standard, ex),
                    ex);
            }
        }

        private void SetWertTabEinstellungen(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if ((_erfassungInfos == null) || (_erfassungInfos.Count < 1)) return;
            foreach (var er in _erfassungInfos)
            {
                er.SetElternKindBeziehung();
                string schluessel = er.Schluessel;
                switch (schluessel)
                {
                    // These three group keys all route their children to the preset setter; any
                    // other key on the settings tab is ignored.
                    case "GruppeBenutzer":
                    case "nld_varx1":
                    case "GruppeVoreinstellungen":
                        foreach (var erKind in er.KindInfos)
                        {
                            SetWertVoreinstellungen(erKind);
                        }
                        break;
                }
            }
        }

        private void SetWertTabAngebotKompakt(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if ((_erfassungInfos == null) || (_erfassungInfos.Count < 1)) return;
            var pr = LebenProdukt;
            // The main insurance is read once before the loop and passed to the birth-date
            // handling, which needs it when the birth date changes.
            var hv = pr.GetHauptVersicherung();
            foreach (var er in _erfassungInfos)
            {
                er.SetElternKindBeziehung();
                string schluessel = er.Schluessel;
                switch (schluessel)
                {
                    // Birth date and occupation belong to the person, not the product; minor
                    // handling may swap the insured person and the customer (both passed by ref)
                    // before the value is written, and a changed birth date then gets extra
                    // treatment on the main insurance.
                    case "GebDat":
                    case "Beruf":
                        var kunde = KundeAlsPerson;
                        var vp = VersichertePerson;
                        SonderbehandlungBeiMinderjaehrigemVP(er, ref vp, ref kunde);

                        setWertPerson(er, vp);
                        SonderbehandlungBeiAenderungGebDat(er, hv);
                        break;
                    default:
                        // Every other compact-page key is treated as an insurance-cover field and
                        // written into the product, which is passed by ref so the setter may
                        // replace it.
                        setWertInVersicherungsschutz(er, ref pr);
                        break;
                }
            }
        }

        private void SetWertVoreinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null) return;
            string schluessel = _erfassungInfo.Schluessel;
            switch (schluessel)
            {
                case "GruppeProgrammeinstellungen":
                    foreach (var efi in _erfassungInfo.KindInfos)
                    {
                        SetWertProgrammeinstellungen(efi);
                    }
                    break;
                // Both groups are written into the preset calculator's product, not into the live
                // one; the preset list collected here is handed over first so that calculator's
                // field builders see the same presets.
                case "GruppeVersicherungsschutz":
                case "GruppeUeberschussbeteiligungInvestmentanlage":
                    VoreinstellungslisteBefuellen(_erfassungInfo);

                    var rechnerVoreinstellung = RechnerFuerVoreinstellungen;
                    rechnerVoreinstellung.VoreinstellungenEfiListe = VoreinstellungenEfiListe;

                    // Fields marked as "do not call setter" are only collected into the preset
                    // list; no value is written into the preset product.
                    if (_erfassungInfo.IstSetterNichtAufrufen())
                    {
                        return;
                    }

                    // The preset main insurance gets its start date re-derived before the child
                    // values are applied, so duration-dependent setters work from the default
                    // start date.
                    var hv = rechnerVoreinstellung.LebenElementarProduktHV;
                    hv.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(hv);
                    var pr = rechnerVoreinstellung.LebenProdukt;
                    foreach (var er in _erfassungInfo.KindInfos)
                    {
                        rechnerVoreinstellung.setWertInVersicherungsschutz(er, ref pr);
                        rechnerVoreinstellung.setWertInUeberschussInvest(er, ref pr);

                        // The occupational-disability scope is a supplementary-insurance value, so
                        // it is also written for the preset calculator's customer as insured
                        // person in the supplementary-insurance part.
                        if (er.Schluessel == "BuzLeistungsumfang")
                        {
                            var kundeAlsVP = rechnerVoreinstellung.KundeAlsPerson;
                            var persVpListe = new Tuple<BT_Produkt, BT_Person>(pr, kundeAlsVP);
                            rechnerVoreinstellung.SetWertFuerPersonInZVS(er, persVpListe);
                        }
                    }
                    break;
                case "GruppeZusaetzlicheAbsicherung":
                    // Supplementary-insurance presets are likewise written into the preset
                    // calculator's product for its insured person, after handing over the preset
                    // list.
                    var rechnerZusatz = RechnerFuerVoreinstellungen;
                    rechnerZusatz.VoreinstellungenEfiListe = VoreinstellungenEfiListe;
                    var prZusatz = rechnerZusatz.LebenProdukt;
                    foreach (var erKind in _erfassungInfo.KindInfos)
                    {
                        rechnerZusatz.SetWertZVS(prZusatz, rechnerZusatz.VersichertePerson, erKind);
                    }
                    break;
                // Unlike the other groups, the manual risk surcharge preset is written on this
                // instance, not on the preset calculator.
                case "GruppeVoreinstellungManuellerRisikozuschlag":
                    foreach (var erKind in _erfassungInfo.KindInfos)
                    {
                        SetWertVoreinstellungenManuellerRisikozuschlag(erKind);
                    }
                    break;
                case "GruppeAngebotsausgabe":
                    // Output presets are written with the preset calculator's product and TAA, so
                    // they do not alter the live offer.
                    VoreinstellungslisteBefuellen(_erfassungInfo);

                    var rechnerVoreinstellung2 = RechnerFuerVoreinstellungen;

                    foreach (var erKind in _erfassungInfo.KindInfos)
                    {
                        SetWertFuerAngebotsausgabe(erKind, rechnerVoreinstellung2.LebenProdukt, rechnerVoreinstellung2.TAA);
                    }
                    break;
            }
        }

        /// <summary>
        /// schreibt alle Werte aus den von GetPersonendatenExpander gelieferten ERFassungslisten in die Bipro
        /// </summary>
        /// <param name="_erfassungInfos">holt bspw. alle UI-Felder des EXPANDERS Personendaten</param>
        protected void SetWertPersonendaten(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if ((_erfassungInfos == null) || (_erfassungInfos.Count < 1)) return;
            foreach (var er in _erfassungInfos)
            {
                er.SetElternKindBeziehung();
                string schluessel = er.Schluessel;
                switch (schluessel)
                {
                    // vp and kunde are reused across all children and passed by ref, so a
                    // replacement made by the minor handling for one field applies to the fields
                    // that follow it.
                    case "GruppeVersichertePerson":
                        var vp = VersichertePerson;
                        var kunde = KundeAlsPerson;
                        foreach (var erKind in er.KindInfos)
                        {
                            SonderbehandlungBeiMinderjaehrigemVP(erKind, ref vp, ref kunde);
                            setWertPerson(erKind, vp);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Diese Methode liefert die definierten Erfassungsfelder des Rechner- bzw.
        /// Tarifierungsmoduls Reiter Angebot Anwendungsfall Kompaktseite.
        /// </summary>
        ///
        /// <param name="_pruefen">wird aus der übergeordneten Methode GetTabErfassungsfeld durchgereicht</param>
        public List<BT_ErfassungsfeldInfo> GetAngebotKompaktErfassungsfelder(bool _pruefen)
        {
            // Technical Compass data on the application are deleted before the compact page is
            // built, so the page starts from the current input only.
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

            var efis = new List<BT_ErfassungsfeldInfo>();
            efis.Add(GetGruppeAngebotKompakt(_pruefen));
            var debugButtons = GetDebugButtonsFuerKompaktseite();
            if (debugButtons != null)
            {
                efis.Add(debugButtons);
            }
            return efis;
        }

        /// <summary>
        /// Die Methode ist Bestandteil der Methode GetAngebotKompaktErfassungsfelder
        /// und liefert die UI-Eingabefelder des Bereichs Versicherungsschutz auf
        /// der Kompaktseite
        /// </summary>
        /// <param name="_pruefen"></param>
        /// <returns></returns>
        private BT_ErfassungsfeldInfo GetGruppeAngebotKompakt(bool _pruefen)
        {
            // Marks that the product page has been visited before the fields are built from
            // LebenProdukt.
            WarSchonAufProdukt = true;
            var pr = LebenProdukt;

            // The order of the Add calls below is the display order of the compact page: person
            // fields, detail part 1, start date, scope, child cover, part 2, sum insured, death
            // cover, part 3, duration, part 4, and finally the calculate button.
            BT_ErfassungsfeldInfo efiKunde =
                BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, KundeAlsPerson);
            GeburtsdatumEfiHinzufuegen(efiKunde, VersichertePerson);
            //Feld, um auszuwählen, ob die versicherte Person weiß, was er arbeitet
            AusgebuebteTaetigkeitEfiHinzufuegen(efiKunde, VersichertePerson, VerkaufsProdukt, AktuellerBenutzer, null,
                false, _pruefen);
            NikotinkonsumFrageHinzufuegen(efiKunde, VersichertePerson);
            AddGruppeDetailsFuerRechnerReiterTeilEins(efiKunde, pr);

            // Versicherungsbeginn
            var vbegEfi = GetVersicherungsbeginnEFI(pr);
            if (vbegEfi != null)
            {
                // Optional fields are added only when their builder returns one; each is bound to
                // the insurance-cover getter and setter and works on the same product reference.
                vbegEfi.AddToMitRefLebenProdukt(efiKunde, ref pr, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            // Neuer EFI: Leistungsumfang
            var nesLeistungsumfangEfi = GetNESLeistungsumfangEFI();
            if (nesLeistungsumfangEfi != null)
            {
                nesLeistungsumfangEfi.AddToMitRefLebenProdukt(efiKunde, ref pr, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            // Erweiterter Schutz bei Kindern (extended cover for children)
            BT_LebenEfiFactory.ErweiterterSchutzKinderEFI.AddToMitRefLebenProdukt(efiKunde, ref pr,
                getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            AddGruppeDetailsFuerRechnerReiterTeilZwei(efiKunde, pr);

            // Feld, um Versicherungssumme festzulegen
            VorgabeWertEfiHinzufuegen(efiKunde, ref pr, _pruefen, "Versicherungssumme", true);

            // Neuer EFI Todesfallschutz
            var nesTodesfallschutzEfi = GetNESTodesfallschutzEfi(pr);
            if (nesTodesfallschutzEfi != null)
            {
                nesTodesfallschutzEfi.AddToMitRefLebenProdukt(efiKunde, ref pr, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }
            AddGruppeDetailsFuerRechnerReiterTeilDrei(efiKunde, pr);

            // Laufzeit einstellen
            var dauerEfi = GetDauerEfi(pr, AktuellerBenutzer);
            if (dauerEfi != null)
            {
                dauerEfi.AddToMitRefLebenProdukt(efiKunde, ref pr, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }
            AddGruppeDetailsFuerRechnerReiterTeilVier(efiKunde, pr);

            // Berechnen-Button
            var benutzer = AktuellerBenutzer;
            // The button row with the calculate button is always appended last, below all groups.
            efiKunde.Add(BT_BasisOF.GetButtonZeile(benutzer));

            return efiKunde;
        }

        /// <summary>
        /// DIe Methode fügt den ersten Teil der Gruppe GruppeDetailsKunde hinzu.
        /// Aufgrund der Größe der Gruppe müssen einige Eingabemöglichkeiten anders anzeigt werden.
        /// Diese Methode ist Teil der Produktübernahme.
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        private void AddGruppeDetailsFuerRechnerReiterTeilEins(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            // Part 1 is skipped entirely when there is no product or no main insurance; parts 2 to
            // 4 do not check this themselves.
            if (_lebenProdukt == null) return;
            if (_lebenProdukt.GetHauptVersicherung() == null) return;

            var gruppe = BT_LebenEfiFactory.GruppeDetailsKunde;
            gruppe.AddKennzeichen(BT_Kennzeichen.Rechtsbuendig);
            // Each part starts from a fresh factory group and appends its part number to the
            // display text; part 1 keeps the factory key, while parts 2 to 4 get distinct keys so
            // the four groups can be told apart.
            gruppe.AnzeigeText += " Teil 1";

            GesellschaftEfiHinzufuegen(gruppe, _lebenProdukt, VoreinstellungenEfiListe);

            _gruppe.Add(gruppe);
            // The visibility rule is applied after the group has been added; parts 1 and 2 pass
            // false and parts 3 and 4 pass true as the last argument.
            GruppeNurBeiEntwicklersichtAnzeigen(gruppe, _lebenProdukt, false);
        }

        /// <summary>
        /// DIe Methode fügt den zweiten Teil der Gruppe GruppeDetailsKunde hinzu.
        /// Aufgrund der Größe der Gruppe müssen einige Eingabemöglichkeiten anders anzeigt werden.
        /// Diese Methode ist Teil der Produktübernahme.
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        private void AddGruppeDetailsFuerRechnerReiterTeilZwei(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            var gruppe = BT_LebenEfiFactory.GruppeDetailsKunde;
            gruppe.AddKennzeichen(BT_Kennzeichen.Rechtsbuendig);
            gruppe.AnzeigeText += " Teil 2";
            // Tariff level, payment frequency and preset type are shown together in part 2; all
            // three work on the product passed by ref.
            gruppe.Schluessel = "GruppeDetailsKundeTeilZwei";

            // Feld, um Tarifstufe einzustellen
            TarifstufeEfiHinzufuegen(gruppe, ref _lebenProdukt);
            // Feld, um Zahlweise einzustellen
            ZahlweiseEfiHinzufuegen(gruppe, ref _lebenProdukt);

            // Feld, um Voreinstellung einzustellen
            VorgabeEfiHinzufuegen(gruppe, ref _lebenProdukt);

            _gruppe.Add(gruppe);
            GruppeNurBeiEntwicklersichtAnzeigen(gruppe, _lebenProdukt, false);
        }

        /// <summary>
        /// DIe Methode fügt den dritten Teil der Gruppe GruppeDetailsKunde hinzu.
        /// Aufgrund der Größe der Gruppe müssen einige Eingabemöglichkeiten anders anzeigt werden.
        /// Diese Methode ist Teil der Produktübernahme.
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        private void AddGruppeDetailsFuerRechnerReiterTeilDrei(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            var gruppe = BT_LebenEfiFactory.GruppeDetailsKunde;
            gruppe.AddKennzeichen(BT_Kennzeichen.Rechtsbuendig);
            gruppe.AnzeigeText += " Teil 3";
            gruppe.Schluessel = "GruppeDetailsKundeTeilDrei";

            // Neuer EFI: Versichert bis Alter
            var nesVersichertBisAlterEfi = GetVersichertBisAlterEfi(_lebenProdukt, VoreinstellungenEfiListe,
                AktuellerBenutzer);
            if (nesVersichertBisAlterEfi != null)
            {
                nesVersichertBisAlterEfi.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt,
                    getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }

            _gruppe.Add(gruppe);
            // Part 3 holds only the "insured up to age" field when the builder returns one;
            // otherwise the group is added empty.
            GruppeNurBeiEntwicklersichtAnzeigen(gruppe, _lebenProdukt, true);
        }

        /// <summary>
        /// DIe Methode fügt den vierten Teil der Gruppe GruppeDetailsKunde hinzu.
        /// Aufgrund der Größe der Gruppe müssen einige Eingabemöglichkeiten anders anzeigt werden.
        /// Diese Methode ist Teil der Produktübernahme.
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        private void AddGruppeDetailsFuerRechnerReiterTeilVier(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            var gruppe = BT_LebenEfiFactory.GruppeDetailsKunde;
            gruppe.AddKennzeichen(BT_Kennzeichen.Rechtsbuendig);
            gruppe.AnzeigeText += " Teil 4";
            gruppe.Schluessel = "GruppeDetailsKundeTeilVier";

            //EFI Beitragszahlungsdauer
            BT_ErfassungsfeldInfo<int?> nesBeitragszahlungsdauerEfi = GetBeitragszahlungsdauerEfi(_lebenProdukt);
            if (nesBeitragszahlungsdauerEfi != null)
            {
                nesBeitragszahlungsdauerEfi.AddToMitRefLebenProdukt(gruppe, ref _lebenProdukt,
                    getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }

            var voreinsListe = VoreinstellungenEfiListe;
            // The dynamic-increase fields receive the preset list, and the final true
            // distinguishes this compact use from the AngebotPlus use, which passes false.
            DynamikEfisHinzufuegen(gruppe, ref _lebenProdukt, voreinsListe, true);

            // Felder der Überschussbeteiligung direkt in diese Gruppe übernehmen
            var gruppeUeberschuss = GetGruppeUeberschussInvestmentanlage(ref _lebenProdukt, voreinsListe, false, false, false);
            if (gruppeUeberschuss != null)
            {
                // Only the children of the profit-participation group are moved over, so those
                // fields appear inside part 4 instead of as a separate group.
                gruppe.KindInfos.AddRange(gruppeUeberschuss.KindInfos);
            }

            _gruppe.Add(gruppe);
            GruppeNurBeiEntwicklersichtAnzeigen(gruppe, _lebenProdukt, true);
        }

        /// <summary>
        /// Die Methode liefert die definierten Erfassungsfelder des Rechner- bzw.
        /// Tarifierungsmoduls Reiter AngebotPlus.
        /// </summary>
        /// <param name="_pruefen">Durchreichung, damit Erfassungsfelder für den
        /// Pflichtfeld-Grafik-Indikator markiert werden.</param>
        public override List<BT_ErfassungsfeldInfo> GetAngebotPlusErfassungsfelder(bool _pruefen = false)
        {
            // Messages from a previous build are cleared so the page shows only messages raised
            // while building it now.
            Meldungen.Clear();
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

            var efis = new List<BT_ErfassungsfeldInfo>();
            var lebenProdukt = LebenProdukt;
            var vp = VersichertePerson;

            BT_ErfassungsfeldInfo efiModul =
                BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, KundeAlsPerson);
            efiModul.Add(GetPersonendatenExpander(_pruefen));
            efiModul.Add(GetGruppeVersicherungsschutz(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen));
            efiModul.Add(GetGruppeUeberschussInvestmentanlage(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen, false, false));

            BT_ErfassungsfeldInfo efiZusatzversicherungen = GetGruppeZusatzversicherungen(vp, _pruefen);
            // The supplementary-insurance group is shown only when it has at least one child;
            // otherwise every supplementary insurance of the insured person is removed from the
            // product, so building the page also changes the product.
            if (efiZusatzversicherungen != null && efiZusatzversicherungen.KindInfos != null && efiZusatzversicherungen.KindInfos.Count > 0)
            {
                efiModul.Add(efiZusatzversicherungen);
            }
            else
            {
                foreach (var zusatzversicherung in lebenProdukt.GetZusatzVersicherungen(vp))
                {
                    lebenProdukt.Elementarprodukt.Remove(zusatzversicherung);
                }
            }

            // The manual risk surcharge group is added after the supplementary insurances and
            // before the button row.
            FuegeGruppeManuellerRisikozuschlagHinzu(lebenProdukt, VersichertePerson, efiModul, _pruefen);

            // Berechnen-Button
            var buttonZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true, false);
            if (buttonZeile != null)
            {
                efiModul.Add(buttonZeile);
            }
            efis.Add(efiModul);

            var debugButtons = GetDebugButtonsFuerAngebotPlusReiter();
            if (debugButtons != null)
            {
                efis.Add(debugButtons);
            }
            return efis;
        }

        /// <summary>
        /// Erstellt die UI-Felder für den Rechner mit dem Reiter Personendaten
        /// </summary>
        /// <param name="_pruefen">Parameter für Prüfen nach Start</param>
        protected BT_ErfassungsfeldInfo GetPersonendatenExpander(bool _pruefen)
        {
            // Anzeige-Gruppe "Personendaten", die die VP-Gruppe enthält
            BT_ErfassungsfeldInfo efiPersonendaten = BT_LebenEfiFactory.PersonendatenExpander;
            efiPersonendaten.AddKennzeichen(BT_Kennzeichen.Rechtsbuendig);
            efiPersonendaten.Add(GetGruppeVersichertePerson(_pruefen));

            return efiPersonendaten;
        }

        protected override BT_ErfassungsfeldInfo GetGruppeVersichertePerson(bool _pruefen)
        {
            var vp = VersichertePerson;
            BT_ErfassungsfeldInfo efiVersichertePerson = BT_LebenEfiFactory.GetGruppeVersichertePersonEFI(vp);
            efiVersichertePerson.AddKennzeichen(BT_Kennzeichen.RechnenBeiWeiter | BT_Kennzeichen.RechnenBeiWeiter);

            //Geburtsdatum VP ohne Vorbelegung
            GeburtsdatumEfiHinzufuegen(efiVersichertePerson, vp);

            //EFIListeBerufsstand je nach Ausübender Tätigkeit zu hinzugefügt
            BerufsstandEfiHinzufuegen(efiVersichertePerson, vp);

            //Feld, um auszuwählen, ob die versicherte Person weiß, was er arbeitet
            AusgebuebteTaetigkeitEfiHinzufuegen(efiVersichertePerson, vp, VerkaufsProdukt, AktuellerBenutzer, null,
                                                false, _pruefen);
            NikotinkonsumFrageHinzufuegen(efiVersichertePerson, vp);

            //Blockiert weitere Berufs einschränkende Abfragen, sofern Großkundschutz nicht erlaubt
            BlockWeitereBerufsangabenHinzufuegen(efiVersichertePerson, LebenProdukt, vp, _pruefen);

            return efiVersichertePerson;
        }

        protected BT_ErfassungsfeldInfo GetGruppeVersicherungsschutz(
            ref BT_Produkt _lebenProdukt,
            List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe,
            bool _pruefen
            )
        {
            var efiVersicherungsschutz = BT_LebenEfiFactory.GetGruppeVersicherungsschutzEfi();
            // Needs a product with a main insurance; the insured person is looked up through the
            // partner list from that main insurance.
            var vp = _lebenProdukt.GetHauptVersicherung().GetVersichertePerson(PartnerListe);

            // Versicherungsbeginn
            var vbegEfi = GetVersicherungsbeginnEFI(_lebenProdukt);
            if (vbegEfi != null)
            {
                vbegEfi.AddToMitRefLebenProdukt(efiVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj,
                                            setWertInVersicherungsschutz);
            }

            // Neuer EFI: Leistungsumfang
            var nesLeistungsumfangEfi = GetNESLeistungsumfangEFI();
            if (nesLeistungsumfangEfi != null)
            {
                nesLeistungsumfangEfi.AddToMitRefLebenProdukt(efiVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj,
                                            setWertInVersicherungsschutz);
            }

            // Erweiterter Schutz bei Kindern (extended cover for children)
            BT_LebenEfiFactory.ErweiterterSchutzKinderEFI.AddToMitRefLebenProdukt(efiVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj,
                                setWertInVersicherungsschutz);

            TarifstufeEfiHinzufuegen(efiVersicherungsschutz, ref _lebenProdukt);
            ZahlweiseEfiHinzufuegen(efiVersicherungsschutz, ref _lebenProdukt);
            // Feld, um Voreinstellung einzustellen
            VorgabeEfiHinzufuegen(efiVersicherungsschutz, ref _lebenProdukt);

            // Feld, um Versicherungssumme festzulegen
            VorgabeWertEfiHinzufuegen(efiVersicherungsschutz, ref _lebenProdukt, _pruefen);

            // Neuer EFI Todesfallschutz
            var nesTodesfallschutzEfi = GetNESTodesfallschutzEfi(_lebenProdukt);
            if (nesTodesfallschutzEfi != null)
            {
                nesTodesfallschutzEfi.AddToMitRefLebenProdukt(efiVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj,
                                            setWertInVersicherungsschutz);
            }

            // Beitragsdepot
            BeitragsdepotEfisHinzufuegen(efiVersicherungsschutz, ref _lebenProdukt);

            EintrittsalterVPEfiHinzufuegen(efiVersicherungsschutz, _lebenProdukt);

            // Neuer EFI: Versichert bis Alter
            var nesVersichertBisAlterEfi = GetVersichertBisAlterEfi(_lebenProdukt, _voreinstellungenEfiListe, AktuellerBenutzer);
            if (nesVersichertBisAlterEfi != null)
            {
                // In the preset calculator this field is also flagged for the output tab.
                if (IstVoreinstellungBl)
                {
                    nesVersichertBisAlterEfi.AddKennzeichen(BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe);
                }
                nesVersichertBisAlterEfi.AddToMitRefLebenProdukt(efiVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj,
                                            setWertInVersicherungsschutz);
            }

            //EFI Dauer
            var nesDauerEfi = GetDauerEfi(_lebenProdukt, AktuellerBenutzer);
            if (nesDauerEfi != null)
            {
                nesDauerEfi.AddToMitRefLebenProdukt(efiVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj,
                                            setWertInVersicherungsschutz);
            }

            //EFI Beitragszahlungsdauer
            BT_ErfassungsfeldInfo<int?> nesBeitragszahlungsdauerEfi = GetBeitragszahlungsdauerEfi(_lebenProdukt);
            if (nesBeitragszahlungsdauerEfi != null)
            {
                nesBeitragszahlungsdauerEfi.AddToMitRefLebenProdukt(efiVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj,
                                            setWertInVersicherungsschutz);
            }

            DynamikEfisHinzufuegen(efiVersicherungsschutz, ref _lebenProdukt, VoreinstellungenEfiListe, false);

            var meldungEingabe = new List<IBT_Meldung>();

            var efiBUZJN = BT_LebenEfiFactory.BUZJNEfi;
            efiBUZJN.AnzeigeText = "Beitragsbefreiung bei Berufsunfähigkeit";
            // Checks whether occupational-disability premium waiver may be captured for this
            // product and person; any reason for refusal is collected into meldungEingabe.
            bool buzErlaubt = BuzErlaubtFuerErfassung(_lebenProdukt, vp, meldungEingabe);

            // Beitragsbefreiung bei Berufsunfähigkeit
            if (!buzErlaubt)
            {
                // When the waiver is not allowed, the field becomes display-only with no setter,
                // not mandatory, defaulting to false, and any existing waiver cover for the person
                // is deleted from the product.
                efiBUZJN.AddNurAnzeigeUndKeinSetter();
                efiBUZJN.PflichtFeld = false;
                efiBUZJN.StandardWert = false;
                BT_ZVS_Buz.LoescheBuz(_lebenProdukt, vp);
            }

            //Falls durch Prüfung eine Meldung erstellt wird, weil die Kombination unbzw. unsinnig ist, die Meldung hinzufügen
            if (meldungEingabe.Count() > 0)
            {
                // Only the first collected message is attached to the field, even if the check
                // produced several.
                efiBUZJN.AddMeldung(meldungEingabe.FirstOrDefault());
            }

            efiBUZJN.AddToMitRefLebenProdukt(efiVersicherungsschutz, ref _lebenProdukt,
                                              getWertVersicherungsschutzObj, setWertInVersicherungsschutz);

            // Änderung am Produkt nötig, wenn die Beitragsbefreiung versichert ist
            if (_lebenProdukt.HatBuzB(this.AlleBuzAuspraegungen, vp))
            {
                // A product with premium waiver for this person is marked in the technical data as
                // changed.
                TechnischeDaten.SetzeWertZuSchluessel("AenderungProdukt", "true");

            }

            MeldungZuGesellschaftEfiHinzufuegen(efiVersicherungsschutz, _lebenProdukt);

            return efiVersicherungsschutz;
        }

        protected internal override BT_ErfassungsfeldInfo GetGruppeZusatzversicherungen(BT_Person _person, bool _pruefen)
        {
            BT_Produkt lebenProdukt = LebenProdukt;
            // Returns null when the person, the product or its main insurance is missing.
            if (_person == null || lebenProdukt == null) return null;
            if (lebenProdukt.GetHauptVersicherung() == null) return null;
            // ggf. hinzufügen für Arbeitskraft
            var versicherungArbeitskraft =
                lebenProdukt.HatArbeitskraftAbsicherung(AlleBuzAuspraegungen, _person);

            // ZVS für Arbeitskraft feststellen
            BT_ErfassungsfeldInfo efizusaetzlicheAbsicherung;
            IEnumerable<BT_AuswahlEintrag<string>> artenArbeitskraftZVS;

            // ZVS für Produkt feststellen
            if (VersichertePerson != null && _person.PartnerID.Equals(VersichertePerson.PartnerID))
            {
                // The group is built only for the insured person, matched by PartnerID; any other
                // person yields null.
                efizusaetzlicheAbsicherung = BT_LebenEfiFactory.GruppeZusaetzlicheAbsicherung;
                artenArbeitskraftZVS = BT_ZVSInfo.ZVSErlaubt(lebenProdukt, TarifBegrenzungen);
            }
            else
            {
                // Callers treat null and an empty group alike: they omit the group and remove
                // existing supplementary insurances.
                return null;
            }

            // neu hinzufügen den EFI für Arbeitskraftabsicherung hinzufügen
            if (versicherungArbeitskraft)
            {
                // Without work-capacity protection the group is returned without children, which
                // callers also count as "no supplementary insurance".
                efizusaetzlicheAbsicherung.Add(
                GetGruppeAbsicherungArbeitskraft(_person, lebenProdukt, artenArbeitskraftZVS.ToList()));
            }


            return efizusaetzlicheAbsicherung;
        }

        /// <summary>
        /// Fügt die Eingabemöglichkeit für die Vorgabe zum gegebenen UI-Bereich hinzu.
        /// Es kommt drauf an, wie die Tarifierung des jeweiligen Produkts aufgebaut ist.
        /// </summary>
        /// <param name="_gruppe">Eingabebereich der gegebenen Eingabemaske, in den der Bereich
        /// zum Einstellen der Versicherungsrente hinzugefügt werden soll</param>
        /// <param name="_produkt">Produkt, damit evtl. werteabhängige Anpassungen vorgenommen werden</param>
        protected override void VorgabeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _produkt)
        {
            // The preset calculator gets no preset-type field, and a null product adds nothing.
            if (IstVoreinstellungBl)
            {
                return;
            }
            if (_produkt == null)
            {
                return;
            }
            // The available preset types depend on whether a premium deposit is allowed for this
            // product.
            var auswahlTexteZurVorgabeArt = BT_VorgabeArtInfo.VorgabeListeSchwereErkrankung(BeitragsdepotErlaubt(_produkt));

            // With at least one type a combo box is added; if the list is empty, no field is shown
            // and the product is filled with an empty preset key instead.
            if (auswahlTexteZurVorgabeArt.Any())
            {
                var efiVorgabe = BT_ErfassungsfeldFabrik.InfoComboBoxUpdate("VorgabeArt", "Vorgabe", auswahlTexteZurVorgabeArt.ToList());
                // Sum insured is the default selection, so a fresh offer is calculated from the
                // sum insured.
                efiVorgabe.StandardWert = BT_VorgabeArtInfo.VersicherungssummeNES.Schluessel;
                efiVorgabe.AddToMitRefLebenProdukt(_gruppe, ref _produkt, getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
                
            }
            else
            {
                //in diesem Fall wurde die Vorgabe via Konfiguration ausgeschaltet, daher Berechnung durchführen
                BT_VorgabeArtInfo.FuelleBipro("", _produkt);
            }
            
        }

        public override List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool _pruefen)
        {
            List<BT_ErfassungsfeldInfo> efis = BT_BasisOF.GetExpanderListeModulUeberschrift(BT_Basis.GetModul(Daten), false);

            var nur1GroupBenutzerSteuerung = BT_BasisOF.GetGruppeBenutzersteuerung();
            nur1GroupBenutzerSteuerung.Add(GetGruppeProgrammeinstellungen(_pruefen));
            // The user-control group (containing the program settings) and the presets group are
            // appended to the first module expander; SetWertTabEinstellungen later reads the
            // values back from that expander's children.
            var efisKindGruppeBenutzersteuerung = new List<BT_ErfassungsfeldInfo>
            {
                nur1GroupBenutzerSteuerung,
                GetGruppeVoreinstellungen(_pruefen)
            };
            // UI
            efis.FirstOrDefault().KindInfos.AddRange(efisKindGruppeBenutzersteuerung);

            return efis;
        }

        protected override BT_ErfassungsfeldInfo GetGruppeProgrammeinstellungen(bool _pruefen)
        {
            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GruppeProgrammeinstellungen;
            // Each settings field is bound to the program-settings getter and setter, while the
            // risk-surcharge preset uses its own pair.
            BT_LebenEfiFactory.EinstiegAngebotPlusEFI(AktuellerBenutzer, TAA).AddTo(gruppe, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);
            BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler).AddTo(gruppe, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);

            BT_LebenEfiFactory.GetScanAntraegeVoreinstellungEfi(AktuellerVermittlerEmailadresse, Voreinstellungsdaten, Programmeinstellung).AddTo(gruppe, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);

            BT_LebenEfiFactory.VoreinstellungManuellerRisikozuschlagEFI.AddTo(gruppe, GetWertVoreinstellungenManuellerRisikozuschlag, SetWertVoreinstellungenManuellerRisikozuschlag);

            //Ausgabe der Meldungen, die aufgrund von fehlenden Antragsdaten beim begleiteten Verkauf anzuzeigen sind
            BT_BasisOF.FuegeBlockUnvollstaendigeAntragsdatenfuerSchnellerePolicierungHinzu(gruppe, Programmeinstellung, TAA);
            return gruppe;
        }

        protected override BT_ErfassungsfeldInfo GetGruppeVoreinstellungen(bool _pruefen)
        {
            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GruppeVoreinstellungen;
            // All preset groups are built from the preset calculator's product, so editing presets
            // never touches the live offer.
            var rechner = RechnerFuerVoreinstellungen;
            BT_Elementarprodukt hv = rechner.LebenElementarProduktHV;
            var lebenProduktBL = rechner.LebenProdukt;
            // The preset main insurance gets its default start date before the cover fields are
            // built, matching what SetWertVoreinstellungen does when values come back.
            hv.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(hv);

            // No preset list is passed here, since these fields define the presets themselves.
            BT_ErfassungsfeldInfo efiGruppeVersicherungsschutz = rechner.GetGruppeVersicherungsschutz(ref lebenProduktBL, null, _pruefen);
            if (efiGruppeVersicherungsschutz != null)
            {
                gruppe.Add(efiGruppeVersicherungsschutz);
            }

            BT_ErfassungsfeldInfo efiGruppeUeberschussInvestmentanlage = rechner.GetGruppeUeberschussInvestmentanlage(ref lebenProduktBL, null, _pruefen, false, false);
            // The profit-participation group is added only when it has fields.
            if (efiGruppeUeberschussInvestmentanlage != null && efiGruppeUeberschussInvestmentanlage.KindInfos.Count > 0)
            {
                gruppe.Add(efiGruppeUeberschussInvestmentanlage);
            }

            BT_ErfassungsfeldInfo efiGruppeZusatzversicherungen = rechner.GetGruppeZusatzversicherungen(rechner.VersichertePerson, _pruefen);
            if (efiGruppeZusatzversicherungen != null && efiGruppeZusatzversicherungen.KindInfos != null && efiGruppeZusatzversicherungen.KindInfos.Count > 0)
            {
                gruppe.Add(efiGruppeZusatzversicherungen);
            }
            else // Ohne erfassbare Zusatzversicherungen werden alle vorhandenen Zusatzversicherungen entfernt
            {
                // With no capturable supplementary insurances, those already in the preset product
                // are removed, keeping the preset product in line with the page as in
                // GetAngebotPlusErfassungsfelder.
                List<BT_Elementarprodukt> zusatzversicherungenDieZuEntfernenSind = lebenProduktBL.GetZusatzVersicherungen(rechner.VersichertePerson);
                foreach (var itemZusatzversicherungenDieZuEntfernenSind in zusatzversicherungenDieZuEntfernenSind)
                {
                    lebenProduktBL.Elementarprodukt.Remove(itemZusatzversicherungenDieZuEntfernenSind);
                }
            }

            // The output-settings group is built from the preset calculator with the "Allgemein"
            // tab key, followed by the reset button row when one is returned.
            gruppe.Add(GetGruppeAngebotsausgabe(rechner, null, "Allgemein"));
            // Button zuruecksetzen
            var efiZurueckSetzen = GetButtonZeileZuruecksetzen();
            if (efiZurueckSetzen != null)
            {
                gruppe.Add(efiZurueckSetzen);
            }

            return gruppe;
        }
    }

}
