/*
 * Sets up and drives a life-insurance calculator whose main cover is a BT_ArbeitskraftAbsicherung,
 * and turns its data into capture-field trees (BT_ErfassungsfeldInfo) for each tab and back again.
 * The constructors run Init, which makes sure a TAA, a sales product, a life product, a main cover
 * and an insured person exist and fills default payment mode, benefit scope and conditions. Getter
 * methods build the field trees for the offer, offer-plus, settings and preset tabs. SetWert takes
 * edited trees, sends each tab to its setter, then maps all fields onto the TAA once more through
 * BT_BasisOF. Presets are read and written through a second calculator held in
 * RechnerFuerVoreinstellungen, which is flagged IstVoreinstellungBl and gets this instance's
 * current user on every access. AktionenVorRechnung aligns amounts and supplementary covers with
 * the main cover before the base calculation runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.Grundfaehigkeit
{
    public class BT_GrundfaehigkeitRechner : BT_LebenOF
    {
        /// <summary>
        /// Backing field for the preset calculator: a second instance made by BT_LebenFactory and
        /// kept for this object's lifetime, so preset edits go through its own LebenProdukt and TAA
        /// rather than through this instance's Daten.
        /// </summary>
        private BT_GrundfaehigkeitRechner m_rechnerFuerVoreinstellungen;

        public BT_GrundfaehigkeitRechner RechnerFuerVoreinstellungen
        {
            get
            {
                // The instance is built only on first access. Setting IstVoreinstellungBl makes
                // overrides such as VorgabeEfiHinzufuegen and VorgabeWertEfiHinzufuegen return
                // without adding fields when they run on it.
                if (m_rechnerFuerVoreinstellungen == null)
                {
                    m_rechnerFuerVoreinstellungen = BT_LebenFactory.CreateGrundfaehigkeit();
                    m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = true;
                }
                // Copied on every read, not only at creation, so a later change of the current
                // user here also reaches the preset calculator before it checks rights or builds
                // fields.
                m_rechnerFuerVoreinstellungen.AktuellerBenutzer = this.AktuellerBenutzer;
                return m_rechnerFuerVoreinstellungen;
            }
        }

        #region Konstruktoren und Methoden

        public BT_GrundfaehigkeitRechner() : base()
        {
            Init();
        }

        public BT_GrundfaehigkeitRechner(BT_TAA taa) : base(taa)
        {
            Init();
        }

        /// <summary>
        /// Called by both constructors after the base constructor has run, so TAA reflects any
        /// passed-in BT_TAA. The steps are ordered: product and main cover must exist before the
        /// person, payment mode and benefit defaults can be filled.
        /// </summary>
        private void Init()
        {
            BT_TAA taa = TAA;
            // When the base provides no TAA, a new BT_Antrag is created and stored as Daten, so
            // later properties such as LebenProdukt read from it.
            if (taa == null)
            {
                taa = new BT_Antrag();
                this.Daten = taa;
            }
            var produkt = taa.Verkaufsprodukt.FirstOrNew();
            // IDs are filled with new GUIDs only when empty, so a TAA that already carries
            // identifiers keeps them across re-initialisation.
            if (string.IsNullOrEmpty(produkt.ID))
            {
                produkt.ID = Guid.NewGuid().ToString();
            }
            // Picks the first entry of the sales product's product list as the life-specific
            // BT_Produkt (aliased at the top of the file).
            var leben = produkt.Produkt.FirstOrNew<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt, BT_Produkt>();
            if (string.IsNullOrEmpty(leben.ID))
            {
                leben.ID = Guid.NewGuid().ToString();
            }
            // Sparte and the dynamic-from-presets flag are overwritten every time, whatever the
            // loaded TAA held, and the company data is then filled into the product.
            leben.Sparte = BT_ST_Sparte.Leben_010;
            leben.DynamikAusVoreinstellungen = true;
            BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.NLV.Schluessel, leben);

            var hauptpolice = leben.GetHauptVersicherung();
            // A main cover that is missing or of another type is removed from the elementary
            // products and replaced by a new BT_ArbeitskraftAbsicherung flagged as main cover, so
            // the cast further down always gets a value.
            if (hauptpolice == null || !(hauptpolice is BT_ArbeitskraftAbsicherung))
            {
                leben.Elementarprodukt.Remove(hauptpolice);
                hauptpolice = new BT_ArbeitskraftAbsicherung();
                hauptpolice.IstHauptversicherung = true;
                leben.Elementarprodukt.Add(hauptpolice);
            }
            if (string.IsNullOrEmpty(hauptpolice.ID))
            {
                hauptpolice.ID = Guid.NewGuid().ToString();
            }
            // The product group is set on every Init, also for a main cover that already existed.
            hauptpolice.Produktgruppe = BT_ST_Produktgruppe.Taetigkeitsunfaehigkeitsversicherung;

            // When no insured person exists yet, a new person joins the partners and its partner ID
            // links it to the main cover.
            BT_Person person = hauptpolice.GetVersichertePerson(PartnerListe);
            if (person == null)
            {
                // Bei Läufer gibt es bisher noch keine Person
                person = taa.NeuePersonErstellenUndHinzufuegen();
                hauptpolice.VersichertePerson = new BT_VersichertePerson() { PartnerID = person.PartnerID };
            }

            // Monthly payment mode is filled as the default; leben goes by ref.
            BT_ZahlweiseInfo.FuelleBipro(BT_ZahlweiseInfo.Monatlich.Schluessel, ref leben, produkt);

            // Cannot be null here, because the block above guarantees the main cover has this
            // type.
            BT_ArbeitskraftAbsicherung arbeitskraftHV = hauptpolice as BT_ArbeitskraftAbsicherung;
            // Benefit scope "Basis" is filled for the insured person, then conditions "Auswahl50"
            // on the main cover.
            BT_BULeistungsumfangInfo.FuelleBipro(BT_BULeistungsumfangInfo.Basis.Schluessel, leben, person);
            BT_BUBedingungen.FuelleBipro(arbeitskraftHV, BT_BUBedingungen.Auswahl50.Schluessel);

            // The module name goes on the TAA and into the log application name. The advice-form
            // flag is only switched on here, when mandatory for the current intermediary and user,
            // and never switched off.
            SetModulName(taa);
            if (BT_Basis.IstBeratungsbogenVerpflichtend(AktuellerVermittler, AktuellerBenutzer))
            {
                SetBeratungsbogenJN(true);
            }
        }

        /// <summary>
        /// Sets Log4BT.Applikation even when taa is null; only the TAA assignment depends on it.
        /// </summary>
        private void SetModulName(BT_TAA taa)
        {
            var modul = Modul.LV_Grundfähigkeit.ToString();
            if (taa != null)
            {
                taa.Modulname = modul;
            }
            Log4BT.Applikation = modul;
        }


        #endregion

        #region methodisch nach Masken (Tabs) geordnet

        /// <summary>
        /// Liefert die konkreten Erfassungsfelder für einen einzelnen Reiter
        /// </summary>
        /// <param name="tabSchluessel">der vom Client gewünschte Tabschlüssel</param>
        /// <returns>null, wenn tabSchluessel ungültig, sonst die Erfassungsfelder im BT_ErfassungsfeldInfo des Tabs</returns>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string tabSchluessel, bool pruefen)
        {
            // Tabs known here get a wrapper whose KindInfos come from the matching getter; other
            // keys go to the base. A null result from the base becomes an ArgumentException, which
            // the catch below wraps into a BT_Exception like every other failure.
            BT_ErfassungsfeldInfo encapsulatingInfo = null;
            try
            {
                switch (tabSchluessel)
                {
                   case "Allgemein":
                        encapsulatingInfo = new BT_ErfassungsfeldInfo() { Schluessel = tabSchluessel, AnzeigeText = "Einstellungen", KindInfos = GetAllgemeinErfassungsfelder(pruefen) };
                        break;
                    case "Ausgabe":
                        encapsulatingInfo = new BT_ErfassungsfeldInfo() { Schluessel = tabSchluessel, AnzeigeText = "Ausgabe", KindInfos = GetAusgabeErfassungsfelder(pruefen) };
                        break;
                    case "Antrag":
                        {
                            // The application tab is marked to run checks when moving on; the
                            // health tab below is marked for a health check on moving on instead.
                            encapsulatingInfo = new BT_ErfassungsfeldInfo() { Schluessel = tabSchluessel, AnzeigeText = "Antrag", Kennzeichen = BT_Kennzeichen.PruefenBeiWeiter, KindInfos = GetAntragErfassungsfelder(pruefen) };
                            break;
                        }
                    case "Gesundheit":
                        {
                            encapsulatingInfo = new BT_ErfassungsfeldInfo() { Schluessel = tabSchluessel, AnzeigeText = "Gesundheit", KindInfos = GetGesundheitErfassungsfelder(pruefen), Kennzeichen = BT_Kennzeichen.GesundheitsPruefungBeiWeiter };
                            break;
                        }
                    case "Abschluss":
                        encapsulatingInfo = new BT_ErfassungsfeldInfo() { Schluessel = tabSchluessel, AnzeigeText = "Abschluss", KindInfos = GetAbschlussErfassungsfelder(pruefen) };
                        break;
                    default:
                        encapsulatingInfo = base.GetTabErfassungsfeld(tabSchluessel, pruefen);
                        break;
                }

                if (encapsulatingInfo == null) throw new ArgumentException("BT.Net.BL.LebenOF.Rechner.BU.GetTabErfassungsfeld: ungültiger _tabSchluessel <" + tabSchluessel + ">");

                return encapsulatingInfo;
            }
            catch (Exception ex)
            {
                // Every exception, including the ArgumentException for an unknown tab key, is
                // logged in the application area and rethrown wrapped, with the original as inner
                // exception.
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Applikation, ex), ex);
            }
        }
        #endregion

        #region Read-Methoden BL-Objekte -> Erfassungsfelder

        /// <summary>
        /// Derived from the current LebenProdukt on every read; ToList makes a new list each time,
        /// so changes by a caller do not affect the product.
        /// </summary>
        public override List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> AlleBuzAuspraegungen
        {
            get
            {
                return BT_BULeistungsumfangInfo.AlleAuspraegungen(this.LebenProdukt).ToList();
            }
        }
        #endregion

        #region Write-Methoden Erfassungsfelder -> BL-Objekte

        /// <summary>
        /// Runs before the base calculation. Without a life product or a main cover it returns at
        /// once, and then the base AktionenVorRechnung is not called either.
        /// </summary>
        public override void AktionenVorRechnung()
        {
            var lebenProdukt = this.LebenProdukt;
            if (lebenProdukt == null) return;
            var lebenElementarProduktHV = this.LebenElementarProduktHV;
            if (lebenElementarProduktHV == null) return;

            // For each amount of the main cover whose ArtID matches a known VorgabeArt by string
            // value, a missing unit or currency sets both to currency and Euro. The inner loop
            // stops at the first match; amounts without ArtID are left as they are.
            foreach (BT_VersicherungssummeOderLeistung summeOderLeistung in lebenElementarProduktHV.VersicherungssummeOderLeistung)
            {
                if (summeOderLeistung.ArtID != null)
                {
                    foreach (BT_VorgabeArtInfo vorgabeArt in BT_VorgabeArtInfo.Alle(this.LebenProdukt))
                    {
                        if (vorgabeArt.VorgabeArt != null && vorgabeArt.VorgabeArt.Wert != null && vorgabeArt.VorgabeArt.Wert.ToString() == summeOderLeistung.ArtID.Wert.ToString())
                        {
                            if (summeOderLeistung.Werteinheit == null || summeOderLeistung.Waehrung == null)
                            {
                                summeOderLeistung.Werteinheit = BT_ST_Werteinheit.Waehrung;
                                summeOderLeistung.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                            }
                            break;
                        }
                    }
                }
            }

            // Every supplementary cover takes the main cover's begin date. The expiry is only
            // recalculated when that begin and LaufzeitJahre exist, e.g. a begin on 1 March with
            // LaufzeitJahre 10 gives an expiry on 1 March ten years later.
            foreach (BT_Elementarprodukt zusatz in lebenProdukt.GetZusatzVersicherungen())
            {
                zusatz.Beginn_DateTime = lebenElementarProduktHV.Beginn_DateTime;
                if (lebenElementarProduktHV.Beginn_DateTime.HasValue && zusatz.Dauer != null)
                {
                    if (zusatz.Dauer.LaufzeitJahre.HasValue)
                    {
                        zusatz.Ablauf_DateTime = lebenElementarProduktHV.Beginn_DateTime.Value.AddYears(zusatz.Dauer.LaufzeitJahre.Value);
                    }
                }
                // SH and UB supplements cannot take the Bonusrente surplus use: when the main
                // cover uses Bonusrente_10 they get Beitragsverrechnung_08, and continue skips the
                // copy below. All other supplements copy the main cover's value.
                if (zusatz.IstSH() || zusatz.IstUB())
                {
                    if (lebenElementarProduktHV.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                    {
                        zusatz.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
                        continue;
                    }
                }
                zusatz.UeberschussverwendungVorLeistung = lebenElementarProduktHV.UeberschussverwendungVorLeistung;
            }
            base.AktionenVorRechnung();
        }

        /// <summary>
        /// Bounds of the BUZ end-age field come from the occupation list for the BU_BU form; its
        /// default is the premium-waiver end age derived from product, person and all BUZ forms.
        /// </summary>
        protected override void HoleBegrenzungBuzEndalterRente(BT_Produkt _lebenProdukt, BT_Person _person, BT_ErfassungsfeldInfo<int?> _endalterRenteEfi)
        {
            MaxEndalterAusBerufelisteZurBestueckungEfi(_person, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU, _endalterRenteEfi);
            _endalterRenteEfi.StandardWert = BT_ZVS_BuzB.GetBuzEndalterBeitragsbefreiung(_lebenProdukt, _person, AlleBuzAuspraegungen);
        }



        /// <summary>
        /// Setzt die Erfassungsfelder in die fachlichen Datenobjekte (Business-Objects)
        /// </summary>
        /// <param name="erfassungInfos"></param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> erfassungInfos)
        {
            // A null or empty list returns before any mapping, so the final BT_BasisOF mapping
            // does not run either.
            try
            {
                if (erfassungInfos == null || erfassungInfos.Count == 0) return;

                // Created before the loop from the current Daten. After every tab setter has run,
                // it maps the whole list onto the TAA together with LebenProdukt, so fields of all
                // tabs reach the TAA once more.
                var basisOF = new BT_BasisOF(this.Daten);

                foreach (BT_ErfassungsfeldInfo encapsulationInfo in erfassungInfos)
                {
                    // Parent links are set before the dispatch, so setters that search or walk
                    // upward from a field find their group.
                    encapsulationInfo.SetElternKindBeziehung();
                    switch (encapsulationInfo.Schluessel)
                    {
                        case "Allgemein":
                            // The settings tab nests its groups one level deeper, so the children
                            // of its first child are passed on; an empty child list ends in an
                            // exception that the catch below wraps.
                            SetWertTabEinstellungen(encapsulationInfo.KindInfos.FirstOrDefault().KindInfos);
                            break;
                        case "AngebotAngebotPlus":
                            // For Angebot Plus the whole tab goes to one setter; otherwise each
                            // compact expander is handled. A "ButtonWeitereEingaben" field found
                            // anywhere in the submitted list then switches the calculation mode to
                            // expert.
                            if (this.TAA.IstAngebotPlus())
                            {
                                SetWertTabAngebotPlus(encapsulationInfo.KindInfos);
                            }
                            else
                            {
                                foreach (BT_ErfassungsfeldInfo kompaktExpander in encapsulationInfo.KindInfos)
                                {
                                    SetWertTabAngebotKompakt(kompaktExpander.KindInfos);
                                }
                                var menu = erfassungInfos.SucheEfiMitAktualisiertenKindInfos("ButtonWeitereEingaben", false);
                                if (menu != null)
                                {
                                    SetzeBerechnungsmodusAufExperte(TAA);
                                }
                            }
                            break;
                        case "Ausgabe":
                            SetWertTabAusgabe(encapsulationInfo.KindInfos.FirstOrDefault().KindInfos);
                            // After the output tab, application questions are cleaned up, since
                            // output choices can change which questions apply.
                            BereinigeAntragsFragen();
                            break;
                        case "Gesundheit":
                            // Health and application tabs use the same setter.
                            SetWertAntrag(encapsulationInfo.KindInfos);
                            break;
                        case "Antrag":
                            SetWertAntrag(encapsulationInfo.KindInfos);
                            break;
                        case "Abschluss":
                            // The closing tab is handled fully by the base implementation.
                            base.SetWert(encapsulationInfo.KindInfos);
                            break;
                        default:
                            break;

                    }
                }
                // Die erfassungsfelder werden auf die TAA gemapped
                basisOF.SetWert(erfassungInfos, this.LebenProdukt);
            }
            catch (Exception ex)
            {
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Applikation, ex), ex);
            }
        }

        #endregion


        #region Tarifierungs Rechner Externe Schnittstelle
        #region methodisch nach Masken (Tabs) geordnet

        #region BT_Konfiguration (Tab-Detail)

        /// <summary>
        /// Only groups with the three listed keys are read; each of their children goes to
        /// SetWertVoreinstellungen, and all other groups in the settings tab are ignored.
        /// </summary>
        private void SetWertTabEinstellungen(List<BT_ErfassungsfeldInfo> erfassungInfos)
        {
            if (erfassungInfos == null || erfassungInfos.Count == 0) return;

            foreach (BT_ErfassungsfeldInfo userControlInfo in erfassungInfos)
            {
                userControlInfo.SetElternKindBeziehung();
                switch (userControlInfo.Schluessel)
                {
                    case "GruppeBenutzer":
                    case "nld_varx1": //für GruppeBenutzer
                    case "GruppeVoreinstellungen":
                        {
                            foreach (BT_ErfassungsfeldInfo kindInfo in userControlInfo.KindInfos)
                            {
                                SetWertVoreinstellungen(kindInfo);
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        private void SetWertTabAngebotKompakt(List<BT_ErfassungsfeldInfo> erfassungInfos)
        {
            if (erfassungInfos == null || erfassungInfos.Count == 0) return;

            // A missing insured person is created and stored before any field is applied, so the
            // person setters below always get an object.
            BT_Person kundeAlsPerson = this.KundeAlsPerson;
            BT_Person personVP = this.VersichertePerson;
            if (personVP == null)
            {
                personVP = TAA.NeuePersonErstellenUndHinzufuegen();
                this.VersichertePerson = personVP;
            }
            var produkt = LebenProdukt;
            // The main cover is read once before the loop; produkt goes by ref to the cover setter
            // and is reused by later cases.
            BT_Elementarprodukt hauptpolice = produkt.GetHauptVersicherung();

            foreach (BT_ErfassungsfeldInfo info in erfassungInfos)
            {
                info.SetElternKindBeziehung();
                switch (info.Schluessel)
                {
                    // Order matters: the minor handling may swap the insured person and customer
                    // via ref, then the birth date is stored, then dependent values on the main
                    // cover are adjusted to the new date.
                    case "GebDat":
                        SonderbehandlungBeiMinderjaehrigemVP(info, ref personVP, ref kundeAlsPerson);
                        setWertPerson(info, personVP);
                        SonderbehandlungBeiAenderungGebDat(info, hauptpolice);
                        break;
                    case "Beruf":
                    case "Berufsstand":
                    case "HoechsteBerufsausbildung":
                    case "HoechsterBildungsabschluss":
                    case "AnteilBuerotaetigkeit":
                    case "Leitungsfunktion":
                    case "Nikotinkonsum":
                        setWertPerson(info, personVP);
                        break;
                    case "VorgabeWert":
                    case "EndalterDauer":
                    case "Dauer":
                        setWertInVersicherungsschutz(info, ref produkt);
                        break;
                    // After the end age is stored, it is passed on to the quick-help cover of the
                    // insured person and to the BUZ premium-waiver end age, both taken from
                    // hauptpolice.Endalter.
                    case "EndAlter":
                        {
                            setWertInVersicherungsschutz(info, ref produkt);
                            BT_ZVS_SH.SetEndalter(hauptpolice.Endalter, personVP, produkt, produkt.GetSchnellHilfeSHOderSHR(personVP), AktualisiereEndalterFuerElementarprodukt);
                            SetBuzEndalterBeitragsbefreiung(hauptpolice.Endalter, produkt, personVP, this.AlleBuzAuspraegungen);
                        }
                        break;
                    case "BuzLeistungsumfang":
                    case "BuzVorgabeBuRente":
                    case "KrankentagegeldJN":
                    case "KrankentagegeldVorgabewert":
                        // Supplementary-cover fields are written for the pair of product and
                        // insured person.
                        var tupleKunde__OfBTLebenBTPerson = new Tuple<BT_Produkt, BT_Person>(produkt, personVP);
                        SetWertFuerPersonInZVS(info, tupleKunde__OfBTLebenBTPerson);
                        break;
                    // The quick-help amount list is stored like the other supplementary fields,
                    // then the end ages are pushed on as in the EndAlter case, since a new
                    // quick-help cover needs them.
                    case "SchnellHilfeVorgabewertListe":
                        var tupleKunde_OfBTLebenBTPerson = new Tuple<BT_Produkt, BT_Person>(produkt, personVP);
                        SetWertFuerPersonInZVS(info, tupleKunde_OfBTLebenBTPerson);
                        BT_ZVS_SH.SetEndalter(hauptpolice.Endalter, personVP, produkt, produkt.GetSchnellHilfeSHOderSHR(personVP), AktualisiereEndalterFuerElementarprodukt);
                        SetBuzEndalterBeitragsbefreiung(hauptpolice.Endalter, produkt, personVP, this.AlleBuzAuspraegungen);
                        break;
                    default:
                        // Any key not listed above is treated as a field of the insurance cover.
                        setWertInVersicherungsschutz(info, ref produkt);
                        break;
                }
            }
        }

        private void SetWertTabAngebotPlus(List<BT_ErfassungsfeldInfo> erfassungInfos)
        {
            if (erfassungInfos == null || erfassungInfos.Count == 0) return;

            // The insured-person group is searched first and applied through the compact setter,
            // so person data is in place before product fields are written.
            BT_ErfassungsfeldInfo gruppeVersichertePersonInfo = erfassungInfos.SucheEfiMitAktualisiertenKindInfos("GruppeVersichertePerson", false);
            if (gruppeVersichertePersonInfo != null)
            {
                SetWertTabAngebotKompakt(gruppeVersichertePersonInfo.KindInfos);
            }
            // Then every top-level field, including that group, goes to SetWertProdukt against the
            // current LebenProdukt.
            foreach (BT_ErfassungsfeldInfo info in erfassungInfos)
            {
                info.SetElternKindBeziehung();
                SetWertProdukt(info, LebenProdukt);
            }
        }
        #endregion

        private void SetWertVoreinstellungen(BT_ErfassungsfeldInfo erfassungInfo)
        {
            // Fields marked not to call their setter are skipped along with their children.
            if (erfassungInfo == null || erfassungInfo.IstSetterNichtAufrufen()) return;

            switch (erfassungInfo.Schluessel)
            {
                case "GruppeProgrammeinstellungen":
                    {
                        foreach (BT_ErfassungsfeldInfo info in erfassungInfo.KindInfos)
                        {
                            SetWertProgrammeinstellungen(info);
                        }
                        break;
                    }
                case "GruppeVersicherungsschutz":
                case "GruppeUeberschussbeteiligungInvestmentanlage":
                    {
                        // Cover and surplus presets are written into the preset calculator, not
                        // into this instance. It receives this instance's preset field list, and
                        // its main cover gets the preset begin date before any child is written.
                        VoreinstellungslisteBefuellen(erfassungInfo);
                        var rechner = RechnerFuerVoreinstellungen;
                        rechner.VoreinstellungenEfiListe = VoreinstellungenEfiListe;
                        var person = rechner.LebenElementarProduktHV;
                        person.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(person);
                        var produkt = rechner.LebenProdukt;
                        foreach (BT_ErfassungsfeldInfo info in erfassungInfo.KindInfos)
                        {
                            // Each child goes to both the cover and the surplus setter, since one
                            // group key can carry fields of either kind.
                            rechner.setWertInVersicherungsschutz(info, ref produkt);
                            rechner.setWertInUeberschussInvest(info, ref produkt);
                            // Benefit scope also needs the supplementary-cover setter, here paired
                            // with this instance's customer rather than an insured person.
                            if (info.Schluessel == "BuzLeistungsumfang")
                            {
                                var kunde = this.KundeAlsPerson;
                                var tupleKunde__OfBTLebenBTPerson = new Tuple<BT_Produkt, BT_Person>(produkt, kunde);
                                rechner.SetWertFuerPersonInZVS(info, tupleKunde__OfBTLebenBTPerson);
                            }
                        }
                        break;
                    }
                case "GruppeVoreinstellungManuellerRisikozuschlag":
                    {
                        foreach (BT_ErfassungsfeldInfo info in erfassungInfo.KindInfos)
                        {
                            SetWertVoreinstellungenManuellerRisikozuschlag(info);
                        }
                        break;
                    }
                case "GruppeVoreinstellungVerkaufskonzepte":
                    {
                        foreach (BT_ErfassungsfeldInfo info in erfassungInfo.KindInfos)
                        {
                            SetWertInVerkaufskonzepte(info);
                        }
                    }
                    break;
                case "GruppeAngebotsausgabe":
                    {
                        VoreinstellungslisteBefuellen(erfassungInfo);
                        // Output presets are written against the preset calculator's product and
                        // TAA.
                        BT_GrundfaehigkeitRechner rechner = RechnerFuerVoreinstellungen;
                        foreach (BT_ErfassungsfeldInfo info in erfassungInfo.KindInfos)
                        {
                            SetWertFuerAngebotsausgabe(info, rechner.LebenProdukt, rechner.TAA);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion
        #endregion
        #region Getter

        /// <summary>
        /// Builds the compact offer page: one person expander with birth date, occupation and
        /// scoring, begin, product line, a guaranteed monthly BU pension amount, end age and
        /// duration, income, details, quick-help choice and buttons. Optional display and debug
        /// groups follow as separate entries.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool pruefen)
        {
            // Alten Technischen Block löschen
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(this.Antrag);
            var erfassungsFelder = new List<BT_ErfassungsfeldInfo>();
            // Marks that the product page has been shown.
            WarSchonAufProdukt = true;

            BT_Produkt produkt = this.LebenProdukt;
            BT_Person person = this.VersichertePerson;

            BT_ErfassungsfeldInfo personExpander = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, KundeAlsPerson);
            GeburtsdatumEfiHinzufuegen(personExpander, person);

            AngabenBerufsstandAusgeuebteTaetigkeitScoring(person, produkt, pruefen, ref personExpander);

            // in Expander versicherungsschutzTemp
            var beginnEfi = GetVersicherungsbeginnEFI(produkt);
            if (beginnEfi != null)
            {
                BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(beginnEfi, personExpander, ref produkt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }

            BT_ErfassungsfeldInfo<string> produktlinieEfi = GetBUProduktlinieEfi(ref produkt, VoreinstellungenEfiListe, Voreinstellungsdaten);
            if (produktlinieEfi != null)
            {
                BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(produktlinieEfi, personExpander, ref produkt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }

            // neue efi für Leistung/Summe
            BT_Elementarprodukt hauptpolice = produkt.GetHauptVersicherung();

            // The amount kind is set to MonthlicheBURenteGarantiert before the amount field is
            // built, so VorgabeWertEfiHinzufuegen takes its monthly branch for this page.
            BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.MonatlicheBURenteGarantiert, produkt); // gibt es im BU nur noch diese Art
            VorgabeWertEfiHinzufuegen(personExpander, ref produkt, pruefen, "Monatliche Rente garantiert");

            VorgabeEndalterDauerEfisHinzufuegen(personExpander, ref produkt);
            VersichertBisAlterUndDauerEfisHinzufuegen(personExpander, ref produkt);
            // neue efi für HV-Hauptversicherung
            hauptpolice = produkt.GetHauptVersicherung();
            // Read again after the end-age and duration fields were added; the main cover's
            // LaufzeitJahre then becomes the premium payment duration.
            if (hauptpolice != null && hauptpolice.Dauer != null)
            {
                var dauer = hauptpolice.Dauer.LaufzeitJahre;
                BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(produkt, dauer);
            }

            // Erfassungsgruppe anhand des erfassten Produkt und der voreingestellten Schwellwerten zusammenbauen
            var basisOF = new BT_BasisOF(this.Daten, this.AktuellerBenutzer);
            // The income fields of the last three years depend on person and product, so they come
            // after product line and amount are set.
            basisOF.GetNettoJahresEinkommenLetzteDreiJahreEfis(personExpander, person, produkt);
            BT_ErfassungsfeldInfo ueberschussBeteiligungInvestmentGruppeAngebot = GetGruppeUeberschussInvestmentanlage(ref produkt, VoreinstellungenEfiListe, pruefen, false);
            BT_ErfassungsfeldInfo details = BT_LebenEfiFactory.GruppeDetails;

            // Dynamics fields go into the details group before it is added to the expander and
            // limited to the developer view.
            DynamikEfisHinzufuegen(details, ref produkt, VoreinstellungenEfiListe);
            personExpander.Add(details);
            GruppeNurBeiEntwicklersichtAnzeigen(details, produkt);

            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
            var zvs = BT_ZVSInfo.ZVSErlaubt(produkt, this.TarifBegrenzungen);
            // When quick help is allowed for this product, person, benefit forms and rights, its
            // amount list is offered; otherwise BUZ and SH are removed from the product for this
            // person, so no stale supplementary cover stays.
            if (BT_ZVS_SH.SHErlaubt(produkt, person, zvs, AlleBuzAuspraegungen, meldungen, IstBUkompass,
                BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.FA_SchulunfaehigkeitTaetigkeitslisteEingeschraenkt, AktuellerBenutzer)))
            {
                var tupleKunde_OfBTLebenBTPerson = new Tuple<BT_Produkt, BT_Person>(produkt, person);
                BT_LebenEfiFactory.SchnellHilfeVorgabewertListeEfi().AddTo(personExpander, tupleKunde_OfBTLebenBTPerson, GetWertZvsObj, SetWertInZvsObj);
            }
            else
            {
                BT_ZVS_Buz.LoescheBuz(produkt, person);
                BT_ZVS_SH.LoescheSH(produkt, person);
            }

            // The last argument is true unless the calculation mode is expert.
            var buttonzeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true, TAA.Berechnungsmodus != BT_ST_Berechnungsmodus.Experte);
            if (buttonzeile != null)
            {
                personExpander.Add(buttonzeile);
            }

            erfassungsFelder.Add(personExpander);
            //Testbuttons fürs Entwickeln in eigene Gruppe
            // optische Spielerein
            var gruppeOptischeAnzeige = BT_LebenEfiFactory.GetOptischeAnzeigeMobileMeister();
            if (gruppeOptischeAnzeige != null)
            {                
                erfassungsFelder.Add(gruppeOptischeAnzeige);
            }
            var debug = GetDebugButtonsFuerKompaktseite();
            if (debug != null)
            {
                erfassungsFelder.Add(debug);
            }
            MeldungZuGesellschaftEfiHinzufuegen(personExpander, produkt);
            return erfassungsFelder;
        }

        /// <summary>
        /// Builds the Angebot Plus page: personal data, the BU cover group, the surplus and
        /// investment group only when the product line allows it, supplementary covers and the
        /// manual risk surcharge, all inside one expander.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAngebotPlusErfassungsfelder(bool pruefen)
        {
            // Liste muss initial gelöscht werden, ansonsten sind dort noch catalogsource-Meldungen aus dem Reiter Einstellungen drin
            Meldungen.Clear();
            // Alten Technischen Block löschen
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(this.Antrag);

            var erfassungsFelder = new List<BT_ErfassungsfeldInfo>();
            WarSchonAufProdukt = true;

            BT_Produkt produkt = this.LebenProdukt;
            BT_Person person = produkt.GetHauptVersicherung().GetVersichertePerson(this.PartnerListe);

            BT_ErfassungsfeldInfo personExpander = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, KundeAlsPerson);
            personExpander.Add(GetPersonendatenExpander(pruefen));

            personExpander.Add(GetGruppeVersicherungsschutzBU(ref produkt, VoreinstellungenEfiListe, pruefen));
            if (BT_BUProduktlinieInfo.GruppeUeberschussInvestmentanlageAnzeigen(produkt))
            {
                personExpander.Add(GetGruppeUeberschussInvestmentanlage(ref produkt, VoreinstellungenEfiListe, pruefen, false));
            }
            personExpander.Add(GetGruppeZusatzversicherungenBU(produkt, person));
            FuegeGruppeManuellerRisikozuschlagHinzu(produkt, person, personExpander, pruefen);
            erfassungsFelder.Add(personExpander);

            // Unlike the compact page, the button row is always requested with false as last
            // argument.
            BT_ErfassungsfeldInfo buttonzeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true, false);
            if (buttonzeile != null)
            {
                personExpander.Add(buttonzeile);
            }
            var debug = GetDebugButtonsFuerAngebotPlusReiter();
            if (debug != null)
            {
                erfassungsFelder.Add(debug);
            }
            MeldungZuGesellschaftEfiHinzufuegen(personExpander, produkt);
            return erfassungsFelder;
        }

        /// <summary>
        /// Both the expander and the insured-person group get the empty-field check mark, so
        /// missing person data is reported.
        /// </summary>
        BT_ErfassungsfeldInfo GetPersonendatenExpander(bool isPruefenFlag)
        {
            BT_ErfassungsfeldInfo personenDatenExpander = BT_LebenEfiFactory.PersonendatenExpander;
            personenDatenExpander.AddKennzeichen(BT_Kennzeichen.LeerPruefung);
            BT_Person person = this.VersichertePerson;

            BT_ErfassungsfeldInfo gruppeVP = BT_LebenEfiFactory.GetGruppeVersichertePersonEFI(person);
            gruppeVP.AddKennzeichen(BT_Kennzeichen.LeerPruefung);

            GeburtsdatumEfiHinzufuegen(gruppeVP, person);
            
            AngabenBerufsstandAusgeuebteTaetigkeitScoring(person, LebenProdukt, isPruefenFlag, ref gruppeVP);

            personenDatenExpander.Add(gruppeVP);

            BT_ErfassungsfeldInfo ergebnis = GetDebugButtonsFuerEinstellungenAngebotPlus();
            if (ergebnis != null)
            {
                personenDatenExpander.Add(ergebnis);
            }

            return personenDatenExpander;
        }

        protected override void VorgabeEfiHinzufuegen(BT_ErfassungsfeldInfo gruppe, ref BT_Produkt produkt)
        {
            // The preset calculator gets no amount-kind field.
            if (IstVoreinstellungBl) return;
            var keys =
                BT_VorgabeArtInfo.VorgabeListeBU(produkt, BeitragsdepotErlaubt(produkt, null), base.AufrufAusSerienangebot);

            // The combo box offers the BU amount kinds allowed for the product and defaults to the
            // first key; with no allowed kind, the product's amount kind is cleared with an empty
            // key.
            if (keys.Any())
            {
                BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(
                    BT_ErfassungsfeldFabrik.InfoComboBoxUpdate("VorgabeArt", "Vorgabe",
                                                keys.ToList()),
                    gruppe, ref produkt, getWertVersicherungsschutzObj, keys.FirstOrDefault().Schluessel,
                    setWertInVersicherungsschutz
                    );
            }
            else
            {
                BT_VorgabeArtInfo.FuelleBipro("", produkt);
            }
        }

        protected override void VorgabeWertEfiHinzufuegen(BT_ErfassungsfeldInfo gruppe, ref BT_Produkt lebenProdukt, bool pruefen, string anzeigetext = null, bool updateNoetig = false)
        {
            // Lowest selectable monthly pension for self-employed BU; multiplied by 12 further
            // down when the amount is yearly.
            int minRente = 50;
            if (IstVoreinstellungBl) return;

            if (lebenProdukt == null) return;

            BT_Person person = VersichertePerson;
            BT_ErfassungsfeldInfo<decimal?> vorgabewert = BT_LebenEfiFactory.VorgabewertEfi(lebenProdukt);
            vorgabewert.UpdateNoetig = updateNoetig;
            if (!string.IsNullOrEmpty(anzeigetext))
            {
                vorgabewert.AnzeigeText = anzeigetext;
            }
            var vorgabeArt = BT_VorgabeArtInfo.Create(lebenProdukt);
            string vorgabeArtWert = "";
            if (vorgabeArt != null)
            {
                vorgabeArtWert = vorgabeArt.Schluessel;
            }
            BT_ArbeitskraftAbsicherung akHV = lebenProdukt.GetArbeitskraftAbsicherungHV();
            // True when the amount kind is the yearly guaranteed pension; min and max are then
            // scaled from monthly to yearly.
            bool monatsrente = vorgabeArtWert ==
                               BT_VorgabeArtInfo.JahresrenteGarantiertArbeitskraftAbsicherung.Schluessel;
            
            // Bounds are only set for the two pension kinds when the product is self-employed BU;
            // other kinds take bounds from BT_Vorgabewert below.
            if (vorgabeArtWert == BT_VorgabeArtInfo.MonatlicheBURenteGarantiert.Schluessel ||
                vorgabeArtWert == BT_VorgabeArtInfo.JahresrenteGarantiertArbeitskraftAbsicherung.Schluessel)
            {
                if (lebenProdukt.IstBUSelbstaendig())
                {
                    if (akHV != null)
                    {
                        

                        vorgabewert.Min = minRente;

                        // An occupation-based maximum takes priority; only when none exists is the
                        // general monthly maximum for person, cover and user used.
                        var maxRenteMonatlich = BT_BuzRenteEurVorgabe.GetBuzMaxRenteAusBeruf(person, akHV.IstKomfortvariante());
                        vorgabewert.Max = maxRenteMonatlich ?? BT_BuzRenteEurVorgabe.MaxMtlBuRente(person, akHV, this.AktuellerBenutzer);

                        // Example: a monthly maximum of 2000 with the yearly kind gives min 50 ×
                        // 12 = 600 and max 2000 × 12 = 24000.
                        if (monatsrente)
                        {
                            // Jahresrente
                            vorgabewert.Min = vorgabewert.Min * 12;
                            vorgabewert.Max = vorgabewert.Max * 12;
                        }

                        vorgabewert.MinFehlerText = string.Format(Resources.FehlerMinWert,
                                                              vorgabewert.AnzeigeText, vorgabewert.Min,
                                                              vorgabewert.Einheit);
                        // The maximum is formatted with thousands grouping, e.g. 24000 becomes
                        // "24,000" or "24.000" depending on the current culture.
                        var max = vorgabewert.Max.Value.ToString("#,##0");
                        // Occupation-specific error texts are used only when the maximum came from
                        // the occupation, split by apprentice or other status and by yearly or
                        // monthly amount; otherwise the generic maximum text below applies.
                        if (maxRenteMonatlich.HasValue)
                        {
                            var berufsstatus = person.GetBerufsstatus();
                            if (monatsrente)
                            {
                                if (berufsstatus == BT_ST_Berufsstatus.Auszubildender)
                                {
                                    vorgabewert.MaxFehlerText = string.Format(Resources.FehlerMaxJahresrenteAzubi, max,
                                                                              vorgabewert.Einheit);
                                }
                                else
                                {
                                    vorgabewert.MaxFehlerText = string.Format(Resources.FehlerMaxJahresrenteBeruf, max,
                                                                              vorgabewert.Einheit);
                                }
                            }
                            else
                            {
                                if (berufsstatus == BT_ST_Berufsstatus.Auszubildender)
                                {
                                    vorgabewert.MaxFehlerText = string.Format(Resources.FehlerMaxMonatsrenteAzubi, max,
                                                                              vorgabewert.Einheit);
                                }
                                else
                                {
                                    vorgabewert.MaxFehlerText = string.Format(Resources.FehlerMaxMonatsrenteBeruf, max,
                                                                              vorgabewert.Einheit);
                                }
                            }
                        }
                        if (vorgabewert.MaxFehlerText == null)
                        {
                            vorgabewert.MaxFehlerText = string.Format(Resources.FehlerMaxWert,
                                                                  vorgabewert.AnzeigeText, max,
                                                                  vorgabewert.Einheit);
                        }
                    }
                    // A default of 0 is turned into null, so the field starts empty instead of
                    // showing zero; this runs for every self-employed BU product with these kinds.
                    if (vorgabewert.StandardWert == 0)
                    {
                        vorgabewert.StandardWert = null;
                    }
                }
            }
            else
            {
                // Other amount kinds take min and max from BT_Vorgabewert, built from product,
                // tariff limits, user, partners and module.
                var rechner =
                    new BT_Vorgabewert(lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                vorgabewert.Min = rechner.MinWert;
                vorgabewert.Max = rechner.MaxWert;
            }

            BT_DMSchnittstelleErweiterungen.AddToMitRefLebenProdukt(vorgabewert, gruppe, ref lebenProdukt, getWertVersicherungsschutzObj,
                setWertInVersicherungsschutz);
        }

        /// <summary>
        /// The product tab shows the same fields as the Angebot Plus page.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetProduktErfassungsfelder(bool pruefen = false)
        {
            return GetAngebotPlusErfassungsfelder(pruefen);
        }

        public override List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool pruefen)
        {
            // The user-control group with program settings and the preset group are appended to
            // the children of the first module expander.
            var erfassungsfelder = BT_BasisOF.GetExpanderListeModulUeberschrift(BT_Basis.GetModul(Daten), false);

            var bt_benutzer = BT_BasisOF.GetGruppeBenutzersteuerung();
            bt_benutzer.Add(GetGruppeProgrammeinstellungen(pruefen));

            var k1 = new List<BT_ErfassungsfeldInfo>
                         {
                             bt_benutzer,
                             GetGruppeVoreinstellungen(pruefen)
                         };
            erfassungsfelder.FirstOrDefault().KindInfos.AddRange(k1);
            return erfassungsfelder;
        }

        /// <summary>
        /// Each setting is bound to the same getter and setter pair, so changes come back through
        /// SetWertProgrammeinstellungen or the risk-surcharge setter.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeProgrammeinstellungen(bool pruefen)
        {
            BT_ErfassungsfeldInfo gruppeProgrammeinstellungen = BT_LebenEfiFactory.GruppeProgrammeinstellungen;

            BT_LebenEfiFactory.EinstiegAngebotPlusEFI(AktuellerBenutzer,TAA)
                .AddTo(gruppeProgrammeinstellungen,
                       GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);
            BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler)
              .AddTo(gruppeProgrammeinstellungen,
                     GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);
            BT_LebenEfiFactory.GetScanAntraegeVoreinstellungEfi(AktuellerVermittlerEmailadresse, Voreinstellungsdaten, Programmeinstellung)
                .AddTo(gruppeProgrammeinstellungen,
                       GetWertProgrammeinstellungen, SetWertProgrammeinstellungen);
            BT_LebenEfiFactory.VoreinstellungManuellerRisikozuschlagEFI
                .AddTo(gruppeProgrammeinstellungen,
                       GetWertVoreinstellungenManuellerRisikozuschlag, SetWertVoreinstellungenManuellerRisikozuschlag);

            BT_BasisOF.FuegeBlockUnvollstaendigeAntragsdatenfuerSchnellerePolicierungHinzu(gruppeProgrammeinstellungen,
                                                                                           Programmeinstellung, TAA);
            return gruppeProgrammeinstellungen;
        }

        /// <summary>
        /// Preset fields are built from the preset calculator, so they show and change preset
        /// values rather than the current offer.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeVoreinstellungen(bool pruefen)
        {
            var gruppeVoreinstellungen = BT_LebenEfiFactory.GruppeVoreinstellungen;
            var rechner = RechnerFuerVoreinstellungen;
            //workaround, damit im Produkt die Beginndaten gesetzt sind, ansonsten SFRei an Antrag
            var person = rechner.LebenElementarProduktHV;
            // The begin date is set first; per the note above, without it the fields would be
            // built with no begin date on the product.
            person.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(person);
            var produkt = rechner.LebenProdukt;
            // null is passed instead of this instance's preset field list.
            BT_ErfassungsfeldInfo versicherungsschutzGruppe = rechner.GetGruppeVersicherungsschutzBU(ref produkt, null, pruefen);
            if (versicherungsschutzGruppe != null)
            {
                gruppeVoreinstellungen.Add(versicherungsschutzGruppe);
            }
            BT_ErfassungsfeldInfo ueberschussGruppe = rechner.GetGruppeUeberschussInvestmentanlage(ref produkt, null, pruefen, false);
            // The surplus group is only added when it has at least one field.
            if (ueberschussGruppe != null && ueberschussGruppe.KindInfos.Count > 0)
            {
                gruppeVoreinstellungen.Add(ueberschussGruppe);
            }
            gruppeVoreinstellungen.Add(GetVoreinstellungenVerkaufskonzepte(pruefen));
            gruppeVoreinstellungen.Add(GetGruppeAngebotsausgabe(rechner, null, "Allgemein"));
            BT_ErfassungsfeldInfo zuruecksetzenButton = BT_LebenOF.GetButtonZeileZuruecksetzen();
            if (zuruecksetzenButton != null)
            {
                gruppeVoreinstellungen.Add(zuruecksetzenButton);
            }
            return gruppeVoreinstellungen;
        }

        /// <summary>
        /// Builds the quick-help preset field from the preset calculator's product and insured
        /// person.
        /// </summary>
        private BT_ErfassungsfeldInfo GetVoreinstellungenVerkaufskonzepte(bool pruefen)
        {
            var efiGruppeVoreinverkaufskonzepte = BT_LebenEfiFactory.GruppeVoreinVerkaufsKonzepteEFI;
            var rechner = RechnerFuerVoreinstellungen;
            var produkt = rechner.LebenProdukt;
            var person = produkt.GetVersichertePersonHV(rechner.PartnerListe);
            var voreinstellungSchnellHilfe = BT_LebenEfiFactory.VoreinstellungSchnellHilfeEFI;
            if (voreinstellungSchnellHilfe != null)
            {
                // With the right L_SHnichtVorbelegen the quick-help preset is switched off,
                // defaulted to false, given an error message and made display-only.
                if (BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.L_SHnichtVorbelegen, rechner.AktuellerBenutzer))
                {
                    this.Voreinstellungsdaten.SH = false;
                    voreinstellungSchnellHilfe.StandardWert = false;
                    voreinstellungSchnellHilfe.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.keine_Schnellhilfe, "Voreinstellung in dieser Sonderversion nicht möglich."));
                    voreinstellungSchnellHilfe.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
                else
                {
                    var meldungen = new List<IBT_Meldung>();
                    // Otherwise, when quick help is not allowed for the preset product, the preset
                    // is switched off, the first reason message is attached if any, and the field
                    // is display-only.
                    if (!BT_ZVS_SH.SHErlaubt(produkt, person, BT_ZVSInfo.ZVSErlaubt(produkt, this.TarifBegrenzungen), this.AlleBuzAuspraegungen, meldungen, IstBUkompass, BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.FA_SchulunfaehigkeitTaetigkeitslisteEingeschraenkt, AktuellerBenutzer)))
                    {
                        this.Voreinstellungsdaten.SH = false;
                        if (meldungen.Count > 0)
                        {
                            voreinstellungSchnellHilfe.AddMeldung(meldungen.FirstOrDefault());
                        }
                        voreinstellungSchnellHilfe.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                }

                // The field is added in every case, editable or display-only.
                voreinstellungSchnellHilfe.AddTo(efiGruppeVoreinverkaufskonzepte, GetWertVoreinstellungenVerkaufskonzepte, SetWertInVerkaufskonzepte);
            }
            return efiGruppeVoreinverkaufskonzepte;
        }
        #endregion
    }
}
