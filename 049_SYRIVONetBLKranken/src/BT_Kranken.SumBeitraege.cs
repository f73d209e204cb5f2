/*
 * Builds premium totals for every sales product in Verkaufsproduktlist by walking three levels:
 * the sales product, each health product inside it, and each tariff inside each product.
 * Zero-valued placeholder entries are created first, so later steps can find them by ArtID and
 * Zahlungsweise and add into them. For each tariff, the monthly amounts and the quarterly,
 * half-yearly and yearly amounts derived from them are added to the product totals. Those product
 * totals are then rolled up into the sales product. When a non-monthly payment frequency is
 * wished, discounted net amounts are derived from the monthly total, and
 * BelegeJaehrlicheBeitragssumme is called last.
 */
using System;
using System.Linq;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.KrankenBasis;
using Datentypen = SYRIVO.Net.DM.Bipro.Datentypen;
using Tarifierung = SYRIVO.Net.DM.Bipro.Tarifierung;
using Nvg = SYRIVO.Net.DM.Zendelio;

namespace SYRIVO.Net.BL.Kranken
{
    public partial class BT_Kranken : BT_KrankenBasis
    {
        /// <summary>
        /// Changes the Beitrag collections in place and returns nothing. Existing entries are not
        /// reset, because placeholders are only added when missing, so any Betrag already on a
        /// matching entry is the starting value of its sum. Every lookup uses FirstOrDefault, so
        /// only the first entry with a given ArtID and Zahlungsweise receives additions.
        /// </summary>
        protected void SumBeitraege()
        {
            // Each sales product is processed completely, up to and including
            // BelegeJaehrlicheBeitragssumme, before the next one starts. No amounts are carried
            // from one sales product to another.
            foreach (var _vk in Verkaufsproduktlist)
            {
                // Placeholder totals on the sales product: the inclusive total for each of the
                // four payment frequencies, plus the monthly tariff premium without the statutory
                // part. They must exist before the roll-up further down, which skips any addition
                // where either side is null.
                if (!_vk.Beitrag.Any(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Monatlich_8))
                    _vk.Beitrag.Add(new Tarifierung.BT_Beitrag
                    {
                        ArtID = Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                        Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                        Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Monatlich_8,
                        Betrag = 0m
                    });
                if (!_vk.Beitrag.Any(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Vierteljaehrlich_4))
                    _vk.Beitrag.Add(new Tarifierung.BT_Beitrag
                    {
                        ArtID = Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                        Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                        Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Vierteljaehrlich_4,
                        Betrag = 0m
                    });
                if (!_vk.Beitrag.Any(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Halbjaehrlich_2))
                    _vk.Beitrag.Add(new Tarifierung.BT_Beitrag
                    {
                        ArtID = Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                        Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                        Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Halbjaehrlich_2,
                        Betrag = 0m
                    });
                // The yearly inclusive total later receives both the discounted yearly values of
                // regular tariffs and the amounts set for travel tariffs.
                if (!_vk.Beitrag.Any(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1))
                    _vk.Beitrag.Add(new Tarifierung.BT_Beitrag
                    {
                        ArtID = Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                        Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                        Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1,
                        Betrag = 0m
                    });
                // This ArtID is kept only as a monthly entry; no other payment frequency of it is
                // summed anywhere in this method.
                if (!_vk.Beitrag.Any(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Monatlich_8))
                    _vk.Beitrag.Add(new Tarifierung.BT_Beitrag
                    {
                        ArtID = Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04,
                        Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                        Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Monatlich_8,
                        Betrag = 0m
                    });

                // OfType passes only BT_KrankenProdukt instances, so any other product in
                // _vk.Produkt is skipped and adds nothing to the sales product totals.
                foreach (DM.Bipro.Kranken.BT_KrankenProdukt _produkt in _vk.Produkt.OfType<DM.Bipro.Kranken.BT_KrankenProdukt>())
                {
                    // The same placeholder set is created on the product, so each tariff below has
                    // an entry to add into.
                    if (!_produkt.Beitrag.Any(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Monatlich_8))
                        _produkt.Beitrag.Add(new Tarifierung.BT_Beitrag
                        {
                            ArtID = Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                            Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                            Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Monatlich_8,
                            Betrag = 0m
                        });
                    if (!_produkt.Beitrag.Any(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Vierteljaehrlich_4))
                        _produkt.Beitrag.Add(new Tarifierung.BT_Beitrag
                        {
                            ArtID = Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                            Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                            Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Vierteljaehrlich_4,
                            Betrag = 0m
                        });
                    if (!_produkt.Beitrag.Any(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Halbjaehrlich_2))
                        _produkt.Beitrag.Add(new Tarifierung.BT_Beitrag
                        {
                            ArtID = Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                            Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                            Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Halbjaehrlich_2,
                            Betrag = 0m
                        });
                    if (!_produkt.Beitrag.Any(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1))
                        _produkt.Beitrag.Add(new Tarifierung.BT_Beitrag
                        {
                            ArtID = Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                            Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                            Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1,
                            Betrag = 0m
                        });
                    if (!_produkt.Beitrag.Any(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Monatlich_8))
                        _produkt.Beitrag.Add(new Tarifierung.BT_Beitrag
                        {
                            ArtID = Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04,
                            Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                            Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Monatlich_8,
                            Betrag = 0m
                        });
                    // This check matches on ArtID alone, so an existing Wunschbeitrag with any
                    // payment frequency counts, and a new one is created as monthly. It is filled
                    // only for the PTF tariffs in the daily-rate case below and is never rolled up
                    // into the sales product.
                    if (!_produkt.Beitrag.Any(_beitrag => _beitrag.ArtID == Nvg.Allgemein.BT_EnumBeitragErweitert.Wunschbeitrag))
                        _produkt.Beitrag.Add(new Tarifierung.BT_Beitrag
                        {
                            ArtID = Nvg.Allgemein.BT_EnumBeitragErweitert.Wunschbeitrag,
                            Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                            Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Monatlich_8,
                            Betrag = 0m
                        });

                    // Tariffs are processed in collection order, which matters for the PTF1
                    // overwrite below. Elementary products that are not BT_Tarif are skipped.
                    foreach (DM.Bipro.Kranken.BT_Tarif _tarif in _produkt.Elementarprodukt.OfType<DM.Bipro.Kranken.BT_Tarif>())
                    {
                        // Stays 0 when no payment frequency is wished or the group is family
                        // insurance. In that case the tariff's yearly entry is set to 0 and adds
                        // nothing to the product.
                        decimal _beitragGegenErhoehungssatz = 0m;
                        // Tariffs for which IstAuslandsreisekranken returns true contribute only a
                        // yearly amount. They add nothing to the monthly, quarterly or half-yearly
                        // totals.
                        if (IstAuslandsreisekranken(_tarif.TarifID))
                        {
                            // A null Versichertengruppe does not equal Familienversicherung, so it
                            // is treated like any non-family group.
                            Nvg.Kranken.BT_ST_KVEinzelFamilie? _vgKasse = _produkt.Versichertengruppe;
                            if (_tarif.GewuenschteZahlungsweise != null)
                                if (_vgKasse != Nvg.Kranken.BT_ST_KVEinzelFamilie.Familienversicherung)
                                {
                                    // The amount is computed for the wished payment frequency, but
                                    // it is stored below under the yearly entry, whichever
                                    // frequency was wished.
                                    _beitragGegenErhoehungssatz = _tarif.BruttobeitragMitZuschlag(_tarif.GewuenschteZahlungsweise.Value);
                                }

                            // The entry is created without a Betrag because the value is assigned
                            // right after. This check guarantees that the lookup for _bE finds an
                            // entry.
                            if (!_tarif.Beitrag.Any(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1))
                                _tarif.Beitrag.Add(new Tarifierung.BT_Beitrag
                                {
                                    ArtID = Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                                    Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                                    Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1
                                });

                            Tarifierung.BT_Beitrag _bE = _tarif.Beitrag.Where(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1).FirstOrDefault();
                            _bE.Betrag = _beitragGegenErhoehungssatz;

                            // Adds onto the product's yearly total, which was ensured at the start
                            // of this product's loop. That total may already hold amounts from
                            // earlier tariffs of the same product.
                            Tarifierung.BT_Beitrag _bE_Gesamt = _produkt.Beitrag.Where(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1).FirstOrDefault();
                            if (_bE_Gesamt != null)
                                _bE_Gesamt.Betrag = _bE_Gesamt.Betrag + _bE.Betrag;
                        }
                        else
                        {
                            // The monthly gross amount drives the inclusive totals and the derived
                            // frequencies. The amount without surcharge feeds only the
                            // TarifbeitragOhneGesetzlichen_04 total.
                            decimal _bruttobeitrag = _tarif.BruttobeitragBeiMonatlicherZahlweise();
                            decimal _beitragOhneZuschlag = _tarif.BeitragOhneZuschlagBeiMonatlicherZahlweise();

                            // With daily-rate input, the gross amounts of PTF1, PTF2 and PTF3 are
                            // collected in the product's Wunschbeitrag, in addition to the regular
                            // totals below.
                            if (_produkt.VorgabeArt == Nvg.Kranken.BT_EnumVorgabeBerechnungErweitert.Tagessaetze)
                            {
                                // PTF1 overwrites the Wunschbeitrag, while PTF2 and PTF3 add to
                                // it, so PTF1 must come first in Elementarprodukt. For example,
                                // PTF1 at 20.00 followed by PTF2 at 15.00 gives 35.00, but the
                                // reverse order leaves 20.00.
                                if (_tarif.TarifID == "PTF1" || _tarif.TarifID == "PTF2" || _tarif.TarifID == "PTF3")
                                {
                                    // This uses the first Wunschbeitrag of the product, which the
                                    // check before the tariff loop ensured exists.
                                    Tarifierung.BT_Beitrag _b = _produkt.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Nvg.Allgemein.BT_EnumBeitragErweitert.Wunschbeitrag).FirstOrDefault();
                                    if (_b != null)
                                        if (_tarif.TarifID == "PTF1")
                                            _b.Betrag = _bruttobeitrag;
                                        else
                                            _b.Betrag = _b.Betrag + _bruttobeitrag;
                                }
                            }

                            // Looks up the product's monthly inclusive total, which receives the
                            // gross amount, and the monthly TarifbeitragOhneGesetzlichen_04 total,
                            // which receives the amount without surcharge.
                            Tarifierung.BT_Beitrag _bGs = _produkt.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag_.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Monatlich_8).FirstOrDefault();
                            Tarifierung.BT_Beitrag _bGes = _produkt.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04 && _beitrag_.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Monatlich_8).FirstOrDefault();
                            if (_bGs != null)
                                _bGs.Betrag = _bGs.Betrag + _bruttobeitrag;

                            if (_bGes != null)
                                _bGes.Betrag = _bGes.Betrag + _beitragOhneZuschlag;

                            // This is the same call that produced _bruttobeitrag, so all derived
                            // frequencies below are based on the monthly gross amount.
                            decimal _betragOhneGesetzlichen = _tarif.BruttobeitragBeiMonatlicherZahlweise();
                            // Quarterly amount is three months less 1 percent, rounded to cents
                            // with midpoints away from zero. For example, a monthly 10.09 gives 3
                            // × 10.09 × 0.99 = 29.9673, which is stored as 29.97.
                            Tarifierung.BT_Beitrag _beitrag = new Tarifierung.BT_Beitrag
                            {
                                ArtID = Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                                Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                                Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Vierteljaehrlich_4,
                                Betrag = Math.Round(3 * _betragOhneGesetzlichen * 0.99m, 2, MidpointRounding.AwayFromZero)
                            };
                            // The tariff keeps its own rounded quarterly figure, and the same
                            // value is added to the product total. The product total is therefore
                            // a sum of per-tariff rounded values.
                            _tarif.Beitrag.Add(_beitrag);

                            _bGs = _produkt.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag_.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Vierteljaehrlich_4).FirstOrDefault();
                            if (_bGs != null)
                                _bGs.Betrag = _bGs.Betrag + _beitrag.Betrag;

                            // Half-yearly amount is six months less 2 percent. For example, a
                            // monthly 100.00 gives 6 × 100.00 × 0.98 = 588.00.
                            _beitrag = new Tarifierung.BT_Beitrag
                            {
                                ArtID = Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                                Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                                Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Halbjaehrlich_2,
                                Betrag = Math.Round(6 * _betragOhneGesetzlichen * 0.98m, 2, MidpointRounding.AwayFromZero)
                            };
                            _tarif.Beitrag.Add(_beitrag);

                            _bGs = _produkt.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag_.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Halbjaehrlich_2).FirstOrDefault();
                            if (_bGs != null)
                                _bGs.Betrag = _bGs.Betrag + _beitrag.Betrag;

