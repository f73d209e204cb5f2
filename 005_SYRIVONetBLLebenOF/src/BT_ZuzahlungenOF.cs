/*
 * Builds the input-form description for the Zuzahlungen group of a life product: a static table
 * with a two-column header and five rows, each pairing a date field with an amount field.
 * GetGruppeZuzahlungen is the entry point. When IstErlaubt refuses, it deletes the product's
 * stored Zuzahlungen and returns either a group carrying only the warning or null. Otherwise
 * GetZuzahlungErfassungsfelder fills each row from the values stored at indices 0 to 4. It bounds
 * the fields with limits from a base-class instance and with error texts built by the Fehlertext
 * properties. It also ties date and amount together as required fields.
 */
using System;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenOF
    {
    public class BT_ZuzahlungenOF : BT_ZuzahlungenLeben
        {
        public BT_ZuzahlungenOF(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen,
                                IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe,
                                Global.Version.Modul _modul) : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe,
                                                                   _modul) {}

        #region Gruppe

        /// <summary>
        /// Has three outcomes. If allowed, the group holds the table. If refused with a message,
        /// the group holds only a field showing that message as a warning. If refused without a
        /// message, the result is null.
        /// </summary>
        public BT_ErfassungsfeldInfo GetGruppeZuzahlungen(bool _pruefen) {
            BT_ErfassungsfeldInfo _gruppeMeldungen =
                new BT_ErfassungsfeldInfo("Meldungserfassungsfeld");
            BT_ErfassungsfeldInfo _gruppe = BT_LebenEfiFactory.GruppeZuzahlungenEFI;

            IBT_Meldung _meldung;

            if (IstErlaubt(out _meldung)) _gruppe.Add(GetZuzahlungErfassungsfelder(Lebenprodukt, _pruefen));
            else {
                // Removes the stored Zuzahlungen whenever the group is not allowed, so the product
                // keeps none that the form no longer offers.
                BT_Zuzahlungen.Löschen(Lebenprodukt);

                if (_meldung != null) {
                    _gruppeMeldungen.AddMeldungNurAlsWarnung(_meldung);
                    _gruppe.Add(_gruppeMeldungen);
                    }
                else return null;
                }

            return _gruppe;
            }

        #endregion

        #region ErfassungsfeldHandling

        /// <summary>
        /// Returns null for a null product. The table's first child is the header row, followed by
        /// one ButtonZeile per row.
        /// </summary>
        private BT_ErfassungsfeldInfo GetZuzahlungErfassungsfelder(
            BT_Produkt _lebenProdukt, bool _pruefen) {
            if (_lebenProdukt == null) return null;

            BT_ErfassungsfeldInfo _tabelle = BT_ErfassungsfeldFabrik.InfoOberpunkt("TabelleZuzahlungen",
                                                                                   "Tabelle Zuzahlungen");
            _tabelle.Typ = BT_Typ.StatischeTabelle;
            BT_ErfassungsfeldInfo _ufz = BT_LebenEfiFactory.TabellenUeberschriftEfi;
            _tabelle.Add(_ufz);

            BT_ErfassungsfeldInfo<string> _ufzs2 =
                BT_ErfassungsfeldFabrik.InfoString("UeberschriftSpalte2", "Termin");
            _ufzs2.AddKennzeichen(BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe);
            _ufzs2.Typ = BT_Typ.Statisch;
            _ufz.Add(_ufzs2);

            BT_ErfassungsfeldInfo<string> _ufzs3 =
                BT_ErfassungsfeldFabrik.InfoString("UeberschriftSpalte3", "Betrag in EUR");
            _ufzs3.AddKennzeichen(BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe);
            _ufzs3.Typ = BT_Typ.Statisch;
            _ufz.Add(_ufzs3);

            // A fresh base-class instance over the passed product, used only to read MinTermin,
            // MaxTermin, MinWert and MaxWert for the field bounds.
            BT_ZuzahlungenLeben _res =
                new BT_ZuzahlungenLeben(
                    _lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, Modul);

            // The row count is fixed at five, and GetZuzahlungZeileSchluessel has keys for exactly
            // indices 0 to 4.
            for (int _i = 0; _i < 5; _i++) {
                BT_ErfassungsfeldInfo _spalte0 =
                    BT_ErfassungsfeldFabrik.InfoOberpunkt("Zuzahlung", "Zuzahlung");
                _spalte0.Schluessel = GetZuzahlungZeileSchluessel(_i);
                _spalte0.Typ = BT_Typ.ButtonZeile;
                _spalte0.AddKennzeichen(BT_Kennzeichen.UmfangDerAusgabeReiterAusgabe);
                _tabelle.Add(_spalte0);

                BT_ErfassungsfeldInfo<DateTime?> _spalte0Termin =
                    new BT_ErfassungsfeldInfo<DateTime?> { Schluessel = "ZuzahlungsTermin", UpdateNoetig = false };
                _spalte0Termin.Typ = BT_Typ.Termin;
                // Row _i shows the date stored at index _i. The amount below reads the same index,
                // so both fields of a row describe the same Zuzahlung.
                _spalte0Termin.Wert = BT_Zuzahlungen.GetZuzahlungstermin(_lebenProdukt, _i);
                _spalte0.Add(_spalte0Termin);
                _spalte0Termin.Min = _res.MinTermin;
                _spalte0Termin.Max = _res.MaxTermin;
                _spalte0Termin.MinFehlerText = MinFehlertextTermin;
                _spalte0Termin.MaxFehlerText = MaxFehlertextTermin;

                BT_ErfassungsfeldInfo<decimal?> _spalte0Betrag =
                    new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "ZuzahlungsWert", UpdateNoetig = false };
                _spalte0Betrag.Wert = BT_Zuzahlungen.GetZuzahlungswert(_lebenProdukt, _i);
                _spalte0.Add(_spalte0Betrag);

                _spalte0Betrag.Min = _res.MinWert;
                _spalte0Betrag.Max = _res.MaxWert;
                _spalte0Betrag.MinFehlerText = MinFehlertextWert;
                _spalte0Betrag.MaxFehlerText = MaxFehlertextWert;

                // Each filled field makes its partner required. For example, a stored date with no
                // amount marks the amount as PflichtFeld, while an empty row requires neither.
                if (_spalte0Termin.GetWert() != null) _spalte0Betrag.PflichtFeld = true;
                if (_spalte0Betrag.GetWert() != null) _spalte0Termin.PflichtFeld = true;

                // The two DelPflichtfeld conditions go in both directions, each pairing one
                // field's key and a null comparison with the other field's key, so the date/amount
                // dependency is registered for both fields.
                _spalte0.AddBedingung(
                    BT_BedingungFabrik.DelPflichtfeld(
                                                      _spalte0Termin.Schluessel, BT_Vergleich.Ungleich, null, _spalte0Betrag.Schluessel));
                _spalte0.AddBedingung(
                    BT_BedingungFabrik.DelPflichtfeld(
                                                      _spalte0Betrag.Schluessel, BT_Vergleich.Ungleich, null, _spalte0Termin.Schluessel));

                // Adds a raw expression tuple on the same two keys to the row's Bedingungen,
                // alongside the factory-built conditions.
                Tuple<string, string, string> _tuple =
                    new Tuple<string, string, string>(
                                                      "ZuzahlungsTermin.Wert==null", "ZuzahlungsWert.Wert=null", "");
                _spalte0.Bedingungen.Add(_tuple);

                // Flags dates lying more than 12 hours before the main insurance's start. With
                // Beginn at 1 Jan 00:00, a date of 31 Dec 11:00 is earlier than 31 Dec 12:00 and
                // gets an error carrying MinFehlerText, while 31 Dec 13:00 passes. This relies on
                // Beginn_DateTime having a value.
                if (_spalte0Termin.Wert.HasValue)
                    if (
                        DateTime.Compare(
                                         _spalte0Termin.Wert.Value, _lebenProdukt.GetHauptVersicherung().Beginn_DateTime.Value.AddHours(-12)) <
                        0) _spalte0Termin.AddMeldung(
                                                            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                                                                                                    _spalte0Termin.MinFehlerText));
                }

            return _tabelle;
            }

        /// <summary>
        /// Maps row indices 0 to 4 to row keys and returns null for any other index.
        /// </summary>
        private string GetZuzahlungZeileSchluessel(int _index) {
            switch (_index) {
                case 0:
                    return "ZuzahlungZeile0";
                case 1:
                    return "ZuzahlungZeile1";
                case 2:
                    return "ZuzahlungZeile2";
                case 3:
                    return "ZuzahlungZeile3";
                case 4:
                    return "ZuzahlungZeile4";
                default:
                    return null;
                }
            }

        #endregion

        #region Fehlertext

        /// <summary>
        /// Returns null when MinWert has no value. Otherwise it formats MinWert with two decimals
        /// and group separators in the current culture and inserts it, with field name and
        /// currency, into the FehlerMinWert resource text.
        /// </summary>
        public string MinFehlertextWert {
            get {
                decimal? _minWert = MinWert;
                if (!_minWert.HasValue) return null;

                string _minWertText = string.Format("{0:n2}", _minWert);

                return string.Format(
                                     LebenBasis.Properties.Resources.FehlerMinWert, "Zuzahlungswert", _minWertText, "EUR");
                }
            }

        /// <summary>
        /// Mirrors MinFehlertextWert, using MaxWert and the FehlerMaxWert resource.
        /// </summary>
        public string MaxFehlertextWert {
            get {
                decimal? _maxWert = MaxWert;
                if (!_maxWert.HasValue) return null;

                string _maxWertText = string.Format("{0:n2}", _maxWert);

                return string.Format(
                                     LebenBasis.Properties.Resources.FehlerMaxWert, "Zuzahlungswert", _maxWertText, "EUR");
                }
            }

        /// <summary>
        /// Runs PruefeZuzahlungVertragsbeginn on every read and returns its message text, or null
        /// when the check yields no information or no message. The table loop reads this once per
        /// row.
        /// </summary>
        public string MinFehlertextTermin {
            get {
                BT_Pruefinformation _pruefinfo;
                PruefeZuzahlungVertragsbeginn(out _pruefinfo);

                if (_pruefinfo != null && _pruefinfo.Meldung != null) return _pruefinfo.Meldung.Text;
                return null;
                }
            }

        /// <summary>
        /// Same pattern as MinFehlertextTermin, but backed by PruefeZuzahlungVertragsende.
        /// </summary>
        public string MaxFehlertextTermin {
            get {
                BT_Pruefinformation _pruefinfo;
                PruefeZuzahlungVertragsende(out _pruefinfo);

                if (_pruefinfo != null && _pruefinfo.Meldung != null) return _pruefinfo.Meldung.Text;
                return null;
                }
            }

        #endregion
        }
    }
