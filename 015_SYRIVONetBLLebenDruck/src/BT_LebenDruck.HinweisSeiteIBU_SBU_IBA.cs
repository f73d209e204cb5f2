/*
 * Builds, in print order, the text blocks that open the document for IBU, SBU and IBA products.
 * Each block is a BT_DruckInfo appended to m_variantenListe, with a table-of-contents entry
 * appended to m_inhaltsverzeichnis next to it. Fixed blocks are mixed with calls to the
 * AnhaengenBaustein helpers, which receive a product and the contents list by ref. Further blocks
 * are chosen by product checks (Schüler-BU, SGU, bAV). A glossary and general-information section,
 * built only with the EntwicklerSicht right, closes the list.
 */
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.Benutzerverwaltung.API;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {
        #region Hinweise
       /// <summary>
        /// Hinweise am Anfang bei Produkten IBU, SBU, IBA
        /// Anfang alle Textbausteine
        /// </summary>
        public void hinweisSeiteIBU_SBU_IBA()
        {
            // The opening notes block starts a new page and shows a numbered, visible contents
            // entry. It is the only block in this method that sets an elmevex file name.
            SYRIVO.Net.DM.Druck.BT_DruckInfo varInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT000D001"); // Hinweise IBU, SBU, IBA am Anfang
            varInfo.VariantenNrInReport = 1;
            varInfo.BausteinAufNeuerSeite = true;
            varInfo.Inhaltsverzeichnis = new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis();
            varInfo.Inhaltsverzeichnis.Inhalt = "Wichtige Hinweise";
            varInfo.Inhaltsverzeichnis.Nummer1 = 1;
            varInfo.Inhaltsverzeichnis.EintragAnzeigen = true;
            varInfo.ElmevexName = "BT_Leben_D.elmevex";
            // Each block in this method adds its contents entry to m_inhaltsverzeichnis just
            // before the block goes into m_variantenListe, so the two lists grow together. Hidden
            // entries (EintragAnzeigen false) still take a slot.
            m_inhaltsverzeichnis.Add(varInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(varInfo);

            // "D2 - Antrags- und Schlusserklärung bei Produkten IBU, SBU und IBA | Teilnehmer" 
            AnhaengenBausteinD2(_hvProd, ref m_inhaltsverzeichnis);

            //"D1 - Antrags- und Schlusserklärung bei Produkten IBU, SBU und IBA | Antragsteller"  
            AnhaengenBausteinD1(_hvProd, ref m_inhaltsverzeichnis);

            AnhaengenBausteinDBuz1(_hvProd, ref m_inhaltsverzeichnis);


            //"DZvs1(hv) Zusatznachricht Versorgungsfall HV-Person"  
            AnhaengenBausteinDZvs1(_hvProd, ref m_inhaltsverzeichnis);


            #region Umstellungsoption BU-Absicherung

            // Both checks must hold: the main product must report a Schüler-BU for PersonenListe,
            // and _elProdHv must be a BT_ArbeitskraftAbsicherung. The && skips the type test when
            // the first check is false.
            if (_hvProd.HatSchuelerBU(PersonenListe) && _elProdHv is BT_ArbeitskraftAbsicherung)
            {
                // Produces three blocks, B005D2.1a, B005D2.1b and B005D2.1c, in that order and all
                // with variant number 500.
                foreach (char chOpt in new char[] {'a', 'b', 'c'})
                {
                    varInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo(@"B005D2.1" + chOpt);
                    varInfo.VariantenNrInReport = 500;
                    varInfo.Inhaltsverzeichnis = new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis();
                    varInfo.Inhaltsverzeichnis.Inhalt = "Umstellungsoption auf Berufsunfähigkeitsabsicherung";

                    // Only part 'a' shows its contents entry, so the heading appears once for the
                    // three parts. Parts b and c still add hidden entries.
                    if (chOpt == 'a')
                    {
                        varInfo.Inhaltsverzeichnis.EintragAnzeigen = true;
                    }
                    else
                    {
                        varInfo.Inhaltsverzeichnis.EintragAnzeigen = false;
                    }

                    m_inhaltsverzeichnis.Add(varInfo.Inhaltsverzeichnis);
                    m_variantenListe.Add(varInfo);
                }
            }

            #endregion

            #region Grundunfähigkeit

            // For an SGU product, both Grundunfähigkeit (520) and Nachversicherung (525) are
            // added, in that order. For any other product, neither is added.
            if (_elProdHv.IstSgu())
            {
                // B005D1.1 Grundunfähigkeit
                //WENN(§PRODUKTTYP = "SGU") drucken; 
                //sonst  
                //weglassen

                varInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo(@"B005D1.1");
                varInfo.VariantenNrInReport = 520;
                varInfo.Inhaltsverzeichnis = new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis();
                varInfo.Inhaltsverzeichnis.Inhalt = "Grundunfähigkeit";
                varInfo.Inhaltsverzeichnis.EintragAnzeigen = true;
                m_inhaltsverzeichnis.Add(varInfo.Inhaltsverzeichnis);
                m_variantenListe.Add(varInfo);
            }
            #endregion

            #region Nachversicherung

            // This repeats the SGU check above, so Nachversicherung always follows
            // Grundunfähigkeit directly when present.
            if (_elProdHv.IstSgu())
            {
                // B005D3.1 Nachversicherung
                //WENN(§PRODUKTTYP = "SGU") drucken; 
                //sonst  
                //weglassen

                varInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo(@"B005D3.1");
                varInfo.VariantenNrInReport = 525;
                varInfo.Inhaltsverzeichnis = new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis();
                varInfo.Inhaltsverzeichnis.Inhalt = "Nachversicherung";
                varInfo.Inhaltsverzeichnis.EintragAnzeigen = true;
                m_inhaltsverzeichnis.Add(varInfo.Inhaltsverzeichnis);
                m_variantenListe.Add(varInfo);
            }
            #endregion

            //" DNES (WdE, BG, KSE, SBU, IBA) (Hauptversicherung)   " 
            AnhaengenBausteinDNESZ1(_hvProd, ref m_inhaltsverzeichnis);


            // Seite für NUR Steuer
            varInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo(@"BT000D002");
            // Variant number 5 is added after blocks numbered 500 to 525, so variant numbers do
            // not rise with list order. The same holds later, where 90550 is added before 90501.
            varInfo.VariantenNrInReport = 5;
            varInfo.Inhaltsverzeichnis = new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis();
            varInfo.Inhaltsverzeichnis.Inhalt = "Steuerrechtliche Hinweise";
            varInfo.Inhaltsverzeichnis.EintragAnzeigen = true;
            m_inhaltsverzeichnis.Add(varInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(varInfo);

            // D4, D5 and D6 receive _elProdHv, while the other helpers called in this method
            // receive _hvProd.
            AnhaengenBausteinD4(_elProdHv, ref m_inhaltsverzeichnis);

            // D5, 5.5 Besteuerung des Versorgungsbezugs bei Produkten IBU, SBU und
            //IBA |
            AnhaengenBausteinD5(_elProdHv, ref m_inhaltsverzeichnis);
            AnhaengenBausteinD6(_elProdHv, ref m_inhaltsverzeichnis);

            // 5.7 Bausteintext " Hinweis: Im Vergleich zur üblichen Form ergeben sich bei dieser Lösung folgende Änderungen in Bezug auf die BU-Versorgung"
            AnhaengenBausteinD7(_hvProd, ref m_inhaltsverzeichnis);
            // " 5.13 Besonderer Hinweis beim Versorgungsbezug  
            AnhaengenBausteinD13(_hvProd, ref m_inhaltsverzeichnis);

            #region Entwickler Glossar
            // ich brauche hier nur ein Rechte prüfung, ob ist der eingeloggte Person ist Entwickler oder nicht
            bool hatGlossarRecht = false;
            // The glossary and general-information blocks below are built only when
            // IstRechtVorhanden grants EntwicklerSicht. Without that right, the method ends after
            // the D13 helper call.
            if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                hatGlossarRecht = true;
            }
            if (hatGlossarRecht)
            {
                // Glossar
                varInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo(@"BT000E");
                // Like the opening block, the glossary starts a new page and carries a numbered,
                // visible contents entry.
                varInfo.VariantenNrInReport = 90000;
                varInfo.BausteinAufNeuerSeite = true;
                varInfo.Inhaltsverzeichnis = new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis();
                varInfo.Inhaltsverzeichnis.Inhalt = "Glossar";
                varInfo.Inhaltsverzeichnis.Nummer1 = 1;
                varInfo.Inhaltsverzeichnis.EintragAnzeigen = true;
                // Passes a text variable named welches to the glossary block.
                varInfo.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("welches", ""));

                m_inhaltsverzeichnis.Add(varInfo.Inhaltsverzeichnis);
                m_variantenListe.Add(varInfo);

                // Allgemeine Informationen zur Hauptversicherung
                varInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo(@"5_E1a");
                // Unlike the earlier blocks, no Inhaltsverzeichnis is assigned to varInfo here.
                // Its visible contents entry is a separate object added next. The following blocks
                // use the same pattern with hidden, empty entries.
                varInfo.VariantenNrInReport = 90500;
            
                m_inhaltsverzeichnis.Add(new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis() { Inhalt = "Allgemeine Informationen zur Hauptversicherung", EintragAnzeigen = true });

                // The two text variables are computed by helpers from the main product, with Z4
                // also using insuredPerson. They are attached before the block is added to the
                // list.
                varInfo.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT005_Z5",LiefereTextVariableBt005_Z5(this._hvProd) ));
                varInfo.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT005_Z4",LiefereTextVariableBt005_Z4(this._hvProd, this.insuredPerson)));
                m_variantenListe.Add(varInfo);
          
                // BT005_E1a_Z6
                if (!_hvProd.IstBav())
                {
                    // Only non-bAV products get the extra blocks 5_Z6, 5_Z8, 5_Z9 and 5_Z10. A bAV
                    // product yields 5_E1a, 5_E1b, 5_E1c, 5_E1d, 5_E1e. Any other product yields
                    // 5_E1a, 5_Z6, 5_E1b, 5_Z8, 5_E1c, 5_E1d, 5_Z9, 5_Z10, 5_E1e.
                    varInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo(@"5_Z6");
                    varInfo.VariantenNrInReport = 90550;
                    // The blocks after 5_E1a use the small spacing klein1, while 5_E1a leaves
                    // Abstand as constructed.
                    varInfo.Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.klein1;

                    m_inhaltsverzeichnis.Add(new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis() { Inhalt = "", EintragAnzeigen = false });
                    m_variantenListe.Add(varInfo); 
                } 

              
                // Hauptversicherung, vom Hauptversicherten abgeschlossen
                varInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo(@"5_E1b");
                varInfo.VariantenNrInReport = 90501;
                varInfo.Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.klein1;

                m_inhaltsverzeichnis.Add(new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis() { Inhalt = "", EintragAnzeigen = false });
                m_variantenListe.Add(varInfo);
                
                // This is the same bAV check as for 5_Z6. When it passes, 5_Z8 (90551) is placed
                // right after 5_E1b.
                if (!_hvProd.IstBav())
                {
                    //BT005_E1b_Z8
                    varInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo(@"5_Z8");
                    varInfo.VariantenNrInReport = 90551;
                    varInfo.Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.klein1;
                    
                    m_inhaltsverzeichnis.Add(new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis() { Inhalt = "", EintragAnzeigen = false });
                    m_variantenListe.Add(varInfo);
              
                }

                // Eintritt des Versicherungsfalls auf Todesfall
                varInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo(@"5_E1c");
                varInfo.VariantenNrInReport = 90502;
                varInfo.Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.klein1;
   
                m_inhaltsverzeichnis.Add(new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis() { Inhalt = "", EintragAnzeigen = false });
                m_variantenListe.Add(varInfo);

                //Todesfall wenn innerhalb einer vereinbarten Frist 
                varInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo(@"5_E1d");
                varInfo.VariantenNrInReport = 90503;
                varInfo.Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.klein1;
                
                m_inhaltsverzeichnis.Add(new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis() { Inhalt = "", EintragAnzeigen = false });
                m_variantenListe.Add(varInfo); 

                if (!_hvProd.IstBav())
                {
                
                // 5_Z9 and 5_Z10 share one bAV check and both come after 5_E1d. They are added
                // together or not at all.
                varInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo(@"5_Z9");
                // Variant number 90552 follows the 90551 of the 5_Z8 block.
                varInfo.VariantenNrInReport = 90552;
                varInfo.Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.klein1;
                
                m_inhaltsverzeichnis.Add(new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis() { Inhalt = "", EintragAnzeigen = false });
                m_variantenListe.Add(varInfo);
                    
                    varInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo(@"5_Z10");
                    varInfo.VariantenNrInReport = 90553;
                    varInfo.Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.klein1;
                    
                    m_inhaltsverzeichnis.Add(new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis() { Inhalt = "", EintragAnzeigen = false });
                    m_variantenListe.Add(varInfo);

                }

                //Eintritt des Versicherungsfalls auf Erwerbsunfähigkeit
                varInfo = new SYRIVO.Net.DM.Druck.BT_DruckInfo(@"5_E1e");
                varInfo.VariantenNrInReport = 90504;
                varInfo.Abstand = SYRIVO.Net.DM.Druck.BT_BausteinAbstand.klein1;
                // BT005_Z11 supplies the list of covered incapacity cases for 5_E1e: the long list
                // for non-bAV products, and only Erwerbsunfähigkeit for bAV products.
                if (!_hvProd.IstBav())
                {
                    varInfo.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT005_Z11", @"Erwerbsunfähigkeit sowie Dienstunfähigkeit, Schulunfähigkeit und Erwerbsausfall"));
                    }
                else
                {
                    varInfo.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT005_Z11", @"Erwerbsunfähigkeit"));
                    }

                // This hidden, empty entry keeps the contents list in step with the final block,
                // 5_E1e.
                m_inhaltsverzeichnis.Add(new SYRIVO.Net.DM.Druck.BT_Inhaltsverzeichnis() { Inhalt = "", EintragAnzeigen = false });
                m_variantenListe.Add(varInfo); 
            }
            #endregion

            }
        #endregion
    }
}
