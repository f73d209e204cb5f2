/*
 * Carries the values entered on the zulagen-rente calculator's tabs (trees of
 * BT_ErfassungsfeldInfo) into this contract and, when BLPartnerVertrag is set, into the spouse's
 * partner contract. Each SetWertTab... method skips a null or empty list, calls
 * SetElternKindBeziehung on every top-level entry and then dispatches by Schluessel to setters for
 * product, person, children, tax data, address, advice and output. KundeZulagenRente,
 * ZulagenDaten, LebenProdukt and the partner contract are the shared state these setters write.
 * SetWertAntrag first sets the DruckZentatorButton flags from the pressed buttons, and
 * GetMailAdresse and GetMailFromAdresse read the spouse flag to pick the partner contract or the
 * spouse's broker.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenOF.Erfassungsfelder;

namespace SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente
{
    public partial class BT_ZulagenRenteRechner : BT_LebenOF
    {
        /// <summary>
        /// The spouse as a person inside the partner contract, taken from that contract's
        /// KundeZulagenRente; null while no partner contract exists.
        /// </summary>
        private BT_Person EhegatteZulagenRenteImPartnerVertrag
        {
            get
            {
                if (BLPartnerVertrag != null)
                {
                    return BLPartnerVertrag.KundeZulagenRente;
                }

                return null;
            }
        }

        /// <summary>
        /// First entry that GetArbeitskraftAbsicherungen returns for all BUZ variants of
        /// KundeZulagenRente, or null when it returns none.
        /// </summary>
        private BT_ArbeitskraftAbsicherung RiesterBUZ
        {
            get
            {
                var arbeitskraftAbsicherung = base.LebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, this.KundeZulagenRente).FirstOrDefault();

                if (arbeitskraftAbsicherung != null)
                {
                    return arbeitskraftAbsicherung;
                }

                return null;
            }
        }

        /// <summary>
        /// Built once by the factory and flagged IstVoreinstellungBl, so it stores defaults rather
        /// than a contract. AktuellerBenutzer is copied on every access, not only at creation, so
        /// the defaults calculator always works for the user this instance currently has.
        /// </summary>
        public BT_ZulagenRenteRechner RechnerFuerVoreinstellungen
        {
            get
            {
                if (m_rechnerFuerVoreinstellungen == null)
                {
                    m_rechnerFuerVoreinstellungen = BT_LebenFactory.CreateZulagenRente();
                    m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = true;
                }

                m_rechnerFuerVoreinstellungen.AktuellerBenutzer = this.AktuellerBenutzer;

                return m_rechnerFuerVoreinstellungen;
            }
        }

        /// <summary>
        /// Adds a suffix to a label only when a partner contract exists. The partner-side instance
        /// (IstPartnerBl) gets AnzeigetextFuerEhegatte and the customer side gets
        /// AnzeigetextFuerKunde. Without a partner contract the text is returned unchanged.
        /// </summary>
        protected string ErgaenzeAnzeigetextKundeOderEhegatte(string _anzeigetext)
        {
            if (base.VertragFuerPartnerVorhanden)
            {
                if (IstPartnerBl)
                {
                    _anzeigetext += AnzeigetextFuerEhegatte;
                }
                else
                {
                    _anzeigetext += AnzeigetextFuerKunde;
                }


            }

            return _anzeigetext;
        }

        /// <summary>
        /// Once a print or send button in a spouse group has been pressed, recipients come from the
        /// partner contract instead of this one.
        /// </summary>
        public override List<string> GetMailAdresse(BT_Typ? _typ, string _id)
        {
            if (DruckZentatorButtonFuerEhegatteGedrueckt)
            {
                return BLPartnerVertrag.GetMailAdresse(_typ, _id);
            }

            return base.GetMailAdresse(_typ, _id);
        }

        /// <summary>
        /// Starts from the base sender address, which is kept for every field except the
        /// VorabanfrageSenden checkbox and the SendAbschluss button. For those two the broker is
        /// chosen by the spouse flag: the first broker of the first additional TAA when the spouse
        /// button was pressed, else the first broker of the application itself.
        /// </summary>
        public override string GetMailFromAdresse(BT_Typ? _typ, string _id)
        {
            var mailFromAdresse = base.GetMailFromAdresse(_typ, _id);

            if ((_typ == BT_Typ.CheckBox && _id == "VorabanfrageSenden") || (_typ == BT_Typ.Button && _id == "SendAbschluss"))
            {
                BT_Vermittler vermittler;

                if (DruckZentatorButtonFuerEhegatteGedrueckt)
                {
                    vermittler = Antrag.WeitereTAAs.FirstOrDefault().Vermittler.FirstOrDefault();
                }
                else
                {
                    vermittler = Antrag.Vermittler.FirstOrDefault();
                }

                if (vermittler != null)
                {
                    // The address is read from the broker partner's first communication entry of
                    // type EMail. If the broker has none, the base address is kept.
                    var kommunikation = this.GetPartner(vermittler.PartnerID).Kommunikationsverbindung.Where(_k => _k.ArtID == BT_ST_Kommunikationstyp.EMail_50).FirstOrDefault();

                    if (kommunikation != null)
                    {
                        mailFromAdresse = kommunikation.Kommunikationsadresse;
                    }
                }
            }

            return mailFromAdresse;
        }

        /// <summary>
        /// Does nothing here. A field list passed to this entry point changes neither contract.
        /// </summary>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        { }

        /// <summary>
        /// Applies the settings tab. Program-settings children go to SetWertProgrammeinstellungen.
        /// For the user, nld_varx1 and defaults groups, each profile child is first set on this
        /// instance, and then each of its own children is written to the defaults calculator as if
        /// it belonged to its first child.
        /// </summary>
        private void SetWertTabEinstellungen(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }

            foreach (var erfassungInfo in _erfassungInfos)
            {
                // Parent and child links are built before the children are walked, so setters that
                // look up parents or siblings of a field can find them.
                erfassungInfo.SetElternKindBeziehung();

                switch (erfassungInfo.Schluessel)
                {
                    case "GruppeProgrammeinstellungen":
                        {
                            foreach (var erfassungInfoProgrammeinstellungen in erfassungInfo.KindInfos)
                            {
                                SetWertProgrammeinstellungen(erfassungInfoProgrammeinstellungen);
                            }
                            break;
                        }
                    case "GruppeBenutzer":
                    case "nld_varx1":
                    case "GruppeVoreinstellungen":
                        {
                            foreach (var efiBenutzerProfil in erfassungInfo.KindInfos)
                            {
                                setWertVoreinstellungen(efiBenutzerProfil);

                                var rechner = this.RechnerFuerVoreinstellungen;

                                foreach (var erfassungsfeldInfo in efiBenutzerProfil.KindInfos)
                                {
                                    // SetWertFuerKindEinEfi is called with index 0, so a blank
                                    // BT_Kind is added when the defaults calculator has no child
                                    // yet; an existing first child is reused for every field.
                                    if (rechner.ZulagenDaten.Kinder.Count == 0)
                                    {
                                        rechner.ZulagenDaten.Kinder.Add(new BT_Kind());
                                    }

                                    rechner.SetWertFuerKindEinEfi(erfassungsfeldInfo, 0, rechner.ZulagenDaten);
                                }
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Applies the compact offer tab. A top-level Versicherungsbeginn goes to both products.
        /// The customer group is dispatched per child field, and the spouse group is handled only
        /// when a partner contract exists.
        /// </summary>
        private void SetWertTabAngebotKompakt(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }

            foreach (var erfassungsfeldInfo in _erfassungInfos)
            {
                erfassungsfeldInfo.SetElternKindBeziehung();

                // Passed by ref below, so any product the setter hands back replaces this local
                // and is used by the later fields of the same top-level entry, including the
                // Optimierung call.
                var produkt = this.LebenProdukt;

                // Read once per top-level entry, before any of its fields are applied, and handed
                // to the birth-date and spouse-contract special handling.
                var hauptVersicherung = produkt.GetHauptVersicherung();

                if (erfassungsfeldInfo.Schluessel == "Versicherungsbeginn")
                {
                    // The same start date is then applied to the partner product, so both
                    // contracts begin together.
                    setWertInVersicherungsschutz(erfassungsfeldInfo, ref produkt);

                    if (BLPartnerVertrag != null)
                    {
                        var produktPartner = BLPartnerVertrag.LebenProdukt;

                        BLPartnerVertrag.setWertInVersicherungsschutz(erfassungsfeldInfo, ref produktPartner);
                    }
                }
                else if (erfassungsfeldInfo.Schluessel == "GruppeKundeKompaktRechner")
                {
                    foreach (var gruppeKundeKompaktRechner in erfassungsfeldInfo.KindInfos)
                    {
                        switch (gruppeKundeKompaktRechner.Schluessel)
                        {
                            case "Optimierung":

                                // Optimierung
                                BT_OptimierungZulagenRenteOF.SetOptimierung(gruppeKundeKompaktRechner, produkt);
                                // After an optimisation change the sibling Eigenbeitrag field gets
                                // UPDATE_BLOCKIEREN.
                                if (gruppeKundeKompaktRechner.IstAktualisiert())
                                {
                                    var efiEigenbeitrag = gruppeKundeKompaktRechner.SucheEindeutigeGeschwisterInfo("Eigenbeitrag");
                                    if (efiEigenbeitrag != null)
                                    {
                                        efiEigenbeitrag.AddKennzeichen(BT_Kennzeichen.UPDATE_BLOCKIEREN);
                                    }
                                }

                                break;

                            case "Gesellschaft":

                            case "Versicherungsbeginn":

                            case "Pflegeoption":

                            case "Produktlinie":

                            case "Zahlweise":
                            case "EndAlter":

                                // These six keys change the product rather than the person, so
                                // they go to the insurance-cover setter with the same ref product.
                                setWertInVersicherungsschutz(gruppeKundeKompaktRechner, ref produkt);

                                break;

                            default:

                                // Birth dates of children arrive as GebDatKind1 to GebDatKindN,
                                // where N is the number of children Daten holds for the customer.
                                // Example with two children: the key GebDatKind2 matches when i is
                                // 2 and writes index 1. AktualisiereZulagenDatenKinderGeborenAb
                                // runs on every pass of the loop, so it runs N times whether or
                                // not a key matched.
                                int countKinder = Daten.GetKinderZuPerson(base.Kunde.PartnerID).Count();

                                if (countKinder > 0)
                                {
                                    for (int i = 1; i <= countKinder; i++)
                                    {
                                        string gebDat = string.Format("{0}{1}", "GebDatKind", i);

                                        if (gruppeKundeKompaktRechner.Schluessel == gebDat)
                                        {
                                            SetKindGebDat(gruppeKundeKompaktRechner.WertDatum(), i - 1);
                                        }

                                        AktualisiereZulagenDatenKinderGeborenAb();
                                    }
                                }

                                // Every field that reaches the default case, birth dates included,
                                // also goes through this special handling, the Foerderberechtigung
                                // check, setWertPerson and the spouse-contract handling, in that
                                // order.
                                SonderbehandlungBeiAenderungGebDat(gruppeKundeKompaktRechner, hauptVersicherung);

                                if (gruppeKundeKompaktRechner.Schluessel == "Foerderberechtigung" &&
                                    gruppeKundeKompaktRechner.IstAktualisiert())
                                {
                                    // EigenbeitragPartner is a child of the spouse group (the
                                    // spouse Optimierung case finds it as a sibling), so the
                                    // search starts two levels up, above both the customer and the
                                    // spouse group.
                                    var efiFoerderberechtigungPartner =
                                        gruppeKundeKompaktRechner.ElternInfo.ElternInfo.SucheEindeutigenNachkommen(
                                            "EigenbeitragPartner");

                                    if (efiFoerderberechtigungPartner != null)
                                    {
                                        efiFoerderberechtigungPartner.AddKennzeichen(
                                            BT_Kennzeichen.UPDATE_BLOCKIEREN);
                                    }
                                }

                                setWertPerson(gruppeKundeKompaktRechner, KundeZulagenRente);

                                SonderbehandlungBeiAenderungVertragFuerEhegatte(gruppeKundeKompaktRechner, hauptVersicherung);
                                break;
                        }
                    }
                }
                else if (erfassungsfeldInfo.Schluessel == "GruppeEhegatteKompaktRechner")
                {
                    // Resolved once for the whole spouse group; its fields are applied only when
                    // BLPartnerVertrag is set.
                    var ehegattePartnervertrag = this.EhegatteZulagenRenteImPartnerVertrag;

                    foreach (var gruppeEhegatteKompaktRechner in erfassungsfeldInfo.KindInfos)
                    {
                        if (BLPartnerVertrag != null)
                        {
                            switch (gruppeEhegatteKompaktRechner.Schluessel)
                            {
                                case "GebDatPartner":
                                    {
                                        // A changed spouse birth date first resets the dynamics
                                        // end age of the partner's main insurance, passing null,
                                        // and only then writes the new date to the spouse.
                                        if (gruppeEhegatteKompaktRechner.IstAktualisiert())
                                        {
                                            var hauptVersicherungPartnerVertrag = BLPartnerVertrag.LebenElementarProduktHV;

                                            if (hauptVersicherungPartnerVertrag != null)
                                            {
                                                BT_DynamikEndalterHV.SetDynamikEndalterHv(hauptVersicherungPartnerVertrag, null);
                                            }
                                        }

                                        BLPartnerVertrag.setWertPerson(gruppeEhegatteKompaktRechner, ehegattePartnervertrag);
                                    }
                                    break;

                                // Same as the customer case, but on the partner product, and the
                                // blocked field is EigenbeitragPartner.
                                case "Optimierung":

                                    // Optimierung
                                    BT_OptimierungZulagenRenteOF.SetOptimierung(gruppeEhegatteKompaktRechner, BLPartnerVertrag.LebenProdukt);

                                    if (gruppeEhegatteKompaktRechner.IstAktualisiert())
                                    {
                                        var efiEigenbeitrag = gruppeEhegatteKompaktRechner.SucheEindeutigeGeschwisterInfo("EigenbeitragPartner");

                                        if (efiEigenbeitrag != null)
                                        {
                                            efiEigenbeitrag.AddKennzeichen(BT_Kennzeichen.UPDATE_BLOCKIEREN);
                                        }
                                    }

                                    break;

                                // Only these three keys reach the partner product. Gesellschaft,
                                // Produktlinie and EndAlter are not listed here, so in the spouse
                                // group they fall through to setWertPerson.
                                case "Versicherungsbeginn":

                                case "Pflegeoption":

                                case "Zahlweise":

                                    var produktPartner = BLPartnerVertrag.LebenProdukt;

                                    BLPartnerVertrag.setWertInVersicherungsschutz(gruppeEhegatteKompaktRechner, ref produktPartner);

                                    break;
                                default:

                                    BLPartnerVertrag.setWertPerson(gruppeEhegatteKompaktRechner, ehegattePartnervertrag);

                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the persons part of the extended offer tab. For customer and spouse the group
        /// itself is applied first, then each child field after the birth-date special handling.
        /// Spouse fields go through the partner contract.
        /// </summary>
        private void SetWertTabAngebotPlusGruppePersonen(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }

            foreach (var erfassungsfeldInfo in _erfassungInfos)
            {
                erfassungsfeldInfo.SetElternKindBeziehung();

                if (erfassungsfeldInfo.Schluessel == "GruppeKunde")
                {

                    var hauptVersicherung = this.LebenProdukt.GetHauptVersicherung();

                    SetWertFuerPerson(erfassungsfeldInfo, KundeZulagenRente);

                    foreach (var gruppeKunde in erfassungsfeldInfo.KindInfos)
                    {
                        SonderbehandlungBeiAenderungGebDat(gruppeKunde, hauptVersicherung);
                        SetWertFuerPerson(gruppeKunde, KundeZulagenRente);
                    }
                }
                else if (erfassungsfeldInfo.Schluessel == "GruppeEhepartner")
                {

                    var hauptVersicherungPartner = BLPartnerVertrag.LebenProdukt.GetHauptVersicherung();

                    BLPartnerVertrag.SetWertFuerPerson(erfassungsfeldInfo, EhegatteZulagenRenteImPartnerVertrag);

                    foreach (var gruppeEhepartner in erfassungsfeldInfo.KindInfos)
                    {
                        BLPartnerVertrag.SonderbehandlungBeiAenderungGebDat(gruppeEhepartner, hauptVersicherungPartner);
                        BLPartnerVertrag.SetWertFuerPerson(gruppeEhepartner, EhegatteZulagenRenteImPartnerVertrag);
                    }
                }
                else if (erfassungsfeldInfo.Schluessel == "GruppeKinder")
                {
                    // Starts at -1 and is increased before use, so the first child group maps to
                    // index 0 and the order of KindInfos is the order of the children.
                    int index = -1;

                    foreach (var gruppeKinder in erfassungsfeldInfo.KindInfos)
                    {
                        index++;
                        // Each child group is written three times: this class's setter, the
                        // overload that writes into ZulagenDaten, and the base setter. The
                        // born-from data is then refreshed after every child.
                        SetWertFuerKind(gruppeKinder, index);
                        SetWertFuerKind(gruppeKinder, index, ZulagenDaten);
                        base.SetWertFuerKind(gruppeKinder, index);
                        AktualisiereZulagenDatenKinderGeborenAb();
                    }
                }
                else if (erfassungsfeldInfo.Schluessel == "GruppeSteuerdaten")
                {
                    SetWertFuerSteuerdaten(erfassungsfeldInfo);
                }
            }
        }

        /// <summary>
        /// Writes tax data. Nothing happens for a null group or one marked IstSetterNichtAufrufen.
        /// The group itself goes to the customer's tax data.
        /// </summary>
        private void SetWertFuerSteuerdaten(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null)
            {
                return;
            }

            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            SetWertFuerPersonFuerSteuerdaten(_erfassungInfo, KundeZulagenRente);

            foreach (var erfassungsfeldInfo in _erfassungInfo.KindInfos)
            {
                // These four keys hold values shared by both spouses, so each goes to the customer
                // and to the spouse person of the partner contract.
                if (erfassungsfeldInfo.Schluessel == "Steuerberechnung" ||
                    erfassungsfeldInfo.Schluessel == "Bundesland" || erfassungsfeldInfo.Schluessel == "SteuersatzAktiv" ||
                    erfassungsfeldInfo.Schluessel == "SteuersatzRente")
                {
                    SetWertFuerPerson(erfassungsfeldInfo, KundeZulagenRente);
                    SetWertFuerPerson(erfassungsfeldInfo, EhegatteZulagenRenteImPartnerVertrag);
                }

                // Person-specific tax fields are routed to exactly one person by their group key.
                if (erfassungsfeldInfo.Schluessel == "SteuerdatenKunde")
                {
                    SetWertFuerPersonFuerSteuerdaten(erfassungsfeldInfo, KundeZulagenRente);
                }
                else if (erfassungsfeldInfo.Schluessel == "SteuerdatenEhegatte")
                {
                    SetWertFuerPersonFuerSteuerdaten(erfassungsfeldInfo, EhegatteZulagenRenteImPartnerVertrag);
                }
            }
        }

        /// <summary>
        /// Applies the product part of the extended offer tab. The main insurance group is looked
        /// up as GruppeHauptversicherungKunde, with ExpanderModulUeberschrift as the fallback.
        /// </summary>
        private void SetWertTabAngebotPlusGruppeProdukt(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }

            foreach (var erfassungsfeldInfo in _erfassungInfos)
            {
                erfassungsfeldInfo.SetElternKindBeziehung();

                var expanderModulHauptversicherung = erfassungsfeldInfo.SucheEindeutigenNachkommen("GruppeHauptversicherungKunde");

                if (expanderModulHauptversicherung == null)
                {
                    expanderModulHauptversicherung = erfassungsfeldInfo.SucheEindeutigenNachkommen("ExpanderModulUeberschrift");
                }

                if (expanderModulHauptversicherung != null)
                {
                    // SetterOhneErfassungsfeld runs right after the product values are set, so the
                    // values it derives see the product as it now stands.
                    SetWertProdukt(expanderModulHauptversicherung, LebenProdukt);

                    SetterOhneErfassungsfeld();
                }

                var expanderModulHauptversicherungFuerPartner = erfassungsfeldInfo.SucheEindeutigenNachkommen("GruppeHauptversicherungPartner");

                // The partner's main insurance group is applied only when both the group and the
                // partner contract exist, followed by the partner's own derived setters.
                if (expanderModulHauptversicherungFuerPartner != null && BLPartnerVertrag != null)
                {
                    BLPartnerVertrag.SetWertProdukt(expanderModulHauptversicherungFuerPartner, BLPartnerVertrag.LebenProdukt);
                    BLPartnerVertrag.SetterOhneErfassungsfeld();
                }
            }
        }

        /// <summary>
        /// Applies the output tab: addresses, advice results and offer output.
        /// BereinigeAntragsFragen runs once after all entries, and only when the list was not
        /// empty.
        /// </summary>
        private void SetWertTabAusgabe(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }

            foreach (var erfassungsfeldInfo in _erfassungInfos)
            {
                erfassungsfeldInfo.SetElternKindBeziehung();

                if (erfassungsfeldInfo.Schluessel == "GruppeAdresse")
                {
                    foreach (var erfassungsfeldInfoAdresse in erfassungsfeldInfo.KindInfos)
                    {
                        if (erfassungsfeldInfoAdresse.Schluessel == "GruppeAnschriftKunde")
                        {
                            foreach (var kindEinEfiAnschrift in erfassungsfeldInfoAdresse.KindInfos)
                            {
                                setWertAnschrift(kindEinEfiAnschrift, KundeZulagenRente);
                            }
                        }
                        else if (erfassungsfeldInfoAdresse.Schluessel == "GruppeAnschriftEhepartner")
                        {
                            foreach (var kindEinEfiAnschrift in erfassungsfeldInfoAdresse.KindInfos)
                            {
                                // Spouse address fields are written to the spouse person. Each
                                // field is then also passed to SetAdresseUebernehmen together with
                                // KundeAlsPerson and the spouse.
                                setWertAnschrift(kindEinEfiAnschrift, EhegatteZulagenRenteImPartnerVertrag);
                                SetAdresseUebernehmen(kindEinEfiAnschrift, KundeAlsPerson, EhegatteZulagenRenteImPartnerVertrag);
                            }
                        }
                        else
                        {
                            // Any address child other than the two person groups is applied to the
                            // customer.
                            setWertAnschrift(erfassungsfeldInfoAdresse, KundeZulagenRente);
                        }
                    }
                }
                else if (erfassungsfeldInfo.Schluessel == "GruppeAngebotMitBeratungsbogen")
                {
                    foreach (var erfassungsfeldInfoAngebotMitBeratungsbogen in erfassungsfeldInfo.KindInfos)
                    {
                        if (erfassungsfeldInfoAngebotMitBeratungsbogen.Schluessel == "Beratungsergebnis")
                        {
                            foreach (var kindEinEfiBeratungsergebnis in erfassungsfeldInfoAngebotMitBeratungsbogen.KindInfos)
                            {
                                SetWertBeratung(kindEinEfiBeratungsergebnis, KundeZulagenRente);
                            }
                        }
                        else if (erfassungsfeldInfoAngebotMitBeratungsbogen.Schluessel == "BeratungsergebnisEhegatte")
                        {
                            foreach (var kindEinEfiBeratungsergebnis in erfassungsfeldInfoAngebotMitBeratungsbogen.KindInfos)
                            {
                                // Spouse advice results are written only through the partner
                                // contract; without one they are skipped.
                                if (BLPartnerVertrag != null)
                                {
                                    BLPartnerVertrag.SetWertBeratung(kindEinEfiBeratungsergebnis, BLPartnerVertrag.KundeZulagenRente);
                                }
                            }
                        }
                        else
                        {
                            SetWertBeratung(erfassungsfeldInfoAngebotMitBeratungsbogen, KundeZulagenRente);
                        }
                    }
                }
                else if (erfassungsfeldInfo.Schluessel == "GruppeAngebotsausgabe")
                {
                    foreach (var kindEinEfiAngebotsausgabe in erfassungsfeldInfo.KindInfos)
                    {
                        // Each output setting is applied to this product and TAA, and then to the
                        // partner contract's product and TAA when one exists.
                        SetWertFuerAngebotsausgabe(kindEinEfiAngebotsausgabe, LebenProdukt, TAA);

                        if (BLPartnerVertrag != null)
                        {
                            BLPartnerVertrag.SetWertFuerAngebotsausgabe(kindEinEfiAngebotsausgabe, BLPartnerVertrag.LebenProdukt, BLPartnerVertrag.TAA);
                        }
                    }
                }
            }

            BereinigeAntragsFragen();
        }

        /// <summary>
        /// Walks the application fields recursively. For an ExpanderModulUeberschrift the button
        /// flags are set from its children first, then this method and the base version handle
        /// those children. A GruppeAbschlussEhegatte is handed to the partner contract's output-tab
        /// handling.
        /// </summary>
        public void SetWertAntrag(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            foreach (var efe in _erfassungInfos)
            {
                if (efe.Schluessel == "ExpanderModulUeberschrift")
                {
                    BestueckeDruckZentatorButton(efe.KindInfos);
                    SetWertAntrag(efe.KindInfos);
                    base.SetWertAntrag(efe.KindInfos);
                }
                else if (efe.Schluessel == "GruppeAbschlussEhegatte")
                {
                    BLPartnerVertrag.SetWertTabAusgabe(efe.KindInfos);
                }
            }
        }

        /// <summary>
        /// Spouse groups (GruppeAntragAllgemeinEhegatte, GruppeAbschlussEhegatte) set the spouse
        /// flag. Every other field is checked for the customer flag.
        /// </summary>
        public void BestueckeDruckZentatorButton(List<BT_ErfassungsfeldInfo> _Efis)
        {
            foreach (var erfassungsfeldInfo in _Efis)
            {
                if (erfassungsfeldInfo.Schluessel == "GruppeAntragAllgemeinEhegatte")
                {
                    BestueckeDruckZentatorButtonFuerEhegatteGedrueckt(erfassungsfeldInfo);
                }
                else if (erfassungsfeldInfo.Schluessel == "GruppeAbschlussEhegatte")
                {
                    BestueckeDruckZentatorButtonFuerEhegatteGedrueckt(erfassungsfeldInfo);
                }
                else
                {
                    BestueckeDruckZentatorButtonFuerKundeGedrueckt(erfassungsfeldInfo);
                }
            }
        }

        /// <summary>
        /// Looks up five buttons among the descendants. If any one of them was updated, the
        /// customer flag becomes true, so the order of the checks does not change the result. The
        /// flag is never set back to false here.
        /// </summary>
        private void BestueckeDruckZentatorButtonFuerKundeGedrueckt(BT_ErfassungsfeldInfo _kindEfi)
        {
            var efeButtonVvgVersand = _kindEfi.SucheEindeutigenNachkommen("ButtonEmailVVGVerschluesseltSenden");
            var efeButtonVvgDrucken = _kindEfi.SucheEindeutigenNachkommen("ButtonDruckenVVGVerschluesselt");
            var efeButtonDrucken = _kindEfi.SucheEindeutigenNachkommen("ButtonDrucken");
            var efeButtonBrennen = _kindEfi.SucheEindeutigenNachkommen("ButtonBrennen");
            var efeButtonUnterschreiben = _kindEfi.SucheEindeutigenNachkommen("ButtonUnterschreiben");

            if (efeButtonVvgDrucken != null && efeButtonVvgDrucken.IstAktualisiert())
            {
                DruckZentatorButtonFuerKundeGedrueckt = true;
            }
            else if (efeButtonDrucken != null && efeButtonDrucken.IstAktualisiert())
            {
                DruckZentatorButtonFuerKundeGedrueckt = true;
            }
            else if (efeButtonVvgVersand != null && efeButtonVvgVersand.IstAktualisiert())
            {
                DruckZentatorButtonFuerKundeGedrueckt = true;
            }
            else if (efeButtonBrennen != null && efeButtonBrennen.IstAktualisiert())
            {
                DruckZentatorButtonFuerKundeGedrueckt = true;
            }
            else if (efeButtonUnterschreiben != null && efeButtonUnterschreiben.IstAktualisiert())
            {
                DruckZentatorButtonFuerKundeGedrueckt = true;
            }
        }

        /// <summary>
        /// Same check as for the customer, on the same five buttons, but it sets only the spouse
        /// flag, which GetMailAdresse and GetMailFromAdresse read.
        /// </summary>
        private void BestueckeDruckZentatorButtonFuerEhegatteGedrueckt(BT_ErfassungsfeldInfo _kindEfi)
        {
            var efeButtonDrucken = _kindEfi.SucheEindeutigenNachkommen("ButtonDrucken");
            var efeButtonVvgDrucken = _kindEfi.SucheEindeutigenNachkommen("ButtonDruckenVVGVerschluesselt");
            var efeButtonVvgVersand = _kindEfi.SucheEindeutigenNachkommen("ButtonEmailVVGVerschluesseltSenden");
            var efeButtonBrennen = _kindEfi.SucheEindeutigenNachkommen("ButtonBrennen");
            var efeButtonUnterschreiben = _kindEfi.SucheEindeutigenNachkommen("ButtonUnterschreiben");

            if (efeButtonDrucken != null && efeButtonDrucken.IstAktualisiert())
            {
                DruckZentatorButtonFuerEhegatteGedrueckt = true;
            }
            else if (efeButtonVvgDrucken != null && efeButtonVvgDrucken.IstAktualisiert())
            {
                DruckZentatorButtonFuerEhegatteGedrueckt = true;
            }
            else if (efeButtonVvgVersand != null && efeButtonVvgVersand.IstAktualisiert())
            {
                DruckZentatorButtonFuerEhegatteGedrueckt = true;
            }
            else if (efeButtonBrennen != null && efeButtonBrennen.IstAktualisiert())
            {
                DruckZentatorButtonFuerEhegatteGedrueckt = true;
            }
            else if (efeButtonUnterschreiben != null && efeButtonUnterschreiben.IstAktualisiert())
            {
                DruckZentatorButtonFuerEhegatteGedrueckt = true;
            }
        }

        /// <summary>
        /// Derives values that have no input field. On the customer side, ZulagenDaten is always
        /// set to Alleinstehend. Ablaufmanagement is false when Create returns null or its key
        /// equals NichtVereinbart's key, and true otherwise.
        /// </summary>
        public void SetterOhneErfassungsfeld()
        {
            if (!IstPartnerBl)
            {
                if (base.ZulagenDaten != null)
                {
                    base.ZulagenDaten.Foerderungsberechtigung = BT_ST_Foerderungsberechtigung.Alleinstehend;
                }
            }

            if (base.ZulagenRente != null)
            {
                var ablaufmanagement = BT_AblaufmanagementInfo.Create(LebenProdukt);

                if (ablaufmanagement == null ||
                    ablaufmanagement.Schluessel == BT_AblaufmanagementInfo.NichtVereinbart.Schluessel)
                {
                    base.ZulagenRente.Ablaufmanagement = false;
                }
                else
                {
                    base.ZulagenRente.Ablaufmanagement = true;
                }
            }
        }
    }
}
