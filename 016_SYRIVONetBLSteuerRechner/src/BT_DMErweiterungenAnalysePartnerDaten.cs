using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global.Logging;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.SteuerRechner
{
    /// <summary>
    /// The class declares no fields, so nothing is kept between calls; each method reads, and some
    /// also modify, the objects passed to it.
    /// </summary>
    public static class BT_DMErweiterungenAnalysePartnerDaten
    {
        /// <summary>
        /// Returns zero for a null person or a person without partner data. Otherwise it adds the
        /// partner data's monthly expenses without contracts to its monthly insurance
        /// contributions; for example, 900 of expenses and 250 of contributions give 1150.
        /// </summary>
        public static decimal SummeMonatlicheAusgaben(this BT_Person _person)
        {
            if (_person == null)
                return decimal.Zero;

            decimal betrag = decimal.Zero;

            BT_AnalysePartnerDaten analysePartnerDaten = _person.GetAnalysePartnerDaten();

            if (analysePartnerDaten != null)
            {
                betrag = analysePartnerDaten.SummeMonatlicheAusgabenOhneVertraege();
                betrag += analysePartnerDaten.SummeMonatlicheVersicherungsbeitraegeOhneZalrorixZusatzBeitrag();
            }

            return betrag;
        }

        /// <summary>
        /// Uses the same null handling as SummeMonatlicheAusgaben but returns only the contribution
        /// part, so the example above yields 250 here.
        /// </summary>
        public static decimal SummeMonatlicheVersicherungsbeitraege(this BT_Person _person)
        {
            if (_person == null)
                return decimal.Zero;

            decimal betrag = decimal.Zero;

            BT_AnalysePartnerDaten analysePartnerDaten = _person.GetAnalysePartnerDaten();

            if (analysePartnerDaten != null)
                betrag += analysePartnerDaten.SummeMonatlicheVersicherungsbeitraegeOhneZalrorixZusatzBeitrag();

            return betrag;
        }

        /// <summary>
        /// Returns the first contract from BestehendePrivateKrankenVollVertraege. With
        /// _beiNullAnlegen false nothing is changed and the result may be null. With true, a
        /// non-null person always gets a contract: missing partner data is created and attached to
        /// the person, and a missing contract is created with ArtID VollkostenTarif and appended to
        /// BestehenderVertrag.
        /// </summary>
        public static BT_PkvVertrag GetVollPkv(this BT_Person _person, bool _beiNullAnlegen)
        {
            if (_person == null)
                return null;

            BT_AnalysePartnerDaten analyseDatenPartner = _person.GetAnalysePartnerDaten();

            // The new partner data is stored on the person before the contract is added, so the
            // contract created below stays reachable from the person afterward.
            if (_beiNullAnlegen && analyseDatenPartner == null)
            {
                analyseDatenPartner = new BT_AnalysePartnerDaten();
                _person.SetAnalysePartnerDaten(analyseDatenPartner);
            }

            if (analyseDatenPartner == null)
                return null;

            BT_PkvVertrag pkv = analyseDatenPartner.BestehendePrivateKrankenVollVertraege().FirstOrDefault();

            if (pkv == null && _beiNullAnlegen)
            {
                pkv = new BT_PkvVertrag()
                    {
                        ArtID = BT_ST_KVVersicherungart.VollkostenTarif
                    };
                analyseDatenPartner.BestehenderVertrag.Add(pkv);
            }

            return pkv;
        }

        /// <summary>
        /// Passes false to GetVollPkv, so reading never creates data, and a person without a full
        /// private contract yields null rather than zero.
        /// </summary>
        public static decimal? GetVollPkvBeitragMtl(this BT_Person _person)
        {
            if (_person == null)
                return null;

            BT_PkvVertrag pkv = GetVollPkv(_person, false);

            if (pkv != null)
                return pkv.MonatsbeitragKV;

            return null;
        }

        /// <summary>
        /// A value passes true and so creates partner data and contract when missing; null passes
        /// false, so clearing the premium of a person without a contract changes nothing.
        /// SetBeitrag runs after the assignment so that whatever it derives sees the new monthly
        /// amount.
        /// </summary>
        public static void SetVollPkvBeitragMtl(this BT_Person _person, decimal? _kvBeitrag)
        {
            if (_person == null)
                return;

            BT_PkvVertrag pkv = GetVollPkv(_person, _kvBeitrag.HasValue);

            if (pkv != null)
            {
                pkv.MonatsbeitragKV = _kvBeitrag;
                pkv.SetBeitrag();
            }
        }

        /// <summary>
        /// Read-only counterpart for the monthly care amount; like the health getter it never
        /// creates a contract and returns null when none exists.
        /// </summary>
        public static decimal? GetVollPrivaterPflegeBeitragMtl(this BT_Person _person)
        {
            if (_person == null)
                return null;

            BT_PkvVertrag pkv = GetVollPkv(_person, false);

            if (pkv != null)
                return pkv.MonatsbeitragPV;

            return null;
        }

        /// <summary>
        /// Follows the same create-only-for-a-value rule as SetVollPkvBeitragMtl and also calls
        /// SetBeitrag after writing MonatsbeitragPV.
        /// </summary>
        public static void SetVollPrivaterPflegeBeitragMtl(this BT_Person _person, decimal? _pvBeitrag)
        {
            if (_person == null)
                return;

            BT_PkvVertrag pkv = GetVollPkv(_person, _pvBeitrag.HasValue);

            if (pkv != null)
            {
                pkv.MonatsbeitragPV = _pvBeitrag;
                pkv.SetBeitrag();
            }
        }

        /// <summary>
        /// Reads the monthly base health amount from the same first full contract, returning null
        /// when there is none.
        /// </summary>
        public static decimal? GetVollPkvBasisBeitragMtl(this BT_Person _person)
        {
            if (_person == null)
                return null;

            BT_PkvVertrag pkv = GetVollPkv(_person, false);

            if (pkv != null)
                return pkv.MonatsBasisBeitragKV;

            return null;
        }

        /// <summary>
        /// Creates the contract only for a value. Unlike the setters for MonatsbeitragKV and
        /// MonatsbeitragPV, this one writes MonatsBasisBeitragKV without calling SetBeitrag
        /// afterward.
        /// </summary>
        public static void SetVollPkvBasisBeitragMtl(this BT_Person _person, decimal? _kvBasisBeitrag)
        {
            if (_person == null)
                return;

            BT_PkvVertrag pkv = GetVollPkv(_person, _kvBasisBeitrag.HasValue);

            if (pkv != null)
            {
                pkv.MonatsBasisBeitragKV = _kvBasisBeitrag;
            }
        }

        /// <summary>
        /// Reads the monthly base care amount from the first full contract, or null when there is
        /// none.
        /// </summary>
        public static decimal? GetVollPrivaterPflegeBasisBeitragMtl(this BT_Person _person)
        {
            if (_person == null)
                return null;

            BT_PkvVertrag pkv = GetVollPkv(_person, false);

            if (pkv != null)
                return pkv.MonatsBasisBeitragPV;

            return null;
        }

        /// <summary>
        /// Same pattern as SetVollPkvBasisBeitragMtl for MonatsBasisBeitragPV, again without a
        /// SetBeitrag call.
        /// </summary>
        public static void SetVollPrivaterPflegeBasisBeitragMtl(this BT_Person _person, decimal? _pvBasisBeitrag)
        {
            if (_person == null)
                return;

            BT_PkvVertrag pkv = GetVollPkv(_person, _pvBasisBeitrag.HasValue);

            if (pkv != null)
            {
                pkv.MonatsBasisBeitragPV = _pvBasisBeitrag;
            }
        }

        /// <summary>
        /// ermittelt den bestehenden Arbeitgeber-Beitrag des 'bestehenden' UK/P/Z-Vertrags
        /// </summary>
        public static decimal GetBestehendenPzuUkBeitragAG(this BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Zahlungsweise _zw = BT_ST_Zahlungsweise.Jaehrlich_1)
        {
            if (_analysePartnerDaten == null)
                return decimal.Zero;

            // Sums the annual employer amount of every contract from GetBestehendeUkPzu and
            // divides the total once, without rounding. For example, contracts of 600 and 1200
            // give 1800, which becomes 150 if IntZahlweise() returns 12 for the chosen frequency.
            return _analysePartnerDaten.GetBestehendeUkPzu()
                .Sum(_lVtrg => _lVtrg.GetBeitragAnno(BT_EnumBeitragErweitert.Arbeitgeberbeitrag)) / _zw.IntZahlweise();
        }

        /// <summary>
        /// ermittelt den bestehenden Arbeitnehmer-Beitrag des 'bestehenden' UK/P/Z-Vertrags
        /// </summary>
        public static decimal GetBestehendenPzuUkBeitragAN(this BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Zahlungsweise _zw = BT_ST_Zahlungsweise.Jaehrlich_1)
        {
            if (_analysePartnerDaten == null)
                return decimal.Zero;

            // Sums only the explicit annual employee amounts, with no fallback to the total
            // contribution. Its result can therefore differ from GetBestehendenUkPzuBeitragAN,
            // which uses the private GetBeitrag with its fallbacks and rounding.
            return _analysePartnerDaten.GetBestehendeUkPzu()
                .Sum(_lVtrg => _lVtrg.GetBeitragAnno(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag)) / _zw.IntZahlweise();
        }

        /// <summary>
        /// ermittelt den bestehenden Arbeitnehmer-Beitrag zur Sozialversicherung des 'bestehenden' UK/P/Z-Vertrags
        /// </summary>
        public static decimal GetBestehendenPzuUkBeitragSozVers(this BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Zahlungsweise _zw,
            DateTime _termin)
        {
            if (_analysePartnerDaten == null)
                return decimal.Zero;

            // agBeitrag receives the employee sum and anBeitrag the employer sum. The employer sum
            // reduces the cap and the employee sum is what gets returned.
            decimal agBeitrag = GetBestehendenPzuUkBeitragAN(_analysePartnerDaten, _zw);
            decimal anBeitrag = GetBestehendenPzuUkBeitragAG(_analysePartnerDaten, _zw);
            // The cap is 4 percent of BbgRenteWest for the termin and frequency.
            decimal maxBeitrag = _termin.BbgRenteWest(_zw) * (decimal)0.04;

            // With a cap of 300: an employer sum of 300 or more returns zero; an employer sum of
            // 100 with an employee sum of 250 returns Min(250, 200) = 200; an employer sum of zero
            // returns the employee sum limited to 300.
            if (anBeitrag >= maxBeitrag)
                return decimal.Zero;
            else if (anBeitrag > decimal.Zero)
                return Math.Min(agBeitrag, maxBeitrag - anBeitrag);

            return Math.Min(agBeitrag, maxBeitrag);
        }

        /// <summary>
        /// ermittelt den bestehenden steuerlich relevanten Arbeitnehmer-Beitrag des 'bestehenden' UK/P/Z-Vertrags
        /// </summary>
        public static decimal GetBestehendenPzuUkBeitragSteuer(this BT_AnalysePartnerDaten _analysePartnerDaten,
            BT_ST_Zahlungsweise _zw)
        {
            if (_analysePartnerDaten == null)
                return decimal.Zero;

            // The taxable part is the plain employee sum, with no cap applied, unlike the
            // social-insurance variant above.
            return _analysePartnerDaten.GetBestehendenPzuUkBeitragAN(_zw);
        }

        /// <summary>
        /// ermittelt den bestehenden Arbeitgeber-Beitrag des 'bestehenden' DV-/PK-/PF-Vertrags
        /// </summary>
        public static decimal GetBestehendenDvPkPfBeitragAG(this BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Zahlungsweise _zw = BT_ST_Zahlungsweise.Jaehrlich_1)
        {
            // Thin wrapper that keeps only the employer part. Null partner data makes
            // GetBestehendenDvPkPfBeitrag throw ArgumentNullException, whereas the Pzu helpers
            // above return zero.
            decimal anBeitrag, agBeitrag;
            
            _analysePartnerDaten.GetBestehendenDvPkPfBeitrag(_zw, out anBeitrag, out agBeitrag);

            return agBeitrag;
        }

        /// <summary>
        /// ermittelt den bestehenden Arbeitgeber-Beitrag des 'bestehenden' UK/P/Z-Vertrags
        /// </summary>
        public static decimal GetBestehendenUkPzuBeitragAG(this BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Zahlungsweise _zw)
        {
            // Goes through GetBestehendenUkPzuBeitrag and the private GetBeitrag, so the result is
            // rounded to two decimals and mixed or employer-financed fallbacks apply, unlike
            // GetBestehendenPzuUkBeitragAG.
            decimal anBeitrag, agBeitrag;

            _analysePartnerDaten.GetBestehendenUkPzuBeitrag(_zw, out anBeitrag, out agBeitrag);

            return agBeitrag;
        }

        /// <summary>
        /// ermittelt den bestehenden Arbeitnehmer-Beitrag des 'bestehenden' DV-/PK-/PF-Vertrags
        /// </summary>
        public static decimal GetBestehendenDvPkPfBeitragAN(this BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Zahlungsweise _zw = BT_ST_Zahlungsweise.Jaehrlich_1)
        {
            // Keeps only the employee part of the rounded pair from GetBestehendenDvPkPfBeitrag,
            // with the same exception on null input.
            decimal anBeitrag, agBeitrag;

            _analysePartnerDaten.GetBestehendenDvPkPfBeitrag(_zw, out anBeitrag, out agBeitrag);

            return anBeitrag;
        }

        /// <summary>
        /// ermittelt den bestehenden Arbeitnehmer- und Arbeitgeber-Beitrag der 'bestehenden' DV-/PK-/PF-Verträge
        /// </summary>
        public static void GetBestehendenDvPkPfBeitrag(this BT_AnalysePartnerDaten analysePartnerDaten, BT_ST_Zahlungsweise zw,
            out decimal anBeitrag, out decimal agBeitrag)
        {
            if (analysePartnerDaten == null)
                throw new ArgumentNullException("analysePartnerDaten", "interner Fehler: GetBestehendenDvPkPfBeitragAN benötigt gültige BiPRO-Analyse-Partner-Daten");

            // The contracts returned by GetBestehendeDvPkPf are split and rounded by the shared
            // private GetBeitrag.
            GetBeitrag(analysePartnerDaten.GetBestehendeDvPkPf(), zw, out anBeitrag, out agBeitrag);
        }

        /// <summary>
        /// Accumulates annual employee and employer amounts over all contracts, then divides and
        /// rounds once at the end, so individual contracts are not rounded. An empty sequence
        /// yields zero for both. A contract whose explicit employee or employer amount is zero must
        /// have BAV set, because its Finanzierungsform is read.
        /// </summary>
        private static void GetBeitrag(IEnumerable<BT_LebenVertrag> bavVertraege, BT_ST_Zahlungsweise zw, out decimal anBeitrag, out decimal agBeitrag)
        {
            anBeitrag = decimal.Zero;
            agBeitrag = decimal.Zero;

            foreach (BT_LebenVertrag lVtrg in bavVertraege)
            {
                // AN-Beitrag:
                //
                decimal tmp = lVtrg.GetBeitragAnno(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);

                // Without an explicit employee amount, the amount is derived from the financing
                // form. Contribution-financed contracts count the whole total. Mixed-financed
                // contracts count the total minus the employer amount, so 2400 with 900 from the
                // employer gives 1500. Any other form adds zero.
                if (tmp == decimal.Zero)
                {
                    if (lVtrg.BAV.Finanzierungsform == BT_ST_Finanzierungsform.BeitragsFinanziert)
                    {
                        tmp = lVtrg.GetBeitragAnno(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                    }
                    else if (lVtrg.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Mischfinanziert)
                    {
                        tmp = lVtrg.GetBeitragAnno(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                        tmp -= lVtrg.GetBeitragAnno(BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                    }
                }

                anBeitrag += tmp;

                // AG-Beitrag:
                //
                tmp = lVtrg.GetBeitragAnno(BT_EnumBeitragErweitert.Arbeitgeberbeitrag);

                // Only employer-financed contracts fall back to the total contribution. A mixed
                // contract without an explicit employer amount adds zero on the employer side.
                if (tmp == decimal.Zero)
                    if (lVtrg.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
                        tmp = lVtrg.GetBeitragAnno(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

                agBeitrag += tmp;
            }

            // Math.Round on decimals rounds midpoints to even, so 0.125 becomes 0.12. If
            // IntZahlweise() returns 12, an annual 1000 becomes 83.33.
            anBeitrag = Math.Round(anBeitrag / zw.IntZahlweise(), 2);
            agBeitrag = Math.Round(agBeitrag / zw.IntZahlweise(), 2);
        }

        /// <summary>
        /// ermittelt den bestehenden Arbeitnehmer- und Arbeitgeber-Beitrag der 'bestehenden' UK/P/Z-Verträge
        /// </summary>
        public static void GetBestehendenUkPzuBeitrag(this BT_AnalysePartnerDaten analysePartnerDaten, BT_ST_Zahlungsweise zw,
            out decimal anBeitrag, out decimal agBeitrag)
        {
            if (analysePartnerDaten == null)
                throw new ArgumentNullException("analysePartnerDaten", "interner Fehler: GetBestehendenDvPkPfBeitragAN benötigt gültige BiPRO-Analyse-Partner-Daten");

            // Same split and rounding as the DV/PK/PF variant, applied to the contracts from
            // GetBestehendeUkPzu.
            GetBeitrag(analysePartnerDaten.GetBestehendeUkPzu(), zw, out anBeitrag, out agBeitrag);
        }

        /// <summary>
        /// Same pattern for the contracts from GetBestehendeWertkonten; null input throws instead
        /// of returning zero.
        /// </summary>
        public static void GetBestehendenWertkontoBeitrag(this BT_AnalysePartnerDaten analysePartnerDaten, BT_ST_Zahlungsweise zw,
            out decimal anBeitrag, out decimal agBeitrag)
        {
            if (analysePartnerDaten == null)
                throw new ArgumentNullException("analysePartnerDaten", "interner Fehler: GetBestehendenWertkontoBeitragAN benötigt gültige BiPRO-Analyse-Partner-Daten");

            GetBeitrag(analysePartnerDaten.GetBestehendeWertkonten(), zw, out anBeitrag, out agBeitrag);
        }

        public static void GetBestehendenDv40bBeitrag(this BT_AnalysePartnerDaten analysePartnerDaten, BT_ST_Zahlungsweise zw,
            bool? ausSonderzahlung, out decimal anBeitrag, out decimal agBeitrag)
        {
            if (analysePartnerDaten == null)
                throw new ArgumentNullException("analysePartnerDaten", "interner Fehler: GetBestehendenDvPkPfBeitragAN benötigt gültige BiPRO-Analyse-Partner-Daten");

            // The nullable filter is forwarded unchanged to GetBestehendeDv40b. In this class
            // every caller passes null, except GetDv40bBeitragSozVers, which passes true through
            // GetBestehendenDv40bBeitragAN.
            GetBeitrag(analysePartnerDaten.GetBestehendeDv40b(ausSonderzahlung), zw, out anBeitrag, out agBeitrag);
        }

        /// <summary>
        /// ermittelt den bestehenden Arbeitgeber-Beitrag des 'bestehenden' 40b-Vertrags
        /// </summary>
        public static decimal GetBestehendenDv40bBeitragAG(this BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Zahlungsweise _zw = BT_ST_Zahlungsweise.Jaehrlich_1)
        {
            decimal anBeitrag, agBeitrag;

            // The employer side always uses the null filter, regardless of the filter used for the
            // employee side elsewhere.
            _analysePartnerDaten.GetBestehendenDv40bBeitrag(_zw, null, out anBeitrag, out agBeitrag);

            return agBeitrag;
        }

        /// <summary>
        /// ermittelt den bestehenden Arbeitnehmer-Beitrag des 'bestehenden' 40b-Vertrags
        /// </summary>
        public static decimal GetBestehendenDv40bBeitragAN(this BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Zahlungsweise _zw = BT_ST_Zahlungsweise.Jaehrlich_1,
            bool? _ausSonderzahlung = null)
        {
            decimal anBeitrag, agBeitrag;

            // Exposes the filter so callers can restrict which 40b contracts contribute to the
            // employee sum.
            _analysePartnerDaten.GetBestehendenDv40bBeitrag(_zw, _ausSonderzahlung, out anBeitrag, out agBeitrag);

            return anBeitrag;
        }

        /// <summary>
        /// ermittelt den bestehenden Arbeitnehmer-Beitrag des 'bestehenden' UK/P/Z-Vertrags
        /// </summary>
        public static decimal GetBestehendenUkPzuBeitragAN(this BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Zahlungsweise _zw)
        {
            decimal anBeitrag, agBeitrag;

            // Employee part of the rounded UK/P/Z pair; null partner data throws.
            _analysePartnerDaten.GetBestehendenUkPzuBeitrag(_zw, out anBeitrag, out agBeitrag);

            return anBeitrag;
        }

        public static decimal GetBestehendenWertkontoBeitragAN(this BT_AnalysePartnerDaten analysePartnerDaten, BT_ST_Zahlungsweise zw = BT_ST_Zahlungsweise.Jaehrlich_1)
        {
            decimal anBeitrag, agBeitrag;

            // Employee part of the rounded Wertkonto pair; the default frequency is annual.
            analysePartnerDaten.GetBestehendenWertkontoBeitrag(zw, out anBeitrag, out agBeitrag);

            return anBeitrag;
        }

        public static decimal GetBestehendeBavBeitragGes(this BT_AnalysePartnerDaten _analysePartnerDaten,
            BT_ST_Durchfuehrungsweg _durchfuehrungsweg, BT_ST_FirmenProduktAttribut? _firmenProduktAttribut = null, BT_ST_Zahlungsweise _zw = BT_ST_Zahlungsweise.Monatlich_8)
        {
            // Null partner data yields zero here, unlike the out-parameter overload below, which
            // reaches throwing helpers.
            if (_analysePartnerDaten == null)
                return decimal.Zero;

            // Keeps life contracts with BAV set whose Durchfuehrungsweg matches. The optional
            // attribute filter below is composed onto this lazy query, and Sum enumerates it once.
            // For example, contracts of 1200 and 2400 give 3600, which becomes 300 if
            // IntZahlweise() returns 12 for the default monthly frequency. No rounding is applied.
            IEnumerable<BT_LebenVertrag> verlaufseintrag = _analysePartnerDaten.BestehenderVertrag
                .OfType<BT_LebenVertrag>().Where(_lVtrg => _lVtrg.BAV != null && _lVtrg.BAV.Durchfuehrungsweg == _durchfuehrungsweg);

            if (_firmenProduktAttribut != null)
                verlaufseintrag = verlaufseintrag.Where(_bav => _bav.FirmenProduktAttribut.Contains(_firmenProduktAttribut.Value));

            return verlaufseintrag.Sum(_bav => _bav.GetGesBreitagAnno()) / _zw.IntZahlweise();
        }

        /// <summary>
        /// ermittelt den Gesamtbeitrag der bestehenden BAV-Verträge
        /// </summary>
        public static decimal GetBestehendeBavBeitragGes(this BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Zahlungsweise _zw,
            out decimal _anBeitrag, out decimal _agBeitrag)
        {
            // Adds the DV/PK/PF, 40b and UK/P/Z pairs, each already rounded on its own; Wertkonto
            // contracts are not included. For example, employee parts of 100, 20 and 30 and
            // employer parts of 50, 0 and 10 set 150 and 60 and return 210. Null partner data
            // throws through the first helper.
            decimal dvPkPfAn, dvPkPfAg, dv40bAn, dv40bAg, ukPzuAn, ukPzuAg;

            _analysePartnerDaten.GetBestehendenDvPkPfBeitrag(_zw, out dvPkPfAn, out dvPkPfAg);
            _analysePartnerDaten.GetBestehendenDv40bBeitrag(_zw, null, out dv40bAn, out dv40bAg);
            _analysePartnerDaten.GetBestehendenUkPzuBeitrag(_zw, out ukPzuAn, out ukPzuAg);

            _anBeitrag = dvPkPfAn + dv40bAn + ukPzuAn;
            _agBeitrag = dvPkPfAg + dv40bAg + ukPzuAg;

            return _anBeitrag + _agBeitrag;
        }

        /// <summary>
        /// ermittelt den zukünftigen Arbeitgeber- und Arbeitnehmer-Beitrag des 'bestehenden' DV-/PK-/PF-Vertrags (BudgetsEntnehmenVergleichen)
        /// </summary>
        public static Tuple<decimal, decimal> GetKuenftigenDvPkPfBeitrag(this BT_Verlaufseintrag eintrag, BT_ST_Zahlungsweise zw)
        {
            if (eintrag == null)
                return new Tuple<decimal, decimal>(decimal.Zero, decimal.Zero);

            // Uses only the entry's Versorgungsbeitrag items for which both IstDvPkPf and
            // IstBeitragPositiv hold. Item1 is the contribution amount and Item2 the employer
            // amount, as summed by the tuple GetBeitrag.
            return GetBeitrag(eintrag.Versorgungsbeitrag.Where(btrg => btrg.IstDvPkPf() && btrg.IstBeitragPositiv()), zw);
        }

        private static Tuple<decimal, decimal> GetBeitrag(IEnumerable<BT_Versorgungsbeitrag> versorgungsBeitraege, BT_ST_Zahlungsweise zw)
        {
            decimal anBeitrag;
            decimal agBeitrag;

            // For a monthly view the monthly amounts are summed directly. Otherwise the yearly
            // totals of BeitragAnno and of the employer's BeitragAgAnno are divided by the
            // frequency.
            if (zw == BT_ST_Zahlungsweise.Monatlich_8)
            {
                // Null Betrag or AGBetrag counts as zero, and each item's own Zahlungsweise is not
                // consulted on this path.
                anBeitrag = versorgungsBeitraege.Sum(btrg => btrg.Betrag ?? decimal.Zero);
                agBeitrag = versorgungsBeitraege.Sum(btrg => btrg.AGBetrag ?? decimal.Zero);
            }
            else
            {
                // Unlike the contract-based GetBeitrag, this result is not rounded.
                anBeitrag = versorgungsBeitraege.Sum(btrg => btrg.BeitragAnno()) / zw.IntZahlweise();
                agBeitrag = versorgungsBeitraege.Sum(btrg => btrg.BeitragAgAnno()) / zw.IntZahlweise();
            }

            return new Tuple<decimal, decimal>(anBeitrag, agBeitrag);
        }

        /// <summary>
        /// ermittelt den zukünftigen Arbeitgeber- und Arbeitnehmer-Beitrag des 'bestehenden' 40b-Vertrags (BudgetsEntnehmenVergleichen)
        /// </summary>
        public static Tuple<decimal, decimal> GetKuenftigenDv40bBeitrag(this BT_Verlaufseintrag eintrag, BT_ST_Zahlungsweise zw)
        {
            if (eintrag == null)
                return new Tuple<decimal, decimal>(decimal.Zero, decimal.Zero);

            // Selects items whose ArtID is Direktversicherung40b and whose contribution is
            // positive.
            return GetBeitrag(eintrag.Versorgungsbeitrag.Where(btrg => btrg.ArtID == BT_ST_RechtlicheGestaltung.Direktversicherung40b && btrg.IstBeitragPositiv()), zw);
        }

        /// <summary>
        /// ermittelt den zukünftigen Arbeitgeber- und Arbeitnehmer-Beitrag des 'bestehenden' U/P/Z-Vertrags (BudgetsEntnehmenVergleichen)
        /// </summary>
        public static Tuple<decimal, decimal> GetKuenftigenUkPzuBeitrag(this BT_Verlaufseintrag eintrag, BT_ST_Zahlungsweise zw)
        {
            if (eintrag == null)
                return new Tuple<decimal, decimal>(decimal.Zero, decimal.Zero);

            // Selects items for which IstUkPzu and IstBeitragPositiv both hold.
            return GetBeitrag(eintrag.Versorgungsbeitrag.Where(btrg => btrg.IstUkPzu() && btrg.IstBeitragPositiv()), zw);
        }

        /// <summary>
        /// ermittelt den zukünftigen Arbeitgeber- und Arbeitnehmer-Beitrag des 'bestehenden' Wertkonto-Vertrags (BudgetsEntnehmenVergleichen)
        /// </summary>
        public static Tuple<decimal, decimal> GetKuenftigenWertkontoBeitrag(this BT_Verlaufseintrag eintrag, BT_ST_Zahlungsweise zw)
        {
            if (eintrag == null)
                return new Tuple<decimal, decimal>(decimal.Zero, decimal.Zero);

            // Selects items whose ArtID is Wertkonto and whose contribution is positive.
            return GetBeitrag(eintrag.Versorgungsbeitrag.Where(btrg => btrg.ArtID == BT_ST_RechtlicheGestaltung.Wertkonto &&
                btrg.IstBeitragPositiv()), zw);
        }

        /// <summary>
        /// ermittelt den aktuell insgesamt eingereichten Arbeitnehmer-Beitrag zur Sozialversicherung des 'bestehenden' DV-/PK-/PF-Vertrags
        /// </summary>
        public static decimal GetDvPkPfBeitragSozVers(this BT_AnalysePartnerDaten analysePartnerDaten, BT_ST_Zahlungsweise zw, DateTime termin,
            BT_NettoVerlauf nettoVerlauf, bool bestehendeBeruecksichtigen)
        {
            if (analysePartnerDaten == null)
                return decimal.Zero;

            // Existing employee and employer sums are always read here, whatever
            // bestehendeBeruecksichtigen says; that flag only matters in the uncapped-by-employer
            // branch further down.
            decimal anBeitrag = GetBestehendenDvPkPfBeitragAN(analysePartnerDaten, zw);
            decimal agBeitrag = GetBestehendenDvPkPfBeitragAG(analysePartnerDaten, zw);

            decimal beitrag = anBeitrag;
            decimal agBeitragAdd = agBeitrag;

            if (nettoVerlauf != null)
            {
                // The entry is looked up by frequency and by the termin's year. Without a history
                // or a matching entry, only existing contracts count.
                BT_Verlaufseintrag verlaufseintrag = nettoVerlauf.GetVerlaufseintrag(zw, termin.Year);

                if (verlaufseintrag != null)
                {
                    Tuple<decimal, decimal> kuenfAnAgBeitrag = GetKuenftigenDvPkPfBeitrag(verlaufseintrag, zw);
                    // Future items add their amount minus their employer part to the employee
                    // figure, while their employer part joins the existing employer sum that
                    // reduces the cap.
                    beitrag += kuenfAnAgBeitrag.Item1 - kuenfAnAgBeitrag.Item2;
                    agBeitragAdd += kuenfAnAgBeitrag.Item2;
                }
            }

            decimal maxBeitrag = termin.BbgRenteWest(zw) * (decimal)0.04;

            // Any positive employer figure returns immediately, without a floor at zero and
            // without the deduction below. With a cap of 300, an existing employee 100 and
            // employer 80, and a future item of 150 with no employer part: beitrag is 250 and the
            // employer figure is 80, so Min(250, 220) = 220 is returned.
            if (agBeitragAdd > decimal.Zero)
                return Math.Min(beitrag, maxBeitrag - agBeitragAdd);

            beitrag = Math.Min(beitrag, maxBeitrag);

            // Without employer amounts, the result is capped first, and then, when existing
            // contracts are not to count, their sums are removed. For example, Min(250, 300) = 250
            // less an existing 100 gives 150. The final Max keeps the result at zero or above.
            if (!bestehendeBeruecksichtigen)
                beitrag -= (anBeitrag + agBeitrag);

            return Math.Max(decimal.Zero, beitrag);
        }

        /// <summary>
        /// ermittelt den aktuell insgesamt eingereichten Arbeitnehmer-Beitrag zur Sozialversicherung des 'bestehenden' 40b-Vertrags
        /// </summary>
        public static decimal GetDv40bBeitragSozVers(this BT_AnalysePartnerDaten analysePartnerDaten, BT_ST_Zahlungsweise zw, DateTime termin,
            BT_NettoVerlauf nettoVerlauf, bool bestehendeBeruecksichtigen)
        {
            if (analysePartnerDaten == null)
                return decimal.Zero;

            // Only existing contracts are read here; the employee part counts only when
            // bestehendeBeruecksichtigen is set, using the true filter.
            decimal beitrag = decimal.Zero;

            if (bestehendeBeruecksichtigen)
                beitrag = GetBestehendenDv40bBeitragAN(analysePartnerDaten, zw, true);

            decimal beitragAG = decimal.Zero;
            // The existing employer part is always counted against the 40b cap from MaxBeitrag40b.
            beitragAG += GetBestehendenDv40bBeitragAG(analysePartnerDaten, zw);

            decimal maxBeitrag = BT_Steuergroessen.MaxBeitrag40b(zw);

            // With a cap of 150: an employer sum of 150 or more returns zero; an employer sum of
            // 50 with an employee part of 120 returns Min(120, 100) = 100.
            if (beitragAG >= maxBeitrag)
                return decimal.Zero;

            if (beitragAG > decimal.Zero)
                return Math.Min(beitrag, maxBeitrag - beitragAG);

            return Math.Min(beitrag, maxBeitrag);
        }

        /// <summary>
        /// ermittelt den aktuell insgesamt eingereichten Arbeitnehmer-Beitrag des 'bestehenden' UK/P/Z-Vertrags
        /// </summary>
        public static decimal GetUkPzuBeitragSteuer(this BT_AnalysePartnerDaten analysePartnerDaten, BT_ST_Zahlungsweise zw, DateTime termin,
            BT_NettoVerlauf nettoVerlauf, bool bestehendeBeruecksichtigen)
        {
            if (analysePartnerDaten == null)
                return decimal.Zero;

            // No cap applies. The existing employee part counts only when requested, and future
            // items add their amount minus their employer part. For example, an existing 80 plus a
            // future item of 200 with an employer part of 50 gives 230.
            decimal beitrag = decimal.Zero;

            if (bestehendeBeruecksichtigen)
                beitrag = GetBestehendenUkPzuBeitragAN(analysePartnerDaten, zw);

            if (nettoVerlauf != null)
            {
                BT_Verlaufseintrag verlaufseintrag = nettoVerlauf.GetVerlaufseintrag(zw, termin.Year);

                if (verlaufseintrag != null)
                {
                    Tuple<decimal, decimal> kuenfAnAgBeitrag = GetKuenftigenUkPzuBeitrag(verlaufseintrag, zw);
                    beitrag += kuenfAnAgBeitrag.Item1 - kuenfAnAgBeitrag.Item2;
                }
            }

            return beitrag;
        }

        /// <summary>
        /// ermittelt den aktuell insgesamt eingereichten Arbeitnehmer-Beitrag des 'bestehenden' Wertkonto-Vertrags
        /// </summary>
        public static decimal GetWertkontoBeitragSteuerSozVers(this BT_AnalysePartnerDaten analysePartnerDaten, BT_ST_Zahlungsweise zw,
            DateTime termin, BT_NettoVerlauf nettoVerlauf, bool bestehendeBeruecksichtigen)
        {
            if (analysePartnerDaten == null)
                return decimal.Zero;

            // Same structure as GetUkPzuBeitragSteuer for Wertkonto contracts and items, and
            // likewise uncapped.
            decimal beitrag = decimal.Zero;

            if (bestehendeBeruecksichtigen)
                beitrag = GetBestehendenWertkontoBeitragAN(analysePartnerDaten, zw);

            if (nettoVerlauf != null)
            {
                BT_Verlaufseintrag verlaufseintrag = nettoVerlauf.GetVerlaufseintrag(zw, termin.Year);

                if (verlaufseintrag != null)
                {
                    Tuple<decimal, decimal> kuenfAnAgBeitrag = GetKuenftigenWertkontoBeitrag(verlaufseintrag, zw);
                    beitrag += kuenfAnAgBeitrag.Item1 - kuenfAnAgBeitrag.Item2;
                }
            }

            return beitrag;
        }

        /// <summary>
        /// ermittelt den aktuell insgesamt eingereichten Arbeitnehmer-Beitrag zur Sozialversicherung des 'bestehenden' UK/P/Z-Vertrags
        /// </summary>
        public static decimal GetUkPzuBeitragSozVers(this BT_AnalysePartnerDaten analysePartnerDaten, BT_ST_Zahlungsweise zw, DateTime termin,
            BT_NettoVerlauf nettoVerlauf, bool bestehendeBeruecksichtigen)
        {
            if (analysePartnerDaten == null)
                return decimal.Zero;

            // Reuses the taxable figure and caps it at 4 percent of BbgRenteWest. With a cap of
            // 300, 230 stays 230 and 400 becomes 300. A negative figure passes through, because
            // only an upper limit is applied.
            decimal eingereicht = GetUkPzuBeitragSteuer(analysePartnerDaten, zw, termin, nettoVerlauf, bestehendeBeruecksichtigen);

            decimal maxBeitrag = termin.BbgRenteWest(zw) * (decimal)0.04;

            return Math.Min(eingereicht, maxBeitrag);
        }

        /// <summary>
        /// ermittelt den aktuell insgesamt eingereichten Arbeitnehmer-Beitrag des 'bestehenden' DV-/PK-/PF-Vertrags
        /// </summary>
        public static decimal GetDvPkPfBeitragSteuer(this BT_AnalysePartnerDaten analysePartnerDaten, BT_ST_Zahlungsweise zw,
            DateTime termin, BT_NettoVerlauf nettoVerlauf, bool bestehendeBeruecksichtigen)
        {
            if (analysePartnerDaten == null)
                return decimal.Zero;

            decimal beitrag = decimal.Zero;
            decimal agBeitragAdd = decimal.Zero;

            // Both existing sums count only when requested; future employer parts are added to the
            // employer figure in either case.
            if (bestehendeBeruecksichtigen)
            {
                beitrag = GetBestehendenDvPkPfBeitragAN(analysePartnerDaten, zw);
                agBeitragAdd = GetBestehendenDvPkPfBeitragAG(analysePartnerDaten, zw);
            }

            if (nettoVerlauf != null)
            {
                BT_Verlaufseintrag verlaufseintrag = nettoVerlauf.GetVerlaufseintrag(zw, termin.Year);

                if (verlaufseintrag != null)
                {
                    Tuple<decimal, decimal> kuenfAnAgBeitrag = GetKuenftigenDvPkPfBeitrag(verlaufseintrag, zw);
                    beitrag += kuenfAnAgBeitrag.Item1 - kuenfAnAgBeitrag.Item2;
                    agBeitragAdd += kuenfAnAgBeitrag.Item2;
                }
            }

            decimal maxBeitrag = termin.BbgRenteWest(zw) * (decimal)0.04;

            // The 40b test uses the annual frequency and the null filter, so it asks whether any
            // existing 40b employee or employer amount exists at all, independent of zw. Only when
            // there is none does the cap grow by GetSonderbeitrag.
            if (analysePartnerDaten.GetBestehendenDv40bBeitragAN(BT_ST_Zahlungsweise.Jaehrlich_1, null) +
                analysePartnerDaten.GetBestehendenDv40bBeitragAG(BT_ST_Zahlungsweise.Jaehrlich_1) == decimal.Zero)
            {
                maxBeitrag += BT_Steuergroessen.GetSonderbeitrag(zw);
            }

            // For example, with a cap of 300 plus 150, a figure of 500 and employer amounts of
            // 100, Min(500, 350) = 350 is returned. The result is not floored at zero.
            if (agBeitragAdd > decimal.Zero)
                return Math.Min(beitrag, maxBeitrag - agBeitragAdd);

            return Math.Min(beitrag, maxBeitrag);
        }

        /// <summary>
        /// ermittelt den aktuell insgesamt eingereichten Arbeitnehmer-Beitrag des 'bestehenden' 40b-Vertrags
        /// </summary>
        public static decimal GetDv40bBeitragSteuer(this BT_AnalysePartnerDaten analysePartnerDaten, BT_ST_Zahlungsweise zw, DateTime termin,
            BT_NettoVerlauf nettoVerlauf, bool bestehendeBeruecksichtigen)
        {
            if (analysePartnerDaten == null)
                return decimal.Zero;

            decimal beitrag = decimal.Zero;

            // The existing employee part uses the null filter here, unlike the social-insurance
            // variant, which passes true.
            if (bestehendeBeruecksichtigen)
                beitrag = GetBestehendenDv40bBeitragAN(analysePartnerDaten, zw, null);

            decimal beitragAG = decimal.Zero;

            if (nettoVerlauf != null)
            {
                BT_Verlaufseintrag verlaufseintrag = nettoVerlauf.GetVerlaufseintrag(zw, termin.Year);

                if (verlaufseintrag != null)
                {
                    Tuple<decimal, decimal> kuenfAnAgBeitrag = GetKuenftigenDv40bBeitrag(verlaufseintrag, zw);
                    beitrag += kuenfAnAgBeitrag.Item1 - kuenfAnAgBeitrag.Item2;
                    beitragAG += kuenfAnAgBeitrag.Item2;
                }
            }

            // The existing employer part is added whatever the flag says, on top of the future
            // employer parts gathered above.
            beitragAG += GetBestehendenDv40bBeitragAG(analysePartnerDaten, zw);

            decimal maxBeitrag = BT_Steuergroessen.MaxBeitrag40b(zw);

            // With a cap of 150, an existing employer amount of 40 and a future employer amount of
            // 30 give 70. A figure of 60 plus a future item of 100 less its employer part of 30
            // gives 130, so Min(130, 80) = 80 is returned.
            if (beitragAG >= maxBeitrag)
                return decimal.Zero;

            if (beitragAG > decimal.Zero)
                return Math.Min(beitrag, maxBeitrag - beitragAG);

            return Math.Min(beitrag, maxBeitrag);
        }

        /// <summary>
        /// ermittelt die "Steuerpflichtigen Einnahmen" abzüglich der steuerlich relevanten bAV-Beiträge
        /// </summary>
        public static decimal CalcSteuerPflichtig(this BT_Person person, BT_ST_Zahlungsweise zw, int jahr, BT_NettoVerlauf nettoVerlauf,
            BT_TAA taa)
        {
            // The gross income for the frequency and year is computed first, even though the
            // entered-value path below ignores it.
            decimal bruttoEinkommen = person.SummeBruttoeinkommen(zw, jahr, nettoVerlauf, taa);

            BT_AnalysePartnerDaten analysePartnerDaten = person.GetAnalysePartnerDaten();

            if (analysePartnerDaten == null)
            {
                // ohne Partner-Daten wird das komplette Bruttoeinkommen angesetzt
                return bruttoEinkommen;
            }

            // For a monthly view under tax class V, cByAddValue is false, and the DV/PK/PF
            // deduction is skipped on both paths.
            bool cByAddValue = true;

            if ((person.Einkommenssteuer != null) && (zw == BT_ST_Zahlungsweise.Monatlich_8) &&
                (person.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.V))
            {
                cByAddValue = false;
            }

            // The tax month and jahr form the first-of-month termin passed to every cap lookup;
            // new DateTime throws ArgumentOutOfRangeException if the month is outside 1 to 12.
            int monat = person.GetSteuerMonatInt();

            decimal dvPkPfBeitragSteuer = decimal.Zero;
            decimal ukPzuBeitragSteuer, dv40bBeitragSteuer, wertkontoBeitragSozVers, cnExportToSozVarDvPkPf, cnExportToSozVarUkPzu;

            // When the monthly gross is entered as a net approximation, the person's entered
            // monthly gross for the year replaces the computed gross. The deductions then pass
            // false, so existing contracts are left out and only the net history's future items
            // remain.
            if (person.GetSteuerBruttoMtlVorgabeArt() == BT_ST_NaeherungErfassung.Netto)
            {
                if (cByAddValue)
                    dvPkPfBeitragSteuer = analysePartnerDaten.GetDvPkPfBeitragSteuer(zw, new DateTime(jahr, monat, 1), nettoVerlauf, false);

                ukPzuBeitragSteuer = analysePartnerDaten.GetUkPzuBeitragSteuer(zw, new DateTime(jahr, monat, 1), nettoVerlauf, false);
                dv40bBeitragSteuer = analysePartnerDaten.GetDv40bBeitragSteuer(zw, new DateTime(jahr, monat, 1), nettoVerlauf, false);
                wertkontoBeitragSozVers = analysePartnerDaten.GetWertkontoBeitragSteuerSozVers(zw, new DateTime(jahr, monat, 1), nettoVerlauf, false);

                cnExportToSozVarDvPkPf = decimal.Zero;
                cnExportToSozVarUkPzu = decimal.Zero;

                decimal beitragsAbzug = dvPkPfBeitragSteuer + ukPzuBeitragSteuer + dv40bBeitragSteuer + wertkontoBeitragSozVers +
                    cnExportToSozVarDvPkPf + cnExportToSozVarUkPzu;
                // A missing entered gross counts as zero. For example, 3000 less 200 of deductions
                // gives 2800, returned unless it is at or below the limit for the month and year
                // and IstAzubi() is false, in which case zero is returned.
                decimal besteuerung = (person.GetSteuerBruttoMtl(jahr) ?? decimal.Zero) - beitragsAbzug;

                if ((besteuerung <= BT_Steuergroessen.GeringfuegigBeschaeftigtGrenze(monat, jahr, zw)) && (person.IstAzubi() == false))
                    return decimal.Zero;

                return besteuerung;
            }

            // On the computed path, existing contracts are included in every deduction.
            if (cByAddValue)
                dvPkPfBeitragSteuer = analysePartnerDaten.GetDvPkPfBeitragSteuer(zw, new DateTime(jahr, monat, 1), nettoVerlauf, true);

            ukPzuBeitragSteuer = analysePartnerDaten.GetUkPzuBeitragSteuer(zw, new DateTime(jahr, monat, 1), nettoVerlauf, true);
            dv40bBeitragSteuer = analysePartnerDaten.GetDv40bBeitragSteuer(zw, new DateTime(jahr, monat, 1), nettoVerlauf, true);
            wertkontoBeitragSozVers = analysePartnerDaten.GetWertkontoBeitragSteuerSozVers(zw, new DateTime(jahr, monat, 1), nettoVerlauf, true);

            decimal cnCheck = bruttoEinkommen - dvPkPfBeitragSteuer - ukPzuBeitragSteuer - dv40bBeitragSteuer - wertkontoBeitragSozVers;

            // The same limit and IstAzubi() rule as on the entered-value path turn a small
            // remainder into zero.
            if ((cnCheck <= BT_Steuergroessen.GeringfuegigBeschaeftigtGrenze(monat, jahr, zw)) && (person.IstAzubi() == false))
                return decimal.Zero;

            return cnCheck;
        }

        /// <summary>
        /// ermittelt das sozialversicherungspflichtige Brutto abzüglich der sozialversicherungsrelevanten bAV-Beiträge
        /// </summary>
        public static decimal? CalcSozVersPflichtig(this BT_Person person, BT_ST_Zahlungsweise zw, int jahr, BT_NettoVerlauf nettoVerlauf,
                BT_TAA taa)
        {
            if (person == null)
                throw new ArgumentNullException("person", "Berechnung des SozVersBruttos benötigt gültige BiPRO-Person");

            // Missing partner data is allowed here; it only skips the deductions below.
            BT_AnalysePartnerDaten analysePartnerDaten = person.GetAnalysePartnerDaten();

            int monat = person.GetSteuerMonatInt();
            bool cByAddValue = true;
            decimal? sozVersBrutto = null;

            // On the entered path, the monthly SV gross is reduced by both outputs of GetVwlInBav.
            // cByAddValue becomes false, so the caps below exclude existing contracts. For
            // example, 3000 less 100 and 50 gives 2850; a null entered gross stays null through
            // both subtractions.
            if (person.GetSVBruttoMtlVorgabeArt() == BT_ST_NaeherungErfassung.Netto)
            {
                decimal bavInvestSvFrei;
                decimal bavInvestSvPflichtig;

                person.GetVwlInBav(nettoVerlauf, taa, out bavInvestSvFrei, out bavInvestSvPflichtig);

                sozVersBrutto = person.GetSVBruttoMtl();

                decimal tmp = bavInvestSvPflichtig;

                sozVersBrutto = sozVersBrutto - tmp;

                tmp = bavInvestSvFrei;

                sozVersBrutto = sozVersBrutto - tmp;

                cByAddValue = false;
            }
            else if (person.IstAngestellt() ||
                     (person.IstGesetzlichKrankenVersichert() == true) ||
                     person.IstSelbststaendigGrvPflichtig())
            {
                sozVersBrutto = person.SummeBruttoeinkommen(zw, jahr, nettoVerlauf, taa);
            }

            // Deductions apply only when both partner data and a gross are present.
            if ((analysePartnerDaten != null) && (sozVersBrutto != null))
            {
                decimal dvPkPfBeitragSozVers = decimal.Zero;

                // Monthly tax class V skips the DV/PK/PF social-insurance deduction, as in
                // CalcSteuerPflichtig.
                if (!((person.Einkommenssteuer != null) && (zw == BT_ST_Zahlungsweise.Monatlich_8) && (person.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.V)))
                {
                    dvPkPfBeitragSozVers = analysePartnerDaten.GetDvPkPfBeitragSozVers(zw, new DateTime(jahr, monat, 1), nettoVerlauf, cByAddValue);
                }

                decimal dv40bBeitragSozVers = analysePartnerDaten.GetDv40bBeitragSozVers(zw, new DateTime(jahr, monat, 1), nettoVerlauf, cByAddValue);
                decimal ukPzuBeitragSozVers = analysePartnerDaten.GetUkPzuBeitragSozVers(zw, new DateTime(jahr, monat, 1), nettoVerlauf, cByAddValue);
                decimal wertkontoBeitragSozVers = analysePartnerDaten.GetWertkontoBeitragSteuerSozVers(zw, new DateTime(jahr, monat, 1), nettoVerlauf, cByAddValue);
                decimal cnExportToSozVarDvPkPf = decimal.Zero;
                decimal cnExportToSozVarUkPzu = decimal.Zero;

                // For example, a gross of 2850 less DV/PK/PF 120, 40b 0, UK/P/Z 30 and Wertkonto 0
                // leaves 2700.
                sozVersBrutto -= (dvPkPfBeitragSozVers + dv40bBeitragSozVers + ukPzuBeitragSozVers + wertkontoBeitragSozVers +
                    cnExportToSozVarDvPkPf + cnExportToSozVarUkPzu);
            }

            // The lifted comparison is false for null, so a null gross is returned as null, while
            // a negative gross becomes zero.
            if (sozVersBrutto < decimal.Zero)
                return decimal.Zero;

            return sozVersBrutto;
        }

        /// <summary>
        /// Adds only positive monthly base health and base care amounts over all private contracts
        /// in BestehenderVertrag, then multiplies by 12. For example, 400 plus 60 gives 5520.
        /// </summary>
        public static decimal CalcPkvBeitragSteuerAnno(this BT_AnalysePartnerDaten _analysePartnerDaten)
        {
            if (_analysePartnerDaten == null)
                return decimal.Zero;

            IEnumerable<BT_PkvVertrag> pkv = _analysePartnerDaten.BestehenderVertrag
                .OfType<BT_PkvVertrag>();

            return (pkv
                .Where(_pkv => (_pkv.MonatsBasisBeitragKV ?? decimal.Zero) > decimal.Zero)
                .Sum(_pkv => _pkv.MonatsBasisBeitragKV.Value) +
                pkv
                .Where(_pkv => (_pkv.MonatsBasisBeitragPV ?? decimal.Zero) > decimal.Zero)
                .Sum(_pkv => _pkv.MonatsBasisBeitragPV.Value)) * 12m;
        }

        /// <summary>
        /// Same summation over the full monthly health and care amounts; for example, 500 plus 70
        /// gives 6840.
        /// </summary>
        public static decimal CalcPkvBeitragAnno(this BT_AnalysePartnerDaten _analysePartnerDaten)
        {
            if (_analysePartnerDaten == null)
                return decimal.Zero;

            IEnumerable<BT_PkvVertrag> pkv = _analysePartnerDaten.BestehenderVertrag
                .OfType<BT_PkvVertrag>();

            return (pkv
                .Where(_pkv => (_pkv.MonatsbeitragKV ?? decimal.Zero) > decimal.Zero)
                .Sum(_pkv => _pkv.MonatsbeitragKV.Value) +
                pkv
                .Where(_pkv => (_pkv.MonatsbeitragPV ?? decimal.Zero) > decimal.Zero)
                .Sum(_pkv => _pkv.MonatsbeitragPV.Value)) * 12m;
        }

        #region Erfassung analysieren/prüfen

        /// <summary>
        /// Returns at most one entry. Product kinds are tried in a fixed order: basis pension, then
        /// Zulagen pension, then private pension, then bAV. The first kind whose first matching
        /// product yields a contribution wins and sets the matching ArtID. If that first product
        /// has no usable contribution, the next kind is tried, not another product of the same
        /// kind.
        /// </summary>
        public static List<BT_Versorgungsbeitrag> BelegeVersorgungsbeitraege(this BT_GewuenschterVertrag _vertrag,
            BT_ST_Zahlungsweise _betrachtungsweise, bool _istPartner)
        {
            var liste = new List<BT_Versorgungsbeitrag>();

            if (_vertrag == null)
                return liste;

            // Flattens the products of every Verkaufprodukt and keeps those of the life BT_Produkt
            // type named in the alias at the top.
            IEnumerable<BT_Produkt> lebenProdukte = _vertrag.Verkaufprodukt.SelectMany(_vProd => _vProd.Produkt).OfType<BT_Produkt>();

            var versorgungsbeitrag = VersorgungsBeitrag(lebenProdukte.FirstOrDefault(_prod => _prod.IstBasisRente()), _betrachtungsweise, _istPartner);

            if (versorgungsbeitrag != null)
            {
                versorgungsbeitrag.ArtID = BT_ST_RechtlicheGestaltung.BasisversorgungAufschubBasisRente;
                liste.Add(versorgungsbeitrag);
                return liste;
            }

            versorgungsbeitrag = VersorgungsBeitrag(lebenProdukte.FirstOrDefault(_prod => _prod.IstZulagenRente()), _betrachtungsweise, _istPartner);

            if (versorgungsbeitrag != null)
            {
                versorgungsbeitrag.ArtID = BT_ST_RechtlicheGestaltung.BasisversorgungAufschubRuerup;
                liste.Add(versorgungsbeitrag);
                return liste;
            }

            versorgungsbeitrag = VersorgungsBeitrag(lebenProdukte.FirstOrDefault(_prod => _prod.IstPrivateRente()), _betrachtungsweise, _istPartner);

            if (versorgungsbeitrag != null)
            {
                versorgungsbeitrag.ArtID = BT_ST_RechtlicheGestaltung.BasisversorgungAufschubSonstige;
                liste.Add(versorgungsbeitrag);
                return liste;
            }

            BT_Produkt bavGewProd = lebenProdukte.FirstOrDefault(_prod => _prod.IstBav());

            versorgungsbeitrag = VersorgungsBeitrag(bavGewProd, _betrachtungsweise, _istPartner);

            if (versorgungsbeitrag != null)
            {
                // bavGewProd is non-null here, because VersorgungsBeitrag returns null for a null
                // product.
                versorgungsbeitrag.ArtID = bavGewProd.GetRechtlicheGestaltung();
                liste.Add(versorgungsbeitrag);
                return liste;
            }

            return liste;
        }

        /// <summary>
        /// A null history entry throws and a null contract is ignored. Each call appends at most
        /// one item with the ArtID from BT_SteuerRechner.GetRechtlicheGestaltung, and repeated
        /// calls append repeated items.
        /// </summary>
        public static void BelegeVersorgungsbeitrag(this BT_Verlaufseintrag _verlaufseintrag, BT_LebenVertrag _lebenVertrag, BT_ST_Zahlungsweise _betrachtungsweise, bool _istPartnerBeitrag)
        {
            if (_verlaufseintrag == null)
                throw new ArgumentNullException("_verlaufseintrag", "BelegeVersorgungsbeitrag benötigt gültigen BiPRO-Netto-Verlauf");
            if (_lebenVertrag == null)
                return;

            BT_Versorgungsbeitrag versorgungsbeitrag = VersorgungsBeitrag(_lebenVertrag, _betrachtungsweise, _istPartnerBeitrag);

            if (versorgungsbeitrag != null)
            {
                versorgungsbeitrag.ArtID = BT_SteuerRechner.GetRechtlicheGestaltung(_lebenVertrag);

                _verlaufseintrag.Versorgungsbeitrag.Add(versorgungsbeitrag);
            }
        }

        public static List<BT_Versorgungsbeitrag> BelegeVersorgungsbeitraege(this BT_GewuenschterBavVertrag _bavVertrag, BT_ST_Zahlungsweise _betrachtungsweise)
        {
            if (_bavVertrag == null)
                return new List<BT_Versorgungsbeitrag>();

            // Keeps products that have BAV or a FirmenProdukt. The query is lazy, so Count() and
            // First() below re-run it over the current product list.
            IEnumerable<BT_Produkt> lebenProdukte = _bavVertrag.Verkaufprodukt.SelectMany(_vProd => _vProd.Produkt)
                .OfType<BT_Produkt>().Where(_prod => (_prod.BAV != null) || (_prod.FirmenProdukt != null));

            // bei Vorgabe den Vertragsbeitrag als Gesamtbeitrag des Produkts übernehmen
            //
            if ((_bavVertrag.VorgabeArt == BT_ST_VorgabeAnalyse.Vorgabe) &&
                (lebenProdukte.Count() == 1))
            {
                BT_Beitrag ab = _bavVertrag.Beitrag.Where(_btrg => _btrg.ArtID == null).FirstOrDefault();

                if (ab != null)
                {
                    BT_Beitrag zw = lebenProdukte.First().GetBeitragObjekte(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();

                    if (zw == null)
                    {
                        zw = new BT_Beitrag();

                        lebenProdukte.First().Beitrag.Add(zw);
                    }

                    // All six fields are overwritten, so any earlier values of an existing total
                    // object are replaced by the contract's values.
                    zw.ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
                    zw.Betrag = ab.Betrag;
                    zw.Dauer = ab.Dauer;
                    zw.Erhebung = ab.Erhebung;
                    zw.Waehrung = ab.Waehrung;
                    zw.Zahlungsweise = ab.Zahlungsweise;
                }
            }

            return GetVersorgungsbeitraege(lebenProdukte, _betrachtungsweise);
        }

        /// <summary>
        /// Selects at most one product per lookup and builds up to seven items in a fixed order,
        /// with ArtIDs assigned per lookup as coded below. A product matched both by a
        /// Durchfuehrungsweg lookup and by the Wertkonto or IstBasisRente lookup yields one item
        /// for each match.
        /// </summary>
        public static List<BT_Versorgungsbeitrag> GetVersorgungsbeitraege(IEnumerable<BT_Produkt> lebenProdukte,
            BT_ST_Zahlungsweise betrachtungsweise)
        {
            var versorgungsbeitraege = new List<BT_Versorgungsbeitrag>();

            BT_Produkt bavProd = lebenProdukte.FirstOrDefault(_prod => _prod.BAV?.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds);
            BT_Produkt ugProd = lebenProdukte.FirstOrDefault(_prod => _prod.BAV?.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse);
            BT_Produkt dkProd = lebenProdukte.FirstOrDefault(_prod => _prod.BAV?.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung);
            BT_Produkt psProd = lebenProdukte.FirstOrDefault(_prod => _prod.BAV?.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse);
            // The ea lookup skips the Pensionskasse product already selected as ps, so one product
            // produces at most one entry.
            BT_Produkt eaProd = lebenProdukte.FirstOrDefault(_prod => _prod != psProd && _prod.BAV?.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse);
            BT_Produkt zkProd = lebenProdukte.FirstOrDefault(_prod => _prod.FirmenProdukt?.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.WertkontoBetriebsrente) == true);
            BT_Produkt basisProd = lebenProdukte.FirstOrDefault(_prod => _prod.IstBasisRente());

            // Items are never built for a partner here; the third argument is always false.
            BT_Versorgungsbeitrag bavBtrg = VersorgungsBeitrag(bavProd, betrachtungsweise, false);

            if (bavBtrg != null)
            {
                bavBtrg.ArtID = BT_ST_RechtlicheGestaltung.DirektZusageBeitragsDynamischLeistungsOrientiert;
                versorgungsbeitraege.Add(bavBtrg);
            }

            BT_Versorgungsbeitrag ugBtrg = VersorgungsBeitrag(ugProd, betrachtungsweise, false);

            if (ugBtrg != null)
            {
                ugBtrg.ArtID = BT_ST_RechtlicheGestaltung.UnterstuetzungskasseDeckungsKapital;
                versorgungsbeitraege.Add(ugBtrg);
            }

            BT_Versorgungsbeitrag dkBtrg = VersorgungsBeitrag(dkProd, betrachtungsweise, false);

            if (dkBtrg != null)
            {
                dkBtrg.ArtID = BT_ST_RechtlicheGestaltung.DirektZusageLumpSum;
                versorgungsbeitraege.Add(dkBtrg);
            }

            BT_Versorgungsbeitrag psBtrg = VersorgungsBeitrag(psProd, betrachtungsweise, false);

            if (psBtrg != null)
            {
                psBtrg.ArtID = BT_ST_RechtlicheGestaltung.Pensionskasse;
                versorgungsbeitraege.Add(psBtrg);
            }

            BT_Versorgungsbeitrag eaBtrg = VersorgungsBeitrag(eaProd, betrachtungsweise, false);

            if (eaBtrg != null)
            {
                eaBtrg.ArtID = BT_ST_RechtlicheGestaltung.DirektZusageExternerDurchfuehrungsweg;
                versorgungsbeitraege.Add(eaBtrg);
            }

            BT_Versorgungsbeitrag zkBtrg = VersorgungsBeitrag(zkProd, betrachtungsweise, false);

            if (zkBtrg != null)
            {
                zkBtrg.ArtID = BT_ST_RechtlicheGestaltung.Wertkonto;
                versorgungsbeitraege.Add(zkBtrg);
            }

            BT_Versorgungsbeitrag basisBtrg = VersorgungsBeitrag(basisProd, betrachtungsweise, false);

            if (basisBtrg != null)
            {
                basisBtrg.ArtID = BT_ST_RechtlicheGestaltung.BasisversorgungAufschubBasisRente;
                versorgungsbeitraege.Add(basisBtrg);
            }

            return versorgungsbeitraege;
        }

        /// <summary>
        /// Uses the product's total contribution, or else its employee contribution, and returns
        /// null when neither exists. In the annual view, the amount is multiplied by IntZahlweise()
        /// of that contribution's frequency and marked annual. Otherwise amount and frequency are
        /// copied. For example, a monthly 100 with an employer part of 20 becomes 1200 and 240 if
        /// IntZahlweise() returns 12. A null Betrag stays null.
        /// </summary>
        private static BT_Versorgungsbeitrag VersorgungsBeitrag(BT_Produktbaustein produkt, BT_ST_Zahlungsweise betrachtungsweise, bool istPartner)
        {
            if (produkt == null)
                return null;

            BT_Beitrag btrgPrd = produkt.Beitrag.FirstOrDefault(_btrg => _btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

            if (btrgPrd == null)
                btrgPrd = produkt.Beitrag.FirstOrDefault(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);

            if (btrgPrd == null)
                return null;

            BT_Versorgungsbeitrag versorgungsbeitrag;

            if (betrachtungsweise == BT_ST_Zahlungsweise.Jaehrlich_1)
            {
                versorgungsbeitrag = new BT_Versorgungsbeitrag()
                {
                    Betrag = btrgPrd.Betrag * btrgPrd.Zahlungsweise.IntZahlweise(),
                    Zahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1,
                    BeginnMonat = produkt.GetBeginnMonat(),
                    BeitragDesPartners = istPartner,
                };
            }
            else
            {
                versorgungsbeitrag = new BT_Versorgungsbeitrag()
                {
                    Betrag = btrgPrd.Betrag,
                    Zahlungsweise = btrgPrd.Zahlungsweise,
                    BeginnMonat = produkt.GetBeginnMonat(),
                    BeitragDesPartners = istPartner,
                };
            }

            // The employer part is GetAgBeitrag plus the VWL and AVWL amounts. It is stored only
            // when positive and is scaled the same way as the amount.
            decimal agBeitrag = produkt.GetAgBeitrag() ?? (decimal)0.0;

            decimal wertgutschrift = produkt.GetBeitrag(BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL).Sum();
            decimal avWertgutschrift = produkt.GetBeitrag(BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL).Sum();

            agBeitrag += wertgutschrift + avWertgutschrift;

            if (agBeitrag > decimal.Zero)
            {
                if (betrachtungsweise == BT_ST_Zahlungsweise.Jaehrlich_1)
                    versorgungsbeitrag.AGBetrag = agBeitrag * btrgPrd.Zahlungsweise.IntZahlweise();
                else
                    versorgungsbeitrag.AGBetrag = agBeitrag;
            }

            // In the annual view the frequency is Jaehrlich_1, so EndeMonat is always December
            // there; only items kept at Einmalig_6 stay without an end month.
            if (versorgungsbeitrag.Zahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                versorgungsbeitrag.EndeMonat = BT_ST_Monat.Dezember_12;

            return versorgungsbeitrag;
        }
        #endregion

        public static decimal? GetNettoeinkommen(this BT_Verlaufseintrag verlaufseintrag, BT_NettoVerlauf nettoVerlauf, BT_Person person, BT_TAA taa)
        {
            // Returns null for a missing entry or person, a person without income, or an entry
            // period other than monthly or annual.
            if (verlaufseintrag == null || person == null || !person.Einkommen.Any())
                return null;

            if (verlaufseintrag.Zeitraum != BT_ST_Zahlungsweise.Monatlich_8 && verlaufseintrag.Zeitraum != BT_ST_Zahlungsweise.Jaehrlich_1)
                return null;

            // Net income is the gross for the entry's period and year less the entry's employee
            // social insurance and total tax; for example, 4000 less 800 and 600 gives 2600.
            decimal bruttoEinkommen = person.SummeBruttoeinkommen(verlaufseintrag.Zeitraum.Value, verlaufseintrag.Jahr, nettoVerlauf, taa);
            decimal sozialVersicherung = verlaufseintrag.SozialVersicherungAN();
            decimal steuer = verlaufseintrag.GesamteSteuer();

            return bruttoEinkommen - sozialVersicherung - steuer;
        }

        public static decimal? GetAuszahlung(this BT_Verlaufseintrag verlaufseintrag, BT_NettoVerlauf nettoVerlauf, BT_Person person, BT_TAA taa)
        {
            if (verlaufseintrag == null)
                return null;

            // Any null from GetNettoeinkommen is passed through. Otherwise the entry's bAV
            // employee contributions are subtracted, so 2600 less 150 gives 2450.
            decimal? nettoEinkommen = GetNettoeinkommen(verlaufseintrag, nettoVerlauf, person, taa);

            if (!nettoEinkommen.HasValue)
                return null;

            return nettoEinkommen - verlaufseintrag.VersorgungsBeitragSummeBavAn();
        }

        public static List<BT_TerminWert> BeitraegeAnno(this BT_Produkt lebenProdukt, BT_TerminWert.BT_Zeitraum betrachtungsweise, bool mitZuzahlungen = false)
        {
            // Requires a product with both Beginn and Ablauf; missing dates throw
            // NullReferenceException. A product without the needed gross or net history also
            // throws.
            if (lebenProdukt == null)
                throw new ArgumentNullException("lebenProdukt", "interner Fehler: ohne Leben-Produkt keine Jahres-Beitrags-Berechnung");

            if (!lebenProdukt.Beginn_DateTime.HasValue)
                throw new NullReferenceException("interner Fehler: BeitraegeAnno benötigt BiPRO-Leben-Produkt mit gültigem Beginn");

            if (!lebenProdukt.Ablauf_DateTime.HasValue)
                throw new NullReferenceException("interner Fehler: BeitraegeAnno benötigt BiPRO-Leben-Produkt mit gültigem Ablauf");

            var beitraege = new List<BT_TerminWert>();
            BT_List<BT_VerlaufsEintrag> beitragsVerlauf;
            BT_List<BT_VerlaufsEintrag> einzahlungsVerlauf = new BT_List<BT_VerlaufsEintrag>();
            BT_ST_Zahlungsweise? zahlungsweise = lebenProdukt.GewuenschteZahlungsweise;

            // A single premium reads the gross history. Any other frequency reads the net history
            // whose surplus scenario matches the main insurance's scenario, default Mittel,
            // falling back to the first net history. The deposit-sum history is chosen the same
            // way and may stay empty.
            if (zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                BT_Verlauf bruttoVerlauf = lebenProdukt.Verlauf.FirstOrDefault(verl => verl.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);

                if (bruttoVerlauf == null)
                    throw new ArgumentException("interner Fehler: BeiträgeAnno benötigt BiPRO-Leben-Produkt mit Brutto-Beitragsverlauf", "lebenProdukt");

                beitragsVerlauf = bruttoVerlauf.Verlaufseintrag;

                if (!beitragsVerlauf.Any())
                    throw new ArgumentNullException("lebenProdukt", "interner Fehler: Das Leben-Produkt enthält keinen Brutto-Beitragsverlauf.");
            }
            else
            {
                IEnumerable<BT_Verlauf> nettoVerlaeufe = lebenProdukt.Verlauf.Where(verl => verl.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2);

                BT_ST_Szenario szenario = BT_ST_Szenario.Mittel;
                BT_Elementarprodukt hauptVersicherung = lebenProdukt.GetHauptVersicherung();

                if (hauptVersicherung != null)
                    szenario = hauptVersicherung.GetSzenario();

                BT_Verlauf nettoVerlauf = nettoVerlaeufe.FirstOrDefault(verl => verl.UeberschussSatzTyp == szenario);

                if (nettoVerlauf == null)
                    nettoVerlauf = nettoVerlaeufe.FirstOrDefault();

                if (nettoVerlauf == null)
                    throw new ArgumentException("interner Fehler: BeiträgeAnno benötigt BiPRO-Leben-Produkt mit Netto-Beitragsverlauf", "lebenProdukt");

                beitragsVerlauf = nettoVerlauf.Verlaufseintrag;

                if (!beitragsVerlauf.Any())
                    throw new ArgumentNullException("lebenProdukt", "interner Fehler: Das Leben-Produkt enthält keinen Netto-Beitragsverlauf.");

                IEnumerable<BT_Verlauf> einzahlungsVerlaeufe = lebenProdukt.Verlauf
                    .Where(verl => verl.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151);

                BT_Verlauf einzahlungen = einzahlungsVerlaeufe.FirstOrDefault(verl => verl.UeberschussSatzTyp == szenario);

                if (einzahlungen == null)
                    einzahlungen = einzahlungsVerlaeufe.FirstOrDefault();

                if (einzahlungen != null)
                    einzahlungsVerlauf = einzahlungen.Verlaufseintrag;
            }

            // Only the first positive entry of each kind is used. The employer share added to
            // every dated value is the fixed employer amount plus VWL plus AVWL, plus any
            // percentage part below.
            BT_Beitrag agBeitrag = lebenProdukt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag &&
                (btrg.Betrag ?? decimal.Zero) > decimal.Zero);
            BT_Beitrag agProzent = lebenProdukt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag &&
                (btrg.Prozentsatz ?? decimal.Zero) > decimal.Zero);
            BT_Beitrag vwl = lebenProdukt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL &&
                (btrg.Betrag ?? decimal.Zero) > decimal.Zero);
            BT_Beitrag avwl = lebenProdukt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL &&
                (btrg.Betrag ?? decimal.Zero) > decimal.Zero);

            decimal agAnteil = agBeitrag != null ? agBeitrag.Betrag.Value : decimal.Zero;

            if (vwl != null)
                agAnteil += vwl.Betrag.Value;

            if (avwl != null)
                agAnteil += avwl.Betrag.Value;

            // The percentage applies to employee amount plus VWL plus VwlAn, rounded away from
            // zero. For example, 5 percent of 200 plus 40 adds 12.00, and 0.125 would round to
            // 0.13. VWL is counted both in the fixed part and in this base.
            if (agProzent != null)
            {
                BT_Beitrag anBeitrag = lebenProdukt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag &&
                    (btrg.Betrag ?? decimal.Zero) > decimal.Zero);
                BT_Beitrag vwlAn = lebenProdukt.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VwlAn &&
                    (btrg.Betrag ?? decimal.Zero) > decimal.Zero);

                decimal prozentsatz = agProzent.Prozentsatz.Value * 0.01m;
                decimal bemessung = decimal.Zero;

                if (anBeitrag != null)
                    bemessung += anBeitrag.Betrag.Value;

                if (vwl != null)
                    bemessung += vwl.Betrag.Value;

                if (vwlAn != null)
                    bemessung += vwlAn.Betrag.Value;

                agAnteil += Math.Round(bemessung * prozentsatz, 2, MidpointRounding.AwayFromZero);
            }

            // In the calendar-year view, each valid entry becomes one value whose period runs from
            // its shifted date to December 31 of that year.
            if (betrachtungsweise == BT_TerminWert.BT_Zeitraum.MonatImKalenderjahr)
            {
                IEnumerable<BT_VerlaufsEintrag> gueltigeBeitraege = beitragsVerlauf
                    .Where(beitrag => beitrag.Termin_DateTime.HasValue && (beitrag.Betrag ?? decimal.Zero) > decimal.Zero);

                BT_VerlaufsEintrag ersterBeitrag = gueltigeBeitraege.FirstOrDefault();
                int monatsVersatz = 0;

                // When Beginn is exactly one month after the commitment date, every date moves
                // back one month. With a commitment on March 15 and Beginn on April 15, an entry
                // dated January 1 lands on December 1 of the previous year.
                if (lebenProdukt.BAV != null && lebenProdukt.BAV.Zusagedatum_DateTime.HasValue)
                {
                    if (lebenProdukt.BAV.Zusagedatum_DateTime.Value.AddMonths(1).Date == lebenProdukt.Beginn_DateTime.Value.Date)
                        monatsVersatz = -1;
                }

                // If the shifted Beginn falls in an earlier year than the first payment, that year
                // gets an extra value with the first payment's amount. For example, Beginn in
                // November 2020 and a first entry in January 2021 add a value from November 2020
                // to December 31, 2020.
                if (lebenProdukt.Dauer != null && (lebenProdukt.Dauer.LaufzeitMonate ?? 0) > 0 && ersterBeitrag != null)
                {
                    DateTime beginnVersetzt = lebenProdukt.Beginn_DateTime.Value.AddMonths(monatsVersatz);

                    if (beginnVersetzt.Year < ersterBeitrag.Termin_DateTime.Value.AddMonths(monatsVersatz).Year)
                    {
                        BT_TerminWert.AddWert(beitraege, beginnVersetzt, new DateTime(beginnVersetzt.Year, 12, 31),
                            ersterBeitrag.Betrag.Value, agAnteil);
                    }
                }

                foreach (BT_VerlaufsEintrag beitrag in gueltigeBeitraege)
                {
                    DateTime terminVersetzt = beitrag.Termin_DateTime.Value.AddMonths(monatsVersatz);

                    BT_TerminWert.AddWert(beitraege, terminVersetzt, new DateTime(terminVersetzt.Year, 12, 31), beitrag.Betrag.Value, agAnteil);
                }

                return beitraege;
            }

            BT_TerminWert letzterWert = null;
            DateTime beginn = lebenProdukt.Beginn_DateTime.Value.Date;
            DateTime ablauf = lebenProdukt.Ablauf_DateTime.Value.Date;
            // Payment months are derived from the Beginn month. Half-yearly adds plus 6, quarterly
            // plus 3, 6 and 9, and monthly uses all twelve months. Beginn in May with quarterly
            // payment gives months 5, 8, 11 and 2.
            List<int> zahlMonate = new List<int>() { beginn.Month };

            if (zahlungsweise == BT_ST_Zahlungsweise.Halbjaehrlich_2)
            {
                zahlMonate.Add(beginn.AddMonths(6).Month);
            }
            else if (zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
            {
                zahlMonate.Add(beginn.AddMonths(3).Month);
                zahlMonate.Add(beginn.AddMonths(6).Month);
                zahlMonate.Add(beginn.AddMonths(9).Month);
            }
            else if (zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
            {
                zahlMonate = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
            }

            int stichtagMonat = 12;
            int stichtagTag = 31;

            // For the balance-year view with a balance date, that date's month and day become each
            // value's period end; otherwise December 31 is used.
            if (betrachtungsweise == BT_TerminWert.BT_Zeitraum.Bilanzjahr && lebenProdukt.BAV != null && lebenProdukt.BAV.Zusage != null &&
                lebenProdukt.BAV.Zusage.BarwertFirma != null && lebenProdukt.BAV.Zusage.BarwertFirma.Bilanzstichtag_DateTime.HasValue)
            {
                DateTime bilanzstichtag = lebenProdukt.BAV.Zusage.BarwertFirma.Bilanzstichtag_DateTime.Value;
                stichtagMonat = bilanzstichtag.Month;
                stichtagTag = bilanzstichtag.Day;
            }

            bool begonnen = false;

            foreach (BT_VerlaufsEintrag beitrag in beitragsVerlauf
                .Where(btrg => btrg.Termin_DateTime.HasValue && (btrg.Betrag ?? decimal.Zero) > decimal.Zero))
            {
                DateTime termin = beitrag.Termin_DateTime.Value.Date;
                DateTime terminPlusEinJahr = termin.AddYears(1);

                // The first valid entry is dated at Beginn. Every entry is then moved forward to
                // Beginn and to the next payment month.
                if (!begonnen)
                {
                    begonnen = true;
                    termin = beginn;
                }

                while (termin < beginn)
                    termin = termin.AddMonths(1);

                while (!zahlMonate.Contains(termin.Month))
                    termin = termin.AddMonths(1);

                // A single premium falling exactly on Ablauf keeps the entry's original date.
                if (zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 && termin == ablauf)
                {
                    DateTime zahlTermin = beitrag.Termin_DateTime.Value;

                    letzterWert = BT_TerminWert.AddWert(beitraege, zahlTermin, new DateTime(zahlTermin.Year, stichtagMonat, stichtagTag),
                        beitrag.Betrag.Value, agAnteil);
                }
                else if (termin < ablauf)
                {
                    int anzahlZahlungen = 1;
                    int monateAbstand = 12;

                    switch (zahlungsweise)
                    {
                        case BT_ST_Zahlungsweise.Monatlich_8:
                            anzahlZahlungen = 12;
                            monateAbstand = 1;
                            break;
                        case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                            anzahlZahlungen = 2;
                            monateAbstand = 6;
                            break;
                        case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                            anzahlZahlungen = 4;
                            monateAbstand = 3;
                            break;
                    }

                    // Adds one value per interval until one year after the entry's original date,
                    // skipping dates at or after Ablauf. A monthly entry dated January 1 yields
                    // twelve values, January 1 to December 1. A date moved forward yields fewer
                    // values, while the deposit check below still multiplies by the full count.
                    while (termin < terminPlusEinJahr)
                    {
                        if (termin < ablauf)
                        {
                            letzterWert = BT_TerminWert.AddWert(beitraege, termin, new DateTime(termin.Year, stichtagMonat, stichtagTag),
                                beitrag.Betrag.Value, agAnteil);
                        }

                        termin = termin.AddMonths(monateAbstand);
                    }

                    // A positive deposit-sum entry dated exactly one year after the entry adds the
                    // excess over the regular payments, without an employer share. For example, a
                    // deposit of 1500 with twelve payments of 100 adds 300 at the entry date.
                    BT_VerlaufsEintrag einzahlung = einzahlungsVerlauf.FirstOrDefault(btrg => btrg.Termin_DateTime.HasValue &&
                        btrg.Termin_DateTime.Value.Date == terminPlusEinJahr && (btrg.Betrag ?? decimal.Zero) > decimal.Zero);

                    if (einzahlung != null)
                    {
                        decimal zusatzBetrag = einzahlung.Betrag.Value - anzahlZahlungen * beitrag.Betrag.Value;

                        if (zusatzBetrag > decimal.Zero)
                        {
                            letzterWert = BT_TerminWert.AddWert(beitraege, beitrag.Termin_DateTime.Value, beitrag.Termin_DateTime.Value,
                                zusatzBetrag, null);
                        }
                    }
                }
            }

            // With no value added yet, a zero value at Beginn seeds the yearly padding loop.
            if (letzterWert == null)
            {
                letzterWert = BT_TerminWert.AddWert(beitraege, lebenProdukt.Beginn_DateTime.Value,
                    new DateTime(lebenProdukt.Beginn_DateTime.Value.Year, stichtagMonat, stichtagTag), decimal.Zero, null);
            }

            // Pads with zero values one year apart, starting from the last value's Termin, until a
            // Termin reaches Ablauf.
            while (letzterWert.Termin < lebenProdukt.Ablauf_DateTime.Value)
            {
                DateTime folgeTermin = letzterWert.Termin.AddYears(1);

                letzterWert = BT_TerminWert.AddWert(beitraege, folgeTermin, folgeTermin, decimal.Zero, null);
            }

            if (mitZuzahlungen)
            {
                // Only additional payments with a positive amount and a start date are added, at
                // that date, without an employer share.
                foreach (BT_Beitrag zuzahlung in lebenProdukt.Beitrag.Where(_beitrag => _beitrag.ArtID == BT_EnumBeitragErweitert.Zuzahlung &&
                    (_beitrag.Betrag ?? decimal.Zero) > decimal.Zero && _beitrag.Erhebung != null && _beitrag.Erhebung.Von_DateTime.HasValue))
                {
                    BT_TerminWert.AddWert(beitraege, zuzahlung.Erhebung.Von_DateTime.Value, zuzahlung.Erhebung.Von_DateTime.Value,
                        zuzahlung.Betrag.Value, null);
                }
            }

            BT_TerminWert letzter = beitraege.LastOrDefault();

            // Values with Wert zero are removed from the end of the list one at a time, so an
            // empty list stays empty.
            while (letzter != null && letzter.Wert == decimal.Zero)
            {
                beitraege.Remove(letzter);
                letzter = beitraege.LastOrDefault();
            }

            // The balance-year view re-pads zero values yearly after the last remaining value
            // until Ablauf. It then prepends empty values so the list reaches back to the year of
            // the adjusted balance date.
            if (betrachtungsweise == BT_TerminWert.BT_Zeitraum.Bilanzjahr)
            {
                if (letzter != null && lebenProdukt.Ablauf_DateTime.HasValue)
                {
                    DateTime folgeTermin = letzter.Termin.AddYears(1);

                    while (folgeTermin < lebenProdukt.Ablauf_DateTime.Value)
                    {
                        BT_TerminWert.AddWert(beitraege, folgeTermin, folgeTermin, decimal.Zero, null);
                        folgeTermin = folgeTermin.AddYears(1);
                    }
                }

                BT_TerminWert ersterWert = beitraege.FirstOrDefault();

                if (ersterWert != null && lebenProdukt.Beginn_DateTime.HasValue && lebenProdukt.BAV != null && lebenProdukt.BAV.Zusage != null &&
                    lebenProdukt.BAV.Zusage.BarwertFirma != null && lebenProdukt.BAV.Zusage.BarwertFirma.Bilanzstichtag_DateTime.HasValue)
                {
                    DateTime bilanzstichtag = lebenProdukt.BAV.Zusage.BarwertFirma.Bilanzstichtag_DateTime.Value;

                    // The balance date is moved back into the Beginn year, one more year back when
                    // the commitment predates Beginn's year, then forward until it is not before
                    // the commitment. With a date of June 30, 2030, Beginn in 2020 and a
                    // commitment in November 2019, this gives June 30, 2020. A first value in 2021
                    // then gets one 2020 value prepended.
                    while (bilanzstichtag.Year > lebenProdukt.Beginn_DateTime.Value.Year)
                        bilanzstichtag = bilanzstichtag.AddYears(-1);

                    if (lebenProdukt.BAV.Zusagedatum_DateTime.HasValue &&
                        lebenProdukt.BAV.Zusagedatum_DateTime.Value.Year < lebenProdukt.Beginn_DateTime.Value.Year)
                    {
                        bilanzstichtag = bilanzstichtag.AddYears(-1);
                    }

                    if (lebenProdukt.BAV.Zusagedatum_DateTime.HasValue)
                    {
                        while (bilanzstichtag < lebenProdukt.BAV.Zusagedatum_DateTime.Value)
                            bilanzstichtag = bilanzstichtag.AddYears(1);
                    }

                    while (bilanzstichtag.Year < ersterWert.Termin.Year)
                    {
                        // Prepended values carry only a Termin, one year before the current first
                        // value.
                        ersterWert = new BT_TerminWert()
                        {
                            Termin = ersterWert.Termin.AddYears(-1)
                        };

                        beitraege.Insert(0, ersterWert);
                    }
                }
            }

            return beitraege;
        }

        public static decimal NettoBeitrag(this BT_Produkt _produkt, BT_Geschaeftsvorgang _daten)
        {
            if (_produkt == null)
                throw new ArgumentNullException("_produkt", "ohne Leben-Produkt keine Jahres-Beitrags-Berechnung");

            // Net entries from every net history are concatenated in list order.
            List<BT_VerlaufsEintrag> nettoBeitraege = _produkt.Verlauf
                .Where(_verl => _verl.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2)
                .SelectMany(_verl => _verl.Verlaufseintrag).ToList();

            // With no net entries at all, an error is logged via
            // FehlerBiproDatenUnvollstaendigOderFehlerhaft and an exception is thrown. With
            // entries but none positive, zero is returned.
            if (!nettoBeitraege.Any())
            {
                BT_Basis.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.SteuerRechner, "Das Leben-Produkt enthält keinen Netto-Beitragsverlauf!", _daten);
                throw new ArgumentNullException("_produkt", "Das Leben-Produkt enthält keinen Netto-Beitragsverlauf!");
            }

            BT_VerlaufsEintrag ersterBeitrag = nettoBeitraege.FirstOrDefault(_beitrag => (_beitrag.Betrag ?? decimal.Zero) > decimal.Zero);

            if (ersterBeitrag == null)
                return decimal.Zero;

            return ersterBeitrag.Betrag ?? decimal.Zero;
        }

        public static void BelegeNettoBeitragsVerlauf(this BT_Produkt _lebenProdukt, decimal _beitrag)
        {
            if (_lebenProdukt == null)
                throw new ArgumentNullException("_lebenProdukt", "BelegeNettoBeitragsVerlauf benötigt gültiges BiPRO-Leben-Produkt");

            // Every existing net history is removed first, and a new empty one is always added,
            // even when a date is missing and no entries follow.
            _lebenProdukt.Verlauf.RemoveAll(_verlauf => _verlauf.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2);

            // The increase rate comes from the product's first dynamic with Hochrechnung and a
            // positive Wert, or else from the main insurance.
            BT_Dynamik dynamik = _lebenProdukt.Dynamik.FirstOrDefault(_dyn => _dyn.Hochrechnung == true && (_dyn.Wert ?? decimal.Zero) > decimal.Zero);

            if (dynamik == null)
            {
                BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

                if (hauptVersicherung != null)
                    dynamik = hauptVersicherung.Dynamik.FirstOrDefault(_dyn => _dyn.Hochrechnung == true && (_dyn.Wert ?? decimal.Zero) > decimal.Zero);
            }

            decimal dynamikSatz = (dynamik != null && dynamik.Wert.HasValue) ? dynamik.Wert.Value : decimal.Zero;

            BT_Verlauf nettoVerlauf = new BT_Verlauf()
            {
                ArtID = BT_EnumLeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2
            };

            _lebenProdukt.Verlauf.Add(nettoVerlauf);

            if (!_lebenProdukt.Ablauf_DateTime.HasValue || !_lebenProdukt.Beginn_DateTime.HasValue)
                return;

            DateTime termin = _lebenProdukt.Beginn_DateTime.Value.Date;
            DateTime? dynamikEnde = null;

            if (dynamik != null && dynamik.Ablauf_DateTime.HasValue)
                dynamikEnde = dynamik.Ablauf_DateTime.Value.Date;

            // Writes one entry a year from Beginn up to, but not including, Ablauf; a single
            // premium stops after the entry at Beginn.
            while (termin < _lebenProdukt.Ablauf_DateTime.Value)
            {
                nettoVerlauf.Verlaufseintrag.Add(new BT_VerlaufsEintrag()
                {
                    Betrag = _beitrag,
                    Termin_DateTime = termin
                });

                if (_lebenProdukt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                    return;

                termin = termin.AddYears(1);

                // The amount grows only while the next date is on or before the dynamic's Ablauf;
                // a dynamic without Ablauf adds no growth. At 3 percent, 100 becomes 103.00,
                // 106.09 and then 109.27, each rounded to two decimals with midpoints to even.
                if (dynamikSatz > decimal.Zero && dynamikEnde.HasValue && termin <= dynamikEnde.Value)
                    _beitrag = Math.Round(_beitrag * (decimal.One + dynamikSatz * 0.01m), 2);
            }
        }

        public static decimal GetVersorgungsLuecke(this BT_AnalysePartnerDaten analysePartnerDaten, BT_ST_Versorgungsart versorgungsart, BT_ST_Zahlungsweise zw)
        {
            // Computes the gap with unweighted values.
            return GetVersorgungsLueckeInflation(analysePartnerDaten, versorgungsart, zw, BT_GewichteterWert.Ohne);
        }

        public static decimal GetVersorgungsLueckeInflation(this BT_AnalysePartnerDaten analysePartnerDaten, BT_ST_Versorgungsart versorgungsart,
            BT_ST_Zahlungsweise zw, BT_GewichteterWert gewichteterWertArt)
        {
            // The gap is need minus existing provision, floored at zero. For example, a need of
            // 2000 with 1400 existing gives 600, and 2100 existing gives zero. A missing desired
            // provision leaves the need at zero.
            if (analysePartnerDaten == null)
                throw new ArgumentNullException("_analysePartnerDaten", "interner Fehler: GetVersorgungsLuecke benötigt gültige BiPRO-AnalysePartnerDaten");

            decimal bedarf = decimal.Zero;

            BT_Versorgungsbaustein gewuenscht = analysePartnerDaten.GetGewuenschteVersorgung(versorgungsart);
            // The cast yields null when the desired provision is not a sum, which skips the
            // net-value fallbacks below.
            BT_VersorgungsSumme gewuenschteSumme = gewuenscht as BT_VersorgungsSumme;

            if (gewuenscht != null)
            {
                switch (gewichteterWertArt)
                {
                    // For today's weighting the order is: weighted value, then plain value, then
                    // the sum's weighted net value, then its net value.
                    case BT_GewichteterWert.Heute:
                        if (gewuenscht.GewichteterWertHeute.HasValue)
                            bedarf = gewuenscht.GewichteterWertHeute.Value;
                        else if (gewuenscht.Wert.HasValue)
                            bedarf = gewuenscht.Wert.Value;
                        else if (gewuenschteSumme != null)
                        {
                            if (gewuenschteSumme.GewichteterNettoWertHeute.HasValue)
                                bedarf = gewuenschteSumme.GewichteterNettoWertHeute.Value;
                            else if (gewuenschteSumme.NettoWert.HasValue)
                                bedarf = gewuenschteSumme.NettoWert.Value;
                        }
                        break;

                    // The pension-start weighting uses the same order with pension-start fields.
                    case BT_GewichteterWert.Rentenbeginn:
                        if (gewuenscht.GewichteterWertRentenBeginn.HasValue)
                            bedarf = gewuenscht.GewichteterWertRentenBeginn.Value;
                        else if (gewuenscht.Wert.HasValue)
                            bedarf = gewuenscht.Wert.Value;
                        else if (gewuenschteSumme != null)
                        {
                            if (gewuenschteSumme.GewichteterNettoWertRentenBeginn.HasValue)
                                bedarf = gewuenschteSumme.GewichteterNettoWertRentenBeginn.Value;
                            else if (gewuenschteSumme.NettoWert.HasValue)
                                bedarf = gewuenschteSumme.NettoWert.Value;
                        }
                        break;

                    default:
                        if (gewuenscht.Wert.HasValue)
                            bedarf = gewuenscht.Wert.Value;
                        else if (gewuenschteSumme != null)
                            bedarf = gewuenschteSumme.NettoWert ?? decimal.Zero;
                        break;
                }
            }

            decimal vorhanden = decimal.Zero;

            BT_VersorgungsSumme versorgungsSumme = analysePartnerDaten.GetVersorgungsSumme(versorgungsart);

            if (versorgungsSumme != null)
            {
                // Berufsunfaehigkeit always uses the plain value, whatever weighting is requested.
                if (versorgungsart == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                {
                    vorhanden = versorgungsSumme.Wert ?? decimal.Zero;
                }
                else
                {
                    switch (gewichteterWertArt)
                    {
                        case BT_GewichteterWert.Heute:
                            vorhanden = versorgungsSumme.GewichteterNettoWertHeute ?? versorgungsSumme.NettoWert ?? decimal.Zero;
                            break;

                        case BT_GewichteterWert.Rentenbeginn:
                            vorhanden = versorgungsSumme.GewichteterNettoWertRentenBeginn ?? versorgungsSumme.NettoWert ?? decimal.Zero;
                            break;

                        default:
                            // Without inflation 057 nets the sum for today only.
                            vorhanden = versorgungsSumme.NettoWert ?? versorgungsSumme.GewichteterNettoWertHeute ?? decimal.Zero;
                            break;
                    }
                }
            }

            if (vorhanden > bedarf)
                return decimal.Zero;

            return bedarf - vorhanden;
        }

        public static decimal GetBruttoGesetzlicheVersorgung(this BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_Versorgungsart _versArt,
            BT_GewichteterWert? _gewichteterWertArt)
        {
            if (_analysePartnerDaten == null)
                throw new ArgumentNullException("_analysePartnerDaten", "interner Fehler: GetBruttoGesetzlicheVersorgung benötigt gültige BiPRO-AnalysePartnerDaten");

            // With no statutory provision of that kind, zero is returned.
            BT_GesetzlicherVersorgungsbaustein gesetzlicheVersorgung = _analysePartnerDaten.GetGesetzlicheVersorgung(_versArt);

            if (gesetzlicheVersorgung == null)
                return decimal.Zero;

            // A null or unlisted weighting returns the plain value. A weighted request falls back
            // to the plain value and then to zero.
            switch (_gewichteterWertArt)
            {
                case BT_GewichteterWert.Heute:
                    return gesetzlicheVersorgung.GewichteterWertHeute ?? gesetzlicheVersorgung.Wert ?? decimal.Zero;

                case BT_GewichteterWert.Rentenbeginn:
                    return gesetzlicheVersorgung.GewichteterWertRentenBeginn ?? gesetzlicheVersorgung.Wert ?? decimal.Zero;
            }

            return gesetzlicheVersorgung.Wert ?? decimal.Zero;
        }

        public static DateTime GetTerminAltersrente(this BT_Person _person)
        {
            if (_person == null)
                throw new ArgumentNullException("_person", "interner Fehler: GetTerminAltersrente benötigt gültige BiPRO-Person");

            BT_AnalysePartnerDaten analysePartnerDaten = _person.GetAnalysePartnerDaten();

            // Priority: desired pension start from partner data, then the first day of the tax
            // year and month, then the current local time including its time of day.
            DateTime termin = DateTime.Now;

            if (analysePartnerDaten != null && analysePartnerDaten.GewuenschterRentenbeginn_DateTime.HasValue)
            {
                termin = analysePartnerDaten.GewuenschterRentenbeginn_DateTime.Value;
            }
            else if (_person.Einkommenssteuer != null && _person.Einkommenssteuer.SteuerJahr.HasValue &&
                _person.Einkommenssteuer.SteuerMonat.HasValue)
            {
                termin = new DateTime(_person.Einkommenssteuer.SteuerJahr.Value,
                    BT_DatenAllgemein.IntMonat(_person.Einkommenssteuer.SteuerMonat.Value), 1);
            }

            return termin;
        }

        /// <summary>
        /// Merges calculator histories into the analysis data. Passing the same list instance does
        /// nothing. Histories without product ids merge into the first existing one without ids, or
        /// are added by reference when none exists. Histories with product ids replace existing
        /// ones with equal ids.
        /// </summary>
        public static void AddNettoVerlauf(this BT_AnalyseDaten _analyseDaten, BT_List<BT_NettoVerlauf> _nettoVerlauf)
        {
            var zuEntfernen = new List<BT_NettoVerlauf>();

            if (ReferenceEquals(_nettoVerlauf, _analyseDaten.NettoVerlauf))
                return;

            foreach (BT_NettoVerlauf rechnerNettoVerlauf in _nettoVerlauf)
            {
                if (rechnerNettoVerlauf.ProduktID.Count == 0)
                {
                    BT_NettoVerlauf vorhandenerVerlauf = _analyseDaten.NettoVerlauf.FirstOrDefault(verlauf => verlauf.ProduktID.Count == 0);

                    if (vorhandenerVerlauf == null)
                    {
                        _analyseDaten.NettoVerlauf.Add(rechnerNettoVerlauf);
                    }
                    else
                    {
                        foreach (BT_Verlaufseintrag eintrag in rechnerNettoVerlauf.Verlaufseintrag)
                        {
                            // An incoming entry replaces any existing entry of the same Jahr.
                            // Existing 2023 and 2024 plus an incoming 2024 leave 2023 and the new
                            // 2024, ordered by the list's default sort.
                            vorhandenerVerlauf.Verlaufseintrag.RemoveAll(x => x.Jahr == eintrag.Jahr);
                            vorhandenerVerlauf.Verlaufseintrag.Add(eintrag);
                        }

                        vorhandenerVerlauf.Verlaufseintrag.Sort();
                    }
                }
                else
                {
                    // Matches are collected before the new history is appended, and removal
                    // happens after the loop. If two incoming histories share ids, the second's
                    // matches include the first incoming one, so the later one is kept.
                    List<BT_NettoVerlauf> gleicheVerlaeufe = _analyseDaten.NettoVerlauf
                        .Where(x => BT_AllgemeineFunktionen.HatGleicheWerte<string>(x.ProduktID, rechnerNettoVerlauf.ProduktID)).ToList();

                    zuEntfernen.AddRange(gleicheVerlaeufe);
                    _analyseDaten.NettoVerlauf.Add(rechnerNettoVerlauf);
                }
            }

            foreach (BT_NettoVerlauf verlauf in zuEntfernen)
                _analyseDaten.NettoVerlauf.Remove(verlauf);
        }

        public static decimal GetPrivateVersorgungWert(this BT_AnalysePartnerDaten _analysePartnerDaten, BT_GewichteterWert _gewichteterWert,
            BT_ST_Versorgungsart versArt = BT_ST_Versorgungsart.Alter)
        {
            // Requires non-null partner data. Sums existing modules of the given kind with one of
            // the three Basisversorgung designs, treating a missing value as zero.
            IEnumerable<BT_VorhandenerVersorgungsbaustein> versorgungen = _analysePartnerDaten.VorhandeneVersorgung
                .OfType<BT_VorhandenerVersorgungsbaustein>()
                .Where(versorgung => versorgung.ArtID == versArt &&
                    (versorgung.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.BasisversorgungAufschubSonstige ||
                     versorgung.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.BasisversorgungAufschubBasisRente ||
                     versorgung.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.BasisversorgungAufschubRuerup));

            switch (_gewichteterWert)
            {
                case BT_GewichteterWert.Heute:
                    return versorgungen.Sum(x => x.GewichteterWertHeute ?? decimal.Zero);

                case BT_GewichteterWert.Rentenbeginn:
                    return versorgungen.Sum(x => x.GewichteterWertRentenBeginn ?? decimal.Zero);

                default:
                    return versorgungen.Sum(x => x.Wert ?? decimal.Zero);
            }
        }

        public static decimal GetBetrieblicheVersorgungWert(this BT_AnalysePartnerDaten analysePartnerDaten, BT_GewichteterWert gewichteterWert,
            BT_ST_Versorgungsart versArt = BT_ST_Versorgungsart.Alter)
        {
            // Sums existing modules of the given kind with one of the seven designs listed. The
            // weighting chooses the field, and a missing value counts as zero.
            IEnumerable<BT_VorhandenerVersorgungsbaustein> versorgungen = analysePartnerDaten.VorhandeneVersorgung
                .OfType<BT_VorhandenerVersorgungsbaustein>()
                .Where(versorgung => versorgung.ArtID == versArt &&
                    (versorgung.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.DirektZusageBeitragsDynamischLeistungsOrientiert ||
                     versorgung.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Direktversicherung40b ||
                     versorgung.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.UnterstuetzungskasseDeckungsKapital ||
                     versorgung.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Pensionskasse ||
                     versorgung.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.DirektZusageExternerDurchfuehrungsweg ||
                     versorgung.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.DirektZusageLumpSum ||
                     versorgung.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Wertkonto));

            switch (gewichteterWert)
            {
                case BT_GewichteterWert.Heute:
                    return versorgungen.Sum(x => x.GewichteterWertHeute ?? decimal.Zero);

                case BT_GewichteterWert.Rentenbeginn:
                    return versorgungen.Sum(x => x.GewichteterWertRentenBeginn ?? decimal.Zero);

                default:
                    return versorgungen.Sum(x => x.Wert ?? decimal.Zero);
            }
        }

        public static decimal GetWertVorhandeneVersorgung(this BT_AnalysePartnerDaten _analysePartnerDaten, BT_ST_RechtlicheGestaltung _rechtlicheGestaltung,
            BT_GewichteterWert _gewichteterWert, BT_ST_Versorgungsart versArt = BT_ST_Versorgungsart.Alter)
        {
            // Sums modules of the given kind with exactly one design, using the same weighting and
            // null-as-zero rule.
            IEnumerable<BT_VorhandenerVersorgungsbaustein> versorgungen = _analysePartnerDaten.VorhandeneVersorgung
                .OfType<BT_VorhandenerVersorgungsbaustein>()
                .Where(versorgung => versorgung.ArtID == versArt && versorgung.RechtlicheGestaltung == _rechtlicheGestaltung);

            switch (_gewichteterWert)
            {
                case BT_GewichteterWert.Heute:
                    return versorgungen.Sum(x => x.GewichteterWertHeute ?? decimal.Zero);

                case BT_GewichteterWert.Rentenbeginn:
                    return versorgungen.Sum(x => x.GewichteterWertRentenBeginn ?? decimal.Zero);

                default:
                    return versorgungen.Sum(x => x.Wert ?? decimal.Zero);
            }
        }
    }
}
