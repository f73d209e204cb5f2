/*
 * Picks the customer-information record that applies to a life product and builds the tariff code
 * strings shown for it. Each Get…KundenInfo method looks at the product's main insurance (or the
 * health add-on), returns one fixed BT_KundeninformationenInfo constant when its condition holds,
 * and otherwise returns null. ErzeugeTarifstring joins tariff series, short generation, variant
 * and series suffix, then may add a discount text, an "E" marker and gender letters.
 * TarifBezeichnungFuerBildschirmausgabe calls it in complete mode and appends levels, add-on
 * percentages, health and accident add-on markers, the care benefit scale and a joint-life
 * segment. The GenXX variants put the literal "xx" in place of the generation.
 */
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using System;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BerufsgruppenScoring;


namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : SYRIVO.Net.BL.Basis.BT_Basis
    {
        public BT_KundeninformationenInfo GetBuUndTg6KundenInfo()
        {
            BT_KrankenProdukt _krankenProdukt = TAA.GetKrankenProdukt();
            if (_krankenProdukt != null)
            {
                // Returns KV390 only when the order holds a health product and that product has
                // TG6; with no health product the result is null.
                if (_krankenProdukt.HatTG6()) { return BT_KundeninformationenInfo.KV390; }
            }
            return null;
        }

        public BT_KundeninformationenInfo GetInvestmentBuVersicherungKundenInfo(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) { return null; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_vv == null) { return null; }
            if (_vv.IstIbu() && !_vv.IstIbuS()) { return BT_KundeninformationenInfo.LV005_501; }
            return null;
        }

        public BT_KundeninformationenInfo GetSchuelerBuKundenInfo(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) { return null; }
            // Uses the instance's PersonenListe rather than a parameter; either a student or a
            // pupil disability cover is enough to return LV005_504.
            if (_lebenProdukt.HatStudentBU(PersonenListe) || _lebenProdukt.HatSchuelerBU(PersonenListe)) { return BT_KundeninformationenInfo.LV005_504; }
            return null;
        }
        public BT_KundeninformationenInfo GetUnfallBuzKundenInfo(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            if (_lebenProdukt == null) { return null; }
            // A null person yields null without calling HatUnfallBUZvsUR.
            if (_person != null && _lebenProdukt.HatUnfallBUZvsUR(_person)) { return BT_KundeninformationenInfo.LV005_523; }
            return null;
        }

        public BT_KundeninformationenInfo GetSbuMitBuPlusKundenInfo(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) { return null; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            return null;
        }

        public BT_KundeninformationenInfo GetEinsteigerBuKundenInfo(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) { return null; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_vv == null) { return null; }
            if (_vv.IstEinsteigerBU()) { return BT_KundeninformationenInfo.LV005_507; }
            return null;
        }

        public BT_KundeninformationenInfo GetHandwerkerschutzKundenInfo(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            if (_lebenProdukt == null) { return null; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_vv == null) { return null; }
            // Pairs with GetHandwerkerschutzMitUnfallBuzKundenInfo: for an Sgu main insurance,
            // this returns LV015_502 when the person has no accident disability add-on, and the
            // other method returns LV015_501 when they do. For the same inputs, at most one of the
            // two is non-null.
            if (_vv.IstSgu() && !_lebenProdukt.HatUnfallBUZvsUR(_person)) { return BT_KundeninformationenInfo.LV015_502; }
            return null;
        }

        public BT_KundeninformationenInfo GetGrundfaehigkeitsKundenInfo(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            if (_lebenProdukt == null) { return null; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_vv == null) { return null; }
            // Only tests IstSgu. Any product that gets one of the two Handwerkerschutz infos
            // therefore also gets LV105_500.
            if (_vv.IstSgu()) { return BT_KundeninformationenInfo.LV105_500; }
            return null;
        }


        public BT_KundeninformationenInfo GetHandwerkerschutzMitUnfallBuzKundenInfo(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            if (_lebenProdukt == null) { return null; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_vv == null) { return null; }
            if (_vv.IstSgu() && _lebenProdukt.HatUnfallBUZvsUR(_person)) { return BT_KundeninformationenInfo.LV015_501; }
            return null;
        }

        public BT_KundeninformationenInfo GetNettotarifSbuCKundenInfo(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) { return null; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_vv == null) { return null; }
            if (_vv.IstHonorartarif() && _vv.IstSbuc(_lebenProdukt)) { return BT_KundeninformationenInfo.LV005_510; }
            return null;
        }

        public BT_KundeninformationenInfo GetPremiumSbuKundenInfo(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) { return null; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_vv == null) { return null; }
            if (_vv.IstSbu() && !_lebenProdukt.IstNbl() && _vv.IstPremiumBU()) { return BT_KundeninformationenInfo.LV005_513; }
            return null;
        }

        public BT_KundeninformationenInfo GetEvradorPflegeRenteKundenInfo(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) { return null; }
            // Same test as GetAbsicherungPflegefallKundenInfo below; the two differ only in the
            // constant they return.
            if (BT_PflegeRenteProduktLinieInfo.IstStandardTarif(_lebenProdukt)) { return BT_KundeninformationenInfo.LV006_501; }
            return null;
        }

        public BT_KundeninformationenInfo GetEvradorPflegeRenteMitReduziertemAnfangsbeitragKundenInfo(BT_Produkt _lebenProdukt)
        {
            return null;
        }

        public BT_KundeninformationenInfo GetAbsicherungPflegefallKundenInfo(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) { return null; }
            if (BT_PflegeRenteProduktLinieInfo.IstStandardTarif(_lebenProdukt)) { return BT_KundeninformationenInfo.LV006_500; }
            return null;
        }

        public BT_KundeninformationenInfo GetKapitalisierungstarifKundenInfo(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) { return null; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_vv == null) { return null; }
            // Also depends on the instance flag IstWertkonto: a performance-deposit main insurance
            // gets LV010_500 only when that flag is false.
            if (_vv.IstLeistungsdepot() && !IstWertkonto)
            {
                return BT_KundeninformationenInfo.LV010_500;
            }
            return null;
        }

        public BT_KundeninformationenInfo GetLebenslangeFlvKundenInfo(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) { return null; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_vv == null) { return null; }
            // Risk insurances are excluded here even when the tariff is lifelong.
            if (_vv.IstLebenslangerTarif() && !_vv.IstRisikoversicherung()) { return BT_KundeninformationenInfo.LV004_501; }
            return null;
        }

        public BT_KundeninformationenInfo GetLebenslangeFlvUndRisikoLvKundenInfo(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) { return null; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_vv == null) { return null; }
            // A constant or a falling death benefit is enough; the tariff does not have to be
            // lifelong.
            if (_vv.HatTodesfallleistungKonstant() || _vv.HatTodesfallleistungFallend()) { return BT_KundeninformationenInfo.LV104_502; }
            return null;
        }

        public BT_KundeninformationenInfo GetVwlFlvKundenInfo(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) { return null; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_vv == null) { return null; }
            // The fund-linked and the conventional VWL checks return different constants. A main
            // insurance matching both flags would satisfy both methods.
            if (_vv.IstVWL() && _vv.IstFondsgebunden()) { return BT_KundeninformationenInfo.LV008_502; }
            return null;
        }

        public BT_KundeninformationenInfo GetVwlKonventionellKundenInfo(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) { return null; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_vv == null) { return null; }
            if (_vv.IstVWL() && _vv.IstKonventionell()) { return BT_KundeninformationenInfo.LV008_501; }
            return null;
        }

        /// <summary>
        /// Unconditional; callers decide whether this info applies.
        /// </summary>
        public BT_KundeninformationenInfo GetBestattungsvorsorgeKundenInfo() { return BT_KundeninformationenInfo.LV009_500; }

        public BT_KundeninformationenInfo GetDaxRenteKundenInfo(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) { return null; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_vv == null) { return null; }
            // BT_IndexInfo.Create may return null, so the key comparison below is guarded by a
            // null check. Both DAX methods share all conditions except the index key compared.
            BT_IndexInfo _indexinfo = BT_IndexInfo.Create(_vv);
            if (_vv.IstDaxRente() && !_vv.IstHonorartarif() && _indexinfo != null && _indexinfo.Schluessel == BT_IndexInfo.Dax.Schluessel) { return BT_KundeninformationenInfo.LV003_502; }
            return null;
        }

        public BT_KundeninformationenInfo GetDaxRenteRC20KundenInfo(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) { return null; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_vv == null) { return null; }
            BT_IndexInfo _indexinfo = BT_IndexInfo.Create(_vv);
            // Differs from GetDaxRenteKundenInfo only in the index key; a given main insurance can
            // match at most one of the two keys.
            if (_vv.IstDaxRente() && !_vv.IstHonorartarif() && _indexinfo != null && _indexinfo.Schluessel == BT_IndexInfo.DaxRiskControl20RvTr.Schluessel) { return BT_KundeninformationenInfo.LV003_511; }
            return null;
        }

        public string TarifBezeichnungFuerBildschirmausgabe(BT_Produkt _lebenProdukt, BT_List<BT_Partner> _partnerListe)
        {
            // A null product fails on the GetHauptVersicherung call itself. A product without a
            // main insurance raises the explicit exception.
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung(); if (_vv == null) { throw new NullReferenceException("TarifBezeichnungFuerBildschirmausgabe benötigt BiPRO-Leben-Produkt mit gültiger Hauptversicherung"); }
            // Complete mode, so the base string already contains any discount text and the
            // co-insured gender letter.
            string _s = ErzeugeTarifstring(_lebenProdukt, false, true, _partnerListe);
            if (_vv.Tarifstufe != null)
            {
                // Tarifstufe is read as an int here; for example 80 on a matching conventional
                // private pension with constant death benefit appends " Stufe 80 ", while 100
                // appends nothing.
                int _stufe = _vv.Tarifstufe.Value;
                if (_vv.IstPrivateRente() &&
                    _vv.IstKonventionell() &&
                    _vv.HatErlebensfallleistung40() &&
                    _vv.HatRentengarantiezeit())
                {
                    if (_vv.HatTodesfallleistungKonstant() && _stufe != 100) { _s = _s + " Stufe " + _stufe + " "; }
                }
                else if (_vv.IstBieneMaja() && _vv is BT_Rente || _lebenProdukt.IstBav() || _vv.IstKapitallebensTarif() || (_vv.IstPrivateRente() && ((_vv.IstComfortRente() || _vv.IstKonzeptTarif()) && _stufe > 0) || _vv.IstNES()))
                {
                    _s = _s + " Stufe " + _stufe + " ";
                }
                else if (_vv.IstRisikoversicherung() && _stufe >= 0) { _s = _s + "/" + _stufe; }
            }

            // Independent of Tarifstufe, so a string can end up carrying two " Stufe " texts.
            string _Stufe = Stufe(_lebenProdukt);
            if (!string.IsNullOrWhiteSpace(_Stufe)) { _s += " Stufe " + _Stufe; }

            // The insured person is resolved from the instance's PartnerListe. The parameter list
            // is used only for ErzeugeTarifstring.
            BT_Person _vonPp = _vv.GetVersichertePerson(PartnerListe);
            // The three add-on percentage texts are appended in the order BUZ, UBUZ, SH for the
            // main insured person.
            _s += ZvsTarifStringProzentBuz(_lebenProdukt, _vonPp);

            _s += ZvsTarifStringProzentUBuz(_lebenProdukt, _vonPp);

            _s += ZvsTarifStringProzentSH(_lebenProdukt, _vonPp);

            if (_vv.IstZulagenRente() && AvwlGewuenscht == true) _s = _s + " - AVWL";

            BT_KrankenProdukt _krankenProdukt = TAA.GetKrankenProdukt();
            // Non-Biene-Maja products get one marker per health tariff in fixed order. For
            // example, a health product with TG6 and PEG yields "+TG6+PEG"; an accident add-on
            // then adds " + Unfall".
            if (_vv.IstBieneMaja() == false)
            {
                if (_krankenProdukt != null)
                {
                    if (_krankenProdukt.HatTS6()) { _s += "+TS6"; }
                    if (_krankenProdukt.HatTA6()) { _s += "+TA6"; }
                    if (_krankenProdukt.HatTG6()) { _s += "+TG6"; }
                    if (_krankenProdukt.HatPEG()) { _s += "+PEG"; }
                    if (_krankenProdukt.HatSG1()) { _s += "+SG1"; }
                }
                if (TAA.GetUnfallZusatzProdukt() != null) { _s += " + Unfall"; }
            }
            else if (_vv.IstBieneMaja())
            {
                // The connector word for the accident text depends only on HatKrankenVersicherung,
                // not on whether " mit PEG+SG1" was actually appended.
                bool _hatPegSg1 = TAA.HatKrankenVersicherung();
                if (_hatPegSg1)
                {
                    if (_krankenProdukt != null && _krankenProdukt.HatPEG() && _krankenProdukt.HatSG1())
                    { _s += " mit PEG+SG1"; }
                }
                if (TAA.HatUnfallZusatzVersicherung())
                { if (_hatPegSg1) { _s += " und Biene Maja UnfallSchutz Kompakt"; } else { _s += " mit Biene Maja UnfallSchutz Kompakt"; } }
            }

            // Each of the three care stages defaults to "0" when its guaranteed pension entry or
            // value is missing. For example, stage values 1000 and 500 with no stage-3 entry give
            // " Leistungsstaffel 1000/500/0".
            if (_vv.IstNP())
            {
                string Stufe1 = "0";
                string Stufe2 = "0";
                string Stufe3 = "0";
                if (_vv.VersicherungssummeOderLeistung != null)
                {
                    // The values come from the care main coverage returned by
                    // GetPflegeAbsicherungHV, while the guard above checks the main insurance's
                    // own list.
                    var k = _lebenProdukt.GetPflegeAbsicherungHV().VersicherungssummeOderLeistung.Where(_item => _item.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1).FirstOrDefault();
                    if (k != null)
                    {
                        if (k.Wert != null) { Stufe1 = k.Wert.Value.ToString(); }
                    }
                    var k1 = _lebenProdukt.GetPflegeAbsicherungHV().VersicherungssummeOderLeistung.Where(_item => _item.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2).FirstOrDefault();

                    if (k1 != null)
                    {
                        if (k1.Wert != null) { Stufe2 = k1.Wert.Value.ToString(); }
                    }
                    var k2 = _lebenProdukt.GetPflegeAbsicherungHV().VersicherungssummeOderLeistung.Where(_item => _item.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3).FirstOrDefault();
                    if (k2 != null)
                    {
                        if (k2.Wert != null) { Stufe3 = k2.Wert.Value.ToString(); }
                    }
                }

                _s += " " + "Leistungsstaffel" + " " + Stufe1 + "/" + Stufe2 + "/" + Stufe3;
            }

            // Verbundene Leben - tarifstring aus Sicht der mitversicherten Person
            BT_Person _vpPp = _vv.GetMitVersichertePerson(PartnerListe);
            // The joint-life segment is added only when a co-insured person exists, the main
            // insurance has joint lives, and that person has at least one add-on.
            if (_vpPp != null && _vv.HatVerbundeneLeben())
            {
                if (_lebenProdukt.GetZusatzVersicherungen(_vpPp).Count > 0)
                {
                    // "|" separates the co-insured person's segment from the main insured part of
                    // the description.
                    _s += "|";
                    // Here the order is BUZ, SH, UBUZ, unlike the main insured part, so segment
                    // order differs between the two halves.
                    _s += ZvsTarifStringProzentBuz(_lebenProdukt, _vpPp);

                    _s += ZvsTarifStringProzentSH(_lebenProdukt, _vpPp);

                    _s += ZvsTarifStringProzentUBuz(_lebenProdukt, _vpPp);
                }
            }

            return _s;
        }

        public static string ErzeugeTarifstring(BT_Produkt _lebenProdukt, BT_List<BT_Partner> _partnerListe)
        {
            // Neither extended nor complete, so no discount text and no co-insured gender letter
            // are added.
            return ErzeugeTarifstring(_lebenProdukt, false, false, _partnerListe);
        }

        public static string ErzeugeTarifstring(BT_Produkt _lebenProdukt, Boolean _erweitert, Boolean _komplett, BT_List<BT_Partner> _partnerListe)
        {
            // Missing product or main insurance yields an empty string instead of an exception.
            if (_lebenProdukt == null) { return string.Empty; }
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_vv == null) { return string.Empty; }

            // Complete mode implies extended mode, so discount text is always included when
            // complete output is requested.
            if (_komplett) { _erweitert = true; }

            string _werk = BestimmeTarifwerk(_lebenProdukt);
            string _auspraegung = BestimmeTarifAuspraegung(_werk, _lebenProdukt);
            string _zusarz = BestimmeWerkZusatz(_werk, _auspraegung, _lebenProdukt, _partnerListe);
           
            int _gen = _vv.TarifgenerationKurz();
            
            // For example, series "X", short generation 5, variant "Y" and empty suffix give
            // "X5Y". The generation is an int concatenated as decimal text.
            string _s = _werk + _gen + _auspraegung + _zusarz;

            if (_erweitert)
            {
                // A product-level discount text wins. Otherwise the first non-empty text from the
                // elementary products, in list order, is used, and the break ensures at most one
                // is appended.
                string rabattstring = _lebenProdukt.RabattString();
                if (!string.IsNullOrEmpty(rabattstring))
                {
                    _s += rabattstring;
                }
                else
                {
                    foreach (var item in _lebenProdukt.Elementarprodukt)
                    {
                        rabattstring = item.RabattString();
                        if (!string.IsNullOrEmpty(rabattstring))
                        {
                            _s += rabattstring;
                            break;
                        }
                    }
                }

            }
            
            // Either the actual or the requested payment mode being Einmalig_6 qualifies. The "E"
            // is suppressed for the duration-limit attribute, a performance deposit or a KB
            // tariff.
            if (_lebenProdukt.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6 || _lebenProdukt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                if (_vv.Produktattribut.Contains(BT_ST_Produktattribut.HinweisLaufzeitbeschraenkungFuer15) == false && _lebenProdukt.HatLeistungsdepot() == false && _lebenProdukt.HatKBtarif() == false) { _s += "E"; }
            }

            // Gender letters are added only for tariffs with this attribute. If the insured person
            // has no gender, neither the insured nor the co-insured letter is appended.
            if (_vv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.HinweisTarifMGKommaFMGKommaFSK))
            {
                BT_Person _vp = _vv.GetVersichertePerson(_partnerListe);
                if (_vp != null && _vp.Geschlecht != null)
                {
		            if (_vp.Geschlecht != null && _vp.Geschlecht == BT_ST_Geschlecht.Maennlich_1) { _s += "*M"; }
		            else if (_vp.Geschlecht != null && _vp.Geschlecht == BT_ST_Geschlecht.Weiblich_2) { _s += "*F"; }
                
		            // The co-insured letter follows directly with no separator, e.g. male insured
		            // and female co-insured in complete mode give "*MF"; outside complete mode
		            // only "*M".
		            BT_Person _mvp = _vv.GetMitVersichertePerson(_partnerListe);
		            if (_komplett && _mvp != null && _mvp.Geschlecht != null)
		            {
			            if (_vv.Produktattribut.Contains(BT_ST_Produktattribut.ParTCOmM3WK_F) || _vv.HatVerbundeneLeben())
			            {
				            if (_mvp.Geschlecht == BT_ST_Geschlecht.Maennlich_1) { _s += "M"; }
				            else if (_mvp.Geschlecht == BT_ST_Geschlecht.Weiblich_2) { _s += "F"; }
                        }
		            }
	            }
            }

            return _s;
        }

        public static string ErzeugeTarifStringMitGenXX(BT_Produkt _lebenProdukt, BT_List<BT_Partner> _partnerListe)
        {
            if (_lebenProdukt == null) { return string.Empty; }
            // Builds the "xx" form first, then applies the single-payment "E" rule. This rule does
            // not exclude KB tariffs.
            string _ts = ErzeugeTarifStringMitGenXXOhneE(_lebenProdukt, _partnerListe);
            BT_Elementarprodukt _vv = _lebenProdukt.GetHauptVersicherung();
            if (_lebenProdukt.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6 || _lebenProdukt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                if (!_vv.Produktattribut.Contains(BT_ST_Produktattribut.HinweisLaufzeitbeschraenkungFuer15) && !_lebenProdukt.HatLeistungsdepot()) { _ts += "E"; }
            }

            return _ts;
        }

        public static string ErzeugeTarifStringMitGenXXOhneE(BT_Produkt _lebenProdukt, BT_List<BT_Partner> _partnerListe)
        {
            string _werk = BestimmeTarifwerk(_lebenProdukt);
            string _auspraegung = BestimmeTarifAuspraegung(_werk, _lebenProdukt);
            string _zusarz = BestimmeWerkZusatz(_werk, _auspraegung, _lebenProdukt, _partnerListe);
            // Same three parts as ErzeugeTarifstring, with "xx" in place of the generation; no
            // discount, "E" or gender markers are added here.
            return _werk + "xx" + _auspraegung + _zusarz;
        }
    }
}
