/*
 * Builds the print blocks and table-of-contents entries for the fund-related sections of a life
 * insurance document: fund switching, capital investment risk, downstream fund switching with
 * depot composition, and a guarantee fund text. Each AnhaengenBaustein method checks the product
 * or its main insurance and picks one or more BT_DruckInfo blocks, using a fixed order of product
 * checks. It then appends each chosen block to the shared m_variantenListe and adds a matching
 * entry to the caller's table-of-contents list, so the order of calls sets the order of blocks in
 * the print. AnhaengenBausteinC8 opens a block group and then calls
 * AnhaengenBausteinDepotaufteilung, which adds one line per fund share and the block that closes
 * the group.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

		#region Erhöhungs- oder Wechselbaustein
		/// <summary>
        /// Hängt den/die jeweiligen Erhöhungs- oder Wechselbaustein(e) an.
        /// </summary>
        /// <param name="_elProd">Das Elementarprodukt.</param>
        /// <param name="_inhaltsverzeichnis"></param>
        public void AnhaengenBausteinC5(BT_Elementarprodukt _elProd, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
        {
            // Immediate annuities and products that are not fund-linked get no C5 block, and
            // nothing is added to either list for them.
            if(_elProd.IstSofortbeginnendeRente())
                return;

			if (!_elProd.IstFondsgebunden())
				return;

			BT_DruckInfo druckInfo;

			// Besonderheiten bei der Vermögensverwaltung (nur gültig für Fondsgebundene Produkte).
		    if (_elProd.HatVermoegensverwaltung())
			{
                #region Soll-Wechsel
                // With asset management, two blocks are added in a fixed order: the target
                // portfolio switch, then switching to depots outside the managed portfolios. Both
                // appear in the table of contents.
                druckInfo = new BT_DruckInfo("0_C5.5a") { VariantenNrInReport = 873, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Wechsel des Portfolios", EintragAnzeigen = true } };
				_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
				m_variantenListe.Add(druckInfo);
				#endregion Soll-Wechsel

				#region Ist-Investition

				druckInfo = new BT_DruckInfo("0_C5.5b") { VariantenNrInReport = 874, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Wechsel auf Fondsdepots, die nicht zu den Vermögensverwalteten Portfolios gehören", EintragAnzeigen = true } };
				_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
				m_variantenListe.Add(druckInfo);

				#endregion
			}
		    else
		    {
			    #region Fondswechsel
			    // This empty branch means conventional, concept and IBU products end here with
			    // nothing appended.
			    if (_elProd.IstKonventionell() || _elProd.IstKonzeptTarif() || _elProd.IstIbu())
			    {
				    // C5.2 und C5.3 kommen für konventionelle, Konzept-Tarife und IBU nicht vor.
			    }
			    else
			    {
				    // Exactly one of C5.2 or C5.3 is added, depending on the safeguard concept.
				    // Both carry the same "Fondswechsel" title.
				    if (_elProd.HatSicherungskonzept())
				    {
					    druckInfo = new BT_DruckInfo("BT000C5.2") { VariantenNrInReport = 870, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Fondswechsel", EintragAnzeigen = true } };
					    _inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
					    m_variantenListe.Add(druckInfo);
				    }
				    else
				    {
					    druckInfo = new BT_DruckInfo("BT000C5.3") { VariantenNrInReport = 871, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Fondswechsel", EintragAnzeigen = true } };
					    _inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
					    m_variantenListe.Add(druckInfo);
				    }
				    // The additional block for an investment-oriented annuity gets a hidden
				    // contents entry and minimal spacing.
				    if (_elProd.IstRententarif() && _elProd.IstInvestmentorientierteRente_R())
				    {
					    druckInfo = new BT_DruckInfo("B000C5a.2") { VariantenNrInReport = 875, Abstand = BT_BausteinAbstand.minimal };
					    // The assignment inside Add stores the same entry object on the block and
					    // in the contents list, as the other branches do in two steps.
					    _inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis=new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
					    m_variantenListe.Add(druckInfo);
				    }
			    }				
			    #endregion Fondswechsel
		    }
		}     
		#endregion Erhöhungs- oder Wechselbaustein

		#region Kapitalanlagerisiko
		/// <summary>
        /// Hängt den/die jeweiligen Baustein(e) um Kapalanlagerisiko an.
        /// </summary>
		public void AnhaengenBausteinC6(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
        {
			// The main insurance is read before the support fund check, and every later choice is
			// based on it rather than on the whole product.
			BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            if(_prod.IstUnterstuetzungskasse())
                return;
            
            // If the main insurance has no invest bonus, is not IBU and is not fund-linked, this
            // stays null and the check at the end appends nothing.
            BT_DruckInfo druckInfo=null;

			// The order of the checks sets precedence. For example, a fund-linked InvestGarant
			// basic pension with a safeguard concept gets 0_C6.10, because that branch is tested
			// first.
			if (hv.HatInvestBonus() || hv.IstIbu())
				druckInfo = new BT_DruckInfo("BT000C6.3") { VariantenNrInReport = 902, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Kapitalanlagerisiko", EintragAnzeigen = true } };
			else if (hv.IstFondsgebunden())
			{
				// Zulagen pensions skip this branch even when InvestGarant. They are then tested
				// against VWL and immediate annuity before IstZulagenRente selects C6.5.
				if (hv.IstInvestGarant() && !hv.IstZulagenRente())
				{
					if (hv.IstBasisRente())
						druckInfo = new BT_DruckInfo("0_C6.10") { VariantenNrInReport = 908, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Kapitalanlagerisiko", EintragAnzeigen = true } };
					else
						druckInfo = new BT_DruckInfo("0_C6.9") { VariantenNrInReport = 907, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Kapitalanlagerisiko", EintragAnzeigen = true } };
				}
				else if (hv.IstVWL())
					druckInfo = new BT_DruckInfo("BT000C6.8") { VariantenNrInReport = 906, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Kapitalanlagerisiko", EintragAnzeigen = true } };
				else if (hv.IstSofortbeginnendeRente())
					druckInfo = new BT_DruckInfo("BT000C6.2") { VariantenNrInReport = 901, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Kapitalanlagerisiko", EintragAnzeigen = true } };
				else if (hv.IstZulagenRente())
					druckInfo = new BT_DruckInfo("BT000C6.5") { VariantenNrInReport = 903, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Kapitalanlagerisiko", EintragAnzeigen = true } };
				else if (hv.HatSicherungskonzept())
				{
					druckInfo = new BT_DruckInfo("BT000C6.1") { VariantenNrInReport = 900, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Kapitalanlagerisiko", EintragAnzeigen = true } };

					// Only the safeguard-concept block fills template variables. The three values
					// below are set on every path through this branch.
					List<BT_DruckVarWert> Variablen = new List<BT_DruckVarWert>();
					//Prozentsatz für Sparphase einsetzen
					if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Evrador_PLUS) && !hv.IstZulagenRente() && !hv.IstBasisRente() && !hv.IstInvestGarant() && !_prod.IstBav())
					{
						// The longer opening bracket text is used only for products with the
						// Evrador_PLUS attribute that are not bAV.
						Variablen.Add(new BT_DruckVarWert("BT000_C6a.1", "(ohne eventuelle Erhöhungsbeiträge nach NÜRNBERGER Plus, "));
					}
					else
					{
						Variablen.Add(new BT_DruckVarWert("BT000_C6a.1", "("));
					}

					// When TarifEndung(hv, 2) returns 52, the percentage is "101 %" and Z60 is
					// left empty. Any other value gives "100 %" together with the condition about
					// keeping the agreed contribution amount and duration.
					if (TarifEndung(hv, 2) == 52)
					{
						Variablen.Add(new BT_DruckVarWert("BT000_Z34", "101 %"));
						Variablen.Add(new BT_DruckVarWert("BT000_Z60", ""));
					}
					else
					{
						Variablen.Add(new BT_DruckVarWert("BT000_Z34", "100 %"));
						Variablen.Add(new BT_DruckVarWert("BT000_Z60", "Voraussetzung ist, dass die vereinbarte Höhe und Dauer der Beitragszahlung eingehalten wird."));
					}
					druckInfo.VariablenListe = Variablen;
				}
				else if (hv.IstGTarif())
				{
					if(hv.IstRententarif())
						druckInfo = new BT_DruckInfo("BT000C6.6") { VariantenNrInReport = 904, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Kapitalanlagerisiko", EintragAnzeigen = true } };
					else
						druckInfo = new BT_DruckInfo("BT000C6.7") { VariantenNrInReport = 905, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Kapitalanlagerisiko", EintragAnzeigen = true } };
				}
				else
					druckInfo = new BT_DruckInfo("BT000C6.2") { VariantenNrInReport = 901, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Kapitalanlagerisiko", EintragAnzeigen = true } };

			}

			if (druckInfo != null)
			{
				_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
				m_variantenListe.Add(druckInfo);
			}

		}
        #endregion Kapitalanlagerisiko

		#region Nachgeschalteter Fondswechsel
		/// <summary>
		/// Adds the depot composition section only when the main insurance has an investment
		/// portfolio and the product is a depot mix. It then appends the fund share lines through
		/// AnhaengenBausteinDepotaufteilung.
		/// </summary>
		public void AnhaengenBausteinC8(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis)
		{
			BT_Elementarprodukt hv = _prod.GetHauptVersicherung();

            if(hv.GetInvestmentanlagePortfolio()==null)
                return;

            if(!IstDepotMix(_prod))
                return;

			// This block opens a group (ErsterBausteinInGruppe). The group is closed by the
			// NueDep.1e block that AnhaengenBausteinDepotaufteilung appends last.
			BT_DruckInfo druckInfo=new BT_DruckInfo("NueDep.1a"){VariantenNrInReport=950,ErsterBausteinInGruppe=true,AnGruppeAnhaengen=true};

			List<BT_DruckVarWert> Variablen = new List<BT_DruckVarWert>();  
			// UebTxt is chosen from the tariff type. For example, a DoppelInvestRente pension
			// tariff gets "freie Investmentanlage erfolgt vor Beginn der Rentenzahlung", a
			// G-tariff that is not a pension gets "Investmentanlage erfolgt", and a product
			// outside these three types that is not fund-linked gets "Überschüsse werden".
			if ((hv.IstDoppelInvestRente() || hv.IstGTarif() || hv.IstZulagenRente()))
			{
				if (hv.IstRententarif())
				{
					if (hv.IstDoppelInvestRente())
					{
						Variablen.Add(new BT_DruckVarWert("UebTxt", "freie Investmentanlage erfolgt vor Beginn der Rentenzahlung"));
					}
					else
					{
						Variablen.Add(new BT_DruckVarWert("UebTxt", "Investmentanlage erfolgt vor Beginn der Rentenzahlung"));
					}
				}
				else
				{
					Variablen.Add(new BT_DruckVarWert("UebTxt", "Investmentanlage erfolgt"));
				}
			}
			else if(!hv.IstFondsgebunden())
			{
				Variablen.Add(new BT_DruckVarWert("UebTxt", "Überschüsse werden")); 
			}
			else
			{
				Variablen.Add(new BT_DruckVarWert("UebTxt", "Investmentanlage wird")); 
			}
			// The fund name variable is added on every path, after UebTxt.
			Variablen.Add(new BT_DruckVarWert("Fondsname", FondsBezeichnung(_prod, hv)));

			druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Depotzusammensetzung", EintragAnzeigen = true };
			_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);

			druckInfo.VariablenListe = Variablen;
			m_variantenListe.Add(druckInfo);

			// Passing true attaches the share lines to the group opened above. Passing false makes
			// the closing text "angelegt. Wird". The return value is ignored, because the
			// portfolio and depot-mix checks already passed here.
			AnhaengenBausteinDepotaufteilung(_prod, true, ref _inhaltsverzeichnis,false);
		}
        #endregion Nachgeschalteter Fondswechsel

		#region Depotaufteilung
		/// <summary>
		/// Bausteine für die Depotaufteilung anhängen (Portfolio und Ersteinrichtung)
		/// </summary>
		/// <param name="_prod"></param>
		/// <param name="_anBausteinAnhaengen"></param>
		/// <param name="_inhaltsverzeichnis"></param>
		/// <param name="_ohneErstenBaustein"></param>
		/// <returns>   Gibt false zurück, wenn kein Anhängen vorgenommen wird, weil es sich nicht um einem Fondsmix handelt</returns>
		public bool AnhaengenBausteinDepotaufteilung(BT_Produkt _prod, bool _anBausteinAnhaengen, ref List<BT_Inhaltsverzeichnis> _inhaltsverzeichnis,bool _ohneErstenBaustein)
        {
            // Returns false without appending anything if there is no portfolio, or if the product
            // is neither a depot mix nor has a professional selection depot.
            BT_FondsPortfolio portfolio=_prod.GetHauptVersicherung().GetInvestmentanlagePortfolio();

            if(portfolio==null)
                return false;
  
            if(!IstDepotMix(_prod) && !BT_PadInfo.ProfiAuswahlDepotVorhanden(_prod))
                return false;

			BT_DruckInfo druckInfo;

			// The counter only marks the first share. The first line gets a large gap and each
			// following line gets none, so three shares print with the spacing Gross, KeinAbstand,
			// KeinAbstand.
			int zaehler = 0;
            // If FondsAnteil is empty, no share lines are added, but the closing block is still
            // appended and true is returned.
            foreach(BT_FondsAnteil anteil in portfolio.FondsAnteil)
			{
                druckInfo=new BT_DruckInfo("NueDep.1d"){VariantenNrInReport=953,AnGruppeAnhaengen=_anBausteinAnhaengen};
				if (zaehler == 0)
				{
					druckInfo.Abstand = BT_BausteinAbstand.Gross;
				}
				else
				{
					druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
				}

				// The percentage is written with ToString, so its format follows the current
				// culture.
				druckInfo.VariablenListe.Add(new BT_DruckVarWert("Proz",anteil.Prozentsatz.ToString()));
				druckInfo.VariablenListe.Add(new BT_DruckVarWert("Depot",anteil.Bezeichnung));
				// Without an AnlageKategorie only the region text is used; otherwise it is the
				// category, a space, then the region. A null region is passed as 0.
				druckInfo.VariablenListe.Add(new BT_DruckVarWert("Fondsart",anteil.AnlageKategorie==null ? BT_EnumToString.AnlageRegion(anteil.AnlageRegion ?? 0) : anteil.AnlageKategorie+" "+BT_EnumToString.AnlageRegion(anteil.AnlageRegion ?? 0)));
                // Share lines get hidden table-of-contents entries, so only the section title
                // appears in the contents.
                _inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis=new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(druckInfo);
                zaehler++;
			}
			// The closing block always attaches to the group and ends it, whatever
			// _anBausteinAnhaengen says.
			druckInfo = new BT_DruckInfo("NueDep.1e") { VariantenNrInReport = 954, AnGruppeAnhaengen = true, LetzterBausteinInGruppe = true, Abstand = BT_BausteinAbstand.Gross };

			// The Wird variable gets only "Wird" when _ohneErstenBaustein is true, and "angelegt.
			// Wird" otherwise.
			if (_ohneErstenBaustein)
			{
				druckInfo.VariablenListe.Add(new BT_DruckVarWert("Wird", "Wird"));
			}
			else
			{
				druckInfo.VariablenListe.Add(new BT_DruckVarWert("Wird", "angelegt. Wird"));
			}
			_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
			m_variantenListe.Add(druckInfo);

			return true;
		} 
		#endregion Depotaufteilung

		#region Garantiefonds
		/// <summary>
		/// Liefert den Text zur Variablen BT000_Z17 je nach Garantiefonds der Hauptversicherung.
		/// </summary>
		/// <param name="_hv">Die Hauptversicherung.</param>
		/// <returns>Der Text oder ein leerer String.</returns>
		public string TextZuVariableBT000_Z17(BT_Elementarprodukt _hv)
		{
			// The guarantee fund checks run in this order and the first match returns. This
			// matters if more than one of them holds for the same main insurance.
			if (BT_GarantiefondsInfo.EvradorJN(_hv))
				return "Der NÜRNBERGER Garantiefonds sichert zu, dass der Fondskurs innerhalb 1-jähriger Sicherungszeiträume um höchstens 20 % fallen kann. Falls der Kurs des Garantiefonds an einem Höchststandsstichtag höher ist, als an jedem früheren Stichtag innerhalb der Sicherungsperiode, wird die Garantie auf 80 % dieses Niveaus angehoben. Die Höchststandsgarantie erfolgt monatlich.";

			if (BT_GarantiefondsInfo.GarantDynamicJN(_hv))
				return "Der Garantiefonds Garant Dynamic IT sichert zu, dass der Fondskurs innerhalb 1-jähriger Sicherungszeiträume um höchstens 20 % fallen kann. Falls der Kurs des Garantiefonds an einem Höchststandsstichtag höher ist, als an jedem früheren Stichtag innerhalb der Sicherungsperiode, wird die Garantie auf 80 % dieses Niveaus angehoben. Die Höchststandsgarantie erfolgt täglich.";

			if (BT_GarantiefondsInfo.DWSJN(_hv))
				return "Der Garantiefonds DWS Garant 80 FPI sichert zu, dass der Fondskurs innerhalb 1-monatiger Sicherungszeiträume um höchstens 20 % fallen kann.";

			if (BT_GarantiefondsInfo.Dax80GarantJN(_hv))
				return "Der Garantiefonds DAX 80 Garant garantiert einen täglichen Verkaufspreis von mindestens 80% des höchsten Fondswerts.";

			// An empty string is returned when none of the four guarantee fund checks match.
			return "";
		}
		#endregion Garantiefonds
	}
}
