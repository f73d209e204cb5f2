/*
 * Builds the print blocks and table-of-contents entries for several parts of a life-insurance
 * print document, chosen by what kind of product is being printed. Each method checks the product
 * and returns early when its block does not apply. Otherwise it creates one or more BT_DruckInfo
 * objects, each naming a report block and carrying its variant number in the report and, for some
 * blocks, template variables. Each block is appended to the shared m_variantenListe. Its
 * BT_Inhaltsverzeichnis entry goes either into the table-of-contents list passed by reference or
 * into the m_inhaltsverzeichnis field. Blocks and entries are appended in call order, so the order
 * of the Add calls is the order in which they are collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        /// <summary>
        /// Appends the D13 information blocks for company pension (bAV) products, choosing one of
        /// four block sets by product type: Liquidationsversicherung, Pensionszusage, a product
        /// that is neither Unterstuetzungskasse nor Pensionsfonds, or Unterstuetzungskasse. Each
        /// set opens with a block that starts on a new page and whose heading entry sets Nummer1 =
        /// 1, followed by blocks with Roman-numbered headings.
        /// </summary>
        public void AnhaengenBausteinD13(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            // Products that are not bAV get no D13 blocks; the list and m_variantenListe stay
            // untouched.
            if (!_prod.IstBav())
            {
                return;
            }

            // The branches are tested in order, so a product that is both Liquidationsversicherung
            // and Pensionszusage takes only this first branch. A Pensionsfonds product that is
            // neither of those matches no branch: it fails the third test and is not an
            // Unterstuetzungskasse, so nothing is appended.
            if (_prod.IstLiquidationsversicherung())
            {
                // First block of the Liquidationsversicherung set, variant 7150. It is forced onto
                // a new page, and its heading entry is the one marked with Nummer1 = 1.
                var info = new BT_DruckInfo("0_D13Lia") { VariantenNrInReport = 7150, BausteinAufNeuerSeite = true };
                _mInhaltsverzeichnis.Add(
                    (info.Inhaltsverzeichnis =
                     new BT_Inhaltsverzeichnis()
                         {
                             Inhalt = "Wichtige Informationen zur Liquidationsversicherung",
                             Nummer1 = 1,
                             EintragAnzeigen = true
                         }));

                // The same info object is assigned a second entry here. After this line
                // info.Inhaltsverzeichnis refers to the "I." entry, while both entries remain in
                // the list, so one block contributes two visible headings.
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "I. Informationen zur arbeitsrechtlichen Behandlung",
                            EintragAnzeigen = true
                        });
                // The block is registered only after both of its entries are in the list, so the
                // entries sit ahead of the next block's entries.
                m_variantenListe.Add(info);

                // Second block, variant 7151, with headings II and III. As with the first block,
                // the object keeps only the last-assigned entry.
                info = new BT_DruckInfo("0_D13Lib") { VariantenNrInReport = 7151 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "II. Informationen zur steuerlichen und sozialversicherungsrechtlichen Behandlung",
                            EintragAnzeigen = true
                        });
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                    {
                        Inhalt = "III. Berechnung der zu übernehmenden Leistung",
                        EintragAnzeigen = true
                    });
                m_variantenListe.Add(info);

                // Third block, variant 7152, with headings IV and V. This completes the five
                // Roman-numbered sections of the Liquidationsversicherung set.
                info = new BT_DruckInfo("0_D13Lic") { VariantenNrInReport = 7152 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                    {
                        Inhalt = "IV. Wie funktioniert die Übertragung?",
                        EintragAnzeigen = true
                    });
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                    {
                        Inhalt = "V. Service und Gebühren",
                        EintragAnzeigen = true
                    });
                m_variantenListe.Add(info);
            }
            else if (_prod.IstPensionszusage())
            {
                // Wichtige Informationen zur betrieblichen Altersversorgung
                var info = new BT_DruckInfo("0_D13.2")
                               {
                                   VariantenNrInReport = 7100,
                                   BausteinAufNeuerSeite = true
                               };
                _mInhaltsverzeichnis.Add(
                    (info.Inhaltsverzeichnis =
                     new BT_Inhaltsverzeichnis()
                         {
                             Inhalt = "Wichtige Informationen zur betrieblichen Altersversorgung",
                             Nummer1 = 1,
                             EintragAnzeigen = true
                         }));
                m_variantenListe.Add(info);

                // Arbeitsrechtliche Informationen
                info = new BT_DruckInfo("0_D13PZa") { VariantenNrInReport = 7140 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "I. Arbeitsrechtliche Informationen",
                            EintragAnzeigen = true
                        });
                m_variantenListe.Add(info);

                // Informationen zum Rückdeckungsversicherungs- und Versorgungsvertrag
                info = new BT_DruckInfo("0_D13PZb") { VariantenNrInReport = 7141 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "II. Informationen zum Rückdeckungsversicherungs- und Versorgungsvertrag",
                            EintragAnzeigen = true
                        });
                m_variantenListe.Add(info);

                // Informationen zur steuerlichen Behandlung der bAV
                info = new BT_DruckInfo("0_D13PZc") { VariantenNrInReport = 7142 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "III. Informationen zur steuerlichen Behandlung der bAV",
                            EintragAnzeigen = true
                        });
                m_variantenListe.Add(info);

                // Informationen zur sozialversicherung. Behandlung der bAV
                info = new BT_DruckInfo("0_D13PZd") { VariantenNrInReport = 7143 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "IV. Informationen zur sozialversicherungsrechtlichen Behandlung der bAV",
                            EintragAnzeigen = true
                        });
                m_variantenListe.Add(info);
            }
            else if (!_prod.IstUnterstuetzungskasse() && !_prod.IstPensionsfonds())
            {
                // Wichtige Informationen zur betrieblichen Altersversorgung
                var info = new BT_DruckInfo("0_D13.2")
                               {
                                   VariantenNrInReport = 7100,
                                   BausteinAufNeuerSeite = true
                               };
                // Set for a bAV product that is neither Unterstuetzungskasse nor Pensionsfonds. It
                // uses the same opening block 0_D13.2 and then seven DV blocks, variants 7101 to
                // 7107.
                _mInhaltsverzeichnis.Add(
                    (info.Inhaltsverzeichnis =
                     new BT_Inhaltsverzeichnis()
                         {
                             Inhalt = "Wichtige Informationen zur betrieblichen Altersversorgung",
                             Nummer1 = 1,
                             EintragAnzeigen = true
                         }));
                m_variantenListe.Add(info);

                // Arbeitsrechtliche Informationen
                info = new BT_DruckInfo("0_D13DVa") { VariantenNrInReport = 7101 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "I. Arbeitsrechtliche Informationen",
                            EintragAnzeigen = true
                        });
                m_variantenListe.Add(info);

                // 0_D13DVb
                info = new BT_DruckInfo("0_D13DVb") { VariantenNrInReport = 7102 };
                // This block gets a table-of-contents entry with EintragAnzeigen = false and no
                // Inhalt. It still occupies a slot in the list but shows no heading, so its text
                // continues under section I. The same pattern is used for DVd and DVf.
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(info);

                // Informationen zum Versicherungs- und Versorgungsvertrag
                info = new BT_DruckInfo("0_D13DVc") { VariantenNrInReport = 7103 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "II. Informationen zum Versicherungs- und Versorgungsvertrag",
                            EintragAnzeigen = true
                        });
                m_variantenListe.Add(info);

                // 0_D13DVd
                info = new BT_DruckInfo("0_D13DVd") { VariantenNrInReport = 7104 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(info);

                // Informationen zur steuerlichen Behandlung der bAV
                info = new BT_DruckInfo("0_D13DVe") { VariantenNrInReport = 7105 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "III. Informationen zur steuerlichen Behandlung der bAV",
                            EintragAnzeigen = true
                        });
                m_variantenListe.Add(info);

                // 0_D13DVf
                info = new BT_DruckInfo("0_D13DVf") { VariantenNrInReport = 7106 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(info);

                // Informationen zur sozialversicherung. Behandlung der bAV
                info = new BT_DruckInfo("0_D13DVg") { VariantenNrInReport = 7107 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "IV. Informationen zur sozialversicherungsrechtlichen Behandlung der bAV",
                            EintragAnzeigen = true
                        });
                m_variantenListe.Add(info);
            }
            else if (_prod.IstUnterstuetzungskasse())
            {
                // Wichtige Informationen zur betrieblichen Altersversorgung
                var info = new BT_DruckInfo("0_D13.2")
                               {
                                   VariantenNrInReport = 7100,
                                   BausteinAufNeuerSeite = true
                               };
                _mInhaltsverzeichnis.Add(
                    (info.Inhaltsverzeichnis =
                     new BT_Inhaltsverzeichnis()
                         {
                             Inhalt = "Wichtige Informationen zur betrieblichen Altersversorgung",
                             Nummer1 = 1,
                             EintragAnzeigen = true
                         }));
                m_variantenListe.Add(info);

                // Arbeitsrechtliche Informationen
                info = new BT_DruckInfo("0_D13UKa") { VariantenNrInReport = 7120 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "I. Arbeitsrechtliche Informationen",
                            EintragAnzeigen = true
                        });
                m_variantenListe.Add(info);

                // 0_D13UKb
                info = new BT_DruckInfo("0_D13UKb") { VariantenNrInReport = 7121 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { EintragAnzeigen = false });
                m_variantenListe.Add(info);

                // Informationen zum Versicherungs- und Versorgungsvertrag
                info = new BT_DruckInfo("0_D13UKc") { VariantenNrInReport = 7122 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "II. Informationen zum Versicherungs- und Versorgungsvertrag",
                            EintragAnzeigen = true
                        });
                m_variantenListe.Add(info);

                // Informationen zur steuerichen Behandlung der bAV
                info = new BT_DruckInfo("0_D13UKd") { VariantenNrInReport = 7123 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "III. Informationen zur steuerlichen Behandlung der bAV",
                            EintragAnzeigen = true
                        });
                m_variantenListe.Add(info);

                // Informationen zur sozialversicherung. Behandlung der bAV
                info = new BT_DruckInfo("0_D13UKe") { VariantenNrInReport = 7124 };
                _mInhaltsverzeichnis.Add(
                    info.Inhaltsverzeichnis =
                    new BT_Inhaltsverzeichnis()
                        {
                            Inhalt = "IV. Informationen zur sozialversicherungsrechtlichen Behandlung der bAV",
                            EintragAnzeigen = true
                        });
                m_variantenListe.Add(info);
            }
        }

        /// <summary>
        /// Anhängen der Bausteine zur Zusatzversicherung, sofern Zusatzversicherungen vorhanden sind
        /// </summary>
        /// <param name="_prod">das Produkt das ausgewertet werden soll</param>
        /// <param name="_mInhaltsverzeichnis">Referenz auf das Inhaltverzeichnis</param>
        public void AnhaengenBausteinE2(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            // No additional insurances means no E2 blocks at all; the check is on the count of the
            // list returned by GetZusatzVersicherungen.
            if (_prod.GetZusatzVersicherungen().Count <=
                0)
            {
                return;
            }

            // Lead block of the additional-insurance section, variant 90000, on a new page with a
            // visible heading. Unlike the D13 blocks, its entry is set in the initializer and only
            // added to a list afterwards.
            var varInfo = new BT_DruckInfo("BT000E")
                              {
                                  VariantenNrInReport = 90000,
                                  BausteinAufNeuerSeite = true,
                                  Inhaltsverzeichnis =
                                      new BT_Inhaltsverzeichnis
                                          {
                                              Inhalt = "Allgemeine Informationen zur Zusatzversicherung",
                                              EintragAnzeigen = true
                                          }
                              };
            // Template variable "welches" carries the text "Zusatzversicherungen" into the report
            // block.
            varInfo.VariablenListe.Add(new BT_DruckVarWert("welches", "Zusatzversicherungen"));
            // Entries in this method go into the m_inhaltsverzeichnis field rather than the list
            // passed as _mInhaltsverzeichnis, so the caller's list receives nothing from E2.
            m_inhaltsverzeichnis.Add(varInfo.Inhaltsverzeichnis);
            m_variantenListe.Add(varInfo);

            // Two follow-on blocks, variants 90005 and 90006, each with a hidden table-of-contents
            // entry, so the section shows only the one heading set above.
            varInfo = new BT_DruckInfo("E.ZVS1.1a")
                          {
                              VariantenNrInReport = 90005
                          };
            m_inhaltsverzeichnis.Add(
                (varInfo.Inhaltsverzeichnis =
                 new BT_Inhaltsverzeichnis()
                     {
                         EintragAnzeigen = false
                     }));
            m_variantenListe.Add(varInfo);

            varInfo = new BT_DruckInfo("E.ZVS1.1b")
                          {
                              VariantenNrInReport = 90006
                          };
            m_inhaltsverzeichnis.Add(
                (varInfo.Inhaltsverzeichnis =
                 new BT_Inhaltsverzeichnis()
                     {
                         EintragAnzeigen = false
                     }));
            m_variantenListe.Add(varInfo);
        }

        /// <summary>
        /// Anhängen des Bausteins zur Aufschubzeit der Pflegeabsicherung
        /// </summary>
        /// <param name="_prod">das Produkt das ausgewertet werden soll</param>
        /// <param name="_mInhaltsverzeichnis"></param>
        private void LiefereBausteinZuVariable_BT000_Z24(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis, char _elmevex)
        {
            #region pruefe_aufschubdauer

            // The cast yields null unless the main insurance is a BT_PflegeAbsicherung, which
            // makes the following check skip the block for any other product.
            var pflegeAbsicherung = _prod.GetHauptVersicherung() as BT_PflegeAbsicherung;

            // The block is produced only for a care-insurance main insurance whose deferral period
            // is positive. A missing Aufschubzeit or a zero duration adds nothing.
            if (pflegeAbsicherung != null &&
                pflegeAbsicherung.Aufschubzeit != null &&
                pflegeAbsicherung.Aufschubzeit.GetDauerInMonaten() > 0)
            {
                BT_DruckInfo varInfo = null;
                // The character argument selects the report variant of the same block: 'A' gives
                // variant 80, any other value gives variant 1506. Name and spacing are the same in
                // both cases.
                if (_elmevex == 'A')
                {
                    varInfo = new BT_DruckInfo("BT000_Z24")
                    {
                        VariantenNrInReport = 80,
                        Abstand = BT_BausteinAbstand.EineZeile
                    };
                }
                else
                {
                    varInfo = new BT_DruckInfo("BT000_Z24")
                    {
                        VariantenNrInReport = 1506,
                        Abstand = BT_BausteinAbstand.EineZeile
                    };
                }
             

                // Integer division turns months into whole years, dropping the remainder. For
                // example, 30 months gives 2, and 11 months gives 0 even though the block is still
                // emitted.
                int? jahreAufschubzeit = pflegeAbsicherung.Aufschubzeit.GetDauerInMonaten() /
                                           12;
                varInfo.VariablenListe.Add(new BT_DruckVarWert("ADauer", jahreAufschubzeit.ToString()));

                // PflegeRenteAufschubdauerEnde is called once for the test and again for the
                // value. The date is written in parentheses in dd.MM.yyyy form.
                if (PflegeRenteAufschubdauerEnde(_prod) != null)
                {
                    varInfo.VariablenListe.Add(new BT_DruckVarWert("EndeDatumADauer", 
                        "(" + ( PflegeRenteAufschubdauerEnde(_prod)).Value.
                                        ToString("dd.MM.yyyy") + ")"));
                }
                else
                {
                    // When no end date can be determined, the literal text ">Fehler<" is put into
                    // the variable, so the block still prints and shows that marker.
                    varInfo.VariablenListe.Add(new BT_DruckVarWert("EndeDatumADauer", ">Fehler<"));
                }


                // Only this method checks the list for null. Here a null list only skips the
                // hidden entry, and the block is still added to m_variantenListe.
                if (_mInhaltsverzeichnis != null)
                {
                    _mInhaltsverzeichnis.Add((varInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        EintragAnzeigen = false
                    }));
                }
                m_variantenListe.Add(varInfo);
            }

            #endregion
        }

        /// <summary>
        /// Appends the BT000_Z25 block (variant 1507) for a care-insurance main insurance with a
        /// positive deferral period. It uses the same condition as the Z24 method but sets no
        /// variables.
        /// </summary>
        private void LiefereBausteinZuVariable_BT000_Z25(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            #region pruefe_aufschubdauer

            // Any main insurance that is not a BT_PflegeAbsicherung gives null here, and the block
            // is skipped.
            var pflegeAbsicherung = _prod.GetHauptVersicherung() as BT_PflegeAbsicherung;

           if (pflegeAbsicherung != null &&
                pflegeAbsicherung.Aufschubzeit != null &&
                pflegeAbsicherung.Aufschubzeit.GetDauerInMonaten() > 0)
            {
                var varInfo = new BT_DruckInfo("BT000_Z25")
                {
                    VariantenNrInReport = 1507,
                    Abstand = BT_BausteinAbstand.EineZeile
                };
                // The hidden entry keeps the block's slot in the table of contents without a
                // heading. Unlike in Z24, the list is dereferenced without a null check.
                _mInhaltsverzeichnis.Add(
                    (varInfo.Inhaltsverzeichnis =
                     new BT_Inhaltsverzeichnis()
                         {
                             EintragAnzeigen=false             
                         }));
                m_variantenListe.Add(varInfo);
            }

            #endregion
        }

        /// <summary>
        /// Appends block 0_B1a.2 (variant 5000), which shows the sum of gross premiums. It is
        /// skipped for NES products.
        /// </summary>
        private void AnhaengenBausteinBT000_B1a(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            // NES products get neither the block nor a table-of-contents entry.
            if (_prod.IstNES())
            {
                return;
            }

            {
                var varInfo = new BT_DruckInfo("0_B1a.2")
                                  {
                                      VariantenNrInReport = 5000,
                                      Abstand = BT_BausteinAbstand.EineZeile
                                  };
                // SumBtrg is the sum of gross premiums formatted with "N2": two decimals plus
                // group separators, in the current culture. For example, 12345.6 prints as
                // 12.345,60 under a German culture.
                varInfo.VariablenListe.Add(
                    new BT_DruckVarWert(
                        "SumBtrg",
                        _prod.GetVersicherungssummeOderLeistungWert(
                            BT_EnumVersicherungssummeOderLeistungErweitert.SummeDerBruttobeitraege).ToString(
                                "N2")));
                // A hidden entry is added so the block has a slot in the list without its own
                // heading.
                _mInhaltsverzeichnis.Add((varInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    EintragAnzeigen = false
                }));
                m_variantenListe.Add(varInfo);
            }
        }
    }
}
