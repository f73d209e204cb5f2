/*
 * Builds the display rows for the benefit-start, entry-age, surplus, valuation-reserve,
 * value-growth, value-protection and premium parts of a life product's screen output. Each method
 * only appends headings, table rows, footnotes or blank lines to a list that the caller owns, so
 * the rows appear in the order the caller invokes the methods. Most methods read the main
 * insurance through GetHauptVersicherung and choose labels from checks on that insurance. Amounts
 * come from calculation methods of the same class as strings or decimals. Several methods leave
 * out their row when the value is missing, zero, the "NULL" text, or equal to another value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using Bildschirmausgabe = SYRIVO.Net.BL.BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Klasse, die die Oberflaechensteuerung ueberschreibt.
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Writes birth-date rows and the "insured until age" row, with separate paths for one
        /// insured person and for a second person. Persons come from the class properties
        /// VersichertePerson and MitVersichertePerson, not from the product's partner list. The
        /// product, its main insurance and the first person are used without null checks, so they
        /// must be present.
        /// </summary>
        public void BausteinRentenbeginn(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
        {
            var versichertePerson = VersichertePerson;
            var mitVersichertePerson = MitVersichertePerson;

            var ep = _lebenProdukt.GetHauptVersicherung();
            // The flag is forced to false when the main insurance is a BT_TodesfallAbsicherung,
            // even if the product reports IstHauptversicherungBieneMaja. It only changes label
            // texts.
            var istBieneMaja = _lebenProdukt.IstHauptversicherungBieneMaja() && !(ep is BT_TodesfallAbsicherung);

            if (mitVersichertePerson == null)
            {
                if (!string.IsNullOrEmpty(versichertePerson.Geburtsdatum_Datum))
                {
                    // IstBieneMaja wins over IstKapitalisierungstarif. The generic label is used
                    // only when neither applies.
                    var layoutText = istBieneMaja ? "Geburtsdatum versichertes Kind" : (ep.IstKapitalisierungstarif() ? "Geburtsdatum des Antragstellers" : "Geburtsdatum der VP");
                    _ausgabeListe.Add(
                        Bildschirmausgabe
                        .Tabelle1Normal(layoutText, versichertePerson.Geburtsdatum_Datum));
                    // Only the single-person path adds a blank line, and only after a birth date
                    // was written.
                    _ausgabeListe.Add(Bildschirmausgabe.LeerZeile());
                }

                // The text date Geburtsdatum_Datum and Geburtsdatum_DateTime are checked
                // separately. The birth-date row can therefore appear without the age row, and the
                // reverse is also possible.
                if (ep.Endalter.HasValue && (BT_EndalterDauerHV.EndalterDauerErlaubt(ep) ||
                    ep.IstSofortbeginnend()) && !ep.IstPflegeRente() && versichertePerson.Geburtsdatum_DateTime.HasValue)
                {
                    var rentenbeginn = BT_LebenBasis.BeginnLeistung(_lebenProdukt);
                    // This is reached only when the birth date is set. The age is taken at the
                    // benefit start, not at the end age.
                    var lebensalter = BT_AllgemeineFunktionen.Lebensalter(
                        versichertePerson.Geburtsdatum_DateTime.Value, rentenbeginn);

                    // For these three insurance types the age appears as a heading without a date.
                    // All other types get a table row whose value is the benefit start as a short
                    // date in the current culture.
                    if (ep is BT_ArbeitskraftAbsicherung || ep is BT_KapitalbildendeVersicherung || ep is BT_TodesfallAbsicherung)
                    {
                        // TextVersichertBisAlter returns a format string, and its {0} receives the
                        // age computed at the benefit start.
                        _ausgabeListe.Add(Bildschirmausgabe.Ueberschrift(string.Format(TextVersichertBisAlter(ep), lebensalter)));
                    }
                    else
                    {
                        _ausgabeListe.Add(Bildschirmausgabe
                        .Tabelle1Normal(string.Format(TextVersichertBisAlter(ep), lebensalter), rentenbeginn.ToShortDateString()));
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(versichertePerson.Geburtsdatum_Datum))
                {
                    // The 1. VP label is used unless the flag from above is set.
                    var layoutText = istBieneMaja ? "Geburtsdatum versicherter Versorger" : "Geburtsdatum der 1. VP";
                    _ausgabeListe.Add(
                        Bildschirmausgabe
                        .Tabelle1Normal(layoutText, versichertePerson.Geburtsdatum_Datum));
                }
                // This mirrors the single-person condition but does not exclude IstPflegeRente. It
                // also skips the first person's age row for IstJuniorSchutzBriefEinVersorger,
                // where the second person's row below is used instead.
                if (ep.Endalter.HasValue)
                {
                    if (BT_EndalterDauerHV.EndalterDauerErlaubt(ep) || ep.IstSofortbeginnend())
                    {
                        if (!ep.IstJuniorSchutzBriefEinVersorger() && versichertePerson.Geburtsdatum_DateTime.HasValue)
                        {
                            var rentenbeginn = BT_LebenBasis.BeginnLeistung(_lebenProdukt);
                            var lebensalter = BT_AllgemeineFunktionen.Lebensalter(
                                versichertePerson.Geburtsdatum_DateTime.Value, rentenbeginn);

                            // Unlike the single-person path, BT_ArbeitskraftAbsicherung falls
                            // through to the table row with the date here.
                            if (ep is BT_KapitalbildendeVersicherung || ep is BT_TodesfallAbsicherung)
                            {
                                _ausgabeListe.Add(Bildschirmausgabe
                                    .Ueberschrift(string.Format(TextVersichertBisAlter(ep), lebensalter)));
                            }
                            else
                            {
                                _ausgabeListe.Add(Bildschirmausgabe
                                        .Tabelle1Normal(string.Format(TextVersichertBisAlter(ep), lebensalter), rentenbeginn.ToShortDateString()));
                            }
                        }
                    }
                }

                // The second person's birth date is written without a blank line, independently of
                // the first person's rows.
                if (!string.IsNullOrEmpty(mitVersichertePerson.Geburtsdatum_Datum))
                {
                    var layoutText = istBieneMaja ? "Geburtsdatum versichertes Kind" : "Geburtsdatum der 2. VP";

                    _ausgabeListe.Add(
                        Bildschirmausgabe
                        .Tabelle1Normal(layoutText, mitVersichertePerson.Geburtsdatum_Datum));
                }
                // The second person's age row requires a policy start date and
                // EndalterDauerErlaubt, but not Endalter.HasValue.
                if (mitVersichertePerson.Geburtsdatum_DateTime != null)
                {
                    if (ep.Beginn_DateTime != null && BT_EndalterDauerHV.EndalterDauerErlaubt(ep))
                    {
                        // Only these two cases show an age for the second person. With linked
                        // lives, both persons can get their own age row.
                        if (ep.IstJuniorSchutzBriefEinVersorger() || ep.HatVerbundeneLeben())
                        {
                            var rentenbeginn = BT_LebenBasis.BeginnLeistung(_lebenProdukt);
                            var lebensalterMit = BT_AllgemeineFunktionen.Lebensalter(
                                mitVersichertePerson.Geburtsdatum_DateTime.Value, rentenbeginn);

                            // Linked lives get a heading with the age only. The single-provider
                            // junior case gets a table row that also shows the benefit-start date.
                            if (ep.HatVerbundeneLeben())
                            {
                                _ausgabeListe.Add(Bildschirmausgabe
                                    .Ueberschrift(string.Format(TextVersichertBisAlter(ep), lebensalterMit)));
                            }
                            else
                            {
                                _ausgabeListe.Add(Bildschirmausgabe
                                        .Tabelle1Normal(string.Format(TextVersichertBisAlter(ep), lebensalterMit), rentenbeginn.ToShortDateString()));
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the entry age at policy start for one or two persons, taking them from the main
        /// insurance and PartnerListe. It returns without output when the product, the main
        /// insurance, the start date or the first person is missing.
        /// </summary>
        public void BausteinEintrittsalter(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            var ep = _lebenProdukt.GetHauptVersicherung();
            if (ep == null)
            {
                return;
            }

            if (ep.Beginn_DateTime != null)
            {
                //Eintrittsalter anzeigen ...
                var versichertePerson = ep.GetVersichertePerson(PartnerListe);
                var mitVersichertePerson = ep.GetMitVersichertePerson(PartnerListe);
                // Without a first person, no row is written even if a second person exists.
                if (versichertePerson == null)
                {
                    return;
                }

                if (mitVersichertePerson == null)
                {
                    if (versichertePerson.Geburtsdatum_DateTime.HasValue)
                    {
                        if (ep.Beginn_DateTime.HasValue)
                        {
                            var layoutText = "Eintrittsalter der VP";
                            if (ep.IstBieneMaja())
                            {
                                layoutText = "Eintrittsalter des versicherten Kindes";
                            }
                            // The age is taken at the policy start, not at the benefit start. An
                            // age of 35 gives the heading "Eintrittsalter der VP: 35".
                            var alter = BT_AllgemeineFunktionen.Lebensalter(
                                versichertePerson.Geburtsdatum_DateTime.Value, ep.Beginn_DateTime.Value);
                            _ausgabeListe.Add(Bildschirmausgabe
                                        .Ueberschrift(string.Format("{0}: {1}", layoutText, alter)));
                        }
                    }
                }
                else
                {
                    if (versichertePerson.Geburtsdatum_DateTime.HasValue)
                    {
                        if (ep.Beginn_DateTime.HasValue)
                        {
                            var eintrittsalterVP1 = BT_AllgemeineFunktionen.Lebensalter(
                                versichertePerson.Geburtsdatum_DateTime.Value, ep.Beginn_DateTime.Value);
                            var layoutText = "Eintrittsalter der 1. VP";
                            // For the single-provider junior case the labels are swapped to roles:
                            // the first person is the co-insured provider and the second is the
                            // insured child.
                            if (ep.IstJuniorSchutzBriefEinVersorger())
                            {
                                layoutText = "Eintrittsalter des mitversicherten Versorgers";
                            }
                            _ausgabeListe.Add(Bildschirmausgabe
                                .Ueberschrift(string.Format("{0}: {1}", layoutText, eintrittsalterVP1)));
                        }
                    }
                    // Each person's row depends only on that person's birth date. If only the
                    // second date is known, only the second row appears.
                    if (mitVersichertePerson.Geburtsdatum_DateTime.HasValue)
                    {
                        if (ep.Beginn_DateTime.HasValue)
                        {
                            var eintrittsalterVP2 = BT_AllgemeineFunktionen.Lebensalter(mitVersichertePerson.Geburtsdatum_DateTime.Value, ep.Beginn_DateTime.Value);
                            var layoutText = "Eintrittsalter der 2. VP";
                            if (ep.IstJuniorSchutzBriefEinVersorger())
                            {
                                layoutText = "Eintrittsalter des versicherten Kindes";
                            }
                            _ausgabeListe.Add(Bildschirmausgabe
                                .Ueberschrift(string.Format("{0}: {1}", layoutText, eintrittsalterVP2)));
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Shows the current bonus-pension surplus rate as a sentence. A row is written only when
        /// the insurance has a bonus pension, carries product attribute Punkt_21e and the rate is
        /// not null.
        /// </summary>
        public void BausteinBonusrenteUeberschusssatz(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _hv)
        {
            if (_hv == null)
            {
                return;
            }

            if (_hv.HatBonusRente() && _hv.Produktattribut.Contains(BT_ST_Produktattribut.Punkt_21e))
            {
                var aktuelleUe = BonusrenteUeberschusssatz();
                if (aktuelleUe != null)
                {
                    // The rate is converted with KonvertToString, with 0 as the second argument,
                    // and placed before the text about the guaranteed monthly pension.
                    _ausgabeListe.Add(Bildschirmausgabe
                                .Ueberschrift("Höhe derzeit " + BT_AllgemeineFunktionen.KonvertToString(aktuelleUe, 0) + " % der garantierten monatlichen Rente."));
                }
            }
        }

        /// <summary>
        /// Start of the drawdown phase: the valuation-reserve pension is computed without a year
        /// count. The end variant below passes the number of phase years.
        /// </summary>
        public void BausteinRenteAusBewertungsreservenBeginnAbrufphase(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt)
        {
            BausteinRenteAusBewertungsreserven(_ausgabeListe, RenteMtlAusBewertungsreservenAbrufphase(_produkt));
        }

        public void BausteinRenteAusBewertungsreservenEndeAbrufphase(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt)
        {
            // A missing drawdown-phase length counts as 0 years. The main insurance is not
            // null-checked here.
            var abrufphaseJahre = _produkt.GetHauptVersicherung().GetAbrufphaseJahre() ?? 0;
            BausteinRenteAusBewertungsreserven(_ausgabeListe, RenteMtlAusBewertungsreservenAbrufphase(_produkt, abrufphaseJahre));
        }

        /// <summary>
        /// Only the exact text "NULL" suppresses the row. Any other value, including an empty
        /// string, is written.
        /// </summary>
        public void BausteinRenteAusBewertungsreserven(List<BT_AusgabeObjekt> _ausgabeListe, string _wert)
        {
            if (_wert != "NULL")
            {
                _ausgabeListe.Add(Bildschirmausgabe
                    .Tabelle1Normal("+ Rente aus Bewertungsreserven", _wert, true));
            }
        }

        public void BausteinKapitalAusBewertungsreserven(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt)
        {
            // The capital result arrives as text and is parsed into a decimal, and that decimal is
            // what the row displays.
            var res = KapitalzahlungAusBewertungsreserven(_produkt);
            decimal kapital;
            // The TryParse result is ignored. An unparsable string leaves kapital at 0, so no row
            // is written, the same as for zero or negative capital.
            decimal.TryParse(res, out kapital);
            if (kapital > 0)
            {
                _ausgabeListe.Add(Bildschirmausgabe
                    .Tabelle1Normal("+ Bewertungsreserven", kapital));
            }
        }

        /// <summary>
        /// Always adds the row, with no zero check. It uses the class property LebenProdukt rather
        /// than a parameter.
        /// </summary>
        public void BausteinRenteAusSchlussueberschuss(List<BT_AusgabeObjekt> _ausgabeListe)
        {
            _ausgabeListe.Add(Bildschirmausgabe
                .Tabelle1Normal("+ Rente aus Schlussüberschuss", RenteMtlAusSchlussueberschuss(LebenProdukt), true));
        }

        public void BausteinRenteAusUeberschussGesamt(List<BT_AusgabeObjekt> _ausgabeListe)
        {
            var ue = RenteMtlAusGesamtenUeberschuessen(LebenProdukt);
            // Zero is detected by comparing strings: the row is dropped only when the result
            // equals zero converted by KonvertToString with 2. A zero that is formatted
            // differently would still be shown.
            if (ue != BT_AllgemeineFunktionen.KonvertToString(decimal.Zero, 2))
            {
                _ausgabeListe.Add(Bildschirmausgabe
                .Tabelle1Normal("+ Rente aus Überschuss", ue, true));
            }
        }

        public void BausteinRenteAusUeberschussGesamtBeginnAbrufphase(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt)
        {
            // Same zero rule as above, applied to the surplus pension at the start of the drawdown
            // phase.
            var ue = RenteMtlAusUeberschuessenAbrufphase(_produkt);
            if (ue != BT_AllgemeineFunktionen.KonvertToString(decimal.Zero, 2))
            {
                _ausgabeListe.Add(Bildschirmausgabe
                .Tabelle1Normal("+ Rente aus Überschuss", ue, true));
            }
        }

        public void BausteinRenteAusUeberschussGesamtEndeAbrufphase(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt)
        {
            // A missing phase length again counts as 0 years. This gives the surplus pension at
            // the end of the drawdown phase.
            var abrufphaseJahre = _produkt.GetHauptVersicherung().GetAbrufphaseJahre() ?? 0;
            var ue = RenteMtlAusUeberschuessenAbrufphase(_produkt, abrufphaseJahre);
            if (ue != BT_AllgemeineFunktionen.KonvertToString(decimal.Zero, 2))
            {
                _ausgabeListe.Add(Bildschirmausgabe
                .Tabelle1Normal("+ Rente aus Überschuss", ue, true));
            }
        }

        /// <summary>
        /// Writes the given value unchecked under a fixed label. The three helpers that follow
        /// differ only in label and in Tabelle1Normal versus Tabelle1.
        /// </summary>
        public void BausteinRenteMonatlich(List<BT_AusgabeObjekt> _ausgabeListe, string _wert)
        {
            _ausgabeListe.Add(Bildschirmausgabe
                .Tabelle1Normal("mögliche Rente monatlich", _wert, true));
        }

        public void BausteinGarantierteMonatlicheRente(List<BT_AusgabeObjekt> _ausgabeListe, string _wert)
        {
            _ausgabeListe.Add(Bildschirmausgabe
                .Tabelle1("garantierte monatliche Rente", _wert, true));
        }

        public void BausteinRenteMonatlichGarantiert(List<BT_AusgabeObjekt> _ausgabeListe, string _wert)
        {
            _ausgabeListe.Add(Bildschirmausgabe
                .Tabelle1("Rente monatlich garantiert", _wert, true));
        }

        /// <summary>
        /// Adds a blank line and a numbered "assumed value growth" footnote. Both require a
        /// non-null growth value above 0 and an insurance that is not IstDoppelInvestSofortRente.
        /// The blank line is added even when neither branch then writes a footnote.
        /// </summary>
        public void BausteinAngenommeneWertsteigerung(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _ep, int _fussNoteCount)
        {
            var wert = BT_WertsteigerungInfo.Wertsteigerung(_ep);
            if (wert != null)
            {
                if (wert > 0 && !_ep.IstDoppelInvestSofortRente())
                {
                    _ausgabeListe.Add(Bildschirmausgabe.LeerZeile());

                    if (_ep.IstBieneMaja())
                    {
                        // The footnote number is turned into a superscript string followed by ")".
                        // A count of 2 gives superscript 2 and then ") angenommene Wertsteigerung
                        // unverbindlich".
                        _ausgabeListe.Add(
                            Bildschirmausgabe.Fussnote(BT_AllgemeineFunktionen.KonvertToHochgestelltString(
                                _fussNoteCount) + ") angenommene Wertsteigerung unverbindlich"));
                    }
                    else if (
                        (_ep.IstFondsgebunden() && !_ep.IstSofortbeginnend()) ||
                        (_ep.IstKonzeptTarif() || ((_ep.IstNR() || _ep.IstNRP() || _ep.IstNCR() || _ep.IstNP() || _ep.IstN() || _ep.IstSgu() || _ep.IstDaxRente() || _ep.IstNES()) &&
                        !_ep.IstSofortbeginnendeRente() &&
                        (
                        _ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12 ||
                        _ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Indexpartizipation_106
                        )))
                        )
                    {
                        _ausgabeListe.Add(
                            Bildschirmausgabe.Fussnote(BT_AllgemeineFunktionen.KonvertToHochgestelltString(_fussNoteCount) + ") angenommene Wertsteigerung unverbindlich"));
                    }
                }
            }
        }

        /// <summary>
        /// Shows the value-protection percentage as a narrow text row. Nothing is written when the
        /// whole-number percentage is 0 or below.
        /// </summary>
        public void BausteinWertsicherung(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _ep)
        {
            var wertsicherungProzent = _ep.getWertsicherungGanzzahl();
            if (wertsicherungProzent <= 0)
            {
                return;
            }

            //Glocken und DD
            if (_ep.IstZulagenRente() && _ep.IstFondsgebunden() && _ep.HatSicherungskonzept() ||

                //Invest und Doppelinvest nur ohne BR
			    !_ep.IstZulagenRente() && !_ep.IstBasisRente() && _ep.IstDoppelInvestOderInvestGarant() ||
				//BR nur wenn Invest Glocke oder DD
                _ep.IstBasisRente() && _ep.Produktattribut.Contains(BT_ST_Produktattribut.Punkt_32a))
            {
                // With a value of 80 the text becomes "80 %ige Wertsicherung". The empty first
                // argument leaves the left column blank.
                var layoutText = string.Format("{0}{1}", wertsicherungProzent, " %ige Wertsicherung");

                _ausgabeListe.Add(Bildschirmausgabe.TextTabelleSchmal23(string.Empty, layoutText, true, true));
            }
        }

        /// <summary>
        /// Shows the gross premium for the desired payment mode. It writes nothing for a missing
        /// product, a missing main insurance or mixed-financed bAV.
        /// </summary>
        public void BausteinBruttoBeitragGemaessZahlweise(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            var ep = _lebenProdukt.GetHauptVersicherung();
            if (ep == null)
            {
                return;
            }

            if (_lebenProdukt.IstMischfinanzierteBav())
            {
                return;
            }

            var layoutText = "Beitrag";
            if (_lebenProdukt.IstPensionskasse())
            {
                layoutText = "Versorgungsbeitrag";
            }

            // The payment-mode text is appended to the label. A Pensionskasse product gets
            // "Versorgungsbeitrag" instead of "Beitrag".
            layoutText = string.Format("{0} {1}", layoutText, BT_EnumToString.Zahlweise(ep.GewuenschteZahlungsweise));

            _ausgabeListe.Add(Bildschirmausgabe
                .Tabelle1(
                layoutText,
                BeitragBruttoGemaessZahlweise(_lebenProdukt), true));
        }

        /// <summary>
        /// Shows the premium actually to be paid only when the product has a premium deduction and
        /// the net result differs from the gross result.
        /// </summary>
        public void BausteinBeitragNettoGemaessZahlweise(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt)
        {
            if (_produkt != null)
            {
                if (_produkt.HatBeitragsabzug())
                {
                    var nettoBeitrag = BeitragNettoGemaessZahlweise(_produkt);
                    var brutto = BeitragBruttoGemaessZahlweise(_produkt);
                    // The net and gross values are compared as strings, so two equal amounts
                    // formatted differently would still produce the row.
                    if (nettoBeitrag != brutto)
                    {
                        _ausgabeListe.Add(Bildschirmausgabe
                        .Tabelle1Normal("zu zahlender Beitrag", nettoBeitrag, true));
                    }
                }
            }
        }

        /// <summary>
        /// Like the gross-premium row, but the payment mode in the label comes from the parameter.
        /// The amount is computed from the product alone.
        /// </summary>
        public void BausteinBruttobeitragMonat(List<BT_AusgabeObjekt> _ausgabeListe, BT_ST_Zahlungsweise? _zahlungsweise, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            var ep = _lebenProdukt.GetHauptVersicherung();
            if (ep == null)
            {
                return;
            }

            // The insurance's own desired payment mode must be set for any row to appear, even
            // though its value is not used in the label.
            if (ep.GewuenschteZahlungsweise != null)
            {
                if (!_lebenProdukt.IstMischfinanzierteBav())
                {
                    var gueltigkeitszeitraum = string.Format("{0} {1}", "Beitrag", BT_EnumToString.Zahlweise(_zahlungsweise));
                    _ausgabeListe.Add(Bildschirmausgabe
                        .Tabelle1(gueltigkeitszeitraum, BeitragBruttoGemaessZahlweise(_lebenProdukt), true));
                }
            }
        }
    }
}
