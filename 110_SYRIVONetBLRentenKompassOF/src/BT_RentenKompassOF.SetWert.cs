/*
 * Writes values from a tree of input-field entries (tabs, then expanders, groups and fields) into
 * the customer, partner, child and preset models and into the private, basis and subsidy pension
 * calculators. SetWert is the entry point: it first decides whether the stored results of all
 * three calculators must be cleared, then walks each tab and hands its expander's children to a
 * tab-specific writer chosen by key. The writers dispatch further by group and field key, and
 * unknown keys fall through to the life-insurance layer BlLebenOF. Writers that change data
 * relevant to the pension provision set the shared flag VersorgungNeuBerechnen. SetWert resets
 * this flag before the walk and reads it once afterwards to trigger a single net and provision
 * recalculation.
 */
using SYRIVO.Net.BL.AngestellteOed;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenOF.Rechner.BasisRente;
using SYRIVO.Net.BL.LebenOF.Rechner.PrivateRente;
using SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.RentenKompassOF
{
    /// <summary>
    /// Die Schnittstelle von Oberflächen Aktionen und der Fachlichkeit zur Rentenberatung.
    /// </summary>
    public partial class BT_RentenKompassOF : SYRIVO.Net.BL.RentenKompass.BT_RentenKompass, Basis.IBT_Oberflaechensteuerung, IBT_Zentator, IBT_Druck
    {
        #region Schlüssel der Erfassungsfelder

        /// <summary>
        /// Each key is compared with the Schluessel of an incoming entry to pick the branch that
        /// writes it; a changed key silently sends that entry to the default branch instead.
        /// </summary>
        private const string IDC_GruppeAusgabe = "GruppeAngebotsausgabe";
        private const string IDC_GruppeProgrammeinstellungen = "GruppeProgrammeinstellungen";
        private const string IDC_Inflationsbetrachtung = "Inflationsbetrachtung";
        private const string IDC_Inflationsrate = "Inflationsrate";
        private const string IDC_SteigerungGrv = "SteigerungGrv";
        private const string IDC_ProfiAuswahlDepots = "ProfiAuswahlDepots";
        private const string IDC_SteuersatzRente = "SteuersatzRente";
        private const string IDC_GruppeKunde = "GruppeKunde";
        private const string IDC_GruppeEhegatte = "GruppeEhegatte";
        private const string IDC_GruppeSteuerdaten = "GruppeSteuerdaten";
        private const string IDC_GruppeKinder = "GruppeKinder";
        private const string IDC_GruppeBesoldung = "GruppeBesoldung";
        private const string IDC_GruppeEinkommenAngOeD = "GruppeEinkommenAngOeD";
        private const string IDC_GebDat = "GebDat";
        private const string IDC_GebDatPartner = "GebDatPartner";
        private const string IDC_Berufsstand = "Berufsstand";
        private const string IDC_Familienstand = "Familienstand";
        private const string IDC_AnzahlKinder = "AnzahlKinder";
        private const string IDC_EinkommenBruttoJahr = "EinkommenBruttoJahr";
        private const string IDC_AnzahlGehaelter = "AnzahlGehaelter";
        private const string IDC_Bundesland = "Bundesland";
        private const string IDC_Steuerberechnung = "Steuerberechnung";
        private const string IDC_Vorsorgeaufwendungen = "Vorsorgeaufwendungen";
        private const string IDC_KinderZuordnung = "KinderZuordnung";
        private const string IDC_GruppeBedarfsermittlung = "GruppeBedarfsermittlung";

        #endregion

        #region SetWert

        /// <summary>
        /// Setzt die angegebenen Werte in die zugehörigen Datenmodelle bzw. Objekte
        /// </summary>
        /// <param name="_tabInfos">Die Tabellen/Expander oder Erfassungsfelder an sich, die zu setzen sind-</param>
        public void SetWert(List<BT_ErfassungsfeldInfo> _tabInfos)
        {
            // A null list is rejected, but an empty list passes: nothing is cleared, no tab is
            // written, and no recalculation runs because the flag stays false.
            if (_tabInfos == null) throw new ArgumentNullException("_tabInfos", "SetWert benötigt EFI-Liste.");

            // Clearing runs before any value is written, so it is decided from the incoming
            // entries alone; one updated tab among the four content tabs clears the results of all
            // three calculators.
            if (MussGeloeschtWerden(_tabInfos)) LoescheErgebnisAllerRechner();

            // The flag is reset here so that only the writers called in this pass can request the
            // recalculation at the end.
            VersorgungNeuBerechnen = false;
            foreach (var efi in _tabInfos.Where(x => x != null))   // Aus irgendeinem der vielen schönen Gründe, kann eine Null in _tabinfos enthalten sein.
            {
                // A table group without children is skipped; groups after it in the list are
                // still written.
                if (efi.KindInfos.Count() == 0) continue;
                // The tab entry's parent links are set before its children are read.
                efi.SetElternKindBeziehung();
                var _expanderInfo = efi.KindInfos.First();    // Im Tabellen/Expander-EFI ist immer nur ein EFI enthalten, dieses ist der Expander

                switch (efi.Schluessel)
                {
                    case "Allgemein":
                        SetWertAllgemein(_expanderInfo.KindInfos);
                        break;
                    case "Personen":
                        SetWertTabPersonen(_expanderInfo.KindInfos);
                        break;
                    case "Bedarf":
                        SetWertTabBedarf(_expanderInfo.KindInfos);
                        break;
                    case "AngebotAngebotPlus":
                        SetWertTabProdukt(_expanderInfo.KindInfos);
                        break;
                    case IDC_GruppeAusgabe:
                        // The output group and every unknown tab key get the same treatment: the
                        // whole tab entry, not its expander's children, is wrapped in a new
                        // one-element list and passed to the life-insurance layer.
                        BlLebenOF.SetWert(new List<BT_ErfassungsfeldInfo> { efi });
                        break;
                    default:
                        BlLebenOF.SetWert(new List<BT_ErfassungsfeldInfo> { efi });
                        break;

                }
            }

            // Runs at most once per call, after every tab has been written, however many fields
            // asked for it.
            if (VersorgungNeuBerechnen) BerechneNettoUndVersorgung();
        }

        /// <summary>
        /// Returns true as soon as one non-null tab with one of the four content keys reports an
        /// update; tabs with other keys never trigger clearing, and a null list yields false.
        /// </summary>
        private bool MussGeloeschtWerden(List<BT_ErfassungsfeldInfo> _tabInfos)
        {
            if (_tabInfos != null)
            {
                foreach (var efi in _tabInfos.Where(x => x != null).Where(x => x.Schluessel == "Allgemein"
                    || x.Schluessel == "Personen"
                    || x.Schluessel == "Bedarf"
                    || x.Schluessel == "AngebotAngebotPlus"))
                {
                    if (SYRIVO.Net.BL.LebenOF.BT_LebenOF.HatAktualisierung(efi)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the stored result of the private, basis and subsidy calculators and marks that
        /// no current calculation exists.
        /// </summary>
        private void LoescheErgebnisAllerRechner()
        {
            BT_Basis.LoescheTAAErgebnis(PrivatRechner.TAA);
            BT_Basis.LoescheTAAErgebnis(BasisRechner.TAA);
            BT_Basis.LoescheTAAErgebnis(ZulagenRechner.TAA);
            HatAktuellGerechnet = false;
        }

        
        /// <summary>
        /// Null or empty input returns at once, which also ends the recursion below when a group
        /// has no children.
        /// </summary>
        private void SetWertAllgemein(List<BT_ErfassungsfeldInfo> _expanderInfos)
        {
            if (_expanderInfos == null || _expanderInfos.Count < 1) return;

            foreach (var efi in _expanderInfos)
            {
                efi.SetElternKindBeziehung();
                switch (efi.Schluessel)
                {
                    case IDC_GruppeProgrammeinstellungen:
                        SetWertProgrammeinstellungen(efi);
                        break;
                    case BT_AngestellteOedOF.IDC_GruppeBenutzer:
                    // For the user group or this key, the children of every entry in the same list
                    // are walked again through this method, not only those of the matching entry,
                    // so the nested groups are dispatched by their own keys.
                    case "nld_varx1":
                        foreach (var efiGruppe in _expanderInfos)
                        {
                            SetWertAllgemein(efiGruppe.KindInfos);
                        }
                        break;
                    case BT_AngestellteOedOF.IDC_GruppeVoreinstellungen:
                        SetWertVoreinstellungen(efi);
                        break;
                    default:
                        break;
                }


            }

        }

       

        /// <summary>
        /// Writes each child of the programme-settings group in list order, one field at a time.
        /// </summary>
        private void SetWertProgrammeinstellungen(BT_ErfassungsfeldInfo _efi)
        {
            foreach (var efi in _efi.KindInfos)
            {
                SetWertProgrammeinstellung(efi);
            }
        }

        private void SetWertProgrammeinstellung(BT_ErfassungsfeldInfo _efi)
        {
            switch (_efi.Schluessel)
            {
                case IDC_Inflationsbetrachtung:
                    // The inflation switch goes to the programme settings only when they exist,
                    // but always to the preset data, so the preset reflects it even without
                    // programme settings.
                    bool? flagBewertung = _efi.WertBool();
                    if (Programmeinstellung != null) Programmeinstellung.Inflationsbetrachtung = flagBewertung;
                    Voreinstellungsdaten.Inflationsbetrachtung = flagBewertung;
                    break;
                case IDC_Inflationsrate:
                    // Inflation rate and statutory pension increase are stored on the customer's
                    // analysis data, not in the programme settings; an empty field writes null.
                    AnalysePartnerDatenKunde.Inflationsrate = _efi.WertDezimal();
                    break;
                case IDC_SteigerungGrv:
                    AnalysePartnerDatenKunde.SteigerungGrv = _efi.WertDezimal();
                    break;
                default:
                    // Every other setting is passed to both the life-insurance layer and the basis
                    // layer, which each pick out the keys they handle.
                    BlLebenOF.SetWertProgrammeinstellungen(_efi);
                    BT_BasisOF.SetWertProgrammeinstellungen(_efi, Programmeinstellung);
                    break;
            }
        }

        /// <summary>
        /// Merges the incoming preset fields into VoreinstellungenEfiListe by key: a known key is
        /// replaced, or merged for the depot table, and an unknown key is appended.
        /// </summary>
        private void SetWertVoreinstellungen(BT_ErfassungsfeldInfo _gruppeVoreinstellungen)
        {
            if (_gruppeVoreinstellungen == null) throw new ArgumentNullException("_gruppeVoreinstellungen", "SetWertVoreinstellungen benötigt Efi");

            foreach (var efi in _gruppeVoreinstellungen.KindInfos)
            {
                // Matching is by Schluessel only, so with duplicate keys in the stored list only
                // the first match is updated.
                var index = VoreinstellungenEfiListe.FindIndex(x => x.Schluessel == efi.Schluessel);
                if (index > -1)
                {
                    if (efi.Schluessel == IDC_ProfiAuswahlDepots)
                    {
                        var efiInListe = VoreinstellungenEfiListe.ElementAt(index);
                        SetPadInVoreinstellungen(efi, efiInListe);
                    }
                    else
                    {
                        // Pad's können nicht einfach überschrieben werden, da sonst weitere vorhandene Fonds gelöscht würden
                        VoreinstellungenEfiListe[index] = efi;   // Ersetzen wird benötigt, da die EFI so in die Logik- und Persistenzschicht geschickt wird 
                    }
                }
                else
                {
                    // Eine Voreinstellung der Kundeneingabe entspricht dem Zustand der Programmeinstellungen bei Aufruf der Kundeneingabe. Daher darf hier nicht in die Programmeinstellungen geschrieben werden.
                    VoreinstellungenEfiListe.Add(efi);
                }

                // Steuersatz wird bei Privatrente aus Voreinstellungen gelesen
                if (efi.Schluessel == IDC_SteuersatzRente)
                {
                    // A rate field with no numeric value gives 30; otherwise the entered number is
                    // used as is.
                    Steuersatz = efi.WertZahl() ?? 30;
                }
            }

            // The merged list is handed to the three calculators only after all fields are
            // processed, so each sees the complete preset state.
            PrivatRechner.VoreinstellungenEfiListe = VoreinstellungenEfiListe;
            BasisRechner.VoreinstellungenEfiListe = VoreinstellungenEfiListe;
            ZulagenRechner.VoreinstellungenEfiListe = VoreinstellungenEfiListe;
        }

        /// <summary>
        /// Merges a table in two levels: rows are matched by key and missing rows are appended
        /// whole; inside a matched row each cell is replaced by key or appended. Stored rows and
        /// cells missing from the incoming table are kept.
        /// </summary>
        private void SetPadInVoreinstellungen(BT_ErfassungsfeldInfo _tabellePad, BT_ErfassungsfeldInfo _tabellePadInListe)
        {
            foreach (var zeile in _tabellePad.KindInfos)
            {
                // Find returns null when no stored row has this key, which selects the append
                // branch.
                var zeileInListe = _tabellePadInListe.KindInfos.Find(x => x.Schluessel == zeile.Schluessel);

                if (zeileInListe == null)
                {
                    _tabellePadInListe.Add(zeile);
                }
                else
                {
                    foreach (var efi in zeile.KindInfos)
                    {
                        var index = zeileInListe.KindInfos.FindIndex(x => x.Schluessel == efi.Schluessel);
                        if (index > -1)
                        {
                            zeileInListe.KindInfos[index] = efi;
                        }
                        else
                        {
                            zeileInListe.Add(efi);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches each group of the persons tab to the writer for the customer, the spouse or
        /// partner, tax data, children, civil-servant salary or public-sector income; unknown
        /// groups are ignored.
        /// </summary>
        private void SetWertTabPersonen(List<BT_ErfassungsfeldInfo> _expanderInfos)
        {
            if (_expanderInfos == null) throw new ArgumentNullException("_expanderInfos", "SetWertTabPersonen benötigt EFI-Liste");

            foreach (var gruppe in _expanderInfos)
            {
                gruppe.SetElternKindBeziehung();
                switch (gruppe.Schluessel)
                {
                    case IDC_GruppeKunde:
                        foreach (var efi in gruppe.KindInfos)
                        {
                            SetWertPerson(efi, Kunde);
                        }
                        break;

                    case IDC_GruppeEhegatte:
                        foreach (var efi in gruppe.KindInfos)
                        {
                            SetWertPerson(efi, EhegatteBzwLebenspartner);
                        }
                        break;
                    case IDC_GruppeSteuerdaten:
                        foreach (var efi in gruppe.KindInfos)
                        {
                            SetWertSteuerdaten(efi, Kunde);
                        }
                        break;
                    case IDC_GruppeKinder:
                        // A child's position in the group's children is its index for the subsidy
                        // calculator, so the first child group is index 0, the second index 1.
                        var index = 0;
                        foreach (var efiGruppeKinder in gruppe.KindInfos)
                        {
                            SetWertKinder(efiGruppeKinder, index);
                            index++;
                        }
                        break;
                    case IDC_GruppeBesoldung:
                        // The update check runs before the new salary data is written, so the
                        // statutory provision and the needs calculation are reset first and then
                        // rebuilt from the new values.
                        if (BT_LebenOF.HatAktualisierung(gruppe))
                        {
                            LoescheBeamtenGesetzlicheAltersVersorgung();
                            ResetBedarfsrechnung();
                        }

                        foreach (var efiGruppeBesoldung in gruppe.KindInfos)
                        {
                            BT_BeamtenEfis.SetWertBesoldungsdaten(efiGruppeBesoldung, Kunde);
                        }
                        break;
                    case IDC_GruppeEinkommenAngOeD:
                        foreach (var efiGruppeEinkommenAngOeD in gruppe.KindInfos) BT_AngestellteOedOF.SetWertEinkommenAngOeD(efiGruppeEinkommenAngOeD, Kunde);
                        // Here the income is written first and the recalculation is only requested
                        // when the group reports an update.
                        if (BT_LebenOF.HatAktualisierung(gruppe))
                        {
                            VersorgungNeuBerechnen = true;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes one person field by key; the person must be a BT_Person, otherwise an
        /// ArgumentException is thrown before any value changes.
        /// </summary>
        private void SetWertPerson(BT_ErfassungsfeldInfo _efi, object _person)
        {
            if (_efi == null) throw new ArgumentNullException("_efi", "SetWertPerson benötigt EFI");
            var person = _person as BT_Person;
            if (person == null) throw new ArgumentException("SetWertPerson benötigt gültige Person");

            switch (_efi.Schluessel)
            {
                case IDC_GebDat:
                {
                    // The old birth date is kept both to restore the person between calculator
                    // calls and to measure how far the date moved.
                    var start = person.Geburtsdatum_DateTime;

                    //Die setWertPersonObj() Methode aendert das Geburtsdatum des Kunden, da die Methode allerdings in einigen Berechnungen aufgerufen wird, die das GebDat nicht verändern wollen, muessen die entsprechenden Geburtsdaten wiederhergestellt werden
                    PrivatRechner.setWertPersonObj(_efi, person);
                    person.Geburtsdatum_DateTime = start;

                    BasisRechner.setWertPersonObj(_efi, person);
                    person.Geburtsdatum_DateTime = start;

                    // No restore follows this last call, so the person keeps the birth date that
                    // this call leaves behind.
                    ZulagenRechner.setWertPersonObj(_efi, person);

                    var end = _efi.WertDatum();

                    // When the desired start is tied to the statutory regular age it is not
                    // shifted here; otherwise a fixed desired start moves by the same span as the
                    // birth date.
                    if (AnalysePartnerDatenKunde.GewuenschterRentenbeginnVorgabe !=
                        BT_ST_RentenBeginn.GrvRegelalter)
                    {
                        if (AnalysePartnerDatenKunde.GewuenschterRentenbeginn_DateTime != null && start != null && end != null)
                        {
                            // The shift needs the old date, the new date and a desired start; if
                            // any is null nothing moves. Example: a birth date set 92 days later
                            // moves the desired pension start 92 days later as well.
                            var diffBzgl67 = end.Value - start.Value;
                            var rentenBeginn = AnalysePartnerDatenKunde.GewuenschterRentenbeginn_DateTime.Value;
                            AnalysePartnerDatenKunde.GewuenschterRentenbeginn_DateTime = rentenBeginn.Add(diffBzgl67);
                        }
                    }

                    // A changed birth date invalidates the stored civil-servant statutory
                    // provision.
                    LoescheBeamtenGesetzlicheAltersVersorgung();
                    break;
                }
                case IDC_GebDatPartner:
                    // The partner's birth date is written straight to the person, without the
                    // calculators and without shifting the desired pension start.
                    person.Geburtsdatum_DateTime = _efi.WertDatum();
                    break;

                case IDC_Berufsstand:
                    LoescheBeamtenGesetzlicheAltersVersorgung();
                    var berufsstand = _efi.WertText();
                    // An employment object is created if missing so that the later write of
                    // Besoldungsdaten has an object to write to.
                    if (person.Berufstaetigkeit == null)
                    {
                        person.Berufstaetigkeit = new BT_Berufstaetigkeit();
                    }
                    BT_BerufsstandInfo.FuelleBipro(berufsstand, person);
                    // The three checks are independent: a civil servant gets the first and third,
                    // a public-sector employee only the second, anyone else the second and third.
                    if (berufsstand == BT_BerufsstandInfo.Beamter.Schluessel)
                    {
                        AnalysePartnerDatenKunde.LoescheBetrieblicheVersorgung();
                        // Income is cleared for civil servants before the third check, so its loop
                        // then has no income entries left to reset.
                        person.Einkommen.Clear();
                        if (!person.IstPrivatKrankenVersichert())
                        {
                            person.SetPrivatKrankenVersichert();
                        }
                    }
                    if (berufsstand != BT_BerufsstandInfo.Beamter.Schluessel)
                    {
                        person.Berufstaetigkeit.Besoldungsdaten = null;
                        // Leaving civil service drops the salary data and removes statutory
                        // provision entries of the personal-consultation kind.
                        AnalysePartnerDatenKunde.LoescheGesetzlicheVersorgung(BT_ST_NaeherungErfassung.PersoenlichesGespraech);
                    }
                    if (berufsstand != BT_BerufsstandInfo.AngestellterOeffentlicherDienst.Schluessel)
                    {
                        // Outside the public service, prior-year salaries and provision points are
                        // reset on every income and the public-sector supplementary pension is
                        // removed.
                        foreach (var einkommen in person.Einkommen)
                        {
                            einkommen.VorjahresGehalt.Clear();
                            einkommen.Versorgungspunkte = null;
                        }

                        AnalysePartnerDatenKunde.LoescheVersorgung(BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD);
                    }

                    VersorgungNeuBerechnen = true;
                    break;

                case IDC_Familienstand:
                    // The partner is read before the status is written, because the branches below
                    // need the partner present before the change.
                    var partner = EhegatteBzwLebenspartner;
                    BlLebenOF.setWertPersonObj(_efi, person);
                    if (person.IstVerheiratet())
                    {
                        // The partner is passed by reference so the call can supply or replace the
                        // partner object, using PartnerListe.
                        person.SetVerheiratet(ref partner, PartnerListe);
                    }
                    else if (person.IstInEingetragenerLebenspartnerschaft())
                    {
                        person.SetEingetrageneLebenspartnerschaft(ref partner, PartnerListe);
                    }
                    else
                    {
                        // Ehegatte frei machen
                        if (partner != null) Daten.LoeschePartner(partner.PartnerID);
                    }
                    LoescheBeamtenGesetzlicheAltersVersorgung();
                    VersorgungNeuBerechnen = true;
                    break;
                case IDC_AnzahlKinder:
                {
                    // The child count goes only to the subsidy calculator, then the statutory
                    // provision is cleared and a recalculation requested.
                    ZulagenRechner.setWertPersonObj(_efi, person);
                    LoescheBeamtenGesetzlicheAltersVersorgung();
                    VersorgungNeuBerechnen = true;
                    break;
                }
                default:
                    BlLebenOF.setWertPersonObj(_efi, person);
                    break;
            }
        }

        /// <summary>
        /// Setzt die Steuerdaten der Person in das System
        /// </summary>
        /// <param name="_efi">Das Erfassungsfeld der Steuerdaten</param>
        /// <param name="_person"></param>
        private void SetWertSteuerdaten(BT_ErfassungsfeldInfo _efi, object _person)
        {
            // Writes one tax field by key, keeping the monthly gross income in step with the
            // annual gross and the number of salaries.
            if (_efi == null) throw new ArgumentNullException("_efi", "SetWertSteuerdaten benötigt EFI");
            var person = _person as BT_Person;
            if (person == null) throw new ArgumentException("SetWertPerson benötigt gültige Person");

            switch (_efi.Schluessel)
            {
                case IDC_EinkommenBruttoJahr:
                {
                    var wert = _efi.WertDezimal();
                    person.SetEinkommenBruttoJahr(wert);

                    // Monthly gross is annual gross divided by the stored number of salaries,
                    // defaulting to 12, rounded to two decimals. Example: 60000 over 13 salaries
                    // gives 4615.38; over 12 it gives 5000.00. An empty annual value writes a
                    // monthly 0.
                    var anzahlGehaelterProJahr = person.GetAnzahlGehaelterProJahr() ?? 12;
                    person.SetEinkommenBruttoMonat(Math.Round((wert ?? 0 )/ anzahlGehaelterProJahr, 2));
                    ResetBedarfsrechnung();
                }

                    break;
                case IDC_AnzahlGehaelter:
                {
                    BlLebenOF.setWertPersonObj(_efi, person);
                    // The new salary count is written first; monthly gross is only recomputed when
                    // an annual gross exists.
                    var bruttoJahr = person.GetBruttoAnno();
                    if (bruttoJahr != null)
                    {
                        // The divisor comes from the field just entered, defaulting to 12 when
                        // empty, not from the person's stored count.
                        var anzahlGehaelterProJahr = _efi.WertDezimal() ?? 12;
                        person.SetEinkommenBruttoMonat(Math.Round((bruttoJahr ?? 0) / anzahlGehaelterProJahr, 2));
                        ResetBedarfsrechnung();
                    }
                }
                    break;

                case IDC_Bundesland: //  Das Bundesland hat auch Einfluß auf den Freibetrag und der muss neu Ermittelt werden
                    BlLebenOF.setWertPersonObj(_efi, person);
                    LoescheBeamtenGesetzlicheAltersVersorgung();
                    break;
                case IDC_Steuerberechnung: // Einstellung des Steuerkonzepts
                    BlLebenOF.setWertPersonObj(_efi, person);
                    ResetBedarfsrechnung();
                    break;
                case IDC_Vorsorgeaufwendungen: // Fall Vorsorgeaufwendungen der Privatperson
                    // Each sub-field of the pension expenses goes only to the basis calculator,
                    // one child at a time.
                    foreach (BT_ErfassungsfeldInfo childInfo in _efi.KindInfos)
                    {
                        BasisRechner.setWertPersonObj(childInfo, person);
                    }
                    break;
                default:
                    BlLebenOF.setWertPersonObj(_efi, person);
                    break;
            }
        }

        /// <summary>
        /// Setzt die Informationen zu den Kindern in das System
        /// </summary>
        /// <param name="_gruppeKind">Die Informationen der Gruppe in E</param>
        /// <param name="_index"></param>
        private void SetWertKinder(BT_ErfassungsfeldInfo _gruppeKind, int _index)
        {
            // The index comes from the child's position in its group; a negative value throws
            // before any field is written.
            if (_gruppeKind == null) throw new ArgumentNullException("_gruppeKind", "SetWertKinder benötigt Gruppen-Efi");
            if (_index < 0) throw new ArgumentOutOfRangeException("_index", _index, "Der Index muss größer als 0 sein");

            foreach (var varEfi in _gruppeKind.KindInfos)
            {
                switch (varEfi.Schluessel)
                {
                    case IDC_GebDat:
                        // A child's birth date goes to the subsidy calculator for the person
                        // returned by GetKind at this index.
                        ZulagenRechner.setWertPersonObj(varEfi, GetKind(_index));
                        break;
                    case IDC_KinderZuordnung:
                        // The assignment text is tested for the first policyholder marker before
                        // the second, so text containing both assigns the child to the customer;
                        // text with neither assigns nothing.
                        if (varEfi.WertText().Contains(Basis.BT_Enumerationen.BT_VP.VP1.ToString()))
                        {
                            ZulagenRechner.SetKindZuordnung(KundeAlsPerson, _index);
                        }
                        else if (varEfi.WertText().Contains(Basis.BT_Enumerationen.BT_VP.VP2.ToString()))
                        {
                            ZulagenRechner.SetKindZuordnung(EhegatteBzwLebenspartner, _index);
                        }
                        break;
                    default:
                        // All other child fields are written into the subsidy calculator's data
                        // for the child at this index.
                        ZulagenRechner.SetWertFuerKindEinEfi(varEfi, _index, ZulagenRechner.ZulagenDaten);
                        break;
                }
            }
        }

        /// <summary>
        /// Setzt die angegebenen Werte in die zugehörigen Datenmodelle bzw. Objekte
        /// </summary>
        /// <param name="_expanderInfos">Die Tabelle oder der Expander, die bzw. der zu setzen ist.</param>
        private void SetWertTabBedarf(List<BT_ErfassungsfeldInfo> _expanderInfos)
        {
            // Only the needs-assessment group is written; other groups in the needs tab are
            // skipped, though their parent links are still set.
            if (_expanderInfos == null) throw new ArgumentNullException("_expanderInfos", "SetWertTabBedarf benötigt EFI-Liste");

            foreach (var gruppe in _expanderInfos)
            {
                gruppe.SetElternKindBeziehung();
                if (gruppe.Schluessel == IDC_GruppeBedarfsermittlung)
                {
                    foreach (var efiGruppeBedarfsermittlung in gruppe.KindInfos)
                    {
                        // Each field of the needs-assessment group is written one by one in list
                        // order.
                        SetWertBedarfsermittlung(efiGruppeBedarfsermittlung);
                    }
                }
            }
        }

        #endregion SetWert
    }
}
