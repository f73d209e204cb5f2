/*
 * Builds the input-field trees for the allowance pension calculator, both for the closing
 * (Abschluss) step and for the compact offer page. When the order has a second TAA, the closing
 * fields are split into a customer group and a spouse or partner group. The spouse group is filled
 * by a second calculator instance, BLPartnerVertrag. The offer page runs in a fixed order: it
 * checks whether the compact calculator is allowed, applies defaults, and then builds the customer
 * group. If a spouse contract is wanted, it builds the spouse group through the partner instance,
 * and finally adds the button row. Contribution sliders get step data scaled to the payment
 * frequency.
 */
namespace SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.AntragLeben;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.Benutzerverwaltung;
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
    using SYRIVO.Net.BL.Leben;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.BL.LebenBasis.Properties;
    using SYRIVO.Net.BL.LebenOF.Erfassungsfelder;
    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.BL.Versorgungsanalyse;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Tarifierung;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

    /// <summary>
    /// Rechnerklasse für die Riester-Rente
    /// </summary>
    /// <seealso cref="SYRIVO.Net.BL.LebenOF.BT_LebenOF" />
    public partial class BT_ZulagenRenteRechner : BT_LebenOF
    {
        /// <summary>
        /// Eigene Instanz der logischen Schicht zur Ermittlung der Voreinstellungen
        /// </summary>
        private BT_ZulagenRenteRechner m_rechnerFuerVoreinstellungen;

        /// <summary>
        /// Eigene Instanz der logischen Schicht des Partnervertrages
        /// </summary>
        private BT_ZulagenRenteRechner m_blPartnervertrag;

        /// <summary>
        /// Anzeigetext für die "Kunde" in Gruppennamen und so.
        /// </summary>
        private const string AnzeigetextFuerKunde = " Kunde";

        /// <summary>
        /// Anzeigetext für den Ehepartner in Gruppennamen und so.
        /// </summary>
        private const string AnzeigetextFuerEhegatte = " Ehegatte";

        /// <summary>
        /// Ermittelt alle anbotsrelevanten Erfassungsfelder.
        /// </summary>
        /// <param name="_pruefen">true wenn eine Prüfung notwendig ist, ansonsten false.</param>
        /// <returns>
        /// Eine Liste der Erfassungsfelder.
        /// </returns>
        public override List<BT_ErfassungsfeldInfo> GetAbschlussErfassungsfelder(bool _pruefen)
        {
            try
            {
                // With a further TAA, the flat base field list is rebuilt as one heading with a
                // customer subgroup and a spouse subgroup; otherwise the base list is returned
                // unchanged.
                if (TAA.HatWeiterenTAA())
                {
                    var infoliste = new List<BT_ErfassungsfeldInfo>();
                    // The heading built here is the single top-level entry of the returned list;
                    // both person groups hang beneath it.
                    var ueberschrift = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false);
                    infoliste.Add(ueberschrift);


                    // The group title is "Kunde", followed by the customer's first name and
                    // surname in brackets when either is set.
                    var gruppeKunde = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAbschlussKunde", this.GetUeberschrift("Kunde", this.KundeAlsPerson));

                    // Only the children of the base result's "ExpanderModulUeberschrift" entry are
                    // taken, so the customer fields move under the customer group instead of
                    // sitting under a second heading.
                    gruppeKunde.KindInfos.AddRange(base.GetAbschlussErfassungsfelder(_pruefen)
                        .FirstOrDefault(efis => efis.Schluessel == "ExpanderModulUeberschrift")
                        .KindInfos);

                    ueberschrift.Add(gruppeKunde);
                    // The spouse or partner is looked up through the TAA from the customer's
                    // partner id; its relations only decide the group title.
                    var ehegatte = TAA.GetLebenspartnerEhepartner(Kunde.PartnerID);
                    
                    // The title reads "Lebenspartner" if any of the person's relations is
                    // Lebenspartner_02, and "Ehegatte" otherwise. The name in brackets comes from
                    // the person in the partner contract.
                    var gruppeEhegatte = BT_ErfassungsfeldFabrik
                        .InfoOberpunkt("GruppeAbschlussEhegatte",
                            this.GetUeberschrift( ehegatte.Partnerbeziehung.Any(pb => pb.Art == BT_EnumPartnerbeziehungBasis.Lebenspartner_02) ? "Lebenspartner" : "Ehegatte",EhegatteZulagenRenteImPartnerVertrag));

                    // The partner instance gets the current user before it builds its fields, so
                    // its result is made for the same user as this instance.
                    BLPartnerVertrag.AktuellerBenutzer = this.AktuellerBenutzer;

                    // The partner contract's closing fields are unwrapped the same way as the
                    // customer's, by taking the children of its "ExpanderModulUeberschrift" entry.
                    var list = this.BLPartnerVertrag
                        .GetAbschlussErfassungsfelder(_pruefen)
                        .FirstOrDefault(efis => efis.Schluessel == "ExpanderModulUeberschrift")
                        .KindInfos;

                    // When the partner's heading has no child list, the spouse group is still
                    // added, but empty.
                    if (list != null)
                    {
                        gruppeEhegatte.KindInfos.AddRange(list);
                    }

                    ueberschrift.Add(gruppeEhegatte);

                    return infoliste;
                }

                // Without a further TAA, the base class's field list is used as it is.
                return base.GetAbschlussErfassungsfelder(_pruefen);

            }
            catch (BT_Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Gets the ueberschrift.
        /// </summary>
        /// <param name="_prefix">The prefix.</param>
        /// <param name="_person">The person.</param>
        /// <returns>System.String.</returns>
        private string GetUeberschrift(string _prefix, BT_Person _person)
        {
            // When both name parts are null or empty, the bare prefix is returned with no
            // brackets.
            if (string.IsNullOrEmpty(_person.Vorname) && string.IsNullOrEmpty(_person.Name))
            {
                return _prefix;
            }

            // Example: prefix "Kunde", first name "A" and surname "B" give "Kunde (A B)". With
            // only the first name "A" set, the trailing blank is trimmed, giving "Kunde (A)".
            _prefix += " (";

            if (!String.IsNullOrEmpty(_person.Vorname))
            {
                _prefix += _person.Vorname + " ";
            }

            if (!String.IsNullOrEmpty(_person.Name))
            {
                _prefix = _prefix + _person.Name;
            }

            // TrimEnd removes the blank left after the first name when no surname follows.
            return _prefix.TrimEnd() + ")";
        }

        /// <summary>
        /// Ermittelt die Erfassungsfelder für das Angebot
        /// </summary>
        /// <param name="_pruefen">if set to <c>true</c> [_pruefen].</param>
        /// <returns>System.Collections.Generic.List&lt;SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo&gt;.</returns>
        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool _pruefen = false)
        {
            // Technical data is removed from the application before any field is built, so the
            // fields built below never start from that leftover data.
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);
            var efis = new List<BT_ErfassungsfeldInfo>();

            {    // Die Erfassungsfelder, die für einen einfachen Rechner erzeugt werden sollen:
                BT_Produkt lebenProd = LebenProdukt;

                // InfoOberpunkt:
                var ueberschrift = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, KundeAlsPerson);
                // A null result means the compact calculator is allowed; anything else is a
                // message that replaces the whole form.
                var kompaktRechnerErlaubt = this.ZulagenKompaktRechnerErlaubt();

                if (kompaktRechnerErlaubt == null)
                {
                    // Defaults for the compact calculator are applied to the product before the
                    // customer group reads its values.
                    SetVorgabenFuerKompaktrechner(lebenProd);

                    // InfoUnterpunkt "Kunde":
                    ueberschrift.Add(GetGruppeKundeAngebotKompakt(lebenProd, _pruefen));

                    // InfoUnterpunkt "Ehegatte":
                    BT_VertragFuerEhegatte vertragFuerEhegatte = BT_VertragFuerEhegatteOF.Create(this);
                    // The spouse group is only built when the spouse-contract choice is
                    // "Gewünscht"; "Vorhanden" or no choice leaves the page with the customer
                    // group only.
                    if (vertragFuerEhegatte != null && vertragFuerEhegatte.Text == BT_VertragFuerEhegatte.Gewünscht.Text)
                    {
                        // The partner contract is checked on its own, so a blocking message for
                        // the spouse can stop the whole page even when the customer is allowed.
                        var k = BLPartnerVertrag.ZulagenKompaktRechnerErlaubt();
                        if (k == null)
                        {
                            var localLebenProd = BLPartnerVertrag.LebenProdukt;
                            // The partner instance uses the same default list as this instance, so
                            // both groups start from the same defaults.
                            BLPartnerVertrag.VoreinstellungenEfiListe = VoreinstellungenEfiListe;
                            BLPartnerVertrag.SetVorgabenFuerKompaktrechner(localLebenProd);
                            ueberschrift.Add(BLPartnerVertrag.GetGruppeEhegatteAngebotKompakt(_pruefen, KundeZulagenRente));
                        }
                        else
                        {
                            var meldung = new BT_ErfassungsfeldInfo("Meldungserfassungsfeld");
                            // When the partner is not allowed, the customer group that was already
                            // added is cleared. The heading then shows only the partner's message,
                            // followed by the button row added below.
                            ueberschrift.KindInfos.Clear();
                            ueberschrift.Add(meldung);
                            meldung.AddMeldung(k);
                        }
                    }

                    // Passed to the button row as always true for this page.
                    var geburtstageNotwendig = true;

                    {
                        // The third argument is true whenever the TAA's calculation mode is
                        // anything other than KeinSteuerungsfaktor.
                        var buttonZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, geburtstageNotwendig, TAA.Berechnungsmodus != BT_ST_Berechnungsmodus.
                    KeinSteuerungsfaktor);
                        if (buttonZeile != null) ueberschrift.Add(buttonZeile);
                    }

                }
                else
                {
                    // When the compact calculator is not allowed, no defaults are set and no
                    // groups are built; the heading carries only the message.
                    var ef = new BT_ErfassungsfeldInfo("Meldungserfassungsfeld");
                    ueberschrift.Add(ef);
                    ef.AddMeldung(kompaktRechnerErlaubt);
                }
                efis.Add(ueberschrift);
            }

            // Debug buttons are a second top-level entry, next to the heading rather than inside
            // it, and are left out when none are returned.
            var debugButtons = GetDebugButtonsFuerKompaktseite();
            if (debugButtons != null)
            {
                efis.Add(debugButtons);
            }

            return efis;
        }

        /// <summary>
        /// Gets the gruppe kunde angebot kompakt.
        /// </summary>
        /// <param name="_lebenProdukt">The _leben produkt.</param>
        /// <param name="_pruefen">if set to <c>true</c> [_pruefen].</param>
        /// <returns>BT_ErfassungsfeldInfo.</returns>
        private BT_ErfassungsfeldInfo GetGruppeKundeAngebotKompakt(BT_Produkt _lebenProdukt, bool _pruefen)
        {
            // The customer group is filled step by step; the order of the AddTo calls below is the
            // order of the fields in the group.
            BT_ErfassungsfeldInfo gruppeKunde = BT_LebenEfiFactory.GruppeKundeKompaktRechner;

            // All person fields in this group read and write the person from KundeZulagenRente.
            BT_Person person = KundeZulagenRente;

            this.GeburtsdatumEfiHinzufuegen(gruppeKunde, person);

            this.AddDebugGruppeDetailsTeil01(gruppeKunde, _lebenProdukt);

            var einkommenBruttoEfi = BT_LebenEfiFactory.EinkommenBruttoJahrEFI;
            var optimierung = BT_OptimierungZulagenRenteInfo.GetOptimierung(_lebenProdukt);
            // Gross income stops being mandatory only when no tax view is wanted and the chosen
            // optimisation is the "Individuell" key; in every other case the factory's mandatory
            // setting stays.
            if (!this.IstSteuerlicheBetrachtungGewuenscht &&
                optimierung != null &&
                optimierung == BT_OptimierungZulagenRenteInfo.Individuell.Schluessel)
            {
                einkommenBruttoEfi.PflichtFeld = false;
            }
            // The field is marked for update, so a changed income triggers a refresh of the form.
            einkommenBruttoEfi.UpdateNoetig = true;
            einkommenBruttoEfi.AddTo(
                gruppeKunde,
                person,
                this.getWertPersonObj,
                this.setWertPersonObj);

            // Familienstand als Pflichteingabe muss von BausteinBiproMapping "REProduktkonfiguration_Kunde" entfernt werden:
            BT_ErfassungsfeldInfo<string> familienstandEfi = BT_BasisOF.GetFamilienstandEfi(person);
            // The marital status field appears only when the helper returns one for this person.
            // Its display conditions are added together with it, under the field's own key.
            if (familienstandEfi != null)
            {
                familienstandEfi.AddTo(
                    gruppeKunde,
                    person,
                    BT_BasisOF.GetWertNurPersonObj,
                    BT_BasisOF.SetWertNurPersonObj);


                FuegeBedingungenFuerFamilienstandHinzu(gruppeKunde, familienstandEfi.Schluessel, person);
            }


            // Anzahl Kinder als Pflichteingabe muss von BausteinBiproMapping "REProduktkonfiguration_Kunde" entfernt werden:
            var anzahlKinderEfi = BT_LebenEfiFactory.AnzahlKinderEFI;
            anzahlKinderEfi.UpdateNoetig = true;
            anzahlKinderEfi.AddTo(
                gruppeKunde,
                person,
                this.getWertPersonObj,
                this.setWertPersonObj);

            // The child count is read from the person and the TAA after the count field is added.
            // One birth-date field is then created per child, numbered from 1.
            int anzahlKinder = BT_Basis.GetAnzahlKinder(person, TAA);
            if (anzahlKinder > 0)
            {
                for (var nummer = 1; nummer <= anzahlKinder; nummer++)
                {
                    var geburtsdatumKindEfi = BT_LebenEfiFactory.GeburtsdatumKindEfi(nummer);
                    var gebDatKind = this.GetKindGebDat(nummer);
                    // Children with no stored birth date still get an empty field; the age check
                    // runs only when a date exists.
                    if (gebDatKind.HasValue)
                    {
                        geburtsdatumKindEfi.Wert = gebDatKind;
                        var alter =  BT_AllgemeineFunktionen.Lebensalter(gebDatKind.Value);
                        // Example: with a maximum child age of 25, a child aged 26 gets an info
                        // message naming both ages. The date stays as entered and the field is
                        // still added.
                        if (alter > BT_Steuergroessen.MaxKindAlter())
                        {
                           var hinweis =
                                BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                    BT_ST_Meldungsart.Info,
                                    BT_ST_Meldung.BackOfficeInfo,
                                    string.Format(Resources.HinweisMaxAlterKind, alter, BT_Steuergroessen.MaxKindAlter()));

                            geburtsdatumKindEfi.AddMeldung(hinweis);

                        }
                    }
                    geburtsdatumKindEfi.AddTo(
                        gruppeKunde,
                        person,
                        this.getWertPersonObj,
                        this.setWertPersonObj);
                }
            }
            // The spouse-contract field is offered only to customers who are married or in a
            // registered partnership.
            if (person.IstVerheiratet() || person.IstInEingetragenerLebenspartnerschaft())
            {
                BT_LebenEfiFactory.GetVertragFuerEhegatteLebenspartnerEfi(person)
                    .AddTo(
                        gruppeKunde,
                        person,
                        getWertPersonObj,
                        setWertPersonObj);

                // The choice is read again here from the current data, so the eligibility field
                // depends on what has already been stored.
                var persVor = BT_VertragFuerEhegatteOF.Create(this);

                // The spouse's eligibility field appears when a spouse contract either exists
                // ("Vorhanden") or is wanted ("Gewünscht").
                if (persVor != null && (persVor.Text == BT_VertragFuerEhegatte.Vorhanden.Text || persVor.Text == BT_VertragFuerEhegatte.Gewünscht.Text))
                {
                    BT_LebenEfiFactory.GetEhegatteLebenspartnerFoerderungsberechtigtEfi(person)
                        .AddTo(
                            gruppeKunde,
                            person,
                            getWertPersonObj,
                            setWertPersonObj);
                }
            }

            this.GesellschaftEfiHinzufuegen(gruppeKunde, _lebenProdukt, VoreinstellungenEfiListe);

            this.AddDebugGruppeDetailsTeil02(gruppeKunde, _lebenProdukt);

            var versicherungsbeginnEfi = GetVersicherungsbeginnEFI(_lebenProdukt);

            if (versicherungsbeginnEfi != null)
            {
                // The product is passed by reference, so a replaced product object is the one seen
                // by every later field in this method.
                versicherungsbeginnEfi.AddToMitRefLebenProdukt(
                    gruppeKunde,
                    ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            var optimierungEfi = BT_OptimierungZulagenRenteOF.GetOptimierungEfi(_lebenProdukt);
            if (optimierungEfi != null)
            {
                optimierungEfi.AddToMitRefLebenProdukt(
                    gruppeKunde,
                    ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            
            this.AddDebugGruppeDetailsTeil03(gruppeKunde, _lebenProdukt);

            this.PflegeOptionEfiHinzufuegen(gruppeKunde, ref _lebenProdukt, VoreinstellungenEfiListe);

            var produktlinieEfi = this.GetProduktlinieEfi(_lebenProdukt, VoreinstellungenEfiListe, Voreinstellungsdaten);
            if (produktlinieEfi != null)
            {
                produktlinieEfi.AddToMitRefLebenProdukt(
                    gruppeKunde,
                    ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }



            // Payment frequency is added before the contribution slider, and the frequency is read
            // from the product after it. This way the slider steps use the product as it stands
            // after this call.
            this.ZahlweiseEfiHinzufuegen(gruppeKunde, ref _lebenProdukt);

            var eigenbeitragEfi = BT_LebenEfiFactory.EigenbeitragEfi;

            // With the tax-optimised allowance setting, the monthly own contribution is stored as
            // the product's default value before the slider is built.
            if (this.IstZulagenSteuerOptimiert)
            {
                BT_Vorgabewert.SetVorgabeWert(this.GetEigenbeitragMtl(), _lebenProdukt);
            }

            // The slider's default marks the contribution that gets the maximum allowance. Its
            // maximum marks the limit used for tax relief, and the max error text quotes that
            // value.
            eigenbeitragEfi.StandardWert =
                GetBeitragFuerMaxZulageSlidermarkierung();

            eigenbeitragEfi.Max =
                GetMaxWertFuerSlidermarkierung();
                
            var zw = _lebenProdukt.GewuenschteZahlungsweise;
            DatenFuerSlidergenerierungBestuecken(eigenbeitragEfi, zw);
            // The min error text is formatted with the field's Min at this point, before the
            // settlement-model helper below runs.
            eigenbeitragEfi.MinFehlerText = string.Format(Resources.FehlerMinWert, eigenbeitragEfi.AnzeigeText, eigenbeitragEfi.Min, eigenbeitragEfi.Einheit);
            eigenbeitragEfi.MaxFehlerText =
                string.Format(
                    Resources.FehlerMaxBeitragSteuerlicheFoerderung,
                    eigenbeitragEfi.Max);

            // A settlement model can set the minimum contribution; this runs after the slider data
            // so that its values come last.
            this.MinBeitragBelegungBeiVerrechnungsmodell(eigenbeitragEfi, _lebenProdukt);
            eigenbeitragEfi.AddTo(
                gruppeKunde,
                person,
                getWertPersonObj,
                setWertPersonObj);

            var versichertBisAlterEfi = this.GetVersichertBisAlterEfi(_lebenProdukt, VoreinstellungenEfiListe);
            if (versichertBisAlterEfi != null)
            {
                versichertBisAlterEfi.AddToMitRefLebenProdukt(
                    gruppeKunde,
                    ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz);
            }

            this.AddDebugGruppeDetailsTeil04(gruppeKunde, _lebenProdukt);


            // The debug hooks are spread across the group, so debug details appear between the
            // regular field blocks.
            return gruppeKunde;
        }

        /// <summary>
        /// Gets the gruppe ehegatte angebot kompakt.
        /// </summary>
        /// <param name="_pruefen">if set to <c>true</c> [_pruefen].</param>
        /// <param name="_kunde">The kunde.</param>
        /// <returns>BT_ErfassungsfeldInfo.</returns>
        private BT_ErfassungsfeldInfo GetGruppeEhegatteAngebotKompakt(bool _pruefen, BT_Person _kunde)
        {
            // Called on the partner-contract instance, so LebenProdukt, KundeZulagenRente and the
            // defaults used here belong to the partner. _kunde only feeds the group title.
            var gruppeEhegatte = BT_LebenEfiFactory.GruppeEhegatteKompaktRechner(_kunde);

            BT_Produkt lebenProd = this.LebenProdukt;
            // Without a main insurance of the allowance pension type, there is no spouse group and
            // null is returned to the caller.
            if (lebenProd.GetZulagenRenteHV() == null)
            {
                return null;
            }

            {
                // Die Erfassungsfelder, die für einen einfachen Rechner erzeugt werden sollen:
                BT_Person person = KundeZulagenRente;

                #region Kunde
                // The birth date is renamed "GebDatPartner" so it does not clash with the
                // customer's birth-date key. It also does not trigger an update.
                if (person != null)
                {
                    var geburtsdatumEfi = this.GeburtsdatumEfiHinzufuegen(gruppeEhegatte, person);
                    if (geburtsdatumEfi != null)
                    {
                        geburtsdatumEfi.UpdateNoetig = false;
                        geburtsdatumEfi.Schluessel = "GebDatPartner";
                    }

                }


                #endregion

                {
                    #region Einkommen
                    {
                        // The same rule as for the customer applies: the partner's gross income is
                        // optional only with no tax view and the "Individuell" optimisation.
                        var einkommenBruttoEfi = BT_LebenEfiFactory.EinkommenBruttoJahrPartnerEFI;
                        var optimierung = BT_OptimierungZulagenRenteInfo.GetOptimierung(lebenProd);
                        if (!this.IstSteuerlicheBetrachtungGewuenscht &&
                            optimierung != null &&
                            optimierung == BT_OptimierungZulagenRenteInfo.Individuell.Schluessel)
                        {
                            einkommenBruttoEfi.PflichtFeld = false;
                        }
                        einkommenBruttoEfi.UpdateNoetig = true;
                        einkommenBruttoEfi.AddTo(
                            gruppeEhegatte,
                            person,
                            this.getWertPersonObj,
                            this.setWertPersonObj);
                    }
                    #endregion
                }

                // Unlike the customer group, this group has no marital status, children, company,
                // care option, product line or payment frequency fields.
                this.AddDebugGruppeDetailsTeil02(gruppeEhegatte, lebenProd);

                var versicherungsbeginnEfi = GetVersicherungsbeginnEFI(lebenProd);

                if (versicherungsbeginnEfi != null)
                {
                    versicherungsbeginnEfi.AddToMitRefLebenProdukt(
                        gruppeEhegatte,
                        ref lebenProd,
                        getWertVersicherungsschutzObj,
                        setWertInVersicherungsschutz);
                }
                this.AddDebugGruppeDetailsEhegatteTeil03(gruppeEhegatte, lebenProd);

                var optimierungEfi = BT_OptimierungZulagenRenteOF.GetOptimierungEfi(lebenProd);
                if (optimierungEfi != null)
                {
                    optimierungEfi.AddToMitRefLebenProdukt(
                        gruppeEhegatte,
                        ref lebenProd,
                        getWertVersicherungsschutzObj,
                        setWertInVersicherungsschutz);
                }

                {
                    #region Beitrag

                    // Hier funktioniert der Update nicht so wie gewünscht, weil er den alten Wert im Antrag nicht verliert!
                    var eigenbeitragEfi = BT_LebenEfiFactory.EigenbeitragEhegatteEfi;

                    // With the tax-optimised allowance setting, the monthly own contribution is
                    // stored as this product's default value, as for the customer.
                    if (this.IstZulagenSteuerOptimiert)
                    {
                        BT_Vorgabewert.SetVorgabeWert(this.GetEigenbeitragMtl(), lebenProd);
                    }

                    // Sonderfall: Nur bei initialem BarZulageAn...
                    if (this.GetFoerderungsberechtigung == BT_ST_Foerderungsberechtigung.BarZulageAn)
                    {
                        // The default depends on the eligibility type: BarZulageAn uses the
                        // max-allowance marker, SonderausgabenAbzug a fixed 10, and any other type
                        // keeps the factory default.
                        eigenbeitragEfi.StandardWert = this.GetBeitragFuerMaxZulageSlidermarkierung();
                    }
                    else if (this.GetFoerderungsberechtigung == BT_ST_Foerderungsberechtigung.SonderausgabenAbzug)
                    {
                        eigenbeitragEfi.StandardWert = 10;
                    }

                    eigenbeitragEfi.Max = 
                        GetMaxWertFuerSlidermarkierung();

                    // The spouse slider always uses monthly steps, whatever payment frequency the
                    // product has.
                    DatenFuerSlidergenerierungBestuecken(eigenbeitragEfi, BT_ST_Zahlungsweise.Monatlich_8);

                    eigenbeitragEfi.MinFehlerText = string.Format(Resources.FehlerMinWert, eigenbeitragEfi.AnzeigeText, eigenbeitragEfi.Min, eigenbeitragEfi.Einheit);
                    eigenbeitragEfi.MaxFehlerText =
                        string.Format(
                            Resources.FehlerMaxBeitragSteuerlicheFoerderung,
                            eigenbeitragEfi.Max);

                    this.MinBeitragBelegungBeiVerrechnungsmodell(eigenbeitragEfi, lebenProd);
                    eigenbeitragEfi.AddTo(
                        gruppeEhegatte,
                        person,
                        getWertPersonObj,
                        setWertPersonObj);


                    #endregion
                }
                

            }
            // The group is returned even when the partner person is null; in that case it simply
            // has no birth-date field.
            return gruppeEhegatte;
        }

        /// <summary>
        /// Turns the contribution field into a decimal slider and gives it step data and two legend
        /// texts as string pairs.
        /// </summary>
        private static void DatenFuerSlidergenerierungBestuecken(BT_ErfassungsfeldInfo<decimal?> efi, BT_ST_Zahlungsweise? zw)
        {
            efi.Typ = BT_Typ.Decimal;
            // The base values are monthly: the marks are 10 apart, the first mark is at 10, and
            // each increment is 1.
            int step = 10;
            int stepStart = 10;
            int stepValue = 1;

            // The three values are scaled by the number of months per payment period. A null,
            // monthly or unlisted frequency keeps the monthly base values.
            if (zw == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
            {
                step *= 3;
                stepStart *= 3;
                stepValue *= 3;
            }
            else if (zw == BT_ST_Zahlungsweise.Halbjaehrlich_2)
            {
                step *= 6;
                stepStart *= 6;
                stepValue *= 6;
            }
            else if (zw == BT_ST_Zahlungsweise.Jaehrlich_1)
            {
                // Example for yearly payment: step 10×12=120, StepStart 120 and StepValue 12.
                step *= 12;
                stepStart *= 12;
                stepValue *= 12;
            }

            // The numbers are passed as invariant-free ToString strings under fixed keys. The
            // legends label the two slider markers: the minimum for the full allowance and the
            // contribution for the maximum tax saving.
            var datenpaare =
                new List<BT_AuswahlEintrag<string>>(
        new BT_AuswahlEintrag<string>[]
        {
            new BT_AuswahlEintrag<string>("Step", step.ToString()), 
            new BT_AuswahlEintrag<string>("StepStart", stepStart.ToString()),                 
            new BT_AuswahlEintrag<string>("StepValue", stepValue.ToString()), 
            new BT_AuswahlEintrag<string>("Legende1", "Mindestbeitrag für volle Zulage"),
            new BT_AuswahlEintrag<string>("Legende2", "Beitrag zur maximalen Steuerersparnis")});

            // Any data pairs the factory field already had are replaced.
            efi.DatenPaare = datenpaare;
        }
    }
}
