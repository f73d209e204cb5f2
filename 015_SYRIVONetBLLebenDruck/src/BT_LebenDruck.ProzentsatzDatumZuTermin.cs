/*
 * Turns a product's progression data (Verlauf) and main insurance into print-ready text and
 * numbers. Rates, certification numbers, certification dates, year/date-plus-age labels and
 * care-cover example ages are derived here. The percentage helpers use the first Verlauf whose
 * ArtID and UeberschussSatzTyp match, and return an empty string when there is none. The date/age
 * methods call SucheTerminZuBetrag with scenario Szenario2_2 and pass back its marker strings
 * containing "Kein Termin" or "NULL" unchanged. Otherwise they parse a dd.MM.yyyy date from the
 * returned text and append an age from BT_AllgemeineFunktionen.Lebensalter, using the given person
 * or, when none is given, the insuredPerson field. The Pflege methods derive example ages and the
 * deferment end from the main care cover's Aufschubzeit.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
    using System;
    using System.Linq;
    using System.Text;

    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisDruck;
    using SYRIVO.Net.BL.Benutzerverwaltung;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.BL.VersorgungBasis;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Bipro;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.Global;

    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

    /// <summary>
    /// The leben druck.
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        /// <summary>
        /// The prozentsatz nach der verzinsung allg.
        /// </summary>
        /// <param name="_prod">
        /// The prod.
        /// </param>
        /// <param name="_art">
        /// The art.
        /// </param>
        /// <param name="_welcher">
        /// The welcher.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string prozentsatzAllg(BT_Produkt _prod, BT_EnumLeistungsArtVerlaufEintragBasis _art, BT_ST_Szenario _welcher)
        {
            // Stays null when no progression entry matches, which leads to the empty-string result
            // below.
            BT_Verlauf lokverlauf = null;
            try
            {
                // FirstOrDefault yields null when no entry has both the requested ArtID and
                // scenario. A NullReferenceException or InvalidOperationException raised during
                // the lookup is caught and also turned into an empty string, so callers on the
                // print path get text rather than an exception.
                lokverlauf = (_prod.Verlauf.FirstOrDefault(ver => ver.ArtID == _art && ver.UeberschussSatzTyp == _welcher));
            }
            catch (NullReferenceException)
            {
                return string.Empty;
            }
            catch (InvalidOperationException)
            {
                return string.Empty;
            }

            // Both a missing entry and a missing Wertsteigerung fall through to the empty string.
            if (lokverlauf != null)
            {
                if (lokverlauf.Wertsteigerung != null)
                {
                    // Formatted without a format string, so the value's digits appear as stored
                    // under the current culture, e.g. 2.25 becomes "2.25 %" or "2,25 %" depending
                    // on the culture.
                    return (lokverlauf.Wertsteigerung ?? 0).ToString() + " %";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The prozentsatz allg ohne nk.
        /// </summary>
        /// <param name="_prod">
        /// The prod.
        /// </param>
        /// <param name="_art">
        /// The art.
        /// </param>
        /// <param name="_welcher">
        /// The welcher.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string prozentsatzAllgOhneNK(BT_Produkt _prod, BT_EnumLeistungsArtVerlaufEintragBasis _art, BT_ST_Szenario _welcher)
        {
            BT_Verlauf lokverlauf = null;
            try
            {
                // Same lookup and exception handling as prozentsatzAllg; only the number
                // formatting differs.
                lokverlauf = (_prod.Verlauf.FirstOrDefault(ver => ver.ArtID == _art && ver.UeberschussSatzTyp == _welcher));
            }
            catch (NullReferenceException)
            {
                return string.Empty;
            }
            catch (InvalidOperationException)
            {
                return string.Empty;
            }

            if (lokverlauf != null)
            {
                if (lokverlauf.Wertsteigerung != null)
                {
                    // "N0" rounds to zero decimal places and adds group separators, e.g. 2.7 is
                    // printed as "3 %".
                    return (lokverlauf.Wertsteigerung ?? 0).ToString("N0") + " %";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The gesamtverzinsung allg.
        /// </summary>
        /// <param name="_prod">
        /// The prod.
        /// </param>
        /// <param name="_art">
        /// The art.
        /// </param>
        /// <param name="_welcher">
        /// The welcher.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string gesamtverzinsungAllg(BT_Produkt _prod, BT_EnumLeistungsArtVerlaufEintragBasis _art, BT_ST_Szenario _welcher)
        {
            BT_Verlauf lokverlauf = null;
            try
            {
                // Same entry lookup as the other percentage helpers, but the total interest field
                // is read instead of Wertsteigerung.
                lokverlauf = (_prod.Verlauf.FirstOrDefault(ver => ver.ArtID == _art && ver.UeberschussSatzTyp == _welcher));
            }
            catch (NullReferenceException)
            {
                return string.Empty;
            }
            catch (InvalidOperationException)
            {
                return string.Empty;
            }

            if (lokverlauf != null)
            {
                if (lokverlauf.Gesamtverzinsung != null)
                {
                    // Concatenation calls the value's default ToString, so its decimals are
                    // printed as stored.
                    return lokverlauf.Gesamtverzinsung + " %";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The prozentsatz investmentorientierte rente.
        /// </summary>
        /// <param name="_prod">
        /// The prod.
        /// </param>
        /// <param name="_szen">
        /// The szen.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string ProzentsatzInvestmentorientierteRente(BT_Produkt _prod, BT_ST_Szenario _szen)
        {
            // Reads the rate from progression entry 110 (monthly pension) for whichever scenario
            // the caller passes.
            return this.prozentsatzAllg(_prod, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_110, _szen);
        }

        /// <summary>
        /// The prozentsatz guthaben anbieterwechsel.
        /// </summary>
        /// <param name="_prod">
        /// The prod.
        /// </param>
        /// <param name="_welcher">
        /// The welcher.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string ProzentsatzGuthabenAnbieterwechsel(BT_Produkt _prod, BT_ST_Szenario _welcher)
        {
            // Uses entry 102 (total balance at pension start) and prints its Wertsteigerung with
            // full precision.
            return this.prozentsatzAllg(_prod, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamtesGuthabenBeiRente_102, _welcher);
        }

        /// <summary>
        /// The gesamt zinssatz guthaben anbieterwechsel.
        /// </summary>
        /// <param name="_prod">
        /// The prod.
        /// </param>
        /// <param name="_welcher">
        /// The welcher.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GesamtZinssatzGuthabenAnbieterwechsel(BT_Produkt _prod, BT_ST_Szenario _welcher)
        {
            // Uses the same entry 102 as ProzentsatzGuthabenAnbieterwechsel but prints
            // Gesamtverzinsung instead of Wertsteigerung.
            return this.gesamtverzinsungAllg(_prod, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamtesGuthabenBeiRente_102, _welcher);
        }

        /// <summary>
        /// The gruppen tarif.
        /// </summary>
        /// <param name="_elProd">
        /// The el prod.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool GruppenTarif(BT_Produkt _elProd)
        {
            // True only when Variante is set and equals one of the seven RabattierterTarif_K1 to
            // K7 values; a null Variante or any other variant gives false.
            return _elProd.Variante != null && (_elProd.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K1
                                                || _elProd.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K2
                                                || _elProd.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3
                                                || _elProd.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K4
                                                || _elProd.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K5
                                                || _elProd.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K6
                                                || _elProd.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K7);
        }

        /// <summary>
        /// The abrufphase jn.
        /// </summary>
        /// <param name="_elProd">
        /// The el prod.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool AbrufphaseJn(BT_Elementarprodukt _elProd)
        {
            // Remains false for product types matched by neither branch and whenever a required
            // value is missing.
            var abrufphaseJn = false;

            // Pension tariffs are tested first, so a product that also counts as fund-linked or
            // conventional is judged only through its Abrufphase.
            if (_elProd.IstRententarif())
            {
                var rente = _elProd as BT_Rente;
                // Requires a BT_Rente with an Abrufphase whose LaufzeitJahre is set; a duration of
                // zero counts as no call-off phase.
                if (rente != null && rente.Abrufphase != null && rente.Abrufphase.LaufzeitJahre != null)
                {
                    if (rente.Abrufphase.LaufzeitJahre > 0)
                    {
                        abrufphaseJn = true;
                    }
                }
            }
            else if (_elProd.IstFondsgebunden() || _elProd.IstKonventionell() || _elProd.IstKonzeptTarif())
            {
                // If the product is not a BT_KapitalbildendeVersicherung, the cast yields null and
                // the result stays false.
                var kapi = _elProd as BT_KapitalbildendeVersicherung;
                if (kapi != null && kapi.FlexibleAuszahlphase != null)
                {
                    // A null LaufzeitJahre makes the lifted comparison false, so only a positive
                    // duration of the flexible payout phase counts.
                    if (kapi.FlexibleAuszahlphase.GetDauer().LaufzeitJahre > 0)
                    {
                        abrufphaseJn = true;
                    }
                }
            }

            return abrufphaseJn;
        }

        /// <summary>
        /// The zertifizierungs nummer.
        /// </summary>
        /// <param name="_prod">
        /// The prod.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string ZertifizierungsNummer(BT_Produkt _prod)
        {
            var builder = new StringBuilder();
            // Product-type tests use the main insurance, while the NLV/NBL company tests are made
            // on _prod itself.
            var hauptgesellschaftsprodukt = _prod.GetHauptVersicherung();

            // Within each branch the conditions are tried in order and the first match wins; a
            // basis pension matching none of them returns an empty string.
            if (_prod.IstBasisRente())
            {
                if (hauptgesellschaftsprodukt.IstDaxRente())
                {
                    builder.Append("005984");
                }
                else if (hauptgesellschaftsprodukt.IstInvestGarant())
                {
                    //// Invest.Garant
                    builder.Append("006101");
                }
                else if (hauptgesellschaftsprodukt.IstDoppelInvestSofortRente() && _prod.IstNbl())
                {
                    // The NBL test applies only here; a DoppelInvestSofortRente under NLV is
                    // handled in the fund-linked branch below.
                    builder.Append("004548");
                }
                else if (hauptgesellschaftsprodukt.IstFondsgebunden() && _prod.IstNlv())
                {
                    //// InvestSofortrente ist auch Fondsgebunden
                    if (hauptgesellschaftsprodukt.IstDoppelInvestSofortRente())
                    {
                        // A DoppelInvestSofortRente can also count as fund-linked, so it is
                        // singled out inside the NLV fund branch.
                        builder.Append("004553");
                    }
                    else
                    {
                        builder.Append("004555");
                    }
                }
                else if (hauptgesellschaftsprodukt.IstKonventionell() && _prod.IstNlv())
                {
                    builder.Append("004867");
                }
            }
            else
            {
                // The care option takes precedence over every other product property outside the
                // basis pension, and only the NBL flag chooses between its two numbers.
                if (hauptgesellschaftsprodukt.HatPflegeoption())
                {
                    if (_prod.IstNbl())
                    {
                        builder.Append("005757");
                    }
                    else
                    {
                        builder.Append("005758");
                    }
                }
                else
                {
                    if (hauptgesellschaftsprodukt.IstInvestGarant())
                    {
                        //// Invest.Garant
                        builder.Append("005725");
                    }
                    else
                    {
                        // Four combinations of fund-linked or conventional with NLV or NBL each
                        // map to one number. Products that are neither fund-linked nor
                        // conventional get an explanatory text. Products that are one of the two
                        // but whose company is neither NLV nor NBL get a second text.
                        if (hauptgesellschaftsprodukt.IstFondsgebunden() && _prod.IstNlv())
                        {
                            //// Komfort NLV Fonds 005186
                            builder.Append("005186");
                        }
                        else if (hauptgesellschaftsprodukt.IstKonventionell() && _prod.IstNlv())
                        {
                            //// Komfort NLV Konv 005187
                            builder.Append("005187");
                        }
                        else if (hauptgesellschaftsprodukt.IstFondsgebunden() && _prod.IstNbl())
                        {
                            //// Komfort NBL Fonds 005185
                            builder.Append("005185");
                        }
                        else if (hauptgesellschaftsprodukt.IstKonventionell() && _prod.IstNbl())
                        {
                            //// Komfort NBL Konv 005184
                            builder.Append("005184");
                        }
                        else if (!hauptgesellschaftsprodukt.IstFondsgebunden() && !hauptgesellschaftsprodukt.IstKonventionell())
                        {
                            builder.Append("Produkt weder Fonds noch Konventionell");
                        }
                        else
                        {
                            builder.Append("Gesellschaft weder NLV noch NBL");
                        }
                    }
                }
            }

            // At most one value is appended, so the result is a single number, an explanatory text
            // or an empty string.
            return builder.ToString();
        }

        /// <summary>
        /// The zertifizierungs datum.
        /// </summary>
        /// <param name="_prod">
        /// The prod.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string ZertifizierungsDatum(BT_Produkt _prod)
        {
            var builder = new StringBuilder();
            var hauptgesellschaftsprodukt = _prod.GetHauptVersicherung();

            // Here the basis-pension test is made on the main insurance, whereas
            // ZertifizierungsNummer tests _prod, so the two methods pick their branches from
            // different objects.
            if (hauptgesellschaftsprodukt.IstBasisRente())
            {
                if (hauptgesellschaftsprodukt.IstDaxRente())
                {
                    builder.Append("16.12.2015");
                }
                else if (hauptgesellschaftsprodukt.IstInvestGarant())
                {
                    //// Invest.Garant
                    builder.Append("05.12.2016");
                }
                else if (hauptgesellschaftsprodukt.IstDoppelInvestSofortRente()
                         && _prod.IstNbl())
                {
                    // As in ZertifizierungsNummer, the NBL test applies only to the
                    // DoppelInvestSofortRente case; under NLV that product falls into the
                    // fund-linked branch.
                    builder.Append("03.02.2010");
                }
                else if (hauptgesellschaftsprodukt.IstFondsgebunden() && _prod.IstNlv())
                {
                    //// InvestSofortrente ist auch Fondsgebunden
                    if (hauptgesellschaftsprodukt.IstDoppelInvestSofortRente())
                    {
                        builder.Append("05.02.2010");
                    }
                    else
                    {
                        builder.Append("09.02.2010");
                    }
                }
                else if (hauptgesellschaftsprodukt.IstKonventionell() && _prod.IstNlv())
                {
                    // A basis pension matching none of these conditions leaves the builder empty.
                    builder.Append("17.03.2010");
                }

            }
            else
            {
                if (hauptgesellschaftsprodukt.HatPflegeoption())
                {
                    // Both branches append the same date string, so the NBL flag does not change
                    // the result for products with a care option.
                    if (_prod.IstNbl())
                    {
                        builder.Append("11.10.2012");
                    }
                    else
                    {
                        builder.Append("11.10.2012");
                    }
                }
                else
                {
                    if (hauptgesellschaftsprodukt.IstInvestGarant())
                    {
                        //// Invest.Garant
                        builder.Append("22.12.2011");
                    }
                    else
                    {
                        // Fund-linked products get one date regardless of company. Conventional
                        // ones get a separate date only under NBL, and otherwise receive the same
                        // date as fund-linked products.
                        if (hauptgesellschaftsprodukt.IstFondsgebunden())
                        {
                            builder.Append("04.11.2010");
                        }
                        else if (_prod.IstNbl())
                        {
                            builder.Append("03.11.2010");
                        }
                        else
                        {
                            builder.Append("04.11.2010");
                        }
                    }
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// The garantierte jahresrente.
        /// </summary>
        /// <param name="_elProd">
        /// The el prod.
        /// </param>
        /// <returns>
        /// The <see cref="decimal"/>.
        /// </returns>
        public decimal GarantierteJahresrente(BT_Elementarprodukt _elProd)
        {
            // Asks the elementary product for its guaranteed pension expressed as a yearly amount.
            return _elProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1);
        }

        /// <summary>
        /// The datum zu termin zu betrag.
        /// </summary>
        /// <param name="_prod">
        /// The prod.
        /// </param>
        /// <param name="_i">
        /// The i.
        /// </param>
        /// <param name="_wert">
        /// The wert.
        /// </param>
        /// <param name="_person">
        /// The person.
        /// </param>
        /// <param name="_termin">
        /// The termin.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string DatumZuTerminZuBetrag(BT_Produkt _prod, int _i, BT_EnumLeistungsArtVerlaufEintragBasis _wert, BT_Person _person, DateTime? _termin = null)
        {

            // The scenario is always Szenario2_2 here; only the optional _termin is forwarded
            // unchanged.
            var termin = this.SucheTerminZuBetrag(_prod, _i, _wert, BT_ST_Szenario.Szenario2_2, _termin);

            // Marker texts from the search are returned as they are, so the caller prints them
            // instead of a year and age.
            if (termin.Contains("Kein Termin"))
            {
                return termin;
            }

            if (termin.Contains("NULL"))
            {
                return termin;
            }
            int jahr;
            int monat;
            int tag;
            // Expects a dd.MM.yyyy layout: characters 6 to 9 give the year, 0 to 1 the day and 3
            // to 4 the month. For example, "01.07.2045" gives year 2045, month 7 and day 1.
            int.TryParse(termin.Substring(6, 4), out jahr);
            int.TryParse(termin.Substring(0, 2), out tag);
            int.TryParse(termin.Substring(3, 2), out monat);
            // The parsed date is used only as the reference date for the age calculation.
            var termindate = new DateTime(jahr, monat, tag);
            var ausgabe = new StringBuilder();

            // Only the year is printed, e.g. "2045 (Alter 67)".
            ausgabe.Append(jahr.ToString());
            ausgabe.Append(" (Alter ");            
            // An explicit person takes precedence over the insuredPerson field. If the chosen
            // person has no birth date, the age is left blank, giving e.g. "2045 (Alter )".
            if (_person == null)
            {
                if (insuredPerson != null)
                {
                    if (insuredPerson.Geburtsdatum_DateTime.HasValue)
                    {
                        ausgabe.Append(BT_AllgemeineFunktionen.Lebensalter((DateTime)insuredPerson.Geburtsdatum_DateTime, termindate).ToString());
                    }
                }
            }
            else
            {
                if (_person.Geburtsdatum_DateTime.HasValue)
                {
                    ausgabe.Append(BT_AllgemeineFunktionen.Lebensalter((DateTime)_person.Geburtsdatum_DateTime, termindate).ToString());
                }
            }

            ausgabe.Append(")");

            return ausgabe.ToString();
        }

        /// <summary>
        /// The datum zu termin zu betrag voll.
        /// </summary>
        /// <param name="_prod">
        /// The prod.
        /// </param>
        /// <param name="_i">
        /// The i.
        /// </param>
        /// <param name="_wert">
        /// The wert.
        /// </param>
        /// <param name="_person">
        /// The person.
        /// </param>
        /// <param name="_termin">
        /// The termin.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string DatumZuTerminZuBetragVoll(BT_Produkt _prod, int _i, BT_EnumLeistungsArtVerlaufEintragBasis _wert, BT_Person _person, DateTime? _termin = null)
        {

            // Same search, scenario and marker handling as DatumZuTerminZuBetrag; only the output
            // shape differs.
            var termin = this.SucheTerminZuBetrag(_prod, _i, _wert, BT_ST_Szenario.Szenario2_2, _termin);

            if (termin.Contains("Kein Termin"))
            {
                return termin;
            }

            if (termin.Contains("NULL"))
            {
                return termin;
            }
            int jahr;
            int monat;
            int tag;
            var ausgabeVoll = string.Empty;
            // The same dd.MM.yyyy positions are read as in DatumZuTerminZuBetrag, to build the
            // reference date for the age.
            int.TryParse(termin.Substring(6, 4), out jahr);
            int.TryParse(termin.Substring(0, 2), out tag);
            int.TryParse(termin.Substring(3, 2), out monat);
            var termindate = new DateTime(jahr, monat, tag);
            // Unlike DatumZuTerminZuBetrag, the full date text is kept and the age goes on a new
            // line, e.g. "01.07.2045\n(Alter 67)".
            ausgabeVoll = termin;
            ausgabeVoll += "\n(Alter ";
            // Same person fallback as DatumZuTerminZuBetrag: an explicit person, else
            // insuredPerson, with a blank age when no birth date is set.
            if (_person == null)
            {
                if (insuredPerson != null)
                {
                    if (insuredPerson.Geburtsdatum_DateTime.HasValue)
                    {
                        ausgabeVoll += BT_AllgemeineFunktionen.Lebensalter((DateTime)insuredPerson.Geburtsdatum_DateTime, termindate).ToString();
                    }
                }
            }
            else
            {
                if (_person.Geburtsdatum_DateTime.HasValue)
                {
                    ausgabeVoll += BT_AllgemeineFunktionen.Lebensalter((DateTime)_person.Geburtsdatum_DateTime, termindate).ToString();
                }
            }

            ausgabeVoll += ")";

            return ausgabeVoll;
        }

        /// <summary>
        /// The datum rente im rentenbezug.
        /// </summary>
        /// <param name="_prod">
        /// The prod.
        /// </param>
        /// <param name="_i">
        /// The i.
        /// </param>
        /// <param name="_person">
        /// The person.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string DatumRenteImRentenbezug(BT_Produkt _prod, int _i, BT_Person _person)
        {
            int dauer;

            // Shifts the index by the contract duration, minus the call-off years when they are
            // positive. For example, 30 years with a 5-year Abrufphase gives an offset of 25, so
            // entry _i + 25 is looked up.
            dauer = _prod.GetHauptVersicherung().DauerInJahren() ?? 0;
            if ((_prod.GetHauptVersicherung().GetAbrufphaseJahre() ?? 0) > 0)
            {
                dauer = dauer - (_prod.GetHauptVersicherung().GetAbrufphaseJahre() ?? 0);
            }

            // The shifted index is resolved against entry 110 (monthly pension) and formatted as
            // year plus age.
            var ergebnis = this.DatumZuTerminZuBetrag(_prod, _i + dauer, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_110, _person);

            return ergebnis;
        }

        /// <summary>
        /// The tag monat zu termin zu betrag.
        /// </summary>
        /// <param name="_prod">
        /// The prod.
        /// </param>
        /// <param name="_i">
        /// The i.
        /// </param>
        /// <param name="_wert">
        /// The wert.
        /// </param>
        /// <param name="_termin">
        /// The termin.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string TagMonatZuTerminZuBetrag(BT_Produkt _prod, int _i, BT_EnumLeistungsArtVerlaufEintragBasis _wert, DateTime? _termin = null)
        {
            var termin = this.SucheTerminZuBetrag(_prod, _i, _wert, BT_ST_Szenario.Szenario2_2, _termin);
            // Keeps the first six characters, the "dd.MM." part, e.g. "01.07.2045" becomes
            // "01.07.". Any returned text longer than six characters is shortened the same way,
            // while "NULL" passes through whole.
            if (termin.Length > 6)
            {
                return termin.Substring(0, 6);
            }

            return termin;
        }

        /// <summary>
        /// The tag monat rente im rentenbezug.
        /// </summary>
        /// <param name="_prod">
        /// The prod.
        /// </param>
        /// <param name="_i">
        /// The i.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string TagMonatRenteRenteImRentenbezug(BT_Produkt _prod, int _i)
        {
            int dauer;

            // Same index offset as DatumRenteImRentenbezug: contract years minus positive call-off
            // years.
            dauer = _prod.GetHauptVersicherung().DauerInJahren() ?? 0;
            if ((_prod.GetHauptVersicherung().GetAbrufphaseJahre() ?? 0) > 0)
            {
                dauer = dauer - (_prod.GetHauptVersicherung().GetAbrufphaseJahre() ?? 0);
            }
 
            // The shifted index is resolved against entry 110 and reduced to day and month.
            var ergebnis = this.TagMonatZuTerminZuBetrag(_prod, _i + dauer, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_110);

            return ergebnis;
        }

        /// <summary>
        /// The tag monat zu termin zu verlauf.
        /// </summary>
        /// <param name="_prod">
        /// The prod.
        /// </param>
        /// <param name="_i">
        /// The i.
        /// </param>
        /// <param name="_artid">
        /// The _artid.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string TagMonatZuTerminZuVerlauf(BT_Produkt _prod, int _i, BT_EnumLeistungsArtVerlaufEintragErweitert _artid, BT_ST_Szenario _szen = BT_ST_Szenario.Szenario1_1)
        {
            // The scenario defaults to Szenario1_1, unlike the methods built on
            // SucheTerminZuBetrag, which always use Szenario2_2.
            var verlauf = _prod.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _artid && _ver.UeberschussSatzTyp == _szen);

            // The entry is read only when _i lies below the number of entries; otherwise the
            // method falls through to "NULL".
            if (verlauf != null && verlauf.Verlaufseintrag.Count() > 0 && verlauf.Verlaufseintrag.Count() > _i)
            {
                var eintrag = verlauf.Verlaufseintrag.ElementAt(_i);
                if (eintrag != null)
                {
                    var dat = eintrag.Termin_DateTime;
                    if (dat != null)
                    {
                        // Prints day and month with a trailing dot, e.g. "01.07.".
                        return ((DateTime)dat).ToString("dd.MM.");
                    }
                }
            }

            // "NULL" is returned as text for a missing progression, index or date, matching the
            // marker the other date methods test for.
            return "NULL";
        }

        /// <summary>
        /// The jahr zu termin zu verlauf.
        /// </summary>
        /// <param name="_prod">
        /// The prod.
        /// </param>
        /// <param name="_i">
        /// The i.
        /// </param>
        /// <param name="_artid">
        /// The _artid.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <param name="_person">
        /// The _person.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string JahrZuTerminZuVerlauf(BT_Produkt _prod, int _i, BT_EnumLeistungsArtVerlaufEintragErweitert _artid, BT_ST_Szenario _szen, BT_Person _person)
        {
            DateTime? lokTermin = null;
            // The entry is looked up directly in the progression rather than through
            // SucheTerminZuBetrag, so the date comes without any string parsing.
            var verlauf = _prod.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _artid && _ver.UeberschussSatzTyp == _szen);
            if (verlauf != null && verlauf.Verlaufseintrag.Count() > 0 && verlauf.Verlaufseintrag.Count() > _i)
            {
                var eintrag = verlauf.Verlaufseintrag.ElementAt(_i);
                if (eintrag != null)
                {
                    lokTermin = eintrag.Termin_DateTime;
                }
            }

            var ausgabe = new StringBuilder();

            if (lokTermin != null)
            {
                // Only the year of the entry's date is printed, followed by the age at that date.
                ausgabe.Append(((DateTime)lokTermin).ToString("yyyy"));
                ausgabe.Append(" (Alter ");
                // Same person fallback as the other date methods, with a blank age when the chosen
                // person has no birth date.
                if (_person == null)
                {
                    if(insuredPerson!=null)
                    {
                     if (insuredPerson.Geburtsdatum_DateTime.HasValue)
                     {
                            ausgabe.Append(BT_AllgemeineFunktionen.Lebensalter((DateTime)insuredPerson.Geburtsdatum_DateTime, (DateTime)lokTermin).ToString());
                     }   
                    }
                }
                else
                {
                    if (_person.Geburtsdatum_DateTime.HasValue)
                    {
                        ausgabe.Append(BT_AllgemeineFunktionen.Lebensalter((DateTime)_person.Geburtsdatum_DateTime, (DateTime)lokTermin).ToString());
                    }
                }

                ausgabe.Append(")");

                return ausgabe.ToString();
            }

            // A missing entry or date yields the text "NULL" rather than a year and age.
            return "NULL";
        }

        #region Pflege

        /// <summary>
        /// Gets Zahlbeispiel aus allg. aufschieb. pflegeschaeden.
        /// </summary>
        /// <param name="lebenProdukt">Lebensversicherungsvertrag.</param>
        /// <param name="person">Person.</param>
        /// <returns>Rueckgabe ist der 1. Gueltigkeitsbeginn.</returns>
        /// <exception cref="System.ArgumentNullException">lebenProdukt.</exception>
        public int PflegeBeispielJahr1(BT_Produkt lebenProdukt, BT_Person person)
        {
            // Both arguments are required because the entry age is computed from the product and
            // the person together.
            if (lebenProdukt is null)
            {
                throw new ArgumentNullException(nameof(lebenProdukt));
            }

            if (person is null)
            {
                throw new ArgumentNullException(nameof(person));
            }

            BT_PflegeAbsicherung pflegeabsicherung = lebenProdukt.GetPflegeAbsicherungHV();
            int aufschiebejahre = 0;
            if (pflegeabsicherung != null
                && pflegeabsicherung.Aufschubzeit != null)
            {
                // The deferment is taken in months and converted with integer division, e.g. 30
                // months becomes 2 years. Null or non-positive months leave the deferment at 0.
                int? aufschiebejahreintern = pflegeabsicherung.Aufschubzeit.GetDauerInMonaten();
                if (aufschiebejahreintern > 0 & aufschiebejahreintern != null)
                {
                    aufschiebejahreintern = aufschiebejahreintern / 12;
                    aufschiebejahre = aufschiebejahreintern ?? 0;
                }
            }

            // Fixed lower bound of age 70 for the first example year.
            int pflege65 = 70;
            // The second candidate is the entry age of the main insurance plus five years.
            int normal = BT_EintrittsalterHV.Eintrittsalter(lebenProdukt, person) + 5;

            int jahr1 = Math.Max(pflege65, normal);

            int jahr1abUntergrenze = BT_EintrittsalterHV.Eintrittsalter(lebenProdukt, person) + aufschiebejahre;

            // The result is the largest of 70, entry age + 5 and entry age + deferment years. For
            // entry 40 with 36 months of deferment, that is max(70, 45, 43) = 70. For entry 50
            // with 300 months, it is max(70, 55, 75) = 75.
            return Math.Max(jahr1, jahr1abUntergrenze);
        }

        /// <summary>
        /// Pflege Rente Aufschubdauer Ende
        /// </summary>
        /// <param name="lebenProdukt">The leben produkt.</param>
        /// <returns>Datum.</returns>
        public DateTime? PflegeRenteAufschubdauerEnde(BT_Produkt lebenProdukt)
        {
            //// Jahre zu Leben-Beginn addieren
            DateTime? enddatum = null;
            // A null product, a missing care cover or a missing Aufschubzeit all give null.
            if (lebenProdukt != null)
            {
                BT_PflegeAbsicherung pflegeabsicherung = lebenProdukt.GetPflegeAbsicherungHV();
                if (pflegeabsicherung != null
                    && pflegeabsicherung.Aufschubzeit != null)
                {
                    BT_Dauer lokaufschub = pflegeabsicherung.Aufschubzeit;
                    // Only the whole-year part of the deferment is used here, whereas
                    // PflegeBeispielJahr1 reads the duration in months. A null or zero
                    // LaufzeitJahre gives null.
                    if (lokaufschub.LaufzeitJahre != null
                        && lokaufschub.LaufzeitJahre > 0)
                    {
                        if (lebenProdukt.Beginn_DateTime != null)
                        {
                            // The contract begin date is moved forward by the deferment years;
                            // without a begin date the result stays null.
                            enddatum = ((DateTime)lebenProdukt.Beginn_DateTime).AddYears((int)lokaufschub.LaufzeitJahre);
                        }
                    }
                }
            }

            return enddatum;
        }

        /// <summary>
        /// Pflege Rente Aufschubdauer Ende Alter Der Person
        /// </summary>
        /// <param name="_lebenProdukt">The _leben produkt.</param>
        /// <param name="_person">The _person.</param>
        /// <returns>Alter.</returns>
        public int? PflegeRenteAufschubdauerEndeAlterDerPerson(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // Holds an age despite its name; it stays null when no care deferment with years is
            // found.
            int? enddatum = null;
            if (_person == null)
            {
                return null;
            }

            if (_lebenProdukt != null)
            {
                BT_PflegeAbsicherung pflegeabsicherung = _lebenProdukt.GetPflegeAbsicherungHV();
                if (pflegeabsicherung != null
                    && pflegeabsicherung.Aufschubzeit != null)
                {
                    BT_Dauer lokaufschub = pflegeabsicherung.Aufschubzeit;
                    // Age at contract begin. Both the person's birth date and the product's begin
                    // date must be set, since casting a null nullable DateTime throws
                    // InvalidOperationException.
                    int personaltitmLebenbeginn = BT_AllgemeineFunktionen.Lebensalter((DateTime)_person.Geburtsdatum_DateTime, (DateTime)_lebenProdukt.Beginn_DateTime);
                    if (lokaufschub.LaufzeitJahre != null)
                    {
                        // The age at the end of the deferment is the age at begin plus the
                        // deferment years, e.g. 45 + 10 = 55. A deferment of zero years yields the
                        // age at begin.
                        enddatum = personaltitmLebenbeginn + lokaufschub.LaufzeitJahre;
                    }
                }
            }

            return enddatum;
        }

        /// <summary>
        /// Gets Zahlbeispiel aus allg. aufschieb. pflegeschaeden.
        /// </summary>
        /// <param name="_prod">Lebensversicherungsvertrag.</param>
        /// <param name="_person">Person.</param>
        /// <returns>Rueckgabe ist der 2. Gueltigkeitsbeginn.</returns>
        public int PflegeBeispielJahr2(BT_Produkt _prod, BT_Person _person)
        {
            // Always 85, whatever product and person are passed.
            return 85;
        }

        #endregion
    }
}
