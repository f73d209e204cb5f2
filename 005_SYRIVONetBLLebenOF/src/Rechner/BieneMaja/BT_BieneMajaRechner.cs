/*
 * Builds the screen output of a life-insurance calculator as ordered lists of BT_AusgabeObjekt
 * entries. The entries come from BT_BildschirmausgabeFabrik: empty lines, headings and table rows.
 * Most methods append blocks to a list the caller passes in, so the order of calls sets the order
 * on screen. ErzeugeBildschirmausgabe assembles the whole screen from a header and expanders, and
 * ErzeugeProduktdetailsBildschirmausgabe chains the product blocks, including the Biene Maja
 * health and accident sections and the tariff palette. BausteinBeiTod picks one death-benefit
 * variant from the main insurance's type, and the variants share small helper blocks for the
 * heading, the date from which a benefit applies and a closing reference. Inherited state such as
 * TAA, PartnerListe and LebenProdukt supplies the contract data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.LebenOF;

namespace SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja
{
    public partial class BT_BieneMajaRechner : BT_LebenOF
    {
        // Voreinstellungs-Rechner vermoegensaufbau
        private BT_BieneMajaRechner m_rechnerFuerVoreinstellungenVermoegensaufbau = null;

        // Voreinstellungs-Rechner Schulunfaehigkeitsabsicherung
        private BT_BieneMajaRechner m_rechnerFuerVoreinstellungenSchulunfaehigkeit = null;

        // Voreinstellungs-Rechner Invaliditaetsabsicherung
        private BT_BieneMajaRechner m_rechnerFuerVoreinstellungen = null;

        /// <summary>
        /// Created empty at construction, so code that adds entries never meets null; the list
        /// below is its Schulunfaehigkeit counterpart and is initialised the same way.
        /// </summary>
        private List<BT_ErfassungsfeldInfo> m_voreinstellungListeVermoegensaufbau = new List<BT_ErfassungsfeldInfo>();

        private List<BT_ErfassungsfeldInfo> m_voreinstellungListeSchulunfaehigkeit = new List<BT_ErfassungsfeldInfo>();

        public void BausteinBieneMajaKranken(List<BT_AusgabeObjekt> _ausgabeListe)
        {
            // The section is written only when both SmartCompact and SmartMedDirekt are included;
            // with just one of them, or neither, nothing is appended. The tariffs are looked up by
            // their enum names via ToString.
            if (TAA.KrankenZusatzEingeschlossen(BT_Tarif.KV_TARIFE.SmartCompact.ToString()) &&
                TAA.KrankenZusatzEingeschlossen(BT_Tarif.KV_TARIFE.SmartMedDirekt.ToString()))
            {
                var krankenProdukt = TAA.GetErstesKrankenProdukt();
                // Both payment-mode texts default to empty, so the row labels still build if there
                // is no health product, a tariff is missing or it has no desired payment mode; the
                // label then just lacks the payment-mode word.
                string zahlweiseSmartCompact = string.Empty;
                string zahlweiseSmartMed = string.Empty;
                
                if (krankenProdukt != null)
                {
                    var tarifSmartCompact = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.SmartCompact);
                    var tarifSmartMed = krankenProdukt.HoleTarif(BT_Tarif.KV_TARIFE.SmartMedDirekt);

                    // The HasValue check keeps an unset payment mode from reaching
                    // BT_EnumToString.Zahlweise and leaves the empty default in place.
                    if (tarifSmartCompact != null && tarifSmartCompact.GewuenschteZahlungsweise.HasValue)
                    {
                        zahlweiseSmartCompact = BT_EnumToString.Zahlweise(tarifSmartCompact.GewuenschteZahlungsweise);
                    }

                    if (tarifSmartMed != null && tarifSmartMed.GewuenschteZahlungsweise.HasValue)
                    {
                        zahlweiseSmartMed = BT_EnumToString.Zahlweise(tarifSmartMed.GewuenschteZahlungsweise);
                    }
                }

                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Biene Maja Kranken-Zusatzversicherung"));

                // A premium the lookup cannot supply is shown as 0 through the null-coalescing
                // fallback instead of failing. The tariff name is put into the label by the enum's
                // string form.
                var beitragSmartCompact = KrankenZusatzBeitrag(BT_Tarif.KV_TARIFE.SmartCompact.ToString()) ?? 0;
                string textSmartCompact = "Beitrag " + zahlweiseSmartCompact + " für Tarif " + BT_Tarif.KV_TARIFE.SmartCompact + " (stationärer Zusatztarif)";
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(textSmartCompact, beitragSmartCompact, true));
                // The benefit bullets are fixed texts rendered as plain headings and do not depend
                // on any tariff data.
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("• Stationäre Unterbringung im 1- / 2-Bett-Zimmer mit privatärztlicher Behandlung"));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("• Ambulante Operationen"));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("• Rooming-in für eine Begleitperson"));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("• Freie Krankenhauswahl"));

                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                // The second tariff follows the same pattern as the first: premium or 0, a label
                // with its payment-mode text, then fixed benefit bullets, separated from the first
                // block by an empty line.
                var beitragSmartMed = KrankenZusatzBeitrag(BT_Tarif.KV_TARIFE.SmartMedDirekt.ToString()) ?? 0;
                string textSmartMed = "Beitrag " + zahlweiseSmartMed + " für Tarif " + BT_Tarif.KV_TARIFE.SmartMedDirekt + " (Premium-Ergänzungstarif)";
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(textSmartMed, beitragSmartMed, true));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("• Heilpraktiker (zu 80 %, max. 400 EUR im Kalenderjahr)"));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("• Sehhilfen (zu 80 %, max. 300 EUR in 2 Kalenderjahren)"));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("• Zahnersatz, z.B. Inlays, Implantate (zu 50 %)"));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("• Auslandsschutz"));
            }
        }

        public void BausteinBieneMajaUnfall(List<BT_AusgabeObjekt> _ausgabeListe)
        {
            // Written only when the main insurance is a Biene Maja product and the application has
            // an accident rider. The premium row is always labelled monthly, whatever payment mode
            // was chosen.
            if (LebenElementarProduktHV.IstBieneMaja() && TAA.HatUnfallZusatzVersicherung())
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Biene Maja UnfallSchutz Kompakt"));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Beitrag monatlich", KinderUnfallZusatzBeitrag,
                                                                      true));
                // The disability percentage is concatenated into the heading text followed by " %
                // M", so its string form is shown as it is.
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Invaliditätsleistung mit Progression - " +
                                                                          Invaliditaetsleistung + " % M"));
                // All six benefit amount rows use the Tabelle1 overload with the extra 0 argument,
                // unlike the premium row above.
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("• Grundsumme", Grundsumme, 0, true));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("• Höchstsumme", Hoechstsumme, 0, true));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("• Krankenhaustagegeld", KrankenhausTageGeld, 0,
                                                                      true));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("• Rooming-in für Begleitperson",
                                                                      RoomingBegleitpersonen, 0, true));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("• Kosten für kosmetische Operationen bis",
                                                                      KosmetischeOperationen, 0, true));
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1(
                        "• Aktiv-SchadenHilfe mit Such-, Bergungs- und Rettungskosten bis", BergungsKosten, 0, true));
            }
        }

        /// <summary>
        /// Baustein Leistungen im Todesfall
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_lebenProdukt"></param>
        public override void BausteinBeiTod(List<BT_AusgabeObjekt> _ausgabeListe,
                                            BT_Produkt _lebenProdukt)
        {
            // Without a product or a main insurance no death-benefit block is written at all.
            if (_lebenProdukt == null)
            {
                return;
            }

            // Hv auf vordefinierte Rentenversicherung prüfen
            var elementarpodukt = _lebenProdukt.GetHauptVersicherung();
            if (elementarpodukt == null)
            {
                return;
            }
            // The insured person of the main insurance is resolved once here and used by the NFR
            // and NFCR branches; the single-provider branch resolves the co-insured person on its
            // own.
            var perId = elementarpodukt.GetVersichertePerson(PartnerListe);
            
            // The checks run in a fixed order and the first match wins. The single-provider child
            // protection letter is tested first; every later branch requires the no-provider
            // variant and then tests NFR, conventional single premium, DAX pension and NFCR in
            // turn. If none of them match, nothing is added.
            if (elementarpodukt.IstJuniorSchutzBriefEinVersorger())
            {
                BausteinBeiTodDesKindesFuerJSBEinVersorger(_ausgabeListe, _lebenProdukt);
                return;
            }

            // For NFR the block reads: heading, optional "ab" date for children under 7, existing
            // contract value with a guaranteed minimum, then the closing reference block.
            if (elementarpodukt.IstJuniorSchutzBriefOhneVersorger() && elementarpodukt.IstNFR())
            {
                BausteinBeiTodDesKindesVorRentenbeginn(_ausgabeListe);
                BausteinAb01xx(_ausgabeListe, _lebenProdukt, perId);
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("vorhandener Vertragswert,"));
                // Single-premium contracts get the plain "mindestens" label and all others
                // "mindestens pro Beitragsjahr". Both rows take the guaranteed death benefit for 1
                // year from the main insurance's begin date.
                if (elementarpodukt.IstEinmalbeitrag())
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("mindestens",
                        GarantierteTodesfallleistung(elementarpodukt, 1, elementarpodukt.Beginn_DateTime),
                        true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true,
                        false));
                }
                else
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("mindestens pro Beitragsjahr",
                        GarantierteTodesfallleistung(elementarpodukt, 1, elementarpodukt.Beginn_DateTime),
                        true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true,
                        false));
                }
                BausteinBis01xxsieheTarifbedingungen(_ausgabeListe, _lebenProdukt, perId);
                return;
            }

            // The conventional single-premium and DAX cases are delegated to their own blocks,
            // each of which writes its own heading.
            if (elementarpodukt.IstJuniorSchutzBriefOhneVersorger()
                && elementarpodukt.IstKonventionellEinmalbeitrag())
            {
                BausteinBeiTodDesKindesFuerJSBOhneVersorgerKonventionellEinmalbeitrag(_ausgabeListe, _lebenProdukt);
                return;
            }

            if (elementarpodukt.IstJuniorSchutzBriefOhneVersorger() && elementarpodukt.IstDaxRente())
            {
                BausteinBeiTodDesKindesFuerJSBOhneVersorgerDaxRente(_ausgabeListe, _lebenProdukt);
                return;
            }

            // The NFCR branch states the unit value plus 5 % of the premium sum, with the minimum
            // taken from the main insurance's guaranteed death benefit value. Being the last
            // branch, it needs no return.
            if (elementarpodukt.IstJuniorSchutzBriefOhneVersorger() && elementarpodukt.IstNFCR())
            {
                BausteinBeiTodDesKindesVorRentenbeginn(_ausgabeListe);
                BausteinAb01xx(_ausgabeListe, _lebenProdukt, perId);
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("EUR-Wert der Anteile zuzüglich 5 % der Beitragssumme"));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("mindestens aber ", elementarpodukt.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung), true));
                BausteinBis01xxsieheTarifbedingungen(_ausgabeListe, _lebenProdukt, perId);
            }
        }

        /// <summary>
        /// Baustein zeigt bei Tod des Kindes vor Rentenbeginn an
        /// </summary>
        public void BausteinBeiTodDesKindesVorRentenbeginn(List<BT_AusgabeObjekt> _ausgabeListe)
        {
            // An empty line followed by a bold heading is the lead-in that every child-death
            // variant writes first.
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod des Kindes vor Rentenbeginn"));
        }

        /// <summary>
        /// Baustein beiTod - Fall Alter Kind kleiner 7 Jahre
        /// </summary>
        public void BausteinAb01xx(List<BT_AusgabeObjekt> _ausgabeListe,
                                   BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // Nothing is written unless the product, its main insurance, the person and the
            // person's birth date all exist.
            if (_lebenProdukt == null)
            {
                return;
            }
            if (_lebenProdukt.GetHauptVersicherung() == null)
            {
                return;
            }

            if (_person == null || !_person.Geburtsdatum_DateTime.HasValue)
            {
                return;
            }

            // Only entry ages below 7 produce a line, dated on the 7th birthday. For example, a
            // child born 15.03.2020 with entry age 3 gets "ab 15.03.2027"; at entry age 7 or above
            // nothing is written.
            if (BT_EintrittsalterHV.Eintrittsalter(_lebenProdukt, _person) < 7)
            {
                string date = _person.Geburtsdatum_DateTime.Value.AddYears(7).ToString("dd.MM.yyyy");
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("ab " + date));
            }
        }


        /// <summary>
        /// Baustein Leistungen im Todesfall für JSB für Rv
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_lebenProdukt"></param>
        public void BausteinBeiTodDesKindesFuerJSBEinVersorger(List<BT_AusgabeObjekt> _ausgabeListe,
                                                               BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            // Hv auf vordefinierte Rentenversicherung prüfen
            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return;
            }

            BausteinBeiTodDesKindesVorRentenbeginn(_ausgabeListe);

            // Uses the co-insured person of the main insurance, not the insured person that
            // BausteinBeiTod resolves. The rows that follow need this person's birth date and the
            // main insurance's begin date; if either is missing, only the heading remains.
            var perId = _lebenProdukt.GetMitVersichertePersonHV(PartnerListe);
            if (perId != null)
            {
                if (perId.Geburtsdatum_DateTime.HasValue)
                {
                    // Wirtschaftliches Beginndatum prüfen
                    if (hv.Beginn_DateTime.HasValue)
                    {
                        // Abfrage auf JSB
                        var eintrittsalter = BT_EintrittsalterHV.Eintrittsalter(_lebenProdukt, perId);
                        // Entry age 7 or below adds the first-year premium refund line and "ab
                        // Alter 8", and only below 7 the 8,000 EUR row "bis Alter 8" sits between
                        // them. At age 5 all three lines appear, at age 7 the refund line and "ab
                        // Alter 8" only, and at 8 or above none of them.
                        if (eintrittsalter <= 7)
                        {
                            _ausgabeListe.Add(
                                BT_BildschirmausgabeFabrik.Ueberschrift(
                                    "im ersten Jahr Beitragsrückgewähr, max 8.000,00 EUR"));
                            if (eintrittsalter < 7)
                            {
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("bis Alter 8",
                                                                                           new decimal(8000), 2));
                            }
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("ab Alter 8"));
                        }
                        // The unit-value lines are written for every age once the person and date
                        // checks have passed.
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("EUR-Wert der Anteile"));
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("zuzüglich 5% der Beitragssumme"));
                        // The minimum death sum comes from BerechneMindestTodesfallSummeFuerJSB,
                        // and a null result is shown as 0.
                        _ausgabeListe.Add(
                            BT_BildschirmausgabeFabrik.Tabelle1Normal("mindestens aber",
                                                                      BerechneMindestTodesfallSummeFuerJSB() ??
                                                                      new decimal(0.0)));

                        // The provider section follows the child section. It repeats the product,
                        // person and date checks itself, so it also works when called on its own.
                        BausteinBeiTodDesVersorgers(_ausgabeListe, _lebenProdukt);
                    }
                }
            }
        }

        /// <summary>
        /// Baustein Leitung im Todesfall für den Versorger
        /// </summary>
        public void BausteinBeiTodDesVersorgers(List<BT_AusgabeObjekt> _ausgabeListe,
                                                BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            // Hv auf vordefinierte Rentenversicherung prüfen
            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return;
            }

            // As in the child section, the co-insured person is the one whose birth date and entry
            // age decide what is shown.
            var perId = _lebenProdukt.GetMitVersichertePersonHV(PartnerListe);
            

            if (perId != null)
            {
                if (perId.Geburtsdatum_DateTime.HasValue)
                {
                    // Wirtschaftliches Beginndatum prüfen
                    if (hv.Beginn_DateTime.HasValue)
                    {
                        // The heading and the premium-waiver line appear for every age once
                        // person, birth date and begin date are present.
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                        _ausgabeListe.Add(
                            BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod des Versorgers"));
                        _ausgabeListe.Add(
                            BT_BildschirmausgabeFabrik.Ueberschrift(
                                "Beitragsfreiheit bis zum Ende der Versorgungsphase"));

                        // The extra one-off amount is shown only for entry ages of 7 or below and
                        // uses the same minimum sum as the child section, with null shown as 0.
                        if (BT_EintrittsalterHV.Eintrittsalter(_lebenProdukt, perId) <= 7)
                        {
                            _ausgabeListe.Add(
                                BT_BildschirmausgabeFabrik.Tabelle1Normal(
                                    "zusätzlich bis Alter 8 des Kindes einmalig",
                                    BerechneMindestTodesfallSummeFuerJSB() ?? new decimal(0.0)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Baustein Leistungen im Todesfall für JSB und Konventionellen Einmalbeitrag
        /// </summary>
        public void BausteinBeiTodDesKindesFuerJSBOhneVersorgerKonventionellEinmalbeitrag(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
        {
          if (_lebenProdukt == null)
          {
            return;
          }

          // Hv auf vordefinierte Rentenversicherung prüfen
          var hv = _lebenProdukt.GetHauptVersicherung();
          if (hv == null)
          {
            return;
          }

          // Here the closing reference block is written right after the heading and before the
          // age-dependent rows, the reverse of the NFR and DAX order. It runs even when the person
          // is null.
          BausteinBeiTodDesKindesVorRentenbeginn(_ausgabeListe);
          var perId = hv.GetVersichertePerson(PartnerListe);
          BausteinBis01xxsieheTarifbedingungen(_ausgabeListe, _lebenProdukt, perId);

          if (perId != null)
          {
            if (perId.Geburtsdatum_DateTime != null)
            {
              // Wirtschaftliches Beginndatum prüfen
              if (hv.Beginn_DateTime != null)
              {
                // Abfrage auf JSB
                var alter = BT_EintrittsalterHV.Eintrittsalter(_lebenProdukt, perId);
                // Only entry ages below 7 get a dated row for the guaranteed benefit.
                if (alter < 7)
                {
                    if (!String.IsNullOrEmpty(perId.Geburtsdatum_DateTime?.AddYears(7).ToString("dd.MM.yyyy")))
                    {
                      var date = perId.Geburtsdatum_DateTime.Value.AddYears(7).ToString("dd.MM.yyyy");
                      // The row is dated on the 7th birthday, and its amount is the guaranteed
                      // death benefit for the remaining years up to age 7, computed on the product
                      // with no date. Entry age 4 passes 3 years.
                      _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("ab " + date, GarantierteTodesfallleistung(_lebenProdukt, 7 - alter, null), true, false,
                                                                        HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                    }
                }

                // For conventional single-premium pensions the minimum is the gross premium as
                // text from BeitragBruttoGemaessZahlweise with argument 0.
                if (hv.IstKonventionelleRenteEinmalbeitrag())
                {
                    var mindesttodesfallsumme = BeitragBruttoGemaessZahlweise(_lebenProdukt, 0);
                    if (!String.IsNullOrEmpty(mindesttodesfallsumme))
                    {
                        // Everything from the last comma on is cut, so a value such as "12.000,00"
                        // becomes "12.000". A string with no comma, or with its only comma in
                        // first position, stays unchanged because indexKomma must be above 0.
                        var indexKomma = mindesttodesfallsumme.LastIndexOf(",");
                        if (indexKomma > 0)
                        {
                            mindesttodesfallsumme = mindesttodesfallsumme.Remove(indexKomma);
                        }

                        _ausgabeListe.Add(
                            BT_BildschirmausgabeFabrik.Tabelle1Normal(
                                "gesamter Rückkaufswert, mindestens Einmalbeitrag", mindesttodesfallsumme));
                    }
                }
              }
            }
          }
        }

        /// <summary>
        /// Baustein Leistungen im Todesfall für JSB und DAX-Rente
        /// </summary>
        public void BausteinBeiTodDesKindesFuerJSBOhneVersorgerDaxRente(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
        {
          if (_lebenProdukt == null)
          {
            return;
          }

          // Hv auf vordefinierte Rentenversicherung prüfen
          var hv = _lebenProdukt.GetHauptVersicherung();
          if (hv == null)
          {
            return;
          }

          // Only the heading is unconditional. The dated line, the contract-value minimum and the
          // closing reference need the insured person, their birth date and the main insurance's
          // begin date.
          BausteinBeiTodDesKindesVorRentenbeginn(_ausgabeListe);
          var perId = hv.GetVersichertePerson(PartnerListe);
          if (perId != null)
          {
            if (perId.Geburtsdatum_DateTime != null)
            {
              // Wirtschaftliches Beginndatum prüfen
              if (hv.Beginn_DateTime != null)
              {
                // These blocks run in a fixed order: "ab" date for entry ages under 7, existing
                // contract value with its minimum, then the closing reference.
                BausteinAb01xx(_ausgabeListe, _lebenProdukt, perId);
                BausteinVorhandenerVertragswertMindestens(_ausgabeListe, _lebenProdukt);
                BausteinBis01xxsieheTarifbedingungen(_ausgabeListe, _lebenProdukt, perId);
              }
            }
          }
        }

        /// <summary>
        /// Builds the full screen top to bottom: the header first, then the expanders in a fixed
        /// order. Each expander method appends its own entries to the shared list, except the
        /// product-details expander, which is returned and added only when not null.
        /// </summary>
        public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabe()
        {
            var ausgabeListe = new List<BT_AusgabeObjekt>();

            BT_Produkt lebenproduktDesAntrags = LebenProdukt;

            // jetzt den Kopf
            KopfBildschirmausgabe(lebenproduktDesAntrags, ausgabeListe);

            #region Expander Produktdetails

            // Produktdetails
            var expanderProduktdetails = ExpanderProduktdetails(lebenproduktDesAntrags);
            if (expanderProduktdetails != null)
            {
                ausgabeListe.Add(expanderProduktdetails);
            }

            #endregion

            #region Expander Beitragsdepotverlauf

            ExpanderBeitragsdepotverlauf(lebenproduktDesAntrags, ausgabeListe);

            #endregion

            #region Expander Vertragsverlauf in der Ansparphase

            // Vertragsverlauf
            ExpanderVertragsverlaufAnsparphase(lebenproduktDesAntrags, ausgabeListe);

            #endregion

            #region Expander Vertragsverlauf in der Rentenbezugsphase

            // Vertragsverlauf
            ExpanderVertragsverlaufRentenphase(lebenproduktDesAntrags, ausgabeListe);

            #endregion

            #region Expander Beitragszusammensetzung

            // Beitragszusammensetzung
            ExpanderBeitragszusammensetzung(TAA, ausgabeListe);

            #endregion

            #region Expander Vermittlerinformationen

            // Vermittlerinformation
            ExpanderVermittlerInfo(TAA, ausgabeListe);

            #endregion

            return ausgabeListe;
        }

        /// <summary>
        /// Chains the detail blocks for one product in a fixed order and ends with an empty line.
        /// The product must not be null, because its main insurance is read without a check; each
        /// Biene Maja block checks its own conditions and may add nothing.
        /// </summary>
        public override List<BT_AusgabeObjekt> ErzeugeProduktdetailsBildschirmausgabe(BT_Produkt _lebenProdukt)
        {
            var ausgabeListe = new List<BT_AusgabeObjekt>();

            // Produktdetails einer einzelnen Versicherung

            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            BausteinBerufsgruppe(ausgabeListe, _lebenProdukt);
            BausteinDatenBeginn(ausgabeListe, _lebenProdukt);
            TarifpaletteHinzufuegen(_lebenProdukt, ausgabeListe);
            BausteinZuzahlungen(_lebenProdukt, ausgabeListe);
            BausteinBuzShKtg(_lebenProdukt, ausgabeListe);
            BausteinBieneMajaKranken(ausgabeListe);
            BausteinBieneMajaUnfall(ausgabeListe);
            // The surplus-usage block gets the product's first rider, or null when there is none,
            // through FirstOrDefault.
            BausteinUeberschussverwendung(ausgabeListe, _lebenProdukt, _lebenProdukt.GetZusatzVersicherungen().FirstOrDefault());
            // Nur bei Fonds
            BausteinAngenommeneWertsteigerung(ausgabeListe, hauptVersicherung, 1);
            // The DAX licence note and the general notes close the list of blocks before the final
            // empty line.
            BausteinLizenzhinweisDAX(ausgabeListe, _lebenProdukt);
            BausteinHinweise(ausgabeListe, _lebenProdukt);

            ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            return ausgabeListe;
        }

        /// <summary>
        /// TarifpaletteHinzufuegen
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_listeAusgabeObjekte"></param>
        public override void TarifpaletteHinzufuegen(BT_Produkt _lebenProdukt, List<BT_AusgabeObjekt> _listeAusgabeObjekte)
        {
            // Picks the tariff output by the main insurance's runtime type. Work-capacity cover
            // that is IBU or SBU gets the IBU/SBU output. A fund-linked pension gets the NFR
            // output, and a conventional pension gets the NIR output if it is a DAX pension,
            // otherwise the NR output. Any other combination adds nothing.
            var elementarprodukt = _lebenProdukt.GetHauptVersicherung();
            if (elementarprodukt is BT_ArbeitskraftAbsicherung)
            {
                if (elementarprodukt.IstIbu() || elementarprodukt.IstSbu())
                {
                    _listeAusgabeObjekte.AddRange(ErzeugeIBUSBUSGUBildschirmausgabe(_lebenProdukt));
                }
            }
            else if (elementarprodukt is BT_Rente)
            {
                if (elementarprodukt.IstFondsgebunden())
                {
                    _listeAusgabeObjekte.AddRange(ErzeugeNFRAusgabeBieneMaja(_lebenProdukt));
                }
                else if (elementarprodukt.IstKonventionell())
                {
                    if (elementarprodukt.IstDaxRente())
                    {
                        _listeAusgabeObjekte.AddRange(ErzeugeNIRAusgabe());
                    }
                    else
                    {
                        _listeAusgabeObjekte.AddRange(ErzeugeNRAusgabeBieneMaja(_lebenProdukt));
                    }
                }
            }
        }
    }
}
