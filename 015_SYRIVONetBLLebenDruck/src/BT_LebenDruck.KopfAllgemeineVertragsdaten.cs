/*
 * Builds the print group "AV_AllgDa", which holds the general contract data of a life insurance
 * printout, and appends it to m_variantenListe. KopfAllgemeineVertragsdaten reads the product's
 * main elementary product and up to two insured persons. From them it fills a list of named text
 * variables and a "Tabelle" table descriptor, whose template rows are removed by index. Tariff
 * suffixes, product flags, person data and the four boolean parameters decide which rows are
 * deleted and which texts are set. The table, an optional "Tab1" element and the finished variable
 * list are attached to the group only at the very end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.LebenBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

using SYRIVO.Net.DM;
using SYRIVO.Net.BL;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck:BT_LebenBasis
    {
        /// <summary>
        /// _keineHV selects small spacing and deletes the leading rows. _keinFett removes the
        /// smoker row and the occupational group row and switches the table to Fett 0.
        /// _ohneUeberschrift adds a hidden "Tab1" element. _ohneUeberschrift and _keinFett together
        /// turn scoring off. _anhaengen attaches the group to the preceding one. _hauptEp must not
        /// be null, because its Dauer property is read without a check.
        /// </summary>
        public void KopfAllgemeineVertragsdaten(BT_Produkt _prod, bool _keinFett, bool _ohneUeberschrift,bool _keineHV, bool _anhaengen = false)
        {
            BT_DruckInfoGruppen _gruppe = new BT_DruckInfoGruppen("AV_AllgDa");
            // The group is tagged with variant number 20 for the report. Each text variable added
            // below fills a placeholder in that variant.
            _gruppe.VariantenNrInReport = 20;
            List<BT_DruckVarWert> _ListeVar = new List<BT_DruckVarWert>();
            // Spacing only depends on _keineHV. Later, _keineHV also cuts the first rows of the
            // table, at the end of the method.
            if (_keineHV)
            {
                _gruppe.Abstand = BT_BausteinAbstand.Klein;
            }
            else
            {
                _gruppe.Abstand = BT_BausteinAbstand.Mittel;
            }
            _gruppe.AnGruppeAnhaengen = _anhaengen;
			
            // Both persons are resolved through PartnerListe, a member of the class. _vp2 may be
            // null and is checked before every use, whereas _vp1 is used directly in several
            // places.
            BT_Elementarprodukt _hauptEp = _prod.GetHauptVersicherung();
            BT_Person _vp1 = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person _vp2 = _prod.GetMitVersichertePersonHV(PartnerListe);

            // The suffix with 2 is compared with fixed codes such as 23, 33, 11, 50, 7 and 94. The
            // suffix with 1 is compared with 1, 2, 5 and 6. Both are read once here and reused
            // throughout.
            int? _tariftypHaupt = TarifEndung(_hauptEp, 2);
            int? _tariftypBB = TarifEndung(_hauptEp, 1);

            BT_DruckInfoErweitert _tab;
            // standard is true for a conventional main product with suffix 23 or 33. The same test
            // is written out again inline in the flexible phase condition and in the investment
            // option condition, so keep all three in step.
            bool standard = false;
            if (_hauptEp.IstKonventionell() && ((_tariftypHaupt == 23) || (_tariftypHaupt == 33)))
            {
                standard = true;
            }

            // Par gets the value "4" for NES, IBU or SBU products that are not SGU. Every other
            // product runs the DAX, capitalisation, default chain, giving "3", "2" or "1". An SGU
            // product therefore ends up with the same value as a plain product of the same kind.
            if (_prod.IstNES() || _prod.IstIbu() || _prod.IstSbu()) //NSGU
            {
                if (!_prod.IstSgu())
                {
                    _ListeVar.Add(new BT_DruckVarWert("Par", "4"));
                }
                else
                {
                    if (_prod.IstDaxRente())
                    {
                        _ListeVar.Add(new BT_DruckVarWert("Par", "3"));
                    }
                    else if (_prod.IstKapitalisierungsTarif())
                    {
                        _ListeVar.Add(new BT_DruckVarWert("Par", "2"));
                    }
                    else
                    {
                        _ListeVar.Add(new BT_DruckVarWert("Par", "1"));
                    }
                }
            }
            else if (_prod.IstDaxRente())
            {
                _ListeVar.Add(new BT_DruckVarWert("Par", "3"));
            }
            else if (_prod.IstKapitalisierungsTarif())
            {
                _ListeVar.Add(new BT_DruckVarWert("Par", "2"));
            }
            else
            {
                _ListeVar.Add(new BT_DruckVarWert("Par", "1"));
            }

            //Versicherungsdauer
            if ((_hauptEp.IstPremiumBU() && TarifEndung(_hauptEp, 4)>2799))
            {
                _ListeVar.Add(new BT_DruckVarWert("VersicherungText", "Versicherungsdauer"));
            }
            else
            {
                _ListeVar.Add(new BT_DruckVarWert("VersicherungText", "Versicherung"));
            }

            //Abrufzahlungsphase
            if (_prod.IstTarifMitAbrufzeitraum() && !(_hauptEp.IstFondsgebunden() && _hauptEp.IstVWL()))
            {
                _ListeVar.Add(new BT_DruckVarWert("Abruf", "des Abrufzeitraums"));
                _ListeVar.Add(new BT_DruckVarWert("Abrufphase2", "des vereinbarten Abrufzeitraums"));
            }
            else
            {
                _ListeVar.Add(new BT_DruckVarWert("Abruf", "der flexiblen Abrufphase"));
                if (_hauptEp.IstFondsgebunden() && _hauptEp.IstVWL())
                {
                    _ListeVar.Add(new BT_DruckVarWert("Abrufphase", "Ablaufphase"));
                    _ListeVar.Add(new BT_DruckVarWert("Abrufphase2", "der flexiblen Ablaufphase"));
                }
                else
                {
                    _ListeVar.Add(new BT_DruckVarWert("Abrufphase", "Abrufphase"));
                    _ListeVar.Add(new BT_DruckVarWert("Abrufphase2", "der vereinbarten flexiblen Abrufphase"));
                }
            }

            //Überschrift
            if (_hauptEp.IstKapitalisierungstarif())
            {
                _ListeVar.Add(new BT_DruckVarWert("TabUeb", "Vertragsdaten"));
            }
            else
            {
                _ListeVar.Add(new BT_DruckVarWert("TabUeb", "Versicherungstechnische Daten"));
            }

            // With Bedingung_Ausblenden, each AddDeleteZeile(start, count) call below removes
            // count template rows starting at start. The calls are issued in falling row order,
            // from 36 down to 0, and new deletions should fit into that sequence.
            _tab = new BT_DruckInfoErweitert("Tabelle");
            _tab.ZusatzInfo = BT_BausteinZusatzInfo.Bedingung_Ausblenden;

            // These three placeholders are always emptied for this variant.
            _ListeVar.Add(new BT_DruckVarWert("SBeginn", ""));
            _ListeVar.Add(new BT_DruckVarWert("SAblauf", ""));
            _ListeVar.Add(new BT_DruckVarWert("STarif", ""));

            // Column 2 is removed unconditionally.
            _tab.AddDeleteSpalte(2, 1);

            // Row 36 survives only for a DoppelInvest immediate annuity whose suffix with 1 equals
            // 2.
            if (!(_hauptEp.IstDoppelInvestSofortRente() && (_tariftypBB == 2)))
            {
                _tab.AddDeleteZeile(36, 1);
            }

            // Rows 34 and 35 form a pair. When a guarantee period is allowed, an immediate annuity
            // deletes 35 and keeps 34, and a deferred one deletes 34 and keeps 35. When it is not
            // allowed, both are removed by count 2.
            if (_hauptEp.IstRentengarantiezeitErlaubt())
            {
                if (_hauptEp.IstSofortbeginnendeRente())
                {
                    _tab.AddDeleteZeile(35, 1);
                }
                else
                {
                    _tab.AddDeleteZeile(34, 1);
                }
            }
            else
            {
                _tab.AddDeleteZeile(34, 2);
            }

            // Row 33 stays for care tariffs, for the standard case and for fund-linked suffix 11.
            // It is deleted in all other cases.
            if (!_hauptEp.IstPflegeTarif() && !standard)
            {
                if (!(_hauptEp.IstFondsgebunden() && (_tariftypHaupt == 11)))
                {
                    _tab.AddDeleteZeile(33, 1);
                }
            }
            // A missing guarantee period counts as 0 and gives no suffix text. For example, a
            // 10-year guarantee on a deferred conventional annuity that is not Zulagen,
            // Pensionskasse, Basis DAX or VWL prints the "mindestens bis zum Ablauf" line below
            // the end date. The final else also yields an empty text whenever any of the
            // exclusions in the second condition applies.
            string wielang = "";
            if (((_hauptEp.GetRentengarantiezeitInJahren() ?? 0) == 0) ||
                _prod.IstZulagenRente() || _prod.IstPensionskasse() ||
                (_prod.IstVTarif() && _hauptEp.HatGarantierteRentensteigerung()))
            {
                wielang = "";
            }
            else if ((_hauptEp.GetRentengarantiezeitInJahren() > 0) &&
                     (!(_prod.IstBasisRente() && _prod.IstDaxRente())) &&
                     (!_prod.IstZulagenRente() && !_prod.IstPensionskasse()) &&
                     !(_hauptEp.IstRententarif() && (_tariftypBB == 1) && _hauptEp.HatGarantierteRentensteigerung() && _prod.IstVTarif()) &&
                     !(_hauptEp.IstFondsgebunden() && _hauptEp.IstVWL()))
            {
                wielang = "\n(mindestens bis zum Ablauf der Rentengarantiezeit)";
            }
            else
            {
                wielang = "";
            }
            _ListeVar.Add(new BT_DruckVarWert("wielang", wielang));
            // "Flexible Abrufphase eingeschlossen":
            bool notflex = false;
            // notflex is true when either a flexible call phase or a flexible payout phase is
            // allowed for this product and the current user. It is then forced to false for
            // capitalisation tariffs.
            notflex = BT_FlexibleAbrufphase.FlexAbrufphaseErlaubt(_prod, _vp1, AktuellerBenutzer) || FlexAuszahlphaseErlaubt(_prod);
            if (_hauptEp.IstKapitalisierungstarif()) { notflex = false; }
            // This covers rows 27 to 32. In the flexible case, an annuity deletes 32 and 28 and
            // keeps 27, 29, 30 and 31. Row 31 is also removed for a conventional annuity with
            // suffix 50. A non-annuity deletes 27, 30 and 31 and keeps 28, 29 and 32. The
            // fund-linked VWL case always counts as flexible.
            if (((notflex || _prod.IstTarifMitAbrufzeitraum()) && !((_hauptEp.IstKonventionell() && ((_tariftypHaupt == 23) || (_tariftypHaupt == 33))) || (_hauptEp.IstFondsgebunden() && (_tariftypHaupt == 11))))
                || (_hauptEp.IstFondsgebunden() && _hauptEp.IstVWL()))
            {
                if (_hauptEp.IstRententarif())
                {
                    _tab.AddDeleteZeile(32, 1);
                    if ((_tariftypHaupt == 50) && (_hauptEp.IstKonventionelleRente()))
                    {
                        _tab.AddDeleteZeile(31, 1);
                    }
                    _tab.AddDeleteZeile(28, 1);
                }
                else
                {
                    _tab.AddDeleteZeile(30, 2);
                    _tab.AddDeleteZeile(27, 1);
                }
            }
            else
            {
                // In the non-flexible case, an annuity deletes 32 and 27 to 30, which leaves only
                // row 31, and row 31 is also removed for a conventional annuity with suffix 50. A
                // non-annuity deletes all six rows from 27 to 32.
                if (_hauptEp.IstRententarif())
                {
                    _tab.AddDeleteZeile(32, 1);
                    if ((_tariftypHaupt == 50) && (_hauptEp.IstKonventionelleRente()))
                    {
                        _tab.AddDeleteZeile(31, 1);
                    }
                    _tab.AddDeleteZeile(27, 4);
                }
                else
                {
                    _tab.AddDeleteZeile(27, 6);
                }
            }

            //Gewinn-/Verlustbeteiligung wird erst ab dem Alter --tba-- gutgeschrieben bzw. belastet.
            if (!_hauptEp.IstPremiumBU())
            {
                _tab.AddDeleteZeile(26, 1);
            }

            //Sonderregelung bei Schüler-/Studenten-BUZ
            if (!(_hauptEp.IstIbu() || _hauptEp.IstSbu() || _hauptEp.IstEinsteigerBU() || _hauptEp.IstSgu()))
            {
                _tab.AddDeleteZeile(25, 1);
            }

            // Rows 23 and 24 cover the included investment option. Without braces, the first else
            // pairs with the capitalisation test and the second with !notflex. When not flexible,
            // a capitalisation tariff keeps row 23 and others keep row 24. When flexible, or when
            // excluded, both rows go.
            if (!_hauptEp.IstPflegeTarif() && //eingeschlossene Anlageoption
                !((_hauptEp.IstKonventionell() && ((_tariftypHaupt == 23) || (_tariftypHaupt == 33))) ||
                (_hauptEp.IstFondsgebunden() && (_tariftypHaupt == 11)) ||
                _hauptEp.IstRententarif() ||
                _prod.IstNFV()))
            {
                if (!notflex)
                    if (_hauptEp.IstKapitalisierungstarif())
                        _tab.AddDeleteZeile(24, 1);
                    else
                        _tab.AddDeleteZeile(23, 1);
                else
                    _tab.AddDeleteZeile(23, 2);
            }
            else
            {
                _tab.AddDeleteZeile(23, 2);
            }

            // Rows 21 and 22 are both removed for non-annuities and whenever a flexible or fixed
            // call period exists. For the remaining annuities, row 22 goes when there is no
            // survivor pension or when the annuity is immediate. Only a deferred annuity with a
            // survivor pension keeps both rows.
            if (!_hauptEp.IstRententarif() || BT_FlexibleAbrufphase.FlexAbrufphaseErlaubt(_prod, _vp1, AktuellerBenutzer) || _prod.IstTarifMitAbrufzeitraum())
            {
                _tab.AddDeleteZeile(21, 2);
            }
            else if (!_hauptEp.HatHinterbliebenenrente())
            {
                _tab.AddDeleteZeile(22, 1);
            }
            else if (_hauptEp.IstSofortbeginnendeRente())
            {
                _tab.AddDeleteZeile(22, 1);
            }

            // Ablauf / Prämienzahlung
            // Länge der Todesfallabsicherung
            int laufzeitMonate = 0;
            // laufzeitMonate stays 0 when Dauer or its month part is missing. That 0 is then
            // compared with the contribution months below.
            if (_hauptEp.Dauer != null && _hauptEp.Dauer.LaufzeitMonate.HasValue)
            {
                laufzeitMonate = _hauptEp.Dauer.LaufzeitMonate.Value;
            }
            // The empty branch keeps row 20. That happens only for a non-NFV call period tariff
            // whose contribution years and months equal the total duration, with nulls counted as
            // 0 on both sides. The same test reappears for row 17, so keep both in step.
            if (_prod.IstTarifMitAbrufzeitraum() && !_prod.IstNFV() && ((_hauptEp.GetBeitragszahlungsdauerInJahren() ?? 0) == (_hauptEp.DauerInJahren() ?? 0)) && ((_hauptEp.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0) == laufzeitMonate)) { }
            else
            {
                _tab.AddDeleteZeile(20, 1);
            }
            int aufschub = 0;
            BT_PflegeAbsicherung bt_pflegeAbsicherung = _prod.GetPflegeAbsicherungHV();
            // The deferral is converted with integer division, so 30 months gives 2 years and 11
            // months gives 0. A deferral under 12 months therefore still deletes row 19. It also
            // leaves AufschubdauerEnde equal to the start date.
            if ((bt_pflegeAbsicherung != null) && (bt_pflegeAbsicherung.Aufschubzeit != null) && (bt_pflegeAbsicherung.Aufschubzeit.GetDauerInMonaten() > 0))
                aufschub = (bt_pflegeAbsicherung.Aufschubzeit.GetDauerInMonaten() / 12) ?? 0;
            if (!_hauptEp.IstPflegeTarif() || !((aufschub > 0)))
            {
                _tab.AddDeleteZeile(19, 1);
            }

            // Row 18 is always removed.
            _tab.AddDeleteZeile(18, 1);
            //Beginn der Versicherung
            if ((_hauptEp.GetZahlweise() == BT_ST_Zahlungsweise.Beitragsfrei_9) ||
                (_prod.IstTarifMitAbrufzeitraum() && !_prod.IstNFV() && ((_hauptEp.GetBeitragszahlungsdauerInJahren() ?? 0) == (_hauptEp.DauerInJahren() ?? 0)) && ((_hauptEp.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0) == laufzeitMonate)))
            {
                _tab.AddDeleteZeile(17, 1);
            }
            // Row 16 is shown only for the combination of suffix 6, fund-linked and BieneMaja. The
            // same combination later selects the "versicherter Versorger" and "versichertes Kind"
            // labels.
            if ((_tariftypBB != 6) || !_hauptEp.IstFondsgebunden() || !_hauptEp.IstBieneMaja())
            {
                _tab.AddDeleteZeile(16, 1);
            }
            if (!_prod.IstDaxRente())
            {
                _tab.AddDeleteZeile(15, 1);
            }
            // Both branches delete two of rows 12 to 14. Capitalisation tariffs keep row 12 and
            // delete 13 and 14. Others keep row 14 and delete 12 and 13.
            if (_hauptEp.IstKapitalisierungstarif())
            {
                _tab.AddDeleteZeile(13, 2);
            }
            else
            {
                _tab.AddDeleteZeile(12, 2);
            }

            //Berufsgruppen verwenden?
            bool empfBuz1, empfBuz2, empfBU1, empfBU2;
            empfBuz1 = false;
            empfBuz2 = false;
            empfBU1 = false;
            empfBU2 = false;
            // A person qualifies for an occupational group line when a BUZ, BUZ C or BAZ cover is
            // included for them. These flags feed the empfBU tests below.
            empfBuz1 = BuzEingeschlossen(_vp1, _prod) || BuzCEingeschlossen(_vp1, _prod) || BazEingeschlossen(_vp1,_prod);
            if (_vp2 != null)
            {
                empfBuz2 = BuzEingeschlossen(_vp2, _prod) || BuzCEingeschlossen(_vp2, _prod) || BazEingeschlossen(_vp2,_prod);
            }

            // empfBU1 is true for IbuS or SbuS main products. It is also true for BU-type main
            // products, or an included BUZ, when _vp1 is not a pupil or student. Finally, it is
            // true for a term life product with an included BUZ and main suffix 31 to 42, even for
            // pupils and students.
            empfBU1 = (_hauptEp.IstIbuS() || _hauptEp.IstSbuS()) || ((((_hauptEp.IstIbu() || _hauptEp.IstSbu() || _hauptEp.IstEinsteigerBU() || _hauptEp.IstSgu()) || empfBuz1)) && !_vp1.IstSchuelerStudent()) ||
                (empfBuz1 && _prod.IstRisikoLebensversicherung() && (_tariftypHaupt > 30) && (_tariftypHaupt < 43));

            if (_vp2 != null)
            {
                // For the second person, only an included cover counts. The term life exception is
                // limited to main suffix 41 and 42.
                empfBU2 = (empfBuz2 && !_vp2.IstSchuelerStudent()) ||
                    (empfBuz2 && _prod.IstRisikoLebensversicherung() && (_tariftypHaupt > 40) && (_tariftypHaupt < 43));
            }
            else
            {
                empfBU2 = false;
            }

            // buz holds the unlabelled group for a single person. buz1 with bu1 and buz2 with bu2
            // hold a label line and a group line for the two-person layout. Each line starts with
            // a newline so that it stacks under the previous text.
            string buz, buz1, buz2, bu1, bu2;
            buz = "";
            buz1 = "";
            buz2 = "";
            bu1 = "";
            bu2 = "";
            if (empfBU2)
            {
                //echte Personen
                var arbeitskraftAbsicherung = _prod.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(_ep => _ep.VersichertePerson != null && _ep.VersichertePerson.PartnerID == _vp2.PartnerID);
                if (arbeitskraftAbsicherung.FirstOrDefault() != null && arbeitskraftAbsicherung.FirstOrDefault().Berufsgruppe != null)
                {
                    if ((_tariftypBB == 6) && _hauptEp.IstFondsgebunden() && _hauptEp.IstBieneMaja())
                    {
                        buz2 = "\nfür das versichertes Kind";
                    }
                    else if ((_hauptEp.IstKonventionell() && (_tariftypHaupt == 7)))
                    {
                        buz2 = "\nfür das mitversichertes Kind";
                    }
                    else if (_hauptEp.IstRententarif())
                    { buz2 = "\nfür die mitversicherte Person"; }
                    else
                    {
                        buz2 = "\nfür die 2. versicherte Person";
                    }
                    bu2 = "\n" + arbeitskraftAbsicherung.FirstOrDefault().GetBerufsgruppe();
                }
            }
            if (empfBU1)
            {
                //vp1 echte Personen
                var arbeitskraftAbsicherung = _prod.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(_ep => _ep.VersichertePerson != null && _ep.VersichertePerson.PartnerID == _vp1.PartnerID);
                if ((arbeitskraftAbsicherung.FirstOrDefault() != null && arbeitskraftAbsicherung.FirstOrDefault().Berufsgruppe != null))
                {
                    // The labelled two-person form is used when _vp1 has supplementary insurances
                    // and _vp2 exists. In addition, _vp2 must have supplementary insurances too,
                    // or the main product must be conventional with suffix 5 or 7, or it must be a
                    // risk insurance. Otherwise the group goes unlabelled into buz.
                    if (_prod.GetZusatzVersicherungen(_vp1).Count > 0 && _vp2!=null &&
                        (_prod.GetZusatzVersicherungen(_vp2).Count > 0 || (((_tariftypHaupt == 5) || (_tariftypHaupt == 7)) && _hauptEp.IstKonventionell()) || _hauptEp.IstRisikoversicherung()))
                    {
                        if ((_tariftypBB == 6) && _hauptEp.IstFondsgebunden() && _hauptEp.IstBieneMaja())
                        {
                            buz1 = "\nfür den versicherten Versorger";
                        }
                        else if ((_hauptEp.IstKonventionell() && (_tariftypHaupt == 7)))
                        {
                            buz1 = "\nfür den versicherten Versorger";
                        }
                        else if (_hauptEp.IstRententarif())
                        { buz1 = "\nfür die hauptversicherte Person"; }
                        else
                        {
                            buz1 = "\nfür die 1. versicherte Person";
                        }
                        bu1 = "\n" + arbeitskraftAbsicherung.FirstOrDefault().GetBerufsgruppe();
                    }
                    else
                    {
                        buz = arbeitskraftAbsicherung.FirstOrDefault().GetBerufsgruppe();
                    }

                }
            }

            // Row 11 is removed when neither person shows a group, when _keinFett is set, when a
            // shown person has a BAZ, or for SGU. All five group variables are still added below,
            // possibly empty.
            if ((!empfBU1 && !empfBU2) || _keinFett || (_prod.HatBaz(_vp1) && empfBU1) || ((_vp2 != null && _prod.HatBaz(_vp2)) && empfBU2) || _hauptEp.IstSgu())
            {
                _tab.AddDeleteZeile(11, 1);
            }

            _ListeVar.Add(new BT_DruckVarWert("BGText2", buz2));
            _ListeVar.Add(new BT_DruckVarWert("BG2VP", bu2));
            _ListeVar.Add(new BT_DruckVarWert("BGText1", buz1));
            _ListeVar.Add(new BT_DruckVarWert("BG1VP", bu1));
            _ListeVar.Add(new BT_DruckVarWert("BG", buz));
            // Scoring decides rows 4 to 9. It is switched off when both _ohneUeberschrift and
            // _keinFett are set.
            bool scoring = ScoringFragenAndrucken(_prod);
            if (_ohneUeberschrift && _keinFett)
            {
                scoring = false;
            }

            // Row 10 is kept for death cover, NES or scoring main products unless _keinFett is
            // set. This branch reads _vp1 without a null check.
            if (((_hauptEp is BT_TodesfallAbsicherung || _hauptEp.IstNES()) || scoring) && !_keinFett)
            {
                string raucher, raucher2;
                BT_Risiko risiko;
                raucher = "";
                raucher2 = "";
                risiko = _vp1.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
                if (risiko != null)
                {
                    // Any value other than true prints "Raucher". The person suffix is added only
                    // for joint lives.
                    if (risiko.Nichtraucher == true)
                    {
                        raucher = "Nichtraucher";
                    }
                    else
                    {
                        raucher = "Raucher";
                    }
                    if (_hauptEp.HatVerbundeneLeben())
                    {
                        raucher += " (1. versicherte Person)";
                    }
                }

                if (_vp2 != null)
                {
                    // The newline before the second person's text depends on _vp1 having risk
                    // data. It is added before _vp2's own risk data is looked up.
                    if (risiko != null)
                    {
                        raucher2 += "\n";
                    }
                    risiko = _vp2.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
                    if (risiko != null)
                    {
                        if (risiko.Nichtraucher == true)
                        {
                            raucher2 += "Nichtraucher";
                        }
                        else
                        {
                            raucher2 += "Raucher";
                        }
                        if (_hauptEp.HatVerbundeneLeben())
                        {
                            raucher2 += " (2. versicherte Person)";
                        }
                    }
                }
                _ListeVar.Add(new BT_DruckVarWert("Raucher", raucher));
                _ListeVar.Add(new BT_DruckVarWert("Raucher2", raucher2));
            }
            else
            {
                _tab.AddDeleteZeile(10, 1);
            }

            // Rows 9 down to 5 follow one pattern: the first person's text, then the second
            // person's text. The second text gets a leading newline when the first is not blank.
            // For example, with joint lives and both persons set, this gives "X (1. versicherte
            // Person)" and "\nY (2. versicherte Person)". When scoring is off, each row is deleted
            // instead.
            if (scoring)
            {
                string status, status2;
                status = "";
                status2 = "";

                if ((_vp1 != null) && (_vp1.Berufstaetigkeit != null) && _vp1.Berufstaetigkeit.StellungImBeruf != null)
                {
                    status = BerufsStandScoringfragen(_vp1, true);
                    if (_hauptEp.HatVerbundeneLeben())
                    {
                        status += " (1. versicherte Person)";
                    }
                }
                if (_vp2 != null && _vp2.Berufstaetigkeit != null && _vp2.Berufstaetigkeit.StellungImBeruf != null)
                {
                    if (!string.IsNullOrWhiteSpace(status))
                    { status2 += "\n"; }
                    status2 += BerufsStandScoringfragen(_vp2, true);
                    if (_hauptEp.HatVerbundeneLeben())
                    {
                        status2 += " (2. versicherte Person)";
                    }
                }
                _ListeVar.Add(new BT_DruckVarWert("Status", status));
                _ListeVar.Add(new BT_DruckVarWert("Status2", status2));
            }
            else
            {
                _tab.AddDeleteZeile(9, 1);
            }

            // Row 8 shows the management function. It is built from
            // Berufstaetigkeit.Leitungsfunktion in the same way as the status row.
            if (scoring)
            {
                string mitarbeiter, mitarbeiter2;
                mitarbeiter = "";
                mitarbeiter2 = "";

                if ((_vp1 != null) && (_vp1.Berufstaetigkeit != null))
                {
                    if (_vp1.Berufstaetigkeit.Leitungsfunktion != null)
                    {
                        mitarbeiter = BT_EnumToString.Leitungsfuntion(_vp1.Berufstaetigkeit.Leitungsfunktion);
                        if (_hauptEp.HatVerbundeneLeben())
                        {
                            mitarbeiter += " (1. versicherte Person)";
                        }
                    }
                }
                if (_vp2 != null && _vp2.Berufstaetigkeit != null)
                {
                    if (_vp2.Berufstaetigkeit.Leitungsfunktion != null)
                    {
                        if (!string.IsNullOrWhiteSpace(mitarbeiter))
                        { mitarbeiter2 += "\n"; }
                        mitarbeiter2 += BT_EnumToString.Leitungsfuntion(_vp2.Berufstaetigkeit.Leitungsfunktion);
                        if (_hauptEp.HatVerbundeneLeben())
                        {
                            mitarbeiter2 += " (2. versicherte Person)";
                        }
                    }
                }
                _ListeVar.Add(new BT_DruckVarWert("Mitarbeiter", mitarbeiter));
                _ListeVar.Add(new BT_DruckVarWert("Mitarbeiter2", mitarbeiter2));
            }
            else
            {
                _tab.AddDeleteZeile(8, 1);
            }

            // Row 7 shows office work. It is built from Berufstaetigkeit.Buerotaetigkeit in the
            // same way.
            if (scoring)
            {
                string buero, buero2;
                buero = "";
                buero2 = "";

                if ((_vp1 != null) && (_vp1.Berufstaetigkeit != null))
                {
                    if (_vp1.Berufstaetigkeit.Buerotaetigkeit != null)
                    {
                        buero = BT_EnumToString.Buerotaetigkeit(_vp1.Berufstaetigkeit.Buerotaetigkeit);
                        if (_hauptEp.HatVerbundeneLeben())
                        {
                            buero += " (1. versicherte Person)";
                        }
                    }
                }
                if (_vp2 != null && _vp2.Berufstaetigkeit != null)
                {
                    if (_vp2.Berufstaetigkeit.Buerotaetigkeit != null)
                    {
                        if (!string.IsNullOrWhiteSpace(buero))
                        { buero2 += "\n"; }
                        buero2 += BT_EnumToString.Buerotaetigkeit(_vp2.Berufstaetigkeit.Buerotaetigkeit);
                        if (_hauptEp.HatVerbundeneLeben())
                        {
                            buero2 += " (2. versicherte Person)";
                        }
                    }
                }
                _ListeVar.Add(new BT_DruckVarWert("Buero", buero));
                _ListeVar.Add(new BT_DruckVarWert("Buero2", buero2));
            }
            else
            {
                _tab.AddDeleteZeile(7, 1);
            }

            // Row 6 shows the highest school qualification. It reads Ausbildung rather than
            // Berufstaetigkeit.
            if (scoring)
            {
                string bildung, bildung2;
                bildung = "";
                bildung2 = "";

                if ((_vp1 != null) && (_vp1.Ausbildung != null) && (_vp1.Ausbildung.HoechsterAbschluss != null))
                {
                    bildung = BT_EnumToString.HoechsterBildungsabschluss(_vp1.Ausbildung.HoechsterAbschluss, true);
                    if (_hauptEp.HatVerbundeneLeben())
                    {
                        bildung += " (1. versicherte Person)";
                    }
                }
                if (_vp2 != null && _vp2.Ausbildung != null && (_vp2.Ausbildung.HoechsterAbschluss != null))
                {
                    if (!string.IsNullOrWhiteSpace(bildung))
                    { bildung2 += "\n"; }
                    bildung2 += BT_EnumToString.HoechsterBildungsabschluss(_vp2.Ausbildung.HoechsterAbschluss, true);
                    if (_hauptEp.HatVerbundeneLeben())
                    {
                        bildung2 += " (2. versicherte Person)";
                    }
                }
                _ListeVar.Add(new BT_DruckVarWert("Bildung", bildung));
                _ListeVar.Add(new BT_DruckVarWert("Bildung2", bildung2));
            }
            else
            {
                _tab.AddDeleteZeile(6, 1);
            }

            // Row 5 shows the vocational training. It is built from
            // Berufstaetigkeit.BeruflicheAusbildung.
            if (scoring)
            {
                string beruf, beruf2;
                beruf = "";
                beruf2 = "";

                if ((_vp1 != null) && (_vp1.Berufstaetigkeit != null))
                {
                    if (_vp1.Berufstaetigkeit.BeruflicheAusbildung != null)
                    {
                        beruf = BT_EnumToString.BeruflicheAusbildung(_vp1.Berufstaetigkeit.BeruflicheAusbildung);
                        if (_hauptEp.HatVerbundeneLeben())
                        {
                            beruf += " (1. versicherte Person)";
                        }
                    }
                }
                if (_vp2 != null && _vp2.Berufstaetigkeit != null)
                {
                    if (_vp2.Berufstaetigkeit.BeruflicheAusbildung != null)
                    {
                        if (!string.IsNullOrWhiteSpace(beruf))
                        { beruf2 += "\n"; }
                        beruf2 += BT_EnumToString.BeruflicheAusbildung(_vp2.Berufstaetigkeit.BeruflicheAusbildung);
                        if (_hauptEp.HatVerbundeneLeben())
                        {
                            beruf2 += " (2. versicherte Person)";
                        }
                    }
                }
                _ListeVar.Add(new BT_DruckVarWert("Beruf", beruf));
                _ListeVar.Add(new BT_DruckVarWert("Beruf2", beruf2));
            }
            else
            {
                _tab.AddDeleteZeile(5, 1);
            }

            if (scoring)
            {
                //scoring bei allen gleich?!
                string ueber;
                ueber = "";
                // The order matters: suffix 5 with NPFFRG is tested before plain suffix 5. Any
                // other suffix leaves ueber blank and deletes row 4, just as when scoring is off.
                if ((TarifEndung(_hauptEp, 1) == 5) && _prod.IstNPFFRG())
                {
                    ueber = "Weitere Angaben zum Versorgungsanwärter";
                }
                else if (TarifEndung(_hauptEp, 1) == 6 && _prod.IstBieneMaja())
                {
                    ueber = "Weitere Angaben zum versicherten Versorger";
                }
                else if (TarifEndung(_hauptEp, 1) == 5)
                {
                    ueber = "Weitere Angaben zur hauptversicherten Person";
                }

                if (string.IsNullOrWhiteSpace(ueber))
                {
                    _tab.AddDeleteZeile(4, 1);
                }
                else
                {
                    _ListeVar.Add(new BT_DruckVarWert("ueberschrift", ueber));
                }
            }
            else
            {
                _tab.AddDeleteZeile(4, 1);
            }
            // A missing start date prints an error text here and in the dates derived from it
            // below.
            _ListeVar.Add(new BT_DruckVarWert("VersBeg", _hauptEp.Beginn_DateTime == null?"<Fehler: Kein Versicherungsbeginn!>":_hauptEp.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));

            // The entry age is computed only when a second person exists.
            int? eintritt = null;
            if (_vp2 != null)
                eintritt = BT_EintrittsalterHV.Eintrittsalter(_prod, _vp2);

            int bisAblaufzeit = 0;
            // bisAblaufzeit is the child's transition age minus the second person's entry age. For
            // example, 25 − 7 = 18 puts VersAbl 18 years after the start. Without BieneMaja data
            // or a second person it stays 0, and VersAbl then equals the start date.
            if (_prod.BieneMajaDaten != null)
                if (_prod.BieneMajaDaten.UebergangsalterKind.HasValue && eintritt.HasValue)
                    bisAblaufzeit = _prod.BieneMajaDaten.UebergangsalterKind.Value - eintritt.Value;

            DateTime abl;
            _ListeVar.Add(new BT_DruckVarWert("VersAbl", _hauptEp.Beginn_DateTime == null ? "<Fehler: Kein Versicherungsbeginn!>" : _hauptEp.Beginn_DateTime.Value.AddYears(bisAblaufzeit).ToString("dd.MM.yyyy")));
            // Suffix 94 always ends contributions one year after the start. Otherwise the
            // contribution years and months are added to the start, with nulls counted as 0. For
            // example, 12 years and 6 months from the start gives an end 150 months later.
            if (_hauptEp.Beginn_DateTime == null)
            {
                _ListeVar.Add(new BT_DruckVarWert("BtrgAbl", "<Fehler: Kein Versicherungsbeginn!>"));
            }
            else if (_tariftypHaupt == 94)
            {
                _ListeVar.Add(new BT_DruckVarWert("BtrgAbl", (_hauptEp.Beginn_DateTime.Value.AddYears(1)).ToString("dd.MM.yyyy")));
            }
            else
            {
                abl = _hauptEp.Beginn_DateTime.Value.AddYears(_hauptEp.GetBeitragszahlungsdauerInJahren() == null?0:_hauptEp.GetBeitragszahlungsdauerInJahren().Value);
                abl = abl.AddMonths(_hauptEp.GetBeitragszahlungsdauerLaufzeitMonate() == null ? 0 : _hauptEp.GetBeitragszahlungsdauerLaufzeitMonate().Value);
                _ListeVar.Add(new BT_DruckVarWert("BtrgAbl", abl.ToString("dd.MM.yyyy")));
            }

            // This check and the flexible phase branch below read _hvProd and _elProdHv, which are
            // members of the class, not the _prod parameter. They must be set before this method
            // runs.
            if (_hvProd.IstDaxRente()) {
                _ListeVar.Add(new BT_DruckVarWert("VersMon", BT_EnumToString.MonatNummerisch(_elProdHv.IndexPortfolio.IndexstichtagMonat) + "."));
            }
            // RenBeg always comes from BeginnLeistung and has no missing-start fallback text.
            _ListeVar.Add(new BT_DruckVarWert("RenBeg", BT_LebenBasis.BeginnLeistung(_prod).ToString("dd.MM.yyyy")));
            //T-16980 An den nachfolgenden Tatbestand wurde gedacht.
            _ListeVar.Add(new BT_DruckVarWert("AufschubdauerEnde", _hauptEp.Beginn_DateTime == null ? "<Fehler: Kein Versicherungsbeginn!>" : _hauptEp.Beginn_DateTime.Value.AddYears(aufschub).ToString("dd.MM.yyyy")));

            // When no end date exists, HVEnde and BUEnde are not added at all.
            if (_hauptEp.Ablauf_DateTime != null
                && _hauptEp.Ablauf_DateTime.Value != null)
            {
                _ListeVar.Add(new BT_DruckVarWert("HVEnde", _hauptEp.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                _ListeVar.Add(new BT_DruckVarWert("BUEnde", _hauptEp.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
            }

            // Angabe der Abrufphase, Rentengarantiezeit
            if (_hauptEp.IstFondsgebunden() && _hauptEp.IstVWL())
            {
                _ListeVar.Add(new BT_DruckVarWert("APDauer", "5"));
                DateTime dat = _hauptEp.Ablauf_DateTime.Value.AddYears(-5);
                _ListeVar.Add(new BT_DruckVarWert("APBeginn", dat.ToString("dd.MM.yyyy")));
            }
            else if (BT_FlexibleAbrufphase.FlexAbrufphaseErlaubt(_hvProd, _vp1, AktuellerBenutzer) || FlexAuszahlphaseErlaubt(_hvProd))
            {
                _ListeVar.Add(new BT_DruckVarWert("APDauer", (_hauptEp.GetAbrufphaseJahre() ?? 0).ToString()));
                // Gehen wir von einer Abrufphase der Todesfallabsicherung aus
                DateTime dat = EndeAbrufphase(_hauptEp).Value.AddYears(-(_hauptEp.GetAbrufphaseJahre() ?? 0));
                _ListeVar.Add(new BT_DruckVarWert("APBeginn", dat.ToString("dd.MM.yyyy")));
            }
            // NFV products use the contract end date as the end of the phase. All others use
            // EndeAbrufphase, or the text "nicht gesetzt" when it returns null.
            if (_prod.IstNFV())
            {
                _ListeVar.Add(new BT_DruckVarWert("APEnde", _hauptEp.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                _ListeVar.Add(
                    EndeAbrufphase(_hauptEp) == null
                        ? new BT_DruckVarWert("APEnde", "nicht gesetzt")
                        : new BT_DruckVarWert("APEnde", EndeAbrufphase(_hauptEp).Value.ToString("dd.MM.yyyy")));
            }
            // A null or zero guarantee period prints "keine". Otherwise the number of years is
            // printed, for example "10 Jahre".
            if ((_hauptEp.GetRentengarantiezeitInJahren() ?? 0) > 0)
                _ListeVar.Add(new BT_DruckVarWert("RGZ", (_hauptEp.GetRentengarantiezeitInJahren() ?? 0) + " Jahre"));
            else
                _ListeVar.Add(new BT_DruckVarWert("RGZ", "keine"));

            // SGU is tested first, so an SGU product never gets the IbuS or SbuS wording.
            if (_hauptEp.IstSgu())
            {
                _ListeVar.Add(new BT_DruckVarWert("BUDU", "Grundunfähigkeit"));
            }
            else if(_hauptEp.IstIbuS() || _hauptEp.IstSbuS())
            {
                _ListeVar.Add(new BT_DruckVarWert("BUDU", "Schul- bzw. Erwerbsunfähigkeit"));
            }
            else
            {
                _ListeVar.Add(new BT_DruckVarWert("BUDU", "Berufsunfähigkeit"));
            }
            
            _ListeVar.Add(new BT_DruckVarWert("TarName", Tarifstring(_prod)));

            // The insured-person labels are chosen in this order: capitalisation, BieneMaja fund,
            // conventional suffix 7 with IstN, annuity with a second person, then by person count.
            // MVPerso is added only in branches that print a second person.
            if (_hauptEp.IstKapitalisierungstarif())
            {
                _ListeVar.Add(new BT_DruckVarWert("VNehmer", ""));
                _ListeVar.Add(new BT_DruckVarWert("HVPerso", "Vertragspartner"));
            }
            else
            {
                _ListeVar.Add(new BT_DruckVarWert("VNehmer", "Versicherungsnehmer"));
                if ((_tariftypBB == 6) && _hauptEp.IstFondsgebunden() && _hauptEp.IstBieneMaja())
                {
                    _ListeVar.Add(new BT_DruckVarWert("HVPerso", "versicherter Versorger"));
                    _ListeVar.Add(new BT_DruckVarWert("MVPerso", "versichertes Kind"));
                }
                else if ((_hauptEp.IstKonventionell() && (_tariftypHaupt == 7) && (_hauptEp.IstN())))
                {
                    _ListeVar.Add(new BT_DruckVarWert("HVPerso", "versicherter Versorger"));
                    _ListeVar.Add(new BT_DruckVarWert("MVPerso", "mitversichertes Kind"));
                }
                else if (_hauptEp.IstRententarif() && _vp2 != null)
                {
                    _ListeVar.Add(new BT_DruckVarWert("HVPerso", "hauptversicherte Person"));
                    _ListeVar.Add(new BT_DruckVarWert("MVPerso", "mitversicherte Person"));
                }
                else
                {
                    if (_vp2 != null)
                    {
                        _ListeVar.Add(new BT_DruckVarWert("HVPerso", "1. versicherte Person"));
                        _ListeVar.Add(new BT_DruckVarWert("MVPerso", "2. versicherte Person"));
                    }
                    else
                    {
                        _ListeVar.Add(new BT_DruckVarWert("HVPerso", "versicherte Person"));
                    }
                }
            }
            // The policyholder block is chosen in this order: support fund, capitalisation, then
            // the type of VersicherungsNehmer. Support funds always print the fixed example name.
            if (_prod.IstUnterstuetzungskasse())
            {
                _ListeVar.Add(new BT_DruckVarWert("VNName", "Beispiel Versorgungseinrichtung"));
            }
            else if (_hauptEp.IstKapitalisierungstarif())
            {
                _ListeVar.Add(new BT_DruckVarWert("VNName", ""));
            }
            else if (VersicherungsNehmer != null)
            {
                string vnName = "";
                // For a legal entity, the salutation and name, the street and the postcode with
                // town are each added only when not blank. If the name is blank, the text starts
                // with a newline before the street.
                if (VersicherungsNehmer is BT_JuristischePerson)
                {
                    if (!string.IsNullOrWhiteSpace(VersicherungsNehmer.NamensString(true)))
                    {
                        vnName += BT_EnumToString.Anrede(VersicherungsNehmer.Anrede);
                        if (!string.IsNullOrWhiteSpace(vnName))
                        {
                            vnName += " ";
                        }
                        vnName += VersicherungsNehmer.NamensString(true);
                    }

                    if (!string.IsNullOrWhiteSpace(VersicherungsNehmer.StrasseMitHausnummer()))
                    {
                        vnName += "\n";
                        vnName += VersicherungsNehmer.StrasseMitHausnummer();
                    }

                    if (!string.IsNullOrWhiteSpace(VersicherungsNehmer.LKZ_PLZMitOrt()))
                    {
                        vnName += "\n";
                        vnName += VersicherungsNehmer.LKZ_PLZMitOrt();
                    }
                }
                else if (VersicherungsNehmer is BT_Person)
                {
                    // A natural person gets only the salutation and name, with no address.
                    if (!string.IsNullOrWhiteSpace((VersicherungsNehmer as BT_Person).NamensString(true)))
                    {
                        vnName += BT_EnumToString.Anrede(VersicherungsNehmer.Anrede);
                        if (!string.IsNullOrWhiteSpace(vnName))
                        {
                            vnName += " ";
                        }
                        vnName += (VersicherungsNehmer as BT_Person).NamensString(true);
                    }
                }
                _ListeVar.Add(new BT_DruckVarWert("VNName", vnName));
            }
            else
            {
                _ListeVar.Add(new BT_DruckVarWert("VNName", ""));
            }
            // A person without a name is shown by gender text instead. The birth date is appended
            // as ", geb. dd.MM.yyyy" when known.
            if (_vp1 != null)
            {
                string vp1Name = "";

                if (string.IsNullOrWhiteSpace(_vp1.NamensString(true)))
                {
                    vp1Name += BT_EnumToString.Geschlecht(_vp1.Geschlecht);
                }
                else
                {
                    vp1Name += BT_EnumToString.Anrede(_vp1.Anrede);
                    if (!string.IsNullOrWhiteSpace(vp1Name))
                    {
                        vp1Name += " ";
                    }
                    vp1Name += _vp1.NamensString(true);
                }

                if (_vp1.Geburtsdatum_DateTime != null)
                {
                    vp1Name += ", geb. " + _vp1.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy");
                }

                _ListeVar.Add(new BT_DruckVarWert("VP1Name", vp1Name));
            }
            else
            {
                _ListeVar.Add(new BT_DruckVarWert("VP1Name", ""));
            }

            int weglassen = 0;
            if (_vp2 != null)
            {
                string vp2Name = "";

                if (string.IsNullOrWhiteSpace(_vp2.NamensString(true)))
                {
                    vp2Name += BT_EnumToString.Geschlecht(_vp2.Geschlecht);
                }
                else
                {
                    vp2Name += BT_EnumToString.Anrede(_vp2.Anrede);
                    if (!string.IsNullOrWhiteSpace(vp2Name))
                    {
                        vp2Name += " ";
                    }
                    vp2Name += _vp2.NamensString(true);
                }

                if (_vp2.Geburtsdatum_DateTime != null)
                {
                    vp2Name += ", geb. " + _vp2.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy");
                }

                _ListeVar.Add(new BT_DruckVarWert("VP2Name", vp2Name));
            }
            else
            {
                // Without a second person, row 2 is removed. weglassen records this so that the
                // leading cut below removes one row fewer.
                _ListeVar.Add(new BT_DruckVarWert("VP2Name", ""));
                _tab.AddDeleteZeile(2, 1);
                weglassen = 1;
            }
            // Capitalisation tariffs always lose row 0.
            if (_hauptEp.IstKapitalisierungstarif())
            { _tab.AddDeleteZeile(0, 1); }

            // delete is 4, minus 1 without a second person, minus 1 for capitalisation. For
            // example, a single person on a capitalisation tariff gives 2, so _keineHV removes
            // rows 0 and 1. Two persons on another tariff give 4, removing rows 0 to 3.
            int delete = 4 - weglassen;
            if (_hauptEp.IstKapitalisierungstarif())
                delete = delete - 1;

            if (_keineHV)
                _tab.AddDeleteZeile(0, delete);

            // Bold output is switched on but with level 0, so that the rows carry no bold
            // highlighting.
            if(_keinFett)
            {
                _tab.FettsetzenJa = true;
                _tab.Fett = 0;
            }

            _gruppe.AddGruppeelemente(_tab);
            // The second element "Tab1" is marked DeleteObj under Bedingung_Ausblenden. It is
            // added only when _ohneUeberschrift is set.
            if (_ohneUeberschrift)
            {
                _tab = new BT_DruckInfoErweitert("Tab1");
                _tab.ZusatzInfo = BT_BausteinZusatzInfo.Bedingung_Ausblenden;
                _tab.DeleteObj = true;
                _gruppe.AddGruppeelemente(_tab);
            }
            // The variable list is attached only after every variable has been added. The group
            // then joins m_variantenListe, which is shared with the other parts of this partial
            // class.
            _gruppe.VariablenListe = _ListeVar;
            m_variantenListe.Add(_gruppe);
        }
    }
}
