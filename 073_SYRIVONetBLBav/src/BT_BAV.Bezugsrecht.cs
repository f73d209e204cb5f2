/*
 * Rebuilds the beneficiary list (Bezugsrecht) of VerkaufsProdukt according to how the given
 * product is financed, and writes a given amount into the matching contribution or benefit entry
 * of a product. SetBezugsrecht gathers the entries to keep in a local list. It sets AGAnteil and
 * UnwiderruflichesBezugsrecht on the Todesfall entries, then clears the stored collection and
 * refills it from that list. SetVorgabe takes its allowed kinds from the product's first
 * VorgabeBerechnung and prefers contributions over benefits. The interface members are explicit
 * implementations that forward to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenTOP;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BAV
{
    public partial class BT_BAV : BT_BavBasis, IBT_BiproLebenWebservice, IBT_BiproWebservice, IBT_BusinesslogikMethoden
    {
        /// <summary>
        /// Rebuilds the beneficiary list in VerkaufsProdukt from the product's financing checks,
        /// which are tested in the order shown, so the first matching branch wins.
        /// </summary>
        public void SetBezugsrecht(BT_Produkt bavProdukt)
        {
            var _bSg = this.VerkaufsProdukt;
            var _bezListe = new List<BT_Bezugsrecht>();
            var _bez = new BT_Bezugsrecht();

            if (bavProdukt.IstEntgeltumwandlungBav() || bavProdukt.IstLiquidationsversicherung())
            {
                // Only the first Todesfall entry is kept here; further Todesfall entries are
                // dropped, because the later AddRange copies only non-Todesfall entries.
                _bez = _bSg.Bezugsrecht.FirstOrDefault(x => x.Leistungsfall == BT_ST_Leistungsfall.Todesfall);

                if (_bez == null)
                {
                    _bez = new BT_Bezugsrecht
                    {
                        Leistungsfall = BT_ST_Leistungsfall.Todesfall,
                        IndexBerechtigter = BT_ST_Bezugsrecht.Versicherungsnehmer_1,
                        UnwiderruflichesBezugsrecht = true
                    };
                }
                // Both flags are overwritten even on an existing entry, so a Todesfall right found
                // with AGAnteil true becomes the employee-side, irrevocable right.
                _bez.AGAnteil = false;
                _bez.UnwiderruflichesBezugsrecht = true;
                _bezListe.Add(_bez);

                // alle anderen Bezugsrechte außer Todesfall
                _bezListe.AddRange(_bSg.Bezugsrecht.Where(x => x.Leistungsfall != BT_ST_Leistungsfall.Todesfall));
            }
            else if (bavProdukt.IstArbeitgeberfinanzierteBav())
            {
                _bez = _bSg.Bezugsrecht.FirstOrDefault(x => x.Leistungsfall == BT_ST_Leistungsfall.Todesfall);

                if (_bez == null)
                {
                    _bez = new BT_Bezugsrecht
                    {
                        Leistungsfall = BT_ST_Leistungsfall.Todesfall,
                        IndexBerechtigter = BT_ST_Bezugsrecht.Versicherungsnehmer_1,
                        UnwiderruflichesBezugsrecht = false
                    };
                }
                // Mirror of the first branch with the opposite values: the single Todesfall entry
                // gets AGAnteil true and becomes revocable.
                _bez.AGAnteil = true;
                _bez.UnwiderruflichesBezugsrecht = false;
                _bezListe.Add(_bez);

                // alle anderen Bezugsrechte außer Todesfall
                _bezListe.AddRange(_bSg.Bezugsrecht.Where(x => x.Leistungsfall != BT_ST_Leistungsfall.Todesfall));
            }
            else if (bavProdukt.IstMischfinanzierteBav())
            {
                // alle Bezugsrechte zum Todesfall
                _bezListe.AddRange(_bSg.Bezugsrecht.Where(x => x.Leistungsfall == BT_ST_Leistungsfall.Todesfall));

                // Unlike the other branches, every existing Todesfall entry is kept; only the
                // first one with AGAnteil true is made irrevocable here.
                _bez = _bezListe.FirstOrDefault(x => x.AGAnteil == true);

                if (_bez == null)
                {
                    _bezListe.Add(new BT_Bezugsrecht
                    {
                        Leistungsfall = BT_ST_Leistungsfall.Todesfall,
                        IndexBerechtigter = BT_ST_Bezugsrecht.Versicherungsnehmer_1,
                        AGAnteil = true,
                        UnwiderruflichesBezugsrecht = true
                    });
                }
                else
                {
                    _bez.UnwiderruflichesBezugsrecht = true;
                }

                // Guarantees that at least one Todesfall entry has AGAnteil false, so this branch
                // ends with entries for both sides. For example, an empty input list yields two
                // new entries, one with AGAnteil true and one with AGAnteil false.
                if (!_bezListe.Any(x => x.AGAnteil == false))
                {
                    _bezListe.Add(new BT_Bezugsrecht
                    {
                        Leistungsfall = BT_ST_Leistungsfall.Todesfall,
                        IndexBerechtigter = BT_ST_Bezugsrecht.Versicherungsnehmer_1,
                        AGAnteil = false,
                        UnwiderruflichesBezugsrecht = true
                    });
                }

                // alle anderen Bezugsrechte außer Todesfall
                _bezListe.AddRange(_bSg.Bezugsrecht.Where(x => x.Leistungsfall != BT_ST_Leistungsfall.Todesfall));

                // Bruttobeitragsvorgabe machen
                // (bei Wertkonten wird der BT_Beitrag.Art über die VB-Art gefüllt)
                if (!IstWertkonto)
                {
                    // Only the mixed-financing branch sets the gross-contribution Vorgabe, and it
                    // is skipped for Wertkonto cases.
                    BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag.Schluessel, bavProdukt);
                }
            }

            // The list is rebuilt and written back in one step: entries not copied into the list
            // above are dropped.
            _bSg.Bezugsrecht.Clear();
            // If the product matches none of the three checks, _bezListe stays empty and this
            // write-back leaves the collection without entries.
            _bSg.Bezugsrecht.AddRange(_bezListe);
        }

        /// <summary>
        /// Writes _vorgabe into the product's first contribution whose kind is allowed by the first
        /// VorgabeBerechnung. It falls back to a benefit entry only when no contribution kinds are
        /// allowed, and a matching entry is created when none exists.
        /// </summary>
        public void SetVorgabe(Decimal? _vorgabe, BT_Produkt _lebenProdukt)
        {
            BT_VorgabeBerechnung _bavVorgabe = null;

            // A null amount counts as 0, so the fallback to BavProdukt() happens only for a
            // positive amount. With _vorgabe = null and no product, nothing is changed.
            if (_lebenProdukt == null && (_vorgabe ?? 0) > 0)
            {
                _lebenProdukt = this.BavProdukt();
            }

            if (_lebenProdukt != null)
            {
                // Only the first VorgabeBerechnung is consulted; further ones are ignored.
                _bavVorgabe = _lebenProdukt.VorgabeBerechnung.FirstOrDefault();
            }

            if (_bavVorgabe != null)
            {
                ICollection<BT_EnumBeitragBasis> beitragsVorgaben = _bavVorgabe.GetEnumListeBeitragArt();

                ICollection<BT_EnumVersicherungssummeOderLeistungBasis> leistungsVorgaben =
                    _bavVorgabe.GetEnumListeVsoLArt();

                // Contribution kinds take priority: when this list is non-empty, the benefit kinds
                // are not looked at even if they are also present.
                if (beitragsVorgaben.Any())
                {
                    // es gibt Beiträge zur Bruttobeitragsvorgabe
                    BT_Beitrag _bav_btrg = _lebenProdukt.Beitrag.Where(_btrg =>
                        _btrg.ArtID != null && beitragsVorgaben.Contains(_btrg.ArtID))
                        .FirstOrDefault();

                    // If no existing contribution has an allowed ArtID, a new one with the first
                    // allowed kind is appended. Entries with a null ArtID never match.
                    if (_bav_btrg == null)
                    {
                        _bav_btrg = new BT_Beitrag
                        {
                            // im Zweifel den ersten Beitrag nehmen
                            ArtID = beitragsVorgaben.First()
                        };
                        _lebenProdukt.Beitrag.Add(_bav_btrg);
                    }
                    // The amount is assigned as given, so a null _vorgabe clears Betrag on a found
                    // or new entry; the currency is always set to euro.
                    _bav_btrg.Betrag = _vorgabe;
                    _bav_btrg.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                }
                else if (leistungsVorgaben.Any())
                {
                    // es gibt Leistungen zur Bruttobeitragsvorgabe
                    BT_VersicherungssummeOderLeistung _bav_leist =
                        _lebenProdukt.VersicherungssummeOderLeistung.Where(_leist =>
                            _leist.ArtID != null && leistungsVorgaben.Contains(_leist.ArtID))
                            .FirstOrDefault();

                    if (_bav_leist == null)
                    {
                        _bav_leist = new BT_VersicherungssummeOderLeistung
                        {
                            // im Zweifel die erste Leistung nehmen
                            ArtID = leistungsVorgaben.First()
                        };
                        _lebenProdukt.VersicherungssummeOderLeistung.Add(_bav_leist);
                    }
                    // Same handling as for contributions, but the amount goes into Wert of the
                    // benefit entry.
                    _bav_leist.Wert = _vorgabe;
                    _bav_leist.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                }
            }
        }

        #region IBT_BiproLebenWebservice Member
        /// <summary>
        /// Explicit interface members that only forward to the base-class implementations, without
        /// extra logic.
        /// </summary>
        BT_Produkt IBT_BiproLebenWebservice.LebenProdukt => base.LebenProdukt;

        bool IBT_BiproLebenWebservice.IstDauerzulagenantragErlaubt(BT_Produkt _lebenProdukt)
        {
            return base.IstDauerzulagenantragErlaubt(_lebenProdukt);
        }

        bool IBT_BiproLebenWebservice.IstModellrechnungSeiteErlaubt(BT_Elementarprodukt _hv)
        {
            return base.IstModellrechnungSeiteErlaubt(_hv);
        }

        bool IBT_BiproLebenWebservice.IstAbsicherungsvorschlagSeiteErlaubt(BT_Produkt _lebenProdukt)
        {
            return base.IstAbsicherungsvorschlagSeiteErlaubt(_lebenProdukt);
        }

        bool IBT_BiproLebenWebservice.IstGarantierteTodesfallleistungenSeiteErlaubt(BT_Elementarprodukt _hv)
        {
            return base.IstGarantierteTodesfallleistungenSeiteErlaubt(_hv);
        }

        IEnumerable<BT_KundeninformationenInfo> IBT_BiproLebenWebservice.GetAlleBenoetigteKundenInformationenListeFuerVollstaendigeAusgabeVVG(BT_Produkt _lebenProdukt)
        {
            return base.GetAlleBenoetigteKundenInformationenListeFuerVollstaendigeAusgabeVVG(_lebenProdukt);
        }

        void IBT_BiproLebenWebservice.SetzeKennung(string _kennung)
        {
            base.SetzeKennung(_kennung);
        }

        #endregion

        #region IBT_BiproWebservice Member
        /// <summary>
        /// Forwarding members for IBT_BiproWebservice; all behaviour comes from the base class.
        /// </summary>
        string IBT_BiproWebservice.ConsumerId => base.ConsumerId;
        void IBT_BiproWebservice.BestueckeBTVersionsinformationen()
        {
            base.BestueckeBTVersionsinformationen();
        }

        void IBT_BiproWebservice.SetBeratungsbogenJN(bool? _wertBool)
        {
            base.SetBeratungsbogenJN(_wertBool);
        }

        #endregion IBT_BiproWebservice Member
    }
}
