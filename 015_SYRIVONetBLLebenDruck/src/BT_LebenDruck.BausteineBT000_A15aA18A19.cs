/*
 * Appends print building blocks to the shared m_variantenListe of the life-insurance print class.
 * Each block is a BT_DruckInfo with a template key, a report variant number, spacing and
 * variables. One method adds a child-provision note for comfort pension main insurances. A second
 * lists occupational and risk surcharges, plus health, KTG and sport clauses, for a product and
 * person, and sets group start and end flags. A third lists top-up payments with a total. Blocks
 * land in the list in the order the methods are called, and the A18 method also edits the list's
 * last entry to close a group.
 */
namespace SYRIVO.Net.BL.LebenDruck {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.BL.VersorgungBasis;
    using SYRIVO.Net.DM.Zendelio.Tarifierung;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

    public partial class BT_LebenDruck : BT_LebenBasis {
        /// <summary>
        /// Adds at most one block, and only when the main insurance is a comfort pension. The NFCR
        /// check runs first and returns, so for such a product with ending 14 the child-provision
        /// block is never considered.
        /// </summary>
        public void AnhaengenBausteinBT000_A15a(BT_Produkt _prod) {
            BT_Elementarprodukt elProduktHV = _prod.GetHauptVersicherung();
            BT_Person versicherterHV = _prod.GetVersichertePersonHV(this.PartnerListe);
            if (elProduktHV.IstComfortRente())
            {
                // Entry age of the insured person of the main insurance, used both for the under-7
                // test and for the fallback date below.
                int eintrKind = BT_EintrittsalterHV.Eintrittsalter(_prod, versicherterHV);

                // TarifEndung with 2 is compared to 14 here; a match adds variant 1134 and ends
                // the method.
                if (elProduktHV.IstNFCR() && TarifEndung(elProduktHV, 2) == 14)
                {
                    BT_DruckInfo bausteintext = new BT_DruckInfo("003A15a.1");
                    bausteintext.VariantenNrInReport = 1134;
                    bausteintext.Abstand = BT_BausteinAbstand.EineZeile;
                    this.m_variantenListe.Add(bausteintext);
                    return;
                }

                // The child-provision block applies only when the product carries
                // Kinderversorgung_06 and the entry age is below 7, that is 0 to 6.
                if (elProduktHV.Produktattribut.Contains(BT_ST_Produktattribut.Kinderversorgung_06) && eintrKind < 7)
                {
                    // IstBieneMaja products with tariff ending 6 get no block at all from this
                    // method.
                    if (elProduktHV.IstBieneMaja() && TarifEndung(elProduktHV, 2) == 6)
                    {
                        return;
                    }
                    BT_DruckInfo bausteintext = new BT_DruckInfo("003A15a.3");
                    bausteintext.VariantenNrInReport = 1139;
                    bausteintext.Abstand = BT_BausteinAbstand.EineZeile;
                    if (versicherterHV.Geburtsdatum_DateTime.HasValue)
                    {
                        // The printed date is the seventh birthday; for example, born 10.03.2015
                        // gives 10.03.2022.
                        System.DateTime datum = versicherterHV.Geburtsdatum_DateTime.Value.AddYears(7);
                        bausteintext.VariablenListe.Add(new BT_DruckVarWert("Datum", datum.ToString("dd.MM.yyyy")));
                    }
                    else
                    {
                        // Without a birth date, the seventh birthday is estimated from the start
                        // date of _elProdHv minus the entry age. For example, start 01.01.2020 and
                        // age 3 gives 01.01.2027, then 01.01.2024. Value is read without a
                        // HasValue check, so a missing start date throws
                        // InvalidOperationException.
                        System.DateTime datum = _elProdHv.Beginn_DateTime.Value.AddYears(7);
                        datum = datum.AddYears(-eintrKind);
                        bausteintext.VariablenListe.Add(new BT_DruckVarWert("Datum", datum.ToString("dd.MM.yyyy")));
                    }
                    this.m_variantenListe.Add(bausteintext);
                }
            }
        }

