/*
 * Builds print blocks for a savings-after-sabbatical table and for a plain tariff summary,
 * appending each to the shared m_variantenListe, whose order is the print order. The sabbatical
 * method adds a group header, a first table header and then one row per full year between the end
 * of the sabbatical and the end date. Each row pulls its values from the first net history in
 * AnalyseDaten, from the lookup helpers of the base class, or from the insured person's income.
 * The tariff-name and total-interest variables are filled in the same way in both methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : SYRIVO.Net.BL.BavBasis.BT_BavBasis
    {

        /// <summary>
        /// Prints nothing unless the account has a savings block, the sabbatical has a period,
        /// contributions are still collected after the sabbatical starts, and a retirement or
        /// disruption withdrawal is given.
        /// </summary>
        private void LiefereBausteinBT000_V4_AnsparenNachSabbatical(BT_Produkt _prod, BT_GeplanteEntnahme _sabbatical, BT_GeplanteEntnahme _ruhestand, BT_GeplanteEntnahme _stoerfall)
        {
            BT_Ansparbaustein _ansparbaustein = null;
            // The first savings block of the value account is the only one used.
            if (BavProdukt().BAV != null && BavProdukt().BAV.Wertkonto != null && BavProdukt().BAV.Wertkonto.Ansparbaustein.Count > 0)
            {
                _ansparbaustein = BavProdukt().BAV.Wertkonto.Ansparbaustein.FirstOrDefault();
            }

            if (_ansparbaustein != null && _sabbatical.Zeitraum != null)
            {
                // Rows are printed only if contributions continue past the start of the
                // sabbatical.
                if (_ansparbaustein.Beitrag.Erhebung.Bis_DateTime > _sabbatical.Zeitraum.Von_DateTime)
                {
                    if (_ruhestand != null || _stoerfall != null)
                    {
                        // Sabbatical Kontrolle
                        BT_List<BT_Verlaufseintrag> _verlauf = AnalyseDaten.NettoVerlauf.First().Verlaufseintrag;

                        // Opens the group; this header goes into the list before the first row.
                        BT_DruckInfo _hgBausteinInfo = new BT_DruckInfo("0_V4a");
                        _hgBausteinInfo.VariantenNrInReport = 650;
                        _hgBausteinInfo.ErsterBausteinInGruppe = true;
                        _hgBausteinInfo.AnGruppeAnhaengen = true;

                        _hgBausteinInfo.VariablenListe.Add(new BT_DruckVarWert("waehrend", "während der sich an das Sabbatical anschließenden Einzahlungsphase"));
                        m_variantenListe.Add(_hgBausteinInfo);
                        // This header is kept out of the list and only attached to each later row
                        // as TabellenKopf, so the table head repeats on following pages.
                        BT_DruckInfo _kopfBausteinInfo = new BT_DruckInfo("0_V4.1c");
                        _kopfBausteinInfo.VariantenNrInReport = 653;
                        _kopfBausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Tarif", HVTarifBez(_prod)));
                        _kopfBausteinInfo.VariablenListe.Add(new BT_DruckVarWert("GesZins", (Gesamtzins().GetValueOrDefault(0)).ToString("N2")));

                        BT_DruckInfo _bausteinInfo = new BT_DruckInfo("0_V4.1c");
                        // Added to the list right after the group header, so it heads the first
                        // page of rows.
                        _bausteinInfo.VariantenNrInReport = 653; // Gleiche Layout wie auf der 1. Seite
                        _bausteinInfo.AnGruppeAnhaengen = true;
                        _bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Tarif", HVTarifBez(_prod)));
                        _bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("GesZins", (Gesamtzins().GetValueOrDefault(0)).ToString("N2")));
                        m_variantenListe.Add(_bausteinInfo);


                        Int32 _renBeg = 0;
                        Int32 _monatRenBeg = 0;
                        DateTime? _ende;
                        // The disruption start takes precedence over the retirement start as the
                        // end of the payment phase.
                        if (_stoerfall != null)
                        {
                            _ende = _stoerfall.Zeitraum.Von_DateTime;
                        }
                        else if (_ruhestand != null)
                        {
                            _ende = _ruhestand.Zeitraum.Von_DateTime;
                        }
                        else
                        {
                            BT_Produktbaustein _hv = _prod.GetHauptVersicherung();
                            _ende = _hv.Beitrag.FirstOrDefault(_btrg => _btrg.Dauer != null && _btrg.ArtID != BT_EnumBeitragErweitert.Folgebeitrag && _btrg.ArtID != BT_EnumBeitragErweitert.Anfangsbeitrag && _btrg.Dauer.LaufzeitJahre != null).Ablauf_DateTime;
                        }
                        // Yields the whole years and leftover months between the end date and the
                        // end of the sabbatical.
                        berechneRenBeg(_ende, _sabbatical.Zeitraum.Bis_DateTime, out _renBeg, out _monatRenBeg);


                        // Converts to total months and floors to whole years, so 5 years and 7
                        // months give 67 / 12 = 5 rows.
                        Int32 _anzJahre = (_renBeg * 12 + _monatRenBeg) / 12;
                        berechneRenBeg(_sabbatical.Zeitraum.Bis_DateTime, _prod.GetHauptVersicherung().Beginn_DateTime, out _renBeg, out _monatRenBeg);

                        DateTime _start;


                        for (Int32 i = 0; i < _anzJahre; i++)
                        {
                            _bausteinInfo = new BT_DruckInfo("0_V4.1d");
                            _bausteinInfo.VariantenNrInReport = 654;
                            _bausteinInfo.Abstand = BT_BausteinAbstand.NachBaustein;
                            // First day of the main insurance's start month in the sabbatical's
                            // end year, moved one year on if that month has already been reached;
                            // for a sabbatical ending in month 9 and a start in month 4, rows
                            // begin in month 4 of the next year.
                            _start = new DateTime(_sabbatical.Zeitraum.Bis_DateTime.Value.Year, _prod.GetHauptVersicherung().Beginn_DateTime.Value.Month, 1);
                            if (_sabbatical.Zeitraum.Bis_DateTime.Value.Month >= _prod.GetHauptVersicherung().Beginn_DateTime.Value.Month)
                            {
                                _start = _start.AddYears(1);
                            }
                            // Row i looks up the date at which the total surrender value applies,
                            // counting i from _start.
                            _bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Datum", SucheTerminZuBetrag(_prod, i, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Rechnungszins, _start)));

                            // Yearly lookup date; it is moved back a year when its month falls
                            // before the start month of the elementary product.
                            DateTime _ersterLetzterTermin = _start.AddYears(i);
                            if (_ersterLetzterTermin.Month < BavElementarProdukt().Beginn_DateTime.Value.Month)
                            {
                                _ersterLetzterTermin = _ersterLetzterTermin.AddYears(-1);
                            }
                            // Needs an exact match on the history date; without one, the first
                            // income entry of the insured person is printed, or an empty text.
                            BT_Verlaufseintrag _gehaltMonat = _verlauf.Where(_verlauf2 => _verlauf2.Termin_DateTime == _ersterLetzterTermin).FirstOrDefault(); ;
                            if (_gehaltMonat != null)
                            {
                                _bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Gehalt", _gehaltMonat.Bruttoeinkommen.GetValueOrDefault(0).ToString("N2") + " EUR"));
                            }
                            else
                            {
                                _bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Gehalt", (_vp.Einkommen != null && _vp.Einkommen.FirstOrDefault() != null ? _vp.Einkommen.FirstOrDefault().Bruttomonatseinkommen.GetValueOrDefault(0).ToString("N2") + " EUR" : "")));
                            }

                            // Sum of payments up to the row date, 0 when the lookup returns no
                            // value.
                            Decimal _sumW = SucheBetragDecimal(_prod, BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151, null, _ersterLetzterTermin).GetValueOrDefault(0);
                            _bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("SummeW", _sumW.ToString("N2") + " EUR"));

                            // Gesamtwert am Jahresende
                            Decimal _gesW = SucheBetragDecimalMonatsweise(_prod, i * 12, BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8, BT_ST_Szenario.Rechnungszins, _start).GetValueOrDefault();
                            _bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("GesW", _gesW.ToString("N2") + " EUR"));


                            // The first row is joined to the group and closes it; each later row
                            // carries the stored table header instead.
                            if (i == 0)
                            {
                                _bausteinInfo.AnGruppeAnhaengen = true;
                                _bausteinInfo.LetzterBausteinInGruppe = true;
                            }
                            else
                            {
                                _bausteinInfo.TabellenKopf = _kopfBausteinInfo;
                            }
                            // This test does not depend on i, so either every row is added or
                            // none.
                            if (_ansparbaustein.Beitrag.Erhebung.Bis_DateTime >= _ende)
                            {
                                m_variantenListe.Add(_bausteinInfo);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Adds one block, variant 700, with the tariff name and the total interest rate as two
        /// decimals, 0 when no rate is present.
        /// </summary>
        private void LiefereBausteinBT000_V5(BT_Produkt _prod)
        {
            BT_DruckInfo _bausteinInfo;

            _bausteinInfo = new BT_DruckInfo("0_V5");
            _bausteinInfo.VariantenNrInReport = 700;
            _bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("Tarif", HVTarifBez(_prod)));
            _bausteinInfo.VariablenListe.Add(new BT_DruckVarWert("GesZins", (Gesamtzins().GetValueOrDefault(0)).ToString("N2")));

            m_variantenListe.Add(_bausteinInfo);

            return;


        }



    }
}
