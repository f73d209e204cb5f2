/*
 * Builds the print blocks for a life-insurance product's review notes and appends them to
 * m_variantenListe in a fixed order. First comes a surcharge block, or a risk-surcharge block as
 * its fallback. Then comes a clause/exclusion table, or an empty entry table as its fallback. Last
 * come the blocks for forms to submit, required information and forwarding reasons. Each block is
 * a BT_DruckInfoGruppen or BT_DruckInfo with a report variant number, an optional footer, recorded
 * row/column deletions and named variables. Texts and counts come from helper methods of the
 * class, evaluated for the insured person and, when one exists, the co-insured partner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Druck;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
public partial class BT_LebenDruck :BT_LebenBasis
{
    ///  <summary>   
    ///  BT000_100_A12: BT_Baustein Pruefhinweise
    ///  
    ///  <para> Aufruf:
    ///  - Es werden Bausteine für Zuschläge, Klauseln/Ausschlüsse, einzureichende Formulare,
    ///    erforderliche Informationen und Gründe der Weiterleitung an die Variantenliste angehängt
    ///  - pro versicherter und mitversicherter Person
    ///  </para>
    ///  </summary>
    public void AnhaengenBausteinBT000_100_A12(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod, BT_DruckInfo _fuss)
    {
       // die Prüfung der Prüfhinweise darf/soll scheinbar nie bei kapitalsierungstarifen erst,
        //deshalb raus
        if (_prod.IstKapitalisierungsTarif()) return;
        // Funeral-provision products also return here, before anything is appended, so they get no
        // blocks at all.
        if (_prod.IstBestattungsvorsorge()) return;

        // The main insurance is dereferenced below without a null check, so GetHauptVersicherung
        // must return an element for every product that reaches this point.
        BT_Elementarprodukt versicherung = _prod.GetHauptVersicherung();
        //Prüfung, ob das Hauptprodukt überhaupt Kondidtionen hat
        int iNofKonditionen = 0;
        // The condition count starts with the main insurance, and a null Kondition list counts as
        // zero.
        if (versicherung.Kondition != null) iNofKonditionen = versicherung.Kondition.Count;
        //wenn elementarprodukte in zusatzversicherungen, nochmal , wie viele

        if (_prod.GetZusatzVersicherungen().Count > 0)
           {
              // Conditions of every rider are added to the count, e.g. main 2, one rider with 1
              // and one with null Kondition gives 3. The total is only used to decide whether the
              // risk-surcharge fallback is tried.
              foreach (BT_Elementarprodukt _versz in _prod.GetZusatzVersicherungen())
                            if (_versz.Kondition != null) 
                                iNofKonditionen += _versz.Kondition.Count;
            }

        string _inputCheck = "";
        string _inputCheckMitzu = "";
        // Pruefergebnis fills both strings through out parameters. _inputCheck later decides how
        // the empty Ausschluesse fields of the entry table are set up.
        Pruefergebnis(out _inputCheck,out _inputCheckMitzu);

        // Both persons are looked up in PartnerListe. The partner may be null, and each
        // partner-specific step below checks for that.
        BT_Person _versichertePerson = _prod.GetVersichertePersonHV(PartnerListe);
        BT_Person _mitversicherterPartner = _prod.GetMitVersichertePersonHV(PartnerListe);

        string _zuschlagsTextBeruf;
        string _zuschlagsTextMedizin;
        // Surcharge texts for the insured person. The third argument is true for both calls, and a
        // null, empty or whitespace result counts as no surcharge everywhere below.
        _zuschlagsTextBeruf = this.BerufsZuschlagsString(_prod, _versichertePerson, true);
        _zuschlagsTextMedizin = this.MedizinZuschlagsString(_prod, _versichertePerson, true);

        string _zuschlagsTextBeruf2 = null;
        string _zuschlagsTextMedizin2 = null;
        // Without a partner the partner texts stay null, which IsNullOrWhiteSpace treats as blank,
        // so the partner's rows and columns get deleted later.
        if (_mitversicherterPartner != null)
        {
            _zuschlagsTextBeruf2 = this.BerufsZuschlagsString(_prod, _mitversicherterPartner, true);
            _zuschlagsTextMedizin2 = this.MedizinZuschlagsString(_prod, _mitversicherterPartner, true);
        }

        // Maja selects the extended row layout of the clause table. && binds tighter than ||, so
        // it is true when the main insurance has joint lives and is not a Kapitalleben tariff with
        // TarifEndung(…, 2) equal to 7, or when TarifEndung(…, 1) is 6 and IstBieneMaja holds. The
        // same expression is repeated inline further down to choose group _100A12.5 over
        // _100A12.2.
        bool Maja = versicherung.HatVerbundeneLeben() && !(TarifEndung(versicherung, 2) == 7 && versicherung.IstKapitallebensTarif()) ||
            TarifEndung(versicherung, 1) == 6 && versicherung.IstBieneMaja();
        BT_DruckInfoGruppen _g = null;
        List<BT_DruckVarWert> _auskrLis =null;
        // This header and the table below belong to the later clause block and are only filled
        // there. The header records AddDeleteSpalte(1, 2) for BieneMaja products and
        // AddDeleteSpalte(3, 2) otherwise.
        BT_DruckInfoErweitert _ueberSchrift = new BT_DruckInfoErweitert("Ueberschrift") {ZusatzInfo = BT_BausteinZusatzInfo.Protokoll };
        if (versicherung.IstBieneMaja())
            {
            _ueberSchrift.AddDeleteSpalte(1, 2);
            }
        else _ueberSchrift.AddDeleteSpalte(3, 2);
        BT_DruckInfoErweitert _tabelle = new BT_DruckInfoErweitert("Tabelle") {ZusatzInfo = BT_BausteinZusatzInfo.Protokoll };

        // These clause counts feed only the else-if that allows the risk-surcharge block when all
        // surcharge texts are blank.
        int iNofKlauselnG = KlauselnGesundheit().Count;
        int iNofKlauselnSport = KlauselnSport().Count;
        
        //hier KTG-Klauseln zählen
        int iNofKlauselnKTG = KlauselnKrankentagegeld(_versichertePerson).Count;
        int iNofKlauselnKTG2 = 0;
        if (_mitversicherterPartner != null)
        {
            iNofKlauselnKTG2 = KlauselnKrankentagegeld(_mitversicherterPartner).Count;
        }

        // If any of the four surcharge texts is non-blank, group _100A12.4 (variant 212) is built
        // from them. The else-if below runs only when all four are blank, so at most one of the
        // two surcharge blocks is appended.
        if (!string.IsNullOrWhiteSpace(_zuschlagsTextBeruf) || !string.IsNullOrWhiteSpace(_zuschlagsTextMedizin)
            || !string.IsNullOrWhiteSpace(_zuschlagsTextBeruf2) ||  !string.IsNullOrWhiteSpace(_zuschlagsTextMedizin2))
        {
        _g = new BT_DruckInfoGruppen("_100A12.4");
            _g.VariantenNrInReport = 212; _g.Abstand = BT_BausteinAbstand.Minimal;
            if (_fuss != null) _g.FussBaustein = _fuss;
            _auskrLis = new List<BT_DruckVarWert>();
            // _zuschString gathers the insured person's line: the labelled job and medical parts,
            // then the percentages of the health tariffs. E.g. job text "X" plus a TA6 value of 10
            // gives "Berufszuschlag: X, TA6=10 %".
            string _zuschString = "";

            if (!string.IsNullOrWhiteSpace(_zuschlagsTextBeruf))
            {
                _zuschString += "Berufszuschlag: ";
                _zuschString += _zuschlagsTextBeruf;
            }
            if (!string.IsNullOrWhiteSpace(_zuschlagsTextMedizin))
            {
                if (!string.IsNullOrWhiteSpace(_zuschString)) _zuschString += ", ";
                _zuschString += "Medizinischer Zuschlag: ";
                _zuschString += _zuschlagsTextMedizin;
            }

            // Tariffs are looked up only when TAA has a health product. Each of TA6, TS6, TG6, PEG
            // and SG1 is looked up separately, and a missing tariff is simply skipped.
            if (this.TAA.GetKrankenProdukt() != null)
            {
                BT_Tarif _krankenTarifTA6 = null;
                BT_Tarif _krankenTarifTS6 = null;
                BT_Tarif _krankenTarifTG6 = null;
                BT_Tarif _krankenTarifPEG = null;
                BT_Tarif _krankenTarifSG1 = null;

                // FirstOrDefault returns the first BT_Tarif element with that TarifID, or null
                // when there is none.
                _krankenTarifTA6 = this.TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TA6").FirstOrDefault();
                _krankenTarifTS6 = this.TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TS6").FirstOrDefault();
                _krankenTarifTG6 = this.TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TG6").FirstOrDefault();
                _krankenTarifPEG = this.TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "PEG").FirstOrDefault();
                _krankenTarifSG1 = this.TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "SG1").FirstOrDefault();

                if (_krankenTarifTA6 != null)
                {

                    // Only conditions that are both RisikoZuAbschlag and Zuschlag count. Only the
                    // first match's Wert is printed, further matches are ignored, and a null Wert
                    // adds nothing.
                    IEnumerable<BT_Kondition> _kond = _krankenTarifTA6.Kondition.Where(_p =>
                    _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                    _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag);
                    // _kond is a lazy query, so Count and each First call run the filter over
                    // Kondition again.
                    if (_kond.Count() > 0)
                    {
                        if (_kond.First().Wert != null)
                        {
                            if (!string.IsNullOrEmpty(_zuschString)) _zuschString += ", ";
                            _zuschString += "TA6=";
                            _zuschString += _kond.First().Wert.Value + " %";
                        }
                    }
                }
                // TS6, TG6, PEG and SG1 repeat the TA6 steps. Each puts ", " before its part only
                // when the line already has text, so the line never starts with a separator.
                if (_krankenTarifTS6 != null)
                {
                    IEnumerable<BT_Kondition> _kond = _krankenTarifTS6.Kondition.Where(_p =>
                        _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                        _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag);
                    if (_kond.Count() > 0)
                    {
                        if (_kond.First().Wert != null)
                        {
                            if (!string.IsNullOrEmpty(_zuschString)) _zuschString += ", ";
                            _zuschString += "TS6=";
                            _zuschString += _kond.First().Wert.Value + " %";
                        }
                    }
                }
                if (_krankenTarifTG6 != null)
                {
                    IEnumerable<BT_Kondition> _kond = _krankenTarifTG6.Kondition.Where(_p =>
                        _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                        _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag);
                    if (_kond.Count() > 0)
                    {
                        if (_kond.First().Wert != null)
                        {
                            if (!string.IsNullOrEmpty(_zuschString)) _zuschString += ", ";
                            _zuschString += "TG6=";
                            _zuschString += _kond.First().Wert.Value + " %";
                        }
                    }
                }
                if (_krankenTarifPEG != null)
                {
                    IEnumerable<BT_Kondition> _kond = _krankenTarifPEG.Kondition.Where(_p =>
                        _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                        _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag);
                    if (_kond.Count() > 0)
                    {
                        if (_kond.First().Wert != null)
                        {
                            if (!string.IsNullOrEmpty(_zuschString)) _zuschString += ", ";
                            _zuschString += "PEG=";
                            _zuschString += _kond.First().Wert.Value + " %";
                        }
                    }
                }
                if (_krankenTarifSG1 != null)
                {
                    IEnumerable<BT_Kondition> _kond = _krankenTarifSG1.Kondition.Where(_p =>
                        _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                        _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag);
                    if (_kond.Count() > 0)
                    {
                        if (_kond.First().Wert != null)
                        {
                            if (!string.IsNullOrEmpty(_zuschString)) _zuschString += ", ";
                            _zuschString += "SG1=";
                            _zuschString += _kond.First().Wert.Value + " %";
                        }
                    }
                }

            }
            // The partner line is built from the job and medical texts only. Health-tariff
            // percentages are added to the insured person's line alone.
            string _zuschString2 = "";
            if (!string.IsNullOrWhiteSpace(_zuschlagsTextBeruf2))
            {
                _zuschString2 += "Berufszuschlag: ";
                _zuschString2 += _zuschlagsTextBeruf2;
            }
            if (!string.IsNullOrWhiteSpace(_zuschlagsTextMedizin2))
            {
                if (!string.IsNullOrWhiteSpace(_zuschString2)) _zuschString2 += ", ";
                _zuschString2 += "Medizinischer Zuschlag: ";
                _zuschString2 += _zuschlagsTextMedizin2;
            }

            // TabelleZ uses row 0 for the insured line and row 1 for the partner line. A blank
            // line records the deletion of its row, and a filled one becomes the variable
            // Zuschlaege or Zuschlaege2.
            BT_DruckInfoErweitert _tabelle2 = new BT_DruckInfoErweitert("TabelleZ") {ZusatzInfo = BT_BausteinZusatzInfo.Protokoll };
            if (string.IsNullOrWhiteSpace(_zuschString2)) _tabelle2.AddDeleteZeile(1, 1);
            else _auskrLis.Add(new BT_DruckVarWert("Zuschlaege2", _zuschString2));
            if (string.IsNullOrWhiteSpace(_zuschString)) _tabelle2.AddDeleteZeile(0, 1);
            else _auskrLis.Add(new BT_DruckVarWert("Zuschlaege", _zuschString));

            // This block gets its own header. For BieneMaja, a blank partner line drops column 4
            // and a blank insured line drops column 3, besides the pair from 1. Otherwise the pair
            // from 3 is dropped, plus column 2 or 1 for a blank partner or insured line.
            BT_DruckInfoErweitert _ueberSchrift2 = new BT_DruckInfoErweitert("Ueberschrift") {ZusatzInfo = BT_BausteinZusatzInfo.Protokoll };
            if (versicherung.IstBieneMaja())
            {
                if (string.IsNullOrWhiteSpace(_zuschString2)) _ueberSchrift2.AddDeleteSpalte(4, 1);
                if (string.IsNullOrWhiteSpace(_zuschString)) _ueberSchrift2.AddDeleteSpalte(3, 1);
                _ueberSchrift2.AddDeleteSpalte(1, 2);
            }
            else
            {
                _ueberSchrift2.AddDeleteSpalte(3, 2);
                if (string.IsNullOrWhiteSpace(_zuschString2))
                    _ueberSchrift2.AddDeleteSpalte(2, 1);
                if (string.IsNullOrWhiteSpace(_zuschString))
                    _ueberSchrift2.AddDeleteSpalte(1, 1);

            }
            // Here the header is added before the table. The entry-table branch further down adds
            // them in the opposite order.
            _g.AddGruppeelemente(_ueberSchrift2);
                _g.AddGruppeelemente(_tabelle2);
           _g.VariablenListe = _auskrLis;
            // The surcharge block is appended before any clause, form, info or forwarding block.
            m_variantenListe.Add(_g);
        }
        else if (iNofKonditionen != 0 || iNofKlauselnG != 0 || iNofKlauselnSport != 0 || iNofKlauselnKTG != 0 || iNofKlauselnKTG2 != 0)
        {
            //wenn es Risikozuschläge gibt, muss dieses Infoitem auch her

            if (GetRisikoZuschlaege(this.TAA as BT_Antrag).Count > 0)
            {
                // This is reached only when all surcharge texts are blank, some condition or
                // clause count is non-zero, and GetRisikoZuschlaege for the application returns at
                // least one entry.
                string _zuschString = "";
                string _zuschString2 = "";

                // Each person's surcharges are joined with ", " and the trailing separator is cut
                // off. E.g. "A", "B" gives "A, B, " and then "A, B"; a single "A" gives "A, " and
                // then "A", while an empty result stays empty.
                if (_versichertePerson != null)
                {
                    foreach (string _str in GetRisikoZuschlaege(_versichertePerson,this.TAA as BT_Antrag))
                    {
                        _zuschString += _str; _zuschString += ", ";
                    }
                    if (_zuschString.Length > 2) _zuschString = _zuschString.Remove(_zuschString.Length - 2, 2);
                }
                if (_mitversicherterPartner != null)
                {
                    foreach (string _str in GetRisikoZuschlaege(_mitversicherterPartner, this.TAA as BT_Antrag))
                    {
                        _zuschString2 += _str; _zuschString2 += ", ";
                    }
                    if (_zuschString2.Length > 2) _zuschString2 = _zuschString2.Remove(_zuschString2.Length - 2, 2);
                }

                // The group id and variant 212 are the same as in the first branch, so the report
                // receives the same block layout filled from a different source.
                _g = new BT_DruckInfoGruppen("_100A12.4");
                _g.VariantenNrInReport = 212; _g.Abstand = BT_BausteinAbstand.Minimal;
                if (_fuss != null) _g.FussBaustein = _fuss;

                BT_DruckInfoErweitert _tabelle2 = new BT_DruckInfoErweitert("TabelleZ") {ZusatzInfo = BT_BausteinZusatzInfo.Protokoll };
                // The partner row is deleted only when a partner exists and has no surcharges.
                // With no partner at all, Zuschlaege2 is added with an empty string and the row is
                // kept.
                if (string.IsNullOrWhiteSpace(_zuschString2) && _mitversicherterPartner != null) _tabelle2.AddDeleteZeile(1, 1);
                else
                {
                    // Variables are added straight to _g.VariablenListe here, not collected in a
                    // separate list first.
                    _g.VariablenListe.Add(new BT_DruckVarWert("Zuschlaege2", _zuschString2));
                }

                if (string.IsNullOrWhiteSpace(_zuschString)) _tabelle2.AddDeleteZeile(0, 1);
                else
                {
                    _g.VariablenListe.Add(new BT_DruckVarWert("Zuschlaege", _zuschString));
                }
                // The header deletions follow the first branch, except that without BieneMaja the
                // pair from 3 is recorded after the single columns.
                BT_DruckInfoErweitert _ueberSchrift2 = new BT_DruckInfoErweitert("Ueberschrift") {ZusatzInfo = BT_BausteinZusatzInfo.Protokoll };
                if (versicherung.IstBieneMaja())
                {
                    if (string.IsNullOrWhiteSpace(_zuschString2)) _ueberSchrift2.AddDeleteSpalte(4, 1);
                    if (string.IsNullOrWhiteSpace(_zuschString)) _ueberSchrift2.AddDeleteSpalte(3, 1);
                    _ueberSchrift2.AddDeleteSpalte(1, 2);
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(_zuschString2)) _ueberSchrift2.AddDeleteSpalte(2, 1);
                    if (string.IsNullOrWhiteSpace(_zuschString)) _ueberSchrift2.AddDeleteSpalte(1, 1);
                    _ueberSchrift2.AddDeleteSpalte(3, 2);
                }
                _g.AddGruppeelemente(_ueberSchrift2);
                _g.AddGruppeelemente(_tabelle2);
                m_variantenListe.Add(_g);

            }
        }
        
        this.KlauselnGesundheitMaja(_versichertePerson);

                // A non-blank clause text for the coverage element is enough on its own to build
                // the clause block, and it fills the variable Deckungselement.
                string _mitversicherter = this.LiefereKlauselAusschlussDeckungselement(_prod);
                // The clause block is built when any clause list, including the partner's when one
                // exists, is non-empty or the coverage text is set. Otherwise, if
                // GesundheitsfragenNoetig holds, an empty entry table is printed instead.
                if (this.Klauseln().Count > 0 || this.KlauselnKrankentagegeld(_versichertePerson).Count > 0 ||
                    (_mitversicherterPartner != null && this.KlauselnKrankentagegeld(_mitversicherterPartner).Count > 0) ||
                    this.KlauselnGesundheitMaja(_versichertePerson).Count > 0 ||
                    (_mitversicherterPartner != null && this.KlauselnGesundheitMaja(_mitversicherterPartner).Count > 0) || !string.IsNullOrWhiteSpace(_mitversicherter))
                {
                    // Same test as Maja: true gives _100A12.5 with variant 213, and false gives
                    // _100A12.2 with variant 211.
                    if (versicherung.HatVerbundeneLeben() && !(TarifEndung(versicherung, 2) == 7 && versicherung.IstKapitallebensTarif()) ||
                  TarifEndung(versicherung, 1) == 6 && versicherung.IstBieneMaja())
                    {
                        _g = new BT_DruckInfoGruppen("_100A12.5");
                        _g.VariantenNrInReport = 213; _g.Abstand = BT_BausteinAbstand.Minimal;
                    }
                    else
                    {
                        _g = new BT_DruckInfoGruppen("_100A12.2");
                        _g.VariantenNrInReport = 211; _g.Abstand = BT_BausteinAbstand.Minimal;
                    }
                    // The shared header goes in first. The table follows only after all of its row
                    // deletions have been recorded.
                    _g.AddGruppeelemente(_ueberSchrift);
                    if (_fuss != null) _g.FussBaustein = _fuss;
                    _auskrLis = new List<BT_DruckVarWert>();
                    string _text2 = "";
                    // LiefereKlauselTextGesundheit returns the main health text and fills _text2
                    // through ref. _text2 becomes weitererText, and its row is deleted when it is
                    // blank.
                    string _textAA = LiefereKlauselTextGesundheit(_versichertePerson, versicherung, ref _text2);

                    string _textTG = LiefereKlauselTextKTG(_versichertePerson);
                    string _textSp = LiefereKlauselTextSport(_versichertePerson);
                    string _text2A = "";
                    string _text3A = "";
                    // If the insured person has a BieneMaja health clause, its first entry later
                    // replaces _textAA as the Ausschluesse value.
                    if (this.KlauselnGesundheitMaja(_versichertePerson).Count > 0)
                    {
                        _text2A = this.KlauselnGesundheitMaja(_versichertePerson).First();
                    }

                    string _text2AA = "";
                    string _text3AA = "";
                    string _text2KTG = "";
                    string _text2Sp2 = "";

                    // Without a partner all partner texts stay empty. Their variables are then
                    // printed empty and the matching rows are deleted where the conditions below
                    // allow it.
                    if (_mitversicherterPartner != null)
                    {
                        _text2AA = LiefereKlauselTextGesundheit(_mitversicherterPartner, versicherung, ref _text3AA);
                        _text2KTG = LiefereKlauselTextKTG(_mitversicherterPartner);
                        _text2Sp2 = LiefereKlauselTextSport(_mitversicherterPartner);
                        if (this.KlauselnGesundheitMaja(_mitversicherterPartner).Count > 0)
                        {
                            _text3A = this.KlauselnGesundheitMaja(_mitversicherterPartner).First();
                        }

                    }


                    // Row indices depend on the layout: the Deckungselement row is 10 when Maja
                    // holds and 6 otherwise.
                    if (!string.IsNullOrWhiteSpace(_mitversicherter)) _auskrLis.Add(new BT_DruckVarWert("Deckungselement", _mitversicherter));
                    else
                    {
                        if (Maja) _tabelle.AddDeleteZeile(10, 1);
                        else _tabelle.AddDeleteZeile(6, 1);
                    }

                    // When health clauses exist, the variable BT000_100_Z22 is filled. When there
                    // are none, row 9 (Maja) or row 5 is deleted.
                    if (KlauselnGesundheit().Count >= 1)
                    {
                        _auskrLis.Add(new BT_DruckVarWert("BT000_100_Z22", LiefereTextVariableBT000_100_Z22(versicherung)));
                    }
                    else
                    {
                        if (Maja) _tabelle.AddDeleteZeile(9, 1);
                        else _tabelle.AddDeleteZeile(5, 1);
                    }
                    // The partner's sport row 8 is deleted whenever that text is blank, whatever
                    // the layout.
                    if (string.IsNullOrWhiteSpace(_text2Sp2)) _tabelle.AddDeleteZeile(8, 1);
                    // The extended indices apply when Maja holds or when either person has a
                    // BieneMaja health clause. In that case the insured person's sport row is 7,
                    // otherwise it is 4.
                    if (string.IsNullOrWhiteSpace(_textSp))
                    {
                        if (Maja || this.KlauselnGesundheitMaja(_versichertePerson).Count > 0 ||
                            (_mitversicherterPartner != null && this.KlauselnGesundheitMaja(_mitversicherterPartner).Count > 0))
                            _tabelle.AddDeleteZeile(7, 1);
                        else
                            _tabelle.AddDeleteZeile(4, 1);
                    }
                    // This deletes row 6 for the co-insured sickness-benefit text, which exists
                    // only in the extended layout.
                    if (string.IsNullOrWhiteSpace(_text2KTG) &&
                        (Maja || this.KlauselnGesundheitMaja(_versichertePerson).Count > 0 ||
                        (_mitversicherterPartner != null && this.KlauselnGesundheitMaja(_mitversicherterPartner).Count > 0)))
                        _tabelle.AddDeleteZeile(6, 1);
                    // The insured person's KTG row is 5 with the extended indices and 3 otherwise.
                    if (string.IsNullOrWhiteSpace(_textTG))
                    {
                        if (Maja || this.KlauselnGesundheitMaja(_versichertePerson).Count > 0 ||
                            (_mitversicherterPartner != null && this.KlauselnGesundheitMaja(_mitversicherterPartner).Count > 0))
                            _tabelle.AddDeleteZeile(5, 1);
                        else
                            _tabelle.AddDeleteZeile(3, 1);
                    }

                    // A blank additional partner text deletes row 4 only with the extended
                    // indices; otherwise nothing is recorded for it.
                    if (string.IsNullOrWhiteSpace(_text3AA))
                    {
                        if (Maja || this.KlauselnGesundheitMaja(_versichertePerson).Count > 0 ||
                            (_mitversicherterPartner != null && this.KlauselnGesundheitMaja(_mitversicherterPartner).Count > 0))
                            _tabelle.AddDeleteZeile(4, 1);
                    }
                    // Partner exclusion row 3 is deleted only when Maja holds and both the
                    // standard and the BieneMaja partner texts are blank.
                    if (string.IsNullOrWhiteSpace(_text2AA) &&
                        Maja && string.IsNullOrWhiteSpace(_text3A))
                        _tabelle.AddDeleteZeile(3, 1);
                    // Rows 2 and 1 are handled the same in every layout. Row 1 is kept when either
                    // the standard or the BieneMaja text for the insured person exists.
                    if (string.IsNullOrWhiteSpace(_text2))
                    {
                        _tabelle.AddDeleteZeile(2, 1);
                    }

                    {
                        if (string.IsNullOrWhiteSpace(_textAA) && string.IsNullOrWhiteSpace(_text2A))
                            _tabelle.AddDeleteZeile(1, 1);
                    }

                    // For each person, a BieneMaja clause text takes precedence over the standard
                    // health text as the exclusion variable.
                    if (!string.IsNullOrWhiteSpace(_text3A))
                        _auskrLis.Add(new BT_DruckVarWert("Ausschluesse2", _text3A));
                    else _auskrLis.Add(new BT_DruckVarWert("Ausschluesse2", _text2AA));

                    if (!string.IsNullOrWhiteSpace(_text2A))
                        _auskrLis.Add(new BT_DruckVarWert("Ausschluesse", _text2A));
                    else _auskrLis.Add(new BT_DruckVarWert("Ausschluesse", _textAA));

                    _g.AddGruppeelemente(_tabelle);

                    // The remaining texts are passed even when blank. Their rows may already have
                    // been deleted above.
                    _auskrLis.Add(new BT_DruckVarWert("AusschluesseS", _textSp));
                    _auskrLis.Add(new BT_DruckVarWert("weitererText", _text2));
                    _auskrLis.Add(new BT_DruckVarWert("weitererText2", _text3AA));
                    _auskrLis.Add(new BT_DruckVarWert("AusschlussKTG", _textTG));
                    _auskrLis.Add(new BT_DruckVarWert("AusschlussKTG2", _text2KTG));
                    _auskrLis.Add(new BT_DruckVarWert("Ausschluesse2S", _text2Sp2));
                    _g.VariablenListe = _auskrLis;
                    m_variantenListe.Add(_g);
                }
                else if (GesundheitsfragenNoetig())
                {
                    //hier ist die Tabelle nur zum Einblenden
                    //das ist ja mehr ein bedingtes Einblenden
                    if (versicherung.HatVerbundeneLeben() && !(TarifEndung(versicherung, 2) == 7 && versicherung.IstKapitallebensTarif()) ||
                     TarifEndung(versicherung, 1) == 6 && versicherung.IstBieneMaja())
                        {
                            _g = new BT_DruckInfoGruppen("_100A12.5");
                            _g.VariantenNrInReport = 213; _g.Abstand = BT_BausteinAbstand.Minimal;
                            // Here the table only shows entry fields. The extended layout records
                            // the deletion of seven rows from index 4 plus row 2, and the standard
                            // layout deletes five rows from index 2.
                            _tabelle.AddDeleteZeile(4, 7);
                            _tabelle.AddDeleteZeile(2, 1);
                        }
                        else
                        {
                            _g = new BT_DruckInfoGruppen("_100A12.2");
                            _g.VariantenNrInReport = 211; _g.Abstand = BT_BausteinAbstand.Minimal;
                            _tabelle.AddDeleteZeile(2, 5);
                        }
                        if (_fuss != null) _g.FussBaustein = _fuss;
                        _g.AddGruppeelemente(_tabelle);
                        // Here the table is added before the header, the reverse of the clause
                        // block.
                        _g.AddGruppeelemente(_ueberSchrift);

                    _auskrLis = new List<BT_DruckVarWert>();

                    // With a blank _inputCheck, the empty Ausschluesse fields get
                    // FormularfeldBleiben = !_antragCloud and a width: 1650 for both fields of the
                    // extended layout, 1670 for the single standard field. Otherwise Ausschluesse
                    // and Ausschluesse2 are both added as plain empty variables.
                    if (string.IsNullOrWhiteSpace(_inputCheck))
                    {
                        if (versicherung.HatVerbundeneLeben() && !(TarifEndung(versicherung, 2) == 7 && versicherung.IstKapitallebensTarif()) ||
                            TarifEndung(versicherung, 1) == 6 && versicherung.IstBieneMaja())
                        {
                            _auskrLis.Add(new BT_DruckVarWert("Ausschluesse", "")
                            { FormularfeldBleiben = !_antragCloud, FeldBreite = 1650});
                            _auskrLis.Add(new BT_DruckVarWert("Ausschluesse2", "")
                            { FormularfeldBleiben = !_antragCloud, FeldBreite = 1650 });
                        }
                        else _auskrLis.Add(new BT_DruckVarWert("Ausschluesse", "")
                        { FormularfeldBleiben = !_antragCloud, FeldBreite = 1670 });
                    }
                    else
                    {
                        _auskrLis.Add(new BT_DruckVarWert("Ausschluesse", ""));
                        _auskrLis.Add(new BT_DruckVarWert("Ausschluesse2", ""));
                    }

                    _g.VariablenListe = _auskrLis;
                    m_variantenListe.Add(_g);
                }

             this.GetEinzureichendeFormulareAusLebenAntragspruefung(true).Count();
             // GetEinzureichendeFormulareAusLebenAntragspruefung(true) is evaluated again for the
             // check, the loop and each index test.
             if (this.GetEinzureichendeFormulareAusLebenAntragspruefung(true).Count() > 0)
            {
                {
                    // The forms block is a single BT_DruckInfo with variant 216, not a group.
                    BT_DruckInfo _g1 = new BT_DruckInfo("_100A12b");
                    _g1.VariantenNrInReport = 216; _g1.Abstand = BT_BausteinAbstand.Minimal;
                    if (_fuss != null) _g1.FussBaustein = _fuss;
                    var _sb = new StringBuilder();
                    int i = 0;                  
                    // Form file names are joined with "\n" and no trailing newline, e.g. a, b, c
                    // gives "a\nb\nc". The index is compared with Count() - 1 on every step.
                    foreach (BT_Datei _einFor in this.GetEinzureichendeFormulareAusLebenAntragspruefung(true))
                    {
                        _sb.Append(_einFor.Dateiname);
                        if (i < this.GetEinzureichendeFormulareAusLebenAntragspruefung(true).Count() - 1)
                            _sb.Append("\n");
                        i++;
                    }
                    List<BT_DruckVarWert> _auskrLisG =
                              new List<BT_DruckVarWert>() { new BT_DruckVarWert("ErforderlicheFormulare", _sb.ToString()) };

                    if (null != _auskrLisG && _auskrLisG.Count>0)
                         _g1.VariablenListe =_auskrLisG;

                    m_variantenListe.Add(_g1);
                }
            }
            this.ErforderlicheInfos().Count();
            // Required information is joined with ", " into the variable ErforderlicheInfo, under
            // variant 217.
            if (this.ErforderlicheInfos().Count()> 0)

            {
                BT_DruckInfo _g1 = new BT_DruckInfo("_100A12c");
                _g1.VariantenNrInReport = 217; _g1.Abstand = BT_BausteinAbstand.Minimal;
                if (_fuss != null) _g1.FussBaustein = _fuss;
                var _sb = new StringBuilder();
                int i = 0;
                // ErforderlicheInfos is called again on every step to find the last index, so the
                // separator is skipped only after the final entry.
                foreach (var _String in this.ErforderlicheInfos())
                {
                    _sb.Append(_String);
                    if (i < this.ErforderlicheInfos().Count() - 1)
                        _sb.Append(", ");
                    i++;
                }

                { List<BT_DruckVarWert> _auskrLisG =
                          new List<BT_DruckVarWert>() { new BT_DruckVarWert("ErforderlicheInfo", _sb.ToString()) };
                    if (null != _auskrLisG && _auskrLisG.Count > 0)
                        _g1.VariablenListe = _auskrLisG;
                }
                                  
                m_variantenListe.Add(_g1);
            }
            // Forwarding reasons, under variant 215, are joined with ", " the same way. This block
            // is appended last, after the forms and required-info blocks.
            if (this.GrundWeiterleitung().Count()> 0)
            {
                BT_DruckInfo _g1 = new BT_DruckInfo("_100A12a");
                _g1.VariantenNrInReport = 215; _g1.Abstand = BT_BausteinAbstand.Minimal;
                if (_fuss != null) _g1.FussBaustein = _fuss;
                var _sb = new StringBuilder();
                int i = 0;
                foreach (var _String in this.GrundWeiterleitung())
                {
                    _sb.Append(_String);
                    if (i < this.GrundWeiterleitung().Count() - 1)
                        _sb.Append(", ");
                    i++;
                }
                { List<BT_DruckVarWert> _auskrLisG =
                          new List<BT_DruckVarWert>() { new BT_DruckVarWert("GrundWeiterleitung", _sb.ToString()) };
                    if (null != _auskrLisG && _auskrLisG.Count > 0)
                        _g1.VariablenListe = _auskrLisG;
                }
             
                m_variantenListe.Add(_g1);
            }
    }
}
}
