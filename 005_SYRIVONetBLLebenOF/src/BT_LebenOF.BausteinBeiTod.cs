/*
 * Builds the "bei Tod" (death benefit) screen section for a life product's main insurance by
 * appending label objects from BT_BildschirmausgabeFabrik to a caller-supplied list, so the order
 * of Add calls is the display order. BausteinBeiTod picks one of three layouts: DAX annuity,
 * certain unit-linked tariffs, or a layout based on the insured person's age. The DAX layout
 * reuses BausteinVorhandenerVertragswertMindestens and BausteinBis01xxsieheTarifbedingungen for
 * its middle lines. BausteinBeiTodFondsBavPrivatRente is a separate layout for company-pension
 * private annuities. Insured persons are resolved through the inherited PartnerListe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe; // Für die Label-Objekte

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;


namespace SYRIVO.Net.BL.LebenOF

{
    public partial class BT_LebenOF : SYRIVO.Net.BL.Leben.BT_Leben, Basis.IBT_Oberflaechensteuerung, Basis.IBT_Druck
    {
        #region BausteinBeiTod

        /// <summary>
        /// Appends nothing when the product is null or has no main insurance. The branches are
        /// tested in a fixed order: DAX annuity first, then the unit-linked special case, then the
        /// age-based text. The first two return early. A unit-linked product that fails the inner
        /// test falls through to the age-based text, as does any product that is not unit-linked.
        /// </summary>
        public virtual void BausteinBeiTod(List<DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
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

            // Output order for the DAX case is: blank line, heading, optional "vor Rentenbeginn",
            // contract-value row, then a "bis" line only for entry ages under 7. For
            // Vorteilsrente, the "nach Rentenbeginn" lines follow.
            if (hauptVersicherung.IstDaxRente())
            {
                // Read once so the "before" and "after" subheadings are always both present or
                // both absent.
                bool vorteilsRente = hauptVersicherung.IstVorteilsRente();
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod"));
                if (vorteilsRente)
                {
                    _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("vor Rentenbeginn"));
                }

                BausteinVorhandenerVertragswertMindestens(_ausgabeListe, _lebenProdukt);

                // The person may be null here; BausteinBis01xxsieheTarifbedingungen then adds
                // nothing.
                BT_Person versicherteVerson = hauptVersicherung.GetVersichertePerson(PartnerListe);
                BausteinBis01xxsieheTarifbedingungen(_ausgabeListe, _lebenProdukt, versicherteVerson);

                if (vorteilsRente)
                {
                    _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("nach Rentenbeginn"));
                    _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("Kapitalabfindung abzüglich geleisteter Renten"));
                }

                return;
            }

            BT_Person hauptVersichertePerson = hauptVersicherung.GetVersichertePerson(PartnerListe);

            if (hauptVersicherung.IstFondsgebunden())
            {
                // Because && binds tighter than ||, a VWL contract qualifies on its own. A mixed
                // benefit type qualifies only together with Ist14Tarif.
                if ((hauptVersicherung.HatLeistungsartGemischt() && hauptVersicherung.Ist14Tarif()) || hauptVersicherung.IstVWL())
                {
                    _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
                    _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod "));
                    _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("3 jähr. Wartezeit: Fondsguthaben mind. aber Beitragsrückgewähr"));
                    _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("ab 4. Jahr EUR Wert der Anteile zuzüglich 5,0 % der Beitragssumme"));
                    // The "?? """ passes an empty string instead of null to Tabelle1 when the
                    // converted value is null. The "+ Überschüsse" row follows only for VWL.
                    _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1("mindestens aber", Basis.BT_AllgemeineFunktionen.KonvertToString(hauptVersicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung), 0) ?? "", true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1));
                    if (hauptVersicherung.IstVWL())
                    {
                        _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("+ Überschüsse"));
                    }

                    return;
                }
            }

            // If the person is null, the age is null, and the lifted comparison null >= 8 is
            // false, so the else block runs. Example: age 8 gives the short text, age 7 gives the
            // dated text.
            int? lebensalterHauptVersPerson = hauptVersichertePerson?.Lebensalter();
            if (lebensalterHauptVersPerson >= 8)
            {
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
                // A Doppel-Invest immediate annuity labels the basis "Wert des Vertrags" instead
                // of the unit value.
                string art = hauptVersicherung.IstDoppelInvestSofortRente() ? "Wert des Vertrags" : "EUR-Wert der Anteile";
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Tod ", art));
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("zuzüglich 5 % der Beitragssumme"));
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1("mindestens aber ", GarantierteTodesfallleistung(hauptVersicherung), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1));
            }
            else
            {
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
                // Example: born 15.03.2020 gives 15.03.2028. Without a birth date, today's date is
                // shown. If hauptVersichertePerson is null, today's date is shown as well.
                DateTime ab = hauptVersichertePerson?.Geburtsdatum_DateTime?.AddYears(8) ?? DateTime.Today;
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod"));
                // ToShortDateString follows the current culture. The rows built with "dd.MM.yyyy"
                // below use a fixed format instead.
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("ab " + ab.ToShortDateString()));
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("EUR-Wert der Anteile"));
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("zuzüglich 5 % der Beitragssumme"));
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1("mindestens aber", GarantierteTodesfallleistung(hauptVersicherung), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1));
                // Uses the same date as the "ab" line, so the tariff reference covers exactly the
                // period before it.
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("bis " + ab.ToShortDateString() + ": siehe §1 der Tarifbedingungen"));
                return;
            }
        }

        #endregion

        #region BausteinVorhandenerVertragswertMindestens

        /// <summary>
        /// Adds one row with an empty value column. The wording is "Einmalbeitrag" for
        /// single-premium contracts and "eingezahlte Beiträge für die Hauptversicherung" otherwise.
        /// Appends nothing when the product or main insurance is missing.
        /// </summary>
        public void BausteinVorhandenerVertragswertMindestens(List<DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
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

            if (hauptVersicherung.IstEinmalbeitrag())
            {
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1("vorhandener Vertragswert, mindestens Einmalbeitrag", string.Empty, false, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1));
            }
            else
            {
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1("vorhandener Vertragswert, mindestens eingezahlte Beiträge für die Hauptversicherung", string.Empty, false, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1));
            }
        }

        #endregion

        #region BausteinBis01xxsieheTarifbedingungen

        /// <summary>
        /// Adds at most one line, and only when the product, main insurance, person and birth date
        /// are all present and the entry age is below 7.
        /// </summary>
        public void BausteinBis01xxsieheTarifbedingungen(List<DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt, BT_Person _person)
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

            if (_person == null)
            {
                return;
            }

            if (_person.Geburtsdatum_DateTime == null)
            {
                return;
            }

            // The entry age comes from BT_EintrittsalterHV, using both the product and the person,
            // not from today's age.
            int eintrittsalter = BT_EintrittsalterHV.Eintrittsalter(_lebenProdukt, _person);

            // Always the seventh birthday, formatted as dd.MM.yyyy whatever the culture. Example:
            // born 10.06.2019 gives "10.06.2026".
            string sei7tenJahresdatum = _person.Geburtsdatum_DateTime.Value.AddYears(7).ToString("dd.MM.yyyy");

            // Strictly below 7: an entry age of exactly 7 adds nothing. DAX annuities refer to the
            // Allgemeine Bedingungen, other products to the Tarifbedingungen.
            if (eintrittsalter < 7)
            {
                string text = null;
                if (hauptVersicherung.IstDaxRente())
                {
                    text = "bis " + sei7tenJahresdatum + " siehe §1 der Allgemeinen Bedingungen";
                }
                else
                {
                    text = "bis " + sei7tenJahresdatum + " siehe §1 der Tarifbedingungen";
                }

                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift(text));
            }
        }

        #endregion

        #region BausteinBeiTodFondsBavPrivatRente

        /// <summary>
        /// Always adds a blank line, then at most one heading chosen by the first attribute test
        /// that matches; if none matches, no heading is added. The "ab" line, contract-value rows
        /// and "bis" line follow. This method reads
        /// hauptVersichertePerson.Geburtsdatum_DateTime.Value and Beginn_DateTime.Value directly,
        /// so it needs a person with a birth date and a begin date.
        /// </summary>
        public void BausteinBeiTodFondsBavPrivatRente(List<DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
        {
            BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
            {
                return;
            }

            BT_Person hauptVersichertePerson = hauptVersicherung.GetVersichertePerson(PartnerListe);

            _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
            // The first test does not check IstPrivateRente but requires InvestPlusSofortRente.
            // Within it, the heading names the Abrufzeitraum only when there is a call-off phase
            // and the contract is InvestGarant.
            if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BAV_Produkt) &&
                hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.PRV_FlexibelRente) &&
                hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.FV_FondsgebundeneLV) &&
                hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.ZielrenteDynamik) &&
                hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.InvestPlusSofortRente))
            {
                if (hauptVersicherung.HatAbrufphase() && hauptVersicherung.IstInvestGarant())
                {
                    _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod vor Beginn des Abrufzeitraums"));
                }
                else
                {
                    _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod vor Rentenbeginn"));
                }
            }
            else if (hauptVersicherung.IstPrivateRente() &&
                     hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BAV_Produkt) &&
                     hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.PRV_FlexibelRente) &&
                     hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.FV_FondsgebundeneLV) &&
                     hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.ZielrenteDynamik))
            {
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod vor Rentenbeginn"));
            }
            else if (hauptVersicherung.IstPrivateRente() &&
                     hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BAV_Produkt) &&
                     hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.PRV_Sonderrente) &&
                     hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.PRV_FlexibelRente) &&
                     hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.FV_FondsgebundeneLV) &&
                     hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.FV_GarantierterWindfall))
            {
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod vor Rentenbeginn"));
            }
            else if (hauptVersicherung.IstPrivateRente() &&
                     hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BAV_Produkt) &&
                     hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.PRV_Sonderrente) &&
                     hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.PRV_FlexibelRente) &&
                     hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.FV_FondsgebundeneLV) &&
                     hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.FV_GarantierterWindfall) &&
                     hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.KlassikZielrente))
            {
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod vor Rentenbeginn"));
            }
            else if (hauptVersicherung.IstPrivateRente() &&
                     hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BAV_Produkt) &&
                     hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.PRV_FlexibelRente))
            {
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod vor Rentenbeginn"));
            }

            // Inclusive: an entry age of 7 still prints the eighth birthday. Example: born
            // 01.02.2018 gives "ab 01.02.2026".
            if (BT_EintrittsalterHV.Eintrittsalter(_lebenProdukt, hauptVersichertePerson) <= 7)
            {
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("ab " + hauptVersichertePerson.Geburtsdatum_DateTime.Value.AddYears(8).ToString("dd.MM.yyyy")));
            }

            _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("vorhandener Vertragswert,"));

            // Both rows show the same guaranteed value, computed for the begin date. Only the
            // label differs, with regular premiums reading "pro Beitragsjahr".
            if (hauptVersicherung.IstEinmalbeitrag())
            {
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1("mindestens", GarantierteTodesfallleistung(hauptVersicherung, 1, hauptVersicherung.Beginn_DateTime.Value), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1));
            }
            else
            {
                _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1("mindestens pro Beitragsjahr", GarantierteTodesfallleistung(hauptVersicherung, 1, hauptVersicherung.Beginn_DateTime.Value), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1));
            }

            // Age at the contract begin date, not at entry age via BT_EintrittsalterHV. It is null
            // without a begin date, and then the "bis" line is skipped.
            int? lebensalterHauptVersPerson = hauptVersicherung.Beginn_DateTime.HasValue ? hauptVersichertePerson.Lebensalter(hauptVersicherung.Beginn_DateTime.Value) : null;
            if (lebensalterHauptVersPerson != null)
            {
                // Strictly below 7, unlike the inclusive check for the "ab" line.
                if (lebensalterHauptVersPerson < 7)
                {
                    // The "bis" date is the seventh birthday. Example: born 15.03.2021 gives
                    // 15.03.2028.
                    DateTime sei7tenJahresdatum = hauptVersichertePerson.Geburtsdatum_DateTime.Value.AddYears(7);
                    DateTime sieht7tenJahresdatum = sei7tenJahresdatum;
                    // Formatted with the current culture's short date, while the "ab" line uses
                    // dd.MM.yyyy.
                    _ausgabeListe.Add(BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("bis " + sieht7tenJahresdatum.ToShortDateString() + ": siehe §1 der Tarifbestimmungen"));
                }
            }
        }

        #endregion
    }
}
