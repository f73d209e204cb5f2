/*
 * Builds the print data for the "current coverage" blocks of an analysis printout: one method for
 * a contract with death cover and one for an occupational pension life contract. Each method
 * returns, through out parameters, a BT_DruckInfoErweitert that names the print block and sets its
 * report variant, spacing and extra info, plus a list of named BT_DruckVarWert values for that
 * block. Missing data usually becomes an empty string value, while some optional sections instead
 * register rows for removal with AddDeleteZeile. A null contract switches both methods to the
 * "KeinAbsic" block with an empty value list. The two methods share no state and can be called in
 * any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Basis;


namespace SYRIVO.Net.BL.AnalyseDruck
{
    /// <summary>
    /// Erstellung: 25.09.2012
    /// Beschreibung: Die Erweiterungen, die die Analyse betreffen, die
    /// zu den BT_VersorgungBasis hinzugeladen werden.
    /// </summary>
    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {
        /// <summary>
        /// Fills the death-cover block from an existing contract. Values are added in a fixed
        /// order: TodText, KBeitrag, KZahlweise, KBeginn, KEnde, KGesellschaft and KVSNR, then
        /// optionally KNotiz, KTod and bisTod.
        /// </summary>
        public void FuelleDerzeitigeAbsicherungTod(out BT_DruckInfoErweitert _druckInf, out List<BT_DruckVarWert> _werteListe, BT_BestehenderVertrag _bestVertrag)
        {
            // Both out parameters are assigned before the null check because C# requires them on
            // every path. The null branch below simply overwrites them.
            _druckInf = new BT_DruckInfoErweitert("Abs_Tod2")
            {
                VariantenNrInReport = 104,
                Abstand = BT_BausteinAbstand.Gross,
                ZusatzInfo = BT_BausteinZusatzInfo.Liste
            };
            _werteListe = new List<BT_DruckVarWert>();
            // When the contract is null, no values are produced. Only the "KeinAbsic" block with
            // variant 91 is returned.
            if (_bestVertrag != null)
            {
                // TodText carries the risk type text only for risk contracts. For any other
                // contract type the key is still added, with an empty value, so it is always
                // present.
                BT_RisikoVertrag risikoVert = _bestVertrag as BT_RisikoVertrag;
                if (risikoVert != null)
                {
                    _werteListe.Add(new BT_DruckVarWert("TodText", BT_EnumToString.TodArt(risikoVert.RisikoArt)));
                }
                else
                {
                    _werteListe.Add(new BT_DruckVarWert("TodText", ""));
                }
                // GetBruttoNettoBeitragWert is nullable. A null value compares as false with > 0,
                // so null, zero and negative contributions all yield an empty KBeitrag. The
                // "#,##0.00" format follows the current culture's separators, so 1234.5 becomes
                // "1.234,50 EUR" under a German culture.
                _werteListe.Add(_bestVertrag.GetBruttoNettoBeitragWert() > 0 ?
                    new BT_DruckVarWert("KBeitrag", _bestVertrag.GetBruttoNettoBeitragWert().Value.ToString("#,##0.00") + " EUR") :
                    new BT_DruckVarWert("KBeitrag", ""));
                // The contribution object is only used for its payment frequency. If it is null,
                // KZahlweise is empty.
                BT_Beitrag beitrag = _bestVertrag.GetBruttoNettoBeitrag();
                _werteListe.Add(beitrag != null ?
                    new BT_DruckVarWert("KZahlweise", BT_EnumToString.Zahlweise(beitrag.Zahlungsweise)) :
                    new BT_DruckVarWert("KZahlweise", ""));
                // Without a start date KBeginn is empty. Otherwise it is formatted as
                // day.month.year.
                _werteListe.Add(_bestVertrag.Beginn_DateTime.HasValue ?
                    new BT_DruckVarWert("KBeginn", _bestVertrag.Beginn_DateTime.Value.ToString("dd.MM.yyyy")) :
                    new BT_DruckVarWert("KBeginn", ""));
                // AblaufText is called a second time to get the value, so it should return the
                // same text on both calls.
                _werteListe.Add(!string.IsNullOrEmpty(_bestVertrag.AblaufText()) ?
                    new BT_DruckVarWert("KEnde", _bestVertrag.AblaufText()) :
                    new BT_DruckVarWert("KEnde", ""));
                // A true BeiEvradorDranetra prints a fixed company name. False and null both fall
                // back to the insurer's name, or to an empty value when no insurer is set.
                if (_bestVertrag.BeiEvradorDranetra.HasValue)
                {
                    if (_bestVertrag.BeiEvradorDranetra.Value)
                    {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", "NÜRNBERGER"));
                    }
                    else
                    {
                        if (_bestVertrag.Versicherungsunternehmen != null)
                        {
                            _werteListe.Add(new BT_DruckVarWert("KGesellschaft", _bestVertrag.Versicherungsunternehmen.Name));
                        }
                        else
                        {
                            _werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));
                        }
                    }
                }
                else
                {
                    if (_bestVertrag.Versicherungsunternehmen != null)
                    {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", _bestVertrag.Versicherungsunternehmen.Name));
                    }
                    else
                    {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));
                    }
                }
                // The policy number is only used when both the Vertragsnummer object and its
                // Versicherungsscheinnummer are present.
                if (_bestVertrag.Vertragsnummer != null && !string.IsNullOrEmpty(_bestVertrag.Vertragsnummer.Versicherungsscheinnummer))
                {
                    _werteListe.Add(new BT_DruckVarWert("KVSNR", _bestVertrag.Vertragsnummer.Versicherungsscheinnummer));
                }
                else
                {
                    _werteListe.Add(new BT_DruckVarWert("KVSNR", ""));
                }
                // This text is collected over all Leistung entries. A component contributes only
                // if it is non-null, has an ArtID and a date, and its type is Tod.
                StringBuilder sbBisTod = new StringBuilder();
                BT_List<BT_Leistungsbaustein> bp = _bestVertrag.Leistung;
                if (bp != null)
                {
                    foreach (BT_Leistungsbaustein bs in bp)
                    {
                        if (bs != null)
                        {
                            if (bs.ArtID.HasValue)
                            {
                                if (bs.Termin_DateTime.HasValue)
                                {
                                    if (bs.ArtID.Value == BT_ST_Versorgungsart.Tod)
                                    {
                                        sbBisTod.Append("bis ");
                                        // Each matching component appends "bis " and its date with
                                        // no separator, so two death components produce both
                                        // phrases run together.
                                        sbBisTod.Append(bs.Termin_Datum);
                                    }
                                }
                            }
                        }
                    }
                }
                // A missing or empty note produces no KNotiz value and removes rows from the block
                // instead.
                if (!string.IsNullOrEmpty(_bestVertrag.Notiz))
                {
                    _werteListe.Add(new BT_DruckVarWert("KNotiz", _bestVertrag.Notiz));
                }
                else
                {
                    _druckInf.AddDeleteZeile(15, 2);
                }
                // LeistungText is first called with false only to test for non-empty text. The
                // printed value comes from a second call with true. If there is no death benefit
                // text, neither KTod nor bisTod is added, and no rows are removed.
                if (!string.IsNullOrEmpty(BT_DMErweiterung.LeistungText(_bestVertrag, BT_ST_Versorgungsart.Tod, _bestVertrag.GewuenschteZahlungsweise, false)))
                {
                    _werteListe.Add(new BT_DruckVarWert("KTod", BT_DMErweiterung.LeistungText(_bestVertrag, BT_ST_Versorgungsart.Tod, _bestVertrag.GewuenschteZahlungsweise, true)));
                    // When no dated death component exists, the value is just "bei Tod " with
                    // nothing after it.
                    _werteListe.Add(new BT_DruckVarWert("bisTod", "bei Tod " + sbBisTod));
                }
            }
            else
            {
                // The null-contract result replaces the "Abs_Tod2" block set at the top. It
                // carries no ZusatzInfo.
                _druckInf = new BT_DruckInfoErweitert("KeinAbsic")
                {
                    VariantenNrInReport = 91,
                    Abstand = BT_BausteinAbstand.Gross
                };
                _werteListe = new List<BT_DruckVarWert>();
            }
        }

        /// <summary>
        /// Fills the occupational pension block from a life contract. Unlike the death method, it
        /// removes a row pair for each missing optional section (note, death, disability, pension,
        /// employer contribution). Because it is static, it uses only its argument.
        /// </summary>
        private static void FuelleDerzeitigeAbsicherungBav(out BT_DruckInfoErweitert _druckInfo, out List<BT_DruckVarWert> _werteListe, BT_LebenVertrag _leben)
        {
            if (_leben != null)
            {
                // The block is created only for a non-null contract. Both out parameters are still
                // assigned on the null path below.
                _druckInfo = new BT_DruckInfoErweitert("AbsichBAV")
                {
                    VariantenNrInReport = 90,
                    Abstand = BT_BausteinAbstand.Gross,
                    ZusatzInfo = BT_BausteinZusatzInfo.Liste
                };
                _werteListe = new List<BT_DruckVarWert>();

                // Company selection follows the same rules as in the death method: a fixed name
                // when BeiEvradorDranetra is true, otherwise the insurer's name or an empty value.
                if (_leben.BeiEvradorDranetra.HasValue)
                {
                    if (_leben.BeiEvradorDranetra.Value)
                    {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", "NÜRNBERGER"));
                    }
                    else
                    {
                        if (_leben.Versicherungsunternehmen != null)
                        {
                            _werteListe.Add(new BT_DruckVarWert("KGesellschaft", _leben.Versicherungsunternehmen.Name));
                        }
                        else
                        {
                            _werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));
                        }
                    }
                }
                else
                {
                    if (_leben.Versicherungsunternehmen != null)
                    {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", _leben.Versicherungsunternehmen.Name));
                    }
                    else
                    {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));
                    }
                }
                if (_leben.Vertragsnummer != null && !string.IsNullOrEmpty(_leben.Vertragsnummer.Versicherungsscheinnummer))
                {
                    _werteListe.Add(new BT_DruckVarWert("KVSNR", _leben.Vertragsnummer.Versicherungsscheinnummer));
                }
                else
                {
                    _werteListe.Add(new BT_DruckVarWert("KVSNR", ""));
                }
                // KWeg is added without any check, so its value is whatever
                // BavDurchfuehrungswegText returns.
                _werteListe.Add(new BT_DruckVarWert("KWeg", _leben.BavDurchfuehrungswegText()));
                // Without BAV data or without a financing form, KForm falls back to "nicht
                // vorgegeben", the same text the switch default uses for unlisted values.
                if (_leben.BAV != null && _leben.BAV.Finanzierungsform.HasValue)
                {
                    switch (_leben.BAV.Finanzierungsform.Value)
                    {
                        case BT_ST_Finanzierungsform.Arbeitgeberfinanziert:
                            _werteListe.Add(new BT_DruckVarWert("KForm", "arbeitgeberfinanziert"));
                            break;
                        case BT_ST_Finanzierungsform.Entgeldumwandlung:
                            // Salary conversion (Entgeldumwandlung) is printed as
                            // employee-financed.
                            _werteListe.Add(new BT_DruckVarWert("KForm", "arbeitnehmerfinanziert"));
                            break;
                        case BT_ST_Finanzierungsform.Mischfinanziert:
                            _werteListe.Add(new BT_DruckVarWert("KForm", "mischfinanziert"));
                            break;
                        default:
                            _werteListe.Add(new BT_DruckVarWert("KForm", "nicht vorgegeben"));
                            break;
                    }
                }
                else
                {
                    _werteListe.Add(new BT_DruckVarWert("KForm", "nicht vorgegeben"));
                }
                // Contribution and payment frequency follow the same rules as in the death method.
                _werteListe.Add(_leben.GetBruttoNettoBeitragWert() > 0 ?
                    new BT_DruckVarWert("KBeitrag", _leben.GetBruttoNettoBeitragWert().Value.ToString("#,##0.00") + " EUR") :
                    new BT_DruckVarWert("KBeitrag", ""));
                BT_Beitrag beitrag = _leben.GetBruttoNettoBeitrag();
                _werteListe.Add(beitrag != null ?
                    new BT_DruckVarWert("KZahlweise", BT_EnumToString.Zahlweise(beitrag.Zahlungsweise)) :
                    new BT_DruckVarWert("KZahlweise", ""));
                // Without a note, KNotiz is missing and rows are removed from the block.
                if (!string.IsNullOrEmpty(_leben.Notiz))
                {
                    _werteListe.Add(new BT_DruckVarWert("KNotiz", _leben.Notiz));
                }
                else
                {
                    _druckInfo.AddDeleteZeile(23, 2);
                }
                // Death cover adds KTod and one bisTod value per death component, so bisTod may
                // occur zero, one or several times in the list. Without death benefit text a
                // different row pair is removed.
                if (!string.IsNullOrEmpty(BT_DMErweiterung.LeistungText(_leben, BT_ST_Versorgungsart.Tod, _leben.GewuenschteZahlungsweise, false)))
                {
                    _werteListe.Add(new BT_DruckVarWert("KTod", BT_DMErweiterung.LeistungText(_leben, BT_ST_Versorgungsart.Tod, _leben.GewuenschteZahlungsweise, true)));
                    BT_List<BT_Leistungsbaustein> bp = _leben.Leistung;
                    if (bp != null)
                    {
                        // The Where filter drops null components and those without ArtID, so
                        // Select only sees death components. AddRange enumerates the query at
                        // once.
                        _werteListe.AddRange(bp.Where(_bs =>
                            {
                                if (_bs != null)
                                {
                                    if (_bs.ArtID.HasValue)
                                    {
                                        return _bs.ArtID.Value == BT_ST_Versorgungsart.Tod;
                                    }
                                }
                                return false;
                            })
                            .Select(_bs =>
                            {
                                // Unlike the death method, a death component without a date still
                                // yields a bisTod entry, with an empty value.
                                if (!_bs.Termin_DateTime.HasValue)
                                {
                                    return new BT_DruckVarWert("bisTod", "");
                                }
                                else
                                {
                                    return new BT_DruckVarWert("bisTod", "bis " + _bs.Termin_Datum);
                                }
                            }
                        ));
                    }
                }
                else
                {
                    _druckInfo.AddDeleteZeile(21, 2);
                }
                // Disability cover adds KBUZ and one bisInv value per disability component.
                // Without disability text another row pair is removed.
                if (!string.IsNullOrEmpty(BT_DMErweiterung.LeistungText(_leben, BT_ST_Versorgungsart.Berufsunfaehigkeit, _leben.GewuenschteZahlungsweise, false)))
                {
                    // "monatlich " is put in front unless the text already contains "monatlich",
                    // so the frequency word appears only once. LeistungText is called up to three
                    // more times here for the same value.
                    _werteListe.Add(BT_DMErweiterung.LeistungText(_leben, BT_ST_Versorgungsart.Berufsunfaehigkeit, _leben.GewuenschteZahlungsweise, true).Contains("monatlich") ?
                        new BT_DruckVarWert("KBUZ", BT_DMErweiterung.LeistungText(_leben, BT_ST_Versorgungsart.Berufsunfaehigkeit, _leben.GewuenschteZahlungsweise, true)) :
                        new BT_DruckVarWert("KBUZ", "monatlich " + BT_DMErweiterung.LeistungText(_leben, BT_ST_Versorgungsart.Berufsunfaehigkeit, _leben.GewuenschteZahlungsweise, true)));
                    BT_List<BT_Leistungsbaustein> bp = _leben.Leistung;
                    if (bp != null)
                    {
                        // Same filtering as for death, selecting Berufsunfaehigkeit components.
                        // Undated ones give an empty bisInv value.
                        _werteListe.AddRange(bp.Where(_bs =>
                            {
                                if (_bs != null)
                                {
                                    if (_bs.ArtID.HasValue)
                                    {
                                        return _bs.ArtID.Value == BT_ST_Versorgungsart.Berufsunfaehigkeit;
                                    }
                                }
                                return false;
                            })
                            .Select(_bs =>
                                {
                                    if (!_bs.Termin_DateTime.HasValue)
                                    {
                                        return new BT_DruckVarWert("bisInv", "");
                                    }
                                    else
                                    {
                                        return new BT_DruckVarWert("bisInv", "bis " + _bs.Termin_Datum);
                                    }
                                }
                            ));
                    }
                }
                else
                {
                    _druckInfo.AddDeleteZeile(19, 2);
                }
                // For pension cover every dated Rente component appends a prefix and its date. The
                // results run together with no separator and end up in a single bisErl value.
                StringBuilder sbBisErl = new StringBuilder();
                if (!string.IsNullOrEmpty(BT_DMErweiterung.LeistungText(_leben, BT_ST_Versorgungsart.Rente, _leben.GewuenschteZahlungsweise, false)))
                {
                    _werteListe.Add(new BT_DruckVarWert("KAlter", BT_DMErweiterung.LeistungText(_leben, BT_ST_Versorgungsart.Rente, _leben.GewuenschteZahlungsweise, true)));
                    BT_List<BT_Leistungsbaustein> bp = _leben.Leistung;
                    if (bp != null)
                    {
                        foreach (var bs in bp)
                        {
                            if (bs != null)
                            {
                                if (bs.ArtID.HasValue)
                                {
                                    if (bs.ArtID.Value == BT_ST_Versorgungsart.Rente)
                                    {
                                        if (bs.Termin_DateTime.HasValue)
                                        {
                                            if (bs.Auszahlungsweise.HasValue)
                                            {
                                                // A one-off payout (Einmalig_6) is printed with "am
                                                // " and any other payout frequency with "ab ".
                                                // Without an Auszahlungsweise no prefix is written,
                                                // only the date.
                                                if (bs.Auszahlungsweise.Value == BT_ST_Zahlungsweise.Einmalig_6)
                                                {
                                                    sbBisErl.Append("am ");
                                                }
                                                else
                                                {
                                                    sbBisErl.Append("ab ");
                                                }
                                            }
                                            // The date is appended for every dated pension
                                            // component, even when no prefix was written.
                                            sbBisErl.Append(bs.Termin_Datum);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // bisErl is always added when pension text exists. It is empty if no pension
                    // component has a date.
                    _werteListe.Add(new BT_DruckVarWert("bisErl", sbBisErl.ToString()));
                }
                else
                {
                    _druckInfo.AddDeleteZeile(17, 2);
                }
                // The employer contribution is printed with "N2" formatting only when it is
                // present and positive. Otherwise its row pair is removed, so null and zero are
                // treated alike.
                if (_leben.GetArbeitgeberBeitrag().HasValue && _leben.GetArbeitgeberBeitrag() > 0)
                {
                    _werteListe.Add(new BT_DruckVarWert("KAGBtrg", _leben.GetArbeitgeberBeitrag().Value.ToString("N2") + " EUR"));
                }
                else
                {
                    _druckInfo.AddDeleteZeile(13, 2);
                }
            }
            else
            {
                // A null contract gives the same "KeinAbsic" result as the death method, with
                // variant 91 and no values.
                _druckInfo = new BT_DruckInfoErweitert("KeinAbsic")
                {
                    VariantenNrInReport = 91,
                    Abstand = BT_BausteinAbstand.Gross
                };
                _werteListe = new List<BT_DruckVarWert>();
            }
        }
    }
}
