/*
 * Builds, for one product, the print blocks that show how an annuity develops year by year, and
 * appends them to the shared lists m_variantenListe and m_inhaltsverzeichnis, where other Baustein
 * methods of the class also write. It first resets the surplus data, takes the main insurance
 * element and the person whose ages label the rows, and returns early for a Vorteilsrente. It then
 * formats two accumulation interest rates once as text, so every branch can reuse them. A
 * first-match chain of tariff tests picks exactly one layout, one chain for elements that are not
 * immediate annuities and a shorter one for immediate annuities. Each layout has the same shape: a
 * group with a visible table-of-contents entry, optional helper Baustein calls, a table header,
 * and a table body with one nested row per year, linked to the header through TabellenKopf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SYRIVO.Net.BL.LebenDruck
{
    using SYRIVO.Net.BL.VersorgungBasis;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Bipro;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.BL.Basis;
    using SteuerRechner;


    /// <summary>
	/// Bausteinklasse für den SYRIVO-Druck
	/// </summary>
	public partial class BT_LebenDruck : BT_LebenBasis
	{
		#region Business-Logik - public Methoden

		//-------------------------------------------------------------------------
		/// <summary>
		/// Baustein-Methode erstellt den LB-Teil (Beitragsrente) im Block Sofortbeginnende Rentenversicherung
		/// </summary>
		/// <param name="_prod">Produkt</param>
		public void AnhaengenBaustein_BT003_B1(BT_Produkt _prod)
		{
			// Both surplus resets run before any value in this method is computed, so every figure
			// appended below is taken after the reset for this product. They also run for a
			// Vorteilsrente, which returns further down without appending anything.
			this.ResetUeberschuesse(_prod);
			// Resets the top-up (Zuzahlung) surplus data the same way, just after the regular
			// surplus data.
			this.ResetUeberschuesseZuzahlung(_prod);

            // The main insurance element decides everything that follows: the tariff tests that
            // pick the layout, the tariff ending, and the duration arithmetic for Rechenzeitraum.
            BT_Elementarprodukt _elem = _prod.GetHauptVersicherung();
            // The person passed to VerlaufswerteNachRB and DatumRenteImRentenbezug in the branches
            // for elements that are not immediate annuities, so it sets both the number of table
            // rows and the year/age column.
            BT_Person _hvProd = _prod.GetVersichertePersonHV(this.PartnerListe);

            // When tariff ending position 1 is 6 and IstBieneMaja holds, the co-insured person
            // replaces the insured one. For example, ending 6 with IstBieneMaja true takes the
            // person from GetMitVersichertePersonHV. Ending 4 keeps the person from
            // GetVersichertePersonHV.
            if (this.TarifEndung(_elem, 1) == 6 && _elem.IstBieneMaja())
            {
                _hvProd = _prod.GetMitVersichertePersonHV(this.PartnerListe);
            }

            int? intTarifEndung = TarifEndung(_elem, 1);


			// A Vorteilsrente gets no block from this method: nothing is added to m_variantenListe
			// or m_inhaltsverzeichnis.
			if (_elem.IstVorteilsRente())
			{
				return;
			}

            #region Berechnungen

            //Ansammlungszinssatz VRB
            System.Text.StringBuilder sb_VRBZins = new System.Text.StringBuilder();
            // When Ansammlungszins(false) has a value, it is formatted with "N2": two decimals and
            // group separators of the current culture, so 2.5 becomes "2.50" in an English culture
            // and "2,50" in a German one. Otherwise the text "<nicht gegeben>" is used. This text
            // is printed only as Zins_VRB in the InvestBonus branch.
            if (Ansammlungszins(false) != null)
            {
                if (Ansammlungszins(false) != null)
                {
                    // Ansammlungszins(false) is called once more here to read the value, so it is
                    // evaluated several times per run.
                    sb_VRBZins.Append(Ansammlungszins(false).Value.ToString("N2"));
                }
                else
                {
                    sb_VRBZins.Append("<nicht gegeben>");
                }
            }
            else
            {
                sb_VRBZins.Append("<nicht gegeben>");
            }

            //Ansammlungszinssatz NRB
            System.Text.StringBuilder sb_NRBZins = new System.Text.StringBuilder();
            // Same formatting for AnsammlungszinsTeildyn(false). The result feeds GesZins in many
            // branches with " %" appended, and Zins_NRB without it. With no value, GesZins
            // therefore prints "<nicht gegeben> %".
            if (AnsammlungszinsTeildyn(false) != null)
            {
                if (AnsammlungszinsTeildyn(false) != null)
                {
                    // Two-decimal text of the teildyn rate; 1.75 yields "1.75" in an English
                    // culture.
                    sb_NRBZins.Append(AnsammlungszinsTeildyn(false).Value.ToString("N2"));
                }
                else
                {
                    sb_NRBZins.Append("<nicht gegeben>");
                }
            }
            else
            {
                sb_NRBZins.Append("<nicht gegeben>");
            }

            #endregion


           

            #region Nach Rentenbeginn

            //leere Versionen
            BT_DruckInfoGruppen DruckInfoGruppen = null;
            // DruckInfoTmp holds the table header while the body is being built, so that the body
            // can point back to it through TabellenKopf.
            BT_DruckInfo DruckInfo = null, DruckInfoTmp = null;
            // VariablenListe is a scratch variable. Each block gets a fresh list, so a list
            // already attached to an earlier block is not changed when the variable is reassigned.
            List<BT_DruckVarWert> VariablenListe = null;
            #region Tabelle Vorab
            //Tarifrechenzeitraum ist DauerInJahren - Abrufphase
            int Rechenzeitraum = (_elem.DauerInJahren() ?? 0) - (_elem.GetAbrufphaseJahre() ?? 0);
            #endregion

            // Rechenzeitraum, computed just above, is the element's duration minus the call-off
            // phase, with a missing value counted as 0. For example, 30 years with a 5-year phase
            // gives 25, and a missing phase gives 30. The else-if chain below is first-match:
            // where the conditions of two branches both hold, the earlier branch wins. An element
            // that matches none of them gets no block at all in this path.
            if (!_elem.IstSofortbeginnendeRente())
            {
                if (_elem.IstDaxRente() && _elem.IstTeildynamischeBonusrente_I())
                {
                    #region Blöcke
                    #region Sofortbeginnende / Aufgeschobene Rentenversicherung, Tarife BT0, BT1, I-Block
                    // Opening group of this layout. The variant number selects the report variant
                    // and BausteinAufNeuerSeite starts it on a new page.
                    DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.20a")
                    {
                        VariantenNrInReport = 670,
                        BausteinAufNeuerSeite = true,   
                    };

                    //Besonders in Block 2 sollte dies zuerst gedruckt werden, da sonst die Variabel PlusText nicht gefunden wird
                    DruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(_elem)));

                    // Marks the group element "BlockUnten" with the delete-line instruction (1,
                    // 1). The trailing group further down marks the same element name with (0, 1)
                    // instead.
                    var infoBlockUnten = new BT_DruckInfoErweitert("BlockUnten") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                    infoBlockUnten.AddDeleteZeile(1, 1);
                    DruckInfoGruppen.AddGruppeelemente(infoBlockUnten);

                    // When PlusText returns an empty or whitespace-only text, the heading element
                    // "BlockUeb" also gets the (1, 1) delete-line instruction. PlusText is
                    // evaluated again here rather than reusing the value already stored under
                    // BT000_Z7.
                    if (String.IsNullOrWhiteSpace(PlusText(_elem)))
                    {
                        var infoBlockUeberschrift = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                        infoBlockUeberschrift.AddDeleteZeile(1, 1);
                        DruckInfoGruppen.AddGruppeelemente(infoBlockUeberschrift);

                    }

                    // This is the only table-of-contents entry of the branch with EintragAnzeigen
                    // true. Every later block adds an entry with EintragAnzeigen false.
                    DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                    // The group goes into m_variantenListe before the helper calls. The entries
                    // those calls append therefore land after it.
                    m_variantenListe.Add(DruckInfoGruppen);

                    // The B1a blocks are appended first, then the B1d blocks, both between the
                    // opening group and the trailing group.
                    this.AnhaengenBausteinBT003_B1a(_prod);
                    this.AnhaengenBausteinBT003_B1d(_prod);

                    //GesamtZinsinformation am Ende und Block 3a etc.
                    BT_DruckInfoGruppen Block3a = new BT_DruckInfoGruppen("3_B1.20a") { VariantenNrInReport = 670, Abstand = BT_BausteinAbstand.ZeilePostDelete };
                    // The trailing group reuses the opening group's key and variant number with
                    // Abstand ZeilePostDelete. It carries GesZins, the teildyn rate text plus "
                    // %", for example "1.75 %".
                    Block3a.VariablenListe.Add(new BT_DruckVarWert("GesZins", sb_NRBZins + " %"));
                    var block3aBlockUnten = new BT_DruckInfoErweitert("BlockUnten") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                    // For the repeated group, "BlockUnten" gets (0, 1), unlike the (1, 1) used in
                    // the opening group.
                    block3aBlockUnten.AddDeleteZeile(0, 1);
                    Block3a.AddGruppeelemente(block3aBlockUnten);
                    // "BlockUeb" is flagged with DeleteObj in the repeated group, while the
                    // opening group only marks it with delete lines when PlusText is blank.
                    var infoBlockUeberschrift2 = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost, DeleteObj = true };
                    Block3a.AddGruppeelemente(infoBlockUeberschrift2);
                    // The assignment expression returns the new entry, so the group and
                    // m_inhaltsverzeichnis hold the same hidden entry object.
                    m_inhaltsverzeichnis.Add(Block3a.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(Block3a);

                    //Tabelle
                    DruckInfo = new BT_DruckInfo("3_B1.20b") { VariantenNrInReport = 671 };
                    // Header values: TagMonat from the first year (index 0), GesWert as the lump
                    // sum for the current scenario over Rechenzeitraum years, and one total rate
                    // after retirement start for each of the three scenarios.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("TagMonat", this.TagMonatRenteRenteImRentenbezug(_prod, 0)),
                    new BT_DruckVarWert("GesWert",
                        this.GesamteKapitalabfindungOhneBwr(_prod, this.GetSzenario(), Rechenzeitraum)),
                    new BT_DruckVarWert("GesZinsNR_Z1", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("GesZinsNR_Z2", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("GesZinsNR_Z3", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario3_3))
                };
                    // The header keeps this list object. The next assignment to VariablenListe
                    // creates a new list and does not touch this one.
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Chart-Template
                    DruckInfoTmp = DruckInfo;
                    // The table body starts with its own empty list, because rows are added to
                    // DruckInfo.VariablenListe in the loop. ZusatzInfo Tabelle and Abstand
                    // ZeilePostDelete set its layout.
                    DruckInfo = new BT_DruckInfo("3_B1.20c") { VariantenNrInReport = 672, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                    // VerlaufswerteNachRB sits in the loop condition, so it is evaluated again
                    // before every iteration. When it returns 0, the body is still appended, with
                    // no rows.
                    for (int i = 0; i < VerlaufswerteNachRB(_prod, _hvProd); i++)
                    {
                        // One row per year i. The three Rente_Z values follow scenarios 1_1, 2_2
                        // and 3_3, while Rente_Sum always uses scenario 2_2.
                        VariablenListe = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("JahrAlter", DatumRenteImRentenbezug(_prod, i, _hvProd)),
                        new BT_DruckVarWert("GarRente",this.GarantierteRenteImRentenbezug(_prod, i)),
                        new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
                        new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
                        new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
                        new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
                    };
                        // Each row is a nested variable named by its index. Three years give
                        // Zeile0, Zeile1 and Zeile2.
                        DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                    }

                    // Links the body to the header built just before, which is still held in
                    // DruckInfoTmp.
                    DruckInfo.TabellenKopf = DruckInfoTmp;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    // m_inhaltsverzeichnis is passed by ref, so BT000_Y2b can append to the list
                    // and could also replace the field's list itself. Its blocks follow the table.
                    this.AnhaengenBausteinBT000_Y2b(_prod, ref m_inhaltsverzeichnis);

                    #endregion
                    #endregion
                }
                #region BBR-Tarife, DAX, Block 4a
                else if (_elem.IstDaxRente() && _elem.IstDynamischeUeberschussrente_H())
                {
                    #region Blöcke
                    #region BBR-Tarife, DAX, Block 4a
                    // Opening group of the DAX H layout, on a new page.
                    DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.21a")
                    {
                        VariantenNrInReport = 675,
                        BausteinAufNeuerSeite = true,
                    };

                    // Built first and assigned to the group further down. The assignment replaces
                    // the group's list, whereas the DAX-I branch adds to the group's existing
                    // list.
                    VariablenListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("BT000_Z7", PlusText(_elem)),
                };

                    // As in every branch, a blank PlusText marks "BlockUeb" with the (1, 1)
                    // delete-line instruction. This layout has no "BlockUnten" element.
                    if (String.IsNullOrWhiteSpace(PlusText(_elem)))
                    {
                        var infoBlockUeberschrift = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                        infoBlockUeberschrift.AddDeleteZeile(1, 1);
                        DruckInfoGruppen.AddGruppeelemente(infoBlockUeberschrift);
                    }

                    // Visible table-of-contents entry for this layout. The text is the same as in
                    // the other branches of this path.
                    DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                    DruckInfoGruppen.VariablenListe = VariablenListe;
                    m_variantenListe.Add(DruckInfoGruppen);

                    // The B1a and B1d blocks follow the opening group here too. This layout has no
                    // repeated trailing group after them.
                    this.AnhaengenBausteinBT003_B1a(_prod);
                    this.AnhaengenBausteinBT003_B1d(_prod);

                    //Rentenfaktor Garantie
                    DruckInfo = new BT_DruckInfo("3_B1.21b") { VariantenNrInReport = 676, Abstand = BT_BausteinAbstand.ZellenohneHoehe };
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Tabelle
                    DruckInfo = new BT_DruckInfo("3_B1.21c") { VariantenNrInReport = 677 };
                    // Same header values as in the other guaranteed-rente layouts. Only the
                    // template key and the variant number differ.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("TagMonat", this.TagMonatRenteRenteImRentenbezug(_prod, 0)),
                    new BT_DruckVarWert("GesWert",
                        this.GesamteKapitalabfindungOhneBwr(_prod, this.GetSzenario(), Rechenzeitraum)),
                    new BT_DruckVarWert("GesZinsNR_Z1", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("GesZinsNR_Z2", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("GesZinsNR_Z3", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario3_3))
                };
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Chart-Template
                    DruckInfoTmp = DruckInfo;
                    // Empty body list, filled row by row below.
                    DruckInfo = new BT_DruckInfo("3_B1.21d") { VariantenNrInReport = 678, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                    // The row count is evaluated anew on every pass, from the product and the
                    // person chosen at the start of the method.
                    for (int i = 0; i < VerlaufswerteNachRB(_prod, _hvProd); i++)
                    {
                        // The row columns match the DAX-I layout, including the guaranteed rente
                        // GarRente.
                        VariablenListe = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("JahrAlter", DatumRenteImRentenbezug(_prod, i, _hvProd)),
                        new BT_DruckVarWert("GarRente",this.GarantierteRenteImRentenbezug(_prod, i)),
                        new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
                        new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
                        new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
                        new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
                    };
                        // Rows are keyed Zeile0, Zeile1 and so on, in loop order.
                        DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                    }

                    // Header link for the body, followed by its hidden table-of-contents entry.
                    DruckInfo.TabellenKopf = DruckInfoTmp;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    // The BT000_Y2b blocks close this layout.
                    this.AnhaengenBausteinBT000_Y2b(_prod, ref m_inhaltsverzeichnis);

                    #endregion
                    #endregion
                }
                #endregion
                #region FB R Tarife
                else if (_elem.IstFondsgebunden() && _elem.IstInvestmentorientierteRente_R())
                {
                    #region Blöcke
                    #region R Tarife, Block 1a
                    // Opening group of the R layout, on a new page.
                    DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.1a")
                    {
                        VariantenNrInReport = 350,
                        BausteinAufNeuerSeite = true,
                    };

                    // Here the blank-PlusText check comes before the variable list is built. Both
                    // steps only fill the group before it is appended, so their order does not
                    // change the output.
                    if (String.IsNullOrWhiteSpace(PlusText(_elem)))
                    {
                        var infoBlockUeberschrift = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                        infoBlockUeberschrift.AddDeleteZeile(1, 1);
                        DruckInfoGruppen.AddGruppeelemente(infoBlockUeberschrift);
                    }

                    // PlusText is evaluated once more for the BT000_Z7 variable.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT000_Z7", PlusText(_elem)),
                };
                    DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                    DruckInfoGruppen.VariablenListe = VariablenListe;
                    m_variantenListe.Add(DruckInfoGruppen);

                    // Only the B1a blocks are appended in this layout, without B1d.
                    this.AnhaengenBausteinBT003_B1a(_prod);

                    //Rentenfaktor Fondsrente
                    DruckInfo = new BT_DruckInfo("3_B1.1b")
                    {
                        VariantenNrInReport = 353,
                        BausteinAufNeuerSeite = false,
                        Abstand = BT_BausteinAbstand.ZellenohneHoehe   
                    };

                    // Three scenario percentages plus Prozent_Z4. Prozent_Z4 holds the value
                    // increase from BT_WertsteigerungInfo with two decimals and " %" (3.5 gives
                    // "3.50 %"), or "<nicht gegeben>" when there is none. Glaettungsfaktor is the
                    // smoothing factor with two decimals, so 0.8 prints as "0.80" in an English
                    // culture.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("Prozent_Z1", this.ProzentsatzInvestmentorientierteRente(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("Prozent_Z2", this.ProzentsatzInvestmentorientierteRente(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("Prozent_Z3", this.ProzentsatzInvestmentorientierteRente(_prod, BT_ST_Szenario.Szenario3_3)),
                    (BT_WertsteigerungInfo.Wertsteigerung(_elem) != null ? new BT_DruckVarWert("Prozent_Z4", BT_WertsteigerungInfo.Wertsteigerung(_elem).Value.ToString("N2") + " %") : new BT_DruckVarWert("Prozent_Z4", "<nicht gegeben>")),
                    new BT_DruckVarWert("Glaettungsfaktor", _elem.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Glaettungsfaktor).ToString("N2"))
                };
                    // The block is appended between the B1a blocks and the table.
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Tabelle
                    DruckInfo = new BT_DruckInfo("3_B1.1c") { VariantenNrInReport = 354 };
                    // Instead of total rates, the header carries the scenario percentages of the
                    // investment-oriented annuity as FondsZins_Z1 to FondsZins_Z3.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("TagMonat", this.TagMonatRenteRenteImRentenbezug(_prod, 0)),
                    new BT_DruckVarWert("GesWert",
                        this.GesamteKapitalabfindungOhneBwr(_prod, this.GetSzenario(), Rechenzeitraum)),
                    new BT_DruckVarWert("FondsZins_Z1",
                        this.ProzentsatzInvestmentorientierteRente(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("FondsZins_Z2", this.ProzentsatzInvestmentorientierteRente(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("FondsZins_Z3", this.ProzentsatzInvestmentorientierteRente(_prod, BT_ST_Szenario.Szenario3_3))
                };
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Chart-Template
                    DruckInfoTmp = DruckInfo;
                    // Table body with an empty list. The header is linked to it after the loop.
                    DruckInfo = new BT_DruckInfo("3_B1.1d") { VariantenNrInReport = 355, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                    // Loop over the years from VerlaufswerteNachRB, evaluated on each pass.
                    for (int i = 0; i < VerlaufswerteNachRB(_prod, _hvProd); i++)
                    {
                        // The rows of this layout have no GarRente column, only scenario rentes
                        // and Rente_Sum from scenario 2_2.
                        VariablenListe = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("JahrAlter", DatumRenteImRentenbezug(_prod, i, _hvProd)),
                        new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
                        new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
                        new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
                        new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
                    };
                        // Stores the row as Zeile plus its index.
                        DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                    }

                    // Connects the body with its header block.
                    DruckInfo.TabellenKopf = DruckInfoTmp;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //LZE des Tarifs
                    if (_elem.HatSicherungskonzept() || _elem.IstGTarif())
                    {
                        // With a safety concept (Sicherungskonzept) or a G tariff, template
                        // 3_B1b.2 is used, otherwise 3_B1b.1. Both carry the same Rentenfaktor,
                        // the Rentengarantiefaktor formatted with six decimals, so 0.0325 prints
                        // as "0.032500" in an English culture.
                        DruckInfo = new BT_DruckInfo("3_B1b.2") { VariantenNrInReport = 357 };
                        VariablenListe = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("Rentenfaktor",
                            _elem.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert
                                .Rentengarantiefaktor).ToString("N6"))
                    };
                        DruckInfo.VariablenListe = VariablenListe;
                    }
                    else
                    {
                        // Same factor and format, under the other template key and variant number.
                        DruckInfo = new BT_DruckInfo("3_B1b.1") { VariantenNrInReport = 356 };
                        VariablenListe = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("Rentenfaktor",
                            _elem.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert
                                .Rentengarantiefaktor).ToString("N6"))
                    };
                        DruckInfo.VariablenListe = VariablenListe;
                    }

                    // Whichever block was chosen is appended last. This layout does not call
                    // BT000_Y2b.
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);
                    #endregion
                    #endregion
                }
                #endregion
                #region F-Block Tarife, Nicht Teildynamisch, Block 2a
                else if (_elem.IstKonventionell() &&
                         _elem.IstTeildynamischeBonusrente_I() && !_elem.IstVorteilsRente())
                {
                    #region Blöcke
                    #region F-Block Tarife, Block 2a
                    DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.2a")
                    {
                        VariantenNrInReport = 358,
                        BausteinAufNeuerSeite = true,
                    };
                    // Adds to the list the group already holds, rather than replacing it.
                    DruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_Z7", PlusText(_elem)));

                    // A blank PlusText marks the heading element for line deletion.
                    if (String.IsNullOrWhiteSpace(PlusText(_elem)))
                    {
                        var infoBlockUeberschrift = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                        infoBlockUeberschrift.AddDeleteZeile(1, 1);
                        DruckInfoGruppen.AddGruppeelemente(infoBlockUeberschrift);
                    }

                    // Visible table-of-contents entry, shared by the group and the list.
                    DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                    m_variantenListe.Add(DruckInfoGruppen);

                    // Only the B1d blocks are appended in this layout, right after the opening
                    // group.
                    this.AnhaengenBausteinBT003_B1d(_prod);

                    //GesamtZinsinformation am Ende
                    DruckInfo = new BT_DruckInfo("3_B1.2b") { VariantenNrInReport = 359, Abstand = BT_BausteinAbstand.ZeilePostDelete };
                    // GesZins carries the preformatted teildyn rate text with " %", for example
                    // "1.75 %". Abstand ZeilePostDelete is set on this block.
                    DruckInfo.VariablenListe.Add(new BT_DruckVarWert("GesZins", sb_NRBZins + " %"));
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Tabelle
                    DruckInfo = new BT_DruckInfo("3_B1.2c") { VariantenNrInReport = 360 };
                    // Header with TagMonat, the lump sum GesWert over Rechenzeitraum, and the
                    // three scenario total rates.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("TagMonat", this.TagMonatRenteRenteImRentenbezug(_prod, 0)),
                    new BT_DruckVarWert("GesWert",
                        this.GesamteKapitalabfindungOhneBwr(_prod, this.GetSzenario(), Rechenzeitraum)),
                    new BT_DruckVarWert("GesZinsNR_Z1", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("GesZinsNR_Z2", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("GesZinsNR_Z3", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario3_3))
                };
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Chart-Template
                    DruckInfoTmp = DruckInfo;
                    DruckInfo = new BT_DruckInfo("3_B1.2d") { VariantenNrInReport = 361, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                    // One row per year. The count is taken again before each pass.
                    for (int i = 0; i < VerlaufswerteNachRB(_prod, _hvProd); i++)
                    {
                        // The rows include GarRente, alongside the three scenario rentes and
                        // Rente_Sum from scenario 2_2.
                        VariablenListe = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("JahrAlter", DatumRenteImRentenbezug(_prod, i, _hvProd)),
                        new BT_DruckVarWert("GarRente",this.GarantierteRenteImRentenbezug(_prod, i)),
                        new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
                        new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
                        new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
                        new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
                    };
                        // Row is stored under Zeile plus its index.
                        DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                    }

                    // The body points back to its header.
                    DruckInfo.TabellenKopf = DruckInfoTmp;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    // The BT000_Y2b blocks follow the table.
                    this.AnhaengenBausteinBT000_Y2b(_prod, ref m_inhaltsverzeichnis);

                    #endregion
                    #endregion
                }
                #endregion
                #region FB Tarife, Nicht Teildynamisch, FI-Block, Sicherungskonzept, Block 4a
                else if (_elem.IstFondsgebunden() && _elem.IstTeildynamischeBonusrente_I() && !_elem.IstVorteilsRente() && _elem.IstInvestGarant())
                {
                    #region Blöcke
                    #region FB Tarife, Nicht Teildynamisch, FI-Block, Sicherungskonzept, Block 4a
                    // Unit-linked I-form elements with InvestGarant. Where the conditions of the
                    // next branch also hold, this branch wins because it comes first.
                    DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.4a")
                    {
                        VariantenNrInReport = 364,
                        BausteinAufNeuerSeite = true,
                    };

                    // The group's variables hold only the PlusText value.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT000_Z7", PlusText(_elem)),
                };

                    // Blank PlusText leads to the same heading line deletion as in the other
                    // layouts.
                    if (String.IsNullOrWhiteSpace(PlusText(_elem)))
                    {
                        var infoBlockUeberschrift = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                        infoBlockUeberschrift.AddDeleteZeile(1, 1);
                        DruckInfoGruppen.AddGruppeelemente(infoBlockUeberschrift);
                    }

                    // The visible table-of-contents entry for this layout.
                    DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                    DruckInfoGruppen.VariablenListe = VariablenListe;
                    m_variantenListe.Add(DruckInfoGruppen);

                    // The B1a blocks come first, then the B1d blocks.
                    this.AnhaengenBausteinBT003_B1a(_prod);
                    this.AnhaengenBausteinBT003_B1d(_prod);

                    //GesamtZinsinformation am Ende
                    DruckInfo = new BT_DruckInfo("3_B1.4b") { VariantenNrInReport = 365, Abstand = BT_BausteinAbstand.ZellenohneHoehe };
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("GesZins", sb_NRBZins + " %"),
                };
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Tabelle
                    DruckInfo = new BT_DruckInfo("3_B1.4c") { VariantenNrInReport = 366 };
                    // Header values as in the other guaranteed-rente tables.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("TagMonat", this.TagMonatRenteRenteImRentenbezug(_prod, 0)),
                    new BT_DruckVarWert("GesWert",
                        this.GesamteKapitalabfindungOhneBwr(_prod, this.GetSzenario(), Rechenzeitraum)),
                    new BT_DruckVarWert("GesZinsNR_Z1", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("GesZinsNR_Z2", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("GesZinsNR_Z3", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario3_3))
                };
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Chart-Template
                    DruckInfoTmp = DruckInfo;
                    // Empty body, filled by the loop.
                    DruckInfo = new BT_DruckInfo("3_B1.4d") { VariantenNrInReport = 367, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                    // Iterates over the years returned by VerlaufswerteNachRB.
                    for (int i = 0; i < VerlaufswerteNachRB(_prod, _hvProd); i++)
                    {
                        // Row with year/age, guaranteed rente, three scenario rentes and
                        // Rente_Sum.
                        VariablenListe = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("JahrAlter", DatumRenteImRentenbezug(_prod, i, _hvProd)),
                        new BT_DruckVarWert("GarRente",this.GarantierteRenteImRentenbezug(_prod, i)),
                        new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
                        new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
                        new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
                        new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
                    };
                        // Each row is added as a nested Zeile variable.
                        DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                    }

                    // Header link, then the hidden table-of-contents entry and the append.
                    DruckInfo.TabellenKopf = DruckInfoTmp;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    // The BT000_Y2b blocks close the layout.
                    this.AnhaengenBausteinBT000_Y2b(_prod, ref m_inhaltsverzeichnis);

                    #endregion
                    #endregion
                }
                #endregion
                #region FB Tarife, Nicht Teildynamisch, Nicht Sicherungskonzept, Block 3a
                else if (_elem.IstFondsgebunden() && !_elem.HatSicherungskonzept() && !_elem.IstGTarif() &&
                         !_elem.IstVorteilsRente() &&
                         _elem.IstTeildynamischeBonusrente_I())
                {
                    #region Blöcke
                    #region FB Tarife, Nicht Teildynamisch, Nicht Sicherungskonzept, Block 3a
                    // Unit-linked I-form elements without a safety concept and without the G
                    // tariff.
                    DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.5a")
                    {
                        VariantenNrInReport = 368,
                        BausteinAufNeuerSeite = true,
                    };

                    // This group carries GesZins itself. There is no separate GesZins block in
                    // this layout.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT000_Z7", PlusText(_elem)),
                    new BT_DruckVarWert("GesZins", sb_NRBZins + " %"),
                };

                    // Blank PlusText marks "BlockUeb" for line deletion.
                    if (String.IsNullOrWhiteSpace(PlusText(_elem)))
                    {
                        var infoBlockUeberschrift = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                        infoBlockUeberschrift.AddDeleteZeile(1, 1);
                        DruckInfoGruppen.AddGruppeelemente(infoBlockUeberschrift);
                    }

                    // Visible table-of-contents entry.
                    DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                    DruckInfoGruppen.VariablenListe = VariablenListe;
                    m_variantenListe.Add(DruckInfoGruppen);

                    // BT000_B9 takes the place of the B1a and B1d helpers used in the other
                    // layouts.
                    this.AnhaengenBausteinBT000_B9(_prod);

                    //Tabelle
                    DruckInfo = new BT_DruckInfo("3_B1.5b") { VariantenNrInReport = 369 };
                    // The header holds TagMonat, GesWert and the scenario total rates.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("TagMonat", this.TagMonatRenteRenteImRentenbezug(_prod, 0)),
                    new BT_DruckVarWert("GesWert",
                        this.GesamteKapitalabfindungOhneBwr(_prod, this.GetSzenario(), Rechenzeitraum)),
                    new BT_DruckVarWert("GesZinsNR_Z1", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("GesZinsNR_Z2", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("GesZinsNR_Z3", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario3_3))
                };
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Chart-Template
                    DruckInfoTmp = DruckInfo;
                    // Empty body list, filled in the loop below.
                    DruckInfo = new BT_DruckInfo("3_B1.5c") { VariantenNrInReport = 370, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                    // The loop bound is evaluated on every pass.
                    for (int i = 0; i < VerlaufswerteNachRB(_prod, _hvProd); i++)
                    {
                        // The rows have no GarRente column, as in the other unit-linked layout
                        // without guarantee.
                        VariablenListe = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("JahrAlter", DatumRenteImRentenbezug(_prod, i, _hvProd)),
                        new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
                        new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
                        new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
                        new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
                    };
                        // Stored as Zeile plus its index.
                        DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                    }

                    // Connects the body to its header.
                    DruckInfo.TabellenKopf = DruckInfoTmp;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    // The BT000_Y2b blocks follow the table.
                    this.AnhaengenBausteinBT000_Y2b(_prod, ref m_inhaltsverzeichnis);

                    #endregion
                    #endregion
                }
                #endregion
                #region Sonstige Tarife
                else if (_elem.IstKonzeptTarif() && _elem.IstTeildynamischeBonusrente_I())
                {
                    #region Blöcke
                    #region Block 5a
                    DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.6a")
                    {
                        VariantenNrInReport = 371,
                        BausteinAufNeuerSeite = true,
                    };

                    // GesZins sits in the opening group as well as in the repeated group further
                    // down.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT000_Z7", PlusText(_elem)),
                    new BT_DruckVarWert("GesZins", sb_NRBZins + " %"),
                };
                    // "BlockUnten" of the opening group gets the (1, 1) delete-line instruction.
                    var infoBlockUnten = new BT_DruckInfoErweitert("BlockUnten") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                    infoBlockUnten.AddDeleteZeile(1, 1);
                    DruckInfoGruppen.AddGruppeelemente(infoBlockUnten);

                    // A blank PlusText also marks "BlockUeb" with (1, 1).
                    if (String.IsNullOrWhiteSpace(PlusText(_elem)))
                    {
                        var infoBlockUeberschrift = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                        infoBlockUeberschrift.AddDeleteZeile(1, 1);
                        DruckInfoGruppen.AddGruppeelemente(infoBlockUeberschrift);
                    }

                    // Only this entry of the layout is shown in the table of contents.
                    DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                    DruckInfoGruppen.VariablenListe = VariablenListe;
                    m_variantenListe.Add(DruckInfoGruppen);

                    // The B1d blocks sit between the opening group and its repeated form.
                    this.AnhaengenBausteinBT003_B1d(_prod);

                    //GesamtZinsinformation am Ende und Block 3a etc.
                    BT_DruckInfoGruppen Block3a = new BT_DruckInfoGruppen("3_B1.6a") { VariantenNrInReport = 371, Abstand = BT_BausteinAbstand.ZeilePostDelete };
                    // The repeated group uses the same key 3_B1.6a and variant number 371 as the
                    // opening group, with ZeilePostDelete spacing and GesZins again.
                    Block3a.VariablenListe.Add(new BT_DruckVarWert("GesZins", sb_NRBZins + " %"));
                    var block3aBlockUnten = new BT_DruckInfoErweitert("BlockUnten") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                    // In the repeated group, "BlockUnten" gets (0, 1).
                    block3aBlockUnten.AddDeleteZeile(0, 1);
                    Block3a.AddGruppeelemente(block3aBlockUnten);
                    // The repeated group flags "BlockUeb" with DeleteObj.
                    var infoBlockUeberschrift2 = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost, DeleteObj = true};
                    Block3a.AddGruppeelemente(infoBlockUeberschrift2);

                    // Hidden entry shared by the repeated group and the list.
                    m_inhaltsverzeichnis.Add(Block3a.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(Block3a);

                    //Tabelle
                    DruckInfo = new BT_DruckInfo("3_B1.6b") { VariantenNrInReport = 372 };
                    // Header with the lump sum over Rechenzeitraum and the scenario total rates.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("TagMonat", this.TagMonatRenteRenteImRentenbezug(_prod, 0)),
                    new BT_DruckVarWert("GesWert",
                        this.GesamteKapitalabfindungOhneBwr(_prod, this.GetSzenario(), Rechenzeitraum)),
                    new BT_DruckVarWert("GesZinsNR_Z1", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("GesZinsNR_Z2", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("GesZinsNR_Z3", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario3_3))
                };
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Chart-Template
                    DruckInfoTmp = DruckInfo;
                    DruckInfo = new BT_DruckInfo("3_B1.6c") { VariantenNrInReport = 373, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                    // Rows for each year, with the count re-read before each pass.
                    for (int i = 0; i < VerlaufswerteNachRB(_prod, _hvProd); i++)
                    {
                        // The rows include the guaranteed rente.
                        VariablenListe = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("JahrAlter", DatumRenteImRentenbezug(_prod, i, _hvProd)),
                        new BT_DruckVarWert("GarRente",this.GarantierteRenteImRentenbezug(_prod, i)),
                        new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
                        new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
                        new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
                        new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
                    };
                        // Stored under Zeile plus its index.
                        DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                    }

                    // The body is linked to its header before being appended.
                    DruckInfo.TabellenKopf = DruckInfoTmp;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    // The BT000_Y2b blocks end the layout.
                    this.AnhaengenBausteinBT000_Y2b(_prod, ref m_inhaltsverzeichnis);
                    #endregion
                    #endregion
                }
                #endregion
                #region Konventionelle Tarife, H-Block, Block 4
                else if (_elem.IstKonventionell() && _elem.IstDynamischeUeberschussrente_H() && !_elem.IstVorteilsRente() && !_elem.HatInvestBonus())
                {
                    #region Block 4
                    // Conventional H-form elements without InvestBonus. Elements with InvestBonus
                    // go to the next branch.
                    DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.7a")
                    {
                        VariantenNrInReport = 374,
                        BausteinAufNeuerSeite = true,
                    };

                    // The opening group carries PlusText and GesZins.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT000_Z7", PlusText(_elem)),
                    new BT_DruckVarWert("GesZins", sb_NRBZins + " %"),
                };
                    // "BlockUnten" of the opening group is marked with (1, 1).
                    var blockUnten = new BT_DruckInfoErweitert("BlockUnten") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                    blockUnten.AddDeleteZeile(1, 1);
                    DruckInfoGruppen.AddGruppeelemente(blockUnten);

                    // A blank PlusText leads to deletion of the heading line.
                    if (String.IsNullOrWhiteSpace(PlusText(_elem)))
                    {
                        var infoBlockUeberschrift = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                        infoBlockUeberschrift.AddDeleteZeile(1, 1);
                        DruckInfoGruppen.AddGruppeelemente(infoBlockUeberschrift);
                    }

                    // Visible table-of-contents entry of the layout.
                    DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                    DruckInfoGruppen.VariablenListe = VariablenListe;
                    m_variantenListe.Add(DruckInfoGruppen);

                    // The B1d blocks follow the opening group.
                    this.AnhaengenBausteinBT003_B1d(_prod);

                    //GesamtZinsinformation am Ende
                    var block4t = new BT_DruckInfoGruppen("3_B1.7a") { VariantenNrInReport = 374, Abstand = BT_BausteinAbstand.ZeilePostDelete };
                    // The repeated group 3_B1.7a carries GesZins again, with ZeilePostDelete
                    // spacing.
                    block4t.VariablenListe.Add(new BT_DruckVarWert("GesZins", sb_NRBZins + " %"));
                    var block4tBlockUnten = new BT_DruckInfoErweitert("BlockUnten") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                    // "BlockUnten" in the repeated group is marked with (0, 1).
                    block4tBlockUnten.AddDeleteZeile(0, 1);
                    block4t.AddGruppeelemente(block4tBlockUnten);
                    // The repeated group flags "BlockUeb" with DeleteObj.
                    var block4tBlockUeberschrift = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost, DeleteObj = true };
                    block4t.AddGruppeelemente(block4tBlockUeberschrift);
                    m_inhaltsverzeichnis.Add(block4t.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(block4t);

                    // The B1c blocks are appended after the repeated group and before the table,
                    // so they print between the two.
                    this.AnhaengenBausteinBT003_B1c(_prod);

                    //Tabelle
                    DruckInfo = new BT_DruckInfo("3_B1.7b") { VariantenNrInReport = 375 };
                    // Header values for the H table.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("TagMonat", this.TagMonatRenteRenteImRentenbezug(_prod, 0)),
                    new BT_DruckVarWert("GesWert",
                        this.GesamteKapitalabfindungOhneBwr(_prod, this.GetSzenario(), Rechenzeitraum)),
                    new BT_DruckVarWert("GesZinsNR_Z1", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("GesZinsNR_Z2", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("GesZinsNR_Z3", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario3_3))
                };
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Chart-Template
                    DruckInfoTmp = DruckInfo;
                    // Body of the conventional H table.
                    DruckInfo = new BT_DruckInfo("3_B1.7c") { VariantenNrInReport = 376, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                    // One pass per year, with the bound re-evaluated each time.
                    for (int i = 0; i < VerlaufswerteNachRB(_prod, _hvProd); i++)
                    {
                        // Row values. The trailing comma in the initializer adds no extra element.
                        VariablenListe = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("JahrAlter", DatumRenteImRentenbezug(_prod, i, _hvProd)),
                        new BT_DruckVarWert("GarRente",this.GarantierteRenteImRentenbezug(_prod, i)),
                        new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
                        new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
                        new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
                        new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
                    };
                        // Stored as Zeile plus its index.
                        DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                    }

                    // Header link for the body.
                    DruckInfo.TabellenKopf = DruckInfoTmp;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    // The BT000_Y2b blocks follow the table.
                    this.AnhaengenBausteinBT000_Y2b(_prod, ref m_inhaltsverzeichnis);
                    #endregion
                }
                #endregion
                #region Konventionelle Tarife, H-Block, InvestBonus
                else if (_elem.IstKonventionell() && _elem.IstDynamischeUeberschussrente_H() && _elem.HatInvestBonus())
                {
                    // Conventional H-form elements with InvestBonus. No helper Baustein is called
                    // in this layout, and it has no BT000_Y2b blocks.
                    DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.8a")
                    {
                        VariantenNrInReport = 377,
                        BausteinAufNeuerSeite = true,
                    };

                    // PlusText and GesZins for the opening group.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT000_Z7", PlusText(_elem)),
                    new BT_DruckVarWert("GesZins", sb_NRBZins + " %"),
                };

                    // A blank PlusText marks "BlockUeb" for line deletion.
                    if (String.IsNullOrWhiteSpace(PlusText(_elem)))
                    {
                        var infoBlockUeberschrift = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                        infoBlockUeberschrift.AddDeleteZeile(1, 1);
                        DruckInfoGruppen.AddGruppeelemente(infoBlockUeberschrift);
                    }

                    // Visible table-of-contents entry.
                    DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                    DruckInfoGruppen.VariablenListe = VariablenListe;
                    m_variantenListe.Add(DruckInfoGruppen);

                    //Tabelle
                    DruckInfo = new BT_DruckInfo("3_B1.8b") { VariantenNrInReport = 378 };
                    // Header with TagMonat, GesWert and the scenario total rates.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("TagMonat", this.TagMonatRenteRenteImRentenbezug(_prod, 0)),
                    new BT_DruckVarWert("GesWert",
                        this.GesamteKapitalabfindungOhneBwr(_prod, this.GetSzenario(), Rechenzeitraum)),
                    new BT_DruckVarWert("GesZinsNR_Z1", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("GesZinsNR_Z2", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("GesZinsNR_Z3", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario3_3))
                };
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Chart-Template
                    DruckInfoTmp = DruckInfo;
                    // Body of the InvestBonus table.
                    DruckInfo = new BT_DruckInfo("3_B1.8c") { VariantenNrInReport = 379, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                    // Year loop, with the count evaluated on each pass.
                    for (int i = 0; i < VerlaufswerteNachRB(_prod, _hvProd); i++)
                    {
                        // Each row holds the guaranteed rente and the scenario rentes.
                        VariablenListe = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("JahrAlter", DatumRenteImRentenbezug(_prod, i, _hvProd)),
                        new BT_DruckVarWert("GarRente",this.GarantierteRenteImRentenbezug(_prod, i)),
                        new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
                        new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
                        new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
                        new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
                    };
                        // Added as Zeile plus its index.
                        DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                    }

                    // Connects the body to its header.
                    DruckInfo.TabellenKopf = DruckInfoTmp;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Stand und Zinssätze
                    DruckInfo = new BT_DruckInfo("3_B1.8d") { VariantenNrInReport = 556, Abstand = BT_BausteinAbstand.ZeilePostDelete };
                    // STAND comes from the start value of the surplus data. Zins_VRB and Zins_NRB
                    // are the two rate texts formatted at the top, without " %", so a missing rate
                    // prints just "<nicht gegeben>".
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("STAND", this.Ueberschuesse.Beginn),
                    new BT_DruckVarWert("Zins_VRB", sb_VRBZins.ToString()),
                    new BT_DruckVarWert("Zins_NRB", sb_NRBZins.ToString())
                };
                    // This closing block follows the table directly.
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);
                }
                #endregion
                #region FB Tarife, H-Block, Sicherungskonzept
                else if (_elem.IstFondsgebunden() && _elem.IstDynamischeUeberschussrente_H() && _elem.IstInvestGarant() && !_elem.IstVorteilsRente())
                {
                    // Unit-linked H-form elements with InvestGarant. These are tested before the
                    // unit-linked H branch without a safety concept.
                    DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.9a")
                    {
                        VariantenNrInReport = 380,
                        BausteinAufNeuerSeite = true,
                    };

                    // Only the PlusText variable sits in the group.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT000_Z7", PlusText(_elem)),
                };

                    // Blank PlusText leads to deletion of the heading line.
                    if (String.IsNullOrWhiteSpace(PlusText(_elem)))
                    {
                        var infoBlockUeberschrift = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                        infoBlockUeberschrift.AddDeleteZeile(1, 1);
                        DruckInfoGruppen.AddGruppeelemente(infoBlockUeberschrift);
                    }

                    // Visible table-of-contents entry.
                    DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                    DruckInfoGruppen.VariablenListe = VariablenListe;
                    m_variantenListe.Add(DruckInfoGruppen);

                    // The B1a blocks, then the B1d blocks, follow the opening group.
                    this.AnhaengenBausteinBT003_B1a(_prod);
                    this.AnhaengenBausteinBT003_B1d(_prod);

                    //Rentenfaktor Garantie
                    DruckInfo = new BT_DruckInfo("3_B1.9b") { VariantenNrInReport = 381, Abstand = BT_BausteinAbstand.ZellenohneHoehe };
                    // A block without variables and with ZellenohneHoehe, appended just before the
                    // table.
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Tabelle
                    DruckInfo = new BT_DruckInfo("3_B1.9c") { VariantenNrInReport = 382 };
                    // Header values for this table.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("TagMonat", this.TagMonatRenteRenteImRentenbezug(_prod, 0)),
                    new BT_DruckVarWert("GesWert",
                        this.GesamteKapitalabfindungOhneBwr(_prod, this.GetSzenario(), Rechenzeitraum)),
                    new BT_DruckVarWert("GesZinsNR_Z1", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("GesZinsNR_Z2", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("GesZinsNR_Z3", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario3_3))
                };
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Chart-Template
                    DruckInfoTmp = DruckInfo;
                    // Body with an empty list.
                    DruckInfo = new BT_DruckInfo("3_B1.9d") { VariantenNrInReport = 383, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                    // The year loop re-reads the row count on each pass.
                    for (int i = 0; i < VerlaufswerteNachRB(_prod, _hvProd); i++)
                    {
                        // Rows with the guaranteed rente and the three scenario rentes.
                        VariablenListe = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("JahrAlter", DatumRenteImRentenbezug(_prod, i, _hvProd)),
                        new BT_DruckVarWert("GarRente",this.GarantierteRenteImRentenbezug(_prod, i)),
                        new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
                        new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
                        new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
                        new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
                    };
                        // Each row is stored under its Zeile key.
                        DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                    }

                    // Header link, then the append.
                    DruckInfo.TabellenKopf = DruckInfoTmp;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    // The BT000_Y2b blocks close this layout.
                    this.AnhaengenBausteinBT000_Y2b(_prod, ref m_inhaltsverzeichnis);
                }
                #endregion
                #region FB Tarife, H-Block, Nicht Sicherungskonzept
                else if (_elem.IstFondsgebunden() && !_elem.HatSicherungskonzept() && !_elem.IstGTarif() &&
                         !_elem.IstVorteilsRente() &&
                         _elem.IstDynamischeUeberschussrente_H())
                {
                    // Unit-linked H-form elements without a safety concept and without the G
                    // tariff.
                    DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.10a")
                    {
                        VariantenNrInReport = 384,
                        BausteinAufNeuerSeite = true,
                    };

                    // The group's variables hold only PlusText.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT000_Z7", PlusText(_elem)),
                };

                    // Blank PlusText leads to deletion of the heading line.
                    if (String.IsNullOrWhiteSpace(PlusText(_elem)))
                    {
                        var infoBlockUeberschrift = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                        infoBlockUeberschrift.AddDeleteZeile(1, 1);
                        DruckInfoGruppen.AddGruppeelemente(infoBlockUeberschrift);
                    }

                    // Visible table-of-contents entry.
                    DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                    DruckInfoGruppen.VariablenListe = VariablenListe;
                    m_variantenListe.Add(DruckInfoGruppen);

                    // BT000_B9 is the only helper Baustein in this layout.
                    this.AnhaengenBausteinBT000_B9(_prod);

                    //Tabelle
                    DruckInfo = new BT_DruckInfo("3_B1.10b") { VariantenNrInReport = 385 };
                    // Header with TagMonat, GesWert and the scenario total rates.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("TagMonat", this.TagMonatRenteRenteImRentenbezug(_prod, 0)),
                    new BT_DruckVarWert("GesWert",
                        this.GesamteKapitalabfindungOhneBwr(_prod, this.GetSzenario(), Rechenzeitraum)),
                    new BT_DruckVarWert("GesZinsNR_Z1", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("GesZinsNR_Z2", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("GesZinsNR_Z3", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario3_3))
                };
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Chart-Template
                    DruckInfoTmp = DruckInfo;
                    // Body of this table.
                    DruckInfo = new BT_DruckInfo("3_B1.10c") { VariantenNrInReport = 386, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                    // One row per year from VerlaufswerteNachRB.
                    for (int i = 0; i < VerlaufswerteNachRB(_prod, _hvProd); i++)
                    {
                        VariablenListe = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("JahrAlter", DatumRenteImRentenbezug(_prod, i, _hvProd)),
                        new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
                        new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
                        new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
                        new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
                    };
                        // Stored as Zeile plus its index.
                        DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                    }

                    // Links the body to the header.
                    DruckInfo.TabellenKopf = DruckInfoTmp;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    // The BT000_Y2b blocks follow.
                    this.AnhaengenBausteinBT000_Y2b(_prod, ref m_inhaltsverzeichnis);
                }
                #endregion
                #region Sonstige Tarife, H-Block
                else if (_elem.IstKonzeptTarif() && _elem.IstDynamischeUeberschussrente_H())
                {
                    // Concept tariffs with the H form, the last test in this chain.
                    DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.11a")
                    {
                        VariantenNrInReport = 387,
                        BausteinAufNeuerSeite = true,
                    };

                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT000_Z7", PlusText(_elem)),
                };
                    // "BlockUnten" is marked with (1, 1) in the opening group.
                    var infoBlockUnten = new BT_DruckInfoErweitert("BlockUnten") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                    infoBlockUnten.AddDeleteZeile(1, 1);
                    DruckInfoGruppen.AddGruppeelemente(infoBlockUnten);

                    // A blank PlusText marks "BlockUeb" as well.
                    if (String.IsNullOrWhiteSpace(PlusText(_elem)))
                    {
                        var infoBlockUeberschrift = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                        infoBlockUeberschrift.AddDeleteZeile(1, 1);
                        DruckInfoGruppen.AddGruppeelemente(infoBlockUeberschrift);
                    }

                    // Visible table-of-contents entry.
                    DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Verlauf der Rente nach Rentenbeginn", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                    DruckInfoGruppen.VariablenListe = VariablenListe;
                    m_variantenListe.Add(DruckInfoGruppen);

                    // The B1d blocks follow the opening group.
                    this.AnhaengenBausteinBT003_B1d(_prod);

                    //Block am Ende
                    var block11t = new BT_DruckInfoGruppen("3_B1.11a") { VariantenNrInReport = 387, Abstand = BT_BausteinAbstand.ZeilePostDelete };
                    // The repeated group 3_B1.11a carries no variables of its own. "BlockUnten"
                    // gets (0, 1).
                    var block11tBlockUnten = new BT_DruckInfoErweitert("BlockUnten") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                    block11tBlockUnten.AddDeleteZeile(0, 1);
                    block11t.AddGruppeelemente(block11tBlockUnten);
                    // "BlockUeb" is flagged with DeleteObj in the repeated group.
                    var block11tBlockUeberschrift = new BT_DruckInfoErweitert("BlockUeb") { ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost, DeleteObj = true };
                    block11t.AddGruppeelemente(block11tBlockUeberschrift);
                    m_inhaltsverzeichnis.Add(block11t.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(block11t);

                    // The B1c blocks come between the repeated group and the table, as in the
                    // conventional H layout.
                    this.AnhaengenBausteinBT003_B1c(_prod);

                    //Tabelle
                    DruckInfo = new BT_DruckInfo("3_B1.11b") { VariantenNrInReport = 388 };
                    // Header with the lump sum over Rechenzeitraum and the scenario total rates.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("TagMonat", this.TagMonatRenteRenteImRentenbezug(_prod, 0)),
                    new BT_DruckVarWert("GesWert",
                        this.GesamteKapitalabfindungOhneBwr(_prod, this.GetSzenario(), Rechenzeitraum)),
                    new BT_DruckVarWert("GesZinsNR_Z1", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("GesZinsNR_Z2", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("GesZinsNR_Z3", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario3_3))
                };
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Chart-Template
                    DruckInfoTmp = DruckInfo;
                    // Body of the concept H table.
                    DruckInfo = new BT_DruckInfo("3_B1.11c") { VariantenNrInReport = 389, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                    // Year loop, bound evaluated per pass.
                    for (int i = 0; i < VerlaufswerteNachRB(_prod, _hvProd); i++)
                    {
                        // Rows with the guaranteed rente.
                        VariablenListe = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("JahrAlter", DatumRenteImRentenbezug(_prod, i, _hvProd)),
                        new BT_DruckVarWert("GarRente",this.GarantierteRenteImRentenbezug(_prod, i)),
                        new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
                        new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
                        new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
                        new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
                    };
                        // Added under Zeile plus its index.
                        DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                    }

                    // Header link for the body.
                    DruckInfo.TabellenKopf = DruckInfoTmp;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    // The BT000_Y2b blocks end the layout.
                    this.AnhaengenBausteinBT000_Y2b(_prod, ref m_inhaltsverzeichnis);
                }
                #endregion
            }
            #endregion

            #region Vor Rentenbeginn
            else
            {
                #region Bonustarife (R-Tarife)
                // This is the path for immediate annuities. The R form is tested first, then H,
                // then I; an element matching none gets no block. The branches here use
                // insuredPerson, not the local person chosen at the top, for the row count and the
                // year/age column.
                if (_elem.IstInvestmentorientierteRente_R())
                {
                    //Bonustarife
                    //Block 5a

                    DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.12a")
                    {
                        VariantenNrInReport = 390,
                        BausteinAufNeuerSeite = true,  
                    };

                    // Uses the keys BT001B1.1_Z1 to BT001B1.1_Z3 for the scenario percentages,
                    // plus the smoothing factor with two decimals.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("BT001B1.1_Z1",
                        this.ProzentsatzInvestmentorientierteRente(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("BT001B1.1_Z2",
                        this.ProzentsatzInvestmentorientierteRente(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("BT001B1.1_Z3",
                        this.ProzentsatzInvestmentorientierteRente(_prod, BT_ST_Szenario.Szenario3_3)),
                    new BT_DruckVarWert("Glaettungsfaktor",
                        _elem.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert
                            .Glaettungsfaktor).ToString("N2"))
                };
                    // The table-of-contents text in this path is "Rentenverlauf".
                    DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Rentenverlauf", EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                    DruckInfoGruppen.VariablenListe = VariablenListe;
                    m_variantenListe.Add(DruckInfoGruppen);

                    //Tabelle
                    DruckInfo = new BT_DruckInfo("3_B1.12b") { VariantenNrInReport = 391 };
                    // TagMonat is the day and month of BeginnLeistung; a start on 1 July prints
                    // "01.07.". The other three values are scenario percentages.
                    VariablenListe = new List<BT_DruckVarWert> 
                {
                    new BT_DruckVarWert("TagMonat", BT_LebenBasis.BeginnLeistung(_prod).ToString("dd.MM.")),
                    new BT_DruckVarWert("FondsZins_Z1",
                        this.ProzentsatzInvestmentorientierteRente(_prod, BT_ST_Szenario.Szenario1_1)),
                    new BT_DruckVarWert("FondsZins_Z2",
                        this.ProzentsatzInvestmentorientierteRente(_prod, BT_ST_Szenario.Szenario2_2)),
                    new BT_DruckVarWert("FondsZins_Z3",
                        this.ProzentsatzInvestmentorientierteRente(_prod, BT_ST_Szenario.Szenario3_3))
                };
                    DruckInfo.VariablenListe = VariablenListe;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                    //Chart-Template
                    DruckInfoTmp = DruckInfo;
                    // Body of the R table.
                    DruckInfo = new BT_DruckInfo("3_B1.12c") { VariantenNrInReport = 392, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                    // Row count and year/age both come from insuredPerson, and the count is
                    // re-evaluated each pass.
                    for (int i = 0; i < VerlaufswerteNachRB(_prod, insuredPerson); i++)
                    {
                        // Besides the scenario rentes, each row has gRente_Z1 to gRente_Z3. These
                        // take this._hvProd, a member of the class, not the local person from the
                        // top of the method.
                        VariablenListe = new List<BT_DruckVarWert> 
                    {
                        new BT_DruckVarWert("JahrAlter", DatumRenteImRentenbezug(_prod, i, insuredPerson)),
                        new BT_DruckVarWert("GarRente",this.GarantierteRenteImRentenbezug(_prod, i)),
                        new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
                        new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
                        new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
                        new BT_DruckVarWert("gRente_Z1", this.GarantierteRenteImRentenbezugUeberschussvewendungR(this._hvProd, BT_ST_Szenario.Szenario1_1, i)),
                        new BT_DruckVarWert("gRente_Z2", this.GarantierteRenteImRentenbezugUeberschussvewendungR(this._hvProd, BT_ST_Szenario.Szenario2_2, i)),
                        new BT_DruckVarWert("gRente_Z3", this.GarantierteRenteImRentenbezugUeberschussvewendungR(this._hvProd, BT_ST_Szenario.Szenario3_3, i)),
                        new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
                    };
                        // Added as Zeile plus its index.
                        DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                    }

                    // Links the body to its header. No BT000_Y2b blocks are appended in this
                    // layout.
                    DruckInfo.TabellenKopf = DruckInfoTmp;
                    m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(DruckInfo);

                }
                #endregion
                #region Bonustarife (H-Tarife)
                else if (_elem.IstDynamischeUeberschussrente_H())
                {
                    // Tariff ending 4 selects the 15 layout, with a Kapital column, a footnote
                    // marker and a footer block. Any other ending, including none, selects the 13
                    // layout.
                    if (intTarifEndung == 4)
                    {
                        // The group holds no variables and only a visible table-of-contents entry.
                        DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.15a") { VariantenNrInReport = 399, BausteinAufNeuerSeite = true };
                        DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Rentenverlauf", EintragAnzeigen = true };
                        m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                        m_variantenListe.Add(DruckInfoGruppen);
                        
                        //Tabelle
                        DruckInfo = new BT_DruckInfo("3_B1.15b") { VariantenNrInReport = 400 };
                        // TagMonat here is the day and month of the product start date, not
                        // BeginnLeistung as in the 13 layout.
                        VariablenListe = new List<BT_DruckVarWert> 
						{
                            new BT_DruckVarWert("TagMonat",_prod.Beginn_DateTime.Value.ToString("dd.MM.")),
							new BT_DruckVarWert("GesZinsNR_Z1", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario1_1)),
							new BT_DruckVarWert("GesZinsNR_Z2", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
							new BT_DruckVarWert("GesZinsNR_Z3", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario3_3))
						};
                        // Header appended after the group.
                        DruckInfo.VariablenListe = VariablenListe;
                        m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(DruckInfo);

                        //Chart-Template
                        DruckInfoTmp = DruckInfo;
                        // Body of the 15 table.
                        DruckInfo = new BT_DruckInfo("3_B1.15c") { VariantenNrInReport = 401, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                        // One row per year for insuredPerson.
                        for (int i = 0; i < VerlaufswerteNachRB(_prod, insuredPerson); i++)
                        {
                            // Kapital is the one-off payment of the care annuity
                            // (EinmaligeKapitalzahlungPflegeRente), taken from scenario 2_2 for
                            // each year.
                            VariablenListe = new List<BT_DruckVarWert> 
							{
								new BT_DruckVarWert("JahrAlter", this.DatumRenteImRentenbezug(_prod, i, insuredPerson)),
                                new BT_DruckVarWert("Kapital", this.EinmaligeKapitalzahlungPflegeRente(_prod, i, BT_ST_Szenario.Szenario2_2)),
								new BT_DruckVarWert("GarRente", this.GarantierteRenteImRentenbezug(_prod, i)),
								new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
								new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
								new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
								new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
							};

                            // Only the first row gets the marker "2)", and only when the product
                            // variant is not Umwandlungstarif_U. Every other row gets an empty
                            // hoch2, so the variable is always present. For three rows that are
                            // not of the U variant: Zeile0 "2)", Zeile1 "", Zeile2 "".
                            if (i == 0 && _prod.Variante != BT_EnumVarianteErweitert.Umwandlungstarif_U)
                            {
                                VariablenListe.Add(new BT_DruckVarWert("hoch2", "2)"));
                            }
                            else
                            {
                                VariablenListe.Add(new BT_DruckVarWert("hoch2", ""));
                            }

                            // The row, with hoch2 included, is stored under its Zeile key.
                            DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                        }

                        // Links the body to its header.
                        DruckInfo.TabellenKopf = DruckInfoTmp;
                        m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(DruckInfo);

                        // The BT000_Y2b blocks come before the footer block of this layout.
                        this.AnhaengenBausteinBT000_Y2b(_prod, ref m_inhaltsverzeichnis);

                        // The footer block 3_B1.15d, with ZellenohneHoehe spacing. For
                        // Umwandlungstarif_U it gets the (1, 1) delete-line instruction, the same
                        // variant test that leaves out the marker in the first row.
                        var blockUnten = new BT_DruckInfoErweitert("3_B1.15d") { VariantenNrInReport = 402, Abstand = BT_BausteinAbstand.ZellenohneHoehe, ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                        if (_prod.Variante == BT_EnumVarianteErweitert.Umwandlungstarif_U)
                        {
                            blockUnten.AddDeleteZeile(1, 1);
                        }

                        // The footer is appended last, with a hidden table-of-contents entry.
                        m_inhaltsverzeichnis.Add(blockUnten.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(blockUnten);
                    }
                    else
                    {
                        // 13 layout: a group without variables, on a new page.
                        DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.13a") { VariantenNrInReport = 393, BausteinAufNeuerSeite = true };
                        DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Rentenverlauf", EintragAnzeigen = true };
                        m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                        m_variantenListe.Add(DruckInfoGruppen);
                        //Tabelle
                        DruckInfo = new BT_DruckInfo("3_B1.13b") { VariantenNrInReport = 394 };
                        // TagMonat from BeginnLeistung, plus the three scenario total rates.
                        VariablenListe = new List<BT_DruckVarWert> 
						{
							new BT_DruckVarWert("TagMonat", BT_LebenBasis.BeginnLeistung(_prod).ToString("dd.MM.")),
							new BT_DruckVarWert("GesZinsNR_Z1", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario1_1)),
							new BT_DruckVarWert("GesZinsNR_Z2", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
							new BT_DruckVarWert("GesZinsNR_Z3", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario3_3))
						};
                        // Header for the 13 table.
                        DruckInfo.VariablenListe = VariablenListe;
                        m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(DruckInfo);

                        //Chart-Template
                        DruckInfoTmp = DruckInfo;
                        // Body of the 13 table.
                        DruckInfo = new BT_DruckInfo("3_B1.13c") { VariantenNrInReport = 395, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                        // Year loop for insuredPerson.
                        for (int i = 0; i < VerlaufswerteNachRB(_prod, insuredPerson); i++)
                        {
                            // The rows have no Kapital column and no hoch2 marker.
                            VariablenListe = new List<BT_DruckVarWert> 
							{
								new BT_DruckVarWert("JahrAlter", this.DatumRenteImRentenbezug(_prod, i, insuredPerson)),
								new BT_DruckVarWert("GarRente", this.GarantierteRenteImRentenbezug(_prod, i)),
								new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
								new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
								new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
								new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
							};
                            // Stored under Zeile plus its index.
                            DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                        }

                        // Header link for the body.
                        DruckInfo.TabellenKopf = DruckInfoTmp;
                        m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(DruckInfo);

                        // The BT000_Y2b blocks close the 13 layout. It has no footer block.
                        this.AnhaengenBausteinBT000_Y2b(_prod, ref m_inhaltsverzeichnis);
                    }
                }
                #endregion
                #region Bonustarife (I-Tarife)
                else if (_elem.IstTeildynamischeBonusrente_I())
                {
                    if (intTarifEndung == 4)
                    {
                        DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.16a") { VariantenNrInReport = 403, BausteinAufNeuerSeite = true };
                        // GesZins here is the scenario 2_2 total rate after retirement start from
                        // GesamtzinssatzNachRB, not the preformatted teildyn rate text.
                        VariablenListe = new List<BT_DruckVarWert> 
						{
							new BT_DruckVarWert("GesZins", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
						};
                        // Visible table-of-contents entry of the 16 layout.
                        DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Rentenverlauf", EintragAnzeigen = true };
                        m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                        DruckInfoGruppen.VariablenListe = VariablenListe;
                        m_variantenListe.Add(DruckInfoGruppen);

                        //Tabelle
                        DruckInfo = new BT_DruckInfo("3_B1.16b") { VariantenNrInReport = 404 };
                        // TagMonat is taken from the product start date, as in the 15 layout.
                        VariablenListe = new List<BT_DruckVarWert> 
						{
                            new BT_DruckVarWert("TagMonat",_prod.Beginn_DateTime.Value.ToString("dd.MM.")),
							new BT_DruckVarWert("GesZinsNR_Z1", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario1_1)),
							new BT_DruckVarWert("GesZinsNR_Z2", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
							new BT_DruckVarWert("GesZinsNR_Z3", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario3_3))
						};
                        // Header for the 16 table.
                        DruckInfo.VariablenListe = VariablenListe;
                        m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(DruckInfo);

                        //Chart-Template
                        DruckInfoTmp = DruckInfo;
                        // Body of the 16 table.
                        DruckInfo = new BT_DruckInfo("3_B1.16c") { VariantenNrInReport = 405, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                        // One row per year for insuredPerson.
                        for (int i = 0; i < VerlaufswerteNachRB(_prod, insuredPerson); i++)
                        {
                            // Kapital uses scenario 2_2 for each year, as in the 15 layout.
                            VariablenListe = new List<BT_DruckVarWert> 
							{
								new BT_DruckVarWert("JahrAlter", this.DatumRenteImRentenbezug(_prod, i, insuredPerson)),
                                new BT_DruckVarWert("Kapital", this.EinmaligeKapitalzahlungPflegeRente(_prod, i, BT_ST_Szenario.Szenario2_2)),
								new BT_DruckVarWert("GarRente", this.GarantierteRenteImRentenbezug(_prod, i)),
								new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
								new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
								new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
								new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
							};

                            // The footnote marker goes only into the first row of a product that
                            // is not of the U variant. Every other row gets an empty value.
                            if (i == 0 && _prod.Variante != BT_EnumVarianteErweitert.Umwandlungstarif_U)
                            {
                                VariablenListe.Add(new BT_DruckVarWert("hoch2", "2)"));
                            }
                            else
                            {
                                VariablenListe.Add(new BT_DruckVarWert("hoch2", ""));
                            }

                            // Stored under Zeile plus its index.
                            DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                        }

                        // Header link.
                        DruckInfo.TabellenKopf = DruckInfoTmp;
                        m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(DruckInfo);

                        // The BT000_Y2b blocks precede the footer.
                        this.AnhaengenBausteinBT000_Y2b(_prod, ref m_inhaltsverzeichnis);

                        // Footer 3_B1.16d. For Umwandlungstarif_U it gets the (1, 1) delete-line
                        // instruction.
                        var blockUnten = new BT_DruckInfoErweitert("3_B1.16d") { VariantenNrInReport = 406, Abstand = BT_BausteinAbstand.ZellenohneHoehe, ZusatzInfo = BT_BausteinZusatzInfo.ZeilePost };
                        if (_prod.Variante == BT_EnumVarianteErweitert.Umwandlungstarif_U)
                        {
                            blockUnten.AddDeleteZeile(1, 1);
                        }

                        // The footer is appended last.
                        m_inhaltsverzeichnis.Add(blockUnten.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(blockUnten);
                    }
                    else
                    {
                        // 14 layout: the group carries only GesZins from scenario 2_2.
                        DruckInfoGruppen = new BT_DruckInfoGruppen("3_B1.14a") { VariantenNrInReport = 396, BausteinAufNeuerSeite = true };
                        // The GesamtzinssatzNachRB value is stored as returned, without an added "
                        // %".
                        VariablenListe = new List<BT_DruckVarWert> 
						{
							new BT_DruckVarWert("GesZins", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
						};
                        DruckInfoGruppen.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Rentenverlauf", EintragAnzeigen = true };
                        m_inhaltsverzeichnis.Add(DruckInfoGruppen.Inhaltsverzeichnis);
                        DruckInfoGruppen.VariablenListe = VariablenListe;
                        m_variantenListe.Add(DruckInfoGruppen);

                        //Tabelle
                        DruckInfo = new BT_DruckInfo("3_B1.14b") { VariantenNrInReport = 397 };
                        // TagMonat from BeginnLeistung, plus the scenario total rates.
                        VariablenListe = new List<BT_DruckVarWert> 
						{
							new BT_DruckVarWert("TagMonat",BT_LebenBasis.BeginnLeistung(_prod).ToString("dd.MM.")),
							new BT_DruckVarWert("GesZinsNR_Z1", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario1_1)),
							new BT_DruckVarWert("GesZinsNR_Z2", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario2_2)),
							new BT_DruckVarWert("GesZinsNR_Z3", this.GesamtzinssatzNachRB(_prod, BT_ST_Szenario.Szenario3_3))
						};
                        // Header for the 14 table.
                        DruckInfo.VariablenListe = VariablenListe;
                        m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(DruckInfo);

                        //Chart-Template
                        DruckInfoTmp = DruckInfo;
                        // Body of the 14 table.
                        DruckInfo = new BT_DruckInfo("3_B1.14c") { VariantenNrInReport = 398, Abstand = BT_BausteinAbstand.ZeilePostDelete, ZusatzInfo = BT_BausteinZusatzInfo.Tabelle, VariablenListe = new List<BT_DruckVarWert>() };
                        // Year loop for insuredPerson.
                        for (int i = 0; i < VerlaufswerteNachRB(_prod, insuredPerson); i++)
                        {
                            // Rows without a Kapital column or footnote marker.
                            VariablenListe = new List<BT_DruckVarWert> 
							{
								new BT_DruckVarWert("JahrAlter", this.DatumRenteImRentenbezug(_prod, i, insuredPerson)),
								new BT_DruckVarWert("GarRente", this.GarantierteRenteImRentenbezug(_prod, i)),
								new BT_DruckVarWert("Rente_Z1", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario1_1, i)),
								new BT_DruckVarWert("Rente_Z2", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i)),
								new BT_DruckVarWert("Rente_Z3", this.GesamteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario3_3, i)),
								new BT_DruckVarWert("Rente_Sum", this.AusgezahlteRenteImRentenbezug(_prod, BT_ST_Szenario.Szenario2_2, i))
							};
                            // Added as Zeile plus its index.
                            DruckInfo.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, VariablenListe));
                        }

                        // Header link for the body.
                        DruckInfo.TabellenKopf = DruckInfoTmp;
                        m_inhaltsverzeichnis.Add(DruckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                        m_variantenListe.Add(DruckInfo);

                        // The BT000_Y2b blocks end the 14 layout.
                        this.AnhaengenBausteinBT000_Y2b(_prod, ref m_inhaltsverzeichnis);
                    }
                }
                #endregion
			} 
			#endregion
		}
		#endregion
	}
}
