using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace SYRIVO.Net.BL.LebenOF.Rechner.PrivateRente
{
    public class BT_PrivateRenteRechner : BT_LebenOF
    {
        private BT_PrivateRenteRechner m_rechnerFuerVoreinstellungen;

        #region Angebot/Produkt

        #region GetErfassungFelder

        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool _pruefen = false)
        {
            // Technical scoring data is cleared before the fields are built. This stops values
            // left from an earlier calculation from reaching the new field tree.
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);
            var erfassungsfeldInfos = new List<BT_ErfassungsfeldInfo>();
            BT_Produkt lebenProdukt = LebenProdukt;
            var expander = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, KundeAlsPerson);
            BT_Person person = VersichertePerson;
            GeburtsdatumEfiHinzufuegen(expander, person);
            GesellschaftEfiHinzufuegen(expander, lebenProdukt, VoreinstellungenEfiListe);
            BT_ErfassungsfeldInfo<DateTime?> versicherungsbeginnEfi = GetVersicherungsbeginnEFI(lebenProdukt);
            if (versicherungsbeginnEfi != null)
            {
                // Each field is attached with a ref to the product because its setter may replace
                // the product instance. Later fields in this method then receive the updated
                // reference, so the order of these calls matters.
                versicherungsbeginnEfi.AddToMitRefLebenProdukt(expander, ref lebenProdukt, getWertVersicherungsschutzObj,
                                                               setWertInVersicherungsschutz);
            }
            PflegeOptionEfiHinzufuegen(expander, ref lebenProdukt, VoreinstellungenEfiListe);
            BT_ErfassungsfeldInfo<string> produktlinieEfi = GetProduktlinieEfi(lebenProdukt, VoreinstellungenEfiListe, Voreinstellungsdaten);

            if (produktlinieEfi != null)
            {
                produktlinieEfi.AddToMitRefLebenProdukt(expander, ref lebenProdukt, getWertVersicherungsschutzObj,
                                                        setWertInVersicherungsschutz);
            }
            VorgabeGarantierteErlebensfallleistungEfiHinzufuegen(expander, lebenProdukt, VoreinstellungenEfiListe);
            BeitragsgarantieStufeEfiHinzufuegen(expander, lebenProdukt, VoreinstellungenEfiListe);
            BT_ErfassungsfeldInfo<string> todesfallschutzEfi = GetTodesfallschutzEfi(lebenProdukt, VoreinstellungenEfiListe);
            if (todesfallschutzEfi != null)
            {
                todesfallschutzEfi.AddToMitRefLebenProdukt(expander, ref lebenProdukt, getWertVersicherungsschutzObj,
                                                           setWertInVersicherungsschutz);
            }
            AddGruppeDetailsAngebotKompakt1(expander, lebenProdukt);
            
            BT_ErfassungsfeldInfo<string> todesfallLeistungEfi = GetTodesfallleistungEfi(lebenProdukt);
            if (todesfallLeistungEfi != null)
            {
                todesfallLeistungEfi.AddToMitRefLebenProdukt(expander, ref lebenProdukt, getWertVersicherungsschutzObj,
                                                             setWertInVersicherungsschutz);
            }
            BT_ErfassungsfeldInfo<string> hoeheTodesfallLeistungEfi = GetHoeheTodesfallLeistungEfi(lebenProdukt, AktuellerBenutzer,
                                                                                                   VoreinstellungenEfiListe);
            if (hoeheTodesfallLeistungEfi != null)
            {
                hoeheTodesfallLeistungEfi.AddToMitRefLebenProdukt(expander, ref lebenProdukt, getWertVersicherungsschutzObj,
                                                                  setWertInVersicherungsschutz);
            }
            StufeTodesfallsummeEfiHinzufuegen(expander, ref lebenProdukt);

            AddGruppeDetailsAngebotKompakt2(expander, lebenProdukt);
            ZahlweiseEfiHinzufuegen(expander, ref lebenProdukt, null);

            AddGruppeDetailsAngebotKompakt3(expander, lebenProdukt);
            VorgabeWertEfiHinzufuegen(expander, ref lebenProdukt, _pruefen, "Bruttobeitrag");

            AddGruppeDetailsAngebotKompakt4(expander, lebenProdukt);

            BT_ErfassungsfeldInfo<int?> versichertBisAlterEfi = GetVersichertBisAlterEfi(lebenProdukt, VoreinstellungenEfiListe);
            if (versichertBisAlterEfi != null)
            {
                versichertBisAlterEfi.AddToMitRefLebenProdukt(expander, ref lebenProdukt, getWertVersicherungsschutzObj,
                                                              setWertInVersicherungsschutz);
            }

            AddGruppeDetailsAngebotKompakt5(expander, lebenProdukt);

            //--------------------button-zeilen-------------------------------
            bool addButtonZeigeBavWaehler = true;
            // In a serial offer the button that opens the occupational-pension selector is hidden.
            if (AufrufAusSerienangebot)
            {
                addButtonZeigeBavWaehler = false;
            }
            BT_ErfassungsfeldInfo buttonZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, addButtonZeigeBavWaehler, TAA.Berechnungsmodus == BT_ST_Berechnungsmodus.Berater);
            if (buttonZeile != null)
            {
                expander.Add(buttonZeile);
            }
            erfassungsfeldInfos.Add(expander);

            BT_ErfassungsfeldInfo debugInfo = GetDebugButtonsFuerKompaktseite();
            if (debugInfo != null)
            {
                erfassungsfeldInfos.Add(debugInfo);
            }

            return erfassungsfeldInfos;
        }

        /// <summary>
        /// Helper groups 1 to 5 all start from the same factory group, GruppeDetailsKunde. Each one
        /// is given its own key ("Teil N") so that the groups can be told apart when values are
        /// read back.
        /// </summary>
        private void AddGruppeDetailsAngebotKompakt1(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            BT_ErfassungsfeldInfo gruppeDetails = BT_LebenEfiFactory.GruppeDetailsKunde;
            gruppeDetails.AnzeigeText += " Teil 1";
            gruppeDetails.Schluessel = "GruppeDetailsKunde";
            HinterbliebenenrenteInProzentEfiHinzufuegen(gruppeDetails, _lebenProdukt);
            // The group is added to the parent only when it has at least one child, so an empty
            // group never reaches the UI. The developer-view handling below still runs even when
            // the group was not added.
            if (gruppeDetails.KindInfos.Count > 0)
            {
                _gruppe.Add(gruppeDetails);
            }
            GruppeNurBeiEntwicklersichtAnzeigen(gruppeDetails, _lebenProdukt, true);
        }

        private void AddGruppeDetailsAngebotKompakt2(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            BT_ErfassungsfeldInfo gruppeDetails = BT_LebenEfiFactory.GruppeDetailsKunde;
            gruppeDetails.AnzeigeText += " Teil 2";
            gruppeDetails.Schluessel = "GruppeDetailsKundeTeilZwei";
            // _lebenProdukt is a local copy of the reference. If the product is replaced inside a
            // call, the caller's variable in GetAngebotErfassungsfelder does not see the new
            // instance.
            TarifstufeEfiHinzufuegen(gruppeDetails, ref _lebenProdukt);
            if (gruppeDetails.KindInfos.Count > 0)
            {
                _gruppe.Add(gruppeDetails);
            }
            GruppeNurBeiEntwicklersichtAnzeigen(gruppeDetails, _lebenProdukt, true);
        }

        private void AddGruppeDetailsAngebotKompakt3(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            BT_ErfassungsfeldInfo gruppeDetails = BT_LebenEfiFactory.GruppeDetailsKunde;
            gruppeDetails.AnzeigeText += " Teil 3";
            gruppeDetails.Schluessel = "GruppeDetailsKundeTeilDrei";
            VorgabeEfiHinzufuegen(gruppeDetails, ref _lebenProdukt);
            if (gruppeDetails.KindInfos.Count > 0)
            {
                _gruppe.Add(gruppeDetails);
            }
            GruppeNurBeiEntwicklersichtAnzeigen(gruppeDetails, _lebenProdukt, true);
        }

        private void AddGruppeDetailsAngebotKompakt4(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            BT_ErfassungsfeldInfo gruppeDetails = BT_LebenEfiFactory.GruppeDetailsKunde;
            gruppeDetails.AnzeigeText += " Teil 4";
            gruppeDetails.Schluessel = "GruppeDetailsKundeTeilVier";
            BT_ErfassungsfeldInfo<string> rentenBeginnEfi = GetRentenbeginnEfi(_lebenProdukt, VoreinstellungenEfiListe);
            if (rentenBeginnEfi != null)
            {
                rentenBeginnEfi.AddToMitRefLebenProdukt(gruppeDetails, ref _lebenProdukt, getWertVersicherungsschutzObj,
                                                        setWertInVersicherungsschutz);
            }
            if (gruppeDetails.KindInfos.Count > 0)
            {
                _gruppe.Add(gruppeDetails);
            }
            GruppeNurBeiEntwicklersichtAnzeigen(gruppeDetails, _lebenProdukt, true);
        }

        private void AddGruppeDetailsAngebotKompakt5(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            var gruppeDetails = BT_LebenEfiFactory.GruppeDetailsKunde;
            gruppeDetails.AnzeigeText += " Teil 5";
            gruppeDetails.Schluessel = "GruppeDetailsKundeTeilFuenf";
            FlexibleAbrufphaseRentenbeginnVersichertBisAlterDauerUndBzdEfiHinzufuegen(gruppeDetails, ref _lebenProdukt);
            RentengarantiezeitEfiHinzufuegen(gruppeDetails, ref _lebenProdukt, VoreinstellungenEfiListe);
            DynamikEfisHinzufuegen(gruppeDetails, ref _lebenProdukt, VoreinstellungenEfiListe, true);

            BT_ErfassungsfeldInfo gruppeUeberschuss = GetGruppeUeberschussInvestmentanlage(ref _lebenProdukt, VoreinstellungenEfiListe, false);
            if (gruppeUeberschuss != null)
            {
                // Only the children of the surplus group are taken over, not the group itself.
                // They appear flat inside part 5.
                gruppeDetails.KindInfos.AddRange(gruppeUeberschuss.KindInfos);
            }

            if (gruppeDetails.KindInfos.Count > 0)
            {
                _gruppe.Add(gruppeDetails);
            }
            GruppeNurBeiEntwicklersichtAnzeigen(gruppeDetails, _lebenProdukt, true);
        }

        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            BT_ErfassungsfeldInfo erfassungsfeldInfo = null;
            try
            {
                switch (_tabSchluessel)
                {
                    case "Allgemein":
                        erfassungsfeldInfo = new BT_ErfassungsfeldInfo
                            {
                                Schluessel = _tabSchluessel,
                                AnzeigeText = "Einstellungen",
                                KindInfos = GetAllgemeinErfassungsfelder(_pruefen)
                            };
                        break;

                    case "Kundenprofil":
                        erfassungsfeldInfo = GetKundenProfilReiterEfi(_pruefen);
                        break;

                    case "Ausgabe":
                        erfassungsfeldInfo = new BT_ErfassungsfeldInfo
                            {
                                Schluessel = _tabSchluessel,
                                AnzeigeText = "Ausgabe",
                                KindInfos = GetAusgabeErfassungsfelder(_pruefen)
                            };
                        break;

                    case "Antrag":
                        erfassungsfeldInfo = new BT_ErfassungsfeldInfo
                            {
                                Schluessel = _tabSchluessel,
                                AnzeigeText = "Antrag",
                                Kennzeichen = BT_Kennzeichen.Enabled,
                                KindInfos = GetAntragErfassungsfelder(_pruefen)
                            };
                        break;

                    case "Gesundheit":
                        erfassungsfeldInfo = new BT_ErfassungsfeldInfo
                            {
                                Schluessel = _tabSchluessel,
                                AnzeigeText = "Gesundheit",
                                KindInfos = GetGesundheitErfassungsfelder(_pruefen)
                            };
                        if (GesundheitsfragenNoetig())
                        {
                            erfassungsfeldInfo.AddKennzeichen(BT_Kennzeichen.Enabled);
                            erfassungsfeldInfo.AddKennzeichen(BT_Kennzeichen.InfoButton);
                        }
                        break;

                    case "Abschluss":
                        erfassungsfeldInfo = new BT_ErfassungsfeldInfo
                            {
                                Schluessel = _tabSchluessel,
                                AnzeigeText = "Abschluss",
                                KindInfos = GetAbschlussErfassungsfelder(_pruefen)
                            };
                        break;

                    default:
                        erfassungsfeldInfo = base.GetTabErfassungsfeld(_tabSchluessel, _pruefen);
                        break;
                }

                // Every known tab key produces an object. A null here can only come from the base
                // class for a key it does not know, and that is reported as an invalid key.
                if (erfassungsfeldInfo == null)
                {
                    throw new ArgumentException(
                        "SYRIVO.Net.BL.LebenOF.Rechner.PrivateRente.GetTabErfassungsfeld: ungültiger _tabSchluessel <" + _tabSchluessel + ">");
                }

                if (Json)
                {
                    erfassungsfeldInfo.AddJsonInfo(true);
                }

                return erfassungsfeldInfo;
            }
            catch (Exception e)
            {
                // Any failure, including the invalid-key ArgumentException above, is wrapped in a
                // BT_Exception with the data-incomplete message. Callers therefore only ever see
                // that one exception type.
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Gdv_Nvg, e), e);
            }
        }

        #endregion GetErfassungFelder

        public override List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> AlleBuzAuspraegungen
        {
            get { return BT_BULeistungsumfangInfo.AlleAuspraegungen(LebenProdukt).ToList(); }
        }

        protected List<IBT_Meldung> AngebotPlusNotwendig()
        {
            var retval = new List<IBT_Meldung>();
            // These checks look at the presets calculator's product and preset data, not at the
            // contract being edited.
            BT_Produkt prod = RechnerFuerVoreinstellungen.LebenProdukt;
            if (prod != null)
            {
                BT_Elementarprodukt hauptVersicherung = prod.GetHauptVersicherung();
                if (hauptVersicherung != null)
                {
                    if (hauptVersicherung.MitversichertePerson != null)
                    {
                        retval.Add(
                            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                                    BT_ST_Meldung.
                                                                                        GanzerTarifAuftragPruefenVertriebswegBeachten,
                                                                                    "Bei Hinterbliebenenrente ist nur der Einstieg mit AngebotPlus möglich."));
                    }
                }
            }

            if (Voreinstellungsdaten.RisikoUndFondsfinder == true)
            {
                String anzeigeText = BT_LebenEfiFactory.VoreinstellungRisikoklassenFondsfinderEfi.AnzeigeText;

                retval.Add(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                            BT_ST_Meldung.
                                                                                GanzerTarifAuftragPruefenVertriebswegBeachten,
                                                                            "Das Feld \"" + anzeigeText +
                                                                            "\" ist aktiv. Daher ist nur der Einstieg mit AngebotPlus möglich."));
            }

            if (Voreinstellungsdaten.BUZ == true && Voreinstellungsdaten.SH == true)
            {
                String anzeigeText = BT_LebenEfiFactory.VoreinstellungBUKombiSchnellHilfeEFI.AnzeigeText;

                retval.Add(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                            BT_ST_Meldung.
                                                                                GanzerTarifAuftragPruefenVertriebswegBeachten,
                                                                            "Das Feld \"" + anzeigeText +
                                                                            "\" ist aktiv. Daher ist nur der Einstieg mit AngebotPlus möglich."));
            }

            if (Voreinstellungsdaten.TA6 == true && Voreinstellungsdaten.BUZ == true)
            {
                String anzeigeText = BT_LebenEfiFactory.VoreinstellungBUKombiKrankenTageGeldEFI.AnzeigeText;

                retval.Add(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                                            BT_ST_Meldung.
                                                                                GanzerTarifAuftragPruefenVertriebswegBeachten,
                                                                            "Das Feld \"" + anzeigeText +
                                                                            "\" ist aktiv. Daher ist nur der Einstieg mit AngebotPlus möglich."));
            }

            // If any condition allows starting only with AngebotPlus, the calculation mode is
            // switched to expert. This happens as a side effect while the settings group is being
            // built.
            if (retval.Count > 0)
            {
                SetzeBerechnungsmodusAufExperte(TAA);
            }

            // The individual messages are merged into one. The caller attaches only the first
            // entry to the entry field.
            MehrereMeldungenZuEinerMeldungUmwandeln(retval);

            return retval;
        }


        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            try
            {
                // A null or empty list returns without doing anything. In that case
                // BT_BasisOF.SetWert below is not called either.
                if ((_erfassungInfos == null) || (_erfassungInfos.Count < 1)) return;

                var didi = new BT_BasisOF(Daten);

                foreach (BT_ErfassungsfeldInfo erfassungInfo in _erfassungInfos)
                {
                    // The parent and child links are set before dispatching, because the setters
                    // navigate through them.
                    erfassungInfo.SetElternKindBeziehung();
                    switch (erfassungInfo.Schluessel)
                    {
                        case "Allgemein":
                            // FirstOrDefault returns null when the tab has no children. This line
                            // then throws a NullReferenceException, which the catch block below
                            // wraps.
                            SetWertTabEinstellungen(erfassungInfo.KindInfos.FirstOrDefault().KindInfos);
                            break;

                        case "Kundenprofil":
                            SetWertTabKundenprofil(erfassungInfo.KindInfos);
                            break;

                        case "AngebotAngebotPlus":
                            // The compact page and AngebotPlus deliver different trees. This
                            // method only interprets the tree that matches the current mode.
                            // The multi-offer program (074) shows the AngebotPlus fields in any mode,
                            // so its tree is read as AngebotPlus too.
                            if (false == TAA.IstAngebotPlus() && false == AufrufAusSerienangebot)
                            {
                                foreach (
                                    BT_ErfassungsfeldInfo efi in erfassungInfo.KindInfos)
                                {
                                    SetWertTabAngebotKompakt(efi.KindInfos);
                                }

                                // The list is searched for a "ButtonWeitereEingaben" field that
                                // has updated children. When one is found, the calculator switches
                                // to expert mode after the compact values have been applied.
                                BT_ErfassungsfeldInfo buttonMusterprodukteAktualisieren =
                                    _erfassungInfos.SucheEfiMitAktualisiertenKindInfos("ButtonWeitereEingaben");
                                if (buttonMusterprodukteAktualisieren != null)
                                {
                                    SetzeBerechnungsmodusAufExperte(TAA);
                                }
                            }
                            else
                            {
                                if (TAA.IstAngebotPlus() || AufrufAusSerienangebot)
                                {
                                    // Personendaten 
                                    BT_ErfassungsfeldInfo personendaten =
                                        erfassungInfo.SucheEindeutigenNachkommen("PersonendatenExpander");
                                    if (personendaten != null)
                                    {
                                        // The personal data is written before the product fields,
                                        // so that age-dependent product setters see the new dates.
                                        SetWertPersonendaten(personendaten.KindInfos);
                                    }

                                    foreach (
                                        BT_ErfassungsfeldInfo efi in erfassungInfo.KindInfos)
                                    {
                                        efi.SetElternKindBeziehung();
                                        SetWertProdukt(efi, LebenProdukt);
                                    }
                                }
                            }

                            break;
                            
                        case "Ausgabe":
                            SetWertTabAusgabe(erfassungInfo.KindInfos.FirstOrDefault().KindInfos);
                            // Application questions are cleaned up after output settings change,
                            // because those settings affect which questions apply.
                            BereinigeAntragsFragen();
                            break;

                        case "Gesundheit":
                            SetWertAntrag(erfassungInfo.KindInfos);
                            break;

                        case "Antrag":
                            SetWertAntrag(erfassungInfo.KindInfos);
                            break;

                        case "Abschluss":
                            base.SetWert(erfassungInfo.KindInfos);
                            break;
                    }
                }

                // Once every tab has been handled, the base data receives the full input list
                // together with the current product.
                didi.SetWert(_erfassungInfos, LebenProdukt);
            }
            catch (Exception ex)
            {
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Gdv_Nvg, ex), ex);
            }
        }

        private void SetWertTabEinstellungen(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1) return;

            foreach (BT_ErfassungsfeldInfo erfassungInfo in _erfassungInfos)
            {
                erfassungInfo.SetElternKindBeziehung();
                switch (erfassungInfo.Schluessel)
                {
                    // Several group keys lead to the same preset handling.
                    case "nld_varx1":
                    case "GruppeBenutzer":
                    case "GruppeVoreinstellungen":
                    {
                        foreach (
                            BT_ErfassungsfeldInfo gruppeInhalt in
                                erfassungInfo.KindInfos)
                        {
                            setWertVoreinstellungen(gruppeInhalt);
                        }
                    }
                        break;
                }
            }
        }

        protected override void setWertVoreinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null)
            {
                return;
            }

            switch (_erfassungInfo.Schluessel)
            {
                case "GruppeProgrammeinstellungen":
                {
                    foreach (BT_ErfassungsfeldInfo efiPro in
                             _erfassungInfo.KindInfos)
                    {
                        SetWertProgrammeinstellungen(efiPro);
                    }
                }
                    break;
                case "GruppeVersicherungsschutz":
                case "GruppeUeberschussbeteiligungInvestmentanlage":
                {
                    VoreinstellungslisteBefuellen(_erfassungInfo);

                    // The preset list is filled before this check. The preset values are therefore
                    // recorded even when the setter is suppressed, and only the write into the
                    // presets product is skipped.
                    if (_erfassungInfo.IstSetterNichtAufrufen())
                    {
                        return;
                    }

                    // Preset values are written into the product of the presets calculator. The
                    // start date is reset to its default before the values are applied, the same
                    // way GetGruppeVoreinstellungen does before building the group.
                    BT_PrivateRenteRechner rThis = RechnerFuerVoreinstellungen;

                    BT_Elementarprodukt hauptVS = rThis.LebenElementarProduktHV;
                    hauptVS.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(hauptVS);

                    BT_Produkt lebenProdukt = rThis.LebenProdukt;
                    foreach (
                        BT_ErfassungsfeldInfo erfassungsInfo in _erfassungInfo.KindInfos)
                    {
                        rThis.setWertInVersicherungsschutz(erfassungsInfo, ref lebenProdukt);
                        rThis.setWertInUeberschussInvest(erfassungsInfo, ref lebenProdukt);
                    }
                    // Any special handling for a product-line change runs after all child values
                    // have been applied. It sees the final state of the group, whatever order the
                    // fields came in.
                    var infoProduktlinie =
                        _erfassungInfo.KindInfos.Find(
                            _efi => _efi.Schluessel == "Produktlinie");
                    if (infoProduktlinie != null)
                    {
                        SonderbehandlungBeiAenderungProduktlinie(infoProduktlinie, lebenProdukt);
                    }
                }
                    break;
                case "GruppeAngebotsausgabe":
                {
                    VoreinstellungslisteBefuellen(_erfassungInfo);

                    BT_PrivateRenteRechner rThis = RechnerFuerVoreinstellungen;
                    foreach (BT_ErfassungsfeldInfo erfassungsInfo in _erfassungInfo.KindInfos)
                    {
                        SetWertFuerAngebotsausgabe(erfassungsInfo, rThis.LebenProdukt, rThis.TAA);
                    }
                }
                    break;
                case "GruppeVoreinstellungVerkaufskonzepte":
                {
                    foreach (
                        BT_ErfassungsfeldInfo gruppeInhalt in
                            _erfassungInfo.KindInfos)
                    {
                        SetWertInVerkaufskonzepte(gruppeInhalt);
                    }
                }
                    break;
                case "GruppeVoreinstellungManuellerRisikozuschlag":
                {
                    foreach (BT_ErfassungsfeldInfo efiZuschlag in _erfassungInfo.KindInfos)
                    {
                        SetWertVoreinstellungenManuellerRisikozuschlag(efiZuschlag);
                    }
                }
                    break;
            }
        }

        protected override void SetWertInVerkaufskonzepte(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null)
            {
                return;
            }

            BT_Produkt lebenProdukt = LebenProdukt;
            if (lebenProdukt == null)
            {
                throw ExceptionArgumentNullLeben("LebenProdukt",
                                                 "setWertInVerkaufskonzepte benötigt ein gültiges BiPRO-Leben-Produkt");
            }

            BT_Elementarprodukt hauptVersicherung = lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
            {
                throw ExceptionArgumentNullLeben("hv",
                                                 "setWertInVerkaufskonzepte benötigt eine gültige Hauptversicherung");
            }

            BT_Person person = VersichertePerson;

            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            switch (_erfassungInfo.Schluessel)
            {
                case "BUKombiMitSchnellHilfeVoreinstellung":
                {
                    bool? wertBool = _erfassungInfo.WertBool();
                    // BUZ is always derived from the two combination flags: it is on exactly when
                    // SH or TA6 is true. For example, SH=false and TA6=true gives BUZ=true.
                    Voreinstellungsdaten.SH = wertBool;
                    Voreinstellungsdaten.BUZ = (Voreinstellungsdaten.SH == true || Voreinstellungsdaten.TA6 == true);

                    if (Voreinstellungsdaten.BUZ == true && false == lebenProdukt.HatArbeitskraftAbsicherung(AlleBuzAuspraegungen, person))
                    {
                        // Riders are only created while the user has not yet been on the product
                        // page. After that, changing the preset no longer alters the contract.
                        if (!WarSchonAufProdukt)
                        {
                            SetAngebotMitBerufseingabe(true, person, hauptVersicherung);
                            BT_ZVS_Buz.ErzeugeBuz(lebenProdukt, person);
                        }

                        if (Voreinstellungsdaten.SH == true)
                        {
                            if (false == lebenProdukt.HatZvsSchnellHilfe(person) && false == WarSchonAufProdukt)
                            {
                                BT_ZVS_SH.ErzeugeSH(lebenProdukt, person, AlleBuzAuspraegungen);
                            }
                        }
                    }
                }
                    break;
                case "BUKombiMitKrankentagegeldVoreinstellung":
                {
                    bool? wertBool = _erfassungInfo.WertBool();
                    Voreinstellungsdaten.TA6 = wertBool;
                    Voreinstellungsdaten.BUZ = (Voreinstellungsdaten.SH == true || Voreinstellungsdaten.TA6 == true);

                    // Sick-pay cover is created only when none is present yet, which prevents
                    // duplicates.
                    if (Voreinstellungsdaten.TA6 == true && false == TAA.HatKrankenVersicherung())
                    {
                        if (!WarSchonAufProdukt)
                        {
                            BT_ZVS_TG6.ErzeugeKrankenTagegeld(TAA, BT_ZVS_TG6.GetTG6TarifID(), person, hauptVersicherung.Beginn_DateTime);
                        }
                    }
                }
                    break;
            }
        }

        private void SetWertTabAngebotKompakt(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1) return;

            BT_Produkt lebenProdukt = LebenProdukt;

            BT_Elementarprodukt hv = lebenProdukt.GetHauptVersicherung();
            foreach (BT_ErfassungsfeldInfo erfassungInfo in _erfassungInfos)
            {
                erfassungInfo.SetElternKindBeziehung();
                switch (erfassungInfo.Schluessel)
                {
                     case "GebDat":
                    {
                        // The person references are passed by ref because the minor handling may
                        // swap or change them before the date of birth is written.
                        BT_Person person = KundeAlsPerson; // KundeAlsPerson kann null-Wert haben
                        BT_Person vp = VersichertePerson; // 'VP' ist abhängig von  'person'
                        SonderbehandlungBeiMinderjaehrigemVP(erfassungInfo, ref vp, ref person);
                        setWertPerson(erfassungInfo, vp);
                        // Follow-up handling of the main insurance comes after the date of birth
                        // has been written, because it depends on the new date.
                        SonderbehandlungBeiAenderungGebDat(erfassungInfo, hv);
                        break;
                    }
                    default:
                        setWertInVersicherungsschutz(erfassungInfo, ref lebenProdukt);
                        break;
                }
            }
        }

        protected void SetWertPersonendaten(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1) return;

            foreach (BT_ErfassungsfeldInfo erfassungInfo in _erfassungInfos)
            {
                erfassungInfo.SetElternKindBeziehung();
                switch (erfassungInfo.Schluessel)
                {
                    case "GruppeVersichertePerson":
                    {
                        //VersichertePerson kann null-Wert haben
                        BT_Person versichertePerson = VersichertePerson;
                        // KundeAlsPerson kann null-Wert haben
                        BT_Person kundeAlsPerson = KundeAlsPerson;
                        foreach (BT_ErfassungsfeldInfo gruppeVP in erfassungInfo.KindInfos)
                        {
                            // The minor check runs again for each child field, using the
                            // references as updated by the previous run.
                            SonderbehandlungBeiMinderjaehrigemVP(gruppeVP, ref versichertePerson, ref kundeAlsPerson);
                            setWertPerson(gruppeVP, versichertePerson);
                        }
                        break;
                    }
                    case "GruppeMitversichertePerson":
                    {
                        foreach (BT_ErfassungsfeldInfo mitVp in erfassungInfo.KindInfos)
                        {
                            setWertPerson(mitVp, MitVersichertePerson);
                        }
                        break;
                    }
                }
            }
        }

        public override List<BT_ErfassungsfeldInfo> GetAllgemeinErfassungsfelder(bool _pruefen)
        {
            List<BT_ErfassungsfeldInfo> erfassungen = BT_BasisOF.GetExpanderListeModulUeberschrift(BT_Basis.GetModul(Daten), false);

            var gruppeBenutzerNeu = BT_BasisOF.GetGruppeBenutzersteuerung();

            gruppeBenutzerNeu.Add(GetGruppeProgrammeinstellungen(_pruefen));

            var efisVoreinsteUeberschrift = new List<BT_ErfassungsfeldInfo> {gruppeBenutzerNeu, GetGruppeVoreinstellungen(_pruefen)};

            // This assumes the module heading list contains at least one expander. If it is empty,
            // FirstOrDefault returns null and the call throws.
            erfassungen.FirstOrDefault().KindInfos.AddRange(efisVoreinsteUeberschrift);

            return erfassungen;
        }

        protected override BT_ErfassungsfeldInfo GetGruppeProgrammeinstellungen(bool _pruefen)
        {
            BT_ErfassungsfeldInfo gruppeProgrammeinstellungenEfi = BT_LebenEfiFactory.GruppeProgrammeinstellungen;

            // Einstieg
            BT_ErfassungsfeldInfo<bool?> einstiegAngebotPlusEFI = BT_LebenEfiFactory.EinstiegAngebotPlusEFI(AktuellerBenutzer, TAA);

            // Einstieg AngebotPlus Notwendig
            List<IBT_Meldung> altorischangebotPlusNotwendig = AngebotPlusNotwendig();

            // AngebotPlusNotwendig never returns null, so the check always passes. If the list is
            // empty, FirstOrDefault passes null to AddMeldung.
            if (altorischangebotPlusNotwendig != null)
            {
                einstiegAngebotPlusEFI.AddMeldung(altorischangebotPlusNotwendig.FirstOrDefault());
            }

            einstiegAngebotPlusEFI.AddTo(gruppeProgrammeinstellungenEfi, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen, true);

            BT_BasisEfiFactory.GetBeratungsbogenVoreinstellungEfi(Daten, AktuellerBenutzer, AktuellerVermittler)
                              .AddTo(gruppeProgrammeinstellungenEfi, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen,
                                     true);

            BT_LebenEfiFactory.GetScanAntraegeVoreinstellungEfi(AktuellerVermittlerEmailadresse, Voreinstellungsdaten, Programmeinstellung)
                              .AddTo(gruppeProgrammeinstellungenEfi, GetWertProgrammeinstellungen, SetWertProgrammeinstellungen,
                                     true);

            BT_LebenEfiFactory.VoreinstellungManuellerRisikozuschlagEFI.AddTo(gruppeProgrammeinstellungenEfi, GetWertVoreinstellungenManuellerRisikozuschlag, SetWertVoreinstellungenManuellerRisikozuschlag, true);
            
            VoreinstellungRisikoklassenFinderEfiHinzufuegen(gruppeProgrammeinstellungenEfi, true);
            BT_BasisOF.FuegeBlockUnvollstaendigeAntragsdatenfuerSchnellerePolicierungHinzu(gruppeProgrammeinstellungenEfi,
                                                                                           Programmeinstellung, TAA);

            return gruppeProgrammeinstellungenEfi;
        }

        protected override BT_ErfassungsfeldInfo GetGruppeVoreinstellungen(bool _pruefen)
        {
            BT_ErfassungsfeldInfo gruppeVoreinstellungen = BT_LebenEfiFactory.GruppeVoreinstellungen;

            // The presets group is built from the separate presets calculator, not from this one.
            // Preset fields therefore read and write that calculator's product and never the
            // contract being edited.
            BT_PrivateRenteRechner rThis = RechnerFuerVoreinstellungen; //ist hier mit Absicht

            BT_Elementarprodukt hauptVS = rThis.LebenElementarProduktHV;
            BT_Produkt produkt = rThis.LebenProdukt;
            // The presets product has its start date set to its default before the coverage group
            // is built. Fields that depend on the start date then see a value derived from the
            // default, not whatever date the product happens to hold.
            hauptVS.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(hauptVS);

            BT_ErfassungsfeldInfo gruppeVersicherungsschutz = rThis.GetGruppeVersicherungsschutz(ref produkt, null, _pruefen);
            if (gruppeVersicherungsschutz != null)
            {
                gruppeVoreinstellungen.Add(gruppeVersicherungsschutz);
            }

            BT_ErfassungsfeldInfo gruppeUeberschussinvestment = rThis.GetGruppeUeberschussInvestmentanlage(ref produkt, null, _pruefen);
            if (gruppeUeberschussinvestment != null)
            {
                gruppeVoreinstellungen.Add(gruppeUeberschussinvestment);
            }

            gruppeVoreinstellungen.Add(getVoreinstellungenVerkaufskonzepte(_pruefen));

            BT_ErfassungsfeldInfo gruppeAngebotsausgabe = GetGruppeAngebotsausgabe(rThis, null, "Allgemein");
            gruppeVoreinstellungen.Add(gruppeAngebotsausgabe);

            BT_ErfassungsfeldInfo zuruecksetzenButton = GetButtonZeileZuruecksetzen();
            if (zuruecksetzenButton != null)
            {
                gruppeVoreinstellungen.Add(zuruecksetzenButton);
            }

            return gruppeVoreinstellungen;
        }

        protected override BT_ErfassungsfeldInfo getVoreinstellungenVerkaufskonzepte(bool _pruefen)
        {
            BT_ErfassungsfeldInfo gruppeVertriebskonzepte = BT_LebenEfiFactory.GruppeVoreinVerkaufsKonzepteEFI;
            BT_PrivateRenteRechner rThis = RechnerFuerVoreinstellungen;

            BT_Voreinstellung vo = Voreinstellungsdaten;
            if (vo != null)
            {
                // The FRV combination is switched off in the presets every time this group is
                // built.
                vo.FRV_Kombi = false;
            }

            BT_ErfassungsfeldInfo<bool?> bUKombiMitSchnellHilfeVoreinstellung = BT_LebenEfiFactory.VoreinstellungBUKombiSchnellHilfeEFI;
            if (bUKombiMitSchnellHilfeVoreinstellung != null)
            {
                // With this right, the preset is forced to false, shown read-only and marked with
                // a message. The user cannot enable it.
                if (BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.L_SHnichtVorbelegen, rThis.AktuellerBenutzer))
                {
                    Voreinstellungsdaten.SH = false;
                    bUKombiMitSchnellHilfeVoreinstellung.StandardWert = false;
                    bUKombiMitSchnellHilfeVoreinstellung.AddMeldung(
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.GanzerTarifAuftragPruefenVertriebswegBeachten, "Voreinstellung in dieser Sonderversion nicht möglich."));
                    bUKombiMitSchnellHilfeVoreinstellung.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
                bUKombiMitSchnellHilfeVoreinstellung.AddTo(gruppeVertriebskonzepte, GetWertVoreinstellungenVerkaufskonzepte, SetWertInVerkaufskonzepte, true);
            }

            // Vorbelegung: BUKombiMitKrankentagegeld
            BT_ErfassungsfeldInfo<bool?> bUKombiMitKrankentagegeldVoreinstellung = BT_LebenEfiFactory.VoreinstellungBUKombiKrankenTageGeldEFI;
            if (bUKombiMitKrankentagegeldVoreinstellung != null)
            {
                if (BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.L_TA6nichtVorbelegen, rThis.AktuellerBenutzer))
                {
                    Voreinstellungsdaten.TA6 = false;
                    bUKombiMitKrankentagegeldVoreinstellung.StandardWert = false;
                    bUKombiMitKrankentagegeldVoreinstellung.AddMeldung(
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.GanzerTarifAuftragPruefenVertriebswegBeachten, "Voreinstellung in dieser Sonderversion nicht möglich."));
                    bUKombiMitKrankentagegeldVoreinstellung.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
                bUKombiMitKrankentagegeldVoreinstellung.AddTo(gruppeVertriebskonzepte, GetWertVoreinstellungenVerkaufskonzepte, SetWertInVerkaufskonzepte, true);
            }
            return gruppeVertriebskonzepte;
        }

        #endregion Angebot/Produkt

        #region AngebotPlus/Antrag

        public override List<BT_ErfassungsfeldInfo> GetAngebotPlusErfassungsfelder(bool _pruefen = false)
        {
            Meldungen.Clear();
            BT_BLAntragLeben.LoescheTechnischeCompassDaten(Antrag);
            var erfassungsfeldInfos = new List<BT_ErfassungsfeldInfo>();
            // From this point on, changing the presets creates no riders on the contract (see
            // SetWertInVerkaufskonzepte).
            WarSchonAufProdukt = true;
            BT_Produkt lebenProdukt = LebenProdukt;
            var expander = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, KundeAlsPerson);
            expander.Add(GetPersonendatenExpander(_pruefen));
            expander.Add(GetGruppeVersicherungsschutz(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen));
            expander.Add(GetGruppeUeberschussInvestmentanlage(ref lebenProdukt, VoreinstellungenEfiListe, _pruefen));


            // Serial offers show neither riders nor top-up payments.
            if (!AufrufAusSerienangebot)
            {
                BT_ErfassungsfeldInfo gruppeZusatzversicherungen = GetGruppeZusatzversicherungen(VersichertePerson, _pruefen);
                if (gruppeZusatzversicherungen != null && gruppeZusatzversicherungen.KindInfos != null && gruppeZusatzversicherungen.KindInfos.Count > 0)
                {
                    expander.Add(gruppeZusatzversicherungen);
                }
            }
            if (!AufrufAusSerienangebot)
            {
                var zuzahlungenOF = new BT_ZuzahlungenOF(lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                expander.Add(zuzahlungenOF.GetGruppeZuzahlungen(_pruefen));
            }
            FuegeGruppeManuellerRisikozuschlagHinzu(lebenProdukt, VersichertePerson, expander, _pruefen);

            erfassungsfeldInfos.Add(expander);

            //--------------------button-zeilen-------------------------------
            BT_ErfassungsfeldInfo buttonZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, !AufrufAusSerienangebot, false);
            if (buttonZeile != null)
            {
                expander.Add(buttonZeile);
            }

            BT_ErfassungsfeldInfo debugInfo = GetDebugButtonsFuerAngebotPlusReiter();
            if (debugInfo != null)
            {
                erfassungsfeldInfos.Add(debugInfo);
            }

            return erfassungsfeldInfos;
        }

        private BT_ErfassungsfeldInfo GetPersonendatenExpander(bool _pruefen)
        {
            BT_ErfassungsfeldInfo expanderPersonendaten = BT_LebenEfiFactory.PersonendatenExpander;
            expanderPersonendaten.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
            expanderPersonendaten.Add(GetGruppeVersichertePerson(_pruefen));

            BT_ErfassungsfeldInfo gruppeMitversichertePerson = GetGruppeMitversichertePerson(_pruefen);
            if (gruppeMitversichertePerson != null)
            {
                expanderPersonendaten.Add(gruppeMitversichertePerson);
            }

            BT_ErfassungsfeldInfo debugInfo = GetDebugButtonsFuerEinstellungenAngebotPlus();
            if (debugInfo != null)
            {
                expanderPersonendaten.Add(debugInfo);
            }
            return expanderPersonendaten;
        }

        protected override BT_ErfassungsfeldInfo GetGruppeVersichertePerson(bool _pruefen)
        {
            BT_Elementarprodukt hauptVersicherung = LebenElementarProduktHV;
            BT_Person versichertePerson = VersichertePerson;
            BT_ErfassungsfeldInfo gruppeVersichertePerson = BT_LebenEfiFactory.GetGruppeVersichertePersonEFI(versichertePerson);
            GeburtsdatumEfiHinzufuegen(gruppeVersichertePerson, versichertePerson);
            BerufsstandEfiHinzufuegen(gruppeVersichertePerson, versichertePerson);
            AusgebuebteTaetigkeitEfiHinzufuegen(gruppeVersichertePerson, versichertePerson, VerkaufsProdukt, AktuellerBenutzer, null, false, _pruefen);
            BlockWeitereBerufsangabenHinzufuegen(gruppeVersichertePerson, LebenProdukt, versichertePerson, _pruefen, true);

            BT_ErfassungsfeldInfo<bool?> hinterbliebenSchutzEfi = BT_LebenEfiFactory.HinterbliebenenSchutzEfi;

            bool einschraenkungErlaubt = false;
            BT_Versicherungsnehmer vn = TAA.Versicherungsnehmer;
            if (TAA.SollEntsprechendDerRisikoklasseEingeschraenktWerden())
            {
                if (vn.RisikoklasseAusgewaehlt.HasValue)
                {
                    einschraenkungErlaubt = true;
                }
            }

            // In a serial offer, under this tariff restriction, or under a risk-class restriction
            // with a class selected, survivor cover is turned off and the field is locked.
            if (AufrufAusSerienangebot || IstTarifVorhanden(BT_Tarifezugriff.L_KeinePrivatRenteHinterbliebenenrente) || einschraenkungErlaubt)
            {
                SetHinterbliebenschutz(hauptVersicherung, false, true);
                hinterbliebenSchutzEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }
            else
            {
                hinterbliebenSchutzEfi.AddHinweis("Nur im Rahmen einer sofortbeginnenden Rentenversicherung möglich!");
            }

            hinterbliebenSchutzEfi.AddTo(gruppeVersichertePerson, versichertePerson, getWertPersonObj, setWertPersonObj, false);

            return gruppeVersichertePerson;
        }

        private BT_ErfassungsfeldInfo GetGruppeMitversichertePerson(bool _pruefen)
        {
            // The co-insured person group exists only when the main insurance is a pension with
            // survivor provision. Otherwise it returns null and the caller adds nothing.
            var renteDerHV = LebenElementarProduktHV as BT_Rente;
            if (renteDerHV != null)
            {
                if (renteDerHV.Hinterbliebenenversorgung != null)
                {
                    BT_ErfassungsfeldInfo gruppeMitversichertePerson = BT_LebenEfiFactory.GruppeMitversichertePersonEFI;
                    BT_Person mitversichertePerson = MitVersichertePerson;
                    GeburtsdatumEfiHinzufuegen(gruppeMitversichertePerson, mitversichertePerson);
                    return gruppeMitversichertePerson;
                }
            }
            return null;
        }

        #endregion AngebotPlus/Antrag

        public override List<BT_ErfassungsfeldInfo> GetProduktErfassungsfelder(bool _pruefen = false)
        {
            return GetAngebotPlusErfassungsfelder(_pruefen);
        }

        protected BT_ErfassungsfeldInfo GetGruppeVersicherungsschutz(ref BT_Produkt _lebenProdukt,
                                                                     List<BT_ErfassungsfeldInfo> _voreinstellungenEfiListe,
                                                                     bool _pruefen)
        {
            BT_ErfassungsfeldInfo gruppeVersicherungsschutzEfi = BT_LebenEfiFactory.GetGruppeVersicherungsschutzEfi();

            BT_Person person = VersichertePerson;
            GesellschaftEfiHinzufuegen(gruppeVersicherungsschutzEfi, _lebenProdukt, _voreinstellungenEfiListe);

            BT_ErfassungsfeldInfo<DateTime?> versicherungsbeginnEfi = GetVersicherungsbeginnEFI(_lebenProdukt);
            if (versicherungsbeginnEfi != null)
            {
                versicherungsbeginnEfi.AddToMitRefLebenProdukt(gruppeVersicherungsschutzEfi, ref _lebenProdukt,
                                                               getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }
            ProduktauswahlGemaessRisikoklasseEfiHinzufuegen(gruppeVersicherungsschutzEfi, _lebenProdukt, TAA.Versicherungsnehmer);
            PflegeOptionEfiHinzufuegen(gruppeVersicherungsschutzEfi, ref _lebenProdukt, _voreinstellungenEfiListe);
            BT_ErfassungsfeldInfo<string> produktlinieEfi = GetProduktlinieEfi(_lebenProdukt, _voreinstellungenEfiListe, Voreinstellungsdaten);
            if (produktlinieEfi != null)
            {
                produktlinieEfi.AddToMitRefLebenProdukt(gruppeVersicherungsschutzEfi, ref _lebenProdukt, getWertVersicherungsschutzObj,
                                                        setWertInVersicherungsschutz);
            }
            VorgabeGarantierteErlebensfallleistungEfiHinzufuegen(gruppeVersicherungsschutzEfi, _lebenProdukt,
                                                                 _voreinstellungenEfiListe);
            BeitragsgarantieStufeEfiHinzufuegen(gruppeVersicherungsschutzEfi, _lebenProdukt, _voreinstellungenEfiListe);

            BT_ErfassungsfeldInfo<string> todesfallschutzEfi = GetTodesfallschutzEfi(_lebenProdukt, _voreinstellungenEfiListe);
            if (todesfallschutzEfi != null)
            {
                todesfallschutzEfi.AddToMitRefLebenProdukt(gruppeVersicherungsschutzEfi, ref _lebenProdukt, getWertVersicherungsschutzObj,
                                                           setWertInVersicherungsschutz);
            }
            HinterbliebenenrenteInProzentEfiHinzufuegen(gruppeVersicherungsschutzEfi, _lebenProdukt);


            BT_ErfassungsfeldInfo<string> todesfallLeistungEfi = GetTodesfallleistungEfi(_lebenProdukt);
            if (todesfallLeistungEfi != null)
            {
                todesfallLeistungEfi.AddToMitRefLebenProdukt(gruppeVersicherungsschutzEfi, ref _lebenProdukt,
                                                             getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }
            BT_ErfassungsfeldInfo<string> hoeheTodesfallLeistungEfi = GetHoeheTodesfallLeistungEfi(_lebenProdukt, AktuellerBenutzer,
                                                                                                   VoreinstellungenEfiListe);
            if (hoeheTodesfallLeistungEfi != null)
            {
                hoeheTodesfallLeistungEfi.AddToMitRefLebenProdukt(gruppeVersicherungsschutzEfi, ref _lebenProdukt,
                                                                  getWertVersicherungsschutzObj, setWertInVersicherungsschutz);
            }
            StufeTodesfallsummeEfiHinzufuegen(gruppeVersicherungsschutzEfi, ref _lebenProdukt);

            TarifstufeEfiHinzufuegen(gruppeVersicherungsschutzEfi, ref _lebenProdukt);

            ZahlweiseEfiHinzufuegen(gruppeVersicherungsschutzEfi, ref _lebenProdukt, _voreinstellungenEfiListe);
            VorgabeEfiHinzufuegen(gruppeVersicherungsschutzEfi, ref _lebenProdukt);
            VorgabeWertEfiHinzufuegen(gruppeVersicherungsschutzEfi, ref _lebenProdukt, _pruefen, null, false);
            BeitragsdepotEfisHinzufuegen(gruppeVersicherungsschutzEfi, ref _lebenProdukt);
            if(!AufrufAusSerienangebot) {
                EintrittsalterVPEfiHinzufuegen(gruppeVersicherungsschutzEfi, _lebenProdukt);
                EintrittsalterMVPEfiHinzufuegen(gruppeVersicherungsschutzEfi, _lebenProdukt);
            }
            FlexibleAbrufphaseRentenbeginnVersichertBisAlterDauerUndBzdEfiHinzufuegen(gruppeVersicherungsschutzEfi, ref _lebenProdukt);
            RentengarantiezeitEfiHinzufuegen(gruppeVersicherungsschutzEfi, ref _lebenProdukt, _voreinstellungenEfiListe);
            DynamikEfisHinzufuegen(gruppeVersicherungsschutzEfi, ref _lebenProdukt, _voreinstellungenEfiListe);

            BT_ErfassungsfeldInfo<bool?> buzjnEfi = BT_LebenEfiFactory.BUZJNEfi;

            var buzJNMeldungen = new List<IBT_Meldung>();
            // If BUZ is not allowed, any existing BUZ rider is deleted and the field is set to
            // display only, defaulting to false.
            if (!BuzErlaubtFuerErfassung(_lebenProdukt, person, buzJNMeldungen))
            {
                buzjnEfi.AddNurAnzeigeUndKeinSetter();
                buzjnEfi.PflichtFeld = false;
                buzjnEfi.StandardWert = false;
                BT_ZVS_Buz.LoescheBuz(_lebenProdukt, person);
            }

            if (buzJNMeldungen.Count() > 0)
            {
                buzjnEfi.AddMeldung(buzJNMeldungen.FirstOrDefault());
            }

            // The BUZ yes/no field is shown only in preset mode, and never in a serial offer.
            if (false == AufrufAusSerienangebot && IstVoreinstellungBl)
            {
                buzjnEfi.AddToMitRefLebenProdukt(gruppeVersicherungsschutzEfi, ref _lebenProdukt, getWertVersicherungsschutzObj,
                                                 setWertInVersicherungsschutz);
            }

            MeldungZuGesellschaftEfiHinzufuegen(gruppeVersicherungsschutzEfi, _lebenProdukt);

            return gruppeVersicherungsschutzEfi;
        }

        protected internal override BT_ErfassungsfeldInfo GetGruppeZusatzversicherungen(BT_Person _person, bool _pruefen)
        {
            BT_Produkt lebenProdukt = LebenProdukt;
            if (_person == null || lebenProdukt == null)
            {
                return null;
            }

            BT_Elementarprodukt hauptVersicherung = lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
            {
                return null;
            }

            List<BT_AuswahlEintrag<string>> zvsErlaubt = BT_ZVSInfo.ZVSErlaubt(lebenProdukt, TarifBegrenzungen,
                                                                               BT_LebenBasis.GetPersonEnumZuEp(lebenProdukt,
                                                                                                               hauptVersicherung));


            bool buzMoeglich = lebenProdukt.HatArbeitskraftAbsicherung(AlleBuzAuspraegungen, _person);
            var gruppeZusatzAb = BT_LebenEfiFactory.GruppeZusaetzlicheAbsicherung;
            if (buzMoeglich)
            {
                gruppeZusatzAb.Add(GetGruppeAbsicherungArbeitskraft(_person, lebenProdukt, zvsErlaubt));
            }
            else
            {
                // Without work-capacity cover, the quick-help and sick-pay riders are removed as
                // well, because they depend on it.
                BT_ZVS_SH.LoescheSH(lebenProdukt, _person);
                BT_ZVS_TG6.LoescheKrankenTagegeld(TAA);
            }

            var gruppeWeitereZvs = BT_LebenEfiFactory.GruppeWeitereZusatzversicherungenEFI;

            if (BT_ZVSInfo.AnlageUeberschuesseZVSErlaubt(lebenProdukt, _person))
            {
                gruppeWeitereZvs.Add(GetGruppeUeberschussinvestFuerWeitereZvs(lebenProdukt, _person));
            }
            else
            {
                // When surplus investment is not allowed, the value is reset to an empty string.
                // Old data therefore does not stay on the rider.
                BT_WeitereZvsBasis.SetAnlageUeberschuesse(string.Empty, lebenProdukt, _person);
            }

            if (gruppeWeitereZvs.KindInfos != null && gruppeWeitereZvs.KindInfos.Count > 0)
            {
                gruppeZusatzAb.Add(gruppeWeitereZvs);
            }

            return gruppeZusatzAb;
        }


        protected override void VorgabeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _produkt)
        {
            // In preset mode no contribution target type is offered.
            if (IstVoreinstellungBl)
            {
                return;
            }

            if (_produkt == null)
            {
                return;
            }

            IEnumerable<BT_AuswahlEintrag<string>> vorgabelist =
                BT_VorgabeArtInfo.VorgabeListeLebenPrivateRente(_produkt, BeitragsdepotErlaubt(_produkt));

            if (vorgabelist.Any())
            {
                BT_ErfassungsfeldInfo<string> efiVorgabeart = BT_ErfassungsfeldFabrik.InfoComboBoxUpdate("VorgabeArt",
                                                                                                          "Vorgabe",
                                                                                                          vorgabelist.ToList());

                if (AufrufAusSerienangebot)
                {
                    // A serial offer always uses gross contribution as the target, and it cannot
                    // be changed.
                    efiVorgabeart.StandardWert = BT_VorgabeArtInfo.BruttoBeitrag.Schluessel;
                    efiVorgabeart.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                efiVorgabeart.AddTo(_gruppe, _produkt, getWertVersicherungsschutzObj, vorgabelist.FirstOrDefault().Schluessel,
                                    setWertInVersicherungsschutzObj, false);
            }
            else
            {
                // When no target type is available, the product is reset with an empty key.
                BT_VorgabeArtInfo.FuelleBipro(string.Empty, _produkt);
            }
        }

        protected void StufeTodesfallsummeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _produkt)
        {
            if (_produkt == null)
            {
                return;
            }

            BT_Elementarprodukt hauptVersicherung = _produkt.GetHauptVersicherung();
            if (hauptVersicherung == null)
            {
                return;
            }

            var st = new BT_StufeHV(_produkt);

            if (st.StufeTodesfallsummeErlaubt())
            {
                StufeTodesfallsummeEfiHinzufuegen(_gruppe, _produkt);
            }
            else
            {
                // The death benefit amount is reset only when neither the level nor the amount is
                // allowed.
                if (!st.HoeheTodesfallleistungErlaubt())
                {
                    BT_HoeheTodesfallLeistungInfo.FuelleBipro(null, hauptVersicherung);
                }
            }
        }

        protected void FlexibleAbrufphaseRentenbeginnVersichertBisAlterDauerUndBzdEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, ref BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
            {
                return;
            }

            if (BT_EndalterDauerHV.EndalterDauerErlaubt(hauptVersicherung))
            {
                BT_ErfassungsfeldInfo<string> rentenbeginnEfi = GetRentenbeginnEfi(_lebenProdukt, VoreinstellungenEfiListe);
                if (rentenbeginnEfi != null)
                {
                    // In serial offers and portfolio actions, the pension start is fixed to a full
                    // year and locked. The variant without a full date write is used when no date
                    // of birth is available.
                    if (AufrufAusSerienangebot || AufrufAusBestandsaktion)
                    {
                        if (VersichertePerson == null || !VersichertePerson.Geburtsdatum_DateTime.HasValue)
                        {
                            BT_RentenbeginnInfo.FuelleBipro(
                                BT_RentenbeginnInfo.Ganzjaehrig.Schluessel, _lebenProdukt, VersichertePerson,
                                BT_LebenBasis.AktualisiereAblauf, AktualisiereEndalterDerHV,
                                AktualisiereEndalterFuerElementarprodukt);
                        }
                        else
                        {
                            SetzeRentenbeginn(BT_RentenbeginnInfo.Ganzjaehrig.Schluessel, _lebenProdukt, VersichertePerson);
                        }

                        rentenbeginnEfi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }

                    rentenbeginnEfi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj,
                                                            setWertInVersicherungsschutz);
                }

                BT_ErfassungsfeldInfo<int?> versichertBisAlterEfi = GetVersichertBisAlterEfi(_lebenProdukt, VoreinstellungenEfiListe);
                if (versichertBisAlterEfi != null)
                {
                    versichertBisAlterEfi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj,
                                                                  setWertInVersicherungsschutz);
                }
                if (!AufrufAusSerienangebot)
                {
                    BT_ErfassungsfeldInfo<int?> dauerEfi = GetDauerEfi(_lebenProdukt);
                    if (dauerEfi != null)
                    {
                        dauerEfi.AddToMitRefLebenProdukt(_gruppe, ref _lebenProdukt, getWertVersicherungsschutzObj,
                                                         setWertInVersicherungsschutz);
                    }
                }
                if (!AufrufAusSerienangebot)
                {
                    BeitragszahlungsdauerEfisHinzufuegen(_gruppe, ref _lebenProdukt);
                }
            }
            else
            {
                // Without end-age or duration entry, the flexible drawdown phase, end age,
                // duration and contribution period are all reset, and the pension start falls back
                // to full-year.
                BT_FlexibleAbrufphase.FuelleBiPro(null, hauptVersicherung);
                BT_RentenbeginnInfo.FuelleBipro(BT_RentenbeginnInfo.Ganzjaehrig.Schluessel, _lebenProdukt,
                                                VersichertePerson, BT_LebenBasis.AktualisiereAblauf,
                                                AktualisiereEndalterDerHV,
                                                AktualisiereEndalterFuerElementarprodukt);

                AktualisiereEndalterDerHV(null, _lebenProdukt);
                AktualisiereDauer(null, null, _lebenProdukt);
                BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_lebenProdukt, null, null);
            }
        }

        /// <summary>
        /// This overload attaches the field unconditionally. The checks are done by the ref
        /// overload above, which calls this one.
        /// </summary>
        protected void StufeTodesfallsummeEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _produkt)
        {
            BT_ErfassungsfeldInfo<string> stufeTodesfallsummeEfi =
                BT_LebenEfiFactory.StufeTodesfallSummeEfi(_produkt);
            stufeTodesfallsummeEfi.AddToMitRefLebenProdukt(_gruppe, ref _produkt, getWertVersicherungsschutzObj,
                                                           stufeTodesfallsummeEfi.StandardWert,
                                                           setWertInVersicherungsschutz, false);
        }

        public BT_PrivateRenteRechner RechnerFuerVoreinstellungen
        {
            get
            {
                // The presets calculator is created once, on first use, and kept for the lifetime
                // of this calculator. It is flagged IstVoreinstellungBl so that it builds its own
                // field trees in preset mode. For example, VorgabeEfiHinzufuegen returns early in
                // that mode, and the BUZ yes/no field is only added there.
                if (m_rechnerFuerVoreinstellungen == null)
                {
                    m_rechnerFuerVoreinstellungen = BT_LebenFactory.CreatePrivateRente();
                    m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = true;
                }

                // The user is copied over again on every access, not only when the calculator is
                // created. This keeps rights checks on the presets calculator in step with the
                // current user if that user changes after creation.
                m_rechnerFuerVoreinstellungen.AktuellerBenutzer = AktuellerBenutzer;
                return m_rechnerFuerVoreinstellungen;
            }
        }

        public BT_PrivateRenteRechner(BT_TAA _taa)
            : base(_taa)
        {
            // The module name is set on the contract data and used as the logging application, so
            // that log entries are attributed to this product.
            _taa.Modulname = Modul.LV_PrivatRente.ToString();
            Log4BT.Applikation = _taa.Modulname;
        }
    }
}
