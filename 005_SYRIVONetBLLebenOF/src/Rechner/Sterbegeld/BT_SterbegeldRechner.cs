/*
 * Builds the input screens of a funeral-expense (Sterbegeld) life insurance calculator and writes
 * the entered values back into its product, on top of the funeral-provision base calculator. The
 * constructor sets up the main insurance of LebenProdukt. The Get… methods build a tree of
 * BT_ErfassungsfeldInfo nodes for the settings tab and the AngebotPlus tab. SetWert walks the same
 * tree by its Schluessel keys and sends each value to the customer, the insured person, the
 * product or the defaults. Default settings live in a second, lazily created instance of this
 * calculator. The keys used when building the tree must match the keys the setters switch on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF.Rechner.BestattungBasis;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.Sterbegeld
{
    public class BT_SterbegeldRechner : BT_BestattungBasis
    {
        // Reiter-, Gruppen- und Feldschlüssel des Sterbegeldrechners
        private const string TAB_ONSCREEN_ALLGEMEIN = BT_LebenErfassungsfeldSchluessel.Allgemein;
        private const string TAB_ONSCREEN_ANGEBOT_ANGEBOTPLUS = BT_LebenErfassungsfeldSchluessel.AngebotAngebotPlus;
        private const string GRUPPE_KUNDE = BT_LebenErfassungsfeldSchluessel.GruppeKunde;
        private const string GRUPPE_VERSICHERTE_PERSON = BT_LebenErfassungsfeldSchluessel.GruppeVersichertePerson;
        private const string GRUPPE_VERSICHERUNGSSCHUTZ = BT_LebenErfassungsfeldSchluessel.GruppeVersicherungsschutz;
        private const string GRUPPE_PROGRAMMEINSTELLUNGEN = BT_LebenErfassungsfeldSchluessel.GruppeProgrammeinstellungen;
        private const string EFI_P2017_VORHANDENE_VERSORGUNG_BRUTTO = "VorhandeneVersorgungBrutto";
        private const string EFI_P2017_VORGABE_WERT = BT_LebenErfassungsfeldSchluessel.VorgabeWert;
        private const string EFI_SCAN_ANTRAEGE_VOREINSTELLUNG = "ScanAntraegeVoreinstellung";
        private const string EXPANDER_ANTRAG_DRUCK = BT_LebenErfassungsfeldSchluessel.ExpanderAntragDruck;
        private const string EFI_ANTRAG_DRUCK = BT_LebenErfassungsfeldSchluessel.EfiAntragDruck;

        /// <summary>
        /// Holds the instance that stores the default settings (Voreinstellungen). It is created on
        /// first read, so it never exists until the settings tab or the defaults setter needs it.
        /// </summary>
        private BT_SterbegeldRechner m_voreinstellungsRechner;
        public BT_SterbegeldRechner VoreinstellungsRechner
        {
            get
            {
                if (m_voreinstellungsRechner == null)
                {
                    // With IstProduktBl false, GetGruppeVersicherungsschutz on this instance
                    // leaves out the existing-cover, start-date and sum-insured fields. The
                    // defaults group therefore shows only the remaining coverage fields, such as
                    // payment frequency.
                    m_voreinstellungsRechner = BT_LebenFactory.CreateSterbegeld();
                    m_voreinstellungsRechner.IstProduktBl = false;
                }
                return m_voreinstellungsRechner;
            }
            // Assigning null here makes the next read create a fresh defaults instance.
            set { m_voreinstellungsRechner = value; }
        }

        public BT_SterbegeldRechner(BT_TAA _taa)
            : base(_taa)
        {
            // Modulname is set on the TAA first because the logging application name is read back
            // from it on the next line.
            _taa.Modulname = Global.Version.Modul.LV_Sterbegeld.ToString();
            Global.Logging.Log4BT.Applikation = _taa.Modulname;

            // Fixes the group company of the product before the main insurance is configured.
            LebenProdukt.SetKonzernGesellschaft(BT_ST_Konzerngesellschaft.BralelorLebenNeu.ToString());
            // The constructor requires the main elementary product to be a
            // BT_KapitalbildendeVersicherung. Otherwise the property yields null and setting
            // IstHauptversicherung throws.
            BT_Elementarprodukt sterbegeld = Sterbegeld;
            sterbegeld.IstHauptversicherung = true;
            sterbegeld.Produktgruppe = BT_ST_Produktgruppe.Sterbegeldversicherung;

            // AddRange appends to the attribute list and keeps any attributes the base constructor
            // already added.
            sterbegeld.Produktattribut.AddRange(new[]
                            {
                                BT_ST_Produktattribut.Abgekuerzt_17,
                                BT_ST_Produktattribut.Lebenslang_16,
                                BT_ST_Produktattribut.DynamikOhneErhoehung,
                                BT_ST_Produktattribut.Pauschalaktion,
                                BT_ST_Produktattribut.Standardvariante,
                                BT_ST_Produktattribut.StandardvarianteOhneEintrittsaltergrenze,
                                BT_ST_Produktattribut.MehrereVersicherteLeben,           
                            });
            sterbegeld.WeiteresProduktAttribut.Add(BT_ST_WeiteresProduktAttribut.AKanzlei);
            // The entered value (field VorgabeWert, "Versicherungssumme") is the sum insured, as in
            // the funeral-provision calculator; without this target SetVorgabeWert finds no place for it.
            BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.VersicherungssummeKapital, LebenProdukt);
        }

        /// <summary>
        /// Casts with "as", so a main insurance of another type gives null instead of an exception.
        /// </summary>
        private BT_KapitalbildendeVersicherung Sterbegeld
        {
            get { return LebenElementarProduktHV as BT_KapitalbildendeVersicherung; }
        }

        /// <summary>
        /// Maps a tab key to that tab's root node, whose children come from the matching
        /// Get…Erfassungsfelder method. Any failure is logged as a technical error and rethrown as
        /// an ApplicationException that wraps the original. This includes the ArgumentException for
        /// an unknown key and any exception from the builders.
        /// </summary>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            try
            {
                const string METHODEN_NAME = "GetTabErfassungsfeld";
                switch (_tabSchluessel)
                {
                    case TAB_ONSCREEN_ALLGEMEIN:
                        return new BT_ErfassungsfeldInfo
                               {
                                   Schluessel = _tabSchluessel,
                                   AnzeigeText = "Einstellungen",
                                   KindInfos = GetAllgemeinErfassungsfelder(_pruefen)
                               };
                    case TAB_ONSCREEN_ANGEBOT_ANGEBOTPLUS:
                        return new BT_ErfassungsfeldInfo
                               {
                                   Schluessel = _tabSchluessel,
                                   AnzeigeText = "AngebotPlus",
                                   KindInfos = GetAngebotPlusErfassungsfelder(_pruefen),
                                   Kennzeichen = BT_Kennzeichen.LeerPruefung
                               };
                    default:
                        throw new ArgumentException(METHODEN_NAME + ": ungültiger _tabSchluessel <" +
                                                    _tabSchluessel + ">");
                }
            }
            catch (Exception _ex)
            {
                FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.TechnischerFehler, _ex);
                throw new ApplicationException("Es ist ein unerwarteter Fehler in der Methode " +
                                               "GetTabErfassungsfeld" + " aufgetreten.", _ex);
            }
        }

        /// <summary>
        /// Only the existing-cover value is answered here, from the stored funeral benefit amount.
        /// Every other key is resolved by the base calculator.
        /// </summary>
        public override object GetWertVersicherungsschutz(BT_ErfassungsfeldInfo _efi, BT_Produkt _produkt)
        {
            string key = _efi.Schluessel;
            switch (key)
            {
                case EFI_P2017_VORHANDENE_VERSORGUNG_BRUTTO:
                    return GetHoeheVorhandenesSterbegeld();
            }
            return base.GetWertVersicherungsschutz(_efi, _produkt);
        }


        /// <summary>
        /// First dispatches each tab by key to its own setter, then passes the complete list to
        /// BT_BasisOF.SetWert. The generic writes of the OF layer therefore run after the
        /// tab-specific ones. Parent-child links are set before dispatch so that child nodes can
        /// reach their parents.
        /// </summary>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _tabInfos)
        {
            var ofRechner = new BT_BasisOF(Daten);
            foreach (BT_ErfassungsfeldInfo efi in _tabInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(efi);
                switch (efi.Schluessel)
                {
                    case TAB_ONSCREEN_ALLGEMEIN:
                        // The settings tab carries one module-heading node whose children are the
                        // groups built in GetAllgemeinErfassungsfelder. An empty child list makes
                        // FirstOrDefault return null, and the call then throws.
                        SetWertAllgemein(efi.KindInfos.FirstOrDefault().KindInfos);
                        break;
                    case "Personen":
                        SetWertPersonen(efi.KindInfos);
                        break;
                    case TAB_ONSCREEN_ANGEBOT_ANGEBOTPLUS:
                        // Each child of the AngebotPlus tab is a top-level entry, either the
                        // module heading or the debug buttons. Their children are the groups that
                        // SetWertTabAngebotPlus sorts by key.
                        foreach (BT_ErfassungsfeldInfo efiGruppe in efi.KindInfos)
                        {
                            SetWertTabAngebotPlus(efiGruppe.KindInfos);
                        }
                        break;
                    default:
                        base.SetWert(efi.KindInfos);
                        break;
                }
            }
            ofRechner.SetWert(_tabInfos, LebenProdukt);
        }

        /// <summary>
        /// A Kunde or insured-person entry hands the whole list, not the single entry, to the
        /// person setter, which searches it again for the customer group. The coverage group goes
        /// to the product setter. Entries with any other key, such as the PDF group, are skipped
        /// here.
        /// </summary>
        public void SetWertTabAngebotPlus(List<BT_ErfassungsfeldInfo> efiGruppe)
        {
            foreach (BT_ErfassungsfeldInfo expanderInfoGruppen in efiGruppe)
            {
                if (expanderInfoGruppen.Schluessel == GRUPPE_KUNDE ||
                    expanderInfoGruppen.Schluessel == GRUPPE_VERSICHERTE_PERSON)
                {
                    SetWertTabAngebotPlusGruppePersonen(efiGruppe);
                }
                if (expanderInfoGruppen.Schluessel == GRUPPE_VERSICHERUNGSSCHUTZ)
                {
                    SetWertTabAngebotPlusGruppeProdukt(expanderInfoGruppen);
                }
            }
        }

        /// <summary>
        /// The customer group is written as KundeAlsPerson. The insured person is looked for among
        /// the children of every entry, which matches the nesting built in GetPersonenEfis. The
        /// payment duration is recomputed after each person write, so it always reflects the most
        /// recently written person data.
        /// </summary>
        public void SetWertTabAngebotPlusGruppePersonen(List<BT_ErfassungsfeldInfo> _expanderInfos)
        {
            foreach (BT_ErfassungsfeldInfo expanderInfoGruppen in _expanderInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(expanderInfoGruppen);
                if (expanderInfoGruppen.Schluessel == GRUPPE_KUNDE)
                {
                    SetWertFuerPerson(expanderInfoGruppen, KundeAlsPerson);
                    SetBeitragszahlungsDauer(VersichertePerson, LebenProdukt);
                }
                foreach (BT_ErfassungsfeldInfo kinderInfoGruppen in expanderInfoGruppen.KindInfos)
                {
                    if (kinderInfoGruppen.Schluessel == GRUPPE_VERSICHERTE_PERSON)
                    {
                        SetWertFuerPerson(kinderInfoGruppen, VersichertePerson);
                        SetBeitragszahlungsDauer(VersichertePerson, LebenProdukt);
                    }
                }
            }
        }

        /// <summary>
        /// The sum insured goes to BT_Vorgabewert, whose target was fixed in the constructor. Other
        /// fields pass through setWertInVersicherungsschutz by ref, so later fields in the loop use
        /// whatever product reference it leaves in produkt.
        /// </summary>
        public void SetWertTabAngebotPlusGruppeProdukt(BT_ErfassungsfeldInfo _efiGruppe)
        {
            BT_Produkt produkt = LebenProdukt;
            foreach (BT_ErfassungsfeldInfo efi in _efiGruppe.KindInfos)
            {
                switch (efi.Schluessel)
                {
                    case EFI_P2017_VORHANDENE_VERSORGUNG_BRUTTO:
                        // The existing cover is stored through SetHoeheVorhandenesSterbegeld, not
                        // in the product. GetWertVersicherungsschutz reads it back the same way.
                        SetHoeheVorhandenesSterbegeld(efi.WertDezimal());
                    break;
                    case EFI_P2017_VORGABE_WERT:
                        BT_Vorgabewert.SetVorgabeWert(efi.WertDezimal(), produkt);
                        break;
                    default:
                        setWertInVersicherungsschutz(efi, ref produkt);
                        break;
                }
            }
        }

        /// <summary>
        /// A null expander is ignored. Inside the program-settings group, both the
        /// consultation-form default and the scan-application default go to
        /// SetWertProgrammeinstellungen, and unknown keys fall through. After the switch, every
        /// non-null expander is also applied to the defaults instance.
        /// </summary>
        protected override void setWertVoreinstellungen(BT_ErfassungsfeldInfo _expander)
        {
            if (_expander == null) return;
            switch (_expander.Schluessel)
            {
                case GRUPPE_PROGRAMMEINSTELLUNGEN:
                    foreach (BT_ErfassungsfeldInfo efi in _expander.KindInfos)
                    {
                        switch (efi.Schluessel)
                        {
                            case "BeratungsbogenVoreinstellungTabAllgemein":
                                SetWertProgrammeinstellungen(efi);
                                break;
                            case EFI_SCAN_ANTRAEGE_VOREINSTELLUNG:
                                SetWertProgrammeinstellungen(efi);
                                break;
                        }
                    }
                    break;
            }
            SetWertVoreinstellung(_expander, VoreinstellungsRechner);
        }

        /// <summary>
        /// Builds the settings tab as the module-heading list, with a user-control group holding
        /// the program-settings expander and the defaults group. All groups are appended to the
        /// first heading node, which is the same node SetWert later reads its children from.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool _pruefen)
        {
            BT_Elementarprodukt hauptVersicherung = LebenProdukt.GetHauptVersicherung();

            List<BT_ErfassungsfeldInfo> efiListe = BT_BasisOF.GetExpanderListeModulUeberschrift(
                BT_Basis.GetModul(Daten), hauptVersicherung.IstSterbegeld());

            var expanderInfoGruppen = new List<BT_ErfassungsfeldInfo>();

            //Programmeinstellungen
            BT_ErfassungsfeldInfo expanderProgrammeinstellungen = BT_LebenEfiFactory.GruppeProgrammeinstellungen;

            BT_ErfassungsfeldInfo gruppeBenutzersteuerung = BT_BasisOF.GetGruppeBenutzersteuerung();
            gruppeBenutzersteuerung.Add(expanderProgrammeinstellungen);
            expanderInfoGruppen.Add(gruppeBenutzersteuerung);

            // Binds the consultation-form default field to this calculator's program-settings
            // getter and setter. Edits on this field are therefore written back through
            // SetWertProgrammeinstellungen.
            BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler)
                .AddTo(expanderProgrammeinstellungen, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);

            expanderInfoGruppen.Add(GetGruppeVoreinstellungen(_pruefen));

            efiListe.FirstOrDefault().KindInfos.AddRange(expanderInfoGruppen);

            return efiListe;
        }

        protected override BT_ErfassungsfeldInfo GetGruppeVoreinstellungen(bool _pruefen)
        {
            // Uses the defaults instance's own product, so the fields shown here edit the defaults
            // and not the current offer. Passing null as the defaults list means no defaults are
            // applied to the defaults themselves.
            BT_Produkt lebenProduktVV = VoreinstellungsRechner.LebenProdukt;
            BT_ErfassungsfeldInfo efiExpander = BT_LebenEfiFactory.GruppeVoreinstellungen;
            var expanderTarifvoraussetzungen = VoreinstellungsRechner.GetGruppeVersicherungsschutz(ref lebenProduktVV, null, _pruefen);
            if (expanderTarifvoraussetzungen != null) expanderTarifvoraussetzungen.AddKennzeichen(BT_Kennzeichen.LeerPruefung);
            efiExpander.Add(expanderTarifvoraussetzungen);
            BT_ErfassungsfeldInfo efiRow3 = BT_LebenOF.GetButtonZeileZuruecksetzen();
            if (efiRow3 != null) efiExpander.KindInfos.Add(efiRow3);

            return efiExpander;
        }

        public override List<BT_ErfassungsfeldInfo> GetAngebotPlusErfassungsfelder(bool _pruefen)
        {
            // Clears the messages before building, so they only reflect this build.
            Meldungen.Clear();

            // Removes technical data from the application before the tab is built again.
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

            var expanderInfoGruppen = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo expanderGruppe5 = GetGruppeAngebotPlus(_pruefen);
            expanderInfoGruppen.Add(expanderGruppe5);

            // The button row goes inside the main group. The debug buttons become a separate
            // top-level entry, and only when a non-null node is returned.
            BT_ErfassungsfeldInfo efiRow = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, false, false);
            if (efiRow != null) expanderGruppe5.Add(efiRow);

            BT_ErfassungsfeldInfo debugButtons = GetDebugButtonsFuerAngebotPlusReiter();
            if (debugButtons != null) expanderInfoGruppen.Add(debugButtons);


            return expanderInfoGruppen;
        }

        /// <summary>
        /// Groups appear in the order persons, coverage, application PDF under a heading that
        /// depends on the module and on whether the main insurance is a funeral benefit product.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeAngebotPlus(bool _pruefen)
        {
            BT_Produkt lebenProdukt = LebenProdukt;

            var hauptversicherung = lebenProdukt.GetHauptVersicherung();
            BT_ErfassungsfeldInfo erfassungsfeldInfo = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), hauptversicherung.IstSterbegeld(), KundeAlsPerson);

            erfassungsfeldInfo.Add(GetPersonenEfis(_pruefen));

            // Passes the current defaults list so coverage fields can take their defaults into
            // account.
            erfassungsfeldInfo.Add(GetGruppeVersicherungsschutz(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen));
            erfassungsfeldInfo.Add(GetGruppeAntragsPdf());
            return erfassungsfeldInfo;
        }

        /// <summary>
        /// The insured-person group is nested inside the customer group, and only when the customer
        /// is not the insured person of the main insurance. If the customer is insured, only the
        /// customer group is shown.
        /// </summary>
        public BT_ErfassungsfeldInfo GetPersonenEfis(bool _pruefen)
        {
            var hauptversicherung = LebenElementarProduktHV;

            BT_ErfassungsfeldInfo efiGruppeKunde = GetGruppeKunde(_pruefen);
            efiGruppeKunde.AddKennzeichen(BT_Kennzeichen.LeerPruefung);
            if (!hauptversicherung.IstVersichertePerson(KundeAlsPerson))
            {
                efiGruppeKunde.Add(GetGruppeVersichertePerson(_pruefen));
            }

            return efiGruppeKunde;
        }





        /// <summary>
        /// Builds the coverage group in a fixed order: existing cover, start date, payment
        /// frequency, sum insured. The product calculator (IstProduktBl) gets all four fields,
        /// while the defaults instance gets only payment frequency. The ref parameter lets the
        /// field bindings swap the product reference the caller holds.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetGruppeVersicherungsschutz(ref BT_Produkt _lebenProdukt, List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe, bool _pruefen)
        {
            // These are the Min and Max of the sum insured field in EUR. For example, 5000 lies
            // inside the range, while 1500 and 15000 lie outside it.
            const int min = 2000;
            const int max = 12500;

            var expanderInfoVersicherungsschutz = new BT_ErfassungsfeldInfo(GRUPPE_VERSICHERUNGSSCHUTZ, "Versicherungsschutz");
            expanderInfoVersicherungsschutz.AddKennzeichen(BT_Kennzeichen.LeerPruefung);

            if (IstProduktBl)
            {
                new BT_ErfassungsfeldInfo<decimal?> { Schluessel = EFI_P2017_VORHANDENE_VERSORGUNG_BRUTTO, AnzeigeText = "Vorhandene Sterbegeldversicherung", Einheit = "EUR" }
                .AddToMitRefLebenProdukt(expanderInfoVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }
            if (IstProduktBl)
            {
                // The start date is built from LebenProdukt, not from the ref parameter.
                // UpdateNoetig false marks that a change to this field does not require an update.
                BT_ErfassungsfeldInfo<DateTime?> vorab = GetVersicherungsbeginnEFI(LebenProdukt);
                if (vorab != null)
                {
                    vorab.UpdateNoetig = false;
                    vorab.AddToMitRefLebenProdukt(expanderInfoVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
                }
            }

            // The variant is reset before the payment frequency field is added, for both instances
            // alike.
            VarianteZuruecksetzen(_lebenProdukt);
            ZahlweiseEfiHinzufuegen(expanderInfoVersicherungsschutz, ref _lebenProdukt);

            if (IstProduktBl)
            {
                new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = EFI_P2017_VORGABE_WERT,
                    AnzeigeText = "Versicherungssumme",
                    PflichtFeld = true,
                    Einheit = "EUR",
                    Min = min,
                    Max = max
                }.AddToMitRefLebenProdukt(expanderInfoVersicherungsschutz, ref _lebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }
            return expanderInfoVersicherungsschutz;
        }

        /// <summary>
        /// The application group holds two buttons, the PDF application and the consumer
        /// information. Their keys identify the buttons, so any handler for them must use the same
        /// strings.
        /// </summary>
        private static BT_ErfassungsfeldInfo GetGruppeAntragsPdf()
        {
            var efiExpanderAntrag = new BT_ErfassungsfeldInfo(EXPANDER_ANTRAG_DRUCK, "Antrag");
            efiExpanderAntrag.AddKennzeichen(BT_Kennzeichen.LeerPruefung);

            //Pdf-Schaltfläche der Antragsstrecke
            var efiAntragDruck = new BT_ErfassungsfeldInfo(EFI_ANTRAG_DRUCK, "PDF-Antrag");
            efiAntragDruck.AddKennzeichen(BT_Kennzeichen.Button);
            efiAntragDruck.AddTo(efiExpanderAntrag);

            //Pdf-Verbraucherinformationen (VVG-Druckstrecke)
            var efiPreisempfehlung = new BT_ErfassungsfeldInfo("EfiDruckVVGs", "Verbraucherinformationen gemäß VVG");
            efiPreisempfehlung.AddKennzeichen(BT_Kennzeichen.Button);
            efiPreisempfehlung.AddTo(efiExpanderAntrag);

            return efiExpanderAntrag;
        }


    }
}
