/*
 * Builds a gross premium for each BT_Tarif under a BT_KrankenProdukt in every sales product, and
 * appends it to that tariff's premium list. GenTarifBrutto first sets a base amount. For the KVK
 * and KVT tariffs it reads the base from the rate tables through GetBeitraege, HolePartner and
 * BerechneAlter. For other tariffs it copies the first positive type 04 premium. It then walks the
 * tariff's conditions to apply discounts, statutory surcharges and deductions, and risk
 * surcharges, and writes a percentage risk surcharge computed from the tables back to the tariff
 * as a currency condition.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL;
using SYRIVO.Net.DM.Bipro.Leben;

using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt;
using System.Data.SqlClient;
using System.Data;
using System.Transactions;

namespace SYRIVO.Net.BL.Kranken
{
    /// <summary>
    /// Beginn der Klasse mandatory
    /// </summary>
    public partial class BT_Kranken : BT_KrankenBasis
    {
        /// <summary>
        /// Beginn der Methode mandatory
        /// Ende der Methode mandatory
        /// </summary>
        protected void GenTarifBrutto()
        {
            // Divisor that turns a percentage condition value into a fraction; for example a 25
            // percent surcharge on 90 gives 90 * 25 / 100 = 22.50.
            int i_anteil_aenderung = 100;
            foreach (BT_Verkaufsprodukt _vkp in Verkaufsproduktlist)
            {
                foreach (BT_Produkt _p in _vkp.Produkt)
                {
                    // Only products that are BT_KrankenProdukt are processed; other products are
                    // skipped, as are elementary products that are not BT_Tarif below.
                    BT_KrankenProdukt _prt = _p as BT_KrankenProdukt;

                    if (_prt != null)
                    {
                        foreach (BT_Elementarprodukt _ep in _p.Elementarprodukt)
                        {
                            BT_Tarif _of = _ep as BT_Tarif;

                            if (_of != null)
                            {
                                // The premium starts at 0 euros yearly. If nothing below sets it,
                                // a zero amount is still added to the tariff.
                                BT_Beitrag _of_beitrag = new BT_Beitrag()
                                {
                                    ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                                    Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                                    Betrag = 0m,
                                    Zahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1
                                };

                                // If the tariff has no existing premiums this loop does nothing,
                                // so even a KVK or KVT tariff keeps 0 as its base before the
                                // conditions are applied. For KVK and KVT the table amount is
                                // recomputed for each existing premium with no break, and only the
                                // payment mode depends on which premium is current.
                                foreach (BT_Beitrag _bt in _of.Beitrag)
                                {
                                    if (_of.TarifID == BT_Tarif.KV_TARIFE.KVK.ToString() || _of.TarifID == BT_Tarif.KV_TARIFE.KVT.ToString())
                                    {
                                        decimal drabatt = 0m;
                                        decimal risiko = 0m;
                                        // The first Beitragsvorteil deduction becomes drabatt and
                                        // the first percentage risk surcharge becomes risiko; a
                                        // missing condition or a null value leaves each at 0.
                                        if (_of.Kondition.Any(_kondition => _kondition.ArtID == BT_EnumKonditionBasis.Beitragsvorteil && _kondition.KategorieID == BT_EnumKategorieIDBasis.Abschlag))
                                            drabatt = _of.Kondition.FirstOrDefault(_kondition => _kondition.ArtID == BT_EnumKonditionBasis.Beitragsvorteil && _kondition.KategorieID == BT_EnumKategorieIDBasis.Abschlag).Wert ?? 0m;
                                        if (_of.Kondition.Any(_kon => _kon.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && _kon.KategorieID == BT_EnumKategorieIDBasis.Zuschlag && _kon.Werteinheit == BT_ST_Werteinheit.Prozent_10))
                                            risiko = _of.Kondition.FirstOrDefault(_kon => _kon.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && _kon.KategorieID == BT_EnumKategorieIDBasis.Zuschlag && _kon.Werteinheit == BT_ST_Werteinheit.Prozent_10).Wert ?? 0m;

                                        // Age and sex come from the first insured person only, and
                                        // the age is taken at the tariff's start date.
                                        BT_Person _person_temp = HolePartner(_prt.VersichertePerson[0].PartnerID) as BT_Person;
                                        int _alter = BerechneAlter(_person_temp.Geburtsdatum_DateTime, _of.Beginn_DateTime, _of.TarifID);
                                        BT_BTRG _btrg = GetBeitraege();
                                        // Sex is keyed 1 for weiblich and 0 otherwise, as the tables (M/F).
                                        // Berechnungsgrundlage _0 maps to no discount, _1 to
                                        // discount, and any other value to mixed.
                                        int _geschlecht = _person_temp.Geschlecht.Value == BT_ST_Geschlecht.Weiblich_2 ? 1 : 0;
                                        BT_BTRG.Rabatt _rbt = _of.Berechnungsgrundlage == BT_ST_Berechnungsgrundlage.Einzel_0 ? BT_BTRG.Rabatt.Einzel : (_of.Berechnungsgrundlage == BT_ST_Berechnungsgrundlage.Gruppe_1 ? BT_BTRG.Rabatt.Gruppen : BT_BTRG.Rabatt.Mitarbeiter);
                                        decimal wert = Convert.ToDecimal(_btrg.Beitrag(_of.TarifID, _geschlecht, _alter, _rbt, true, null, "GrundBeitragPlus"));

                                        // A table value of 0 or less leaves the base amount as it
                                        // was.
                                        if (wert > 0)
                                        {
                                            decimal plusfaktor = Convert.ToDecimal(_btrg.Beitrag(_of.TarifID, _geschlecht, _alter, _rbt, true, null, "Plusfaktor"));
                                            // The discount is subtracted before the plus factor is
                                            // applied, and the risk percentage scales only the
                                            // plus factor part. Example: wert 100, drabatt 10,
                                            // plusfaktor 0.2, risiko 25 gives 90 * (1 + 0.2 *
                                            // 1.25) = 112.50, rounded to cents with midpoints away
                                            // from zero.
                                            _of_beitrag.Betrag = decimal.Round((wert - drabatt) * (1 + plusfaktor * (1 + risiko / 100)), 2, MidpointRounding.AwayFromZero);

                                            // The payment mode is taken over only from a type 04
                                            // premium; otherwise it stays yearly.
                                            if (_bt.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04)
                                                _of_beitrag.Zahlungsweise = _bt.Zahlungsweise;
                                        }
                                    }
                                    else if (_bt.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04 && _bt.Betrag != null && _bt.Betrag > 0)
                                    {
                                        // For other tariffs the first type 04 premium with a
                                        // positive amount sets the base and its payment mode, and
                                        // the loop stops there; without such a premium the base
                                        // stays 0.
                                        _of_beitrag.Betrag = _bt.Betrag;
                                        _of_beitrag.Zahlungsweise = _bt.Zahlungsweise;
                                        break;
                                    }
                                }

                                // Holds the currency condition created for a percentage risk
                                // surcharge; if several such conditions exist, only the last one
                                // created is kept.
                                BT_Kondition _gzabk = null;
                                // Conditions without a value are skipped, so the sums below never
                                // see a null Wert. Conditions are applied in collection order,
                                // which matters for the percentage case when the table value is 0.
                                foreach (BT_Kondition _of_kon in _of.Kondition.Where(_kond => _kond.Wert != null))
                                {
                                    if (_of_kon.ArtID == BT_EnumKonditionBasis.Beitragsvorteil && _of_kon.KategorieID == BT_EnumKategorieIDBasis.Abschlag)
                                    {
                                        // For KVK and KVT the discount was already taken out in
                                        // the table formula above, so it is subtracted here only
                                        // for other tariffs.
                                        if (_of.TarifID != BT_Tarif.KV_TARIFE.KVK.ToString() && _of.TarifID != BT_Tarif.KV_TARIFE.KVT.ToString())
                                            _of_beitrag.Betrag -= _of_kon.Wert;
                                    }

                                    // Statutory surcharges and deductions are added or subtracted
                                    // as flat amounts, whatever their unit.
                                    if (_of_kon.KategorieID == BT_EnumKategorieIDBasis.Zuschlag && _of_kon.ArtID == BT_EnumKonditionBasis.GesetzlicherZuAbschlag)
                                        _of_beitrag.Betrag += _of_kon.Wert;
                                    else if (_of_kon.KategorieID == BT_EnumKategorieIDBasis.Abschlag && _of_kon.ArtID == BT_EnumKonditionBasis.GesetzlicherZuAbschlag)
                                        _of_beitrag.Betrag -= _of_kon.Wert;
                                    else if (_of_kon.KategorieID == BT_EnumKategorieIDBasis.Zuschlag && _of_kon.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag)
                                    {
                                        // The table value, age, sex and discount are looked up
                                        // again here because the values from the premium loop
                                        // exist only inside that loop and only for KVK and KVT.
                                        BT_BTRG _btrg = GetBeitraege();
                                        BT_Person _person_temp = HolePartner(_prt.VersichertePerson[0].PartnerID) as BT_Person;
                                        int _alter = BerechneAlter(_person_temp.Geburtsdatum_DateTime, _of.Beginn_DateTime, _of.TarifID);
                                        // A missing sex is treated like maennlich here, and a
                                        // missing Berechnungsgrundlage like _0.
                                        int _geschlecht = _person_temp.Geschlecht == null ? 0 : _person_temp.Geschlecht == BT_ST_Geschlecht.Weiblich_2 ? 1 : 0;
                                        BT_BTRG.Rabatt _rbt = _of.Berechnungsgrundlage == null ? BT_BTRG.Rabatt.Einzel : (_of.Berechnungsgrundlage == BT_ST_Berechnungsgrundlage.Einzel_0 ? BT_BTRG.Rabatt.Einzel : (_of.Berechnungsgrundlage == BT_ST_Berechnungsgrundlage.Gruppe_1 ? BT_BTRG.Rabatt.Gruppen : BT_BTRG.Rabatt.Mitarbeiter));
                                        decimal wert = Convert.ToDecimal(_btrg.Beitrag(_of.TarifID, _geschlecht, _alter, _rbt, true, null, "GrundBeitragPlus"));

                                        decimal _drabatt = 0m;
                                        if (_of.Kondition.Any(_kon => _kon.ArtID == BT_EnumKonditionBasis.Beitragsvorteil && _kon.KategorieID == BT_EnumKategorieIDBasis.Abschlag))
                                            _drabatt = _of.Kondition.FirstOrDefault(_kon => _kon.ArtID == BT_EnumKonditionBasis.Beitragsvorteil && _kon.KategorieID == BT_EnumKategorieIDBasis.Abschlag).Wert ?? 0m;
                                        decimal _berechnungsbetrag;

                                        if (wert > 0)
                                        {
                                            // A percentage is applied to the table value less the
                                            // discount; any other unit is added as a flat amount.
                                            if (_of_kon.Werteinheit == BT_ST_Werteinheit.Prozent_10)
                                            {
                                                _berechnungsbetrag = wert - _drabatt;
                                                // decimal.Round with only a digit count rounds
                                                // midpoints to even, unlike the away-from-zero
                                                // rounding used for the base. Example: wert 100,
                                                // discount 10 and 25 percent add 22.50.
                                                _of_beitrag.Betrag += decimal.Round(Convert.ToDecimal((_berechnungsbetrag * _of_kon.Wert) / i_anteil_aenderung), 2);

                                                // The surcharge is also recorded as a
                                                // currency-valued risk condition with the same
                                                // amount, so the tariff carries the euro figure next
                                                // to the percentage.
                                                _gzabk = new BT_Kondition()
                                                {
                                                    ArtID = BT_EnumKonditionBasis.RisikoZuAbschlag,
                                                    KategorieID = BT_EnumKategorieIDBasis.Zuschlag,
                                                    Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
                                                    Wert = decimal.Round(Convert.ToDecimal(((wert - _drabatt) * _of_kon.Wert) / i_anteil_aenderung), 2),
                                                    Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
                                                };
                                            }
                                            else
                                                _of_beitrag.Betrag += _of_kon.Wert;
                                        }
                                        else
                                        {
                                            // Without a positive table value the percentage is
                                            // applied to the amount built up so far, less the
                                            // discount, so the result depends on which conditions
                                            // came earlier.
                                            if (_of_kon.Werteinheit == BT_ST_Werteinheit.Prozent_10)
                                            {
                                                _of_beitrag.Betrag += decimal.Round(Convert.ToDecimal(((_of_beitrag.Betrag - _drabatt) * _of_kon.Wert) / i_anteil_aenderung), 2);
                                            }
                                            else _of_beitrag.Betrag += _of_kon.Wert;
                                        }
                                    }
                                }

                                // The new condition is added only after the loop, which keeps the
                                // condition collection unchanged while it is being enumerated.
                                if (_gzabk != null)
                                    _of.Kondition.Add(_gzabk);
                                // The new premium is appended next to the existing premiums
                                // instead of replacing them.
                                _of.Beitrag.Add(_of_beitrag);
                            }
                        }
                    }
                }
            }
        }
    }
}
