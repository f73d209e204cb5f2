/*
 * Builds the ordered list of print blocks for the important-notes section of a life-insurance
 * document. Each BT_DruckInfo is appended to m_variantenListe, and most of them also append their
 * table-of-contents entry to m_inhaltsverzeichnis. The list order follows the order of the code.
 * Some blocks are built inline, while the AnhaengenBausteinD* helpers receive the same contents
 * list by ref. Fund-linked products get extra blocks numbered 800 to 825. Products that are not
 * pure risk life insurance get a grouped tax block, closed by one of three column blocks.
 */
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Leben;

namespace SYRIVO.Net.BL.LebenDruck
{
	public partial class BT_LebenDruck : BL.LebenBasis.BT_LebenBasis
	{
        /// <summary>
        /// Only appends to the shared lists and never clears or checks them, so calling it twice
        /// adds every block again.
        /// </summary>
        public void hinweisSeiteVwlTarife()
        {
            // Runs before any block is built; its return value, if any, is discarded, so any
            // effect it has comes through shared state.
            TarifEndung(_elProdHv, 2);
            // Opens the section on a new page and is the only block here that sets a layout file
            // name and Nummer1 on its contents entry.
            var variante = new BT_DruckInfo("BT000D001") //Wichtige Hinweise 
              {
                  VariantenNrInReport = 1,
                  BausteinAufNeuerSeite = true,
                  Inhaltsverzeichnis =
                  new BT_Inhaltsverzeichnis
                  {
                      Inhalt = "Wichtige Hinweise",
                      Nummer1 = 1,
                      EintragAnzeigen = true
                  },
                  ElmevexName = "BT_Leben_D.elmevex"
              };
            // Contents entry and print block are added in the same order each time, keeping both
            // lists aligned for inline blocks.
            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis);
            m_variantenListe.Add(variante);

            // Unlike most helpers below, this one is given _hvProd rather than _elProdHv.
            AnhaengenBausteinD2(_hvProd, ref m_inhaltsverzeichnis);




            // The same fund test is repeated at each fund-only block; blocks 800 and 810 land
            // before the tax notes, while 815 to 825 come after the D8 helper.
            if (_elProdHv.IstFondsgebunden())
            {
                variante = new BT_DruckInfo("BT008D1.1") //Todesfallleistungen. Fonds:
                {
                    VariantenNrInReport = 800,
                    BausteinAufNeuerSeite = false,
                    Abstand = BT_BausteinAbstand.Tief,
                    Inhaltsverzeichnis =
                        new BT_Inhaltsverzeichnis
                        {
                            Inhalt = "Todesfallleistungen",
                            EintragAnzeigen = true
                        }
                };
                m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis);
                m_variantenListe.Add(variante);
            }

