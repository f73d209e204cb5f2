/*
 * Builds the nested input-field tree for the income and expense part of an analysis and writes
 * entered pension values back to the customer, partner and contract data. AddEfisEinnahmenAusgaben
 * creates one income expander and one expense expander per person. The income side branches by
 * employment status into gross and net fields, an optional external pay calculation, tax class
 * defaults, public-service fields and a health insurance expander. SetWertVersorgungen walks the
 * children of a submitted group and routes each one by its key to wish setters, contract creation
 * or per-contract setters. Building the fields also changes data: it can create tax records, set a
 * default tax class, run a net calculation and add a planned private health contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.AngestellteOed;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Schnittstellenimplementierung

        /// <summary>
        /// Applies the children of a submitted group to the data model by key. New contracts always
        /// go into the customer's analysis data, which is fetched or created once before the loop.
        /// Existing contracts are matched only when the group key is GrpPrivateVersorgung; in any
        /// other group, GrpBestehenderVertrag entries find no contract and are skipped.
        /// </summary>
        internal void SetWertVersorgungen(BT_ErfassungsfeldInfo expander)
        {
            var vertragVerwaltungen = new List<BT_VertragVerwaltung>();
            var person = KundeAlsPerson;
            var analysePartnerDaten = person.GetAnalysePartnerDaten();
            // The customer's analysis data is created here when missing, so a later
            // VertragVorhanden or WeitereEingabe entry has a contract list to add to.
            if (analysePartnerDaten == null)
            {
                analysePartnerDaten = NeueAnalysePartnerDatenKunde();
            }

            foreach (var efi in expander.KindInfos)
            {
                if (efi.Schluessel == "VorgabeArt")
                {
                    SetRentenVorgabeart(efi, person);

                    if (EhegatteBzwLebenspartner != null)
                    {
                        SetRentenVorgabeart(efi, EhegatteBzwLebenspartner);
                    }
                    continue;
                }

                if (efi.Schluessel == "VorgabeRente")
                {
                    // An empty field is stored as a monthly life-annuity wish of 0 rather than
                    // being skipped.
                    var wert = BT_DMSchnittstelleErweiterungen.WertDezimal(efi) ?? 0m;
                    SetWunsch(person, BT_ST_Versorgungsart.Leibrente, wert,
                              BT_ST_Zahlungsweise.Monatlich_8);
                }
                else if (efi.Schluessel == "VorgabeRentePartner")
                {
                    var wert = BT_DMSchnittstelleErweiterungen.WertDezimal(efi) ?? 0m;
                    SetWunsch(EhegatteBzwLebenspartner, BT_ST_Versorgungsart.Leibrente, wert,
                              BT_ST_Zahlungsweise.Monatlich_8);
                }
                else if (efi.Schluessel == "VertragVorhanden")
                {
                    // WertBool returns a nullable bool, so only an explicit true adds a contract;
                    // false and null do nothing.
                    if (BT_DMSchnittstelleErweiterungen.WertBool(efi) == true)
                        this.SetWertVersorgungNeuenVertragHinzufuegen(expander, efi, analysePartnerDaten);
                }
                else if (efi.Schluessel.Contains("GrpBestehenderVertrag"))
                {
                    BT_BestehenderVertrag vertrag = null;
                    // The index that GetSchluesselIndex reads from the key is compared with each
                    // contract's NummerImVersicherungscheck, the number
                    // SetWertVersorgungNeuenVertragHinzufuegen assigns when it creates a contract.
                    var vertragIdx = GetSchluesselIndex(efi, "GrpBestehenderVertrag");

                    if (expander.Schluessel == "GrpPrivateVersorgung")
                    {
                        vertrag = GetVertraege().FirstOrDefault(x => x.NummerImVersicherungscheck == vertragIdx);
                        // person now holds the contract's insured person and keeps that value for
                        // the rest of the loop, so later VorgabeRente entries in the same group
                        // target that person instead of the customer.
                        person = this.GetVersichertePersonVersicherungscheck(vertrag);
                    }

                    if (vertrag != null)
                    {
                        // A deletion flag only queues the contract; its child entries are not
                        // applied.
                        if (BT_DMSchnittstelleErweiterungen.IstDatenLoeschen(efi))
                        {
                            vertragVerwaltungen.Add(new BT_VertragVerwaltung(person, vertrag, true));
                        }
                        else
                        {
                            foreach (var unter in efi.KindInfos)
                            {
                                if (unter.Schluessel == "WeitereEingabe")
                                {
                                    if (BT_DMSchnittstelleErweiterungen.WertBool(unter) == true)
                                        SetWertVersorgungNeuenVertragHinzufuegen(expander, efi, analysePartnerDaten);
                                }
                                else
                                {
                                    // Every other child entry is applied to this contract and its
                                    // insured person through a new parameter object.
                                    SetWertBestehenderVertrag(unter, new BT_Analyseparameter { Vertrag = vertrag, Person = person });
                                }
                            }
                        }
                    }
                }
            }

            // Deletion runs only after the loop has visited every child entry, so the contract
            // list is not changed while the remaining entries are still being applied. Every
            // contract marked for deletion is removed.
            foreach (var vertragVerwaltung in vertragVerwaltungen)
            {
                vertragVerwaltung.LoescheVertag(Daten);
            }
        }

        /// <summary>
        /// Creates an empty private pension contract with one life-annuity benefit block and
        /// appends it to analyseKunde. Any other group key creates no contract, but its expander
        /// key still goes to AddAufzuklappenderExpander.
        /// </summary>
        private void SetWertVersorgungNeuenVertragHinzufuegen(BT_ErfassungsfeldInfo expander, 
            BT_ErfassungsfeldInfo efi, 
            BT_AnalysePartnerDaten analyseKunde)
        {
            if (expander.Schluessel == "GrpPrivateVersorgung")
            {
                var vertrag = new BT_LebenVertrag();
                var leistungsbaustein = new BT_Leistungsbaustein {ArtID = BT_ST_Versorgungsart.Leibrente};
                vertrag.Leistung.Add(leistungsbaustein);
                // The number is computed from the current contracts before the new one is added.
                // On the next submit it links the contract to its GrpBestehenderVertrag entry.
                vertrag.NummerImVersicherungscheck = BT_VertragVerwaltung.BestimmeNaechsteNummerImVersicherungscheck(
                    GetVertraege());
                analyseKunde.BestehenderVertrag.Add(vertrag);
            }

            AddAufzuklappenderExpander(expander.Schluessel);
        }

        /// <summary>
        /// Handles a single entry the way the VorgabeArt and VorgabeRente branches of
        /// SetWertVersorgungen do, but takes the person from the BT_Analyseparameter passed as
        /// bipro. Any other key or parameter type is ignored.
        /// </summary>
        private void SetWertGewuenschteAltersrente(BT_ErfassungsfeldInfo efi, object bipro)
        {
            if (efi.Schluessel == "VorgabeArt")
            {
                SetRentenVorgabeart(efi, KundeAlsPerson);

                if (EhegatteBzwLebenspartner != null)
                {
                    SetRentenVorgabeart(efi, EhegatteBzwLebenspartner);
                }
            }
            else if (efi.Schluessel == "VorgabeRente")
            {
                var parameter = bipro as BT_Analyseparameter;
                if (parameter != null)
                {
                    var person = parameter.Person;
                    // There is no fallback to 0 here: WertDezimal must return a value, because
                    // .Value on an empty nullable throws InvalidOperationException.
                    SetWunsch(person, BT_ST_Versorgungsart.Leibrente,
                              BT_DMSchnittstelleErweiterungen.WertDezimal(efi).Value, BT_ST_Zahlungsweise.Monatlich_8);
                }
            }
        }

        #endregion


        #region Einnahmen / Ausgaben

        /// <summary>
        /// Returns the root group EinnahmenAusgaben with an income subgroup and an expense
        /// subgroup, each holding a customer expander and a partner expander. pruefen is passed
        /// only to the income expanders.
        /// </summary>
        public BT_ErfassungsfeldInfo AddEfisEinnahmenAusgaben(bool pruefen)
        {
            var kunde = KundeAlsPerson;
            var partner = EhegatteBzwLebenspartner;

            var gruppeEinnahmenAusgaben = new BT_ErfassungsfeldInfo("EinnahmenAusgaben");

            BT_ErfassungsfeldInfo gruppeEinkommen = new BT_ErfassungsfeldInfo
                ("GrpEinkommenssituation", "Einkommenssituation");
            gruppeEinnahmenAusgaben.Add(gruppeEinkommen);
            gruppeEinkommen.Add(GetExpanderEinkommen(kunde, pruefen));
            // Without a partner, GetExpanderEinkommen returns null, and that null is what is added
            // to the group.
            gruppeEinkommen.Add(GetExpanderEinkommen(partner, pruefen));

            BT_ErfassungsfeldInfo gruppeAusgaben = new BT_ErfassungsfeldInfo
                ("GrpAusgabensituation", "Ausgabensituation");
            gruppeEinnahmenAusgaben.Add(gruppeAusgaben);
            gruppeAusgaben.Add(GetExpanderAusgaben(kunde));
            gruppeAusgaben.Add(GetExpanderAusgaben(partner));

            var btnZeile = GetBiproButtonZeile();
            if (btnZeile != null)
            {
                btnZeile.AddTo(gruppeEinnahmenAusgaben);
            }

            if (pruefen)
            {
                // Partner expenses are appended to a copy of the customer's list, so neither
                // party's data changes.
                var lstAusgabe = AnalysePartnerDatenKunde.Ausgabe.ToList();
                if (AnalysePartnerDatenLebensEhepartner != null
                    && AnalysePartnerDatenLebensEhepartner.Ausgabe != null)
                {
                    lstAusgabe.AddRange(AnalysePartnerDatenLebensEhepartner.Ausgabe);
                }
                // Entries without a value are removed from the copy only; the people's own expense
                // lists keep them.
                if (lstAusgabe.Any())
                {
                    lstAusgabe.RemoveAll(x => !x.Wert.HasValue);
                }
            }

            return gruppeEinnahmenAusgaben;
        }



        #region Einnahmen

        /// <summary>
        /// Returns null when the person is missing. Any person other than KundeAlsPerson gets the
        /// partner key and label, for example GrpGehaltPartner.
        /// </summary>
        private BT_ErfassungsfeldInfo GetExpanderEinkommen(BT_Person person, bool pruefen)
        {
            if (person == null)
            {
                return null;
            }

            BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo();
            if (person == KundeAlsPerson)
            {
                efi.Schluessel = "GrpGehaltKunde";
                efi.AnzeigeText = GetAnzeigenameDerPerson(person, "Kunde");
            }
            else
            {
                efi.Schluessel = "GrpGehaltPartner";
                efi.AnzeigeText = GetAnzeigenameDerPerson(person, "Partner");
            }

            if (person.IstBeamter())
            {
                var gruppeBesoldung = BT_BeamtenEfis.GetGruppeBesoldung(person, pruefen, true);
                // die Unterinfos aus der Besoldungsgruppe übernehmen, damit
                // die ebenfalls auf und zugeklappt werden können
                efi.KindInfos.AddRange(gruppeBesoldung.KindInfos);
            }

            // Civil-servant pay fields come first, and the general income fields are appended
            // after them in the same expander.
            AddEfisEinkommensituation(efi, person);

            return efi;
        }

        /// <summary>
        /// Employed people with a known occupation status get gross, net, salary count, tax class,
        /// church tax and employer VWL fields plus a net calculation. The self-employed get only
        /// the net fields, and anyone else gets neither. Every person gets other income and health
        /// insurance fields; public-service pay fields are added only where IstOeffentlicherDienst
        /// holds.
        /// </summary>
        private void AddEfisEinkommensituation(BT_ErfassungsfeldInfo efiGruppeEinkommenssituation, BT_Person person)
        {
            BT_PersonArt? personArt = default(BT_PersonArt?);
            if (person == KundeAlsPerson)
            {
                personArt = BT_PersonArt.Kunde;
            }
            else
            {
                personArt = BT_PersonArt.Partner;
            }

            // Bruttogehalt
            if (person.IstSelbststaendig() == false
                && person.IstNichtErwerbstaetig() == false
                && person.Berufstaetigkeit != null
                && person.Berufstaetigkeit.StellungImBeruf != null)
            {
                // hatKinder only changes which tax classes are offered; it is true when
                // AnzahlKinder is at least 1.
                bool? hatKinder = false;
                if (AnzahlKinder > 0)
                {
                    hatKinder = true;
                }

                // Makes sure a tax record with a monthly view exists before the fields read it. An
                // existing record only gets the monthly view set when that value is missing.
                if (person.Einkommenssteuer == null)
                {
                    person.Einkommenssteuer = new BT_Einkommenssteuer
                                              { Betrachtungsweise = BT_ST_Zahlungsweise.Monatlich_8 };
                }
                if (person.Einkommenssteuer.Betrachtungsweise == null)
                {
                    person.Einkommenssteuer.Betrachtungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                }



                // Die Besoldungsdaten an Brainforce senden & Nettoberechnung anstossen
                IBT_Meldung brainForceMldg = null;
                // Sollen die Beamtendaten an BrainForce geschickt werden?
                if (person.IstBeamter() && BT_BeamtenPruefung.DatenFuerBrainForceRechnungBelegt(person)
                    && (SindBeamtendatenGeaendert || (person.GetBruttoMtlOhneVwl() ?? 0m) == 0))
                {
                    // The external pay calculation runs only for civil servants whose data is
                    // complete enough. It also needs changed data or no known monthly gross
                    // without VWL, and null counts as 0. Resetting SindBeamtendatenGeaendert stops
                    // the call from repeating on the next build unless the data changes again.
                    brainForceMldg = new BT_BrainForceRechner(Daten)
                                        .RufeBrainForceAuf(person, DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
                    SindBeamtendatenGeaendert = false;
                }

                BT_ErfassungsfeldInfo<decimal?> efiNetto;
                // efiNetto is returned so the hint below and the final net value can be attached
                // after the other fields are built.
                AddBruttoNettoEfis(efiGruppeEinkommenssituation, person, personArt, out efiNetto);
                // The hint is only added when the returned message has non-blank text.
                if (brainForceMldg != null && !string.IsNullOrWhiteSpace(brainForceMldg.Text))
                {
                    BT_DMSchnittstelleErweiterungen.AddHinweis(efiNetto, "Besoldungsrechnung: " + brainForceMldg);
                }

                // Einnahmensituation - Anzahl Gehälter
                BT_AnalyseEfiFactory.GehaltAnzahl.AddTo(efiGruppeEinkommenssituation, person,
                                                        GetWertPersonObj, SetWertEfiEinkommenssituation);

                // Steuerklasse in der Lohnsteuerberechnung
                var steuerklassen = new List<BT_AuswahlEintrag<string>>();
                if (personArt == BT_PersonArt.Kunde)
                {
                    // The customer gets ListeMitDreiVierFuenf with the partner as second person,
                    // and the partner gets Liste with the customer. The first entry of the
                    // resulting list is also used as the default tax class below.
                    steuerklassen = BT_SteuerklasseInfo.ListeMitDreiVierFuenf(person, EhegatteBzwLebenspartner,
                                                                              hatKinder, true);
                }
                else
                {
                    steuerklassen = BT_SteuerklasseInfo.Liste(person, KundeAlsPerson, hatKinder, true);
                }
                BT_AnalyseEfiFactory.GehaltSteuerklasse(steuerklassen)
                    .AddTo(efiGruppeEinkommenssituation, person, GetWertPersonObj, SetWertEfiEinkommenssituation);

                // Steuerdaten
                BT_AnalyseEfiFactory.GehaltKiSt.AddTo(efiGruppeEinkommenssituation, person,
                                                      GetWertPersonObj);
                BT_AnalyseEfiFactory.GehaltVwlAG.AddTo(efiGruppeEinkommenssituation, person,
                                                                GetWertPersonObj);

                // Steuerklasse ermitteln
                var steuerrechner = new BT_SteuerRechner(Daten);
                if (person.Einkommenssteuer == null)
                {
                    person.Einkommenssteuer = new BT_Einkommenssteuer();
                }

                if (person.Einkommenssteuer.Lohnsteuerklasse == null
                    && steuerklassen.Count > 0)
                {
                    // Only an unset tax class gets a default. The first offered entry is looked up
                    // in BT_SteuerklasseInfo.Alle by key, and nothing is set when the list is
                    // empty or no entry matches.
                    var steuerklasse1 = BT_SteuerklasseInfo.Alle
                                            .FirstOrDefault(x => x.Schluessel == steuerklassen[0].Schluessel);
                    if (steuerklasse1 != null)
                    {
                        person.Einkommenssteuer.Lohnsteuerklasse = steuerklasse1.Steuerklasse;
                    }
                }

                // Nettogehalt
                // Nettoberechnung nur ausführen, wenn Bruttobetrag angegeben / berücksichtigt wird 
                if (person.Einkommen.FirstOrDefault()?.Bruttomonatseinkommen != null)
                {
                    // The calculation comes after the default tax class has been written to the
                    // person. It is skipped when there is no income entry or the first one has no
                    // gross monthly amount. The second argument is true only for the partner.
                    steuerrechner.CalcNetto(BT_ST_Zahlungsweise.Monatlich_8,
                        personArt == BT_PersonArt.Partner);
                }

                // Nettogehalt setzen
                efiNetto.Wert = person.GetNettoMtl();
            }
            // Bruttogehalt
            else if (person.IstSelbststaendig())
            {
                BT_ErfassungsfeldInfo<decimal?> efiNetto;
                // Self-employed people get no gross field from AddBruttoNettoEfis, and the
                // returned net field is not used further here.
                AddBruttoNettoEfis(efiGruppeEinkommenssituation, person, personArt, out efiNetto);
            }

            // Sonstiges Einkommen
            BT_AnalyseEfiFactory.EinnahmenSonstige.AddTo(efiGruppeEinkommenssituation, person,
                                                        GetWertPersonObj);

            // Gehalt oeD
            if (person.IstOeffentlicherDienst())
            {
                AddEfisArbeitnehmerOeffentlicherDienst(efiGruppeEinkommenssituation, person);
            }

            // KV
            AddEfisKrankenversicherung(efiGruppeEinkommenssituation, person);

        }

        /// <summary>
        /// Adds the gross field for employed people, the net-input mode field and the net field to
        /// gruppePerson, and returns the net field through efiNetto. With mode ToolUebernimmt the
        /// net field is mandatory, gets GetBruttoMtlMitVwl as the extra AddTo value and gets a
        /// setter. Otherwise it is marked NurAnzeige and gets no setter.
        /// </summary>
        internal void AddBruttoNettoEfis(BT_ErfassungsfeldInfo gruppePerson, BT_Person person, BT_PersonArt? personArt,
            out BT_ErfassungsfeldInfo<decimal?> efiNetto)
        {
            // Gehalt Brutto
            if (person.IstSelbststaendig() == false
                && person.IstNichtErwerbstaetig() == false)
            {
                BT_AnalyseEfiFactory.MtlBrutto(person, personArt)
                    .AddTo(gruppePerson, person, GetWertPersonObj);
            }

            // Gehalt Netto
            BT_AnalyseEfiFactory.NettoVorgabeart(person, personArt)
                    .AddTo(gruppePerson, person, GetWertPersonObj, SetWertPerson);
            
            efiNetto = BT_AnalyseEfiFactory.MtlNetto(person);
            if (person.GetNettoBerechnungsArt() == BT_ST_NaeherungErfassung.ToolUebernimmt)
            {
                efiNetto.PflichtFeld = true;
                efiNetto.AddTo(gruppePerson, person, GetWertPersonObj, person.GetBruttoMtlMitVwl(),
                               SetWertPerson);
            }
            else 
            {
                efiNetto.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                efiNetto.AddTo(gruppePerson, person, GetWertPersonObj); // Leseschutz
            }
            // GehaltNetto wird nur angezeigt bei Nettoberechnung
            BT_DMSchnittstelleErweiterungen.AddBedingung(gruppePerson,
                BT_BedingungFabrik.DelNurAnzeige("VorgabeArt", BT_Vergleich.OderL,
                                                 (BT_ST_NaeherungErfassung.ToolUebernimmt).ToString(),
                                                 "GehaltNettoMtl"));
        }

        // Zuweisen der Krankenversicherung des Kunden/Partners
        private void AddEfisKrankenversicherung(BT_ErfassungsfeldInfo efiGruppeEinkommenssituation, BT_Person person)
        {
            string schluessel;

            // All health insurance fields share this one parameter object; its Vertrag is set only
            // in the private branch.
            var parameter = new BT_Analyseparameter { Person = person };
            var anzeige = new BT_ErfassungsfeldInfo
            {
                AnzeigeText = "Krankenversicherung",
                Kennzeichen = BT_Kennzeichen.Expander,
            };

            // Einnahmensituation gesetzlich KV / privat KV
            BT_AnalyseEfiFactory.GehaltKVArt(person, BT_KVInfo.BT_KVAuspraegung.AnalyseGehalt)
                .AddTo(anzeige, parameter, GetWertZukunft);

            // A null answer is handled like statutory insurance, so a person with no recorded
            // insurance type sees the statutory fields.
            if (person.IstGesetzlichKrankenVersichert() == true
                || person.IstGesetzlichKrankenVersichert() == null)
            {
                // The key depends only on the insurance type, so the partner also gets
                // GrpZalrorixKunde here, or GrpPkvKunde below.
                schluessel = "GrpZalrorixKunde";

                // Gehalt gesetzliche Krankenversicherung - Krankenkasse
                var gehaltZALRORIXKrankenkasse = BT_AnalyseEfiFactory.ZalrorixUnternehmen;
                gehaltZALRORIXKrankenkasse.AddTo(anzeige, parameter, GetWertZukunft);
                // WertAlsAuswahlEintrag is called after AddTo, on the same field object.
                gehaltZALRORIXKrankenkasse.WertAlsAuswahlEintrag();


                // ZALRORIX KV-Prozent
                var gehaltZALRORIXPflegeProzent = BT_AnalyseEfiFactory.ZalrorixProzent(person);
                gehaltZALRORIXPflegeProzent
                    .AddTo(anzeige, parameter, GetWertZukunft, gehaltZALRORIXPflegeProzent.StandardWert,
                           SetWertKrankenversicherung);

                // ZALRORIX Zusatzbeitrag (seit 1.1.2015)
                var efiZusatzBeitrag = BT_BasisEfiFactory
                    .ZalrorixZusatzBeitrag(BT_ZalrorixMitZusatzInfo.ZusatzBeitragProzentDefault);
                // The additional contribution is optional and starts from
                // ZusatzBeitragProzentDefault. UpdateNoetig is set on it, as on the payment mode
                // and tax contribution fields of the private branch.
                efiZusatzBeitrag.PflichtFeld = false;
                efiZusatzBeitrag.UpdateNoetig = true;
                efiZusatzBeitrag.AddTo(anzeige, parameter, GetWertZukunft, SetWertKrankenversicherung);

                // ZALRORIX Pflegeversicherung Beitragssatz
                var gehaltZALRORIXPflegeProzent2 = BT_AnalyseEfiFactory.PflegeProzent(person, Daten.Partnerliste());
                gehaltZALRORIXPflegeProzent2
                    .AddTo(anzeige, parameter, GetWertZukunft, gehaltZALRORIXPflegeProzent2.StandardWert,
                           SetWertKrankenversicherung);
            }
            else
            {
                schluessel = "GrpPkvKunde";

                var analysePartnerDaten = person.GetAnalysePartnerDaten();
                // The first existing private full-cover contract is reused. If there is none, a
                // contract of type PrivatePlanung is created and stored in the person's analysis
                // data, so building the form adds a contract that stays after this call.
                var vertrag = analysePartnerDaten.BestehendePrivateKrankenVollVertraege().FirstOrDefault();
                if (vertrag == null)
                {
                    vertrag = new BT_PkvVertrag
                    {
                        ArtID = BT_ST_KVVersicherungart.PrivatePlanung
                    };
                    analysePartnerDaten.BestehenderVertrag.Add(vertrag);
                }

                parameter.Vertrag = vertrag;

                BT_AnalyseEfiFactory.Beitrag.AddTo(anzeige, parameter, GetWertZukunft);
                var zahlweise = BT_AnalyseEfiFactory.Zahlweise;
                zahlweise.UpdateNoetig = true;
                zahlweise.AddTo(anzeige, parameter, GetWertZukunft);
                var kvSteuerBeitragMtl = BT_AnalyseEfiFactory.GehaltKVSteuerBeitragMtl;
                kvSteuerBeitragMtl.UpdateNoetig = true;
                kvSteuerBeitragMtl.AddTo(anzeige, parameter, GetWertZukunft);
            }

            // The key is assigned only after the branch above has chosen it; then the expander is
            // attached to the income group.
            anzeige.Schluessel = schluessel;
            anzeige.AddTo(efiGruppeEinkommenssituation);
        }

        /// <summary>
        /// Adds the annual gross field and then copies the children of the GetGruppeAngOeD group
        /// straight into efiGruppe, so they sit beside the other income fields instead of inside a
        /// nested group.
        /// </summary>
        private void AddEfisArbeitnehmerOeffentlicherDienst(BT_ErfassungsfeldInfo efiGruppe,
            BT_Person person)
        {
            if (person == null)
            {
                return;
            }

            var istKunde = person == KundeAlsPerson;

            var efiJahresbrutto = BT_AnalyseEfiFactory.AnnoBrutto;
            // The current calendar year is appended to the label, separated by a space.
            efiJahresbrutto.AnzeigeText += " " + DateTime.Today.Year;

            efiJahresbrutto.AddTo(efiGruppe, person, GetWertPersonObj);
            BT_ErfassungsfeldInfo gruppeTvoed = BT_AngestellteOedOF.GetGruppeAngOeD(person, istKunde);
            efiGruppe.KindInfos.AddRange(gruppeTvoed.KindInfos);
        }

        #endregion

        #region Ausgaben

        /// <summary>
        /// Returns null when the person is missing. The person is compared with Kunde, not
        /// KundeAlsPerson as on the income side, and any other person gets the partner key and
        /// label.
        /// </summary>
        private BT_ErfassungsfeldInfo GetExpanderAusgaben(BT_Person person)
        {
            if (person == null)
            {
                return null;
            }

            BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo();
            if (person == Kunde)
            {
                efi.Schluessel = "GrpAusgabenUeberschriftKunde";
                efi.AnzeigeText = GetAnzeigenameDerPerson(person, "Kunde");
            }
            else
            {
                efi.Schluessel = "GrpAusgabenUeberschriftPartner";
                efi.AnzeigeText = GetAnzeigenameDerPerson(person, "Partner");
            }

            // Expense fields are added before credit fields in the expander.
            AddEfisAusgaben(efi, person);
            AddEfisKredit(efi, person);

            return efi;
        }

        #endregion


        #endregion


    }
}
