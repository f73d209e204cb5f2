/*
 * Builds the printable care-annuity offer by appending text blocks (BT_DruckInfo, each with its
 * list of variable values) to m_variantenListe in a fixed order. Calls to shared
 * AnhaengenBaustein… helpers are interleaved between these blocks. Contract data comes from
 * _elProdHv, _hvProd and insuredPerson, and missing values become placeholder texts. Which block
 * is printed depends on TarifEndung(_elProdHv, 2), the requested payment frequency, and whether
 * the contract has an InvestBonus or uses surplus accumulation. The care-grade breakdown string
 * filled by PflegeStaffelung is reused by three later blocks, and m_inhaltsverzeichnis is updated
 * by reference along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.LebenDruck
{
	public partial class BT_LebenDruck : BT_LebenBasis
	{
	/*
		Leben Druck Angebot Seite 6 01
		ANGEBOTSSEITE 006-A100
	*/
	private void angebotsSeitePflegeRente()
	{
		#region Berechnung Vorschau auf die Leistungsentwicklung
		// The accumulation rate is formatted once here, with two decimals or a placeholder, and
		// printed much later as the GesZins variable of the first 006A3c block.
		StringBuilder strAnsammlungszins = new StringBuilder();
		if (Ansammlungszins(false) != null && Ansammlungszins(false) != null)
			{
				strAnsammlungszins.Append(Ansammlungszins(false).Value.ToString("N2"));
			}
		else
			{
				strAnsammlungszins.Append("<nicht gegeben>");
			}
		#endregion
		#region Baustein 000 A6
		// The shared header blocks come first, so the offer blocks below follow them in
		// m_variantenListe.
		AnhaengenBausteinBT000_A006(VersicherungsNehmer, true, false);
		// The insured-person block is added only when an insured person is set; with no insured
		// person it is skipped and the other blocks are still appended.
		if (insuredPerson != null) AnhaengenBausteinBT000_A010(insuredPerson, "Versicherte Person");
		AnhaengenBausteinBT000_A007("", false, false, true);
		#endregion
		#region Anhängen Baustein BT006A0100 'SEITE XY : Aufstellung der Beiträge
		// This first block collects the tariff name, entry age, start date, care annuity,
		// premiums, payment frequency and annuity duration in one variable list.
		BT_DruckInfo bstAngebot = new BT_DruckInfo ("BT006A100");
		bstAngebot.VariantenNrInReport = 1620; //QV
		bstAngebot.Abstand = BT_BausteinAbstand.A5;
		List<BT_DruckVarWert> liVars1 = new List<BT_DruckVarWert> {new  BT_DruckVarWert("BT006_Z1",HVTarifBez(_hvProd)), //BT006_Z1 HV Tarifbezeichnung
																new  BT_DruckVarWert("BT006A100_Z4", BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson).ToString()), //EintrittsalterHV
																new  BT_DruckVarWert("BT000A15_Z3", (_elProdHv.Beginn_DateTime == null)?"<nicht vorhanden>":_elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")), //BT000A15_Z3 Vorschlag wird gültig
															};
		// liVars2 refers to the same list object as liVars1, so every Add below also extends the
		// list created on the previous lines.
		List<BT_DruckVarWert> liVars2 = liVars1;
		// This string stays empty unless the care branch below fills it via PflegeStaffelung; the
		// Stufe/StufeI variables later print whatever it holds.
		string strPflegeStaffelung = "";
		// Only a BT_PflegeAbsicherung product carries the care-annuity entries and deferral
		// period; for any other product type bas62 is null and those parts are skipped.
		BT_PflegeAbsicherung bas62 = _elProdHv as BT_PflegeAbsicherung;
		if (bas62 != null) 
		{
			// Adds up every grade-III guaranteed annuity that is paid monthly and given as a
			// currency amount; entries with a null value, another frequency or a percentage unit
			// are ignored. Example: two such entries of 300 and 200 give 500, printed as "500.00
			// EUR" in the current culture's N2 format.
			Decimal GesamtPflegeRenteStufe3 = 0;
			foreach (BT_VersicherungssummeOderLeistung vsl in bas62.VersicherungssummeOderLeistung)
			{
				if (vsl.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3)
				{
					if (vsl.Wert != null)
					{
						if (vsl.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
						{
							if (vsl.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20)
							{
								GesamtPflegeRenteStufe3 += (Decimal)vsl.Wert;
							}
						}
					}
				}
			}
			// A sum of zero, which also happens when no matching entry exists, prints the
			// placeholder text instead of "0.00 EUR".
			if (GesamtPflegeRenteStufe3 > 0)
			{
				liVars2.Add(new BT_DruckVarWert("BT006A100_Z1", GesamtPflegeRenteStufe3.ToString("N2") + " EUR")); //SummeGarPflegerenteStufe3
			}
			else
			{
				liVars2.Add(new BT_DruckVarWert("BT006A100_Z1", "<keine Pflegerente Stufe III>")); //SummeGarPflegerenteStufe3
			}
			// PflegeStaffelung returns the printed value and also writes the breakdown into
			// strPflegeStaffelung by ref, so this call has to come before the later blocks that
			// read that string.
			liVars2.Add(new BT_DruckVarWert("BT006A100_Z2", PflegeStaffelung(_hvProd, ref strPflegeStaffelung))); //Aufteilung in Stufe I,II oder III
		}
		liVars2.Add(new BT_DruckVarWert("BT006_Z2", LiefereVariabeleBT006_Z2(_hvProd))); //Text Überschussverwendung
		string strZahlweise = "";
		if (_elProdHv.GewuenschteZahlungsweise != null)
			{
				strZahlweise = BT_EnumToString.Zahlweise(_elProdHv.GewuenschteZahlungsweise);
			}
		// The first Folgebeitrag entry is used for both tariff cases below; tariff 11 prints it as
		// a follow-up premium and tariff 12 prints it as an additional single premium.
		BT_Beitrag vergangenenBeitrag = _elProdHv.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Folgebeitrag).FirstOrDefault();
		// When GetBeitrag yields nothing for Anfangsbeitrag, FirstOrDefault returns 0, so the
		// offer prints "0.00 EUR" rather than a placeholder.
		Decimal AnfangsBeitrag = _elProdHv.GetBeitrag(BT_EnumBeitragErweitert.Anfangsbeitrag).FirstOrDefault();
		// TarifEndung returns a nullable int, and a null result fails both comparisons and takes
		// the generic premium branch. The .Value in the switch is reached only when one of these
		// comparisons matched.
		if (TarifEndung(_elProdHv, 2) == 11 || TarifEndung(_elProdHv, 2) == 12) 
			{
				switch (TarifEndung(_elProdHv, 2).Value)
				{
					case 11: // RF
						liVars2.Add(new BT_DruckVarWert("BT006A100_Z6", AnfangsBeitrag.ToString("N2") + " EUR")); //Anfangsbeitrag
						Int32 iLebensversicherungsdauer = 0;
						Int32 FolgebeitragsDauer = 0;

						if (vergangenenBeitrag != null && vergangenenBeitrag.Erhebung != null && vergangenenBeitrag.Erhebung.Von_DateTime != null && vergangenenBeitrag.Betrag != null)
						{
							if (_elProdHv.Beginn_DateTime != null)
							{
								// Only the years are subtracted, not full dates. Example: contract
								// start in year Y, follow-up premium from Y+5, entry age 40,
								// giving 45 and the text "Anfangsbeitrag bis Endalter 45 Jahre".
								var beginndifffolgebeitrag = vergangenenBeitrag.Erhebung.Von_DateTime.Value.Year - (_elProdHv.Beginn_DateTime).Value.Year;
								iLebensversicherungsdauer = BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson) + beginndifffolgebeitrag;
							}
							
							liVars2.Add(new BT_DruckVarWert("BT006_Z4", "Folgebeitrag " + strZahlweise + " ab " + vergangenenBeitrag.Erhebung.Von_DateTime.Value.ToString("dd.MM.yyyy"))); //Dauer Folgebeitrag
							liVars2.Add(new BT_DruckVarWert("BT006A100_Z7", vergangenenBeitrag.Betrag.Value.ToString("N2")  + " EUR")); //Folgebeitrag
							
							// The follow-up premium term is taken when present and is otherwise
							// left at 0, before the initial premium term is added to it further
							// down.
							if (vergangenenBeitrag.Dauer != null && vergangenenBeitrag.Dauer.LaufzeitJahre!=null) FolgebeitragsDauer = vergangenenBeitrag.Dauer.LaufzeitJahre.Value;
						}
						else
						{
							liVars2.Add(new BT_DruckVarWert("BT006_Z4", "Folgebeitrag fehlerhaft")); //Dauer Folgebeitrag
							liVars2.Add(new BT_DruckVarWert("BT006A100_Z7", "Folgebeitrag fehlerhaft")); //Folgebeitrag
							liVars2.Add(new BT_DruckVarWert("BT006A100_Z5", "")); //Laufzeit Folgebeitrag
						}
						// A zero age, which happens when the follow-up premium or the contract
						// start is missing, falls back to the plain label without an end age.
						if (iLebensversicherungsdauer >0)
							{
								liVars2.Add(new BT_DruckVarWert("BT006_Z3", "Anfangsbeitrag bis Endalter " + iLebensversicherungsdauer + " Jahre")); //Dauer Anfangsbeitrag
							}
						else
							{
								liVars2.Add(new BT_DruckVarWert("BT006_Z3", "Anfangsbeitrag")); //Dauer Anfangsbeitrag
							}
						var AnfangsBeitrag2 = _elProdHv.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Anfangsbeitrag).FirstOrDefault();
						if (AnfangsBeitrag2 != null && AnfangsBeitrag2.Dauer != null && AnfangsBeitrag2.Dauer.LaufzeitJahre != null)
						{
							// The printed duration is the sum of both premium terms. Example: a
							// follow-up term of 20 years and an initial term of 5 years print 25.
							FolgebeitragsDauer = FolgebeitragsDauer + AnfangsBeitrag2.Dauer.LaufzeitJahre.Value;
						}
						liVars2.Add(new BT_DruckVarWert("BT006A100_Z5", FolgebeitragsDauer.ToString())); //Dauer Ein-/Zweitbeitrag
						break;
					case 12: // PV
						liVars2.Add(new BT_DruckVarWert("BT006_Z3", "Laufender Beitrag")); //Anfangsbeitrag
						liVars2.Add(new BT_DruckVarWert("BT006A100_Z6", AnfangsBeitrag.ToString("N2") + " EUR")); //Anfangsbeitrag

						// Here the Folgebeitrag entry is printed as a one-off extra premium on its
						// collection date, not as a recurring premium.
						if (vergangenenBeitrag != null && vergangenenBeitrag.Erhebung != null && vergangenenBeitrag.Erhebung.Von_DateTime != null && vergangenenBeitrag.Betrag != null)
						{
							liVars2.Add(new BT_DruckVarWert("BT006_Z4", "Zusätzlicher Einmalbeitrag am " + vergangenenBeitrag.Erhebung.Von_DateTime.Value.ToString("dd.MM.yyyy"))); //Dauer Anfangsbeitrag
							liVars2.Add(new BT_DruckVarWert("BT006A100_Z7", vergangenenBeitrag.Betrag.Value.ToString("N2") + " EUR")); //Anfangsbeitrag
						}
						else
						{
							liVars2.Add(new BT_DruckVarWert("BT006_Z4", "Einmalbeitrag fehlerhaft")); //Dauer Anfangsbeitrag
							liVars2.Add(new BT_DruckVarWert("BT006A100_Z7", "Einmalbeitrag fehlerhaft")); //Anfangsbeitrag
							liVars2.Add(new BT_DruckVarWert("BT006A100_Z5", "")); //Laufzeit Einmalbeitrag
						}
						// The initial premium term is printed on its own here, not added to
						// anything; it is left empty when the entry or its term is missing.
						var AnfangsBeitrag3 = _elProdHv.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Anfangsbeitrag).FirstOrDefault();
						if (AnfangsBeitrag3 != null && AnfangsBeitrag3.Dauer != null && AnfangsBeitrag3.Dauer.LaufzeitJahre != null)
						{
							liVars2.Add(new BT_DruckVarWert("BT006A100_Z5", AnfangsBeitrag3.Dauer.LaufzeitJahre.Value.ToString())); //Dauer Anfangsbeitrag
						}
						else
						{
							liVars2.Add(new BT_DruckVarWert("BT006A100_Z5", "")); //Laufzeit Einmalbeitrag
						}
						break;
				}
			}
		else
			{
				liVars2.Add(new BT_DruckVarWert("BT006_Z3", "Beitrag")); //Dauer Anfangsbeitrag
				// The total premium must match both the product's payment frequency and the
				// Gesamtbeitrag type; if no entry matches both, "<kein Beitrag>" is printed.
				BT_Beitrag Beitrag = _elProdHv.Beitrag.FirstOrDefault(beitr => beitr.Zahlungsweise == _hvProd.GetZahlweise() && beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
				if (Beitrag != null && Beitrag.Betrag != null)
				{
					liVars2.Add(new BT_DruckVarWert("BT006A100_Z6", Beitrag.Betrag.Value.ToString("N2") + " EUR")); //Gesamtbeitrag
					if (Beitrag.Dauer != null)
					{
						if (Beitrag.Dauer.LaufzeitJahre != null)
						{
							liVars2.Add(new BT_DruckVarWert("BT006A100_Z5", Beitrag.Dauer.LaufzeitJahre.Value.ToString())); //Dauer Anfangsbeitrag
						}
						else
						{
							liVars2.Add(new BT_DruckVarWert("BT006A100_Z5", "")); //Dauer Anfangsbeitrag
						}
					}
					else
					{
						liVars2.Add(new BT_DruckVarWert("BT006A100_Z5", "")); //Dauer Anfangsbeitrag
					}
				}
				else
				{
					liVars2.Add(new BT_DruckVarWert("BT006A100_Z6", "<kein Beitrag>")); //Dauer Anfangsbeitrag
					liVars2.Add(new BT_DruckVarWert("BT006A100_Z5", "")); //Dauer Anfangsbeitrag
				}
				// The follow-up premium fields are set empty here so the block's variables still
				// get values when there is no second premium.
				liVars2.Add(new BT_DruckVarWert("BT006_Z4", "")); //Dauer Folgebeitrag
				liVars2.Add(new BT_DruckVarWert("BT006A100_Z7", "")); //Folgebeitrag
			}
		// This reuses the frequency text built above, or prints a notice when no frequency was
		// requested.
		liVars2.Add(_elProdHv.GewuenschteZahlungsweise != null ? new BT_DruckVarWert("BT000_Z8", strZahlweise) : new BT_DruckVarWert("BT000_Z8", " Zahlungsweise nicht erfasst!")); //Variante 2 Wunschgemäß
		//Anhängen des BAUSTEINS
		if (bas62 != null && bas62.Aufschubzeit != null)
		{
			// A null or zero deferral period prints "keine"; a null month count fails the > 0
			// test.
			if(bas62.Aufschubzeit.GetDauerInMonaten() != null && bas62.Aufschubzeit.GetDauerInMonaten() > 0)
			{
				// Integer division drops the remaining months. Example: 30 months gives 2 years,
				// and with entry age 40 the text reads "bis Endalter 42".
				int? AufschubzeitImJahr = bas62.Aufschubzeit.GetDauerInMonaten() / 12;
				liVars2.Add(new BT_DruckVarWert("BT006_Z6", "bis Endalter " + (BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson) + AufschubzeitImJahr))); //RentenbezugsdauerHV
			}
			else
			{
				liVars2.Add(new BT_DruckVarWert("BT006_Z6", "keine" )); //Rentenbezugsdauer
			}
		}
		else
		{
			liVars2.Add(new BT_DruckVarWert("BT006_Z6","keine")); //Rentenbezugsdauer
		}
		// The first block is complete only here; its list must be fully filled before it is
		// appended.
		bstAngebot.VariablenListe = liVars2;
		m_variantenListe.Add(bstAngebot);
		#endregion
		// These shared blocks come between the premium overview and the recommendation page, so
		// their position in m_variantenListe follows from this call order.
		AnhaengenBausteinBT000_A18(_elProdHv, insuredPerson, false, false);
		AnhaengenBausteinBT000_A16(_hvProd, insuredPerson);
		AnhaengenBausteinBT000_A17(_hvProd);
		#region Anhängen Baustein BT006A0101 'SEITE XY+1 : Empfehlung
		bstAngebot = new BT_DruckInfo("BT006A101");
		bstAngebot.VariantenNrInReport = 1630; //QV
		bstAngebot.Abstand = BT_BausteinAbstand.B;
		// This block forces a page break, so the recommendation starts on a new page.
		bstAngebot.BausteinAufNeuerSeite = true;
		List<BT_DruckVarWert> liVars1a = new List<BT_DruckVarWert> {
																new  BT_DruckVarWert("BT000_Z7", PlusText(_elProdHv)), //BT000_Z7 (Plus-Text)
															};
		bstAngebot.VariablenListe = liVars1a;
		m_variantenListe.Add(bstAngebot);
		#endregion
		// This chooses one of four text variants: tariff 14 versus any other value (null
		// included), each split by whether the requested frequency is quarterly. The chosen block
		// gets its variables only at the care-annuity region below.
		Int32? TarifEndungSicher = TarifEndung(_elProdHv, 2);
		if (TarifEndungSicher != null && TarifEndungSicher == 14) // Gleichbleibende Rentenleistung
		{
			if (_elProdHv.GewuenschteZahlungsweise != null && _elProdHv.GewuenschteZahlungsweise.Value == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
			{
				//Textbaustein: Gleichbleibende Rentenzahlung + vierteljährliche Beitragszahlung
				bstAngebot = new BT_DruckInfo("B006A3a.4");
				bstAngebot.VariantenNrInReport = 1634; //QV
				bstAngebot.Abstand = BT_BausteinAbstand.B;
			}
			else
			{
				bstAngebot = new BT_DruckInfo("B006A3a.3"); //Textbaustein: Gleichbleibende Rentenzahlung
				bstAngebot.VariantenNrInReport = 1633; //QV
				bstAngebot.Abstand = BT_BausteinAbstand.B;
			}
		}
		else // Monatliche Rente steigend oder Kapital bei Rentenbeginn
		{
			if (_elProdHv.GewuenschteZahlungsweise != null && _elProdHv.GewuenschteZahlungsweise.Value == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
			{
				//Textbaustein: Monatliche Rente steigend oder Kapital bei Rentenbeginn + vierteljährliche Beitragszahlung
				bstAngebot = new BT_DruckInfo("B006A3a.2");
				bstAngebot.VariantenNrInReport = 1632; //QV
				bstAngebot.Abstand = BT_BausteinAbstand.B;
			}
			else
			{
				bstAngebot = new BT_DruckInfo("B006A3a.1"); //Textbaustein: Monatliche Rente steigend oder Kapital bei Rentenbeginn
				bstAngebot.VariantenNrInReport = 1631; //QV
				bstAngebot.Abstand = BT_BausteinAbstand.B;
			}
		}
		#region Anhängen siehe Baustein BT006_A0103 'SEITE XX+1 : Empfehlung
		// A new list is created here, so the care-grade values do not go into the first block's
		// list. They are attached to whichever B006A3a variant was chosen just above.
		liVars2 = new List<BT_DruckVarWert>();
		liVars2.Add(new BT_DruckVarWert("Stufe",strPflegeStaffelung)); //Pflegestaffelung
		// The guaranteed monthly annuity per care grade is read through the product's lookup with
		// monthly frequency, in contrast to the loop above, which summed grade III only.
		liVars2.Add(new BT_DruckVarWert("RentePSI",_elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1,BT_ST_Zahlungsweise.Monatlich_8).ToString("N2") + " EUR")); //GarantiePflegerenteStufe1
		liVars2.Add(new BT_DruckVarWert("RentePSII",_elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2,BT_ST_Zahlungsweise.Monatlich_8).ToString("N2") + " EUR")); //GarantiePflegerenteStufe2
		liVars2.Add(new BT_DruckVarWert("RentePSIII",_elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3,BT_ST_Zahlungsweise.Monatlich_8).ToString("N2") + " EUR")); //GarantiePflegerenteStufe3
		bstAngebot.VariablenListe = liVars2;
		m_variantenListe.Add(bstAngebot);
		#endregion
		#region INHALTSVERZEICHNIS
		// Both table-of-contents helpers receive m_inhaltsverzeichnis by ref, so they may change
		// or replace the shared list.
		LiefereBausteinZuVariable_BT000_Z16(_hvProd, insuredPerson, ref m_inhaltsverzeichnis, 'A');
		LiefereBausteinZuVariable_BT000_Z24(_hvProd, ref m_inhaltsverzeichnis, 'A');
		#endregion 
		#region Bausteine 'Seite XX+2 : Hinweise zur Garantieleistung
		// The same three-way choice is repeated for each 006A3c block: InvestBonus is checked
		// first, then surplus accumulation, and everything else gets the third variant. A contract
		// with both an InvestBonus and accumulation therefore gets the InvestBonus text.
		if(_elProdHv.HatInvestBonus())  //Versorgungskonzept Leben Pflegerente mit InvestBonus
			{bstAngebot = new BT_DruckInfo("006A3c.1a"); //'IB'(InvestBonus)
			bstAngebot.VariantenNrInReport = 1650; //QV
			bstAngebot.Abstand = BT_BausteinAbstand.B;}
		else if(_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
			{bstAngebot = new BT_DruckInfo("006A3c.2a"); //'A' (Ansammlung)
			bstAngebot.VariantenNrInReport = 1653; //QV
			bstAngebot.Abstand = BT_BausteinAbstand.B;}
		else
			{bstAngebot = new BT_DruckInfo("006A3c.3a"); //'GR' (Gegenwärtige Rente)
			bstAngebot.VariantenNrInReport = 1656; //QV
			bstAngebot.Abstand = BT_BausteinAbstand.B;}
		// The first example age minus the entry age gives the years until the first annuity
		// payment. Example: example age 70 and entry age 40 give 30. This value drives the
		// annuity, death-benefit and A5 figures for the first example.
		Int32 ErsteRentenZahlung = PflegeBeispielJahr1(_hvProd, insuredPerson) - BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson);
		List<BT_DruckVarWert> liVars2c = new List<BT_DruckVarWert> {new  BT_DruckVarWert("A3_Z1", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GestiegenerZins)), //Gesamtzinssatz mit gestiegenem Zins
																new  BT_DruckVarWert("A3_Z2", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GleichbleibenderZins)), //Gesamtzinssatz mit gleichbleibendem Zins
																new  BT_DruckVarWert("A3_Z3", GesamtzinssatzVorRB(_hvProd, BT_ST_Szenario.GesunkenerZins)), //Gesamtzinssatz mit gesunkenen Zins
																new  BT_DruckVarWert("StufeI", strPflegeStaffelung), //Pflegestaffelung
																new  BT_DruckVarWert("Alter1",PflegeBeispielJahr1(_hvProd,insuredPerson).ToString()), //Alter 
																new  BT_DruckVarWert("Jahre1", ErsteRentenZahlung.ToString()),
																new  BT_DruckVarWert("GarRente1", GarantierteRenteMtl(_hvProd, ErsteRentenZahlung)), 
																new  BT_DruckVarWert("GesRente11", GesamteRenteMtlOhneBwr(_hvProd, ErsteRentenZahlung, BT_ST_Szenario.GestiegenerZins)), 
																new  BT_DruckVarWert("GesRente12", GesamteRenteMtlOhneBwr(_hvProd, ErsteRentenZahlung, BT_ST_Szenario.GleichbleibenderZins)), 
																new  BT_DruckVarWert("GesRente13", GesamteRenteMtlOhneBwr(_hvProd, ErsteRentenZahlung, BT_ST_Szenario.GesunkenerZins)), 
																new  BT_DruckVarWert("GesZins",strAnsammlungszins.ToString())
															};
		liVars2 = liVars2c;

		// Death-benefit amounts from surplus appear only in the InvestBonus and accumulation
		// variants, under the same condition that chose those blocks above.
		if(_elProdHv.HatInvestBonus()||_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
		{
			liVars2.Add(new  BT_DruckVarWert("Kapital11", TodesfallleistungAusUeberschuss(_hvProd, ErsteRentenZahlung, BT_ST_Szenario.GestiegenerZins))); //TodesLeistung 1
			liVars2.Add(new  BT_DruckVarWert("Kapital12", TodesfallleistungAusUeberschuss(_hvProd, ErsteRentenZahlung, BT_ST_Szenario.GleichbleibenderZins))); //TodesLeistung 1
			liVars2.Add(new  BT_DruckVarWert("Kapital13", TodesfallleistungAusUeberschuss(_hvProd, ErsteRentenZahlung, BT_ST_Szenario.GesunkenerZins))); //TodesLeistung 1
		}
		// The premium payment end is the entry age plus the payment duration, with 0 years when
		// the duration is missing. Example: 40 + 25 = 65, which is above an example age of 60, so
		// the block mentions premium waiver as well.
		if (EintrittsalterVp(_hvProd) + (_hvProd.GetBeitragszahlungsdauerInJahren() ?? 0) > PflegeBeispielJahr1(_hvProd, insuredPerson))
			{
				liVars2.Add(new BT_DruckVarWert("BT006_Z5", "Beitragsfreiheit und garantierte Monatsrente"));
			}
		else 
			{
				liVars2.Add(new BT_DruckVarWert("BT006_Z5", "Garantierte Monatsrente"));
			}
		if(_elProdHv.HatInvestBonus())
			{
				// The fund-share percentages per interest scenario are added only for the
				// InvestBonus variant.
				liVars2.Add(new  BT_DruckVarWert("A3_Z11", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GestiegenerZins))); //Fondanteil 1
				liVars2.Add(new  BT_DruckVarWert("A3_Z12", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GleichbleibenderZins))); //Fondanteil 1
				liVars2.Add(new  BT_DruckVarWert("A3_Z13", ProzentsatzFondsanteile(_hvProd, BT_ST_Szenario.GesunkenerZins))); //Fondanteil 1
			}
		bstAngebot.VariablenListe = liVars2;
		m_variantenListe.Add(bstAngebot);
		#endregion
		// The shared A5 block is called with the same number of years as the first example, so its
		// figures line up with the values above.
		AnhaengenBausteinBT000_A5(_hvProd, false, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, false, ErsteRentenZahlung);
		#region Anhängen Baustein - Seite XX+19: Hinweise zur Garantieleistung
		if(_elProdHv.HatInvestBonus())  //Versorgungskonzept Leben Pflegerente mit InvestBonus
			{bstAngebot = new BT_DruckInfo("006A3c.1e"); //'IB'(InvestBonus)
			bstAngebot.VariantenNrInReport = 1665; //QV
			bstAngebot.Abstand = BT_BausteinAbstand.A5;}
		else if(_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
			{bstAngebot = new BT_DruckInfo("006A3c.2e"); //'A' (Ansammlung)
			bstAngebot.VariantenNrInReport = 1666; //QV
			bstAngebot.Abstand = BT_BausteinAbstand.A5;}
		else
			{bstAngebot = new BT_DruckInfo("006A3c.3e"); //'GR' (Gegenwärtige Rente)
			bstAngebot.VariantenNrInReport = 1667; //QV
			bstAngebot.Abstand = BT_BausteinAbstand.A5;}
		// The second example repeats the first with PflegeBeispielJahr2: the years from entry to
		// the second example age drive all the figures in this block.
		Int32 PflegeAlter2 = PflegeBeispielJahr2(_hvProd, insuredPerson) - BT_EintrittsalterHV.Eintrittsalter(_hvProd, insuredPerson);
		List<BT_DruckVarWert> liVars2e = new List<BT_DruckVarWert> {
																new  BT_DruckVarWert("Jahre2", PflegeAlter2.ToString()),
																new  BT_DruckVarWert("GarRente2", GarantierteRenteMtl(_hvProd, PflegeAlter2)), 
																new  BT_DruckVarWert("GesRente21", GesamteRenteMtlOhneBwr(_hvProd, PflegeAlter2, BT_ST_Szenario.GestiegenerZins)), 
																new  BT_DruckVarWert("GesRente22", GesamteRenteMtlOhneBwr(_hvProd, PflegeAlter2, BT_ST_Szenario.GleichbleibenderZins)), 
																new  BT_DruckVarWert("GesRente23", GesamteRenteMtlOhneBwr(_hvProd, PflegeAlter2, BT_ST_Szenario.GesunkenerZins)), 
																new  BT_DruckVarWert("StufeI",strPflegeStaffelung), //Pflegestaffelung
																new  BT_DruckVarWert("Alter2", PflegeBeispielJahr2(_hvProd, insuredPerson).ToString()),
																new  BT_DruckVarWert("JJJJ", Ueberschuesse.Beginn)
															};
		liVars2 = liVars2e;
		if(_elProdHv.HatInvestBonus()||_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
		{
			liVars2.Add(new  BT_DruckVarWert("Kapital21", TodesfallleistungAusUeberschuss(_hvProd, PflegeAlter2, BT_ST_Szenario.GestiegenerZins))); //TodesLeistung 1
			liVars2.Add(new  BT_DruckVarWert("Kapital22", TodesfallleistungAusUeberschuss(_hvProd, PflegeAlter2, BT_ST_Szenario.GleichbleibenderZins))); //TodesLeistung 1
			liVars2.Add(new  BT_DruckVarWert("Kapital23", TodesfallleistungAusUeberschuss(_hvProd, PflegeAlter2, BT_ST_Szenario.GesunkenerZins))); //TodesLeistung 1
		}
		bstAngebot.VariablenListe = liVars2;
		m_variantenListe.Add(bstAngebot);
		#endregion
		// This A5 call mirrors the first one but uses the second example's number of years.
		AnhaengenBausteinBT000_A5(_hvProd, false, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, false, PflegeAlter2);
		AnhaengenBausteinBT000_Y2(_hvProd, ref m_inhaltsverzeichnis);
		#region Anhängen Baustein - Seite XX+17: Hinweise zur Garantieleistung
		if(_elProdHv.HatInvestBonus())  //Versorgungskonzept Leben Pflegerente mit InvestBonus
			{bstAngebot = new BT_DruckInfo("006A3c.1d"); //'IB'(InvestBonus)
			bstAngebot.VariantenNrInReport = 1660; //QV
			bstAngebot.Abstand = BT_BausteinAbstand.A5;}
		else if(_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
			{bstAngebot = new BT_DruckInfo("006A3c.2d"); //'A' (Ansammlung)
			bstAngebot.VariantenNrInReport = 1661; //QV
			bstAngebot.Abstand = BT_BausteinAbstand.A5;}
		else
			{bstAngebot = new BT_DruckInfo("006A3c.3d"); //'GR' (Gegenwärtige Rente)
			bstAngebot.VariantenNrInReport = 1662; //QV
			bstAngebot.Abstand = BT_BausteinAbstand.A5;}
		Decimal GesPflegeStufe1 = 0, GesPflegeStufe2 = 0;
		if (bas62 != null)
			{
				foreach (BT_VersicherungssummeOderLeistung vsl in bas62.VersicherungssummeOderLeistung)
				{
					if (vsl.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1)
					{
						if (vsl.Wert != null)
						{
							if (vsl.Werteinheit == BT_ST_Werteinheit.Prozent_10)
							{
								GesPflegeStufe1 += (Decimal)vsl.Wert;
							}
						}
					}
					if (vsl.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2)
					{
						if (vsl.Wert != null)
						{
							if (vsl.Werteinheit == BT_ST_Werteinheit.Prozent_10)
							{
								GesPflegeStufe2 += (Decimal)vsl.Wert;
							}
						}
					}
				}
			}
		List<BT_DruckVarWert> liVars2d = new List<BT_DruckVarWert> {
																new  BT_DruckVarWert("LeistStaffel", (GesPflegeStufe1) + "/" + (GesPflegeStufe2) + "/100"), //LeistStaffel
																new  BT_DruckVarWert("LS_PSI", GesPflegeStufe1.ToString()), //LeistungsStaffelPflegestufeI
																new  BT_DruckVarWert("LS_PSII", GesPflegeStufe2.ToString()), //LeistungsStaffelPflegestufeII
															};
		liVars2 = liVars2d;
		bstAngebot.VariablenListe = liVars2;
		m_variantenListe.Add(bstAngebot);
		#endregion
		AnhaengenBausteinBT000_A3(_hvProd);
		#region Anhängen Baustein Seite 9: BT000_Z10
		if(_elProdHv.HatInvestBonus())  //Versorgungskonzept Leben Pflegerente mit InvestBonus
			{bstAngebot = new BT_DruckInfo("006A3c.1b"); //'IB'(InvestBonus)
			bstAngebot.VariantenNrInReport = 1651; //QV
			bstAngebot.Abstand = BT_BausteinAbstand.A1;}
		else if(_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
			{bstAngebot = new BT_DruckInfo("006A3c.2b"); //'A' (Ansammlung)
			bstAngebot.VariantenNrInReport = 1654; //QV
			bstAngebot.Abstand = BT_BausteinAbstand.A1;}
		else
			{bstAngebot = new BT_DruckInfo("006A3c.3b"); //'GR' (Gegenwärtige Rente)
			bstAngebot.VariantenNrInReport = 1657; //QV
			bstAngebot.Abstand = BT_BausteinAbstand.A1;}
		// This 006A3c variant is appended without a variable list.
		m_variantenListe.Add(bstAngebot);
		#endregion
		#region Anhängen Baustein - Seite XX+18 : Überschussbeteiligung
		if(_elProdHv.HatInvestBonus())  //Versorgungskonzept Leben Pflegerente mit InvestBonus
			{bstAngebot = new BT_DruckInfo("006A3c.1c"); //'IB'(InvestBonus)
			bstAngebot.VariantenNrInReport = 1652; //QV
			bstAngebot.Abstand = BT_BausteinAbstand.A5;}
		else if(_elProdHv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
			{bstAngebot = new BT_DruckInfo("006A3c.2c"); //'A' (Ansammlung)
			bstAngebot.VariantenNrInReport = 1655; //QV
			bstAngebot.Abstand = BT_BausteinAbstand.A5;}
		else
			{bstAngebot = new BT_DruckInfo("006A3c.3c"); //'GR' (Gegenwärtige Rente)
			bstAngebot.VariantenNrInReport = 1658; //QV
			bstAngebot.Abstand = BT_BausteinAbstand.A5;}
		// The actuarial interest rate is printed with two decimals, or as a placeholder when it is
		// not set.
		liVars2 = new List<BT_DruckVarWert> {new  BT_DruckVarWert("RechZins", _elProdHv.Rechnungszins != null?_elProdHv.Rechnungszins.Value.ToString("N2"):"<nicht gegeben>"),
															};
		bstAngebot.VariablenListe = liVars2;
		m_variantenListe.Add(bstAngebot);
		#endregion
		// The A14 block is appended last and closes this offer section.
		AnhaengenBausteinBT000_A14(_hvProd, false);
	}
	}
}
