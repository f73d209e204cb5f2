/*
 * Builds two lists of life contracts from a partner's analysis data: occupational pension (bAV)
 * contracts and private ones. BavVersorgungen returns the existing bAV contracts if there are any.
 * Otherwise it builds contracts from the existing provision building blocks, grouping them by
 * implementation route and summing benefits that share an ArtID, then sorts and numbers them.
 * PrivateVersicherungen keeps the existing private provision contracts that are neither bAV nor
 * Riester/Basis. It then adds one contract per subordinate survivors' block and one per other
 * contract, each flagged as inherited private insurance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.VersorgungBasis
{
    public partial class BT_VersorgungBasis : BT_Basis
    {
        public BT_VersorgungBasis() { }
        public BT_VersorgungBasis(BT_Geschaeftsvorgang _daten) : base(_daten) { }

        /// <summary>
        /// Returns an empty list when the partner or its analysis data is null. Existing bAV
        /// contracts are returned as found and are not renumbered; only built contracts get
        /// NummerImVersicherungscheck.
        /// </summary>
        public static List<BT_LebenVertrag> BavVersorgungen(BT_Partner partner)
        {
            BT_AnalysePartnerDaten _alpdaten = null;
            List<BT_LebenVertrag> lVBav = new List<BT_LebenVertrag>();

            if (partner != null)
                _alpdaten = partner.GetAnalysePartnerDaten();
            if (_alpdaten == null)
                return lVBav;
            lVBav.AddRange(
                _alpdaten.BestehenderVertrag.OfType<BT_LebenVertrag>().Where(x => x.IstBav()));

            // Blocks are turned into contracts only when no real bAV contract exists, so the
            // result never mixes real and built contracts.
            if (!lVBav.Any())
            {
                foreach (var baustein in _alpdaten.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().Where(vvb=>vvb.IstBav()))
                {
                    // Stays null for any RechtlicheGestaltung the switch does not list, and such a
                    // block is then skipped entirely.
                    BT_ST_Durchfuehrungsweg? bavWeg = null;

                    switch (baustein.RechtlicheGestaltung)
                    {
                        // Pensionszusage and Unterstuetzungskasse both get the Undefiniert route;
                        // they are told apart later by the FirmenProduktAttribut added when the
                        // contract is built.
                        case BT_ST_RechtlicheGestaltung.Pensionszusage:
                        case BT_ST_RechtlicheGestaltung.Unterstuetzungskasse:
                            bavWeg = BT_ST_Durchfuehrungsweg.Undefiniert;
                            break;
                        case BT_ST_RechtlicheGestaltung.Pensionskasse:
                            bavWeg = BT_ST_Durchfuehrungsweg.Pensionskasse;
                            break;
                        case BT_ST_RechtlicheGestaltung.Pensionsfonds:
                            bavWeg = BT_ST_Durchfuehrungsweg.Pensionsfonds;
                            break;
                        case BT_ST_RechtlicheGestaltung.Direktversicherung3_63:
                        case BT_ST_RechtlicheGestaltung.Direktversicherung40b:
                            bavWeg = BT_ST_Durchfuehrungsweg.Direktversicherung;
                            break;
                        case BT_ST_RechtlicheGestaltung.Versicherer_Pensionsfond:
                            bavWeg = BT_ST_Durchfuehrungsweg.Unterstuetzungskasse;
                            break;
                    }

                    if (bavWeg.HasValue)
                    {
                        BT_LebenVertrag _bav;

                        // Looks for a contract already built in this loop for the same group, so
                        // blocks of one route collect into a single contract. Example: a
                        // Direktversicherung3_63 block and a Direktversicherung40b block both land
                        // in one contract with route Direktversicherung.
                        switch (baustein.RechtlicheGestaltung)
                        {
                            case BT_ST_RechtlicheGestaltung.Pensionszusage:
                                _bav =
                                    lVBav.Where(
                                        x =>
                                        x.BAV != null && x.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Undefiniert &&
                                        x.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Direktzusage))
                                        .FirstOrDefault();
                                break;
                            case BT_ST_RechtlicheGestaltung.Unterstuetzungskasse:
                                _bav =
                                    lVBav.Where(
                                        bavV =>
                                        bavV.BAV != null && bavV.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Undefiniert &&
                                        bavV.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Unterstuetzungskasse))
                                        .FirstOrDefault();
                                break;
                            default:
                                // The remaining cases always carry a route other than Undefiniert,
                                // so matching on the route alone cannot pick up a Direktzusage or
                                // Unterstuetzungskasse contract.
                                _bav = lVBav.Where(bavV => bavV.BAV != null && bavV.BAV.Durchfuehrungsweg == bavWeg)
                                    .FirstOrDefault();
                                break;
                        }
                        if (_bav == null)
                        {
                            _bav = new BT_LebenVertrag()
                                       {
                                           BAV =
                                               new BT_BAV()
                                                   {
                                                       Durchfuehrungsweg = bavWeg
                                                   }
                                       };
                            // Adds the attribute that the lookups for Pensionszusage and
                            // Unterstuetzungskasse search for, so later blocks of the same kind
                            // find this contract.
                            switch (baustein.RechtlicheGestaltung)
                            {
                                case BT_ST_RechtlicheGestaltung.Pensionszusage:
                                    _bav.FirmenProduktAttribut.Add(BT_ST_FirmenProduktAttribut.Direktzusage);
                                    break;
                                case BT_ST_RechtlicheGestaltung.Unterstuetzungskasse:
                                    _bav.FirmenProduktAttribut.Add(BT_ST_FirmenProduktAttribut.Unterstuetzungskasse);
                                    break;
                            }
                            lVBav.Add(_bav);
                        }

                        // Benefits are merged by ArtID within one contract. Example: blocks with
                        // the same ArtID and Wert 100 and 50 give one benefit of 150.
                        BT_Leistungsbaustein leistung =
                            _bav.Leistung.Where(x => x.ArtID == baustein.ArtID).FirstOrDefault();
                        if (leistung == null)
                        {
                            leistung =
                                new BT_Leistungsbaustein()
                                    {
                                        ArtID = baustein.ArtID,
                                        Waehrung = baustein.Waehrung,
                                        Auszahlungsweise = baustein.Auszahlungsweise,
                                        Wert = baustein.Wert
                                    };
                            _bav.Leistung.Add(leistung);
                        }
                        else
                        {
                            // If the first block's Wert was null, the benefit's Wert stays null,
                            // because a lifted += with null yields null.
                            if (baustein.Wert.HasValue)
                                leistung.Wert += baustein.Wert.Value;
                        }
                    }
                }
                if(lVBav.Any())
                {
                    // The comparison decides the order, and each contract then gets its 0-based
                    // position as NummerImVersicherungscheck, so the numbers run 0 to Count - 1.
                    lVBav.Sort(CompareNummerImVersicherungscheck);
                    for (int i = 0; i < lVBav.Count; i++)
                    {
                        lVBav.ElementAt(i).NummerImVersicherungscheck =i;
                    }
                }
            }
            return lVBav;
        }
        /// <summary>
        /// Assumes a non-null partner with analysis data, since neither is checked before use. The
        /// result lists the filtered existing contracts first, then the survivors' blocks, then the
        /// other contracts.
        /// </summary>
        public static List<BT_LebenVertrag> PrivateVersicherungen(BT_Partner partner)
        {
            //Riesterverträge ausklammern
            BT_AnalysePartnerDaten _alpdaten = partner.GetAnalysePartnerDaten();
            // A contract carrying either of these product attributes is left out, even if it has
            // other attributes too.
            var riesterBasisAttribute = new[] { BT_ST_Produktattribut.Riesterrente_20, BT_ST_Produktattribut.Basisrente_21 };

            List<BT_LebenVertrag> lVprivate =
            _alpdaten.AbfrageBestehendeEchtePrivateVersorgungsVertraege()
                .Where(
                    x =>
                    !x.IstBav() &&
                    !x.Produktattribut.Intersect(riesterBasisAttribute).Any())
                .ToList();

            // Each subordinate survivors' block becomes its own new contract with a single benefit
            // and the inherited flag, because the contract variable starts as null on every pass.
            foreach (var _baustein in _alpdaten.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().Where(_baustein => _baustein.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.Nachrangige_Hinterbliebenenversorgung))
            {
                BT_LebenVertrag _private = null;

                if (_private == null)
                {
                    _private = new BT_LebenVertrag();
                    lVprivate.Add(_private);
                }

                BT_Leistungsbaustein leistung =
                    _private.Leistung.Where(_leistung => _leistung.ArtID == _baustein.ArtID).FirstOrDefault();

                if (leistung == null)
                {
                    leistung =
                        new BT_Leistungsbaustein()
                        {
                            ArtID = _baustein.ArtID,
                            Waehrung = _baustein.Waehrung,
                            Auszahlungsweise = _baustein.Auszahlungsweise,
                            Wert = _baustein.Wert
                        };
                    _private.Leistung.Add(leistung);
                    _private.Produktattribut.Add(BT_ST_Produktattribut.geerbte_private_Versicherung);
                }
                else
                {
                    if (_baustein.Wert.HasValue)
                        leistung.Wert += _baustein.Wert.Value;
                }
            }
            // Every other contract is turned into a life contract that carries its name and
            // benefits and is flagged as inherited private insurance, without any filtering.
            foreach (BT_SonstigerVertrag sonstverV in _alpdaten.BestehenderVertrag.OfType<BT_SonstigerVertrag>())
            {
                BT_LebenVertrag newV = new BT_LebenVertrag()
                {
                    Leistung = sonstverV.Leistung,
                    Bezeichnung = sonstverV.Bezeichnung
                };
                newV.Produktattribut.Add(BT_ST_Produktattribut.geerbte_private_Versicherung);
                lVprivate.Add(newV);
            }

            return lVprivate;
        }
    }
}