                            // Yearly amount is twelve months less 4 percent. For example, a
                            // monthly 100.00 gives 12 × 100.00 × 0.96 = 1152.00.
                            _beitrag = new Tarifierung.BT_Beitrag
                            {
                                ArtID = Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                                Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                                Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1,
                                Betrag = Math.Round(12 * _betragOhneGesetzlichen * 0.96m, 2, MidpointRounding.AwayFromZero)
                            };
                            _tarif.Beitrag.Add(_beitrag);

                            _bGs = _produkt.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag_.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1).FirstOrDefault();
                            if (_bGs != null)
                                _bGs.Betrag = _bGs.Betrag + _beitrag.Betrag;
                        }
                    }

                    // Product totals reach the sales product unless IstPflegerechner returns true
                    // and GetAbsicherungGewuenscht reports no care cover wish for the product's
                    // first insured person. When IstPflegerechner returns false, the second call
                    // is not made at all. If the condition fails, the totals stay on the product
                    // only.
                    if (!IstPflegerechner() || GetAbsicherungGewuenscht(_produkt.VersichertePerson.FirstOrDefault(), DM.Bipro.Analyse.BT_ST_Versorgungsart.Pflege))
                    {
                        // Each pair of lookups adds the product entry into the sales product entry
                        // with the same ArtID and frequency. If either side is missing, that
                        // addition is skipped.
                        Tarifierung.BT_Beitrag _beitragPFbM = _vk.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04 && _beitrag_.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Monatlich_8).FirstOrDefault();
                        Tarifierung.BT_Beitrag _beitrag = _produkt.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04 && _beitrag_.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Monatlich_8).FirstOrDefault();

                        if (_beitragPFbM != null && _beitrag != null)
                            _beitragPFbM.Betrag = _beitragPFbM.Betrag + _beitrag.Betrag;

                        _beitragPFbM = _vk.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag_.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Monatlich_8).FirstOrDefault();
                        _beitrag = _produkt.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag_.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Monatlich_8).FirstOrDefault();

                        if (_beitragPFbM != null && _beitrag != null)
                            _beitragPFbM.Betrag = _beitragPFbM.Betrag + _beitrag.Betrag;

                        _beitragPFbM = _vk.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag_.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Vierteljaehrlich_4).FirstOrDefault();
                        _beitrag = _produkt.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag_.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Vierteljaehrlich_4).FirstOrDefault();

                        if (_beitragPFbM != null && _beitrag != null)
                            _beitragPFbM.Betrag = _beitragPFbM.Betrag + _beitrag.Betrag;

                        _beitragPFbM = _vk.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag_.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Halbjaehrlich_2).FirstOrDefault();
                        _beitrag = _produkt.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag_.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Halbjaehrlich_2).FirstOrDefault();

                        if (_beitragPFbM != null && _beitrag != null)
                            _beitragPFbM.Betrag = _beitragPFbM.Betrag + _beitrag.Betrag;

                        _beitragPFbM = _vk.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag_.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1).FirstOrDefault();
                        _beitrag = _produkt.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag_.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1).FirstOrDefault();

                        if (_beitragPFbM != null && _beitrag != null)
                            _beitragPFbM.Betrag = _beitragPFbM.Betrag + _beitrag.Betrag;
                    }
                }
                // Net amounts to pay are derived only when a non-monthly payment frequency is
                // wished. With monthly or no wished frequency, the Nettobeitrag_ZuZahlender_02
                // entries are neither created nor updated.
                if (_vk.GewuenschteZahlungsweise != null && _vk.GewuenschteZahlungsweise != Datentypen.BT_ST_Zahlungsweise.Monatlich_8)
                {
                    // The basis is the sales product's monthly inclusive total after all products
                    // were rolled up. A null Betrag skips this whole step.
                    Tarifierung.BT_Beitrag _bvER = _vk.Beitrag.Where(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Monatlich_8).FirstOrDefault();
                    if (_bvER != null && _bvER.Betrag!=null)
                    {
                        // These are placeholders for the three non-monthly net amounts. The loop
                        // below overwrites their values, so the initial 0 is never kept.
                        if (!_vk.Beitrag.Any(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Vierteljaehrlich_4))
                            _vk.Beitrag.Add(new Tarifierung.BT_Beitrag
                            {
                                ArtID = Datentypen.BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02,
                                Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                                Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Vierteljaehrlich_4,
                                Betrag = 0m
                            }); ;

                        if (!_vk.Beitrag.Any(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Halbjaehrlich_2))
                            _vk.Beitrag.Add(new Tarifierung.BT_Beitrag
                            {
                                ArtID = Datentypen.BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02,
                                Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                                Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Halbjaehrlich_2,
                                Betrag = 0m
                            }); ;

                        if (!_vk.Beitrag.Any(_beitrag => _beitrag.ArtID == Datentypen.BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02 && _beitrag.Zahlungsweise == Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1))
                            _vk.Beitrag.Add(new Tarifierung.BT_Beitrag
                            {
                                ArtID = Datentypen.BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02,
                                Waehrung = Datentypen.BT_ST_Waehrungsschluessel.Euro_EUR,
                                Zahlungsweise = Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1,
                                Betrag = 0m
                            }); ;


                        // Every Nettobeitrag_ZuZahlender_02 entry is recomputed from the monthly
                        // total rather than summed from per-tariff values, so it can differ by a
                        // cent. For example, two tariffs of 10.09 each give 29.97 + 29.97 = 59.94
                        // in the quarterly inclusive total, but here 3 × 20.18 × 0.99 = 59.9346
                        // rounds to 59.93.
                        foreach (Tarifierung.BT_Beitrag _beitrag in _vk.Beitrag.Where(_beitrag_ => _beitrag_.ArtID == Datentypen.BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02))
                        {
                            switch (_beitrag.Zahlungsweise)
                            {
                                case Datentypen.BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                                    // Uses the same factors as the per-tariff step: 3 × 0.99, 6 ×
                                    // 0.98 and 12 × 0.96, each rounded to cents with midpoints
                                    // away from zero.
                                    _beitrag.Betrag = Math.Round(3 * _bvER.Betrag.Value * 0.99m, 2, MidpointRounding.AwayFromZero);
                                    break;
                                case Datentypen.BT_ST_Zahlungsweise.Halbjaehrlich_2:
                                    _beitrag.Betrag = Math.Round(6 * _bvER.Betrag.Value * 0.98m, 2, MidpointRounding.AwayFromZero);
                                    break;
                                case Datentypen.BT_ST_Zahlungsweise.Jaehrlich_1:
                                    _beitrag.Betrag = Math.Round(12 * _bvER.Betrag.Value * 0.96m, 2, MidpointRounding.AwayFromZero);
                                    break;
                                // Any other frequency, such as a monthly net entry that was
                                // already present, is set to 0.
                                default:
                                    _beitrag.Betrag = 0;
                                    break;
                            }
                        }
                    }
                }
                // Called once per sales product, after its totals and net amounts are complete.
                BelegeJaehrlicheBeitragssumme(_vk);
            }
        }
    }
}
