/*
 * Builds the print entries for the Versorgungsanalyse by appending BT_DruckInfo objects, each
 * carrying a list of named BT_DruckVarWert values, to the shared m_variantenListe. The insured
 * person's occupation selects one path, tested in this order: civil servant, public service,
 * employed or one of two StellungImBeruf values, then self-employed. Each path returns or ends the
 * method, so at most one path runs, and a person matching none adds nothing. Within a path,
 * entries are appended in report order and interleaved with LiefereBaustein calls that take
 * _hvProd, so the order of Add calls and helper calls sets the sequence in m_variantenListe. Group
 * flags on the entries mark where each appended group starts and ends.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio.Partner;

    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {

        /// <summary>
        /// Versorgungsanalyse
        /// </summary>
        public void Versorgungsanalyse()
        {
            // Hilfsvariablen für Varianten, wo es auf Varianteneinstellung ankommt!
            BT_DruckInfo variante = null;
            // Only the civil-servant path uses this; it holds the 0_V1.1f entry, which alone among
            // these entries takes extra group elements.
            BT_DruckInfoGruppen variante_g = null;

            // Every path assigns a fresh list here before adding values, so no values carry over
            // from one entry to the next.
            List<BT_DruckVarWert> _varwertTempListe;
            // Stays 0 when there is no income data, so GesamtBezug in 0_V1.1c prints "0" rather
            // than being left out.
            decimal _bruttoMonatsBezuege = 0.0M;
            // Only the first Einkommen entry is read, here and in every later income lookup in
            // this method.
            if (insuredPerson.Einkommen != null && insuredPerson.Einkommen[0].Bruttomonatseinkommen != null)
            {
                _bruttoMonatsBezuege = (decimal)insuredPerson.Einkommen[0].Bruttomonatseinkommen;
            }

            // Civil-servant path: it builds two appended groups (0_V1.1b to 0_V1.1c and 0_V1.1d to
            // 0_V1.1f) after a personal-data entry that opens a new page, then returns.
            if (insuredPerson.IstBeamter())
            {
                // Every path's first entry sets the elmevex name and BausteinAufNeuerSeite, which
                // puts the section on a new page.
                variante = new BT_DruckInfo(@"0_V1.1a")
                {
                    VariantenNrInReport = 1,
                    ElmevexName = @"BT_Leben_V.elmevex",
                    BausteinAufNeuerSeite = true
                };
                _varwertTempListe = new List<BT_DruckVarWert>();
                // The list is passed by ref, so whatever list the call leaves in the variable is
                // the one attached on the next line.
                FuelleVariablenZuPersoenlicheDaten(ref _varwertTempListe, insuredPerson);
                variante.VariablenListe = _varwertTempListe;

                m_variantenListe.Add(variante);

                // Starts the first appended group; 0_V1.1c below closes it with
                // LetzterBausteinInGruppe.
                variante = new BT_DruckInfo(@"0_V1.1b")
                {
                    VariantenNrInReport = 2,
                    AnGruppeAnhaengen = true,
                    ErsterBausteinInGruppe = true
                };
                _varwertTempListe = new List<BT_DruckVarWert>();

                // Both stay null when Berufstaetigkeit is missing, and every later use in this
                // path checks them first, falling back to placeholders or zeros.
                BT_Besoldungsdaten _besoldung = null;
                BT_Besoldungsdaten _besoldungImAlter = null;
                string _besoldungsString = string.Empty;
                if (insuredPerson.Berufstaetigkeit != null)
                {
                    _besoldung = insuredPerson.Berufstaetigkeit.Besoldungsdaten;
                    if (_besoldung != null)
                    {
                        // Group and step joined by a slash, for example Besoldungsgruppe "G" and
                        // Besoldungsstufe "4" give "G/4".
                        _besoldungsString = _besoldung.Besoldungsgruppe + "/"
                            + _besoldung.Besoldungsstufe;
                    }
                    _besoldungImAlter = insuredPerson.Berufstaetigkeit.BesoldungsdatenImAlter;
                }

                // Added on every path through this block, so the template always receives
                // BOrdnung, empty when there is no Besoldung.
                _varwertTempListe.Add(new BT_DruckVarWert(@"BOrdnung", _besoldungsString));
                if (_besoldung != null)
                {
                    // A missing year or month count prints as "0" through the ?? 0 fallback.
                    _varwertTempListe.Add(new BT_DruckVarWert(
                        @"DZJahre", (_besoldung.Dienstzeit.LaufzeitJahre ?? 0).ToString()));
                    _varwertTempListe.Add(new BT_DruckVarWert(
                        @"DZMonate",
                        (_besoldung.Dienstzeit.LaufzeitMonate ?? 0).ToString()));
                    // Without SonstigeZeiten both values are still added as "0", so the template
                    // never lacks these variables.
                    if (_besoldung.SonstigeZeiten != null)
                    {
                        _varwertTempListe.Add(new BT_DruckVarWert(
                            @"SZJahre",
                            (_besoldung.SonstigeZeiten.LaufzeitJahre ?? 0).ToString()));
                        _varwertTempListe.Add(new BT_DruckVarWert(
                            @"SZMonate",
                            (_besoldung.SonstigeZeiten.LaufzeitMonate ?? 0).ToString()));
                    }
                    else
                    {
                        _varwertTempListe.Add(new BT_DruckVarWert(@"SZJahre", @"0"));
                        _varwertTempListe.Add(new BT_DruckVarWert(@"SZMonate", @"0"));
                    }

                    // The date prints as day.month.year with two-digit day and month.
                    if (_besoldung.DatumBesoldungstabelle_DateTime != null)
                    {
                        _varwertTempListe.Add(new BT_DruckVarWert(
                            @"BesoldungTab",
                            ((DateTime)_besoldung.DatumBesoldungstabelle_DateTime).ToString("dd.MM.yyyy")));
                    }
                    else
                    {
                        // A visible error marker printed in place of the date, so missing input
                        // shows up on the printout.
                        _varwertTempListe.Add(new BT_DruckVarWert(
                            @"BesoldungTab", @"<Fehler: Nicht in XML!>"));
                    }
                    // N0 rounds to whole units with the current culture's digit grouping, so
                    // 3456.7 prints as 3,457 or 3.457 depending on culture, followed by " EUR".
                    _varwertTempListe.Add(new BT_DruckVarWert(
                        @"BOrdnungWert",
                        (_besoldung.Grundbesoldung ?? 0).ToString("N0") + @" EUR"));
                }
                else
                {
                    // With no Besoldung the time fields print error markers, while BesoldungTab
                    // and BOrdnungWert are added empty.
                    _varwertTempListe.Add(new BT_DruckVarWert(@"DZJahre", @"<Fehler: Besoldung>"));
                    _varwertTempListe.Add(new BT_DruckVarWert(@"DZMonate", @"<Fehler: Besoldung>"));
                    _varwertTempListe.Add(new BT_DruckVarWert(@"SZJahre", @"<Fehler: Besoldung>"));
                    _varwertTempListe.Add(new BT_DruckVarWert(@"SZMonate", @"<Fehler: Besoldung>"));
                    _varwertTempListe.Add(new BT_DruckVarWert(@"BesoldungTab", string.Empty));
                    _varwertTempListe.Add(new BT_DruckVarWert(@"BOrdnungWert", string.Empty));
                }

                // The two checkbox variables always hold opposite values, so exactly one box is
                // ticked.
                if (insuredPerson.HatTeilzeit())
                {
                    _varwertTempListe.Add(new BT_DruckVarWert(@"KTeilzeitJa", 1) { Checkbox = true });
                    _varwertTempListe.Add(new BT_DruckVarWert(@"KTeilzeitNein", 0) { Checkbox = true });
                }
                else
                {
                    _varwertTempListe.Add(new BT_DruckVarWert(@"KTeilzeitJa", 0) { Checkbox = true });
                    _varwertTempListe.Add(new BT_DruckVarWert(@"KTeilzeitNein", 1) { Checkbox = true });
                }
                variante.VariablenListe = _varwertTempListe;
                m_variantenListe.Add(variante);

                // Both calls run between the group's first entry (0_V1.1b) and its last (0_V1.1c);
                // they receive _besoldung even when it is null.
                LiefereBausteinBT000_VZ1(_hvProd, _besoldung);
                LiefereBausteinBT000_VZ2(_hvProd, _besoldung, BT_ST_Versorgungsart.Alter);

                // Closes the first appended group and sets Normal_5 spacing.
                variante = new BT_DruckInfo(@"0_V1.1c")
                {
                    VariantenNrInReport = 3,
                    AnGruppeAnhaengen = true,
                    LetzterBausteinInGruppe = true,
                    Abstand = BT_BausteinAbstand.Normal_5
                };
                _varwertTempListe = new List<BT_DruckVarWert>();

                //Zulagen //! Kann bei Angabe vom Typ Zulage auch 0 ergeben aber von Null sein
                var _rfz = _besoldung != null ? _besoldung.GetRuhegehaltsfaehigeZulagenReal() : null;
                // Zulagen1 falls back to "0" both when there is no Besoldung and when the getter
                // returns null.
                if (_rfz != null)
                {
                    // Rounded to whole units, for example 212.6 prints as 213.
                    _varwertTempListe.Add(new BT_DruckVarWert(@"Zulagen1", ((decimal)_rfz).ToString("N0")));
                }
                else
                {
                    _varwertTempListe.Add(new BT_DruckVarWert(@"Zulagen1", @"0"));
                }

                var _nrfz = _besoldung != null ? _besoldung.GetNichtRuhegehaltsfaehigeZulagenReal() : null;
                if (_nrfz != null)
                {
                    _varwertTempListe.Add(new BT_DruckVarWert(@"Zulagen2", ((decimal)_nrfz).ToString("N0")));
                }
                else
                {
                    _varwertTempListe.Add(new BT_DruckVarWert(@"Zulagen2", @"0"));
                }

                // Uses the monthly gross worked out at the top of the method, so it shows "0" when
                // no income was entered.
                _varwertTempListe.Add(new BT_DruckVarWert(@"GesamtBezug", _bruttoMonatsBezuege.ToString("N0")));
                variante.VariablenListe = _varwertTempListe;

                m_variantenListe.Add(variante);

                // Runs after the first group is closed and before the second group opens.
                LiefereBausteinBT000_V1a(_hvProd);

                {
                    // Starts the second appended group, which covers the projection at retirement
                    // and is closed by 0_V1.1f.
                    variante = new BT_DruckInfo(@"0_V1.1d")
                    {
                        VariantenNrInReport = 6,
                        AnGruppeAnhaengen = true,
                        ErsterBausteinInGruppe = true
                    };
                    _varwertTempListe = new List<BT_DruckVarWert>();

                    // Null when the analysis partner data is missing or holds no desired age; the
                    // lookups further down depend on it.
                    int? _gewuenschtesRentenalter =
                        base.AnalysePartnerDatenKunde == null ? null
                        : base.AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter;
                    // PensionsAlter is always added, empty when no desired age is known.
                    _varwertTempListe.Add(_gewuenschtesRentenalter != null
                        ? new BT_DruckVarWert(
                            @"PensionsAlter", _gewuenschtesRentenalter.ToString())
                        : new BT_DruckVarWert(@"PensionsAlter", string.Empty));
                    // Uses the separate BesoldungsdatenImAlter rather than current pay; when it is
                    // missing both values print "<Fehler>".
                    if (_besoldungImAlter != null)
                    {
                        _varwertTempListe.Add(new BT_DruckVarWert(
                            @"BOrdnung",
                            _besoldungImAlter.Besoldungsgruppe + "/"
                            + _besoldungImAlter.Besoldungsstufe));
                        // BOrdnungWert is added empty rather than left out when the base pay in
                        // old age is null.
                        if (_besoldungImAlter.Grundbesoldung != null)
                        {
                            _varwertTempListe.Add(new BT_DruckVarWert(
                                @"BOrdnungWert",
                                ((decimal)_besoldungImAlter.Grundbesoldung).ToString("N0")));
                        }
                        else
                        {
                            _varwertTempListe.Add(new BT_DruckVarWert(
                                @"BOrdnungWert", string.Empty));
                        }
                    }
                    else
                    {
                        _varwertTempListe.Add(new BT_DruckVarWert(
                            @"BOrdnung", @"<Fehler>"));
                        _varwertTempListe.Add(new BT_DruckVarWert(
                            @"BOrdnungWert", @"<Fehler>"));
                    }


                    variante.VariablenListe = _varwertTempListe;

                    m_variantenListe.Add(variante);

                    // Passes the old-age pay data, which may be null, unlike the first call that
                    // passed current pay.
                    LiefereBausteinBT000_VZ1(_hvProd, _besoldungImAlter);

                    // Continues the second group with Normal_5 spacing and no first or last flag.
                    variante = new BT_DruckInfo(@"0_V1.1e")
                        {
                            VariantenNrInReport = 7,
                            AnGruppeAnhaengen = true,
                            Abstand = BT_BausteinAbstand.Normal_5
                        };
                    _varwertTempListe = new List<BT_DruckVarWert>();

                    // Reads the RuhegehaltfaehigeZulagen property directly, whereas 0_V1.1c used
                    // GetRuhegehaltsfaehigeZulagenReal; 0 is printed when either value is missing.
                    if (_besoldung != null && _besoldung.RuhegehaltfaehigeZulagen != null)
                    {
                        _varwertTempListe.Add(new BT_DruckVarWert(
                            @"Zulagen1", ((decimal)_besoldung.RuhegehaltfaehigeZulagen).ToString("N0")));
                    }
                    else
                    {
                        _varwertTempListe.Add(new BT_DruckVarWert(@"Zulagen1", @"0"));
                    }

                    // When either the pay data or the desired age is missing, neither
                    // Dienstbezuege nor RuhegehaltProz is added at all.
                    if (_besoldung != null && _gewuenschtesRentenalter != null)
                    {
                        // Takes the first result whose AlterJahre equals the desired age, for
                        // example the entry with AlterJahre 67 for a desired age of 67.
                        BT_BrainForceErgebnis zg = _besoldung.GetBrainForceErgebnisAlter().
                            FirstOrDefault(x => x.AlterJahre == _gewuenschtesRentenalter);
                        if (zg != null)
                        {
                            // A matching result with a null field leaves that variable out, unlike
                            // the no-match case, which prints "0" for both.
                            if (zg.RuhegehaltfaehigeDienstbezuege != null)
                                _varwertTempListe.Add(new BT_DruckVarWert(
                                    @"Dienstbezuege", ((decimal)zg.RuhegehaltfaehigeDienstbezuege)
                                    .ToString("N0")));
                            // The rate uses two decimals, for example 71.75 stays 71.75, while
                            // amounts elsewhere are rounded to whole units.
                            if (zg.Ruhegehaltssatz != null)
                                _varwertTempListe.Add(new BT_DruckVarWert(
                                    @"RuhegehaltProz", ((decimal)zg.Ruhegehaltssatz).ToString("N2")));
                        }
                        else
                        {
                            _varwertTempListe.Add(new BT_DruckVarWert(@"Dienstbezuege", @"0"));
                            _varwertTempListe.Add(new BT_DruckVarWert(@"RuhegehaltProz", @"0"));
                        }
                    }

                    // Fetches the statutory pension entry for old age; with no entry, Brutto is
                    // not added to this variant.
                    BT_GesetzlicherVersorgungsbaustein _gesetzlichePension =
                        base.AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter);
                    if (_gesetzlichePension != null)
                    {
                        // Comparing with true sends any other setting to the nominal-value branch;
                        // the chosen value being null also leaves Brutto out.
                        if (base.Voreinstellungsdaten.Inflationsbetrachtung == true)
                        {
                            if (_gesetzlichePension.GewichteterWertRentenBeginn != null)
                            {
                                _varwertTempListe.Add(new BT_DruckVarWert(
                                    @"Brutto",
                                    ((decimal)_gesetzlichePension.GewichteterWertRentenBeginn).ToString("N0")));
                            }
                        }
                        else
                        {
                            if (_gesetzlichePension.Wert != null)
                            {
                                _varwertTempListe.Add(new BT_DruckVarWert(
                                    @"Brutto",
                                    ((decimal)_gesetzlichePension.Wert).ToString("N0")));
                            }
                        }
                    }

                    variante.VariablenListe = _varwertTempListe;

                    m_variantenListe.Add(variante);

                    // Both calls get false and run after 0_V1.1e and before the group's closing
                    // entry.
                    LiefereBausteinBT000_VZ5(_hvProd, false);
                    LiefereBausteinBT000_VZ6(_hvProd, false);

                    // A group-capable entry that closes the second group; below it may receive an
                    // extra footer element.
                    variante_g = new BT_DruckInfoGruppen(@"0_V1.1f")
                    {
                        VariantenNrInReport = 8,
                        AnGruppeAnhaengen = true,
                        LetzterBausteinInGruppe = true,
                        Abstand = BT_BausteinAbstand.Normal_5
                    };
                    _varwertTempListe = new List<BT_DruckVarWert>();

                    BT_VersorgungsSumme _vs = null;
                    // Without partner data, or without a sum for old age, neither Brutto nor Netto
                    // is added.
                    if (base.AnalysePartnerDatenKunde != null)
                    {
                        _vs = base.AnalysePartnerDatenKunde.GetVersorgungsSumme(BT_ST_Versorgungsart.Alter);
                    }
                    if (_vs != null)
                    {
                        // Once a sum exists, Brutto and Netto are always added, and a null source
                        // value prints as "0".
                        decimal _temp = 0;
                        // The inflation setting chooses between the weighted value at pension
                        // start and the nominal value, for gross here and for net below.
                        if (base.Voreinstellungsdaten.Inflationsbetrachtung == true)
                        {
                            if (_vs.GewichteterWertRentenBeginn != null)
                            {
                                _temp = (decimal)_vs.GewichteterWertRentenBeginn;
                            }
                            _varwertTempListe.Add(new BT_DruckVarWert(@"Brutto", _temp.ToString("N0")));
                        }
                        else
                        {
                            if (_vs.Wert != null)
                            {
                                _temp = (decimal)_vs.Wert;
                            }
                            _varwertTempListe.Add(new BT_DruckVarWert(@"Brutto", _temp.ToString("N0")));
                        }

                        // Reset so that a missing net value prints 0 rather than the gross value
                        // just stored.
                        _temp = 0;
                        if (base.Voreinstellungsdaten.Inflationsbetrachtung == true)
                        {
                            if (_vs.GewichteterNettoWertRentenBeginn != null)
                            {
                                _temp = (decimal)_vs.GewichteterNettoWertRentenBeginn;
                            }
                            _varwertTempListe.Add(new BT_DruckVarWert(@"Netto", _temp.ToString("N0")));
                        }
                        else
                        {
                            if (_vs.NettoWert != null)
                            {
                                _temp = (decimal)_vs.NettoWert;
                            }
                            _varwertTempListe.Add(new BT_DruckVarWert(@"Netto", _temp.ToString("N0")));
                        }
                    }

                    // The VZ8 text is requested once for this test and again for the variable, so
                    // both calls must give the same result.
                    if (string.IsNullOrWhiteSpace(LiefereTextZuVariableBT000_VZ8()))
                    {
                        //Leeren Baustein ohne eigene Textvariable einsetzen
                        BT_DruckInfoErweitert _bausteinVZ8 = new BT_DruckInfoErweitert(@"Fuss")
                        {
                            ZusatzInfo =
                                BT_BausteinZusatzInfo.Zeilen_Loeschen | BT_BausteinZusatzInfo.Leerzeile_Einfuegen
                        };
                        _bausteinVZ8.AddDeleteZeile(1, 1);
                        variante_g.AddGruppeelemente(_bausteinVZ8);
                    }
                    else
                    {
                        // With text, the template gets it through the BT000_Z54 variable and no
                        // extra element is added.
                        _varwertTempListe.Add(new BT_DruckVarWert(@"BT000_Z54", LiefereTextZuVariableBT000_VZ8()));
                    }
                    variante_g.VariablenListe = _varwertTempListe;
                    m_variantenListe.Add(variante_g);

                    // These calls run after the group's closing entry has been added.
                    LiefereBausteinBT000_V1c(_hvProd);
                    LiefereBausteinBT000_VZ11(_hvProd);

                    // Marks whichever entry is last after the preceding calls as the end of a
                    // group; it must run before VZ3 so that its output falls outside the group.
                    variante = m_variantenListe.Last();
                    variante.LetzterBausteinInGruppe = true;

                    LiefereBausteinBT000_VZ3(_hvProd);
                }

                // Ends the method so that the later occupation checks cannot add a second section.
                return;
            }
            // Public-service path: personal data, one income entry, helper blocks, then a closing
            // entry; it uses report numbers 20 to 22.
            if (insuredPerson.IstOeffentlicherDienst())
            {
                #region Vertretbarkeitsgehalt
                variante = new BT_DruckInfo(@"0_V1.2a")
                {
                    VariantenNrInReport = 20,
                    ElmevexName = @"BT_Leben_V.elmevex",
                    BausteinAufNeuerSeite = true
                };
                _varwertTempListe = new List<BT_DruckVarWert>();

                FuelleVariablenZuPersoenlicheDaten(ref _varwertTempListe, insuredPerson);

                variante.VariablenListe = _varwertTempListe;
                m_variantenListe.Add(variante);

                // This income entry has no group flags, unlike the entries of the civil-servant
                // path.
                variante = new BT_DruckInfo(@"0_V1.2b") { VariantenNrInReport = 21 };
                _varwertTempListe = new List<BT_DruckVarWert>();

                // JBrutto and MBrutto are always added, empty when income data or the value is
                // missing.
                if (insuredPerson.Einkommen != null && insuredPerson.Einkommen[0].Bruttojahreseinkommen != null)
                {
                    _varwertTempListe.Add(new BT_DruckVarWert(
                        @"JBrutto", ((decimal)insuredPerson.Einkommen[0].Bruttojahreseinkommen).ToString("N0")));
                }
                else { _varwertTempListe.Add(new BT_DruckVarWert(@"JBrutto", string.Empty)); }

                if (insuredPerson.Einkommen != null && insuredPerson.Einkommen[0].Bruttomonatseinkommen != null)
                {
                    _varwertTempListe.Add(new BT_DruckVarWert(
                        @"MBrutto", ((decimal)insuredPerson.Einkommen[0].Bruttomonatseinkommen).ToString("N0")));
                }
                else { _varwertTempListe.Add(new BT_DruckVarWert(@"MBrutto", string.Empty)); }

                // Prior-year salaries are looked up by calendar year relative to the system
                // clock's current year.
                if (insuredPerson.Einkommen != null && insuredPerson.Einkommen[0].VorjahresGehalt.Count > 0)
                {
                    // For current year N the three lookups below take Jahr N-1, N-2 and N-3; an
                    // entry for any other year is ignored.
                    int _aktJahr = DateTime.Now.Year;
                    //Vorjahre: Jahr, Vorjahr, VorVorjahr, VorVorVorjahr

                    //Vorjahr bzw. Verrechnungsjahr
                    BT_VorjahresGehalt _vjGehalt = insuredPerson.Einkommen[0].VorjahresGehalt
                        .Where(p => p.Jahr == _aktJahr - 1).FirstOrDefault();
                    // When several entries share a year, the first one found is used; a missing
                    // year gives two empty variables, while a found year with a null salary prints
                    // "0".
                    if (_vjGehalt != null)
                    {
                        _varwertTempListe.Add(new BT_DruckVarWert(
                            @"JBruttoVorjahr",
                            (_vjGehalt.BruttoJahresgehalt ?? 0).ToString("N0")));
                        _varwertTempListe.Add(new BT_DruckVarWert(@"Vorjahr", _vjGehalt.Jahr.ToString()));
                    }
                    else
                    {
                        _varwertTempListe.Add(new BT_DruckVarWert(@"JBruttoVorjahr", string.Empty));
                        _varwertTempListe.Add(new BT_DruckVarWert(@"Vorjahr", string.Empty));
                    }

                    //VorVorjahr
                    BT_VorjahresGehalt _vvjGehalt = insuredPerson.Einkommen[0].VorjahresGehalt
                        .Where(p => p.Jahr == _aktJahr - 2).FirstOrDefault();
                    if (_vvjGehalt != null)
                    {
                        _varwertTempListe.Add(new BT_DruckVarWert(
                            @"JBruttoVorVorjahr",
                            (_vvjGehalt.BruttoJahresgehalt ?? 0).ToString("N0")));
                        _varwertTempListe.Add(new BT_DruckVarWert(@"VorVorjahr", _vvjGehalt.Jahr.ToString()));
                    }
                    else
                    {
                        _varwertTempListe.Add(new BT_DruckVarWert(@"JBruttoVorVorjahr", string.Empty));
                        _varwertTempListe.Add(new BT_DruckVarWert(@"VorVorjahr", string.Empty));
                    }

                    //VorVorVorjahr
                    BT_VorjahresGehalt _vvvjGehalt = insuredPerson.Einkommen[0].VorjahresGehalt
                        .Where(p => p.Jahr == _aktJahr - 3).FirstOrDefault();
                    if (_vvvjGehalt != null)
                    {
                        _varwertTempListe.Add(new BT_DruckVarWert(
                            @"JBruttoVorVorVorjahr",
                            (_vvvjGehalt.BruttoJahresgehalt ?? 0).ToString("N0")));
                        _varwertTempListe.Add(new BT_DruckVarWert(@"VorVorVorjahr", _vvvjGehalt.Jahr.ToString()));
                    }
                    else
                    {
                        _varwertTempListe.Add(new BT_DruckVarWert(@"JBruttoVorVorVorjahr", string.Empty));
                        _varwertTempListe.Add(new BT_DruckVarWert(@"VorVorVorjahr", string.Empty));
                    }
                }
                else
                {
                    // Without any prior-year data, all six variables are still added empty so the
                    // template always finds them.
                    _varwertTempListe.Add(new BT_DruckVarWert(@"JBruttoVorjahr", string.Empty));
                    _varwertTempListe.Add(new BT_DruckVarWert(@"Vorjahr", string.Empty));
                    _varwertTempListe.Add(new BT_DruckVarWert(@"JBruttoVorVorjahr", string.Empty));
                    _varwertTempListe.Add(new BT_DruckVarWert(@"VorVorjahr", string.Empty));
                    _varwertTempListe.Add(new BT_DruckVarWert(@"JBruttoVorVorVorjahr", string.Empty));
                    _varwertTempListe.Add(new BT_DruckVarWert(@"VorVorVorjahr", string.Empty));
                }

                // With income data a null count prints "0"; without income data the variable is
                // empty.
                if (insuredPerson.Einkommen != null)
                {
                    _varwertTempListe.Add(new BT_DruckVarWert(
                        @"AnzGehalt", (insuredPerson.Einkommen[0].AnzahlGehaelterProJahr ?? 0).ToString()));
                }
                else { _varwertTempListe.Add(new BT_DruckVarWert(@"AnzGehalt", string.Empty)); }

                // Same fallback as AnzGehalt: "0" for a null value, empty when there is no income
                // data.
                if (insuredPerson.Einkommen != null)
                {
                    _varwertTempListe.Add(new BT_DruckVarWert(
                        @"Versorgungspunkte", (insuredPerson.Einkommen[0].Versorgungspunkte ?? 0).ToString()));
                }
                else { _varwertTempListe.Add(new BT_DruckVarWert(@"Versorgungspunkte", string.Empty)); }

                variante.VariablenListe = _varwertTempListe;
                m_variantenListe.Add(variante);

                // The same helper order is used in the employed and self-employed paths: V1a, V1b,
                // V1c, VZ11, then the group end, then VZ3.
                LiefereBausteinBT000_V1a(_hvProd);
                LiefereBausteinBT000_V1b(_hvProd);
                LiefereBausteinBT000_V1c(_hvProd);
                LiefereBausteinBT000_VZ11(_hvProd);

                // Flags whichever entry is last after the four helper calls as the end of a group
                // before VZ3 runs.
                variante = m_variantenListe.Last();
                variante.LetzterBausteinInGruppe = true;

                LiefereBausteinBT000_VZ3(_hvProd);

                // A closing entry with no variable list of its own.
                variante = new BT_DruckInfo(@"0_V1.2c")
                {
                    VariantenNrInReport = 22,
                    ElmevexName = @"BT_Leben_V.elmevex"
                };

                m_variantenListe.Add(variante);
                #endregion Vertretbarkeitsgehalt

                return;
            }
            // Employed persons, and persons whose StellungImBeruf equals either listed value, get
            // this path; a null Berufstaetigkeit only rules out the two StellungImBeruf checks.
            if (insuredPerson.IstAngestellt() || (insuredPerson.Berufstaetigkeit != null
                && (insuredPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Lehramtsstudent_55
                || insuredPerson.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14)))
            {
                #region Gespaltenes Gehalt
                variante = new BT_DruckInfo(@"0_V1.4a")
                {
                    VariantenNrInReport = 30,
                    ElmevexName = @"BT_Leben_V.elmevex",
                    BausteinAufNeuerSeite = true
                };
                _varwertTempListe = new List<BT_DruckVarWert>();

                FuelleVariablenZuPersoenlicheDaten(ref _varwertTempListe, insuredPerson);

                variante.VariablenListe = _varwertTempListe;
                m_variantenListe.Add(variante);

                // Gets JBrutto, MBrutto and AnzGehalt with the same fallbacks as the
                // public-service path, but no prior-year or point values.
                variante = new BT_DruckInfo(@"0_V1.4b") { VariantenNrInReport = 31 };
                _varwertTempListe = new List<BT_DruckVarWert>();

                if (insuredPerson.Einkommen != null && insuredPerson.Einkommen[0].Bruttojahreseinkommen != null)
                {
                    _varwertTempListe.Add(new BT_DruckVarWert(
                        @"JBrutto", ((decimal)insuredPerson.Einkommen[0].Bruttojahreseinkommen).ToString("N0")));
                }
                else { _varwertTempListe.Add(new BT_DruckVarWert(@"JBrutto", string.Empty)); }

                if (insuredPerson.Einkommen != null && insuredPerson.Einkommen[0].Bruttomonatseinkommen != null)
                {
                    _varwertTempListe.Add(new BT_DruckVarWert(
                        @"MBrutto", ((decimal)insuredPerson.Einkommen[0].Bruttomonatseinkommen).ToString("N0")));
                }
                else { _varwertTempListe.Add(new BT_DruckVarWert(@"MBrutto", string.Empty)); }

                if (insuredPerson.Einkommen != null)
                {
                    _varwertTempListe.Add(new BT_DruckVarWert(
                        @"AnzGehalt", (insuredPerson.Einkommen[0].AnzahlGehaelterProJahr ?? 0).ToString()));
                }
                else { _varwertTempListe.Add(new BT_DruckVarWert(@"AnzGehalt", string.Empty)); }

                variante.VariablenListe = _varwertTempListe;
                m_variantenListe.Add(variante);

                LiefereBausteinBT000_V1a(_hvProd);
                LiefereBausteinBT000_V1b(_hvProd);
                LiefereBausteinBT000_V1c(_hvProd);
                LiefereBausteinBT000_VZ11(_hvProd);

                // Same group-end step as in the public-service path, placed before VZ3.
                variante = m_variantenListe.Last();
                variante.LetzterBausteinInGruppe = true;

                LiefereBausteinBT000_VZ3(_hvProd);

                // A closing entry without variables, numbered 32.
                variante = new BT_DruckInfo(@"0_V1.4c")
                {
                    VariantenNrInReport = 32,
                    ElmevexName = @"BT_Leben_V.elmevex"
                };

                m_variantenListe.Add(variante);
                #endregion Gespaltenes Gehalt

                return;
            }
            // Self-employed path, the last check, so no return is needed after it.
            if (insuredPerson.IstSelbststaendig())
            {
                #region Selbststaendig (Gewinn)
                variante = new BT_DruckInfo(@"0_V1.5a")
                {
                    VariantenNrInReport = 40,
                    ElmevexName = @"BT_Leben_V.elmevex",
                    BausteinAufNeuerSeite = true
                };
                _varwertTempListe = new List<BT_DruckVarWert>();

                FuelleVariablenZuPersoenlicheDaten(ref _varwertTempListe, insuredPerson);

                variante.VariablenListe = _varwertTempListe;
                m_variantenListe.Add(variante);

                // Only JBrutto and MBrutto are added here, empty when the value or the income data
                // is missing.
                variante = new BT_DruckInfo(@"0_V1.5b") { VariantenNrInReport = 41 };
                _varwertTempListe = new List<BT_DruckVarWert>();

                if (insuredPerson.Einkommen != null && insuredPerson.Einkommen[0].Bruttojahreseinkommen != null)
                {
                    _varwertTempListe.Add(new BT_DruckVarWert(
                        @"JBrutto", ((decimal)insuredPerson.Einkommen[0].Bruttojahreseinkommen).ToString("N0")));
                }
                else { _varwertTempListe.Add(new BT_DruckVarWert(@"JBrutto", string.Empty)); }

                if (insuredPerson.Einkommen != null && insuredPerson.Einkommen[0].Bruttomonatseinkommen != null)
                {
                    _varwertTempListe.Add(new BT_DruckVarWert(
                        @"MBrutto", ((decimal)insuredPerson.Einkommen[0].Bruttomonatseinkommen).ToString("N0")));
                }
                else { _varwertTempListe.Add(new BT_DruckVarWert(@"MBrutto", string.Empty)); }

                variante.VariablenListe = _varwertTempListe;
                m_variantenListe.Add(variante);

                LiefereBausteinBT000_V1a(_hvProd);
                LiefereBausteinBT000_V1b(_hvProd);
                LiefereBausteinBT000_V1c(_hvProd);
                LiefereBausteinBT000_VZ11(_hvProd);

                // Same group-end step as in the other paths, placed before VZ3.
                variante = m_variantenListe.Last();
                variante.LetzterBausteinInGruppe = true;

                LiefereBausteinBT000_VZ3(_hvProd);

                // This closing entry uses report number 2, the same number that 0_V1.1b uses.
                variante = new BT_DruckInfo(@"0_V1.5c")
                {
                    VariantenNrInReport = 2,
                    ElmevexName = @"BT_Leben_V.elmevex"
                };

                m_variantenListe.Add(variante);
                #endregion Selbststaendig (Gewinn)
            }
        }

    }
}
