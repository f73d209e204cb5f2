/*
 * Builds the value list for the BA870_001 form page and adds it as one BT_DruckInfo to
 * m_variantenListe, but only when BavElementarProdukt() returns a product. It reads the first
 * consultation that is not an employer consultation, along with the customer's analysis data, the
 * person _vp and the products _hvProd and _elProdHv. From these it derives checkbox states,
 * monthly amounts, a pension gap and end ages. Each field without a value is still added, as an
 * empty string with FormularfeldBleiben set and a field-specific FeldBreite. The list is attached
 * to _download only after every entry has been added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        /// <summary>
        /// Werteliste für das Deckblatt der Bestätigung zum Beratungsbogen
        /// </summary>
        private void SeiteBeratungsBogenBA870_001()
        {
            // With no elementary product the method returns before building anything, so no
            // BA870_001 entry reaches m_variantenListe.
            if (BavElementarProdukt() == null)
                return;


            List<BT_DruckVarWert> _vvListe = new List<BT_DruckVarWert>();

            // Beratung aus Nvg-Datensatz (ohne ArbeitgeberBeratung)
            BT_Beratung _beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Where(x => x != null && !(x is BT_BeratungArbeitgeber)).FirstOrDefault();

            // _empfListe stays null when there is no matching consultation; the recommendation
            // block further down checks for null and then prints only the blank BedarfSonst field.
            BT_List<BT_Empfehlung> _empfListe = _beratung == null ? null : _beratung.Empfehlung;

            // Element immer andrucken
            BT_DruckInfo _download = new BT_DruckInfo("BA870_001");
            _download.VariantenNrInReport = 100;
            _download.BausteinAufNeuerSeite = true;

            _vvListe = new List<BT_DruckVarWert>();

            // LiefereBeratungsDatum is evaluated twice, once for the test and once for the value;
            // a null or whitespace date yields the blank field with width 1070.
            if (string.IsNullOrWhiteSpace(LiefereBeratungsDatum(_beratung)))
                _vvListe.Add(new BT_DruckVarWert("BeratungsDatum", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
            else
                _vvListe.Add(new BT_DruckVarWert("BeratungsDatum", LiefereBeratungsDatum(_beratung)));


            string RentenText = "Rente im Alter";
            string RentenTextUnten = "Rente im Alter";
            string RentenTextAbsicherung = "Alter";
            // _vArt drives two things: which protection checkbox is ticked below, and which
            // existing provisions are matched later through ArtID == _vArt.
            BT_ST_Versorgungsart? _vArt = BT_BavBeratungsbogenHelper.GetVersorgungsart(_vp);


            // Bedarfsanalyse is nullable; when it is null or any value other than Brutto or Netto,
            // neither analysis checkbox is added.
            if (_beratung != null && _beratung.Bedarfsanalyse != null)
            {
                if (_beratung.Bedarfsanalyse == BT_ST_BruttoNetto.Brutto)
                {
                    _vvListe.Add(new BT_DruckVarWert("KAnalyseBrutto", 1) { Checkbox = true });
                    _vvListe.Add(new BT_DruckVarWert("KAnalyseNetto", 0) { Checkbox = true });
                }
                else if (_beratung.Bedarfsanalyse == BT_ST_BruttoNetto.Netto)
                {
                    _vvListe.Add(new BT_DruckVarWert("KAnalyseBrutto", 0) { Checkbox = true });
                    _vvListe.Add(new BT_DruckVarWert("KAnalyseNetto", 1) { Checkbox = true });
                }




            }


            // Exactly one protection checkbox is added: Tod, BU, or Alter as the fallback, which
            // also covers a null _vArt.
            if (_vArt == BT_ST_Versorgungsart.Tod)
            {
                RentenText = "Rente bei Tod";
                RentenTextUnten = "Rente bei Tod";
                RentenTextAbsicherung = "Tod";

                _vvListe.Add(new BT_DruckVarWert("KBedarfsanalyseAbsicherungTod", 1) { Checkbox = true });
            }
            else if (_vArt == BT_ST_Versorgungsart.Berufsunfaehigkeit)
            {
                RentenText = "Volle Erwerbsminderung";
                RentenTextUnten = "Rente bei Invalidität";
                RentenTextAbsicherung = "Invalidität";

                _vvListe.Add(new BT_DruckVarWert("KBedarfsanalyseAbsicherungBU", 1) { Checkbox = true });
            }
            else
            {
                _vvListe.Add(new BT_DruckVarWert("KBedarfsanalyseAbsicherungAlter", 1) { Checkbox = true });
            }



            RentenText = "";
            RentenTextUnten = "";
            RentenTextAbsicherung = "";


            _vvListe.Add(new BT_DruckVarWert("RentenText", RentenText));
            _vvListe.Add(new BT_DruckVarWert("RentenText2", RentenTextUnten));
            _vvListe.Add(new BT_DruckVarWert("RentenText3", RentenTextAbsicherung));


            // Bruttolohn
            // Versorgungsbausteine

            _vvListe.Add(new BT_DruckVarWert("QuelleBrutto", "") { FormularfeldBleiben = true, FeldBreite = 495 });
            _vvListe.Add(new BT_DruckVarWert("BeratungsDatum", "") { FormularfeldBleiben = true, FeldBreite = 1070 });


            // The year is null if any link in the chain is null, and it is passed on unchanged to
            // GetBruttoMtlOhneVwl.
            int? zusageJahr = LebenProdukt?.BAV?.Zusagedatum_DateTime?.Year;

            // A null gross salary counts as 0; any value of 0 or below prints the blank Brutto
            // field with width 390 instead of an N2 amount.
            decimal brutto = _vp.GetBruttoMtlOhneVwl(zusageJahr) ?? 0;

            if (brutto > 0)
                _vvListe.Add(new BT_DruckVarWert("Brutto", brutto.ToString("N2")));
            else
                _vvListe.Add(new BT_DruckVarWert("Brutto", "") { FormularfeldBleiben = true, FeldBreite = 390 });

            // luecke only records the wish, and the gap is printed only if luecke is above 0;
            // luecke_2 starts at the wish and has each found provision subtracted from it.
            // Example: wish 2000, GRV 1200, company 300, private 200 gives a printed gap of
            // 300.00. If the provisions exceed the wish, Math.Max prints 0.00.
            decimal luecke = 0;
            decimal luecke_2 = 0;
            // Wunsch
            BT_GewuenschterVersorgungsbaustein _GWVorgaben = AnalysePartnerDatenKunde.GewuenschteVersorgung.FirstOrDefault(x => x is BT_GewuenschterVersorgungsbaustein) as BT_GewuenschterVersorgungsbaustein;
            if (_GWVorgaben != null)
            {
                // A wish of 0 or less prints the blank VWunsch field and leaves both gap values at
                // 0, so the gap field stays blank too.
                decimal _vso = Convert.ToDecimal(_GWVorgaben.Wert);

                if (_vso > 0)
                {
                   
                    _vvListe.Add(new BT_DruckVarWert("VWunsch", _vso.ToString("N2")));
                    luecke_2 = _vso;
                    luecke = _vso;
                }
                else
                {
                    _vvListe.Add(new BT_DruckVarWert("VWunsch", "") { FormularfeldBleiben = true, FeldBreite = 390 });
                }
            }
            else
            {
                _vvListe.Add(new BT_DruckVarWert("VWunsch", "") { FormularfeldBleiben = true, FeldBreite = 390 });
            }

            // Only the first statutory provision whose ArtID equals _vArt is used.
            BT_GesetzlicherVersorgungsbaustein _GesetzlicheVorgaben = AnalysePartnerDatenKunde.VorhandeneVersorgung.FirstOrDefault(p => p is BT_GesetzlicherVersorgungsbaustein && p.ArtID == _vArt) as BT_GesetzlicherVersorgungsbaustein;

            if (_GesetzlicheVorgaben != null)
            {

                // 1 GRV
                if (_GesetzlicheVorgaben.Wert == null) _vvListe.Add(new BT_DruckVarWert("GesRenteB", "") { FormularfeldBleiben = true, FeldBreite = 390 });
                else _vvListe.Add(new BT_DruckVarWert("GesRenteB", (_GesetzlicheVorgaben.Wert ?? 0).ToString("N2")));
                // A statutory entry with a null Wert prints a blank GesRenteB field and reduces
                // the gap by nothing.
                luecke_2 -= _GesetzlicheVorgaben.Wert == null ? 0 : _GesetzlicheVorgaben.Wert.Value;

                if (string.IsNullOrWhiteSpace(_GesetzlicheVorgaben.Beschreibung))
                    _vvListe.Add(new BT_DruckVarWert("QuelleGRV", "") { FormularfeldBleiben = true, FeldBreite = 495 });
                else
                    _vvListe.Add(new BT_DruckVarWert("QuelleGRV", _GesetzlicheVorgaben.Beschreibung));
            }
            else
            {
                _vvListe.Add(new BT_DruckVarWert("GesRenteB", "") { FormularfeldBleiben = true, FeldBreite = 390 });
                _vvListe.Add(new BT_DruckVarWert("QuelleGRV", "") { FormularfeldBleiben = true, FeldBreite = 495 });
            }

            // betrieblich
            IEnumerable<BT_VorhandenerVersorgungsbaustein> _betrieblicheListe = AnalysePartnerDatenKunde.VorhandeneVersorgung
                .OfType<BT_VorhandenerVersorgungsbaustein>()
                .Where(_versorg => _versorg.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.BetrieblicheAltersversorgung && _versorg.ArtID == _vArt);

            // Count() runs the query, and each FirstOrDefault() call runs it again; only the first
            // matching company provision is printed and subtracted, even when several match.
            if (_betrieblicheListe != null && _betrieblicheListe.Count() > 0)
            {
                if (_betrieblicheListe.FirstOrDefault().Wert == null) _vvListe.Add(new BT_DruckVarWert("BetrieblicheRenteB", "") { FormularfeldBleiben = true, FeldBreite = 390 });
                else _vvListe.Add(new BT_DruckVarWert("BetrieblicheRenteB", (_betrieblicheListe.FirstOrDefault().Wert ?? 0).ToString("N2")));
                luecke_2 -= _betrieblicheListe.FirstOrDefault().Wert == null ? 0: _betrieblicheListe.FirstOrDefault().Wert.Value;

                if (string.IsNullOrWhiteSpace(_betrieblicheListe.FirstOrDefault().Beschreibung))
                    _vvListe.Add(new BT_DruckVarWert("QuelleBetrieb", "") { FormularfeldBleiben = true, FeldBreite = 495 });
                else
                    _vvListe.Add(new BT_DruckVarWert("QuelleBetrieb", _betrieblicheListe.FirstOrDefault().Beschreibung));
            }
            else
            {
                _vvListe.Add(new BT_DruckVarWert("BetrieblicheRenteB", "") { FormularfeldBleiben = true, FeldBreite = 390 });
                _vvListe.Add(new BT_DruckVarWert("QuelleBetrieb", "") { FormularfeldBleiben = true, FeldBreite = 495 });
            }


            // privat
            _betrieblicheListe = AnalysePartnerDatenKunde.VorhandeneVersorgung
                .OfType<BT_VorhandenerVersorgungsbaustein>()
                .Where(_versorg => _versorg.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.PrivateVersicherung && _versorg.ArtID == _vArt);

            // The private provisions reuse the same variable and follow the same rule: only the
            // first match with RechtlicheGestaltung PrivateVersicherung and the same ArtID is
            // used.
            if (_betrieblicheListe != null && _betrieblicheListe.Count() > 0)
            {
                if (_betrieblicheListe.FirstOrDefault().Wert == null) _vvListe.Add(new BT_DruckVarWert("PrivateRenteB", "") { FormularfeldBleiben = true, FeldBreite = 390 });
                else _vvListe.Add(new BT_DruckVarWert("PrivateRenteB", (_betrieblicheListe.FirstOrDefault().Wert ?? 0).ToString("N2")));
                luecke_2 -= _betrieblicheListe.FirstOrDefault().Wert == null ? 0 : _betrieblicheListe.FirstOrDefault().Wert.Value;

                if (string.IsNullOrWhiteSpace(_betrieblicheListe.FirstOrDefault().Beschreibung))
                    _vvListe.Add(new BT_DruckVarWert("QuellePrivat", "") { FormularfeldBleiben = true, FeldBreite = 495 });
                else
                    _vvListe.Add(new BT_DruckVarWert("QuellePrivat", _betrieblicheListe.FirstOrDefault().Beschreibung));
            }
            else
            {
                _vvListe.Add(new BT_DruckVarWert("PrivateRenteB", "") { FormularfeldBleiben = true, FeldBreite = 390 });
                _vvListe.Add(new BT_DruckVarWert("QuellePrivat", "") { FormularfeldBleiben = true, FeldBreite = 495 });
            }

            // Gewünschte Leistung

            if (luecke <= 0) _vvListe.Add(new BT_DruckVarWert("Luecke", "") { FormularfeldBleiben = true, FeldBreite = 390 });
            else _vvListe.Add(new BT_DruckVarWert("Luecke", Math.Max(0, luecke_2).ToString("N2")));

            // RenAlt is empty for IBU or SBU products and when NichtGewuenscht is true. Otherwise
            // it is the desired start age if one is set, and failing that the Endalter of
            // _elProdHv.
            if (_hvProd.IstIbu() || _hvProd.IstSbu())
            {
                _vvListe.Add(new BT_DruckVarWert("RenAlt", ""));
            }
            else if (AnalysePartnerDatenKunde != null && AnalysePartnerDatenKunde.NichtGewuenscht == true)
                _vvListe.Add(new BT_DruckVarWert("RenAlt", ""));
            else if (AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter != null)
                _vvListe.Add(new BT_DruckVarWert("RenAlt", AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter.Value.ToString()));
            else
                _vvListe.Add(new BT_DruckVarWert("RenAlt", _elProdHv.Endalter.ToString()));

            // HRente takes the Stufe text of _hvProd only when _elProdHv has a survivor pension;
            // otherwise it is the blank field with width 470.
            if (_elProdHv.HatHinterbliebenenrente())
                _vvListe.Add(new BT_DruckVarWert("HRente", Stufe(_hvProd)));
            else
                _vvListe.Add(new BT_DruckVarWert("HRente", "") { FormularfeldBleiben = true, FeldBreite = 470 });


            // 0 stands for "no end age found", whether there is no protection entry, the first
            // entry is null, or its Endalter is null.
            int _aePLetztes = 0;
            // The end age is only taken when there is at least one protection entry, and it
            // comes from the first one; with none, BUAlt stays empty.
            if (_hvProd.GetArbeitskraftAbsicherungen(_vp).Any())
            {
                // GetArbeitskraftAbsicherungen is called a second time here to take its first
                // entry.
                BT_ArbeitskraftAbsicherung _letztesAep = _hvProd.GetArbeitskraftAbsicherungen(_vp).First();

                if (_letztesAep != null)
                    _aePLetztes = _letztesAep.Endalter ?? 0;
            }

            // BUAlt is empty when no end age was found or when NichtGewuenscht is true; otherwise
            // it prints the number.
            if (_aePLetztes == 0)
                _vvListe.Add(new BT_DruckVarWert("BUAlt", ""));
            else if (AnalysePartnerDatenKunde != null && AnalysePartnerDatenKunde.NichtGewuenscht == true)
                _vvListe.Add(new BT_DruckVarWert("BUAlt", ""));
            else
                _vvListe.Add(new BT_DruckVarWert("BUAlt", _aePLetztes.ToString()));



            // Each recommendation is processed in turn, so with several recommendations the same
            // checkbox or BedarfSonst key can be added more than once.
            if (_empfListe != null && _empfListe.Count() > 0)
            {
                foreach (BT_Empfehlung _empf in _empfListe)
                {
                    // A criterion ticks its checkbox only when it exists and its Zustimmung is
                    // true; false or null adds nothing, not even an unticked box.
                    if (_empf.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.SonstigesBedarfskriterium_Aufwand) != null && _empf.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.SonstigesBedarfskriterium_Aufwand).Zustimmung == true)
                    {
                        _vvListe.Add(new BT_DruckVarWert("KBedarfAufwand", 1) { Checkbox = true });
                    }

                    if (_empf.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.SonstigesBedarfskriterium_Personen) != null && _empf.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.SonstigesBedarfskriterium_Personen).Zustimmung == true)
                    {
                        _vvListe.Add(new BT_DruckVarWert("KBedarfPersonen", 1) { Checkbox = true });
                    }

                    if (_empf.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.SonstigesBedarfskriterium_Wegfall) != null && _empf.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.SonstigesBedarfskriterium_Wegfall).Zustimmung == true)
                    {
                        _vvListe.Add(new BT_DruckVarWert("KBedarfWegfall", 1) { Checkbox = true });
                    }

                    // A non-blank free-text description both ticks KBedarfSonst and prints the
                    // text; otherwise this recommendation adds a blank BedarfSonst field with
                    // width 1090.
                    if (_empf.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Freitext) != null && !String.IsNullOrWhiteSpace(_empf.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Freitext).Beschreibung))
                    {
                        _vvListe.Add(new BT_DruckVarWert("KBedarfSonst", 1) { Checkbox = true });
                        _vvListe.Add(new BT_DruckVarWert("BedarfSonst", _empf.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.Freitext).Beschreibung));
                    }
                    else
                        _vvListe.Add(new BT_DruckVarWert("BedarfSonst", "") { FormularfeldBleiben = true, FeldBreite = 1090 });

                    // The end-age criterion follows the same Zustimmung rule as the other
                    // criteria.
                    if (_empf.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.SonstigesBedarfskriterium_Endalter) != null && _empf.GetGrundContraAusEmpfehlung(BT_ST_GrundContra.SonstigesBedarfskriterium_Endalter).Zustimmung == true)
                    {
                        _vvListe.Add(new BT_DruckVarWert("KBedarfEndalter", 1) { Checkbox = true });
                    }

                }


            }
            else

                _vvListe.Add(new BT_DruckVarWert("BedarfSonst", "") { FormularfeldBleiben = true, FeldBreite = 1090 });


            // The two follow-up lines for other needs are always added as blank fields with width
            // 1090, whatever the recommendations contain.
            _vvListe.Add(new BT_DruckVarWert("BedarfSonst2", "") { FormularfeldBleiben = true, FeldBreite = 1090 });
            _vvListe.Add(new BT_DruckVarWert("BedarfSonst3", "") { FormularfeldBleiben = true, FeldBreite = 1090 });

            // Free-text input from the needs analysis goes to BedarfHinweise; blank input gives
            // the field with width 1070.
            if (string.IsNullOrWhiteSpace(AnalysePartnerDatenKunde.BedarfsanalyseFreieEingabe))
                _vvListe.Add(new BT_DruckVarWert("BedarfHinweise", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
            else
                _vvListe.Add(new BT_DruckVarWert("BedarfHinweise", AnalysePartnerDatenKunde.BedarfsanalyseFreieEingabe));

            // The two further hint lines are always blank, with the same width as BedarfHinweise.
            _vvListe.Add(new BT_DruckVarWert("BedarfHinweise2", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
            _vvListe.Add(new BT_DruckVarWert("BedarfHinweise3", "") { FormularfeldBleiben = true, FeldBreite = 1070 });




            // The list is attached only now, after all entries have been added, and this call adds
            // exactly one entry to m_variantenListe.
            _download.VariablenListe = _vvListe;

            m_variantenListe.Add(_download);
        }
    }
}
