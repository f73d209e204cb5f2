/*
 * Builds the print data for three report blocks of an analysis printout: a status light block for
 * a recommendation, and the current-coverage blocks for old-age and occupational-disability
 * provision. Each method creates a fresh BT_DruckInfoErweitert that names the report block and its
 * variant, and a list of named placeholder values, and hands both back through out parameters.
 * Where source data is missing, the methods either fill a placeholder with an empty string or
 * register row deletions on the print info. When no contract data is given at all, the coverage
 * methods switch to a separate no-coverage block. The old-age method also reads the inherited
 * AnalysePartnerDatenKunde to compute monthly provision amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;


namespace SYRIVO.Net.BL.AnalyseDruck
{
    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {
        #region Druck: Ampel

        /// <summary>
        /// Puts the recommendation's heading into Text2, TextR or TextG, chosen by the light value,
        /// and fills the other two with empty strings; Text3 always carries the hint. The coloured
        /// branch returns early, so the trailing all-empty block runs only when the heading is
        /// empty or no light value is set.
        /// </summary>
        public void Statusampel(out BT_DruckInfoErweitert _druckInf, out List<BT_DruckVarWert> _werteListe,
                                    BT_Handlungsempfehlung _vVertrag, int _nummerierung,
                                    BT_BausteinAbstand _abstand = BT_BausteinAbstand.Halb)
        {
            _druckInf = new BT_DruckInfoErweitert("AmpelText");
            _druckInf.VariantenNrInReport = 93;
            _druckInf.Abstand = _abstand;
            _druckInf.ZusatzInfo = BT_BausteinZusatzInfo.Zusammengefasst;

            _werteListe = new List<BT_DruckVarWert>();

            // A positive number prefixes the line of business, e.g. 3 gives "3. " followed by
            // Sparte; zero or a negative number leaves it unnumbered.
            if (_nummerierung > 0)
            {
                _werteListe.Add(new BT_DruckVarWert("Versicherung", _nummerierung + ". " + _vVertrag.Sparte));
            }
            else
            {
                _werteListe.Add(new BT_DruckVarWert("Versicherung", _vVertrag.Sparte));
            }

            // The light is evaluated only when a heading exists; an empty heading falls through to
            // the empty placeholders even if Ampel has a value.
            if (!String.IsNullOrEmpty(_vVertrag.Ueberschrift))
            {
                if (_vVertrag.Ampel.HasValue)
                {
                    switch (_vVertrag.Ampel.Value)
                    {
                        case BT_Enumerationen.Statusampel.Rot:
                            _werteListe.Add(new BT_DruckVarWert("Text2", _vVertrag.Ueberschrift));
                            _werteListe.Add(new BT_DruckVarWert("TextR", ""));
                            _werteListe.Add(new BT_DruckVarWert("TextG", ""));
                            break;
                        // Gelb sends the heading to TextR, while Rot above sends it to Text2.
                        case BT_Enumerationen.Statusampel.Gelb:
                            _werteListe.Add(new BT_DruckVarWert("Text2", ""));
                            _werteListe.Add(new BT_DruckVarWert("TextR", _vVertrag.Ueberschrift));
                            _werteListe.Add(new BT_DruckVarWert("TextG", ""));
                            break;
                        // Every other light value, including any not named in the cases, places
                        // the heading in TextG.
                        default:
                            _werteListe.Add(new BT_DruckVarWert("Text2", ""));
                            _werteListe.Add(new BT_DruckVarWert("TextR", ""));
                            _werteListe.Add(new BT_DruckVarWert("TextG", _vVertrag.Ueberschrift));
                            break;
                    }

                    // Only in the coloured case is the hint preceded by a line break; the fallback
                    // below adds it without one.
                    _werteListe.Add(new BT_DruckVarWert("Text3", "\n" + _vVertrag.Hinweis));
                    return;
                }
            }

            // Reached when the heading is empty or Ampel is null: no heading is printed, only the
            // hint.
            _werteListe.Add(new BT_DruckVarWert("Text2", ""));
            _werteListe.Add(new BT_DruckVarWert("TextR", ""));
            _werteListe.Add(new BT_DruckVarWert("TextG", ""));
            _werteListe.Add(new BT_DruckVarWert("Text3", _vVertrag.Hinweis));
        }

        #endregion Druck1: Ampel

        #region Druck2: Derzeitige Absicherung Alter

        /// <summary>
        /// FuelleDerzeitigeAbsicherung - Alter
        /// </summary>
        public void FuelleDerzeitigeAbsicherungAlter(out BT_DruckInfoErweitert _druckInf, out List<BT_DruckVarWert> _werteListe,
                                              BT_VorhandenerVersorgungsbaustein _versorgung, BT_BestehenderVertrag _bestVertrag,
                                              BT_ST_RechtlicheGestaltung _gestaltung)
        {
            // Three cases are checked in order. An existing provision component wins over a
            // contract. A contract is used only when no component is given. With neither, the
            // block is replaced by the no-coverage variant.
            _druckInf = new BT_DruckInfoErweitert("AbsichAlt");
            _druckInf.VariantenNrInReport = 92;
            _druckInf.Abstand = BT_BausteinAbstand.Halb;
            _druckInf.ZusatzInfo = BT_BausteinZusatzInfo.Zusammengefasst;

            _werteListe = new List<BT_DruckVarWert>();

            if (_versorgung != null)
            {
                // _strWert holds the payout-mode text plus a trailing space and is reused as the
                // prefix for the old-age, disability and death amounts; it stays empty when
                // Auszahlungsweise is null.
                StringBuilder _strWert = new StringBuilder();
                if (_versorgung.Auszahlungsweise.HasValue)
                {
                    _strWert.Append(BT_EnumToString.Zahlweise(_versorgung.Auszahlungsweise.Value));
                    _strWert.Append(" ");
                }

                // In this branch the payment mode comes from the contract's desired payment mode,
                // not from the component, and is empty when there is no contract.
                _werteListe.Add(_bestVertrag != null ? new BT_DruckVarWert("KZahlweise", BT_EnumToString.Zahlweise(_bestVertrag.GewuenschteZahlungsweise))
                                                     : new BT_DruckVarWert("KZahlweise", ""));

                // N2 gives two decimals with the current culture's separators; a null Wert leaves
                // KAlter empty instead of printing zero.
                _werteListe.Add(_versorgung.Wert == null ? new BT_DruckVarWert("KAlter", "")
                                                       : new BT_DruckVarWert("KAlter", _strWert + _versorgung.Wert.Value.ToString("N2") + " EUR"));

                _werteListe.Add(new BT_DruckVarWert("bis", "bei Erleben"));
                
                // Disability and death amounts are computed from the customer's partner data using
                // the given legal arrangement; without partner data the four placeholders are
                // still added with empty strings.
                if (AnalysePartnerDatenKunde != null)
                {
                    _werteListe.Add(new BT_DruckVarWert("KBuz", _strWert + AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, _gestaltung, true).ToString("N2") + " EUR"));
                    _werteListe.Add(new BT_DruckVarWert("KTod", _strWert + AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Tod, _gestaltung, true).ToString("N2") + " EUR"));

                    _werteListe.Add(new BT_DruckVarWert("bisBuz", "bei Berufsunfähigkeit"));
                    _werteListe.Add(new BT_DruckVarWert("bisTod", "im Todesfall"));
                }
                else
                {
                    _werteListe.Add(new BT_DruckVarWert("KBuz", ""));
                    _werteListe.Add(new BT_DruckVarWert("bisBuz", ""));

                    _werteListe.Add(new BT_DruckVarWert("KTod", ""));
                    _werteListe.Add(new BT_DruckVarWert("bisTod", ""));
                }

                // Contract-only fields are filled with empty strings here. KNotiz is never set in
                // this branch, and the row deletion the contract branch makes for a missing note
                // is always registered.
                _werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));
                _werteListe.Add(new BT_DruckVarWert("KVSNR", ""));
                _werteListe.Add(new BT_DruckVarWert("KBeitrag", ""));
                _werteListe.Add(new BT_DruckVarWert("KBeginn", ""));
                _werteListe.Add(new BT_DruckVarWert("KEnde", ""));

                _druckInf.AddDeleteZeile(21, 2);
            }
            else if (_bestVertrag != null)
            {
                // A null, zero or negative contribution prints nothing. Otherwise "#,##0.00" plus
                // " EUR" is used, so 1234.5 becomes 1,234.50 EUR in a culture with comma grouping.
                _werteListe.Add(_bestVertrag.GetBruttoNettoBeitragWert() == null || _bestVertrag.GetBruttoNettoBeitragWert() <= 0 ?
                             new BT_DruckVarWert("KBeitrag", "") : new BT_DruckVarWert("KBeitrag", _bestVertrag.GetBruttoNettoBeitragWert().Value.ToString("#,##0.00") + " EUR"));

                var _beitrag = _bestVertrag.GetBruttoNettoBeitrag();
                // The payment mode is taken here from the contribution object, not from the
                // desired payment mode.
                _werteListe.Add(_beitrag != null ? new BT_DruckVarWert("KZahlweise", BT_EnumToString.Zahlweise(_beitrag.Zahlungsweise))
                                                 : new BT_DruckVarWert("KZahlweise", ""));

                // The start date is printed as day.month.year; the end text is printed only when
                // AblaufText returns a non-empty string.
                _werteListe.Add(_bestVertrag.Beginn_DateTime == null
                                  ? new BT_DruckVarWert("KBeginn", "")
                                  : new BT_DruckVarWert("KBeginn", _bestVertrag.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));

                _werteListe.Add(!String.IsNullOrEmpty(_bestVertrag.AblaufText())
                                  ? new BT_DruckVarWert("KEnde", _bestVertrag.AblaufText())
                                  : new BT_DruckVarWert("KEnde", ""));

                // The insurer name comes from the flag BeiEvradorDranetra first, then from the
                // insurer record, and is empty otherwise.
                if (_bestVertrag.BeiEvradorDranetra != null && _bestVertrag.BeiEvradorDranetra.Value)
                    _werteListe.Add(new BT_DruckVarWert("KGesellschaft", "NÜRNBERGER"));
                else if (_bestVertrag.Versicherungsunternehmen != null)
                    _werteListe.Add(new BT_DruckVarWert("KGesellschaft", _bestVertrag.Versicherungsunternehmen.Name));
                else
                    _werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));

                if (_bestVertrag.Vertragsnummer != null && !String.IsNullOrEmpty(_bestVertrag.Vertragsnummer.Versicherungsscheinnummer))
                    _werteListe.Add(new BT_DruckVarWert("KVSNR", _bestVertrag.Vertragsnummer.Versicherungsscheinnummer));
                else
                    _werteListe.Add(new BT_DruckVarWert("KVSNR", ""));

                // These builders hold the maturity suffixes of the old-age, death and disability
                // lines; each stays empty when no matching benefit exists.
                StringBuilder _strRLV = new StringBuilder();
                StringBuilder _strRLV_Tod = new StringBuilder();
                StringBuilder _strRLV_BUZ = new StringBuilder();

                if (_bestVertrag.Leistung != null)
                    foreach (var _v in _bestVertrag.Leistung)
                    {
                        // Only non-null benefits with both a kind and a date contribute to the
                        // suffixes.
                        if (_v != null && _v.ArtID != null && _v.Termin_DateTime != null)
                        {
                            if (_v.ArtID.Value == BT_ST_Versorgungsart.Alter)
                            {
                                // A one-off payout is phrased as "am" followed by Termin_Datum,
                                // and any other or missing payout mode as "ab"; death and
                                // disability always use "bis".
                                if (_v.Auszahlungsweise != null && _v.Auszahlungsweise.Value == BT_ST_Zahlungsweise.Einmalig_6)
                                    _strRLV.Append("am ");
                                else
                                    _strRLV.Append("ab ");

                                _strRLV.Append(_v.Termin_Datum);
                            }
                            if (_v.ArtID.Value == BT_ST_Versorgungsart.Tod)
                            {
                                _strRLV_Tod.Append("bis ");
                                _strRLV_Tod.Append(_v.Termin_Datum);
                            }
                            if (_v.ArtID.Value == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                            {
                                _strRLV_BUZ.Append("bis ");
                                _strRLV_BUZ.Append(_v.Termin_Datum);
                            }
                        }
                    }

                // From here on, a missing value removes its rows instead of printing an empty
                // placeholder. No note removes the pair at row 21, no death benefit at 19, no
                // disability benefit at 17 and no old-age benefit at 15.
                if (!String.IsNullOrEmpty(_bestVertrag.Notiz))
                    _werteListe.Add(new BT_DruckVarWert("KNotiz", _bestVertrag.Notiz));
                else
                    _druckInf.AddDeleteZeile(21, 2);

                // LeistungText is called with false only to test for content and with true for the
                // printed text.
                if (!String.IsNullOrEmpty(_bestVertrag.LeistungText(BT_ST_Versorgungsart.Tod, _bestVertrag.GewuenschteZahlungsweise, false)))
                {
                    _werteListe.Add(new BT_DruckVarWert("KTod", _bestVertrag.LeistungText(BT_ST_Versorgungsart.Tod, _bestVertrag.GewuenschteZahlungsweise, true)));
                    _werteListe.Add(new BT_DruckVarWert("bisTod", "im Todesfall " + _strRLV_Tod));
                }
                else
                    _druckInf.AddDeleteZeile(19, 2);

                if (!String.IsNullOrEmpty(_bestVertrag.LeistungText(BT_ST_Versorgungsart.Berufsunfaehigkeit, _bestVertrag.GewuenschteZahlungsweise, false)))
                {
                    // The disability text is prefixed with "monatlich " unless it already contains
                    // that word, so a text X becomes "monatlich X".
                    _werteListe.Add(_bestVertrag.LeistungText(BT_ST_Versorgungsart.Berufsunfaehigkeit, _bestVertrag.GewuenschteZahlungsweise, true).Contains("monatlich")
                        ? new BT_DruckVarWert("KBuz", _bestVertrag.LeistungText(BT_ST_Versorgungsart.Berufsunfaehigkeit, _bestVertrag.GewuenschteZahlungsweise, true))
                        : new BT_DruckVarWert("KBuz", "monatlich " + _bestVertrag.LeistungText(BT_ST_Versorgungsart.Berufsunfaehigkeit, _bestVertrag.GewuenschteZahlungsweise, true)));

                    _werteListe.Add(new BT_DruckVarWert("bisBuz", "bei Berufsunfähigkeit " + _strRLV_BUZ));
                }
                else
                    _druckInf.AddDeleteZeile(17, 2);

                if (!String.IsNullOrEmpty(_bestVertrag.LeistungText(BT_ST_Versorgungsart.Alter, _bestVertrag.GewuenschteZahlungsweise, false)))
                {
                    _werteListe.Add(new BT_DruckVarWert("KAlter", _bestVertrag.LeistungText(BT_ST_Versorgungsart.Alter, _bestVertrag.GewuenschteZahlungsweise, true)));
                    // The old-age suffix follows "bei Erleben ", for example "bei Erleben " then
                    // "ab" and the benefit's date text.
                    _werteListe.Add(new BT_DruckVarWert("bis", "bei Erleben " + _strRLV));
                }
                else
                    _druckInf.AddDeleteZeile(15, 2);
            }
            else
            {
                // With neither a component nor a contract, the initial print info and list are
                // discarded. They are replaced by the no-coverage block, variant 91, with no
                // values and no ZusatzInfo.
                _druckInf = new BT_DruckInfoErweitert("KeinAbsic");
                _druckInf.VariantenNrInReport = 91;
                _druckInf.Abstand = BT_BausteinAbstand.Halb;

                _werteListe = new List<BT_DruckVarWert>();
            }
        }

        #endregion Druck2: Derzeitige Absicherung Alter

        #region Druck3: Derzeitige Absicherung BU

        /// <summary>
        /// FuelleDerzeitigeAbsicherung - BUZ
        /// </summary>
        public void FuelleDerzeitigeAbsicherungBU(out BT_DruckInfoErweitert _druckInf, out List<BT_DruckVarWert> _werteListe, BT_BestehenderVertrag _bestVertrag)
        {
            // Fills the disability block from a contract. Unlike the old-age method, a missing
            // disability text leaves KBuz and bisBuz empty instead of deleting rows.
            _druckInf = new BT_DruckInfoErweitert("AbsichBU2");
            _druckInf.VariantenNrInReport = 103;
            _druckInf.Abstand = BT_BausteinAbstand.Halb;
            _druckInf.ZusatzInfo = BT_BausteinZusatzInfo.Zusammengefasst;

            _werteListe = new List<BT_DruckVarWert>();

            if (_bestVertrag != null)
            {
                // BUText uses the first benefit entry whatever its kind; a missing list, an empty
                // list or a null first entry gives an empty text.
                var _ersteLeistung = _bestVertrag.Leistung != null ? _bestVertrag.Leistung.FirstOrDefault() : null;
                _werteListe.Add(_ersteLeistung != null ? new BT_DruckVarWert("BUText", BT_EnumToString.BUArt(_ersteLeistung.BuArtID))
                                                       : new BT_DruckVarWert("BUText", ""));

                _werteListe.Add(_bestVertrag.GetBruttoNettoBeitragWert() == null || _bestVertrag.GetBruttoNettoBeitragWert() <= 0 ?
                          new BT_DruckVarWert("KBeitrag", "") : new BT_DruckVarWert("KBeitrag", _bestVertrag.GetBruttoNettoBeitragWert().Value.ToString("#,##0.00") + " EUR"));

                var _beitrag = _bestVertrag.GetBruttoNettoBeitrag();
                _werteListe.Add(_beitrag != null ? new BT_DruckVarWert("KZahlweise", BT_EnumToString.Zahlweise(_beitrag.Zahlungsweise))
                                                 : new BT_DruckVarWert("KZahlweise", ""));

                _werteListe.Add(_bestVertrag.Beginn_DateTime == null
                                  ? new BT_DruckVarWert("KBeginn", "")
                                  : new BT_DruckVarWert("KBeginn", _bestVertrag.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));

                _werteListe.Add(!String.IsNullOrEmpty(_bestVertrag.AblaufText())
                                  ? new BT_DruckVarWert("KEnde", _bestVertrag.AblaufText())
                                  : new BT_DruckVarWert("KEnde", ""));

                if (_bestVertrag.BeiEvradorDranetra != null && _bestVertrag.BeiEvradorDranetra.Value)
                    _werteListe.Add(new BT_DruckVarWert("KGesellschaft", "NÜRNBERGER"));
                else if (_bestVertrag.Versicherungsunternehmen != null)
                    _werteListe.Add(new BT_DruckVarWert("KGesellschaft", _bestVertrag.Versicherungsunternehmen.Name));
                else
                    _werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));

                if (_bestVertrag.Vertragsnummer != null && !String.IsNullOrEmpty(_bestVertrag.Vertragsnummer.Versicherungsscheinnummer))
                    _werteListe.Add(new BT_DruckVarWert("KVSNR", _bestVertrag.Vertragsnummer.Versicherungsscheinnummer));
                else
                    _werteListe.Add(new BT_DruckVarWert("KVSNR", ""));

                // Each dated disability benefit overwrites the suffix, so the last one in the list
                // decides; two entries give only "bis" plus the second date.
                string _strRLV_BUZ = "";

                if (_bestVertrag.Leistung != null)
                    foreach (var _v in _bestVertrag.Leistung)
                    {
                        if (_v != null && _v.ArtID != null && _v.Termin_DateTime != null)
                        {
                            if (_v.ArtID.Value == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                            {
                                _strRLV_BUZ = "bis ";
                                _strRLV_BUZ += _v.Termin_Datum;
                            }
                        }
                    }

                // A missing note removes one row at 9.
                if (!String.IsNullOrEmpty(_bestVertrag.Notiz))
                    _werteListe.Add(new BT_DruckVarWert("KNotiz", _bestVertrag.Notiz));
                else
                    _druckInf.AddDeleteZeile(9, 1);

                // _stZahl starts as null and takes the payout mode of the first disability
                // benefit; KDD is queried with it even if it stays null.
                BT_ST_Zahlungsweise? _stZahl = null;

                // Where(...).FirstOrDefault picks the first disability entry, while the suffix
                // loop above keeps the last dated one.
                var _lbDD = _bestVertrag.Leistung.Where(p => p.ArtID == BT_ST_Versorgungsart.Berufsunfaehigkeit).FirstOrDefault();
                if (_lbDD != null)
                    _stZahl = _lbDD.Auszahlungsweise;

                // A non-empty KDD text is added; otherwise row 8 is removed.
                if (!String.IsNullOrEmpty(_bestVertrag.LeistungText(BT_ST_Versorgungsart.Berufsunfaehigkeit, _stZahl, false)))
                    _werteListe.Add(new BT_DruckVarWert("KDD", _bestVertrag.LeistungText(BT_ST_Versorgungsart.Berufsunfaehigkeit, _stZahl, true)));
                else
                    _druckInf.AddDeleteZeile(8, 1);

                var _lBuz = _bestVertrag.Leistung.Where(p => p.ArtID == BT_ST_Versorgungsart.Berufsunfaehigkeit).FirstOrDefault();
                if (_lBuz != null)
                    _stZahl = _lBuz.Auszahlungsweise;

                // KBuz falls back to the contract's desired payment mode when the first disability
                // benefit has no payout mode, whereas KDD above used the value without this
                // fallback.
                if (_stZahl == null)
                    _stZahl = _bestVertrag.GewuenschteZahlungsweise;


                if (!String.IsNullOrEmpty(_bestVertrag.LeistungText(BT_ST_Versorgungsart.Berufsunfaehigkeit, _stZahl, false)))
                {
                    _werteListe.Add(new BT_DruckVarWert("KBuz", _bestVertrag.LeistungText(BT_ST_Versorgungsart.Berufsunfaehigkeit, _stZahl, true)));
                    _werteListe.Add(new BT_DruckVarWert("bisBuz", _strRLV_BUZ));
                }
                else
                {
                    // Without a disability text, both keys are still added as empty strings.
                    _werteListe.Add(new BT_DruckVarWert("KBuz", ""));
                    _werteListe.Add(new BT_DruckVarWert("bisBuz", ""));
                }
            }
            else
            {
                // Without a contract, the block is swapped for the no-coverage variant, the same
                // as in the old-age method.
                _druckInf = new BT_DruckInfoErweitert("KeinAbsic");
                _druckInf.VariantenNrInReport = 91;
                _druckInf.Abstand = BT_BausteinAbstand.Halb;

                _werteListe = new List<BT_DruckVarWert>();
            }
        }

        #endregion Druck3: Derzeitige Absicherung BU
    }
}
