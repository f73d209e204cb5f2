/*
 * Builds table-style print blocks for life and risk products: each public method fills one
 * BT_DruckInfoGruppen with a single "Tabelle" element and appends it to m_variantenListe. Every
 * method follows the same pattern: each text variable is fetched from its LiefereTextVariable
 * getter, a non-blank result becomes a named BT_DruckVarWert on the group, and a blank one marks
 * the table row bound to that variable for deletion instead. Row numbers are hard-coded per
 * variable and method, and the footer info passed in by the caller is attached to the group
 * unchanged. Most values come from the passed product, the BT005 Z7 value from the passed tariff,
 * and the BT007 block draws on the _hvProd field and the products returned by base.TAA.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {

       #region Leben_Lebend/Leben_Risiko Bausteine
       /// <summary>
       /// BT104_300_A002
       /// </summary>
       /// <param name="_prod">Produkt</param>
       public void LiefereBausteinsBT104_300_A002(BT_Produkt _prod , BT_Tarif _kv , BT_DruckInfo _druckInfFuss)
       {
           // The group carries the key "104_A002"; the variables and the single table element are
           // collected on it before it is queued at the end of the method.
           BT_DruckInfoGruppen griffe = new BT_DruckInfoGruppen("104_A002");

           // The three group settings below are set the same way in every method here, apart from
           // the variant number, which differs per block.
           griffe.VariantenNrInReport = 4310;
           griffe.AnGruppeAnhaengen = true;
           griffe.Abstand = BT_BausteinAbstand.KeinAbstand;

           // The caller's footer info is stored by reference on the group, so the same footer
           // object can end up on several groups if the caller passes it to more than one method.
           griffe.FussBaustein = _druckInfFuss;

           // The table element is the only element added to this group; all row deletions below
           // are registered on it, while the variable values go to the group's VariablenListe.
           BT_DruckInfoErweitert tabelle = new BT_DruckInfoErweitert("Tabelle");
           tabelle.ZusatzInfo = BT_BausteinZusatzInfo.Bedingung_ist_karPflicht;

            BT_Elementarprodukt hvProd = _prod.GetHauptVersicherung();

            // Each getter is called twice, once for the blank test and once for the value, so it
            // must return the same text on both calls. Null, empty and whitespace-only text all
            // count as blank.
            if(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z13(_prod)))
            {
                // Row 7 is tied to BT000_300_EAE.Z13; when that text is blank the row is dropped
                // rather than printed empty, and no variable of that name is added.
                tabelle.AddDeleteZeile(7, 1);
            }
            else
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z13", LiefereTextVariableBT000_300_EAE_Z13(_prod)));
            }

            // This variable is read from the tariff argument, not the product; every other value
            // in this block comes from _prod.
            if(String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAE_Z7(_kv)))
            {
                tabelle.AddDeleteZeile(6, 1);
            }
            else
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAE.Z7", LiefereTextVariableBT005_300_EAE_Z7(_kv)));                
            }

            if(String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAE_Z5(_prod)))
            {
                tabelle.AddDeleteZeile(5, 1);
            }
            else 
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAE.Z5", LiefereTextVariableBT005_300_EAE_Z5(_prod)));                
            }
            
            if(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z9(_prod)))
            {
                tabelle.AddDeleteZeile(4, 1);
            }
            else
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z9", LiefereTextVariableBT000_300_EAE_Z9(_prod)));
            }

            if(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z7(_prod)))
            {
                tabelle.AddDeleteZeile(3, 1);
            }
            else
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z7", LiefereTextVariableBT000_300_EAE_Z7(_prod)));
            }

            if(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z16(_prod)))
            {
                tabelle.AddDeleteZeile(2, 1);
            }
            else
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z16", LiefereTextVariableBT000_300_EAE_Z16(_prod)));
            }

            // Rows are registered from the highest number down to 1, one per variable. For
            // example, if only Z13 and Z16 are blank, rows 7 and 2 are marked for deletion and the
            // other five variables are added.
            if (String.IsNullOrWhiteSpace(LiefereTextVariableBT104_300_EAE_Z1(_prod)))
            {
                tabelle.AddDeleteZeile(1, 1);
            }
            else
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT104_300_EAE.Z1", LiefereTextVariableBT104_300_EAE_Z1(_prod)));
            }
            // The table is attached only after all deletions are registered, so it reaches the
            // group with its full set of marked rows.
            griffe.AddGruppeelemente(tabelle);
           // Each call appends exactly one group, so calling this twice queues two identical
           // blocks.
           m_variantenListe.Add(griffe);
       }

       /// <summary>
       /// BT003_300_A002
       /// </summary>
       /// <param name="_prod">Produkt</param>
       public void LiefereBausteinBT003_300_A2(BT_Produkt _prod, BT_Tarif _kv, BT_DruckInfo _druckFuss)
       {
           // This block has 19 table rows, each bound to one variable, from BT000_300_EAE.Z13 on
           // row 19 down to BT003_300_EAE.Z1 on row 1.
           BT_DruckInfoGruppen griffe = new BT_DruckInfoGruppen("3_A002");

           griffe.VariantenNrInReport = 2010;
           griffe.AnGruppeAnhaengen = true;
           griffe.Abstand = BT_BausteinAbstand.KeinAbstand;

           griffe.FussBaustein = _druckFuss;

           BT_DruckInfoErweitert tabelle = new BT_DruckInfoErweitert("Tabelle");
           tabelle.ZusatzInfo = BT_BausteinZusatzInfo.Bedingung_ist_karPflicht;

           // Here the condition is written as a negated blank test, so the value branch comes
           // first and the deletion sits in the else branch; the effect matches the pattern of the
           // first method.
           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z13(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z13", LiefereTextVariableBT000_300_EAE_Z13(_prod)));
            }
            else
            {
                tabelle.AddDeleteZeile(19, 1);
            }

           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z12(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z12", LiefereTextVariableBT000_300_EAE_Z12(_prod)));
            }
            else
            {
                tabelle.AddDeleteZeile(18, 1);
            }

            if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z11(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z11", LiefereTextVariableBT000_300_EAE_Z11(_prod)));
            }
            else
            {
                tabelle.AddDeleteZeile(17, 1);
            }

            // As in the first block, the BT005 Z7 value is taken from the tariff; all other rows
            // of this block read the product.
            if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAE_Z7(_kv))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAE.Z7", LiefereTextVariableBT005_300_EAE_Z7(_kv)));
            }
            else
            {
                tabelle.AddDeleteZeile(16, 1);
            }

            if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAE_Z5(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAE.Z5", LiefereTextVariableBT005_300_EAE_Z5(_prod)));
            }
            else
            {
                tabelle.AddDeleteZeile(15, 1);
            }

            if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z9(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z9", LiefereTextVariableBT000_300_EAE_Z9(_prod)));
            }
            else
            {
                tabelle.AddDeleteZeile(14, 1);
            }

            // The BT003-specific variables (Z4, Z3, Z2, Z1) are interleaved with the shared BT000
            // ones, so a row number tells nothing about which getter family fills it; check the
            // mapping here before editing the report table.
            if (!(String.IsNullOrWhiteSpace(LiefereTextVariableBT003_300_EAE_Z4(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT003_300_EAE.Z4", LiefereTextVariableBT003_300_EAE_Z4(_prod)));
            }
            else
            {
                tabelle.AddDeleteZeile(13, 1);
            }

            if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z10(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z10", LiefereTextVariableBT000_300_EAE_Z10(_prod)));
            }
            else
            {
                tabelle.AddDeleteZeile(12, 1);
            }

            if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z8(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z8", LiefereTextVariableBT000_300_EAE_Z8(_prod)));
            }
            else
            {
                tabelle.AddDeleteZeile(11, 1);
            }

            if (!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z7(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z7", LiefereTextVariableBT000_300_EAE_Z7(_prod)));
            }
            else
            {
                tabelle.AddDeleteZeile(10, 1);
            }

            if (!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z6(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z6", LiefereTextVariableBT000_300_EAE_Z6(_prod)));
            }
            else 
            {
                tabelle.AddDeleteZeile(9, 1);
            }

            if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z5(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z5", LiefereTextVariableBT000_300_EAE_Z5(_prod)));
            }
            else
            {
                tabelle.AddDeleteZeile(8, 1);
            }

            // Row numbers are fixed literals, so inserting or removing a row in the report table
            // means renumbering every check for the rows below it in this method.
            if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT003_300_EAE_Z3(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT003_300_EAE.Z3", LiefereTextVariableBT003_300_EAE_Z3(_prod)));
            }
            else
            {
                tabelle.AddDeleteZeile(7, 1);
            }

            if (!(String.IsNullOrWhiteSpace(LiefereTextVariableBT003_300_EAE_Z2(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT003_300_EAE.Z2", LiefereTextVariableBT003_300_EAE_Z2(_prod)));
            }
            else
            {
                tabelle.AddDeleteZeile(6, 1);
            }

            if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z4(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z4", LiefereTextVariableBT000_300_EAE_Z4(_prod)));
            }
            else
            {
                tabelle.AddDeleteZeile(5, 1);
            }

            if (!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z3(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z3", LiefereTextVariableBT000_300_EAE_Z3(_prod)));
            }
            else
            {
                tabelle.AddDeleteZeile(4, 1);
            }

            if (!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z2(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z2", LiefereTextVariableBT000_300_EAE_Z2(_prod)));
            }
            else
            {
                tabelle.AddDeleteZeile(3, 1);
            }

            if (!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z1(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z1", LiefereTextVariableBT000_300_EAE_Z1(_prod)));
            }
            else 
            {
                tabelle.AddDeleteZeile(2, 1);
            }

            if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT003_300_EAE_Z1(_prod))))
            {
                griffe.VariablenListe.Add(new BT_DruckVarWert("BT003_300_EAE.Z1", LiefereTextVariableBT003_300_EAE_Z1(_prod)));
            }
            else
            {
                // If every text is blank, all 19 rows are marked for deletion and the group is
                // still queued, carrying only the footer and an empty variable list.
                tabelle.AddDeleteZeile(1, 1);
            }

            griffe.AddGruppeelemente(tabelle);

           // The group is appended only after the table is attached, so m_variantenListe never
           // holds a half-built group from this method.
           m_variantenListe.Add(griffe);
       }

       /// <summary>
       /// BT004_300_A002
       /// </summary>
       /// <param name="_prod">Produkt</param>
       public void LiefereBausteinBT004_300_A2(BT_Produkt _prod , BT_Tarif _kv, BT_DruckInfo _druckFuss)
       {
           // This block has 15 conditional rows plus one value, BT004_300_EAE.Z1, that has no row
           // of its own and is always supplied.
           BT_DruckInfoGruppen griffe = new BT_DruckInfoGruppen("4_A002");

           griffe.VariantenNrInReport = 2510;
           griffe.AnGruppeAnhaengen = true;
           griffe.Abstand = BT_BausteinAbstand.KeinAbstand;

           griffe.FussBaustein = _druckFuss;

           BT_DruckInfoErweitert tabelle = new BT_DruckInfoErweitert("Tabelle");
           tabelle.ZusatzInfo = BT_BausteinZusatzInfo.Bedingung_ist_karPflicht;

           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z13(_prod))))
           {
               griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z13" , LiefereTextVariableBT000_300_EAE_Z13(_prod)));
           }
           else
           {
               tabelle.AddDeleteZeile(15 , 1);
           }

           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z12(_prod))))
           {
               griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z12" , LiefereTextVariableBT000_300_EAE_Z12(_prod)));
           }
           else
           {
               tabelle.AddDeleteZeile(14 , 1);
           }

           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z11(_prod))))
           {
               griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z11" , LiefereTextVariableBT000_300_EAE_Z11(_prod)));
           }
           else
           {
               tabelle.AddDeleteZeile(13 , 1);
           }

           // Taken from the tariff argument like in the other blocks; row 12 is removed when the
           // tariff yields no text.
           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAE_Z7(_kv))))
           {
               griffe.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAE.Z7" , LiefereTextVariableBT005_300_EAE_Z7(_kv)));
           }
           else
           {
               tabelle.AddDeleteZeile(12 , 1);
           }

           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAE_Z5(_prod))))
           {
               griffe.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAE.Z5" , LiefereTextVariableBT005_300_EAE_Z5(_prod)));
           }
           else
           {
               tabelle.AddDeleteZeile(11 , 1);
           }

           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z9(_prod))))
           {
               griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z9" , LiefereTextVariableBT000_300_EAE_Z9(_prod)));
           }
           else
           {
               tabelle.AddDeleteZeile(10 , 1);
           }

           // Unlike in the BT003 block, Z10 sits below Z9 and above Z7 here, on row 9, so the
           // shared BT000 variables do not keep the same relative order across blocks.
           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z10(_prod))))
           {
               griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z10" , LiefereTextVariableBT000_300_EAE_Z10(_prod)));
           }
           else
           {
               tabelle.AddDeleteZeile(9 , 1);
           }

           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z7(_prod))))
           {
               griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z7" , LiefereTextVariableBT000_300_EAE_Z7(_prod)));
           }
           else
           {
               tabelle.AddDeleteZeile(8 , 1);
           }

           // Z17 and Z14 appear only in this block; their rows (7 and 4) exist only in this table.
           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z17(_prod))))
           {
               griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z17" , LiefereTextVariableBT000_300_EAE_Z17(_prod)));
           }
           else
           {
               tabelle.AddDeleteZeile(7 , 1);
           }

           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z6(_prod))))
           {
               griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z6" , LiefereTextVariableBT000_300_EAE_Z6(_prod)));
           }
           else
           {
               tabelle.AddDeleteZeile(6 , 1);
           }

           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z5(_prod))))
           {
               griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z5" , LiefereTextVariableBT000_300_EAE_Z5(_prod)));
           }
           else
           {
               tabelle.AddDeleteZeile(5 , 1);
           }

           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z14(_prod))))
           {
               griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z14" , LiefereTextVariableBT000_300_EAE_Z14(_prod)));
           }
           else
           {
               tabelle.AddDeleteZeile(4 , 1);
           }

           // The BT004-specific variables Z4, Z3 and Z2 occupy the lowest rows 3, 2 and 1.
           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT004_300_EAE_Z4(_prod))))
           {
               griffe.VariablenListe.Add(new BT_DruckVarWert("BT004_300_EAE.Z4" , LiefereTextVariableBT004_300_EAE_Z4(_prod)));
           }
           else
           {
               tabelle.AddDeleteZeile(3 , 1);
           }

           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT004_300_EAE_Z3(_prod))))
           {
               griffe.VariablenListe.Add(new BT_DruckVarWert("BT004_300_EAE.Z3" , LiefereTextVariableBT004_300_EAE_Z3(_prod)));
           }
           else
           {
               tabelle.AddDeleteZeile(2 , 1);
           }

           if(!(String.IsNullOrWhiteSpace(LiefereTextVariableBT004_300_EAE_Z2(_prod))))
           {
               griffe.VariablenListe.Add(new BT_DruckVarWert("BT004_300_EAE.Z2" , LiefereTextVariableBT004_300_EAE_Z2(_prod)));
           }
           else
           {
               tabelle.AddDeleteZeile(1 , 1);
           }

           // This value is added without a blank test, so it is always present in the variable
           // list, even when the getter returns empty or null text, and no row is ever deleted for
           // it.
           griffe.VariablenListe.Add(new BT_DruckVarWert("BT004_300_EAE.Z1" , LiefereTextVariableBT004_300_EAE_Z1(_prod)));

            // The table with its registered deletions is attached before the group is queued, the
            // same order as in the other blocks.
            griffe.AddGruppeelemente(tabelle);


            m_variantenListe.Add(griffe);
       }

       /// <summary>
       /// BT007_300_EAE_A1
       /// </summary>
       /// <param name="_prod">Produkt</param>
       public void LiefereBausteinBT007_300_EAE_A1(BT_Produkt _prod , BT_DruckInfo _druckFuss)
       {
           // The decision uses the _hvProd and _elProdHv fields rather than the _prod argument, so
           // those fields must be set before this method is called. The true branch yields a 4-row
           // table, the false branch an 11-row one.
           if(_hvProd.IstIbu() || _elProdHv.IstSgu() | _hvProd.IstSbu())//Pruefe ob das Hauptvertragsprodukt Ibu,Sgu Sbu ist
           {
           // Key "7_EAEA1.2" with variant 6551 is used for this branch; the other branch uses
           // "7_EAEA1.1" with 6550, so exactly one of the two groups is queued per call.
           BT_DruckInfoGruppen griffe = new BT_DruckInfoGruppen("7_EAEA1.2");

           griffe.VariantenNrInReport = 6551;
           griffe.AnGruppeAnhaengen = true;
           griffe.Abstand = BT_BausteinAbstand.KeinAbstand;

           griffe.FussBaustein = _druckFuss;

           BT_DruckInfoErweitert tabelle = new BT_DruckInfoErweitert("Tabelle");
           tabelle.ZusatzInfo = BT_BausteinZusatzInfo.Bedingung_ist_karPflicht;


                // Z8 is read from the product returned by base.TAA.GetKrankenProdukt(), fetched
                // anew for the test and again for the value.
                if (!(String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAE_Z8(base.TAA.GetKrankenProdukt()))))
                {
                    griffe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAE.Z8",
                                                                  LiefereTextVariableBT007_300_EAE_Z8(
                                                                      base.TAA.GetKrankenProdukt())));
                }
                else
                {
                    tabelle.AddDeleteZeile(4, 1);
                }

                // Z7 is read from base.TAA.GetUnfallZusatzProdukt() and controls row 3 of this
                // shorter table.
                if (!(String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAE_Z7(base.TAA.GetUnfallZusatzProdukt()))))
                {
                    griffe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAE.Z7",
                                                                  LiefereTextVariableBT007_300_EAE_Z7(
                                                                      base.TAA.GetUnfallZusatzProdukt())));
                }
                else
                {
                    tabelle.AddDeleteZeile(3, 1);
                }

                // Z10 and Z9 come from the main product field and fill rows 2 and 1; they are used
                // only in this branch, while the other branch uses Z1 to Z6 instead.
                if (!(String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAE_Z10(_hvProd))))
                {
                    griffe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAE.Z10",
                                                                  LiefereTextVariableBT007_300_EAE_Z10(_hvProd)));
                }
                else
                {
                    tabelle.AddDeleteZeile(2, 1);
                }

                if (!(String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAE_Z9(_hvProd))))
                {
                    griffe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAE.Z9",
                                                                  LiefereTextVariableBT007_300_EAE_Z9(_hvProd)));
                }
                else
                {
                    tabelle.AddDeleteZeile(1, 1);
                }

                // If all four texts are blank, the four rows are marked for deletion and the group
                // is still attached and queued.
                griffe.AddGruppeelemente(tabelle);

               m_variantenListe.Add(griffe);
           }
           else
           {
               // This branch builds the longer block: 11 rows, with the same Z8 and Z7 sources as
               // the other branch on its top two rows, 11 and 10.
               BT_DruckInfoGruppen griffe = new BT_DruckInfoGruppen("7_EAEA1.1");

               griffe.VariantenNrInReport = 6550;
               griffe.AnGruppeAnhaengen = true;
               griffe.Abstand = BT_BausteinAbstand.KeinAbstand;

               griffe.FussBaustein = _druckFuss;

               BT_DruckInfoErweitert tabelle = new BT_DruckInfoErweitert("Tabelle");
               tabelle.ZusatzInfo = BT_BausteinZusatzInfo.Bedingung_ist_karPflicht;

               // The same Krankenprodukt lookup as in the first branch, but here it controls row
               // 11 instead of row 4.
               if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAE_Z8(base.TAA.GetKrankenProdukt())))
               {
                   griffe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAE.Z8",
                                                                 LiefereTextVariableBT007_300_EAE_Z8(
                                                                     base.TAA.GetKrankenProdukt())));
               }
               else
               {
                   tabelle.AddDeleteZeile(11, 1);
               }

               if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAE_Z7(base.TAA.GetUnfallZusatzProdukt())))
               {
                   griffe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAE.Z7",
                                                                 LiefereTextVariableBT007_300_EAE_Z7(
                                                                     base.TAA.GetUnfallZusatzProdukt())));
               }
               else
               {
                   tabelle.AddDeleteZeile(10, 1);
               }

               // From here on every value is read from the _hvProd field, mixing BT007 and BT000
               // variables down to row 1.
               if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAE_Z6(_hvProd)))
               {
                   griffe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAE.Z6",
                                                                 LiefereTextVariableBT007_300_EAE_Z6(_hvProd)));
               }
               else
               {
                   tabelle.AddDeleteZeile(9, 1);
               }

               if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAE_Z5(_hvProd)))
               {
                   griffe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAE.Z5",
                                                                 LiefereTextVariableBT007_300_EAE_Z5(_hvProd)));
               }
               else
               {
                   tabelle.AddDeleteZeile(8, 1);
               }

               // The BT000 Z3, Z2 and Z1 values are read from the main product field here, whereas
               // the BT003 block reads them from its _prod argument.
               if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z3(_hvProd)))
               {
                   griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z3",
                                                                 LiefereTextVariableBT000_300_EAE_Z3(_hvProd)));
               }
               else
               {
                   tabelle.AddDeleteZeile(7, 1);
               }

               if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z2(_hvProd)))
               {
                   griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z2",
                                                                 LiefereTextVariableBT000_300_EAE_Z2(_hvProd)));
               }
               else
               {
                   tabelle.AddDeleteZeile(6, 1);
               }

               if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z1(_hvProd)))
               {
                   griffe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z1",
                                                                 LiefereTextVariableBT000_300_EAE_Z1(_hvProd)));
               }
               else
               {
                   tabelle.AddDeleteZeile(5, 1);
               }

               // The lowest four rows hold BT007 Z4 to Z1 in descending order, matching rows 4 to
               // 1.
               if (!(String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAE_Z4(_hvProd))))
               {
                   griffe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAE.Z4",
                                                                 LiefereTextVariableBT007_300_EAE_Z4(_hvProd)));
               }
               else
               {
                   tabelle.AddDeleteZeile(4, 1);
               }

               if (!(String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAE_Z3(_hvProd))))
               {
                   griffe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAE.Z3",
                                                                 LiefereTextVariableBT007_300_EAE_Z3(_hvProd)));
               }
               else
               {
                   tabelle.AddDeleteZeile(3, 1);
               }

               if (!(String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAE_Z2(_hvProd))))
               {
                   griffe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAE.Z2",
                                                                 LiefereTextVariableBT007_300_EAE_Z2(_hvProd)));
               }
               else
               {
                   tabelle.AddDeleteZeile(2, 1);
               }

               if (!(String.IsNullOrWhiteSpace(LiefereTextVariableBT007_300_EAE_Z1(_hvProd))))
               {
                   griffe.VariablenListe.Add(new BT_DruckVarWert("BT007_300_EAE.Z1",
                                                                 LiefereTextVariableBT007_300_EAE_Z1(_hvProd)));
               }
               else
               {
                   tabelle.AddDeleteZeile(1, 1);
               }

               // Both branches end identically: the table is attached, then the group is appended,
               // so each call to this method adds exactly one group to m_variantenListe.
               griffe.AddGruppeelemente(tabelle);

               m_variantenListe.Add(griffe);
           }
       }
       #endregion
    } 
}
