/*
 * Builds the input-field trees for the ZulagenRente calculator's person screen and offer-plus tab,
 * along with detail groups shown only in the developer view. GetAngebotPlusErfassungsfelder and
 * GetPersonenErfassungsfelder first delete technical Compass data from the application. They then
 * assemble customer, spouse or partner, children and tax groups through the same helpers, and
 * append developer debug buttons whenever a helper returns a group for them. Which spouse fields
 * appear depends on the customer's marital status, a registered partnership and
 * VertragFuerPartnerVorhanden. The AddDebugGruppeDetails methods each fetch a detail group from
 * the factory, bind fields to the life product through getter and setter delegates, attach the
 * group to the caller's group and then limit it to the developer view.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF.Erfassungsfelder;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.AntragLeben;

namespace SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente
{
    public partial class BT_ZulagenRenteRechner
        : BT_LebenOF
    {
        /// <summary>
        /// Adds the customer detail group, which keeps the factory key and holds only the
        /// occupation field. The field is added without a selection list or default key, unlike the
        /// occupation field in GetGruppeKunde.
        /// </summary>
        private void AddDebugGruppeDetailsTeil01(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {            
            BT_ErfassungsfeldInfo gruppeDetails = BT_LebenEfiFactory.GruppeDetailsKunde;
            
            BerufsstandEfiHinzufuegen(gruppeDetails, KundeZulagenRente, null, null, true, false, false);
            _gruppe.Add(gruppeDetails);

            // Every AddDebugGruppeDetails method ends the same way: it attaches the group to
            // _gruppe first and then limits it to the developer view.
            GruppeNurBeiEntwicklersichtAnzeigen(gruppeDetails, _lebenProdukt);
        }

        /// <summary>
        /// Part two sets only the key and, for a partner instance, the caption. It adds no fields
        /// of its own.
        /// </summary>
        private void AddDebugGruppeDetailsTeil02(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {            
            BT_ErfassungsfeldInfo gruppeDetails = BT_LebenEfiFactory.GruppeDetailsKunde;

            // Gives part two its own key instead of the factory key that part one keeps.
            gruppeDetails.Schluessel = "GruppeDetailsKundeTeilZwei";

            if (IstPartnerBl)
            {
                // The spouse key follows the customer key's "TeilZwei", so a partner instance
                // that adds both part two and part three gets two distinct keys.
                gruppeDetails.Schluessel = "GruppeDetailsEhegatteTeilZwei";
                gruppeDetails.AnzeigeText = "Details Ehegatte";
                // A registered partnership replaces the spouse caption. Any other status keeps
                // "Details Ehegatte".
                if (KundeZulagenRente.IstInEingetragenerLebenspartnerschaft())
                {
                    gruppeDetails.AnzeigeText = "Details Lebenspartner";
                }
            }

            _gruppe.Add(gruppeDetails);

            GruppeNurBeiEntwicklersichtAnzeigen(gruppeDetails, _lebenProdukt);
        }

        /// <summary>
        /// Part three uses the same key and caption switching as part two and adds the tariff-level
        /// field.
        /// </summary>
        private void AddDebugGruppeDetailsTeil03(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            BT_ErfassungsfeldInfo gruppeDetails = BT_LebenEfiFactory.GruppeDetailsKunde;

            gruppeDetails.Schluessel = "GruppeDetailsKundeTeilDrei";

            if (IstPartnerBl)
            {
                gruppeDetails.Schluessel = "GruppeDetailsEhegatteTeilDrei";
                gruppeDetails.AnzeigeText = "Details Ehegatte";
                if (KundeZulagenRente.IstInEingetragenerLebenspartnerschaft())
                {
                    gruppeDetails.AnzeigeText = "Details Lebenspartner";
                }
            }

            // _lebenProdukt is passed by ref, so if the callee replaces the product, the
            // GruppeNurBeiEntwicklersichtAnzeigen call below sees the new reference. The caller's
            // own variable is not changed, because the parameter holds a copy of the reference.
            TarifstufeEfiHinzufuegen(gruppeDetails, ref _lebenProdukt);

            _gruppe.Add(gruppeDetails);

            GruppeNurBeiEntwicklersichtAnzeigen(gruppeDetails, _lebenProdukt);
        }

        /// <summary>
        /// Part four needs a main insurance. When GetHauptVersicherung returns null, the method
        /// returns and nothing is added to _gruppe.
        /// </summary>
        private void AddDebugGruppeDetailsTeil04(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            BT_Elementarprodukt elementarproduktRv = _lebenProdukt.GetHauptVersicherung();
            if (elementarproduktRv == null)
                return;

            BT_ErfassungsfeldInfo gruppeDetails = BT_LebenEfiFactory.GruppeDetailsKunde;

            gruppeDetails.Schluessel = "GruppeDetailsKundeTeilVier";

            if (IstPartnerBl)
            {
                gruppeDetails.Schluessel = "GruppeDetailsEhegatteTeilVier";
                gruppeDetails.AnzeigeText = "Details Ehegatte";
                if (KundeZulagenRente.IstInEingetragenerLebenspartnerschaft())
                {
                    gruppeDetails.AnzeigeText = "Details Lebenspartner";
                }
            }

            // The duration field is bound through the insurance-cover getter and setter pair. The
            // main insurance's duration in years is passed as an extra argument, and it is added
            // only if GetDauerEfi returns a field.
            BT_ErfassungsfeldInfo<int?> efiDauerHG = GetDauerEfi(
                _lebenProdukt,
                null
                );

            if (efiDauerHG != null)
            {
                efiDauerHG.AddToMitRefLebenProdukt(
                    gruppeDetails,
                    ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    elementarproduktRv.DauerInJahren(),
                    setWertInVersicherungsschutz,
                    false
                    );
            }
            // The pension guarantee period and dynamic fields are filled from
            // VoreinstellungenEfiListe.
            RentengarantiezeitEfiHinzufuegen(gruppeDetails, ref _lebenProdukt, VoreinstellungenEfiListe);

            DynamikEfisHinzufuegen(gruppeDetails, ref _lebenProdukt, VoreinstellungenEfiListe, true);

            
            // The pension-effective benefits flag is bound with the same getter and setter pair as
            // the duration field.
            BT_ErfassungsfeldInfo<bool?> efiAltersvorsorgeHG = BT_LebenEfiFactory.AltersvorsorgewirksameLeistungen;
            if (efiAltersvorsorgeHG != null)
            {
                efiAltersvorsorgeHG.AddToMitRefLebenProdukt(gruppeDetails,
                                                    ref _lebenProdukt,
                                                    getWertVersicherungsschutzObj,
                                                    setWertInVersicherungsschutz);
            }
            #region KinderErfassen

            // GetKinderzulageBisEfi is called once for each child index from 0 to AnzahlKinder -
            // 1, but only the field for index 0 is added. With AnzahlKinder = 3, three fields are
            // requested and one is added. With 0, the loop does not run and no child field
            // appears.
            for (int iKinder = 0; iKinder < AnzahlKinder; iKinder++)
            {
                int? versorgungBisAlterGesetzt;
                BT_ErfassungsfeldInfo<int?> efiKind = GetKinderzulageBisEfi(iKinder, out versorgungBisAlterGesetzt, VoreinstellungenEfiListe);

                if (iKinder == 0)
                    gruppeDetails.Add(efiKind);
            }
            #endregion

            // Only the child fields of the surplus and investment group are copied into this
            // group. The wrapper group itself is never added, so its own key and caption do not
            // appear.
            BT_ErfassungsfeldInfo gruppeUeberschussUndInvestment =
                GetGruppeUeberschussInvestmentanlage(ref _lebenProdukt, VoreinstellungenEfiListe, false, false, false);
            if (gruppeUeberschussUndInvestment != null)
            {
                gruppeDetails.KindInfos.AddRange(gruppeUeberschussUndInvestment.KindInfos);
            }

            _gruppe.Add(gruppeDetails);

            GruppeNurBeiEntwicklersichtAnzeigen(gruppeDetails, _lebenProdukt);
        }


        /// <summary>
        /// Builds a spouse detail group keyed "GruppeDetailsEhegatteTeilVier" whether or not
        /// IstPartnerBl is set. The care option and payment frequency fields go into _gruppe, while
        /// the other fields go into gruppeDetails.
        /// </summary>
        private void AddDebugGruppeDetailsEhegatteTeil03(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            BT_ErfassungsfeldInfo gruppeDetails = BT_LebenEfiFactory.GruppeDetailsKunde;

            gruppeDetails.Schluessel = "GruppeDetailsEhegatteTeilVier";
            gruppeDetails.AnzeigeText = "Details Ehegatte";
            if (KundeZulagenRente.IstInEingetragenerLebenspartnerschaft())
            {
                gruppeDetails.AnzeigeText = "Details Lebenspartner";
            }

            // The care option is added to the parent _gruppe, not to gruppeDetails.
            PflegeOptionEfiHinzufuegen(_gruppe, ref _lebenProdukt, VoreinstellungenEfiListe);            

            // The product line field takes both the preset field list and the preset data. It is
            // bound only when the factory returns one.
            BT_ErfassungsfeldInfo<string> efiProduktlinie = GetProduktlinieEfi(
                _lebenProdukt,
                VoreinstellungenEfiListe,
                Voreinstellungsdaten
            );
             
            if (efiProduktlinie != null)
            {
                efiProduktlinie.AddToMitRefLebenProdukt(
                    gruppeDetails,
                    ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz
                    );
            }

            // Payment frequency is also added to _gruppe, with null as its third argument.
            ZahlweiseEfiHinzufuegen(_gruppe, ref _lebenProdukt, null);               

            #region VersichertBis(Hauptproduktphase)WertGesetzt
            
            // The "insured up to age" field for the main product phase is bound only when
            // GetVersichertBisAlterEfi returns one.
            BT_ErfassungsfeldInfo<int?> efiVersichertBis = GetVersichertBisAlterEfi(_lebenProdukt, VoreinstellungenEfiListe, null);

            if (efiVersichertBis != null)
            {
                efiVersichertBis.AddToMitRefLebenProdukt(
                    gruppeDetails,
                    ref _lebenProdukt,
                    getWertVersicherungsschutzObj,
                    setWertInVersicherungsschutz
                    );
            }

            #endregion

            // From here on the steps match part four: guarantee period, dynamic, the field for the
            // first child, then the surplus and investment fields.
            RentengarantiezeitEfiHinzufuegen(gruppeDetails, ref _lebenProdukt, VoreinstellungenEfiListe);

            DynamikEfisHinzufuegen(gruppeDetails, ref _lebenProdukt, VoreinstellungenEfiListe, true);
            
            #region KinderErfassen           

            for (int iKinder = 0; iKinder < AnzahlKinder; iKinder++)            
            {
                int? versorgungBisAlterGesetzt;
                BT_ErfassungsfeldInfo<int?> efiKind = GetKinderzulageBisEfi(iKinder, out versorgungBisAlterGesetzt, VoreinstellungenEfiListe);

                if(iKinder == 0)
                    gruppeDetails.Add(efiKind);
            }
            #endregion

            BT_ErfassungsfeldInfo gruppeUeberschussUndInvestment =
                GetGruppeUeberschussInvestmentanlage(ref _lebenProdukt, VoreinstellungenEfiListe, false, false, false);
            if (gruppeUeberschussUndInvestment != null)
            {
                gruppeDetails.KindInfos.AddRange(gruppeUeberschussUndInvestment.KindInfos);
            }

            _gruppe.Add(gruppeDetails);

            GruppeNurBeiEntwicklersichtAnzeigen(gruppeDetails, _lebenProdukt);
        }
        /// <summary>
        /// Reacts to field changes. Only when the changed field has the key "VertragFuerEhegatte"
        /// and IstAktualisiert reports it as updated are the calculator-side child assignments set
        /// again. Every other field is ignored.
        /// </summary>
        public void SonderbehandlungBeiAenderungVertragFuerEhegatte(BT_ErfassungsfeldInfo _efi,
            BT_Elementarprodukt _elementarprodukt)
        {
            if (_efi.Schluessel == "VertragFuerEhegatte" && _efi.IstAktualisiert())
            {
                SetzeKinderzuordnungenFuerRechnerSeite();
            }
        }
        #region GetAngebotsPlusErfassungsfelder
        /// <summary>
        /// Returns the main offer-plus group, followed by the debug button group when the helper
        /// returns one. Messages and technical Compass data are cleared before any group is built.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAngebotPlusErfassungsfelder(bool _pruefen)
        {
            // Globale Meldungen löschen wenn Plus
            Meldungen.Clear();

            // Compass Cleanup
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

            List<BT_ErfassungsfeldInfo> gruppen = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo gruppe = GetGruppeAngebotPlus(_pruefen);

            // The button row goes at the end of the main group, after all person and product
            // groups.
            BT_ErfassungsfeldInfo efiButtons = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true, false);
            if (efiButtons != null)
            {
                gruppe.Add(efiButtons);
            }

            gruppen.Add(gruppe);

            // Debug-Buttons nur für Entwickler anbieten
            BT_ErfassungsfeldInfo efiDebugButtons = GetDebugButtonsFuerAngebotPlusReiter();
            if (efiDebugButtons != null)
            {
                gruppen.Add(efiDebugButtons);
            }

            return gruppen;
        }
        #endregion
        /// <summary>
        /// Nests everything in one expander under the module heading, in this order: customer,
        /// spouse, children, tax, then product data. The children group is added only when
        /// AnzahlKinder &gt; 0, and the tax group only when a tax view is requested.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeAngebotPlus(bool _pruefen)
        {
            BT_Produkt lebenProdukt = LebenProdukt;
            
            BT_ErfassungsfeldInfo gruppe = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, KundeAlsPerson);

            BT_ErfassungsfeldInfo kunde = GetGruppeKunde(_pruefen);
            if (kunde != null)
                gruppe.Add(kunde);

            BT_ErfassungsfeldInfo ehegatte = GetGruppeEhegatte(_pruefen);
            if (ehegatte != null)
                gruppe.Add(ehegatte);

            if (AnzahlKinder > 0)
            {
                BT_ErfassungsfeldInfo kind = GetGruppeKinder(_pruefen);
                if (kind != null)
                    gruppe.Add(kind);
            }

            if (IstSteuerlicheBetrachtungGewuenscht)
            {
                BT_ErfassungsfeldInfo gruppeSteuer = GetGruppeSteuerdaten();
                if (gruppeSteuer != null)
                    gruppe.Add(gruppeSteuer);
            }

            // With a partner contract, two headed product groups are built. The customer's group
            // uses this instance's product, and the partner's group is built by BLPartnerVertrag
            // from its own LebenProdukt.
            if (VertragFuerPartnerVorhanden)    //bedeutet, dass mit Partnerdaten gerechnet werden soll
            {
                BT_ErfassungsfeldInfo gruppeProdukt = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeHauptversicherungKunde",
                                                                                          "Produktdaten Kunde");

                gruppe.Add(gruppeProdukt);

                AddGruppeHauptversicherung(gruppeProdukt, lebenProdukt, _pruefen);

                // Set before the partner's product fields are built, so that call receives this
                // calculator's preset list.
                BLPartnerVertrag.VoreinstellungenEfiListe = VoreinstellungenEfiListe;

                // Gruppe Produkt
                BT_ErfassungsfeldInfo gruppeProduktPartner = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeHauptversicherungPartner",
                                                                                                   "Produktdaten Ehegatte");
                // The partner product caption switches to "Lebenspartner" only for a registered
                // partnership.
                if (KundeZulagenRente.IstInEingetragenerLebenspartnerschaft())
                {
                    gruppeProduktPartner.AnzeigeText = "Produktdaten Lebenspartner";
                }
                gruppe.Add(gruppeProduktPartner);

                BLPartnerVertrag.AddGruppeHauptversicherung(gruppeProduktPartner, BLPartnerVertrag.LebenProdukt, _pruefen);
            }
            // Acts as the else branch. Without a partner contract, the main insurance fields go
            // straight into the expander with no "Produktdaten Kunde" heading.
            if (!VertragFuerPartnerVorhanden)
            {
                AddGruppeHauptversicherung(gruppe, lebenProdukt, _pruefen);
            }

            return gruppe;
        }
        #region GetPersonenErfassungsfelder
        /// <summary>
        /// Builds the same person groups as the offer-plus tab, in the same order, but returns them
        /// as separate top-level entries. There are no product groups or button row, and the debug
        /// buttons come from a different helper.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetPersonenErfassungsfelder(bool _pruefen)
        {
            // Compass Cleanup
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);

            List<BT_ErfassungsfeldInfo> gruppen = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo gruppeKunde = GetGruppeKunde(_pruefen);
            if (gruppeKunde != null)
                gruppen.Add(gruppeKunde);

            BT_ErfassungsfeldInfo gruppeEhegatte = GetGruppeEhegatte(_pruefen);
            if (gruppeEhegatte != null)
                gruppen.Add(gruppeEhegatte);

            // The children group is requested only when at least one child is recorded, and is
            // skipped if the helper returns null.
            if (AnzahlKinder > 0)
            {
                BT_ErfassungsfeldInfo gruppeKind = GetGruppeKinder(_pruefen);
                if (gruppeKind != null)
                    gruppen.Add(gruppeKind);
            }            

            if (IstSteuerlicheBetrachtungGewuenscht)
            {
                BT_ErfassungsfeldInfo gruppeSteuer = GetGruppeSteuerdaten();
                if (gruppeSteuer != null)
                    gruppen.Add(gruppeSteuer);
            }

            // Debug-Buttons nur für Entwickler anbieten
            BT_ErfassungsfeldInfo efiDebugButtons = GetDebugButtonsFuerEinstellungenAngebotPlus();
            if (efiDebugButtons != null)
            {
                gruppen.Add(efiDebugButtons);
            }
            
            return gruppen;
        }
        #endregion
        /// <summary>
        /// Field order: birth date, occupation from the direct-eligibility list, marital status,
        /// gross income, and the spouse contract choice for married or partnered customers. The
        /// spouse eligibility field follows only when a spouse contract exists or is wanted. Number
        /// of children comes last, and then the marital status conditions are added.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GetGruppeKunde(bool _pruefen)
        {
            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GruppeKundeEFI;

            // The customer group is opened in its expanded state.
            BT_BasisOF.ExpanderAufklappen(gruppe);

            BT_Person person = KundeZulagenRente;

            GeburtsdatumEfiHinzufuegen(gruppe, person);

            BerufsstandEfiHinzufuegen(gruppe, person, BT_BerufsstandInfo.ListeLebenZulagenRenteUnmittelbar().ToList(), null);

            BT_ErfassungsfeldInfo<string> familienstand = BT_BasisOF.GetFamilienstandEfi(person);

            if (familienstand != null)
            {
                familienstand.AddTo(
                    gruppe,
                    person,
                    BT_BasisOF.GetWertNurPersonObj,
                    BT_BasisOF.SetWertNurPersonObj,
                    false
                    );
            }

            // With a tax view the income field is mandatory. It also gets UpdateNoetig unless the
            // person uses the tax-rate approximation. Example: tax view on and approximation on
            // gives mandatory without UpdateNoetig. Tax view off gives neither flag.
            BT_ErfassungsfeldInfo<decimal?> efiEinkommenBrutto = BT_LebenEfiFactory.EinkommenBruttoJahrEFI;
            if (IstSteuerlicheBetrachtungGewuenscht && !person.NaeherungsrechnungDurchSteuersatz())
            {
                efiEinkommenBrutto.UpdateNoetig = true;
            }

            if (IstSteuerlicheBetrachtungGewuenscht)
            {
                efiEinkommenBrutto.PflichtFeld = true;
            }

            efiEinkommenBrutto.AddTo(
                gruppe,
                person,
                getWertPersonObj,
                setWertPersonObj,
                false
                );


            if (person.IstVerheiratet() || person.IstInEingetragenerLebenspartnerschaft())
            {
                BT_LebenEfiFactory.GetVertragFuerEhegatteLebenspartnerEfi(person).AddTo(
                    gruppe,
                    person,
                    getWertPersonObj,
                    setWertPersonObj,
                    false
                    );

                // The current choice is compared by Text with Vorhanden and Gewünscht. A null
                // result or any other option leaves out the eligibility field.
                BT_VertragFuerEhegatte vertragFuerEhegatte = BT_VertragFuerEhegatteOF.Create(this);

                if (vertragFuerEhegatte != null && (vertragFuerEhegatte.Text == BT_VertragFuerEhegatte.Vorhanden.Text
                    || vertragFuerEhegatte.Text == BT_VertragFuerEhegatte.Gewünscht.Text))
                {
                    BT_LebenEfiFactory.GetEhegatteLebenspartnerFoerderungsberechtigtEfi(person).AddTo(
                        gruppe,
                        person,
                        getWertPersonObj,
                        setWertPersonObj,
                        false
                        );
                }
            }

            // The number of children is always added, whatever the marital status.
            BT_LebenEfiFactory.AnzahlKinderEFI.AddTo(
                gruppe,
                person,
                getWertPersonObj,
                setWertPersonObj,
                false
                );

            // The visibility conditions refer to the marital status field's key, so they are added
            // only after that field was created and after all the fields they may show or hide.
            if (familienstand != null)
            {
                // Erfassungsfelder anzeigen / ausblenden: wenn 'Familienstand' ...
                FuegeBedingungenFuerFamilienstandHinzu(gruppe, familienstand.Schluessel, person);                
            }

            return gruppe;
        }

        /// <summary>
        /// Builds the spouse group only for a married or partnered customer with a partner
        /// contract. Its fields are bound to EhegatteZulagenRenteImPartnerVertrag, not to the
        /// customer.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeEhegatte(bool _pruefen)
        {
            BT_Person person = KundeZulagenRente;
            if (person.IstVerheiratet() || person.IstInEingetragenerLebenspartnerschaft())
                {
                if (VertragFuerPartnerVorhanden)
                {
                    BT_Person personEhegatte = EhegatteZulagenRenteImPartnerVertrag;
                    BT_ErfassungsfeldInfo gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeEhepartner", "Ehegatte");
                    if (person.IstInEingetragenerLebenspartnerschaft())
                    {
                        gruppe.AnzeigeText = "Lebenspartner";
                    }

                    BT_BasisEfiFactory.GeburtsdatumEFI.AddTo(
                        gruppe,
                        personEhegatte,
                        getWertPersonObj,
                        setWertPersonObj,
                        false
                        );

                    // The eligibility read from LebenProdukt selects the occupation list and its
                    // default. Mittelbar uses the indirect list with default Arbeitsloser.
                    // Unmittelbar uses the direct list with default Angestellter. With null or any
                    // other value there is no occupation field.
                    BT_EhegatteFoerderungsberechtigt ehefoerdberechttigt = BT_EhegatteFoerderungsberechtigt.Create(LebenProdukt);
                    BT_ErfassungsfeldInfo<string> efiBerufsstand = null;
                    if (ehefoerdberechttigt != null)
                    {
                        if (ehefoerdberechttigt.Text == BT_EhegatteFoerderungsberechtigt.Mittelbar.Text)
                        {
                            efiBerufsstand = BerufsstandEfiHinzufuegen(
                                gruppe,
                                personEhegatte,
                                BT_BerufsstandInfo.ListeLebenZulagenRenteMittelbar().ToList(),
                                BT_BerufsstandInfo.Arbeitsloser.Schluessel);
                        }
                        else if (ehefoerdberechttigt.Text == BT_EhegatteFoerderungsberechtigt.Unmittelbar.Text)
                        {
                            efiBerufsstand = BerufsstandEfiHinzufuegen(
                                gruppe,
                                personEhegatte,
                                BT_BerufsstandInfo.ListeLebenZulagenRenteUnmittelbar().ToList(),
                                BT_BerufsstandInfo.Angestellter.Schluessel);
                        }
                    }

                    BT_ErfassungsfeldInfo<decimal?> efiEinkommenBruttoEhegatte = null;

                    // Inside this branch VertragFuerPartnerVorhanden is already true. The income
                    // field therefore appears when the partner is directly eligible or when a tax
                    // view is requested.
                    if ((IstPartnerUnmittelbarFoerderberechtigt && VertragFuerPartnerVorhanden) || IstSteuerlicheBetrachtungGewuenscht)
                    {
                        efiEinkommenBruttoEhegatte = BT_LebenEfiFactory.EinkommenBruttoJahrPartnerEFI;
                        // The approximation check reads KundeZulagenRente, not the spouse. The
                        // mandatory flag follows the tax view alone.
                        if (IstSteuerlicheBetrachtungGewuenscht && !KundeZulagenRente.NaeherungsrechnungDurchSteuersatz())
                        {
                            efiEinkommenBruttoEhegatte.UpdateNoetig = true;
                        }
                        if (IstSteuerlicheBetrachtungGewuenscht)
                        {
                            efiEinkommenBruttoEhegatte.PflichtFeld = true;
                        }

                        efiEinkommenBruttoEhegatte.AddTo(
                        gruppe,
                        personEhegatte,
                        getWertPersonObj,
                        setWertPersonObj,
                        false
                        );
                    }

                    #region Bedingungen einfügen

                    // The condition needs both fields and an occupation list that contains the
                    // self-employed entry, with null entries skipped. The income caption then
                    // switches between the two texts depending on whether the chosen occupation
                    // equals Selbststaendiger.
                    if (efiEinkommenBruttoEhegatte != null && efiBerufsstand != null)
                    {

                        if (efiBerufsstand.AuswahlListe.Any(
                            _eintrag => _eintrag != null && _eintrag.Schluessel == BT_BerufsstandInfo.Selbststaendiger.Schluessel))
                        {
                            BT_BedingungGenerator bedingung
                                = BT_BedingungFabrik
                                    .CreateAnzeigeText(
                                        efiBerufsstand.Schluessel,
                                        BT_Vergleich.Gleich,
                                        BT_BerufsstandInfo.Selbststaendiger.Schluessel,
                                        efiEinkommenBruttoEhegatte.Schluessel,
                                        "Jährliches Bruttoeinkommen",
                                        "Jährlicher Gewinn vor Steuern");
                            gruppe.AddBedingung(bedingung);
                        }
                    }

                    #endregion

                    return gruppe;
                }
            }

            // Returns null for unmarried customers without a partnership and for customers without
            // a partner contract. Both callers skip a null group.
            return null;
        }
    }
}
