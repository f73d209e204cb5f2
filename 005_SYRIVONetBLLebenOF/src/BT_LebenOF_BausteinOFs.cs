/*
 * Builds the on-screen rows for a life-insurance offer by appending output objects, made by
 * BT_BildschirmausgabeFabrik, to a list that the caller passes in. Each method fills one block.
 * The blocks are death benefits chosen by the kind of main insurance, premiums and guaranteed
 * monthly pensions for the first product that covers care for a person, a tax footnote controlled
 * by a property, and surcharges listed per insured person. The methods only append and never clear
 * or reorder the list, so the order in which the caller invokes them is the order of the blocks on
 * screen. Apart from the list, they only read class members such as VersichertePerson, TAA and
 * LebenProdukt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Die OFs der Leben-Bausteine.
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region BausteinBeiTodKapitalRisiko

        /// <summary>
        /// Chooses one of three layouts from the main insurance. A lifelong tariff gets dated
        /// example values with surplus, a tariff without health questions gets a waiting-period
        /// note, and every other tariff gets a guaranteed first value followed by a bare surplus
        /// heading.
        /// </summary>
        public void BausteinBeiTodKapitalRisiko(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt)
        {
            var hauptVersicherung = _produkt.GetHauptVersicherung();
            // If the product has no main insurance, nothing is appended, not even the blank line.
            if (hauptVersicherung == null)
            {
                return;
            }

            if (hauptVersicherung.IstLebenslangerTarif())
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Beispielhafte Leistungen bei Tod"));

                // The rate is inserted into the heading with default formatting, while the growth
                // rate below is rounded to whole percent.
                var gesamtverzinsung = _produkt.GetGesamtverzinsung(BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12);
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(string.Format("mit Gesamtverzinsung {0} % ",
                                                                            gesamtverzinsung)));
                // The format "{0:0}" shows Hochrechnungszins without decimals, for example 2.7
                // becomes "3". The heading ends with a superscript 1 and ")" to act as a footnote
                // marker.
                if (hauptVersicherung.HatInvestBonus())
                {
                    _ausgabeListe.Add(
                        BT_BildschirmausgabeFabrik.Ueberschrift(
                            string.Format(
                                "und Wertsteigerung {0:0} % " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) +
                                ")", hauptVersicherung.Hochrechnungszins)));
                }

                // The start date is needed below for the month and year of every example date, so
                // a missing date stops the output with an exception instead of printing a wrong
                // date.
                if (!hauptVersicherung.Beginn_DateTime.HasValue)
                {
                    throw new Exception("Interner Fehler in NAusgabe: Hauptversicherung hat keinen Beginn.");
                }

                // Subtracting 1 gives the month before the start month, and each example is dated
                // the 2nd of that month. For a start in May (month 5), startmonat is 4 and the
                // heading reads "Zum 02.04.<year>".
                int startmonat = hauptVersicherung.Beginn_DateTime.Value.Month - 1;
                int eintrittsalter = EintrittsalterVp(_produkt);
                // These are two durations in years counted from the start: until age
                // PflegerenteAlterKonstanteBeispiel2 and until age 100. For an entry age of 40,
                // the second value is 60.
                var zielZeiten = new[] {
                        PflegerenteAlterKonstanteBeispiel2 - eintrittsalter,
                        100 - eintrittsalter
                    };

                // A start in January gives month 0, which does not exist, so the month becomes
                // December and each duration drops by one year. Example: start January 2020, entry
                // age 40, so the duration 60 becomes 59 and the heading reads "Zum 02.12.2079".
                if (startmonat == 0)
                {
                    startmonat = 12;
                    for (int j = 0; j < zielZeiten.Length; j++)
                    {
                        zielZeiten[j]--;
                    }
                }

                // Each duration i is used both for the year shown in the heading and as the year
                // argument of the three benefit lookups, so the dated values match the heading.
                foreach (int i in zielZeiten)
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(string.Format("Zum 02.{0:00}.{1}",
                                                                      startmonat,
                                                                      hauptVersicherung.Beginn_DateTime.Value.Year + i)));

                    string garantierteTodesfallleistung = GarantierteTodesfallleistung(_produkt, i);
                    _ausgabeListe.Add(
                        BT_BildschirmausgabeFabrik.Tabelle1Fett(
                            "garantiert", garantierteTodesfallleistung, true));

                    string ueberschussTodesfallleistung = TodesfallleistungAusUeberschuss(_produkt, i);
                    // The surplus value is compared as text. Only the exact string "0" hides both
                    // the surplus row and the possible total row, and the guaranteed row is shown
                    // in every case.
                    if (ueberschussTodesfallleistung != "0")
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Überschuss",
                                                                        ueberschussTodesfallleistung, true));

                        string gesamteTodesfallleistung = GesamteTodLeistungVorher(_produkt, null, i);
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(
                            "mögliche Todesfallleistung", gesamteTodesfallleistung, true));
                    }
                }
            }
            else if (hauptVersicherung.IstOhneGesundheitsfragen())
            {
                // For tariffs without health questions, a premium refund is stated for the first
                // three years, and the guaranteed benefit is read for year 4, the first year after
                // the waiting period.
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod "));

                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("3 jähr. Wartezeit: Beitragsrückgewähr"));

                string garantierteTodesfallleistung = GarantierteTodesfallleistung(_produkt, 4);
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(
                    "ab dem 4. Jahr garantiert", garantierteTodesfallleistung, true));
            }
            else
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod"));

                string garantierteTodesfallleistung;

                // With a fixed maturity date, the first-year capital payment comes from
                // GarantierteTodLeistung, not from the GarantierteTodesfallleistung overloads used
                // elsewhere.
                if (hauptVersicherung.HatFestenAblauftermin())
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("im 1. Jahr"));
                    garantierteTodesfallleistung = GarantierteTodLeistung(_produkt, 1);
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Kapitalabfindung",
                                                              garantierteTodesfallleistung, true));
                }
                else
                {
                    // For a death-benefit protection whose benefit falls, the guaranteed value is
                    // read for the date one month after the start, with 0 as the year argument, so
                    // the screen shows the first month's amount.
                    if (hauptVersicherung is BT_TodesfallAbsicherung &&
                        hauptVersicherung.HatTodesfallleistungFallend())
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("im 1. Monat"));
                        _ausgabeListe.Add(
                                BT_BildschirmausgabeFabrik.Tabelle1("garantiert",
                                                    GarantierteTodesfallleistung(_produkt, 0,
                                                                hauptVersicherung.Beginn_DateTime.Value.AddMonths(1)), true));
                    }
                    else if (!hauptVersicherung.IstRisikoOderTodesfallversicherung() &&
                             ((hauptVersicherung.HatTodesfallleistungFallend() ||
                               hauptVersicherung.HatTodesfallleistungSteigend()) &&
                              !hauptVersicherung.HatTodesfallleistungKonstant()) ||
                             hauptVersicherung.IstKonzeptTarif())
                    {
                        // Because && binds tighter than ||, a concept tariff always lands here.
                        // Otherwise this branch needs a tariff that is not a risk or death-benefit
                        // insurance and whose benefit falls or rises without also being constant.
                        // The value comes straight from the main insurance via
                        // GarantierteTodesfallleistungAusVsol.
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("im 1. Jahr"));
                        _ausgabeListe.Add(
                            BT_BildschirmausgabeFabrik.Tabelle1("garantiert",
                                                                GarantierteTodesfallleistungAusVsol(hauptVersicherung), true));
                    }
                    else
                    {
                        // With joint lives, the extra heading makes clear that the guaranteed
                        // amount is paid on the first death.
                        if (hauptVersicherung.HatVerbundeneLeben())
                        {
                            _ausgabeListe.Add(
                                BT_BildschirmausgabeFabrik.Ueberschrift("der zuerst sterbenden Person"));
                        }
                        _ausgabeListe.Add(
                            BT_BildschirmausgabeFabrik.Tabelle1("garantiert",
                                                                GarantierteTodesfallleistungAusVsol(hauptVersicherung), true));
                    }
                }
                // The surplus appears only as a heading without an amount, after whichever of the
                // three guaranteed variants was shown.
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("+ Überschuss"));
            }
        }
        
        #endregion

        #region BausteinLebenslangerPflegeschutzAusgabe

        /// <summary>
        /// Shows care protection for the first life product in the TAA that covers care for the
        /// given person, with its premiums and guaranteed monthly pensions for care levels III, II
        /// and I.
        /// </summary>
        protected void LebenslangerPflegeschutzAusgabe(List<BT_AusgabeObjekt> _ausgabeListe, BT_TAA _taa, BT_Person _person)
        {
            List<BT_Produkt> allelebenProdukte = _taa.GetLebenProdukte();
            // Returns early only when no product covers care and there are fewer than two
            // products. With two or more products and no care coverage, execution continues, but
            // the null check below still adds nothing.
            if (!allelebenProdukte.Any(pr => pr.HatPflegeabsicherung(_person)) && allelebenProdukte.Count < 2)
            {
                return;
            }
            // The product list is fetched again and only the first match is used, so further care
            // products for the same person are not shown.
            BT_Produkt pflegeProdukt = _taa.GetLebenProdukte().FirstOrDefault(pr => pr.HatPflegeabsicherung(_person));
            if (pflegeProdukt != null)
            {
                BT_Elementarprodukt hv = pflegeProdukt.GetHauptVersicherung();
                string tarifBezeichnung = TarifBezeichnungFuerBildschirmausgabe(pflegeProdukt, PartnerListe);
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("für lebenslangen Pflegeschutz zusätzlich (" + tarifBezeichnung + ")"));
                // The date for the one-off premium is taken from the first follow-up premium
                // object. If that object, its collection period or its start date is missing, the
                // date stays at default(DateTime), which {0:d} prints as the earliest possible
                // date.
                BT_Beitrag einmalBeitrag = hv.GetBeitragObjekte(BT_EnumBeitragErweitert.Folgebeitrag).FirstOrDefault();
                var einmalBeitragsDatum = new DateTime();
                if (einmalBeitrag != null && einmalBeitrag.Erhebung != null)
                {
                    if (einmalBeitrag.Erhebung.Von_DateTime.HasValue)
                    {
                        einmalBeitragsDatum = einmalBeitrag.Erhebung.Von_DateTime.Value;
                    }
                }
                // The premium rows appear only when the main insurance carries the attribute
                // Pflege. A missing amount shows as 0 because FirstOrDefault returns the decimal
                // default.
                if (hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Pflege))
                {
                    decimal anfangsBeitrag = hv.GetBeitrag(BT_EnumBeitragErweitert.Anfangsbeitrag).FirstOrDefault();
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Anfangsbeitrag monatlich", anfangsBeitrag, true));

                    decimal folgeBeitrag = hv.GetBeitrag(BT_EnumBeitragErweitert.Folgebeitrag).FirstOrDefault();
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(
                        string.Format("zusätzlicher Einmalbeitrag am {0:d}", einmalBeitragsDatum), folgeBeitrag, true));
                }
                // All three pensions are read as monthly amounts paid in arrears. They are
                // displayed from level III down to level I, which differs from the order in which
                // they are read here.
                decimal garantierteRenteStufe3 = hv.GetVersicherungssummeOderLeistungWert(
                    BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3, BT_ST_Zahlungsweise.MonatlichZahlweiseNachschuessig);
                decimal garantierteRenteStufe2 = hv.GetVersicherungssummeOderLeistungWert(
                    BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2, BT_ST_Zahlungsweise.MonatlichZahlweiseNachschuessig);
                decimal garantierteRenteStufe1 = hv.GetVersicherungssummeOderLeistungWert(
                    BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1, BT_ST_Zahlungsweise.MonatlichZahlweiseNachschuessig);
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.UeberschriftFett("bei Pflegebedürftigkeit lebenslange Rentenzahlung"));
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1("garantierte monatliche Rente bei Pflegestufe III",
                                        garantierteRenteStufe3, 0, true));
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1("garantierte monatliche Rente bei Pflegestufe II",
                                        garantierteRenteStufe2, 0, true));
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1("garantierte monatliche Rente bei Pflegestufe I",
                                        garantierteRenteStufe1, 0, true));
            }
        }

        #endregion

        #region BausteinSteuerlicheAusgabenAusgabe

        /// <summary>
        /// Adds the footnote text, preceded by a superscript 1 and ")", framed by blank lines. When
        /// the property below is false, nothing is added.
        /// </summary>
        public void BausteinSteuerlicheAuswirkungen(List<BT_AusgabeObjekt> _ausgabeListe)
        {
            //Legende für die steuerlichen Auswirkungen, nur anzeigen wenns geRechnet wird
            if (LegendeSteuerlicheAuswirkungenAnzeigen)
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Fussnote(
                        BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) +
                        ") Steuerliche Auswirkungen unter der Annahme gleichbleibender Steuergesetzgebung"));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            }
        }

        /// <summary>
        /// True only when a tax view was requested, no Bestandsaktion data exist, and either the
        /// product has no BAV object or its Durchfuehrungsweg is not Unverfallbarkeit.
        /// </summary>
        public bool LegendeSteuerlicheAuswirkungenAnzeigen
        {
            get
            {
                var ba = LebenProdukt.BAV;
                //Wenn der Dialog für die steuerlichen Betrachtungen gestartet wurde, soll auf jeder Seite ein Hinweis
                return IstSteuerlicheBetrachtungGewuenscht && BestandsaktionDaten == null && 
                    ( ba == null || ba.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Unverfallbarkeit);
            }
        }

        #endregion

        #region BausteinBerechnungInklZuschlaege

        /// <summary>
        /// The section opens when any elementary product has an occupational surcharge condition,
        /// or a manually entered risk surcharge that has a value, and no risk assessment result
        /// exists. The per-person checks below accept any risk surcharge, whether manual or not.
        /// </summary>
        public void BausteinBerechnungInklZuschlaege(BT_Produkt _lebenProdukt, List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            if (_lebenProdukt.Elementarprodukt.Any(ep => ep.Kondition.Any(x => ((x.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag) || (x.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && x.ManuelleErfassung == true && x.Wert.HasValue))))
                && (!HatErgebnisRisikopruefung()))
            {
                _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe("Abschließende Berechnung inkl. Zuschlag", BT_Hintergrundfarbe.KeineFarbe));
                BT_Person vp = VersichertePerson;
                BT_Person mvp = MitVersichertePerson;
                bool zuschlagOderAbschlagVp = false;
                if (vp != null)
                {
                    // A condition counts for a person only if its EntsprechendePerson has the same
                    // PartnerID. Conditions without a person are ignored here, even though the
                    // opening check above counts them.
                    zuschlagOderAbschlagVp = _lebenProdukt.Elementarprodukt.Any(ep => ep.Kondition.Any(x => x.EntsprechendePerson != null && x.EntsprechendePerson.PartnerID == vp.PartnerID && ((x.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag || x.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag))));
                }

                bool zuschlagOderAbschlagMvp = false;
                if (mvp != null)
                {
                    zuschlagOderAbschlagMvp = _lebenProdukt.Elementarprodukt.Any(ep => ep.Kondition.Any(x => x.EntsprechendePerson != null && x.EntsprechendePerson.PartnerID == mvp.PartnerID && ((x.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag || x.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag))));
                }

                if (zuschlagOderAbschlagVp)
                {
                    // For the first insured person, all occupational surcharges are listed across
                    // every elementary product first, then all risk surcharges, so the rows are
                    // grouped by kind and not by product. The "1. VP" heading is shown only when a
                    // second person exists.
                    List<BT_Elementarprodukt> allEP = _lebenProdukt.GetElementarProdukteVersichertePerson();
                    if (allEP != null)
                    {
                        if (mvp != null)
                        {
                            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Zuschläge 1. VP"));
                        }
                        foreach (var elementarProdukt in allEP)
                        {
                            BausteinZuschlag(_lebenProdukt, elementarProdukt, vp, BT_EnumKonditionErweitert.BerufsZuschlagAbschlag, _kurzAusgabe);
                        }
                        foreach (var elementarProdukt in allEP)
                        {
                            BausteinZuschlag(_lebenProdukt, elementarProdukt, vp, BT_EnumKonditionBasis.RisikoZuAbschlag, _kurzAusgabe);
                        }
                    }
                }
                // The TG6 tariff of the health product is checked on its own, whatever the life
                // conditions are. Its risk surcharge is listed under the first insured person,
                // even when that person is null.
                BT_Tarif tg6 = BT_ZVS_TG6.GetTG6(TAA.GetKrankenProdukt());
                if (tg6 != null)
                {
                    if (tg6.Kondition.Any(x => x.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag))
                    {
                        BausteinZuschlag(_lebenProdukt, tg6, vp, BT_EnumKonditionBasis.RisikoZuAbschlag, _kurzAusgabe);
                    }
                }
                BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
                // Surcharges for the second person are listed only when the main insurance is of
                // type BieneMaja, endowment or risk tariff. The order again puts occupational
                // surcharges before risk surcharges.
                if (zuschlagOderAbschlagMvp && hv != null)
                {
                    if (hv.IstBieneMaja() || hv.IstKapitallebensTarif() || hv.IstRisikoversicherung())
                    {
                        List<BT_Elementarprodukt> allEP = _lebenProdukt.GetElementarProdukteMitVersichertePerson();
                        if (allEP != null)
                        {
                            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Zuschläge 2. VP"));
                            foreach (var elementarProdukt in allEP)
                            {
                                BausteinZuschlag(_lebenProdukt, elementarProdukt, mvp, BT_EnumKonditionErweitert.BerufsZuschlagAbschlag, _kurzAusgabe);
                            }
                            foreach (var elementarProdukt in allEP)
                            {
                                BausteinZuschlag(_lebenProdukt, elementarProdukt, mvp, BT_EnumKonditionBasis.RisikoZuAbschlag, _kurzAusgabe);
                            }
                        }
                    }
                }
                // The closing blank line is added whenever the section was opened, even if no
                // surcharge row was written.
                _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            }
        }
        #endregion
    }
}
