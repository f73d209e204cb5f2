/*
 * Two helpers of the Kranken tariff class build screen output. BausteinBET compares twice a yearly
 * amount (taken from BT_SozVers.BbgKV and scaled by 0.073) with the product's contribution. When
 * that gap is more than 1, it works out a relief threshold for the BT tariff, caps it at the
 * largest possible relief by pricing a clone of the tariff, and checks it against a limit from the
 * combined tariffs. It returns the BETHinweis text or an empty string. ExpanderVermittlerInfo adds
 * a collapsed expander with value tables to a short output list, unless the user holds the
 * blocking right.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

#endregion

namespace SYRIVO.Net.BL.KrankenOF
{
    /// <summary>
    /// Basisklasse für die oberflächensteuernde Tarifierung
    /// aller Krankensparten
    /// </summary>
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Methoden

        /// <summary>
        /// Ermittelt den Hinweistext zum Baustein BET
        /// </summary>
        protected string BausteinBET(BT_KrankenProdukt _produkt)
        {
            #region Variablen

            int bardeckung = 10;
            string ergebnisString = "";
            // Uses the product's start date, or today when none is set, with yearly payment. The
            // result is doubled later to give the burden without BET.
            var jahresGbge = BT_SozVers.BbgKV(_produkt.Beginn_DateTime.HasValue ? _produkt.Beginn_DateTime.Value : DateTime.Today,
                                              BT_ST_Zahlungsweise.Jaehrlich_1)*0.073M;
            var tarifsumme = _produkt.Beitrag.FirstOrDefault(_beitrag => _beitrag.Betrag.HasValue);

            #endregion

            // If no product contribution has a value, nothing is checked and the empty string is
            // returned.
            if (tarifsumme != null)
            {
                decimal
                    belastungenohneBET = jahresGbge*2,
                    teilungsSollVorteil =
                        Convert.ToDecimal(
                            (_produkt.Beitrag.FirstOrDefault(_beitrag => _beitrag.Betrag.HasValue)).Betrag);

                // Goes on only if twice jahresGbge is more than 1 above the first valued
                // contribution. For example, 2×100 − 150 = 50 passes, while 2×100 − 199.50 = 0.50
                // does not.
                if (Convert.ToDecimal(belastungenohneBET - teilungsSollVorteil) > 1.00M)
                {
                    #region 2. Baustein: Tarif bestimmen

                    // Without a BT tariff in the product, no hint is built and the method returns
                    // the empty string.
                    var
                        tarif =
                            _produkt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(
                                _el => _el.TarifID == BT_Tarif.KV_TARIFE.BT.ToString());

                    if (tarif != null)
                    {
                        var tarifsummeBTAG = tarifsumme.Betrag;

                        belastungenohneBET = jahresGbge*2;

                        // add is the uncovered gap: twice jahresGbge minus the product's first
                        // valued contribution, not a contribution of the BT tariff itself.
                        var add = belastungenohneBET - tarifsummeBTAG;
                        var tarifsummeBET = _produkt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(
                                _el => _el.TarifID == BT_Tarif.KV_TARIFE.BET.ToString());

                        if (tarifsummeBET != null)
                        {
                            var befreiung =
                                tarifsummeBET.Beitrag.FirstOrDefault(
                                    _beitrag => _beitrag.Betrag.HasValue && _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1);

                            // A yearly contribution of the BET tariff, when present, is added to
                            // the gap.
                            if (befreiung != null && befreiung.Betrag.HasValue) add += befreiung.Betrag;
                        }

                        decimal?
                            monatlicheEntlastung =
                                tarif.VersicherungssummeOderLeistung.FirstOrDefault(
                                    _vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung)
                                     .Wert,
                            guenstigstEntlaststungBeitrag =
                                tarif.Beitrag.FirstOrDefault(
                                    _beitrag => _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1).Betrag;

                        decimal dggroesse = Convert.ToDecimal(guenstigstEntlaststungBeitrag*bardeckung/monatlicheEntlastung);
                        dggroesse = Math.Round(dggroesse, 2);

                        var betragmesserbiliegend =
                            tarif.Beitrag.FirstOrDefault(
                                _beitrag =>
                                _beitrag.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                                && _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1).Betrag;

                        // Nullable arithmetic: if the BT total yearly contribution is missing, the
                        // sum is null.
                        betragmesserbiliegend = add + betragmesserbiliegend;

                        decimal? tarifsummeObergrenze = null;
                        
                        // The order of this list sets priority. Only the first tariff found with
                        // more than one contribution supplies the upper limit, and the loop stops
                        // there even when that tariff has no matching yearly contribution.
                        foreach (string tarifID in new List<string>() {BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BP2),
                                                                       BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BP3),
                                                                       BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BP4),
                                                                       BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BP5),
                                                                       BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BTAG)})
                        {
                            var tarifkombiTarif = _produkt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_el => _el.TarifID == tarifID);
                            if (tarifkombiTarif != null && tarifkombiTarif.Beitrag.Count > 1)
                            {
                                tarifsummeObergrenze = tarifkombiTarif.Beitrag.FirstOrDefault(_beitrag => _beitrag.Betrag.HasValue
                                                                                                          && _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1 && _beitrag.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04).Betrag;
                                break;
                            }
                        }

                        decimal grenzwert = Math.Round(Convert.ToDecimal(betragmesserbiliegend*bardeckung/dggroesse), 0);

                        var versichertePerson = _produkt.GetVersichertePerson(PartnerListe);
                        // The true argument is passed through to the min/max calculation for the
                        // BT tariff. Its integer result is the cap for grenzwert.
                        int maxEntlastung = BerechneMinMaxMoeglicheBeitragsentlastung(_produkt, versichertePerson, tarif, true);

                        if (grenzwert > maxEntlastung)
                        {
                            // The calculation works on a clone, so the product's own BT tariff is
                            // not changed. If the clone is not a BT_Tarif, grenzwert stays
                            // uncapped.
                            var tarifKopie = tarif.Clone() as BT_Tarif;
                            if (tarifKopie != null)
                            {
                                grenzwert = maxEntlastung;
                                // The clone's contribution list is emptied so that only
                                // contributions calculated for the capped relief can be found
                                // afterwards.
                                tarifKopie.Beitrag = new BT_List<BT_Beitrag>();

                                // The monthly relief on the clone is set to the capped value,
                                // either by adding the entry or by overwriting the existing one.
                                if (!tarifKopie.VersicherungssummeOderLeistung.Any(
                                        _vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung))
                                {
                                    tarifKopie.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
                                    {
                                        ArtID = BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung,
                                        Wert = grenzwert
                                    });
                                }
                                else
                                {
                                    tarifKopie.VersicherungssummeOderLeistung.FirstOrDefault(
                                        _vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung)
                                              .Wert = grenzwert;
                                }

                                BestueckeTarifBeitraege(tarifKopie, versichertePerson, tarifKopie.IstVollversicherungsTarif(), false);

                                var neuerBeitrag = tarifKopie.Beitrag.FirstOrDefault(
                                    _beitrag =>
                                    _beitrag.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04
                                    && _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1);

                                // From here on, the amount is the recalculated yearly contribution
                                // for the capped relief, if one was produced.
                                if (neuerBeitrag != null) betragmesserbiliegend = neuerBeitrag.Betrag;
                            }
                        }
                        
                        // Reached only when a limit was found in the combined tariffs and the
                        // threshold goes above it.
                        if (tarifsummeObergrenze.HasValue && grenzwert > tarifsummeObergrenze.Value)
                        {
                            #region Gewünschter und überschrittener Grenzwert stimmen nicht überein - Problem!

                            // A gap of less than 2 between threshold and limit counts as a match,
                            // and the empty string is returned.
                            if (Math.Abs(grenzwert - tarifsummeObergrenze.Value) < 2) return ergebnisString;

                            // The text gets the rounded amount, the yearly BT contribution, the
                            // threshold and the monthly relief, in that order.
                            ergebnisString = string.Format(Properties.Resources.BETHinweis, Convert.ToInt32(Math.Round(Convert.ToDecimal(betragmesserbiliegend), 0)),
                                                            Convert.ToInt32(guenstigstEntlaststungBeitrag), grenzwert, monatlicheEntlastung);
                        }
                        else
                        {
                            #region Prüfen, ob es ein günstigerer Tarif gibt - Problem!

                            // Also reached when no limit was found. In that case Convert.ToDecimal
                            // turns the null into 0, which makes the amount 0. Otherwise the limit
                            // is turned back into a contribution, for example 80 × 24.00 × 0.1 =
                            // 192.
                            betragmesserbiliegend = Math.Round(Convert.ToDecimal(tarifsummeObergrenze)*dggroesse*0.1M, 0);
                            // If the derived contribution is within 2 of the current yearly BT
                            // contribution, no hint is returned.
                            if (Math.Abs(Convert.ToDecimal(guenstigstEntlaststungBeitrag - betragmesserbiliegend)) < 2) return ergebnisString;

                            ergebnisString = string.Format(Properties.Resources.BETHinweis, betragmesserbiliegend, Convert.ToInt32(guenstigstEntlaststungBeitrag),
                                                            Math.Round(Convert.ToDecimal(tarifsummeObergrenze), 0), monatlicheEntlastung);

                            #endregion
                        }

                        #endregion
                    }
                    #endregion
                }
            }
            // Empty unless one of the two branches above formatted the hint.
            return ergebnisString;
        }

        /// <summary>
        /// Erweitert die Kurzausgabe um die Vermittlerinfo
        /// </summary>
        public void ExpanderVermittlerInfo(BT_TAA _taa, List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            // The whole expander is skipped for users who hold the L_LebenswertGesperrt right.
            if (!IstRechtVorhanden(BT_Rechtezugriff.L_LebenswertGesperrt))
            {
                var vermittlerInfoAusgabe = new BT_ExpanderObjekt {ExpanderZu = true, AnzeigeText = "VermittlerInfo" };

                string caption = "Bewertungssummen in Euro";
                // Only the first further TAA of this instance is shown. Note that it comes from
                // this.TAA, not from the _taa parameter.
                var weitereTAA = this.TAA.WeitereTAAs.FirstOrDefault();
            
                if (weitereTAA != null)
                {
                    // The " (Kunde)" suffix is added only when a second table, for the spouse,
                    // will follow.
                    caption += " (Kunde)";
                }
                
                vermittlerInfoAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                vermittlerInfoAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFettInFarbeFuerTabelle(caption));

                // The first table is built from the _taa argument.
                vermittlerInfoAusgabe.KindAusgabeObjekte.AddRange(ErzeugtLebenswertTabelle(_taa));

                if (weitereTAA != null)
                {
                    caption = "Bewertungssummen in Euro (Ehegatte)";

                    vermittlerInfoAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    vermittlerInfoAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFettInFarbeFuerTabelle(caption));
                    vermittlerInfoAusgabe.KindAusgabeObjekte.AddRange(ErzeugtLebenswertTabelle(weitereTAA));
                }

                // The expander is appended after any existing entries of the short output.
                _kurzAusgabe.Add(vermittlerInfoAusgabe);
            }
        }


        #endregion
    }

}
