/*
 * Fills the variable lists of two print blocks and appends each block to the shared
 * m_variantenListe: "0_A4.7" for one person and "0_A4.8" for the data of a BT_Partner. Each method
 * builds a variant, sets its footer and group flags, and then adds one named BT_DruckVarWert per
 * report variable. Where data is missing, it adds an empty value with FormularfeldBleiben set to
 * true, so the form field stays open to be filled in. In A4.7 these empty values carry a field
 * name suffixed with the person number, so several person blocks do not share field names. A4.7
 * can open a group and A4.8 marks itself as the last block in a group, so the two form one group
 * only when appended in that order.
 */
namespace SYRIVO.Net.BL.LebenDruck
    {
    using System.Collections.Generic;
    using System.Linq;
    using global::SYRIVO.Net.BL.Basis;
    using global::SYRIVO.Net.DM.Bipro.Allgemein;
    using global::SYRIVO.Net.DM.Bipro.Datentypen;
    using global::SYRIVO.Net.DM.Bipro.Leben;
    using global::SYRIVO.Net.DM.Bipro.Partner;
    using global::SYRIVO.Net.DM.Bipro.Tarifierung;
    using global::SYRIVO.Net.DM.Druck;
    using global::SYRIVO.Net.DM.Zendelio.Leben;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

    public partial class BT_LebenDruck : global::SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
        {
        /// <summary>
        /// Adds one person block. The branch for a non-null person and the branch for a null person
        /// add the same variable names, so the report gets the same set of variables either way.
        /// _nrPerson is appended to every FeldName; for example, _nrPerson 2 gives "CA_NachnameVP2"
        /// and "CA_KGeschlechtVP2".
        /// </summary>
        private void AusgebenBausteinBT000_100_A4_7(BT_Person? _person, bool _erstesElementInGruppe, BT_DruckInfo? _fuss, BT_Produkt? _produkt, int _nrPerson)

            {
            // This is a group variant with report number 900 that is attached to the current
            // group. Being the first block of a group is decided further down, from the caller's
            // flag.
            BT_DruckInfoGruppen _variante = new BT_DruckInfoGruppen("0_A4.7")
                {
                VariantenNrInReport = 900,
                Abstand = BT_BausteinAbstand.Standard,
                AnGruppeAnhaengen = true
                };

            // The footer is set only when one is passed, so a null argument leaves the variant's
            // own default in place.
            if (_fuss is not null)
                {
                _variante.FussBaustein = _fuss;
                }

            // This only ever sets the flag to true. A false argument leaves the initialised value
            // of ErsterBausteinInGruppe unchanged.
            if (_erstesElementInGruppe)
                {
                _variante.ErsterBausteinInGruppe = true;
                }

            // The list is attached to the variant before it is filled. List<T> is a reference
            // type, so every Add below shows up in _variante.VariablenListe.
            List<BT_DruckVarWert> _variablenListe = new List<BT_DruckVarWert>();
            _variante.VariablenListe = _variablenListe;

            // A null person takes the else branch, where every variable is added as an empty,
            // fillable field.
            if (_person is not null)
                {
                // The Personalnummer from Berufstaetigkeit becomes "LfdNr". A missing
                // Berufstaetigkeit, or a number that is null, empty or whitespace, leads to the
                // empty field named "Ca_PersNr" plus the person number.
                if (_person.Berufstaetigkeit is not null && !string.IsNullOrWhiteSpace(_person.Berufstaetigkeit.Personalnummer))
                    {
                    _variablenListe.Add(new BT_DruckVarWert("LfdNr", _person.Berufstaetigkeit.Personalnummer));
                    }
                else
                    {
                    // Empty fields keep FormularfeldBleiben true and get a FeldBreite and a
                    // FeldName. Filled values set none of these and rely on the BT_DruckVarWert
                    // defaults.
                    _variablenListe.Add(new BT_DruckVarWert("LfdNr", "")
                        {
                        FeldBreite = 480,
                        FormularfeldBleiben = true,
                        FeldName = "Ca_PersNr" + _nrPerson
                        });
                    }

                // Name, Vorname and Titel follow the same pattern. Whitespace counts as missing,
                // so a name of " " produces the empty fillable field, not a blank value.
                if (string.IsNullOrWhiteSpace(_person.Name))
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Nachname", "")
                        {
                        FeldBreite = 480,
                        FormularfeldBleiben = true,
                        FeldName = "CA_NachnameVP" + _nrPerson
                        });
                    }
                else
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Nachname", _person.Name));
                    }

                if (string.IsNullOrWhiteSpace(_person.Vorname))
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Vorname", "")
                        {
                        FeldBreite = 480,
                        FormularfeldBleiben = true,
                        FeldName = "CA_VornameVP" + _nrPerson

                        // Feldname setzen für Formularfelder
                        });
                    }
                else
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Vorname", _person.Vorname));
                    }

                if (string.IsNullOrWhiteSpace(_person.Titel))
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Titel", "")
                        {
                        FeldBreite = 480,
                        FormularfeldBleiben = true,
                        FeldName = "CA_TitelVP" + _nrPerson
                        });
                    }
                else
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Titel", _person.Titel));
                    }

                // StrasseMitHausnummer() is called once for the test and again for the value. The
                // address lines use FeldBreite 1330 where the other text fields use 480.
                if (string.IsNullOrWhiteSpace(_person.StrasseMitHausnummer()))
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Strasse", "")
                        {
                        FeldBreite = 1330,
                        FormularfeldBleiben = true,
                        FeldName = "CA_StrasseVP" + _nrPerson
                        });
                    }
                else
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Strasse", _person.StrasseMitHausnummer()));
                    }

                // LKZ_PLZMitOrt() is handled like the street: an empty or whitespace result gives
                // the fillable "CA_OrtVP" field.
                if (string.IsNullOrWhiteSpace(_person.LKZ_PLZMitOrt()))
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Ort", "")
                        {
                        FeldBreite = 1330,
                        FormularfeldBleiben = true,
                        FeldName = "CA_OrtVP" + _nrPerson
                        });
                    }
                else
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Ort", _person.LKZ_PLZMitOrt()));
                    }

                // Checkbox Geschlechter
                if (_person.Geschlecht is not null)
                    {
                    // Geschlecht takes precedence over Anrede. If Geschlecht is set but matches
                    // neither case, no KMann/KFrau values are added at all, and Anrede is not
                    // consulted.
                    switch (_person.Geschlecht)
                        {
                        // Both checkboxes share one FeldName, "CA_KGeschlechtVP" plus the person
                        // number, with 1 for checked and 0 for unchecked. Known values do not set
                        // FormularfeldBleiben, unlike the fallback further down.
                        case BT_ST_Geschlecht.Maennlich_1:
                            _variablenListe.Add(new BT_DruckVarWert("KMann", 1)
                                {
                                Checkbox = true,
                                FeldName = "CA_KGeschlechtVP" + _nrPerson
                                });

                            _variablenListe.Add(new BT_DruckVarWert("KFrau", 0)
                                {
                                Checkbox = true,
                                FeldName = "CA_KGeschlechtVP" + _nrPerson
                                });
                            break;

                        // This mirrors the male case, with the values swapped: KFrau is 1 and
                        // KMann is 0.
                        case BT_ST_Geschlecht.Weiblich_2:
                            _variablenListe.Add(new BT_DruckVarWert("KFrau", 1)
                                {
                                Checkbox = true,
                                FeldName = "CA_KGeschlechtVP" + _nrPerson
                                });

                            _variablenListe.Add(new BT_DruckVarWert("KMann", 0)
                                {
                                Checkbox = true,
                                FeldName = "CA_KGeschlechtVP" + _nrPerson
                                });
                            break;
                        }
                    }
                else if (_person.Anrede is not null)
                    {
                    // Anrede is used only when Geschlecht is null. Herr_1 maps to KMann, and both
                    // Frau_2 and Fraeulein_5 map to KFrau. Any other Anrede value adds no checkbox
                    // values.
                    switch (_person.Anrede)
                        {
                        case BT_ST_Anredeschluessel.Herr_1:
                            _variablenListe.Add(new BT_DruckVarWert("KMann", 1)
                                {
                                Checkbox = true,
                                FeldName = "CA_KGeschlechtVP" + _nrPerson
                                });

                            _variablenListe.Add(new BT_DruckVarWert("KFrau", 0)
                                {
                                Checkbox = true,
                                FeldName = "CA_KGeschlechtVP" + _nrPerson
                                });
                            break;

                        case BT_ST_Anredeschluessel.Frau_2:
                        case BT_ST_Anredeschluessel.Fraeulein_5:
                            _variablenListe.Add(new BT_DruckVarWert("KFrau", 1)
                                {
                                Checkbox = true,
                                FeldName = "CA_KGeschlechtVP" + _nrPerson
                                });

                            _variablenListe.Add(new BT_DruckVarWert("KMann", 0)
                                {
                                Checkbox = true,
                                FeldName = "CA_KGeschlechtVP" + _nrPerson
                                });
                            break;
                        }
                    }
                else
                    {
                    // With neither Geschlecht nor Anrede set, both checkboxes are added unchecked
                    // and kept as form fields, so the sex can still be ticked on the form.
                    _variablenListe.Add(new BT_DruckVarWert("KMann", 0)
                        {
                        Checkbox = true,
                        FeldName = "CA_KGeschlechtVP" + _nrPerson,
                        FormularfeldBleiben = true
                        });

                    _variablenListe.Add(new BT_DruckVarWert("KFrau", 0)
                        {
                        Checkbox = true,
                        FeldName = "CA_KGeschlechtVP" + _nrPerson,
                        FormularfeldBleiben = true
                        });
                    }

                // A present birth date is formatted as day.month.year; for example, 7 March 1980
                // becomes "07.03.1980". Unlike the other filled values, it still sets
                // FormularfeldBleiben to true, but it gets no FeldName or FeldBreite. A missing
                // date gives a null value with the "CA_GebDatVP" field.
                _variablenListe.Add(_person.Geburtsdatum_DateTime.HasValue
                    ? new BT_DruckVarWert("GebDat", _person.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy"))
                        {
                        FormularfeldBleiben = true
                        }
                    : new BT_DruckVarWert("GebDat", null)
                        {
                        FeldBreite = 480,
                        FormularfeldBleiben = true,
                        FeldName = "CA_GebDatVP" + _nrPerson
                        });

                // Betriebseintritt is formatted like the birth date. A missing Berufstaetigkeit or
                // a missing date both lead to the empty "CA_BetriebseintrittVP" field.
                if (_person.Berufstaetigkeit is not null && _person.Berufstaetigkeit.Betriebseintritt_DateTime.HasValue)
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Betriebseintritt", _person.Berufstaetigkeit!.Betriebseintritt_DateTime!.Value.ToString("dd.MM.yyyy")));
                    }
                else
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Betriebseintritt", null)
                        {
                        FeldBreite = 480,
                        FormularfeldBleiben = true,
                        FeldName = "CA_BetriebseintrittVP" + _nrPerson
                        });
                    }

                // Austritt has no data source here: it is always added as an empty, fillable
                // field, in both branches.
                _variablenListe.Add(new BT_DruckVarWert("Austritt", null)
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "CA_AustrittVP" + _nrPerson
                    });

                // These three values come from the LiefereVariable helpers, which are given the
                // person and the product. No empty-field fallback is added here, so whatever the
                // helpers return is printed as is. Only the null-person branch gives these
                // variables their own field names.
                _variablenListe.Add(new BT_DruckVarWert("BT000_100_Z32", this.LiefereVariableBT000_100_Z32(_person, _produkt)));
                _variablenListe.Add(new BT_DruckVarWert("BT000_100_Z32a", this.LiefereVariableBT000_100_Z32a(_person, _produkt)));
                _variablenListe.Add(new BT_DruckVarWert("BT000_100_Z38", this.LiefereVariableBT000_100_Z38(_person, _produkt)));
                }
            else
                {
                // A null person gets every variable as an empty fillable field. The names match
                // the other branch, although the order of the Add calls differs.
                _variablenListe.Add(new BT_DruckVarWert("LfdNr", "")
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "Ca_PersNr" + _nrPerson
                    });

                _variablenListe.Add(new BT_DruckVarWert("Nachname", "")
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "CA_NachnameVP" + _nrPerson
                    });

                _variablenListe.Add(new BT_DruckVarWert("Vorname", "")
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "CA_VornameVP" + _nrPerson
                    });

                _variablenListe.Add(new BT_DruckVarWert("Titel", "")
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "CA_TitelVP" + _nrPerson
                    });

                // Both sex checkboxes are unchecked and fillable, like the fallback used when
                // Geschlecht and Anrede are both missing.
                _variablenListe.Add(new BT_DruckVarWert("KMann", 0)
                    {
                    Checkbox = true,
                    FeldName = "CA_KGeschlechtVP" + _nrPerson,
                    FormularfeldBleiben = true
                    });

                _variablenListe.Add(new BT_DruckVarWert("KFrau", 0)
                    {
                    Checkbox = true,
                    FeldName = "CA_KGeschlechtVP" + _nrPerson,
                    FormularfeldBleiben = true
                    });

                _variablenListe.Add(new BT_DruckVarWert("Strasse", "")
                    {
                    FeldBreite = 1330,
                    FormularfeldBleiben = true,
                    FeldName = "CA_StrasseVP" + _nrPerson
                    });

                _variablenListe.Add(new BT_DruckVarWert("Ort", "")
                    {
                    FeldBreite = 1330,
                    FormularfeldBleiben = true,
                    FeldName = "CA_OrtVP" + _nrPerson
                    });

                _variablenListe.Add(new BT_DruckVarWert("GebDat", null)
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "CA_GebDatVP" + _nrPerson
                    });

                _variablenListe.Add(new BT_DruckVarWert("Betriebseintritt", null)
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "CA_BetriebseintrittVP" + _nrPerson
                    });

                _variablenListe.Add(new BT_DruckVarWert("Austritt", null)
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "CA_AustrittVP" + _nrPerson
                    });

                // The three helper-derived variables get the field names "CA_STellungVP",
                // "CA_StatusVP" and "CA_OrganVP" only in this branch. Each name is suffixed with
                // the person number.
                _variablenListe.Add(new BT_DruckVarWert("BT000_100_Z32", "")
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "CA_STellungVP" + _nrPerson
                    });

                _variablenListe.Add(new BT_DruckVarWert("BT000_100_Z32a", "")
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "CA_StatusVP" + _nrPerson
                    });

                _variablenListe.Add(new BT_DruckVarWert("BT000_100_Z38", "")
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "CA_OrganVP" + _nrPerson
                    });
                }

            // The filled variant is appended to the shared list after all its variables are added.
            m_variantenListe.Add(_variante);
            }

        /// <summary>
        /// Adds the block for the BT_Partner passed as _versicherungsNehmer: name, e-mail, two
        /// phones, the existing-customer checkboxes with previous contract numbers, and the first
        /// address. It is a plain BT_DruckInfo with report number 901, not a group variant.
        /// </summary>
        private void AusgebenBausteinBT000_100_A4_8(BT_Partner? _versicherungsNehmer, BT_DruckInfo? _fuss, BT_Produkt? _produkt)

            {
            BT_DruckInfo _variante = new BT_DruckInfo("0_A4.8")
                {
                VariantenNrInReport = 901,
                Abstand = BT_BausteinAbstand.Standard
                };

            if (_fuss is not null)
                {
                _variante.FussBaustein = _fuss;
                }

            // The block attaches to the current group and closes it. Both flags are set
            // unconditionally.
            _variante.AnGruppeAnhaengen = true;
            _variante.LetzterBausteinInGruppe = true;

            List<BT_DruckVarWert> _variablenListe = new List<BT_DruckVarWert>();
            _variante.VariablenListe = _variablenListe;

            // The address parts start as empty strings and are overwritten only from non-empty
            // address data. A null partner, or a partner without an address, therefore reaches the
            // address section below with every part empty.
            string? _strasse = "";
            string? _hausnummer = "";
            string _land = "";
            string? _plz = "";
            string? _ort = "";

            if (_versicherungsNehmer is not null)
                {
                // Only the first entry of Anschrift is used. The Count check guards the index, and
                // the null check skips a null first entry.
                if (_versicherungsNehmer.Anschrift.Count > 0 && _versicherungsNehmer.Anschrift[0] is not null)
                    {
                    if (!string.IsNullOrEmpty(_versicherungsNehmer.Anschrift[0].Strasse))
                        {
                        _strasse = _versicherungsNehmer.Anschrift[0].Strasse;
                        }

                    if (!string.IsNullOrEmpty(_versicherungsNehmer.Anschrift[0].Hausnummer))
                        {
                        _hausnummer = _versicherungsNehmer.Anschrift[0].Hausnummer;
                        }

                    // Land is converted twice: once for the test and once for the value. The
                    // null-forgiving operator relies on the non-empty check just before it.
                    if (!string.IsNullOrEmpty(BT_EnumToString.Land(_versicherungsNehmer.Anschrift[0].Land)))
                        {
                        _land = BT_EnumToString.Land(_versicherungsNehmer.Anschrift[0].Land)!;
                        }

                    if (!string.IsNullOrEmpty(_versicherungsNehmer.Anschrift[0].Postleitzahl))
                        {
                        _plz = _versicherungsNehmer.Anschrift[0].Postleitzahl;
                        }

                    if (!string.IsNullOrEmpty(_versicherungsNehmer.Anschrift[0].Ort))
                        {
                        _ort = _versicherungsNehmer.Anschrift[0].Ort;
                        }
                    }

                // Name and e-mail follow one rule. A missing value is always kept as a form field,
                // while a present value is kept as a form field only when _antragCloud is true.
                if (string.IsNullOrWhiteSpace(_versicherungsNehmer.GetNameLang()))
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Firmenname", "")
                        {
                        FeldBreite = 1330,
                        FormularfeldBleiben = true
                        });
                    }
                else
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Firmenname", _versicherungsNehmer.GetNameLang())
                        {
                        FeldBreite = 1330,
                        FormularfeldBleiben = _antragCloud
                        });
                    }

                if (string.IsNullOrWhiteSpace(_versicherungsNehmer.EMail()))
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Firmen-EMail", "")
                        {
                        FeldBreite = 1330,
                        FormularfeldBleiben = true
                        });
                    }
                else
                    {
                    _variablenListe.Add(new BT_DruckVarWert("Firmen-EMail", _versicherungsNehmer.EMail())
                        {
                        FeldBreite = 1330,
                        FormularfeldBleiben = _antragCloud
                        });
                    }

                // The phone entries that Telefon1() and Telefon2() read, in their stored order.
                // The type labels for phone 1 and phone 2 are read from the first and second of
                // these.
                BT_Kommunikationsverbindung[] kommVerb = _versicherungsNehmer.GetTelefonverbindungen().ToArray();
                // A missing first phone clears both the number and its type label "GPM_tel1". A
                // present one takes its label from the ArtID of the first connection in kommVerb,
                // converted by TelefonKommunikationstyp.
                if (string.IsNullOrWhiteSpace(_versicherungsNehmer.Telefon1()))
                    {
                    _variablenListe.Add(new BT_DruckVarWert("FirmenTelefon1", "")
                        {
                        FeldBreite = 480,
                        FormularfeldBleiben = true
                        });
                    _variablenListe.Add(new BT_DruckVarWert("GPM_tel1", ""));
                    }
                else
                    {
                    _variablenListe.Add(new BT_DruckVarWert("FirmenTelefon1", _versicherungsNehmer.Telefon1()!)
                        {
                        FeldBreite = 480,
                        FormularfeldBleiben = _antragCloud
                        });
                    _variablenListe.Add(new BT_DruckVarWert("GPM_tel1", BT_EnumToString.TelefonKommunikationstyp(kommVerb[0].ArtID)));
                    }

                // The second phone works like the first, with its type label read from the second
                // connection in kommVerb.
                if (string.IsNullOrWhiteSpace(_versicherungsNehmer.Telefon2()))
                    {
                    _variablenListe.Add(new BT_DruckVarWert("FirmenTelefon2", "")
                        {
                        FeldBreite = 480,
                        FormularfeldBleiben = true
                        });
                    _variablenListe.Add(new BT_DruckVarWert("GPM_tel2", ""));
                    }
                else
                    {
                    _variablenListe.Add(new BT_DruckVarWert("FirmenTelefon2", _versicherungsNehmer.Telefon2()!)
                        {
                        FeldBreite = 480,
                        FormularfeldBleiben = _antragCloud
                        });
                    _variablenListe.Add(new BT_DruckVarWert("GPM_tel2", BT_EnumToString.TelefonKommunikationstyp(kommVerb[1].ArtID)));
                    }

                // BereitsKunde has three states. With true, "KFirmaNueKundeja" is 1 and previous
                // contract numbers are collected. With false, "KFirmaNueKundenein" is 1 and
                // "NLVNummernFirma" stays empty. With null, both checkboxes are 0 and all three
                // stay fillable.
                if (_versicherungsNehmer.BereitsKunde is not null)
                    {
                    if (_versicherungsNehmer.BereitsKunde == true)
                        {
                        _variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundeja", 1)
                            {
                            Checkbox = true,
                            FormularfeldBleiben = _antragCloud
                            });
                        _variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundenein", 0)
                            {
                            Checkbox = true,
                            FormularfeldBleiben = _antragCloud
                            });

                        // Vorversicherung

                        string vorVersicherung = string.Empty;

                        // OfType drops null entries, so this test is true whenever at least one
                        // BT_BestandsaktionDaten exists. In that case, only the first contract
                        // number of the first VorNebenVersicherung on the BT_Antrag is used. The
                        // partner's own Vertragsnummer list is read only when no such entry
                        // exists.
                        if (base.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault() is not null)
                            {
                            if ((base.TAA as BT_Antrag)!.VorNebenVersicherung is not null && (base.TAA as BT_Antrag)!.VorNebenVersicherung!.FirstOrDefault() is not null)
                                {
                                BT_VorNebenVersicherung? nvg = (base.TAA as BT_Antrag)!.VorNebenVersicherung!.FirstOrDefault();
                                if (nvg is not null && nvg!.Vertragsnummer is not null)
                                    {
                                    BT_Vertragsnummer? vn = nvg!.Vertragsnummer!.FirstOrDefault();
                                    if (vn is not null)
                                        {
                                        vorVersicherung = vn.Versicherungsscheinnummer;
                                        }

                                    // The separator is appended even when no contract number was
                                    // found. The string then becomes ", ", which passes the
                                    // whitespace test below and is trimmed to "". That empty value
                                    // uses FormularfeldBleiben = _antragCloud, not true.
                                    vorVersicherung += ", ";
                                    }
                                }
                            }

                        else if (_versicherungsNehmer.Vertragsnummer is not null)
                            {
                            // Every item is followed by ", ". For example, ["A1", "B2"] builds
                            // "A1, B2, ". A null item adds nothing before its separator, because
                            // string concatenation treats null as an empty string.
                            foreach (string? item in _versicherungsNehmer.Vertragsnummer)
                                {
                                vorVersicherung += item;
                                vorVersicherung += ", ";
                                }
                            }

                        // The trailing ", " is cut off by removing the last two characters, so
                        // "A1, B2, " becomes "A1, B2". Every non-empty result ends in that
                        // separator, so the Remove call never gets a negative start.
                        if (!string.IsNullOrWhiteSpace(vorVersicherung))
                            {
                            // Remove last ', '
                            string vorh = vorVersicherung.Remove(vorVersicherung.Length - 2, 2);

                            _variablenListe.Add(new BT_DruckVarWert("NLVNummernFirma", vorh)
                                {
                                FeldBreite = 480,
                                FormularfeldBleiben = _antragCloud
                                });
                            }
                        else
                            {
                            // Nothing was collected, so the field is left empty and kept as a form
                            // field.
                            _variablenListe.Add(new BT_DruckVarWert("NLVNummernFirma", "")
                                {
                                FeldBreite = 480,
                                FormularfeldBleiben = true
                                });
                            }
                        }
                    else
                        {
                        // Not an existing customer: the "nein" box is checked, and the
                        // contract-number field is empty. Its FormularfeldBleiben follows
                        // _antragCloud here, not true.
                        _variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundeja", 0)
                            {
                            Checkbox = true,
                            FormularfeldBleiben = _antragCloud
                            });
                        _variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundenein", 1)
                            {
                            Checkbox = true,
                            FormularfeldBleiben = _antragCloud
                            });
                        _variablenListe.Add(new BT_DruckVarWert("NLVNummernFirma", "")
                            {
                            FeldBreite = 480,
                            FormularfeldBleiben = _antragCloud
                            });
                        }
                    }
                else
                    {
                    // BereitsKunde is unknown, so neither box is checked, and all three fields
                    // stay fillable regardless of _antragCloud.
                    _variablenListe.Add(new BT_DruckVarWert("NLVNummernFirma", "")
                        {
                        FeldBreite = 480,
                        FormularfeldBleiben = true
                        });
                    _variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundeja", 0)
                        {
                        Checkbox = true,
                        FormularfeldBleiben = true
                        });
                    _variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundenein", 0)
                        {
                        Checkbox = true,
                        FormularfeldBleiben = true
                        });
                    }
                }
            else
                {
                // A null partner gets every partner variable empty and fillable. The address
                // variables are still added below, from the empty initial strings.
                _variablenListe.Add(new BT_DruckVarWert("Firmenname", "")
                    {
                    FeldBreite = 1330,
                    FormularfeldBleiben = true
                    });
                _variablenListe.Add(new BT_DruckVarWert("Firmen-EMail", "")
                    {
                    FeldBreite = 1330,
                    FormularfeldBleiben = true
                    });
                _variablenListe.Add(new BT_DruckVarWert("FirmenTelefon1", "")
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true
                    });
                _variablenListe.Add(new BT_DruckVarWert("GPM_tel1", ""));
                _variablenListe.Add(new BT_DruckVarWert("FirmenTelefon2", "")
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true
                    });
                _variablenListe.Add(new BT_DruckVarWert("GPM_tel2", ""));
                _variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundeja", 0)
                    {
                    Checkbox = true,
                    FormularfeldBleiben = true
                    });
                _variablenListe.Add(new BT_DruckVarWert("KFirmaNueKundenein", 0)
                    {
                    Checkbox = true,
                    FormularfeldBleiben = true
                    });
                _variablenListe.Add(new BT_DruckVarWert("NLVNummernFirma", "")
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true
                    });
                }

            // The address variables are added after the partner branch, so they appear in every
            // case. Each is empty and fillable when its part is missing or whitespace; otherwise,
            // FormularfeldBleiben follows _antragCloud.
            if (string.IsNullOrWhiteSpace(_strasse))
                {
                _variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", "")
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true
                    });
                }
            else
                {
                _variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", _strasse)
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = _antragCloud
                    });
                }

            if (string.IsNullOrWhiteSpace(_hausnummer))
                {
                _variablenListe.Add(new BT_DruckVarWert("Firmenhausnummer", "")
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true
                    });
                }
            else
                {
                _variablenListe.Add(new BT_DruckVarWert("Firmenhausnummer", _hausnummer)
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = _antragCloud
                    });
                }

            // _land is the only non-nullable local here, because it is assigned only through the
            // null-forgiving conversion above.
            if (string.IsNullOrWhiteSpace(_land))
                {
                _variablenListe.Add(new BT_DruckVarWert("Firmenland", "")
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true
                    });
                }
            else
                {
                _variablenListe.Add(new BT_DruckVarWert("Firmenland", _land)
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = _antragCloud
                    });
                }

            if (string.IsNullOrWhiteSpace(_plz))
                {
                _variablenListe.Add(new BT_DruckVarWert("Firmenplz", "")
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = true
                    });
                }
            else
                {
                _variablenListe.Add(new BT_DruckVarWert("Firmenplz", _plz)
                    {
                    FeldBreite = 480,
                    FormularfeldBleiben = _antragCloud
                    });
                }

            // Ort uses the wider FeldBreite 1330, like the name and e-mail lines, while the other
            // address parts use 480.
            if (string.IsNullOrWhiteSpace(_ort))
                {
                _variablenListe.Add(new BT_DruckVarWert("Firmenort", "")
                    {
                    FeldBreite = 1330,
                    FormularfeldBleiben = true
                    });
                }
            else
                {
                _variablenListe.Add(new BT_DruckVarWert("Firmenort", _ort)
                    {
                    FeldBreite = 1330,
                    FormularfeldBleiben = _antragCloud
                    });
                }

            // The company block is appended to the shared list after all its variables are added.
            m_variantenListe.Add(_variante);
            }
        }
    }
