/*
 * Builds the tree of entry fields (BT_ErfassungsfeldInfo groups) that the basis pension calculator
 * shows on its offer screen, and supplies default values for some of its cover fields.
 * GetAngebotPlusErfassungsfelder puts everything under one customer-data expander, in a fixed
 * order: person fields, insurance cover, surplus/investment, work-capacity protection, additional
 * payments, manual risk surcharge and a button row. GetPersonenErfassungsfelder gathers the
 * customer, spouse, children and tax-data groups. The children group and the spouse and tax-data
 * groups depend on IstSteuerlicheBetrachtungGewuenscht. Building fields also changes the
 * underlying objects: the product travels by ref, so a setter or helper can replace it for later
 * steps, and BUZ cover, sick daily allowance and tax settings of customer and spouse are created,
 * deleted or overwritten along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BasisResource = SYRIVO.Net.BL.Basis.Properties.Resource;
using LebenBasisResources = SYRIVO.Net.BL.LebenBasis.Properties.Resources;

using Unfall;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.BasisRente
{
    /// <summary>
    /// Basisrente gegen Einmalbeitrag
    /// </summary>
    public partial class BT_BasisRenteRechner : BT_LebenOF
    {
        /// <summary>
        /// Liefert den entsprechenden Wert für einen Versicherungsschutz
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        /// <param name="_lebenProdukt"></param>
        /// <returns></returns>
        public override object GetWertVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt)
        {
            // Without an entry-field info there is nothing to evaluate, so the method returns null
            // without asking the base class.
            if (_erfassungInfo == null)
            {
                return null;
            }

            // A missing product also ends the lookup with null, before any key is inspected.
            if (_lebenProdukt == null)
            {
                return null;
            }

            string efiSchluessel = _erfassungInfo.Schluessel;
            // Without a main insurance every key yields null, including keys that would otherwise
            // go to the base implementation at the end.
            var versicherung = _lebenProdukt.GetHauptVersicherung();
            if (versicherung == null)
            {
                return null;
            }

            switch (efiSchluessel)
            {
                // Returns a Todesfallschutz key only when the default settings do not hold true
                // for Todesfallschutz, i.e. they hold false or null. In that case the key of the
                // entry created from the sales product is returned. When the setting is true, or
                // when no entry can be created, the value is null.
                case "TodesfallschutzBasisRente":

                    // Auswertung des Kundenwunsches
                    if (!(Voreinstellungsdaten.Todesfallschutz == true))
                    {
                        // wenn bisher kein TF-Schutz ausgewählt wurde, geben wir immer den ersten Eintrag wieder zurück
                        var todesfallschutz = BT_TodesfallschutzBasisRente.Create(VerkaufsProdukt);
                        // Create may return null; the case then falls through to the null below.
                        if (todesfallschutz != null)
                        {
                            return todesfallschutz.Schluessel;
                        }
                    }

                    return null;

                // Both contribution keys share one default value, which is taken from the whole
                // product and not from the main insurance.
                case "Beitrag":
                case "BeitragSteuerfinanziert":
                    return BT_Vorgabewert.GetVorgabeWert(_lebenProdukt);

                case "OptimierungBasisRente":
                    // The optimization option is derived from the main insurance; its key is the
                    // field value, or null if no option exists.
                    var optimierungInfo = BT_OptimierungBasisRenteInfo.Create(versicherung);
                    if (optimierungInfo != null)
                    {
                        return optimierungInfo.Schluessel;
                    }

                    return null;
            }

            // Every key not handled above goes to the inherited lookup.
            return base.GetWertVersicherungsschutz(_erfassungInfo, _lebenProdukt);
        }

        /// <summary>
        /// Alle Auspraegungen oder nur einen Eintrag
        /// </summary>
        public override List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> AlleBuzAuspraegungen
        {
            // Each read builds a new list from the current LebenProdukt, so callers may change the
            // result without affecting the product.
            get
            {
                return BT_BULeistungsumfangInfo.AlleAuspraegungen(LebenProdukt).ToList();
            }
        }

        /// <summary>
        /// Retourniert die kompletten Erfassungsfelder
        /// </summary>
        /// <param name="_pruefen">soll die Erfassung gepüft werden</param>
        /// <returns>Erfassungsfelder</returns>
        public override List<BT_ErfassungsfeldInfo> GetAngebotPlusErfassungsfelder(bool _pruefen = false)
        {
            // alle Meldungen löschen
            Meldungen.Clear();

            // CompassDaten löschen, die in der Antragstrecke nicht benötigt werden
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

            // The result holds the customer-data group and, when the debug group exists, that
            // group as a second entry.
            var erfassung = new List<BT_ErfassungsfeldInfo>();
            // ich hole mir die Produkte ausm Vertrag, ist am einfachsten bei mir
            var lebenProdukt = LebenProdukt;

          
            // Every group built below is nested in this expander heading, which belongs to the
            // module of Daten and the customer as a person.
            BT_ErfassungsfeldInfo gruppeDatenKunde = BT_BasisOF.GetExpanderModulUeberschrift(GetModul(Daten), false, KundeAlsPerson);

            // Die Person
            var personenErfassungsfelder = GetPersonenErfassungsfelder(_pruefen);
            // The person groups become direct children of the expander, not one nested group. An
            // empty or null list simply adds nothing.
            if (personenErfassungsfelder != null && personenErfassungsfelder.Count > 0)
            {
                gruppeDatenKunde.KindInfos.AddRange(personenErfassungsfelder);
            }

            // Versicherungsschutz
            gruppeDatenKunde.Add(GetGruppeVersicherungsschutz(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen));

            // Überschuss/Investmentanlage
            gruppeDatenKunde.Add(GetGruppeUeberschussInvestmentanlage(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen, false, false));

            // Arbeitskraftabsicherungen
            var versicherterKunde = VersichertePerson;
            // The work-capacity group is built only if the possibly replaced lebenProdukt has such
            // protections for the insured person; otherwise any sick daily allowance on TAA is
            // deleted.
            if (lebenProdukt.HatArbeitskraftAbsicherungen(versicherterKunde))
            {
                // The group may come back null, for example when nothing is left to show, and is
                // then skipped.
                var gruppeAak = GetGruppeArbeitskraftAbsicherungBasisRente(ref lebenProdukt, versicherterKunde, _pruefen);
                if (gruppeAak != null)
                {
                    gruppeDatenKunde.Add(gruppeAak);
                }
            }
            else
            {
                // den KrankenTagegeldZVS nur löschen und nicht neu anlegen, da die Absicherung sonst nicht beliebig
                // zu- und abgeschaltet werden kann. Der Anwender kann nun den TG löschen und erneut hinzufügen, ohne
                // dass er einen ganz anderenTG wieder erstellt bekommt.
                BT_ZVS_TG6.LoescheKrankenTagegeld(TAA);
            }

            // Zuzahlungen, Prämien
            var zuzahlungen = new BT_ZuzahlungenOF(lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
            // Additional payments are built by a separate helper from the current product, tariff
            // limits, user, partner list and the module of TAA.
            gruppeDatenKunde.Add(zuzahlungen.GetGruppeZuzahlungen(_pruefen));

            // The manual risk surcharge group is appended to gruppeDatenKunde by the called method
            // itself, so no return value is used here.
            FuegeGruppeManuellerRisikozuschlagHinzu(lebenProdukt, versicherterKunde, gruppeDatenKunde, _pruefen);

            // The button row depends only on the current user and may be missing.
            var btnZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer);
            // In graphical broker mode the save button stays in the row but is flagged invisible,
            // so every other button is kept.
            if (btnZeile != null && TAA.Berechnungsmodus == BT_ST_Berechnungsmodus.VersicherungsvermittlerGrafische)
            {
                btnZeile.KindInfos.Where(_k => _k.Schluessel == "ButtonSpeichern").ToList().ForEach(_k => _k.AddKennzeichen(BT_Kennzeichen.Unsichtbar));
            }
            if (btnZeile != null)
            {
                gruppeDatenKunde.Add(btnZeile);
            }

            // The expander is added only after all its children are attached, so it is always the
            // first element of the result.
            erfassung.Add(gruppeDatenKunde);

            // Debug buttons form their own top-level group beside the expander, not inside it.
            var gruppeDebugButton = GetDebugButtonsFuerAngebotPlusReiter();
            if (gruppeDebugButton != null)
            {
                erfassung.Add(gruppeDebugButton);
            }

            return erfassung;
        }

        /// <summary>
        /// Liefert die Personen-Erfassungsfelder
        /// </summary>
        /// <returns></returns>
        public override List<BT_ErfassungsfeldInfo> GetPersonenErfassungsfelder(bool _pruefen)
        {
            // CompassDaten löschen, die in der Antragstrecke nicht benötigt werden
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

            // Groups are added in a fixed order: customer, spouse or partner, children, tax data.
            // Any group that comes back null is left out, so the list may be empty.
            var personenErfassungsfelder = new List<BT_ErfassungsfeldInfo>();
            // The customer group is always built, and building it also writes values to the
            // customer, such as the tax-calculator corrections.
            var gruppeKunde = GetGruppeKunde(_pruefen);
            if (gruppeKunde != null)
            {
                personenErfassungsfelder.Add(gruppeKunde);
            }

            // Besides building the group, this call checks for a spouse or partner even when tax
            // consideration is off, and then returns null.
            var gruppeEhegatteLebenspartner = GetGruppeEhegatteLebenspartner(KundeAlsPerson, _pruefen);
            if (gruppeEhegatteLebenspartner != null)
            {
                personenErfassungsfelder.Add(gruppeEhegatteLebenspartner);
            }

            // Children are only relevant for the tax view, so without it no children group is
            // built.
            if (IstSteuerlicheBetrachtungGewuenscht)
            {
                var gruppeKinder = GetGruppeKinder(_pruefen);
                if (gruppeKinder != null)
                {
                    personenErfassungsfelder.Add(gruppeKinder);
                }
            }

            // The tax-data group is null unless tax consideration is desired.
            BT_ErfassungsfeldInfo gruppeSteuerdaten = GetGruppeSteuerdaten();
            if (gruppeSteuerdaten != null)
            {
                // The tax group is flagged Aktualisiert, which overwrites any flags it had before.
                gruppeSteuerdaten.Kennzeichen = BT_Kennzeichen.Aktualisiert;
                personenErfassungsfelder.Add(gruppeSteuerdaten);
            }

            return personenErfassungsfelder;
        }

        /// <summary>
        /// Liefert die Erfassungsfelder zu den Kundendaten
        /// </summary>
        /// <returns>Erfassungsfelder</returns>
        protected override BT_ErfassungsfeldInfo GetGruppeKunde(bool _pruefen)
        {
            // The customer group comes from the factory and is opened as an expander before any
            // fields are added.
            var gruppeKunde = BT_LebenEfiFactory.GruppeKundeEFI;

            BT_BasisOF.ExpanderAufklappen(gruppeKunde);

            // wir müssen momentan den Kunden noch als BT_Kunde erwarten
            BT_Person kunde = VersichertePerson;

            // The tax calculator works on Daten. Its correction for the product start date runs
            // after the family-status fields and before the income fields, so the income fields
            // show the corrected values.
            var kundeSteuerRechner = new BT_SteuerRechnerBasis(Daten);

            // Geburtsdatum
            var efi = GeburtsdatumEfiHinzufuegen(gruppeKunde, kunde);
            // The birth-date field may be missing; when it exists it is marked UpdateNoetig.
            if (efi != null)
            {
                efi.UpdateNoetig = true;
            }

            // Beruf Hier keine Zusatzerfassungsfeld ermitteln lassen. Dies soll erst der "Antrag" machen.
            BerufsstandEfiHinzufuegen(gruppeKunde, kunde);

            // jetzt soll die zur Berufausgeübte Tätigkeit abgefragt werden.
            AusgebuebteTaetigkeitEfiHinzufuegen(gruppeKunde, kunde, VerkaufsProdukt, AktuellerBenutzer, null, false, _pruefen);

            // Further occupation details are based on LebenProdukt and the insured person, the
            // same person used for the birth date and occupation.
            BlockWeitereBerufsangabenHinzufuegen(gruppeKunde, LebenProdukt, kunde, _pruefen);
            
            // wichtig für die Inditest Risikoprüfung beim Tarif_080
            var efiFamilienstand = BT_BasisOF.GetFamilienstandEfi(kunde);
            // Family status is read and written directly on the person object, and the conditions
            // for it are registered under the field's own key.
            if (efiFamilienstand != null)
            {
                efiFamilienstand.AddTo(
                    gruppeKunde,
                    kunde,
                    BT_BasisOF.GetWertNurPersonObj,
                    BT_BasisOF.SetWertNurPersonObj);

                BT_LebenOF.FuegeBedingungenFuerFamilienstandHinzu(
                    gruppeKunde,
                    efiFamilienstand.Schluessel,
                    kunde);
            }

            // für Steuerrechner die ggf. im Kundenobjekt abgelegten Daten übernehmen
            kundeSteuerRechner.VorbelegungKorrekturBasisRechner(LebenProdukt.Beginn_DateTime);

            // Einkommensdaten
            EinkommenKundeEfisHinzufuegen(gruppeKunde, kunde);

            // jetzt kommen die Kinder dabei, sind kategorie 'kunde'
            if (IstSteuerlicheBetrachtungGewuenscht)
            {
                // The number of children is part of the customer group and is added only when tax
                // consideration is desired, matching the separate children group.
                BT_LebenEfiFactory.AnzahlKinderEFI.AddTo(
                gruppeKunde,
                kunde,
                getWertPersonObj,
                setWertPersonObj);
            }

            // The group is returned even when some helpers added no field.
            return gruppeKunde;
        }

        #region Ehegatte/Lebenspartner

        /// <summary>
        /// Liefert die Gruppe zu Ehegatte/Lebenspartner.
        /// </summary>
        /// <param name="_kunde"></param>
        /// <returns></returns>
        private BT_ErfassungsfeldInfo GetGruppeEhegatteLebenspartner(BT_Person _kunde, bool _pruefen)
        {
            // A missing customer gives no group.
            if (_kunde == null)
            {
                return null;
            }

            // Only married customers or customers in a registered partnership get this group.
            if (!_kunde.IstVerheiratet() &&
                !_kunde.IstInEingetragenerLebenspartnerschaft())
            {
                return null;
            }

            // The partner check runs before the tax check, so it also takes effect when this
            // method finally returns null.
            PruefeObEhegatteBzwLebenspartnerVorhanden(_kunde);

            // Without tax consideration the spouse data is not asked for, even if a partner
            // exists.
            if (!IstSteuerlicheBetrachtungGewuenscht)
            {
                return null;
            }

            // The group is built under the key "GruppeEhepartner", and its display text is then
            // adapted for a registered partner.
            BT_ErfassungsfeldInfo gruppeEhegatteLebenspartner =
                BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeEhepartner", "Ehegatte");

            gruppeEhegatteLebenspartner.AnzeigeText =
                PasseAnzeigetextFuerDenLebenspartnerAn(gruppeEhegatteLebenspartner.AnzeigeText, _kunde);

            // Only the birth date depends on a partner object being present. The occupation and
            // income fields below are added in every case with the same value.
            BT_Person ehegatteBzwLebenspartner = EhegatteBzwLebenspartner;
            if (ehegatteBzwLebenspartner != null)
            {
                // Geburtsdatum
                var efiGeburtsdatum = GeburtsdatumEfiHinzufuegen(gruppeEhegatteLebenspartner, ehegatteBzwLebenspartner);
                if (efiGeburtsdatum != null)
                {
                    // For the partner the birth date is optional, unlike the customer's birth
                    // date, which is marked UpdateNoetig.
                    efiGeburtsdatum.PflichtFeld = false;
                }
            }

            // Beruf
            BerufsstandEfiHinzufuegen(gruppeEhegatteLebenspartner, ehegatteBzwLebenspartner, null, null, false);

            // Einkommensdaten
            EinkommenEhegatteEfisHinzufuegen(gruppeEhegatteLebenspartner, ehegatteBzwLebenspartner);

            return gruppeEhegatteLebenspartner;
        }

        /// <summary>
        /// Liefert die Gruppe steuerrelevanten Daten.
        /// </summary>
        /// <returns></returns>
        private BT_ErfassungsfeldInfo GetGruppeSteuerdaten()
        {
            // The whole group exists only when tax consideration is desired; otherwise the method
            // returns null at the end.
            if (IstSteuerlicheBetrachtungGewuenscht)
            {
                // wir müssen momentan den Kunden noch als BT_Kunde erwarten
                BT_Person kunde = KundeAlsPerson;

                BT_ErfassungsfeldInfo gruppeSteuerdaten =
                    BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeSteuerdaten", "Steuerdaten");

                BT_Elementarprodukt hauptVersicherung;
                // When the main insurance has at most two product attributes, the one from
                // RechnerFuerVoreinstellungen is used to build the tax options and to test for
                // immediate start.
                if (LebenElementarProduktHV.Produktattribut.Count <= 2)
                {
                    hauptVersicherung = RechnerFuerVoreinstellungen.LebenElementarProduktHV;
                }
                else
                {
                    hauptVersicherung = LebenElementarProduktHV;
                }

                var steuerBerechnungEfi = BT_LebenEfiFactory.SteuerberechnungEfi;
                // The choices depend on the customer and the chosen main insurance; the default
                // comes only from the customer.
                steuerBerechnungEfi.AuswahlListe = BT_SteuerberechnungInfo.ListeBasisRente(kunde, hauptVersicherung).ToList();
                steuerBerechnungEfi.StandardWert = BT_SteuerberechnungInfo.GetStandardVorbelegungBasisRente(kunde);

                // der Standardwert muss in der Auswahl enthalten sein, sonst gilt der erste Eintrag
                if (steuerBerechnungEfi.AuswahlListe.Count > 0 &&
                    !steuerBerechnungEfi.AuswahlListe.Exists(_eintrag => _eintrag.Schluessel == steuerBerechnungEfi.StandardWert))
                {
                    var ersterEintrag = steuerBerechnungEfi.AuswahlListe.FirstOrDefault();
                    if (ersterEintrag != null)
                    {
                        steuerBerechnungEfi.StandardWert = ersterEintrag.Schluessel;
                    }
                }

                // The selection field is added in every case, before the method branches on how
                // tax is computed.
                steuerBerechnungEfi.AddTo(gruppeSteuerdaten, kunde, getWertPersonObj, setWertPersonObj);

                // When tax is approximated through a tax rate, rate fields are offered instead of
                // income-based data.
                if (kunde.NaeherungsrechnungDurchSteuersatz())
                {
                    // A working-phase tax rate is asked for only if the main insurance does not
                    // start immediately.
                    if (!hauptVersicherung.IstSofortbeginnend())
                    {
                        var efiSteuersatzAktivenphase = BT_BasisOF.GetSteuersatzAktivenphaseEfi(kunde, null);
                        // Both error texts are set on the field; the maximum text is built from
                        // the field's own display text, maximum and unit.
                        efiSteuersatzAktivenphase.MinFehlerText = BasisResource.FehlerNegativerWert;
                        efiSteuersatzAktivenphase.MaxFehlerText = string.Format(
                            LebenBasisResources.FehlerMaxWert,
                            efiSteuersatzAktivenphase.AnzeigeText,
                            efiSteuersatzAktivenphase.Max,
                            efiSteuersatzAktivenphase.Einheit);
                        efiSteuersatzAktivenphase.AddTo(gruppeSteuerdaten, kunde, getWertPersonObj, setWertPersonObj);
                    }

                    var efiSteuersatzRentenphase = BT_BasisOF.GetSteuersatzRentenphaseEfi(null);
                    if (efiSteuersatzRentenphase != null)
                    {
                        // For an immediately starting main insurance the pension-phase rate
                        // defaults to 30.
                        if (hauptVersicherung.IstSofortbeginnend())
                        {
                            efiSteuersatzRentenphase.StandardWert = 30;
                        }

                        efiSteuersatzRentenphase.MinFehlerText = BasisResource.FehlerNegativerWert;
                        efiSteuersatzRentenphase.MaxFehlerText = string.Format(
                            LebenBasisResources.FehlerMaxWert,
                            efiSteuersatzRentenphase.AnzeigeText,
                            efiSteuersatzRentenphase.Max,
                            efiSteuersatzRentenphase.Einheit);
                        efiSteuersatzRentenphase.AddTo(gruppeSteuerdaten, kunde, getWertPersonObj, setWertPersonObj);
                    }
                }
                else
                {
                    // Without the approximation the marginal tax rate of the customer is cleared.
                    kunde.SetGrenzsteuersatz(null);
                }

                // On the approximation path the customer's settings are copied to the spouse, and
                // the method returns without asking for state, provision or income data.
                if (kunde.NaeherungsrechnungDurchSteuersatz())
                {
                    SetzeSteuerrechnungDesEhegattenAnhandKunde();
                    SetzeAngenommenerSteuersatzImAlterDesEhegattenAnhandKunde();

                    return gruppeSteuerdaten;

                }

                // The flag is set only for a married or partnered customer whose tax calculation
                // type is the basic table (Grundtabelle).
                bool splittingGewuenscht = false;

                // Ehegatten bekommen
                if (kunde.IstVerheiratet() ||
                    kunde.IstInEingetragenerLebenspartnerschaft())
                {
                    if (kunde.HatSteuerrechnungsartGrundtabelle())
                    {
                        splittingGewuenscht = true;
                    }
                }


                // Married or partnered customers get their data under separate customer and spouse
                // subgroups; all other customers get it directly in the group.
                if (kunde.IstVerheiratet() ||
                    kunde.IstInEingetragenerLebenspartnerschaft())
                {
                    // The partner check here also runs before the tax-table test, so it happens
                    // even if no data fields follow.
                    PruefeObEhegatteBzwLebenspartnerVorhanden(kunde);

                    BT_Person ehegatteBzwLebenspartner = EhegatteBzwLebenspartner;

                    // Example: with the splitting table both the customer and the spouse subgroup
                    // are built. With the basic table (flag set) only the customer subgroup is
                    // built. With neither, nothing is added after the selection field.
                    if (kunde.HatSteuerrechnungsartSplittingtabelle() || 
                        splittingGewuenscht)
                    {
                        // For couples the federal state comes from the helper that also uses the
                        // default-settings field list.
                        BT_BasisOF.BundeslandEfiHinzufuegen(gruppeSteuerdaten, kunde, VoreinstellungenEfiListe);

                        BT_ErfassungsfeldInfo gruppeSteuerdatenKunde =
                            BT_ErfassungsfeldFabrik.InfoOberpunkt("SteuerdatenKunde", "Steuerdaten Kunde");

                        // The subgroup is attached before it is filled, so the filled fields end
                        // up under gruppeSteuerdaten.
                        gruppeSteuerdaten.Add(gruppeSteuerdatenKunde);

                        // vorsorgeAufwendungen
                        gruppeSteuerdatenKunde.Add(GetVorsorgeAufwendungen(kunde));

                        // Einkommensdaten
                        gruppeSteuerdatenKunde.Add(GetEinkommensdaten(kunde));

                        // jetzt das Ehepaar abgreifen
                        SetzeSteuerrechnungDesEhegattenAnhandKunde();

                        //... die Wünsche vom Kunden kriegt der Ehepartner auch
                        ehegatteBzwLebenspartner.SetNaeherungsrechnungDurchSteuersatz(kunde.NaeherungsrechnungDurchSteuersatz());


                        // A spouse subgroup appears only with a real splitting table, because the
                        // flag is false in that case.
                        if (!splittingGewuenscht)
                        {
                            BT_ErfassungsfeldInfo gruppeSteuerdatenEhegatte =
                                BT_ErfassungsfeldFabrik.InfoOberpunkt("SteuerdatenEhegatte", "Steuerdaten Ehegatte");

                            gruppeSteuerdatenEhegatte.AnzeigeText =
                                PasseAnzeigetextFuerDenLebenspartnerAn(gruppeSteuerdatenEhegatte.AnzeigeText,
                                    kunde);

                            gruppeSteuerdaten.Add(gruppeSteuerdatenEhegatte);

                            // vorsorgeAufwendungen
                            gruppeSteuerdatenEhegatte.Add(GetVorsorgeAufwendungen(ehegatteBzwLebenspartner));

                            // Einkommensdaten
                            gruppeSteuerdatenEhegatte.Add(GetEinkommensdaten(ehegatteBzwLebenspartner));
                        }
                    }
                }
                else
                {
                    // Single customers get the federal state, single-parent status, provisions and
                    // income directly in the tax group, without subgroups.
                    BundeslandEfisHinzufuegen(kunde, gruppeSteuerdaten);

                    // alleinerziehend
                    BT_BasisOF.AlleinerziehendJNEfiHinzufuegen(
                        gruppeSteuerdaten,
                        kunde,
                        TAA);

                    // vorsorgeAufwendungen
                    gruppeSteuerdaten.Add(GetVorsorgeAufwendungen(kunde));

                    // Einkommensdaten
                    gruppeSteuerdaten.Add(GetEinkommensdaten(kunde));
                }

                // The couple and single paths both return the group here, with the fields added
                // according to marital status and tax table.
                return gruppeSteuerdaten;
            }

            return null;
        }

        /// <summary>
        /// Erstellt die Erfassungsgruppe Einkommensdaten (für Steuer) ã  la BOL, 
        /// kann jeweils für Kunde und Ehegatten erzeugt werden
        /// </summary>
        /// <param name="_person">Person zu der die Daten zugrunde liegen</param>
        /// <returns></returns>
        private BT_ErfassungsfeldInfo GetEinkommensdaten(BT_Person _person)
        {
            // Builds the same group for the customer or the spouse; only the person whose values
            // are read and written changes.
            BT_ErfassungsfeldInfo gruppeEinkommensdaten = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe(
                "Einkommensdaten",
                "Einkommensdaten");

            // The tax-relevant amounts are read and written on the given person through the shared
            // person getter and setter.
            BT_LebenEfiFactory.SteuerwirksameBetraegeEfi.AddTo(
                gruppeEinkommensdaten,
                _person,
                getWertPersonObj,
                setWertPersonObj);

            // The group holds exactly the one amounts field added above.
            return gruppeEinkommensdaten;
        }

        #endregion

        /// <summary>
        /// Erstellt die Gruppe mit den Daten zur Erfassung zum Versicherungsschutz ã la BOL
        /// </summary>
        /// <returns>Erfassungsgruppe</returns>
        protected BT_ErfassungsfeldInfo GetGruppeVersicherungsschutz(
            ref BT_Produkt _lebenProdukt,
            List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe,
            bool _pruefen)
        {
            // The cover group comes from the factory, and the fields below are added in the order
            // the screen shows them.
            BT_ErfassungsfeldInfo gruppeVersicherungsschutz = BT_LebenEfiFactory.GetGruppeVersicherungsschutzEfi();
            // Fächer holen
            BT_Elementarprodukt hvLeben = _lebenProdukt.GetHauptVersicherung();
            // The insured person is looked up in the partner list through the main insurance and
            // is later used for the BUZ decision.
            BT_Person versicherterKunde = hvLeben.GetVersichertePerson(PartnerListe);

            // Versicherungsbeginn
            BT_ErfassungsfeldInfo<DateTime?> efiVersicherungsbeginn = GetVersicherungsbeginnEFI(_lebenProdukt);
            // Fields added with AddToMitRefLebenProdukt get the product by ref, so their setter
            // can replace _lebenProdukt for every later step.
            if (efiVersicherungsbeginn != null)
            {
                efiVersicherungsbeginn.AddToMitRefLebenProdukt(
                    gruppeVersicherungsschutz,
                    ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            // Gesellschaft
            GesellschaftEfiHinzufuegen(gruppeVersicherungsschutz, _lebenProdukt, _voreinstellungenEfiListe);

            // versicherte Person - wird schon woanders behandelt

            // Produktauswahl gemaess Risikoklasse - nur für VP
            ProduktauswahlGemaessRisikoklasseEfiHinzufuegen(
                gruppeVersicherungsschutz,
                _lebenProdukt,
                TAA.Versicherungsnehmer);

            // Pflegeoption anbieten, wenn Anbieter es zulässt
            PflegeOptionEfiHinzufuegen(gruppeVersicherungsschutz, ref _lebenProdukt, _voreinstellungenEfiListe);

            // Produktlinie im Tarif 080
            BT_ErfassungsfeldInfo<string> efiProduktlinie = GetProduktlinieEfi(
                _lebenProdukt,
                _voreinstellungenEfiListe,
                Voreinstellungsdaten,
                null);

            // The product line field can be missing; it is added only when it exists and, like the
            // start date, can replace the product.
            if (efiProduktlinie != null)
            {
                efiProduktlinie.AddToMitRefLebenProdukt(
                    gruppeVersicherungsschutz,
                    ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            // The fields that follow get the current _lebenProdukt; helpers taking it by ref can
            // replace it for the steps after them.
            VorgabeGarantierteErlebensfallleistungEfiHinzufuegen(
                gruppeVersicherungsschutz,
                _lebenProdukt,
                _voreinstellungenEfiListe);

            // Beitragsgarantie
            BeitragsgarantieStufeEfiHinzufuegen(
                gruppeVersicherungsschutz,
                _lebenProdukt,
                _voreinstellungenEfiListe);

            // Todesfallschutz
            TodesfallschutzBasisRenteEfiHinzufuegen(
                gruppeVersicherungsschutz,
                _lebenProdukt,
                _voreinstellungenEfiListe);
            
            // Leistungsstufe Tarif 080
            TarifstufeEfiHinzufuegen(gruppeVersicherungsschutz, ref _lebenProdukt);

            // Zahlweise (kann von Personenanzahl abhängen (LV))
            ZahlweiseEfiHinzufuegen(gruppeVersicherungsschutz, ref _lebenProdukt, _voreinstellungenEfiListe);

            // Optimierung Basisrente
            OptimierungBasisRenteEfiHinzufuegen(gruppeVersicherungsschutz, ref _lebenProdukt);

            // Vorg.: Inditest liefert manchmal keinen Versicherungsbeginn
            // -> leichtes Meckern:
            BT_Leben.PruefeVersicherungsbeginn(_lebenProdukt.GetHauptVersicherung(), efiVersicherungsbeginn, AktuellerBenutzer);

            // Vorgabe
            VorgabeEfiHinzufuegen(gruppeVersicherungsschutz, _lebenProdukt);

            // Vorgabewert
            BT_ErfassungsfeldInfo<decimal?> efiVorgabewert = VorgabewertEfiBasisRenteHinzu(
                ref _lebenProdukt,
                gruppeVersicherungsschutz);

            // BeitragsdepotEfi
            BeitragsdepotEfisHinzufuegen(gruppeVersicherungsschutz, ref _lebenProdukt);

            // Eintrittsalter VP
            EintrittsalterVPEfiHinzufuegen(gruppeVersicherungsschutz, _lebenProdukt);

            // Rentenbeginn/Vers. bis Alter/Dauer udn BZD
            RentenbeginnVersichertBisAlterDauerUndBzdEfisHinzufuegen(gruppeVersicherungsschutz, ref _lebenProdukt);

            // Rentengarantiezeit / Auszahlung / Kapitalabfindung / Kapitalabrundung
            RentengarantiezeitEfiHinzufuegen(gruppeVersicherungsschutz, ref _lebenProdukt, _voreinstellungenEfiListe);

            // Dynamische Rente
            // dt zugunsten von Kunde aufgegeben: ~ nur noch brutto
            DynamikEfisHinzufuegen(gruppeVersicherungsschutz, ref _lebenProdukt, _voreinstellungenEfiListe);

            // The BUZ field and the entry age step are skipped completely in the default-settings
            // context.
            if (!IstVoreinstellungBl)
            {
                EintrittsalterVp(_lebenProdukt);

                // BUZ
                var efiBUZJNEfi = BT_LebenEfiFactory.BUZJNEfi;
                // Holds whether BUZ is blocked for entry; the check below decides it and the
                // handling after the pension-type check uses it.
                bool sperreBUZ = false;

                // Setzen des Standards genau vor der Abfrage, 
                // da BuzErlaubt auslesen und setzen will;
                // das kann zu NULL-Werten führen, wenn nicht 
                // immer die aktuelle Rechnung zugrunde liegt.
                List<IBT_Meldung> erfassungBuzMeldungen = new List<IBT_Meldung>();

                var meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Warnung,
                    BT_ST_Meldung.BUZNichtVereinbar,
                    string.Empty);


                // The check both returns whether BUZ is allowed and fills the message list with
                // the reasons.
                if (!BuzErlaubtFuerErfassung(
                    _lebenProdukt,
                    versicherterKunde,
                    erfassungBuzMeldungen))
                {
                    sperreBUZ = true;
                }

                // Only the first collected message is attached to the BUZ field.
                if (erfassungBuzMeldungen.Count() > 0)

                {
                    efiBUZJNEfi.AddMeldung(erfassungBuzMeldungen.FirstOrDefault());
                }

                

                // If the default type is BU pension, BUZ is switched on, made mandatory and
                // created on the product when it is missing.
                if (BT_VorgabeArtInfo.VorgabeArtSchluessel(_lebenProdukt) ==
                    BT_VorgabeArtInfo.BURente.Schluessel)
                {
                    efiBUZJNEfi.Wert = true;
                    efiBUZJNEfi.Kennzeichen = BT_Kennzeichen.Pflichtfeld;

                    if (!_lebenProdukt.hatBuz())
                    {
                        BT_ZVS_Buz.ErzeugeBuz(_lebenProdukt, versicherterKunde, null, null);
                    }
                }

                // A block overrides the BU-pension case above: BUZ is shown read-only, set to
                // false, removed from the product, and all default calculations in the
                // work-capacity context are deleted.
                if (sperreBUZ)
                {
                    // keine BUZ möglich
                    efiBUZJNEfi.AddNurAnzeigeUndKeinSetter();
                    efiBUZJNEfi.Wert = false;
                    efiBUZJNEfi.StandardWert = false;
                    efiBUZJNEfi.PflichtFeld = false;
                    BT_ZVS_Buz.LoescheBuz(_lebenProdukt, versicherterKunde);

                    // evt. Vorgeben berechnen löschen
                    _lebenProdukt.VorgabeBerechnung.RemoveAll(
                        _vb => _vb.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung);
                }

                // Standards wieder auf den wahren Wert schalten
                efiBUZJNEfi.AddTo(gruppeVersicherungsschutz, versicherterKunde, GetWertZvsObj);
            }

            // The tax-financed default is set after the BUZ handling, using the default-value
            // field created earlier in this method.
            SteuerfinanziertenVorgabewertSetzen(efiVorgabewert);

            // Kann vorkommen beim AntragOF speziell bei Ausfüllhinweisen wo BL
            // ZP und ABL drin geladen werden.
            // auch Btn-Zeile dort gibt es nicht.
            MeldungZuGesellschaftEfiHinzufuegen(gruppeVersicherungsschutz, _lebenProdukt);

            // The product changes made through ref also reach the caller's variable.
            return gruppeVersicherungsschutz;
        }
    }
}