            if (_elProdHv.IstFondsgebunden())
            {
                variante = new BT_DruckInfo("BT008D3.1")
                {
                    VariantenNrInReport = 810,
                    BausteinAufNeuerSeite = false,
                    Abstand = BT_BausteinAbstand.Tief,
                    Inhaltsverzeichnis =
                        new BT_Inhaltsverzeichnis
                        {
                            Inhalt = "Flexible Ablaufphase",
                            EintragAnzeigen = true
                        }
                };
                m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis);
                m_variantenListe.Add(variante);
            }

            // Sets no page break or spacing, unlike the fund blocks; its group flags are only set
            // for non-risk products.
            variante = new BT_DruckInfo("BT000D002") //Steuerrechtliche Hinweise
            {
                VariantenNrInReport = 5,
                Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                {
                    Inhalt = "Steuerrechtliche Hinweise",
                    EintragAnzeigen = true
                },

            };
            // For non-risk products the tax block opens a group that exactly one column block
            // below closes with LetzterBausteinInGruppe.
            if (!_hvProd.IstRisikoLebensversicherung())
            {
                variante.ErsterBausteinInGruppe = true;
                variante.AnGruppeAnhaengen = true;
            }

            m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis);
            m_variantenListe.Add(variante);

            if (!_hvProd.IstRisikoLebensversicherung())
            {
                // Comparing with true sends any value other than exactly true to the Spalte E
                // block.
                if (_hvProd.Ergebnis.MinTodesfallschutzErfuellt == true)
                {
                    // Either condition picks the additional-page variant; for example, a term of
                    // 15 years with end age 60 picks D6.4 because 60 < 62, while 20 years with end
                    // age 65 picks D6.1.
                    if (_elProdHv.DauerInJahren() < 12 || _elProdHv.Endalter < 62)
                    {
                        // The column blocks add no contents entry and share report number 405 (406
                        // for Spalte E), so only one of them is ever added per call.
                        variante = new BT_DruckInfo("BT004D6.4") //Spalte D, Zusatzseite
                        {
                            VariantenNrInReport =
                                405,
                            Abstand = BT_BausteinAbstand.Standard,
                            AnGruppeAnhaengen = true,
                            LetzterBausteinInGruppe = true
                        };
                        m_variantenListe.Add(variante);
                    }
                    else
                    {
                        //Spalte D
                        variante = new BT_DruckInfo("BT004D6.1")
                        {
                            VariantenNrInReport = 405,
                            Abstand = BT_BausteinAbstand.Standard,
                            AnGruppeAnhaengen = true,
                            LetzterBausteinInGruppe = true
                        };
                        m_variantenListe.Add(variante);
                    }
                }
                else
                {
                    //Spalte E
                    variante = new BT_DruckInfo("BT004D6.2")
                    {
                        VariantenNrInReport = 406,
                        Abstand = BT_BausteinAbstand.Standard,
                        AnGruppeAnhaengen = true,
                        LetzterBausteinInGruppe = true
                    };

                    m_variantenListe.Add(variante);
                }
            }

            // Helper order fixes where their blocks appear; D4, D5, D6, D9 and D10 receive
            // _elProdHv, while D8 and D7 receive _hvProd.
            AnhaengenBausteinD4(_elProdHv, ref m_inhaltsverzeichnis);

            AnhaengenBausteinD5(_elProdHv, ref m_inhaltsverzeichnis);

            AnhaengenBausteinD6(_elProdHv, ref m_inhaltsverzeichnis);

            AnhaengenBausteinD9(_elProdHv, ref m_inhaltsverzeichnis);

            AnhaengenBausteinD10(_elProdHv, ref m_inhaltsverzeichnis);

            AnhaengenBausteinD8(_hvProd, ref m_inhaltsverzeichnis);

            if (_elProdHv.IstFondsgebunden())
            {
                // Report numbers 815, 820 and 825 stay ascending with the order in which these
                // three fund blocks are added.
                variante = new BT_DruckInfo("BT008D4.1")
                    //Entnahme oder Teilauszahlung von Fondsguthaben
                {
                    VariantenNrInReport = 815,
                    BausteinAufNeuerSeite = false,
                    Abstand = BT_BausteinAbstand.Tief,
                    Inhaltsverzeichnis =
                        new BT_Inhaltsverzeichnis
                        {
                            Inhalt = "Entnahme von Anteilen",
                            EintragAnzeigen = true
                        }
                };
                m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis);
                m_variantenListe.Add(variante);
            }

            if (_elProdHv.IstFondsgebunden())
            {
                variante = new BT_DruckInfo("BT008D5.1") //Rentenwahlrecht
                {
                    VariantenNrInReport = 820,
                    BausteinAufNeuerSeite = false,
                    Abstand = BT_BausteinAbstand.Tief,
                    Inhaltsverzeichnis =
                        new BT_Inhaltsverzeichnis
                        {
                            Inhalt = "Rentenwahlrecht",
                            EintragAnzeigen = true
                        }
                };
                m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis);
                m_variantenListe.Add(variante);
            }

            if (_elProdHv.IstFondsgebunden())
            {
                variante = new BT_DruckInfo("BT008D6.1")
                    //Erhöhungsoption wahrnehmen
                {
                    VariantenNrInReport = 825,
                    BausteinAufNeuerSeite = false,
                    Abstand = BT_BausteinAbstand.Tief,
                    Inhaltsverzeichnis =
                        new BT_Inhaltsverzeichnis
                        {
                            Inhalt = "Erhöhungsoption",
                            EintragAnzeigen = true
                        }
                };
                m_inhaltsverzeichnis.Add(variante.Inhaltsverzeichnis);
                m_variantenListe.Add(variante);
            }

            // Added last, after all fund blocks, so its blocks close the section.
            AnhaengenBausteinD7(_hvProd, ref m_inhaltsverzeichnis);
        }
	}
}
