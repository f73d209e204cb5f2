/*
 * Builds print data for an analysis report from insurance objects.
 * FuelleDerzeitigeAbsicherungPrivat turns one existing protection contract into a report block
 * descriptor and a list of named placeholder values. Missing fields become empty strings, and
 * missing benefit sections are recorded on the descriptor as rows to delete. With no contract it
 * returns a different block and an empty list instead. HoleAllgemeineInformation separately maps a
 * risk line to a general information block, or to null for lines it does not list. The two methods
 * share no state and can be called in any order.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {

        #region Private Helper

        /// <summary>
        /// Anlegen der druckpositionen für den jeweiligen Absicherungsvertrag
        /// </summary>
        /// <param name="_druckInf">Report Position</param>
        /// <param name="_werteListe">Variablen Werte Liste</param>
        /// <param name="_bestVertrag">Absicherungsvertrag</param>        
        private static void FuelleDerzeitigeAbsicherungPrivat(out BT_DruckInfoErweitert _druckInf, out List<BT_DruckVarWert> _werteListe, BT_LebenVertrag _bestVertrag)
        {

            // Both out parameters are assigned before any branch, so every path leaves them set.
            // The null-contract branch at the end replaces this descriptor. Only this block
            // carries the noPage extra info; the "no protection" block does not.
            _druckInf = new BT_DruckInfoErweitert("AbsichAlt")
            { VariantenNrInReport = (int)DruckPositionen.AbsicherungAlt, Abstand = BT_BausteinAbstand.GrößerAlsMittel10pt, ZusatzInfo = BT_BausteinZusatzInfo.noPage };
            // Each value added below pairs a report placeholder key with its text. The six keys
            // KBeitrag through KVSNR are always added, even when empty, so the report always finds
            // them.
            _werteListe = new List<BT_DruckVarWert>();

            // Fülle Werteliste
            if (_bestVertrag != null)
            {
                // The lifted comparison is false for both null and zero, so .Value is only read
                // for a positive amount. Zero or missing gives an empty value. The number uses the
                // current culture; for example 1234.5 prints as "1.234,50 EUR" under a German
                // culture. The getter is called twice, once to test and once to format.
                _werteListe.Add(_bestVertrag.GetBruttoNettoBeitragWert() > 0 ? new BT_DruckVarWert("KBeitrag", string.Format("{0} EUR", _bestVertrag.GetBruttoNettoBeitragWert().Value.ToString("#,##0.00"))) : new BT_DruckVarWert("KBeitrag", ""));
                // The payment frequency comes from the same premium object. A null premium leaves
                // KZahlweise empty rather than failing.
                BT_Beitrag tmpbrutto = _bestVertrag.GetBruttoNettoBeitrag();
                if (tmpbrutto != null) { _werteListe.Add(new BT_DruckVarWert("KZahlweise", BT_EnumToString.Zahlweise(tmpbrutto.Zahlungsweise))); }
                else { _werteListe.Add(new BT_DruckVarWert("KZahlweise", "")); }

                // The start date prints as two-digit day, two-digit month and four-digit year,
                // separated by dots. A missing date gives an empty value.
                _werteListe.Add(_bestVertrag.Beginn_DateTime.HasValue ? new BT_DruckVarWert("KBeginn", _bestVertrag.Beginn_DateTime.Value.ToString("dd.MM.yyyy")) : new BT_DruckVarWert("KBeginn", ""));
                // AblaufText is called once to test and again to fetch, so it is evaluated twice
                // when it is non-empty.
                _werteListe.Add(!string.IsNullOrEmpty(_bestVertrag.AblaufText()) ? new BT_DruckVarWert("KEnde", _bestVertrag.AblaufText()) : new BT_DruckVarWert("KEnde", ""));

                // Only an explicit true selects the fixed company literal. A false or null flag
                // falls through to the insurer's name.
                if (_bestVertrag.BeiEvradorDranetra.HasValue && _bestVertrag.BeiEvradorDranetra.Value)
                {
                    _werteListe.Add(new BT_DruckVarWert("KGesellschaft", "EVRIDEX"));
                }
                else
                {
                    // With neither the flag nor an insurer object, KGesellschaft is still added,
                    // with an empty value.
                    if (_bestVertrag.Versicherungsunternehmen != null)
                    {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", _bestVertrag.Versicherungsunternehmen.Name));
                    }
                    else
                    {
                        _werteListe.Add(new BT_DruckVarWert("KGesellschaft", ""));
                    }
                }

                // Both the number object and its policy number string are checked, so a present
                // object with an empty number still yields an empty KVSNR.
                if (_bestVertrag.Vertragsnummer != null && !string.IsNullOrEmpty(_bestVertrag.Vertragsnummer.Versicherungsscheinnummer))
                {
                    _werteListe.Add(new BT_DruckVarWert("KVSNR", _bestVertrag.Vertragsnummer.Versicherungsscheinnummer));
                }
                else { _werteListe.Add(new BT_DruckVarWert("KVSNR", "")); }


                // These builders collect the "am/ab/bis <date>" suffixes for survival, death and
                // disability benefits. Several matching benefit entries are appended one after
                // another with no separator.
                StringBuilder _erlebenSB = new StringBuilder();
                StringBuilder _tabBISSB = new StringBuilder();
                StringBuilder _kKSB = new StringBuilder();

                // A null Leistung list skips the loop, and null entries inside it are skipped too,
                // so all three suffixes stay empty in that case.
                if (_bestVertrag.Leistung != null)
                    foreach (BT_Leistungsbaustein _bestVertragLeistung in _bestVertrag.Leistung)
                    {
                        if (_bestVertragLeistung != null)
                        {
                            // Only entries with both a benefit type and a term date contribute. An
                            // entry missing either is ignored entirely.
                            if (_bestVertragLeistung.ArtID.HasValue && _bestVertragLeistung.Termin_DateTime.HasValue)
                            {
                                if (_bestVertragLeistung.ArtID.Value == BT_ST_Versorgungsart.Alter)
                                {
                                    // A one-off payout (Einmalig_6) is written as "am <date>". Any
                                    // other known payout frequency is written as "ab <date>". With
                                    // no payout frequency, the date is appended without a prefix.
                                    if (_bestVertragLeistung.Auszahlungsweise.HasValue && _bestVertragLeistung.Auszahlungsweise.Value == BT_ST_Zahlungsweise.Einmalig_6)
                                    { _erlebenSB.Append("am "); }
                                    else if (_bestVertragLeistung.Auszahlungsweise.HasValue) { _erlebenSB.Append("ab "); }
                                    // Termin_Datum is appended as is. Only Termin_DateTime was
                                    // checked above, so this text property is used for display.
                                    _erlebenSB.Append(_bestVertragLeistung.Termin_Datum);

                                }
                                // TAB            
                                if (_bestVertragLeistung.ArtID.Value == BT_ST_Versorgungsart.Tod)
                                {
                                    // Death benefits are bounded by their term, so the suffix
                                    // always reads "bis <date>".
                                    _tabBISSB.Append("bis ");
                                    _tabBISSB.Append(_bestVertragLeistung.Termin_Datum);
                                }

                                // KH
                                if (_bestVertragLeistung.ArtID.Value == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                                {
                                    // The disability suffix is built the same way as the death
                                    // suffix, from entries typed Berufsunfaehigkeit.
                                    _kKSB.Append("bis ");
                                    _kKSB.Append(_bestVertragLeistung.Termin_Datum);
                                }
                            }
                        }
                    }

                // Notiz
                if (!string.IsNullOrEmpty(_bestVertrag.Notiz))
                {
                    // An empty or null note adds no KNotiz value. Instead, the note rows are
                    // marked for deletion on the descriptor so the report drops them.
                    _werteListe.Add(new BT_DruckVarWert("KNotiz", _bestVertrag.Notiz));
                }
                else { _druckInf.AddDeleteZeile((int)DruckZeilenLoeschen.Absicherung_Alt_Notiz, 2); }

                // TAB                
                if (!string.IsNullOrEmpty(_bestVertrag.LeistungText(BT_ST_Versorgungsart.Tod, _bestVertrag.GewuenschteZahlungsweise)))
                {
                    // The presence test uses the contract's LeistungText without the trailing
                    // flag. The printed text comes from the extension helper with the flag set to
                    // true. If no dated death entry exists, bisTod is just "im Todesfall " with
                    // nothing after it.
                    _werteListe.Add(new BT_DruckVarWert("KTod", BT_DMErweiterung.LeistungText(_bestVertrag, BT_ST_Versorgungsart.Tod, _bestVertrag.GewuenschteZahlungsweise, true)));
                    _werteListe.Add(new BT_DruckVarWert("bisTod", "im Todesfall " + _tabBISSB));
                }
                else { _druckInf.AddDeleteZeile((int)DruckZeilenLoeschen.Absicherung_Alt_TOD, 2); }


                // KH                
                if (!string.IsNullOrEmpty(_bestVertrag.LeistungText(BT_ST_Versorgungsart.Berufsunfaehigkeit, _bestVertrag.GewuenschteZahlungsweise)))
                {
                    // The flagged disability text is checked for "monatlich", and "monatlich " is
                    // prefixed only when the word is missing. For example, "1.000 EUR" becomes
                    // "monatlich 1.000 EUR", while text already containing the word is kept
                    // unchanged. The text is built up to three times here.
                    _werteListe.Add(_bestVertrag.LeistungText(BT_ST_Versorgungsart.Berufsunfaehigkeit, _bestVertrag.GewuenschteZahlungsweise, true).Contains("monatlich") ? new BT_DruckVarWert("KBuz", _bestVertrag.LeistungText(BT_ST_Versorgungsart.Berufsunfaehigkeit, _bestVertrag.GewuenschteZahlungsweise, true)) : new BT_DruckVarWert("KBuz", "monatlich " + _bestVertrag.LeistungText(BT_ST_Versorgungsart.Berufsunfaehigkeit, _bestVertrag.GewuenschteZahlungsweise, true)));
                    // When no dated disability entry was found, bisBuz is just "bei
                    // Berufsunfähigkeit " with an empty suffix.
                    _werteListe.Add(new BT_DruckVarWert("bisBuz", "bei Berufsunfähigkeit " + _kKSB));
                }
           else { _druckInf.AddDeleteZeile((int)DruckZeilenLoeschen.Absicherung_Alt_Berufunfähigkeit, 2); }

                // Erleben
                if (!string.IsNullOrEmpty(_bestVertrag.LeistungText(BT_ST_Versorgungsart.Alter, _bestVertrag.GewuenschteZahlungsweise)))
                {
                    // The survival benefit uses the plain key "bis" for its suffix, unlike the
                    // bisTod and bisBuz keys of the other two sections.
                    _werteListe.Add(new BT_DruckVarWert("KAlter", _bestVertrag.LeistungText(BT_ST_Versorgungsart.Alter, _bestVertrag.GewuenschteZahlungsweise, true)));
                    _werteListe.Add(new BT_DruckVarWert("bis", "bei Erleben " + _erlebenSB));
                }
                else { _druckInf.AddDeleteZeile((int)DruckZeilenLoeschen.Absicherung_Alt_Leben, 2); }

            }
            else
            {
                // With no contract, a separate "no protection" block replaces the one created
                // above, and the value list is a fresh empty list. No rows are marked for deletion
                // here.
                _druckInf = new BT_DruckInfoErweitert("KeinAbsic") { VariantenNrInReport = (int)DruckPositionen.AbsicherungKeine, Abstand = BT_BausteinAbstand.GrößerAlsMittel10pt };
                _werteListe = new List<BT_DruckVarWert>();

            }
        }
        #endregion
        #region BT_AnalyseDruck basis Function
        /// <summary>
        /// Zugriff auf allgemeine formulare je RisikoID
        /// Formulare dienen als Informationsblacklet für jeden Vertrag
        /// </summary>
        /// <param name="_druckInf">Allgemeine Infos</param>
        /// <param name="_id">RisikoId zur unterscheidung</param>
        public void HoleAllgemeineInformation(out BT_DruckInfoErweitert _druckInf, BT_ST_RisikoSparte _id)
        {
            // Each listed risk line maps to exactly one report block, and all blocks use large
            // spacing. No value list is produced here, so these blocks are fixed text. The method
            // uses no instance state.
            switch (_id)
            {
                // The case labels are stacked, so liability with comprehensive, liability with
                // partial cover and liability alone all share the car block. The oldtimer, moped
                // and motorcycle groups below work the same way.
                case BT_ST_RisikoSparte.KFZHaftpflichtVollkasko:

                case BT_ST_RisikoSparte.KFZHaftpflichtTeilkasko:
                case BT_ST_RisikoSparte.KFZHaftpflicht:

                    _druckInf = new BT_DruckInfoErweitert("KFZ-Auto") { VariantenNrInReport = (int)DruckPositionen.KraftfahrzeugVertragAuto, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.OldtimerHaftpflicht:

                case BT_ST_RisikoSparte.OldtimerHaftpflichtVollkasko:
                case BT_ST_RisikoSparte.OldtimerHaftpflichtTeilkasko:
                    _druckInf = new BT_DruckInfoErweitert("KFZ-Oldie") { VariantenNrInReport = (int)DruckPositionen.KFZOldie, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.MopedHaftpflichtVollkasko:

                case BT_ST_RisikoSparte.MopedHaftpflichtTeilkasko:
                case BT_ST_RisikoSparte.MopedHaftpflicht:
                    _druckInf = new BT_DruckInfoErweitert("KFZ-Moped") { VariantenNrInReport = (int)DruckPositionen.KFZMoped, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.MotorradHaftpflichtVollkasko:

                case BT_ST_RisikoSparte.MotorradHaftpflichtTeilkasko:
                case BT_ST_RisikoSparte.MotorradHaftpflicht:
                    _druckInf = new BT_DruckInfoErweitert("KFZ-MRad") { VariantenNrInReport = (int)DruckPositionen.KFZMrad, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.DienstHaftpflicht:
                    _druckInf = new BT_DruckInfoErweitert("DienstH") { VariantenNrInReport = (int)DruckPositionen.DienstHaftpflicht, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.GewaesserschadenHaftpflicht:
                    _druckInf = new BT_DruckInfoErweitert("Oeltank") { VariantenNrInReport = (int)DruckPositionen.Oeltank, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.HaushaltGlas:
                    _druckInf = new BT_DruckInfoErweitert("Glas") { VariantenNrInReport = (int)DruckPositionen.Glasversicherung, Abstand = BT_BausteinAbstand.Gross };
                    break;

                case BT_ST_RisikoSparte.Hausrat:
                    _druckInf = new BT_DruckInfoErweitert("Hausrat") { VariantenNrInReport = (int)DruckPositionen.Hausrat, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.HausundGrundbesitzerHaftpflicht:
                    _druckInf = new BT_DruckInfoErweitert("HausGrund") { VariantenNrInReport = (int)DruckPositionen.HausratgrundV, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.VermoegensschadenHaftpflicht:
                    _druckInf = new BT_DruckInfoErweitert("VermHaft") { VariantenNrInReport = (int)DruckPositionen.VermHaft, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.JagdHaftpflicht:
                    _druckInf = new BT_DruckInfoErweitert("JagdHaft") { VariantenNrInReport = (int)DruckPositionen.JagdHaft, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.PferdeTransport:
                    _druckInf = new BT_DruckInfoErweitert("Pferde") { VariantenNrInReport = (int)DruckPositionen.Pferde, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.PrivatHaftpflicht:
                    _druckInf = new BT_DruckInfoErweitert("Haftpflic") { VariantenNrInReport = (int)DruckPositionen.Privhaft, Abstand = BT_BausteinAbstand.Gross };
                    break;
                // All four legal-protection variants fall through to one shared block.
                case BT_ST_RisikoSparte.Rechtschutz:

                case BT_ST_RisikoSparte.RechtsschutzVerkehr:
                case BT_ST_RisikoSparte.RechtsschutzPrivat:
                case BT_ST_RisikoSparte.RechtsschutzSelbststaendige:
                    _druckInf = new BT_DruckInfoErweitert("Rechtssch") { VariantenNrInReport = (int)DruckPositionen.Rechtsschutz, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.TierhalterHaftpflicht:
                    _druckInf = new BT_DruckInfoErweitert("TierHaft") { VariantenNrInReport = (int)DruckPositionen.TierhaftV, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.Pferdehalter:
                    _druckInf = new BT_DruckInfoErweitert("PferdHaft") { VariantenNrInReport = (int)DruckPositionen.Pferdehaft, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.WassersportHaftpflicht:
                    _druckInf = new BT_DruckInfoErweitert("Wasserspo") { VariantenNrInReport = (int)DruckPositionen.Wassersp, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.WassersportKasko:
                    _druckInf = new BT_DruckInfoErweitert("WasserK") { VariantenNrInReport = (int)DruckPositionen.Wasserkasko, Abstand = BT_BausteinAbstand.Gross };
                    break;

                case BT_ST_RisikoSparte.Wohngebaeude:
                    _druckInf = new BT_DruckInfoErweitert("Wohngeb") { VariantenNrInReport = (int)DruckPositionen.Wohngeb, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.BauherrenHaftpflicht:
                    _druckInf = new BT_DruckInfoErweitert("Bauherren") { VariantenNrInReport = (int)DruckPositionen.Bauherren, Abstand = BT_BausteinAbstand.Gross };
                    break;

                case BT_ST_RisikoSparte.SchmuckPelz:
                    _druckInf = new BT_DruckInfoErweitert("Schmuck") { VariantenNrInReport = (int)DruckPositionen.Schmuck, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.Reisegepaeck:
                    _druckInf = new BT_DruckInfoErweitert("Gepaeck") { VariantenNrInReport = (int)DruckPositionen.Gepaeck, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.Musikinstrumente:
                    _druckInf = new BT_DruckInfoErweitert("Musik") { VariantenNrInReport = (int)DruckPositionen.Musikinst, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.GebaeudeGlas:
                    _druckInf = new BT_DruckInfoErweitert("GebGlas") { VariantenNrInReport = (int)DruckPositionen.Gebaeudeglas, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.RohbauFeuerschutz:
                    _druckInf = new BT_DruckInfoErweitert("FeuerRoh") { VariantenNrInReport = (int)DruckPositionen.Feuerroh, Abstand = BT_BausteinAbstand.Gross };
                    break;
                case BT_ST_RisikoSparte.Bauleistung:
                    _druckInf = new BT_DruckInfoErweitert("Bauleist") { VariantenNrInReport = (int)DruckPositionen.Bauleist, Abstand = BT_BausteinAbstand.Gross };
                    break;
                default:
                    // Any risk line not listed above returns null, so callers must check the
                    // result before using it.
                    _druckInf = null;
                    break;
            }
        }
        #endregion

    }
}
