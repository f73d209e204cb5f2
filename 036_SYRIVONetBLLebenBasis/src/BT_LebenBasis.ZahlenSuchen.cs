/*
 * Looks up amounts in a life product's value-progression tables (BT_Verlauf). Each search method
 * picks one table by kind (ArtID), and sometimes by scenario. It then builds a date prefix from a
 * date and a row offset and returns the Betrag of the single entry whose Termin text starts with
 * that prefix. The date comes from an explicit _termin or from the product's or main insurance's
 * begin or expiry date, depending on the method and on whether
 * BT_RentenbeginnInfo.CreateSchluessel yields a key other than the whole-year one. Any exception
 * inside a search turns into null, so callers see only an amount or null. The class also exposes
 * the main product's scenario, a customer chosen by product type, and that customer's analysis
 * data.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        #region Zahlen suchen

        #region SucheBetragDecimal

        /// <summary>
        /// Finds the amount for the month of _termin, or for the month of the product's expiry date
        /// when no _termin is given; it has no row offset. With _szen null, the first table of kind
        /// _wert is taken whatever its scenario.
        /// </summary>
        public decimal? SucheBetragDecimal(BT_Produkt _lebenProdukt,
    BT_EnumLeistungsArtVerlaufEintragBasis _wert,
    BT_ST_Szenario? _szen = null,
    DateTime? _termin = null)
        {
            BT_VerlaufsEintrag eintrag = null;
            string fehler = null;

            try
            {
            string jahrLaufendes = string.Empty;
            string monatLaufendes = string.Empty;
            // The month is zero-padded so that it matches a "yyyy-MM" Termin, e.g. expiry
            // 2035-03-01 gives year "2035" and month "03", so the prefix is "2035-03".
            if (_lebenProdukt.Ablauf_DateTime != null)
            {
                jahrLaufendes = _lebenProdukt.Ablauf_DateTime.Value.Year.ToString();
                monatLaufendes = (_lebenProdukt.Ablauf_DateTime.Value.Month < 10 ? "0" : "") +
                    _lebenProdukt.Ablauf_DateTime.Value.Month.ToString();
            }
            // An explicit _termin replaces the values taken from the expiry date.
            if (_termin != null)
            {
                jahrLaufendes = String.Empty;
                monatLaufendes = String.Empty;
                jahrLaufendes = _termin.Value.Year.ToString();
                monatLaufendes = (_termin.Value.Month < 10 ? "0" : "") +
                    _termin.Value.Month.ToString();
            }

            // Without a scenario, this is the first table of kind _wert in list order; with one,
            // the kind and UeberschussSatzTyp must both match.
            BT_Verlauf verlauf = _szen == null ?
                 _lebenProdukt.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert) :
                 _lebenProdukt.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert
                 && _ver.UeberschussSatzTyp == _szen);

            if (verlauf == null)
            {
                if (_szen == null ?
                 _lebenProdukt.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert) != null :
                 _lebenProdukt.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert
                 && _ver.UeberschussSatzTyp == _szen) != null)
                {
                    fehler = "Verlauf zu " + _wert.Wert + " nicht eindeutig";
                }
                else
                {
                    fehler = "Verlauf zu " + _wert.Wert + " nicht gefunden";
                }
            }

            // Termin is compared as text, so entries only match if their Termin starts with the
            // year, a hyphen and the two-digit month.
            Func<BT_VerlaufsEintrag, Boolean> whereKlausel =
           delegate(BT_VerlaufsEintrag _eintr)
           {
               return _eintr.Termin.StartsWith(String.Format("{0}-{1}",
                   jahrLaufendes,monatLaufendes));
           };

            // SingleOrDefault throws when two entries share the same prefix; the catch below then
            // makes the result null.
            eintrag = verlauf != null ? verlauf.Verlaufseintrag.
                SingleOrDefault(whereKlausel) : null;

            if (eintrag == null)
            {
                fehler = "Kein Verlaufswert zu "
            + _wert.Wert + " fuer das Jahr "
            + jahrLaufendes + " vorhanden";
            }
            }
            catch (Exception)
            {

                // Any exception in the search, such as duplicate entries for one month or a null
                // Verlauf list, ends with a null result.
                return fehler != null ? null : (decimal?)null;
            }
            return eintrag != null ? eintrag.Betrag : null;
        }

        /// <summary>
        /// Finds the amount for row _zeile, counted in years from the main insurance (hv). The
        /// table choice depends on _szenario and on hv. The date rule depends on the key from
        /// BT_RentenbeginnInfo.CreateSchluessel.
        /// </summary>
        public decimal? SucheBetragDecimal(BT_Produkt _lebenProdukt,int _zeile,
         BT_EnumLeistungsArtVerlaufEintragBasis _artID, BT_ST_Szenario? _szenario = null,
         DateTime? _termin = null)
        {
            int monatAnators = 0;
            BT_VerlaufsEintrag eintrag = null;
            string fehler = null;
            try
            {
            // hv is used both to choose the table and to derive the date; if it is null, the first
            // member access throws and the method returns null.
            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
           
            BT_ST_Szenario? szen = _szenario;

            BT_Verlauf verlauf = null;

            // Without a scenario, a main insurance that allows assumed value growth and has a
            // Hochrechnungszins uses the GesamteKapitalzahlungBei_6 table in the
            // HochrechnungszinsSatz scenario, whatever _artID asks for. If growth is not allowed,
            // the first table of kind _artID is used.
            if (_szenario == null)
            {
                if (hv.IstAngenommeneWertsteigerungErlaubt())
                {
                    if (hv.Hochrechnungszins != null)
                    {
                       BT_Verlauf verl = _lebenProdukt.Verlauf.FirstOrDefault(_ver => 
                           _ver.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6
                        && _ver.UeberschussSatzTyp == BT_ST_Szenario.HochrechnungszinsSatz);
                       if (verl != null)
                       {
                           verlauf = verl;
                       }
                    }   

                }
                else
                {
                    BT_Verlauf verl = _lebenProdukt.Verlauf.FirstOrDefault(_ver =>
                      _ver.ArtID == _artID);
                    if (verl != null)
                    {
                        verlauf = verl;
                    }
                }
            }

            // This is reached when a scenario was given, or when the special projection table was
            // not found. It then falls back to kind _artID, filtered by the scenario if there is
            // one.
            if (verlauf == null)
            {
                BT_Verlauf
            verlaufMitSzen = _lebenProdukt.Verlauf.FirstOrDefault(_ver =>
            _ver.ArtID == _artID
            && _ver.UeberschussSatzTyp == _szenario);

                BT_Verlauf verlaufOhneSzen = _lebenProdukt.Verlauf.FirstOrDefault(_ver =>
                _ver.ArtID == _artID);

                
                // With a scenario, this fallback takes the table of kind _artID for that scenario.
                // Without a scenario, it takes the first table of kind _artID.
                verlauf = _szenario != null ? verlaufMitSzen : verlaufOhneSzen;
            }

            if (verlauf == null)
            {
                if (_szenario != null ?
                 _lebenProdukt.Verlauf.FirstOrDefault(_ver =>
                _ver.ArtID == _artID
                && _ver.UeberschussSatzTyp == _szenario) != null :
                 _lebenProdukt.Verlauf.FirstOrDefault(_ver =>
                _ver.ArtID == _artID) != null)
                {
                    fehler = "Verlauf zu " + _artID.Wert + " nicht eindeutig";
                }
                else
                {
                    fehler = "Verlauf zu " + _artID.Wert + " nicht gefunden";
                }

            }

                string monatAbbruchsJahr;
                string monatAbbruchsMonat;
                // Any key other than the whole-year one, or null, chooses the date rule. A
                // non-null, non-whole-year key counts years from the begin date and takes the
                // month from _termin or the expiry date. Otherwise both the year and the month
                // come from _termin or the begin date.
                string betragsAbbruchSchluessel = BT_RentenbeginnInfo.CreateSchluessel(hv);

                if (betragsAbbruchSchluessel != null &&
                     betragsAbbruchSchluessel !=
                     BT_RentenbeginnInfo.Ganzjaehrig.Schluessel)
                {
                    if(_termin == null)
                    {
                        _termin = hv.Ablauf_DateTime;
                    }

                    // With neither _termin nor an expiry date, no month can be formed, so the
                    // search stops with null.
                    if(_termin == null)
                        {
                          return null;
                        }
                   

                        if(hv.Beginn_DateTime != null)
                        {
                            if(hv.Ablauf_DateTime != null)
                            {
                                // If the begin month is later than the expiry month, one extra
                                // year is added. Example: begin 2020-10, expiry 2045-03, _zeile 5
                                // gives year 2020+5+1 = 2026 and month 03, so the prefix is
                                // "2026-03".
                                if (hv.Beginn_DateTime.Value.Month > hv.Ablauf_DateTime.Value.Month)
                                {
                                   monatAnators += 1;  
                                }
                            }
                        }
                        
                        

                        

                    // Without a begin date, the year part stays empty.
                    monatAbbruchsJahr = hv.Beginn_DateTime != null ? "" + (hv.Beginn_DateTime.Value.Year + _zeile + monatAnators).ToString() :"";
                    monatAbbruchsMonat = "";
                    if (_termin.Value.Month < 10)
                    {
                        monatAbbruchsMonat = "0";
                    }
                    monatAbbruchsMonat = monatAbbruchsMonat + _termin.Value.Month;
                }
                else
                {
                    // Whole-year case: e.g. begin 2020-07-01 with _zeile 3 gives year 2023 and
                    // month "07", so the prefix is "2023-07".
                    if(_termin == null)
                    {
                       _termin = hv.Beginn_DateTime;
                    }

                    monatAbbruchsJahr = _termin != null ? "" + (_termin.Value.Year + _zeile).ToString() : "";
                    monatAbbruchsMonat = _termin != null ? "" + _termin.Value.Month.ToString() : "";
                    // A one-digit month gets a leading zero, the same padding used in the other
                    // branch.
                    if (monatAbbruchsMonat.Length == 1)
                    {
                        monatAbbruchsMonat = monatAbbruchsMonat.Insert(0, "0");
                    }
                }

                Func<BT_VerlaufsEintrag, Boolean> whereKlausel2 =
            delegate(BT_VerlaufsEintrag _eintr)
            {
                return _eintr.Termin.StartsWith(String.Format("{0}-{1}",
                    monatAbbruchsJahr,monatAbbruchsMonat));
            };
            // As above, several entries with the same prefix make SingleOrDefault throw, which
            // leads to null.
            eintrag = verlauf != null ? verlauf.Verlaufseintrag.SingleOrDefault(whereKlausel2) : null;

            if (eintrag == null)
            {
                // This message names the requested kind when _artID is set, and leaves it out when
                // it is null.
                if (_artID != null)
                {
                    fehler = "Kein Verlaufswert zu " + _artID.Wert + " fuer das Datum "
                   + monatAbbruchsJahr + "-" + monatAbbruchsMonat + " vorhanden!";
                    
                }
                else
                {
                    fehler = "Kein Verlaufswert und ArtID fuer das Datum "
                   + monatAbbruchsJahr + "-" + monatAbbruchsMonat + " vorhanden!";
                }
                
                foreach (BT_VerlaufsEintrag eint in verlauf.Verlaufseintrag)
            {
                String.Format("Termin {0} Betrag {1} vorhanden",eint.Termin_DateTime,eint.Betrag);
            }
            }
            }
            catch (Exception)
            {

                // Every exception in the block, including those from hv or SingleOrDefault, ends
                // here with null.
                return fehler != null ? null : (decimal?)null;
            }
            return eintrag != null ? eintrag.Betrag : null;
        }

        /// <summary>
        /// Finds the amount for the month of _termin, or for the begin month of the main insurance
        /// when no _termin is given. The first table of kind _wert is used, with no scenario
        /// filter. Example: begin 2021-11-15 gives the prefix "2021-11".
        /// </summary>
        public decimal? SucheBetragDecimalOs(BT_Produkt _prod, int _zeile,
    BT_EnumLeistungsArtVerlaufEintragBasis _wert, DateTime? _termin = null)
        {
            BT_VerlaufsEintrag eintrag = null;
            string fehler = null;
            try
            {
                
                

            string jahrLaufendes = "";
            string monatLaufendes = "";

            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            if (_termin == null)
            {
                _termin = hv.Beginn_DateTime;
            }

                // Without any date, both parts stay empty.
                jahrLaufendes = _termin != null ? "" +  _termin.Value.Year.ToString() : "";
                monatLaufendes = _termin != null ? "" + _termin.Value.Month : "";
                if (monatLaufendes.Length == 1)
                {
                    monatLaufendes = monatLaufendes.Insert(0, "0");
                }
            

            // The first table of kind _wert in list order is taken, whatever its scenario.
            BT_Verlauf verlauf = _prod.Verlauf.FirstOrDefault(_ver =>
                _ver.ArtID == _wert);

            if (verlauf == null)
            {
                if (_prod.Verlauf.FirstOrDefault(_ver =>
                _ver.ArtID == _wert) != null)
                {
                    fehler = "Verlauf zu " + _wert.Wert + " nicht eindeutig";
                }
                else
                {
                    fehler = "Verlauf zu " + _wert.Wert + " nicht gefunden";
                }

            }
            Func<BT_VerlaufsEintrag, Boolean> whereKlausel =
            delegate(BT_VerlaufsEintrag _eintr)
            {
                return _eintr.Termin.StartsWith(String.Format("{0}-{1}",
                    jahrLaufendes, monatLaufendes));
            };
            // Duplicate entries for the month make SingleOrDefault throw and the method return
            // null.
            eintrag = verlauf != null ? verlauf.Verlaufseintrag.
                SingleOrDefault(whereKlausel) : null;

            if (eintrag == null)
            {
                fehler = "Kein Verlaufswert zu "
            + _wert.Wert + " fuer das Jahr "
            + jahrLaufendes + " vorhanden";
            }
            }
            catch (Exception)
            {

                // Any exception in the search ends with a null result.
                return fehler != null ? null : (decimal?)null;
            }
            return eintrag != null ? eintrag.Betrag : null;
        }

        #region Monatsweise

        /// <summary>
        /// Like the row search, but _zeile counts months rather than years. Non-whole-year key:
        /// example expiry 2040-12 with _zeile 3 moves by AddMonths to 2041-03, giving the prefix
        /// "2041-03". Otherwise the months are added to _termin or the begin date.
        /// </summary>
        public decimal? SucheBetragDecimalMonatsweise(BT_Produkt _prod,int _zeile,
     BT_EnumLeistungsArtVerlaufEintragBasis _wert,BT_ST_Szenario? _szen = null,
     DateTime? _termin = null)
        {
            BT_VerlaufsEintrag eintrag = null;
            string fehler = null;
            try
            {
            string jahrLaufendes = "";
            string monatLaufendes = "";

            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();

            // The same key test as in the row-based overload chooses between the expiry date and
            // the begin date as the starting point.
            string monatAbbruchsSchluessel = BT_RentenbeginnInfo.CreateSchluessel(hv);

            if(monatAbbruchsSchluessel != null && 
                monatAbbruchsSchluessel !=
                BT_RentenbeginnInfo.Ganzjaehrig.Schluessel)
            {
            if (_termin == null)
            {
                _termin = hv.Ablauf_DateTime;
            }

            // Only this branch returns early without a date; the other branch goes on with an
            // empty prefix.
            if (_termin == null)
            {
                return null;
            }

            if (_termin != null)
            {
                // AddMonths carries over year ends, so a month past December moves into the next
                // year.
                _termin = _termin.Value.AddMonths(_zeile);
            }

            jahrLaufendes = _termin.Value.Year.ToString();
                    monatLaufendes = "";
                    if (_termin.Value.Month < 10)
            {
                monatLaufendes = "0";
            }
                    monatLaufendes = monatLaufendes + _termin.Value.Month;

            }
            else
            {
                if (_termin == null)
                {
                    _termin = hv.Beginn_DateTime;
                }

                if (_termin != null)
                {
                    _termin = _termin.Value.AddMonths(_zeile);
                }

                jahrLaufendes = _termin != null ? "" + _termin.Value.Year.ToString() : "";
                monatLaufendes = _termin != null ? "" + _termin.Value.Month : "";
                if (monatLaufendes.Length == 1)
                {
                    monatLaufendes = monatLaufendes.Insert(0, "0");
                }
            }

            // With _szen set, the kind and scenario must both match; otherwise the first table of
            // kind _wert is taken.
            BT_Verlauf verlauf = _szen != null ?
                 _prod.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert
                 && _ver.UeberschussSatzTyp == _szen) :
                 _prod.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert);

            if (verlauf == null)
            {
                if (_szen != null ?
                 _prod.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert
                 && _ver.UeberschussSatzTyp == _szen) != null :
                    _prod.Verlauf.FirstOrDefault(_ver => 
                    _ver.ArtID == _wert) != null)
                {
                    fehler = "Verlauf zu " + _wert.Wert + " nicht eindeutig";
                }
                else
                {
                    fehler = "Verlauf zu " + _wert.Wert + " nicht gefunden";
                }

            }
            Func<BT_VerlaufsEintrag, Boolean> whereKlausel =
            delegate(BT_VerlaufsEintrag _eintr)
            {
                return _eintr.Termin.StartsWith(String.Format("{0}-{1}",
                    jahrLaufendes, monatLaufendes));
            };
            // Several entries in the target month make SingleOrDefault throw, which ends in null.
            eintrag = verlauf != null ? verlauf.Verlaufseintrag.
                SingleOrDefault(whereKlausel) : null;

            if (eintrag == null)
            {
                fehler = "Kein Verlaufswert zu "
            + _wert.Wert + " fuer das Jahr "
            + jahrLaufendes + " vorhanden";
            }
            }
            catch (Exception)
            {

                // Any exception in the search ends with a null result.
                return fehler != null ? null : (decimal?)null;
            }
            return eintrag != null ? eintrag.Betrag : null;
        }


        /// <summary>
        /// Searches a single elementary product's tables by year only. The prefix is the year of
        /// _termin plus _zeile, e.g. 2030 + 2 gives "2032". So an entry in any month of that year
        /// matches, and two entries in that year make SingleOrDefault throw, which gives null.
        /// </summary>
        public decimal? SucheBetragElementarprodukt(BT_Elementarprodukt _elementarprodukt, int _zeile,
           BT_EnumLeistungsArtVerlaufEintragBasis _wert, DateTime? _termin)
        {
            // Unlike the product-level searches, there is no fallback date; a missing _termin
            // gives null at once.
            if (_termin == null)
            {
                return null;
            }

            BT_VerlaufsEintrag eintrag = null;
            try
            {
                string jahrLaufendes = (_termin.Value.Year + _zeile).ToString();

                BT_Verlauf verlauf = _elementarprodukt.Verlauf.FirstOrDefault(_ver =>
                _ver.ArtID == _wert);

                // A missing table of kind _wert returns null directly, without recording any
                // message.
                if (verlauf == null)
                {
                    return null;
                }

                Func<BT_VerlaufsEintrag, Boolean> whereKlausel =
                    delegate(BT_VerlaufsEintrag _eintr)
                    {
                        return _eintr.Termin.StartsWith(jahrLaufendes);
                    };

                eintrag = verlauf.Verlaufseintrag.SingleOrDefault(whereKlausel);
            }
            catch (Exception)
            {

                // Any exception, including duplicate entries in the target year, ends with a null
                // result.
                return null;
            }
            return eintrag != null ? eintrag.Betrag : null;
        }

        #endregion


        #endregion

        #endregion




        /// <summary>
        /// Passes the scenario through from the main elementary product held in
        /// LebenElementarProduktHV.
        /// </summary>
        public BT_ST_Szenario GetSzenario()
        {
            return this.LebenElementarProduktHV.GetSzenario();
        }

        /// <summary>
        /// Hides the base Kunde. For bAV products it returns the insured person. Otherwise it
        /// returns the policyholder as a person, then the policyholder itself. When there is no
        /// product, or the chosen party is null, it falls back to base.Kunde.
        /// </summary>
        public new BT_Partner Kunde
        {
            get
            {
                if (this.LebenProdukt != null)
                {
                    if (this.LebenProdukt.IstBav())
                    {
                        if (this.VersichertePerson != null)
                        {
                            return this.VersichertePerson;
                        }
                    }
                    else
                    {
                        if (base.VersicherungsNehmerAlsPerson != null)
                        {
                            return base.VersicherungsNehmerAlsPerson;
                        }
                        else if (base.VersicherungsNehmer != null)
                        {
                            return base.VersicherungsNehmer;
                        }
                    }
                }

                return base.Kunde;
            }
        }

        /// <summary>
        /// The as cast gives null when the selected customer is not a BT_Person.
        /// </summary>
        public BT_Person KundeAlsPerson
        {
            get
            {
                return this.Kunde as BT_Person;
            }
        }

        /// <summary>
        /// Adds an empty BT_AnalysePartnerDaten when the customer has none yet, so that
        /// GetAnalysePartnerDaten finds one. Each access re-evaluates Kunde, so a change of product
        /// type or parties can switch which partner is read.
        /// </summary>
        public BT_AnalysePartnerDaten AnalysePartnerDatenKunde
        {
            get
            {
                if (this.Kunde.ZusaetzlichePartnerdaten.OfType<BT_AnalysePartnerDaten>().Count() < 1)
                {
                    this.Kunde.ZusaetzlichePartnerdaten.Add(new BT_AnalysePartnerDaten());
                }
                return this.Kunde.GetAnalysePartnerDaten();
            }
        }
    }
}
