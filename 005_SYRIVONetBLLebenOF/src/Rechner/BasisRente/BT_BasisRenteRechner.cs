/*
 * Applies the values a user entered in the basic-pension calculator's input field trees
 * (BT_ErfassungsfeldInfo) to the product, the persons and the preset data, and builds those field
 * trees for each tab. SetWert dispatches each tab by key to a tab setter, which walks the child
 * fields and routes each field key to the person, insurance-cover, surplus/investment or preset
 * setters. After that loop, the complete list also goes to a BT_BasisOF built from the same Daten.
 * The overridden setWertPerson and setWertInVersicherungsschutz handle marital status, single
 * payment, optimisation mode and premium presets before delegating to the base class. Preset
 * groups are written into the calculator returned by RechnerFuerVoreinstellungen instead of this
 * instance, and GetTabErfassungsfeld builds a tab's field tree from its key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Service.Config;

namespace SYRIVO.Net.BL.LebenOF.Rechner.BasisRente
{
	public partial class BT_BasisRenteRechner : BT_LebenOF
	{
        /// <summary>
        /// Message for an exceeded eligible maximum premium; it points the user to the "weitere
        /// Eingaben" button to calculate anyway.
        /// </summary>
        private const string FehlerTextHoechstbeitragBasisRente = "Der förderfähige Höchstbeitrag wird überschritten. Eine Berechnung ist über den Button \"weitere Eingaben\" möglich.";

        private const int GRENZE_14 = 14;

        private const int GRENZE_55 = 55;

        private const int GRENZE_62 = 62;

        private const int GRENZE_67 = 67;

        /// <summary>
        /// Field for a second instance of this calculator type; it starts as null.
        /// </summary>
        private BT_BasisRenteRechner m_rechnerFuerVoreinstellungen = null;

        /// <summary>
        /// übergibt Liste mit allen Erfassungsfeldern eines Tabs
        /// </summary>
        /// <param name="_erfassungInfos"></param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // Any exception from a tab setter or from BT_BasisOF is rethrown as BT_Exception with
            // a message built for log area BL_LEBENOF; the original exception is kept as the inner
            // exception.
            try
            {
                // A null or empty list returns at once, so BT_BasisOF.SetWert is not reached
                // either.
                if (_erfassungInfos == null || _erfassungInfos.Count < 1)
                    return;

                // Created before the loop but used only after it, so BT_BasisOF sees the product
                // after all tab-specific changes below.
                var bt_basisOF = new BasisOF.BT_BasisOF(Daten);

                foreach (var infoOFTab in _erfassungInfos)
                {
                    // Called on each node before its key or children are read; the same call
                    // repeats at each level further down the tree.
                    infoOFTab.SetElternKindBeziehung();
                    // Tab keys not listed here are not handled in this loop, but they still reach
                    // bt_basisOF.SetWert below with the whole list.
                    switch (infoOFTab.Schluessel)
                    {
                        case "Allgemein":
                            // The settings fields sit one level deeper, under the tab's first
                            // child, so that child's children are passed.
                            SetWertTabEinstellungen(infoOFTab.KindInfos.FirstOrDefault().KindInfos);
                            break;
                        case "Kundenprofil":
                            SetWertTabKundenprofil(infoOFTab.KindInfos);
                            break;
                        case "AngebotAngebotPlus":
                            // For a non-Plus offer, each child group's fields go to the compact
                            // setter. If the search over the whole list finds
                            // "ButtonWeitereEingaben", the calculation mode is switched to expert.
                            if (!this.TAA.IstAngebotPlus())
                            {
                                foreach (BT_ErfassungsfeldInfo each in infoOFTab.KindInfos)
                                    SetWertTabAngebotKompakt(each.KindInfos);

                                if (_erfassungInfos.SucheEfiMitAktualisiertenKindInfos("ButtonWeitereEingaben", false) != null)
                                    SetzeBerechnungsmodusAufExperte(this.TAA);
                            }
                            else
                            {
                                if (this.TAA.IstAngebotPlus())
                                    SetWertTabAngebotPlus(infoOFTab.KindInfos);
                            }
                            break;
                        case "Ausgabe":
                            // The output fields are likewise one level below the first child; the
                            // application questions are cleaned up only after the output settings
                            // have been applied.
                            SetWertTabAusgabe(infoOFTab.KindInfos.FirstOrDefault().KindInfos);
                            this.BereinigeAntragsFragen();
                            break;
                        // The health tab and the application tab both go through SetWertAntrag.
                        case "Gesundheit":
                            SetWertAntrag(infoOFTab.KindInfos);
                            break;
                        case "Antrag":
                            SetWertAntrag(infoOFTab.KindInfos);
                            break;
                        case "Abschluss":
                            // The closing tab has no pension-specific handling and is left
                            // entirely to the base class.
                            base.SetWert(infoOFTab.KindInfos);
                            break;
                    }
                }

                // Runs after every tab has been applied, with the unfiltered list and the current
                // LebenProdukt.
                bt_basisOF.SetWert(_erfassungInfos, this.LebenProdukt);
            }
            catch (Exception ex)
            {
                throw new BT_Exception(base.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.BL_LEBENOF, ex), ex);
            }
        }
        /// <summary>
        /// Each child group's children are applied as person data first; the full list is then
        /// applied to the product, so product fields see the updated persons.
        /// </summary>
        private void SetWertTabAngebotPlus(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
                return;

            foreach (var infoOF in _erfassungInfos)
            {
                infoOF.SetElternKindBeziehung();
                SetWertTabPersonen(infoOF.KindInfos);
            }

            SetWertTabProdukt(_erfassungInfos);            
        }
        /// <summary>
        /// die Belegung muss so erfolgen, wenn in der OptimierungBasisRente anstatt der 
        /// IndividuelleVorgabe kein eigener Tab für die Vorgabewerten angelegt wurde...
        /// 
        /// die Schlüssel in der MethodeSetWertTabAngebot... sind die selben wie 
        /// im Bereichsmodul DRADEREX Angebot Basisrente und sind auch schon für AngeboPlus angelegt.
        /// das bedeutet, dass manche Felder wieder in den entsprechenden methoden aufgerufen 
        /// werden müssen
        /// </summary>
        /// <param name="_erfassungInfos"></param>
        private void SetWertTabAngebotKompakt(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // Does nothing for a null or empty list, or when the product or its main insurance is
            // missing.
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
                return;

            // Partner and insured person are read once per call, before any field in this list is
            // applied.
            var ehepartner = this.EhegatteBzwLebenspartner;       
            var person = this.VersichertePerson;
            var lebenProdukt = this.LebenProdukt;
            if (lebenProdukt == null)
                return;
            var lebenElementarProduktHV = lebenProdukt.GetHauptVersicherung();
            if (lebenElementarProduktHV == null)
                return;
            
            foreach (BT_ErfassungsfeldInfo efi in _erfassungInfos)
            {
                efi.SetElternKindBeziehung();
                switch (efi.Schluessel)
                {
                    // Partner fields are written to the spouse or registered partner; when such a
                    // field was updated, the net trend without provision in AnalyseDaten is
                    // cleared.
                    case "GebDatPartner":
                    case "StellungImBerufPartner":
                    case "EinkommenBruttoJahrPartner":
                    case "BeitragGrvVersorgungswerkJahrPartner":
                        this.setWertPerson(efi, ehepartner);
                        if (efi.IstAktualisiert())
                            this.AnalyseDaten.LoescheNettoVerlaufOhneVersorgung();
                        break;
                    // The special birth-date handling runs here with the main insurance of the
                    // local product. For every key except Familienstand, the overridden
                    // setWertPerson has already run it once with LebenElementarProduktHV.
                    case "GebDat":
                    case "Berufsstand":
                    case "BerufsstandSonstigesFreitext":
                    case "BeitragGrvVersorgungswerkJahr":
                    case "Familienstand":
                    case "AnzahlKinder":
                        this.setWertPerson(efi, person);
                        SonderbehandlungBeiAenderungGebDat(efi, lebenElementarProduktHV);
                        if (efi.IstAktualisiert())
                            this.AnalyseDaten.LoescheNettoVerlaufOhneVersorgung();
                        break;
                    // Income goes to the insured person. In a compact calculator, a change also
                    // clears the premium preset when the main pension is a tax-funded basic
                    // pension.
                    case "EinkommenBruttoJahr":
                        this.setWertPerson(efi, person);
                        VorgabeWertBeiKompaktRechnerZuruecksetzen(efi, lebenProdukt);
                        break;
                    // Payment frequency goes through the overridden cover setter, which handles
                    // single payment, and then triggers the same compact-calculator preset reset
                    // as income.
                    case "Zahlweise":
                        this.setWertInVersicherungsschutz(efi, ref lebenProdukt);
                        VorgabeWertBeiKompaktRechnerZuruecksetzen(efi, lebenProdukt);
                        break;
                    case "OptimierungBasisRente":
                        this.setWertInVersicherungsschutz(efi, ref lebenProdukt);
                        break;
                    // An empty field leaves the existing premium preset untouched; only a value is
                    // stored as preset on the product.
                    case "Beitrag":
                    case "BeitragSteuerfinanziert":
                        var beitragVorgabewert = efi.WertDezimal();
                        if (!beitragVorgabewert.HasValue)
                            break;
                        BT_Vorgabewert.SetVorgabeWert(beitragVorgabewert, lebenProdukt);
                        break;
                    // Any other key is offered to both the cover setter and the surplus/investment
                    // setter, and then its children are walked recursively with the same key
                    // mapping, so nested groups are handled at any depth.
                    default:
                        setWertInVersicherungsschutz(efi, ref lebenProdukt);
                        setWertInUeberschussInvest(efi, ref lebenProdukt);

                        if (efi.KindInfos != null && efi.KindInfos.Count > 0)
                            SetWertTabAngebotKompakt(efi.KindInfos);
                        break;
                }
            }
        }
        /// <summary>
        /// die Methode hier wird benötigt um die Hauptversicherung bei GebDat-Änderung korrekt aufzurufen
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        /// <param name="_person"></param>
        protected override void setWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            // Fields flagged as setter-not-to-call and a missing person leave the person
            // unchanged.
            if (_erfassungInfo.IstSetterNichtAufrufen())
                return;

            if (_person == null)
                return;

            switch (_erfassungInfo.Schluessel)
            {
                // Only a non-null marital status is processed; the status before the update is
                // kept so it can be compared with the new one.
                case "Familienstand":
                    if (_erfassungInfo.WertText() != null)
                    {
                        var familienstand = _person.Familienstand;
                        base.setWertPerson(_erfassungInfo, _person);

                        if (_erfassungInfo.IstAktualisiert())
                        {
                            // Married or in a registered partnership now: a partner is created
                            // from the customer via TAA if none exists yet.
                            if (_person.IstVerheiratet() || _person.IstInEingetragenerLebenspartnerschaft())
                            {
                                if (this.EhegatteBzwLebenspartner == null)
                                    this.TAA.ErstelleEhegattenOderLebenspartner(this.KundeAlsPerson);

                                // Runs only when the status before the update already was the same
                                // kind of union as now, e.g. old Verheiratet_2 and still married.
                                // The partner relation is then set and the partner gets the same
                                // status.
                                if (this.EhegatteBzwLebenspartner != null &&
                                    (familienstand == BT_ST_Familienstand.EingetrageneLebensgemeinschaft_7 && _person.IstInEingetragenerLebenspartnerschaft() ||
                                     familienstand == BT_ST_Familienstand.Verheiratet_2 && _person.IstVerheiratet()))
                                {
                                    _person.SetPartnerBeziehungAbhängigVomFamilienstand(this.EhegatteBzwLebenspartner);

                                    this.EhegatteBzwLebenspartner.Familienstand = _person.Familienstand;
                                }
                            }

                            // Without a marriage or registered partnership, the co-insured person
                            // of the main insurance is set to an empty string.
                            if (!_person.IstVerheiratet() && !_person.IstInEingetragenerLebenspartnerschaft())
                                this.LebenElementarProduktHV.SetMitVersichertePerson(String.Empty);
                        }

                        // Independent of the update flag, every non-union status removes an
                        // existing partner with a non-blank PartnerID through TAA.
                        if (!_person.IstVerheiratet() && !_person.IstInEingetragenerLebenspartnerschaft())
                        {
                            var ehegatte = this.EhegatteBzwLebenspartner;
                            //In dem Fall die Zuordnung von Ehepartner/Lebenspartner lösen, sonst wird das OF-Modul generate geworfen 
                            //da der TAA dem Geschaeftsvorgang keine Personen mehr zuweist...
                            if (ehegatte != null && !String.IsNullOrWhiteSpace(ehegatte.PartnerID))
                                this.TAA.LoeschePartner(ehegatte.PartnerID);
                        }
                    }
                    break;
                default:
                    // Other keys go to the base setter first, followed by the birth-date special
                    // handling on the main insurance.
                    base.setWertPerson(_erfassungInfo, _person);
                    this.SonderbehandlungBeiAenderungGebDat(_erfassungInfo, this.LebenElementarProduktHV);
                    break;
            }
        }
        public override void setWertInVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, ref BT_Produkt _lebenProdukt)
        {
            // Returns for fields flagged as setter-not-to-call, and also when the product or its
            // main insurance is missing, even for keys that do not use the main insurance.
            if (_erfassungInfo.IstSetterNichtAufrufen())
                return;

            if (_lebenProdukt == null)
                return;

            var lebenElementarProduktHV = _lebenProdukt.GetHauptVersicherung();
            if (lebenElementarProduktHV == null)
                return;

            switch (_erfassungInfo.Schluessel)
            {
                case "TodesfallschutzBasisRente":
                    // A null text leaves TodesfallschutzBasisRente unchanged, but the preset
                    // death-benefit value is cleared in any case when preset data exist.
                    string todes = _erfassungInfo.WertText();
                    if (todes != null)
                        TodesfallschutzBasisRente = todes;

                    if (this.Voreinstellungsdaten != null)
                        this.Voreinstellungsdaten.Todesfallschutz = null;
                    break;
                case "Zahlweise":
                    // The text is read before the base class applies it. The tax-funded flag is
                    // switched off only for an updated single payment that belongs to one of the
                    // five listed groups. SetzeBeitragsartBasisRente throws if the main insurance
                    // is not a BT_Rente.
                    var _wert = _erfassungInfo.WertText();
                    base.setWertInVersicherungsschutz(_erfassungInfo,ref _lebenProdukt);
                    if (_wert == BT_ST_Zahlungsweise.Einmalig_6.ToString() && _erfassungInfo.IstAktualisiert() && 
                       (_erfassungInfo.IstInGruppe("GruppeKunde")||
                        _erfassungInfo.IstInGruppe("GruppeSteuerdaten") ||
                        _erfassungInfo.IstInGruppe("GruppeVersicherungsschutz") ||
                        _erfassungInfo.IstInGruppe("GruppeUeberschussbeteiligungInvestmentanlage") ||
                        _erfassungInfo.IstInGruppe("GruppeBUZ")))
                            SetzeBeitragsartBasisRente(this.LebenElementarProduktHV, false);    //ausschalten, weil bei einmaliger Zahlung diese nicht vorhanden ist
                    break;
                case "OptimierungBasisRente":
                    var inhalt = _erfassungInfo.WertText();

                    // Choosing IndividuelleVorgabe clears the dynamics selection on the product,
                    // but only when the field was updated.
                    if (_erfassungInfo.IstAktualisiert() && inhalt == BT_OptimierungBasisRenteInfo.IndividuelleVorgabe.Schluessel)
                        BT_DynamikAuswahl.FuelleBipro(null, _lebenProdukt);

                    // The optimisation choice is written to the main insurance for every value,
                    // including null text.
                    BT_OptimierungBasisRenteInfo.FuelleBipro(inhalt, lebenElementarProduktHV);

                    if (inhalt == BT_OptimierungBasisRenteInfo.SteuerfinanzierteVorgabe.Schluessel)
                    {
                        // sorgt dafür, dass für die Auswahl "steuerfinanzierte Vorgabe" für die Bedarfsabsicherung 
                        // keine BUZ berechnet wird
                        _lebenProdukt.Elementarprodukt.RemoveAll(_eintrag => _eintrag is BT_ArbeitskraftAbsicherung);
                    }
                    break;
                // As in the compact setter, a missing decimal value leaves the premium preset
                // unchanged.
                case "Beitrag":
                case "BeitragSteuerfinanziert":
                    var beitrag = _erfassungInfo.WertDezimal();
                    if (!beitrag.HasValue)
                        break;

                    //für die Kompaktrechner, hauptsächlich AngeboPlus soll der Beitrag ob in Bipro geschrieben werden
                    //damit das Angebotsformuler lesen kann

                    BT_Vorgabewert.SetVorgabeWert(beitrag, _lebenProdukt);      //der Beitrag soll speicher- und druckbar sein
                    break;
                default:
                    base.setWertInVersicherungsschutz(_erfassungInfo, ref _lebenProdukt);
                    break;
            }
        }
        /// <summary>
        /// wird von SetWert aufgerufen
        /// Für die Basisrente werden hier die "allgemeinen" Fragen des Kunden hinterlegt
        ///         Wird der Tarif Basisrenten-Dynamik verwendet?	Ja / Nein
        /// Welche Dynamik-Variante ist für die Basisrentendynamik gültig? 
        ///              dynamisch steigende Renten	/ konstante Renten
        ///          
        /// </summary>
        /// <param name="_erfassungInfos"></param>
        private void SetWertTabEinstellungen(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // Only program-settings groups and the user, "nld_varx1" and preset groups are
            // applied; each of their children is handled by key, and other groups are skipped.
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
                return;

            foreach (BT_ErfassungsfeldInfo efi in _erfassungInfos)
            {
                efi.SetElternKindBeziehung();
                switch (efi.Schluessel)
                {
                    case "GruppeProgrammeinstellungen":
                        foreach (BT_ErfassungsfeldInfo eachProgrammeinstellungen in efi.KindInfos)
                            SetWertProgrammeinstellungen(eachProgrammeinstellungen);
                        break;
                    case "GruppeBenutzer":
                    case "nld_varx1":
                    case "GruppeVoreinstellungen":
                        foreach (BT_ErfassungsfeldInfo each in efi.KindInfos)
                            SetWertVoreinstellungen(each);
                        break;
                }
            }
        }
        /// <summary>
        /// Customer and partner are read again for every group, so changes made while applying an
        /// earlier group are seen by later ones.
        /// </summary>
        private void SetWertTabPersonen(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
                return;

            foreach (BT_ErfassungsfeldInfo eachGruppe in _erfassungInfos)
            {
                eachGruppe.SetElternKindBeziehung();
                var person = this.KundeAlsPerson;
                var ehegatte = this.EhegatteBzwLebenspartner;
                switch (eachGruppe.Schluessel)
                {
                    case "GruppeKunde":
                        SetWertFuerPerson(eachGruppe, person);
                        break;
                    case "GruppeEhepartner":
                        SetWertFuerPerson(eachGruppe, ehegatte);
                        break;
                    // Child entries are numbered from 0 in list order, and that position is passed
                    // to SetWertFuerKind.
                    case "GruppeKinder":
                        var index = -1;
                        foreach (BT_ErfassungsfeldInfo ofKind in eachGruppe.KindInfos)
                        {
                            index = index += 1;
                            SetWertFuerKind(ofKind, index);
                        }
                        break;
                    case "GruppeSteuerdaten":
                        //erst einmal den Kunden ausfüllen damit der Ehegatte den Inhalt kopieren kann
                        SetWertFuerPersonFuerSteuerdaten(eachGruppe, person);
                        // After the group itself, only the children keyed SteuerdatenKunde and
                        // SteuerdatenEhegatte are applied, to the customer and to the partner;
                        // other children are ignored.
                        foreach (BT_ErfassungsfeldInfo ofSteuer in eachGruppe.KindInfos)
                        {
                            if (ofSteuer.Schluessel == "SteuerdatenKunde")
                            {
                                SetWertFuerPersonFuerSteuerdaten(ofSteuer, person);
                            }
                            else if (ofSteuer.Schluessel == "SteuerdatenEhegatte")
                            {
                                SetWertFuerPersonFuerSteuerdaten(ofSteuer, ehegatte);
                            }
                        }
                        break;
                    default:
                        // Any other group is applied to the customer through the base person
                        // setter.
                        base.setWertPerson(eachGruppe, person);
                        break;
                }
            }
        }
        /// <summary>
        /// Only groups keyed ExpanderModulUeberschrift reach the product setter; all others are
        /// ignored.
        /// </summary>
        private void SetWertTabProdukt(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
                return;

            foreach (var eachGruppe in _erfassungInfos)
            {
                eachGruppe.SetElternKindBeziehung();
                switch (eachGruppe.Schluessel)
                {
                    case "ExpanderModulUeberschrift":
                        SetWertProdukt(eachGruppe, this.LebenProdukt);
                        break;
                }
            }
        }
        /// <summary>
        /// Applies one preset group. Cover, surplus and output presets go into the separate
        /// calculator from RechnerFuerVoreinstellungen, not into this instance.
        /// </summary>
        private void SetWertVoreinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null)
                return;

            switch (_erfassungInfo.Schluessel)
            {
                case "GruppeProgrammeinstellungen":
                    foreach (BT_ErfassungsfeldInfo each in _erfassungInfo.KindInfos)
                        SetWertProgrammeinstellungen(each);
                    break;
                case "GruppeVersicherungsschutz":
                case "GruppeUeberschussbeteiligungInvestmentanlage":
                    // The preset list is filled even when the field is flagged as
                    // setter-not-to-call; only the writing into the preset calculator is skipped.
                    VoreinstellungslisteBefuellen(_erfassungInfo);
                    if (_erfassungInfo.IstSetterNichtAufrufen())
                        return;

                    var rechner = RechnerFuerVoreinstellungen;
                    BT_Elementarprodukt hauptVersicherung = rechner.LebenElementarProduktHV;
                    // The main insurance start in the preset calculator is set from the base
                    // class's default start before any preset field is applied.
                    hauptVersicherung.Beginn_DateTime = base.GetVorbelegungVersicherungsbeginn(hauptVersicherung);
                    var produkt = rechner.LebenProdukt;

                    foreach (BT_ErfassungsfeldInfo each in _erfassungInfo.KindInfos)
                    {
                        // The product is passed by ref, so a setter may replace it for the
                        // following fields. Bundesland is additionally applied to the preset
                        // calculator's insured person.
                        rechner.setWertInVersicherungsschutz(each, ref produkt);
                        rechner.setWertInUeberschussInvest(each, ref produkt);
                        if (each.Schluessel == "Bundesland")
                            rechner.setWertPerson(each, rechner.VersichertePerson);
                    }
                    break;
                case "GruppeVoreinstellungManuellerRisikozuschlag":
                    foreach (BT_ErfassungsfeldInfo efi in _erfassungInfo.KindInfos)
                        this.SetWertVoreinstellungenManuellerRisikozuschlag(efi);
                    break;
                case "GruppeVoreinstellungVerkaufskonzepte":
                    // Sales-concept presets are skipped entirely when the group is flagged as
                    // setter-not-to-call.
                    if (_erfassungInfo.IstSetterNichtAufrufen())
                        return;
                    foreach (BT_ErfassungsfeldInfo each in _erfassungInfo.KindInfos)
                        SetWertInVerkaufskonzepte(each);
                    break;
                case "GruppeAngebotsausgabe":
                    // Output presets are applied through this instance's setter, but with the
                    // product and TAA of the preset calculator. There is no setter-not-to-call
                    // check in this case.
                    VoreinstellungslisteBefuellen(_erfassungInfo);
                    var rechnerInVoreinstellungslisteBefuellen = RechnerFuerVoreinstellungen;

                    foreach (var ofTaxDriver in _erfassungInfo.KindInfos)
                        this.SetWertFuerAngebotsausgabe(ofTaxDriver, rechnerInVoreinstellungslisteBefuellen.LebenProdukt,
                            rechnerInVoreinstellungslisteBefuellen.TAA);
                    break;
            }
        }
        /// <summary>
        /// Forces the gross-premium preset type on the product.
        /// </summary>
        private static void SetzeVorgabenFuerAngebotReiter(BT_Produkt _lebenProdukt)
        {
            //in dem Fall hat der Hauptberater im Angebotsreiter nichts ausgewählt
            //und wir müssen auf jeden Fall im Simulator was setzen.
            BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, _lebenProdukt);
        }
        /// <summary>
        /// Copies the tax calculation kind from a married or partnered customer to an existing
        /// partner. A null kind is passed on as null; otherwise its text form is passed.
        /// </summary>
        private void SetzeSteuerrechnungDesEhegattenAnhandKunde()
        {
            var kunde = this.KundeAlsPerson;

            if (kunde != null && (kunde.IstVerheiratet() || kunde.IstInEingetragenerLebenspartnerschaft()))
            {
                var ehepartner = this.EhegatteBzwLebenspartner;
                if (ehepartner != null)
                {
                    var steuerrechnung = kunde.GetSteuerrechnungArt();
                    if (steuerrechnung != null)
                        ehepartner.SetSteuerrechnungsArt(steuerrechnung.ToString());
                    else
                        ehepartner.SetSteuerrechnungsArt(null);
                }
            }
        }
        /// <summary>
        /// Copies the assumed tax rate in old age from a married or partnered customer to an
        /// existing partner; a null rate is copied as null.
        /// </summary>
        private void SetzeAngenommenerSteuersatzImAlterDesEhegattenAnhandKunde()
        {
            BT_Person kunde = this.KundeAlsPerson;

            if (kunde != null && (kunde.IstVerheiratet() || kunde.IstInEingetragenerLebenspartnerschaft()))
            {
                BT_Person ehepartner = this.EhegatteBzwLebenspartner;
                if (ehepartner != null)
                {
                    decimal? angenommenerSteuersatzImAlter = kunde.GetAngenommenerSteuersatzImAlter();     
                    ehepartner.SetAngenommenerSteuersatzImAlter(angenommenerSteuersatzImAlter);
                }
            }
        }

        /// <summary>
        /// Clears the premium preset only if all of these hold: the field was updated, TAA reports
        /// a compact calculator, the product exists, it has a main pension, and that pension is a
        /// tax-funded basic pension.
        /// </summary>
        private void VorgabeWertBeiKompaktRechnerZuruecksetzen(BT_ErfassungsfeldInfo _erfassungsFeldEfi, BT_Produkt _lebenProdukt)
        {
            //Wenn es ein Kompaktrechner ist, muss bei einer Änderung des Feldes automatisch der Beitrag zurückgesetzt werden
            if (_erfassungsFeldEfi.IstAktualisiert() && TAA.IstKompaktRechner() && _lebenProdukt != null)
            {
                var renteHv = _lebenProdukt.GetRenteHV();
                if (renteHv != null)
                {
                    //in dem Fall aber nur bei der Basisrente
                    if (renteHv.IstSteuerfinanzierteBasisRente())
                        BT_Vorgabewert.SetVorgabeWert(null, _lebenProdukt);
                }
            }
        }
        
        /// <summary>
        /// Setzt das Flag in der Rente, ob es sich um eine steuerfinanzierte Rente handelt
        /// </summary>
        /// <param name="_elementarProdukt"></param>
        /// <param name="_einschalten"> true, sowie die Basisrente aktiviert wird, anderenfalls false</param>
        public static void SetzeBeitragsartBasisRente(BT_Elementarprodukt _elementarProdukt, bool _einschalten)
        {
            var rente = _elementarProdukt as BT_Rente;
            if (rente == null)
                throw new ArgumentException("interner Fehler: Rentenobjekt wurde erwartet");

            if (rente.BasisRenteDaten == null)
                rente.BasisRenteDaten = new BT_BasisRenteDaten();

            if (_einschalten)
                rente.BasisRenteDaten.Beitragsart = BT_ST_Steuerfinanziert.Ja;
            else
                rente.BasisRenteDaten.Beitragsart = BT_ST_Steuerfinanziert.Nein;
        }
		
		/// <summary>
		/// Für die Basisrente werden hier die Eingabefelder festgelegt, die beim Aufruf des jeweiligen Tabs in der Masken gefüllt werden sollen
		/// In der Basisklasse (BT_LebenOF) wird für einzeln Rechner aber auch für kombinationsmodule je nach Reiter auf diese Methode verzweigt 
		/// </summary>
		/// <param name="_tabSchluessel"></param>
		/// <param name="_pruefen"></param>
		/// <returns></returns>
		public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
		{
            BT_ErfassungsfeldInfo erfassungInfos = null;

            // On every call, whatever the tab key, users with the tariff access that hides the tax
            // data expander get the tax analysis switched off, provided AnalyseDaten exists.
            if (AktuellerBenutzer != null && AktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_BasisRenteSteuerdatenExpanderAusblenden) &&
                AnalyseDaten != null)
                AnalyseDaten.SteuerlicheAnalyse = false;    //Globale Setzung für eine steuerliche Analyse erfolgt nicht.

            try
            {
                // Settings, output and closing tabs wrap their fields in a new node with a display
                // text. The application tab is always marked as updated; the health tab is marked
                // updated and checked on next only when health questions are needed.
                switch (_tabSchluessel)
                {
                    case "Allgemein":
                        erfassungInfos = new BT_ErfassungsfeldInfo()
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Einstellungen",
                            KindInfos = GetEinstellungenErfassungsfelder(_pruefen)
                        };
                        break;
                    case "Kundenprofil":
                        erfassungInfos = GetKundenProfilReiterEfi(_pruefen);
                        break;
                    case "Ausgabe":
                        erfassungInfos = new BT_ErfassungsfeldInfo()
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Ausgabe",
                            KindInfos = GetAusgabeErfassungsfelder(_pruefen)
                        };
                        break;
                    case "Antrag":
                        erfassungInfos = new BT_ErfassungsfeldInfo()
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Antrag",
                            Kennzeichen = BT_Kennzeichen.Aktualisiert, 
                            KindInfos = GetAntragErfassungsfelder(_pruefen)
                        };
                        break;
                    case "Gesundheit":
                        erfassungInfos = new BT_ErfassungsfeldInfo()
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Gesundheit",
                            KindInfos = GetGesundheitErfassungsfelder(_pruefen)
                        };
                        if (this.GesundheitsfragenNoetig())
                        {
                            erfassungInfos.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                            erfassungInfos.AddKennzeichen(BT_Kennzeichen.PruefenBeiWeiter);
                        }
                        break;
                    case "Abschluss":
                        erfassungInfos = new BT_ErfassungsfeldInfo()
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Abschluss",
                            KindInfos = GetAbschlussErfassungsfelder(_pruefen)
                        };
                        break;
                    default:
                        erfassungInfos = base.GetTabErfassungsfeld(_tabSchluessel, _pruefen);
                        break;
                }
                // An unknown key for which the base class returns null ends in ArgumentException;
                // the catch below wraps it into BT_Exception as well.
                if (erfassungInfos == null)
                    throw new ArgumentException("SYRIVO.Net.BL.LebenOF.Rechner.BasisRente.GetTabErfassungsfeld: ungültiger _tabSchluessel <" + _tabSchluessel + ">");

                // In JSON mode, JSON info is added to the complete tree before it is returned.
                if (base.Json)
                    BT_DMSchnittstelleJson.AddJsonInfo(erfassungInfos, true);

                return erfassungInfos;
            }
            catch (Exception ex)
            {
                throw new BT_Exception(base.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.BL_LEBENOF, ex), ex);
            }
		}
	}
}
