/*
 * Builds the tariff records of the host data for a health insurance application: for each tariff
 * of each health product in each sales product, one BT_Tarifdaten is filled and appended to the
 * caller's list. Values come from the tariff itself (ID, daily benefit, statutory and occupational
 * surcharges, premiums, transfer values), from the insured person (age, partner ID, gender) and
 * from the application's check results, which supply risk surcharges and exclusion texts. The
 * check results that are read depend on KennzeichenKombiAntrag: "N" reads the health application
 * check and "A" reads check data from the Leben namespace in the application's additional data.
 * Every number is turned into text through the KonvertToString helpers before it is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using KPW = SYRIVO.Net.BL.KrankenBasis.Plausibilitäten.BT_KrankenBegrenzungen;

namespace SYRIVO.Net.BL.KrankenToHost
{
    public partial class BT_KVHostdatenfuellen : BT_Basis
    {
        /// <summary>
        /// Adds one entry per tariff to _tarifdatenListe and keeps any entries it already holds;
        /// _hostGesundheitspruefung is passed to each BT_Tarifdaten and, when true, leaves
        /// BeitragsanteilZulage unset.
        /// </summary>
        private void FuelleTarifdaten(List<BT_Tarifdaten> _tarifdatenListe, bool _hostGesundheitspruefung = false)
        {

            // Divisor that turns a percentage rate into a factor, for example 25 / 100 = 0.25.
            int _FaktorProzent = 100;

            // With no target list or no application there is nothing to fill, so the list stays as
            // it was.
            if (_tarifdatenListe == null || this.Antrag == null)
                return;

            // Prefers the application check of type Kranken and falls back to ZusatzKranken; null
            // when neither exists, and all later check lookups test for that.
            var _antragspruefung = BT_BLAntragKranken.SucheAntragspruefung(this.Antrag,
                BT_ST_ArtAntragspruefung.Kranken) ??
                                   BT_BLAntragKranken.SucheAntragspruefung(this.Antrag,
                BT_ST_ArtAntragspruefung.ZusatzKranken);


            // Only products of type BT_KrankenProdukt are handled; any other product in a sales
            // product is skipped.
            foreach (var _verkaufsprodukt in this.Antrag.Verkaufsprodukt)
            {
                foreach (var _krankenProdukt in _verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>())
                {
                    // The insured person is resolved once per product and supplies partner ID,
                    // age, gender and the Partnerrollenindex used to match check results.
                    var _gesuchterKv = _krankenProdukt.GetVersichertePerson(this.Antrag.Partnerliste());
                    var _gewuenschtezahlweise = _krankenProdukt.GewuenschteZahlungsweise;

                    // m_tarifIDs is reset once per health product, before its tariffs are
                    // processed.
                    m_tarifIDs = null;
                    var _alter = 0;
                    // Suffix for M100 and M50: empty when PVN or PVB is allowed for the person,
                    // otherwise "1", so M100 becomes "M1001".
                    var _mitversicherungAdjust1 = ((BT_Kranken.PVNErlaubt(_gesuchterKv) || BT_Kranken.PVBErlaubt(_gesuchterKv)) ? "" : "1");
                    foreach (var _tarif in _krankenProdukt.Elementarprodukt.OfType<BT_Tarif>())
                    {
                        // Age is computed per tariff because the tariff ID is passed to
                        // BerechneAlter together with birth date and product start.
                        _alter = BT_Kranken.BerechneAlter(_gesuchterKv.Geburtsdatum_DateTime, _krankenProdukt.Beginn_DateTime, _tarif.TarifID);

                        // The Tarif text is the raw TarifID plus a suffix: M100 and M50 take the
                        // suffix from above, other tariffs get "U" when unisex at their start date
                        // or when they are BisMSOP, else nothing.
                        BT_Tarifdaten _tarifdaten = new BT_Tarifdaten("T", _hostGesundheitspruefung)
                        {
                            PersonID = GetPartnerID(_gesuchterKv),
                            TarifNr = GetTarifNr(_tarif),
                            Tarif = _tarif.TarifID == BT_Tarif.KV_TARIFE.M100.ToString() || _tarif.TarifID == BT_Tarif.KV_TARIFE.M50.ToString()
                                ? _tarif.TarifID + _mitversicherungAdjust1
                                : (_tarif.TarifID + (BT_Kranken.IstUnisex(BT_KrankenBasis.KV_TarifID(_tarif.TarifID), _tarif.Beginn_DateTime) || _tarif.TarifID == BT_Tarif.KV_TARIFE.BisMSOP.ToString() ? "U" : "")),
                            Tagegeld = KonvertToStringOhneNachkommastellen(_tarif.HoleTagegeld()),
                            Gesetz_Zuschlag = KonvertToString(_tarif.GesetzlZuschlag())
                        };

                        //JVKSonderkonvertierung 

                        if (_tarif.TarifID.Contains("PLUS"))
                            _tarifdaten.Tarif = _tarif.TarifID.Replace("PLUS","+");
                        // AMB_JVK keeps its plain TarifID, replacing any suffix set in the
                        // initializer.
                        if (_tarif.TarifID == BT_Tarif.KV_TARIFE.AMB_JVK.ToString())
                            _tarifdaten.Tarif = _tarif.TarifID;

                        // A statutory surcharge that converts to "0" is stored the same way as a
                        // missing value.
                        if (_tarifdaten.Gesetz_Zuschlag == "0")
                            _tarifdaten.Gesetz_Zuschlag = KonvertToString(null);

                        // For ENT_GS the Tagegeld field carries the monthly relief amount instead
                        // of the daily benefit.
                        if (_tarif.TarifID == BT_Tarif.KV_TARIFE.ENT_GS.ToString())
                            _tarifdaten.Tagegeld = KonvertToStringOhneNachkommastellen(_tarif.HoleMonatlicheEntlastung()); ;

                        // M100 and M50 take their reference premium from the monthly entry, all
                        // other tariffs from the annual entry; null if the tariff has no entry for
                        // that payment mode.
                        var _beitrag = (_tarif.TarifID == BT_Tarif.KV_TARIFE.M100.ToString()
                            || _tarif.TarifID == BT_Tarif.KV_TARIFE.M50.ToString()) 
                            ? _tarif.Beitrag.FirstOrDefault(_b => _b.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                            : _tarif.Beitrag.FirstOrDefault(_b => _b.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1);

                        // Only a positive reference premium is written; null, zero or negative
                        // amounts leave Tarifbeitrag empty.
                        if (_beitrag != null && _beitrag.Betrag > 0)
                        {
                            _tarifdaten.Tarifbeitrag = KonvertToString(_beitrag.Betrag);
                        }
                        else
                        {
                            _tarifdaten.Tarifbeitrag = KonvertToString(null);
                            // An MV tariff without a positive reference premium is sent with the
                            // tariff text "mitver".
                            if (_tarif.TarifID == BT_Tarif.KV_TARIFE.MV.ToString())
                                _tarifdaten.Tarif = "mitver"; 
                        }

                        _tarifdaten.Alter = _alter.ToString();

                        // Starts at 0 so the percentage and surcharge below are written as zero
                        // when no risk condition is found.
                        decimal? _risikozuschlag = 0M;
                        BT_PruefergebnisJeVP _pruefergebnisJeVPTmp = null;
                        BT_PruefergebnisJeTarif _pruefergebnisJeTarifTmp = null;

                        // "N" reads the risk surcharge from the health application check; "A" sums
                        // it from the Leben check data; any other value leaves Erschw_ProzSatz and
                        // Erschw_Zuschlag untouched here.
                        if (KennzeichenKombiAntrag == "N")
                        {
                            // Only the first check result is searched, and the person is matched
                            // by GesuchterVpNummer against the insured person's
                            // Partnerrollenindex.
                            _pruefergebnisJeVPTmp = (_antragspruefung != null && _antragspruefung.Pruefergebnis != null &&
                                _antragspruefung.Pruefergebnis.Count > 0 &&
                                _antragspruefung.Pruefergebnis[0].PruefergebnisJeVP != null)
                                ? _antragspruefung.Pruefergebnis[0].PruefergebnisJeVP.FirstOrDefault(
                                    _pruefErgebnisJeVP => _pruefErgebnisJeVP.GesuchterVpNummer ==
                                                          _gesuchterKv.Partnerrollenindex)
                                : null;

                            // The tariff is matched by its TarifNr, and entries of kind Ergaenzung
                            // are excluded so that only the surcharge-bearing result is taken.
                            if (_pruefergebnisJeVPTmp != null && _pruefergebnisJeVPTmp.PruefergebnisJeTarif != null)
                            {
                                _pruefergebnisJeTarifTmp = _pruefergebnisJeVPTmp.PruefergebnisJeTarif.FirstOrDefault(_pruefergebnisJeTarif =>
                                    _pruefergebnisJeTarif.TarifID == _tarifdaten.TarifNr &&
                                    _pruefergebnisJeTarif.ArtIDintern != BT_ST_ArtPruefergebnisIntern.Ergaenzung);
                            }

                            // Uses the first condition when it is a RisikoZuAbschlag.
                            if (_pruefergebnisJeTarifTmp != null && _pruefergebnisJeTarifTmp.Kondition != null &&
                                _pruefergebnisJeTarifTmp.Kondition.Count > 0 &&
                                _pruefergebnisJeTarifTmp.Kondition[0].ArtID ==
                                BT_EnumKonditionBasis.RisikoZuAbschlag)
                            {
                                _risikozuschlag = _pruefergebnisJeTarifTmp.Kondition[0].Wert;
                                _tarifdaten.RisikozuschlagText =
                                    _pruefergebnisJeTarifTmp.Kondition[0].KlassifizierungGrund + ";";
                            }

                            // A RisikoZuAbschlag in the second condition overrides the first: rate
                            // and text are replaced, not added.
                            if (_pruefergebnisJeTarifTmp != null && _pruefergebnisJeTarifTmp.Kondition != null &&
                                _pruefergebnisJeTarifTmp.Kondition.Count > 1 &&
                                _pruefergebnisJeTarifTmp.Kondition[1].ArtID ==
                                BT_EnumKonditionBasis.RisikoZuAbschlag)
                            {
                                _risikozuschlag = _pruefergebnisJeTarifTmp.Kondition[1].Wert;
                                _tarifdaten.RisikozuschlagText =
                                    _pruefergebnisJeTarifTmp.Kondition[1].KlassifizierungGrund + ";";
                            }


                            // Example: rate 25 and reference premium 120.00 give 25 / 100 * 120.00
                            // = 30.00; with no reference premium the product is null.
                            _tarifdaten.Erschw_ProzSatz = KonvertToStringOhneNachkommastellen(_risikozuschlag);
                            _tarifdaten.Erschw_Zuschlag = KonvertToString((_risikozuschlag / _FaktorProzent) * _beitrag?.Betrag);
                        }
                        else if (KennzeichenKombiAntrag == "A")
                        {
                            // Every check from the Leben namespace in the additional application
                            // data is scanned, not only the first one.
                            foreach (var _ant in this.Antrag.ZusaetzlicheAntragsdaten.OfType<SYRIVO.Net.DM.Zendelio.Leben.BT_Antragspruefung>())
                            {
                                if (_ant.Pruefergebnis != null)
                                {
                                    // Detail results are matched on the insured person's
                                    // Partnerrollenindex and the tariff's TarifNr.
                                    foreach (var _detailPruefergebnis in _ant.Pruefergebnis.DetailPruefergebnis.Where(_detailPruefErg =>
                                        _detailPruefErg.Gesuchter == _gesuchterKv.Partnerrollenindex &&
                                        _detailPruefErg.TarifID == _tarifdaten.TarifNr))
                                    {
                                        if (_detailPruefergebnis != null)
                                        {
                                            // Rates of all matching details add up, for example 10
                                            // and 15 give 25; because the sum is decimal?, a null
                                            // Wert makes the total null.
                                            _risikozuschlag += _detailPruefergebnis.Kondition.Wert;
                                            // Each reason is appended with the prefix "LV_", and a
                                            // missing reason is written as "LV_unbekannt".
                                            if (_detailPruefergebnis.Kondition.KlassifizierungGrund != null)
                                                _tarifdaten.RisikozuschlagText += "LV_" + _detailPruefergebnis.Kondition.KlassifizierungGrund + ";";
                                            else
                                                _tarifdaten.RisikozuschlagText += "LV_unbekannt;";
                                        }
                                    }
                                }
                            }
                            // Same conversion as in the "N" branch, applied to the summed rate.
                            _tarifdaten.Erschw_ProzSatz = KonvertToStringOhneNachkommastellen(_risikozuschlag);
                            _tarifdaten.Erschw_Zuschlag = KonvertToString((_risikozuschlag / _FaktorProzent) * _beitrag?.Betrag);
                        }


                        // Zahlbeitrag is only computed when the product has a desired payment
                        // mode; otherwise it stays empty.
                        if (_gewuenschtezahlweise != null)
                        {
                            // The premium entry for the desired payment mode, which can differ
                            // from the monthly or annual reference premium above.
                            var _beitragNachZW = _tarif.Beitrag.FirstOrDefault(_b => _b.Zahlungsweise == _gewuenschtezahlweise);
                            // Records that the premium was computed here, so the entry counts as
                            // valid even without a positive reference premium.
                            var _atBeitragAusgeführt = false;



                            if (_tarif.TarifID == BT_Tarif.KV_TARIFE.M100.ToString() ||
                                _tarif.TarifID == BT_Tarif.KV_TARIFE.M50.ToString())
                            {
                                // For M100 and M50 a premium of zero or null for the desired
                                // payment mode is computed from the premium tables.
                                if (_beitragNachZW != null && (_beitragNachZW.Betrag == 0 || _beitragNachZW.Betrag == null))
                                {
                                    _atBeitragAusgeführt = true;
                                    var _host = new BT_Kranken(this.Daten).GetBeitraege();
                                    var _zRabatt = BT_Kranken.ErmittleRabatt(_tarif);
                                    var _tarifID = _tarif.TarifID;
                                    // The "1" variant is used when the tariff is PVN or PVB but
                                    // that option is not allowed for the person, as with the
                                    // suffix in the tariff text.
                                    if ((_tarif.IstPVN() && !BT_Kranken.PVNErlaubt(_gesuchterKv))
                                        || (_tarif.IstPVB() && !BT_Kranken.PVBErlaubt(_gesuchterKv)))
                                    {
                                        _tarifID += "1";
                                    }
                                    // Gender is passed as 0 for male and 1 for everything else;
                                    // the result overwrites Betrag on the entry found above.
                                    _beitragNachZW.Betrag = (decimal)_host.Beitrag(_tarifID,
                                                                        _gesuchterKv.Geschlecht ==  BT_ST_Geschlecht.Maennlich_1 ? 0:1,
                                                                        _alter,
                                                                        _zRabatt,
                                                                        _tarif.IstVollversicherungsTarif(),
                                                                        _krankenProdukt.Beginn_DateTime, null);
                                }
                                
                            }

                            // A payment premium is written only when the desired-mode entry exists
                            // and either the reference premium is positive or the premium was just
                            // computed.
                            if (_beitragNachZW != null && ((_beitrag != null && _beitrag.Betrag > 0) || _atBeitragAusgeführt))
                            {
                                // With a non-zero risk rate the surcharge is added: desired-mode
                                // premium 10.00, rate 25, reference premium 120.00 give 10.00 +
                                // 0.25 * 120.00 = 40.00.
                                if (!string.IsNullOrEmpty(_tarifdaten.Erschw_Zuschlag) && _risikozuschlag != null && _risikozuschlag.Value != 0)
                                {
                                    _tarifdaten.Zahlbeitrag = KonvertToString(_beitragNachZW.Betrag + (_risikozuschlag / _FaktorProzent) * _beitrag.Betrag);
                                }
                                else
                                    _tarifdaten.Zahlbeitrag = KonvertToString(_beitragNachZW.Betrag + (_tarif.IstNPV() ? KPW.FoerderungNPV : 0M));
                            }
                            else
                            {
                                _tarifdaten.Zahlbeitrag = KonvertToString(null);
                            }
                        }
                        else
                            _tarifdaten.Zahlbeitrag = KonvertToString(null);

                        // Only the first condition of type BerufsZuschlagAbschlag in category
                        // Zuschlag counts; without one the field is written from null.
                        var _kondBerufsZuschlag = _tarif.Kondition.FirstOrDefault(_k => _k.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag && _k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag);
                        _tarifdaten.Beruf_Zuschlag = KonvertToString((_kondBerufsZuschlag == null)
                            ? null
                            : _kondBerufsZuschlag.Wert);
                        

                        // Small anwartschaft maps to "L", large to "P", and any other value to a
                        // single space.
                        switch (_tarif.AnwartschaftID)
                        {
                            case BT_ST_Anwartschaft.KleineAnwartschaft_1:
                                _tarifdaten.Anwartschaft = "L";
                                break;
                            case BT_ST_Anwartschaft.GrosseAnwartschaft_2:
                                _tarifdaten.Anwartschaft = "P";
                                break;
                            default:
                                _tarifdaten.Anwartschaft = " ";
                                break;
                        }

                        // The same person lookup is repeated here for every value of
                        // KennzeichenKombiAntrag, since the exclusion texts below are read in both
                        // cases.
                        _pruefergebnisJeVPTmp = (_antragspruefung != null && _antragspruefung.Pruefergebnis != null &&
                                                 _antragspruefung.Pruefergebnis.Count > 0 &&
                                                 _antragspruefung.Pruefergebnis[0].PruefergebnisJeVP != null)
                            ? _antragspruefung.Pruefergebnis[0].PruefergebnisJeVP.FirstOrDefault(
                                _pruefErgebnisJeVP => _pruefErgebnisJeVP.GesuchterVpNummer ==
                                                      _gesuchterKv.Partnerrollenindex)
                            : null;

                        if (_pruefergebnisJeVPTmp != null)
                        {
                            // Unlike the surcharge lookup, Ergaenzung entries are not excluded, so
                            // the first entry for the TarifNr decides which one of the three
                            // blocks below applies.
                            _pruefergebnisJeTarifTmp =
                                (_pruefergebnisJeVPTmp != null && _pruefergebnisJeVPTmp.PruefergebnisJeTarif != null)
                                    ? _pruefergebnisJeVPTmp.PruefergebnisJeTarif.FirstOrDefault(
                                        _pruefergebnisJeTarif => _pruefergebnisJeTarif.TarifID == _tarifdaten.TarifNr)
                                    : null;

                            if (_pruefergebnisJeTarifTmp != null &&
                                _pruefergebnisJeTarifTmp.ArtIDintern == BT_ST_ArtPruefergebnisIntern.Ergaenzung &&
                                _pruefergebnisJeTarifTmp.Kondition != null && _pruefergebnisJeTarifTmp.Kondition.Count > 0 &&
                                !string.IsNullOrEmpty(_pruefergebnisJeTarifTmp.Kondition[0].KlassifizierungGrund))
                            {
                                // An Ergaenzung entry adds the reason of its first condition to
                                // Leist_Ausschluss, unless the text already contains it; each
                                // reason ends with ";".
                                _tarifdaten.Leist_Ausschluss += (string.IsNullOrEmpty(_tarifdaten.Leist_Ausschluss) || !(_tarifdaten.Leist_Ausschluss.Contains(_pruefergebnisJeTarifTmp.Kondition[0].KlassifizierungGrund))
                                    ? $"{_pruefergebnisJeTarifTmp.Kondition[0].KlassifizierungGrund};"
                                    : "");
                            }

                            if (_pruefergebnisJeTarifTmp != null &&
                                _pruefergebnisJeTarifTmp.ArtIDintern == BT_ST_ArtPruefergebnisIntern.Ausschluss &&
                                !string.IsNullOrEmpty(_pruefergebnisJeTarifTmp.KlassifizierungHinweis))
                            {
                                // An Ausschluss entry adds its hint to Voll_Ausschluss, again
                                // skipping text already present.
                                _tarifdaten.Voll_Ausschluss += (string.IsNullOrEmpty(_tarifdaten.Voll_Ausschluss) || !(_tarifdaten.Voll_Ausschluss.Contains(_pruefergebnisJeTarifTmp.KlassifizierungHinweis))
                                    ? $"{_pruefergebnisJeTarifTmp.KlassifizierungHinweis};"
                                    : "");
                            }

                            if (_pruefergebnisJeTarifTmp != null &&
                                _pruefergebnisJeTarifTmp.ArtIDintern == BT_ST_ArtPruefergebnisIntern.Zuschlagspruefung &&
                                !string.IsNullOrEmpty(_pruefergebnisJeTarifTmp.KlassifizierungHinweis))
                            {
                                // A Zuschlagspruefung entry adds its hint to Teil_Ausschluss; this
                                // can be replaced a few steps further down.
                                _tarifdaten.Teil_Ausschluss += (string.IsNullOrEmpty(_tarifdaten.Teil_Ausschluss) || !(_tarifdaten.Teil_Ausschluss.Contains(_pruefergebnisJeTarifTmp.KlassifizierungHinweis))
                                    ? $"{_pruefergebnisJeTarifTmp.KlassifizierungHinweis};"
                                    : "");
                            }
                        }

                        // In the "A" case the reasons of the matching Leben detail results are
                        // added to Leist_Ausschluss as well, with the same "LV_" prefix and no
                        // duplicate check.
                        if (KennzeichenKombiAntrag == "A")
                        {
                            foreach (var _ant in this.Antrag.ZusaetzlicheAntragsdaten.OfType<SYRIVO.Net.DM.Zendelio.Leben.BT_Antragspruefung>())
                            {
                                if (_ant.Pruefergebnis != null)
                                {
                                    foreach (var _detailPruefergebnis in _ant.Pruefergebnis.DetailPruefergebnis.Where(_detailPruefErg =>
                                        _detailPruefErg.Gesuchter == _gesuchterKv.Partnerrollenindex &&
                                        _detailPruefErg.TarifID == _tarifdaten.TarifNr))
                                    {
                                        if (_detailPruefergebnis != null)
                                        {
                                            if (_detailPruefergebnis.Kondition.KlassifizierungGrund != null)
                                                _tarifdaten.Leist_Ausschluss += "LV_" + _detailPruefergebnis.Kondition.KlassifizierungGrund + ";";
                                            else
                                                _tarifdaten.Leist_Ausschluss += "LV_unbekannt;";
                                        }
                                    }
                                }
                            }
                        }

                        // Third lookup, this time for the Zuschlagspruefung entry of the tariff
                        // specifically.
                        _pruefergebnisJeVPTmp = (_antragspruefung != null && _antragspruefung.Pruefergebnis != null &&
                            _antragspruefung.Pruefergebnis.Count > 0 &&
                            _antragspruefung.Pruefergebnis[0].PruefergebnisJeVP != null)
                            ? _antragspruefung.Pruefergebnis[0].PruefergebnisJeVP.FirstOrDefault(
                                _pruefErgebnisJeVP => _pruefErgebnisJeVP.GesuchterVpNummer ==
                                                      _gesuchterKv.Partnerrollenindex)
                            : null;

                        if (_pruefergebnisJeVPTmp != null)
                        {
                            _pruefergebnisJeTarifTmp = (_pruefergebnisJeVPTmp != null && _pruefergebnisJeVPTmp.PruefergebnisJeTarif != null)
                                    ? _pruefergebnisJeVPTmp.PruefergebnisJeTarif.FirstOrDefault(
                                        _pruefergebnisJeTarif => _pruefergebnisJeTarif.TarifID == _tarifdaten.TarifNr && _pruefergebnisJeTarif.ArtIDintern == BT_ST_ArtPruefergebnisIntern.Zuschlagspruefung)
                                    : null;

                            // When that entry has conditions, Teil_Ausschluss is replaced by the
                            // reason of its first condition, dropping the hint appended above.
                            if (_pruefergebnisJeTarifTmp != null && _pruefergebnisJeTarifTmp.Kondition != null && _pruefergebnisJeTarifTmp.Kondition.Count > 0)
                            {
                                _tarifdaten.Teil_Ausschluss = _pruefergebnisJeTarifTmp.Kondition[0].KlassifizierungGrund;
                            }
                        }

                        if (KennzeichenKombiAntrag == "N")
                        {
                            // In the "N" case the tariff's own RisikoZuAbschlag conditions are
                            // added as well.
                            foreach (var _kondition in _tarif.Kondition.Where(_k => _k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag))
                            {
                                if (_kondition.KlassifizierungGrund != null)
                                {
                                    // A reason already in the text is skipped, so a reason taken
                                    // from the check result is not repeated.
                                    if (_tarifdaten.RisikozuschlagText == null || !_tarifdaten.RisikozuschlagText.Contains(_kondition.KlassifizierungGrund))
                                    {
                                        _tarifdaten.RisikozuschlagText += $"{_kondition.KlassifizierungGrund};";

                                        // Each newly added condition sets the rate again, so the
                                        // last new condition decides Erschw_ProzSatz.
                                        _tarifdaten.Erschw_ProzSatz =
                                            KonvertToStringOhneNachkommastellen(_kondition.Wert);
                                        _tarifdaten.Erschw_Zuschlag =
                                            KonvertToString((_risikozuschlag / _FaktorProzent) *
                                                            _beitrag?.Betrag);
                                    }
                                }
                            }
                        }

                        // All six transfer values come from the computed values when present;
                        // otherwise each is written from null.
                        if (_tarif.UebertragungswerteBerechnet != null)
                        {
                            _tarifdaten.UebWertAmb = KonvertToString(_tarif.UebertragungswerteBerechnet.UebertragungswertAmbulant);
                            _tarifdaten.UebWertStat = KonvertToString(_tarif.UebertragungswerteBerechnet.UebertragungswertStationaer);
                            _tarifdaten.UebWertZahn = KonvertToString(_tarif.UebertragungswerteBerechnet.UebertragungswertZahn);
                            _tarifdaten.AnrUebWertAmb = KonvertToString(_tarif.UebertragungswerteBerechnet.AnrechenbarerUebertragungswertAmbulant);
                            _tarifdaten.AnrUebWertStat = KonvertToString(_tarif.UebertragungswerteBerechnet.AnrechenbarerUebertragungswertStationaer);
                            _tarifdaten.AnrUebWertZahn = KonvertToString(_tarif.UebertragungswerteBerechnet.AnrechenbarerUebertragungswertZahn);
                        }
                        else
                        {
                            _tarifdaten.UebWertAmb = KonvertToString(null);
                            _tarifdaten.UebWertStat = KonvertToString(null);
                            _tarifdaten.UebWertZahn = KonvertToString(null);
                            _tarifdaten.AnrUebWertAmb = KonvertToString(null);
                            _tarifdaten.AnrUebWertStat = KonvertToString(null);
                            _tarifdaten.AnrUebWertZahn = KonvertToString(null);
                        }

                        // When the flag is set, BeitragsanteilZulage is not touched at all.
                        if (!_hostGesundheitspruefung)
                        {
                            if (_tarif.IstNPV())
                            {
                                // NPV tariffs report the same fixed amount that is added to their
                                // payment premium when no risk surcharge applies.
                                _tarifdaten.BeitragsanteilZulage = KonvertToString(KPW.FoerderungNPV);
                            }
                            else
                            {
                                _tarifdaten.BeitragsanteilZulage = KonvertToString(null);
                            }
                        }

                        // Entries are appended in the order of sales products, products and
                        // tariffs, one per tariff.
                        _tarifdatenListe.Add(_tarifdaten);
                    }
                }
            }
        }
    }

}