        /// <summary>
        /// 000_A18 muss auch Gruppen-fähig sein
        /// </summary>
        public bool AnhaengenBausteinBT000_A18(BT_Elementarprodukt _elProd, BT_Person _person, bool _anGruppe = false, bool _letzter = false) {
            // _AufZu holds the occupational surcharge text and _RisikoAufZu the risk surcharge
            // text; both stay empty when no matching condition exists. _isGruppeFaehig starts true
            // and is cleared once the surcharge block has taken the group-start flag.
            string _AufZu = "";
            string _RisikoAufZu = "";
            bool _isGruppeFaehig = true;
            if (_elProd != null) {
                BT_DruckInfo _bausteintext = null;
                // Only conditions of kind BerufsZuschlagAbschlag in category Zuschlag for the
                // given person count. _person must be non-null and every condition needs an
                // EntsprechendePerson, or the filter throws.
                IEnumerable<BT_Kondition> _zuschlAbschlag =
                    _elProd.Kondition.Where(
                        _p =>
                        _p.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag &&
                        _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                        _p.EntsprechendePerson.PartnerID == _person.PartnerID);
                // Only the first matching condition is used; further matches are ignored. The
                // number is formatted with the current culture before a unit is appended.
                if (_zuschlAbschlag.Count() > 0 && _zuschlAbschlag.First().Wert.HasValue) {
                    decimal? erg = _zuschlAbschlag.First().Wert;
                    decimal zwErg = (decimal)erg;
                    _AufZu = zwErg.ToString();
                    // The unit depends on the product: percent for BT_ArbeitskraftAbsicherung, NP
                    // and NES products, per mille otherwise. For example, a value of 25 on another
                    // product becomes "25 ‰".
                    if (_elProd is BT_ArbeitskraftAbsicherung || _elProd.IstNP() || _elProd.IstNES()) {
                        _AufZu += " %";
                    }
                    else {
                        _AufZu += " ‰";
                    }

                }
                IEnumerable<BT_Kondition> _risikoZuschlagAbschlag =
                    _elProd.Kondition.Where(
                        _p =>
                        _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                        _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                        _p.EntsprechendePerson.PartnerID == _person.PartnerID);
                // Same first-match rule and unit choice as above, applied to risk surcharges.
                if (_risikoZuschlagAbschlag.Count() > 0 && _risikoZuschlagAbschlag.First().Wert.HasValue) {
                    decimal? erg = _risikoZuschlagAbschlag.First().Wert;
                    decimal zwErg = (decimal)erg;
                    _RisikoAufZu = zwErg.ToString();
                    if (_elProd is BT_ArbeitskraftAbsicherung || _elProd.IstNP() || _elProd.IstNES()) {
                        _RisikoAufZu += " %";
                    }
                    else {
                        _RisikoAufZu += " ‰";
                    }
                }
                // The surcharge block is added if either surcharge exists; the missing one is
                // printed as "keiner".
                if(!String.IsNullOrEmpty(_RisikoAufZu) || !String.IsNullOrEmpty(_AufZu)){
                    // Main insurances get variant 92 or 90, depending on whether the pre-inquiry
                    // result is shown for the application in TAA; other products get 91.
                    if (_elProd.IstHauptversicherung == true) {
                        if (ErgebnisVoranfrageAnzeigen(TAA as BT_Antrag) == true) {
                            _bausteintext = new BT_DruckInfo("B000A18.3");
                            _bausteintext.VariantenNrInReport = 92;
                            _bausteintext.Abstand = BT_BausteinAbstand.e05Zeilen;
                        }
                        else {
                            _bausteintext = new BT_DruckInfo("B000A18.1");
                            _bausteintext.VariantenNrInReport = 90;
                            _bausteintext.Abstand = BT_BausteinAbstand.e05Zeilen;
                        }
                    }
                    else {
                        _bausteintext = new BT_DruckInfo("B000A18.z");
                        _bausteintext.VariantenNrInReport = 91;
                        _bausteintext.Abstand = BT_BausteinAbstand.e05Zeilen;
                    }
                    List<BT_DruckVarWert> varListe = new List<BT_DruckVarWert>();
                    if (String.IsNullOrWhiteSpace(_RisikoAufZu)) {
                        varListe.Add(new BT_DruckVarWert("BT000_Z20a", "keiner"));
                    }
                    else {
                        varListe.Add(new BT_DruckVarWert("BT000_Z20a", _RisikoAufZu));
                    }
                    if (String.IsNullOrWhiteSpace(_AufZu)) {
                        varListe.Add(new BT_DruckVarWert("BT000_Z20b", "keiner"));
                    }
                    else {
                        varListe.Add(new BT_DruckVarWert("BT000_Z20b", _AufZu));
                    }
                    _bausteintext.VariablenListe = varListe;
                    // Outside a group, this block opens the group, so the clause header below no
                    // longer claims the start. With _anGruppe true the flag stays true and passes
                    // on to the clause header.
                    if (_anGruppe == false) {
                        _bausteintext.ErsterBausteinInGruppe = _isGruppeFaehig;
                        _isGruppeFaehig = false;
                    }
                    _bausteintext.AnGruppeAnhaengen = true;
                    // Immer in Gruppe aufnehmen ohne Überschrift außer ganz oben.
                    m_variantenListe.Add(_bausteintext);
                }
            }
            // x receives an extra clause text through the ref parameter of
            // LiefereKlauselTextGesundheit and is printed as its own clause block.
            string x = "";
            if (_elProd != null) {
                string _klausel = LiefereKlauselTextGesundheit(_person, _elProd, ref x);
                string _klauselKTG = LiefereKlauselTextKTG(_person);
                string _klauselSport = LiefereKlauselTextSport(_person);

                // The header 0_A18a.1a is added only if a health, KTG or sport clause is present.
                // The ref text x and the Z22 text alone do not trigger it, and are then not
                // printed either.
                if (!String.IsNullOrWhiteSpace(_klausel) || !String.IsNullOrWhiteSpace(_klauselKTG) ||
                    !String.IsNullOrWhiteSpace(_klauselSport)) {
                    BT_DruckInfo _bausteintext = new BT_DruckInfo("0_A18a.1a");
                    _bausteintext.VariantenNrInReport = 95;
                    _bausteintext.Abstand = BT_BausteinAbstand.e05Zeilen;
                    _bausteintext.AnGruppeAnhaengen = true;
                    _bausteintext.ErsterBausteinInGruppe = _isGruppeFaehig;
                    m_variantenListe.Add(_bausteintext);
                    // Each non-blank clause follows as a separate 0_A18a.1b block with variant 96,
                    // in the fixed order health, ref text, KTG, sport, Z22.
                    if (!String.IsNullOrWhiteSpace(_klausel)) {
                        _bausteintext = new BT_DruckInfo("0_A18a.1b");
                        _bausteintext.VariantenNrInReport = 96;
                        _bausteintext.Abstand = BT_BausteinAbstand.e05Zeilen;
                        _bausteintext.AnGruppeAnhaengen = true;
                        _bausteintext.VariablenListe.Add(new BT_DruckVarWert("Klauseltext", _klausel));
                        m_variantenListe.Add(_bausteintext);
                    }
                    if (!String.IsNullOrWhiteSpace(x)) {
                        _bausteintext = new BT_DruckInfo("0_A18a.1b");
                        _bausteintext.VariantenNrInReport = 96;
                        _bausteintext.Abstand = BT_BausteinAbstand.e05Zeilen;
                        _bausteintext.AnGruppeAnhaengen = true;
                        _bausteintext.VariablenListe.Add(new BT_DruckVarWert("Klauseltext", x));
                        m_variantenListe.Add(_bausteintext);
                    }
                    if (!String.IsNullOrWhiteSpace(_klauselKTG)) {
                        _bausteintext = new BT_DruckInfo("0_A18a.1b");
                        _bausteintext.VariantenNrInReport = 96;
                        _bausteintext.Abstand = BT_BausteinAbstand.e05Zeilen;
                        _bausteintext.AnGruppeAnhaengen = true;
                        _bausteintext.VariablenListe.Add(new BT_DruckVarWert("Klauseltext", _klauselKTG));
                        m_variantenListe.Add(_bausteintext);
                    }
                    if (!String.IsNullOrWhiteSpace(_klauselSport)) {
                        _bausteintext = new BT_DruckInfo("0_A18a.1b");
                        _bausteintext.VariantenNrInReport = 96;
                        _bausteintext.Abstand = BT_BausteinAbstand.e05Zeilen;
                        _bausteintext.AnGruppeAnhaengen = true;
                        _bausteintext.VariablenListe.Add(new BT_DruckVarWert("Klauseltext", _klauselSport));
                        m_variantenListe.Add(_bausteintext);
                    }
                    // LiefereTextVariableBT000_100_Z22 is called twice, once for the test and once
                    // for the printed value.
                    if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_100_Z22(_elProd))) {
                        _bausteintext = new BT_DruckInfo("0_A18a.1b");
                        _bausteintext.VariantenNrInReport = 96;
                        _bausteintext.Abstand = BT_BausteinAbstand.e05Zeilen;
                        _bausteintext.AnGruppeAnhaengen = true;
                        _bausteintext.VariablenListe.Add(new BT_DruckVarWert("Klauseltext", LiefereTextVariableBT000_100_Z22(_elProd)));
                        m_variantenListe.Add(_bausteintext);
                    }
                }

