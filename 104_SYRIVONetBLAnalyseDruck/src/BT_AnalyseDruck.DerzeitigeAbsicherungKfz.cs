/*
 * Builds the print data for the "current coverage" report blocks of a motor-vehicle contract and
 * of an accident contract. Each method returns, through out parameters, a block descriptor
 * (template name, variant number, spacing) and a list of name/value pairs that fill that block's
 * placeholders. A field with no data either gets an empty value or has its template rows removed
 * through AddDeleteZeile, so the value names and row positions must match the report template. A
 * null contract switches to the "KeinAbsic" block, variant 91, with no values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace SYRIVO.Net.BL.AnalyseDruck {
    public partial class BT_AnalyseDruck : SYRIVO.Net.BL.VersorgungBasis.BT_VersorgungBasis {
        /// <summary>
        /// _artText is printed unchanged as "arttext". Any positive _mehrereTabs also drops the
        /// block's first two rows, for both the contract and the no-contract block.
        /// </summary>
        public void FuelleDerzeitigeAbsicherungKfz(out BT_DruckInfoErweitert _druckInf, out List<BT_DruckVarWert> _werteListe, BT_KfzVertrag _vertrag, int _mehrereTabs, String _artText) {
            // Created before the null check so the contract branch can fill it. The no-contract
            // branch replaces it with another empty list.
            _werteListe = new List<BT_DruckVarWert>();
            if (_vertrag != null) {
                _druckInf = new BT_DruckInfoErweitert("AbsichKFZ") { VariantenNrInReport = 99, Abstand = BT_BausteinAbstand.Oben, ZusatzInfo = BT_BausteinZusatzInfo.Keine };
                _werteListe.Add(new BT_DruckVarWert("arttext", _artText));
                // GetBruttoNettoBeitragWert is nullable, and a null or zero amount fails the "> 0"
                // test and prints empty. The "#,##0.00" separators follow the current culture, so
                // 1234.5 prints as "1.234,50 EUR" under a German culture.
                _werteListe.Add(_vertrag.GetBruttoNettoBeitragWert() > 0 ? new BT_DruckVarWert("KBeitrag", _vertrag.GetBruttoNettoBeitragWert().Value.ToString("#,##0.00") + " EUR") : new BT_DruckVarWert("KBeitrag", ""));
                BT_Beitrag _bei = _vertrag.GetBruttoNettoBeitrag();
                _werteListe.Add(_bei != null ? new BT_DruckVarWert("KZahlweise", SYRIVO.Net.BL.Basis.BT_EnumToString.Zahlweise(_bei.Zahlungsweise)) : new BT_DruckVarWert("KZahlweise", ""));
                _werteListe.Add(_vertrag.Beginn_DateTime.HasValue ? new BT_DruckVarWert("KBeginn", _vertrag.Beginn_DateTime.Value.ToString("dd.MM.yyyy")) : new BT_DruckVarWert("KBeginn", ""));
                _werteListe.Add(_vertrag.Ablauf_DateTime.HasValue ? new BT_DruckVarWert("KEnde", _vertrag.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")) : new BT_DruckVarWert("KEnde", ""));
                // A true BeiEvradorDranetra flag takes precedence over the contract's own company
                // and prints the fixed text "EVRIDEX".
                if (_vertrag.BeiEvradorDranetra.HasValue && _vertrag.BeiEvradorDranetra.Value) {
                    _werteListe.Add(new BT_DruckVarWert("KGesellschaft", "EVRIDEX"));
                } else if (_vertrag.Gesellschaft() != null && !string.IsNullOrEmpty(_vertrag.Gesellschaft())) {
                    _werteListe.Add(new BT_DruckVarWert("KGesellschaft", _vertrag.Gesellschaft()));
                } else {
                    _werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));
                }
                // Vertragsnummer is checked first because the policy number is read through it.
                if (_vertrag.Vertragsnummer != null && !String.IsNullOrEmpty(_vertrag.Vertragsnummer.Versicherungsscheinnummer)) {
                    _werteListe.Add(new BT_DruckVarWert("KVSNR", _vertrag.Vertragsnummer.Versicherungsscheinnummer));
                } else {
                    _werteListe.Add(new BT_DruckVarWert("KVSNR", ""));
                }
                _werteListe.Add(!String.IsNullOrEmpty(_vertrag.Kennzeichen) ? new BT_DruckVarWert("KKennzeichen", _vertrag.Kennzeichen) : new BT_DruckVarWert("KKennzeichen", ""));
                // Always added. ArtID goes through BT_EnumToString with no null or empty check
                // here.
                _werteListe.Add(new BT_DruckVarWert("KVSArt", SYRIVO.Net.BL.Basis.BT_EnumToString.RisikoSparte(_vertrag.ArtID)));
                if (!String.IsNullOrEmpty(_vertrag.Notiz)) {
                    _werteListe.Add(new BT_DruckVarWert("KNotiz", _vertrag.Notiz));
                } else {
                    // Row positions in this method fall from 35 down to 17. Rows lower in the
                    // template are removed first, so a deletion cannot move the positions still to
                    // be deleted above it.
                    _druckInf.AddDeleteZeile(35, 2);
                }
                // The GAP line exists only for contracts with liability, partial and full cover.
                // Any other cover type removes those rows instead of printing "nein".
                if (_vertrag.IstHaftpflichtTeilkaskoVollkasko()) {
                    if (_vertrag.ZusatzVersicherung.Any(e => e == BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung)) {
                        _werteListe.Add(new BT_DruckVarWert("KGAP", "ja"));
                    } else {
                        _werteListe.Add(new BT_DruckVarWert("KGAP", "nein"));
                    }
                } else {
                    _druckInf.AddDeleteZeile(31, 2);
                }
                if ((_vertrag.IstHaftpflichtTeilkaskoVollkasko() || _vertrag.IstHaftpflichtTeilkasko())) {
                    // The partial-cover deductible has three outcomes: 0 prints "nicht
                    // vereinbart", null prints empty, and 150 prints "150 EUR" ("N0" drops
                    // decimals and groups thousands).
                    _werteListe.Add(new BT_DruckVarWert("KSelbstTK", _vertrag.SelbstbeteiligungTK != null && _vertrag.SelbstbeteiligungTK == 0 ? "nicht vereinbart" : _vertrag.SelbstbeteiligungTK == null ? string.Empty : _vertrag.SelbstbeteiligungTK.Value.ToString("N0") + " EUR"));
                } else {
                    _druckInf.AddDeleteZeile(29, 2);
                }
                if (_vertrag.IstHaftpflichtTeilkaskoVollkasko()) {
                    // Same rule as the partial-cover deductible, but only for full-cover
                    // contracts. Liability-only and liability-plus-partial contracts drop these
                    // rows.
                    _werteListe.Add(new BT_DruckVarWert("KSelbstVK", _vertrag.SelbstbeteiligungVK != null && _vertrag.SelbstbeteiligungVK == 0 ? "nicht vereinbart" : _vertrag.SelbstbeteiligungVK == null ? string.Empty : _vertrag.SelbstbeteiligungVK.Value.ToString("N0") + " EUR"));
                } else {
                    _druckInf.AddDeleteZeile(27, 2);
                }
                // Mopeds show no registration dates, mileage, no-claims classes or
                // manufacturer/type keys. Read as start and count, (17, 10) covers rows 17 to 26,
                // the same span as the five two-row removals at 17, 19, 21, 23 and 25 in the else
                // branch.
                if (_vertrag.IstMoped()) {
                    _druckInf.AddDeleteZeile(17, 10);
                } else {
                    // One date is enough to keep the row. Both values are then added, and the
                    // missing one prints as an empty string.
                    if (_vertrag.Erstzulassung_DateTime.HasValue || _vertrag.ErstzulassungDurchVN_DateTime.HasValue) {
                        _werteListe.Add(new BT_DruckVarWert("KEZ", (_vertrag.Erstzulassung_Datum ?? string.Empty)));
                        _werteListe.Add(new BT_DruckVarWert("KZVN", (_vertrag.ErstzulassungDurchVN_Datum ?? string.Empty)));
                    } else {
                        _druckInf.AddDeleteZeile(25, 2);
                    }
                    if (_vertrag.Jahresfahrleistung.HasValue) {
                        _werteListe.Add(new BT_DruckVarWert("KKMJahr", _vertrag.Jahresfahrleistung.Value.ToString("N0")));
                    } else {
                        _druckInf.AddDeleteZeile(23, 2);
                    }
                    // Create yields null when there is no comprehensive no-claims information, and
                    // the row is then removed. The liability variant below works the same way.
                    SYRIVO.Net.BL.VersorgungBasis.BT_SfkKaskoInfo sfkKaskoInfo = SYRIVO.Net.BL.VersorgungBasis.BT_SfkKaskoInfo.Create(_vertrag);
                    if (sfkKaskoInfo != null) {
                        _werteListe.Add(new BT_DruckVarWert("KSFRVK", sfkKaskoInfo.Text));
                    } else {
                        _druckInf.AddDeleteZeile(21, 2);
                    }
                    SYRIVO.Net.BL.VersorgungBasis.BT_SfkHaftpflichtInfo sfkhaftpflichtInfo = SYRIVO.Net.BL.VersorgungBasis.BT_SfkHaftpflichtInfo.Create(_vertrag);
                    if (sfkhaftpflichtInfo != null) {
                        _werteListe.Add(new BT_DruckVarWert("KSFRKH", sfkhaftpflichtInfo.Text));
                    } else {
                        _druckInf.AddDeleteZeile(19, 2);
                    }
                    // Manufacturer and type keys share one row. It stays if either key is
                    // non-blank, and a null key prints empty.
                    if (!String.IsNullOrWhiteSpace(_vertrag.Herstellerschluessel) || !String.IsNullOrWhiteSpace(_vertrag.Typschluessel)) {
                        _werteListe.Add(new BT_DruckVarWert("KHSN", _vertrag.Herstellerschluessel ?? string.Empty));
                        _werteListe.Add(new BT_DruckVarWert("KTSN", _vertrag.Typschluessel ?? string.Empty));
                    } else {
                        _druckInf.AddDeleteZeile(17, 2);
                    }
                }
            } else {
                // ZusatzInfo is left at its default here, unlike the contract block.
                _druckInf = new BT_DruckInfoErweitert("KeinAbsic") { VariantenNrInReport = 91, Abstand = BT_BausteinAbstand.Oben };
                _werteListe = new List<BT_DruckVarWert>();
            }

            if (_mehrereTabs > 0) {
                _druckInf.AddDeleteZeile(0, 2);
            }

        }
        /// <summary>
        /// Builds the accident block, variant 96. Unlike the motor method, it always builds a fresh
        /// value list inside each branch and has no multi-tab row removal.
        /// </summary>
        private void FuelleDerzeitigeAbsicherungUnfall(out BT_DruckInfoErweitert _druckInf, out List<BT_DruckVarWert> _werteListe, BT_UnfallVertrag _unfallVertrag) {
            if (_unfallVertrag != null) {
                _druckInf = new BT_DruckInfoErweitert("AbsichUnf") { VariantenNrInReport = 96, Abstand = BT_BausteinAbstand.Oben, ZusatzInfo = BT_BausteinZusatzInfo.Keine };
                _werteListe = new List<BT_DruckVarWert>();
                if (_unfallVertrag != null) {
                    _werteListe.Add(_unfallVertrag.GetBruttoNettoBeitragWert() > 0 ? new BT_DruckVarWert("KBeitrag", _unfallVertrag.GetBruttoNettoBeitragWert().Value.ToString("#,##0.00") + " EUR") : new BT_DruckVarWert("KBeitrag", ""));
                    BT_Beitrag _bei = _unfallVertrag.GetBruttoNettoBeitrag();
                    _werteListe.Add(_bei != null ? new BT_DruckVarWert("KZahlweise", SYRIVO.Net.BL.Basis.BT_EnumToString.Zahlweise(_bei.Zahlungsweise)) : new BT_DruckVarWert("KZahlweise", ""));
                    // The end is printed from AblaufText rather than a formatted date, so its
                    // wording comes from the contract.
                    _werteListe.Add(!String.IsNullOrEmpty(_unfallVertrag.AblaufText()) ? new BT_DruckVarWert("KEnde", _unfallVertrag.AblaufText()) : new BT_DruckVarWert("KEnde", ""));
                    if (_unfallVertrag.BeiEvradorDranetra.HasValue && _unfallVertrag.BeiEvradorDranetra.Value) {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", "EVRIDEX"));
                    } else if (_unfallVertrag.Versicherungsunternehmen != null) {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", _unfallVertrag.Versicherungsunternehmen.Name));
                    } else {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));
                    }
                    if (_unfallVertrag.Vertragsnummer != null && !String.IsNullOrEmpty(_unfallVertrag.Vertragsnummer.Versicherungsscheinnummer)) {
                        _werteListe.Add(new BT_DruckVarWert("KVSNR", _unfallVertrag.Vertragsnummer.Versicherungsscheinnummer));
                    } else {
                        _werteListe.Add(new BT_DruckVarWert("KVSNR", ""));
                    }

                    // Each builder collects the amounts of one benefit kind. Several matching
                    // entries are appended with no separator, so death benefits of 50000 and
                    // 100000 print "50.000,00 EUR100.000,00 EUR" under a German culture.
                    StringBuilder res = new StringBuilder("");
                    StringBuilder invaliditaet = new StringBuilder("");
                    StringBuilder todesfall = new StringBuilder("");
                    StringBuilder alle = new StringBuilder("");

                    if (_unfallVertrag.Leistung.Count > 0) {
                        // Null entries and entries without a Wert are skipped up front, and each
                        // remaining entry lands in at most one builder because of the continue
                        // statements.
                        foreach (BT_Leistungsbaustein _leistung in _unfallVertrag.Leistung.Where(_leist => _leist != null).Where(_leist => _leist.Wert.HasValue)) {
                            // Monthly invalidity benefits are split by payout mode. A yearly
                            // payout goes to res, which prints as KRente, and any other or missing
                            // mode goes to invaliditaet, which prints as KLeistung.
                            if (_leistung.ArtID.HasValue && _leistung.ArtID.Value == BT_ST_Versorgungsart.InvaliditaetsLeistungMonatlich) {
                                if ((_leistung.Auszahlungsweise.HasValue && _leistung.Auszahlungsweise.Value == BT_ST_Zahlungsweise.Jaehrlich_1)) {
                                    if (_leistung.Wert.HasValue) {
                                        res.Append(_leistung.Wert.Value.ToString("N2") + " EUR");
                                        continue;
                                    }
                                }
                                if (_leistung.Wert.HasValue) {
                                    invaliditaet.Append(_leistung.Wert.Value.ToString("N2") + " EUR");
                                    continue;
                                }
                            }
                            // Death benefits fill todesfall, which is printed twice below: as
                            // KInvalid and as KTod.
                            if (_leistung.ArtID.HasValue && _leistung.ArtID.Value == BT_ST_Versorgungsart.UnfallTod) {
                                if (_leistung.Wert.HasValue) {
                                    todesfall.Append(_leistung.Wert.Value.ToString("N2") + " EUR");
                                    continue;
                                }
                            }
                            if (_leistung.ArtID.HasValue && _leistung.ArtID.Value == BT_ST_Versorgungsart.UnfallKrankenhausGeld) {
                                if (_leistung.Wert.HasValue) {
                                    alle.Append(_leistung.Wert.Value.ToString("N2") + " EUR");
                                }
                            }
                        }
                    }

                    // The placeholder names do not follow the builder names. KLeistung takes the
                    // invalidity amounts, KInvalid the death amounts, and KRente the yearly-paid
                    // invalidity amounts.
                    _werteListe.Add(new BT_DruckVarWert("KLeistung", invaliditaet.ToString()));
                    _werteListe.Add(new BT_DruckVarWert("KInvalid", todesfall.ToString()));
                    _werteListe.Add(new BT_DruckVarWert("KRente", res.ToString()));

                    // The percentage is a fixed "100" and is not read from the contract.
                    _werteListe.Add(new BT_DruckVarWert("UnfProz", "100"));
                    _werteListe.Add(new BT_DruckVarWert("KTod", todesfall.ToString()));

                    // A nullable flag gives three outcomes: true prints "ja", false prints "nein",
                    // and unknown prints empty while the row stays.
                    if (_unfallVertrag.AssistanceLeistung.HasValue) {
                        _werteListe.Add(_unfallVertrag.AssistanceLeistung.Value ? new BT_DruckVarWert("KAss", "ja") : new BT_DruckVarWert("KAss", "nein"));
                    } else {
                        _werteListe.Add(new BT_DruckVarWert("KAss", ""));
                    }
                    // Row positions here fall from 31 down to 11, so lower rows are removed before
                    // higher ones.
                    if (!String.IsNullOrEmpty(_unfallVertrag.Notiz)) {
                        _werteListe.Add(new BT_DruckVarWert("KNotiz", _unfallVertrag.Notiz));
                    } else {
                        _druckInf.AddDeleteZeile(31, 2);
                    }
                    // Only positive amounts are shown. Zero, negative or missing amounts remove
                    // the cosmetic-surgery rows, and the daily allowances below follow the same
                    // rule.
                    if (_unfallVertrag.KosmetischeOperationen.HasValue && _unfallVertrag.KosmetischeOperationen > 0) {
                        _werteListe.Add(new BT_DruckVarWert("KKosOp", _unfallVertrag.KosmetischeOperationen.Value.ToString("N2") + " EUR"));
                    } else {
                        _druckInf.AddDeleteZeile(25, 2);
                    }
                    if (_unfallVertrag.Unfalltagegeld.HasValue && _unfallVertrag.Unfalltagegeld > 0) {
                        _werteListe.Add(new BT_DruckVarWert("KUnfallTG", _unfallVertrag.Unfalltagegeld.Value.ToString("N2") + " EUR"));
                    } else {
                        _druckInf.AddDeleteZeile(23, 2);
                    }
                    if (_unfallVertrag.Krankenhaustagegeld.HasValue && _unfallVertrag.Krankenhaustagegeld > 0) {
                        _werteListe.Add(new BT_DruckVarWert("KUnfallKHT", _unfallVertrag.Krankenhaustagegeld.Value.ToString("N2") + " EUR"));
                    } else {
                        _druckInf.AddDeleteZeile(21, 2);
                    }
                    // A missing start date removes its rows. In the motor block, a missing start
                    // date prints empty instead.
                    if (_unfallVertrag.Beginn_DateTime.HasValue) {
                        _werteListe.Add(new BT_DruckVarWert("KBeginn", _unfallVertrag.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
                    } else {
                        _druckInf.AddDeleteZeile(11, 2);
                    }
                } else {
                    _werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));
                    _werteListe.Add(new BT_DruckVarWert("KVSNR", ""));
                    _werteListe.Add(new BT_DruckVarWert("KBeitrag", ""));
                    _werteListe.Add(new BT_DruckVarWert("KZahlweise", ""));
                    _werteListe.Add(new BT_DruckVarWert("KBeginn", ""));
                    _werteListe.Add(new BT_DruckVarWert("KEnde", ""));
                    _werteListe.Add(new BT_DruckVarWert("KLeistung", AnalysePartnerDatenKunde.GetUnfallGrundSumme().ToString("N2") + " EUR"));
                    _werteListe.Add(new BT_DruckVarWert("KInvalid", AnalysePartnerDatenKunde.GetUnfallHoechstSumme().ToString("N2") + " EUR"));
                    _werteListe.Add(new BT_DruckVarWert("KRente", AnalysePartnerDatenKunde.GetUnfallRente().ToString("N2") + " EUR"));
                    _werteListe.Add(new BT_DruckVarWert("KTod", AnalysePartnerDatenKunde.GetUnfallTodSumme().ToString("N2") + " EUR"));
                    _werteListe.Add(new BT_DruckVarWert("KAss", ""));
                    _werteListe.Add(new BT_DruckVarWert("UnfProz", "100"));
                    _druckInf.AddDeleteZeile(31, 2);
                    _druckInf.AddDeleteZeile(21, 6);
                    _druckInf.AddDeleteZeile(11, 2);
                }
            } else {
                // Mirrors the motor method's no-contract block (template "KeinAbsic", variant 91,
                // spacing above, no values), but with no multi-tab adjustment.
                _druckInf = new BT_DruckInfoErweitert("KeinAbsic") { VariantenNrInReport = 91, Abstand = BT_BausteinAbstand.Oben };
                _werteListe = new List<BT_DruckVarWert>();
            }
        }
    }
}
