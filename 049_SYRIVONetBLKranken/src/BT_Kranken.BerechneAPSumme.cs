/*
 * Computes the Lebenswert and APSumme of health products and their tariffs, fills yearly
 * historical contribution entries for a tariff comparison, and adds a yearly tax-deductible amount
 * to each sales product as a special condition. berechneAPSumme reads the first sales product of
 * base.TAA and passes each health product to berechneLebenssummeinProdukt and
 * berechneAPsummeinProdukt. Those two methods write values onto each tariff and return unrounded
 * product totals. The tariff ID picks the calculation: the care and dental IDs, AKE/AKF, and all
 * other tariffs are each handled differently, and fixed-amount tariffs are left out of both sums.
 * BerechnungSteuerlichAbsetzbarenBetrag works on Verkaufsproduktlist and takes contribution shares
 * from the BT_BTRG object returned by GetBeitraege.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Allgemein;

using BT_ST_Zahlungsweise = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise;


namespace SYRIVO.Net.BL.Kranken
{
    public partial class BT_Kranken : BT_KrankenBasis
    {
        #region[Methoden]

        /// <summary>
        /// Hilfsmethode um für Tarifierung eines Krankenprodukts die entsprechenden Beitragsentwicklungen einzufügen
        /// </summary>
        private void BeitragsentwicklungHilfsmethode(BT_List<BT_Beitrag> _listeBeitraege, Dictionary<string, BT_BTRG.Beitragsentwicklung> _tarife, BT_Beitragsentwicklung _beitragsentwicklung, int _endjahr)
        {
            // For an end year N the window runs from N-10 to N inclusive, which is eleven years.
            int _jahr = _endjahr - 10;
            int counter = 0;

            foreach (var _tarif in _tarife)
            {

                counter++;
                // A trailing "U" is dropped from the tariff ID for the display string, so "XYZU"
                // appears as "XYZ"; IDs without it are used unchanged.
                string _summarytarif = _tarif.Value.TarifID.Substring(_tarif.Value.TarifID.Length - 1, 1) == "U" ? _tarif.Value.TarifID.Substring(0, (_tarif.Value.TarifID.Length - 1)) : _tarif.Value.TarifID;
                // Tariffs are joined with ", ", and the counter leaves the separator off after the
                // last one; the text is appended, so any existing Tarifstring content stays in
                // front.
                _beitragsentwicklung.Tarifstring += counter < _tarife.Count ? (_summarytarif + ", ") : _summarytarif;
                // The start year is reset for every tariff and moved forward to the introduction
                // year when the tariff is newer, so no years before its introduction are produced.
                _jahr = _endjahr - 10;
                if (_tarif.Value.EinfuehrungsDatum.Year > _jahr)
                    _jahr = _tarif.Value.EinfuehrungsDatum.Year;


                while (_jahr <= _endjahr)
                {

                    // The base amount is the Betrag of the first Nettobeitrag_ZuZahlender_02
                    // entry, or 0 when there is none; a null Betrag keeps the yearly value null
                    // through the addition below.
                    decimal? _betrag = _listeBeitraege.Any(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02) ?
                                          _listeBeitraege.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02) == null ? 0 :
                                          _listeBeitraege.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02).Betrag : 0;

                    // The year's rate is the value of the first EntBeitrag entry dated in that
                    // year; without one, the default 0 is taken and the backward search below
                    // starts. Example: with a positive entry only for year N-3, year N steps back
                    // through N-1 and N-2 to N-3 and uses that value. The search stops at the
                    // first positive amount, or when no entry at or before the year remains, which
                    // leaves 0.
                    decimal _betragTarif = _tarif.Value.EntBeitrag.FirstOrDefault(_eintrag => _eintrag.Key.Year == _jahr).Value;



                    //Ist dieser Eintrag 0? Dann muss im letzten verfügbaren Eintrag gesucht werden
                    for (int i = _jahr; (_betragTarif <= 0) && _tarif.Value.EntBeitrag.Count > 0 && _tarif.Value.EntBeitrag.Any(_eintrag => _eintrag.Key.Year <= i); _betragTarif = _tarif.Value.EntBeitrag.FirstOrDefault(_eintrag => _eintrag.Key.Year == i).Value)
                    {
                        i--;
                    }



                    // With a positive Tagegeld the rate is multiplied by Tagegeld / 10 and rounded
                    // to two decimals, e.g. 2.50 at Tagegeld 40 gives 10.00.
                    if (_tarif.Value.Tagegeld > 0)
                        _betragTarif = Math.Round((_betragTarif * _tarif.Value.Tagegeld) / 10, 2);

                    // The yearly value is the net base amount plus this tariff's amount for the
                    // year.
                    _betrag = _betrag + _betragTarif;

                    // If both a Nettobeitrag_ZuZahlender_02 entry and a HistorischerBeitrag entry
                    // exist, the first historical entry is overwritten, so each year replaces the
                    // previous amount in it. Otherwise a new entry is appended for each year, with
                    // an Erhebung period from 1 January to 31 December of that year.
                    if (_listeBeitraege.Any(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02) &&
                        _listeBeitraege.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragErweitert.HistorischerBeitrag) != null)
                        _listeBeitraege.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragErweitert.HistorischerBeitrag).Betrag = _betrag;
                    else
                        _listeBeitraege.Add(new BT_Beitrag()
                        {
                            ArtID = BT_EnumBeitragErweitert.HistorischerBeitrag,
                            Betrag = _betrag,
                            Erhebung = new BT_Zeitraum()
                            {
                                Von_DateTime = new DateTime(_jahr, 1, 1),
                                Bis_DateTime = new DateTime(_jahr, 12, 31)
                            }
                        });

                    _jahr++;
                }
            }
        }
        /// <summary>
        /// Berechnet die APSumme aller Bausteine in der gesamten AP
        /// </summary>
        protected void berechneAPSumme()
        {
            // Only the first sales product of base.TAA is evaluated.
            BT_Verkaufsprodukt _aP = base.TAA.Verkaufsprodukt.FirstOrDefault();
            IEnumerable<BT_KrankenProdukt> _krankenprodukte = _aP.Produkt.OfType<BT_KrankenProdukt>();

            // The totals are summed from unrounded product values and rounded once at the end, so
            // rounding differences per product do not add up. Each product still receives its own
            // value rounded to two decimals.
            decimal lebenssumme = 0, apsumme = 0;

            //Summary Tarife haben keine APSumme
            if (_krankenprodukte.Any(_prod => _prod.WeitereBerechnungsgrundlage == BT_ST_WeitereBerechnungsgrundlage.SummaryTarif))
                return;

            foreach (BT_KrankenProdukt _krankenprodukt in _krankenprodukte)
            {
                decimal _lebsumprod = berechneLebenssummeinProdukt(_krankenprodukt);
                decimal _apsumprod = berechneAPsummeinProdukt(_krankenprodukt);

                _krankenprodukt.Lebenswert = Math.Round(_lebsumprod, 2);
                _krankenprodukt.APSumme = Math.Round(_apsumprod, 2);

                apsumme += _apsumprod;
                lebenssumme += _lebsumprod;
            }

            // A total of zero or less leaves the sales product's existing Lebenswert, and likewise
            // its APSumme below, unchanged.
            if (lebenssumme > 0)
                _aP.Lebenswert = Convert.ToDecimal(Math.Round(lebenssumme, 2));

            if (apsumme > 0)
                _aP.APSumme = Convert.ToDecimal(Math.Round(apsumme, 2));
        }
        /// <summary>
        /// Berechnet den Gesamtwert in einem Krankenprodukt aller enthaltenen Tarife
        /// </summary>
        private decimal berechneLebenssummeinProdukt(BT_KrankenProdukt _krankenProdukt)
        {
            decimal summe = 0;

            foreach (BT_Tarif _kranken in _krankenProdukt.Elementarprodukt.OfType<BT_Tarif>())
            {
                // Fixed-amount tariffs get no Lebenswert here and add nothing to the sum.
                if (_kranken.Berechnungsgrundlage != BT_ST_Berechnungsgrundlage.Festbetrag)
                {
                    //Nicht-EVs sind steuerfrei, daher
                    decimal _beitrag = _kranken.GetBeitragWert(BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04);

                    // These six IDs form the group the comments below call Zahnzusatz EV and
                    // Pflege Bahr. A tariff in this group is skipped entirely, Lebenswert
                    // included, when the first insured person does not resolve to a BT_Person.
                    if (_kranken.TarifID == BT_Tarif.KV_TARIFE.PVN.ToString() ||
                        _kranken.TarifID == "PVN1" ||
                        _kranken.TarifID == BT_Tarif.KV_TARIFE.PVB.ToString() ||
                        _kranken.TarifID == "PVB1" ||
                        _kranken.TarifID == BT_Tarif.KV_TARIFE.BET.ToString() ||
                        _kranken.TarifID == BT_Tarif.KV_TARIFE.EZZ.ToString())
                    {

                        //Gemäß einer internen Umfrage ist die ReferenzPerson die erste, der im Tarif genannten Personen
                        BT_Person personZZ = base.TAA.GetPartner(_krankenProdukt.VersichertePerson.FirstOrDefault()) as BT_Person;

                        //Lebenssumme Zahnzusatz EV ist Beitrag * 1000 / 17,5
                        //Lebenssumme Pflege Bahr ist Beitrag * 1000 / 17,5
                        if (personZZ == null)
                            continue;

                        // Example: a contribution of 35 gives 35 * 1000 / 17.5 = 2000. Negative
                        // results are replaced by 0, unlike in the two other branches.
                        decimal lebenssumme = _beitrag * 1000m / 17.5m;
                        decimal _lebenssumme = 0; _lebenssumme = lebenssumme > 0 ? lebenssumme : 0;

                        _kranken.Lebenswert = _lebenssumme;
                        summe += _lebenssumme;



                    }
                    else if (_kranken.TarifID == "AKE" ||
                             _kranken.TarifID == "AKF")
                    {
                        //Lebenssumme Auslandskranken ist mtl. Beitrag/0,35
                        decimal lebenssumme = _beitrag / 0.35m;
                        // Example: 7 / 0.35 = 20; this branch and the next keep negative values.
                        _kranken.Lebenswert = lebenssumme;
                        summe += lebenssumme;
                    }
                    else
                    {
                        //Lebenssumme Krankenkosten ist tarifierter Beitrag * 160
                        decimal lebenssumme = _beitrag * 160;
                        // Example: 250 * 160 = 40000; the tariff's Lebenswert is stored unrounded,
                        // and only the product value is rounded by the caller.
                        _kranken.Lebenswert = lebenssumme;
                        summe += lebenssumme;
                    }
                }
            }
            return Convert.ToDecimal(summe);
        }
        /// <summary>
        /// Berechnet die APSumme je KrankenProdukt
        /// </summary>
        private decimal berechneAPsummeinProdukt(BT_KrankenProdukt _krankenProdukt)
        {
            decimal summe = 0;

            foreach (BT_Tarif _kranken in _krankenProdukt.Elementarprodukt.OfType<BT_Tarif>())
            {
                if (_kranken.Berechnungsgrundlage != BT_ST_Berechnungsgrundlage.Festbetrag)
                {
                    //Nicht-EVs sind steuerfrei, daher
                    decimal _beitrag = _kranken.GetBeitragWert(BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04);

                    // For this group the APSumme equals the contribution, but only for insured
                    // persons under 45; for older persons the tariff's APSumme is not written and
                    // nothing is added.
                    if (_kranken.TarifID == "PVN" ||
                        _kranken.TarifID == "PVN1" ||
                        _kranken.TarifID == "PVB" ||
                        _kranken.TarifID == "PVB1" ||
                        _kranken.TarifID == "BET" ||
                        _kranken.TarifID == BT_Tarif.KV_TARIFE.EZZ.ToString())
                    {

                        //Gemäß einer internen Umfrage ist die ReferenzPerson die erste, der im Tarif genannten Personen
                        BT_Person person = base.TAA.GetPartner(_krankenProdukt.VersichertePerson.FirstOrDefault()) as BT_Person;

                        //APSumme Zahnzusatz EV ist tarifwert, wenn Person unter 45 Jahre ist, ansonsten 0
                        //APSumme Pflege Bahr ist tarifwert, wenn Person unter 45 Jahre ist, ansonsten 0
                        if (person == null)
                            continue;

                        // The person is under 45 if the birth date lies after the date exactly
                        // 45 years before today, so leap days are taken into account. Without a
                        // birth date the comparison is false.
                        // Care and dental supplementary tariffs count toward the acquisition sum
                        // only for persons under 45.
                        if (person.Geburtsdatum_DateTime > DateTime.Today.AddYears(-45))
                        {
                            // Negative contributions count as 0 here; a contribution of 12.346 is
                            // stored on the tariff as 12.35, while the unrounded value goes into
                            // the sum.
                            decimal _apSumme = _beitrag;
                            _apSumme = _apSumme > 0 ? _apSumme : 0;

                            _kranken.APSumme = Math.Round(_apSumme, 2);
                            summe += _apSumme;
                        }
                        else
                            summe += 0;

                    }
                    else if (_kranken.TarifID == "AKE" ||
                             _kranken.TarifID == "AKF")
                    {
                        // For AKE and AKF, as for all other tariffs below, the APSumme is the
                        // contribution itself, without the lower bound of 0 used for the care and
                        // dental group.
                        decimal _apSumme = _beitrag;
                        _kranken.APSumme = Math.Round(_apSumme, 2);
                        summe += _apSumme;
                    }
                    else
                    {
                        decimal _apSumme = _beitrag;
                        _kranken.APSumme = Math.Round(_apSumme, 2);
                        summe += _apSumme;
                    }


                }
            }

            return Convert.ToDecimal(summe);
        }

        protected void BerechnungSteuerlichAbsetzbarenBetrag()
        {
            // The number of months used to turn a monthly contribution into a yearly amount.
            int zwoelf = 12;

            // The BT_BTRG object is loaded once and used for the share lookups of all tariffs in
            // all sales products.
            BT_BTRG _btrg = GetBeitraege();
            decimal? absetzbarerBetrag = 0.0M;

            foreach (BT_Verkaufsprodukt _vp in Verkaufsproduktlist)
            {
                absetzbarerBetrag = 0.0M;
                foreach (BT_KrankenProdukt _kp in _vp.Produkt.OfType<BT_KrankenProdukt>())
                {

                    // Only products for which IstVollversicherung or IstBeihilfe holds, whose
                    // Kurzbeschreibung equals the name of KeineAnwartschaft_0, and which contain
                    // no EZA tariff count; all other products add nothing.
                    if ((_kp.IstVollversicherung() || (_kp.IstBeihilfe())) &&
                        _kp.Kurzbeschreibung == BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString() &&
                        !_kp.HatTarif(BT_Tarif.KV_TARIFE.EZA))
                    {
                        int geschlecht;
                        int alter;

                        // If no partner is the first insured person, this empty BT_Person is used
                        // with its default gender and birth date.
                        BT_Person pers = new BT_Person();

                        foreach (BT_Partner partner in (base.Daten as BT_TAA).Partner)
                        {
                            if (_kp.PersonIstErsteVP(partner.PartnerID))
                            {
                                pers = partner as BT_Person;
                                break;
                            }
                        }

                        // Gender is coded 0 for male and 1 for any other value; age is computed at
                        // the product's start date.
                        geschlecht = pers.Geschlecht == BT_ST_Geschlecht.Maennlich_1 ? 0 : 1;
                        alter = BerechneAlter(pers.Geburtsdatum_DateTime, _kp.Beginn_DateTime, "");


                        // One discount, taken from the product's first tariff, is used for every
                        // tariff of the product.
                        BT_BTRG.Rabatt _rabatt = ErmittleRabatt(_kp.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault());


                        foreach (BT_Tarif tarif in _kp.Elementarprodukt.OfType<BT_Tarif>())
                        {
                            decimal _anteil = 0.0M;
                            // For PVN, when PVNErlaubt rejects the person, the share is looked up
                            // under the ID with 1 appended, that is "PVN1".
                            if ((tarif.TarifID == BT_Tarif.KV_TARIFE.PVN.ToString()) && !PVNErlaubt(pers))
                            {
                                _anteil = Convert.ToDecimal(1 - _btrg.Beitrag(tarif.TarifID + 1, geschlecht, alter, _rabatt, true, null, "AnteilTarifwert"));
                            }
                            else
                            {
                                _anteil = Convert.ToDecimal(1 - _btrg.Beitrag(tarif.TarifID, geschlecht, alter, _rabatt, true, null, "AnteilTarifwert"));
                            }

                            // Only the monthly GesamtbeitragGemaessInkl_01 entry counts, and a
                            // tariff without one adds 0. A null Betrag makes the running total
                            // null for the rest of this sales product.
                            decimal? _tarifbeitragMonatlich = tarif.Beitrag.Any(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8) ? tarif.Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8).Betrag : 0;

                            // Example: a monthly amount of 400 with a lookup value of 0.2 gives a
                            // share of 0.8 and adds 400 * 0.8 * 12 = 3840.
                            absetzbarerBetrag += (_tarifbeitragMonatlich * _anteil) * zwoelf;
                        }
                    }
                }

                // absetzbarerBetrag is reset for each sales product, so each condition holds
                // only the total of that sales product.
                _vp.Kondition.Add(new BT_Kondition() { ArtID = BT_EnumKonditionBasis.Sonderkondition, Wert = absetzbarerBetrag });

            }
        }

        #endregion
    }
}
