/*
 * Builds the offer page for private and joint annuity insurance by appending print blocks
 * (BT_DruckInfo) to m_variantenListe. It reads shared fields (_hvProd, _elProdHv, _todProd,
 * insuredPerson, mitversicherterPerson) and adds blocks in a fixed sequence. The sequence is
 * policyholder, insured persons, the tariff-dependent main block with its placeholder list,
 * supplementary-insurance blocks, a block on a new page and closing blocks. Each block is added in
 * call order, so the list order follows the order of the calls below. Placeholder values go into
 * the main block as name/value pairs, and empty strings blank out fields that do not apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;


namespace SYRIVO.Net.BL.LebenDruck
{
    

    public partial class BT_LebenDruck
    {



        /// <summary>
        /// Gibt die Angebotsseite für die private und verbundene Rentenversicherung heraus.
        /// </summary>
        public void angebotsSeitePrivatLeben()
        {
            // Zuerst den Tarif bestimmen
            var elProdHv = _elProdHv;
            // The tariff ending selects the main block further down. It stays nullable, and a null
            // ending matches none of the numeric comparisons, so it falls through to the general
            // cases.
            int? tarifEndung = TarifEndung(elProdHv, 2);


            var strZins = new StringBuilder();
            if (RechnungsZins2() != null)
            {
                if (RechnungsZins2() != null) strZins.Append(((decimal)RechnungsZins2()).ToString("N2"));
            }
            else strZins.Append("<nicht gegeben>");


            //Versicherungsnehmer ausgeben
            if (_hvProd.BAV != null)
            {
        // For company pensions, a support-fund contract prints the policyholder. Otherwise the
        // first employer found for the insured person is printed in its place, with the third flag
        // set.
        if (_hvProd.IstUnterstuetzungskasse()) { //Baustein „A006“
            AnhaengenBausteinBT000_A006(VersicherungsNehmer, false, false); 
        }
        else
        {
            // FirstOrDefault yields null when no employer entry exists, and that null is passed on
            // to the block method as is.
            BT_Partner vp = TAA.GetArbeitgeber(insuredPerson.PartnerID).FirstOrDefault();       
            AnhaengenBausteinBT000_A006(vp, false, true);
        }
    }
    else
    {
        // Without a company pension, the policyholder is printed with the first flag set instead.
        AnhaengenBausteinBT000_A006(VersicherungsNehmer, true, false);
    }

    // The label depends on both persons and the tariff ending. With a co-insured person and any
    // ending other than 7, the insured person becomes "1. Versicherte Person". With ending 7, or
    // without a co-insured person, the plain label is used.
    if (insuredPerson != null && mitversicherterPerson != null) {
        if (TarifEndung(_elProdHv, 2) != 7)
         {
     AnhaengenBausteinBT000_A010(insuredPerson, "1. Versicherte Person"); 
     }
        else
         {
     AnhaengenBausteinBT000_A010(insuredPerson, "Versicherte Person"); 
     }
    } else {
     AnhaengenBausteinBT000_A010(insuredPerson, "Versicherte Person"); 
    }
    // The detail block for the insured person is only added when that person exists.
    if (insuredPerson != null) { AnhaengenBaustein_ABu2(_hvProd,insuredPerson); }

    
    // The co-insured person is only printed for partner contracts. Tariff ending 7 labels that
    // person as a child, and every other ending labels them as the second insured person.
    if (_elProdHv.GetVertragFuerPartner()) {
        var sBezer = new System.Text.StringBuilder();

        if(TarifEndung(_elProdHv, 2) == 7) { sBezer.Append("Mitversichertes Kind"); }
        else { sBezer.Append("2. Versicherte Person"); }

        if(mitversicherterPerson != null) { AnhaengenBausteinBT000_A010(mitversicherterPerson, sBezer.ToString()); }     
    }
    
    // The same partner and presence check guards the co-insured person's detail block.
    if (_elProdHv.GetVertragFuerPartner() && mitversicherterPerson != null) { AnhaengenBaustein_ABu2(_hvProd,mitversicherterPerson); }

    // Block A007 is always added here, with an empty text and all flags false.
    AnhaengenBausteinBT000_A007("",false,false,false); 

            BT_DruckInfo baustein;
            // The branches are checked in order, so death-protection products win over the
            // fund-linked check. Endings 1 and 2 give A3.5, or A3.6 when surplus is used for
            // premium offsetting. Endings 11 and 12 give A3.7 or A3.8 the same way. Any other
            // death-protection ending gives B004A3.12 with variant 1340.
            if (_elProdHv is BT_TodesfallAbsicherung && (tarifEndung == 1 || tarifEndung == 2))
            {
                //RenteTodesfall
                baustein =
                  _elProdHv.UeberschussverwendungVorLeistung ==
                          BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 ?
                  new BT_DruckInfo("BT004A3.6") { VariantenNrInReport = 1345 } : new BT_DruckInfo("BT004A3.5") { VariantenNrInReport = 1344 };
            }
            else if (_elProdHv is BT_TodesfallAbsicherung && (tarifEndung == 11 || tarifEndung == 12))
            {
                //RenteTodesfallKapital
                baustein =
                  _elProdHv.UeberschussverwendungVorLeistung ==
                    BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 ?
                  new BT_DruckInfo("BT004A3.8") { VariantenNrInReport = 1347 } : new BT_DruckInfo("BT004A3.7") { VariantenNrInReport = 1346 };
            }
            else if (_elProdHv is BT_TodesfallAbsicherung)
            {
                //RenteTodes
                baustein = new BT_DruckInfo("B004A3.12") { VariantenNrInReport = 1340 };
            }
            else if (_elProdHv.IstFondsgebunden())
            {
                // For fund-linked products, ending 11 selects B004A3.10 and any other ending,
                // including null, selects BT004A3.3.
                if (tarifEndung == 11)
                {
                    baustein = new BT_DruckInfo("B004A3.10") { VariantenNrInReport = 1349 };
                }
                else
                {
                    baustein = new BT_DruckInfo("BT004A3.3") { VariantenNrInReport = 1342 };
                }
            }
            else
            {
                //RenteTodes
                baustein = new BT_DruckInfo("B004A3.12") { VariantenNrInReport = 1351 };
            }

                // The main block gets standard spacing, and its placeholders are collected in a
                // fresh list.
                baustein.Abstand = BT_BausteinAbstand.Standard;
                List<BT_DruckVarWert> _lstVarWerte2 = new List<BT_DruckVarWert>();

                _lstVarWerte2.Add(new BT_DruckVarWert("BT003_Z1", HVTarifBez(_hvProd))); //Tarifbezeichnung
        // Entry age of the insured person, printed as the bare number.
        _lstVarWerte2.Add(new BT_DruckVarWert("BT000A15_Z1", BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson).ToString())); //Eintrittsalter
                
                // For partner contracts, the second label and age are filled in. An age of 35
                // prints as "35 Jahre".
                if (_elProdHv.GetVertragFuerPartner())
                {
          
         var sbEintritt = new StringBuilder();   
         sbEintritt.Append(BT_EintrittsalterHV.Eintrittsalter(_hvProd, mitversicherterPerson));    
         sbEintritt.Append(" Jahre");   
         _lstVarWerte2.Add(new BT_DruckVarWert("BT000_Z3", "Eintrittsalter mitversicherte Person")); 
         _lstVarWerte2.Add(new BT_DruckVarWert("BT000A15_Z2", sbEintritt.ToString())); //Eintrittsalter
                
                }
                else
                {
                     // Without a partner contract, both fields are set to empty strings so the
                     // template shows nothing there.
                     _lstVarWerte2.Add(new BT_DruckVarWert("BT000_Z3", ""));
            _lstVarWerte2.Add(new BT_DruckVarWert("BT000A15_Z2", ""));    

                }
        
        // The start date is printed as dd.MM.yyyy, or "<nicht vorhanden>" when it has no value.
        _lstVarWerte2.Add(new BT_DruckVarWert("BT000A15_Z3",
           !_elProdHv.Beginn_DateTime.HasValue ? "<nicht vorhanden>" : ((DateTime)_elProdHv.Beginn_DateTime).ToString("dd.MM.yyyy"))); 
                
                // The end text is "bis <end date>/" followed by a line break and the end age.
                // Joint-life contracts label that age "Versorger" for ending 7 and "1. VP" for
                // other endings. Single-life contracts print just "Endalter". With an end age of
                // 67 the second line reads "Endalter 67".
                if (_elProdHv.HatVerbundeneLeben()) {

                 if (TarifEndung(_elProdHv, 2) == 7) {

                  _lstVarWerte2.Add(new BT_DruckVarWert("BT004_Z6", 
                   !_elProdHv.Ablauf_DateTime.HasValue ? "<nicht vorhanden>" :
                   ("bis " + ((DateTime)_elProdHv.Ablauf_DateTime).ToString("dd.MM.yyyy") +
                   "/\nEndalter Versorger " + _elProdHv.Endalter)));

                  } else {

                      _lstVarWerte2.Add(new BT_DruckVarWert("BT004_Z6", 
                         !_elProdHv.Ablauf_DateTime.HasValue ?
                       "<nicht vorhanden>" :
                       ("bis " + ((DateTime)_elProdHv.Ablauf_DateTime).ToString("dd.MM.yyyy") +
                       "/\nEndalter 1. VP " + _elProdHv.Endalter))); 

                  }

                } else {
                _lstVarWerte2.Add(new BT_DruckVarWert("BT004_Z6",  
                  !_elProdHv.Ablauf_DateTime.HasValue ? "<nicht vorhanden>" :
                  ("bis " + ((DateTime)_elProdHv.Ablauf_DateTime).ToString("dd.MM.yyyy") +
                  "/\nEndalter " + _elProdHv.Endalter)));

                } //"Ablaufdatum"


        _lstVarWerte2.Add(new BT_DruckVarWert("BT000_Z10", liefereTextBT000_Z10(_hvProd)));

                // The death sum depends on the product attribute. For capital builders, ending 14
                // uses the guaranteed death benefit with argument 4, and any other ending reads it
                // from the Vsol values. Annuity builders, including the public-sector kind, also
                // read it from Vsol. Any other product prints an empty field.
                if (_elProdHv.Produktattribut.Contains(BT_ST_Produktattribut.Kapitalsummenbildner))
                {
                    if (tarifEndung == 14)
                    {
                        _lstVarWerte2.Add(new BT_DruckVarWert("Todesfallsumme", GarantierteTodesfallleistung(_hvProd, 4) + " EUR"));
                    }
                    else
                    {
                        _lstVarWerte2.Add(
                          new BT_DruckVarWert("Todesfallsumme", GarantierteTodesfallleistungAusVsol(_elProdHv) + " EUR"));
        }
                }
                else if (_elProdHv.Produktattribut.Contains(BT_ST_Produktattribut.Rentenbildner) ||
                                 _elProdHv.Produktattribut.Contains(BT_ST_Produktattribut.Rentenbildner_Oeffentliche_Hand))
                {
                    _lstVarWerte2.Add(new BT_DruckVarWert("Todesfallsumme", GarantierteTodesfallleistungAusVsol(_elProdHv) + " EUR"));
                }
                else
                {
                    _lstVarWerte2.Add(new BT_DruckVarWert("Todesfallsumme", ""));
                }



                _lstVarWerte2.Add(new BT_DruckVarWert("BT000_Z2", SummentextBt000Z2(_hvProd)));


                
                // Fund-linked products show the premium sum, and others show the sum insured. A
                // value of zero or below prints a text instead. N0 drops the decimals, so 12345.67
                // prints as 12346 with the current culture's group separator.
                if (_elProdHv.IstFondsgebunden())
                {
                    decimal dBeitrag = _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
                    _lstVarWerte2.Add(new BT_DruckVarWert("BT000A15_Z6", ((dBeitrag <= 0) ? "keine Beitragssumme" : Math.Round(dBeitrag, 2).ToString("N0") + " EUR")));
                }
                else
                {
                    decimal dVsum = _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
                    _lstVarWerte2.Add(new BT_DruckVarWert("BT000A15_Z6", ((dVsum <= 0) ? "keine Versicherungssumme" : Math.Round(dVsum, 2).ToString("N0") + " EUR")));
                }

                // Premium fields are only filled when at least one premium exists. The first
                // premium supplies the payment duration.
                if (_hvProd.Beitrag.Count > 0)
                {
                    BT_Beitrag ersterBeitrag = _hvProd.Beitrag[0];

                    // Single premiums have no payment term, so both the label and the value stay
                    // empty.
                    if (_elProdHv.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        _lstVarWerte2.Add(new BT_DruckVarWert("BT004_Z7a", ""));
                        _lstVarWerte2.Add(new BT_DruckVarWert("BT004_Z7b", ""));
                    }
                    else
                    {
                        _lstVarWerte2.Add(new BT_DruckVarWert("BT004_Z7a", "Beitragszahlungsdauer"));
                        // The payment end is the start date plus the first premium's years and
                        // months, with missing parts counting as 0. A start plus 20 years and 6
                        // months gives a date 20.5 years later.
                        DateTime end = ((DateTime)_elProdHv.Beginn_DateTime).AddYears(ersterBeitrag.Dauer.LaufzeitJahre ?? 0).AddMonths(ersterBeitrag.Dauer.LaufzeitMonate ?? 0);
                        if (_elProdHv.HatVerbundeneLeben())
                        {
                            // The end age is the insured person's age on that computed end date.
                            _lstVarWerte2.Add(new BT_DruckVarWert("BT004_Z7b", "bis " + end.ToString("dd.MM.yyyy") + "/\nEndalter 1. VP " + insuredPerson.Lebensalter(end)));
                        }
                        else
                        {
                            _lstVarWerte2.Add(new BT_DruckVarWert("BT004_Z7b", "bis " + end.ToString("dd.MM.yyyy") + "/\nEndalter " + insuredPerson.Lebensalter(end)));
                        }
                    }
                    // The payment mode is converted to text, or a notice is printed when none is
                    // recorded.
                    _lstVarWerte2.Add(_elProdHv.GewuenschteZahlungsweise != null ? new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_elProdHv.GewuenschteZahlungsweise)) : new BT_DruckVarWert("BT000_Z8", " Zahlungsweise nicht erfasst!"));
                    // The gross premium is looked up in the product's premium list, matching the
                    // contract's payment mode and the total-premium type. It prints with two
                    // decimals and "EUR", or "<kein Beitrag>" when it is absent or has no amount.
                    BT_Beitrag bKalk = _elProdHv.Beitrag.FirstOrDefault(
                      beitr => beitr.Zahlungsweise == _hvProd.GetZahlweise() &&
                          beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                    if (bKalk != null && bKalk.Betrag != null)
                        _lstVarWerte2.Add(new BT_DruckVarWert("BT000A15_Z8", ((decimal)bKalk.Betrag).ToString("N2") + " EUR"));
                    else
                        _lstVarWerte2.Add(new BT_DruckVarWert("BT000A15_Z8", "<kein Beitrag>"));
                    // The net premium uses the same lookup with the net-payable type.
                    BT_Beitrag bNetto = _elProdHv.Beitrag.FirstOrDefault(
                      beitr => beitr.Zahlungsweise == _hvProd.GetZahlweise() &&
                         beitr.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
                    if (bNetto != null && bNetto.Betrag != null)
                        _lstVarWerte2.Add(new BT_DruckVarWert("Netto", ((decimal)bNetto.Betrag).ToString("N2") + " EUR"));
                    else
                        _lstVarWerte2.Add(new BT_DruckVarWert("Netto", "<kein Beitrag>"));
                }
                else
                {
                    // Without any premium, these fallback texts fill the premium and payment-mode
                    // fields, and the net field stays empty.
                    _lstVarWerte2.Add(new BT_DruckVarWert("BT000A15_Z7", "Kein Beitrag?"));
                    _lstVarWerte2.Add(new BT_DruckVarWert("BT000_Z8", "Kein Beitrag -> Keine Zahlungsweise"));
                    _lstVarWerte2.Add(new BT_DruckVarWert("BT000A15_Z8", "Kein Beitrag?"));
                    _lstVarWerte2.Add(new BT_DruckVarWert("Netto", ""));
                }

                // Only fund-linked products print the guaranteed minimum death benefit, without
                // decimals.
                if (_elProdHv.IstFondsgebunden())
                {
                    decimal dGarSum = _elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung);
                    _lstVarWerte2.Add(new BT_DruckVarWert("MinTodSumme", dGarSum.ToString("N0") + " EUR"));
                }

                // Smoker status comes from the first risk entry in the person's additional data.
                // True prints "Nichtraucher", false prints "Raucher", and a null value or no entry
                // prints an empty field.
                BT_Risiko r =
                    insuredPerson.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
                if (r != null && r.Nichtraucher != null)
                {
                    _lstVarWerte2.Add(((r.Nichtraucher == true) ? new BT_DruckVarWert("Raucher", "Nichtraucher") : new BT_DruckVarWert("Raucher", "Raucher")));
                }
                else { _lstVarWerte2.Add(new BT_DruckVarWert("Raucher", "")); }

                // The variable is reset so the insured person's risk entry cannot be reused for
                // "Raucher2" when there is no co-insured person.
                r = null;
                if (mitversicherterPerson != null)
                {
                    r = mitversicherterPerson.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
                }
                if (r != null && r.Nichtraucher != null)
                {
                    _lstVarWerte2.Add(((r.Nichtraucher == true) ? new BT_DruckVarWert("Raucher2", "Nichtraucher") : new BT_DruckVarWert("Raucher2", "Raucher")));
                }
                else { _lstVarWerte2.Add(new BT_DruckVarWert("Raucher2", "")); }
                // The risk group is read from the product's own insured-person reference, and the
                // second group only when a co-insured person exists.
                _lstVarWerte2.Add(new BT_DruckVarWert("RisikoGrp", BT_EnumToString.Risikogruppe(_elProdHv.VersichertePerson.Risikogruppe)));
                if (mitversicherterPerson != null) { _lstVarWerte2.Add(new BT_DruckVarWert("RisikoGrp2", BT_EnumToString.Risikogruppe(_elProdHv.MitversichertePerson.Risikogruppe))); }
                else { _lstVarWerte2.Add(new BT_DruckVarWert("RisikoGrp2", "")); }

                // The call-off phase adds its start and end texts plus two guaranteed amounts. One
                // amount is taken after the call-off years (0 when unset), and the other is taken
                // at year 0.
                if (AbrufphaseJn(_elProdHv))
                {
                    _lstVarWerte2.Add(new BT_DruckVarWert("BeginnAbruf", BeginnAbrufphaseText(_elProdHv)));
                    _lstVarWerte2.Add(EndeAbrufphase(_elProdHv) != null ? new BT_DruckVarWert("EndeAbruf", EndeAbrufphaseText(_elProdHv)) : new BT_DruckVarWert("EndeAbruf", "nicht gesetzt"));
                    string zHelp = GarantierteKapitalabfindungAbrufphase(_hvProd, _elProdHv.GetAbrufphaseJahre() ?? 0);
                    _lstVarWerte2.Add(new BT_DruckVarWert("RenteEndeAbruf", zHelp));
                    zHelp = GarantierteKapitalabfindungAbrufphase(_hvProd, 0);
                    _lstVarWerte2.Add(new BT_DruckVarWert("RenteBeginnAbruf", zHelp));
                }

                // The finished placeholder list is attached before the main block is appended.
                baustein.VariablenListe = _lstVarWerte2;
                m_variantenListe.Add(baustein);



                // Tariff ending 14 adds an extra block directly after the main block.
                if (tarifEndung == 14)
                {
                    BT_DruckInfo baustein5 = new BT_DruckInfo("B004A3a.1") { VariantenNrInReport = 1355 };
        m_variantenListe.Add(baustein5);           
                }



                

        AnhaengenBausteinBT000_A18(_elProdHv, insuredPerson, false, false);
  
         AnhaengenBausteinBT000_A16(_hvProd,insuredPerson);
  
        AnhaengenBausteinBT000_A17(_hvProd);

        // This flag is passed by reference through every supplementary block. It is set when the
        // group header has already been added, so later blocks can tell whether they are first in
        // the group.
        bool        bErster = false;

        // The group header is only added when supplementary insurances exist. It has no spacing
        // and marks the start of the group.
        if (_hvProd.GetZusatzVersicherungen().Count > 0) {
                    BT_DruckInfo bDruck = new BT_DruckInfo("A.ZVS0.1") { VariantenNrInReport = 4999 };
          bDruck.Abstand = BT_BausteinAbstand.KeinAbstand;
          bDruck.ErsterBausteinInGruppe = true;
          bDruck.AnGruppeAnhaengen = true;
          m_variantenListe.Add(bDruck);
          bErster = true;
        }

        // The supplementary blocks for the insured person follow in this fixed order.
        AnhaengenBaustein_ABu3(_hvProd, insuredPerson, ref bErster, false);

        AnhaengenBaustein_ASh2(_hvProd, insuredPerson, ref bErster);

        AnhaengenBaustein_AShr2(_hvProd, insuredPerson, ref bErster);

        AnhaengenBaustein_ANESZ2(_hvProd, ref bErster);

        AnhaengenBaustein_ATz2(_hvProd, insuredPerson, ref bErster);
        AnhaengenBaustein_ARz2(_hvProd, insuredPerson, ref bErster);
        AnhaengenBaustein_AUz2(_hvProd, insuredPerson, ref bErster);

        // For partner contracts with a co-insured person, the same blocks repeat for that person
        // without the block that takes no person.
        if (_elProdHv.GetVertragFuerPartner() && mitversicherterPerson != null) {

            AnhaengenBaustein_ABu3(_hvProd, mitversicherterPerson, ref bErster, false);
            AnhaengenBaustein_ASh2(_hvProd, mitversicherterPerson, ref bErster);
            AnhaengenBaustein_AShr2(_hvProd, mitversicherterPerson, ref bErster);
            AnhaengenBaustein_ATz2(_hvProd, mitversicherterPerson, ref bErster);
            AnhaengenBaustein_ARz2(_hvProd, mitversicherterPerson, ref bErster);
            AnhaengenBaustein_AUz2(_hvProd, mitversicherterPerson, ref bErster);

        }

    // Takes the shared flag as well, continuing the supplementary group.
    AnhaengenBausteinBT000AKV2(ref bErster, _hvProd,insuredPerson);

    AnhaengenBausteinBT000_A29(_hvProd, _todProd, null);


    // This block starts on a new page without spacing and carries the text from PlusText.
    baustein = new BT_DruckInfo("BT004A101") { VariantenNrInReport = 1360 };
    baustein.Abstand = BT_BausteinAbstand.KeinAbstand;
    baustein.BausteinAufNeuerSeite = true;
                _lstVarWerte2 = new List<BT_DruckVarWert>();
                _lstVarWerte2.Add(new BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)));
                // With a call-off phase of, for example, 5 years, the start-of-phase note is
                // added. With a null or zero duration the field is empty.
                if ((_elProdHv.GetAbrufphaseJahre()??0) > 0)
                {
                _lstVarWerte2.Add(new BT_DruckVarWert("BT000_Z21", " (zu Beginn der flexiblen Abrufphase)"));
                }
                else
                {
    _lstVarWerte2.Add(new BT_DruckVarWert("BT000_Z21",""));
                }
    baustein.VariablenListe = _lstVarWerte2;
    m_variantenListe.Add(baustein);

    // The closing blocks follow for the insured person.
    AnhaengenBausteinBT004A4(_hvProd);
        
    AnhaengenBaustein_ABu6(_hvProd, insuredPerson, null, false);
                
    AnhaengenBaustein_ABu7(_hvProd, insuredPerson, null);

    AnhaengenBaustein_ANESZ3(_hvProd);

    // The co-insured person's closing blocks depend only on that person being present, not on the
    // partner-contract check used above.
    if (mitversicherterPerson != null)
      {
AnhaengenBaustein_ABu6(_hvProd, mitversicherterPerson, null, false);
                
        AnhaengenBaustein_ABu7(_hvProd, mitversicherterPerson, null);

      }

      // The last blocks cover supplementary insurances, A14 with its flag false, and a final block
      // that takes no arguments.
      AnhaengenBaustein_AZvs1(_hvProd);
      
      AnhaengenBausteinBT000_A14(_hvProd, false);

            AnhaengenBausteinBT000AKV3();
        }
    }

}