                // Works on the last entry in the list, which may come from an earlier call if this
                // call added nothing. Last throws if the list is empty.
                BT_DruckInfo _lastBausteintext = m_variantenListe.Last();
                // With _letzter true, a grouped last entry is closed. Otherwise it is closed only
                // when the call is not part of a group, so _anGruppe true with _letzter false
                // leaves the group open for the next call.
                if (_lastBausteintext.AnGruppeAnhaengen == true && _letzter == true) {
                    _lastBausteintext.LetzterBausteinInGruppe = true;
                }
                else if (_anGruppe == false) {

                    _lastBausteintext.LetzterBausteinInGruppe = true;
                }
                // Returns true for any non-null product, whether or not blocks were added.
                return true;
            }
            return false;
        }

        public void AnhaengenBausteinBT000_A19(BT_Produkt _prod) {
            // Nothing is printed for products without top-ups.
            if(_prod.HatZuzahlungen() == false)
                return;
            // Top-ups come sorted and netted by BT_Zuzahlungen, and each printable entry becomes
            // one block.
            List<BT_Beitrag> _sortierteUndVereinigteZuzahlungen =
                BT_Zuzahlungen.GetSortierteUndSaldierteZuzahlungen(_prod);
            if(_sortierteUndVereinigteZuzahlungen.Count() > 0)
            {
                BT_DruckInfo _bausteintext;
                decimal vorlaufigeZuzahlungsSumme = 0.0M;
                foreach(BT_Beitrag _beitrag in _sortierteUndVereinigteZuzahlungen)
                {
                    // Entries without a collection period or start date are skipped, yet they
                    // still count toward the total-row condition below.
                    if (_beitrag.Erhebung != null)
                    {
                        if(_beitrag.Erhebung.Von_DateTime.HasValue)
                        {
                            _bausteintext = new BT_DruckInfo("B000A19.1");
                            _bausteintext.VariantenNrInReport = 110;
                            _bausteintext.Abstand = BT_BausteinAbstand.e05Zeilen;
                            List<BT_DruckVarWert> varList = new List<BT_DruckVarWert>();
                            
                            if (_beitrag.Betrag.HasValue) {
                                // The amount is formatted N2 in the current culture with EUR. Only
                                // entries with an amount add to the running sum; those without
                                // print "keine Zuzahlung vorhanden".
                                varList.Add(new BT_DruckVarWert("Zuzahlung", _beitrag.Betrag.Value.ToString("N2") + " EUR"));
                                vorlaufigeZuzahlungsSumme += _beitrag.Betrag.Value;
                            }
                            else
                                varList.Add(new BT_DruckVarWert("Zuzahlung", "keine Zuzahlung vorhanden"));

                            varList.Add(new BT_DruckVarWert("Termin", "Zuzahlung zum " + _beitrag.Erhebung.Von_DateTime.Value.ToString("dd.MM.yyyy")));
                            
                            _bausteintext.VariablenListe = varList;
                            this.m_variantenListe.Add(_bausteintext);
                        }
                    }
                }
                // A total row reusing the same template is added when the list holds more than one
                // entry. For example, 1000 and 500 give a row "Gesamte Zuzahlungen" showing 1500
                // formatted N2.
                if(_sortierteUndVereinigteZuzahlungen.Count() > 1)
                {
                    _bausteintext = new BT_DruckInfo("B000A19.1");
                    _bausteintext.VariantenNrInReport = 110;
                    _bausteintext.Abstand = BT_BausteinAbstand.e05Zeilen;
                    _bausteintext.VariablenListe.Add(new BT_DruckVarWert("Termin", "Gesamte Zuzahlungen"));
                    _bausteintext.VariablenListe.Add(new BT_DruckVarWert("Zuzahlung", vorlaufigeZuzahlungsSumme.ToString("N2") + " EUR"));
                    this.m_variantenListe.Add(_bausteintext);
                }
            }
        }
    }
}
