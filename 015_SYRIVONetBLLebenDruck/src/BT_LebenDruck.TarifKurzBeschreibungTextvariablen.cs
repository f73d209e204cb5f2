/*
 * Selects and fills print text blocks for life-insurance documents. Three short-description
 * methods each pick one BT_DruckInfo for a product family. The choice is a chain of checks on the
 * main insurance returned by GetHauptVersicherung and on IstNbl. Each chosen block gets the same
 * layout settings, one or two text variables, and is then appended to the shared m_variantenListe.
 * The public Liefere… methods return German text fragments keyed to template variable names. They
 * choose among fixed alternatives from product flags and, for the insurer wording, from whether
 * TAA holds an accident or health product.
 */
using System.Linq;
using System.Text;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Kurzbeschreibung

         /// <summary>
         /// Builds exactly one short-description block for the Riester family and appends it to
         /// m_variantenListe. Every branch assigns varInfo, so the code after the chain never sees
         /// null. Each branch sets the same four layout properties and differs only in the block
         /// key and VariantenNrInReport. Example: a fund-linked main insurance without
         /// Pflegeoption, not InvestGarant, with Sicherungskonzept, on an NBL product takes the
         /// "1_100A3.7" branch with report variant 3006. _produkt.GetHauptVersicherung() is
         /// dereferenced at once, so the product must have a main insurance.
         /// </summary>
         private void TarifKurzBeschreibung_Riester(BT_Produkt _produkt, BT_DruckInfo _fuss)
        {
            BT_DruckInfo varInfo = null;
            BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();

            // The fund-linked check is the outermost split, and the remaining flags are only
            // tested inside it. A product that is not fund-linked goes straight to the plain pair
            // 3004/3000, whatever its other flags are.
            if (hv.IstFondsgebunden())
            {
                // Pflegeoption is tested before IstInvestGarant and HatSicherungskonzept. If a
                // main insurance has several of these flags, the Pflegeoption block wins, so
                // reordering these branches changes which text gets printed.
                if (hv.HatPflegeoption())
                {
                    //Privat  Rente  fondsgebunden  mit  dynamischem  Schutzkonzept  und  Pflegeoption
                    if (_produkt.IstNbl())
                    {
                        // Every block sets AnGruppeAnhaengen, FussBaustein and Abstand_02Zeile.
                        // The _fuss block passed in is attached as the footer of whichever variant
                        // is chosen.
                        varInfo = new BT_DruckInfo("1_100A3.9");
                        varInfo.VariantenNrInReport = 3008;
                        varInfo.AnGruppeAnhaengen = true;
                        varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                    }
                    else
                    {
                        varInfo = new BT_DruckInfo("1_100A3.8");
                        varInfo.VariantenNrInReport = 3007;
                        varInfo.AnGruppeAnhaengen = true;
                        varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                    }
                }
                else if (hv.IstInvestGarant())
                {
                    //Privat  Rente  fondsgebunden  mit  Investgarantie
                    varInfo = new BT_DruckInfo("1_100A3.4");
                    // The InvestGarant case has no IstNbl split, so NBL and non-NBL products both
                    // receive the same block and variant 3003.
                    varInfo.VariantenNrInReport = 3003;
                    varInfo.AnGruppeAnhaengen = true;
                    varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                }
                else if (hv.HatSicherungskonzept())
                {
                    //Privat  Rente  fondsgebunden  mit  Sicherungskonzept  flex
                    if (_produkt.IstNbl())
                    {
                        varInfo = new BT_DruckInfo("1_100A3.7");
                        varInfo.VariantenNrInReport = 3006;
                        varInfo.AnGruppeAnhaengen = true;
                        varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                    }
                    else
                    {
                        varInfo = new BT_DruckInfo("1_100A3.3");
                        varInfo.VariantenNrInReport = 3002;
                        varInfo.AnGruppeAnhaengen = true;
                        varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                    }
                }
                else
                {
                    // This is the fallback for fund-linked products with none of the option flags.
                    // It still distinguishes NBL (3005) from the rest (3001).
                    if (_produkt.IstNbl())
                    {
                        //Privat  Rente  fondsgebunden
                        varInfo = new BT_DruckInfo("1_100A3.6");
                        varInfo.VariantenNrInReport = 3005;
                        varInfo.AnGruppeAnhaengen = true;
                        varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                    }
                    else
                    {
                        varInfo = new BT_DruckInfo("1_100A3.2");
                        varInfo.VariantenNrInReport = 3001;
                        varInfo.AnGruppeAnhaengen = true;
                        varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                    }
                }
            }
            else
            {
                if (_produkt.IstNbl())
                {
                    varInfo = new BT_DruckInfo("1_100A3.5");
                    varInfo.VariantenNrInReport = 3004;
                    varInfo.AnGruppeAnhaengen = true;
                    varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                }
                else
                {
                    varInfo = new BT_DruckInfo("1_100A3.1");
                    varInfo.VariantenNrInReport = 3000;
                    varInfo.AnGruppeAnhaengen = true;
                    varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                }
            }

            // The certification number and date are added after the branch chain. Because of that,
            // every Riester variant carries both variables regardless of which block was chosen.
            varInfo.VariablenListe.Add(new BT_DruckVarWert("ZertNummer", ZertifizierungsNummer(_produkt)));
            varInfo.VariablenListe.Add(new BT_DruckVarWert("ZertDatum", ZertifizierungsDatum(_produkt)));

            // The block is appended to the list shared with the rest of the partial class. Calling
            // the method twice adds two short descriptions.
            m_variantenListe.Add(varInfo);

        }


         /// <summary>
         /// Picks the Basis-Rente short-description block in the same pattern as the Riester
         /// method. It sets the same layout fields, adds the same two certification variables, and
         /// appends once to m_variantenListe. Every branch of the chain assigns varInfo.
         /// </summary>
         private void TarifKurzBeschreibung_Basis(BT_Produkt _produkt, BT_DruckInfo _fuss)
         {
             BT_DruckInfo varInfo = null;
             BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();

             // IstDaxRente is tested before IstFondsgebunden. A DAX product gets "2_A3.12" even if
             // it is also fund-linked, and its other flags are never examined.
             if (hv.IstDaxRente())
             {
                 //Basis-Rente DAX®- fondsgebunden
                 varInfo = new BT_DruckInfo("2_A3.12");
                 varInfo.VariantenNrInReport = 3512;
                 varInfo.AnGruppeAnhaengen = true;
                 varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
             }
             else if (hv.IstFondsgebunden())
             {
                 // Within fund-linked products, InvestGarant has priority over Sicherungskonzept.
                 // The VorteilsRente split inside it has no IstNbl distinction.
                 if (hv.IstInvestGarant())
                 {
                     //Die genauere Prüfung, ob die "invest-safe Variante" vorliegt ist nicht möglich, da es hier keinen
                     //besonderen Produktbaustein bzw. keinen speziellen Schlüssel gibt.
                     if (hv.IstVorteilsRente())
                         //Basis-Rente VorteilsRente-fondsgebunden fonds-safe oder invest-safe
                     {
                         varInfo = new BT_DruckInfo("2_A3.13");
                         varInfo.VariantenNrInReport = 3513;
                         varInfo.AnGruppeAnhaengen = true;
                         varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                     }
                     else
                     {
                         //Basis-Rente fondsgebunden Investgarantie
                         varInfo = new BT_DruckInfo("2_100A3.7");
                         varInfo.VariantenNrInReport = 3507;
                         varInfo.AnGruppeAnhaengen = true;
                         varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                     }
                 }
                 else if (hv.HatSicherungskonzept())
                 {
                     // With Sicherungskonzept, the checks run VorteilsRente, then sofortbeginnend,
                     // then IstNbl. Example: a non-VorteilsRente immediate annuity on a non-NBL
                     // product yields "2_100A3.8" with variant 3508.
                     if (hv.IstVorteilsRente())
                     {
                         if (_produkt.IstNbl())
                         {
                             //Basis-Rente VorteilsRente-fondsgebunden fonds-safe
                             varInfo = new BT_DruckInfo("2_A3.11");
                             varInfo.VariantenNrInReport = 3511;
                             varInfo.AnGruppeAnhaengen = true;
                             varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                         }
                         else
                         {
                             varInfo = new BT_DruckInfo("2_A3.10");
                             varInfo.VariantenNrInReport = 3510;
                             varInfo.AnGruppeAnhaengen = true;
                             varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                         }
                     }
                     else if (hv.IstSofortbeginnendeRente())
                     {
                         // This immediate-annuity check sits inside the fund-linked
                         // Sicherungskonzept branch. Non-fund-linked immediate annuities are
                         // handled further down with "2_100A3.3".
                         if (_produkt.IstNbl())
                         {
                             //Basis-Rente Sofortbeginnende- fondsgebunden fonds-safe
                             varInfo = new BT_DruckInfo("2_100A3.9");
                             varInfo.VariantenNrInReport = 3509;
                             varInfo.AnGruppeAnhaengen = true;
                             varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                         }
                         else
                         {
                             //Basis-Rente Sofortbeginnende- fondsgebunden Sicherungskonzept
                             varInfo = new BT_DruckInfo("2_100A3.8");
                             varInfo.VariantenNrInReport = 3508;
                             varInfo.AnGruppeAnhaengen = true;
                             varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                         }
                     }
                     else if (_produkt.IstNbl())
                     {
                         //Basis-Rente fondsgebunden fonds-safe
                         varInfo = new BT_DruckInfo("2_100A3.6");
                         // This is reached only by fund-linked Sicherungskonzept products that are
                         // neither VorteilsRente nor immediate annuities.
                         varInfo.VariantenNrInReport = 3506;
                         varInfo.AnGruppeAnhaengen = true;
                         varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                     }
                     else
                     {
                         //Basis-Rente fondsgebunden Sicherungskonzept
                         varInfo = new BT_DruckInfo("2_100A3.5");
                         varInfo.VariantenNrInReport = 3505;
                         varInfo.AnGruppeAnhaengen = true;
                         varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                     }
                 }
                 else
                 {
                     //Basis-Rente fondsgebunden
                     varInfo = new BT_DruckInfo("2_100A3.4");
                     // This covers fund-linked main insurances with neither InvestGarant nor
                     // Sicherungskonzept. There is no NBL split here.
                     varInfo.VariantenNrInReport = 3504;
                     varInfo.AnGruppeAnhaengen = true;
                     varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                 }
             }
             else if (hv.IstSofortbeginnendeRente())
             {
                 //Basis-Rente Sofortbeginnende
                 varInfo = new BT_DruckInfo("2_100A3.3");
                 varInfo.VariantenNrInReport = 3503;
                 varInfo.AnGruppeAnhaengen = true;
                 varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
             }
             else if (_produkt.IstNbl())
             {
                 // Non-fund-linked, non-immediate NBL products get variant 3502. All remaining
                 // products fall to 3501.
                 varInfo = new BT_DruckInfo("2_100A3.2");
                 varInfo.VariantenNrInReport = 3502;
                 varInfo.AnGruppeAnhaengen = true;
                 varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
             }
             else
             {
                 //Sonst: Basis-Rente
                 varInfo = new BT_DruckInfo("2_100A3.1");
                 varInfo.VariantenNrInReport = 3501;
                 varInfo.AnGruppeAnhaengen = true;
                 varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
             }

             // Both certification variables are attached to every Basis variant, as in the Riester
             // method.
             varInfo.VariablenListe.Add(new BT_DruckVarWert("ZertNummer", ZertifizierungsNummer(_produkt)));
             varInfo.VariablenListe.Add(new BT_DruckVarWert("ZertDatum", ZertifizierungsDatum(_produkt)));

             m_variantenListe.Add(varInfo);
         }


         /// <summary>
         /// Picks the short-description block for the Arbeitskraft (BU) family from an ordered
         /// chain of checks. It then adds the single text variable BT005_100_Z6 and appends the
         /// block to m_variantenListe. Order matters throughout, because the first matching check
         /// wins and later flags are never consulted.
         /// </summary>
         private void TarifKurzBeschreibung_Arbeitskraft(BT_Produkt _produkt, BT_DruckInfo _fuss)
         {
             BT_DruckInfo varInfo = null;
             BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();

             // IstPremiumBU is checked on the main insurance and outranks every other case,
             // including IstSgu on the product.
             if (hv.IstPremiumBU())
             {
                 //BU - Premium-Schutz
                 if (_produkt.IstNbl())
                 {
                     varInfo = new BT_DruckInfo("5_100A4.8");
                     varInfo.VariantenNrInReport = 5017;
                     varInfo.AnGruppeAnhaengen = true;
                     varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                 }
                 else
                 {
                     varInfo = new BT_DruckInfo("5_100A4.7");
                     varInfo.VariantenNrInReport = 5016;
                     varInfo.AnGruppeAnhaengen = true;
                     varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                 }
             }

             else if (_produkt.IstSgu())
             {
                 //GPP
                 varInfo = new BT_DruckInfo("5_100A4.6");
                 varInfo.VariantenNrInReport = 5015;
                 varInfo.AnGruppeAnhaengen = true;
                 varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
             }
             else if (_produkt.HatSchuelerBU(PersonenListe) || _produkt.HatStudentBU(PersonenListe))
             {
                 //BU-Schueler und BU-Studenten
                 varInfo = new BT_DruckInfo("5_100A4.3");
                 // HatSchuelerBU and HatStudentBU receive PersonenListe, so the result depends on
                 // the persons held by this class. Either one selects the same block, 5012.
                 varInfo.VariantenNrInReport = 5012;
                 varInfo.AnGruppeAnhaengen = true;
                 varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
             }
             else if (_produkt.IstEinsteigerBU())
             {
                 // For the Einsteiger concept, NBL gets variant 5021 and all others 5019. The
                 // report numbers here are not consecutive with the block keys.
                 if (_produkt.IstNbl())
                 {
                     //BU - Einsteigerkonzept
                     varInfo = new BT_DruckInfo("5_A4.11");
                     varInfo.VariantenNrInReport = 5021;
                     varInfo.AnGruppeAnhaengen = true;
                     varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                 }
                 else
                 {
                     //BU - Einsteigerkonzept
                     varInfo = new BT_DruckInfo("5_A4.10");
                     varInfo.VariantenNrInReport = 5019;
                     varInfo.AnGruppeAnhaengen = true;
                     varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
                 }
             }
             else if (_produkt.IstNbl())
             {
                 //BU => Beamte
                 varInfo = new BT_DruckInfo("5_100A4.4");
                 // Any NBL product not caught by the earlier checks lands here. As a result,
                 // TarifeGarRentensteigerung and IstComfortBU are only ever evaluated for non-NBL
                 // products.
                 varInfo.VariantenNrInReport = 5014;
                 varInfo.AnGruppeAnhaengen = true;
                 varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
             }
             else if (TarifeGarRentensteigerung(hv))
             {
                 //BU => zusaetzlich GarRentensteigerung
                 varInfo = new BT_DruckInfo("5_100A4.2");
                 // TarifeGarRentensteigerung is evaluated on the main insurance before the Comfort
                 // check. A Comfort tariff that also matches it therefore prints block 5011, not
                 // 5018.
                 varInfo.VariantenNrInReport = 5011;
                 varInfo.AnGruppeAnhaengen = true;
                 varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
             }
             else if (hv.IstComfortBU())
             {
                 //BU - Comfort-Konzept
                 varInfo = new BT_DruckInfo("5_100A4.9");
                 varInfo.VariantenNrInReport = 5018;
                 varInfo.AnGruppeAnhaengen = true;
                 varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
             }
             else
             {
                 //BU
                 varInfo = new BT_DruckInfo("5_100A4.1");
                 varInfo.VariantenNrInReport = 5010;
                 varInfo.AnGruppeAnhaengen = true;
                 varInfo.FussBaustein = _fuss; varInfo.Abstand = BT_BausteinAbstand.Abstand_02Zeile;
             }

             // The text for BT005_100_Z6 is built from the product and the insured person of the
             // main insurance, looked up in PartnerListe. This lookup uses PartnerListe, whereas
             // the BU-type checks above use PersonenListe.
             string _textVariableBT005_100_Z6 = LiefereTextVariableBT005_100_Z6(_produkt, _produkt.GetVersichertePersonHV(PartnerListe));
             varInfo.VariablenListe.Add(new BT_DruckVarWert("BT005_100_Z6",_textVariableBT005_100_Z6));

             // Unlike the Riester and Basis methods, no certification variables are added, so
             // BT005_100_Z6 is the only variable on Arbeitskraft blocks.
             m_variantenListe.Add(varInfo);
         }

        #endregion

        #region  Textvariablen

         /// <summary>
         /// Returns the legal-basis phrase for company pension schemes. Checks run in a fixed order
         /// and the first match returns. The result is an empty string when nothing matches.
         /// </summary>
         public string LiefereVariableBT000_100_A15(BT_Produkt _prod)
        {
            //TVarName: BT000_100_A15
            //TVar Bennennung: Rechtliche Grundlagen bei BAV
            if (_prod.HatLeistungszusage())
            {
                // A Leistungszusage only yields its phrase for UK, PZ or PFV products. Other
                // products with a Leistungszusage fall through to the Zusageform checks.
                if (_prod.IstUnterstuetzungskasse() || _prod.IstPensionszusage() || _prod.IstPensionsfonds())
                {
                    //wenn Leistungszusage  bei UK, PZ, PFV   dann    "Leistungszusage gemäß § 1 (1) BetrAVG"
                    return "Leistungszusage gemäß § 1 (1) BetrAVG";
                }
            }

            // _prod.BAV is dereferenced here for every product that did not return above, so it
            // must be set for those callers.
            if (_prod.BAV.Zusageform == BT_ST_Zusageform.Beitragsorientierteleistungszusage)
            {
                //wenn bAV-Zusageform	"Beitragsorientierte Leistungszusage"   dann	 "Beitragsorientierte Leistungszusage gemäß § 1 (2) Nr. 1 BetrAVG" 
                return "Beitragsorientierte Leistungszusage gemäß § 1 (2) Nr. 1 BetrAVG";
            }
            else if (_prod.BAV.Zusageform == BT_ST_Zusageform.BeitragszusageMitMindestleistung_01)
            {
                //wenn bAV-Zusageform	"Beitragszusage mit Mindestleistung" 	dann  "Beitragszusage mit Mindestleistung gemäß § 1 (2) Nr. 2 BetrAVG"
                return "Beitragszusage mit Mindestleistung gemäß § 1 (2) Nr. 2 BetrAVG";
            }
            else if (_prod.IstLiquidationsversicherung())
            {
                // A Liquidationsversicherung only reaches this line if its Zusageform matched
                // neither of the two enum values above.
                return "Liquidationsversicherung";
            }
            else
            {
                // An empty string lets the template print nothing when no pension rule applies.
                return "";
            }
        }

         /// <summary>
         /// Returns the insurance-type label for variable BT000_100_Z0. Product-level types
         /// (Wertkonto, Vervielfältigung, Liquidation, bAV) are checked first, then main-insurance
         /// types in a fixed priority order, and the first match wins. The last branch supplies a
         /// default label.
         /// </summary>
         public string LiefereTextVariableBt000_100_Z0(BT_Produkt _prod)
        {
            //TVarName: BT000_100_Z0
            //TVarBennennung: Versicherungsart
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            // At most one Append runs on any path. For a bAV product whose Durchfuehrungsweg
            // matches none of the four listed values, the builder stays empty and an empty string
            // is returned.
            StringBuilder sb = new StringBuilder();


            if (_prod.IstWertkonto())
            {
                // The employer social-insurance label is chosen only when the product ID equals
                // "Sozialversicherung" exactly, which is an ordinal, case-sensitive comparison.
                // Every other Wertkonto gets the employee label.
                if (_prod.ID == "Sozialversicherung")
                {
                    sb.Append("Wertkonto Arbeitgeberanteil zur Sozialversicherung");
                }
                else
                {
                    sb.Append("Wertkonto Arbeitnehmer");
                }
            }
            else if (_prod.IstVervielfaeltigung())
            {
                sb.Append("Direktversicherung (Vervielfältigung)");
            }
            else if (_prod.IstLiquidationsversicherung())
            {
                sb.Append("Liquidationsversicherung");
            }
            else if (_prod.IstBav())
            {
                // Only these four Durchfuehrungsweg values produce a label inside the bAV branch.
                // A bAV product never falls through to the main-insurance checks below.
                if (_prod.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherungnachdem8_1_BetrAVG)
                {
                    sb.Append("Direktversicherung");
                }
                else if (_prod.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.OptimierungsfaehigePensionsfonds)
                {
                    sb.Append("Pensionsfondsvertrag");
                }
                else if (_prod.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.OptimierungsfaehigePensionskasse)
                {
                    sb.Append("Pensionskassenversicherung");
                }
                else if (_prod.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.RueckdeckungquotalePensionszusage)
                {
                    sb.Append("Rückdeckungsversicherung");
                }
            }
            else if (hv.IstNES())
            {
                sb.Append("EVRIDEX Risikoversicherung");
            }
            else if (hv.IstBieneMaja())
            {
                sb.Append("EVRIDEX Kindervorsorge");
            }
            else if (hv.IstZulagenRente())
            {
                sb.Append("EVRIDEX ZulagenRente");
            }
            else if (hv.IstBasisRente())
            {
                sb.Append("EVRIDEX BasisRente");
            }
            else if (hv.IstRententarif())
            {
                sb.Append("EVRIDEX PrivatRente");
            }
            else if (hv.IstSgu())
            {
                sb.Append("EVRIDEX Grundfähigkeits-Versicherung");
            }
            else if (hv is BT_ArbeitskraftAbsicherung)
            {
                // This is a type test on the main insurance rather than a flag. Because it comes
                // after IstSgu, an Sgu main insurance that is also a BT_ArbeitskraftAbsicherung
                // gets the Sgu label.
                sb.Append("EVRIDEX Absicherung der Arbeitskraft");
            }
            else if (hv.IstPflegeTarif())
            {
                sb.Append("EVRIDEX PflegeRente");
            }
            else if (hv.IstBestattungsvorsorge())
            {
                sb.Append("EVRIDEX Bestattungsvorsorge");
            }
            else if (hv.IstKapitalisierungstarif())
            {
                sb.Append("EVRIDEX Kapitalisierungstarife");
            }
            else if (hv.IstVWL())
            {
                sb.Append("EVRIDEX VWL-Lebensversicherung");
            }
            else
            {
                // This default is reached when none of the product or main-insurance checks
                // matched.
                sb.Append("EVRIDEX PrivatLeben");
            }
            return sb.ToString();
        }

         /// <summary>
         /// Returns the name list of the contract-managing company or companies. _prodZwei is
         /// optional and only matters for the NBL/NLV pairing. Otherwise the text depends on the
         /// pension-vehicle type of _prod and on which extra products TAA holds.
         /// </summary>
         public string LiefereTextVariableBt000_100_Z8(BT_Produkt _prod, BT_Produkt _prodZwei)
        {
            //BT000_100_Z8
            string nachfolger = "";

            // The pairing is order-sensitive. NBL first and NLV second puts the Beamten company
            // first, and the reverse order swaps the names; a pair of two NBL or two NLV products
            // skips both branches.
            if (_prodZwei != null && _prod.IstNbl() && _prodZwei.IstNlv())
            {
                nachfolger = "EVRIDEX Beamten Lebensversicherung AG  bzw. EVRIDEX Lebensversicherung AG";
            }
            else if (_prodZwei != null && _prod.IstNlv() && _prodZwei.IstNbl())
            {
                nachfolger = "EVRIDEX Lebensversicherung AG bzw. EVRIDEX Beamten Lebensversicherung AG";
            }
            else if (_prod.IstPensionskasse())
            {
                nachfolger = "EVRIDEX Pensionskasse AG";
            }
            else if (_prod.IstPensionsfonds())
            {
                nachfolger = "EVRIDEX Pensionsfonds AG";
            }
            else if ((TAA.GetUnfallZusatzProdukt() != null) && (TAA.GetKrankenProdukt() != null))
            {
                // When TAA holds both an accident add-on and a health product, both are named.
                // Each of the three TAA cases then picks the NBL or non-NBL life company name via
                // _prod.IstNbl().
                if (_prod.IstNbl())
                {
                    nachfolger = "EVRIDEX Beamten Lebensversicherung AG, EVRIDEX Allgemeine Versicherungs-AG bzw. EVRIDEX Krankenversicherung AG";
                }
                else
                {
                    nachfolger = "EVRIDEX Lebensversicherung AG, EVRIDEX Allgemeine Versicherungs-AG bzw. EVRIDEX Krankenversicherung AG";
                }
            }
            else if (TAA.GetUnfallZusatzProdukt() != null)
            {
                if (_prod.IstNbl())
                {
                    nachfolger = "EVRIDEX Beamten Lebensversicherung AG bzw. EVRIDEX Allgemeine Versicherungs-AG";
                }
                else
                {
                    nachfolger = "EVRIDEX Lebensversicherung AG bzw. EVRIDEX Allgemeine Versicherungs-AG";
                }
            }
            else if (TAA.GetKrankenProdukt() != null)
            {
                if (_prod.IstNbl())
                {
                    nachfolger = "EVRIDEX Beamten Lebensversicherung AG bzw. EVRIDEX Krankenversicherung AG";
                }
                else
                {
                    nachfolger = "EVRIDEX Lebensversicherung AG bzw. EVRIDEX Krankenversicherung AG";
                }
            }
            else if (_prod.IstNbl())
            {
                // Without any extra product in TAA, only the life company is named, and the NBL
                // flag picks which one.
                nachfolger = "EVRIDEX Beamten Lebensversicherung AG";
            }
            else
            {
                nachfolger = "EVRIDEX Lebensversicherung AG";
            }
            return nachfolger;

        }

         /// <summary>
         /// Returns the short role phrase that introduces the insurer. Pension funds and pension
         /// schools of type Pensionskasse or Pensionsfonds take priority. For all other products,
         /// the wording grows with the accident and health products found in TAA, and NBL is not
         /// considered.
         /// </summary>
         public string LiefereTextVariableBt000_100_Z9(BT_Produkt _prod)
        {
            //variable BT000_100_Z9
            //Bezeichnung versicherungstraeger_kurz
            string versicherungstraeger_kurz = "";

            if (_prod.IstPensionskasse() || _prod.IstPensionsfonds())
            {
                versicherungstraeger_kurz = "Als Versorgungsträger";
            }
            else if ((TAA.GetUnfallZusatzProdukt() != null) && (TAA.GetKrankenProdukt() != null))
            {
                // Both TAA products present gives the three-line-of-business wording. The
                // single-product cases follow, and life only is the default.
                versicherungstraeger_kurz = "Als Unternehmen der Lebens-, Unfall- bzw. Krankenversicherung";
            }
            else if (TAA.GetUnfallZusatzProdukt() != null)
            {
                versicherungstraeger_kurz = "Als Unternehmen der Lebens- bzw. Unfallversicherung";
            }
            else if (TAA.GetKrankenProdukt() != null)
            {
                versicherungstraeger_kurz = "Als Unternehmen der Lebens- bzw. Krankenversicherung";
            }
            else
            {
                versicherungstraeger_kurz = "Als Unternehmen der Lebensversicherung";
            }
            return versicherungstraeger_kurz;

        }


         /// <summary>
         /// Returns the question opener for the insured person. It switches to the child wording
         /// when the product's main insurance is BieneMaja.
         /// </summary>
         public string LiefereTextVariableBt000_100_Z11(BT_Produkt _prod)
        {
            //variablen name TV002_100_Z11_Sind_Sie, BT000_100_Z11

            if (_prod.IstHauptversicherungBieneMaja())
            {
                return "Ist das versicherte Kind";
            }
            else
            {
                return "Sind Sie";
            }
        }


         /// <summary>
         /// Same BieneMaja switch as Z11, but the child case names both the policyholder and the
         /// child.
         /// </summary>
         public string LiefereTextVariableBt000_100_Z12(BT_Produkt _prod)
        {
            //TVariablen name BT000_100_Z12
            //Variable 12 = Sind Sie bzw. das versicherte Kind

            if (_prod.IstHauptversicherungBieneMaja())
            {
                return "Sind Sie bzw. das versicherte Kind";
            }
            else
            {
                return "Sind Sie";
            }
        }

         /// <summary>
         /// Z13 and Z14 form a pair. Z13 names only the child, while Z14 names the policyholder and
         /// the child. Non-BieneMaja products get "Ihr Leben" from both.
         /// </summary>
         public string LiefereTextVariableBt000_100_Z13(BT_Produkt _prod)
        {
            //TVariablen name BT000_100_Z13
            //Variable 13 = das Leben des versicherten Kindes

            if (_prod.IstHauptversicherungBieneMaja())
            {
                return "das Leben des versicherten Kindes";
            }
            else
            {
                return "Ihr Leben";
            }
        }

         public string LiefereTextVariableBt000_100_Z14(BT_Produkt _prod)
        {
            //TVariablen name BT000_100_Z14
            //Variable 14 = Ihr Leben bzw. das des versicherten Kindes

            if (_prod.IstHauptversicherungBieneMaja())
            {
                return "Ihr Leben bzw. das des versicherten Kindes";
            }
            else
            {
                return "Ihr Leben";
            }
        }

         public string LiefereTextVariableBt000_100_Z15(BT_Produkt _prod)
        {
            //TVariablen name BT000_100_Z15
            //Variable 15 = dem versicherten Kind

            if (_prod.IstHauptversicherungBieneMaja())
            {
                return "dem versicherten Kind";
            }
            else
            {
                return "Ihnen";
            }
        }

         public string LiefereTextVariableBt000_100_Z16(BT_Produkt _prod)
        {
            //TVariablen name BT000_100_Z16
            //Variable 16 = Ihnen bzw. bei dem versicherten Kind

            if (_prod.IstHauptversicherungBieneMaja())
            {
                return "Ihnen bzw. bei dem versicherten Kind";
            }
            else
            {
                return "Ihnen";
            }
        }

         public string LiefereTextVariableBt000_100_Z17(BT_Produkt _prod)
        {
            //TVariablen name BT000_100_Z17
            //Variable 17 = bzw. die des versicherten Kindes

            if (_prod.IstHauptversicherungBieneMaja())
            {
                // The leading space lets this fragment be appended directly after preceding
                // template text. For non-BieneMaja products, the empty result adds nothing.
                return " bzw. die des versicherten Kindes";
            }
            else
            {
                return "";
            }
        }

         /// <summary>
         /// Verb phrase for activity questions, child form or "üben Sie", chosen by the same
         /// BieneMaja check.
         /// </summary>
         public string LiefereTextVariableBt000_100_Z17a(BT_Produkt _prod)
        {
            //TVariablen name BT000_100_Z17a
            //Variable 17 = übt das versicherte Kind

            if (_prod.IstHauptversicherungBieneMaja())
            {
                return "übt das versicherte Kind";
            }
            else
            {
                return "üben Sie";
            }
        }

         public string LiefereTextVariableBt000_100_Z18(BT_Produkt _prod)
        {
            //TVariablen name BT000_100_Z18
            //Variable 18 = der versicherten Kindes

            if (_prod.IstHauptversicherungBieneMaja())
            {
                return "die Gesundheitsverhältnisse des versicherten Kindes";
            }
            else
            {
                return "Ihre Gesundheitsverhältnisse";
            }
        }

         /// <summary>
         /// Returns the pre-existing-condition clause text only when KlauselnGesundheit() holds at
         /// least one clause. With zero clauses the result is empty, whatever _hv is.
         /// </summary>
         public string LiefereTextVariableBT000_100_Z22(BT_Elementarprodukt _hv)
        {
            //TVariablen name BT000_100_Z22
            //Text Klausel Vorerkrankung
            if (KlauselnGesundheit().Count >= 1)
            {
                // Sgu main insurances get wording about the benefit obligation in general. All
                // other main insurances get the BU/EU grade wording.
                if (_hv.IstSgu())
                {
                    return "Bei der Festsetzung der Leistungspflicht aus anderen gesundheitlichen Gründen bleibt die genannte Vorerkrankung unberücksichtigt.";
                }
                return "Bei der Festsetzung des Berufsunfähigkeits-/Erwerbsausfall-/Erwerbsunfähigkeits-Grads aus anderen gesundheitlichen Gründen bleibt die genannte Vorerkrankung unberücksichtigt.";
            }
            return "";

        }


         /// <summary>
         /// When both products are given, the NBL/NLV pairing sets the combined text. Any other
         /// pair falls through to the single-product checks below.
         /// </summary>
         public string LiefereTextVariableBt000_100_Z29(BT_Produkt _prod, BT_Produkt _prodZwei = null)
        {
            //TVariablen name BT000_100_Z29

            string versicherungstraeger_kurz = "";

            // The pairing test here accepts NBL and NLV in either order and names the companies in
            // one fixed order. In Z8, by contrast, the order depends on which argument is NBL.
            if (_prodZwei != null && _prod != null && ((_prodZwei.IstNbl() && _prod.IstNlv()) || (_prod.IstNbl() && _prodZwei.IstNlv())))
            {
                versicherungstraeger_kurz = "Als Unternehmen der Lebensversicherung benötigt die jeweils vertragsführende Gesellschaft, die EVRIDEX Beamten Lebensversicherung AG bzw. EVRIDEX Lebensversicherung AG ";
            }
            else if (_prod.IstUnterstuetzungskasse())
            {
                // The Unterstützungskasse, Pensionskasse and Pensionsfonds checks come before the
                // NBL split, so these products never receive the TAA-dependent wording below.
                versicherungstraeger_kurz = "Als Versorgungsträger benötigt die jeweils vertragsführende Gesellschaft, die EVRIDEX überbetriebliche Versorgungskasse e. V. ";
            }
            else if (_prod.IstPensionskasse())
            {
                versicherungstraeger_kurz = "Als Versorgungsträger benötigt die jeweils vertragsführende Gesellschaft, die EVRIDEX Pensionskasse AG";
            }
            else if (_prod.IstPensionsfonds())
            {
                versicherungstraeger_kurz = "Als Versorgungsträger benötigt die jeweils vertragsführende Gesellschaft, die EVRIDEX Pensionsfonds AG";
            }
            else if (_prod.IstNbl())
            {
                // For NBL products, the TAA checks mirror those in Z9 and Z8. The result is the
                // role phrase combined with the NBL life company and any accident or health
                // companies.
                if ((TAA.GetUnfallZusatzProdukt() != null) && (TAA.GetKrankenProdukt() != null))
                {
                    versicherungstraeger_kurz = "Als Unternehmen der Lebens-, Unfall- bzw. Krankenversicherung benötigt die jeweils vertragsführende Gesellschaft, die EVRIDEX Beamten Lebensversicherung AG, EVRIDEX Allgemeine Versicherungs-AG bzw. EVRIDEX Krankenversicherung AG";
                }
                else if (TAA.GetUnfallZusatzProdukt() != null)
                {
                    versicherungstraeger_kurz = "Als Unternehmen der Lebens- bzw. Unfallversicherung benötigt die jeweils vertragsführende Gesellschaft, die EVRIDEX Beamten Lebensversicherung AG bzw. EVRIDEX Allgemeine Versicherungs-AG";
                }
                else if (TAA.GetKrankenProdukt() != null)
                {
                    versicherungstraeger_kurz = "Als Unternehmen der Lebens- bzw. Krankenversicherung benötigt die jeweils vertragsführende Gesellschaft, die EVRIDEX Beamten Lebensversicherung AG bzw. EVRIDEX Krankenversicherung AG";
                }
                else
                {
                    versicherungstraeger_kurz = "Als Unternehmen der Lebensversicherung benötigt die jeweils vertragsführende Gesellschaft, die EVRIDEX Beamten Lebensversicherung AG";
                }
            }
            else
            {
                // Non-NBL products use the same TAA case order with the non-NBL life company name.
                // The both-products text here has two spaces after the first company name.
                if ((TAA.GetUnfallZusatzProdukt() != null) && (TAA.GetKrankenProdukt() != null))
                {
                    versicherungstraeger_kurz = "Als Unternehmen der Lebens-, Unfall- bzw. Krankenversicherung benötigt die jeweils vertragsführende Gesellschaft, die EVRIDEX Lebensversicherung AG,  EVRIDEX Allgemeine Versicherungs-AG bzw. EVRIDEX Krankenversicherung AG";
                }
                else if (TAA.GetUnfallZusatzProdukt() != null)
                {
                    versicherungstraeger_kurz = "Als Unternehmen der Lebens- bzw. Unfallversicherung benötigt die jeweils vertragsführende Gesellschaft, die EVRIDEX Lebensversicherung AG bzw. EVRIDEX Allgemeine Versicherungs-AG";
                }
                else if (TAA.GetKrankenProdukt() != null)
                {
                    versicherungstraeger_kurz = "Als Unternehmen der Lebens- bzw. Krankenversicherung benötigt die jeweils vertragsführende Gesellschaft, die EVRIDEX Lebensversicherung AG bzw. EVRIDEX Krankenversicherung AG";
                }
                else
                {
                    versicherungstraeger_kurz = "Als Unternehmen der Lebensversicherung benötigt die jeweils vertragsführende Gesellschaft, die EVRIDEX Lebensversicherung AG";
                }
            }


            return versicherungstraeger_kurz;
        }


        #endregion
    }
}
