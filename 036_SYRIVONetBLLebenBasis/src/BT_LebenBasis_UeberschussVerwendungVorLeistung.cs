/*
 * Builds the German texts that say how surplus is used before a benefit is paid, for life
 * products, their elementary products and their riders. The long text method looks up a fund name
 * and depot through BT_FondsInfo. When the product has a protection concept, it prefers a
 * guarantee fund sentence. Otherwise it takes the footer text from
 * UeberschussVerwendungVorLeistungFuerFusszeile and may append a depot number. Fund name and focus
 * are found by matching the portfolio's depot number in the full depot list. Other methods
 * summarise riders as a string or a one-letter code, check for bonus rent together with premium
 * exemption, and read a rent's guarantee period.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_FondsPortfolio = SYRIVO.Net.DM.Bipro.Tarifierung.BT_FondsPortfolio;

namespace SYRIVO.Net.BL.LebenBasis
{
	/// <see cref="SYRIVO.Net.BL.Basis.BT_Basis"/>
	public partial class BT_LebenBasis : BT_Basis
	{
        /// <summary>
        /// neue, verwirrende und bis zur Verzweiflung komplizierte Verwendung der Überschüsse
        /// </summary>
        public string UeberschussVerwendungVorLeistungAsStringNeuMitDepotnummer(BT_Produkt _prod, BT_Elementarprodukt _elProd, BT_FondsInfo _fondsInfo = null)
        {
            // The fund info is built once here and passed to FondsBezeichnung and to the footer
            // method, so neither of them builds its own.
            if (_fondsInfo == null)
            {
                _fondsInfo = new BT_FondsInfo(_prod, AktuellerBenutzer);
            }

            // Returns an empty string when there is no portfolio, no depot number or no matching
            // depot, so the later texts can end in a bare "im ".
            string fondsbezeichnung = FondsBezeichnung(_prod, _elProd, _fondsInfo);

            // AnlageFLV aus der Investmentanlage Portfolio ermitteln
            BT_FondsPortfolio portfolio = _elProd.GetInvestmentanlagePortfolio();

            // A null surplus usage skips all fund texts and goes to the Schlussbonus check at the
            // end.
            if (_elProd.UeberschussverwendungVorLeistung != null)
            {
                if (_elProd.HatSicherungskonzept())
                {
                    // May return null. A null gfi skips both guarantee fund sentences, and the
                    // code falls through to the standard footer output.
                    BT_GarantiefondsInfo gfi = BT_GarantiefondsInfo.Create(_elProd);

                    // Both guarantee fund and free fund portfolio present gives the two-part
                    // sentence. A portfolio with no depot number falls through to the guarantee
                    // fund text below.
                    if (gfi != null && portfolio != null)
                    {
                        // Both numbers are needed for the two-part sentence. If either is missing,
                        // the code tries the guarantee-fund-only sentence below.
                        if (gfi.Fondsnummer.HasValue && portfolio.Depotnummer.HasValue)
                        {
                            // Beispiel für den Ausdruck:"Die Investmentanlage erfolgt im Garantiefonds II (Depotnr. 679009) Die freie Fondsanlage im TOP TREND WELTWEIT USD Fonds (Depotnr. 00162910)"
                            return
                                string.Format("Die Investmentanlage erfolgt im {0} (Depotnr. {1}). Die freie Fondsanlage im {2} (Depotnr. {3})",
                                    gfi.GuiText, gfi.Fondsnummer.Value.ToString("000000"),
                                    fondsbezeichnung, portfolio.Depotnummer.Value.ToString("000000"));
                        }
                    }

                    // Reached when there is no free portfolio or when one of the two depot numbers
                    // is missing. A guarantee fund without a Fondsnummer still falls through to
                    // the standard output.
                    if (gfi != null)
                    {
                        // The format "000000" pads to at least six digits, so 887308 prints
                        // unchanged and 5 prints as 000005. Longer numbers such as 99000005 are
                        // not cut.
                        if (gfi.Fondsnummer.HasValue)
                        {
                            // Beispiel für den Ausdruck: "Die Investmentanlage erfolgt im Garantiefonds II (Depotnr. 887308)"
                            return
                                string.Format("Die Investmentanlage erfolgt im {0} (Depotnr. {1})",
                                    gfi.GuiText, gfi.Fondsnummer.Value.ToString("000000"));
                        }
                    }
                }

                // sonst Standard-Ausgabe im Sinne von "Die Investmentanlage erfolgt im Highlight Dynamik Double Dynamo-Depot (Depotnr. 99000005)"
                string fussZeileFuerTitle = UeberschussVerwendungVorLeistungFuerFusszeile(_prod, _elProd, _fondsInfo);

                // Stays empty unless a portfolio with a depot number exists and the usage is
                // invest bonus or Investmentanlage_12. In every other case the footer text is
                // returned without a suffix.
                var depot = "";
                if (portfolio != null)
                {
                    if (_elProd.HatInvestBonus()
                        || _elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
                    {
                        if (portfolio.Depotnummer.HasValue)
                        {
                            depot = string.Format(" (Depotnr. {0})", portfolio.Depotnummer.Value.ToString("000000"));
                        }
                    }
                }

                // Example: a footer of "Die Investmentanlage erfolgt im X" and depot number 162910
                // give "Die Investmentanlage erfolgt im X (Depotnr. 162910)".
                return fussZeileFuerTitle + depot;
            }
            else
            {
                // Bevor ich das Ergebnis "" (Leer-String) liefere, prüfe ich auf den Tarif!
                return _elProd.IstKonzeptTarif() ? "Schlussbonus" : "";
            }
        }

        /// <summary>
        /// Fondsbezeichnung als Klartext
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_elProd"></param>
        /// <param name="_fondsInfo"></param>
        /// <returns></returns>
        public string FondsBezeichnung(BT_Produkt _prod, BT_Elementarprodukt _elProd, BT_FondsInfo _fondsInfo = null)
        {
            // AnlageFLV aus der Investmentanlage Portfolio ermitteln
            BT_FondsPortfolio erstFondsauswahl = _elProd.GetInvestmentanlagePortfolio();

            // Uses the same portfolio lookup as the long text method, so both read the same depot
            // number.
            if (erstFondsauswahl != null)
            {
                if (erstFondsauswahl.Depotnummer.HasValue)
                {
                    // The fund info is created only when a depot number actually has to be
                    // resolved. It is built from the passed product _prod.
                    if (_fondsInfo == null)
                    {
                        _fondsInfo = new BT_FondsInfo(_prod, AktuellerBenutzer);
                    }
                    // Matches on depot number alone and takes the first hit in
                    // KompletteDepotliste. A number missing from the list gives the empty result.
                    BT_Depot depot = _fondsInfo.KompletteDepotliste.Find(_dep => _dep.Depotnummer == erstFondsauswahl.Depotnummer);

                    if (depot != null)
                    {
                        string anzeigename = depot.Anzeigename;
                        // The display name wins unless it is null, empty or whitespace.
                        // Bezeichnung is returned as it is and may itself be null, which is why
                        // callers guard against null.
                        if (!string.IsNullOrWhiteSpace(anzeigename))
                        {
                            return anzeigename;
                        }
                        else
                        {
                            return depot.Bezeichnung;
                        }
                    }
                }
            }

            // This is the result for every case with no portfolio, no depot number or no matching
            // depot.
            return string.Empty;
        }

        /// <summary>
        /// Anlageschwerpunkt des Depots, in Klammern ausgegeben
        /// </summary>
        /// <param name="_elProd"></param>
        /// <param name="_fondsInfo"></param>
        /// <returns></returns>
        public string FondsSchwerpunkt(BT_Elementarprodukt _elProd, BT_FondsInfo _fondsInfo)
        {
            // AnlageFLV aus der Investmentanlage Portfolio ermitteln
            BT_FondsPortfolio erstFondsauswahl = _elProd.GetInvestmentanlagePortfolio();

            if (erstFondsauswahl != null)
            {
                if (erstFondsauswahl.Depotnummer.HasValue)
                {
                    if (_fondsInfo == null)
                    {
                        // Unlike FondsBezeichnung, this builds the fund info from LebenProdukt.
                        // That getter throws when its helper is null.
                        _fondsInfo = new BT_FondsInfo(LebenProdukt, AktuellerBenutzer);
                    }
                    BT_Depot depot = _fondsInfo.KompletteDepotliste.Find(_dep => _dep.Depotnummer == erstFondsauswahl.Depotnummer);

                    if (depot != null)
                    {
                        // The focus is wrapped in brackets without a null check, so a missing
                        // focus gives "()".
                        return "(" + depot.Depotanlageschwerpunkt + ")";
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns true only when the first benefit rent rider found for the person uses
        /// Bonusrente_10 and at least one premium exemption rider exists for the same person.
        /// </summary>
        public bool UeberschussBonsurenteBeitragbsabzug(BT_Produkt _prod, BT_Person _person)
        {
            BT_ArbeitskraftAbsicherung _befreiung = null;
            BT_ArbeitskraftAbsicherung _leistungRent = null;

            // Picks the first exemption type that exists, in the order B, Bp, UB. Each getter is
            // called twice when it hits. Here only the presence of an exemption matters.
            if (_prod.GetBeitragsbefreiungB(_person) != null)
            {
                _befreiung = _prod.GetBeitragsbefreiungB(_person);
            }
            else if (_prod.GetBeitragsbefreiungBp(_person) != null)
            {
                _befreiung = _prod.GetBeitragsbefreiungBp(_person);
            }
            else if (_prod.GetUnfallbeitragsbefreiungUB(_person) != null)
            {
                _befreiung = _prod.GetUnfallbeitragsbefreiungUB(_person);
            }

            // Picks the first rent rider in the order R, Ra, Rd, RR, UR. Only that one is checked,
            // so if an R rider has a different usage, a Bonusrente on an Ra rider is ignored and
            // the result is false.
            if (_prod.GetBuzRenteR(_person) != null)
            {
                _leistungRent = _prod.GetBuzRenteR(_person);
            }
            else if (_prod.GetBuzRenteRa(_person) != null)
            {
                _leistungRent = _prod.GetBuzRenteRa(_person);
            }
            else if (_prod.GetBuzRenteRd(_person) != null)
            {
                _leistungRent = _prod.GetBuzRenteRd(_person);
            }
            else if (_prod.GetBuzRenteRR(_person) != null)
            {
                _leistungRent = _prod.GetBuzRenteRR(_person);
            }
            else if (_prod.GetUnfallrenteUR(_person) != null)
            {
                _leistungRent = _prod.GetUnfallrenteUR(_person);
            }

            if (_leistungRent != null)
            {
                if (_leistungRent.UeberschussverwendungVorLeistung != null)
                {
                    if (_leistungRent.UeberschussverwendungVorLeistung
                        == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                    {
                        if (_befreiung != null)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Funktion für den Title-Text der Grafiktabelle am Anfang des Kapitals
        /// bzw. am Ende der Vorbemerkung
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_elProd"></param>
        /// <param name="_fondsInfo"></param>
        /// <returns></returns>
        public string UeberschussVerwendungVorLeistungFuerFusszeile(BT_Produkt _prod, BT_Elementarprodukt _elProd, BT_FondsInfo _fondsInfo)
        {
            // A null Bezeichnung from the depot is turned into an empty string here, so the format
            // calls below never insert null.
            string fondsbezeichnung = FondsBezeichnung(_prod, _elProd, _fondsInfo);

            if (fondsbezeichnung == null)
            {
                fondsbezeichnung = "";
            }

            // The checks run in a fixed order and the first match returns. Ansammlung_00 is tested
            // before the invest bonus flag, and the invest bonus is tested before
            // Investmentanlage_12, so a product with both gets the Invest-Bonus text.
            if (_elProd.UeberschussverwendungVorLeistung != null)
            {
                if (_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                {
                    return "Verzinsliche Ansammlung";
                }

                if (_elProd.HatInvestBonus())
                {
                    return string.Format("Invest-Bonus mit Fondsanlage im {0}", fondsbezeichnung);
                }

                if (_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
                {
                    return string.Format("Die Investmentanlage erfolgt im {0}", fondsbezeichnung);
                }

                if (_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                {
                    // SBU wird in UnterBereit verwendet
                    if (_elProd.IstHauptversicherung == true)        // == .IstUnfallHaupt == true etc.
                    {
                        if (_elProd.IstSbu() || _elProd.IstSgu())
                        {
                            return "Bonusrente";
                        }
                        else
                        {
                            return "Rentenbonus";
                        }
                    }
                    return "Bonusrente";
                }

                // This compares against the extended enum BT_EnumUeberschussverwendungErweitert,
                // not the basic one used by most other branches.
                if (_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107)
                {
                    return "Kapitalbonus";
                }

                if (_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    return "Abzug vom Beitrag";
                }

                if (_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Pflegebonus_101)
                {
                    return "Pflegebonus";
                }

                if (_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Schlussdividende_11)
                {
                    return "Schlussbonus";
                }

                if (_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07)
                {
                    return "Bonusansammlung";
                }

                if (_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesfall_05)
                {
                    return "Todesfallbonus";
                }

                if (_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusErlebensfall_06)
                {
                    return "Erlebensfallbonus";
                }

                if (_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Barauszahlung_04)
                {
                    return "Barwertausschüttung";
                }

                if (_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Indexpartizipation_106)
                {
                    if (_elProd.IndexPortfolio == null)
                    {
                        // Side effect: an absent IndexPortfolio is replaced on the passed element
                        // product by an empty one, so the product is changed by reading its footer
                        // text.
                        _elProd.IndexPortfolio = new BT_IndexPortfolio();
                    }
                    decimal indexbeteiligung;
                    // A missing Indexbeteiligung counts as 0 and leads to the "no participation"
                    // text below.
                    indexbeteiligung = _elProd.IndexPortfolio.Indexbeteiligung.HasValue
                        ? _elProd.IndexPortfolio.Indexbeteiligung.Value
                        : 0M;
                    BT_IndexInfo info = BT_IndexInfo.Create(_elProd);

                    // Example: a participation of 50 with index info present gives
                    // "Indexpartizipation am <Wert> (<Schluessel>) zu 50 %.". A participation of
                    // 0, or a null info, gives the "Zunächst keine" sentence.
                    if (info == null || indexbeteiligung == 0M)
                    {
                        return "Zunächst keine Indexpartizipation.";
                    }
                    else
                    {
                        var auswahlText = info.AuswahlEintrag().Wert + " (" + info.AuswahlEintrag.Schluessel + ")";
                        // The decimal is turned into text by plain string concatenation, so its
                        // decimal separator follows the current culture.
                        return "Indexpartizipation am " + auswahlText + " zu " + indexbeteiligung + " %.";
                    }
                }
            }
            // Also the result for a null usage and for any usage value not listed above.
            return "";
        }

        /// <summary>
        /// This is the rider variant of the footer text. It uses lowercase "verzinsliche", the
        /// shorter "Fondsanlage im" and "Beitragsabzug", and it returns null rather than an empty
        /// string when nothing matches.
        /// </summary>
        public string UeberschussVerwendungVorLeistungZvsAsString(BT_Produkt _prod, BT_Elementarprodukt _zvs, BT_FondsInfo _fondsInfo)
        {
            string fondsbezeichnung = FondsBezeichnung(_prod, _zvs, _fondsInfo);

            if (fondsbezeichnung == null)
            {
                fondsbezeichnung = "";
            }

            if (_zvs.UeberschussverwendungVorLeistung != null)
            {
                if (_zvs.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                {
                    return "verzinsliche Ansammlung";
                }

                if (_zvs.HatInvestBonus())
                {
                    return string.Format("Invest-Bonus mit Fondsanlage im {0}", fondsbezeichnung);
                }

                if (_zvs.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
                {
                    return string.Format("Fondsanlage im {0}", fondsbezeichnung);
                }

                if (_zvs.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                {
                    return "Bonusrente";
                }

                if (_zvs.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    return "Beitragsabzug";
                }
            }

            return null;
        }

        /// <summary>
        /// The combined text needs more than one work-capacity rider. The two Any checks, however,
        /// look at every supplementary insurance, not only the work-capacity riders.
        /// </summary>
        public string UeberschussVerwendungVorLeistungZvsAsString(BT_Produkt _lebenProdukt, bool _fuerBildschirmausgabe = false)
        {
            // kurz gesagt, wenn es mehr als eine einzige AU gibt und in den AUs BTV ist sowie BRW, dann steht da "Beitragsabzug/Bonusrente"
            if (_lebenProdukt.GetZusatzVersicherungen().Where(_ep => _ep is BT_ArbeitskraftAbsicherung).Count() > 1)
            {
                if (_lebenProdukt.GetZusatzVersicherungen().Any(_ep => _ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08))
                {
                    if (_lebenProdukt.GetZusatzVersicherungen().Any(_ep => _ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10))
                    {
                        return "Beitragsabzug/Bonusrente";
                    }
                }
            }

            // Otherwise the first rider, in list order, that is a work-capacity, accident or death
            // rider with a listed usage decides the text. Riders with other or null usages are
            // skipped, so later riders still get a turn.
            foreach (BT_Elementarprodukt _ep in _lebenProdukt.GetZusatzVersicherungen())
            {
                if (_ep is BT_ArbeitskraftAbsicherung || _ep is BT_UnfallAbsicherung || _ep is BT_TodesfallAbsicherung)
                {
                    if (_ep.UeberschussverwendungVorLeistung != null)
                    {
                        if (_ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
                        {
                            return "Invest-Bonus";
                        }

                        if (_ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                        {
                            return "Bonusrente";
                        }

                        if (_ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                        {
                            // The screen flag changes only the premium deduction wording.
                            // "Beitragsabzug" is used for display, "Abzug vom Beitrag" otherwise.
                            if (_fuerBildschirmausgabe)
                            {
                                return "Beitragsabzug";
                            }
                            return "Abzug vom Beitrag";
                        }

                        if (_ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                        {
                            return "Verzinsliche Ansammlung";
                        }
                    }
                }
            }

            // Null means no rider of the three types carries one of the four listed usages.
            return null;
        }

        /// <summary>
        /// Gives a one-letter code for the rider surplus usage. 'G' stands for bonus rent, alone or
        /// with premium deduction, 'F' for premium deduction, 'J' for investment and 'E' for
        /// accumulation. '0' is returned when nothing matches.
        /// </summary>
        public char UeberschussVerwendungVorLeistungZvsKurz(BT_Produkt _lebenProdukt)
        {
            // kurz gesagt, wenn es mehr als eine einzige AU gibt und in den AUs BTV ist sowie BRW, dann steht da "Beitragsabzug/Bonusrente"
            // Rückgabe G, F, J, E o. 0
            if (_lebenProdukt.GetZusatzVersicherungen().Where(_ep => _ep is BT_ArbeitskraftAbsicherung).Count() > 1)
            {
                if (_lebenProdukt.GetZusatzVersicherungen().Any(_ep => _ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08))
                {
                    if (_lebenProdukt.GetZusatzVersicherungen().Any(_ep => _ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10))
                    {
                        return 'G';
                    }
                }

                // With more than one work-capacity rider, the priority is G, then F, then J, then
                // E, checked across all supplementary insurances. Example: one rider with
                // Bonusrente_10 and one with Ansammlung_00 gives 'E', because 'G' also needs
                // Beitragsverrechnung_08. Bonus rent alone gives '0' in this branch.
                if (_lebenProdukt.GetZusatzVersicherungen().Any(_ep => _ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08))
                {
                    return 'F';
                }

                if (_lebenProdukt.GetZusatzVersicherungen().Any(_ep => _ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12))
                {
                    return 'J';
                }

                if (_lebenProdukt.GetZusatzVersicherungen().Any(_ep => _ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00))
                {
                    return 'E';
                }
            }
            else
            {
                // With at most one work-capacity rider, the first supplementary insurance with a
                // listed usage decides the code. Unlike the string overload, this loop does not
                // filter by rider type.
                foreach (BT_Elementarprodukt _ep in _lebenProdukt.GetZusatzVersicherungen())
                {
                    if (_ep.UeberschussverwendungVorLeistung != null)
                    {
                        if (_ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
                        {
                            return 'J';
                        }

                        if (_ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                        {
                            return 'F';
                        }

                        if (_ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                        {
                            return 'E';
                        }

                        if (_ep.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                        {
                            return 'G';
                        }
                    }
                }
            }
            // '0' is also returned when no supplementary insurances exist at all.
            return '0';
        }

        [Obsolete("Diese Funktion könnte direkt am Elementarprodukt -> Partial-Klasse platziert werden")]
        public int? Rentengarantiezeit(BT_Elementarprodukt _elProd)
        {
            if (_elProd == null)
                return null;

            // Only rent products have a guarantee period. A null or any other element product type
            // gives null instead of throwing.
            BT_Rente _rentenProd = _elProd as BT_Rente;
            if (_rentenProd == null)
                return null;

            // The value is given in years and may itself be null, as the getter returns a nullable
            // int.
            return _rentenProd.GetRentengarantiezeitInJahren();
        }
	}
}
