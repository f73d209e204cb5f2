/*
 * Builds the tree of input-field descriptions for the person-data step of a life-insurance
 * application. The tree is one information group with a subgroup per person, each holding gender,
 * Berufsstand, occupation, nationality and country-of-first-residence fields bound to the person
 * through GetWertPersonObj and SetWertPersonObj. The persons are the insured persons plus, if
 * present, a customer taken from further TAA entries. When the first of them is not the
 * policyholder, an extra "Kunde" group for the policyholder is built first. TechnischeDaten serves
 * as shared per-partner state: an entry keyed by partner ID plus a field name suppresses that
 * field, and the nationality and residence fields write marker entries back into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.AntragLebenOF {
    public partial class BT_BLAntragLebenOF : BT_BLAntragLeben, IBT_Oberflaechensteuerung {
        /// <summary>
        /// Returns the root group. As a side effect it changes the person objects (derived gender,
        /// created Berufstaetigkeit, cleared SonstigeStaatsangehoerigkeit) and writes markers into
        /// TechnischeDaten. _pruefen is only forwarded to BerufEfiHinzufuegen for the per-person
        /// occupation fields, not for the policyholder group.
        /// </summary>
        public BT_ErfassungsfeldInfo GetErfassungsfelderPersonenDaten(bool _pruefen=false) {
            List<BT_Person> _personen = GetVersichertePersonen();

            BT_ErfassungsfeldInfo info = BT_ErfassungsfeldFabrik.InfoOberpunkt("GuppeAntragLebenGesundheitErgaenzungPerson", "Angaben zur Person");
            info.AddKennzeichen(BT_Kennzeichen.Information);
            
            // First BT_Antragspruefung among the additional application data, or null; its
            // ScanAntrag and fragenAmPOS flags decide below whether an unknown gender is flagged
            // UpdateNoetig.
            var _versicherteePersonenDaten = this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

            // The customer from further TAA entries is appended after the insured persons, so it
            // is always the last list element and is first only when the insured list is empty.
            BT_Person _kunde = TAA.GetKundeAusWeiterenTAA();
            if (_kunde != null)
                _personen.Add(_kunde);

            // Indexing element zero needs at least one insured person or a customer in the list.
            // If that first entry is not the policyholder, the policyholder gets its own group
            // here, since the loop below only covers listed persons.
            bool kundeIstZp = _personen[0].PartnerID != TAA.Versicherungsnehmer.PartnerID;
            var vnPerson = TAA.GetVersicherungsnehmer();

            // The Kunde group is built only when the policyholder is a BT_Person; otherwise no
            // such group appears.
            if (kundeIstZp && vnPerson is BT_Person) {
                var _vnPerson = TAA.GetVersicherungsnehmer() as BT_Person;
                var _gruppeAnschriftVersicherungsNehmer = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschrift", "Kunde");
                _gruppeAnschriftVersicherungsNehmer.AddKennzeichen(BT_Kennzeichen.Information);
                info.KindInfos.Add(_gruppeAnschriftVersicherungsNehmer);

                // An entry named partner ID plus "Geschlecht" in TechnischeDaten means this field
                // is not offered for the partner; Stellung and Beruf use the same pattern.
                if (_vnPerson != null && TechnischeDaten.HatEintragMitSchluessel(_vnPerson.PartnerID + "Geschlecht") == false) {
                // --------------------------------------------
                // Geschlecht
                // --------------------------------------------

                    // Falls das Geschlecht noch nicht vorhanden ist versuchen anhand aus Anrede ermitteln
                    if (_vnPerson.Geschlecht == null) {
                        // Derives gender from the title: "Herr" or "1" gives Maennlich_1, "Frau"
                        // or "2" gives Weiblich_2; any other title leaves Geschlecht null, so the
                        // required dropdown starts empty.
                        if (_vnPerson.Titel != null) {
                            if (_vnPerson.Titel == "Herr" || _vnPerson.Titel == "1")
                                _vnPerson.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
                            else if (_vnPerson.Titel == "Frau" || _vnPerson.Titel == "2")
                                _vnPerson.Geschlecht = BT_ST_Geschlecht.Weiblich_2;
                        }
                    }

                    var _efiGeschlecht = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("Geschlecht", "Geschlecht", BT_Auswahllisten.Geschlechter);

                    // For scanned applications or questions asked at the POS, a gender that is
                    // still null after the derivation above is flagged UpdateNoetig.
                    if (_versicherteePersonenDaten != null && ((_versicherteePersonenDaten.ScanAntrag == true
                    || _versicherteePersonenDaten.fragenAmPOS == true)) && _vnPerson.Geschlecht == null)
                        _efiGeschlecht.UpdateNoetig = true;
                    
                    // No default value, so a missing gender has to be picked rather than
                    // prefilled.
                    _efiGeschlecht.StandardWert = null;
                    _efiGeschlecht.PflichtFeld = true;
                    _efiGeschlecht.Typ = BT_Typ.Dropdown;
                    _efiGeschlecht.AddTo(_gruppeAnschriftVersicherungsNehmer, _vnPerson, GetWertPersonObj);
                }

                // --------------------------------------------
                // Stellung im Unternehmen
                // --------------------------------------------

                if (_vnPerson != null && TechnischeDaten.HatEintragMitSchluessel(_vnPerson.PartnerID + "Stellung") == false) {
                    // Berufsstand is only asked when IstBav is true for none of the life products.
                    if (!TAA.GetLebenProdukte().Any(p => p.IstBav())) {
                        BT_ErfassungsfeldInfo<string> _efiBerufsstand = new BT_ErfassungsfeldInfo<string>();
                        _efiBerufsstand.Schluessel = "Berufsstand";
                        _efiBerufsstand.PflichtFeld = true;
                        _efiBerufsstand.AuswahlListe = BT_BerufsstandInfo.EinheitlicheListeLeben().ToList();
                        _efiBerufsstand.AnzeigeText = BT_BerufsstandInfo.Feldtext;
                        _efiBerufsstand.AddTo(_gruppeAnschriftVersicherungsNehmer, _vnPerson, GetWertPersonObj);
                    }
                }

                // --------------------------------------------
                // Beruf
                // --------------------------------------------
                if (_vnPerson != null && TechnischeDaten.HatEintragMitSchluessel(_vnPerson.PartnerID + "Beruf") == false ||
                    (_vnPerson.Berufstaetigkeit == null || String.IsNullOrEmpty(_vnPerson.Berufstaetigkeit.Beruf))) {
                    // Because && binds tighter than ||, this block runs when no Beruf entry
                    // exists, or whenever the occupation is missing or empty even if such an entry
                    // exists. Berufstaetigkeit and Beruf are set to non-null values before the
                    // helper binds the field to them.
                    if (_vnPerson.Berufstaetigkeit == null)
                        _vnPerson.Berufstaetigkeit = new DM.Bipro.Partner.BT_Berufstaetigkeit();
                    if (_vnPerson.Berufstaetigkeit.Beruf == null)
                        _vnPerson.Berufstaetigkeit.Beruf = string.Empty;
                    BT_BasisOF.BerufEfiHinzufuegen(_gruppeAnschriftVersicherungsNehmer, _vnPerson, TAA.Verkaufsprodukt.FirstOrDefault(), AktuellerBenutzer);
                    // Relies on BerufEfiHinzufuegen having appended its field as the group's last
                    // child; that field's Warnung child is removed so no warning shows in this
                    // step.
                    BT_ErfassungsfeldInfo _efiParent = _gruppeAnschriftVersicherungsNehmer.KindInfos.Last();
                    BT_ErfassungsfeldInfo _efiWarnung = _efiParent.KindInfos.FirstOrDefault(_k => _k.Schluessel == "Warnung");
                    if (_efiWarnung != null)
                        _efiParent.KindInfos.Remove(_efiWarnung);
                }

                // --------------------------------------------
                // Staatsangehörigkeit
                // --------------------------------------------
                #region
                
                BT_ErfassungsfeldInfo<string> _efiStaatsangehoerigkeit = new BT_ErfassungsfeldInfo<string>();
                _efiStaatsangehoerigkeit.Schluessel = "Staatsangehoerigkeit";
                _efiStaatsangehoerigkeit.PflichtFeld = true;
                _efiStaatsangehoerigkeit.AuswahlListe = BT_LandInfo.NationalitaetenListe;
                _efiStaatsangehoerigkeit.AnzeigeText = "Staatsangehörigkeit";

                // Germany is the default nationality, passed as the enum member's string name.
                String _defaultWert = BT_ST_Laenderkennzeichen.Deutschland_D.ToString();

                // Writes the nationality-check marker for the policyholder every time the group is
                // built, independent of any skip entries.
                TechnischeDaten.SetzeWertZuSchluessel(_vnPerson.PartnerID + "StaatsangehoerigkeitPruefung", "true");

                _efiStaatsangehoerigkeit.AddTo(_gruppeAnschriftVersicherungsNehmer, _vnPerson, GetWertPersonObj, _defaultWert, SetWertPersonObj, false);

                BT_ErfassungsfeldInfo<string> _efiStaatsangehoerigkeitEintragen = null;

                // Candidates for the free-text other nationality. Their count chooses between a
                // prefilled text field (exactly one), a clarification combobox (more than one) or
                // the raw text as entered.
                List<String> _NationalitaetsEintraege = GetStaatsangehoerigkeitListe(_vnPerson.SonstigeStaatsangehoerigkeit);

                var _neueListe = false;

                _efiStaatsangehoerigkeitEintragen = new BT_ErfassungsfeldInfo<string>();
                _efiStaatsangehoerigkeitEintragen.Schluessel = "SonstigeStaatsangehoerigkeit";
                _efiStaatsangehoerigkeitEintragen.AnzeigeText = "Ihre Staatsangehörigkeit";
                _efiStaatsangehoerigkeitEintragen.UpdateNoetig = true;

                String _defaultWertLand = "";
                
                // Example: text that yields one candidate makes that candidate the default; zero
                // or several candidates leave the default empty.
                if (_NationalitaetsEintraege.Count == 1)
                    _defaultWertLand = _NationalitaetsEintraege[0];

                if (String.IsNullOrEmpty(_defaultWertLand))
                    _efiStaatsangehoerigkeitEintragen.AddTo(_gruppeAnschriftVersicherungsNehmer, _vnPerson, GetWertPersonObj);
                else {
                    // The typed text is cleared and the single match is passed as default value,
                    // with SetWertPersonObj as setter.
                    _vnPerson.SonstigeStaatsangehoerigkeit = null;
                    _efiStaatsangehoerigkeitEintragen.AddTo(_gruppeAnschriftVersicherungsNehmer, _vnPerson, GetWertPersonObj, _defaultWertLand, SetWertPersonObj, false);
                }

                // The free-text field stays hidden unless the nationality is Sonstige_998; if a
                // StaatsangehoerigkeitCombo entry exists for the policyholder, it is shown
                // read-only instead.
                if (_vnPerson.Staatsangehoerigkeit != BT_ST_Laenderkennzeichen.Sonstige_998)
                    _efiStaatsangehoerigkeitEintragen.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                else if (TechnischeDaten.HatEintragMitSchluessel(_vnPerson.PartnerID + "StaatsangehoerigkeitCombo")) {
                    _efiStaatsangehoerigkeitEintragen.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                // Registers a group condition linking the value Sonstige_998 of the main
                // nationality field to the free-text field.
                _gruppeAnschriftVersicherungsNehmer.AddBedingung(BT_BedingungFabrik.DelUnsichtbarPflichtfeld("Staatsangehoerigkeit",
                      BT_Vergleich.Gleich, BT_ST_Laenderkennzeichen.Sonstige_998.ToString(), "SonstigeStaatsangehoerigkeit"));

                // The combobox appears only when text was entered, it matched more than one
                // candidate, and no StaatsangehoerigkeitCombo entry exists. At this point
                // _defaultWertLand is still empty, because the count is not one.
                if (!String.IsNullOrEmpty(_vnPerson.SonstigeStaatsangehoerigkeit) && _NationalitaetsEintraege.Count > 1
                    && TechnischeDaten.HatEintragMitSchluessel(_vnPerson.PartnerID + "StaatsangehoerigkeitCombo") == false) { 
                    _neueListe = true;

                    List<BT_AuswahlEintrag<String>> _liste = new List<BT_AuswahlEintrag<String>>();

                    foreach (String _eintrag in _NationalitaetsEintraege) {
                        _liste.Add(new BT_AuswahlEintrag<string>(_eintrag, _eintrag));
                    }

                    // Two fixed choices follow the candidates, so three candidates give a list of
                    // five entries.
                    _liste.Add(new BT_AuswahlEintrag<string>("eingegebenen Begriff beibehalten", "eingegebenen Begriff beibehalten"));
                    _liste.Add(new BT_AuswahlEintrag<string>("neue Staatsangehörigkeit eingeben", "neue Staatsangehörigkeit eingeben"));

                    BT_ErfassungsfeldInfo<string> _efiStaatsangehoerigkeitKorrekt = new BT_ErfassungsfeldInfo<string>();
                    _efiStaatsangehoerigkeitKorrekt.Schluessel = "SonstigeStaatsangehoerigkeitCombobox";
                    _efiStaatsangehoerigkeitKorrekt.AnzeigeText = "Bitte präzisieren Sie die Eingabe";
                    _efiStaatsangehoerigkeitKorrekt.AuswahlListe = _liste;
                    // Preselects the typed text only if it equals one of the candidates exactly.
                    if (_NationalitaetsEintraege.Contains(_vnPerson.SonstigeStaatsangehoerigkeit))
                        _defaultWertLand = _vnPerson.SonstigeStaatsangehoerigkeit;

                    // Without a preselection the combobox is added unbound to the person; with
                    // one, the stored text is cleared and the match becomes the combobox default.
                    if (String.IsNullOrEmpty(_defaultWertLand))
                        _gruppeAnschriftVersicherungsNehmer.Add(_efiStaatsangehoerigkeitKorrekt);
                    else {
                        _vnPerson.SonstigeStaatsangehoerigkeit = null;
                        _efiStaatsangehoerigkeitKorrekt.AddTo(_gruppeAnschriftVersicherungsNehmer, _vnPerson, GetWertPersonObj, _defaultWertLand, SetWertPersonObj, false);
                    }

                    // Selecting the entry for entering a new nationality triggers a
                    // DelUpdateNoetig condition on the combobox itself.
                    _gruppeAnschriftVersicherungsNehmer.AddBedingung(BT_BedingungFabrik.DelUpdateNoetig("SonstigeStaatsangehoerigkeitCombobox",
    BT_Vergleich.Gleich, "neue Staatsangehörigkeit eingeben", "SonstigeStaatsangehoerigkeitCombobox"));
                }

                // When the combobox was added, the Sonstige_998 condition covers both the
                // free-text field and the combobox; otherwise it covers only the free-text field.
                if (_neueListe) {
                        _gruppeAnschriftVersicherungsNehmer.AddBedingung(BT_BedingungFabrik.DelUnsichtbarPflichtfeld("Staatsangehoerigkeit",

                      BT_Vergleich.Gleich, BT_ST_Laenderkennzeichen.Sonstige_998.ToString(), new[] { "SonstigeStaatsangehoerigkeit", "SonstigeStaatsangehoerigkeitCombobox" }));
                }
                else {
                    _gruppeAnschriftVersicherungsNehmer.AddBedingung(BT_BedingungFabrik.DelUnsichtbarPflichtfeld("Staatsangehoerigkeit",

                      BT_Vergleich.Gleich, BT_ST_Laenderkennzeichen.Sonstige_998.ToString(), "SonstigeStaatsangehoerigkeit"));
                }

                // Country of first residence is required and defaults to Germany; GetListeLand is
                // called with both flags false.
                BT_ErfassungsfeldInfo<string> _efiLaenderkuerzel = new BT_ErfassungsfeldInfo<string>();
                _efiLaenderkuerzel.Schluessel = "Laenderkuerzel";
                _efiLaenderkuerzel.AnzeigeText = "Land erster Wohnsitz";
                _efiLaenderkuerzel.AuswahlListe = BT_LandInfo.GetListeLand(false, false);
                _efiLaenderkuerzel.PflichtFeld = true;

                // Writes the residence-check marker for the policyholder before the field is
                // bound.
                TechnischeDaten.SetzeWertZuSchluessel(_vnPerson.PartnerID + "LaenderkuerzelPruefung", "true");

                _efiLaenderkuerzel.AddTo(_gruppeAnschriftVersicherungsNehmer, _vnPerson, GetWertPersonObj, BT_ST_Laenderkennzeichen.Deutschland_D.ToString(), SetWertPersonObj, false);

                // Extra fields for foreigners and their conditions are added only when
                // BT_LebenBasis.IstRecherchefragenErforderlich returns true for the policyholder.
                if (BT_LebenBasis.IstRecherchefragenErforderlich(_vnPerson))
                {
                    GetEfisfuerAuslaender(_gruppeAnschriftVersicherungsNehmer, _vnPerson);
                    SetztBedingungfuerAuslaender(_gruppeAnschriftVersicherungsNehmer);
                }
                #endregion
            }

            // One-based counter, so _i == 1 selects the first group key; the person is read at
            // index _i - 1.
            for (var _i = 1; _i <= _personen.Count; _i++) {
                var person = _personen[_i - 1];
                // Identifies the appended customer by partner ID.
                var _istKunde = _kunde != null && person.PartnerID == _kunde.PartnerID;

                // Default heading built from the first elementary product with
                // IstHauptversicherung and the person; it is replaced below for the customer or
                // for certain products.
                var _ueberschrift = BT_BasisOF.GetExpanderUeberschriftFuerAnschriftEfi(TAA.GetLebenElementarProdukte().FirstOrDefault(ep => ep.IstHauptversicherung == true), person);

                if (_istKunde) {
                    // The customer is headed Lebenspartner if any of its partner relations has Art
                    // Lebenspartner_02, and Ehegatte otherwise.
                    var lebenspartner = person.Partnerbeziehung.Any(pb => pb.Art == BT_EnumPartnerbeziehungBasis.Lebenspartner_02);

                    if (lebenspartner)
                        _ueberschrift = "Lebenspartner";
                    else
                        _ueberschrift = "Ehegatte";
                }
                else {
                    // The first elementary product for which HatHinterbliebenenrente and
                    // IstBasisRente are both true changes the heading to mitversicherte Person,
                    // and the search stops there.
                    foreach (var ep in TAA.GetLebenElementarProdukte()) {
                        if (ep.HatHinterbliebenenrente() && ep.IstBasisRente()) {
                            _ueberschrift = "mitversicherte Person";
                            break;
                        }
                    }
                }

                // A non-empty Geburtsdatum appends Geburtsdatum_Datum in parentheses, so Ehegatte
                // becomes Ehegatte followed by the bracketed date.
                if (person.Geburtsdatum != null && person.Geburtsdatum.Length > 0)
                    _ueberschrift += " (" + person.Geburtsdatum_Datum + ")";

                BT_ErfassungsfeldInfo _gruppeAnschriftVersicherungsNehmer;
                // The first list entry gets GruppeAnschriftVP, the customer
                // GruppeAnschriftEhepartner, and every other person GruppeAnschriftVP2. With two
                // insured persons and a customer the keys are VP, VP2 and Ehepartner; a third
                // insured person would also get VP2.
                if (_i == 1)
                    _gruppeAnschriftVersicherungsNehmer = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftVP", _ueberschrift);
                else if (_istKunde)
                    _gruppeAnschriftVersicherungsNehmer = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftEhepartner", _ueberschrift);
                else
                    _gruppeAnschriftVersicherungsNehmer = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftVP2", _ueberschrift);

                _gruppeAnschriftVersicherungsNehmer.AddKennzeichen(BT_Kennzeichen.Information);

                info.Add(_gruppeAnschriftVersicherungsNehmer);

                // Same gender derivation, UpdateNoetig rule and empty default as in the
                // policyholder group, applied per listed person.
                if (person != null && TechnischeDaten.HatEintragMitSchluessel(person.PartnerID + "Geschlecht") == false) {
                    // --------------------------------------------
                    // Geschlecht
                    // --------------------------------------------

                    // Falls das Geschlecht noch nicht vorhanden ist versuchen anhand aus Anrede ermitteln
                    if (person.Geschlecht == null) {
                        if (person.Titel != null) {
                            if (person.Titel == "Herr" || person.Titel == "1")
                                person.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
                            else if (person.Titel == "Frau" || person.Titel == "2")
                                person.Geschlecht = BT_ST_Geschlecht.Weiblich_2;
                        }
                    }

                    var _efiGeschlecht = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("Geschlecht", "Geschlecht", BT_Auswahllisten.Geschlechter);

                    if (_versicherteePersonenDaten != null && ((_versicherteePersonenDaten.ScanAntrag == true
                        || _versicherteePersonenDaten.fragenAmPOS == true)) && person.Geschlecht == null)
                        _efiGeschlecht.UpdateNoetig = true;

                    _efiGeschlecht.StandardWert = null;
                    _efiGeschlecht.PflichtFeld = true;
                    _efiGeschlecht.Typ = BT_Typ.Dropdown;
                    _efiGeschlecht.AddTo(_gruppeAnschriftVersicherungsNehmer, person, GetWertPersonObj);
                }

                if (person != null) {
                    // --------------------------------------------
                    // Stellung im Unternehmen
                    // --------------------------------------------
                    if (!TAA.GetLebenProdukte().Any(p => p.IstBav())) {
                        // Berufsstand per person, suppressed by a Stellung entry; here Optional is
                        // set false in addition to PflichtFeld.
                        if (TechnischeDaten.HatEintragMitSchluessel(person.PartnerID + "Stellung") == false) {
                            if(!TAA.GetLebenProdukte().Any(p => p.IstBav())) {
                                BT_ErfassungsfeldInfo<string> _efiBerufsstand = new BT_ErfassungsfeldInfo<string>();
                                _efiBerufsstand.Schluessel = "Berufsstand";
                                _efiBerufsstand.PflichtFeld = true;
                                _efiBerufsstand.AuswahlListe = BT_BerufsstandInfo.EinheitlicheListeLeben().ToList();
                                _efiBerufsstand.AnzeigeText = BT_BerufsstandInfo.Feldtext;
                                _efiBerufsstand.Optional = false;
                                _efiBerufsstand.AddTo(_gruppeAnschriftVersicherungsNehmer, person, GetWertPersonObj);
                            }
                        }
                    }

                    // --------------------------------------------
                    // Beruf
                    // --------------------------------------------
                    if (TechnischeDaten.HatEintragMitSchluessel(person.PartnerID + "Beruf") == false) {
                        // Unlike the policyholder group, only a missing Beruf entry decides here,
                        // so an existing entry hides the field even when the occupation is empty.
                        if (person.Berufstaetigkeit == null)
                            person.Berufstaetigkeit = new DM.Bipro.Partner.BT_Berufstaetigkeit();
                        if (person.Berufstaetigkeit.Beruf == null)
                            person.Berufstaetigkeit.Beruf = string.Empty;
                        // Passes null, false and _pruefen as extra arguments. The group's last
                        // child is then taken as the occupation field and its Warnung child
                        // removed.
                        BT_BasisOF.BerufEfiHinzufuegen(_gruppeAnschriftVersicherungsNehmer, person, TAA.Verkaufsprodukt.FirstOrDefault(), AktuellerBenutzer, null, false, _pruefen);
                        BT_ErfassungsfeldInfo _efiParent = _gruppeAnschriftVersicherungsNehmer.KindInfos.Last();
                        BT_ErfassungsfeldInfo _efiWarnung = _efiParent.KindInfos.FirstOrDefault(_k => _k.Schluessel == "Warnung");
                        if (_efiWarnung != null)
                            _efiParent.KindInfos.Remove(_efiWarnung);
                    }

                    // --------------------------------------------
                    // Staatsangehörigkeit
                    // --------------------------------------------

                    #region
                    
                        BT_ErfassungsfeldInfo<string> _efiStaatsangehoerigkeit = new BT_ErfassungsfeldInfo<string>();
                        _efiStaatsangehoerigkeit.Schluessel = "Staatsangehoerigkeit";
                        _efiStaatsangehoerigkeit.PflichtFeld = true;
                        _efiStaatsangehoerigkeit.AuswahlListe = BT_LandInfo.NationalitaetenListe;
                        _efiStaatsangehoerigkeit.AnzeigeText = "Staatsangehörigkeit";

                        String _defaultWert = BT_ST_Laenderkennzeichen.Deutschland_D.ToString();

                        TechnischeDaten.SetzeWertZuSchluessel(person.PartnerID + "StaatsangehoerigkeitPruefung", "true");

                        _efiStaatsangehoerigkeit.AddTo(_gruppeAnschriftVersicherungsNehmer, person, GetWertPersonObj, _defaultWert, SetWertPersonObj, false);

                        BT_ErfassungsfeldInfo<string> _efiStaatsangehoerigkeitSonstige = null;

                        // Same candidate handling as for the policyholder: one match prefills the
                        // free-text field, and several matches with no StaatsangehoerigkeitCombo
                        // entry add the clarification combobox.
                        List<String> _NationalitaetsEintraege = GetStaatsangehoerigkeitListe(person.SonstigeStaatsangehoerigkeit);
                        var _neueListe = false;

                        _efiStaatsangehoerigkeitSonstige = new BT_ErfassungsfeldInfo<string>();
                        _efiStaatsangehoerigkeitSonstige.Schluessel = "SonstigeStaatsangehoerigkeit";
                        _efiStaatsangehoerigkeitSonstige.AnzeigeText = "Ihre Staatsangehörigkeit";
                        _efiStaatsangehoerigkeitSonstige.UpdateNoetig = true;

                        String _defaultWertLand = "";
                        
                        if (_NationalitaetsEintraege.Count == 1)
                            _defaultWertLand = _NationalitaetsEintraege[0];

                        if (String.IsNullOrEmpty(_defaultWertLand))
                            _efiStaatsangehoerigkeitSonstige.AddTo(_gruppeAnschriftVersicherungsNehmer, person, GetWertPersonObj);
                        else {
                            person.SonstigeStaatsangehoerigkeit = null;
                            _efiStaatsangehoerigkeitSonstige.AddTo(_gruppeAnschriftVersicherungsNehmer, person, GetWertPersonObj, _defaultWertLand, SetWertPersonObj, false);
                        }

                        // Hidden unless the nationality is Sonstige_998; this loop applies no
                        // read-only variant.
                        if (person.Staatsangehoerigkeit != BT_ST_Laenderkennzeichen.Sonstige_998)
                            _efiStaatsangehoerigkeitSonstige.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

                        if (!String.IsNullOrEmpty(person.SonstigeStaatsangehoerigkeit) && _NationalitaetsEintraege.Count > 1 &&
                TechnischeDaten.HatEintragMitSchluessel(person.PartnerID + "StaatsangehoerigkeitCombo") == false) {
                            _neueListe = true;

                            List<BT_AuswahlEintrag<String>> _liste = new List<BT_AuswahlEintrag<String>>();

                            foreach (String _eintrag in _NationalitaetsEintraege) {
                                _liste.Add(new BT_AuswahlEintrag<string>(_eintrag, _eintrag));
                            }

                            _liste.Add(new BT_AuswahlEintrag<string>("eingegebenen Begriff beibehalten", "eingegebenen Begriff beibehalten"));
                            _liste.Add(new BT_AuswahlEintrag<string>("neue Staatsangehörigkeit eingeben", "neue Staatsangehörigkeit eingeben"));

                            BT_ErfassungsfeldInfo<string> _efiStaatsangehoerigkeitKorrekt = new BT_ErfassungsfeldInfo<string>();
                            _efiStaatsangehoerigkeitKorrekt.Schluessel = "SonstigeStaatsangehoerigkeitCombobox";
                            _efiStaatsangehoerigkeitKorrekt.AnzeigeText = "Bitte präzisieren Sie die Eingabe";
                            _efiStaatsangehoerigkeitKorrekt.AuswahlListe = _liste;
                            // In the per-person group the combobox is flagged UpdateNoetig from
                            // the start.
                            _efiStaatsangehoerigkeitKorrekt.UpdateNoetig = true;
                            if (_NationalitaetsEintraege.Contains(person.SonstigeStaatsangehoerigkeit))
                                _defaultWertLand = person.SonstigeStaatsangehoerigkeit;

                            if (String.IsNullOrEmpty(_defaultWertLand))
                                _gruppeAnschriftVersicherungsNehmer.Add(_efiStaatsangehoerigkeitKorrekt);
                            else {
                                person.SonstigeStaatsangehoerigkeit = null;
                                _efiStaatsangehoerigkeitKorrekt.AddTo(_gruppeAnschriftVersicherungsNehmer, person, GetWertPersonObj, _defaultWertLand, SetWertPersonObj, false);
                            }
                        }

                        if (_neueListe) {
                            _gruppeAnschriftVersicherungsNehmer.AddBedingung(BT_BedingungFabrik.DelUnsichtbarPflichtfeld("Staatsangehoerigkeit",

                              BT_Vergleich.Gleich, BT_ST_Laenderkennzeichen.Sonstige_998.ToString(), new[] { "SonstigeStaatsangehoerigkeit", "SonstigeStaatsangehoerigkeitCombobox" }));
                        }
                        else {
                            _gruppeAnschriftVersicherungsNehmer.AddBedingung(BT_BedingungFabrik.DelUnsichtbarPflichtfeld("Staatsangehoerigkeit",

                              BT_Vergleich.Gleich, BT_ST_Laenderkennzeichen.Sonstige_998.ToString(), "SonstigeStaatsangehoerigkeit"));
                        }

                        BT_ErfassungsfeldInfo<string> _efiLaenderkuerzel = new BT_ErfassungsfeldInfo<string>();
                        _efiLaenderkuerzel.Schluessel = "Laenderkuerzel";
                        _efiLaenderkuerzel.AnzeigeText = "Land erster Wohnsitz";
                        _efiLaenderkuerzel.AuswahlListe = BT_LandInfo.GetListeLand(false, false);
                        _efiLaenderkuerzel.PflichtFeld = true;

                        // Writes the residence-check marker for each listed person.
                        TechnischeDaten.SetzeWertZuSchluessel(person.PartnerID + "LaenderkuerzelPruefung", "true");

                        _efiLaenderkuerzel.AddTo(_gruppeAnschriftVersicherungsNehmer, person, GetWertPersonObj, BT_ST_Laenderkennzeichen.Deutschland_D.ToString(), SetWertPersonObj, false);

                    // Foreigner fields are added for the person whose partner ID matches
                    // VersicherungsNehmer, without the IstRecherchefragenErforderlich test used in
                    // the policyholder group.
                    if(person.PartnerID == VersicherungsNehmer.PartnerID) {
                        GetEfisfuerAuslaender(_gruppeAnschriftVersicherungsNehmer, person);
                        SetztBedingungfuerAuslaender(_gruppeAnschriftVersicherungsNehmer);
                    }
                    
                    #endregion
                }
            }
            // The root holds the optional Kunde group first, followed by one group per listed
            // person in list order.
            return info;
        }
    }
}
